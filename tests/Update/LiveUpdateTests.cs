using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using JALRITIA.DORVITEC.LiveUpdate;
using JALRITIA.Utils;
using Xunit;

namespace JALRITIA.Tests.Update
{
    /// <summary>LiveUpdate.exe against an HTTP server in the test that serves a folder with Range.</summary>
    public class LiveUpdateTests
    {
        static readonly string Home = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

        static HttpListener Serve(string site, ConcurrentDictionary<string, long> served, out int port)
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            HttpListener http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + port + "/");
            http.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext ctx = http.GetContext();
                        string path = site + ctx.Request.Url.AbsolutePath.TrimStart('/');
                        byte[] data = File.ReadAllBytes(path);
                        string range = ctx.Request.Headers["Range"];
                        int start = range == null ? 0 : int.Parse(range.Substring(6).TrimEnd('-'));
                        ctx.Response.StatusCode = range == null ? 200 : 206;
                        ctx.Response.ContentLength64 = data.Length - start;
                        ctx.Response.OutputStream.Write(data, start, data.Length - start);
                        ctx.Response.Close();
                        served.AddOrUpdate(path, data.Length - start, (k, v) => v + data.Length - start);
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return http;
        }

        [Fact]
        public void InstallsChangedFilesResumingAndBackingUp()
        {
            string root = Path.Combine(Path.GetTempPath(), "liveupdate-" + Guid.NewGuid().ToString("N"));
            string site = root + "/site/", project = root + "/project/", files = site + "test/files_2/";
            Directory.CreateDirectory(files + "sub");
            Directory.CreateDirectory(project + "tmp_2/sub");
            Dictionary<string, string> content = new Dictionary<string, string> { { "same.txt", "same" }, { "changed.txt", "new content" }, { "sub/added.txt", new string('x', 5000) } };
            foreach (var f in content)
                File.WriteAllText(files + f.Key, f.Value);
            File.WriteAllText(site + "test/version", "2\n");
            File.WriteAllLines(site + "test/version_2", new[] { "files_2", "run.sh owner" }
                .Concat(content.Keys.Select(f => new FileInfo(files + f).Length + " " + MD5.FileCode32(files + f) + " " + f)));
            File.WriteAllText(project + "same.txt", "same");
            File.WriteAllText(project + "changed.txt", "old content");
            File.WriteAllText(project + "tmp_2/sub/added.txt", new string('x', 2000));
            File.WriteAllText(project + "run.sh", "#!/bin/sh\necho \"$@\" > " + root + "/started\n");
            System.Diagnostics.Process.Start("chmod", "+x " + project + "run.sh").WaitForExit();

            string config = File.ReadAllText(Home + "LiveUpdate"), address = File.ReadAllText(Home + "UpdateAddress");
            ConcurrentDictionary<string, long> served = new ConcurrentDictionary<string, long>();
            int port;
            HttpListener http = Serve(site, served, out port);
            try
            {
                File.WriteAllText(Home + "LiveUpdate", "PROJECT=test\nPROJECT_HOME=" + project + "\n");
                File.WriteAllText(Home + "UpdateAddress", "http://127.0.0.1:" + port + "/\n");
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    DateTime end = DateTime.Now.AddSeconds(20);
                    while (!File.Exists(root + "/started") && DateTime.Now < end)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                }
                Thread.Sleep(200);
                Assert.Equal("owner", File.ReadAllText(root + "/started").Trim());
                foreach (var f in content)
                    Assert.Equal(f.Value, File.ReadAllText(project + f.Key));
                Assert.Equal("old content", File.ReadAllText(project + ".back_2/changed.txt"));
                Assert.False(served.ContainsKey(files + "same.txt"));
                Assert.Equal(3000, served[files + "sub/added.txt"]);
                Assert.False(Directory.Exists(project + "tmp_2"));
            }
            finally
            {
                http.Stop();
                File.WriteAllText(Home + "LiveUpdate", config);
                File.WriteAllText(Home + "UpdateAddress", address);
                Directory.Delete(root, true);
            }
        }
    }
}
