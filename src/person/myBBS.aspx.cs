namespace person
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;


	/// <summary>
	///	myBBS 的摘要说明。
	/// </summary>
	public class myBBS : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.DataGrid FavDataGrid;//用于显示用户发帖记录的数据表格头部
		protected DevCenter.SqlPager SqlPager1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
	
	
		public string sCid;
		public string sSubCid;
		
		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}

		
		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}
		
		/// <summary>
		/// Page_Load-装载数据表格
		/// </summary>
		/// <param name="sender">系统参数1，不用考虑</param>
		/// <param name="e">参数2，不要考虑</param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置初始化页的用户代码
			if(!IsPostBack)//只有在第一次装载页时规行下列代码
			{
				int iTmp;
				sCid=Request.Params["categoryid"];
				// Dropping a value that does not parse as an int keeps raw query text out of the
				// SQL that getData builds by concatenation, so only digit strings reach the WHERE
				// clauses.
				if(sCid!=null && !int.TryParse(sCid,out iTmp)) sCid=null;
				sSubCid=Request.Params["subCategory"];
				if(sSubCid!=null && !int.TryParse(sSubCid,out iTmp)) sSubCid=null;

				// A missing "kind" hides the button only for non-admins; a session without "admin"
				// counts as a non-admin.
				if(Session["kind"]==null && Convert.ToBoolean(Session["admin"])==false)
				{
					Button2.Visible=false;
				}			
				getData();
			}
		}
		/// <summary>
		/// getData-根据系统传过来的参数，生成sql语句，通过SqlPager来诉用户发帖的数据表格
		/// </summary>
		private void getData()
		{
			DB db = new DB();
			string mStr="Select * from [viwBBs]";//默认是取所有记录
			string str=null;
			if(sCid!=null) //查询某大类下的记录
			{
				str = "select * from 大类 where id=" + sCid;//如果有这个类别就查找出相应的记录集,通过这个记录集可以知道相应的大类名称
				Label1.Text = db.LookUp(str,"sname");
				Label2.Text="";
				// Inside a top-level category only, writing is disabled; a subcategory id is
				// needed to post.
				Button2.Enabled=false;
				mStr = mStr + " where CategroyID="+sCid;
			}

			// When both ids are present, the subcategory is added to the category's condition, and
			// these labels overwrite the category label set above.
			if(sSubCid != null) //如果传过来的参数不为空,参数为空的情况前面已经处理更上级折去了
			{		
				str = "select * from tblClass where id=" + sSubCid;//如果有这个类别就查找出相应的记录集,通过这个记录集可以知道相应的大类名称和子类名称
				Label1.Text = db.LookUp(str,"大类");
				Label2.Text = db.LookUp(str,"名称");
				mStr = mStr + (sCid!=null ? " and " : " where ") + "subCategoryid="+sSubCid;
			}
			// The redirect target travels in ToolTip, which view state keeps across the postback,
			// so Button2_Click can read it without recomputing.
			Button2.ToolTip="../myBBS_Add.aspx?subCategoryid="+sSubCid;

			MySqlPager sp = new MySqlPager();
			sp.setAttribute(this.SqlPager1,"FavDataGrid",mStr,"3000000-ID",20);//要显示的数据表格名称，SQL语句，记录编号所在的列号以及要写的自定义参数

		}

		protected void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(Button2.ToolTip);
		}
	}
}
