/*
 * Saves game top-up orders and lists them with the name of their area.
 */
using System.Data;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 游戏充值订单
    /// </summary>
    public class B_GM_Pay
    {
        public void GetInsert(M_GM_Pay model)
        {
            SqlHelper.Insert("GM_Pay", "ID", model);
        }

        /// <summary>
        /// 订单（带分区名），新的在前；where 以 " where ..." 传入
        /// </summary>
        public DataTable SelectOrder(string where)
        {
            // The filter is appended right after the alias o, so it must begin with a space and
            // may use AreaName; orders with no matching area still appear, with AreaName null.
            return SqlHelper.ExecuteTable("select * from (select p.*, a.AreaName from GM_Pay p left join Game_Area a on a.ID=p.AreaID) o" + where + " order by PayTime desc, ID desc");
        }
    }
}
