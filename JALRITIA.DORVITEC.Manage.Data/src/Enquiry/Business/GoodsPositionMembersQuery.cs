/*
 * Builds the monthly per-goods member-count query and converts its reply into a flat list.
 * GoodsPositionMembersQueryRequest.Query writes an optional month range into one request row under
 * tags "5" and "6". GoodsPositionMembersQueryResponse.Convert checks the reply's response code and
 * maps tags "1" to "4" of each row into a GoodsPositionMembersResponse. The same tag layout
 * appears in the goods poundage query, with only the meaning of tag "4" differing.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    /// <summary>
    /// 品种持仓会员数量请求类型
    /// </summary>
    public class GoodsPositionMembersQueryRequestType
    {
        /// <summary>
        /// Request type code that Query passes to Packet.CreateRequestMessage with the active
        /// market id.
        /// </summary>
        public const string QUERY = "772";
    }

    /// <summary>
    /// 品种持仓会员数量查询条件
    /// </summary>
    public class GoodsPositionMembersTag
    {
        /// <summary>
        /// 月份start
        /// </summary>
        public const string MonthStart = "5";

        /// <summary>
        /// 月份end
        /// </summary>
        public const string MonthEnd = "6";

        /// <summary>
        /// 月份
        /// </summary>
        public const string Month = "1";
        
        /// <summary>
        /// 品种编号
        /// </summary>
        public const string GoodsId = "2";
        
        /// <summary>
        /// 品种名称
        /// </summary>
        public const string GoodsName = "3";

        /// <summary>
        /// 会员数量
        /// </summary>
        public const string MemberCount = "4";
    }

      
    /// <summary>
    /// 品种持仓会员数量查询条件
    /// </summary>
    public class GoodsPositionMembersRequest
    {
        /// <summary>
        /// 月份开始
        /// </summary>
        public string MonthStart { get; set; }

        /// <summary>
        /// 月份结束
        /// </summary>
        public string MonthEnd { get; set; }


    } 

    /// <summary>
    /// 品种持仓会员数量词典
    /// </summary>
    public class GoodsPositionMembersResponse
    {
        /// <summary>
        /// 月份
        /// </summary>
        public string Month { get; set; }

        /// <summary>
        /// 品种编号
        /// </summary>
        public string GoodsId { get; set; }

        /// <summary>
        /// 品种名称
        /// </summary>
        public string GoodsName { get; set; }

        /// <summary>
        ///会员数量
        /// </summary>
        public long MemberCount { get; set; }
    }
    /// <summary>
    /// 品种持仓会员数量请求
    /// </summary>
    public class GoodsPositionMembersQueryRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(GoodsPositionMembersRequest));
        /// <summary>
        /// 品种持仓会员数量请求
        /// </summary>
        /// <param name="QueryInfo"></param>
        /// <returns></returns>
        public static Message Query(GoodsPositionMembersRequest QueryInfo)
        {
            //创建请求
            Message requestMessage = Packet.CreateRequestMessage(GoodsPositionMembersQueryRequestType.QUERY, RuntimeValues.ActiveMarketId);
            // The message and its row are created before the null check, so a null argument still
            // builds them and then discards them.
            DataRow row = requestMessage.NewRow();
            // A null QueryInfo returns null instead of a request, so callers must check for null
            // before sending.
            if (QueryInfo == null)
                return null;
            //开始月份
            if (!String.IsNullOrWhiteSpace(QueryInfo.MonthStart))
            {
                // IsNullOrWhiteSpace drops blank and whitespace-only months, so an object with
                // both fields blank gives a request with no month tags at all.
                row.SetString(GoodsPositionMembersTag.MonthStart, QueryInfo.MonthStart);
            }

            //结束月份
            if (!String.IsNullOrWhiteSpace(QueryInfo.MonthEnd))
            {
                row.SetString(GoodsPositionMembersTag.MonthEnd, QueryInfo.MonthEnd);
            }
            // Logs the finished request at debug level; the message is returned, not sent.
            logger.Debug(requestMessage.ToString());

            return requestMessage;
        }
    }

    /// <summary>
    /// 处理品种持仓会员数量响应
    /// </summary>
    public class GoodsPositionMembersQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(GoodsPositionMembersResponse));

        /// <summary>
        /// Returns a List&lt;GoodsPositionMembersResponse&gt; boxed as object on success, or null
        /// after logging the code on any other response code; callers must cast and check for null.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            //返回的结果列表（泛型）
            List<GoodsPositionMembersResponse> results=null;
             
            //返回的结果码    
            int code = 0;
            // The code is read once from the header and kept for the error log.
            if((code = message.Header.GetInt(Packet.RESPONSE_CODE)) != (int)ResultCode.Success)
            {
                logger.Error("code: {0}", code);
                return null;
            }
             // The list is created only after a successful code, so a successful reply with no
             // rows returns an empty list, not null.
             results = new List<GoodsPositionMembersResponse>();
              //构建返回的结果集
             foreach (DataRow row in message)
             {
                 //操作应答字典
                 GoodsPositionMembersResponse result = new GoodsPositionMembersResponse();
                 //月份
                 result.Month = row.GetString(GoodsPositionMembersTag.Month);
                 //品种编号
                 result.GoodsId = row.GetString(GoodsPositionMembersTag.GoodsId);
                 //品种名称
                 result.GoodsName = row.GetString(GoodsPositionMembersTag.GoodsName);
                 //会员数量
                 result.MemberCount = row.GetLong(GoodsPositionMembersTag.MemberCount);    
                 
                // Rows are added in the order the message enumerates them, one result per row,
                // with no merging by month or goods.
                results.Add(result);
             }

            return results;
        }
    }
}
