/*
 * Groups the request builders and reply converters for automatic orders on the active market.
 * These cover querying orders (1402), adding one (1401), changing an order's status (1403),
 * querying the order log (1405) and resending (1407). Each request class holds its own field-key
 * constants and a static SendMessage that only builds and logs the message. Each converter turns a
 * reply either into a PageResult of OrderInfo or OrderLogInfo, or into the header response code.
 * Request and reply keys are defined independently, so the same number can name different fields
 * in each direction; for example, contract id is 1 in the 1402 request but 2 in its reply.
 */
using System;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA;
using JALRITIA.Utils;
namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public class AutomaticOrder
    {
        /// <summary>
        /// Represents one row of the 1402 reply. Numeric and date fields are nullable, so an absent
        /// or empty value stays null instead of becoming 0.
        /// </summary>
        public class OrderInfo
        {
            public long? ID { get; set; }
            public string ContractId { get; set; }
            public string ContractName { get; set; }
            public string MemberId { get; set; }
            public string MemberName { get; set; }
            public long? TotalQtt { get; set; }
            public long? DealQtt { get; set; }
            public long? Price { get; set; }
            public string Status { get; set; }
            public string Deposit { get; set; }
            public long? Operator { get; set; }
            public DateTime? OperateTime { get; set; }
        }
        /// <summary>
        /// Key map for the 1402 query request; here STATUS is 5 and DEPOSIT is 6, the reverse of
        /// OrderAddResquest.
        /// </summary>
        public class OrderQueryResquest
        {
            public const string MESSAGE_TYPE = "1402";
            public const string CONTRACT_ID = "1";
            public const string MEMBER_ID = "2";
            public const string TOTAL_QTT = "3";
            public const string PRICE = "4";
            public const string STATUS = "5";
            public const string DEPOSIT = "6";
            public const string START = "100";
            public const string LIMIT = "101";
            public static Message SendMessage(string contractId, string memberId, long? totalQtt, long? price, string status, string depposit, int start, int limit)
            {
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                DataRow row = message.NewRow();
                // Every filter is optional: strings are dropped when null or empty and numbers
                // when they have no value, so a call with only paging sends just keys 100 and 101.
                if (!string.IsNullOrEmpty(contractId)) row.SetString(CONTRACT_ID, contractId);
                if (!string.IsNullOrEmpty(memberId)) row.SetString(MEMBER_ID, memberId);
                if (totalQtt.HasValue) row.SetLong(TOTAL_QTT, totalQtt.Value);
                if (price.HasValue) row.SetLong(PRICE, price.Value);
                if (!string.IsNullOrEmpty(status)) row.SetString(STATUS, status);
                if (!string.IsNullOrEmpty(depposit)) row.SetString(DEPOSIT, depposit);
                row.SetInt(START, start);
                row.SetInt(LIMIT, limit);
                logger.Debug("自动下单信息查询请求包:" + message.ToString());
                return message;
            }
            public static Logger logger = LoggerManager.GetLogger(typeof(AutomaticOrder.OrderQueryResquest));
        }
        /// <summary>
        /// Key map for the 1402 reply: rows sit in the group under key 103, and paging sits under
        /// keys 100 to 102 of the first row.
        /// </summary>
        public class OrderQueryControvert : MessageConverter
        {
            public const string ID = "1";
            public const string CONTRACT_ID = "2";
            public const string MEMBER_ID = "3";
            public const string CONTRACT_NAME = "4";
            public const string MEMBER_NAME = "5";
            public const string TOTAL_QTT = "6";
            public const string DEAL_QTT = "7";
            public const string PRICE = "8";
            public const string STATUS = "9";
            public const string OPERTAOR = "10";
            public const string OPERATOR_TIME = "11";
            public const string DEPOSIT = "12";
            public const string START = "100";
            public const string LIMIT = "101";
            public const string TOTAL = "102";
            public const string LIST = "103";
            public object Convert(Message message)
            {
                logger.Debug("自动下单信息查询响应包:" + message.ToString());
                // A reply with no rows yields null. The response code is not checked, so any reply
                // that has rows is parsed as a page.
                if (message.Count > 0)
                {
                    DataRow row0 = message[0];
                    int Start = row0.GetInt(START);
                    int Limit = row0.GetInt(LIMIT);
                    int Total = row0.GetInt(TOTAL);
                    DataGroup OrderList = row0.GetGroup(LIST);
                    // The list is created up front, so a missing or empty group 103 gives a page
                    // with an empty list.
                    List<OrderInfo> datalist = new List<OrderInfo>();
                    if (OrderList != null && OrderList.Count > 0)
                    {
                        OrderInfo temp;
                        foreach (DataRow row in OrderList)
                        {
                            temp = new OrderInfo();
                            // Each numeric or date field is first read as a string and converted
                            // only when that string is non-empty; for example, an order with no
                            // deals yet keeps DealQtt null rather than 0.
                            if (!String.IsNullOrEmpty(row.GetString(ID)))
                                temp.ID = row.GetLong(ID);
                            temp.ContractId = row.GetString(CONTRACT_ID);
                            temp.MemberId = row.GetString(MEMBER_ID);
                            temp.ContractName = row.GetString(CONTRACT_NAME);
                            temp.MemberName = row.GetString(MEMBER_NAME);
                            if (!String.IsNullOrEmpty(row.GetString(TOTAL_QTT)))
                                temp.TotalQtt = row.GetLong(TOTAL_QTT);
                            if (!String.IsNullOrEmpty(row.GetString(DEAL_QTT)))
                                temp.DealQtt = row.GetLong(DEAL_QTT);
                            if (!String.IsNullOrEmpty(row.GetString(PRICE)))
                                temp.Price = row.GetLong(PRICE);
                            temp.Status = row.GetString(STATUS);
                            if (!String.IsNullOrEmpty(row.GetString(OPERTAOR)))
                                temp.Operator = row.GetLong(OPERTAOR);
                            if (!String.IsNullOrEmpty(row.GetString(OPERATOR_TIME)))
                                temp.OperateTime = row.GetDate(OPERATOR_TIME);
                            temp.Deposit = row.GetString(DEPOSIT);
                            datalist.Add(temp);
                        }
                    }
                    return new PageResult<OrderInfo>(Start, Limit, Total, datalist);
                }
                return null;
            }
            public static Logger logger = LoggerManager.GetLogger(typeof(AutomaticOrder.OrderQueryControvert));
        }
        /// <summary>
        /// Key map for the 1401 add request.
        /// </summary>
        public class OrderAddResquest
        {
            public const string MESSAGE_TYPE = "1401";
            public const string CONTRACT_ID = "1";
            public const string MEMBER_ID = "2";
            public const string TOTAL_QTT = "3";
            public const string PRICE = "4";
            public const string DEPOSIT = "5";
            public const string STATUS = "6";
            public static Message SendMessage(string contractId, string memberId, long? totalQtt, long? price, string deposit, string status)
            {
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                DataRow row = message.NewRow();
                // Contract, member, deposit and status are written unconditionally, even when null
                // or empty, while quantity and price are skipped when they have no value.
                row.SetString(CONTRACT_ID, contractId);
                row.SetString(MEMBER_ID, memberId);
                if (totalQtt.HasValue) row.SetLong(TOTAL_QTT, totalQtt.Value);
                if (price.HasValue) row.SetLong(PRICE, price.Value);
                row.SetString(DEPOSIT, deposit);
                row.SetString(STATUS, status);
                logger.Debug("自动下单录入请求包：" + message.ToString());
                return message;
            }
            public static Logger logger = LoggerManager.GetLogger(typeof(AutomaticOrder.OrderAddResquest));
        }

        public class OrderAddConvert : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(AutomaticOrder.OrderAddConvert));
            /// <summary>
            /// This is an explicit interface implementation, so Convert can be called only through
            /// a MessageConverter reference and not through an OrderAddConvert variable.
            /// </summary>
            object MessageConverter.Convert(Message message)
            {
                logger.Debug("自动下单录入响应：" + message.ToString());
                // The response code is returned only when the reply has at least one row, and a
                // reply without rows yields null. Callers can therefore see null, 0 or a non-zero
                // code.
                if (message.Count > 0)
                {
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                }
                return null;
            }
        }

        /// <summary>
        /// Key map for the 1403 status change; the order id is sent as a string under key 1.
        /// </summary>
        public class OrderEditStatusResquest
        {
            public const string MESSAGE_TYPE = "1403";
            public const string ID = "1";
            public const string STATUS = "2";
            public static Message SendMessage(string id, string status)
            {
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                DataRow row = message.NewRow();
                // Both id and status are written as given, without any empty check.
                row.SetString(ID, id);
                row.SetString(STATUS, status);
                logger.Debug("自动报单状态修改请求包：" + message.ToString());
                return message;
            }
            public static Logger logger = LoggerManager.GetLogger(typeof(AutomaticOrder.OrderEditStatusResquest));
        }

        public class OrderEditStatusConvert : MessageConverter
        {
            private Logger logger = LoggerManager.GetLogger(typeof(AutomaticOrder.OrderEditStatusConvert));
            /// <summary>
            /// Returns null for a reply without rows and otherwise the header response code,
            /// following the same rule as OrderAddConvert.
            /// </summary>
            object MessageConverter.Convert(Message message)
            {
                logger.Debug("自动报单状态修改响应：" + message.ToString());
                if (message.Count > 0)
                {
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                }
                return null;
            }
        }

        /// <summary>
        /// Represents one entry of the 1405 reply; OrderOtt is filled from key 12.
        /// </summary>
        public class OrderLogInfo
        {
            public string ContractId { get; set; }
            public string MemberId { get; set; }
            public long? TotalQtt { get; set; }
            public long? Price { get; set; }
            public string OpenDay { get; set; }
            public string Status { get; set; }
            public string Remark { get; set; }
            public long? AutoId { get; set; }
            public long? Operator { get; set; }
            public DateTime? OperateTime { get; set; }
            public string Deposit { get; set; }
            public long? OrderOtt { get; set; }
        }

        /// <summary>
        /// Key map for the 1405 log query. Keys 3 and 4 are not used as filters, and OPEN_DAY,
        /// STATUS and DEPOSIT have the same numbers as the matching reply fields.
        /// </summary>
        public class OrderLogQueryResquest
        {
            public const string MESSAGE_TYPE = "1405";
            public const string CONTRACT_ID = "1";
            public const string MEMBER_ID = "2";
            public const string OPEN_DAY = "5";
            public const string STATUS = "6";
            public const string DEPOSIT = "11";
            public const string START = "100";
            public const string LIMIT = "101";
            public static Message SendMessage(string contractId, string memberId, string openDay, string status, string deposit, int start, int limit)
            {
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                DataRow row = message.NewRow();
                // As in the 1402 query, empty filters are omitted and paging is always sent.
                if (!string.IsNullOrEmpty(contractId)) row.SetString(CONTRACT_ID, contractId);
                if (!string.IsNullOrEmpty(memberId)) row.SetString(MEMBER_ID, memberId);
                if (!string.IsNullOrEmpty(openDay)) row.SetString(OPEN_DAY, openDay);
                if (!string.IsNullOrEmpty(status)) row.SetString(STATUS, status);
                if (!string.IsNullOrEmpty(deposit)) row.SetString(DEPOSIT, deposit);
                row.SetInt(START, start);
                row.SetInt(LIMIT, limit);
                logger.Debug("自动下单记录查询请求包:" + message.ToString());
                return message;
            }
            public static Logger logger = LoggerManager.GetLogger(typeof(AutomaticOrder.OrderLogQueryResquest));
        }

        /// <summary>
        /// Key map for the 1405 reply. Unlike the order query reply, contract id is key 1 here;
        /// rows sit in group 103, and paging sits under keys 100 to 102.
        /// </summary>
        public class OrderLogQueryControvert : MessageConverter
        {
            public const string CONTRACT_ID = "1";
            public const string MEMBER_ID = "2";
            public const string TOTAL_QTT = "3";
            public const string PRICE = "4";
            public const string OPEN_DAY = "5";
            public const string STATUS = "6";
            public const string REMARK = "7";
            public const string AUTO_ID = "8";
            public const string OPERATOR = "9";
            public const string OPERATE_TIME = "10";
            public const string DEPOSIT = "11";
            public const string ORDER_QTT = "12";
            public const string START = "100";
            public const string LIMIT = "101";
            public const string TOTAL = "102";
            public const string LIST = "103";
            public object Convert(Message message)
            {
                logger.Debug("自动下单信息记录响应包:" + message.ToString());
                // Returns null only for a reply without rows; otherwise it returns a page whose
                // list may be empty.
                if (message.Count > 0)
                {
                    DataRow row0 = message[0];
                    int Start = row0.GetInt(START);
                    int Limit = row0.GetInt(LIMIT);
                    int Total = row0.GetInt(TOTAL);
                    DataGroup OrderList = row0.GetGroup(LIST);
                    List<OrderLogInfo> datalist = new List<OrderLogInfo>();
                    if (OrderList != null && OrderList.Count > 0)
                    {
                        OrderLogInfo temp;
                        foreach (DataRow row in OrderList)
                        {
                            temp = new OrderLogInfo();
                            temp.ContractId = row.GetString(CONTRACT_ID);
                            temp.MemberId = row.GetString(MEMBER_ID);
                            if (!String.IsNullOrEmpty(row.GetString(TOTAL_QTT)))
                                temp.TotalQtt = row.GetLong(TOTAL_QTT);
                            if (!String.IsNullOrEmpty(row.GetString(PRICE)))
                                temp.Price = row.GetLong(PRICE);
                            temp.OpenDay = row.GetString(OPEN_DAY);
                            temp.Status = row.GetString(STATUS);
                            temp.Remark = row.GetString(REMARK);
                            // AutoId, Operator, OperateTime and OrderOtt follow the same rule as
                            // the other optional fields: each is read as a string first and
                            // converted only when that string is non-empty.
                            if (!String.IsNullOrEmpty(row.GetString(AUTO_ID)))
                                temp.AutoId = row.GetLong(AUTO_ID);
                            if (!String.IsNullOrEmpty(row.GetString(OPERATOR)))
                                temp.Operator = row.GetLong(OPERATOR);
                            if (!String.IsNullOrEmpty(row.GetString(OPERATE_TIME)))
                                temp.OperateTime = row.GetDate(OPERATE_TIME);
                            temp.Deposit = row.GetString(DEPOSIT);
                            if (!String.IsNullOrEmpty(row.GetString(ORDER_QTT)))
                                temp.OrderOtt = row.GetLong(ORDER_QTT);
                            datalist.Add(temp);
                        }
                    }
                    return new PageResult<OrderLogInfo>(Start, Limit, Total, datalist);
                }
                return null;
            }
            public static Logger logger = LoggerManager.GetLogger(typeof(AutomaticOrder.OrderLogQueryControvert));
        }

        /// <summary>
        /// Key map for the 1407 resend request, which sends an auto id, a trading day and a status.
        /// </summary>
        public class OrderReStartResquest
        {
            public const string MESSAGE_TYPE = "1407";
            public const string AUTO_ID = "1";
            public const string OPEN_DAY = "2";
            public const string STATUS = "3";
            public static Message SendMessage(long? autoId, string openDay, string status)
            {
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                DataRow row = message.NewRow();
                // The auto id is skipped when it has no value, but the trading day and status are
                // always written, even when null.
                if (autoId.HasValue) row.SetLong(AUTO_ID, autoId.Value);
                row.SetString(OPEN_DAY, openDay);
                row.SetString(STATUS, status);
                logger.Debug("自动下单重发请求包:" + message.ToString());
                return message;
            }
            public static Logger logger = LoggerManager.GetLogger(typeof(AutomaticOrder.OrderReStartResquest));
        }
        public class OrderReStartControvert : MessageConverter
        {
            /// <summary>
            /// This is an explicit interface implementation that returns null for a reply without
            /// rows and otherwise the header response code.
            /// </summary>
            object MessageConverter.Convert(Message message)
            {
                logger.Debug("自动下单重发响应包：" + message.ToString());
                if (message.Count > 0)
                {
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                }
                return null;
            }
            public static Logger logger = LoggerManager.GetLogger(typeof(AutomaticOrder.OrderReStartControvert));
        }

    }
}
