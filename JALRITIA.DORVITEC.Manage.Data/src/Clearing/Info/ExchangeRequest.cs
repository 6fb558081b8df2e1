/*
 * Builds the request messages that add, edit, query and delete exchange records for the active
 * market. GetExchangeMessage maps every set property of an Exchange onto one row using the
 * ExchangeTag constants. It is shared by the add, edit and query builders, which differ only in
 * message type, while DeleteRequest writes one row per ID instead. Add and edit return null when
 * the exchange or its name is absent, so callers check the result before sending.
 */
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    public class ExchangeRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ExchangeRequest));


        /// <summary>
        /// 生成查询交易所的空消息
        /// </summary>
        /// <returns></returns>
        public static Message Create()
        {
            // Unlike QueryRequest, this message has no rows at all, so no filter fields are sent.
            Message message = Packet.CreateRequestMessage(ExchangeRequestType.QUERY, RuntimeValues.ActiveMarketId, null, null, null, null);

            return message;
        }

        /// <summary>
        /// 将交易所信息转换为消息
        /// </summary>
        /// <param name="exchange"></param>
        /// <returns></returns>
        public static Message GetExchangeMessage(Exchange exchange, string messageType)
        {
            // Precondition: exchange must be non-null, since its properties are read below without
            // a check; AddRequest and EditRequest ensure this before calling.
            Message message = Packet.CreateRequestMessage(messageType, RuntimeValues.ActiveMarketId, null, null, null, null);

            DataRow item = message.NewRow();
            // An empty string is treated like null, and its tag is left out of the row.
            if (!string.IsNullOrEmpty(exchange.Id))
                item.SetString(ExchangeTag.ID, exchange.Id);
            if (!string.IsNullOrEmpty(exchange.Name))
                item.SetString(ExchangeTag.NAME, exchange.Name);
            // Clearing is a non-nullable bool, so it is written on every message, false included;
            // a query built here therefore always carries the clearing flag.
            item.SetBool(ExchangeTag.CLEARING, exchange.Clearing);
            if (!string.IsNullOrEmpty(exchange.CurId))
                item.SetString(ExchangeTag.CUR_ID, exchange.CurId);
            // TimeId is written only when it holds a value, so the cast to long only runs in that
            // case.
            if (exchange.TimeId != null)
                item.SetLong(ExchangeTag.TIME_ID, (long)exchange.TimeId);
            if (!string.IsNullOrEmpty(exchange.Address))
                item.SetString(ExchangeTag.ADDRESS, exchange.Address);
            if (!string.IsNullOrEmpty(exchange.Website))
                item.SetString(ExchangeTag.WEBSITE, exchange.Website);
            if (!string.IsNullOrEmpty(exchange.Phone))
                item.SetString(ExchangeTag.PHONE, exchange.Phone);
            if (!string.IsNullOrEmpty(exchange.Contactor))
                item.SetString(ExchangeTag.CONTACTOR, exchange.Contactor);
            if (!string.IsNullOrEmpty(exchange.ContactorPhone))
                item.SetString(ExchangeTag.CONTACTOR_PHONE, exchange.ContactorPhone);
            if (!string.IsNullOrEmpty(exchange.Remark))
                item.SetString(ExchangeTag.REMARK, exchange.Remark);

            return message;
        }

        /// <summary>
        /// 请求添加交易所
        /// </summary>
        /// <param name="exchange"></param>
        /// <returns></returns>
        public static Message AddRequest(Exchange exchange)
        {
            // Name is the only field required here and an absent Id is allowed; a null return
            // tells the caller that no message was built.
            if (exchange == null || string.IsNullOrEmpty(exchange.Name))
                return null;

            Message message = GetExchangeMessage(exchange, ExchangeRequestType.ADD);

            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 请求编辑交易所
        /// </summary>
        /// <param name="exchange"></param>
        /// <returns></returns>
        public static Message EditRequest(Exchange exchange)
        {
            // Same check as AddRequest: only Name is required, so an edit without an Id still
            // produces a message, with no ID tag.
            if (exchange == null || string.IsNullOrEmpty(exchange.Name))
                return null;

            Message message = GetExchangeMessage(exchange, ExchangeRequestType.EDIT);

            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 请求查询交易所
        /// </summary>
        /// <param name="exchange"></param>
        /// <returns></returns>
        public static Message QueryRequest(Exchange exchange)
        {
            Message message = GetExchangeMessage(exchange, ExchangeRequestType.QUERY);

            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 请求删除交易所
        /// </summary>
        /// <param name="exchangeIDs"></param>
        /// <returns></returns>
        public static Message DeleteRequest(params string[] exchangeIDs)
        {
            // Writes one row per ID, each carrying only the ID tag. For example, two IDs give two
            // rows, and a call with no arguments gives a message with no rows;
            // ExchangeDeleteResponse reads a result back for each row.
            Message message = Packet.CreateRequestMessage(ExchangeRequestType.DELETE, RuntimeValues.ActiveMarketId, null, null, null, null);

            foreach (string id in exchangeIDs)
            {
                DataRow item = message.NewRow();
                item.SetString(ExchangeTag.ID, id);
            }

            logger.Debug(message.ToString());
            return message;
        }
    }

    /// <summary>
    /// 请求交易所的报文标签
    /// </summary>
    public class ExchangeTag
    {
        /// <summary>
        /// These values must stay in step with the reads in ExchangeQueryResponse and
        /// ExchangeDeleteResponse, which use the same constants.
        /// </summary>
        public const string ID = "1";
        public const string NAME = "2";
        public const string CLEARING = "3";
        public const string CUR_ID = "4";
        public const string TIME_ID = "5";
        public const string ADDRESS = "6";
        public const string WEBSITE = "7";
        public const string PHONE = "8";
        public const string CONTACTOR = "9";
        public const string CONTACTOR_PHONE = "10";
        public const string REMARK = "11";
    }

    /// <summary>
    /// 请求交易所的报文类型
    /// </summary>
    public class ExchangeRequestType
    {
        public const string ADD = "504";
        public const string QUERY = "505";
        public const string EDIT = "506";
        public const string DELETE = "507";
    }
}
