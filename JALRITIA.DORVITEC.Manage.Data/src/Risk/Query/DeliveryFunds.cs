/*
 * Queries paged delivery-fund rows for type 902 and converts the reply into
 * PageResult<DeliveryFundsInfo>. DeliveryFundsRequest sends optional contract, member and
 * direction filters plus paging under codes "100" and "101". DeliveryFundsConvert reads the same
 * paging codes, plus a total under "102", back from the first response row. It fills one
 * DeliveryFundsInfo per row of group "1", and any amount field whose string form is empty stays
 * null rather than being read as a number.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    public class DeliveryFunds
    {
        /// <summary>
        /// Amounts are nullable longs, so a field absent from the response can be told apart from a
        /// zero amount.
        /// </summary>
        public class DeliveryFundsInfo
        {
            /// <summary>
            /// 会员代码
            /// </summary>
            public String MemberId { set; get; }
            /// <summary>
            /// 会员名称
            /// </summary>
            public String MemberName { set; get; }
            /// <summary>
            /// 动态权益
            /// </summary>
            public Int64? Dtqy { set; get; }
            /// <summary>
            /// 保证金
            /// </summary>
            public Int64? ValbFund { set; get; }
            /// <summary>
            /// 仓单对冲
            /// </summary>
            public Int64? Hedge { set; get; }
            /// <summary>
            /// 交收保证金
            /// </summary>
            public Int64? Occp { set; get; }
            /// <summary>
            /// 实际权益
            /// </summary>
            public Int64? Sjqy { set; get; }
            /// <summary>
            /// 交收货款余额
            /// </summary>
            public Int64? DeliveryBlance { set; get; }
            /// <summary>
            /// 交收货款欠款
            /// </summary>
            public Int64? DeliveryPound { set; get; }
            /// <summary>
            /// 通保货款
            /// </summary>
            public Int64? Tbhk { set; get; }


            /// <summary>
            /// Contract, direction and the Djcd value are kept as strings exactly as received,
            /// while quantity, cost and Jtqy follow the nullable-amount rule.
            /// </summary>
            public String ContractId { set; get; }
            public String IsBuy { set; get; }
            public Int64? Qtt { set; get; }
            public String Djcd { set; get; }
            public Int64? PositionCost { set; get; }
            public Int64? Jtqy { set; get; }



        }

        public class DeliveryFundsRequest
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(DeliveryFundsRequest));
            public const string MESSAGE_TYPE = "902";
            /// <summary>
            /// The paging codes "100" and "101" match START and LIMIT in DeliveryFundsConvert, so
            /// both sides must change together.
            /// </summary>
            public const String START = "100";
            public const String LIMIT = "101";
            public const String CONTRACT_ID = "1";
            public const String MEMBER_ID = "2";
            public const String ISBUY = "3";


           
            public static Message SendMessage(String contractId,String memberId,String isBuy, int start, int limit)
            {
                Message request = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow datarow = request.NewRow();
                // Each filter is sent only when non-empty. IsBuy is a string here, not a bool as
                // in the Risk order queries.
                if (!string.IsNullOrEmpty(contractId))
                    datarow.SetString(CONTRACT_ID, contractId);
                if (!string.IsNullOrEmpty(memberId))
                    datarow.SetString(MEMBER_ID, memberId);
                if (!string.IsNullOrEmpty(isBuy))
                    datarow.SetString(ISBUY, isBuy);
                // Start and limit are always written, including zero values.
                datarow.SetInt(START, start).SetInt(LIMIT, limit);              
                logger.Debug("交收货款查询请求包:"+request.ToString());
                return request;
            }
        }



        /// <summary>
        /// Decodes the type 902 reply. Convert is an explicit interface implementation, so it can
        /// only be called through a MessageConverter reference.
        /// </summary>
        public class DeliveryFundsConvert : MessageConverter
        {
     
            private static Logger logger = LoggerManager.GetLogger(typeof(DeliveryFundsConvert));
            public const String START = "100";
            public const String LIMIT = "101";
            public const String TOTAL_SIZE = "102";

            /// <summary>
            /// The group code "1" lives at header level, while MEMBER_ID "1" and the other codes
            /// from "1" to "16" are read inside each list row.
            /// </summary>
            public const string LIST = "1";
            public const String MEMBER_ID = "1";
            public const String MEMBER_NAME = "2";
            public const String DTQY = "3";
            public const String VALB_FUND = "4";
            public const String HEDGE = "5";
            public const String OCCP = "6";
            public const String SJQY = "7";
            public const String DELIVERY_BALANCE = "8";
            public const String DELIVERY_POUND = "9";
            public const String TBHK = "10";
            public const String CONTRACT_ID = "11";
            public const String ISBUY = "12";
            public const String QTT = "13";
            public const String DJCD = "14";
            public const String POSITION_COST = "15";
            public const String JTQY = "16";


            object MessageConverter.Convert(Message message)
            {
                logger.Debug("查询货单响应包:" + message.ToString());
                // A message with no rows returns null instead of an empty page.
                if (message.Count > 0)
                {
                    List<DeliveryFundsInfo> infoList = new List<DeliveryFundsInfo>();
                    DataRow datarow = message[0];
                    // The loop runs only when the list group is present; a missing group gives an
                    // empty page.
                    DataGroup resultList = datarow.GetGroup(LIST);
                    // Paging values are read from the header row before the group is checked, so
                    // they are returned even when the list is absent.
                    int start = datarow.GetInt(START);
                    int limit = datarow.GetInt(LIMIT);
                    int totalSize = datarow.GetInt(TOTAL_SIZE);
                    if (resultList != null)
                    foreach (DataRow sub in resultList)
                    {
                        DeliveryFundsInfo item = new DeliveryFundsInfo();
                        item.MemberId = sub.GetString(MEMBER_ID);
                        item.MemberName = sub.GetString(MEMBER_NAME);
                        // Tests the field's string form first and calls GetLong only when it is
                        // non-empty. A row whose DTQY reads as "" keeps Dtqy null, and each amount
                        // below follows the same pattern.
                        if (!String.IsNullOrEmpty(sub.GetString(DTQY)))
                        {
                            item.Dtqy = sub.GetLong(DTQY);
                        }
                        if (!String.IsNullOrEmpty(sub.GetString(VALB_FUND)))
                        {
                            item.ValbFund = sub.GetLong(VALB_FUND);
                        }
                        if (!String.IsNullOrEmpty(sub.GetString(HEDGE)))
                        {
                            item.Hedge = sub.GetLong(HEDGE);
                        }
                        if (!String.IsNullOrEmpty(sub.GetString(OCCP)))
                        {
                            item.Occp = sub.GetLong(OCCP);
                        }
                        if (!String.IsNullOrEmpty(sub.GetString(SJQY)))
                        {
                            item.Sjqy = sub.GetLong(SJQY);
                        }
                        if (!String.IsNullOrEmpty(sub.GetString(DELIVERY_BALANCE)))
                        {
                            item.DeliveryBlance = sub.GetLong(DELIVERY_BALANCE);
                        }
                        if (!String.IsNullOrEmpty(sub.GetString(DELIVERY_POUND)))
                        {
                            item.DeliveryPound = sub.GetLong(DELIVERY_POUND);
                        }
                        if (!String.IsNullOrEmpty(sub.GetString(TBHK)))
                        {
                            item.Tbhk = sub.GetLong(TBHK);
                        }
                        // ContractId and IsBuy are copied as strings with no emptiness check, so
                        // they can hold whatever GetString returns.
                        item.ContractId = sub.GetString(CONTRACT_ID);
                        item.IsBuy = sub.GetString(ISBUY);
                        if (!String.IsNullOrEmpty(sub.GetString(QTT)))
                        {
                            item.Qtt = sub.GetLong(QTT);
                        }
                        // Djcd is likewise stored as received, without any numeric conversion.
                        item.Djcd= sub.GetString(DJCD);
                        if (!String.IsNullOrEmpty(sub.GetString(POSITION_COST)))
                        {
                            item.PositionCost = sub.GetLong(POSITION_COST);
                        }
                        if (!String.IsNullOrEmpty(sub.GetString(JTQY)))
                        {
                            item.Jtqy = sub.GetLong(JTQY);
                        }

                        infoList.Add(item);
                    }

                    // infoList is always created above, so this page holds an empty list, never
                    // null, when no rows arrive.
                    return new PageResult<DeliveryFundsInfo>(start, limit, totalSize, infoList);
                }

                return null;
            }
        }
    }


}
