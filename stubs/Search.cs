// Stand-in for the maker's generic search windows (not the real framework): a modal page listing
// the stored rows of a component type; the row the user picks closes it.
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.UI.Web
{
    /// <summary>
    /// Lists the rows of a component type's table, narrowed to those whose search column holds the
    /// text it was given, on SearchPage.aspx. OnSelectRow(key) closes it with CloseValues of that row.
    /// </summary>
    public class SearchApplet : ChildVisualApplet
    {
        /// <summary>The component type whose rows are listed.</summary>
        protected Type ComponentType { get; set; }
        /// <summary>The column that the text narrows and whose value is the row's key.</summary>
        protected string KeyColumn { get; set; }
        protected string SearchText { get; set; }
        private string m_title;
        /// <summary>Where SystemPopupSearch writes the picked value; null for a callback.</summary>
        internal VisualApplet WriteBackTo;

        protected internal override string PageUrl { get { return "~/UI/SearchPage.aspx"; } }

        /// <summary>Opens the search over the type at the end of a property path, such as "TradeWasteField.TradeWasteType.Code".</summary>
        internal Result Open(string moniker, string bind, string title)
        {
            Type type = ViewLoader.FindType(moniker);
            string[] parts = bind.Split('.');
            for (int i = 1; type != null && i < parts.Length - 1; i++)
            {
                PropertyInfo p = type.GetProperty(parts[i]);
                type = p == null ? null : p.GetValue(Activator.CreateInstance(type), null).GetType();
            }
            if (type == null) return new Result(this, 1, ResultSeverity.Error, "No search over " + moniker + " " + bind);
            return Open(type, parts[parts.Length - 1], "", title);
        }

        protected Result Open(Type componentType, string keyColumn, string searchText, string title)
        {
            ComponentType = componentType;
            KeyColumn = keyColumn;
            SearchText = searchText ?? "";
            m_title = title;
            return OpenModalWindow(PageUrl, 400, 400, title ?? componentType.Name);
        }

        /// <summary>Whether a row is listed: its search column holds the text.</summary>
        protected virtual bool Lists(DataRow row)
        {
            return row.Table.Columns.Contains(KeyColumn) && Converter.CastToString(row[KeyColumn]).IndexOf(SearchText, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private DataTable Rows()
        {
            DataTable table = DataStore.Table(ComponentType.FullName, false);
            DataTable rows = table == null ? new DataTable() : table.Clone();
            if (table != null) foreach (DataRow row in table.Rows) if (Lists(row)) rows.ImportRow(row);
            return rows;
        }

        protected internal override Result InitialLoad()
        {
            Grid grid = FindControl("grdSearch") as Grid;
            if (grid != null) { grid.PrimaryColumn = KeyColumn; grid.AddData(Rows()); }
            return Result.Success;
        }

        /// <summary>The user picks the row with that key.</summary>
        public Result OnSelectRow(params object[] keys)
        {
            string key = keys != null && keys.Length > 0 ? Converter.CastToString(keys[0]) : "";
            DataRow row = Rows().Rows.Cast<DataRow>().FirstOrDefault(r => Converter.CastToString(r[KeyColumn]) == key);
            if (row == null) return new Result(this, 1, ResultSeverity.Error, "No row " + key + " in " + m_title);
            if (WriteBackTo != null)
            {
                CloseView(false);
                Runtime.TypeInto(WriteBackTo, ParentContext.SourceID, Converter.CastToString(row[KeyColumn]));
                return Result.Success;
            }
            return CloseModalView(true, CloseValues(row));
        }

        /// <summary>What the caller's callback gets: a GridState with the key and the row's cells as "Type.Column".</summary>
        protected virtual object[] CloseValues(DataRow row)
        {
            GridState state = new GridState { SelectedKey = row[KeyColumn] };
            GridState.GridRow selected = new GridState.GridRow();
            foreach (DataColumn c in row.Table.Columns) selected.Cells[ComponentType.Name + "." + c.ColumnName].Value = row[c];
            state.SelectedRows.Add(selected);
            return new object[] { state };
        }
    }
}
