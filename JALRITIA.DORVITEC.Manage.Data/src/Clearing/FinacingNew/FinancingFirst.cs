/*
 * Groups the request builders, reply converters, tags and message type codes for adding a member,
 * deleting a member and paging through members with an optional goods filter. The Request methods
 * build a message for the active market id and log it. The matching Response converters read the
 * reply back into a member id string or into a PageResult of FinancingFirstMemberInfo. Tag and
 * MessageType hold the numeric codes that both sides use. Every nested class logs through the
 * single static logger of FinancingFirst.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    public class FinancingFirst
    {
        /// <summary>
        /// Shared by Request and every Response converter, so all their debug output is logged
        /// under FinancingFirst.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(FinancingFirst));

        //会员个人信息
        public class FinancingFirstMemberInfo
        {
            /// <summary>
            /// Row of the member query reply; each property maps to the numbered field named in
            /// Response.Query, from "1" for MemberId to "42" for Remark.
            /// </summary>
            public string MemberId { get; set; }
            public string ClearingMemberId { get; set; }
            public string CompanyCode { get; set; }
            public string FullName { get; set; }
            public string ShortName { get; set; }
            public string OfficeAddress { get; set; }
            public string MailAddress { get; set; }
            public string PostCode { get; set; }

            public long BankId { get; set; }
            public string BankAccount { get; set; }
            public string AccountName { get; set; }
            public string LegalPersonName { get; set; }
            /// <summary>
            /// From here on the setters are internal, so outside this assembly these fields are
            /// read-only, and code such as Response.Query sets them.
            /// </summary>
            public string LegalPersonEName { get; internal set; }
            public string LegalCertificate { get; internal set; }
            public string LegalPersonCertificateNo { get; internal set; }
            public string LegalPersonMoible { get; internal set; }
            public string LegalPersonTelephone { get; internal set; }
            public string LegalPersonMail { get; internal set; }
            public string LegalPersonQQ { get; internal set; }
            public string LegalPersonFax { get; internal set; }
            public string Contactor { get; internal set; }
            /// <summary>
            /// The date fields are nullable because the converter leaves them null when the reply
            /// field is absent.
            /// </summary>
            public DateTime? ContactorBirthday { get; internal set; }
            public string ContactorTelephone { get; internal set; }
            public string ContactorMobile { get; internal set; }
            public string ContactorFaxNo { get; internal set; }
            public string ContactorEmail { get; internal set; }
            public string ContactorAddress { get; internal set; }
            public string ContactorPostCode { get; internal set; }
            public string TaxNo { get; internal set; }
            public string LienceCode { get; internal set; }
            public DateTime? LienceTime { get; internal set; }
            public string RegisteredCapital { get; internal set; }
            public string BusinessScope { get; internal set; }
            public long MemberLevelId { get; internal set; }
            public long RegionId { get; internal set; }
            public string Servant { get; internal set; }
            public DateTime? CreateTime { get; internal set; }
            public DateTime? Validity { get; internal set; }
            public string MarketFBrokerId { get; internal set; }
            public string OtherFBrokerId { get; internal set; }
            public string MemberType { get; internal set; }
            public string Remark { get; internal set; }
        }

        public static class Request
        {
            /// <summary>
            /// Add and Delete build identical rows, with field 1 holding the member id; only the
            /// message type differs.
            /// </summary>
            public static Message Add(string memberId)
            {
                Message request = Packet.CreateRequestMessage(MessageType.ADD, Runtime.RuntimeValues.ActiveMarketId);
                DataRow row = request.NewRow();
                row.SetString("1", memberId);

                logger.Debug(request.ToString());

                return request;
            }

            public static Message Delete(string memberId)
            {
                Message request = Packet.CreateRequestMessage(MessageType.DELETE, Runtime.RuntimeValues.ActiveMarketId);
                DataRow row = request.NewRow();
                row.SetString("1", memberId);

                logger.Debug(request.ToString());

                return request;
            }

            /// <summary>
            /// A null or empty goodsId leaves out field 2, so the query is not filtered by goods.
            /// Paging is always written under Tag.START and Tag.LIMIT.
            /// </summary>
            public static Message Query(string goodsId,int start,int limit)
            {
                Message request = Packet.CreateRequestMessage(MessageType.QUERY, Runtime.RuntimeValues.ActiveMarketId);
                DataRow row = request.NewRow();
                if (!string.IsNullOrEmpty(goodsId)) { row.SetString("2", goodsId); }
                row.SetInt(Tag.START, start);
                row.SetInt(Tag.LIMIT, limit);

                logger.Debug(request.ToString());

                return request;
            }
        }

        public static class Response
        {
            /// <summary>
            /// Returns the first row's field 1 as a string, or an empty string when the reply has
            /// no rows. Later rows are ignored, and the response code is not checked.
            /// </summary>
            public class Add : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    string memberId = string.Empty;
                    if (message.Count > 0)
	                {
                        memberId = message[0].GetString("1");
	                }
                    return memberId;
                }
            }

            /// <summary>
            /// Reads the reply the same way as Add: the first row's field 1, else an empty string.
            /// </summary>
            public class Delete : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    string memberId = string.Empty;
                    if (message.Count > 0)
                    {
                        memberId = message[0].GetString("1");
                    }
                    return memberId;
                }
            }

            /// <summary>
            /// Reads the paging values and the member group from the first reply row only. It
            /// always returns a PageResult, with an empty list when group 1 is missing or empty.
            /// </summary>
            public class Query : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());

                    // Expects at least one row: the paging totals and the member group all come
                    // from row 0.
                    int start = message[0].GetInt(Tag.START);
                    int limit = message[0].GetInt(Tag.LIMIT);
                    int totalSize = message[0].GetInt(Tag.TOTAL_SIZE);

                    List<FinancingFirstMemberInfo> memberInfos = new List<FinancingFirstMemberInfo>();

                    DataGroup group = message[0].GetGroup("1");
                    if (group != null && group.Count > 0)
                    {
                        // Adds one FinancingFirstMemberInfo per group row. Field numbers follow
                        // property order, from "1" MemberId through "42" Remark, with BankId,
                        // MemberLevelId and RegionId read as long.
                        for (int i = 0; i < group.Count; i++)
                        {
                            // Date fields are parsed only when the key is present, so a row
                            // lacking field 22 leaves ContactorBirthday null instead of calling
                            // GetDate on it; fields 31, 37 and 38 are handled the same way.
                            memberInfos.Add(new FinancingFirstMemberInfo()
                            {
                                MemberId = group[i].GetString("1"),
                                ClearingMemberId = group[i].GetString("2"),
                                CompanyCode = group[i].GetString("3"),
                                FullName = group[i].GetString("4"),
                                ShortName = group[i].GetString("5"),
                                OfficeAddress = group[i].GetString("6"),
                                MailAddress = group[i].GetString("7"),
                                PostCode = group[i].GetString("8"),

                                BankId = group[i].GetLong("9"),
                                BankAccount = group[i].GetString("10"),
                                AccountName = group[i].GetString("11"),
                                LegalPersonName = group[i].GetString("12"),
                                LegalPersonEName = group[i].GetString("13"),
                                LegalCertificate = group[i].GetString("14"),
                                LegalPersonCertificateNo = group[i].GetString("15"),
                                LegalPersonMoible = group[i].GetString("16"),
                                LegalPersonTelephone = group[i].GetString("17"),
                                LegalPersonMail = group[i].GetString("18"),
                                LegalPersonQQ = group[i].GetString("19"),
                                LegalPersonFax = group[i].GetString("20"),
                                Contactor = group[i].GetString("21"),
                                ContactorBirthday = (group[i]["22"] != null) ? group[i].GetDate("22") : null as DateTime?,
                                ContactorTelephone = group[i].GetString("23"),
                                ContactorMobile = group[i].GetString("24"),
                                ContactorFaxNo = group[i].GetString("25"),
                                ContactorEmail = group[i].GetString("26"),
                                ContactorAddress = group[i].GetString("27"),
                                ContactorPostCode = group[i].GetString("28"),
                                TaxNo = group[i].GetString("29"),
                                LienceCode = group[i].GetString("30"),
                                LienceTime = (group[i]["31"] != null) ? group[i].GetDate("31") : null as DateTime?,
                                RegisteredCapital = group[i].GetString("32"),
                                BusinessScope = group[i].GetString("33"),
                                MemberLevelId = group[i].GetLong("34"),
                                RegionId = group[i].GetLong("35"),
                                Servant = group[i].GetString("36"),
                                CreateTime = (group[i]["37"] != null) ? group[i].GetDate("37") : null as DateTime?,
                                Validity = (group[i]["38"] != null) ? group[i].GetDate("38") : null as DateTime?,
                                MarketFBrokerId = group[i].GetString("39"),
                                OtherFBrokerId = group[i].GetString("40"),
                                MemberType = group[i].GetString("41"),
                                Remark = group[i].GetString("42"),
                            });


                        }
                    }

                    // start, limit and totalSize are passed through as the reply gave them, so the
                    // list length need not equal limit.
                    return new PageResult<FinancingFirstMemberInfo>(start,limit,totalSize,memberInfos);
                }
            }
        }

        

        
        /// <summary>
        /// Paging tags used by both Request.Query and Response.Query. They share a row with group 1
        /// and filter field 2, and their numbers lie outside the member fields 1 to 42.
        /// </summary>
        public static class Tag
        {
            public const string START = "100";
            public const string LIMIT = "101";
            public const string TOTAL_SIZE = "102";
        }

        /// <summary>
        /// Request type codes that the three Request methods hand to Packet.CreateRequestMessage.
        /// </summary>
        public static class MessageType
        {
            public const string ADD = "1212";
            public const string DELETE = "1214";
            public const string QUERY = "1215";
        }
    }
}
