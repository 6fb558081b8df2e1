/*
 * Builds the monthly per-goods poundage total query and converts its reply into a list.
 * GoodsPoundageQueryRequest.Query writes the optional month range into one request row under tags
 * "5" and "6". GoodsPoundageQueryResponse.Convert checks the reply's response code and maps tags
 * "1" to "4" of each row into a GoodsPoundageResponse, where tag "4" holds the total. The request
 * and reply types work the same way as in the member-count query.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    /// <summary>
    /// 货款手续费统计请求类型
    /// </summary>
    public class GoodsPoundageQueryRequestType
    {
        /// <summary>
        /// Request type code sent with the active market id on every request Query builds.
        /// </summary>
        public const string QUERY = "773";
    }

    /// <summary>
    /// 货款手续费统计查询条件
    /// </summary>
    public class GoodsPoundageTag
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
        /// 手续费总额
        /// </summary>
        public const string PoundagSum = "4";
    }

      
    /// <summary>
    /// 货款手续费统计查询条件
    /// </summary>
    public class GoodsPoundageRequest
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
    /// 货款手续费统计词典
    /// </summary>
    public class GoodsPoundageResponse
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
        /// 手续费总额
        /// </summary>
        public long PoundagSum { get; set; }
    }
    /// <summary>
    /// 货款手续费统计请求
    /// </summary>
    public class GoodsPoundageQueryRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(GoodsPoundageRequest));
        /// <summary>
        /// 货款手续费统计请求
        /// </summary>
        /// <param name="QueryInfo"></param>
        /// <returns></returns>
        public static Message Query(GoodsPoundageRequest QueryInfo)
        {
            //创建请求
            Message requestMessage = Packet.CreateRequestMessage(GoodsPoundageQueryRequestType.QUERY, RuntimeValues.ActiveMarketId);
            // The message and row are created before QueryInfo is checked, so they are built even
            // when null is returned.
            DataRow row = requestMessage.NewRow();
            // A null argument gives null rather than a request with no conditions, so the caller
            // has to handle that case itself.
            if (QueryInfo == null)
                return null;
            //开始月份
            if (!String.IsNullOrWhiteSpace(QueryInfo.MonthStart))
            {
                // Only month values that are neither null nor whitespace are written, so leaving
                // both blank sends a row with no month tags.
                row.SetString(GoodsPoundageTag.MonthStart, QueryInfo.MonthStart);
            }

            //结束月份
            if (!String.IsNullOrWhiteSpace(QueryInfo.MonthEnd))
            {
                row.SetString(GoodsPoundageTag.MonthEnd, QueryInfo.MonthEnd);
            }
            // Debug-logs the request and returns it without sending it.
            logger.Debug(requestMessage.ToString());

            return requestMessage;
        }
    }

    /// <summary>
    /// 处理货款手续费统计响应
    /// </summary>
    public class GoodsPoundageQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(GoodsPoundageResponse));

        /// <summary>
        /// Returns a List&lt;GoodsPoundageResponse&gt; boxed as object on success, or null after
        /// logging the code otherwise; an empty successful reply gives an empty list.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            //返回的结果列表（泛型）
            List<GoodsPoundageResponse> results=null;
             
            //返回的结果码    
            int code = 0;
            // Any response code other than ResultCode.Success stops the conversion before a list
            // is created.
            if((code = message.Header.GetInt(Packet.RESPONSE_CODE)) != (int)ResultCode.Success)
            {
                logger.Error("code: {0}", code);
                return null;
            }
             // The list is created only on the success path, so null always means failure and
             // never an empty result.
             results = new List<GoodsPoundageResponse>();
              //构建返回的结果集
             foreach (DataRow row in message)
             {
                 //操作应答字典
                 GoodsPoundageResponse result = new GoodsPoundageResponse();
                 //月份
                 result.Month = row.GetString(GoodsPoundageTag.Month);
                 //品种编号
                 result.GoodsId = row.GetString(GoodsPoundageTag.GoodsId);
                 //品种名称
                 result.GoodsName = row.GetString(GoodsPoundageTag.GoodsName);
                 //手续费总额
                 result.PoundagSum = row.GetLong(GoodsPoundageTag.PoundagSum);    //返回单位是厘
                 
                // The total is stored exactly as read from tag "4", with no conversion, and one
                // result is added per reply row in message order.
                results.Add(result);
             }

            return results;
        }
    }
}
