/*
 * Stores per-user password-reminder settings as small text files marked hidden and system under a
 * per-user data folder. One file holds the chosen interval as an enum integer. The other holds the
 * ticks of the local midnight when a reminder was last written. NeedRemind reads both, getting the
 * interval through Load, which writes a PerWeek default on first use, and compares the last date
 * plus the interval with today's midnight.
 */
using System;
using System.Text;
using System.IO;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    public static class PasswordRemindData
    {
        /// <summary>
        /// FILE keeps the interval and LAST keeps the last reminder date. {0} is replaced by the
        /// user id.
        /// </summary>
        private const string FILE = "data/{0}/PassRemind";
        private const string LAST = "data/{0}/PassRemind0";

        internal static void Save(string userId, PasswordRemind remind)
        {
            FileInfo fi = new FileInfo(Data.UserConfig.HOME + string.Format(FILE, userId));
            if (!fi.Directory.Exists) { fi.Directory.Create(); }
            if (!fi.Exists) { fi.Create().Close(); fi.Attributes = FileAttributes.Hidden | FileAttributes.System; }

            // Attributes are set to Normal before writing and restored afterwards, because
            // File.WriteAllText can refuse to overwrite a hidden file.
            fi.Attributes = FileAttributes.Normal;
            File.WriteAllText(fi.FullName, ((int)remind).ToString(), Encoding.UTF8);
            fi.Attributes = FileAttributes.Hidden | FileAttributes.System;
        }
        internal static PasswordRemind Load(string userId)
        {
            FileInfo fi = new FileInfo(Data.UserConfig.HOME + string.Format(FILE, userId));
            if (!fi.Directory.Exists) { fi.Directory.Create(); }
            // A missing file is created and filled with PerWeek, so the read below finds a value.
            if (!fi.Exists) { fi.Create().Close(); Save(userId, PasswordRemind.PerWeek); }

            string text = File.ReadAllText(fi.FullName, Encoding.UTF8);
            // Unparsable text leaves remind at 0, and that value is cast to the enum unchecked.
            int remind; int.TryParse(text, out remind);
            return (PasswordRemind)remind;
        }

        /// <summary>
        /// 写入密码提示时间
        /// </summary>
        public static void WriteRemind(string userId)
        {
            DateTime current = DateTime.Now;
            // Cut to local midnight so that comparisons in NeedRemind count whole days.
            current = new DateTime(current.Year, current.Month, current.Day, 0, 0, 0);

            FileInfo fi = new FileInfo(Data.UserConfig.HOME + string.Format(LAST, userId));
            if (!fi.Directory.Exists) { fi.Directory.Create(); }
            if (!fi.Exists) { fi.Create().Close(); fi.Attributes = FileAttributes.Hidden | FileAttributes.System; }

            if (fi.Exists)
            {
                fi.Attributes = FileAttributes.Normal;
                File.WriteAllText(fi.FullName, current.Ticks.ToString());
                fi.Attributes = FileAttributes.Hidden | FileAttributes.System;
            }
        }

        /// <summary>
        /// 是否需要密码提示
        /// </summary>
        public static bool NeedRemind(string userId)
        {
            FileInfo fi = new FileInfo(Data.UserConfig.HOME + string.Format(LAST, userId));

            // A missing LAST file makes last equal to now rather than a midnight, so day-based
            // intervals start counting from today. Unparsable text leaves 0, which is
            // DateTime.MinValue, and that triggers a reminder for every interval.
            long ticks = 0;
            if (fi.Exists)
            {
                string text = File.ReadAllText(fi.FullName);
                long.TryParse(text, out ticks);
            }
            else { ticks = DateTime.Now.Ticks; }

            DateTime last = new DateTime(ticks);
            DateTime current = DateTime.Now; current = new DateTime(current.Year, current.Month, current.Day, 0, 0, 0);

            // Stays true for any stored value not matched below.
            bool remind = true;
            PasswordRemind type = Load(userId);
            switch (type)
            {
                case PasswordRemind.PerDay: remind = last.AddDays(1).CompareTo(current) <= 0; break;
                case PasswordRemind.TwoDay: remind = last.AddDays(2).CompareTo(current) <= 0; break;
                case PasswordRemind.ThreeDay: remind = last.AddDays(3).CompareTo(current) <= 0; break;
                case PasswordRemind.FourDay: remind = last.AddDays(4).CompareTo(current) <= 0; break;
                // Example: a last date at midnight of the 1st with PerWeek gives the 8th, so the
                // reminder is due once today's midnight reaches the 8th.
                case PasswordRemind.PerWeek: remind = last.AddDays(7).CompareTo(current) <= 0; break;
                case PasswordRemind.TwoWeek: remind = last.AddDays(14).CompareTo(current) <= 0; break;
                case PasswordRemind.ThreeWeek: remind = last.AddDays(21).CompareTo(current) <= 0; break;
                case PasswordRemind.PerMonth: remind = last.AddMonths(1).CompareTo(current) <= 0; break;
                case PasswordRemind.TwoMonth: remind = last.AddMonths(2).CompareTo(current) <= 0; break;
                case PasswordRemind.ThreeMonth: remind = last.AddMonths(3).CompareTo(current) <= 0; break;
                case PasswordRemind.FourMonth: remind = last.AddMonths(4).CompareTo(current) <= 0; break;
                case PasswordRemind.FiveMonth: remind = last.AddMonths(5).CompareTo(current) <= 0; break;
                case PasswordRemind.HalfYear: remind = last.AddMonths(6).CompareTo(current) <= 0; break;
                case PasswordRemind.PerYear: remind = last.AddYears(1).CompareTo(current) <= 0; break;
            }
            return remind;
        }
    }
}
