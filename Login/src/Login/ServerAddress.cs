/*
 * Loads the selectable servers from a per-language file under the application directory. Each line
 * is split on single spaces into "host:port" and a name; a host that is not a literal IP is
 * resolved through DNS. A line that cannot yield an address, port and name is skipped, so the load
 * never fails on a bad line.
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
    internal class ServerAddress
    {
        /// <summary>
        /// Arguments are the base directory with one trailing separator and the language, e.g.
        /// "C:\app\" and "en" give "C:\app\en/Login".
        /// </summary>
        public const string FilePath = "{0}{1}/Login";

        public IPAddress IP { get; private set; }
        public int Port { get; private set; }
        public string Name { get; private set; }
        public string Describe { get; set; }
        public string Key { get; set; }

        public override string ToString()
        {
            return this.Name + Describe;
        }

        public static ServerAddress[] Load(string language)
        {
            // Trimming, then appending the separator, leaves exactly one, whether or not
            // BaseDirectory ends with one.
            string filePath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            List<ServerAddress> list = new List<ServerAddress>();
            using (ConfigLineReader reader = new ConfigLineReader(String.Format(FilePath, filePath,language)))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] split = line.Split(' ');
                    try
                    {
                        string[] ss = split[0].Split(':');
                        IPAddress address;
                        string ip = ss[0];
                        try
                        {
                            if(!IPAddress.TryParse(ip,out address))
                            {
                                // Only the first resolved address is kept; if resolution fails or
                                // throws, ip stays the host name, IPAddress.Parse below throws,
                                // and the outer catch drops the line.
                                IPAddress[] addrs = Dns.GetHostAddresses(ip);
                                if(addrs != null && addrs.Length > 0)
                                {
                                    ip = addrs[0].ToString();
                                }
                            }
                        }
                        catch
                        {
                        }
                        // Key keeps the "host:port" token as written, before resolution; a line
                        // with no name after the space throws on split[1] and is skipped.
                        list.Add(new ServerAddress()
                        {
                            IP = IPAddress.Parse(ip),
                            Port = int.Parse(ss[1]),
                            Key = split[0],
                            Name = split[1]
                        });
                    }
                    catch
                    {
                    }
                }
            }
            return list.ToArray();
        }
    }
}
