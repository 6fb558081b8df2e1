/*
 * Converts bytes or strings to and from a 64-symbol text form. Each group of three input bytes is
 * split into four 6-bit values, and each value indexes an alphabet table; a short final group is
 * padded with a terminator byte. Encoding looks values up directly in a 64-entry alphabet.
 * Decoding uses a 256-entry reverse table built by Format, so both directions must share one
 * alphabet. The overloads all funnel into the two range-based core methods, filling in the default
 * alphabet, the terminator, a start of 0 and the buffer length.
 */
using System;
using System.Text;

namespace JALRITIA.Utils
{
    public class Coder64
    {
        /// <summary>
        /// Default 64-entry alphabet: the byte at position i is emitted for the 6-bit value i.
        /// </summary>
        private static readonly byte[] srcDigits = { 0x30, 0x31, 0x32, 0x33, 0x34,
0x35, 0x36, 0x37, 0x38, 0x39, 0x41, 0x42, 0x43, 0x44, 0x45, 0x46, 0x47,
0x48, 0x49, 0x4a, 0x4b, 0x4c, 0x4d, 0x4e, 0x4f, 0x50, 0x51, 0x52, 0x53,
0x54, 0x55, 0x56, 0x57, 0x58, 0x59, 0x5a, 0x61, 0x62, 0x63, 0x64, 0x65,
0x66, 0x67, 0x68, 0x69, 0x6a, 0x6b, 0x6c, 0x6d, 0x6e, 0x6f, 0x70, 0x71,
0x72, 0x73, 0x74, 0x75, 0x76, 0x77, 0x78, 0x79, 0x7a, 0x2B, 0x2F
		};

        private static readonly byte endCode = 0x3d;//"="
        /// <summary>
        /// Reverse table for the default alphabet. It must be declared after srcDigits, because
        /// static initializers run in textual order and Format would otherwise receive null.
        /// </summary>
        private static readonly byte[] digits = Format(srcDigits);

        /// <summary>
        /// Builds the reverse lookup: the slot for each alphabet byte holds that byte's index.
        /// Every other slot stays 0, so bytes outside the alphabet decode as the value 0, and a
        /// repeated alphabet byte keeps its last index.
        /// </summary>
        public static byte[] Format(byte[] srcDigits)
        {
            byte[] digits = new byte[256];
            Array.Clear(digits, 0, digits.Length);
            for (int i = 0; i < srcDigits.Length; i++)
                digits[srcDigits[i]] = (byte)i;
            return digits;
        }

        /**
         * @param inBuf 待编码的数据
         * @param startIndex 起始偏移量
         * @param endIndex 不包括的结束偏移量
         * @param srcDigits
         * @param endCode
         * @return
         */
        public static byte[] Encode(byte[] inbuf, int startIndex, int endIndex, byte[] srcDigits, byte endCode)
        {
            if (srcDigits.Length != 64)
                throw new ArgumentException(
                    "srcDigits must with members:64.");
            // An empty range is rejected here, whereas Decode returns its input for one.
            if (startIndex < 0 || endIndex < 0 || endIndex <= startIndex)
                throw new IndexOutOfRangeException(
                    "offset or length error.");
            // An end past the buffer is clamped rather than rejected.
            if (endIndex > inbuf.Length)
                endIndex = inbuf.Length;

            // Four output bytes per started group of three, e.g. 5 input bytes give (5+2)/3 = 2
            // groups, so 8 bytes.
            byte[] outbuf = new byte[((endIndex - startIndex + 2) / 3) * 4];

            //将编码后的数据写入outBuf
            //原理是：3个8Bytes为一组，可以写成4个6Bytes，前后各补两个0
            int i = startIndex;//读入inBuf的实时偏移量
            int j = 0;//写入outBuf的实时偏移量
            // k counts the unread input bytes. When k is 1 or 2 this is the final partial group,
            // and the missing bytes are read as zero.
            for (int k = endIndex - startIndex; k > 0; k -= 3)
            {
                byte hByte = inbuf[i++];
                byte nByte = (k == 1) ? (byte)0 : inbuf[i++];
                byte lByte = (k == 1 || k == 2) ? (byte)0 : inbuf[i++];

                // Worked example with k=2 and the bytes 0x4D, 0x61: the indexes are 0x4D>>2 = 19,
                // then (0x4D<<4 & 0x30) + (0x61>>4) = 16+6 = 22, then (0x61<<2 & 0x3C) + 0 = 4,
                // then the terminator.
                outbuf[j++] = srcDigits[(hByte >> 2) & 0x3F];
                outbuf[j++] = srcDigits[((hByte << 4) & 0x30) + ((nByte >> 4) & 0xF)];
                outbuf[j++] = (k == 1) ? endCode : srcDigits[((nByte << 2) & 0x3C) + ((lByte >> 6) & 0x3)];
                outbuf[j++] = (k == 1 || k == 2) ? endCode : srcDigits[lByte & 0x3F];
            }
            return outbuf;
        }

        /**
         * @param inBuf 待编码的数据
         * @param startIndex 起始偏移量
         * @param srcDigits
         * @param endCode
         * @return
         */
        public static byte[] Encode(byte[] inbuf, int startIndex, byte[] srcDigits, byte endCode)
        {
            return Encode(inbuf, startIndex, inbuf.Length, srcDigits, endCode);
        }

        public static byte[] Encode(byte[] inbuf, byte[] srcDigits, byte endCode)
        {
            return Encode(inbuf, 0, srcDigits, endCode);
        }

        public static byte[] Encode(byte[] inbuf, int startIndex, int endIndex)
        {
            return Encode(inbuf, startIndex, endIndex, srcDigits, endCode);
        }

        public static byte[] Encode(byte[] inbuf, int startIndex)
        {
            return Encode(inbuf, startIndex, inbuf.Length);
        }

        public static byte[] Encode(byte[] inbuf)
        {
            return Encode(inbuf, 0);
        }

        public static String Encode(String inbuf, byte[] srcDigits, byte endCode)
        {
            // The platform default text encoding is used both to turn the input into bytes and to
            // turn the encoded output back into a string.
            return System.Text.Encoding.Default.GetString(Encode(System.Text.Encoding.Default.GetBytes(inbuf), srcDigits, endCode));
        }

        public static String Encode(String inbuf)
        {
            return System.Text.Encoding.Default.GetString(Encode(System.Text.Encoding.Default.GetBytes(inbuf)));
        }

        public static String Encode(String inbuf, String srcDigits, char endCode)
        {
            // The explicit char-to-byte cast keeps only the low 8 bits of endCode.
            return Encode(inbuf, System.Text.Encoding.Default.GetBytes(srcDigits), (byte)endCode);
        }

        /**
         * @param inBuf 待解码的数据
         * @param startIndex 起始偏移量
         * @param endIndex 不包括的结束偏移量
         * @param digits
         * @param endCode
         * @return
         */
        public static byte[] Decode(byte[] inbuf, int startIndex, int endIndex, byte[] digits, byte endCode)
        {
            // An empty input or an empty range returns the same array instance, not a copy.
            if (inbuf.Length == 0 || startIndex == endIndex)
                return inbuf;
            if (startIndex < 0 || endIndex < 0 || endIndex <= startIndex || endIndex > inbuf.Length)
                throw new IndexOutOfRangeException("offset or length error.");
            if (digits.Length != 256)
                throw new ArgumentException(
                    "digits must with members:256. You can use Coder64.format(srcDigits) to get it.");

            // Counts three bytes per full group of four; any 1 to 3 trailing bytes beyond a
            // multiple of 4 add nothing, and input shorter than 4 bytes is returned unchanged.
            int bufLen = (endIndex - startIndex) / 4 * 3;//换算有效字节的数量
            if (bufLen == 0)
                return inbuf;

            //根据结尾的endCode数量更改bufLen
            if (inbuf[endIndex - 1] == endCode)
            {
                bufLen--;
                if (inbuf[endIndex - 2] == endCode)
                    bufLen--;
            }

            byte[] outbuf = new byte[bufLen];//待返回数据

            //将解码后的数据写入outBuf
            //原理是根本算法的逆过程。
            int i = startIndex;//读入inBuf的实时偏移量
            int j = 0;//写入outBuf的实时偏移量
            // bufLen is reused here as the count of input bytes left to read.
            bufLen = endIndex - startIndex;//剩余inBuf的有效数据
            for (; bufLen > 0; bufLen -= 4)
            {
                byte hByte = digits[inbuf[i++] & 0xFF];
                byte nByte = digits[inbuf[i++] & 0xFF];
                outbuf[j++] = (byte)(((hByte << 2) & 0xFC) | ((nByte >> 4) & 0x3));

                // The terminator is checked before the next character is consumed, so the group
                // ends after writing only the bytes that the terminators did not cancel.
                if (inbuf[i] == endCode)
                    break;

                hByte = nByte;
                nByte = digits[inbuf[i++] & 0xFF];
                // The low 4 bits of the second value and the top 4 bits of the third value form
                // the second byte.
                outbuf[j++] = (byte)(((hByte << 4) & 0xF0) | ((nByte >> 2) & 0xF));

                if (inbuf[i] == endCode)
                    break;

                hByte = nByte;
                nByte = digits[inbuf[i++] & 0xFF];
                // The low 2 bits of the third value and all 6 bits of the fourth value form the
                // third byte.
                outbuf[j++] = (byte)(((hByte << 6) & 0xC0) | (nByte & 0x3F));
            }
            return outbuf;
        }

        /**
         * @param inBuf 待解码的数据
         * @param startIndex 起始偏移量
         * @param digits
         * @param endCode
         * @return
         */
        public static byte[] Decode(byte[] inbuf, int startIndex, byte[] digits, byte endCode)
        {
            return Decode(inbuf, startIndex, inbuf.Length, digits, endCode);
        }

        public static byte[] Decode(byte[] inbuf, byte[] digits, byte endCode)
        {
            return Decode(inbuf, 0, digits, endCode);
        }

        public static byte[] Decode(byte[] inbuf, int startIndex, int endIndex)
        {
            return Decode(inbuf, startIndex, endIndex, digits, endCode);
        }

        public static byte[] Decode(byte[] inbuf, int startIndex)
        {
            return Decode(inbuf, startIndex, inbuf.Length);
        }

        public static byte[] Decode(byte[] inbuf)
        {
            return Decode(inbuf, 0);
        }

        public static String Decode(String inbuf, byte[] digits, byte endCode)
        {
            return System.Text.Encoding.Default.GetString(Decode(System.Text.Encoding.Default.GetBytes(inbuf), digits, endCode));
        }

        public static String Decode(String inbuf)
        {
            // Decodes with the default reverse table and terminator.
            return Decode(inbuf, digits, endCode);
        }

        public static String Decode(String inbuf, String digits, char endCode)
        {
            // The digits string must encode to a 256-byte reverse table, not to the 64-symbol
            // alphabet, or the length check in the core Decode throws.
            return Decode(inbuf, System.Text.Encoding.Default.GetBytes(digits), (byte)endCode);
        }

    }
}
