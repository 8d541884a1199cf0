/*
 * Tests that drive the member pages through the Browser helper. Each test loads a page with Get,
 * posts its form with Submit (a button name plus field values), then checks the returned HTML for
 * script alerts or redirects. Scalar queries on tblUser confirm what was stored. Names come from
 * Browser.Unique, so each test works on its own row.
 */
using System.Threading.Tasks;
using Xunit;

namespace person.Tests
{
    // Members: Reg.aspx, uLogin.aspx, edit.aspx, sqEdit.aspx and the admin's Admin/Reg.aspx.
    public class MemberTests
    {
        [Fact]
        public async Task RegisterStoresTheMember()
        {
            var name = Browser.Unique("reg");
            var b = new Browser();
            await b.Get("Reg.aspx");
            var html = await b.Submit("Button1", ("txtUserName", name), ("txtPsw", "pw"), ("txtPsw1", "pw"), ("dplSex", "女"),
                ("txtOld", "30"), ("TextBox1", "中国"), ("TextBox10", "a@b.c"));
            Assert.Contains("alert('注册成功')", html);
            Assert.Contains("location.href='index.aspx'", html);
            // Scalar joins the columns with '|' so one string compare checks five columns; kind is
            // 0 for a self-registered member.
            Assert.Equal("女|30|中国|a@b.c|0", Browser.Scalar("select 性别||'|'||年龄||'|'||国家||'|'||email||'|'||kind from tblUser where UserName=$1", name));
        }

        [Theory]
        [InlineData("", "pw", "pw", "会员名称未填写")]
        [InlineData("x", "", "", "密码未填写")]
        [InlineData("x", "pw", "other", "二次密码输入不正确")]
        public async Task RegisterRefusesIncompleteInput(string name, string psw, string psw1, string alert)
        {
            var b = new Browser();
            await b.Get("Reg.aspx");
            name = name == "" ? "" : Browser.Unique(name);
            Assert.Contains("alert('" + alert + "')", await b.Submit("Button1", ("txtUserName", name), ("txtPsw", psw), ("txtPsw1", psw1)));
            Assert.Equal(0L, Browser.Scalar("select count(*) from tblUser where UserName=$1", name));
        }

        [Fact]
        public async Task RegisterRefusesATakenName()
        {
            var name = Browser.Unique("taken");
            // Member creates the name before Reg.aspx is tried, so the count of exactly 1 shows
            // the refused submit added no second row.
            await Browser.Member(name);
            var b = new Browser();
            await b.Get("Reg.aspx");
            Assert.Contains("alert('会员名重复,请重新选择')", await b.Submit("Button1", ("txtUserName", name), ("txtPsw", "x"), ("txtPsw1", "x")));
            Assert.Equal(1L, Browser.Scalar("select count(*) from tblUser where UserName=$1", name));
        }

        [Fact]
        public async Task LoginOpensTheManagePageOrRefusesAWrongPassword()
        {
            var name = Browser.Unique("login");
            var b = await Browser.Member(name);
            // Member leaves its login response in b.Html, and a good login sends the parent frame
            // to admin/manage.aspx.
            Assert.Contains("parent.location.href='admin/manage.aspx'", b.Html);
            var other = new Browser();
            await other.Get("uLogin.aspx");
            var html = await other.Submit("Button1", ("tname", name), ("tpass", "wrong"));
            Assert.Contains("alert('对不起，出错了')", html);
            // A wrong password must give the alert and no redirect to the manage page.
            Assert.DoesNotContain("manage.aspx", html);
        }

        [Fact]
        public async Task EditKeepsThePasswordUnlessANewOneIsGiven()
        {
            var name = Browser.Unique("edit");
            var b = await Browser.Member(name);
            await b.Get("edit.aspx?id=" + name);
            Assert.Equal(name, b.Text("txtUserName"));
            Assert.Contains("alert('修改成功')", await b.Submit("Button1", ("txtOld", "41"), ("txtWeight", "tel 1"), ("TextBox1", "法国")));
            Assert.Equal("pw|41|tel 1|法国", Browser.Scalar("select Psw||'|'||年龄||'|'||联系方式||'|'||国家 from tblUser where UserName=$1", name));

            await b.Get("edit.aspx?id=" + name);
            // Only txtPsw is posted; the age stays 41 from the first edit, so fields not passed
            // keep what the page loaded.
            Assert.Contains("alert('修改成功')", await b.Submit("Button1", ("txtPsw", "new")));
            Assert.Equal("new|41", Browser.Scalar("select Psw||'|'||年龄 from tblUser where UserName=$1", name));
        }

        [Fact]
        public async Task EditRefusesAnEmptyNameAndAnUnknownMember()
        {
            var name = Browser.Unique("edit");
            var b = await Browser.Member(name);
            await b.Get("edit.aspx?id=" + name);
            Assert.Contains("alert('会员名称未填写')", await b.Submit("Button1", ("txtUserName", ""), ("txtOld", "9")));
            // The refused submit must not write the age 9.
            Assert.Equal(0L, Browser.Scalar("select count(*) from tblUser where UserName=$1 and 年龄='9'", name));
            Assert.Contains("对不起参数有误", await b.Get("edit.aspx?id=" + Browser.Unique("nobody")));
            var other = await Browser.Member(Browser.Unique("other"));
            // A different logged-in member asking for this member's id gets the error and no edit
            // form.
            Assert.Contains("对不起参数有误", await other.Get("edit.aspx?id=" + name));
            Assert.Null(other.Doc.GetElementById("txtUserName"));
        }

        [Fact]
        public async Task CertificationIsApplied()
        {
            var name = Browser.Unique("cert");
            var b = await Browser.Member(name);
            await b.Get("sqEdit.aspx?id=" + name);
            Assert.Contains("alert('申请成功,请等待管理员审核')", await b.Submit("Button1"));
            Assert.Equal(1, Browser.Scalar("select 申请认证 from tblUser where UserName=$1", name));
            // The id is URL-escaped markup; Label1 must show it as literal text rather than as a
            // bold element.
            await b.Get("sqEdit.aspx?id=" + System.Uri.EscapeDataString("<b>" + name + "</b>"));
            Assert.Equal("<b>" + name + "</b>", b.Text("Label1"));
        }

        [Fact]
        public async Task AdminSeesAMembersDetails()
        {
            var name = Browser.Unique("details");
            var b = await Browser.Member(name);
            await b.Get("edit.aspx?id=" + name);
            // The member's own edit stores values that the admin page must then show.
            await b.Submit("Button1", ("txtOld", "52"), ("TextBox5", "北大"));
            var admin = await Browser.Admin();
            await admin.Get("Admin/Reg.aspx?id=" + name);
            Assert.Equal(name, admin.Text("txtUserName"));
            Assert.Equal("52", admin.Text("txtOld"));
            Assert.Equal("北大", admin.Text("TextBox5"));
            // An unknown id gives the same error on the admin page as on edit.aspx.
            Assert.Contains("对不起参数有误", await admin.Get("Admin/Reg.aspx?id=" + Browser.Unique("nobody")));
        }
    }
}
