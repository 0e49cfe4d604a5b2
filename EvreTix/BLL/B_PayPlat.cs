/*
 * Reads payment platform rows: all rows of a user group sorted by PayPlatID, or one row by its ID.
 */
using System.Data;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 支付平台
    /// </summary>
    public class B_PayPlat
    {
        /// <summary>
        /// 该用户组的支付平台
        /// </summary>
        public DataTable GetPayPlatByGroup(int groupID)
        {
            return SqlHelper.ExecuteTable("select * from PayPlat where GroupID=@p0 order by PayPlatID", groupID);
        }

        public M_PayPlat GetPayPlatByid(int id)
        {
            // An unknown id gives a model with PayClass 0, null payType and Rate 0.
            return SqlHelper.GetModel<M_PayPlat>("select * from PayPlat where PayPlatID=@p0", id);
        }
    }
}
