/*
 * Converts the deposit strategy query reply into a list of DepositStrategy. Rows are grouped by
 * strategy id in tag "1", and each row adds one DepositRate to its strategy.
 */
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Trade.Strategy
{
    public class DepositStrategyQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(DepositStrategyQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code == 0)
            {
                // The first row for an id sets the name; later rows with that id only add rates.
                Dictionary<long, DepositStrategy> map = new Dictionary<long, DepositStrategy>();
                foreach (DataRow row in message)
                {
                    long id = row.GetLong("1");
                    if (!map.ContainsKey(id))
                    {
                        DepositStrategy strategy = new DepositStrategy();
                        strategy.ID = id;
                        strategy.Name = row.GetString("2");
                        map.Add(strategy.ID, strategy);
                    }

                    DepositRate rate = new DepositRate();
                    // The tags are not in field order: Seq comes from "4" and Buy from "3".
                    rate.Seq = row.GetLong("4");
                    rate.Buy = row.GetLong("3");
                    rate.Sell = row.GetLong("5");
                    rate.BuyRate = row.GetBool("6");
                    rate.SellRate = row.GetBool("7");
                    rate.Type = row.GetString("8");

                    map[id].AddDepositRate(rate);
                }
                // The order follows Dictionary enumeration, which is not documented as arrival
                // order. A zero code with no rows gives an empty list.
                return new List<DepositStrategy>(map.Values);
            }
            // Reached only on a non-zero code, and null is returned.
            logger.Error("error: {0}", code);
            return null;
        }
    }
}
