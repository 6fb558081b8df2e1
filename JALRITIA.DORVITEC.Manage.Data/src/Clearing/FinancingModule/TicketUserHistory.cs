/*
 * Builds the financing-ticket user history query (message type 1320) and turns its reply into one
 * page of TicketUserHistoryInfo records plus an optional amount total. Request.Query puts the
 * member id, a time and the paging start and limit into a single row, using the active market id.
 * The server's reply goes to Response.Query.Convert. It reads the paging values from the reply's
 * first row, maps each row of group "1" into an entity, and wraps them in a PageResultSum. Both
 * sides write every message to the debug log through the shared static logger.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;

using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule
{
    /// <summary>
    /// 融资票据用户历史查询
    /// </summary>
    public class TicketUserHistory
    {
        /// <summary>
        /// Static on the outer class, so the nested Request and Response.Query classes log through
        /// this one instance.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(TicketUserHistory));
        /// <summary>
        /// 消息类型
        /// </summary>
        public class MessageType
        {
            /// <summary>
            /// 融资票据用户历史查询 
            /// </summary>
            public const string QUERY = "1320";
        }
        /// <summary>
        /// 请求
        /// </summary>
        public class Request
        {
            public static Message Query(string userMemberId, DateTime time, int start ,int limit)
            {
                // The four trailing nulls are passed straight to Packet.CreateRequestMessage. Only
                // the type and the active market id are supplied here.
                Message message = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow dataRow = message.NewRow();
                dataRow.SetString("1",userMemberId);
                dataRow.SetDate("2",time);
                // Tags 100 and 101 carry the paging offset and page size. The reply sends paging
                // back under the same tags, with the total count under 102.
                dataRow.SetInt("100", start);
                dataRow.SetInt("101", limit);
                logger.Debug(message.ToString());
                return message;
            }
        }
        /// <summary>
        /// 回复消息
        /// </summary>
        public class Response
        {
            /// <summary>
            /// 融资票据用户历史查询 回复
            /// </summary>
            public class Query : MessageConverter
            {
                /// <summary>
                /// 回复消息
                /// </summary>
                public object Convert(Net.Message message)
                {
                    logger.Debug(message.ToString());
                    // If the code is non-zero or the reply has no rows, resultSum stays null, so
                    // callers must expect null rather than an empty page.
                    int returnCode = message.Header.GetInt(Packet.RESPONSE_CODE);
                    PageResultSum<EntityClass.TicketUserHistoryInfo, long?> resultSum = null;
                    if (returnCode == 0 && message.Count > 0)
                    {
                        List<EntityClass.TicketUserHistoryInfo> ticketUserHistoryInfoList = new List<EntityClass.TicketUserHistoryInfo>();
                        // Only the first row is read. Paging, the total and the result group all
                        // come from message[0], and any later rows are ignored.
                        int start = message[0].GetInt("100");
                        int limit = message[0].GetInt("101");
                        int totalSize = message[0].GetInt("102");
                        long? amountSum = null;
                        // The raw string is checked before GetLong, so a missing or empty tag 111
                        // leaves amountSum null instead of being parsed as a number.
                        if (!string.IsNullOrEmpty(message[0].GetString("111"))) {
                            amountSum = message[0].GetLong("111");
                        }
                        Net.DataGroup resultGroup = message[0].GetGroup("1");
                        // When group "1" is missing or empty, a page is still returned, with the
                        // paging values and an empty list.
                        if (resultGroup != null && resultGroup.Count > 0)
                        {
                            foreach (Net.DataRow row in resultGroup)
                            {
                                EntityClass.TicketUserHistoryInfo ticketUserHistoryInfo = new EntityClass.TicketUserHistoryInfo();
                                ticketUserHistoryInfo.TicketNumber = row.GetString("1");
                                ticketUserHistoryInfo.TicketStatusTicket = row.GetString("2");
                                ticketUserHistoryInfo.TicketMemberId = row.GetString("3");
                                ticketUserHistoryInfo.TicketAmount = row.GetLong("4");
                                // Optional fields (dates at 5, 6, 10 and 12, operators at 9 and
                                // 11) become null when the tag is absent. For example, a row
                                // without tag "5" gives TicketTime null. The amounts at tags 4 and
                                // 8 are read without this check.
                                ticketUserHistoryInfo.TicketTime = row["5"] != null ? row.GetDate("5") : (DateTime?)null;
                                ticketUserHistoryInfo.TicketExpiredTime = row["6"] != null ? row.GetDate("6") : (DateTime?)null;
                                ticketUserHistoryInfo.UserMemberId = row.GetString("7");
                                ticketUserHistoryInfo.UserAmount = row.GetLong("8");
                                ticketUserHistoryInfo.UserCreateOperator = row["9"] != null ? row.GetLong("9") : (long?)null;
                                ticketUserHistoryInfo.UserCreateTime = row["10"] != null ? row.GetDate("10") : (DateTime?)null;
                                ticketUserHistoryInfo.UserCancelOperator = row["11"] != null ? row.GetLong("11") : (long?)null;
                                ticketUserHistoryInfo.UserCancelTime = row["12"] != null ? row.GetDate("12") : (DateTime?)null;
                                ticketUserHistoryInfo.Remark = row.GetString("13");
                                ticketUserHistoryInfoList.Add(ticketUserHistoryInfo);
                            }
                        }
                        // The start and limit are the reply's own values, not the request's, so
                        // the page reflects what the server returned.
                        resultSum = new PageResultSum<EntityClass.TicketUserHistoryInfo, long?>(start, limit, totalSize, ticketUserHistoryInfoList, amountSum);
                    }
                    return resultSum;
                }
            }
        }
    }  
}
