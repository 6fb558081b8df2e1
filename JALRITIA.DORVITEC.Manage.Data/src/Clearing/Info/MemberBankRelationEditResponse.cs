/*
 * Returns the reply header's response code as a boxed int, with 0 meaning success. Any other value
 * is also logged as an error but is still returned unchanged.
 */
using System;

using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    public class MemberBankRelationEditResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(MemberBankRelationEditResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (errorCode != 0)
            {
                logger.Error("error: {0}", errorCode);
            }

            return errorCode;
        }
    }
}
