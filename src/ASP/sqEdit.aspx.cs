/*
 * Builds the sqEdit page. It is an XHTML document whose head holds a title and two stylesheet
 * links, and whose form holds two labels and a button laid out in table markup, the first part of
 * it taken from a string resource. Each Build method creates a control, stores it in the Reg1
 * field that base-class code uses, and returns it for insertion in render order. Static state
 * loaded once in the constructor is shared by every instance, and FrameworkInitialize points at
 * the resource before building the tree, then adds the file dependencies.
 */
namespace ASP
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using person;

    
    /// <summary>
    /// Page class for sqEdit.aspx, derived from Reg1; its handlers, such as Button1_Click, live in
    /// the base class and are wired here by name.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScope]
    public class sqedit_aspx : Reg1, System.Web.IHttpHandler {

        /// <summary>
        /// Guards the one-time load in the constructor; it is shared by all instances in the
        /// application domain.
        /// </summary>
        private static bool __initialized;

        private static object __stringResource;

        private static object __fileDependencies;

        public sqedit_aspx() {
            this.AppRelativeVirtualPath = "~/sqEdit.aspx";
            if (!__initialized) {
                __stringResource = this.ReadStringResource();
                string[] dependencies = new string[] { "~/sqEdit.aspx", "~/sqEdit.aspx.cs" };
                __fileDependencies = this.GetWrappedFileDependencies(dependencies);
                __initialized = true;
            }
            // Set on every instance; the value is in seconds.
            this.Server.ScriptTimeout = 30000000;
        }

        private HtmlTitle BuildTitle() {
            HtmlTitle title = new HtmlTitle();
            IParserAccessor parser = title;
            parser.AddParsedSubObject(new LiteralControl("无标题页"));
            return title;
        }

        /// <summary>
        /// rel and type are set as plain attributes, so the link renders as a link tag with the
        /// given href, rel="stylesheet" and type="text/css".
        /// </summary>
        private HtmlLink BuildStyleLink(string href) {
            HtmlLink link = new HtmlLink();
            link.Href = href;
            ((IAttributeAccessor)link).SetAttribute("rel", "stylesheet");
            ((IAttributeAccessor)link).SetAttribute("type", "text/css");
            return link;
        }

        /// <summary>
        /// Children render in the order added: the title first, then the two links in call order.
        /// </summary>
        private HtmlHead BuildHead() {
            HtmlHead head = new HtmlHead("head");
            IParserAccessor parser = head;
            parser.AddParsedSubObject(this.BuildTitle());
            parser.AddParsedSubObject(this.BuildStyleLink("style.css"));
            parser.AddParsedSubObject(this.BuildStyleLink("STYLE.CSS"));
            return head;
        }

        private Label BuildLabel1() {
            Label label = new Label();
            // The base class field must be assigned before the control is returned, because
            // handlers in Reg1 reach the control through this field.
            this.Label1 = label;
            label.ApplyStyleSheetSkin(this);
            label.ID = "Label1";
            return label;
        }

        private Label BuildLblID() {
            Label label = new Label();
            this.lblID = label;
            label.ApplyStyleSheetSkin(this);
            label.ID = "lblID";
            // This is the label's starting text only; code in Reg1 may overwrite it after a
            // postback.
            label.Text = "申请认证";
            return label;
        }

        /// <summary>
        /// Click goes to Button1_Click inherited from Reg1; the field is set first so that handler
        /// works on this control.
        /// </summary>
        private Button BuildButton1() {
            Button button = new Button();
            this.Button1 = button;
            button.ApplyStyleSheetSkin(this);
            button.ID = "Button1";
            button.Text = "申请认证";
            button.Click += new EventHandler(this.Button1_Click);
            return button;
        }

        /// <summary>
        /// The first child is the resource slice at offset 0 with length 264; each following
        /// literal closes the cell the previous control sits in and opens the next row, placing
        /// Label1, lblID and Button1 in successive table rows.
        /// </summary>
        private HtmlForm BuildForm() {
            HtmlForm form = new HtmlForm();
            this.form1 = form;
            form.ID = "form1";
            IParserAccessor parser = form;
            parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(0, 264, true));
            parser.AddParsedSubObject(this.BuildLabel1());
            parser.AddParsedSubObject(new LiteralControl("</td>\r\n        </tr>\r\n        <tr>\r\n          <td style=\"height: 22px\"><div align=\"right\"></div></td>\r\n          <td style=\"height: 22px\">&nbsp;\r\n              "));
            parser.AddParsedSubObject(this.BuildLblID());
            parser.AddParsedSubObject(new LiteralControl("</td>\r\n        </tr>\r\n        <tr>\r\n          <td style=\"height: 21px\">&nbsp;\r\n          <div align=\"right\">\r\n              &nbsp;</div></td>\r\n          <td style=\"height: 21px\">&nbsp;\r\n              <br />\r\n              <br />\r\n              "));
            parser.AddParsedSubObject(this.BuildButton1());
            parser.AddParsedSubObject(new LiteralControl("\r\n&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;          &nbsp; &nbsp;\r\n          </td>\r\n        </tr>\r\n      </table>\r\n    </div>\r\n        &nbsp;\r\n    "));
            return form;
        }

        /// <summary>
        /// Writes the doctype and html tag, then the head, body and form, then the closing tags;
        /// except for the form's first literal, all markup here is inline text rather than a
        /// resource slice.
        /// </summary>
        private void __BuildControlTree(sqedit_aspx page) {
            this.InitializeCulture();
            IParserAccessor parser = page;
            parser.AddParsedSubObject(new LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            parser.AddParsedSubObject(this.BuildHead());
            parser.AddParsedSubObject(new LiteralControl("\r\n<body>\r\n    "));
            parser.AddParsedSubObject(this.BuildForm());
            parser.AddParsedSubObject(new LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
                
        /// <summary>
        /// The resource pointer must be set before the tree is built, since the form's first
        /// literal reads from it; dependencies are added last.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            SetStringResourcePointer(__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(__fileDependencies);
        }
        
        public override int GetTypeHashCode() {
            return -1143138382;
        }
        
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
