/*
 * Builds outgoing request messages and reads their replies for two operations: one keyed "876"
 * that carries match, party, price, quantity and amount data, and one keyed "612" that filters by
 * member, contract and a low/high number range. Each static builder creates a message for the
 * active market, fills a single row, logs it at debug level and returns it to the caller. The
 * "876" converter only logs the reply and yields null. The "612" converter turns each reply row
 * into an ApplyInfo and splits the rows into two lists by a boolean field.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    public class IllegalRequest
    {
        private static readonly Logger logger = LoggerManager.GetLogger(typeof(IllegalRequest));

        /// <summary>
        /// Fields 1 to 6 are always written. Cause and remark go into fields 7 and 8 only when they
        /// are non-empty, so a null or "" value leaves the field unset rather than blank.
        /// </summary>
        public static Message IllegalProcess(long matchId, string oppId, string id, long price, long qty, long amount, string cause, string remark)
        {
            Message message = Packet.CreateRequestMessage("876", RuntimeValues.ActiveMarketId);

            // All values go on the one row obtained from NewRow; the row is filled in place and
            // never passed back to the message afterwards.
            var row = message.NewRow();
            row.SetLong("1", matchId).SetString("2", oppId).SetString("3", id).SetLong("4", price)
                .SetLong("5", qty).SetLong("6", amount);
            if (!string.IsNullOrEmpty(cause))
            {
                row.SetString("7", cause);
            }
            if (!string.IsNullOrEmpty(remark))
            {
                row.SetString("8", remark);
            }

            logger.Debug("违约处理请求包:" + message.ToString());
                
            return message;
        }        
    }

    public class IllegalResponse : MessageConverter
    {
        private static readonly Logger logger = LoggerManager.GetLogger(typeof(IllegalResponse));
        /// <summary>
        /// Logs the reply and returns null whatever the reply holds, so callers get no parsed
        /// result from this converter.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug("违约处理应答包:" + message.ToString());
            return null;
        }
    }
    
    /// <summary>
    /// 交收申请查询
    /// </summary>
    public class ApplyQueryRequest
    {
        private static readonly Logger logger = LoggerManager.GetLogger(typeof(ApplyQueryRequest));

        /// <summary>
        /// Every filter is optional: a null bound or a null/empty string skips its field, so a call
        /// with all nulls yields one row with no fields set. The bounds go to fields 4 and 5;
        /// member id, name and contract id go to fields 1, 2 and 3.
        /// </summary>
        public static Message ApplyQuery(string memberId, string memberName, string contractId, long? numLow, long? numHigh)
        {
            // 创建消息
            Message message = Packet.CreateRequestMessage("612", RuntimeValues.ActiveMarketId);

            DataRow row = message.NewRow();
            if (numLow != null)
            {
                row.SetLong("4", (long)numLow);
            }
            if (numHigh != null)
            {
                row.SetLong("5", (long)numHigh);
            }
            if (!string.IsNullOrEmpty(memberId))
            {
                row.SetString("1", memberId);
            }
            if (!string.IsNullOrEmpty(memberName))
            {
                row.SetString("2", memberName);
            }
            if (!string.IsNullOrEmpty(contractId))
            {
                row.SetString("3", contractId);
            }
            logger.Debug("交收申请查询请求包" + message.ToString());
            return message;
        }
    }

    public class ApplyQueryResponse : MessageConverter
    {
        private static readonly Logger logger = LoggerManager.GetLogger(typeof(ApplyQueryResponse));


        /// <summary>
        /// An empty reply gives null; otherwise the result is an object[] of two lists, so callers
        /// must check for null before indexing. Rows where boolean field 5 is true go to the first
        /// list and all other rows to the second, and each list keeps row order.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug("交收申请查询应答包" + message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }

            List<ApplyInfo> pendingInfos = null;
            List<ApplyInfo> handledInfos = null;

            pendingInfos = new List<ApplyInfo>();
            handledInfos = new List<ApplyInfo>();

            foreach (DataRow row in message)
            {
                if (row.GetBool("5"))
                {
                    // Fields map in constructor order: 1 to ContractId, 2 to MemberId, 3 to
                    // MemberName, 4 to ApplyNum, 6 to Status, 7 to Remark and 98 to Operator.
                    // Field 99 is read as a date only when the row holds a value for it; otherwise
                    // OperatorTime is null.
                    pendingInfos.Add(new ApplyInfo(row.GetString("1"), 
                                                   row.GetString("2"), 
                                                   row.GetString("3"), 
                                                   row.GetLong("4"),
                                                   row.GetString("6"), 
                                                   row.GetString("7"), 
                                                   row.GetLong("98"),
                                                   row["99"] != null ? row.GetDate("99") : (DateTime?)null));
                }
                else
                {
                    handledInfos.Add(new ApplyInfo(row.GetString("1"),
                                                   row.GetString("2"), 
                                                   row.GetString("3"),
                                                   row.GetLong("4"),
                                                   row.GetString("6"), 
                                                   row.GetString("7"),
                                                   row.GetLong("98"),
                                                   row["99"] != null ? row.GetDate("99") : (DateTime?)null));
                }
            }
            return new object[] { pendingInfos, handledInfos };
        }

        /// <summary>
        /// Each instance holds one reply row; all properties have private setters and are assigned
        /// only in the constructor.
        /// </summary>
        public class ApplyInfo : IComparable<ApplyInfo>
        {
            
            public string ContractId
            {
                get;
                private set;
            }
             /// <summary>
            /// 申请人ID
            /// </summary>
            public string MemberId
            {
                get;
                private set;
            }
            /// <summary>
            /// 申请人名称
            /// </summary>
            public string MemberName
            {
                get;
                private set;
            }
            /// <summary>
            /// 申请数量
            /// </summary>
            public long ApplyNum
            {
                get;
                private set;
            }
            /// <summary>
            /// 申请状态
            /// </summary>
            public string Status
            {
                get;
                private set;
            }
            /// <summary>
            /// 备注
            /// </summary>
            public string Remark
            {
                get;
                private set;
            }
            /// <summary>
            /// 操作人
            /// </summary>
            public long Operator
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

            public ApplyInfo(string contractId, string memberId, string name, long num, string status, string remark, long operatorId, DateTime? time)
            {
                this.ContractId = contractId;
                this.MemberId = memberId;
                this.MemberName = name;
                this.ApplyNum = num;
                this.Status = status;
                this.Remark = remark;
                this.Operator = operatorId;
                this.OperatorTime = time;

            }

            /// <summary>
            /// The comparison runs from the argument to this instance, so sorting puts ContractId
            /// in descending order. For example, with "A" and "B", comparing "A" to "B" evaluates
            /// "B".CompareTo("A"), which is positive, so "A" sorts after "B". A null argument, or a
            /// null ContractId on the argument, throws NullReferenceException.
            /// </summary>
            public int CompareTo(ApplyInfo info)
            {
                return info.ContractId.CompareTo(this.ContractId);
            }

        }

    }
}
