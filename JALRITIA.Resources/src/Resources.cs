/*
 * Turns an integer result code into a localized message: it picks a resource key from the code's
 * range, then appends the code in brackets. Codes outside ±9999 come back as bare numbers.
 */
namespace JALRITIA
{
    public static class Resources
    {
        #region Constants

        private const string SystemException = "SystemException";
        private const string SystemError = "SystemError";
        private const string NetException = "NetException";

        private const string RESULT_NEGATIVE_CODE_FORMAT = "Exception_{0}";
        private const string RESULT_POSITIVE_CODE_FORMAT = "Exception{0}";

        private const string RESULT = "{0}[{1}]";

        public const int MAX_CODE = 9999;
        public const int MIN_CODE = -9999;

        #endregion Constants


        public static bool IsInvalid(int code)
        {
            // Both bounds are inclusive, so 9999 and -9999 still count as valid.
            return (code > MAX_CODE || code < MIN_CODE);
        }

        public static string GetResultCode(int code)
        {
            // Out-of-range codes skip the lookup, so 10000 returns "10000".
            if (Resources.IsInvalid(code))
            {
                return code.ToString();
            }

            // convert to correct resource key

            if ((code <= -1) && (code > -200))
            {
                return GetResource(SystemError, code);
            }
            else if ((code <= -200) && (code >= -1500))
            {
                // These three codes are taken out of the SystemException band, so -634 gives
                // NetException text followed by "[-634]".
                if (code == -634 || code == -635 || code == -636)
                {
                    return GetResource(NetException, code);
                }

                return GetResource(SystemException, code);
            }

            // The codes left here are 0, positive, or below -1500. Negatives drop their sign, so
            // -1600 uses key "Exception_1600" and 42 uses "Exception42".
            string resource;
            if (code < 0)
            {
                resource = string.Format(RESULT_NEGATIVE_CODE_FORMAT, -code);
            }
            else
            {
                resource = string.Format(RESULT_POSITIVE_CODE_FORMAT, code);
            }

            return GetResource(resource, code);
        }

        public static string GetResource(string key, int code)
        {
            return string.Format(RESULT, JALRITIA.Properties.Resources.ResourceManager.GetString(key), code);
        }
    }
}
