/*
 * Converts the member bank relation query reply into a list of MemberBankRelationQueryResult. A
 * nonzero header response code is logged and gives null, while code 0 gives a list that may be
 * empty. Each top-level row carries paging values and a nested group of relation rows, and each
 * nested row becomes one result.
 */
using System;
using System.Collections.Generic;
using System.Text;

using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    public class MemberBankRelationQueryResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(MemberBankRelationQueryResponse));

        public object Convert(Message message)
        {
            // Only a fixed text is logged here, not the packet itself.
            logger.Debug("member bank relation query response received");

            int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);

            List<MemberBankRelationQueryResult> containers = null;

            if (errorCode == 0)
            {
                containers = new List<MemberBankRelationQueryResult>();

                foreach (JALRITIA.Net.DataRow rows in (JALRITIA.Net.DataGroup)message)
                {
                    // A top-level row without group 54 adds nothing to the list.
                    DataGroup table = rows.GetGroup(MemberBankRelationQueryResponseTag.GROUP);

                    if (table != null)
                    {
                        MemberBankRelationQueryResult result = null;

                        foreach (DataRow row in table)
                        {
                            // Paging values come from the enclosing row, so every result of a page
                            // repeats them. For example, a row with total 25, start 0 and limit 10
                            // that holds three nested rows gives three results, each holding 25, 0
                            // and 10.
                            result = new MemberBankRelationQueryResult();
                            result.TotalSize = rows.GetInt(MemberBankRelationQueryResponseTag.TOTAL_SIZE);
                            result.Start = rows.GetInt(MemberBankRelationQueryResponseTag.START);
                            result.Limit = rows.GetInt(MemberBankRelationQueryResponseTag.LIMIT);
                            // The id is parsed only when its string form is non-empty, so an
                            // absent bank id leaves BankId null.
                            if (!System.String.IsNullOrEmpty(row.GetString(MemberBankRelationQueryResponseTag.BANK_ID)))
                            {
                                result.BankId = row.GetLong(MemberBankRelationQueryResponseTag.BANK_ID);
                            }
                            result.BankName=row.GetString(MemberBankRelationQueryResponseTag.BANK_NAME);
                            result.MemberId = row.GetString(MemberBankRelationQueryResponseTag.MEMBER_ID);
                            result.MemberName = row.GetString(MemberBankRelationQueryResponseTag.MEMBER_NAME);
                            result.BankMemberId = row.GetString(MemberBankRelationQueryResponseTag.BANK_MEMBER_ID);
                            result.ToAccountName = row.GetString(MemberBankRelationQueryResponseTag.TO_ACCOUNT_NAME);
                            result.ToAccount = row.GetString(MemberBankRelationQueryResponseTag.TO_ACCOUNT);
                            result.ToClientId = row.GetString(MemberBankRelationQueryResponseTag.TO_CLIENT_ID);
                            // The same guard applies to both times: a missing or empty value keeps
                            // SignTime or UnSignTime null.
                            if (!System.String.IsNullOrEmpty(row.GetString(MemberBankRelationQueryResponseTag.SIGN_TIME)))
                            {
                                result.SignTime = row.GetDate(MemberBankRelationQueryResponseTag.SIGN_TIME);
                            }
                            result.SignFrom = row.GetString(MemberBankRelationQueryResponseTag.SIGN_FROM);
                            if (!System.String.IsNullOrEmpty(row.GetString(MemberBankRelationQueryResponseTag.UNSIGN_TIME)))
                            {
                                result.UnSignTime = row.GetDate(MemberBankRelationQueryResponseTag.UNSIGN_TIME);
                            }
                            result.UnSignFrom = row.GetString(MemberBankRelationQueryResponseTag.UNSIGN_FROM);
                            // The stored password comes back under tag 13 and is copied into the
                            // result as received.
                            result.Password = row.GetString(MemberBankRelationQueryResponseTag.TO_PASSWORD);
                            result.Extent1 = row.GetString(MemberBankRelationQueryResponseTag.EXTENT_1);
                            result.Extent2 = row.GetString(MemberBankRelationQueryResponseTag.EXTENT_2);
                            result.Extent3 = row.GetString(MemberBankRelationQueryResponseTag.EXTENT_3);
                            result.Extent4 = row.GetString(MemberBankRelationQueryResponseTag.EXTENT_4);
                            result.Extent5 = row.GetString(MemberBankRelationQueryResponseTag.EXTENT_5);
                            result.Extent6 = row.GetString(MemberBankRelationQueryResponseTag.EXTENT_6);

                            containers.Add(result);
                        }
                    }
                }
            }
            else
            {
                logger.Error("error: {0}", errorCode);
            }

            // Null means a nonzero code was received, while an empty list means success with no
            // matching rows.
            return containers;
        }
    }
}
