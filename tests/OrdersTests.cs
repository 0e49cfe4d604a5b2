/*
 * Checks the login redirect flow and the GM's orders page for today: which orders are listed,
 * their result text, the search filters, and paging by links and by the page dropdown. Tests read
 * the page through regexes over the HTML. The paging test inserts its own GM and 45 orders
 * straight into the database.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace EvreTix.Tests
{
    /// <summary>
    /// GM 登录与今日订单页 ~/User/Payment.aspx
    /// </summary>
    public class OrdersTests
    {
        const string Page = "/User/Payment.aspx";

        /// <summary>
        /// Collects the first cell of each row in display order, which is the order number.
        /// </summary>
        static string[] Shown(string html) =>
            Regex.Matches(html, "<tr>\\s*<td>(\\w+)</td>").Select(m => m.Groups[1].Value).ToArray();

        /// <summary>
        /// Reads the digits right after the element with that id, giving "" if the text is not
        /// numeric.
        /// </summary>
        static string Label(string html, string id) => Regex.Match(html, "id=\"" + id + "\">(\\d+)<").Groups[1].Value;

        [Fact]
        public void Login_SendsToLoginPage_RefusesWrongPassword_ReturnsOnRightOne()
        {
            var b = new Browser();
            b.Get(Page);
            // ReturnUrl comes URL-encoded with lowercase "%2f".
            Assert.Equal("/User/Login.aspx?ReturnUrl=%2fUser%2fPayment.aspx", b.Url);
            // A wrong password writes the alert and leaves the browser on the login page.
            Assert.Contains("alert('用户名或密码错误！')", b.Post(("UserName", "gm1"), ("UserPwd", "12345"), ("login", "登录")));
            Assert.StartsWith("/User/Login.aspx", b.Url);
            b.Post(("UserName", "gm1"), ("UserPwd", "123456"), ("login", "登录"));
            Assert.Equal(Page, b.Url);
            Assert.Contains("<table", b.Html);

            // 站外的回址不去，到默认页
            b = new Browser();
            // An absolute ReturnUrl fails the login page's local-path check, so the login lands on
            // the default page, which is this orders page.
            b.Get("/User/Login.aspx?ReturnUrl=http://example.invalid/");
            b.Post(("UserName", "gm1"), ("UserPwd", "123456"), ("login", "登录"));
            Assert.Equal(Page, b.Url);
        }

        [Fact]
        public void Orders_ListOnlyTheGMsPaidUnhiddenOrdersOfToday()
        {
            string html = Browser.LoggedIn(Page).Html;
            // D006 隐藏、D007 昨天、D008 另一 GM、D009 未付
            Assert.Equal(new[] { "D005", "D004", "D003", "D002", "D001" }, Shown(html));
            // Allnum is the order count and PageSize the page count: 5 rows fit on 1 page, while
            // 45 rows need 3.
            Assert.Equal("5", Label(html, "Allnum"));
            Assert.Equal("1", Label(html, "PageSize"));
        }

        [Fact]
        public void Orders_ShowResultAndCardNumbers()
        {
            string html = Browser.LoggedIn(Page).Html;
            Assert.Contains("<td>szx0001</td><td>2", html);
            Assert.Contains("<td>y001</br>y002</td>", html);
            Assert.Contains("<td>网银支付</td>", html);
            Assert.Contains("<td>成功|已发送|已改库</td>", html);
            Assert.Contains("<td>成功|已发送|未改库</td>", html);
            Assert.Contains("<td>成功|未发送|未改库</td>", html);
            Assert.Contains("<td>成功|发送失败|未改库</td>", html);
            Assert.Contains("<td>成功|已发送|改库失败</td>", html);
        }

        [Fact]
        public void Search_ByAreaAccountPlatformAndAllThree()
        {
            var b = Browser.LoggedIn(Page);
            // Area 0, an empty GameNum and payPlat 0 leave that filter off. Given filters combine,
            // as the last query finds only the one order matching all three.
            Assert.Equal(new[] { "D004", "D003" }, Shown(b.Post(("Area", "2"), ("GameNum", ""), ("payPlat", "0"), ("search", "查询"))));
            Assert.Equal(new[] { "D003", "D001" }, Shown(b.Post(("Area", "0"), ("GameNum", "player01"), ("payPlat", "0"), ("search", "查询"))));
            Assert.Equal(new[] { "D005", "D003" }, Shown(b.Post(("Area", "0"), ("GameNum", ""), ("payPlat", "3"), ("search", "查询"))));
            Assert.Equal(new[] { "D005" }, Shown(b.Post(("Area", "1"), ("GameNum", "player02"), ("payPlat", "3"), ("search", "查询"))));
        }

        [Fact]
        public void Paging_TwentyAPage_LinksAndPageListReachTheirPages()
        {
            // 自建一个无分区的 GM 与 45 张今日已付订单（前 40 张账号 pager）：第 1 页 45-26，第 2 页 25-6，第 3 页 5-1
            string name = "p" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // GroupID 3 with the password stored as uppercase MD5 hex lets the new user log in as
            // a GM.
            int gm = (int)Db.Rows("insert into UserInfo (UserName, UserPwd, GroupID) values (@p0, upper(md5('pw')), 3) returning UserID", name)[0][0];
            // Makes orders P01 to P45 for the new GM, with lpad keeping numbers two digits so
            // page3 reads "P05", not "P5".
            Db.Rows("insert into GM_Pay (paymentNum, payPlatID, GameID, AreaID, GMID, GameUser, CardNum, Money, Points, PayTime, Status)"
                + " select 'P' || lpad(n::text, 2, '0'), 1, 1, 1, @p0, case when n <= 40 then 'pager' else 'other' end, 'c', 1, 1, now(), 1 from generate_series(1, 45) n", gm);
            string[] page1 = Enumerable.Range(26, 20).Reverse().Select(n => "P" + n).ToArray();
            // Page 2 spans P25 to P06, and the "00" format pads 6 to 9 to match the stored
            // numbers.
            string[] page2 = Enumerable.Range(6, 20).Reverse().Select(n => "P" + n.ToString("00")).ToArray();
            string[] page3 = { "P05", "P04", "P03", "P02", "P01" };

            // Logs in as the new GM so the list holds only its 45 orders.
            var b = Browser.LoggedIn(Page, name, "pw");
            Assert.Equal(page1, Shown(b.Html));
            Assert.Equal("45", Label(b.Html, "Allnum"));
            Assert.Equal("3", Label(b.Html, "PageSize"));

            // Finds the anchor with the given text, whose href is a "?Currentpage=" query, and
            // gets this page with that query. A missing link gives "" and just reopens page 1.
            string Follow(string link) =>
                b.Get(Page + Regex.Match(b.Html, "<a href=(\\?Currentpage=[^>]+)>" + link + "</a>").Groups[1].Value);
            Assert.Equal(page2, Shown(Follow("下一页")));
            Assert.Equal(page3, Shown(Follow("尾页")));
            Assert.Equal("3", Label(b.Html, "Nowpage"));
            Assert.Equal(page2, Shown(Follow("上一页")));
            Assert.Equal(page1, Shown(Follow("首页")));

            // Setting __EVENTTARGET plays the page dropdown's postback, so choosing 3 jumps
            // straight to page 3.
            Assert.Equal(page3, Shown(b.Post(("__EVENTTARGET", "DropDownList1"), ("DropDownList1", "3"))));
            Assert.Equal("3", Label(b.Html, "Nowpage"));

            // 在第 3 页查询 pager 得 2 页（第 1 页 40-21，第 2 页 20-1），到其末页；翻页仍按查询条件
            string[] found1 = Enumerable.Range(21, 20).Reverse().Select(n => "P" + n).ToArray();
            string[] found2 = page2.Skip(5).Concat(page3).ToArray();
            // The search is posted from page 3 but the 40 matches have only 2 pages, so it shows
            // the last one. found2 is P20 to P06 from page2 followed by P05 to P01.
            Assert.Equal(found2, Shown(b.Post(("DropDownList1", "3"), ("payPlat", "0"), ("GameNum", "pager"), ("search", "查询"))));
            // The page dropdown now lists just two pages.
            Assert.Equal(2, Regex.Matches(b.Html, "value=\"\\d+\">\\d+</option>").Count);
            Assert.Contains("<option selected=\"selected\" value=\"2\">2</option>", b.Html);
            // The previous-page link keeps the filter and shows P40 to P21, not the unfiltered
            // page 1.
            Assert.Equal(found1, Shown(Follow("上一页")));
            // Changing page through the dropdown with the filter fields posted still returns the
            // filtered page 2.
            Assert.Equal(found2, Shown(b.Post(("__EVENTTARGET", "DropDownList1"), ("DropDownList1", "2"), ("payPlat", "0"), ("GameNum", "pager"))));
        }
    }
}
