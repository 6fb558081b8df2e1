using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    public class AdjustAllotPlanDetail
    {
        public AdjustType Type { get; set; }

        public long Rate { get; set; }

        public AdjustAllotPlanDetail() { }
    }


    /// <summary>
    /// A member's allotment adjustment plan for one currency, with per-type rates in PlanDetail.
    /// </summary>
    public class AdjustAllotPlanInfo
    {
        public string MemberId { get; set; }

        public string CurId { get; set; }

        public bool IsTotal { get; set; }

        public long RateTotal { get; set; }

        /// <summary>
        /// May be null if never assigned; nothing here initialises it.
        /// </summary>
        public List<AdjustAllotPlanDetail> PlanDetail { get; set; }

        public bool IsRemember { get; set; }
    }
}
