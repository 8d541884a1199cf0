/*
 * Assigns a category or a subcategory to a user, using the user picked in UsrDpl1, with a separate
 * button for each. Each handler updates one column of tbluser for the matching UserID and then
 * redirects to the user management page. The labels are set again on every request, postback or
 * not.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace person.admin
{
	/// <summary>
	/// UserManager_Add 的摘要说明。
	/// </summary>
	public class UserManager_Add : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected ASP.admin_usrdpl_ascx UsrDpl1;
		protected ASP.admin_usrdpl_ascx UsrDpl2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label3;
		protected ASP.admin_usrdpl_ascx UsrDpl3;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

	protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			Label1.Text="选择  会员";
			Label2.Text="选择  大类";
			Label3.Text="选择  子类";
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			SqlConnection conn=DB.createConn();
			conn.Open();
			SqlCommand comm=new SqlCommand("update tbluser set Categoryid=@category where UserID=@user",conn);
			// This button writes only Categoryid, from UsrDpl2; the choice in UsrDpl3 is ignored
			// here.
			comm.Parameters.AddWithValue("@category",UsrDpl2.Vaule);
			comm.Parameters.AddWithValue("@user",UsrDpl1.Vaule);
			try
			{
				comm.ExecuteNonQuery();
			}
			finally
			{
				// The finally block closes the connection even if the update throws; in that case
				// the redirect is not reached.
				conn.Close();
			}
			// The redirect happens whether or not any row matched the UserID, since the affected
			// row count is not checked.
			Response.Redirect("UserManager_Manage.aspx");
		}

		protected void Button2_Click(object sender, System.EventArgs e)
		{
			SqlConnection conn=DB.createConn();
			conn.Open();
			// Works like Button1_Click but writes only subCategoryid, from UsrDpl3, and leaves
			// Categoryid unchanged.
			SqlCommand comm=new SqlCommand("update tbluser set subCategoryid=@subCategory where UserID=@user",conn);
			comm.Parameters.AddWithValue("@subCategory",UsrDpl3.Vaule);
			comm.Parameters.AddWithValue("@user",UsrDpl1.Vaule);
			try
			{
				comm.ExecuteNonQuery();
			}
			finally
			{
				conn.Close();
			}
			Response.Redirect("UserManager_Manage.aspx");
		}
	}
}
