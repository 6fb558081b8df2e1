/*
 * Holds the request and reply handling for looking up which members a broker belongs to. It also
 * holds the type codes, request tag numbers and filter classes that
 * BrokerMemberPerformanceQueryRequest uses to build its performance and refund queries. The lookup
 * request carries no data row, only the type "781" and the active market id. Its reply is
 * flattened into a list of member id strings.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    /// <summary>
    /// Groups the lookup's request factory and reply converter as nested types that share one
    /// logger and one message type.
    /// </summary>
    public class SlaveMember
    {
        public const string MESSAGE_TYPE = "781";

        private static Logger logger = LoggerManager.GetLogger(typeof(SlaveMember));

        /// <summary>
        /// 查询经纪人归属会员
        /// </summary>
        public static class Request
        {
            /// <summary>
            /// Creates a request with no data row; it holds only what Packet.CreateRequestMessage
            /// puts in it.
            /// </summary>
            public static Message Create()
            {
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                SlaveMember.logger.Debug("查询经纪人归属会员:" + message);
                return message;
            }
        }

        /// <summary>
        /// 查询经纪人归属会员 应答
        /// </summary>
        public class Response : MessageConverter
        {
            public const string MEMBERID = "1";

            /// <summary>
            /// Returns a List&lt;string&gt; of the values under field "1"; rows where that value is
            /// null or empty are skipped, so the list can be shorter than message.Count, or empty.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug("查询银行信息应答包:" + message);
                // The capacity is only a starting size taken from the row count; skipped rows
                // leave part of it unused.
                List<string> list = new List<string>(message.Count);
                foreach (DataRow row in message)
                {
                    string Member = row.GetString("1");
                    if (!string.IsNullOrEmpty(Member))
                    {
                        list.Add(Member);
                    }
                }

                return list;
            }
        }
    }
    /// <summary>
    /// Message type codes for the two broker member queries: "776" for performance and "777" for
    /// refunds.
    /// </summary>
    public class BrokerMemberPerformanceQueryRequestType
    {
        public const string QUERY = "776";

        public const string QUERYREFUND = "777";
    }



    /// <summary>
    /// Field numbers for the performance request row; the paging bounds use "100" and "101" outside
    /// this class.
    /// </summary>
    public class BrokerMemberPerformanceQueryTag
    {
        /// <summary>
        /// 开户日开始
        /// </summary>
        public const string OPEN_DAY_START = "11";

        /// <summary>
        /// 开户日结束
        /// </summary>
        public const string OPEN_DAY_END = "12";

        /// <summary>
        /// 是否包含下属
        /// </summary>
        public const string ISINCLUDESUB = "13";

        /// <summary>
        /// 经纪人ID
        /// </summary>
        public const string BROKER_ID = "111";
    }

    /// <summary>
    /// Filter values for the performance query; null dates and an empty BrokerId are left out of
    /// the request.
    /// </summary>
    public class BrokerMemberPerformanceQuery
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? OpenDayStart { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? OpenDayEnd { get; set; }

        /// <summary>
        /// 是否包含下属
        /// </summary>
        public string IsIncludeSub{get;set;}
        
        /// <summary>
        /// 经纪人ID
        /// </summary>
        public string BrokerId { get; set; }
    }

    /// <summary>
    /// Field numbers for the refund request row; they differ from the performance tags even for the
    /// same meaning, e.g. the start day is "5" here and "11" there.
    /// </summary>
    public class BrokerMemberRefundQueryTag
    {
        /// <summary>
        /// 开户日开始
        /// </summary>
        public const string OPEN_DAY_START = "5";

        /// <summary>
        /// 开户日结束
        /// </summary>
        public const string OPEN_DAY_END = "6";

        /// <summary>
        /// 会员编号
        /// </summary>
        public const string MEMBER_ID = "7";

        /// <summary>
        /// 经纪人ID
        /// </summary>
        public const string BROKER_ID = "8";

        

    }

    /// <summary>
    /// Filter values for the refund query; MemberId is sent whenever it is non-null, BrokerID only
    /// when it is non-empty.
    /// </summary>
    public class BrokerMemberRefundQuery
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? OpenDayStart { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? OpenDayEnd { get; set; }

        /// <summary>
        /// 会员ID
        /// </summary>
        public string MemberId { get; set; }

        /// <summary>
        /// 经纪人ID
        /// </summary>
        public string BrokerID { get; set; }
    }

}
