/*
 * Builds the edit and query requests for trading-variety states and converts the replies into
 * TradingState objects. TradingStateTag holds the row keys used in both directions. The edit
 * builder writes one row per state, and the query builder sends only a level filter. The query
 * converter reads one TradingState per top-level row, including an optional fuse state, resume
 * time and nested list of restricted time ranges. The edit converter returns just the header error
 * code, and the edit request sends only contract, exchange, the two states and the resume time.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    #region 交易品种状态
    /// <summary>
    /// 交易品种状态的Tag
    /// </summary>
    public class TradingStateTag
    {
        /// <summary>
        /// 编码
        /// </summary>
        public const string CONTRACT_ID = "1";

        /// <summary>
        /// 市场
        /// </summary>
        public const string EXCHANGE_ID = "2";

        /// <summary>
        /// 当前状态
        /// </summary>
        public const string NEW_STAT = "3";

        /// <summary>
        /// 上一状态
        /// </summary>
        public const string PRE_STAT = "4";

        /// <summary>
        /// 熔断状态
        /// </summary>
        public const string FUSE_STATE = "5";

        /// <summary>
        /// 恢复时间
        /// </summary>
        public const string RESUME_TIME = "6";

        /// <summary>
        /// 级别
        /// </summary>
        public const string LEVEL = "7";

        /// <summary>
        /// 限制交易时间列表
        /// </summary>
        public const string TIMELIST = "8";

        /// <summary>
        /// 起始时间
        /// </summary>
        public const string STARTTIME = "9";

        /// <summary>
        /// 终止时间
        /// </summary>
        public const string ENDTIME = "10";
    }

    /// <summary>
    /// 交易品种状态的请求
    /// </summary>
    public class TradingStateRequest
    {
        private static JALRITIA.Logs.Logger logger = LoggerManager.GetLogger(typeof(TradingStateRequest));
        /// <summary>
        /// 交易品种状态编辑请求
        /// </summary>
        /// <param name="tradingStates"></param>
        /// <returns></returns>
        public static Message TradingStateEdit(List<TradingState> tradingStates)
        {
            // A null list returns null, while an empty list still yields a message with no rows.
            if (tradingStates == null)
                return null;

            Message reqBody = Packet.CreateRequestMessage(TradingTagInfo.TradingStateRequestType.EDIT, RuntimeValues.ActiveMarketId);
            // Each state becomes its own row, in list order; FuseState and timeList are not sent.
            foreach (TradingState tradingState in tradingStates)
            {
                DataRow row = reqBody.NewRow();
                // ResumeTime is unwrapped with .Value, so every state passed in must have
                // ResumeTime set, or this throws InvalidOperationException. The date is written
                // under the RESUME_TIME tag.
                row.SetString(TradingStateTag.CONTRACT_ID, tradingState.ContractID).SetString(TradingStateTag.EXCHANGE_ID, tradingState.ExchangeID)
                    .SetString(TradingStateTag.PRE_STAT, tradingState.PreState).SetString(TradingStateTag.NEW_STAT, tradingState.NewState)
                    .SetDate(TradingStateTag.RESUME_TIME, tradingState.ResumeTime.Value);
            }

            logger.Debug(reqBody.ToString());
            return reqBody;
        }

        /// <summary>
        /// 交易品种状态查询
        /// </summary>
        /// <returns></returns>
        public static Message TradingStateQuery(string level)
        {
            Message reqBody = Packet.CreateRequestMessage(TradingTagInfo.TradingStateRequestType.QUERY, RuntimeValues.ActiveMarketId);
            DataRow row = reqBody.NewRow();
            // The level is written without any null or empty check, unlike the optional filters in
            // the other builders.
            row.SetString(TradingStateTag.LEVEL, level);

            logger.Debug(reqBody.ToString());
            return reqBody;
        }
    }

    /// <summary>
    /// 交易品种状态修改响应
    /// </summary>
    public class TradingStateEditResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TradingStateEditResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // Returns the error code boxed as an int; any rows in the reply are ignored.
            return message.Header.GetInt(ResponseTags.ERROR_CODE);
        }
    }

    /// <summary>
    /// 交易品种状态查询响应
    /// </summary>
    public class TradingStateQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TradingStateQueryResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            int errCode = message.Header.GetInt(ResponseTags.ERROR_CODE);

            // Stays null on a non-zero error code; otherwise it becomes a list, empty when no rows
            // arrive.
            List<TradingState> states = null;
            if (errCode == 0)
            {
                states = new List<TradingState>();
                TradingState state = null;
                DataGroup tmpGroup = null;
                TimeInfo tmpTimeInfo = null;
                foreach (DataRow row in message)
                {
                    state = new TradingState();
                    state.ContractID = row.GetString(TradingStateTag.CONTRACT_ID);
                    state.ExchangeID = row.GetString(TradingStateTag.EXCHANGE_ID);
                    state.PreState = row.GetString(TradingStateTag.PRE_STAT);
                    state.NewState = row.GetString(TradingStateTag.NEW_STAT);
                    state.FuseState = row.GetString(TradingStateTag.FUSE_STATE);
                    // The resume time is parsed only when the field is non-empty; otherwise
                    // ResumeTime keeps its null default rather than a placeholder date.
                    if (!string.IsNullOrEmpty(row.GetString(TradingStateTag.RESUME_TIME)))
                        state.ResumeTime = row.GetDate(TradingStateTag.RESUME_TIME); ;

                    // timeList is assigned only when the TIMELIST group exists, so consumers see
                    // null, not an empty list, when a row has no such group.
                    tmpGroup = row.GetGroup(TradingStateTag.TIMELIST);
                    if (tmpGroup != null)
                    {
                        state.timeList = new List<TimeInfo>();
                        foreach (DataRow tmpDataRow in tmpGroup)
                        {
                            tmpTimeInfo = new TimeInfo();
                            // Start and end times are kept as the raw strings from the reply; no
                            // time parsing happens here.
                            tmpTimeInfo.StartTime = tmpDataRow.GetString(TradingStateTag.STARTTIME);
                            tmpTimeInfo.EndTime = tmpDataRow.GetString(TradingStateTag.ENDTIME);
                            state.timeList.Add(tmpTimeInfo);
                        }
                    }
                    states.Add(state);
                }
            }
            return states;
        }
    }

    /// <summary>
    /// 交易品种状态的数据映射
    /// </summary>
    public class TradingState
    {
        /// <summary>
        /// 合约编码
        /// </summary>
        public string ContractID { get; set; }

        /// <summary>
        /// 交易市场
        /// </summary>
        public string ExchangeID { get; set; }

        /// <summary>
        /// 上次状态
        /// </summary>
        public string PreState { get; set; }

        /// <summary>
        /// 新状态
        /// </summary>
        public string NewState { get; set; }

        /// <summary>
        /// 合约熔断状态
        /// </summary>
        public string FuseState { get; set; }

        /// <summary>
        /// 恢复时间
        /// </summary>
        public DateTime? ResumeTime { get; set; }

        /// <summary>
        /// 限制交易时间
        /// </summary>
        public List<TimeInfo> timeList;
    }

    /// <summary>
    /// 限制时间间隔
    /// </summary>
    public class TimeInfo
    {
        /// <summary>
        /// 起始时间
        /// </summary>
        public string StartTime { set; get; }

        /// <summary>
        /// 终止时间
        /// </summary>
        public string EndTime { set; get; }
    }

    #endregion
}
