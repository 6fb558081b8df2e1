/*
 * Turns a warehouse-name reply into a List<WareHouseName>, returned as object. Convert logs the
 * raw message and returns null when message.IsEmpty is true. Otherwise it walks every row and
 * reads WAREHOUSE_ID as a long and WREAHOUSE_NAME as a string, using the keys in
 * WreceiptTagInfo.WareHouseNameResponse, into one nested WareHouseName each.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    public  class QueryWareHouseNameResponse: MessageConverter
    {
        public class WareHouseName
        {
            public long WareHouseId
            {
                get;
                private set;
            }
            public string WareName
            {
                get;
                private set;
            }
            public WareHouseName(long id,string name)
            {
                this.WareHouseId = id;
                this.WareName = name;
            }
            
        }
        private static Logger logger = LoggerManager.GetLogger(typeof(QueryWareHouseNameResponse));
        public object Convert(Message message)
        {
            logger.Debug("查询仓库名称应答包:" + message.ToString());
            List<WareHouseName> houseName = null;
            if (message.IsEmpty)
            {
                return null;
            }
                houseName = new List<WareHouseName>();
                // No row is filtered or reordered, so three rows give three entries in the same
                // order.
                foreach (DataRow row in message)
                {  
                   houseName.Add(new WareHouseName(row.GetLong(WreceiptTagInfo.WareHouseNameResponse.WAREHOUSE_ID),
                                                    row.GetString(WreceiptTagInfo.WareHouseNameResponse.WREAHOUSE_NAME)));                  
                }
                return houseName;
        }
    }
}
