/*
 * Message type codes and field tags for financing credentials messages, kept as string constants.
 * They follow the same pattern as FinacingRequestType and FinacingTag, which FinacingRequest
 * passes to Packet.CreateRequestMessage and to DataRow setters.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    /// <summary>
    /// These codes serve as the message type argument of Packet.CreateRequestMessage, in the way
    /// FinacingRequestType's codes do in FinacingRequest.
    /// </summary>
    public class FinacingCredentailsRequestType
    {
        public const string ADD = "1205";
        public const string EDIT = "1206";
        public const string DELETE = "1207";
        public const string QUERY = "1208";
        public const string QUERYHISTORY = "1232";
        public const string QUERY_RECORD = "1238";
        public const string QUERY_DETAIL = "1249";//查询详细
        public const string QUERY_HISTORY_DETAIL = "1250";
        public const string QUERY_RECORD_DETAIL = "1251";
    }

    /// <summary>
    /// Tag values repeat (MEMBER_ID, FILESNAME, GROUP, ERRORCODE and PIC_NAME are all "1"), so a
    /// tag names a field only together with the row or group it is read from or written to.
    /// </summary>
    public class CredentailsTag
    {
        #region Tag
        public const string MEMBER_ID = "1";
        public const string MEMBER_NAME = "32";
        public const string CREDENTAILS_NUMBER = "2";
        public const string MARKETID = "3";
        public const string GOODSID = "4";
        public const string WEIGHT = "5";
        public const string QUANTITY = "6";
        public const string TOTALPIC = "5";
        public const string CURPIC = "6";
        public const string EXPIRED_DATE = "7";
        public const string OPERATOR = "8";
        public const string OPERATE_TIME = "9";
        public const string CREDENTAILS_ID = "10";
        public const string CREDENTAILS_ATTACHMENT = "11";
        public const string FILESBYTES = "2";
        public const string FILESNAME = "1";
        public const string CREDENTAILS_MEMOS = "12";

        public const string MEMO_ID = "11";
        public const string WAREHOUSE_NAME = "12";
        public const string STORAGE_LOCATION = "13";
        public const string V_NUMBER = "14";
        public const string MEMO_WEIGHT = "15";
        public const string REMARK = "16";
        public const string MEMO_OPERATOR = "17";
        public const string MEMO_OPERATE_TIME = "18";

        /// <summary>
        /// Paging tags 100 to 102 match FinacingTag's START, LIMIT and TOTALSIZE and stay above the
        /// field tags, which end at 32.
        /// </summary>
        public const string START = "100";
        public const string LIMIT = "101";
        public const string TOTALSIZE = "102";
        public const string GROUP = "1";
        public const string ERRORCODE = "1";
        public const string OPERATE_TYPE = "19";
        public const string CHECK_STATUS = "20";
        public const string CHECK_OPINION = "21";
        public const string CHECK_TIME = "22";
        /// <summary>
        /// PIC_GROUP and HD_GROUP repeat CREDENTAILS_ATTACHMENT and CREDENTAILS_MEMOS, PIC_NAME and
        /// PIC_DATA repeat FILESNAME and FILESBYTES, and HD_MEMO_ID through HD_REMARK repeat
        /// MEMO_ID through REMARK.
        /// </summary>
        public const string PIC_GROUP = "11";
        public const string PIC_NAME = "1";
        public const string PIC_DATA = "2";
        public const string HD_GROUP = "12";
        public const string HD_MEMO_ID = "11";
        public const string HD_WAREHOUSE_NAME = "12";
        public const string HD_STORAGE_LOCATION = "13";
        public const string HD_V_NUMBER = "14";
        public const string HD_MEMO_WEIGHT = "15";
        public const string HD_REMARK = "16";
        #endregion
    }
}
