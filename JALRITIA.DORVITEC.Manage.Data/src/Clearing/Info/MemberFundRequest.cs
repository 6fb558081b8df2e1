/*
 * Builds the member fund query request from a MemberFundQuery. QueryRequest creates a request of
 * type MemberFundRequestType.QUERY for RuntimeValues.ActiveMarketId and fills one row using
 * MemberFundTag tags. It logs the message at debug level and returns it, and the caller sends it.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// 生成资金查询请求包
    /// </summary>
    public class MemberFundRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(MemberFundRequest));
        
        /// <summary>
        /// 资金查询
        /// </summary>
        /// <param name="queryInfo"></param>
        /// <returns></returns>
        public static Message QueryRequest(MemberFundQuery queryInfo)
        {
            // queryInfo must not be null, because its properties are read without a check.
            Message msg = Packet.CreateRequestMessage(MemberFundRequestType.QUERY, RuntimeValues.ActiveMarketId);
            DataRow row = msg.NewRow();

            // The paging fields are written unconditionally, so a Start or Limit of 0 is still
            // sent as 0.
            row.SetInt(MemberFundTag.START, queryInfo.Start);
            row.SetInt(MemberFundTag.LIMIT, queryInfo.Limit);

            // Each text filter is sent only when it is neither null nor empty, so an empty value
            // means no filter rather than a match on empty text.
            if (!string.IsNullOrEmpty(queryInfo.MemberId))
            {
                row.SetString(MemberFundTag.MEMBER_ID, queryInfo.MemberId);
            }

            if (!string.IsNullOrEmpty(queryInfo.FullName))
            {
                row.SetString(MemberFundTag.FULL_NAME, queryInfo.FullName);
            }

            if (!string.IsNullOrEmpty(queryInfo.MemberLevelId))
            {
                row.SetString(MemberFundTag.MEMBER_LEVEL_ID, queryInfo.MemberLevelId);
            }

            if (!string.IsNullOrEmpty(queryInfo.AccountName))
            {
                row.SetString(MemberFundTag.ACCOUNT_NAME, queryInfo.AccountName);
            }

            if (!string.IsNullOrEmpty(queryInfo.BankAccount))
            {
                row.SetString(MemberFundTag.BANK_ACCOUNT, queryInfo.BankAccount);
            }

            // Nullable filters are sent only when they hold a value; the two open-day bounds go
            // out through SetDate as separate tags.
            if (queryInfo.BankId != null)
            {
                row.SetLong(MemberFundTag.BANK_ID, queryInfo.BankId.Value);
            }

            if (queryInfo.StartOpenDay != null)
            {
                row.SetDate(MemberFundTag.START_OPEN_DAY, queryInfo.StartOpenDay.Value);
            }

            if (queryInfo.EndOpenDay != null)
            {
                row.SetDate(MemberFundTag.END_OPEN_DAY, queryInfo.EndOpenDay.Value);
            }

            logger.Debug(msg.ToString());
            return msg;
        }
    }
}
