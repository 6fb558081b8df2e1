/*
 * Builds the type "764" query request for the active market from an optional CategoryRankQuery
 * plus paging bounds. The tag constants name the body fields, and the finished message is logged
 * and returned.
 */
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    public class CategoryRankQueryRequestType
    {
        public const string QUERY = "764";
    }


   public class CategoryRankQueryTag
    {
     

        /// <summary>
        /// 排名类型
        /// </summary>
        public const string RANK_TYPE = "6";

        /// <summary>
        /// 排名数量
        /// </summary>
        public const string RANK_NUM = "7";

        /// <summary>
        /// 排名方式
        /// </summary>
        public const string RANK_WAY = "8";
   }
    /// <summary>
    /// 合约费用排名查询条件
    /// </summary>
    public class CategoryRankQuery
    {
       public string RankType {set;get;}

       public int RankNum {set;get;}

       public string RankWay { get; set; }
    }

    public class CategoryRankQueryRequest
    {
        static Logger logger = LoggerManager.GetLogger(typeof(CategoryRankQueryRequest));

        /// <summary>
        /// 请求合约费用排名查询
        /// </summary>
        /// <param name="queryInfo">查询条件</param>
        /// <returns>请求包</returns>
        public static Message Query(CategoryRankQuery queryInfo , int start , int end)
        {
            //请求包头
            Message message = Packet.CreateRequestMessage(CategoryRankQueryRequestType.QUERY, RuntimeValues.ActiveMarketId);
            //body
            DataRow dataRow = message.NewRow();

            // With a null query only the paging tags 100 and 101 are sent; for example,
            // Query(null, 0, 20) yields a row holding just 100=0 and 101=20.
            if (queryInfo != null)
            {
                if (!string.IsNullOrEmpty(queryInfo.RankType))
                {
                    dataRow.SetString(CategoryRankQueryTag.RANK_TYPE, queryInfo.RankType);
                }
                // RankNum is an int and is always sent when a query is given, so an unset value
                // goes out as 0. The two string fields are dropped when null or empty.
                dataRow.SetInt(CategoryRankQueryTag.RANK_NUM, queryInfo.RankNum);
                if (!string.IsNullOrEmpty(queryInfo.RankWay))
                {
                    dataRow.SetString(CategoryRankQueryTag.RANK_WAY, queryInfo.RankWay);
                }
            }

            // Start and end are written unconditionally, after the optional fields.
            dataRow.SetInt("100", start);
            dataRow.SetInt("101", end);
            logger.Debug(message.ToString());
            return message;
        }

    }
}
