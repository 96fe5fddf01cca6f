// Service fields 1-3 of a service option: the field, its allowed values, the prompt question's
// options and the help links.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Billing
{
    public class ServiceField : Component, IServiceField
    {
        public int ServiceFieldKey { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string DefaultValue { get; set; }
        public bool IsValidateValue { get; set; }
        public bool IsValueOnService { get; set; }
        public string PromptQuestion { get; set; }
        public string MoveOutNotes { get; set; }

        /// <summary>A cleared field is "none": key 1, as keys of 1 or less mean none in this code.</summary>
        public override Result Clear()
        {
            Result result = base.Clear();
            // The key is set after base.Clear so that whatever the base resets cannot overwrite
            // it. ModifyServiceField then adds a new field, and DeleteCascade treats the slot as
            // empty.
            ServiceFieldKey = 1;
            return result;
        }

        /// <summary>
        /// Adds (key 1 or less: none yet) or updates the field, writes the rows of each table of the DataSet by their
        /// gcActionMode, and makes it service field 1, 2 or 3 (titleOrder) of the option.
        /// </summary>
        public Result ModifyServiceField(DataSet serviceFieldTables, int serviceOptionsKey, int titleOrder)
        {
            // A key of 1 or less adds the field, and any other key updates it. The key is read
            // after the write so the child rows get the key the write leaves.
            Result result = ServiceFieldKey <= 1 ? Add() : Update();
            int key = ServiceFieldKey;
            // Each value row is saved by its gcActionMode. gcValue is converted to a double and
            // linked to the field by its key.
            foreach (DataRow row in Rows(serviceFieldTables, "dtServiceFieldValues"))
                result += GarbageField.Save(new ServiceFieldValue { ServiceFieldValueKey = Int(row, "gcServiceFieldValueKey"), ServiceField = key, Value = Converter.CastToDouble(row["gcValue"]), Description = Converter.CastToString(row["gcDescription"]) }, Mode(row));
            // This maps each radio option's grid key to its key after the save. Help rows in
            // dtRBOptionHelp that name a new option by its grid key are then saved against the
            // stored option; for example, grid key -2 saved as 40 makes a help row with
            // gcRBHelpRBOKey -2 point to 40.
            Dictionary<int, int> optionKeys = new Dictionary<int, int>();
            foreach (DataRow row in Rows(serviceFieldTables, "dtPromptQuestion"))
            {
                // gcOptionValue is used only when the cell holds a boxed decimal; DBNull, a double
                // or a string all give 0. IsDefault is true only for exactly "Y", so "y" gives
                // false.
                ServiceFieldRBOption option = new ServiceFieldRBOption { ServiceFieldRBOptionKey = Int(row, "gcPromptQuestionRBOptionKey"), ServiceField = key, OptionText = Converter.CastToString(row["gcOptionText"]), Value = row["gcOptionValue"] is decimal ? (decimal)row["gcOptionValue"] : 0m, IsDefault = Converter.CastToString(row["gcDefault"]) == "Y", DisplayOrder = Int(row, "gcPromptQuestionOrder") };
                result += GarbageField.Save(option, Mode(row));
                // The map key is read from the row again because the save may have changed the
                // option's own key.
                optionKeys[Int(row, "gcPromptQuestionRBOptionKey")] = option.ServiceFieldRBOptionKey;
            }
            foreach (DataRow row in Rows(serviceFieldTables, "dtRBOptionHelp"))
            {
                ServiceFieldRBOptionHelp help = new ServiceFieldRBOptionHelp { ServiceFieldRBOptionHelpKey = Int(row, "gcRBHelpLinkKey") };
                int optionKey = Int(row, "gcRBHelpRBOKey");
                // An option key that is not in the map, such as an option already stored before
                // this call, is used unchanged.
                help.ServiceFieldRBOption.ServiceFieldRBOptionKey = optionKeys.ContainsKey(optionKey) ? optionKeys[optionKey] : optionKey;
                help.Take(row["gcRBHelpLinkText"], row["gcRBHelpKnowledgeBaseID"], row["gcRBHelpDisplayOrder"]);
                result += GarbageField.Save(help, Mode(row));
            }
            foreach (DataRow row in Rows(serviceFieldTables, "dtServiceFieldHelp"))
            {
                ServiceFieldHelp help = new ServiceFieldHelp { ServiceFieldHelpKey = Int(row, "gcServiceFieldHelpLinkKey"), ServiceField = key };
                help.Take(row["gcLinkText"], row["gcKnowledgeBaseKey"], row["gcDisplayOrder"]);
                result += GarbageField.Save(help, Mode(row));
            }
            foreach (DataRow row in Rows(serviceFieldTables, "dtMoveOutHelp"))
            {
                // Move-out help rows of a service field are always stored with the FIRSTLINEHELP
                // line type.
                ServiceFieldMoveOutHelp help = new ServiceFieldMoveOutHelp { ServiceFieldMoveOutHelpKey = Int(row, "gcMoveOutHelpLinkKey"), ServiceField = key, LineType = (int)MoveOutHelpLines.FIRSTLINEHELP };
                help.Take(row["gcMoveOutLinkText"], row["gcMoveOutKnowledgeBaseKey"], row["gcMoveOutDisplayOrder"]);
                result += GarbageField.Save(help, Mode(row));
            }
            // The option is loaded fresh by key, and only the chosen slot gets this field's key
            // before the option is updated. Any titleOrder other than 1 or 2, such as 0 or 4,
            // fills ServiceField3.
            ServiceOptions option2 = new ServiceOptions { ServiceOptionsKey = serviceOptionsKey };
            result += option2.LoadByKey();
            (titleOrder == 1 ? option2.ServiceField1 : titleOrder == 2 ? option2.ServiceField2 : option2.ServiceField3).ServiceFieldKey = key;
            return result + option2.Update();
        }

        private static IEnumerable<DataRow> Rows(DataSet tables, string name)
        {
            // A table missing from the DataSet yields no rows. Deleted rows are skipped because
            // reading their cells throws.
            return tables.Tables.Contains(name) ? tables.Tables[name].Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted) : Enumerable.Empty<DataRow>();
        }

        private static int Int(DataRow row, string column) { return Converter.CastToInt(row[column]); }
        private static string Mode(DataRow row) { return Converter.CastToString(row["gcActionMode"]); }

        /// <summary>Deletes the field with its values, options and help links.</summary>
        internal Result DeleteCascade()
        {
            // The order is: for each radio option, its help links and then the option itself; next
            // the values, field help and move-out help rows; and the field last. A key of 1 or
            // less means there is no field, so success is returned with nothing deleted.
            int key = ServiceFieldKey;
            if (key <= 1) return Result.Success;
            Result result = Result.Success;
            foreach (ServiceFieldRBOption option in Stored<ServiceFieldRBOption>(o => o.ServiceField == key))
            {
                int optionKey = option.ServiceFieldRBOptionKey;
                result += DeleteStored<ServiceFieldRBOptionHelp>(h => h.ServiceFieldRBOption.ServiceFieldRBOptionKey == optionKey) + option.Delete();
            }
            return result + DeleteStored<ServiceFieldValue>(v => v.ServiceField == key) + DeleteStored<ServiceFieldHelp>(h => h.ServiceField == key)
                + DeleteStored<ServiceFieldMoveOutHelp>(h => h.ServiceField == key) + Delete();
        }
    }

    public class ServiceFieldValue : Component, IServiceFieldValue
    {
        public int ServiceFieldValueKey { get; set; }
        public int ServiceField { get; set; }
        public double Value { get; set; }
        public string Description { get; set; }
    }

    public class ServiceFieldRBOption : Component, IServiceFieldRBOption
    {
        public int ServiceFieldRBOptionKey { get; set; }
        public int ServiceField { get; set; }
        public string OptionText { get; set; }
        public decimal Value { get; set; }
        public bool IsDefault { get; set; }
        public int DisplayOrder { get; set; }
    }

    /// <summary>A help link: its text, its knowledge-base article and its place.</summary>
    public abstract class HelpLink : Component
    {
        private readonly CRM.KnowledgeBase m_knowledgeBase = new CRM.KnowledgeBase();
        public string HelpLinkText { get; set; }
        public CRM.IKnowledgeBase KnowledgeBase { get { return m_knowledgeBase; } }
        public int DisplayOrder { get; set; }

        /// <summary>
        /// Grid cells are converted to text and ints. Only the knowledge base's key is set, and the
        /// article itself is not loaded.
        /// </summary>
        internal void Take(object linkText, object knowledgeBaseKey, object displayOrder)
        {
            HelpLinkText = Converter.CastToString(linkText);
            KnowledgeBase.KnowledgeBaseKey = Converter.CastToInt(knowledgeBaseKey);
            DisplayOrder = Converter.CastToInt(displayOrder);
        }
    }

    public class ServiceFieldHelp : HelpLink, IServiceFieldHelp
    {
        public int ServiceFieldHelpKey { get; set; }
        public int ServiceField { get; set; }
    }

    public class ServiceFieldMoveOutHelp : HelpLink, IServiceFieldMoveOutHelp
    {
        public int ServiceFieldMoveOutHelpKey { get; set; }
        public int ServiceField { get; set; }
        public int LineType { get; set; }
    }

    public class ServiceFieldRBOptionHelp : HelpLink, IServiceFieldRBOptionHelp
    {
        private readonly ServiceFieldRBOption m_option = new ServiceFieldRBOption();
        public int ServiceFieldRBOptionHelpKey { get; set; }
        public IServiceFieldRBOption ServiceFieldRBOption { get { return m_option; } }
    }

    /// <summary>The rows of one service field.</summary>
    public abstract class ServiceFieldRows<T> : ComponentCollection<T> where T : Component, new()
    {
        /// <summary>The field whose rows Load takes.</summary>
        public int ServiceField { get; set; }

        /// <summary>
        /// The owning key is read by reflection, so T must have a public int ServiceField property.
        /// Without one, GetProperty returns null and the call throws NullReferenceException; a
        /// property of another type makes the unboxing to int throw InvalidCastException.
        /// </summary>
        protected override bool Filter(T row) { return (int)typeof(T).GetProperty("ServiceField").GetValue(row, null) == ServiceField; }
    }

    public class ServiceFieldValueCollection : ServiceFieldRows<ServiceFieldValue>, IServiceFieldValueCollection { }
    public class ServiceFieldRBOptionCollection : ServiceFieldRows<ServiceFieldRBOption>, IServiceFieldRBOptionCollection { }
    public class ServiceFieldHelpCollection : ServiceFieldRows<ServiceFieldHelp>, IServiceFieldHelpCollection { }
    public class ServiceFieldRBOptionHelpCollection : ComponentCollection<ServiceFieldRBOptionHelp>, IServiceFieldRBOptionHelpCollection { }

    public class ServiceFieldMoveOutHelpCollection : ComponentCollection<ServiceFieldMoveOutHelp>, IServiceFieldMoveOutHelpCollection
    {
        public Result LoadServiceFieldMoveOutHelp(int serviceFieldKey, MoveOutHelpLines lineType)
        {
            // Both the field key and the line type must match.
            return LoadWhere(h => h.ServiceField == serviceFieldKey && h.LineType == (int)lineType);
        }
    }
}
