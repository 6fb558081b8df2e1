using System;
using System.IO;
using System.Text;

namespace JALRITIA.Utils
{
    /// <summary>
    /// 按行写配置文件，文件存在时覆盖
    /// </summary>
    public class ConfigLineWriter : IDisposable
    {
        private StreamWriter writer;

        public ConfigLineWriter(Encoding encoding, string filePath)
        {
            writer = new StreamWriter(new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.Read), encoding);
        }

        public void WriteLine(string line)
        {
            writer.WriteLine(line);
        }

        public void Dispose()
        {
            writer.Dispose();
        }
    }
}
