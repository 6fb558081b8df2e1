/*
 * Wraps the Properities base: Load delegates to ReLoad, and ForEach passes each enumerated key and
 * value, plus this loader, to a PropertiesHandler.
 */
using System;

namespace JALRITIA.Utils
{
    public delegate bool PropertiesHandler(PropertiesLoader loader, String key, String value);

    /// <summary>
    /// 读取 key=value 文件并逐项回调
    /// </summary>
    public class PropertiesLoader : Properities
    {
        public void Load(string filePath)
        {
            ReLoad(filePath);
        }

        /// <summary>
        /// 按读入顺序回调，回调返回 false 时停止
        /// </summary>
        public void ForEach(PropertiesHandler handler)
        {
            foreach (var pair in this)
            {
                if (!handler(this, pair.Key, pair.Value))
                    break;
            }
        }
    }
}
