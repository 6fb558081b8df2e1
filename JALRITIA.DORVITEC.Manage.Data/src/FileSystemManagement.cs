/*
 * Uploads files to and downloads files from an HTTP file server whose base address is read once
 * from a properties file under RuntimeValues.Home. Both operations stamp the request with the
 * server time, sign host, time, operator and path with HMAC-SHA256 keyed by RuntimeValues.Ticket,
 * and send the result in an authorization header. Upload posts the whole file body and pulls the
 * stored name out of the JSON reply with regular expressions. Download copies the reply body into
 * a MemoryStream. Each reports the outcome through a bool return value and an out response object,
 * and never throws.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Utils;
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

 

namespace JALRITIA.DORVITEC.Manage.Data
{
    public class FileSystemManagement
    {        
        /// <summary>
        /// Set by the static constructor before any upload or download runs. Every request URL is
        /// this value followed by the path.
        /// </summary>
        public static string HTTP_HOME = string.Empty;
        /// <summary>
        /// Host, timestamp, operator id and path, joined by newlines in that order. The server must
        /// rebuild the same string for the signature to match.
        /// </summary>
        private static string Format_Signature = "{0}\n{1}\n{2}\n{3}";
        private static string Format_Authorization = "JALRITIA-HMAC-SHA256 Credential={0},Signature={1}";
 

        private static string UPLOAD_URL = "/upload";
        private static string DOWNLOAD_URL = "/download";

        /// <summary>
        /// Reads the FileSeverHome key from the ReportLoadAddress file under RuntimeValues.Home on
        /// first use of the class. An exception here makes the type unusable for the rest of the
        /// process.
        /// </summary>
        static FileSystemManagement()
        {
            Properities properities = new Properities();

            properities.ReLoad(RuntimeValues.Home + "ReportLoadAddress");

            HTTP_HOME = properities["FileSeverHome"];
        }

        /// <summary>
        /// Encodes the key and the joined string with ASCIIEncoding.Default, which resolves to
        /// Encoding.Default, then takes the HMAC-SHA256 of the string and Base64-encodes the
        /// 32-byte result.
        /// </summary>
        private static string GetSignature(string host, string time, string operatorId, string uri, string key)
        {
            System.Security.Cryptography.HMAC hmac = new System.Security.Cryptography.HMACSHA256(System.Text.ASCIIEncoding.Default.GetBytes(key));
            String item = string.Format(Format_Signature, host, time, operatorId, uri);
            string result = Convert.ToBase64String(hmac.ComputeHash(System.Text.ASCIIEncoding.Default.GetBytes(item)));
            hmac.Clear();
            return result;
        }
        private static string GetAuthorization(string host, string time, string uri)
        {

            // The operator id appears twice: as the credential in the header and inside the signed
            // string. The ticket is the signing key.
            return string.Format(Format_Authorization, RuntimeValues.OperatorId, FileSystemManagement.GetSignature(host, time, RuntimeValues.OperatorId, uri, RuntimeValues.Ticket));
        }
        
        #region 上传下载
        /// <param name="fileName">上传文件名，用于创建文件名。</param>
        /// <param name="fileFullName">上传文件路径，包含文件名</param>
        public static bool UpLoad(string fileName, string fileFullName, out UploadResponse uploadResponse)
        {
            bool bResult = false;
            // The same timestamp string goes into the x-jalritia-date header and into the
            // signature. Formatting it twice could yield different seconds and break the match.
            string time = RuntimeValues.ServerTime.ToString("yyyyMMddHHmmss");
            uploadResponse = new UploadResponse();
            uploadResponse.Success = false;
            // A null, empty or missing path skips the request, returns false and leaves ErrorMsg
            // null.
            if (!string.IsNullOrEmpty(fileFullName) && File.Exists(fileFullName))
            {
                try
                {
                    #region HttpRequest
                    //uri
                    string uri = UPLOAD_URL;
                    //request
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(HTTP_HOME + uri);
                    //设置请求头
                    request.Method = "POST";
                    request.Headers.Add("cache-control", "no-cache");
                    request.Headers.Add("x-jalritia-date", time);                    
                    //JALRITIA-HMAC-SHA256 Credential={accessKeyId},Signature="XXX"
                    string authorization = GetAuthorization(HTTP_HOME.Replace("http://", ""), time, uri);
                    request.Headers.Add("authorization", authorization);
                    request.Headers.Add("fileName", HttpUtility.UrlEncode(fileName));

                    //写入文件bit
                    System.IO.FileStream fileStream = new FileStream(fileFullName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                    // The entire file is loaded into memory and then written as the raw request
                    // body, so memory use grows with the file size.
                    byte[] bs = new byte[fileStream.Length];
                    fileStream.Read(bs, 0, bs.Length);
                    fileStream.Close();

                    //写入请求流
                    Stream fileWriter = request.GetRequestStream();
                    fileWriter.Write(bs, 0, bs.Length);
                    fileWriter.Close();
                    #endregion
                    //获取请求
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        using (Stream continueStream = response.GetResponseStream())
                        {
                            using (StreamReader stream = new StreamReader(continueStream))
                            {
                                string result =  stream.ReadToEnd();
                                // The lazy pattern captures the text between the quotes after
                                // "name":. The last group is group 1. Only this match marks the
                                // upload as successful.
                                var match = Regex.Match(result, @"""name"":""(.*?)""");
                                //正则捕获
                                if (match.Success)
                                {
                                    uploadResponse.Success = true;
                                    uploadResponse.ErrorMsg = string.Empty;
                                    uploadResponse.FileName = match.Groups[match.Groups.Count - 1].Value;
                                    bResult = true;
                                }
                                // originalFilename is optional in the reply and is URL-decoded,
                                // mirroring the encoded fileName header.
                                match = Regex.Match(result, @"""originalFilename"":""(.*?)""");
                                if (match.Success)
                                {
                                    uploadResponse.OriginalFilename = HttpUtility.UrlDecode(match.Groups[match.Groups.Count - 1].Value);
                                }
                            }
                        }
                    }    
                }
                catch(Exception ex)
                {
                    // Any failure, including a non-success HTTP status raised by GetResponse, ends
                    // up here. The exception message becomes ErrorMsg.
                    uploadResponse.ErrorMsg = ex.Message;
                    bResult = false;
                }
            }
     
            return bResult;
        }

        /// <summary>
        /// Fetches the download path followed by severFileName, signed in the same way as an
        /// upload. severFileName is appended without encoding.
        /// </summary>
        public static bool DownLoad(string severFileName, out DownloadResponse downloadResponse)
        {
            bool bResult = false;
            string time = RuntimeValues.ServerTime.ToString("yyyyMMddHHmmss");
            downloadResponse = new DownloadResponse();
            downloadResponse.Success = false;
            try
            {
                #region HttpRequest
                //uri
                string uri = DOWNLOAD_URL + "/" + severFileName;
                //request
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(HTTP_HOME + uri);
                //设置请求头
                request.Method = "GET";
                request.Headers.Add("cache-control", "no-cache");
                request.Headers.Add("x-jalritia-date", time);
                //JALRITIA-HMAC-SHA256 Credential={accessKeyId},Signature="XXX"
                string authorization = GetAuthorization(HTTP_HOME.Replace("http://", ""), time, uri);
                request.Headers.Add("authorization", authorization);
                #endregion
                //获取请求
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (Stream continueStream = response.GetResponseStream())
                    {
                        using (StreamReader stream = new StreamReader(continueStream))
                        {
                            downloadResponse.Success = true;
                            downloadResponse.ErrorMsg = string.Empty;
                            // After the copy the stream position sits at its end, so a reader must
                            // seek to 0 before reading.
                            downloadResponse.Stream = new MemoryStream();

                            byte[] buffer = new byte[1024 * 10];
                            int current = 0;
                            // Reads raw bytes from BaseStream in 10 KB chunks, bypassing the
                            // StreamReader's text decoding so binary files arrive unchanged.
                            while ((current = stream.BaseStream.Read(buffer, 0, buffer.Length)) != 0)
                            {
                                downloadResponse.Stream.Write(buffer, 0, current);
                            }

                            bResult = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                downloadResponse.ErrorMsg = ex.Message;
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Filled by UpLoad. FileName holds the name the server stored, and that name is what
        /// DownLoad expects.
        /// </summary>
        public class UploadResponse
        {
            public bool Success { get; set; }
            public string ErrorMsg { get; set; }
            public string FileName { get; set; }
            public string OriginalFilename { get; set; }
            
            public string Field { get; set; }
            public string FileType { get; set; }
        }

        /// <summary>
        /// Filled by DownLoad. Stream holds the whole body in memory.
        /// </summary>
        public class DownloadResponse
        {
            public bool Success { get; set; }
            public string ErrorMsg { get; set; }
            public MemoryStream Stream { get; set; }
        }
        #endregion

    }

}
