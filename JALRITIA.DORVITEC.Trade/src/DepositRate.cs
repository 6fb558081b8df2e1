namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// One step of a deposit rule. Each side is either a ratio (hundredths of a percent) or an
    /// amount per lot, as its flag says; Type tells which price the deposit is counted on.
    /// </summary>
    public class DepositRate
    {
        public long Id { get; internal set; }
        public string Name { get; internal set; }
        public int Seq { get; internal set; }
        public int Buy { get; internal set; }
        public bool BuyRatio { get; internal set; }
        public int Sell { get; internal set; }
        public bool SellRatio { get; internal set; }
        public DepositCountType Type { get; internal set; }

        internal DepositRate(long id, string name, int seq, int buy, bool buyRatio, int sell, bool sellRatio, DepositCountType type)
        {
            Id = id;
            Name = name;
            Seq = seq;
            Buy = buy;
            BuyRatio = buyRatio;
            Sell = sell;
            SellRatio = sellRatio;
            Type = type;
        }

        public override string ToString()
        {
            return string.Format("Name:{0} Seq:{1} Buy:{2} Sell:{3} Type:{4}",
                Name, Seq,
                BuyRatio ? (Buy / 100.0).ToString() + "%" : Buy.ToString(),
                SellRatio ? (Sell / 100.0).ToString() + "%" : Sell.ToString(),
                Type);
        }
    }
}
