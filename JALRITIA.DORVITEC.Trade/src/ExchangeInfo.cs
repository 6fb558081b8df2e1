/*
 * Describes an exchange with its currency id and time id, fixed by the internal constructor; the
 * CurrencyInfo object is attached separately by internal code.
 */
namespace JALRITIA.DORVITEC.Trade
{    
    public class ExchangeInfo
    {
        public string ExchangeId { get; private set; }
        public string Name { get; private set; }
        public string CurId { get; private set; }
        public CurrencyInfo CurrencyInfo { get; internal  set; }
        public string TimeId { get; private set; }
        internal ExchangeInfo(string exchangeId, string name, string curId, string timeId)
        {
            ExchangeId = exchangeId;
            Name = name;
            CurId = curId;
            TimeId = timeId;
        }

        public override string ToString()
        {
            // CurrencyInfo must be assigned first, otherwise this throws; the output looks like
            // "Name [CurName(CurAb)]".
            return Name +" ["+CurrencyInfo.CurName+"("+CurrencyInfo.CurAb+")]";
        }
    }
}
