/*
 * Lists entries returned by the SQL function fn_SplitContent, given the page's Files folder and
 * the grid's pager button count, and shows each entry's numeric sClass as a category label. On
 * first load it fills the category dropdown and the full grid. One button filters by category and
 * a name fragment, and the other reloads the full list. Data rows get a mouse-hover highlight.
 */
namespace person.admin
{
	using System;
	using System.Data;
	using System.Web;
    using System.Data.SqlClient;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public partial class Class_Manage : System.Web.UI.Page
	{

		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile;}
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}


		private void Page_Load(object sender, System.EventArgs e)
		{
			// Rebinding only on the first request keeps the user's dropdown choice, because
			// BindDpl clears and rebuilds the items.
			if(!IsPostBack)
			{
				//默认为名称查询
				RadioButton1.Checked =true;
				BindDpl();
				BindGrid();
			}
		}

		private void BindGrid()//显示列表
		{
			SqlConnection myConnection = DB.createConn();
			// The CASE gives sClass 0–4 the same labels that BindDpl uses, and any other code
			// gives NULL in 大类. Rows are sorted by 人数, highest first.
			string mysql = "select s.id,s.名称, case when s.sClass=0 then '会议记录' when s.sClass=1 then '会议材料' when s.sClass=2 then '会议决定' when s.sClass=3 then '字' when s.sClass=4 then '电话通知纪要' end as 大类 from dbo.fn_SplitContent(@path,@count) as s order by s.人数 desc";

			SqlDataAdapter thisAdapter = new SqlDataAdapter(mysql,myConnection);
			// For a page in admin, this passes the path of admin\Files.
			thisAdapter.SelectCommand.Parameters.AddWithValue("@path", Server.MapPath(".")+"\\Files");
			thisAdapter.SelectCommand.Parameters.AddWithValue("@count", dgnew.PagerStyle.PageButtonCount);
			DataSet thisDataSet = new DataSet();
			thisAdapter.Fill(thisDataSet,"aa");
			dgnew.DataSource = thisDataSet.Tables["aa"];
			dgnew.DataBind();
		}

		private void BindDpl()
		{
			dplKind.Items.Clear();
			// The values 0–4 must match the sClass codes tested in both queries.
			dplKind.Items.Add(new ListItem("会议记录","0"));
			dplKind.Items.Add( new ListItem("会议材料","1"));
			dplKind.Items.Add( new ListItem("会议决定","2"));
			dplKind.Items.Add( new ListItem("字","3"));
			dplKind.Items.Add( new ListItem("电话通知纪要","4"));
		}


		protected void Button1_Click(object sender, System.EventArgs e)
		{
			// Blank or whitespace-only input does nothing, so the grid keeps its current rows.
			if(TextBox1.Text.Trim() != "")
			{
				// There is no ORDER BY here, so row order is not set. A % or _ typed into the name
				// acts as a LIKE wildcard.
				string mysql="select s.id,s.名称, case when s.sClass=0 then '会议记录' when s.sClass=1 then '会议材料' when s.sClass=2 then '会议决定' when s.sClass=3 then '字' when s.sClass=4 then '电话通知纪要' end as 大类 from fn_SplitContent(@path,@count) as s where s.sClass=@kind and  s.名称 like '%'+@name+'%'";
	
				SqlConnection myConnection = DB.createConn();
				SqlDataAdapter thisAdapter = new SqlDataAdapter(mysql,myConnection);
				thisAdapter.SelectCommand.Parameters.AddWithValue("@path", Server.MapPath(".")+"\\Files");
				thisAdapter.SelectCommand.Parameters.AddWithValue("@count", dgnew.PagerStyle.PageButtonCount);
				thisAdapter.SelectCommand.Parameters.AddWithValue("@kind", dplKind.SelectedValue);
				thisAdapter.SelectCommand.Parameters.AddWithValue("@name", TextBox1.Text.Trim());
				DataSet thisDataSet = new DataSet();
				thisAdapter.Fill(thisDataSet,"aaaa");
				
				dgnew.DataSource = thisDataSet.Tables["aaaa"];
				dgnew.DataBind();
			}
		}

		protected void Button2_Click(object sender, System.EventArgs e)
		{
			// Clears the filter effect by reloading every row.
			BindGrid();
		}

		protected void dgnew_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		#region  Datagird 隔行换色

		private void dgnew_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			//Datagird 隔行换色
			if((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
			{			
				// 在鼠标悬停时切换背景色   
				e.Item.Attributes.Add("onmouseover", "c=this.style.backgroundColor;this.style.backgroundColor='#eeeeff'"); 
                //在鼠标离开是恢复背景色    
                e.Item.Attributes.Add("onmouseout", "this.style.backgroundColor=c;");
			}
		}
		#endregion
	}
}
