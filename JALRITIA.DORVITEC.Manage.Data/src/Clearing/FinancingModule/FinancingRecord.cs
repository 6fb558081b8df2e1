/*
 * Sends a status change for one financing record and returns the header response code of the reply
 * as the result.
 */
using System;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule
{
    //融资融券管理
    public class FinancingRecord
    {
        static Logger logger = LoggerManager.GetLogger(typeof(FinancingRecord));//日志记录

        public class MessageType
        {
            /// <summary>
            /// 修改融资融券状态
            /// </summary>
            public const string EDIT = "1257";
        }
        
        /// <summary>
        /// 封装请求报文
        /// </summary>
        public class Request
        {
            /// <summary>
            /// 修改融资融券状态
            /// </summary>
            public static Message Edit(long financingId,string financingStatus)
            {
                Message message = Packet.CreateRequestMessage(MessageType.EDIT, RuntimeValues.ActiveMarketId);

                DataRow row = message.NewRow();
                // The record is identified by its long ID in field 1, and the new status string
                // goes in field 2; no other fields are sent.
                row.SetLong("1",financingId);
                row.SetString("2",financingStatus);
    
                logger.Debug(message.ToString());
                return message;
            }
        }
        
        /// <summary>
        /// 转化响应报文
        /// </summary>
        public class Response
        {
            /// <summary>
            /// 修改融资融券状态
            /// </summary>
            public class Edit: MessageConverter
            {
               public object  Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    // Only the header code is read, and it is returned boxed as an int; the reply
                    // rows are ignored. The other converters in this module treat 0 as success.
                    int result = message.Header.GetInt(Packet.RESPONSE_CODE);

                    return result;
                }         
            }
            
            
        }    
           
    }
}
