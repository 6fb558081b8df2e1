/*
 * Stores, per user, the latest report day marked as read in HOME + data/{userId}/ReportReadLog, as
 * one "day=timestamp" line.
 */
namespace JALRITIA.DORVITEC.Trade
{
    using JALRITIA.DORVITEC.Trade.Data;
    using JALRITIA.Utils;
    using System;
    using System.IO;
    using System.Text;

    public static class ReportReadLog
    {
        private const string FILE_NAME = @"data/{0}/ReportReadLog";

        public static bool CheckRead(string userId, string openDay)
        {
            bool read = false;
            string path = UserConfig.HOME + string.Format("data/{0}/ReportReadLog", userId);
            if (File.Exists(path) && !string.IsNullOrEmpty(openDay))
            {
                string text = File.ReadAllText(path, Encoding.UTF8);
                if (!string.IsNullOrEmpty(text))
                {
                    string[] parts = text.Split(new char[] { '=' });
                    // The report counts as read when the queried day sorts at or before the stored
                    // one by string comparison. Fixed-width digit strings therefore work like
                    // numbers, so a stored 0105 covers a query of 0103. An empty openDay or a
                    // malformed file gives false.
                    if ((parts.Length == 2) && (openDay.CompareTo(parts[0]) <= 0))
                    {
                        read = true;
                    }
                }
            }
            return read;
        }

        public static void UpdateRead(string userId, string openDay)
        {
            string path = UserConfig.HOME + string.Format("data/{0}/ReportReadLog", userId);
            FileInfo info = new FileInfo(path);
            if (!info.Directory.Exists)
            {
                info.Directory.Create();
            }
            if (!info.Exists)
            {
                info.Create().Close();
            }
            // The whole file is overwritten, so only the last day written is kept; the timestamp
            // uses local time.
            string contents = string.Format("{0}={1}", openDay, DateTime.Now.ToString("yyyyMMdd HH:mm:ss"));
            File.WriteAllText(path, contents, Encoding.UTF8);
        }
    }
}
