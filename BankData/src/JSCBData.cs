/*
 * Builds and parses messages for deposit, withdrawal, balance query and sign-off. The requests use
 * the same layout as CIBData and PABData: amount as a long in column 7, an optional remark in
 * column 99, and no row in the balance query. Each parser reads only row 0 of the reply: deposit
 * and withdrawal codes from columns 2 and 3, sign-off codes from columns 5 and 6, and the balance
 * as a string from column 6.
 */
using System.Text;

namespace BankData
{
    public partial class Data
    {
        public class JSCBData
        {
            #region 入金
            /// <summary>
            /// 入金
            /// </summary>
            /// <param name="num">金额</param>
            /// <param name="remark">备注</param>
            /// <param name="marketId">市场ID</param>
            /// <param name="operatorID">操作员</param>
            /// <returns></returns>
            public static JALRITIA.Net.Message FundIn(string marketId, long num, string remark,  string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.FundIn, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                // The amount is written without checks, so zero or negative values are sent as
                // given.
                Row1.SetLong("7", num);
                // Null and "" both leave column 99 unset.
                if (!string.IsNullOrEmpty(remark))
                {
                    Row1.SetString("99", remark);
                }
                logger.Debug("江苏银行入金请求:" + message.Header.ToString());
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
                    /// A reply with no rows returns a ResponseData whose Code and CodeMessage are
                    /// null, so a null Code marks an empty reply.
                    /// </summary>
                    public static ResponseData Parse(JALRITIA.Net.Message message)
                    {
                        ResponseData response = new ResponseData();
                        if (message.Count > 0)
                        {
                            response.Code = message[0].GetString("2");
                            response.CodeMessage = message[0].GetString("3");
                        }
                        logger.Debug("江苏银行入金应答:" + message.Header.ToString());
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
            public static JALRITIA.Net.Message FundOut(string marketId, long num,  string remark, string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.FundOut, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                // Identical row layout to FundIn; the message type 130 is the only difference.
                Row1.SetLong("7", num);
                if (!string.IsNullOrEmpty(remark))
                {
                    Row1.SetString("99", remark);
                }
                logger.Debug("江苏银行出金请求:" + message.Header.ToString());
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
                        logger.Debug("江苏银行出金应答:" + message.Header.ToString());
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
            /// <returns>江苏银行查询银行账户余额请求</returns>
            public static JALRITIA.Net.Message FundQuery(string marketId, string operatorID)
            {
                // No data row is added, so the header alone makes up the query.
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.QueryFund, marketId, null, null, operatorID, null);
                logger.Debug("江苏银行查询银行账户余额请求:" + message.Header.ToString());
                return message;
            }

            public static partial class Response
            {
                public static class FundQuery
                {
                    /// <summary>
                    /// Overage is the raw string from column 6, or null when the reply has no rows.
                    /// </summary>
                    public static FundData Parse(JALRITIA.Net.Message message)
                    {
                        FundData response = new FundData();
                        if (message.Count > 0)
                        {
                            response.Overage = message[0].GetString("6");
                        }
                        logger.Debug("江苏银行查询银行账户余额应答:" + message.Header.ToString());
                        return response;
                    }
                }
            }
            public class FundData
            {
                public string Overage { get; set; }
            }
            #endregion

            #region 解约
            /// <summary>
            /// 解约
            /// </summary>
            /// <param name="marketId">市场ID</param>
            /// <param name="operatorID">操作员ID</param>
            /// <param name="remark">备注</param>
            /// <returns>江苏银行解约请求</returns>
            public static JALRITIA.Net.Message SignOff(string marketId, string operatorID, string remark)
            {
                // Sign-off takes no password, only an optional remark in column 99.
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.SignOff, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                if (!string.IsNullOrEmpty(remark))
                {
                    Row1.SetString("99", remark);
                }
                logger.Debug("江苏银行解约请求:" + message.Header.ToString());
                return message;
            }
            public static partial class Response
            {
                public static class SignOff
                {
                    /// <summary>
                    /// Reads columns 5 and 6, not the 2 and 3 used by the fund replies.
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

            /// <summary>
            /// Codes 130 to 133. Here withdrawal comes before deposit, so the numbers do not follow
            /// the order used by the other classes.
            /// </summary>
            public static class MessageType
            {
                /// <summary>
                /// 出金
                /// </summary>
                public const string FundOut = "130";
                /// <summary>
                /// 入金
                /// </summary>
                public const string FundIn = "131";
                /// <summary>
                /// 查询银行资金账户余额
                /// </summary>
                public const string QueryFund = "132";

                /// <summary>
                /// 解约
                /// </summary>
                public const string SignOff = "133";
            }
        }
    }
}
