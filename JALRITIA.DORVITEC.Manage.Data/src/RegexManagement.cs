using System.Text.RegularExpressions;

namespace JALRITIA.DORVITEC.Manage.Data
{
    public class RegexManagement
    {
        #region IsHtml
        /// <summary>
        /// 判断是否为html
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool IsHtml(string s)
        {
            // Besides tags, any single "<", ">", "/" or "\" matches, so plain text such as "a/b"
            // or a Windows path returns true. Null input throws ArgumentNullException.
            string regex = @"<(S*?)[^>]*>.*?|<.*? />|<|>|\\|/";
            return Regex.IsMatch(s, regex);
        }
        #endregion


        /// <summary>
        /// 验证电话和手机
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsPhone(string input)
        {
            // Every form must match the whole string: eleven digits in a row, or a number such
            // as "010-12345678-123".
            string regex = @"(^(\d{11})$|^((\d{7,8})|(\d{4}|\d{3})-(\d{7,8})|(\d{4}|\d{3})-(\d{7,8})-(\d{4}|\d{3}|\d{2}|\d{1})|(\d{7,8})-(\d{4}|\d{3}|\d{2}|\d{1}))$)";
            return Regex.IsMatch(input, regex);
        }
        /// <summary>
        /// 验证手机
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsMobilePhone(string input)
        {
            // Exactly eleven digits starting with 1, for example "13800000000"; no spaces or "+86"
            // prefix.
            string regex = @"^1\d{10}$";
            return Regex.IsMatch(input, regex);
        }
    }
}
