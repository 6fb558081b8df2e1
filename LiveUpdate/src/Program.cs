using System;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.LiveUpdate
{
    static class Program
    {
        /// <summary>
        /// 升级程序入口：检查版本、下载、安装，然后启动主程序或 Move.exe。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
