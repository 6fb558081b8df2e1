/*
 * Builds the request messages for the large-customer screens and converts their replies. Request
 * has one builder per code in MessageType. 559 carries an operation type with a member id and card
 * number, 560 lists large customers, and 561 lists their fund in/out records. Each builder opens a
 * message for the active market, fills one body row and logs it. The Response converter of the
 * same name decodes the matching reply: 559 yields a ResponseData code and text, while 560 and 561
 * read paging from the Tag keys plus a repeating group and return a PageResult.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    /// <summary>
    /// 大户管理
    /// </summary>
    public class LargeCustomer
    {
        /// <summary>
        /// Used by every request builder and every response converter in this class.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(YZFManagement));
        /// <summary>
        /// 通用响应
        /// </summary>
        public class ResponseData
        {
            /// <summary>
            /// Filled from tag "1" of the reply's first row; it stays null when the reply has no
            /// rows.
            /// </summary>
            public string Code { get; set; }

            /// <summary>
            /// Filled from tag "2" of the reply's first row, under the same empty-reply rule as
            /// Code.
            /// </summary>
            public string CodeMessage { get; set; }
        }

        /// <summary>
        /// 大户信息
        /// </summary>
        public class LargeCustomerInfo
        {
            //会员代码
            public string MemberID { get; set; }

            //银行卡号码
            public string BankCardNo { get; set; }

            //银行卡名称
            public string BankCardName { get; set; }

            //操作时间
            public DateTime? OperatorTime { get; set; }

            //操作工号
            public long? Operator { get; set; }
        }

        /// <summary>
        /// 大户出入金流水
        /// </summary>
        public class LargeCustomerRecordInfo
        {
            // 清算日
            public string OpenDay { get; set; }

            // 会员代码
            public string MemberId { get; set; }

            //出入金类型
            public string InOutType { get; set; }

            // 金额
            public long Amount { get; set; }

            // 银行卡号码
            public string BankCardNo { get; set; }

            // 银行卡名称
            public string BankCardName { get; set; }

            // 转账时间
            public DateTime? TransferTime { get; set; }

            // 备注
            public string Remark { get; set; }

            //状态
            public string Status { get; set; }

            // 业务流水
            public string CurId { get; set; }
        }

        //消息类型
        public static class MessageType
        {
            /// <summary>
            /// Each builder in Request uses one of these codes, and the Response converter with the
            /// same name decodes its reply.
            /// </summary>
            public const string LARGE_CUSTOMER_MANAGEMENT = "559";              // 大客户管理
            public const string QUERY_LARGE_CUSTOMER = "560";                   // 大客户信息查询
            public const string QUERY_LARGE_CUSTOMER_RECORD = "561";            // 大户出入金流水查询
        }

        //消息接收定义
        public static class Tag
        {

            //起始开始
            public const string START = "9000";

            //每页显示数量
            public const string LIMIT = "9001";

            //总记录表
            public const string TOTAL_SIZE = "9002";

        }

        /// <summary>
        /// Field tags are local to each message. For example, "7" is status in a 561 request but
        /// remark in a 561 reply, so a tag only has meaning together with its message type.
        /// </summary>
        public static class Request
        {
            /// <summary>
            /// 大户管理
            /// </summary>
            /// <param name="operatType"></param>
            /// <param name="memberId"></param>
            /// <param name="bankCardNo"></param>
            /// <returns></returns>
            public static Message LargeCustomerManagement(string operatType, string memberId, string bankCardNo)
            {

                // Bound to RuntimeValues.ActiveMarketId as read at call time, so the market
                // selected when this runs is the one written into the request.
                Message messageRequest = Packet.CreateRequestMessage(MessageType.LARGE_CUSTOMER_MANAGEMENT,
                    RuntimeValues.ActiveMarketId);

                DataRow dataRow = messageRequest.NewRow();
                // The operation type goes into tag "1" only when given. The member id and card
                // number below are written even when null or empty.
                if (!string.IsNullOrEmpty(operatType))
                {
                    dataRow.SetString("1", operatType);
                }
                // Member id and card number travel in a nested group holding one row, attached to
                // the body row under tag "2" rather than as plain fields.
                DataGroup mdg = new DataGroup();
                DataRow mdr = mdg.NewRow();
                mdr.SetString("1", memberId)
                    .SetString("2", bankCardNo)
                    ;
                dataRow.SetGroup("2", mdg);
                logger.Debug(messageRequest.ToString());
                return messageRequest;
            }

            /// <summary>
            /// 查询大户
            /// </summary>
            /// <param name="memberId"></param>
            /// <param name="bankCardNo"></param>
            /// <param name="bankCardName"></param>
            /// <param name="start">起始记录数</param>
            /// <param name="limit">每页显示记录数</param>
            /// <returns></returns>
            public static Message QueryLargeCustomer(string memberId, string bankCardNo, string bankCardName, int start, int limit)
            {
                Message messageRequest = Packet.CreateRequestMessage(MessageType.QUERY_LARGE_CUSTOMER,
                    RuntimeValues.ActiveMarketId);
                DataRow dataRow = messageRequest.NewRow();
                // Each filter is written only when non-empty, so null and an empty string both
                // mean no filter on that field.
                if (!string.IsNullOrEmpty(memberId))
                {
                    dataRow.SetString("1", memberId);
                }
                if (!string.IsNullOrEmpty(bankCardNo))
                {
                    dataRow.SetString("2", bankCardNo);
                }
                if (!string.IsNullOrEmpty(bankCardName))
                {
                    dataRow.SetString("3", bankCardName);
                }
                // Paging is always sent under tags 9000 and 9001, even when every filter is empty,
                // and the reply's paging is read back from the same Tag keys.
                dataRow.SetInt(Tag.START, start);
                dataRow.SetInt(Tag.LIMIT, limit);

                logger.Debug(messageRequest.ToString());
                return messageRequest;
            }

            /// <summary>
            /// 查询大户出入金流水
            /// </summary>
            /// <param name="memberId"></param>
            /// <param name="bankCardNo"></param>
            /// <param name="bankCardName"></param>
            /// <param name="inOutType"></param>
            /// <param name="startOpenDay"></param>
            /// <param name="endOpenDay"></param>
            /// <param name="status"></param>
            /// <param name="start"></param>
            /// <param name="limit"></param>
            /// <returns></returns>
            public static Message QueryLargeCustomerRecord(string memberId, string bankCardNo,
                string bankCardName, string inOutType, string startOpenDay, string endOpenDay,
                string status, int start, int limit)
            {
                Message messageRequest = Packet.CreateRequestMessage(MessageType.QUERY_LARGE_CUSTOMER_RECORD,
                    RuntimeValues.ActiveMarketId);
                DataRow dataRow = messageRequest.NewRow();
                // Same optional-filter rule as QueryLargeCustomer, extended to tags 4 to 7. The
                // two open-day bounds are separate fields, so either may be sent alone.
                if (!string.IsNullOrEmpty(memberId))
                {
                    dataRow.SetString("1", memberId);
                }
                if (!string.IsNullOrEmpty(bankCardNo))
                {
                    dataRow.SetString("2", bankCardNo);
                }
                if (!string.IsNullOrEmpty(bankCardName))
                {
                    dataRow.SetString("3", bankCardName);
                }
                if (!string.IsNullOrEmpty(inOutType))
                {
                    dataRow.SetString("4", inOutType);
                }
                if (!string.IsNullOrEmpty(startOpenDay))
                {
                    dataRow.SetString("5", startOpenDay);
                }
                if (!string.IsNullOrEmpty(endOpenDay))
                {
                    dataRow.SetString("6", endOpenDay);
                }
                if (!string.IsNullOrEmpty(status))
                {
                    dataRow.SetString("7", status);
                }
                // The paging tags are written after the filters and are never skipped.
                dataRow.SetInt(Tag.START, start);
                dataRow.SetInt(Tag.LIMIT, limit);

                logger.Debug(messageRequest.ToString());
                return messageRequest;
            }
        }

        /// <summary>
        /// 响应类
        /// </summary>
        public static class Response
        {
            /// <summary>
            /// 大户管理
            /// </summary>
            public class LargeCustomerManagement : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    ResponseData responseData = new ResponseData();
                    // An empty reply is not treated as an error: the caller receives a
                    // ResponseData whose Code and CodeMessage are both null.
                    if (message.Count > 0)
                    {
                        responseData.Code = message[0].GetString("1");
                        responseData.CodeMessage = message[0].GetString("2");
                    }
                    return responseData;
                }
            }

            /// <summary>
            /// 查询大户
            /// </summary>
            public class QueryLargeCustomer : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    // Only the first row is read, and the start, limit and total come straight
                    // from tags 9000 to 9002 of that row.
                    int start = message[0].GetInt(Tag.START);
                    int limit = message[0].GetInt(Tag.LIMIT);
                    int totalSize = message[0].GetInt(Tag.TOTAL_SIZE);
                    List<LargeCustomerInfo> result = new List<LargeCustomerInfo>();
                    // The items are the rows of the group under tag "1". A missing or empty group
                    // yields an empty page that still carries the paging numbers.
                    DataGroup dataGroup = message[0].GetGroup("1");
                    if (dataGroup != null && dataGroup.Count > 0)
                    {
                        for (int i = 0; i < dataGroup.Count; i++)
                        {
                            // Tags "4" and "5" are optional. When the indexer returns null, the
                            // property stays null rather than GetDate or GetLong being called.
                            // Tags "1" to "3" are read directly.
                            result.Add(new LargeCustomerInfo()
                            {
                                MemberID = dataGroup[i].GetString("1"),
                                BankCardNo = dataGroup[i].GetString("2"),
                                BankCardName = dataGroup[i].GetString("3"),
                                OperatorTime = dataGroup[i]["4"] == null ? null : (DateTime?)dataGroup[i].GetDate("4"),
                                Operator = dataGroup[i]["5"] == null ? null : (long?)dataGroup[i].GetLong("5"),

                            });
                        }
                    }
                    // For example, a reply with start 20, limit 10, total 35 and five group rows
                    // becomes a page of those five items that still reports 35 as the total.
                    return new PageResult<LargeCustomerInfo>(start,
                        limit, totalSize, result);
                }
            }

            /// <summary>
            /// 查询大户出入金流水
            /// </summary>
            public class QueryLargeCustomerRecord : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    int start = message[0].GetInt(Tag.START);
                    int limit = message[0].GetInt(Tag.LIMIT);
                    int totalSize = message[0].GetInt(Tag.TOTAL_SIZE);
                    List<LargeCustomerRecordInfo> result = new List<LargeCustomerRecordInfo>();
                    // Same layout as the QueryLargeCustomer reply, but each group row carries ten
                    // fields. Only transfer time (tag "8") gets a null check; amount (tag "4") is
                    // read directly as a long.
                    DataGroup dataGroup = message[0].GetGroup("1");
                    if (dataGroup != null && dataGroup.Count > 0)
                    {
                        for (int i = 0; i < dataGroup.Count; i++)
                        {
                            result.Add(new LargeCustomerRecordInfo()
                            {
                                OpenDay = dataGroup[i].GetString("1"),
                                MemberId = dataGroup[i].GetString("2"),
                                InOutType = dataGroup[i].GetString("3"),
                                Amount = dataGroup[i].GetLong("4"),
                                BankCardNo = dataGroup[i].GetString("5"),
                                BankCardName = dataGroup[i].GetString("6"),
                                Remark = dataGroup[i].GetString("7"),
                                TransferTime = dataGroup[i]["8"] == null ? null : (DateTime?)dataGroup[i].GetDate("8"),
                                Status = dataGroup[i].GetString("9"),
                                CurId = dataGroup[i].GetString("10"),

                            });
                        }
                    }
                    return new PageResult<LargeCustomerRecordInfo>(start,
                        limit, totalSize, result);
                }
            }
        }

    }
}
