/*
 * Walks the player recharge page in two steps, first area, account and platform, then card or
 * online details. It checks the rendered panels and the Payment and GM_Pay rows written. Every
 * submit uses a new account, so Order finds exactly one row for it.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace EvreTix.Tests
{
    /// <summary>
    /// 玩家充值页 ~/User/Game/Default.aspx
    /// </summary>
    public class RechargeTests
    {
        /// <summary>
        /// GMID 1 and game 1. Tests add aID or post GameArea to pick the area.
        /// </summary>
        const string Page = "/User/Game/Default.aspx?GMID=1&gID=1";

        /// <summary>
        /// A random account keeps orders from other tests and earlier runs out of the lookup that
        /// Order checks with Single.
        /// </summary>
        static string NewAccount() => "t" + Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>
        /// Posts the first step with the next button and returns the browser showing the panel for
        /// the chosen platform.
        /// </summary>
        static Browser Next(string area, string payPlat, string account)
        {
            var b = new Browser();
            b.Get(Page);
            b.Post(("GameArea", area), ("GameNum", account), ("payPlat", payPlat), ("next", "下一步"));
            return b;
        }

        /// <summary>
        /// 该账号的订单：MoneyPay, MoneyTrue, 支付单 Status, Money, Points, CardNum, AreaID, GameID, GMID
        /// </summary>
        static object[] Order(string account)
        {
            // Joins each GM_Pay order to its Payment row by payment number, so fee amounts and
            // points come back together in the order of the summary.
            var rows = Db.Rows("select p.MoneyPay, p.MoneyTrue, p.Status, o.Money, o.Points, o.CardNum, o.AreaID, o.GameID, o.GMID"
                + " from GM_Pay o join Payment p on p.PaymentNum=o.paymentNum where o.GameUser=@p0", account);
            Assert.Single(rows);
            return rows[0];
        }

        [Fact]
        public void Open_ListsGroupPlatformsAndGameAreas_AreaIdChoosesArea()
        {
            // aID=2 preselects area 2 and shows its scale of 50 and its name in the alert.
            string html = new Browser().Get(Page + "&aID=2");
            Assert.Contains("<option value=\"1\">神州行充值卡</option>", html);
            Assert.Contains("<option value=\"4\">5173卡</option>", html);
            // Platform 5 is not offered in the list.
            Assert.DoesNotContain("<option value=\"5\">", html);
            Assert.Contains("<option value=\"1\">电信一区</option>", html);
            Assert.Contains("<option selected=\"selected\" value=\"2\">网通二区</option>", html);
            Assert.Contains("一元人民币 = <asp:Label ID=\"exchangescale\" runat=\"server\">50 </asp:Label>金币", html);
            Assert.Contains("alert('您现在充值区【网通二区】请保存好充值的订单凭据')", html);
        }

        [Fact]
        public void Open_WithoutGameId_AlertsAndLeaves()
        {
            // Without gID the page only alerts and sends the browser to about:blank.
            string html = new Browser().Get("/User/Game/Default.aspx?GMID=1");
            Assert.Contains("alert('确保您的安全，请去正规渠道充值！');location.href='about:blank';", html);
        }

        [Fact]
        public void ChooseArea_ShowsItsNameAndExchangeScale()
        {
            var b = new Browser();
            b.Get(Page);
            // Plays the area dropdown's postback, after which the labels show area 1's name and
            // its scale of 100.
            string html = b.Post(("__EVENTTARGET", "GameArea"), ("GameArea", "1"));
            Assert.Contains(">电信一区</asp:Label>", html);
            Assert.Contains(">100 </asp:Label>元宝", html);
        }

        [Fact]
        public void Next_ShowsThePanelOfThePlatformKind()
        {
            // Platform 1 shows the card panel, with faces such as szx50, and hides part1. It has
            // no cardAmt rows.
            string card = Next("1", "1", NewAccount()).Html;
            Assert.Contains("<option value=\"szx50\">神州行卡50元面额</option>", card);
            Assert.Contains("id=\"part1\" style=\"display:none;\"", card);
            Assert.DoesNotContain("cardAmt", card);

            // Platform 2 shows the per-card panel with one card row to start, so "张卡" appears
            // once, and no face dropdown.
            string yeepay = Next("1", "2", NewAccount()).Html;
            Assert.Contains("<option value='30'>神州行卡30元面额</option>", yeepay);
            Assert.Single(Regex.Matches(yeepay, "张卡"));
            Assert.DoesNotContain("otherCardfaceno", yeepay);

            string online = Next("1", "3", NewAccount()).Html;
            Assert.Contains("<option value=\"100\">100元面额</option>", online);
            Assert.DoesNotContain("otherCardfaceno", online);
        }

        [Fact]
        public void ChangeCardCount_ShowsThatManyCardRows()
        {
            var b = Next("1", "2", NewAccount());
            // Posting cardNum 3 as a postback renders three cardAmt rows, numbered up to the 3rd
            // card.
            string html = b.Post(("__EVENTTARGET", "cardNum"), ("cardNum", "3"));
            Assert.Equal(3, Regex.Matches(html, "<SELECT name=\"cardAmt\"").Count);
            Assert.Contains("第3张卡", html);
        }

        [Fact]
        public void Submit_Card_StoresPaymentAndOrder_AndPostsToGateway()
        {
            // The account holds a double quote to check that it comes out as &quot; in the hidden
            // field.
            string account = NewAccount() + "\"1";
            var b = Next("1", "1", account);
            string html = b.Post(("otherCardfaceno", "szx30"), ("otherCardno", "c001"), ("otherCardPwd", "p001"), ("BtnSubmit", "提交订单"));
            Assert.Contains("<form method=\"POST\" action=\"PayOnline.aspx\" name=\"form2\">", html);
            Assert.Contains("<input type=\"hidden\" name=\"faceno\" value=\"szx30\">", html);
            Assert.Contains("<input type=\"hidden\" name=\"GameNum\" value=\"" + account.Replace("\"", "&quot;") + "\">", html);
            // FrommPoints is 30 × 100 = 3000 before any bonus, while the stored Points of 3600
            // include the 20% bonus.
            Assert.Contains("<input type=\"hidden\" name=\"FrommPoints\" value=\"3000\">", html);
            Assert.Contains("<script>document.form2.submit();</script>", html);
            // 30 元，手续费 3.5%，分区 1 兑换 100、神州行卡赠送 20%
            Assert.Equal(new object[] { 30m, 28.95m, 0, 30m, 3600, "c001", 1, 1, 1 }, Order(account));
        }

        [Fact]
        public void Submit_OnlineInAreaWithoutBonus_RoundsFeeToCents_PointsWithoutBonus()
        {
            string account = NewAccount();
            // Online face 5 means 5 yuan. No card is entered, and the order stores a single space
            // as its card number.
            Next("2", "3", account).Post(("notCardfaceno", "5"), ("BtnSubmit", "提交订单"));
            // 5 元，手续费 1.5% 得 4.925，舍入为 4.92；分区 2 兑换 50，赠送为空
            Assert.Equal(new object[] { 5m, 4.92m, 0, 5m, 250, " ", 2, 1, 1 }, Order(account));
        }

        [Fact]
        public void Submit_517Card_ReadsBonusFromW517()
        {
            string account = NewAccount();
            // Face w517_100 is 100 yuan, so 100 × 100 × 1.05 = 10500 takes the w517 bonus, not the
            // wyk one.
            Next("1", "4", account).Post(("otherCardfaceno", "w517_100"), ("otherCardno", "c517"), ("BtnSubmit", "提交订单"));
            // 分区 1 的 w517 为 5%，wyk 为 8%
            Assert.Equal(10500, Order(account)[4]);
        }

        [Fact]
        public void Submit_TwoYeepayCards_SumsTheirAmounts()
        {
            string account = NewAccount();
            var b = Next("1", "2", account);
            b.Post(("__EVENTTARGET", "cardNum"), ("cardNum", "2"));
            // Repeated names post several values. The cards add up to 40 yuan, which minus a 1.70
            // fee gives 38.30. Points are 40 × 100 × 1.2 = 4800, and the card numbers are joined
            // with a comma.
            string html = b.Post(("cardAmt", "10"), ("cardAmt", "30"), ("cardno", "n1"), ("cardno", "n2"), ("cardpwd", "w1"), ("cardpwd", "w2"), ("BtnSubmit", "提交订单"));
            Assert.Contains("<input type=\"hidden\" name=\"FrpId\" value=\"SZX\">", html);
            Assert.Equal(new object[] { 40m, 38.30m, 0, 40m, 4800, "n1,n2", 1, 1, 1 }, Order(account));
        }

        [Fact]
        public void Submit_WithoutAreaOrPayMethod_AlertsAndStoresNothing()
        {
            string account = NewAccount();
            // Area "0" is no choice, so submitting alerts before anything is stored.
            var b = Next("0", "1", account);
            Assert.Contains("alert('请选择游戏分区！')", b.Post(("otherCardfaceno", "szx30"), ("BtnSubmit", "提交订单")));

            b = new Browser();
            b.Get(Page);
            // With no payPlat posted, submit alerts for a pay method, and GM_Pay gets no row for
            // the account.
            Assert.Contains("alert('请选择支付方式！')", b.Post(("GameArea", "1"), ("GameNum", account), ("BtnSubmit", "提交订单")));
            Assert.Empty(Db.Rows("select 1 from GM_Pay where GameUser=@p0", account));
        }
    }
}
