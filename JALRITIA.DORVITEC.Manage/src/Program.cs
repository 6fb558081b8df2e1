using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Manage
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// Login starts this with its owner argument and hands over one Coder64 line on the standard
        /// input: ticket, operator id, user id, gateway ip and port,
        /// quotation ip and port, locale, password, connect ip and port, Login's path, member id,
        /// open day, last open day and server time difference, joined by \0.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string[] values = (args.Length > 0 ? Coder64.Decode(Console.In.ReadLine()) : "").Split('\0');
            Array.Resize(ref values, 16);
            // The user's folder holds perset, settings, favorites, window and the saved bulletins.
            Directory.CreateDirectory(RuntimeValues.Configuration.GetUserDir(values[2], ""));
            RuntimeValues.SetUserInfo(values[0], values[1], values[2], values[8], values[9], values[10]);
            // Setting the language again reloads menus and connections for the login address and user.
            RuntimeValues.Language = Language.Parse(values[7], RuntimeValues.Language);
            ManagementClient form = new ManagementClient();
            form.FormClosed += (sender, e) => Application.ExitThread();
            Application.Run(form);
            if (form.ReLogin && !string.IsNullOrEmpty(values[11]))
            {
                // Login only runs with an owner argument.
                new Process() { StartInfo = new ProcessStartInfo(values[11], "ManagementClient") { UseShellExecute = true } }.Start();
            }
        }
    }
}
