using JALRITIA.Utils;
using System;

namespace JALRITIA.DORVITEC.Trade.Quotation
{
    /// <summary>
    /// 金额转换
    /// 规则：金额在数据库统一以分为单位
    /// 
    /// 显示格式化(保留2位小数，n格式)：{0:n2}
    /// </summary>
    public static class MoneyTransfer
    {
        /// <summary>
        /// 每多少分等于1圆
        /// </summary>
        public const long CONVERSION_FACTOR = 100;

        /// <summary>
        /// 价格的格式化方式
        /// </summary>
        public const string NFORMAT = "{0:n2}";//2位小数

        /// <summary>
        /// 显示值转储存值
        /// </summary>
        /// <param name="display"></param>
        /// <returns></returns>
        private static long DisplayToStorage(double display)
        {
            // Values are rounded half away from zero to whole cents; example: 12.345 becomes
            // 1234.5 and then 1235, and -0.015 becomes -2.
            display *= CONVERSION_FACTOR;
            // The extra 0.0000001 offsets binary error in values such as 1.005.
            return (long)((Math.Abs(display) + 0.5000001) * (display > 0d ? 1 : -1));
        }

        /// <summary>
        /// 储存值转显示值
        /// </summary>
        /// <param name="storage"></param>
        /// <returns></returns>
        private static double StorageToDisplay(long storage)
        {
            return (1.0 * storage) / CONVERSION_FACTOR;
        }


        /// <summary>
        /// 显示值转储存值[string]
        /// </summary>
        /// <param name="display"></param>
        /// <returns></returns>
        public static long DisplayToStorage(string display)
        {
            // Parses with the current culture; bad text throws FormatException.
            return DisplayToStorage(double.Parse(display));
        }

        /// <summary>
        /// 储存值转化为显示值(货币模式)
        /// 0.12
        /// </summary>
        /// <param name="storage"></param>
        /// <returns></returns>
        public static string StorageToDisplayAsMoneyString(long storage)
        {
            return string.Format(NFORMAT, StorageToDisplay(storage));
        }

        /// <summary>
        /// 储存值转化为中文大写余额
        /// 
        /// </summary>
        /// <param name="storage"></param>
        /// <returns></returns>
        public static string StorgeToDisplayAsMoneyChinese(long storage)
        {
            return MoneyToChinese.Format(StorageToDisplay(storage));
        }

        /// <summary>
        /// 格式化价格(6位合约种类最长为9位如:CJZNc1)
        /// </summary>
        /// <returns></returns>
        public static string AsPrice(long storage, int priceDecimalPlaces)
        {
            // Example: storage 123456 with 3 places gives "1,234.560", because the value is always
            // divided by 100 before formatting.
            return string.Format("{0:n" + priceDecimalPlaces + "}", StorageToDisplay(storage));
        }
    }
}
