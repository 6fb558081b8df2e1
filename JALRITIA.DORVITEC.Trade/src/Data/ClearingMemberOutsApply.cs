namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 清算会员资金出金审核申报
    /// </summary>
    class ClearingMemberOutsApply
    {
        /// <summary>
        /// 序号
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 出金会员账号
        /// </summary>
        public string MemberId { get; set; }
        /// <summary>
        /// 出金账户银行ID
        /// </summary>
        public long BankId { get; set; }
        /// <summary>
        /// 删除标识
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 出金金额
        /// </summary>
        public long Fund { get; set; }
        /// <summary>
        /// 币种ID
        /// </summary>
        public string CurId { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
