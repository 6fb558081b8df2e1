/*
 * Builds outgoing request messages for order queries and forced order cancellation, and defines
 * OrderInfo, the order record used by these requests and by the order query responses. Each static
 * builder creates a request of a fixed message type for RuntimeValues.ActiveMarketId, adds at most
 * one top-level row, logs the packet at debug level and returns it without sending it. OrderCancle
 * reads back OrderInfo objects of the kind the query responses produce, taking member, contract,
 * side, deposit way, price and quantity from each.
 */
using System;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public class OrderInfo
    {
        /// <summary>
        /// The parameters do not follow the property order: flag, type and orderWay come before
        /// num, price and leftNum, and time sets OperatorTime. Callers passing arguments by
        /// position must match this list exactly.
        /// </summary>
        public OrderInfo(string orderId, string contractId, string memberId, string memberName, bool buySell, bool depositWay,
            string flag, string type, string orderWay, long? num, long? price, long? leftNum, string status, long? operatorId, DateTime? time, string remark)
        {
            OrderId = orderId;
            ContractId = contractId;
            MemberId = memberId;
            MemberName = memberName;
            BuySell = buySell;
            OrderFlag = flag;
            OrderWay = orderWay;
            Num = num;
            Price = price;
            Status = status;
            OperatorId = operatorId;
            OperatorTime = time;
            LeftNum = leftNum;
            OrderType = type;
            DepositWay = depositWay;
            Remark = remark;
        }

        public string OrderId { get; private set; }

        public string ContractId { get; private set; }

        public string MemberId { get; private set; }

        public string MemberName { get; private set; }

        public bool BuySell { get; private set; }

        public bool DepositWay { get; private set; }

        public string OrderFlag { get; private set; }

        public string OrderType { get; private set; }

        public string OrderWay { get; private set; }

        public long? Num { get; private set; }

        public long? Price { get; private set; }

        public long? LeftNum { get; private set; }

        public string Status { get; private set; }

        public string Remark { get; private set; }

        public long? OperatorId { get; private set; }

        public DateTime? OperatorTime { get; private set; }

        public DateTime? OrderTime { get; private set; }
    }

    public class QutationBuySellRequest
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(QutationBuySellRequest));
        /// <summary>
        /// 报单查询请求
        /// </summary>
        public static JALRITIA.Net.Message OrderQuery(string contractId)
        {
            var message = Packet.CreateRequestMessage("662",
                RuntimeValues.ActiveMarketId);

            // A null or empty contract ID adds no row, which gives a message with no filter
            // fields.
            if (!string.IsNullOrEmpty(contractId))
            {
                var row = message.NewRow();

                row.SetString("1", contractId);
            }

            logger.Debug("查询报单请求包"+message.ToString());

            return message;
        }
        /// <summary>
        /// 强制撤销的报单信息
        /// </summary>
        public static JALRITIA.Net.Message OrderCancleQuery(DateTime? timeStart, DateTime? timeEnd, int curPosition, int perPage)
        {
            var message = Packet.CreateRequestMessage("663",
                RuntimeValues.ActiveMarketId);

            // The row is always added because the paging fields 3 (position) and 4 (page size) are
            // always written; the date bounds in tags 1 and 2 are written only when given.
            var row = message.NewRow();
            if (timeStart.HasValue)
            {
                row.SetDate("1", timeStart.Value);
            }
            if (timeEnd.HasValue)
            {
                row.SetDate("2", timeEnd.Value);
            }
            row.SetInt("3", curPosition).SetInt("4", perPage);

            logger.Debug("查询撤销的报单信息请求包"+message.ToString());

            return message;
        }
        /// <summary>
        /// 强制撤单
        /// </summary>
        public static JALRITIA.Net.Message OrderCancle(string remark, List<OrderInfo> orderIds)
        {
            var message = Packet.CreateRequestMessage("884",
                RuntimeValues.ActiveMarketId);
            DataGroup group = new DataGroup();
            // Price and Num must have values, because Nullable.Value throws
            // InvalidOperationException when one is null, so a single incomplete OrderInfo stops
            // the whole message from being built. A null orderIds list also throws here.
            foreach (OrderInfo info in orderIds)
            {
                group.NewRow().SetString("2", info.OrderId)
                        .SetString("1", info.MemberId)
                        .SetString("3", info.ContractId)
                        .SetBool("4", info.BuySell)
                        .SetBool("5", info.DepositWay)
                        .SetLong("6", info.Price.Value)
                        .SetLong("7", info.Num.Value);
            }

            // The order rows go into a nested group under tag 1 of the single top-level row, with
            // the remark beside it in tag 2 only when it is not empty.
            var row = message.NewRow();
            row.SetGroup("1", group);
            if (!string.IsNullOrEmpty(remark))
            {
                row.SetString("2", remark);
            }

            logger.Debug("强制撤单请求包"+message.ToString());
            return message;
        }
    }
}
