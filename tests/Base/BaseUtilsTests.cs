using System;
using System.IO;
using System.Linq;
using JALRITIA.Logs;
using JALRITIA.Utils;
using Xunit;

namespace JALRITIA.Tests.Base
{
    public class BaseUtilsTests
    {
        static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "base-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Runs in an AppDomain whose base folder holds the log.ini (LoggerManager.HOME).</summary>
        static void WriteLogLines()
        {
            Logger logger = LoggerManager.GetLogger(typeof(BaseUtilsTests));
            logger.Debug("hidden");
            for (int i = 0; i < 40; i++)
                logger.Info("line {0} of the size appender", i);
        }

        [Fact]
        public void LogIniAppendersWriteAndRollBySize()
        {
            string dir = TempDir();
            File.Copy(typeof(LoggerManager).Assembly.Location, Path.Combine(dir, "JALRITIA.dll"));
            File.Copy(typeof(BaseUtilsTests).Assembly.Location, Path.Combine(dir, "JALRITIA.Tests.dll"));
            File.WriteAllLines(Path.Combine(dir, "log.ini"), new[] {
                "# root to the console, this namespace to a file rolled at 1K",
                "rootLogger=ERROR,con",
                "appender.con.type=Console",
                "logger.JALRITIA.Tests.Base=INFO,file1",
                "appender.file1.type=Size,1K,2",
                "appender.file1.format=level,%t:s,%m",
                "appender.file1.filename=base.log" });
            AppDomain domain = AppDomain.CreateDomain("log", null, new AppDomainSetup { ApplicationBase = dir });
            try { domain.DoCallBack(WriteLogLines); }
            finally { AppDomain.Unload(domain); }

            string log = Path.Combine(dir, "logs", "base.log");
            string all = string.Join("\n", new[] { log + ".1", log }.Where(File.Exists).Select(File.ReadAllText));
            Assert.Contains("INFO  BaseUtilsTests.WriteLogLines - line 39 of the size appender", all);
            Assert.DoesNotContain("hidden", all);
            Assert.True(File.Exists(log + ".1"));
            Assert.True(new FileInfo(log + ".1").Length >= 1024);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void PropertiesReadAndWrite()
        {
            string dir = TempDir();
            string file = Path.Combine(dir, "Login");
            File.WriteAllLines(file, new[] { "# comment", "", " SUCCESS_RUN = Manage.exe ", "url=http://h/a=b", "no equals sign" });
            var p = new Properities();
            p.ReLoad(file);
            Assert.Equal("Manage.exe", p["SUCCESS_RUN"]);
            Assert.Equal("http://h/a=b", p["url"]);
            Assert.Null(p["missing"]);
            Assert.Equal(2, p.Count());
            p["lang"] = "zh-CN";
            p.Write(file);
            var q = new Properities();
            q.ReLoad(file);
            Assert.Equal("zh-CN", q["lang"]);
            Assert.Equal("Manage.exe", q["SUCCESS_RUN"]);
            Assert.Equal(3, File.ReadAllLines(file).Length);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ResultCodesAndImagesComeFromTheEmbeddedResources()
        {
            // JALRITIA.DORVITEC.Resources' own table (texts from its designer's comments), then JALRITIA.Resources' base table (keys, no texts).
            Assert.Equal("找不到与[{0}]相关联的应用程序[10001]", JALRITIA.DORVITEC.Resources.GetResultCode(10001));
            Assert.Equal("[-634]", JALRITIA.DORVITEC.Resources.GetResultCode(-634));
            Assert.Equal("123456", JALRITIA.DORVITEC.Resources.GetResultCode(123456));
            Assert.NotNull(JALRITIA.DORVITEC.Properties.Resources.Skin_TopWindowBar);
            Assert.NotNull(JALRITIA.DORVITEC.Properties.Resources.Logo);
        }

        [Fact]
        public void Coder64UsesItsOwnAlphabet()
        {
            // Not standard Base64: the alphabet starts with the digits (the hand-off round trip is LoginTests').
            Assert.Equal("OM8=", Coder64.Encode("ab"));
        }
    }
}
