/*
 * Drives the GM area edit page on the test site. Opening it needs a login and shows the area's
 * fields and bonus percentages, and saving writes the fields plus a rebuilt Reward XML. The saved
 * scale and bonus then set the points of later recharges. Tests that save first clone a fresh
 * area, so each one changes only its own row.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace EvreTix.Tests
{
    /// <summary>
    /// GM 分区修改页 ~/User/manage_playgame_updateGM.aspx
    /// </summary>
    public class AreaEditTests
    {
        /// <summary>
        /// Ends with "ID=" so every test appends the area ID it opens.
        /// </summary>
        const string Page = "/User/manage_playgame_updateGM.aspx?ID=";

        /// <summary>
        /// Takes the value attribute of the text input with the given name. A box without a value,
        /// or no such box, gives "", so an empty bonus reads as "".
        /// </summary>
        static string Box(string html, string id) =>
            Regex.Match(html, "<input type=\"text\"(?: value=\"([^\"]*)\")? name=\"" + id + "\"").Groups[1].Value;

        /// <summary>
        /// 测试自己的分区：游戏 7，GM 1，兑换 10，赠送全空，有规则
        /// </summary>
        static int NewArea() => (int)Db.Rows("insert into Game_Area (gID, GMID, AreaName, ServerIP, CommPort, CommPwd, ExchangeScale, coinName, Reward, Rules)"
            + " select 7, 1, '测试区', '127.0.0.1', '9001', 'x', 10, '金币', Reward, '规则' from Game_Area where ID=2 returning ID")[0][0];

        [Fact]
        public void Open_SendsToLoginAndBack_ShowsTheAreasValues()
        {
            var b = new Browser();
            // A visitor who is not logged in is sent to the login page, and posting the login form
            // returns to this same URL.
            b.Get(Page + "1");
            Assert.StartsWith("/User/Login.aspx?ReturnUrl=", b.Url);
            string html = b.Post(("UserName", "gm1"), ("UserPwd", "123456"), ("login", "登录"));
            Assert.Equal(Page + "1", b.Url);
            Assert.Equal("电信一区", Box(html, "areaName"));
            Assert.Equal("100", Box(html, "exchangeScale"));
            Assert.Contains("<option selected=\"selected\" value=\"9001\">", html);
            Assert.Contains("<option selected=\"selected\" value=\"100000\">", html);
            Assert.Equal("10", Box(html, "payOnline"));
            Assert.Equal("20", Box(html, "payMove"));
            Assert.Equal("5", Box(html, "wyqk"));
            Assert.Equal("8", Box(html, "wyk"));
            // The shengda bonus of area 1 is empty in its Reward.
            Assert.Equal("", Box(html, "shengda"));

            // 别的 GM 的分区（3 属于 gm2）转到分区管理
            b.Get(Page + "3");
            Assert.Equal("/User/AreaManage.aspx", b.Url);
        }

        [Fact]
        public void Save_StoresFieldsAndRewardXml_KeepsGame_ReopensWithSavedValues()
        {
            int id = NewArea();
            var b = Browser.LoggedIn(Page + id);
            // Post sends only the hidden fields and these values, so boxes left out (payOnline,
            // szx) are saved empty. Game and rules, which are not on the form, keep 7 and "规则".
            string html = b.Post(("areaName", "新区"), ("commPort", "9002"), ("exchangeScale", "200"), ("Condition", "5"), ("PointMax", "50000"),
                ("wyqk", "6"), ("wyk", "12"), ("ltk", "3"), ("updateBT", "修改"));
            Assert.Contains("<script>alert('修改成功！');location.href='AreaList.aspx?gID=7';</script>", html);

            var row = Db.Rows("select AreaName, CommPort, ExchangeScale, Condition, PointMax, gID, Rules, Reward from Game_Area where ID=@p0", id)[0];
            // row[..7] is an array range slice with the first seven columns, leaving Reward for
            // the checks below.
            Assert.Equal(new object[] { "新区", "9002", 200, 5, 50000, 7, "规则" }, row[..7]);
            string reward = (string)row[7];
            Assert.StartsWith("<xml><payOnline></payOnline><szx></szx>", reward);
            Assert.Contains("<w517>6</w517>", reward);
            // One posted box fills several tags: ltk is written to ltk, x and UNICOM, and wyk to
            // wyk and m.
            Assert.Contains("<ltk>3</ltk><x>3</x><UNICOM >3</UNICOM >", reward);
            Assert.EndsWith("<wyk>12</wyk><m>12</m><y></y><YPCARD></YPCARD></xml>", reward);

            // Opening the page again reads the percentages back out of the saved Reward XML.
            html = b.Get(Page + id);
            Assert.Equal("12", Box(html, "wyk"));
            Assert.Equal("6", Box(html, "wyqk"));
            Assert.Equal("200", Box(html, "exchangeScale"));
        }

        [Fact]
        public void Back_GoesToAreaManage()
        {
            var b = Browser.LoggedIn(Page + "1");
            b.Post(("back", "返回"));
            Assert.Equal("/User/AreaManage.aspx", b.Url);
        }

        [Fact]
        public void RechargePoints_FollowTheSavedScaleAndBonus()
        {
            int id = NewArea();
            // payMove holds the bonus that szx card faces use, as area 1 shows 20 there and
            // charges a 20% szx bonus.
            Browser.LoggedIn(Page + id).Post(("exchangeScale", "200"), ("payMove", "15"), ("updateBT", "修改"));

            // The account carries the area ID so that the GM_Pay lookup finds this test's order.
            string account = "s" + id;
            var b = new Browser();
            b.Get("/User/Game/Default.aspx?GMID=1&gID=7");
            b.Post(("GameArea", id.ToString()), ("GameNum", account), ("payPlat", "1"), ("next", "下一步"));
            b.Post(("otherCardfaceno", "szx30"), ("otherCardno", "c1"), ("BtnSubmit", "提交订单"));
            // 30 元 x 200 x (1 + 15%)
            Assert.Equal(6900, Db.Rows("select Points from GM_Pay where GameUser=@p0", account)[0][0]);
        }
    }
}
