/*
 * Builds the clearing price type query, which carries no rows, and converts the reply into
 * ClearingPriceType objects. ClearingPriceType turns its string Type and Unit codes and its
 * numeric Value into a display string using two fixed lookup tables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Data.Trade;

namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    public class ClearingPriceRequest
    {
        private static JALRITIA.Logs.Logger logger =
            JALRITIA.Logs.LoggerManager.GetLogger(typeof(ClearingPriceRequest));

        public static Message ClearingPriceQueryAllRequest()
        {
            Message request = Packet.CreateRequestMessage(TradingTagInfo.ContractRequestType.CLEARING_PRICE_TYPE_QUERY, JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues.ActiveMarketId);
            logger.Debug(request.ToString());
            return request;
        }
    }

    public class ClearingPriceQueryAllResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger =
            JALRITIA.Logs.LoggerManager.GetLogger(typeof(ClearingPriceQueryAllResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int resultCode = message.Header.GetInt(Packet.RESPONSE_CODE);
            List<ClearingPriceType> clearingPriceList = null;
            // A list is built only when the response code is 0; any other code returns null.
            if (resultCode == 0)
            {
                clearingPriceList = new List<ClearingPriceType>();
                foreach (DataRow row in message)
                {
                    ClearingPriceType clearingPriceType = new ClearingPriceType();
                    clearingPriceType.ID = row.GetLong("1");
                    clearingPriceType.Type = row.GetString("2");
                    clearingPriceType.Value = row.GetLong("3");
                    clearingPriceType.Unit = row.GetString("4");

                    clearingPriceList.Add(clearingPriceType);
                }
            }
            return clearingPriceList;
        }
    }


    public class ClearingPriceType
    {
        /// <summary>
        /// Keys are the string codes stored in Unit and Type. Only "1" to "4" and "1" to "3" exist,
        /// so other codes have no entry.
        /// </summary>
        private static Dictionary<string, string> unitDict = new Dictionary<string, string>() { { "1", "笔" }, { "2", "分钟" }, { "3", "小时" }, { "4", "日" } };
        private static Dictionary<string, string> typeDict = new Dictionary<string, string>() { { "1", "最新价" }, { "2", "前" }, { "3", "指定价 " } };

        public long ID { get; set; }
        public string Type { get; set; }
        public long Value { get; set; }
        public string Unit { get; set; }
        public string Description
        {
            get
            {
                // Type must be non-null, since Equals is called on it; codes other than "1", "2"
                // and "3" give an empty string.
                if (Type.Equals("1"))
                {
                    return typeDict[Type];
                }
                else if (Type.Equals("2"))
                {
                    // For Type "2", Value 5 and Unit "2" this yields "前5分钟平均价". Unit must be a
                    // unitDict key here, or the lookup throws KeyNotFoundException.
                    return (typeDict[Type] + Value.ToString() + unitDict[Unit] + "平均价");
                }
                else if (Type.Equals("3"))
                {
                    // For Type "3" the Unit is ignored, and only the prefix and Value are joined.
                    return (typeDict[Type] + Value.ToString());
                }
                else
                {
                    return string.Empty;
                }
            }
        }
    }
}
