/*
 * Converts a deal order query reply into a list of DealOrderInfo, one per row, when the header's
 * response code is 0, and returns null for any other code. Fields 1 to 12 map in order to the
 * constructor's parameters, from order id to member id.
 */
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public class DealOrderQueryResponse : MessageConverter
    {
        #region MessageConverter 成员

        public object Convert(JALRITIA.Net.Message message)
        {
            // Stays null unless the code is 0. With no IsEmpty check here, a code 0 reply with no
            // rows gives an empty list, whereas DealOrderPush returns null for an empty message.
            List<DealOrderInfo> list = null;

            if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
            {
                list = new List<DealOrderInfo>();

                foreach (JALRITIA.Net.DataRow data in (JALRITIA.Net.DataGroup)message)
                {
                    // Field 4 is the bool BuySell; fields 5 to 8 and 10 are longs. When field 11
                    // is absent, Time is null instead of the field being passed to GetDate.
                    list.Add(new DealOrderInfo(
                        data.GetString("1"),
                        data.GetString("2"),
                        data.GetString("3"),
                        data.GetBool("4"),
                        data.GetLong("5"),
                        data.GetLong("6"),
                        data.GetLong("7"),
                        data.GetLong("8"),
                        data.GetString("9"),
                        data.GetLong("10"),
                        data["11"] != null ? data.GetDate("11") : new DateTime?(),
                        data.GetString("12")));
                }
            }

            return list;
        }

        /// <summary>
        /// DealOrderPush also builds this type, so changing the constructor or field order affects
        /// both converters.
        /// </summary>
        public class DealOrderInfo
        {
            /// <summary>
            /// dealOrderId is stored as DealId, and every value is set only here because the
            /// setters are private.
            /// </summary>
            public DealOrderInfo(string orderId, string dealOrderId, string contractId, bool buySell,
                long price, long num, long deposit, long poundage, string type, long balance, DateTime? time, string memberId)
            {
                OrderId = orderId;
                DealId = dealOrderId;
                ContractId = contractId;
                BuySell = buySell;
                Price = price;
                Num = num;
                Deposit = deposit;
                Poundage = poundage;
                Type = type;
                Balance = balance;
                Time = time;
                MemberId = memberId;
            }

            public string OrderId { get; private set; }

            public string DealId { get; private set; }

            public string ContractId { get; private set; }

            public bool BuySell { get; private set; }

            public long Price { get; private set; }

            public long Num { get; private set; }

            public long Deposit { get; private set; }

            public long Poundage { get; private set; }

            public string Type { get; private set; }

            public long Balance { get; private set; }

            public DateTime? Time { get; private set; }

            public string MemberId { get; private set; }
        }

        #endregion
    }
}
