/*
 * Turns a reply to the rank query into a PageResult of CategoryRank records, or into null when the
 * response code is nonzero. Each body row becomes one record, read through the CategoryRankTag
 * constants.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
     /// <summary>
    ///合约费用排名查询应答
    /// </summary>
    public class CategoryRankQueryResponse : MessageConverter
    {

        static Logger logger = LoggerManager.GetLogger(typeof(CategoryRankQueryResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            PageResult<CategoryRank> pageResult = null;
            List<CategoryRank> resultList = null;
            if (code == 0)
            {
                resultList = new List<CategoryRank>();

                int start = 0;
                int limit = 0;
                int totalSize = 0;
                // Every row carries the paging values in tags 102 to 104, and each iteration
                // overwrites them, so the last row's values win. With no rows they stay 0 and the
                // list is empty.
                foreach (DataRow dataRow in message)
                {
                    start = dataRow.GetInt("102");
                    limit = dataRow.GetInt("103");
                    totalSize = dataRow.GetInt("104");

                    CategoryRank categoryRank = new CategoryRank();
                    categoryRank.MemberId  = dataRow.GetString(CategoryRankTag.MEMBER_ID);
                    categoryRank.FullName = dataRow.GetString(CategoryRankTag.FULL_NAME);
                    // Rank number and net fund-in are read as longs.
                    categoryRank.RankNumber = dataRow.GetLong(CategoryRankTag.RANK_NUMBER);
                    categoryRank.NetFundIn = dataRow.GetLong(CategoryRankTag.NET_FUND_IN);
                    categoryRank.Unit = dataRow.GetString(CategoryRankTag.UNIT);
                    resultList.Add(categoryRank);
                }

                pageResult = new PageResult<CategoryRank>(start, limit, totalSize, resultList);
            }
            else
            {
                // Only the code is logged on failure, and the caller gets null.
                logger.Error("code: {0}", code);
            }
            return pageResult;
        }
    }
}
