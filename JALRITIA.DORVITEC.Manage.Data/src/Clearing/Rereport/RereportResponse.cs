/*
 * Two converters for the re-report replies. Each returns the header response code as a boxed int
 * without checking it, and the two differ only in their log text, so callers must compare the
 * value to 0 themselves.
 */
using System;
using JALRITIA.Net;


namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Rereport
{
    public class MemberRereportResponse : MessageConverter
    {
        public static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(MemberRereportResponse));

        public object Convert(Message message)
        {
            logger.Debug("上报会员应答包:" + message.ToString());
            int rereportFlag = 0;
            // This assignment replaces the initial 0 on every call.
            rereportFlag =  message.Header.GetInt(Packet.RESPONSE_CODE);
            return rereportFlag;
        }
    }

    public class ReportsRereportResponse : MessageConverter
    {
        public static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(ReportsRereportResponse));

        public object Convert(Message message)
        {
            logger.Debug("上报报表应答包:" + message.ToString());
            int rereportFlag = 0;
            rereportFlag = message.Header.GetInt(Packet.RESPONSE_CODE);
            return rereportFlag;
        }
    }
}
