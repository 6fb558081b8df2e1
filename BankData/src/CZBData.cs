/*
 * Builds and parses messages for a flow gated by a verification code. Vecode sends a phone number,
 * transaction type and amount, and its reply supplies an ApplySeq. SignOn, FundIn and FundOut each
 * send a vecode and an applySeq in columns 1 and 2, so a caller needs a Vecode reply before
 * building them. SignOff and QuerySignInfo need no code. ResponseData.IsSuccess treats only the
 * code "0000" as success. The fund replies are parsed differently, as the header's response code
 * returned as an int.
 */
using System;
using System.Text;
using JALRITIA.Net;

namespace BankData
{
    public partial class Data
    {
        public class CZBData
        {
            #region 发送验证码
            /// <summary>
            /// The transaction type string is passed through unchecked. The amount is a long in
            /// column 3.
            /// </summary>
            public static JALRITIA.Net.Message Vecode(string marketId, string operatorID, string phone, string type, long amount)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.Vecode, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                //手机号
                Row1.SetString("1", phone);
                //交易类型
                Row1.SetString("2", type);
                //交易金额
                Row1.SetLong("3", amount);
                logger.Debug("浙商银行签约请求:" + message.Header.ToString());
                return message;
            }
            #endregion

            #region 签约
            public static JALRITIA.Net.Message SignOn(string marketId, string operatorID,string vecode,string applySeq, string remark,string bankBranchId)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.SignOn, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                // All four columns are set even when empty, so remark and bankBranchId are sent as
                // given. SignOff is different: it omits an empty remark.
                Row1.SetString("1", vecode).SetString("2", applySeq).SetString("3", remark).SetString("4", bankBranchId);
                logger.Debug("浙商银行签约请求:" + message.Header.ToString());
                return message;
            }
            #endregion

            #region 解约
            public static JALRITIA.Net.Message SignOff(string marketId, string operatorID, string remark)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.SignOff, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                if (!string.IsNullOrEmpty(remark))
                {
                    Row1.SetString("99", remark);
                }
                logger.Debug("浙商银行解约请求:" + message.Header.ToString());
                return message;
            }
            #endregion

            #region 入金
            public static JALRITIA.Net.Message FundIn(string marketId, string operatorID, string vecode,string applySeq, long amount, string remark)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.FundIn, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                // FundIn and FundOut fill identical columns: 1 vecode, 2 applySeq, 3 amount, 4
                // remark. Only the message type tells them apart.
                Row1.SetString("1", vecode).SetString("2", applySeq).SetLong("3", amount).SetString("4", remark);
                logger.Debug("浙商银行入金请求包:" + message.Header.ToString());
                return message;
            }
            #endregion

            #region 出金
            public static JALRITIA.Net.Message FundOut(string marketId, string operatorID, string vecode, string applySeq, long amount, string remark)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.FundOut, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                Row1.SetString("1", vecode).SetString("2", applySeq).SetLong("3", amount).SetString("4", remark);
                logger.Debug("浙商银行出金请求:" + message.Header.ToString());
                return message;
            }
            #endregion

            #region 查询签约信息
            public static JALRITIA.Net.Message QuerySignInfo(string marketId, string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MessageType.SignInfo, marketId, null, null, operatorID, null);
                // An empty row is added; the query has no parameters beyond the header.
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                logger.Debug("浙商银行查询签约信息请求:" + message.Header.ToString());
                return message;
            }
            #endregion

            /// <summary>
            /// Filled by Response.QuerySignInfo.Parse from columns 1 to 6 of row 0, in declaration
            /// order. All properties stay null when the reply has no rows.
            /// </summary>
            public class SignInfo
            {
                public string Rjzh { get; set; }

                public string Hm { get; set; }

                public string Zfhh { get; set; }

                public string Zhhmc { get; set; }

                public string Sj { get; set; }

                public string Zckjrj { get; set; }
            }

            public class ResponseData
            {
                public string Code { get; set; }

                public string CodeMessage { get; set; }

                /// <summary>
                /// Success is an exact, case-sensitive match on "0000", so "000" or a null Code
                /// gives false. Calling Equals on the literal keeps a null Code from throwing.
                /// </summary>
                public bool IsSuccess { get { return "0000".Equals(Code); } }
            }

            /// <summary>
            /// Adds ApplySeq so one object returns both the result code and the value later passed
            /// to SignOn, FundIn and FundOut.
            /// </summary>
            public class VecodeInfo : ResponseData
            {
                public string ApplySeq { get; set; }
            }

            public static class Response
            {
                public static class Vecode
                {
                    /// <summary>
                    /// Reads ApplySeq from column 1 and the code pair from columns 2 and 3. The
                    /// sign-on reply uses columns 1 and 2, and the sign-off reply uses 5 and 6, so
                    /// each operation needs its own parser.
                    /// </summary>
                    public static VecodeInfo Parse(JALRITIA.Net.Message message)
                    {
                        VecodeInfo response = new VecodeInfo();
                        if (message.Count > 0)
                        {
                            response.ApplySeq = message[0].GetString("1");
                            response.Code = message[0].GetString("2");
                            response.CodeMessage = message[0].GetString("3");
                        }
                        logger.Debug("浙商银行验证码应答:" + message.Header.ToString());
                        return response;
                    }
                }

                public static class SignOn
                {
                    public static ResponseData Parse(JALRITIA.Net.Message message)
                    {
                        ResponseData response = new ResponseData();
                        if (message.Count > 0)
                        {
                            response.Code = message[0].GetString("1");
                            response.CodeMessage = message[0].GetString("2");
                        }
                        logger.Debug("浙商银行签约应答:" + message.Header.ToString());
                        return response;
                    }
                }

                public static class SignOff
                {
                    public static ResponseData Parse(JALRITIA.Net.Message message)
                    {
                        ResponseData response = new ResponseData();
                        if (message.Count > 0)
                        {
                            response.Code = message[0].GetString("5");
                            response.CodeMessage = message[0].GetString("6");
                        }
                        logger.Debug("浙商银行解约应答:" + message.Header.ToString());
                        return response;
                    }
                }

                public static class FundIn
                {
                    /// <summary>
                    /// Reads no row. It returns the header's response-code field as an int, so
                    /// IsSuccess and the "0000" rule do not apply to fund replies.
                    /// </summary>
                    public static int Parse(JALRITIA.Net.Message message)
                    {
                        int BankSequence = message.Header.GetInt(Packet.RESPONSE_CODE);
                        logger.Debug("浙商银行入金应答:" + message.Header.ToString());
                        return BankSequence;
                    }
                }
                
                public static class FundOut
                {
                    /// <summary>
                    /// Same header-only read as the deposit reply.
                    /// </summary>
                    public static int Parse(JALRITIA.Net.Message message)
                    {
                        int BankSequence = message.Header.GetInt(Packet.RESPONSE_CODE);
                        logger.Debug("浙商银行出金应答:" + message.Header.ToString());
                        return BankSequence;
                    }
                }

                public static class QuerySignInfo
                {
                    /// <summary>
                    /// Reads six string columns from row 0 only. Any further rows are ignored.
                    /// </summary>
                    public static SignInfo Parse(JALRITIA.Net.Message message)
                    {
                        SignInfo response = new SignInfo();
                        if (message.Count > 0)
                        {
                            response.Rjzh = message[0].GetString("1");
                            response.Hm = message[0].GetString("2");
                            response.Zfhh = message[0].GetString("3");
                            response.Zhhmc = message[0].GetString("4");
                            response.Sj = message[0].GetString("5");
                            response.Zckjrj = message[0].GetString("6");
                        }
                        logger.Debug("浙商银行查询签约信息应答:" + message.Header.ToString());
                        return response;
                    }
                }
            }

            /// <summary>
            /// 消息类型
            /// </summary>
            public static class MessageType
            {
                /// <summary>
                /// Codes 180 to 184 are consecutive. SignInfo uses 189, because 185 to 188 are
                /// taken by BaseData.MessageType.
                /// </summary>
                public const string Vecode = "180";
                public const string SignOn = "181";
                public const string SignOff = "182";
                public const string FundIn = "183";
                public const string FundOut = "184";
                public const string SignInfo = "189";
            }
        }
    }
}
