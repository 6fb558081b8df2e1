/*
 * Describes one currency as a read-only record: its code, its names, its region names and two
 * exchange rates against RMB held as double. All values are set only by the internal constructor,
 * so instances are built inside this assembly and their values are not reassigned afterwards.
 */
namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 币种信息
    /// </summary>
    public class CurrencyInfo
    {
        /// <summary>
        /// 币种代码
        /// </summary>
        public string CurId { get; private set; }
        /// <summary>
        /// 币种名
        /// </summary>
        public string CurName { get; private set; }
        /// <summary>
        /// 名位
        /// </summary>
        public string CurUnit { get; private set; }
        /// <summary>
        /// 标识
        /// </summary>
        public string CurAb { get; private set; }
        /// <summary>
        /// 国家及区域全称
        /// </summary>
        public string Nation { get; private set; }
        /// <summary>
        /// 国家及区域简称
        /// </summary>
        public string NationAb { get; private set; }
        /// <summary>
        /// 对RMB汇率
        /// </summary>
        public double ExchangeRate { get; private set; }
        /// <summary>
        /// 对RMB汇率初始值
        /// </summary>
        public double ExchangeRateLast { get; private set; }

        /// <summary>
        /// Assigns the arguments in order without validating them, so nulls or a zero rate are
        /// stored as given.
        /// </summary>
        internal CurrencyInfo(string curId, string curName, string curUnit, string curAb, string nation, string nationAb, double exchangeRate, double exchangeRateLast)
        {
            CurId = curId;
            CurName = curName;
            CurUnit = curUnit;
            CurAb = curAb;
            Nation = nation;
            NationAb = nationAb;
            ExchangeRate = exchangeRate;
            ExchangeRateLast = exchangeRateLast;
        }
    }
}
