/*
 * Stores pending orders as text files, one file per user and exchange, with one
 * AdvanceOrder.ToString line per order. Load reads a file from the newest line to the oldest.
 * Append adds one line unless the file already has more than MAX_COUNT lines, and then raises
 * AppendOne. Write replaces whole files, grouped by each order's exchange. Get builds the path and
 * creates the folder and an empty file when needed, so reads never find a missing file. A shared
 * lock serializes Load, Append and Write.
 */
using System.IO;
using System.Collections.Generic;
using System.Text;
using System;
using JALRITIA.DORVITEC.Trade.Data;

// userId + exchangeId

namespace JALRITIA.DORVITEC.Trade.Controls {
	public static class AdvanceOrderData {
		private const string FILE = "data/{0}/Advance/{1}";
		public static int MAX_COUNT = 500;
		private static object locker = new object();

		private static FileInfo Get(string userId, string exchangeId) {
			FileInfo file = new FileInfo(UserConfig.HOME + string.Format(FILE, userId, exchangeId));
			if (!file.Directory.Exists)
				file.Directory.Create();
			if (!file.Exists)
				file.Create().Close();
			return file;
		}
		public static void Load(string userId, string exchangeId, Action<AdvanceOrder> action) {
			lock(locker) {
				string[] lines = File.ReadAllLines(Get(userId, exchangeId).FullName, Encoding.UTF8);
				// Goes backward so the callback sees the last appended order first; lines that
				// Parse rejects are skipped.
				for (int i = lines.Length - 1; i >= 0; i--) {
					AdvanceOrder order = AdvanceOrder.Parse(lines[i]);
					if (order != null)
						action.Invoke(order);
				}
			}
		}
		
		private static EventHandler<DataEventArgs<AdvanceOrder>> appendOne;
		public static event EventHandler<DataEventArgs<AdvanceOrder>> AppendOne {
			add { appendOne += value; }
			remove { appendOne -= value; }
		}
		public static bool Append(string userId, AdvanceOrder order) {
			lock (locker) {
				string fullName = Get(userId, order.ExchangeId).FullName;
				if (File.ReadAllLines(fullName, Encoding.UTF8).Length > MAX_COUNT)
					return false;
				File.AppendAllText(fullName, order.ToString() + "\r\n", Encoding.UTF8);
			}
			// The event is raised after the lock is released, with a null sender.
			if (appendOne != null)
				appendOne.Invoke(null, new DataEventArgs<AdvanceOrder>(order));
			return true;
		}
		public static void Clear(string userId, string exchangeId) {
			Get(userId, exchangeId).Delete();
		}
		public static void Write(string userId, AdvanceOrder[] orders) {
			lock (locker) {
				Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();
				foreach (AdvanceOrder order in orders) {
					List<string> list;
					if (!dic.TryGetValue(order.ExchangeId, out list)) {
						list = new List<string>();
						dic[order.ExchangeId] = list;
					}
					list.Add(order.ToString());
				}
				// Only exchanges that appear in orders are rewritten; files for other exchanges
				// are left as they are.
				foreach (KeyValuePair<string, List<string>> pair in dic)
					File.WriteAllLines(Get(userId, pair.Key).FullName, pair.Value.ToArray(), Encoding.UTF8);
			}
		}
	}
}
