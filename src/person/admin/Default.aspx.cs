/*
 * Checks an administrator login against the admin table and records the result in session state.
 * Every page load clears the session keys User, kind, toUser and admin, so opening this page drops
 * any earlier login. On the image button click, the trimmed name and password are sent as
 * parameters to a count query. A count above zero sets admin to true and sends the parent window
 * to manage.aspx; otherwise admin is false and the browser goes to fail.htm.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography; 
using System.Data.SqlClient;

namespace person.admin
{
	public class _default : System.Web.UI.Page
		
	{
		
		protected System.Web.UI.WebControls.TextBox tname;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox tpass;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;



		/// <summary>
		/// Runs on postbacks too, before ImageButton1_Click, so the click handler always starts
		/// with admin set to false.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			Session["User"]="";//当前用户设置为空
			Session["kind"]=null;//kind用户类型为空
		 	Session["toUser"]=null;   
            Session["admin"]=false;  	//此时还不是管理员	
		}

		public string md5(string str,int code)
		{
			
			return str;
		}

		protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
            
			string password=md5(tpass.Text.Trim(),16);
			SqlConnection myConnection =DB.createConn();
			myConnection.Open();
			SqlCommand myCommand = new SqlCommand("select count(*) from admin where username=@username and userpass=@userpass",myConnection);
			myCommand.Parameters.Add(new SqlParameter("@username", SqlDbType.VarChar,20));
			myCommand.Parameters["@username"].Value=tname.Text.Trim();
			myCommand.Parameters.Add(new SqlParameter("@userpass", SqlDbType.VarChar,50));
			myCommand.Parameters["@userpass"].Value=password; 
			try
			{
				int count=Convert.ToInt32(myCommand.ExecuteScalar()); //执行查询
				if(count>0)
				{
					Session["admin"]=true;
					// Uses a script rather than Response.Redirect so that the parent window
					// navigates, not just this page.
					Response.Write("<script>parent.location.href='manage.aspx';</script>");
				}
				else
				{
					Session["admin"]=false;		//不是系统管理员
					Response.Redirect ("fail.htm");
				}
			}
			catch
			{
				Response.Write("<script>alert('对不起，出错了')</script>");
			
			}
			finally
			{
				// The finally block closes the connection whether the query succeeded or threw.
				myCommand.Connection.Close();
				myConnection.Close();
			}
		
		}
	}
}
