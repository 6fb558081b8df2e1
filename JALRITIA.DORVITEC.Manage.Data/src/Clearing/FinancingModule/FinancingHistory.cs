/*
 * Builds the financing history query request and converts its paged reply into FinancingInfo
 * records plus one extra long value. Request.Query writes the filters and paging into one row
 * under fixed numeric tags. Response.Query reads those tags back from the first reply row, and it
 * returns null unless the header response code is 0 and the reply has rows. Paging uses the
 * literal tags 100 to 102, and tag 105 holds the extra value; these are written here directly
 * rather than through a shared tag class.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;
using static JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.EntityClass;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule
{
    //融资融券历史查询
    public class FinancingHistory
    {
        static Logger logger = LoggerManager.GetLogger(typeof(FinancingHistory));//日志记录
        
      

        /// <summary>
        /// QUERY is the only code here; both the request and the converter below use it.
        /// </summary>
        public class MessageType
        {
            /// <summary>
            /// 融资融券历史查询
            /// </summary>
            public const string QUERY = "1339";
        }
        
        /// <summary>
        /// 封装请求报文
        /// </summary>
        public class Request
        {
            /// <summary>
            /// 融资融券历史查询
            /// </summary>
            public static Message Query(string userMemberId, string curId, string financingType,string openDay, string financingStatus, string grantMemberId, int start, int limit)
            {
                Message message = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId);

                DataRow row = message.NewRow();
                // Every filter is written whether or not it is empty. The tags skip numbers:
                // userMemberId is 2, curId 3, financingType 5, financingStatus 8, grantMemberId 33
                // and openDay 34, so the row order does not follow the parameter order.
                row.SetString("2", userMemberId);
                row.SetString("3", curId);
                row.SetString("5", financingType);              
                row.SetString("8", financingStatus);
                row.SetString("33", grantMemberId);
                row.SetString("34", openDay);
              
                // Paging goes in 100 and 101, the same numbers the converter reads back along with
                // total 102.
                row.SetInt("100", start);
                row.SetInt("101", limit);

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
            /// 融资历史查询
            /// </summary>
            public class Query : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    // The header response code decides success. A non-zero code, or a reply with
                    // no rows, returns null instead of an empty page, so callers must handle null.
                    int resultCode = message.Header.GetInt(Packet.RESPONSE_CODE);
                    PageResultSum<FinancingInfo,long> pageResultSum = null;
                    if (resultCode == 0 && message.Count > 0)
                    {
                        List<FinancingInfo> resultContent = new List<FinancingInfo>();

                        int start = message[0].GetInt("100");
                        int limit = message[0].GetInt("101");
                        int total = message[0].GetInt("102");
                        // Field 105 is a long passed into the page as its extra value; it is read
                        // from the reply, not added up from the rows below.
                        long sum = message[0].GetLong("105");
                        DataGroup dataGroup = message[0].GetGroup("1");
                        if (dataGroup != null && dataGroup.Count > 0)
                        {
                            foreach (DataRow row in dataGroup)
                            {
                               
                                // Each row of group 1 becomes one FinancingInfo; fields 1 to 9,
                                // 14, 32 and 33 are always read.
                                FinancingInfo info = new FinancingInfo();

                                info.FinancingID = row.GetLong("1");
                                info.MemberId = row.GetString("2");
                                info.CurId = row.GetString("3");
                                info.Amount = row.GetLong("4");
                              
                                info.FinancingType = row.GetString("5");                               
                                info.FinancingDate = row.GetString("6");                                 
                                info.CancelDate = row.GetString("7");  
                                
                                info.FinancingStatus = row.GetString("8");
                                info.Remark = row.GetString("9");
                                // Fields 10 to 13 and 15 are read only when present. A missing
                                // operator or time leaves that property as it was after
                                // construction, instead of calling GetLong or GetDate on an absent
                                // value.
                                if (row["10"] != null)
                                {
                                    info.Operator = row.GetLong("10");
                                }
                                if (row["11"] != null)
                                {
                                    info.OperateTime = row.GetDate("11");
                                }
                                if (row["12"] != null)
                                {
                                    info.CancelOperator = row.GetLong("12");
                                }
                                if (row["13"] != null)
                                {
                                    info.CancelTime = row.GetDate("13");
                                }
                                info.CheckOpinion = row.GetString("14");
                                if (row["15"] != null)
                                {
                                    info.CheckTime = row.GetDate("15");
                                }
                                // The tags jump from 15 to 32 and 33; tag 33 here matches the tag
                                // the request uses for grantMemberId.
                                info.MemberName = row.GetString("32");
                               
                                info.GrantMemberId = row.GetString("33");  
                                resultContent.Add(info);
                            }
                        }

                        // The page is built even when group 1 is missing or empty, giving the
                        // reply's paging numbers with an empty list.
                        pageResultSum = new PageResultSum<FinancingInfo,long>(start, limit, total, resultContent,sum);
                        
                    }
                    return pageResultSum;
                }
            }
        }    
           
    }
}
