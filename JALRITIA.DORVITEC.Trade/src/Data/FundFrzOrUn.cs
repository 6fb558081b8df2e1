using System;
namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 冻结和解冻资金
    /// </summary>
    class FundFrzOrUn
    {
        /// <summary>
        /// 客户账号
        /// </summary>
        public String MemberId { get; internal set; }

        /// <summary>
        /// 币种
        /// </summary>
        public String CurId { get; internal set; }

        /// <summary>
        /// 资金数量
        /// </summary>
        public Int64 FundSum { get; internal set; }

        /// <summary>
        /// 备注
        /// </summary>
        public String Remark { get; internal set; }

        /// <summary>
        /// 清算账号
        /// </summary>
        public String ClearingClientId { get; internal set; }
    }
}
