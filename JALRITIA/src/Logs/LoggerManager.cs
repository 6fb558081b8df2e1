using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace JALRITIA.Logs
{
    /// <summary>
    /// 日志管理：按 HOME 下的 log.ini 配置输出
    /// </summary>
    public static class LoggerManager
    {
        /// <summary>
        /// 程序目录，以目录分隔符结尾
        /// </summary>
        public static readonly string HOME;

        private static Appender rootAppender;
        private static Appender[] appenders;
        private static readonly Dictionary<Type, Logger> loggers = new Dictionary<Type, Logger>();
        private static readonly Dictionary<string, Mutex> mutexes = new Dictionary<string, Mutex>();

        static LoggerManager()
        {
            string home = AppDomain.CurrentDomain.BaseDirectory;
            HOME = home.EndsWith(Path.DirectorySeparatorChar.ToString()) ? home : home + Path.DirectorySeparatorChar;
            rootAppender = new Appender()
            {
                Type = AppenderType.Console,
                Level = Level.INFO,
                Format = new AppendFormater() { LevelEnabled = true, TypeNameEnabled = true, MethodEnabled = true, TimeFormater = "yyyy-MM-dd HH:mm:ss" }
            };
            try
            {
                appenders = LoggerConfiguration.Init(ref rootAppender);
            }
            catch (Exception e)
            {
                appenders = new Appender[0];
                Console.Error.WriteLine("log.ini: " + e.Message);
            }
        }

        /// <summary>
        /// 多个进程写同一日志文件时用命名互斥量同步
        /// </summary>
        public static bool MutexEnabled { get; set; }

        internal static Mutex GetMutex(string fileName)
        {
            if (!MutexEnabled)
                return null;
            lock (mutexes)
            {
                Mutex mutex;
                if (!mutexes.TryGetValue(fileName, out mutex))
                    mutexes.Add(fileName, mutex = new Mutex(false, "JALRITIA.Logs." + JALRITIA.Utils.MD5.Code32(fileName.ToLower())));
                return mutex;
            }
        }

        public static Logger GetLogger(Type type)
        {
            lock (loggers)
            {
                Logger logger;
                if (!loggers.TryGetValue(type, out logger))
                {
                    List<Appender> list = new List<Appender>();
                    string name = type.FullName ?? type.Name;
                    foreach (Appender apd in appenders)
                    {
                        foreach (string ns in apd.Namespaces ?? new string[0])
                        {
                            if (name == ns || name.StartsWith(ns + ".") || name.StartsWith(ns + "+"))
                            {
                                list.Add(apd);
                                break;
                            }
                        }
                    }
                    if (rootAppender != null && !list.Contains(rootAppender))
                        list.Add(rootAppender);
                    loggers.Add(type, logger = new AppenderLogger(type, list.ToArray()));
                }
                return logger;
            }
        }

        /// <summary>
        /// 写到一组 Appender 的 Logger
        /// </summary>
        private class AppenderLogger : Logger
        {
            private static readonly AppendFormater DEFAULT_FORMAT = new AppendFormater() { LevelEnabled = true, TypeNameEnabled = true, TimeFormater = "yyyy-MM-dd HH:mm:ss" };
            private readonly Type type;
            private readonly Appender[] appenders;

            public AppenderLogger(Type type, Appender[] appenders)
            {
                this.type = type;
                this.appenders = appenders;
            }

            private void Log(Level level, string text, Exception e)
            {
                DateTime now = DateTime.Now;
                StackFrame frame = null;
                foreach (Appender apd in appenders)
                {
                    if (!apd.IsEnabled(level))
                        continue;
                    if (frame == null)
                        frame = CallerFrame();
                    try
                    {
                        apd.Write((apd.Format ?? DEFAULT_FORMAT).Format(now, level, type, frame, text, e));
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine(ex.Message);
                    }
                }
            }

            /// <summary>
            /// 调用者的帧：跳过本类的方法
            /// </summary>
            private static StackFrame CallerFrame()
            {
                StackFrame[] frames = new StackTrace(1, true).GetFrames();
                if (frames == null)
                    return null;
                foreach (StackFrame f in frames)
                {
                    if (f.GetMethod() != null && f.GetMethod().DeclaringType != typeof(AppenderLogger))
                        return f;
                }
                return null;
            }

            private void LogFormat(Level level, string format, object[] paramerters)
            {
                Log(level, paramerters == null || paramerters.Length == 0 ? format : string.Format(format, paramerters), null);
            }

            public void Debug(string format, params object[] paramerters) { LogFormat(Level.DEBUG, format, paramerters); }

            public void Debug(string text) { Log(Level.DEBUG, text, null); }

            public void Info(string format, params object[] paramerters) { LogFormat(Level.INFO, format, paramerters); }

            public void Info(string text) { Log(Level.INFO, text, null); }

            public void Warn(string format, params object[] paramerters) { LogFormat(Level.WARN, format, paramerters); }

            public void Warn(string text) { Log(Level.WARN, text, null); }

            public void Warn(string text, Exception e) { Log(Level.WARN, text, e); }

            public void Error(string format, params object[] paramerters) { LogFormat(Level.ERROR, format, paramerters); }

            public void Error(string text) { Log(Level.ERROR, text, null); }

            public void Error(string text, Exception e) { Log(Level.ERROR, text, e); }
        }
    }
}
