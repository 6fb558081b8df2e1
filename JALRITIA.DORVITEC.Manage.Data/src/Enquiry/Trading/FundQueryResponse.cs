/*
 * Converts server replies to the two fund requests into paged result lists, and defines the query
 * input and the row types the converters fill. Each converter reads the response code from the
 * message header. On zero it maps every DataRow to a result object and wraps the list in a
 * PageResult with the paging fields; on any other code it logs the code and returns null. Convert
 * returns object, so callers cast it to the matching PageResult type and must handle null.
 * FundQuery is the input that FundQueryRequest reads for both requests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading {
    public class FundQueryResponse : MessageConverter {
        private static Logger logger = LoggerManager.GetLogger(typeof(FundQueryResponse));
        /// <summary>
        /// Page number, size and total are read from every row and overwritten each time, so the
        /// last row's values are used. With no rows they stay 0 and an empty list is returned
        /// inside a non-null PageResult. Example: three rows that each carry "104" = 57 give total
        /// 57 and a list of three.
        /// </summary>
        public object Convert(Message message) {
            logger.Debug(message.ToString());
            int code;
            PageResult<FundQueryResult> result = null;
            List<FundQueryResult> rtList = null;
            // The assignment inside the condition keeps the code for the error log below.
            if ((code = message.Header.GetInt(Packet.RESPONSE_CODE)) == 0) {
                rtList = new List<FundQueryResult>();
                int pageNo = 0, pageSize = 0, total = 0;
                foreach (DataRow row in message) {
                    pageNo = row.GetInt("102");
                    pageSize = row.GetInt("103");
                    total = row.GetInt("104");
                    // A new object is made for each row, and each field is copied from its
                    // FundQueryResultTag key.
                    FundQueryResult r = new FundQueryResult();
                    r.MemberId = row.GetString(FundQueryResultTag.MEMBER_ID);
                    r.AvlbFund = row.GetLong(FundQueryResultTag.AVLB_FUND);
                    r.Outs = row.GetLong(FundQueryResultTag.OUTS);
                    r.Ins = row.GetLong(FundQueryResultTag.INS);
                    r.TradePoundage = row.GetLong(FundQueryResultTag.TRADE_POUNDAGE);
                    r.clearingPoundage = row.GetLong(FundQueryResultTag.CLEARING_POUNDAGE);
                    r.DeliveryPoundage = row.GetLong(FundQueryResultTag.DELIVERY_POUNDAGE);
                    r.DelayPoundage = row.GetLong(FundQueryResultTag.DELAY_POUNDAGE);
                    r.SwapBalance = row.GetLong(FundQueryResultTag.SWAP_BALANCE);
                    r.DepositRateChange = row.GetLong(FundQueryResultTag.DEPOSIT_RATE_CHANGE);
                    r.CloseSpread = row.GetLong(FundQueryResultTag.CLOSE_SPREAD);
                    r.DeliveryBalance = row.GetLong(FundQueryResultTag.DELIVERY_BALANCE);
                    r.RealTimeBalance = row.GetLong(FundQueryResultTag.REAL_TIME_BALANCE);
                    r.PaidPayment = row.GetLong(FundQueryResultTag.PAID_PAYMENT);
                    r.GotPayment = row.GetLong(FundQueryResultTag.GOT_PAYMENT);
                    r.FrzRisk = row.GetLong(FundQueryResultTag.FRZ_RISK);
                    r.Other = row.GetLong(FundQueryResultTag.OTHER);
                    r.LastAvlbFund = row.GetLong(FundQueryResultTag.LAST_AVLB_FUND);
                    r.LastStaticRights = row.GetLong(FundQueryResultTag.LAST_STATIC_RIGHTS);
                    r.LastDeposit = row.GetLong(FundQueryResultTag.LAST_DEPOSIT);
                    r.Deposit = row.GetLong(FundQueryResultTag.DEPOSIT);
                    r.HedgingDeposit = row.GetLong(FundQueryResultTag.HEDGING_DEPOSIT);
                    r.LastRealtimeBalance = row.GetLong(FundQueryResultTag.LAST_REALTIME_BALANCE);
                    r.LastDynamicRight = row.GetLong(FundQueryResultTag.LAST_DYNAMIC_RIGHT);
                    r.OpenDay = row.GetString(FundQueryResultTag.OPEN_DAY);
                    r.TradePoundageBack = row.GetLong(FundQueryResultTag.TRADE_POUNDAGE_BACK);
                    r.DeliveryPoundageBack = row.GetLong(FundQueryResultTag.DELIVERY_POUNDAGE_BACK);
                    r.PayMentFill = row.GetLong(FundQueryResultTag.PAYMENT_FILL);
                    r.PayMentBack = row.GetLong(FundQueryResultTag.PAYMENT_BACK);
                    r.PositionBalance = row.GetLong(FundQueryResultTag.POSITION_BALANCE);
                    rtList.Add(r);
                }
                // The list holds one entry per row in message order, so its count is the rows on
                // this page, not total.
                result = new PageResult<FundQueryResult>(pageNo, pageSize, total, rtList);
            } else {
                // On any non-zero code, null is returned and no rows are read even if the message
                // has some.
                logger.Error("删除失败 code: {0}", code);
            }
            return result;
        }
    }

    public class FundInOutQueryResponse : MessageConverter {
        private static Logger logger = LoggerManager.GetLogger(typeof(FundInOutQueryResponse));
        /// <summary>
        /// Follows FundQueryResponse step for step; only the row mapping differs.
        /// </summary>
        public object Convert(Message message) {
            logger.Debug(message.ToString());
            int code;
            PageResult<FundInOutQueryResult> result = null;
            List<FundInOutQueryResult> rtList = null;
            if ((code = message.Header.GetInt(Packet.RESPONSE_CODE)) == 0) {
                rtList = new List<FundInOutQueryResult>();
                int pageNo = 0, pageSize = 0, total = 0;
                foreach (DataRow row in message) {
                    pageNo = row.GetInt("102");
                    pageSize = row.GetInt("103");
                    total = row.GetInt("104");
                    FundInOutQueryResult r = new FundInOutQueryResult();
                    r.MemberId = row.GetString(FundInOutQueryResultTag.MEMBER_ID);
                    r.MemberName = row.GetString(FundInOutQueryResultTag.MEMBER_NAME);
                    r.Outs = row.GetLong(FundInOutQueryResultTag.OUTS);
                    r.Ins = row.GetLong(FundInOutQueryResultTag.INS);
                    r.NetIns = row.GetLong(FundInOutQueryResultTag.NET_INS);
                    // The time is parsed strictly as eight digits, year-month-day.
                    // DateTime.ParseExact throws on a null string or any other shape, and the
                    // exception leaves Convert without a result.
                    String timeStr = row.GetString(FundInOutQueryResultTag.TIME);
                    DateTime time = DateTime.ParseExact(timeStr, "yyyyMMdd", CultureInfo.CurrentCulture);
                    r.Time = time;
                    rtList.Add(r);
                }
                result = new PageResult<FundInOutQueryResult>(pageNo, pageSize, total, rtList);
            } else {
                logger.Error("删除失败 code: {0}", code);
            }
            return result;
        }
    }

    /// <summary>
    /// Filter input read by both FundQueryRequest methods. Nullable and string members left null or
    /// empty are not sent, while IsSingle, a plain bool, is always sent by Query.
    /// </summary>
    public class FundQuery {
        public String MemberIdBegin { get; set; }
        public String MemberIdEnd { get; set; }
        public String ShortName { get; set; }
        /// <summary>
        /// Only the date part of these values is sent.
        /// </summary>
        public Nullable<System.DateTime> CreateTimeStart { get; set; }
        public Nullable<System.DateTime> CreateTimeEnd { get; set; }
        public Nullable<long> MemberLevelId { get; set; }
        public Nullable<bool> IsTotal { get; set; }
        public String IsIncludeSub { get; set; }
        public String BindMemberId { get; set; }
        public bool IsSingle { get; set; }
    }

    /// <summary>
    /// One row of a fund query reply; each property is filled from the FundQueryResultTag key of
    /// the same name.
    /// </summary>
    public class FundQueryResult {
        public string MemberId { get; set; }
        public long AvlbFund { get; set; }
        public long Outs { get; set; }
        public long Ins { get; set; }
        public long TradePoundage { get; set; }
        public long clearingPoundage { get; set; }
        public long DeliveryPoundage { get; set; }
        public long DelayPoundage { get; set; }
        public long SwapBalance { get; set; }
        public long DepositRateChange { get; set; }
        public long CloseSpread { get; set; }
        public long DeliveryBalance { get; set; }
        public long RealTimeBalance { get; set; }
        public long PaidPayment { get; set; }
        public long GotPayment { get; set; }
        public long FrzRisk { get; set; }
        public long Other { get; set; }
        public long LastAvlbFund { get; set; }
        public long LastStaticRights { get; set; }
        public long LastDynamicRight { get; set; }
        public long LastDeposit { get; set; }
        public long HedgingDeposit { get; set; }
        public long Deposit { get; set; }
        public long LastRealtimeBalance { get; set; }
        public string OpenDay { get; set; }
        public long TradePoundageBack { get; set; }
        public long DeliveryPoundageBack { get; set; }
        public long PayMentFill { get; set; }
        public long PayMentBack { get; set; }
        public long PositionBalance { get; set; }
    }

    public class FundInOutQueryResult {
        public string MemberId { get; set; }
        public string MemberName { get; set; }
        public long Outs { get; set; }
        public long Ins { get; set; }
        public long NetIns { get; set; }
        public DateTime Time { get; set; }
        public string IsIncludeSub { get; set; }
    }
}
