/*
 * Holds one game area row: the game and GM it belongs to, the server address, port and password,
 * the money-to-coin exchange scale with the coin name, the bonus XML, rules and limits.
 */
namespace EvreTix.Model
{
    /// <summary>
    /// 游戏分区
    /// </summary>
    public class M_Game_Area
    {
        public int ID { get; set; }
        public int gID { get; set; }
        public int GMID { get; set; }
        public string AreaName { get; set; }
        public string ServerIP { get; set; }
        public string CommPort { get; set; }
        public string CommPwd { get; set; }
        /// <summary>
        /// Coins per yuan before any bonus, so an area with a scale of 200 turns 30 yuan into 6000
        /// coins.
        /// </summary>
        public int ExchangeScale { get; set; }
        public string coinName { get; set; }
        /// <summary>
        /// 各卡种赠送百分比（XML）
        /// </summary>
        public string Reward { get; set; }
        public string Rules { get; set; }
        public string Sqlstr { get; set; }
        public int Condition { get; set; }
        public int PointMax { get; set; }
    }
}
