using System;
using JALRITIA.DORVITEC.Manage.Runtime;
namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading
{
    #region 合约交易量查询

    /// <summary>
    /// 合约交易量查询类
    /// </summary>
    public class GoodsDealQuerySum
    {
        /// <summary>
        /// 按合约统计
        /// </summary>
        public const string SUM_TYPE_CONTRACT = "2";

        /// <summary>
        /// Statistics by client; SUM_TYPE_CONTRACT above gives statistics by contract. Either value
        /// goes in SumType.
        /// </summary>
        public const string SUM_TYPE_CLIENT = "1";

        /// <summary>
        /// 统计方式
        /// </summary>
        public string SumType { get; set; }

        /// <summary>
        /// 成交日期开始
        /// </summary>
        public DateTime? DealTimeBegin { get; set; }

        /// <summary>
        /// 成交日期结束
        /// </summary>
        public DateTime? DealTimeEnd { get; set; }

        /// <summary>
        /// 是否包含下级及客户
        /// </summary>
        public string IsIncludeSub { get; set; }

        /// <summary>
        /// 会员代码
        /// </summary>
        public string MemberID { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string MemberName { get; set; }

        /// <summary>
        /// 合约代码
        /// </summary>
        public string ContractID { get; set; }
    }

    /// <summary>
    /// 合约交易量查询结果实体类
    /// </summary>
    public class GoodsDealQuerySumResult
    {
        /// <summary>
        /// Date is kept as text, unlike OpenDay, which is an int.
        /// </summary>
        public string Date { get; set; }

        /// <summary>
        /// 交易包代码
        /// </summary>
        public string GoodsID { get; set; }

        /// <summary>
        /// 交易包名称
        /// </summary>
        public string GoodsName { get; set; }
        
        /// <summary>
        /// 合约代码
        /// </summary>
        public string ConrtactID { get; set; }

        /// <summary>
        /// 合约名称
        /// </summary>
        public string ContractName { get; set; }

        /// <summary>
        /// 会员代码
        /// </summary>
        public string MemberID { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string MemberName { get; set; }

        /// <summary>
        /// 买开仓手数
        /// </summary>
        public int? BuyOpenColume { get; set; }

        /// <summary>
        /// 买开仓金额
        /// </summary>
        public decimal? BuyOpenAmount { get; set; }

        /// <summary>
        /// 买开仓手续费
        /// </summary>
        public decimal? BuyOpenFee { get; set; }

        /// <summary>
        /// 卖开仓手数
        /// </summary>
        public int? SellOpenColume { get; set; }

        /// <summary>
        /// 卖开仓金额
        /// </summary>
        public decimal? SellOpenAmount { get; set; }

        /// <summary>
        /// 卖开仓手续费
        /// </summary>
        public decimal? SellOpenFee { get; set; }

        /// <summary>
        /// 买平仓手数
        /// </summary>
        public int? BuyCloseColume { get; set; }

        /// <summary>
        /// 买平仓金额
        /// </summary>
        public decimal? BuyCloseAmount { get; set; }

        /// <summary>
        /// 买平仓手续费
        /// </summary>
        public decimal? BuyCloseFee { get; set; }

        /// <summary>
        /// 卖平仓手数
        /// </summary>
        public int? SellCloseColume { get; set; }

        /// <summary>
        /// 卖平仓金额
        /// </summary>
        public decimal? SellCloseAmount { get; set; }

        /// <summary>
        /// 卖平仓手续费
        /// </summary>
        public decimal? SellCloseFee { get; set; }

        /// <summary>
        /// 开市日期
        /// </summary>
        public int? OpenDay { get; set; }

        /// <summary>
        /// H and V each hold a count, money and fee, filled from result tags 26 to 31.
        /// </summary>
        public int? HCount { get; set; }

        public decimal? HMoney { get; set; }

        public decimal? HPounage { get; set; }


        public int? VCount { get; set; }

        public decimal? VMoney { get; set; }

        public decimal? VPounage { get; set; }


    }

    #endregion 成交查询
}
