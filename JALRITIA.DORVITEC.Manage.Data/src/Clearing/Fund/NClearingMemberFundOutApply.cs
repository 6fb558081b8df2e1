/*
 * Builds the request message of type "545" for a clearing member's fund withdrawal application on
 * the currently active market. The static Request class holds the field keys as private constants.
 * Create sets them on a single body row, logs the message and returns it.
 */
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    /// <summary>
    /// 新的结算会员资金出金申请
    /// </summary>
    public class NClearingMemberFundOutApply
    {
        public const string MESSAGE_TYPE = "545";

        /// <summary>
        /// The logger is keyed to the nested Request type, so its entries are filed under that type
        /// rather than the outer class.
        /// </summary>
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(NClearingMemberFundOutApply.Request));

        /// <summary>
        /// 调用时的流水号、操作员代码、操作员认证信息，请使用通用设定，可以为null
        /// </summary>
        public static class Request
        {
            private const string MEMBER_ID = "2";
            private const string BANK_ID = "3";
            private const string TYPE = "4";//出金类型
            private const string FUND = "5";
            private const string CUR_ID = "6";
            private const string REMARK = "7";

            /// <summary>
            /// 创建请求报文
            /// </summary>
            public static Message Create(string memberId, string type, long fund, string curId, string remark)
            {
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow();
                // Each setter returns the row, which lets all five fields be set in one chain.
                row.SetString(MEMBER_ID, memberId)
                   .SetString(TYPE, type)//设置出金类型
                   .SetLong(FUND, fund)
                   .SetString(CUR_ID, curId)
                   .SetString(REMARK, remark);

                logger.Debug(message.ToString());

                return message;
            }
        }
    }
}
