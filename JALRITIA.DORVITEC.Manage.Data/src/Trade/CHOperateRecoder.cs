/*
 * Builds a paged query for operation records and converts the reply into a PageResult of
 * CHOperateRecoderInfo. Request.Query filters by operation type, operator id and an operate-time
 * range, writing each filter only when it is given, and always adds the paging tags from
 * TargetPublicTag. Response requires a zero header response code and reads the paging values from
 * each row. It maps the rows of group 110 to records, leaving the operator and both times null
 * when their tags are absent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Manage.Data.Enquiry.Target;

namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    public static class CHOperateRecoder
    {
        static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(CHOperateRecoder));

        /// <summary>
        /// One operation record. Operator, OperateTime and ResponseTime are nullable because the
        /// reply can omit them.
        /// </summary>
        public class CHOperateRecoderInfo
        {
            /// <summary>
            /// 操作类别
            /// </summary>
            public string Type { set; get; }

            /// <summary>
            /// 备注
            /// </summary>
            public string Information { set; get; }

            /// <summary>
            /// 操作内容
            /// </summary>
            public string Content { set; get; }

            /// <summary>
            /// 操作人
            /// </summary>
            public long? Operator { set; get; }

            /// <summary>
            /// 操作时间
            /// </summary>
            public DateTime? OperateTime { set; get; }

            /// <summary>
            /// 状态
            /// </summary>
            public string Status { set; get; }

            /// <summary>
            /// 响应时间
            /// </summary>
            public DateTime? ResponseTime { set; get; }

        }

        /// <summary>
        /// 请求
        /// </summary>
        public static class Request
        {
            /// <summary>
            /// 发送查询请求
            /// </summary>
            /// <param name="type">操作分类</param>
            /// <param name="operator">操作人</param>
            /// <param name="startTime">开始操作时间</param>
            /// <param name="endTime">结束操作时间</param>
            public static Message Query(string type, long? @operator, DateTime? startTime, DateTime? endTime, int start, int limit)
            {
                // The operator is matched by numeric id, and the time bounds are written with
                // SetDate rather than as text.
                Message message = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId);
                DataRow dr = message.NewRow();
                if (!string.IsNullOrEmpty(type))
                {
                    dr.SetString("1", type);
                }
                if (@operator != null)
                {
                    dr.SetLong("2", @operator.Value);
                }
                // Either bound can be left out on its own; for example, passing only startTime
                // writes tag 3 and omits tag 4.
                if (startTime != null)
                {
                    dr.SetDate("3", startTime.Value);
                }
                if (endTime != null)
                {
                    dr.SetDate("4", endTime.Value);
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
        public class Response : MessageConverter
        {
            /// <summary>
            /// 转换
            /// </summary>
            /// <param name="message"></param>
            /// <returns></returns>
            public object Convert(Message message)
            {
                logger.Debug(message.ToString()); ;
                PageResult<CHOperateRecoderInfo> pageResult = null;
                IList<CHOperateRecoderInfo> data = null;
                // A non-zero response code returns null.
                if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
                {
                    // Each row rebuilds data and pageResult, so the last row decides the result; a
                    // reply with no rows gives null.
                    foreach (DataRow dr in message)
                    {
                        int start = dr.GetInt(TargetPublicTag.START_RESPONSE);
                        int limit = dr.GetInt(TargetPublicTag.LIMIT_RESPONSE);
                        int totalSize = dr.GetInt(TargetPublicTag.TOTAL_SIZE);
                        data = new List<CHOperateRecoderInfo>();
                        // Records are read from group 110 rather than TargetPublicTag.DATA_GROUP,
                        // though the paging tags are the shared ones.
                        DataGroup group = dr.GetGroup("110");
                        if (group != null)
                        {
                            foreach (DataRow group_dr in group)
                            {
                                // Operator and both times are checked with the row indexer for
                                // null before parsing, so an absent tag gives null. The string
                                // fields are read without a check. Information comes from tag 7,
                                // after ResponseTime.
                                data.Add(new CHOperateRecoderInfo
                                {
                                    Type = group_dr.GetString("1"),
                                    Content = group_dr.GetString("2"),
                                    Operator = group_dr["3"] != null ? group_dr.GetLong("3") : (long?)null,
                                    OperateTime = group_dr["4"] != null ? group_dr.GetDate("4") : (DateTime?)null,
                                    Status = group_dr.GetString("5"),
                                    ResponseTime = group_dr["6"] != null ? group_dr.GetDate("6") : (DateTime?)null,
                                    Information = group_dr.GetString("7")
                                });
                            }
                        }
                        pageResult = new PageResult<CHOperateRecoderInfo>(start, limit, totalSize, data);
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
            public const string QUERY = "421";
        }
    }
}
