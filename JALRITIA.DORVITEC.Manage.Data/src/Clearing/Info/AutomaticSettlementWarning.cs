/*
 * Builds request messages that query, add, edit and delete the contacts notified when automatic
 * deduction triggers, and converts the replies. The query request sends optional filters plus
 * paging, and its converter turns the first reply row into a PageResult of LinkManInfo. Add, edit
 * and delete each send one data row. Their converters return the header response code, or an empty
 * string when the reply has no rows. Each request and converter class defines its own private tag
 * constants, which must stay in step with the matching class.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Data.Member;
using JALRITIA.DORVITEC.Manage.Data.Clearing.Info;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// 清算-资金管理-自动划扣触发联系人
    /// </summary>
    public class AutomaticSettlementWarning
    {
        /// <summary>
        /// Built only by LinkManQueryConvert; Operator and OperateTime are nullable because the add
        /// and edit requests never send them.
        /// </summary>
        public class LinkManInfo
        {
            //主键
            public long ID { get; set; }
            //名称
            public string Name { get; set; }
            //手机
            public long MobilePhone { get; set; }
            //email
            public string Email { get; set; }
            //类型 0-短信  1-邮件  2-短信+邮件
            public string Type { get; set; }
            //操作员
            public long? Operator { get; set; }
            //操作时间
            public DateTime? OperateTime { get; set; }
        }


        /// <summary>
        /// 清算-资金管理-自动划扣触发联系人查询请求
        /// </summary>
        public class LinkManQueryResquest
        {
            public const string MESSAGE_TYPE = "1550";      //请求消息类型

            /// <summary>
            /// Paging is written under the same keys as other query requests in this assembly.
            /// </summary>
            public const string START = "100";  //请求的开始记录数，开始值为0
            public const string LIMIT = "101";  //返回的记录数

            //查询条件
            public const string NAME = "2";
            public const string MOBILEPHONE = "3";
            public const string EMAIL = "4";
            public const string TYPE = "5";

            private static Logger logger = LoggerManager.GetLogger(typeof(LinkManQueryResquest));

            /// <summary>
            /// 发送请求查询信息
            /// </summary>
            public static Message SendMessage(string name, long? phone, string email, string type, int start, int limit)
            {
                //请求包
                Message request = Packet.CreateRequestMessage(MESSAGE_TYPE,
                                RuntimeValues.ActiveMarketId,
                                null, null,
                                null, null);

                //数据包
                DataRow item = request.NewRow();
                if (!string.IsNullOrEmpty(name))
                    item.SetString(NAME, name);

                if (phone != null)
                    item.SetLong(MOBILEPHONE, phone.Value);

                if (!string.IsNullOrEmpty(email))
                    item.SetString(EMAIL, email);

                if (!string.IsNullOrEmpty(type))
                    item.SetString(TYPE, type);

                item.SetInt(START, start);
                item.SetInt(LIMIT, limit);
                logger.Debug("查询联系人请求包:" + request.ToString());
                return request;
            }

        }
        /// <summary>
        /// 清算-资金管理-自动划扣触发联系人查询请求回应数据转换器
        /// </summary>
        public class LinkManQueryConvert : MessageConverter
        {
            #region 应答消息字段Tag
            /// <summary>
            /// These keys must match the ones written by LinkManAddRequest and LinkManEditRequest
            /// for the same fields.
            /// </summary>
            private const string ID = "1";  //主键
            private const string NAME = "2";  //名称
            private const string MOILEPHONE = "3";  //手机
            private const string EMAIL = "4";  //email
            private const string TYPE = "5";  //类型，0-短信，1-邮件，2-短信+邮件
            private const string OPERATOR = "6";  //操作员
            private const string OPERATETIME = "7";  //操作时间

            /// <summary>
            /// Start and limit reuse the request keys, but the total and the contact list come back
            /// under "102" and "103".
            /// </summary>
            private const string START = "100";
            private const string LIMIT = "101";
            private const string TOTALSIZE = "102";
            private const string LIST = "103";
            #endregion

            private static Logger logger = LoggerManager.GetLogger(typeof(LinkManQueryConvert));

            /// <summary>
            /// 联系人查询请求回应数据转换
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug(string.Format("查询联系人数据响应包:{0}", message.ToString()));
                //无记录
                if (message.Count > 0)
                {
                    DataRow info = message[0];
                    int start = info.GetInt(START);
                    int limit = info.GetInt(LIMIT);
                    int totalSize = info.GetInt(TOTALSIZE);

                    List<LinkManInfo> list = new List<LinkManInfo>();
                    // Each row of this group becomes one LinkManInfo, in reply order.
                    DataGroup dataGroup = info.GetGroup(LIST);
                    foreach (DataRow item in dataGroup)
                    {
                        LinkManInfo limInfo = new LinkManInfo();
                        limInfo.ID = item.GetLong(ID);
                        limInfo.Name = item.GetString(NAME);                        
                        // The phone is read as a long, matching the numeric MobilePhone field the
                        // requests send.
                        limInfo.MobilePhone = item.GetLong(MOILEPHONE);                        
                        limInfo.Email = item.GetString(EMAIL);                        
                        limInfo.Type = item.GetString(TYPE);                        
                        if (!string.IsNullOrEmpty(OPERATOR))
                            limInfo.Operator = item.GetLong(OPERATOR);
                        if (!string.IsNullOrEmpty(OPERATETIME))
                            limInfo.OperateTime = item.GetDate(OPERATETIME);                       

                        list.Add(limInfo);
                    }

                    return new PageResult<LinkManInfo>(start, limit, totalSize, list);
                }
                return null;
            }
        }

        /// <summary>
        /// 清算-资金管理-自动划扣触发联系人新增请求
        /// </summary>
        public class LinkManAddRequest
        {
            /// <summary>
            /// Does not send an ID, so the server assigns the key.
            /// </summary>
            public const string MESSAGE_TYPE = "1551";      //请求消息类型
            //请求消息字段含义
            private const string NAME = "2";  //名称
            private const string MOBILEPHONE = "3";  //手机
            private const string EMAIL = "4";  //email
            private const string TYPE = "5";  //类型，0-短信，1-邮件，2-短信+邮件

            private static Logger logger = LoggerManager.GetLogger(typeof(LinkManAddRequest));

            /// <summary>
            /// 发送新增联系人请求
            /// </summary>
            public static Message SendMessage(string name, long mobilePhone, string email, string type)
            {
                //请求包
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE,
                                RuntimeValues.ActiveMarketId,
                                null, null,
                                null, null);

                DataRow item = message.NewRow();
                item.SetString(NAME, name);
                item.SetLong(MOBILEPHONE, mobilePhone);
                item.SetString(EMAIL, email);
                item.SetString(TYPE, type);

                logger.Debug("新增联系人请求包：" + message.ToString());

                return message;
            }
        }


        /// <summary>
        /// 清算-资金管理-自动划扣触发联系人编辑请求
        /// </summary>
        public class LinkManEditRequest
        {
            public const string MESSAGE_TYPE = "1552";      //请求消息类型
            //请求消息字段含义
            private const string ID = "1";  //主键
            private const string NAME = "2";  //名称
            private const string MOBILEPHONE = "3";  //手机
            private const string EMAIL = "4";  //email
            private const string TYPE = "5";  //类型，0-短信，1-邮件，2-短信+邮件

            private static Logger logger = LoggerManager.GetLogger(typeof(LinkManEditRequest));

            /// <summary>
            /// 发送编辑联系人请求
            /// </summary>
            public static Message SendMessage(long Id, string name, long? mobilePhone, string email, string type)
            {
                //请求包
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE,
                                RuntimeValues.ActiveMarketId,
                                null, null,
                                null, null);

                DataRow item = message.NewRow();
                item.SetLong(ID, Id);
                if (!string.IsNullOrEmpty(name))
                    item.SetString(NAME, name);

                if (mobilePhone != null)
                    item.SetLong(MOBILEPHONE, mobilePhone.Value);

                if(!string.IsNullOrEmpty(email))
                    item.SetString(EMAIL, email);

                if (!string.IsNullOrEmpty(type))
                    item.SetString(TYPE, type);

                logger.Debug("编辑联系人请求包：" + message.ToString());

                return message;
            }
        }

        /// <summary>
        /// 清算-资金管理-自动划扣触发联系人删除请求
        /// </summary>
        public class LinkManDelRequest
        {
            /// <summary>
            /// The row holds only the contact's ID.
            /// </summary>
            public const string MESSAGE_TYPE = "1553";      //请求消息类型
            //请求消息字段含义
            private const string ID = "1";  //主键

            private static Logger logger = LoggerManager.GetLogger(typeof(LinkManDelRequest));

            /// <summary>
            /// 发送删除联系人请求
            /// </summary>
            public static Message SendMessage(long Id)
            {
                //请求包
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE,
                                RuntimeValues.ActiveMarketId,
                                null, null,
                                null, null);

                DataRow item = message.NewRow();
                item.SetLong(ID, Id);
                logger.Debug("删除联系人请求包：" + message.ToString());

                return message;
            }
        }

        /// <summary>
        /// 清算-资金管理-自动划扣触发联系人新增请求回应数据转换器
        /// </summary>
        public class LinkManAddConvert : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(LinkManAddConvert));

            /// <summary>
            /// Returns the header response code as a boxed int when the reply has at least one row,
            /// otherwise an empty string. Callers must handle both result types, and the code is
            /// never read when the body is empty.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug(string.Format("联系人新增请求响应：:{0}", message.ToString()));

                //无记录
                if (message.Count > 0)
                {
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                    
                }
                return "";


            }
        }

        /// <summary>
        /// 清算-资金管理-自动划扣触发联系人编辑请求回应数据转换器
        /// </summary>
        public class LinkManEditConvert : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(LinkManEditConvert));

            /// <summary>
            /// Same contract as LinkManAddConvert: a boxed int response code, or "" when the reply
            /// has no rows.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug(string.Format("联系人编辑请求响应：:{0}", message.ToString()));

                //无记录
                if (message.Count > 0)
                {
                    return message.Header.GetInt(Packet.RESPONSE_CODE);

                }
                return "";


            }
        }

        /// <summary>
        /// 清算-资金管理-自动划扣触发联系人删除请求回应数据转换器
        /// </summary>
        public class LinkManDelConvert : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(LinkManDelConvert));

            /// <summary>
            /// Same contract as LinkManAddConvert: a boxed int response code, or "" when the reply
            /// has no rows.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug(string.Format("联系人删除请求响应：:{0}", message.ToString()));

                //无记录
                if (message.Count > 0)
                {
                    return message.Header.GetInt(Packet.RESPONSE_CODE);

                }
                return "";


            }
        }
    }
}
