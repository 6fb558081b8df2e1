/*
 * Holds process-wide state: the home folder, the current language, login details, and
 * configuration loaded from files. Assigning Language is what loads configuration: the setter
 * reloads menus, management settings, connection and quotation addresses and today's bulletins,
 * then raises LanguageChanged. The static constructor does this once at startup from the UI
 * culture. SetUserInfo stores the login and loads per-user files, while the connection address it
 * stores takes effect on the next Language assignment.
 */
namespace JALRITIA.DORVITEC.Manage.Runtime
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.IO;
    using System.Diagnostics;

    public class LanguageArgs : EventArgs
    {
        public Language Old { get; private set; }
        public Language New { get; private set; }
        public LanguageArgs(Language old, Language _new)
        {
            this.Old = old;
            this.New = _new;
        }

    }

    /// <summary>
    /// The private constructor limits instances to the three static fields, so languages can be
    /// compared by reference.
    /// </summary>
    public class Language
    {
        private Language() { }
        public string Locale { get; private set; }
        public string Display { get; private set; }

        public static readonly Language zh_CN = new Language { Locale = "zh-CN", Display = "简体中文" };
        public static readonly Language zh_TW = new Language { Locale = "zh-TW", Display = "繁體中文" };
        public static readonly Language en_US = new Language { Locale = "en-US", Display = "English(US)" };

        public System.Globalization.CultureInfo ToCultureInfo()
        {
            return new System.Globalization.CultureInfo(Locale);
        }

        public override string ToString()
        {
            return Display;
        }

        public static Language[] All
        {
            get
            {
                return new Language[] { zh_CN, zh_TW, en_US };
            }
        }

        /// <summary>
        /// Matches Locale exactly and case-sensitively; an unknown name such as "fr-FR" yields def.
        /// </summary>
        public static Language Parse(string name, Language def)
        {
            foreach (Language lag in All)
            {
                if (lag.Locale.Equals(name))
                {
                    return lag;
                }
            }
            return def;
        }

        /// <summary>
        /// Uses the IETF tag, so a zh-CN culture maps to zh_CN and any unsupported culture to def.
        /// </summary>
        public static Language From(System.Globalization.CultureInfo cultureInfo, Language def)
        {
            return Parse(cultureInfo.IetfLanguageTag, def);
        }
    }

    public static class RuntimeValues
    {
        private static Language language;
        public static string Home { get; private set; }
        public static DateTime ServerTime;
        public static event EventHandler<LanguageArgs> LanguageChanged;

        public static int QueryMaxNumble = 10000;

        public const string DATE_FORMAT_YYYYMMDD = "yyyyMMdd";
        /// <summary>
        /// C# runs the static field initializers below, such as connectionConfiguration, before
        /// this body, so the reload triggered by setting Language finds them created.
        /// </summary>
        static RuntimeValues()
        {
            // Home is the folder holding the running executable, always ending in a separator, and
            // every configuration path below is built from it.
            Home = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            // This assignment runs OnLanguageChanged, which reads Home and, through Configuration,
            // starts ConfigurationLoader, whose constructor also reads Home. That is why Home is
            // set first. Unsupported UI cultures fall back to en_US.
            Language = Language.From(System.Threading.Thread.CurrentThread.CurrentUICulture, Language.en_US);
            ServerTime = DateTime.Now;
        }

        public static Language Language
        {
            get
            {
                return language;
            }
            set
            {
                // args captures the old language before the field changes. The reload runs before
                // LanguageChanged handlers, so they see the new configuration. With no equality
                // check, assigning the current language reloads everything again; handlers receive
                // a null sender.
                LanguageArgs args = new LanguageArgs(language, value);
                language = value;
                OnLanguageChanged(args);
                
                if (LanguageChanged != null)
                {
                    LanguageChanged(null, args);
                }
            }
        }

        private static ConnectionConfiguration connectionConfiguration = new ConnectionConfiguration();

        private static QuotationConnectionConfiguration quotationConnection = new QuotationConnectionConfiguration();

        private static List<string> bulletins = new List<string>();

        private static void OnLanguageChanged(LanguageArgs e)
        {
            // The menu file is the fixed menu.menu in the home folder, the same for every
            // language; if it is missing, the previous Menus stay.
            String MenuFilePath = Home + "menu.menu";
            if (File.Exists(MenuFilePath))
            {
                LoadMenus(MenuFilePath);
            }
            LoadManagementConfig(e.New.Locale);
            // Before SetUserInfo both values are null and the login key formats as ":", so every
            // line naming a login address is skipped.
            connectionConfiguration.Reload(ConnectIP, ConnectPort);
            quotationConnection.Reload();

            // Today's file is named Bulletin_ plus the date as yyyyMMdd; if it is missing, the
            // earlier bulletin list is kept.
            string BulletinPath = Configuration.GetUserDir(UserId, "Bulletin") + "Bulletin_" + DateTime.Now.ToString("yyyyMMdd");

            if (File.Exists(BulletinPath))
            {
                bulletins = GetBulletins(BulletinPath);
            }
        }

        /**
	     * 系统配置
	     * */
        public static Configuration Configuration { get { return ConfigurationLoader.Configuration; } }

        public static string ProductName { get; private set; }
        public static string DefaultMarket { get; private set; }

        private static void LoadManagementConfig(string locale)
        {
            ManagementConfiguraion manageConfig = ManagementConfigurationLoader.Load(Home, locale);
            ProductName = manageConfig.ProductName;
            DefaultMarket = manageConfig.DefaultMarketId;
        }
        /**
         * 菜单配置
         * */
        public static Menus Menus { get; private set; }

        private static void LoadMenusConfiguration(string language)
        {
            Menus = MenuConfig.Load(Configuration.GetMenus(language), Menus);
        }
        private static void LoadMenus(string MenuFilePath)
        {
            Menus = MenuConfig.Load(MenuFilePath, Menus);
            // The flag only ever turns true here and later reloads do not reset it. It becomes
            // true when any loaded menu id appears in the comma-separated CheckFundOutMenuIDs,
            // compared as untrimmed strings: with "101,205", a menu with Id 205 matches.
            if (Menus != null && Menus.menus != null && !Configuration.CanCheckFundOut)
            {
                List<string> arr = new List<string>();
                arr.AddRange(Configuration.CheckFundOutMenuIDs.Split(','));
                foreach (var m in Menus.menus.Values)
                {
                    if (arr.Contains(m.Id.ToString()))
                    {
                        Configuration.CanCheckFundOut = true;
                        break;
                    }
                }
            }
            // The member-edit counter follows the same rule with MENUIDS_CHECKMEMBEREDIT.
            if (Menus != null && Menus.menus != null && !Configuration.CanCheckMemberEdit)
            {
                Configuration.CanCheckMemberEdit = Menus.menus.Values.Any(m => Configuration.CheckMemberEditMenuIDs.Split(',').Contains(m.Id.ToString()));
            }
        }

        /**
         * 连接服务器的用户信息.
         */
        public static string Ticket { get; private set; }

        /**
         * 当前登录用户激活的市场
         */
        public static string ActiveMarketId { get; set; }

        /**
        * 操作员的账户识别码
        */
        public static string OperatorId { get; private set; }

        /**
	     * 用户名
	     */
        public static string UserId { get; private set; }

        /**
         * 当前登录用户的密码
         */
        public static string Password { get; private set; }
        /// <summary>
        /// 登录成功后的IP地址
        /// </summary>
        public static string ConnectIP { get; private set; }
        /// <summary>
        /// 登录成功后服务端提供的连接端口
        /// </summary>
        public static string ConnectPort { get; private set; }

        public static void SetUserInfo(string ticket, string operatorId, string userId, string password, string connectIp, string connectPort)
        {
            Ticket = ticket;
            OperatorId = operatorId;
            UserId = userId;
            // UserId must be set before these two loads, since both build their file path from
            // RuntimeValues.UserId.
            LoadUserPerset();
            LoadUserSetting();
            Password = password;
            // Only stored here; connectionConfiguration uses them on its next Reload, which
            // OnLanguageChanged performs.
            ConnectIP = connectIp;
            ConnectPort = connectPort;
        }

        /**
         * 用户交易保存数据
         * */
        public static UserPerset UserPerset { get; private set; }

        private static void LoadUserPerset()
        {
            // Without a user there is no user folder to read, so UserPerset stays as it was.
            if (UserId == null)
            {
                return;
            }
            UserPerset = new UserPerset();
            UserPerset.Load();
        }

        /**
		 * 系统连接配置
		 * */
        public static Dictionary<string, ConnectionAddress> ConnectionAddresses
        {
            get
            {
                // Returns the live instance that Reload updates in place, so a caller's reference
                // sees later reloads.
                return connectionConfiguration;
            }
        }

        public static List<QuotationConnectionAddress> QuotationConnectionAddress
        {
            get
            {
                // Same live instance; Reload clears and refills it.
                return quotationConnection;
            }
        }

        /**
         * 公告数据
         */
        public static List<string> Bulletins { get { return bulletins; } }

        /// <summary>
        /// A line starting with '#' opens a new bulletin, and following non-empty lines are
        /// appended to it without a separator, with the leading '#' removed. Example: "#Notice A",
        /// "more", "#Notice B" gives "Notice Amore" and "Notice B". Lines before the first '#' line
        /// join the first bulletin. Returns null when the file is missing.
        /// </summary>
        private static List<string> GetBulletins(string BulletinPath)
        {
            List<string> bulletins = new List<string>();
            if (!File.Exists(BulletinPath))
            {
                return null;
            }
            using (StreamReader read = new StreamReader(BulletinPath))
            {
                string line = null;
                string msg = string.Empty;
                while ((line = read.ReadLine()) != null)
                {
                    if (string.IsNullOrEmpty(line))
                        continue;
                    if (!string.IsNullOrEmpty(msg) && !string.IsNullOrEmpty(line) && line.StartsWith("#"))
                    {
                        if (msg.StartsWith("#"))
                        {
                            msg = msg.Substring(1);
                        }
                        bulletins.Add(msg);
                        msg = string.Empty;
                    }
                    msg += line;
                }
                if (!string.IsNullOrEmpty(msg))
                {
                    if (msg.StartsWith("#"))
                    {
                        msg = msg.Substring(1);
                    }
                    bulletins.Add(msg);
                }
                read.Dispose();
            }
            return bulletins;
        }

        /**
         * 用户设置数据
         * */
        public static UserSettings UserSetting { get; private set; }

        private static void LoadUserSetting()
        {
            // Unlike LoadUserPerset, an empty UserId also skips loading.
            if (string.IsNullOrEmpty(UserId))
            {
                return;
            }
            UserSetting = new UserSettings();
            UserSetting.Load();
        }
    }
}
