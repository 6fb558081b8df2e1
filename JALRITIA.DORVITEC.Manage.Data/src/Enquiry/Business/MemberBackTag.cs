/*
 * Defines the message type codes and field tags shared by the member rebate request and response
 * classes.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    public partial class MemberBack
    {
        public static class MessageType
        {
            public const string QUERY = "791";
            public const string EDIT = "792";
        }

        /// <summary>
        /// tag
        /// </summary>
        public static class Tag
        {
            public const string MEMBER_ID = "1";
            public const string BACK_RATE = "2";
            public const string START = "102";
            public const string LIMIT = "103";
            public const string TOTAL_SIZE = "104";
            public const string PAGE_START = "100";
            public const string PAGE_END = "101";

            /// <summary>
            /// GROUP shares the value "1" with MEMBER_ID. The edit request sets GROUP on the body
            /// row, while MEMBER_ID goes in the group rows.
            /// </summary>
            public const string GROUP = "1";
            public const string GROUP_RESULT = "105";
        }
    }
}
