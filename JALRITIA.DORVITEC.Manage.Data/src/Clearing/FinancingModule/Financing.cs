/*
 * Builds request messages and decodes the replies for financing operations on the active market.
 * MessageType holds the type codes. Each static builder in Request creates a message of one type
 * for RuntimeValues.ActiveMarketId, fills a single body row with numbered fields, logs it and
 * returns it. Response holds a converter with the same name for each builder. The four command
 * converters return only the header response code, while the three query converters return null
 * unless that code is 0 and the message has an element, then map its fields into entity objects.
 * Every nested class logs through the one static logger.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using AppBusinessClass=JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.EntityClass;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule
{
    public class Financing
    {
        /// <summary>
        /// Static and shared by every nested builder and converter, so all their debug output is
        /// filed under Financing.
        /// </summary>
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(Financing));

        /// <summary>
        /// Each code is passed as the first argument of Packet.CreateRequestMessage by exactly one
        /// builder in Request.
        /// </summary>
        public class MessageType
        {
            /// <summary>
            /// 融资融券（会员维度）
            /// </summary>
            public const string FINANCING_VOUCHER = "1253";

            /// <summary>
            /// 融资融券（客户维度）
            /// </summary>
            public const string FINANCING_TICKET = "1338";

            /// <summary>
            /// 融资融券撤销
            /// </summary>
            public const string FINANCING_CANCEL = "1254";

            /// <summary>
            /// 融资融券调整
            /// </summary>
            public const string FINANCING_ADJUST = "1259";

            /// <summary>
            /// 查询融资融券
            /// </summary>
            public const string QUERY = "1331";

            /// <summary>
            /// 查询客户维度融资融券
            /// </summary>
            public const string QUERY_TICKET_USER_FINANCING = "1326";

            /// <summary>
            /// 查询融资融券总量
            /// </summary>
            public const string QUERY_FINANCING_AMOUNT_SUM = "1330";
        }

        /// <summary>
        /// Every builder follows the same steps: create the message with its type code and the
        /// current market, add one body row, set fields keyed by numeric strings, log, and return.
        /// Keys are local to a message type, so the same key can mean different things. For
        /// example, "9" is the remark in the command messages but the customer account status in
        /// QueryTicketUserFinancing.
        /// </summary>
        public class Request
        {
            /// <summary>
            /// 调用时的流水号、操作员代码、操作员认证信息，请使用通用设定，可以为null
            /// 融资融券（会员维度）
            /// 请求:1253
            /// 响应:1258（时间控制）
            /// </summary>
            public static Message FinancingVoucher(string userMemberId, string curId, long amount,
                string financingType, string grantMemberId, long? rate, string remark)
            {
                // The market id is read from RuntimeValues.ActiveMarketId on every call rather
                // than passed in. The message therefore targets whichever market is active when it
                // is built.
                Message message = Packet.CreateRequestMessage(MessageType.FINANCING_VOUCHER, RuntimeValues.ActiveMarketId, null, null, null, null);
                // The one body row; every field below is set on it.
                DataRow row = message.NewRow();
                //组装请求数据报文
                row.SetString("2", userMemberId);                           //委托方会员编号
                row.SetString("3", curId);                                  //币种
                row.SetLong("4", amount);                                   //出金金额
                row.SetString("5", financingType);                          //融资融券类型
                row.SetString("13", grantMemberId);                         //操作交易商会员编号
                // A null rate leaves field "18" out of the message altogether, so "no rate" and a
                // rate of 0 produce different messages. FinancingAdjust handles rate the same way.
                if (rate.HasValue)
                {
                    row.SetLong("18", rate.Value);                              //费率
                }
                row.SetString("9", remark);                                 //备注
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 调用时的流水号、操作员代码、操作员认证信息，请使用通用设定，可以为null
            /// 融资融券（客户维度）
            /// 请求:1338
            /// 响应:1339
            /// </summary>
            public static Message FinancingTicket(string userMemberId, string curId, long amount, string financingType,
                string grantMemberId, long ticketUserId, string remark)
            {
                // Same layout as FinancingVoucher, except that the customer account goes in field
                // "6" as a long and there is no rate field. grantMemberId again uses key "13".
                Message message = Packet.CreateRequestMessage(MessageType.FINANCING_TICKET, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow();
                //组装请求数据报文
                row.SetString("2", userMemberId);                           //委托方会员编号
                row.SetString("3", curId);                                  //币种
                row.SetLong("4", amount);                                   //出金金额
                row.SetString("5", financingType);                          //融资融券类型
                row.SetLong("6", ticketUserId);                             //客户账户号
                row.SetString("13", grantMemberId);                         //受托方会员编号
                row.SetString("9", remark);                                 //备注
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 调用时的流水号、操作员代码、操作员认证信息，请使用通用设定，可以为null
            /// 融资融券撤销
            /// 请求:1254
            /// 响应:1255
            /// </summary>
            public static Message FinancingCancel(string remark, List<long> financingIds)
            {
                // Only the remark sits on the body row; the ids, if any, travel in a nested group.
                Message message = Packet.CreateRequestMessage(MessageType.FINANCING_CANCEL, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow();
                //组装请求数据报文
                row.SetString("9", remark);                                 //备注
                // A null or empty list adds no group, so the message then carries only the remark.
                // For ids [7, 9], the group gets two rows whose field "1" is 7 and then 9, in list
                // order.
                if (financingIds != null && financingIds.Count > 0)
                {
                    DataGroup group = new DataGroup();
                    for (int i = 0; i < financingIds.Count; i++)
                    {
                        // The row comes from the group, the same way the body row comes from
                        // message.NewRow, and only its field "1" is set.
                        DataRow row1 = group.NewRow();
                        row1.SetLong("1", financingIds[i]);                 //融资融券ID
                    }
                    // The group is attached under key "1" of the body row only after all its rows
                    // are filled.
                    row.SetGroup("1", group);
                }
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 调用时的流水号、操作员代码、操作员认证信息，请使用通用设定，可以为null
            /// 融资融券调整
            /// 请求:1259
            /// 响应:1260
            /// </summary>
            public static Message FinancingAdjust(long financingId, long amount, long? rate)
            {
                // The id in field "1" selects the record, and field "4" carries the amount after
                // adjustment. Rate is optional, as in FinancingVoucher.
                Message message = Packet.CreateRequestMessage(MessageType.FINANCING_ADJUST, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow();
                //组装请求数据报文
                row.SetLong("1", financingId);                              //融资融券ID
                row.SetLong("4", amount);                                   //调整后金额
                if (rate.HasValue)
                {
                    row.SetLong("18", rate.Value);                              //费率
                }
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 调用时的流水号、操作员代码、操作员认证信息，请使用通用设定，可以为null
            /// 查询融资融券（会员维度）
            /// 请求:1331
            /// 响应:1332
            /// </summary>
            public static Message Query(string userMemberId, string curId, string financingType, DateTime? startTime, DateTime? endTime,
                string financingStatus, string grantMemberId, int start, int limit)
            {
                // Filters and paging share one row. The Query response converter reads back the
                // same paging keys, "100" and "101", plus the total in "102".
                Message message = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow();
                //组装请求数据报文
                row.SetString("2", userMemberId);                               //会员编号
                row.SetString("3", curId);                                      //币种
                row.SetString("5", financingType);                              //融资融券类型
                // Each time bound is optional: a null bound leaves field "6" or "7" out, so the
                // range can be open at either end.
                if (startTime.HasValue)
                {
                    row.SetDate("6", startTime.Value);                              //起始时间
                }
                if (endTime.HasValue)
                {
                    row.SetDate("7", endTime.Value);                                //截止时间
                }
                row.SetString("8", financingStatus);                            //融资融券状态
                // The operating member uses key "33" here and in QueryFinancingAmountSum, not the
                // "13" of the command messages. The Query response also reads it back from "33".
                row.SetString("33", grantMemberId);                             //操作交易商会员编号
                // Paging values are always set, even when they are zero.
                row.SetInt("100", start);                                       //分页开始
                row.SetInt("101", limit);                                       //分页大小

                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 调用时的流水号、操作员代码、操作员认证信息，请使用通用设定，可以为null
            /// 查询融资融券（客户维度）
            /// 请求:1326
            /// 响应:1327
            /// </summary>
            public static Message QueryTicketUserFinancing(string grantMemberId, string userMemberId, string curId, DateTime? startTime,
                DateTime? endTime, string financingStatus, string userStatus, string ticketNumber, int start, int limit)
            {
                // In this message, key "1" carries the entrusted member, and keys "9" and "10"
                // carry the account status and account code, unlike in the other builders.
                Message message = Packet.CreateRequestMessage(MessageType.QUERY_TICKET_USER_FINANCING, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow();
                //组装请求数据报文
                row.SetString("1", grantMemberId);                              //受托方会员编号
                row.SetString("2", userMemberId);                               //委托方会员编号
                row.SetString("3", curId);                                      //币种
                // Same optional time bounds as Query: a null bound omits its field.
                if (startTime.HasValue)
                {
                    row.SetDate("6", startTime.Value);                              //起始时间
                }
                if (endTime.HasValue)
                {
                    row.SetDate("7", endTime.Value);                                //截止时间
                }
                row.SetString("8", financingStatus);                            //融资融券状态
                row.SetString("9", userStatus);                                 //客户账户状态
                row.SetString("10", ticketNumber);                              //客户账户码
                row.SetInt("100", start);                                       //分页开始
                row.SetInt("101", limit);                                       //分页大小
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 调用时的流水号、操作员代码、操作员认证信息，请使用通用设定，可以为null
            /// 查询融资融券总量
            /// 请求:1330
            /// </summary>
            public static Message QueryFinancingAmountSum(string curId, string financingType, string grantMemberId)
            {
                // No paging fields: the reply is a single element, which QueryFinancingAmountSum
                // below decodes into one object rather than a page.
                Message message = Packet.CreateRequestMessage(MessageType.QUERY_FINANCING_AMOUNT_SUM, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow();
                //组装请求数据报文
                row.SetString("3", curId);                                      //币种
                row.SetString("5", financingType);                              //融资融券类型
                row.SetString("33", grantMemberId);                             //操作交易商会员编号
                logger.Debug(message.ToString());
                return message;
            }
        }

        /// <summary>
        /// Converters paired by name with the builders in Request.
        /// </summary>
        public class Response
        {
            /// <summary>
            /// 融资融券（会员维度）
            /// 请求:1253
            /// 响应:1258（时间控制）
            /// </summary>
            public class FinancingVoucher : MessageConverter
            {
                /// <summary>
                /// Returns the header response code as a boxed int and ignores the body, so the
                /// caller unboxes the result to see the outcome.
                /// </summary>
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                }
            }

            /// <summary>
            /// 融资融券（客户维度）
            /// 请求:1338
            /// 响应:1339
            /// </summary>
            public class FinancingTicket : MessageConverter
            {
                /// <summary>
                /// Same as FinancingVoucher: only the header code is returned.
                /// </summary>
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                }
            }

            /// <summary>
            /// 融资融券撤销
            /// 请求:1254
            /// 响应:1255
            /// </summary>
            public class FinancingCancel : MessageConverter
            {
                /// <summary>
                /// Same as FinancingVoucher: only the header code is returned.
                /// </summary>
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                }
            }

            /// <summary>
            /// 融资融券调整响应
            /// 请求:1259
            /// 响应:1260
            /// </summary>
            public class FinancingAdjust : MessageConverter
            {
                /// <summary>
                /// Same as FinancingVoucher: only the header code is returned.
                /// </summary>
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                }
            }

            /// <summary>
            /// 查询融资融券（会员维度）
            /// 请求:1331
            /// 响应:1332
            /// </summary>
            public class Query : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    // Code 0 is the only value for which the body is read.
                    int code = message.Header.GetInt(Packet.RESPONSE_CODE);
                    PageResultSum<AppBusinessClass.FinancingInfo, long> result = null;
                    // A non-zero code, or a message with no elements, leaves result null. Code 0
                    // with an element but no rows still gives a page with an empty list.
                    if (code == 0 && message.Count > 0)
                    {
                        List<AppBusinessClass.FinancingInfo> datalist = new List<AppBusinessClass.FinancingInfo>();
                        // Paging is read back from the same keys the request set, "100" and "101".
                        // Key "102" is the total row count, and "105" is the fund total that
                        // becomes the page's sum.
                        int start = message[0].GetInt("100");
                        int limit = message[0].GetInt("101");
                        int total = message[0].GetInt("102");
                        long fundTotalAll = message[0].GetLong("105");
                        DataGroup msgBody = message[0].GetGroup("1");
                        // A missing or empty group leaves datalist empty but non-null.
                        if (msgBody != null && msgBody.Count > 0)
                        {
                            // One variable is reused, but each pass creates a new object, so every
                            // list entry is distinct.
                            AppBusinessClass.FinancingInfo FinancingInfo;
                            foreach (DataRow row in msgBody)
                            {
                                FinancingInfo = new AppBusinessClass.FinancingInfo();
                                FinancingInfo.FinancingID = row.GetLong("1");
                                FinancingInfo.MemberId = row.GetString("2");
                                FinancingInfo.CurId = row.GetString("3");
                                FinancingInfo.Amount = row.GetLong("4");
                                FinancingInfo.FinancingType = row.GetString("5");
                                FinancingInfo.FinancingDate = row.GetString("6");
                                FinancingInfo.CancelDate = row.GetString("7");
                                FinancingInfo.FinancingStatus = row.GetString("8");
                                FinancingInfo.Remark = row.GetString("9");
                                // Optional fields are tested for null before the typed getter is
                                // called. When a field is absent, the property keeps whatever
                                // value a new FinancingInfo gives it. The same applies to keys
                                // "11", "12", "13" and "15".
                                if (row["10"] != null)
                                {
                                    FinancingInfo.Operator = row.GetLong("10");
                                }
                                if (row["11"] != null)
                                {
                                    FinancingInfo.OperateTime = row.GetDate("11");
                                }
                                if (row["12"] != null)
                                {
                                    FinancingInfo.CancelOperator = row.GetLong("12");
                                }
                                if (row["13"] != null)
                                {
                                    FinancingInfo.CancelTime = row.GetDate("13");
                                }
                                // Plain string fields are read without a null check.
                                FinancingInfo.CheckOpinion = row.GetString("14");
                                if (row["15"] != null)
                                {
                                    FinancingInfo.CheckTime = row.GetDate("15");
                                }
                                FinancingInfo.MemberName = row.GetString("32");
                                FinancingInfo.GrantMemberId = row.GetString("33");
                                datalist.Add(FinancingInfo);
                            }
                        }
                        // fundTotalAll fills the sum slot, typed long here, unlike the long? used
                        // by QueryTicketUserFinancing.
                        result = new PageResultSum<AppBusinessClass.FinancingInfo, long>(start, limit, total, datalist, fundTotalAll);
                    }
                    return result;
                }
            }

            /// <summary>
            /// 查询融资融券（客户维度）
            /// 请求:1326
            /// 响应:1327
            /// </summary>
            public class QueryTicketUserFinancing : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    int code = message.Header.GetInt(Packet.RESPONSE_CODE);
                    // The sum type is long? because the total may be absent from this response.
                    PageResultSum<AppBusinessClass.TicketUserFinancingInfo, long?> result = null;
                    if (code == 0 && message.Count > 0)
                    {
                        List<AppBusinessClass.TicketUserFinancingInfo> datalist = new List<AppBusinessClass.TicketUserFinancingInfo>();
                        int start = message[0].GetInt("100");
                        int limit = message[0].GetInt("101");
                        int total = message[0].GetInt("102");
                        long? fundTotalAll = null;
                        // The total in "103" is first read as a string and converted only when it
                        // is non-empty. A missing or blank field therefore gives null instead of
                        // going through GetLong.
                        if (!string.IsNullOrEmpty(message[0].GetString("103")))
                        {
                            fundTotalAll = message[0].GetLong("103");
                        }
                        DataGroup msgBody = message[0].GetGroup("1");
                        if (msgBody != null && msgBody.Count > 0)
                        {
                            AppBusinessClass.TicketUserFinancingInfo TicketUserFinancingInfo;
                            foreach (DataRow row in msgBody)
                            {
                                TicketUserFinancingInfo = new AppBusinessClass.TicketUserFinancingInfo();
                                // The row layout differs from the Query response: keys "1" to "7"
                                // describe the customer account, and the financing record starts
                                // at "8". For example, Remark is "14" here but "9" there.
                                TicketUserFinancingInfo.TicketUserId = row.GetLong("1");
                                TicketUserFinancingInfo.TicketNumber = row.GetString("2");
                                TicketUserFinancingInfo.GrantMemberId = row.GetString("3");
                                TicketUserFinancingInfo.TicketAmount = row.GetLong("4");
                                TicketUserFinancingInfo.UserMemberId = row.GetString("5");
                                TicketUserFinancingInfo.UserAmount = row.GetLong("6");
                                TicketUserFinancingInfo.TicketUserState = row.GetString("7");
                                // The financing id, and later the operator, time and check fields,
                                // are optional. Each is tested for null before reading and keeps
                                // the new object's value when absent.
                                if (row["8"] != null)
                                {
                                    TicketUserFinancingInfo.FinancingID = row.GetLong("8");
                                }
                                TicketUserFinancingInfo.CurId = row.GetString("9");
                                TicketUserFinancingInfo.Amount = row.GetLong("10");
                                TicketUserFinancingInfo.FinancingDate = row.GetString("11");
                                TicketUserFinancingInfo.CancelDate = row.GetString("12");
                                TicketUserFinancingInfo.FinancingStatus = row.GetString("13");
                                TicketUserFinancingInfo.Remark = row.GetString("14");
                                if (row["15"] != null)
                                {
                                    TicketUserFinancingInfo.Operator = row.GetLong("15");
                                }
                                if (row["16"] != null)
                                {
                                    TicketUserFinancingInfo.OperateTime = row.GetDate("16");
                                }
                                if (row["17"] != null)
                                {
                                    TicketUserFinancingInfo.CancelOperator = row.GetLong("17");
                                }
                                if (row["18"] != null)
                                {
                                    TicketUserFinancingInfo.CancelTime = row.GetDate("18");
                                }
                                TicketUserFinancingInfo.CheckOpinion = row.GetString("19");
                                if (row["20"] != null)
                                {
                                    TicketUserFinancingInfo.CheckTime = row.GetDate("20");
                                }
                                datalist.Add(TicketUserFinancingInfo);
                            }
                        }
                        // Same page shape as Query, with the nullable total as the sum.
                        result = new PageResultSum<AppBusinessClass.TicketUserFinancingInfo, long?>(start, limit, total, datalist, fundTotalAll);
                    }
                    return result;
                }
            }

            /// <summary>
            /// 查询融资融券总量
            /// 请求:1330
            /// </summary>
            public class QueryFinancingAmountSum : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    // Decodes one element into a FinancingAmountSumInfo, or returns null when the
                    // code is non-zero or there is no element.
                    int code = message.Header.GetInt(Packet.RESPONSE_CODE);
                    AppBusinessClass.FinancingAmountSumInfo result = null;
                    if (code == 0 && message.Count > 0)
                    {
                        result = new AppBusinessClass.FinancingAmountSumInfo();
                        // Fields are read directly from the first element; there is no group.
                        var element = message[0];
                        result.FinancingType = element.GetString("5");
                        result.TotalValue = element.GetLong("15");
                        result.FinancingAmount = element.GetLong("16");
                        result.FinancingAmountTotal = element.GetLong("17");
                        // The rate in "18" is optional, matching the optional key "18" that the
                        // command builders send.
                        if (element["18"] != null)
                        {
                            result.Rate = element.GetLong("18");
                        }
                        // Key "33" echoes the operating member filter that the request sent.
                        result.GrantMemberId = element.GetString("33");
                    }
                    return result;
                }
            }
        }
    }
}
