/*
 * Builds the outgoing request for the contract trading-volume summary (code 728) against the
 * currently active market. GoodsDealQueryRequestType supplies the request code and
 * GoodsDealQuerySumTag the row keys that the request fields go under. GoodsDealQuerySumResultTag
 * supplies the keys of the fields in the summary result rows. QuerySum reads a GoodsDealQuerySum,
 * writes only the criteria that are set into one data row, logs the message at debug level and
 * returns it for the caller to send.
 */
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Manage.Data;
namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading{
    /// <summary>
    /// 委托查询类型
    /// </summary>
    public class GoodsDealQueryRequestType
    {
        /// <summary>
        /// 合约交易量查询
        /// </summary>
       public const string QUERY_SUM = "728";
    }
    /// <summary>
    /// 合约交易量查询-标签值
    /// </summary>
    public class GoodsDealQuerySumTag
    {
        /// <summary>
        /// Row keys for QuerySum's criteria; the paging keys 100 and 101 are not listed here but
        /// written as literals inside QuerySum.
        /// </summary>
        public const string SUM_TYPE = "19";
        public const string DEAL_TIME_BEGIN = "20";
        public const string DEAL_TIME_END = "21";
        public const string IS_INCLUDE_SUB = "27";
        public const string MEMBER_ID = "23";
        public const string MEMBER_NAME = "24";
        public const string CONTRACT_ID = "25";
    }
    /// <summary>
    /// 合约交易量查询-结果标签值
    /// </summary>
    public class GoodsDealQuerySumResultTag
    {
        /// <summary>
        /// Keys of the result fields, numbered apart from the request keys, so the same number can
        /// name different things on each side; for example CONTRACT_ID is 25 in a request but 1 in
        /// a result.
        /// </summary>
        public const string GOODS_ID ="3";
        public const string GOODS_NAME="4";
        public const string CONTRACT_ID = "1";
        public const string CONTRACT_NAME = "2";
        
        public const string MEMBER_ID = "5";

        public const string BUY_OPEN_COLUMN = "7";
        public const string BUY_OPEN_AMOUNT = "8";
        public const string BY_OPEN_FEE = "9";

        public const string SELL_OPEN_COLUMN = "10";
        public const string SELL_OPEN_AMOUNT = "11";
        public const string SELL_OPEN_FEE = "12";

        public const string BUY_CLOSE_COLUMN = "13";
        public const string BUY_CLOSE_AMOUNT = "14";
        public const string BY_CLOSE_FEE = "15";


        public const string SELL_CLOSE_COLUMN = "16";
        public const string SELL_CLOSE_AMOUNT = "17";
        public const string SELL_CLOSE_FEE = "18";

        public const string OPEN_DAY = "22";


        public const string H_COUNT = "26";
        public const string H_MONEY = "27";
        public const string H_POUNDAGE = "28";

        public const string V_COUNT = "29";
        public const string V_MONEY = "30";
        public const string V_POUNDAGE = "31";
    }
  /// <summary>
  /// 成交查询请求
  /// </summary>
    public class GoodsDealQueryRequest
    {
         static JALRITIA.Logs.Logger logger = LoggerManager.GetLogger(typeof(GoodsDealQueryRequest));

        /// <summary>
         /// 交易量统计查询
        /// </summary>
        /// <param name="queryInfo">查询信息</param>
         /// <returns>结果报文</returns>
         public static JALRITIA.Net.Message QuerySum(GoodsDealQuerySum queryInfo, int start, int limit)
        {
            Message request = Packet.CreateRequestMessage(GoodsDealQueryRequestType.QUERY_SUM, RuntimeValues.ActiveMarketId, null, null, null, null);
            // With a null queryInfo no row is added at all, so the message goes out with no
            // criteria and also without the start and limit paging values.
            if (queryInfo != null)
            {
                JALRITIA.Net.DataRow row = request.NewRow();
                // Empty strings count as absent, so a blank filter is left out of the row rather
                // than sent as an empty value.
                if (!string.IsNullOrEmpty(queryInfo.SumType))
                {
                    row.SetString(GoodsDealQuerySumTag.SUM_TYPE, queryInfo.SumType);
                }
                if (queryInfo.DealTimeBegin != null)
                {
                    // Only the date part is sent: the yyyyMMdd format gives eight digits, year
                    // then month then day, and drops the time of day.
                    row.SetString(GoodsDealQuerySumTag.DEAL_TIME_BEGIN, queryInfo.DealTimeBegin.Value.ToString("yyyyMMdd"));
                }
                if (queryInfo.DealTimeEnd != null)
                {
                    row.SetString(GoodsDealQuerySumTag.DEAL_TIME_END, queryInfo.DealTimeEnd.Value.ToString("yyyyMMdd"));
                }
                if (!string.IsNullOrEmpty(queryInfo.IsIncludeSub))
                {
                    row.SetString(GoodsDealQuerySumTag.IS_INCLUDE_SUB, queryInfo.IsIncludeSub);
                }
                if (!string.IsNullOrEmpty(queryInfo.MemberID))
                {
                    row.SetString(GoodsDealQuerySumTag.MEMBER_ID, queryInfo.MemberID);
                }
                if (!string.IsNullOrEmpty(queryInfo.MemberName))
                {
                    row.SetString(GoodsDealQuerySumTag.MEMBER_NAME, queryInfo.MemberName);
                }
                if (!string.IsNullOrEmpty(queryInfo.ContractID))
                {
                    row.SetString(GoodsDealQuerySumTag.CONTRACT_ID, queryInfo.ContractID);
                }

                // Paging values are written whenever queryInfo is present, even if every criterion
                // above was empty.
                row.SetInt("100", start);
                row.SetInt("101", limit);
            }
            logger.Debug(request.ToString());
            return request;
        }


    }
}
