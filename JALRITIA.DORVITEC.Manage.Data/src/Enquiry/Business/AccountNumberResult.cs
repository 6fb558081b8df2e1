/*
 * Holds one broker's entry from the account number enquiry. The per-broker counts sit on
 * AccountNumberResult, and one PerformanceItem per reply row is attached through AddPerformance.
 */
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    public class AccountNumberResult
    {
        public string MarketFbrokerId
        {
            get;
            set;
        }

        public string MarketFbrokerName
        {
            get;
            set;
        }

        public long MarketTAccountNumber
        {
            get;
            set;
        }

        public long MarketTfiAccountNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Null until the first AddPerformance call, so a result that never got an item has null
        /// here, not an empty list.
        /// </summary>
        public List<PerformanceItem> Performaces
        {
            get;
            private set;
        }

        public void AddPerformance(PerformanceItem item)
        {
            if (Performaces == null)
            {
                Performaces = new List<PerformanceItem>();
            }
            this.Performaces.Add(item);
        }
    }

    /// <summary>
    /// Values from one reply row: the period number and three account counts.
    /// </summary>
    public class PerformanceItem
    {
        public int PeriodNum
        {
            get;
            set;
        }

        public long MarketCAccountNumber
        {
            get;
            set;
        }

        public long MarketCFInAccountNumber
        {
            get;
            set;
        }

        public long AccountNumber
        {
            get;
            set;
        }
    }
}
