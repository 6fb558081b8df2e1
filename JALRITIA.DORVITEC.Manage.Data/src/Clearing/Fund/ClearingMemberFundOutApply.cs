/*
 * Builds the request message of type 541, for the active market, that carries one member's fund
 * request. Create writes all six of its arguments into a single row under fixed tag strings. It
 * logs the message at debug level and returns it unsent. Sending the message is left to the
 * caller.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    public class ClearingMemberFundOutApply
    {
                    
        /// <summary>
        /// Passed to Packet.CreateRequestMessage as the message type of every request Create
        /// builds.
        /// </summary>
        public const string MESSAGE_TYPE = "541";

        public static class Request
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(Request));
            /// <summary>
            /// 交易会员代码
            /// </summary>
            private const string MEMBER_ID = "2";
            /// <summary>
            /// 银行行号
            /// </summary>
            private const string BANK_ID = "3";
            /// <summary>
            /// 款项类型        96:出金申请单 97:保证金调整申请单
            /// </summary>
            private const string TYPE = "4";
            /// <summary>
            /// 金额
            /// </summary>
            private const string FUND = "5";
            /// <summary>
            /// 币种
            /// </summary>
            private const string CUR_ID = "6";
            /// <summary>
            /// 备注
            /// </summary>
            private const string REMARK = "7";
            /// <summary>
            /// 客户类型 1-标准客户，2-大客户，3-做市商
            /// </summary>
            private const string STYLE = "9";
            public static Message Create( string  memberId,string type, long fund, string curId,string remark,string style)
            {
                // The market id comes from RuntimeValues.ActiveMarketId at call time, so the same
                // arguments target whichever market is active when Create runs.
                var message  = Packet.CreateRequestMessage(ClearingMemberFundOutApply.MESSAGE_TYPE, RuntimeValues.ActiveMarketId);

                // Each argument is written as given, with no null or empty check. The fund amount
                // goes under tag 5 as a long, and the other values go in as strings.
                message.NewRow()
                    .SetString(MEMBER_ID, memberId)
                    .SetString(TYPE, type)
                    .SetLong(FUND, fund)
                    .SetString(CUR_ID, curId)
                    .SetString(REMARK, remark)
                    .SetString(STYLE,style);

                logger.Debug(message.ToString());

                return message;
            }
        }
    }
}
