namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    /// <summary>
    /// Message codes for the hedging position and deposit queries. DEPOSIT sends 730 and POSITION
    /// sends 731; the server picks the query by this code, so these values must match the server
    /// exactly.
    /// </summary>
    public static class PositionHedgingMessageType
    {
        /// <summary>
        /// 按会员查询
        /// </summary>
        public const string DEPOSIT = "730";

        /// <summary>
        /// 按客户查询
        /// </summary>
        public const string POSITION = "731";
    }

    /// <summary>
    /// Field tags for both hedging queries. Several tags share a value: BUYDEPOSIT and
    /// BUYDEPOSITTOTAL are both 5, and SELLDEPOSIT and SELLDEPOSITTOTAL are both 6, so each pair
    /// names the same field. Paging uses 100 to 104 and the record group uses 105, which keeps them
    /// apart from the record fields numbered 1 to 11.
    /// </summary>
    public static class PositionHedgingTag
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public const string MEMBERID = "1";

        /// <summary>
        /// 会员全称
        /// </summary>
        public const string MEMBERNAME = "2";

        /// <summary>
        /// 品种代码
        /// </summary>
        public const string GOODSID = "3";

        /// <summary>
        /// 品种名称
        /// </summary>
        public const string GOODSNAME = "4";

        /// <summary>
        /// 买方保证金,合计
        /// </summary>
        public const string BUYDEPOSIT = "5";

        /// <summary>
        /// 卖方保证金,合计
        /// </summary>
        public const string SELLDEPOSIT = "6";

        /// <summary>
        /// 实际保证金占用
        /// </summary>
        public const string REALDEPOSIT = "7";

        /// <summary>
        /// 留仓量
        /// </summary>
        public const string RETEVALUE = "8";

        /// <summary>
        /// 起始位置
        /// </summary>
        public const string PAGE_START = "100";

        /// <summary>
        /// 每页大小
        /// </summary>
        public const string PAGE_LIMIT = "101";

        /// <summary>
        /// 起始位置返回
        /// </summary>
        public const string RES_START = "102";

        /// <summary>
        /// 每页大小返回
        /// </summary>
        public const string RES_LIMIT = "103";

        /// <summary>
        /// 总记录数返回
        /// </summary>
        public const string PAGE_TOTAL = "104";

        /// <summary>
        /// 数据记录
        /// </summary>
        public const string GROUP_INFO = "105";

        /// <summary>
        /// 合同编号
        /// </summary>
        public const string CONTRACTID = "9";

         /// <summary>
        /// 总买方保证金
        /// </summary>
        public const string BUYDEPOSITTOTAL = "5";

        /// <summary>
        /// 总卖方保证金
        /// </summary>
        public const string SELLDEPOSITTOTAL = "6";

        /// <summary>
        /// 买方留仓量
        /// </summary>
        public const string BUYQTTTOTAL = "10";

        /// <summary>
        /// 卖方留仓量
        /// </summary>
        public const string SELLQTTTOTAL = "11";
    }
}
