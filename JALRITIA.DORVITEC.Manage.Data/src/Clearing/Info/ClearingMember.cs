/*
 * Holds the profile of a clearing member as plain settable properties, plus two child lists.
 * `Estimates` and `SubMembers` have private setters, so outside code fills them only through
 * `AddEstimate` and `AddSubMember`, which create each list on first use. Until the first add, a
 * list stays null rather than empty, so readers must check for null before iterating. `SubMembers`
 * holds further `ClearingMember` objects, so one member can carry nested members of the same
 * shape.
 */
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// Nullable value types such as `BankId`, `ContactBirthday`, `LienceTime`, `MemberLevelId` and
    /// `RegionId` let an unset value be told apart from zero or a default date. String properties
    /// start as null.
    /// </summary>
    public class ClearingMember
    {
        //memberid结算会员Id
        public string MemberId
        {
            get;
            set;
        }
        //交易会员标识 交易会员编码（对外）
        public string TradeMemberId
        {
            get;
            set;
        }

        //代理结算会员标识
        public string AgentClearingMember
        {
            get;
            set;
        }

        //公司代码（编码）
        public string CompanyCode
        {
            get;
            set;
        }

        //会员全称
        public string FullName
        {
            get;
            set;
        }

        //会员简称
        public string ShortName
        {
            get;
            set;
        }


        //办公地址
        public string OfficeAddress
        {
            get;
            set;
        }

        //通讯地址
        public string MailAddress
        {
            get;
            set;
        }


        //邮政编码
        public string PostCode
        {
            get;
            set;
        }


        //开户行标识
        public long? BankId
        {
            // Holds only the numeric bank identifier; the account number and account name are kept
            // separately as text.
            get;
            set;
        }

        //银行账号
        public string BankAccount
        {
            get;
            set;
        }

        //账户名
        public string AccountName
        {
            get;
            set;
        }

        //法人代表姓名
        public string LegalPersonName
        {
            get;
            set;
        }

        //法人代表英文
        public string LegalPersonEname
        {
            get;
            set;
        }


        //法人代表证件类型
        public string LpCercertificate
        {
            get;
            set;
        }


        //法人代表证件号
        public string LegalPersonCercertificate
        {
            get;
            set;
        }

        //法人代表手机号
        public string LegalPersonMobile
        {
            get;
            set;
        }

        //法人代表电话
        public string LegalPersonTelephone
        {
            get;
            set;
        }

        //法人代表邮件地址
        public string LegalPersonMail
        {
            get;
            set;
        }


        //法人代表QQ号
        public string LegalPersonQq
        {
            get;
            set;
        }

        //法人代表传真
        public string LegalPersonFax
        {
            get;
            set;
        }

        //联系人
        public string ContactPerson
        {
            get;
            set;
        }

        //联系人生日
        public DateTime? ContactBirthday
        {
            get;
            set;
        }

        //联系人电话
        public string ContactTelephone
        {
            get;
            set;
        }

        //联系人手机
        public string ContactMobile
        {
            get;
            set;
        }

        //联系人传真
        public string ContactFaxno
        {
            get;
            set;
        }


        //联系人Email
        public string ContactEmail
        {
            get;
            set;
        }


        //联系人地址
        public string ContactAddress
        {
            get;
            set;
        }


        //联系人邮编
        public string ContactPostCode
        {
            get;
            set;
        }


        //税务登记号
        public string TaxNo
        {
            get;
            set;
        }


        //营业执照有效期
        public DateTime? LienceTime
        {
            get;
            set;
        }

        //注册资本
        public string RegisteredCapital
        {
            get;
            set;
        }

        //营业范围
        public string BusinessScope
        {
            get;
            set;
        }

        //会员级别
        public long? MemberLevelId
        {
            get;
            set;
        }

        //会员所在区域
        public long? RegionId
        {
            get;
            set;
        }

        //业务代表
        public string Servant
        {
            get;
            set;
        }

        //申请时间 格式为yyyy-MM-dd HH:mm:ss
        public DateTime? CreateTime
        {
            // Stored as a `DateTime?`, so the format in the note above applies only when the value
            // is turned into text elsewhere.
            get;
            set;
        }

        //会员类型 结算会员/交易结算会员 S/P
        public string MemberType
        {
            // The setter accepts any string; nothing in this class limits it to the two codes
            // named above.
            get;
            set;
        }

        //营业机构名称
        public string OfficeName
        {
            get;
            set;
        }

        //营业执照
        public string BusinessLicence
        {
            get;
            set;
        }

        //其他个性化项目有效期
        public DateTime? Validity
        {
            get;
            set;
        }

        //备注
        public string Remark
        {
            get;
            set;
        }

        //有效标志位
        public bool Valid
        {
            // A plain bool, so a member built without setting it reads as false.
            get;
            set;
        }

        //客户群
        public long? GroupId
        {
            // Set independently of `GroupName`; nothing here keeps the id and the name consistent
            // with each other.
            get;
            set;
        }

        //客户群
        public string GroupName
        {
            get;
            set;
        }
        /// <summary>
        /// 资信评估
        /// </summary>
        public List<MemberEstimate> Estimates
        {
            get;
            private set;
        }

        /// <summary>
        /// 子（交易席位）列表
        /// </summary>
        public List<ClearingMember> SubMembers
        {
            get;
            private set;
        }

        /// <summary>
        /// Creates the list on the first call, then appends. Null and duplicate estimates are added
        /// as given, with no check.
        /// </summary>
        public void AddEstimate(MemberEstimate estimate)
        {
            if (this.Estimates == null)
            {
                this.Estimates = new List<MemberEstimate>();
            }
            this.Estimates.Add(estimate);
        }

        /// <summary>
        /// Creates the list on the first call, then appends in call order, with no check for
        /// duplicates.
        /// </summary>
        public void AddSubMember(ClearingMember member)
        {
            if (this.SubMembers == null)
            {
                this.SubMembers = new List<ClearingMember>();
            }

            this.SubMembers.Add(member);
        }
    }

    /// <summary>
    /// One titled entry in a member's `Estimates` list. Both properties are free text.
    /// </summary>
    public class MemberEstimate
    {
        public string Title
        {
            get;
            set;
        }
        public string Content
        {
            get;
            set;
        }
    }
}
