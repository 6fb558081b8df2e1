using System;

namespace JALRITIA.Utils
{
    /// <summary>
    /// 按密钥循环异或的编码，再编码一次即还原
    /// </summary>
    public static class Coder
    {
        /// <summary>
        /// 在原数组上编码 buf[offset, offset+count)
        /// </summary>
        public static void Code(byte[] buf, int offset, int count, byte[] keys)
        {
            for (int i = 0; i < count; i++)
                buf[offset + i] ^= keys[i % keys.Length];
        }

        /// <summary>
        /// 编码到新数组
        /// </summary>
        public static byte[] Code(byte[] src, byte[] keys)
        {
            byte[] dest = (byte[])src.Clone();
            Code(dest, 0, dest.Length, keys);
            return dest;
        }
    }
}
