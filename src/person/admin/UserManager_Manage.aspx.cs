/*
 * Lists the view viw版主管理 in a pageable grid keyed by UserID. Each row's delete link asks for
 * browser confirmation. It then sets that user's Categoryid and subCategoryid to 0 in tbluser
 * instead of deleting the user, and reloads the grid. Handlers for paging, delete and row binding
 * are attached in InitializeComponent, which OnInit runs before base.OnInit.
 */
namespace person.admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
    using System.Data.SqlClient;

	/// <summary>
	/// UserManager_Manage 的摘要说明。
	/// </summary>
	public class UserManager_Manage : System.Web.UI.Page
	{
		public string sisState;
		protected System.Web.UI.WebControls.DataGrid dgnew;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
		 
			if(!Page.IsPostBack)
			{
				sisState=Request.Params["UserID"];
	
				datanew();
			}
		}
		private void datanew()
		{    //打开数据库连接
			SqlConnection myConnection =DB.createConn();
		
			string sqlText = "select * from viw版主管理";
			SqlDataAdapter myCommand = new SqlDataAdapter(sqlText, myConnection);
			
			DataSet ds = new DataSet();
			myCommand.Fill(ds,"viw版主管理");
			// DataKeyField is set before DataBind so DataKeys holds each row's UserID for the
			// delete handler.
			dgnew.DataKeyField="UserID";
			dgnew.DataSource = ds.Tables["viw版主管理"]; 
			dgnew.DataBind();  
		
		}
		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
			this.dgnew.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgnew_PageIndexChanged);
			this.dgnew.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgnew_DeleteCommand);
			this.dgnew.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgnew_ItemDataBound);

		}
		#endregion
		private void dgnew_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			// The grid is rebound from the database after the page index changes, because the data
			// source is not kept between requests.
			dgnew.CurrentPageIndex = e.NewPageIndex;
			datanew();


		}
		private void dgnew_ItemDataBound(object sender, DataGridItemEventArgs e)
		{


			// Only data rows get the hover script and confirmation; the last cell must hold a
			// LinkButton as its first control, or the cast throws.
			if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
			{
				e.Item.Attributes.Add("onmouseover", "c=this.style.backgroundColor;this.style.backgroundColor='#eeeeff'");
				e.Item.Attributes.Add("onmouseout", "this.style.backgroundColor=c;");
				((LinkButton) e.Item.Cells[e.Item.Cells.Count - 1].Controls[0]).Attributes.Add("onclick", "return confirm('真的要取消吗？')");
			}
		
		}

		private void dgnew_DeleteCommand(object source, DataGridCommandEventArgs e)
		{
		    string sId = dgnew.DataKeys[e.Item.ItemIndex].ToString();//获取此行的ID
			SqlConnection myConnection =DB.createConn();
			
			// Resetting both ids to 0 is what this page's delete link does.
			String sql = "update tbluser set Categoryid=0,subCategoryid=0  where UserID=@UserID";
			SqlCommand myCommand = new SqlCommand(sql, myConnection);
			myCommand.Parameters.AddWithValue("@UserID", sId);
			myConnection.Open();
			try
			{
				myCommand.ExecuteNonQuery();
			}
			finally
			{
				myConnection.Close();
			}
			// If rebinding throws, for example because the current page index is past the new last
			// page, the grid steps back one page and binds again. For example, page 3 retries as
			// page 2. On page 0 the exception is swallowed and the grid is not rebound.
			try
			{
				datanew();
			}
			catch
			{
				if (dgnew.CurrentPageIndex > 0)
				{
					dgnew.CurrentPageIndex -= 1;
					datanew();
				}
			}   
		} 

		protected void dgnew_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}


	}
}
