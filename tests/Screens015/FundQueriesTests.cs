using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Manage.Data;
using Xunit;

namespace JALRITIA.Tests.Screens015
{
    public class FundQueriesTests
    {
        /// <summary>Funds the test exchange holds, member to (available, dynamic equity).</summary>
        readonly Dictionary<string, long[]> funds = new Dictionary<string, long[]> { { "M1", new[] { 1230000L, 4560000L } }, { "M2", new[] { 10000L, 20000L } } };

        /// <summary>Opens the screen with the currencies loaded; 665 answers the funds of the member (tag 1, all if none) in the currency asked (tag 3).</summary>
        Form Open(Desk desk, string type, out JALRITIA.DORVITEC.Controls.DORVITECControl screen)
        {
            JALRITIA.Tests.Screens012.ScreenHost.InitData();
            desk.Answer["665"] = m => Desk.Paged(m, "4", "1", "2", "3", funds.Where(f => m[0].GetString("1") == null || f.Key == m[0].GetString("1")).Select(f =>
                new object[] { "1", f.Key, "2", "会员" + f.Key, "3", m[0].GetString("3"), "4", f.Value[0], "15", f.Value[1], "100", "营业部" }).ToArray());
            var host = new Form { Width = 1200, Height = 700 };
            screen = desk.Open(host, "JALRITIA.DORVITEC.Manage.Risk.Query." + type);
            return host;
        }

        [Fact]
        public void FundQueryRefusesNoCurrencyAndShowsTheMembersFunds()
        {
            var desk = new Desk();
            JALRITIA.DORVITEC.Controls.DORVITECControl screen;
            using (Open(desk, "FundQuery", out screen))
            {
                var grid = Desk.Field<DataGridView>(screen, "dgvFundInfo");
                var currency = Desk.Field<ComboBox>(screen, "currencyCombox");
                currency.SelectedIndex = -1;
                var boxes = Desk.Answering(() => Desk.Field<Button>(screen, "queryButton").PerformClick());
                Assert.Contains(boxes, b => b.Contains("请选择币种!"));
                Assert.Empty(desk.Sent);

                currency.SelectedIndex = 0;
                Desk.Field<Button>(screen, "queryButton").PerformClick();
                Assert.True(desk.Wait(() => grid.Rows.Count == 2));
                Assert.Equal("086", desk.Sent.Last()[0].GetString("3"));
                Assert.Equal(new object[] { "M1", "会员M1", MoneyTransfer.StorageToAccountDisplay(1230000L), MoneyTransfer.StorageToAccountDisplay(4560000L) },
                    new[] { 0, 1, 4, 17 }.Select(i => grid.Rows[0].Cells[i].Value));
            }
        }

        [Fact]
        public void DynamicRightQueryShowsTheEquityOfTheMemberAsked()
        {
            var desk = new Desk();
            JALRITIA.DORVITEC.Controls.DORVITECControl screen;
            using (Open(desk, "FundDynamicRightQuery", out screen))
            {
                var grid = Desk.Field<DataGridView>(screen, "dgvFundInfo");
                Desk.Field<TextBox>(screen, "memberIdTextBox").Text = "M2";
                Desk.Field<Button>(screen, "queryButton").PerformClick();
                Assert.True(desk.Wait(() => grid.Rows.Count == 1));
                Assert.Equal(new object[] { "M2", "营业部", MoneyTransfer.StorageToAccountDisplay(20000L) }, new[] { 0, 2, 3 }.Select(i => grid.Rows[0].Cells[i].Value));
            }
        }
    }
}
