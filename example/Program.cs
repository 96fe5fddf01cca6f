// The start: does the host's part. It starts ManageServiceDefinitionApplet, then reads the user's
// actions from standard input, one a line, and prints what the page then shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using CheckBox = Welririx.UI.Web.Controls.CheckBox;
using Label = Welririx.UI.Web.Controls.Label;

namespace Welririx.Billing.Example
{
    /// <summary>
    /// Drives an AppletRuntime from the console. Main starts one applet and feeds it one action per
    /// input line. After each action, Report prints and then clears what the runtime collected. The
    /// "show" verb instead walks the open view's control tree and prints it.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The first message box that Report printed last time. It persists across calls, so a box
        /// that stays first in Boxes through several actions is printed once only. It is null
        /// whenever Boxes was empty at the last report.
        /// </summary>
        private static AppletRuntime.MessageBox s_shownBox;

        public static int Main()
        {
            // One runtime, with one user, serves the whole session; every later action goes
            // through this instance.
            AppletRuntime runtime = new AppletRuntime(new User());
            // The start result is reported like any other action, so a failed start prints its
            // error lines before any input is read.
            Report(runtime, runtime.Start("Welririx.Billing.ManageServiceDefinitionApplet"));
            string line;
            // Reading stops at end of input or as soon as no view is open, so lines after the
            // applet closes its last view are never read.
            while ((line = Console.ReadLine()) != null && runtime.OpenView != null)
            {
                // Words; "a b" and name="a b" keep their spaces.
                List<string> words = Regex.Matches(line, @"(?:([^\s""=]+)=)?""([^""]*)""|(\S+)").Cast<Match>()
                    .Select(m => m.Groups[2].Success ? (m.Groups[1].Success ? m.Groups[1].Value + "=" : "") + m.Groups[2].Value : m.Groups[3].Value).ToList();
                // Blank lines, and lines whose first word starts with #, are skipped without being
                // echoed or reported, so input files can carry comments.
                if (words.Count == 0 || words[0].StartsWith("#")) continue;
                Console.WriteLine("> " + line);
                string verb = words[0];
                List<string> rest = words.Skip(1).ToList();
                // "show" skips Report, so messages collected so far stay in the runtime and are
                // printed after the next real action.
                if (verb == "show") { Show(runtime); continue; }
                // Each verb needs a fixed count of words. A verb with the wrong count falls
                // through to the last branch, whose error result Report prints as "error: Unknown
                // action". "set" joins every word after the name with single spaces, so set Note a
                // b and set Note "a b" give the same value "a b". "grid" passes three words, then
                // splits each further word at its first =, so col=x=y gives col→"x=y" and a bare
                // word maps to "". A key given twice makes ToDictionary throw. "raise" passes the
                // remaining words as string arguments.
                Result result =
                    verb == "set" && rest.Count >= 1 ? runtime.Set(rest[0], string.Join(" ", rest.Skip(1))) :
                    verb == "node" && rest.Count == 1 ? runtime.SelectNode(rest[0]) :
                    verb == "grid" && rest.Count >= 3 ? runtime.EditGrid(rest[0], rest[1], rest[2], rest.Skip(3).Select(c => c.Split(new[] { '=' }, 2)).ToDictionary(c => c[0], c => c.Length > 1 ? c[1] : "")) :
                    verb == "raise" && rest.Count >= 1 ? runtime.Raise(rest[0], rest.Skip(1).Cast<object>().ToArray()) :
                    verb == "answer" && rest.Count == 1 ? runtime.Answer(rest[0]) :
                    new Result(runtime, 1, ResultSeverity.Error, "Unknown action: " + line);
                Report(runtime, result);
            }
            // Exits with 0 whether input ran out or the last view closed.
            return 0;
        }

        /// <summary>What the last action left: messages, validation messages, views opened or closed, errors.</summary>
        private static void Report(AppletRuntime runtime, Result result)
        {
            // Output order per action is fixed: messages, validation messages, view log, at most
            // one message box, then errors.
            foreach (string m in runtime.Messages) Console.WriteLine("message: " + m);
            foreach (string m in runtime.ValidationMessages) Console.WriteLine("validation: " + m);
            foreach (string m in runtime.Log) Console.WriteLine("view: " + m);
            // Only the front box of Boxes is considered, and only when it differs from the one
            // printed last time.
            foreach (AppletRuntime.MessageBox box in runtime.Boxes.Take(1).Where(b => b != s_shownBox)) Console.WriteLine("message box (Yes/No): " + box.Text);
            // Remembers the current front box, or null, so a different box reaching the front
            // prints on the next report.
            s_shownBox = runtime.Boxes.FirstOrDefault();
            // Result messages are printed only for a failed result; a successful result's messages
            // are dropped.
            if (!result.IsSuccess) foreach (string m in result.Messages) Console.WriteLine("error: " + m);
            if (runtime.OpenView == null) Console.WriteLine("view: none open; the program ends");
            // The three lists are cleared so each report shows only what the last action added.
            // Boxes is left as the runtime keeps it, which is why s_shownBox is needed.
            runtime.Messages.Clear();
            runtime.ValidationMessages.Clear();
            runtime.Log.Clear();
        }

        private static void Show(AppletRuntime runtime)
        {
            Control root = runtime.OpenView.Root;
            // The header shows the root control's ID, with the title in brackets only when Title
            // is not null.
            Console.WriteLine("== " + root.ID + (runtime.Title == null ? "" : " [" + runtime.Title + "]"));
            Show(runtime.OpenView.Applet, root, "");
        }

        private static void Show(VisualApplet applet, Control control, string indent)
        {
            foreach (Control c in control.Controls)
            {
                // Grid columns and drop-down items are skipped together with their children. Grid
                // data is printed by ShowGrid, and drop-down values are listed by Describe.
                if (c is GridColumn || c is DropDownItem) continue;
                string line = Describe(c);
                // A control without an ID prints no line, and its children keep the parent's
                // indent, so unnamed containers do not deepen the output.
                if (line != null)
                {
                    // A hidden control is marked "(hidden)". Only WebControls can be marked
                    // "(disabled)", since Enabled is read only after that type check.
                    string flags = (c.Visible ? "" : " (hidden)") + (c is WebControl && !((WebControl)c).Enabled ? " (disabled)" : "");
                    Console.WriteLine(indent + c.GetType().Name + " " + c.ID + line + flags);
                }
                // Tree nodes and grid rows are printed one level below their control's line,
                // before its child controls.
                if (c is Tree) ShowNode(((Tree)c).Root, indent + "  ", applet.Runtime);
                if (c is Grid) ShowGrid((Grid)c, indent + "  ");
                Show(applet, c, line == null ? indent : indent + "  ");
            }
        }

        private static string Describe(Control c)
        {
            // null tells Show to print no line for this control. An empty string, returned for any
            // type not matched below, prints type and ID only.
            if (c.ID == null) return null;
            if (c is EditBox) return " = \"" + ((EditBox)c).Text + "\"" + (((EditBox)c).Required ? " (required)" : "");
            if (c is CheckBox) return " = " + ((CheckBox)c).Checked;
            if (c is DropDownBox)
            {
                DropDownBox dd = (DropDownBox)c;
                // For example, SelectedValue "B" with items A and B gives = "B" of [A, B].
                return " = \"" + dd.SelectedValue + "\" of [" + string.Join(", ", dd.Items.Select(i => i.Value)) + "]";
            }
            // When the label has an InfoViewer, it is appended after an arrow.
            if (c is Label) return " \"" + ((Label)c).Text + "\"" + (((Label)c).InfoViewer == null ? "" : " -> " + ((Label)c).InfoViewer);
            if (c is Tree) return " (selected: " + ((Tree)c).Selection.ActionNodeId + ")";
            if (c is GroupArea) return " \"" + ((GroupArea)c).Title + "\"";
            return "";
        }

        private static void ShowNode(TreeNodeWeb node, string indent, AppletRuntime runtime)
        {
            // The menu query is lazy; MenuOf runs only when the node has a non-empty ContextMenu
            // and the join below reads it.
            IEnumerable<string> menu = runtime.MenuOf(node).Select(m => m.Text + " -> " + m.HandlerName);
            // "(+)" marks a node that might have children but has none loaded yet. The menu lists
            // each entry's text and handler.
            Console.WriteLine(indent + node.NodeId + " \"" + node.Text + "\"" + (node.MightHaveChildren && node.Children.Count == 0 ? " (+)" : "") + (node.ContextMenu.Count == 0 ? "" : " [" + string.Join("; ", menu) + "]"));
            foreach (TreeNodeWeb child in node.Children) ShowNode(child, indent + "  ", runtime);
        }

        private static void ShowGrid(Grid grid, string indent)
        {
            // A grid without a DataTable prints nothing, not even a header.
            if (grid.Data == null) return;
            System.Data.DataTable t = grid.Data;
            Console.WriteLine(indent + string.Join(" | ", t.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName)));
            foreach (System.Data.DataRow r in t.Rows)
                if (r.RowState != System.Data.DataRowState.Deleted) Console.WriteLine(indent + string.Join(" | ", r.ItemArray.Select(Converter.CastToString)));
        }
    }
}
