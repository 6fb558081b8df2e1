using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public class ContractQueryResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(ContractQueryResponse));

        /// <summary>
        /// Returns null for an empty message, otherwise one ContractInfo per row. Tags "5", "7" and
        /// "10" are not read, and null is passed in their places.
        /// </summary>
        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());

            if (message.IsEmpty)
            {
                return null;
            }

            List<ContractInfo> ret = new List<ContractInfo>();

            foreach (DataRow record in message)
            {
                ret.Add(new ContractInfo(
                    record.GetString("1"), 
                    record.GetString("2"), 
                    record.GetString("3"),
                    record.GetLong("4"),
                    null, 
                    record.GetLong("6"), 
                    null, 
                    record.GetBool("8"), 
                    record.GetLong("9"), 
                    null, 
                    record.GetBool("11")
                    ));
            }

            return ret;
        }
    }
}
