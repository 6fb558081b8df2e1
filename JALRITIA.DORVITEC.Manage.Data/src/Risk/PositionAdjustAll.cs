/*
 * Builds a single-row request of type 887 that applies one price and quantity to a contract. Its
 * response converter always returns null.
 */
using System;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public static class PositionAdjustAll
    {
        public const String MESSAGE_TYPE = "887";

        #region Request

        public static class Request
        {
            private const String CONTRACT_ID = "1";
            private const String DEPOSIT = "2";
            private const String BUY_DIRECTION = "3";
            private const String PRICE = "4";
            private const String QTY = "5";

          
            /// <summary>
            /// Contract, price and quantity are always written. The deposit way and buy direction
            /// are optional, and when either is left null its field is omitted from the row. For
            /// example, Create("X", 100, 5) sends only three fields.
            /// </summary>
            public static Message Create(String contractId, long price,long qtt,bool? depositWay = null,bool? buyDirection = null)
            {
                Message request = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow data = request.NewRow();
                data.SetString(CONTRACT_ID, contractId);
                if (depositWay != null)
                    data.SetBool(DEPOSIT, (bool)depositWay);
                if(buyDirection!=null)
                    data.SetBool(BUY_DIRECTION, (bool)buyDirection);
                data.SetLong(PRICE, price).SetLong(QTY, qtt);
               return request;
            }
        }

        #endregion

        #region Response

        public class Response : MessageConverter
        {

            /// <summary>
            /// Returns null whatever message arrives.
            /// </summary>
            public object Convert(Message message)
            {
                return null;
            }
        }

        #endregion
    }
}
