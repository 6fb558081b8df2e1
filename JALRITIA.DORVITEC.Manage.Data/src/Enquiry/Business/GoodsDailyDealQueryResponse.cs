/*
 * Parses the goods daily deal reply into a list of GoodsDailyDealResponse, one per row, read with
 * the tags from GoodsDailyDealTag. A non-zero response code in the header is logged as an error
 * and yields null, so null means failure. A successful reply with no rows gives an empty list.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    /// <summary>
    /// 查询返回
    /// </summary>
    public class GoodsDailyDealQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(GoodsDailyDealResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            List<GoodsDailyDealResponse> data = null;
            int code = 0;
            // The code is assigned inside the condition so the error branch can log it.
            if ((code = message.Header.GetInt(Packet.RESPONSE_CODE)) != 0)
            {
                //记录错误代码
                logger.Error("code: {0}", code);
            }
            else
            {
                data = new List<GoodsDailyDealResponse>();
                foreach (DataRow row in message)
                {
                    GoodsDailyDealResponse o = new GoodsDailyDealResponse();

                    //月份
                    o.Month = row.GetString(GoodsDailyDealTag.Month);

                    //商品ID
                    o.GoodsId = row.GetString(GoodsDailyDealTag.GoodsId);

                    //商品名称
                    o.GoodsName = row.GetString(GoodsDailyDealTag.GoodsName);

                    //商品数量
                    o.GoodsCount = row.GetLong(GoodsDailyDealTag.GoodsCount);

                    //持仓数量
                    o.PositionCount = row.GetLong(GoodsDailyDealTag.PositionCount);

                    data.Add(o);
                }
            }
            return data;
        }
    }
}
