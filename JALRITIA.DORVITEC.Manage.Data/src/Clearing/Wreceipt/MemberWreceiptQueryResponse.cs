/*
 * Converts a member warehouse receipt query reply into a list of WreceiptInfo, one entry per data
 * row, or null when the reply is empty. Tags "1" to "5" are read in constructor order: two strings
 * for contract and member, then three quantity longs.
 */
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    /// <summary>
    /// 会员仓单查询
    /// </summary>
    public class MemberWreceiptQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(MemberWreceiptQueryResponse));
        public object Convert(Message message)
        {
            logger.Debug("会员仓单信息查询应答包:" + message.ToString());
            if (message.IsEmpty)    //如果查询结果信息包集合（组）为空说明该会员不存在仓单信息
                return null;
            var cnt = new List<WreceiptInfo>();
            foreach (DataRow row in message)
            {
                // As in the position reply, tag "1" holds the contract ID and "2" the member ID,
                // while the request built by MemberWreceiptQuery puts the member under "1".
                cnt.Add(new WreceiptInfo(row.GetString("1"), row.GetString("2"), row.GetLong("3"),
                         row.GetLong("4"), row.GetLong("5")));
            }
            return cnt;
        }

        /// <summary>
        /// Read-only after construction; all five values come straight from one reply row.
        /// </summary>
        public class WreceiptInfo
        {
            /// <summary>
            /// 合约代码
            /// </summary>
            public string ContractId { get; private set; }

            /// <summary>
            /// 会员编码
            /// </summary>
            public string MemberId { get; private set; }

            /// <summary>
            /// 可用仓单数量（手）
            /// </summary>
            public long AvailableQty { get; private set; }

            /// <summary>
            /// 持仓占用仓单数量（手）
            /// </summary>
            public long OccpQty { get; private set; }

            /// <summary>
            /// 仓单总数量（手）
            /// </summary>
            public long TotalQty { get; private set; }

            public WreceiptInfo(string contractId, string memberId, long availableQty, long occpQty, long totalQty)
            {
                ContractId = contractId;
                MemberId = memberId;
                AvailableQty = availableQty;
                OccpQty = occpQty;
                TotalQty = totalQty;
            }
        }
    }
}
