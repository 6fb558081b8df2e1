namespace JALRITIA.DORVITEC.Manage.Data
{
    /// <summary>
    /// Reply header tag of the result code (0 = success).
    /// </summary>
    public class DataTag
    {
        public const string ResponseCode = "749";
    }

    /// <summary>
    /// Reply tags: the result code in the header, and the paging echo (start, limit, total) on
    /// every row.
    /// </summary>
    public class ResponseTags
    {
        public const string ERROR_CODE = "749";
        public const string START = "102";
        public const string LIMIT = "103";
        public const string TOTAL_SIZE = "104";
    }

    /// <summary>
    /// Request paging tags.
    /// </summary>
    public class RequestTags
    {
        public const string PAGE_START = "100";
        public const string PAGE_END = "101";
    }

    /// <summary>
    /// Result codes of the reply header.
    /// </summary>
    public enum ErrorCode
    {
        ECodeSuccess = 0
    }
}
