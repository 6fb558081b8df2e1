/*
 * Converts a pushed deal order message into a list of DealOrderQueryResponse.DealOrderInfo. It
 * reads the same twelve fields as DealOrderQueryResponse and returns null when the message is
 * empty or the header's response code is not 0.
 */
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public class DealOrderPush : MessageConverter
    {
        public object Convert(JALRITIA.Net.Message message)
        {
            // An empty message gives null before the header is read.
            if (message.IsEmpty)
            {
                return null;
            }

            List<DealOrderQueryResponse.DealOrderInfo> list = null;

            // Any non-zero response code also gives null; only code 0 builds a list.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
            {
                list = new List<DealOrderQueryResponse.DealOrderInfo>();

                foreach (JALRITIA.Net.DataRow data in (JALRITIA.Net.DataGroup)message)
                {
                    // Field 11 is read as a date only when present; otherwise Time is null.
                    list.Add(new DealOrderQueryResponse.DealOrderInfo(
                        data.GetString("1"),
                        data.GetString("2"),
                        data.GetString("3"),
                        data.GetBool("4"),
                        data.GetLong("5"),
                        data.GetLong("6"),
                        data.GetLong("7"),
                        data.GetLong("8"),
                        data.GetString("9"),
                        data.GetLong("10"),
                        data["11"] != null ? data.GetDate("11") : new DateTime?(),
                        data.GetString("12")));
                }
            }

            return list;
        }
    }
}
