using System;

namespace JALRITIA.DORVITEC.Trade
{
    /**
     * 持仓明细
     *
     * 一条建仓明细（DetailSeq）按买卖方向和保证金/收取方式分开记录。PositionQtt 不含交割冻结量
     * （FrzDelivery）；LeftQtt 是其中未被风控冻结、可以平仓的部分。
     */
    public class PositionDetail
    {
        public string DetailSeq { get; private set; }
        public string ClientId { get; private set; }
        public string ClearingClientId { get; private set; }
        public string ExchangeId { get; private set; }
        public string ContractId { get; private set; }
        public bool BuyDirection { get; private set; }
        public bool DepositWay { get; private set; }
        public long OpenPrice { get; private set; }
        public long PositionPrice { get; private set; }
        public long DealQtt { get; private set; }
        public long PositionQtt { get; internal set; }
        public long DepositRate { get; private set; }
        public bool DepositRatio { get; private set; }
        public DepositCountType Type { get; private set; }
        public bool TodayPosition { get; private set; }
        public DateTime DealTime { get; private set; }
        public long FrzDelivery { get; internal set; }
        public long FrzRisk { get; internal set; }
        public double ExchangeRate { get; private set; }
        /** 持仓盈亏（按结算价） */
        public long Balance { get; private set; }
        /** 上次计算的持仓盈亏 */
        public long LastBalance { get; private set; }
        /** 可平量 */
        public long LeftQtt { get { return PositionQtt - FrzRisk; } }

        public PositionDetail(string detailSeq, string clientId, string clearingClientId, string exchangeId, string contractId, bool buyDirection, bool depositWay,
            long openPrice, long positionPrice, long dealQtt, long positionQtt, long depositRate, bool depositRatio, DepositCountType type, bool todayPosition,
            DateTime dealTime, long frzDelivery, long frzRisk, long balance, double exchangeRate)
        {
            DetailSeq = detailSeq;
            ClientId = clientId;
            ClearingClientId = clearingClientId;
            ExchangeId = exchangeId;
            ContractId = contractId;
            BuyDirection = buyDirection;
            DepositWay = depositWay;
            OpenPrice = openPrice;
            PositionPrice = positionPrice;
            DealQtt = dealQtt;
            PositionQtt = positionQtt;
            DepositRate = depositRate;
            DepositRatio = depositRatio;
            Type = type;
            TodayPosition = todayPosition;
            DealTime = dealTime;
            FrzDelivery = frzDelivery;
            FrzRisk = frzRisk;
            Balance = balance;
            LastBalance = balance;
            ExchangeRate = exchangeRate;
        }

        /// <summary>
        /// Values the held quantity at the balance price: (price - position price) x qtt, negated
        /// for the sell side, converted with the exchange rate. The previous value is kept in
        /// LastBalance so callers can apply the difference.
        /// </summary>
        public void OnBalancePriceChanged(long balancePrice, double exchangeRate)
        {
            LastBalance = Balance;
            Balance = Convert.ToInt64((balancePrice - PositionPrice) * PositionQtt * (BuyDirection ? 1 : -1) * exchangeRate);
        }

        /// <summary>
        /// 按明细的保证金设置计算 qtt 的保证金
        /// </summary>
        internal long Deposit(long qtt)
        {
            return TradingUtils.Deposit(OpenPrice, PositionPrice, qtt, DepositRate, DepositRatio, Type, ExchangeRate);
        }
    }
}
