/*
 * Builds two paged ticket-use queries for a member, one a summary and one a detail listing, and
 * converts their replies into page objects. Both requests send the member id in field "1" plus
 * start and limit under the PageTag keys, and differ only in message type. Response.Query returns
 * a PageResultSum with one summary per member and the overall totals. Response.QueryDetail returns
 * a plain PageResult of detail rows. Both converters return null on a nonzero error or an empty
 * reply, and the nested classes share the outer static logger.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule
{
    /// <summary>
    /// 代金券使用情况查询
    /// </summary>
    public class TicketUserQuery
    {
        /// <summary>
        /// This private static logger is used by both request builders and both converters nested
        /// in TicketUserQuery.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(TicketUserQuery));

        /// <summary>
        /// 消息类型
        /// </summary>
        public class MessageType
        {
            /// <summary>
            /// 代金券使用情况汇总查询
            /// </summary>
            public const string QUERY = "1317";
            /// <summary>
            /// 代金券使用情况详细查询
            /// </summary>
            public const string QUERY_DETAIL = "1318";
        }

        /// <summary>
        /// 请求类
        /// </summary>
        public class Request
        {
            /// <summary>
            /// 代金券使用情况汇总查询
            /// </summary>
            /// <param name="userMemberId">会员编号</param>
            /// <param name="start">起始行</param>
            /// <param name="limit">行数</param>
            /// <returns></returns>
            public static JALRITIA.Net.Message Query(string userMemberId, int start, int limit)
            {
                // Start and limit are passed through unchecked. The converter takes its paging
                // values from the reply's first row, not from these arguments.
                Message message = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId, null);
                DataRow row = message.NewRow();

                row.SetString("1", userMemberId);
                row.SetInt(PageTag.Start, start);
                row.SetInt(PageTag.Limit, limit);

                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 代金券使用情况详细查询
            /// </summary>
            /// <param name="userMemberId">冲抵会员帐号</param>
            /// <param name="start">起始行</param>
            /// <param name="limit">行数</param>
            /// <returns></returns>
            public static JALRITIA.Net.Message QueryDetail(string userMemberId, int start, int limit)
            {
                // The row layout is the same as Query's. Only the QUERY_DETAIL message type makes
                // this the detail request.
                Message message = Packet.CreateRequestMessage(MessageType.QUERY_DETAIL, RuntimeValues.ActiveMarketId, null);
                DataRow row = message.NewRow();

                row.SetString("1", userMemberId);
                row.SetInt(PageTag.Start, start);
                row.SetInt(PageTag.Limit, limit);
                logger.Debug(message.ToString());
                return message;
            }
        }

        public class Response
        {
            public class Query : MessageConverter
            {
                public object Convert(Message message)
                {
                    // The page is built only when the header error is 0 and at least one row came
                    // back. Otherwise null is returned.
                    logger.Debug(message.ToString());
                    int error = message.Header.GetInt(Tags.ERR_NO);
                    PageResultSum<EntityClass.TicketUserSumInfo, EntityClass.TicketUserMergeSumInfo> pageResult = null;

                    if (error == 0 && message.Count > 0)
                    {
                        List<EntityClass.TicketUserSumInfo> list = new List<EntityClass.TicketUserSumInfo>();
                        EntityClass.TicketUserMergeSumInfo sum = new EntityClass.TicketUserMergeSumInfo();
                        int start = message[0].GetInt(PageTag.Start);
                        int limit = message[0].GetInt(PageTag.Limit);
                        int totalCount = message[0].GetInt(PageTag.TotalCount);

                        // The overall totals come from fields "2" to "4" of the first row. These
                        // are the same keys that TicketUser.Response.Query reads, so both fill
                        // TicketUserMergeSumInfo the same way.
                        sum.TotalUser = message[0].GetLong("2");
                        sum.TotalTicket = message[0].GetLong("3");
                        sum.TotalAmount = message[0].GetLong("4");
                        DataGroup cards = message[0].GetGroup(Tags.LIST);
                        // A missing or empty list group still gives a page with totals and an
                        // empty list.
                        if (cards != null && cards.Count > 0)
                        {
                            foreach (DataRow row in cards)
                            {
                                EntityClass.TicketUserSumInfo financing = new EntityClass.TicketUserSumInfo();

                                // Each list entry holds one member's figures: the member id in
                                // field "1", the amount in "2" and the ticket count in "3".
                                financing.UserMemberId = row.GetString("1");
                                financing.TotalAmount = row.GetLong("2");
                                financing.TotalTickets = row.GetLong("3");

                                list.Add(financing);
                            }
                        }
                        pageResult = new PageResultSum<EntityClass.TicketUserSumInfo, EntityClass.TicketUserMergeSumInfo>(start, limit, totalCount, list, sum);
                    }
                    return pageResult;
                }
            }

            public class QueryDetail : MessageConverter
            {
                public object Convert(Message message)
                {
                    // This works like Query but reads no totals, so the result is a PageResult
                    // instead of a PageResultSum.
                    logger.Debug(message.ToString());
                    int error = message.Header.GetInt(Tags.ERR_NO);
                    PageResult<EntityClass.TicketUserDetailInfo> pageResult = null;

                    if (error == 0 && message.Count > 0)
                    {
                        List<EntityClass.TicketUserDetailInfo> list = new List<EntityClass.TicketUserDetailInfo>();
                        int start = message[0].GetInt(PageTag.Start);
                        int limit = message[0].GetInt(PageTag.Limit);
                        int totalCount = message[0].GetInt(PageTag.TotalCount);

                        DataGroup cards = message[0].GetGroup(Tags.LIST);
                        if (cards != null && cards.Count > 0)
                        {
                            foreach (DataRow row in cards)
                            {
                                EntityClass.TicketUserDetailInfo financing = new EntityClass.TicketUserDetailInfo();

                                financing.UserMemberId = row.GetString("1");
                                financing.TicketId = row.GetLong("2");
                                financing.TicketNumber = row.GetString("3");
                                financing.TicketAmount = row.GetLong("4");
                                // Date fields are read only when the row indexer returns a value.
                                // An absent field leaves the property null instead of reaching
                                // GetDate.
                                financing.TicketTime = row["6"] == null ? null : new DateTime?(row.GetDate("6"));
                                financing.TicketExpiredTime = row["7"] == null ? null : new DateTime?(row.GetDate("7"));
                                financing.TicketStatusTicket = row.GetString("8");
                                financing.UserAmount = row.GetLong("9");
                                financing.UserCreateTime = row["10"] == null ? null : new DateTime?(row.GetDate("10"));

                                list.Add(financing);
                            }
                        }
                        pageResult = new PageResult<EntityClass.TicketUserDetailInfo>(start, limit, totalCount, list);
                    }

                    return pageResult;
                }
            }
        }
    }
}
