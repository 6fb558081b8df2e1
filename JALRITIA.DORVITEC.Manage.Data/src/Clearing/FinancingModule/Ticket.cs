/*
 * Builds request messages for ticket operations and for the user amount entries under a ticket,
 * and converts the matching replies. Each Request method opens a message with its MessageType code
 * and the active market id, adds a data row, and writes fields under numeric string keys. Nested
 * lists go into DataGroup sub-rows attached to the main row. Key numbers belong to each message
 * layout, so one key can mean different fields in the add, edit, query and reply layouts. Six of
 * the eight Response converters return only the header response code. Query and QueryUser also
 * build entity objects and return null on a non-zero code. Everything logs through the one static
 * logger.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule
{
    public  class Ticket
    {
        // 日志
        private static Logger logger = LoggerManager.GetLogger(typeof(Ticket));

        #region 消息类型定义
        /// <summary>
        /// 消息类型
        /// </summary>
        public class MessageType
        {
            /// <summary>
            /// 添加票据
            /// </summary>
            public const string ADD = "1300";

            /// <summary>
            /// 修改票据
            /// </summary>
            public const string EDIT = "1301";
            /// <summary>
            /// 删除票据
            /// </summary>
            public const string DELETE = "1302";
            /// <summary>
            /// 查询票据
            /// </summary>
            public const string QUERY = "1303";

            /// <summary>
            /// 新增票据下用户财票
            /// </summary>
            public const string ADD_USER = "1310";

            /// <summary>
            /// 修改票据下用户财票
            /// </summary>
            public const string EDIT_USER = "1311";
            /// <summary>
            /// 删除票据下用户财票
            /// </summary>
            public const string DELETE_USER = "1312";
            /// <summary>
            /// 查询票据下用户财票
            /// </summary>
            public const string QUERY_USER = "1313";
        }
        #endregion

        #region 请求包
        /// <summary>
        /// Every method is static and keeps no state of its own; it reads
        /// RuntimeValues.ActiveMarketId at call time, so the market in effect then is the one
        /// stamped on the message.
        /// </summary>
        public class Request
        {
            /// <summary>
            /// 添加票据
            /// </summary>
            public static Message Add(EntityClass.TicketInfo info)
            {
                Message message = Packet.CreateRequestMessage(MessageType.ADD, RuntimeValues.ActiveMarketId);

                // The row is added before the null check, so a null info still yields a message
                // with one empty row.
                DataRow mRow = message.NewRow();
                if (info != null)
                {
                    mRow.SetString("1", info.MemberId);
                    mRow.SetString("2", info.TicketNumber);
                    mRow.SetLong("3", info.Amount);
                    // Issue time (key 4) and expiry time (key 11) are written only when they have
                    // a value; the string and long fields are written as they are, null strings
                    // included.
                    if (info.Time != null)
                    {
                        mRow.SetDate("4", info.Time.Value);
                    }
                    mRow.SetString("5", info.Drawer);
                    mRow.SetString("6", info.DrawerName);
                    mRow.SetString("7", info.DrawerAccount);
                    mRow.SetString("8", info.DrawerBankName);
                    mRow.SetString("9", info.DrawerBankCode);
                    mRow.SetString("10", info.DrawerBankAddress);
                    if (info.ExpiredTime != null)
                    {
                        mRow.SetDate("11", info.ExpiredTime.Value);
                    }
                    mRow.SetString("12", info.AgreementCode);
                    mRow.SetString("13", info.PayeeName);
                    mRow.SetString("14", info.PayeeAccount);
                    mRow.SetString("15", info.PayeeBankName);
                    mRow.SetString("16", info.Recorder);
                    mRow.SetString("17", info.Checker);
                    mRow.SetLong("18", info.FinancingAmount);
                    mRow.SetLong("19", info.MinAmount);
                    mRow.SetString("20", info.Endorsement);
                    mRow.SetString("21", info.Remark);
                    // Attachments go under key 28 as one sub-row per entry holding file name (1)
                    // and path (2); a null or empty list attaches no group at all.
                    if (info.SlaveInfos != null && info.SlaveInfos.Count > 0)
                    {
                        DataGroup slaveInfoGroup = new DataGroup();
                        foreach (EntityClass.SlaveInfo s in info.SlaveInfos)
                        {
                            DataRow slaveInfoRow = slaveInfoGroup.NewRow();
                            slaveInfoRow.SetString("1", s.FileName);
                            slaveInfoRow.SetString("2", s.FilePath);
                        }
                        mRow.SetGroup("28", slaveInfoGroup);
                    }
                    // User shares go under key 33 as one sub-row per user, with member id (1) and
                    // amount (2); as with attachments, an empty list adds nothing.
                    if (info.TicketUsers != null && info.TicketUsers.Count > 0)
                    {
                        DataGroup ticketUserGroup = new DataGroup();
                        foreach (EntityClass.TicketUserInfo u in info.TicketUsers)
                        {
                            DataRow ticketUserRow = ticketUserGroup.NewRow();
                            ticketUserRow.SetString("1", u.UserMemberId);
                            ticketUserRow.SetLong("2", u.Amount);
                        }
                        mRow.SetGroup("33", ticketUserGroup);
                    }
                    // In the add layout the ticket status is key 34; Edit sends the same value as
                    // key 31 and also sends Status at key 30.
                    mRow.SetString("34", info.StatusTicket);
                }
               

                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 添加票据
            /// </summary>
            public static Message Add(List<EntityClass.TicketInfo> infos)
            {
                // Uses the same field layout as the single-ticket Add, but writes one row per list
                // entry in list order; a null or empty list gives a message with no rows.
                Message message = Packet.CreateRequestMessage(MessageType.ADD, RuntimeValues.ActiveMarketId);

                if (infos != null && infos.Count > 0)
                {
                    for (int i = 0; i < infos.Count; i++)
                    {
                        EntityClass.TicketInfo info = infos[i];
                        // The row is created before the null check, so a null entry still occupies
                        // an empty row and each row's position stays equal to its list index. For
                        // example, a list of three with the middle entry null gives rows 0, 1 and
                        // 2, with row 1 empty.
                        DataRow mRow = message.NewRow();
                        if (info != null)
                        {
                            mRow.SetString("1", info.MemberId);
                            mRow.SetString("2", info.TicketNumber);
                            mRow.SetLong("3", info.Amount);
                            if (info.Time != null)
                            {
                                mRow.SetDate("4", info.Time.Value);
                            }
                            mRow.SetString("5", info.Drawer);
                            mRow.SetString("6", info.DrawerName);
                            mRow.SetString("7", info.DrawerAccount);
                            mRow.SetString("8", info.DrawerBankName);
                            mRow.SetString("9", info.DrawerBankCode);
                            mRow.SetString("10", info.DrawerBankAddress);
                            if (info.ExpiredTime != null)
                            {
                                mRow.SetDate("11", info.ExpiredTime.Value);
                            }
                            mRow.SetString("12", info.AgreementCode);
                            mRow.SetString("13", info.PayeeName);
                            mRow.SetString("14", info.PayeeAccount);
                            mRow.SetString("15", info.PayeeBankName);
                            mRow.SetString("16", info.Recorder);
                            mRow.SetString("17", info.Checker);
                            mRow.SetLong("18", info.FinancingAmount);
                            mRow.SetLong("19", info.MinAmount);
                            mRow.SetString("20", info.Endorsement);
                            mRow.SetString("21", info.Remark);
                            if (info.SlaveInfos != null && info.SlaveInfos.Count > 0)
                            {
                                DataGroup slaveInfoGroup = new DataGroup();
                                foreach (EntityClass.SlaveInfo s in info.SlaveInfos)
                                {
                                    DataRow slaveInfoRow = slaveInfoGroup.NewRow();
                                    slaveInfoRow.SetString("1", s.FileName);
                                    slaveInfoRow.SetString("2", s.FilePath);
                                }
                                mRow.SetGroup("28", slaveInfoGroup);
                            }
                            if (info.TicketUsers != null && info.TicketUsers.Count > 0)
                            {
                                DataGroup ticketUserGroup = new DataGroup();
                                foreach (EntityClass.TicketUserInfo u in info.TicketUsers)
                                {
                                    DataRow ticketUserRow = ticketUserGroup.NewRow();
                                    ticketUserRow.SetString("1", u.UserMemberId);
                                    ticketUserRow.SetLong("2", u.Amount);
                                }
                                mRow.SetGroup("33", ticketUserGroup);
                            }
                            mRow.SetString("34", info.StatusTicket);
                        }
                    }
                }
               

                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 编辑票据
            /// </summary>
            public static Message Edit(EntityClass.TicketInfo info)
            {
                Message message = Packet.CreateRequestMessage(MessageType.EDIT, RuntimeValues.ActiveMarketId);

                DataRow mRow = message.NewRow();
                if (info != null)
                {
                    mRow.SetString("1", info.MemberId);
                    mRow.SetString("2", info.TicketNumber);
                    mRow.SetLong("3", info.Amount);
                    if (info.Time != null)
                    {
                        mRow.SetDate("4", info.Time.Value);
                    }
                    mRow.SetString("5", info.Drawer);
                    mRow.SetString("6", info.DrawerName);
                    mRow.SetString("7", info.DrawerAccount);
                    mRow.SetString("8", info.DrawerBankName);
                    mRow.SetString("9", info.DrawerBankCode);
                    mRow.SetString("10", info.DrawerBankAddress);
                    if (info.ExpiredTime != null)
                    {
                        mRow.SetDate("11", info.ExpiredTime.Value);
                    }
                    mRow.SetString("12", info.AgreementCode);
                    mRow.SetString("13", info.PayeeName);
                    mRow.SetString("14", info.PayeeAccount);
                    mRow.SetString("15", info.PayeeBankName);
                    mRow.SetString("16", info.Recorder);
                    mRow.SetString("17", info.Checker);
                    mRow.SetLong("18", info.FinancingAmount);
                    mRow.SetLong("19", info.MinAmount);
                    mRow.SetString("20", info.Endorsement);
                    mRow.SetString("21", info.Remark);
                    // Key 27 carries the ticket id, the same key Delete uses to pick a ticket; Add
                    // never sends it.
                    mRow.SetLong("27", info.TicketId);
                    if (info.SlaveInfos != null && info.SlaveInfos.Count > 0)
                    {
                        DataGroup slaveInfoGroup = new DataGroup();
                        foreach (EntityClass.SlaveInfo s in info.SlaveInfos)
                        {
                            DataRow slaveInfoRow = slaveInfoGroup.NewRow();
                            slaveInfoRow.SetString("1", s.FileName);
                            slaveInfoRow.SetString("2", s.FilePath);
                        }
                        mRow.SetGroup("28", slaveInfoGroup);
                    }
                    // Unlike Add, no user-share group is sent here, and the two status fields go
                    // to keys 30 and 31.
                    mRow.SetString("30", info.Status);
                    mRow.SetString("31", info.StatusTicket);
                }

                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 删除票据
            /// </summary>
            public static Message Delete(long ticketId)
            {
                Message message = Packet.CreateRequestMessage(MessageType.DELETE, RuntimeValues.ActiveMarketId);

                DataRow mRow = message.NewRow();
                // The ticket id is the whole request body.
                mRow.SetLong("27", ticketId);

                logger.Debug(message.ToString());
                return message;
            }

           /// <summary>
            /// 票据查询
            /// </summary>
            public static Message Query(string memberId, string ticketNumber, DateTime? startTime, DateTime? endTime, DateTime? startExpiredTime, DateTime? endExpiredTime, DateTime? startOperateTime, DateTime? endOperateTime, DateTime? startRegisterTime, DateTime? endRegisterTime, string status, string statusTicket, string type, int start, int limit)
           {
               Message message = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId);

               DataRow mRow = message.NewRow();
               // Query keys differ from the add layout: member id is key 2 and ticket number key
               // 3, where Add uses 1 and 2.
               mRow.SetString("2", memberId);
               mRow.SetString("3", ticketNumber);
               // Each date bound is written only when supplied, so a missing bound leaves that
               // side of the range out of the row; the pairs are 4/5, 32/33, 34/35 and 36/37.
               if (startTime != null)
               {
                   mRow.SetDate("4", startTime.Value);
               }
               if (endTime != null)
               {
                   mRow.SetDate("5", endTime.Value);
               }
               // The string filters (30, 31 and 38) are always written, even when null.
               mRow.SetString("30", status);
               mRow.SetString("31", statusTicket);
               if (startExpiredTime != null)
               {
                   mRow.SetDate("32", startExpiredTime.Value);
               }
               if (endExpiredTime != null)
               {
                   mRow.SetDate("33", endExpiredTime.Value);
               }
               if (startOperateTime != null)
               {
                   mRow.SetDate("34", startOperateTime.Value);
               }
               if (endOperateTime != null)
               {
                   mRow.SetDate("35", endOperateTime.Value);
               }
               if (startRegisterTime != null)
               {
                   mRow.SetDate("36", startRegisterTime.Value);
               }
               if (endRegisterTime != null)
               {
                   mRow.SetDate("37", endRegisterTime.Value);
               }
               mRow.SetString("38", type);
               // Paging goes under keys 100 (start) and 101 (limit); the reply carries paging back
               // in keys 100 to 102.
               mRow.SetInt("100", start);
               mRow.SetInt("101", limit);

               logger.Debug(message.ToString());
               return message;
           }

            /// <summary>
            /// 票据下用户财票新增
            /// </summary>
            public static Message AddUser(long ticketId, string userMemberId, long amount)
            {
                Message message = Packet.CreateRequestMessage(MessageType.ADD_USER, RuntimeValues.ActiveMarketId);

                DataRow mRow = message.NewRow();
                // The field order is user member id (1), amount (2) and owning ticket id (3).
                mRow.SetString("1", userMemberId);
                mRow.SetLong("2", amount);
                mRow.SetLong("3", ticketId);

                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 票据下用户财票修改
            /// </summary>
            public static Message EditUser(long id, long ticketId, string userMemberId, long amount, string state)
            {
                Message message = Packet.CreateRequestMessage(MessageType.EDIT_USER, RuntimeValues.ActiveMarketId);

                DataRow mRow = message.NewRow();
                // The first three keys match AddUser; the entry id (4) and its state (5) are added
                // on top.
                mRow.SetString("1", userMemberId);
                mRow.SetLong("2", amount);
                mRow.SetLong("3", ticketId);
                mRow.SetLong("4", id);
                mRow.SetString("5", state);

                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 票据下用户财票删除
            /// </summary>
            public static Message DeleteUser(long id)
            {
                Message message = Packet.CreateRequestMessage(MessageType.DELETE_USER, RuntimeValues.ActiveMarketId);

                DataRow mRow = message.NewRow();
                // Only the entry id is sent, under key 1.
                mRow.SetLong("1", id);

                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 查询票据下用户财票
            /// </summary>
            public static Message QueryUser(long id)
            {
                Message message = Packet.CreateRequestMessage(MessageType.QUERY_USER, RuntimeValues.ActiveMarketId);

                DataRow mRow = message.NewRow();
                // A single id under key 1 is the whole request.
                mRow.SetLong("1", id);

                logger.Debug(message.ToString());
                return message;
            }
        }
        #endregion

        #region 应答包
        /// <summary>
        /// Each nested class is the MessageConverter for the reply to the request of the same name;
        /// Convert returns object, so callers cast the result to int, a page or a list.
        /// </summary>
        public class Response
        {
            #region 添加票据应答
            /// <summary>
            /// 添加票据应答
            /// </summary>
            public class Add : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());

                    // Returns the header response code boxed as an int; the body rows are not
                    // read.
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                }
            }
            #endregion

            #region 修改票据应答
            /// <summary>
            /// 修改票据应答
            /// </summary>
            public class Edit : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());

                    // Same shape as Add: only the header response code comes back.
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                }
            }
            #endregion

            #region 删除票据应答
            /// <summary>
            /// 删除票据应答
            /// </summary>
            public class Delete : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());

                    // Same shape as Add: only the header response code comes back.
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                }
            }
            #endregion

            #region 票据查询应答
            /// <summary>
            /// 票据查询应答
            /// </summary>
            public class Query : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());

                    // The page is built only when the code is 0 and the reply has at least one
                    // row; in every other case the result stays null.
                    int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
                    object result = null;
                    if (errorCode == 0 && message.Count > 0)
                    {
                        List<EntityClass.TicketInfo> infos = new List<EntityClass.TicketInfo>();
                        // Paging and totals all come from the first row: 100 page index, 101 page
                        // size, 102 total count, and two long sums at keys 35 and 36. The ticket
                        // rows themselves sit in the group under key 1.
                        int index = message[0].GetInt("100");
                        int size = message[0].GetInt("101");
                        int total = message[0].GetInt("102");
                        long fqTotalAmount = message[0].GetLong("35");
                        long principalTotalAmount = message[0].GetLong("36");
                        DataGroup details = message[0].GetGroup("1");
                        // A missing or empty detail group still yields a page, just with an empty
                        // list. For example, code 0 and a first row with 100=0, 101=20, 102=45 and
                        // no group gives a page of zero items that reports a total of 45.
                        if (details != null && details.Count > 0)
                        {
                            foreach (DataRow row in details)
                            {
                                EntityClass.TicketInfo info = new EntityClass.TicketInfo();
                                info.MemberId = row.GetString("1");
                                info.TicketNumber = row.GetString("2");
                                info.Amount = row.GetLong("3");
                                // Optional values are tested with the indexer before reading, so
                                // an absent date or operator id leaves that property unset instead
                                // of being read from a missing key.
                                if (row["4"] != null)
                                {
                                    info.Time = row.GetDate("4");
                                }
                                info.Drawer = row.GetString("5");
                                info.DrawerName = row.GetString("6");
                                info.DrawerAccount = row.GetString("7");
                                info.DrawerBankName = row.GetString("8");
                                info.DrawerBankCode = row.GetString("9");
                                info.DrawerBankAddress = row.GetString("10");
                                if (row["11"] != null)
                                {
                                    info.ExpiredTime = row.GetDate("11");
                                }
                                info.AgreementCode = row.GetString("12");
                                info.PayeeName = row.GetString("13");
                                info.PayeeAccount = row.GetString("14");
                                info.PayeeBankName = row.GetString("15");
                                info.Recorder = row.GetString("16");
                                info.Checker = row.GetString("17");
                                info.FinancingAmount = row.GetLong("18");
                                info.MinAmount = row.GetLong("19");
                                info.Endorsement = row.GetString("20");
                                info.Remark = row.GetString("21");
                                if (row["22"] != null)
                                {
                                    info.Operator = row.GetLong("22");
                                }
                                if (row["23"] != null)
                                {
                                    info.OperateTime = row.GetDate("23");
                                }
                                if (row["24"] != null)
                                {
                                    info.CancelOperator = row.GetLong("24");
                                }
                                if (row["25"] != null)
                                {
                                    info.CancelTime = row.GetDate("25");
                                }
                                // Attachments come back under key 26, not the 28 used in requests,
                                // with the same file name (1) and path (2) sub-keys.
                                DataGroup slaveInfosGroup = row.GetGroup("26");
                                if (slaveInfosGroup != null && slaveInfosGroup.Count > 0)
                                {
                                    info.SlaveInfos = new List<EntityClass.SlaveInfo>();
                                    foreach (DataRow row1 in slaveInfosGroup)
                                    {
                                        EntityClass.SlaveInfo slaveInfo = new EntityClass.SlaveInfo();
                                        slaveInfo.FileName = row1.GetString("1");
                                        slaveInfo.FilePath = row1.GetString("2");
                                        info.SlaveInfos.Add(slaveInfo);
                                    }
                                }
                                info.TicketId = row.GetLong("27");
                                info.Status = row.GetString("30");
                                info.StatusTicket = row.GetString("31");
                                // In the reply layout, keys 32 to 34 are audit opinion, audit time
                                // and register time. They do not relate to the date bounds the
                                // Query request writes under the same numbers.
                                info.AuditOpinion = row.GetString("32");
                                if (row["33"] != null)
                                {
                                    info.AuditTime = row.GetDate("33");
                                }
                                if (row["34"] != null)
                                {
                                    info.RegisterTime=row.GetDate("34");
                                }
                                infos.Add(info);
                            }
                        }
                        // The two sums from keys 35 and 36 are passed after the list, as the
                        // page's extra totals.
                        result = new PageResultSum<EntityClass.TicketInfo, long, long>(index, size, total, infos, fqTotalAmount, principalTotalAmount);
                    }
                   
                    return result;
                }
            }
            #endregion

            #region 票据下用户财票新增应答
            /// <summary>
            /// 票据下用户财票新增应答
            /// </summary>
            public class AddUser : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());

                    // Only the header response code comes back, as with the other write replies.
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                }
            }
            #endregion

            #region 票据下用户财票修改应答
            /// <summary>
            /// 票据下用户财票修改应答
            /// </summary>
            public class EditUser : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());

                    // Only the header response code comes back.
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                }
            }
            #endregion

            #region 票据下用户财票删除应答
            /// <summary>
            /// 票据下用户财票删除应答
            /// </summary>
            public class DeleteUser : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());

                    // Only the header response code comes back.
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                }
            }
            #endregion

            #region 票据下用户财票查询应答
            /// <summary>
            /// 票据下用户财票查询应答
            /// </summary>
            public class QueryUser : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());

                    int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
                    List<EntityClass.TicketUserInfo> info=null;
                    // A non-zero code returns null. A zero code returns a list that is empty when
                    // the reply has no rows, so callers can tell a failed call from a ticket with
                    // no entries.
                    if (errorCode == 0)
                    {
                        info = new List<EntityClass.TicketUserInfo>();
                        // Entries are read from the message's top-level rows, not from a group as
                        // in Query.
                        foreach (DataRow row in message)
                        {
                            EntityClass.TicketUserInfo temp = new EntityClass.TicketUserInfo();
                            temp.ID = row.GetLong("1");
                            temp.UserMemberId = row.GetString("2");
                            temp.Amount = row.GetLong("3");
                            temp.State = row.GetString("4");
                            // The operator and the three timestamps are optional and are read only
                            // when their key is present; the owning ticket id comes from key 9.
                            if (row["5"] != null)
                            {
                                temp.Operator = row.GetLong("5");
                            }
                            if (row["6"] != null)
                            {
                                temp.OperateTime = row.GetDate("6");
                            }
                            if (row["7"] != null)
                            {
                                temp.CreateTime = row.GetDate("7");
                            }
                            if (row["8"] != null)
                            {
                                temp.CancelTime = row.GetDate("8");
                            }
                            temp.TicketId = row.GetLong("9");
                            info.Add(temp);
                        }
                    }
                    return info;
                }
            }
            #endregion
        }
        #endregion
    }
}
