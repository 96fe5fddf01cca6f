// Stand-in for the maker's client commands, tree and grid state (not the real framework): each
// command is applied at once to the controls of the applet's open views.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web;

namespace Welririx.UI.Web.Controls
{
    /// <summary>A command for the client page; Apply performs it on the applet's open views.</summary>
    public abstract class ClientCommand
    {
        internal abstract void Apply(VisualApplet applet);
    }

    public class CmdSetControlAttribute : ClientCommand
    {
        private readonly string m_id, m_attribute;
        private readonly object m_value;
        public CmdSetControlAttribute(string clientId, string attribute, object value) { m_id = clientId; m_attribute = attribute; m_value = value; }
        internal override void Apply(VisualApplet applet)
        {
            Control control = applet.FindByClientId(m_id);
            if (control != null && ControlValues.IsValueAttribute(m_attribute))
            {
                applet.Runtime.SetByApplet(applet, control, m_value);
            }
            else if (control != null)
            {
                ControlValues.SetAttribute(control, m_attribute, m_value);
            }
        }
    }

    public class CmdSetControlValue : ClientCommand
    {
        private readonly string m_id, m_value;
        public CmdSetControlValue(string clientId, string value) { m_id = clientId; m_value = value; }
        internal override void Apply(VisualApplet applet)
        {
            Control control = applet.FindByClientId(m_id);
            if (control != null) applet.Runtime.SetByApplet(applet, control, m_value);
        }
    }

    public class CmdSetInternalButtonDisabled : ClientCommand
    {
        private readonly string m_id;
        private readonly bool m_disabled;
        public CmdSetInternalButtonDisabled(string buttonId, bool disabled) { m_id = buttonId; m_disabled = disabled; }
        internal override void Apply(VisualApplet applet)
        {
            WebControl button = applet.FindByClientId(m_id) as WebControl;
            if (button != null) button.Enabled = !m_disabled;
        }
    }

    /// <summary>Focus is the browser's: nothing here shows it.</summary>
    public class CmdSetFocus : ClientCommand
    {
        public CmdSetFocus(string controlId) { }
        internal override void Apply(VisualApplet applet) { }
    }

    public class CmdSetValidationMsg : ClientCommand
    {
        private readonly string m_id, m_message;
        public CmdSetValidationMsg(string controlId, string message) { m_id = controlId; m_message = message; }
        internal override void Apply(VisualApplet applet) { applet.Runtime.ValidationMessages.Add(m_id + ": " + m_message); }
    }

    /// <summary>Only its enums are used: message boxes open through VisualApplet.OpenMessageBox.</summary>
    public class CmdShowMessageBox
    {
        public enum MessageBoxType { OK, OKCancel, YesNo, AbortRetryIgnore, Error, Information_OK, Information_Yes_No }
        public enum MessageBoxButton { OK, No, YesNo }
    }

    public abstract class TreeCommand : ClientCommand
    {
        protected readonly string TreeId, NodeId;
        protected TreeCommand(string treeId, string nodeId) { TreeId = treeId; NodeId = nodeId; }
        internal override void Apply(VisualApplet applet)
        {
            Tree tree = applet.FindByClientId(TreeId) as Tree;
            if (tree != null) Apply(tree);
        }
        protected abstract void Apply(Tree tree);
    }

    public class CmdAddTreeNode : TreeCommand
    {
        private readonly TreeNodeWeb m_node;
        public CmdAddTreeNode(string treeId, string parentNodeId, TreeNodeWeb node) : base(treeId, parentNodeId) { m_node = node; }
        protected override void Apply(Tree tree) { tree.AddNode(NodeId, m_node); }
    }

    public class CmdTreeDeleteNode : TreeCommand
    {
        public CmdTreeDeleteNode(string treeId, string nodeId) : base(treeId, nodeId) { }
        protected override void Apply(Tree tree) { tree.DeleteNode(NodeId); }
    }

    public class CmdTreeSelectNode : TreeCommand
    {
        public CmdTreeSelectNode(string treeId, string nodeId) : base(treeId, nodeId) { }
        protected override void Apply(Tree tree) { tree.Selection.ActionNodeId = NodeId; }
    }

    /// <summary>Drops the node's children, to be added again, and selects the node.</summary>
    public class CmdResetNode : TreeCommand
    {
        public CmdResetNode(string treeId, string nodeId) : base(treeId, nodeId) { }
        protected override void Apply(Tree tree)
        {
            TreeNodeWeb node = tree.FindNode(NodeId);
            if (node != null) node.Children.Clear();
            tree.Selection.ActionNodeId = NodeId;
        }
    }

    public class MenuCommand
    {
        public MenuCommand(string text, string handlerName) { Text = text; HandlerName = handlerName; }
        public string Text { get; private set; }
        public string HandlerName { get; private set; }
        public int ViewAccessId { get; set; }
    }

    public class TreeNodeWeb
    {
        public TreeNodeWeb(string nodeId, string text) { NodeId = nodeId; Text = text; ContextMenu = new List<MenuCommand>(); Children = new List<TreeNodeWeb>(); }
        public string NodeId { get; private set; }
        public string Text { get; private set; }
        public string IconUrl { get; set; }
        public bool MightHaveChildren { get; set; }
        public List<MenuCommand> ContextMenu { get; private set; }
        public List<TreeNodeWeb> Children { get; private set; }
    }

    /// <summary>The posted value of a tree: the node acted on.</summary>
    public class TreeSelectionState
    {
        public string ActionNodeId { get; set; }
    }

    /// <summary>Posted state of a grid: the rows the user added, changed or deleted, and the grid's data.</summary>
    public class GridState
    {
        public class GridCell { public object Value { get; set; } }

        /// <summary>Cells by column id; a column the row lacks gives an empty cell.</summary>
        public class GridCellCollection : Dictionary<string, GridCell>
        {
            public new GridCell this[string columnId]
            {
                get
                {
                    GridCell cell;
                    if (!TryGetValue(columnId, out cell)) Add(columnId, cell = new GridCell());
                    return cell;
                }
            }
        }

        public class GridRow
        {
            public GridRow() { Cells = new GridCellCollection(); }
            public GridRow(DataRow row) : this() { foreach (DataColumn c in row.Table.Columns) Cells[c.ColumnName].Value = row[c]; }
            public GridCellCollection Cells { get; private set; }
        }

        private readonly Grid m_grid;
        public GridState() : this(null) { }
        public GridState(Grid grid)
        {
            m_grid = grid;
            AddedRows = new List<GridRow>();
            UpdatedRows = new List<GridRow>();
            SelectedRows = new List<GridRow>();
            DeletedKeys = new List<object>();
        }

        public List<GridRow> AddedRows { get; private set; }
        public List<GridRow> UpdatedRows { get; private set; }
        public List<GridRow> SelectedRows { get; private set; }
        public List<object> DeletedKeys { get; private set; }
        public object SelectedKey { get; set; }

        /// <summary>The row open in the grid editor ("_EDITOR_RECORD_").</summary>
        public GridRow EditorRow { get; set; }

        public DataView Data { get { return m_grid == null ? null : (m_grid.Data ?? new DataTable()).DefaultView; } }
        public object DataSource { get { return Data; } }

        public IDictionary<string, GridColumn> Columns
        {
            get { return m_grid == null ? new Dictionary<string, GridColumn>() : m_grid.Columns.Where(c => c.ID != null).GroupBy(c => c.ID).ToDictionary(g => g.Key, g => g.First()); }
        }

        public Result AddData(DataTable data) { return AddData(data, true); }
        public Result AddData(DataTable data, bool clear) { return m_grid == null ? Result.Success : m_grid.AddData(data, clear); }
        public Result ClearData() { return m_grid == null ? Result.Success : m_grid.AddData(null); }
        public Result Refresh(bool b) { return m_grid == null ? Result.Success : m_grid.Refresh(); }

        public Result SetCellValue(string rowId, GridColumn column, object value)
        {
            if (EditorRow != null && column != null) EditorRow.Cells[column.ID].Value = value;
            return Result.Success;
        }

        /// <summary>Forgets the user's row edits: the grid was edited again or refilled by the server.</summary>
        internal void ClearEdits()
        {
            AddedRows.Clear(); UpdatedRows.Clear(); SelectedRows.Clear(); DeletedKeys.Clear(); SelectedKey = null;
        }
    }
}
