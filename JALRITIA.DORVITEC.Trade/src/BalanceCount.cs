namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// Floating profit of one client's contract, summed per side from its position details.
    /// </summary>
    public class BalanceCount
    {
        public long BuyBalance { get; set; }
        public long BuyBalanceToday { get; set; }
        public long SellBalanceDpst { get; set; }
        public long SellBalanceDpstToday { get; set; }
        public long SellBalanceRcpt { get; set; }
        public long SellBalanceRcptToday { get; set; }
    }
}
