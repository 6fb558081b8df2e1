/*
 * Defines message type "547" for querying fund in and out states, with a request builder and a
 * reply converter nested in FundInoutStateQuery. Create sends a request with no body fields.
 * Response maps every row of the reply onto a FundInoutStatus using the tag constants 1 to 7.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    public class FundInoutState
    {
        public static class FundInoutStateQuery
        {
            public const string MESSAGE_TYPE = "547";

            public static class Request
            {
                public static JALRITIA.Net.Message Create()
                {
                    return JALRITIA.Net.Packet.CreateRequestMessage(
                        MESSAGE_TYPE, JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues.ActiveMarketId);
                }
            }

            public class Response : MessageConverter
            {
                /// <summary>
                /// Field numbers within each reply row. Notification and Transfer are read as
                /// booleans, and Id and Sequence as longs.
                /// </summary>
                private const string ID = "1";
                private const string NAME = "2";
                private const string TYPE = "3";
                private const string SUBJECT_TYPE = "4";
                private const string NOTIFICATION = "5";
                private const string TRANSFER = "6";
                private const string SEQ = "7";

                /// <summary>
                /// The list is created before the loop, so an empty reply yields an empty list
                /// rather than null, unlike the delivery converters.
                /// </summary>
                public object Convert(JALRITIA.Net.Message message)
                {
                    List<FundInoutStatus> statuses = new List<FundInoutStatus>();

                    foreach (JALRITIA.Net.DataRow row in (JALRITIA.Net.DataGroup)message)
                    {
                        statuses.Add(new FundInoutStatus
                        {
                            Id = row.GetLong(ID),
                            Name = row.GetString(NAME),
                            Type = row.GetString(TYPE),
                            SubjectType = row.GetString(SUBJECT_TYPE),
                            Notification = row.GetBool(NOTIFICATION),
                            Transfer = row.GetBool(TRANSFER),
                            Sequence = row.GetLong(SEQ)
                        });
                    }

                    return statuses;
                }
            }
        }
    }
}
