/*
 * Data holder for one financing deal. Request builders read its optional fields to fill requests,
 * and the query response converter fills every field from a result row.
 */
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Finacing
{
    public class FinacingDeal
    {
        public long Id 
        { 
            get; 
            set; 
        }

        public string MemberId
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable so that a deal used as query criteria can leave the item and amount unset; the
        /// request builders skip null values.
        /// </summary>
        public long? FinancingItemId
        {
            get;
            set;
        }

        public long? Amount
        {
            get;
            set;
        }

        public string MoneyType
        {
            get;
            set;
        }

        /// <summary>
        /// Stays null until AddWreciept is first called; the private setter leaves that method as
        /// the only way to fill it.
        /// </summary>
        public List<string> WrecieptIds
        {
            get;
            private set;
        }

        public void AddWreciept(string wreciept)
        {
            if (WrecieptIds == null)
            {
                WrecieptIds = new List<string>();
            }
            WrecieptIds.Add(wreciept);
        }

        
        public string MemberName
        {
            get;
            set;
        }

        public string FinancingItemName
        {
            get;
            set;
        }

        public long Fee
        {
            get; 
            set;
        }

        public string Status
        {
            get; 
            set;
        }

        public long Operator
        {
            get;
            set;
        }

        public DateTime OperateTime
        {
            get;
            set;
        }
    }
}
