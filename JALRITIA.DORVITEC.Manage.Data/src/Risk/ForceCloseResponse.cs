/*
 * Returns null for every force-close response message without reading or logging it.
 */
using JALRITIA.Net;
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public class ForceCloseResponse : MessageConverter
    {
        public object Convert(JALRITIA.Net.Message message)
        {
            return null;
        }
    }
}
