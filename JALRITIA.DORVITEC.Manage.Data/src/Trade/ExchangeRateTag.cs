namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    /// <summary>
    /// 消息类型
    /// </summary>
    public static class ExchangeRateMessageType
    {
        /// <summary>
        /// 添加
        /// </summary>
        public const string ADD = "417";

        /// <summary>
        /// 查询
        /// </summary>
        public const string QUERY = "418";
    }

    /// <summary>
    /// 消息标签
    /// </summary>
    public static class ExchangeRateTag
    {

        #region 添加

        /// <summary>
        /// 日期
        /// </summary>
        public const string OPEN_DAY = "1";

        /// <summary>
        ///汇率
        /// </summary>
        public const string EXCHANGE_RATE = "2";
        #endregion

        #region 查询
        /// <summary>
        /// 开始时间
        /// </summary>
        public const string OPEN_DAY_BEGIN = "3";

        /// <summary>
        /// 结束时间
        /// </summary>
        public const string OPEN_DAY_END = "4";
        #endregion

         /// <summary>
        /// 数据记录
        /// </summary>
        public const string GROUP = "1";

        /// <summary>
        /// 起始位置
        /// </summary>
        public const string PAGE_START = "100";

        /// <summary>
        /// 每页大小
        /// </summary>
        public const string PAGE_END = "101";

        /// <summary>
        /// 起始位置返回
        /// </summary>
        public const string START = "102";

        /// <summary>
        /// 每页大小返回
        /// </summary>
        public const string LIMIT = "103";

        /// <summary>
        /// 总记录数返回
        /// </summary>
        public const string TOTAL_SIZE = "104";
    }
}
