using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement
{
    /// <summary>
    /// 交割管理撮合查询请求类
    /// </summary>
    public static class DeliveryMatchRequest
    {
        /// <summary>
        /// 关键字
        /// </summary>
        public const string MESSAGE_TAG = "1122";

        /// <summary>
        /// 合同编号
        /// </summary>
        public const string CONTRACT_ID = "1";
        /// <summary>
        /// 交割数量
        /// </summary>
        public const string MATCH_QTT = "2";
        /// <summary>
        /// 合同数量
        /// </summary>
        public const string QTT = "3";
        /// <summary>
        /// 价格
        /// </summary>
        public const string PRICE = "4";
        /// <summary>
        /// 价格类型 
        /// 1--手工价格 2--最新价格 3--最近成交均价
        /// </summary>
        public const string PRICE_TYPE = "5";
        /// <summary>
        /// 替代金
        /// </summary>
        public const string AGIO = "6";
        /// <summary>
        /// 买会员ID
        /// </summary>
        public const string BUY_SUBMEMBER_ID = "7";
        /// <summary>
        /// 买费率  
        /// </summary>
        public const string BUY_RATE = "8";
        /// <summary>
        /// 买费率类型 0--单边计费  1--双边计费   
        /// </summary>
        public const string BUY_RATIO = "9";

        /// <summary>
        /// 卖会员ID
        /// </summary>
        public const string SELL_SUBMEMBER_ID = "10";
        /// <summary>
        /// 卖费率  
        /// </summary>
        public const string SELL_RATE = "11";
        /// <summary>
        /// 卖费率类型 0--单边计费  1--双边计费   
        /// </summary>
        public const string SELL_RATIO = "12";
        /// <summary>
        /// 备注
        /// </summary>
        public const string REMARK = "13";



        /// <summary>
        /// 撮合ID
        /// </summary>
        public const string MATCH_ID = "99";

        /// <summary>
        /// 交割货物列表
        /// </summary>
        public const string CARGO_LIST = "14";

        /// <summary>
        /// Values "1" to "3" repeat CONTRACT_ID, MATCH_QTT and QTT. So the GOODS_ tags can only be
        /// used on rows inside a group such as CARGO_LIST ("14"), not on the top-level row, where
        /// they would overwrite those fields.
        /// </summary>
        public const string GOODS_CARGO_ID = "1";

        /// <summary>
        /// Shares "2" with MATCH_QTT. Only the row it is written to keeps the two apart.
        /// </summary>
        public const string GOODS_MATCH_NUM = "2";

        /// <summary>
        /// Shares "3" with QTT at the top level. MATCH_ID uses "99", outside the 1–14 run of
        /// top-level tags.
        /// </summary>
        public const string GOODS_QTT = "3";




    }

    /// <summary>
    /// 交割管理撮合查询响应
    /// </summary>
    public static class DeliveryMatchResponse
    {
        /// <summary>
        /// 错误代码
        /// </summary>
        public const string ERROR = "1";

        /// <summary>
        /// 撮合ID
        /// </summary>
        public const string MATCH_ID = "2";
    }
}
