/*
 * Builds and parses two message exchanges for blacklist interception: a paged search of
 * interception records, filtered by type, content and time window, and a lookup of one intercepted
 * member's full registration details. Each exchange has three parts. A static builder fills one
 * request row for the active market. A MessageConverter turns the reply's first row into an entity
 * or null. A response handler, bound to a DORVITECControl, accepts a reply only when the control
 * releases its sequence number. On code 0 the handler re-enables the control and passes the
 * converted result to Success; on any other code it passes the code to Fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    /// A container for the nested entities, builders, converters and handlers; it holds no state of
    /// its own.
    /// </summary>
    public class BlackRosterCheck
    {
        #region 实体

        /// <summary>
        /// 黑名单拦截查询条件
        /// </summary>
        public class ConditionEnt
        {
            /// <summary>
            /// 黑名单类别：证件号、法人姓名、联系人
            /// </summary>
            public string Type { get; set; }
            /// <summary>
            /// 黑名单内容
            /// </summary>
            public string Content { get; set; }
            /// <summary>
            /// 拦截开始时间
            /// </summary>
            public DateTime? StartTime { get; set; }
            /// <summary>
            /// 拦截截止时间
            /// </summary>
            public DateTime? EndTime { get; set; }
        }

        /// <summary>
        /// 黑名单拦截实体
        /// </summary>
        public class InterceptEnt
        {
            /// <summary>
            /// 记录号
            /// </summary>
            public long ID { get; set; }
            /// <summary>
            /// 黑名单类别：证件号、法人姓名、联系人
            /// </summary>
            public string Type { get; set; }
            /// <summary>
            /// 黑名单内容，根据黑名单类别显示
            /// </summary>
            public string Content { get; set; }
            /// <summary>
            /// 操作员,黑名单加入操作员
            /// </summary>
            public long? Operator { get; set; }
            /// <summary>
            /// 操作时间,黑名单加入时间
            /// </summary>
            public DateTime? OperatorTime { get; set; }
        }

        /// <summary>
        /// 拦截会员信息基本结果
        /// </summary>
        public class InterceptMemberInfoEnt
        {
            /// <summary>
            /// 会员代码
            /// </summary>
            public string MemberId { get; set; }
            /// <summary>
            /// 结算会员代码
            /// </summary>
            public string ClearIngMemberId { get; set; }
            /// <summary>
            /// 组织机构代码
            /// </summary>
            public string CompanyCode { get; set; }
            /// <summary>
            /// 全称
            /// </summary>
            public string FullName { get; set; }
            /// <summary>
            /// 简称
            /// </summary>
            public string SortName { get; set; }
            /// <summary>
            /// 办公地址
            /// </summary>
            public string OfficeAddress { get; set; }
            /// <summary>
            /// 通迅地址
            /// </summary>
            public string MailAddress { get; set; }
            /// <summary>
            /// 邮编
            /// </summary>
            public string PostCode { get; set; }

            /// <summary>
            /// 结算银行编号
            /// </summary>
            public long? BankId { get; set; }
            /// <summary>
            /// 结算账号
            /// </summary>
            public string BankAccount { get; set; }
            /// <summary>
            /// 结算账户名称
            /// </summary>
            public string AccountName { get; set; }
            /// <summary>
            /// 法人姓名
            /// </summary>
            public string LegalPersonName { get; set; }
            /// <summary>
            /// 法人姓名拼音
            /// </summary>
            public string LegalPersonEName { get; set; }
            /// <summary>
            /// 法人证件
            /// </summary>
            public string LegalPersonCercerticate { get; set; }
            /// <summary>
            /// 证件号码
            /// </summary>
            public string LegalPersonCercerticateNo { get; set; }
            /// <summary>
            /// 法人手机
            /// </summary>
            public string LegalPersonMobile { get; set; }
            /// <summary>
            /// 法人电话
            /// </summary>
            public string LegalPersonTelePhone { get; set; }
            /// <summary>
            /// 法人E-mail
            /// </summary>
            public string LegalPersonMail { get; set; }
            /// <summary>
            /// 法人QQ号
            /// </summary>
            public string LegalPersonQQ { get; set; }
            /// <summary>
            /// 法人传真
            /// </summary>
            public string LegalPersonFax { get; set; }
            /// <summary>
            /// 联系人姓名
            /// </summary>
            public string Contactor { get; set; }
            /// <summary>
            /// 联系人生日
            /// </summary>
            public DateTime? ContactBirthday { get; set; }
            /// <summary>
            /// 联系人电话
            /// </summary>
            public string ContactTelePhone { get; set; }
            /// <summary>
            /// 联系人手机
            /// </summary>
            public string ContactMobile { get; set; }
            /// <summary>
            /// 联系人传真
            /// </summary>
            public string ContactFaxNo { get; set; }
            /// <summary>
            /// 联系人E-mail
            /// </summary>
            public string ContactEmail { get; set; }
            /// <summary>
            /// 联系人地址
            /// </summary>
            public string ContactAddress { get; set; }
            /// <summary>
            /// 联系人邮编
            /// </summary>
            public string ContactPostCode { get; set; }

            /// <summary>
            /// 税号
            /// </summary>
            public string TaxNo { get; set; }
            /// <summary>
            /// 营业执照有效期
            /// </summary>
            public string LienceTime { get; set; }
            /// <summary>
            /// 注册资本
            /// </summary>
            public string RegisteredCapital { get; set; }
            /// <summary>
            /// 经营范围
            /// </summary>
            public string BusinessScope { get; set; }
            /// <summary>
            /// 会员等级代码
            /// </summary>
            public long? MemberLevelId { get; set; }
            /// <summary>
            /// 大区代码
            /// </summary>
            public long? RegionId { get; set; }
            /// <summary>
            /// 服务商
            /// </summary>
            public string Servant { get; set; }
            /// <summary>
            /// 成立日期
            /// </summary>
            public DateTime? CreateTime { get; set; }
            /// <summary>
            /// 有效期
            /// </summary>
            public DateTime? Validity { get; set; }
            /// <summary>
            /// 期货经纪公司代码
            /// </summary>
            public string MarketFBRoketId { get; set; }
            /// <summary>
            /// 其他期货经纪公司代码
            /// </summary>
            public string OtherFBRoketId { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Remark { get; set; }
            /// <summary>
            /// 生效标志
            /// </summary>
            public int? Valid { get; set; }
            /// <summary>
            /// 操作员
            /// </summary>
            public Int64? Operator { get; set; }
            /// <summary>
            /// 会员类型
            /// </summary>
            public int? MemberType { get; set; }
        }
        #endregion

        #region 黑名单拦截查询
        /// <summary>
        /// 黑名单拦截查询请求构造器
        /// </summary>
        public static class InterceptQueryRequest
        {
            private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(InterceptQueryRequest));
            public const string MESSAGE_TYPE = "1306";

            /// <summary>
            /// Keys of the request row. START and LIMIT reuse the reply's "100" and "101", but the
            /// other numbers name different fields in the reply.
            /// </summary>
            public const string START_TIME = "1";       //开始时间
            public const string END_TIME = "2";         //截止时间
            public const string TYPE = "3";             //黑名单类别：证件号、法人姓名、联系人
            public const string CONTENT = "4";          //黑名单内容
            public const string START = "100";          //开始页数（第几页）
            public const string LIMIT = "101";          //每页记录数

            /// <summary>
            /// 发送报文
            /// </summary>
            /// <param name="condition">查询条件</param>
            /// <param name="start">查询开始位置</param>
            /// <param name="limit">查询数量</param>
            /// <returns></returns>
            public static JALRITIA.Net.Message SendMessage(ConditionEnt condition, int start, int limit)
            {
                // condition must not be null. Type and Content are set on every call, while each
                // time bound is written only when it has a value, so leaving a bound unset drops
                // it from the request.
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MESSAGE_TYPE, 
                                                                                RuntimeValues.ActiveMarketId, 
                                                                                null, null, null, null);
                DataRow row = message.NewRow();

                row.SetString(TYPE, condition.Type);
                row.SetString(CONTENT, condition.Content);
                if (condition.StartTime != null)
                {
                    // The start bound is cut back to midnight, so records from any time on the
                    // first day fall inside the window.
                    row.SetDate(START_TIME, condition.StartTime.Value.Date);
                }

                if (condition.EndTime != null)
                {
                    // The end bound is moved to the last millisecond of its own day. Any time on
                    // day D becomes D at 23:59:59.999, so the whole end day matches but the
                    // following midnight does not.
                    row.SetDate(END_TIME, condition.EndTime.Value.Date.AddDays(1).AddMilliseconds(-1));
                }

                // start and limit pass through unchanged; nothing here checks their range.
                row.SetInt(START, start);
                row.SetInt(LIMIT, limit);

                logger.Debug("黑名单拦截的会员请求：" + message.ToString());

                return message;
            }
        }

        /// <summary>
        /// 黑名单拦截查询报文解析器
        /// </summary>
        public class InterceptQueryConvert: MessageConverter
        {
            private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(InterceptQueryConvert));
            public const string START = "100";					// 第几页
            public const string LIMIT = "101";					// 记录数
            public const string TOTAL_SIZE = "102";				// 总记录数
            /// <summary>
            /// LIST and TYPE share key "1" without clashing. LIST is read from the outer reply row,
            /// and TYPE from each row inside that group.
            /// </summary>
            public const string LIST = "1";						// 数据组
            public const string ID = "5";						// 记录号
            public const string TYPE = "1";						// 黑名单类别：证件号、法人姓名、联系人
            public const string CONTENT = "2";					// 黑名单内容，根据黑名单类别显示
            public const string OPERATOR = "3";					// 操作员,黑名单加入操作员
            public const string OPERATOR_TIME = "4";			// 操作时间,黑名单加入时间

            /// <summary>
            /// Only the first reply row is read, and the header response code is not checked here.
            /// Null comes back when the message has no rows or when the LIST group is missing or
            /// empty. So an empty search reaches callers as null, not as a PageResult with an empty
            /// list.
            /// </summary>
            object MessageConverter.Convert(JALRITIA.Net.Message message)
            {
                logger.Debug("黑名单拦截的会员响应：" + message.ToString());
                
                if (message.Count > 0)
                {
                    DataRow row = message[0];

                    DataGroup userRows = row.GetGroup(LIST);
                    if (userRows != null && userRows.Count > 0)
                    {
                        // The page counts are read only after a non-empty group is found, so they
                        // play no part in an empty result.
                        int page = row.GetInt(START);
                        int limit = row.GetInt(LIMIT);
                        int totalSize = row.GetInt(TOTAL_SIZE);

                        // One InterceptEnt per inner row, in the order of the group; the list is
                        // sized to the group up front.
                        List<InterceptEnt> list = new List<InterceptEnt>(userRows.Count);
                        foreach (DataRow userRow in userRows)
                        {
                            InterceptEnt ent = new InterceptEnt();
                            ent.ID = userRow.GetLong(ID);
                            ent.Type = userRow.GetString(TYPE);
                            ent.Content = userRow.GetString(CONTENT);

                            // Operator and OperatorTime are optional. Each is first read as a
                            // string and parsed only when non-empty, so a blank field leaves the
                            // nullable property null instead of being parsed as a number or date.
                            if (!string.IsNullOrEmpty(userRow.GetString(OPERATOR)))
                            {
                                ent.Operator = userRow.GetLong(OPERATOR);
                            }
                            if (!string.IsNullOrEmpty(userRow.GetString(OPERATOR_TIME)))
                            {
                                ent.OperatorTime = userRow.GetDate(OPERATOR_TIME);
                            }

                            list.Add(ent);
                        }
                        // START is passed in the page position of PageResult, with LIMIT and
                        // TOTAL_SIZE following, all as read from the outer row.
                        return new PageResult<InterceptEnt>(page, limit, totalSize, list);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 黑名单拦截查询响应解析类
        /// </summary>
        public class InterceptQueryResponse
        {
            /// <summary>
            /// 所在窗体
            /// </summary>
            private DORVITECControl Control { get; set; }

            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="control"></param>
            public InterceptQueryResponse(DORVITECControl control)
            {
                // The control plays two roles: it owns the pending sequence numbers that Response
                // checks, and it is the target that gets re-enabled after a successful reply.
                this.Control = control;
            }

            /// <summary>
            /// Guards only the queuing of the re-enable call. Success and Fail run outside it.
            /// </summary>
            private object initLoack = new object();

            /// <summary>
            /// 响应成功的动作
            /// </summary>
            public Action<PageResult<InterceptEnt>> Success { get; set; }

            /// <summary>
            /// 响应失败的动作
            /// </summary>
            public Action<int> Fail { get; set; }

            /// <summary>
            /// Reads the args as DataEventArgs. Data1 is the converted object, Data2 is the number
            /// checked with RemoveSequence, and Data3 is the response code, where 0 means success.
            /// </summary>
            public void Response(object sender, EventArgs arges)
            {
                DataEventArgs<object, long, int> args = arges as DataEventArgs<object, long, int>;

                // When RemoveSequence returns false, the reply is dropped without calling Success
                // or Fail and without touching the control.
                if (Control.RemoveSequence(args.Data2))
                {
                    if (args.Data3 == 0)
                    {
                        lock (initLoack)
                        {
                            // BeginInvoke queues the change on the control's thread and returns at
                            // once. Success may therefore run before the control is enabled again.
                            Control.BeginInvoke((Action<object>)((o) =>
                            {
                                this.Control.Enabled = true;
                            }), Control);
                        }
                        if (Success != null)
                        {
                            // result stays null when Data1 is null or not a
                            // PageResult<InterceptEnt>, and Success is still called with it. An
                            // empty search, which the converter turns into null, arrives here the
                            // same way.
                            PageResult<InterceptEnt> result = null;

                            if (args.Data1 != null)
                            {
                                result = args.Data1 as PageResult<InterceptEnt>;
                            }

                            Success(result);
                        }


                    }
                    else
                    {
                        // On a non-zero code the control's Enabled state is left as it is, and
                        // only Fail receives the code.
                        if (Fail != null)
                        {
                            Fail(args.Data3);
                        }
                    }
                }

            }
        }
        #endregion

        #region 黑名单拦截会员信息
        /// <summary>
        /// 拦截会员信息请求
        /// </summary>
        public static class InterceptMemberRequest
        {
            private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(InterceptQueryRequest));
            public const string MESSAGE_TYPE = "1307";

            public const string ID = "1"; //被拦截会员的会员代码

            /// <summary>
            /// 生成发送报文对象方法
            /// </summary>
            /// <param name="Id"></param>
            /// <returns></returns>
            public static JALRITIA.Net.Message SendMessage(long Id)
            {
                // The request carries a single field: the Id, written as a long under key "1".
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow();
                row.SetLong(ID, Id);

                logger.Debug("拦截会员详情请求：" + message.ToString());

                return message;
            }
        }

        /// <summary>
        /// 解析类
        /// </summary>
        public class InterceptMemberConverter : MessageConverter
        {
            private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(InterceptQueryRequest));
            /// <summary>
            /// Keys of the single reply row, one per InterceptMemberInfoEnt property. They run from
            /// "1" through "42", with MEMBER_TYPE at "62".
            /// </summary>
            public const string MEMBER_ID = "1";//			会员代码
            public const string CLEARING_MEMBER_ID = "2";// 结算会员代码
            public const string COMPANY_CODE = "3";// 组织机构代码
            public const string FULL_NAME = "4";// 全称
            public const string SHORT_NAME = "5";// 简称
            public const string OFFICE_ADDRESS = "6";// 办公地址
            public const string MAIL_ADDRESS = "7";// 通迅地址
            public const string POST_CODE = "8";// 邮编

            public const string BANK_ID = "9";// 结算银行编号
            public const string BANK_ACCOUNT = "10";// 结算账号
            public const string ACCOUNT_NAME = "11";// 结算账户名称
            public const string LEGAL_PERSON_NAME = "12";// 法人姓名
            public const string LEGAL_PERSON_ENAME = "13";//法人姓名拼音
            public const string LEGAL_PERSON_CERCERTIFICATE = "14";// 法人证件
            public const string LEGAL_PERSON_CERCERTIFICATE_NO = "15";// 证件号码
            public const string LEGAL_PERSON_MOBILE = "16";// 法人手机
            public const string LEGAL_PERSON_TELEPHONE = "17";// 法人电话
            public const string LEGAL_PERSON_MAIL = "18";// 法人E-mail
            public const string LEGAL_PERSON_QQ = "19";// 法人QQ号
            public const string LEGAL_PERSON_FAX = "20";// 法人传真

            public const string CONTACTOR = "21";// 联系人姓名
            public const string CONTACT_BIRTHDAY = "22";// 联系人生日
            public const string CONTACT_TELEPHONE = "23";// 联系人电话
            public const string CONTACT_MOBILE = "24";// 联系人手机
            public const string CONTACT_FAXNO = "25";// 联系人传真
            public const string CONTACT_EMAIL = "26";// 联系人E-mail
            public const string CONTACT_ADDRESS = "27";// 联系人地址
            public const string CONTACT_POST_CODE = "28";// 联系人邮编

            public const string TAX_NO = "29";// 税号
            public const string LIENCE_TIME = "30";// 营业执照有效期
            public const string REGISTERED_CAPITAL = "31";// 注册资本
            public const string BUSINESS_SCOPE = "32";// 经营范围
            public const string MEMBER_LEVEL_ID = "33";// 会员等级代码
            public const string REGION_ID = "34";// 大区代码
            public const string SERVANT = "35";// 服务商
            public const string CREATE_TIME = "36";// 成立日期
            public const string VALIDITY = "37";// 有效期

            public const string MARKET_FBROKET_ID = "38";// 期货经纪公司代码
            public const string OTHER_FBROKER_ID = "39";// 其他期货经纪公司代码
            public const string REMARK = "40";// 备注
            public const string VALID = "41";// 生效标志
            public const string OPERATOR = "42";// 操作员
            public const string MEMBER_TYPE = "62";// 会员类型

            /// <summary>
            /// Builds one InterceptMemberInfoEnt from the first row and ignores any further rows.
            /// It returns null only when the reply has no rows, and it does not check the response
            /// code.
            /// </summary>
            object MessageConverter.Convert(JALRITIA.Net.Message message)
            {
                logger.Debug("黑名单拦截的会员响应：" + message.ToString());

                if (message.Count > 0)
                {
                    DataRow row = message[0];

                    InterceptMemberInfoEnt ent = new InterceptMemberInfoEnt();

                    // Text fields are copied straight from the row with GetString, with no
                    // emptiness check, so they hold whatever the row returns.
                    ent.MemberId = row.GetString(MEMBER_ID);
                    ent.ClearIngMemberId = row.GetString(CLEARING_MEMBER_ID);
                    ent.CompanyCode = row.GetString(COMPANY_CODE);
                    ent.FullName = row.GetString(FULL_NAME);
                    ent.SortName = row.GetString(SHORT_NAME);
                    ent.OfficeAddress = row.GetString(OFFICE_ADDRESS);
                    ent.MailAddress = row.GetString(MAIL_ADDRESS);
                    ent.PostCode = row.GetString(POST_CODE);

                    // Numeric and date fields all follow one pattern. The value is read as a
                    // string first and converted only when non-empty, so a blank field leaves the
                    // nullable property null.
                    if (!string.IsNullOrEmpty(row.GetString(BANK_ID)))
                    {
                        ent.BankId = row.GetLong(BANK_ID);
                    }

                    ent.BankAccount = row.GetString(BANK_ACCOUNT);
                    ent.AccountName = row.GetString(ACCOUNT_NAME);
                    ent.LegalPersonName = row.GetString(LEGAL_PERSON_NAME);
                    ent.LegalPersonEName = row.GetString(LEGAL_PERSON_ENAME);
                    ent.LegalPersonCercerticate = row.GetString(LEGAL_PERSON_CERCERTIFICATE);
                    ent.LegalPersonCercerticateNo = row.GetString(LEGAL_PERSON_CERCERTIFICATE_NO);
                    ent.LegalPersonMobile = row.GetString(LEGAL_PERSON_MOBILE);
                    ent.LegalPersonTelePhone = row.GetString(LEGAL_PERSON_TELEPHONE);
                    ent.LegalPersonMail = row.GetString(LEGAL_PERSON_MAIL);
                    ent.LegalPersonQQ = row.GetString(LEGAL_PERSON_QQ);
                    ent.LegalPersonFax = row.GetString(LEGAL_PERSON_FAX);

                    ent.Contactor = row.GetString(CONTACTOR);

                    if (!string.IsNullOrEmpty(row.GetString(CONTACT_BIRTHDAY)))
                    {
                        ent.ContactBirthday = row.GetDate(CONTACT_BIRTHDAY);
                    }

                    ent.ContactTelePhone = row.GetString(CONTACT_TELEPHONE);
                    ent.ContactMobile = row.GetString(CONTACT_MOBILE);
                    ent.ContactFaxNo = row.GetString(CONTACT_FAXNO);
                    ent.ContactEmail = row.GetString(CONTACT_EMAIL);
                    ent.ContactAddress = row.GetString(CONTACT_ADDRESS);
                    ent.ContactPostCode = row.GetString(CONTACT_POST_CODE);

                    ent.TaxNo = row.GetString(TAX_NO);
                    // LienceTime and RegisteredCapital are kept as raw strings, unlike CreateTime
                    // and Validity, which are parsed as dates.
                    ent.LienceTime = row.GetString(LIENCE_TIME);
                    ent.RegisteredCapital = row.GetString(REGISTERED_CAPITAL);
                    ent.BusinessScope = row.GetString(BUSINESS_SCOPE);

                    if (!string.IsNullOrEmpty(row.GetString(MEMBER_LEVEL_ID)))
                    {
                        ent.MemberLevelId = row.GetLong(MEMBER_LEVEL_ID);
                    }
                    if (!string.IsNullOrEmpty(row.GetString(REGION_ID)))
                    {
                        ent.RegionId = row.GetLong(REGION_ID);
                    }

                    ent.Servant = row.GetString(SERVANT);

                    if (!string.IsNullOrEmpty(row.GetString(CREATE_TIME)))
                    {
                        ent.CreateTime = row.GetDate(CREATE_TIME);
                    }
                    if (!string.IsNullOrEmpty(row.GetString(VALIDITY)))
                    {
                        ent.Validity = row.GetDate(VALIDITY);
                    }

                    ent.MarketFBRoketId = row.GetString(MARKET_FBROKET_ID);
                    ent.OtherFBRoketId = row.GetString(OTHER_FBROKER_ID);
                    ent.Remark = row.GetString(REMARK);
                    if (!string.IsNullOrEmpty(row.GetString(VALID)))
                    {
                        // Valid and MemberType are read as ints, while BankId, MemberLevelId,
                        // RegionId and Operator are read as longs, matching the property types.
                        ent.Valid = row.GetInt(VALID);
                    }
                    if (!string.IsNullOrEmpty(row.GetString(OPERATOR)))
                    {
                        ent.Operator = row.GetLong(OPERATOR);
                    }
                    if (!string.IsNullOrEmpty(row.GetString(MEMBER_TYPE)))
                    {
                        ent.MemberType = row.GetInt(MEMBER_TYPE);
                    }

                    // The entity is returned even when every field was blank, so a non-null result
                    // does not prove the member record had content.
                    return ent;
                }
                return null;
            }
        }

        /// <summary>
        /// 响应消息类
        /// </summary>
        public class InterceptMemberResponse
        {
            /// <summary>
            /// 所在窗体
            /// </summary>
            private DORVITECControl Control { get; set; }

            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="control"></param>
            public InterceptMemberResponse(DORVITECControl control)
            {
                // Same role as in InterceptQueryResponse: the control owns the sequence numbers
                // checked in Response and is re-enabled on success.
                this.Control = control;
            }

            /// <summary>
            /// Serializes only the queuing of the re-enable call; the callbacks run outside it.
            /// </summary>
            private object initLoack = new object();

            /// <summary>
            /// 响应成功的动作
            /// </summary>
            public Action<InterceptMemberInfoEnt> Success { get; set; }

            /// <summary>
            /// 响应失败的动作
            /// </summary>
            public Action<int> Fail { get; set; }

            /// <summary>
            /// Same flow as the search handler, but the result handed to Success is a single
            /// InterceptMemberInfoEnt. Data1 carries the converted object, Data2 the number checked
            /// with RemoveSequence, and Data3 the response code.
            /// </summary>
            public void Response(object sender, EventArgs arges)
            {
                DataEventArgs<object, long, int> args = arges as DataEventArgs<object, long, int>;

                // Replies whose sequence the control does not release are ignored entirely.
                if (Control.RemoveSequence(args.Data2))
                {
                    if (args.Data3 == 0)
                    {
                        lock (initLoack)
                        {
                            // Queued without waiting, so Success can run before Enabled is set
                            // back to true.
                            Control.BeginInvoke((Action<object>)((o) =>
                            {
                                this.Control.Enabled = true;
                            }), Control);
                        }
                        if (Success != null)
                        {
                            // A Data1 of another type, or null from the converter when the reply
                            // had no rows, reaches Success as null.
                            InterceptMemberInfoEnt result = null;

                            if (args.Data1 != null)
                            {
                                result = args.Data1 as InterceptMemberInfoEnt;
                            }

                            Success(result);
                        }
                    }
                    else
                    {
                        // Failure leaves the control's Enabled state unchanged and reports only
                        // the numeric code.
                        if (Fail != null)
                        {
                            Fail(args.Data3);
                        }
                    }
                }
            }
        }
        #endregion

    }
}
