/*
 * Builds fund adjustment request messages of type 532 for the active market. Request.Create has
 * two overloads: one writes a single adjustment from separate arguments, and the other writes one
 * row per FundAdjustRequestInfo. Both overloads log the message at debug level and return it.
 */
using System.Collections.Generic;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    public class FundAdjust
    {
        public const string MESSAGE_TYPE = "532";

        public static class Request
        {
            #region Tag
            const string MEMBER_ID = "1";
            const string CUR_ID = "2";
            const string FUND = "3";
            const string REMARK = "4";
            const string TYPE = "5";
            #endregion

            private static Logger logger = LoggerManager.GetLogger(typeof(Request));
            public static Message Create(string memberId, string curId, long fund, string remark, string typeId)
            {

                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                DataRow row = message.NewRow();
                // All five fields go on a single row in one chained call, with no empty or null
                // checks.
                row.SetString(MEMBER_ID, memberId)
                    .SetString(CUR_ID, curId)
                    .SetLong(FUND, fund)
                    .SetString(REMARK, remark)
                    .SetString(TYPE, typeId);
                logger.Debug(message.ToString());
                return message;
            }

            public static Message Create(List<FundAdjustRequestInfo> AdjustInfo)
            {
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
                // A null list is accepted and gives a message with no rows, the same result as an
                // empty list.
                if (AdjustInfo != null)
                {
                    foreach (FundAdjustRequestInfo info in AdjustInfo)
                    {
                        DataRow row = message.NewRow();
                        // ClearingID is written under the MEMBER_ID tag, and TypeID under TYPE.
                        row.SetString(MEMBER_ID, info.ClearingID);
                        row.SetString(CUR_ID, info.CurID);
                        row.SetLong(FUND, info.Fund);
                        row.SetString(REMARK, info.Remark);
                        row.SetString(TYPE, info.TypeID);
                    }
                }
                logger.Debug(message.ToString());
                return message;
            }
        }
    }
}
