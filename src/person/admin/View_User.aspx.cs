/*
 * Shows every tblUser row in a pageable grid keyed by Userid. Rows get hover highlighting and a
 * confirmed delete link in the last cell. The link deletes that user by UserID and rebinds.
 * InitializeComponent attaches the paging, delete and row-binding handlers during OnInit, before
 * base.OnInit.
 */
namespace person.admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Data.SqlClient;

	/// <summary>
	/// View_User 的摘要说明。
	/// </summary>
	public class View_User : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid dgnew;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				datanew();
			}
		}
		private void datanew()
		{
			SqlConnection myConnection =DB.createConn();
			SqlDataAdapter myCommand = new SqlDataAdapter("select * from tblUser", myConnection);
			DataSet ds = new DataSet();
			// Fill opens and closes the connection itself, so the grid is bound from a
			// disconnected table.
			myCommand.Fill(ds,"tblUser");
			dgnew.DataKeyField="Userid";
			dgnew.DataSource = ds.Tables["tblUser"];
			dgnew.DataBind();
		}
		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.dgnew.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgnew_PageIndexChanged);
			this.dgnew.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgnew_DeleteCommand);
			this.dgnew.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgnew_ItemDataBound);
		}
		#endregion
		private void dgnew_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			// Setting the page index and rebinding must happen together; the index alone does not
			// reload the rows.
			dgnew.CurrentPageIndex = e.NewPageIndex;
			datanew();
		}
		private void dgnew_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			// Header, footer and pager rows are skipped; data rows get hover colouring that saves
			// and restores the previous background, plus a delete confirmation.
			if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
			{
				e.Item.Attributes.Add("onmouseover", "c=this.style.backgroundColor;this.style.backgroundColor='#eeeeff'");
				e.Item.Attributes.Add("onmouseout", "this.style.backgroundColor=c;");
				((LinkButton) e.Item.Cells[e.Item.Cells.Count - 1].Controls[0]).Attributes.Add("onclick", "return confirm('真的要删除吗？')");
			}
		}

		private void dgnew_DeleteCommand(object source, DataGridCommandEventArgs e)
		{
			// The key is read from DataKeys at the row's position on the current page.
			string sId = dgnew.DataKeys[e.Item.ItemIndex].ToString();//获取此行的ID
			SqlConnection myConnection =DB.createConn();
			SqlCommand myCommand = new SqlCommand("delete from tblUser where UserID=@UserID", myConnection);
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
			// If rebinding throws, as when deleting the only row on the last page leaves the page
			// index out of range, the grid moves back one page and retries. On page 0 the
			// exception is swallowed.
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
