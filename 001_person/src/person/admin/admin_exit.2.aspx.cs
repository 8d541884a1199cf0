namespace person.admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;


    public partial class admin_exit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Session["OurUsers"] = null;
            Session["HyDm"] = null;
            Response.Write("<script language=javascript >window.top.navigate('adminLogin.aspx')</script>");
        }
    }
}
