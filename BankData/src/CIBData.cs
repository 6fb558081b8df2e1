/*
 * Builds deposit, withdrawal and balance-query requests and parses their replies, along with the
 * sign-on and sign-off replies, under type codes 150 to 154. Deposit and withdrawal requests put
 * the amount in column 7 and an optional remark in column 99. Their replies carry a code and
 * message in columns 2 and 3 of the first row. The sign-on reply is read from the header instead
 * of a row. The partial Response declarations merge into one static class.
 */
using System.Text;
using JALRITIA.Net;

namespace BankData
{
    public partial class Data
    {
        public class CIBData
        {
            /// <summary>
            /// 入金
            /// </summary>
            /// <param name="num">金额</param>
            /// <param name="remark">备注</param>
            /// <param name="marketId">市场ID</param>
            /// <param name="operatorID">操作员</param>
            /// <returns></returns>
            public static Message FundIn(string marketId, long num, string remark, string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.FundIn, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                // The amount is written as a long without range checks, so zero or negative values
                // are sent as given.
                Row1.SetLong("7", num);
                // The remark is written only when non-empty, so null and "" both leave column 99
                // unset.
                if (!string.IsNullOrEmpty(remark))
                {
                    Row1.SetString("99", remark);
                }
                logger.Debug("交通银行入金请求:" + message.Header.ToString());
                return message;
            }

            public class ResponseData
            {
                public string Code { get; set; }

                public string CodeMessage { get; set; }
            }

            public static partial class Response
            {
                public static class FundIn
                {
                    /// <summary>
                    /// Reads only row 0. A reply with no rows returns a ResponseData whose Code and
                    /// CodeMessage are null.
                    /// </summary>
                    public static ResponseData Parse(JALRITIA.Net.Message message)
                    {
                        ResponseData response = new ResponseData();
                        if (message.Count > 0)
                        {
                            response.Code = message[0].GetString("2");
                            response.CodeMessage = message[0].GetString("3");
                        }
                        logger.Debug("交通银行入金应答:" + message.Header.ToString());
                        return response;
                    }
                }
            }

            /// <summary>
            /// 出金
            /// </summary>
            /// <param name="num">出金金额</param>
            /// <param name="remark">备注</param>
            /// <param name="marketId">市场ID</param>
            /// <param name="operatorID">操作员</param>
            /// <returns></returns>
            public static Message FundOut(string marketId, long num, string remark, string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.FundOut, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                // Same row layout as FundIn. Only the message type 153 in the header distinguishes
                // a withdrawal.
                Row1.SetLong("7", num);
                if (!string.IsNullOrEmpty(remark))
                {
                    Row1.SetString("99", remark);
                }
                logger.Debug("交通银行出金请求:" + message.Header.ToString());
                return message;
            }

            public static partial class Response
            {
                public static class FundOut
                {
                    public static ResponseData Parse(JALRITIA.Net.Message message)
                    {
                        ResponseData response = new ResponseData();
                        if (message.Count > 0)
                        {
                            response.Code = message[0].GetString("2");
                            response.CodeMessage = message[0].GetString("3");
                        }
                        logger.Debug("交通银行出金应答:" + message.Header.ToString());
                        return response;
                    }
                }
            }

            /// <summary>
            /// 查询银行账户余额
            /// </summary>
            /// <param name="marketId">市场ID</param>
            /// <param name="operatorID">操作员ID</param>
            /// <returns>交通银行查询银行账户余额请求</returns>
            public static Message FundQuery(string marketId, string operatorID)
            {
                // No data row is added, so the market and operator in the header are the whole
                // query.
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.QueryFund, marketId, null, null, operatorID, null);
                logger.Debug("交通银行查询银行账户余额请求:" + message.Header.ToString());
                return message;
            }

            public static partial class Response
            {
                public static class FundQuery
                {
                    /// <summary>
                    /// Overage comes from column 6 as a string. A reply with no rows returns a
                    /// FundData whose Overage is null.
                    /// </summary>
                    public static FundData Parse(JALRITIA.Net.Message message)
                    {
                        FundData response = new FundData();
                        if (message.Count > 0)
                        {
                            response.Overage = message[0].GetString("6");
                        }
                        logger.Debug("交通银行查询银行账户余额应答:" + message.Header.ToString());
                        return response;
                    }
                }
            }
            public class FundData
            {
                public string Overage { get; set; }
            }

            public static partial class Response
            {
                public static class SignOn
                {
                    public static int Parse(JALRITIA.Net.Message message)
                    {
                        // No row is read. The value returned is the header field keyed by
                        // Packet.RESPONSE_CODE, whatever the local variable is called. What
                        // happens when that field is absent depends on JALRITIA.Net's GetInt.
                        int BankSequence = message.Header.GetInt(Packet.RESPONSE_CODE);
                        logger.Debug("交通银行签约应答:" + message.Header.ToString());
                        return BankSequence;
                    }
                }

                public static class SignOff
                {
                    public static string Parse(JALRITIA.Net.Message message)
                    {
                        // Starts from string.Empty, so a reply with no rows returns "" instead of
                        // null. Otherwise it returns column 99 of row 0, so callers should test
                        // the result with string.IsNullOrEmpty.
                        string bankCustId = string.Empty;
                        if (message.Count > 0)
                        {
                            bankCustId = message[0].GetString("99");
                        }
                        logger.Debug("交通银行解约应答:" + message.Header.ToString());
                        return bankCustId;
                    }
                }
            }

            /// <summary>
            /// Codes 150 to 154, in sign-on, sign-off, deposit, withdrawal, query order.
            /// </summary>
            public static class MessageType
            {
                /// <summary>
                /// 签约
                /// </summary>
                public const string SignOn = "150";
                /// <summary>
                /// 解约
                /// </summary>
                public const string SignOff = "151";
                /// <summary>
                /// 入金
                /// </summary>
                public const string FundIn = "152";
                /// <summary>
                /// 出金
                /// </summary>
                public const string FundOut = "153";
                /// <summary>
                /// 查询银行资金账户余额
                /// </summary>
                public const string QueryFund = "154";
            }
        }
    }
}
