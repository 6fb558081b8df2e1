using System;
using JALRITIA.Utils;



namespace JALRITIA.DORVITEC.Manage.Data
{
    /// <summary>
    /// Money is stored as a long with two implied decimals, a factor of 100. For example, 12.34 is
    /// stored as 1234.
    /// </summary>
    public static class MoneyTransfer
    {
        
        /// <summary>
        /// 转换比例
        /// </summary>
        public const long CONVERSION_FACTOR = 100;

        /// <summary>
        /// 金额精度
        /// </summary>
        public const int DECIMAL_NUM = 2;

        /// <summary>
        /// 价格、金额，从低精度显示值到高精度存储值
        /// </summary>
        /// <param name="display">金额（2位精度）</param>
        /// <returns></returns>
        public static long DisplayToStorage(double display)
        {
            // Rounds half away from zero. The extra 0.0000001 absorbs binary error, so 12.345
            // gives 1235 and -12.345 gives -1235. Zero stays 0, because the cast truncates
            // -0.5000001 toward zero.
            display = display * 100;
            return (long)((Math.Abs(display) + 0.5000001) * (display > 0 ? 1 : -1));
        }


        /// <summary>
        /// 从存储精度到显示精度
        /// </summary>
        /// <param name="storage"></param>
        /// <returns></returns>
        public static double StorageToDisplay(long storage)
        {
            // No rounding is applied here: 1234 gives 12.34.
            return ((1.0 * storage) / 100);
        }


        /// <summary>
        /// 价格、金额，从低精度显示值到高精度存储值
        /// </summary>
        /// <param name="display">金额（2位精度）</param>
        /// <returns></returns>
        public static long DisplayToStorage(string display)
        {
            // double.Parse follows the current culture. It throws FormatException on bad text and
            // ArgumentNullException on null.
            return DisplayToStorage(double.Parse(display));
        }


        /// <summary>
        /// 用于显示，从高精度存储值到低精度显示值,"c2"显示格式作为金额（2位精度）
        /// </summary>
        /// <param name="storage"></param>
        /// <returns></returns>
        public static string StorageToDisplayAsMoneyString(long storage)
        {
            // "c" uses the current culture's currency symbol and grouping. MoneyDisplayToDouble
            // strips only "¥" and ",", so it can read this text back only under a culture that
            // uses those characters.
            return String.Format("{0:c" + DECIMAL_NUM + "}", StorageToDisplay(storage));
        }


        public static String StorgeToDisplayAsMoneyChinese(long storage)
        {
            return Utils.MoneyToChinese.Format(StorageToDisplay(storage));
        }

        /// <summary>
        /// Only "¥" and "," are removed. Any other symbol or separator makes double.Parse throw,
        /// and a null argument throws NullReferenceException.
        /// </summary>
        public static double MoneyDisplayToDouble(String Display)
        {
            String tempDisplay = Display.Replace("¥", "");
            tempDisplay = tempDisplay.Replace(",", "");
            return double.Parse(tempDisplay);
        }

        public static long MoneyDisplayToStorage(String Display)
        {
            return MoneyTransfer.DisplayToStorage(MoneyTransfer.MoneyDisplayToDouble(Display));
        }

        /// <summary>
        /// 用于显示，从高精度存储值到低精度显示值,"n2"显示格式作为金额（2位精度）
        /// 把结算价格转换为显示格式
        /// 如：200323004 转换成 2,003,230.04
        /// </summary>
        /// <param name="storage"></param>
        /// <returns>显示格式</returns>
        public static String StorageToAccountDisplay(this long storage)
        {
            // The value is rounded to two places and then grouped, so 200323004 becomes 2003230.04
            // and then "2,003,230.04".
            double tempa = Math.Round((1.0 * storage) / 100, 2);
            return String.Format("{0:N" + DECIMAL_NUM + "}", tempa);
        }

        /// <summary>
        /// 把描述转换为指定的精度转换
        /// 如：200323004 指定精读1为2,003,230.0
        /// </summary>
        /// <param name="storage"></param>
        /// <param name="decimalNum"></param>
        /// <returns></returns>
        public static String StorageToAccountDisplay(long storage, int? decimalNum)
        {
            // A null decimalNum falls back to 2. With decimalNum 1, 200323004 gives "2,003,230.0".
            // Math.Round throws ArgumentOutOfRangeException when the digit count is outside 0–15.
            double tempa = Math.Round((1.0 * storage) / 100, decimalNum.HasValue ? decimalNum.Value : DECIMAL_NUM);
            return String.Format("{0:N" + (decimalNum.HasValue ? decimalNum.Value : DECIMAL_NUM) + "}", tempa);
        }

        /// <summary>
        /// 把描述转换为存储格式
        /// </summary>
        /// <param name="display"></param>
        /// <returns></returns>
        public static long AccountDisplayToStorage(String display)
        {
            // Only commas are removed, so text that still carries a currency symbol fails to
            // parse.
            string _dispaly = display.Replace(",", "");
            return DisplayToStorage(_dispaly);
        }


        /// <summary>
        /// 把存储价格转换为显示格式
        /// 如：200323004 转换成 2,003,230.04
        /// </summary>
        /// <param name="storage"></param>
        /// <returns>显示格式</returns>
        public static String StorageToAccountDisplay(decimal storage)
        {   

            // Decimal avoids binary error, but the default midpoint rounding is to even. For
            // example, 100.5m / 100 = 1.005 shows as "1.00".
            decimal tempa = Math.Round(storage / 100, DECIMAL_NUM);
            return String.Format("{0:N" + DECIMAL_NUM + "}", tempa);
        }


        /// <summary>
        /// 显示精度可配置的
        /// </summary>
        /// <param name="display"></param>
        /// <param name="multiple">10的倍数</param>
        /// <param name="decimalNum">2或者4</param>
        /// <returns></returns>
        public static long DisplayToStorage(double display, long multiple, int decimalNum)
        {
            //如果multiple不为10的倍数，处理过程中使用100和2表示
            if (multiple % 10 != 0)
            {
                // When multiple is not a multiple of 10, the factor falls back to 100. Zero passes
                // this check because 0 % 10 == 0.
                multiple = CONVERSION_FACTOR;
                decimalNum = DECIMAL_NUM;
            }
            // For example, display 1.2345 with multiple 10000 gives 12345 after the same half-away
            // rounding.
            display = display * multiple;
            return (long)((Math.Abs(display) + 0.5000001) * (display > 0 ? 1 : -1));
        }


        /// <summary>
        /// 显示精度可配置的
        /// </summary>
        /// <param name="display"></param>
        /// <param name="multiple">10的倍数</param>
        /// <param name="decimalNum">2或者4</param>
        /// <returns></returns>
        public static double StorageToDisplay(long storage, long multiple, int decimalNum)
        {
            //如果multiple不为10的倍数，处理过程中使用100和2表示
            if (multiple % 10 != 0)
            {
                multiple = CONVERSION_FACTOR;
                decimalNum = DECIMAL_NUM;
            }

            // A multiple of 0 passes the check above, and the division then yields infinity or
            // NaN.
            return ((1.0 * storage) / multiple);
        }


        /// <summary>
        /// 显示精度可配置的
        /// </summary>
        /// <param name="display"></param>
        /// <param name="multiple">10的倍数</param>
        /// <param name="decimalNum">2或者4</param>
        /// <returns></returns>
        public static long DisplayToStorage(string display, long multiple, int decimalNum)
        {
            return DisplayToStorage(double.Parse(display), multiple, decimalNum);
        }


        /// <summary>
        /// 显示精度可配置,为金额显示服务
        /// </summary>
        /// <param name="storage"></param>
        /// <returns></returns>
        public static string StorageToDisplayAsMoneyString(long storage, long multiple, int decimalNum)
        {
            // Here decimalNum sets only the currency digits. The value itself is not rounded
            // before formatting.
            return String.Format("{0:c" + decimalNum + "}", StorageToDisplay(storage, multiple, decimalNum));
        }

        /// <summary>
        /// 显示精度可配置
        /// </summary>
        /// <param name="storage"></param>
        /// <returns></returns>
        public static String StorgeToDisplayAsMoneyChinese(long storage, long multiple, int decimalNum)
        {
            return Utils.MoneyToChinese.Format(StorageToDisplay(storage, multiple, decimalNum));
        }


        /// <summary>
        /// 显示精度可配置
        /// </summary>
        /// <param name="Display"></param>
        /// <param name="multiple"></param>
        /// <param name="decimalNum"></param>
        /// <returns></returns>
        public static long MoneyDisplayToStorage(String Display, long multiple, int decimalNum)
        {
            return DisplayToStorage(MoneyDisplayToDouble(Display), multiple, decimalNum);
        }




        /// <summary>
        /// 显示精度可配置，结算编辑用
        /// 用于显示，从高精度存储值到低精度显示值,"n2"显示格式作为金额（2位精度）
        /// 把结算价格转换为显示格式
        /// 如：200323004 转换成 2,003,230.04
        /// </summary>
        /// <param name="storage"></param>
        /// <returns>显示格式</returns>
        public static String StorageToAccountDisplay(this long storage, long multiple, int decimalNum)
        {
            //如果multiple不为10的倍数，处理过程中使用100表示
            if (multiple % 10 != 0)
            {
                // Only multiple falls back to 100. decimalNum is kept as given and still controls
                // both rounding and format digits. For example, 12345 with multiple 10000 and
                // decimalNum 4 gives "1.2345".
                multiple = CONVERSION_FACTOR;
            }

            double tempa = Math.Round((1.0 * storage) / multiple, decimalNum);
            return String.Format("{0:N" + decimalNum + "}", tempa);
        }

        /// <summary>
        /// 把描述转换为存储格式
        /// </summary>
        /// <param name="display"></param>
        /// <returns></returns>
        public static long AccountDisplayToStorage(String display, long multiple, int decimalNum)
        {
            // Only commas are removed before parsing.
            string _dispaly = display.Replace(",", "");
            return DisplayToStorage(_dispaly, multiple, decimalNum);
        }

    }
}
