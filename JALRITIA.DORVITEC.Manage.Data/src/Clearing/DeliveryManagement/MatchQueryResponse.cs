namespace JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement
{
    /// <summary>
    ///  撮合查询（对账单）返回报文标签定义
    /// </summary>
    public static class MatchQueryResponse
    {
        /// <summary>
        ///总条数
        /// </summary>
        public const string TOTAL_SIZE = "1";
        /// <summary>
        ///当前位置
        /// </summary>
        public const string CUR_POSITION = "2";
        /// <summary>
        ///每页大小
        /// </summary>
        public const string PER_PAGE = "3";
        /// <summary>
        ///申请信息
        /// </summary>
        public const string MATCH_INFO = "4";
        /// <summary>
        ///撮合ID
        /// </summary>
        public const string ID = "1";
        /// <summary>
        ///申请ID
        /// </summary>
        public const string APPLY_ID = "2";
        /// <summary>
        ///回单ID
        /// </summary>
        public const string REPLAY_ID = "3";
        /// <summary>
        ///交易品种
        /// </summary>
        public const string CONTRACT_ID = "4";
        /// <summary>
        ///实际撮合ID
        /// </summary>
        public const string MATCH_ID = "5";
        /// <summary>
        ///撮合时间
        /// </summary>
        public const string MATCH_TIME = "6";
        /// <summary>
        ///操作员
        /// </summary>
        public const string OPERATOR_ID = "7";
        /// <summary>
        ///操作时间
        /// </summary>
        public const string OPEARTOR_TIME = "8";
        /// <summary>
        ///买方会员编号
        /// </summary>
        public const string BUY_ID = "9";
        /// <summary>
        ///买方会员名称
        /// </summary>
        public const string BUY_NAME = "24";
        /// <summary>
        ///是否申请
        /// </summary>
        public const string IS_APPLY = "25";
        /// <summary>
        ///卖方会员编号
        /// </summary>
        public const string SELL_ID = "10";
        /// <summary>
        ///卖方会员名称
        /// </summary>
        public const string SELL_NAME = "26";
        /// <summary>
        ///升贴水
        /// </summary>
        public const string AGIO = "11";
        /// <summary>
        ///交收地区
        /// </summary>
        public const string REGION_ID = "12";
        /// <summary>
        ///交收地区名
        /// </summary>
        public const string REGION_NAME = "13";
        /// <summary>
        ///交收仓库
        /// </summary>
        public const string WAREHOUSE_ID = "14";
        /// <summary>
        ///交收仓库名
        /// </summary>
        public const string WAREHOUSE_NAME = "15";
        /// <summary>
        ///品牌ID
        /// </summary>
        public const string BRAND_ID = "16";
        /// <summary>
        ///品牌名
        /// </summary>
        public const string BRAND_NAME = "17";
        /// <summary>
        ///申请数量
        /// </summary>
        public const string MATCH_NUM = "18";
        /// <summary>
        ///交易品种
        /// </summary>
        public const string MARKET_ID = "19";
        /// <summary>
        ///品种名
        /// </summary>
        public const string MARKET_NAME = "20";
        /// <summary>
        ///商品ID
        /// </summary>
        public const string GOOD_ID = "21";
        /// <summary>
        ///商品名
        /// </summary>
        public const string GOOD_NAME = "22";
        /// <summary>
        ///状态
        /// </summary>
        public const string STATUS = "23";
        /// <summary>
        ///收款方式
        /// </summary>
        public const string DEPOSIT_WAY = "30";
    }
}
