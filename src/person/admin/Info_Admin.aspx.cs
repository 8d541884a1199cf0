/*
 * Lists the admin table in a DataGrid and lets the user add or delete administrator accounts.
 * BindDataGrid reloads the whole table on each call. It runs again after every insert, delete and
 * page change, so the grid shows the table as it stands after the action. The grid events are
 * wired in InitializeComponent, which OnInit calls before base.OnInit. Deletion finds the row id
 * through DataKeys, which BindDataGrid fills by setting DataKeyField to id.
 */
namespace person.admin
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Info_Admin 的摘要说明。
	/// </summary>
	public class Info_Admin : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label lbl_noResult;
		protected System.Web.UI.WebControls.Label lbl_count;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.TextBox txtPsw;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				BindDataGrid();
			}
		}

		/// <summary>
		/// Binds every admin row, then shows lbl_noResult when the grid has no items, or otherwise
		/// writes the item count into lbl_count.
		/// </summary>
		private void BindDataGrid()
		{
			//以dataset为数据源								
			DataGrid1.DataSource = 
				SqlHelper.ExecuteDataset(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select * from admin").Tables[0].DefaultView;
			// DataKeyField must be set before DataBind so that DataKeys holds each row's id for
			// DataGrid1_DeleteCommand.
			DataGrid1.DataKeyField="id";
			DataGrid1.DataBind();
			if(DataGrid1.Items.Count==0)
			{
				lbl_noResult.Visible=true; 
				lbl_count.Visible = false; 
			}
			else
			{
				//共有数{0}
				lbl_count.Text = ""+DataGrid1.Items.Count;
				DataGrid1.Visible=true;			
			}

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
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.DataGrid1.PageIndexChanged += new DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.ItemDataBound += new DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
		}
		#endregion
		private void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			// The new index has to be set before rebinding, or the grid redraws the old page.
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			BindDataGrid();
		}
		private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
		{

		}

		/// <summary>
		/// Inserts the trimmed name and password as parameters and then rebinds so the new row
		/// appears. Only the name box is cleared.
		/// </summary>
		protected void Button1_Click(object sender, System.EventArgs e)
		{
			string name;
			string psw;

			name = txtTitle.Text.Trim();
			psw = txtPsw.Text.Trim();

			txtTitle.Text="";

			String sqlText = "insert into admin(userName,userPass) values(@userName,@userPass)";
			SqlConnection myConnection =DB.createConn();
			SqlCommand myCommand = new SqlCommand(sqlText, myConnection);
			myCommand.Parameters.AddWithValue("@userName", name);
			myCommand.Parameters.AddWithValue("@userPass", psw);
			myCommand.Connection.Open();
			myCommand.ExecuteNonQuery();
			myCommand.Connection.Close();
			Response.Write("<script language='javascript'>alert('添加成功!');</script>"); 
			BindDataGrid();
		}

		private void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
		{
			// ItemIndex is the row's position among the displayed items and picks the matching id
			// from DataKeys. Convert.ToInt32 throws if that key is not an integer.
			String sId = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
			SqlConnection myConnection =DB.createConn();
			String sqlText = "delete from  admin where id="+Convert.ToInt32(sId);
			SqlCommand myCommand = new SqlCommand(sqlText, myConnection);
			myCommand.Connection.Open();
			myCommand.ExecuteNonQuery();
			myCommand.Connection.Close();
			BindDataGrid();
		}
	}
}
