using System;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// 交易规则管理-删除交易费率策略（手续费、保证金） 应答包
    /// </summary>
    public class FeeStrategyDeleteResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FeeStrategyDeleteResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // Header tag "749" is returned as the result code; the caller interprets non-zero
            // values.
            return message.Header.GetInt(Packet.RESPONSE_CODE);
        }
    }
}
