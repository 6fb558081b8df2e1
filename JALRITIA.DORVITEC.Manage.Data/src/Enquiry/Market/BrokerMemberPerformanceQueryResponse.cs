/*
 * Turns reply messages for the broker member performance and refund queries into pages of typed
 * results. Each converter first reads the header response code. Zero means each data row is mapped
 * field by field, through the tag constants, into a result object. Any other code is logged as an
 * error and yields null. Paging figures come from the fixed tags "102" to "104" on the rows, while
 * the tag classes hold the field numbers each row is read by.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    /// <summary>
    /// 会员业绩查询
    /// </summary>
    public class BrokerMemberPerformanceResultTag
    {
        public const string MEMBER_ID = "1";

        public const string MEMBER_NAME = "2";

        public const string OTHER_FBROKER_ID = "3";

        public const string OTHER_FBROKER_NAME = "4";

        public const string EXCHANGE_ID = "5";

        public const string EXCHANGE_NAME = "6";

        public const string DEAL_QTT = "7";

        public const string TOTAL_POUNDAGE = "8";

        public const string OTHER_POUNDAGE_BACK_LEFT = "9";

        public const string TRADE_POUNDAGE = "10";
    }

    /// <summary>
    /// One row of the performance reply; ids and names are strings, and the four quantity and
    /// poundage figures are 64-bit integers read with GetLong.
    /// </summary>
    public class BrokerMemberPerformanceResult
    {
        public string MemberId { get; set; }

        public string MemberName { get; set; }

        public string OtherFbrokerId { get; set; }

        public string OtherFbrokerName { get; set; }

        public string ExchangeId { get; set; }

        public string ExchangeName { get; set; }

        public Int64 DealQtt { get; set; }

        public Int64 TotalPoundage { get; set; }

        public Int64 OtherPoundageBackLeft { get; set; }

        public Int64 TradePoundage { get; set; }
    }


    /// <summary>
    /// 会员业绩查询 应答
    /// </summary>
    public class BrokerMemberPerformanceQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(BrokerMemberPerformanceQueryResponse));


        /// <summary>
        /// Returns a PageResult of BrokerMemberPerformanceResult when the code is zero, or null
        /// otherwise, so callers must check for null before use.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            PageResult<BrokerMemberPerformanceResult> pageResult = null;

            // A nonzero response code skips all row parsing; the list stays null and is never
            // wrapped in a page.
            int retcode = message.Header.GetInt(Packet.RESPONSE_CODE);
            List<BrokerMemberPerformanceResult> list = null;

            if (retcode == 0)
            {
                list = new List<BrokerMemberPerformanceResult>();

                int curPosition = 0;
                int perPage = 0;
                int totalCount = 0;
                // The paging values are re-read on every row and overwritten, so the last row's
                // values win; with no rows all three stay 0 and the page wraps an empty list, as
                // PageResult(0, 0, 0, empty list).
                foreach (DataRow row in message)
                {
                    curPosition = row.GetInt("102");
                    perPage = row.GetInt("103");
                    totalCount = row.GetInt("104");
                    BrokerMemberPerformanceResult item = new BrokerMemberPerformanceResult();
                    item.MemberId = row.GetString(BrokerMemberPerformanceResultTag.MEMBER_ID);
                    item.MemberName = row.GetString(BrokerMemberPerformanceResultTag.MEMBER_NAME);

                    item.OtherFbrokerId = row.GetString(BrokerMemberPerformanceResultTag.OTHER_FBROKER_ID);
                    item.OtherFbrokerName = row.GetString(BrokerMemberPerformanceResultTag.OTHER_FBROKER_NAME);

                    item.ExchangeId = row.GetString(BrokerMemberPerformanceResultTag.EXCHANGE_ID);
                    item.ExchangeName = row.GetString(BrokerMemberPerformanceResultTag.EXCHANGE_NAME);

                    item.DealQtt = row.GetLong(BrokerMemberPerformanceResultTag.DEAL_QTT);
                    item.TotalPoundage = row.GetLong(BrokerMemberPerformanceResultTag.TOTAL_POUNDAGE);
                    item.OtherPoundageBackLeft = row.GetLong(BrokerMemberPerformanceResultTag.OTHER_POUNDAGE_BACK_LEFT);
                    item.TradePoundage = row.GetLong(BrokerMemberPerformanceResultTag.TRADE_POUNDAGE);

                    list.Add(item);
                }
                // Built after the loop so it carries the final paging values and the complete
                // list.
                pageResult = new PageResult<BrokerMemberPerformanceResult>(curPosition, perPage, totalCount, list);
            }
            else
            {
                logger.Error("code: {0}", retcode);
            }

            return pageResult;
        }
    }

    /// <summary>
    /// 会员返佣查询
    /// </summary>
    public class BrokerMemberRefundResultTag
    {
        public const string OPEN_DAY = "1";

        public const string EXCHANGE_NAME = "2";

        public const string OTHER_POUNDAGE_BACK = "3";

        public const string CUTE_NAME = "4";
    }

    /// <summary>
    /// One refund row; only the refunded poundage is numeric, while OpenDay stays as the string the
    /// reply holds.
    /// </summary>
    public class BrokerMemberRefundResult
    {
        public string OpenDay { get; set; }

        public string ExchangeName { get; set; }

        public Int64 OtherPoundageBack { get; set; }

        public string CuteName { get; set; }
    }


    /// <summary>
    /// 会员返佣查询 应答
    /// </summary>
    public class BrokerMemberRefundQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(BrokerMemberRefundQueryResponse));


        /// <summary>
        /// Same flow as the performance converter: a zero code maps each row to a
        /// BrokerMemberRefundResult and wraps them with the last row's paging values, and any other
        /// code is logged and gives null.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            PageResult<BrokerMemberRefundResult> pageResult = null;

            int retcode = message.Header.GetInt(Packet.RESPONSE_CODE);
            List<BrokerMemberRefundResult> list = null;

            if (retcode == 0)
            {
                list = new List<BrokerMemberRefundResult>();

                int curPosition = 0;
                int perPage = 0;
                int totalCount = 0;
                foreach (DataRow row in message)
                {
                    curPosition = row.GetInt("102");
                    perPage = row.GetInt("103");
                    totalCount = row.GetInt("104");
                    BrokerMemberRefundResult item = new BrokerMemberRefundResult();
                    item.OpenDay = row.GetString(BrokerMemberRefundResultTag.OPEN_DAY);
                    item.ExchangeName = row.GetString(BrokerMemberRefundResultTag.EXCHANGE_NAME);
                    item.OtherPoundageBack = row.GetLong(BrokerMemberRefundResultTag.OTHER_POUNDAGE_BACK);
                    item.CuteName = row.GetString(BrokerMemberRefundResultTag.CUTE_NAME);

                    list.Add(item);
                }
                pageResult = new PageResult<BrokerMemberRefundResult>(curPosition, perPage, totalCount, list);
            }
            else
            {
                logger.Error("code: {0}", retcode);
            }

            return pageResult;
        }
    }
}
