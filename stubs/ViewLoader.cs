// Stand-in for the ASP.NET page compiler (not the real framework): reads a view's markup, creates its
// controls, binds the code-behind's fields by id, then runs Init and Load.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Welririx.UI.Web
{
    /// <summary>
    /// Builds a control tree from a view's markup. Load finds the file by name under ViewRoot and
    /// reads its directives for the code-behind class, the registered tag prefixes and the user
    /// controls. It then walks the tags with a stack of open controls, creating each prefixed
    /// control by reflection and setting its attributes as typed properties. Finally it fills the
    /// view's fields named like control ids and runs Init children-first and Load parent-first.
    /// When a name is not found, FindType loads every dll beside the program once.
    /// </summary>
    public static class ViewLoader
    {
        private static readonly Regex s_directive = new Regex(@"<%@\s*(\w+)(.*?)%>", RegexOptions.Singleline);
        private static readonly Regex s_attribute = new Regex(@"([\w:.-]+)\s*=\s*""([^""]*)""");
        private static readonly Regex s_tag = new Regex(@"<(/?)(?:(\w+):)?(\w+)((?:\s+[\w:.-]+\s*=\s*""[^""]*"")*)\s*(/?)>");
        private const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>Folder of the views: Views/ beside the program, where the build copies them.</summary>
        public static string ViewRoot = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Views");

        /// <summary>Finds a type by full name in the program's assemblies; null when there is none.</summary>
        public static Type FindType(string fullName)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName, false)).FirstOrDefault(t => t != null);
            if (type != null || s_allLoaded) return type;
            s_allLoaded = true;
            foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                try { Assembly.LoadFrom(dll); }
                catch (BadImageFormatException) { }
            }
            return FindType(fullName);
        }

        private static bool s_allLoaded;

        /// <summary>Loads the page or user control at a virtual path ("~/Billing/X.aspx"); the folder part is not used.</summary>
        public static Control Load(string virtualPath)
        {
            string name = virtualPath.Substring(virtualPath.LastIndexOf('/') + 1);
            string file = Directory.GetFiles(ViewRoot, name, SearchOption.AllDirectories).FirstOrDefault();
            if (file == null) throw new FileNotFoundException("No view " + name + " under " + ViewRoot);
            string markup = File.ReadAllText(file);

            Type viewType = null;
            Dictionary<string, string> prefixes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, string> userControls = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match m in s_directive.Matches(markup))
            {
                Dictionary<string, string> attrs = Attributes(m.Groups[2].Value);
                string kind = m.Groups[1].Value.ToLowerInvariant();
                if (kind == "register" && attrs.ContainsKey("Src")) userControls[attrs["TagPrefix"] + ":" + attrs["TagName"]] = attrs["Src"];
                else if (kind == "register") prefixes[attrs["TagPrefix"]] = attrs["Namespace"];
                else if ((kind == "page" || kind == "control") && attrs.ContainsKey("Inherits"))
                {
                    viewType = FindType(attrs["Inherits"]);
                    if (viewType == null) throw new InvalidOperationException(name + " inherits the unknown class " + attrs["Inherits"]);
                }
            }
            if (viewType == null)
                viewType = name.EndsWith(".ascx", StringComparison.OrdinalIgnoreCase) ? typeof(UserControl) : typeof(Welririx.UI.Web.Controls.Page);

            Control root = (Control)Activator.CreateInstance(viewType);
            root.ID = Path.GetFileNameWithoutExtension(name);
            Stack<Control> open = new Stack<Control>();
            open.Push(root);
            // Text between tags is dropped here, unlike ASP.NET, which keeps it as literal
            // controls.
            foreach (Match m in s_tag.Matches(markup))
            {
                // Of the plain HTML tags only <form runat="server"> is a server control.
                bool form = m.Groups[2].Value == "" && m.Groups[3].Value.Equals("form", StringComparison.OrdinalIgnoreCase);
                if (m.Groups[2].Value == "" && !form) continue;
                if (m.Groups[1].Value == "/") { open.Pop(); continue; }
                string ns = null, src;
                Control control;
                if (userControls.TryGetValue(m.Groups[2].Value + ":" + m.Groups[3].Value, out src)) control = Load("~/" + src);
                else
                {
                    if (!form && !prefixes.TryGetValue(m.Groups[2].Value, out ns)) throw new InvalidOperationException("Unknown tag prefix in " + m.Value);
                    Type type = form ? typeof(System.Web.UI.HtmlControls.HtmlForm) : FindType(ns + "." + m.Groups[3].Value);
                    if (type == null) throw new InvalidOperationException("Unknown control " + m.Value);
                    control = (Control)Activator.CreateInstance(type);
                }
                foreach (KeyValuePair<string, string> a in Attributes(m.Groups[4].Value)) SetAttribute(control, a.Key, a.Value);
                open.Peek().Controls.Add(control);
                if (m.Groups[5].Value != "/") open.Push(control);
            }

            BindFields(root, root);
            // Only Init and Load are raised here; ASP.NET also raises PreInit, InitComplete,
            // PreLoad and PreRender, which this stub skips.
            RunInit(root);
            RunLoad(root);
            return root;
        }

        private static Dictionary<string, string> Attributes(string text)
        {
            Dictionary<string, string> attrs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match a in s_attribute.Matches(text)) attrs[a.Groups[1].Value] = a.Groups[2].Value;
            return attrs;
        }

        private static void SetAttribute(Control control, string name, string value)
        {
            if (name.Equals("runat", StringComparison.OrdinalIgnoreCase)) return;
            if (name.Equals("id", StringComparison.OrdinalIgnoreCase)) { control.ID = value; return; }
            PropertyInfo property = control.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property != null && property.CanWrite)
            {
                Type t = property.PropertyType;
                object converted = t == typeof(string) ? value
                    : t.IsEnum ? Enum.Parse(t, value, true)
                    : t == typeof(Unit) ? Unit.Parse(value, CultureInfo.InvariantCulture)
                    : Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
                property.SetValue(control, converted, null);
            }
            else if (control is WebControl) ((WebControl)control).Attributes[name] = value;
            else throw new InvalidOperationException(control.GetType().Name + " has no attribute " + name);
        }

        /// <summary>Sets each field of the view class named like a control id, as ASP.NET does.</summary>
        private static void BindFields(Control view, Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child.ID != null)
                {
                    for (Type t = view.GetType(); t != null && t != typeof(Control); t = t.BaseType)
                    {
                        FieldInfo field = t.GetField(child.ID, FieldFlags);
                        if (field == null) continue;
                        if (!field.FieldType.IsInstanceOfType(child))
                            throw new InvalidOperationException("Control " + child.ID + " is a " + child.GetType().Name + ", its field a " + field.FieldType.Name);
                        field.SetValue(view, child);
                        break;
                    }
                }
                BindFields(view, child);
            }
        }

        private static readonly MethodInfo s_onInit = typeof(Control).GetMethod("OnInit", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly MethodInfo s_onLoad = typeof(Control).GetMethod("OnLoad", BindingFlags.Instance | BindingFlags.NonPublic);

        private static void RunInit(Control control)
        {
            foreach (Control child in control.Controls) RunInit(child);
            s_onInit.Invoke(control, new object[] { EventArgs.Empty });
        }

        private static void RunLoad(Control control)
        {
            s_onLoad.Invoke(control, new object[] { EventArgs.Empty });
            foreach (Control child in control.Controls) RunLoad(child);
        }
    }
}
