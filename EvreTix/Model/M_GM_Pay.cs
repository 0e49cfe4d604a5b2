/*
 * Top-up order saved by B_GM_Pay.GetInsert, which turns every property here into a GM_Pay column
 * of the same name, so adding or renaming one changes the insert.
 */
using System;

namespace EvreTix.Model
{
    /// <summary>
    /// 游戏充值订单
    /// </summary>
    public class M_GM_Pay
    {
        public string paymentNum { get; set; }
        public string GameUser { get; set; }
        public string CardNum { get; set; }
        public string Mobile { get; set; }
        public string Post_x { get; set; }
        public string GameIP { get; set; }
        public int payPlatID { get; set; }
        public int GameID { get; set; }
        public int AreaID { get; set; }
        public int IsSend { get; set; }
        public int IsChange { get; set; }
        public int GMID { get; set; }
        public int Ismobile { get; set; }
        public int Points { get; set; }
        public int GamePort { get; set; }
        public double Money { get; set; }
        /// <summary>
        /// SelectOrder lists the newest PayTime first, with ties broken by descending ID.
        /// </summary>
        public DateTime PayTime { get; set; }
    }
}
