/*
 * Logs every message it is given at debug level and always returns null, so this converter passes
 * no parsed data back to its caller.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class AddGroupStrategyResponse : MessageConverter
    {
        #region MessageConverter 成员

        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            return null;
        }

        #endregion

        public static Logger logger = LoggerManager.GetLogger(typeof(AddGroupStrategyResponse));
    }
}
