/*
 * Builds ticket-use requests, namely a filtered and paged query, a delete, an edit and a second
 * delete sent under DELETE_TICKET, and converts their replies. The nested Request and Response
 * classes all use the outer class's one static logger. Requests target
 * RuntimeValues.ActiveMarketId and use bare numeric string keys instead of a tag class. The keys
 * in each request and its converter must therefore be kept in step by hand. The Query converter
 * turns the first reply row into a page of TicketUserMergeInfo plus totals. The other converters
 * return the error number or a string.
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
    /// 代金券使用查询
    /// </summary>
    public class TicketUser
    {
        /// <summary>
        /// This private static logger is used by every nested Request and Response method. They can
        /// reach it because they are declared inside TicketUser.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(TicketUser));

        /// <summary>
        /// 消息类型
        /// </summary>
        public class MessageType
        {
            /// <summary>
            /// 代金券使用情况查询
            /// </summary>
            public const string QUERY = "1314";
            /// <summary>
            /// 删除代金券
            /// </summary>
            public const string DELETE = "1315";
            /// <summary>
            /// 编辑代金券
            /// </summary>
            public const string EDIT = "1316";
            /// <summary>
            /// 删除代金券
            /// </summary>
            public const string DELETE_TICKET = "1327";
        }

        /// <summary>
        /// Every builder here is static and returns the message unsent, leaving the sending to the
        /// caller.
        /// </summary>
        public class Request
        {
            public static JALRITIA.Net.Message Query(string userMemberId, long? ticketId, string ticketNumber, DateTime? createStartTime, DateTime? createEndTime, DateTime? expiredStartTime, DateTime? expiredEndTime, DateTime? ticketOperateStartTime, DateTime? ticketOperateEndTime, DateTime? ticketRegisterStartTime, DateTime? ticketRegisterEndTime, string statusTicket, string queryType, int start, int limit)
            {
                Message message = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId, null);
                DataRow row = message.NewRow();
                // The text filters in fields "1", "3", "8" and "13" are always written, even when
                // null. The ticket id and each date bound are written only when they have a value.
                // For example, passing only createStartTime sets field "4" and leaves field "5"
                // out.
                row.SetString("1", userMemberId);
                if (ticketId.HasValue)
                {
                    row.SetLong("2", ticketId.Value);
                }
                row.SetString("3", ticketNumber);
                if (createStartTime.HasValue)
                {
                    row.SetDate("4", createStartTime.Value);
                }
                if (createEndTime.HasValue)
                {
                    row.SetDate("5", createEndTime.Value);
                }
                if (expiredStartTime.HasValue)
                {
                    row.SetDate("6", expiredStartTime.Value);
                }
                if (expiredEndTime.HasValue)
                {
                    row.SetDate("7", expiredEndTime.Value);
                }
                row.SetString("8", statusTicket);
                if (ticketOperateStartTime.HasValue)
                {
                    row.SetDate("9", ticketOperateStartTime.Value);
                }
                if (ticketOperateEndTime.HasValue)
                {
                    row.SetDate("10", ticketOperateEndTime.Value);
                }
                if (ticketRegisterStartTime.HasValue)
                {
                    row.SetDate("11", ticketRegisterStartTime.Value);
                }
                if (ticketRegisterEndTime.HasValue)
                {
                    row.SetDate("12", ticketRegisterEndTime.Value);
                }
                row.SetString("13", queryType);
                // Start and limit go under the PageTag keys. Response.Query reads the same keys
                // back from the first reply row to build the page.
                row.SetInt(PageTag.Start, start);
                row.SetInt(PageTag.Limit, limit);

                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// Delete adds one row per id, each holding that id in field "1", so ids [7, 9] produce
            /// two rows. A null or empty list still returns a message, with no rows.
            /// </summary>
            public static JALRITIA.Net.Message Delete(List<long> ids)
            {
                Message message = Packet.CreateRequestMessage(MessageType.DELETE, RuntimeValues.ActiveMarketId, null);
                if (ids != null && ids.Count > 0)
                {
                    for (int i = 0; i < ids.Count; i++)
                    {
                        DataRow row = message.NewRow();
                        row.SetLong("1", ids[i]);
                    }
                }
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// Edit puts everything into one row. memberId goes in field "1", and a nested
            /// DataGroup with one row per user id goes in field "2". For users [3, 4] the group
            /// holds two rows, while a null or empty list leaves field "2" out.
            /// </summary>
            public static JALRITIA.Net.Message Edit(string memberId, List<long> users)
            {
                Message message = Packet.CreateRequestMessage(MessageType.EDIT, RuntimeValues.ActiveMarketId, null);
                DataRow row = message.NewRow();
                row.SetString("1", memberId);
                if (users != null && users.Count > 0)
                {
                    DataGroup group = new DataGroup();
                    foreach (long id in users)
                    {
                        DataRow tRow = group.NewRow();
                        tRow.SetLong("1", id);
                    }
                    row.SetGroup("2", group);
                }

                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// DeleteTicket uses the same one-row-per-id layout as Delete but is sent under the
            /// DELETE_TICKET type.
            /// </summary>
            public static JALRITIA.Net.Message DeleteTicket(List<long> ids)
            {
                Message message = Packet.CreateRequestMessage(MessageType.DELETE_TICKET, RuntimeValues.ActiveMarketId, null);
                if (ids != null && ids.Count > 0)
                {
                    for (int i = 0; i < ids.Count; i++)
                    {
                        DataRow row = message.NewRow();
                        row.SetLong("1", ids[i]);
                    }
                }
                logger.Debug(message.ToString());
                return message;
            }
        }

        public class Response
        {
            public class Query : MessageConverter
            {
                /// <summary>
                /// A page is built only when the header error is 0 and at least one row came back.
                /// Otherwise the result is null.
                /// </summary>
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    int error = message.Header.GetInt(Tags.ERR_NO);
                    PageResultSum<EntityClass.TicketUserMergeInfo, EntityClass.TicketUserMergeSumInfo> pageResult = null;

                    if (error == 0 && message.Count > 0)
                    {
                        List<EntityClass.TicketUserMergeInfo> list = new List<EntityClass.TicketUserMergeInfo>();
                        EntityClass.TicketUserMergeSumInfo sum = new EntityClass.TicketUserMergeSumInfo();
                        // The first row carries the paging values and the three totals. The
                        // individual entries sit in a nested group under Tags.LIST inside that
                        // row.
                        int start = message[0].GetInt(PageTag.Start);
                        int limit = message[0].GetInt(PageTag.Limit);
                        int totalCount = message[0].GetInt(PageTag.TotalCount);

                        sum.TotalUser = message[0].GetLong("2");
                        sum.TotalTicket = message[0].GetLong("3");
                        sum.TotalAmount = message[0].GetLong("4");
                        DataGroup cards = message[0].GetGroup(Tags.LIST);
                        // A missing or empty list group still yields a page, with totals but no
                        // entries.
                        if (cards != null && cards.Count > 0)
                        {
                            foreach (DataRow row in cards)
                            {
                                EntityClass.TicketUserMergeInfo financing = new EntityClass.TicketUserMergeInfo();

                                financing.ID = row.GetLong("1");
                                financing.TicketMemberId = row.GetString("2");
                                financing.TicketId = row.GetLong("3");
                                financing.TicketNumber = row.GetString("4");
                                financing.TicketAmount = row.GetLong("5");
                                // Date fields are read only when the row indexer returns a value.
                                // An absent field leaves the property null instead of reaching
                                // GetDate.
                                financing.UserCreateTime = row["6"] == null ? null : new DateTime?(row.GetDate("6"));
                                financing.TicketTime = row["7"] == null ? null : new DateTime?(row.GetDate("7"));
                                financing.TicketExpiredTime = row["8"] == null ? null : new DateTime?(row.GetDate("8"));
                                financing.TicketStatusTicket = row.GetString("9");
                                financing.UserMemberId = row.GetString("10");
                                financing.UserAmount = row.GetLong("11");
                                financing.TicketOperateTime = row["13"] == null ? null : new DateTime?(row.GetDate("13"));
                                financing.TicketRegisterTime = row["14"] == null ? null : new DateTime?(row.GetDate("14"));

                                list.Add(financing);
                            }
                        }
                        pageResult = new PageResultSum<EntityClass.TicketUserMergeInfo, EntityClass.TicketUserMergeSumInfo>(start, limit, totalCount, list, sum);
                    }
                    return pageResult;
                }
            }

            public class Delete : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    // The caller receives the header error number boxed as an int, with 0 as the
                    // success value used by the Query converter.
                    return message.Header.GetInt(Tags.ERR_NO);
                }
            }

            public class Edit : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    // Edit, like Delete, hands back only the header error number and reads no
                    // rows.
                    int error = message.Header.GetInt(Tags.ERR_NO);

                    return error;
                }
            }

            public class DeleteTicket : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    int error = message.Header.GetInt(Tags.ERR_NO);
                    // The result is string.Empty unless the header error is nonzero and a row came
                    // back. In that case the result is field "1" of the first row, read as a
                    // string.
                    string serviceCharge = string.Empty;
                    if (error != 0 && message.Count > 0)
                    {
                        serviceCharge = message[0].GetString("1");
                    }
                    return serviceCharge;
                }
            }
        }
    }

}
