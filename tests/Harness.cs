/*
 * Builds each test's data file from XML row fragments, opens it in the static DataStore and starts
 * the billing applet through an AppletRuntime. It then drives that runtime as a user would, by
 * selecting tree nodes, raising handlers, setting controls and editing grids. Control lookups
 * search the open views from the topmost down. Saved rereads the file itself, so tests see what a
 * save wrote rather than what the views show. Test parallelisation is turned off for the whole
 * assembly, since every test opens its file through the one static DataStore.
 */
using System.IO;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Welririx.Billing.Tests
{
    /// <summary>Starts the program's main applet on a data file of the test's own, as the host does.</summary>
    public static class Harness
    {
        /// <summary>
        /// Wraps the rows in a Data root and writes them to a fresh temp file, so each test starts
        /// from only the rows it passes. A start that does not succeed fails the test at once.
        /// </summary>
        public static AppletRuntime Start(string rows, string accessIds = "9939,9940,9941")
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<Data>" + rows + "</Data>");
            // The file is opened before the runtime is created and the applet started.
            DataStore.Open(file);
            AppletRuntime runtime = new AppletRuntime(new User(accessIds));
            Assert.True(runtime.Start("Welririx.Billing.ManageServiceDefinitionApplet").IsSuccess);
            return runtime;
        }

        public static string Definition(int key, string service, string category)
        {
            // For example, Definition(2, "Water", "Address") yields one ServiceDefinition row with
            // key 2. Values are concatenated without escaping, so they must be plain text.
            return "<Welririx.Billing.ServiceDefinition><ServiceDefinitionKey>" + key + "</ServiceDefinitionKey><Service>" + service
                + "</Service><ServiceCategory>" + category + "</ServiceCategory></Welririx.Billing.ServiceDefinition>";
        }

        public static string Option(int key, int definition, string district, string accountClass)
        {
            // Every option row gets Availability Optional and an effective date of 2020-01-01.
            // Tests add further elements by replacing "</Class>", so those elements land right
            // after Class.
            return "<Welririx.Billing.ServiceOptions><ServiceOptionsKey>" + key + "</ServiceOptionsKey><ServiceDefinition>" + definition
                + "</ServiceDefinition><ServiceDistrict>" + district + "</ServiceDistrict><Class>" + accountClass
                + "</Class><Availability>Optional</Availability><EffectiveDate>2020-01-01T00:00:00</EffectiveDate></Welririx.Billing.ServiceOptions>";
        }

        /// <summary>A control of the open views, the top one first.</summary>
        public static T Find<T>(AppletRuntime runtime, string id) where T : System.Web.UI.Control
        {
            // Views are reversed so a popup opened over the editor is searched before the editor.
            // First throws when no control has the id, which fails the test.
            return runtime.Views.Select(v => v.Root).Reverse().SelectMany(ControlValues.Descendants).OfType<T>().First(c => c.ID == id);
        }

        /// <summary>Opens an option of the tree in the option editor.</summary>
        public static AppletRuntime OpenOption(string rows, string parentNode, string optionNode)
        {
            var runtime = Start(rows);
            // The parent node is clicked before the option node beneath it, and each click must
            // succeed.
            Ok(Click(runtime, parentNode, "OnClickStaticNodes"));
            Ok(Click(runtime, optionNode, "OnClickServiceDefinitionNode"));
            return runtime;
        }

        /// <summary>The rows a grid of the open views shows.</summary>
        public static System.Data.DataRow[] Rows(AppletRuntime runtime, string gridId)
        {
            var data = Find<Grid>(runtime, gridId).Data;
            // A grid with no data bound yields an empty array rather than null.
            return data == null ? new System.Data.DataRow[0] : data.Rows.Cast<System.Data.DataRow>().ToArray();
        }

        public static Result EditGrid(AppletRuntime runtime, string gridId, string action, string key, params string[] cells)
        {
            // Each cell is "column=value" split at its first '=', so a value may itself hold '='.
            // A repeated column makes ToDictionary throw.
            return runtime.EditGrid(gridId, action, key, cells.Select(c => c.Split(new[] { '=' }, 2)).ToDictionary(c => c[0], c => c[1]));
        }

        /// <summary>Sets each control of "id=value" pairs in turn.</summary>
        public static void Type(AppletRuntime runtime, params string[] values)
        {
            // Pairs are set in the given order, and a failed Set stops the test at that pair.
            foreach (string v in values) { var p = v.Split(new[] { '=' }, 2); Ok(runtime.Set(p[0], p[1])); }
        }

        /// <summary>The data file the repository ships, less its root element, for the lookups' rows.</summary>
        public static string Shipped
        {
            get
            {
                string text = System.IO.File.ReadAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ServiceDefinition.xml"));
                // Skips past the six-character opening tag and drops the closing one, leaving bare
                // rows that can be appended to a test's own.
                return text.Substring(text.IndexOf("<Data>") + 6).Replace("</Data>", "");
            }
        }

        public static Tree Tree(AppletRuntime runtime)
        {
            // Takes the first Tree found, again searching the top view first.
            return runtime.Views.Select(v => v.Root).Reverse().SelectMany(ControlValues.Descendants).OfType<Tree>().First();
        }

        public static TreeNodeWeb Node(AppletRuntime runtime, string nodeId)
        {
            return Tree(runtime).FindNode(nodeId);
        }

        public static string[] Menu(AppletRuntime runtime, string nodeId)
        {
            // Lists the handler names of the node's context menu, in menu order.
            return Node(runtime, nodeId).ContextMenu.Select(m => m.HandlerName).ToArray();
        }

        /// <summary>The rows of a table as the data file holds them.</summary>
        public static System.Data.DataRow[] Saved(string table)
        {
            var data = new System.Data.DataSet();
            // Rereads the file from disk, so the result shows only what a save wrote and not
            // unsaved edits in the views.
            data.ReadXml(DataStore.FileName);
            var t = data.Tables["Welririx.Billing." + table];
            // A table is absent when the file holds no row of it, and that case returns an empty
            // array.
            return t == null ? new System.Data.DataRow[0] : t.Rows.Cast<System.Data.DataRow>().ToArray();
        }

        public static string[] Column(string table, string column)
        {
            // Each value is returned as a string, so keys compare as text such as "5".
            return Saved(table).Select(r => r[column].ToString()).ToArray();
        }

        /// <summary>Selects a node and raises the handler that its click or menu item routes to.</summary>
        public static Result Click(AppletRuntime runtime, string nodeId, string handler)
        {
            // The node selection must succeed before the handler is raised. Only the handler's
            // result is returned, for the caller to check.
            Ok(runtime.SelectNode(nodeId));
            return runtime.Raise(handler);
        }

        public static void Ok(Result result)
        {
            Assert.True(result.IsSuccess, string.Join("; ", result.Messages));
        }
    }
}
