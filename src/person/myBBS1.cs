/*
 * Shows one forum post with its replies and a grid of ads. On the first GET, Page_Load reads the
 * post id from "id". getData then fills Label1 and Label2 from that post's row in viwbbs, adds 1
 * to its 访问次数 in tblBBS, and binds the viwHfBBs rows whose 回复ID equals the id to DataGrid1 through
 * SqlPager1. getAD binds tbl广告 to DataGrid2 through SqlPager2. Button2 redirects to the reply form
 * URL that getData left in its ToolTip.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace person
{
	/// <summary>
	/// myBBS 的摘要说明。
	/// </summary>
	public class myBBS1 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid2;
		protected DevCenter.SqlPager SqlPager2;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected DevCenter.SqlPager SqlPager1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		public string sCid,sSubCid;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.IsPostBack)
			{
				sCid=Request.Params["id"];
				getData();
				getAD();
				if(Session["kind"]==null)
				{
					Button2.Visible=false;
				}
			}
		}		
		private void getData()
		{
			DB db=new DB();
			string tmpSql="select * from [viwHfBBs]";
			string tmpSql2=null;
			int nId;
			// An id that is not an int becomes null, so no labels are filled and no count is
			// raised, and DataGrid1 lists every row of viwHfBBs.
			if(sCid!=null && !int.TryParse(sCid,out nId))
			{
				sCid=null;
			}
			if(sCid!=null)
			{
				tmpSql2="select * from viwbbs where id="+sCid;
				Label1.Text="发贴人:"+Server.HtmlEncode(Convert.ToString(db.LookUp(tmpSql2,"人员ID")));
				Label1.Text=Label1.Text+"<br><br>发贴时间:"+Server.HtmlEncode(Convert.ToString(db.LookUp(tmpSql2,"时间")));
				Label2.Text="发贴标题:"+Server.HtmlEncode(Convert.ToString(db.LookUp(tmpSql2,"标题")));
				Label2.Text=Label2.Text+"<br><br>"+Server.HtmlEncode(db.LookUp(tmpSql2,"内容"));
				tmpSql=tmpSql+" where 回复ID="+sCid;
			}
			if(sCid!=null)
			{
				db.ExeSql("update tblBBS set 访问次数=访问次数+1 where id="+sCid);
			}
			// With a null id the link ends in an empty "subCategoryid=".
			Button2.ToolTip="../hfmyBBS_Add.aspx?subCategoryid="+sCid;
			MySqlPager pg=new MySqlPager();
            pg.setAttribute(this.SqlPager1, "DataGrid1",tmpSql,"id", 20);
		}
		private void getAD()
		{
			string tmpSql="select 内容 from [tbl广告]";
			MySqlPager pg=new MySqlPager();
            pg.setAttribute(this.SqlPager2, "DataGrid2", tmpSql, "100000-id", 20);
		}

		protected void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(this.Button2.ToolTip);
		}

		protected void FavDataGrid_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}
	}
}
