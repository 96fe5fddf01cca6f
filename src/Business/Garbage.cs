// Garbage fields of a service option, with their items and help links.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Billing
{
    /// <summary>
    /// A garbage field of a service option. CreateGarbageField and ModifyGarbageField save the
    /// field together with its help links, move-out help links, items and item help links. Delete
    /// removes all of those parts with it.
    /// </summary>
    public class GarbageField : Component, IGarbageField
    {
        /// <summary>
        /// Each field owns one ServiceOptions and three request types, created here. The getters
        /// return these same instances, so callers set keys on them rather than replacing them.
        /// </summary>
        private readonly ServiceOptions m_serviceOptions = new ServiceOptions();
        private readonly CRM.RequestType m_increment = new CRM.RequestType(), m_decrement = new CRM.RequestType(), m_swap = new CRM.RequestType();

        public int GarbageFieldKey { get; set; }
        public IServiceOptions ServiceOptions { get { return m_serviceOptions; } }
        /// <summary>
        /// Excluded from XML serialization, like the ActionMode of the parts below.
        /// </summary>
        [XmlIgnore] public string ActionMode { get; set; }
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

        /// <summary>isLast: the field is the only garbage field of an option that an address uses.</summary>
        public Result ValidateGarbageFieldForAddress(int garbageFieldKey, ref bool isLast)
        {
            // The field is loaded into a new instance, so this object is unchanged. If loading
            // fails, the option key read below is the new instance's unloaded value, and the
            // failed result is still returned.
            GarbageField field = new GarbageField { GarbageFieldKey = garbageFieldKey };
            Result result = field.LoadByKey();
            int option = field.ServiceOptions.ServiceOptionsKey;
            // The count includes the field itself. For example, an option with one field and two
            // address services gives 1 <= 1 and 2 > 0, so isLast is true. The same option with two
            // fields gives false.
            isLast = Stored<GarbageField>(f => f.ServiceOptions.ServiceOptionsKey == option).Count <= 1
                && Stored<AddressService>(a => a.ServiceOptions == option).Count > 0;
            return result;
        }

        /// <summary>Adds the field with its help links, items and the items' help links.</summary>
        public Result CreateGarbageField(IGarbageFieldHelpCollection helps, IGarbageFieldMoveOutHelpCollection moveOutHelps, IGarbageItemCollection items, DataTable itemHelps)
        {
            // Both operands of + are evaluated, so SaveParts runs even when Add fails, and the
            // results are combined.
            return Add() + SaveParts(helps, moveOutHelps, items, itemHelps);
        }

        /// <summary>Updates the field, and adds, updates or deletes each part by its ActionMode (gcMode for item help links).</summary>
        public Result ModifyGarbageField(IGarbageFieldHelpCollection helps, IGarbageFieldMoveOutHelpCollection moveOutHelps, IGarbageItemCollection items, DataTable itemHelps)
        {
            return Update() + SaveParts(helps, moveOutHelps, items, itemHelps);
        }

        private Result SaveParts(IGarbageFieldHelpCollection helps, IGarbageFieldMoveOutHelpCollection moveOutHelps, IGarbageItemCollection items, DataTable itemHelps)
        {
            Result result = Result.Success;
            // The field's key is copied into each part before saving, so a part added on the page
            // is stored under this field.
            foreach (GarbageFieldHelp help in helps) { help.GarbageField.GarbageFieldKey = GarbageFieldKey; result += Save(help, help.ActionMode); }
            foreach (GarbageFieldMoveOutHelp help in moveOutHelps) { help.GarbageField.GarbageFieldKey = GarbageFieldKey; result += Save(help, help.ActionMode); }
            // Maps each item's key before saving to its key after saving. If saving a new item
            // changes its key, for example from 0 to 57, an item help row carrying 0 is saved
            // against 57. An unchanged key maps to itself; if two items share a key before saving,
            // the later one wins.
            Dictionary<int, int> itemKeys = new Dictionary<int, int>();
            foreach (GarbageItem item in items)
            {
                int localKey = item.GarbageItemKey;
                item.GarbageField.GarbageFieldKey = GarbageFieldKey;
                result += Save(item, item.ActionMode);
                itemKeys[localKey] = item.GarbageItemKey;
            }
            // Item help rows are handled after every item is saved, so the key map is complete.
            // Deleted rows are skipped because their values cannot be read.
            foreach (DataRow row in itemHelps.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                int itemKey = Converter.CastToInt(row["gcGarbageItemKey"]);
                // Each help is built fresh from the row's gc columns, and its mode comes from
                // gcMode rather than from an ActionMode property.
                GarbageItemHelp help = new GarbageItemHelp { GarbageItemHelpKey = Converter.CastToInt(row["gcGarbageItemHelpKey"]) };
                // A row whose item key is not in the map keeps its own key, which points at an
                // item that was already stored.
                help.GarbageItem.GarbageItemKey = itemKeys.ContainsKey(itemKey) ? itemKeys[itemKey] : itemKey;
                help.Take(row["gcLinkText"], row["gcKnowledgeBaseKey"], row["gcDisplayOrder"]);
                result += Save(help, Converter.CastToString(row["gcMode"]));
            }
            return result;
        }

        /// <summary>ADD adds, UPDATE updates, DELETE deletes; any other mode leaves the part as stored.</summary>
        internal static Result Save(Component part, string mode)
        {
            // A null mode is treated as empty, and the comparison ignores case, so "add" and "Add"
            // both add. Any other mode returns Success without storing anything.
            switch ((mode ?? "").ToUpperInvariant())
            {
                case "ADD": return part.Add();
                case "UPDATE": return part.Update();
                case "DELETE": return part.Delete();
                default: return Result.Success;
            }
        }

        /// <summary>Deletes the field with its items and help links.</summary>
        public override Result Delete()
        {
            // The key is copied into a local variable for the lambdas below.
            int key = GarbageFieldKey;
            Result result = Result.Success;
            // Items are deleted through GarbageItem.Delete so their help links are removed too.
            // Then the field's help and move-out help links are deleted, and the field itself
            // last. Every step runs even if an earlier one fails.
            foreach (GarbageItem item in Stored<GarbageItem>(i => i.GarbageField.GarbageFieldKey == key)) result += item.Delete();
            return result + DeleteStored<GarbageFieldHelp>(h => h.GarbageField.GarbageFieldKey == key)
                + DeleteStored<GarbageFieldMoveOutHelp>(h => h.GarbageField.GarbageFieldKey == key) + base.Delete();
        }
    }

    public class GarbageFieldCollection : ComponentCollection<GarbageField>, IGarbageFieldCollection
    {
        /// <summary>The option whose fields Load takes.</summary>
        public int ServiceOptions { get; set; }

        /// <summary>
        /// Load keeps only fields whose option key equals ServiceOptions.
        /// </summary>
        protected override bool Filter(GarbageField field) { return field.ServiceOptions.ServiceOptionsKey == ServiceOptions; }

        /// <summary>Writes the display order of each grid row (gcPrimaryKey, gcDisplayOrder) to its field.</summary>
        public Result ModifyGarbageFields(DataTable gridRows)
        {
            return DisplayOrders.Write(Items, gridRows, f => f.GarbageFieldKey, (f, order) => f.DisplayOrder = order);
        }
    }

    /// <summary>A help link of a garbage field; one added on the open page is not stored yet.</summary>
    public class GarbageFieldHelp : HelpLink, IGarbageFieldHelp
    {
        private readonly GarbageField m_field = new GarbageField();
        public int GarbageFieldHelpKey { get; set; }
        public IGarbageField GarbageField { get { return m_field; } }
        [XmlIgnore] public string ActionMode { get; set; }
        /// <summary>
        /// A help added on the page but not saved yet is dropped without a store call. This test is
        /// case-sensitive, unlike Save.
        /// </summary>
        public override Result Delete() { return ActionMode == "ADD" ? Result.Success : base.Delete(); }
    }

    public class GarbageFieldHelpCollection : ComponentCollection<GarbageFieldHelp>, IGarbageFieldHelpCollection
    {
        /// <summary>
        /// Add only appends to the in-memory list; storing happens later through Save. Passing any
        /// other IGarbageFieldHelp implementation throws on the cast.
        /// </summary>
        public Result Add(IGarbageFieldHelp help) { Items.Add((GarbageFieldHelp)help); return Result.Success; }
        public Result LoadByGarbageField(int garbageFieldKey) { return LoadWhere(h => h.GarbageField.GarbageFieldKey == garbageFieldKey); }
    }

    public class GarbageFieldMoveOutHelp : HelpLink, IGarbageFieldMoveOutHelp
    {
        private readonly GarbageField m_field = new GarbageField();
        public int GarbageFieldMoveOutHelpKey { get; set; }
        public IGarbageField GarbageField { get { return m_field; } }
        [XmlIgnore] public string ActionMode { get; set; }
        public int LineType { get; set; }
        public override Result Delete() { return ActionMode == "ADD" ? Result.Success : base.Delete(); }
    }

    public class GarbageFieldMoveOutHelpCollection : ComponentCollection<GarbageFieldMoveOutHelp>, IGarbageFieldMoveOutHelpCollection
    {
        public Result Add(IGarbageFieldMoveOutHelp help) { Items.Add((GarbageFieldMoveOutHelp)help); return Result.Success; }

        public Result LoadGarbageFieldMoveOutHelp(int garbageFieldKey, MoveOutHelpLines lineType)
        {
            // LineType is stored as an int, so the enum is cast: Header 0, FIRSTLINEHELP 1,
            // ShowAtQuantityFieldLevel 2.
            return LoadWhere(h => h.GarbageField.GarbageFieldKey == garbageFieldKey && h.LineType == (int)lineType);
        }
    }

    public class GarbageItem : Component, IGarbageItem
    {
        private readonly GarbageField m_field = new GarbageField();
        public int GarbageItemKey { get; set; }
        public IGarbageField GarbageField { get { return m_field; } }
        public int DisplayOrder { get; set; }
        [XmlIgnore] public string ActionMode { get; set; }
        public double Capacity { get; set; }
        public string CapacityUOM { get; set; }
        public string Description { get; set; }
        public int DefaultQuantity { get; set; }
        public int MinimumQuantity { get; set; }
        public int MaximumQuantity { get; set; }
        public string IncrementServiceRequestText { get; set; }
        public string DecrementServiceRequestText { get; set; }
        public bool IsDefault { get; set; }
        public string IncrementLinkText { get; set; }
        public string PostIncrementLinkText { get; set; }
        public string RadioButtonText { get; set; }
        public string NumericFieldText { get; set; }

        /// <summary>referenceFound: an address has one of the items.</summary>
        public Result ValidateGarbageItemForAddress(ArrayList garbageItemKeys, ref bool referenceFound)
        {
            // ArrayList.Contains compares boxed values with Equals, so a key matches only if it is
            // a boxed int. A long or a string with the same number does not match. An empty list
            // gives false.
            referenceFound = Stored<AddressGarbageItem>(a => garbageItemKeys.Contains(a.GarbageItemKey)).Count > 0;
            return Result.Success;
        }

        /// <summary>Deletes the item with its help links.</summary>
        public override Result Delete()
        {
            int key = GarbageItemKey;
            // The help links go first, then the item; both run and their results are combined.
            return DeleteStored<GarbageItemHelp>(h => h.GarbageItem.GarbageItemKey == key) + base.Delete();
        }
    }

    public class GarbageItemCollection : ComponentCollection<GarbageItem>, IGarbageItemCollection
    {
        /// <summary>
        /// Add and Remove change only the in-memory list, and cast to GarbageItem as Add does for
        /// helps.
        /// </summary>
        public Result Add(IGarbageItem item) { Items.Add((GarbageItem)item); return Result.Success; }
        public Result Remove(IGarbageItem item) { Items.Remove((GarbageItem)item); return Result.Success; }
        public Result LoadByGarbageField(int garbageFieldKey) { return LoadWhere(i => i.GarbageField.GarbageFieldKey == garbageFieldKey); }
    }

    public class GarbageItemHelp : HelpLink, IGarbageItemHelp
    {
        private readonly GarbageItem m_item = new GarbageItem();
        public int GarbageItemHelpKey { get; set; }
        public IGarbageItem GarbageItem { get { return m_item; } }
        [XmlIgnore] public string ActionMode { get; set; }
    }

    public class GarbageItemHelpCollection : ComponentCollection<GarbageItemHelp>, IGarbageItemHelpCollection { }

    /// <summary>An address's garbage item: the items an address has.</summary>
    public class AddressGarbageItem : Component
    {
        public int AddressGarbageItemKey { get; set; }
        public int GarbageItemKey { get; set; }
    }

    /// <summary>The display order of a grid's rows, written to the fields they show.</summary>
    internal static class DisplayOrders
    {
        /// <summary>
        /// Writes each grid row's gcDisplayOrder to the field whose key equals gcPrimaryKey, and
        /// updates that field on its own.
        /// </summary>
        public static Result Write<T>(System.Collections.Generic.IEnumerable<T> fields, DataTable gridRows, Func<T, int> key, Action<T, int> setOrder) where T : Component
        {
            Result result = Result.Success;
            // A table lacking either column changes nothing and returns Success.
            if (!gridRows.Columns.Contains("gcPrimaryKey") || !gridRows.Columns.Contains("gcDisplayOrder")) return result;
            foreach (DataRow row in gridRows.Rows)
            {
                // The first field with a matching key is used. For example, a row with
                // gcPrimaryKey 12 and gcDisplayOrder 3 sets DisplayOrder 3 on field 12. Rows that
                // match no field are skipped.
                T field = fields.FirstOrDefault(f => key(f) == Converter.CastToInt(row["gcPrimaryKey"]));
                if (field == null) continue;
                setOrder(field, Converter.CastToInt(row["gcDisplayOrder"]));
                result += field.Update();
            }
            return result;
        }
    }
}
