/*
 * Holds one contract's trade-warning settings as a read-only record: every property has a private
 * setter and is set once, by the constructor.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    /// <summary>
    /// 合约交易预警设置信息
    /// </summary>
    public class ContractInfo
    {
        /// <summary>
        /// 合约编号
        /// </summary>
        public string ContractId { get; private set; }
        /// <summary>
        /// 合约类型
        /// </summary>
        public string ContractType { get; private set; }
        /// <summary>
        /// 最后交割日
        /// </summary>
        public string LastDelivery { get; private set; }
        /// <summary>
        /// 预警当前价
        /// </summary>
        public long CurPrice { get; private set; }
        /// <summary>
        /// 预警偏离价
        /// </summary>
        public long? ExceptPrice { get; private set; }
        /// <summary>
        /// 买预警系数
        /// </summary>
        public long BuyDeposit { get; private set; }
        /// <summary>
        /// 买预警偏离值
        /// </summary>
        public long? ExceptBuyDeposit { get; private set; }
        /// <summary>
        /// 买预警系数涨跌幅
        /// </summary>
        public bool BuyRatio { get; private set; }
        /// <summary>
        /// 卖预警系数
        /// </summary>
        public long SellDeposit { get; private set; }
        /// <summary>
        /// 卖预警偏离值
        /// </summary>
        public long? ExceptSellDeposit { get; private set; }
        /// <summary>
        /// 卖预警系数涨跌幅
        /// </summary>
        public bool SellRatio { get; private set; }

        /// <summary>
        /// Copies each argument straight into its property with no checks; the type argument fills
        /// ContractType, and the three nullable Except values stay null when passed null.
        /// </summary>
        public ContractInfo(string contractId, string type, string lastDelivery, 
            long curPrice, long? exceptPrice, long buyDeposit,
            long? exceptBuyDeposit, bool buyRatio, long sellDeposit, 
            long? exceptSellDeposit, bool sellRatio)
        {
            ContractId = contractId;
            ContractType = type;
            LastDelivery = lastDelivery;
            // Prices and coefficients are whole long values, LastDelivery is kept as an unparsed
            // string, and BuyRatio and SellRatio are plain flags.
            CurPrice = curPrice;
            ExceptPrice = exceptPrice;
            BuyDeposit = buyDeposit;
            ExceptBuyDeposit = exceptBuyDeposit;
            BuyRatio = buyRatio;
            SellDeposit = sellDeposit;
            ExceptSellDeposit = exceptSellDeposit;
            SellRatio = sellRatio;
        }
    }
}
