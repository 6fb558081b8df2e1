/*
 * Turns an integer result code into display text: codes outside ±99999 come back as plain digits,
 * codes for which global::JALRITIA.Resources.IsInvalid is true are looked up in this assembly's
 * resources, and all others go to that class's GetResultCode.
 */
using System;

namespace JALRITIA.DORVITEC
{
    public static class Resources
    {
        #region Constants
        private const string RESULT_NEGATIVE_CODE_FORMAT = "Exception_{0}";
        private const string RESULT_POSITIVE_CODE_FORMAT = "Exception{0}";
        private const string RESULT = "{0}[{1}]";
        #endregion

        public const int MAX_CODE = 99999;
        public const int MIN_CODE = -99999;

        public static bool IsInvalid(int code)
        {
            return code > MAX_CODE || code < MIN_CODE;
        }

        public static string GetResultCode(int code)
        {
            if (IsInvalid(code)) return code.ToString();
            if (global::JALRITIA.Resources.IsInvalid(code))
            {
                string resourceKey;
                // The sign becomes an underscore, so -42 gives key "Exception_42" and 42 gives
                // "Exception42"; negating is safe because code is at least -99999 here.
                if (code < 0) resourceKey = string.Format(RESULT_NEGATIVE_CODE_FORMAT, -code);
                else resourceKey = string.Format(RESULT_POSITIVE_CODE_FORMAT, code);
                return GetResource(resourceKey, code);
            }
            return global::JALRITIA.Resources.GetResultCode(code);
        }

        public static string GetResource(string key, int code)
        {
            // The resource text is followed by the code in brackets, e.g. "text[42]".
            return string.Format(RESULT, Properties.Resources.ResourceManager.GetString(key), code);
        }
    }
}
