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
        public Label() { IsVisible = true; }
        public string Text { get; set; }
        public bool IsVisible { get; set; }
        /// <summary>Name of the applet handler run when the label is clicked.</summary>
        public string InfoViewer { get; set; }
    }

    public class CheckBox : WebControl
    {
        public string Text { get; set; }
        public string Bind { get; set; }
        public bool Checked { get; set; }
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

    public class Tree : WebControl { }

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
        public bool Required { get; set; }
        public List<GridColumn> Columns { get { return m_columns; } }
    }

    /// <summary>A nested grid of child rows under each row of its grid.</summary>
    public class GridSubColumnBind : GridColumn
    {
        public string PrimaryColumn { get; set; }
    }

    public class Grid : WebControl
    {
        private readonly List<GridColumn> m_columns = new List<GridColumn>();
        public List<GridColumn> Columns { get { return m_columns; } }
        public bool CanSort { get; set; }
        public string PrimaryColumn { get; set; }
        public DataTable Data { get; private set; }
        public DataTable SubDataSource { get; set; }

        public Result AddData(DataTable data) { return AddData(data, true); }

        public Result AddData(DataTable data, bool clear)
        {
            Data = data;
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
