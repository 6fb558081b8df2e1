namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 盈亏算法配置, read from a system setting (67) as "clearingType,offsetType,isReceipt", e.g.
    /// "1,1,0". A missing setting or part means negative clearing per contract without receipts:
    /// only a loss enters the available funds, as AccountInfo's static and dynamic equity count it.
    /// </summary>
    class BalanceConfig
    {
        public BalanceClearingType ClearingType { get; private set; }
        public BalanceOffsetType OffsetType { get; private set; }
        public bool IsReceipt { get; private set; }

        public static implicit operator BalanceConfig(string value)
        {
            var config = new BalanceConfig { ClearingType = BalanceClearingType.Negative, OffsetType = BalanceOffsetType.Contract };
            var parts = (value ?? string.Empty).Split(',');
            int i;
            if (parts.Length > 0 && int.TryParse(parts[0], out i)) config.ClearingType = (BalanceClearingType)i;
            if (parts.Length > 1 && int.TryParse(parts[1], out i)) config.OffsetType = (BalanceOffsetType)i;
            if (parts.Length > 2) config.IsReceipt = "1".Equals(parts[2].Trim()) || "true".Equals(parts[2].Trim().ToLower());
            return config;
        }
    }
}
