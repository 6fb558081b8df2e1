/*
 * Builds the request for a paged query of fund in and out records under message type "534", and
 * turns the reply into a PageResult of FundInoutInfo. The enum converters and option lists link
 * dropdown values to the codes that Request.Create writes. A caller passes the filters to
 * Request.Create, which fills one data row keyed by numeric field codes and reads
 * RuntimeValues.ActiveMarketId at call time. Response.Convert reads the paging numbers from the
 * first row of the reply and builds one FundInoutInfo from each row of its result group.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    public class BrokerFundInOutQuery
    {
        /// <summary>
        /// The type code passed to Packet.CreateRequestMessage, so each request built here carries
        /// "534".
        /// </summary>
        public const string MESSAGE_TYPE = "534";

        /// <summary>
        /// The numeric values are written as strings into the request's TYPE field, so OUT goes out
        /// as "1" and IN as "2". All (0) is never sent: Create writes null in its place.
        /// </summary>
        public enum FundInoutType
        {
            All = 0,
            IN = 2,
            OUT = 1,
        }

        /// <summary>
        /// These numbers are also sent as strings in the SUBJECT_TYPE field, and All (0) is
        /// likewise written as null.
        /// </summary>
        public enum SubjectType
        {
            Broker = 1, //代理商
            ClearingMember = 2,//结算会员
            UnClearingMember = 3, //非结算会员
            All = 0,
        }

        /// <summary>
        /// Any string other than "1" or "2", including null and the "-1" of the blank dropdown
        /// entry, falls to the default and gives All. Example: "-1" gives All, and Create then
        /// sends a null TYPE, so the query is not filtered by direction.
        /// </summary>
        public static FundInoutType GetFundInoutTypeByValue(string value)
        {
            FundInoutType type = FundInoutType.All;
            switch (value)
            {
                case "2":
                    type = FundInoutType.IN;
                    break;
                case "1":
                    type = FundInoutType.OUT;
                    break;
                default:
                    type = FundInoutType.All;
                    break;
            }
            return type;
        }

        /// <summary>
        /// The mapping mirrors the subject enum: "1", "2" and "3" give Broker, ClearingMember and
        /// UnClearingMember. Every other value, including "-1" and null, gives All.
        /// </summary>
        public static SubjectType GetSubjectTypeByValue(string value)
        {
            SubjectType type = SubjectType.All;
            switch (value)
            {
                case "3":
                    type = SubjectType.UnClearingMember ;
                    break;
                case "2":
                    type = SubjectType.ClearingMember;
                    break;
                case "1":
                    type = SubjectType.Broker;
                    break;
                default:
                    type = SubjectType.All;
                    break;
            }
            return type;
        }


        /// <summary>
        /// The DataValue strings match the FundInoutType numbers ("1" is OUT, "2" is IN), so a
        /// chosen value can go straight through GetFundInoutTypeByValue. The blank entry's "-1"
        /// maps to All.
        /// </summary>
        public static List<ComboBoxData> ComboxDateInOutType = new List<ComboBoxData>()
        {
            new ComboBoxData{DataName ="",DataValue ="-1"},
            new ComboBoxData{DataName ="出金",DataValue ="1"},
            new ComboBoxData{DataName ="入金",DataValue ="2"}
        };

        /// <summary>
        /// Holds the three subject codes "1" to "3" plus a blank "-1". Each one is accepted by
        /// GetSubjectTypeByValue.
        /// </summary>
        public static List<ComboBoxData> ComboxDateSubjectType_Broker = new List<ComboBoxData>()
        {
            new ComboBoxData{DataName ="",DataValue ="-1"},
            new ComboBoxData{DataName ="代理商",DataValue ="1"},
            new ComboBoxData{DataName ="结算会员",DataValue ="2"},
            new ComboBoxData{DataName ="非结算会员",DataValue ="3"}
        };

        /// <summary>
        /// Same as the broker list but without "3", so UnClearingMember cannot be chosen from this
        /// list.
        /// </summary>
        public static List<ComboBoxData> ComboxDateSubjectType_Center = new List<ComboBoxData>()
        {
            new ComboBoxData{DataName ="",DataValue ="-1"},
            new ComboBoxData{DataName ="代理商",DataValue ="1"},
            new ComboBoxData{DataName ="结算会员",DataValue ="2"}
        };

        /// <summary>
        /// A blank "-1" entry plus codes "1" and "2". No method in this class converts these
        /// values.
        /// </summary>
        public static List<ComboBoxData> InOutPayType = new List<ComboBoxData>()
        {
            new ComboBoxData{DataName ="",DataValue ="-1"},
            new ComboBoxData{DataName ="中心",DataValue ="1"},
            new ComboBoxData{DataName ="银行",DataValue ="2"}
        };

        public static string RecoderStatusName_ForCenter = "1,2,3";

        public static string RecoderStatusName_ForBroker = "-1";


        /// <summary>
        /// Holds the same filters that Request.Create takes as separate parameters, minus start and
        /// limit. A caller must copy each field into the call, because nothing here reads this
        /// object.
        /// </summary>
        public class FundInoutQueryInfo
        {
            
            public string MemberId { get; set; }

            public string stateId { get; set; }

            public DateTime? ApplyTimeStart { get; set; }

            public DateTime? ApplyTimeEnd { get; set; }

            public string bankId { get; set; }

            public FundInoutType type { get; set; }

            public SubjectType subjectType { get; set; }

            public DateTime? RecoderTimeStart { get; set; }

            public DateTime? RecoderTimeEnd { get; set; }

            public DateTime? CheckTimeStart { get; set; }

            public DateTime? CheckTimeEnd { get; set; }

            /// <summary>
            /// The bounds are sent as longs exactly as given, with no scaling or unit change here.
            /// </summary>
            public long? FundStart { get; set; }
            public long? FundEnd { get; set; }

            public string FundType { get; set; }

            public string OfficeName
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Each constant is the string key under which a filter is stored in the request row, and
        /// the receiver of message "534" reads the fields by these keys.
        /// </summary>
        public static class Request
        {
            private const string MEMBER_ID = "1";
            private const string STATENAME = "2";
            private const string APPLYTIMESTART = "3";
            private const string APPLYTIMEEND = "4";
            private const string BANK_ID = "5";
            private const string TYPE = "6";
            private const string SUBJECT_TYPE = "7";
            private const string START = "8";
            private const string LIMIT = "9";

            private const string RECODERTIMESTART = "10";
            private const string RECODERTIMEEND = "11";
            private const string CHECKTIMESTART = "12";
            private const string CHECKTIMEEND = "13";

            private const string FUNDSTART = "14";
            private const string FUNDEND = "15";

            private const string FUNDTYPE = "17";

            /// <summary>
            /// Each optional filter is written only when it holds a value. Type, subject, start and
            /// limit are always written, with null for the All cases. Every start date is cut to
            /// midnight and every end date is pushed to the last second of its day, so both ends of
            /// a date range are inclusive.
            /// </summary>
            public static Message Create(string memberId, string stateId, DateTime? ApplyTimeStart,
                DateTime? ApplyTimeEnd,
                string bankId, FundInoutType type, SubjectType subjectType, int start, int limit,
                DateTime? RecoderTimeStart, DateTime? RecoderTimeEnd, DateTime? CheckTimeStart, DateTime? CheckTimeEnd,
                long? FundStart, long? FundEnd, string FundType)
            {
                // The market id is read from RuntimeValues.ActiveMarketId each time a request is
                // built, so it follows whichever market is active at that moment.
                Message request = Packet.CreateRequestMessage(MESSAGE_TYPE,
                    RuntimeValues.ActiveMarketId,
                    null, null, null, null);
                // Every filter is written into this single row, under the keys defined above.
                DataRow row = request.NewRow();
                // When memberId is null or empty the key is left unset rather than sent as an
                // empty value.
                if (!string.IsNullOrEmpty(memberId))
                {
                    row.SetString(MEMBER_ID, DataUtil.EmptyToNull(memberId));
                }
                if (!string.IsNullOrEmpty(stateId))
                {
                    row.SetString(STATENAME, DataUtil.EmptyToNull(stateId));
                }
                if (ApplyTimeStart != null)
                {
                    // Dropping the time of day makes the range begin at 00:00:00 of the chosen
                    // day.
                    row.SetDate(APPLYTIMESTART, ((DateTime)ApplyTimeStart).Date);
                }
                if (ApplyTimeEnd != null)
                {
                    // Example: an end of 14:30 on day D becomes D 00:00:00, then D+1 00:00:00,
                    // then minus one second gives D 23:59:59, so records from any time on D still
                    // match.
                    row.SetDate(APPLYTIMEEND, ((DateTime)ApplyTimeEnd).Date.AddDays(1).AddSeconds(-1));
                }
                if (!string.IsNullOrEmpty(bankId))
                {
                    row.SetString(BANK_ID, DataUtil.EmptyToNull(bankId));
                }
                // For any value other than All the enum number is sent as text, so IN becomes "2".
                // All sends null.
                row.SetString(TYPE, type == FundInoutType.All ? null : ((int)type).ToString());
                row.SetString(SUBJECT_TYPE, subjectType == SubjectType.All ? null : ((int)subjectType).ToString());
                // Start and limit are set even when zero, because the reply's paging numbers are
                // based on them.
                row.SetInt(START, start);
                row.SetInt(LIMIT, limit);
                if (RecoderTimeStart != null)
                {
                    // The record and check ranges use the same midnight-to-23:59:59 widening as
                    // the apply range.
                    row.SetDate(RECODERTIMESTART, ((DateTime)RecoderTimeStart).Date);
                }
                if (RecoderTimeEnd != null)
                {
                    row.SetDate(RECODERTIMEEND, ((DateTime)RecoderTimeEnd).Date.AddDays(1).AddSeconds(-1));
                }

                if (CheckTimeStart != null)
                {
                    row.SetDate(CHECKTIMESTART, ((DateTime)CheckTimeStart).Date);
                }
                if (CheckTimeEnd != null)
                {
                    row.SetDate(CHECKTIMEEND, ((DateTime)CheckTimeEnd).Date.AddDays(1).AddSeconds(-1));
                }

                if (FundStart != null)
                {
                    row.SetLong(FUNDSTART, (long)FundStart);
                }
                if (FundEnd != null)
                {
                    row.SetLong(FUNDEND, (long)FundEnd);
                }
                // FundType is sent unchanged and only when it is non-empty. Key "17" is also the
                // key FundInoutInfo reads a record's fund type from.
                if (!string.IsNullOrEmpty(FundType))
                {
                    row.SetString(FUNDTYPE, FundType);
                }
                // The whole request is logged at debug level before it is returned.
                logger.Debug(request.ToString());
                return request;
            }
            private static Logger logger = LoggerManager.GetLogger(typeof(Request));
        }

        /// <summary>
        /// A read-only record built from one row of the reply's result group. Its keys run from "1"
        /// to "22", with "100" for the office name.
        /// </summary>
        public class FundInoutInfo
        {
            private const string ID = "1";
            private const string MEMBER_ID = "2";
            private const string MEMBER_NAME = "3";
            private const string BANK_ID = "4";
            private const string TYPE = "5";
            private const string FUND = "6";
            private const string CUR_ID = "7";
            private const string REMARK = "8";
            private const string TRANSFER = "9";
            private const string STATE = "10";
            private const string APPLY_OPERATOR = "11";
            private const string APPLY_TIME = "12";
            private const string RECORD_OPERATOR = "13";
            private const string RECORD_TIME = "14";
            private const string CHECK_OPERATOR = "15";
            private const string CHECK_TIME = "16";
            private const string FUNDTYPE = "17";
            private const string INOUTTYPE = "18";
            private const string SUBJECTTYPE = "19";
            private const string FUNDOUTTOTAL = "20";
            private const string FUNDINTOTAL = "21";
            private const string NETFUNDIN = "22";
            private const string OFFICE_NAME = "100";

            public long Id { get; private set; }
            public string MemberId { get; private set; }
            public string MemberName { get; private set; }
            public long? BankId { get; private set; }
            public string Type { get; private set; }
            public long Fund { get; private set; }
            public string CurId { get; private set; }
            public string Remark { get; private set; }
            public bool Transfer { get; private set; }
            public string State { get; private set; }
            public long? ApplyOperator { get; private set; }
            public DateTime? ApplyTime { get; private set; }
            public long? RecordOperator { get; private set; }
            public DateTime? RecordTime { get; private set; }
            public long? CheckOperator { get; private set; }
            public DateTime? CheckTime { get; private set; }
            public string FundType { get; private set; }

            public string InOutType
            {
                get;
                private set;
            }

            public string SubjectType
            {
                get;
                private set;
            }

            public decimal FundOutTotal
            {
                get;
                private set;
            }

            public decimal FundInTotal
            {
                get;
                private set;
            }

            public decimal NetFundIn
            {
                get;
                private set;
            }

            public string OfficeName
            {
                get;
                private set;
            }
            /// <summary>
            /// The constructor is internal, so within this code only Response.Convert creates these
            /// records. Fields typed as nullable first check whether the row's value is null and
            /// only then call GetLong or GetDate. Fields that are not nullable are read directly.
            /// </summary>
            internal FundInoutInfo(DataRow row)
            {
                Id = row.GetLong(ID);
                MemberId = row.GetString(MEMBER_ID);
                MemberName = row.GetString(MEMBER_NAME);
                // A missing bank id becomes null instead of being passed to GetLong.
                BankId = (row[BANK_ID] == null) ? null : (long?)row.GetLong(BANK_ID);
                Type = row.GetString(TYPE);
                Fund = row.GetLong(FUND);
                CurId = row.GetString(CUR_ID);
                Remark = row.GetString(REMARK);
                Transfer = row.GetBool(TRANSFER);
                State = row.GetString(STATE);
                ApplyOperator = (row[APPLY_OPERATOR] == null) ? null : (long?)row.GetLong(APPLY_OPERATOR);
                ApplyTime = (row[APPLY_TIME] == null) ? null : (DateTime?)row.GetDate(APPLY_TIME);
                RecordOperator = (row[RECORD_OPERATOR] == null) ? null : (long?)row.GetLong(RECORD_OPERATOR);
                RecordTime = (row[RECORD_TIME] == null) ? null : (DateTime?)row.GetDate(RECORD_TIME);
                CheckOperator = (row[CHECK_OPERATOR] == null) ? null : (long?)row.GetLong(CHECK_OPERATOR);
                CheckTime = (row[CHECK_TIME] == null) ? null : (DateTime?)row.GetDate(CHECK_TIME);
                FundType = row.GetString(FUNDTYPE);
                InOutType = row.GetString(INOUTTYPE);
                SubjectType = row.GetString(SUBJECTTYPE);
                // The totals are read as decimals, while the per-record Fund is a long.
                FundOutTotal = row.GetDecimal(FUNDOUTTOTAL);
                FundInTotal = row.GetDecimal(FUNDINTOTAL);
                NetFundIn = row.GetDecimal(NETFUNDIN);
                OfficeName = row.GetString(OFFICE_NAME);
            }
        }

        /// <summary>
        /// Turns a reply to message "534" into a PageResult whose records come from the first row's
        /// result group.
        /// </summary>
        public class Response : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(Response));
            private const string START = "1";
            private const string LIMIT = "2";
            private const string TOTAL_SIZE = "3";
            private const string PAGE_RESULT = "4";

            public object Convert(Message message)
            {
                // An empty reply yields null rather than an empty page, so callers must test for
                // null before using the result.
                if (message.IsEmpty)
                {
                    return null;
                }
                // Start, limit and total size are read from the first row only. Its keys "1" to
                // "4" are separate from the record keys inside the group.
                int start = (message)[0].GetInt(START);
                int limit = (message)[0].GetInt(LIMIT);
                int total = (message)[0].GetInt(TOTAL_SIZE);
                List<FundInoutInfo> infos = new List<FundInoutInfo>();
                // The page is built with the list first and the list is filled afterwards, so the
                // records are added to the same list object the page was given.
                PageResult<FundInoutInfo> page = new PageResult<FundInoutInfo>(start, limit, total, infos);
                DataGroup group = (message)[0].GetGroup(PAGE_RESULT);
                // When the group is missing, the page keeps its paging numbers and an empty record
                // list.
                if (group != null)
                {
                    foreach (DataRow row in group)
                    {
                        infos.Add(new FundInoutInfo(row));
                    }
                }
                // The reply is logged at debug level after all its records have been read.
                logger.Debug(message.ToString());
                return page;
            }
        }
    }
}
