/*
 * Defines the message type codes and field tags for financing-type records, builds add, query,
 * edit and delete requests for the active market, and converts each reply. Add, query and edit
 * share one builder. It fills a single row from a FinacingType and picks which fields to send by
 * message type. Delete sends only an id. The add converter returns the new id, the query converter
 * returns a list of FinacingType objects, and the edit and delete converters return the header
 * error number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Finacing
{
    /// <summary>
    /// 融资类型消息类型
    /// </summary>
    public class FinacingTypeRequestType
    {
        /// <summary>
        /// 新增
        /// </summary>
        public const string ADD = "630";

        /// <summary>
        /// 查询
        /// </summary>
        public const string QUERY = "631";

        /// <summary>
        /// 编辑
        /// </summary>
        public const string EDIT = "632";

        /// <summary>
        /// 删除
        /// </summary>
        public const string DELETE = "633";
    }

    /// <summary>
    /// 融资类型消息字段
    /// </summary>
    public class FinacingTypeTag
    {
        /// <summary>
        /// 融资类型ID
        /// </summary>
        public const string ID = "1";
        /// <summary>
        /// 融资类型名称
        /// </summary>
        public const string NAME = "2";

        /// <summary>
        /// 融资类型类别
        /// </summary>
        public const string CATE_GORY = "3";

        /// <summary>
        /// 市场利率
        /// </summary>
        public const string MARKET_PRICE = "4";

        /// <summary>
        /// 币种
        /// </summary>
        public const string CUR_ID = "5";

        /// <summary>
        /// 费用
        /// </summary>
        public const string FEE = "6";

        /// <summary>
        ///是否按比率  0-否 1-是
        /// </summary>
        public const string FEE_RADIO = "7";

        /// <summary>
        /// 费用币种
        /// </summary>
        public const string FEE_CUR_ID = "8";
    }

    /// <summary>
    /// 融资类型管理消息请求类
    /// </summary>
    public class FinacingTypeRequest
    {
        /// <summary>
        /// One static logger is shared by all four request methods, which log each message before
        /// returning it.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(FinacingTypeRequest));

        /// <summary>
        /// This is the common row builder for ADD, QUERY and EDIT. It always creates exactly one
        /// row, even when nothing gets written into it.
        /// </summary>
        private static JALRITIA.Net.Message GetFinacingTypeMessage(FinacingType finacingType, string messageType)
        {
            Message message = Packet.CreateRequestMessage(messageType, RuntimeValues.ActiveMarketId, null);
            DataRow reqRow = message.NewRow();

            // A null finacingType is allowed here. The result is then a message with one empty
            // row, which is what QueryRequest(null) sends.
            if (finacingType != null)
            {
                // The id is written only for EDIT, so ADD and QUERY rows never carry field "1".
                if (messageType.Equals(FinacingTypeRequestType.EDIT))
                {
                    reqRow.SetLong(FinacingTypeTag.ID, finacingType.Id);
                }

                // Empty strings are treated like null and left out. An empty string is therefore
                // never sent for name, category, currency or fee currency.
                if (!string.IsNullOrEmpty(finacingType.Name))
                {
                    reqRow.SetString(FinacingTypeTag.NAME, finacingType.Name);
                }
                if (!string.IsNullOrEmpty(finacingType.Category))
                {
                    reqRow.SetString(FinacingTypeTag.CATE_GORY, finacingType.Category);
                }
                // Market price and fee go out only with ADD and EDIT. A QUERY row can carry at
                // most name, category, currency, fee-ratio flag and fee currency.
                if (!messageType.Equals(FinacingTypeRequestType.QUERY))
                {
                    // Nullable values are added only when set. For example, Fee = 50 adds field
                    // "6" with 50, while Fee = null leaves field "6" out.
                    if (finacingType.MarketPrice != null)
                    {
                        reqRow.SetLong(FinacingTypeTag.MARKET_PRICE, finacingType.MarketPrice.Value);
                    }
                    if (finacingType.Fee != null)
                    {
                        reqRow.SetLong(FinacingTypeTag.FEE, finacingType.Fee.Value);
                    }
                }
                if (!string.IsNullOrEmpty(finacingType.CurId))
                {
                    reqRow.SetString(FinacingTypeTag.CUR_ID, finacingType.CurId);
                }
                if (finacingType.FeeRadio != null)
                {
                    reqRow.SetBool(FinacingTypeTag.FEE_RADIO, finacingType.FeeRadio.Value);
                }
                if (!string.IsNullOrEmpty(finacingType.FeeCurId))
                {
                    reqRow.SetString(FinacingTypeTag.FEE_CUR_ID, finacingType.FeeCurId);
                }
            }
            return message;
        }

        public static JALRITIA.Net.Message AddRequest(FinacingType type)
        {
            // A name is required here. A null or empty name returns null instead of a message, so
            // callers must check the result before sending it. The type argument itself must not
            // be null, because its Name is read before any other check.
            if (string.IsNullOrEmpty(type.Name))
            {
                return null;
            }
            Message message = GetFinacingTypeMessage(type, FinacingTypeRequestType.ADD);
            logger.Debug(message.ToString());
            return message;
        }

        public static JALRITIA.Net.Message QueryRequest(FinacingType type)
        {
            // Unlike add and edit, query has no name check, and a null type is passed straight to
            // the builder.
            Message message = GetFinacingTypeMessage(type, FinacingTypeRequestType.QUERY);
            logger.Debug(message.ToString());
            return message;
        }

        public static JALRITIA.Net.Message EditRequest(FinacingType type)
        {
            // This is the same name check as AddRequest. On success the row also carries type.Id
            // in field "1", because the builder writes the id for EDIT.
            if (string.IsNullOrEmpty(type.Name))
            {
                return null;
            }
            Message message = GetFinacingTypeMessage(type, FinacingTypeRequestType.EDIT);
            logger.Debug(message.ToString());
            return message;
        }

        public static JALRITIA.Net.Message DeleteRequest(long typeID)
        {
            // Delete builds its row directly with only the id in field "1" and bypasses the shared
            // builder.
            Message message = Packet.CreateRequestMessage(FinacingTypeRequestType.DELETE, RuntimeValues.ActiveMarketId, null);
            DataRow reqRow = message.NewRow();

            reqRow.SetLong(FinacingTypeTag.ID, typeID);
            logger.Debug(message.ToString());
            return message;
        }
    }

    /// <summary>
    /// 融资类型新增应答
    /// </summary>
    public class FinacingTypeAddResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FinacingTypeAddResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int error = message.Header.GetInt(Tags.ERR_NO);

            // The result is -1 when the header reports an error or when no rows came back. If
            // there are several rows, the id from the last row wins, because each pass of the loop
            // overwrites typeID.
            long typeID = -1;
            if (error == 0)
            {
                foreach (DataRow reqRow in message)
                {
                    typeID = reqRow.GetLong(FinacingTypeTag.ID);
                }
            }
            else
            {
                logger.Error("error: {0}", error);
            }
            return typeID;
        }
    }

    /// <summary>
    /// 融资类型查询应答
    /// </summary>
    public class FinacingTypeQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FinacingTypeQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int error = message.Header.GetInt(Tags.ERR_NO);

            // The list stays null on a nonzero error and is created, possibly empty, on success.
            // Callers can thus tell a failure apart from a query that matched nothing.
            List<FinacingType> typeList = null;
            if (error == 0)
            {
                typeList = new List<FinacingType>();
                foreach (DataRow reqRow in message)
                {
                    FinacingType type = new FinacingType();

                    // Each reply row becomes one FinacingType using the same tags as the requests.
                    // MarketPrice, Fee and FeeRadio are filled from GetLong and GetBool, so this
                    // code does not leave them null.
                    type.Id = reqRow.GetLong(FinacingTypeTag.ID);
                    type.Name = reqRow.GetString(FinacingTypeTag.NAME);
                    type.Category = reqRow.GetString(FinacingTypeTag.CATE_GORY);
                    type.MarketPrice = reqRow.GetLong(FinacingTypeTag.MARKET_PRICE);
                    type.CurId = reqRow.GetString(FinacingTypeTag.CUR_ID);
                    type.Fee = reqRow.GetLong(FinacingTypeTag.FEE);
                    type.FeeRadio = reqRow.GetBool(FinacingTypeTag.FEE_RADIO);
                    type.FeeCurId = reqRow.GetString(FinacingTypeTag.FEE_CUR_ID);

                    typeList.Add(type);
                }
            }
            else
            {
                logger.Error("error: {0}", error);
            }
            return typeList;
        }
    }

    /// <summary>
    /// 融资类型编辑应答
    /// </summary>
    public class FinacingTypeEditResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FinacingTypeEditResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // Convert returns the raw header error number as a boxed int. As in the add and query
            // converters, 0 is the success value.
            return message.Header.GetInt(Tags.ERR_NO);
        }
    }

    /// <summary>
    /// 融资类型删除应答
    /// </summary>
    public class FinacingTypeDeleteResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FinacingTypeDeleteResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // This works the same way as the edit reply: the caller receives the header error
            // number boxed as an int.
            return message.Header.GetInt(Tags.ERR_NO);
        }
    }

    /// <summary>
    /// 融资类型
    /// </summary>
    public class FinacingType
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Category { get; set; }
        /// <summary>
        /// These properties are nullable, and a null MarketPrice, Fee or FeeRadio keeps that field
        /// out of add and edit requests. Id is a plain long, and only edit requests send it.
        /// </summary>
        public long? MarketPrice { get; set; }
        public string CurId { get; set; }
        public long? Fee { get; set; }
        public bool? FeeRadio { get; set; }
        public string FeeCurId { get; set; }
    }
}
