// The Event Maintenance module's formula handler: the SR/WO generate condition of a service option.
using Welririx.Core.Business;

namespace Welririx.EventMaintenance
{
    public interface IFormulaHandler : IComponent { int HandlerKey { get; set; } string HandlerDisplayName { get; } }

    public class FormulaHandler : Component, IFormulaHandler
    {
        public int HandlerKey { get; set; }
        public string HandlerDisplayName { get; set; }
        protected override string KeyName { get { return "HandlerKey"; } }
    }
}
