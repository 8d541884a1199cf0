/*
 * Builds a two-level navigation menu as HTML table rows in sCate. Each row of 大类, ordered by iDesc
 * descending, becomes a row that links to myBBS.aspx with its id as Categoryid. Under it, each
 * tblClass row whose 大类 equals that name, ordered by ID descending, becomes a row that links with
 * subCategory. All links open in mainFrame.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using DDWCMS.biz.SysData;

namespace person.admin
{
    public partial class left1 : System.Web.UI.Page
    {
        /// <summary>
        /// Starts as null, which concatenation treats as empty, so the first append needs no setup.
        /// </summary>
        public string sCate;
        public string sHtml;
        protected void Page_Load(object sender, EventArgs e)
        {

            DB obj = new DB();
            string strSql = "select * from 大类 order by iDesc desc";
            foreach (DataRow rowA in obj.GetDs(strSql).Tables[0].Rows)
            {
                sCate += "\t          <tr>";
                //	大类
                sCate += "              <td height=22 align=center background=../image/button23_120.gif style=width: 119px> <a href=myBBS.aspx?Categoryid=" + rowA["id"].ToString() + " target=mainFrame><font face=宋体 style=font-size: 12px;";
                // Encoded so that markup characters in a name display as text.
                sCate += "                        text-decoration: none>" + HttpUtility.HtmlEncode(rowA["sName"].ToString()) + "</font></a></td>";
                sCate += "            </tr>";

                // Reassigning strSql does not disturb the outer loop, whose rows were already
                // fetched. Doubling apostrophes keeps a name such as a'b inside the literal as
                // a''b.
                strSql = "select * from tblClass where 大类='" + rowA["sName"].ToString().Replace("'", "''") + "' order by ID desc";
                //	子类
                foreach (DataRow rowB in obj.GetDs(strSql).Tables[0].Rows)
                {

                    sCate += "       <tr>";
                    sCate += "              <td height=22 align=center style=width: 119px><a href=myBBS.aspx?subCategory=" + rowB["id"].ToString() + " target=mainFrame><font face=宋体 style=font-size: 12px;";
                    sCate += "                        text-decoration: none>" + HttpUtility.HtmlEncode(rowB["名称"].ToString()) + "</font></a></td>";
                    sCate += "            </tr>";
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
