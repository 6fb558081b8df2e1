using System;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    /// <summary>
    /// 融资基本信息
    /// </summary>
    public class FinacingInfo
    {
        /// <summary>
        /// 币种
        /// </summary>
        public string CurID { get; set; }

        /// <summary>
        /// 会员ID
        /// </summary>
        public string MemberId { get; set; }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MemberName {get;set;}
        /// <summary>
        /// 融资ID
        /// </summary>
        public long? ID { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public long? Amount { get; set; }
        /// <summary>
        /// 融资类型
        /// </summary>
        public string FinacingType { get; set; }
        /// <summary>
        /// 融资日期
        /// </summary>
        public DateTime? FinacingDate { get; set; }
        /// <summary>
        /// 赎回日期
        /// </summary>
        public DateTime? REDEMDate { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public long? Operator { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime? OperatorTime { get; set; }
        /// <summary>
        /// 赎回操作员
        /// </summary>
        public long? RedeemOperator { get; set; }
        /// <summary>
        /// 赎回操作时间
        /// </summary>
        public DateTime? RedeemOperatorTime { get; set; }

        /// <summary>
        /// This is filled from CHECK_OP, tag 21, in the query reply.
        /// </summary>
        public string CheckOp { get; set; }
    }

    /// <summary>
    /// One failed row from an add, edit or delete reply. Which fields are filled depends on the
    /// operation, so the rest stay null.
    /// </summary>
    public class FinacingResult
    {
        /// <summary>
        /// 币种
        /// </summary>
        public string CurID { get; set; }

        /// <summary>
        /// 会员ID
        /// </summary>
        public string MemberId { get; set; }

        /// <summary>
        /// 融资ID
        /// </summary>
        public long? ID { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public long? Amount { get; set; }
        /// <summary>
        /// 融资类型
        /// </summary>
        public string FinacingType { get; set; }
        /// <summary>
        /// 错误码
        /// </summary>
        public int ErrorCode { get; set; }
    }

    /// <summary>
    /// Each field is read from the fund reply. The amounts are nullable, so they can be told apart
    /// from a zero value.
    /// </summary>
    public class FinacingFund
    {
        public long? TotalValue
        {
            get;set;
        }

        public long? AmountAlready
        {
            get; set;
        }

        public long? AmountAva
        {
            get;set;
        }
    }
}
