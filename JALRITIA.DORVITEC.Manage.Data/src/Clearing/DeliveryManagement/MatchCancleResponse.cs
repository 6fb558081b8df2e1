/*
 * Turns a cancel reply into a list of Info entries, one per field map in the message, but only
 * when the header response code is non-zero. An empty message and a zero response code both return
 * null, so a null result alone does not tell the two cases apart.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement
{
    public class MatchCancleResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(MatchCancleResponse));

        /// <summary> 
        /// 应邀撤销响应包
        /// </summary>
        public Object Convert(Message message)
        {
            logger.Debug("应邀撤销应答包" + message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }
            List<Info> infoList = null;
            // The list is built only on a non-zero code; with code 0 the method skips the loop and
            // returns null.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) != 0)
            {
                infoList = new List<Info>();
                foreach (FieldMap map in message)
                {//【申请编号】、【状态】、【返回信息】、
                    // Tags "2", "3" and "4" of each map become id, status and message.
                    infoList.Add(new Info { id = map.GetString("2"), status = map.GetString("3"),message =map.GetString("4")});
                }
            }
            return infoList;
        }

        /// <summary>
        /// One per-row entry holding an id, status and message string taken from the reply.
        /// </summary>
        public class Info
        {
            public String id
            {
                get;
                set;
            }

            public String status
            {
                get;
                set;
            }
            public String message
            {
                get;
                set;
            }
        }
    }
}
