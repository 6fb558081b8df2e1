using System;

namespace JALRITIA.DORVITEC.Manage.Data
{
    /// <summary>
    /// 保证金的转移
    /// </summary>
    public static class DespositTransfer
    {
        /// <summary>
        /// 转换比例
        /// </summary>
        public const long CONVERSION_FACTOR_RATE = 10000;
        /// <summary>
        /// Both factors are 10000, so the IsRate branches currently give the same stored value.
        /// </summary>
        public const long CONVERSION_FACTOR_MONEY = 10000;

        /// <summary>
        /// Deposits carry four decimals. 10000 is a multiple of 10, so RateTransfer keeps these
        /// settings and does not fall back.
        /// </summary>
        public const int DECIMAL_NUM = 4;

        /// <summary>
        /// 保证金精度为4位小数
        /// </summary>
        /// <param name="display"></param>
        /// <returns></returns>
        public static Int64 DisplayToDeposit(bool IsRate, double display)
        {
            // For example, 0.1 gives 1000 and 12.5 gives 125000.
            if (IsRate)
            {
                //比例
                return RateTransfer.DisplayToRate(display, DespositTransfer.CONVERSION_FACTOR_RATE, DespositTransfer.DECIMAL_NUM);

            }
            else
            {
                //单价
                return RateTransfer.DisplayToRate(display, DespositTransfer.CONVERSION_FACTOR_MONEY, DespositTransfer.DECIMAL_NUM);
            }
        }


        /// <summary>
        /// 保证金精度为4位小数
        /// </summary>
        /// <param name="display"></param>
        /// <returns></returns>
        public static Int64 DisplayToDeposit(bool IsRate, string display)
        {
            // The text is parsed with double.Parse, and "%" is not stripped here.
            if (IsRate)
            {
                //比例
                return RateTransfer.DisplayToRate(display, DespositTransfer.CONVERSION_FACTOR_RATE,DespositTransfer.DECIMAL_NUM);

            }
            else
            {
                //单价
                return RateTransfer.DisplayToRate(display, DespositTransfer.CONVERSION_FACTOR_MONEY, DespositTransfer.DECIMAL_NUM);
            }
        }


        /// <summary>
        /// 保证金输入框中显示内容的转换
        /// </summary>
        /// <param name="Deposit"></param>
        /// <returns></returns>
        public static double DepositToDisplay(bool IsRate, Int64 Deposit)
        {
            // 125000 gives 12.5, rounded to four places.
            if (IsRate)
            {
                //比例
                return RateTransfer.RateToDisplay(Deposit, DespositTransfer.CONVERSION_FACTOR_RATE, DespositTransfer.DECIMAL_NUM);

            }
            else
            {
                //单价
                return RateTransfer.RateToDisplay(Deposit, DespositTransfer.CONVERSION_FACTOR_MONEY, DespositTransfer.DECIMAL_NUM);
            }
        }



    }
}
