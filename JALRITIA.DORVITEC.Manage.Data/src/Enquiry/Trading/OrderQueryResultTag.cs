namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading
{
    /// <summary>
    /// 委托查询请求结果Tag段
    /// </summary>
    public class OrderQueryResultTag
    {
        /// <summary>
        /// 合约代码
        /// </summary>
        public const string CONTRACT_ID = "1";
        /// <summary>
        /// 会员编号
        /// </summary>
        public const string MEMBER_ID = "2";
        /// <summary>
        /// 会员简称
        /// </summary>
        public const string SHORT_NAME = "3";
        /// <summary>
        /// 买卖方向
        /// </summary>
        public const string BUY_DIRECTION = "4";
        /// <summary>
        /// 开平标志
        /// </summary>
        public const string OFFSET_FLAG = "5";
        /// <summary>
        /// 委托价格
        /// </summary>
        public const string ORDER_PRICE = "6";
        /// <summary>
        /// 委托数量
        /// </summary>
        public const string ORDER_QTT = "7";
        /// <summary>
        /// 成交数量
        /// </summary>
        public const string DEAL_QTT = "8";
        /// <summary>
        /// 委托类型
        /// </summary>
        public const string ORDER_TYPE = "9";
        /// <summary>
        /// 委托状态
        /// </summary>
        public const string STATE = "10";
        /// <summary>
        /// 下单时间
        /// </summary>
        public const string ORDER_TIME = "11";
        /// <summary>
        /// 撤单时间
        /// </summary>
        public const string CHANCEL_TIME = "12";
        /// <summary>
        /// 报单号
        /// </summary>
        public const string ORDER_ID = "13";
    }
}
