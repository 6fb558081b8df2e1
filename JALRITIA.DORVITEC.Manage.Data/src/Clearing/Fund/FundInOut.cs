/*
 * Builds the outgoing request messages, and parses their replies, for two workflows. The first is
 * a sign-on and sign-off exchange that carries member, bank account and certificate details. The
 * second is a paged query and an approval of fund in/out records. Each Request method creates a
 * message of a fixed type for RuntimeValues.ActiveMarketId through Packet.CreateRequestMessage,
 * fills one row with tagged fields and returns it unsent. The matching Response class implements
 * MessageConverter and turns the reply into a CheckResponse, a PageResult or the header response
 * code, and each outer class keeps one static logger that all its nested builders and converters
 * write to.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    #region CITICSign
    /// <summary>
    /// 中信签约
    /// </summary>
    public class CITICSign
    {
        /// <summary>
        /// Static and shared by every nested builder and converter, so all their debug output
        /// appears under the outer type.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(CITICSign));

        /// <summary>
        /// 中信签署,签退返回
        /// </summary>
        public class CheckResponse
        {
            /// <summary>
            /// 返回码
            /// </summary>
            public string Code { get; set; }
            /// <summary>
            /// 返回码说明
            /// </summary>
            public string CodeMessage { get; set; }
        }

        /// <summary>
        /// 中信签约请求
        /// </summary>
        public static class Request
        {
            /// <summary>
            /// 中信签约
            /// </summary>
            /// <returns></returns>
            public static Message SignOn(string memberId, string bankAccount, string openBankName, string certType, string certNo, string proxyName, string proxyCertType, string proxyCertNo, string password)
            {
                // The active market ID is evaluated at this call, so the request targets the
                // market that is active when the message is built.
                Message message = Packet.CreateRequestMessage(MessageType.SIGN_ON, RuntimeValues.ActiveMarketId, null, null, null, null);
                // Only this one row is created, and it is not added to the message separately, so
                // the fields set on it below are what the returned message carries. Each parameter
                // maps to one fixed tag, 1 through 9 in parameter order.
                DataRow item = message.NewRow();
                // A null or empty argument is skipped, so its tag is absent from the row rather
                // than sent as an empty string; for example, a call with no proxy leaves tags 6, 7
                // and 8 unset. No combination of absent values is rejected.
                if (!string.IsNullOrEmpty(memberId))
                {
                    item.SetString("1", memberId);
                }
                if (!string.IsNullOrEmpty(bankAccount))
                {
                    item.SetString("2", bankAccount);
                }
                if (!string.IsNullOrEmpty(openBankName))
                {
                    item.SetString("3", openBankName);
                }
                if (!string.IsNullOrEmpty(certType))
                {
                    item.SetString("4", certType);
                }
                if (!string.IsNullOrEmpty(certNo))
                {
                    item.SetString("5", certNo);
                }
                if (!string.IsNullOrEmpty(proxyName))
                {
                    item.SetString("6", proxyName);
                }
                if (!string.IsNullOrEmpty(proxyCertType))
                {
                    item.SetString("7", proxyCertType);
                }
                if (!string.IsNullOrEmpty(proxyCertNo))
                {
                    item.SetString("8", proxyCertNo);
                }
                if (!string.IsNullOrEmpty(password))
                {
                    item.SetString("9", password);
                }
                // Only a fixed text is logged here, unlike SignOff, which logs message.ToString(),
                // so the field values, the password included, are not written to the debug log.
                logger.Debug("中信签约请求已生成");
                return message;
            }
            
            /// <summary>
            /// 中信签退
            /// </summary>
            /// <param name="memberId">会员ID</param>
            /// <returns></returns>
            public static Message SignOff(string memberId)
            {
                // Same pattern as SignOn with a single field: a null or empty memberId produces a
                // message whose only row has no fields.
                Message message = Packet.CreateRequestMessage(MessageType.SIGN_OFF, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow item = message.NewRow();
                if (!string.IsNullOrEmpty(memberId))
                {
                    item.SetString("1", memberId);
                }
                logger.Debug(message.ToString());
                return message;
            }
        }

        /// <summary>
        /// 中信签约返回
        /// </summary>
        public static class Response
        {
            /// <summary>
            /// 中信签署
            /// </summary>
            public class SignOn : MessageConverter
            {
                /// <summary>
                /// 将返回消息转换为对象
                /// </summary>
                /// <param name="message">返回消息</param>
                /// <returns></returns>
                public object Convert(JALRITIA.Net.Message message)
                {
                    logger.Debug(message.ToString());
                    CheckResponse response = new CheckResponse();
                    // Only the first row is read. An empty reply yields a CheckResponse whose Code
                    // and CodeMessage are both null, so a null Code means the reply had no rows.
                    if (message.Count > 0)
                    {
                        // Both values are read as strings from tags 1 and 2 of row 0; any further
                        // rows are ignored.
                        response.Code = message[0].GetString("1");
                        response.CodeMessage = message[0].GetString("2");
                    }

                    return response;
                }
            }

            /// <summary>
            /// 中信签退
            /// </summary>
            public class SignOff : MessageConverter
            {
                /// <summary>
                /// 将返回消息转换为对象
                /// </summary>
                /// <param name="message">返回消息</param>
                /// <returns></returns>
                public object Convert(JALRITIA.Net.Message message)
                {
                    logger.Debug(message.ToString());
                    CheckResponse response = new CheckResponse();
                    // Parsing is identical to SignOn.Convert and returns the same CheckResponse
                    // shape, so a change to the reply layout has to be made in both converters.
                    if (message.Count > 0)
                    {
                        response.Code = message[0].GetString("1");
                        response.CodeMessage = message[0].GetString("2");
                    }

                    return response;
                }
            }
        }


        /// <summary>
        /// 报文类型
        /// </summary>
        public static class MessageType
        {
            /// <summary>
            /// 中信签约
            /// </summary>
            public const string SIGN_ON = "568";
            /// <summary>
            /// 中信签退
            /// </summary>
            public const string SIGN_OFF = "569";
        }
    }
    #endregion

    /// <summary>
    /// 平安银行资金出入金
    /// </summary>
    public class PFFundInOut
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(PFFundInOut));

        /// <summary>
        /// 平安银行出入金信息
        /// </summary>
        public class PFFundInOutInfo
        {
            /// <summary>
            /// ID
            /// </summary>
            public long Id { get; set; }
            /// <summary>
            /// 会员编号
            /// </summary>
            public string MemberId { get; set; }
            /// <summary>
            /// 会员名称
            /// </summary>
            public string MemberName { get; set; }
            /// <summary>
            /// 金额
            /// </summary>
            public long Amount { get; set; }
            /// <summary>
            /// 状态
            /// </summary>
            public string State { get; set; }
            /// <summary>
            /// 操作员
            /// </summary>
            public long? Operator { get; set; }
            /// <summary>
            /// 操作时间
            /// </summary>
            public DateTime? OperateTime { get; set; }
            /// <summary>
            /// 审核员
            /// </summary>
            public long? CheckOperator { get; set; }
            /// <summary>
            /// 审核时间
            /// </summary>
            public DateTime? CheckTime { get; set; }
        }

        /// <summary>
        /// 平安银行资金出入金请求
        /// </summary>
        public static class Request
        {
            /// <summary>
            /// 查询
            /// </summary>
            public static Message Query(string memberId, string memberName, string state, DateTime? timeStart, DateTime? timeEnd, int start, int limit)
            {
                // Builds one row of filters: the three text filters and both date bounds are added
                // only when given, while the paging values are always written.
                Message message = Packet.CreateRequestMessage(MessageType.Query, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow item = message.NewRow();
                if (!string.IsNullOrEmpty(memberId))
                {
                    item.SetString("1", memberId);
                }
                if (!string.IsNullOrEmpty(memberName))
                {
                    item.SetString("2", memberName);
                }
                if (!string.IsNullOrEmpty(state))
                {
                    item.SetString("3", state);
                }
                // Either date bound can be sent alone; with neither, tags 4 and 5 are absent from
                // the row.
                if(timeStart.HasValue)
                {
                    item.SetDate("4", timeStart.Value);
                }
                if(timeEnd.HasValue)
                {
                    item.SetDate("5", timeEnd.Value);
                }
                // start and limit are written unconditionally, so 0 is sent as a value rather than
                // left out.
                item.SetInt("6", start);
                item.SetInt("7", limit);
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 审核
            /// </summary>
            public static Message Check(long id, string state)
            {
                Message message = Packet.CreateRequestMessage(MessageType.Check, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow item = message.NewRow();
                // Both fields are always set; unlike Query, there is no emptiness check on state
                // here.
                item.SetLong("1", id);
                item.SetString("2", state);
                logger.Debug(message.ToString());
                return message;
            }
        }

        /// <summary>
        /// 返回
        /// </summary>
        public static class Response
        {
            /// <summary>
            /// 查询
            /// </summary>
            public class QueryResponse : MessageConverter
            {
                public object Convert(JALRITIA.Net.Message message)
                {
                    logger.Debug(message.ToString());

                    // The three paging values stay 0 and transList stays null unless the reply has
                    // at least one row, so an empty reply produces a PageResult built from 0, 0, 0
                    // and null.
                    int totalCount = 0;
                    int pageSize = 0;
                    int curPageIndex = 0;
                    List<PFFundInOutInfo> transList = null;

                    foreach (DataRow header in message)
                    {
                        // Every value is taken from row 0: the paging totals from tags 10, 11 and
                        // 12, and the record list from group 13.
                        totalCount = message[0].GetInt("10");
                        pageSize = message[0].GetInt("11");
                        curPageIndex = message[0].GetInt("12");
                        DataGroup group = message[0].GetGroup("13");
                        // An absent or empty group leaves transList null rather than empty, so a
                        // consumer of the PageResult has to allow a null list even when totalCount
                        // is nonzero.
                        if (group != null && group.Count > 0)
                        {
                            transList = new List<PFFundInOutInfo>();
                            for (int i = 0; i < group.Count; i++)
                            {
                                // Id, MemberId, MemberName, Amount and State are read
                                // unconditionally. The four audit fields check the raw value first
                                // and become null when their tag is absent. Tag 7 feeds Operator
                                // and tag 6 feeds OperateTime, so the tag order differs from the
                                // property order.
                                transList.Add(new PFFundInOutInfo()
                                {
                                    Id = group[i].GetLong("1"),
                                    MemberId = group[i].GetString("2"),
                                    MemberName = group[i].GetString("3"),
                                    Amount = group[i].GetLong("4"),
                                    State = group[i].GetString("5"),
                                    Operator = (group[i]["7"]) != null ? new long?(group[i].GetLong("7")) : null,
                                    OperateTime = (group[i]["6"]) != null ? new DateTime?(group[i].GetDate("6")) : null,
                                    CheckOperator = (group[i]["8"]) != null ? new long?(group[i].GetLong("8")) : null,
                                    CheckTime = (group[i]["9"]) != null ? new Nullable<System.DateTime>(group[i].GetDate("9")) : null
                                });
                            }
                        }
                    }
                    return new PageResult<PFFundInOutInfo>(totalCount, pageSize, curPageIndex, transList);
                }
            }

            /// <summary>
            /// 审核
            /// </summary>
            public class CheckResponse : MessageConverter
            {
                public object Convert(JALRITIA.Net.Message message)
                {
                    logger.Debug(message.ToString());
                    // The rows are ignored and only the header response code is returned, as a
                    // boxed int; 0 is the value the other converters in these files treat as
                    // success.
                    return message.Header.GetInt(DataTag.ResponseCode);
                }
            }
        }

        /// <summary>
        /// 类型
        /// </summary>
        public static class MessageType
        {
            /// <summary>
            /// 查询
            /// </summary>
            public const string Query = "1701";
            /// <summary>
            /// 审核
            /// </summary>
            public const string Check = "1702";
        }
    }
}
