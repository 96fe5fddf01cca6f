// Trade waste: the types of waste, the option's trade-waste fields (types and their sub-categories)
// and the accounts' use of them.
using System;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Billing
{
    public class TradeWasteType : Component, ITradeWasteType
    {
        public string Code { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public DateTime EffectiveDate { get; set; }
        public DateTime ExpireDate { get; set; }
        public double MinReading { get; set; }
        public string EPACategory { get; set; }
        public string DisposalArea { get; set; }
        protected override string KeyName { get { return "Code"; } }
    }

    public class TradeWasteTypeCollection : ComponentCollection<TradeWasteType>, ITradeWasteTypeCollection
    {
        /// <summary>The code Load looks for.</summary>
        public string Code { get; set; }

        protected override bool Filter(TradeWasteType type) { return string.Equals(type.Code, Code, StringComparison.OrdinalIgnoreCase); }
    }

    public class TradeWasteField : Component, ITradeWasteField
    {
        private readonly ServiceOptions m_serviceOption = new ServiceOptions();
        private readonly TradeWasteType m_type = new TradeWasteType();

        public int TradeWasteFieldKey { get; set; }
        /// <summary>1 for a trade-waste type of the option, else the key of the type it is a sub-category of.</summary>
        public int Parent { get; set; }
        public IServiceOptions ServiceOption { get { return m_serviceOption; } }
        public ITradeWasteType TradeWasteType { get { return m_type; } }
        public double FlatCharge { get; set; }
        public double ResultValue { get; set; }

        /// <summary>
        /// Writes the option's trade-waste table: DELETE rows are deleted, ADD rows inserted (types
        /// before their sub-categories, whose parent is found through gcChildTWParentID), UPDATE rows
        /// updated; NONE rows are left.
        /// </summary>
        public Result ManageTradeWasteField(DataTable childTradeWasteFields, int serviceOptionsKey)
        {
            Result result = Result.Success;
            DataRow[] rows = childTradeWasteFields.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToArray();
            foreach (DataRow row in rows.Where(r => Status(r) == "DELETE"))
                result += new TradeWasteField { TradeWasteFieldKey = Converter.CastToInt(row["gcChildTradeWasteFieldKey"]) }.Delete();
            foreach (DataRow row in rows.Where(r => Status(r) == "ADD").OrderBy(r => Converter.CastToInt(r["gcChildTWParentID"]) == 1 ? 0 : 1))
            {
                DataRow parent = Converter.CastToInt(row["gcChildTWParentID"]) == 1 ? null
                    : rows.FirstOrDefault(r => Converter.CastToInt(r["gcTradeWasteFieldID"]) == Converter.CastToInt(row["gcChildTWParentID"]));
                TradeWasteField field = new TradeWasteField { Parent = parent == null ? 1 : Converter.CastToInt(parent["gcChildTradeWasteFieldKey"]) };
                field.Take(row, serviceOptionsKey);
                result += field.Add();
                row["gcChildTradeWasteFieldKey"] = field.TradeWasteFieldKey;
            }
            foreach (DataRow row in rows.Where(r => Status(r) == "UPDATE"))
            {
                TradeWasteField field = new TradeWasteField { TradeWasteFieldKey = Converter.CastToInt(row["gcChildTradeWasteFieldKey"]) };
                result += field.LoadByKey();
                field.Take(row, serviceOptionsKey);
                result += field.Update();
            }
            return result;
        }

        private static string Status(DataRow row) { return Converter.CastToString(row["gcStatus"]); }

        private void Take(DataRow row, int serviceOptionsKey)
        {
            ServiceOption.ServiceOptionsKey = serviceOptionsKey;
            TradeWasteType.Code = Converter.CastToString(row["gcTradeWasteTypeCode"]);
            FlatCharge = Converter.CastToDouble(row["gcTradeWasteFlatCharges"]);
            ResultValue = Converter.CastToDouble(row["gcTradeWasteFixedRate"]);
        }
    }

    public class TradeWasteFieldCollection : ComponentCollection<TradeWasteField>, ITradeWasteFieldCollection
    {
        /// <summary>The option's trade-waste fields; of one type's code, when one is given.</summary>
        public Result LoadTradeWasteFields(string tradeWasteTypeCode, int serviceOptionsKey)
        {
            return LoadWhere(f => f.ServiceOption.ServiceOptionsKey == serviceOptionsKey
                && (string.IsNullOrEmpty(tradeWasteTypeCode) || f.TradeWasteType.Code == tradeWasteTypeCode));
        }
    }

    /// <summary>An account's use of a trade-waste field.</summary>
    public class AccountTWField : Component
    {
        public int AccountTWFieldKey { get; set; }
        public int TradeWasteFieldKey { get; set; }
    }

    public class AccountTWFieldCollection : ComponentCollection<AccountTWField>, IAccountTWFieldCollection
    {
        /// <summary>The field whose uses Load takes.</summary>
        public int TradeWasteFieldKey { get; set; }

        protected override bool Filter(AccountTWField use) { return use.TradeWasteFieldKey == TradeWasteFieldKey; }
    }
}
