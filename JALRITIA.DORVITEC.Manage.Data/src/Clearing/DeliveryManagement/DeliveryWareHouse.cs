/*
 * Builds request messages that add, edit, delete and page-query delivery warehouses, and converts
 * the replies back into plain objects. Request methods stamp the header with a request type from
 * RequestType, the active market and the operator from RuntimeValues. They then put the warehouse
 * fields into one data row, keyed by the string tags in Tag, with the warehouse's goods nested as
 * a group of rows. Each converter checks the header response code, reads only the first data row,
 * and returns either an id or a page of WareHouseInfo. A caller pairs each Request method with its
 * matching response class.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement
{
    public class DeliveryWareHouse
    {
        /// <summary>
        /// Carries the data to Add and Edit, serves as the filter for Query, and is the item type
        /// QueryResponse returns. RegionId and IsValid are nullable so that an unset value leaves
        /// its key out of the request.
        /// </summary>
        public class WareHouseInfo
        {
            public long Id { get; set; }
            public string Name { get; set; }
            public string Address { get; set; }
            public string Phone { get; set; }
            public string Contactor { get; set; }
            public string ContactorPhone { get; set; }
            public string Remark { get; set; }
            public long? RegionId { get; set; }
            public bool? IsValid { get; set; }
            /// <summary>
            /// A null or empty list means no goods group goes into the request.
            /// </summary>
            public List<GoodsItem> GoodsList { get; set; }
        }

        /// <summary>
        /// Query requests send only GoodsId; GoodsName is sent by Add and Edit and read back from
        /// query results.
        /// </summary>
        public class GoodsItem
        {
            public string GoodsId { get; set; }
            public string GoodsName { get; set; }
        }
        #region 请求
        public class Request
        {
            /// <summary>
            /// Shared by all four builders, each of which logs the finished request at debug level
            /// before returning it.
            /// </summary>
            private static Logger logger = LoggerManager.GetLogger(typeof(Request));

            /// <summary>
            /// Writes all six string fields whether or not they hold text, and never sends Id, so
            /// the new warehouse's id has to come from AddResponse.
            /// </summary>
            public static Message Add(WareHouseInfo info)
            {
                    //请求包
                Message request = Packet.CreateRequestMessage(RequestType.ADD,
                                RuntimeValues.ActiveMarketId,
                                null, null,RuntimeValues.OperatorId,
                                null);
                // The header carries routing (type, market, operator), and this single row carries
                // the warehouse itself.
                DataRow item = request.NewRow();

                item.SetString(Tag.NAME, info.Name);
                item.SetString(Tag.ADDRESS, info.Address);
                item.SetString(Tag.PHONE, info.Phone);
                item.SetString(Tag.CONTACTOR, info.Contactor);
                item.SetString(Tag.CONTACT_PHONE, info.ContactorPhone);
                item.SetString(Tag.REMARK, info.Remark);
                // Nullable values are written only when set, so an absent region or validity flag
                // leaves its key out of the row.
                if (info.RegionId != null)
                {
                    item.SetLong(Tag.REGION_ID, info.RegionId.Value);
                }
                if (info.IsValid != null)
                {
                    item.SetBool(Tag.IS_VALID, info.IsValid.Value);
                }
                // Each goods item gets its own row from group.NewRow(), keyed with GOODS_ID and
                // GOODS_NAME, and the group is attached to the warehouse row under GOODS_GROUP.
                if (info.GoodsList != null && info.GoodsList.Count > 0)
                {
                    DataGroup group = new DataGroup();
                    foreach (GoodsItem goods in info.GoodsList)
                    {
                        DataRow row = group.NewRow();
                        row.SetString(Tag.GOODS_ID, goods.GoodsId);
                        row.SetString(Tag.GOODS_NAME, goods.GoodsName);
                    }
                    item.SetGroup(Tag.GOODS_GROUP, group);
                }
                logger.Debug(request.ToString());
                return request;
            }

            /// <summary>
            /// Same field layout as Add, plus the warehouse Id so the row names the record to
            /// change.
            /// </summary>
            public static Message Edit(WareHouseInfo info)
            {
                    //请求包
                Message request = Packet.CreateRequestMessage(RequestType.EDIT,
                                RuntimeValues.ActiveMarketId,
                                null, null,RuntimeValues.OperatorId,
                                null);
                DataRow item = request.NewRow();

                item.SetString(Tag.NAME, info.Name);
                item.SetString(Tag.ADDRESS, info.Address);
                item.SetString(Tag.PHONE, info.Phone);
                item.SetString(Tag.CONTACTOR, info.Contactor);
                item.SetString(Tag.CONTACT_PHONE, info.ContactorPhone);
                item.SetString(Tag.REMARK, info.Remark);
                if (info.RegionId != null)
                {
                    item.SetLong(Tag.REGION_ID, info.RegionId.Value);
                }
                if (info.IsValid != null)
                {
                    item.SetBool(Tag.IS_VALID, info.IsValid.Value);
                }
                // Id is written unconditionally, including when it is still 0.
                item.SetLong(Tag.ID, info.Id);
                if (info.GoodsList != null && info.GoodsList.Count > 0)
                {
                    DataGroup group = new DataGroup();
                    foreach (GoodsItem goods in info.GoodsList)
                    {
                        DataRow row = group.NewRow();
                        row.SetString(Tag.GOODS_ID, goods.GoodsId);
                        row.SetString(Tag.GOODS_NAME, goods.GoodsName);
                    }
                    item.SetGroup(Tag.GOODS_GROUP, group);
                }
                logger.Debug(request.ToString());
                return request;
            }

            /// <summary>
            /// The row holds nothing but the id of the warehouse to remove.
            /// </summary>
            public static Message Delete(long Id)
            {
                    //请求包
                Message request = Packet.CreateRequestMessage(RequestType.DELETE,
                                RuntimeValues.ActiveMarketId,
                                null, null,RuntimeValues.OperatorId,
                                null);
                DataRow item = request.NewRow();

                item.SetLong(Tag.ID, Id);

                logger.Debug(request.ToString());
                return request;
            }

            /// <summary>
            /// Only filter fields that have a value are written, Remark is never sent, and paging
            /// is always sent. For example, Name "East" with everything else empty, start 0 and
            /// limit 20 gives a row holding only "2"="East", "100"=0 and "101"=20.
            /// </summary>
            public static Message Query(WareHouseInfo query, int start, int limit)
            {
                    //请求包
                Message request = Packet.CreateRequestMessage(RequestType.QUERY,
                                RuntimeValues.ActiveMarketId,
                                null, null, RuntimeValues.OperatorId,
                                null);

                DataRow item = request.NewRow();
                if (!string.IsNullOrEmpty(query.Name))
                {
                    item.SetString(Tag.NAME, query.Name);
                }
                if (!string.IsNullOrEmpty(query.Address))
                {
                    item.SetString(Tag.ADDRESS, query.Address);
                }
                if (!string.IsNullOrEmpty(query.Phone))
                {
                    item.SetString(Tag.PHONE, query.Phone);
                }
                if (!string.IsNullOrEmpty(query.Contactor))
                {
                    item.SetString(Tag.CONTACTOR, query.Contactor);
                }
                if (!string.IsNullOrEmpty(query.ContactorPhone))
                {
                    item.SetString(Tag.CONTACT_PHONE, query.ContactorPhone);
                }
                if (query.RegionId != null)
                {
                    item.SetLong(Tag.REGION_ID, query.RegionId.Value);
                }
                if (query.IsValid != null)
                {
                    item.SetBool(Tag.IS_VALID, query.IsValid.Value);
                }
                // As a filter, the goods group carries only ids; no goods names are written.
                if (query.GoodsList != null && query.GoodsList.Count > 0)
                {
                    DataGroup group = new DataGroup();
                    foreach (GoodsItem goods in query.GoodsList)
                    {
                        DataRow row = group.NewRow();
                        row.SetString(Tag.GOODS_ID, goods.GoodsId);
                    }
                    item.SetGroup(Tag.GOODS_GROUP, group);
                }
                // Paging keys are fixed literals outside Tag; the reply reports its own paging
                // under different keys, which QueryResponse reads.
                item.SetInt("100", start);
                item.SetInt("101", limit);

                logger.Debug(request.ToString());
                return request;
            }
        }
        #endregion

        #region 回复
        /// <summary>
        /// Returns a boxed long. The value is 0 when the code is non-zero and also when a
        /// successful reply has no rows, so 0 alone does not say which.
        /// </summary>
        public class AddResponse : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(AddResponse));

            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                long id = 0;
                // A response code of 0 is the only value treated as success, and any other code is
                // only logged.
                int result = message.Header.GetInt(Packet.RESPONSE_CODE);
                if (result == 0)
                {
                    // Only the first row is read; the break stops after it.
                    foreach (DataRow item in message)
                    {
                        id = item.GetLong(Tag.ID);
                        break;
                    }
                }
                else
                {
                    logger.Error("error code {0}", result);
                }
                return id;
            }
        }

        /// <summary>
        /// Same logic as AddResponse: the id from the first row of a successful reply, otherwise 0.
        /// </summary>
        public class EditResponse : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(EditResponse));

            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                long id = 0;
                int result = message.Header.GetInt(Packet.RESPONSE_CODE);
                if (result == 0)
                {
                    foreach (DataRow item in message)
                    {
                        id = item.GetLong(Tag.ID);
                        break;
                    }
                }
                else
                {
                    logger.Error("error code {0}", result);
                }
                return id;
            }
        }

        /// <summary>
        /// Same logic as AddResponse, returning the id echoed in the first row, or 0.
        /// </summary>
        public class DeleteResponse : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(DeleteResponse));

            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                long id = 0;
                int result = message.Header.GetInt(Packet.RESPONSE_CODE);
                if (result == 0)
                {
                    foreach (DataRow item in message)
                    {
                        id = item.GetLong(Tag.ID);
                        break;
                    }
                }
                else
                {
                    logger.Error("error code {0}", result);
                }
                return id;
            }
        }

        /// <summary>
        /// Returns null when the response code is non-zero. On success it returns a PageResult even
        /// when there are no rows or no page group, with counters left at 0 in the no-row case.
        /// </summary>
        public class QueryResponse : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(QueryResponse));

            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                int result = message.Header.GetInt(Packet.RESPONSE_CODE);
                List<WareHouseInfo> infoList = null;
                PageResult<WareHouseInfo> list = null;
                int start = 0;
                int limit = 0;
                int totalSize = 0;
                if (result == 0)
                {
                    infoList = new List<WareHouseInfo>();
                    foreach (DataRow item in message)
                    {
                        // Reply paging sits under "102", "103" and "104", not the "100"/"101" keys
                        // used in the request.
                        start = item.GetInt("102");
                        limit = item.GetInt("103");
                        totalSize = item.GetInt("104");
                        // With no page group the loop exits, and the PageResult keeps the counters
                        // already read along with an empty list.
                        DataGroup group = item.GetGroup(Tag.PAGE_GROUP);
                        if (group == null)
                        {
                            break;
                        }
                        foreach (DataRow wareHouse in group)
                        {
                            WareHouseInfo wareHouseInfo = new WareHouseInfo();
                            wareHouseInfo.Id = wareHouse.GetLong(Tag.ID);
                            wareHouseInfo.Name = wareHouse.GetString(Tag.NAME);
                            wareHouseInfo.Address = wareHouse.GetString(Tag.ADDRESS);
                            wareHouseInfo.Phone = wareHouse.GetString(Tag.PHONE);
                            wareHouseInfo.Contactor = wareHouse.GetString(Tag.CONTACTOR);
                            wareHouseInfo.ContactorPhone = wareHouse.GetString(Tag.CONTACT_PHONE);
                            wareHouseInfo.Remark = wareHouse.GetString(Tag.REMARK);
                            // Always assigned from GetBool, so IsValid is never null in query
                            // results.
                            wareHouseInfo.IsValid = wareHouse.GetBool(Tag.IS_VALID);
                            // Probing the key as a string first leaves RegionId null when the
                            // reply has no region, instead of filling in a number.
                            if (!string.IsNullOrEmpty(wareHouse.GetString(Tag.REGION_ID)))
                            {
                                wareHouseInfo.RegionId = wareHouse.GetLong(Tag.REGION_ID);
                            }
                            // GoodsList stays null when the warehouse has no goods group, and
                            // becomes an empty list when the group exists but has no rows.
                            DataGroup goodsGroup = wareHouse.GetGroup(Tag.GOODS_GROUP);
                            if (goodsGroup != null)
                            {
                                wareHouseInfo.GoodsList = new List<GoodsItem>();
                                foreach (DataRow goods in goodsGroup)
                                {
                                    GoodsItem goodsItem = new GoodsItem();
                                    goodsItem.GoodsId = goods.GetString(Tag.GOODS_ID);
                                    goodsItem.GoodsName = goods.GetString(Tag.GOODS_NAME);
                                    wareHouseInfo.GoodsList.Add(goodsItem);
                                }
                            }

                            infoList.Add(wareHouseInfo);
                        }
                        // Only the first data row of the reply is turned into results.
                        break;
                    }
                    list = new PageResult<WareHouseInfo>(start, limit, totalSize, infoList);
                }
                return list;
            }
        }
        #endregion

        /// <summary>
        /// GOODS_ID and GOODS_NAME reuse "1" and "2" without clashing with ID and NAME, because
        /// they are keys inside the nested goods rows.
        /// </summary>
        public static class Tag
        {
            public const string ID = "1";
            public const string NAME = "2";
            public const string ADDRESS = "3";
            public const string PHONE = "4";
            public const string CONTACTOR = "5";
            public const string CONTACT_PHONE = "6";
            public const string REMARK = "7";
            public const string REGION_ID = "8";
            public const string GOODS_GROUP = "9";
            public const string IS_VALID = "10";
            public const string GOODS_ID = "1";
            public const string GOODS_NAME = "2";
            public const string PAGE_GROUP = "105";
        }

        /// <summary>
        /// Passed as the message type to Packet.CreateRequestMessage; each code picks the server
        /// operation.
        /// </summary>
        public static class RequestType
        {
            public const string QUERY = "1106";
            public const string ADD = "1103";
            public const string EDIT = "1104";
            public const string DELETE = "1105";
        }
    }
}
