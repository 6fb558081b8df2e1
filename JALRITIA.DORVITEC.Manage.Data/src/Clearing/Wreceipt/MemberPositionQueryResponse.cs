/*
 * Converts a member position query reply into a list of PositionInfo, one per data row, and
 * returns null for a reply with no rows. Each row is read by tags "1" to "9" in the same order as
 * the PositionInfo constructor parameters, so adding a field means changing the tag list and the
 * constructor together. The whole reply is logged at debug level before parsing.
 */
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    /// <summary>
    /// 会员持仓查询
    /// </summary>
    public class MemberPositionQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(MemberPositionQueryResponse));
        public object Convert(Message message)
        {
            logger.Debug("会员持仓信息查询应答包:" + message.ToString());
            if (message.IsEmpty)    //如果查询结果信息包集合（组）为空说明该会员不存在持仓信息
                return null;
            var cnt = new List<PositionInfo>();
            foreach (DataRow row in message)
            {
                // Tag "1" is the contract ID and "2" the member ID. This is the reverse of the
                // request built by MemberPositionQuery, which puts the member under "1" and the
                // contract under "2". Tags "3" to "9" are read as longs in constructor order.
                cnt.Add(new PositionInfo(row.GetString("1"), row.GetString("2"), row.GetLong("3"),
                         row.GetLong("4"), row.GetLong("5"), row.GetLong("6"),
                         row.GetLong("7"), row.GetLong("8"), row.GetLong("9")));
            }
            return cnt;
        }

        /// <summary>
        /// Snapshot of one reply row: setters are private and only the constructor assigns them, so
        /// values cannot change after parsing.
        /// </summary>
        public class PositionInfo
        {
            /// <summary>
            /// 合约ID
            /// </summary>
            public string ContractId { get; private set; }

            /// <summary>
            /// 会员ID
            /// </summary>
            public string MemberId { get; private set; }

            /// <summary>
            /// 可用资金（元）
            /// </summary>
            public long AvailableFund { get; private set; }

            /// <summary>
            /// 资金保证金占用（元）
            /// </summary>
            public long DepositNum { get; private set; }

            /// <summary>
            /// 可用仓单数量（手）
            /// </summary>
            public long AvailableWreceipt { get; private set; }

            /// <summary>
            /// 资金占用成本（元）
            /// </summary>
            public long FundCost { get; private set; }

            /// <summary>
            /// 仓单占用成本（元）
            /// </summary>
            public long WreceiptCost { get; private set; }

            /// <summary>
            /// 资金持仓总量（元）
            /// </summary>
            public long FundTotal { get; private set; }

            /// <summary>
            /// 仓单持仓总量（手）
            /// </summary>
            public long WreceiptTotal { get; private set; }

            public PositionInfo(string contractId, string memberId, long availabeFund, long depositNum, long availabeWreceipt, long fundCost,
                 long wreceiptCost, long fundTotal, long wreceiptTotal)
            {
                ContractId = contractId;
                MemberId = memberId;
                AvailableFund = availabeFund;
                DepositNum = depositNum;
                AvailableWreceipt = availabeWreceipt;
                FundCost = fundCost;
                WreceiptCost = wreceiptCost;
                FundTotal = fundTotal;
                WreceiptTotal = wreceiptTotal;
            }
        }
    }
}
