/*
 * Edits one advertisement. The first load reads the id from the request, shows it in LID, loads
 * that tbl广告 row and fills the two boxes. The save click reads the id back from LID, builds an
 * UPDATE text with quote-doubled values, passes it to db.ExeSql and redirects to AD_Manage.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using person;

namespace person.admin
{
	/// <summary>
	/// AD_Edit 的摘要说明。
	/// </summary>
	public class AD_Edit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label LID;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		/// <summary>
		/// These fields are filled only during the first-load request; a postback gets a new page
		/// instance, so Button1_Click takes the id from LID instead.
		/// </summary>
		public string newid;
		public System.Data.DataRow dr;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				newid=Request.Params["id"];
				LID.Text=newid;
				System.Data.SqlClient.SqlConnection conn=DB.createConn();
				conn.Open();
				System.Data.SqlClient.SqlDataAdapter da=new System.Data.SqlClient.SqlDataAdapter("select * from tbl广告 where id=@id" ,conn);
				// A missing id is sent as DBNull, so id=NULL matches no row and Rows[0] below
				// throws IndexOutOfRangeException.
				da.SelectCommand.Parameters.AddWithValue("@id", (object)newid ?? DBNull.Value);

				System.Data.DataSet ds=new DataSet();
				try
				{
					da.Fill(ds,"tbl广告");
					// Fill opens nothing itself here because the connection is already open; the
					// finally block closes it even when Fill or the row lookup throws.
					dr=ds.Tables["tbl广告"].Rows[0];
				}
				finally
				{
					conn.Close();
				}
				TextBox1.Text=dr["备注"].ToString();
				TextBox3.Text=dr["内容"].ToString();

				Label2.Text="备注";
				Label4.Text="内容";
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{

		}
		#endregion

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			string note=TextBox1.Text.Trim();
			// Each single quote is doubled so the text stays inside the quoted SQL literal built
			// below; for example, O'Neil becomes O''Neil.
			note=note.Replace("'","''");
			string content=TextBox3.Text.Trim();
			content=content.Replace("'","''");
			int id;
			// If LID does not hold an integer, TryParse leaves id at 0 and the UPDATE targets
			// id=0.
			int.TryParse(this.LID.Text, out id);

			DB db =new DB();
			db.ExeSql("Update tbl广告 set 备注='" + note+"',内容='"+content +"' where id=" +id ); 
			// Response.Redirect ends the current response, so nothing after it runs.
			Response.Redirect("AD_Manage.aspx" );
		}

		protected void Freetextbox1_DataBinding(object sender, System.EventArgs e)
		{
		
		}

	}
}
