namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 表示商品领域信息
    /// </summary>
    public class GoodsInfo
    {
        /// <summary>
        /// 交易所ID
        /// </summary>
        public string ExchangeId { get; private set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public string GoodsId { get; private set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; private set; }
        /// <summary>
        /// 商品所属A级商品ID
        /// </summary>
        public string ParentId { get; private set; }
        /// <summary>
        /// 该商品是否属于经济商
        /// </summary>
        public bool IsBelongBroker { get; private set; }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="exchangeId">交易所ID</param>
        /// <param name="goodsId">商品ID</param>
        /// <param name="goodsName">商品名称</param>
        /// <param name="parentId">所属A级商品ID</param>
        /// <param name="isBelongBroker">是否属于经济商</param>
        public GoodsInfo(string exchangeId, string goodsId, string goodsName, string parentId, bool isBelongBroker)
        {
            ExchangeId = exchangeId;
            GoodsId = goodsId;
            GoodsName = goodsName;
            ParentId = parentId;
            IsBelongBroker = isBelongBroker;
        }

        /// <override />
        public override string ToString()
        {
            // ToString returns only the goods name, so a list or combo box bound to these objects
            // shows the name, not the IDs.
            return GoodsName;
        }
    }
}
