/*
 * Builds the type 785 fund enquiry request and parses its reply. FundQueryRequest.Query copies
 * each set field of a FundQuery into one row using the FundQueryTag numbers and appends the page
 * range. FundQueryResponse.Convert reads each reply row into a FundQueryResult using
 * FundQueryResultTag and wraps the rows in a PageResult. Adding a returned field takes three
 * matching edits: a tag in FundQueryResultTag, a property on FundQueryResult and a read in
 * Convert. A nonzero error code in the reply header gives null instead of a page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    /// <summary>
    /// 资金查询请求类型
    /// </summary>
    public class FundQueryRequestType
    {
        /// <summary>
        /// 查询资金
        /// </summary>
        public const string FUND_QUERY = "785";//查询资金
    }

    /// <summary>
    /// Row tags for the 785 request, one for each FundQuery property. Query writes only the tags
    /// whose property is set, apart from IS_SINGLE, which it always writes.
    /// </summary>
    public class FundQueryTag
    {

        /// <summary>
        /// 起始会员代码
        /// </summary>
        public const string MEMBER_ID_BEGIN = "22";

        /// <summary>
        /// 结束会员代码
        /// </summary>
        public const string MEMBER_ID_END = "23";

        /// <summary>
        /// 客户类型
        /// </summary>
        public const string SHORT_NAME = "24";

        /// <summary>
        /// 注册日期起
        /// </summary>
        public const string CREATE_TIME_START = "25";

        /// <summary>
        /// 注册日期止
        /// </summary>
        public const string CREATE_TIME_END = "26";

        /// <summary>
        /// 会员类型
        /// </summary>
        public const string MEMBER_LEVEL_ID = "27";

        /// <summary>
        /// 是否合计
        /// </summary>
        public const string IS_TOTAL = "28";

        /// <summary>
        /// 是否分级分账户
        /// </summary>
        public const string IS_INCLUDE_SUB = "34";

        /// <summary>
        /// 绑定账户代码
        /// </summary>
        public const string BIND_MEMBER_ID = "35";


        /// <summary>
        /// Has the same value as the seat tag of the 774 request. The two messages are independent,
        /// so this is a match within separate tag spaces, not a shared constant.
        /// </summary>
        public const string BROKER_ID = "111";

        /// <summary>
        /// 是否查询单条略过doNext
        /// </summary>
        public const string IS_SINGLE = "39";
    }

    /// <summary>
    /// Field tags of a 785 response row. The numbers are not contiguous, so new entries must use
    /// the exact tag the reply carries rather than the next free number.
    /// </summary>
    public class FundQueryResultTag
    {
        /// <summary>
        /// 会员代码
        /// </summary>
        public const string MEMBER_ID = "1";

        /// <summary>
        /// 可用资金
        /// </summary>
        public const string AVLB_FUND = "2";

        /// <summary>
        /// 出金
        /// </summary>
        public const string OUTS = "3";

        /// <summary>
        /// 入金
        /// </summary>
        public const string INS = "4";

        /// <summary>
        /// 交易手续费
        /// </summary>
        public const string TRADE_POUNDAGE = "5";

        /// <summary>
        /// 结算手续费
        /// </summary>
        public const string CLEARING_POUNDAGE = "6";

        /// <summary>
        /// 交割手续费
        /// </summary>
        public const string DELIVERY_POUNDAGE = "7";

        /// <summary>
        /// 滞纳金
        /// </summary>
        public const string DELAY_POUNDAGE = "8";

        /// <summary>
        /// 隔夜互抵
        /// </summary>
        public const string SWAP_BALANCE = "9";

        /// <summary>
        /// 保证金比例调整
        /// </summary>
        public const string DEPOSIT_RATE_CHANGE = "10";

        /// <summary>
        /// 持仓价差调整
        /// </summary>
        public const string CLOSE_SPREAD = "11";

        /// <summary>
        /// 交割价差
        /// </summary>
        public const string DELIVERY_BALANCE = "12";

        /// <summary>
        /// 盯市损益
        /// </summary>
        public const string REAL_TIME_BALANCE = "13";

        /// <summary>
        /// 待支付资金
        /// </summary>
        public const string PAID_PAYMENT = "14";

        /// <summary>
        /// 可提取资金
        /// </summary>
        public const string GOT_PAYMENT = "15";

        /// <summary>
        /// 冻结风险度资金
        /// </summary>
        public const string FRZ_RISK = "16";

        /// <summary>
        /// 其它
        /// </summary>
        public const string OTHER = "17";

        /// <summary>
        /// 上日可用资金
        /// </summary>
        public const string LAST_AVLB_FUND = "18";

        /// <summary>
        /// 上日静态权益
        /// </summary>
        public const string LAST_STATIC_RIGHTS = "19";

        /// <summary>
        /// 上日结存
        /// </summary>
        public const string LAST_DEPOSIT = "20";

        /// <summary>
        /// 上日盯市损益
        /// </summary>
        public const string LAST_REALTIME_BALANCE = "21";

        /// <summary>
        /// 动态权益
        /// </summary>
        public const string LAST_DYNAMIC_RIGHT = "29";

        /// <summary>
        /// 上日结算日   
        /// </summary>
        public const string OPEN_DAY = "30";

        /// <summary>
        /// 交易手续费返还
        /// </summary>
        public const string TRADE_POUNDAGE_BACK = "31";

        /// <summary>
        /// 交割手续费返还
        /// </summary>
        public const string DELIVERY_POUNDAGE_BACK = "32";

        /// <summary>
        /// 代支付资金                    
        /// </summary>
        public const string PAYMENT_FILL = "36";

        /// <summary>
        /// 冲正资金               
        /// </summary>
        public const string PAYMENT_BACK = "37";

        /// <summary>
        /// 持仓盈亏
        /// </summary>
        public const string POSITION_BALANCE = "38";

        /// <summary>
        /// 保证金
        /// </summary>
        public const string DEPOSIT = "40";

        /// <summary>
        /// 对冲保证金
        /// </summary>
        public const string HEDGINGDEPOSIT = "41";

    }

    /// <summary>
    /// 资金查询请求类
    /// </summary>
    public class FundQueryRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(DealQueryRequest));

        /// <summary>
        /// 查询资金
        /// </summary>
        /// <param name="queryInfo">查询参数</param>
        /// <param name="start">分页起始</param>
        /// <param name="end">分页结束</param>
        /// <returns>查询资金请求</returns>
        public static Message Query(FundQuery queryInfo, int start, int end)
        {
            var message = Packet.CreateRequestMessage(FundQueryRequestType.FUND_QUERY,RuntimeValues.ActiveMarketId);
            // When queryInfo is null no row is added at all, so the request carries neither
            // filters nor a page range.
            if (queryInfo != null)
            {
                var queryDataRow = message.NewRow();

                if (!string.IsNullOrEmpty(queryInfo.MemberIdBegin))
                {
                    queryDataRow.SetString(FundQueryTag.MEMBER_ID_BEGIN, queryInfo.MemberIdBegin);
                }
                if (!string.IsNullOrEmpty(queryInfo.MemberIdEnd))
                {
                    queryDataRow.SetString(FundQueryTag.MEMBER_ID_END, queryInfo.MemberIdEnd);
                }
                if (!string.IsNullOrEmpty(queryInfo.ShortName))
                {
                    queryDataRow.SetString(FundQueryTag.SHORT_NAME, queryInfo.ShortName);
                }
                if (queryInfo.CreateTimeStart != null)
                {
                    // Only the date part is sent. The time of day in CreateTimeStart and
                    // CreateTimeEnd is dropped by the yyyyMMdd format.
                    queryDataRow.SetString(FundQueryTag.CREATE_TIME_START, queryInfo.CreateTimeStart.Value.ToString("yyyyMMdd"));
                }
                if (queryInfo.CreateTimeEnd != null)
                {
                    queryDataRow.SetString(FundQueryTag.CREATE_TIME_END, queryInfo.CreateTimeEnd.Value.ToString("yyyyMMdd"));
                }
                if (queryInfo.MemberLevelId != null)
                {
                    // MemberLevelId goes out as a long and IsTotal as a bool, and only when they
                    // have a value. Null means the field is absent, not zero or false.
                    queryDataRow.SetLong(FundQueryTag.MEMBER_LEVEL_ID, queryInfo.MemberLevelId.Value);
                }
                if (queryInfo.IsTotal != null)
                {
                    queryDataRow.SetBool(FundQueryTag.IS_TOTAL, queryInfo.IsTotal.Value);
                }
                // IsIncludeSub is a string here, so whatever text the caller sets is passed
                // through without conversion to a flag.
                if (!string.IsNullOrEmpty(queryInfo.IsIncludeSub))
                {
                    queryDataRow.SetString(FundQueryTag.IS_INCLUDE_SUB,queryInfo.IsIncludeSub);
                }

                if (!string.IsNullOrEmpty(queryInfo.BindMemberId))
                {
                    queryDataRow.SetString(FundQueryTag.BIND_MEMBER_ID, queryInfo.BindMemberId);
                }

                if (!string.IsNullOrEmpty(queryInfo.BrokerId))
                {
                    queryDataRow.SetString(FundQueryTag.BROKER_ID, queryInfo.BrokerId);
                }

                    // IsSingle is a plain bool and is written on every call, so false is sent
                    // explicitly rather than left out.
                    queryDataRow.SetBool(FundQueryTag.IS_SINGLE, queryInfo.IsSingle);

                    // The page bounds use the literal tags "100" and "101" instead of a named
                    // constant. They are reached only when queryInfo is non-null.
                    queryDataRow.SetInt("100", start)
                               .SetInt("101", end);
                
            }
            // Logged even when no row was added, which shows a bare header request.
            logger.Debug(message.ToString());
            return message;
        }
    }

    /// <summary>
    /// 资金查询返回解析类
    /// </summary>
    public class FundQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FundQueryResponse));

        /// <summary>
        /// Reads the header error code. On 0 it maps every reply row field by field into a
        /// FundQueryResult and returns them in a PageResult; otherwise it logs the code and returns
        /// null.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int errorCode;
            PageResult<FundQueryResult> result = null;
            List<FundQueryResult> list = null;
            // Any nonzero code skips parsing, so no partial list is built.
            if ((errorCode = message.Header.GetInt(CommonResponseTag.ERROR_CODE)) == 0)
            {
                list = new List<FundQueryResult>();
                int currentPage = 0;
                int totalRow = 0;
                int totalPage = 0;

                // The paging fields are read from every row, and each row overwrites the previous
                // values. The page numbers returned are those of the last row.
                foreach (DataRow data in message)
                {
                    currentPage = data.GetInt(PaginationTag.CURRENT_PAGE);
                    totalRow = data.GetInt(PaginationTag.TOTAL_ROW);
                    totalPage = data.GetInt(PaginationTag.TOTAL_PAGE);
                    FundQueryResult each = new FundQueryResult();
                    each.MemberId = data.GetString(FundQueryResultTag.MEMBER_ID);
                    each.AvlbFund = data.GetLong(FundQueryResultTag.AVLB_FUND);
                    each.Outs = data.GetLong(FundQueryResultTag.OUTS);
                    each.Ins = data.GetLong(FundQueryResultTag.INS);
                    each.TradePoundage = data.GetLong(FundQueryResultTag.TRADE_POUNDAGE);
                    each.clearingPoundage = data.GetLong(FundQueryResultTag.CLEARING_POUNDAGE);
                    each.DeliveryPoundage = data.GetLong(FundQueryResultTag.DELIVERY_POUNDAGE);
                    each.DelayPoundage = data.GetLong(FundQueryResultTag.DELAY_POUNDAGE);
                    each.SwapBalance = data.GetLong(FundQueryResultTag.SWAP_BALANCE);
                    each.DepositRateChange = data.GetLong(FundQueryResultTag.DEPOSIT_RATE_CHANGE);
                    each.CloseSpread = data.GetLong(FundQueryResultTag.CLOSE_SPREAD);
                    each.DeliveryBalance = data.GetLong(FundQueryResultTag.DELIVERY_BALANCE);
                    each.RealTimeBalance = data.GetLong(FundQueryResultTag.REAL_TIME_BALANCE);
                    each.PaidPayment = data.GetLong(FundQueryResultTag.PAID_PAYMENT);
                    each.GotPayment = data.GetLong(FundQueryResultTag.GOT_PAYMENT);
                    each.FrzRisk = data.GetLong(FundQueryResultTag.FRZ_RISK);
                    each.Other = data.GetLong(FundQueryResultTag.OTHER);
                    each.LastAvlbFund = data.GetLong(FundQueryResultTag.LAST_AVLB_FUND);
                    each.LastStaticRights = data.GetLong(FundQueryResultTag.LAST_STATIC_RIGHTS);
                    each.LastDeposit = data.GetLong(FundQueryResultTag.LAST_DEPOSIT);
                    each.Deposit = data.GetLong(FundQueryResultTag.DEPOSIT);
                    each.HedgingDeposit = data.GetLong(FundQueryResultTag.HEDGINGDEPOSIT);
                    each.LastRealtimeBalance = data.GetLong(FundQueryResultTag.LAST_REALTIME_BALANCE);
                    each.LastDynamicRight = data.GetLong(FundQueryResultTag.LAST_DYNAMIC_RIGHT);
                    // OpenDay is kept as the raw string from the reply. All other values except
                    // MemberId are read as longs.
                    each.OpenDay = data.GetString(FundQueryResultTag.OPEN_DAY);
                    each.TradePoundageBack = data.GetLong(FundQueryResultTag.TRADE_POUNDAGE_BACK);
                    each.DeliveryPoundageBack = data.GetLong(FundQueryResultTag.DELIVERY_POUNDAGE_BACK);
                    each.PayMentFill = data.GetLong(FundQueryResultTag.PAYMENT_FILL);
                    each.PayMentBack = data.GetLong(FundQueryResultTag.PAYMENT_BACK);
                    each.PositionBalance = data.GetLong(FundQueryResultTag.POSITION_BALANCE);
                    list.Add(each);
                }
                // With no rows the page is (0, 0, 0) and holds an empty list. This is distinct
                // from the null that signals an error.
                result = new PageResult<FundQueryResult>(currentPage, totalRow, totalPage, list);
            }
            else
            {
                // The caller sees only null, and the code itself appears only in the log.
                logger.Error("删除失败 code: {0}", errorCode);
            }
            return result;
        }
    }
}
