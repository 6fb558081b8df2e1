/*
 * Builds the region query request and converts its reply into a list of RegionInfo. Query sends
 * optional name and status filters under the Tag keys. QueryResponse reads each top-level row back
 * with the same keys. It returns null on a non-zero error code and a list, possibly empty,
 * otherwise.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement
{
    /// <summary>
    /// 仓库区域管理
    /// </summary>
    public class DeliveryRegion
    {
        #region 数据对象
        /// <summary>
        /// 区域数据
        /// </summary>
        public class RegionInfo
        {
            public long Id { get; set; }
            public string Name { get; set; }
            public string Remark { get; set; }
            /// <summary>
            /// Set to false both when the reply says false and when the status field is absent or
            /// empty, so a missing value cannot be told apart from false.
            /// </summary>
            public bool Status { get; set; }

            /// <summary>
            /// Returns just Name, so wherever a RegionInfo is turned into text only its name
            /// appears.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }
        #endregion

        #region 请求
        /// <summary>
        /// 请求类
        /// </summary>
        public class Request
        {
            private static JALRITIA.Logs.Logger logger = LoggerManager.GetLogger(typeof(DeliveryRegion.Request));

            /// <summary>
            /// 查询区域
            /// </summary>
            /// <param name="name">区域名称</param>
            /// <param name="status">状态</param>
            /// <returns></returns>
            public static JALRITIA.Net.Message Query(string name, bool? status)
            {
                Message reqBody = Packet.CreateRequestMessage(DeliveryRegion.RequestType.QUERY,
                            RuntimeValues.ActiveMarketId, null, null, RuntimeValues.OperatorId, null);
                DataRow row = reqBody.NewRow();

                // Each filter is optional: an empty name or a null status leaves that tag out. For
                // example, Query(null, true) sends only STATUS set to true.
                if (!string.IsNullOrEmpty(name))
                    row.SetString(DeliveryRegion.Tag.NAME, name);
                if (status.HasValue)
                    row.SetBool(DeliveryRegion.Tag.STATUS, status.Value);

                logger.Debug(reqBody.ToString());

                return reqBody;
            }
        }

        /// <summary>
        /// 请求类型
        /// </summary>
        public static class RequestType
        {
            public const string QUERY = "1123";
        }

        /// <summary>
        /// 请求标记
        /// </summary>
        public static class Tag
        {
            /// <summary>
            /// These keys differ from DeliveryBrand.Tag (NAME is 2 here, BRAND_NAME is 3 there), so
            /// each class must use its own Tag set.
            /// </summary>
            public const string ID = "1";
            public const string NAME = "2";
            public const string REMARK = "3";
            public const string STATUS = "4";
        }
        #endregion

        #region 应答
        /// <summary>
        /// 区域查询应答
        /// </summary>
        public class QueryResponse : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(DeliveryRegion.QueryResponse));

            public object Convert(Message message)
            {
                logger.Debug(message.ToString());

                int code = message.Header.GetInt(ResponseTags.ERROR_CODE);
                List<DeliveryRegion.RegionInfo> data = null;
                if (code == 0)
                {
                    data = new List<DeliveryRegion.RegionInfo>();
                    DeliveryRegion.RegionInfo region = null;
                    // Regions are read straight from the top-level rows, with no nested paging
                    // group as in the brand query.
                    foreach (DataRow row in message)
                    {
                        region = new DeliveryRegion.RegionInfo();
                        region.Id = row.GetLong(DeliveryRegion.Tag.ID);
                        region.Name = row.GetString(DeliveryRegion.Tag.NAME);
                        region.Remark = row.GetString(DeliveryRegion.Tag.REMARK);
                        // The status field is first checked as a string, so an empty or absent
                        // value never reaches GetBool.
                        if (!string.IsNullOrEmpty(row.GetString(DeliveryRegion.Tag.STATUS)))
                            region.Status = row.GetBool(DeliveryRegion.Tag.STATUS);
                        else
                            region.Status = false;
                        data.Add(region);
                    }
                }
                return data;
            }

        }
        #endregion
    }
}
