namespace JALRITIA.DORVITEC.Trade.Quotation
{
    /// <summary>
    /// 行情连接状态
    /// </summary>
    public enum QuotationState
    {
        /// <summary>
        /// Raised through QuotationClient.StateChanged; ConnectInited is raised once the first
        /// quotes arrive after Connect.
        /// </summary>
        Connecting,
        Connected,
        DisConnected,
        ConnectFailed,
        ConnectIniting,
        ConnectInited,
    }
}
