/*
 * Pairs two paged fee queries, a per-institution detail query and a per-bank summary query, each
 * with a static request builder and a converter that reads the reply back. The builders put
 * optional filters into one row only when non-empty and always write the paging start and limit.
 * The converters read start, limit and total count from the first reply row, turn each row of its
 * nested list group into a PoundageDetail or PoundageSum, and wrap them in a PageResult. An empty
 * reply gives null instead of a page.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.Utils;
using JALRITIA.DORVITEC.Manage.Runtime;
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    public class PoundageQuery
    {
        /// <summary>
        /// 手续费明细查询请求
        /// </summary>
        public static class PoundageDetailQueryRequest
        {
            /// <summary>
            /// START and LIMIT use keys 100 and 101, apart from the filter keys 1 to 4 that share
            /// the same row.
            /// </summary>
            public const string MESSAGE_TYPE = "793";
            /// <summary>
            /// 查询起始记录下标
            /// </summary>
            public const string START = "100";
            /// <summary>
            /// 查询记录数
            /// </summary>
            public const string LIMIT = "101";
            /// <summary>
            /// 银行代码
            /// </summary>
            public const string BANK_ID = "1";
            /// <summary>
            /// 机构代码
            /// </summary>
            public const string MEMBER_ID = "2";
            /// <summary>
            /// 查询起始营业日
            /// </summary>
            public const string TIME_START = "3";
            /// <summary>
            /// 查询结束营业日
            /// </summary>
            public const string TIME_END = "4";

            private static Logger logger = LoggerManager.GetLogger(typeof(PoundageDetailQueryRequest));

            /// <summary>
            /// timeStart and timeEnd are sent as given, with no date parsing or checking, so they
            /// must already be in the form the receiver expects; null or empty filters are left
            /// out, while start and limit are always written. Example: SendMessage(null, "M1", "",
            /// "", 0, 20) writes only MEMBER_ID, START=0 and LIMIT=20.
            /// </summary>
            public static Message SendMessage(string bankId, string memberId, string timeStart, string timeEnd,
                int start, int limit)
            {
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId, null,
                    null, null, null);
                DataRow row = message.NewRow();
                if (!string.IsNullOrEmpty(bankId))
                    row.SetString(BANK_ID, bankId);
                if (!string.IsNullOrEmpty(memberId))
                    row.SetString(MEMBER_ID, memberId);
                if (!string.IsNullOrEmpty(timeStart))
                    row.SetString(TIME_START, timeStart);
                if (!string.IsNullOrEmpty(timeEnd))
                    row.SetString(TIME_END, timeEnd);
                row.SetInt(START, start);
                row.SetInt(LIMIT, limit);
                logger.Debug("手续费明细查询请求：" + message);
                return message;
            }
        }

        /// <summary>
        /// 手续费明细查询响应
        /// </summary>
        public class PoundageDetailQueryConvert : MessageConverter
        {
            /// <summary>
            /// 起始下标
            /// </summary>
            public const string START = "100";
            /// <summary>
            /// 记录数
            /// </summary>
            public const string LIMIT = "101";
            /// <summary>
            /// 总条数
            /// </summary>
            public const string TOTAL_SIZE = "102";
            /// <summary>
            /// 查询结果
            /// </summary>
            public const string LIST = "1";
            /// <summary>
            /// 营业日
            /// </summary>
            public const string OPEN_DAY = "1";
            /// <summary>
            /// 机构代码
            /// </summary>
            public const string MEMBER_ID = "2";
            /// <summary>
            /// 机构名称
            /// </summary>
            public const string MEMBER_NAME = "3";
            /// <summary>
            /// 银行代码
            /// </summary>
            public const string BANK_ID = "4";
            /// <summary>
            /// 交易手续费
            /// </summary>
            public const string TRADE_POUNDAGE = "5";
            /// <summary>
            /// 违约交收手续费
            /// </summary>
            public const string DELIVERY_POUNDAGE = "6";
            /// <summary>
            /// 手续费合计
            /// </summary>
            public const string SUM_POUNDAGE = "7";

            private static Logger logger = LoggerManager.GetLogger(typeof(PoundageDetailQueryConvert));

            /// <summary>
            /// Everything is read from the first row: its group under key 1 holds the records and
            /// keys 100 to 102 give start, limit and total. When GetGroup gives null or an empty
            /// group the result is still a PageResult with an empty list, so the total stays
            /// available even for an empty page.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug("手续费明细查询响应：" + message);
                if (message.Count > 0)
                {
                    List<PoundageDetail> details = new List<PoundageDetail>();
                    // LIST and OPEN_DAY share key 1 without clashing because LIST is read from the
                    // outer row and OPEN_DAY from each row inside the group.
                    DataGroup group = message[0].GetGroup(LIST);
                    int start = message[0].GetInt(START);
                    int limit = message[0].GetInt(LIMIT);
                    int count = message[0].GetInt(TOTAL_SIZE);
                    if (group != null && group.Count > 0)
                    {
                        PoundageDetail detail;
                        foreach (DataRow row in group)
                        {
                            detail = new PoundageDetail();
                            detail.OpenDay = row.GetString(OPEN_DAY);
                            detail.MemberId = row.GetString(MEMBER_ID);
                            detail.MemberName = row.GetString(MEMBER_NAME);
                            detail.BankId = row.GetString(BANK_ID);
                            // Fee fields are read as text and parsed with long.Parse, so a missing
                            // or empty value leaves the nullable property null rather than 0,
                            // while text that is not a whole number makes long.Parse throw and
                            // ends the whole conversion. Example: "1250" becomes 1250 and "" stays
                            // null.
                            if (!string.IsNullOrEmpty(row.GetString(TRADE_POUNDAGE)))
                                detail.TradePoundage = long.Parse(row.GetString(TRADE_POUNDAGE));
                            if (!string.IsNullOrEmpty(row.GetString(DELIVERY_POUNDAGE)))
                                detail.DeliveryPoundage = long.Parse(row.GetString(DELIVERY_POUNDAGE));
                            if (!string.IsNullOrEmpty(row.GetString(SUM_POUNDAGE)))
                                detail.SumPoundage = long.Parse(row.GetString(SUM_POUNDAGE));
                            details.Add(detail);
                        }
                    }
                    return new PageResult<PoundageDetail>(start, limit, count, details);
                }
                return null;
            }
        }

        /// <summary>
        /// One detail record; the fee amounts are nullable so an absent value stays distinct from
        /// zero.
        /// </summary>
        public class PoundageDetail
        {
            /// <summary>
            /// 营业日
            /// </summary>
            public string OpenDay { get; set; }
            /// <summary>
            /// 机构号
            /// </summary>
            public string MemberId { get; set; }
            /// <summary>
            /// 机构名称
            /// </summary>
            public string MemberName { get; set; }
            /// <summary>
            /// 银行代码
            /// </summary>
            public string BankId { get; set; }
            /// <summary>
            /// 交易手续费
            /// </summary>
            public long? TradePoundage { get; set; }
            /// <summary>
            /// 违约交收手续费
            /// </summary>
            public long? DeliveryPoundage { get; set; }
            /// <summary>
            /// 手续费合计
            /// </summary>
            public long? SumPoundage { get; set; }
        }

        /// <summary>
        /// 手续费汇总查询请求
        /// </summary>
        public static class PoundageSumQueryRequest
        {
            /// <summary>
            /// The summary query's keys differ from the detail request's (bank 1, dates 2 and 3,
            /// flag 4), so tags from one class must not be used to build the other's row.
            /// </summary>
            public const string MESSAGE_TYPE = "794";
            /// <summary>
            /// 查询起始记录下标
            /// </summary>
            public const string START = "100";
            /// <summary>
            /// 查询记录数
            /// </summary>
            public const string LIMIT = "101";
            /// <summary>
            /// 银行代码
            /// </summary>
            public const string BANK_ID = "1";
            /// <summary>
            /// 查询起始营业日
            /// </summary>
            public const string TIME_START = "2";
            /// <summary>
            /// 查询结束营业日
            /// </summary>
            public const string TIME_END = "3";
            /// <summary>
            /// 是否汇总
            /// </summary>
            public const string SUM = "4";

            private static Logger logger = LoggerManager.GetLogger(typeof(PoundageSumQueryRequest));
            /// <summary>
            /// Like the detail request but without a member filter and with a summary flag that is
            /// always written, as the string 1 or 0 rather than a bool. Example: SendMessage("B01",
            /// null, null, true, 20, 20) writes BANK_ID, SUM=1, START=20 and LIMIT=20.
            /// </summary>
            public static Message SendMessage(string bankId, string timeStart, string timeEnd, bool isSum, int start,
                int limit)
            {
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId, null,
                    null, null, null);
                DataRow row = message.NewRow();
                if (!string.IsNullOrEmpty(bankId))
                    row.SetString(BANK_ID, bankId);
                if (!string.IsNullOrEmpty(timeStart))
                    row.SetString(TIME_START, timeStart);
                if (!string.IsNullOrEmpty(timeEnd))
                    row.SetString(TIME_END, timeEnd);
                row.SetString(SUM, isSum ? "1" : "0");
                row.SetInt(START, start);
                row.SetInt(LIMIT, limit);
                logger.Debug("手续费汇总查询请求：" + message);
                return message;
            }
        }

        /// <summary>
        /// 手续费汇总查询响应
        /// </summary>
        public class PoundageSunQueryConvert : MessageConverter
        {
            /// <summary>
            /// 起始下标
            /// </summary>
            public const string START = "100";
            /// <summary>
            /// 记录数
            /// </summary>
            public const string LIMIT = "101";
            /// <summary>
            /// 总条数
            /// </summary>
            public const string TOTAL_SIZE = "102";
            /// <summary>
            /// 查询结果
            /// </summary>
            public const string LIST = "1";
            /// <summary>
            /// 营业日
            /// </summary>
            public const string OPEN_DAY = "1";
            /// <summary>
            /// 银行代码
            /// </summary>
            public const string BANK_ID = "2";
            /// <summary>
            /// 手续费
            /// </summary>
            public const string SUM_POUNDAGE = "3";

            private static Logger logger = LoggerManager.GetLogger(typeof(PoundageSunQueryConvert));

            /// <summary>
            /// Follows the detail converter, taking the paging values and the group from the first
            /// row only, but each group row carries just day, bank and one fee; an empty reply
            /// gives null and a missing group gives an empty page.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug("手续费汇总查询响应：" + message);
                if (message.Count > 0)
                {
                    int start = message[0].GetInt(START);
                    int limit = message[0].GetInt(LIMIT);
                    int count = message[0].GetInt(TOTAL_SIZE);
                    List<PoundageSum> sums = new List<PoundageSum>();
                    DataGroup group = message[0].GetGroup(LIST);
                    if (group != null && group.Count > 0)
                    {
                        PoundageSum sum;
                        foreach (DataRow row in group)
                        {
                            sum = new PoundageSum();
                            sum.OpenDay = row.GetString(OPEN_DAY);
                            sum.BankId = row.GetString(BANK_ID);
                            // The fee is checked as text first, so GetLong is called only when a
                            // value is present and an absent fee leaves SumPoundage null.
                            if (!string.IsNullOrEmpty(row.GetString(SUM_POUNDAGE)))
                                sum.SumPoundage = row.GetLong(SUM_POUNDAGE);
                            sums.Add(sum);
                        }
                    }
                    return new PageResult<PoundageSum>(start, limit, count, sums);
                }
                return null;
            }
        }

        /// <summary>
        /// One summary record; SumPoundage is nullable for the same reason as the fees in
        /// PoundageDetail.
        /// </summary>
        public class PoundageSum
        {
            /// <summary>
            /// 营业日
            /// </summary>
            public string OpenDay { get; set; }
            /// <summary>
            /// 银行代码
            /// </summary>
            public string BankId { get; set; }
            /// <summary>
            /// 手续费汇总
            /// </summary>
            public long? SumPoundage { get; set; }
        }
    }
}
