/*
 * Builds the two re-report requests for the active market: type "340" for one member and type
 * "647" for one trading day's reports. Each has a single-row body with one string field.
 */
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;


namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Rereport
{
    public class RereportRequest
    {
        public const string MEMBERREREPORT = "340";
        /// <summary>
        /// MEMBERID and OPENDAY are both field 1, but they belong to different message types.
        /// </summary>
        public const string MEMBERID = "1";
        public const string REPORTSREREPORT = "647";
        public const string OPENDAY = "1";
        public static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(RereportRequest));
        public static Message MemberRereport(string id)
        {
            Message message = Packet.CreateRequestMessage(MEMBERREREPORT, RuntimeValues.ActiveMarketId);
            JALRITIA.Net.DataGroup dataGroup = message;
            JALRITIA.Net.FieldMap fields = dataGroup.NewRow();
            fields.SetString(MEMBERID, id);
            logger.Debug("上报会员请求包:" + message.ToString());
            return message;
        }

        /// <summary>
        /// The day is passed through as text, and its format is not checked here.
        /// </summary>
        public static Message ReportsRereport(string openday)
        {
            JALRITIA.Net.Message message = Packet.CreateRequestMessage(REPORTSREREPORT, RuntimeValues.ActiveMarketId);
            JALRITIA.Net.DataGroup dataGroup = message;
            JALRITIA.Net.FieldMap fields = dataGroup.NewRow();
            fields.SetString(OPENDAY, openday);
            logger.Debug("上报指定交易日报表请求包:" + message.ToString());
            return message;
        }
     }
}
