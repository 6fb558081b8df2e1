/*
 * Builds the request messages for the clearing workflow (trading-day query, clearing, re-clearing,
 * statement confirmation and clearing-info query) and turns the trading-day query reply into a
 * list of TradingDay objects. Each builder passes its request type code and
 * RuntimeValues.ActiveMarketId to Packet.CreateRequestMessage. Every builder except the
 * trading-day query then adds one row with the trading day in field "1", and each logs the
 * finished message at debug level. The reply converter checks the header response code first and
 * reads rows only when it is zero. The tag classes hold the string field keys used inside rows,
 * and the same key can mean different things in different sections.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;
using System.Globalization;
using JALRITIA.DORVITEC.Manage.Data.Trade;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// Request type codes. Each one is the first argument a ClearingManagementRequest builder gives
    /// to Packet.CreateRequestMessage, and it selects which operation the message asks for.
    /// </summary>
    public class ClearingManagementRequestType
    {
        // 交易日查询
        public const string TRADING_DAY_QUERY = "519";
        // 计算
        public const string CLEARING = "516";
        // 异常重算
        public const string RECLEARING = "517";
        // 结算单确认
        public const string CLEARING_CONFIRM = "518";
        // 结算信息查询
        public const string CLEARING_INFO = "521";
    }

    // 结算管理响应
    public class ClearingResultTag
    {
        // 检查阶段
        public const string OPEN_DAY = "1"; // 交易日
        /// <summary>
        /// TradingDayQueryResponse copies this field into TradingDay.Clearing as a raw string, with
        /// no conversion.
        /// </summary>
        public const string IS_CLEARING = "2"; // 是否结算

        /// <summary>
        /// These keys reuse the values "1" and "2" from OPEN_DAY and IS_CLEARING, so a key only has
        /// meaning within the section being read. Within each stage the status key is odd and its
        /// time key is the next even number: for example, CLEARING_START is "5" and
        /// CLEARING_START_TIME is "6".
        /// </summary>
        public const string CLEARING_CHECK = "1";// 结算检查
        public const string CLEARING_CHECK_TIME = "2"; // 结算检查时间
        public const string CLEARING_INIT = "3";// 初始化
        public const string CLEARING_INIT_TIME = "4"; // 初始化时间
        public const string CLEARING_START = "5";// 开始结算
        public const string CLEARING_START_TIME = "6"; // 开始结算时间
        public const string CLEARING = "7";// 结算
        public const string CLEARING_TIME = "8"; // 结算时间
        public const string CLEARING_FINISH = "9";// 完成结算
        public const string CLEARING_FINISH_TIME = "10"; // 完成结算时间
        public const string CLEARING_CONFIRM = "11";// 确认结算
        public const string CLEARING_CONFIRM_TIME = "12"; // 确认结算时间
        // 会员账户结算记录
        public const string CLEARING_RECORDS = "13"; // 账户结算记录列表
        // 结算校验
        public const string CLEARING_RESULT_CHECK = "14"; // 结算校验
        /// <summary>
        /// Follows the same pattern as the stages above: the result-check status is "14" and its
        /// time is "15".
        /// </summary>
        public const string CLEARING_RESULT_CHECK_TIME = "15"; // 结算校验时间
        /// <summary>
        /// Each detailed check record is read with its own keys, CHECK_PROCESS "1" and
        /// CHECK_MESSAGE "2", which again overlap the keys above.
        /// </summary>
        public const string CLEARING_RESULT_CHECK_PROCESS = "16"; // 结算校验详细记录
        // 结算校验进程（每条）
        public const string CHECK_PROCESS = "1"; // 结算校验详细记录
        public const string CHECK_MESSAGE = "2"; // 结算校验详细记录消息内容
    }
    // 会员账户结算记录
    public class ClearingRecordTag
    {
        /// <summary>
        /// Field keys for one account clearing record. They are numbered without gaps from "1" to
        /// "34", so a new field would take "35" unless it reuses a key.
        /// </summary>
        public const string CUR_ID = "1"; // 币种ID
        public const string CUR_NAME = "2"; // 币种名称
        public const string PREVIOUS_AVLB_FUND = "3"; // 昨日可用资金
        public const string PREVIOUS_POSITION_OCCP = "4"; // 昨日仓位占用保证金
        public const string PREVIOUS_REALTIME_BALANCE = "5"; // 昨日即时权益
        public const string PREVIOUS_RISK_FUND = "6"; // 昨日风险准备金
        public const string TODAY_TRADING_POUNDAGE = "7"; // 今日交易手续费
        public const string TODAY_TRADING_POUNDAGE_BACK = "8"; // 今日交易返佣
        public const string TODAY_CNY_BALANCE = "9"; // 今日回笼/划转
        public const string TODAY_POSITION_BALANCE = "10"; // 今日持仓盈亏
        public const string TODAY_CHANGE_OVER_BALANCE = "11"; // 今日互转盈亏
        public const string TODAY_REALTIME_BALANCE = "12"; // 今日实时权益
        public const string TODAY_COMMISSION_BACK = "13"; // 今日返佣
        public const string TODAY_PAY_GOODS_PAYMENT = "14"; // 今日配对付款
        public const string TODAY_GOT_GOODS_PAYMENT = "15"; // 今日配对收款
        public const string TODAY_BUY_BACK_REPAIR_GOODS_PAYMENT = "16"; // 今日购回修正
        public const string TODAY_DELIVERY_BALANCE = "17"; // 今日交割盈亏
        public const string TODAY_DELIVERY_POUNDAGE = "18"; // 今日交割手续费
        public const string TODAY_DELIVERY_POUNDAGE_BACK = "19"; // 今日交割返佣
        public const string TODAY_PENALTY = "20"; // 今日违约金
        public const string TODAY_QUALITY = "21"; // 今日质量扣罚
        public const string TODAY_ARREAR = "22"; // 今日债务扣罚
        public const string TODAY_OUTS = "23"; // 今日银行出账
        public const string TODAY_INS = "24"; // 今日银行入账
        public const string TODAY_FINANCING_AMT = "25"; // 今日银行融资利息
        public const string TODAY_FINANCING_POUNDAGE = "26"; // 今日银行融资手续费
        public const string TODAY_RISKRESERVE = "27"; // 今日风险准备金
        public const string TODAY_CLEARING_POUNDAGE = "28"; // 今日交收手续费
        public const string TODAY_AGENT_FEE = "29"; // 今日经纪人佣金
        public const string TODAY_OTHER_FEE = "30"; // 今日其他费用
        public const string TODAY_AVLB_FUND = "31"; // 今日可用资金
        public const string TODAY_POSITION_OCCP = "32"; // 今日仓位占用保证金
        public const string TODAY_RISK_FUND = "33"; // 今日风险准备金
        public const string TODAY_END_BALANCE = "34"; // 今日结存
    }
    
    public class ClearingManagementRequest
    {
        /// <summary>
        /// One logger is shared by all the static builders, and each builder logs its finished
        /// message at debug level.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingManagementRequest));

        /// <summary>
        /// 交易日查询
        /// </summary>
        /// <returns></returns>
        public static Message TradingDayQueryRequest()
        {
            // This is the only builder that adds no row, so the message carries just the type code
            // and the market id.
            Message message = Packet.CreateRequestMessage(ClearingManagementRequestType.TRADING_DAY_QUERY, RuntimeValues.ActiveMarketId);
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="openDay"></param>
        /// <returns></returns>
        public static Message ClearingRequest(String openDay)
        {
            Message message = Packet.CreateRequestMessage(ClearingManagementRequestType.CLEARING, RuntimeValues.ActiveMarketId);
            // The row is created on the message itself, so the value set on it goes out with the
            // message that is returned.
            DataRow row = message.NewRow();
            // openDay is sent unchanged and is not checked. The trading-day reply uses an
            // eight-digit yyyyMMdd form for days, so that is the form that matches what the query
            // returns.
            row.SetString("1", openDay);

            // Logging happens after the row is filled, so the debug output includes the day field.
            logger.Debug(message.ToString());

            return message;
        }

        /// <summary>
        /// 异常重算
        /// </summary>
        /// <param name="openDay"></param>
        /// <returns></returns>
        public static Message ReclearingRequest(String openDay)
        {
            // Has the same structure as ClearingRequest; only the RECLEARING type code is
            // different.
            Message message = Packet.CreateRequestMessage(ClearingManagementRequestType.RECLEARING, RuntimeValues.ActiveMarketId);
            DataRow row = message.NewRow();
            row.SetString("1", openDay);

            logger.Debug(message.ToString());

            return message;
        }

        /// <summary>
        /// 结算单确认
        /// </summary>
        /// <returns></returns>
        public static Message ClearingConfirmRequest(String openDay)
        {
            // Has the same structure as ClearingRequest, using the CLEARING_CONFIRM code with the
            // day in field "1".
            Message message = Packet.CreateRequestMessage(ClearingManagementRequestType.CLEARING_CONFIRM, RuntimeValues.ActiveMarketId);
            DataRow row = message.NewRow();
            row.SetString("1", openDay);

            logger.Debug(message.ToString());

            return message;
        }

        /// <summary>
        /// 结算信息查询
        /// </summary>
        /// <param name="openDay"></param>
        /// <returns></returns>
        public static Message ClearingInfoRequest(String openDay)
        {
            // Has the same structure again, using the CLEARING_INFO code.
            Message message = Packet.CreateRequestMessage(ClearingManagementRequestType.CLEARING_INFO, RuntimeValues.ActiveMarketId);
            DataRow row = message.NewRow();
            row.SetString("1", openDay);

            logger.Debug(message.ToString());

            return message;
        }
    }

    /// <summary>
    /// 交易日查询响应
    /// </summary>
    public class TradingDayQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TradingDayQueryResponse));

        /// <summary>
        /// Returns a List&lt;TradingDay&gt; as object, so callers must cast the result.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // If the code is non-zero, the method returns null instead of an empty list. Callers
            // therefore need to tell a failure (null) apart from a successful reply with no days
            // (empty list).
            int reasonCode = message.Header.GetInt(Packet.RESPONSE_CODE);
            List<TradingDay> resultList = null;
            if (reasonCode == 0)
            {
                resultList = new List<TradingDay>();
                foreach (DataRow row in message)
                {
                    TradingDay tradingDays = new TradingDay();
                    // 交易日
                    var openDay = row.GetString(ClearingResultTag.OPEN_DAY);
                    // ParseExact throws if the field is null or is not exactly eight digits in
                    // year-month-day order, and that stops the whole conversion.
                    tradingDays.Day = DateTime.ParseExact(openDay, "yyyyMMdd", CultureInfo.CurrentCulture);
                    // 是否结算
                    tradingDays.Clearing = row.GetString(ClearingResultTag.IS_CLEARING);
                    resultList.Add(tradingDays);
                }
            }
            return resultList;
        }
    }
}
