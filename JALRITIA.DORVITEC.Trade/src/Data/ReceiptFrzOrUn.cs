namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 仓单冻结与解冻
    /// </summary>
    class ReceiptFrzOrUn
    {
        /// <summary>
        /// 会员Id
        /// </summary>
        public string MemberId { get; set; }
        /// <summary>
        /// 商品Id
        /// </summary>
        public string GoodsId { get; set; }
        /// <summary>
        /// 冻结、解冻变动数量
        /// </summary>
        public long ChangeSum { get; set; }
        /// <summary>
        /// 仓单编号
        /// </summary>
        public string WReceipt { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 是否为冻结操作：true 冻结，false 解冻
        /// </summary>
        public bool IsFreeze { get; set; }
        /// <summary>
        /// 清算会员号
        /// </summary>
        public string ClearingClientId { get; set; }
    }
}
