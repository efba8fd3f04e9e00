// Stands in for the framework: Ixlelin.MasterNav.BaseAction, the IHttpHandler that runs one
// request of a page, and the namespaces the page imports that hold nothing it calls.
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.MasterNav
{
    /// <summary>
    /// ProcessRequest runs OnInit, Process and Render. Process dispatches ZZEventArgs:
    /// RETRIEVE:code, DEFAULT, ADDNEW, UPDATE, DELETE and USERDEF:action:code.
    /// </summary>
    public class BaseAction : IHttpHandler
    {
        public StreamContext Trans { get; set; }
        public string DbName { get; set; }
        public string ZZEventArgs { get; set; }
        public string ZZVIEW_STATUS_CODE { get; set; }

        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext objHttpContext)
        {
            OnInit(objHttpContext);
            Process();
            HtmlTextWriter objTextWriter = new HtmlTextWriter(objHttpContext.Response.Output);
            Render(objTextWriter);
            objTextWriter.Flush();
        }

        public virtual void Process()
        {
            string[] aArgs = (ZZEventArgs ?? "").Split(new[] { ':' }, 3);
            switch (aArgs[0])
            {
                case "RETRIEVE": OnRetrieve(aArgs.Length > 1 ? aArgs[1] : ""); break;
                case "DEFAULT": OnDefault(); break;
                case "ADDNEW": OnAddNew(); break;
                case "UPDATE": OnUpdate(); break;
                case "DELETE": OnDelete(); break;
                case "USERDEF": OnUserDef(aArgs.Length > 1 ? aArgs[1] : "", aArgs.Length > 2 ? aArgs[2] : ""); break;
            }
        }

        public virtual void OnInit(HttpContext objHttpContext) { }
        public virtual void OnRetrieve(string cDefined_Code) { }
        public virtual void OnDefault() { }
        public virtual void OnAddNew() { }
        public virtual void OnUpdate() { }
        public virtual void OnDelete() { }
        public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }
        public virtual void Render(HtmlTextWriter objTextWriter) { }
    }
}

namespace Ixlelin.Framework.Ent
{
}

namespace Ixlelin.Framework.UI.ZZWeb
{
}
