/*
 * Adds, edits and deletes posts in tblbbs. With no "did" in the request the page shows the add
 * form. With "did", Page_Load grants editing if the session marks the user as admin, as the post's
 * author, or as owning the post's category or subcategory. The session values come from the login
 * page. When editing is allowed, the post id is stored in ViewState, the edit and delete buttons
 * are shown, and the add button is hidden. Every action and every refusal ends in GotoBackur,
 * which redirects back to Admin/myBBS.aspx.
 */
namespace person.admin
{
	using System;
	using System.Data.SqlClient;

	public class myBBS_Add : System.Web.UI.Page
	{
		/// <summary>
		/// db1 serves the LookUp and ExeSql calls, while the insert uses a parameterised command on
		/// DB.createConn.
		/// </summary>
		public DB db1 = new DB();

		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox TextBox1;		
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.Button btnew;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack) 
			{

				string id=Request.Params["did"];
				bool canEdit=false;
				Button2.Visible=false;
				Button1.Visible=false;
				// Appending "" turns a null into "", so a missing did and an empty did both take
				// the add path.
				if ((id+"")!="")
				{
					string authorstring=null;
					if (Convert.ToBoolean(Session["admin"])) 
						canEdit=true;   
					authorstring=db1.LookUp("select * from tblbbs where id=" + NumericId(id),"人员ID");
					if (authorstring==(string)Session["User"])
						canEdit=true;   
					// The extra non-empty test stops an empty session Categoryid from granting
					// access when the looked-up value is also empty. The same applies to
					// subCategoryid below.
					if (((string)Session["Categoryid"]==db1.LookUp("select * from viwBBs where id=" + NumericId(id),"CategroyID"))&&((string)Session["Categoryid"]+"" !=""))
						canEdit=true;   
					if (((string)Session["subCategoryid"]==db1.LookUp("select * from tblbbs where id=" + NumericId(id),"类别ID"))&&((string)Session["subCategoryid"]+"" !=""))
						canEdit=true;   
					
					if (canEdit)
					{
						// Even when canEdit is true, a user who is not an admin and has no kind in
						// the session is sent back.
						if (((string)Session["kind"]==null)&&(Convert.ToBoolean(Session["admin"])==false))
							GotoBackur();
						// Button1_Click and Button2_Click read the post id from ViewState, not
						// from the request.
						ViewState["did"]=id;
						Button2.Visible=true;
						Button1.Visible=true;				
						btnew.Visible=false;		
						TextBox1.Text=db1.LookUp("select * from tblbbs where id=" + NumericId(id),"标题");
						TextBox3.Text=db1.LookUp("select * from tblbbs where id=" + NumericId(id),"内容");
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
					
				Label1.Text = "标题";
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion

		/// <summary>
		/// Any text that int.TryParse rejects leaves number at 0. For example, "12" gives "12", "
		/// 7" gives "7", and both "abc" and "99999999999" give "0". The result is therefore always
		/// digits that are safe to append to SQL.
		/// </summary>
		private static string NumericId(string value)
		{
			int number;
			int.TryParse(value, out number);
			return number.ToString();
		}

		protected void btnew_Click(object sender, System.EventArgs e)
		{
			addnew();
		}
		private void addnew()
		{		
			string title=TextBox1.Text.Trim();
			string author = (string)Session["User"];
			string content=TextBox3.Text.Trim();
			// Appending "" to author and subCategory sends an empty string rather than a null
			// value.
			string subCategory = Request.Params["subCategoryid"];
			SqlConnection myConnection= DB.createConn();

			// The connection is opened before the try block, so the finally block closes it even
			// if the insert fails.
			myConnection.Open();
			string sqlstr="Insert into  tblBBS(标题,人员ID,内容,类别ID) values (@title, @author, @content, @subCategory)";		
			SqlCommand myCommand=new SqlCommand(sqlstr,myConnection);
			myCommand.Parameters.AddWithValue("@title",title);
			myCommand.Parameters.AddWithValue("@author",author+"");
			myCommand.Parameters.AddWithValue("@content",content);
			myCommand.Parameters.AddWithValue("@subCategory",subCategory+"");

			try
			{
				myCommand.ExecuteNonQuery();
			}
			finally
			{
				myConnection.Close();
			}
			Response.Redirect("Admin/myBBS.aspx?subCategory="+subCategory); 

		}

		/// <summary>
		/// Response.Redirect ends the response, so the subCategory redirect runs only when
		/// Categoryid is missing or empty.
		/// </summary>
		private void GotoBackur()//没有权限执行，返回
		{
			string Categoryid=Request.Params["Categoryid"];
			if ((Categoryid + "")!="")
		
				Response.Redirect("Admin/myBBS.aspx?Categoryid="+Categoryid);

			string subCategoryid=Request.Params["subCategoryid"];
			Response.Redirect("Admin/myBBS.aspx?subCategory="+subCategoryid); 

		}
		/// <summary>
		/// Deletes the post together with every row whose 回复ID is that post's id.
		/// </summary>
		protected void Button1_Click(object sender, System.EventArgs e)
		{
			string postId=NumericId((string)ViewState["did"]);
			string sqlstr="delete tblbbs  where 回复ID = "+ postId+"or id="+postId;
			db1.ExeSql(sqlstr);
			GotoBackur();
		}

		protected void Button2_Click(object sender, System.EventArgs e)
		{
			string title=TextBox1.Text.Trim();
			string author=(string)Session["User"];			
			string content=TextBox3.Text.Trim();

			// If you are passing the content string as SQL Values then
			// you need to replace each sigle quote (') with two single quotes ('') 
			// otherwise your insert statement will fail to execute
			content=content.Replace("'","''");
			title=title.Replace("'","''");
			

			// If the id is missing from ViewState, NumericId gives "0".
			string postId=NumericId((string)ViewState["did"]);
			string sqlstr="update tblbbs set 标题='"+title+"',内容='"+content+"' where id="+postId;
			db1.ExeSql(sqlstr);			
			GotoBackur();
		}
	}
}
