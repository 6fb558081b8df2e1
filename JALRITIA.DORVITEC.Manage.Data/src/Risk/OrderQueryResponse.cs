/*
 * Converts an order query response into a list of OrderInfo, one per body row, and returns null
 * when the response code is non-zero. Fields HFPTag.Tag1 to Tag16 map by position onto the
 * constructor arguments. Only the order time is optional: it becomes null when Tag12 is absent. No
 * IsEmpty check is made, so a successful response without rows gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Text;

using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Tag;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public class OrderQueryResponse:MessageConverter
    {
        /// <summary>
        /// Order record whose values are set once in the constructor. Price, Num, LeftNum, Deposit
        /// and Poundage are longs, as received. BuySell, DepositRatio, PoundageRatio and DepositWay
        /// are flags.
        /// </summary>
        public class OrderInfo
        {
            public string ContractId { get; private set; }

            public bool BuySell { get; private set; }

            public long Price { get; private set; }

            public long Num { get; private set; }

            /// <summary>
            /// 剩余未成交
            /// </summary>
            public long LeftNum { get; private set; }

            /// <summary>
            /// 定金总量
            /// </summary>
            public long Deposit { get; private set; }
            /// <summary>
            /// 定金是否按比例
            /// </summary>
            public bool DepositRatio { get; private set; }
            /// <summary>
            /// 手续费总量
            /// </summary>
            public long Poundage { get; private set; }
            /// <summary>
            /// 手续费是否按比例
            /// </summary>
            public bool PoundageRatio { get; private set; }

            /// <summary>
            /// VALID有效指令,EXPIR_DATE有效日指令,NEXT_SESSION下一交易节有效
            ///END_SESSION本交易节有效CONDITION条件指令 IOC指令
            /// </summary>
            public string Type { get; private set; }

            public string State { get; private set; }

            /// <summary>
            /// Nullable because the response may omit the time, and in that case Convert passes
            /// null instead of calling GetDate.
            /// </summary>
            public DateTime? Time { get; private set; }

            public string MemberId { get; private set; }

            public string OrderId { get; private set; }

            public string OffsetFlag { get; private set; }

            public bool DepositWay { get; private set; }

            /// <summary>
            /// Each argument is assigned to the property of the same name, and the parameter order
            /// is the order in which Convert reads Tag1 to Tag16.
            /// </summary>
            public OrderInfo(string contractId, bool buySell, long price, long num, long leftNum,
                long deposit, bool depositRatio, long poundage, bool poundageRatio, string type,
                string state, DateTime? time, string memberId, string orderId, string offsetFlag,bool depositWay)
            {
                this.ContractId = contractId; this.BuySell = buySell; this.Price = price;
                this.Num = num; this.LeftNum = leftNum; this.Deposit = deposit;this.DepositRatio = depositRatio;
                this.Poundage = poundage; this.PoundageRatio = poundageRatio; this.Type = type;
                this.State = state; this.Time = time; this.MemberId = memberId;
                this.OrderId = orderId;this.OffsetFlag = offsetFlag; this.DepositWay = depositWay;
            }
        }

        public object Convert(Message message)
        {
            List<OrderInfo> orderList = null;
            // Response code 0 is success. Any other code leaves orderList null, so callers can
            // tell a failure from an empty result.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
            {
                orderList = new List<OrderInfo>();
                foreach (DataRow row in message)
                {
                    // The indexer checks Tag12 before GetDate is called, so a missing time becomes
                    // null. Every other field is read directly, including the strings for Type,
                    // State and OffsetFlag.
                    orderList.Add(new OrderInfo(
                        row.GetString(HFPTag.Tag1),
                        row.GetBool(HFPTag.Tag2),
                        row.GetLong(HFPTag.Tag3),
                        row.GetLong(HFPTag.Tag4),
                        row.GetLong(HFPTag.Tag5),
                        row.GetLong(HFPTag.Tag6),
                        row.GetBool(HFPTag.Tag7),
                        row.GetLong(HFPTag.Tag8),
                        row.GetBool(HFPTag.Tag9),
                        row.GetString(HFPTag.Tag10),
                        row.GetString(HFPTag.Tag11),
                        row[HFPTag.Tag12]!=null?(DateTime?)row.GetDate(HFPTag.Tag12):null,
                        row.GetString(HFPTag.Tag13),
                        row.GetString(HFPTag.Tag14),
                        row.GetString(HFPTag.Tag15),
                        row.GetBool(HFPTag.Tag16)));
                }       
            }
            return orderList;
        }
    }
}
