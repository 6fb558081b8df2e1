namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 表示一项出入金数据
    /// </summary>
    internal class FinancingInfo
    {
        /// <summary>
        /// 出入金编号
        /// </summary>
        public long FinancingId { get; set; }

        /// <summary>
        /// 会员ID
        /// </summary>
        public string MemberId { get; set; }

        /// <summary>
        /// 币种编号
        /// </summary>
        public string CurId { get; set; }
                
        /// <summary>
        /// 存情
        /// </summary>
        public long Amount { get; set; }

        /// <summary>
        /// 出入金标识
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 操作员ID
        /// </summary>
        public long OperatorId { get; set; }

        /// <summary>
        /// Remark is never set by the 1218 parser, so records from it always leave this null.
        /// </summary>
        public string Remark { get; set; }
    }
}
