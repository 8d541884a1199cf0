/*
 * Renders the side menu page. Like the search page, it sets a virtual path and loads a string
 * resource once per type. It then builds a form whose whole body is written by __RenderForm1
 * rather than by child controls. That method writes the online count from application state and
 * the sCate rows built by fuleft.Page_Load, between two fixed markup blocks taken from the string
 * resource.
 */
namespace ASP {
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using DevCenter;
    using person.admin;

    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class admin_fuleft_aspx : person.admin.fuleft, System.Web.IHttpHandler {
        
        #pragma warning disable 414
        private static bool __initialized;
        private static object __stringResource;
        private static object __fileDependencies;
        #pragma warning restore 414
        
        public admin_fuleft_aspx() {
            AppRelativeVirtualPath = "~/Admin/fuleft.aspx";
            if ((__initialized == false)) {
                __stringResource = ReadStringResource();
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/Admin/fuleft.aspx";
                dependencies[1] = "~/Admin/fuleft.aspx.cs";
                __fileDependencies = GetWrappedFileDependencies(dependencies);
                __initialized = true;
            }
            // Same 30000000-second script timeout as the search page, set on every construction.
            Server.ScriptTimeout = 30000000;
        }

        private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            @__ctrl.Method = "post";
            // The render delegate takes over the form's rendering, so no child controls are added.
            // All of the form's markup comes from __RenderForm1.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderForm1));
            return @__ctrl;
        }
        
        private void __RenderForm1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n\t\t\t<TABLE id=\"Table1\" style=\"WIDTH: 112px; HEIGHT: 328px\" cellSpacing=\"0\" cellPadding=\"0\"\r\n\t\t\t\twidth=\"112\" border=\"0\">\r\n\t\t\t\t    <tr>\r\n                <td align=\"center\"  height=\"22\" style=\"width: 119px\">\r\n                    当前在线人数 ");
            // Application["Online"] is written through TextWriter.Write(object), so if the key was
            // never set, nothing is printed after the label.
            __w.Write(Application["Online"]);
            this.WriteUTF8ResourceString(__w, 18649, 1052, false);
            // sCate is written as built. Page_Load runs before rendering, so it is already filled,
            // and any markup added to it must already be valid HTML.
            __w.Write(sCate);
            this.WriteUTF8ResourceString(__w, 19701, 372, false);
        }
        
        /// <summary>
        /// Unlike the search page, no ResponseEncoding is set here, so the application's configured
        /// response encoding applies.
        /// </summary>
        private void __BuildControlTree(admin_fuleft_aspx @__ctrl) {
            InitializeCulture();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(20073, 455, true));
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            __ctrl1 = this.__BuildControlForm1();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t</body>\r\n</HTML>\r\n"));
        }
        
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(__fileDependencies);
        }
        
        public override int GetTypeHashCode() {
            return 986861638;
        }

        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
