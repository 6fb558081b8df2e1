/*
 * Convert only logs the reply at debug level and always returns null, so callers get no parsed
 * result from this converter.
 */
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Freeze
{
    /// <summary>
    /// 冻结解冻仓单
    /// </summary>
    public class FrozenUnWreceiptResponse:MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(FrozenUnWreceiptResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            return null;
        }
    }
}
