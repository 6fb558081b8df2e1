/*
 * Defines the wire codes, criteria and result shapes for two delivery enquiries, one detailed and
 * one summed, and builds their request messages. A caller fills a DeliveryQuery or a
 * DeliveryQuerySum. The matching builder in DeliveryQueryRequest creates a message for the active
 * market, copies each criterion that has a value into one row under its tag, and appends the
 * paging bounds. The result tag classes name the reply fields that the result classes hold. Tag
 * strings are scoped to their class, so the same key can mean different fields in different
 * classes.
 */
using System;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Delivery
{
    /// <summary>
    /// Message type codes passed to Packet.CreateRequestMessage: QUERY selects the detailed enquiry
    /// and QUERYSUM the summed one.
    /// </summary>
    public class DeliveryQueryRequestType
    {
        public const string QUERY = "759";

        public const string QUERYSUM = "760";
    }

    /// <summary>
    /// Row keys for the detailed request. Keys mean something only within their own class: "18"
    /// here starts a member range, while DeliveryQuerySumTag uses "18" for the include-sub flag.
    /// </summary>
    public class DeliveryQueryTag
    {
        public const string CONTRACT_ID = "1";
        public const string BUY_AVERAGE_PRICE = "4";
        public const string SELL_AVERAGE_PRICE = "5";

        public const string MEMBER_ID_BEGIN = "18";
        public const string MEMBER_ID_END = "19";
        public const string FULL_NAME = "20";
        public const string OPP_MEMBER_ID_BEGIN = "21";
        public const string OPP_MEMBER_ID_END = "22";
        public const string OPEN_DAY_START = "23";
        public const string OPEN_DAY_END = "24";
        public const string MEMBER_LEVEL_ID = "25";
        public const string IS_INCLUDE_SUB = "30";
        public const string BIND_MEMBER_ID = "31";
        public const string STATE = "32";
    }

    /// <summary>
    /// Row keys for the summed request, used only by QuerySum.
    /// </summary>
    public class DeliveryQuerySumTag
    {
        public const string GOODS_ID = "10";
        public const string SUM_TYPE = "11";
        public const string OPEN_DAY_START = "12";
        public const string OPEN_DAY_END = "13";
        public const string IS_INCLUDE_SUB = "18";
    }

    /// <summary>
    /// Criteria for the summed enquiry. Every field is a string written to the row unchanged, so
    /// the open-day bounds must already be in the form the server expects, because nothing here
    /// formats them.
    /// </summary>
    public class DeliveryQuerySum
    {
        public string GoodsId
        {
            get;
            set;
        }

        public string SumType
        {
            get;
            set;
        }

        public string OpenDayStart
        {
            get;
            set;
        }

        public string OpenDayEnd
        {
            get;
            set;
        }

        public string IsIncludeSub
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Criteria for the detailed enquiry. A null string, an empty string or a null value leaves its
    /// key out of the request row entirely.
    /// </summary>
    public class DeliveryQuery
    {
        public String ContractId
        {
            get;
            set;
        }

        public String MemberIdBegin
        {
            get;
            set;
        }

        public String MemberIdEnd
        {
            get;
            set;
        }

        public String FullName
        {
            get;
            set;
        }

        public String OppMemberIdBegin
        {
            get;
            set;
        }

        public String OppMemberIdEnd
        {
            get;
            set;
        }

        /// <summary>
        /// Sent as year, month and day digits only, so any time of day set here is dropped.
        /// </summary>
        public Nullable<DateTime> OpenDayStart
        {
            get;
            set;
        }

        public Nullable<DateTime> OpenDayEnd
        {
            get;
            set;
        }

        /// <summary>
        /// Sent as a 64-bit integer through SetLong, with no scaling applied.
        /// </summary>
        public Nullable<Int64> BuyAveragePrice
        {
            get;
            set;
        }

        public Nullable<Int64> SellAveragePrice
        {
            get;
            set;
        }

        public Nullable<Int64> MemberLevelId
        {
            get;
            set;
        }

        public String IsIncludeSub
        {
            get;
            set;
        }

        public String BindMemberId
        {
            get;
            set;
        }

        public String State
        {
            get;
            set;
        }

    }

    public class DeliveryQueryRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(DeliveryQueryRequest));

        /// <summary>
        /// Builds the detailed request. With a null queryInfo the row carries only the paging
        /// bounds, which are written in every case. The message is returned for the caller to send,
        /// and nothing is sent here.
        /// </summary>
        public static Message Query(DeliveryQuery queryInfo, int start, int end)
        {
            // The market id is read from RuntimeValues at the time of each call.
            Message message = Packet.CreateRequestMessage(DeliveryQueryRequestType.QUERY, RuntimeValues.ActiveMarketId);
            // All criteria share this single row, and the builder never adds a second one.
            DataRow row = message.NewRow();
            if (queryInfo != null)
            {
                if (!String.IsNullOrEmpty(queryInfo.ContractId))
                {
                    row.SetString(DeliveryQueryTag.CONTRACT_ID, queryInfo.ContractId);
                }
                if (!String.IsNullOrEmpty(queryInfo.MemberIdBegin))
                {
                    row.SetString(DeliveryQueryTag.MEMBER_ID_BEGIN, queryInfo.MemberIdBegin);
                }
                if (!String.IsNullOrEmpty(queryInfo.MemberIdEnd))
                {
                    row.SetString(DeliveryQueryTag.MEMBER_ID_END, queryInfo.MemberIdEnd);
                }
                if (!String.IsNullOrEmpty(queryInfo.FullName))
                {
                    row.SetString(DeliveryQueryTag.FULL_NAME, queryInfo.FullName);
                }
                if (!String.IsNullOrEmpty(queryInfo.OppMemberIdBegin))
                {
                    row.SetString(DeliveryQueryTag.OPP_MEMBER_ID_BEGIN, queryInfo.OppMemberIdBegin);
                }
                if (!String.IsNullOrEmpty(queryInfo.OppMemberIdEnd))
                {
                    row.SetString(DeliveryQueryTag.OPP_MEMBER_ID_END, queryInfo.OppMemberIdEnd);
                }
                // Only checks that a value is present; the date is then formatted with the
                // "yyyyMMdd" pattern, which gives eight digits.
                if (queryInfo.OpenDayStart != null)
                {
                    row.SetString(DeliveryQueryTag.OPEN_DAY_START, queryInfo.OpenDayStart.Value.ToString("yyyyMMdd"));
                }
                if (queryInfo.OpenDayEnd != null)
                {
                    row.SetString(DeliveryQueryTag.OPEN_DAY_END, queryInfo.OpenDayEnd.Value.ToString("yyyyMMdd"));
                }
                if (queryInfo.BuyAveragePrice != null)
                {
                    row.SetLong(DeliveryQueryTag.BUY_AVERAGE_PRICE, queryInfo.BuyAveragePrice.Value);
                }
                if (queryInfo.SellAveragePrice != null)
                {
                    row.SetLong(DeliveryQueryTag.SELL_AVERAGE_PRICE, queryInfo.SellAveragePrice.Value);
                }
                if (queryInfo.MemberLevelId != null)
                {
                    row.SetLong(DeliveryQueryTag.MEMBER_LEVEL_ID, queryInfo.MemberLevelId.Value);
                }
                // Flag strings are passed through as given, and no value is checked against a set
                // of allowed values.
                if (!String.IsNullOrEmpty(queryInfo.IsIncludeSub))
                {
                    row.SetString(DeliveryQueryTag.IS_INCLUDE_SUB, queryInfo.IsIncludeSub);
                }
                if (!String.IsNullOrEmpty(queryInfo.BindMemberId))
                {
                    row.SetString(DeliveryQueryTag.BIND_MEMBER_ID, queryInfo.BindMemberId);
                }
                if (!String.IsNullOrEmpty(queryInfo.State))
                {
                    row.SetString(DeliveryQueryTag.STATE, queryInfo.State);
                }

            }
            // Paging keys "100" and "101" sit outside the tag class and are written after the
            // criteria; BrokerMemberInfoQueryRequest uses the same two keys.
            row.SetInt("100", start);
            row.SetInt("101", end);
            // The full message text goes to the debug log before the message is returned.
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// Builds the summed request with the same pattern as Query: it skips null or empty fields,
        /// then adds the paging bounds under "100" and "101".
        /// </summary>
        public static Message QuerySum(DeliveryQuerySum queryInfo, int start, int end)
        {
            Message message = Packet.CreateRequestMessage(DeliveryQueryRequestType.QUERYSUM, RuntimeValues.ActiveMarketId);
            DataRow row = message.NewRow();
            if (queryInfo != null)
            {
                if (!String.IsNullOrEmpty(queryInfo.GoodsId))
                {
                    row.SetString(DeliveryQuerySumTag.GOODS_ID, queryInfo.GoodsId);
                }
                if (!String.IsNullOrEmpty(queryInfo.SumType))
                {
                    row.SetString(DeliveryQuerySumTag.SUM_TYPE, queryInfo.SumType);
                }
                // The open-day string is copied verbatim, unlike Query, which formats a DateTime
                // itself.
                if (!String.IsNullOrEmpty(queryInfo.OpenDayStart))
                {
                    row.SetString(DeliveryQuerySumTag.OPEN_DAY_START, queryInfo.OpenDayStart);
                }
                if (!String.IsNullOrEmpty(queryInfo.OpenDayEnd))
                {
                    row.SetString(DeliveryQuerySumTag.OPEN_DAY_END, queryInfo.OpenDayEnd);
                }
                if (!String.IsNullOrEmpty(queryInfo.IsIncludeSub))
                {
                    row.SetString(DeliveryQuerySumTag.IS_INCLUDE_SUB, queryInfo.IsIncludeSub);
                }
            }
            row.SetInt("100", start);
            row.SetInt("101", end);
            logger.Debug(message.ToString());
            return message;
        }
    }

    /// <summary>
    /// Reply keys for a detailed row. Keys "1", "4" and "5" match the request tags for the same
    /// fields, and the numbering jumps from "17" to "32".
    /// </summary>
    public class DeliveryQueryResultTag
    {
        public const string CONTRACT_ID = "1";
        public const string MEMBER_ID = "2";
        public const string OPP_MEMBER_ID = "3";
        public const string BUY_AVERAGE_PRICE = "4";
        public const string SELL_AVERAGE_PRICE = "5";
        public const string PRICE = "6";
        public const string PROFITBUY = "7";
        public const string PROFITSELL = "8";
        public const string MATCH_QTT = "9";
        public const string QTT = "10";
        public const string PAYMENT = "11";
        public const string GOT = "12";
        public const string BUY_RATE = "13";        
        public const string BUY_POUNDAGE = "14";
        public const string SELL_RATE = "15";
        public const string SELL_POUNDAGE = "16";
        public const string OPEN_DAY = "17";
        public const string BUYRATIO = "32";
        public const string SELLRATIO = "33";
        public const string MATCH_TIME = "34";
        public const string DOING_TIME = "35";
        public const string CLOSE_TIME = "36";
    }

    /// <summary>
    /// One row of the detailed result, keyed by DeliveryQueryResultTag.
    /// </summary>
    public class DeliveryQueryResult
    {
        public String ContractId
        {
            get;
            set;
        }

        public String MemberId
        {
            get;
            set;
        }

        public String OppMemberId
        {
            get;
            set;
        }

        public Int64 BuyAveragePrice
        {
            get;
            set;
        }

        public Int64 SellAveragePrice
        {
            get;
            set;
        }

        public Int64 Price
        {
            get;
            set;
        }

        public Int64 ProfitBuy
        {
            get;
            set;
        }

        public Int64 ProfitSell
        {
            get;
            set;
        }

        public Int64 MatchQtt
        {
            get;
            set;
        }

        /// <summary>
        /// Qtt is a double while MatchQtt and the money fields are Int64, so the two quantity
        /// fields do not share a type.
        /// </summary>
        public double Qtt
        {
            get;
            set;
        }

        public Int64 Payment
        {
            get;
            set;
        }

        public Int64 Got
        {
            get;
            set;
        }

        public Int64 BuyRate
        {
            get;
            set;
        }

        public Int64 BuyPoundage
        {
            get;
            set;
        }

        public Int64 SellRate
        {
            get;
            set;
        }

        public Int64 SellPoundage
        {
            get;
            set;
        }

        /// <summary>
        /// OpenDay can never be null, whereas the match, doing and close times and the two ratio
        /// flags are nullable and may be left unset.
        /// </summary>
        public DateTime OpenDay
        {
            get;
            set;
        }

        public Nullable<Boolean> BuyRatio
        {
            get;
            set;
        }

        public Nullable<Boolean> SellRatio
        {
            get;
            set;
        }

        public Nullable<DateTime> MatchTime
        {
            get;
            set;
        }

        public Nullable<DateTime> DoingTime
        {
            get;
            set;
        }

        public Nullable<DateTime> CloseTime
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Reply keys for a summed row. They differ from the detailed result keys with the same names;
    /// for example, MATCH_QTT is "2" here and "9" there.
    /// </summary>
    public class DeliveryQuerySumResultTag
    {
        public const string CONTRACT_ID = "1";
        public const string MATCH_QTT = "2";
        public const string QTT = "3";
        public const string SELL_RATE = "4";
        public const string OPP_SELL_RATE = "5";
        public const string PAYMENT = "6";
        public const string GOT = "7";
        public const string PROFITBUY = "8";
        public const string PROFITSELL = "9";
        public const string OPENDAY = "17";
    }

    /// <summary>
    /// One row of the summed result. Unlike in DeliveryQueryResult, OpenDay is kept as a string.
    /// </summary>
    public class DeliveryQuerySumResult
    {
        public string ContractId
        {
            get;
            set;
        }

        public Int64 MatchQtt
        {
            get;
            set;
        }

        public double Qtt
        {
            get;
            set;
        }

        public Int64 SellRate
        {
            get;
            set;
        }

        public Int64 OppSellRate
        {
            get;
            set;
        }

        public Int64 Payment
        {
            get;
            set;
        }

        public Int64 Got
        {
            get;
            set;
        }

        public Int64 ProfitBuy
        {
            get;
            set;
        }

        public Int64 ProfitSell
        {
            get;
            set;
        }

        public string OpenDay
        {
            get;
            set;
        }
    }
}
