// Stand-in for the maker's applet host (not the real framework): the open views, one request per
// user action, message boxes, and the binding of controls to the components along their Bind paths.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using CheckBox = Welririx.UI.Web.Controls.CheckBox;
using Label = Welririx.UI.Web.Controls.Label;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.UI.Web
{
    /// <summary>Runs applets for one user: the host hands it the user's actions and shows what it holds.</summary>
    public class AppletRuntime
    {
        public class View
        {
            public VisualApplet Applet;
            public Control Root;
            public string Url;
            public bool Modal;
        }

        internal class PendingView
        {
            public readonly VisualApplet Applet;
            public readonly string Url;
            public readonly string Title;
            public readonly bool Modal;

            public PendingView(VisualApplet applet, string url, bool modal, string title)
            {
                Applet = applet;
                Url = url;
                Modal = modal;
                Title = title;
            }
        }

        public class MessageBox
        {
            public readonly VisualApplet Applet;
            public readonly string Text;
            public readonly EventDelegate OnAnswer;
            public readonly VisualContext Context;

            public MessageBox(VisualApplet applet, string text, EventDelegate onAnswer, VisualContext context)
            {
                Applet = applet;
                Text = text;
                OnAnswer = onAnswer;
                Context = context;
            }
        }

        public AppletRuntime(User user)
        {
            User = user;
            Views = new List<View>();
            Messages = new List<string>();
            ValidationMessages = new List<string>();
            Log = new List<string>();
            Boxes = new List<MessageBox>();
            Pending = new List<PendingView>();
            Applets = new List<VisualApplet>();
        }

        public User User { get; private set; }
        public List<View> Views { get; private set; }
        public List<string> Messages { get; private set; }
        public List<string> ValidationMessages { get; private set; }
        /// <summary>The views that opened, were swapped in or closed.</summary>
        public List<string> Log { get; private set; }
        public List<MessageBox> Boxes { get; private set; }
        public string Title { get; internal set; }
        internal List<PendingView> Pending { get; private set; }
        internal List<VisualApplet> Applets { get; private set; }
        private string m_source = "";
        /// <summary>The controls the user or the applet changed since they were last posted: only these are posted.</summary>
        private readonly HashSet<Control> m_changed = new HashSet<Control>();
        /// <summary>The controls the applet set in this request: no fill of components overwrites them.</summary>
        private readonly HashSet<Control> m_setByApplet = new HashSet<Control>();
        /// <summary>The handlers of the check boxes that the applet ticked or unticked, which the browser then raises.</summary>
        private readonly List<Func<Result>> m_fired = new List<Func<Result>>();
        /// <summary>The handlers that a tree node's menu has offered: the user raises them only from the selected node's menu.</summary>
        private readonly HashSet<string> m_menuHandlers = new HashSet<string>();

        public View OpenView { get { return Views.LastOrDefault(); } }

        /// <summary>Starts an applet as the host does: SetDefaultValues, InitView, then its page loads.</summary>
        public Result Start(string appletTypeName)
        {
            Type type = ViewLoader.FindType(appletTypeName);
            if (type == null) return new Result(this, 1, ResultSeverity.Error, "No applet " + appletTypeName);
            return Request(() => StartApplet((VisualApplet)Activator.CreateInstance(type), new object[0]));
        }

        internal void Attach(VisualApplet applet)
        {
            applet.Runtime = this;
            Applets.Add(applet);
        }

        internal Result StartApplet(VisualApplet applet, object[] args)
        {
            Attach(applet);
            Result result = applet.SetDefaultValues();
            if (!result.IsSuccess) return result;
            if (args.Length == 0) return result + applet.InitView();
            MethodInfo init = applet.GetType().GetMethods().FirstOrDefault(m => m.Name == "InitView" && Fits(m.GetParameters(), args));
            if (init == null) return result + new Result(this, 1, ResultSeverity.Error, applet.GetType().Name + " has no InitView for " + args.Length + " arguments");
            return result + (Result)init.Invoke(applet, args);
        }

        private static bool Fits(ParameterInfo[] parameters, object[] args)
        {
            if (parameters.Length != args.Length) return false;
            for (int i = 0; i < args.Length; i++)
                if (args[i] == null ? parameters[i].ParameterType.IsValueType : !parameters[i].ParameterType.IsInstanceOfType(args[i])) return false;
            return true;
        }

        /// <summary>Runs a public handler by name: params object[] handlers get the arguments, others none.</summary>
        public static Result Invoke(VisualApplet applet, string methodName, object[] args)
        {
            MethodInfo method = applet.GetType().GetMethods().Where(m => m.Name == methodName && !m.IsStatic)
                .OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
            if (method == null) return new Result(applet, 1, ResultSeverity.Error, applet.GetType().Name + " has no handler " + methodName);
            object[] call = method.GetParameters().Length == 0 ? null : new object[] { args ?? new object[0] };
            try { return method.Invoke(applet, call) as Result ?? Result.Success; }
            catch (TargetInvocationException e) { throw new InvalidOperationException(methodName + " failed: " + e.InnerException.Message, e.InnerException); }
        }

        #region user actions
        private VisualApplet Active { get { return OpenView == null ? null : OpenView.Applet; } }

        /// <summary>An open message box takes the user's answer before anything else.</summary>
        private Result Blocked()
        {
            if (Boxes.Count > 0) return new Result(this, 1, ResultSeverity.Error, "Answer the message box first: " + Boxes[0].Text);
            return OpenView == null ? new Result(this, 1, ResultSeverity.Error, "No open view") : null;
        }

        /// <summary>The user can act only on a control that the open view shows enabled.</summary>
        private Result NotThere(string controlId)
        {
            return new Result(this, 1, ResultSeverity.Error, "No enabled control " + controlId + " is shown in the open view");
        }

        private Control FindInOpenView(string controlId)
        {
            return ControlValues.Descendants(OpenView.Root).FirstOrDefault(c => c.ID == controlId || ControlValues.ClientId(c) == controlId);
        }

        /// <summary>The user types into a control of the open view (or ticks a box); a static box shows text only.</summary>
        public Result Set(string controlId, string value)
        {
            if (Blocked() != null) return Blocked();
            Control c = FindInOpenView(controlId);
            EditBox box = c as EditBox;
            if (c == null || !ControlValues.IsPosted(c) || (box != null && box.Format == EditBox.TextFormats.Static)) return NotThere(controlId);
            DropDownBox dd = c as DropDownBox;
            if (dd != null && dd.Items.Count > 0 && !dd.Items.Any(i => i.Value == value))
                return new Result(this, 1, ResultSeverity.Error, value + " is not an option of " + controlId);
            if (box != null) box.Type(value); else ControlValues.Set(c, value);
            Touch(c);
            return Result.Success;
        }

        /// <summary>The user selects a node of the open view's tree.</summary>
        public Result SelectNode(string nodeId)
        {
            if (Blocked() != null) return Blocked();
            Tree tree = ControlValues.Descendants(OpenView.Root).OfType<Tree>().FirstOrDefault();
            if (tree == null || tree.FindNode(nodeId) == null) return new Result(this, 1, ResultSeverity.Error, "No tree node " + nodeId);
            tree.Selection.ActionNodeId = nodeId;
            m_source = ControlValues.ClientId(tree);
            return Result.Success;
        }

        /// <summary>The user adds, changes or deletes a row of a grid of the open view.</summary>
        public Result EditGrid(string gridId, string action, string key, IDictionary<string, string> cells)
        {
            if (Blocked() != null) return Blocked();
            Grid grid = FindInOpenView(gridId) as Grid;
            if (grid == null) return new Result(this, 1, ResultSeverity.Error, "No grid " + gridId + " in the open view");
            Result result = grid.Edit(action, key, cells);
            Touch(grid);
            return result;
        }

        /// <summary>A value the client puts into a control, as if typed: it is posted with the next request.</summary>
        internal void TypeInto(VisualApplet applet, string clientId, string value)
        {
            Control c = applet.FindByClientId(clientId);
            if (c == null) return;
            ControlValues.Set(c, value);
            m_changed.Add(c);
        }

        /// <summary>
        /// A value the applet puts into a control: it is posted with the next request, also when the
        /// control is then disabled, and a check box it ticks or unticks raises its select or deselect handler.
        /// </summary>
        internal void SetByApplet(VisualApplet applet, Control c, object value)
        {
            CheckBox box = c as CheckBox;
            bool wasChecked = box != null && box.Checked;
            ControlValues.Set(c, value);
            m_changed.Add(c);
            m_setByApplet.Add(c);
            string handler = box == null || box.Checked == wasChecked ? null : box.Checked ? box.SelectHandler : box.DeselectHandler;
            if (!string.IsNullOrEmpty(handler))
            {
                m_fired.Add(() => Handle(applet, ControlValues.ClientId(box), handler, new object[0]));
            }
        }

        /// <summary>The control is the source of the next action; an edit on the applet's own page makes it unclean.</summary>
        private void Touch(Control c)
        {
            m_source = ControlValues.ClientId(c);
            m_changed.Add(c);
            if (!OpenView.Modal) Active.IsClean = false;
        }

        /// <summary>The menu items of a tree node that the user's access ids offer.</summary>
        public IEnumerable<MenuCommand> MenuOf(TreeNodeWeb node)
        {
            return node.ContextMenu.Where(m => m.ViewAccessId == 0 || User.HasAccess(m.ViewAccessId));
        }

        /// <summary>The user action that the page routes to a handler of the open view's applet; a context-menu handler only from the selected node's menu.</summary>
        public Result Raise(string handler, params object[] args)
        {
            if (Blocked() != null) return Blocked();
            VisualApplet applet = Active;
            Tree tree = ControlValues.Descendants(OpenView.Root).OfType<Tree>().FirstOrDefault();
            string name = handler.Split('@')[0];
            if (tree != null && m_menuHandlers.Contains(name))
            {
                TreeNodeWeb node = tree.FindNode(tree.Selection.ActionNodeId ?? "");
                if (node == null || !MenuOf(node).Any(m => m.HandlerName == name))
                {
                    return new Result(this, 1, ResultSeverity.Error, "The menu of the selected node offers no " + name + " to this user");
                }
            }
            // "Handler@controlId": the control that raises it, such as an edit box's lookup button;
            // "Handler@gridId!columnId" for the lookup of a grid's cell editor.
            string[] parts = handler.Split('@');
            if (parts.Length > 1)
            {
                string[] cell = parts[1].Split('!');
                Control source = FindInOpenView(cell[0]);
                if (source == null || !ControlValues.IsPosted(source)) return NotThere(cell[0]);
                m_source = ControlValues.ClientId(source) + (cell.Length > 1 ? "!" + cell[1] : "");
                handler = parts[0];
            }
            return Request(() => Handle(applet, m_source, handler, args));
        }

        private Result Handle(VisualApplet applet, string sourceId, string handler, object[] args)
        {
            applet.VContext = new VisualContext(applet.InstanceId, applet.Page, null, applet, applet.VContext.Moniker, null, null) { SourceID = sourceId };
            Post(applet);
            return Invoke(applet, handler, args);
        }

        /// <summary>The user answers the open message box.</summary>
        public Result Answer(string answer)
        {
            if (Boxes.Count == 0) return new Result(this, 1, ResultSeverity.Error, "No message box is open");
            MessageBox box = Boxes[0];
            Boxes.RemoveAt(0);
            return Request(() =>
            {
                box.Applet.VContext = box.Context;
                Post(box.Applet);
                return box.OnAnswer.Handler(answer);
            });
        }

        private void Post(VisualApplet applet)
        {
            m_changed.ExceptWith(ControlValues.Post(applet, m_changed));
        }

        /// <summary>
        /// One request: the action, then the pages it opened load and values go back to the controls,
        /// then the handlers of the check boxes it ticked or unticked. A fault ends the request with an error.
        /// </summary>
        private Result Request(Func<Result> action)
        {
            Messages.Clear();
            ValidationMessages.Clear();
            Log.Clear();
            m_setByApplet.Clear();
            try
            {
                Result result = action() + Show();
                while (m_fired.Count > 0)
                {
                    Func<Result> fired = m_fired[0];
                    m_fired.RemoveAt(0);
                    result += fired() + Show();
                }
                return result;
            }
            catch (Exception e)
            {
                Pending.Clear();
                m_fired.Clear();
                return new Result(this, 1, ResultSeverity.Error, e.Message);
            }
        }

        /// <summary>The pages that opened load, then the components' values go to their bound controls; the handlers the trees' menus offer are noted.</summary>
        private Result Show()
        {
            Result result = Result.Success;
            while (Pending.Count > 0)
            {
                PendingView pending = Pending[0];
                Pending.RemoveAt(0);
                View view = new View { Applet = pending.Applet, Root = ViewLoader.Load(pending.Url), Url = pending.Url, Modal = pending.Modal };
                Views.Add(view);
                Log.Add("opened " + view.Root.ID + (pending.Modal ? " (modal" + (pending.Title == null ? "" : ": " + pending.Title) + ")" : ""));
                result += pending.Applet.InitialLoad();
                foreach (UserControl uc in ControlValues.Descendants(view.Root).OfType<UserControl>().Where(u => u != view.Root).ToList())
                    result += pending.Applet.InitialLoad(uc.ID);
                Fill(pending.Applet, view.Root);
            }
            foreach (VisualApplet applet in Applets.Where(a => a.PerformToWindow).ToList())
            {
                applet.PerformToWindow = false;
                foreach (Control root in applet.ViewRoots) Fill(applet, root);
            }
            foreach (Tree tree in Views.SelectMany(v => ControlValues.Descendants(v.Root)).OfType<Tree>())
                m_menuHandlers.UnionWith(Tree.All(tree.Root).SelectMany(n => n.ContextMenu).Select(m => m.HandlerName));
            return result;
        }

        /// <summary>Components' values to the bound controls of a view, but for those the applet set in this request.</summary>
        internal void Fill(VisualApplet applet, Control root)
        {
            ControlValues.Fill(applet, root, m_setByApplet);
        }

        /// <summary>Closes the applet's top view, or all its views; modal ones only, when modalOnly.</summary>
        internal void Close(VisualApplet applet, bool all, bool modalOnly)
        {
            foreach (View v in Views.Where(v => v.Applet == applet && (v.Modal || !modalOnly)).Reverse().Take(all ? int.MaxValue : 1).ToList())
            {
                Views.Remove(v);
                Log.Add("closed " + v.Root.ID);
            }
            Pending.RemoveAll(p => p.Applet == applet && all);
            if (!Views.Any(v => v.Applet == applet)) { Applets.Remove(applet); applet.CleanUpStateSettings(); }
        }
        #endregion
    }

    /// <summary>What a control shows and posts, and its binding to the components.</summary>
    public static class ControlValues
    {
        public static IEnumerable<Control> Descendants(Control root)
        {
            yield return root;
            foreach (Control child in root.Controls)
                foreach (Control c in Descendants(child)) yield return c;
        }

        /// <summary>The client id: the ids of the enclosing user controls, then the control's id, joined by "_".</summary>
        public static string ClientId(Control control)
        {
            string id = control.ID ?? "";
            for (Control p = control.Parent; p != null && !(p is System.Web.UI.Page); p = p.Parent)
                if (p is UserControl && p.Parent != null) id = p.ID + "_" + id;
            return id;
        }

        /// <summary>Disabled or hidden controls are not posted, as in a browser.</summary>
        public static bool IsPosted(Control control)
        {
            for (Control c = control; c != null; c = c.Parent)
            {
                if (!c.Visible) return false;
                WebControl w = c as WebControl;
                if (w != null && !w.Enabled) return false;
            }
            return true;
        }

        public static object Get(Control c)
        {
            if (c is EditBox) return ((EditBox)c).Text ?? "";
            if (c is CheckBox) return ((CheckBox)c).Checked;
            if (c is DropDownBox) return ((DropDownBox)c).SelectedValue ?? "";
            if (c is Label) return ((Label)c).Text ?? "";
            if (c is Tree) return ((Tree)c).Selection;
            if (c is Grid) return ((Grid)c).State;
            return null;
        }

        public static void Set(Control c, object value)
        {
            string text = value is DateTime ? DateText((DateTime)value) : DataStore.ToText(value);
            if (c is EditBox) ((EditBox)c).Text = text;
            else if (c is CheckBox) ((CheckBox)c).Checked = Converter.StringToBoolean(text);
            else if (c is DropDownBox) ((DropDownBox)c).SelectedValue = text;
            else if (c is Label) ((Label)c).Text = text;
        }

        private static string DateText(DateTime date)
        {
            return date == NullDefault.DateTimeDefault ? "" : date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>Whether an attribute is the control's value, which the applet sets through the runtime.</summary>
        public static bool IsValueAttribute(string attribute)
        {
            string name = attribute.ToLowerInvariant();
            return name == "text" || name == "textvalue" || name == "checked";
        }

        /// <summary>Sets an attribute by its property name; "visible" / "enabled" set those flags.</summary>
        public static void SetAttribute(Control c, string attribute, object value)
        {
            string name = attribute.ToLowerInvariant();
            if (name == "visible") { c.Visible = Converter.StringToBoolean(Converter.CastToString(value)); return; }
            PropertyInfo p = c.GetType().GetProperty(attribute, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            object converted = p == null || !p.CanWrite ? null : p.PropertyType.IsInstanceOfType(value) ? value : DataStore.FromText(Converter.CastToString(value), p.PropertyType);
            if (converted != null) p.SetValue(c, converted, null);
            else if (c is WebControl) ((WebControl)c).Attributes[attribute] = Converter.CastToString(value);
        }

        private static string BindOf(Control c)
        {
            PropertyInfo p = c.GetType().GetProperty("Bind");
            return p == null ? null : p.GetValue(c, null) as string;
        }

        /// <summary>The object that holds the last property of a Bind path, and that property.</summary>
        private static object Resolve(VisualApplet applet, string bind, out PropertyInfo property)
        {
            property = null;
            string[] parts = bind.Split('.');
            object target = applet.CompList.GetByID(parts[0]);
            for (int i = 1; target != null && i < parts.Length; i++)
            {
                property = target.GetType().GetProperty(parts[i]);
                if (property == null) return null;
                if (i < parts.Length - 1) target = property.GetValue(target, null);
            }
            return property == null ? null : target;
        }

        /// <summary>Component values to the bound controls of a view, but for the kept ones.</summary>
        public static void Fill(VisualApplet applet, Control root, ICollection<Control> kept)
        {
            foreach (Control c in Descendants(root).Where(c => !kept.Contains(c)))
            {
                string bind = BindOf(c);
                PropertyInfo p = null;
                object target = string.IsNullOrEmpty(bind) ? null : Resolve(applet, bind, out p);
                if (target != null) Set(c, p.GetValue(target, null));
            }
        }

        /// <summary>The values of the changed controls of the applet's page to the components along their Bind paths; returns those controls.</summary>
        public static List<Control> Post(VisualApplet applet, ICollection<Control> changed)
        {
            List<Control> posted = applet.AllControls.Where(changed.Contains).ToList();
            foreach (Control c in posted)
            {
                string bind = BindOf(c);
                if (string.IsNullOrEmpty(bind) || c is Label) continue;
                PropertyInfo p;
                object target = Resolve(applet, bind, out p);
                if (target == null || !p.CanWrite) continue;
                object value = DataStore.FromText(Converter.CastToString(Get(c)), p.PropertyType);
                if (value != null) p.SetValue(target, value, null);
            }
            return posted;
        }
    }
}
