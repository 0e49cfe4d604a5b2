/*
 * Carries one payment record for a user on a pay platform, with its status and times. MoneyPay is
 * the amount paid and MoneyTrue what is left after the platform fee, so 30 at 3.5% gives 28.95.
 */
using System;

namespace EvreTix.Model
{
    /// <summary>
    /// 支付单
    /// </summary>
    public class M_Payment
    {
        public int UserID { get; set; }
        public int PayPlatID { get; set; }
        public int Status { get; set; }
        public string PaymentNum { get; set; }
        public string PlatformInfo { get; set; }
        public string Remark { get; set; }
        public decimal MoneyPay { get; set; }
        public decimal MoneyTrue { get; set; }
        public DateTime PayTime { get; set; }
        public DateTime SuccessTime { get; set; }
    }
}
