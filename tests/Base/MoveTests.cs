using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using JALRITIA.Utils;
using Xunit;

namespace JALRITIA.Tests.Base
{
    public class MoveTests
    {
        [Fact]
        public void MoveListMovesBacksUpDeletesTempAndRestarts()
        {
            string home = Path.Combine(Path.GetTempPath(), "move-" + Guid.NewGuid().ToString("N"));
            string tmp = Path.Combine(home, "tmp_2");
            Directory.CreateDirectory(tmp);
            File.WriteAllText(Path.Combine(tmp, "a.dll"), "new");
            File.WriteAllText(Path.Combine(home, "a.dll"), "old");
            File.WriteAllText(Path.Combine(tmp, "b.dll"), "added");
            string list = Path.Combine(tmp, ".liveupdatemovelist");
            File.WriteAllLines(list, new[] { tmp,
                Coder64.Encode(Path.Combine(tmp, "a.dll")) + " " + Coder64.Encode(Path.Combine(home, "a.dll")) + " " + Coder64.Encode(Path.Combine(home, ".back_2", "a.dll")),
                Coder64.Encode(Path.Combine(tmp, "b.dll")) + " " + Coder64.Encode(Path.Combine(home, "sub", "b.dll")) + " " + Coder64.Encode(Path.Combine(home, ".back_2", "sub", "b.dll")) });
            // The program to restart: a script that leaves a mark.
            string restart = Path.Combine(home, "restart.sh");
            string mark = Path.Combine(home, "restarted");
            File.WriteAllText(restart, "#!/bin/sh\ntouch '" + mark + "'\n");
            Process.Start("chmod", "+x " + restart).WaitForExit();

            MethodInfo main = Assembly.Load("Move").GetType("JALRITIA.DORVITEC.LiveUpdate.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            main.Invoke(null, new object[] { new[] { Coder64.Encode(list), Coder64.Encode(restart) } });

            Assert.Equal("new", File.ReadAllText(Path.Combine(home, "a.dll")));
            Assert.Equal("old", File.ReadAllText(Path.Combine(home, ".back_2", "a.dll")));
            Assert.Equal("added", File.ReadAllText(Path.Combine(home, "sub", "b.dll")));
            Assert.False(Directory.Exists(tmp));
            for (int i = 0; i < 50 && !File.Exists(mark); i++) Thread.Sleep(100);
            Assert.True(File.Exists(mark));
            Directory.Delete(home, true);
        }
    }
}
