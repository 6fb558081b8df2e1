using System;
using System.Collections.Generic;
using System.IO;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.LiveUpdate
{
    /// <summary>
    /// 升级服务器地址，读自程序目录下的 UpdateAddress 文件，每行一个，如 "http://127.0.0.1:8090/"。
    /// </summary>
    internal class UpdateAddress
    {
        private const string FILE_NAME = "UpdateAddress";

        public string Url { get; private set; }

        public static UpdateAddress[] Load()
        {
            List<UpdateAddress> list = new List<UpdateAddress>();
            using (ConfigLineReader reader = new ConfigLineReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FILE_NAME)))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Length > 0)
                    {
                        list.Add(new UpdateAddress() { Url = line });
                    }
                }
            }
            return list.ToArray();
        }
    }
}
