namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// Explicit values, so the number from the server maps straight onto a style.
    /// </summary>
    public enum BulletinDisplayStyle
    {
        /// <summary>
        ///消息窗口显示
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 弹窗显示
        /// </summary>
        Pop = 1
    }
}
