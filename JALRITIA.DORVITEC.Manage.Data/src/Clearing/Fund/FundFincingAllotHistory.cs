/*
 * Builds and decodes a paged history query under message type "1235". Request.Create writes the
 * member filters, the page start and limit, and an optional time range into one row for the active
 * market. Response turns the reply into a PageResult<FinacingAllotHistoryInfo>, reading the page
 * values back under the same "100" and "101" keys along with a total under "102". The result group
 * sits under "1" on the top row, and its rows reuse "1" to "10" for the record fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Manage.Data;


namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    /// <summary>资金净头寸比例
    /// 
    /// </summary>
    public class FundFincingAllotHistory
    {
        /// <summary> 查询信息类型
        /// 
        /// </summary>
        public const string MESSAGE_TYPE = "1235";

        /// <summary> 信息请求
        /// 
        /// </summary>
        public static class Request
        {
            /// <summary> 请求会员Id
            /// 
            /// </summary>
            private const string MEMBER_ID = "1";

            /// <summary> 请求会员名称
            /// 
            /// </summary>
            private const string MEMBER_NAME = "2";
            /// <summary> Page 起始页
            /// 
            /// </summary>
            private const string PAGE_START = "100";
            /// <summary> Page 结束页
            /// 
            /// </summary>
            private const string PAGE_LIMIT = "101";
            /// <summary> 时间起始
            /// 
            /// </summary>
            private const string TIME_START = "3";
            /// <summary> 时间截止
            /// 
            /// </summary>
            private const string TIME_END = "4";

            /// <summary> 生成请求
            /// 
            /// </summary>
            /// <param name="memerId">会员编号</param>
            /// <param name="membername">会员名称</param>
            /// <param name="timeStart">开始时间</param>
            /// <param name="timeEnd">结束时间</param>
            /// <param name="pageStart">页头</param>
            /// <param name="pageLimit">页尾</param>
            /// <returns>请求信息</returns>
            public static Message Create(string memerId, string membername, DateTime? timeStart, DateTime? timeEnd,int pageStart ,int pageLimit)
            {
                // Member id and name are always written, even when null or empty. The dates are
                // added only when HasValue is true, so a missing bound leaves its key out.
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);

                DataRow row = message.NewRow();
                row.SetString(MEMBER_ID, memerId);
                row.SetString(MEMBER_NAME, membername);
                // The page keys "100" and "101" are the ones Response reads back as START and
                // LIMIT.
                row.SetInt(PAGE_START, pageStart);
                row.SetInt(PAGE_LIMIT, pageLimit);
                if (timeStart.HasValue)
                {
                    row.SetDate(TIME_START, timeStart.Value);
                }
                if (timeEnd.HasValue)
                {
                    row.SetDate(TIME_END, timeEnd.Value);
                }

                logger.Debug(message.ToString());

                return message;
            }
            static private Logger logger = LoggerManager.GetLogger(typeof(Request));
        }

        /// <summary> 查询处理
        /// 
        /// </summary>
        public class Response:MessageConverter
        {
            /// <summary> 起始
            /// 
            /// </summary>
            private const string START = "100";
            /// <summary> 窗口
            /// 
            /// </summary>
            private const string LIMIT = "101";
            /// <summary> 总量
            /// 
            /// </summary>
            private const string TOTAL_SIZE = "102";
            /// <summary> 信息列表
            /// 
            /// </summary>
            private const string RESULT_GROUP = "1";
            /// <summary> 会员id
            /// 
            /// </summary>
            private const string MEMBER_ID = "1";
            /// <summary> 会员名称
            /// 
            /// </summary>
            private const string MEMBER_NAME = "2";
            /// <summary> 单位名称
            /// 
            /// </summary>
            private const string UNITNAME = "3";
            /// <summary> 币种
            /// 
            /// </summary>
            private const string CUR_ID = "4";
            /// <summary> 类型
            /// 
            /// </summary>
            private const string TYPE = "5";

            /// <summary> 比例
            /// 
            /// </summary>
            private const string RATE = "6";

            /// <summary> 可分配金额
            /// 
            /// </summary>
            private const string AVAAMOUNT = "7";

            /// <summary> 已经分配金额
            /// 
            /// </summary>
            private const string ALREADYAMOUNT = "8";

            /// <summary> 操作人
            /// 
            /// </summary>
            private const string OPERATOR_ID = "9";

            /// <summary> 操作时间
            /// 
            /// </summary>
            private const string OPERATOR_TIME = "10";
            /// <summary> 返回操作
            /// 
            /// </summary>
            /// <param name="message">返回包</param>
            /// <returns>信息列表</returns>
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());

                // A non-zero response code leaves page null, and null is what the caller receives.
                int result = message.Header.GetInt(Packet.RESPONSE_CODE);

                PageResult<FinacingAllotHistoryInfo> page = null;

                if (result == 0)
                {
                    // Each top-level row builds a new list and assigns page again. With several
                    // rows only the last row's page is returned, and a success reply with no rows
                    // still returns null.
                    foreach (DataRow row in message)
                    {
                        int start = row.GetInt(START);
                        int limit = row.GetInt(LIMIT);
                        // The total is read as an int, like the start and limit.
                        int ammount = row.GetInt(TOTAL_SIZE);
                        List<FinacingAllotHistoryInfo> list=new List<FinacingAllotHistoryInfo>();
                        DataGroup resultGroup = row.GetGroup(RESULT_GROUP);
                        // Each group row becomes one FinacingAllotHistoryInfo, with all ten fields
                        // read directly and no presence check.
                        foreach (DataRow item in resultGroup)
                        {
                          FinacingAllotHistoryInfo info=new FinacingAllotHistoryInfo();
                          info.MemberId = item.GetString(MEMBER_ID);
                          info.MemberName = item.GetString(MEMBER_NAME);
                          info.CurId = item.GetString(CUR_ID);
                          info.UnitName = item.GetString(UNITNAME);
                          info.Type = item.GetString(TYPE);
                          info.AvaAmount = item.GetLong(AVAAMOUNT);
                          info.AlreadyAmount = item.GetLong(ALREADYAMOUNT);
                          info.Rate = item.GetLong(RATE);
                          info.OperatorId = item.GetLong(OPERATOR_ID);
                          info.OperatorTime = item.GetDate(OPERATOR_TIME);
                          list.Add(info);
                        }
                        // Example: start 0, limit 10, total 3 and three group rows give a page
                        // holding three records that reports 3 in total.
                        page = new PageResult<FinacingAllotHistoryInfo>(start, limit, ammount, list);

                    }
                }

                return page;
            }

            /// <summary>
            /// A separate logger keyed to Response, distinct from the one in Request.
            /// </summary>
            static private Logger logger = LoggerManager.GetLogger(typeof(Response));
        }
    }
}
