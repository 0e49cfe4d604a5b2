/*
 * Looks up one card face value by its faceno; an unknown faceno gives a model with default values.
 */
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 充值卡面额
    /// </summary>
    public class B_GM_Card
    {
        public M_GM_Card GetSelect(string faceno)
        {
            return SqlHelper.GetModel<M_GM_Card>("select * from GM_Card where faceno=@p0", faceno);
        }
    }
}
