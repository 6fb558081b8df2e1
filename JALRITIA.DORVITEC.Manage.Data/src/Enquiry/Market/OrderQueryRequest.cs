/*
 * Builds the order query request message (type 786) for the active market from an OrderQuery
 * filter object. The constant classes give the numeric string keys under which fields are written.
 * OrderQueryTag and the page bounds in PagingTag are used in the request. OrderQueryResultTag and
 * PagingTag's start, limit and total keys are what OrderQueryResponse reads from the reply. Query
 * writes each filter that is set into a single row, then the paging bounds, and logs the finished
 * message before returning it.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    /// <summary>
    /// 报价查询请求类型
    /// </summary>
    public class OrderQueryRequestType
    {
        /// <summary>
        /// Message type code that Query passes as the first argument of
        /// Packet.CreateRequestMessage.
        /// </summary>
        public const string QUERY = "786";

        public OrderQueryRequestType()
        {

        }
    }

    /// <summary>
    /// 分页TAG
    /// </summary>
    public class PagingTag
    {
        /// <summary>
        /// 起始位置
        /// </summary>
        public const string PAGE_START = "100";

        /// <summary>
        /// 结束位置
        /// </summary>
        public const string PAGE_END = "101";

        /// <summary>
        /// 返回数据的起始条数
        /// </summary>
        public const string START = "102";

        /// <summary>
        /// 查询数量
        /// </summary>
        public const string LIMIT = "103";

        /// <summary>
        /// 符合条件的数据总条数
        /// </summary>
        public const string TOTAL_SIZE = "104";

        public PagingTag()
        {
        }

    }

    /// <summary>
    /// 报价查询TAG
    /// </summary>
    public class OrderQueryTag
    {
        /// <summary>
        /// 起始会员号
        /// </summary>
        public const string MEMBER_ID_START = "14";

        /// <summary>
        /// 终止会员号
        /// </summary>
        public const string MEMBER_ID_END = "15";

        /// <summary>
        /// 会员简称
        /// </summary>
        public const string SHORT_NAME = "3";

        /// <summary>
        /// 合同编码
        /// </summary>
        public const string CONTRACT_ID = "1";

        /// <summary>
        /// 发生时间起
        /// </summary>
        public const string ORDER_TIME_BEGIN = "16";

        /// <summary>
        /// 发生时间止
        /// </summary>
        public const string ORDER_TIME_END = "17";
                
        /// <summary>
        /// 开平标志
        /// </summary>
        public const string OFFSET_FLAG = "5";

        /// <summary>
        /// 报价类别
        /// </summary>
        public const string ORDER_TYPE = "9";

        /// <summary>
        /// 报价状态
        /// </summary>
        public const string STATE = "10";

        /// <summary>
        /// 代理会员
        /// </summary>
        public const string BIND_MEMBER_ID = "24";

        /// <summary>
        /// 是否包含子账户交易
        /// </summary>
        public const string IS_INCLUDE_SUB = "23";

        /// <summary>
        /// 经纪会员
        /// </summary>
        public const string BROKER_ID = "111";
    }

    /// <summary>
    /// 报价查询返回TAG
    /// </summary>
    public class OrderQueryResultTag
    {
        /// <summary>
        /// 合同编码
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
        /// 报价价格
        /// </summary>
        public const string ORDER_PRICE = "6";

        /// <summary>
        /// 报价数量
        /// </summary>
        public const string ORDER_QTT = "7";

        /// <summary>
        /// 成交数量
        /// </summary>
        public const string DEAL_QTT = "8";

        /// <summary>
        /// 报价类别
        /// </summary>
        public const string ORDER_TYPE = "9";

        /// <summary>
        /// 报单状态
        /// </summary>
        public const string STATE = "10";

        /// <summary>
        /// 报单时间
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

    /// <summary>
    /// 报价查询请求报文
    /// </summary>
    public class OrderQueryRequest
    {
        /// <summary>
        /// Shared by every call to Query and used only to log the built request at debug level.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(OrderQueryRequest));

        /// <summary>
        /// 报价查询
        /// </summary>
        public static JALRITIA.Net.Message Query(OrderQuery queryInfo, int start, int end)
        {
            // The message is created before the null check, so a null queryInfo still yields a
            // message of type 786 for the active market, only with no data row.
            Message request = Packet.CreateRequestMessage(OrderQueryRequestType.QUERY, RuntimeValues.ActiveMarketId);
            // All row content, including the paging bounds, is written only inside this block, so
            // with a null filter neither filters nor start/end reach the message.
            if (queryInfo != null)
            {
                // One row holds every filter field. Its keys come from OrderQueryTag, and several
                // share values with OrderQueryResultTag; for example, CONTRACT_ID is "1" in both.
                DataRow row = request.NewRow();

                // Each string filter is written only when it is non-null and non-empty, so an
                // empty value leaves the key out of the row instead of sending empty text.
                if (!string.IsNullOrEmpty(queryInfo.MemberIdStart))
                {
                    row.SetString(OrderQueryTag.MEMBER_ID_START, queryInfo.MemberIdStart);
                }
                if (!string.IsNullOrEmpty(queryInfo.MemberIdEnd))
                {
                    row.SetString(OrderQueryTag.MEMBER_ID_END, queryInfo.MemberIdEnd);
                }
                if (!string.IsNullOrEmpty(queryInfo.ShortName))
                {
                    row.SetString(OrderQueryTag.SHORT_NAME, queryInfo.ShortName);
                }
                if (!string.IsNullOrEmpty(queryInfo.ContractId))
                {
                    row.SetString(OrderQueryTag.CONTRACT_ID, queryInfo.ContractId);
                }
                // The date bounds are nullable, and only a set value is written, with SetDate,
                // under key 16 or 17. Either bound may be written without the other.
                if (queryInfo.OrderTimeBegin.HasValue)
                {
                    row.SetDate(OrderQueryTag.ORDER_TIME_BEGIN, queryInfo.OrderTimeBegin.Value);
                }
                if (queryInfo.OrderTimeEnd.HasValue)
                {
                    row.SetDate(OrderQueryTag.ORDER_TIME_END, queryInfo.OrderTimeEnd.Value);
                }
                if (!string.IsNullOrEmpty(queryInfo.OffsetFlag))
                {
                    row.SetString(OrderQueryTag.OFFSET_FLAG, queryInfo.OffsetFlag);
                }
                if (!string.IsNullOrEmpty(queryInfo.OrderType))
                {
                    row.SetString(OrderQueryTag.ORDER_TYPE, queryInfo.OrderType);
                }
                if (!string.IsNullOrEmpty(queryInfo.State))
                {
                    row.SetString(OrderQueryTag.STATE, queryInfo.State);
                }
                // IS_INCLUDE_SUB is passed as a string, not a bool, so whatever text the caller
                // holds is sent as it is when non-empty.
                if (!string.IsNullOrEmpty(queryInfo.IsIncludeSub))
                {
                    row.SetString(OrderQueryTag.IS_INCLUDE_SUB, queryInfo.IsIncludeSub);
                }

                if (!string.IsNullOrEmpty(queryInfo.BindMemberId))
                {
                    row.SetString(OrderQueryTag.BIND_MEMBER_ID, queryInfo.BindMemberId);
                }

                if (!string.IsNullOrEmpty(queryInfo.BrokerId))
                {
                    row.SetString(OrderQueryTag.BROKER_ID, queryInfo.BrokerId);
                }

                //分页部分
                row.SetInt(PagingTag.PAGE_START, start);
                // Paging is always written once the filter exists, even when no other field was
                // set. end is sent as given, with no check against start; for example, start 0 and
                // end 20 write 0 under key 100 and 20 under key 101.
                row.SetInt(PagingTag.PAGE_END, end);
            }

            // Nothing is sent here; the logged message is returned for the caller to send.
            logger.Debug(request.ToString());
            return request;
        }
    }
}
