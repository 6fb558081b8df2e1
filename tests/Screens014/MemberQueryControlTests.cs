using System.Linq;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using Xunit;

namespace JALRITIA.Tests.Screens014
{
    public class MemberQueryControlTests
    {
        [Fact]
        public void QueryShowsTheMembersMatchingItsFiltersPageByPage()
        {
            using (var server = new StandIn())
            using (var host = new System.Windows.Forms.Form { Width = 1000, Height = 600 })
            {
                var screen = server.Open(host, "JALRITIA.DORVITEC.Manage.Member.MemberQueryControl");
                var grid = Ui.Field<DataGridView>(screen, "members");
                var pager = Ui.Field<TurnPageControl>(screen, "turnPageControl");
                pager.Limit = 2;
                Ui.Field<Button>(screen, "queryButton").PerformClick();
                Assert.True(Ui.Wait(() => grid.Rows.Count == 2 && pager.TotalSize == 3));
                Assert.Equal(new[] { "C00001000", "C00001001" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                Assert.Equal("交易所自营", grid.Rows[0].Cells[2].Value);

                pager.Items["nextButton"].PerformClick();
                Assert.True(Ui.Wait(() => grid.Rows.Count == 1 && (string)grid.Rows[0].Cells[0].Value == "C00001002"));

                // Filters: a short name gives its member with its own values (short name, bank account, status); 无效 the invalid one.
                Ui.Field<TextBox>(screen, "shortName").Text = "会员一";
                Ui.Field<Button>(screen, "queryButton").PerformClick();
                Assert.True(Ui.Wait(() => grid.Rows.Count == 1 && (string)grid.Rows[0].Cells[0].Value == "C00001001"));
                Assert.Equal(new object[] { "会员一", "6222000000001001", "有效" }, new[] { 3, 8, 35 }.Select(i => grid.Rows[0].Cells[i].Value));
                Ui.Field<TextBox>(screen, "shortName").Text = "";
                Ui.Field<RadioButton>(screen, "invalid").Checked = true;
                Ui.Field<Button>(screen, "queryButton").PerformClick();
                Assert.True(Ui.Wait(() => grid.Rows.Count == 1 && (string)grid.Rows[0].Cells[0].Value == "C00001003"));
                Assert.Equal("无效", grid.Rows[0].Cells[35].Value);
            }
        }

        [Fact]
        public void ExportThatCannotBeSentLeavesExportAndQueryWorking()
        {
            using (var server = new StandIn())
            using (var host = new System.Windows.Forms.Form { Width = 1000, Height = 600 })
            {
                var screen = server.Open(host, "JALRITIA.DORVITEC.Manage.Member.MemberQueryControl");
                var grid = Ui.Field<DataGridView>(screen, "members");
                Ui.Field<Button>(screen, "queryButton").PerformClick();
                Assert.True(Ui.Wait(() => grid.Rows.Count == 3));

                // The member service goes down: the export is not sent and says so.
                DORVITECControl.FireInactive(screen, host);
                DORVITECControl.FireActive(screen, host, new Offline(), server.Datas);
                var boxes = new System.Collections.Generic.List<string>();
                Ui.Answering(boxes, "确定", () => Ui.Field<Button>(screen, "btnExport").PerformClick());
                Assert.Contains(boxes, b => b.Contains("发送消息失败!"));
                Assert.True(Ui.Field<Button>(screen, "btnExport").Enabled);

                // Back online, a query fills the grid again.
                DORVITECControl.FireInactive(screen, host);
                DORVITECControl.FireActive(screen, host, server, server.Datas);
                Ui.Field<TextBox>(screen, "shortName").Text = "会员一";
                Ui.Field<Button>(screen, "queryButton").PerformClick();
                Assert.True(Ui.Wait(() => grid.Rows.Count == 1 && (string)grid.Rows[0].Cells[0].Value == "C00001001"));
            }
        }
    }
}
