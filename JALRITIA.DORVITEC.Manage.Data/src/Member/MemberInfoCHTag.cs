namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>  
    /// CH会员标签集
    /// </summary>
    public class MemberInfoCHTag
    {
        ///<summary> CH会员ID</summary>
        public const string MEMBER_ID = "1";
        ///<summary>简称</summary>
        public const string S_MEMBER_ID = "2";
        ///<summary>公司代码</summary>
        public const string COMPANY_CODE = "3";
        ///<summary> 公司全称</summary>
        public const string FULL_NAME = "4";
        ///<summary>公司简称</summary>
        public const string SHORT_NAME = "5";
        ///<summary>办公地址</summary>
        public const string OFFICE_ADDRESS = "6";
        /// <summary> 通讯地址</summary>
        public const string MAIL_ADDRESS = "7";
        /// <summary> 邮编</summary>
        public const string POST_CODE = "8";
        /// <summary> 开户银行</summary>
        public const string BANK_ID = "9";
        /// <summary> 银行账号</summary>
        public const string BANK_ACCOUNT = "10";
        /// <summary> 账户名称</summary>
        public const string ACCOUNT_NAME = "11";
        /// <summary> 法人姓名</summary>
        public const string LEGAL_PERSON_NAME = "12";
        /// <summary> 法人英文姓名</summary>
        public const string LEGAL_PERSON_ENAME = "13";
        /// <summary> 证件类型</summary>
        public const string LEGAL_PERSON_CERCERTIFICATE = "14";
        /// <summary> 证件编码</summary>
        public const string LEGAL_PERSON_CERCERTIFICATE_NO = "15";
        /// <summary> 手机</summary>
        public const string LEGAL_PERSON_MOBILE = "16";
        /// <summary> 座机</summary>
        public const string LEGAL_PERSON_TELEPHONE = "17";
        /// <summary> 邮箱</summary>
        public const string LEGAL_PERSON_MAIL = "18";
        /// <summary> QQ</summary>
        public const string LEGAL_PERSON_QQ = "19";
        /// <summary> 传真号码</summary>
        public const string LEGAL_PERSON_FAX = "20";
        /// <summary> 联系人姓名</summary>
        public const string CONTACTOR = "21";
        /// <summary> 联系人生日</summary>
        public const string CONTACT_BIRTHDAY = "22";
        /// <summary> 联系人电话</summary>
        public const string CONTACT_TELEPHONE = "23";
        /// <summary> 联系人手机</summary>        
        public const string CONTACT_MOBILE = "24";
        /// <summary> 联系人传真</summary>        
        public const string CONTACT_FAXNO = "25";
        /// <summary> 联系人Email</summary>        
        public const string CONTACT_EMAIL = "26";
        /// <summary> 联系人地址</summary>
        public const string CONTACT_ADDRESS = "27";
        /// <summary> 联系人邮编</summary>
        public const string CONTACT_POST_CODE = "28";
        /// <summary> 税号</summary>        
        public const string TAX_NO = "29";
        /// <summary> 营业执照有效期</summary>        
        public const string LIENCE_TIME = "30";
        /// <summary> 注册资本</summary>        
        public const string REGISTERED_CAPITAL = "31";
        /// <summary> 经营范围</summary>        
        public const string BUSINESS_SCOPE = "32";
        /// <summary> 会员级别</summary>        
        public const string MEMBER_LEVEL_ID = "33";
        /// <summary> 区域选择</summary>        
        public const string REGION_ID = "34";
        /// <summary> 专员</summary>        
        public const string SERVANT = "35";
        /// <summary> 设立时间</summary>        
        public const string CREATE_TIME = "36";
        /// <summary> 有效期</summary>        
        public const string VALIDITY = "37";
        /// <summary>  市场备案结算会员</summary>        
        public const string MARKET_FBROKET_ID = "38";
        /// <summary> 其他备案结算会员</summary>        
        public const string OTHER_FBROKER_ID = "39";
        /// <summary> 备注</summary>        
        public const string REMARK = "40";
        /// <summary> 有效/无效</summary>     
        public const string VALID = "41";
        /// <summary> 会员/客户组ID</summary>
        public const string GROUP_ID = "43";
        /// <summary> 客户列表</summary>
        public const string CLIENT_LIST = "44";
        /// <summary> 会员类型</summary>
        public const string MEMBER_TYPE = "99";
        /// <summary> 办企业名称</summary>
        public const string OFFICE_NAME = "100";
        /// <summary> 营业执照号</summary>
        public const string BUSINESSLICENCE = "101";

        /// <summary> 操作员列表</summary>
        public const string OPERATOR_LIST = "45";
        /// <summary> 额外信息表</summary>
        public const string EXTRA_LIST = "46";
        /// <summary> 会员CHID</summary>
        public const string MEMBER_ID_CH = "47";

        /// <summary> 状态</summary>
        public const string STATUS_CH = "50";        
        /// <summary> 查询开始时间</summary>
        public const string START_TIME = "51";
        /// <summary> 查询结束时间</summary>
        public const string END_TIME = "52";
        /// <summary> 查询的会员信息</summary>
        public const string GROUP_CH = "110";
        /// <summary> 起始页</summary>
        public const string START = "102";
        /// <summary> 每页的记录数</summary>
        public const string LIMIT = "103";
        /// <summary> 记录总数</summary>
        public const string TOTAL_SIZE = "104";

        /// <summary>
        /// Tags for the rows of the nested group stored under CLIENT_LIST. They are scoped to that
        /// group, so "1" here does not clash with MEMBER_ID at the top level.
        /// </summary>
        public static class ClientList
        {
            /// <summary>
            /// Each client row carries only this one field. MemberCHRequest.Add writes one row per
            /// entry of clientIds.
            /// </summary>
            public const string CLIENT_ID = "1";
        }

        /// <summary>
        /// Tags for the rows of the nested group stored under EXTRA_LIST. Each row is one
        /// title/content pair, built from a KeyValuePair in MemberCHRequest.Add.
        /// </summary>
        public static class ExtraList
        {
            /// <summary>
            /// Key of the pair goes here and the value goes under CONTENT. The tags start at "3",
            /// so these rows never use "1" or "2".
            /// </summary>
            public const string TITLE = "3";
            public const string CONTENT = "4";
        }
        /// <summary>
        /// Tags for rows under OPERATOR_LIST. The nested tag numbers repeat top-level ones, so a
        /// value must be read from the group it was written to.
        /// </summary>
        public static class OperatorList
        {
            public const string OPERATOR_ID = "1";
        }

    }
}
