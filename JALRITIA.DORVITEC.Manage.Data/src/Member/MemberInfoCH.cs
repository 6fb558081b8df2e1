using System;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    /// CH会员信息
    /// </summary>
    public class MemberInfoCH
    {
        /// <summary>
        /// CH会员ID
        /// </summary>
        public string MemberId_CH { get; internal set; }
        /// <summary> 会员公司全称</summary>
        public string FullName { get; internal set; }
        /// <summary> 会员公司简称 </summary>
        public string ShortName { get; internal set; }
        /// <summary> 办公地址</summary>
        public string OfficeAddress { get; internal set; }
        /// <summary> 客户地址</summary>
        public string MailAddress { get; internal set; }
        /// <summary> 邮编</summary>
        public string PostCode { get; internal set; }
        /// <summary> 法定代表人</summary>
        public string LegalPersonName { get; internal set; }
        /// <summary> 法定代表人英文名</summary>
        public string LegalPersonEName { get; internal set; }
        /// <summary> 法定代表人证件类型 </summary>
        public string LegalCertificate { get; internal set; }
        /// <summary> 法定代表人证件编码</summary>
        public string LegalCertificateNo { get; internal set; }
        /// <summary> 法定代表人手机</summary>
        public string LegalPersonMoible { get; internal set; }
        /// <summary> 法定代表人座机</summary>
        public string LegalPersonTelephone { get; internal set; }
        /// <summary>法定代表人邮箱 </summary>
        public string LegalPersonMail { get; internal set; }
        /// <summary> 法定代表人QQ</summary>
        public string LegalPersonQQ { get; internal set; }
        /// <summary> 法定代表人传真号码</summary>
        public string LegalPersonFax { get; internal set; }
        /// <summary> 联系人姓名</summary>
        public string Contactor { get; internal set; }
        /// <summary> 联系人生日</summary>
        public DateTime? ContactorBirthday { get; internal set; }
        /// <summary> 联系人电话</summary>
        public string ContactorTelephone { get; internal set; }
        /// <summary> 联系人手机 </summary>
        public string ContactorMobile { get; internal set; }
        /// <summary> 联系人传真</summary>
        public string ContactorFaxNo { get; internal set; }
        /// <summary> 联系人Email </summary>
        public string ContactorEmail { get; internal set; }
        /// <summary> 联系人地址</summary>
        public string ContactorAddress { get; internal set; }
        /// <summary> 联系人邮编</summary>
        public string ContactorPostCode { get; internal set; }
        /// <summary> 税号</summary>
        public string TaxNo { get; internal set; }
        /// <summary> 营业执照有效期</summary>
        public DateTime? LienceTime { get; internal set; }
        /// <summary> 注册资本</summary>
        public string RegisteredCapital { get; internal set; }
        /// <summary> 经营范围 </summary>
        public string BusinessScope { get; internal set; }
        /// <summary> 区域名称</summary>
        public string RegionName { get; internal set; }
        /// <summary> CH会员状态</summary>
        public bool? Status_CH { get; internal set; }
        /// <summary> 银行ID</summary>
        public long? BandId { get; internal set; }
        /// <summary> 银行账号</summary>
        public string BandAccount { get; internal set; }
        /// <summary> 账户名称</summary>
        public string AccountName { get; internal set; }
        /// <summary> 公司代码 </summary>
        public string CompanyCode { get; internal set; }
        /// <summary> 备注 </summary>
        public string Remark { get; internal set; }
        /// <summary>会员类型</summary>
        public string MemberType { get; internal set; }
        /// <summary> 办事处名称</summary>
        public string OfficeName { get; internal set; }
    }
}
