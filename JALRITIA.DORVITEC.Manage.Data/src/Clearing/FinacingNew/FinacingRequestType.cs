/*
 * Message type codes and DataRow tags for financing requests and replies. FinacingRequest writes
 * with these tags and FinacingResponse reads with them, so changing a value here changes both the
 * requests built and the replies parsed.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    public class FinacingRequestType
    {
        public const string ADD = "1218";
        public const string EDIT = "1221";
        public const string DELETE = "1219";
        public const string QUERY = "1217";
        public const string MEMBER_FUND = "1220";
    }

     public class FinacingTag
    {
         #region Tag
            public const string ID = "1";
            public const string MEMBER_ID = "2";
            public const string MEMBER_NAME = "32";
            public const string CUR_ID = "3";
            public const string AMOUNT = "4";
            public const string TYPE = "5";
            public const string FINANCING_DAY = "6";
            public const string REDEEM_DAY = "7";
            public const string STATUS = "8";
            public const string REMARK = "9";
            public const string OPERATOR = "10";
            public const string OPERATE_TIME = "11";
            public const string REDEEM_OPERATOR = "12";
            public const string REDEEM_TIME = "13"; 
            public const string START = "100";
            public const string LIMIT = "101";
            public const string TOTALSIZE = "102";
            /// <summary>
            /// GROUP and ID are both "1" because they sit at different levels. GROUP keys the
            /// nested group on the outer row, and ID keys each row inside it, as in DeleteRequest
            /// and FinacingQueryResponse.
            /// </summary>
            public const string GROUP = "1";
            public const string ERRORCODE = "14";
            /// <summary>
            /// These are written only on query requests, while FINANCING_DAY and REDEEM_DAY, with
            /// the same values, are read from query result rows.
            /// </summary>
            public const string TIME_START = "6";
            public const string TIME_END = "7";
            public const string VALUETOTAL = "15"; 
			public const string AMOUNTALREADY = "16";
            public const string AMOUNTLEFT = "17"; 
			public const string CHECK_OP = "21";
            #endregion
     }
}
