/*
 * Holds a byte count and formats it through ToolUtils.FormatByteSize.
 */
using JALRITIA.Utils;

namespace JALRITIA.Net {
    public class Speed {
        public long Value { get; internal set; }

        public override string ToString() {
            return ToolUtils.FormatByteSize(Value, false);
        }
    }
}
