using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;
using Npgsql;

namespace person.Tests
{
    // Drives the running site as a browser does: keeps the session cookie, follows redirects,
    // and posts a page's form back with its hidden fields, the values a user typed and the
    // button pressed (or the __EVENTTARGET of a link command).
    public sealed class Browser
    {
        public static readonly Uri Site = new Uri(Environment.GetEnvironmentVariable("PERSON_URL") ?? "http://127.0.0.1:8080/");
        private static readonly HtmlParser Parser = new HtmlParser();
        private readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });

        static Browser() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); }

        public Uri Url { get; private set; }
        public string Html { get; private set; }
        public IHtmlDocument Doc { get; private set; }
        private Encoding encoding = Encoding.UTF8;

        public Task<string> Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, new Uri(Site, path)));
        }

        // Presses a submit button (an image button is pressed at 1,1), with fields changed first.
        public Task<string> Submit(string button, params (string Name, string Value)[] fields)
        {
            var form = Fields(fields);
            var input = (IHtmlInputElement)Doc.QuerySelector("[name='" + button + "']");
            if (input.Type == "image") { form.Add((button + ".x", "1")); form.Add((button + ".y", "1")); }
            else form.Add((button, input.Value));
            return Post(form);
        }

        // Raises a postback as a link does: javascript:__doPostBack('target','argument').
        public Task<string> PostBack(string target, string argument = "", params (string Name, string Value)[] fields)
        {
            var form = Fields(fields);
            form.RemoveAll(f => f.Name == "__EVENTTARGET" || f.Name == "__EVENTARGUMENT");
            form.Add(("__EVENTTARGET", target));
            form.Add(("__EVENTARGUMENT", argument));
            return Post(form);
        }

        // The innermost table row whose text holds the given text, or null.
        public IElement Row(string text)
        {
            return Doc.QuerySelectorAll("tr").LastOrDefault(tr => tr.TextContent.Contains(text));
        }

        // Follows a link by its text (within the row holding rowText, if given): a postback link posts
        // the form back, any other link is fetched.
        public Task<string> Click(string text, string rowText = null, params (string Name, string Value)[] fields)
        {
            var scope = rowText == null ? (IParentNode)Doc : Row(rowText);
            return Follow(scope.QuerySelectorAll("a").First(a => a.TextContent.Trim() == text), fields);
        }

        private Task<string> Follow(IElement link, params (string Name, string Value)[] fields)
        {
            var href = WebUtility.HtmlDecode(link.GetAttribute("href"));
            if (!href.Contains("__doPostBack")) return Get(new Uri(Url, href).ToString());
            var parts = href.Split('\'');
            return PostBack(parts[1], parts[3], fields);
        }

        // Pages a DataGrid forward (numeric or next/prev pager) until a row holds the text; returns that row or null.
        public async Task<IElement> Find(string text)
        {
            for (int page = 2; Row(text) == null; page++)
            {
                var links = Doc.QuerySelectorAll("a").Where(a => (a.GetAttribute("href") ?? "").Contains("__doPostBack")).ToList();
                var next = links.FirstOrDefault(a => a.TextContent.Trim() == page.ToString()) ?? links.LastOrDefault(a => a.TextContent.Trim() is "..." or ">");
                if (next == null) return null;
                await Follow(next);
            }
            return Row(text);
        }

        // The name of the form field that holds the given value, e.g. a grid's text box in edit mode.
        public string FieldWith(string value)
        {
            return Doc.QuerySelectorAll("input").First(i => i.GetAttribute("value") == value).GetAttribute("name");
        }

        public string Text(string id)
        {
            var element = Doc.GetElementById(id);
            return element is IHtmlInputElement input ? input.Value : element?.TextContent;
        }

        private List<(string Name, string Value)> Fields((string Name, string Value)[] changed)
        {
            var form = new List<(string Name, string Value)>();
            foreach (var element in Doc.Forms[0].Elements)
            {
                string name = element.GetAttribute("name");
                if (name == null || element.HasAttribute("disabled")) continue;
                if (element is IHtmlInputElement input)
                {
                    if (input.Type == "submit" || input.Type == "image" || input.Type == "button") continue;
                    if ((input.Type == "radio" || input.Type == "checkbox") && !input.IsChecked) continue;
                    form.Add((name, input.Value));
                }
                else if (element is IHtmlSelectElement select)
                {
                    var option = select.Options.FirstOrDefault(o => o.IsSelected) ?? select.Options.FirstOrDefault();
                    if (option != null) form.Add((name, option.Value));
                }
                else if (element is IHtmlTextAreaElement area) form.Add((name, area.Value));
            }
            foreach (var field in changed)
            {
                int at = form.FindIndex(f => f.Name == field.Name);
                if (at >= 0) form[at] = field; else form.Add(field);
            }
            return form;
        }

        private Task<string> Post(List<(string Name, string Value)> form)
        {
            var body = string.Join("&", form.Select(f => Encode(f.Name) + "=" + Encode(f.Value)));
            var action = new Uri(Url, Doc.Forms[0].GetAttribute("action") ?? "");
            var request = new HttpRequestMessage(HttpMethod.Post, action);
            request.Content = new ByteArrayContent(Encoding.ASCII.GetBytes(body));
            request.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
            return Send(request);
        }

        private string Encode(string value)
        {
            return string.Concat(encoding.GetBytes(value ?? "").Select(b =>
                char.IsAsciiLetterOrDigit((char)b) || "-_.".Contains((char)b) ? ((char)b).ToString() : "%" + b.ToString("X2")));
        }

        private async Task<string> Send(HttpRequestMessage request)
        {
            var response = await http.SendAsync(request);
            var bytes = await response.Content.ReadAsByteArrayAsync();
            string charset = response.Content.Headers.ContentType?.CharSet;
            encoding = string.IsNullOrEmpty(charset) ? Encoding.UTF8 : Encoding.GetEncoding(charset);
            Url = response.RequestMessage.RequestUri;
            Html = encoding.GetString(bytes);
            Doc = Parser.ParseDocument(Html);
            if (response.StatusCode != HttpStatusCode.OK)
                throw new HttpRequestException((int)response.StatusCode + " " + Url + "\n" + Doc.Body?.TextContent);
            return Html;
        }

        // A member registered on Reg.aspx (of the given kind, else 0) and logged in on uLogin.aspx.
        public static async Task<Browser> Member(string name, string kind = null)
        {
            var browser = new Browser();
            await browser.Get(kind == null ? "Reg.aspx" : "Reg.aspx?kind=" + kind);
            await browser.Submit("Button1", ("txtUserName", name), ("txtPsw", "pw"), ("txtPsw1", "pw"));
            await browser.LogIn(name);
            return browser;
        }

        // Logs a member registered by Member in on uLogin.aspx.
        public async Task LogIn(string name)
        {
            await Get("uLogin.aspx");
            await Submit("Button1", ("tname", name), ("tpass", "pw"));
        }

        // The admin logged in on Admin/Default.aspx.
        public static async Task<Browser> Admin()
        {
            var browser = new Browser();
            await browser.Get("Admin/Default.aspx");
            await browser.Submit("ImageButton1", ("tname", "admin"), ("tpass", "admin"));
            return browser;
        }

        // A main category made on Admin/Info_Bmzd.aspx and a subcategory of it on Admin/Class_Add.aspx,
        // both named name; returns their ids.
        public static async Task<(int Category, int Sub)> Categories(string name)
        {
            var admin = await Admin();
            await admin.Get("Admin/Info_Bmzd.aspx?tblName=大类");
            await admin.Submit("AddButton", ("txtTitle", name), ("txtRate", "0"));
            await admin.Get("Admin/Class_Add.aspx");
            await admin.Submit("btnew", ("tbtitle", name), ("dplKind", name));
            return ((int)Scalar("select id from 大类 where sName=$1", name), (int)Scalar("select id from tblClass where 名称=$1", name));
        }

        public static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        // Reads the database behind the stand-in, to see a page's effect or set up what no page makes.
        public static object Scalar(string sql, params object[] values)
        {
            using var conn = new NpgsqlConnection(Environment.GetEnvironmentVariable("PG_CONN") ?? "Host=127.0.0.1;Port=5433;Username=postgres;Database=person");
            conn.Open();
            using var cmd = new NpgsqlCommand(sql, conn);
            foreach (var value in values) cmd.Parameters.Add(new NpgsqlParameter { Value = value });
            return cmd.ExecuteScalar();
        }
    }
}
