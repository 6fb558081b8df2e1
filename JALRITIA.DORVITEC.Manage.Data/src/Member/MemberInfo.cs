using System;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    /// 交易会员信息实体
    /// </summary>
    //交易会员Id
    //二级结算会员Id
    //公司代码
    //公司全称
    //公司简称
    //办公地址
    //通讯地址
    //邮编
    //银行Id
    //银行账号
    //账户名称
    //法人姓名
    //法人英文姓名
    //法人证件类型
    //法人证件编码
    //法人手机
    //法人座机
    //法人邮箱
    //法人QQ
    //法人传真号码
    //联系人姓名
    //联系人生日
    //联系人电话
    //联系人手机
    //联系人传真
    //联系人email
    //联系人地址
    //联系人邮编
    //税号
    //营业执照有效期
    //注册资本
    //经营范围
    //会员级别Id
    //区域Id
    //专员
    //设立时间
    //有效期
    //市场备案结算会员Id
    //其他备案结算会员Id
    //备注
    //有效/无效
    //操作员Id
    //会员/客户组id
    //会员/客户组名称
    //银行名称
    //会员级别名称
    //区域名称
    //市场会员名称
    //备案结算会员名称
    //操作员名称
    //broker group id
    //broker group name
    //market group id
    //market group name

    public class MemberInfo
    {
        /// <summary>
        /// 交易会员Id
        /// </summary>
        public String MemberId { get; internal set; }
        /// <summary>
        /// 二级清算会员Id
        /// </summary>
        public String ClearingMemberId { get; internal set; }
        /// <summary>
        /// 公司代码
        /// </summary>
        public String CompanyCode { get; internal set; }
        /// <summary>
        /// 公司全称
        /// </summary>
        public String FullName { get; internal set; }
        /// <summary>
        /// 公司简称
        /// </summary>
        public String ShortName { get; internal set; }
        /// <summary>
        /// 办公地址
        /// </summary>
        public String OfficeAddress { get; internal set; }
        /// <summary>
        /// 通讯地址
        /// </summary>
        public String MailAddress { get; internal set; }
        /// <summary>
        /// 邮编
        /// </summary>
        public String PostCode { get; internal set; }
        /// <summary>
        /// 银行Id
        /// </summary>
        public long BankId { get; internal set; }
        /// <summary>
        /// 银行账号
        /// </summary>
        public String BankAccont { get; internal set; }
        /// <summary>
        /// 账户名称
        /// </summary>
        public String AccountName { get; internal set; }
        /// <summary>
        /// 法人姓名
        /// </summary>
        public String LegalPersonName { get; internal set; }
        /// <summary>
        /// 法人英文姓名
        /// </summary>
        public String LegalPersonEName { get; internal set; }
        /// <summary>
        /// 法人证件类型
        /// </summary>
        public String LegalCertificate { get; internal set; }
        /// <summary>
        /// 法人证件编码
        /// </summary>
        public String LegalPersonCertificateNo { get; internal set; }
        /// <summary>
        /// 法人手机
        /// </summary>
        public String LegalPersonMoible { get; internal set; }
        /// <summary>
        /// 法人座机
        /// </summary>
        public String LegalPersonTelephone { get; internal set; }
        /// <summary>
        /// 法人邮箱
        /// </summary>
        public String LegalPersonMail { get; internal set; }
        /// <summary>
        /// 法人QQ
        /// </summary>
        public String LegalPersonQQ { get; internal set; }
        /// <summary>
        /// 法人传真号码
        /// </summary>
        public String LegalPersonFax { get; internal set; }
        /// <summary>
        /// 联系人姓名
        /// </summary>
        public String Contactor { get; internal set; }
        /// <summary>
        /// 联系人生日
        /// </summary>
        public DateTime? ContactorBirthday { get; internal set; }
        /// <summary>
        /// 联系人电话
        /// </summary>
        public String ContactorTelephone { get; internal set; }
        /// <summary>
        /// 联系人手机
        /// </summary>
        public String ContactorMobile { get; internal set; }
        /// <summary>
        /// 联系人传真
        /// </summary>
        public String ContactorFaxNo { get; internal set; }
        /// <summary>
        /// 联系人Email
        /// </summary>
        public String ContactorEmail { get; internal set; }
        /// <summary>
        /// 联系人地址
        /// </summary>
        public String ContactorAddress { get; internal set;}
        /// <summary>
        /// 联系人邮编
        /// </summary>
        public String ContactorPostCode { get; internal set; }
        /// <summary>
        /// 税号
        /// </summary>
        public String TaxNo { get; internal set; }
        /// <summary>
        /// 营业执照有效期
        /// </summary>
        public DateTime? LienceTime { get; internal set; }
        /// <summary>
        /// 注册资本
        /// </summary>
        public String RegisteredCapital { get; internal set; }
        /// <summary>
        /// 经营范围
        /// </summary>
        public String BusinessScope { get; internal set; }
        /// <summary>
        /// 会员级别Id
        /// </summary>
        public long MemberLevelId { get; internal set; }
        /// <summary>
        /// 区域Id
        /// </summary>
        public long RegionId { get; internal set; }
        /// <summary>
        /// 专员
        /// </summary>
        public String Servant { get; internal set; }
        /// <summary>
        /// 设立时间
        /// </summary>
        public DateTime? CreateTime { get; internal set; }
        /// <summary>
        /// 有效期
        /// </summary>
        public DateTime? Validity { get; internal set; }
        /// <summary>
        /// 市场备案结算会员Id
        /// </summary>
        public String MarketFBrokerId { get; internal set;}
        /// <summary>
        /// 其他备案结算会员Id
        /// </summary>
        public String OtherFBrokerId { get; internal set; }
        /// <summary>
        /// 备注
        /// </summary>
        public String Remark { get; internal set;}
        /// <summary>
        /// 有效/无效
        /// </summary>
        public Boolean Valid { get; internal set; }
        /// <summary>
        /// 操作员Id
        /// </summary>
        public long Operator { get; internal set; }
        /// <summary>
        /// 会员/客户组id
        /// </summary>
        public long? GroupId { get; internal set; }
        /// <summary>
        /// 会员/客户组名称
        /// </summary>
        public string GroupName { get; internal set; }
        /// <summary>
        /// 银行名称
        /// </summary>
        public String BankName { get; internal set; }
        /// <summary>
        /// 会员级别名称
        /// </summary>
        public String LevelName { get; internal set; }
        /// <summary>
        /// 区域名称
        /// </summary>
        public String RegionName { get; internal set; }
        /// <summary>
        /// 市场会员名称
        /// </summary>
        public String MarketName { get; internal set; }
        /// <summary>
        /// 备案结算会员名称
        /// </summary>
        public String FBrokerName { get; internal set; }
        /// <summary>
        /// 操作员名称
        /// </summary>
        public String OperatorName { get; internal set; }
        /// <summary>
        /// broker group id
        /// </summary>
        public long? BrokerGroupId { get; internal set; }
        /// <summary>
        /// broker group name
        /// </summary>
        public String BrokerGroupName { get; internal set; }
        /// <summary>
        /// market group id
        /// </summary>
        public long? MarketGroupId { get; internal set; }
        /// <summary>
        /// market group name
        /// </summary>
        public String MarketGroupName { get; internal set; }

        /// <summary>
        /// 办事处名称
        /// </summary>
        public string OfficeName { get; internal set; }
        /// <summary>
        /// 营业执照号
        /// </summary>
        public string BusinessLicence { get; internal set; }
        /// <summary>
        /// Settable only within this assembly, like the other properties. The shown code never
        /// assigns it, so it stays null unless set elsewhere in the assembly.
        /// </summary>
        public string FromWhere { get; internal set; }
    }
}
