using System;

namespace JALRITIA.DORVITEC.Manage.Data
{
    /// <summary>
    /// Rates are stored as a long scaled by 100 by default, so 0.45 is stored as 45. FeeTransfer
    /// and DespositTransfer pass 10000 through the configurable overloads.
    /// </summary>
    public static class RateTransfer
    {
        /// <summary>
        /// 转换比例
        /// </summary>
        public const long CONVERSION_FACTOR_RATE = 100;

        public const int DECIMAL_NUM = 2;
        /// <summary>
        /// 价格、金额，从低精度显示值到高精度存储值
        /// </summary>
        /// <param name="display">金额（2位精度）</param>
        /// <returns></returns>
        public static long DisplayToRate(double display)
        {
            // Uses the same half-away rounding as MoneyTransfer: 0.455 gives 46.
            display = display * 100;
            return (long)((Math.Abs(display) + 0.5000001) * (display > 0 ? 1 : -1));
        }


        /// <summary>
        /// 从存储精度到显示精度
        /// </summary>
        /// <param name="storage"></param>
        /// <returns></returns>
        public static double RateToDisplay(long rate)
        {
            // The result is rounded to two places after dividing: 45 gives 0.45.
            return Math.Round(((1.0 * rate) / 100), RateTransfer.DECIMAL_NUM);
        }


        /// <summary>
        /// 价格、金额，从低精度显示值到高精度存储值
        /// </summary>
        /// <param name="display">金额（2位精度）</param>
        /// <returns></returns>
        public static long DisplayToRate(string display)
        {
            return DisplayToRate(double.Parse(display));
        }

        /// <summary>
        /// 用于显示，从高精度存储值到低精度显示值,"p2"显示比例显示
        /// 显示格式为:0.45
        /// </summary>
        /// <param name="storage"></param>
        /// <returns></returns>
        public static String RateToDisplayAsString(long storage)
        {
            // "%" is appended to the plain value without multiplying by 100, so 45 shows as
            // "0.45%". The "0.00" format follows the culture's decimal separator.
            return ((Double)RateToDisplay(storage)).ToString("0.00") + "%";
        }


        /// <summary>
        /// 把比率的字符串描述转换为存储格式
        /// </summary>
        /// <param name="display"></param>
        /// <returns></returns>
        public static long DisplayAsStringToRate(String display)
        {
            // Removes every "%" so RateToDisplayAsString output parses back: "0.45%" gives 45.
            display = display.Replace("%", "");

            return DisplayToRate(display);
        }


        /// <summary>
        /// 显示精度可配置的
        /// </summary>
        /// <param name="display"></param>
        /// <param name="multiple">10的倍数</param>
        /// <param name="decimalNum">2或者4</param>
        /// <returns></returns>
        public static long DisplayToRate(double display, long multiple, int decimalNum)
        {
            //如果multiple不为10的倍数，处理过程中使用100和2表示
            if (multiple % 10 != 0)
            {
                // When multiple is not a multiple of 10, both multiple and decimalNum fall back to
                // 100 and 2.
                multiple = CONVERSION_FACTOR_RATE;
                decimalNum = DECIMAL_NUM;
            }

            // For example, 0.0015 with multiple 10000 gives 15.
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
        public static double RateToDisplay(long rate, long multiple, int decimalNum)
        {
            //如果multiple不为10的倍数，处理过程中使用100和2表示
            if (multiple % 10 != 0)
            {
                multiple = CONVERSION_FACTOR_RATE;
                decimalNum = DECIMAL_NUM;
            }

            // decimalNum must be in 0–15, or Math.Round throws.
            return Math.Round(((1.0 * rate) / multiple), decimalNum);
        }


        /// <summary>
        /// 显示精度可配置的
        /// </summary>
        /// <param name="display"></param>
        /// <param name="multiple">10的倍数</param>
        /// <param name="decimalNum">2或者4</param>
        /// <returns></returns>
        public static long DisplayToRate(string display, long multiple, int decimalNum)
        {
            return DisplayToRate(double.Parse(display), multiple, decimalNum);
        }

        /// <summary>
        /// 用于显示，从高精度存储值到低精度显示值,"p2"显示比例显示
        /// 显示格式为:0.45
        /// </summary>
        /// <param name="storage"></param>
        /// <returns></returns>
        public static String RateToDisplayAsString(this long storage, long multiple, int decimalNum)
        {
            // Builds a "0.000…" pattern with decimalNum zeros, so 4 gives "0.0000". For example,
            // 15 with multiple 10000 then prints "0.0015%".
            String tempStr = "0.";
            for (int i = 0; i < decimalNum;i++ )
            {
                tempStr += "0";
            }

            // A decimalNum of 0 or less leaves no digits after the point, so the pattern becomes
            // "0".
            if (decimalNum < 1)
            {
                tempStr = "0";
            }

            tempStr = RateToDisplay(storage, multiple, decimalNum).ToString(tempStr) + "%";
            return tempStr;
        }





        /// <summary>
        /// 输入比率值的转换
        /// 将字符串描述转换为内部价格描述
        /// </summary>
        /// <param name="display"></param>
        /// <returns></returns>
        public static long DisplayAsStringToRate(String display, long multiple, int decimalNum)
        {
            // Removes "%" before parsing. Any other non-numeric text still makes double.Parse
            // throw.
            display = display.Replace("%", "");
            return DisplayToRate(display, multiple, decimalNum);

        }

    }
}
