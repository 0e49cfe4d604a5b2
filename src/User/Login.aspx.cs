/*
 * Checks the login form. On success it sets a session-only forms cookie and redirects, otherwise
 * it writes an alert script and the login page shows again.
 */
using System;
using System.Web.Security;
using EvreTix.BLL;

public partial class User_Login : System.Web.UI.Page
{
    protected void login_Click(object sender, EventArgs e)
    {
        if (new B_User().CheckLogin(UserName.Text.Trim(), UserPwd.Text))
        {
            // 回到本站转来的页面，否则到默认页（Mono 的 RedirectFromLoginPage 不取 defaultUrl）
            FormsAuthentication.SetAuthCookie(UserName.Text.Trim(), false);
            string returnUrl = Request.QueryString["ReturnUrl"];
            // Only a path starting with one slash counts as local, because "//" or "/\" would lead
            // to another host. Anything else, including an absolute URL, falls back to the default
            // page.
            bool local = returnUrl != null && returnUrl.StartsWith("/") && !returnUrl.StartsWith("//") && !returnUrl.StartsWith("/\\");
            Response.Redirect(local ? returnUrl : FormsAuthentication.DefaultUrl);
        }
        else
        {
            Response.Write("<script>alert('用户名或密码错误！');</script>");
        }
    }
}
