/*
 * Keeps the per-user option files and the system configuration. UserSettings and UserPerset each
 * read one boolean from a properties file in the current user's folder, found through
 * RuntimeValues.Configuration.GetUserDir and RuntimeValues.UserId. Each defaults that value to
 * true and writes it back on save. Configuration holds values from the Management file in the home
 * folder, including path templates completed per language or user. ConfigurationLoader builds it
 * once, in its static constructor, the first time RuntimeValues.Configuration is read.
 */
namespace JALRITIA.DORVITEC.Manage.Runtime
{
    using System;
    using JALRITIA.Utils;
    using System.IO;

    public class UserSettings
    {
        /// <summary>
        /// 用户别目录下, 启用属性的信息保存在哪个文件名中
        /// </summary>
        public const string FILE_PATH = "{0}/settings";

        public const string RISKPOINT = "RISKPOINT";

        public bool RiskPoint{ get; internal set; }

        /// <summary>
        /// RiskPoint is true unless the file says otherwise. A missing file is created and written
        /// with RISKPOINT=True. If reading or bool.Parse fails, the exception is swallowed and
        /// RiskPoint keeps the last value set.
        /// </summary>
        public void Load()
        {
            RiskPoint = true;
            Properities props = new Properities();
            // GetUserDir gets an empty language, so a {1} in the template becomes empty and only
            // the user id fills it.
            string file = string.Format(FILE_PATH, RuntimeValues.Configuration.GetUserDir(RuntimeValues.UserId, ""));
            if (File.Exists(file))
            {
                try {
                    props.ReLoad(file);
                    foreach (var key in props)
                    {
                        switch (key.Key)
                        {
                            case RISKPOINT:RiskPoint = bool.Parse(props[RISKPOINT]); 
                                break;
                        }
                    }
                 }
                catch (Exception ) { }
            }
            else
            {
                File.Create(file).Close();
                props[RISKPOINT] = RiskPoint.ToString();
                props.Write(file);
            }
        }

        /// <summary>
        /// Writes a new property set holding only RISKPOINT and updates RiskPoint only after the
        /// write, so a failed write leaves the old value.
        /// </summary>
        public void SaveRiskPoint( bool value)
        {
            Properities props = new Properities();
            string file = string.Format(FILE_PATH, RuntimeValues.Configuration.GetUserDir(RuntimeValues.UserId, ""));
            if (!File.Exists(file))
            {
                File.Create(file).Close();
            }
            props[RISKPOINT] = value.ToString();
            props.Write(file);
            RiskPoint = value;
        }
    }

    
    /// <summary>
    /// 交易数据保存
    /// </summary>
    public class UserPerset
    {
        /// <summary>
        /// 用户别目录下, 启用属性的信息保存在哪个文件名中
        /// </summary>
        public const string FILE_PATH = "{0}/perset";

        private const string AUTO_SAVE = "AUTO_SAVE";

        public bool AutoSave { get; set; }

        /// <summary>
        /// AutoSave defaults to true. A missing file is not created, and an unreadable or
        /// unparsable value is swallowed, keeping true.
        /// </summary>
        public void Load()
        {
            Properities props = new Properities();
            AutoSave = true;
            string file = string.Format(FILE_PATH, RuntimeValues.Configuration.GetUserDir(RuntimeValues.UserId, ""));
            if (File.Exists(file))
            {
                try {
                    props.ReLoad(file);
                    AutoSave = bool.Parse(props[AUTO_SAVE]);
                 }
                catch (Exception ) { }
            }
        }

        /// <summary>
        /// Creates the file first when absent, then writes only AUTO_SAVE.
        /// </summary>
        public void Save()
        {
            Properities props = new Properities();
            props[AUTO_SAVE] = AutoSave.ToString();
            string file = string.Format(FILE_PATH, RuntimeValues.Configuration.GetUserDir(RuntimeValues.UserId, ""));
            if (!File.Exists(file))
            {
                File.Create(file).Close();
            }
            props.Write(file);
        }
    }

    /// <summary>
    /// 系统的配置数据
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// 服务配置自定义参数文件
        /// </summary>
        public const string ATTRIBUTE_FILE = "window";
        /// <summary>
        /// 用户收藏文件
        /// </summary>
        public const string FAVORITES = "favorites";

        /// <summary>
        /// 公告
        /// </summary>
        public const string BULLETIN = "Bulletin";

        public string ConnectionId { get; internal set; }
        public string ConnectionKey { get; internal set; }

        /// <summary>
        /// service, menus and userDir are format templates already prefixed with the home folder;
        /// the Get methods fill {0}, and {1} for userDir, on each call.
        /// </summary>
        internal String service { get; set; }
        internal String menus { get; set; }
        /// <summary>
        /// 用户目录, 相对系统家目录, 以//结尾
        /// </summary>
        internal String userDir { get; set; }

        public String GetService(String language)
        {
            return String.Format(service, language);
        }

        public String GetMenus(String language)
        {
            return string.Format(menus, language);
        }

        /// <summary>
        /// Example: if USER_DIR is "users/{0}/", GetUserDir("u01", "") gives Home + "users/u01/",
        /// to which UserSettings then appends "/settings".
        /// </summary>
        public String GetUserDir(String userId, String language)
        {
            return String.Format(userDir, userId, language);
        }

        /// <summary>
        /// 客户端版本
        /// </summary>
        public string Version { get; internal set; }
        /// <summary>
        /// 客户端类型,由“Management”修改,如移动端,置Null或不更改则为PC端。
        /// </summary>
        public string ClientType { get; internal set; }

        /// <summary>
        /// 由于Management的按钮不好使，改用xml菜单，所以所有的按钮都会显示，不与权限关联。
        /// 所以资金转出通过这个字段控制
        /// </summary>
        public bool CanCheckFundOut { get; internal set; }

        public string CheckFundOutMenuIDs { get; internal set; }

        /// <summary>
        /// 会员开户消息同样通过菜单控制
        /// </summary>
        public bool CanCheckMemberEdit { get; internal set; }

        public string CheckMemberEditMenuIDs { get; internal set; }
    }

    static class ConfigurationLoader
    {
        public const string MANAGE_FILE_PATH = "Management";

        private const string CONNECTION_ID = "CONNECTION_ID";
        private const string CONNECTION_KE = "CONNECTION_KE";

        private const string SERVICE = "SERVICE";

        private const string MENUS = "MENUS";

        private const string USER_DIR = "USER_DIR";

        private const string VERSION = "VERSION";

        private const string CLIENTTYPE = "CLIENTTYPE";

        private const string MENUIDS_CHECKFUNDOUT = "MENUIDS_CHECKFUNDOUT";

        private const string MENUIDS_CHECKMEMBEREDIT = "MENUIDS_CHECKMEMBEREDIT";

        public static Configuration Configuration{ get; private set;}

        //隐式调用
        static ConfigurationLoader()
        {
            // Home comes from RuntimeValues, whose static constructor sets it as its first step.
            // The two Can flags start false, and only LoadMenus in RuntimeValues sets them, from
            // the menu ids listed under the MENUIDS keys.
            Properities prop = new Properities();
            prop.ReLoad(RuntimeValues.Home + MANAGE_FILE_PATH);
            Configuration config = new Configuration();
            config.ConnectionId = prop[CONNECTION_ID];
            config.ConnectionKey = prop[CONNECTION_KE];
            config.service = RuntimeValues.Home + prop[SERVICE];
            config.menus = RuntimeValues.Home + prop[MENUS];
            config.userDir = RuntimeValues.Home + prop[USER_DIR];
            config.Version = prop[VERSION];
            config.ClientType = prop[CLIENTTYPE];
            config.CanCheckFundOut = false;
            config.CheckFundOutMenuIDs = prop[MENUIDS_CHECKFUNDOUT];
            config.CanCheckMemberEdit = false;
            config.CheckMemberEditMenuIDs = prop[MENUIDS_CHECKMEMBEREDIT];
            Configuration = config;
        }
    }
}
