using System.Linq;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using Xunit;

namespace JALRITIA.Tests.Screens014
{
    public class MemberQueryControlTests
    {
        [Fact]
        public void QueryShowsTheStandInsMembersPageByPage()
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
                Assert.Equal(new[] { "1000", "1001" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                Assert.Equal("交易所自营", grid.Rows[0].Cells[2].Value);

                pager.Items["nextButton"].PerformClick();
                Assert.True(Ui.Wait(() => grid.Rows.Count == 1 && (string)grid.Rows[0].Cells[0].Value == "1002"));
            }
        }
    }
}
