namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// Clearing bank record, as built by ClearingBankRequest and read by ClearingBankQueryResponse
    /// (row tags 1 to 12 of ClearingBankTag).
    /// </summary>
    public class ClearingBank
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string Website { get; set; }
        public string Phone { get; set; }
        public string Contactor { get; set; }
        public string ContactorPhone { get; set; }
        public string Remark { get; set; }
        public string BankNameEn { get; set; }
        public string BankShortNameEn { get; set; }
        public string ClearingAccountName { get; set; }
        public string ClearingAccount { get; set; }
    }
}
