/*
 * Holds the request builders and reply converters for ending a delivery, cancelling matches (type
 * "873") and querying match status (type "619"). Each builder creates a message for the active
 * market, fills at most one body row, logs the message and returns it. Each converter implements
 * MessageConverter. It logs the reply and then turns the reply's rows into a list, or returns
 * null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    public class EndDeliveryResponse : MessageConverter
    {
        static Logger logger = LoggerManager.GetLogger(typeof(EndDeliveryResponse));
        /// <summary>
        /// Only logs the reply; the result is always null, so callers get no data back from this
        /// converter.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug("交收了结应答包:" + message.ToString());

            return null;
        }
    }

    /// <summary>
    /// 撤销匹配请求
    /// </summary>
    public class CancleMatchRequest
    {
        static Logger logger = LoggerManager.GetLogger(typeof(CancleMatchRequest));
        /// <summary>
        /// Each id becomes its own row of a group stored under tag 1; for example, ids [11, 12]
        /// give two group rows, each with tag 1 set. An empty list still sends an empty group, and
        /// a null list throws when the loop starts.
        /// </summary>
        public static Message MatchCancle(string reason, List<long> matchIds)
        {
            //请求包头
            Message message = Packet.CreateRequestMessage("873", RuntimeValues.ActiveMarketId);
            //body
            DataGroup group = new DataGroup();
            foreach (long matchId in matchIds)
            {
                group.NewRow().SetLong("1", matchId);
            }
            DataRow dataRow = message.NewRow();
            dataRow.SetGroup("1", group);

            // The reason is optional: a null or empty reason omits tag 2.
            if (!string.IsNullOrEmpty(reason))
            {
                dataRow.SetString("2", reason);
            }
            
            logger.Debug("撤销匹配请求包"+message.ToString());
            return message;
        }

        /// <summary>
        /// The status query carries only the header; no body row is created.
        /// </summary>
        public static Message MatchStatus()
        {
            //请求包头
            Message message = Packet.CreateRequestMessage("619", RuntimeValues.ActiveMarketId);

            logger.Debug("匹配单状态查询请求包" + message.ToString());
            return message;
        }
    }

    /// <summary>
    /// 撤销匹配应答
    /// </summary>
    public class CancleMatchResponse : MessageConverter
    {
        static Logger logger = LoggerManager.GetLogger(typeof(CancleMatchResponse));
        public object Convert(Message message)
        {
            logger.Debug("撤销匹配应答包"+message.ToString());

            List<CancleResult> resultList = null;
            // Per-match rows are read only when the response code is nonzero. A code of 0 returns
            // null, and so does a nonzero code with no rows.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) != 0)
            {
                if (message.IsEmpty) { return null; }
                resultList = new List<CancleResult>();
                foreach (DataRow dataRow in message)
                {
                    // Each row pairs a match id from tag 1 with an int code from tag 2.
                    resultList.Add(new CancleResult(dataRow.GetLong("1"), dataRow.GetInt("2")));
                }
            }

            return resultList;
        }

        public class CancleResult
        {
            public CancleResult(long id , int code)
            {
                this.MatchId = id;
                this.ErrorCode = code;
            }

            public long MatchId { get; private set; }
            public int ErrorCode { get; private set; }
        }
    }

    /// <summary>
    /// 匹配单状态应答
    /// </summary>
    public class MatchStatusResponse : MessageConverter
    {
        static Logger logger = LoggerManager.GetLogger(typeof(MatchStatusResponse));
        public object Convert(Message message)
        {
            logger.Debug("匹配单状态查询应答包" + message.ToString());

            List<Status> resultList = null;
            // The response code is not checked here, and an empty reply yields null rather than an
            // empty list.
            if (message.IsEmpty) { return null; }
            resultList = new List<Status>();
            foreach (DataRow dataRow in message)
            {
                // For each row, tag 1 is read as a long id and tag 2 as a string name.
                resultList.Add(new Status(dataRow.GetLong("1"), dataRow.GetString("2")));
            }

        
            return resultList;
        }

        public class Status
        {
            public Status(long id, string name)
            {
                this.Id = id;
                this.Name = name;
            }

            public long Id { get; private set; }
            public string Name{ get; private set; }
        }
    }
}
