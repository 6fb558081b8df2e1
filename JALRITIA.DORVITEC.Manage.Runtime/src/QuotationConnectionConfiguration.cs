/*
 * Refills the list of quotation server addresses from the locale's QuotationConn properties file
 * on each Reload. Only the values are used, each split as "ip:port" at the first colon. A value
 * with no colon or a non-numeric port throws inside the loop and is skipped.
 */
namespace JALRITIA.DORVITEC.Manage.Runtime
{
    using JALRITIA.Utils;
    using System;
    using System.Collections.Generic;

    public class QuotationConnectionAddress
    {
        public string IP { get; internal set; }
        public int Port { get; internal set; }
    }

    class QuotationConnectionConfiguration : List<QuotationConnectionAddress>
    {
        private const string FileName = "{0}{1}/QuotationConn";

        public void Reload()
        {
            Properities prop = new Properities();
            prop.ReLoad(string.Format(FileName, RuntimeValues.Home, RuntimeValues.Language.Locale));
            Clear();
            
            foreach (var p in prop)
            {
                try
                {
                    int index = p.Value.IndexOf(':');
                    QuotationConnectionAddress qconn = new QuotationConnectionAddress();
                    qconn.IP = p.Value.Substring(0, index);
                    qconn.Port = int.Parse(p.Value.Substring(index + 1));
                    this.Add(qconn);
                }
                catch { }
            }
        }
    }
}
