/*
 * Edits one game area that belongs to the logged-in user. The area ID comes from the query string.
 * Every request first checks that the area's owner is the current user and redirects away if not.
 * On the first request the form is filled from the stored area, including per-card reward values
 * read from its Reward XML. Saving builds a fresh area record from the form, writes the rewards
 * back as XML and updates it. A script then alerts and moves to the area list. The rule text is
 * not shown on the page; it travels through ViewState from load to save.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.Model;
using EvreTix.BLL;
using EvreTix.Common;

public partial class manage_playgame_updateGM : System.Web.UI.Page
{
	/// <summary>
	/// This is set only on the first request. Fields do not survive postbacks, so updateBT_Click
	/// reads the ID from the query string again.
	/// </summary>
	private int areaID = 0;
	protected void Page_Load(object sender, EventArgs e)
	{
		user.CheckIsLogin();
		M_UserInfo mu = user.GetLogin();
		// userID is set on every request because updateBT_Click stores it as the area's GMID.
		userID = mu.UserID;
		// This also runs on postbacks, before any button handler, so a save aimed at another
		// user's area is redirected before updateBT_Click runs.
		if (b_Game_Area.getGMIDByAreaID(Convert.ToInt32(Request.QueryString["ID"])) != userID)//只能修改自己的分区
		{
			Response.Redirect("AreaManage.aspx");
		}
		if (!IsPostBack)
		{
			areaID = Convert.ToInt32(Request.QueryString["ID"]);
			m_Game_Area = b_Game_Area.searchGArea(areaID);
			areaName.Text = m_Game_Area.AreaName;
			serverIP.Text = m_Game_Area.ServerIP;
			// CommPort and PointMax are set through SelectedValue, so the stored values must match
			// items in those lists.
			commPort.SelectedValue = m_Game_Area.CommPort;
			commPwd.Text = m_Game_Area.CommPwd;
			exchangeScale.Text = m_Game_Area.ExchangeScale.ToString();
			coinName.Text = m_Game_Area.coinName;
			Condition.Text = m_Game_Area.Condition.ToString();
			PointMax.SelectedValue=m_Game_Area.PointMax.ToString();
			// Only the first row of the first table is read. Each key used below must exist as a
			// column in the stored XML.
			DataSet reWardDS = function.XmlToTable(m_Game_Area.Reward);
			//剑网
			payOnline.Text = reWardDS.Tables[0].Rows[0]["payOnline"].ToString();
			// Form fields and XML keys differ in name, for example payMove maps to szx and wyqk
			// maps to w517; updateBT_Click must write the same keys.
			payMove.Text = reWardDS.Tables[0].Rows[0]["szx"].ToString();
			shengda.Text = reWardDS.Tables[0].Rows[0]["sdk"].ToString();
			zhengtu.Text = reWardDS.Tables[0].Rows[0]["ztk"].ToString();
			junwang.Text = reWardDS.Tables[0].Rows[0]["jwk"].ToString();
			tencent.Text = reWardDS.Tables[0].Rows[0]["qqb"].ToString();
			jiuyou.Text = reWardDS.Tables[0].Rows[0]["jyk"].ToString();
			wanmei.Text = reWardDS.Tables[0].Rows[0]["wmk"].ToString();
			sohu.Text = reWardDS.Tables[0].Rows[0]["shk"].ToString();
			moshou.Text = reWardDS.Tables[0].Rows[0]["msk"].ToString();
			//梦幻
			zfk.Text = reWardDS.Tables[0].Rows[0]["zfk"].ToString();
			wyqk.Text = reWardDS.Tables[0].Rows[0]["w517"].ToString();
			rxk.Text = reWardDS.Tables[0].Rows[0]["rxk"].ToString();
			ltk.Text = reWardDS.Tables[0].Rows[0]["ltk"].ToString();
			qgsk.Text = reWardDS.Tables[0].Rows[0]["sxk"].ToString();
			wyk.Text = reWardDS.Tables[0].Rows[0]["wyk"].ToString();
			y.Text = reWardDS.Tables[0].Rows[0]["y"].ToString();
			YPCARD.Text = reWardDS.Tables[0].Rows[0]["YPCARD"].ToString();
			sqlTxt.Text = m_Game_Area.Sqlstr;
			// Kept in ViewState so that updateBT_Click can write the rule back unchanged.
			rule = m_Game_Area.Rules;
			
		}

	}
	protected void updateBT_Click(object sender, EventArgs e)
	{
		// A new record is built, so any property not set here keeps the model's default value.
		M_Game_Area md = new M_Game_Area();
		md.ID = Convert.ToInt32(Request.QueryString["ID"]);
		md.AreaName = areaName.Text;
		md.ServerIP = serverIP.Text;
		md.CommPort = commPort.SelectedValue;
		md.CommPwd = commPwd.Text;
		md.ExchangeScale = Convert.ToInt32(exchangeScale.Text);
		md.coinName = coinName.Text;
		md.PointMax = DataConverter.CLng(PointMax.SelectedValue);
		md.Condition = DataConverter.CLng(Condition.Text);
		//金币
		StringBuilder sb = new StringBuilder();
		// Each value is written under the key that Page_Load reads, and some are also written
		// under extra tags with the same value. For example, payMove goes into szx, SZX and a.
		// Only the keys read in Page_Load come back into the form.
		sb.Append("<payOnline>");
		sb.Append(payOnline.Text);
		sb.Append("</payOnline>");

		sb.Append("<szx>");
		sb.Append(payMove.Text);
		sb.Append("</szx>");
		sb.Append("<SZX>");
		sb.Append(payMove.Text);
		sb.Append("</SZX>");
		sb.Append("<a>");
		sb.Append(payMove.Text);
		sb.Append("</a>");
		sb.Append("<sdk>");
		sb.Append(shengda.Text);
		sb.Append("</sdk>");
		sb.Append("<c>");
		sb.Append(shengda.Text);
		sb.Append("</c>");
		sb.Append("<SNDACARD >");
		sb.Append(shengda.Text);
		sb.Append("</SNDACARD >");
		sb.Append("<ztk>");
		sb.Append(zhengtu.Text);
		sb.Append("</ztk>");
		sb.Append("<d>");
		sb.Append(zhengtu.Text);
		sb.Append("</d>");
		sb.Append("<ZHENGTU >");
		sb.Append(zhengtu.Text);
		sb.Append("</ZHENGTU >");
		sb.Append("<jwk>");
		sb.Append(junwang.Text);
		sb.Append("</jwk>");
		sb.Append("<b>");
		sb.Append(junwang.Text);
		sb.Append("</b>");
		sb.Append("<JUNNET >");
		sb.Append(junwang.Text);
		sb.Append("</JUNNET >");
		sb.Append("<qqb>");
		sb.Append(tencent.Text);
		sb.Append("</qqb>");
		sb.Append("<r>");
		sb.Append(tencent.Text);
		sb.Append("</r>");
		sb.Append("<QQCARD >");
		sb.Append(tencent.Text);
		sb.Append("</QQCARD >");
		sb.Append("<jyk>");
		sb.Append(jiuyou.Text);
		sb.Append("</jyk>");
		sb.Append("<q>");
		sb.Append(jiuyou.Text);
		sb.Append("</q>");
		sb.Append("<wmk>");
		sb.Append(wanmei.Text);
		sb.Append("</wmk>");
		sb.Append("<u>");
		sb.Append(wanmei.Text);
		sb.Append("</u>");
		sb.Append("<shk>");
		sb.Append(sohu.Text);
		sb.Append("</shk>");
		sb.Append("<n>");
		sb.Append(sohu.Text);
		sb.Append("</n>");
		sb.Append("<msk>");
		sb.Append(moshou.Text);
		sb.Append("</msk>");

		//梦幻
		sb.Append("<zfk>");
		sb.Append(zfk.Text);
		sb.Append("</zfk>");
		sb.Append("<w517>");
		sb.Append(wyqk.Text);
		sb.Append("</w517>");
		sb.Append("<rxk>");
		sb.Append(rxk.Text);
		sb.Append("</rxk>");
		sb.Append("<s>");
		sb.Append(rxk.Text);
		sb.Append("</s>");
		sb.Append("<ltk>");
		sb.Append(ltk.Text);
		sb.Append("</ltk>");
		sb.Append("<x>");
		sb.Append(ltk.Text);
		sb.Append("</x>");
		sb.Append("<UNICOM >");
		sb.Append(ltk.Text);
		sb.Append("</UNICOM >");
		sb.Append("<sxk>");
		sb.Append(qgsk.Text);
		sb.Append("</sxk>");
		sb.Append("<wyk>");
		sb.Append(wyk.Text);
		sb.Append("</wyk>");
		sb.Append("<m>");
		sb.Append(wyk.Text);
		sb.Append("</m>");
		sb.Append("<y>");
		sb.Append(y.Text);
		sb.Append("</y>");

		sb.Append("<YPCARD>");
		sb.Append(YPCARD.Text);
		sb.Append("</YPCARD>");

		string jsb = "";
		// The tags are wrapped in one xml root so that the Reward text parses as a single
		// document.
		jsb += "<xml>";
		jsb += sb.ToString();
		jsb += "</xml>";

		md.Reward = jsb;
		md.GMID = userID;
		md.Rules = rule;
		md.Sqlstr = sqlTxt.Text;
		b_Game_Area.updateGArea(md);
		// The area is read again to get its gID for the list link, after the alert is shown.
		Response.Write("<script>alert('修改成功！');location.href='AreaList.aspx?gID=" + b_Game_Area.searchGArea(md.ID).gID + "';</script>");
	}
	protected void back_Click(object sender, EventArgs e)
	{
		Response.Redirect("AreaManage.aspx");
	}
	/// <summary>
	/// These fields are created fresh for each request's page instance; only rule survives a
	/// postback, through ViewState.
	/// </summary>
	B_Game_Area b_Game_Area = new B_Game_Area();
	M_Game_Area m_Game_Area = new M_Game_Area();
	private int userID;
	B_User user = new B_User();
	string rule//分区规则本页不显示，随页面保存以便回发时写回
	{
		get { return (string)ViewState["rule"]; }
		set { ViewState["rule"] = value; }
	}
}
