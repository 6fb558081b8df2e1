using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    /// <summary>
    /// Tags of each ranking reply row.
    /// </summary>
    public   class CategoryRankTag

    {
        /// <summary>
        /// 会员号
        /// </summary>
        public const string MEMBER_ID = "1";

        /// <summary>
        /// 会员名
        /// </summary>
        public const string FULL_NAME = "2";

        /// <summary>
        /// 排名第几
        /// </summary>
        public const string RANK_NUMBER = "3";

        /// <summary>
        /// 净入金
        /// </summary>
        public const string NET_FUND_IN = "4";

        /// <summary>
        /// 单位
        /// </summary>
        public const string UNIT = "5";
        
    }

    /// <summary>
    /// 合约费用单条记录
    /// </summary>
    public class CategoryRank
    {
        /// <summary>
        /// One reply row of the ranking query.
        /// </summary>
        public string MemberId { set; get; }

        public string FullName { set; get; }

        public long  RankNumber { set; get; }

        public long  NetFundIn { set; get; }

        public string Unit { set; get; }

    }
}
