/*
 * Holds one order's fields and moves its State as placing, cancel and deal messages arrive. One
 * constructor takes a complete record as given; the other builds a new order to place, with no
 * OrderId, LeftQtt equal to OrderQtt, OrderWay "1" and State WaitDeal. The internal On methods are
 * called by OrderInfoCollections under its lock, and each changes only the fields its message
 * carries. Final states come from bulletins, with OnCancelBulletin setting Canceled and
 * OnDealBulletin setting PartDeal or Dealed, while the response handlers only step between
 * intermediate states.
 */
using System;
using JALRITIA.DORVITEC.Trade;
using JALRITIA.DORVITEC.Trade.Data;

namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 订单记录
    /// </summary>
    public class OrderInfo
    {
        /// <summary>
        /// 委托号
        /// </summary>
        public string OrderId { get; private set; }
        /// <summary>
        /// 交易所代码
        /// </summary>
        public string ExchangeId { get; private set; }
        /// <summary>
        /// 合约代码
        /// </summary>
        public string ContractId { get; private set; }
        /// <summary>
        /// 客户代码
        /// </summary>
        public string ClientId { get; private set; }
        /// <summary>
        /// 结算客户代码
        /// </summary>
        public string ClearingClientId { get; private set; }
        /// <summary>
        /// 买卖方向
        /// </summary>
        public bool BuyDirection { get; private set; }
        /// <summary>
        /// 开平标志
        /// </summary>
        public OffsetFlag OffsetFlag { get; private set; }
        /// <summary>
        /// 委托类型
        /// </summary>
        public OrderType OrderType { get; private set; }
        /// <summary>
        /// 委托方式
        /// </summary>
        public string OrderWay { get; private set; }
        /// <summary>
        /// 明细流水号
        /// </summary>
        public string DetailSeq { get; private set; }
        /// <summary>
        /// 保证金方式
        /// </summary>
        public bool DepositWay { get; private set; }
        /// <summary>
        /// 委托价位
        /// </summary>
        public long OrderPrice { get; private set; }
        /// <summary>
        /// 委托数量
        /// </summary>
        public long OrderQtt { get; private set; }
        /// <summary>
        /// 剩余数量
        /// </summary>
        public long LeftQtt { get; private set; }
        /// <summary>
        /// 保证金
        /// </summary>
        public long DepositRate { get; private set; }
        /// <summary>
        /// 保证金比例
        /// </summary>
        public bool DepositRatio { get; private set; }
        /// <summary>
        /// 保证金收取方式
        /// </summary>
        public DepositCountType DepositType { get; private set; }
        /// <summary>
        /// 交易费
        /// </summary>
        public long PoundageRate { get; private set; }
        /// <summary>
        /// 交易费比例
        /// </summary>
        public bool PoundageRatio { get; private set; }
        /// <summary>
        /// 手续费
        /// </summary>
        public float TaxRate { get; private set; }
        /// <summary>
        /// 有效期限
        /// </summary>
        public DateTime? Validity { get; private set; }
        /// <summary>
        /// 操作员代码
        /// </summary>
        public long Operator { get; private set; }
        /// <summary>
        /// 下单时间
        /// </summary>
        public DateTime? OrderTime { get; private set; }
        /// <summary>
        /// 下单IP
        /// </summary>
        public string OrderIp { get; private set; }
        /// <summary>
        /// 委托状态
        /// </summary>
        public OrderState State { get; private set; }
        /// <summary>
        /// 撤单委托号
        /// </summary>
        public string CancelOrderId { get; private set; }
        /// <summary>
        /// 撤单操作员代码
        /// </summary>
        public long? CancelOperator { get; private set; }
        /// <summary>
        /// 撤单时间
        /// </summary>
        public DateTime? CancelTime { get; private set; }
        /// <summary>
        /// 撤单IP
        /// </summary>
        public string CancelIp { get; private set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; private set; }
        /// <summary>
        /// Settable only inside the assembly; OrderInfoCollections keys the order by this value
        /// while OrderId is still null.
        /// </summary>
        public string Seqeunce { get; internal set; }
        /// <summary>
        /// 是否强行撤单
        /// </summary>
        public bool ForceCancel { get; set; }
        /// <summary>
        /// Copies every argument as given with no checks, so State, LeftQtt and the cancel details
        /// are taken over unchanged rather than derived.
        /// </summary>
        internal OrderInfo(string orderId, string exchangeId, string contractId, string clientId, string clearingClientId, bool buyDirection, OffsetFlag offsetFlag, OrderType orderType, string orderWay, string detailSeq, bool depositWay, long orderPrice, long orderQtt, long leftQtt, long depositRate, bool depositRatio, DepositCountType depositType, long poundageRate, bool poundageRatio, float taxRate, DateTime? validity, long @operator, DateTime? orderTime, string orderIp, OrderState state, string cancelOrderId, long? cancelOperator, DateTime? cancelTime, string cancelIp, string remark)
        {
            this.OrderId = orderId;
            this.ExchangeId = exchangeId;
            this.ContractId = contractId;
            this.ClientId = clientId;
            this.ClearingClientId = clearingClientId;
            this.BuyDirection = buyDirection;
            this.OffsetFlag = offsetFlag;
            this.OrderType = orderType;
            this.OrderWay = orderWay;
            this.DetailSeq = detailSeq;
            this.DepositWay = depositWay;
            this.OrderPrice = orderPrice;
            this.OrderQtt = orderQtt;
            this.LeftQtt = leftQtt;
            this.DepositRate = depositRate;
            this.DepositRatio = depositRatio;
            this.DepositType = depositType;
            this.PoundageRate = poundageRate;
            this.PoundageRatio = poundageRatio;
            this.TaxRate = taxRate;
            this.Validity = validity;
            this.Operator = @operator;
            this.OrderTime = orderTime;
            this.OrderIp = orderIp;
            this.State = state;
            this.CancelOrderId = cancelOrderId;
            this.CancelOperator = cancelOperator;
            this.CancelTime = cancelTime;
            this.CancelIp = cancelIp;
            this.Remark = remark;
        }
        /// <summary>
        /// OrderId, Seqeunce, DetailSeq, the times, the IPs and the cancel fields stay null, so
        /// OrderInfoCollections keys this order by Seqeunce until a response supplies OrderId.
        /// </summary>
        internal OrderInfo(string exchangeId, string contractId, string clientId, bool buyDirection, OffsetFlag offsetFlag, OrderType orderType, bool depositWay, long orderPrice, long orderQtt, float taxRate, long @operator, long depositRate, bool depositRatio, DepositCountType depositType, long poundageRate, bool poundageRatio)
        {
            this.ExchangeId = exchangeId;
            this.ContractId = contractId;
            this.ClientId = clientId;
            this.BuyDirection = buyDirection;
            this.OffsetFlag = offsetFlag;
            this.OrderType = orderType;
            this.OrderWay = "1";
            this.DepositWay = depositWay;
            this.OrderPrice = orderPrice;
            this.OrderQtt = orderQtt;
            // Nothing is dealt yet, so the remaining quantity starts at the full order quantity;
            // OnCancelFail compares the two to rebuild the state.
            this.LeftQtt = orderQtt;
            this.DepositRate = depositRate;
            this.DepositRatio = depositRatio;
            this.DepositType = depositType;
            this.PoundageRate = poundageRate;
            this.PoundageRatio = poundageRatio;
            this.TaxRate = taxRate;
            this.Operator = @operator;
            this.State = OrderState.WaitDeal;
        }
        /// <summary>
        /// Takes the assigned OrderId and the deposit and fee terms from the response, replacing
        /// those given at construction.
        /// </summary>
        internal void OnOrdered(OrderResponse info)
        {
            this.OrderId = info.OrderId;
            this.DepositRate = info.DepositRate;
            this.DepositRatio = info.DepositRatio;
            this.DepositType = info.DepositType;
            this.PoundageRate = info.PoundageRate;
            this.PoundageRatio = info.PoundageRatio;
            this.OrderTime = info.OrderTime;
            this.OrderIp = info.OrderIp;
            // Only WaitDeal moves to NotDeal, so a state already advanced by an earlier bulletin,
            // such as PartDeal, is not stepped back.
            if (this.State == OrderState.WaitDeal)
                this.State = OrderState.NotDeal;
        }
        internal void OnCanceling(CancelOrderRequest info)
        {
            // The cancel operator is recorded even when the state is left alone.
            this.CancelOperator = info.Operator;
            // A fully dealt order keeps Dealed; any other state, including Canceled, becomes
            // WaitCancel.
            if (this.State != OrderState.Dealed)
                this.State = OrderState.WaitCancel;
        }
        internal void OnCanceled(CancelOrderResponse info)
        {
            this.CancelIp = info.CancelIp;
            this.CancelTime = info.CancelTime;
            // A successful cancel response only marks the cancel as in progress; Canceled is set
            // later by OnCancelBulletin.
            if (this.State == OrderState.WaitCancel)
                this.State = OrderState.Canceling;
        }
        internal void OnCancelFail(CancelOrderResponse info)
        {
            this.CancelIp = null;
            this.CancelTime = null;
            // Rebuilds the state from quantities: with OrderQtt 10, LeftQtt 10 gives NotDeal,
            // LeftQtt 0 gives Dealed and LeftQtt 4 gives PartDeal. States other than WaitCancel
            // are left alone.
            if (this.State == OrderState.WaitCancel)
                this.State = (this.LeftQtt == this.OrderQtt) ? OrderState.NotDeal : ((this.LeftQtt == 0) ? OrderState.Dealed : OrderState.PartDeal);
            // The cancel operator is kept only while the order is still on the cancel path; after
            // the rebuild above it is cleared.
            if(this.State != OrderState.Canceling && this.State != OrderState.Canceled && this.State != OrderState.WaitCancel)
                this.CancelOperator = null;
        }
        /// <summary>
        /// Sets Canceled whatever state the order was in, and takes the cancel details from the
        /// bulletin.
        /// </summary>
        internal void OnCancelBulletin(CancelBulletin info)
        {
            this.CancelIp = info.CancelIp;
            this.CancelOperator = info.CancelOperator;
            this.CancelTime = info.CancelTime;
            this.State = OrderState.Canceled;
        }
        internal void OnDealBulletin(DealInfoBulletin info)
        {
            // A deal clears the cancel operator and replaces the state regardless of a pending
            // cancel, so a WaitCancel or Canceling order that gets a partial deal shows PartDeal.
            this.CancelOperator = null;
            // Each bulletin subtracts its dealt quantity: OrderQtt 10 with deals of 3 then 7 gives
            // LeftQtt 7 and PartDeal, then 0 and Dealed.
            this.LeftQtt -= info.DealQtt;
            this.State = this.LeftQtt == 0 ? OrderState.Dealed : OrderState.PartDeal;
        }
    }
}
