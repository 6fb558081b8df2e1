/*
 * Turns log.ini under LoggerManager.HOME into Appender objects. Init reads each key through
 * PropertiesLoader. rootLogger and logger.* values are split by GetLogger into a level and an
 * appender name, while appender.<name>.<property> keys go through GetAppender and SetP, which
 * build or update one Appender per name in a shared dictionary. Afterwards the root entry fills
 * the ref argument, and the namespace appenders are returned with their namespaces and starting
 * file counters.
 */
using System;
using System.IO;
using System.Collections.Generic;

using JALRITIA.Utils;

namespace JALRITIA.Logs
{
    class LoggerConfiguration
    {
        private const string ROOT_LOGGER = "rootLogger";
        private const string LOGGER = "logger";
        private const string APPENDER = "appender";

        private class Data
        {
            public string Namespace { get; set; }
            public Level Level { get; set; }
            public String OutKey { get; set; }
        }

        /// <summary>
        /// Splits "LEVEL[, appenderName]" at the first comma and upper-cases the level before
        /// Enum.Parse: "info, file" gives INFO with OutKey "file", while "debug" or "debug," gives
        /// OutKey null.
        /// </summary>
        private static Data GetLogger(string value)
        {
            int idx = value.IndexOf(',');
            string lvStr = idx == -1 ? value.Trim() : value.Substring(0, idx).Trim();
            object level = Enum.Parse(typeof(Level), lvStr.ToUpper());
            if (level == null)
                return null;
            string key = idx == -1 || idx == value.Length - 1 ? null : value.Substring(idx + 1).Trim();
            return new Data() { Level = (Level)level, OutKey = key };
        }

        /// <summary>
        /// For "appender.file.type", removing "appender." and splitting at the last dot gives name
        /// "file" and property "type"; "a.b.type" gives name "a.b". Keys with no dot or a trailing
        /// dot are ignored.
        /// </summary>
        private static void GetAppender(Dictionary<string, Appender> appenders, string key, string value)
        {
            key = key.Replace("appender.", "");
            int idx = key.LastIndexOf('.');
            if (idx == -1 || idx == key.Length - 1)
                return;
            string apdKey = key.Substring(0, idx).Trim();
            string p = key.Substring(idx + 1).Trim().ToLower();
            Appender apd;
            bool e = appenders.TryGetValue(apdKey, out apd);
            // An existing appender is changed in place, and the entry is added only the first
            // time, so later properties for the same name update that instance whatever their
            // order.
            apd = SetP(apd, p, value);
            if (!e)
                appenders.Add(apdKey, apd);
        }

        private static Appender SetP(Appender appender, string p, string value)
        {
            switch (p)
            {

                case "type": // 类型
                    string[] v1 = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // Unlike the level, the type name is not upper-cased, so it must match the
                    // enum spelling exactly; the value reads "Type[, value][, max]".
                    object apd = Enum.Parse(typeof(AppenderType), v1[0].Trim());
                    if (apd == null)
                        return null;
                    if (appender == null)
                        appender = new Appender();
                    appender.Type = (AppenderType)apd;
                    switch (appender.Type)
                    {
                        case AppenderType.Console:
                            break;

                        case AppenderType.Daily:
                            // "Daily, yyyyMMdd, 30" gives that date pattern and keeps 30 files;
                            // without these items the pattern is yyyy-MM-dd and the count is 365,
                            // which is also used for a non-numeric or non-positive count.
                            if (v1.Length < 2)
                                appender.TypeValue = "yyyy-MM-dd";
                            else
                                appender.TypeValue = v1[1].Trim();
                            // Switch sections share one scope, so the Size section below assigns
                            // this same variable.
                            int max;
                            if (v1.Length < 3)
                                max = 365;
                            else if (!int.TryParse(v1[2].TrimEnd(), out max) || max <= 0)
                                max = 365;

                            appender.Max = max;
                            break;

                        case AppenderType.Size:
                            long size = 0;
                            string value2;
                            if (v1.Length < 2)
                                value2 = "100M";
                            else
                                value2 = v1[1].Trim();

                            // The suffix must be an uppercase K, M or G: "10M" yields 10 * 1024 *
                            // 1024 = 10485760 bytes, while "10m", "10" or an unparsable number
                            // leave size at 0.
                            if (value2.EndsWith("K"))
                            {
                                value2 = value2.TrimEnd('K');
                                if (long.TryParse(value2, out size))
                                    size *= 1024;
                            }
                            else if (value2.EndsWith("M"))
                            {
                                value2 = value2.TrimEnd('M');
                                if (long.TryParse(value2, out size))
                                    size *= 1024 * 1024;
                            }
                            else if (value2.EndsWith("G"))
                            {
                                value2 = value2.TrimEnd('G');
                                if (long.TryParse(value2, out size))
                                    size *= 1024 * 1024 * 1024;
                            }
                            // A size of 0 or less becomes 2147483647 bytes.
                            if (size <= 0)
                                size = Int32.MaxValue; // 2G
                            appender.TypeValue = size;
                            if (v1.Length < 3)
                                max = 32767;
                            else if (!int.TryParse(v1[2].TrimEnd(), out max) || max <= 0)
                                max = 32767;
                            appender.Max = max;
                            break;
                    }
                    break;
                case "format":
                    // 格式
                    AppendFormater format = new AppendFormater() { LevelEnabled = true, TypeNameEnabled = true, MethodEnabled = true, LineEnabled = true };
                    string[] v2 = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string v3 in v2)
                    {
                        string v4 = v3.Trim();
                        if ("level".Equals(v4))
                        {
                            format.LevelEnabled = true;
                        }
                        else if (v4.StartsWith("{") && v4.EndsWith("}"))
                        {
                            format.TimeFormater = v4.Substring(1, v4.Length - 2);
                        }
                        else if (v4.StartsWith("%f"))
                        {
                            format.FileEnabled = true;
                            if (v4.Equals("%f:s")) format.SimpleFileName = true;
                        }
                        else if (v4.StartsWith("%t"))
                        {
                            format.TypeNameEnabled = true;
                            if (v4.Equals("%t:s")) format.SimpleTypeName = true;
                        }
                        else if (v4.Equals("%m"))
                        {
                            format.MethodEnabled = true;
                        }
                        else if (v4.Equals("%l"))
                        {
                            format.LineEnabled = true;
                        }
                    }
                    if (appender == null)
                        appender = new Appender();
                    appender.Format = format;
                    break;

                case "filename":
                    // 文件名
                    FileInfo file = new FileInfo(value);
                    if (!file.Exists)
                    {
                        file = new FileInfo(Path.Combine(LoggerManager.HOME, "logs", value));
                        DirectoryInfo dir = file.Directory;
                        if (!dir.Exists)
                            dir.Create();
                    }
                    if (appender == null)
                        appender = new Appender();
                    appender.FileName = file.FullName;
                    break;

                default:
                    break;

            }
            return appender;
        }

        /// <summary>
        /// When log.ini is absent or has no rootLogger, rootAppender keeps the value the caller
        /// passed in.
        /// </summary>
        public static Appender[] Init(ref Appender rootAppender)
        {
            Data root = null;
            List<Data> loggers = new List<Data>();
            Dictionary<string, Appender> appenders = new Dictionary<string, Appender>();

            if (!File.Exists(LoggerManager.HOME + "log.ini"))
                return new Appender[0];
            PropertiesLoader loader = new PropertiesLoader();
            loader.Load(LoggerManager.HOME + "log.ini");
            // The handler always returns true, so every entry is read; namespace loggers without
            // an appender name are dropped.
            loader.ForEach((PropertiesLoader l, string key, string value) =>
            {
                if (ROOT_LOGGER.Equals(key))
                { // 根Logger,空前Logger
                    root = GetLogger(value);
                }
                else if (key.StartsWith(LOGGER))
                { // 命名空间Logger
                    Data logger = GetLogger(value);
                    if (logger != null && logger.OutKey != null)
                    {
                        logger.Namespace = key.Replace("logger.", "").Trim();
                        loggers.Add(logger);
                    }
                }
                else if (key.StartsWith(APPENDER))
                { // 输出Appender
                    GetAppender(appenders, key, value);
                }
                return true;
            });

            Appender apd;

            if (root != null)
            {
                // A rootLogger with no appender name, or an unknown one, gets a console appender
                // with a default format.
                if (root.OutKey == null || !appenders.TryGetValue(root.OutKey, out apd))
                    apd = new Appender()
                    {
                        Type = AppenderType.Console,
                        Level = root.Level,
                        Format = new AppendFormater()
                        {
                            LevelEnabled = true,
                            MethodEnabled = true,
                            TimeFormater = "yyyy-MM-dd HH:mm:ss",
                            TypeNameEnabled = true,
                            LineEnabled = true
                        }
                    };
                // If this appender is also named by a namespace logger, the loop below overwrites
                // this level.
                apd.Level = root.Level;
                rootAppender = apd;
            }

            Appender apd2;
            List<string> ns;
            Dictionary<Appender, List<string>> rns = new Dictionary<Appender, List<string>>();
            foreach (Data logger in loggers)
            {
                // Several loggers may share one appender: each adds its namespace, but the single
                // Level is set by the last one processed. Loggers naming an undefined appender are
                // ignored.
                if (appenders.TryGetValue(logger.OutKey, out apd2))
                {
                    apd2.Level = logger.Level;
                    if (!rns.TryGetValue(apd2, out ns))
                        rns.Add(apd2, ns = new List<string>());
                    ns.Add(logger.Namespace);
                }
            }
            foreach (KeyValuePair<Appender, List<string>> pair in rns)
            {
                pair.Key.Namespaces = pair.Value.ToArray();
                switch (pair.Key.Type)
                {
                    case AppenderType.Daily:
                        // Daily stores how many files GetNowFiles_Daily finds, and Size stores the
                        // next index from GetNextIndex_Size.
                        pair.Key.Now = Appender.GetNowFiles_Daily(pair.Key.FileName).Length;
                        break;
                    case AppenderType.Size:
                        pair.Key.Now = Appender.GetNextIndex_Size(pair.Key.FileName);
                        break;
                }
            }
            // Appenders no namespace logger names are not returned.
            Appender[] rts = new Appender[rns.Count];
            rns.Keys.CopyTo(rts, 0);
            return rts;
        }
    }
}
