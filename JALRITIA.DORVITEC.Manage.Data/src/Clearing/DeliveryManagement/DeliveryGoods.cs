/*
 * Builds the request messages that add, edit, delete and page through delivery goods, and converts
 * the matching responses back into results. Each Request method calls Packet.CreateRequestMessage
 * with one of the RequestType codes, the active market id and the current operator id, then fills
 * a single body row keyed by the Tag constants. The response converters first read the header's
 * response code. Add, Edit and Delete return the goods id from the first body row or an empty
 * string, while Query returns a PageResult or null. Requests and responses depend on the Tag keys
 * defined at the bottom, so both sides change together.
 */
using System;
using System.Collections.Generic;
using System.Text;

using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement
{
    /// <summary>
    /// Container only: the constructor holds no state, and all the working members are nested
    /// types.
    /// </summary>
    public class DeliveryGoods
    {
        public DeliveryGoods()
        { }

        #region Request

        /// <summary>
        /// Static builders. Each returns a message with one body row and logs it at debug level
        /// before returning it.
        /// </summary>
        public class Request
        {

            private static Logger logger = LoggerManager.GetLogger(typeof(Request));

            /// <summary>
            /// Sends the goods id, the name, IsNear under Tag.DEFAULT and the validity flag. The
            /// properties group is attached only when the list has entries, so a null list and an
            /// empty list both send no group.
            /// </summary>
            public static Message Add(DeliveryGoodsInfo info)
            {
                Message message = Packet.CreateRequestMessage(
                        RequestType.ADD,
                        RuntimeValues.ActiveMarketId,
                        null, null,
                        RuntimeValues.OperatorId,
                        null);
                DataRow newRow = message.NewRow();
                newRow.SetString(Tag.GOODS_ID, info.GoodsId);
                newRow.SetString(Tag.GOODS_NAME, info.GoodsName);
                newRow.SetBool(Tag.DEFAULT, info.IsNear);
                newRow.SetBool(Tag.IS_VALID, info.IsValid);
                if (info.Properties != null && info.Properties.Count > 0)
                {
                    // Each property becomes one row of the nested group, holding its name and
                    // type, in list order.
                    DataGroup dg = new DataGroup();
                    foreach (DeliveryGoodsProperties pro in info.Properties)
                    {
                        dg.NewRow().SetString(Tag.PROPERTIES_NAME, pro.Name).SetString(Tag.PROPERTIES_TYPE, pro.Type);
                    }
                    newRow.SetGroup(Tag.PROPERTIES_GROUP, dg);
                }
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// Builds the same body layout as Add under the EDIT request code. A field added to
            /// Add's row must also be added here, or edits will not carry it.
            /// </summary>
            public static Message Edit(DeliveryGoodsInfo info)
            {
                Message message = Packet.CreateRequestMessage(
                        RequestType.EDIT,
                        RuntimeValues.ActiveMarketId,
                        null, null,
                        RuntimeValues.OperatorId,
                        null);
                DataRow newRow = message.NewRow();
                newRow.SetString(Tag.GOODS_ID, info.GoodsId);
                newRow.SetString(Tag.GOODS_NAME, info.GoodsName);
                newRow.SetBool(Tag.DEFAULT, info.IsNear);
                newRow.SetBool(Tag.IS_VALID, info.IsValid);
                if (info.Properties != null && info.Properties.Count > 0)
                {
                    DataGroup dg = new DataGroup();
                    foreach (DeliveryGoodsProperties pro in info.Properties)
                    {
                        dg.NewRow().SetString(Tag.PROPERTIES_NAME, pro.Name).SetString(Tag.PROPERTIES_TYPE, pro.Type);
                    }
                    newRow.SetGroup(Tag.PROPERTIES_GROUP, dg);
                }
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// Only the goods id goes into the row, and goodsId is not checked before it is
            /// written.
            /// </summary>
            public static Message Delete(string goodsId)
            {
                Message message = Packet.CreateRequestMessage(
                        RequestType.DELETE,
                        RuntimeValues.ActiveMarketId,
                        null, null,
                        RuntimeValues.OperatorId,
                        null);
                DataRow newRow = message.NewRow();
                newRow.SetString(Tag.GOODS_ID, goodsId);
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// The filters are optional: a null or empty goodsId or goodsName leaves that key out
            /// of the row. start and limit are always written, under keys "100" and "101", with no
            /// range checks.
            /// </summary>
            public static Message Query(string goodsId, string goodsName,int start ,int limit)
            {
                Message message = Packet.CreateRequestMessage(
                        RequestType.QUERY,
                        RuntimeValues.ActiveMarketId,
                        null, null,
                        RuntimeValues.OperatorId,
                        null);

                DataRow newRow = message.NewRow();
                if (!string.IsNullOrEmpty(goodsId))
                {
                    newRow.SetString(Tag.GOODS_ID, goodsId);
                }

                if (!string.IsNullOrEmpty(goodsName))
                {
                    newRow.SetString(Tag.GOODS_NAME, goodsName);
                }
                newRow.SetInt("100", start);
                newRow.SetInt("101", limit);
                logger.Debug(message.ToString());
                return message;
            }
        }

        #endregion

        /// <summary>
        /// Serves as input to Add and Edit and as output of QueryResponse. ParentId and ExchangeId
        /// are filled only by QueryResponse and are never written into a request.
        /// </summary>
        public class DeliveryGoodsInfo
        {
            public string GoodsId { get; set; }

            public string GoodsName { get; set; }

            public string ParentId { get; set; }

            public string ExchangeId{ get; set; }

            /// <summary>
            /// Written and read under Tag.DEFAULT.
            /// </summary>
            public bool IsNear { get; set; }

            public bool IsValid { get; set; }

            /// <summary>
            /// Add and Edit treat null and empty alike. After a query it stays null when the row
            /// has no properties group.
            /// </summary>
            public List<DeliveryGoodsProperties> Properties { get; set; }
        }

        public class DeliveryGoodsProperties
        {
            public string Name { get; set; }

            public string Type { get; set; }
        }

        #region AddResponse

        /// <summary>
        /// A non-zero response code is logged and gives an empty string. On success the goods id of
        /// the first body row is returned, or an empty string if the body has no rows.
        /// </summary>
        public class AddResponse : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(AddResponse));

            #region MessageConverter 成员

            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                string retid = string.Empty;
                // Response code 0 means success, and any other code skips reading the body.
                int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);

                if (errorCode != 0)
                {
                    logger.Error("error code {0}", errorCode);
                }
                else
                {
                    // Only the first row is read; the break ends the loop after one pass.
                    foreach (DataRow row in message)
                    {
                        retid = row.GetString(Tag.GOODS_ID);
                        break;
                    }
                }
                return retid;

            }

            #endregion
        }
        #endregion

        #region EditResponse

        /// <summary>
        /// Same logic as AddResponse: the goods id of the first row on success, and an empty string
        /// otherwise.
        /// </summary>
        public class EditResponse : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(EditResponse));

            #region MessageConverter 成员

            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                string retid = string.Empty;
                int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);

                if (errorCode != 0)
                {
                    logger.Error("error code {0}", errorCode);
                }
                else
                {
                    foreach (DataRow row in message)
                    {
                        retid = row.GetString(Tag.GOODS_ID);
                        break;
                    }
                }
                return retid;

            }

            #endregion


        }
        #endregion

        #region DeleteResponse

        /// <summary>
        /// Same logic as AddResponse. The returned id is read from the response body, not taken
        /// from the request.
        /// </summary>
        public class DeleteResponse : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(DeleteResponse));

            #region MessageConverter 成员

            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                string retid = string.Empty;
                int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);

                if (errorCode != 0)
                {
                    logger.Error("error code {0}", errorCode);
                }
                else
                {
                    foreach (DataRow row in message)
                    {
                        retid = row.GetString(Tag.GOODS_ID);
                        break;
                    }
                }
                return retid;

            }

            #endregion


        }
        #endregion

        #region QueryResponse

        /// <summary>
        /// Returns null when the response code is non-zero. Otherwise it returns a PageResult built
        /// from the paging counters and the goods list, even when that list is empty.
        /// </summary>
        public class QueryResponse : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(QueryResponse));

            #region MessageConverter 成员

            public object Convert(Message message)
            {

              logger.Debug(message.ToString());
                int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
                List<DeliveryGoodsInfo> goodsList = null;
                PageResult<DeliveryGoodsInfo> retResult = null;
                int total = 0;
                int start = 0;
                int limit = 0;
                if (errorCode == 0)
                {

                    goodsList = new List<DeliveryGoodsInfo>();

                    // Only the first body row is used: its paging fields and its page group. The
                    // break at the end of the loop stops after that row.
                    foreach (DataRow row in message)
                    {
                        // The response returns the paging counters under keys "102" to "104",
                        // which differ from the request's "100" and "101".
                        total = row.GetInt("102");
                        start = row.GetInt("103");
                        limit = row.GetInt("104");
                        DataGroup dgs = row.GetGroup(Tag.PAGE_GROUP);
                        // Without a page group the loop stops early, but the total, start and
                        // limit already read are still returned, with an empty list.
                        if (dgs == null)
                        {
                            break;
                        }
                       
                        foreach (DataRow tradeRow in dgs)
                        {
                            DeliveryGoodsInfo tradeItem = new DeliveryGoodsInfo();

                            tradeItem.GoodsId = tradeRow.GetString(Tag.GOODS_ID);

                            tradeItem.GoodsName = tradeRow.GetString(Tag.GOODS_NAME);

                            tradeItem.ParentId = tradeRow.GetString(Tag.PARENT_ID);

                            tradeItem.ExchangeId = tradeRow.GetString(Tag.EXCHANGE_ID);
                            tradeItem.IsValid = tradeRow.GetBool(Tag.IS_VALID);

                            // An empty or missing default flag is set to false instead of being
                            // parsed.
                            if (!string.IsNullOrEmpty(tradeRow.GetString(Tag.DEFAULT)))
                            {
                                tradeItem.IsNear = tradeRow.GetBool(Tag.DEFAULT);
                            }
                            else
                            {
                                tradeItem.IsNear = false;
                            }

                            // Properties stays null when the group is absent, so callers must
                            // check it for null. A group that is present but has no rows gives an
                            // empty list.
                            DataGroup prodg = tradeRow.GetGroup(Tag.PROPERTIES_GROUP);
                            if (prodg != null)
                            {
                              tradeItem.Properties = new List<DeliveryGoodsProperties>();
                              foreach (DataRow prorow in prodg)
                              {
                                  DeliveryGoodsProperties proitem = new DeliveryGoodsProperties();
                                  proitem.Name = prorow.GetString(Tag.PROPERTIES_NAME);
                                  proitem.Type = prorow.GetString(Tag.PROPERTIES_TYPE);
                                  tradeItem.Properties.Add(proitem);
                              }
                            }
                            goodsList.Add(tradeItem);
                        }
                        break;
                    }
                    // Built only inside the success branch, so a failed query returns null rather
                    // than an empty page.
                    retResult = new PageResult<DeliveryGoodsInfo>(total, start, limit, goodsList);
                }
                return retResult;
            }

            #endregion
        }
        #endregion

        #region requestType tag

        /// <summary>
        /// Request codes passed to Packet.CreateRequestMessage to select the operation.
        /// </summary>
        public static class RequestType {
            public const string QUERY = "1110";
            public const string ADD = "1107";

            public const string EDIT = "1108";
            public const string DELETE = "1109";
        }

        /// <summary>
        /// Field keys inside the body rows. PROPERTIES_NAME and PROPERTIES_TYPE reuse the values of
        /// GOODS_NAME and EXCHANGE_ID. They do not clash because they are only written to and read
        /// from rows of the properties group.
        /// </summary>
        public static class Tag
        {
            public const string GOODS_ID = "1";
            public const string GOODS_NAME = "2";
            public const string PARENT_ID = "3";
            public const string EXCHANGE_ID = "4";
            public const string PROPERTIES_GROUP = "5";
            public const string PROPERTIES_NAME = "2";
            public const string PROPERTIES_TYPE = "4";

            public const string DEFAULT = "7";
            public const string IS_VALID = "8";
            /// <summary>
            /// Key of the nested group that holds one row per goods item in a query response.
            /// </summary>
            public const string PAGE_GROUP = "105";
        }

        #endregion

    }
}
