using System;
using System.IO;
using System.Text;

namespace JALRITIA.Utils
{
    /// <summary>
    /// 按行读取配置文件（UTF-8），读完返回 null
    /// </summary>
    public class ConfigLineReader : IDisposable
    {
        private StreamReader reader;

        public ConfigLineReader(string filePath)
        {
            reader = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), Encoding.UTF8, true);
        }

        public string ReadLine()
        {
            return reader.ReadLine();
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }
}
