// Quantity fields of a service option, with their item types and help links.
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
    public class QuantityField : Component, IQuantityField
    {
        /// <summary>
        /// The option object is created with the field and never replaced. Only its
        /// ServiceOptionsKey is set or loaded, and QuantityFieldCollection.Filter and
        /// ValidateQuantityFieldForAddress read that key.
        /// </summary>
        private readonly ServiceOptions m_serviceOptions = new ServiceOptions();

        public int QuantityFieldKey { get; set; }
        public IServiceOptions ServiceOptions { get { return m_serviceOptions; } }
        /// <summary>
        /// This value is not serialized. CreateQuantityField compares it with "ADD" to choose Add
        /// over Update, so any other value, including null or "add", updates.
        /// </summary>
        [XmlIgnore] public string Mode { get; set; }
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

        /// <summary>isLast: the field is the only quantity field of an option that an address uses.</summary>
        public Result ValidateQuantityFieldForAddress(int quantityFieldKey, ref bool isLast)
        {
            // The check loads a fresh field by the given key instead of using this instance, so
            // the caller's object is left unchanged and the option key comes from the stored
            // record.
            QuantityField field = new QuantityField { QuantityFieldKey = quantityFieldKey };
            Result result = field.LoadByKey();
            int option = field.ServiceOptions.ServiceOptionsKey;
            // isLast is true only when at most one stored field belongs to the option and at least
            // one address service uses that option. For example, an option with one field and two
            // address services gives true, while the same option with two fields gives false.
            isLast = Stored<QuantityField>(f => f.ServiceOptions.ServiceOptionsKey == option).Count <= 1
                && Stored<AddressService>(a => a.ServiceOptions == option).Count > 0;
            return result;
        }

        /// <summary>
        /// Writes the field (added in Mode ADD, else updated), its items by their Mode and the three
        /// help tables by gcStatus; the items' help links follow their items' new keys.
        /// </summary>
        public Result CreateQuantityField(IQuantityItemCollection items, DataTable fieldHelps, DataTable fieldMoveOutHelps, DataTable itemHelps)
        {
            // The field is written before its children so that the QuantityFieldKey copied into
            // each item and help row below is the one this write leaves on the object.
            Result result = Mode == "ADD" ? Add() : Update();
            // This maps each item's key before its save to its key after the save. Rows in
            // itemHelps name items by the key they had in the grid, so a help row for a newly
            // added item is pointed at the key the save gave it. For example, if an item held -3
            // and was saved as 57, a help row with gcQuantityItemKey -3 is saved against 57.
            Dictionary<int, int> itemKeys = new Dictionary<int, int>();
            foreach (QuantityItem item in items)
            {
                int localKey = item.QuantityItemKey;
                item.QuantityField.QuantityFieldKey = QuantityFieldKey;
                // Each item is saved by its own Mode. Each save's outcome is added into result,
                // and the loop goes on whatever a save returns.
                result += GarbageField.Save(item, item.Mode);
                itemKeys[localKey] = item.QuantityItemKey;
            }
            // Each field help row is saved in the mode its gcStatus cell gives. Rows in the
            // Deleted state never reach this loop because Rows filters them out.
            foreach (DataRow row in Rows(fieldHelps))
            {
                QuantityFieldHelp help = new QuantityFieldHelp { QuantityFieldHelpKey = Converter.CastToInt(row["gcQuantityFieldHelpKey"]) };
                help.QuantityField.QuantityFieldKey = QuantityFieldKey;
                help.Take(row["gcLinkText"], row["gcKnowledgeBaseKey"], row["gcDisplayOrder"]);
                result += GarbageField.Save(help, Converter.CastToString(row["gcStatus"]));
            }
            foreach (DataRow row in Rows(fieldMoveOutHelps))
            {
                // Move-out help rows are always stored with the line type
                // ShowAtQuantityFieldLevel. LoadQuantityFieldMoveOutHelp must be given that line
                // type to find them again.
                QuantityFieldMoveOutHelp help = new QuantityFieldMoveOutHelp { QuantityFieldMoveOutHelpKey = Converter.CastToInt(row["gcQuantityFieldMoveOutHelpKey"]), LineType = (int)MoveOutHelpLines.ShowAtQuantityFieldLevel };
                help.QuantityField.QuantityFieldKey = QuantityFieldKey;
                help.Take(row["gcQFMoveOutLinkText"], row["gcQFMoveOutKnowledgeBaseKey"], row["gcQFMoveOutDisplayOrder"]);
                result += GarbageField.Save(help, Converter.CastToString(row["gcStatus"]));
            }
            foreach (DataRow row in Rows(itemHelps))
            {
                int itemKey = Converter.CastToInt(row["gcQuantityItemKey"]);
                QuantityItemHelp help = new QuantityItemHelp { QuantityItemHelpKey = Converter.CastToInt(row["gcQuantityItemHelpKey"]) };
                // A key that is not in itemKeys, such as an item that was not part of this batch,
                // is used as it stands.
                help.QuantityItem.QuantityItemKey = itemKeys.ContainsKey(itemKey) ? itemKeys[itemKey] : itemKey;
                help.Take(row["gcLinkText"], row["gcKnowledgeBaseKey"], row["gcDisplayOrder"]);
                result += GarbageField.Save(help, Converter.CastToString(row["gcStatus"]));
            }
            return result;
        }

        /// <summary>
        /// A null table yields no rows. Rows in the Deleted state are left out because reading
        /// their columns through the DataRow indexer throws.
        /// </summary>
        private static IEnumerable<DataRow> Rows(DataTable table)
        {
            return table == null ? Enumerable.Empty<DataRow>() : table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted);
        }

        /// <summary>Deletes the field with its items and help links.</summary>
        public override Result Delete()
        {
            // The key is copied to a local before the lambdas capture it. Children are removed
            // first: each stored item goes through QuantityItem.Delete so its help links go too,
            // then the field's help and move-out help rows, and the field itself last.
            int key = QuantityFieldKey;
            Result result = Result.Success;
            foreach (QuantityItem item in Stored<QuantityItem>(i => i.QuantityField.QuantityFieldKey == key)) result += item.Delete();
            return result + DeleteStored<QuantityFieldHelp>(h => h.QuantityField.QuantityFieldKey == key)
                + DeleteStored<QuantityFieldMoveOutHelp>(h => h.QuantityField.QuantityFieldKey == key) + base.Delete();
        }
    }

    /// <summary>
    /// Load takes only the fields whose option key equals ServiceOptions, as Filter checks.
    /// </summary>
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

    /// <summary>A help link of a quantity field.</summary>
    public abstract class QuantityFieldLink : HelpLink
    {
        /// <summary>
        /// Only the owning field's key is set on this object. It ties the link to its quantity
        /// field.
        /// </summary>
        private readonly QuantityField m_field = new QuantityField();
        public IQuantityField QuantityField { get { return m_field; } }
        /// <summary>
        /// This value is not serialized. CreateQuantityField saves help links by the row's
        /// gcStatus, not by this Mode.
        /// </summary>
        [XmlIgnore] public string Mode { get; set; }
    }

    public class QuantityFieldHelp : QuantityFieldLink, IQuantityFieldHelp { public int QuantityFieldHelpKey { get; set; } }

    public class QuantityFieldMoveOutHelp : QuantityFieldLink, IQuantityFieldMoveOutHelp
    {
        public int QuantityFieldMoveOutHelpKey { get; set; }
        /// <summary>
        /// This holds a MoveOutHelpLines value as an int. CreateQuantityField writes
        /// ShowAtQuantityFieldLevel here.
        /// </summary>
        public int LineType { get; set; }
    }

    public class QuantityFieldHelpCollection : ComponentCollection<QuantityFieldHelp>, IQuantityFieldHelpCollection
    {
        public Result LoadQuantityFieldHelp(int quantityFieldKey) { return LoadWhere(h => h.QuantityField.QuantityFieldKey == quantityFieldKey); }
    }

    public class QuantityFieldMoveOutHelpCollection : ComponentCollection<QuantityFieldMoveOutHelp>, IQuantityFieldMoveOutHelpCollection
    {
        public Result LoadQuantityFieldMoveOutHelp(int quantityFieldKey, MoveOutHelpLines lineType)
        {
            // Both the field key and the line type must match, so rows of the same field stored
            // under another line type are not loaded.
            return LoadWhere(h => h.QuantityField.QuantityFieldKey == quantityFieldKey && h.LineType == (int)lineType);
        }
    }

    public class QuantityItem : Component, IQuantityItem
    {
        private readonly QuantityField m_field = new QuantityField();
        public int QuantityItemKey { get; set; }
        public IQuantityField QuantityField { get { return m_field; } }
        public int DisplayOrder { get; set; }
        [XmlIgnore] public string Mode { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int DefaultQuantity { get; set; }
        public int MinumumQuantity { get; set; }
        public int MaximumQuantity { get; set; }
        public bool IsDefault { get; set; }
        public string IncrementLinkText { get; set; }
        public string PostIncrementLinkText { get; set; }
        public string RadioButtonText { get; set; }
        public string NumericFieldText { get; set; }

        /// <summary>
        /// The source is cast to QuantityItem, so it must be that class; any other IQuantityItem
        /// implementation throws InvalidCastException.
        /// </summary>
        public Result CopyFrom(IQuantityItem source) { CopyValues((QuantityItem)source); return Result.Success; }

        /// <summary>referenceFound: an address has one of the items.</summary>
        public Result ValidateQuantityItemForAddress(ArrayList quantityItemKeys, ref bool referenceFound)
        {
            // referenceFound is true when any stored address quantity item has a key in the list,
            // and an empty list gives false. ArrayList.Contains uses Equals, so the list must hold
            // boxed int values for a key to match.
            referenceFound = Stored<AddressQuantityItem>(a => quantityItemKeys.Contains(a.QuantityItemKey)).Count > 0;
            return Result.Success;
        }

        /// <summary>Deletes the item with its help links.</summary>
        public override Result Delete()
        {
            int key = QuantityItemKey;
            // The item's help links are deleted before the item itself.
            return DeleteStored<QuantityItemHelp>(h => h.QuantityItem.QuantityItemKey == key) + base.Delete();
        }
    }

    public class QuantityItemCollection : ComponentCollection<QuantityItem>, IQuantityItemCollection
    {
        /// <summary>
        /// Add casts the item to QuantityItem, so only that class can be added; another
        /// implementation throws InvalidCastException.
        /// </summary>
        public Result Add(IQuantityItem item) { Items.Add((QuantityItem)item); return Result.Success; }
        public Result Remove(IQuantityItem item) { Items.Remove((QuantityItem)item); return Result.Success; }
        public Result LoadQuantityItem(int quantityFieldKey) { return LoadWhere(i => i.QuantityField.QuantityFieldKey == quantityFieldKey); }
    }

    public class QuantityItemHelp : HelpLink, IQuantityItemHelp
    {
        /// <summary>
        /// Only the owning item's key is set on this object, from the item key map in
        /// CreateQuantityField.
        /// </summary>
        private readonly QuantityItem m_item = new QuantityItem();
        public int QuantityItemHelpKey { get; set; }
        public IQuantityItem QuantityItem { get { return m_item; } }
    }

    public class QuantityItemHelpCollection : ComponentCollection<QuantityItemHelp>, IQuantityItemHelpCollection
    {
        /// <summary>The item whose help links Load takes.</summary>
        public int QuantityItem { get; set; }

        /// <summary>
        /// Load takes only the help links whose item key equals QuantityItem.
        /// </summary>
        protected override bool Filter(QuantityItemHelp help) { return help.QuantityItem.QuantityItemKey == QuantityItem; }
    }

    /// <summary>An address's quantity item: the items an address has.</summary>
    public class AddressQuantityItem : Component
    {
        public int AddressQuantityItemKey { get; set; }
        /// <summary>
        /// ValidateQuantityItemForAddress matches this key against the item keys it is given.
        /// </summary>
        public int QuantityItemKey { get; set; }
    }
}
