/*
 * Builds the position-detail query (message type 724) for the active market and turns its reply
 * into PositionDetailInfo records. PositionDetailQuery writes a contract id, a member id and two
 * flags into one body row. GoodsPositionDetailQueryResponse.Convert reads the seventeen tags of
 * each reply row in order and passes them to the PositionDetailInfo constructor, whose properties
 * cannot change after construction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    public class GoodsPositionDetailRequest
    {
        public static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(GoodsPositionDetailRequest));

        /// <summary>
        /// 查询商品持仓明细
        /// </summary>
        /// <param name="contractId"></param>
        /// <param name="memberId"></param>
        /// <param name="buySell"></param>
        /// <param name="depositWay"></param>
        /// <returns></returns>
        public static Message PositionDetailQuery(string contractId,string memberId,bool buySell,bool depositWay)
        {
            // All four fields are written unconditionally. Because the two flags are booleans and
            // cannot be left out, this request has no form that asks for both directions or both
            // margin modes at once.
            Message messageRequest = Packet.CreateRequestMessage("724", RuntimeValues.ActiveMarketId);
            DataRow dataRow = messageRequest.NewRow();
            dataRow.SetString("1", contractId)
                .SetString("2", memberId)
                .SetBool("3", buySell)
                .SetBool("4", depositWay);
            logger.Debug(messageRequest.ToString());
            return messageRequest;
        }
    }

    /// <summary>
    /// 商品持仓明细
    /// </summary>
    public class GoodsPositionDetailQueryResponse:MessageConverter
    {
        public static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(GoodsPositionDetailQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // An empty message returns null rather than an empty list, so callers must handle both
            // null and a list.
            if (message.IsEmpty)
                return null;
            var result =  new List<PositionDetailInfo>();
            // Each top-level row is one position detail. Tags "1" to "17" map by position onto the
            // constructor parameters, for example tag "6" to price (OpenPrice) and tag "10" to
            // deposit (DepositRate). Reordering either side shifts every later field.
            foreach (DataRow row in message)
            {
                // Only the last field, deal time (tag "17"), is optional and becomes null when
                // absent. Every numeric and boolean tag is read directly with no null check.
                result.Add(new PositionDetailInfo(row.GetString("1"),
                    row.GetString("2"),
                    row.GetString("3"),
                    row.GetBool("4"),
                    row.GetBool("5"),
                    row.GetLong("6"),
                    row.GetLong("7"),
                    row.GetLong("8"),
                    row.GetLong("9"),
                    row.GetLong("10"),
                    row.GetBool("11"),
                    row.GetLong("12"),
                    row.GetLong("13"),
                    row.GetLong("14"),
                    row.GetBool("15"),
                    row.GetString("16"),
                    row["17"] == null ? null : (DateTime?)row.GetDate("17")));
            }
            return result;
        }

        /// <summary>
        /// Every property has a private setter and is assigned only in the constructor, so an
        /// instance stays as built.
        /// </summary>
        public class PositionDetailInfo
        {
            /// <summary>
            /// 持仓明细序号
            /// </summary>
            public string DetailAeq { get; private set; }
            /// <summary>
            /// 会员代码
            /// </summary>
            public string MemberId { get; private set; }
   
            /// <summary>
            /// 合约代码
            /// </summary>
            public string ContractId { get; private set; }
            /// <summary>
            /// 买卖方向
            /// </summary>
            public bool BuySell { get; private set; }
            /// <summary>
            /// 保证金模式
            /// </summary>
            public bool DepositWay { get; private set; }
            /// <summary>
            /// 开仓价格
            /// </summary>
            public long OpenPrice { get; private set; }
            /// <summary>
            /// 持仓价
            /// </summary>
            public long PositionPrice { get; private set; }
            /// <summary>
            /// 开仓数量
            /// </summary>
            public long DealQty { get; private set; }
            /// <summary>
            /// 持仓数量
            /// </summary>
            public long LeftQty { get; private set; }
            /// <summary>
            /// 保证金
            /// </summary>
            public long DepositRate { get; private set; }
            /// <summary>
            /// 保证金参数是否为比率
            /// </summary>
            public bool DepositRatio { get; private set; }
            /// <summary>
            /// 特殊持仓保证金
            /// </summary>
            public long FrozenSpecify { get; private set; }
            /// <summary>
            /// 风险持仓保证金
            /// </summary>
            public long FrozenRisk { get; private set; }
            /// <summary>
            /// 交割保证金
            /// </summary>
            public long FrozenDelivery { get; private set; }
            /// <summary>
            /// 是否当日
            /// </summary>
            public bool IsToday { get; private set; }
            /// <summary>
            /// 持仓类型
            /// </summary>
            public string Type { get; private set; }
            /// <summary>
            /// 成交（开仓）时间
            /// </summary>
            public DateTime? DealTime { get; private set; }

            /// <summary>
            /// Assigns each argument to its property in declaration order. Note that detailSeq
            /// lands in DetailAeq, price in OpenPrice and deposit in DepositRate, where the
            /// property names differ from the parameter names.
            /// </summary>
            public PositionDetailInfo(string detailSeq, string memberId, string contractId, bool buySell, bool depositWay,
                long price, long positionPrice, long dealQty, long leftQty, long deposit, bool depositRatio,
                long frozenSpecify, long frozenRisk, long frozenDelivery, bool isToday, string type, DateTime? dealTime)
            {
                DetailAeq = detailSeq;
                MemberId = memberId;
                ContractId = contractId;
                BuySell = buySell;
                DepositWay = depositWay;
                OpenPrice = price;
                PositionPrice = positionPrice;
                DealQty = dealQty;
                LeftQty = leftQty;
                DepositRate = deposit;
                DepositRatio = depositRatio;
                FrozenSpecify = frozenSpecify;
                FrozenRisk = frozenRisk;
                FrozenDelivery = frozenDelivery;
                IsToday = isToday;
                Type = type;
                DealTime = dealTime;
            }
        }
    }
}
