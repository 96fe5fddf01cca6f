// Stand-in for the maker's applet base and server application (not the real framework): the
// lifecycle, state values, components, controls of the open views, message boxes, modal pages and
// child applets, as the applets of src/ call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Page = Welririx.UI.Web.Controls.Page;

namespace Welririx.Core
{
    /// <summary>The signed-in user: the access ids of the setting AccessIds and no licence.</summary>
    public class User
    {
        private readonly HashSet<int> m_access;

        public User() : this(ConfigurationManager.AppSettings["AccessIds"]) { }

        public User(string accessIds)
        {
            m_access = new HashSet<int>((accessIds ?? "").Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(Converter.CastToInt));
        }

        public bool HasAccess(int accessId) { return m_access.Contains(accessId); }

        /// <summary>The licence server is not here: it refuses every licence.</summary>
        public bool HasLicense(string licence) { return false; }
        public bool HasPurchasedServerLicense(string licence) { return false; }
    }

    /// <summary>The maker's message table is not here: a message is its id.</summary>
    public class LocalStrings
    {
        public string LoadLocalString(string id) { return id; }
        public string LoadLocalString(string id, object owner) { return id; }
        public Result LoadLocalString(ref string text, object owner, string id) { text = id; return Result.Success; }
    }

    public static class ServerApplication
    {
        private static readonly LocalStrings s_strings = new LocalStrings();
        public static LocalStrings Strings { get { return s_strings; } }

        /// <summary>Creates the component whose class the moniker names; null when there is none.</summary>
        public static object NewComponent(string moniker, User user)
        {
            Type type = Welririx.UI.Web.ViewLoader.FindType(moniker);
            return type == null || type.IsAbstract ? null : Activator.CreateInstance(type);
        }
    }
}

namespace Welririx.Core.Business
{
    /// <summary>An applet's components by id.</summary>
    public class ComponentList
    {
        private readonly Dictionary<string, IComponent> m_items = new Dictionary<string, IComponent>();
        public void Add(IComponent component, string id) { m_items[id] = component; }
        public object GetByID(string id) { IComponent c; return m_items.TryGetValue(id, out c) ? c : null; }
        public T GetById<T>(string id) { return (T)GetByID(id); }
        internal IEnumerable<KeyValuePair<string, IComponent>> All { get { return m_items; } }
    }
}

namespace Welririx.UI.Web
{
    public enum PageValidationMode { Standard, CompleteValidation }

    public class Moniker
    {
        public Moniker(string name) { MonikerName = name; }
        public string MonikerName { get; private set; }
    }

    /// <summary>The request an applet handles: the control that raised it and the posted values.</summary>
    public class VisualContext
    {
        public VisualContext(Guid instanceId, Page page, object a3, VisualApplet appletId, Moniker moniker, object a6, object a7)
        {
            InstanceId = instanceId; Page = page; AppletID = appletId; Moniker = moniker; SourceID = "";
        }
        public Guid InstanceId { get; private set; }
        public Page Page { get; private set; }
        public VisualApplet AppletID { get; private set; }
        public Moniker Moniker { get; private set; }
        public string SourceID { get; internal set; }
        public IDictionary ControlValues { get { return AppletID == null ? new Hashtable() : AppletID.PostedValues(); } }
    }

    public abstract class VisualApplet
    {
        private readonly Dictionary<string, object> m_state = new Dictionary<string, object>();

        protected VisualApplet()
        {
            InstanceId = Guid.NewGuid();
            CompList = new ComponentList();
            IsClean = true;
            Page = new Page { Owner = this };
            VContext = new VisualContext(InstanceId, Page, null, this, new Moniker(GetType().FullName), null, null);
        }

        public AppletRuntime Runtime { get; internal set; }
        public ComponentList CompList { get; private set; }
        public User CurrentUser { get { return Runtime.User; } }
        public Guid InstanceId { get; private set; }
        public VisualContext VContext { get; internal set; }
        public VisualContext Context { get { return VContext; } }
        public EventDelegate ParentDelegate { get; internal set; }
        internal VisualContext ParentContext { get; set; }
        public Page Page { get; private set; }
        public bool IsClean { get; set; }
        public bool PerformToWindow { get; set; }
        public PageValidationMode PageValidationMode { get; set; }

        /// <summary>The virtual folder of the applet's views: its module, the last part of its namespace.</summary>
        public string PagePath { get { return "~/" + GetType().Namespace.Substring(GetType().Namespace.LastIndexOf('.') + 1); } }
        protected internal virtual string PageUrl { get { return PagePath + "/" + GetType().Name + ".aspx"; } }

        #region lifecycle
        protected internal virtual Result SetDefaultValues() { return Result.Success; }
        protected internal virtual void CleanUpStateSettings() { }
        public virtual Result InitView() { return SetViewPage(PageUrl); }
        protected internal virtual Result InitialLoad() { return Result.Success; }
        protected internal virtual Result InitialLoad(string id) { return Result.Success; }
        public virtual Result DefaultCloseRule() { return CloseView(false); }
        #endregion

        #region state and components
        public void SaveStateValue(string key, object value) { m_state[key] = value; }
        public object GetStateValue(string key) { object v; return m_state.TryGetValue(key, out v) ? v : null; }
        public void ClearStateValue(string key) { m_state.Remove(key); }
        public object NewComponent(string moniker, User user) { return ServerApplication.NewComponent(moniker, user); }
        public object NewComponent(string moniker) { return ServerApplication.NewComponent(moniker, CurrentUser); }
        public Result LoadLocalString(ref string text, object owner, string id) { return ServerApplication.Strings.LoadLocalString(ref text, owner, id); }
        #endregion

        #region controls of the open views
        /// <summary>
        /// The page the applet's request is about: its top open view. Controls of the pages below it
        /// are in other windows, out of this request's reach.
        /// </summary>
        internal IEnumerable<Control> ViewRoots { get { return Runtime.Views.Where(v => v.Applet == this).Reverse().Take(1).Select(v => v.Root); } }

        internal IEnumerable<Control> AllControls { get { return ViewRoots.SelectMany(ControlValues.Descendants); } }

        public Control FindControl(string controlId) { return AllControls.FirstOrDefault(c => c.ID == controlId); }

        /// <summary>A control by its client id, or by its plain id.</summary>
        internal Control FindByClientId(string clientId)
        {
            return AllControls.FirstOrDefault(c => ControlValues.ClientId(c) == clientId) ?? FindControl(clientId);
        }

        public string GetDecoratedName(string controlId)
        {
            Control c = FindControl(controlId);
            return c == null ? NullDefault.StringDefault : ControlValues.ClientId(c);
        }

        public object GetControlValue(string controlId)
        {
            Control c = FindByClientId(controlId);
            return c == null ? null : ControlValues.Get(c);
        }

        /// <summary>The control whose client id is idPart, ends with "_" + idPart, or else contains it.</summary>
        private Control FindContaining(string idPart)
        {
            List<Control> all = AllControls.Where(c => c.ID != null).ToList();
            return all.FirstOrDefault(c => ControlValues.ClientId(c) == idPart)
                ?? all.FirstOrDefault(c => ControlValues.ClientId(c).EndsWith("_" + idPart))
                ?? all.FirstOrDefault(c => ControlValues.ClientId(c).Contains(idPart));
        }

        public object GetControlValueContaining(string idPart)
        {
            Control c = FindContaining(idPart);
            return c == null ? null : ControlValues.Get(c);
        }

        public Result SetControlValue(string controlId, object value)
        {
            Control c = FindByClientId(controlId);
            if (c != null) Runtime.SetByApplet(this, c, value);
            return Result.Success;
        }

        /// <summary>Sets a control's value; "grid!column" (or a grid cell editor's id) sets that cell of the grid's editor row.</summary>
        public Result SetControlValueContaining(string idPart, object value)
        {
            string[] parts = idPart.Split('!');
            Control c = FindContaining(parts[0]);
            Grid grid = c as Grid;
            if (grid != null && parts.Length > 1)
            {
                if (grid.State.EditorRow != null)
                {
                    grid.State.EditorRow.Cells[parts[parts.Length - 1]].Value = value;
                }
            }
            else if (c != null)
            {
                Runtime.SetByApplet(this, c, value);
            }
            return Result.Success;
        }

        public Result SetControlAttribute(string clientId, string attribute, object value)
        {
            return Page.AddCommand(new CmdSetControlAttribute(clientId, attribute, value));
        }

        /// <summary>Every control's posted value by its id.</summary>
        internal IDictionary PostedValues()
        {
            Hashtable values = new Hashtable();
            foreach (Control c in AllControls.Reverse())
                if (c.ID != null) values[c.ID] = ControlValues.Get(c);
            return values;
        }

        /// <summary>Checks the required and typed edit boxes of the top view; shows a message on each that fails.</summary>
        public bool ValidatePageControls()
        {
            bool valid = true;
            foreach (EditBox box in ControlValues.Descendants(ViewRoots.First()).OfType<EditBox>())
            {
                if (!ControlValues.IsPosted(box)) continue;
                string text = (box.Text ?? "").Trim(), message = null;
                if (box.Required && text == "") message = "Required";
                else if (text != "" && box.Format == EditBox.TextFormats.Numeric && Welririx.Core.Data.DataStore.FromText(text, typeof(double)) == null) message = "Enter a number";
                else if (text != "" && box.Format == EditBox.TextFormats.Date && Welririx.Core.Data.DataStore.FromText(text, typeof(DateTime)) == null) message = "Enter a date";
                if (message != null) { valid = false; SetValidationMessage(ControlValues.ClientId(box), message); }
            }
            return valid;
        }

        public Result SetValidationMessage(string controlId, string message)
        {
            return Page.AddCommand(new CmdSetValidationMsg(controlId, message));
        }

        public Result DisplayMessage(string messageId)
        {
            Runtime.Messages.Add(ServerApplication.Strings.LoadLocalString(messageId, this));
            return Result.Success;
        }

        public Result DisplayMessage(string messageId, string controlId)
        {
            if (controlId == NullDefault.StringDefault) return DisplayMessage(messageId);
            return SetValidationMessage(controlId, ServerApplication.Strings.LoadLocalString(messageId, this));
        }
        #endregion

        #region views
        public Result SetViewPage(string pageUrl) { Runtime.Pending.Add(new AppletRuntime.PendingView(this, pageUrl, false, null)); return Result.Success; }

        public Result SetViewTabTitle(string title) { Runtime.Title = title; return Result.Success; }

        public Result OpenModalWindow(string pageUrl, int width, int height, string title)
        {
            Runtime.Pending.Add(new AppletRuntime.PendingView(this, pageUrl, true, title));
            return Result.Success;
        }

        /// <summary>Loads a user control into a container of an open view, runs InitialLoad(container id) and fills it.</summary>
        public Result SwapView(string containerClientId, string controlPath)
        {
            UserControlContainer container = FindByClientId(containerClientId) as UserControlContainer;
            if (container == null) return new Result(this, 1, ResultSeverity.Error, "No container " + containerClientId + " for " + controlPath);
            Control view = ViewLoader.Load(controlPath);
            container.Controls.Clear();
            container.Controls.Add(view);
            Runtime.Log.Add("swapped " + controlPath.Substring(controlPath.LastIndexOf('/') + 1) + " into " + container.ID);
            Result result = InitialLoad(container.ID);
            Runtime.Fill(this, view);
            return result;
        }

        /// <summary>Closes all this applet's modal views and hands the values to the parent's callback; then the parent's page shows its components.</summary>
        public Result CloseModalView() { return CloseModalView(true); }

        public Result CloseModalView(bool flag, params object[] values)
        {
            Runtime.Close(this, true, true);
            if (ParentDelegate == null) return Result.Success;
            VisualApplet parent = ParentDelegate.Handler.Target as VisualApplet;
            if (parent != null && ParentContext != null) parent.VContext = ParentContext;
            Result result = ParentDelegate.Handler(values ?? new object[0]);
            if (parent != null) parent.PerformToWindow = true;
            return result;
        }

        /// <summary>Closes this applet's top modal view and runs its handler of that name.</summary>
        public Result CloseModalView(string methodName)
        {
            Runtime.Close(this, false, true);
            PerformToWindow = true;
            return AppletRuntime.Invoke(this, methodName, new object[0]);
        }

        /// <summary>Closes the top modal view and runs the handler on the applet with that instance id.</summary>
        public Result CloseModalView(Guid instanceId, string monikerName, string methodName, params object[] args)
        {
            Runtime.Close(this, false, true);
            VisualApplet target = Runtime.Applets.FirstOrDefault(a => a.InstanceId == instanceId) ?? this;
            target.PerformToWindow = true;
            return AppletRuntime.Invoke(target, methodName, args);
        }

        /// <summary>Closes this applet's top view; no callback runs.</summary>
        public Result CloseView(bool flag, params object[] values) { Runtime.Close(this, false, false); return Result.Success; }

        public Result CloseWindow() { return CloseView(false); }

        /// <summary>Creates the child applet, runs SetDefaultValues and the InitView overload that fits the arguments.</summary>
        public Result CallChildApplet(string appletTypeName, EventDelegate onClose, params object[] args)
        {
            Type type = ViewLoader.FindType(appletTypeName);
            if (type == null) return new Result(this, 1, ResultSeverity.Error, "No applet " + appletTypeName);
            VisualApplet child = (VisualApplet)Activator.CreateInstance(type);
            child.ParentDelegate = onClose;
            child.ParentContext = VContext;
            return Runtime.StartApplet(child, args ?? new object[0]);
        }

        /// <summary>The generic search over the type at the end of the property path; onClose gets a GridState.</summary>
        public Result OpenGenericSearchWindow(EventDelegate onClose, bool b1, bool b2, string moniker, string bind) { return OpenGenericSearchWindow(onClose, b1, b2, moniker, bind, null); }

        public Result OpenGenericSearchWindow(EventDelegate onClose, bool b1, bool b2, string moniker, string bind, string title)
        {
            SearchApplet search = new SearchApplet { ParentDelegate = onClose, ParentContext = VContext };
            Runtime.Attach(search);
            return search.Open(moniker, bind, title);
        }

        /// <summary>A search whose picked value goes into the control that opened it.</summary>
        public Result SystemPopupSearch(string moniker, string bind)
        {
            SearchApplet search = new SearchApplet { WriteBackTo = this, ParentContext = VContext };
            Runtime.Attach(search);
            return search.Open(moniker, bind, null);
        }

        public Result OpenMessageBox(string text, CmdShowMessageBox.MessageBoxType type) { return OpenMessageBox(text, type, null); }
        public Result OpenMessageBox(string text, CmdShowMessageBox.MessageBoxType type, string title) { Runtime.Messages.Add(text); return Result.Success; }

        /// <summary>Opens a message box; the answer ("Yes"/"No") goes to onAnswer.</summary>
        public Result OpenMessageBox(string text, CmdShowMessageBox.MessageBoxType type, string title, string s4, EventDelegate onAnswer, CmdShowMessageBox.MessageBoxButton? defaultButton)
        {
            if (onAnswer == null) return OpenMessageBox(text, type, title);
            Runtime.Boxes.Add(new AppletRuntime.MessageBox(this, text, onAnswer, VContext));
            return Result.Success;
        }

        public static Result OpenMessageBox(string title, string text, Page page)
        {
            page.Owner.Runtime.Messages.Add(text);
            return Result.Success;
        }

        /// <summary>Runs a handler by name on the applet that the context names.</summary>
        public static Result CallEventProc(VisualContext target, string methodName, object o3, params object[] args)
        {
            return AppletRuntime.Invoke(target.AppletID, methodName, args);
        }
        #endregion
    }

    public abstract class ChildVisualApplet : VisualApplet { }
}
