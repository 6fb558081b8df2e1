using JALRITIA.Net;
using DORVITECRunTimeValues = JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues;
namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    /// <summary>
    /// Request type codes for the trade-detail and trade-statistics inquiries.
    /// GoodsDealQuerySumResponse converts the reply to QUERY_SUM.
    /// </summary>
    public class DealQueryRequestType
    {
        public const string QUERY_DETAIL = "782";
        public const string QUERY_SUM = "783";
    }
    /// <summary>
    /// Tags for the trade-detail request. BROKER_ID "111" is the same tag as in DealQuerySumTag.
    /// </summary>
    public class DealQueryDetailTag
    {
        public const string MEMBER_ID_START = "21";
        public const string MEMBER_ID_END = "22";
        public const string SHORT_NAME = "2";
        public const string CONTRACT_ID = "5";
        public const string DEAL_TIME_BEGIN = "23";
        public const string DEAL_TIME_END = "24";
        public const string OFFSET_FLAG = "7";
        public const string DEAL_TYPE = "8";
        public const string BUY_DIRECTION = "6";
        public const string IS_INCLUDE_SUB = "30";
        public const string BIND_MEMBER_ID = "31";
        public const string BROKER_ID = "111";
        public const string IS_SINGLE = "25";
    }
    /// <summary>
    /// DEAL_TIME_END is "21" here, while in DealQueryDetailTag "21" is MEMBER_ID_START, so a tag's
    /// meaning depends on the request type.
    /// </summary>
    public class DealQuerySumTag
    {
        public const string SUM_TYPE = "19";
        public const string DEAL_TIME_BEGIN = "20";
        public const string DEAL_TIME_END = "21";
        public const string IS_INCLUDE_SUB = "27";
        public const string BROKER_ID = "111";
    }

    /// <summary>
    /// Reply tags for trade statistics. The performance and default columns, which are tags "26" to
    /// "31", are not declared here and are read as literals in GoodsDealQuerySumResponse.
    /// </summary>
    public class DealQuerySumResultTag
    {
        /// <summary>
        /// 品种ID
        /// </summary>
        public const string GOODS_ID = "3";
        /// <summary>
        /// 品种名称
        /// </summary>
        public const string GOODS_NAME = "4";
        /// <summary>
        /// 合约ID
        /// </summary>
        public const string CONTRACT_ID = "1";
        /// <summary>
        /// 合约名称
        /// </summary>
        public const string CONTRACT_NAME = "2";
        /// <summary>
        /// 会员ID
        /// </summary>
        public const string MEMBER_ID = "5";
        /// <summary>
        /// 开买成交手数
        /// </summary>
        public const string BUY_OPEN_COLUMN = "7";
        /// <summary>
        /// 开买成交金额
        /// </summary>
        public const string BUY_OPEN_AMOUNT = "8";
        /// <summary>
        /// 开买成交手续费
        /// </summary>
        public const string BY_OPEN_FEE = "9";
        /// <summary>
        /// 开卖成交手数
        /// </summary>
        public const string SELL_OPEN_COLUMN = "10";
        /// <summary>
        /// 开卖成交金额
        /// </summary>
        public const string SELL_OPEN_AMOUNT = "11";
        /// <summary>
        /// 开卖成交手续费
        /// </summary>
        public const string SELL_OPEN_FEE = "12";
        /// <summary>
        /// 平买成交手数
        /// </summary>
        public const string BUY_CLOSE_COLUMN = "13";
        /// <summary>
        /// 平买成交金额
        /// </summary>
        public const string BUY_CLOSE_AMOUNT = "14";
        /// <summary>
        /// 平买成交手续费
        /// </summary>
        public const string BY_CLOSE_FEE = "15";
        /// <summary>
        /// 平卖成交手数
        /// </summary>
        public const string SELL_CLOSE_COLUMN = "16";
        /// <summary>
        /// 平卖成交金额
        /// </summary>
        public const string SELL_CLOSE_AMOUNT = "17";
        /// <summary>
        /// 平卖成交手续费
        /// </summary>
        public const string SELL_CLOSE_FEE = "18";
        /// <summary>
        /// 开仓日
        /// </summary>
        public const string OPEN_DAY = "22";
    }
    /// <summary>
    /// 成交查询！响应消息标签类 明细
    /// </summary>
    public class DealQueryDetailResultTag
    {
        /// <summary>
        /// 会员ID
        /// </summary>
        public const string MEMBER_ID = "1";
        /// <summary>
        /// 会员简称
        /// </summary>
        public const string SHORT_NAME = "2";
        /// <summary>
        /// 对手会员ID
        /// </summary>
        public const string OPP_MEMBER_ID = "3";
        /// <summary>
        /// 对手会员简称
        /// </summary>
        public const string OPP_SHORT_NAME = "4";
        /// <summary>
        /// 合约ID
        /// </summary>
        public const string CONTRACT_ID = "5";
        /// <summary>
        /// 买授权标志
        /// </summary>
        public const string BUY_DIRECTION = "6";
        /// <summary>
        /// 开平标志
        /// </summary>
        public const string OFFSET_FLAG = "7";
        /// <summary>
        /// 成交类型
        /// </summary>
        public const string DEAL_TYPE = "8";
        /// <summary>
        /// 成交价
        /// </summary>
        public const string DEAL_PRICE = "9";
        /// <summary>
        /// 成交量
        /// </summary>
        public const string DEAL_QTT = "10";
        /// <summary>
        /// 委托价
        /// </summary>
        public const string ORDER_PRICE = "11";
        /// <summary>
        /// 对手委托价
        /// </summary>
        public const string OPP_ORDER_PRICE = "12";
        /// <summary>
        /// 手续费
        /// </summary>
        public const string POUNDAGE = "13";
        /// <summary>
        /// 清算手续费
        /// </summary>
        public const string CLEARING_POUNDAGE = "14";
        /// <summary>
        /// 成交时间
        /// </summary>
        public const string DEAL_TIME = "15";
        /// <summary>
        /// 成交号
        /// </summary>
        public const string DEAL_ID = "16";
        /// <summary>
        /// 委托时间
        /// </summary>
        public const string ORDER_TIME = "17";
        /// <summary>
        /// 委托ID
        /// </summary>
        public const string ORDER_ID = "18";
        /// <summary>
        /// 对手委托时间
        /// </summary>
        public const string OPP_ORDER_TIME = "19";
        /// <summary>
        /// 对手委托ID
        /// </summary>
        public const string OPP_ORDER_ID = "20";
        /// <summary>
        /// 开仓价
        /// </summary>
        public const string OPEN_PRICE = "32";
        /// <summary>
        /// 持仓均价
        /// </summary>
        public const string POSITION_PRICE = "33";
        /// <summary>
        /// 收付标识
        /// </summary>
        public const string RECEIPT = "34";
        /// <summary>
        /// 平仓盈亏
        /// </summary>
        public const string BALANCE = "35";
        /// <summary>
        /// 参考汇率
        /// </summary>
        public const string EXCHANGE_RATE = "36";
    }
}
