// The service definition and its collection: the top nodes of the tree.
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Billing
{
    public class ServiceDefinition : Component, IServiceDefinition
    {
        public int ServiceDefinitionKey { get; set; }
        public string Service { get; set; }
        public ServiceDefinitionCategory ServiceCategory { get; set; }
    }

    public class ServiceDefinitionCollection : ComponentCollection<ServiceDefinition>, IServiceDefinitionCollection
    {
        /// <summary>
        /// The explicit interface indexer hands back the concrete definition at that position.
        /// </summary>
        IServiceDefinition IServiceDefinitionCollection.this[int index] { get { return this[index]; } }

        /// <summary>The definitions of that service name, for the duplicate check.</summary>
        public Result LoadServiceDefinitions(string service)
        {
            // Both sides are trimmed and compared ignoring case, so " Water " matches "WATER". A
            // null service is taken as an empty string.
            return LoadWhere(d => string.Equals(d.Service.Trim(), (service ?? "").Trim(), System.StringComparison.OrdinalIgnoreCase));
        }

        public Result LoadServiceDefinitionsByServiceCategory(ServiceDefinitionCategory category)
        {
            // The sort by service name is set before the load, so the definitions of the category
            // come back in ascending name order.
            SetOrderBy("Service", Welririx.Core.Data.OrderByDirection.Ascending);
            return LoadWhere(d => d.ServiceCategory == category);
        }
    }
}
