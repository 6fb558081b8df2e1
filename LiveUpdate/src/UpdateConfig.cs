using System;
using System.IO;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.LiveUpdate
{
    /// <summary>
    /// 升级配置，读自程序目录下的 LiveUpdate 文件：PROJECT 为服务器上的项目目录，
    /// PROJECT_HOME 为被升级程序的目录（相对本程序目录，空为本目录）。
    /// 服务器上都是静态文件：版本 {地址}{PROJECT}/version，文件列表 {地址}{PROJECT}/version_{版本}，
    /// 文件 {地址}{PROJECT}/{列表首行}/{文件}。
    /// </summary>
    internal class UpdateConfig
    {
        private const string FILE_NAME = "LiveUpdate";
        private const string VERSION_FILE = "version";

        public string Project { get; private set; }

        /// <summary>
        /// 被升级程序的目录，以分隔符结尾
        /// </summary>
        public string ProjectHome { get; private set; }

        public void Load()
        {
            Properities setting = new Properities();
            setting.ReLoad(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FILE_NAME));
            Project = setting["PROJECT"];
            string home = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, setting["PROJECT_HOME"] ?? ""));
            ProjectHome = home.EndsWith(Path.DirectorySeparatorChar.ToString()) ? home : home + Path.DirectorySeparatorChar;
        }

        public string GetVersionParams(UpdateAddress address)
        {
            return address.Url + Project + "/" + VERSION_FILE;
        }

        public string GetLocalFile(string file)
        {
            return ProjectHome + file.Replace('\\', '/');
        }

        /// <summary>
        /// 文件的下载地址；已下载的 offset 字节由 HttpUtils.ResponseToFile 以 Range 头续传。
        /// </summary>
        public string GetFileParams(long offset, string file, UpdateAddress address)
        {
            return address.Url + Project + "/" + file;
        }
    }
}
