using JALRITIA;
using JALRITIA.Logs;
using JALRITIA.Utils;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace JALRITIA.DORVITEC.Trade.Quotation
{
    /// <summary>
    /// Measures how late quotes arrive and, when they lag, sends one report line with machine
    /// details and the lag figures over UDP to a fixed endpoint.
    /// </summary>
    public class MarketReport
    {
        private const string IP138 = "http://2017.ip138.com/ic.asp";

        //最大允许滞后
        private const long MAX_ALLOW_DELAY = TimeSpan.TicksPerSecond;
        /// <summary>
        /// All state below is static and shared by every instance; only the delay figures are per
        /// instance.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(MarketReport));
        private const string UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.2; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
        private const string ContentType = "application/x-www-form-urlencoded";
        private static IPEndPoint endpoint;
        /// <summary>
        /// Bound to port 0, so the system picks any free local port for the outgoing reports.
        /// </summary>
        private static readonly UdpClient client = new UdpClient(0);
        private static string LocalInfo;

        private static PerformanceCounter pc;

        /// <summary>
        /// Set only after Init succeeds; Check returns at once until then, so no report is built
        /// from a null format or endpoint.
        /// </summary>
        private static bool inited;

        /// <summary>
        /// 获取服务器地址
        /// </summary>
        /// <returns></returns>
        public static bool Init()
        {
            try
            {
                // Takes the first resolved address; an empty result throws and Init returns false.
                IPAddress address = Dns.GetHostAddresses("203.0.113.10")[0];
                endpoint = new IPEndPoint(address, 11311);

                // The first NextValue of a processor counter reads 0, so the first report may show
                // 0% CPU.
                pc = new PerformanceCounter("Processor", "% Processor Time", "_Total");

                // Composite format with slots {0} to {8}; the memory, directory and OS values are
                // captured once here, not at report time.
                LocalInfo = "'UserId':'{0}', 'Time':'{1}','System':'" + Environment.OSVersion
                + "', 'NetFramework':'" + Environment.Version + "', 'WorkDir':'" + Environment.CurrentDirectory
                + "', 'Memory':'" + ToolUtils.FormatByteSize(Environment.WorkingSet) + "', 'CPU':'{2}% " + Environment.ProcessorCount
                + "', 'LoginName':'" + Environment.UserName + "', 'ContractId':'{3}', 'Delay':'{4}ms', 'baidu':'{5}ms', 'qtime':'{6}', 'recvtime':'{7}', 'recvDealDelay':'{8}ms'"
                ;
                inited = true;
                return true;
            }
            catch (Exception ex)
            {
                logger.Warn(ex.Message, ex);
            }
            return false;
        }

        /// <summary>
        /// Returns the request time in ticks, or long.MaxValue on any failure, with content left
        /// unchanged.
        /// </summary>
        public static long Check(string url, ref String content)
        {
            // The timing includes DNS, connect and the whole body read, not only the first byte.
            long begin = DateTime.Now.Ticks;
            try
            {
                HttpWebRequest request = WebRequest.Create(new Uri(url)) as HttpWebRequest;
                request.Method = "GET";
                request.ContentLength = 0;

                //发出请求
                using (WebResponse response = request.GetResponse())
                {
                    //采集返回报文
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(),
                        Encoding.Default))
                    {
                        content = reader.ReadToEnd();
                        return DateTime.Now.Ticks - begin;
                    }
                }
            }
            catch { }
            return long.MaxValue;
        }

        public static MarketReport Create(String userId)
        {
            return new MarketReport(userId);
        }

        public long SystemTimeTicks { get; set; }

        private string userId;

        private MarketReport(String userId)
        {
            this.userId = userId;

            // The delegate is kept so Check can run Check0 off the caller's thread through
            // BeginInvoke.
            @async = new Action<QuotationInfo[]>(Check0);
        }

        /// <summary>
        /// Mean lag of the first ten quotes, in ticks; later quotes are measured against it.
        /// </summary>
        long delay = 0;
        long totalDelay = 0;
        int delayCount = 0;

        Action<QuotationInfo[]> @async;
        /// <summary>
        /// 检测报价
        /// </summary>
        /// <param name="qinfo"></param>
        public void Check(params QuotationInfo[] qinfo)
        {
            // A null array or an uninitialised report does nothing.
            if (qinfo == null || !inited) return;
            try
            {
                // The EndInvoke callback swallows errors so a failed check never reaches the quote
                // thread.
                @async.BeginInvoke(qinfo, (ir) =>
                {
                    try
                    {
                        @async.EndInvoke(ir);
                    }
                    catch { }
                }, null);
            }
            catch { }
        }

        private void Check0(QuotationInfo[] qinfo)
        {
            foreach (var q in qinfo)
                Check(q.ContractId, q.DateTimeTicks, ToolUtils.JavaMillisecondToCShapTicks(q.ReceiveMilliseconds));
        }

        /// <summary>
        /// lastCheckTime limits reports to one per 10 s; lastDelay keeps the smallest lag seen
        /// while reports were held back.
        /// </summary>
        long lastCheckTime = 0;
        long lastDelay = 0;

        /// <summary>
        /// Keeps the text between the last &lt;center&gt; and &lt;/center&gt; and relabels two
        /// prefixes; with no tags found the result is empty or truncated rather than an exception.
        /// </summary>
        private string ContentFixed(string content)
        {
            if (string.IsNullOrEmpty(content)) return string.Empty;
            // LastIndexOf returns -1 when absent, so b becomes 7, never negative.
            var b = content.LastIndexOf("<center>") + 8;
            var end = content.LastIndexOf("</center>");
            int start = (b < 0) || (b >= content.Length) ? 0 : b;
            int length = ((end - b) > (content.Length - b)) ? content.Length - b : (end - b);
            length = length < 0 ? 0 : length;
            content = content.Substring(start, length);
            return content.Replace("您的IP是：", "外网IP:")
                .Replace("来自：", "运营商:");
        }

        private void Check(string contractId, long quotationTicks, long receiveTicks)
        {
            long now = DateTime.Now.Ticks;
            // The first ten quotes only build the baseline; no report is sent during them.
            if (delayCount >= 10)
            {
                // The lag is the smaller of the lag over baseline and the time since the system
                // tick, but never below lastDelay. Example: baseline 50 ms, quote 1300 ms old,
                // system tick 2000 ms old, lastDelay 0 gives 1250 ms, which is over the 1 s limit.
                long delay = Math.Max(Math.Min(now - quotationTicks - this.delay, now - SystemTimeTicks), lastDelay);
                if (delay > MAX_ALLOW_DELAY)
                {
                    // A quote with no timestamp, or one within 10 s of the last report, is held
                    // back and only narrows lastDelay.
                    if (quotationTicks <= 0 || now - lastCheckTime < TimeSpan.TicksPerSecond * 10) 
                    {
                        lastDelay = Math.Min(lastDelay, delay);
                        return;
                    }
                    lastDelay = 0;
                    lastCheckTime = now;
                    // The receive time is shifted back by the baseline lag.
                    DateTime recieveTime = DateTime.Now.AddTicks(-this.delay);
                    string content = "";
                    // This is a blocking HTTP call made on the worker thread.
                    long ipDelay = Check(IP138, ref content);
                    // Example: 230 ms gives "... 230"; a failed request gives "... MAX".
                    content = ContentFixed(content) + " " + (ipDelay != long.MaxValue ? (ipDelay / TimeSpan.TicksPerMillisecond).ToString() : "MAX");
                    string report = "{" + string.Format(LocalInfo, userId, recieveTime.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                        pc.NextValue().ToString(),
                        contractId, (delay / TimeSpan.TicksPerMillisecond).ToString(),
                        content, new DateTime(quotationTicks).ToString("HH:mm:ss.fff"),
                        new DateTime(receiveTicks).ToString("HH:mm:ss.fff"),
                        ((now - receiveTicks) / TimeSpan.TicksPerMillisecond).ToString()) + "}\r\n";
                    var data = Encoding.UTF8.GetBytes(report);
                    client.Send(data, data.Length, endpoint);
                }
            }
            else
            {
                totalDelay += now - quotationTicks;
                delayCount++;
                // Running mean; example: lags of 40, 60 and 50 ms give 50 ms after three quotes.
                this.delay = totalDelay / delayCount;
            }
        }
    }
}
