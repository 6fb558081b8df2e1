using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using JALRITIA.Tests.Screens012;
using Xunit;
using Message = JALRITIA.Net.Message;

namespace JALRITIA.Tests.Screens014
{
    public class BrokerGroupPrivilegeBoundControlTests
    {
        /// <summary>Bindings the test exchange holds: group, strategy, type, exchange, node.</summary>
        readonly List<object[]> bound = new List<object[]>();

        Message Answer(ServiceMode s, Message m)
        {
            Message r = ScreenHost.Reply(m);
            DataRow q = m.IsEmpty ? null : m[0];
            switch (m.Header.GetString("35"))
            {
                case "292": r.NewRow().SetLong("1", 1).SetString("2", "组一"); break;
                case "314": var g = new DataGroup(); g.NewRow().SetLong("1", 10).SetString("2", "方案一"); r.NewRow().SetInt("1", 1).SetGroup("4", g); break;
                case "325":
                    r.NewRow().SetString("1", "EX").SetString("2", "市场").SetString("3", "root").SetInt("4", 3).SetBool("6", true);
                    r.NewRow().SetString("1", "g1").SetString("2", "商品一").SetString("3", "EX").SetInt("4", 1).SetString("5", "3");
                    break;
                case "324": r.NewRow().SetString("1", "市场"); break;
                case "321": bound.Add(new object[] { q.GetLong("1"), q.GetLong("2"), q.GetString("3"), q.GetString("4"), q.GetString("5") }); break;
                case "322": bound.RemoveAll(b => (long)b[0] == q.GetLong("1") && (long)b[1] == q.GetLong("2") && (string)b[4] == q.GetString("5")); break;
                case "323":
                    foreach (object[] b in bound.Where(b => (q["1"] == null || (long)b[0] == q.GetLong("1")) && (q["5"] == null || (string)b[4] == q.GetString("5"))))
                        r.NewRow().SetLong("1", (long)b[0]).SetLong("2", (long)b[1]).SetString("3", (string)b[2]).SetString("4", (string)b[3]).SetString("5", (string)b[4]);
                    break;
                default: return null;
            }
            return r;
        }

        [Fact]
        public void BindingAGroupToAStrategyShowsInTheNextQueryAndUnbindingRemovesIt()
        {
            using (ScreenHost host = ScreenHost.Open("604"))
            {
                host.Answer = Answer;
                host.Pump();
                var tree = host.Field<TreeView>("marketInfoTreeView");
                var grid = host.Field<DataGridView>("dgvBindInfo");
                Assert.Equal("g1", tree.Nodes[0].Nodes[0].Name);

                host.Field<Button>("addButton").PerformClick();
                host.Pump();
                Assert.Contains("请选择市场信息!", host.Shown);
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                host.Field<Button>("addButton").PerformClick();
                host.Pump();
                Assert.Contains("请选择组!", host.Shown);
                Assert.Empty(bound);

                host.Field<ComboBox>("groupCombox").SelectedIndex = 1;
                host.Field<ComboBox>("strategyCombox").SelectedIndex = 1;
                host.Pump();
                host.Field<Button>("addButton").PerformClick();
                host.Pump();
                Assert.Contains("增加成功", host.Shown);
                Assert.Equal(new object[] { 1L, 10L, "1", "EX", "g1" }, bound.Single());
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal(new object[] { "组一", "方案一", "EX" }, new[] { 0, 1, 3 }.Select(i => grid.Rows[0].Cells[i].Value));

                grid.Rows[0].Selected = true;
                host.Pump();
                host.Field<Button>("deleteButton").PerformClick();
                host.Pump();
                Assert.Contains("删除成功", host.Shown);
                Assert.Empty(bound);
                Assert.Equal(0, grid.Rows.Count);
            }
        }
    }
}
