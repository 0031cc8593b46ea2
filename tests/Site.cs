using System.Diagnostics;
using System.IO.Compression;
using System.Text;
using System.Net;
using System.Text.RegularExpressions;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace OnlineExam.Tests
{
    /// <summary>A browser for the running site: GET a page, post it back with its form's values.</summary>
    public class Browser
    {
        public const string Root = "http://127.0.0.1:8080/";
        readonly HttpClient client;
        public string Html { get; private set; } = "";
        public Uri Url { get; private set; }
        public HttpStatusCode Status { get; private set; }

        public Browser()
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true })
            { Timeout = TimeSpan.FromSeconds(90) };
        }

        public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(Root), path)));

        public byte[] Bytes { get; private set; } = Array.Empty<byte>();

        /// <summary>Posts the current page's form back: its fields, then the given ones; a button is named by its field name.</summary>
        public string Post(string button, params (string name, string value)[] values) => PostBack(button, null, null, values);

        /// <summary>__doPostBack(target, argument), as a link button or an AutoPostBack control does.</summary>
        public string Event(string target, string argument = "", params (string name, string value)[] values) => PostBack(null, target, argument, values);

        string PostBack(string button, string target, string argument, (string name, string value)[] values)
        {
            var form = Fields(Html);
            if (target != null) { form["__EVENTTARGET"] = target; form["__EVENTARGUMENT"] = argument; }
            foreach (var (n, v) in values) { if (v == null) form.Remove(Name(n)); else form[Name(n)] = v; }
            if (button != null) form[Name(button)] = Regex.Match(Html, "name=\"" + Regex.Escape(Name(button)) + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value is var b && b != "" ? WebUtility.HtmlDecode(b) : "x";
            var action = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            HttpContent content;
            if (files.Count == 0)
                content = new FormUrlEncodedContent(form);
            else
            {
                var multi = new MultipartFormDataContent();
                foreach (var kv in form) multi.Add(new StringContent(kv.Value), kv.Key);
                foreach (var (n, f, data) in files)
                    if (f != "") multi.Add(new ByteArrayContent(data), n, f);
                    else multi.Add(new ByteArrayContent(data) { Headers = { { "Content-Disposition", $"form-data; name=\"{n}\"; filename=\"\"" } } });
                files.Clear();
                content = multi;
            }
            return Send(new HttpRequestMessage(HttpMethod.Post, new Uri(Url, action)) { Content = content });
        }

        readonly List<(string, string, byte[])> files = new();
        /// <summary>Attaches a file to the next post, for the file input whose id or name is given; a file name "" posts the input left empty, as a browser does.</summary>
        public void Attach(string input, string fileName, byte[] data) => files.Add((Name(input), fileName, data));

        /// <summary>The form name of a control given by its name, its id or the end of its name (a link button's post-back target).</summary>
        public string Name(string control)
        {
            if (control.StartsWith("__") || Regex.IsMatch(Html, "name=\"" + Regex.Escape(control) + "\"")) return control;
            var m = Regex.Match(Html, "name=\"([^\"]+)\"[^>]*id=\"" + Regex.Escape(control) + "\"|id=\"" + Regex.Escape(control) + "\"[^>]*name=\"([^\"]+)\"");
            if (m.Success) return m.Groups[1].Success && m.Groups[1].Value != "" ? m.Groups[1].Value : m.Groups[2].Value;
            m = Regex.Match(Html, "name=\"([^\"]*\\$" + Regex.Escape(control) + ")\"");
            if (m.Success) return m.Groups[1].Value;
            m = Regex.Match(Html, "__doPostBack\\((?:&#39;|')([^'&]*\\$" + Regex.Escape(control) + ")(?:&#39;|')");
            return m.Success ? m.Groups[1].Value : control;
        }

        string Send(HttpRequestMessage request)
        {
            using var response = client.Send(request);
            Status = response.StatusCode;
            Url = response.RequestMessage.RequestUri;
            Bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
            Html = System.Text.Encoding.UTF8.GetString(Bytes);
            return Html;
        }

        /// <summary>The values a browser would send: text inputs, hidden fields, ticked boxes, chosen options, text areas.</summary>
        public static Dictionary<string, string> Fields(string html)
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(html, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                string Attr(string a) => WebUtility.HtmlDecode(Regex.Match(m.Value, "\\s" + a + "=\"([^\"]*)\"", RegexOptions.IgnoreCase).Groups[1].Value);
                var type = Attr("type").ToLowerInvariant();
                if (Attr("name") == "" || type is "submit" or "button" or "image" or "file") continue;
                if ((type is "checkbox" or "radio") && !Regex.IsMatch(m.Value, "checked", RegexOptions.IgnoreCase)) continue;
                form[Attr("name")] = type is "checkbox" or "radio" && Attr("value") == "" ? "on" : Attr("value");
            }
            foreach (Match s in Regex.Matches(html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                var opt = Regex.Match(s.Groups[2].Value, "<option[^>]*selected[^>]*value=\"([^\"]*)\"|<option[^>]*value=\"([^\"]*)\"[^>]*selected", RegexOptions.IgnoreCase);
                if (!opt.Success) opt = Regex.Match(s.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"", RegexOptions.IgnoreCase);
                if (opt.Success) form[WebUtility.HtmlDecode(s.Groups[1].Value)] = WebUtility.HtmlDecode(opt.Groups[1].Success && opt.Groups[1].Value != "" ? opt.Groups[1].Value : opt.Groups[2].Value);
            }
            foreach (Match t in Regex.Matches(html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
                form[WebUtility.HtmlDecode(t.Groups[1].Value)] = WebUtility.HtmlDecode(t.Groups[2].Value.TrimStart('\r', '\n'));
            return form;
        }

        /// <summary>Logs in on ~/Default.aspx with the first pair of boxes.</summary>
        public static Browser Login(string id, string password)
        {
            var b = new Browser();
            b.Get("Default.aspx");
            b.Post("btn", ("txtusername", id), ("txtpassword", password));
            return b;
        }
    }

    /// <summary>The checkout's folders: its root (where start.sh is) and the web application's.</summary>
    public static class Folders
    {
        public static readonly string Repo = RepoRoot();
        public static readonly string App = Path.Combine(Repo, "Onlineexam", "src", "Onlineexam");

        static string RepoRoot()
        {
            var d = new DirectoryInfo(AppContext.BaseDirectory);
            while (d != null && !File.Exists(Path.Combine(d.FullName, "start.sh"))) d = d.Parent;
            return d.FullName;
        }
    }

    /// <summary>The site's MariaDB database, for data that no page makes and for checking what pages stored.</summary>
    public static class Db
    {
        static readonly string Socket = Path.Combine(Folders.Repo, "run", "mysqld.sock");

        /// <summary>Runs SQL; returns the rows, tab-separated, without the header.</summary>
        public static string Sql(string sql)
        {
            var p = Process.Start(new ProcessStartInfo("mariadb", $"--socket={Socket} -u root -N -B cvonlineexam2")
            { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true });
            p.StandardInput.Write(sql);
            p.StandardInput.Close();
            var output = p.StandardOutput.ReadToEnd();
            var error = p.StandardError.ReadToEnd();
            p.WaitForExit();
            if (p.ExitCode != 0) throw new InvalidOperationException(error);
            return output.TrimEnd('\n');
        }

        /// <summary>A fresh id for data a test makes, so that tests don't meet each other's rows.</summary>
        public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    public static class Pdf
    {
        /// <summary>The text of a PDF's (deflated) content streams.</summary>
        public static string Text(byte[] pdf)
        {
            var text = new StringBuilder();
            foreach (Match m in Regex.Matches(Encoding.Latin1.GetString(pdf), "stream\r?\n(.*?)endstream", RegexOptions.Singleline))
                try { text.Append(new StreamReader(new ZLibStream(new MemoryStream(Encoding.Latin1.GetBytes(m.Groups[1].Value)), CompressionMode.Decompress), Encoding.Latin1).ReadToEnd()); }
                catch (InvalidDataException) { }
            return text.ToString();
        }
    }
}
