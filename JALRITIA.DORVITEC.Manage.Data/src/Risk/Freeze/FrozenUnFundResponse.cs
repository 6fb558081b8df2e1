/*
 * Logs the reply to an unfreeze-funds request at debug level and always returns null, so no parsed
 * result reaches callers.
 */
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Freeze
{
	/// <summary>
	/// 解冻资金相应
	/// </summary>
	public class FrozenUnFundResponse : MessageConverter
	{
		#region 接收解析

		public static Logger logger = LoggerManager.GetLogger(typeof(FrozenUnFundResponse));
        public object Convert(Message message)
		{
			logger.Debug(message.ToString());
			return null;
		}
		#endregion
	}
}
