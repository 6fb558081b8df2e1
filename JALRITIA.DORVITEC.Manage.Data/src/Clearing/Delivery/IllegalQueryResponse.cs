/*
 * Turns a response message into a page of violation records. Only the first element of the message
 * is read. Its group "4" supplies one row per record, and each row is mapped in order into an
 * IllegalInfo. Its fields "2", "3" and "1" are then passed with that list to PageResult. An empty
 * message yields null, and an empty group yields a page whose list is null rather than empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    public class IllegalQueryResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(IllegalQueryResponse));

        /// <summary>
        /// Returns the page as object, so callers cast it to PageResult&lt;IllegalInfo&gt;. The
        /// result is null for an empty message.
        /// </summary>
        public object Convert(Message message)
        {
            // Logs the whole message before any check, so empty replies are recorded too.
            logger.Debug(message.ToString());

            List<IllegalInfo> dataList = null;
            PageResult<IllegalInfo> result = null;

            // Returning here means message[0] is only read when the message has content.
            if (message.IsEmpty)
            {
                return null;
            }

            DataGroup illegalInfoDataGroup = message[0].GetGroup("4");
            // When the group has no rows, dataList stays null, and the page carries that null
            // rather than an empty list.
            if (!illegalInfoDataGroup.IsEmpty)
            {
                dataList = new List<IllegalInfo>();
                foreach (DataRow row in illegalInfoDataGroup)
                {
                    // Arguments are positional: fields "1" to "11", then "98" and "99", must line
                    // up with the constructor's parameter order. Several neighbouring parameters
                    // share a type, so a swap would compile and silently move values between
                    // properties. Field "99" is tested for null first, so a missing time becomes a
                    // null OperatorTime instead of going through GetDate.
                    dataList.Add(new IllegalInfo(
                        row.GetLong("1"),//违规记录ID
                        row.GetString("2"),
                        row.GetString("3"),
                        row.GetString("4"),
                        row.GetString("5"),
                        row.GetLong("6"),
                        row.GetLong("7"),
                        row.GetLong("8"),
                        row.GetString("9"),
                        row.GetString("10"),
                        row.GetString("11"),
                        row.GetLong("98"),
                        row["99"] == null ? (DateTime?)null : row.GetDate("99")
                    ));
                }
            }

            // The page is built even when dataList is null. Its three counts come from the first
            // element, in argument order "2", "3", "1".
            result = new PageResult<IllegalInfo>(message[0].GetInt("2"), message[0].GetInt("3"), message[0].GetInt("1"), dataList);

            return result;
        }

        /// <summary>
        /// Read-only record: every property has a private setter and is assigned once, in the
        /// constructor.
        /// </summary>
        public class IllegalInfo
        {
            /// <summary>
            /// 违规记录ID
            /// </summary>
            public long MatchId
            {
                get;
                private set;
            }
            /// <summary>
            /// 对手用户代码
            /// </summary>
            public string OppId
            {
                get;
                private set;
            }
            /// <summary>
            /// 对手用户名称
            /// </summary>
            public string OppName
            {
                get;
                private set;
            }
            /// <summary>
            /// 交易商会员编号
            /// </summary>
            public string Id
            {
                get;
                private set;
            }
            /// <summary>
            /// 交易商会员名称
            /// </summary>
            public string Name
            {
                get;
                private set;
            }
            /// <summary>
            /// 行权价格/操作价格
            /// </summary>
            public long Price
            {
                get;
                private set;
            }
            /// <summary>
            /// 操作手数
            /// </summary>
            public long Qty
            {
                get;
                private set;
            }
            /// <summary>
            /// 操作金额
            /// </summary>
            public long Amount
            {
                get;
                private set;
            }
            /// <summary>
            /// 违规原因
            /// </summary>
            public string Cause
            {
                get;
                private set;
            }
            /// <summary>
            /// 调整备注
            /// </summary>
            public string Remark
            {
                get;
                private set;
            }
            /// <summary>
            /// 状态
            /// </summary>
            public string Status
            {
                get;
                private set;
            }
            /// <summary>
            /// 操作人
            /// </summary>
            public long OperatorId
            {
                get;
                private set;
            }
            /// <summary>
            /// 操作时间
            /// </summary>
            public DateTime? OperatorTime
            {
                get;
                private set;
            }

            /// <summary>
            /// Copies each argument to the property in the same position, with no checks. Among the
            /// value types, only operatorTime may be null.
            /// </summary>
            public IllegalInfo(long matchId, string oppId, string oppName, string id, string name, long price, long qty,
                long amount, string cause, string remark, string status, long operatorId, DateTime? operatorTime)
            {
                MatchId = matchId;
                OppId = oppId;
                OppName = oppName;
                Id = id;
                Name = name;
                Price = price;
                Qty = qty;
                Amount = amount;
                Cause = cause;
                Remark = remark;
                Status = status;
                OperatorId = operatorId;
                OperatorTime = operatorTime;
            }
        }
    }
}
