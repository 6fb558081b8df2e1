/*
 * Builds goods request messages for the active market and turns the server's replies back into
 * objects. Each static method on GoodsRequest creates a message with Packet.CreateRequestMessage,
 * usually adds one DataRow, and writes fields under string keys: '1' ID, '2' name, '3' parent ID,
 * '5' a nested property group, '6' broker member ID and '7' the CH goods ID. The matching
 * MessageConverter classes first read the response code from the message header, where 0 counts as
 * success. They then either return that code or rebuild Goods, GoodsCH or a paged list from the
 * same keys. Goods and GoodsProperty carry the data in both directions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    /// <summary>
    /// Static builders with no state of their own; each reads RuntimeValues.ActiveMarketId at call
    /// time, so the message targets whichever market is active then, and each logs the finished
    /// message at debug level before returning it.
    /// </summary>
    public class GoodsRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(GoodsRequest));

        // 增加商品
        public static Message GoodsAddRequest(Goods goods)
        {
            // Only the add builder validates its input: a null goods, or an empty ID or name, is
            // logged and yields null instead of a message, so callers must handle a null return.
            if (goods == null || string.IsNullOrEmpty(goods.ID) || string.IsNullOrEmpty(goods.Name))
            {
                logger.Error("参数错误");
                return null;
            }

            // The request type selects the server operation; all fields go into the single row
            // created next.
            Message message = Packet.CreateRequestMessage(TradingTagInfo.GoodsRequestType.ADD, RuntimeValues.ActiveMarketId);
            DataRow dataRow = message.NewRow();

            // ID and name are always written; the optional fields below are left out of the row
            // when they are null or empty.
            dataRow.SetString("1", goods.ID)
                   .SetString("2", goods.Name);

            if (!string.IsNullOrEmpty(goods.ParentID))
            {
                dataRow.SetString("3", goods.ParentID);
            }

            // Properties stays null until AddProperty is first called, hence both checks; an empty
            // list writes no group. Each property becomes a subrow with its name under '2' and
            // value under '3'; the property ID key '1' is not written on add, unlike in
            // GoodsEditRequest.
            if (goods.Properties != null && goods.Properties.Count > 0)
            {
                DataGroup dataGroup = new DataGroup();
                foreach (GoodsProperty property in goods.Properties)
                {
                    DataRow subRow = dataGroup.NewRow();
                    subRow.SetString("2", property.PropertyName)
                          .SetString("3", property.PropertyValue);
                }

                // The group is attached only after it has been filled; '5' is also the key the
                // query responses read nested rows from.
                dataRow.SetGroup("5", dataGroup);
            }
            if (!String.IsNullOrEmpty(goods.BrokerMemberID))
            {
                dataRow.SetString("6", goods.BrokerMemberID);
            }

            logger.Debug(message.ToString());
            return message;
        }

        // 查询全部商品
        public static Message GoodsQueryAllRequest()
        {
            // No row is added, so this request carries only the header with type and market.
            Message message = Packet.CreateRequestMessage(TradingTagInfo.GoodsRequestType.QUERY_ALL, RuntimeValues.ActiveMarketId);

            logger.Debug(message.ToString());
            return message;
        }

        // 按ID查询商品
        public static Message GoodsQueryByIDRequest(string goodsID)
        {
            // goodsID is written as given, without the checks done in GoodsAddRequest.
            Message message = Packet.CreateRequestMessage(TradingTagInfo.GoodsRequestType.QUERY_BY_ID, RuntimeValues.ActiveMarketId);
            DataRow dataRow = message.NewRow();

            dataRow.SetString("1", goodsID);

            logger.Debug(message.ToString());
            return message;
        }

        // 修改商品
        public static Message GoodsEditRequest(Goods goods)
        {
            // Edit rejects only a null goods, and does so without logging; the ID is always
            // written and every other field only when set, so fields left empty are not in the
            // row.
            if (goods == null)
            {
                return null;
            }

            Message message = Packet.CreateRequestMessage(TradingTagInfo.GoodsRequestType.EDIT, RuntimeValues.ActiveMarketId);
            DataRow dataRow = message.NewRow();

            dataRow.SetString("1", goods.ID);

            if (!string.IsNullOrEmpty(goods.Name))
            {
                dataRow.SetString("2", goods.Name);
            }
            if (!string.IsNullOrEmpty(goods.ParentID))
            {
                dataRow.SetString("3", goods.ParentID);
            }
            if (!string.IsNullOrEmpty(goods.BrokerMemberID))
            {
                dataRow.SetString("6", goods.BrokerMemberID);
            }
            if (goods.Properties != null && goods.Properties.Count > 0)
            {
                DataGroup dataGroup = new DataGroup();
                foreach (GoodsProperty property in goods.Properties)
                {
                    DataRow subRow = dataGroup.NewRow();
                    // PropertyID has a value only for properties built with an ID, such as those
                    // read by GoodsQueryByIDResponse; SetLong needs the unwrapped value, and a
                    // property without one is sent with just its name and value.
                    if (property.PropertyID != null)
                    {
                        subRow.SetLong("1", property.PropertyID.Value);
                    }
                    subRow.SetString("2", property.PropertyName)
                          .SetString("3", property.PropertyValue);
                }

                dataRow.SetGroup("5", dataGroup);
            }

            logger.Debug(message.ToString());
            return message;

        }

        // 删除商品
        public static Message GoodsDeleteRequest(string goodsID)
        {
            // Same single-field layout as GoodsQueryByIDRequest, differing only in the request
            // type.
            Message message = Packet.CreateRequestMessage(TradingTagInfo.GoodsRequestType.DELETE, RuntimeValues.ActiveMarketId);
            DataRow dataRow = message.NewRow();

            dataRow.SetString("1", goodsID);

            logger.Debug(message.ToString());
            return message;
        }

        // 增加商品对照
        public static Message GoodsCHAddRequest(Goods goods, string GoodsIdCH)
        {
            // Writes the same fields as GoodsAddRequest plus the CH goods ID under '7', but
            // without its null, ID and name checks, so goods must be non-null here.
            Message message = Packet.CreateRequestMessage(TradingTagInfo.GoodsRequestType.ADD_CH, RuntimeValues.ActiveMarketId);
            DataRow dataRow = message.NewRow();

            dataRow.SetString("1", goods.ID)
                   .SetString("2", goods.Name);

            if (!string.IsNullOrEmpty(goods.ParentID))
            {
                dataRow.SetString("3", goods.ParentID);
            }

            if (goods.Properties != null && goods.Properties.Count > 0)
            {
                DataGroup dataGroup = new DataGroup();
                foreach (GoodsProperty property in goods.Properties)
                {
                    DataRow subRow = dataGroup.NewRow();
                    subRow.SetString("2", property.PropertyName)
                          .SetString("3", property.PropertyValue);
                }

                dataRow.SetGroup("5", dataGroup);
            }
            if (!String.IsNullOrEmpty(goods.BrokerMemberID))
            {
                dataRow.SetString("6", goods.BrokerMemberID);
            }
            // An empty GoodsIdCH leaves key '7' out of the row entirely.
            if (!string.IsNullOrEmpty(GoodsIdCH))
            {
                dataRow.SetString("7", GoodsIdCH);
            }
            logger.Debug(message.ToString());
            return message;
        }

        // 查询商品对照
        public static Message GoodsCHQueryRequest(string goodsIdCH, string goodsName, bool? status, int start, int limit)   //增加对照商品的“状态”查询选项
        {
            // Every filter is optional. For example, GoodsCHQueryRequest(null, "steel", true, 0,
            // 20) writes '2'="steel", '10'=true, '102'=0 and '103'=20, and no '7'.
            Message message = Packet.CreateRequestMessage(TradingTagInfo.GoodsRequestType.QUERY_CH, RuntimeValues.ActiveMarketId);
            DataRow dataRow = message.NewRow();
            if (!string.IsNullOrEmpty(goodsIdCH))
            {
                dataRow.SetString("7", goodsIdCH);
            }
            if (!string.IsNullOrEmpty(goodsName))
            {
                dataRow.SetString("2", goodsName);
            }
            // A null status leaves key '10' out, so no status filter is sent; true and false are
            // both sent as values.
            if (status != null)
            {
                dataRow.SetBool("10", status.Value);
            }
            // Paging is always sent, using keys '102' and '103', the same keys the response reads
            // start and limit from.
            dataRow.SetInt("102", start);
            dataRow.SetInt("103", limit);
            logger.Debug(message.ToString());
            return message;
        }
    }

    // 增加商品应答类
    public class GoodsAddResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(GoodsAddResponse));

        /// <summary>
        /// Returns the header response code boxed as an object and logs it as an error when
        /// non-zero; callers unbox the int and compare it with 0.
        /// </summary>
        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());

            int errorcode = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (errorcode != 0)
            {
                logger.Error("goods add error: {0}", errorcode);
            }

            return errorcode;
        }
    }

    // 修改商品应答类
    public class GoodsEditResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(GoodsEditResponse));

        /// <summary>
        /// Same pattern as GoodsAddResponse: the code is returned as is and logged only when
        /// non-zero.
        /// </summary>
        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());

            int errorcode = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (errorcode != 0)
            {
                logger.Error("goods edit error: {0}", errorcode);
            }

            return errorcode;
        }
    }

    // 删除商品应答类
    public class GoodsDeleteResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(GoodsDeleteResponse));

        /// <summary>
        /// Same pattern as GoodsAddResponse, for delete.
        /// </summary>
        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());

            int errorcode = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (errorcode != 0)
            {
                logger.Error("goods delete error: {0}", errorcode);
            }

            return errorcode;
        }
    }

    // 查询全部商品应答类
    public class GoodsQueryAllResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(GoodsQueryAllResponse));

        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());

            int errorcode = message.Header.GetInt(Packet.RESPONSE_CODE);
            // goodsAll stays null on a non-zero code, so a failed query can be told apart from an
            // empty list.
            List<Goods> goodsAll = null;

            if (errorcode == 0)
            {
                goodsAll = new List<Goods>();
                foreach (DataRow row in message)
                {
                    // Goods are read from the subrows of group '5' in each top-level row, not from
                    // the rows themselves; a row without that group adds nothing.
                    DataGroup properties = row.GetGroup("5");
                    if (properties != null)
                    {
                        foreach (DataRow subRow in properties)
                        {
                            // Only ID, name, parent ID and broker member ID are filled; properties
                            // are not read here, so Properties stays null on these objects.
                            Goods goods = new Goods();
                            goods.ID = subRow.GetString("1");
                            goods.Name = subRow.GetString("2");
                            goods.ParentID = subRow.GetString("3");
                            goods.BrokerMemberID = subRow.GetString("6");

                            goodsAll.Add(goods);
                        }
                    }
                }
            }
            else
            {
                logger.Error("goods query all error：{0}", errorcode);
            }

            return goodsAll;
        }
    }

    // 按ID查询商品应答类
    public class GoodsQueryByIDResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(GoodsQueryByIDResponse));

        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());

            int errorcode = message.Header.GetInt(Packet.RESPONSE_CODE);
            // goods stays null on error or when the response has no rows.
            Goods goods = null;
            if (errorcode == 0)
            {
                // A new Goods is built for each row and replaces the previous one, so with several
                // rows the last row's goods is returned.
                foreach (DataRow row in message)
                {
                    goods = new Goods();
                    goods.ID = row.GetString("1");
                    goods.Name = row.GetString("2");
                    goods.ParentID = row.GetString("3");

                    DataGroup properties = row.GetGroup("5");
                    if (properties != null)
                    {
                        foreach (DataRow subRow in properties)
                        {
                            // These properties keep their ID from key '1', which lets
                            // GoodsEditRequest send that ID back for each existing property.
                            goods.AddProperty(subRow.GetLong("1"),
                                              subRow.GetString("2"),
                                              subRow.GetString("3"));
                        }
                    }
                    goods.BrokerMemberID = row.GetString("6");
                }
            }
            else
            {
                logger.Error("goods query by id error: {0}", errorcode);
            }

            return goods;
        }
    }

    // 增加商品对照应答类
    public class GoodsCHAddResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(GoodsCHAddResponse));

        /// <summary>
        /// Same pattern as GoodsAddResponse, for the CH add reply.
        /// </summary>
        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());

            int errorcode = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (errorcode != 0)
            {
                logger.Error("CH goods add error: {0}", errorcode);
            }

            return errorcode;
        }
    }

    // 查询商品对照应答类
    public class GoodsCHQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(GoodsCHQueryResponse));

        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());

            int errorcode = message.Header.GetInt(Packet.RESPONSE_CODE);
            // results stays null on error, when there are no rows, or when no row has group '110';
            // a present but empty group still yields a page with an empty list.
            PageResult<GoodsCH> results = null;
            List<GoodsCH> goodssCH = null;
            if (errorcode == 0)
            {
                // Each row that holds group '110' builds a fresh list and page, so with several
                // such rows the last one is returned.
                foreach (DataRow row in message)
                {
                    // Paging values come from the row, not the header: '102' start, '103' limit,
                    // '104' total count.
                    int start = row.GetInt("102");
                    int limit = row.GetInt("103");
                    int total = row.GetInt("104");

                    DataGroup goodsResult = row.GetGroup("110");

                    if (goodsResult != null)
                    {
                        goodssCH = new List<GoodsCH>();
                        foreach (DataRow subRow in goodsResult)
                        {
                            GoodsCH goodsCH = new GoodsCH();
                            goodsCH.GoodId_CH = subRow.GetString("7");
                            goodsCH.GoodName_CH = subRow.GetString("2");
                            // Status is read only when field '10' has text; otherwise Status_CH
                            // stays null instead of defaulting to false.
                            if (!string.IsNullOrEmpty(subRow.GetString("10")))
                            {
                                goodsCH.Status_CH = subRow.GetBool("10");
                            }
                            goodssCH.Add(goodsCH);
                        }

                        results = new PageResult<GoodsCH>(start, limit, total, goodssCH);
                    }
                }
            }
            else
            {
                logger.Error("CH goods query error: {0}", errorcode);
            }

            return results;
        }
    }

    // 商品定义
    public class Goods
    {
        public const string SPOT = "1";    // 现货
        public const string FORWARD = "2"; // 远期

        /// <summary>
        /// 商品ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 商品名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 上级商品代码
        /// </summary>
        public string ParentID { get; set; }

        // 扩展属性
        private List<GoodsProperty> properties;
        /// <summary>
        /// Returns null until the first AddProperty call, otherwise a read-only wrapper over the
        /// internal list; callers cannot add through it, but it shows later AddProperty calls.
        /// </summary>
        public IList<GoodsProperty> Properties
        {
            get
            {
                if (properties == null)
                {
                    return null;
                }
                return properties.AsReadOnly();
            }
        }

        /// <summary>
        /// 经纪会员号
        /// </summary>
        public string BrokerMemberID { get; set; }

        /// <summary>
        /// Creates the list on the first add, which is why Properties can be null; this overload
        /// leaves PropertyID null.
        /// </summary>
        public void AddProperty(string name, string value)
        {
            if (properties == null)
            {
                properties = new List<GoodsProperty>();
            }

            properties.Add(new GoodsProperty(name, value));
        }

        /// <summary>
        /// Used when the server supplied a property ID, so that a later edit can send that ID back
        /// under key '1'.
        /// </summary>
        public void AddProperty(long id, string name, string value)
        {
            if (properties == null)
            {
                properties = new List<GoodsProperty>();
            }

            properties.Add(new GoodsProperty(id, name, value));
        }
    }
    // 商品对照定义
    public class GoodsCH 
    {
        /// <summary>
        /// 商品对照ID
        /// </summary>
        public string GoodId_CH { get; set; }

        /// <summary>
        /// 商品对照名
        /// </summary>
        public string GoodName_CH { get; set; }

         /// <summary>
        /// 商品对照状态
        /// </summary>
        public bool? Status_CH { get; set; }
    }

    // 商品属性定义
    public class GoodsProperty
    {
        /// <summary>
        /// Nullable so that properties created by name only can be told apart; GoodsEditRequest
        /// writes key '1' only when this has a value.
        /// </summary>
        public long? PropertyID { get; set; }

        public string PropertyName { get; set; }

        public string PropertyValue { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="name">属性名</param>
        /// <param name="value">属性值</param>
        public GoodsProperty(string name, string value)
        {
            this.PropertyName = name;
            this.PropertyValue = value;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id">属性ID</param>
        /// <param name="name">属性名</param>
        /// <param name="value">属性值</param>
        public GoodsProperty(long id, string name, string value)
        {
            this.PropertyID = id;
            this.PropertyName = name;
            this.PropertyValue = value;
        }
    }
}
