namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// Numbering starts at two, so a zero or one from the server matches no member.
    /// </summary>
    public enum ForceOutType
    {
        /// <summary>
        /// 网络连接关闭
        /// </summary>
        NetExchange = 0x02,

        /// <summary>
        /// 强制退出
        /// </summary>
        ForceOut = 0x03,

        /// <summary>
        /// 异地强制登陆
        /// </summary>
        LoginOther = 0x04
    }
}
