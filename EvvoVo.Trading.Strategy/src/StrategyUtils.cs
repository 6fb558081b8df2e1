using System;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Trade;

namespace EvvoVo.Trading.Strategy
{
    /// <summary>
    /// Texts and combo values of the strategy screens. The combo values are cached, so the same
    /// instance comes back for the same value: ComboBox.SelectedItem finds its item by reference.
    /// </summary>
    public static class StrategyUtils
    {
        private static readonly ComboBoxValue<bool>[] isBuys = new ComboBoxValue<bool>[] { new ComboBoxValue<bool>(true, "买"), new ComboBoxValue<bool>(false, "卖") };
        private static readonly ComboBoxValue<bool>[] isBuyRates = new ComboBoxValue<bool>[] { new ComboBoxValue<bool>(true, "买比值"), new ComboBoxValue<bool>(false, "卖比值") };
        private static readonly Dictionary<CompareUnit, ComboBoxValue<CompareUnit>> compares = new Dictionary<CompareUnit, ComboBoxValue<CompareUnit>>
        {
            { CompareUnit.GREATER_EQUAL, new ComboBoxValue<CompareUnit>(CompareUnit.GREATER_EQUAL, ">=") },
            { CompareUnit.LESS_EQUAL, new ComboBoxValue<CompareUnit>(CompareUnit.LESS_EQUAL, "<=") },
        };

        /// <summary>
        /// A storage value (two implied decimals) as display text with the given decimals, e.g.
        /// 12345.6 with 3 gives 123.456.
        /// </summary>
        public static string AsMoney(double value, int decimals)
        {
            return (value / StringUtils.MONEY_FACTOR).ToString("F" + decimals);
        }

        /// <summary>
        /// 买 / 卖
        /// </summary>
        public static ComboBoxValue<bool> GetIsBuy(bool isBuy)
        {
            return isBuys[isBuy ? 0 : 1];
        }

        /// <summary>
        /// The direction of the active leg of a ratio strategy.
        /// </summary>
        public static ComboBoxValue<bool> GetIsBuyRate(bool isBuy)
        {
            return GetIsBuy(isBuy);
        }

        /// <summary>
        /// The spread sides offered in the strategy combo: 买比值, 卖比值.
        /// </summary>
        public static ComboBoxValue<bool>[] GetIsBuyRates()
        {
            return isBuyRates;
        }

        /// <summary>
        /// The item of GetIsBuyRates for the side.
        /// </summary>
        public static ComboBoxValue<bool> GetIsBuySpread(bool isBuySpread)
        {
            return isBuyRates[isBuySpread ? 0 : 1];
        }

        public static ComboBoxValue<CompareUnit> GetCompare(CompareUnit compare)
        {
            return compares[compare];
        }

        /// <summary>
        /// &gt;= when isLarge, else &lt;=.
        /// </summary>
        public static ComboBoxValue<CompareUnit> GetCompares(bool isLarge)
        {
            return compares[isLarge ? CompareUnit.GREATER_EQUAL : CompareUnit.LESS_EQUAL];
        }

        /// <summary>
        /// 开仓, 平今, 平仓 or 强平.
        /// </summary>
        public static string GetOrderType(OffsetFlag flag, OrderType type)
        {
            switch (flag)
            {
                case OffsetFlag.Open: return "开仓";
                case OffsetFlag.ForceClose: return "强平";
                default: return type == OrderType.CloseToday ? "平今" : "平仓";
            }
        }

        /// <summary>
        /// The tradeable contracts of the exchange, or none when the exchange is unknown.
        /// </summary>
        public static ContractInfo[] GetContracts(IDatas datas, string exchangeId)
        {
            return datas.ContractItems[exchangeId] ?? new ContractInfo[0];
        }
    }
}
