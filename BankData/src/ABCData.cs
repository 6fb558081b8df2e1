/*
 * Builds the request messages for sign-on, sign-off, deposit and withdrawal, plus a request whose
 * summary says it fetches a market serial number. It also names the column keys used to read this
 * bank's replies. Each builder creates the message with JALRITIA.Net.Packet.CreateRequestMessage
 * and a type code from the constants below. It fills at most one data row, logs only the header,
 * and returns the message without sending it. The serial number is passed as requestId to the
 * other four builders and written to column 1, but nothing here enforces fetching it first.
 */
namespace BankData
{
    public partial class Data
    {
        public class ABCData
        {
            /// <summary>
            /// 获取市场流水号
            /// </summary>
            public const string GET_REQUEST_ID_MESSAGETYPE = "100";
            /// <summary>
            /// 签约
            /// </summary>
            public const string ABC_SIGN_MESSAGETYPE = "101";
            /// <summary>
            /// 解约
            /// </summary>
            public const string ABC_SIGNOFF_MESSAGETYPE = "102";
            /// <summary>
            /// 入金
            /// </summary>
            public const string ABC_FUNDIN_MESSAGETYPE = "103";
            /// <summary>
            /// 出金
            /// </summary>
            public const string ABC_FUNDOUT_MESSAGETYPE = "104";

            /// <summary>
            /// 创建获取流水号请求
            /// </summary>
            /// <param name="marketId">市场ID</param>
            /// <param name="operatorID">操作员ID</param>
            /// <returns>获取流水号请求</returns>
            public static JALRITIA.Net.Message CreateGetRequestID(string marketId, string operatorID)
            {
                // No data row is added, so the message type, market and operator in the header are
                // the whole request.
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(GET_REQUEST_ID_MESSAGETYPE, marketId, null, null, operatorID, null);
                logger.Debug("获取市场流水号请求包:" + message.Header.ToString());
                return message;
            }

            /// <summary>
            /// 创建签约请求
            /// </summary>
            /// <param name="marketId">市场ID</param>
            /// <param name="requestId">市场流水号</param>
            /// <param name="signInfo">签约信息</param>
            /// <param name="custName">客户名称</param>
            /// <param name="merchantName">商户名称</param>
            /// <param name="operatorID">操作员ID</param>
            /// <returns>签约请求</returns>
            public static JALRITIA.Net.Message SignOn(string marketId, string requestId, string signInfo, string custName, string merchantName, string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(ABC_SIGN_MESSAGETYPE, marketId, null, null, operatorID, null);
                // Columns 1 to 4 hold the serial number, signing info, customer name and merchant
                // name. SignOff reuses these four keys with the same meanings.
                message.NewRow().SetString("1", requestId).SetString("2", signInfo).SetString("3", custName).SetString("4", merchantName);
                logger.Debug("农行签约请求包:" + message.Header.ToString());
                return message;
            }

            /// <summary>
            /// Same row as SignOn with custId added as column 5, sent under type 102 instead of
            /// 101.
            /// </summary>
            public static JALRITIA.Net.Message SignOff(string marketId, string requestId, string signInfo, string custName, string merchantName, string custId, string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(ABC_SIGNOFF_MESSAGETYPE, marketId, null, null, operatorID, null);
                message.NewRow().SetString("1", requestId).SetString("2", signInfo).SetString("3", custName).SetString("4", merchantName).SetString("5", custId);
                logger.Debug("农行解约请求包:" + message.Header.ToString());
                return message;
            }

            public static JALRITIA.Net.Message FundIn(string marketId, string requestId, string signInfo, string custId, long num, string remark, string custName, string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(ABC_FUNDIN_MESSAGETYPE, marketId, null, null, operatorID, null);
                // Keys are set out of numeric order, but each value lands on its own key: 1
                // serial, 2 sign info, 3 amount as a long, 4 customer name, 5 customer id, 6
                // remark. Unlike the builders in the other classes, remark is written even when
                // null or empty.
                message.NewRow().SetString("1", requestId).SetString("2", signInfo).SetString("5", custId)
                                       .SetLong("3", num).SetString("6", remark).SetString("4", custName);
                logger.Debug("农行入金请求包:" + message.Header.ToString());
                return message;
            }

            /// <summary>
            /// The parameters come in a different order from FundIn, with custId before the amount
            /// and signInfo near the end. The row still uses the same six keys and meanings, so
            /// only the message type 104 tells it apart from a deposit.
            /// </summary>
            public static JALRITIA.Net.Message FundOut(string marketId, string requestId, string custId, long num, string remark, string custName, string signInfo, string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(ABC_FUNDOUT_MESSAGETYPE, marketId, null, null, operatorID, null);
                message.NewRow().SetString("1", requestId).SetString("5", custId)
                                                   .SetLong("3", num).SetString("4", custName).SetString("6", remark).SetString("2", signInfo);
                logger.Debug("农行出金请求包:" + message.Header.ToString());
                return message;
            }
            /// <summary>
            /// Column keys for reading reply rows. ABC_REQUEST_ID, ABC_OPERATE_CODE and
            /// ABC_FUND_INOUT all equal "1", so each can only be meaningful for a different reply,
            /// and the caller decides which one applies.
            /// </summary>
            public class Response
            {
                /// <summary>
                /// 市场流水号
                /// </summary>
                public const string ABC_REQUEST_ID = "1";
                /// <summary>
                /// 农行操作流水
                /// </summary>
                public const string ABC_OPERATE_CODE = "1";
                /// <summary>
                /// 客户编号
                /// </summary>
                public const string ABC_CUST_ID = "3";
                /// <summary>
                /// 农行操作流水
                /// </summary>
                public const string ABC_OPERATE_INFO = "2";
                /// <summary>
                /// 出入金后余额
                /// </summary>
                public const string ABC_FUND_INOUT = "1";
            }
        }
    }
}
