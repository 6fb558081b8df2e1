using System;

namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 显示格式。Money and prices are stored with two implied decimals (1234 = 12.34); rates in
    /// hundredths of a percent. The texts carry no currency symbol or grouping, so double.Parse
    /// and FromMoney read them back.
    /// </summary>
    public static class StringUtils
    {
        public const long MONEY_FACTOR = 100;

        public static string AsMoney(this long value)
        {
            return StorageToDisplay(value).ToString("0.00");
        }

        public static string AsPrice(this long value, int decimalPlaces)
        {
            return StorageToDisplay(value).ToString("F" + Math.Max(0, decimalPlaces));
        }

        public static string AsPrice(this long? value, int decimalPlaces)
        {
            return value.HasValue ? AsPrice(value.Value, decimalPlaces) : string.Empty;
        }

        public static string AsString(this string value)
        {
            return value ?? string.Empty;
        }

        public static string AsTime(DateTime? value)
        {
            return value.HasValue ? value.Value.ToString("HH:mm:ss") : string.Empty;
        }

        public static string AsDateTime(DateTime? value)
        {
            return value.HasValue ? value.Value.ToString("yyyy-MM-dd HH:mm:ss") : string.Empty;
        }

        public static string DespositAsMoney(int value)
        {
            return AsMoney(value);
        }

        public static string DespositAsRate(int value)
        {
            return (value / 100.0).ToString() + "%";
        }

        public static string FeeAsMoney(int value)
        {
            return AsMoney(value);
        }

        public static string FeeAsRate(int value)
        {
            return (value / 100.0).ToString() + "%";
        }

        /// <summary>
        /// Reads a text written by AsMoney back into storage units; an empty text is 0.
        /// </summary>
        public static long FromMoney(this string text)
        {
            return string.IsNullOrEmpty(text) ? 0 : DisplayToStorage(double.Parse(text));
        }

        /// <summary>
        /// Rounds half away from zero, like the manage side's MoneyTransfer.
        /// </summary>
        public static long DisplayToStorage(this double display)
        {
            display = display * MONEY_FACTOR;
            return (long)((Math.Abs(display) + 0.5000001) * (display > 0 ? 1 : -1));
        }

        public static double StorageToDisplay(this long storage)
        {
            return (1.0 * storage) / MONEY_FACTOR;
        }
    }
}
