using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    /// <summary>
    /// Message type codes for financing-ticket requests.
    /// </summary>
    public class FinacingTicketRequestType
    {
        // 新增融资票
        public const string ADD = "1200";
        // 编辑融资票
        public const string EDIT = "1201";
        // 删除融资票
        public const string DELETE = "1202";

        /// <summary>
        /// Queries the list of financing tickets.
        /// </summary>
        public const string QUERY = "1203";
        // 查询历史票
        public const string QUERYHISTORY = "1231";
        // 查询一次/二次质押票
        public const string QUERY_RECORD = "1237";
        // 查询具体一条融资票
        public const string QUERY_DETAIL = "1246";
        // 查询具体一条历史票
        public const string QUERY_HISTORY_DETAIL = "1247";
        // 查询具体一条一次/二次质押票
        public const string QUERY_RECORD_DETAIL = "1248";
    }
}
