/*
 * Lists the logged-in user's paid, visible orders from the start of today and lets the user filter
 * them by area, pay platform and game account name. Page_Load loads the user and fills the filter
 * lists. It then either rebuilds a search from a paging link's query string or runs the default
 * query. search_Click builds the SQL where-text, and Bind shows one 20-row page of the result.
 * Bind also writes the first, previous, next and last links so they carry the current filters, and
 * refills the page-jump list. GetResult and GetCardNum are text formatters for the order grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.Common;
using EvreTix.BLL;
using EvreTix.Model;

namespace EvreTix.WebSite.User
{
    public partial class Payment : System.Web.UI.Page
    {
        B_GM_Pay bll = new B_GM_Pay();
        public string areaName = "";

        /// <summary>
        /// Holds the logged-in user. It is reloaded on every request in Page_Load, before any event
        /// handler reads mu.UserID.
        /// </summary>
        M_UserInfo mu = new M_UserInfo();
        protected void Page_Load(object sender, EventArgs e)
        {
            B_User buser = new B_User();
            buser.CheckIsLogin();
            mu = buser.GetLogin();
            if (!Page.IsPostBack)
            {
                // 初始化分区
                B_Game_Area areaBll = new B_Game_Area();
                // Pay platforms are chosen by the group stored on the user's record, not by the
                // session copy in mu.
                M_UserInfo info = buser.GetUserByUserID(mu.UserID);
                int gid = info.GroupID;

                B_PayPlat bpayPlat = new B_PayPlat();
                payPlat.DataSource = bpayPlat.GetPayPlatByGroup(gid);
                payPlat.DataBind();
                // The "all" entry has value "0" and is added after DataBind, so it sits at the end
                // of the list; search_Click treats "0" as no platform filter.
                payPlat.Items.Add(new ListItem("所有支付方式", "0", true));
                payPlat.SelectedValue = "0";
                DataTable areatable = areaBll.searchAreaByGMID(mu.UserID);
                // With no areas, the Area list stays empty and gets no "0" entry; search_Click's
                // empty-value check covers that case.
                if (areatable != null && areatable.Rows.Count > 0)
                {
                    Area.DataSource = areatable;
                    Area.DataBind();
                    Area.Items.Add(new ListItem("所有分区", "0", true));
                    Area.SelectedValue = "0";
                }
                // Only paging links write GameNum, so its presence means the request came from a
                // link: the filters are put back into the controls and the search is run again.
                if (Request.QueryString["GameNum"] != null)//翻页带来的查询条件
                {
                    Area.SelectedValue = Request.QueryString["Area"];
                    payPlat.SelectedValue = Request.QueryString["payPlat"];
                    GameNum.Text = Request.QueryString["GameNum"];
                    search_Click(sender, e);
                }
                else
                {
                    // Default view with the same base filter as search_Click. DateTime.Now.Date is
                    // written as text, so only orders with a PayTime after midnight today match.
                    DataTable dt = bll.SelectOrder(" where GMID=" + mu.UserID + " and Status=1 and IsHidden=0 and PayTime >'" + DateTime.Now.Date + "'");//查该会员所在的所有区
                    if (dt != null) { Bind(dt); }
                }
                // This runs after Bind, so the page-jump list ends up on the page named in the
                // link.
                if (Request.QueryString["Currentpage"] != null)
                {
                    DropDownList1.SelectedValue = Request.QueryString["Currentpage"];
                }
            }
        }
        protected void search_Click(object sender, EventArgs e)
        {
            // Each filter below adds one "and" clause to this base text; an empty or "0" choice
            // adds nothing.
            string strWhere = " where GMID=" + mu.UserID + " and Status=1 and IsHidden=0 and PayTime >'" + DateTime.Now.Date + "'";
            if (Area.SelectedValue != "" && Area.SelectedValue != "0")
            {
                strWhere = strWhere + " and AreaID=" + Area.SelectedValue;
            }
            if (GameNum.Text.Trim() != "")
            {
                // Single quotes in the name are doubled so the name stays inside the quoted SQL
                // literal.
                strWhere = strWhere + " and GameUser='" + GameNum.Text.Trim().Replace("'", "''") + "'";
            }
            if (payPlat.SelectedValue != null && payPlat.SelectedValue != "0")
            {
                strWhere = strWhere + " and PayPlatID=" + payPlat.SelectedValue;
            }
            DataTable dt = bll.SelectOrder(strWhere);
            if (dt != null) { Bind(dt); }
        }
        /// <summary>
        /// Shows one page of dt. The page number comes from the posted jump list on a postback, or
        /// from the link's query string otherwise; a missing value converts to 0 and becomes page
        /// 1.
        /// </summary>
        private void Bind(DataTable dt)
        {
            int curpage;
            if (Request.Form["DropDownList1"] != null)//DropDownList绑定
            {
                curpage = Convert.ToInt32(Request.Form["DropDownList1"]);
            }
            else
            {
                // Query-string keys are matched without regard to case, so this reads the
                // Currentpage key that the paging links write.
                curpage = Convert.ToInt32(Request.QueryString["CurrentPage"]);
            }
            if (curpage <= 0)
            {
                curpage = 1;
            }
            PagedDataSource objPds = new PagedDataSource();
            objPds.DataSource = dt.DefaultView;
            objPds.AllowPaging = true;
            objPds.PageSize = 20;
            // Example: 45 rows at 20 per page gives PageCount 3, so asking for page 5 shows page
            // 3. The PageCount check keeps an empty result from moving the page to 0.
            if (curpage > objPds.PageCount && objPds.PageCount > 0)//查询结果不到所选的页
            {
                curpage = objPds.PageCount;
            }
            // CurrentPageIndex is zero-based, while curpage counts from 1.
            objPds.CurrentPageIndex = curpage - 1;
            gvCard.DataSource = objPds;
            gvCard.DataBind();
            Allnum.Text = dt.DefaultView.Count.ToString();
            int iCount = objPds.PageCount;
            int prevPage = curpage - 1;
            int nextPage = curpage + 1;
            // On the last page the next link points at the last page and is disabled. Note that
            // Downpage carries the next link and Nextpage carries the previous link.
            if (iCount <= curpage)
            {
                nextPage = iCount;
                Downpage.Enabled = false;
            }
            else { Downpage.Enabled = true; }
            if (prevPage <= 0)
            {
                prevPage = 1;
                Nextpage.Enabled = false;
            }
            else { Nextpage.Enabled = true; }
            // Every link repeats the filters so that Page_Load can rebuild the same search; only
            // the free-text GameNum needs URL encoding.
            string query = "&Area=" + Area.SelectedValue + "&payPlat=" + payPlat.SelectedValue + "&GameNum=" + HttpUtility.UrlEncode(GameNum.Text.Trim());//带上查询条件
            Toppage.Text = "<a href=?Currentpage=1" + query + ">首页</a>";
            Nextpage.Text = "<a href=?Currentpage=" + prevPage + query + ">上一页</a>";
            Downpage.Text = "<a href=?Currentpage=" + nextPage + query + ">下一页</a>";
            Endpage.Text = "<a href=?Currentpage=" + iCount + query + ">尾页</a>";
            Nowpage.Text = curpage.ToString();
            PageSize.Text = iCount.ToString();
            pagess.Text = objPds.PageSize.ToString();
            // The jump list is rebuilt only when the page count changes, so an unchanged list
            // keeps the page the user posted. Example: 45 rows gives items 1 to 3.
            if (DropDownList1.Items.Count != iCount)//查询后页数会变
            {
                DropDownList1.Items.Clear();
                for (int i = 1; i <= iCount; i++)
                {
                    DropDownList1.Items.Add(i.ToString());
                }
                DropDownList1.SelectedValue = curpage.ToString();
            }
        }

        /// <summary>
        /// 财付通返回参数
        /// </summary>
        public string GetResult(string Status, string IsSend, string IsChange)
        {
            // Status 0/1 means failure/success. IsSend 0/1/2 means not sent/sent/send failed, and
            // IsChange 0/1/2 means not changed/changed/change failed. The three parts are joined
            // with "|". Any pair not listed below returns "". With IsSend "0", only IsChange "0"
            // gives text.
            string Result = "";
            if (Status == "0")
            {
                if (IsSend == "0")
                {
                    if (IsChange == "0")
                    {
                        Result = "失败|未发送|未改库";
                    }
                }

                else if (IsSend == "1")
                {
                    if (IsChange == "0")
                    {
                        Result = "失败|已发送|未改库";
                    }
                    else if (IsChange == "1")
                    {
                        Result = "失败|已发送|已改库";
                    }
                    else if (IsChange == "2")
                    {
                        Result = "失败|已发送|改库失败";
                    }
                }

                else if (IsSend == "2")
                {
                    if (IsChange == "0")
                    {
                        Result = "失败|发送失败|未改库";
                    }
                    else if (IsChange == "1")
                    {
                        Result = "失败|发送失败|已改库";
                    }
                    else if (IsChange == "2")
                    {
                        Result = "失败|发送失败|改库失败";
                    }
                }
            }
            else if (Status == "1")
            {
                if (IsSend == "0")
                {
                    if (IsChange == "0")
                    {
                        Result = "成功|未发送|未改库";
                    }
                }
                else if (IsSend == "1")
                {
                    if (IsChange == "0")
                    {
                        Result = "成功|已发送|未改库";
                    }
                    else if (IsChange == "1")
                    {
                        Result = "成功|已发送|已改库";
                    }
                    else if (IsChange == "2")
                    {
                        Result = "成功|已发送|改库失败";
                    }
                }
                else if (IsSend == "2")
                {
                    if (IsChange == "0")
                    {
                        Result = "成功|发送失败|未改库";
                    }
                    else if (IsChange == "1")
                    {
                        Result = "成功|发送失败|已改库";
                    }
                    else if (IsChange == "2")
                    {
                        Result = "成功|发送失败|改库失败";
                    }
                }
            }
            return Result;
        }

        public string GetCardNum(string cardNum)
        {
            string result = "";
            // A single space stands for online bank payment. Any other value is HTML-encoded, and
            // each comma becomes a line break, so "A1,B2" becomes "A1</br>B2".
            if (cardNum == " ")
            {
                result = "网银支付";
            }
            else
            {
                result = HttpUtility.HtmlEncode(cardNum).Replace(",", "</br>");
            }
            return result;
        }

        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Bind reads the chosen page from the posted form, so re-running the search applies
            // the current filters to that page.
            search_Click(sender, e);//按所选页与查询条件重新绑定
        }
    }
}
