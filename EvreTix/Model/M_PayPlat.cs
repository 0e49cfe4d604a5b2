namespace EvreTix.Model
{
    /// <summary>
    /// 支付平台
    /// </summary>
    public class M_PayPlat
    {
        public int PayClass { get; set; }
        public string payType { get; set; }
        /// <summary>
        /// 手续费（百分比）
        /// </summary>
        public decimal Rate { get; set; }
    }
}
