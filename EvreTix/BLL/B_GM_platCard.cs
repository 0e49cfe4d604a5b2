/*
 * Reads GM_platCard rows; the column list, filter and sort order are placed into the SQL text
 * exactly as the caller gives them.
 */
using System.Data;
using EvreTix.Common;

namespace EvreTix.BLL
{
    /// <summary>
    /// 平台卡种
    /// </summary>
    public class B_GM_platCard
    {
        public DataTable Select_Where(string where, string fields, string order)
        {
            return SqlHelper.ExecuteTable("select " + fields + " from GM_platCard where " + where + " order by " + order);
        }
    }
}
