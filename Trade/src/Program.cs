using System;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;

using JALRITIA.Logs;
using JALRITIA.Utils;
using JALRITIA.DORVITEC.Trade.Controls;

namespace JALRITIA.DORVITEC.Trade
{
	static class Program
	{
		/// <summary>
		/// The trade client is started by Login with its owner argument and one line on the standard
		/// input: Coder64 of ticket, operatorId,
		/// userId, gatewayIp, gatewayPort, quotationIp, quotationPort, locale, password, connectIp,
		/// connectPort, loginExePath, memberId, openDay, lastOpenDay, serverTimeTicksDif joined by '\0'.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Logger logger = LoggerManager.GetLogger(typeof(Program));
			if (args.Length == 0)
			{
				logger.Error("No hand-off.");
				return;
			}
			string[] a = Coder64.Decode(Console.In.ReadLine()).Split('\0');
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			TradeMainForm form;
			try
			{
				form = Start(a);
			}
			catch (Exception ex)
			{
				logger.Error(ex.Message, ex);
				JALRITIA.DORVITEC.Controls.MessageBox.Show(ex.Message, "错误", MessageBoxIcon.Hand, new string[] { "确定" });
				return;
			}
			Run(form, a[11]);
		}

		/// <summary>
		/// Runs the main window; after a log-out Login is started again.
		/// </summary>
		internal static void Run(TradeMainForm form, string loginExePath)
		{
			Application.Run(form);
			if (form.ReLogin)
				StartLogin(loginExePath);
		}

		/// <summary>
		/// Loads the settings the pages read and creates the main window from the decoded fields.
		/// </summary>
		internal static TradeMainForm Start(string[] a)
		{
			ArbitrageConfig.Load();
			IPEndPoint authIpp = new IPEndPoint(IPAddress.Parse(a[9]), int.Parse(a[10]));
			Datas.TradeConfig = TradeConfig.Load(authIpp);
			BillPage.BillConfig = BillConfig.Load(a[7], authIpp);
			return new TradeMainForm(a);
		}

		/// <summary>
		/// Log out: Login is started again, with this program as its owner, the way Login starts
		/// the trade client.
		/// </summary>
		internal static void StartLogin(string loginExePath)
		{
			new Process()
			{
				StartInfo = new ProcessStartInfo(loginExePath, "Trade") { UseShellExecute = true }
			}.Start();
		}
	}
}
