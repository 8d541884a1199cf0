/*
 * Builds the search page's control tree in code: the header markup, then a form holding the search
 * box, two radio buttons, the search and back buttons, the post grid and its pager, then the
 * closing tags. The constructor loads a string resource and a file dependency list once per type.
 * FrameworkInitialize points the page at that resource and builds the tree. Each builder stores
 * its control in the matching protected field of findmyBBS, so the handlers there can read
 * TextBox1, the radio buttons and SqlPager1.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Drawing;
    using DevCenter;
    using person;

    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class admin_findmybbs_aspx : findmyBBS, System.Web.IHttpHandler {
        
        #pragma warning disable 414
        /// <summary>
        /// These statics are shared by every instance of the page. __initialized makes the resource
        /// and dependency lookups happen only while it is still false, so later instances reuse the
        /// same objects.
        /// </summary>
        private static bool __initialized;
        private static object __stringResource;
        private static object __fileDependencies;
        #pragma warning restore 414
        
        public admin_findmybbs_aspx() {
            AppRelativeVirtualPath = "~/Admin/findmyBBS.aspx";
            // The dependency list names the markup file and its code file. Both paths must match
            // the real file locations.
            if ((__initialized == false)) {
                __stringResource = ReadStringResource();
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/Admin/findmyBBS.aspx";
                dependencies[1] = "~/Admin/findmyBBS.aspx.cs";
                __fileDependencies = GetWrappedFileDependencies(dependencies);
                __initialized = true;
            }
            // ScriptTimeout is measured in seconds, so requests for this page get 30000000 seconds
            // before the server may end them. It is set on every construction, not only the first.
            Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Its Text is read by Button1_Click, where an empty value becomes "%". The field is
        /// assigned before ID and width are set, so the page holds the same instance that goes into
        /// the form.
        /// </summary>
        private System.Web.UI.WebControls.TextBox __BuildControlTextBox1() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.TextBox1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "TextBox1";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(227D, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Starts checked, so a fresh page searches titles (标题). It shares GroupName "2" with
        /// RadioButton2, so only one of them can be checked at a time.
        /// </summary>
        private System.Web.UI.WebControls.RadioButton __BuildControlRadioButton1() {
            System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButton();
            this.RadioButton1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RadioButton1";
            @__ctrl.Checked = true;
            @__ctrl.Text = "主题";
            @__ctrl.GroupName = "2";
            return @__ctrl;
        }
        
        /// <summary>
        /// Unchecked by default. When it is chosen, Button1_Click filters on the 人员ID column
        /// instead of the title.
        /// </summary>
        private System.Web.UI.WebControls.RadioButton __BuildControlRadioButton2() {
            System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButton();
            this.RadioButton2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RadioButton2";
            @__ctrl.Text = "作者";
            @__ctrl.GroupName = "2";
            return @__ctrl;
        }
        
        /// <summary>
        /// Click is wired to Button1_Click, which builds the filtered query from the box and the
        /// radio buttons and passes it to SqlPager1.
        /// </summary>
        private System.Web.UI.WebControls.Button __BuildControlButton1() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.Button1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Button1";
            @__ctrl.Text = "查询";
            @__ctrl.Click += new System.EventHandler(this.Button1_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Click is wired to Button2_Click, which reloads the full list through getData.
        /// </summary>
        private System.Web.UI.WebControls.Button __BuildControlButton2() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.Button2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Button2";
            @__ctrl.Text = "返回";
            @__ctrl.Click += new System.EventHandler(this.Button2_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Applied to the grid's HeaderStyle. It centres every header cell and gives it the
        /// category CSS class, and the per-column header styles below add colour and width on top.
        /// </summary>
        private void __BuildControl__control2(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.CssClass = "category";
        }
        
        /// <summary>
        /// The three static pieces and two data-bound pieces interleave as static0, bound0,
        /// static1, bound1, static2. A row with ID 7 and title A&amp;B therefore renders as &lt;a
        /// href='viwBBs.aspx?id=7'&gt;A&amp;amp;B&lt;/a&gt;, with whitespace around it. The
        /// constructor arguments are these counts, 3 and 2.
        /// </summary>
        private System.Web.UI.DataBoundLiteralControl __BuildControl__control6() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(3, 2);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\t\t\t\t\r\n\t\t\t\t\t\t\t<a   href=\'viwBBs.aspx?id=");
            @__ctrl.SetStaticString(1, "\'>\r\n\t\t\t\t\t\t\t\t");
            @__ctrl.SetStaticString(2, "</a>\r\n\t\t\t\t\t\t");
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBind__control6);
            return @__ctrl;
        }
        
        /// <summary>
        /// Runs once per grid row when the grid is data-bound. The literal's BindingContainer is
        /// that row's DataGridItem, whose DataItem holds the viwBBs row. The title is HTML-encoded,
        /// while the ID goes into the link as its current-culture string.
        /// </summary>
        public void __DataBind__control6(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.WebControls.DataGridItem Container;
            Container = ((System.Web.UI.WebControls.DataGridItem)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(DataBinder.Eval(Container.DataItem, "ID"), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(1, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(DataBinder.Eval(Container.DataItem, "标题"), System.Globalization.CultureInfo.CurrentCulture)));
        }
        
        /// <summary>
        /// Called each time the template column instantiates its ItemTemplate, so every row gets
        /// its own literal and its own DataBinding handler.
        /// </summary>
        private void __BuildControl__control5(System.Web.UI.Control @__ctrl) {
            System.Web.UI.DataBoundLiteralControl __ctrl1;
            __ctrl1 = this.__BuildControl__control6();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
        }
        
        /// <summary>
        /// Header style of the link column: the colour shared by all column headers and a width of
        /// 200 pixels, against the 80 pixels used by the other columns.
        /// </summary>
        private void __BuildControl__control7(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(15, 131, 236);
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(200D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        private void __BuildControl__control8(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// The first grid column holds the link built by __BuildControl__control5 and has centred
        /// cells. No HeaderText is set, so its header cell shows no text.
        /// </summary>
        private System.Web.UI.WebControls.TemplateColumn __BuildControl__control4() {
            System.Web.UI.WebControls.TemplateColumn @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateColumn();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control5));
            this.__BuildControl__control7(@__ctrl.HeaderStyle);
            this.__BuildControl__control8(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        private void __BuildControl__control10(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(15, 131, 236);
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        private void __BuildControl__control11(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Each bound column shows one field of viwBBs as text, with an 80-pixel coloured header
        /// and centred cells. DataField must name a column the query returns, or binding that row
        /// fails. This one shows 大类 under the same header text.
        /// </summary>
        private System.Web.UI.WebControls.BoundColumn __BuildControl__control9() {
            System.Web.UI.WebControls.BoundColumn @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundColumn();
            @__ctrl.DataField = "大类";
            @__ctrl.HeaderText = "大类";
            this.__BuildControl__control10(@__ctrl.HeaderStyle);
            this.__BuildControl__control11(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        private void __BuildControl__control13(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(15, 131, 236);
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        private void __BuildControl__control14(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Shows the 名称 field under the header 子类.
        /// </summary>
        private System.Web.UI.WebControls.BoundColumn __BuildControl__control12() {
            System.Web.UI.WebControls.BoundColumn @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundColumn();
            @__ctrl.DataField = "名称";
            @__ctrl.HeaderText = "子类";
            this.__BuildControl__control13(@__ctrl.HeaderStyle);
            this.__BuildControl__control14(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        private void __BuildControl__control16(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(15, 131, 236);
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        private void __BuildControl__control17(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Shows 人员ID, the same field Button1_Click searches when RadioButton2 is checked, under
        /// the header 发布人.
        /// </summary>
        private System.Web.UI.WebControls.BoundColumn __BuildControl__control15() {
            System.Web.UI.WebControls.BoundColumn @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundColumn();
            @__ctrl.DataField = "人员ID";
            @__ctrl.HeaderText = "发布人";
            this.__BuildControl__control16(@__ctrl.HeaderStyle);
            this.__BuildControl__control17(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        private void __BuildControl__control19(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(15, 131, 236);
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        private void __BuildControl__control20(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Shows 时间 under 发布时间. No DataFormatString is set, so the value appears in its default
        /// string form.
        /// </summary>
        private System.Web.UI.WebControls.BoundColumn __BuildControl__control18() {
            System.Web.UI.WebControls.BoundColumn @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundColumn();
            @__ctrl.DataField = "时间";
            @__ctrl.HeaderText = "发布时间";
            this.__BuildControl__control19(@__ctrl.HeaderStyle);
            this.__BuildControl__control20(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        private void __BuildControl__control22(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(15, 131, 236);
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        private void __BuildControl__control23(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Shows 访问次数 under the same header text.
        /// </summary>
        private System.Web.UI.WebControls.BoundColumn __BuildControl__control21() {
            System.Web.UI.WebControls.BoundColumn @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundColumn();
            @__ctrl.DataField = "访问次数";
            @__ctrl.HeaderText = "访问次数";
            this.__BuildControl__control22(@__ctrl.HeaderStyle);
            this.__BuildControl__control23(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        private void __BuildControl__control25(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(15, 131, 236);
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        private void __BuildControl__control26(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Binds the field named "hfCOunt" exactly as spelled here and shows it under 回复次数.
        /// </summary>
        private System.Web.UI.WebControls.BoundColumn __BuildControl__control24() {
            System.Web.UI.WebControls.BoundColumn @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundColumn();
            @__ctrl.DataField = "hfCOunt";
            @__ctrl.HeaderText = "回复次数";
            this.__BuildControl__control25(@__ctrl.HeaderStyle);
            this.__BuildControl__control26(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the columns in display order: link, 大类, 名称, 人员ID, 时间, 访问次数, hfCOunt. Reordering
        /// these Add calls reorders the grid's columns.
        /// </summary>
        private void __BuildControl__control3(System.Web.UI.WebControls.DataGridColumnCollection @__ctrl) {
            System.Web.UI.WebControls.TemplateColumn __ctrl1;
            __ctrl1 = this.__BuildControl__control4();
            @__ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.BoundColumn __ctrl2;
            __ctrl2 = this.__BuildControl__control9();
            @__ctrl.Add(__ctrl2);
            System.Web.UI.WebControls.BoundColumn __ctrl3;
            __ctrl3 = this.__BuildControl__control12();
            @__ctrl.Add(__ctrl3);
            System.Web.UI.WebControls.BoundColumn __ctrl4;
            __ctrl4 = this.__BuildControl__control15();
            @__ctrl.Add(__ctrl4);
            System.Web.UI.WebControls.BoundColumn __ctrl5;
            __ctrl5 = this.__BuildControl__control18();
            @__ctrl.Add(__ctrl5);
            System.Web.UI.WebControls.BoundColumn __ctrl6;
            __ctrl6 = this.__BuildControl__control21();
            @__ctrl.Add(__ctrl6);
            System.Web.UI.WebControls.BoundColumn __ctrl7;
            __ctrl7 = this.__BuildControl__control24();
            @__ctrl.Add(__ctrl7);
        }
        
        /// <summary>
        /// AutoGenerateColumns is false, so only the seven columns added above appear, even though
        /// the query selects every field of viwBBs. The grid-wide header style is applied before
        /// the columns are added.
        /// </summary>
        private System.Web.UI.WebControls.DataGrid __BuildControlFavDataGrid() {
            System.Web.UI.WebControls.DataGrid @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DataGrid();
            this.FavDataGrid = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "FavDataGrid";
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(102D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.CellPadding = 1;
            @__ctrl.CellSpacing = 1;
            @__ctrl.CssClass = "grid fixed";
            @__ctrl.BorderColor = System.Drawing.Color.Black;
            @__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(1D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.GridLines = System.Web.UI.WebControls.GridLines.Horizontal;
            this.__BuildControl__control2(@__ctrl.HeaderStyle);
            this.__BuildControl__control3(@__ctrl.Columns);
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets Postback paging mode, the Digg pager style, a CacheDuration of 0 and a fixed width.
        /// MySqlPager.setAttribute later gives it the query and the grid it fills.
        /// </summary>
        private DevCenter.SqlPager __BuildControlSqlPager1() {
            DevCenter.SqlPager @__ctrl;
            @__ctrl = new DevCenter.SqlPager();
            this.SqlPager1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "SqlPager1";
            @__ctrl.PagingMode = DevCenter.PagingMode.Postback;
            @__ctrl.PagerStyle = DevCenter.PagerStyle.Digg;
            @__ctrl.CacheDuration = 0;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(691D, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Children are added in the order they render: leading markup from the string resource,
        /// the text box, the two radio buttons, a cell with the two buttons, then a row holding the
        /// grid and the pager. Moving a control here changes where it appears in the HTML and its
        /// place in the control tree.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            @__ctrl.Method = "post";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(13177, 390, false));
            System.Web.UI.WebControls.TextBox __ctrl0;
            __ctrl0 = this.__BuildControlTextBox1();
            __parser.AddParsedSubObject(__ctrl0);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            System.Web.UI.WebControls.RadioButton __ctrl1;
            __ctrl1 = this.__BuildControlRadioButton1();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            System.Web.UI.WebControls.RadioButton __ctrl2;
            __ctrl2 = this.__BuildControlRadioButton2();
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                    <td align=\"right\" colspan=\"3\" style=\"width: 741px; text-align: left; height: 34px;\">\r\n                                        &nbsp;\r\n                                        "));
            System.Web.UI.WebControls.Button __ctrl3;
            __ctrl3 = this.__BuildControlButton1();
            __parser.AddParsedSubObject(__ctrl3);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            System.Web.UI.WebControls.Button __ctrl4;
            __ctrl4 = this.__BuildControlButton2();
            __parser.AddParsedSubObject(__ctrl4);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                </tr>\r\n                                <tr>\r\n                                    <td align=\"right\" colspan=\"4\" style=\"text-align: center\">\r\n\t\t\t"));
            System.Web.UI.WebControls.DataGrid __ctrl5;
            __ctrl5 = this.__BuildControlFavDataGrid();
            __parser.AddParsedSubObject(__ctrl5);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t\t"));
            DevCenter.SqlPager __ctrl6;
            __ctrl6 = this.__BuildControlSqlPager1();
            __parser.AddParsedSubObject(__ctrl6);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            &nbsp;&nbsp;</td>\r\n                                </tr>\r\n                            </table>\r\n\t\t"));
            return @__ctrl;
        }
        
        private void __BuildControlTree(admin_findmybbs_aspx @__ctrl) {
            // The response encoding is set to gb2312 before any markup is added, so the Chinese
            // labels and headers are sent in that encoding.
            @__ctrl.ResponseEncoding = "gb2312";
            InitializeCulture();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The opening markup comes from the shared string resource rather than an inline
            // literal, so SetStringResourcePointer has to run before this method.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(13567, 486, true));
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            __ctrl1 = this.__BuildControlForm1();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t</body>\r\n</HTML>\r\n"));
        }
        
        /// <summary>
        /// Order matters: the resource pointer must be set before the tree is built, because the
        /// resource-based literals read from it. Dependencies are attached once the tree exists.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(__fileDependencies);
        }
        
        public override int GetTypeHashCode() {
            return -1905743378;
        }

        /// <summary>
        /// Hands the request to Page.ProcessRequest, which runs FrameworkInitialize, then Page_Load
        /// and any click handler, then rendering.
        /// </summary>
        public override void ProcessRequest(System.Web.HttpContext context) {
            // The page answers in gb2312, so a browser posts its form in gb2312, while the
            // application decodes requests as utf-8 (Mono takes <globalization> per application).
            context.Request.ContentEncoding = System.Text.Encoding.GetEncoding("gb2312");
            base.ProcessRequest(context);
        }
    }
}
