/*
 * Turns a trade-query reply message into a PageResult of TradeInfo records. Convert reads the
 * message's first record: each row of its group "4" becomes one TradeInfo, filled positionally
 * from row keys "1" through "22". The record's own fields "2", "3" and "1" supply the page
 * arguments. TradeInfo is a read-only holder whose values are set once by its constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    public class MemberTradeQueryResponse : MessageConverter
    {
        public static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(MemberTradeQueryResponse));

        /// <summary>
        /// Returns null for an empty message. Otherwise it always returns a PageResult, even when
        /// group "4" is absent.
        /// </summary>
        public object Convert(Message message)
        {
            // Logging happens before the empty check, so empty replies are written to the debug
            // log as well.
            MemberTradeQueryResponse.logger.Debug(message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }
            PageResult<TradeInfo> result = null;
            // This is reached only after IsEmpty was false, and it reads just the first record;
            // any further records are ignored.
            DataGroup group = message[0].GetGroup("4");
            List<TradeInfo> trades = null;
            if (group != null)
            {
                // The list is created only when the group exists. A reply without group "4"
                // therefore yields a null list, while a group with no rows yields an empty one,
                // and callers can see the difference.
                trades = new List<TradeInfo>();
                foreach (DataRow item in group)
                {

                    // Argument n takes row key "n", matching the constructor's parameter order, so
                    // the two must change together. Keys "17" and "20" are null-checked first, so
                    // a missing time becomes a null DateTime? instead of being passed to GetDate.
                    trades.Add(new TradeInfo(
                        item.GetString("1"),
                        item.GetString("2"),
                        item.GetString("3"),
                        item.GetString("4"),
                        item.GetBool("5"),
                        item.GetString("6"),
                        item.GetString("7"),
                        item.GetString("8"),
                        item.GetLong("9"),
                        item.GetLong("10"),
                        item.GetLong("11"),
                        item.GetLong("12"),
                        item.GetLong("13"),
                        item.GetLong("14"),
                        item.GetLong("15"),
                        item.GetString("16"),
                        item["17"] != null ? item.GetDate("17") : (DateTime?)null,
                        item.GetString("18"),
                        item.GetString("19"),
                        item["20"] != null ? item.GetDate("20") : (DateTime?)null,
                        item.GetLong("21"),
                        item.GetDouble("22")
                        ));
                }
            }
            // The fields are passed in the order "2", "3", "1", not in numeric order; keep this
            // order when editing.
            result = new PageResult<TradeInfo>(
                message[0].GetInt("2"),
                message[0].GetInt("3"),
                message[0].GetInt("1"),
                trades);
            return result;
        }
        /// <summary>
        /// All setters are private and assigned only in the constructor, so a converted trade
        /// cannot be changed afterwards.
        /// </summary>
        public class TradeInfo
        {
            public string DealId { get; private set; }

            public string MemberId { get; private set; }

            public string OppMemberId { get; private set; }

            public string ContractId { get; private set; }

            public bool BuySell { get; private set; }

            public string OffsetFlag { get; private set; }

            public string DealType { get; private set; }

            public string OperateType { get; private set; }

            public long DealPrice { get; private set; }

            public long DealQty { get; private set; }

            public long DepositNum { get; private set; }

            public long WreceiptNum { get; private set; }

            public long Poundage { get; private set; }

            public long OpenCost { get; private set; }

            public long Balance { get; private set; }

            public string DetailSeq { get; private set; }

            public DateTime? DealTime { get; private set; }

            public string OrderId { get; private set; }

            public string OppOrderId { get; private set; }

            public DateTime? OrderTime { get; private set; }

            public long OpenCostNew { get; private set; }

            public double ExchangeRate { get; private set; }

            /// <summary>
            /// The parameters deposit and wreceipt fill DepositNum and WreceiptNum; every other
            /// parameter fills the property of the same name.
            /// </summary>
            public TradeInfo(string dealId, string memberId, string oppMemberId,
                string contractId, bool buySell, string offsetFlag,
                string dealType, string operateType, long dealPrice, long dealQty,
                long deposit, long wreceipt, long poundage, long openCost, long balance,
                string detailSeq, DateTime? dealTime, string orderId, string oppOrderId,
                DateTime? orderTime, long openCostNew, double exchangeRate)
            {
                this.DealId = dealId;
                this.MemberId = memberId;
                this.OppMemberId = oppMemberId;
                this.ContractId = contractId;
                this.BuySell = buySell;
                this.OffsetFlag = offsetFlag;
                this.DealType = dealType;
                this.OperateType = operateType;
                this.DealPrice = dealPrice;
                this.DealQty = dealQty;
                this.DepositNum = deposit;
                this.WreceiptNum = wreceipt;
                this.Poundage = poundage;
                this.OpenCost = openCost;
                this.Balance = balance;
                this.DetailSeq = detailSeq;
                this.DealTime = dealTime;
                this.OrderId = orderId;
                this.OppOrderId = oppOrderId;
                this.OrderTime = orderTime;
                this.OpenCostNew = openCostNew;
                this.ExchangeRate = exchangeRate;
            }
        }


    }

}
