/*
 * Handles GM login with forms authentication. CheckLogin matches a name and password against
 * UserInfo, CheckIsLogin sends unauthenticated requests to the login page, and GetLogin loads the
 * row for the current identity name.
 */
using System.Web;
using System.Web.Security;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 用户（GM）
    /// </summary>
    public class B_User
    {
        /// <summary>
        /// 无此用户时得空模型
        /// </summary>
        public M_UserInfo GetUserByUserID(int userID)
        {
            return SqlHelper.GetModel<M_UserInfo>("select * from UserInfo where UserID=@p0", userID);
        }

        /// <summary>
        /// 用户名与密码（存其 MD5）是否相符
        /// </summary>
        public bool CheckLogin(string userName, string password)
        {
            // The hash is uppercase hexadecimal, so UserPwd must hold it in that same form to
            // match.
            string hash = FormsAuthentication.HashPasswordForStoringInConfigFile(password, "MD5");
            return SqlHelper.ExecuteScalar("select 1 from UserInfo where UserName=@p0 and UserPwd=@p1", userName, hash) != null;
        }

        /// <summary>
        /// 未登录则转到登录页并结束请求
        /// </summary>
        public void CheckIsLogin()
        {
            if (!HttpContext.Current.Request.IsAuthenticated)
            {
                // The raw URL goes into ReturnUrl so the login page can send the user back;
                // passing true ends the current response.
                HttpContext.Current.Response.Redirect(FormsAuthentication.LoginUrl + "?ReturnUrl=" + HttpUtility.UrlEncode(HttpContext.Current.Request.RawUrl), true);
            }
        }

        /// <summary>
        /// 当前登录的 GM
        /// </summary>
        public M_UserInfo GetLogin()
        {
            // A name with no matching row gives a model with default values.
            return SqlHelper.GetModel<M_UserInfo>("select * from UserInfo where UserName=@p0", HttpContext.Current.User.Identity.Name);
        }
    }
}
