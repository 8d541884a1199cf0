/*
 * Lets a user, or an admin, edit a tblUser record chosen by user name. The first load takes id
 * from the request and rejects it unless it equals the session user or the session is admin. It
 * then reads the matching row into the boxes and keeps the HTML-encoded name in Label1. The save
 * click decodes the name from Label1 and updates the profile columns by parameter, including Psw
 * only when the password box is non-empty. Button2 returns to the referring page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace person
{
    /// <summary>
    /// This page class backs the user edit form; its controls are bound by name from the markup.
    /// </summary>
    public class Reg2 : System.Web.UI.Page
    {
        protected Label Label1;
        protected Label lblID;
        protected TextBox txtUserName;
        protected TextBox txtPsw;
        protected TextBox txtWeight;
        protected TextBox txtOld;
        protected Label Label3;
        protected TextBox TextBox1;
        protected Label Label4;
        protected TextBox TextBox2;
        protected Label Label5;
        protected TextBox TextBox3;
        protected Label Label6;
        protected TextBox TextBox4;
        protected Label Label7;
        protected TextBox TextBox5;
        protected Label Label8;
        protected TextBox TextBox6;
        protected Label Label9;
        protected TextBox TextBox7;
        protected Label Label10;
        protected TextBox TextBox8;
        protected Label Label11;
        protected TextBox TextBox9;
        protected Label Label12;
        protected TextBox TextBox10;
        protected TextBox txtNode;
        protected Button Button1;
        protected Button Button2;
        protected HtmlForm form1;

        /// <summary>
        /// newid holds a value only during the first-load request; postbacks identify the user
        /// through Label1 instead.
        /// </summary>
        public string newid;

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The connection is opened before validation, so the early-return branch must close it
            // itself.
            SqlConnection conn = DB.createConn();
            conn.Open();
            // Only emptiness is checked; a name of spaces has non-zero length and passes.
            if (txtUserName.Text.ToString().Length == 0)
            {
                Response.Write("<script>alert('会员名称未填写')</script>");
                conn.Close();
                return;
            }




            string UserName, Psw, Age, Note, Contact;

            string country = TextBox1.Text.Trim();  //国家
            string nation = TextBox2.Text.Trim(); //民族
            string political = TextBox3.Text.Trim(); //政治面貌
            string married = TextBox4.Text.Trim(); //婚否
            string school = TextBox5.Text.Trim(); //毕业院校
            string education = TextBox6.Text.Trim(); //学历
            string major = TextBox7.Text.Trim(); //专业
            string phone = TextBox8.Text.Trim(); //电话


            string address = TextBox9.Text.Trim(); //家庭地址


            string email = TextBox10.Text.Trim(); //email

            // These five values are taken without Trim, unlike the ten boxes read above.
            UserName = txtUserName.Text;
            Psw = txtPsw.Text;
            Age = txtOld.Text;
            Note = txtNode.Text;
            Contact = txtWeight.Text;

            string sql;
            // An empty password box selects the statement without Psw, so the stored password is
            // left unchanged. @Psw is still added below; the second statement simply does not
            // reference it.
            if (Psw != "")
            {
                sql = "Update tblUser set    国家=@Country,民族=@Nation,政治面貌=@Political," +
                   "婚否=@Married,毕业院校=@School,学历=@Education," +
                    "专业=@Major,电话=@Phone,家庭地址=@Address,email=@Email," +
                 "Psw=@Psw,联系方式=@Contact,年龄=@Age,备注=@Note where UserName=@UserName";
            }
            else
            {
                sql = "Update tblUser set   国家=@Country,民族=@Nation,政治面貌=@Political," +
                   "婚否=@Married,毕业院校=@School,学历=@Education," +
                    "专业=@Major,电话=@Phone,家庭地址=@Address,email=@Email, 联系方式=@Contact,年龄=@Age,备注=@Note where UserName=@UserName";
            }

            SqlCommand cmd = new SqlCommand(sql, conn);
            cmd.Parameters.AddWithValue("@Country", country);
            cmd.Parameters.AddWithValue("@Nation", nation);
            cmd.Parameters.AddWithValue("@Political", political);
            cmd.Parameters.AddWithValue("@Married", married);
            cmd.Parameters.AddWithValue("@School", school);
            cmd.Parameters.AddWithValue("@Education", education);
            cmd.Parameters.AddWithValue("@Major", major);
            cmd.Parameters.AddWithValue("@Phone", phone);
            cmd.Parameters.AddWithValue("@Address", address);
            cmd.Parameters.AddWithValue("@Email", email);
            cmd.Parameters.AddWithValue("@Psw", Psw);
            cmd.Parameters.AddWithValue("@Contact", Contact);
            cmd.Parameters.AddWithValue("@Age", Age);
            cmd.Parameters.AddWithValue("@Note", Note);
            // The row is chosen by the name in Label1, not the editable name box, after
            // HTML-decoding. For example, a&amp;b becomes a&b again.
            cmd.Parameters.AddWithValue("@UserName", Server.HtmlDecode(Label1.Text));
            try
            {
                cmd.ExecuteNonQuery();
            }
            finally
            {
                conn.Close();
            }
            // The alert is written only after the update returns; if the update throws, the
            // finally block closes the connection and the exception propagates.
            Response.Write("<script>alert('修改成功')</script>");
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                newid = Request.Params["id"];
                // A request passes only when id equals the session user or the admin flag is true;
                // otherwise Response.End stops the page here.
                if (newid != (string)Session["User"] && !Convert.ToBoolean(Session["admin"]))
                {
                    Response.Write("对不起参数有误");
                    Response.End();
                }
                // The name is HTML-encoded for display, and Button1_Click decodes it again before
                // using it as the WHERE value.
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
                SqlCommand cmd = new SqlCommand("select * from tblUser where UserName=@UserName", conn);
                // A missing id is sent as an empty string, which then follows the no-row branch
                // below.
                cmd.Parameters.AddWithValue("@UserName", newid ?? "");
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    txtUserName.Text = dr["UserName"].ToString();
                    txtPsw.Text = dr["Psw"].ToString();
                    txtNode.Text = dr["备注"].ToString();
                    txtWeight.Text = dr["联系方式"].ToString();
                    txtOld.Text = dr["年龄"].ToString();

                    TextBox1.Text = dr["国家"].ToString();  //国家
                    TextBox2.Text = dr["民族"].ToString(); //民族
                    TextBox3.Text = dr["政治面貌"].ToString(); //政治面貌
                    TextBox4.Text = dr["婚否"].ToString(); //婚否
                    TextBox5.Text = dr["毕业院校"].ToString(); //毕业院校
                    TextBox6.Text = dr["学历"].ToString(); //学历
                    TextBox7.Text = dr["专业"].ToString(); //专业
                    TextBox8.Text = dr["电话"].ToString(); //电话
                    TextBox9.Text = dr["家庭地址"].ToString(); //家庭地址
                    TextBox10.Text = dr["email"].ToString(); //email




                    // A boolean true stored in session converts to "True", so only non-admins
                    // reach this line, which enables the contact box.
                    if (Convert.ToString(Session["admin"]) != "True")
                    {
                        txtWeight.Enabled = true;
                    }
                    dr.Close();
                }
                else
                {
                    // With no matching user, the reader and connection are closed before
                    // Response.End stops the page.
                    dr.Close();
                    conn.Close();
                    Response.Write("对不起参数有误");
                    Response.End();
                }
                // This close runs after a matched row, whose reader was already closed inside the
                // if block.
                conn.Close();
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // This needs a Referer header; without one the server variable is null and Trim
            // throws.
            Response.Redirect(Request.ServerVariables["HTTP_REFERER"].Trim());
        }
    }
}
