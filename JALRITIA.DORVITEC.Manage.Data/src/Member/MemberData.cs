/*
 * Defines the string keys used to read and write fields in member, fee-rate, group, privilege,
 * broker and strategy messages built on the JALRITIA.Net Message and DataRow types, together with
 * a few converters that turn reply messages into objects. Each request class pairs a message code
 * with the keys for that request's fields, and each response class lists the keys of its reply
 * fields. Paged replies reuse small numbers both for the outer paging row and for the rows inside
 * a list group, so a key only has meaning for a given message and row level. The converters
 * implement MessageConverter's Convert(Message): the by-id converter reads the first row into a
 * typed member record with three nested lists, the tree and name converters fold every row into a
 * string-to-string dictionary, and the add and modify converters return null. Every type is nested
 * inside MemberTagInfo, so code elsewhere reaches them through that name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    /// Outer holder for every type in this file. Its closing brace comes after the last key class,
    /// so all request, response and converter types are nested members, and code outside names them
    /// as MemberTagInfo.QueryMemberRequest and so on. It has no members of its own besides these
    /// nested types.
    /// </summary>
    public class MemberTagInfo
    {
        #region 内部类

        /// <summary>
        /// Converter for the reply to a member lookup by id, and also the record type it produces:
        /// Convert builds a fresh instance of this same class and fills it. The constants name the
        /// keys in that reply row. The properties have private setters, so only Convert and
        /// ChartContert in this class can fill them, and the nested list types expose internal
        /// setters so the object initializers here can populate them.
        /// </summary>
        public class QueryMemberByMemberIdResponse : MessageConverter
        {
            //基本信息
            public const string MEMBER_ID = "1";
            /// <summary>
            /// Keys are decimal strings looked up by name in a DataRow, not positions, and a number
            /// must match what the sending side writes under that field. In this class they run
            /// from 1 to 43, skip 44, use 45 to 47 for the three list groups, and jump to 99, 100
            /// and 101 for the last three fields.
            /// </summary>
            public const string CLEARING_MEMBER_ID = "2";
            public const string COMPANY_CODE = "3";
            public const string FULL_NAME = "4";
            public const string SHORT_NAME = "5";
            public const string OFFICE_ADDRESS = "6";
            public const string MAIL_ADDRESS = "7";
            public const string POST_CODE = "8";
            //银期信息
            public const string BANK_ID = "9"; //银行类型
            public const string BANK_ACCOUNT = "10"; //银行账号
            public const string ACCOUNT_NAME = "11"; //账户名称
            //法人信息
            public const string LEGAL_PERSON_NAME = "12";
            public const string LEGAL_PERSON_ENAME = "13";
            /// <summary>
            /// Certificate type and certificate number are separate keys, 14 and 15, which Convert
            /// copies into LegalCertificate and LegalPersonCertificateNo respectively.
            /// </summary>
            public const string LP_CERCERTIFICATE = "14";
            public const string LEGAL_PERSON_CERCERTIFICATE_NO = "15";
            public const string LEGAL_PERSON_MOBILE = "16";
            public const string LEGAL_PERSON_TELEPHONE = "17";
            public const string LEGAL_PERSON_MAIL = "18";
            public const string LEGAL_PERSON_QQ = "19";
            public const string LEGAL_PERSON_FAX = "20";
            //联系人信息
            public const string CONTACTOR = "21";
            /// <summary>
            /// CONTACT_BIRTHDAY, like LIENCE_TIME, CREATE_TIME and VALIDITY, is read as a date only
            /// when the row holds a value for it, which is why the matching properties are nullable
            /// DateTime values.
            /// </summary>
            public const string CONTACT_BIRTHDAY = "22";
            public const string CONTACT_TELEPHONE = "23";
            public const string CONTACT_MOBILE = "24";
            public const string CONTACT_FAXNO = "25";
            public const string CONTACT_EMAIL = "26";
            public const string CONTACT_ADDRESS = "27";
            public const string CONTACT_POST_CODE = "28";
            //其他信息
            public const string TAX_NO = "29";
            public const string LIENCE_TIME = "30";
            public const string REGISTERED_CAPITAL = "31";
            public const string BUSINESS_SCOPE = "32";
            /// <summary>
            /// MEMBER_LEVEL_ID is read with GetLong and no presence check, while REGION_ID just
            /// below is tested first and can end up null.
            /// </summary>
            public const string MEMBER_LEVEL_ID = "33";
            public const string REGION_ID = "34";
            public const string SERVANT = "35";
            public const string CREATE_TIME = "36";
            public const string VALIDITY = "37";
            public const string MARKET_FBROKET_ID = "38";
            public const string OTHER_FBROKER_ID = "39";
            public const string REMARK = "40";
            /// <summary>
            /// VALID is read with GetBool into a plain bool, so the record has no way to show that
            /// this flag was absent from the reply.
            /// </summary>
            public const string VALID = "41";
            public const string OPERATOR = "42";
            /// <summary>
            /// MEMBER_TYPE is also key 99 in the add and modify request classes, and OFFICE_NAME
            /// and BUSINESEELICENCE share the 100 and 101 keys of AddMemberInfoRequest, so these
            /// fields keep the same numbers on both sides.
            /// </summary>
            public const string MEMBER_TYPE = "99";
            public const string OFFICE_NAME = "100";
            public const string BUSINESEELICENCE = "101";
            //分组
            public const string GROUP_ID = "43";

            /// <summary>
            /// These three keys name nested groups in the reply row rather than single values, and
            /// Convert fetches each with GetGroup and walks its rows. The add and modify request
            /// classes put their client list under 44, while this reply uses 47 for it.
            /// </summary>
            public const string OPERATOR_LIST = "45";
            public const string EXTRA_LIST = "46";
            public const string CLIENTID_LIST = "47";

            /// <summary>
            /// Filled by Convert from key 1, or by ChartContert from the source record's MemberId.
            /// </summary>
            public String MemberId
            {
                get;
                private set;
            }

            public String ClearingMemberId
            {
                get;
                private set;
            }

            public String CompanyCode
            {
                get;
                private set;
            }

            public String FullName
            {
                get;
                private set;
            }

            public String ShortName
            {
                get;
                private set;
            }

            public String OfficeAddress
            {
                get;
                private set;
            }

            public String MailAddress
            {
                get;
                private set;
            }

            public String PostCode
            {
                get;
                private set;
            }

            /// <summary>
            /// A non-nullable long: Convert reads it with GetLong and no presence check, and
            /// ChartContert leaves it at 0 when the source BankName is null or empty.
            /// </summary>
            public long BankId
            {
                get;
                private set;
            }

            public String BankAccont
            {
                get;
                private set;
            }

            public String AccountName
            {
                get;
                private set;
            }

            public String LegalPersonName
            {
                get;
                private set;
            }

            public String LegalPersonEName
            {
                get;
                private set;
            }

            /// <summary>
            /// Holds the certificate type, not the number; ChartContert fills it from the source
            /// record's CertificateType.
            /// </summary>
            public String LegalCertificate
            {
                get;
                private set;
            }

            public String LegalPersonCertificateNo
            {
                get;
                private set;
            }

            /// <summary>
            /// The only phone field ChartContert fills, taking the source record's MobilePhone.
            /// </summary>
            public String LegalPersonMoible
            {
                get;
                private set;
            }

            public String LegalPersonTelephone
            {
                get;
                private set;
            }

            public String LegalPersonMail
            {
                get;
                private set;
            }

            public String LegalPersonQQ
            {
                get;
                private set;
            }

            public String LegalPersonFax
            {
                get;
                private set;
            }

            public String Contactor
            {
                get;
                private set;
            }

            /// <summary>
            /// Null when the reply row holds nothing under key 22; Convert tests the row indexer
            /// before it calls GetDate.
            /// </summary>
            public DateTime? ContactorBirthday
            {
                get;
                private set;
            }

            public String ContactorTelephone
            {
                get;
                private set;
            }

            public String ContactorMobile
            {
                get;
                private set;
            }

            public String ContactorFaxNo
            {
                get;
                private set;
            }

            public String ContactorEmail
            {
                get;
                private set;
            }

            public String ContactorAddress
            {
                get;
                private set;
            }

            public String ContactorPostCode
            {
                get;
                private set;
            }

            public String TaxNo
            {
                get;
                private set;
            }

            public DateTime? LienceTime
            {
                get;
                private set;
            }

            public String RegisteredCapital
            {
                get;
                private set;
            }

            public String BusinessScope
            {
                get;
                private set;
            }

            /// <summary>
            /// Non-nullable and read without a presence check; ChartContert always sets it to 1.
            /// </summary>
            public long MemberLevelId
            {
                get;
                private set;
            }

            /// <summary>
            /// Nullable because Convert tests key 34 for presence and stores null when it is
            /// missing.
            /// </summary>
            public long? RegionId
            {
                get;
                private set;
            }

            public String Servant
            {
                get;
                private set;
            }

            /// <summary>
            /// Null when absent from a reply; ChartContert stamps it with DateTime.Now, the local
            /// clock of the machine running the code.
            /// </summary>
            public DateTime? CreateTime
            {
                get;
                private set;
            }

            public DateTime? Validity
            {
                get;
                private set;
            }

            public String MarketFBrokerId
            {
                get;
                private set;
            }

            public String OtherFBrokerId
            {
                get;
                private set;
            }

            public String Remark
            {
                get;
                private set;
            }

            /// <summary>
            /// Comes straight from GetBool in Convert; ChartContert always sets it to false.
            /// </summary>
            public bool Valid
            {
                get;
                private set;
            }

            /// <summary>
            /// The single value under key 42, separate from the Operators list, which Convert
            /// builds from the group under key 45.
            /// </summary>
            public long? Operator
            {
                get;
                private set;
            }

            public long? GroupId
            {
                get;
                private set;
            }


            /// <summary>
            /// Convert always assigns a new list here, empty when the reply carries no operator
            /// group. ChartContert never assigns it, so a record built from a source record leaves
            /// it null.
            /// </summary>
            public List<OperatorList> Operators
            {
                get;
                private set;
            }

            /// <summary>
            /// Same rule as Operators: an empty list after Convert when the extra group is missing,
            /// and null after ChartContert.
            /// </summary>
            public List<ExtraList> Extras
            {
                get;
                private set;
            }

            /// <summary>
            /// Holds ClientIdList entries, one per row in the group under key 47; empty after
            /// Convert when that group is missing, null after ChartContert.
            /// </summary>
            public List<ClientIdList> ClientId
            {
                get;
                private set;
            }

            /// <summary>
            /// Read from key 99 as text; ChartContert always sets it to "1".
            /// </summary>
            public String MemberType
            {
                get;
                private set;
            }


            public String OfficeName
            {
                get;
                private set;
            }

            public String BusinessLicence
            {
                get;
                private set;
            }
                                            
            /// <summary>
            /// One operator entry from the group under OPERATOR_LIST. Its keys 1 to 3 are read from
            /// the group's own rows, so they do not clash with the outer MEMBER_ID,
            /// CLEARING_MEMBER_ID and COMPANY_CODE keys that share those numbers.
            /// </summary>
            public class OperatorList
            {
                public const string OPERATOR_ID = "1";

                public const string OPERATOR_NAME = "2";

                public const string OPERATOR_ALIAS = "3";

                /// <summary>
                /// Null when the operator row has no value under key 1; name and alias are read
                /// with GetString without such a test.
                /// </summary>
                public long? Id
                {
                    get;
                    internal set;
                }

                public String LoginName
                {
                    get;
                    internal set;
                }

                public String LoginAlias
                {
                    get;
                    internal set;
                }

            }

            /// <summary>
            /// One entry from the group under EXTRA_LIST. Convert reads only keys 3, 4 and 6; the
            /// request classes' ExtraList define just 3 and 4, so key 6 appears on the reply side
            /// only.
            /// </summary>
            public class ExtraList
            {
                public const string TITLE = "3";

                public const string CONTENT = "4";
                public const string OPERATOR_TIME = "6";

                public String Title
                {
                    get;
                    internal set;
                }

                public String Content
                {
                    get;
                    internal set;
                }

                /// <summary>
                /// Null when the extra row has nothing under key 6, using the same
                /// present-then-GetDate test as the outer date fields.
                /// </summary>
                public DateTime? OperateTime
                {
                    get;
                    internal set;
                }

            }

            /// <summary>
            /// One entry from the group under CLIENTID_LIST, holding a single string read from key
            /// 1 of each group row.
            /// </summary>
            public class ClientIdList
            {
                public const string CLIENTID = "1";

                public String ClientID
                {
                    get;
                    internal set;
                }



            }

            /// <summary>
            /// Only the first row of the reply is read, and any further rows are ignored. An empty
            /// reply gives null rather than an empty record, so callers must check for null.
            /// </summary>
            public Object Convert(Message message)
            {
                    // Testing here keeps the message[0] lookup below from running on a reply with
                    // no rows.
                    if (message.IsEmpty)
                    {
                        return null;
                    }


                    // Every scalar field and all three list groups come from this one row.
                    DataRow row = message[0];

                    // The result is a new instance, and Convert never writes to the instance it is
                    // called on, so one converter object can serve many replies.
                    QueryMemberByMemberIdResponse info = new QueryMemberByMemberIdResponse();
                    // Text fields go through GetString with no presence check; only the nullable
                    // fields further down test the indexer first.
                    info.MemberId = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.MEMBER_ID);
                    info.ClearingMemberId = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.CLEARING_MEMBER_ID);
                    info.CompanyCode = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.COMPANY_CODE);
                    info.FullName = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.FULL_NAME);
                    info.ShortName = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.SHORT_NAME);
                    info.OfficeAddress = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.OFFICE_ADDRESS);
                    info.MailAddress = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.MAIL_ADDRESS);
                    info.PostCode = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.POST_CODE);
                    // BankId and MemberLevelId use GetLong directly, so unlike RegionId, Operator
                    // and GroupId they get no null test before conversion.
                    info.BankId = row.GetLong(MemberTagInfo.QueryMemberByMemberIdResponse.BANK_ID);
                    info.BankAccont = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.BANK_ACCOUNT);
                    info.AccountName = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.ACCOUNT_NAME);
                    info.LegalPersonName = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.LEGAL_PERSON_NAME);
                    info.LegalPersonEName = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.LEGAL_PERSON_ENAME);
                    info.LegalCertificate = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.LP_CERCERTIFICATE);
                    info.LegalPersonCertificateNo = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.LEGAL_PERSON_CERCERTIFICATE_NO);
                    info.LegalPersonMoible = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.LEGAL_PERSON_MOBILE);
                    info.LegalPersonTelephone = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.LEGAL_PERSON_TELEPHONE);
                    info.LegalPersonMail = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.LEGAL_PERSON_MAIL);
                    info.LegalPersonQQ = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.LEGAL_PERSON_QQ);
                    info.LegalPersonFax = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.LEGAL_PERSON_FAX);
                    info.Contactor = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.CONTACTOR);
                    // Pattern for optional values: the row indexer is tested for null and, only
                    // when a value exists, GetDate converts it. For example, a row without key 22
                    // gives ContactorBirthday == null, while a row with a value under 22 gives
                    // whatever GetDate returns for it.
                    info.ContactorBirthday = row[MemberTagInfo.QueryMemberByMemberIdResponse.CONTACT_BIRTHDAY] == null ? (DateTime?)null : row.GetDate(MemberTagInfo.QueryMemberByMemberIdResponse.CONTACT_BIRTHDAY);
                    info.ContactorTelephone = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.CONTACT_TELEPHONE);
                    info.ContactorMobile = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.CONTACT_MOBILE);
                    info.ContactorFaxNo = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.CONTACT_FAXNO);
                    info.ContactorEmail = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.CONTACT_EMAIL);
                    info.ContactorAddress = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.CONTACT_ADDRESS);
                    info.ContactorPostCode = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.CONTACT_POST_CODE);
                    info.TaxNo = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.TAX_NO);
                    info.LienceTime = row[MemberTagInfo.QueryMemberByMemberIdResponse.LIENCE_TIME] == null ? (DateTime?)null : row.GetDate(MemberTagInfo.QueryMemberByMemberIdResponse.LIENCE_TIME);
                    info.RegisteredCapital = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.REGISTERED_CAPITAL);
                    info.BusinessScope = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.BUSINESS_SCOPE);
                    // BusinessLicence is filled from key 101 here, earlier than fields declared
                    // before it; the order has no effect because each line reads its own key.
                    info.BusinessLicence = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.BUSINESEELICENCE);
                    info.MemberLevelId = row.GetLong(MemberTagInfo.QueryMemberByMemberIdResponse.MEMBER_LEVEL_ID);
                    // Same optional pattern as the dates, with GetLong and a long? result;
                    // Operator and GroupId below follow it too.
                    info.RegionId = row[MemberTagInfo.QueryMemberByMemberIdResponse.REGION_ID] == null ? (long?)null : row.GetLong(MemberTagInfo.QueryMemberByMemberIdResponse.REGION_ID);
                    info.Servant = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.SERVANT);
                    info.CreateTime = row[MemberTagInfo.QueryMemberByMemberIdResponse.CREATE_TIME] == null ? (DateTime?)null : row.GetDate(MemberTagInfo.QueryMemberByMemberIdResponse.CREATE_TIME);
                    info.Validity = row[MemberTagInfo.QueryMemberByMemberIdResponse.VALIDITY] == null ? (DateTime?)null : row.GetDate(MemberTagInfo.QueryMemberByMemberIdResponse.VALIDITY);
                    info.MarketFBrokerId = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.MARKET_FBROKET_ID);
                    info.OtherFBrokerId = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.OTHER_FBROKER_ID);
                    info.Remark = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.REMARK);
                    // Read with GetBool and no null path, so whatever GetBool yields for this key
                    // becomes the flag.
                    info.Valid = row.GetBool(MemberTagInfo.QueryMemberByMemberIdResponse.VALID);
                    info.Operator = row[MemberTagInfo.QueryMemberByMemberIdResponse.OPERATOR] == null ? (long?)null : row.GetLong(MemberTagInfo.QueryMemberByMemberIdResponse.OPERATOR);
                    info.GroupId = row[MemberTagInfo.QueryMemberByMemberIdResponse.GROUP_ID] == null ? (long?)null : row.GetLong(MemberTagInfo.QueryMemberByMemberIdResponse.GROUP_ID);
                    // The three lists are created before any group is read, so each stays an empty
                    // list, not null, when its group is missing; the loops below only add to them.
                    info.Operators = new List<OperatorList>();
                    info.Extras = new List<ExtraList>();
                    info.ClientId = new List<ClientIdList>();
                    // MemberType and OfficeName come from keys 99 and 100 of the same outer row,
                    // read after the lists exist but before the groups are walked.
                    info.MemberType = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.MEMBER_TYPE);
                    info.OfficeName = row.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.OFFICE_NAME);


                    // GetGroup returns the nested rows stored under key 47; the null test means a
                    // reply without that group leaves ClientId empty.
                    DataGroup clientIds = row.GetGroup(MemberTagInfo.QueryMemberByMemberIdResponse.CLIENTID_LIST);
                    if (clientIds != null)
                    {
                        // Each group row becomes one entry, in row order. Key 1 here is the
                        // ClientIdList key, looked up in the group row and not in the outer row.
                        foreach (DataRow clientId in clientIds)
                        {
                            info.ClientId.Add(new ClientIdList()
                            {
                                ClientID = clientId.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.ClientIdList.CLIENTID)
                            });
                        }
                    }

                    // Operators come from the group under key 45. For each row, Id stays null when
                    // that row has no key 1, while name and alias are always read with GetString.
                    DataGroup operators = row.GetGroup(MemberTagInfo.QueryMemberByMemberIdResponse.OPERATOR_LIST);
                    if (operators != null)
                    {
                        foreach (DataRow op in operators)
                        {
                            info.Operators.Add(new OperatorList()
                            {
                                Id = op[MemberTagInfo.QueryMemberByMemberIdResponse.OperatorList.OPERATOR_ID] == null ? (long?)null : op.GetLong(MemberTagInfo.QueryMemberByMemberIdResponse.OperatorList.OPERATOR_ID),
                                LoginName = op.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.OperatorList.OPERATOR_NAME),
                                LoginAlias = op.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.OperatorList.OPERATOR_ALIAS)
                            });
                        }
                    }

                    // Extras come from the group under key 46; OperateTime uses the same
                    // present-then-GetDate test as the outer date fields.
                    DataGroup extras = row.GetGroup(MemberTagInfo.QueryMemberByMemberIdResponse.EXTRA_LIST);
                    if (extras != null)
                    {
                        foreach (DataRow extra in extras)
                        {
                            info.Extras.Add(new ExtraList() { 
                            Title =     extra.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.ExtraList.TITLE),
                            Content=extra.GetString(MemberTagInfo.QueryMemberByMemberIdResponse.ExtraList.CONTENT),
                            OperateTime =extra[MemberTagInfo.QueryMemberByMemberIdResponse.ExtraList.OPERATOR_TIME]==null?(DateTime?)null: extra.GetDate(MemberTagInfo.QueryMemberByMemberIdResponse.ExtraList.OPERATOR_TIME)
                            });
                        }
                    }

                    // Returned as object, so callers cast it back to
                    // QueryMemberByMemberIdResponse; a null return means the reply had no rows.
                    return info;
                }

            /// <summary>
            /// Builds a member record from a WChartMemberInfo instead of a reply message. It copies
            /// id, name, phone, bank account, remark and certificate data, and fixes level, type,
            /// validity and creation time. Every other property keeps its default: null for strings
            /// and nullable fields, including the three list properties.
            /// </summary>
            public QueryMemberByMemberIdResponse ChartContert(WChartMemberInfo chart)
            {
                QueryMemberByMemberIdResponse info = new QueryMemberByMemberIdResponse();

                info.MemberId = chart.MemberId;

                info.FullName = chart.FullName;
                // The source FullName goes into FullName, ShortName and AccountName alike, so all
                // three hold the same text after this call.
                info.ShortName = chart.FullName;
                info.AccountName = chart.FullName;
                info.LegalPersonMoible = chart.MobilePhone;
                info.BankAccont = chart.BankAccount;

                // BankName is parsed as a long into BankId. For example, BankName "12" gives
                // BankId 12, and null or "" skips the parse and leaves BankId at 0. Text that is
                // not a whole number makes long.Parse throw a FormatException, and a number
                // outside the long range throws an OverflowException; either one ends the method
                // with no record returned.
                if (!string.IsNullOrEmpty(chart.BankName))
                { 
                    info.BankId = long.Parse(chart.BankName);
                }
                info.Remark = chart.Remark;
                info.LegalCertificate = chart.CertificateType;
                info.LegalPersonCertificateNo = chart.CertificateNo;
                // Fixed values: level 1, type "1", not valid, and a creation time taken from the
                // local clock when the call is made.
                info.MemberLevelId = 1;
                info.MemberType = "1";
                info.Valid = false;
                info.CreateTime = DateTime.Now;
                return info;
            }

        }

        /// <summary>
        /// Turns a reply of any number of rows into a dictionary that maps the value under key 1 of
        /// each row to the value under key 2. An empty reply gives an empty dictionary, not null.
        /// </summary>
        public class QueryMemberTreeResponse : MessageConverter
        {
            /// <summary>
            /// Both keys are private, so other code reading this reply cannot refer to them by
            /// name.
            /// </summary>
            private const string START = "1";
            private const string END = "2";

            public Object Convert(Message message)
            {
                Dictionary<String, String> tree = new Dictionary<string, string>();
                // Every row of the reply is visited. There is no first-row limit and no empty
                // test, because an empty reply simply skips the loop.
                foreach (DataRow row in message)
                {
                    // Indexer assignment rather than Add: when two rows carry the same key-1
                    // value, the later row's value replaces the earlier one instead of throwing. A
                    // null key returned by GetString would make the indexer throw
                    // ArgumentNullException.
                    tree[row.GetString(START)] = row.GetString(END);
                }
                return tree;
            }
        }


        /// <summary>
        /// Converter for the add-member reply: it ignores the message and always returns null, so
        /// its result carries no data from the reply.
        /// </summary>
        public class AddMemberResponse : MessageConverter
        {
            public Object Convert(Message message)
            {
                return null;
            }
        }

        /// <summary>
        /// Converter for the modify-member reply: it writes the whole message to the debug log and
        /// always returns null.
        /// </summary>
        public class ModifyMemberInfoResponse : MessageConverter
        {
            /// <summary>
            /// Static, so every instance of this converter shares one logger.
            /// </summary>
            private static Logger logger = LoggerManager.GetLogger(typeof(ModifyMemberInfoResponse));

            public    Object Convert(Message message)
            {
                // message.ToString() runs before Debug is called, whatever level the logger is set
                // to, and a null message throws a NullReferenceException here.
                logger.Debug(message.ToString());

                return null;
            }
        }

        /// <summary>
        /// Key list only, with no Convert method and no MessageConverter base. Keys 1 to 4 describe
        /// the paged reply: total, position, page size and the list. The member keys reuse those
        /// same numbers, so they can only be read from rows inside the group under OBJECT_LIST, not
        /// from the outer row.
        /// </summary>
        public class QueryMemberResponse
        {
            //总结果数
            public const string TOTAL_SIZE = "1";
            //页数
            public const string START = "2";
            //每页记录数
            public const string LIMIT = "3";
            //成员列表
            public const string OBJECT_LIST = "4";

            //基本信息
            public const string MEMBER_ID = "1";
            public const string CLEARING_MEMBER_ID = "2";
            public const string COMPANY_CODE = "3";
            public const string FULL_NAME = "4";
            public const string SHORT_NAME = "5";
            public const string OFFICE_ADDRESS = "6";
            public const string MAIL_ADDRESS = "7";
            public const string POST_CODE = "8";
            //银期信息
            public const string BANK_ID = "9"; //银行类型
            public const string BANK_ACCOUNT = "10"; //银行账号
            public const string ACCOUNT_NAME = "11"; //账户名称
            //法人信息
            public const string LEGAL_PERSON_NAME = "12";
            public const string LEGAL_PERSON_ENAME = "13";
            public const string LP_CERCERTIFICATE = "14";
            public const string LEGAL_PERSON_CERCERTIFICATE_NO = "15";
            public const string LEGAL_PERSON_MOBILE = "16";
            public const string LEGAL_PERSON_TELEPHONE = "17";
            public const string LEGAL_PERSON_MAIL = "18";
            public const string LEGAL_PERSON_QQ = "19";
            public const string LEGAL_PERSON_FAX = "20";
            //联系人信息
            public const string CONTACTOR = "21";
            public const string CONTACT_BIRTHDAY = "22";
            public const string CONTACT_TELEPHONE = "23";
            public const string CONTACT_MOBILE = "24";
            public const string CONTACT_FAXNO = "25";
            public const string CONTACT_EMAIL = "26";
            public const string CONTACT_ADDRESS = "27";
            public const string CONTACT_POST_CODE = "28";
            //其他信息
            public const string TAX_NO = "29";
            public const string LIENCE_TIME = "30";
            public const string REGISTERED_CAPITAL = "31";
            public const string BUSINESS_SCOPE = "32";
            public const string MEMBER_LEVEL_ID = "33";
            public const string REGION_ID = "34";
            public const string SERVANT = "35";
            public const string CREATE_TIME = "36";
            public const string VALIDITY = "37";
            public const string MARKET_FBROKET_ID = "38";
            public const string OTHER_FBROKER_ID = "39";
            public const string REMARK = "40";
            public const string VALID = "41";
            public const string OPERATOR = "42";
            public const string GROUP_ID = "43";
            /// <summary>
            /// Keys 44 to 54 carry group, bank, level, region, market, broker and operator names
            /// and group ids. In the by-id reply, 45 to 47 are list groups instead, so the same
            /// number means different things in the two replies.
            /// </summary>
            public const string GROUP_NAME = "44";
            public const string BANK_NAME = "45";
            public const string LEVEL_NAME = "46";
            public const string REGION_NAME = "47";
            public const string MARKET_NAME = "48";
            public const string FBROKER_NAME = "49";
            public const string OPERATOR_NAME = "50";
            public const string BROKER_GROUP_ID = "51";
            public const string BROKER_GROUP_NAME = "52";
            public const string MARKET_GROUP_ID = "53";
            public const string MARKET_GROUP_NAME = "54";
            public const string OFFICE_NAME = "100";
            public const string BUSINESSLICENCE = "101";
            /// <summary>
            /// FROM_WHERE is 55 in reply rows; the member search request uses 15 for its FORM_WHERE
            /// key.
            /// </summary>
            public const string FROM_WHERE = "55";
            
        }

        /// <summary>
        /// Turns a reply into a dictionary from member id (key 1) to full name (key 2), one entry
        /// per row. A repeated id keeps the last row's name, and an empty reply gives an empty
        /// dictionary.
        /// </summary>
        public class QueryNameByIdResponse : MessageConverter
        {
            /// <summary>
            /// These values match QueryNameByIdRequest's MEMBER_ID and FULL_NAME keys.
            /// </summary>
            public const string MEMBER_ID = "1";
            public const string FULL_NAME = "2";

            public Object Convert(Message message)
            {
                Dictionary<String, String> tree = new Dictionary<string, string>();
                foreach (DataRow row in message)
                {
                    tree[row.GetString(MEMBER_ID)] = row.GetString(FULL_NAME);
                }
                return tree;
            }
        }

        #endregion

    /// <summary>
    /// Member field keys as a standalone static class. Keys 1 to 42 match the by-id reply, while 43
    /// to 50 hold the group id and display names as in QueryMemberResponse. No list-group keys are
    /// defined.
    /// </summary>
    public static class MemberInfo
    {
        //基本信息
        public const string MEMBER_ID = "1";
        public const string CLEARING_MEMBER_ID = "2";
        public const string COMPANY_CODE = "3";
        public const string FULL_NAME = "4";
        public const string SHORT_NAME = "5";
        public const string OFFICE_ADDRESS = "6";
        public const string MAIL_ADDRESS = "7";
        public const string POST_CODE = "8";
        //银期信息
        public const string BANK_ID = "9"; //银行类型
        public const string BANK_ACCOUNT = "10"; //银行账号
        public const string ACCOUNT_NAME = "11"; //账户名称
        //法人信息
        public const string LEGAL_PERSON_NAME = "12";
        public const string LEGAL_PERSON_ENAME = "13";
        public const string LP_CERCERTIFICATE = "14";
        public const string LEGAL_PERSON_CERCERTIFICATE_NO = "15";
        public const string LEGAL_PERSON_MOBILE = "16";
        public const string LEGAL_PERSON_TELEPHONE = "17";
        public const string LEGAL_PERSON_MAIL = "18";
        public const string LEGAL_PERSON_QQ = "19";
        public const string LEGAL_PERSON_FAX = "20";
        //联系人信息
        public const string CONTACTOR = "21";
        public const string CONTACT_BIRTHDAY = "22";
        public const string CONTACT_TELEPHONE = "23";
        public const string CONTACT_MOBILE = "24";
        public const string CONTACT_FAXNO = "25";
        public const string CONTACT_EMAIL = "26";
        public const string CONTACT_ADDRESS = "27";
        public const string CONTACT_POST_CODE = "28";
        //其他信息
        public const string TAX_NO = "29";
        public const string LIENCE_TIME = "30";
        public const string REGISTERED_CAPITAL = "31";
        public const string BUSINESS_SCOPE = "32";
        public const string MEMBER_LEVEL_ID = "33";
        public const string REGION_ID = "34";
        public const string SERVANT = "35";
        public const string CREATE_TIME = "36";
        public const string VALIDITY = "37";
        public const string MARKET_FBROKET_ID = "38";
        public const string OTHER_FBROKER_ID = "39";
        public const string REMARK = "40";
        public const string VALID = "41";
        public const string OPERATOR = "42";
        //分组
        public const string GROUP_ID = "43";
        public const string GROUP_NAME = "44";

        public const string BANK_NAME = "45";
        public const string LEVEL_NAME = "46";
        public const string REGION_NAME = "47";
        public const string MARKET_NAME = "48";
        public const string FBROKER_NAME = "49";
        public const string OPERATOR_NAME = "50";
    }

    /// <summary>
    /// Member search request. MESSAGE_TYPE is the code sent with the request, and no two request
    /// classes in this file share a code. The field keys 1 to 15 are numbered apart from the reply
    /// keys: for example, FULL_NAME is 3 here but 4 in reply rows.
    /// </summary>
    public static class QueryMemberRequest
    {
        //基本信息
        public const string MESSAGE_TYPE = "254";
        public const string MEMBER_ID = "1";
        public const string CLEARING_MEMBER_ID = "2";
        public const string FULL_NAME = "3";
        public const string SHORT_NAME = "4";
        public const string TAX_NO = "5";
        public const string BANK_ID = "6";
        public const string MEMBER_LEVEL_ID = "7";
        public const string VALID = "8";
        /// <summary>
        /// Keys 9 and 10 are list filters, while reply rows carry single ids under 38 and 39.
        /// </summary>
        public const string MARKET_FBROKET_LIST = "9";
        public const string OTHER_FBROKER_LIST = "10";
        public const string GROUP_ID = "11";
        public const string FBGROUP_ID = "12";//居间人分组查询条件
        //分页
        public const string CUR_POSITION = "13"; //当前在第几页，默认为1
        public const string PER_PAGE = "14"; //每页有几个记录，默认为10
        public const string FORM_WHERE = "15"; //需要关注的那个界面-- 经纪会员前台 StartPage
    }

    /// <summary>
    /// Carries only a message code and the member id under key 1.
    /// </summary>
    public static class QueryMemberByMemberIdRequest
    {
        public const string MESSAGE_TYPE = "252";
        public const string MEMBER_ID = "1";
    }

    /// <summary>
    /// Keys for a modify request. Shared fields keep the reply numbering (4 is FULL_NAME, 9 is
    /// BANK_ID, 99 is MEMBER_TYPE). Keys 2, 42, 100 and 101 are left out, and the client list goes
    /// under 44 rather than the reply's 47.
    /// </summary>
    public static class ModifyMemberInfoRequest
    {
        //基本信息
        public const string MESSAGE_TYPE = "255";
        public const string MEMBER_ID = "1";
        public const string COMPANY_CODE = "3";
        public const string FULL_NAME = "4";
        public const string SHORT_NAME = "5";
        public const string OFFICE_ADDRESS = "6";
        public const string MAIL_ADDRESS = "7";
        public const string POST_CODE = "8";
        //银期信息
        public const string BANK_ID = "9"; //银行类型
        public const string BANK_ACCOUNT = "10"; //银行账号
        public const string ACCOUNT_NAME = "11"; //账户名称
        //法人信息
        public const string LEGAL_PERSON_NAME = "12";
        public const string LEGAL_PERSON_ENAME = "13";
        public const string LP_CERCERTIFICATE = "14";
        public const string LEGAL_PERSON_CERCERTIFICATE_NO = "15";
        public const string LEGAL_PERSON_MOBILE = "16";
        public const string LEGAL_PERSON_TELEPHONE = "17";
        public const string LEGAL_PERSON_MAIL = "18";
        public const string LEGAL_PERSON_QQ = "19";
        public const string LEGAL_PERSON_FAX = "20";
        //联系人信息
        public const string CONTACTOR = "21";
        public const string CONTACT_BIRTHDAY = "22";
        public const string CONTACT_TELEPHONE = "23";
        public const string CONTACT_MOBILE = "24";
        public const string CONTACT_FAXNO = "25";
        public const string CONTACT_EMAIL = "26";
        public const string CONTACT_ADDRESS = "27";
        public const string CONTACT_POST_CODE = "28";
        //其他信息
        public const string TAX_NO = "29";
        public const string LIENCE_TIME = "30";
        public const string REGISTERED_CAPITAL = "31";
        public const string BUSINESS_SCOPE = "32";
        public const string MEMBER_LEVEL_ID = "33";
        public const string REGION_ID = "34";
        public const string SERVANT = "35";
        public const string CREATE_TIME = "36";
        public const string VALIDITY = "37";
        public const string MARKET_FBROKET_ID = "38";
        public const string OTHER_FBROKER_ID = "39";
        public const string REMARK = "40";
        public const string VALID = "41";
        public const string GROUP_ID = "43";
        public const string CLIENT_LIST = "44";
        public const string MEMBER_TYPE = "99";

        public const string OPERATOR_LIST = "45";
        public const string EXTRA_LIST = "46";
        /// <summary>
        /// Key sets for rows inside the list groups. A client, operator or extra row is keyed again
        /// from 1 or 3, independent of the outer request keys.
        /// </summary>
        public static class ClientList {
            public const string CLIENT_ID = "1";
        }
        public static class OperatorList
        {
            public const string OPERATOR_ID = "1";
        }
        /// <summary>
        /// Extra rows in this request carry only title and content under 3 and 4; reply extra rows
        /// add an operation time under 6.
        /// </summary>
        public static class ExtraList
        {
            public const string TITLE = "3";
            public const string CONTENT = "4";
        }
       
    }

    /// <summary>
    /// Keys for an add request, laid out like the modify request but with S_MEMBER_ID under 2,
    /// office name and licence under 100 and 101, and SEQ under 47.
    /// </summary>
    public static class AddMemberInfoRequest
    {
        //基本信息
        public const string MESSAGE_TYPE = "251";
        public const string MEMBER_ID = "1";
        public const string S_MEMBER_ID = "2";
        public const string COMPANY_CODE = "3";
        public const string FULL_NAME = "4";
        public const string SHORT_NAME = "5";
        public const string OFFICE_ADDRESS = "6";
        public const string MAIL_ADDRESS = "7";
        public const string POST_CODE = "8";
        //银期信息
        public const string BANK_ID = "9"; //银行类型
        public const string BANK_ACCOUNT = "10"; //银行账号
        public const string ACCOUNT_NAME = "11"; //账户名称
        //法人信息
        public const string LEGAL_PERSON_NAME = "12";
        public const string LEGAL_PERSON_ENAME = "13";
        public const string LP_CERCERTIFICATE = "14";
        public const string LEGAL_PERSON_CERCERTIFICATE_NO = "15";
        public const string LEGAL_PERSON_MOBILE = "16";
        public const string LEGAL_PERSON_TELEPHONE = "17";
        public const string LEGAL_PERSON_MAIL = "18";
        public const string LEGAL_PERSON_QQ = "19";
        public const string LEGAL_PERSON_FAX = "20";
        //联系人信息
        public const string CONTACTOR = "21";
        public const string CONTACT_BIRTHDAY = "22";
        public const string CONTACT_TELEPHONE = "23";
        public const string CONTACT_MOBILE = "24";
        public const string CONTACT_FAXNO = "25";
        public const string CONTACT_EMAIL = "26";
        public const string CONTACT_ADDRESS = "27";
        public const string CONTACT_POST_CODE = "28";
        //其他信息
        public const string TAX_NO = "29";
        public const string LIENCE_TIME = "30";
        public const string REGISTERED_CAPITAL = "31";
        public const string BUSINESS_SCOPE = "32";
        public const string MEMBER_LEVEL_ID = "33";
        public const string REGION_ID = "34";
        public const string SERVANT = "35";
        public const string CREATE_TIME = "36";
        public const string VALIDITY = "37";
        public const string MARKET_FBROKET_ID = "38";
        public const string OTHER_FBROKER_ID = "39";
        public const string REMARK = "40";
        public const string VALID = "41";
        public const string GROUP_ID = "43";
        public const string CLIENT_LIST = "44";
        public const string MEMBER_TYPE = "99";
        public const string MEMBER_OFFICENAME = "100";
        public const string BUSINESSLICENCE = "101";
        /// <summary>
        /// Key 47 is SEQ here, while the by-id reply uses 47 for its client-id group; they belong
        /// to different messages, so the numbers do not collide.
        /// </summary>
        public const string SEQ = "47";//编号    仅服务器内部使用，在配置文件中定义
    

        public const string OPERATOR_LIST = "45";
        public const string EXTRA_LIST = "46";

        public static class ClientList {
            public const string CLIENT_ID = "1";
        }
        public static class OperatorList
        { 
            public const string OPERATOR_ID = "1";
        }

        public static class ExtraList
        {
            public const string TITLE = "3";
            public const string CONTENT = "4";
        }
    }

    /// <summary>
    /// Fee-rate query. The rate fields 1 to 9 double as filters, and page position and size go
    /// under 11 and 12, leaving 10 unused. Key 10 is the error-code key in the add, edit and delete
    /// rate replies.
    /// </summary>
    public static class QueryRateRequest
    {
        //消息类型
        public const string MESSAGE_TAG = "304";
        public const string ID = "1";  //手续费Id
        public const string NAME = "2";  //方案名称
        public const string ITEM_ID = "3"; //品种Id
        public const string BUY = "4"; //买百分比
        public const string BUY_RATE = "5"; //买金额
        public const string SELL = "6"; //卖百分比
        public const string SELL_RATE = "7"; //卖金额
        public const string VALUE = "8"; //单笔名义
        public const string UNIT = "9"; //保底单位：N(元) or Q(手)
        //分页查询
        public const string CUR_POSITION = "11"; //当前在第几页，默认为1
        public const string PER_PAGE = "12"; //每页有几个记录，默认为10
    }
    /// <summary>
    /// Paged reply. Keys 1 to 4 belong to the outer row, with RATE_LIST naming the group, and keys
    /// 1 to 9 are read from each row in that group, so a number means a different field depending
    /// on which row is being read.
    /// </summary>
    public static class QueryRateResponse
    {
        //回复
        public const string TOTAL_NUM = "1"; //结果总数
        public const string CUR_POSITION = "2"; //当前在第几页，默认为1
        public const string PER_PAGE = "3"; //每页有几个记录，默认为10
        public const string RATE_LIST = "4";

        public const string ID = "1";  //手续费Id
        public const string NAME = "2";  //方案名称
        public const string ITEM_ID = "3"; //品种Id
        public const string BUY = "4"; //买百分比
        public const string BUY_RATE = "5"; //买金额
        public const string SELL = "6"; //卖百分比
        public const string SELL_RATE = "7"; //卖金额
        public const string VALUE = "8"; //单笔名义
        public const string UNIT = "9"; //保底单位：N(元) or Q(手)
    }

    /// <summary>
    /// Uses the same rate keys as the query, but defines no key 1 for a rate id; it also carries
    /// the paging keys 11 and 12.
    /// </summary>
    public static class AddRateRequest
    {
        //消息类型
        public const string MESSAGE_TAG = "301";
        public const string NAME = "2"; //方案名称
        public const string ITEM_ID = "3"; //品种Id
        public const string BUY = "4"; //买百分比
        public const string BUY_RATE = "5"; //买金额
        public const string SELL = "6"; //卖百分比
        public const string SELL_RATE = "7"; //卖金额
        public const string VALUE = "8"; //单笔名义
        public const string UNIT = "9"; //保底单位：N(元) or Q(手)
        //分页查询
        public const string CUR_POSITION = "11"; //当前在第几页，默认为1
        public const string PER_PAGE = "12"; //每页有几个记录，默认为10
    }
    /// <summary>
    /// Reply keys: an id under 1, name and item under 2 and 3, and an error code under 10.
    /// </summary>
    public static class AddRateResponse
    {
        //回复
        public const string ID = "1"; //手续费Id
        public const string NAME = "2"; //方案名称
        public const string ITEM_ID = "3"; //品种Id
        public const string ERROR_CODE = "10"; //错误码
    }

    /// <summary>
    /// Edit request with the full rate key set 1 to 9, key 1 holding the id of the rate to change.
    /// </summary>
    public static class EditRateRequest
    {
        //消息类型
        public const string MESSAGE_TAG = "302";
        public const string ID = "1";  //手续费Id
        public const string NAME = "2"; //方案名称
        public const string ITEM_ID = "3"; //品种Id
        public const string BUY = "4"; //买百分比
        public const string BUY_RATE = "5"; //买金额
        public const string SELL = "6"; //卖百分比
        public const string SELL_RATE = "7"; //卖金额
        public const string VALUE = "8"; //单笔名义
        public const string UNIT = "9"; //保底单位：N(元) or Q(手)
    }
    /// <summary>
    /// Only the id and the error code under 10.
    /// </summary>
    public static class EditRateResponse
    {
        //回复
        public const string ID = "1"; //手续费Id
        public const string ERROR_CODE = "10"; //错误码
    }

    /// <summary>
    /// Delete needs only the id under key 1.
    /// </summary>
    public static class DeleteRateRequest
    {
        //消息类型
        public const string MESSAGE_TAG = "303";
        public const string ID = "1"; //手续费Id
    }
    /// <summary>
    /// Same error-code key 10 as the add and edit replies.
    /// </summary>
    public static class DeleteRateResponse
    {
        //回复
        public const string ID = "1";  //手续费Id
        public const string ERROR_CODE = "10"; //错误码
    }

    /// <summary>
    /// Only two request keys: LIMIT under 1 and MEMBER_ID under 2.
    /// </summary>
    public static class QueryMemberTreeRequest
    {
        public const string MESSAGE_TYPE = "257";
        public const string LIMIT = "1";
        public const string MEMBER_ID = "2";
    }

    /// <summary>
    /// Name lookup request whose MEMBER_ID and FULL_NAME values equal the keys
    /// QueryNameByIdResponse reads from reply rows.
    /// </summary>
    public static class QueryNameByIdRequest
        {
            public const string MESSAGE_TYPE = "256";
            public const string MEMBER_ID = "1"; 
            public const string FULL_NAME = "2";
        }
    /// <summary>
    /// Member group add request with name and remark under 2 and 3 and no key 1;
    /// AddMemberGroupResponse defines only key 1, for an id.
    /// </summary>
    public static class AddMemberGroupRequest
    {
        public const string MESSAGE_TAG = "261";
        public const string NAME = "2";
        public const string REMARK = "3";
    }
    
    public static class AddMemberGroupResponse 
    {
        public const string ID = "1";
    }

    /// <summary>
    /// Member group query, edit and query-reply classes share the same three keys: id 1, name 2,
    /// remark 3.
    /// </summary>
    public static class QueryMemberGroupRequest
    {
        public const string MESSAGE_TAG = "262";
        public const string ID = "1";
        public const string NAME = "2";
        public const string REMARK = "3";
    }

    public static class QueryMemberGroupResponse
    {
        public const string ID = "1";
        public const string NAME = "2";
        public const string REMARK = "3";
    }

    public static class EditMemberGroupRequest 
    {
        public const string MESSAGE_TAG = "263";
        public const string ID = "1";
        public const string NAME = "2";
        public const string REMARK = "3";
    }

    /// <summary>
    /// Delete takes the group id under 1; its reply adds ERRORCODE under 2.
    /// </summary>
    public static class DeleteMemberGroupRequest 
    {
        public const string MESSAGE_TAG = "264";
        public const string ID = "1";
    }
    public static class DeleteMemberGroupResponse 
    {
        public const string ID = "1";
        public const string ERRORCODE = "2";
    }

    /// <summary>
    /// Bind request keys group id 1 and member id 2; the bind reply echoes both and adds ERRORCODE
    /// under 3.
    /// </summary>
    public static class BindMemberGroupRequest
    {
        public const string MESSAGE_TAG = "265";
        public const string GROUP_ID = "1";
        public const string MEMBER_ID = "2";
    }

    public static class BindMemberGroupResponse
    {
        public const string GROUP_ID = "1";
        public const string MEMBER_ID = "2";
        public const string ERRORCODE = "3";
    }

    /// <summary>
    /// Group membership query: group id and type under 1 and 2, paging under 3 and 4, and member id
    /// and name filters under 5 and 6.
    /// </summary>
    public static class GroupMemberRequest
    {
        public const string MESSAGE_TAG = "266";
        public const string GROUP_ID = "1";
        public const string TYPE = "2";
        //分页
        public const string CUR_POSITION = "3"; //当前在第几页，默认为1
        public const string PER_PAGE = "4"; //每页有几个记录，默认为10
        public const string MEMBER_ID = "5";
        public const string MEMBER_NAME = "6";
    }

    /// <summary>
    /// Reply with two paged lists in one row. Keys 1 to 4 give total, position, page size and the
    /// group for the IN list, and keys 5 to 8 give the same four items for the OUT list.
    /// </summary>
    public static class GroupMemberResponse
    {
        //分页
        public const string INTOTAL_NUM = "1"; //结果总数
        public const string INCUR_POSITION = "2"; //当前在第几页，默认为1
        public const string INPER_PAGE = "3"; //每页有几个记录，默认为10
        public const string IN_GROUPMEMBER = "4";
        public const string OUTTOTAL_NUM = "5"; //结果总数
        public const string OUTCUR_POSITION = "6"; //当前在第几页，默认为1
        public const string OUTPER_PAGE = "7"; //每页有几个记录，默认为10
        public const string OUT_GROUPMEMBER = "8";
    }

    /// <summary>
    /// Unbind uses the same keys as bind, and its reply likewise adds ERRORCODE under 3.
    /// </summary>
    public static class UnMemberGroupRequest
    {
        public const string MESSAGE_TAG = "267";
        public const string GROUP_ID = "1";
        public const string MEMBER_ID = "2";
    }
    
    public static class UnMemberGroupResponse
    {
        public const string GROUP_ID = "1";
        public const string MEMBER_ID = "2";
        public const string ERRORCODE = "3";
    }

    /// <summary>
    /// The privilege query, bind and unbind requests and the query reply all use keys 1 to 5 for
    /// group, privilege id, type, exchange and reference id; only the message codes differ.
    /// </summary>
    public static class PrivilegeQueryRequest
    {
        public const string MESSAGE_TAG = "273";
        public const string GROUP_ID = "1";
        public const string PROVILEGE_ID = "2";
        public const string TYPE = "3";
        public const string EXCHANGE_ID = "4";
        public const string REF_ID = "5";
    }

    public static class PrivilegeQueryResponse
    {
        public const string GROUP_ID = "1";
        public const string PROVILEGE_ID = "2";
        public const string TYPE = "3";
        public const string EXCHANGE_ID = "4";
        public const string REF_ID = "5";
    }

    public static class BindPrivilegeRequest
    {
        public const string MESSAGE_TAG = "271";
        public const string GROUP_ID = "1";
        public const string PROVILEGE_ID = "2";
        public const string TYPE = "3";
        public const string EXCHANGE_ID = "4";
        public const string REF_ID = "5";
    }

    public static class UnBindPrivilegeRequest
    {
        public const string MESSAGE_TAG = "272";
        public const string GROUP_ID = "1";
        public const string PROVILEGE_ID = "2";
        public const string TYPE = "3";
        public const string EXCHANGE_ID = "4";
        public const string REF_ID = "5";
    }

    /// <summary>
    /// Same layout as the group membership query, with MARKET_ID in place of the group id under key
    /// 1.
    /// </summary>
    public static class QueryMarketMemberRequest
    {
        public const string MESSAGE_TAG = "288";
        public const string MARKET_ID = "1";
        public const string TYPE = "2";
        //分页
        public const string CUR_POSITION = "3"; //当前在第几页，默认为1
        public const string PER_PAGE = "4"; //每页有几个记录，默认为10
        public const string MEMBER_ID = "5";
        public const string MEMBER_NAME = "6";
    }

    /// <summary>
    /// Two paged lists in one row: keys 1 to 4 with IN_MEMBER_LIST, and keys 5 to 8 with
    /// OUT_MEMBER_LIST.
    /// </summary>
    public static class QueryMarketMemberResponse
    {
        public const string TOTAL_SIZE1 = "1"; //结果总数
        public const string START1 = "2"; //当前在第几页，默认为1
        public const string LIMIT1 = "3"; //每页有几个记录，默认为10
        public const string IN_MEMBER_LIST = "4";
        public const string TOTAL_SIZE2 = "5"; //结果总数
        public const string START2 = "6"; //当前在第几页，默认为1
        public const string LIMIT2 = "7"; //每页有几个记录，默认为10
        public const string OUT_MEMBER_LIST = "8";
    }

    /// <summary>
    /// OPERATE_TYPE under 4 exists only in the request; the reply puts ERRORCODE under 4 instead.
    /// </summary>
    public static class BindUnMemberRequest
    {
        public const string MESSAGE_TAG = "289";
        public const string ID = "1";
        public const string TYPE = "2";
        public const string MEMBER_ID = "3";
        public const string OPERATE_TYPE = "4";
    }

    public static class BindUnMemberResponse
    {
        public const string ID = "1";
        public const string TYPE = "2";
        public const string MEMBER_ID = "3";
        public const string ERRORCODE = "4";
    }

    /// <summary>
    /// The rake-ratio add, delete and query requests and the query reply share keys 1 to 11 for the
    /// same fields. The query request names key 11 CHILD_BROKER where the others call it
    /// CHILD_FBROKERRATE_ID.
    /// </summary>
    public static class AddFbrokerRakeRatioRequest
    {
        public const string MESSAGE_TAG = "284";
        public const string FBROKERRATE_ID = "1";
        public const string TYPE = "2";
        public const string EXCHANGE_ID = "3";
        public const string REF_ID = "4";
        public const string BUY = "5";
        public const string BUY_RATE = "6";
        public const string SELL = "7";
        public const string SELL_RATE = "8";
        public const string VALUE = "9";
        public const string UNIT = "10";
        public const string CHILD_FBROKERRATE_ID = "11";
    }

    public static class DeleteFbrokerRakeRatioRequest
    {
        public const string MESSAGE_TAG = "285";
        public const string FBROKERRATE_ID = "1";
        public const string TYPE = "2";
        public const string EXCHANGE_ID = "3";
        public const string REF_ID = "4";
        public const string BUY = "5";
        public const string BUY_RATE = "6";
        public const string SELL = "7";
        public const string SELL_RATE = "8";
        public const string VALUE = "9";
        public const string UNIT = "10";
        public const string CHILD_FBROKERRATE_ID = "11";
    }

    public static class QueryFbrokerRakeRatioRequest
    {
        public const string MESSAGE_TAG = "286";
        public const string FBROKERRATE_ID = "1";
        public const string TYPE = "2";
        public const string EXCHANGE_ID = "3";
        public const string REF_ID = "4";
        public const string BUY = "5";
        public const string BUY_RATE = "6";
        public const string SELL = "7";
        public const string SELL_RATE = "8";
        public const string VALUE = "9";
        public const string UNIT = "10";
        public const string CHILD_BROKER = "11";
    }

    public static class QueryFbrokerRakeRatioResponse
    {
        public const string FBROKERRATE_ID = "1";
        public const string TYPE = "2";
        public const string EXCHANGE_ID = "3";
        public const string REF_ID = "4";
        public const string BUY = "5";
        public const string BUY_RATE = "6";
        public const string SELL = "7";
        public const string SELL_RATE = "8";
        public const string VALUE = "9";
        public const string UNIT = "10";
        public const string CHILD_FBROKERRATE_ID = "11";
    }

    /// <summary>
    /// Same paging and member-filter layout as the group and market membership queries, with
    /// FBROKERRATE_ID under key 1.
    /// </summary>
    public static class QueryFbrokerMemberRequest
    {
        public const string MESSAGE_TAG = "287";
        public const string FBROKERRATE_ID = "1";
        public const string TYPE = "2";
        //分页
        public const string CUR_POSITION = "3"; //当前在第几页，默认为1
        public const string PER_PAGE = "4"; //每页有几个记录，默认为10
        public const string MEMBER_ID = "5";
        public const string MEMBER_NAME = "6";
    }

    /// <summary>
    /// Reply with three paged sections in one row, keys 1 to 4, 5 to 8 and 9 to 12, each holding
    /// total, position, page size and then a list key.
    /// </summary>
    public static class QueryFbrokerMemberResponse
    {
        public const string TOTAL_SIZE1 = "1"; //结果总数
        public const string START1 = "2"; //当前在第几页，默认为1
        public const string LIMIT1 = "3"; //每页有几个记录，默认为10

        public const string MEMBER_LIST = "4";
        public const string TOTAL_SIZE2 = "5"; //结果总数
        public const string START2 = "6"; //当前在第几页，默认为1
        public const string LIMIT2 = "7"; //每页有几个记录，默认为10
        public const string IN_LIST = "8";

        public const string TOTAL_SIZE3 = "9"; //结果总数
        public const string START3 = "10"; //当前在第几页，默认为1
        public const string LIMIT3 = "11"; //每页有几个记录，默认为10
        public const string NOT_MEMBER_LIST = "12";
    }

    /// <summary>
    /// Add-or-edit request. REQUEST_TYPE takes key 1, which shifts every other field up by one
    /// compared with QueryFBrokerRequest; for example, NAME is 3 here and 2 there.
    /// </summary>
    public static class AddEditRequest
    {       
        public const string MESSAGE_TAG = "281";
        public const string REQUEST_TYPE = "1";
        public const string FBROKER_ID = "2";
        public const string NAME = "3";
        public const string TYPE = "4";
        public const string PHONE = "5";
        public const string EMAIL = "6";
        public const string QQ = "7";
        public const string MEMBER_ID = "8";
        public const string P_FBROKER_ID = "9";
        public const string OPERATOR_ID = "10";
        public const string STATUS = "11";
    }

    /// <summary>
    /// Paged query with the same filter keys 1 to 10 as QueryFBrokerRequest, plus START and LIMIT
    /// under 11 and 12.
    /// </summary>
    public static class QueryFBrokerPagessRequest
    {
        public const string MESSAGE_TAG = "282";
        public const string FBROKER_ID = "1";
        public const string NAME = "2";
        public const string TYPE = "3";
        public const string PHONE = "4";
        public const string EMAIL = "5";
        public const string QQ = "6";
        public const string MEMBER_ID = "7";
        public const string P_FBROKER_ID = "8";
        public const string OPERATOR_ID = "9";
        public const string STATUS = "10";
        public const string START = "11";//一次查询开始位
        public const string LIMIT = "12";//一次查询条目数
    }

    /// <summary>
    /// Paged reply: keys 1 to 4 are read from the outer row and keys 1 to 11 from each row in the
    /// OBJECT_LIST group. In reply rows key 8 is P_MEMBER_ID, where the request classes name key 8
    /// P_FBROKER_ID.
    /// </summary>
    public static class QueryFBrokerPagesResponse
    {
        public const string TOTAL_SIZE = "1";
        public const string START = "2";
        public const string LIMIT = "3";
        public const string OBJECT_LIST = "4";
        public const string FBROKER_ID = "1";
        public const string NAME = "2";
        public const string TYPE = "3";
        public const string PHONE = "4";
        public const string EMAIL = "5";
        public const string QQ = "6";
        public const string MEMBER_ID = "7";
        public const string P_MEMBER_ID = "8";
        public const string OPERATOR_ID = "9";
        public const string STATUS = "10";
        public const string MEMBER_NAME = "11";
    }

    /// <summary>
    /// Single-record query with the same ten filter keys as the paged query, but no START or LIMIT.
    /// </summary>
    public static class QueryFBrokerRequest
    {
        public const string MESSAGE_TAG = "283";
        public const string FBROKER_ID = "1";
        public const string NAME = "2";
        public const string TYPE = "3";
        public const string PHONE = "4";
        public const string EMAIL = "5";
        public const string QQ = "6";
        public const string MEMBER_ID = "7";
        public const string P_FBROKER_ID = "8";
        public const string OPERATOR_ID = "9";
        public const string STATUS = "10";
    }

    /// <summary>
    /// Reply rows use the same keys as the paged reply's inner rows, MEMBER_NAME under 11 included.
    /// </summary>
    public static class QueryFBrokerResponse
    {
        public const string FBROKER_ID = "1";
        public const string NAME = "2";
        public const string TYPE = "3";
        public const string PHONE = "4";
        public const string EMAIL = "5";
        public const string QQ = "6";
        public const string MEMBER_ID = "7";
        public const string P_MEMBER_ID = "8";
        public const string OPERATOR_ID = "9";
        public const string STATUS = "10";
        public const string MEMBER_NAME = "11";
    }

    /// <summary>
    /// Only a message code is defined, so the request has no keyed fields.
    /// </summary>
    public static class QueryMarketTreeViewRequest
    {
        public const string MESSAGE_TAG = "325";
    }

    /// <summary>
    /// Each reply row carries the node id, name, parent id, node type, parent type and a root flag
    /// under keys 1 to 6.
    /// </summary>
    public static class QueryMarketTreeViewResponse
    {
        public const string ID = "1";
        public const string NAME = "2";
        public const string PARENT_ID = "3";
        public const string NODE_TYPE = "4";
        public const string PARENT_TYPE = "5";
        public const string IS_ROOT = "6";
    }

    /// <summary>
    /// Name lookup by id and type under 1 and 2; the reply defines a single NAME key under 1.
    /// </summary>
    public static class QueryMarketBrokerNameRequest
    {
        public const string MESSAGE_TAG = "324";
        public const string ID = "1";
        public const string TYPE = "2";
    }

    public static class QueryMarketBrokerNameResponse
    {
        public const string NAME = "1";
    }

    /// <summary>
    /// Strategy query: id, name, type and reference id under 1 to 4, and paging under 6 and 7. Key
    /// 5 stays free here and is the ERROR_CODE key in the strategy add, edit and delete replies.
    /// </summary>
    public static class QueryStrategyRequest
    {
        public const string MESSAGE_TAG = "314";
        public const string ID = "1";  //手续费Id
        public const string NAME = "2"; //方案名称
        public const string TYPE = "3"; //类型
        public const string REF_ID = "4"; //关联ID(交易所为空，品种为Itemid，总费率为ExchangeID)
        //分页部分
        public const string CUR_POSITION = "6"; //从第几页开始查询
        public const string PER_PAGE = "7"; //每页记录数
    }

    /// <summary>
    /// Paged reply whose outer keys 1 to 4 overlap the row keys 1 to 4 read from the STRATEGY_LIST
    /// group rows.
    /// </summary>
    public static class QueryStrategyResponse
    {
        //回复
        public const string TOTAL_NUM = "1"; //结果总数
        public const string CUR_POSITION = "2"; //当前在第几页，默认为1
        public const string PER_PAGE = "3"; //每页有几个记录，默认为10
        public const string STRATEGY_LIST = "4"; //结果报
        public const string ID = "1";  //手续费Id
        public const string NAME = "2"; //方案名称
        public const string TYPE = "3"; //类型
        public const string REF_ID = "4"; //关联ID(交易所为空，品种为Itemid，总费率为ExchangeID)
    }

    /// <summary>
    /// Add request with keys 2 to 4 and no key 1 for an id; the add reply returns an id under 1 and
    /// an error code under 5.
    /// </summary>
    public static class AddStrategyRequest
    {
        public const string MESSAGE_TAG = "311";
        public const string NAME = "2"; //方案名称
        public const string TYPE = "3"; //类型
        public const string REF_ID = "4"; //关联ID(交易所为空，品种为Itemid，总费率为ExchangeID)
    }

    public static class AddStrategyResponse
    {
        //回复
        public const string ID = "1";  //手续费Id
        public const string NAME = "2"; //方案名称
        public const string TYPE = "3"; //类型
        public const string REF_ID = "4"; //关联ID(交易所为空，品种为Itemid，总费率为ExchangeID)
        public const string ERROR_CODE = "5"; //错误码
    }

    /// <summary>
    /// Edit uses keys 1 to 4, and its reply keeps only the id and the error code under 5.
    /// </summary>
    public static class EditStrategyRequest
    {
        public const string MESSAGE_TAG = "312";
        public const string ID = "1";  //手续费Id
        public const string NAME = "2"; //方案名称
        public const string TYPE = "3"; //类型
        public const string REF_ID = "4"; //关联ID(交易所为空，品种为Itemid，总费率为ExchangeID)
    }

    public static class EditStrategyResponse
    {
        //回复
        public const string ID = "1";  //手续费Id
        public const string ERROR_CODE = "5"; //错误码
    }

    /// <summary>
    /// Delete needs only the id under key 1; its reply adds the error code under 5.
    /// </summary>
    public static class DeleteStrategyRequest
    {
        public const string MESSAGE_TAG = "313";
        public const string ID = "1";  //手续费Id
    }

    public static class DeleteStrategyResponse
    {
        //回复
        public const string ID = "1";
        public const string ERROR_CODE = "5"; //错误码
    }

    /// <summary>
    /// Strategy-rate query: strategy id under 1 and paging under 6 and 7, the same paging keys as
    /// the strategy query.
    /// </summary>
    public static class QueryStrategyRateRequest
    {
        public const string MESSAGE_TAG = "315";
        public const string ID = "1";  //手续费Id
        //分页部分
        public const string CUR_POSITION = "6"; //从第几页开始查询
        public const string PER_PAGE = "7"; //每页记录数
    }

    /// <summary>
    /// Outer keys 1 to 4 with RATE_LIST as the group; the group rows use the same nine keys as
    /// QueryRateResponse's rate rows.
    /// </summary>
    public static class QueryStrategyRateResponse
    {
        //回复
        public const string TOTAL_NUM = "1"; //结果总数
        public const string CUR_POSITION = "2"; //当前在第几页，默认为1
        public const string PER_PAGE = "3"; //每页有几个记录，默认为10
        public const string RATE_LIST = "4"; //分组报

        public const string ID = "1";  //手续费Id
        public const string NAME = "2"; //方案名称
        public const string ITEM_ID = "3"; //品种ID
        public const string BUY = "4"; //买百分比
        public const string BUY_RATE = "5"; //买金额
        public const string SELL = "6"; //卖百分比
        public const string SELL_RATE = "7"; //卖金额
        public const string VALUE = "8"; //单笔名义
        public const string UNIT = "9"; //保底单位：N(元) or Q(手)
    }

    /// <summary>
    /// The group strategy add, delete and query requests and the query reply share keys 1 to 5;
    /// only the query request adds GROUP_TYPE under 6.
    /// </summary>
    public static class AddGroupStrategyRequest
    {
        public const string MESSAGE_TAG = "321";
        public const string ID = "1";	//分组ID
        public const string PROVILEGE_ID = "2";	//方案ID
        public const string TYPE = "3";	//方案类型
        public const string EXCHANGE_ID = "4";	//交易所ID
        public const string REF_ID = "5";	//关联ID
    }

    public static class DeleteGroupStrategyRequest
    {
        public const string MESSAGE_TAG = "322";
        public const string ID = "1";	//分组ID
        public const string PROVILEGE_ID = "2";	//方案ID
        public const string TYPE = "3";	//方案类型
        public const string EXCHANGE_ID = "4";	//交易所ID
        public const string REF_ID = "5";	//关联ID
    }

    public static class QueryGroupStrategyRequest
    {
        public const string MESSAGE_TAG = "323";
        public const string ID = "1";	//分组ID
        public const string PROVILEGE_ID = "2";	//方案ID
        public const string TYPE = "3";	//方案类型
        public const string EXCHANGE_ID = "4";	//交易所ID
        public const string REF_ID = "5";	//关联ID
        public const string GROUP_TYPE = "6"; //分组类型
    }

    public static class QueryGroupStrategyResponse
    {
        public const string ID = "1";	//分组ID
        public const string PROVILEGE_ID = "2";	//方案ID
        public const string TYPE = "3";	//方案类型
        public const string EXCHANGE_ID = "4";	//交易所ID
        public const string REF_ID = "5";	//关联ID
    }

    /// <summary>
    /// Add request with name, type and remark under 2 to 4 and no key 1; the add reply defines only
    /// the id under 1.
    /// </summary>
    public static class AddBrokerGroupRequest
    {
        //请求
        public const string MESSAGE_TAG = "291";
        public const string NAME = "2";
        public const string TYPE = "3";
        public const string REMARK = "4";
    }

    public static class AddBrokerGroupResponse
    {
        //回复
        public const string ID = "1";
    }

    /// <summary>
    /// Edit request with id, name and remark under 1, 2 and 4; it defines no key 3, so type is not
    /// among its fields.
    /// </summary>
    public static class EditBrokerGroupRequest
    {
        //请求
        public const string MESSAGE_TAG = "293";
        public const string ID = "1";
        public const string NAME = "2";
        public const string REMARK = "4";
    }

    public static class EditBrokerGroupResponse
    {
        //回复
        public const string ID = "1";
        public const string NAME = "2";
        public const string REMARK = "4";
    }

    /// <summary>
    /// Delete takes id 1 and type 3, skipping key 2; its reply uses 2 for the error code.
    /// </summary>
    public static class DeleteBrokerGroupRequest
    {
        //请求
        public const string MESSAGE_TAG = "294";
        public const string ID = "1";
        public const string TYPE = "3";
    }

    public static class DeleteBrokerGroupResponse
    {
        //回复
        public const string ID = "1";
        public const string ERROR_CODE = "2";
    }

    /// <summary>
    /// Bind or unbind request with id, type and member id under 1 to 3; the reply echoes them and
    /// adds ERROR_CODE under 4.
    /// </summary>
    public static class BinUnBrokerGroupRequest
    {
        //请求
        public const string MESSAGE_TAG = "295";
        public const string ID = "1";
        public const string TYPE = "2";
        public const string MEMBER_ID = "3";
    }

    public static class BinUnBrokerGroupResponse
    {
        //回复
        public const string ID = "1";
        public const string TYPE = "2";
        public const string MEMBER_ID = "3";
        public const string ERROR_CODE = "4";
    }

    /// <summary>
    /// Query request and reply share all four keys, id 1, name 2, type 3 and remark 4.
    /// </summary>
    public static class QueryBrokerGroupRequest
    {
        //请求
        public const string MESSAGE_TAG = "292";
        public const string ID = "1";
        public const string NAME = "2";
        public const string TYPE = "3";
        public const string REMARK = "4";
    }

    public static class QueryBrokerGroupResponse
    {
        //回复
        public const string ID = "1";
        public const string NAME = "2";
        public const string TYPE = "3";
        public const string REMARK = "4";
    }

    /// <summary>
    /// Broker member query takes id and type under 1 and 2; its reply rows give id and name under 1
    /// and 2.
    /// </summary>
    public static class QueryBrokerMemberRequest
    {
        //请求
        public const string MESSAGE_TAG = "274";
        public const string ID = "1";
        public const string TYPE = "2";
    }

    public static class QueryBrokerMemberResponse
    {
        //回复
        public const string ID = "1";
        public const string NAME = "2";
    }

    /// <summary>
    /// Poundage query: filters take keys 1 to 6, and paging START and LIMIT take 7 and 8.
    /// </summary>
    public static class QueryPoundageInfoRequest
    {
        public const string MESSAGE_TAG = "275";
        public const string BROKER_ID = "1";	//居间人ID
        public const string MEMBER_TYPE = "2";	//会员类型：f居间人f  br市场经纪br
        public const string MEMBER_ID = "3";	//会员ID
        public const string TYPE = "4";	//返佣类型：P手续费返还比例P  R利差返还比例R 
        public const string MARKET_ID = "5";	//交易所ID
        public const string REF_ID = "6";	//品种ID
        public const string START = "7";
        public const string LIMIT = "8";
    }

    /// <summary>
    /// Paged reply: keys 1 to 4 are read from the outer row and keys 1 to 26 from each row of the
    /// OBJECT_LIST group. Keys 6 to 25 come in pairs, each fee or rate key followed by its ratio
    /// key; for example, 6 and 7 are buy-open fee and buy-open fee ratio.
    /// </summary>
    public static class QueryPoundageInfoResponse
    {
        public const string TOTAL_SIZE = "1";
        public const string START		= "2";	
        public const string LIMIT		= "3";	
        public const string OBJECT_LIST= "4";
        public const string ID = "1";	//ID
        public const string MEMBER_ID = "2";	//会员ID
        public const string TYPE = "3";	//类型：P手续费返还比例P  R利差返还比例R
        public const string MARKET_ID = "4";	//交易所ID
        public const string REF_ID = "5";	//品种ID
        public const string BUY_OPEN_POUNDAGE = "6";	//买开手续费
        public const string BUY_OPEN_POUNDAGE_RATIO = "7";	//买开手续费比例
        public const string SELL_OPEN_POUNDAGE = "8";	//卖开手续费
        public const string SELL_OPEN_POUNDAGE_RATIO = "9";	//卖开手续费比例
        public const string BUY_CLOSETODAY_POUNDAGE = "10";	//买平今手续费
        public const string BUY_CLOSETODAY__POUNDAGE_RATIO = "11";	//买平今手续费比例
        public const string SELL_CLOSETODAY__POUNDAGE = "12";	//卖平今手续费
        public const string SELL_CLOSETODAY__POUNDAGE_RATIO = "13";	//卖平今手续费比例
        public const string BUY_CLOSE_POUNDAGE = "14";	//买平仓手续费
        public const string BUY_CLOSE__POUNDAGE_RATIO = "15";	//买平仓手续费比例
        public const string SELL_CLOSE__POUNDAGE = "16";	//卖平仓手续费
        public const string SELL_CLOSE__POUNDAGE_RATIO = "17";	//卖平仓手续费比例
        public const string BUY_DELIVERY_POUNDAGE = "18";	//买交割手续费
        public const string BUY_DELIVERY__POUNDAGE_RATIO = "19";	//买交割手续费比例
        public const string SELL_DELIVERY__POUNDAGE = "20";	//卖交割手续费
        public const string SELL_DELIVERY__POUNDAGE_RATIO = "21";	//卖交割手续费比例
        public const string BUY_RATE = "22";	//买利差
        public const string BUY_RATE_RATIO = "23";	//买利差比例
        public const string SELL_RATE = "24";	//卖利差
        public const string SELL_RATE_RATIO = "25";	//卖利差比例
        public const string BROKER_NAME = "26"; //经纪会员ID;
    }
    }
}
