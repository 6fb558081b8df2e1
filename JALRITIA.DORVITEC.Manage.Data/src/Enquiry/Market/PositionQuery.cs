/*
 * Defines string constants for position queries: three request type codes, and for each query kind
 * the field keys of its request conditions and of its result rows. Each key is a numeric string
 * naming a field in a message row, the way the request builders in this document pass keys to
 * DataRow setters. The same string means different fields in different classes. For example, "2"
 * is CONTRACT_ID among member conditions, while CONTRACT_ID among contract conditions is "1". Keys
 * must therefore come from the class that matches the request type.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    /// <summary>
    /// One code per query kind, consecutive from "787" to "789" in the order member, contract, then
    /// member and contract.
    /// </summary>
    public class PositionQueryRequestType
    {
        public const string QUERY_BY_MEMBER = "787";

        public const string QUERY_BY_CONTRACT = "788";

        public const string QUERY_BY_MEMBER_CONTRACT = "789";
    }

    /// <summary>
    /// 头寸查询-会员的查询条件标识
    /// </summary>
    public class PositionQueryByMemberTag
    {
        /// <summary>
        /// Unlike every other key in this file, GOODS_ID is a static field rather than a const, so
        /// it is read at run time and can be reassigned.
        /// </summary>
        public static string GOODS_ID = "17";
        public const string MEMBER_ID_BEGIN = "10";
        public const string MEMBER_ID_END = "11";
        public const string CONTRACT_ID = "2";
        public const string OPEN_DAY_START = "12";
        public const string OPEN_DAY_END = "13";
        public const string MEMBER_LEVEL_ID = "14";
        public const string SHORT_NAME = "15";
        public const string IS_INCLUDE_SUB = "21";
        public const string BIND_MEMBER_ID = "22";
        public const string BROKER_ID = "111";
        public const string IS_SINGLE = "23";
        /// <summary>
        /// The paging pair "100" and "101" is named START and END here but START and LIMIT in the
        /// two contract-based classes.
        /// </summary>
        public const string START = "100";
        public const string END = "101";
    }

    /// <summary>
    /// 头寸查询-合同的查询条件标识
    /// </summary>
    public class PositionQueryByContractTag
    {
        public const string GOODS_ID = "7";
        public const string CONTRACT_ID = "1";
        public const string OPEN_DAY = "8";
        public const string IS_INCLUDE_SUB = "14";
        public const string BROKER_ID = "111";
        public const string START = "100";
        public const string LIMIT = "101";
    }

    /// <summary>
    /// 头寸查询-会员合同的查询条件标识
    /// </summary>
    public class PositionQueryByMemberContractTag
    {
        public const string GOODS_ID = "7";
        public const string CONTRACT_ID = "1";
        public const string OPEN_DAY = "8";
        public const string IS_INCLUDE_SUB = "15";
        public const string BROKER_ID = "111";
        public const string START = "100";
        public const string LIMIT = "101";
    }

    /// <summary>
    /// 头寸查询-会员查询的结果标识
    /// </summary>
    public class PositionQueryByMemberResultTag
    {
        public const string MEMBER_ID = "1";
        public const string CONTRACT_ID = "2";
        public const string BUY_DIRECTION = "3";
        public const string TOTAL_QTT = "4";
        public const string FRZ_RISK = "5";
        public const string AVERAGE_PRICE = "6";
        public const string DEAL_PRICE = "7";
        public const string REAL_TIME_BALANCE = "8";
        public const string DEPOSIT_SUM = "9";
        public const string FRZ_DELIVERY = "16";
        public const string OPENDAY = "17";
        public const string OPEN_PRICE = "24";
        public const string OPEN_BALANCE = "25";
    }

    /// <summary>
    /// 头寸查询-合同查询的结果标识
    /// </summary>
    public class PositionQueryByContractResultTag
    {
        public const string CONTRACT_ID = "1";
        public const string MEMBER_ID = "9";
        public const string BUY_VOLUMN = "2";
        public const string BUY_AVERAGE_PRICE = "3";
        public const string SELL_VOLUMN = "4";
        public const string SELL_AVERAGE_PRICE = "5";
        public const string CLEARING_AVERAGE_PRICE = "6";
        public const string OPENDAY = "17";
    }
}
