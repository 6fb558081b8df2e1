/*
 * Creates the single request for type "540" for the active market: one row with a long id under
 * "1" and a state string under "8", logged at debug level before it is returned. The key constants
 * are private, so Create is the only way callers outside the class get this layout.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    /// <summary> 资金信息
    /// 
    /// </summary>
    public class ClearingMemberFundInCheck
    {
        /// <summary> 信息号
        /// 
        /// </summary>
        public const string MESSAGE_TYPE = "540";

        /// <summary> 请求
        /// 
        /// </summary>
        public static class Request
        {
            /// <summary> Id
            /// 
            /// </summary>
            private const string ID = "1";


            /// <summary> 状态
            /// 
            /// </summary>
            private const string STATE = "8";
            /// <summary> 生成请求
            /// 
            /// </summary>
            /// <param name="id">Id</param>
            /// <param name="state">状态</param>
            /// <returns>请求信息</returns>
            public static Message Create(long id, string state)
            {
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);

                DataRow row = message.NewRow();

                // Only these two keys are written, and keys "2" to "7" are left out of the row.
                row.SetLong(ID, id);
                row.SetString(STATE,state);
                logger.Debug(message.ToString());

                return message;
            }

            static private Logger logger = LoggerManager.GetLogger(typeof(Request));
        }
    }
}
