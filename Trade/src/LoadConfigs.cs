/*
 * Builds endpoint and URL settings from properties files under UserConfig.HOME. QuotationConfig
 * turns host:port entries into IPEndPoints. BillConfig and TradeConfig read URLs and then, through
 * AddressExtendConfig, swap a URL's ip:port for an alternate listed for the current auth server;
 * both check IsLoad first so the map is loaded before the lookup. ToolsMethod supplies the
 * URL-to-endpoint parsing used to build lookup keys and a timed connection probe.
 */
namespace JALRITIA.DORVITEC.Trade
{
    using JALRITIA.DORVITEC.Trade.Controls;
    using JALRITIA.DORVITEC.Trade.Data;
    using JALRITIA.Utils;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;

    internal class QuotationConfig : List<IPEndPoint>
    {
        private const string FILE_NAME = "Quotation";

        private QuotationConfig()
        {
        }

        public static QuotationConfig Load()
        {
            QuotationConfig config = new QuotationConfig();
            try
            {
                string fileName = UserConfig.HOME + "Quotation";
                ConfigurationLoader.LoadConfig(fileName, delegate (Properities p) {
                    foreach (KeyValuePair<string, string> pair in p)
                    {
                        // Only the first colon splits host from port. A value with no colon makes
                        // Substring throw, which ends the loop.
                        int index = pair.Value.IndexOf(':');
                        string host = pair.Value.Substring(0, index);
                        try
                        {
                            IPAddress parsed;
                            if (!IPAddress.TryParse(host, out parsed))
                            {
                                // A host name is replaced by its first resolved address, since
                                // IPAddress.Parse below accepts only numeric forms.
                                IPAddress[] hostAddresses = Dns.GetHostAddresses(host);
                                if ((hostAddresses != null) && (hostAddresses.Length > 0))
                                {
                                    host = hostAddresses[0].ToString();
                                }
                                else
                                {
                                    throw new Exception("检查行情连接地址错误,请确认DNS是否配置正确");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // DNS errors are rethrown with the same message, but the outer catch
                            // in Load absorbs them.
                            throw new Exception(ex.Message);
                        }
                        config.Add(new IPEndPoint(IPAddress.Parse(host), int.Parse(pair.Value.Substring(index + 1))));
                    }
                });
            }
            catch (Exception)
            {
            }
            return config;
        }
    }

    internal static class BillConfig
    {
        private const string DOWNLOAD = "DOWNLOAD";
        private const string DOWNLOAD_PARAMS = "DOWNLOAD_PARAMS";
        private const string FILE = "{0}/Bill";
        private const string URL = "URL";
        private const string URL_PARAMS = "URL_PARAMS";

        public static IBillConfig Load(string language, IPEndPoint authIpp)
        {
            // Loads the alternate-address map before the URL rewrite below. Load sets IsLoad only
            // when the AddressExtend file exists, so without that file this check repeats on every
            // call.
            if (!AddressExtendConfig.IsLoad)
            {
                AddressExtendConfig.Load();
            }
            Config config = new Config();
            try
            {
                // The path depends on language; for example, "en" reads HOME + "en/Bill".
                string fileName = UserConfig.HOME + string.Format("{0}/Bill", language);
                ConfigurationLoader.LoadConfig(fileName, delegate (Properities p) {
                    config.Url = p["URL"];
                    config.UrlParams = p["URL_PARAMS"];
                    config.DownloadUrl = p["DOWNLOAD"];
                    config.DOwnloadParams = p["DOWNLOAD_PARAMS"];
                    // Keys other than the four URL settings go into the Config dictionary, where
                    // the indexer serves them as lookup text.
                    foreach (KeyValuePair<string, string> pair in p)
                    {
                        if (!pair.Key.Equals("URL") && (!pair.Key.Equals("URL_PARAMS") && (!pair.Key.Equals("DOWNLOAD") && !pair.Key.Equals("DOWNLOAD_PARAMS"))))
                        {
                            config[pair.Key] = pair.Value;
                        }
                    }
                    IPEndPoint address = ToolsMethod.GetAddressFromUrl(config.Url);
                    List<IPEndPoint> extend;
                    if (address != null)
                    {
                        extend = AddressExtendConfig.GetExtendAddress(string.Format("{0}:{1} {2}:{3}", authIpp.Address.ToString(), authIpp.Port.ToString(), address.Address.ToString(), address.Port.ToString()));
                        if ((extend != null) && (extend.Count > 0))
                        {
                            config.Url = config.Url.Replace(string.Format("{0}:{1}", address.Address.ToString(), address.Port.ToString()), string.Format("{0}:{1}", extend[0].Address.ToString(), extend[0].Port.ToString()));
                        }
                    }
                    address = ToolsMethod.GetAddressFromUrl(config.DownloadUrl);
                    if (address != null)
                    {
                        extend = AddressExtendConfig.GetExtendAddress(string.Format("{0}:{1} {2}:{3}", authIpp.Address.ToString(), authIpp.Port.ToString(), address.Address.ToString(), address.Port.ToString()));
                        if ((extend != null) && (extend.Count > 0))
                        {
                            config.DownloadUrl = config.DownloadUrl.Replace(string.Format("{0}:{1}", address.Address.ToString(), address.Port.ToString()), string.Format("{0}:{1}", extend[0].Address.ToString(), extend[0].Port.ToString()));
                        }
                    }
                });
            }
            catch
            {
                // Any failure, including an unreadable file or a null authIpp, surfaces as this
                // single exception.
                throw new Exception("账单配置读取错误");
            }
            return config;
        }

        private class Config : IBillConfig
        {
            /// <summary>
            /// Holds the extra keys; both get and set lock on this dictionary.
            /// </summary>
            private Dictionary<string, string> dic = new Dictionary<string, string>();
            public string DownloadUrl { get; set; }
            public string DOwnloadParams { get; set; }
            public string Url { get; set; }
            public string UrlParams { get; set; }

            public string this[string key]
            {
                get
                {
                    string value;
                    lock (this.dic)
                    {
                        // A missing key returns the key itself, so config["Title"] with no entry
                        // yields "Title" rather than null.
                        if (!this.dic.TryGetValue(key, out value))
                        {
                            value = key;
                        }
                    }
                    return value;
                }
                set
                {
                    lock (this.dic)
                    {
                        this.dic[key] = value;
                    }
                }
            }
        }
    }

    internal static class TradeConfig
    {
        private const string DELIVERY_DECLARE_URL = "DeliveryDeclareURL";
        private const string FILE_NAME = "TradeConfig";

        public static ITradeConfig Load(IPEndPoint authIpp)
        {
            if (!AddressExtendConfig.IsLoad)
            {
                AddressExtendConfig.Load();
            }
            Config config = new Config();
            try
            {
                string fileName = UserConfig.HOME + "TradeConfig";
                // The callback only stores the URL. The address rewrite runs after the file is
                // read and uses the same key format as BillConfig.
                ConfigurationLoader.LoadConfig(fileName, p => config.DeliveryDeclareURL = p["DeliveryDeclareURL"]);
                IPEndPoint address = ToolsMethod.GetAddressFromUrl(config.DeliveryDeclareURL);
                if (address != null)
                {
                    List<IPEndPoint> extend = AddressExtendConfig.GetExtendAddress(string.Format("{0}:{1} {2}:{3}", authIpp.Address.ToString(), authIpp.Port.ToString(), address.Address.ToString(), address.Port.ToString()));
                    if ((extend != null) && (extend.Count > 0))
                    {
                        config.DeliveryDeclareURL = config.DeliveryDeclareURL.Replace(string.Format("{0}:{1}", address.Address.ToString(), address.Port.ToString()), string.Format("{0}:{1}", extend[0].Address.ToString(), extend[0].Port.ToString()));
                    }
                }
            }
            catch
            {
                // Any failure here, from the file or from a null authIpp, is rethrown as this
                // exception.
                throw new Exception("read TradeConfig False!");
            }
            return config;
        }

        private class Config : ITradeConfig
        {
            public string DeliveryDeclareURL { get; set; }
        }
    }

    internal static class AddressExtendConfig
    {
        private const string FILE_NAME = "AddressExtend";
        /// <summary>
        /// Maps "authIP:authPort targetIP:targetPort" to its alternates in file order. Callers
        /// build the same key from IPAddress.ToString(), so keys hold numeric addresses.
        /// </summary>
        private static Dictionary<string, List<IPEndPoint>> dic = new Dictionary<string, List<IPEndPoint>>();
        private static bool isLoad = false;

        /// <summary>
        /// Returns the stored list itself rather than a copy, or null for an unknown key.
        /// </summary>
        public static List<IPEndPoint> GetExtendAddress(string key)
        {
            if (dic.ContainsKey(key))
            {
                return dic[key];
            }
            return null;
        }

        public static void Load()
        {
            // The directory is the program's folder (UserConfig.HOME).
            string path = UserConfig.HOME + "AddressExtend";
            if (File.Exists(path))
            {
                using (ConfigLineReader reader = new ConfigLineReader(path))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Each line reads "authHost:authPort
                        // targetHost:targetPort=altHost:altPort"; any text after a second '=' is
                        // ignored.
                        string[] sides = line.Split(new string[] { "=" }, StringSplitOptions.None);
                        try
                        {
                            if (sides.Length < 2)
                            {
                                continue;
                            }
                            string key = sides[0];
                            string alternate = sides[1];
                            // A key without a space, or a side without a colon, throws on indexing
                            // or int.Parse, and the catch skips only that line.
                            string[] authParts = key.Split(new char[] { ' ' })[0].Split(new string[] { ":" }, StringSplitOptions.None);
                            string[] targetParts = key.Split(new char[] { ' ' })[1].Split(new string[] { ":" }, StringSplitOptions.None);
                            string[] altParts = alternate.Split(new string[] { ":" }, StringSplitOptions.None);
                            IPAddress parsed;
                            IPAddress[] hostAddresses;
                            string authHost = authParts[0];
                            try
                            {
                                // Host names resolve to their first address so keys match the
                                // numeric form callers use. A failed lookup leaves the name in
                                // place, so that entry is stored under a key no caller builds.
                                if (!IPAddress.TryParse(authHost, out parsed))
                                {
                                    hostAddresses = Dns.GetHostAddresses(authHost);
                                    if ((hostAddresses != null) && (hostAddresses.Length > 0))
                                    {
                                        authHost = hostAddresses[0].ToString();
                                    }
                                }
                            }
                            catch
                            {
                            }
                            int authPort = int.Parse(authParts[1]);
                            string targetHost = targetParts[0];
                            try
                            {
                                if (!IPAddress.TryParse(targetHost, out parsed))
                                {
                                    hostAddresses = Dns.GetHostAddresses(targetHost);
                                    if ((hostAddresses != null) && (hostAddresses.Length > 0))
                                    {
                                        targetHost = hostAddresses[0].ToString();
                                    }
                                }
                            }
                            catch
                            {
                            }
                            int targetPort = int.Parse(targetParts[1]);
                            string altHost = altParts[0];
                            try
                            {
                                if (!IPAddress.TryParse(altHost, out parsed))
                                {
                                    hostAddresses = Dns.GetHostAddresses(altHost);
                                    if ((hostAddresses != null) && (hostAddresses.Length > 0))
                                    {
                                        altHost = hostAddresses[0].ToString();
                                    }
                                }
                            }
                            catch
                            {
                            }
                            int altPort = int.Parse(altParts[1]);
                            string mapKey = string.Format("{0}:{1} {2}:{3}", authHost, authPort, targetHost, targetPort);
                            // An unresolved alternate host fails IPAddress.Parse here, and the
                            // line is dropped.
                            IPEndPoint altEndPoint = new IPEndPoint(IPAddress.Parse(altHost), altPort);
                            // Repeated keys append, so GetExtendAddress returns every alternate
                            // and callers take the first one listed. The map is never cleared, so
                            // a second Load appends the file's entries again.
                            if (!dic.ContainsKey(mapKey))
                            {
                                dic[mapKey] = new List<IPEndPoint>();
                            }
                            dic[mapKey].Add(altEndPoint);
                        }
                        catch
                        {
                        }
                    }
                }
                isLoad = true;
            }
        }

        public static bool IsLoad
        {
            get
            {
                return isLoad;
            }
        }
    }

    public static class ToolsMethod
    {
        /// <summary>
        /// Returns true only if the Connected event fires within timeout milliseconds; a timeout of
        /// zero or below means 5000. The handler closes the client and signals the wait. After the
        /// wait the client is closed if still open, and any exception gives false.
        /// </summary>
        public static bool Telnet(IPAddress ip, int port, int timeout)
        {
            bool isConnected = false;
            System.Threading.ManualResetEvent wait = new System.Threading.ManualResetEvent(false);
            try
            {
                JALRITIA.Net.Client client = new JALRITIA.Net.Client()
                {
                    AutoConnect = true
                };
                client.Connected += new EventHandler<JALRITIA.DataEventArgs<string>>((ss, ee) =>
                {
                    (ss as JALRITIA.Net.Client).Close();
                    isConnected = true;
                    wait.Set();
                });
                client.Connect(ip, port);
                if (timeout <= 0)
                {
                    timeout = 5000;
                }
                wait.WaitOne(timeout);
                if (!client.Closed)
                {
                    client.Close();
                }
            }
            catch (Exception)
            {
            }
            return isConnected;
        }

        public static IPEndPoint GetAddressFromUrl(string url)
        {
            IPEndPoint result = null;
            try
            {
                string[] arr = url.Replace("http://", "").Split('/')[0].Split(':');
                result = new IPEndPoint(IPAddress.Parse(arr[0]), int.Parse(arr[1]));
            }
            catch { }
            return result;
        }
    }
}
