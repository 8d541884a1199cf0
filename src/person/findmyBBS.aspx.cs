/*
 * Shows every post from the viwBBs view in a grid paged by SqlPager1, and filters that list by
 * title or by author ID. The first GET loads the full list. Button1 rebuilds the query with a LIKE
 * filter, and Button2 goes back to the full list. Both paths hand the query to
 * MySqlPager.setAttribute along with the grid ID "FavDataGrid" and the same "-ID" and 50
 * arguments.
 */
namespace person {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    public class findmyBBS : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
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

        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        protected void Page_Load(object sender, System.EventArgs e) {
            // getData runs only on the first request, so postbacks do not reset the list to the
            // full list before the button handlers run.
            if (!IsPostBack)
               getData();
        }

        void getData() {
            string strSelect="select * from [viwBBs]";
            MySqlPager pager=new MySqlPager();
            pager.setAttribute(SqlPager1,"FavDataGrid",  strSelect, "-ID", 50) ;
        }
        protected void Button1_Click(object sender, System.EventArgs e) {
            string strSelect="select * from [viwBBs]";
            string str=TextBox1.Text;
            // An empty box becomes "%", so the pattern is '%%%', which matches every non-null
            // value of the chosen column. Typing abc gives where 标题 like '%abc%'.
            if (TextBox1.Text=="")
               str="%";
            // Each single quote is doubled so the text stays one SQL literal: O'Neil becomes
            // '%O''Neil%'.
            str=str.Replace("'","''");
            // The two radio buttons share GroupName "2", so at most one is checked. If neither is
            // checked, no where clause is added.
            if (RadioButton1.Checked)
                strSelect+= " where 标题 like '%"+str+"%'";
            if (RadioButton2.Checked)
               strSelect+=" where 人员ID like '%"+str+"%'";

            MySqlPager pager=new MySqlPager();
            pager.setAttribute(SqlPager1,"FavDataGrid",  strSelect, "-ID", 50) ;
        }

        /// <summary>
        /// Reloads the full list through getData. TextBox1 keeps whatever text it had.
        /// </summary>
        protected void Button2_Click(object sender, System.EventArgs e) {

              getData();
        }

        }
}
