/*
 * Growable byte array with a write cursor. Write copies data at Position and advances both
 * Position and Limit through PositionPlus, so after writing from a cleared buffer Limit equals the
 * bytes written. Before each write, Expand enlarges the array in whole Capacity-sized steps, but
 * only when AutoExpand is set. IndexOf, Clone and Write(ByteBuffer) read up to Limit.
 */
using System;

namespace JALRITIA.Net {
    public class ByteBuffer {

        private byte[] buffer;

        /// <summary>
        /// Default array size for the parameterless constructor and the growth step for buffers
        /// made by Wrap; changing it affects only buffers created afterwards.
        /// </summary>
        public static Int32 CAPACITY = 1024;

        public Int32 Limit { get; private set; }

        /// <summary>
        /// Growth step used by Expand; it is set at construction and not updated when the array
        /// grows, so it can differ from BufferSize().
        /// </summary>
        public Int32 Capacity { get; private set; }

        /// <summary>
        /// 当前位置
        /// </summary>
        public Int32 Position {
            get;
            set;
        }

        /// <summary>
        /// 自动扩展
        /// </summary>
        public Boolean AutoExpand { get; set; }

        /// <summary>
        /// Adopts the caller's array without copying, so writes go into that array until Expand
        /// replaces it; Position starts at 0 and Limit at length.
        /// </summary>
        private ByteBuffer(byte[] b, Int32 length) {
            this.buffer = b;
            this.Limit = length;
            this.Capacity = CAPACITY;
        }

        public ByteBuffer(Int32 capacity) {
            this.buffer = new byte[this.Capacity = capacity];
        }

        public ByteBuffer() : this(CAPACITY) {

        }

        /// <summary>
        /// Moves Position and Limit forward together, so writes keep them the same distance apart.
        /// </summary>
        public void PositionPlus(Int32 positionPlus) {
            this.Position += positionPlus;
            this.Limit += positionPlus;
        }

        public byte[] Buffer() {
            return this.buffer;
        }
        /// <summary>
        /// 获取数据缓存的长度
        /// </summary>
        public Int32 BufferSize() {
            return this.buffer.Length;
        }

        /// <summary>
        /// 扩大数组大小
        /// </summary>
        /// <param name="writeCount">写入数据的长度</param>
        private void Expand(Int32 writeCount) {
            // Example with Capacity 1024, a 1024-byte array and Position 1000: writing 100 bytes
            // leaves 76 uncovered, giving multiple 1 and a 2048-byte array; writing 2000 leaves
            // 1976, multiple 2, and 3072 bytes. Old contents are copied over, so Position and
            // Limit stay valid. With AutoExpand off nothing grows and an oversized write throws.
            if (this.AutoExpand) {
                writeCount = writeCount - this.Remaining;
                if (writeCount > 0) {
                    byte[] old = this.buffer;
                    Int32 multiple = writeCount / Capacity + (writeCount % Capacity == 0 ? 0 : 1);
                    this.buffer = new byte[Capacity * multiple + old.Length];
                    Array.Copy(old, 0, this.buffer, 0, old.Length);
                }
            }
        }
        /// <summary>
        /// 清空数据
        /// </summary>
        public void Clear() {
            // Only resets the cursors; the array keeps its size and old bytes, which later writes
            // overwrite.
            this.Limit = 0;
            this.Position = 0;
        }

        /// <summary>
        /// 从当前position起查找字节b在buffer中的index，找不到返回-1
        /// </summary>
        public Int32 IndexOf(byte b) {
            Int32 r = -1;
            // The result is an absolute index into Buffer(), not an offset from Position.
            for (Int32 i = this.Position; i < this.Limit; i++) {
                if (this.buffer[i] == b) {
                    r = i;
                    break;
                }
            }
            return r;
        }

        /// <summary>
        /// 返回剩余空间
        /// </summary>
        public Int32 Remaining {
            // Measured from Position to the array end, ignoring Limit.
            get { return this.BufferSize() - this.Position; }
        }
        /// <summary>
        /// 检查是否为满，是则告知外界
        /// </summary>
        public Boolean HasRemaining {
            get { return !(this.Remaining == 0); }
        }

        /// <summary>
        /// 将数据写入buffer中
        /// </summary>
        /// <param name="b">数据</param>
        /// <param name="offset">偏移量</param>
        /// <param name="count">写入的长度</param>
        public void Write(byte[] b, Int32 offset, Int32 count) {
            Expand(count);
            Array.Copy(b, offset, this.buffer, this.Position, count);
            this.PositionPlus(count);
        }

        /// <summary>
        /// 将数据写入buffer中
        /// </summary>
        /// <param name="b">数据</param>
        public void Write(byte[] b) {
            Write(b, 0, b.Length);
        }

        /// <summary>
        /// 将数据写入buffer中
        /// </summary>
        /// 
        /// <param name="b">数据</param>
        public void Write(byte b) {
            Expand(1);
            this.buffer[this.Position] = b;
            this.PositionPlus(1);
        }

        /// <summary>
        /// 将数据写入buffer中
        /// </summary>
        /// 
        /// <param name="buffer">数据</param>
        public void Write(ByteBuffer buffer) {
            // Copies the source's region from its Position to its Limit; the source's cursors are
            // not moved.
            this.Write(buffer.Buffer(), buffer.Position, buffer.Limit - buffer.Position);
        }

        public ByteBuffer Clone() {
            // The copy's array is exactly Limit bytes and receives bytes 0 to Limit, including
            // those before Position; its Capacity, Expand's growth step, is also Limit, and
            // AutoExpand starts false.
            ByteBuffer ret = new ByteBuffer(this.Limit);
            Array.Copy(this.buffer, 0, ret.buffer, 0, this.Limit);
            ret.Limit = this.Limit;
            ret.Position = this.Position;
            return ret;
        }

        public static ByteBuffer Wrap(byte[] b, Int32 length) {
            return new ByteBuffer(b, length);
        }
    }
}
