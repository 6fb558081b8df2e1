/*
 * Parses the locale's Conn file under the home folder into addresses keyed by the text before '='.
 * A data line reads "key=flag ip:port name", with flag 1 meaning the address may be used. When the
 * text after the flag holds more than two space-separated tokens, its first token must equal the
 * login IP and port or the line is dropped, and the address is read from the tokens after it.
 * Entries are written into the dictionary itself, so a reload overwrites the ids it finds and
 * leaves the rest.
 */
namespace JALRITIA.DORVITEC.Manage.Runtime
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using JALRITIA.Utils;

    public class ConnectionAddress
    {
        public bool CanConnect { get; private set; }
        public string Id { get; private set; }
        public IPAddress IPAddress { get; private set; }
        public int Port { get; private set; }
        public string Name { get; private set; }
        /// <summary>
        /// IPAddress.Parse and int.Parse throw on malformed text; Reload swallows that and skips
        /// the line.
        /// </summary>
        internal ConnectionAddress(bool canConnect, string id, string ip, string port, string name)
        {
            CanConnect = canConnect;
            Id = id;
            IPAddress = IPAddress.Parse(ip);
            Port = int.Parse(port);
            Name = name;
        }
    }

    class ConnectionConfiguration : Dictionary<string, ConnectionAddress>
    {
        private const string FileName = "{0}{1}/Conn";


        public void Reload(string loginIp, string loginPort)
        {
            //登录成功后,登录响应返回IP&Port.需埋点功能,前期只为保证不影响预订交易Socket使用其他IP&Port
            string loginConn = string.Format("{0}:{1}", loginIp, loginPort);
            using (ConfigLineReader reader = new ConfigLineReader(string.Format(FileName, RuntimeValues.Home, RuntimeValues.Language.Locale)))
            {
                string line = null;
                // Reading stops at the first empty line as well as at end of file.
                while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                {
                    if (line.StartsWith("#"))
                        continue;
                    if (line.Split('=').Length != 2)
                    {
                        continue;
                    }
                    try
                    {
                        String key = line.Split('=')[0];
                        String value = line.Split('=')[1];
                        int index = value.IndexOf(' ');
                        bool canConnect = value.Substring(0, index).Trim().Equals("1");
                        String rest = value.Substring(index + 1);
                        int next = value.IndexOf(' ', index + 1);
                        if (rest.Split(' ').Length > 2)
                        {
                            if (!loginConn.Equals(rest.Split(' ')[0]))
                            {//登录成功返回的IP&Port指向此服务器
                                continue;
                            }
                            // Cuts at the space before the second token so that, with index 0, the
                            // address below is read from character 1.
                            rest = value.Substring(next);
                            index = 0;
                        }
                        else
                        {
                            rest = value;
                        }

                        int colon = rest.IndexOf(':', index + 1);
                        String server = rest.Substring(index + 1, colon - index - 1);
                        index = rest.IndexOf(' ', colon + 1);
                        String port = rest.Substring(colon + 1, index - colon - 1);
                        String name = rest.Substring(index + 1);
                        String id = key.Trim();
                        this[id] = new ConnectionAddress(canConnect, id, server, port, name);
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
