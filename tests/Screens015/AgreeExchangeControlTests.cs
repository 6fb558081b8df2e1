using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JALRITIA.Tests.Screens015
{
    public class AgreeExchangeControlTests
    {
        [Fact]
        public void AgreementLogOfTheBuyerAskedShownPageByPage()
        {
            var desk = new Desk();
            // 709 answers the agreement log of the buyer asked for (tag 2), one page (tags 8, 9) of 3 records.
            desk.Answer["709"] = m =>
            {
                int start = m[0].GetInt("8");
                var rows = Enumerable.Range(start, 3 - start).Take(2).Select(i => new object[] { "1", "c" + i, "2", 1000000L, "3", 5L + i,
                    "4", m[0].GetString("2"), "5", "买方", "6", true, "7", 0L, "8", 0L, "9", "s1", "10", 100L, "11", true, "12", 0L, "13", false,
                    "14", "M2", "15", "卖方", "16", false, "17", 0L, "18", 0L, "19", "s2", "20", 0L, "21", false, "22", 0L, "23", false,
                    "24", "备注", "98", 1L, "25", true }).ToArray();
                var r = Desk.Paged(m, "4", "1", "2", "3", rows);
                r[0].SetInt("1", 3).SetInt("2", start).SetInt("3", 2);
                return r;
            };
            using (var host = new Form { Width = 1200, Height = 700 })
            {
                var screen = desk.Open(host, "JALRITIA.DORVITEC.Manage.Risk.Query.AgreeExchangeControl");
                var grid = Desk.Field<DataGridView>(screen, "dgvLog");
                var pager = Desk.Field<JALRITIA.DORVITEC.Controls.TurnPageControl>(screen, "turnPageControl");
                Desk.Field<TextBox>(screen, "buyIdTextBox").Text = "M1";
                Desk.Field<Button>(screen, "queryButton").PerformClick();
                Assert.True(desk.Wait(() => grid.Rows.Count == 2 && pager.TotalSize == 3));
                Assert.Equal(new object[] { "c0", "5", "M1", "是", "M2", "成功" }, new[] { 0, 2, 3, 5, 13, 26 }.Select(i => grid.Rows[0].Cells[i].Value));

                pager.Items["nextButton"].PerformClick();
                Assert.True(desk.Wait(() => grid.Rows.Count == 1 && "c2".Equals(grid.Rows[0].Cells[0].Value)));
                Assert.Equal("M1", desk.Sent.Last()[0].GetString("2"));
            }
        }
    }
}
