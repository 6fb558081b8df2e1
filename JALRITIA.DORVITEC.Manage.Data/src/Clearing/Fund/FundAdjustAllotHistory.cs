/*
 * Requests and decodes the paged history of fund adjustment allotments, message type 130.
 * Request.Create writes one row with member, currency, paging and an optional time window. On a
 * zero return code, Response.Convert reads paging and a result group from the first reply row and
 * turns each group row into an AllotHistoryInfo inside a PageResult. Request and reply use
 * separate tag sets, each defined in its nested class.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    public class FundAdjustAllotHistory
    {
        public const string MESSAGE_TYPE = "130";

        public static class Request
        {
            #region Tag
            const string MEMBER_ID = "1";
            const string CUR_ID = "2";
            const string PAGE_START = "4";
            const string PAGE_LIMIT = "5";
            const string TIME_START = "6";
            const string TIME_END = "7";
            #endregion

            private static Logger logger = LoggerManager.GetLogger(typeof(Request));

            public static Message Create(string memerId
                , string curId, DateTime? timeStart, DateTime? timeEnd, int pageStart, int pageLimit)
            {
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                DataRow row = message.NewRow();
                // Member and currency are written even when null or empty, while the dates below
                // are added only when set. Request paging uses tags 4 and 5, not the 100 and 101
                // used in the reply.
                row.SetString(MEMBER_ID, memerId);
                row.SetString(CUR_ID, curId);

                row.SetInt(PAGE_START, pageStart);
                row.SetInt(PAGE_LIMIT, pageLimit);
                if (timeStart.HasValue)
                {
                    row.SetDate(TIME_START, timeStart.Value);
                }
                if (timeEnd.HasValue)
                {
                    row.SetDate(TIME_END, timeEnd.Value);
                }

                logger.Debug(message.ToString());

                return message;
            }
        }

        public class Response : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(Response));
            #region 应答报文Tag
            const string START = "100";
            const string LIMIT = "101";
            const string TOTAL_SIZE = "102";
            /// <summary>
            /// Outer-row tags (100 to 103) and group-row tags live at different levels, which is
            /// why OFFICE_NAME can share "100" with START.
            /// </summary>
            const string RESULT_GROUP = "103";

            const string MEMBER_ID = "1";
            const string MEMBER_NAME = "2";
            const string CUR_ID = "3";
            const string TYPE = "4";
            const string AMOUNT = "5";
            const string AMOUNT_LEFT = "6";
            const string ADJUST_RATE = "7";
            const string ALLOT_TIME = "8";
            const string OPERATOR_ID = "9";
            const string OFFICE_NAME = "100";
            #endregion

            #region IMessageConverter 成员

            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                int retCode = message.Header.GetInt(MessageHeader.RETCODE);

                PageResult<AllotHistoryInfo> pageResult = null;

                // Any nonzero return code returns null without reading any rows.
                if (retCode == 0)
                {
                    foreach (DataRow row in message)
                    {
                        // Only the first row is decoded, because the break below skips the rest. A
                        // successful reply with no rows also yields null.
                        int start = row.GetInt(START);
                        int limit = row.GetInt(LIMIT);
                        int totalSize = row.GetInt(TOTAL_SIZE);

                        List<AllotHistoryInfo> list = new List<AllotHistoryInfo>();
                        DataGroup group = row.GetGroup(RESULT_GROUP);
                        foreach (DataRow item in group)
                        {
                            AllotHistoryInfo info = new AllotHistoryInfo();
                            info.MemberId = item.GetString(MEMBER_ID);
                            info.MemberName = item.GetString(MEMBER_NAME);
                            info.CurId = item.GetString(CUR_ID);
                            info.Type = item.GetString(TYPE);
                            info.Amount = item.GetLong(AMOUNT);
                            info.AmountLeft = item.GetLong(AMOUNT_LEFT);
                            info.AdjustRate = item.GetLong(ADJUST_RATE);
                            // ALLOT_TIME is read as a string first, so a missing or empty time
                            // leaves AllotTme unset instead of being passed to GetDate.
                            if (!string.IsNullOrEmpty(item.GetString(ALLOT_TIME)))
                            {
                                info.AllotTme = item.GetDate(ALLOT_TIME);
                            }
                            info.OperatorId = item.GetLong(OPERATOR_ID);
                            info.OfficeName = item.GetString(OFFICE_NAME);

                            list.Add(info);
                        }
                        pageResult = new PageResult<AllotHistoryInfo>(start, limit, totalSize, list);
                        break;
                    }
                }
                return pageResult;
            }

            #endregion
        }
    }
}
