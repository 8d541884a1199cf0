/*
 * Holds the second half of the Info_Bmzd page. It contains a grid binder that loads every bmzd row
 * and shows either the empty label or the row count. It also contains an Insert that adds one bmzd
 * row from a name and an integer sort value. It shares DataGrid1 and the labels with the partial
 * declared alongside, and keeps Insert's command, connection and SQL text in instance fields.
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
	///		Info_Bmzd 的摘要说明。
	/// </summary>
	public partial class Info_Bmzd : System.Web.UI.Page
	{
		string ProvinceName;

		SqlCommand objCommand;
		SqlDataReader objReader;
		string strSQL;
		SqlConnection objConnection;
		
		private void BindDataGrid()
		{
			//以dataset为数据源								
			string sqlText1 = "select * from bmzd";
			SqlConnection myConnection1 =DB.createConn();
			SqlDataAdapter myAdapter1 = new SqlDataAdapter(sqlText1, myConnection1);
			DataSet ds1 = new DataSet();
			// Fill opens and closes the connection itself when it finds it closed, so no explicit
			// Open is needed here.
			myAdapter1.Fill(ds1);
			DataGrid1.DataSource = ds1.Tables[0].DefaultView;
			DataGrid1.DataKeyField="id";
			DataGrid1.DataBind();
			// Items holds only the rows rendered on the current page when paging is on, so with
			// paging the count is the page's row count.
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
		string city;
		string Name;
		string iDesc;

		/// <summary>
		/// cn fills sName as VarChar(50) and sort fills iDesc typed Int, so sort must be integer
		/// text such as "3". Text like "abc" fails when the command executes. The return value is
		/// the affected row count, normally 1.
		/// </summary>
		public int Insert(string en,string cn,string sort)
		{

			strSQL="INSERT INTO bmzd(";
			strSQL+="sName,iDesc";
			strSQL+=")values(";
			strSQL+="@sName1,@iDesc1";
			strSQL+=")";
			objConnection = DB.createConn();
			objCommand = new SqlCommand(strSQL,objConnection);
			objCommand.Parameters.Add(new SqlParameter("@sName1",SqlDbType.VarChar,50)).Value = cn;
			objCommand.Parameters.Add(new SqlParameter("@iDesc1",SqlDbType.Int)).Value=sort;
			objConnection.Open();
			try
			{
				return objCommand.ExecuteNonQuery();
			}
			finally
			{
				// The connection closes even when the insert throws, and the exception still
				// reaches the caller.
				objConnection.Close();
			}


		}


		int id;

	}
}
