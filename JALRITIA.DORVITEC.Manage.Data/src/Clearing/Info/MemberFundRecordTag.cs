namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// Tags for one record in the fund query reply. They are numbered separately from
    /// MemberFundTag, for example MEMBER_ID is "2" here but "1" in the request. ITEM1 to ITEM41 run
    /// in a single sequence where ITEMn uses tag n + 11: ITEM1 is "12", ITEM23 is "34" and ITEM41
    /// is "52". The paging values TOTAL_SIZE, START and LIMIT use 53 to 55, not the 9 and 10 used
    /// in the request. GROUP, tag 56, is the nested table. Inserting a new item in the middle would
    /// shift every later tag, so new tags go after the last one in use. The names ITEMn carry no
    /// meaning of their own; only the summary above each constant says which amount it holds.
    /// </summary>
    public class MemberFundRecordTag
    {
        #region 数据记录TAG
        /// <summary>
        /// 开仓日
        /// </summary>
        public const string OPEN_DAY = "1";

        /// <summary>
        /// 会员代码
        /// </summary>
        public const string MEMBER_ID = "2";

        /// <summary>
        /// 会员名称
        /// </summary>
        public const string FULL_NAME = "3";

        /// <summary>
        /// 账户名
        /// </summary>
        public const string ACCOUNT_NAME = "4";

        /// <summary>
        /// 银行ID
        /// </summary>
        public const string BANK_ID = "5";

        /// <summary>
        /// 银行名
        /// </summary>
        public const string BANK_NAME = "6";

        /// <summary>
        /// 账户
        /// </summary>
        public const string BANK_ACCOUNT = "7";

        /// <summary>
        /// 会员级别ID
        /// </summary>
        public const string MEMBER_LEVEL_ID = "8";

        /// <summary>
        /// 会员级别名称
        /// </summary>
        public const string MEMBER_LEVEL_NAME = "9";

        /// <summary>
        /// 币种ID
        /// </summary>
        public const string CUR_ID = "10";

        /// <summary>
        /// 币种名称
        /// </summary>
        public const string CUR_NAME = "11";

        /// <summary>
        /// 货款
        /// </summary>
        public const string ITEM1 = "12";

        /// <summary>
        /// 质保金
        /// </summary>
        public const string ITEM2 = "13";

        /// <summary>
        /// 会员保证金
        /// </summary>
        public const string ITEM3 = "14";

        /// <summary>
        /// 客户保证金
        /// </summary>
        public const string ITEM4 = "15";

        /// <summary>
        /// 手续费
        /// </summary>
        public const string ITEM5 = "16";

        /// <summary>
        /// 增值税
        /// </summary>
        public const string ITEM6 = "17";

        /// <summary>
        /// 卖单冻结资金
        /// </summary>
        public const string ITEM7 = "18";

        /// <summary>
        /// 入金
        /// </summary>
        public const string ITEM8 = "19";

        /// <summary>
        /// 出金
        /// </summary>
        public const string ITEM9 = "20";

        /// <summary>
        /// 交收盈亏
        /// </summary>
        public const string ITEM10 = "21";

        /// <summary>
        /// 平仓浮动盈亏
        /// </summary>
        public const string ITEM11 = "22";

        /// <summary>
        /// 增值税货款贴息冲销
        /// </summary>
        public const string ITEM12 = "23";

        /// <summary>
        /// 保证金扣划
        /// </summary>
        public const string ITEM13 = "24";

        /// <summary>
        /// 允取
        /// </summary>
        public const string ITEM14 = "25";

        /// <summary>
        /// 冻结货款
        /// </summary>
        public const string ITEM15 = "26";

        /// <summary>
        /// 冻结质保金
        /// </summary>
        public const string ITEM16 = "27";

        /// <summary>
        /// 冻结保证金
        /// </summary>
        public const string ITEM17 = "28";

        /// <summary>
        /// 冻结利息
        /// </summary>
        public const string ITEM18 = "29";

        /// <summary>
        /// 冻结手续费
        /// </summary>
        public const string ITEM19 = "30";

        /// <summary>
        /// 质押订单利息
        /// </summary>
        public const string ITEM20 = "31";

        /// <summary>
        /// 冻结增值税
        /// </summary>
        public const string ITEM21 = "32";

        /// <summary>
        /// 质押冲减
        /// </summary>
        public const string ITEM22 = "33";

        /// <summary>
        /// 可用货款
        /// </summary>
        public const string ITEM23 = "34";

        /// <summary>
        /// 可用质保金
        /// </summary>
        public const string ITEM24 = "35";

        /// <summary>
        /// 可用保证金
        /// </summary>
        public const string ITEM25 = "36";

        /// <summary>
        /// 可用利息
        /// </summary>
        public const string ITEM26 = "37";

        /// <summary>
        /// 可用手续费
        /// </summary>
        public const string ITEM27 = "38";

        /// <summary>
        /// 仓单利息
        /// </summary>
        public const string ITEM28 = "39";

        /// <summary>
        /// 可用增值税
        /// </summary>
        public const string ITEM29 = "40";

        /// <summary>
        /// 信用额度
        /// </summary>
        public const string ITEM30 = "41";

        /// <summary>
        /// 可用信用额度
        /// </summary>
        public const string ITEM31 = "42";

        /// <summary>
        /// 银行额度
        /// </summary>
        public const string ITEM32 = "43";

        /// <summary>
        /// 银行额度冻结
        /// </summary>
        public const string ITEM33 = "44";

        /// <summary>
        /// 冻结
        /// </summary>
        public const string ITEM34 = "45";

        /// <summary>
        /// 当前资金余额
        /// </summary>
        public const string ITEM35 = "46";

        /// <summary>
        /// 可用资金余额
        /// </summary>
        public const string ITEM36 = "47";

        /// <summary>
        /// 可取资金余额
        /// </summary>
        public const string ITEM37 = "48";

        /// <summary>
        /// 总权益
        /// </summary>
        public const string ITEM38 = "49";

        /// <summary>
        /// 风险度
        /// </summary>
        public const string ITEM39 = "50";

        /// <summary>
        /// 增值税利息冲销
        /// </summary>
        public const string ITEM40 = "51";

        /// <summary>
        /// 通用银行额度
        /// </summary>
        public const string ITEM41 = "52";

        /// <summary>
        /// 总数量
        /// </summary>
        public const string TOTAL_SIZE = "53";

        /// <summary>
        /// 起始
        /// </summary>
        public const string START = "54";

        /// <summary>
        /// 限制
        /// </summary>
        public const string LIMIT = "55";

        /// <summary>
        /// 里面是个表
        /// </summary>
        public const string GROUP = "56";
        #endregion


        public const string ITEM43 = "56";
        public const string ITEM44 = "61";
        public const string ITEM45 = "62";
    }
}
