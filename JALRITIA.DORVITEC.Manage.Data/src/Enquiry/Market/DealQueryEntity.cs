/*
 * Declares plain data classes for deal queries: two sets of query conditions and two result
 * records. The result records are filled by DealQueryDetailResponse and DealQuerySumResponse from
 * reply rows. None of these classes has behaviour, and every property is freely settable.
 */
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    /// <summary>
    /// 成交明细查询条件
    /// </summary>
    public class DealQueryDetail
    {
        public string MemberIdStart { get; set; }
        public string MemberIdEnd { get; set; }
        public string ShortName{ get; set;}
        public string ContractId { get; set; }
       /// <summary>
       /// Nullable times and direction let a condition stay unset, unlike IsSingle, which defaults
       /// to false.
       /// </summary>
       public DateTime? DealTimeBegin { get; set; }
       public DateTime? DealTimeEnd { get; set; }
        public string OffsetFlag { get; set; }
        public string DealType { get; set; }
      public  bool? BuyDirection { get; set; }
        public string IsIncludeSub { get; set; }
        public string BindMemberId { get; set; }
        public string BrokerId { get; set; }

        public bool IsSingle { get; set; }

    }
    /// <summary>
    /// 成交汇总查询条件
    /// </summary>
    public class DealQuerySum
    {
        public string SumType { get; set; }
        public DateTime? DealTimeBegin { get; set; }
        public DateTime? DealTimeEnd { get; set; }
        /// <summary>
        /// IsIncludeSub is a string in both condition classes, not a bool.
        /// </summary>
        public string IsIncludeSub { get; set; }
        public string BrokerId { get; set; }
    }

    /// <summary>
    /// 查询结果
    /// </summary>
    public class DealQueryDetailResult
    {
        /// <summary>
        /// Each property is filled from one reply tag, covering tags 1 to 20 and 32 to 36 in
        /// DealQueryDetailResponse. Prices, quantities and fees are longs; only ExchangeRate is a
        /// double.
        /// </summary>
        public string MemberId {set;get;} 
        public string ShortName { set; get; }
        public string OppMemberId{ set; get; }
        public string OppShortName { set; get; }
        public string ContractId { set; get; }
        public bool BuyDirection { set; get; }
        public string OffsetFlag { set; get; }
        public string DealType { set; get; }
        public long DealPrice { set; get; }
        public long DealQtt { set; get; }
        public long OrderPrice { set; get; }
        public long OppOrderPrice { set; get; }
        public long poundage { set; get; }
        public long clearingPoundage { set; get; }
        /// <summary>
        /// The three times are non-nullable and are read with GetDate from tags 15, 17 and 19.
        /// </summary>
        public DateTime DealTime { set; get; }
        public string DealId { set; get; }
        public DateTime OrderTime { set; get; }
        public string OrderId { set; get; }
        public DateTime OppOrderTime { set; get; }
        public string OppOrderId { set; get; }
        public long OpenPrice { set; get; }
        public long PositionPrice { set; get; }
        public long Receipt { set; get; }
        public long Balance { set; get; }
        public double ExchangeRate { set; get; }
    }
    /// <summary>
    /// 汇总查询结果
    /// </summary>
    public class DealQuerySumResult
    {
        /// <summary>
        /// Explicit values 1 to 5. SumType in DealQuerySum is a string, and nothing shown converts
        /// between the two.
        /// </summary>
        public enum SumTypes
        {
            GOODS = 1,
            CONTRACT = 2,
            MEMBER = 3,
            MEMBER_GOODS = 4,
            MEMBER_CONTRACT = 5
        }
        /// <summary>
        /// Filled from tags 1 to 5 and 7 to 18, plus OpenDay from tag 22; each buy/sell open/close
        /// block is three longs.
        /// </summary>
        public string GoodsId { set; get; }
        public string GoodsName { set; get; }
        public string ContractId { set; get; }
        public string ContractName { set; get; }
        public string MemberId { set; get; }
        public long BuyOpenColumn { set; get; }
        public long BuyOpenAmount { set; get; }
        public long ByOpenFee { set; get; }
        public long SellOpenColumn { set; get; }
        public long SellOpenAmount { set; get; }
        public long SellOpenFee { set; get; }
        public long BuyCloseColumn { set; get; }
        public long BuyCloseAmount { set; get; }
        public long ByCloseFee { set; get; }
        public long SellCloseColumn { set; get; }
        public long SellCloseAmount { set; get; }
        public long SellCloseFee { set; get; }
        public string OpenDay { set; get; }

    }
}
