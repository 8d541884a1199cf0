/*
 * Registers a new member from the form. Page_Load reads the kind query value, fills the sex
 * dropdown and sets the field captions. Button1_Click then checks that a user name and password
 * are present and that both password entries match, looks in tblUser for a row with the same name,
 * and inserts one row of seventeen columns. Each early exit writes an alert script and closes the
 * connection before returning. After the insert, an admin session reloads the framed member list,
 * while any other visitor becomes the session user and is sent to index.aspx.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace person
{
    public partial class Reg : System.Web.UI.Page
    {
        /// <summary>
        /// Page_Load sets this on every request, including postbacks, and runs before the click
        /// handler, so the insert gets the query value or "0".
        /// </summary>
        public string kind;
        protected void Button1_Click(object sender, EventArgs e)
        {
          
            SqlConnection conn;
            conn = DB.createConn();
            // The connection is opened before validation, so every return path below has to close
            // it.
            conn.Open();
            if (this.txtUserName.Text.ToString().Length == 0)
            {
                Response.Write("<script>alert('会员名称未填写')</script>");
                conn.Close();
                return;
            }
            if (this.txtPsw.Text.ToString().Length == 0)
            {
                Response.Write("<script>alert('密码未填写')</script>");
                conn.Close();
                return;
            }
            // The passwords are compared as typed, without trimming, so a trailing space in only
            // one box makes them differ.
            if (this.txtPsw.Text.ToString() != this.txtPsw1.Text.ToString())
            {
                Response.Write("<script>alert('二次密码输入不正确')</script>");
                conn.Close();
                return;
            }
            String UserName;
            String Psw;
            String Gender;
            String Age;
            String Note;
            String Contact;

            // The ten detail fields are trimmed, while the user name, password and other fields
            // are stored as entered.
            String country = TextBox1.Text.Trim();
            String nation = TextBox2.Text.Trim();
            String political = TextBox3.Text.Trim();
            String married = TextBox4.Text.Trim();
            String school = TextBox5.Text.Trim();
            String education = TextBox6.Text.Trim();
            String major = TextBox7.Text.Trim();
            String phone = TextBox8.Text.Trim();
            String address = TextBox9.Text.Trim();
            String email = TextBox10.Text.Trim();
            UserName = txtUserName.Text;
                                         
            SqlCommand check = new SqlCommand("select count(1) from tblUser  where UserName=@UserName", conn);
            check.Parameters.AddWithValue("@UserName", UserName);
            // ExecuteScalar returns the count as an int, and converting it to text and comparing
            // with "0" treats any existing row, such as a count of 1, as a duplicate.
            if (Convert.ToString(check.ExecuteScalar()) != "0")
            {
                Response.Write("<script>alert('会员名重复,请重新选择')</script>");
                conn.Close();
                return;
            }

            Psw = txtPsw.Text;
            Gender = dplSex.Text;
            Age = txtOld.Text;
            Note = txtNode.Text;
            Contact = txtZh.Text;


            // The seventeen columns pair in order with the seventeen parameters below, so the
            // column list and the AddWithValue calls must change together.
            string strsql = "Insert into tblUser(UserName,Psw,性别,年龄,备注,KIND,联系方式,国家, 民族, 政治面貌, 婚否, 毕业院校, 学历, 专业, 电话, 家庭地址, email) values (@UserName, @Psw, @Gender, @Age, @Node, @Kind, @Zh, @s5, @s6, @s7, @s8, @s9, @s10, @s11, @s12, @s13, @s14)";


            SqlCommand cmd = new SqlCommand(strsql, conn);
            cmd.Parameters.AddWithValue("@UserName", UserName);
            cmd.Parameters.AddWithValue("@Psw", Psw);
            cmd.Parameters.AddWithValue("@Gender", Gender);
            cmd.Parameters.AddWithValue("@Age", Age);
            cmd.Parameters.AddWithValue("@Node", Note);
            cmd.Parameters.AddWithValue("@Kind", kind ?? "");
            cmd.Parameters.AddWithValue("@Zh", Contact);
            cmd.Parameters.AddWithValue("@s5", country);
            cmd.Parameters.AddWithValue("@s6", nation);
            cmd.Parameters.AddWithValue("@s7", political);
            cmd.Parameters.AddWithValue("@s8", married);
            cmd.Parameters.AddWithValue("@s9", school);
            cmd.Parameters.AddWithValue("@s10", education);
            cmd.Parameters.AddWithValue("@s11", major);
            cmd.Parameters.AddWithValue("@s12", phone);
            cmd.Parameters.AddWithValue("@s13", address);
            cmd.Parameters.AddWithValue("@s14", email);
            cmd.ExecuteNonQuery();
            conn.Close();
            // An admin who adds a member keeps the admin session: the script reloads the mainFrame
            // frame with kind=1 instead of signing in as the new user.
            if (Session["admin"] != null)
            {
                Response.Write("<script>alert('添加成功');window.mainFrame.location.reload('Reg.aspx?kind=1');</script>");
                return;
            }
            // Storing the name signs the new member in before the script sends the browser to
            // index.aspx.
            Session["User"] = txtUserName.Text.ToString();
            Response.Write("<script>alert('注册成功')</script>");
         
            Response.Write("<script>location.href='index.aspx';</script>");
            
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            kind = Request.Params["kind"];
            if (kind == null)
                kind = "0";
            // Dropdown items survive postbacks through view state, so adding them on every request
            // would list each sex twice after the first postback.
            if (!IsPostBack)
            {
                this.dplSex.Items.Add("男");
                this.dplSex.Items.Add("女");
            }
            // The captions are set on every request, so they do not depend on view state.
            Label1.Text = "国家";
            Label2.Text = "民族";
            Label3.Text = "政治面貌";
            Label4.Text = "婚否";
            Label5.Text = "毕业院校";
            Label6.Text = "学历";
            Label7.Text = "专业";
            Label8.Text = "电话";
            Label9.Text = "家庭地址";
            Label10.Text = "email";
        }
    }
}
