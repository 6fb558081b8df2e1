/*
 * Builds the request for a paged fund adjust-allot query and parses its reply into AdjustAllotInfo
 * records. Request.Create fills one row with member, currency and paging fields under message type
 * "551". The Response converter reads paging values and a nested group of member records from the
 * first reply row. Each record's own detail group is read twice: once into amounts per adjust
 * type, and once into a plan's rates per adjust type when the record carries an IS_TOTAL value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    /// <summary>
    /// Present on an AdjustAllotInfo only when the reply record had a non-empty IS_TOTAL field.
    /// </summary>
    public class AdjustAllotPlanInfo
    {
        public bool IsTotal { get; set; }
        public long RateTotal { get; set; }
        /// <summary>
        /// Maps each adjust type to its rate from tag "4" of the detail rows; stays null when the
        /// record has no detail group.
        /// </summary>
        public Dictionary<string, long> dicPlanDetail;
    }

    /// <summary>
    /// Amount pair for one adjust type, taken from tags "2" and "3" of a detail row.
    /// </summary>
    public class AdjustAllotList
    {
        public long Amount { get; set; }
        public long AmountLeft { get; set; }
    }

    public class AdjustAllotInfo
    {
        public string MemberId { get; set; }                            
        public string MemberName { get; set; }                          
        public string OfficeName { get; set; }                          
        public string CurId { get; set; }                               
        public long AmountTotal { get; set; }                          
        public long AmountTotalLeft { get; set; }                      
        /// <summary>
        /// Keyed by adjust type. Null when the reply had no detail group, and empty when every
        /// detail row had an empty type.
        /// </summary>
        public Dictionary<string, AdjustAllotList> dicDetail;
        /// <summary>
        /// Null unless the record had an IS_TOTAL value.
        /// </summary>
        public AdjustAllotPlanInfo AllotPlan;
    }

    public class FundAdjustAllotQuery
    {
        /// <summary>
        /// Message type code for the request built by Request.Create.
        /// </summary>
        public const string MESSAGE_TYPE = "551";
        public static class Request
        {
            //客户编号
            private const string MEMBER_ID = "1";
            //币种
            private const string CUR_ID = "2";
            //页面开始
            private const string PAGE_START = "4";
            //页面限制
            private const string PAGE_LIMIT = "5";

            private static Logger logger = LoggerManager.GetLogger(typeof(Request));

            /// <summary>
            /// 发送请求
            /// </summary>
            /// <param name="memerId"></param>
            /// <param name="curId"></param>
            /// <param name="pageStart"></param>
            /// <param name="pageLimit"></param>
            /// <returns></returns>
            public static Message Create(string memerId, string curId, int pageStart, int pageLimit)
            {
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                // NewRow returns the row and each setter returns it again, so all four fields are
                // chained onto the single request row.
                message.NewRow().SetString(MEMBER_ID, memerId)
                                .SetString(CUR_ID, curId)
                                .SetInt(PAGE_START, pageStart)
                                .SetInt(PAGE_LIMIT, pageLimit);
                logger.Debug(message.ToString());
                return message;
            }
        }

        /// <summary>
        /// Returns a PageResult of AdjustAllotInfo, or null when the response code is non-zero or
        /// the reply has no rows.
        /// </summary>
        public class Response : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(Response));

            //页面开始
            private const string START = "100";
            //每页记录数
            private const string LIMIT = "101";
            //总共记录数
            private const string TOTAL_SIZE = "102";
            //结果信息  
            private const string RESULT_GROUP = "103";
            //客户
            private const string MEMBER_ID = "1";
            //客户名称
            private const string MEMBER_NAME = "2";
            //币种
            private const string CUR_ID = "3";
            //是否
            private const string IS_TOTAL = "4";
            //金额
            private const string AMOUNT_TOTAL = "5";
            //金额
            private const string AMOUNT_TOTAL_LEFT = "6";
            //金额
            private const string ADJUST_RATE_TOTAL = "7"; 
            //结果信息  
            private const string GROUP_DETAIL = "8"; 
            // 类别 
            private const string ADJUST_TYPE = "1";
            //金额 
            private const string AMOUNT = "2";
            //金额 
            private const string AMOUNT_LEFT = "3";
            //金额 
            private const string ADJUST_RATE = "4";
              //办公室
            private const string OFFICE_NAME = "100";

            #region MessageConverter 成员

            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                // Only a zero response code is parsed; any other code returns null without logging
                // an error.
                int err = message.Header.GetInt(Packet.RESPONSE_CODE);
                PageResult<AdjustAllotInfo> allotList = null;

                if (err == 0)
                {
                    // The loop body ends in break, so only the first row is used; it holds both
                    // the paging values and the record group.
                    foreach (DataRow row in message)
                    {
                        int beginindex = row.GetInt(START);
                        int pageLimit = row.GetInt(LIMIT);
                        int total = row.GetInt(TOTAL_SIZE);

                        List<AdjustAllotInfo> allList = new List<AdjustAllotInfo>();
                        // Tag constants are reused at different nesting levels: "1" to "4" mean
                        // one thing on a record row and another on a detail row. OFFICE_NAME
                        // shares "100" with START but is read from the record row.
                        DataGroup resultGroup = row.GetGroup(RESULT_GROUP);
                        // Without a result group the page is still returned, with an empty list.
                        if (resultGroup != null)
                        {
                            foreach (DataRow item in resultGroup)
                            {
                                AdjustAllotInfo allotInfo = new AdjustAllotInfo();
                                allotInfo.MemberId = item.GetString(MEMBER_ID);
                                allotInfo.MemberName = item.GetString(MEMBER_NAME);
                                allotInfo.CurId = item.GetString(CUR_ID);
                                allotInfo.AmountTotal = item.GetLong(AMOUNT_TOTAL);
                                allotInfo.AmountTotalLeft = item.GetLong(AMOUNT_TOTAL_LEFT);
                                allotInfo.OfficeName = item.GetString(OFFICE_NAME);

                                // detailGroup is kept for the plan step below, which walks the
                                // same rows a second time.
                                DataGroup detailGroup = item.GetGroup(GROUP_DETAIL);
                                if (detailGroup != null)
                                {
                                    allotInfo.dicDetail = new Dictionary<string, AdjustAllotList>();
                                    foreach (DataRow detail in detailGroup)
                                    {
                                        string adjustType = detail.GetString(ADJUST_TYPE);
                                        // Detail rows with an empty or missing type are dropped;
                                        // the same check drops them from the plan dictionary.
                                        if (!string.IsNullOrEmpty(adjustType))
                                        {
                                            // Assignment by index means a repeated type keeps the
                                            // values of its last row. For example, two rows of
                                            // type "A" with amounts 10 and 30 leave Amount at 30.
                                            allotInfo.dicDetail[adjustType] = new AdjustAllotList
                                            {
                                                Amount = detail.GetLong(AMOUNT),
                                                AmountLeft = detail.GetLong(AMOUNT_LEFT)
                                            };
                                        }
                                    }
                                }

                                bool? isTotal = null;
                                // The field is first tested as a string, so an absent or empty
                                // IS_TOTAL leaves isTotal null and no plan is built, rather than a
                                // plan whose IsTotal is false.
                                if (!string.IsNullOrEmpty(item.GetString(IS_TOTAL)))
                                {
                                    isTotal = item.GetBool(IS_TOTAL);
                                }

                                if (isTotal.HasValue)
                                {
                                    allotInfo.AllotPlan = new AdjustAllotPlanInfo();
                                    allotInfo.AllotPlan.IsTotal = isTotal.Value;
                                    // RATE_TOTAL is read only for records that get a plan.
                                    allotInfo.AllotPlan.RateTotal = item.GetLong(ADJUST_RATE_TOTAL);
                                    if (detailGroup != null)
                                    {
                                        allotInfo.AllotPlan.dicPlanDetail = new Dictionary<string, long>();
                                        foreach (DataRow detail in detailGroup)
                                        {
                                            string adjustType = detail.GetString(ADJUST_TYPE);
                                            if (!string.IsNullOrEmpty(adjustType))
                                            {
                                                // Takes the rate from the same detail row whose
                                                // amounts went into dicDetail; as there, a repeated
                                                // type keeps the rate of its last row.
                                                allotInfo.AllotPlan.dicPlanDetail[adjustType] = detail.GetLong(ADJUST_RATE);
                                            }
                                        }
                                    }
                                }

                                allList.Add(allotInfo);
                            }
                        }

                        // begin index, limit and total come straight from the reply row; the list
                        // size is not checked against them.
                        allotList = new PageResult<AdjustAllotInfo>(beginindex, pageLimit, total, allList);
                        break;
                    }
                }

                return allotList;
            }

            #endregion
        }
    }
}
