/*
 * Runs the forum's pages end to end through Browser sessions and checks each effect twice: in the
 * page that comes back and in the tblBBS rows read with Browser.Scalar. Each test makes its own
 * categories, members and titles with Browser.Unique, because the helpers find a new row by its
 * title and each test's asserts on grids and counts must see only its own rows. Post and Reply
 * create topics and replies, then fetch their ids. Titles, Cell and ThreadTitles read lists and
 * grid columns. Several tests post one page's form to another item's URL to check that the action
 * is applied to the item the form was loaded for.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AngleSharp.Dom;
using Xunit;

namespace person.Tests
{
    // The forum: topics on myBBS_Add.aspx, replies on hfmyBBS_Add.aspx, the lists, a thread, search and hot posts.
    public class ForumTests
    {
        /// <summary>
        /// Opens the add form for a subcategory, submits btnew with the title and body, then reads
        /// the new id by title. A repeated title would make Scalar return whichever matching row
        /// comes first.
        /// </summary>
        private static async Task<int> Post(Browser member, int sub, string title, string content = "内容")
        {
            await member.Get("myBBS_Add.aspx?subCategoryid=" + sub);
            await member.Submit("btnew", ("TextBox1", title), ("TextBox3", content));
            return (int)Browser.Scalar("select id from tblBBS where 标题=$1", title);
        }

        /// <summary>
        /// The reply form's subCategoryid parameter carries the topic id, not a subcategory; the
        /// stored 回复ID equals the topic, as the reply test asserts.
        /// </summary>
        private static async Task<int> Reply(Browser member, int topic, string title)
        {
            await member.Get("hfmyBBS_Add.aspx?subCategoryid=" + topic);
            await member.Submit("btnew", ("TextBox1", title), ("TextBox3", "回复内容"));
            return (int)Browser.Scalar("select id from tblBBS where 标题=$1", title);
        }

        /// <summary>
        /// Texts of all links to a thread, in page order; this is the list of topics a page shows.
        /// </summary>
        private static List<string> Titles(Browser b) => b.Doc.QuerySelectorAll("a[href^='viwBBs.aspx?id=']").Select(a => a.TextContent.Trim()).ToList();

        // The cell of a grid row under the header named header.
        private static string Cell(IElement row, string header)
        {
            // The first child of the row's parent is the header row, and the header's position
            // gives the column. For example, headers 标题, 内容, 访问次数 put "访问次数" at index 2.
            var headers = row.ParentElement.Children.First().Children.Select(td => td.TextContent.Trim()).ToList();
            return row.Children[headers.IndexOf(header)].TextContent.Trim();
        }

        [Fact]
        public async Task AuthorPostsEditsAndDeletesATopicWithItsReplies()
        {
            var (_, sub) = await Browser.Categories(Browser.Unique("topic"));
            var name = Browser.Unique("author");
            var author = await Browser.Member(name);
            var title = Browser.Unique("标题");
            await author.Get("myBBS_Add.aspx?subCategoryid=" + sub);
            // The body textarea must exist and must not be hidden by an inline style.
            Assert.NotNull(author.Doc.QuerySelector("textarea#TextBox3:not([style*='none'])"));  // the body can be typed
            int id = await Post(author, sub, title);
            Assert.Equal("/Admin/myBBS.aspx?subCategory=" + sub, author.Url.PathAndQuery);
            Assert.Contains(name, author.Row(title).TextContent);
            Assert.Equal(sub, Browser.Scalar("select 类别ID from tblBBS where id=$1", id));

            // The did parameter opens the form in edit mode: it shows the stored title, has no
            // btnew, and saves with Button2.
            await author.Get("myBBS_Add.aspx?did=" + id + "&subCategoryid=" + sub);
            Assert.Equal(title, author.Text("TextBox1"));
            Assert.Null(author.Doc.GetElementById("btnew"));
            // The apostrophe in the new body must reach the database unchanged, as the next
            // assertion checks.
            await author.Submit("Button2", ("TextBox1", title + "改"), ("TextBox3", "it's new"));
            Assert.Equal("/Admin/myBBS.aspx?subCategory=" + sub, author.Url.PathAndQuery);
            Assert.Equal(title + "改|it's new", Browser.Scalar("select 标题||'|'||内容 from tblBBS where id=$1", id));

            await Reply(author, id, Browser.Unique("re"));
            await author.Get("myBBS_Add.aspx?did=" + id + "&subCategoryid=" + sub);
            // Button1 on the edit form deletes the topic. The count covers rows whose 回复ID is the
            // topic, so its reply must be gone too.
            await author.Submit("Button1");
            Assert.Equal("/Admin/myBBS.aspx?subCategory=" + sub, author.Url.PathAndQuery);
            Assert.Equal(0L, Browser.Scalar("select count(*) from tblBBS where id=$1 or 回复ID=$1", id));
        }

        [Fact]
        public async Task AnotherMemberIsSentBackFromEditingATopic()
        {
            var (category, sub) = await Browser.Categories(Browser.Unique("refuse"));
            var title = Browser.Unique("标题");
            int id = await Post(await Browser.Member(Browser.Unique("author")), sub, title);
            var other = await Browser.Member(Browser.Unique("other"));
            // A non-author is redirected to the list named by the query: subCategoryid leads to
            // subCategory, and Categoryid leads to Categoryid.
            await other.Get("myBBS_Add.aspx?did=" + id + "&subCategoryid=" + sub);
            Assert.Equal("/Admin/myBBS.aspx?subCategory=" + sub, other.Url.PathAndQuery);
            await other.Get("myBBS_Add.aspx?did=" + id + "&subCategoryid=0");
            Assert.Equal("/Admin/myBBS.aspx?subCategory=0", other.Url.PathAndQuery);
            await other.Get("myBBS_Add.aspx?did=" + id + "&Categoryid=0");
            Assert.Equal("/Admin/myBBS.aspx?Categoryid=0", other.Url.PathAndQuery);

            // The edit form of the other member's own topic, posted back for the first topic.
            var own = Browser.Unique("own");
            int ownId = await Post(other, sub, own);
            await other.Get("myBBS_Add.aspx?did=" + ownId + "&subCategoryid=" + sub);
            // Posts the form of the member's own topic to the first topic's URL. The first title
            // must stay unchanged while the own title changes.
            other.Doc.Forms[0].SetAttribute("action", "myBBS_Add.aspx?did=" + id + "&subCategoryid=" + sub);
            await other.Submit("Button2", ("TextBox1", own + "改"));
            Assert.Equal(title, Browser.Scalar("select 标题 from tblBBS where id=$1", id));
            Assert.Equal(own + "改", Browser.Scalar("select 标题 from tblBBS where id=$1", ownId));
            await other.Get("myBBS_Add.aspx?did=" + ownId + "&subCategoryid=" + sub);
            other.Doc.Forms[0].SetAttribute("action", "myBBS_Add.aspx?did=" + id + "&subCategoryid=" + sub);
            // The same trick with the delete button must leave the first topic in place.
            await other.Submit("Button1");
            Assert.Equal(1L, Browser.Scalar("select count(*) from tblBBS where id=$1", id));

            // A moderator of the topic's category may edit it.
            var moderator = Browser.Unique("mod");
            await Browser.Member(moderator);
            // The moderator role is set directly in tblUser to the topic's main category, and a
            // fresh Browser logs in after that update.
            Browser.Scalar("update tblUser set Categoryid=$1 where UserName=$2", category, moderator);
            var mod = new Browser();
            await mod.LogIn(moderator);
            // With no subcategory in the query, the moderator still gets the edit form filled with
            // the topic.
            await mod.Get("myBBS_Add.aspx?did=" + id);
            Assert.Equal(title, mod.Text("TextBox1"));
        }

        [Fact]
        public async Task CategoryAndSubcategoryListTwentyTopicsAPage()
        {
            var name = Browser.Unique("list");
            var (category, sub) = await Browser.Categories(name);
            var member = await Browser.Member(Browser.Unique("lister"));
            // 21 topics is one more than a page holds, so a second page exists with exactly one
            // topic.
            for (int i = 1; i <= 21; i++) await Post(member, sub, name + "-" + i);

            foreach (var page in new[] { "Admin/myBBS.aspx?subCategory=" + sub, "Admin/myBBS.aspx?Categoryid=" + category, "Admin/myBBS.aspx?Categoryid=" + category + "&subCategory=" + sub })
            {
                await member.Get(page);
                Assert.Equal(name, member.Text("Label1"));
                // Button2 is disabled exactly on the URLs that carry Categoryid.
                Assert.Equal(page.Contains("Categoryid"), member.Doc.GetElementById("Button2").HasAttribute("disabled"));
                var titles = Titles(member);
                Assert.Equal(20, titles.Count);
                // Newest first: topic 21 heads page one and topic 1 is pushed to the next page.
                Assert.Equal(name + "-21", titles[0]);
                Assert.DoesNotContain(name + "-1", titles);
                // The pager argument is a zero-based page index: "1" shows the second page,
                // holding only topic 1.
                await member.PostBack("SqlPager1", "1");
                Assert.Equal(new[] { name + "-1" }, Titles(member));
            }
        }

        [Fact]
        public async Task ThreadShowsTheTopicItsRepliesAndVisits()
        {
            var (_, sub) = await Browser.Categories(Browser.Unique("thread"));
            var author = Browser.Unique("author");
            var member = await Browser.Member(author);
            var title = Browser.Unique("主题");
            int id = await Post(member, sub, title, "<b>正文</b>");
            var admin = await Browser.Admin();
            await admin.Get("AD_Add.aspx");
            await admin.Submit("btnew", ("TextBox1", Browser.Unique("ad")), ("TextBox3", "广告"));  // the page binds the ads first
            var reader = await Browser.Member(Browser.Unique("reader"));
            var reply = Browser.Unique("回复");
            await reader.Get("Admin/viwBBs.aspx?id=" + id);
            // Button2 on the thread opens the reply form for this topic id. Saving the reply
            // returns to the thread.
            await reader.Submit("Button2");
            Assert.Equal("/hfmyBBS_Add.aspx?subCategoryid=" + id, reader.Url.PathAndQuery);
            await reader.Submit("btnew", ("TextBox1", reply), ("TextBox3", "回复内容"));
            Assert.Equal("/Admin/viwBBs.aspx?id=" + id, reader.Url.PathAndQuery);

            Assert.Contains("发贴人:" + author, reader.Text("Label1"));
            Assert.Contains("发贴标题:" + title, reader.Text("Label2"));
            // The body is shown as literal text: the label and the grid cell hold "<b>正文</b>" as
            // characters, not as markup.
            Assert.Contains("<b>正文</b>", reader.Text("Label2"));
            Assert.Equal("<b>正文</b>", Cell(reader.Row(title), "内容"));
            Assert.Contains("回复内容", reader.Row(reply).TextContent);
            // Visits so far are two, and the page and the database agree.
            Assert.Equal("2", Cell(reader.Row(title), "访问次数"));
            Assert.Equal(2, Browser.Scalar("select 访问次数 from tblBBS where id=$1", id));

            // 25 rows, topic and replies: 20 a page, newest first; the hidden grid's pager shows no links.
            Browser.Scalar("insert into tblBBS (标题, 回复ID) select $1 || n, $2 from generate_series(1, 23) n", reply + "-", id);
            await reader.Get("Admin/viwBBs.aspx?id=" + id);
            Assert.Empty(reader.Doc.QuerySelectorAll("a[href*='SqlPager1']"));
            // Page one holds the 20 newest rows, reply-23 down to reply-4. Page two holds the
            // remaining five, ending with the topic.
            Assert.Equal(Enumerable.Range(4, 20).Reverse().Select(n => reply + "-" + n), ThreadTitles(reader));
            await reader.PostBack("SqlPager2", "1");
            Assert.Equal(new[] { reply + "-3", reply + "-2", reply + "-1", reply, title }, ThreadTitles(reader));
            // Argument "0" goes back to the first page.
            await reader.PostBack("SqlPager2", "0");
            Assert.Equal(reply + "-23", ThreadTitles(reader)[0]);
        }

        private static List<string> ThreadTitles(Browser b) =>
            b.Doc.QuerySelectorAll("#DataGrid2 tr").Skip(1).Select(tr => Cell(tr, "标题")).ToList();

        [Fact]
        public async Task ReplyIsEditedAndDeletedByItsAuthorOnly()
        {
            var (_, sub) = await Browser.Categories(Browser.Unique("reply"));
            var member = await Browser.Member(Browser.Unique("replier"));
            int topic = await Post(member, sub, Browser.Unique("主题"));
            var title = Browser.Unique("回复");
            int id = await Reply(member, topic, title);
            Assert.Equal(topic, Browser.Scalar("select 回复ID from tblBBS where id=$1", id));

            var edit = "hfmyBBS_Add.aspx?did=" + id + "&subCategoryid=" + topic;
            await member.Get(edit);
            Assert.Equal(title, member.Text("TextBox1"));
            await member.Submit("Button2", ("TextBox1", title + "改"));
            // Saving a reply returns to its thread, where the new title shows.
            Assert.Equal("/Admin/viwBBs.aspx?id=" + topic, member.Url.PathAndQuery);
            Assert.NotNull(member.Row(title + "改"));

            var other = await Browser.Member(Browser.Unique("other"));
            await other.Get(edit);
            // Another member is sent back to the thread, even with Categoryid added to the query.
            Assert.Equal("/Admin/viwBBs.aspx?id=" + topic, other.Url.PathAndQuery);
            await other.Get(edit + "&Categoryid=0");
            Assert.Equal("/Admin/viwBBs.aspx?id=" + topic, other.Url.PathAndQuery);
            int own = await Reply(other, topic, Browser.Unique("re"));
            await other.Get("hfmyBBS_Add.aspx?did=" + own + "&subCategoryid=" + topic);
            // Posts the delete button of the other member's own reply to the first reply's URL.
            // The own reply is deleted and the first reply remains.
            other.Doc.Forms[0].SetAttribute("action", edit);
            await other.Submit("Button1");
            Assert.Equal(1L, Browser.Scalar("select count(*) from tblBBS where id=$1", id));
            Assert.Equal(0L, Browser.Scalar("select count(*) from tblBBS where id=$1", own));
            await member.Get(edit);
            await member.Submit("Button1");
            Assert.Equal("/Admin/viwBBs.aspx?id=" + topic, member.Url.PathAndQuery);
            Assert.Equal(0L, Browser.Scalar("select count(*) from tblBBS where id=$1", id));
            // Deleting a reply leaves its topic.
            Assert.Equal(1L, Browser.Scalar("select count(*) from tblBBS where id=$1", topic));
        }

        [Fact]
        public async Task SearchFindsByTitleAndByAuthor()
        {
            var (_, sub) = await Browser.Categories(Browser.Unique("search"));
            var author = Browser.Unique("作者");
            var member = await Browser.Member(author);
            var title = Browser.Unique("搜索");
            await Post(member, sub, title);
            var other = Browser.Unique("其他");
            await Post(member, sub, other);

            var b = new Browser();
            await b.Get("Admin/findmyBBS.aspx");
            await b.Submit("Button1", ("TextBox1", title));
            Assert.Equal(new[] { title }, Titles(b));
            // The radio group named "2" set to RadioButton2 searches by author. Both of the
            // author's topics come back, newest first.
            await b.Submit("Button1", ("TextBox1", author), ("2", "RadioButton2"));
            Assert.Equal(new[] { other, title }, Titles(b));
            // An empty search term matches more than this test's two topics.
            await b.Submit("Button1", ("TextBox1", ""));
            Assert.Contains(title, Titles(b));
            Assert.True(Titles(b).Count > 2);
        }

        [Fact]
        public async Task HotPostsComeInOrderOfReplies()
        {
            var (_, sub) = await Browser.Categories(Browser.Unique("hot"));
            var member = await Browser.Member(Browser.Unique("hot"));
            var tag = Browser.Unique("热");
            var (none, one, three) = (tag + "零", tag + "一", tag + "三");
            await Post(member, sub, none);
            int first = await Post(member, sub, one);
            int third = await Post(member, sub, three);
            await Reply(member, first, Browser.Unique("re"));
            for (int i = 0; i < 3; i++) await Reply(member, third, Browser.Unique("re"));

            await member.Get("Admin/hotBBS.aspx");
            var titles = Titles(member);
            // On the full hot list, the topic with three replies comes before the one with one
            // reply.
            Assert.True(titles.IndexOf(three) >= 0 && titles.IndexOf(three) < titles.IndexOf(one));
            Assert.Equal("3", Cell(member.Row(three), "回复次数"));
            // Filtering by the shared tag leaves only these three topics, ordered by 3, 1 and 0
            // replies.
            await member.Submit("Button1", ("TextBox1", tag));
            Assert.Equal(new[] { three, one, none }, Titles(member));
        }
    }
}
