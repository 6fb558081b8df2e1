/*
 * Builds outgoing request messages for a quota query and for two kinds of quota allotment, and
 * turns the matching replies back into results. Each Request method creates a message for the
 * active market, fills one row with tagged fields, logs it and returns it. The caller passes the
 * reply to the Response converter of the same name. The query converter returns a page of
 * allotment rows, and both allotment converters return only the header response code.
 */
using static JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.EntityClass;
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule
{
    /// <summary>
    /// 融资子模块 - 额度分配
    /// </summary>
    public class FinancingAllot
    {
        /// <summary>
        /// Shared by the request builders and all three converters, which log each message they
        /// build or receive at debug level.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(FinancingAllot));

        /// <summary>
        /// Message type codes passed to Packet.CreateRequestMessage; each Request method uses
        /// exactly one of them.
        /// </summary>
        public class MessageType
        {
            /// <summary>
            /// 额度查询
            /// </summary>
            public const string QUERY = "1337";

            /// <summary>
            /// 额度分配 - 收益凭证发行
            /// </summary>
            public const string ALLOT_TICKET = "1255";

            /// <summary>
            /// 额度分配 - 票据业务发行
            /// </summary>
            public const string ALLOT_VOUCHER = "1256";
        }

        public class Request
        {
            /// <summary>
            /// 额度查询
            /// </summary>
            /// <param name="memberId">客户ID</param>
            /// <param name="financingType">融资类型</param>
            /// <param name="start">开始</param>
            /// <param name="limit">限制</param>
            /// <returns></returns>
            public static Message Query(string memberId, string financingType, int start, int limit)
            {
                // The message is bound to RuntimeValues.ActiveMarketId when it is built, so the
                // market must be chosen before this call.
                Message request = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId);
                // One row carries all fields; tags "100" and "101" are the same tags the query
                // converter reads the page start and limit back from.
                DataRow row = request.NewRow();
                row.SetString("1", memberId);
                row.SetString("11", financingType);
                row.SetInt("100", start);
                row.SetInt("101", limit);
                logger.Debug(request.ToString());
                return request;
            }

            /// <summary>
            /// 额度分配 - 收益凭证发行 
            /// </summary>
            /// <param name="memberId">客户ID</param>
            /// <param name="rate">分配金额</param>
            /// <returns></returns>
            public static JALRITIA.Net.Message AllotTicket(string memberId, long rate)
            {
                // AllotTicket and AllotVoucher build identical rows, with the member id under tag
                // "1" and the amount under tag "2", and differ only in the message type code.
                Message request = Packet.CreateRequestMessage(MessageType.ALLOT_TICKET, RuntimeValues.ActiveMarketId);
                DataRow row = request.NewRow();
                row.SetString("1", memberId);
                // The amount travels as a long with no range check, so zero or negative values are
                // sent as given.
                row.SetLong("2", rate);
                logger.Debug(request.ToString());
                return request;
            }

            /// <summary>
            /// 额度分配 - 票据业务发行 
            /// </summary>
            /// <param name="memberId">客户ID</param>
            /// <param name="rate">分配金额</param>
            /// <returns></returns>
            public static JALRITIA.Net.Message AllotVoucher(string memberId, long rate)
            {
                Message request = Packet.CreateRequestMessage(MessageType.ALLOT_VOUCHER, RuntimeValues.ActiveMarketId);
                DataRow row = request.NewRow();
                row.SetString("1", memberId);
                row.SetLong("2", rate);
                logger.Debug(request.ToString());
                return request;
            }
        }

        public class Response
        {
            /// <summary>
            /// Converts a query reply into a PageResult of FinancingAllotInfo, or into null when
            /// the reply carries an error or has no rows.
            /// </summary>
            public class Query : MessageConverter
            {
                #region MessageConverter 成员

                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    // Only response code 0 leads to parsing; any other code returns null without
                    // an error log.
                    int err = message.Header.GetInt(Packet.RESPONSE_CODE);
                    PageResult<FinancingAllotInfo> pageInfo = null;
                    // Both checks are needed: message[0] below requires at least one row, so an
                    // empty successful reply also yields null.
                    if( err == 0 && message.Count > 0)
                    {
                         List<FinancingAllotInfo> list = new List<FinancingAllotInfo>();
                         // Only the first row is read; it carries the paging values, and the
                         // detail rows are nested in its group under tag "103".
                         int start = message[0].GetInt("100"); 
                         int limit = message[0].GetInt("101");
                         int totalSize = message[0].GetInt("102"); 
                         DataGroup detailGroup = message[0].GetGroup("103");
                         // A missing or empty detail group still produces a PageResult with an
                         // empty list, so callers can tell "no records" apart from an error
                         // (null).
                         if(detailGroup!=null && detailGroup.Count>0)
                         {
                             foreach(var row in detailGroup)
                             {
                                 FinancingAllotInfo info = new FinancingAllotInfo();
                                 info.MemberId = row.GetString("1");
                                 info.Rate = row.GetLong("2");//已批复额度
                                 info.FundAvlb = row.GetLong("3");//账户余额
                                 info.FundAllot = row.GetLong("5");
                                 info.FinancingType = row.GetString("11");
                                 list.Add(info);
                             }
                         }
                         // start, limit and totalSize are passed on as the server sent them, not
                         // recomputed from the list. For example, a reply with totalSize 45, limit
                         // 20 and 20 detail rows gives a page holding 20 of 45 records.
                         pageInfo = new PageResult<FinancingAllotInfo>(start, limit, totalSize, list);
                    }
                    return pageInfo;
                }

                #endregion
            }

            /// <summary>
            /// Returns the boxed int response code from the header and ignores the body; 0 is the
            /// value the other converters here treat as success.
            /// </summary>
            public class AllotTicket : MessageConverter 
            {
                #region MessageConverter 成员

                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                }

                #endregion
            }

            /// <summary>
            /// Works the same way as AllotTicket: the caller gets the header response code as an
            /// object and must unbox it as int.
            /// </summary>
            public class AllotVoucher : MessageConverter
            {
                #region MessageConverter 成员

                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                }

                #endregion
            }
        }
    }
}
