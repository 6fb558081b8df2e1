/*
 * Measures and reports slow responses. When Report sees a delay of at least one second and no
 * report went out in the last ten seconds, it builds a JSON document with the delay, message
 * details and CPU, network, disk and memory usage. The static constructor opens the UDP socket and
 * starts two background jobs that fill the public IP and performance counter fields, which Report
 * reads later and which may still be null. The document then passes through ReportSpeedTest,
 * ReportSpeedTestFix, ReportSystem and Send, each appending to the same StringBuilder, with the
 * two speed probes running in parallel.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using JALRITIA.Utils;
using Microsoft.Win32;

namespace JALRITIA.DORVITEC.Trade
{
    /// 网络评测与上报分析工具类
    class NetworkReport
    {
        // 网络探测地址
        private const String BAIDU = "http://www.baidu.com";
        /// <summary>
        /// Both probe addresses are fetched only to time the round trip; their content is dropped
        /// because ReportSpeedTest passes no content callback.
        /// </summary>
        private const String TRADING_LIVEUPDATE = "http://203.0.113.12:8080";

        // ip138
        private const String IP138 = "http://2017.ip138.com/ic.asp";

        /// <summary>
        /// Ticks are 100 ns, so 10,000,000 ticks is 1 s and the 100,000,000 below is 10 s.
        /// </summary>
        private const long MAX_ALLOW_DELAY = 10000000L;    // 1s
        private const long MIN_REPORT_TIME = 100000000L;    // 10s
        /// <summary>
        /// Report writes these opening members right after the root object's opening brace.
        /// </summary>
        private const String VERSION = "\"version\":\"1.0\", \"type\":\"Trading-Delay-Report\"";

        /// <summary>
        /// Public IP text taken from the lookup page by the constructor's background job. Until
        /// that job finishes it is null, and the report's local field comes out empty because
        /// StringBuilder.Append(null) adds nothing.
        /// </summary>
        private static String local;
        private static IPEndPoint endpoint;
        private static readonly UdpClient client;

        private static PerformanceCounter cpu;
        private static PerformanceCounter ioread;
        private static PerformanceCounter iowrite;
        private static PerformanceCounter netup;
        private static PerformanceCounter netdown;
        /// <summary>
        /// Time of the last report sent. It starts at class initialisation, so no report can go out
        /// in the first ten seconds.
        /// </summary>
        private static DateTime last;

        private delegate void Callback();

        static NetworkReport()
        {
            // Port 0 lets the system pick any free local port for sending.
            client = new UdpClient(0);
            last = DateTime.Now;
            endpoint = new IPEndPoint(IPAddress.Parse("203.0.113.18"), 11311);

            //
            // 获取本机IP
            // 
            new Callback(() =>
            {
                // Runs on a thread-pool thread through BeginInvoke, so the constructor returns
                // without waiting for the web request; any failure leaves local unset.
                try
                {
                    String str = null;
                    long delay = 0;
                    if (Request(NetworkReport.IP138, ref str, ref delay) && str != null)
                    {
                        NetworkReport.local = NetworkReport.IPAddressFixed(str);
                    }
                } catch { }
            }).BeginInvoke(null, null);

            //
            // 评测：获取进程CPU、内存、磁盘IO、网络使用情况
            // 
            new Callback(() =>
            {
                try
                {
                    // If any counter creation throws, the counters after it stay null and Report
                    // leaves their sections out.
                    NetworkReport.cpu = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                    NetworkReport.ioread = new PerformanceCounter("PhysicalDisk", "Disk Reads/sec", "_Total");
                    NetworkReport.iowrite = new PerformanceCounter("PhysicalDisk", "Disk Writes/sec", "_Total");

                    PerformanceCounterCategory category = new PerformanceCounterCategory("Network Interface");
                    foreach (String instanceName in category.GetInstanceNames())
                    {
                        // Every non-loopback instance overwrites netup and netdown, so the last
                        // one enumerated is the one reported.
                        if (instanceName == "MS TCP Loopback interface") continue;
                        NetworkReport.netup = new PerformanceCounter("Network Interface", "Bytes Received/sec", instanceName);
                        NetworkReport.netdown = new PerformanceCounter("Network Interface", "Bytes Sent/sec", instanceName);
                    }
                } catch { }
            }).BeginInvoke(null, null); 
        }

        // 请求URL
        private static bool Request(String url, ref string content, ref long delayTicks)
        {
            // Timing starts before the request is created and stops after the whole body is read,
            // so it covers connection setup and download.
            long ticksOnBegin = DateTime.Now.Ticks;
            try
            {
                HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;
                req.Method = "GET";
                req.ContentLength = 0;

                using (WebResponse resp = req.GetResponse())
                using (System.IO.StreamReader sr = new System.IO.StreamReader(resp.GetResponseStream(), Encoding.Default))
                {
                    content = sr.ReadToEnd();
                    delayTicks = DateTime.Now.Ticks - ticksOnBegin;
                    return true;
                }
            } catch { }

            // Any failure returns false and leaves content and delayTicks untouched, which lets
            // RequestAsync keep its defaults.
            return false;
        }

        // 异步方式请求URL
        private static void RequestAsync(String url, Action<String> contentCallback, Action<long> delayCallback)
        {
            new Callback(()=>
            {
                String content = null;
                // Starting at long.MaxValue means a failed request shows as MAX rather than as a
                // zero delay.
                long delay = long.MaxValue; // 无穷大
                Request(url, ref content, ref delay);

                if (contentCallback != null)
                { 
                    contentCallback(content);
                }
                if (delayCallback != null)
                {
                    delayCallback(delay); 
                }
            }).BeginInvoke(null, null);
        }

        // 探测延时
        private static string SpeedTestDelay(long ticks)
        {
            // Ticks divided by 10,000 give milliseconds: 1,234,567 ticks become 123.4567 and print
            // as 123.46ms with the N format.
            return ticks != long.MaxValue
                ? (1.0 * ticks / 10000L).ToString("N") + "ms"
                : "MAX";
        }

        // 反爬虫后，ip138返回的网页内容，需要解析出本机公网IP
        private static string IPAddressFixed(string content)
        {
            // Null or empty content gives an empty string.
            if (String.IsNullOrEmpty(content)) return String.Empty;

            const String leftSymbol = "<center>";
            const String rightSymbol = "</center>";

            // 格式：        <center>您的IP是：[公网IP] 来自：地区 运营商
            int indexL = content.LastIndexOf(leftSymbol) + leftSymbol.Length;
            // Keeps the text between the last opening and closing center tags. For
            // "ab<center>X</center>", indexL is 2+8=10 and indexR is 11, so the length is 1 and
            // "X" is kept. If the closing tag is absent, indexR is -1, the length clamps to 0 and
            // the result is empty.
            int indexR = content.LastIndexOf(rightSymbol);
            int offsetStart = (indexL < 0 || indexL >= content.Length) ? 0 : indexL;
            int length = indexR - indexL > content.Length - indexL ? content.Length - indexL : indexR - indexL;
            length = length < 0 ? 0 : length;
            content = content.Substring(offsetStart, length);
            return content.Replace("您的IP是：", "外网IP:").Replace("来自：", "运营商:");
        }

        //
        // 上报延时、压测数据，以便后续分析
        // 
        public static void Report(String userId, DateTime time, long packSeq, long delayTicks, MessageType messageType)
        {
            // 延时小于1秒则不记录
            if (delayTicks < MAX_ALLOW_DELAY) return;
            // 10秒内只报告一次，避免洪流
            if ((time - last).Ticks < MIN_REPORT_TIME) return;

            try
            {
                // last is updated only after both gates pass. A 1.5 s delay (15,000,000 ticks)
                // arriving 12 s after the previous report is sent, the same delay 5 s later is
                // dropped, and any delay under 1 s is dropped.
                last = time;

                // 构建JSON
                StringBuilder jsonSB = new StringBuilder()
                        .Append("{").Append(VERSION)
                                   .Append(", \"seq\":").Append(packSeq)
                                   .Append(", \"userId\":\"").Append(userId).Append("\"")
                                   .Append(", \"time\":\"").Append(time.ToString("yyyy-MM-dd HH:mm:ss.fff")).Append("\"")
                                   .Append(", \"delay\":\"").Append(delayTicks / 10000).Append("ms\"")
                                   .Append(", \"messageType\":\"").Append(messageType).Append("\"")
                                   .Append(", \"local\":\"").Append(local).Append("\"");

                // 进程CPU、内存、磁盘IO、网络使用情况
                jsonSB.Append(", \"performance\":{");
                // next records whether a section was already written, so each later section gets a
                // leading comma and the first one does not.
                bool next = false;
                if (cpu != null)
                {
                    if (next) jsonSB.Append(", ");
                    else next = true;
                    jsonSB.Append("\"cpu\":{\"core\":")
                          .Append(Environment.ProcessorCount)
                          .Append(", \"used\":\"")
                          .Append(cpu.NextValue().ToString("N"))
                          .Append("%\"}");
                }
                if (netup != null && netdown != null)
                {
                    if (next) jsonSB.Append(", ");
                    else next = true;
                    jsonSB.Append("\"network\":{\"up\":\"")
                          .Append(ToolUtils.FormatByteSize((long)netup.NextValue(), true))
                          .Append("/s\", \"down\":\"")
                          .Append(ToolUtils.FormatByteSize((long)netdown.NextValue(), true))
                          .Append("/s\"}");
                }
                if (ioread != null && iowrite != null)
                {
                    if (next) jsonSB.Append(", ");
                    else next = true;
                    jsonSB.Append("\"diskio\":{\"read\":\"")
                          .Append(ToolUtils.FormatByteSize((long)ioread.NextValue(), true))
                          .Append("/s\", \"write\":\"")
                          .Append(ToolUtils.FormatByteSize((long)iowrite.NextValue(), true))
                          .Append("/s\"}");
                }
                // Memory is always written, so the performance object is never empty.
                if (next) jsonSB.Append(", ");
                jsonSB.Append("\"memory\":{\"set\":\"")
                      .Append(ToolUtils.FormatByteSize(Process.GetCurrentProcess().WorkingSet64, true))
                      .Append("\", \"used\":\"")
                      .Append(ToolUtils.FormatByteSize(Environment.WorkingSet, true))
                      .Append("\"}");
                // Closes only the performance object; the root object stays open until Send
                // appends its final brace.
                jsonSB.Append("}"); // json.performace

                // 发起speedTest + os
                // 只在异常的时候测速，所以加了10秒限射。否则在不良网络情况下测速会窃取大量网络资源，导致不良网络下交易正常。
                new Action<StringBuilder>(ReportSpeedTest).BeginInvoke(jsonSB, null, null);
            }
            catch { }
        }

        // 网络探测 + 主机信息探测 
        private static void ReportSpeedTest(StringBuilder sb)
        {
            // zero counts finished probes. Both requests run at the same time, and
            // Interlocked.Increment returns 1 for whichever finishes first and 2 for the other.
            // Only the later callback continues the report, after both delays are stored.
            int zero = 0;
            long liveupdateDelay = 0;
            long baiduDelayTicks = 0;

            RequestAsync(TRADING_LIVEUPDATE, null, (delay) =>
            {
                liveupdateDelay = delay;
                if (Interlocked.Increment(ref zero) >= 2)
                {
                    ReportSpeedTestFix(sb, liveupdateDelay, baiduDelayTicks);
                }
            });
            RequestAsync(BAIDU, null, (delay) => 
            {
                baiduDelayTicks = delay;
                if (Interlocked.Increment(ref zero) >= 2)
                {
                    ReportSpeedTestFix(sb, liveupdateDelay, baiduDelayTicks);
                }
            });
        }

        // 拼装网络测速JSON片段
        private static void ReportSpeedTestFix(StringBuilder sb, long liveupdateDelayTicks, long baiduDelayTicks)
        {
            // Appends both probe times, with a failed probe shown as MAX, and passes the same
            // builder on to ReportSystem.
            sb.Append(", \"speedTest\":{")
                .Append("\"local_liveupdate\":\"").Append(SpeedTestDelay(liveupdateDelayTicks)).Append("\"")
                .Append(", \"baidu\":\"").Append(SpeedTestDelay(baiduDelayTicks)).Append("\"")
                .Append("}");

            ReportSystem(sb);
        }

        // 拼装主机信息JSON片段
        private static void ReportSystem(StringBuilder sb)
        {
            // TickCount milliseconds since start-up become hours, so 7,200,000 gives 2.00.
            // Backslashes in paths are doubled so they read as single ones inside JSON strings.
            sb.Append(", \"system\":{")
                .Append("\"version\":\"").Append(Environment.OSVersion).Append("\"")
                .Append(", \"running(hours)\":").Append((Environment.TickCount / (3600.0 * 1000)).ToString("N"))
                .Append(", \"NetFramework\":\"").Append(Environment.Version).Append("\"")
                .Append(", \"LoginName\":\"").Append(Environment.UserName).Append("\"")
                .Append(", \"UserInteractive\":").Append(Environment.UserInteractive)
                .Append(", \"WorkDir\":\"").Append(Environment.CurrentDirectory.Replace("\\", "\\\\")).Append("\"")
                .Append(", \"SystemDir\":\"").Append(Environment.SystemDirectory.Replace("\\", "\\\\")).Append("\"")
                .Append("}");

            Send(sb);
        }

        // 组件UDP报文并发送
        private static void Send(StringBuilder sb)
        {
            // The closing brace completes the root object opened in Report, and the text goes out
            // as one UTF-8 datagram to the fixed endpoint.
            byte[] data = Encoding.UTF8.GetBytes(sb.Append("}\r\n").ToString());
            client.Send(data, data.Length, endpoint);
        }

    }
}
