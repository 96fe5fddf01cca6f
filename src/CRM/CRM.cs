// The CRM module's parts that the service options refer to: knowledge-base articles and request types.
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;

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

    /// <summary>Lists the request types whose code holds the text; closes with the picked code.</summary>
    public class RequestTypeLookupApplet : SearchApplet
    {
        public Result InitView(string requestType) { return Open(typeof(RequestType), "Code", requestType, "Request Types"); }
        protected override object[] CloseValues(DataRow row) { return new object[] { row["Code"] }; }
    }

    /// <summary>Lists the knowledge-base articles; closes with a GridState of the picked one.</summary>
    public class CRMKnowledgeBaseSearchApplet : SearchApplet
    {
        public override Result InitView() { return Open(typeof(KnowledgeBase), "KnowledgeBaseKey", "", "Knowledge Base"); }
    }
}
