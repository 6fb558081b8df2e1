/*
 * Builds paged queries for IP counts per trading day and for per-address details, and converts
 * each reply into a PageResult. Request.Query and Request.QueryDetail write only the filters that
 * are given, plus the start and limit tags from TargetPublicTag, under the message types in
 * MessageType. QueryResponse and QueryDetailResponse accept a reply only when its header response
 * code is zero. They read the paging values and data group from each row and map each group row to
 * an IPMonitorInfo or IPMonitorDetailInfo. All members log through one static logger.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Target
{
    public static class IPMonitor
    {
        /// <summary>
        /// Shared by both requests and both converters, so all their debug lines carry the
        /// IPMonitor type.
        /// </summary>
        static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(IPMonitor));


        /// <summary>
        /// One summary line: a trading day and its IP count, read from tags 4 and 5 of a reply
        /// group row.
        /// </summary>
        public class IPMonitorInfo
        {
            /// <summary>
            /// 交易日期
            /// </summary>
            public string OpenDay { set; get; }

            /// <summary>
            /// IP数
            /// </summary>
            public int Count { set; get; }
        }

        /// <summary>
        /// One detail line, read from tags 1, 2 and 3 of a reply group row.
        /// </summary>
        public class IPMonitorDetailInfo
        {
            /// <summary>
            /// 交易日期
            /// </summary>
            public string OpenDay { set; get; }

            /// <summary>
            /// 地址
            /// </summary>
            public string IPAddress { set; get; }

            /// <summary>
            /// IP数
            /// </summary>
            public int Count { set; get; }
        }

        /// <summary>
        /// 请求
        /// </summary>
        public static class Request
        {
            /// <summary>
            /// 发送查询请求
            /// </summary>
            /// <param name="startOpenDay">开始日期</param>
            /// <param name="endOpenDay">结束日期</param>
            public static Message Query(string startOpenDay, string endOpenDay, long? count, int start, int limit)
            {
                // Null or empty dates and a null count are left out of the row, so the request
                // carries no tag for that filter. Start and limit are always written.
                Message message = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId);
                DataRow dr = message.NewRow();
                if (!string.IsNullOrEmpty(startOpenDay))
                {
                    dr.SetString("1", startOpenDay);
                }
                if (!string.IsNullOrEmpty(endOpenDay))
                {
                    dr.SetString("2", endOpenDay);
                }
                if (count != null)
                {
                    // The count filter goes under tag 3 here but under tag 4 in QueryDetail.
                    dr.SetLong("3", count.Value);
                }
                // Paging uses the request pair from TargetPublicTag; the reply reports paging
                // under a different pair of tags.
                dr.SetInt(TargetPublicTag.START_REQUEST, start);
                dr.SetInt(TargetPublicTag.LIMIT_REQUEST, limit);
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 发送明细查询请求
            /// </summary>
            /// <param name="openDay">交易日期</param>
            /// <param name="count">IP数量</param>
            public static Message QueryDetail(string openDay, long? count, int start, int limit)
            {
                Message message = Packet.CreateRequestMessage(MessageType.QUERY_DETAIL, RuntimeValues.ActiveMarketId);
                DataRow dr = message.NewRow();
                // Details take a single date, under the same tag 1 that Query uses for its start
                // date.
                if (!string.IsNullOrEmpty(openDay))
                {
                    dr.SetString("1", openDay);
                }
                if (count != null)
                {
                    dr.SetLong("4", count.Value);
                }
                dr.SetInt(TargetPublicTag.START_REQUEST, start);
                dr.SetInt(TargetPublicTag.LIMIT_REQUEST, limit);
                logger.Debug(message.ToString());
                return message;
            }
        }


        /// <summary>
        /// 返回
        /// </summary>
        public class QueryResponse : MessageConverter
        {
            /// <summary>
            /// 转换
            /// </summary>
            /// <param name="message"></param>
            /// <returns></returns>
            public object Convert(Message message)
            {
                logger.Debug(message.ToString()); ;
                PageResult<IPMonitorInfo> pageResult = null;
                IList<IPMonitorInfo> data = null;
                // Any non-zero response code returns null without reading any rows.
                if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
                {
                    // Each row replaces data and pageResult, so with several rows only the last is
                    // returned. With no rows the result stays null even on a zero code.
                    foreach (DataRow dr in message)
                    {
                        int start = dr.GetInt(TargetPublicTag.START_RESPONSE);
                        int limit = dr.GetInt(TargetPublicTag.LIMIT_RESPONSE);
                        int totalSize = dr.GetInt(TargetPublicTag.TOTAL_SIZE);
                        data = new List<IPMonitorInfo>();
                        // A missing group gives an empty page that still carries the paging
                        // values, not null.
                        DataGroup group = dr.GetGroup(TargetPublicTag.DATA_GROUP);
                        if (group != null)
                        {
                            foreach (DataRow group_dr in group)
                            {
                                // Summary rows use tags 4 and 5, while detail rows use tags 1 to
                                // 3; the two converters do not share a tag layout.
                                data.Add(new IPMonitorInfo
                                {
                                    OpenDay = group_dr.GetString("4"),
                                    Count = group_dr.GetInt("5")
                                });
                            }
                        }
                        pageResult = new PageResult<IPMonitorInfo>(start, limit, totalSize, data);
                    }
                }
                return pageResult;
            }
        }

        /// <summary>
        /// 返回
        /// </summary>
        public class QueryDetailResponse : MessageConverter
        {
            /// <summary>
            /// 转换
            /// </summary>
            /// <param name="message"></param>
            /// <returns></returns>
            public object Convert(Message message)
            {
                logger.Debug(message.ToString()); ;
                PageResult<IPMonitorDetailInfo> pageResult = null;
                IList<IPMonitorDetailInfo> data = null;
                // Same flow as QueryResponse: a non-zero code gives null, and only the page from
                // the last row is kept.
                if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
                {
                    foreach (DataRow dr in message)
                    {
                        int start = dr.GetInt(TargetPublicTag.START_RESPONSE);
                        int limit = dr.GetInt(TargetPublicTag.LIMIT_RESPONSE);
                        int totalSize = dr.GetInt(TargetPublicTag.TOTAL_SIZE);
                        data = new List<IPMonitorDetailInfo>();
                        DataGroup group = dr.GetGroup(TargetPublicTag.DATA_GROUP);
                        if (group != null)
                        {
                            foreach (DataRow group_dr in group)
                            {
                                // Example: a group of two rows gives a page with two entries in
                                // reply order, with start, limit and total taken from the
                                // enclosing row.
                                data.Add(new IPMonitorDetailInfo
                                {
                                    OpenDay = group_dr.GetString("1"),
                                    IPAddress = group_dr.GetString("2"),
                                    Count = group_dr.GetInt("3")
                                });
                            }
                        }
                        pageResult = new PageResult<IPMonitorDetailInfo>(start, limit, totalSize, data);
                    }
                }
                return pageResult;
            }
        }


        /// <summary>
        /// 消息类型
        /// </summary>
        public static class MessageType
        {
            /// <summary>
            /// Message type for the summary query; QUERY_DETAIL is the type for the detail query.
            /// </summary>
            public const string QUERY = "799";

            public const string QUERY_DETAIL = "800";
        }
    }
}
