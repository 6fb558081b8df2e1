/*
 * Builds the member deposit limit query request, type "1403", from a LimitQueryCondition. All
 * filters and paging values go into one row under this class's tag constants.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public static class MemberDepositLimitQueryRequest
    {
        public const string MESSAGE_TYPE = "1403";

        public const string MEMBER_ID = "1";

        public const string FULL_NAME = "2";

        public const string CUR_POSITION = "3";

        public const string PER_PAGE = "4";

        public const string FUND_TOTAL_MIN = "5";

        public const string FUND_TOTAL_MAX = "6";

        private static Logger logger = LoggerManager.GetLogger(typeof(MemberDepositLimitQueryRequest));

        /// <summary>
        /// condition must not be null, because its properties are read without a check.
        /// </summary>
        public static Message QueryMessage(LimitQueryCondition condition)
        {
            Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
            DataRow dataRow = message.NewRow();
            // Empty strings become null before being set, so an empty MemberId and a null one are
            // passed the same way.
            dataRow.SetString(MemberDepositLimitQueryRequest.MEMBER_ID, (string.IsNullOrEmpty(condition.MemberId)) ? null : condition.MemberId);
            dataRow.SetString(MemberDepositLimitQueryRequest.FULL_NAME, (string.IsNullOrEmpty(condition.FullName)) ? null : condition.FullName);
	    // The fund bounds are written only when set, so a request can carry just a minimum, just a
	    // maximum, or neither.
	    if (condition.MinFundTotal!=null)
            {
                dataRow.SetLong(MemberDepositLimitQueryRequest.FUND_TOTAL_MIN, condition.MinFundTotal.Value);
	    }
	    if (condition.MaxFundTotal != null)
            {
                dataRow.SetLong(MemberDepositLimitQueryRequest.FUND_TOTAL_MAX, condition.MaxFundTotal.Value);
	    }

            // Start and Limit are always written, even when 0.
            dataRow.SetInt(MemberDepositLimitQueryRequest.CUR_POSITION, condition.Start);
            dataRow.SetInt(MemberDepositLimitQueryRequest.PER_PAGE, condition.Limit);
            logger.Debug("查询微信会员入金限制信息请求包:" + message);
            return message;
        }
    }
}
