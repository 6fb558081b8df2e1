/*
 * Builds the manual fund transfer request (message type 530) as a single row. The row holds the
 * transfer-out party, the transfer-in party, the currency, the amount, the item id and a remark.
 * The reply is handled by DefaultMessageConverter, which returns null whatever the server answers.
 */
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    /// <summary>
    /// 交易资金管理-转账-手动转式业务
    /// </summary>
    public class FundTransferManual
    {

        /// <summary>
        /// Message type code that Request.Create passes to Packet.CreateRequestMessage.
        /// </summary>
        public const string MESSAGE_TYPE = "530";

        public FundTransferManual()
        { }

        public static class Request{
            private static Logger logger = LoggerManager.GetLogger(typeof(FundTransferManual.Request));

            /// <summary>
            /// 转出方
            /// </summary>
            public const string TRANSFER_OUT = "1";

            /// <summary>
            /// 转入方
            /// </summary>
            public const string TRANSFER_IN = "2";

            /// <summary>
            /// 币种
            /// </summary>
            public const string CUR_ID = "3";

            /// <summary>
            /// 金额
            /// </summary>
            public const string AMOUNT = "4";

            /// <summary>
            /// 项目
            /// </summary>
            public const string ITEM_ID = "5";
            /// <summary>
            /// 备注
            /// </summary>
            public const string REMARK = "6";

            /// <summary>
            /// Amount and itemId are written as longs. Each value goes under the tag constant
            /// declared above, in one chained call on a single row.
            /// </summary>
            public static Message Create(string fout, string fin, string curId,long amount,long itemId,string remark)
            {
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow();
                row.SetString(TRANSFER_OUT, fout).SetString(TRANSFER_IN, fin).SetString(CUR_ID, curId).SetLong(AMOUNT, amount).SetLong(ITEM_ID, itemId).SetString(REMARK,remark);
                logger.Debug(message.ToString());
                return message;
            }
        }

        /// <summary>
        /// Adds no logic of its own. Converting a transfer reply yields null, so the response code
        /// is not exposed through this converter.
        /// </summary>
        public class Response : DefaultMessageConverter
        {
        }
    }
}
