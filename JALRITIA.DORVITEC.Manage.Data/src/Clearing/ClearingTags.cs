namespace JALRITIA.DORVITEC.Manage.Data.Clearing
{
    /// <summary>
    /// Paging tags of the financing queries: sent in the request row and echoed in row 0 of the
    /// reply, with the records in group Tags.LIST.
    /// </summary>
    public class PageTag
    {
        public const string Start = "100";
        public const string Limit = "101";
        public const string TotalCount = "102";
    }

    public class Tags
    {
        /// <summary>
        /// Reply header tag of the result code.
        /// </summary>
        public const string ERR_NO = "749";
        /// <summary>
        /// Group of the records in row 0 of a paged reply.
        /// </summary>
        public const string LIST = "1";
    }

    public class MessageHeader
    {
        /// <summary>
        /// Reply header tag of the result code.
        /// </summary>
        public const string RETCODE = "749";
    }
}
