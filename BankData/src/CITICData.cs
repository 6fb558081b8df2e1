/*
 * Builds the request messages for sign-on, sign-off, balance query, deposit and withdrawal under
 * the type-code constants at the top of the class. It also lists the column keys for reading the
 * replies. The row layout differs by operation: the password sits in column 6 on sign-on, 4 on
 * sign-off and query, and 5 on withdrawal. The remark moves between columns 21, 8 and 7. Response
 * holds only keys; no reply is parsed in this class.
 */
using JALRITIA.Net;

namespace BankData
{
    public partial class Data
    {
        public class CITICData
        {
            /// <summary>
            /// 签约
            /// </summary>
            public const string CITIC_SIGN_ON_MESSAGETYPE = "121";
            /// <summary>
            /// 解约
            /// </summary>
            public const string CITIC_SIGN_OFF_MESSAGETYPE = "122";
            /// <summary>
            /// 查询余额
            /// </summary>
            public const string CITIC_FUND_QUERY_MESSAGETYPE = "123";
            /// <summary>
            /// 入金
            /// </summary>
            public const string CITIC_FUND_IN_MESSAGETYPE = "124";
            /// <summary>
            /// 出金
            /// </summary>
            public const string CITIC_FUND_OUT_MESSAGETYPE = "125";

            public static Message SignOn(string marketId, string operatorID, string password, string remark)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(CITIC_SIGN_ON_MESSAGETYPE, marketId, null, null, operatorID, null);
                DataRow Row1 = message.NewRow();
                // The password is always written to column 6. The remark goes to column 21 only
                // when non-empty.
                Row1.SetString("6", password);
                if (!string.IsNullOrEmpty(remark))
                {
                    Row1.SetString("21", remark);
                }
                logger.Debug("中信签约请求:" + message.Header.ToString());
                return message;
            }

            public static Message SignOff(string marketId, string operatorID, string password, string remark)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(CITIC_SIGN_OFF_MESSAGETYPE, marketId, null, null, operatorID, null);
                DataRow Row1 = message.NewRow();
                // Both fields are optional here: remark in column 8 and password in column 4, each
                // written only when non-empty.
                if (!string.IsNullOrEmpty(remark))
                {
                    Row1.SetString("8", remark);
                }
                if (!string.IsNullOrEmpty(password))
                {
                    Row1.SetString("4", password);
                }
                logger.Debug("中信解约请求:" + message.Header.ToString());
                return message;
            }

            public static Message FundQuery(string marketId, string operatorID, string password)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(CITIC_FUND_QUERY_MESSAGETYPE, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                // The password is written to column 4 even when null or empty, unlike in SignOff.
                Row1.SetString("4", password);
                logger.Debug("中信查询会员银行账户余额:" + message.Header.ToString());
                return message;
            }

            public static Message FundIn(string marketId, long num, string remark, string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(CITIC_FUND_IN_MESSAGETYPE, marketId, null, null, operatorID, null);
                DataRow Row1 = message.NewRow();
                // Amount in column 4 and optional remark in column 7. FundIn takes no password.
                Row1.SetLong("4", num);
                if (!string.IsNullOrEmpty(remark))
                {
                    Row1.SetString("7", remark);
                }
                logger.Debug("中信入金请求包:" + message.Header.ToString());
                return message;
            }

            public static Message FundOut(string marketId, long num, string password, string remark, string operatorID)
            {
                Message message = JALRITIA.Net.Packet.CreateRequestMessage(CITIC_FUND_OUT_MESSAGETYPE, marketId, null, null, operatorID, null);
                DataRow Row1 = message.NewRow();
                // Withdrawal adds a required password in column 5 and moves the remark to column
                // 8, so it is not a copy of FundIn with another type.
                Row1.SetLong("4", num).SetString("5", password);
                if (!string.IsNullOrEmpty(remark))
                {
                    Row1.SetString("8", remark);
                }
                logger.Debug("中信出金请求:" + message.Header.ToString());
                return message;
            }
            /// <summary>
            /// Column keys for this bank's replies: two serial numbers, a code and a message, and
            /// three amounts. Column 5 has no name here.
            /// </summary>
            public class Response
            {
                /// <summary>
                /// 银行流水
                /// </summary>
                public const string BANK_SEQ = "1";
                /// <summary>
                /// 市场流水
                /// </summary>
                public const string MARKET_SEQ = "2";
                /// <summary>
                /// 代码
                /// </summary>
                public const string CODE = "3";
                /// <summary>
                /// 信息
                /// </summary>
                public const string MESSAGE = "4";
                /// <summary>
                /// 金额
                /// </summary>
                public const string FUND = "6";
                /// <summary>
                /// 可用金额
                /// </summary>
                public const string AVA_FUND = "7";
                /// <summary>
                /// 可取金额
                /// </summary>
                public const string GET_FUND = "8";
            }
        }
    }
}
