using System;
using person.admin;
using p = person;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient; 
namespace ASP
{
    using System.Web.Profile;
    
    [System.Runtime.CompilerServices.CompilerGlobalScope]
    public class admin_view_user_aspx : person.admin.View_User, System.Web.IHttpHandler {
        
        
        #region 预处理指示
        
        private static bool __initialized;
        
        private static object __stringResource;
        
        private static object __fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        public admin_view_user_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Admin/View_User.aspx";
            if ((global::ASP.admin_view_user_aspx.__initialized == false)) {
                global::ASP.admin_view_user_aspx.__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/Admin/View_User.aspx";
                dependencies[1] = "~/Admin/View_User.aspx.cs";
                global::ASP.admin_view_user_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.admin_view_user_aspx.__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        #endregion

        #region 生成的表示代码
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        private void @__BuildControl__control2(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(40, 71, 117);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        private void @__BuildControl__control3(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(247, 246, 243);
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        private void @__BuildControl__control4(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(93, 123, 157);
            @__ctrl.Font.Bold = true;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        private void @__BuildControl__control7(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(40, System.Web.UI.WebControls.UnitType.Pixel);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        private System.Web.UI.WebControls.BoundColumn @__BuildControl__control6() {
            System.Web.UI.WebControls.BoundColumn @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundColumn();
            @__ctrl.DataField = "Userid";
            @__ctrl.SortExpression = "Userid";
            @__ctrl.HeaderText = "编号";
            @__ctrl.Visible = false;
            this.@__BuildControl__control7(@__ctrl.HeaderStyle);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        private System.Web.UI.WebControls.HyperLinkColumn @__BuildControl__control8() {
            System.Web.UI.WebControls.HyperLinkColumn @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLinkColumn();
            @__ctrl.DataNavigateUrlField = "userName";
            @__ctrl.DataNavigateUrlFormatString = "../edit.aspx?id={0}&k=1";
            @__ctrl.DataTextField = "userName";
            @__ctrl.HeaderText = "会员名称";
            @__ctrl.Target = "_self";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        private void @__BuildControl__control10(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(40, System.Web.UI.WebControls.UnitType.Pixel);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        private System.Web.UI.WebControls.ButtonColumn @__BuildControl__control9() {
            System.Web.UI.WebControls.ButtonColumn @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ButtonColumn();
            @__ctrl.Text = "删除";
            @__ctrl.CommandName = "Delete";
            this.@__BuildControl__control10(@__ctrl.HeaderStyle);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        private void @__BuildControl__control5(System.Web.UI.WebControls.DataGridColumnCollection @__ctrl) {
            System.Web.UI.WebControls.BoundColumn __ctrl1;
            __ctrl1 = this.@__BuildControl__control6();
            @__ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.HyperLinkColumn __ctrl2;
            __ctrl2 = this.@__BuildControl__control8();
            @__ctrl.Add(__ctrl2);
            System.Web.UI.WebControls.ButtonColumn __ctrl3;
            __ctrl3 = this.@__BuildControl__control9();
            @__ctrl.Add(__ctrl3);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        private void @__BuildControl__control11(System.Web.UI.WebControls.DataGridPagerStyle @__ctrl) {
            @__ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Larger;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(40, 71, 117);
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.Mode = System.Web.UI.WebControls.PagerMode.NumericPages;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        private void @__BuildControl__control12(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(93, 123, 157);
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.White;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        private void @__BuildControl__control13(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        private void @__BuildControl__control14(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(226, 222, 214);
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        private System.Web.UI.WebControls.DataGrid @__BuildControldgnew() {
            System.Web.UI.WebControls.DataGrid @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DataGrid();
            this.dgnew = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "dgnew";
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(608, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.AllowPaging = true;
            @__ctrl.GridLines = System.Web.UI.WebControls.GridLines.None;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.AllowSorting = true;
            @__ctrl.CellPadding = 4;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.@__BuildControl__control2(@__ctrl.AlternatingItemStyle);
            this.@__BuildControl__control3(@__ctrl.ItemStyle);
            this.@__BuildControl__control4(@__ctrl.HeaderStyle);
            this.@__BuildControl__control5(@__ctrl.Columns);
            this.@__BuildControl__control11(@__ctrl.PagerStyle);
            this.@__BuildControl__control12(@__ctrl.FooterStyle);
            this.@__BuildControl__control13(@__ctrl.EditItemStyle);
            this.@__BuildControl__control14(@__ctrl.SelectedItemStyle);
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.dgnew_SelectedIndexChanged);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            @__ctrl.Method = "post";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(15441, 380, false));
            System.Web.UI.WebControls.DataGrid @__ctrl1;
            @__ctrl1 = this.@__BuildControldgnew();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</TD>\r\n\t\t\t\t\t</TR>\r\n\t\t\t\t</TABLE>\r\n\t\t\t</FONT>\r\n\t\t"));
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        private void @__BuildControlTree(admin_view_user_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(15821, 456, true));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlForm1();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t</body>\r\n</HTML>\r\n"));
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.admin_view_user_aspx.__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.admin_view_user_aspx.__fileDependencies);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        public override int GetTypeHashCode() {
            return 1021731085;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Implementation.SingleFileGenerator", "8.0.0.0")]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        #endregion
    }
}
