// Stand-in for the third-party DevCenter.SqlPager web control, written from the site's calls.
// DataBind runs SelectCommand on ConnectionString ordered by SortField (a column or an expression
// such as "3000000-ID"), binds the current page of ItemsPerPage rows to the control named by
// ControlToPaginate, and renders page links that post back and show that page. A pager bound by
// DataBindDataGrid pages that grid on SelectCommand as it is. No links show for a hidden control.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevCenter
{
    public enum PagingMode { Postback }

    public enum PagerStyle { Digg }

    public class SqlPager : WebControl, IPostBackEventHandler
    {
        private object Get(string key, object value) { return ViewState[key] ?? value; }

        public string ControlToPaginate { get { return (string)Get("ControlToPaginate", ""); } set { ViewState["ControlToPaginate"] = value; } }
        public string ConnectionString { get { return (string)Get("ConnectionString", ""); } set { ViewState["ConnectionString"] = value; } }
        public string SelectCommand { get { return (string)Get("SelectCommand", ""); } set { ViewState["SelectCommand"] = value; } }
        public string SortField { get { return (string)Get("SortField", ""); } set { ViewState["SortField"] = value; } }
        public int ItemsPerPage { get { return (int)Get("ItemsPerPage", 10); } set { ViewState["ItemsPerPage"] = value; } }
        public int CurrentPageIndex { get { return (int)Get("CurrentPageIndex", 0); } set { ViewState["CurrentPageIndex"] = value; } }
        public PagingMode PagingMode { get { return (PagingMode)Get("PagingMode", PagingMode.Postback); } set { ViewState["PagingMode"] = value; } }
        public PagerStyle PagerStyle { get { return (PagerStyle)Get("PagerStyle", PagerStyle.Digg); } set { ViewState["PagerStyle"] = value; } }
        public int CacheDuration { get { return (int)Get("CacheDuration", 0); } set { ViewState["CacheDuration"] = value; } }
        private int PageCount { get { return (int)Get("PageCount", 0); } set { ViewState["PageCount"] = value; } }
        private bool AsIs { get { return (bool)Get("AsIs", false); } set { ViewState["AsIs"] = value; } }
        private Control Target { get { return NamingContainer.FindControl(ControlToPaginate); } }

        public override void DataBind()
        {
            BaseDataList target = (BaseDataList)Target;
            target.DataSource = CurrentPage(SortField == "" || AsIs ? SelectCommand : SelectCommand + " order by " + SortField);
            target.DataBind();
        }

        public void DataBindDataGrid(DataGrid grid)
        {
            ControlToPaginate = grid.ID;
            AsIs = true;
            grid.DataSource = CurrentPage(SelectCommand);
            grid.DataBind();
        }

        private PagedDataSource CurrentPage(string select)
        {
            DataTable table = new DataTable();
            using (SqlConnection conn = new SqlConnection(ConnectionString))
                new SqlDataAdapter(select, conn).Fill(table);
            PagedDataSource page = new PagedDataSource();
            page.DataSource = table.DefaultView;
            page.AllowPaging = true;
            page.PageSize = ItemsPerPage;
            PageCount = page.PageCount;
            page.CurrentPageIndex = Math.Max(0, Math.Min(CurrentPageIndex, page.PageCount - 1));
            CurrentPageIndex = page.CurrentPageIndex;
            return page;
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            CurrentPageIndex = int.Parse(eventArgument);
            DataBind();
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (PageCount < 2 || !Target.Visible)
                return;
            for (int i = 0; i < PageCount; i++)
            {
                if (i == CurrentPageIndex)
                    writer.Write("<span class=\"current\">" + (i + 1) + "</span> ");
                else
                    writer.Write("<a href=\"" + Page.ClientScript.GetPostBackClientHyperlink(this, i.ToString(), true) + "\">" + (i + 1) + "</a> ");
            }
        }
    }
}
