/*
 * Reads "host:port=host1:port1" lines from the Quotation file in the executable's folder and turns
 * each into a QuotationAddress. The left side, with its host resolved, becomes Key as "ip:port".
 * The right side's resolved host and parsed port become Ip and Port. Hosts that are not IP
 * literals are looked up through DNS, and only the first result is kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using JALRITIA.Utils;
using System.Net;

namespace JALRITIA.DORVITEC.Login
{
    internal class QuotationAddress
    {
        /// <summary>
        /// Appended to the executable's folder path, which already ends in one separator.
        /// </summary>
        private const string FILE_NAME = "Quotation";

        public const string IpPortFormat = "{0}:{1}";
        public string Key { get; private set; }
        public string Ip { get; private set; }
        public int Port { get; private set; }

        public override string ToString()
        {
            return Key + Ip + Port.ToString();
        }

        public static QuotationAddress[] Load()
        {
            string filePath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            List<QuotationAddress> list = new List<QuotationAddress>();
            // Unlike LoadParse, there is no File.Exists check before the reader is opened.
            using (ConfigLineReader reader = new ConfigLineReader(filePath + FILE_NAME))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Text after a second "=" is ignored, since only split[0] and split[1] are
                    // read.
                    string[] split = line.Split('=');
                    try
                    {
                        // The key's port ss[1] stays text and is never parsed. A left side with no
                        // ":" throws when Key is built, and the line is dropped.
                        string[] ss = split[0].Split(':');
                        IPAddress address;
                        string ip = ss[0];
                        // A failed lookup keeps the host name as written, and the line is still
                        // added.
                        try
                        {
                            if (!IPAddress.TryParse(ip, out address))
                            {
                                IPAddress[] addrs = Dns.GetHostAddresses(ip);
                                if (addrs != null && addrs.Length > 0)
                                {
                                    ip = addrs[0].ToString();
                                }
                            }
                        }
                        catch
                        {
                        }

                        // A line without "=" throws here and is skipped by the outer catch.
                        string[] ss1 = split[1].Split(':');
                        string ip1 = ss1[0];
                        try
                        {
                            if (!IPAddress.TryParse(ip1, out address))
                            {
                                IPAddress[] addrs = Dns.GetHostAddresses(ip1);
                                if (addrs != null && addrs.Length > 0)
                                {
                                    ip1 = addrs[0].ToString();
                                }
                            }
                        }
                        catch
                        {
                        }
                        // The port is parsed inside the initializer, so a bad right-side port
                        // throws before Add and no partial entry is stored.
                        list.Add(new QuotationAddress()
                        {
                            Key = string.Format(IpPortFormat, ip, ss[1]),
                            Ip = ip1,
                            Port = int.Parse(ss1[1]),
                        });
                    }
                    catch
                    {
                    }
                }
            }
            // Skipped lines leave no entry, so the result can be empty.
            return list.ToArray();
        }
    }
}
