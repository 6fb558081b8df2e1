/*
 * Member withdrawal review states; 0 is failure, the others are negative codes.
 */
namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 交易所会员出金审核申报状态
    /// </summary>
    public enum MemberOutsStates
    {
        Failed = 0,
        CenterBack = -5,
        BrokerBack = -6,
        ClientCancel = -2,
        Success = -4
    }
}
