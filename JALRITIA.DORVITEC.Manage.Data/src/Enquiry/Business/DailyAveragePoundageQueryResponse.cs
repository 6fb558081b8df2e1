/*
 * Defines the wire vocabulary for the daily average poundage query and turns its reply into
 * objects. The request type code and the tags in DailyAveragePoundageTag are shared with the
 * request builder: tags 5 to 7 carry the filters out, and tags 1 to 4 carry each result row back.
 * DailyAveragePoundageQueryResponse reads the reply header's response code and, on success, maps
 * every body row to one DailyAveragePoundageResponse.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    public class DailyAveragePoundageQueryRequestType
    {
        public const string QUERY = "769";
    }
    /// <summary>
    /// Filter tags and result tags are separate sets; a tag written on a request is not read back
    /// from the reply.
    /// </summary>
    public class DailyAveragePoundageTag
    {
        public const string OpenMonthStart = "5";             //日期最低
        public const string OpenMonthEnd = "6";               //日期最高
        public const string MemberIds = "7";                  //用户代码集合

        public const string OpenMonth = "1";                  //日期
        public const string PoundageAvg = "2";                //日均手续费收取金额 
        public const string DealMemberTotal = "3";            //日成交会员数 
        public const string PositionMemberTotal = "4";        //日持仓会员数 

    }
    public class DailyAveragePoundageRequest
    {
        public string OpenMonthStart { get; set; }

        public string OpenMonthEnd { get; set; }

        public string MemberIds { get; set; }

    }

    public class DailyAveragePoundageResponse
    {
        public string OpenMonth { get; set; }                  

        public long PoundageAvg { get; set; }                   

        public long DealMemberTotal { get; set; }               

        public long PositionMemberTotal { get; set; }         
    }

    public class DailyAveragePoundageQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(DailyAveragePoundageResponse));

        /// <summary>
        /// Returns null when the response code is nonzero, after logging it; otherwise returns a
        /// list with one entry per row in message order, so a successful reply with no rows gives
        /// an empty list, not null.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int code = -1;
            List<DailyAveragePoundageResponse> o = null;
            if ((code = message.Header.GetInt(Packet.RESPONSE_CODE)) != 0)
            {
                logger.Error("code: {0}", code);
            }
            else
            {
                o = new List<DailyAveragePoundageResponse>();

                foreach (DataRow row in message)
                {
                    DailyAveragePoundageResponse result = new DailyAveragePoundageResponse();
                    result.OpenMonth = row.GetString(DailyAveragePoundageTag.OpenMonth);
                    result.PoundageAvg = row.GetLong(DailyAveragePoundageTag.PoundageAvg);
                    result.DealMemberTotal = row.GetLong(DailyAveragePoundageTag.DealMemberTotal);
                    result.PositionMemberTotal = row.GetLong(DailyAveragePoundageTag.PositionMemberTotal);
                    o.Add(result);
                }
            }
            return o;
        }
    }
}
