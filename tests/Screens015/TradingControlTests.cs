using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JALRITIA.Tests.Screens015
{
    public class TradingControlTests
    {
        [Fact]
        public void MemberTradesOfTheExchangeShownAndAMalformedBoundRefused()
        {
            var desk = new Desk();
            desk.Answer["162"] = m => Desk.Paged(m, "4", "1", "2", "3");
            // 696 answers the deals of the member asked for (tag 2).
            desk.Answer["696"] = m => Desk.Paged(m, "4", "1", "2", "3", new[] { "M1", "M2" }.Where(id => id == m[0].GetString("2")).Select(id =>
                new object[] { "1", "D-" + id, "2", id, "3", "M9", "4", "c1", "5", true, "6", "0", "7", "0", "8", "0", "9", 1000000L, "10", 3L,
                    "11", 0L, "12", 0L, "13", 0L, "14", 0L, "15", 0L, "16", "1", "18", "O1", "19", "O2", "21", 0L, "22", 1.0 }).ToArray());
            using (var host = new Form { Width = 1200, Height = 700 })
            {
                var screen = desk.Open(host, "JALRITIA.DORVITEC.Manage.Risk.Query.TradingControl");
                Assert.True(desk.Wait(() => screen.Enabled));
                var grid = Desk.Field<DataGridView>(screen, "dgvDealInfo");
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
    }
}
