/*
 * Builds the two member bank relation requests for the active market: a query of type "499" and an
 * edit of type "498". Each method fills one row of the message's data group using its own tag
 * class and returns the message unsent. Query writes only the filters that are set, while Edit
 * writes every field.
 */
using System;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    public class MemberBankRelationRequest
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(MemberBankRelationRequest));
        /// <summary>
        /// QueryInfo must not be null. Paging is written first and always, so Start 20 and Limit 10
        /// are sent even when every filter is empty.
        /// </summary>
        public static Message Query(MemberBankRelationQuery QueryInfo)
        {
            Message message = Packet.CreateRequestMessage(MemberBankRelationType.QUERY, RuntimeValues.ActiveMarketId);
            DataGroup group = message;
            DataRow row = group.NewRow();

            row.SetInt(MemberBankRelationQueryRequestTag.START, QueryInfo.Start);
            row.SetInt(MemberBankRelationQueryRequestTag.LIMIT, QueryInfo.Limit);

            // BankId is written only when it has a value, so a bank id of 0 is still sent but null
            // is not.
            if (QueryInfo.BankId != null)
            {
                row.SetLong(MemberBankRelationQueryRequestTag.BANK_ID,QueryInfo.BankId.Value);
            }

            // Each string filter from here on is sent only when it is neither null nor empty. An
            // empty string counts as no filter, and the field is left out of the row.
            if (!String.IsNullOrEmpty(QueryInfo.MemberId))
            {
                row.SetString(MemberBankRelationQueryRequestTag.MEMBER_ID, QueryInfo.MemberId);
            }

            if (!String.IsNullOrEmpty(QueryInfo.BankMemberId))
            {
                row.SetString(MemberBankRelationQueryRequestTag.BANK_MEMBER_ID, QueryInfo.BankMemberId);
            }

            if (!String.IsNullOrEmpty(QueryInfo.ToAccountName))
            {
                row.SetString(MemberBankRelationQueryRequestTag.TO_ACCOUNT_NAME, QueryInfo.ToAccountName);
            }

            if (!String.IsNullOrEmpty(QueryInfo.ToAccount))
            {
                row.SetString(MemberBankRelationQueryRequestTag.TO_ACCOUNT, QueryInfo.ToAccount);
            }

            if (!String.IsNullOrEmpty(QueryInfo.ToClientId))
            {
                row.SetString(MemberBankRelationQueryRequestTag.TO_CLIENT_ID, QueryInfo.ToClientId);
            }

            if (!String.IsNullOrEmpty(QueryInfo.Extent1))
            {
                row.SetString(MemberBankRelationQueryRequestTag.EXTENT_1, QueryInfo.Extent1);
            }

            if (!String.IsNullOrEmpty(QueryInfo.Extent2))
            {
                row.SetString(MemberBankRelationQueryRequestTag.EXTENT_2, QueryInfo.Extent2);
            }

            if (!String.IsNullOrEmpty(QueryInfo.Extent3))
            {
                row.SetString(MemberBankRelationQueryRequestTag.EXTENT_3, QueryInfo.Extent3);
            }

            if (!String.IsNullOrEmpty(QueryInfo.Extent4))
            {
                row.SetString(MemberBankRelationQueryRequestTag.EXTENT_4, QueryInfo.Extent4);
            }

            if (!String.IsNullOrEmpty(QueryInfo.Extent5))
            {
                row.SetString(MemberBankRelationQueryRequestTag.EXTENT_5, QueryInfo.Extent5);
            }
            if (!String.IsNullOrEmpty(QueryInfo.Extent6))
            {
                row.SetString(MemberBankRelationQueryRequestTag.EXTENT_6, QueryInfo.Extent6);
            }
            // The whole request, including every filter that was set, is logged at debug level.
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// EditInfo must not be null.
        /// </summary>
        public static Message Edit(MemberBankRelationEdit EditInfo)
        {
            Message message = Packet.CreateRequestMessage(MemberBankRelationType.EDIT, RuntimeValues.ActiveMarketId);
            DataGroup group = message;
            DataRow row = group.NewRow();

            // Every field is written whatever its value, including null or empty strings, unlike
            // Query, which skips them. What SetString does with null is decided by the row class.
            row.SetString(MemberBankRelationEditRequestTag.MEMBER_ID, EditInfo.MemberId);
            row.SetString(MemberBankRelationEditRequestTag.BANK_MEMBER_ID, EditInfo.BankMemberId);
            row.SetString(MemberBankRelationEditRequestTag.TO_ACCOUNT_NAME, EditInfo.ToAccountName);
            row.SetString(MemberBankRelationEditRequestTag.TO_ACCOUNT, EditInfo.ToAccount);
            row.SetString(MemberBankRelationEditRequestTag.TO_CLIENT_ID, EditInfo.ToClientId);
            row.SetString(MemberBankRelationEditRequestTag.TO_PASSWORD, EditInfo.Password);
            row.SetString(MemberBankRelationEditRequestTag.EXTENT_1, EditInfo.Extent1);
            row.SetString(MemberBankRelationEditRequestTag.EXTENT_2, EditInfo.Extent2);
            row.SetString(MemberBankRelationEditRequestTag.EXTENT_3, EditInfo.Extent3);
            row.SetString(MemberBankRelationEditRequestTag.EXTENT_4, EditInfo.Extent4);
            row.SetString(MemberBankRelationEditRequestTag.EXTENT_5, EditInfo.Extent5);
            row.SetString(MemberBankRelationEditRequestTag.EXTENT_6, EditInfo.Extent6);
            // This log line holds only the member id. The message itself, which carries the
            // password under tag 13, is not logged here.
            logger.Debug("member bank relation edit request, member: " + EditInfo.MemberId);
            return message;
        }

    }
}
