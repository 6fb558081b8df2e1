/*
 * Turns a member fund query reply into a list of FundInfo records, one per data row, or null when
 * the reply holds no rows. Convert logs the whole reply first, then reads row tags "1" to "4" in
 * the order of the FundInfo constructor parameters, so the tag order and the parameter order must
 * change together.
 */
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    /// <summary>
    /// 服务端返回
    /// </summary>
    public class MemberFundQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(MemberFundQueryResponse));
        public object Convert(Message message)
        {
            logger.Debug("会员资金信息查询应答包:" + message.ToString());
            if (message.IsEmpty)    //如果查询结果信息包集合（组）为空说明该会员不存在资金信息
                return null;
            var cnt = new List<FundInfo>();
            foreach (DataRow row in message)
            {
                // Tag "1" is the member ID, "2" AvailableFund, "3" PositionOccp and "4" Balance;
                // all three amounts are longs, so swapping tags here would mislabel values without
                // any error.
                cnt.Add(new FundInfo(row.GetString("1"), row.GetLong("2"), row.GetLong("3"), row.GetLong("4")));
            }
            return cnt;
        }

        /// <summary>
        /// Read-only after construction: setters are private and only the constructor assigns them.
        /// </summary>
        public class FundInfo
        {
            public string MemberId { get; private set; }
            /// <summary>
            /// 可用资金（元）
            /// </summary>
            public long AvailableFund { get; private set; }

            /// <summary>
            /// 持仓占用资金（元）
            /// </summary>
            public long PositionOccp { get; private set; }

            /// <summary>
            /// 资金余额（元）
            /// </summary>
            public long Balance { get; private set; }

            public FundInfo(string memberId, long fund, long occp, long balance)
            {
                MemberId = memberId;
                AvailableFund = fund;
                PositionOccp = occp;
                Balance = balance;
            }
        }
    }
}
