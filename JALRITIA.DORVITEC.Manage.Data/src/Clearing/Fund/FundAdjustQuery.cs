using System;
using System.Collections.Generic;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    /// <summary>
    /// Paged query of the fund adjustments made through FundAdjust (message type 533).
    /// </summary>
    public class FundAdjustQuery
    {
        public const string MESSAGE_TYPE = "533";

        public static class Request
        {
            #region Tag
            const string MEMBER_ID = "1";
            const string CUR_ID = "2";
            const string FUND = "3";
            const string TYPE = "5";
            const string PAGE_START = "100";
            const string PAGE_LIMIT = "101";
            #endregion

            private static Logger logger = LoggerManager.GetLogger(typeof(Request));

            /// <summary>
            /// Filters that are empty (or a null fund) are left out of the row.
            /// </summary>
            public static Message Create(string memberId, string curId, string type, long? fund, int start, int limit)
            {
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                DataRow row = message.NewRow();
                row.SetString(MEMBER_ID, string.IsNullOrEmpty(memberId) ? null : memberId)
                    .SetString(CUR_ID, string.IsNullOrEmpty(curId) ? null : curId)
                    .SetString(TYPE, string.IsNullOrEmpty(type) ? null : type);
                if (fund.HasValue)
                {
                    row.SetLong(FUND, fund.Value);
                }
                row.SetInt(PAGE_START, start)
                    .SetInt(PAGE_LIMIT, limit);
                logger.Debug(message.ToString());
                return message;
            }
        }

        /// <summary>
        /// 资金调整记录
        /// </summary>
        public class Result
        {
            public string MemberId { get; set; }
            public string MemberName { get; set; }
            public string CurId { get; set; }
            public string Type { get; set; }
            public long Fund { get; set; }
            public string Remark { get; set; }
            public long? Operator { get; set; }
            public DateTime? OperateTime { get; set; }
        }

        /// <summary>
        /// Every row is one adjustment and repeats the paging values (start, limit, total).
        /// Returns null when "749" is non-zero.
        /// </summary>
        public class Response : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(Response));

            const string MEMBER_ID = "1";
            const string MEMBER_NAME = "2";
            const string CUR_ID = "3";
            const string TYPE = "4";
            const string FUND = "5";
            const string REMARK = "6";
            const string OPERATOR = "7";
            const string OPERATE_TIME = "8";
            const string START = "100";
            const string LIMIT = "101";
            const string TOTAL_SIZE = "102";

            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                PageResult<Result> page = null;
                if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
                {
                    int start = 0, limit = 0, total = 0;
                    List<Result> results = new List<Result>();
                    foreach (DataRow row in message)
                    {
                        start = row.GetInt(START);
                        limit = row.GetInt(LIMIT);
                        total = row.GetInt(TOTAL_SIZE);
                        results.Add(new Result
                        {
                            MemberId = row.GetString(MEMBER_ID),
                            MemberName = row.GetString(MEMBER_NAME),
                            CurId = row.GetString(CUR_ID),
                            Type = row.GetString(TYPE),
                            Fund = row.GetLong(FUND),
                            Remark = row.GetString(REMARK),
                            Operator = row[OPERATOR] != null ? row.GetLong(OPERATOR) : (long?)null,
                            OperateTime = row[OPERATE_TIME] != null ? row.GetDate(OPERATE_TIME) : (DateTime?)null
                        });
                    }
                    page = new PageResult<Result>(start, limit, total, results);
                }
                return page;
            }
        }
    }
}
