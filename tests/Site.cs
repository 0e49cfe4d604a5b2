/*
 * Gives the tests a browser-like HTTP client that keeps cookies and follows redirects, and that
 * replays ASP.NET hidden fields on postback. It also runs parameterized SQL against the test
 * PostgreSQL database. Browser remembers the last response's URL and HTML, so Post needs an
 * earlier Get or Post for its form and target. Test parallelization is off, so tests run one at a
 * time against the shared site and database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Npgsql;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace EvreTix.Tests
{
    /// <summary>
    /// 像浏览器一样访问 test.sh 启动的站点：取页面，带隐藏字段回发表单
    /// </summary>
    public class Browser
    {
        /// <summary>
        /// The cookie container carries the forms login cookie across every request of one Browser.
        /// Each new Browser starts logged out.
        /// </summary>
        readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            BaseAddress = new Uri("http://127.0.0.1:8080"),
            Timeout = TimeSpan.FromMinutes(3)
        };

        /// <summary>
        /// Path and query of the last request after redirects, which tests compare with the
        /// expected page.
        /// </summary>
        public string Url { get; private set; }
        public string Html { get; private set; }

        public string Get(string url)
        {
            return Read(client.GetAsync(url).Result);
        }

        /// <summary>
        /// 打开要登录的页面，在登录页登录后回到该页
        /// </summary>
        public static Browser LoggedIn(string url, string userName = "gm1", string password = "123456")
        {
            var b = new Browser();
            b.Get(url);
            b.Post(("UserName", userName), ("UserPwd", password), ("login", "登录"));
            return b;
        }

        /// <summary>
        /// 回发当前页的表单：隐藏字段加给出的控件值（同名可多次）
        /// </summary>
        public string Post(params (string Name, string Value)[] fields)
        {
            // Takes the "__" hidden fields in name, id, value order and HTML-decodes their values.
            // It drops any that a given field overrides and appends the given fields, which may
            // repeat a name.
            var form = Regex.Matches(Html, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"")
                .Select(m => (m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value)))
                .Where(h => !fields.Any(f => f.Name == h.Item1))
                .Concat(fields)
                .Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2));
            // Posts back to the current URL, just as the page's own form does.
            return Read(client.PostAsync(Url, new FormUrlEncodedContent(form)).Result);
        }

        string Read(HttpResponseMessage response)
        {
            // The request message after redirects holds the final URL.
            Url = response.RequestMessage.RequestUri.PathAndQuery;
            Html = response.Content.ReadAsStringAsync().Result;
            return Html;
        }
    }

    public static class Db
    {
        const string Connection = "Host=127.0.0.1;Port=5432;Database=evretix;Username=evretix;Password=evretix";

        public static List<object[]> Rows(string sql, params object[] values)
        {
            using var conn = new NpgsqlConnection(Connection);
            conn.Open();
            using var cmd = new NpgsqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
            {
                // Values bind to @p0, @p1 and so on in argument order.
                cmd.Parameters.AddWithValue("p" + i, values[i]);
            }
            // Each call opens its own connection and reads every row into arrays of column values
            // in query order.
            using var reader = cmd.ExecuteReader();
            var rows = new List<object[]>();
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
            return rows;
        }
    }
}
