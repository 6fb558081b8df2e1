namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    /// <summary>
    /// Paging tags of the market queries: start and end in the request, the page echo on every
    /// reply row.
    /// </summary>
    public class PaginationTag
    {
        public const string CURRENT_PAGE_START = "100";
        public const string CURRENT_PAGE_END = "101";
        public const string CURRENT_PAGE = "102";
        public const string TOTAL_ROW = "103";
        public const string TOTAL_PAGE = "104";
    }

    public class CommonResponseTag
    {
        /// <summary>
        /// Reply header tag of the result code.
        /// </summary>
        public const string ERROR_CODE = "749";
    }

    /// <summary>
    /// Message types of the position queries, as registered in Datas.
    /// </summary>
    public class TradeRequestTag
    {
        public const string POSITION_QUERY_BY_MEMBER = "787";
        public const string POSITION_QUERY_BY_CONTRACT = "788";
        public const string POSITION_QUERY_BY_MEMBER_CONTRACT = "789";
    }
}
