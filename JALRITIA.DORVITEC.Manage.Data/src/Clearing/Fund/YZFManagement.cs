/*
 * Builds request messages for a set of fund-clearing operations and turns the replies back into
 * typed objects. The operations cover bank lists, bound bank cards, doubt-in and doubt-out records
 * and their checks, check records, fund-in limits and area codes. Each Request method creates a
 * message of one MessageType code for RuntimeValues.ActiveMarketId, adds a single row, writes only
 * the supplied filters under numeric field keys, and adds Tag paging fields where the query is
 * paged. The Response converter of the same name reads the reply, so the two sides must agree on
 * field keys. Both sides log the whole message through the one static logger.
 */
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    /// <summary>
    /// Serves only as a container: it holds the record types filled by the converters, the
    /// message-type and paging key constants, and the request builders and reply converters. Its
    /// one piece of state is the static logger.
    /// </summary>
    public class YZFManagement
    {
        /// <summary>
        /// One bank entry from a QueryBankInfo reply. Each of its four properties is filled from a
        /// field of one reply row, keys "1" to "4" in declaration order.
        /// </summary>
        public class BankInfo
        {
            public string BankCode { get; set; }

            public string BankName { get; set; }

            public string HotFlag { get; set; }

            public string LetterIndex { get; set; }

            /// <summary>
            /// Returning the name makes anything that renders the object as text, such as a list or
            /// drop-down, show the bank name rather than the type name.
            /// </summary>
            public override string ToString()
            {
                return BankName;
            }
        }

        /// <summary>
        /// One bound-card record from a QueryBankBindCardInfo reply. The properties are filled from
        /// group keys "1" to "11" in declaration order, all kept as strings.
        /// </summary>
        public class BankBindCardInfo
        {
            public string MemberID { get; set; }

            public string BankCardCode { get; set; }

            public string BankCardName { get; set; }

            public string BankCode { get; set; }

            public string AreaCode { get; set; }

            public string OpenBankName { get; set; }

            public string Mobile { get; set; }

            public string CertType { get; set; }

            public string CertNo { get; set; }

            public string Status { get; set; }

            public string BindType { get; set; }
        }

        /// <summary>
        /// One doubt-in record from a QueryDoubtInInfo reply, filled from group keys "1" to "20" in
        /// declaration order.
        /// </summary>
        public class DoubtInInfo
        {
            public string ID { get; set; }

            /// <summary>
            /// TradeTime is nullable because the converter sets it only when field "2" is present
            /// in the row; the other date-like values here stay strings.
            /// </summary>
            public DateTime? TradeTime { get; set; }

            public string TranNo { get; set; }

            public string SumTranNo { get; set; }

            /// <summary>
            /// Amount and Balance are plain longs read with GetLong, so they have no null state
            /// even when the reply leaves them out.
            /// </summary>
            public long Amount { get; set; }

            public string CreditDebitFlag { get; set; }

            public string AccountNo { get; set; }

            public string AccountName { get; set; }

            public string OpenBankName { get; set; }

            public string CashTransferFlag { get; set; }

            public string OpId { get; set; }

            public string OpName { get; set; }

            public string CkId { get; set; }

            public string CkName { get; set; }

            public long Balance { get; set; }

            public string ValueDate { get; set; }

            public string HostTranCode { get; set; }

            public string E3rtDate { get; set; }

            public string E3rtFlag { get; set; }

            public string Status { get; set; }
        }

        /// <summary>
        /// One doubt-out record from a QueryDoubtOutInfo reply, filled from group keys "1" to "12"
        /// in declaration order.
        /// </summary>
        public class DoubtOutInfo
        {
            public string ID { get; set; }

            public string MemberId { get; set; }

            public long Amount { get; set; }

            public string AccountNo { get; set; }

            public string AccountName { get; set; }

            public DateTime? ApplyTime { get; set; }

            /// <summary>
            /// ApplyOperator and CheckOperator are nullable longs, as are the two times. The
            /// converter leaves them null when their field is absent from the row.
            /// </summary>
            public long? ApplyOperator { get; set; }

            public DateTime? CheckTime { get; set; }

            public long? CheckOperator { get; set; }

            public string Status { get; set; }

            public string InOutId { get; set; }

            public string Remark { get; set; }
        }

        /// <summary>
        /// Result shape shared by every action reply that returns a body. Code comes from field "1"
        /// and CodeMessage from field "2" of the first row; both stay null when the reply has no
        /// rows.
        /// </summary>
        public class CheckResponse
        {
            public string Code { get; set; }

            public string CodeMessage { get; set; }
        }

        /// <summary>
        /// One check record from a QueryCheckRecordInfo reply, filled from group keys "1" to "9".
        /// IdInOut, CheckTime and ID are null when their field is absent.
        /// </summary>
        public class CheckRecordInfo
        {
            public string OpenDay { get; set; }

            public string ClearingMemberId { get; set; }

            public string Type { get; set; }

            public string InOutType { get; set; }

            public long Amount { get; set; }

            public long? IdInOut { get; set; }

            public string BankSeq { get; set; }

            public DateTime? CheckTime { get; set; }

            public long? ID { get; set; }
        }

        /// <summary>
        /// One member's fund-in count and limit from a QueryFundInLimit reply. The converter reads
        /// LimitCount from key "1" and FundInCount from key "2", the reverse of the declaration
        /// order here.
        /// </summary>
        public class FundInLimitInfo
        {
            public string MemberId { get; set; }

            public string MemberName { get; set; }

            public long FundInCount { get; set; }

            public long LimitCount { get; set; }
        }

        /// <summary>
        /// One area entry from a QueryAreaCode reply, with the code from field "1" and the name
        /// from field "2".
        /// </summary>
        public class AreaCodeInfo
        {
            public string AreaCode { get; set; }

            public string AreaName { get; set; }

            /// <summary>
            /// As with BankInfo, text rendering of the object shows the area name.
            /// </summary>
            public override string ToString()
            {
                return AreaName;
            }
        }

        /// <summary>
        /// Message-type codes passed to Packet.CreateRequestMessage. Each Request method uses
        /// exactly one of them, and the Response converter of the same name reads the reply to it.
        /// </summary>
        public static class MessageType
        {
            public const string QUERY_BANK_INFO = "552";
            public const string QUERY_BANK_BIND_CARD_INFO = "555";
            public const string QUERY_DOUBT_IN_INFO = "556";
            public const string CHECK_DOUBT_IN = "557";
            public const string QUERY_DOUBT_OUT_INFO = "553";
            public const string CHECK_DOUBT_OUT = "554";
            public const string QUERY_CITIC_CHECK_RECORD = "558";
            public const string CHECK_BING_BANK_CARD = "562";
            public const string BING_BANK_CARD = "563";
            public const string UN_BING_BANK_CARD = "564";
            public const string QUERY_FUND_IN_LIMIT = "566";
            public const string EDIT_FUND_IN_LIMIT = "567";
            public const string QUERY_AREA_CODE = "147";
            public const string QUERY_DOUBT_OUT_BANK_STATUS = "565";
        }

        /// <summary>
        /// Field names for paging: start offset, page size and total row count.
        /// </summary>
        public static class Tag
        {
            public const string START = "9000";
            public const string LIMIT = "9001";
            public const string TOTAL_SIZE = "9002";
        }

        /// <summary>
        /// Request builders. Each creates the message, logs it and returns it without sending; the
        /// caller sends it and pairs the reply with the converter of the same name.
        /// </summary>
        public static class Request
        {
            /// <summary>
            /// Takes no filter, but still adds one empty row, so the request carries a row even
            /// with no fields set.
            /// </summary>
            public static Message QueryBankInfo()
            {
                Message message = Packet.CreateRequestMessage(YZFManagement.MessageType.QUERY_BANK_INFO, RuntimeValues.ActiveMarketId, null, null, null, null);
                message.NewRow(new string[0]);
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// Writes each string filter only when it is non-empty, so null and "" both mean "no
            /// filter" and the field is left out of the row. For example, passing only memberId
            /// "A1" with start 0 and limit 20 sets field "1"="A1", 9000=0 and 9001=20, and nothing
            /// else.
            /// </summary>
            public static Message QueryBankBindCardInfo(string memberId, string bankName, string mobile, string status, string bindType, int start, int limit)
            {
                Message message = Packet.CreateRequestMessage(YZFManagement.MessageType.QUERY_BANK_BIND_CARD_INFO, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow(new string[0]);
                if (!string.IsNullOrEmpty(memberId))
                {
                    row.SetString("1", memberId);
                }
                if (!string.IsNullOrEmpty(bankName))
                {
                    row.SetString("2", bankName);
                }
                if (!string.IsNullOrEmpty(mobile))
                {
                    row.SetString("3", mobile);
                }
                if (!string.IsNullOrEmpty(status))
                {
                    row.SetString("4", status);
                }
                if (!string.IsNullOrEmpty(bindType))
                {
                    row.SetString("5", bindType);
                }
                // Start and limit are always written, so paging applies even when no filter is
                // set.
                row.SetInt(Tag.START, start);
                row.SetInt(Tag.LIMIT, limit);
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// Strings are skipped when null or empty, and nullable values when they have no value.
            /// An amount of 0 is therefore still sent as a filter, while an empty account name is
            /// not. Fields "4" and "5" carry the time range as dates.
            /// </summary>
            public static Message QueryDoubtInInfo(string accountNum, string accountName, long? amount, DateTime? startTime, DateTime? endTime, string state, string type, int start, int limit)
            {
                Message message = Packet.CreateRequestMessage(YZFManagement.MessageType.QUERY_DOUBT_IN_INFO, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow(new string[0]);
                if (!string.IsNullOrEmpty(accountNum))
                {
                    row.SetString("1", accountNum);
                }
                if (!string.IsNullOrEmpty(accountName))
                {
                    row.SetString("2", accountName);
                }
                // HasValue, not a zero test, decides inclusion, so 0 is a real filter value.
                if (amount.HasValue)
                {
                    row.SetLong("3", amount.Value);
                }
                if (startTime.HasValue)
                {
                    row.SetDate("4", startTime.Value);
                }
                if (endTime.HasValue)
                {
                    row.SetDate("5", endTime.Value);
                }
                if (!string.IsNullOrEmpty(state))
                {
                    row.SetString("6", state);
                }
                if (!string.IsNullOrEmpty(type))
                {
                    row.SetString("7", type);
                }
                row.SetInt(Tag.START, start);
                row.SetInt(Tag.LIMIT, limit);
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// Builds the check request for one doubt-in record. It has no paging fields, and any
            /// empty argument is simply left out rather than rejected.
            /// </summary>
            public static Message CheckDoubtIn(string id, string memberId, string operatorType)
            {
                Message message = Packet.CreateRequestMessage(YZFManagement.MessageType.CHECK_DOUBT_IN, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow(new string[0]);
                if (!string.IsNullOrEmpty(id))
                {
                    row.SetString("1", id);
                }
                if (!string.IsNullOrEmpty(memberId))
                {
                    row.SetString("2", memberId);
                }
                if (!string.IsNullOrEmpty(operatorType))
                {
                    row.SetString("3", operatorType);
                }
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// Uses the same keys "1" to "7" as QueryDoubtInInfo, with the same skip rules, and
            /// adds memberId as field "8". Callers building both queries can share the same filter
            /// values.
            /// </summary>
            public static Message QueryDoubtOutInfo(string accountNum, string accountName, long? amount, DateTime? startTime, DateTime? endTime, string state, string type, string memberId, int start, int limit)
            {
                Message message = Packet.CreateRequestMessage(YZFManagement.MessageType.QUERY_DOUBT_OUT_INFO, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow(new string[0]);
                if (!string.IsNullOrEmpty(accountNum))
                {
                    row.SetString("1", accountNum);
                }
                if (!string.IsNullOrEmpty(accountName))
                {
                    row.SetString("2", accountName);
                }
                if (amount.HasValue)
                {
                    row.SetLong("3", amount.Value);
                }
                if (startTime.HasValue)
                {
                    row.SetDate("4", startTime.Value);
                }
                if (endTime.HasValue)
                {
                    row.SetDate("5", endTime.Value);
                }
                if (!string.IsNullOrEmpty(state))
                {
                    row.SetString("6", state);
                }
                if (!string.IsNullOrEmpty(type))
                {
                    row.SetString("7", type);
                }
                if (!string.IsNullOrEmpty(memberId))
                {
                    row.SetString("8", memberId);
                }
                row.SetInt(Tag.START, start);
                row.SetInt(Tag.LIMIT, limit);
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// Unlike CheckDoubtIn, it has no member id, so operatorType moves to field "2" instead
            /// of "3".
            /// </summary>
            public static Message CheckDoubtOut(string id, string operatorType)
            {
                Message message = Packet.CreateRequestMessage(YZFManagement.MessageType.CHECK_DOUBT_OUT, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow(new string[0]);
                if (!string.IsNullOrEmpty(id))
                {
                    row.SetString("1", id);
                }
                if (!string.IsNullOrEmpty(operatorType))
                {
                    row.SetString("2", operatorType);
                }
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// Day bounds are passed as strings and the amount bounds as nullable longs. A null
            /// bound leaves that side of the range open, while an explicit 0 is still sent.
            /// </summary>
            public static Message QueryCheckRecordInfo(string openDayStart, string openDayEnd, string memberId, string type, string inOutType, long? amountDownLimit, long? amountUpLimit, int start, int limit)
            {
                Message message = Packet.CreateRequestMessage(YZFManagement.MessageType.QUERY_CITIC_CHECK_RECORD, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow(new string[0]);
                if (!string.IsNullOrEmpty(openDayStart))
                {
                    row.SetString("1", openDayStart);
                }
                if (!string.IsNullOrEmpty(openDayEnd))
                {
                    row.SetString("2", openDayEnd);
                }
                if (!string.IsNullOrEmpty(memberId))
                {
                    row.SetString("3", memberId);
                }
                if (!string.IsNullOrEmpty(type))
                {
                    row.SetString("4", type);
                }
                if (!string.IsNullOrEmpty(inOutType))
                {
                    row.SetString("5", inOutType);
                }
                if (amountDownLimit.HasValue)
                {
                    row.SetLong("6", amountDownLimit.Value);
                }
                if (amountUpLimit.HasValue)
                {
                    row.SetLong("7", amountUpLimit.Value);
                }
                row.SetInt(Tag.START, start);
                row.SetInt(Tag.LIMIT, limit);
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// Sends member id in field "1", card number in "2" and operatorType in "3"; an empty
            /// value is left out.
            /// </summary>
            public static Message CheckBindBankCard(string memberId, string bankCard, string operatorType)
            {
                Message message = Packet.CreateRequestMessage(YZFManagement.MessageType.CHECK_BING_BANK_CARD, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow(new string[0]);
                if (!string.IsNullOrEmpty(memberId))
                {
                    row.SetString("1", memberId);
                }
                if (!string.IsNullOrEmpty(bankCard))
                {
                    row.SetString("2", bankCard);
                }
                if (!string.IsNullOrEmpty(operatorType))
                {
                    row.SetString("3", operatorType);
                }
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// Card details go in fields "1" to "5". Member id and bind type go in fields "10" and
            /// "11", so the key order differs from the parameter order.
            /// </summary>
            public static Message BindBankCard(string memberId, string bankCardNum, string openBankName, string bankCode, string areaCode, string moblie, string bindType)
            {
                Message message = Packet.CreateRequestMessage(YZFManagement.MessageType.BING_BANK_CARD, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow(new string[0]);
                if (!string.IsNullOrEmpty(bankCardNum))
                {
                    row.SetString("1", bankCardNum);
                }
                if (!string.IsNullOrEmpty(openBankName))
                {
                    row.SetString("2", openBankName);
                }
                if (!string.IsNullOrEmpty(bankCode))
                {
                    row.SetString("3", bankCode);
                }
                if (!string.IsNullOrEmpty(areaCode))
                {
                    row.SetString("4", areaCode);
                }
                if (!string.IsNullOrEmpty(moblie))
                {
                    row.SetString("5", moblie);
                }
                // Member id is written last but under key "10", so the order of the SetString
                // calls does not affect the field keys.
                if (!string.IsNullOrEmpty(memberId))
                {
                    row.SetString("10", memberId);
                }
                if (!string.IsNullOrEmpty(bindType))
                {
                    row.SetString("11", bindType);
                }
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// Sends member id in field "1" and card number in "2", the same positions as in
            /// CheckBindBankCard.
            /// </summary>
            public static Message UnBindBankCard(string memberId, string bankCardNum)
            {
                Message message = Packet.CreateRequestMessage(YZFManagement.MessageType.UN_BING_BANK_CARD, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow(new string[0]);
                if (!string.IsNullOrEmpty(memberId))
                {
                    row.SetString("1", memberId);
                }
                if (!string.IsNullOrEmpty(bankCardNum))
                {
                    row.SetString("2", bankCardNum);
                }
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// Paged like the other queries; an empty memberId leaves field "1" out, so the query
            /// carries paging only.
            /// </summary>
            public static Message QueryFundInLimit(string memberId, int start, int limit)
            {
                Message message = Packet.CreateRequestMessage(YZFManagement.MessageType.QUERY_FUND_IN_LIMIT, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow(new string[0]);
                if (!string.IsNullOrEmpty(memberId))
                {
                    row.SetString("1", memberId);
                }
                row.SetInt(Tag.START, start);
                row.SetInt(Tag.LIMIT, limit);
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// The limit is written on every call, including 0, because it is a plain long. Only
            /// the member id is optional.
            /// </summary>
            public static Message EditFundInLimit(string memberId, long limit)
            {
                Message message = Packet.CreateRequestMessage(YZFManagement.MessageType.EDIT_FUND_IN_LIMIT, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow(new string[0]);
                if (!string.IsNullOrEmpty(memberId))
                {
                    row.SetString("1", memberId);
                }
                row.SetLong("2", limit);
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// An empty areaName adds no filter field, giving a request with just an empty row.
            /// </summary>
            public static Message QueryAreaCode(string areaName)
            {
                Message message = Packet.CreateRequestMessage(YZFManagement.MessageType.QUERY_AREA_CODE, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow(new string[0]);
                if (!string.IsNullOrEmpty(areaName))
                {
                    row.SetString("1", areaName);
                }
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// Sends the doubt-out record id in field "1" and returns the message for the caller to
            /// send; the reply is read by Response.QueryDoubtOutBankStatus.
            /// </summary>
            public static Message QueryDoubtOutBankStatus(string id)
            {
                Message message = Packet.CreateRequestMessage(YZFManagement.MessageType.QUERY_DOUBT_OUT_BANK_STATUS, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow(new string[0]);
                if (!string.IsNullOrEmpty(id))
                {
                    row.SetString("1", id);
                }
                logger.Debug(message.ToString());
                return message;
            }
        }

        /// <summary>
        /// Reply converters. Each implements MessageConverter.Convert, logs the reply, and returns
        /// an object the caller casts to the shape noted on each class.
        /// </summary>
        public static class Response
        {
            /// <summary>
            /// Returns an IList of BankInfo with one entry per top-level row of the reply, not per
            /// nested group entry.
            /// </summary>
            public class QueryBankInfo : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    IList<YZFManagement.BankInfo> list = new List<YZFManagement.BankInfo>();
                    // With no rows the loop is skipped and an empty list is returned rather than
                    // null.
                    if (message.Count > 0)
                    {
                        for (int i = 0; i < message.Count; i++)
                        {
                            list.Add(new YZFManagement.BankInfo
                            {
                                BankCode = message[i].GetString("1"),
                                BankName = message[i].GetString("2"),
                                HotFlag = message[i].GetString("3"),
                                LetterIndex = message[i].GetString("4")
                            });
                        }
                    }
                    return list;
                }
            }

            /// <summary>
            /// Returns a PageResult of BankBindCardInfo. Paging values and the record group are all
            /// read from the first row of the reply.
            /// </summary>
            public class QueryBankBindCardInfo : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    // Start and limit are read back from the reply rather than from the request,
                    // and TOTAL_SIZE gives the full match count across all pages.
                    int start = message[0].GetInt(Tag.START);
                    int limit = message[0].GetInt(Tag.LIMIT);
                    int rowCount = message[0].GetInt(Tag.TOTAL_SIZE);
                    IList<YZFManagement.BankBindCardInfo> list = new List<YZFManagement.BankBindCardInfo>();
                    // The records sit in group "1" inside the first row. A null or empty group
                    // gives an empty list with the paging values still set.
                    DataGroup group = message[0].GetGroup("1");
                    if ((group != null) && (group.Count > 0))
                    {
                        for (int i = 0; i < group.Count; i++)
                        {
                            list.Add(new YZFManagement.BankBindCardInfo
                            {
                                MemberID = group[i].GetString("1"),
                                BankCardCode = group[i].GetString("2"),
                                BankCardName = group[i].GetString("3"),
                                BankCode = group[i].GetString("4"),
                                AreaCode = group[i].GetString("5"),
                                OpenBankName = group[i].GetString("6"),
                                Mobile = group[i].GetString("7"),
                                CertType = group[i].GetString("8"),
                                CertNo = group[i].GetString("9"),
                                Status = group[i].GetString("10"),
                                BindType = group[i].GetString("11")
                            });
                        }
                    }
                    return new PageResult<YZFManagement.BankBindCardInfo>(start, limit, rowCount, list);
                }
            }

            /// <summary>
            /// Returns a PageResult of DoubtInInfo read the same way as QueryBankBindCardInfo, with
            /// the first row holding paging and group "1" holding records.
            /// </summary>
            public class QueryDoubtInInfo : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    int start = message[0].GetInt(Tag.START);
                    int limit = message[0].GetInt(Tag.LIMIT);
                    int rowCount = message[0].GetInt(Tag.TOTAL_SIZE);
                    IList<YZFManagement.DoubtInInfo> list = new List<YZFManagement.DoubtInInfo>();
                    DataGroup group = message[0].GetGroup("1");
                    if ((group != null) && (group.Count > 0))
                    {
                        for (int i = 0; i < group.Count; i++)
                        {
                            // TradeTime is read only when field "2" exists in the row, so a
                            // missing time becomes null instead of being passed to GetDate. Amount
                            // and Balance are read with GetLong unconditionally.
                            list.Add(new DoubtInInfo
                            {
                                ID = group[i].GetString("1"),
                                TradeTime = (group[i]["2"] != null) ? new DateTime?(group[i].GetDate("2")) : null,
                                TranNo = group[i].GetString("3"),
                                SumTranNo = group[i].GetString("4"),
                                Amount = group[i].GetLong("5"),
                                CreditDebitFlag = group[i].GetString("6"),
                                AccountNo = group[i].GetString("7"),
                                AccountName = group[i].GetString("8"),
                                OpenBankName = group[i].GetString("9"),
                                CashTransferFlag = group[i].GetString("10"),
                                OpId = group[i].GetString("11"),
                                OpName = group[i].GetString("12"),
                                CkId = group[i].GetString("13"),
                                CkName = group[i].GetString("14"),
                                Balance = group[i].GetLong("15"),
                                ValueDate = group[i].GetString("16"),
                                HostTranCode = group[i].GetString("17"),
                                E3rtDate = group[i].GetString("18"),
                                E3rtFlag = group[i].GetString("19"),
                                Status = group[i].GetString("20")
                            });
                        }
                    }
                    return new PageResult<YZFManagement.DoubtInInfo>(start, limit, rowCount, list);
                }
            }

            /// <summary>
            /// Returns a CheckResponse. Only the first row is read; with no rows, Code and
            /// CodeMessage stay null.
            /// </summary>
            public class CheckDoubtIn : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    YZFManagement.CheckResponse response = new YZFManagement.CheckResponse();
                    if (message.Count > 0)
                    {
                        response.Code = message[0].GetString("1");
                        response.CodeMessage = message[0].GetString("2");
                    }
                    return response;
                }
            }

            /// <summary>
            /// Returns a PageResult of DoubtOutInfo, reading paging from the first row and records
            /// from its group "1".
            /// </summary>
            public class QueryDoubtOutInfo : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    int start = message[0].GetInt(Tag.START);
                    int limit = message[0].GetInt(Tag.LIMIT);
                    int rowCount = message[0].GetInt(Tag.TOTAL_SIZE);
                    IList<YZFManagement.DoubtOutInfo> list = new List<YZFManagement.DoubtOutInfo>();
                    DataGroup group = message[0].GetGroup("1");
                    if ((group != null) && (group.Count > 0))
                    {
                        for (int i = 0; i < group.Count; i++)
                        {
                            // Fields "6" to "9" are each checked for presence before GetDate or
                            // GetLong, so any of the two times and two operator ids can come back
                            // null on its own.
                            list.Add(new DoubtOutInfo
                            {
                                ID = group[i].GetString("1"),
                                MemberId = group[i].GetString("2"),
                                Amount = group[i].GetLong("3"),
                                AccountNo = group[i].GetString("4"),
                                AccountName = group[i].GetString("5"),
                                ApplyTime = (group[i]["6"] != null) ? new DateTime?(group[i].GetDate("6")) : null,
                                ApplyOperator = (group[i]["7"] != null) ? new long?(group[i].GetLong("7")) : null,
                                CheckTime = (group[i]["8"] != null) ? new DateTime?(group[i].GetDate("8")) : null,
                                CheckOperator = (group[i]["9"] != null) ? new long?(group[i].GetLong("9")) : null,
                                Status = group[i].GetString("10"),
                                InOutId = group[i].GetString("11"),
                                Remark = group[i].GetString("12")
                            });
                        }
                    }
                    return new PageResult<YZFManagement.DoubtOutInfo>(start, limit, rowCount, list);
                }
            }

            /// <summary>
            /// Returns a CheckResponse built the same way as CheckDoubtIn, from fields "1" and "2"
            /// of the first row.
            /// </summary>
            public class CheckDoubtOut : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    YZFManagement.CheckResponse response = new YZFManagement.CheckResponse();
                    if (message.Count > 0)
                    {
                        response.Code = message[0].GetString("1");
                        response.CodeMessage = message[0].GetString("2");
                    }
                    return response;
                }
            }

            /// <summary>
            /// Returns a PageResult of CheckRecordInfo. Fields "6", "8" and "9" are
            /// presence-checked and become null when absent.
            /// </summary>
            public class QueryCheckRecordInfo : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    int start = message[0].GetInt(Tag.START);
                    int limit = message[0].GetInt(Tag.LIMIT);
                    int rowCount = message[0].GetInt(Tag.TOTAL_SIZE);
                    IList<YZFManagement.CheckRecordInfo> list = new List<YZFManagement.CheckRecordInfo>();
                    DataGroup group = message[0].GetGroup("1");
                    if ((group != null) && (group.Count > 0))
                    {
                        for (int i = 0; i < group.Count; i++)
                        {
                            list.Add(new CheckRecordInfo
                            {
                                OpenDay = group[i].GetString("1"),
                                ClearingMemberId = group[i].GetString("2"),
                                Type = group[i].GetString("3"),
                                InOutType = group[i].GetString("4"),
                                Amount = group[i].GetLong("5"),
                                IdInOut = (group[i]["6"] != null) ? new long?(group[i].GetLong("6")) : null,
                                BankSeq = group[i].GetString("7"),
                                CheckTime = (group[i]["8"] != null) ? new DateTime?(group[i].GetDate("8")) : null,
                                ID = (group[i]["9"] != null) ? new long?(group[i].GetLong("9")) : null
                            });
                        }
                    }
                    return new PageResult<YZFManagement.CheckRecordInfo>(start, limit, rowCount, list);
                }
            }

            /// <summary>
            /// Returns the header's response code as a boxed int rather than a CheckResponse, so
            /// callers must cast the result to int.
            /// </summary>
            public class CheckBindBankCard : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    // The code comes from message.Header, not from a data row, so a reply with no
                    // rows still yields a value.
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                    
                }
            }

            /// <summary>
            /// Returns a CheckResponse from fields "1" and "2" of the first row; an empty reply
            /// gives a response with both properties null.
            /// </summary>
            public class BindBankCard : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    YZFManagement.CheckResponse response = new YZFManagement.CheckResponse();
                    if (message.Count > 0)
                    {
                        response.Code = message[0].GetString("1");
                        response.CodeMessage = message[0].GetString("2");
                    }
                    return response;
                }
            }

            /// <summary>
            /// Same shape as BindBankCard: a CheckResponse filled from the first row, or left with
            /// null properties when there are no rows.
            /// </summary>
            public class UnBindBankCard : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    YZFManagement.CheckResponse response = new YZFManagement.CheckResponse();
                    if (message.Count > 0)
                    {
                        response.Code = message[0].GetString("1");
                        response.CodeMessage = message[0].GetString("2");
                    }
                    return response;
                }
            }

            /// <summary>
            /// Returns a PageResult of FundInLimitInfo from the first row's paging fields and group
            /// "1".
            /// </summary>
            public class QueryFundInLimit : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    int start = message[0].GetInt(Tag.START);
                    int limit = message[0].GetInt(Tag.LIMIT);
                    int rowCount = message[0].GetInt(Tag.TOTAL_SIZE);
                    IList<YZFManagement.FundInLimitInfo> list = new List<YZFManagement.FundInLimitInfo>();
                    DataGroup group = message[0].GetGroup("1");
                    if ((group != null) && (group.Count > 0))
                    {
                        for (int i = 0; i < group.Count; i++)
                        {
                            // Key "1" feeds LimitCount and key "2" feeds FundInCount. A maintainer
                            // matching this to EditFundInLimit, which sends the limit in its own
                            // field "2", should note that the two messages number their fields
                            // independently.
                            list.Add(new YZFManagement.FundInLimitInfo
                            {
                                LimitCount = group[i].GetLong("1"),
                                FundInCount = group[i].GetLong("2"),
                                MemberId = group[i].GetString("3"),
                                MemberName = group[i].GetString("4")
                            });
                        }
                    }
                    return new PageResult<YZFManagement.FundInLimitInfo>(start, limit, rowCount, list);
                }
            }

            /// <summary>
            /// Like CheckBindBankCard, returns only the header response code as a boxed int.
            /// </summary>
            public class EditFundInLimit : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                }
            }

            /// <summary>
            /// Returns an IList of AreaCodeInfo with one entry per top-level row, or an empty list
            /// when the reply has no rows.
            /// </summary>
            public class QueryAreaCode : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    IList<YZFManagement.AreaCodeInfo> list = new List<YZFManagement.AreaCodeInfo>();
                    if (message.Count > 0)
                    {
                        for (int i = 0; i < message.Count; i++)
                        {
                            list.Add(new YZFManagement.AreaCodeInfo
                            {
                                AreaCode = message[i].GetString("1"),
                                AreaName = message[i].GetString("2")
                            });
                        }
                    }
                    return list;
                }
            }

            /// <summary>
            /// Returns a CheckResponse from fields "1" and "2" of the first row, with both
            /// properties null when the reply has no rows.
            /// </summary>
            public class QueryDoubtOutBankStatus : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    YZFManagement.CheckResponse response = new YZFManagement.CheckResponse();
                    if (message.Count > 0)
                    {
                        response.Code = message[0].GetString("1");
                        response.CodeMessage = message[0].GetString("2");
                    }
                    return response;
                }
            }
        }
        
        /// <summary>
        /// Shared by every request builder and converter. Nested classes reach it through the
        /// enclosing type, so it is initialised before the first log call.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(YZFManagement));
    }
}
