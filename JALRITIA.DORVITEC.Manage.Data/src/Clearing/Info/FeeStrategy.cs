using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// 交易费率策略（手续费、保证金）
    /// </summary>
    public class FeeStrategy
    {
        /// <summary>
        /// Stays null until the first rate is added, so FeeRateList is null for a strategy with no
        /// rates.
        /// </summary>
        private List<FeeRate> feeRateList;

        public long Id { get; set; }

        public string Name { get; set; }

        public List<FeeRate> FeeRateList
        {
            get { return feeRateList; }
        }

        /// <summary>
        /// Null rates are ignored, and the list is created lazily on the first non-null rate.
        /// </summary>
        public void AddFeeRate(FeeRate feeRate)
        {
            if (feeRate != null)
            {
                if (feeRateList == null)
                {
                    feeRateList = new List<FeeRate>();
                }
                feeRateList.Add(feeRate);
            }
        }
    }
}
