namespace person.admin
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Info_Bmzd 的摘要说明。
	/// </summary>
	public class Info_Bmzd : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label lbl_noResult;
		protected System.Web.UI.WebControls.Label lbl_count;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.TextBox txtRate;
		protected System.Web.UI.WebControls.Button AddButton;
		protected System.Web.UI.WebControls.Button EditButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		string ProvinceName;

		SqlCommand objCommand;
		SqlDataReader objReader;
		string strSQL;
		SqlConnection objConnection;
		
		void Page_Load(Object Sender, EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				BindDataGrid();
			}
		}

		private void BindDataGrid()
		{
			//以dataset为数据源								
			string sqlText1 = "select * from bmzd";
			SqlConnection myConnection1 =DB.createConn();
			SqlDataAdapter myAdapter1 = new SqlDataAdapter(sqlText1, myConnection1);
			DataSet ds1 = new DataSet();
			myAdapter1.Fill(ds1);
			DataGrid1.DataSource = ds1.Tables[0].DefaultView;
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
		}
		#endregion
		protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			BindDataGrid();
		}
		protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
			{
				e.Item.Attributes.Add("onmouseover", "c=this.style.backgroundColor;this.style.backgroundColor='#eeeeff'");
				e.Item.Attributes.Add("onmouseout", "this.style.backgroundColor=c;");
				((LinkButton) e.Item.Cells[e.Item.Cells.Count - 1].Controls[0]).Attributes.Add("onclick", "return confirm('真的要删除吗?')");
			}
		}

		string city;
		string Name;
		string iDesc;

		protected void AddButton_Click(object sender, System.EventArgs e)
		{
			Name= txtTitle.Text.Trim();
			iDesc = txtRate.Text.Trim();
			txtRate.Text="";
			txtTitle.Text="";
			String sqlText = "insert into bmzd (sName,iDesc) values(@sName,@iDesc)";
			SqlConnection myConnection =DB.createConn();
			SqlCommand myCommand = new SqlCommand(sqlText, myConnection);
			myCommand.Parameters.Add(new SqlParameter("@sName", SqlDbType.VarChar,30));
			myCommand.Parameters["@sName"].Value =Name;
			myCommand.Parameters.Add(new SqlParameter("@iDesc", SqlDbType.VarChar,30));
			myCommand.Parameters["@iDesc"].Value = iDesc;



			try 
			{
				myCommand.Connection.Open();
				myCommand.ExecuteNonQuery();
				myCommand.Connection.Close();
				Response.Write("<script language='javascript'>alert('网站部门已经添加成功!');</script>"); 
				BindDataGrid();
			}
			catch (Exception eq) 
			{
				Response.Write(eq.ToString());
			}
		}

		public int Insert(string en,string cn,string sort)
		{

			strSQL="INSERT INTO bmzd(";
			strSQL+="sName,iDesc";
			strSQL+=")values(";
			strSQL+="@sName1,@iDesc1";
			strSQL+=")";
			objCommand = new SqlCommand(strSQL,objConnection);
			objCommand.Parameters.Add(new SqlParameter("@sName1",SqlDbType.VarChar,50)).Value = cn;
			objCommand.Parameters.Add(new SqlParameter("@iDesc1",SqlDbType.Int)).Value=sort;
			return objCommand.ExecuteNonQuery();


		}


		protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
		{
			String sId = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
			SqlConnection myConnection =DB.createConn();
			String sqlText = "delete from  bmzd where id="+Convert.ToInt32(sId);
			SqlCommand myCommand = new SqlCommand(sqlText, myConnection);
			myCommand.Connection.Open();
			myCommand.ExecuteNonQuery();
			myCommand.Connection.Close();
			BindDataGrid();
		}

		protected void EditButton_Click(object sender, System.EventArgs e)
		{

			String sqlText = "update bmzd set  sName=@sName,iDesc=@iDesc where id="+id+"";
			SqlConnection myConnection =DB.createConn();
			SqlCommand myCommand = new SqlCommand(sqlText, myConnection);
			myCommand.Connection.Open();
			myCommand.Parameters.Add(new SqlParameter("@sName", SqlDbType.VarChar,30));
			myCommand.Parameters["@sName"].Value =txtTitle.Text;
			myCommand.Parameters.Add(new SqlParameter("@iDesc", SqlDbType.VarChar,30));
			myCommand.Parameters["@iDesc"].Value = txtRate.Text;
			myCommand.ExecuteNonQuery();
			myCommand.Connection.Close();
			AddButton.Visible=true;
			EditButton.Visible=false;
			BindDataGrid();
		}

		int id;

	}
}
