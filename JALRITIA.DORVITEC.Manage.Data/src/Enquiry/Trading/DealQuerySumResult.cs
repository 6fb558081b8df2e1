namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading
{
    /// <summary>
    /// A summary row; which grouping fields are filled depends on the SumType that was requested.
    /// </summary>
    public class DealQuerySumResult
    {     
        /// <summary>
        /// 商品代码
        /// </summary>
        public string GoodsId { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }
        /// <summary>
        /// 合同号
        /// </summary>
        public string ContractId { get; set; }
        /// <summary>
        /// 合同名称
        /// </summary>
        public string ContractName { get; set; }       
        /// <summary>
        /// 会员代码
        /// </summary>
        public string MemberId { get; set; }

        /// <summary>
        /// 买开总笔数
        /// </summary>
        public long BuyOpenColumn { get; set; }
        /// <summary>
        /// 入库数量
        /// </summary>
        public long BuyOpenAmount { get; set; }
        /// <summary>
        /// 入库费用
        /// </summary>
        public long ByOpenFee { get; set; }
        /// <summary>
        /// 卖开总笔数
        /// </summary>
        public long SellOpenColumn { get; set; }
        /// <summary>
        /// 出库数量
        /// </summary>
        public long SellOpenAmount { get; set; }
        /// <summary>
        /// 出库费用
        /// </summary>
        public long SellOpenFee { get; set; }
        /// <summary>
        /// 买平总笔数
        /// </summary>
        public long BuyCloseColumn { get; set; }
        /// <summary>
        /// 平改数量
        /// </summary>
        public long BuyCloseAmount { get; set; }
        /// <summary>
        /// 平改费用
        /// </summary>
        public long ByCloseFee { get; set; }
        /// <summary>
        /// 卖平总笔数
        /// </summary>
        public long SellCloseColumn { get; set; }
        /// <summary>
        /// 提货交收数量
        /// </summary>
        public long SellCloseAmount { get; set; }
        /// <summary>
        /// 提货交收费用
        /// </summary>
        public long SellCloseFee { get; set; }

        /// <summary>
        /// 交易日期 
        /// </summary>
        public string OpenDay { get; set; }
        /// <summary>
        /// 竖平数量
        /// </summary>
        public long hCount { get; set; }

        /// <summary>
        /// 竖平下金额
        /// </summary>
        public long hMoney { get; set; }

        /// <summary>
        /// 竖平手续费
        /// </summary>
        public long hPoundage { get; set; }

        /// <summary>
        /// 横平数量
        /// </summary>
        public long vCount { get; set; }

        /// <summary>
        /// 横平金额
        /// </summary>
        public long vMoney { get; set; }

        /// <summary>
        /// 横平手续费
        /// </summary>
        public long vPoundage { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public object FullName { get; set; }
        /// <summary>
        /// 汇总类型
        /// </summary>
        public enum SumTypes
        {
            /// <summary>
            /// 按商品统计
            /// </summary>
            GOODS = 1,
            /// <summary>
            /// 按合同统计
            /// </summary>
            CONTRACT = 2,
            /// <summary>
            /// 商品会员统计
            /// </summary>
            MEMBER = 3,
            /// <summary>
            /// 按合同会员统计
            /// </summary>
            MEMBER_GOODS = 4,
            /// <summary>
            /// 会员组合统计
            /// </summary>
            MEMBER_CONTRACT = 5,

        }

    }
}
