using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 交易合约（交易参数查询 54 的一行）。Deposit and fee rates, the currency and the exchange are
    /// set after loading by UserData.
    /// </summary>
    public class ContractInfo
    {
        public string ExchangeId { get; private set; }
        public string ContractId { get; private set; }
        public string ContractName { get; private set; }
        public string ContractType { get; private set; }
        public string GoodsId { get; private set; }
        public long InitPrice { get; private set; }
        public string BeginDay { get; private set; }
        public string EndDay { get; private set; }
        public string TimeId { get; private set; }
        public int PrivilegeId { get; private set; }
        public int Up { get; private set; }
        public int Down { get; private set; }
        public bool Ratio { get; private set; }
        public string UpdownBase { get; private set; }
        public int Fuse { get; private set; }
        public long MaxQtt { get; private set; }
        public int MinQtt { get; private set; }
        public double EachUnit { get; private set; }
        public string Unit { get; private set; }
        public string PriceType { get; private set; }
        /// <summary>
        /// 交易价每单位体积; an empty or bad field counts as 1.
        /// </summary>
        public double PriceToEach { get; private set; }
        public string PriceUnit { get; private set; }
        public long MinDiffPrice { get; private set; }
        public int MinDeliveryQtt { get; private set; }
        public float TaxRate { get; private set; }
        public int ClearingPriceType { get; private set; }
        public string DeliveryType { get; private set; }
        public long PositionLimit { get; private set; }
        public int BalancePriceType { get; private set; }
        public string BalanceType { get; private set; }
        public bool IsValid { get; private set; }
        public ContractStatus Status { get; private set; }
        public double ExchangeRate { get; internal set; }
        public double ExchangeRateLast { get; internal set; }
        /// <summary>
        /// 计价方式; not carried by message 54, so every contract is priced by hand unless set.
        /// </summary>
        public ContractPriceType ContractPriceType { get; internal set; }
        /// <summary>
        /// 合约说明地址; not carried by message 54.
        /// </summary>
        public string Address { get; internal set; }
        public DepositRate DepositRate { get; internal set; }
        public Dictionary<ItemId, FeeRate> FeeRate { get; internal set; }
        public CurrencyInfo CurInfo { get; internal set; }
        public ExchangeInfo ExchangeInfo { get; internal set; }

        /// <summary>
        /// Prices are stored with two implied decimals; the places shown follow the minimum
        /// price step, e.g. a step of 100 shows no decimals, 10 one, 5 two.
        /// </summary>
        public int PriceDecimalPlaces
        {
            get
            {
                if (MinDiffPrice != 0 && MinDiffPrice % 100 == 0) return 0;
                if (MinDiffPrice != 0 && MinDiffPrice % 10 == 0) return 1;
                return 2;
            }
        }

        /// <summary>
        /// 指定项目的手续费率, null when no fee rates are assigned or the item has none.
        /// </summary>
        public FeeRate this[ItemId itemId]
        {
            get
            {
                FeeRate fr = null;
                var frs = FeeRate;
                if (frs != null)
                    frs.TryGetValue(itemId, out fr);
                return fr;
            }
        }

        internal ContractInfo(string exchangeId, string contractId, string contractName, string contractType, string goodsId, long initPrice, string beginDay, string endDay, string timeId, int privilegeId, int up, int down, bool ratio, string updownBase, int fuse, long maxQtt, int minQtt, double eachUnit, string unit, string priceType, string priceToEach, string priceUnit, long minDiffPrice, int minDeliveryQtt, float taxRate, int clearingPriceType, string deliveryType, long positionLimit, int balancePriceType, string balanceType, bool isValid, ContractStatus status, double exchangeRate)
        {
            ExchangeId = exchangeId;
            ContractId = contractId;
            ContractName = contractName;
            ContractType = contractType;
            GoodsId = goodsId;
            InitPrice = initPrice;
            BeginDay = beginDay;
            EndDay = endDay;
            TimeId = timeId;
            PrivilegeId = privilegeId;
            Up = up;
            Down = down;
            Ratio = ratio;
            UpdownBase = updownBase;
            Fuse = fuse;
            MaxQtt = maxQtt;
            MinQtt = minQtt;
            EachUnit = eachUnit;
            Unit = unit;
            PriceType = priceType;
            double pte;
            PriceToEach = double.TryParse(priceToEach, out pte) ? pte : 1d;
            PriceUnit = priceUnit;
            MinDiffPrice = minDiffPrice;
            MinDeliveryQtt = minDeliveryQtt;
            TaxRate = taxRate;
            ClearingPriceType = clearingPriceType;
            DeliveryType = deliveryType;
            PositionLimit = positionLimit;
            BalancePriceType = balancePriceType;
            BalanceType = balanceType;
            IsValid = isValid;
            Status = status;
            ExchangeRate = exchangeRate;
            ExchangeRateLast = exchangeRate;
            ContractPriceType = ContractPriceType.ByHand;
        }

        /// <summary>
        /// Copies the values from message 54 into an existing contract, so references held
        /// elsewhere see the reload. Rates, currency and exchange are set again by UserData.
        /// </summary>
        internal void CopyTo(ContractInfo o)
        {
            o.ContractName = ContractName;
            o.ContractType = ContractType;
            o.GoodsId = GoodsId;
            o.InitPrice = InitPrice;
            o.BeginDay = BeginDay;
            o.EndDay = EndDay;
            o.TimeId = TimeId;
            o.PrivilegeId = PrivilegeId;
            o.Up = Up;
            o.Down = Down;
            o.Ratio = Ratio;
            o.UpdownBase = UpdownBase;
            o.Fuse = Fuse;
            o.MaxQtt = MaxQtt;
            o.MinQtt = MinQtt;
            o.EachUnit = EachUnit;
            o.Unit = Unit;
            o.PriceType = PriceType;
            o.PriceToEach = PriceToEach;
            o.PriceUnit = PriceUnit;
            o.MinDiffPrice = MinDiffPrice;
            o.MinDeliveryQtt = MinDeliveryQtt;
            o.TaxRate = TaxRate;
            o.ClearingPriceType = ClearingPriceType;
            o.DeliveryType = DeliveryType;
            o.PositionLimit = PositionLimit;
            o.BalancePriceType = BalancePriceType;
            o.BalanceType = BalanceType;
            o.IsValid = IsValid;
            o.Status = Status;
            o.ExchangeRate = ExchangeRate;
        }

        public override string ToString()
        {
            return ContractId + " " + ContractName;
        }
    }
}
