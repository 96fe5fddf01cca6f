// Garbage fields of a service option, with their items and help links.
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Billing
{
    public class GarbageField : Component, IGarbageField
    {
        private readonly ServiceOptions m_serviceOptions = new ServiceOptions();
        private readonly CRM.RequestType m_increment = new CRM.RequestType(), m_decrement = new CRM.RequestType(), m_swap = new CRM.RequestType();

        public int GarbageFieldKey { get; set; }
        public IServiceOptions ServiceOptions { get { return m_serviceOptions; } }
        public string ActionMode { get; set; }
        public int DisplayOrder { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Contents { get; set; }
        public int MinimumQuantity { get; set; }
        public int MaximumQuantity { get; set; }
        public MoveInItemPromptType PromptType { get; set; }
        public string MoveInPrompt { get; set; }
        public string IncrementLinkText { get; set; }
        public string PostIncrementLinkText { get; set; }
        public string DecrementLinkText { get; set; }
        public string TotalFieldText { get; set; }
        public bool IsShowMinMaxRange { get; set; }
        public CRM.IRequestType IncrementRequestType { get { return m_increment; } }
        public CRM.IRequestType DecrementRequestType { get { return m_decrement; } }
        public CRM.IRequestType SwapRequestType { get { return m_swap; } }

        public Result ValidateGarbageFieldForAddress(int garbageFieldKey, ref bool isLast) { throw new NotImplementedException(); }
        public Result CreateGarbageField(IGarbageFieldHelpCollection helps, IGarbageFieldMoveOutHelpCollection moveOutHelps, IGarbageItemCollection items, DataTable itemHelps) { throw new NotImplementedException(); }
        public Result ModifyGarbageField(IGarbageFieldHelpCollection helps, IGarbageFieldMoveOutHelpCollection moveOutHelps, IGarbageItemCollection items, DataTable itemHelps) { throw new NotImplementedException(); }
    }

    public class GarbageFieldCollection : ComponentCollection<GarbageField>, IGarbageFieldCollection
    {
        /// <summary>The option whose fields Load takes.</summary>
        public int ServiceOptions { get; set; }

        protected override bool Filter(GarbageField field) { return field.ServiceOptions.ServiceOptionsKey == ServiceOptions; }

        /// <summary>Writes the display order of each grid row (gcPrimaryKey, gcDisplayOrder) to its field.</summary>
        public Result ModifyGarbageFields(DataTable gridRows)
        {
            return DisplayOrders.Write(Items, gridRows, f => f.GarbageFieldKey, (f, order) => f.DisplayOrder = order);
        }
    }

    /// <summary>The display order of a grid's rows, written to the fields they show.</summary>
    internal static class DisplayOrders
    {
        public static Result Write<T>(System.Collections.Generic.IEnumerable<T> fields, DataTable gridRows, Func<T, int> key, Action<T, int> setOrder) where T : Component
        {
            Result result = Result.Success;
            if (!gridRows.Columns.Contains("gcPrimaryKey") || !gridRows.Columns.Contains("gcDisplayOrder")) return result;
            foreach (DataRow row in gridRows.Rows)
            {
                T field = fields.FirstOrDefault(f => key(f) == Converter.CastToInt(row["gcPrimaryKey"]));
                if (field == null) continue;
                setOrder(field, Converter.CastToInt(row["gcDisplayOrder"]));
                result += field.Update();
            }
            return result;
        }
    }
}
