using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JALRITIA.Tests.Screens015
{
    public class MemberOnlineControlTests
    {
        [Fact]
        public void OnlineOperatorsShownAndAForcedLogOutLeavesTheNextQuery()
        {
            var desk = new Desk();
            // Operators online at the test exchange, id to account; 710 logs out the ids of its rows (tag 1).
            var online = new Dictionary<long, string> { { 1, "op1" }, { 2, "op2" } };
            desk.Answer["699"] = m => Desk.Paged(m, "4", "1", "2", "3", online.Select(o => new object[] { "1", o.Value, "2", "操作员" + o.Key,
                "3", "127.0.0.1", "4", "1", "5", new DateTime(2024, 1, 2, 9, 0, 0), "6", new DateTime(2024, 1, 2, 9, 5, 0), "7", "1.0", "8", "2", "9", o.Key }).ToArray());
            desk.Answer["710"] = m => { foreach (JALRITIA.Net.DataRow r in m) online.Remove(r.GetLong("1")); return Desk.Reply(m); };
            using (var host = new Form { Width = 1200, Height = 700 })
            {
                var screen = desk.Open(host, "JALRITIA.DORVITEC.Manage.Risk.Query.MemberOnlineControl");
                var grid = Desk.Field<DataGridView>(screen, "dgvInfo");
                Desk.Field<Button>(screen, "queryButton").PerformClick();
                Assert.True(desk.Wait(() => grid.Rows.Count == 2));
                Assert.Equal(new object[] { 1L, "op1", "127.0.0.1", "2024-01-02 09:00:00" }, new[] { 0, 1, 5, 7 }.Select(i => grid.Rows[0].Cells[i].Value));

                var boxes = Desk.Answering(() => Desk.Field<Button>(screen, "outButton").PerformClick());
                Assert.Contains(boxes, b => b.Contains("请选择要踢出的在线会员信息!"));
                Assert.DoesNotContain("710", desk.Types);

                grid.Rows[0].Selected = true;
                boxes = Desk.Answering(() =>
                {
                    Desk.Field<Button>(screen, "outButton").PerformClick();
                    Assert.True(desk.Wait(() => grid.Rows.Count == 1 && "op2".Equals(grid.Rows[0].Cells[1].Value)));
                });
                Assert.Contains(boxes, b => b.Contains("踢出成功!"));
                Assert.Equal(1L, desk.Sent.Last(m => m.Header.GetString("35") == "710")[0].GetLong("1"));
            }
        }
    }
}
