/*
 * Builds the add, edit, delete and paged query request messages for delivery brands, and turns the
 * matching replies back into objects. Each request builder creates a message with
 * Packet.CreateRequestMessage, using one RequestType code and the active market. It fills a single
 * row from reqBody.NewRow() with values keyed by the Tag constants, logs the message at debug
 * level and returns it unsent. The response converters read ResponseTags.ERROR_CODE from the
 * header first and read rows only when it is 0. Fields are read back with the same Tag constants,
 * so a tag change must be made on both sides. Query replies become a PageResult of BrandInfo,
 * while add, edit and delete replies reduce to one brand id.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement
{
    /// <summary>
    /// 交割品牌
    /// </summary>
    public class DeliveryBrand
    {
        #region  数据对象
        /// <summary>
        /// 品牌信息
        /// </summary>
        public class BrandInfo
        {
            /// <summary>
            /// Key sent by Edit and Delete under Tag.BRAND_ID and filled from that tag in query
            /// replies; it is 0 until set.
            /// </summary>
            public long BrandId { get; set; }
            public string BrandName { get; set; }
            public string GoodsId { get; set; }
            public string Remark { get; set; }
        }
        #endregion


        #region 请求
        /// <summary>
        /// 请求类
        /// </summary>
        public class Request
        {
            /// <summary>
            /// One logger shared by the static builders below; each builder writes its finished
            /// message at debug level before returning it.
            /// </summary>
            private static JALRITIA.Logs.Logger logger = LoggerManager.GetLogger(typeof(Request));

            /// <summary>
            /// 添加品牌
            /// </summary>
            /// <param name="brandName"></param>
            /// <param name="goodsId"></param>
            /// <param name="Remark"></param>
            /// <returns></returns>
            public static JALRITIA.Net.Message Add(string brandName, string goodsId, string Remark)
            {
                // Add passes RuntimeValues.OperatorId in the operator position and sends no brand
                // id; the id of the new brand is read back by AddResponse.
                Message reqBody = Packet.CreateRequestMessage(DeliveryBrand.RequestType.ADD,
                             RuntimeValues.ActiveMarketId, null, null, RuntimeValues.OperatorId, null);
                DataRow row = null;
                row = reqBody.NewRow();
                // All three strings are handed to SetString even when null or empty, unlike Query,
                // which leaves out empty filters.
                row.SetString(DeliveryBrand.Tag.BRAND_NAME, brandName);
                row.SetString(DeliveryBrand.Tag.GOODS_ID, goodsId);
                row.SetString(DeliveryBrand.Tag.REMARK, Remark);
                logger.Debug(reqBody.ToString());
                return reqBody;
            }

            /// <summary>
            /// 修改品牌信息
            /// </summary>
            /// <param name="brandInfo"></param>
            /// <returns></returns>
            public static JALRITIA.Net.Message Edit(DeliveryBrand.BrandInfo brandInfo)
            {
                // Edit sends every field of brandInfo, so a property left null on the object is
                // still passed to SetString as null. A null brandInfo throws
                // NullReferenceException at the first property read.
                Message reqBody = Packet.CreateRequestMessage(DeliveryBrand.RequestType.EDIT,
                             RuntimeValues.ActiveMarketId, null, null, RuntimeValues.OperatorId, null);
                DataRow row = reqBody.NewRow();
                row.SetLong(DeliveryBrand.Tag.BRAND_ID, brandInfo.BrandId);
                row.SetString(DeliveryBrand.Tag.BRAND_NAME, brandInfo.BrandName);
                row.SetString(DeliveryBrand.Tag.GOODS_ID, brandInfo.GoodsId);
                row.SetString(DeliveryBrand.Tag.REMARK, brandInfo.Remark);

                logger.Debug(reqBody.ToString());
                return reqBody;
            }

            /// <summary>
            /// 删除品牌
            /// </summary>
            /// <param name="id"></param>
            /// <returns></returns>
            public static JALRITIA.Net.Message Delete(long id)
            {
                // Only the brand id goes into the row; DeleteResponse returns the id found in the
                // reply, or 0 on error.
                Message reqBody = Packet.CreateRequestMessage(DeliveryBrand.RequestType.DELETE,
                             RuntimeValues.ActiveMarketId, null, null, RuntimeValues.OperatorId, null);
                DataRow row = reqBody.NewRow();
                row.SetLong(DeliveryBrand.Tag.BRAND_ID, id);

                logger.Debug(reqBody.ToString());
                return reqBody;
            }

            /// <summary>
            /// 查询品牌
            /// </summary>
            /// <param name="brandName"></param>
            /// <param name="goodsId"></param>
            /// <param name="start"></param>
            /// <param name="limit"></param>
            /// <returns></returns>
            public static JALRITIA.Net.Message Query(string brandName, string goodsId, int start, int limit)
            {
                // Unlike the other three builders, Query passes null in the operator position.
                Message reqBody = Packet.CreateRequestMessage(DeliveryBrand.RequestType.QUERY,
                             RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = reqBody.NewRow();

                // Empty filters are left out of the row. For example, Query(null, null, 0, 20)
                // sends a row with only the two paging tags set.
                if (!string.IsNullOrEmpty(brandName))
                    row.SetString(DeliveryBrand.Tag.BRAND_NAME, brandName);
                if (!string.IsNullOrEmpty(goodsId))
                    row.SetString(DeliveryBrand.Tag.GOODS_ID, goodsId);
                // Paging uses the shared RequestTags keys rather than the brand Tag keys, and
                // limit is written under PAGE_END.
                row.SetInt(RequestTags.PAGE_START, start);
                row.SetInt(RequestTags.PAGE_END, limit);
                logger.Debug(reqBody.ToString());

                return reqBody;
            }
        }

        /// <summary>
        /// 请求类型
        /// </summary>
        public static class RequestType
        {
            /// <summary>
            /// Operation codes passed as the first argument of Packet.CreateRequestMessage, one per
            /// builder method.
            /// </summary>
            public const string QUERY = "1118";     // 查询
            public const string ADD = "1115";       // 添加
            public const string EDIT = "1117";      // 修改
            public const string DELETE = "1116";    // 删除
        }

        /// <summary>
        /// 请求标记
        /// </summary>
        public static class Tag
        {
            /// <summary>
            /// Field keys within a row; the same constants name the fields in requests and in the
            /// rows the response converters read.
            /// </summary>
            public const string BRAND_ID = "1";
            public const string GOODS_ID = "2";
            public const string BRAND_NAME = "3";
            public const string REMARK = "4";

            /// <summary>
            /// Key of the nested group in a query reply whose rows hold the brand records; it is
            /// only read, never sent.
            /// </summary>
            public const string PAGE_GROUP = "105";     // 分页组
        }
        #endregion

        #region 应答
        /// <summary>
        /// 查询响应
        /// </summary>
        public class QueryResponse : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(QueryResponse));

            /// <summary>
            /// Returns null when the error code is non-zero. Otherwise it always returns a
            /// PageResult; if no rows arrive, start, limit and total are 0 and the list is empty.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());

                int errCode = message.Header.GetInt(ResponseTags.ERROR_CODE);
                PageResult<BrandInfo> result = null;
                List<BrandInfo> brandInfos = null;
                if (errCode == 0)
                {
                    brandInfos = new List<BrandInfo>();
                    int start = 0;
                    int limit = 0;
                    int totalsize = 0;
                    BrandInfo brandInfo = null;
                    // Paging values are overwritten on each top-level row, so with several rows
                    // the last row's start, limit and total win. Brand records from every row's
                    // group are collected into one list.
                    foreach (DataRow row in message)
                    {
                        start = row.GetInt(ResponseTags.START);
                        limit = row.GetInt(ResponseTags.LIMIT);
                        totalsize = row.GetInt(ResponseTags.TOTAL_SIZE);

                        DataGroup group = row.GetGroup(DeliveryBrand.Tag.PAGE_GROUP);
                        // A row without the group adds no brands but has still set the paging
                        // values above.
                        if (group != null)
                        {
                            foreach (DataRow row2 in group)
                            {
                                brandInfo = new BrandInfo();
                                brandInfo.BrandId = row2.GetLong(DeliveryBrand.Tag.BRAND_ID);
                                brandInfo.BrandName = row2.GetString(DeliveryBrand.Tag.BRAND_NAME);
                                brandInfo.GoodsId = row2.GetString(DeliveryBrand.Tag.GOODS_ID);
                                brandInfo.Remark = row2.GetString(DeliveryBrand.Tag.REMARK);
                                brandInfos.Add(brandInfo);
                            }
                        }
                    }
                    // For example, a reply row with start 0, limit 20, total 45 and three grouped
                    // records yields a PageResult built from 0, 20, 45 and a list of 3.
                    result = new PageResult<BrandInfo>(start, limit, totalsize, brandInfos);
                }
                return result;
            }
        }

        /// <summary>
        /// 添加响应
        /// </summary>
        public class AddResponse : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(AddResponse));

            /// <summary>
            /// Returns the new brand id boxed as a long. It returns 0 when the error code is
            /// non-zero, which is also logged as an error, or when the reply has no rows.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());

                long id = 0;
                int errCode = message.Header.GetInt(ResponseTags.ERROR_CODE);
                if (errCode != 0)
                {
                    logger.Error("error code {0}", errCode);
                }
                else
                {
                    // Only the first row is read; the break ends the loop after one pass.
                    foreach (DataRow row in message)
                    {
                        id = row.GetLong(DeliveryBrand.Tag.BRAND_ID);
                        break;
                    }
                }
                return id;
            }
        }

        /// <summary>
        /// 修改响应
        /// </summary>
        public class EditResponse : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(EditResponse));

            /// <summary>
            /// Same shape as AddResponse: a boxed long id from the first row, or 0 on a non-zero
            /// error code or an empty reply.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());

                long id = 0;
                int errCode = message.Header.GetInt(ResponseTags.ERROR_CODE);
                if (errCode != 0)
                {
                    logger.Error("error code {0}", errCode);
                }
                else
                {
                    foreach (DataRow row in message)
                    {
                        id = row.GetLong(DeliveryBrand.Tag.BRAND_ID);
                        break;
                    }
                }
                return id;
            }
        }

        /// <summary>
        /// 删除响应
        /// </summary>
        public class DeleteResponse : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(DeleteResponse));

            /// <summary>
            /// Returns the boxed brand id from the first reply row, or 0 when the error code is
            /// non-zero (logged) or no row arrives.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());

                long id = 0;
                int errCode = message.Header.GetInt(ResponseTags.ERROR_CODE);
                if (errCode != 0)
                {
                    logger.Error("error code {0}", errCode);
                }
                else
                {
                    foreach (DataRow row in message)
                    {
                        id = row.GetLong(DeliveryBrand.Tag.BRAND_ID);
                        break;
                    }
                }
                return id;
            }
        }

        #endregion
    }
}
