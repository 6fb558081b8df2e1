/*
 * Parses the reply to a member/client group and member relation query into one GroupList holding
 * two paged member lists, In and Out. Only the first row of the reply is read. Tags "1" to "3"
 * give the In total, position and page size, and group "4" holds the In members. Tags "5" to "7"
 * give the Out paging values, and group "8" holds the Out members. Both groups map to MemberInfo
 * with the same fifty-tag layout, so a change to one mapping must be copied to the other. An empty
 * reply returns null.
 */
using System;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    /// 服务端返回
    /// </summary>
    public class MemberGroupMemberQueryResponse : MessageConverter
    {
        /// <summary>
        /// Paging counts and member lists for both sides. InList and OutList are public fields, and
        /// each is null rather than empty when the reply has no members for that side, so readers
        /// must null-check them before iterating.
        /// </summary>
        public class GroupList
        {
            public int InTotal { get; private set; }

            public int InCurPosition { get; private set; }

            public int InPerPage { get; private set; }

            public List<MemberInfo> InList;

            public int OutTotal { get; private set; }

            public int OutCurPosition { get; private set; }

            public int OutPerPage { get; private set; }

            public List<MemberInfo> OutList;

            public GroupList(int inTotal, int inCur, int inPerpage, List<MemberInfo> listIn,
                int outTotal, int outCur, int outPerpage, List<MemberInfo> listOut)
            {
                InTotal = inTotal;
                InCurPosition = inCur;
                InPerPage = inPerpage;
                InList = listIn;
                OutTotal = outTotal;
                OutCurPosition = outCur;
                OutPerPage = outPerpage;
                OutList = listOut;
            }
        }

        public static Logger logger = LoggerManager.GetLogger(typeof(MemberGroupMemberQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug("会员/客户组与会员关系查询应答包:" + message.ToString());
            // No rows means no result at all, not a GroupList with zero totals.
            if (message.IsEmpty)
                return null;
            // result stays null until both groups are read; the GroupList is built in one step at
            // the end.
            GroupList result = null;
            // Only row 0 is used; any further rows in the reply are ignored.
            var row = message[0];
            // Both lists start empty, so the final count check treats a missing group and an empty
            // group alike.
            List<MemberInfo> ListIn = new List<MemberInfo>();
            List<MemberInfo> ListOut = new List<MemberInfo>();
            // A missing group gives null and is skipped, leaving ListIn empty.
            DataGroup InData = row.GetGroup("4");
            if (InData != null)
            {
                // Each item of the group is itself a row read by tag, like a top-level reply row.
                foreach (var i in InData)
                {
                    // Tags "1" to "50" map onto MemberInfo properties in numeric order. Only the
                    // date tags "22", "30", "36" and "37" and the group tag "43" are checked for
                    // null first, so those become null instead of being parsed. The other longs
                    // and the bool under "41" are read without such a check.
                    ListIn.Add(new MemberInfo()
                    {
                        MemberId = i.GetString("1"),
                        ClearingMemberId = i.GetString("2"),
                        CompanyCode = i.GetString("3"),
                        FullName = i.GetString("4"),
                        ShortName = i.GetString("5"),
                        OfficeAddress = i.GetString("6"),
                        MailAddress = i.GetString("7"),
                        PostCode = i.GetString("8"),
                        BankId = i.GetLong("9"),
                        BankAccont = i.GetString("10"),
                        AccountName = i.GetString("11"),
                        LegalPersonName = i.GetString("12"),
                        LegalPersonEName = i.GetString("13"),
                        LegalCertificate = i.GetString("14"),
                        LegalPersonCertificateNo = i.GetString("15"),
                        LegalPersonMoible = i.GetString("16"),
                        LegalPersonTelephone = i.GetString("17"),
                        LegalPersonMail = i.GetString("18"),
                        LegalPersonQQ = i.GetString("19"),
                        LegalPersonFax = i.GetString("20"),
                        Contactor = i.GetString("21"),
                        ContactorBirthday = (i["22"] == null) ? (DateTime?)null : i.GetDate("22"),
                        ContactorTelephone = i.GetString("23"),
                        ContactorMobile = i.GetString("24"),
                        ContactorFaxNo = i.GetString("25"),
                        ContactorEmail = i.GetString("26"),
                        ContactorAddress = i.GetString("27"),
                        ContactorPostCode = i.GetString("28"),
                        TaxNo = i.GetString("29"),
                        LienceTime = (i["30"] == null) ? (DateTime?)null : i.GetDate("30"),
                        RegisteredCapital = i.GetString("31"),
                        BusinessScope = i.GetString("32"),
                        MemberLevelId = i.GetLong("33"),
                        RegionId = i.GetLong("34"),
                        Servant = i.GetString("35"),
                        CreateTime = (i["36"] == null) ? (DateTime?)null : i.GetDate("36"),
                        Validity = (i["37"] == null) ? (DateTime?)null : i.GetDate("37"),
                        MarketFBrokerId = i.GetString("38"),
                        OtherFBrokerId = i.GetString("39"),
                        Remark = i.GetString("40"),
                        Valid = i.GetBool("41"),
                        Operator = i.GetLong("42"),
                        GroupId = (i["43"] == null) ? (long?)null : i.GetLong("43"),
                        GroupName = i.GetString("44"),
                        BankName = i.GetString("45"),
                        LevelName = i.GetString("46"),
                        RegionName = i.GetString("47"),
                        MarketName = i.GetString("48"),
                        FBrokerName = i.GetString("49"),
                        OperatorName = i.GetString("50")
                    });
                }
            }
            // Group "8" has the same tag layout as group "4", so Out members are parsed the same
            // way.
            DataGroup OutData = row.GetGroup("8");
            if (OutData != null)
            {
                foreach (var o in OutData)
                {
                    // This initializer repeats the In mapping field for field; keep the two in
                    // step when tags change.
                    ListOut.Add(new MemberInfo()
                    {
                        MemberId = o.GetString("1"),
                        ClearingMemberId = o.GetString("2"),
                        CompanyCode = o.GetString("3"),
                        FullName = o.GetString("4"),
                        ShortName = o.GetString("5"),
                        OfficeAddress = o.GetString("6"),
                        MailAddress = o.GetString("7"),
                        PostCode = o.GetString("8"),
                        BankId = o.GetLong("9"),
                        BankAccont = o.GetString("10"),
                        AccountName = o.GetString("11"),
                        LegalPersonName = o.GetString("12"),
                        LegalPersonEName = o.GetString("13"),
                        LegalCertificate = o.GetString("14"),
                        LegalPersonCertificateNo = o.GetString("15"),
                        LegalPersonMoible = o.GetString("16"),
                        LegalPersonTelephone = o.GetString("17"),
                        LegalPersonMail = o.GetString("18"),
                        LegalPersonQQ = o.GetString("19"),
                        LegalPersonFax = o.GetString("20"),
                        Contactor = o.GetString("21"),
                        ContactorBirthday = (o["22"] == null) ? (DateTime?)null : o.GetDate("22"),
                        ContactorTelephone = o.GetString("23"),
                        ContactorMobile = o.GetString("24"),
                        ContactorFaxNo = o.GetString("25"),
                        ContactorEmail = o.GetString("26"),
                        ContactorAddress = o.GetString("27"),
                        ContactorPostCode = o.GetString("28"),
                        TaxNo = o.GetString("29"),
                        LienceTime = (o["30"] == null) ? (DateTime?)null : o.GetDate("30"),
                        RegisteredCapital = o.GetString("31"),
                        BusinessScope = o.GetString("32"),
                        MemberLevelId = o.GetLong("33"),
                        RegionId = o.GetLong("34"),
                        Servant = o.GetString("35"),
                        CreateTime = (o["36"] == null) ? (DateTime?)null : o.GetDate("36"),
                        Validity = (o["37"] == null) ? (DateTime?)null : o.GetDate("37"),
                        MarketFBrokerId = o.GetString("38"),
                        OtherFBrokerId = o.GetString("39"),
                        Remark = o.GetString("40"),
                        Valid = o.GetBool("41"),
                        Operator = o.GetLong("42"),
                        GroupId = (o["43"] == null) ? (long?)null : o.GetLong("43"),
                        GroupName = o.GetString("44"),
                        BankName = o.GetString("45"),
                        LevelName = o.GetString("46"),
                        RegionName = o.GetString("47"),
                        MarketName = o.GetString("48"),
                        FBrokerName = o.GetString("49"),
                        OperatorName = o.GetString("50")
                    });
                }
            }
            // Tags "4" and "8" are groups, so the paging values skip them: In uses "1", "2" and
            // "3", and Out uses "5", "6" and "7". An empty list is passed as null. For example, a
            // reply with an In total of 0 and no group "4" gives InTotal 0 and InList null.
            result = new GroupList(row.GetInt("1"), row.GetInt("2"),
                row.GetInt("3"), (ListIn.Count <= 0 ? null : ListIn),
                row.GetInt("5"), row.GetInt("6"),
                row.GetInt("7"), (ListOut.Count <= 0 ? null : ListOut));
            return result;
        }
    }
}
