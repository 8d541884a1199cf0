/*
 * Lets the user named in the "id" parameter apply for certification. The first GET shows that name
 * HTML-encoded in Label1, and Button1 decodes it, sets 申请认证 to 1 in the tblUser row with that
 * UserName, then writes an alert script.
 */
namespace person
{
	using System;
	using System.Data.SqlClient;
	using System.Web.UI;
	public class Reg1 : System.Web.UI.Page
	{
		public string newid;

		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label lblID;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			//引用SQL连接数据库
			SqlConnection myConnection =DB.createConn();
			myConnection.Open();

			SqlCommand myCommand =new SqlCommand("Update tblUser set    申请认证='"+1+"' where UserName=@UserName",myConnection);
			myCommand.Parameters.AddWithValue("@UserName",Server.HtmlDecode(this.Label1.Text));


			try
			{
				myCommand.ExecuteNonQuery();
			}
			finally
			{
				// Runs even if the update throws, which then skips the alert.
				myConnection.Close();
			}

			Response.Write("<script>alert('申请成功,请等待管理员审核')</script>");

		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack) 
			{
				this.newid=Request.Params["id"];
				this.Label1.Text=Server.HtmlEncode(newid);
			}
		}
	}
}
