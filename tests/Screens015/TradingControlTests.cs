using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JALRITIA.Tests.Screens015
{
    public class TradingControlTests
    {
        /// <summary>
        /// 162 answers the operator asked (tag 1): an exchange operator (type 1) with its roles (group 11); 696 answers the deals
        /// of the member asked for (tag 2) among the given members.
        /// </summary>
        static Desk Exchange(IEnumerable<string> members)
        {
            var desk = new Desk();
            desk.Answer["162"] = m =>
            {
                var r = Desk.Paged(m, "4", "1", "2", "3", new object[] { "1", 1L, "2", m[0].GetString("1"), "3", "管理员", "5", "1" });
                r[0].GetGroup("4")[0].SetGroup("11", new JALRITIA.Net.DataGroup());
                r[0].GetGroup("4")[0].GetGroup("11").NewRow().SetLong("1", 1L).SetString("2", "系统管理员");
                return r;
            };
            desk.Answer["696"] = m => Desk.Paged(m, "4", "1", "2", "3", members.Where(id => id == m[0].GetString("2")).Select(id =>
                new object[] { "1", "D-" + id, "2", id, "3", "M9", "4", "c1", "5", true, "6", "0", "7", "0", "8", "0", "9", 1000000L, "10", 3L,
                    "11", 0L, "12", 0L, "13", 0L, "14", 0L, "15", 0L, "16", "1", "18", "O1", "19", "O2", "21", 0L, "22", 1.0 }).ToArray());
            return desk;
        }

        [Fact]
        public void MemberTradesOfTheExchangeShownAndAMalformedBoundRefused()
        {
            var desk = Exchange(new[] { "M1", "M2" });
            using (var host = new Form { Width = 1200, Height = 700 })
            {
                var screen = desk.Open(host, "JALRITIA.DORVITEC.Manage.Risk.Query.TradingControl");
                Assert.True(desk.Wait(() => screen.Enabled));
                var grid = Desk.Field<DataGridView>(screen, "dgvDealInfo");
                // An exchange operator sees the opposite member and the order code.
                Assert.True(grid.Columns[11].Visible && grid.Columns[18].Visible);
                var query = Desk.Field<Button>(screen, "btnQuery");

                Desk.Field<TextBox>(screen, "txtDealLow").Text = "99999999999999999999";
                int sent = desk.Sent.Count;
                var boxes = Desk.Answering(() => query.PerformClick());
                Assert.Contains(boxes, b => b.Contains("交易数量下限含有非法字符!"));
                Assert.Equal(sent, desk.Sent.Count);

                Desk.Field<TextBox>(screen, "txtDealLow").Text = "";
                Desk.Field<TextBox>(screen, "txtMemberId").Text = "M2";
                query.PerformClick();
                Assert.True(desk.Wait(() => grid.Rows.Count == 1 && query.Enabled));
                Assert.Equal(new object[] { "D-M2", "M2", "c1", "买入", "3" }, new[] { 0, 1, 2, 3, 6 }.Select(i => grid.Rows[0].Cells[i].Value));
            }
        }

        [Fact]
        public void ExportOfDealsGoneSinceTheQueryEndsAndGivesTheButtonsBack()
        {
            var members = new List<string> { "M2" };
            var desk = Exchange(members);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            using (var host = new Form { Width = 1200, Height = 700 })
            {
                var screen = desk.Open(host, "JALRITIA.DORVITEC.Manage.Risk.Query.TradingControl");
                Assert.True(desk.Wait(() => screen.Enabled));
                var grid = Desk.Field<DataGridView>(screen, "dgvDealInfo");
                var query = Desk.Field<Button>(screen, "btnQuery");
                var export = Desk.Field<Button>(screen, "btnExport");
                Desk.Field<TextBox>(screen, "txtMemberId").Text = "M2";
                query.PerformClick();
                Assert.True(desk.Wait(() => grid.Rows.Count == 1 && query.Enabled));

                // The deal is gone when the export asks for it: the export ends, and a new query shows the grid again.
                members.Clear();
                try
                {
                    var boxes = Desk.Answering(() =>
                    {
                        Desk.SavingAs(file, () => export.PerformClick());
                        Assert.True(desk.Wait(() => query.Enabled && export.Enabled));
                    });
                    Assert.Contains(boxes, b => b.Contains("导出完成!"));
                    query.PerformClick();
                    Assert.True(desk.Wait(() => grid.Rows.Count == 0 && query.Enabled));
                }
                finally
                {
                    foreach (Form form in Application.OpenForms.OfType<JALRITIA.DORVITEC.Controls.InitForm>().ToList()) form.Close();
                    File.Delete(file);
                }
            }
        }
    }
}
