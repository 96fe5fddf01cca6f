// Quantity fields of a service option, with their item types and help links.
using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Billing
{
    public class QuantityField : Component, IQuantityField
    {
        private readonly ServiceOptions m_serviceOptions = new ServiceOptions();

        public int QuantityFieldKey { get; set; }
        public IServiceOptions ServiceOptions { get { return m_serviceOptions; } }
        public string Mode { get; set; }
        public int DisplayOrder { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int DefaultQuantity { get; set; }
        public int MinimumQuantity { get; set; }
        public int MaximumQuantity { get; set; }
        public string MoveInPrompt { get; set; }
        public MoveInItemPromptType PromptType { get; set; }
        public string IncrementLinkText { get; set; }
        public string PostIncrementLinkText { get; set; }
        public string DecrementLinkText { get; set; }
        public string TotalFieldText { get; set; }
        public bool IsShowMinMaxRange { get; set; }

        public Result ValidateQuantityFieldForAddress(int quantityFieldKey, ref bool isLast) { throw new NotImplementedException(); }
        public Result CreateQuantityField(IQuantityItemCollection items, DataTable fieldHelps, DataTable fieldMoveOutHelps, DataTable itemHelps) { throw new NotImplementedException(); }
    }

    public class QuantityFieldCollection : ComponentCollection<QuantityField>, IQuantityFieldCollection
    {
        /// <summary>The option whose fields Load takes.</summary>
        public int ServiceOptions { get; set; }

        protected override bool Filter(QuantityField field) { return field.ServiceOptions.ServiceOptionsKey == ServiceOptions; }

        public Result RemoveQuantityFields() { return Delete(); }

        /// <summary>Writes the display order of each grid row (gcPrimaryKey, gcDisplayOrder) to its field.</summary>
        public Result ModifyQuantityFields(DataTable gridRows)
        {
            return DisplayOrders.Write(Items, gridRows, f => f.QuantityFieldKey, (f, order) => f.DisplayOrder = order);
        }
    }
}
