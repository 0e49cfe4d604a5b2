/*
 * Face value row filled by property-name matching in B_GM_Card.GetSelect.
 */
namespace EvreTix.Model
{
    /// <summary>
    /// 充值卡面额
    /// </summary>
    public class M_GM_Card
    {
        public string faceno { get; set; }
        public decimal money { get; set; }
    }
}
