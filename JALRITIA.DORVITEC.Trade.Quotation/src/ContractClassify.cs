namespace JALRITIA.DORVITEC.Trade.Quotation
{
    /// <summary>
    /// 合约分类
    /// </summary>
    public class ContractClassify
    {
        /// <summary>
        /// 交易所代码
        /// </summary>
        public string ExchangeId { get; private set; }
        /// <summary>
        /// 合约代码
        /// </summary>
        public string ContractId { get; private set; }
        /// <summary>
        /// 合约名
        /// </summary>
        public string ContractName { get; private set; }
        /// <summary>
        /// 商品代码
        /// </summary>
        public string GoodsId { get; private set; }
        /// <summary>
        /// 商品名
        /// </summary>
        public string GoodsName { get; private set; }
        /// <summary>
        /// 价格小数位
        /// </summary>
        public int PriceDecimalPlaces { get; private set; }

        public ContractClassify(string exchangeId, string contractId, string contractName, string goodsId, string goodsName, int priceDecimalPlaces)
        {
            ExchangeId = exchangeId;
            ContractId = contractId;
            ContractName = contractName;
            GoodsId = goodsId;
            GoodsName = goodsName;
            PriceDecimalPlaces = priceDecimalPlaces;
        }

        private static string GetName(string exchangeId, string contractId)
        {
            return exchangeId + "\0" + contractId;
        }

        public static string GetName(QuotationInfo info)
        {
            return GetName(info.ExchangeId, info.ContractId);
        }

        public string Name { get { return GetName(ExchangeId, ContractId); } }
    }

    /// <summary>
    /// 事件数据
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DataEventArgs<T> : DataEventArgs
    {
        /// <summary>
        /// Typed copy of the value also passed to the base class.
        /// </summary>
        public T Data { get; private set; }

        public DataEventArgs(T data)
            : base(data)
        {
            Data = data;
        }
    }
}
