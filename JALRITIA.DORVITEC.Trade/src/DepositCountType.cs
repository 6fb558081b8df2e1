/*
 * How deposit is counted: 0 from the open price, 1 from the position price.
 */
namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 保证金计算方式取值
    /// </summary>
    public enum DepositCountType
    {
        OpenPrice = 0,
        PositionPrice = 1
    }
}
