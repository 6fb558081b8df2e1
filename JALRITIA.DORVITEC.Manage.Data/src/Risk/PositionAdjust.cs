/*
 * Builds a multi-row request of type 886 and provides a converter for its response. A caller first
 * calls Request.CreateHeader and then calls Request.AddRow once per position. Each call appends a
 * new row to the same message and returns that message, so calls can be chained. Response.Convert
 * returns null for every message.
 */
using System;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public static class PositionAdjust
    {
        public const String MESSAGE_TYPE = "886";

        #region Request

        public static class Request
        {
            /// <summary>
            /// The row writes the member id under "1" and the contract under "2", the reverse of
            /// the order the constants are declared in.
            /// </summary>
            private const String CONTRACT_ID = "2";
            private const String MEMBER_ID = "1";
            private const String DEPOSIT = "3";
            private const String BUY_DIRECTION = "4";
            private const String PRICE = "5";
            private const String QTY = "6";

            public static Message CreateHeader()
            {
                return Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId, null, null, null, null);
            }

            /// <summary>
            /// Every field is written unconditionally, so callers must supply all six values for
            /// each row. Returning the passed-in message lets several AddRow calls be nested or
            /// chained on one header.
            /// </summary>
            public static Message AddRow(Message message, String contractId, String memberId, bool depositWay, bool buyDirection, long price, long qtt)
            {
                message.NewRow()
                    .SetString(CONTRACT_ID, contractId)
                    .SetString(MEMBER_ID, memberId)
                    .SetBool(DEPOSIT, depositWay)
                    .SetBool(BUY_DIRECTION, buyDirection)
                    .SetLong(PRICE, price)
                    .SetLong(QTY, qtt);
                return message;
            }
        }

        #endregion

        #region Response

        public class Response : MessageConverter
        {
            private const String MEMBER_ID = "1";
            private const String CONTRACT_ID = "2";
            private const String ORDER_ID = "3";
            private const String STATE = "4";
            private const String OPERATE_TIME = "99";

            /// <summary>
            /// Ignores the message and always returns null, so the row codes above are not read
            /// here.
            /// </summary>
            public object Convert(Message message)
            {
                return null;
            }
        }

        #endregion
    }
}
