using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 保证金持仓与收取持仓互换（862 申请、864 回退）
    /// </summary>
    public class PositionStyleExchange
    {
        public string ExchangeId { get; set; }
        public string ClientId { get; set; }
        public long Amt { get; set; }
        public bool IsToDepositPosition { get; set; }
        public string ContractId { get; set; }
        public long Qtt { get; set; }
        public string Remark { get; set; }
        public long DepositReal { get; set; }
        public List<PositionDetailList> PositionDetailLists { get; private set; }

        public PositionStyleExchange()
        {
            PositionDetailLists = new List<PositionDetailList>();
        }
    }

    /// <summary>
    /// 互换涉及的持仓明细
    /// </summary>
    public class PositionDetailList
    {
        public string DetailSeq { get; set; }
        public bool DepositWay { get; set; }
        public long ReceiptQtt { get; set; }
    }
}
