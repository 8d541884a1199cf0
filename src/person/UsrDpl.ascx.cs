/*
 * Lists the users whose kind matches the request's "kind" parameter in a DataGrid and handles the
 * grid's edit, cancel, update and delete commands. Each database call goes through one of three
 * static helpers, which opens a new connection from DB.createConn and binds parameters through
 * BuildCommand. Delete is refused while the user is tied to an activity whose time has not passed.
 * Update is refused when another user already has the same UserName, and on success the new name
 * is also written into two form tables. Both successful paths set Session["mymessage"] and
 * redirect to main.aspx with the same kind.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace person
{
    public partial class UsrDpl : System.Web.UI.UserControl, System.Web.SessionState.IReadOnlySessionState
    {
        /// <summary>
        /// The command uses the caller's connection, so the caller's using block disposes that
        /// connection.
        /// </summary>
        private static SqlCommand BuildCommand(SqlConnection conn, string sql, SqlParameter[] parameters)
        {
            SqlCommand cmd = new SqlCommand(sql, conn);
            cmd.Parameters.AddRange(parameters);
            return cmd;
        }
        private static void ExecuteSql(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection conn = DB.createConn())
            {
                conn.Open();
                BuildCommand(conn, sql, parameters).ExecuteNonQuery();
            }
        }
        private static string LookUpSql(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection conn = DB.createConn())
            {
                conn.Open();
                // Convert.ToString turns a null or DBNull scalar into an empty string, so callers
                // that compare the result with "0" treat a missing value as not "0".
                return Convert.ToString(BuildCommand(conn, sql, parameters).ExecuteScalar());
            }
        }
        private static DataTable GetTableSql(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection conn = DB.createConn())
            {
                DataTable table = new DataTable();
                // No Open call is needed because SqlDataAdapter.Fill opens a closed connection
                // itself and closes it again afterwards.
                new SqlDataAdapter(BuildCommand(conn, sql, parameters)).Fill(table);
                return table;
            }
        }
        private SqlParameter KindParameter()
        {
            // A missing kind becomes an empty string. The queries then match only rows whose kind
            // is empty, not every row.
            return new SqlParameter("@kind", Request.Params["kind"] ?? "");
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // The grid is bound only on the first load. Postbacks rely on view state, and the edit
            // and cancel handlers rebind the grid themselves.
            if (!IsPostBack)
            {
                DataGrid1.DataSource = GetTableSql("select * from tblUser where kind=@kind", KindParameter());
                DataGrid1.DataBind();
            }
        }
        protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
                   // The row's DataKeys value is used as tblUser.id here and as uid in the form
                   // tables.
                   string uid= DataGrid1.DataKeys[e.Item.ItemIndex].ToString();    
            // Counts the user's tblformdaojiao rows whose hdid belongs to an activity with hdtime
            // now or later. For example, a result of "2" stops the delete, and "0" lets it go
            // ahead.
            if (LookUpSql("select count(1) from tblformdaojiao where uid=@uid and hdid in (select id from tblhuodong where hdtime>=getdate())", new SqlParameter("@uid", uid)) != "0")
            {
                Response.Write("<script>alert('该会员正在参与活动,还不能删除!')</script>");
                return;
            }
 
                Session.Timeout = 60;
                // Including kind in the WHERE clause means a row with this id but a different kind
                // is not deleted.
                ExecuteSql("delete from tblUser where id=@id and kind=@kind", new SqlParameter("@id", uid), KindParameter());
                Session["mymessage"] = "9";
                // Redirect ends the response. UrlEncode keeps the kind value intact in the query
                // string.
                Response.Redirect("main.aspx?kind=" + Server.UrlEncode(Request.Params["kind"]));
        }
        protected void DataGrid1_EditCommand(object source, DataGridCommandEventArgs e)
        {
            DataGrid1.EditItemIndex = e.Item.ItemIndex;
            DataGrid1.DataSource = GetTableSql("select * from tblUser where kind=@kind", KindParameter());
            DataGrid1.DataBind();
            // This cast depends on the edit template putting a TextBox at Controls[1] of cell 9.
            // Reordering the grid's columns would break it.
            TextBox multiLineBox = (TextBox)(DataGrid1.Items[DataGrid1.EditItemIndex].Cells[9].Controls[1]);
            multiLineBox.TextMode = TextBoxMode.MultiLine;
            multiLineBox.Height = Unit.Pixel(50);
            multiLineBox.Width = Unit.Pixel(200);
        }
        protected void DataGrid1_OnItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Only data rows get the hover handlers, so the header, footer and edit rows keep
            // their styling.
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
                    e.Item.Attributes.Add("onmousemove", "this.style.backgroundColor='#cccccc'");
                e.Item.Attributes.Add("onmouseout", "this.style.backgroundColor=this.oldcolor");
                // The server-side BackColor is stored in oldcolor so that onmouseout can restore
                // it.
                e.Item.Attributes.Add("oldcolor", Convert.ToString(e.Item.BackColor));
            }
        }
        protected void DataGrid1_CancelCommand(object source, DataGridCommandEventArgs e)
        {
            DataGrid1.DataSource = GetTableSql("select * from tblUser where kind=@kind", KindParameter());
            // Resetting the page and setting EditItemIndex to -1 returns the grid to its first
            // page in read-only mode.
            DataGrid1.CurrentPageIndex = 0;
            DataGrid1.EditItemIndex = -1;
            DataGrid1.DataBind();
        }
        protected void DataGrid1_UpdateCommand(object source, DataGridCommandEventArgs e)
        {
            // Each cell index here must match the grid's column layout, in the same way as the
            // cast in the edit handler.
            TextBox UserName = (TextBox)(e.Item.Cells[1].Controls[1]);
            TextBox Lname = (TextBox)(e.Item.Cells[2].Controls[1]);
            TextBox Age = (TextBox)(e.Item.Cells[3].Controls[1]);
            TextBox Gender = (TextBox)(e.Item.Cells[4].Controls[1]);
            TextBox Node = (TextBox)(e.Item.Cells[5].Controls[1]);
            TextBox zh = (TextBox)(e.Item.Cells[6].Controls[1]);
            TextBox gj = (TextBox)(e.Item.Cells[7].Controls[1]);
            TextBox mz = (TextBox)(e.Item.Cells[8].Controls[1]);
            TextBox zz = (TextBox)(e.Item.Cells[9].Controls[1]);
            TextBox hheyby=(TextBox)(e.Item.Cells[10].Controls[1]);
            TextBox byyx = (TextBox)(e.Item.Cells[11].Controls[1]);
            TextBox xl=(TextBox)(e.Item.Cells[12].Controls[1]);
            TextBox zyzh= (TextBox)(e.Item.Cells[13].Controls[1]);
            TextBox dh= (TextBox)(e.Item.Cells[15].Controls[1]);
            TextBox homeadd=(TextBox)(e.Item.Cells[16].Controls[1]);
            TextBox email= (TextBox)(e.Item.Cells[17].Controls[1]);
            string u = UserName.Text;
            string userid = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
            // isnull yields the id of another user with this name, or 0 if there is none. For
            // example, renaming user 5 to a name held by user 7 returns "7", and the update stops.
            if (LookUpSql("select isnull((select id from tblUser where UserName=@UserName and id<>@id),0)", new SqlParameter("@UserName", u), new SqlParameter("@id", userid)) != "0")
            {
                Response.Write("<script>alert('该名已存在，请修改')</script>");
                return;
            }
            // The column each parameter fills is set by this SQL text, not by the names of the
            // TextBoxes, so check both when changing a field.
            ExecuteSql("Update tblUser set UserName=@UserName,年龄=@Lname,性别=@Node,备注=@Age,国家=@gj,民族=@mz,政治面貌=@zz,婚否=@hheyby,毕业院校=@byyx,学历=@xl,专业=@zyzh,电话=@dh,家庭地址=@homeadd,email=@email where id=@id",
                new SqlParameter("@UserName", u),
                new SqlParameter("@Lname", Lname.Text),
                new SqlParameter("@Node", Node.Text),
                new SqlParameter("@Age", Age.Text),
                new SqlParameter("@gj", gj.Text),
                new SqlParameter("@mz", mz.Text),
                new SqlParameter("@zz", zz.Text),
                new SqlParameter("@hheyby", hheyby.Text),
                new SqlParameter("@byyx", byyx.Text),
                new SqlParameter("@xl", xl.Text),
                new SqlParameter("@zyzh", zyzh.Text),
                new SqlParameter("@dh", dh.Text),
                new SqlParameter("@homeadd", homeadd.Text),
                new SqlParameter("@email", email.Text),
                new SqlParameter("@id", userid));
            // These statements copy the new UserName into Name for this uid. Each call runs on its
            // own connection, so a failure here leaves the tblUser update already applied.
            ExecuteSql("Update tblFormDaoJiao Set Name=@Name Where uid=@uid", new SqlParameter("@Name", u), new SqlParameter("@uid", userid));
            ExecuteSql("Update tblFormZhujiao Set Name=@Name Where uid=@uid", new SqlParameter("@Name", u), new SqlParameter("@uid", userid));
            // In this control, "8" is stored after an update and "9" after a delete.
            Session["mymessage"] = "8";
            Response.Redirect("main.aspx?kind=" + Server.UrlEncode(Request.Params["kind"]));
        }
    }
}
