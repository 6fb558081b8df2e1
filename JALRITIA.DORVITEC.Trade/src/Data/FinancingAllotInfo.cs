namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 融资分配（161 查询的一行）
    /// </summary>
    public class FinancingAllotInfo
    {
        public string MemberID { get; set; }
        public long Rate { get; set; }
        public long AllotAmountAvlb { get; set; }
        public long AllotAmount { get; set; }
        public string FinancingType { get; set; }
    }
}
