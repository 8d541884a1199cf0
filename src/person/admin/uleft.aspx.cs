/*
 * Builds the admin menu's left-hand category list as HTML table rows. Page_Load reads every
 * category from 大类 by iDesc descending and, for each one, queries tblClass for its subcategories.
 * It appends the category's row and then its subcategory rows to the public field sCate, so
 * subcategories appear directly under their parent.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace person.admin
{
	/// <summary>
	/// uleft 的摘要说明。
	/// </summary>
	public class uleft : System.Web.UI.Page
	{
		/// <summary>
		/// sCate starts as null, which string += treats as empty; with no categories it stays null.
		/// </summary>
		public string sCate,sHtml;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			DB mySqlDB=new DB();

			string sql="select * from 大类 order by iDesc desc";
			
		    string id;

			
			foreach (DataRow dr in mySqlDB.GetDs(sql).Tables[0].Rows)
			{
				sCate+="\t          <tr>";
                sCate+="              <td height=22 align=center background=../image/button23_120.gif style=width: 119px> <a href=myBBS.aspx?Categoryid="+dr["id"].ToString()+" target=mainFrame><font face=宋体 style=font-size: 12px;";
                sCate+="                        text-decoration: none>"+HttpUtility.HtmlEncode(dr["sName"].ToString())+"</font></a></td>";
				sCate+="            </tr>";


				// The category id is kept so that each subcategory link also carries its parent as
				// Category.
				id=dr["id"].ToString(); 

				// Subcategories are matched by category name, not id; doubling single quotes keeps
				// a name such as A'B inside the SQL literal.
				sql="select * from tblClass where 大类='"+dr["sName"].ToString().Replace("'","''")+"' order by ID desc";

				foreach (DataRow dr1 in mySqlDB.GetDs(sql).Tables[0].Rows)
				{
					sCate+="       <tr>";
					sCate+="              <td height=22 align=center style=width: 119px><a href=myBBS.aspx?subCategory="+dr1["id"].ToString()+"&Category="+id+" target=mainFrame><font face=宋体 style=font-size: 12px;";
					sCate+="                        text-decoration: none>"+HttpUtility.HtmlEncode(dr1["名称"].ToString())+"</font></a></td>";
					sCate+="            </tr>";
				}


			}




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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion
	}
}
