/*
 * Builds request messages for member administration and turns the matching replies into objects.
 * Each request builder asks Packet.CreateRequestMessage for a message with a fixed type code and
 * RuntimeValues.ActiveMarketId. It adds one DataRow whose numbered fields carry the arguments,
 * writes the message to the debug log and returns it without sending it. The add and modify
 * builders share one private writer, MemberControl, and MemberControlSetOperatorIds can then
 * attach operator ids to the first row that writer produced. The converters walk the rows of a
 * reply, read fields by numeric key, and return either a PageResult or a list of typed items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    /// 会员信息
    /// </summary>
    public class MemberInformation
    {
        /// <summary>
        /// Holds the static builders for member queries, member creation and member modification,
        /// together with the converter for member query replies; the builders keep no state between
        /// calls.
        /// </summary>
        public class MemberInfoRequest
        {
            /// <summary>
            /// One logger serves every builder and converter nested here, including
            /// QueryMemberResponse and QueryMemberNameByMemberId, which reach it as an outer static
            /// field.
            /// </summary>
            private static Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(MemberInformation.MemberInfoRequest));

            /// <summary>
            /// 查询会员树信息
            /// </summary>
            /// <param name="limit">默认2</param>
            /// <param name="memberId">默认会员</param>
            /// <returns></returns>
            public static Message QueryMemberTree(int limit, string memberId)
            {
                // Type 257 request; the market id is read from RuntimeValues at the moment of the
                // call.
                Message message = Packet.CreateRequestMessage("257", RuntimeValues.ActiveMarketId);

                DataRow row = message.NewRow();

                // The limit is written as passed, so a caller who wants the documented default of
                // 2 must pass 2; this method supplies no fallback value.
                row.SetInt("1", limit);
                // A null or empty member id leaves field 2 out of the row rather than sending an
                // empty string.
                if (!String.IsNullOrEmpty(memberId))
                    row.SetString("2", memberId);
                // The debug log gets the message's ToString text, and the message is returned for
                // the caller to send.
                logger.Debug("查询会员树信息:" + message.ToString());
                return message;
            }

            /// <summary>
            /// 根据会员ID查询会员信息
            /// </summary>
            /// <param name="memberId">会员ID，可以为空</param>
            public static Message QueryMemberById(string memberId)
            {
                // Type 252 request.
                Message message = Packet.CreateRequestMessage("252", RuntimeValues.ActiveMarketId);

                // The row is created only inside this branch, so a null or empty id yields a
                // message with no rows at all, unlike QueryMemberTree, which always adds a row.
                if (!string.IsNullOrEmpty(memberId))
                    message.NewRow().SetString("1", memberId);
                logger.Debug("根据会员ID查询会员信息:" + message.ToString());

                return message;
            }

            /// <summary>
            /// 设置会员控制的操作员ID
            /// </summary>
            /// <param name="message">会员管理信息</param>
            /// <param name="operatorIds">操作员ID列表</param>
            public static void MemberControlSetOperatorIds(Message message, ICollection<long> operatorIds)
            {
                // Precondition: the message must already hold a first row, such as one returned by
                // AddMember or ModifyMember, because field 45 is written onto message[0].
                DataGroup operatorIdsGroup = null;
                // For a null or empty collection the group stays null, and null is handed to
                // SetGroup instead of an empty group; with ids {7, 9} the group gets two rows,
                // each with field 1 set to one id.
                if (operatorIds != null && operatorIds.Count > 0)
                {
                    operatorIdsGroup = new DataGroup();
                    foreach (long operatorId in operatorIds)
                        operatorIdsGroup.NewRow().SetLong("1", operatorId);
                }
                message[0].SetGroup("45", operatorIdsGroup);
            }

            /// <summary>
            /// Writes every member attribute into one row of a new request of the given type;
            /// AddMember passes 251 and ModifyMember passes 255. Here smemberId comes before
            /// memberId, while the public wrappers take memberId first and swap the two on the
            /// call. memberId lands in field 1 and smemberId in field 2, so reordering these
            /// arguments would silently exchange the two fields.
            /// </summary>
            private static Message MemberControl(string messageType, string smemberId, string memberId, string companyCode, string fullName, string shortName, string officeAddress, string mailAddress, string postCode, long? bankId, string bankAccount, string accountName, string legalPersonName, string legalPersonEname, string legalPersonCertificationType, string legalPersonCercertificateNo, string legalPersonMobile, string legalPersonTelephone, string legalPersonMail, string legalPersonQQ, string legalPersonFax, string contator, DateTime? contatorBirthday, string contatorTelphone, string contatorMobile, string contatorFaxNo, string contatorEmail, string contatorAddress, string contatorPostCode, string taxNo, DateTime? lienceTime, string registeredCapital, string businessScope, long memberLevelId, long? regionId, string servant, DateTime? createTime, DateTime? validity, string marketFbrokerId, string otherFbrokerId, string remark, bool valid, long? groupId, string[] clientIds, List<KeyValuePair<string, string>> extraContents, string memberType, string officename, string businesslicence, string seq)
            {
                // Client ids become a nested group under field 44, with one row per id and the id
                // in field 1; a null or empty array leaves the group null.
                DataGroup clientIdGroup = null;
                if (clientIds != null && clientIds.Length > 0)
                {
                    clientIdGroup = new DataGroup();
                    foreach (string clientId in clientIds)
                        clientIdGroup.NewRow().SetString("1", clientId);
                }

                // Each key/value pair becomes one group row, with the key in field 3 and the value
                // in field 4; for [("a","x"),("b","y")] the group has two rows. Duplicate keys are
                // sent as separate rows, since nothing here merges them.
                DataGroup extraContentGroup = null;
                if (extraContents != null && extraContents.Count > 0)
                {
                    extraContentGroup = new DataGroup();
                    foreach (KeyValuePair<string, string> kv in extraContents)
                        extraContentGroup.NewRow().SetString("3", kv.Key).SetString("4", kv.Value);
                }

                Message message = Packet.CreateRequestMessage(messageType, RuntimeValues.ActiveMarketId);

                DataRow messageRow = message.NewRow();
                // Every field in this chain is written even when its value is null or empty;
                // whether such a value appears in the encoded message is up to DataRow, not this
                // method.
                messageRow.SetString("1", memberId)
                          .SetString("3", companyCode)
                          .SetString("4", fullName)
                          .SetString("5", shortName)
                          .SetString("6", officeAddress)
                          .SetString("7", mailAddress)
                          .SetString("8", postCode)
                          .SetString("10", bankAccount)
                          .SetString("11", accountName)
                          .SetString("12", legalPersonName)
                          .SetString("13", legalPersonEname)
                          .SetString("14", legalPersonCertificationType)
                          .SetString("15", legalPersonCercertificateNo)
                          .SetString("16", legalPersonMobile)
                          .SetString("17", legalPersonTelephone)
                          .SetString("18", legalPersonMail)
                          .SetString("19", legalPersonQQ)
                          .SetString("20", legalPersonFax)
                          .SetString("21", contator)
                          .SetString("99", memberType);
                // Only these strings, in fields 2, 100, 101 and later 47, are tested for emptiness
                // and left out when empty; every other string is written as passed.
                if (!string.IsNullOrEmpty(smemberId))
                    messageRow.SetString("2", smemberId);
                if (!string.IsNullOrEmpty(businesslicence))
                    messageRow.SetString("101", businesslicence);
                if (!string.IsNullOrEmpty(officename))
                    messageRow.SetString("100", officename);
                // Nullable ids and dates are written only when they have a value, so a null bankId
                // leaves field 9 out instead of sending zero.
                if (bankId.HasValue)
                    messageRow.SetLong("9", bankId.Value);
                if (contatorBirthday.HasValue)
                    messageRow.SetDate("22", contatorBirthday.Value);
                messageRow.SetString("23", contatorTelphone)
                          .SetString("24", contatorMobile)
                          .SetString("25", contatorFaxNo)
                          .SetString("26", contatorEmail)
                          .SetString("27", contatorAddress)
                          .SetString("28", contatorPostCode)
                          .SetString("29", taxNo);
                if (lienceTime.HasValue)
                    messageRow.SetDate("30", lienceTime.Value);
                // memberLevelId is a plain long, so field 33 is always sent, even when the caller
                // passes 0.
                messageRow.SetString("31", registeredCapital)
                          .SetString("32", businessScope)
                          .SetLong("33", memberLevelId);
                if (regionId.HasValue)
                    messageRow.SetLong("34", regionId.Value);
                // servant is written unconditionally, like the other plain strings.
                messageRow.SetString("35", servant);
                if (createTime.HasValue)
                    messageRow.SetDate("36", createTime.Value);
                if (validity.HasValue)
                    messageRow.SetDate("37", validity.Value);
                // valid is a plain bool, so field 41 is always present and carries false as well
                // as true.
                messageRow.SetString("38", marketFbrokerId)
                          .SetString("39", otherFbrokerId)
                          .SetString("40", remark)
                          .SetBool("41", valid);
                if (groupId.HasValue)
                    messageRow.SetLong("43", groupId.Value);
                // Either group may be null here when its input was null or empty.
                messageRow.SetGroup("44", clientIdGroup)
                          .SetGroup("46", extraContentGroup);
                // Only the AddMember overload that takes seq can supply a value here; the other
                // wrappers pass null, which keeps field 47 out.
                if (!string.IsNullOrEmpty(seq))
                    messageRow.SetString("47", seq);
                // The same log text is used whether the request adds or modifies a member.
                logger.Debug("修改会员信息:" + message.ToString());
                return message;
            }

            /// <summary>
            /// 创建添加会员请求包
            /// </summary>
            /// <returns>添加会员请求数据包</returns>
            public static Message AddMember(
                string memberId,
                string smemberId,
                string companyCode,
                string fullName,
                string shortName,
                string officeAddress,
                string mailAddress,
                string postCode,
                long? bankId,
                string bankAccount,
                string accountName,
                string legalPersonName,
                string legalPersonEname,
                string legalPersonCertificationType,
                string legalPersonCercertificateNo,
                string legalPersonMobile,
                string legalPersonTelephone,
                string legalPersonMail,
                string legalPersonQQ,
                string legalPersonFax,
                string contator,
                DateTime? contatorBirthday,
                string contatorTelphone,
                string contatorMobile,
                string contatorFaxNo,
                string contatorEmail,
                string contatorAddress,
                string contatorPostCode,
                string taxNo,
                DateTime? lienceTime,
                string registeredCapital,
                string businessScope,
                long memberLevelId,
                long? regionId,
                string servant,
                DateTime? createTime,
                DateTime? validity,
                string marketFbrokerId,
                string otherFbrokerId,
                string remark,
                bool valid,
                long? groupId,
                string[] clientIds,
                List<KeyValuePair<string, string>> extraContents,
                string memberType,
                string officename,
                string businesslicence)
            {
                // Uses type 251 with seq set to null, so the request carries no field 47; apart
                // from that it matches the overload that takes seq.
                return MemberControl("251", smemberId, memberId, companyCode, fullName, shortName, officeAddress, mailAddress, postCode, bankId, bankAccount, accountName, legalPersonName, legalPersonEname, legalPersonCertificationType, legalPersonCercertificateNo, legalPersonMobile, legalPersonTelephone, legalPersonMail, legalPersonQQ, legalPersonFax, contator, contatorBirthday, contatorTelphone, contatorMobile, contatorFaxNo, contatorEmail, contatorAddress, contatorPostCode, taxNo, lienceTime, registeredCapital, businessScope, memberLevelId, regionId, servant, createTime, validity, marketFbrokerId, otherFbrokerId, remark, valid, groupId, clientIds, extraContents, memberType, officename, businesslicence, null);
            }

            /// <summary>
            /// 创建添加会员请求包
            /// </summary>
            /// <returns>添加会员请求数据包</returns>
            public static Message AddMember(
                string memberId,
                string smemberId,
                string companyCode,
                string fullName,
                string shortName,
                string officeAddress,
                string mailAddress,
                string postCode,
                long? bankId,
                string bankAccount,
                string accountName,
                string legalPersonName,
                string legalPersonEname,
                string legalPersonCertificationType,
                string legalPersonCercertificateNo,
                string legalPersonMobile,
                string legalPersonTelephone,
                string legalPersonMail,
                string legalPersonQQ,
                string legalPersonFax,
                string contator,
                DateTime? contatorBirthday,
                string contatorTelphone,
                string contatorMobile,
                string contatorFaxNo,
                string contatorEmail,
                string contatorAddress,
                string contatorPostCode,
                string taxNo,
                DateTime? lienceTime,
                string registeredCapital,
                string businessScope,
                long memberLevelId,
                long? regionId,
                string servant,
                DateTime? createTime,
                DateTime? validity,
                string marketFbrokerId,
                string otherFbrokerId,
                string remark,
                bool valid,
                long? groupId,
                string[] clientIds,
                List<KeyValuePair<string, string>> extraContents,
                string memberType,
                string officename,
                string businesslicence,
                string seq)
            {
                // Same as the overload above, except that seq is forwarded and written to field 47
                // when it is non-empty.
                return MemberControl("251", smemberId, memberId, companyCode, fullName, shortName, officeAddress, mailAddress, postCode, bankId, bankAccount, accountName, legalPersonName, legalPersonEname, legalPersonCertificationType, legalPersonCercertificateNo, legalPersonMobile, legalPersonTelephone, legalPersonMail, legalPersonQQ, legalPersonFax, contator, contatorBirthday, contatorTelphone, contatorMobile, contatorFaxNo, contatorEmail, contatorAddress, contatorPostCode, taxNo, lienceTime, registeredCapital, businessScope, memberLevelId, regionId, servant, createTime, validity, marketFbrokerId, otherFbrokerId, remark, valid, groupId, clientIds, extraContents, memberType, officename, businesslicence, seq);
            }

            /// <summary>
            /// 修改会员信息请求包
            /// </summary>
            /// <returns>修改会员信息请求数据包</returns>
            public static Message ModifyMember(
                string memberId,
                string smemberId,
                string companyCode,
                string fullName,
                string shortName,
                string officeAddress,
                string mailAddress,
                string postCode,
                long? bankId,
                string bankAccount,
                string accountName,
                string legalPersonName,
                string legalPersonEname,
                string legalPersonCertificationType,
                string legalPersonCercertificateNo,
                string legalPersonMobile,
                string legalPersonTelephone,
                string legalPersonMail,
                string legalPersonQQ,
                string legalPersonFax,
                string contator,
                DateTime? contatorBirthday,
                string contatorTelphone,
                string contatorMobile,
                string contatorFaxNo,
                string contatorEmail,
                string contatorAddress,
                string contatorPostCode,
                string taxNo,
                DateTime? lienceTime,
                string registeredCapital,
                string businessScope,
                long memberLevelId,
                long? regionId,
                string servant,
                DateTime? createTime,
                DateTime? validity,
                string marketFbrokerId,
                string otherFbrokerId,
                string remark,
                bool valid,
                long? groupId,
                string[] clientIds,
                List<KeyValuePair<string, string>> extraContents,
                string memberType,
                string officeName,
                string businesslicence)
            {
                // Uses type 255 with the same field layout as AddMember; seq is always null here,
                // so modify requests carry no field 47.
                return MemberControl("255", smemberId, memberId, companyCode, fullName, shortName, officeAddress, mailAddress, postCode, bankId, bankAccount, accountName, legalPersonName, legalPersonEname, legalPersonCertificationType, legalPersonCercertificateNo, legalPersonMobile, legalPersonTelephone, legalPersonMail, legalPersonQQ, legalPersonFax, contator, contatorBirthday, contatorTelphone, contatorMobile, contatorFaxNo, contatorEmail, contatorAddress, contatorPostCode, taxNo, lienceTime, registeredCapital, businessScope, memberLevelId, regionId, servant, createTime, validity, marketFbrokerId, otherFbrokerId, remark, valid, groupId, clientIds, extraContents, memberType, officeName, businesslicence, null);
            }

            /// <summary>
            /// 创建会员查询请求包
            /// </summary>
            /// <param name="memberId">会员ID，可以为空</param>
            /// <param name="clearingMemberId">结算会员ID，可以为空</param>
            /// <param name="fullName">会员全称，可以为空</param>
            /// <param name="shortName">会员简称，可以为空</param>
            /// <param name="taxNo">税号，可以为空</param>
            /// <param name="bankId">银行ID，可以为空</param>
            /// <param name="memberLevelId">会员级别ID，可以为空</param>
            /// <param name="valid">有效性，可以为空</param>
            /// <param name="start">查询记录起始行</param>
            /// <param name="limit">查询行数</param>
            public static Message QueryMember(
                string memberId,
                string clearingMemberId,
                string fullName,
                string shortName,
                string taxNo,
                long? bankId,
                long? memberLevelId,
                bool? valid,
                List<string> marketFborkerIds,
                List<string> otherFbrokerIds,
                long? groupId,
                long? fbGroupId,
                int start,
                int limit)
            {
                // Delegates with formWhere set to null, so the full overload writes null into
                // field 15.
                return QueryMember(memberId, clearingMemberId, fullName, shortName, taxNo, bankId, memberLevelId, valid, marketFborkerIds, otherFbrokerIds, groupId, fbGroupId, null, start, limit);
            }

            /// <summary>
            /// 创建会员查询请求包
            /// </summary>
            /// <param name="memberId">会员ID，可以为空</param>
            /// <param name="clearingMemberId">结算会员ID，可以为空</param>
            /// <param name="fullName">会员全称，可以为空</param>
            /// <param name="shortName">会员简称，可以为空</param>
            /// <param name="taxNo">税号，可以为空</param>
            /// <param name="bankId">银行ID，可以为空</param>
            /// <param name="memberLevelId">会员级别ID，可以为空</param>
            /// <param name="valid">有效性，可以为空</param>
            /// <param name="formWhere">受托形式查询（分户FB,主户MAIN）</param>
            /// <param name="start">查询记录起始行</param>
            /// <param name="limit">查询行数</param>
            public static Message QueryMember(
                string memberId,
                string clearingMemberId,
                string fullName,
                string shortName,
                string taxNo,
                long? bankId,
                long? memberLevelId,
                bool? valid,
                List<string> marketFborkerIds,
                List<string> otherFbrokerIds,
                long? groupId,
                long? fbGroupId,
                string formWhere,
                int start,
                int limit)
            {
                // Type 254 request: a paged search whose filters all sit in one row.
                Message message = Packet.CreateRequestMessage("254", RuntimeValues.ActiveMarketId);

                DataRow row = message.NewRow();
                // Empty strings are turned into null before they are written, so callers may pass
                // "" or null to mean no filter; SetString is called for fields 1 to 5 in every
                // case.
                FieldMap fields = row.SetString("1", string.IsNullOrEmpty(memberId) ? null : memberId)
                                     .SetString("2", string.IsNullOrEmpty(clearingMemberId) ? null : clearingMemberId)
                                     .SetString("3", string.IsNullOrEmpty(fullName) ? null : fullName)
                                     .SetString("4", string.IsNullOrEmpty(shortName) ? null : shortName)
                                     .SetString("5", string.IsNullOrEmpty(taxNo) ? null : taxNo);
                // Nullable filters are written only when they have a value; a null valid leaves
                // field 8 out, which is different from sending false.
                if (bankId.HasValue)
                    fields.SetLong("6", bankId.Value);
                if (memberLevelId.HasValue)
                    fields.SetLong("7", memberLevelId.Value);
                if (valid.HasValue)
                    fields.SetBool("8", valid.Value);

                // The group is created up front but attached under field 9 only when at least one
                // id was given, so an empty list sends no group instead of an empty one.
                DataGroup marketFbokerIdGroup = new DataGroup();
                if (marketFborkerIds != null && marketFborkerIds.Count > 0)
                {
                    foreach (string marketBrokerId in marketFborkerIds)
                        marketFbokerIdGroup.NewRow().SetString("1", marketBrokerId);
                    fields.SetGroup("9", marketFbokerIdGroup);
                }

                // Same rule as field 9, applied to the other broker ids in field 10.
                DataGroup otherBrokerIdGroup = new DataGroup();
                if (otherFbrokerIds != null && otherFbrokerIds.Count > 0)
                {
                    foreach (string otherBrokerId in otherFbrokerIds)
                        otherBrokerIdGroup.NewRow().SetString("1", otherBrokerId);
                    fields.SetGroup("10", otherBrokerIdGroup);
                }

                if (groupId.HasValue)
                    fields.SetLong("11", groupId.Value);
                if (fbGroupId.HasValue)
                    fields.SetLong("12", fbGroupId.Value);
                // start and limit are written unconditionally as ints in fields 13 and 14, even
                // when they are zero.
                fields.SetInt("13", start).SetInt("14", limit);
                // 清除message包最后一个多余的字段域
                if (fields.IsEmpty)
                    message.RemoveAt(message.Count - 1);
                logger.Debug("查询会员信息:" + message.ToString());
                // formWhere goes into field 15 as null when it is empty; the shorter QueryMember
                // overload always passes null here.
                fields.SetString("15", string.IsNullOrEmpty(formWhere) ? null : formWhere);
                return message;
            }

            /// <summary>
            /// Converts a type 254 reply into a PageResult of MemberInfo; the converter itself
            /// keeps no state between calls.
            /// </summary>
            public class QueryMemberResponse : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug("查询会员信息应答包:" + message.ToString());

                    // Field 4 of the first row holds the record group; fields 1, 2 and 3 of that
                    // row are header values, passed to the PageResult constructor in the order 2,
                    // 3, 1.
                    DataGroup group = message[0].GetGroup("4");
                    // The capacity comes from the group size, or 0 when the reply has no records.
                    List<MemberInfo> list = new List<MemberInfo>(group == null ? 0 : group.Count);
                    // The result wraps the list before the list is filled; Parse adds to that same
                    // list object, so the returned page sees the records without being rebuilt.
                    PageResult<MemberInfo> result = new PageResult<MemberInfo>(message[0].GetInt("2"), message[0].GetInt("3"), message[0].GetInt("1"), list);
                    // With no group, the page is returned holding an empty list, not null.
                    if (group != null)
                        Parse(group, ref list);
                    return result;
                }

                /// <summary>
                /// Appends one MemberInfo per group row to list, keeping any entries already there.
                /// Most keys from 1 to 41 sit at the positions MemberControl writes, while higher
                /// keys carry reply values such as names.
                /// </summary>
                public static void Parse(DataGroup group, ref List<MemberInfo> list)
                {
                    foreach (DataRow tuple in group)
                    {
                        // Plain fields are read directly from the row; dates and several ids are
                        // assigned below only when their field is present.
                        MemberInfo memberInfo = new MemberInfo()
                        {
                            MemberId = tuple.GetString("1"),
                            ClearingMemberId = tuple.GetString("2"),
                            CompanyCode = tuple.GetString("3"),
                            FullName = tuple.GetString("4"),
                            ShortName = tuple.GetString("5"),
                            OfficeAddress = tuple.GetString("6"),
                            MailAddress = tuple.GetString("7"),
                            PostCode = tuple.GetString("8"),
                            BankId = tuple.GetLong("9"),
                            BankAccont = tuple.GetString("10"),
                            AccountName = tuple.GetString("11"),
                            LegalPersonName = tuple.GetString("12"),
                            LegalPersonEName = tuple.GetString("13"),
                            LegalCertificate = tuple.GetString("14"),
                            LegalPersonCertificateNo = tuple.GetString("15"),
                            LegalPersonMoible = tuple.GetString("16"),
                            LegalPersonTelephone = tuple.GetString("17"),
                            LegalPersonMail = tuple.GetString("18"),
                            LegalPersonQQ = tuple.GetString("19"),
                            LegalPersonFax = tuple.GetString("20"),
                            Contactor = tuple.GetString("21"),
                            ContactorTelephone = tuple.GetString("23"),
                            ContactorMobile = tuple.GetString("24"),
                            ContactorFaxNo = tuple.GetString("25"),
                            ContactorEmail = tuple.GetString("26"),
                            ContactorAddress = tuple.GetString("27"),
                            ContactorPostCode = tuple.GetString("28"),
                            TaxNo = tuple.GetString("29"),
                            RegisteredCapital = tuple.GetString("31"),
                            BusinessScope = tuple.GetString("32"),
                            Servant = tuple.GetString("35"),
                            MarketFBrokerId = tuple.GetString("38"),
                            OtherFBrokerId = tuple.GetString("39"),
                            Remark = tuple.GetString("40"),
                            Valid = tuple.GetBool("41"),
                            Operator = tuple.GetLong("42"),
                            GroupName = tuple.GetString("44"),
                            BankName = tuple.GetString("45"),
                            LevelName = tuple.GetString("46"),
                            RegionName = tuple.GetString("47"),
                            MarketName = tuple.GetString("48"),
                            FBrokerName = tuple.GetString("49"),
                            OperatorName = tuple.GetString("50"),
                            BrokerGroupName = tuple.GetString("52"),
                            MarketGroupName = tuple.GetString("54"),
                            FromWhere = tuple.GetString("55")
                        };
                        // A missing field leaves the property at its default instead of reading an
                        // absent value; the same presence check guards each of the fields through
                        // 101.
                        if (tuple["22"] != null)
                            memberInfo.ContactorBirthday = tuple.GetDate("22");
                        if (tuple["30"] != null)
                            memberInfo.LienceTime = tuple.GetDate("30");
                        if (tuple["33"] != null)
                            memberInfo.MemberLevelId = tuple.GetLong("33");
                        if (tuple["34"] != null)
                            memberInfo.RegionId = tuple.GetInt("34");
                        if (tuple["36"] != null)
                            memberInfo.CreateTime = tuple.GetDate("36");
                        if (tuple["37"] != null)
                            memberInfo.Validity = tuple.GetDate("37");
                        if (tuple["43"] != null)
                            memberInfo.GroupId = tuple.GetLong("43");
                        if (tuple["51"] != null)
                            memberInfo.BrokerGroupId = tuple.GetLong("51");
                        if (tuple["53"] != null)
                            memberInfo.MarketGroupId = tuple.GetLong("53");
                        // Fields 100 and 101 are the positions where MemberControl writes
                        // officename and businesslicence.
                        if (tuple["100"] != null)
                            memberInfo.OfficeName = tuple.GetString("100");
                        if (tuple["101"] != null)
                            memberInfo.BusinessLicence = tuple.GetString("101");

                        list.Add(memberInfo);
                    }
                }
            }

            /// <summary>
            /// Builds a type 256 request that carries an id in field 1 and a name in field 2.
            /// </summary>
            public static class QueryMemberNameByMemberId
            {
                public static Message Create(string id, string name)
                {
                    Message message = Packet.CreateRequestMessage("256", RuntimeValues.ActiveMarketId);
                    message.NewRow().SetString("1", id).SetString("2", name);
                    // If the message still reports empty after the row is added, its first row is
                    // removed, so no empty row is sent.
                    if (message.IsEmpty)
                        message.RemoveAt(0);
                    logger.Debug("根据会员ID查询会员信息请求包" + message.ToString());
                    return message;
                }
            }
        }

        /// <summary>
        /// Member level lookup: a request that carries no row, and a converter that maps each reply
        /// row to an id and a name.
        /// </summary>
        public class MemberLevelRequest
        {
            /// <summary>
            /// Type code used by Request.Create.
            /// </summary>
            public const string MESSAGE_TYPE = "258";
            private static Logger logger = LoggerManager.GetLogger(typeof(MemberInformation.MemberLevelRequest));
            public static class Request
            {
                /// <summary>
                /// The message gets no row; only the type code and the active market id go into it.
                /// </summary>
                public static Message Create()
                {
                    Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                    logger.Debug("会员级别请求包:" + message.ToString());
                    return message;
                }
            }

            /// <summary>
            /// Serves both as the converter and as the item type it returns; an instance used only
            /// for conversion leaves its own Id and Name unset.
            /// </summary>
            public class Response : MessageConverter
            {
                private const string ID = "1";
                private const string NAME = "2";

                /// <summary>
                /// Set only through the object initializer in Convert, because the setters are
                /// private.
                /// </summary>
                public long Id { get; private set; }
                public string Name { get; private set; }
                /// <summary>
                /// Returns the name, or an empty string instead of null when the name is missing.
                /// </summary>
                public override string ToString()
                {
                    if (!string.IsNullOrEmpty(Name))
                        return Name;
                    return string.Empty;
                }

                public object Convert(Message message)
                {
                    logger.Debug("会员级别应答包:" + message.ToString());

                    List<Response> list = new List<Response>();
                    // Each row of the reply becomes one Response, in reply order; a reply with no
                    // rows yields an empty list.
                    foreach (DataRow tuple in message)
                    {
                        Response r = new Response()
                        {
                            Id = tuple.GetLong(ID),
                            Name = tuple.GetString(NAME)
                        };
                        list.Add(r);
                    }
                    return list;
                }
            }
        }

        /// <summary>
        /// Lookup by member id and by member id range: a request builder and a converter that
        /// returns each member's id, full name and client ids.
        /// </summary>
        public class MemberInfoQueryArea
        {
            public const string MESSAGE_TYPE = "253";
            private static Logger logger = LoggerManager.GetLogger(typeof(MemberInformation.MemberInfoQueryArea));
            public static class Request
            {
                private const string MEMBER_ID = "1";
                private const string MEMBER_ID_MIN = "2";
                private const string MEMBER_ID_MAX = "3";

                public static Message Create(string memberId, string memberIdMin, string memberIdMax)
                {
                    Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                    DataRow row = message.NewRow();
                    // memberId is written only when it is non-empty, but both range bounds are
                    // passed to SetString even when they are null.
                    if (!string.IsNullOrEmpty(memberId))
                        row.SetString(MEMBER_ID, memberId);
                    row.SetString(MEMBER_ID_MIN, memberIdMin)
                        .SetString(MEMBER_ID_MAX, memberIdMax);
                    // If the row still reports empty, the row just added, which is the last one,
                    // is removed, and the message goes out with no rows.
                    if (row.IsEmpty)
                        message.RemoveAt(message.Count - 1);
                    logger.Debug("会员查询区域请求包:" + message.ToString());
                    return message;
                }
            }

            /// <summary>
            /// Like MemberLevelRequest.Response, this type is both the converter and the element
            /// type of the list it returns.
            /// </summary>
            public class Response : MessageConverter
            {

                private const string MEMBER_ID = "1";
                private const string FULL_NAME = "2";
                private const string CLIENT_LIST = "3";
                /// <summary>
                /// CLIENT_ID has the same value as MEMBER_ID, but it is read from rows of the
                /// nested client group, not from the top-level row, so the two do not collide.
                /// </summary>
                private const string CLIENT_ID = "1";

                public string MemberId { get; private set; }

                public string FullName { get; private set; }

                /// <summary>
                /// Stays null for a member whose reply row has no client group.
                /// </summary>
                public string[] ClientIds { get; private set; }


                public object Convert(Message message)
                {
                    logger.Debug("会员查询区域应答包:" + message.ToString());
                    List<Response> list = new List<Response>();
                    foreach (DataRow tuple in message)
                    {
                        Response r = new Response()
                        {
                            MemberId = tuple.GetString(MEMBER_ID),
                            FullName = tuple.GetString(FULL_NAME)
                        };
                        // When the row has no field 3, ClientIds is left null rather than set to
                        // an empty array.
                        DataGroup clientGroup = tuple.GetGroup(CLIENT_LIST);
                        if (clientGroup != null)
                        {
                            // The array is sized from the group count and filled by position; a
                            // group of three rows fills indices 0, 1 and 2.
                            r.ClientIds = new string[clientGroup.Count];
                            int i = 0;
                            foreach (DataRow clientTuple in clientGroup)
                            {
                                r.ClientIds[i++] = clientTuple.GetString(CLIENT_ID);
                            }
                        }
                        list.Add(r);
                    }
                    return list;
                }
            }
        }
    }

    /// <summary>
    /// Two message type codes, kept apart from the nested member request classes and held as plain
    /// strings, like the codes passed to Packet.CreateRequestMessage.
    /// </summary>
    public class MemberCHMessageType
    {
        public const string ADD = "331";
        public const string QUERY = "332";
    }
}
