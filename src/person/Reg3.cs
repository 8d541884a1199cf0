/*
 * Shows and updates one member row of tblUser. On the first request Page_Load takes the id query
 * value, keeps it HTML-encoded in Label1 and copies the matching row's columns into the page
 * controls. If no row matches, it writes an error text and ends the response. Button1_Click later
 * reads the name back from Label1, picks one of two update statements depending on whether a
 * password is present, and writes all fields in one command. Button2_Click sends the browser back
 * to the referring page.
 */
namespace person {
    
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Data.SqlClient;
    
    
    public class Reg3 : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected System.Web.UI.WebControls.Label Label1;
        
        protected System.Web.UI.WebControls.Label lblID;
        
        protected System.Web.UI.WebControls.Label Label2;
        
        protected System.Web.UI.WebControls.Label txtUserName;
        
        protected System.Web.UI.WebControls.Label txtPsw;
        
        protected System.Web.UI.WebControls.Label txtWeight;
        
        protected System.Web.UI.WebControls.Label txtOld;
        
        protected System.Web.UI.WebControls.Label Label3;
        
        protected System.Web.UI.WebControls.Label TextBox1;
        
        protected System.Web.UI.WebControls.Label Label4;
        
        protected System.Web.UI.WebControls.Label TextBox2;
        
        protected System.Web.UI.WebControls.Label Label5;
        
        protected System.Web.UI.WebControls.Label TextBox3;
        
        protected System.Web.UI.WebControls.Label Label6;
        
        protected System.Web.UI.WebControls.Label TextBox4;
        
        protected System.Web.UI.WebControls.Label Label7;
        
        protected System.Web.UI.WebControls.Label TextBox5;
        
        protected System.Web.UI.WebControls.Label Label8;
        
        protected System.Web.UI.WebControls.Label TextBox6;
        
        protected System.Web.UI.WebControls.Label Label9;
        
        protected System.Web.UI.WebControls.Label TextBox7;
        
        protected System.Web.UI.WebControls.Label Label10;
        
        protected System.Web.UI.WebControls.Label TextBox8;
        
        protected System.Web.UI.WebControls.Label Label11;
        
        protected System.Web.UI.WebControls.Label TextBox9;
        
        protected System.Web.UI.WebControls.Label Label12;
        
        protected System.Web.UI.WebControls.Label TextBox10;
        
        protected System.Web.UI.WebControls.Label txtNode;
        
        protected System.Web.UI.WebControls.Button Button1;
        
        protected System.Web.UI.WebControls.Button Button2;

        protected System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// This is filled only on the first request and is null on a postback, which is why
        /// Button1_Click takes the user name from Label1 instead.
        /// </summary>
        public string newid;

        /// <summary>
        /// Typed wrappers over the context's profile and application instance; each cast throws
        /// InvalidCastException if the runtime type differs.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected new ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        protected void Button1_Click(object sender, EventArgs e) {
            SqlConnection conn = DB.createConn();
            conn.Open();
            // Only the user name is required here; an empty password is allowed and handled when
            // the statement is chosen.
            if (txtUserName.Text.Length == 0) {
                Response.Write("<script>alert(\'会员名称未填写\')</script>");
                conn.Close();
                return;
            }
            string upstr;
            string country = TextBox1.Text.Trim();
            string nation = TextBox2.Text.Trim();
            string political = TextBox3.Text.Trim();
            string married = TextBox4.Text.Trim();
            string school = TextBox5.Text.Trim();
            string education = TextBox6.Text.Trim();
            string major = TextBox7.Text.Trim();
            string phone = TextBox8.Text.Trim();
            string address = TextBox9.Text.Trim();
            string email = TextBox10.Text.Trim();
            string psw = txtPsw.Text;
            string contact = txtWeight.Text;
            string age = txtOld.Text;
            string description = txtNode.Text;
            // With an empty password the second statement omits Psw=@psw, so the stored password
            // stays unchanged. The @psw parameter is still added below, but that statement does
            // not reference it.
            if (psw != "") {
                upstr = "Update tblUser set    国家=@t,民族=@q,政治面貌=@w,婚否=@e1,毕业院校=@a,学历=@sss,专业=@sss2,电话=@sj,家庭地址=@addr,email=@mail,Psw=@psw,联系方式=@weight,年龄=@old,备注=@description where UserName=@userName";
            }
            else {
                upstr = "Update tblUser set   国家=@t,民族=@q,政治面貌=@w,婚否=@e1,毕业院校=@a,学历=@sss,专业=@sss2,电话=@sj,家庭地址=@addr,email=@mail, 联系方式=@weight,年龄=@old,备注=@description where UserName=@userName";
            }
            SqlCommand sqlupd = new SqlCommand(upstr, conn);
            sqlupd.Parameters.AddWithValue("@t", country);
            sqlupd.Parameters.AddWithValue("@q", nation);
            sqlupd.Parameters.AddWithValue("@w", political);
            sqlupd.Parameters.AddWithValue("@e1", married);
            sqlupd.Parameters.AddWithValue("@a", school);
            sqlupd.Parameters.AddWithValue("@sss", education);
            sqlupd.Parameters.AddWithValue("@sss2", major);
            sqlupd.Parameters.AddWithValue("@sj", phone);
            sqlupd.Parameters.AddWithValue("@addr", address);
            sqlupd.Parameters.AddWithValue("@mail", email);
            sqlupd.Parameters.AddWithValue("@psw", psw);
            sqlupd.Parameters.AddWithValue("@weight", contact);
            sqlupd.Parameters.AddWithValue("@old", age);
            sqlupd.Parameters.AddWithValue("@description", description);
            // Label1 holds the id HTML-encoded by Page_Load, so a&b is kept as a&amp;b, and
            // decoding it gives back the raw name used in the where clause.
            sqlupd.Parameters.AddWithValue("@userName", Server.HtmlDecode(Label1.Text));
            // The finally block closes the connection even if the update throws, and the success
            // alert is written only when no exception occurs.
            try {
                sqlupd.ExecuteNonQuery();
            }
            finally {
                conn.Close();
            }
            Response.Write("<script>alert(\'修改成功\')</script>");
        }
        
        protected void Page_Load(object sender, EventArgs e) {
            // Loading runs only on the first request, so a postback keeps the control values from
            // view state instead of reloading them from the database.
            if (!IsPostBack) {
                newid = this.Request.Params["id"];
                Label1.Text = Server.HtmlEncode(newid);
                Label3.Text = "国家";
                Label4.Text = "民族";
                Label5.Text = "政治面貌";
                Label6.Text = "婚否";
                Label7.Text = "毕业院校";
                Label8.Text = "学历";
                Label9.Text = "专业";
                Label10.Text = "电话";
                Label11.Text = "家庭地址";
                Label12.Text = "email";
                SqlConnection conn = DB.createConn();
                conn.Open();
                SqlCommand cmd = new SqlCommand("select * from tblUser where UserName=@userName", conn);
                // A missing id becomes an empty string, which matches a row only if a user has an
                // empty name, so it usually leads to the error branch.
                cmd.Parameters.AddWithValue("@userName", newid ?? string.Empty);

                SqlDataReader myReader = cmd.ExecuteReader();
                if (myReader.Read()) {
                    txtUserName.Text = myReader["UserName"].ToString();
                    txtPsw.Text = myReader["Psw"].ToString();
                    txtNode.Text = myReader["备注"].ToString();
                    txtWeight.Text = myReader["联系方式"].ToString();
                    txtOld.Text = myReader["年龄"].ToString();
                    // Each column named in these lookups must exist in tblUser, because the reader
                    // indexer throws IndexOutOfRangeException for an unknown column name.
                    Label2.Text = myReader["主要语言"].ToString();
                    // The label's existing text is kept, and the member subtype is appended to it.
                    lblID.Text = lblID.Text + "会员子类:   " + myReader["会员子类"].ToString();
                    TextBox1.Text = myReader["国家"].ToString();
                    TextBox2.Text = myReader["民族"].ToString();
                    TextBox3.Text = myReader["政治面貌"].ToString();
                    TextBox4.Text = myReader["婚否"].ToString();
                    TextBox5.Text = myReader["毕业院校"].ToString();
                    TextBox6.Text = myReader["学历"].ToString();
                    TextBox7.Text = myReader["专业"].ToString();
                    TextBox8.Text = myReader["电话"].ToString();
                    TextBox9.Text = myReader["家庭地址"].ToString();
                    TextBox10.Text = myReader["email"].ToString();
                    // The session value is compared as text, so only a value whose string form is
                    // exactly "True" skips enabling txtWeight, while a missing value converts to
                    // an empty string and enables it.
                    if (Convert.ToString(Session["admin"]) != "True") {
                        txtWeight.Enabled = true;
                    }
                    myReader.Close();
                }
                else {
                    myReader.Close();
                    conn.Close();
                    Response.Write("对不起参数有误");
                    // Response.End stops the page by throwing ThreadAbortException, so the Close
                    // call after this branch does not run in this case; the connection is already
                    // closed above.
                    Response.End();
                }

                // This line is reached only after a row was read, and it closes the connection on
                // that path.
                conn.Close();
            }
        }
        
        protected void Button2_Click(object sender, EventArgs e) {
            // Redirects to the Referer header value with surrounding spaces trimmed.
            Response.Redirect(Request.ServerVariables["HTTP_REFERER"].Trim());
        }
    }
}
