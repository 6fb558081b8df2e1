/*
 * Turns the reply to a freeze/unfreeze log query into a paged result, and handles the reply to a
 * freeze/unfreeze operation by only logging it. The log converter reads paging numbers and two
 * long totals from the message's first row. It turns each row of that first row's group "4" into a
 * FrozenUnPositionLogInfo. Both converters write the raw message to the debug log first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;

using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Utils;
using JALRITIA.DORVITEC.Manage.Data;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Freeze
{
    public class FrozenUnPositionLogResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(FrozenUnPositionLogResponse));

        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // An empty reply yields null, so callers must check for null before using the page
            // result.
            if (message.IsEmpty)
            {
                return null;
            }

            PageResultSum<FrozenUnPositionLogInfo,long,long> result = null;
            DataGroup group = null;
            List<FrozenUnPositionLogInfo> list = null;

            group = message[0].GetGroup("4");
            // Without group "4" the list stays null, yet a PageResultSum is still built from that
            // null list and the paging and totals of row 0.
            if (group != null)
            {
                list = new List<FrozenUnPositionLogInfo>();

                // group就是一个循环体
                foreach (DataRow row in group)
                {
                    // Key "99" may hold no value; its date is only read when present, otherwise
                    // Time is null.
                    list.Add(new FrozenUnPositionLogInfo(row.GetString("1"), row.GetString("2"), row.GetString("3"), row.GetBool("4"), row.GetLong("5"), row.GetString("6"),
                        row.GetString("7"), row.GetLong("98"), row["99"] != null ? row.GetDate("99") : (DateTime?)null, row.GetBool("8")));
                }
            }

            // message[0] 报文第一行数据
            result = new PageResultSum<FrozenUnPositionLogInfo, long, long>(message[0].GetInt("2"), message[0].GetInt("3"), message[0].GetInt("1"), list,
                message[0].GetLong("5"), message[0].GetLong("6"));

            return result;
        }


        /// <summary>
        /// Immutable log entry; each property has a private setter and is set once by the
        /// constructor.
        /// </summary>
        public class FrozenUnPositionLogInfo
        {
            
            public string ContractId { get; private set; }
            public string MemberId { get; private set; }
            public string MemberName { get; private set; }
            public bool BuySell { get; private set; }
            public long FrozenQty { get; private set; }
            public string DetailSeq { get;private set;}
            public string Remark { get; private set; }
            /// <summary>
            /// Read from key "98" as a long.
            /// </summary>
            public long OperatorId { get; private set; }
            public DateTime? Time { get; private set; }
            /// <summary>
            /// Filled from key "8" of the row.
            /// </summary>
            public bool IsSucess { get; private set; }

            
            public FrozenUnPositionLogInfo(string contractId, string memberId, string memberName, bool buySell,long frozenQty, string seq,
                string remark,long operatorId,DateTime? time,bool isSucess)
            {
                ContractId = contractId;
                MemberId = memberId;
                MemberName = memberName;
                BuySell = buySell;
                FrozenQty = frozenQty;
                DetailSeq = seq;
                Remark = remark;
                OperatorId = operatorId;
                Time = time;
                IsSucess = isSucess;
            }
           
        }
    
    }

    //发送冻结报文的响应
    public class FrozenUnPositionResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(FrozenUnPositionResponse));

        /// <summary>
        /// Returns null for every reply, so nothing about the operation's outcome is passed back
        /// beyond the debug log.
        /// </summary>
        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());
            return null;
        }
    }
}
