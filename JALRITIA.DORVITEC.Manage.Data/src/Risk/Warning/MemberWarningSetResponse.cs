/*
 * Reads the response code from the header of the reply to a warning setting, logs it as an error
 * when non-zero, and returns it.
 */
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Warning
{
	public class MemberWarningSetResponse : MessageConverter
	{
		#region 接受解析

		public static Logger logger = LoggerManager.GetLogger(typeof(MemberWarningSetResponse));
        public object Convert(Message message)
		{
			logger.Debug(message.ToString());
			int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
			if (errorCode != 0)
			{
				logger.Error("error:{0}", errorCode);
			}
			// Returned as a boxed int for every outcome.
			return errorCode;
		}
		#endregion
	}
}
