/*
 * Builds request messages that add, edit, delete and query per-goods prices, and converts the
 * matching replies into goods IDs or paged lists. Each Request method creates a message from a
 * MessageType code and the active market ID, fills one row with numbered field tags, logs it and
 * returns it. The nested Response converters read the same tags back. The Query and QueryHistory
 * replies share the VoucherPriceInfo row layout and the paging tags in Tag, and those paging tags
 * sit in the same row as the data fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;


namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    // 融资融券单价
    public class VoucherPrice
    {
        /// <summary>
        /// Shared by every Request method and Response converter below; each one logs the full
        /// message text at debug level.
        /// </summary>
        static Logger logger = LoggerManager.GetLogger(typeof(VoucherPrice));//日志记录

        //定义公用类
        public class VoucherPriceInfo
        {
            public string ExchangeId
            {
                get;
                set;
            }
            public string GoodsId
            {
                get;
                set;
            }
            /// <summary>
            /// Kept as the raw string from field 3 of a reply row; no date parsing is done here.
            /// </summary>
            public string OpenDay
            {
                get;
                set;
            }
            /// <summary>
            /// Read from reply field 4 with GetLong and sent as request field 3 by Add and Edit, so
            /// the same long value travels both ways without conversion.
            /// </summary>
            public long Price
            {
                get;
                set;
            }
            public string Remark
            {
                get;
                set;
            }
            public long OperatorId
            {
                get;
                set;
            }
            /// <summary>
            /// Nullable because the converters leave it null when field 7 is missing from a row,
            /// instead of calling GetDate on an absent value.
            /// </summary>
            public DateTime? OperatorTime
            {
                get;
                set;
            }
        }
        /// <summary>
        /// Paging tags use 100 to 102 so they can share one row with data fields numbered from 1.
        /// Query and QueryHistory write START and LIMIT, and their converters read all three back
        /// from the first reply row.
        /// </summary>
        public static class Tag
        {
            /// <summary>
            /// 起始位置
            /// </summary>
            public const string START = "100";
            /// <summary>
            /// 每页最大
            /// </summary>
            public const string LIMIT = "101";
            /// <summary>
            /// 总行数
            /// </summary>
            public const string TOTAL_SIZE = "102";
        }
        /// <summary>
        /// Codes passed to Packet.CreateRequestMessage; each Request method picks one, and the
        /// Response converter of the same name decodes its reply.
        /// </summary>
        public static class MessageType
        {
            /// <summary>
            /// 添加融资融券定价信息
            /// </summary>
            public const string ADD = "1210";
            /// <summary>
            /// 修改融资融券定价
            /// </summary>
            public const string EDIT = "1211";
            /// <summary>
            /// 修改融资融券定价-查询
            /// </summary>
            public const string QUERY = "1216";
            /// <summary>
            /// 修改融资融券定价-历史查询
            /// </summary>
            public const string QUERYHISTORY = "1230";
           /// <summary>
           /// 删除融资融券定价
           /// </summary>
            public const string DELETE = "1233";
        }
        /// <summary>
        /// 封装请求报文
        /// </summary>
         public static class Request
         {
             /// <summary>
             /// Writes market, goods, price and remark as fields 1 to 4 of a single row. The market
             /// ID comes from RuntimeValues, so field 1 matches the market given to the message
             /// header.
             /// </summary>
             public static Message Add(string goodsId, long price, string remark)
             {
                 Message message = Packet.CreateRequestMessage(MessageType.ADD, RuntimeValues.ActiveMarketId);
                 DataRow row = message.NewRow();
                 row.SetString("1", RuntimeValues.ActiveMarketId);
                 row.SetString("2", goodsId);
                 row.SetLong("3", price);
                 row.SetString("4", remark);

                 logger.Debug(message.ToString());
                 return message;
             }
             /// <summary>
             /// Same four-field row as Add; only the message type, EDIT instead of ADD, tells the
             /// two requests apart.
             /// </summary>
             public static Message Edit(string goodsId, long price, string remark)
             {
                 Message message = Packet.CreateRequestMessage(MessageType.EDIT, RuntimeValues.ActiveMarketId);

                 DataRow row = message.NewRow();
                 row.SetString("1", RuntimeValues.ActiveMarketId);
                 row.SetString("2", goodsId);
                 row.SetLong("3", price);
                 row.SetString("4", remark);

                 logger.Debug(message.ToString());
                 return message;
             }
             /// <summary>
             /// Sends only fields 1 and 2, the market and goods ID, with no price or remark.
             /// </summary>
             public static Message Delete(string  goodsId)
             {
                 Message message = Packet.CreateRequestMessage(MessageType.DELETE, RuntimeValues.ActiveMarketId);

                 DataRow row = message.NewRow();

                 row.SetString("1", RuntimeValues.ActiveMarketId);
                 row.SetString("2", goodsId);

                 logger.Debug(message.ToString());
                 return message;
             }
             /// <summary>
             /// This row carries no market field 1. The goods filter is optional, and the paging
             /// values always go in fields 100 and 101.
             /// </summary>
             public static Message Query(string goodsId,int start, int limit)
             {

                 Message message = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId);

                 DataRow row = message.NewRow();
                 // A null or empty goodsId leaves field 2 out of the row rather than sending an
                 // empty string.
                 if (!string.IsNullOrEmpty(goodsId))
                 {
                     row.SetString("2", goodsId);
                 }
                 row.SetInt(Tag.START, start);
                 row.SetInt(Tag.LIMIT, limit);
                 logger.Debug(message.ToString());
                 return message;
             }
             /// <summary>
             /// Goods ID and both ends of the date range are each added only when given. For
             /// example, a call with both dates null sends just the market, the paging values and,
             /// if present, the goods ID.
             /// </summary>
             public static Message QueryHistory(string marketid,string goodsId, DateTime? starttime, DateTime? endtime, int start, int limit)
             {

                 Message message = Packet.CreateRequestMessage(MessageType.QUERYHISTORY, RuntimeValues.ActiveMarketId);

                 DataRow row = message.NewRow();
                 row.SetString("1", RuntimeValues.ActiveMarketId);
                 if (!string.IsNullOrEmpty(goodsId))
                 {
                     row.SetString("2", goodsId);
                 }
                 if (starttime.HasValue)
                 {
                     row.SetDate("3", starttime.Value);
                 }
                 if (endtime.HasValue)
                 {
                     row.SetDate("4", endtime.Value);
                 }
                 row.SetInt(Tag.START, start);
                 row.SetInt(Tag.LIMIT, limit);

                 logger.Debug(message.ToString());
                 return message;
             }
         }
         /// <summary>
         /// 转化响应报文
         /// </summary>
         public static class Response
         {
             /// <summary>
             /// Returns the field 1 string of the first reply row as the goods ID, or string.Empty
             /// when the reply has no rows.
             /// </summary>
             public class Add : MessageConverter
             {
                 public object Convert(Message message)
                 {
                     logger.Debug(message.ToString());

                     string goodsId = string.Empty;

                   
                     if (message.Count > 0)
                     {
                      goodsId= message[0].GetString("1");                       
                     }
                     return goodsId;
                 }
             }
             /// <summary>
             /// Decodes the same way as Add: field 1 of the first row, or string.Empty for a reply
             /// with no rows.
             /// </summary>
             public class Edit : MessageConverter
             {
                 public object Convert(Message message)
                 {
                     logger.Debug(message.ToString());

                    string goodsId = string.Empty;
                 
                     if (message.Count > 0)
                     {
                         goodsId = message[0].GetString("1");
                     }
                     return goodsId;
                 }
             }
             /// <summary>
             /// Reads field 2 of the first row, the same tag the Delete request used for the goods
             /// ID, and returns string.Empty when there are no rows.
             /// </summary>
             public class Delete : MessageConverter
             {
                 public object Convert(Message message)
                 {
                     logger.Debug(message.ToString());


                     string goodsId = string.Empty;

                    
                     if (message.Count > 0)
                     {
                         goodsId = message[0].GetString("2");                     
                     }
                     return goodsId;
                 }
             }
             /// <summary>
             /// Expects at least one reply row, because the paging values and the item group all
             /// come from message[0].
             /// </summary>
             public class Query : MessageConverter
             {
                 public object Convert(Message message)
                 {
                     logger.Debug(message.ToString());
                     
                     int start = message[0].GetInt(Tag.START);
                     int limit = message[0].GetInt(Tag.LIMIT);
                    
                     // TOTAL_SIZE (102) is only read here; the requests send just START and LIMIT.
                     int total = message[0].GetInt(Tag.TOTAL_SIZE);
                     List<VoucherPriceInfo> resultContent = new List<VoucherPriceInfo>();

                     // Group 1 holds one row per price entry. A missing or empty group yields an
                     // empty list, which is still wrapped in a PageResult with the reply's paging
                     // numbers.
                     DataGroup dataGroup = message[0].GetGroup("1");
                     if (dataGroup != null && dataGroup.Count > 0)
                     {
                         for (int i = 0; i < dataGroup.Count; i++)
                         {
                             // Fields 1 to 7 map to the VoucherPriceInfo properties in order, so a
                             // group of 3 rows produces a list of 3 items. Field 7 is checked for
                             // null first, so OperatorTime stays null when the field is absent.
                             resultContent.Add(new VoucherPriceInfo
                             {
                                 ExchangeId = dataGroup[i].GetString("1"),
                                 GoodsId = dataGroup[i].GetString("2"),
                                 OpenDay = dataGroup[i].GetString("3"),
                                 Price = dataGroup[i].GetLong("4"),
                                 Remark = dataGroup[i].GetString("5"),
                                 OperatorId = dataGroup[i].GetLong("6"),
                                 OperatorTime = (dataGroup[i]["7"] != null) ? dataGroup[i].GetDate("7") : (DateTime?)null
                             });
                         }
                     }

                     // Start, limit and total come straight from the reply, not from the request.
                     // For example, start 0, limit 20 and total 45 with a 20-row group describes
                     // the first page of 45 entries.
                     return new PageResult<VoucherPriceInfo>(start, limit, total, resultContent);
                 }
             }
             /// <summary>
             /// Decodes history replies with exactly the same layout as Query: paging from fields
             /// 100 to 102 of the first row and entries from group 1.
             /// </summary>
             public class QueryHistory : MessageConverter
             {
                 public object Convert(Message message)
                 {
                     logger.Debug(message.ToString());
                     int start = message[0].GetInt(Tag.START);
                     int limit = message[0].GetInt(Tag.LIMIT);

                     int total = message[0].GetInt(Tag.TOTAL_SIZE);
                     List<VoucherPriceInfo> resultContent = new List<VoucherPriceInfo>();

                     DataGroup dataGroup = message[0].GetGroup("1");
                     if (dataGroup != null && dataGroup.Count > 0)
                     {
                         for (int i = 0; i < dataGroup.Count; i++)
                         {
                             resultContent.Add(new VoucherPriceInfo
                             {
                                 ExchangeId = dataGroup[i].GetString("1"),
                                 GoodsId = dataGroup[i].GetString("2"),
                                 OpenDay = dataGroup[i].GetString("3"),
                                 Price = dataGroup[i].GetLong("4"),
                                 Remark = dataGroup[i].GetString("5"),
                                 OperatorId = dataGroup[i].GetLong("6"),
                                 OperatorTime = (dataGroup[i]["7"] != null) ? dataGroup[i].GetDate("7") : (DateTime?)null
                             });
                         }
                     }

                     return new PageResult<VoucherPriceInfo>(start, limit, total, resultContent);
                 }
             }
         }
    }
}
