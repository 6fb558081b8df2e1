/*
 * Holds one day's trading summary and converts a paged query reply into a PageResult of these
 * summaries. The converter reads each reply row into a TradingDailyReport, keeps the reports in
 * row order and also takes the paging totals from the rows. On a non-zero response code it logs
 * the code and returns null.
 */
using System.Collections.Generic;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{

    /// <summary>
    /// Plain data holder; in the converter below every amount and count is a long copied straight
    /// from a reply field with no scaling.
    /// </summary>
    public class TradingDailyReport
    {
        /// <summary>
        /// 交易日期
        /// </summary>
        public string OpenDay { get; set; }
        /// <summary>
        /// 申报数量
        /// </summary>
        public long TotalDealQtt { get; set; }
        /// <summary>
        /// 成交数量
        /// </summary>
        public long RealDealQtt { get; set; }
        /// <summary>
        /// 库存数量
        /// </summary>
        public long TotalPositionQtt { get; set; }
        /// <summary>
        /// 交易手续费
        /// </summary>
        public long TradePoundage { get; set; }
        /// <summary>
        /// 交收手续费
        /// </summary>
        public long DeliveryPoundage { get; set; }
        /// <summary>
        /// 转入资金
        /// </summary>
        public long InFundSum { get; set; }
        /// <summary>
        /// 转出资金
        /// </summary>
        public long OutFundSum { get; set; }
        /// <summary>
        /// 期末资金
        /// </summary>
        public long TotalFund { get; set; }
        /// <summary>
        /// 可用余额
        /// </summary>
        public long AvlbFundSum { get; set; }
        /// <summary>
        /// 持仓资金
        /// </summary>
        public long PositionOccp { get; set; }
        /// <summary>
        /// 本金店息持仓资金
        /// </summary>
        public long PositionOccpPaper { get; set; }
        /// <summary>
        /// 托管持仓资金
        /// </summary>
        public long PositionOccpHedge { get; set; }
        /// <summary>
        /// 可提货数量
        /// </summary>
        public long WreceiptQtt { get; set; }
        /// <summary>
        /// 今日开户账户数量
        /// </summary>
        public long TodayFinAccountNumber { get; set; }
        /// <summary>
        /// 今日开金融户数量
        /// </summary>
        public long TodayAccountNumber { get; set; }
        /// <summary>
        /// 今日销户账户数量
        /// </summary>
        public long TodayCancelAccountNumber { get; set; }
        /// <summary>
        /// 客户总数
        /// </summary>
        public long TotalAccountNumber { get; set; }
        /// <summary>
        /// 客户账户总数
        /// </summary>
        public long TotalTradingAccountNumber { get; set; }
        /// <summary>
        /// 金融客户总数
        /// </summary>
        public long TotalFinAccountNumber { get; set; }
        /// <summary>
        /// 今日开户总数
        /// </summary>
        public long TodayTradingAccountNumber { get; set; }
    }
    public class TradingDailyReportQueryResponse : MessageConverter
    {
        private static readonly Logger logger = LoggerManager.GetLogger(typeof(TradingDailyReportQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            // Stays null unless the response code is 0, so callers receive null for any failed
            // query.
            PageResult<TradingDailyReport> result = null;
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code == 0)
            {
                List<TradingDailyReport> payOutList = new List<TradingDailyReport>();
                int totalNumber = 0;//总笔数
                int pageSize = 0;//每页行数
                int pageIndex = 0;//页索引
                // Fields 102, 103 and 104 are read from every row, and each row overwrites the
                // previous values, so PageResult gets the final row's values. With no rows they
                // stay 0 and the result wraps an empty list.
                foreach (DataRow row in message)
                {
                    totalNumber = row.GetInt("102");
                    pageSize = row.GetInt("103");
                    pageIndex = row.GetInt("104");
                    // A new report object is created per row, so the list holds exactly as many
                    // entries as the reply has rows.
                    TradingDailyReport info = new TradingDailyReport();                    
                    info.OpenDay = row.GetString("1");
                    info.TotalDealQtt = row.GetLong("2");
                    info.RealDealQtt = row.GetLong("3");
                    info.TotalPositionQtt = row.GetLong("4");
                    info.TradePoundage = row.GetLong("5");
                    info.DeliveryPoundage = row.GetLong("6");
                    info.InFundSum = row.GetLong("7");
                    info.OutFundSum = row.GetLong("8");
                    info.TotalFund = row.GetLong("9");
                    info.AvlbFundSum = row.GetLong("10");
                    info.PositionOccp = row.GetLong("11");
                    // PositionOccpPaper and PositionOccpHedge come from fields 23 and 24, and
                    // WreceiptQtt from field 12, so tag numbers do not follow property order;
                    // fields 20 to 22 are not read.
                    info.PositionOccpPaper = row.GetLong("23");
                    info.PositionOccpHedge = row.GetLong("24");
                    info.WreceiptQtt = row.GetLong("12");
                    info.TodayFinAccountNumber = row.GetLong("13");
                    info.TodayAccountNumber = row.GetLong("14");
                    info.TodayCancelAccountNumber = row.GetLong("15");
                    info.TotalAccountNumber = row.GetLong("16");
                    info.TotalTradingAccountNumber = row.GetLong("17");
                    info.TotalFinAccountNumber = row.GetLong("18");
                    info.TodayTradingAccountNumber = row.GetLong("19");
                    
                    payOutList.Add(info);
                }
                result = new PageResult<TradingDailyReport>(totalNumber, pageSize, pageIndex, payOutList);
            }
            else
            {
                // Only the numeric code is logged here; the full reply text was already logged at
                // debug level on entry.
                logger.Error("code: {0}", code);
            }

            return result;
        }
    }
}
