namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// Identifies which kind of rate a privilege policy entry carries.
    /// </summary>
    public enum PrivilegeType
    {
        /// <summary>
        /// 优惠比例类型
        /// </summary>
        Privilege = 1,
        /// <summary>
        /// 保证金费率类型
        /// </summary>
        Deposit = 2,
        /// <summary>
        /// 手续费率类型
        /// </summary>
        Fee = 3
    }
}
