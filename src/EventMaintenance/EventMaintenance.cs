// The Event Maintenance module's formula handler: the SR/WO generate condition of a service option.
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;

namespace Welririx.EventMaintenance
{
    public interface IFormulaHandler : IComponent { int HandlerKey { get; set; } string HandlerDisplayName { get; } }

    public class FormulaHandler : Component, IFormulaHandler
    {
        public int HandlerKey { get; set; }

        /// <summary>The name of the stored formula that HandlerKey names; "" for none.</summary>
        public string HandlerDisplayName
        {
            get
            {
                DataRow row = FindRow();
                return row == null ? NullDefault.StringDefault : Converter.CastToString(row["HandlerDisplayName"]);
            }
        }

        protected override string KeyName { get { return "HandlerKey"; } }
    }

    /// <summary>Lists the formulas; closes with the picked formula's key and its preview text.</summary>
    public class FormulaPopupApplet : SearchApplet
    {
        public Result InitView(bool editable, string moniker, string eventName, int formulaKey, string title, int a6, int a7, int a8)
        {
            return Open(typeof(FormulaHandler), "HandlerKey", "", title);
        }

        protected override object[] CloseValues(DataRow row) { return new object[] { Converter.CastToInt(row["HandlerKey"]), Converter.CastToString(row["HandlerDisplayName"]) }; }
    }
}
