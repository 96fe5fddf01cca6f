// Stand-in for the maker's Welririx.UI.Web.Events (not the real framework).
using Welririx.Core;
using Welririx.UI.Web;

namespace Welririx.UI.Web.Events
{
    /// <summary>An applet handler reached by a callback: public Result Name(params object[] args).</summary>
    public delegate Result EventProc(params object[] args);

    /// <summary>The callback an applet hands to a popup, a message box or a child applet.</summary>
    public class EventDelegate
    {
        public EventDelegate(EventProc handler) { Handler = handler; }
        public EventProc Handler { get; private set; }
        /// <summary>The applet whose handler it is.</summary>
        public VisualApplet AppletID { get { return Handler.Target as VisualApplet; } }
        public Moniker Moniker { get { return new Moniker(Handler.Target.GetType().FullName); } }
    }
}
