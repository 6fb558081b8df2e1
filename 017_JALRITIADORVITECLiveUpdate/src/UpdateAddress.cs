using System;
using System.Collections.Generic;
using System.IO;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.LiveUpdate
{
    /// <summary>
    /// 升级服务器地址，读自程序目录下的 UpdateAddress 文件，每行一个，如 "http://127.0.0.1:8090/"。
    /// 空行和 # 开头的行跳过。
    /// </summary>
    internal class UpdateAddress
    {
        private const string FILE_NAME = "UpdateAddress";

        public string Url { get; private set; }

        public override string ToString()
        {
            return Url;
        }

        public static UpdateAddress[] Load()
        {
            List<UpdateAddress> list = new List<UpdateAddress>();
            using (ConfigLineReader reader = new ConfigLineReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FILE_NAME)))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length == 0 || line.StartsWith("#"))
                    {
                        continue;
                    }
                    list.Add(new UpdateAddress() { Url = line.EndsWith("/") ? line : line + "/" });
                }
            }
            return list.ToArray();
        }
    }
}
