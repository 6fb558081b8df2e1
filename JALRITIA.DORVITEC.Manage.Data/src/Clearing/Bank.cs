/*
 * Builds the request for bank-information query message type "511" and turns its reply into a list
 * of bank records. Request.Create writes the seven caller values into a single row under field
 * keys "1" to "7", and Response.Convert reads each reply row into a Response. The two sides number
 * fields differently: the reply puts the bank ID at "1", so every other field sits one key higher.
 * For example, the name is sent under "1" but read back from "2".
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing
{
    public class Bank
    {
        /// <summary>
        /// Shared by the request builder and the reply converter for debug logging of whole
        /// packets.
        /// </summary>
        static Logger logger = LoggerManager.GetLogger(typeof(Bank));

        public class QueryBank
        {
            public const String MESSAGE_TYPE = "511";

            public static class Request
            {
                public const String NAME = "1";
                public const String ADDRESS = "2";
                public const String WEBSITE = "3";
                public const String PHONE = "4";
                public const String CONTACTOR = "5";
                public const String CONTACTOR_PHONE = "6";
                public const String REMARK = "7";

                /// <summary>
                /// The market ID is read from RuntimeValues.ActiveMarketId at call time, so the
                /// request targets whichever market is active when it is built.
                /// </summary>
                public static Message Create(String name,String address,String weisite,String phone,String contactor,String contactorPhone,String remark)
                {
                    Message request = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId, null, null, null, null);

                    FieldMap map = request.NewRow()
                      .SetString(QueryBank.Request.NAME, name)
                      .SetString(QueryBank.Request.ADDRESS, address)
                      .SetString(QueryBank.Request.WEBSITE, weisite)
                      .SetString(QueryBank.Request.PHONE, phone)
                      .SetString(QueryBank.Request.CONTACTOR, contactor)
                      .SetString(QueryBank.Request.CONTACTOR_PHONE, contactorPhone)
                      .SetString(QueryBank.Request.REMARK, remark);
                    
                    // When the filled row holds no fields, the most recently added row is removed,
                    // so the request goes out with no rows instead of one empty row.
                    if (map.Count == 0)
                    {
                        request.RemoveAt(request.Count - 1);
                    }
                    logger.Debug("查询银行信息请求包:" + request.ToString());

                    return request;
                }
            }

            /// <summary>
            /// Instances are made only inside Convert, which fills the private setters; each
            /// instance carries the fields of one reply row.
            /// </summary>
            public class Response : MessageConverter
            {
                public const String ID = "1";
                public const String NAME = "2";
                public const String ADDRESS = "3";
                public const String WEBSITE = "4";
                public const String PHONE = "5";
                public const String CONTACTOR = "6";
                public const String CONTACTOR_PHONE = "7";
                public const String REMARK = "8";

                public long Id
                {
                    get; private set;
                }
                public String Name
                {
                    get; private set;
                }
                public String Address
                {
                    get; private set;
                }
                public String WebSite
                {
                    get; private set;
                }
                public String Phone
                {
                    get; private set;
                }
                public String Contactor
                {
                    get; private set;
                }
                public String ContactorPhone
                {
                    get; private set;
                }
                public String Remark
                {
                    get; private set;
                }

                /// <summary>
                /// Returns the bank name, or an empty string when the name is null or empty, so the
                /// result is never null.
                /// </summary>
                public override string ToString()
                {
                    if (!string.IsNullOrEmpty(this.Name))
                    {
                        return this.Name;
                    }
                    return string.Empty;
                }



                public object Convert(Message message)
                {
                    logger.Debug("查询银行信息应答包:" + message.ToString());
                    // The list is sized to the row count up front; an empty reply yields an empty
                    // list, not null.
                    List<Response> responses = new List<Response>(message.Count);

                    foreach (DataRow row in message)
                    {
                        // Id is read as a long from key "1"; every other field is read as a string
                        // from keys "2" to "8".
                        Response response = new Response()
                        {
                            Id = row.GetLong(ID),
                            Name = row.GetString(NAME),
                            Address = row.GetString(ADDRESS),
                            WebSite = row.GetString(WEBSITE),
                            Phone = row.GetString(PHONE),
                            Contactor = row.GetString(CONTACTOR),
                            ContactorPhone = row.GetString(CONTACTOR_PHONE),
                            Remark = row.GetString(REMARK)
                        };
                        responses.Add(response);
                    }
                    return responses;
                }
            }
        }
    }
}
