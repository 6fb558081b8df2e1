using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 资金调整配平查询（126）的一行
    /// </summary>
    public class AdjustAllotInfo
    {
        public string MemberId { get; set; }
        public string MemberName { get; set; }
        public string CurId { get; set; }
        public long AmountTotal { get; set; }
        public long AmountTotalLeft { get; set; }
        public List<AdjustAllotDetail> AllotDetail { get; set; }
        public AdjustAllotPlanInfo AllotPlan { get; set; }
    }

    /// <summary>
    /// 按调整类型的金额与余额
    /// </summary>
    public class AdjustAllotDetail
    {
        public AdjustType Type { get; set; }
        public long Amount { get; set; }
        public long AmountLeft { get; set; }
    }
}
