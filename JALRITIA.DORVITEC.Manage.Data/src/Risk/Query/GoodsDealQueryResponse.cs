/*
 * Builds a paged trade query and turns its reply into a PageResult of DealInfo records.
 * GoodsDealRequest.MemberTradeQuery writes each optional filter into one row of a message created
 * with code "722" only when the filter has a value, and always writes the position and page size.
 * GoodsDealQueryResponse.Convert reads three paging counters from the reply's first row. It reads
 * the trade rows from the group under key "4", building one DealInfo per row.
 */
using System;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    public class GoodsDealRequest
    {
        /// <summary>
        /// String filters are skipped when null or empty, and nullable filters when they have no
        /// value. For example, priceLow 100 with priceUp null writes key "9" and leaves key "10"
        /// out, and a null buySell omits key "6" entirely rather than sending false.
        /// </summary>
        public static Message MemberTradeQuery(string contractId, string memberId, string o_memberId, string tradeType, string orderWay, bool? buySell, DateTime? timeStart, 
            DateTime? timeEnd, long? priceLow, long? priceUp, long? dealNumLow, long? dealNumUp, int curPosition, int perPage)
        {
            Message message = Packet.CreateRequestMessage("722", RuntimeValues.ActiveMarketId);
            DataRow row = message.NewRow();
            if (!string.IsNullOrEmpty(contractId))
                row.SetString("1", contractId);
            if (!string.IsNullOrEmpty(memberId))
                row.SetString("2", memberId);
            if (!string.IsNullOrEmpty(o_memberId))
                row.SetString("3", o_memberId);
            if (!string.IsNullOrEmpty(tradeType))
                row.SetString("4", tradeType);
            if (!string.IsNullOrEmpty(orderWay))
                row.SetString("5", orderWay);
            if (buySell.HasValue)
                row.SetBool("6", buySell.Value);
            if (timeStart.HasValue)
                row.SetDate("7", timeStart.Value);
            if (timeEnd.HasValue)
                row.SetDate("8", timeEnd.Value);
            if (priceLow.HasValue)
                row.SetLong("9", priceLow.Value);
            if (priceUp.HasValue)
                row.SetLong("10", priceUp.Value);
            if (dealNumLow.HasValue)
                row.SetLong("11", dealNumLow.Value);
            if (dealNumUp.HasValue)
                row.SetLong("12", dealNumUp.Value);
            // Paging keys "13" and "14" are written on every call, including zero values.
            row.SetInt("13", curPosition).SetInt("14", perPage);
            logger.Debug(message.ToString());
            return message;
        }
        /// <summary>
        /// Static initialization assigns the logger before MemberTradeQuery first reads it.
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(GoodsDealRequest));
    }
    public class GoodsDealQueryResponse:MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(GoodsDealQueryResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // An empty reply returns null, which differs from a reply that has a first row but no
            // group.
            if (message.IsEmpty)
                return null;
            PageResult<DealInfo> results = null;
            DataGroup group = message[0].GetGroup("4");
            List<DealInfo> dealList = null;
            // When key "4" holds no group, dealList stays null, and a PageResult is still built
            // with the counters and that null list.
            if (group !=null)
            {
                dealList = new List<DealInfo>();
                foreach(DataRow row in group)
                {
                    // The values are positional. Key "16" fills detailSeq ahead of the two dates,
                    // keys "17" and "20" become null dates when absent, and key "21" fills
                    // OpenCostNew.
                    dealList.Add(new DealInfo(row.GetString("1"), row.GetString("2"), row.GetString("3"), row.GetString("4"), row.GetBool("5"), row.GetString("6"),
                        row.GetString("7"), row.GetString("8"), row.GetLong("9"), row.GetLong("10"), row.GetLong("11"), row.GetLong("12"), row.GetLong("13"), row.GetLong("14"), row.GetLong("15"), row.GetString("16"), row["17"] == null ? (DateTime?)null : row.GetDate("17"),
                       row.GetString("18"), row.GetString("19"), row["20"] == null ? (DateTime?)null : row.GetDate("20"),row.GetLong("21")));
                }
            }
            // The counters are read from keys "2", "3" and "1" in that order. The argument
            // position, not the key number, decides which PageResult parameter each value reaches.
            results = new PageResult<DealInfo>(message[0].GetInt("2"), message[0].GetInt("3"), message[0].GetInt("1"), dealList);
            return results;
        }
        public class DealInfo
        {
            /// <summary>
            /// 成交编号
            /// </summary>
            public string DealId { get; private set; }
            /// <summary>
            /// 会员号
            /// </summary>
            public string MemberId { get; private set; }
            /// <summary>
            /// 对方会员号
            /// </summary>
            public string OppMemberId { get; private set; }
            /// <summary>
            /// 合约号
            /// </summary>
            public string ContractId { get; private set; }
            /// <summary>
            /// 买卖标志 0买 1卖
            /// </summary>
            public bool BuySell { get; private set; }
            /// <summary>
            /// 开平标志
            /// </summary>
            public string OffsetFlag { get; private set; }
            /// <summary>
            /// 成交类型
            /// </summary>
            public string DealType { get; private set; }
            /// <summary>
            /// 操作类型
            /// </summary>
            public string OperateType { get; private set; }
            /// <summary>
            /// 成交价格
            /// </summary>
            public long DealPrice { get; private set; }

            /// <summary>
            /// 成交数量
            /// </summary>
            public long DealQty { get; private set; }
            /// <summary>
            /// 保证金
            /// </summary>
            public long DepositNum { get; private set; }
            /// <summary>
            /// 仓单费
            /// </summary>
            public long WreceiptNum { get; private set; }
            /// <summary>
            /// 手续费
            /// </summary>
            public long Poundage { get; private set; }
            /// <summary>
            /// 发生资金-建仓平仓盈亏
            /// </summary>
            public long OpenCost { get; private set; }
            /// <summary>
            /// 结余
            /// </summary>
            public long Balance { get; private set; }
            /// <summary>
            /// 成交时间
            /// </summary>
            public DateTime? DealTime { get; private set; }
            /// <summary>
            /// 委托号
            /// </summary>
            public string OrderId { get; private set; }
            /// <summary>
            /// 对方委托号
            /// </summary>
            public string OppOrderId { get; private set; }
            /// <summary>
            /// 委托时间
            /// </summary>
            public DateTime? OrderTime { get; private set; }
            /// <summary>
            /// 发生资金
            /// </summary>
            public long OpenCostNew { get; private set; }
            /// <summary>
            /// 详细排序ID
            /// </summary>
            public string DetailSeq { get; private set; }

            /// <summary>
            /// Copies the 21 arguments one-to-one. The parameter order differs from the property
            /// declaration order, with detailSeq placed before dealTime, and deposit and wreceipt
            /// are stored as DepositNum and WreceiptNum.
            /// </summary>
            public DealInfo(string dealId,string memberId,string oppMemberId,string contractId,bool buySell,string offsetFlag,string dealType,string operateType,
                long dealPrice,long dealQty,long deposit,long wreceipt, long poundage, long openCost, long balance, string detailSeq, DateTime? dealTime, string orderId, string oppOrderId,
                DateTime? orderTime, long openCostNew)
            {
                DealId = dealId;
                MemberId = memberId;
                OppMemberId = oppMemberId;
                ContractId = contractId;
                BuySell = buySell;
                OffsetFlag = offsetFlag;
                DealType = dealType;
                OperateType = operateType;
                DealPrice = dealPrice;
                DealQty = dealQty;
                DepositNum = deposit;
                WreceiptNum = wreceipt; 
                Poundage = poundage; 
                OpenCost = openCost; 
                Balance = balance;
                DetailSeq = detailSeq;
                DealTime = dealTime;
                OrderId = orderId;
                OppOrderId = oppOrderId;
                OrderTime = orderTime;
                OpenCostNew = openCostNew;
            }
        }
    }
}
