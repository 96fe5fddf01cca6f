// The CRM module's parts that the service options refer to: knowledge-base articles and request types.
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.CRM
{
    public interface IKnowledgeBase : IComponent { int KnowledgeBaseKey { get; set; } string Description { get; set; } }
    public interface IRequestType : IComponent { string RequestType { get; set; } int RequestTypeKey { get; set; } Result LoadByID(); }

    public class KnowledgeBase : Component, IKnowledgeBase
    {
        public int KnowledgeBaseKey { get; set; }
        public string Description { get; set; }
    }

    public class RequestType : Component, IRequestType
    {
        public int RequestTypeKey { get; set; }
        /// <summary>The request type's code.</summary>
        string IRequestType.RequestType { get { return Code; } set { Code = value; } }
        public string Code { get; set; }
        public string Description { get; set; }

        /// <summary>Loads the request type by its code.</summary>
        public Result LoadByID() { return LoadBy("Code", Code); }
    }
}
