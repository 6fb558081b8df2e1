using System;
using System.Text;

namespace JALRITIA.Utils
{
    /// <summary>
    /// 常用转换工具
    /// </summary>
    public static class ToolUtils
    {
        /// <summary>
        /// 1970-01-01 00:00:00 UTC 的 C# Ticks
        /// </summary>
        private const long JAVA_EPOCH_TICKS = 621355968000000000L;

        private static readonly string[] SIZE_UNITS = { "", "K", "M", "G", "T", "P" };

        private static readonly string[] TIME_UNITS = { "毫秒", "秒", "分", "小时", "天" };

        private static readonly long[] TIME_TICKS = { TimeSpan.TicksPerMillisecond, TimeSpan.TicksPerSecond, TimeSpan.TicksPerMinute, TimeSpan.TicksPerHour, TimeSpan.TicksPerDay };

        /// <summary>
        /// 本地时间的 C# Ticks 转为 Java 毫秒（UTC 1970 起）
        /// </summary>
        public static long CShapTicksToJavaMillisecond(long ticks)
        {
            return (new DateTime(ticks, DateTimeKind.Local).ToUniversalTime().Ticks - JAVA_EPOCH_TICKS) / TimeSpan.TicksPerMillisecond;
        }

        /// <summary>
        /// Java 毫秒（UTC 1970 起）转为本地时间的 C# Ticks
        /// </summary>
        public static long JavaMillisecondToCShapTicks(long millisecond)
        {
            return new DateTime(millisecond * TimeSpan.TicksPerMillisecond + JAVA_EPOCH_TICKS, DateTimeKind.Utc).ToLocalTime().Ticks;
        }

        /// <summary>
        /// 字节数格式化为 1.5K、2.25MB 等
        /// </summary>
        /// <param name="size">字节数</param>
        /// <param name="byteUnit">单位后是否加 B</param>
        /// <param name="decimals">小数位数</param>
        public static string FormatByteSize(long size, bool byteUnit = true, int decimals = 2)
        {
            double value = size;
            int unit = 0;
            while (Math.Abs(value) >= 1024 && unit < SIZE_UNITS.Length - 1)
            {
                value /= 1024;
                unit++;
            }
            return (unit == 0 ? size.ToString() : value.ToString("F" + decimals)) + SIZE_UNITS[unit] + (byteUnit ? "B" : "");
        }

        /// <summary>
        /// Ticks 格式化为时间长度，如 3分20秒
        /// </summary>
        /// <param name="ticks">时间长度</param>
        /// <param name="maxUnit">最大单位：0毫秒 1秒 2分 3小时 4天</param>
        /// <param name="count">最多显示几个单位</param>
        public static string FormatTime(long ticks, int maxUnit, int count)
        {
            if (ticks < 0)
                ticks = 0;
            maxUnit = Math.Max(0, Math.Min(maxUnit, TIME_UNITS.Length - 1));
            int unit = maxUnit;
            while (unit > 0 && ticks < TIME_TICKS[unit])
                unit--;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < count && unit >= 0; i++, unit--)
            {
                long n = ticks / TIME_TICKS[unit];
                ticks -= n * TIME_TICKS[unit];
                sb.Append(n).Append(TIME_UNITS[unit]);
            }
            return sb.ToString();
        }
    }
}
