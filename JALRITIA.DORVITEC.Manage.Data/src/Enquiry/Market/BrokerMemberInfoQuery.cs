/*
 * Builds the broker member information request and turns its reply into a page of results. Query
 * copies the criteria that have values into one row and adds paging bounds under "100" and "101".
 * BrokerMemberInfoQueryResponse.Convert checks the header response code. It then maps each reply
 * row, including the row's nested policy list, into a BrokerMemberInfoResult, and wraps the
 * results with the paging numbers carried on the rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    public class BrokerMemberInfoQueryRequestType
    {
        public const string QUERY = "778";
    }

    /// <summary>
    /// Request row keys. They are not in numeric order, and BROKER_ID "111" lies beyond the paging
    /// keys "100" and "101".
    /// </summary>
    public class BrokerMemberInfoQueryTag
    {
        public const string CREATE_TIME_START = "14";
        public const string CREATE_TIME_END = "15";
        public const string MEMBER_ID = "1";
        public const string CONTRACT_ID = "16";
        public const string GOODS_ID = "17";
        public const string IS_INCLUDE_SUB = "20";
        public const string IS_POLICY_QUERY = "21";
        public const string BROKER_ID = "111";
    }

    /// <summary>
    /// Reply row keys. POLICY_LIST names a nested group whose rows use their own keys "1" and "2",
    /// separate from these.
    /// </summary>
    public class BrokerMemberInfoResultTag
    {
        public const string MEMBER_ID = "1";
        public const string CLEARING_MEMBER_ID = "2";
        public const string FULL_NAME = "3";
        public const string BANK_NAME = "4";
        public const string GROUP_NAME = "5";
        public const string MEMBER_LEVEL_NAME = "6";
        public const string LEGAL_PERSON_NAME = "7";
        public const string CONTACT_PERSON = "8";
        public const string SERVANT = "9";
        public const string MARKET_FBROKET_NAME = "10";
        public const string OTHER_FBROKER_NAME = "11";
        public const string CREATE_TIME = "12";
        public const string POLICY_LIST = "13";
        public const string LEGAL_PERSON_ENAME = "14";
        public const string LEGAL_PERSON_CERCERTIFICATE = "15";
        public const string LEGAL_PERSON_CERCERTIFICATE_NO = "16";
        public const string LEGAL_PERSON_MOBILE = "17";
        public const string LEGAL_PERSON_TELEPHONE = "18";
        public const string LEGAL_PERSON_MAIL = "19";
        public const string LEGAL_PERSON_QQ = "20";
        public const string LEGAL_PERSON_FAX = "21";
    }

    public class BrokerMemberInfoQueryRequest
    {

        private static Logger logger = LoggerManager.GetLogger(typeof(BrokerMemberInfoQueryRequest));

        /// <summary>
        /// Null and empty checks differ by field. MemberId and GoodsId are skipped only when null,
        /// so an empty string is still written, while the other strings are skipped when null or
        /// empty.
        /// </summary>
        public static Message Query(BrokerMemberInfoQuery queryInfo, int start, int end)
        {
            Message message = Packet.CreateRequestMessage(BrokerMemberInfoQueryRequestType.QUERY, RuntimeValues.ActiveMarketId);
            // Every criterion goes into this single row.
            DataRow row = message.NewRow();

            if (queryInfo != null)
            {
                // Times are written with SetDate as DateTime values rather than as formatted
                // strings.
                if (queryInfo.CreateTimeStart != null)
                {
                    row.SetDate(BrokerMemberInfoQueryTag.CREATE_TIME_START, queryInfo.CreateTimeStart.Value);
                }
                if (queryInfo.CreateTimeEnd != null)
                {
                    row.SetDate(BrokerMemberInfoQueryTag.CREATE_TIME_END, queryInfo.CreateTimeEnd.Value);
                }
                if (queryInfo.MemberId != null)
                {
                    row.SetString(BrokerMemberInfoQueryTag.MEMBER_ID, queryInfo.MemberId);
                }
                if (!String.IsNullOrEmpty(queryInfo.ContractId))
                {
                    row.SetString(BrokerMemberInfoQueryTag.CONTRACT_ID, queryInfo.ContractId);
                }
                if (queryInfo.GoodsId != null)
                {
                    row.SetString(BrokerMemberInfoQueryTag.GOODS_ID, queryInfo.GoodsId);
                }
                if (!String.IsNullOrEmpty(queryInfo.IsIncludeSub))
                {
                    row.SetString(BrokerMemberInfoQueryTag.IS_INCLUDE_SUB, queryInfo.IsIncludeSub);
                }
                if (!String.IsNullOrEmpty(queryInfo.IsPolicyQuery))
                {
                    row.SetString(BrokerMemberInfoQueryTag.IS_POLICY_QUERY, queryInfo.IsPolicyQuery);
                }
                if (!String.IsNullOrEmpty(queryInfo.BrokerId))
                {
                    row.SetString(BrokerMemberInfoQueryTag.BROKER_ID, queryInfo.BrokerId);
                }

            }
            // The paging bounds are written whether or not queryInfo is null.
            row.SetInt("100", start);
            row.SetInt("101", end);
            logger.Debug(message.ToString());
            return message;
        }
       
    }
    /// <summary>
    /// Converts the reply message for this request; it plugs in as a MessageConverter.
    /// </summary>
    public class BrokerMemberInfoQueryResponse : MessageConverter
    {
        /// <summary>
        /// Returns null when the header response code is non-zero, after logging the code. On code
        /// zero it returns a page even when there are no rows, with start, limit and total size all
        /// left at zero.
        /// </summary>
        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int result;
            PageResult<BrokerMemberInfoResult> pageResult = null;
            List<BrokerMemberInfoResult> rets = null;
            // The assignment inside the test keeps the code in result, so the else branch can log
            // it.
            if ((result = message.Header.GetInt(Packet.RESPONSE_CODE)) == 0)
            {
                rets = new List<BrokerMemberInfoResult>();

                int start = 0;
                int limit = 0;
                int totalSize = 0;
                // Every row carries the paging numbers under "102", "103" and "104". Each pass
                // overwrites them, so the page uses the values from the last row.
                foreach (DataRow row in message)
                {
                    start = row.GetInt("102");
                    limit = row.GetInt("103");
                    totalSize = row.GetInt("104");
                    BrokerMemberInfoResult ret = new BrokerMemberInfoResult();
                    ret.MemberId = row.GetString(BrokerMemberInfoResultTag.MEMBER_ID);
                    ret.ClearingMemberId = row.GetString(BrokerMemberInfoResultTag.CLEARING_MEMBER_ID);
                    ret.FullName = row.GetString(BrokerMemberInfoResultTag.FULL_NAME);
                    ret.BankName = row.GetString(BrokerMemberInfoResultTag.BANK_NAME);
                    ret.GroupName = row.GetString(BrokerMemberInfoResultTag.GROUP_NAME);
                    ret.MemberLevelName = row.GetString(BrokerMemberInfoResultTag.MEMBER_LEVEL_NAME);
                    ret.LegalPersonName = row.GetString(BrokerMemberInfoResultTag.LEGAL_PERSON_NAME);
                    ret.ContactPerson = row.GetString(BrokerMemberInfoResultTag.CONTACT_PERSON);
                    ret.Servant = row.GetString(BrokerMemberInfoResultTag.SERVANT);
                    ret.MarketFbroketName = row.GetString(BrokerMemberInfoResultTag.MARKET_FBROKET_NAME);
                    ret.OtherFbrokerName = row.GetString(BrokerMemberInfoResultTag.OTHER_FBROKER_NAME);
                    ret.CreateTime = row.GetDate(BrokerMemberInfoResultTag.CREATE_TIME);
                    // Each member row holds its own policy group. Its inner rows are added one by
                    // one through AddPolicy, so a member whose group has no rows ends with
                    // Policies still null.
                    DataGroup policyGroup = row.GetGroup(BrokerMemberInfoResultTag.POLICY_LIST);
                    foreach (DataRow policyRow in policyGroup)
                    {
                        PolicyItem policy = new PolicyItem();
                        policy.RefId = policyRow.GetString("1");
                        policy.PolicyName = policyRow.GetString("2");
                        ret.AddPolicy(policy);
                    }
                    ret.LegalPersonEName = row.GetString(BrokerMemberInfoResultTag.LEGAL_PERSON_ENAME);
                    ret.LegalPersonCercertificate = row.GetString(BrokerMemberInfoResultTag.LEGAL_PERSON_CERCERTIFICATE);
                    ret.LegalPersonCercertificateNo = row.GetString(BrokerMemberInfoResultTag.LEGAL_PERSON_CERCERTIFICATE_NO);
                    ret.LegalPersonMobile = row.GetString(BrokerMemberInfoResultTag.LEGAL_PERSON_MOBILE);
                    ret.LegalPersonTelephone = row.GetString(BrokerMemberInfoResultTag.LEGAL_PERSON_TELEPHONE);
                    ret.LegalPersonMail = row.GetString(BrokerMemberInfoResultTag.LEGAL_PERSON_MAIL);
                    ret.LegalPersonQQ = row.GetString(BrokerMemberInfoResultTag.LEGAL_PERSON_QQ);
                    ret.LegalPersonFax = row.GetString(BrokerMemberInfoResultTag.LEGAL_PERSON_FAX);
                    // Each member is added only after its policies and its remaining fields are
                    // set.
                    rets.Add(ret);
                }
                // The list of all mapped rows goes into the page in the order the message yielded
                // them.
                pageResult = new PageResult<BrokerMemberInfoResult>(start, limit, totalSize, rets);
            }
            else
            {
                logger.Error("code: {0}", result);
            }
            return pageResult;
        }
        private static Logger logger = LoggerManager.GetLogger(typeof(BrokerMemberInfoQueryResponse));
    }

    /// <summary>
    /// Criteria for the broker member enquiry; a field left null is not sent.
    /// </summary>
    public class BrokerMemberInfoQuery
    {
        public Nullable<DateTime> CreateTimeStart
        {
            get;
            set;
        }

        public Nullable<DateTime> CreateTimeEnd
        {
            get;
            set;
        }

        public String MemberId
        {
            get;
            set;
        }

        public String ContractId
        {
            get;
            set;
        }

        public String GoodsId
        {
            get;
            set;
        }

        public String IsIncludeSub
        {
            get;
            set;
        }

        public String IsPolicyQuery
        {
            get;
            set;
        }
        public String BrokerId
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One broker member row from the reply, filled by Convert.
    /// </summary>
    public class BrokerMemberInfoResult
    {
        public String MemberId
        {
            get;
            set;
        }

        public String ClearingMemberId
        {
            get;
            set;
        }

        public String FullName
        {
            get;
            set;
        }

        public String BankName
        {
            get;
            set;
        }

        public String GroupName
        {
            get;
            set;
        }

        public String MemberLevelName
        {
            get;
            set;
        }

        public String LegalPersonName
        {
            get;
            set;
        }

        public String ContactPerson
        {
            get;
            set;
        }

        public String Servant
        {
            get;
            set;
        }

        public String MarketFbroketName
        {
            get;
            set;
        }

        public String OtherFbrokerName
        {
            get;
            set;
        }
        public DateTime CreateTime
        {
            get;
            set;
        }

        /// <summary>
        /// Stays null until AddPolicy is first called, so readers must handle null as well as an
        /// empty list. The private setter means only this class can replace the list.
        /// </summary>
        public List<PolicyItem> Policies
        {
            get;
            private set;
        }

        /// <summary>
        /// Creates the list on first use, then appends; duplicate items are kept.
        /// </summary>
        public void AddPolicy(PolicyItem item)
        {
            if (Policies == null)
            {
                Policies = new List<PolicyItem>();
            }
            Policies.Add(item);
        }

        public String LegalPersonEName
        {
            get;
            set;
        }

        public String LegalPersonCercertificate
        {
            get;
            set;
        }

        public String LegalPersonCercertificateNo
        {
            get;
            set;
        }

        public String LegalPersonMobile
        {
            get;
            set;
        }

        public String LegalPersonTelephone
        {
            get;
            set;
        }

        public String LegalPersonMail
        {
            get;
            set;
        }

        public String LegalPersonQQ
        {
            get;
            set;
        }

        public String LegalPersonFax
        {
            get;
            set;
        }
    }
    /// <summary>
    /// One policy entry of a broker member, filled from the nested group's keys "1" and "2".
    /// </summary>
    public class PolicyItem
    {
        public String RefId
        {
            get;
            set;
        }

        public String PolicyName
        {
            get;
            set;
        }
    }
}
