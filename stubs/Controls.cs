// Stand-in for the maker's web controls (not the real framework): System.Web.UI controls with the
// members that src/ and its markup use; each keeps the value it shows.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;

namespace Welririx.UI.Web.Controls
{
    /// <summary>Base of the pages (.aspx code-behind).</summary>
    public class Page : System.Web.UI.Page
    {
        public string ImagePath { get { return "~/Images/"; } }

        /// <summary>The applet whose request this page stands for.</summary>
        public Welririx.UI.Web.VisualApplet Owner { get; internal set; }

        /// <summary>Performs a client command on the controls of the owner's open views.</summary>
        public Result AddCommand(ClientCommand command)
        {
            command.Apply(Owner);
            return Result.Success;
        }
    }

    public class EditBox : WebControl
    {
        public enum TextFormats { Standard, MultiLine, Numeric, Static, Date }

        public string Text { get; set; }
        public string Bind { get; set; }
        public string Moniker { get; set; }
        public string LabelText { get; set; }
        public string LabelTip { get; set; }
        public Unit LabelOffset { get; set; }
        public int MaxLength { get; set; }
        public TextFormats Format { get; set; }
        public bool Required { get; set; }
        public event EventHandler TextChanged;

        /// <summary>Sets the text the user typed and raises TextChanged when it differs.</summary>
        public void Type(string text)
        {
            bool changed = Text != text;
            Text = text;
            if (changed && TextChanged != null) TextChanged(this, EventArgs.Empty);
        }
    }

    public class Label : WebControl
    {
        public string Text { get; set; }

        /// <summary>The label's Visible under another name.</summary>
        public bool IsVisible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        /// <summary>Name of the applet handler run when the label is clicked.</summary>
        public string InfoViewer { get; set; }
    }

    public class CheckBox : WebControl
    {
        public string Text { get; set; }
        public string Bind { get; set; }
        public bool Checked { get; set; }
        /// <summary>Names of the applet handlers that the browser raises when the box is ticked or unticked.</summary>
        public string SelectHandler { get; set; }
        public string DeselectHandler { get; set; }
    }

    public class Button : WebControl
    {
        public string Text { get; set; }
    }

    public class DropDownItem : Control
    {
        public DropDownItem() { }
        public DropDownItem(string text, string value, string imageUrl) { Text = text; Value = value; }
        public string Text { get; set; }
        public string Value { get; set; }
    }

    public class DropDownBox : WebControl
    {
        private readonly List<DropDownItem> m_items = new List<DropDownItem>();
        public List<DropDownItem> Items { get { return m_items; } }
        public string Bind { get; set; }
        public string LabelText { get; set; }
        public string SelectedValue { get; set; }

        protected override void AddedControl(Control control, int index)
        {
            base.AddedControl(control, index);
            DropDownItem item = control as DropDownItem;
            if (item != null) m_items.Add(item);
        }
    }

    public class GroupArea : WebControl
    {
        public string Title { get; set; }
    }

    public class GroupBox : WebControl
    {
        public string Title { get; set; }
    }

    public class NavigationBar : WebControl { }

    public class Splitter : WebControl { }

    /// <summary>A tree under one root node (id "Root" unless the markup names another).</summary>
    public class Tree : WebControl
    {
        private TreeNodeWeb m_root;
        public Tree() { Selection = new TreeSelectionState(); RootNodeId = "Root"; }
        public string RootNodeId { get; set; }
        public TreeNodeWeb Root { get { return m_root ?? (m_root = new TreeNodeWeb(RootNodeId, RootNodeId)); } }
        public TreeSelectionState Selection { get; private set; }

        public TreeNodeWeb FindNode(string nodeId) { return Find(Root, nodeId); }

        private static TreeNodeWeb Find(TreeNodeWeb node, string nodeId)
        {
            if (node.NodeId == nodeId) return node;
            return node.Children.Select(c => Find(c, nodeId)).FirstOrDefault(n => n != null);
        }

        /// <summary>Adds a node under its parent, in place of a node with the same id.</summary>
        public void AddNode(string parentNodeId, TreeNodeWeb node)
        {
            TreeNodeWeb parent = FindNode(parentNodeId);
            if (parent == null) return;
            parent.Children.RemoveAll(n => n.NodeId == node.NodeId);
            parent.Children.Add(node);
        }

        public void DeleteNode(string nodeId)
        {
            TreeNodeWeb node = FindNode(nodeId);
            if (node == null) return;
            foreach (TreeNodeWeb n in All(Root)) n.Children.Remove(node);
        }

        internal static IEnumerable<TreeNodeWeb> All(TreeNodeWeb node)
        {
            return new[] { node }.Concat(node.Children.SelectMany(All));
        }
    }

    /// <summary>Holds the user control that SwapView puts in it.</summary>
    public class UserControlContainer : WebControl { }

    /// <summary>A line of text with link labels (its child Label controls).</summary>
    public class TextTemplate : WebControl
    {
        public IList<Label> Labels { get { return Controls.OfType<Label>().ToList(); } }
    }

    public class GridColumn : WebControl
    {
        private readonly List<GridColumn> m_columns = new List<GridColumn>();
        public GridColumn() { }
        public GridColumn(string columnId, string header, string bind) { ID = columnId; Header = header; Bind = bind; }
        public string Header { get; set; }
        public string Bind { get; set; }
        public EditBox.TextFormats Format { get; set; }
        public DataType DataType { get; set; }
        public bool HideAlways { get; set; }
        public List<GridColumn> Columns { get { return m_columns; } }
    }

    /// <summary>A nested grid of child rows under each row of its grid.</summary>
    public class GridSubColumnBind : GridColumn
    {
        public string PrimaryColumn { get; set; }
    }

    public class Grid : WebControl, INamingContainer
    {
        private readonly List<GridColumn> m_columns = new List<GridColumn>();
        public List<GridColumn> Columns { get { return m_columns; } }
        public bool CanSort { get; set; }
        public string PrimaryColumn { get; set; }
        public DataTable Data { get; private set; }
        public DataTable SubDataSource { get; set; }
        private GridState m_state;
        public GridState State { get { return m_state ?? (m_state = new GridState(this)); } }

        public Result AddData(DataTable data) { return AddData(data, true); }

        /// <summary>The rows the server sends; the grid shows (and the user edits) a copy of them.</summary>
        public Result AddData(DataTable data, bool clear)
        {
            m_served = data;
            Data = data == null ? null : data.Copy();
            State.ClearEdits();
            return Result.Success;
        }

        private DataTable m_served;

        /// <summary>Shows the rows last sent again, dropping the user's edits.</summary>
        public Result Refresh() { return AddData(m_served); }

        /// <summary>A row edit of the user: it changes the grid's rows and is posted in its state.</summary>
        public Result Edit(string action, string key, IDictionary<string, string> cells)
        {
            if (Data == null) Data = new DataTable();
            State.ClearEdits();
            string keyColumn = PrimaryColumn ?? (Columns.Count > 0 ? Columns[0].ID : "key");
            if (!Data.Columns.Contains(keyColumn)) Data.Columns.Add(keyColumn);
            DataRow row = Data.Rows.Cast<DataRow>().FirstOrDefault(r => Converter.CastToString(r[keyColumn]) == key);
            if (action == "delete")
            {
                if (row == null) return new Result(this, 1, ResultSeverity.Error, "No row " + key + " in " + ID);
                row.Delete();
                Data.AcceptChanges();
                State.DeletedKeys.Add(key);
                return Result.Success;
            }
            // An added row is posted on its own: it joins the grid's rows when the server sends them again.
            if (action == "add") { row = Data.Clone().NewRow(); row[keyColumn] = Welririx.Core.Data.DataStore.FromText(key, Data.Columns[keyColumn].DataType); }
            else if (action != "change" || row == null) return new Result(this, 1, ResultSeverity.Error, "Cannot " + action + " row " + key + " of " + ID);
            foreach (KeyValuePair<string, string> cell in cells)
            {
                if (!row.Table.Columns.Contains(cell.Key)) row.Table.Columns.Add(cell.Key);
                row[cell.Key] = (object)Welririx.Core.Data.DataStore.FromText(cell.Value, row.Table.Columns[cell.Key].DataType) ?? DBNull.Value;
            }
            GridState.GridRow posted = new GridState.GridRow(row);
            (action == "add" ? State.AddedRows : State.UpdatedRows).Add(posted);
            State.EditorRow = posted;
            return Result.Success;
        }

        protected override void AddedControl(Control control, int index)
        {
            base.AddedControl(control, index);
            GridColumn column = control as GridColumn;
            if (column != null) m_columns.Add(column);
        }
    }
}
