using System;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    /// A member registered through the messaging app, as shown by the member query (1404).
    /// OperateTime is not nullable, so an unset value stays DateTime.MinValue.
    /// </summary>
    public class WChartMemberInfo
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public string MemberId { get; set; }
        /// <summary>
        /// 全称
        /// </summary>
        public string FullName { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string MobilePhone { get; set; }

        /// <summary>
        /// 证件类型
        /// </summary>
        public string CertificateType { get; set; }
        /// <summary>
        /// 证件号
        /// </summary>
        public string CertificateNo { get; set; }

        /// <summary>
        /// 开户银行
        /// </summary>
        public string BankName { get; set; }
        /// <summary>
        /// 开户银行地址
        /// </summary>
        public string BankAddress { get; set; }
        /// <summary>
        /// 银行账号
        /// </summary>
        public string BankAccount { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string Operator { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime OperateTime { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public string Seq { get; set; }
       
    }
}
