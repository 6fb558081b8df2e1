/*
 * Turns the answer to the broker code and name query into a list of BrokerIdName, one per returned
 * row, reading the BrokerQueryIdNameResultTag fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    /// <summary>
    /// 查询会员代码和名称 响应
    /// </summary>
    public class BrokerIdNameResponse : MessageConverter
    {
        static Logger logger = LoggerManager.GetLogger(typeof(BrokerIdNameResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            int code = message.Header.GetInt(Packet.RESPONSE_CODE);

            // Stays null on a non-zero response code, so callers get null instead of an empty
            // list; unlike the paged converters, this one logs nothing on failure.
            List<BrokerIdName> list = null;
            if (code == 0)
            {
                list = new List<BrokerIdName>();
                foreach (DataRow row in message)
                {
                    BrokerIdName data = new BrokerIdName();
                    data.BrokerId = row.GetString(BrokerQueryIdNameResultTag.ID);
                    data.BrokerName = row.GetString(BrokerQueryIdNameResultTag.NAME);
                    data.FatherBrokerId = row.GetString(BrokerQueryIdNameResultTag.FatherBrokerID);
                    list.Add(data);
                }                
            }              

            return list;
        }
    }
}
