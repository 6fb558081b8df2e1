/*
 * Turns server replies to the CH member add and query requests into client values. The add
 * converter returns only the reply header's response code, boxed as an int. The query converter
 * reads the same code and builds results only when it is 0. In that case it walks the reply rows,
 * turns each row of a nested GROUP_CH group into a MemberInfoCH, and wraps the list with the row's
 * paging values in a PageResult. Both converters write the full reply to the debug log first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{   
    /// <summary>
    /// CH增加会员的客户端解析服务器端应答包
    /// </summary>
    public class MemberCHAddResponse: MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof (MemberCHAddResponse));
        #region MessageConverter Members

        /// <summary>
        /// Callers receive an object that must be unboxed as an int. None of the reply rows are
        /// read.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            return message.Header.GetInt(Packet.RESPONSE_CODE);
        }

        #endregion
    }

    /// <summary>
    /// CH会员查询的客户端解析服务器端应答包
    /// </summary>
    public class MemberCHQueryResponse: MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof (MemberCHQueryResponse));
        #region MessageConverter Members

        /// <summary>
        /// Returns null when the code is not 0, when the reply has no rows, or when no row carries
        /// a GROUP_CH group. If several rows carry one, each builds a fresh list, and the
        /// PageResult from the last such row is returned.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            PageResult<MemberInfoCH> result = null;
            List<MemberInfoCH> list = null;
            int resultNum = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (resultNum == 0)
            {
                foreach (DataRow dataRow in message)
                {
                    // The paging values come from the outer row, not from the member group. They
                    // are read even for a row without a group and are then discarded.
                    int start = dataRow.GetInt(MemberInfoCHTag.START);
                    int limit = dataRow.GetInt(MemberInfoCHTag.LIMIT);
                    int totalSize = dataRow.GetInt(MemberInfoCHTag.TOTAL_SIZE);
                    DataGroup memberGroup = dataRow.GetGroup(MemberInfoCHTag.GROUP_CH);
                    if (memberGroup != null)
                    {
                        // A present but empty group still yields an empty list and a PageResult,
                        // whereas a missing group yields null.
                        list = new List<MemberInfoCH>();

                        foreach (DataRow row in memberGroup)
                        {
                            MemberInfoCH info = new MemberInfoCH();
                            info.BusinessScope = row.GetString(MemberInfoCHTag.BUSINESS_SCOPE);
                            info.Contactor = row.GetString(MemberInfoCHTag.CONTACTOR);
                            info.ContactorAddress = row.GetString(MemberInfoCHTag.CONTACT_ADDRESS);
                            // The field is first read as a string and parsed as a date only when
                            // non-empty. A row without a birthday therefore leaves
                            // ContactorBirthday null instead of passing an absent value to
                            // GetDate.
                            if(!String.IsNullOrEmpty(row.GetString(MemberInfoCHTag.CONTACT_BIRTHDAY)))
                            {
                                info.ContactorBirthday = row.GetDate(MemberInfoCHTag.CONTACT_BIRTHDAY);
                            }
                            info.ContactorEmail = row.GetString(MemberInfoCHTag.CONTACT_EMAIL);
                            info.ContactorFaxNo = row.GetString(MemberInfoCHTag.CONTACT_FAXNO);
                            info.ContactorMobile = row.GetString(MemberInfoCHTag.CONTACT_MOBILE);
                            info.ContactorPostCode = row.GetString(MemberInfoCHTag.CONTACT_POST_CODE);
                            info.ContactorTelephone = row.GetString(MemberInfoCHTag.CONTACT_TELEPHONE);
                            info.FullName = row.GetString(MemberInfoCHTag.FULL_NAME);
                            info.LegalCertificate =
                                row.GetString(MemberInfoCHTag.LEGAL_PERSON_CERCERTIFICATE);
                            info.LegalCertificateNo =
                                row.GetString(MemberInfoCHTag.LEGAL_PERSON_CERCERTIFICATE_NO);
                            info.LegalPersonEName = row.GetString(MemberInfoCHTag.LEGAL_PERSON_ENAME);
                            info.LegalPersonFax = row.GetString(MemberInfoCHTag.LEGAL_PERSON_FAX);
                            info.LegalPersonMail = row.GetString(MemberInfoCHTag.LEGAL_PERSON_MAIL);
                            info.LegalPersonMoible = row.GetString(MemberInfoCHTag.LEGAL_PERSON_MOBILE);
                            info.LegalPersonName = row.GetString(MemberInfoCHTag.LEGAL_PERSON_NAME);
                            info.LegalPersonQQ = row.GetString(MemberInfoCHTag.LEGAL_PERSON_QQ);
                            info.LegalPersonTelephone = row.GetString(MemberInfoCHTag.LEGAL_PERSON_TELEPHONE);
                            // The same string check guards LienceTime, so it stays null when the
                            // field is missing or empty.
                            if(!String.IsNullOrEmpty(row.GetString(MemberInfoCHTag.LIENCE_TIME)))
                            {
                                info.LienceTime = row.GetDate(MemberInfoCHTag.LIENCE_TIME);
                            }
                            info.MailAddress = row.GetString(MemberInfoCHTag.MAIL_ADDRESS);
                            info.MemberId_CH = row.GetString(MemberInfoCHTag.MEMBER_ID_CH);
                            info.OfficeAddress = row.GetString(MemberInfoCHTag.OFFICE_ADDRESS);
                            info.PostCode = row.GetString(MemberInfoCHTag.POST_CODE);
                            info.RegionName = row.GetString(MemberInfoCHTag.REGION_ID);
                            info.RegisteredCapital = row.GetString(MemberInfoCHTag.REGISTERED_CAPITAL);
                            info.ShortName = row.GetString(MemberInfoCHTag.SHORT_NAME);
                            info.TaxNo = row.GetString(MemberInfoCHTag.TAX_NO);
                            // The same check keeps Status_CH and BandId null when their fields are
                            // absent. This lets callers tell "not sent" apart from false or 0.
                            if(!String.IsNullOrEmpty(row.GetString(MemberInfoCHTag.STATUS_CH)))
                            {
                                info.Status_CH = row.GetBool(MemberInfoCHTag.STATUS_CH);
                            }
                            if(!String.IsNullOrEmpty(row.GetString(MemberInfoCHTag.BANK_ID)))
                            {
                                info.BandId = row.GetLong(MemberInfoCHTag.BANK_ID);
                            }
                            info.BandAccount = row.GetString(MemberInfoCHTag.BANK_ACCOUNT);
                            info.AccountName = row.GetString(MemberInfoCHTag.ACCOUNT_NAME);
                            info.CompanyCode = row.GetString(MemberInfoCHTag.COMPANY_CODE);
                            info.Remark = row.GetString(MemberInfoCHTag.REMARK);
                            info.MemberType = row.GetString(MemberInfoCHTag.MEMBER_TYPE);
                            info.OfficeName = row.GetString(MemberInfoCHTag.OFFICE_NAME);
                            list.Add(info);
                        }
                        // start, limit and totalSize are passed through unchanged. For example, a
                        // row with 0, 20 and 57 and a group of 20 members yields PageResult(0, 20,
                        // 57, list of 20).
                        result = new PageResult<MemberInfoCH>(start, limit, totalSize, list);
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
