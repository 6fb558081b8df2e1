/*
 * Holds the fee strategy model that the request builders serialize and the query converter fills:
 * a FeeStrategy with an ID, a name and a lazily created list of FeeRate entries.
 */
using System;
using JALRITIA.Net;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Trade.Strategy
{
    public class FeeStrategy
    {
        private List<FeeRate> feeRateList;

        public long Id { get; set; }

        public string Name { get; set; }

        public List<FeeRate> FeeRateList
        {
            get
            {
                return feeRateList;
            }
        }

        /// <summary>
        /// Null rates are ignored. FeeRateList has no setter, so the list is created only here and
        /// stays null until the first non-null rate is added.
        /// </summary>
        public void AddFeeRate(FeeRate feeRate)
        {
            if (feeRate != null)
            {
                if (this.feeRateList == null)
                {
                    this.feeRateList = new List<FeeRate>();
                }
                this.feeRateList.Add(feeRate);
            }
        }
    }

    public class FeeRate
    {
        public string Type { get; set; }

        public long? Buy { get; set; }

        public long? Sell { get; set; }

        public bool? BuyRate { get; set; }

        public bool? SellRate { get; set; }

        public long? Value { get; set; }

        public string Unit { get; set; }
    }
}
