/*
 * Builds two paged order query requests, types 695 and 702, and decodes two paged responses into
 * PageResult objects. ForceCancleOrderRequest.OrderQuery and ForceQuery each create a request for
 * the active market and add one row. They write only the filters that were supplied and always
 * write the page position and page size. ForceOrderQueryResponse and LogQueryResponse read the
 * paging values from the first message row and turn each row of its list group into an OrderInfo
 * or a nested LogInfo. Field codes are short numeric strings, and the same code names different
 * fields at header level and inside list rows.
 */
using System;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public class ForceCancleOrderRequest
    {
        private const String ORDER_QUERY = "695";
        private const String FORCE_ORDER_QUERY = "702";

        /// <summary>
        /// Field codes for the type 695 request row.
        /// </summary>
        private static class OrderQueryField
        {
            public const String CONTRACT_ID = "1";
            public const String MEMBER_ID = "2";
            public const String MEMBER_NAME = "3";
            public const String BUY_SELL = "4";
            public const String CUR_POSITION = "5";
            public const String PER_PAGE = "6";
        }

        /// <summary>
        /// Field codes for the type 702 request row. They number the same-named fields differently
        /// from OrderQueryField; for example, MEMBER_ID is "1" here but "2" there. The two sets
        /// cannot be swapped when editing either query.
        /// </summary>
        private static class ForceQueryField
        {
            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String CONTRACT_ID = "3";
            public const String BUY_SELL = "4";
            public const String TIME_START = "5";
            public const String TIME_END = "6";
            public const String CUR_POSITION = "7";
            public const String PER_PAGE = "8";
        }

        #region 平仓委托单查询
        /// <summary>
        /// 平仓委托单查询
        /// </summary>
        /// <param name="contractId">合约</param>
        /// <param name="memberId">会员</param>
        /// <param name="buySell">买卖方向</param>
        /// <param name="curPosition">当前页</param>
        /// <param name="perPage">每页记录数</param>
        /// <returns></returns>
        public static Message OrderQuery(String contractId, String memberId,String memberName, bool? buySell, int curPosition, int perPage)
        {
            // The request carries the active market id, and the four trailing null arguments are
            // passed through unchanged. NewRow then adds the single data row that all filters go
            // into.
            Message request = Packet.CreateRequestMessage(ORDER_QUERY, RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow datarow = request.NewRow();
            // A null or empty filter string leaves its field out of the row instead of sending an
            // empty value.
            if(!string.IsNullOrEmpty(contractId))
            datarow.SetString(OrderQueryField.CONTRACT_ID, contractId);
            if(!string.IsNullOrEmpty(memberId))
            datarow.SetString(OrderQueryField.MEMBER_ID, memberId);
            if(!string.IsNullOrEmpty(memberName))
            datarow.SetString(OrderQueryField.MEMBER_NAME, memberName);
            // A null buySell leaves the direction field out, while true or false is written with
            // SetBool.
            if(buySell!=null)
            datarow.SetBool(OrderQueryField.BUY_SELL, buySell.Value);
            // Paging is always written. SetInt returns the row, which is what lets the two calls
            // chain.
            datarow.SetInt(OrderQueryField.CUR_POSITION, curPosition)
                .SetInt(OrderQueryField.PER_PAGE, perPage);
            // Logs the finished request before it is handed back to the caller.
            logger.Debug(request.ToString());
            return request;

        }
        #endregion

        #region 强制平仓委托单查询
        /// <summary>
        /// 强制平仓委托单查询
        /// </summary>
        /// <param name="contractId">合约</param>
        /// <param name="memberId">会员</param>
        /// <param name="buySell">买卖方向</param>
        /// <param name="curPosition">当前页</param>
        /// <param name="perPage">每页记录数</param>
        /// <returns></returns>
        public static Message ForceQuery(String contractId, String memberId, String memberName, bool? buySell, DateTime? timeStart, DateTime? timeEnd, int curPosition, int perPage)
        {
            // Same construction as OrderQuery but with message type 702 and the ForceQueryField
            // codes. It adds two optional time bounds.
            Message request = Packet.CreateRequestMessage(FORCE_ORDER_QUERY, RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow datarow = request.NewRow();
            if (!string.IsNullOrEmpty(contractId))
                datarow.SetString(ForceQueryField.CONTRACT_ID, contractId);
            if (!string.IsNullOrEmpty(memberId))
                datarow.SetString(ForceQueryField.MEMBER_ID, memberId);
            if (!string.IsNullOrEmpty(memberName))
                datarow.SetString(ForceQueryField.MEMBER_NAME, memberName);
            if (buySell != null)
                datarow.SetBool(ForceQueryField.BUY_SELL, buySell.Value);
            // Each time bound is checked on its own, so a caller can give only a start, only an
            // end, both or neither.
            if (timeStart != null)
                datarow.SetDate(ForceQueryField.TIME_START, timeStart.Value);
            if (timeEnd != null)
                datarow.SetDate(ForceQueryField.TIME_END, timeEnd.Value);

            // Page position and page size are always sent, even when zero.
            datarow.SetInt(ForceQueryField.CUR_POSITION, curPosition)
                .SetInt(ForceQueryField.PER_PAGE, perPage);
            logger.Debug(request.ToString());
            return request;
        }
        #endregion

        /// <summary>
        /// The static field initializer runs before the first use of logger, so the static methods
        /// above can use it despite its position in the class.
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(ForceCancleOrderRequest));
    }


    #region 平仓委托单查询响应

    /// <summary>
    /// Converts a type 695 style response into PageResult&lt;OrderInfo&gt;. It reads paging values
    /// from the header row and one OrderInfo from each row of group "4".
    /// </summary>
    public class ForceOrderQueryResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(ForceOrderQueryResponse));

        /// <summary>
        /// Header-level codes, read from message[0].
        /// </summary>
        private const String TOTAL_RECORD = "1";
        private const String CUR_POSITION = "2";
        private const String PER_PAGE = "3";
        private const String LIST = "4";

        /// <summary>
        /// Row-level codes inside the list group. They reuse "1" to "4" with meanings unrelated to
        /// the header codes.
        /// </summary>
        private const String MEMBER_ID = "1";
        private const String MEMBER_NAME = "2";
        private const String MEMBER_LIST = "3";
        private const String CONTRACT_ID = "4";
        private const String BUY_SELL = "5";
        private const String ORDER_ID = "6";
        private const String FUND_ACCOUNT = "7";
        private const String CLIENT_ID = "8";
        private const String DEPOSIT_WAY = "9";
        private const String NUM = "10";
        private const String PRICE = "11";
        private const String DEAL_NUM = "12";
        private const String WORD = "13";
        private const String TIME = "14";

        public object Convert(Message message)
        {

            logger.Debug(message.ToString());
            // An empty message returns null rather than an empty page, so callers must check for
            // null before reading paging data.
            if (message.IsEmpty)
            {
                return null;
            }
            PageResult<OrderInfo> pageResult = null;
            // Only the first row is inspected, and any further top-level rows are ignored.
            DataGroup GROUP = message[0].GetGroup(LIST);
            List<OrderInfo> orderList = null;
            // When the group is missing, orderList stays null and the returned page carries a null
            // list rather than an empty one.
            if (GROUP != null)
            {
                orderList = new List<OrderInfo>();
                foreach (DataRow dataRow in GROUP)
                {
                    // Each row maps to one OrderInfo, built from the row's fields with two null
                    // arguments. Price and quantities are read as long values.
                    orderList.Add(new OrderInfo(dataRow.GetString(MEMBER_ID),
                        dataRow.GetString(MEMBER_NAME), dataRow.GetString(MEMBER_LIST),
                        dataRow.GetString(CONTRACT_ID), dataRow.GetBool(BUY_SELL),
                        dataRow.GetBool(DEPOSIT_WAY),
                        dataRow.GetString(ORDER_ID), dataRow.GetString(FUND_ACCOUNT), dataRow.GetString(CLIENT_ID),
                        dataRow.GetLong(PRICE),
                        dataRow.GetLong(NUM), dataRow.GetLong(DEAL_NUM),
                        dataRow.GetString(WORD), null,
                        dataRow.GetDate(TIME), null));
                }
            }
            // Builds the PageResult as current position, page size, total record count, then list.
            // This order matches the LogQueryResponse and DeliveryFundsConvert call sites.
            pageResult = new PageResult<OrderInfo>(message[0].GetInt(CUR_POSITION),
                message[0].GetInt(PER_PAGE), message[0].GetInt(TOTAL_RECORD), orderList);
            return pageResult;
        }
    }




    #endregion

    #region 强制平仓委托单查询响应

    /// <summary>
    /// Converts a paged log response into PageResult&lt;LogInfo&gt;. It uses the same header codes
    /// as ForceOrderQueryResponse and its own row codes.
    /// </summary>
    public class LogQueryResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(LogQueryResponse));

        private const String TOTAL_RECORD = "1";
        private const String CUR_POSITION = "2";
        private const String PER_PAGE = "3";
        private const String LIST = "4";

        private const String ORDER_ID = "1";
        private const String MEMBER_ID = "2";
        private const String MEMBER_NAME = "3";
        private const String CONTRACT_ID = "4";
        private const String BUY_SELL = "5";
        private const String PRICE = "6";
        private const String NUM = "7";
        private const String WORD = "8";
        private const String DEPOSIT_WAY = "9";
        /// <summary>
        /// The operator and operate-time codes sit at "98" and "99", apart from the sequential row
        /// codes "1" to "9".
        /// </summary>
        private const String OPERATOR = "98";
        private const String OPERAT_TIME = "99";

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // An empty message yields null instead of a page.
            if (message.IsEmpty)
            {
                return null;
            }

            PageResult<LogInfo> pageResult = null;
            List<LogInfo> logList = null;
            DataGroup GROUP = message[0].GetGroup(LIST);
            // A missing list group leaves logList null, so the page is still built but with a null
            // list.
            if (GROUP != null)
            {
                logList = new List<LogInfo>();
                foreach (DataRow dataRow in GROUP)
                {
                    // Only OPERAT_TIME is checked through the indexer before reading. A row with
                    // no field "99" gives OperatTime null, and every other field is read directly.
                    // The operator is read as a long and DepositWay is passed last.
                    logList.Add(new LogInfo(dataRow.GetString(ORDER_ID), dataRow.GetString(MEMBER_ID),
                        dataRow.GetString(MEMBER_NAME), dataRow.GetString(CONTRACT_ID), dataRow.GetBool(BUY_SELL),
                        dataRow.GetLong(PRICE), dataRow.GetLong(NUM), dataRow.GetString(WORD), dataRow.GetLong(OPERATOR), 
                        dataRow[OPERAT_TIME] != null ? (DateTime?)dataRow.GetDate(OPERAT_TIME) : null,dataRow.GetBool(DEPOSIT_WAY)));
                }
            }
            // Paging values come from the header row whether or not the list group was present.
            pageResult = new PageResult<LogInfo>(message[0].GetInt(CUR_POSITION),
                message[0].GetInt(PER_PAGE), message[0].GetInt(TOTAL_RECORD), logList);
            return pageResult;
        }

        #region LogInfo
        /// <summary>
        /// A read-only record of one log row. Its private setters mean values are fixed by the
        /// constructor.
        /// </summary>
        public class LogInfo
        {
            /// <summary>
            /// 编号
            /// </summary>
            public String OrderId { get; private set; }

            /// <summary>
            /// 会员号
            /// </summary>
            public String MemberId { get; private set; }

            /// <summary>
            /// 会员名
            /// </summary>
            public String MemberName { get; private set; }

            /// <summary>
            /// 合约号
            /// </summary>
            public String ContractId { get; private set; }

            /// <summary>
            /// 买卖
            /// </summary>
            public Boolean BuySell { get; private set; }

            /// <summary>
            /// DepositWay comes from row field "9". It is the last constructor argument even though
            /// it is declared here.
            /// </summary>
            public bool DepositWay { get; private set; }
            /// <summary>
            /// 委托价格
            /// </summary>
            public Int64 Price { get; private set; }

            /// <summary>
            /// 委托数量
            /// </summary>
            public Int64 Num { get; private set; }

            /// <summary>
            /// 拒绝原因
            /// </summary>
            public String Remark { get; private set; }
            /// <summary>
            /// 操作员id
            /// </summary>
            public Int64 Operator { get; private set; }
            /// <summary>
            /// 操作时间
            /// </summary>
            public DateTime? OperatTime { get; private set; }

            /// <summary>
            /// Parameter names differ from property names in places: name maps to MemberName,
            /// remark to Remark, operatorId to Operator and time to OperatTime.
            /// </summary>
            public LogInfo(String orderId, String memberId, String name, String contractId, Boolean buySell, Int64 price, Int64 num, String remark, Int64 operatorId, DateTime? time,bool depositWay)
            {
                this.OrderId = orderId;
                this.MemberId = memberId;
                this.MemberName = name;
                this.ContractId = contractId;
                this.BuySell = buySell;
                this.Price = price;
                this.Num = num;
                this.Remark = remark;
                this.Operator = operatorId;
                this.OperatTime = time;
                this.DepositWay = depositWay;

            }
        }

        #endregion
    }

    #endregion
}
