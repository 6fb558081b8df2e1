/*
 * Builds the request messages for adding, editing and looking up clearing members, and turns the
 * matching reply messages back into objects. Each static builder in ClearingMemberRequest creates
 * a message stamped with RuntimeValues.ActiveMarketId, adds one DataRow and fills it under numeric
 * string keys. The add and edit builders share GetClearingMemberMessage, and the two GetMemberInfo
 * readers read the same keys back, so a key changed on one side must change on the other. Every
 * converter reads the header response code first: zero gives the parsed result, while a non-zero
 * code gives either that code or null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// 结算会员请求类
    /// </summary>
    public class ClearingMemberRequest
    {
        /// <summary>
        /// Shared by all builders in this class; each one logs the finished message at debug level
        /// just before returning it, so the log shows exactly what was built.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberRequest));
        /// <summary>
        /// 构建结算会员消息
        /// </summary>
        /// <param name="member"></param>
        /// <param name="messageType"></param>
        /// <returns></returns>
        public static Message GetClearingMemberMessage(ClearingMember member, string messageType)
        {
            // The market id is read when this line runs and travels in the message, so every
            // request built here targets whichever market is active at build time.
            Message message = Packet.CreateRequestMessage(messageType, RuntimeValues.ActiveMarketId);
            // All member fields go into this one row; the response readers take the same keys back
            // out of each returned row.
            DataRow dataRow = message.NewRow();
            if (!string.IsNullOrEmpty(member.MemberId))
            {
                dataRow.SetString("1", member.MemberId);
            }
            if (!string.IsNullOrEmpty(member.TradeMemberId))
            {
                dataRow.SetString("2", member.TradeMemberId);
            }
            if (!string.IsNullOrEmpty(member.AgentClearingMember))
            {
                dataRow.SetString("3", member.AgentClearingMember);
            }
            if (!string.IsNullOrEmpty(member.CompanyCode))
            {
                dataRow.SetString("4", member.CompanyCode);
            }
            if (!string.IsNullOrEmpty(member.FullName))
            {
                dataRow.SetString("5", member.FullName);
            }
            if (!string.IsNullOrEmpty(member.ShortName))
            {
               dataRow.SetString("6", member.ShortName);
            }
            if (!string.IsNullOrEmpty(member.OfficeAddress))
            {
                dataRow.SetString("7", member.OfficeAddress);
            }
            if (!string.IsNullOrEmpty(member.MailAddress))
            {
                dataRow.SetString("8", member.MailAddress);
            }
            if (!string.IsNullOrEmpty(member.PostCode))
            {
                dataRow.SetString("9", member.PostCode);
            }
            // BankId is a nullable number, so only its presence is tested; a BankId of 0 is still
            // sent under key "10".
            if (member.BankId != null)
            {
                dataRow.SetLong("10", member.BankId.Value);
            }
            // BankAccount is tested only against null, so an empty string is still written under
            // key "11", whereas the string fields around it are skipped when empty.
            if (member.BankAccount != null)
            {
                dataRow.SetString("11", member.BankAccount);
            }
            if (!string.IsNullOrEmpty(member.AccountName))
            {
                dataRow.SetString("12", member.AccountName);
            }
            if (!string.IsNullOrEmpty(member.LegalPersonName))
            {
                dataRow.SetString("13", member.LegalPersonName);
            }
            if (!string.IsNullOrEmpty(member.LegalPersonEname))
            {
                dataRow.SetString("14", member.LegalPersonEname);
            }
            if (!string.IsNullOrEmpty(member.LpCercertificate))
            {
                dataRow.SetString("15", member.LpCercertificate);
            }
            if (!string.IsNullOrEmpty(member.LegalPersonCercertificate))
            {
                dataRow.SetString("16", member.LegalPersonCercertificate);
            }
            if (!string.IsNullOrEmpty(member.LegalPersonMobile))
            {
                dataRow.SetString("17", member.LegalPersonMobile);
            }
            if (!string.IsNullOrEmpty(member.LegalPersonTelephone))
            {
                dataRow.SetString("18", member.LegalPersonTelephone);
            }
            if (!string.IsNullOrEmpty(member.LegalPersonMail))
            {
                dataRow.SetString("19", member.LegalPersonMail);
            }
            if (!string.IsNullOrEmpty(member.LegalPersonQq))
            {
                dataRow.SetString("20", member.LegalPersonQq);
            }
            if (!string.IsNullOrEmpty(member.LegalPersonFax))
            {
                dataRow.SetString("21", member.LegalPersonFax);
            }
            if (!string.IsNullOrEmpty(member.ContactPerson))
            {
                dataRow.SetString("22", member.ContactPerson);
            }
            // The optional dates (keys "23", "31", "37", "38") are sent only when set. On the way
            // back the readers turn a missing value, or one whose text is "0", into null.
            if (member.ContactBirthday != null)
            {
                dataRow.SetDate("23", member.ContactBirthday.Value);
            }  
            if (!string.IsNullOrEmpty(member.ContactTelephone))
            {
                dataRow.SetString("24", member.ContactTelephone);
            }
            if (!string.IsNullOrEmpty(member.ContactMobile))
            {
                dataRow.SetString("25", member.ContactMobile);
            }
            if (!string.IsNullOrEmpty(member.ContactFaxno))
            {
                dataRow.SetString("26", member.ContactFaxno);
            }
            if (!string.IsNullOrEmpty(member.ContactEmail))
            {
                dataRow.SetString("27", member.ContactEmail);
            }
            if (!string.IsNullOrEmpty(member.ContactAddress))
            {
                dataRow.SetString("28", member.ContactAddress);
            }
            if (!string.IsNullOrEmpty(member.ContactPostCode))
            {
                dataRow.SetString("29", member.ContactPostCode);
            }
            if (!string.IsNullOrEmpty(member.TaxNo))
            {
                dataRow.SetString("30", member.TaxNo);
            }
            if (member.LienceTime != null)
            {
                dataRow.SetDate("31", member.LienceTime.Value);
            }
            if (!string.IsNullOrEmpty(member.RegisteredCapital))
            {
                dataRow.SetString("32", member.RegisteredCapital);
            }
            if (!string.IsNullOrEmpty(member.BusinessScope))
            {
                dataRow.SetString("33", member.BusinessScope);
            }
            if (member.MemberLevelId != null)
            {
                dataRow.SetLong("34", member.MemberLevelId.Value);
            }
            if (member.RegionId != null)
            {
                dataRow.SetLong("35", member.RegionId.Value);
            }
            if (!string.IsNullOrEmpty(member.Servant))
            {
                dataRow.SetString("36", member.Servant);
            }
            if (member.CreateTime != null)
            {
                dataRow.SetDate("37", member.CreateTime.Value);
            }
            if (member.Validity != null)
            {
                dataRow.SetDate("38", member.Validity.Value);
            }
            if (!string.IsNullOrEmpty(member.Remark))
            {
                dataRow.SetString("39", member.Remark);
            }
            // Written with no emptiness check. The add and edit builders refuse an empty
            // MemberType before calling here, so a message reaching this line through them always
            // carries a value under "99".
            dataRow.SetString("99", member.MemberType);
            // Valid is a plain bool and is therefore always sent; false is a real value, not a
            // missing field. In the range and tree query messages the same key "40" carries Flag
            // instead.
            dataRow.SetBool("40", member.Valid);

            if (member.GroupId != null)
            {
                dataRow.SetLong("41", member.GroupId.Value);
            }
            // Estimates go out as a nested DataGroup under key "42", with one row per estimate:
            // the title under "1" and the content under "2". Two estimates give a group of two
            // rows. A null or empty list sends no group at all, rather than an empty one.
            if (member.Estimates != null && member.Estimates.Count > 0)
            {
                DataGroup estimateGroup = new DataGroup();
                foreach (var estimate in member.Estimates)
                {
                    // The group's new row is filled by chained setters, because SetString returns
                    // the row it was called on.
                    estimateGroup.NewRow().SetString("1",estimate.Title).SetString("2",estimate.Content);
                }
                dataRow.SetGroup("42",estimateGroup);
            }
            //扩充结算会员分公司信息
            if (!string.IsNullOrEmpty(member.OfficeName))
            {
                // OfficeName and BusinessLicence use keys "100" and "101", outside the run from 1
                // to 42. The query readers read them from those same keys. OfficeName is also
                // required by the add and edit checks.
                dataRow.SetString("100", member.OfficeName);
            }
            if (!string.IsNullOrEmpty(member.BusinessLicence))
            {
                dataRow.SetString("101", member.BusinessLicence);
            }
            logger.Debug(message.ToString());
            return message;
        }
        /// <summary>
        /// 构建增加结算会员消息
        /// </summary>
        /// <param name="member"></param>
        /// <returns></returns>
        public static Message ClearingMemberAddRequest(ClearingMember member)
        {
            // Refuses a null member, or one missing any of MemberId, FullName, ShortName,
            // RegionId, CreateTime, MemberType or OfficeName. The caller then gets null instead of
            // a message and must check for it before sending.
            if (member == null || string.IsNullOrEmpty(member.MemberId) || string.IsNullOrEmpty(member.FullName) || string.IsNullOrEmpty(member.ShortName)
                || member.RegionId == null || member.CreateTime == null || string.IsNullOrEmpty(member.MemberType) || string.IsNullOrEmpty(member.OfficeName))
            {
                return null;
            }
            // The message type is passed as the literal "451", while the query builders take
            // theirs from ClearingMemberRequestType constants.
            return GetClearingMemberMessage(member, "451");

        }

        /// <summary>
        /// 构建按结算会员范围查询消息
        /// </summary>
        /// <param name="startMemberId"></param>
        /// <param name="endMemberId"></param>
        /// <returns></returns>
        public static Message ClearingMemberQueryByRangeRequest(string startMemberId, string endMemberId,string  QueryId,string Flag)
        {
            Message message = Packet.CreateRequestMessage(ClearingMemberRequestType.MEMBER_QUERY_BY_RANGE, RuntimeValues.ActiveMarketId);
            DataRow dataRow = message.NewRow();
            // Both bounds are written as given, under keys "1" and "2", with no emptiness check.
            // The chain works because SetString returns the row.
            dataRow.SetString("1",startMemberId).SetString("2",endMemberId);
            // QueryId and Flag travel together. If either one is null or empty, neither is
            // written, so a request never carries one without the other. Flag shares key "40" with
            // the member message's Valid.
            if (!string.IsNullOrEmpty(QueryId) && !string.IsNullOrEmpty(Flag))
            {
                dataRow.SetString("3",QueryId);
                dataRow.SetString("40",Flag);
            }
            logger.Debug(message.ToString());
            return message;
        }
        /// <summary>
        /// 构建按结算会员查询消息
        /// </summary>
        /// <param name="memberId"></param>
        /// <returns></returns>
        public static Message ClearingMemberQueryByIdRequest(string memberId)
        {
            // An empty id gives null rather than a message. The trade-id builder below makes no
            // such check and sends whatever it gets.
            if (string.IsNullOrEmpty(memberId))
            {
                return null;
            }
            Message message = Packet.CreateRequestMessage(ClearingMemberRequestType.MEMBER_QUERY_BY_ID, RuntimeValues.ActiveMarketId);
            DataRow dataRow = message.NewRow();
            // Only key "1" is set; ClearingMemberQueryByIDResponse rebuilds the full member from
            // the reply.
            dataRow.SetString("1", memberId);         
            logger.Debug(message.ToString());
            return message;
        }
        /// <summary>
        /// 构建按操作员查询结算会员消息
        /// </summary>
        /// <param name="TradeId"></param>
        /// <returns></returns>
        public static Message ClearingMemberQueryByTradeIdRequest(string TradeId)
        {
            Message message = Packet.CreateRequestMessage(ClearingMemberRequestType.MEMBER_QUERY_BY_TRADEID, RuntimeValues.ActiveMarketId);
            DataRow dataRow = message.NewRow();
            // The operator id goes under key "2", the same key the member message uses for
            // TradeMemberId. TradeId is written with no emptiness check.
            dataRow.SetString("2", TradeId);
            logger.Debug(message.ToString());
            return message;
        }
        /// <summary>
        /// 构建结算会员区间树查询消息
        /// </summary>
        /// <param name="limit"></param>
        /// <returns></returns>
        public static Message ClearingMemberTreeQueryRequest(int limit,string QueryId,string Flag)
        {
            Message message = Packet.CreateRequestMessage(ClearingMemberRequestType.MEMBER_TREE_QUERY, RuntimeValues.ActiveMarketId);
            DataRow dataRow = message.NewRow();
            // The limit is sent as given under key "1", with no range check. The optional QueryId
            // and Flag pair then follows the same both-or-neither rule as the range query.
            dataRow.SetInt("1", limit);
            if (!string.IsNullOrEmpty(QueryId) && !string.IsNullOrEmpty(Flag))
            {
                dataRow.SetString("3", QueryId);
                dataRow.SetString("40", Flag);
            }
            logger.Debug(message.ToString());
            return message;
        }
        /// <summary>
        /// 构建编辑结算会员消息
        /// </summary>
        /// <param name="member"></param>
        /// <returns></returns>
        public static Message ClearingMemberEditRequest(ClearingMember member)
        {
            // Same required-field check as the add builder. An invalid member gives null, and only
            // the message type passed below differs from add.
            if (member == null || string.IsNullOrEmpty(member.MemberId) || string.IsNullOrEmpty(member.FullName) || string.IsNullOrEmpty(member.ShortName)
                || member.RegionId == null || member.CreateTime == null || string.IsNullOrEmpty(member.MemberType) || string.IsNullOrEmpty(member.OfficeName))
            {
                return null;
            }
            // Uses the literal type "454". The row layout is identical to the add request because
            // both go through GetClearingMemberMessage.
            return GetClearingMemberMessage(member, "454");

        }
        /// <summary>
        /// 查询结算会员等级
        /// </summary>
        /// <returns></returns>
        public static Message ClearingMemberLevelQueryRequest()
        {
            // No data row is added here; the request consists only of what CreateRequestMessage
            // builds from the type and market id.
            Message message = Packet.CreateRequestMessage(ClearingMemberRequestType.MEMBER_LEVEL_QUERY, RuntimeValues.ActiveMarketId);
            logger.Debug(message.ToString());
            return message;
        }
        /// <summary>
        /// 构建地区查询请求
        /// </summary>
        /// <returns></returns>
        public static Message RegionQueryRequest()
        {
            // The region query type is the literal "151" rather than a constant, and like the
            // level query it carries no data row.
            Message message = Packet.CreateRequestMessage("151", RuntimeValues.ActiveMarketId);
            logger.Debug(message.ToString());
            return message;
        }
    }
    /// <summary>
    /// 增加结算会员响应消息
    /// </summary>
    public class ClearingMemberAddResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberAddResponse));
        /// <summary>
        /// Returns the header response code itself as a boxed int, so callers compare it with 0 to
        /// detect success. A non-zero code is also logged as an error, and the message body is
        /// never read.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code != 0)
            {
                logger.Error("error code {0}", code);
            }
            return code;
        }
    }

    /// <summary>
    /// 按范围查询结算会员响应消息
    /// </summary>
    public class ClearingMemberQueryByRangeResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberQueryByRangeResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // Stays null unless the code is 0. A caller can therefore tell a failed query (null)
            // apart from one that matched nothing (an empty list).
            List<ClearingMember> members = null;
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code == 0)
            {
                members = new List<ClearingMember>();
                // Each returned row becomes a member with only MemberId (key "1") and FullName
                // (key "5") filled; every other field keeps its default.
                foreach (DataRow dataRow in message)
                {
                    ClearingMember member = new ClearingMember();
                    member.MemberId = dataRow.GetString("1");
                    member.FullName = dataRow.GetString("5");
                    members.Add(member);
                }
            }
            else
            {
                logger.Error("error code {0}", code);
            }
            return members;
        }
    }

    /// <summary>
    /// 按结算会员代码查询响应消息
    /// </summary>
    public class ClearingMemberQueryByIDResponse : MessageConverter
    {

        /// <summary>
        /// Reads every field the member request writes, plus GroupName under "50" and sub-members
        /// under "43", which requests never send. Strings and numbers are copied straight from the
        /// row. ContactBirthday, LienceTime and Validity go through a null-or-"0" check before
        /// being read as dates.
        /// </summary>
        public static ClearingMember GetMemberInfo(DataRow dataRow)
        {
            ClearingMember member = new ClearingMember();
            member.MemberId = dataRow.GetString("1");
            member.TradeMemberId=dataRow.GetString("2");
            member.AgentClearingMember = dataRow.GetString("3");
            member.CompanyCode = dataRow.GetString("4");
            member.FullName = dataRow.GetString("5");
            member.ShortName = dataRow.GetString("6");
            member.OfficeAddress = dataRow.GetString("7");
            member.MailAddress = dataRow.GetString("8");
            member.PostCode = dataRow.GetString("9");
            member.BankId = dataRow.GetLong("10");
            member.BankAccount = dataRow.GetString("11");
            member.AccountName = dataRow.GetString("12");
            member.LegalPersonName = dataRow.GetString("13");
            member.LegalPersonEname = dataRow.GetString("14");
            member.LpCercertificate = dataRow.GetString("15");
            member.LegalPersonCercertificate = dataRow.GetString("16");
            member.LegalPersonMobile = dataRow.GetString("17");
            member.LegalPersonTelephone = dataRow.GetString("18");
            member.LegalPersonMail = dataRow.GetString("19");
            member.LegalPersonQq = dataRow.GetString("20");
            member.LegalPersonFax = dataRow.GetString("21");
            member.ContactPerson = dataRow.GetString("22");
            // A date that is absent from the row, or whose text is "0", becomes null. For example,
            // a reply holding 0 under key "23" leaves ContactBirthday null instead of converting 0
            // into a date.
            if (dataRow["23"] == null || dataRow["23"].ToString() == "0")
            {
                member.ContactBirthday = null;
            }
            else
            {
                member.ContactBirthday = dataRow.GetDate("23");
            }
            member.ContactTelephone = dataRow.GetString("24");
            member.ContactMobile = dataRow.GetString("25");
            member.ContactFaxno = dataRow.GetString("26");
            member.ContactEmail = dataRow.GetString("27");
            member.ContactAddress = dataRow.GetString("28");
            member.ContactPostCode = dataRow.GetString("29");
            member.TaxNo = dataRow.GetString("30");
            if (dataRow["31"] == null || dataRow["31"].ToString() == "0")
            {
                member.LienceTime = null;
            }
            else
            {
                member.LienceTime = dataRow.GetDate("31");
            }            
            member.RegisteredCapital = dataRow.GetString("32");
            member.BusinessScope = dataRow.GetString("33");
            member.BusinessLicence = dataRow.GetString("101");
            member.MemberLevelId = dataRow.GetLong("34");
            member.RegionId = dataRow.GetLong("35");
            member.Servant = dataRow.GetString("36");
            // CreateTime has no null-or-"0" check and is read as a date directly; the add and edit
            // builders always require it on the way out.
            member.CreateTime = dataRow.GetDate("37");
            if (dataRow["38"] == null || dataRow["38"].ToString() == "0")
            {
                member.Validity = null;
            }
            else
            {
                member.Validity = dataRow.GetDate("38");
            }
            member.Remark = dataRow.GetString("39");
            member.MemberType = dataRow.GetString("99");
            // Key "40" is read as a bool here; in the query requests the same key carries Flag.
            member.Valid = dataRow.GetBool("40");
            member.GroupId = dataRow.GetLong("41");
            member.GroupName = dataRow.GetString("50");            
            // Each row of the group under "42" becomes a MemberEstimate, built from title "1" and
            // content "2" and added through AddEstimate. A missing or empty group leaves the
            // member's estimates untouched.
            DataGroup estimateGroup = dataRow.GetGroup("42");
            if (estimateGroup != null && estimateGroup.Count > 0)
            {
                foreach (DataRow dataRow1 in estimateGroup)
                {
                    MemberEstimate estimate = new MemberEstimate();
                    estimate.Title = dataRow1.GetString("1");
                    estimate.Content = dataRow1.GetString("2");
                    member.AddEstimate(estimate);
                }
            }
            // Sub-members come back as a group under "43" with only MemberId filled in each row.
            // Each one is added through AddSubMember, so the result holds sub-member ids only, not
            // full records.
            DataGroup subMemberGroup = dataRow.GetGroup("43");
            if (subMemberGroup != null && subMemberGroup.Count > 0)
            {
                foreach (DataRow dataRow2 in subMemberGroup)
                {
                    ClearingMember subMember = new ClearingMember();
                    subMember.MemberId = dataRow2.GetString("1");
                    member.AddSubMember(subMember);
                }
            }
            member.OfficeName = dataRow.GetString("100");
            return member;
        }
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberQueryByIDResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            ClearingMember member = null;
            if (code == 0)
            {
                // Every row is parsed, but each result replaces the previous one, so the last row
                // wins. A success reply with no rows returns null, just as a non-zero code does.
                foreach (DataRow dataRow in message)
                {
                    member = GetMemberInfo(dataRow);
                }
            }
            else
            {
                logger.Error("error code {0}", code);
            }
            return member;
        }
    }
    
    /// <summary>
    /// 按操作员查询结算会员响应消息
    /// </summary>
    public class ClearingMemberQueryByTradeIDResponse : MessageConverter
    {

        /// <summary>
        /// Builds a member from one row using the same keys as
        /// ClearingMemberQueryByIDResponse.GetMemberInfo, including the null-or-"0" rule for the
        /// three optional dates and the estimate and sub-member groups.
        /// </summary>
        public static ClearingMember GetMemberInfo(DataRow dataRow)
        {
            ClearingMember member = new ClearingMember();
            member.MemberId = dataRow.GetString("1");
            member.TradeMemberId = dataRow.GetString("2");
            member.AgentClearingMember = dataRow.GetString("3");
            member.CompanyCode = dataRow.GetString("4");
            member.FullName = dataRow.GetString("5");
            member.ShortName = dataRow.GetString("6");
            member.OfficeAddress = dataRow.GetString("7");
            member.MailAddress = dataRow.GetString("8");
            member.PostCode = dataRow.GetString("9");
            member.BankId = dataRow.GetLong("10");
            member.BankAccount = dataRow.GetString("11");
            member.AccountName = dataRow.GetString("12");
            member.LegalPersonName = dataRow.GetString("13");
            member.LegalPersonEname = dataRow.GetString("14");
            member.LpCercertificate = dataRow.GetString("15");
            member.LegalPersonCercertificate = dataRow.GetString("16");
            member.LegalPersonMobile = dataRow.GetString("17");
            member.LegalPersonTelephone = dataRow.GetString("18");
            member.LegalPersonMail = dataRow.GetString("19");
            member.LegalPersonQq = dataRow.GetString("20");
            member.LegalPersonFax = dataRow.GetString("21");
            member.ContactPerson = dataRow.GetString("22");
            // Absent or "0" gives null; any other value is read as the contact's birthday date.
            if (dataRow["23"] == null || dataRow["23"].ToString() == "0")
            {
                member.ContactBirthday = null;
            }
            else
            {
                member.ContactBirthday = dataRow.GetDate("23");
            }
            member.ContactTelephone = dataRow.GetString("24");
            member.ContactMobile = dataRow.GetString("25");
            member.ContactFaxno = dataRow.GetString("26");
            member.ContactEmail = dataRow.GetString("27");
            member.ContactAddress = dataRow.GetString("28");
            member.MemberType = dataRow.GetString("99");
            member.ContactPostCode = dataRow.GetString("29");
            member.TaxNo = dataRow.GetString("30");
            if (dataRow["31"] == null || dataRow["31"].ToString() == "0")
            {
                member.LienceTime = null;
            }
            else
            {
                member.LienceTime = dataRow.GetDate("31");
            }
            member.RegisteredCapital = dataRow.GetString("32");
            member.BusinessScope = dataRow.GetString("33");
            member.BusinessLicence = dataRow.GetString("101");
            member.MemberLevelId = dataRow.GetLong("34");
            member.RegionId = dataRow.GetLong("35");
            member.Servant = dataRow.GetString("36");
            // Read as a date with no guard, unlike the three optional dates.
            member.CreateTime = dataRow.GetDate("37");
            if (dataRow["38"] == null || dataRow["38"].ToString() == "0")
            {
                member.Validity = null;
            }
            else
            {
                member.Validity = dataRow.GetDate("38");
            }
            member.Remark = dataRow.GetString("39");
            member.Valid = dataRow.GetBool("40");
            member.GroupId = dataRow.GetLong("41");
            member.GroupName = dataRow.GetString("50");
            member.OfficeName = dataRow.GetString("100");
            // Estimates and sub-members are rebuilt exactly as in the by-id reader: title and
            // content per estimate row, and only MemberId per sub-member row.
            DataGroup estimateGroup = dataRow.GetGroup("42");
            if (estimateGroup != null && estimateGroup.Count > 0)
            {
                foreach (DataRow dataRow1 in estimateGroup)
                {
                    MemberEstimate estimate = new MemberEstimate();
                    estimate.Title = dataRow1.GetString("1");
                    estimate.Content = dataRow1.GetString("2");
                    member.AddEstimate(estimate);
                }
            }
            DataGroup subMemberGroup = dataRow.GetGroup("43");
            if (subMemberGroup != null && subMemberGroup.Count > 0)
            {
                foreach (DataRow dataRow2 in subMemberGroup)
                {
                    ClearingMember subMember = new ClearingMember();
                    subMember.MemberId = dataRow2.GetString("1");
                    member.AddSubMember(subMember);
                }
            }
            return member;
        }
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberQueryByTradeIDResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            ClearingMember member = null;
            if (code == 0)
            {
                // As in the by-id converter, the last row parsed is returned. No rows, or a
                // non-zero code, gives null.
                foreach (DataRow dataRow in message)
                {
                    member = GetMemberInfo(dataRow);
                }
            }
            else
            {
                logger.Error("error code {0}", code);
            }
            return member;
        }
    }
    /// <summary>
    /// 树查询响应消息
    /// </summary>
    public class MemeberIdRange
    {
        /// <summary>
        /// 起始结算会员代码
        /// </summary>
        public string StartId { get; set; }
        /// <summary>
        /// 终止结算会员代码
        /// </summary>
        public string EndId { get; set; }
    }
    /// <summary>
    /// Converts a tree query reply into a list of id ranges, one per row, with StartId from key "1"
    /// and EndId from key "2". A non-zero code gives null plus an error log, and a success reply
    /// with no rows gives an empty list.
    /// </summary>
    public class ClearingMemberTreeQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberTreeQueryResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            List<MemeberIdRange> memeberIdRange = null;
            if (code == 0)
            {
                memeberIdRange = new List<MemeberIdRange>();
                foreach (DataRow dataRow in message)
                {
                    MemeberIdRange idRange = new MemeberIdRange();
                    idRange.StartId=dataRow.GetString("1");
                    idRange.EndId = dataRow.GetString("2");
                    memeberIdRange.Add(idRange);
                }
            }
            else
            {
                logger.Error("error code {0}", code);
            }
            return memeberIdRange;
        }
    }

    /// <summary>
    /// 结算会员修改响应消息
    /// </summary>
    public class ClearingMemberEditResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberEditResponse));
        /// <summary>
        /// Like the add converter, returns the header response code as a boxed int and logs it when
        /// it is non-zero, without reading the message body.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code != 0)
            {
                logger.Error("error code {0}", code);
            }
            return code;
        }
    }
    /// <summary>
    /// 结算会员等级响应消息
    /// </summary>
    public class MemberLevel
    {
        /// <summary>
        /// 等级编号
        /// </summary>
        public long LevelId { get; set; }
        /// <summary>
        /// 等级名称
        /// </summary>
        public string LevelName { get; set; }
    }
    /// <summary>
    /// Turns each reply row into a MemberLevel, with the id from key "1" read as a long and the
    /// name from key "2". A non-zero code returns null, and this converter writes no error log for
    /// it.
    /// </summary>
    public class ClearingMemberLevelQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingMemberLevelQueryResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            List<MemberLevel> memberLevel = null;
            if (code == 0)
            {
                // The list is created only on success. An empty list therefore means a successful
                // reply with no rows, while null means the code was non-zero.
                memberLevel = new List<MemberLevel>();
                foreach (DataRow dataRow in message)
                {
                    long levelId = dataRow.GetLong("1");
                    string levelName = dataRow.GetString("2");
                    MemberLevel member = new MemberLevel() { LevelId = levelId, LevelName = levelName };
                    memberLevel.Add(member);

                }
            }
            return memberLevel;
        }
    }



}
