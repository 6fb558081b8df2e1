using System;
using System.IO;
using System.Text;

namespace JALRITIA.Utils
{
    /// <summary>
    /// MD5 摘要，小写十六进制
    /// </summary>
    public static class MD5
    {
        private static string ToHex(byte[] hash)
        {
            StringBuilder sb = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        /// <summary>
        /// 字符串（UTF-8）的32位摘要
        /// </summary>
        public static string Code32(string src)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return ToHex(md5.ComputeHash(Encoding.UTF8.GetBytes(src)));
        }

        /// <summary>
        /// 字符串的16位摘要（32位的第9到24位）
        /// </summary>
        public static string Code16(string src)
        {
            return Code32(src).Substring(8, 16);
        }

        /// <summary>
        /// 文件内容的32位摘要
        /// </summary>
        public static string FileCode32(string filePath)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return ToHex(md5.ComputeHash(fs));
        }
    }
}
