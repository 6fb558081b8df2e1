using System;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 出金审核
    /// </summary>
    internal class MemberOutsReview
    {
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
        public long BankId { get; set; } // 2 20 银行账号收付款银行账号 （绑定的银行账户）
        /// <summary>
        /// 操作类型
        /// </summary>
        public string Type { get; set; } // 2 ChangeType 操作类型("ZJZH01":会员管理费划账到交易资金账户,"ZJZH02":会员管理费划账,"ZJZH03'帐户调整")
        /// <summary>
        /// 金额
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
        /// <summary>
        /// 锁定状态
        /// </summary>
        public MemberOutsStates Status { get; set; } // 1 person_type	账户锁定状态(S:申请；T:审核通过不可解锁；F:审核不通过可解锁)

    }
}
