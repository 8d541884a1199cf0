/*
 * Builds the side menu's HTML rows into sCate on every request. For each row of 大类, sorted by
 * iDesc descending, it adds one row linking to myBBS.aspx?Categoryid. After that come one row per
 * tblClass entry whose 大类 equals that category's sName, each linking to myBBS.aspx?subCategory.
 * The page's render method writes sCate out later in the same request.
 */
namespace person.admin {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    public class fuleft : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        public string sCate;
        public string sHtml;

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
            DB myConnection=new DB();
            string sql="select * from 大类 order by iDesc desc";
            // Runs one extra query per category, so 10 categories means 11 queries. sCate starts
            // out null, and string concatenation treats null as empty.
            foreach (System.Data.DataRow row in myConnection.GetDs(sql).Tables[0].Rows) {
                sCate+="	          <tr>";							  
								sCate=sCate+"              <td height=22 align=center background=../image/button23_120.gif style=width: 119px> <a href=myBBS.aspx?Categoryid="+row["id"].ToString()+" target=mainFrame><font face=宋体 style=font-size: 12px;";
								// Only the visible names are HTML-encoded. The id values go into
								// the links as plain strings.
								sCate=sCate+"                        text-decoration: none>"+HttpUtility.HtmlEncode(row["sName"].ToString())+"</font></a></td>";
								sCate+="            </tr>";
                // Subcategories are matched by category name, not by id. Doubling quotes turns a
                // name like Tom's into 'Tom''s'.
                sql="select * from tblClass where 大类='"+row["sName"].ToString().Replace("'","''")+"' order by ID desc";
                foreach (System.Data.DataRow rows in myConnection.GetDs(sql).Tables[0].Rows) {
                    sCate+="       <tr>";							  
								    sCate=sCate+"              <td height=22 align=center style=width: 119px><a href=myBBS.aspx?subCategory="+rows["id"].ToString()+" target=mainFrame><font face=宋体 style=font-size: 12px;";
								    sCate=sCate+"                        text-decoration: none>"+HttpUtility.HtmlEncode(rows["名称"].ToString())+"</font></a></td>";
								    sCate+="            </tr>";

                }
            }
        }

        protected override void OnInit(System.EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent() {
        }
    }
}
