/*
 * Logs every message it is given at debug level and always returns null, so callers of this
 * converter get no parsed result from the reply.
 */
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class DeleteGroupStrategyResponse : MessageConverter
    {
        #region MessageConverter 成员

        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            return null;
        }

        #endregion

        public static Logger logger = LoggerManager.GetLogger(typeof(DeleteGroupStrategyResponse));
    }
}
