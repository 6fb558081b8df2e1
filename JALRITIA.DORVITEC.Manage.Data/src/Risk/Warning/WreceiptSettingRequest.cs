/*
 * Builds the two request messages for warning rule settings: an update of type "691" and a paged
 * query of type "692", both for the active market. Each method writes `wreceiptId`, `goodsId` and
 * `daysNum` under keys "1" to "3", but only when a value is present. The query also always writes
 * its paging values under keys "4" and "5".
 */
using JALRITIA.DORVITEC.Manage;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Warning
{
    public class WreceiptSettingRequest
    {
        public static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(WreceiptSettingRequest));

        /// <summary>
        /// 预警规则设置修改
        /// </summary>
        /// <param name="wreceiptId">标准仓单编码</param>
        /// <param name="goodsId">商品编码</param>
        /// <param name="daysNum">预警天数</param>
        public static Message WreceiptWarningSetting(string wreceiptId, string goodsId, long? daysNum)
        {

            Message msg = Packet.CreateRequestMessage("691", RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = msg.NewRow();
            if (!string.IsNullOrEmpty(wreceiptId))
            {
                row.SetString("1", wreceiptId);
            }
            if (!string.IsNullOrEmpty(goodsId))
            {
                row.SetString("2", goodsId);
            }
            if (daysNum != null)
            {
                row.SetLong("3", daysNum.Value);
            }
            logger.Debug(msg.ToString());
            return msg;
        }

        /// <summary>
        /// 预警规则设置查询
        /// </summary>
        /// <param name="wreceiptId">标准仓单编码</param>
        /// <param name="goodsId">商品编码</param>
        /// <param name="daysNum">预警天数</param>
        public static Message WreceiptWarningQuery(string wreceiptId, string goodsId, long? daysNum, int curPosition, int perPage)
        {
            Message msg = Packet.CreateRequestMessage("692", RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = msg.NewRow();
            
            if (!string.IsNullOrEmpty(wreceiptId))
            {
                row.SetString("1", wreceiptId);
            }
            if (!string.IsNullOrEmpty(goodsId))
            {
                row.SetString("2", goodsId);
            }
            if (daysNum != null)
            {
                row.SetLong("3", daysNum.Value);
            }
            row.SetInt("4", curPosition).SetInt("5", perPage);
            logger.Debug(msg.ToString());
            return msg;
        }

    }

}
