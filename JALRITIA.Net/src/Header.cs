/*
 * Encodes and decodes a seven-byte message header holding a body length, a six-bit message type
 * and two flag bits. Write stores the length twice as a check, packs the flags into the top two
 * bits of the type byte, optionally passes the last four bytes through Coder.Code with the keys,
 * then shuffles bytes with Code. Parse undoes these steps in reverse order and throws when the two
 * length copies disagree.
 */
using JALRITIA.Utils;
using System;

namespace JALRITIA.Net {
    public class Header {
        public const int LENGTH = 7;

        public byte[] Keys { get; private set; }
        public bool Compress { get; private set; }
        public bool Request { get; private set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public byte Type { get; private set; }

        /// <summary>
        /// 消息体长度
        /// </summary>
        public int Length { get; private set; }

        /// <summary>
        /// Types must fit in the six bits left below the two flag bits.
        /// </summary>
        public static Boolean IsInvalidType(byte type) {
            return type < 0 || type > 63;
        }

        /// <summary>
        /// Swaps three disjoint byte pairs (0 and 2, 1 and 5, 4 and 6 from offset), so applying it
        /// twice restores the original order; Write and Parse each apply it once.
        /// </summary>
        private static void Code(byte[] bs, int offset) {
            var tmp = bs[offset];
            bs[offset] = bs[offset + 2];
            bs[offset + 2] = tmp;

            tmp = bs[offset + 1];
            bs[offset + 1] = bs[offset + 5];
            bs[offset + 5] = tmp;

            tmp = bs[offset + 4];
            bs[offset + 4] = bs[offset + 6];
            bs[offset + 6] = tmp;
        }

        /// <summary>
        /// 将消息头写入字节数组
        /// </summary>
        /// <param name="compress">是否压缩</param>
        /// <param name="request">是否请求：请求则需要返回</param>
        /// <param name="type">消息类型</param>
        /// <param name="length">消息体长度</param>
        /// <param name="dest">写入的字节数组</param>
        /// <param name="offset">偏移量</param>
        /// <param name="keys">密钥</param>
        public static void Write(Boolean compress,
            Boolean request,
            Byte type,
            Int32 length,
            Byte[] dest,
            Int32 offset,
            Byte[] keys) {
            if (IsInvalidType(type)) {
                throw new FormatException("Type out of range. Need between 0 and 63.");
            }
            if ((dest.Length - offset) < LENGTH) {
                throw new FormatException("The length of dest need more than " + LENGTH + ".");
            }
            // The second copy overwrites the fourth byte of the first, and its own fourth byte is
            // then replaced by the type byte, so only the first three bytes of each copy survive
            // and Parse rebuilds the length from those with a zero top byte.
            byte[] length_bytes = BitConverter.GetBytes(length);
            //value
            length_bytes.CopyTo(dest, offset);
            //check
            length_bytes.CopyTo(dest, offset + 3);

            // Example: type 5 with compress and request set turns 00000101 into 11000101, so the
            // stored byte is 197.
            char[] type_chars = Convert.ToString(type, 2).PadLeft(8, '0').ToCharArray();
            if (compress) {
                type_chars[0] = '1';
            }
            if (request) {
                type_chars[1] = '1';
            }

            dest[offset + 6] = Convert.ToByte(new String(type_chars), 2);

            if (keys != null && keys.Length > 0) {
                Coder.Code(dest, offset + 3, 4, keys);
            }
            Code(dest, offset);
        }

        /// <summary>
        /// Decodes in place, so b is left in decoded form afterwards.
        /// </summary>
        public static Header Parse(Byte[] b, Int32 offset, Byte[] keys) {
            Code(b, offset);
            Header h = new Header();
            if (keys != null && keys.Length > 0) {
                Coder.Code(b, offset + 3, 4, keys);
                // Keys is set only when non-empty keys are given; otherwise it stays null.
                h.Keys = keys;
            }
            h.Length = BitConverter.ToInt32(new byte[4] { b[offset + 0], b[offset + 1], b[offset + 2], 0 }, 0);
            // Comparing the three-byte check copy with the length rejects bytes that do not decode
            // consistently.
            Int32 check = BitConverter.ToInt32(new byte[4] { b[offset + 3], b[offset + 4], b[offset + 5], 0 }, 0);
            if (h.Length != check) {
                throw new FormatException("Error Packet.");
            }
            char[] char_type = Convert.ToString(b[offset + 6], 2).PadLeft(8, '0').ToCharArray();
            h.Compress = char_type[0] == '1';
            h.Request = char_type[1] == '1';
            // Clearing the two flag bits leaves the six-bit type; without flags the byte already
            // holds only the type, since Write rejects types above 63.
            if (h.Compress || h.Request) {
                char_type[0] = char_type[1] = '0';
                h.Type = Convert.ToByte(new String(char_type), 2);
            } else {
                h.Type = b[offset + 6];
            }
            return h;
        }
    }
}
