namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 融资增加（640）
    /// </summary>
    public class FinancingAdd
    {
        public string MemberId { get; set; }
        public long FinancingItemId { get; set; }
        public long Amount { get; set; }
        public string MonyType { get; set; }
        public string CurId { get; set; }
        public long FeeMoney { get; set; }
        public string FeeCurId { get; set; }
    }
}
