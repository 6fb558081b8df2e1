using System;
using System.IO;
using System.Net;
using System.Text;

namespace JALRITIA.Utils
{
    /// <summary>
    /// HTTP GET 工具
    /// </summary>
    public static class HttpUtils
    {
        private const int TIMEOUT = 30000;

        private static HttpWebRequest Create(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            request.Timeout = TIMEOUT;
            request.ReadWriteTimeout = TIMEOUT;
            return request;
        }

        /// <summary>
        /// 返回响应内容（UTF-8 文本）
        /// </summary>
        public static string Request(string url)
        {
            string text = null;
            Request(url, stream =>
            {
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                    text = reader.ReadToEnd();
            });
            return text;
        }

        /// <summary>
        /// 把响应流交给 body 处理
        /// </summary>
        public static void Request(string url, Action<Stream> body)
        {
            using (HttpWebResponse response = (HttpWebResponse)Create(url).GetResponse())
            using (Stream stream = response.GetResponseStream())
                body(stream);
        }

        /// <summary>
        /// 下载到文件，文件已有内容时从其末尾续传（Range），每写入一块回调该块的字节数；
        /// 服务器不支持 Range（不回 206）时重新下载整个文件
        /// </summary>
        public static void ResponseToFile(string url, FileInfo file, Action<long> chunk)
        {
            HttpWebRequest request = Create(url);
            file.Refresh();
            long offset = file.Exists ? file.Length : 0;
            if (offset > 0)
                request.AddRange(offset);
            if (!file.Directory.Exists)
                file.Directory.Create();
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            // 服务器不支持 Range 时返回整个文件，从头写
            using (FileStream fs = new FileStream(file.FullName, response.StatusCode == HttpStatusCode.PartialContent ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                byte[] buf = new byte[8192];
                int n;
                while ((n = stream.Read(buf, 0, buf.Length)) > 0)
                {
                    fs.Write(buf, 0, n);
                    if (chunk != null)
                        chunk(n);
                }
            }
        }
    }
}
