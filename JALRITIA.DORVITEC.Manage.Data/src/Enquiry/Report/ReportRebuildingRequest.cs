/*
 * Builds three report rebuilding queries for a given open day and converts their replies. Each
 * builder creates a request message for its own type code and the currently active market, fills
 * one body row with the open day under key "1", logs the message and returns it. The three
 * converters do the same thing: they log the reply and return only the header response code as a
 * boxed int.
 */
using System;

using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Report
{
    #region reconstruction prompt
    public class ReportRebuildingRequestType
    {
        public const String QUERY_MEMBER = "496";
        public const String QUERY_TOTAL = "494";
        public const String QUERY_BANK = "497";
    }

    public class ReportRebuildingQueryTag
    {
        public const String OPEN_DAY = "1";
    }

    public class ReportRebuildingEequest
    {
        /// <summary>
        /// Shared by all three builders, so their debug output appears under one category.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(ReportRebuildingEequest));

        /// <summary>
        /// 会员信息沉淀进度查询请求
        /// </summary>
        /// <param name="openDay"></param>
        /// <returns></returns>
        public static Message MemberRequest(string openDay)
        {
            // ActiveMarketId is read at each call, so a request targets whichever market is active
            // when it is built, not when the class was loaded.
            Message message = Packet.CreateRequestMessage(
                ReportRebuildingRequestType.QUERY_MEMBER,
                RuntimeValues.ActiveMarketId);

            // The row from NewRow is filled after creation and never attached separately, so
            // writes to it land in the returned message.
            DataRow bodyData = message.NewRow();

            // openDay is passed through without any format or empty check.
            bodyData.SetString(ReportRebuildingQueryTag.OPEN_DAY, openDay);

            // Logged after the row is filled so the output shows the open day.
            logger.Debug(message.ToString());

            return message;
        }

        /// <summary>
        /// 汇总信息沉淀进度查询请求
        /// </summary>
        /// <param name="openDay"></param>
        /// <returns></returns>
        public static Message TotalRequest(string openDay)
        {
            Message message = Packet.CreateRequestMessage(
                ReportRebuildingRequestType.QUERY_TOTAL,
                RuntimeValues.ActiveMarketId);

            DataRow bodyData = message.NewRow();

            bodyData.SetString(ReportRebuildingQueryTag.OPEN_DAY, openDay);

            logger.Debug(message.ToString());

            return message;
        }

        /// <summary>
        /// 交割银行信息沉淀进度查询请求
        /// </summary>
        /// <param name="openDay"></param>
        /// <returns></returns>
        public static Message BankRequest(string openDay)
        {
            Message message = Packet.CreateRequestMessage(
                ReportRebuildingRequestType.QUERY_BANK,
                RuntimeValues.ActiveMarketId);

            DataRow bodyData = message.NewRow();

            bodyData.SetString(ReportRebuildingQueryTag.OPEN_DAY, openDay);

            logger.Debug(message.ToString());

            return message;
        }
    }

    public class MemberReportRebuildingResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(MemberReportRebuildingResponse));
        /// <summary>
        /// Only the header response code is read; the body is logged but none of its rows are
        /// returned, so callers get an int boxed as object.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int retCode = message.Header.GetInt(Packet.RESPONSE_CODE);

            return retCode;
        }
    }

    public class TotalReportRebuildingResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TotalReportRebuildingResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int retCode = message.Header.GetInt(Packet.RESPONSE_CODE);

            return retCode;
        }
    }

    public class BankReportRebuildingResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(BankReportRebuildingResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int retCode = message.Header.GetInt(Packet.RESPONSE_CODE);

            return retCode;
        }
    }
    #endregion
}
