/*
 * Fills a drop-down with the names from the 大类 table when the page first loads. When the button is
 * clicked, it inserts a tblClass row that pairs the trimmed name text with the selected category
 * name. The list is only loaded when the request is not a postback, so the click handler depends
 * on view state to keep the items and the selection.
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
	/// Class_Add 的摘要说明。
	/// </summary>
	public class Class_Add : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lTitle;
		protected System.Web.UI.WebControls.TextBox tbtitle;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label l1;
		protected System.Web.UI.WebControls.DropDownList dplKind;
		protected System.Web.UI.WebControls.Button btnew;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

	protected void Page_Load(object sender, System.EventArgs e)
		{
		
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				string strsql="select * from 大类 order by iDesc desc ";
				SqlConnection conn=DB.createConn();
				SqlDataAdapter da=new SqlDataAdapter(strsql,conn);
				DataSet ds=new DataSet();
				// Fill opens and closes the connection itself, so this method never calls Open or
				// Close. Rows arrive ordered by iDesc with the highest first, which sets the list
				// order.
				da.Fill(ds,"大类");
				foreach(DataRow dr in ds.Tables[0].Rows)
				{
				// Each item is added as a plain string, so its value and text are both the same
				// sName.
				dplKind.Items.Add(dr["sName"].ToString());
				}
				Label1.Text="发布  子类";
				lTitle.Text="名称" ;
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

		protected void btnew_Click(object sender, System.EventArgs e)
		{
			addnew();
		}


		private void addnew()
		{
			SqlConnection conn;
			conn=DB.createConn();
			conn.Open();
			string strsql;
			strsql="Insert into tblClass(名称,大类) values (@title, @kind)";

			SqlCommand comm=new SqlCommand(strsql,conn);
			comm.Parameters.AddWithValue("@title",tbtitle.Text.Trim());
			// DropDownList.Text returns the selected item's value, which here is the category name
			// itself, not an id.
			comm.Parameters.AddWithValue("@kind",dplKind.Text);
			try
			{
				comm.ExecuteNonQuery();
			}
			finally
			{
				// The finally block closes the connection even when the insert throws. If it
				// throws, the exception propagates and the success message is never written.
				conn.Close();
			}
			Response.Write("新增成功" );
		}
	}
}
