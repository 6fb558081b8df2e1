/*
 * Builds the request messages for adding and querying CH members. Each static method creates a
 * request message for the active market, adds one data row to it and fills that row from its
 * arguments under the tag constants of MemberInfoCHTag. Nullable arguments and some strings are
 * written only when they hold a value, so the row then has no field for them at all. Add also
 * builds two nested groups, one for client ids and one for title/content pairs, and attaches them
 * to the member row. Both methods log the finished message at debug level before returning it.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    /// CH会员的请求包
    /// </summary>
    public class MemberCHRequest
    {
        /// <summary>
        /// Returns a message with a single member row. memberLevelId and valid are plain value
        /// types, so they are always written. bankId, contatorBirthday, lienceTime, regionId,
        /// createTime, validity and groupId are written only when they have a value. smemberId and
        /// businesslicence are written only when not null or empty. Every other string is written
        /// as given, even when it is null or empty.
        /// </summary>
        public static Message Add(string memberId, string smemberId, string companyCode, string fullName, string shortName,
                                  string officeAddress, string mailAddress, string postCode, long? bankId, string bankAccount,
                                  string accountName, string legalPersonName, string legalPersonEname,
                                  string legalPersonCertificationType, string legalPersonCercertificateNo,
                                  string legalPersonMobile, string legalPersonTelephone, string legalPersonMail,
                                  string legalPersonQQ, string legalPersonFax, string contator, DateTime? contatorBirthday,
                                  string contatorTelphone, string contatorMobile, string contatorFaxNo, string contatorEmail,
                                  string contatorAddress, string contatorPostCode, string taxNo, DateTime? lienceTime,
                                  string registeredCapital, string businessScope, long memberLevelId, long? regionId,
                                  string servant, DateTime? createTime, DateTime? validity, string marketFbrokerId,
                                  string otherFbrokerId, string remark, bool valid, long? groupId, string[] clientIds,
                                  List<KeyValuePair<string, string>> extraContents, string MemberIdCH, string MemberType, string officeName,string businesslicence)
        {
            // Stays null when clientIds is null or empty, and that null is what SetGroup receives
            // for CLIENT_LIST further down.
            DataGroup clientIdGroup = null;
            if (clientIds != null && clientIds.Length > 0)
            {
                clientIdGroup = new DataGroup();
                foreach (string clientId in clientIds)
                {
                    // Each id becomes one nested row keyed by ClientList.CLIENT_ID ("1"). That "1"
                    // lives inside the nested group, apart from the member row's MEMBER_ID "1".
                    // Duplicates are not removed, so ["a","a"] gives two rows.
                    DataRow row = clientIdGroup.NewRow();
                    row.SetString(MemberInfoCHTag.ClientList.CLIENT_ID, clientId);
                }
            }
            // Stays null when extraContents is null or empty; like clientIdGroup, it is still
            // handed to SetGroup.
            DataGroup extraContentGroup = null;
            if (extraContents != null && extraContents.Count > 0)
            {
                extraContentGroup = new DataGroup();
                foreach (KeyValuePair<string, string> pair in extraContents)
                {
                    // Each pair becomes one row, with the key under TITLE ("3") and the value
                    // under CONTENT ("4"). For example ("Note","x") gives a row {3: Note, 4: x}.
                    // Because a list of pairs is used rather than a dictionary, repeated titles
                    // are all sent.
                    DataRow row = extraContentGroup.NewRow();
                    row.SetString(MemberInfoCHTag.ExtraList.TITLE, pair.Key).SetString(MemberInfoCHTag.ExtraList.CONTENT, pair.Value);
                }
            }

            // Fields must all be set on memberRow, the first row of the message.
            Message msg = Packet.CreateRequestMessage(MemberCHMessageType.ADD, RuntimeValues.ActiveMarketId);
            // The message is used through its DataGroup view so that NewRow creates the member row
            // on the message itself.
            DataGroup dataGroup = msg;
            DataRow memberRow = dataGroup.NewRow();

            // These strings are written unconditionally, so a null or empty argument is still set
            // on the row. This differs from smemberId and businesslicence below, which are skipped
            // when empty.
            memberRow.SetString(MemberInfoCHTag.MEMBER_ID, memberId)
                .SetString(MemberInfoCHTag.COMPANY_CODE, companyCode)
                .SetString(MemberInfoCHTag.FULL_NAME, fullName)
                .SetString(MemberInfoCHTag.SHORT_NAME, shortName)
                .SetString(MemberInfoCHTag.OFFICE_ADDRESS, officeAddress)
                .SetString(MemberInfoCHTag.MAIL_ADDRESS, mailAddress)
                .SetString(MemberInfoCHTag.POST_CODE, postCode)               
                .SetString(MemberInfoCHTag.BANK_ACCOUNT, bankAccount)
                .SetString(MemberInfoCHTag.ACCOUNT_NAME, accountName)
                .SetString(MemberInfoCHTag.LEGAL_PERSON_NAME, legalPersonName)
                .SetString(MemberInfoCHTag.LEGAL_PERSON_ENAME, legalPersonEname)
                .SetString(MemberInfoCHTag.LEGAL_PERSON_CERCERTIFICATE, legalPersonCertificationType)
                .SetString(MemberInfoCHTag.LEGAL_PERSON_CERCERTIFICATE_NO, legalPersonCercertificateNo)
                .SetString(MemberInfoCHTag.LEGAL_PERSON_MOBILE, legalPersonMobile)
                .SetString(MemberInfoCHTag.LEGAL_PERSON_TELEPHONE, legalPersonTelephone)
                .SetString(MemberInfoCHTag.LEGAL_PERSON_MAIL, legalPersonMail)
                .SetString(MemberInfoCHTag.LEGAL_PERSON_QQ, legalPersonQQ)
                .SetString(MemberInfoCHTag.LEGAL_PERSON_FAX, legalPersonFax)
                .SetString(MemberInfoCHTag.CONTACTOR, contator)                
                .SetString(MemberInfoCHTag.MEMBER_TYPE, MemberType)
                .SetString(MemberInfoCHTag.OFFICE_NAME, officeName);

            // An empty smemberId leaves S_MEMBER_ID ("2") out of the row rather than sending it as
            // an empty value.
            if (!String.IsNullOrEmpty(smemberId))
            {
                memberRow.SetString(MemberInfoCHTag.S_MEMBER_ID, smemberId);
            }
            if (!String.IsNullOrEmpty(businesslicence))
            {
                memberRow.SetString(MemberInfoCHTag.BUSINESSLICENCE, businesslicence);
            }
            // Nullable numbers and dates use HasValue, so null means the field is absent. A value
            // of 0 is still written.
            if (bankId.HasValue)
            {
                memberRow.SetLong(MemberInfoCHTag.BANK_ID, bankId.Value);
            }
            if (contatorBirthday.HasValue)
            {
                memberRow.SetDate(MemberInfoCHTag.CONTACT_BIRTHDAY, contatorBirthday.Value);
            }
            // The contact fields and TAX_NO are written as given, null included.
            memberRow.SetString(MemberInfoCHTag.CONTACT_TELEPHONE, contatorTelphone)
                .SetString(MemberInfoCHTag.CONTACT_MOBILE, contatorMobile)
                .SetString(MemberInfoCHTag.CONTACT_FAXNO, contatorFaxNo)
                .SetString(MemberInfoCHTag.CONTACT_EMAIL, contatorEmail)
                .SetString(MemberInfoCHTag.CONTACT_ADDRESS, contatorAddress)
                .SetString(MemberInfoCHTag.CONTACT_POST_CODE, contatorPostCode)
                .SetString(MemberInfoCHTag.TAX_NO, taxNo);
            if (lienceTime.HasValue)
            {
                memberRow.SetDate(MemberInfoCHTag.LIENCE_TIME, lienceTime.Value);
            }
            // memberLevelId is not nullable, so MEMBER_LEVEL_ID is present in every Add request, 0
            // included.
            memberRow.SetString(MemberInfoCHTag.REGISTERED_CAPITAL, registeredCapital)
                .SetString(MemberInfoCHTag.BUSINESS_SCOPE, businessScope)
                .SetLong(MemberInfoCHTag.MEMBER_LEVEL_ID, memberLevelId);
            if (regionId.HasValue)
            {
                memberRow.SetLong(MemberInfoCHTag.REGION_ID, regionId.Value);
            }
            memberRow.SetString(MemberInfoCHTag.SERVANT, servant);
            if(createTime.HasValue)
            {
                memberRow.SetDate(MemberInfoCHTag.CREATE_TIME, createTime.Value);
            }
            if(validity.HasValue)
            {
                memberRow.SetDate(MemberInfoCHTag.VALIDITY, validity.Value);
            }
            // valid is a plain bool, so false is written explicitly and never left out.
            memberRow.SetString(MemberInfoCHTag.MARKET_FBROKET_ID, marketFbrokerId)
                .SetString(MemberInfoCHTag.OTHER_FBROKER_ID, otherFbrokerId)
                .SetString(MemberInfoCHTag.REMARK, remark)
                .SetBool(MemberInfoCHTag.VALID, valid);
            if (groupId.HasValue)
            {
                memberRow.SetLong(MemberInfoCHTag.GROUP_ID, groupId.Value);
            }

            // Both groups are attached even when they are null, which happens when no client ids
            // or no extra contents were given.
            memberRow.SetGroup(MemberInfoCHTag.CLIENT_LIST, clientIdGroup)
                .SetGroup(MemberInfoCHTag.EXTRA_LIST, extraContentGroup);

            // MEMBER_ID_CH ("47") is a separate tag from MEMBER_ID ("1"), so memberId and
            // MemberIdCH travel as two distinct fields.
            memberRow.SetString(MemberInfoCHTag.MEMBER_ID_CH, MemberIdCH);

            // The whole message, including contact and bank details, is written to the debug log.
            logger.Debug("CH添加会员:" + msg.ToString());
            return msg;
        }

        /// <summary>
        /// Builds a paged CH member query. Every filter is optional and is left out of the row when
        /// null or empty, while Start and Limit are always sent. For example, Query(null, null, "",
        /// null, null, 0, 20) yields a row holding only START=0 and LIMIT=20.
        /// </summary>
        public static Message Query(DateTime? startTime, DateTime? endTime, string MemberIdCH, string fullName, bool? status, int Start, int Limit)
        {
            Message msg = Packet.CreateRequestMessage(MemberCHMessageType.QUERY, RuntimeValues.ActiveMarketId);
            DataGroup dataGroup = msg;
            DataRow dataRow = dataGroup.NewRow();
            // Either time bound can be given without the other. No check is made that startTime
            // comes before endTime.
            if(startTime.HasValue)
            {
                dataRow.SetDate(MemberInfoCHTag.START_TIME, startTime.Value);
            }
            if(endTime.HasValue)
            {
                dataRow.SetDate(MemberInfoCHTag.END_TIME, endTime.Value);
            }
            if (!String.IsNullOrEmpty(MemberIdCH))
            {
                dataRow.SetString(MemberInfoCHTag.MEMBER_ID_CH, MemberIdCH);
            }
            if (!String.IsNullOrEmpty(fullName))
            {
                dataRow.SetString(MemberInfoCHTag.FULL_NAME, fullName);
            }
            
            // A null status sends no STATUS_CH field. A value of false is still sent as a filter
            // value.
            if (status != null)
            {
                dataRow.SetBool(MemberInfoCHTag.STATUS_CH, status.Value);
            }
            dataRow.SetInt(MemberInfoCHTag.START, Start)
                .SetInt(MemberInfoCHTag.LIMIT, Limit);
            logger.Debug(msg.ToString());
            return msg;
        }

        /// <summary>
        /// The field is initialized before it is first read, so its place at the end of the class
        /// does not affect Add or Query.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(MemberCHRequest));
    }
}
