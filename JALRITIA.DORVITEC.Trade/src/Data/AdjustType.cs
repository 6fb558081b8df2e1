/*
 * Kinds of account adjustment, numbered 1 to 4: receipt, bill, card, other.
 */
namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 账户调整类型
    /// </summary>
    public enum AdjustType
    {
        Receipt = 1,
        Bill = 2,
        Card = 3,
        Other = 4
    }
}
