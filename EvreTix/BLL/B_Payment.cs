/*
 * Builds payment numbers and inserts payment rows, returning the new PaymentID.
 */
using System;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 支付单
    /// </summary>
    public class B_Payment
    {
        /// <summary>
        /// 新的订单号：时间加序号
        /// </summary>
        public string GetPaymentNum()
        {
            // A 14-digit local timestamp is followed by the next PaymentNum_Seq value, so a value
            // of 57 appends "57".
            return DateTime.Now.ToString("yyyyMMddHHmmss") + SqlHelper.ExecuteScalar("select nextval('PaymentNum_Seq')");
        }

        public int Add(M_Payment model)
        {
            return SqlHelper.Insert("Payment", "PaymentID", model);
        }
    }
}
