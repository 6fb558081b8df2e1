namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// 客户资金统计实体
    /// </summary>
    public class MemberFundRecord
    {
        #region  属性
        /// <summary>
        /// 开始
        /// </summary>
        public int Start { get; set; }
        /// <summary>
        /// 结束
        /// </summary>
        public int Limit { get; set; }
        /// <summary>
        /// 总共
        /// </summary>
        public int TotalSize { get; set; }
        #region //右侧明细
        /// <summary>
        /// 开户日期
        /// </summary>
        public string OpenDay { get; set; }
        /// <summary>
        /// 客户编号
        /// </summary>
        public string MemberId { get; set; }
        /// <summary>
        /// 客户全称
        /// </summary>
        public string FullName { get; set; }
        /// <summary>
        /// 开户银行帐户名
        /// </summary>
        public string AccountName { get; set; }
        /// <summary>
        /// 开户银行编号
        /// </summary>
        public long BankId { get; set; }
        /// <summary>
        /// 开户银行名称
        /// </summary>
        public string BankName { get; set; }
        /// <summary>
        /// 开户银行帐号
        /// </summary>
        public string BankAccount { get; set; }
        /// <summary>
        /// 客户级别编号
        /// </summary>
        public long MemberLevelId { get; set; }
        /// <summary>
        /// 客户级别名称
        /// </summary>
        public string MemberLevelName { get; set; }
        /// <summary>
        /// 币种ID
        /// </summary>
        public string CurId { get; set; }
        /// <summary>
        /// 币种
        /// </summary>
        public string CurName { get; set; }
        #endregion

        #region //定义明细项目

        /// <summary>
        /// 上交易日期末余额
        /// </summary>
        public long Item1 { get; set; }
        /// <summary>
        /// 入金－客户存入
        /// </summary>
        public long Item2 { get; set; }
        /// <summary>
        /// 入金－资金划转
        /// </summary>
        public long Item3 { get; set; }
        /// <summary>
        /// 入金－客户资金账户调整
        /// </summary>
        public long Item4 { get; set; }
        /// <summary>
        /// 入金－客户放款
        /// </summary>
        public long Item5 { get; set; }
        /// <summary>
        /// 入金－客户利息
        /// </summary>
        public long Item6 { get; set; }
        /// <summary>
        /// 入金－客户赎券
        /// </summary>
        public long Item7 { get; set; }
        /// <summary>
        /// 入金－合计
        /// </summary>
        public long Item8 { get; set; }
        /// <summary>
        /// 入金－履约盈亏
        /// </summary>
        public long Item44 { get; set; }
        /// <summary>
        /// 入金－结算盈亏
        /// </summary>
        public long Item45 { get; set; }
        /// <summary>
        /// 出金－客户提取
        /// </summary>
        public long Item9 { get; set; }
        /// <summary>
        /// 出金－资金划转
        /// </summary>
        public long Item10 { get; set; }
        /// <summary>
        /// 出金－客户资金账户调整
        /// </summary>
        public long Item11 { get; set; }
        /// <summary>
        /// 出金－客户还款
        /// </summary>
        public long Item12 { get; set; }
        /// <summary>
        /// 出金－客户利息
        /// </summary>
        public long Item13 { get; set; }
        /// <summary>
        /// 出金－客户买券
        /// </summary>
        public long Item14 { get; set; }
        /// <summary>
        /// 出金－合计
        /// </summary>
        public long Item15 { get; set; }
        /// <summary>
        /// 保证金－新增保证金
        /// </summary>
        public long Item16 { get; set; }
        /// <summary>
        /// 保证金－初始保证金
        /// </summary>
        public long Item17 { get; set; }
        /// <summary>
        /// 保证金－履约保证金
        /// </summary>
        public long Item18 { get; set; }
        /// <summary>
        /// 保证金－结算保证金
        /// </summary>
        public long Item19 { get; set; }
        /// <summary>
        /// 保证金－上调保证金
        /// </summary>
        public long Item20 { get; set; }
        /// <summary>
        /// 保证金－释放保证金
        /// </summary>
        public long Item21 { get; set; }
        /// <summary>
        /// 资金账户－新增保证金
        /// </summary>
        public long Item22 { get; set; }
        /// <summary>
        /// 资金账户－初始保证金
        /// </summary>
        public long Item23 { get; set; }
        /// <summary>
        /// 资金账户－释放保证金
        /// </summary>
        public long Item24 { get; set; }
        /// <summary>
        /// 资金账户－期货履约冻结资金
        /// </summary>
        public long Item25 { get; set; }
        /// <summary>
        /// 资金账户－其他币种折算抵押资金
        /// </summary>
        public long Item26 { get; set; }
        /// <summary>
        /// 资金账户－履约冻结－现货交收
        /// </summary>
        public long Item27 { get; set; }
        /// <summary>
        /// 资金账户－回购待购资金
        /// </summary>
        public long Item28 { get; set; }
        /// <summary>
        /// 资金账户－现货交收冻结资金
        /// </summary>
        public long Item29 { get; set; }
        /// <summary>
        /// 资金账户－大宗交易冻结(买方)
        /// </summary>
        public long Item30 { get; set; }
        /// <summary>
        /// 资金账户－行权保证金
        /// </summary>
        public long Item31 { get; set; }
        /// <summary>
        /// 资金账户－政策性补涨停板买入冻结
        /// </summary>
        public long Item32 { get; set; }
        /// <summary>
        /// 资金账户－场外期权结算冻结
        /// </summary>
        public long Item33 { get; set; }
        /// <summary>
        /// 资金账户－港股交易冻结资金
        /// </summary>
        public long Item34 { get; set; }
        /// <summary>
        /// 资金账户－上交易日末余额
        /// </summary>
        public long Item35 { get; set; }
        /// <summary>
        /// 资金账户－转金空间额度
        /// </summary>
        public long Item36 { get; set; }
        /// <summary>
        /// 资金账户－回购冻结资金
        /// </summary>
        public long Item37 { get; set; }
        /// <summary>
        /// 资金账户－新三板大宗交易买入冻结
        /// </summary>
        public long Item38 { get; set; }
        /// <summary>
        /// 资金账户－互联网金融买入冻结
        /// </summary>
        public long Item39 { get; set; }
        /// <summary>
        /// 资金账户－质押式回购冻结
        /// </summary>
        public long Item40 { get; set; }
        /// <summary>
        /// 资金账户－上交易日期末可用转金额度
        /// </summary>
        public long Item41 { get; set; }
        /// <summary>
        /// 销户－资金账户余额
        /// </summary>
        public long Item43 { get; set; }
        #endregion
    }
    #endregion
}
