namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    ///  会员列表查询返回报文标签定义
    /// </summary>
    public static class QueryWChartMemberResponse
    {
        /// <summary>
        ///总条数
        /// </summary>
        public const string TOTAL_SIZE = "3";
        /// <summary>
        ///起始位置
        /// </summary>
        public const string START = "1";
        /// <summary>
        ///每页大小
        /// </summary>
        public const string LIMIT = "2";
        /// <summary>
        ///会员信息
        /// </summary>
        public const string OBJECT_LIST = "4";

        /// <summary>
        ///会员ID
        /// </summary>
        public const string MEMBER_ID = "1";
        /// <summary>
        ///名称
        /// </summary>
        public const string FULL_NAME = "2";
        /// <summary>
        ///手机
        /// </summary>
        public const string MOBILE_PHONE = "3";
        /// <summary>
        ///证件类型
        /// </summary>
        public const string CERTIFICATE_TYPE = "4";
        /// <summary>
        ///证件号码
        /// </summary>
        public const string CERTIFICATE_NO = "5";
        /// <summary>
        ///开户银行
        /// </summary>
        public const string BANK_NAME = "6";
        /// <summary>
        ///银行地址
        /// </summary>
        public const string BANK_ADDRESS = "7";
        /// <summary>
        ///银行账号
        /// </summary>
        public const string BANK_ACCOUNT = "8";
        /// <summary>
        ///地址
        /// </summary>
        public const string ADDRESS = "9";
        /// <summary>
        ///备注
        /// </summary>
        public const string REMARK = "10";
        /// <summary>
        ///状态
        /// </summary>
        public const string STATUS = "11";
        /// <summary>
        ///操作员
        /// </summary>
        public const string OPERATOR = "12";
        /// <summary>
        ///操作时间
        /// </summary>
        public const string OPERATE_TIME = "13";
        /// <summary>
        ///顺序号.
        /// </summary>
        public const string SEQ = "14";
    }
}
