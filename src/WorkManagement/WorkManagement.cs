// The Work Management module's parts that the service options refer to: work-order activities and
// standard work orders.
using Welririx.Core;
using Welririx.Core.Business;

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
}
