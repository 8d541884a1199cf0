/*
 * Picks the left-menu page for the current session and publishes it in slinK. Admins get
 * left.aspx, sessions with a kind value get uleft.aspx, and all others get fuleft.aspx.
 */
namespace person.admin
{
	using System;
	using System.Web;
	using System.Web.SessionState;

	public partial class manage : System.Web.UI.Page
	{
		public string slinK;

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

		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Convert.ToBoolean returns false for a missing key, so an absent admin flag counts as
			// non-admin; a stored string other than true or false throws FormatException.
			if(Convert.ToBoolean(Session["admin"]))
			{
				slinK="left.aspx";
			}
			else
			{
				if(Session["kind"]!=null)
				{
					slinK="uleft.aspx";
				}
				else
				{
					slinK="fuleft.aspx";
				}
			}
		}
	}
}
