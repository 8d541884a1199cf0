/*
 * Drives the admin's back-office pages and checks each step twice: in the grid the page renders
 * and in the database rows, read back through Browser.Scalar in PostgreSQL syntax with $n
 * placeholders. Most tests make their own records under a Browser.Unique name, so the rows they
 * look for, click and delete are their own. Records are added, edited and deleted through the
 * pages' buttons and grid commands in that order, since each step finds its row by the text the
 * step before left. The meeting-file test alone depends on three fixed rows already in the
 * database.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace person.Tests
{
    // The admin's back office: admin accounts, categories, subcategories, meeting files, moderators, members, ads.
    public class BackOfficeTests
    {
        [Fact]
        public async Task AdminAccountsAreListedAddedAndDeleted()
        {
            var name = Browser.Unique("adm");
            var admin = await Browser.Admin();
            await admin.Get("Admin/Info_Admin.aspx");
            Assert.Contains(admin.Doc.QuerySelectorAll("td"), td => td.TextContent == "admin");
            Assert.Contains("alert('添加成功!')", await admin.Submit("Button1", ("txtTitle", name), ("txtPsw", "secret")));
            // The password is read back from admin.userpass as the very text submitted.
            Assert.Equal("secret", Browser.Scalar("select userpass from admin where username=$1", name));
            await admin.Find(name);
            await admin.Click("删除", name);
            Assert.Null(admin.Row(name));
            // count(*) comes back as a 64-bit value, hence 0L and not 0.
            Assert.Equal(0L, Browser.Scalar("select count(*) from admin where username=$1", name));
        }

        [Fact]
        public async Task MainCategoriesAreAddedEditedAndDeleted()
        {
            var name = Browser.Unique("大类");
            var admin = await Browser.Admin();
            await admin.Get("Admin/Info_Bmzd.aspx?tblName=大类");
            Assert.Equal("大类", admin.Text("Label1"));
            // An empty rate is refused with an alert, and the same name is then added with a rate
            // so the grid row shows it.
            Assert.Contains("alert(\"请输入完整资料!\")", await admin.Submit("AddButton", ("txtTitle", name), ("txtRate", "")));
            await admin.Submit("AddButton", ("txtTitle", name), ("txtRate", "900000"));
            Assert.Contains("900000", admin.Row(name).TextContent);
            // The cast to int unboxes the id column, so it relies on that column being a 32-bit
            // integer.
            int id = (int)Browser.Scalar("select id from 大类 where sName=$1", name);

            await admin.Click("编辑", name);
            Assert.Equal(name, admin.Text("txtTitle"));
            // In edit mode the add button is gone and EditButton saves to the row being edited.
            Assert.Null(admin.Doc.GetElementById("AddButton"));
            await admin.Submit("EditButton", ("txtTitle", name + "改"), ("txtRate", "900001"));
            // Name and rate are joined with '|' so one scalar checks both, e.g. "<name>改|900001".
            Assert.Equal(name + "改|900001", Browser.Scalar("select sName||'|'||iDesc from 大类 where id=$1", id));

            await admin.Click("删除", name + "改");
            Assert.Null(admin.Row(name + "改"));
            Assert.Equal(0L, Browser.Scalar("select count(*) from 大类 where id=$1", id));
            // A missing tblName and tblName=admin both give 表数据丢失!, and the next assertion shows
            // no admin account name is listed, so the page will not show the admin table.
            Assert.Contains("表数据丢失!", await new Browser().Get("Admin/Info_Bmzd.aspx"));
            Assert.Contains("表数据丢失!", await admin.Get("Admin/Info_Bmzd.aspx?tblName=admin"));
            Assert.DoesNotContain(admin.Doc.QuerySelectorAll("td"), td => td.TextContent == "admin");
        }

        [Fact]
        public async Task SubcategoriesAreAddedAndEdited()
        {
            var name = Browser.Unique("子类");
            // The subcategory id comes back from Categories, and the 大类 column of tblClass holds
            // the category's name, not its id.
            var (_, sub) = await Browser.Categories(name);
            var other = Browser.Unique("另一大类");
            await Browser.Categories(other);
            Assert.Equal(name, Browser.Scalar("select 大类 from tblClass where id=$1", sub));

            var admin = await Browser.Admin();
            await admin.Get("Admin/Class_Add.aspx");
            // dplKind takes the category name as its value, so the new subcategory is filed under
            // the second category.
            Assert.Contains("新增成功", await admin.Submit("btnew", ("tbtitle", name + "二"), ("dplKind", other)));
            Assert.Equal(other, Browser.Scalar("select 大类 from tblClass where 名称=$1", name + "二"));

            await admin.Get("Admin/Class_Edit.aspx?id=" + sub);
            Assert.Equal(name, admin.Text("tbtitle"));
            // The edit page preselects the current category in the dropdown of the t1 control.
            Assert.Equal(name, admin.Doc.QuerySelector("select[name='t1$dplBm'] option[selected]").TextContent);
            await admin.Submit("Button1", ("tbtitle", name + "改"), ("t1$dplBm", other));
            Assert.EndsWith("/Admin/Class_Manage.aspx", admin.Url.AbsolutePath);
            Assert.Equal(name + "改|" + other, Browser.Scalar("select 名称||'|'||大类 from tblClass where id=$1", sub));
        }

        [Fact]
        public async Task MeetingFilesAreListedAndFiltered()
        {
            var admin = await Browser.Admin();
            await admin.Get("Admin/Class_Manage.aspx");
            string[] Names() => admin.Doc.QuerySelectorAll("a[href^='Class_Edit.aspx?id=']").Select(a => a.TextContent).ToArray();
            // The grid must hold exactly these three rows in this order, and the third cell of a
            // row gives its kind.
            Assert.Equal(new[] { "会议材料二", "会议记录一", "电话通知" }, Names());
            Assert.Equal("会议材料", admin.Row("会议材料二").Children[2].TextContent.Trim());
            // Text 会议 with kind 1 leaves one row and kind 4 leaves none. Button2 clears the
            // filter, bringing back all three.
            await admin.Submit("Button1", ("TextBox1", "会议"), ("dplKind", "1"));
            Assert.Equal(new[] { "会议材料二" }, Names());
            await admin.Submit("Button1", ("TextBox1", "会议"), ("dplKind", "4"));
            Assert.Empty(Names());
            await admin.Submit("Button2");
            Assert.Equal(3, Names().Length);
        }

        [Fact]
        public async Task ModeratorsAreAppointedListedAndRevoked()
        {
            var name = Browser.Unique("cat");
            var (category, sub) = await Browser.Categories(name);
            var member = Browser.Unique("mod");
            await Browser.Member(member);
            var userId = Browser.Scalar("select UserID from tblUser where UserName=$1", member).ToString();

            var admin = await Browser.Admin();
            await admin.Get("Admin/UserManager_Add.aspx");
            // Button1 with a user and a category sets Categoryid. A second visit with Button2 and
            // a subcategory sets subCategoryid on the same user, so both show up in one check.
            await admin.Submit("Button1", ("UsrDpl1$dplBm", userId), ("UsrDpl2$dplBm", category.ToString()));
            Assert.EndsWith("/Admin/UserManager_Manage.aspx", admin.Url.AbsolutePath);
            await admin.Get("Admin/UserManager_Add.aspx");
            await admin.Submit("Button2", ("UsrDpl1$dplBm", userId), ("UsrDpl3$dplBm", sub.ToString()));
            Assert.Equal(category + "|" + sub, Browser.Scalar("select Categoryid||'|'||subCategoryid from tblUser where UserID=$1", int.Parse(userId)));
            var row = await admin.Find(member);
            // The row's first four cells are the user id, the user name, then the category and
            // subcategory names, which are both name here.
            Assert.Equal(new[] { userId, member, name, name }, row.Children.Take(4).Select(td => td.TextContent.Trim()));

            await admin.Click("取消", member);
            Assert.Null(admin.Row(member));
            // Revoking sets both columns back to 0 rather than deleting the member.
            Assert.Equal("0|0", Browser.Scalar("select Categoryid||'|'||subCategoryid from tblUser where UserID=$1", int.Parse(userId)));
        }

        [Fact]
        public async Task MembersAreListedAndDeleted()
        {
            var name = Browser.Unique("gone");
            await Browser.Member(name);
            var admin = await Browser.Admin();
            await admin.Get("Admin/View_User.aspx");
            var row = await admin.Find(name);
            // The edit link carries the user name, not a numeric id, as its id parameter.
            Assert.Equal("../edit.aspx?id=" + name + "&k=1", row.QuerySelector("a").GetAttribute("href"));
            await admin.Click("删除", name);
            Assert.Null(admin.Row(name));
            Assert.Equal(0L, Browser.Scalar("select count(*) from tblUser where UserName=$1", name));
        }

        // main.aspx?kind= lists the members of one kind: these tests register theirs with a kind of their own,
        // since the grid's edit command re-reads the list and edits the row at the clicked index.
        [Fact]
        public async Task MemberGridEditsCancelsUpdatesAndDeletes()
        {
            var kind = Browser.Unique("k");
            var name = Browser.Unique("grid");
            var taken = Browser.Unique("taken");
            await Browser.Member(name, kind);
            await Browser.Member(taken, kind);
            var admin = await Browser.Admin();
            await admin.Get("main.aspx?kind=" + kind);
            await admin.Click("编辑", name);
            // FieldWith gives the form name of the text box holding name. Its sibling boxes for
            // age and country in the same row differ only in $t2 and $t7, as the later
            // replacements use.
            var field = admin.FieldWith(name);
            await admin.Click("取消");
            Assert.Empty(admin.Doc.QuerySelectorAll("input[type=text]"));

            await admin.Click("编辑", name);
            // Renaming to a name another member already has is refused with an alert.
            Assert.Contains("alert('该名已存在，请修改')", await admin.Click("更新", null, (field, taken)));
            await admin.Click("更新", null, (field, name + "改"), (field.Replace("$t1", "$t2"), "33"), (field.Replace("$t1", "$t7"), "日本"));
            Assert.Equal("/main.aspx?kind=" + kind, admin.Url.PathAndQuery);  // the list stays on its kind
            // The other member of the same kind is still listed, so the update touched only the
            // clicked row.
            Assert.NotNull(admin.Row(taken));
            Assert.Equal("33|日本", Browser.Scalar("select 年龄||'|'||国家 from tblUser where UserName=$1", name + "改"));

            await admin.Click("删除", name + "改");
            Assert.Equal("/main.aspx?kind=" + kind, admin.Url.PathAndQuery);
            Assert.Null(admin.Row(name + "改"));
            Assert.NotNull(admin.Row(taken));
            Assert.Equal(0L, Browser.Scalar("select count(*) from tblUser where UserName=$1", name + "改"));
        }

        [Fact]
        public async Task MemberInAComingActivityIsNotDeleted()
        {
            var kind = Browser.Unique("k");
            var name = Browser.Unique("busy");
            await Browser.Member(name, kind);
            var uid = Browser.Scalar("select id from tblUser where UserName=$1", name);
            // The activity is dated a day ahead, and returning id hands its new id to the link row
            // inserted next.
            var activity = Browser.Scalar("insert into tblhuodong (名称, hdtime) values ('活动', localtimestamp + interval '1 day') returning id");
            // A tblFormDaoJiao row links the member to that coming activity, which is what makes
            // the delete below refuse with an alert.
            Browser.Scalar("insert into tblFormDaoJiao (uid, hdid, Name) values ($1, $2, $3)", uid, activity, name);
            var admin = await Browser.Admin();
            await admin.Get("main.aspx?kind=" + kind);
            Assert.Contains("alert('该会员正在参与活动,还不能删除!')", await admin.Click("删除", name));
            Assert.Equal(1L, Browser.Scalar("select count(*) from tblUser where id=$1", uid));
        }

        [Fact]
        public async Task AdsAreAddedListedFilteredEditedAndDeleted()
        {
            var note = Browser.Unique("广告");
            var admin = await Browser.Admin();
            await admin.Get("AD_Add.aspx");
            // The content holds HTML markup, and the new ad's id is then looked up by its unique
            // note.
            Assert.Contains("新增成功", await admin.Submit("btnew", ("TextBox1", note), ("TextBox3", "<b>买</b>")));
            int id = (int)Browser.Scalar("select id from tbl广告 where 备注=$1", note);

            await admin.Get("AD_Manage.aspx");
            Assert.NotNull(await admin.Find(note));
            await admin.Get("AD_Manage.aspx");  // filtering keeps the grid's page, which a shorter result lacks
            // A part of the note is typed into the filter, and the grid must then list this ad
            // alone, its id taken from the text after the last '=' of each edit link.
            await admin.Submit("Button1", ("TextBox1", note.Substring(2, 6)));
            Assert.Equal(new[] { id.ToString() }, admin.Doc.QuerySelectorAll("a[href*='AD_Edit.aspx']").Select(a => a.GetAttribute("href").Split('=').Last()));

            await admin.Click("编辑", note);
            Assert.Equal(note, admin.Text("TextBox1"));
            // The apostrophe in "it's" checks that quoted text is stored verbatim.
            await admin.Submit("Button1", ("TextBox1", note + "改"), ("TextBox3", "it's"));
            Assert.EndsWith("/AD_Manage.aspx", admin.Url.AbsolutePath);
            Assert.Equal(note + "改|it's", Browser.Scalar("select 备注||'|'||内容 from tbl广告 where id=$1", id));

            // The grid is filtered down to this ad again before its delete command is clicked.
            await admin.Submit("Button1", ("TextBox1", note));
            await admin.Click("删除", note);
            Assert.Equal(0L, Browser.Scalar("select count(*) from tbl广告 where id=$1", id));
        }
    }
}
