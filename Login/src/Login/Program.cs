/*
 * Entry point of the login client. It refuses to start without an owner argument and shows the
 * login window, seeded with the remembered user ids from login.users. On success it starts the
 * program named by the SUCCESS_RUN setting and writes the encoded session fields to that program's
 * standard input. The remembered list is then rewritten: after a successful login it gains the
 * logged-in id and loses the ids the window marked for deletion, otherwise it only loses those
 * ids. In both paths duplicate lines collapse, at most 20 ids are kept, and any exception is
 * logged and shown in a message box.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using JALRITIA.Utils;
using JALRITIA.DORVITEC.Controls;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;

namespace JALRITIA.DORVITEC.Login
{
    static class Program
    {
        /// <summary>
        /// The flag is set before the logger is obtained, and the static logger field is assigned
        /// only after it.
        /// </summary>
        static Program()
        {
            LoggerManager.MutexEnabled = true;
            logger = LoggerManager.GetLogger(typeof(Program));
        }

        private static Logger logger;

        /// <summary>
        /// Joins the strings with ", ", and a null array gives an empty string; for example {"C:\",
        /// "D:\"} becomes "C:\, D:\".
        /// </summary>
        private static string ToString(string[] strs)
        {
            StringBuilder builder = new StringBuilder();
            if (strs != null)
            {
                bool first = true;
                foreach (string str in strs)
                {
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        builder.Append(", ");
                    }
                    builder.Append(str);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            logger.Warn("\r\n========客户端启动========\r\n系统：{0}\r\n.Net Framework：{1}\r\n当前目录：{2}\r\n逻辑驱动器：{3}\r\n物理内存：{4}\r\nCPU数：{5}\r\n登录用户名：{6}\r\n========\r\n", Environment.OSVersion, Environment.Version, Environment.CurrentDirectory, ToString(Environment.GetLogicalDrives()), ToolUtils.FormatByteSize(Environment.WorkingSet, false), Environment.ProcessorCount, Environment.UserName);
            MessageBox.TopWindowBackgroundImage = Properties.Resources.TopBackImage;
            MessageBox.BackgroundImage = Properties.Resources.BackImage;
            MessageBox.TopWindowBackgroundLayout = System.Windows.Forms.ImageLayout.Stretch;
            // Without at least one argument no window is shown: the missing owner is logged and
            // Main returns. args[0] itself is only logged.
            if (args.Length == 0)//检查是否是被自动化登录应用程序启动
            {
                logger.Error("No owner.");
                return;
            }
            logger.Warn("Owner " + args[0]);
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Normalizes the base directory to end with exactly one separator, so both
                // "C:\app\" and "C:\app" give "C:\app\" before file names are appended.
                String currDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

                Properities Setting = new Properities();
                Setting.ReLoad(currDir + "Login");
                // The program started after a successful login is the SUCCESS_RUN value from the
                // Login settings file, taken relative to the application directory.
                String successRun = currDir + Setting["SUCCESS_RUN"];
                String[] users = null;
                String userFile = currDir + "login.users";
                // A missing login.users leaves users null, and the window receives that null.
                if (File.Exists(userFile))
                {
                    users = File.ReadAllLines(userFile);
                }
                var form = new LoginWindow(users);
                Application.Run(form);
                // Success is read only after Application.Run returns, that is, after the window
                // has closed.
                if (form.Success)
                {
                    try
                    {
                        // The hand-off holds the password and the ticket, so it goes through the
                        // started client's standard input, not its command line; "Login" is its owner.
                        Process process = new Process()
                        {
                            StartInfo = new ProcessStartInfo(successRun, "Login")
                            {
                                UseShellExecute = false,
                                RedirectStandardInput = true
                            }
                        };
                        process.Start();
                        // Sixteen fields, including this program's own path and the password, are
                        // joined by "\0" in a fixed order and sent as one encoded line. Inserting
                        // or reordering a field shifts the position of every later one.
                        process.StandardInput.WriteLine(Coder64.Encode(form.Ticket + "\0" + form.OperatorId + "\0"
                                               + form.LoginUserId + "\0"
                                               + form.GatewayIp + "\0" + form.GatewayPort + "\0"
                                               + form.QuotationIP + "\0" + form.QuotationPort + "\0"
                                               + form.Locale + "\0"
                                               + form.Password + "\0"
                                               + form.ConnectIP + "\0" + form.ConnectPort + "\0"
                                               + Application.ExecutablePath + "\0"
                                               + form.MemberId + "\0" + form.OpenDay + "\0" + form.LastOpenDay + "\0" + form.ServerTimeTicketsDif));
                        // Closing the stream marks the end of input for the started process.
                        process.StandardInput.Close();
                        // The finally block still runs before this return, so on success the list
                        // is updated there and the code after this if block is skipped.
                        return;
                    }
                    finally
                    {
                        // The file is read again, picking up any change made while the window was
                        // open. This block also runs if starting the process threw, and the
                        // exception then reaches the outer catch.
                        if (File.Exists(userFile))
                        {
                            users = File.ReadAllLines(userFile);
                        }
                        String[] users2;
                        if (users == null || users.Length == 0)
                        {
                            users2 = new String[] { form.LoginUserId };
                        }
                        else
                        {
                            Dictionary<String, Object> dict = new Dictionary<string, object>();
                            // The logged-in id is inserted first so it is always present, and
                            // using dictionary keys drops duplicate lines.
                            dict[form.LoginUserId] = null;
                            foreach (String user in users)
                            {
                                dict[user] = null;
                            }
                            foreach (String user in form.DeleteUserIds)
                            {
                                // An id marked for deletion is kept when it is the one that just
                                // logged in.
                                if (!form.LoginUserId.Equals(user))
                                {
                                    dict.Remove(user);
                                }
                            }
                            int len = dict.Count;
                            // At most 20 ids are written; with 25 distinct ids, the first 20 keys
                            // in the dictionary's enumeration order are kept.
                            if (len > 20)
                            {
                                len = 20;
                            }
                            users2 = new String[len];
                            Dictionary<String, Object>.KeyCollection.Enumerator e = dict.Keys.GetEnumerator();
                            for (int i = 0; i < len && e.MoveNext(); i++)
                            {
                                users2[i] = e.Current;
                            }
                        }
                        File.WriteAllLines(userFile, users2);
                    }
                }
                // Reached only when the login did not succeed. The list is reread and only the
                // deletions are applied, with the same duplicate collapsing and 20-entry cap.
                if (File.Exists(userFile))
                {
                    users = File.ReadAllLines(userFile);
                }
                // A missing file is treated as an empty list, so the file is still written,
                // possibly empty.
                if (users == null)
                {
                    users = new String[0];
                }
                String[] users3;
                Dictionary<String, Object> users3Dict = new Dictionary<string, object>();
                foreach (String user in users)
                {
                    users3Dict[user] = null;
                }
                foreach (String user in form.DeleteUserIds)
                {
                    users3Dict.Remove(user);
                }
                int len3 = users3Dict.Count;
                if (len3 > 20)
                {
                    len3 = 20;
                }
                users3 = new String[len3];
                Dictionary<String, Object>.KeyCollection.Enumerator e3 = users3Dict.Keys.GetEnumerator();
                for (int i = 0; i < len3 && e3.MoveNext(); i++)
                {
                    users3[i] = e3.Current;
                }
                File.WriteAllLines(userFile, users3);
            }
            catch (Exception ex)
            {
                // Any failure, including one while rewriting the user list, is logged with its
                // exception and shown to the user before Main returns.
                logger.Error(ex.Message, ex);
                MessageBox.Show(ex.Message, "错误", Properties.Resources.TopIcon, MessageBoxIcon.Hand, new string[] { "确定" });
            }
        }
    }
}
