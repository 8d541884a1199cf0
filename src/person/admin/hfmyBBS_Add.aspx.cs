/*
 * Adds, edits or deletes a tblBBS post. Without a did parameter it is an add form: the button
 * inserts the title, the content, the session user and the subCategoryid parameter, then redirects
 * to Admin/viwBBs.aspx. With did, the first load grants edit rights when any of four checks
 * passes, then shows the update and delete buttons and prefills the boxes; otherwise it redirects
 * back. The did is kept in view state for the update and delete clicks, which pass every id
 * through ToSqlId.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using person;
using person.admin;


namespace person.admin
{
	/// <summary>
	/// hfmyBBS_Add 的摘要说明。
	/// </summary>
	public class hfmyBBS_Add : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.Button btnew;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button1;
	
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		/// <summary>
		/// db1 is created for each page instance and is used for the lookups, the delete and the
		/// update.
		/// </summary>
		public DB db1= new DB();

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				string did;
				did=Request.Params["did"];
				bool canEdit=false;

				Button2.Visible=false;
				Button1.Visible=false;
				// Appending "" turns null into "", so a missing did and an empty did both take the
				// add path.
				if(did+""!="")
				{
					string authID=null;
					// Convert.ToBoolean returns false for a missing session key, so only a stored
					// true grants admin rights.
					if (Convert.ToBoolean(Session["admin"])) 
					{							
						canEdit=true;
					}
					// The post's author column is compared with the session user; the ToSqlId call
					// makes the spliced id an integer literal.
					authID= db1.LookUp("select * from tblbbs where id=" + ToSqlId(did) ,"人员ID");
					string sessionUser=(string)Session["User"];
					if(sessionUser!=null && authID==sessionUser)
					{
						canEdit=true;
					}
					string sessionCategory=(string)Session["Categoryid"];
					// This is a two-step lookup: the reply row gives 帖子Id, and that topic's
					// CategroyID in viwBBs is compared with the session category.
					string topicID=db1.LookUp("select * from 人员回复 where id=" + ToSqlId(did), "帖子Id");
					if (sessionCategory!=null && sessionCategory==db1.LookUp("select * from viwBBs where id=" + ToSqlId(topicID), "CategroyID"))
					{
						canEdit=true;
					}
					string sessionSubCategory=(string)Session["subCategoryid"];
					if (sessionSubCategory!=null && sessionSubCategory==db1.LookUp("select * from tblbbs where id=" + ToSqlId(did) , "回复ID"))
					{
						canEdit=true;
					}
					if (canEdit) 
					{
						// Even with edit rights, a non-admin with no kind in session is sent back.
						// Response.Redirect ends the response, so the buttons are never shown.
						if ((string)Session["kind"]==null && Convert.ToBoolean(Session["admin"])==false) 
						{
							GotoBackur();
						}
						// The id must survive into Button1_Click and Button2_Click, which run on
						// postbacks where only view state still holds it.
						ViewState["did"]=did;
						Button2.Visible=true;
						Button1.Visible=true;
						btnew.Visible=false;
						TextBox1.Text= db1.LookUp("select * from tblbbs where id=" + ToSqlId(did) , "标题");
						TextBox3.Text= db1.LookUp("select * from tblbbs where id=" + ToSqlId(did) , "内容");
					}
					else
					{
						GotoBackur();
					}
				}
				else
				{
					canEdit=false;
				}
				Label1.Text="标题";
				Label3.Text="内容";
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

		/// <summary>
		/// Parses the value as an int and returns its text. Null, non-numeric or overflowing input
		/// becomes "0"; for example, "12" gives "12", "12a" gives "0" and null gives "0".
		/// </summary>
		private static string ToSqlId(string value)
		{
			int id;
			int.TryParse(value, out id);
			return id.ToString();
		}

		protected void btnew_Click(object sender, System.EventArgs e)
		{
			addnew();		
		}

		private void addnew()
		{
			string biaoti=TextBox1.Text.Trim();
			string authID=(string)Session["User"];
			string neirong=TextBox3.Text.Trim();

			string huifuID = Request.Params["subCategoryid"];
			System.Data.SqlClient.SqlConnection conn=DB.createConn();
			conn.Open();
			String sql =  "Insert into  tblBBS(标题,人员ID,内容,回复ID) values (@biaoti, @authID, @neirong, @huifuID)";

			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(sql,conn);
			command.Parameters.AddWithValue("@biaoti", biaoti);
			// A missing session user or subCategoryid is stored as an empty string instead of
			// failing on a null parameter value.
			command.Parameters.AddWithValue("@authID", authID ?? "");
			command.Parameters.AddWithValue("@neirong", neirong);
			command.Parameters.AddWithValue("@huifuID", huifuID ?? "");
			try
			{
				command.ExecuteNonQuery();
			}
			finally
			{
				conn.Close();
			}
			// Redirect back
			Response.Redirect("Admin/viwBBs.aspx?id="+huifuID);
		}
		private void GotoBackur()
		{
			// The target comes from the current request's subCategoryid; when it is missing,
			// concatenation with null leaves the URL ending in id=.
			string parentCode= Request.Params["subCategoryid"];
			// Redirect back
			Response.Redirect("Admin/viwBBs.aspx?id=" + parentCode );
		}

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			string did;
			did=(string)ViewState["did"];
			// When view state holds no did, ToSqlId turns null into 0, so the statement targets ID
			// 0.
			string strSql= "delete tblbbs  where ID = " + ToSqlId(did);
			db1.ExeSql(strSql);
			GotoBackur();
		}

		protected void Button2_Click(object sender, System.EventArgs e)
		{
			//修改

			string biaoti=TextBox1.Text.Trim();
			// Doubling single quotes keeps the title and content inside the quoted literals of the
			// update text; for example, it's becomes it''s.
			biaoti=biaoti.Replace("'","''");
			string authID=(string)Session["User"];
			string neirong=TextBox3.Text.Trim();
			neirong=neirong.Replace("'","''");
			string did;
			did=(string)ViewState["did"];
			
			string strSql= "update tblbbs set 标题='" + biaoti + "',内容='"+ neirong +"' where id=" + ToSqlId(did);
			db1.ExeSql(strSql);
			GotoBackur();
		}
	}
}
