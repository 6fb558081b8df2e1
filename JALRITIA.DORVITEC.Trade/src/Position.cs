/*
 * Keeps one client's position ledger for one contract. It has three books: buy, sell under deposit
 * and sell under receipt. Each book has total, today, available, frozen, cost, open-cost and
 * balance counters, and the deposit books also have a deposit. A position is built either by
 * overwriting it from PositionSum records or by adding up PositionDetail rows, and MergerTo checks
 * one built copy against another before copying over the today and open-cost figures. After that,
 * open fills, close orders and their fails, cancels and deals, risk freezes, deliveries and
 * deposit/receipt swaps each adjust the same counters in place. A close-order freeze taken by
 * OnCloseOrdering is released by the fail, cancel or deal methods called with the same direction,
 * mode and order type.
 */
using System;
using JALRITIA.DORVITEC.Trade.Data;

namespace JALRITIA.DORVITEC.Trade {
    /**
	 * 订单账户头寸信息
	 *
	 * @see PositionSum
	 * @see PositionDetail
	 */
    public class Position {
        /** 客户标识 */
        public string ClientId {
            // Every property has a private setter, so only this class's methods change the values.
            // Every numeric property starts at zero after construction.
            get;
            private set;
        }

        /** 客户结算保证金账户 */
        public string ClearingClientId {
            get;
            private set;
        }

        /** 交易市场 */
        public string ExchangeId {
            get;
            private set;
        }

        /** 组合代码 */
        public string ContractId {
            get;
            private set;
        }

        /** 买方向总持仓量 */
        public long BuyTotalQtt {
            get;
            private set;
        }

        /** 买方向今持仓量 */
        public long BuyTotalQttToday {
            get;
            private set;
        }

        /** 买方向总持仓成本 */
        public long BuyTotalCost {
            get;
            private set;
        }

        /** 买方向今持仓成本 */
        public long BuyTotalCostToday {
            get;
            private set;
        }

        /** 买方向可持仓量 */
        public long BuyAvlbQtt {
            get;
            private set;
        }

        /** 买方向保证金金额（持仓保证金） */
        public long BuyDeposit {
            get;
            private set;
        }

        /** 买方向今保证金金额（持仓保证金） */
        public long BuyDepositToday {
            get;
            private set;
        }

        /** 买方向转让冻结量 */
        public long BuyFrzTransfer {
            get;
            private set;
        }

        /** 买方向交收冻结量 */
        public long BuyFrzDelivery {
            get;
            private set;
        }

        /** 买方向今交收冻结量 */
        public long BuyFrzDeliveryToday {
            get;
            private set;
        }

        /** 买方向风险冻结量 */
        public long BuyFrzRisk {
            get;
            private set;
        }

        /** 买方向日内冻结量 */
        public long BuyFrzToday {
            get;
            private set;
        }

        /** 买方向隔日冻结量 */
        public long BuyFrzOld {
            get;
            private set;
        }

        /** 买方向交易盈亏 */
        public long BuyBalance {
            get;
            private set;
        }

        /** 买方向今交易盈亏 */
        public long BuyBalanceToday {
            get;
            private set;
        }

        /** 买方向交收转入成功量 */
        public long BuyDeliveryQtt {
            get;
            private set;
        }

        /** 保证金卖方向总持仓量 */
        public long SellTotalQttDpst {
            get;
            private set;
        }

        /** 保证金卖方向今总持仓量 */
        public long SellTotalQttDpstToday {
            get;
            private set;
        }

        /** 保证金卖方向总持仓成本 */
        public long SellTotalCostDpst {
            get;
            private set;
        }

        /** 保证金卖方向今总持仓成本 */
        public long SellTotalCostDpstToday {
            get;
            private set;
        }

        /** 保证金卖方向可持仓量 */
        public long SellAvlbQttDpst {
            get;
            private set;
        }

        /** 保证金卖方向保证金金额（持仓保证金） */
        public long SellDeposit {
            get;
            private set;
        }

        /** 保证金卖方向今保证金金额（持仓保证金） */
        public long SellDepositToday {
            get;
            private set;
        }

        /** 保证金卖方向转让冻结量 */
        public long SellFrzTransferDpst {
            get;
            private set;
        }

        /** 保证金卖方向风险冻结量 */
        public long SellFrzRiskDpst {
            get;
            private set;
        }

        /** 保证金卖方向日内冻结量 */
        public long SellFrzTodayDpst {
            get;
            private set;
        }

        /** 保证金卖方向隔日冻结量 */
        public long SellFrzOldDpst {
            get;
            private set;
        }

        /** 保证金卖方向交易盈亏 */
        public long SellBalanceDpst {
            get;
            private set;
        }

        /** 保证金卖方向今交易盈亏 */
        public long SellBalanceDpstToday {
            get;
            private set;
        }
        
        /** 收取卖方向总持仓量 */
        public long SellTotalQttRcpt {
            get;
            private set;
        }

        /** 收取卖方向今持仓量 */
        public long SellTotalQttRcptToday {
            get;
            private set;
        }

        /** 收取卖方向总持仓成本 */
        public long SellTotalCostRcpt {
            get;
            private set;
        }

        /** 收取卖方向今持仓成本 */
        public long SellTotalCostRcptToday {
            get;
            private set;
        }

        /** 收取卖方向可持仓量 */
        public long SellAvlbQttRcpt {
            get;
            private set;
        }

        /** 收取卖方向转让冻结量 */
        public long SellFrzTransferRcpt {
            get;
            private set;
        }

        /** 收取卖方向交收冻结量 */
        public long SellFrzDeliveryRcpt {
            get;
            private set;
        }

        /** 收取卖方向今交收冻结量 */
        public long SellFrzDeliveryRcptToday {
            get;
            private set;
        }

        /** 收取卖方向风险冻结量 */
        public long SellFrzRiskRcpt {
            get;
            private set;
        }

        /** 收取卖方向日内冻结量 */
        public long SellFrzTodayRcpt {
            get;
            private set;
        }

        /** 收取卖方向隔日冻结量 */
        public long SellFrzOldRcpt {
            get;
            private set;
        }

        /** 收取卖方向交易盈亏 */
        public long SellBalanceRcpt {
            get;
            private set;
        }

        /** 收取卖方向今交易盈亏 */
        public long SellBalanceRcptToday {
            get;
            private set;
        }

        /** 收取卖方向交收转入成功量 */
        public long SellDeliveryQttRcpt {
            get;
            private set;
        }

        /** 买方向总持仓成本（开仓价） */
        public long BuyTotalCostOpen {
            // The six OpenCost fields hold quantity × open price, while the TotalCost fields hold
            // quantity × position price. The open, close, delivery and exchange methods move both
            // kinds of field.
            get;
            private set;
        }

        /** 买方向今持仓成本（开仓价） */
        public long BuyTotalCostOpenToday {
            get;
            private set;
        }

        /** 保证金卖方向总持仓成本（开仓价） */
        public long SellTotalCostDpstOpen {
            get;
            private set;
        }

        /** 保证金卖方向今总持仓成本（开仓价） */
        public long SellTotalCostDpstOpenToday {
            get;
            private set;
        }

        /** 收取卖方向总持仓成本（开仓价） */
        public long SellTotalCostRcptOpen {
            get;
            private set;
        }

        /** 收取卖方向今持仓成本（开仓价） */
        public long SellTotalCostRcptOpenToday {
            get;
            private set;
        }

        /// <summary>
        /// Sets only the identity strings. Every quantity, cost, deposit and balance stays zero
        /// until an InitAdd overload or an event method fills it.
        /// </summary>
        public Position(string clientId, string clearingClientId, string exchangeId, string contractId) {
            this.ClientId = clientId;
            this.ClearingClientId = clearingClientId;
            this.ExchangeId = exchangeId;
            this.ContractId = contractId;
        }

        /**
		 * 持仓明细汇总数据初始化
		 *
		 * @param info
		 */
        internal void InitAdd(PositionSum info) {
            // Only one of three books is written. BuyDirection picks the buy book first, and
            // DepositWay is checked only for sells, so a buy with DepositWay set still lands here.
            if (info.BuyDirection) {// 买方向
                // These are plain assignments, so a second call for the same book replaces the
                // first rather than adding to it. Today cost, today deposit and open cost are
                // never set from a sum.
                BuyTotalQtt = info.TotalQtt;
                BuyTotalQttToday = info.TodayTotalQtt;
                BuyTotalCost = info.TotalCost;
                BuyAvlbQtt = info.AvlbQtt;
                // The raw today-available counter is stored unchanged; the public BuyAvlbQttToday
                // getter caps it when read.
                buyAvlbQttToday = info.AvlbQttToday;
                BuyDeposit = info.DepositSum;
                BuyFrzTransfer = info.FrzTransfer;
                BuyFrzDelivery = info.FrzDelivery;
                BuyFrzRisk = info.FrzRisk;
                BuyFrzToday = info.FrzToday;
                BuyFrzOld = info.FrzOld;
                BuyDeliveryQtt = info.DeliveryQtt;
            } else if (info.DepositWay) {// 卖方向保证金
                // The deposit-sell book has no delivery-freeze or delivery-quantity fields, so
                // FrzDelivery and DeliveryQtt are not copied in this branch.
                SellTotalQttDpst = info.TotalQtt;
                SellTotalQttDpstToday = info.TodayTotalQtt;
                SellTotalCostDpst = info.TotalCost;
                SellAvlbQttDpst = info.AvlbQtt;
                sellAvlbQttDpstToday = info.AvlbQttToday;
                SellDeposit = info.DepositSum;
                SellFrzTransferDpst = info.FrzTransfer;
                SellFrzRiskDpst = info.FrzRisk;
                SellFrzTodayDpst = info.FrzToday;
                SellFrzOldDpst = info.FrzOld;
            } else {// 卖方向收取
                // The receipt-sell book has no deposit fields, so DepositSum is not used in this
                // branch.
                SellTotalQttRcpt = info.TotalQtt;
                SellTotalQttRcptToday = info.TodayTotalQtt;
                SellTotalCostRcpt = info.TotalCost;
                SellAvlbQttRcpt = info.AvlbQtt;
                sellAvlbQttRcptToday = info.AvlbQttToday;
                SellFrzTransferRcpt = info.FrzTransfer;
                SellFrzDeliveryRcpt = info.FrzDelivery;
                SellFrzRiskRcpt = info.FrzRisk;
                SellFrzTodayRcpt = info.FrzToday;
                SellFrzOldRcpt = info.FrzOld;
                SellDeliveryQttRcpt = info.DeliveryQtt;
            }
        }

        /**
		 * 合并到方案账户（仅主账户使用）
		 * 
		 * @param sumPositin
		 * @since 1.0.3
		 */
        internal void MergerTo(Position sumPosition) {
            // 仅校验客观数据，合计值不校验
            sumPosition.BuyTotalCostToday = BuyTotalCostToday;
            // Together with the assignment above, copies today cost and today deposit rather than
            // comparing them. The PositionSum path never sets these fields, so only a detail-built
            // copy holds them.
            sumPosition.BuyDepositToday = BuyDepositToday;
            sumPosition.SellTotalCostDpstToday = SellTotalCostDpstToday;
            sumPosition.SellDepositToday = SellDepositToday;
            sumPosition.SellTotalCostRcptToday = SellTotalCostRcptToday;

            // 校验合并结果，本不应该有不同的结果
            if (sumPosition.BuyTotalQtt != BuyTotalQtt) {
                throw new Exception(sumPosition.ContractId
                        + ":detail BuyTotalQtt = " + BuyTotalQtt
                        + ", position BuyTotalQtt =" + sumPosition.BuyTotalQtt);
            }
            if (sumPosition.BuyTotalQttToday != BuyTotalQttToday) {
                throw new Exception(sumPosition.ContractId
                        + ":detail BuyTotalQttToday = " + BuyTotalQttToday
                        + ", position BuyTotalQttToday =" + sumPosition.BuyTotalQttToday);
            }
            if (sumPosition.BuyTotalCost != BuyTotalCost) {
                throw new Exception(sumPosition.ContractId
                        + ":detail BuyTotalCost = " + BuyTotalCost
                        + ", position BuyTotalCost =" + sumPosition.BuyTotalCost);
            }
            if (sumPosition.BuyDeposit != BuyDeposit) {
                throw new Exception(sumPosition.ContractId
                        + ":detail BuyDeposit = " + BuyDeposit
                        + ", position BuyDeposit =" + sumPosition.BuyDeposit);
            }

            if (sumPosition.SellTotalQttDpst != SellTotalQttDpst) {
                throw new Exception(sumPosition.ContractId
                        + ":detail SellTotalQttDpst = " + SellTotalQttDpst
                        + ", position SellTotalQttDpst =" + sumPosition.SellTotalQttDpst);
            }
            if (sumPosition.SellTotalQttDpstToday != SellTotalQttDpstToday) {
                throw new Exception(sumPosition.ContractId
                        + ":detail SellTotalQttDpstToday = " + SellTotalQttDpstToday
                        + ", position SellTotalQttDpstToday =" + sumPosition.SellTotalQttDpstToday);
            }
            if (sumPosition.SellTotalCostDpst != SellTotalCostDpst) {
                throw new Exception(sumPosition.ContractId
                        + ":detail SellTotalCostDpst = " + SellTotalCostDpst
                        + ", position SellTotalCostDpst =" + sumPosition.SellTotalCostDpst);
            }
            if (sumPosition.SellDeposit != SellDeposit) {
                throw new Exception(sumPosition.ContractId
                        + ":detail SellDeposit = " + SellDeposit
                        + ", position SellDeposit =" + sumPosition.SellDeposit);
            }

            if (sumPosition.SellTotalQttRcpt != SellTotalQttRcpt) {
                throw new Exception(sumPosition.ContractId
                        + ":detail SellTotalQttRcpt = " + SellTotalQttRcpt
                        + ", position SellTotalQttRcpt =" + sumPosition.SellTotalQttRcpt);
            }
            if (sumPosition.SellTotalQttRcptToday != SellTotalQttRcptToday) {
                throw new Exception(sumPosition.ContractId
                        + ":detail SellTotalQttRcptToday = " + SellTotalQttRcptToday
                        + ", position SellTotalQttRcptToday =" + sumPosition.SellTotalQttRcptToday);
            }
            if (sumPosition.SellTotalCostRcpt != SellTotalCostRcpt) {
                throw new Exception(sumPosition.ContractId
                        + ":detail SellTotalCostRcpt = " + SellTotalCostRcpt
                        + ", position SellTotalCostRcpt =" + sumPosition.SellTotalCostRcpt);
            }

            // 开仓价相关
            sumPosition.BuyTotalCostOpen = BuyTotalCostOpen;
            // Together with the assignment above, copies the open-cost figures only after every
            // comparison has passed. The summary path leaves them at zero.
            sumPosition.BuyTotalCostOpenToday = BuyTotalCostOpenToday;
            sumPosition.SellTotalCostDpstOpen = SellTotalCostDpstOpen;
            sumPosition.SellTotalCostDpstOpenToday = SellTotalCostDpstOpenToday;
            sumPosition.SellTotalCostRcptOpen = SellTotalCostRcptOpen;
            sumPosition.SellTotalCostRcptOpenToday = SellTotalCostRcptOpenToday;
        }

        /**
		 * 持仓明细信息初始化
		 * 
		 * @param info
		 */
        internal void InitAdd(PositionDetail info) {
            // 现金流=持仓量X持仓价格
            long moneraCost = info.PositionQtt * info.PositionPrice;
            // moneraCost above is quantity × position price and feeds TotalCost; this value is
            // open price × quantity and feeds the OpenCost fields. For 3 units at position price
            // 100 and open price 95, the method adds 300 and 285.
            long positionOpenCost=info.OpenPrice * info.PositionQtt;

            // Unlike the PositionSum overload, every value is added with +=, so one call per
            // detail row builds the totals. The today fields take a row's figures only when
            // TodayPosition is set, and available quantity grows by LeftQtt, not PositionQtt.
            if (info.BuyDirection) {// 买方向
                // The row's deposit comes from the seven-argument TradingUtils.Deposit. It is
                // added to the book's deposit and, for today rows, also to today deposit.
                long dpst = TradingUtils.Deposit(info.OpenPrice, info.PositionPrice, info.PositionQtt, info.DepositRate, info.DepositRatio, info.Type, info.ExchangeRate);
                BuyTotalQtt += info.PositionQtt;
                BuyTotalCost += moneraCost;
                BuyAvlbQtt += info.LeftQtt;
                BuyDeposit += dpst;
                BuyFrzDelivery += info.FrzDelivery;
                // Of the freeze fields, only the delivery freeze is added from detail rows here.
                // The transfer, risk, today and old freezes keep whatever values they already had.
                BuyTotalCostOpen+=positionOpenCost;
                if (info.TodayPosition) {// 今持仓
                    BuyTotalQttToday += info.PositionQtt;
                    BuyTotalCostToday += moneraCost;
                    BuyDepositToday += dpst;
                    BuyFrzDeliveryToday += info.FrzDelivery;
                    BuyTotalCostOpenToday += positionOpenCost;
                }
            } else if (info.DepositWay) {// 卖方向保证金
                long dpst = TradingUtils.Deposit(info.OpenPrice, info.PositionPrice, info.PositionQtt, info.DepositRate, info.DepositRatio, info.Type, info.ExchangeRate);
                SellTotalQttDpst += info.PositionQtt;
                SellTotalCostDpst += moneraCost;
                SellAvlbQttDpst += info.LeftQtt;
                SellDeposit += dpst;
                SellTotalCostDpstOpen+=positionOpenCost;
                if (info.TodayPosition) {// 今持仓
                    SellTotalQttDpstToday += info.PositionQtt;
                    SellTotalCostDpstToday += moneraCost;
                    SellDepositToday += dpst;
                    SellTotalCostDpstOpenToday += positionOpenCost;
                }
            } else {// 卖方向收取
                // The receipt book holds no deposit, so no deposit is computed for this branch.
                SellTotalQttRcpt += info.PositionQtt;
                SellTotalCostRcpt += moneraCost;
                SellAvlbQttRcpt += info.LeftQtt;
                SellFrzDeliveryRcpt += info.FrzDelivery;
                SellTotalCostRcptOpen+=positionOpenCost;
                if (info.TodayPosition) {// 今持仓
                    SellTotalQttRcptToday += info.PositionQtt;
                    SellTotalCostRcptToday += moneraCost;
                    SellFrzDeliveryRcptToday += info.FrzDelivery;
                    SellTotalCostRcptOpenToday+=positionOpenCost;
                }
            }
        }

        /**
		 * 买卖方向今可开仓头寸
		 * <p>
		 * 买方向存在头寸=买方向今持仓量+买方向昨持仓量
		 * <p>
		 * 卖方向保证金存在头寸=卖方向保证金今持仓量+卖方向保证金昨持仓量
		 * <p>
		 * 卖方向收取权利金存在头寸=卖方向收取权利金今持仓量+卖方向收取权利金昨持仓量
		 * <p>
		 * 多空头寸选择方式：当现货类合仓时，卖方向头寸选择为卖方向保证金存在头寸；其它合仓类型卖方向头寸选择为卖方向收取权利金存在头寸。
		 * <p>
		 * A账户买方向A1，B账户卖方向B1合仓，对于A账户买方向A1，对手卖方向合仓头寸选择为B1+卖方向冻结量（风险冻结+交易收取冻结+交易保证金冻结）；
		 * 对于B账户卖方向B1，对手买方向合仓头寸选择为A1。
		 * 
		 * @return BuyAvlbQttToday
		 * @remark 买方向无法占有卖方向头寸
		 */
        public long BuyAvlbQttToday {
            get {
                // The term in brackets reduces to buyAvlbQttToday − BuyAvlbQtt, because every
                // freeze field cancels out. It is subtracted only when positive, so the getter
                // returns the smaller of the raw today counter and the overall available amount.
                // Example: raw today 30 and BuyAvlbQtt 20 give 30 − 10 = 20; raw today 10 and
                // BuyAvlbQtt 20 give 10.
                return buyAvlbQttToday
                        - (BuyFrzTransfer
                                + BuyFrzRisk
                                - BuyFrzToday
                                - ((BuyFrzTransfer + BuyAvlbQtt
                                        + BuyFrzRisk) - (BuyFrzToday + buyAvlbQttToday)) > 0 ? BuyFrzTransfer
                                + BuyFrzRisk - BuyFrzToday - ((BuyFrzTransfer + BuyAvlbQtt
                                        + BuyFrzRisk) - (BuyFrzToday + buyAvlbQttToday))
                                : 0);
            }
        }

        /// <summary>
        /// Raw today-available counter for the buy book. The event methods change it directly, and
        /// outside code sees it only through BuyAvlbQttToday, which caps it at BuyAvlbQtt.
        /// </summary>
        private long buyAvlbQttToday;

        public long SellAvlbQttDpstToday {
            get {
                // Works the same way as the buy getter: the freeze terms cancel out, so this
                // returns the smaller of sellAvlbQttDpstToday and SellAvlbQttDpst.
                return sellAvlbQttDpstToday
                        - (SellFrzTransferDpst
                                + SellFrzRiskDpst
                                - SellFrzTodayDpst
                                - ((SellFrzTransferDpst + SellAvlbQttDpst
                                        + SellFrzRiskDpst) - (SellFrzTodayDpst + sellAvlbQttDpstToday)) > 0 ? SellFrzTransferDpst
                                + SellFrzRiskDpst - SellFrzTodayDpst - ((SellFrzTransferDpst + SellAvlbQttDpst
                                        + SellFrzRiskDpst) - (SellFrzTodayDpst + sellAvlbQttDpstToday))
                                : 0);
            }
        }

        public long SellAvlbQttRcptToday {
            get {
                // Works the same way as the buy getter: returns the smaller of
                // sellAvlbQttRcptToday and SellAvlbQttRcpt.
                return sellAvlbQttRcptToday
                        - (SellFrzTransferRcpt
                                + SellFrzRiskRcpt
                                - SellFrzTodayRcpt
                                - ((SellFrzTransferRcpt + SellAvlbQttRcpt
                                        + SellFrzRiskRcpt) - (SellFrzTodayRcpt + sellAvlbQttRcptToday)) > 0 ? SellFrzTransferRcpt
                                + SellFrzRiskRcpt - SellFrzTodayRcpt - ((SellFrzTransferRcpt + SellAvlbQttRcpt
                                        + SellFrzRiskRcpt) - (SellFrzTodayRcpt + sellAvlbQttRcptToday))
                                : 0);
            }
        }

        /// <summary>
        /// Raw today-available counters for the two sell books. They are changed directly by the
        /// event methods and read through the capping getters above.
        /// </summary>
        private long sellAvlbQttDpstToday;
        private long sellAvlbQttRcptToday;

        /**
		 * 有效建仓明细
		 * 
		 * @param info
		 *            建仓明细，注：info 的 Balance 属性依然为订单的Balance
		 */
        internal void OnOpenDealed(PositionDetail info) {
            // Open cost here uses PositionQtt × OpenPrice, while the quantities, cost and deposit
            // below use LeftQtt and PositionPrice. For PositionQtt 5, LeftQtt 3, OpenPrice 100 and
            // PositionPrice 102, the open costs grow by 500 and TotalCost by 306.
            long moneraCost = info.PositionQtt * info.OpenPrice;
            if (info.BuyDirection) {// 买方向
                long nMoneraCost = info.LeftQtt * info.PositionPrice;
                // This five-argument Deposit overload takes position price, quantity, rates and
                // exchange rate, with no open price or order type, unlike the call in the detail
                // initialiser.
                long nDpst = TradingUtils.Deposit(info.PositionPrice, info.LeftQtt, info.DepositRate, info.DepositRatio, info.ExchangeRate);

                // Every open fill counts as today's position, so each total and its today
                // counterpart grow by the same amount, and so does the raw today-available
                // counter.
                BuyTotalQtt += info.LeftQtt;
                BuyTotalQttToday += info.LeftQtt;
                BuyTotalCost += nMoneraCost;
                BuyTotalCostToday += nMoneraCost;
                BuyAvlbQtt += info.LeftQtt;
                buyAvlbQttToday += info.LeftQtt;

                BuyDeposit += nDpst;
                BuyDepositToday += nDpst;

                // info.Balance is added as given; according to the doc comment it is still the
                // order's balance.
                BuyBalance += info.Balance;
                BuyBalanceToday += info.Balance;

                BuyTotalCostOpen+=moneraCost;
                BuyTotalCostOpenToday+=moneraCost;
            } else if (info.DepositWay) {// 卖方向保证金
                long nMoneraCost = info.LeftQtt * info.PositionPrice;
                long nDpst = TradingUtils.Deposit(info.PositionPrice, info.LeftQtt, info.DepositRate, info.DepositRatio, info.ExchangeRate);

                SellTotalQttDpst += info.LeftQtt;
                SellTotalQttDpstToday += info.LeftQtt;
                SellTotalCostDpst += nMoneraCost;
                SellTotalCostDpstToday += nMoneraCost;
                SellAvlbQttDpst += info.LeftQtt;
                sellAvlbQttDpstToday += info.LeftQtt;

                SellDeposit += nDpst;
                SellDepositToday += nDpst;

                SellBalanceDpst += info.Balance;
                SellBalanceDpstToday += info.Balance;

                SellTotalCostDpstOpen+=moneraCost;
                SellTotalCostDpstOpenToday+=moneraCost;
            } else {// 卖方向收取
                // Receipt sells carry no deposit, so only quantities, costs, balances and open
                // costs change here.
                long nMoneraCost = info.LeftQtt * info.PositionPrice;

                SellTotalQttRcpt += info.LeftQtt;
                SellTotalQttRcptToday += info.LeftQtt;
                SellTotalCostRcpt += nMoneraCost;
                SellTotalCostRcptToday += nMoneraCost;
                SellAvlbQttRcpt += info.LeftQtt;
                sellAvlbQttRcptToday += info.LeftQtt;

                SellBalanceRcpt += info.Balance;
                SellBalanceRcptToday += info.Balance;

                SellTotalCostRcptOpen+=moneraCost;
                SellTotalCostRcptOpenToday+=moneraCost;
            }
        }

        /**
		 * 平仓下达时头寸设置
		 *
		 * @param buyDirection 方向
		 * @param depositWay 保证金交易方式
		 * @param type 订单类型
		 * @param qtt 委托量
		 * @return 是否满足
		 */
        internal bool OnCloseOrdering(bool buyDirection, bool depositWay, OrderType type, long qtt) {

            // Only CloseToday also uses today-available and raises the today freeze. Every other
            // order type touches only the overall available amount and the transfer freeze.
            switch (type) {
                case OrderType.CloseToday:
                    // When depositWay is false, buyDirection is ignored and the receipt-sell book
                    // is used.
                    if (depositWay) {
                        if (buyDirection) {
                            // Both counters are checked before anything changes, so a false return
                            // leaves the position untouched. Example: BuyAvlbQtt 10, raw today 4
                            // and qtt 5 fail here, while the default branch would accept the order
                            // and leave 5 available and 5 frozen for transfer.
                            if (BuyAvlbQtt < qtt || buyAvlbQttToday < qtt) {
                                return false;
                            }
                            BuyAvlbQtt -= qtt;
                            buyAvlbQttToday -= qtt;
                            // The quantity now sits in the transfer freeze until OnCloseOrderFail,
                            // OnCloseOrderCanceled or a close deal subtracts it again.
                            BuyFrzTransfer += qtt;
                            BuyFrzToday += qtt;
                        } else {
                            if (SellAvlbQttDpst < qtt || sellAvlbQttDpstToday < qtt) {
                                return false;
                            }
                            SellAvlbQttDpst -= qtt;
                            sellAvlbQttDpstToday -= qtt;
                            SellFrzTransferDpst += qtt;
                            SellFrzTodayDpst += qtt;
                        }
                    } else {
                        if (SellAvlbQttRcpt < qtt || sellAvlbQttRcptToday < qtt) {
                            return false;
                        }
                        SellAvlbQttRcpt -= qtt;
                        sellAvlbQttRcptToday -= qtt;
                        SellFrzTransferRcpt += qtt;
                        SellFrzTodayRcpt += qtt;
                    }
                    break;
                default:
                    if (depositWay) {
                        if (buyDirection) {
                            if (BuyAvlbQtt < qtt) {
                                return false;
                            }
                            BuyAvlbQtt -= qtt;
                            BuyFrzTransfer += qtt;
                        } else {
                            if (SellAvlbQttDpst < qtt) {
                                return false;
                            }
                            SellAvlbQttDpst -= qtt;
                            SellFrzTransferDpst += qtt;
                        }
                    } else {
                        if (SellAvlbQttRcpt < qtt) {
                            return false;
                        }
                        SellAvlbQttRcpt -= qtt;
                        SellFrzTransferRcpt += qtt;
                    }
                    break;
            }
            return true;
        }

        /**
		 * 平仓错单时头寸设置，注意：剩余量为订单剩余量
		 *
		 * @param buyDirection 方向
		 * @param depositWay 保证金交易方式
		 * @param type 订单类型
		 * @param qtt 委托量
		 */
        internal void OnCloseOrderFail(bool buyDirection, bool depositWay, OrderType type, long qtt) {

            // Adds back exactly what OnCloseOrdering took for the same type, direction and mode.
            // No bounds are checked, so different flags would change a different book and leave
            // the original freeze in place. qtt is the order's remaining quantity, so a partly
            // filled order gives back only the part that was not dealt.
            switch (type) {
                case OrderType.CloseToday:
                    if (depositWay) {
                        if (buyDirection) {
                            BuyAvlbQtt += qtt;
                            buyAvlbQttToday += qtt;
                            BuyFrzTransfer -= qtt;
                            BuyFrzToday -= qtt;
                        } else {
                            SellAvlbQttDpst += qtt;
                            sellAvlbQttDpstToday += qtt;
                            SellFrzTransferDpst -= qtt;
                            SellFrzTodayDpst -= qtt;
                        }
                    } else {
                        SellAvlbQttRcpt += qtt;
                        sellAvlbQttRcptToday += qtt;
                        SellFrzTransferRcpt -= qtt;
                        SellFrzTodayRcpt -= qtt;
                    }
                    break;
                default:
                    if (depositWay) {
                        if (buyDirection) {
                            BuyAvlbQtt += qtt;
                            BuyFrzTransfer -= qtt;
                        } else {
                            SellAvlbQttDpst += qtt;
                            SellFrzTransferDpst -= qtt;
                        }
                    } else {
                        SellAvlbQttRcpt += qtt;
                        SellFrzTransferRcpt -= qtt;
                    }
                    break;
            }
        }

        /**
		 * 平仓撤单时头寸设置
		 * 
		 * @param buyDirection 方向
		 * @param depositWay 保证金交易方式
		 * @param type 订单类型 
		 * @param qtt 委托量
		 */
        internal void OnCloseOrderCanceled(bool buyDirection, bool depositWay, OrderType type, long qtt) {

            // Same arithmetic as OnCloseOrderFail: moves the remaining qtt from the transfer
            // freeze (and, for CloseToday, from the today freeze) back to available, without
            // checks.
            switch (type) {
                case OrderType.CloseToday:
                    if (depositWay) {
                        if (buyDirection) {
                            BuyAvlbQtt += qtt;
                            buyAvlbQttToday += qtt;
                            BuyFrzTransfer -= qtt;
                            BuyFrzToday -= qtt;
                        } else {
                            SellAvlbQttDpst += qtt;
                            sellAvlbQttDpstToday += qtt;
                            SellFrzTransferDpst -= qtt;
                            SellFrzTodayDpst -= qtt;
                        }
                    } else {
                        SellAvlbQttRcpt += qtt;
                        sellAvlbQttRcptToday += qtt;
                        SellFrzTransferRcpt -= qtt;
                        SellFrzTodayRcpt -= qtt;
                    }
                    break;
                default:
                    if (depositWay) {
                        if (buyDirection) {
                            BuyAvlbQtt += qtt;
                            BuyFrzTransfer -= qtt;
                        } else {
                            SellAvlbQttDpst += qtt;
                            SellFrzTransferDpst -= qtt;
                        }
                    } else {
                        SellAvlbQttRcpt += qtt;
                        SellFrzTransferRcpt -= qtt;
                    }
                    break;
            }
        }

        /**
		 * 平今仓的成交头寸明细
		 *
		 * @param hasOrder 是否已转订单，即已存在订单不进行头寸设置
		 * @param qtt 成交量
		 * @param cost 成功成本
		 * @param deposit 平仓量对应的保证金
		 * @param balancePlus 平利
		 * @param costOpen 成交量对应的开仓成本
		 */
        internal void OnCloseDealToday(bool hasOrder, bool buyDirection, bool depositWay, long qtt, long cost, long deposit, long balancePlus, long costOpen) {
            // When depositWay is false, the receipt-sell book is used whatever buyDirection is.
            if (depositWay) {
                if (buyDirection) {
                    if (!hasOrder) {// 订单未转换时，成交时头寸处理；如订单已转换，前面的处理已处理成功的冻结头寸，无需再次处理
                        BuyAvlbQtt -= qtt;
                        buyAvlbQttToday -= qtt;
                    }
                    // Every total and its today counterpart fall by the same qtt. The transfer and
                    // today freezes are reduced even when hasOrder is false. Cost, deposit and
                    // open cost are subtracted as passed, so the caller supplies the share that
                    // belongs to qtt.
                    BuyTotalQtt -= qtt;
                    BuyTotalQttToday -= qtt;
                    BuyTotalCost -= cost;
                    BuyTotalCostToday -= cost;
                    BuyDeposit -= deposit;
                    BuyDepositToday -= deposit;
                    BuyFrzTransfer -= qtt;
                    BuyFrzToday -= qtt;

                    // balancePlus is added, so a loss must be passed as a negative value.
                    BuyBalance += balancePlus;
                    BuyBalanceToday += balancePlus;

                    // Open cost falls by costOpen, the opening cost that the caller assigns to the
                    // closed quantity.
                    BuyTotalCostOpen-=costOpen;
                    BuyTotalCostOpenToday-=costOpen;
                } else {
                    if (!hasOrder) {// 订单未转换时，成交时头寸处理；如订单已转换，前面的处理已处理成功的冻结头寸，无需再次处理
                        SellAvlbQttDpst -= qtt;
                        sellAvlbQttDpstToday -= qtt;
                    }
                    SellTotalQttDpst -= qtt;
                    SellTotalQttDpstToday -= qtt;
                    SellTotalCostDpst -= cost;
                    SellTotalCostDpstToday -= cost;
                    SellDeposit -= deposit;
                    SellDepositToday -= deposit;
                    SellFrzTransferDpst -= qtt;
                    SellFrzTodayDpst -= qtt;

                    SellBalanceDpst += balancePlus;
                    SellBalanceDpstToday += balancePlus;

                    SellTotalCostDpstOpen-=costOpen;
                    SellTotalCostDpstOpenToday-=costOpen;
                }
            } else {
                if (!hasOrder) {// 订单未转换时，成交时头寸处理；如订单已转换，前面的处理已处理成功的冻结头寸，无需再次处理
                    SellAvlbQttRcpt -= qtt;
                    sellAvlbQttRcptToday -= qtt;
                }
                // The receipt book has no deposit, so the deposit argument is not used in this
                // branch.
                SellTotalQttRcpt -= qtt;
                SellTotalQttRcptToday -= qtt;
                SellTotalCostRcpt -= cost;
                SellTotalCostRcptToday -= cost;
                SellFrzTransferRcpt -= qtt;
                SellFrzTodayRcpt -= qtt;

                SellBalanceRcpt += balancePlus;
                SellBalanceRcptToday += balancePlus;

                SellTotalCostRcptOpen-=costOpen;
                SellTotalCostRcptOpenToday-=costOpen;
            }
        }

        /**
		 * 平非今仓的成交头寸明细
		 *
		 * @param hasOrder 是否已转订单，即已存在订单不进行头寸设置
		 * @param qtt 成交量
		 * @param cost 成功成本
		 * @param deposit 平仓量对应的保证金
		 * @param balancePlus 平利
		 * @param todayQtt 今委托数量
		 * @param todayCost 今成交成本
		 * @param todayDeposit 今平仓保证金
		 * @param balancePlusToday 平利
		 * @param costOpen 成交量对应的开仓成本
		 * @param costOpenToday 成交量对应的开仓成本
		 */
        internal void OnCloseDealDefault(bool hasOrder, bool buyDirection, bool depositWay, long qtt, long todayQtt, long cost, long todayCost, long deposit, long todayDeposit, long balancePlus, long balancePlusToday, long costOpen, long costOpenToday) {
            // Each figure arrives as an overall value plus its today part: for qtt 5 with todayQtt
            // 2, BuyTotalQtt falls by 5 and BuyTotalQttToday by 2. Only the transfer freeze is
            // reduced, matching the default branch of OnCloseOrdering, which never raises the
            // today freeze.
            if (depositWay) {
                if (buyDirection) {
                    if (!hasOrder) {// 订单未转换时，成交时头寸处理；如订单已转换，前面的处理已处理成功的冻结头寸，无需再次处理
                        BuyAvlbQtt -= qtt;
                        // The raw today-available counter falls by todayQtt, not by the whole qtt.
                        buyAvlbQttToday -= todayQtt;
                    }
                    BuyTotalQtt -= qtt;
                    BuyTotalQttToday -= todayQtt;
                    BuyTotalCost -= cost;
                    BuyTotalCostToday -= todayCost;
                    BuyDeposit -= deposit;
                    BuyDepositToday -= todayDeposit;
                    BuyFrzTransfer -= qtt;

                    BuyBalance += balancePlus;
                    BuyBalanceToday += balancePlusToday;

                    BuyTotalCostOpen-=costOpen;
                    BuyTotalCostOpenToday-=costOpenToday;
                } else {
                    if (!hasOrder) {// 订单未转换时，成交时头寸处理；如订单已转换，前面的处理已处理成功的冻结头寸，无需再次处理
                        SellAvlbQttDpst -= qtt;
                        sellAvlbQttDpstToday -= todayQtt;
                    }
                    SellTotalQttDpst -= qtt;
                    SellTotalQttDpstToday -= todayQtt;
                    SellTotalCostDpst -= cost;
                    SellTotalCostDpstToday -= todayCost;
                    SellDeposit -= deposit;
                    SellDepositToday -= todayDeposit;
                    SellFrzTransferDpst -= qtt;

                    SellBalanceDpst += balancePlus;
                    SellBalanceDpstToday += balancePlusToday;

                    SellTotalCostDpstOpen-=costOpen;
                    SellTotalCostDpstOpenToday-=costOpenToday;
                }
            } else {
                if (!hasOrder) {// 订单未转换时，成交时头寸处理；如订单已转换，前面的处理已处理成功的冻结头寸，无需再次处理
                    SellAvlbQttRcpt -= qtt;
                    sellAvlbQttRcptToday -= todayQtt;
                }
                SellTotalQttRcpt -= qtt;
                SellTotalQttRcptToday -= todayQtt;
                SellTotalCostRcpt -= cost;
                SellTotalCostRcptToday -= todayCost;
                // The receipt book has no deposit, so deposit and todayDeposit are not used here.
                SellFrzTransferRcpt -= qtt;

                SellBalanceRcpt += balancePlus;
                SellBalanceRcptToday += balancePlusToday;

                SellTotalCostRcptOpen-=costOpen;
                SellTotalCostRcptOpenToday-=costOpenToday;
            }
        }
        

        /**
		 * 更新实时净保盈亏值
		 *
		 * @param bc
		 * @since 1.0.3
		 */
        internal bool SetBalance(BalanceCount bc) {
            // This returns true once any compared field differs from its previous value. After that,
            // comparison stops, but every field is still overwritten from bc.
            bool changed = false;

            if (!changed)
                changed = BuyBalance != bc.BuyBalance;
            BuyBalance = bc.BuyBalance;

            if (!changed)
                changed = BuyBalanceToday != bc.BuyBalanceToday;
            BuyBalanceToday = bc.BuyBalanceToday;

            if (!changed)
                changed = SellBalanceDpst != bc.SellBalanceDpst;
            SellBalanceDpst = bc.SellBalanceDpst;

            if (!changed)
                changed = SellBalanceDpstToday != bc.SellBalanceDpstToday;
            SellBalanceDpstToday = bc.SellBalanceDpstToday;

            if (!changed)
                changed = SellBalanceRcpt != bc.SellBalanceRcpt;
            SellBalanceRcpt = bc.SellBalanceRcpt;

            if (!changed)
                changed = SellBalanceRcptToday != bc.SellBalanceRcptToday;
            SellBalanceRcptToday = bc.SellBalanceRcptToday;

            return changed;
        }

        /**
		 * 操作冻结和解冻，用于持仓订单量冻结处理
		 * 
		 * @param buyDirection
		 * @param depositWay
		 * @param todayPosition
		 * @param qtt
		 */
        internal void OnFrzOrUn(bool buyDirection, bool depositWay, bool todayPosition, long qtt) {
            // A positive qtt moves quantity from the risk freeze back to available, and a negative
            // qtt moves it the other way. Example: qtt −4 on a today buy position gives BuyAvlbQtt
            // −4, BuyFrzRisk +4 and raw today −4. The buy branch ignores depositWay, and no
            // today-freeze counter is touched.
            if (buyDirection) {
                BuyAvlbQtt += qtt;
                BuyFrzRisk -= qtt;
                if (todayPosition) {
                    buyAvlbQttToday += qtt;
                }
            } else if (depositWay) {
                SellAvlbQttDpst += qtt;
                SellFrzRiskDpst -= qtt;
                if (todayPosition) {
                    sellAvlbQttDpstToday += qtt;
                }
            } else {
                SellAvlbQttRcpt += qtt;
                SellFrzRiskRcpt -= qtt;
                if (todayPosition) {
                    sellAvlbQttRcptToday += qtt;
                }
            }
        }

        /**
		 * 交收申请
		 *
		 * @param buyDirection
		 * @param qtt 剩余头寸量，等于订单的剩余交收量，交收成功则为成功数
		 */
        internal void OnDeliveryApply(bool buyDirection, long qtt, long todayQtt) {
            // Moves qtt out of the delivery freeze and back into total and available, and todayQtt
            // likewise for the today fields. Sell deliveries always use the receipt book, since
            // the deposit-sell book has no delivery freeze.
            if (buyDirection) {
                BuyTotalQtt += qtt;
                BuyTotalQttToday += todayQtt;
                BuyAvlbQtt += qtt;
                buyAvlbQttToday += todayQtt;

                BuyFrzDelivery -= qtt;
                BuyFrzDeliveryToday -= todayQtt;
            } else {
                SellTotalQttRcpt += qtt;
                SellTotalQttRcptToday += todayQtt;
                SellAvlbQttRcpt += qtt;
                sellAvlbQttRcptToday += todayQtt;

                SellFrzDeliveryRcpt -= qtt;
                SellFrzDeliveryRcptToday -= todayQtt;
            }
        }

        /**
		 * 交收失败，解除冻结的头寸
		 *
		 * @param buyDirection
		 * @param qtt 剩余头寸量，等于订单的剩余交收量
		 */
        internal void OnDeliveryOver(bool buyDirection, long qtt, long todayQtt) {
            // Adds qtt back to the delivery freeze and removes it from the delivered-in counter.
            // Total and available quantities stay as they were.
            if (buyDirection) {
                BuyFrzDelivery += qtt;
                BuyFrzDeliveryToday += todayQtt;
                BuyDeliveryQtt -= qtt;
            } else {
                SellFrzDeliveryRcpt += qtt;
                SellFrzDeliveryRcptToday += todayQtt;
                SellDeliveryQttRcpt -= qtt;
            }
        }

        /**
		 * 交收状态转换处理
		 *
		 * @param rollback 是否回退
		 * @param ahead 是否提前
		 * @param buyDirection
		 * @param qtt
		 * @param deposit
		 * @param cost
		 * @param balancePlus
		 * @param balancePlusToday
		 * @param costOpen 成交量对应的开仓成本
		 * @param costOpenToday 成交量对应的开仓成本
		 */
        internal void OnDeliveryStateChanged(bool rollback, bool ahead, bool buyDirection, long qtt, long todayQtt, long deposit, long depositToday, long cost, long costToday, long balancePlus, long balancePlusToday, long costOpen, long costOpenToday) {
            // Quantities move from the delivery freeze into total and available only when not
            // ahead or when rolling back. Deposit, cost, balance and open cost are always added as
            // given, so reductions arrive as negative arguments.
            if (buyDirection) {
                if (!ahead || rollback) {
                    BuyTotalQtt += qtt;
                    BuyTotalQttToday += todayQtt;
                    BuyAvlbQtt += qtt;
                    buyAvlbQttToday += todayQtt;

                    BuyFrzDelivery -= qtt;
                    BuyFrzDeliveryToday -= todayQtt;
                }

                BuyDeposit += deposit;
                BuyDepositToday += depositToday;

                BuyTotalCost += cost;
                BuyTotalCostToday += costToday;

                BuyBalance += balancePlus;
                BuyBalanceToday += balancePlusToday;

                BuyTotalCostOpen+=costOpen;
                BuyTotalCostOpenToday+=costOpenToday;
            } else {
                // The sell branch works on the receipt book only, and the deposit and depositToday
                // arguments are not used in it.
                if (!ahead || rollback) {
                    SellTotalQttRcpt += qtt;
                    SellTotalQttRcptToday += todayQtt;
                    SellAvlbQttRcpt += qtt;
                    sellAvlbQttRcptToday += todayQtt;

                    SellFrzDeliveryRcpt -= qtt;
                    SellFrzDeliveryRcptToday -= todayQtt;
                }

                SellTotalCostRcpt += cost;
                SellTotalCostRcptToday += costToday;

                SellBalanceRcpt += balancePlus;
                SellBalanceRcptToday += balancePlusToday;


                SellTotalCostRcptOpen+=costOpen;
                SellTotalCostRcptOpenToday+=costOpenToday;
            }
        }
        /// <summary>
        /// Moves quantity, available quantity, cost and open cost from the deposit-sell book to the
        /// receipt-sell book. Deposit amounts only leave the deposit book, because the receipt book
        /// has none. Negative arguments move everything the other way.
        /// </summary>
        private void Deposit2ReceiptExchange(long qtt, long todayQtt, long deposit, long depositToday, long cost, long costToday, long costOpen, long costOpenToday) {
            // 保证金转收取头寸处理
            SellTotalQttDpst -= qtt;
            SellTotalQttDpstToday -= todayQtt;
            SellAvlbQttDpst -= qtt;
            sellAvlbQttDpstToday -= todayQtt;

            SellDeposit -= deposit;
            SellDepositToday -= depositToday;

            SellTotalCostDpst -= cost;
            SellTotalCostDpstToday -= costToday;

            // 收取头寸客观恢复处理
            SellTotalQttRcpt += qtt;
            SellTotalQttRcptToday += todayQtt;
            // Available quantity moves along with the total, including the raw today counter read
            // by SellAvlbQttRcptToday.
            SellAvlbQttRcpt += qtt;
            sellAvlbQttRcptToday += todayQtt;

            SellTotalCostRcpt += cost;
            SellTotalCostRcptToday += costToday;


            SellTotalCostDpstOpen-=costOpen;
            SellTotalCostDpstOpenToday-=costOpenToday;
            SellTotalCostRcptOpen+=costOpen;
            SellTotalCostRcptOpenToday+=costOpenToday;
        }
        /**
		 * 定价交换的变化值设置
		 *
		 * @param depositToReceipt 如为 <code>true</code>则 qtt todayQtt depoist cost 大于等于0，为保证金转收取；如为<code>false</code>，则反之
		 * @param qtt
		 * @param todayQtt
		 * @param deposit
		 * @param depositToday
		 * @param cost
		 * @param costToday
		 * @param costOpen    成交量对应的开仓成本
		 * @param costOpenToday    成交量对应的开仓成本
		 */
        internal void OnDepositReceiptExchange(bool depositToReceipt, long qtt, long todayQtt, long deposit, long depositToday, long cost, long costToday, long costOpen, long costOpenToday) {
            // For a receipt-to-deposit swap every argument is negated, so one routine serves both
            // directions. Example: qtt 3 with depositToReceipt false becomes −3, which raises
            // SellTotalQttDpst by 3 and lowers SellTotalQttRcpt by 3.
            if(!depositToReceipt){
                qtt=-qtt;
                todayQtt=-todayQtt;
                deposit=-deposit;
                depositToday=-depositToday;
                cost=-cost;
                costToday=-costToday;
                costOpen=-costOpen;
                costOpenToday=-costOpenToday;
            }
            Deposit2ReceiptExchange(qtt, todayQtt, deposit, depositToday, cost, costToday, costOpen, costOpenToday);

        }
    }
}
