using System;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 入金审核
    /// </summary>
    internal class MemberInsReview
    {
        // Description COLUMN_NAME IS_MUST  SIZE
        /// <summary>
        /// 唯一ID
        /// </summary>
        public long Id { get; set; } // 2 162 流水号

        /// <summary>
        /// 会员ID
        /// </summary>
        public string MemberId { get; set; } // 2 20 会员编号

        /// <summary>
        /// 银行ID
        /// </summary>
        public long BankId { get; set; }

        /// <summary>
        /// 操作类型
        /// 操作类型(1：自有资金转入，2：银行渠道转入资金，3：账户调整，4：会员费)
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 资金
        /// </summary>
        public long Fund { get; set; } // 2 20 金额
        /// <summary>
        /// 币种
        /// </summary>
        public string CurId { get; set; } // 1 4 cur_id 	币种
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; } // 1 30000 remark	备注
        
    }
}
