// The Billing popups that the option editor opens by name.
using System.Data;
using Welririx.Core;
using Welririx.Resources.RateTable;
using Welririx.UI.Web;

namespace Welririx.Billing
{
    /// <summary>Lists the winter-averaging setups whose node name holds the text; closes with a GridState of the picked one.</summary>
    public class WinterAverageSchemesPopupApplet : SearchApplet
    {
        public Result InitView(string nodeName) { return Open(typeof(WASetup), "NodeName", nodeName, "Winter Averaging"); }
    }

    /// <summary>Lists the units of measure of the rate tables; closes with the picked unit.</summary>
    public class LineItemUnitOfMeasureApplet : SearchApplet
    {
        public override Result InitView() { return Open(typeof(RateTableDetail), "UOM", "", "Units of Measure"); }
        protected override object[] CloseValues(DataRow row) { return new object[] { row["UOM"] }; }
    }
}
