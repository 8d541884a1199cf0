/*
 * Lists forum posts from the viwBBs view in FavDataGrid through SqlPager1. The first load and
 * Button2 show every row. Button1 narrows the same query by 标题 or by 人员ID, depending on the
 * checked radio button, and hands it to a new MySqlPager with the same arguments.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace person
{
	/// <summary>
	/// hotBBS 的摘要说明。
	/// </summary>
	public class hotBBS : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.RadioButton RadioButton1;
		protected System.Web.UI.WebControls.RadioButton RadioButton2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.DataGrid FavDataGrid;
		protected DevCenter.SqlPager SqlPager1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		public string sCid;
		public string sSubCid;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{         
				getData();
			}

			
		}

		private void getData()
        {
			
			string sql;
			sql="select * from [viwBBs]";

			MySqlPager myPager=new MySqlPager();

			myPager.setAttribute(SqlPager1,"FavDataGrid",sql,"-hfCount",50);


        }

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			string sql;
			sql="select * from [viwBBs]";
			string txt;

			// Single quotes are doubled before the text goes into the LIKE literal; an empty box
			// becomes %, giving %%%, which matches every non-null value.
			txt=TextBox1.Text.Replace("'","''");
			if(TextBox1.Text=="")
				txt="%";

			if(RadioButton1.Checked)
			{
				sql+=" where 标题 like '%"+txt+"%'";
			}

			// If neither radio button is checked, no filter is added and every row is listed.
			if(RadioButton2.Checked)
			{
				sql+=" where 人员ID like '%"+txt+"%'";
			}

			MySqlPager myPager=new MySqlPager();

			myPager.setAttribute(SqlPager1,"FavDataGrid",sql,"-hfCount",50);
		}

		protected void Button2_Click(object sender, System.EventArgs e)
		{
			getData();
		}

	}
}
