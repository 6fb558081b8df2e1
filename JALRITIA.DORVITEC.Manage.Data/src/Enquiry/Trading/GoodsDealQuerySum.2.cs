using System;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading
{
        /// <summary>
        /// 查询条件实体类
        /// </summary>
    public class GoodsDealQuerySum
    {
        /// <summary>
        /// 统计类型
        /// </summary>
        public string SumType { get; set; }
        /// <summary>
        /// 成交时间起
        /// </summary>
        public DateTime? DealTimeBegin { get; set; }
        /// <summary>
        /// 成交时间止
        /// </summary>
        public DateTime? DealTimeEnd { get; set; }
        /// <summary>
        /// 是否包含下级会员
        /// </summary>
        public string IsIncludeSub { get; set; }
        /// <summary>
        /// 会员号[从]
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
    /// 交易统计结果
    /// </summary>
    public class GoodsDealQuerySumResult
    {
        /// <summary>
        /// 统计类型
        /// </summary>
        public enum SumTypes
        {
            /// <summary>
            /// SumType on the query entity is a string, so the number of one of these members is
            /// expected to be sent as text. The values start at 1, so 0 matches no member.
            /// </summary>
            GOODS = 1,
            CONTRACT = 2,
            MEMBER = 3,
            MEMBER_GOODS = 4,
            MEMBER_CONTRACT = 5
        }
        /// <summary>
        /// 品种ID
        /// </summary>
        public string GoodsId { get; set; }

        /// <summary>
        /// 品种名称
        /// </summary>
        public string GoodsName { get; set; }

        /// <summary>
        /// 合约ID
        /// </summary>
        public string ContractId { get; set; }

        /// <summary>
        /// 合约名称
        /// </summary>
        public string ContractName { get; set; }

        /// <summary>
        /// 会员ID
        /// </summary>
        public string MemberId { get; set; }

        /// <summary>
        /// 开买成交手数
        /// </summary>
        public long BuyOpenColumn { get; set; }

        /// <summary>
        /// 开买成交金额
        /// </summary>
        public long BuyOpenAmount { get; set; }

        /// <summary>
        /// 开买成交手续费
        /// </summary>
        public long ByOpenFee{get;set;}

        /// <summary>
        /// 开卖成交手数
        /// </summary>
        public long SellOpenColumn { get; set; }

        /// <summary>
        /// 开卖成交金额
        /// </summary>
        public long SellOpenAmount { get; set; }

        /// <summary>
        /// 开卖成交手续费
        /// </summary>
        public long SellOpenFee { get; set; }

        /// <summary>
        /// 平买成交手数
        /// </summary>
        public long BuyCloseColumn { get; set; }
        /// <summary>
        /// 平买成交金额
        /// </summary>
        public long BuyCloseAmount { get; set; }
        /// <summary>
        /// 平买成交手续费
        /// </summary>
        public long ByCloseFee { get; set; }
        /// <summary>
        /// 平卖成交手数
        /// </summary>
        public long SellCloseColumn { get; set; }
        /// <summary>
        /// 平卖成交金额
        /// </summary>
        public long SellCloseAmount { get; set; }
        /// <summary>
        /// 平卖成交手续费
        /// </summary>
        public long SellCloseFee { get; set; }
        /// <summary>
        /// 开仓日
        /// </summary>
        public string OpenDay { get; set; }

        /// <summary>
        /// 履约成交手数
        /// </summary>
        public long hCount { get; set; }

        /// <summary>
        /// 履约成交金额
        /// </summary>
        public long hMoney { get; set; }

        /// <summary>
        /// 履约成交手续费
        /// </summary>
        public long hPoundage { get; set; }

        /// <summary>
        /// 中途违约成交手数
        /// </summary>
        public long vCount { get; set; }

        /// <summary>
        /// 中途违约成交金额
        /// </summary>
        public long vMoney { get; set; }

        /// <summary>
        /// 中途违约成交手续费
        /// </summary>
        public long vPoundage { get; set; }
    }
}
