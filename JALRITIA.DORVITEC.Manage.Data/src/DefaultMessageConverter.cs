/*
 * A MessageConverter that ignores the reply and always returns null. FundTransferManual.Response
 * uses it.
 */
using System;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data
{
    public class DefaultMessageConverter : MessageConverter
    {
        public object Convert(JALRITIA.Net.Message message)
        {
            return null;
        }
    }
}
