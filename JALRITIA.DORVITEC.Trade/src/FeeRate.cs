/*
 * Holds one fee rate for an item, with separate buy and sell amounts that are each either a fixed
 * value or a ratio, set only through the internal constructor.
 */
namespace JALRITIA.DORVITEC.Trade
{
    public class FeeRate
    {
        public long Id { get; internal set; }
        public string Name { get; internal set; }
        public ItemId ItemId { get; internal set; }
        public int Buy { get; internal set; }
        public bool BuyRatio { get; internal set; }
        public int Sell { get; internal set; }
        public bool SellRatio { get; internal set; }
        public long Value { get; internal set; }
        public string Unit { get; internal set; }

        internal FeeRate(long id, string name, ItemId itemId, int buy, bool buyRatio, int sell, bool sellRatio, long value, string unit)
        {
            Id = id;
            Name = name;
            ItemId = itemId;
            Buy = buy;
            BuyRatio = buyRatio;
            Sell = sell;
            SellRatio = sellRatio;
            Value = value;
            Unit = unit;
        }

        public override string ToString()
        {
            // When a ratio flag is set the amount is shown in hundredths of a percent, so Buy 150
            // prints as 1.5%; without the flag the raw number is printed, e.g. 150. ItemId must
            // not be null.
            return string.Format("Name:{0} ItemId:{1} Buy:{2} Sell:{3} Value:{4} Unit:{5}",
                Name, ItemId.ToString(),
                BuyRatio ? (Buy / 100.0).ToString() + "%" : Buy.ToString(),
                SellRatio ? (Sell / 100.0).ToString() + "%" : Sell.ToString(),
                Value, Unit);
        }
    }
}
