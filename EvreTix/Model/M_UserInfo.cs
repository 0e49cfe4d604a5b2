/*
 * User row filled by GetModel; UserPwd holds the MD5 hash that CheckLogin compares against.
 */
namespace EvreTix.Model
{
    /// <summary>
    /// 用户（GM）
    /// </summary>
    public class M_UserInfo
    {
        public int UserID { get; set; }
        public string UserName { get; set; }
        public string UserPwd { get; set; }
        public int GroupID { get; set; }
    }
}
