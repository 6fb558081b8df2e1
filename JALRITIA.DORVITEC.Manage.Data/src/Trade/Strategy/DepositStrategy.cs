/*
 * Holds a deposit strategy and its list of DepositRate entries. Rates are added one at a time, as
 * DepositStrategyQueryResponse does for each reply row sharing the strategy's id.
 */
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Trade.Strategy
{
    public class DepositStrategy
    {
        /// <summary>
        /// Null until the first AddDepositRate, so DepositRateList is null for a strategy with no
        /// rates.
        /// </summary>
        private List<DepositRate> depositRateList;

        public long ID { get; set; }
        public string Name { get; set; }

        public void AddDepositRate(DepositRate rate)
        {
            if (depositRateList == null)
            {
                depositRateList = new List<DepositRate>();
            }
            depositRateList.Add(rate);
        }

        /// <summary>
        /// Returns the field itself, not a copy, so a caller's changes show up in the strategy.
        /// </summary>
        public List<DepositRate> DepositRateList {
            get
            {
                return depositRateList;
            }
        }
    }

    public class DepositRate : IComparable<DepositRate>
    {
        //时间分割点
        public long? Seq { get; set; }
        //买利率
        public long? Buy { get; set; }
        //卖利率
        public long? Sell { get; set; }
        //买利率是否是按比例计算
        public bool BuyRate { get; set; }
        //卖利率是否是按比利计算
        public bool SellRate { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// Orders by Seq. For example, Seq 5 against 3 gives 2, so this one sorts after. A null Seq
        /// on either side makes .Value throw InvalidOperationException.
        /// </summary>
        public int CompareTo(DepositRate other)
        {
            return (int)(this.Seq.Value - other.Seq.Value);
        }
    }
}
