/*
 * Tests the admin area's entry pages through a fresh Browser per session kind: admin, member,
 * guest and a visitor who never logged in. It checks that login either opens manage.aspx or lands
 * on fail.htm, and which side menu the manage.aspx frameset loads for each kind of session. It
 * also checks that every side menu lists categories with their subcategories, that the guest
 * menu's online count grows, and that judge.aspx turns anyone but the admin away until
 * admin_exit.aspx ends the session.
 */
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace person.Tests
{
    // The admin login, the frames of manage.aspx, the side menus, exit and judge.
    public class AdminTests
    {
        [Fact]
        public async Task AdminLoginOpensManageOrGoesToFail()
        {
            var admin = await Browser.Admin();
            Assert.Contains("parent.location.href='manage.aspx'", admin.Html);
            // A fresh Browser has no session: the login form is fetched first and then submitted
            // with a wrong password, which must end at fail.htm instead of the manage.aspx
            // redirect script the admin gets.
            var b = new Browser();
            await b.Get("Admin/Default.aspx");
            await b.Submit("ImageButton1", ("tname", "admin"), ("tpass", "wrong"));
            Assert.EndsWith("/Admin/fail.htm", b.Url.AbsolutePath);
        }

        [Fact]
        public async Task ManageChoosesTheMenuBySession()
        {
            var admin = await Browser.Admin();
            await admin.Get("Admin/manage.aspx");
            Assert.Equal("left.aspx", admin.Doc.QuerySelector("frame[name=slinK]").GetAttribute("src"));
            var member = await Browser.Member(Browser.Unique("menu"));
            await member.Get("admin/manage.aspx");
            Assert.Equal("uleft.aspx", member.Doc.QuerySelector("frame[name=slinK]").GetAttribute("src"));
            // Loading the login page without logging in still gives fuleft.aspx, the same menu as
            // a browser that never touched the admin area.
            var guest = new Browser();
            await guest.Get("Admin/Default.aspx");
            await guest.Get("Admin/manage.aspx");
            Assert.Equal("fuleft.aspx", guest.Doc.QuerySelector("frame[name=slinK]").GetAttribute("src"));
            var visitor = new Browser();
            await visitor.Get("Admin/manage.aspx");
            Assert.Equal("fuleft.aspx", visitor.Doc.QuerySelector("frame[name=slinK]").GetAttribute("src"));

            var name = Browser.Unique("apply");
            await Browser.Member(name);
            // isApply is set straight in tblUser, and a new browser then logs in with that name,
            // so the admin menu left.aspx is tied to the flag and not to the ordinary member menu
            // uleft.aspx.
            Browser.Scalar("update tblUser set isApply=1 where UserName=$1", name);
            var applied = new Browser();
            await applied.LogIn(name);
            await applied.Get("admin/manage.aspx");
            Assert.Equal("left.aspx", applied.Doc.QuerySelector("frame[name=slinK]").GetAttribute("src"));
        }

        [Theory]
        [InlineData("Admin/left.aspx", "")]
        [InlineData("Admin/uleft.aspx", "&Category={0}")]
        [InlineData("Admin/fuleft.aspx", "")]
        public async Task SideMenuListsCategoriesWithTheirSubcategories(string page, string subLinkTail)
        {
            var name = Browser.Unique("menu");
            // The same unique name is used for the category and its subcategory, so both links are
            // checked against one text.
            var (category, sub) = await Browser.Categories(name);
            var b = new Browser();
            await b.Get(page);
            var categoryLink = b.Doc.QuerySelector("a[href='myBBS.aspx?Categoryid=" + category + "']");
            // subLinkTail is a format string: only uleft.aspx adds the category, so for category 7
            // and subcategory 12 it expects myBBS.aspx?subCategory=12&Category=7, and the other
            // two menus expect myBBS.aspx?subCategory=12.
            var subLink = b.Doc.QuerySelector("a[href='myBBS.aspx?subCategory=" + sub + string.Format(subLinkTail, category) + "']");
            Assert.Equal(name, categoryLink.TextContent);
            Assert.Equal(name, subLink.TextContent);
            // The subcategory link must come after its category link in document order.
            Assert.True(categoryLink.CompareDocumentPosition(subLink) == AngleSharp.Dom.DocumentPositions.Following);
        }

        [Fact]
        public async Task GuestMenuShowsTheOnlineCount()
        {
            // Reads the digits after the online-count label. A page without the label makes
            // int.Parse fail on an empty group.
            int Online(Browser b) => int.Parse(Regex.Match(b.Html, @"当前在线人数\s*(\d+)").Groups[1].Value);
            var first = new Browser();
            await first.Get("Admin/fuleft.aspx");
            int before = Online(first);
            Assert.True(before >= 1);
            // Registering a member opens another session, so a later visitor must see a larger
            // count than the first one did.
            await Browser.Member(Browser.Unique("online"));
            var second = new Browser();
            await second.Get("Admin/fuleft.aspx");
            Assert.True(Online(second) > before);
        }

        [Fact]
        public async Task JudgeSendsAnyoneButTheAdminToDefaultAndExitEndsTheSession()
        {
            var guest = new Browser();
            await guest.Get("Admin/judge.aspx");
            Assert.EndsWith("/Admin/default.aspx", guest.Url.AbsolutePath);
            var admin = await Browser.Admin();
            await admin.Get("Admin/judge.aspx");
            Assert.EndsWith("/Admin/judge.aspx", admin.Url.AbsolutePath);
            // admin_exit.aspx answers with a script sending the parent frame to default.aspx, and
            // the judge.aspx check after it proves the admin session is gone.
            Assert.Contains("parent.location.href='default.aspx'", await admin.Get("Admin/admin_exit.aspx"));
            await admin.Get("Admin/judge.aspx");
            Assert.EndsWith("/Admin/default.aspx", admin.Url.AbsolutePath);
        }
    }
}
