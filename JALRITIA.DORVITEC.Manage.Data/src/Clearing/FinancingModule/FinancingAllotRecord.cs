/*
 * Builds the two financing allotment request messages and turns their replies into results.
 * Request.Query and Request.Edit each create a message for the active market under a MessageType
 * code and fill one row. Response.Query and Response.Edit implement MessageConverter for the
 * matching replies. Paging is a round trip: Query writes start and limit under "100" and "101",
 * and the converter reads them back from the first reply row, with the total under "102" and the
 * records under "103".
 */
using System;
using System.Collections.Generic;
using System.Text;
using static JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.EntityClass;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule
{
    /// <summary> 融资分配记录
    /// 
    /// </summary>
    public class FinancingAllotRecord
    {
        /// <summary> 日志记录
        /// 
        /// </summary>
        static private Logger logger = LoggerManager.GetLogger(typeof(FinancingAllotRecord));

        /// <summary> 消息类型
        /// 
        /// </summary>
        public class MessageType
        {
            /// <summary> 信息分配信息查询
            /// 
            /// </summary>
            public const string QUERY = "1335";

            /// <summary> 信息分配信息修改
            /// 
            /// </summary>
            public const string EDIT = "1258";
        }

        /// <summary> 请求
        /// 
        /// </summary>
        public class Request
        {
            /// <summary> 生成查询请求
            /// 
            /// </summary>
            /// <param name="memberId">会员编号</param>
            /// <param name="memberName">会员名称</param>
            /// <param name="startTime">申请开始时间</param>
            /// <param name="endTime">申请结束时间</param>
            /// <param name="curId">币种</param>
            /// <param name="financingType">融资类型</param>
            /// <param name="financingAllotStatus">分配状态</param>
            /// <param name="start">开始下标</param>
            /// <param name="limit">界限</param>
            /// <returns>请求</returns>
            public static Message Query(string memberId, string memberName, DateTime? startTime, DateTime? endTime,
                string curId, string financingType, string financingAllotStatus,int start,int limit)
            {
                // The string filters are written unconditionally, even when null or empty. The two
                // dates are added only when they have a value, so a missing bound leaves its key
                // out of the row.
                Message message = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId);
                DataRow dataRow = message.NewRow();
                dataRow.SetString("1", memberId);
                dataRow.SetString("2", memberName);

                if (startTime.HasValue)
                {                    
                    dataRow.SetDate("3", startTime.Value);
                }
                if(endTime.HasValue)
                {
                    dataRow.SetDate("4", endTime.Value);
                }

                dataRow.SetString("5", curId);
                dataRow.SetString("6", financingType);
                dataRow.SetString("7", financingAllotStatus);

                // These are the "100" and "101" keys that Response.Query reads back, so a change
                // here must be mirrored there.
                dataRow.SetInt("100", start);
                dataRow.SetInt("101", limit);

                logger.Debug(message.ToString());

                return message;
            }

            /// <summary> 生成编辑请求
            /// 
            /// </summary>
            /// <param name="allotId">分配Id</param>
            /// <param name="financingAllotStatus">分配状态</param>
            /// <returns>请求</returns>
            public static Message Edit(long allotId, string financingAllotStatus)
            {
                // A single row: the allotment id under "1" and the new status under "2".
                Message message = Packet.CreateRequestMessage(MessageType.EDIT, RuntimeValues.ActiveMarketId);

                DataRow dataRow = message.NewRow();
                dataRow.SetLong("1", allotId);
                dataRow.SetString("2", financingAllotStatus);

                logger.Debug(message.ToString());

                return message;
            }
        }

        /// <summary> 响应
        /// 
        /// </summary>
        public class Response
        {
            // 查询响应
            public class Query:MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());

                    // Any code other than 0 skips parsing and leaves qryResult null, so callers
                    // get null on failure and must check for it.
                    int result = message.Header.GetInt(Packet.RESPONSE_CODE);

                    PageResult<FinancingAllotRecordInfo> qryResult = null;

                    if (result == 0)
                    {
                        List<FinancingAllotRecordInfo> list = new List<FinancingAllotRecordInfo>();

                        // Only the first row is read. Indexing it assumes a success reply carries
                        // at least one row.
                        int start = message[0].GetInt("100");
                        int limit = message[0].GetInt("101");
                        int totalSize = message[0].GetInt("102");

                        DataGroup records = message[0].GetGroup("103");

                        // A missing or empty group still produces a PageResult, with the reply's
                        // paging values and an empty list.
                        if (records != null && records.Count > 0)
                        {
                            FinancingAllotRecordInfo model;

                            foreach (DataRow row in records)
                            {
                                model = new FinancingAllotRecordInfo();
                                model.MemberId = row.GetString("1");
                                model.MemberName = row.GetString("2");
                                model.MemberUnitName = row.GetString("3");
                                model.CurId = row.GetString("4");
                                model.FinancingType = row.GetString("5");

                                // Keys "6", "9" and "10" are checked before reading, so a record
                                // without them keeps the model's defaults. The other fields are
                                // read without that check.
                                if (row["6"] != null)
                                {
                                    model.Rate = row.GetLong("6");
                                }

                                model.AllotAmountAvlb = row.GetLong("7");
                                model.AllotAmount = row.GetLong("8");

                                if (row["9"] != null)
                                {
                                    model.Operator = row.GetLong("9");
                                }
                                if (row["10"] != null)
                                {
                                    model.OperateTime = row.GetDate("10");
                                }

                                model.FinancingAllotStatus = row.GetString("11");
                                model.AllotId = row.GetLong("12");
                                model.Remark = row.GetString("13");

                                list.Add(model);
                            }
                        }

                        // Example: a reply with start 0, limit 20, total 45 and 20 group rows
                        // gives a page of 20 models that reports 45 in total.
                        qryResult = new PageResult<FinancingAllotRecordInfo>(start, limit, totalSize, list);
                    }

                    return qryResult;
                }
            }

            // 编辑响应
            public class Edit : MessageConverter
            {
                /// <summary>
                /// Returns the header response code boxed as an int and does not read the reply
                /// body.
                /// </summary>
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());

                    int result = message.Header.GetInt(Packet.RESPONSE_CODE);

                    return result;
                }
            }
        }
    }
}
