/*
 * Loads one tblClass row, chosen by the id query parameter, into the edit controls on first load.
 * When the button is clicked, it writes the edited name and category back to that row and
 * redirects to the class management page. The id is carried between the two requests in the LID
 * label, whose text view state keeps. The newid and dr fields are set only during the first load
 * and are unset again on a postback.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;  
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace person.admin
{
	/// <summary>
	/// Class_Edit 的摘要说明。
	/// </summary>
	public class Class_Edit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label LID;
		protected System.Web.UI.WebControls.Label lTitle;
		protected System.Web.UI.WebControls.TextBox tbtitle;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.Label l1;
		protected ASP.admin_usrdpl_ascx t1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		

	public string newid;
		public System.Data.DataRow dr;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				newid=Request.Params["id"];
				LID.Text=newid;

		
			
				SqlConnection conn=DB.createConn();

				conn.Open();
				SqlDataAdapter da= new SqlDataAdapter("select * from tblClass where id=@id",conn);
				// A missing id parameter is sent as DBNull, which matches no row.
				da.SelectCommand.Parameters.AddWithValue("@id",(object)newid ?? DBNull.Value);
				DataSet ds=new DataSet();
				da.Fill(ds,"tblClass");
				// Rows[0] throws when no row matched, so the page needs an id that exists.
				dr=ds.Tables["tblClass"].Rows[0];
				conn.Close();

				// Columns are read by position, so this depends on the column order that select *
				// returns. Index 1 is taken as the name and index 2 as the category.
				tbtitle.Text=dr[1].ToString();    
				t1.Text=dr[2].ToString();
				Label1.Text="发布  子类";
				lTitle.Text=" 子类名称";
				l1.Text="大类";
			}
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
		
			// 在此处放置用户代码以处理页面回发

				string  title=tbtitle.Text.Trim();        
				string kind=t1.Text.Trim();
				SqlConnection conn=DB.createConn();
				conn.Open();
				SqlCommand comm=new SqlCommand("Update tblClass set 名称=@title,大类=@kind  where id=@id",conn);
				comm.Parameters.AddWithValue("@title",title);
				comm.Parameters.AddWithValue("@kind",kind);
				// The id comes from LID.Text as a string, which view state restores on postback,
				// because newid is empty by this point.
				comm.Parameters.AddWithValue("@id",LID.Text);
				comm.ExecuteNonQuery();
				conn.Close();
				// The redirect runs whether or not any row matched, since the affected row count
				// is not checked.
				Response.Redirect("Class_Manage.aspx");
		}

		protected void Freetextbox1_DataBinding(object sender, System.EventArgs e)
		{
		}	

	}
}
