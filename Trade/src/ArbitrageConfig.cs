/*
 * Loads three string settings (IpPort, CheckInfo, ShowInfo) from a properties file in
 * UserConfig.HOME into the shared ConfigData object. The static constructor runs Load on first use
 * of the class, so reading ConfigData already triggers it.
 */
namespace JALRITIA.DORVITEC.Trade
{
    using JALRITIA.DORVITEC.Trade.Data;
    using JALRITIA.Utils;
    using System;
    using System.IO;
    using System.Windows.Forms;

    public static class ArbitrageConfig
    {
        private const string FILE_NAME = "DORVITEC.ArbitrageConfig.properties";

        public static Config ConfigData;

        public static void Load()
        {
            if (!IsLoad)
            {
                // Each attempt starts a fresh Config. isLoad is set only when the file exists, so
                // a missing file leaves IsLoad false and a later call tries again.
                ConfigData = new Config();
                try
                {
                    string fileName = UserConfig.HOME + "DORVITEC.ArbitrageConfig.properties";
                    if (File.Exists(fileName))
                    {
                        ConfigurationLoader.LoadConfig(fileName, p =>
                        {
                            ConfigData.IpPort = p["IpPort"];
                            ConfigData.CheckInfo = p["CheckInfo"];
                            ConfigData.ShowInfo = p["ShowInfo"];
                        });
                        isLoad = true;
                    }
                }
                catch
                {
                    // Any read or parse failure becomes this single exception. If it is raised
                    // during the static constructor, callers see it wrapped in a
                    // TypeInitializationException.
                    throw new Exception("Load Config Error!DORVITEC.ArbitrageConfig.properties");
                }
            }
        }

        private const string IP_PORT = "IpPort";
        private const string CHECK_INFO = "CheckInfo";
        private const string SHOW_INFO = "ShowInfo";

        private static bool isLoad;

        public static bool IsLoad => isLoad;

        static ArbitrageConfig()
        {
            Load();
        }

        public class Config
        {
            public string IpPort { get; set; }

            public string CheckInfo { get; set; }

            public string ShowInfo { get; set; }
        }
    }
}
