namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// 交易费率策略中的单项费率
    /// </summary>
    public class FeeRate
    {
        /// <summary>
        /// All numeric and flag fields are nullable, so a field left unset can be told apart from
        /// zero or false.
        /// </summary>
        public string Type { get; set; }

        public long? Buy { get; set; }

        public long? Sell { get; set; }

        /// <summary>
        /// A null flag is sent as false by the add and edit requests, which write that default back
        /// into this object.
        /// </summary>
        public bool? BuyRate { get; set; }

        public bool? SellRate { get; set; }

        public long? Value { get; set; }

        public string Unit { get; set; }
    }
}
