using System;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 冻结和解冻商品持仓
    /// </summary>
    class PositionFrzOrUn
    {
        /// <summary>
        /// 交易所ID
        /// </summary>
        public String ExchangeId { get; set; }

        /// <summary>
        /// 合约Id
        /// </summary>
        public String ContractId { get; set; }

        /// <summary>
        /// 客户Id
        /// </summary>
        public String MemberId { get; set; }

        /// <summary>
        /// 买卖标志
        /// </summary>
        public Boolean BuyDirection { get; set; }

        /// <summary>
        /// 保证金处理方式
        /// </summary>
        public Boolean DepositWay { get; set; }

        /// <summary>
        /// 变化数量
        /// </summary>
        public Int64 ChangeSum { get; set; }

        /// <summary>
        /// 持仓明细流水号
        /// </summary>
        public String DetailSeq { get; set; }

        /// <summary>
        /// 是否当日持仓
        /// </summary>
        public Boolean IsTodayPosition { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public String Remark { get; set; }

        /// <summary>
        /// 是否冻结(解冻false)
        /// </summary>
        public Boolean IsFreeze { get; set; }

        /// <summary>
        /// 清算账号
        /// </summary>
        public String ClearingClientId { get; set; }
    }
}
