using System;

namespace JALRITIA.DORVITEC.Manage.Data
{
    /// <summary>
    /// 手续费的控制显示
    /// </summary>
    public static class FeeTransfer
    {
        /// <summary>
        /// 转换比例
        /// </summary>
        public const long CONVERSION_FACTOR_RATE = 10000;
        /// <summary>
        /// Both factors are 10000, so the rate and unit-price branches currently yield the same
        /// number. Changing one constant is what makes IsRate matter.
        /// </summary>
        public const long CONVERSION_FACTOR_MONEY = 10000;

        /// <summary>
        /// Fees carry four decimals. This value is always passed with the 10000 factor, which
        /// passes the multiple-of-10 check, so no fallback to 2 happens.
        /// </summary>
        public const int DECIMAL_NUM = 4;

        /// <summary>
        /// 手续费精度为4位小数
        /// </summary>
        /// <param name="display"></param>
        /// <returns></returns>
        public static Int64 DisplayToFee(bool IsRate,double display)
        {
            // Both branches give the same result: 0.0015 gives 15, and 2.5 gives 25000.
            if (IsRate)
            {
                //比例
                return RateTransfer.DisplayToRate(display, FeeTransfer.CONVERSION_FACTOR_RATE, FeeTransfer.DECIMAL_NUM);

            }
            else
            {
                //单价
                return RateTransfer.DisplayToRate(display, FeeTransfer.CONVERSION_FACTOR_MONEY, FeeTransfer.DECIMAL_NUM);
            }
        }


        /// <summary>
        /// 手续费精度为4位小数
        /// </summary>
        /// <param name="display"></param>
        /// <returns></returns>
        public static Int64 DisplayToFee(bool IsRate, string display)
        {
            // The text goes straight to double.Parse without removing "%", so input containing "%"
            // throws.
            if (IsRate)
            {
                //比例
                return RateTransfer.DisplayToRate(display, FeeTransfer.CONVERSION_FACTOR_RATE, FeeTransfer.DECIMAL_NUM);

            }
            else
            {
                //单价
                return RateTransfer.DisplayToRate(display, FeeTransfer.CONVERSION_FACTOR_MONEY, FeeTransfer.DECIMAL_NUM);
            }
        }


        /// <summary>
        /// 手续费输入框中显示内容的转换
        /// </summary>
        /// <param name="Fee"></param>
        /// <returns></returns>
        public static double FeeToDisplay(bool IsRate, Int64 Fee)
        {
            // 25000 gives 2.5, rounded to four places.
            if (IsRate)
            {
                //比例
                return RateTransfer.RateToDisplay(Fee, FeeTransfer.CONVERSION_FACTOR_RATE, FeeTransfer.DECIMAL_NUM);

            }
            else
            {
                //单价
                return RateTransfer.RateToDisplay(Fee, FeeTransfer.CONVERSION_FACTOR_MONEY, FeeTransfer.DECIMAL_NUM);
            }
        }
    }
}
