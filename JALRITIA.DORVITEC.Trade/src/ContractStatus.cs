/*
 * Contract status codes: 1 is normal, 0 is invalid.
 */
namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 品种状态取值
    /// </summary>
    public enum ContractStatus
    {
        Normal = 1,
        Invalid = 0
    }
}
