/*
 * Lets a player top up a game area through a payment platform. On the first request it binds the
 * platforms for the group of the user named by the GMID query value and, when gID is present, that
 * user's areas for the game. next_Click then shows one of three card panels depending on the
 * platform's payType and PayClass. BtnSubmit_Click stores a payment row and a game-pay row and
 * writes a self-submitting form to PayOnline.aspx. The panel Visible flags set by next_Click
 * decide which branch BtnSubmit_Click takes, so next must run before submit; yeepayTable and
 * alterinfo are public strings rebuilt on every request.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Text;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;

public partial class User_Game_Default : System.Web.UI.Page
{
    /// <summary>
    /// Platform lookups shared by next_Click, the card-count handler and BtnSubmit_Click.
    /// </summary>
    B_PayPlat bpp = new B_PayPlat();
    /// <summary>
    /// HTML rows for entering cards, one block per card. Page fields start fresh on each request,
    /// so this is filled only when next_Click or cardNum_SelectedIndexChanged runs in that request.
    /// </summary>
    public string yeepayTable = "";
    /// <summary>
    /// Each handler that reads this first reloads it from the platform selected in payPlat, so its
    /// initial value is not relied on.
    /// </summary>
    M_PayPlat m_PayPlat = new M_PayPlat();
    B_GM_platCard b_GM_platCard = new B_GM_platCard();
    B_Payment pay = new B_Payment();
    public string alterinfo = "";//充值区和比例 信息
    private string notCardMoney;
    /// <summary>
    /// String form of the selected platform's PayClass, spliced into the platCard filter and
    /// compared with "6", "7" and "8" in next_Click.
    /// </summary>
    private string platclass;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists are bound only on the first request; postbacks keep their items through view
        // state.
        if (!IsPostBack)
        {
            notCardMoney = "5";//充值卡默认面额
            // A missing GMID converts to 0 because Convert.ToInt32 of a null string returns 0; a
            // non-numeric value throws FormatException.
            int GMID = Convert.ToInt32(Request.QueryString["GMID"]);

            B_User bUser = new B_User();
            // The user's group decides which payment platforms are offered.
            int GroupID = bUser.GetUserByUserID(GMID).GroupID;


            //由用户检索匹配所属充值平台
            payPlat.DataSource = bpp.GetPayPlatByGroup(GroupID);
            payPlat.DataBind();

            //选择完游戏以后根据User的GMID与游戏ID查出其该游戏分区列表
            if (Request.QueryString["gID"] != null)
            {
                B_Game_Area bga = new B_Game_Area();
                DataTable dt = bga.searchAreaByUser(GMID, Convert.ToInt32(Request.QueryString["gID"]));
                GameArea.DataSource = dt;
                GameArea.DataBind();
                // The placeholder is added after binding, so it sits at the end of the list, and
                // its value "0" is what BtnSubmit_Click and GameArea_SelectedIndexChanged treat as
                // no area chosen.
                GameArea.Items.Add(new ListItem("请选择游戏所属分区", "0"));
                GameArea.SelectedValue = "0";
                if (Request.QueryString["aID"] != null)
                {
                    // Setting SelectedValue to a value that is not among the bound areas throws
                    // ArgumentOutOfRangeException.
                    GameArea.SelectedValue = Request.QueryString["aID"];
                    M_Game_Area mgm = bga.searchGArea(Convert.ToInt32(Request.QueryString["aID"]));

                    // The exchange ratio is read through a second lookup of the selected value,
                    // which at this point equals aID, so both parts describe the same area: one
                    // yuan buys ExchangeScale units of coinName.
                    alterinfo = "<br />您当前充值服务器为：<asp:Label ID=\"Area\" runat=\"server\">" + mgm.AreaName + "</asp:Label>&nbsp;&nbsp; 游戏币兑换比例为：<font color=\"blue\">一元人民币 = <asp:Label ID=\"exchangescale\" runat=\"server\">" + bga.searchGArea(Convert.ToInt32(GameArea.SelectedValue)).ExchangeScale + " </asp:Label>" + mgm.coinName + "</font>";
                    // Written with Response.Write, so the script lands ahead of the page markup
                    // and runs as the page loads.
                    Response.Write("<script>alert('您现在充值区【" + mgm.AreaName+ "】请保存好充值的订单凭据');</script>");
                }
            }
            else
            {
                // Without gID the areas list stays unbound and the script sends the browser to a
                // blank page.
                Response.Write("<script>alert('确保您的安全，请去正规渠道充值！');location.href='about:blank';</script>");
            }

        }
    }

    /// <summary>
    /// Rebuilds the card entry rows when the number of cards changes, the same way the class 7
    /// branch of next_Click does. Example: faceno "10|30|50" and cardNum 2 give options 10, 30 and
    /// 50 and two blocks, each with a cardAmt select and cardno and cardpwd inputs. Because the
    /// blocks reuse the same names, the browser posts the values joined by commas, which
    /// BtnSubmit_Click splits.
    /// </summary>
    protected void cardNum_SelectedIndexChanged(object sender, EventArgs e)
    {
        m_PayPlat = bpp.GetPayPlatByid(Convert.ToInt32(payPlat.SelectedValue));
        platclass = m_PayPlat.PayClass.ToString();
        // Only the first matching platCard row is used; if none matches, Rows[0] throws.
        DataTable dt = b_GM_platCard.Select_Where(" platclass=" + platclass + " and cardno='" + m_PayPlat.payType.Trim() + "'", "cardName,faceno", "platCardID");
        string cardName = dt.Rows[0]["cardName"].ToString();
        string facenos = dt.Rows[0]["faceno"].ToString();
        // faceno holds the available face values separated by '|'.
        string[] facenotemp = facenos.Split('|');
        int i = Convert.ToInt32(cardNum.SelectedValue);
        string s = "";
        for (int j = 0; j < facenotemp.Length; j++)
        {
            s = s + "<option value='" + facenotemp[j].Trim() + "'>" + cardName + facenotemp[j].Trim() + "元面额</option>";
        }
        for (int k = 1; k <= i; k++)
        {
            yeepayTable = yeepayTable + "<tr><td><table><tr><td colspan=\"2\">第" + k + "张卡</td></tr><tr><td>充值卡面额：</td><td><SELECT name=\"cardAmt\" runat=\"server\">" + s + "</SELECT></td></tr><tr><td>卡号：</td><td><input type=\"text\" name=\"cardno\" runat=\"server\"/></td></tr><tr><td>密码</td><td><input type=\"text\" name=\"cardpwd\" runat=\"server\"/></td></tr></table></td></tr>";
        }
    }

    protected void BtnSubmit_Click(object sender, EventArgs e)
    {
        // "0" is the placeholder item added in Page_Load.
        if (GameArea.SelectedValue == "0" || GameArea.SelectedValue == null)
        {
            Response.Write("<script>alert('请选择游戏分区！');</script>");
            return;
        }
        // The panel flags are set only by next_Click, so a submit without it reaches this check.
        if (!otherCard.Visible && !notCard.Visible && !yeeCard.Visible)
        {
            Response.Write("<script>alert('请选择支付方式！');</script>");
            return;
        }



        B_GM_Card bgc = new B_GM_Card();
        StringBuilder realform = new StringBuilder();
        m_PayPlat = bpp.GetPayPlatByid(Convert.ToInt32(payPlat.SelectedValue));
        // One order number is shared by the payment row and the game-pay row so the two can be
        // matched.
        String p2_Order = pay.GetPaymentNum();

        if (otherCard.Visible)
        {
            // For classes 6 and 8 the list value is a face code, which GM_Card maps back to a
            // money amount.
            decimal finalmoney = DataConverter.CDecimal(bgc.GetSelect(otherCardfaceno.SelectedValue).money);
            // Rate is a percentage fee. Example: 100 with Rate 3 gives 100 - 3 = 97.00, rounded to
            // two decimals.
            decimal moneyTrue = Decimal.Round(finalmoney - (finalmoney * DataConverter.CDecimal(m_PayPlat.Rate) / 100),2);

            B_Game_Area bga = new B_Game_Area();

            M_Payment pp = new M_Payment();
            // The payment is booked to the GMID that owns the area.
            pp.UserID = bga.getGMIDByAreaID(Convert.ToInt32(GameArea.SelectedValue));
            pp.PayPlatID = Convert.ToInt32(payPlat.SelectedValue);
            pp.PaymentNum = p2_Order;
            pp.MoneyPay = finalmoney;//没已经减手续费
            pp.MoneyTrue = moneyTrue;//减了手续费用
            pp.PayTime = System.DateTime.Now;
            pp.SuccessTime = System.DateTime.Now;
            pp.Status = 0;
            pp.PlatformInfo = "";
            pp.Remark = "";
            // The id returned by Add is forwarded to PayOnline.aspx as payid.
            int payid = pay.Add(pp);

            M_GM_Pay mgp = new M_GM_Pay();
            B_GM_Pay bgp = new B_GM_Pay();
            mgp.paymentNum = p2_Order;
            mgp.payPlatID = Convert.ToInt32(payPlat.SelectedValue);
            mgp.GameID = bga.searchGArea(Convert.ToInt32(GameArea.SelectedValue)).gID;//游戏id
            mgp.AreaID = Convert.ToInt32(GameArea.SelectedValue);
            mgp.Money = Convert.ToDouble(finalmoney);
            mgp.IsSend = 0;
            mgp.IsChange = 0;
            mgp.GameUser = GameNum.Text;
            mgp.GMID = bga.getGMIDByAreaID(Convert.ToInt32(GameArea.SelectedValue));
            mgp.PayTime = System.DateTime.Now;
            mgp.CardNum = otherCardno.Text;
            mgp.Ismobile = 0;
            mgp.Mobile = "";
            mgp.Post_x = "";
            M_Game_Area magm = bga.searchGArea(Convert.ToInt32(GameArea.SelectedValue));
            int exchangeScale = magm.ExchangeScale;
            string payType = m_PayPlat.payType;
            // XML element names cannot start with a digit, so the platform type "517" is looked up
            // under the element name "w517".
            if (payType == "517")
            {
                payType = "w517";
            }
            XmlDocument xmldoc = new XmlDocument();
            // Reward holds XML with an xml element whose children, named after payment types, give
            // a bonus percentage; if the type has no element, SelectSingleNode returns null and
            // reading InnerText throws.
            xmldoc.LoadXml(magm.Reward);
            string reward = xmldoc.SelectSingleNode("//xml/" + payType).InnerText;
            // Base points without any bonus. Example: 50 yuan at scale 10 gives 500, sent as
            // FrommPoints.
            int fromPoints = Convert.ToInt32(Convert.ToDouble(finalmoney) * exchangeScale);
            // Example: 50 yuan, scale 10 and reward 20 give 50 * 10 * 1.2 = 600 points stored on
            // the game-pay row, while FrommPoints stays 500.
            if (reward.Trim() != "" && reward != null)
            {
                mgp.Points = Convert.ToInt32(Convert.ToDouble(finalmoney) * exchangeScale * (1 + Convert.ToDouble(reward) / 100));
            }
            else
            {
                mgp.Points = Convert.ToInt32(Convert.ToDouble(finalmoney) * exchangeScale);
            }
            mgp.GamePort = Convert.ToInt32(magm.CommPort);
            mgp.GameIP = magm.ServerIP;
            bgp.GetInsert(mgp);

            // Hidden fields carry the order to PayOnline.aspx; values typed by the user or taken
            // from the query are HTML-encoded before being placed in attributes.
            realform.Append("<input type=\"hidden\" name=\"aID\" value=\"" + GameArea.SelectedValue + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"gID\" value=\"" + HttpUtility.HtmlEncode(Request.QueryString["gID"]) + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"GameNum\" value=\"" + HttpUtility.HtmlEncode(GameNum.Text) + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"payPlatID\" value=\"" + payPlat.SelectedValue + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"faceno\" value=\"" + otherCardfaceno.SelectedValue + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"cardnum\" value=\"" + HttpUtility.HtmlEncode(otherCardno.Text) + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"CardPwd\" value=\"" + HttpUtility.HtmlEncode(otherCardPwd.Text) + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"payid\" value=\"" + payid + "\">\n");
            // The field name FrommPoints is posted exactly as spelled.
            realform.Append("<input type=\"hidden\" name=\"FrommPoints\" value=\"" + fromPoints + "\">\n");
        }
        else if (notCard.Visible)
        {
            // For the no-card option the list value is itself the amount in yuan.
            decimal finalmoney = DataConverter.CDecimal(notCardfaceno.SelectedValue);
            decimal moneyTrue = Decimal.Round(finalmoney - (finalmoney * DataConverter.CDecimal(m_PayPlat.Rate) / 100),2);

            B_Game_Area bga = new B_Game_Area();

            M_Payment pp = new M_Payment();
            pp.UserID = bga.getGMIDByAreaID(Convert.ToInt32(GameArea.SelectedValue));
            pp.PayPlatID = Convert.ToInt32(payPlat.SelectedValue);
            pp.PaymentNum = p2_Order;
            pp.MoneyPay = finalmoney;//没已经减手续费
            pp.MoneyTrue = moneyTrue;//减了手续费用
            pp.PayTime = System.DateTime.Now;
            pp.SuccessTime = System.DateTime.Now;
            pp.Status = 0;
            pp.PlatformInfo = "";
            pp.Remark = "";
            int payid = pay.Add(pp);

            M_GM_Pay mgp = new M_GM_Pay();
            B_GM_Pay bgp = new B_GM_Pay();
            mgp.paymentNum = p2_Order;
            mgp.payPlatID = Convert.ToInt32(payPlat.SelectedValue);
            mgp.GameID = bga.searchGArea(Convert.ToInt32(GameArea.SelectedValue)).gID;//游戏id
            mgp.AreaID = Convert.ToInt32(GameArea.SelectedValue);
            mgp.Money = Convert.ToDouble(finalmoney);
            mgp.IsSend = 0;
            mgp.IsChange = 0;
            mgp.GameUser = GameNum.Text;
            mgp.GMID = bga.getGMIDByAreaID(Convert.ToInt32(GameArea.SelectedValue));
            mgp.PayTime = System.DateTime.Now;
            // No card is involved here, so a single space is stored as the card number.
            mgp.CardNum = " ";
            mgp.Ismobile = 0;
            mgp.Mobile = "";
            mgp.Post_x = "";
            M_Game_Area magm = bga.searchGArea(Convert.ToInt32(GameArea.SelectedValue));
            int exchangeScale = magm.ExchangeScale;
            string payType = m_PayPlat.payType;
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(magm.Reward);
            string reward = xmldoc.SelectSingleNode("//xml/" + payType).InnerText;
            int fromPoints = Convert.ToInt32(Convert.ToDouble(finalmoney) * exchangeScale);
            if (reward.Trim() != "" && reward != null)
            {
                mgp.Points = Convert.ToInt32(Convert.ToDouble(finalmoney) * exchangeScale * (1 + Convert.ToDouble(reward) / 100));
            }
            else
            {
                mgp.Points = Convert.ToInt32(Convert.ToDouble(finalmoney) * exchangeScale);
            }
            mgp.GamePort = Convert.ToInt32(magm.CommPort);
            mgp.GameIP = magm.ServerIP;
            bgp.GetInsert(mgp);

            realform.Append("<input type=\"hidden\" name=\"aID\" value=\"" + GameArea.SelectedValue + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"gID\" value=\"" + HttpUtility.HtmlEncode(Request.QueryString["gID"]) + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"GameNum\" value=\"" + HttpUtility.HtmlEncode(GameNum.Text) + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"payPlatID\" value=\"" + payPlat.SelectedValue + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"faceno\" value=\"" + notCardfaceno.SelectedValue + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"payid\" value=\"" + payid + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"FrommPoints\" value=\"" + fromPoints + "\">\n");
        }
        else if (yeeCard.Visible)
        {
            // Repeated fields from yeepayTable arrive as one comma-joined string each.
            string Str_CardAmt = Request.Form["cardAmt"];
            string Str_CardNo = Request.Form["cardno"];
            string Str_CardPwd = Request.Form["cardpwd"];
            decimal finalmoney = 0;
            // Example: two cards posted as "10,30" sum to 40; a single card is parsed directly,
            // and a missing field converts to 0.
            if (Convert.ToInt32(cardNum.SelectedValue) > 1)
            {
                string[] moneytemp = Str_CardAmt.Split(',');
                for (int i = 0; i < moneytemp.Length; i++)
                {
                    finalmoney = finalmoney + Convert.ToInt32(moneytemp[i]);
                }
            }
            else
            {
                finalmoney = Convert.ToInt32(Str_CardAmt);
            }
            decimal moneyTrue = Decimal.Round(finalmoney - (finalmoney * DataConverter.CDecimal(m_PayPlat.Rate) / 100),2);

            B_Game_Area bga = new B_Game_Area();

            M_Payment pp = new M_Payment();
            pp.UserID = bga.getGMIDByAreaID(Convert.ToInt32(GameArea.SelectedValue));
            pp.PayPlatID = Convert.ToInt32(payPlat.SelectedValue);
            pp.PaymentNum = p2_Order;
            pp.MoneyPay = finalmoney;//没已经减手续费
            pp.MoneyTrue = moneyTrue;//减了手续费用
            pp.PayTime = System.DateTime.Now;
            pp.SuccessTime = System.DateTime.Now;
            pp.Status = 0;
            pp.PlatformInfo = "";
            pp.Remark = "";
            int payid = pay.Add(pp);
            M_GM_Pay mgp = new M_GM_Pay();
            B_GM_Pay bgp = new B_GM_Pay();
            mgp.paymentNum = p2_Order;
            mgp.payPlatID = Convert.ToInt32(payPlat.SelectedValue);
            mgp.GameID = bga.searchGArea(Convert.ToInt32(GameArea.SelectedValue)).gID;//游戏id
            mgp.AreaID = Convert.ToInt32(GameArea.SelectedValue);
            mgp.Money = Convert.ToDouble(finalmoney);
            mgp.IsSend = 0;
            mgp.IsChange = 0;
            mgp.GameUser = GameNum.Text;
            mgp.GMID = bga.getGMIDByAreaID(Convert.ToInt32(GameArea.SelectedValue));
            mgp.PayTime = System.DateTime.Now;
            // Holds every posted card number, comma-joined when several cards were entered.
            mgp.CardNum = Str_CardNo;
            mgp.Ismobile = 0;
            mgp.Mobile = "";
            mgp.Post_x = "";
            M_Game_Area magm = bga.searchGArea(Convert.ToInt32(GameArea.SelectedValue));
            int exchangeScale = magm.ExchangeScale;
            string payType = m_PayPlat.payType;
            if (payType == "517")
            {
                payType = "w517";
            }
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(magm.Reward);
            string reward = xmldoc.SelectSingleNode("//xml/" + payType).InnerText;
            int fromPoints = Convert.ToInt32(Convert.ToDouble(finalmoney) * exchangeScale);
            if (reward.Trim() != "" && reward != null)
            {
                mgp.Points = Convert.ToInt32(Convert.ToDouble(finalmoney) * exchangeScale * (1 + Convert.ToDouble(reward) / 100));

            }
            else
            {
                mgp.Points = Convert.ToInt32(Convert.ToDouble(finalmoney) * exchangeScale);
            }
            mgp.GamePort = Convert.ToInt32(magm.CommPort);
            mgp.GameIP = magm.ServerIP;
            bgp.GetInsert(mgp);

            realform.Append("<input type=\"hidden\" name=\"aID\" value=\"" + GameArea.SelectedValue + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"gID\" value=\"" + HttpUtility.HtmlEncode(Request.QueryString["gID"]) + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"GameNum\" value=\"" + HttpUtility.HtmlEncode(GameNum.Text) + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"payPlatID\" value=\"" + payPlat.SelectedValue + "\">\n");
            // Forwarded as the raw comma-joined list of face values.
            realform.Append("<input type=\"hidden\" name=\"cardAmt\" value=\"" + Str_CardAmt + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"cardno\" value=\"" + HttpUtility.HtmlEncode(Str_CardNo) + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"cardpwd\" value=\"" + HttpUtility.HtmlEncode(Str_CardPwd) + "\">\n");
            // The trimmed platform payType travels as FrpId.
            realform.Append("<input type=\"hidden\" name=\"FrpId\" value=\"" + m_PayPlat.payType.Trim() + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"payid\" value=\"" + payid + "\">\n");
            realform.Append("<input type=\"hidden\" name=\"FrommPoints\" value=" + fromPoints + ">\n");
        }

        string res1 = "<form method=\"POST\" action=\"PayOnline.aspx\" name=\"form2\">";
        string res2 = "<input type=\"submit\" id=\"submit1\" value=\"确认支付\" visible=\"false\"> </form>";
        Response.Write("<br>");
        Response.Write("<br>");
        Response.Write("<img src='../../images/prot.gif' /><br>");
        Response.Write("正在提交中....请稍候....");
        // The form's submit button sits after the hidden fields.
        string doit = res1 + realform.ToString() + res2;
        Response.Write(doit);
        // The script submits the form as soon as it loads. Response.End then stops the page, so
        // the browser gets only this output and whatever was written earlier.
        Response.Write("<script>document.form2.submit();</script>");
        Response.End();
    }
    /// <summary>
    /// Recomputes the area notice when the area list changes and clears it when the placeholder is
    /// chosen. Unlike Page_Load, it uses a fixed unit word rather than the area's coinName.
    /// </summary>
    protected void GameArea_SelectedIndexChanged(object sender, EventArgs e)
    {
        alterinfo = "";
        B_Game_Area bga = new B_Game_Area();
        if (GameArea.SelectedValue != "0")
        {
            alterinfo = "<br />您当前充值服务器为：<asp:Label ID=\"Area\" runat=\"server\">" + bga.searchGArea(Convert.ToInt32(GameArea.SelectedValue)).AreaName + "</asp:Label>&nbsp;&nbsp; 元宝兑换比例为：<font color=\"blue\">一元人民币 = <asp:Label ID=\"exchangescale\" runat=\"server\">" + bga.searchGArea(Convert.ToInt32(GameArea.SelectedValue)).ExchangeScale + " </asp:Label>元宝</font>";
        }
    }

    protected void next_Click(object sender, EventArgs e)
    {
        // Hides the first step with an inline style.
        part1.Style.Add("display", "none");
        m_PayPlat = bpp.GetPayPlatByid(Convert.ToInt32(payPlat.SelectedValue));
        platclass = m_PayPlat.PayClass.ToString();
        B_GM_Card bgc = new B_GM_Card();
        // The type "payOnline" leads to the fixed-amount panel; every other type is looked up in
        // platCard.
        if (m_PayPlat.payType.Trim() != "payOnline")
        {
            DataTable dt = b_GM_platCard.Select_Where(" platclass=" + platclass + " and cardno='" + m_PayPlat.payType.Trim() + "'", "cardName,faceno", "platCardID");
            string cardName = dt.Rows[0]["cardName"].ToString();
            string facenos = dt.Rows[0]["faceno"].ToString();
            string[] facenotemp = facenos.Split('|');


            // Classes 6 and 8 get the dropdown panel and class 7 gets the per-card rows; for any
            // other class none of the panel flags are set here.
            if (platclass == "6" || platclass == "8")
            {
                otherCard.Visible = true;
                yeeCard.Visible = false;
                notCard.Visible = false;

                // Clearing first stops repeated clicks from piling up duplicate items.
                otherCardfaceno.Items.Clear();
                for (int i = 0; i < facenotemp.Length; i++)
                {
                    M_GM_Card mgc = bgc.GetSelect(facenotemp[i]);
                    // The item text shows the money amount and the value keeps the face code,
                    // which BtnSubmit_Click maps back through GetSelect.
                    otherCardfaceno.Items.Add(new ListItem(cardName + mgc.money + "元面额", mgc.faceno));
                }
            }
            else if (platclass == "7")
            {
                otherCard.Visible = false;
                yeeCard.Visible = true;
                notCard.Visible = false;
                // The current card count decides how many entry blocks are generated.
                int i = Convert.ToInt32(cardNum.SelectedValue);
                string s = "";
                for (int k = 0; k < facenotemp.Length; k++)
                {
                    s = s + "<option value='" + facenotemp[k].Trim() + "'>" + cardName + facenotemp[k].Trim() + "元面额</option>";
                }
                for (int k = 1; k <= i; k++)
                {
                    yeepayTable = yeepayTable + "<tr><td><table><tr><td colspan=\"2\">第" + k + "张卡</td></tr><tr><td>充值卡面额：</td><td><SELECT name=\"cardAmt\" runat=\"server\">" + s + "</SELECT></td></tr><tr><td>卡号：</td><td><input type=\"text\" name=\"cardno\" runat=\"server\"/></td></tr><tr><td>密码</td><td><input type=\"text\" name=\"cardpwd\" runat=\"server\"/></td></tr></table></td></tr>";
                }
            }
        }
        else
        {
            notCardfaceno.Items.Clear();
            otherCard.Visible = false;
            yeeCard.Visible = false;
            notCard.Visible = true;
            // These values are read as yuan amounts by the notCard branch of BtnSubmit_Click.
            notCardfaceno.Items.Add(new ListItem("1元面额", "1"));
            notCardfaceno.Items.Add(new ListItem("2元面额", "2"));
            notCardfaceno.Items.Add(new ListItem("3元面额", "3"));
            notCardfaceno.Items.Add(new ListItem("4元面额", "4"));
            notCardfaceno.Items.Add(new ListItem("5元面额", "5"));
            notCardfaceno.Items.Add(new ListItem("10元面额", "10"));
            notCardfaceno.Items.Add(new ListItem("20元面额", "20"));
            notCardfaceno.Items.Add(new ListItem("30元面额", "30"));
            notCardfaceno.Items.Add(new ListItem("40元面额", "40"));
            notCardfaceno.Items.Add(new ListItem("100元面额", "100"));
        }
    }


}
