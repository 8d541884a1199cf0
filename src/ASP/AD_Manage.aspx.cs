/*
 * Builds the AD_Manage page's control tree. The tree is a post form holding a checked radio
 * button, a text box, two buttons and a paged, sortable DataGrid, set between literal markup, some
 * of which is sliced by offset and length from a shared string resource. Each Build method creates
 * one control and stores it in the matching AD_Manage field so the base-class handlers it wires
 * (Button1_Click, Button2_Click, dgnew_SelectedIndexChanged) reach that same instance, then
 * returns it for insertion. FrameworkInitialize runs in a fixed order: base setup, pointing at the
 * resource loaded once in the constructor, building the tree, then registering the file
 * dependencies.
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
    using person.admin;

    
    /// <summary>
    /// Page handler for ~/AD_Manage.aspx; it adds no behaviour of its own beyond building controls
    /// and hooking them to event handlers defined in AD_Manage.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScope]
    public class ad_manage_aspx : AD_Manage, System.Web.IHttpHandler {

        /// <summary>
        /// Static, so the resource and dependency load in the constructor runs only for the first
        /// instance in the application domain; later instances reuse the cached objects.
        /// </summary>
        private static bool __initialized;

        /// <summary>
        /// Literal markup shared by every instance; CreateResourceBasedLiteralControl reads slices
        /// of it only after SetStringResourcePointer has pointed at it in FrameworkInitialize.
        /// </summary>
        private static object __stringResource;

        /// <summary>
        /// Holds the wrapped .aspx and .aspx.cs paths; every instance adds this same object in
        /// FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;

        public ad_manage_aspx() {
            this.AppRelativeVirtualPath = "~/AD_Manage.aspx";
            if (!__initialized) {
                __stringResource = this.ReadStringResource();
                string[] dependencies = new string[] { "~/AD_Manage.aspx", "~/AD_Manage.aspx.cs" };
                __fileDependencies = this.GetWrappedFileDependencies(dependencies);
                __initialized = true;
            }
            // Runs for every instance, not only the first; ScriptTimeout is in seconds, so
            // requests may run up to 30,000,000 seconds before timing out.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Starts checked, so the page shows it selected on first load without any user action;
        /// GroupName "1" ties it to any other radio button given the same group.
        /// </summary>
        private RadioButton BuildRadioButton1() {
            RadioButton radio = new RadioButton();
            this.RadioButton1 = radio;
            radio.ApplyStyleSheetSkin(this);
            radio.ID = "RadioButton1";
            radio.Checked = true;
            radio.GroupName = "1";
            radio.Text = "备注";
            return radio;
        }

        private TextBox BuildTextBox1() {
            TextBox textBox = new TextBox();
            this.TextBox1 = textBox;
            textBox.ApplyStyleSheetSkin(this);
            textBox.ID = "TextBox1";
            return textBox;
        }

        /// <summary>
        /// The field is assigned before the handler is attached, so Button1_Click in AD_Manage sees
        /// this exact control through this.Button1.
        /// </summary>
        private Button BuildButton1() {
            Button button = new Button();
            this.Button1 = button;
            button.ApplyStyleSheetSkin(this);
            button.ID = "Button1";
            button.Text = "筛选";
            button.Click += new EventHandler(this.Button1_Click);
            return button;
        }

        /// <summary>
        /// Same pattern as Button1: the field is set first and the Click event goes to
        /// Button2_Click in the base class.
        /// </summary>
        private Button BuildButton2() {
            Button button = new Button();
            this.Button2 = button;
            button.ApplyStyleSheetSkin(this);
            button.ID = "Button2";
            button.Text = "返回";
            button.Click += new EventHandler(this.Button2_Click);
            return button;
        }

        /// <summary>
        /// Columns are added in display order; each BoundColumn DataField must name a column in
        /// whatever data the grid is bound to, or binding fails at run time.
        /// </summary>
        private void AddGridColumns(DataGridColumnCollection columns) {
            BoundColumn idColumn = new BoundColumn();
            idColumn.DataField = "id";
            // Only this column has a SortExpression, so it is the only header rendered as a sort
            // link even though AllowSorting is on for the whole grid.
            idColumn.SortExpression = "id";
            idColumn.HeaderText = "编号";
            idColumn.HeaderStyle.Width = new Unit(40d, UnitType.Pixel);
            columns.Add(idColumn);

            BoundColumn remarkColumn = new BoundColumn();
            remarkColumn.DataField = "备注";
            remarkColumn.HeaderText = "备注";
            columns.Add(remarkColumn);

            BoundColumn contentColumn = new BoundColumn();
            contentColumn.DataField = "内容";
            contentColumn.HeaderText = "内容";
            columns.Add(contentColumn);

            BoundColumn timeColumn = new BoundColumn();
            timeColumn.DataField = "时间";
            timeColumn.HeaderText = "时间";
            columns.Add(timeColumn);

            // Each row links to the edit page with its id substituted for {0}; a row with id 7
            // links to AD_Edit.aspx?Sh=1&id=7.
            HyperLinkColumn editColumn = new HyperLinkColumn();
            editColumn.DataNavigateUrlField = "id";
            editColumn.DataNavigateUrlFormatString = "AD_Edit.aspx?Sh=1&id={0}";
            editColumn.Text = "编辑";
            columns.Add(editColumn);

            // CommandName "Delete" makes a click raise the grid's DeleteCommand event, along with
            // ItemCommand, for the clicked row.
            ButtonColumn deleteColumn = new ButtonColumn();
            deleteColumn.Text = "删除";
            deleteColumn.CommandName = "Delete";
            deleteColumn.HeaderStyle.Width = new Unit(40d, UnitType.Pixel);
            columns.Add(deleteColumn);
        }

        /// <summary>
        /// AutoGenerateColumns is off, so the grid shows only the six columns AddGridColumns adds,
        /// whatever fields the data source has.
        /// </summary>
        private DataGrid BuildGrid() {
            DataGrid grid = new DataGrid();
            this.dgnew = grid;
            grid.ApplyStyleSheetSkin(this);
            grid.ID = "dgnew";
            grid.AutoGenerateColumns = false;
            grid.Width = new Unit(731d, UnitType.Pixel);
            grid.AllowPaging = true;
            grid.GridLines = GridLines.None;
            grid.HorizontalAlign = HorizontalAlign.Center;
            grid.AllowSorting = true;
            grid.CellPadding = 4;
            grid.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);

            grid.AlternatingItemStyle.HorizontalAlign = HorizontalAlign.Center;
            grid.AlternatingItemStyle.BackColor = System.Drawing.Color.White;
            grid.AlternatingItemStyle.ForeColor = System.Drawing.Color.FromArgb(40, 71, 117);

            grid.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
            grid.ItemStyle.BackColor = System.Drawing.Color.FromArgb(247, 246, 243);
            grid.ItemStyle.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);

            grid.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
            grid.HeaderStyle.ForeColor = System.Drawing.Color.White;
            grid.HeaderStyle.VerticalAlign = VerticalAlign.Middle;
            grid.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(93, 123, 157);
            grid.HeaderStyle.Font.Bold = true;

            this.AddGridColumns(grid.Columns);

            grid.PagerStyle.VerticalAlign = VerticalAlign.Middle;
            grid.PagerStyle.Font.Size = FontUnit.Larger;
            grid.PagerStyle.HorizontalAlign = HorizontalAlign.Center;
            grid.PagerStyle.BackColor = System.Drawing.Color.FromArgb(40, 71, 117);
            grid.PagerStyle.ForeColor = System.Drawing.Color.White;

            grid.FooterStyle.BackColor = System.Drawing.Color.FromArgb(93, 123, 157);
            grid.FooterStyle.Font.Bold = true;
            grid.FooterStyle.ForeColor = System.Drawing.Color.White;

            grid.EditItemStyle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);

            grid.SelectedItemStyle.BackColor = System.Drawing.Color.FromArgb(226, 222, 214);
            grid.SelectedItemStyle.Font.Bold = true;
            grid.SelectedItemStyle.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);

            grid.SelectedIndexChanged += new EventHandler(this.dgnew_SelectedIndexChanged);
            return grid;
        }

        /// <summary>
        /// Children are added in render order. The literal strings close table cells and rows
        /// opened inside the first resource slice, so reordering or dropping one breaks the page's
        /// HTML nesting.
        /// </summary>
        private HtmlForm BuildForm() {
            HtmlForm form = new HtmlForm();
            this.Form1 = form;
            form.ID = "Form1";
            form.Method = "post";
            IParserAccessor parser = form;
            // Emits the resource slice starting at offset 264 with length 295, that is characters
            // 264 to 558, ending just before the page-level slice at offset 559.
            parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(264, 295, false));
            parser.AddParsedSubObject(this.BuildRadioButton1());
            parser.AddParsedSubObject(new LiteralControl("\r\n         \r\n                          "));
            parser.AddParsedSubObject(this.BuildTextBox1());
            parser.AddParsedSubObject(new LiteralControl("&nbsp; \r\n                          "));
            parser.AddParsedSubObject(this.BuildButton1());
            parser.AddParsedSubObject(new LiteralControl("\r\n                          "));
            parser.AddParsedSubObject(this.BuildButton2());
            parser.AddParsedSubObject(new LiteralControl("</font></TD>\r\n\t\t\t\t  </TR>\r\n\t\t\t\t\t<TR>\r\n\t\t\t\t\t\t<TD style=\"WIDTH: 51px; HEIGHT: 412px\" vAlign=\"top\"></TD>\r\n\t\t\t\t\t\t<TD style=\"HEIGHT: 412px; width: 620px;\" vAlign=\"top\">\r\n\t\t\t\t\t\t\t"));
            parser.AddParsedSubObject(this.BuildGrid());
            parser.AddParsedSubObject(new LiteralControl("</TD>\r\n\t\t\t\t\t</TR>\r\n\t\t\t\t</TABLE>\r\n\t\t\t</FONT>\r\n\t\t"));
            return form;
        }

        /// <summary>
        /// InitializeCulture runs before any control is built. The page then gets resource offset
        /// 559 with length 457 (characters 559 to 1015), the form, and the closing body and html
        /// tags.
        /// </summary>
        private void __BuildControlTree(ad_manage_aspx page) {
            this.InitializeCulture();
            IParserAccessor parser = page;
            parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(559, 457, true));
            parser.AddParsedSubObject(this.BuildForm());
            parser.AddParsedSubObject(new LiteralControl("\r\n\t</body>\r\n</HTML>\r\n"));
        }
                
        /// <summary>
        /// SetStringResourcePointer must run before __BuildControlTree because the resource-based
        /// literals read from it; the dependencies are added afterwards from the static cache.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            SetStringResourcePointer(__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(__fileDependencies);
        }
        
        public override int GetTypeHashCode() {
            return -28974359;
        }
        
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
