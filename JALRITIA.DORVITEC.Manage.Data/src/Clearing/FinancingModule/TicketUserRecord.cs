/*
 * Builds the paged request that queries ticket user records, and turns the reply into a page of
 * `TicketUserRecordInfo` objects. `Request.Query` writes the filters into one row keyed by field
 * number, adds each date bound only when it has a value, and puts the paging values under keys
 * "100" and "101". `Response.Query.Convert` first reads the response code from the header. When
 * that code is zero and the message has a row, it reads paging from that row and the records from
 * its nested group "1". One static logger is shared by both nested classes and writes each
 * outgoing and incoming message at debug level.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule
{
    /// <summary>
    /// Only a container for the message type constant, the request builder and the response
    /// converter, which share the static logger declared here.
    /// </summary>
    public class TicketUserRecord
    {
        public TicketUserRecord() { }

        /// <summary>
        /// Nested classes can reach private static members of the enclosing class, so
        /// `Request.Query` and `Response.Query.Convert` both log through this one instance.
        /// </summary>
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(TicketUserRecord));
        public class MessageType
        {
            /// <summary>
            /// 查询融资融券记录
            /// </summary>
            public const string QUERY = "1319";
        }

        public class Request
        {
            /// <summary>
            /// 查询融资融券记录
            /// </summary>
            /// <param name="userMemberId">会员号</param>
            /// <param name="ticketStatus">状态</param>
            /// <param name="ticketStatusTicket">票状态</param>
            /// <param name="userStatus">主体账户状态</param>
            /// <param name="ticketNumber">票据数量</param>
            /// <param name="userOperateTimeStart">主体操作日期开始</param>
            /// <param name="userOperateTimeEnd">主体操作日期结束</param>
            /// <param name="ticketRegisterTimeStart">票据登记日期开始</param>
            /// <param name="ticketRegisterTimeEnd">票据登记日期结束</param>
            /// <param name="start">起始</param>
            /// <param name="limit">每页条数</param>
            /// <returns></returns>
            public static Message Query(string userMemberId, string ticketStatus, string ticketStatusTicket, string userStatus, string ticketNumber,
                DateTime? userOperateTimeStart, DateTime? userOperateTimeEnd, DateTime? ticketRegisterTimeStart, DateTime? ticketRegisterTimeEnd,
                int start, int limit)
            {
                // The market id is read from `RuntimeValues.ActiveMarketId` when the request is
                // built, so the request targets whichever market is active at that moment.
                Message reqMsg = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = reqMsg.NewRow();
                // The five string filters are written every time, unlike the dates below, so a
                // null argument is passed to `SetString` as it is.
                row.SetString("1", userMemberId);
                row.SetString("2", ticketStatus);
                row.SetString("3", ticketStatusTicket);
                row.SetString("4", userStatus);
                row.SetString("5", ticketNumber);
                // Each date bound is added only when supplied, so an open range with a start but
                // no end sends key "6" and leaves out key "7".
                if (userOperateTimeStart != null)
                {
                    row.SetDate("6", userOperateTimeStart.Value);
                }
                if (userOperateTimeEnd != null)
                {
                    row.SetDate("7", userOperateTimeEnd.Value);
                }
                if (ticketRegisterTimeStart != null)
                {
                    row.SetDate("8", ticketRegisterTimeStart.Value);
                }
                if (ticketRegisterTimeEnd != null)
                {
                    row.SetDate("9", ticketRegisterTimeEnd.Value);
                }

                // `Convert` reads the paging values back from these same keys, plus key "102" for
                // the total count.
                row.SetInt("100", start);
                row.SetInt("101", limit);
                logger.Debug(reqMsg.ToString());
                return reqMsg;
            }
        }

        public class Response
        {
            public Response() { }

            /// <summary>
            /// 查询融资融券记录
            /// </summary>
            public class Query : MessageConverter
            {
                /// <summary>
                /// Returns null when the response code is non-zero or the message has no rows.
                /// Otherwise it returns a `PageResult` whose list can be empty when group "1" is
                /// missing or has no rows.
                /// </summary>
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    int result = message.Header.GetInt(Packet.RESPONSE_CODE);
                    PageResult<EntityClass.TicketUserRecordInfo> data = null;
                    if (result == 0 && message.Count > 0)
                    {
                        List<EntityClass.TicketUserRecordInfo> tInfos = new List<EntityClass.TicketUserRecordInfo>();
                        // Paging values come from the first row only, and no later row of the
                        // message is read.
                        int curPosition = message[0].GetInt("100");
                        int perPage = message[0].GetInt("101");
                        int totalNum = message[0].GetInt("102");
                        DataGroup tgroup = message[0].GetGroup("1");
                        if (tgroup != null && tgroup.Count > 0)
                        {
                            foreach (DataRow tRow in tgroup)
                            {
                                // The date fields and `Operator` are checked with the indexer
                                // before they are read, so a missing value becomes null instead of
                                // reaching `GetDate` or `GetLong`. The other fields are read
                                // directly.
                                EntityClass.TicketUserRecordInfo tInfo = new EntityClass.TicketUserRecordInfo()
                                {
                                    TicketMemberId = tRow.GetString("1"),//0.票据会员
                                    TicketId = tRow.GetLong("2"),              //1.票据编码
                                    TicketNumber = tRow.GetString("3"),    //2.票据内码
                                    TicketAmount = tRow.GetLong("4"),      //3.票面金额
                                    TicketOperateTime = tRow["5"] != null ? (DateTime?)tRow.GetDate("5") : null, //4.登记日期
                                    TicketTime = tRow["6"] != null ? (DateTime?)tRow.GetDate("6") : null,                  //5.签发日期
                                    TicketExpiredTime = tRow["7"] != null ? (DateTime?)tRow.GetDate("7") : null,//6.到期日期
                                    TicketStatusTicket = tRow.GetString("8"),//7.票据状态

                                    UserMemberId = tRow.GetString("9"),     //8.主体账户会员Id
                                    UserAmount = tRow.GetLong("10"),         //9.出票/签收金额
                                    UserCreateTime = tRow["11"] != null ? (DateTime?)tRow.GetDate("11") : null,//10.主体起效日期时间
                                    UserState = tRow.GetString("12"),           //11.主体账户状态
                                    UserCancelTime = tRow["13"] != null ? (DateTime?)tRow.GetDate("13") : null,//12.主体撤销日期时间
                                    Operator = tRow["14"] != null ? (long?)tRow.GetLong("14") : null,                               //13.主体操作人
                                    OperateTime = tRow["15"] != null ? (DateTime?)tRow.GetDate("15") : null                      //14.更新日期
                                };
                                tInfos.Add(tInfo);
                            }
                        }
                        // Built even when the group held no rows, so callers get an empty page
                        // that still carries the server's position, page size and total.
                        data = new PageResult<EntityClass.TicketUserRecordInfo>(curPosition, perPage, totalNum, tInfos);
                    }
                    return data;
                }
            }
        }
    }
}
