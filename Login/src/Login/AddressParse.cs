/*
 * Loads address-mapping entries from a LoginParse file in the executable's folder. LoadParse reads
 * the file line by line through ConfigLineReader and splits each line into a key address and a
 * pair of addresses joined by "=". It resolves any host name to its first DNS address and returns
 * one AddressParse for each line that parses. The properties have private setters, so entries are
 * filled only inside LoadParse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using JALRITIA.Utils;
using System.Net;

namespace JALRITIA.DORVITEC.Login
{
    internal class AddressParse
    {
        /// <summary>
        /// Joins a host and a port as "host:port"; Key and KeyIpPort are both built with it.
        /// </summary>
        public const string IpPortFormat = "{0}:{1}";
        public const string ParseFilePath = "{0}LoginParse";

        private const string VALUE = " ";
        
        public string KeyIpPort { get; private set; }
        public string ParseIp { get; private set; }
        public int ParsePort { get; private set; }
        public string Key { get; private set; }

        public override string ToString()
        {
            return this.Key + KeyIpPort + ParseIp + ParsePort.ToString();
        }

        /// <summary>
        /// Returns null, not an empty array, when LoginParse is missing from the executable's
        /// folder.
        /// </summary>
        public static AddressParse[] LoadParse()
        {
            // Trimming and then adding one separator leaves exactly one trailing separator, so
            // ParseFilePath yields "<dir><sep>LoginParse".
            string filePath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            List<AddressParse> list = new List<AddressParse>();
            if(!System.IO.File.Exists(String.Format(ParseFilePath,filePath)))
            {
                return null;
            }
            using (ConfigLineReader reader = new ConfigLineReader(String.Format(ParseFilePath, filePath)))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Expected form is "keyhost:keyport host:port=host1:port1". Only the first two
                    // space-separated tokens are read, and extra tokens are ignored. A double
                    // space makes split[1] empty, so kk[1] throws and the line is skipped.
                    string[] split = line.Split(' ');
                    try
                    {
                        string ss = split[0];
                        // kk[0] is the address mapped from and kk[1] the address mapped to.
                        string[] kk = split[1].Split('=');
                        string[] cc = kk[0].Split(':');
                        string[] vv = kk[1].Split(':');
                        string ip;
                        string ip1 = string.Empty;
                        int port;
                        int port1 = 0;
                        ip = cc[0];
                        IPAddress address;
                        // A failed lookup keeps the name as written, and the line is still added.
                        // This holds for all three host names here.
                        try
                        {
                            // Literal addresses skip DNS, and for names only the first returned
                            // address is kept.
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
                        // A non-numeric port throws here and the outer catch drops the whole line,
                        // after the lookup above has already run.
                        port = int.Parse(cc[1]);
                        ip1 = vv[0];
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
                        port1 = int.Parse(vv[1]);


                        // The key's port is kept as text and never parsed, so it is not checked.
                        string[] ss1 = ss.Split(':');
                        string hostname = ss1[0];
                        try
                        {
                            if (!IPAddress.TryParse(hostname, out address))
                            {
                                IPAddress[] addrs = Dns.GetHostAddresses(hostname);
                                if (addrs != null && addrs.Length > 0)
                                {
                                    hostname = addrs[0].ToString();
                                }
                            }
                        }
                        catch
                        {
                        }
                        // Key and KeyIpPort are both "ip:port" strings built from resolved
                        // addresses, so they can be compared with text of the same form.
                        list.Add(new AddressParse()
                        {
                            Key = String.Format(IpPortFormat, hostname,ss1[1]),
                            KeyIpPort = String.Format(IpPortFormat, ip, port.ToString()),
                            ParseIp = ip1,
                            ParsePort = port1
                        });
                    }
                    catch
                    {
                    }
                }
            }
            // Lines that threw are left out, so the array can be shorter than the file or empty.
            return list.ToArray();
        }
    }
}
