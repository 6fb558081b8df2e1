/*
 * Requests a page of member account-opening messages (type 1308) and converts the reply into a
 * PageResult of MessageEnt. QueryRequest.SendMessage writes only start and limit into one row.
 * QueryConvert reads page counters and a nested record group from the first reply row. Each nested
 * class has its own logger, and both use keys 100 and 101 for paging.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class MemberMessage
    {
        /// <summary>
        /// Holds one record. Operator and OperatorTime are nullable because the converter leaves
        /// them null when the reply field is empty.
        /// </summary>
        public class MessageEnt
        {
            public string MemberId { get; set; }
            public string MemberName { get; set; }
            public Int64? Operator { get; set; }
            public DateTime? OperatorTime { get; set; }
        }

        /// <summary>
        /// 会员开户消息
        /// </summary>
        public static class QueryRequest
        {
            static Logger logger = LoggerManager.GetLogger(typeof(QueryRequest));

            /// <summary>
            /// 会员开户消息
            /// </summary>
            public const string MESSAGE_TYPE = "1308";
            /// <summary>
            /// Same key values as START and LIMIT in QueryConvert, which reads the paging back from
            /// the reply.
            /// </summary>
            public const string START = "100";
            public const string LIMIT = "101";

            public static Message SendMessage(int start, int limit)
            {
                // Type 1308 for the currently active market; only paging values are sent, with no
                // filter fields.
                Message msg = Packet.CreateRequestMessage(MESSAGE_TYPE, JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues.ActiveMarketId);
                DataRow dr = msg.NewRow();

                dr.SetInt(START, start);
                dr.SetInt(LIMIT, limit);

                logger.Debug("会员开户消息请求：" + msg.ToString());

                return msg;
            }
        }

        /// <summary>
        /// 会员开户消息
        /// </summary>
        public class QueryConvert : MessageConverter
        {
            static Logger logger = LoggerManager.GetLogger(typeof(QueryConvert));

            public const string START = "100";
            public const string LIMIT = "101";
            /// <summary>
            /// LIST and MEMBER_ID share key 1 but apply at different levels: LIST on the outer
            /// reply row, MEMBER_ID on each nested row.
            /// </summary>
            public const string TOTAL_SIZE = "102";
            public const string LIST = "1";

            public const string MEMBER_ID = "1";
            public const string MEMBER_NAME = "2";
            public const string OPERATOR_TIME = "3";
            public const string OPERATOR = "4";

            /// <summary>
            /// Explicit interface implementation, so Convert is reachable only through a
            /// MessageConverter reference. The header response code is not read here; only the
            /// presence of rows and nested records decides the result.
            /// </summary>
            object JALRITIA.DORVITEC.Manage.Data.MessageConverter.Convert(Message message)
            {
                logger.Debug("会员开户消息响应：" + message.ToString());
                if (message.Count > 0)
                {
                    // Only the first row is read, and any further rows are ignored.
                    DataRow dr = message[0];
                    DataGroup dg = dr.GetGroup(LIST);
                    // A missing or empty group returns null rather than an empty page.
                    if (dg != null && dg.Count > 0)
                    {
                        int pageIndex = dr.GetInt(START);
                        int pageSize = dr.GetInt(LIMIT);
                        int PageTotal = dr.GetInt(TOTAL_SIZE);

                        List<MessageEnt> rolls = new List<MessageEnt>(dg.Count);
                        foreach (DataRow child in dg)
                        {
                            MessageEnt d = new MessageEnt();

                            d.MemberId = child.GetString(MEMBER_ID);
                            d.MemberName = child.GetString(MEMBER_NAME);
                            // Operator is parsed only when its text is non-empty; otherwise it
                            // stays null instead of taking a default number. OperatorTime follows
                            // the same rule.
                            if (!string.IsNullOrEmpty(child.GetString(OPERATOR)))
                            {
                                d.Operator = child.GetLong(OPERATOR);
                            }
                            if (!string.IsNullOrEmpty(child.GetString(OPERATOR_TIME)))
                            {
                                d.OperatorTime = child.GetDate(OPERATOR_TIME);
                            }

                            rolls.Add(d);
                        }

                        // Example: start 0, limit 10 and total 35 with 10 children gives
                        // PageResult(0, 10, 35, 10 entries).
                        return new PageResult<MessageEnt>(pageIndex, pageSize, PageTotal, rolls);
                    }
                }
                return null;
            }
        }
    }
}
