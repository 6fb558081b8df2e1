/*
 * Builds random strings of a given length from digits, lowercase letters, uppercase letters and
 * two-byte characters decoded through the GBK code page, and also random bytes. GetCode reads a
 * mask made by OR-ing the public type flags and sends the length to one private builder per
 * combination. Every builder and helper draws from one shared static CryptoRandom, which turns 32
 * bits from the system cryptographic generator into each sample.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace JALRITIA.DORVITEC.Manage
{
    public class RandomCode
    {
        /// <summary>
        /// Used only by GetChinese to turn two computed bytes into one character; if the runtime
        /// can't supply the GBK code page, this static initializer throws and no member of the
        /// class can be used.
        /// </summary>
        private static Encoding ENCODING = Encoding.GetEncoding("GBK");
        /// <summary>
        /// Draws from the system's cryptographic generator, so an issued code can't be foretold.
        /// All generators share this one instance.
        /// </summary>
        private static Random Random = new CryptoRandom();

        /// <summary>
        /// Random whose Next(), Next(n) and NextDouble come from RandomNumberGenerator.
        /// </summary>
        private class CryptoRandom : Random
        {
            private readonly RandomNumberGenerator rng = RandomNumberGenerator.Create();

            /// <summary>
            /// Reads four random bytes as an unsigned 32-bit value and divides by 2^32, so the
            /// result lies in [0, 1): all bytes 0 give 0.0, all bytes 0xFF give
            /// 4294967295/4294967296, just under 1.
            /// </summary>
            protected override double Sample()
            {
                byte[] bytes = new byte[4];
                rng.GetBytes(bytes);
                return BitConverter.ToUInt32(bytes, 0) / (UInt32.MaxValue + 1.0);
            }

            /// <summary>
            /// Scales a sample by Int32.MaxValue and truncates, so the result runs from 0 to
            /// Int32.MaxValue - 1; the two-type builders use only its parity to choose a character
            /// type.
            /// </summary>
            public override int Next()
            {
                return (int)(Sample() * Int32.MaxValue);
            }
        }

        /// <summary>
        /// Type flags for GetCode are separate bits combined with |, e.g. NUMBER | UPPER_CHAR is 9;
        /// the value 2 is not assigned, so a mask containing it matches no case.
        /// </summary>
        public const int NUMBER = 1;
        public const int LOWER_CHAR = 4;
        public const int UPPER_CHAR = 8;
        public const int CHINESE = 16;

        /// <summary>
        /// Builds one GBK byte pair nibble by nibble, with CHINESE reused as the number 16. The
        /// high byte takes high nibble 11 to 13 and low nibble 0 to 15, cut to 0 to 6 under 13,
        /// giving 0xB0 to 0xD6. The low byte takes high nibble 10 to 15, with its low nibble kept
        /// to 1 to 15 under 10 and 0 to 14 under 15, giving 0xA1 to 0xFE. The high nibble is picked
        /// first, so 13 is as likely as 11 though it allows only 7 values.
        /// </summary>
        private static char GetChinese()
        {
            int highPos, highVal;
            highPos = Random.Next(3) + 11;  //位置区码
            if (highPos == 13)
                highVal = Random.Next(7);
            else
                highVal = Random.Next(CHINESE);

            int lowPos, lowVal;

            lowPos = Random.Next(6) + 10; //位置区码
            if (lowPos == 10)
                lowVal = Random.Next(15) + 1;
            else if (lowPos == 15)
                lowVal = Random.Next(15);
            else
                lowVal = Random.Next(CHINESE);

            // Example: highPos 12, highVal 3, lowPos 10, lowVal 5 give bytes 0xC3 and 0xA5; the
            // pair is decoded and the first char of the result is returned.
            byte high = (byte) ((highPos << 4) | highVal);
            byte low = (byte) ((lowPos << 4) | lowVal);
            return ENCODING.GetString(new byte[] { high, low })[0];
        }

        /// <summary>
        /// 48, 97 and 65 are the ASCII codes of '0', 'a' and 'A'; Next(10) gives 0 to 9, so this
        /// returns '0' to '9', and the letter helpers map Next(26) onto 'a' to 'z' and 'A' to 'Z'.
        /// </summary>
        private static char GetNumber()
        {
            return (char)(Random.Next(10) + 48);
        }

        private static char GetLowerChar()
        {
            return (char)(Random.Next(26) + 97);
        }

        private static char GetUpperChar()
        {
            return (char)(Random.Next(26) + 65);
        }


        #region "单类型生成"
        /// <summary>
        /// Each builder makes a char array of len and fills it from index len - 1 down to 0,
        /// because the loop test decrements len before the body uses it; len 0 yields an empty
        /// string and a negative len makes the allocation throw.
        /// </summary>
        private static string GetRandChinese(int len)
        {
            char[] chars = new char[len];
            while (len-- > 0)
            {
                chars[len] = GetChinese();
            }

            return new string(chars);
        }

        private static string GetNumbers(int len)
        {
            char[] chars = new char[len];
            while (len-- > 0)
            {
                chars[len] = GetNumber();
            }

            return new string(chars);
        }

        private static string GetLowerChars(int len)
        {
            char[] chars = new char[len];
            while (len-- > 0)
            {
                chars[len] = GetLowerChar();
            }

            return new string(chars);
        }

        private static string GetUpperChars(int len)
        {
            char[] chars = new char[len];
            while (len-- > 0)
            {
                chars[len] = GetUpperChar();
            }

            return new string(chars);
        }
        #endregion
        #region "二种随机类型生成"

        /// <summary>
        /// Each two-type builder flips a fair coin per position with the parity of Next(), so both
        /// types are equally likely whatever the size of their pools.
        /// </summary>
        private static string GetChineseNumbers(int len)
        {
            char[] chars = new char[len];
            while (len-- > 0)
                if (Random.Next() % 2 == 0)
                    chars[len] = GetChinese();
                else
                    chars[len] = GetNumber();

            return new string(chars);
        }

        private static string GetChineseLowerChars(int len)
        {
            char[] chars = new char[len];
            while (len-- > 0)
                if (Random.Next() % 2 == 0)
                    chars[len] = GetChinese();
                else
                    chars[len] = GetLowerChar();

            return new string(chars);
        }

        private static string GetChineseUpperChars(int len)
        {
            char[] chars = new char[len];
            while (len-- > 0)
                if (Random.Next() % 2 == 0)
                    chars[len] = GetChinese();
                else
                    chars[len] = GetUpperChar();

            return new string(chars);
        }

        /// <summary>
        /// Example: a given digit appears with chance 1/2 × 1/10 = 1/20 per position, a given
        /// lowercase letter with 1/2 × 1/26 = 1/52.
        /// </summary>
        private static string GetNumberLowerChars(int len)
        {
            char[] chars = new char[len];
            while (len-- > 0)
                if (Random.Next() % 2 == 0)
                    chars[len] = GetNumber();
                else
                    chars[len] = GetLowerChar();

            return new string(chars);
        }

        private static string GetNumberUpperChars(int len)
        {
            char[] chars = new char[len];
            while (len-- > 0)
                if (Random.Next() % 2 == 0)
                    chars[len] = GetNumber();
                else
                    chars[len] = GetUpperChar();

            return new string(chars);
        }

        /// <summary>
        /// 获取大小写随机
        /// </summary>
        /// <param name="len"></param>
        /// <returns></returns>
        private static string GetChars(int len)
        {
            char[] chars = new char[len];
            while (len-- > 0)
                if (Random.Next() % 2 == 0)
                    chars[len] = GetLowerChar();
                else
                    chars[len] = GetUpperChar();

            return new string(chars);
        }


        #endregion

        #region "三种随机类型生成"
        /// <summary>
        /// Each three-type builder picks the type per position with Next(3), one third each, and
        /// the case order fixes which helper each value calls; a given digit then has chance 1/3 ×
        /// 1/10 = 1/30.
        /// </summary>
        private static string GetChineseNumberLowerChars(int len)
        {
            char[] chars = new char[len];
            while (len-- > 0)
                switch (Random.Next(3))
                {
                    case 0:
                        chars[len] = GetChinese();
                        break;
                    case 1:
                        chars[len] = GetNumber();
                        break;
                    case 2:
                        chars[len] = GetLowerChar();
                        break;
                }

            return new string(chars);
        }

        private static string GetChineseNumberUpperChars(int len)
        {
            char[] chars = new char[len];
            while (len-- > 0)
                switch (Random.Next(3))
                {
                    case 0:
                        chars[len] = GetChinese();
                        break;
                    case 1:
                        chars[len] = GetNumber();
                        break;
                    case 2:
                        chars[len] = GetUpperChar();
                        break;
                }

            return new string(chars);
        }

        private static string GetChineseChars(int len)
        {
            char[] chars = new char[len];
            while (len-- > 0)
                switch (Random.Next(3))
                {
                    case 0:
                        chars[len] = GetChinese();
                        break;
                    case 1:
                        chars[len] = GetLowerChar();
                        break;
                    case 2:
                        chars[len] = GetUpperChar();
                        break;
                }

            return new string(chars);
        }

        private static string GetNumberChars(int len)
        {
            char[] chars = new char[len];
            while (len-- > 0)
                switch (Random.Next(3))
                {
                    case 0:
                        chars[len] = GetNumber();
                        break;
                    case 1:
                        chars[len] = GetLowerChar();
                        break;
                    case 2:
                        chars[len] = GetUpperChar();
                        break;
                }

            return new string(chars);
        }
        #endregion
        #region "四种随机类型生成"
        /// <summary>
        /// All four types share each position at one quarter apiece, e.g. a given uppercase letter
        /// has chance 1/4 × 1/26 = 1/104.
        /// </summary>
        private static string GetChineseNumberChars(int len)
        {
            char[] chars = new char[len];
            while (len-- > 0)
                switch (Random.Next(4))
                {
                    case 0:
                        chars[len] = GetChinese();
                        break;
                    case 1:
                        chars[len] = GetNumber();
                        break;
                    case 2:
                        chars[len] = GetLowerChar();
                        break;
                    case 3:
                        chars[len] = GetUpperChar();
                        break;
                }

            return new string(chars);
        }
        #endregion

        #region "公用方法"
        /// <summary>
        /// 获取随机8位字节
        /// </summary>
        /// <returns></returns>
        public static byte GetRand()
        {
            // Next(256) yields 0 to 255, which always fits the byte cast without wrapping.
            return (byte)Random.Next(Byte.MaxValue + 1);
        }

        /// <summary>
        /// Fills a new array of len random bytes from the end backward; len 0 returns an empty
        /// array and a negative len makes the allocation throw.
        /// </summary>
        public static byte[] GetRands(int len)
        {
            byte[] rands = new byte[len];
            while (len-- > 0)
                rands[len] = GetRand();

            return rands;
        }

        /// <summary>
        /// 获取随机码
        /// </summary>
        /// <param name="codeNum"></param>
        /// <param name="codeType"></param>
        /// <returns></returns>
        public static string GetCode(int codeNum, int codeType)
        {
            // Stays null when codeType matches none of the fifteen listed masks, such as 0, 2 or
            // any value with a bit outside 1, 4, 8 and 16, so callers get null rather than an
            // exception.
            string code = null;
            switch (codeType)
            {
                // Each case is a constant expression of OR-ed flags, e.g. CHINESE | NUMBER |
                // LOWER_CHAR is 16 + 1 + 4 = 21 and maps to GetChineseNumberLowerChars.
                case RandomCode.CHINESE:
                    code = GetRandChinese(codeNum);
                    break;
                case RandomCode.NUMBER:
                    code = GetNumbers(codeNum);
                    break;
                case RandomCode.LOWER_CHAR:
                    code = GetLowerChars(codeNum);
                    break;
                case RandomCode.UPPER_CHAR:
                    code = GetUpperChars(codeNum);
                    break;
                case RandomCode.CHINESE | RandomCode.NUMBER:
                    code = GetChineseNumbers(codeNum);
                    break;
                case RandomCode.CHINESE | RandomCode.LOWER_CHAR:
                    code = GetChineseLowerChars(codeNum);
                    break;
                case RandomCode.CHINESE | RandomCode.UPPER_CHAR:
                    code = GetChineseUpperChars(codeNum);
                    break;
                case RandomCode.NUMBER | RandomCode.LOWER_CHAR:
                    code = GetNumberLowerChars(codeNum);
                    break;
                case RandomCode.NUMBER | RandomCode.UPPER_CHAR:
                    code = GetNumberUpperChars(codeNum);
                    break;
                case RandomCode.LOWER_CHAR | RandomCode.UPPER_CHAR:
                    code = GetChars(codeNum);
                    break;
                case RandomCode.CHINESE | RandomCode.NUMBER | RandomCode.LOWER_CHAR:
                    code = GetChineseNumberLowerChars(codeNum);
                    break;
                case RandomCode.CHINESE | RandomCode.NUMBER | RandomCode.UPPER_CHAR:
                    code = GetChineseNumberUpperChars(codeNum);
                    break;
                case RandomCode.CHINESE | RandomCode.LOWER_CHAR | RandomCode.UPPER_CHAR:
                    code = GetChineseChars(codeNum);
                    break;
                case RandomCode.NUMBER | RandomCode.LOWER_CHAR | RandomCode.UPPER_CHAR:
                    code = GetNumberChars(codeNum);
                    break;
                case RandomCode.CHINESE | RandomCode.NUMBER | RandomCode.LOWER_CHAR | RandomCode.UPPER_CHAR:
                    code = GetChineseNumberChars(codeNum);
                    break;
            }

            return code;
        }
        #endregion
    }
}
