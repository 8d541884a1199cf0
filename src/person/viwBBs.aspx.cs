/*
 * Lists the replies in 人员回复 for the post whose id arrives in the query string, newest first,
 * through two pager and grid pairs. On the first request SqlPager2 fills DataGrid2 and DataGrid1
 * is hidden. Every request rebinds DataGrid1 through SqlPager1.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Security.Cryptography;
using DDWCMS.biz.Utilities;
using DDWCMS.biz.Permission;


namespace person
{
    public partial class admin_viwbbs : myBBS1
    {
        protected string QueryString(string name)
        {
            return Request.QueryString[name];
        }

        /// <summary>
        /// Hides the inherited Page_Load, so it calls the base version first to keep that work.
        /// </summary>
        protected new void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            // Prefixing an empty string turns a missing id into an empty string instead of null.
            string sPostId = ("" + QueryString("id")).Replace("'", "''");
            //调用DataBind方法将数据绑定到页面
            if (!IsPostBack)
            {
                SqlPager2.SelectCommand = "select * from 人员回复 where 帖子Id='" + sPostId + "' order by id desc";
                SqlPager2.DataBindDataGrid(DataGrid2);
                DataGrid1.Visible = false;
            }
            //将SQL语句传递给SqlPager1
            SqlPager1.SelectCommand = "select * from 人员回复 where 帖子Id='" + sPostId + "' order by id desc";
            //调用DataBind方法将数据绑定到页面
            SqlPager1.DataBindDataGrid(DataGrid1);
        }

        // The thread's columns are generated from its fields, so each text is encoded as the labels' are.
        protected void DataGrid2_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            foreach (TableCell cell in e.Item.Cells)
            {
                // Skips cells that hold controls, and skips the empty-cell placeholder, which
                // encoding would show literally as &amp;nbsp;.
                if (cell.Controls.Count == 0 && cell.Text != "&nbsp;")
                {
                    cell.Text = Server.HtmlEncode(cell.Text);
                }
            }
        }
    }
}
