// The waste container contents of the solid-waste asset module.
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement.SolidWaste
{
    public interface IWasteContainerContentsCollection : IComponentCollection { string Code { get; set; } }

    public class WasteContainerContents : Component
    {
        public string Code { get; set; }
        public string Description { get; set; }
        protected override string KeyName { get { return "Code"; } }
    }

    public class WasteContainerContentsCollection : ComponentCollection<WasteContainerContents>, IWasteContainerContentsCollection
    {
        /// <summary>The contents code LoadByKey looks for.</summary>
        public string Code { get; set; }

        /// <summary>Loads the contents with that code; none gives NoDataFound.</summary>
        public override Result LoadByKey()
        {
            Result result = LoadWhere(c => string.Equals(c.Code, Code, System.StringComparison.OrdinalIgnoreCase));
            return Count == 0 ? result + Result.NoDataFound : result;
        }
    }
}
