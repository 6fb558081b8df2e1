using System;
using System.IO;
using System.Threading;

namespace JALRITIA.Logs
{
    /// <summary>
    /// 日志输出：控制台，按天分割的文件（FileName.日期），或按大小分割的文件（FileName.序号）
    /// </summary>
    public class Appender
    {
        private readonly object locker = new object();
        private string dailyFile;

        public AppenderType Type { get; set; }
        /// <summary>
        /// Daily：日期格式（string）；Size：文件最大字节数（long）
        /// </summary>
        public object TypeValue { get; set; }
        /// <summary>
        /// Daily：保留天数；Size：保留文件数
        /// </summary>
        public int Max { get; set; }
        public AppendFormater Format { get; set; }
        public string FileName { get; set; }
        public Level Level { get; set; }
        public string[] Namespaces { get; set; }
        /// <summary>
        /// Daily：现有文件数；Size：下一个序号
        /// </summary>
        public int Now { get; set; }

        /// <summary>
        /// 按天分割时已有的文件，按名称（即日期）排序
        /// </summary>
        public static Array GetNowFiles_Daily(string file)
        {
            FileInfo fi = new FileInfo(file);
            if (!fi.Directory.Exists)
                return new string[0];
            string[] files = Directory.GetFiles(fi.DirectoryName, fi.Name + ".*");
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }

        /// <summary>
        /// 按大小分割时下一个序号：已有最大序号加一
        /// </summary>
        public static int GetNextIndex_Size(string file)
        {
            FileInfo fi = new FileInfo(file);
            int next = 1;
            if (!fi.Directory.Exists)
                return next;
            foreach (string f in Directory.GetFiles(fi.DirectoryName, fi.Name + ".*"))
            {
                int n;
                if (int.TryParse(Path.GetExtension(f).TrimStart('.'), out n) && n >= next)
                    next = n + 1;
            }
            return next;
        }

        public bool IsEnabled(Level level)
        {
            return level >= Level;
        }

        public void Write(string line)
        {
            if (Type == AppenderType.Console || FileName == null)
            {
                Console.WriteLine(line);
                return;
            }
            lock (locker)
            {
                Mutex mutex = LoggerManager.GetMutex(FileName);
                if (mutex != null)
                    mutex.WaitOne();
                try
                {
                    File.AppendAllText(Type == AppenderType.Daily ? GetDailyFile() : GetSizeFile(), line + Environment.NewLine);
                }
                finally
                {
                    if (mutex != null)
                        mutex.ReleaseMutex();
                }
            }
        }

        private string GetDailyFile()
        {
            string file = FileName + "." + DateTime.Now.ToString(TypeValue as string ?? "yyyy-MM-dd");
            if (file != dailyFile)
            {
                dailyFile = file;
                if (!File.Exists(file))
                {
                    File.AppendAllText(file, "");
                    Array files = GetNowFiles_Daily(FileName);
                    // 只保留 Max 天
                    for (int i = 0; i < files.Length - Max; i++)
                        File.Delete((string)files.GetValue(i));
                }
            }
            return file;
        }

        private string GetSizeFile()
        {
            FileInfo fi = new FileInfo(FileName);
            if (fi.Exists && fi.Length >= Convert.ToInt64(TypeValue ?? Int32.MaxValue))
            {
                if (Now < 1)
                    Now = GetNextIndex_Size(FileName);
                fi.MoveTo(FileName + "." + Now);
                // 只保留 Max 个分割文件
                string old = FileName + "." + (Now - Max);
                if (File.Exists(old))
                    File.Delete(old);
                Now++;
            }
            return FileName;
        }
    }
}
