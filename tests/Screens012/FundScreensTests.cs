using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using Xunit;
using Message = JALRITIA.Net.Message;

namespace JALRITIA.Tests.Screens012
{
    /// <summary>Manage.Clearing screens opened from their menu.menu lines (501, 502).</summary>
    public class FundScreensTests
    {
        /// <summary>Member funds and adjustment history as the server keeps them: 532 adds, 533 and 665 read.</summary>
        class Funds
        {
            public readonly Dictionary<string, long> Fund = new Dictionary<string, long> { { "C00001001", 1000000 } };
            public readonly List<string[]> History = new List<string[]>();

            public Message Answer(ServiceMode s, Message m)
            {
                Message r = ScreenHost.Reply(m);
                switch (m.Header.GetString("35"))
                {
                    case "665":
                        DataGroup g = new DataGroup();
                        g.NewRow().SetString("1", m[0].GetString("1")).SetString("3", m[0].GetString("3")).SetLong("4", Fund[m[0].GetString("1")]);
                        r.NewRow().SetInt("1", 1).SetInt("2", 0).SetInt("3", 10).SetGroup("4", g);
                        break;
                    case "532":
                        foreach (DataRow row in m)
                        {
                            Fund[row.GetString("1")] += row.GetLong("3");
                            History.Add(new[] { row.GetString("1"), row.GetString("2"), row.GetString("5"), row.GetString("3"), row.GetString("4") });
                        }
                        break;
                    case "533":
                        foreach (string[] h in History.Where(h => m[0].GetString("1") == null || h[0] == m[0].GetString("1")))
                            r.NewRow().SetString("1", h[0]).SetString("3", h[1]).SetString("4", h[2]).SetString("5", h[3]).SetString("6", h[4])
                                .SetInt("100", 0).SetInt("101", 20).SetInt("102", History.Count);
                        if (r.IsEmpty) r.NewRow().SetInt("100", 0).SetInt("101", 20).SetInt("102", 0);
                        break;
                }
                return r;
            }
        }

        [Fact]
        public void FundAdjustShowsTheFundAndAnAdjustmentChangesIt()
        {
            var funds = new Funds();
            using (ScreenHost host = ScreenHost.Open("501"))
            {
                host.Answer = funds.Answer;
                var fundText = host.Field<TextBox>("txtFundAvlb");
                host.Field<TextBox>("clearingId").Text = "C00001001";
                host.Pump();
                Assert.Equal(MoneyTransfer.StorageToAccountDisplay(1000000), fundText.Text);

                // One member: 500.00 as 刷卡.
                host.Field<MoneyTextBox>("amount").Value = 500;
                host.Field<ComboBox>("cboxAdjustType").SelectedIndex = 2;
                host.Field<Button>("adjustButton").PerformClick();
                host.Pump();
                Assert.Contains("可用资金调整成功", host.Shown);
                long after = 1000000 + MoneyTransfer.DisplayToStorage(500);
                Assert.Equal(after, funds.Fund["C00001001"]);
                Assert.Equal(MoneyTransfer.StorageToAccountDisplay(after), fundText.Text);
                Assert.Equal(1, host.Field<DataGridView>("dataGridView").Rows.Count);

            }
        }

        // The 551 reply: 45 adjust-allot rows, the page that the request's start and limit ask for.
        static Message AdjustAllots(ServiceMode s, Message m)
        {
            Message r = ScreenHost.Reply(m);
            int start = m[0].GetInt("4"), limit = m[0].GetInt("5");
            DataGroup g = new DataGroup();
            for (int i = start; i < Math.Min(45, start + limit); i++)
                g.NewRow().SetString("1", "C0000" + (1000 + i)).SetString("3", "CNY").SetLong("5", 1000 * i).SetLong("6", 10 * i).SetInt("4", 1).SetLong("7", 5000);
            r.NewRow().SetInt("100", start).SetInt("101", limit).SetInt("102", 45).SetGroup("103", g);
            return r;
        }

        [Fact]
        public void AdjustAllotQueryPages()
        {
            using (ScreenHost host = ScreenHost.Open("502"))
            {
                host.Answer = AdjustAllots;
                var grid = host.Field<DataGridView>("dataGridView");
                var pager = host.Field<TurnPageControl>("turnPageControl");
                host.Field<Button>("queryButton").PerformClick();
                host.Pump();
                Assert.Equal(45, pager.TotalSize);
                Assert.Equal("C00001000", grid.Rows[0].Cells[0].Value);

                // The next page is asked with the same criteria.
                host.Field<Button>("queryButton").PerformClick();
                typeof(TurnPageControl).GetMethod("NextButton_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(pager, new object[] { null, EventArgs.Empty });
                host.Pump();
                Assert.Equal(20, pager.Start);
                Assert.Equal("C00001020", grid.Rows[0].Cells[0].Value);
            }
        }

        [Fact]
        public void AdjustAllotPageTurnDuringAnExportGoesToTheGridAndTheFileKeepsEveryRow()
        {
            int chunk = RuntimeValues.QueryMaxNumble;
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
            // The save dialog gets the file's path.
            var dialogs = new System.Windows.Forms.Timer { Interval = 50 };
            dialogs.Tick += (s, e) =>
            {
                System.Windows.Forms.Form dialog = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Visible && f.GetType().DeclaringType == typeof(CommonDialog));
                if (dialog == null) return;
                ScreenHost.Find<ComboBox>(dialog, c => c is ComboBox && c.Text.StartsWith("可用资金调整分配方案信息")).Text = file;
                ScreenHost.Find<Button>(dialog, c => c is Button && c.Text == "Save").PerformClick();
            };
            try
            {
                RuntimeValues.QueryMaxNumble = 20;
                dialogs.Start();
                using (ScreenHost host = ScreenHost.Open("502"))
                {
                    host.Answer = AdjustAllots;
                    var grid = host.Field<DataGridView>("dataGridView");
                    var pager = host.Field<TurnPageControl>("turnPageControl");
                    host.Field<Button>("queryButton").PerformClick();
                    host.Pump();
                    Assert.Equal("C00001000", grid.Rows[0].Cells[0].Value);

                    // The export asks for its rows in chunks of 20; the next page is asked before the first chunk comes.
                    host.Field<Button>("btnExport").PerformClick();
                    typeof(TurnPageControl).GetMethod("NextButton_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(pager, new object[] { null, EventArgs.Empty });
                    host.Pump();
                    Assert.Equal(20, pager.Start);
                    Assert.Equal("C00001020", grid.Rows[0].Cells[0].Value);
                    Assert.True(host.Field<Button>("btnExport").Enabled);

                    var import = typeof(Npoi).GetMethod("Import_NPOI", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static, null, new[] { typeof(string) }, null);
                    var sheet = ((System.Data.DataSet)import.Invoke(null, new object[] { file })).Tables[0];
                    Assert.Equal(Enumerable.Range(1000, 45).Select(i => "C0000" + i), sheet.Rows.Cast<System.Data.DataRow>().Select(r => r[1]));
                }
            }
            finally
            {
                RuntimeValues.QueryMaxNumble = chunk;
                dialogs.Dispose();
                File.Delete(file);
            }
        }
    }
}
