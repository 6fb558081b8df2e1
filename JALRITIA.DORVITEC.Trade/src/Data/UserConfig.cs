using System;
using System.Net;
using System.Threading;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 提供进行交易客户端应用程序的共享配置。
    /// </summary>
    public class UserConfig
    {

        protected Logger logger;

        public static readonly string HOME = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;

        /// <summary>
        /// 鉴权 IP。
        /// </summary>
        public IPAddress AuthIP { get; internal set; }

        /// <summary>
        /// 鉴权端口。
        /// </summary>
        public int AuthPort { get; internal set; }

        public IPAddress IP { get; internal set; }

        public int Port { get; internal set; }

        public string RoutingAddress { get; internal set; }

        public string Ticket { get; internal set; }

        public long OperatorId { get; internal set; }

        public string UserId { get; internal set; }

        public string Password { get; internal set; }

        public string ClientVersion { get; internal set; }

        /// <summary>
        /// 初始化一个 UserConfig 的新实例。
        /// </summary>
        public UserConfig()
        {
            this.logger = LoggerManager.GetLogger(GetType());
            // Follows the current UI culture and falls back to en_US when it gives no language.
            Language = Language.From(Thread.CurrentThread.CurrentUICulture, Language.en_US);
        }

        /// <summary>
        /// 表示客户端语言变化的事件。
        /// </summary>
        public event EventHandler<LanguageArgs> LanguageChanged;

        private Language language;

        /// <summary>
        /// 获取或设置客户端用户使用语言。
        /// </summary>
        public Language Language
        {
            get { return language; }
            set
            {
                // The args are built before the field changes, so they carry both the old and the
                // new language. The first call comes from the constructor, where the old value is
                // still null.
                LanguageArgs e = new LanguageArgs(language, value);
                language = value;
                // The override hook runs before the external event, and the event is raised with a
                // null sender. It is raised even if the same language is set again.
                OnLanguageChanged(e);
                if (LanguageChanged != null) LanguageChanged(null, e);
            }
        }

        protected virtual void OnLanguageChanged(LanguageArgs e) { }

        /// <summary>
        /// Only the logged-in operator maps to UserId; any other operator id comes back as its
        /// decimal text, e.g. 1234 gives "1234".
        /// </summary>
        public string GetUserId(long operatorId)
        {
            if (operatorId != OperatorId)
            {
                return operatorId.ToString();
            }
            return UserId;
        }

        public string GetUserId(long? operatorId)
        {
            // A missing operator id gives null rather than an empty string.
            if (operatorId == null)
            {
                return null;
            }
            return GetUserId(operatorId.Value);
        }
    }
}
