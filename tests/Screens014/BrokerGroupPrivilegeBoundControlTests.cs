using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JALRITIA.Tests.Screens014
{
    public class BrokerGroupPrivilegeBoundControlTests
    {
        [Fact]
        public void BindingAGroupsPlanShowsInTheNextQueryAndUnbindingRemovesIt()
        {
            using (var server = new StandIn())
            using (var host = new System.Windows.Forms.Form { Width = 1200, Height = 700 })
            {
                var screen = server.Open(host, "JALRITIA.DORVITEC.Manage.Member.BrokerGroupPrivilegeBoundControl");
                var tree = Ui.Field<TreeView>(screen, "marketInfoTreeView");
                var group = Ui.Field<ComboBox>(screen, "groupCombox");
                var plan = Ui.Field<ComboBox>(screen, "strategyCombox");
                var grid = Ui.Field<DataGridView>(screen, "dgvBindInfo");
                var add = Ui.Field<Button>(screen, "addButton");
                var boxes = new List<string>();
                Assert.True(Ui.Wait(() => tree.Nodes.Count == 1 && group.Items.Count == 3 && plan.Items.Count == 3));

                tree.SelectedNode = tree.Nodes.Find("0101", true).Single();
                Ui.Answering(boxes, "确定", () => add.PerformClick());
                Assert.Contains(boxes, b => b.Contains("请选择组!"));

                // The group's names show; its seeded binding marks its node, another path takes its second plan.
                group.SelectedIndex = 1;
                Assert.Equal("经纪组一", group.Text);
                Assert.True(Ui.Wait(() => tree.Nodes.Find("02", true).Single().Checked));
                plan.SelectedIndex = 2;
                var rates = Ui.Field<DataGridView>(screen, "dgvRateInfo");
                Assert.True(Ui.Wait(() => rates.Rows.Count == 1 && "返佣费率二".Equals(rates.Rows[0].Cells[1].Value)));
                tree.SelectedNode = tree.Nodes.Find("0101", true).Single();
                Ui.Answering(boxes, "确定", () =>
                {
                    add.PerformClick();
                    Assert.True(Ui.Wait(() => grid.Rows.Count == 1));
                });
                Assert.Contains(boxes, b => b.Contains("增加成功"));
                Assert.Equal(new object[] { "经纪组一", "返佣方案二", "0101" }, new[] { grid.Rows[0].Cells[0].Value, grid.Rows[0].Cells[1].Value, grid.Rows[0].Cells[5].Tag });

                // Deleting it clears the form, so the next query lists every binding: the seeded one is left.
                grid.Rows[0].Selected = true;
                Ui.Answering(boxes, "确定", () =>
                {
                    Ui.Field<Button>(screen, "deleteButton").PerformClick();
                    Assert.True(Ui.Wait(() => boxes.Any(b => b.Contains("删除成功")) && grid.Rows.Count == 1 && (string)grid.Rows[0].Cells[5].Tag == "02"));
                });
            }
        }

        [Fact]
        public void NamesTypedWhileTheListsAreEmptyAreRefused()
        {
            JALRITIA.Tests.ManageData.ManageDataTests.RuntimeSettings();
            using (var host = new System.Windows.Forms.Form { Width = 1200, Height = 700 })
            {
                // The service is down, so no group or plan list arrives.
                var screen = new JALRITIA.DORVITEC.Manage.Member.BrokerGroupPrivilegeBoundControl { Dock = DockStyle.Fill };
                host.Controls.Add(screen);
                host.Show();
                var boxes = new List<string>();
                Ui.Answering(boxes, "确定", () => JALRITIA.DORVITEC.Controls.DORVITECControl.FireActive(screen, host, new Offline(), JALRITIA.DORVITEC.Manage.Data.Datas.Create()));
                foreach (var name in new[] { "group", "strategy" })
                {
                    var box = Ui.Field<ComboBox>(screen, name + "Combox");
                    box.Text = "经纪组一";
                    Ui.Answering(boxes, "确定", () => screen.GetType().GetMethod(name + "Combox_Leave", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(screen, new object[] { box, System.EventArgs.Empty }));
                    Assert.Equal("", box.Text);
                }
                Assert.Equal(2, boxes.Count(b => b.Contains("名称不存在!")));
            }
        }
    }
}
