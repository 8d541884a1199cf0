/*
 * Lists the rows of tbl广告 in the dgnew grid and lets the user page through them, delete a row, or
 * filter rows by a keyword in the 备注 column. datanew binds the whole table and datanew1 binds only
 * the matching rows. Each of them fills a new DataSet and rebinds the grid with "id" as the data
 * key, and deletion relies on that key. The first load, paging, deletion and Button2 all call
 * datanew, so each of them shows the unfiltered list.
 */
namespace person.admin
{
 
	using System;
	using System.Data.SqlClient;
	using System.Data;
	using System.Web.UI.WebControls;

	public class AD_Manage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.RadioButton RadioButton1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.DataGrid dgnew; 
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		public string sisState;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack) 
			{
				sisState=Request.Params["id"];

				datanew();
			}
		}

		void  datanew()
		{
			SqlConnection myConnection= DB.createConn();

			string SqlStr = "select * from tbl广告";

			SqlDataAdapter myCommand = new SqlDataAdapter(SqlStr,myConnection);

			DataSet myDateSet = new DataSet();
    
			myCommand.Fill(myDateSet,"tbl广告");

			// DataKeys then holds each shown row's id by its position on the current page, which
			// is how dgnew_DeleteCommand finds the row to delete.
			dgnew.DataKeyField="id";

			dgnew.DataSource=myDateSet.Tables["tbl广告"];

			dgnew.DataBind();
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.dgnew.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgnew_PageIndexChanged);
			this.dgnew.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgnew_DeleteCommand);
			this.dgnew.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgnew_ItemDataBound);

		}
		#endregion

		private void dgnew_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			dgnew.CurrentPageIndex=e.NewPageIndex;

			datanew();//重新绑定新闻数据
		}


		private void dgnew_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Only data rows get these attributes, since header, footer and pager rows have no
			// delete link. The confirm is attached to the link in the sixth cell, and returning
			// false from it cancels the delete postback.
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem)
			{
				// The row's old colour is kept in the script variable c so that onmouseout can put
				// it back.
				e.Item.Attributes.Add("onmouseover","c=this.style.backgroundColor;this.style.backgroundColor='#eeeeff'");
				e.Item.Attributes.Add("onmouseout","this.style.backgroundColor=c;");

				((LinkButton)e.Item.Cells[5].Controls[0]).Attributes.Add("onclick","return confirm('真得要删除吗？')");       
			}
		}


		private void dgnew_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// ItemIndex counts from the top of the current page, which matches how DataKeys is
			// indexed after the last bind.
			string id=dgnew.DataKeys[e.Item.ItemIndex].ToString();//得到隐藏键的值
			
			SqlConnection myConnection= DB.createConn();
			
			SqlCommand myCommand=new SqlCommand("delete from  tbl广告 where id=@id",myConnection);
			myCommand.Parameters.AddWithValue("@id",id);

			// The connection is opened before the try block, so the finally block closes it even
			// if the delete throws.
			myConnection.Open();
			
			try
			{
				myCommand.ExecuteNonQuery();
			}
			finally
			{
				myConnection.Close();
			}
			// If the delete empties the last page, rebinding with that page index fails. For
			// example, removing the only row on page index 2 leaves two pages, so the catch block
			// steps back to index 1 and binds again. On page 0 the exception is swallowed and
			// nothing is rebound.
			try
			{
				datanew();
			}
			catch
			{
				if(dgnew.CurrentPageIndex>0)
				{
					dgnew.CurrentPageIndex-=1;
					datanew();
				}
			}
		}

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			datanew1();
		}

		void  datanew1()
		{
			
			SqlConnection myConnection= DB.createConn();

			// The keyword is passed as a parameter and wrapped in % signs, so it matches anywhere
			// in 备注. An empty box matches every row whose 备注 is not null.
			string SqlStr = "select * from tbl广告 where   备注 like '%' + @keyword + '%' ";

			SqlDataAdapter myCommand = new SqlDataAdapter(SqlStr,myConnection);
			myCommand.SelectCommand.Parameters.AddWithValue("@keyword",this.TextBox1.Text);

			DataSet myDateSet = new DataSet();
    
			myCommand.Fill(myDateSet,"tbl广告");

			dgnew.DataKeyField="id";

			dgnew.DataSource=myDateSet.Tables["tbl广告"];

			dgnew.DataBind();
		}

		/// <summary>
		/// Clears the keyword filter by binding the full table again.
		/// </summary>
		protected void Button2_Click(object sender, System.EventArgs e)
		{
			datanew();
		}

		protected void dgnew_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
	}
}
