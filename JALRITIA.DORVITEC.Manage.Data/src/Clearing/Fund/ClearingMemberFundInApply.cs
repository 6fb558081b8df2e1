using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    /// <summary>
    /// 申请出金，备兑仓有关 的 申请包
    /// </summary>
    public class ClearingMemberFundInApply
    {
        /// <summary>
        /// Message type for a member deposit/withdrawal request, including the covered-position
        /// case described below.
        /// </summary>
        public const string MESSAGE_TYPE = "539";
        /// <summary>
        /// 获取组装请求包的方法
        /// </summary>
        public static class Request
        {
            /// <summary>
            /// Tags "1" and "8" are not used here; BANK_ID is declared but never written.
            /// </summary>
            private const string MEMBER_ID = "2";
            private const string BANK_ID = "3";
            private const string TYPE = "4";
            private const string FUND = "5";
            private const string CUR_ID = "6";
            private const string REMARK = "7";
            private const string STYLE = "9";


            private static Logger logger = LoggerManager.GetLogger(typeof(Request));

            /// <summary>
            /// 方法：小单位的资金，计算中是int64类型，
            /// </summary>
            /// <param name="memberId">账户ul, 正常0-99999，备兑仓是T5开头，后4位是席位号</param>
            /// <param name="type">出入金标志(I-入金，J-入金取消,O-出金,P-出金取消)，string</param>
            /// <param name="fund">(资金)金额， int64</param>
            /// <param name="curId">资金币种, string</param>
            /// <param name="remark">台账备注, string</param>
            /// <param name="style">资金账户的类型， 1代表非备兑仓 2代表备兑仓。string</param>
            /// <returns></returns>
            public static Message Create(string memberId, string type, long fund, string curId, string remark, string style)
            {
                // The request goes to the currently active market, which is read when the message
                // is built.
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);

                // The fund is a long in the smallest currency unit, so the caller converts from
                // display amounts before calling.
                message.NewRow()
                    .SetString(MEMBER_ID, memberId).SetString(TYPE, type)
                    .SetLong(FUND, fund).SetString(CUR_ID, curId)
                    .SetString(REMARK, remark).SetString(STYLE, style);
                logger.Debug(message.ToString());
                return message;
            }
        }
    }
}
