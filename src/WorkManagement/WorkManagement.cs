// The Work Management module's parts that the service options refer to: work-order activities and
// standard work orders.
using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;

namespace Welririx.WorkManagement
{
    public interface IStandardWorkOrder : IComponent { int StandardWorkOrderKey { get; set; } string Name { get; set; } Result LoadByID(); bool ValidActivity(string activityCode); }
    public interface IActivityDefinition : IComponent { string ActivityCode { get; set; } int ActivityDefinitionKey { get; set; } IStandardWorkOrder StandardWorkOrder { get; } Result LoadByID(); }

    public class StandardWorkOrder : Component, IStandardWorkOrder
    {
        public int StandardWorkOrderKey { get; set; }
        public string Name { get; set; }

        /// <summary>Loads the standard work order by its name.</summary>
        public Result LoadByID() { return LoadBy("Name", Name); }

        /// <summary>Whether this is the standard work order of the activity with that code.</summary>
        public bool ValidActivity(string activityCode)
        {
            ActivityDefinition activity = new ActivityDefinition { ActivityCode = activityCode };
            Result result = activity.LoadByID();
            return result.IsSuccess && !result.IsNoDataFound && activity.StandardWorkOrder.StandardWorkOrderKey == StandardWorkOrderKey;
        }
    }

    public class ActivityDefinition : Component, IActivityDefinition
    {
        private readonly StandardWorkOrder m_standardWorkOrder = new StandardWorkOrder();
        public int ActivityDefinitionKey { get; set; }
        public string ActivityCode { get; set; }
        public string Description { get; set; }
        public IStandardWorkOrder StandardWorkOrder { get { return m_standardWorkOrder; } }

        /// <summary>Loads the activity by its code.</summary>
        public Result LoadByID() { return LoadBy("ActivityCode", ActivityCode); }
    }

    /// <summary>Lists the work-order activities whose code holds the text; closes with the picked code.</summary>
    public class ActivityDefnPopupApplet : SearchApplet
    {
        public Result InitView(string activityCode) { return Open(typeof(ActivityDefinition), "ActivityCode", activityCode, "Work Order Activities"); }
        protected override object[] CloseValues(DataRow row) { return new object[] { row["ActivityCode"] }; }
    }

    /// <summary>Lists the activity's standard work orders whose name holds the text; closes with the key and the name.</summary>
    public class StandardWorkOrderPopupApplet : SearchApplet
    {
        private string m_activityCode;

        public Result InitView(string name, string activityCode)
        {
            m_activityCode = activityCode;
            return Open(typeof(StandardWorkOrder), "StandardWorkOrderKey", name, "Standard Work Orders");
        }

        protected override bool Lists(DataRow row)
        {
            StandardWorkOrder order = new StandardWorkOrder();
            order.Fill(row);
            return order.Name.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase) >= 0 && order.ValidActivity(m_activityCode);
        }

        protected override object[] CloseValues(DataRow row) { return new object[] { Converter.CastToInt(row["StandardWorkOrderKey"]), Converter.CastToString(row["Name"]) }; }
    }
}
