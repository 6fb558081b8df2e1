/*
 * Holds one member's funds in one settlement currency as signed long amounts, and moves money
 * between buckets as order, trade, deposit, withdrawal, delivery and risk events arrive. Most
 * internal handlers move the same amount out of AvlbFund into a frozen or occupied bucket, or
 * back, and add to a running total such as Ins, TradePoundage or CnyBalance. TotalFundStatic and
 * TotalFundDynamic are computed from the current buckets on every read, so nothing derived is
 * cached. Clone produces a shallow snapshot.
 */
using System;
using JALRITIA.DORVITEC.Trade.Data;

namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 交易账户信息
    /// </summary>
    public class AccountInfo : ICloneable
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public string MemberId { get; private set; }
        /// <summary>
        /// 结算币种
        /// </summary>
        public string CurId { get; private set; }
        /// <summary>
        /// 币种信息
        /// </summary>
        public CurrencyInfo CurrencyInfo { get; internal set; }
        /// <summary>
        /// 账户可用资金
        /// </summary>
        public long AvlbFund { get; private set; }
        /// <summary>
        /// 保证金占用
        /// </summary>
        public long PositionOccpReal { get; private set; }
        /// <summary>
        /// 挂单冻结
        /// </summary>
        public long FrzOrder { get; private set; }
        /// <summary>
        /// 交割冻结
        /// </summary>
        public long FrzDelivery { get; private set; }
        /// <summary>
        /// 风险冻结
        /// </summary>
        public long FrzRisk { get; private set; }
        /// <summary>
        /// 实时结存
        /// </summary>
        public long RealtimeBalance { get; private set; }
        /// <summary>
        /// 入金
        /// </summary>
        public long Ins { get; private set; }
        /// <summary>
        /// 出金
        /// </summary>
        public long Outs { get; private set; }
        /// <summary>
        /// 交易手续费
        /// </summary>
        public long TradePoundage { get; private set; }
        /// <summary>
        /// 交易手续费返还
        /// </summary>
        public long TradePoundageBack { get; private set; }
        /// <summary>
        /// 应收货款
        /// </summary>
        public long GotPayment { get; private set; }
        /// <summary>
        /// 应收未收货款
        /// </summary>
        public long GotPaymentLeft { get; private set; }
        /// <summary>
        /// 应付货款
        /// </summary>
        public long PaidPayment { get; private set; }
        /// <summary>
        /// 应付未付货款
        /// </summary>
        public long PaidPaymentLeft { get; private set; }
        /// <summary>
        /// 货款返还
        /// </summary>
        public long PaymentBack { get; private set; }
        /// <summary>
        /// 货款补款
        /// </summary>
        public long PaymentFill { get; private set; }
        /// <summary>
        /// 货款违约赔偿应付
        /// </summary>
        public long PaidLiquidated { get; private set; }
        /// <summary>
        /// 货款违约赔偿应收
        /// </summary>
        public long GotLiquidated { get; private set; }
        /// <summary>
        /// 结算盈亏
        /// </summary>
        public long CnyBalance { get; private set; }
        /// <summary>
        /// 交收盈亏
        /// </summary>
        public long DeliveryBalance { get; private set; }
        /// <summary>
        /// 管理费
        /// </summary>
        public long ManageFee { get; private set; }
        /// <summary>
        /// 账户调整
        /// </summary>
        public long AdjustFund { get; private set; }
        /// <summary>
        /// 融资
        /// </summary>
        public long FinancingFund { get; private set; }
        /// <summary>
        /// 交收手续费
        /// </summary>
        public long DeliveryPoundage { get; private set; }
        /// <summary>
        /// 交收手续费返还
        /// </summary>
        public long DeliveryPoundageBack { get; private set; }
        /// <summary>
        /// 资金汇划过程
        /// </summary>
        public long FundOnWay { get; private set; }
        /// <summary>
        /// 保证金占用
        /// </summary>
        public long PositionOccp { get; private set; }
        /// <summary>
        /// 绝对盈亏
        /// </summary>
        public long AbsoluteBalance { get; private set; }

        /// <summary>
        /// 构造
        /// </summary>
        internal AccountInfo(string memberId, string curId, long avlbFund, 
            long positionOccpReal, long frzOrder, long frzDelivery, 
            long frzRisk, long realtimeBalance, long ins, 
            long outs, long tradePoundage, long tradePoundageBack, 
            long gotPayment, long gotPaymentLeft, long paidPayment, 
            long paidPaymentLeft, long paymentBack, long paymentFill,
            long paidLiquidated, long gotLiquidated, long cnyBalance, 
            long deliveryBalance, long manageFee, long adjustFund, 
            long financingFund, long deliveryPoundage, long deliveryPoundageBack,
            long fundOnWay, long positionOccp)
        {
            // Copies each argument into the property of the same name. AbsoluteBalance has no
            // parameter and starts at 0, and CurrencyInfo stays null until it is assigned from
            // inside the assembly.
            this.MemberId = memberId;
            this.CurId = curId;
            this.AvlbFund = avlbFund;
            this.PositionOccpReal = positionOccpReal;
            this.FrzOrder = frzOrder;
            this.FrzDelivery = frzDelivery;
            this.FrzRisk = frzRisk;
            this.RealtimeBalance = realtimeBalance;
            this.Ins = ins;
            this.Outs = outs;
            this.TradePoundage = tradePoundage;
            this.TradePoundageBack = tradePoundageBack;
            this.GotPayment = gotPayment;
            this.GotPaymentLeft = gotPaymentLeft;
            this.PaidPayment = paidPayment;
            this.PaidPaymentLeft = paidPaymentLeft;
            this.PaymentBack = paymentBack;
            this.PaymentFill = paymentFill;
            this.PaidLiquidated = paidLiquidated;
            this.GotLiquidated = gotLiquidated;
            this.CnyBalance = cnyBalance;
            this.DeliveryBalance = deliveryBalance;
            this.ManageFee = manageFee;
            this.AdjustFund = adjustFund;
            this.FinancingFund = financingFund;
            this.DeliveryPoundage = deliveryPoundage;
            this.DeliveryPoundageBack = deliveryPoundageBack;
            this.FundOnWay = fundOnWay;
            this.PositionOccp = positionOccp;
        }

        /// <summary>
        /// 静态权益
        /// </summary>
        public long TotalFundStatic
        {
            get
            {
                // Adds available funds, real position margin, the order freeze and the risk
                // freeze, plus the size of any loss in RealtimeBalance; a profit adds nothing.
                // Example: 1000 + 300 + 50 + 0 with RealtimeBalance -80 gives 1430, while +80
                // gives 1350. FrzDelivery is not part of the sum.
                return AvlbFund + PositionOccpReal + FrzOrder + FrzRisk + (RealtimeBalance < 0 ? -RealtimeBalance : 0L);
            }
        }

        /// <summary>
        /// 动态权益
        /// </summary>
        public long TotalFundDynamic
        {
            get
            {
                // AbsoluteBalance changes only in OnBalanceChanged, so before the first such call
                // this equals TotalFundStatic.
                return TotalFundStatic + AbsoluteBalance;
            }
        }

        /// <override />
        public override string ToString()
        {
            return $"CurId:{CurId}, AvlbFund:{AvlbFund}, PositionOccpReal:{PositionOccpReal}, FrzOrder:{FrzOrder}, RealtimeBalance:{RealtimeBalance}, CnyBalance:{CnyBalance}, TradePoundage:{TradePoundage}";
        }

        /// <summary>
        /// 账户调整时调用
        /// </summary>
        /// <param name="adjust"></param>
        internal void OnAdjuest(AccountAdjust adjust)
        {
            // The adjustment total and available funds move by the same signed amount, so a
            // negative adjust.Fund takes money out.
            AdjustFund += adjust.Fund;
            AvlbFund += adjust.Fund;
        }

        /// <summary>
        /// 审核通过时调用
        /// </summary>
        /// <param name="ins"></param>
        internal void OnInsReview(long ins)
        {
            AvlbFund += ins;
            Ins += ins;
        }

        /// <summary>
        /// 申请时调用
        /// </summary>
        /// <param name="outs"></param>
        internal void OnOutsApply(long outs)
        {
            // The withdrawn amount waits in FundOnWay until OnOutsChecked settles it. No check is
            // made here that AvlbFund covers the amount.
            AvlbFund -= outs;
            FundOnWay += outs;
        }

        /// <summary>
        /// 审核通过释放过程资金
        /// </summary>
        /// <param name="outs"></param>
        internal void OnOutsChecked(long outs)
        {
            // The sign of outs selects the branch. A negative value returns its size to AvlbFund,
            // and a positive value is booked in Outs; in both cases the size leaves FundOnWay.
            // Example: after applying 200, -200 restores AvlbFund, while 200 adds 200 to Outs.
            if (outs < 0)
                AvlbFund -= outs;
            else
                Outs += outs;
            FundOnWay -= Math.Abs(outs);
        }

        /// <summary>
        /// 资金汇划调整时调用
        /// </summary>
        /// <param name="fund"></param>
        internal void OnFundTransfer(string ins, string outs, ItemId itemId, long fund)
        {
            // The amount is treated as a credit and becomes a debit when this member is the paying
            // side. Example: a member paying 100 in MemberFees gets AvlbFund -100 and ManageFee
            // +100. Any other ItemId value changes only AvlbFund.
            if (MemberId.Equals(outs))
                fund *= -1;
            AvlbFund += fund;
            switch (itemId)
            {
                case ItemId.MemberFees:
                    ManageFee -= fund;
                    break;
                case ItemId.CnyBalance:
                    CnyBalance -= fund;
                    break;
            }
        }

        /// <summary>
        /// 融资时调用
        /// </summary>
        /// <param name="fund"></param>
        internal void OnFinancing(long fund)
        {
            AvlbFund += fund;
            FinancingFund += fund;
        }

        /// <summary>
        /// 融资手续费
        /// </summary>
        /// <param name="fund"></param>
        internal void OnFinancingFee(long fund)
        {
            // The fee comes only out of AvlbFund; no running total records it.
            AvlbFund -= fund;
        }

        /// <summary>
        /// 挂单时调用
        /// </summary>
        internal bool FrzOnOrdering(long deposit)
        {
            // Refuses and changes nothing when available funds are below the deposit. An exact
            // match passes, which leaves AvlbFund at 0.
            if (AvlbFund < deposit)
                return false;
            AvlbFund -= deposit;
            FrzOrder += deposit;
            return true;
        }

        /// <summary>
        /// 挂单时调用
        /// </summary>
        internal void FrzOnOrdered(long deposit)
        {
            // Makes the same move as FrzOnOrdering without the sufficiency test, so AvlbFund can
            // end up negative.
            AvlbFund -= deposit;
            FrzOrder += deposit;
        }

        /// <summary>
        /// 挂单失败解冻可用资金时调用
        /// </summary>
        internal void UnFrzOnOrderFail(long deposit)
        {
            // Passing the amount that was frozen brings FrzOrder back to its earlier value;
            // UnFrzOnCancelOrder does the same bookkeeping for cancel requests.
            AvlbFund += deposit;
            FrzOrder -= deposit;
        }

        /// <summary>
        /// 请求撤单时调用
        /// </summary>
        /// <param name="deposit"></param>
        internal void UnFrzOnCancelOrder(long deposit)
        {
            AvlbFund += deposit;
            FrzOrder -= deposit;
        }

        /// <summary>
        /// 成交时
        /// </summary>
        internal void OnOpenDealed(bool hasOrder, long poundage, 
            long orderFrzDeposit, long depositOccp, long depositOccpReal)
        {
            // The order's frozen deposit leaves FrzOrder only when the fill came from a frozen
            // order.
            if (hasOrder)
                FrzOrder -= orderFrzDeposit;

            // depositOccpReal is the new total real margin, not a change. The old total returns to
            // AvlbFund, the new total is taken, the released freeze is added and the fee is
            // subtracted. Example: 100 + 200 - 280 - 5 gives AvlbFund +15, and PositionOccpReal
            // becomes 280.
            AvlbFund +=  orderFrzDeposit + PositionOccpReal - depositOccpReal - poundage;
            // PositionOccp accumulates per-fill margin as a delta, while PositionOccpReal is
            // overwritten with the total.
            PositionOccp += depositOccp;
            PositionOccpReal = depositOccpReal;
            TradePoundage += poundage;
        }

        /// <summary>
        /// 成交时
        /// </summary>
        internal void OnCloseDealed(long poundage, long depositOccp, long balance, long depositOccpReal)
        {
            // Uses the same replace-the-total rule for real margin, plus the realised balance.
            // Example: balance 50, old real margin 280, new 180 and fee 5 give AvlbFund +145 and
            // CnyBalance +50.
            AvlbFund += balance + PositionOccpReal - depositOccpReal - poundage;
            PositionOccp -= depositOccp;
            PositionOccpReal = depositOccpReal;
            CnyBalance += balance;
            TradePoundage += poundage;
        }

        /// <summary>
        /// 盈亏改变
        /// </summary>
        /// <param name="balance"></param>
        internal void OnBalanceChanged(long balance, long absoluteBalance)
        {
            // Only the change in floating balance reaches AvlbFund, so callers pass the full
            // current figure. Example: going from -50 to -80 lowers AvlbFund by 30.
            AvlbFund -= RealtimeBalance - balance;
            RealtimeBalance = balance;
            AbsoluteBalance = absoluteBalance;
        }

        /// <summary>
        /// 资金冻结或解冻
        /// </summary>
        /// <param name="fund"></param>
        internal void OnFundFrzOrUn(long fund)
        {
            // A positive fund releases a risk freeze into AvlbFund; a negative fund freezes that
            // much out of it.
            AvlbFund += fund;
            FrzRisk -= fund;
        }

        /// <summary>
        /// 交割资金调整
        /// </summary>
        /// <param name="buyDirection">是否买家</param>
        /// <param name="frzDelivery">交割冻结</param>
        /// <param name="avlbFund">可用资金</param>
        /// <param name="poundage">手续费</param>
        /// <param name="doMoney">实际履约金额</param>
        /// <param name="realDoMoney">实际支付金额</param>
        /// <param name="backAndReuse">退还或补款金额</param>
        /// <param name="illegalMoney">违约赔偿金额</param>
        /// <param name="deliveryBalance">交收盈亏</param>
        /// <param name="deposit">仓位保证金占用</param>
        /// <param name="depositReal">实际仓位保证金占用</param>
        internal void OnDelivery(bool buyDirection, long frzDelivery, 
            long avlbFund, long poundage, long doMoney, long realDoMoney, 
            long backAndReuse, long illegalMoney, long deliveryBalance, 
            long deposit, long depositReal)
        {
            // Unlike the trade handlers, the old and new real margin are not compared here, so
            // AvlbFund moves only by avlbFund, while depositReal replaces PositionOccpReal.
            AvlbFund += avlbFund;

            PositionOccp += deposit;
            PositionOccpReal = depositReal;

            FrzDelivery += frzDelivery;

            DeliveryPoundage += poundage;

            if (buyDirection){ //买方
                PaidPayment += doMoney;
                PaidPaymentLeft += realDoMoney; 
                // backAndReuse is signed: a positive value goes to PaymentFill, and a negative
                // value adds its size to PaymentBack, so -30 adds 30. Zero changes neither. The
                // seller branch does not record backAndReuse.
                if (backAndReuse > 0)
                    PaymentFill += backAndReuse;
                else
                    PaymentBack -= backAndReuse;
            }
            else{ //卖方
                GotPayment += doMoney;
                GotPaymentLeft += realDoMoney; 
            }

            // Both sides use the same sign rule: positive is compensation received, and a negative
            // value adds its size to compensation paid.
            if (illegalMoney > 0)
                GotLiquidated += illegalMoney;
            else
                PaidLiquidated -= illegalMoney;

            DeliveryBalance += deliveryBalance;
        }

        /// <summary>
        /// 仓单转让时
        /// </summary>
        internal void OnDepositReceiptExchange(long deposit, long depositReal)
        {
            // depositReal is the new total real margin, so the difference is freed into AvlbFund;
            // going from 300 to 220 frees 80.
            AvlbFund += PositionOccpReal - depositReal;
            PositionOccp -= deposit;
            PositionOccpReal = depositReal;
        }

        /// <override />
        public AccountInfo Clone()
        {
            // MemberwiseClone copies the amounts but shares CurrencyInfo with the original.
            return MemberwiseClone() as AccountInfo;
        }

        /// <override />
        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
