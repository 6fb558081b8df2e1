/*
 * Builds and parses the messages for sign-on, sign-off, deposit, withdrawal and bank-balance
 * query, using the type codes in the nested MessageType class. Each request builder creates the
 * message through JALRITIA.Net.Packet.CreateRequestMessage, adds one data row, writes optional
 * fields only when they are non-empty, logs the header and returns the message. Each matching
 * Response.X.Parse method reads fields from the reply's first row only and returns a small result
 * object. Response is declared as a partial class once per operation, so all the parsers merge
 * into one static class with a nested class per operation.
 */
using System.Text;

namespace BankData
{
    public partial class Data
    {
        public class ABCYstData
        {
            #region 签约
            /// <summary>
            /// 签约
            /// </summary>
            /// <param name="marketId">市场ID</param>
            /// <param name="operatorID">操作员ID</param>
            /// <param name="password">交易密码</param>
            /// <param name="remark">备注</param>
            /// <returns>农行银商通签约请求</returns>
            public static JALRITIA.Net.Message SignOn(string marketId, string operatorID, string password, string remark)
            {
                // The password is always written, to column 11. The remark goes to column 99 only
                // when non-empty, so null and "" both leave column 99 unset.
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.SignOn, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                Row1.SetString("11", password);
                if (!string.IsNullOrEmpty(remark))
                {
                    Row1.SetString("99", remark);
                }
                logger.Debug("农行银商通签约请求:" + message.Header.ToString());
                return message;
            }

            /// <summary>
            /// Result of the sign-on, sign-off, deposit and withdrawal parsers. Both properties
            /// stay null when the reply has no rows.
            /// </summary>
            public class ResponseData
            {
                public string Code { get; set; }

                public string CodeMessage { get; set; }
            }

            public static partial class Response
            {
                public static class SignOn
                {
                    /// <summary>
                    /// Reads Code from column 5 and CodeMessage from column 6 of row 0. A reply
                    /// with no rows still returns a ResponseData, with both properties null, so a
                    /// null Code marks an empty reply rather than a failure code.
                    /// </summary>
                    public static ResponseData Parse(JALRITIA.Net.Message message)
                    {
                        ResponseData response = new ResponseData();
                        if (message.Count > 0)
                        {
                            response.Code = message[0].GetString("5");
                            response.CodeMessage = message[0].GetString("6");
                        }
                        logger.Debug("农行银商通签约应答:" + message.Header.ToString());
                        return response;
                    }
                }
            }
            #endregion

            #region 解约
            /// <summary>
            /// 解约
            /// </summary>
            /// <param name="marketId">市场ID</param>
            /// <param name="operatorID">操作员ID</param>
            /// <param name="password">交易密码</param>
            /// <param name="remark">备注</param>
            /// <returns>农行银商通解约请求</returns>
            public static JALRITIA.Net.Message SignOff(string marketId,string operatorID, string password, string remark)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.SignOff, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();

                // Unlike SignOn, the password is optional here and goes to column 14, not 11.
                // Empty values leave the column unset.
                if (!string.IsNullOrEmpty(password))
                {
                    Row1.SetString("14", password);
                }

                if (!string.IsNullOrEmpty(remark))
                {
                    Row1.SetString("99", remark);
                }
                logger.Debug("农行银商通解约请求:" + message.Header.ToString());
                return message;
            }

            public static partial class Response
            {
                public static class SignOff
                {
                    /// <summary>
                    /// Uses the same column 5 and 6 layout as the sign-on reply. The deposit and
                    /// withdrawal replies use columns 2 and 3, so the parsers cannot be swapped
                    /// across operations.
                    /// </summary>
                    public static ResponseData Parse(JALRITIA.Net.Message message)
                    {
                        ResponseData response = new ResponseData();
                        if (message.Count > 0)
                        {
                            response.Code = message[0].GetString("5");
                            response.CodeMessage = message[0].GetString("6");
                        }
                        logger.Debug("农行银商通解约应答:" + message.Header.ToString());
                        return response;
                    }
                }
            }
            #endregion

            #region 入金
            /// <summary>
            /// 入金
            /// </summary>
            /// <param name="num">金额</param>
            /// <param name="remark">备注</param>
            /// <param name="marketId">市场ID</param>
            /// <param name="operatorID">操作员</param>
            /// <returns></returns>
            public static JALRITIA.Net.Message FundIn(string marketId, long num,string password, string remark,  string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.FundIn, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                // The amount goes to column 7 as a long and the password to column 18. FundOut
                // puts its password in column 19, so the two builders differ in more than the
                // message type.
                Row1.SetLong("7", num);
                Row1.SetString("18", password);
                if (!string.IsNullOrEmpty(remark))
                {
                    Row1.SetString("99", remark);
                }
                logger.Debug("农行银商通入金请求:" + message.Header.ToString());
                return message;
            }

            public static partial class Response
            {
                public static class FundIn
                {
                    /// <summary>
                    /// Reads columns 2 and 3, not the 5 and 6 that the sign-on and sign-off parsers
                    /// read. An empty reply yields null properties.
                    /// </summary>
                    public static ResponseData Parse(JALRITIA.Net.Message message)
                    {
                        ResponseData response = new ResponseData();
                        if (message.Count > 0)
                        {
                            response.Code = message[0].GetString("2");
                            response.CodeMessage = message[0].GetString("3");
                        }
                        logger.Debug("农行银商通入金应答:" + message.Header.ToString());
                        return response;
                    }
                }
            }
            #endregion

            #region 出金
            /// <summary>
            /// 出金
            /// </summary>
            /// <param name="num">出金金额</param>
            /// <param name="remark">备注</param>
            /// <param name="marketId">市场ID</param>
            /// <param name="operatorID">操作员</param>
            /// <returns></returns>
            public static JALRITIA.Net.Message FundOut(string marketId, long num, string password, string remark, string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.FundOut, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                // Same amount key as FundIn, but the password goes to column 19. Both values are
                // written unconditionally, and only the remark is optional.
                Row1.SetLong("7", num).SetString("19", password);
                if (!string.IsNullOrEmpty(remark))
                {
                    Row1.SetString("99", remark);
                }
                logger.Debug("农行银商通出金请求:" + message.Header.ToString());
                return message;
            }

            public static partial class Response
            {
                public static class FundOut
                {
                    /// <summary>
                    /// Same column 2 and 3 layout as the deposit reply, read from row 0 only.
                    /// </summary>
                    public static ResponseData Parse(JALRITIA.Net.Message message)
                    {
                        ResponseData response = new ResponseData();
                        if (message.Count > 0)
                        {
                            response.Code = message[0].GetString("2");
                            response.CodeMessage = message[0].GetString("3");
                        }
                        logger.Debug("农行银商通出金应答:" + message.Header.ToString());
                        return response;
                    }
                }
            }
            #endregion

            #region 查询银行账户余额
            /// <summary>
            /// 查询银行账户余额
            /// </summary>
            /// <param name="marketId">市场ID</param>
            /// <param name="operatorID">操作员ID</param>
            /// <returns>农行银商通查询银行账户余额请求</returns>
            public static JALRITIA.Net.Message FundQuery(string marketId,string operatorID,string password)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.QueryFund, marketId, null, null, operatorID, null);
                // The balance query sends the password in column 11, the same key SignOn uses, and
                // writes it even when null or empty.
                message.NewRow().SetString("11", password);
                logger.Debug("农行银商通查询银行账户余额请求:" + message.Header.ToString());
                return message;
            }

            public static partial class Response
            {
                public static class FundQuery
                {
                    /// <summary>
                    /// Overage is returned as the raw string from column 6, with no numeric
                    /// parsing. A reply with no rows leaves it null.
                    /// </summary>
                    public static FundData Parse(JALRITIA.Net.Message message)
                    {
                        FundData response = new FundData();
                        if (message.Count > 0)
                        {
                            response.Overage = message[0].GetString("6");
                        }
                        logger.Debug("农行银商通查询银行账户余额应答:" + message.Header.ToString());
                        return response;
                    }
                }
            }
            public class FundData
            {
                public string Overage { get; set; }
            }
            #endregion

            /// <summary>
            /// Header type codes 116 to 120. Each request builder above uses exactly one of them.
            /// </summary>
            public static class MessageType
            {
                /// <summary>
                /// 签约
                /// </summary>
                public const string SignOn = "116";
                /// <summary>
                /// 解约
                /// </summary>
                public const string SignOff = "117";
                /// <summary>
                /// 出金
                /// </summary>
                public const string FundOut = "118";
                /// <summary>
                /// 入金
                /// </summary>
                public const string FundIn = "119";
                /// <summary>
                /// 查询银行资金账户余额
                /// </summary>
                public const string QueryFund = "120";
            }
        }
    }
}
