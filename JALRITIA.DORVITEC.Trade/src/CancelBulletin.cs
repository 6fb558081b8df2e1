using System;

namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 撤单通知（894，风控撤单 896）的一行：被撤的委托单号及撤单人、时间、地址。
    /// </summary>
    public class CancelBulletin
    {
        public string CancelOrderId { get; internal set; }
        public long? CancelOperator { get; internal set; }
        public DateTime? CancelTime { get; internal set; }
        public string CancelIp { get; internal set; }
    }
}
