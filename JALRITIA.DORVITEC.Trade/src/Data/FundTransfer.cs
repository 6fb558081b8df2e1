namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 资金划转（548）: Amount moves from member TransferOut to member TransferIn.
    /// </summary>
    class FundTransfer
    {
        public string CurId { get; set; }
        public string TransferIn { get; set; }
        public string TransferOut { get; set; }
        public ItemId ItemId { get; set; }
        public long Amount { get; set; }
    }
}
