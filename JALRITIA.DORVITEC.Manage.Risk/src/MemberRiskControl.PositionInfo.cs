/*
 * Works out how much of a member's buy and sell holdings must be force-closed to bring a negative
 * available fund back to zero, and holds the per-position data that this sizing reads.
 * _PositionInfo.Copy turns each response row into a snapshot with a derived average price, average
 * deposit and grouping keys. CloseQtt1 on the sum object takes one buy snapshot, one sell snapshot
 * or both. It first writes a suggested quantity to CloseQttSuggest, then commits a quantity to
 * CloseQtt, and hands the reduced fund and deposit totals back through its ref parameters.
 * GetDepositReal gives the deposit figure before and after a close, netting the two sides when
 * IsHedge is set. Since CloseQtt1 subtracts the committed CloseQtt from the closable quantity,
 * repeated calls on the same snapshot close only what remains.
 */
using System;
using System.Windows.Forms;

using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Member;
using JALRITIA.DORVITEC.Manage.Data.Risk;

using Cursors = System.Windows.Forms.Cursors;

namespace JALRITIA.DORVITEC.Manage.Risk
{
    /// <summary>
    /// 会员风险
    /// </summary>
    public partial class MemberRiskControl
    {
        /// <summary>
        /// 首次强平逻辑
        /// </summary>
        private enum FirstCloseType
        {
            /// <summary>
            /// 默认
            /// </summary>
            Default = 0,
            /// <summary>
            /// 最近合约
            /// </summary>
            Near,
            /// <summary>
            /// 持仓量排序
            /// </summary>
            Position,
            /// <summary>
            /// 持仓浮动盈亏
            /// </summary>
            Balance
        }

        /// <summary>
        /// 风险所需持仓信息汇总
        /// </summary>
        private partial class _PositionSumInfo
        {
            /// <summary>
            /// 业务逻辑：
            /// 强平资金　＝　可用资金　＋　止盈盈亏　＋　保证金实际值
            /// 可用余额　＝　支撑平仓数　＊　单位持仓成本　–　支撑平仓数　＊　平今价格
            /// 每个持仓合约、每种方向持仓，强平前（保证金处理逻辑在外面）
            /// 目标是强平至0，实际操作时，强平至0以上，根据最小交收量取整
            /// </summary>
            /// <param name="avlbFund"><paramref name="buyPosition"/>、<paramref name="sellPosition"/>中至少一个非空，<paramref name="allPositions"/>非空。返回：可用资金</param>
            /// <param name="depositReal"><paramref name="buyPosition"/>、<paramref name="sellPosition"/>中至少一个非空，<paramref name="allPositions"/>非空。返回：保证金实际值，仅在<see cref="IsHedge"/>为<c>true</c>时有效</param>
            /// <param name="buyDepositSum"><paramref name="buyPosition"/>、<paramref name="sellPosition"/>中至少一个非空，<paramref name="allPositions"/>非空。返回：买入保证金（市值）总和</param>
            /// <param name="sellDepositSum"><paramref name="buyPosition"/>、<paramref name="sellPosition"/>中至少一个非空，<paramref name="allPositions"/>非空。返回：卖出保证金（市值）总和</param>
            /// <param name="buyClosePrice">商品的买入最低价</param>
            /// <param name="buyPosition">待平的买入合同持仓。如果为<c>null</c>，则<see cref="IsHedge"/>为<c>true</c></param>
            /// <param name="sellClosePrice">商品的买入最高价</param>
            /// <param name="sellPosition">待平的卖出合同持仓。如果为<c>null</c>，则<see cref="IsHedge"/>为<c>true</c></param>
            /// <param name="avlbBalance">支撑强平导致的浮动盈亏，同时计算<paramref name="buyPosition"/>.<see cref="_PositionInfo.CloseQtt"/>、<paramref name="sellPosition"/>.<see cref="_PositionInfo.CloseQtt"/></param>
            private void CloseQtt1
            (
                ref long avlbFund, ref long depositReal, ref long buyDepositSum, ref long sellDepositSum,
                long buyClosePrice, _PositionInfo buyPosition,
                long sellClosePrice, _PositionInfo sellPosition,
                out double avlbBalance
            )
            {
                // Stays zero on the early return, so a caller sees no released loss when nothing
                // was closed.
                avlbBalance = 0;
                // Nothing is closed while the fund is still positive or when neither position was
                // passed; the ref totals then come back unchanged.
                if (avlbFund > 0 || (buyPosition == null && sellPosition == null))
                {
                    return;
                }

                // Work is done in double so per-unit and ratio results keep their fractions; they
                // go back into the ref parameters through Round only at the end.
                double avlbFund1 = avlbFund, depositReal1 = depositReal, buyDepositSum1 = buyDepositSum, sellDepositSum1 = sellDepositSum;
                double buyStopBalance = 0, sellStopBalance = 0;//每单位量止盈盈亏
                double buyAvlbBalance = 0, sellAvlbBalance = 0;//每单位量可用余额实际值
                long buyCloseMaxQtt = 0, sellCloseMaxQtt = 0;//支撑资金的最大平仓量
                double buyDepositAvg = 0, sellDepositAvg = 0;//单位手持仓的平均保证金
                double val, buyVal, sellVal;
                
                if (buyPosition != null)
                {
                    // The closable quantity is what is still available for deposit release after
                    // earlier committed closes, capped at MaxQtt.
                    buyCloseMaxQtt = Math.Min(buyPosition.MaxQtt, buyPosition.DepositAvailableQtt - buyPosition.CloseQtt);
                    // Despite the name, this is the total deposit freed by closing the whole
                    // closable quantity, not a per-unit figure.
                    buyDepositAvg = buyPosition._AvgDeposit * buyCloseMaxQtt;
                    // Signed per-unit floating result at the balance price, positive for a gain in
                    // either direction; an exchange rate of zero counts as 1.
                    val = (buyPosition.BuyDirection ? 1 : -1) * (buyPosition._BalancePrice - buyPosition._AvgPrice) * (buyPosition.ExchangeRate == 0 ? 1 : buyPosition.ExchangeRate);
                    // Same per-unit result at the given close price, then divided by TaxRate,
                    // which Copy never leaves at zero.
                    buyVal = (buyPosition.BuyDirection ? 1 : -1) * (buyClosePrice - buyPosition._AvgPrice) * (buyPosition.ExchangeRate == 0 ? 1 : buyPosition.ExchangeRate);
                    buyVal /= buyPosition.TaxRate;
                    // Only a floating loss is kept, as a positive amount, and a gain contributes
                    // nothing. For example, a buy with average price 500 and balance price 480
                    // gives val -20, so the stop amount is 20.
                    buyStopBalance = (val < 0 ? -val : 0);
                    // Per-unit amount a close adds to the fund: the stop amount plus the
                    // tax-adjusted result at the close price.
                    buyAvlbBalance = buyStopBalance + buyVal;
                }
                if (sellPosition != null)
                {
                    // Sell-side figures are built exactly as the buy-side ones above.
                    sellCloseMaxQtt = Math.Min(sellPosition.MaxQtt, sellPosition.DepositAvailableQtt - sellPosition.CloseQtt);
                    sellDepositAvg = sellPosition._AvgDeposit * sellCloseMaxQtt;
                    val = (sellPosition.BuyDirection ? 1 : -1) * (sellPosition._BalancePrice - sellPosition._AvgPrice) * (sellPosition.ExchangeRate == 0 ? 1 : sellPosition.ExchangeRate);
                    sellVal = (sellPosition.BuyDirection ? 1 : -1) * (sellClosePrice - sellPosition._AvgPrice) * (sellPosition.ExchangeRate == 0 ? 1 : sellPosition.ExchangeRate);
                    sellVal /= sellPosition.TaxRate;
                    sellStopBalance = (val < 0 ? -val : 0);
                    sellAvlbBalance = sellStopBalance + sellVal;
                    // When both sides are present, the side that frees more deposit is cut back so
                    // its freed deposit roughly matches the other side's. A zero buy deposit skips
                    // this pairing.
                    if (buyDepositAvg != 0)
                    {
                        if (sellDepositAvg > buyDepositAvg)
                        {
                            val = Math.Abs(buyDepositAvg / sellPosition._AvgDeposit);
                            // Rounds the matching quantity up to a whole multiple of MinQtt. With
                            // buy deposit 3000, sell average deposit 200 and MinQtt 10, val is 15,
                            // which gives 1 + 1 lots, so 20 units and a sell deposit of 4000.
                            sellCloseMaxQtt = (long)(((long)(val / sellPosition.MinQtt)) + (val % sellPosition.MinQtt == 0 ? 0 : 1)) * sellPosition.MinQtt;
                            sellDepositAvg = sellPosition._AvgDeposit * sellCloseMaxQtt;
                        }
                        else if (sellDepositAvg < buyDepositAvg)
                        {
                            // Mirror case: the buy side is cut to match the smaller sell deposit,
                            // rounded up the same way.
                            val = Math.Abs(sellDepositAvg / buyPosition._AvgDeposit);
                            buyCloseMaxQtt = (long)(((long)(val / buyPosition.MinQtt)) + (val % buyPosition.MinQtt == 0 ? 0 : 1)) * buyPosition.MinQtt;
                            buyDepositAvg = buyPosition._AvgDeposit * buyCloseMaxQtt;
                        }
                    }
                }
                //第一步：先尝试以浮动盈亏平仓，看是否资金满足强平条件
                double stopped = buyAvlbBalance * buyCloseMaxQtt + sellAvlbBalance * sellCloseMaxQtt + depositReal1 - GetDepositReal(buyDepositSum1 - buyDepositAvg, sellDepositSum1 - sellDepositAvg);
                // stopped is the fund released by closing the full closable quantities. It is the
                // per-unit fund change times the quantity, plus the real deposit now minus the
                // real deposit left afterwards. If even that leaves the fund at or below zero, the
                // full quantities become the suggestion.
                if (avlbFund1 + stopped <= 0)
                {
                    if (buyPosition != null)
                    {
                        buyPosition.CloseQttSuggest += buyCloseMaxQtt;
                    }
                    if (sellPosition != null)
                    {
                        sellPosition.CloseQttSuggest += sellCloseMaxQtt;
                    }
                }
                else
                {
                    // Otherwise only part is needed. The gap between the two deposit totals is
                    // taken off the shortfall and credited to whichever side holds more deposit;
                    // GetDepositReal counts that unmatched part in full when IsHedge is set.
                    double depositSumDiff = Math.Abs(buyDepositSum1 - sellDepositSum1);
                    double avlbFundDiff1 = Math.Abs(avlbFund1) - depositSumDiff;
                    double buyDepositSumDiff = buyDepositSum1 > sellDepositSum1 ? depositSumDiff : 0;
                    // On equal totals the difference is zero, so neither side gets an extra
                    // amount.
                    double sellDepositSumDiff = buyDepositSum1 > sellDepositSum1 ? 0 : depositSumDiff;
                    if (buyPosition != null)
                    {
                        // The remaining shortfall is divided by the hedge deposit rate, converted
                        // and divided by 100 (a zero rate divides by 1). The side's extra deposit
                        // is then added.
                        val = Round(avlbFundDiff1 / (buyPosition.HedgeDepositRate == 0 ? 1 : DespositTransfer.DepositToDisplay(true, buyPosition.HedgeDepositRate) / 100d));
                        val = Math.Abs(val) + buyDepositSumDiff;
                        // Dividing by the per-unit fund change plus the average deposit gives the
                        // units needed; for example, an amount of 900 over 40 + 50 is 10 units.
                        val = Math.Abs(val) / Math.Abs(buyAvlbBalance + buyPosition._AvgDeposit);
                        // Rounded up to MinQtt and capped by the closable quantity found above.
                        long buyCloseQtt = (long)(((long)(val / buyPosition.MinQtt)) + (val % buyPosition.MinQtt == 0 ? 0 : 1)) * buyPosition.MinQtt;
                        buyCloseMaxQtt = Math.Min(buyCloseMaxQtt, buyCloseQtt);
                        buyDepositAvg = buyPosition._AvgDeposit * buyCloseMaxQtt;
                        // Step one only adds to the suggestion and leaves CloseQtt alone, so step
                        // two starts from the same closable quantities.
                        buyPosition.CloseQttSuggest += buyCloseMaxQtt;
                    }
                    if (sellPosition != null)
                    {
                        // Same partial sizing for the sell side, using its own hedge rate and
                        // extra deposit.
                        val = Round(avlbFundDiff1 / (sellPosition.HedgeDepositRate == 0 ? 1 : DespositTransfer.DepositToDisplay(true, sellPosition.HedgeDepositRate) / 100d));
                        val = Math.Abs(val) + sellDepositSumDiff;
                        val = Math.Abs(val) / Math.Abs(sellAvlbBalance + sellPosition._AvgDeposit);
                        long sellCloseQtt = (long)(((long)(val / sellPosition.MinQtt)) + (val % sellPosition.MinQtt == 0 ? 0 : 1)) * sellPosition.MinQtt;
                        sellCloseMaxQtt = Math.Min(sellCloseMaxQtt, sellCloseQtt);
                        sellDepositAvg = sellPosition._AvgDeposit * sellCloseMaxQtt;
                        sellPosition.CloseQttSuggest += sellCloseMaxQtt;
                    }
                    stopped = buyAvlbBalance * buyCloseMaxQtt + sellAvlbBalance * sellCloseMaxQtt + depositReal1 - GetDepositReal(buyDepositSum1 - buyDepositAvg, sellDepositSum1 - sellDepositAvg);
                }

                //第二步：实际数量平仓
                buyCloseMaxQtt = 0;
                // All per-unit figures are reset and rebuilt so step two works from fresh values,
                // not from the quantities cut in the partial branch above.
                sellCloseMaxQtt = 0;
                buyStopBalance = 0;
                sellStopBalance = 0;
                buyAvlbBalance = 0;
                sellAvlbBalance = 0;
                buyDepositAvg = 0;
                sellDepositAvg = 0;
                if (buyPosition != null)
                {
                    buyCloseMaxQtt = Math.Min(buyPosition.MaxQtt, buyPosition.DepositAvailableQtt - buyPosition.CloseQtt);
                    buyDepositAvg = buyPosition._AvgDeposit * buyCloseMaxQtt;
                    val = (buyPosition.BuyDirection ? 1 : -1) * (buyPosition._BalancePrice - buyPosition._AvgPrice) * (buyPosition.ExchangeRate == 0 ? 1 : buyPosition.ExchangeRate);
                    // Unlike step one, the signed value is kept here; avlbBalance below turns only
                    // its negative part into a loss amount.
                    buyStopBalance = val;
                    buyVal = (buyPosition.BuyDirection ? 1 : -1) * (buyClosePrice - buyPosition._AvgPrice) * (buyPosition.ExchangeRate == 0 ? 1 : buyPosition.ExchangeRate);
                    buyVal /= buyPosition.TaxRate;
                    buyAvlbBalance = (val < 0 ? -val : 0) + buyVal;
                }
                if (sellPosition != null)
                {
                    sellCloseMaxQtt = Math.Min(sellPosition.MaxQtt, sellPosition.DepositAvailableQtt - sellPosition.CloseQtt);
                    sellDepositAvg = sellPosition._AvgDeposit * sellCloseMaxQtt;
                    val = (sellPosition.BuyDirection ? 1 : -1) * (sellPosition._BalancePrice - sellPosition._AvgPrice) * (sellPosition.ExchangeRate == 0 ? 1 : sellPosition.ExchangeRate);
                    sellStopBalance = val;
                    sellVal = (sellPosition.BuyDirection ? 1 : -1) * (sellClosePrice - sellPosition._AvgPrice) * (sellPosition.ExchangeRate == 0 ? 1 : sellPosition.ExchangeRate);
                    sellVal /= sellPosition.TaxRate;
                    sellAvlbBalance = (val < 0 ? -val : 0) + sellVal;
                    // Same pairing of buy and sell deposits as in step one.
                    if (buyDepositAvg != 0)
                    {
                        if (sellDepositAvg > buyDepositAvg)
                        {
                            val = Math.Abs(buyDepositAvg / sellPosition._AvgDeposit);
                            sellCloseMaxQtt = (long)(((long)(val / sellPosition.MinQtt)) + (val % sellPosition.MinQtt == 0 ? 0 : 1)) * sellPosition.MinQtt;
                            sellDepositAvg = sellPosition._AvgDeposit * sellCloseMaxQtt;
                        }
                        else if (sellDepositAvg < buyDepositAvg)
                        {
                            val = Math.Abs(sellDepositAvg / buyPosition._AvgDeposit);
                            buyCloseMaxQtt = (long)(((long)(val / buyPosition.MinQtt)) + (val % buyPosition.MinQtt == 0 ? 0 : 1)) * buyPosition.MinQtt;
                            buyDepositAvg = buyPosition._AvgDeposit * buyCloseMaxQtt;
                        }
                    }
                }
                stopped = buyAvlbBalance * buyCloseMaxQtt + sellAvlbBalance * sellCloseMaxQtt + depositReal1 - GetDepositReal(buyDepositSum1- buyDepositAvg, sellDepositSum1 - sellDepositAvg);

                // Step two repeats the step one decision, now committing to CloseQtt. It also
                // carries the result into the fund, the released loss and the deposit totals.
                if (avlbFund1 + stopped <= 0)
                {
                    if (buyPosition != null)
                    {
                        buyPosition.CloseQtt += buyCloseMaxQtt;
                    }
                    if (sellPosition != null)
                    {
                        sellPosition.CloseQtt += sellCloseMaxQtt;
                    }
                    // The fund grows by the released amount and can still stay negative; the
                    // caller sees that in the returned avlbFund.
                    avlbFund1 += stopped;
                    // Released loss is the per-unit floating loss at the balance price times the
                    // units closed on each side. For example, a buy losing 20 per unit that closes
                    // 10 units with no sell gives 200.
                    avlbBalance = (buyStopBalance < 0 ? -buyStopBalance : 0) * buyCloseMaxQtt + (sellStopBalance < 0 ? -sellStopBalance : 0) * sellCloseMaxQtt;
                    // Closed deposit leaves the totals, and the real deposit is recomputed from
                    // what remains.
                    buyDepositSum1 -= buyDepositAvg;
                    sellDepositSum1 -= sellDepositAvg;
                    depositReal1 = GetDepositReal(buyDepositSum1, sellDepositSum1);
                }
                else
                {
                    // Partial close: sized the same way as in step one, but the rounded quantities
                    // are added to CloseQtt.
                    double depositSumDiff = Math.Abs(buyDepositSum1 - sellDepositSum1);
                    double avlbFundDiff1 = Math.Abs(avlbFund1) - depositSumDiff;
                    double buyDepositSumDiff = buyDepositSum1 > sellDepositSum1 ? depositSumDiff : 0;
                    double sellDepositSumDiff = buyDepositSum1 > sellDepositSum1 ? 0 : depositSumDiff;
                    if (buyPosition != null)
                    {
                        val = Round(avlbFundDiff1 / (buyPosition.HedgeDepositRate == 0 ? 1 : DespositTransfer.DepositToDisplay(true, buyPosition.HedgeDepositRate) / 100d));
                        val = Math.Abs(val) + buyDepositSumDiff;
                        val = Math.Abs(val) / Math.Abs(buyAvlbBalance + buyPosition._AvgDeposit);
                        long buyCloseQtt = (long)(((long)(val / buyPosition.MinQtt)) + (val % buyPosition.MinQtt == 0 ? 0 : 1)) * buyPosition.MinQtt;
                        buyCloseMaxQtt = Math.Min(buyCloseMaxQtt, buyCloseQtt);
                        buyDepositAvg = buyPosition._AvgDeposit * buyCloseMaxQtt;
                        buyPosition.CloseQtt += buyCloseMaxQtt;
                    }
                    if (sellPosition != null)
                    {
                        val = Round(avlbFundDiff1 / (sellPosition.HedgeDepositRate == 0 ? 1 : DespositTransfer.DepositToDisplay(true, sellPosition.HedgeDepositRate) / 100d));
                        val = Math.Abs(val) + sellDepositSumDiff;
                        val = Math.Abs(val) / Math.Abs(sellAvlbBalance + sellPosition._AvgDeposit);
                        long sellCloseQtt = (long)(((long)(val / sellPosition.MinQtt)) + (val % sellPosition.MinQtt == 0 ? 0 : 1)) * sellPosition.MinQtt;
                        sellCloseMaxQtt = Math.Min(sellCloseMaxQtt, sellCloseQtt);
                        sellDepositAvg = sellPosition._AvgDeposit * sellCloseMaxQtt;
                        sellPosition.CloseQtt += sellCloseMaxQtt;
                    }
                    // The released fund is recomputed for the reduced quantities before it is
                    // added to the fund.
                    stopped = buyAvlbBalance * buyCloseMaxQtt + sellAvlbBalance * sellCloseMaxQtt + depositReal1 - GetDepositReal(buyDepositSum1 - buyDepositAvg, sellDepositSum1 - sellDepositAvg);
                    avlbFund1 += stopped;
                    avlbBalance = (buyStopBalance < 0 ? -buyStopBalance : 0) * buyCloseMaxQtt + (sellStopBalance < 0 ? -sellStopBalance : 0) * sellCloseMaxQtt;
                    buyDepositSum1 -= buyDepositAvg;
                    sellDepositSum1 -= sellDepositAvg;
                    depositReal1 = GetDepositReal(buyDepositSum1, sellDepositSum1);
                }
                //记录成交价
                if (buyPosition != null)
                {
                    // The buy side keeps the highest non-zero close price seen across calls; while
                    // the stored price is zero, any incoming price, zero included, replaces it.
                    if (buyPosition.ClosePrice == 0)
                    {
                        buyPosition.ClosePrice = buyClosePrice;
                    }
                    else if (buyClosePrice != 0 && buyClosePrice > buyPosition.ClosePrice)
                    {
                        buyPosition.ClosePrice = buyClosePrice;
                    }
                }
                if (sellPosition != null)
                {
                    // The sell side keeps the lowest non-zero close price instead, under the same
                    // zero rule.
                    if (sellPosition.ClosePrice == 0)
                    {
                        sellPosition.ClosePrice = sellClosePrice;
                    }
                    else if (sellClosePrice != 0 && sellClosePrice < sellPosition.ClosePrice)
                    {
                        sellPosition.ClosePrice = sellClosePrice;
                    }
                }

                //返回数据
                avlbFund = Round(avlbFund1);
                // Results go back through Round into the caller's long values, so the next call
                // starts from the reduced fund and deposits.
                depositReal = Round(depositReal1);
                buyDepositSum = Round(buyDepositSum1);
                sellDepositSum = Round(sellDepositSum1);
            }
            /// <summary>
            /// 计算保证金处理后的保证金实际值
            /// </summary>
            /// <param name="buyDeposit">买入保证金总和</param>
            /// <param name="sellDeposit">卖出保证金总和</param>
            /// <returns>保证金实际值</returns>
            private long GetDepositReal(double buyDeposit, double sellDeposit)
            {
                // With IsHedge set, the matched part min(buy, sell) is charged at the hedge rate
                // and only the excess is charged in full. For example, buy 1000, sell 600 and a
                // converted rate of 50 give 400 + 600 × 0.5 = 700.
                if (IsHedge)
                {
                    return Round(Math.Abs(buyDeposit - sellDeposit) + (buyDeposit + sellDeposit - Math.Abs(buyDeposit - sellDeposit)) / 2 * (DespositTransfer.DepositToDisplay(true, HedgeDepositRate) / 100d));
                }
                // Without hedging, both sides are charged in full.
                return Round(buyDeposit + sellDeposit);
            }
        }

        /// <summary>
        /// 持仓信息
        /// </summary>
        private class _PositionInfo
        {
            public string MemberId { get; private set; }
            public string ContractId { get; private set; }
            public bool BuyDirection { get; private set; }
            /// <summary>
            /// TotalQtt and TotalCost feed _AvgPrice, while DepositTotalQtt and DepositSum feed
            /// _AvgDeposit.
            /// </summary>
            public long TotalQtt { get; private set; }
            public long TotalCost { get; private set; }
            public long DepositTotalQtt { get; private set; }
            /// <summary>
            /// DepositAvailableQtt minus the committed CloseQtt bounds what CloseQtt1 may still
            /// close.
            /// </summary>
            public long DepositAvailableQtt { get; private set; }
            public long WreceiptAvailableNum { get; private set; }
            public long FrozenOrderNum { get; private set; }
            public long DepositSum { get; private set; }
            public long MinDiffPrice { get; private set; }
            /// <summary>
            /// MinQtt is the lot size that every computed close quantity is rounded up to; MaxQtt
            /// caps the closable quantity.
            /// </summary>
            public long MinQtt { get; private set; }
            public long MaxQtt { get; private set; }
            public string HedgePolicyId { get; private set; }
            public string HedgePolicyName { get; private set; }
            /// <summary>
            /// HedgeDepositRate is passed through DespositTransfer.DepositToDisplay and divided by
            /// 100 before it is used as a fraction.
            /// </summary>
            public long HedgeDepositRate { get; private set; }
            public long HedgeDepositReal { get; private set; }
            /// <summary>
            /// An ExchangeRate of zero is treated as 1 wherever it multiplies a price difference.
            /// </summary>
            public double ExchangeRate { get; private set; }
            /// <summary>
            /// TaxRate divides close-price results in CloseQtt1, and Copy replaces zero with 1.
            /// </summary>
            public double TaxRate { get; private set; }
            /// <summary>
            /// 平均成本价。
            /// 买入市值 ＝ 买入成本 ＋ 买入浮动盈亏 = 成本价 ＊ 持仓数量 ＋ （收盘价－成本价）＊ 持仓数量 
            /// 卖出市值 ＝ 卖出成本 ＋ 卖出浮动盈亏 = 成本价 ＊ 持仓数量 ＋ （成本价－收盘价）＊ 持仓数量 
            /// </summary>
            public double _AvgPrice
            {
                get
                {
                    // A zero or negative quantity yields 0 instead of dividing by zero; for
                    // example, cost 5000 over 10 units gives 500.
                    return TotalQtt > 0 ? 1.0 * TotalCost / TotalQtt : 0;
                }
            }
            /// <summary>
            /// 持仓保证金平均值
            /// </summary>
            public double _AvgDeposit
            {
                get
                {
                    // Same guard; for example, DepositSum 2000 over 40 units gives 50 per unit.
                    return DepositTotalQtt > 0 ? 1.0 * DepositSum / DepositTotalQtt : 0;
                }
            }

            /// <summary>
            /// 合约 + 方向
            /// </summary>
            public string Key
            {
                get
                {
                    // Identifies a position by contract and direction, so the buy and sell
                    // holdings of one contract get different keys.
                    return GetKey(ContractId, BuyDirection);
                }
            }
            public static string GetKey(string contractId, bool buyDirection)
            {
                // A NUL separator sits between the contract id and the direction digit; for
                // contract AB, the buy key is AB, NUL, 1.
                return contractId + "\0" + (buyDirection ? "1" : "0");
            }
            /// <summary>
            /// 套保政策編號／合約
            /// </summary>
            public string KeyHedge
            {
                get
                {
                    // Positions under a hedge policy are grouped by policy id; others fall back to
                    // their contract id with a NUL appended.
                    return string.IsNullOrEmpty(HedgePolicyId) ? ContractId + "\0" : HedgePolicyId;
                }
            }

            /// <summary>
            /// 平仓价
            /// </summary>
            public long _BalancePrice { get; private set; }
            /// <summary>
            /// Total signed floating result over DepositTotalQtt at the balance price, with the
            /// exchange rate applied but, unlike CloseQtt1, no TaxRate division.
            /// </summary>
            public long _Balance
            {
                get
                {
                    return Round((this.BuyDirection ? 1 : -1) * (this._BalancePrice - this._AvgPrice) * this.DepositTotalQtt * (this.ExchangeRate == 0 ? 1 : this.ExchangeRate));
                }
            }
            /// <summary>
            /// Keeps the row index passed to Copy.
            /// </summary>
            public int _RowIndex { get; private set; }

            /// <summary>
            /// 自动计算的持仓强平建议（市值）
            /// </summary>
            public long CloseQttSuggest { get; set; }
            /// <summary>
            /// 自动计算的持仓强平量（市值）
            /// </summary>
            public long CloseQtt { get; set; }
            /// <summary>
            /// 成交价
            /// </summary>
            public long ClosePrice { get; set; }

            /// <summary>
            /// Builds a snapshot from a response row. The close fields start at zero, so CloseQtt1
            /// begins with the full available quantity.
            /// </summary>
            public static _PositionInfo Copy(MemberPositionResponse.PositionInfo info, int rowIndex, long balancePrice)
            {
                _PositionInfo rst
                    = new _PositionInfo
                    {
                        MemberId = info.MemberId,
                        ContractId = info.ContractId,
                        BuyDirection = info.BuyDirection,
                        TotalQtt = info.PositionNum,
                        TotalCost = info.CostNum,
                        DepositTotalQtt = info.DepositTotalQtt,
                        DepositAvailableQtt = info.DepositAvailableQtt,
                        WreceiptAvailableNum = info.WreceiptAvailableNum,
                        FrozenOrderNum = info.FrozenOrderNum,
                        DepositSum = info.DepositSum,
                        MinDiffPrice = info.MinDiffPrice,
                        MinQtt = info.MinQtt,
                        MaxQtt = info.MaxQtt,
                        HedgePolicyId = info.HedgePolicyId,
                        HedgePolicyName = info.HedgePolicyName,
                        HedgeDepositRate = info.HedgeDepositRate,
                        HedgeDepositReal = info.HedgeDepositReal,
                        ClosePrice = 0,
                        CloseQtt = 0,
                        CloseQttSuggest = 0,
                        ExchangeRate = info.ExchangeRate,
                        TaxRate = info.TaxRate == 0 ? 1 : info.TaxRate
                    };
                // The row index and balance price come from the caller, not from the response.
                rst._RowIndex = rowIndex;
                rst._BalancePrice = balancePrice;
                return rst;
            }
        }
    }
}
