using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace JALRITIA.Tests.Screens014
{
    public class MemberStrategyQueryControlTests
    {
        [Fact]
        public void MemberTreeOpensToAMembersDetailAndItsGroupsStrategies()
        {
            using (var server = new StandIn())
            using (var host = new Form { Width = 1200, Height = 700 })
            {
                server.InitData();
                var screen = server.Open(host, "JALRITIA.DORVITEC.Manage.Member.MemberStrategyQueryControl");
                var tree = Ui.Field<TreeView>(screen, "memberTreeView");
                Assert.True(Ui.Wait(() => tree.Nodes.Count == 1 && Ui.Field<ComboBox>(screen, "clientGroup").Items.Count == 2));
                MethodInfo click = screen.GetType().GetMethod("memberTreeView_NodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);

                // A range node asks the stand-in for its members, a member node for the member.
                click.Invoke(screen, new object[] { tree, new TreeNodeMouseClickEventArgs(tree.Nodes[0], MouseButtons.Left, 1, 0, 0) });
                Assert.True(Ui.Wait(() => tree.Nodes[0].Nodes.Count == 4));
                TreeNode member = tree.Nodes[0].Nodes.Find("C00001001", false).Single();
                Assert.Equal("C00001001[测试会员一]", member.Text);
                click.Invoke(screen, new object[] { tree, new TreeNodeMouseClickEventArgs(member, MouseButtons.Left, 1, 0, 0) });
                Assert.True(Ui.Wait(() => Ui.Field<TextBox>(screen, "memberId").Text == "C00001001"));
                Assert.Equal("测试会员一", Ui.Field<TextBox>(screen, "fullName").Text);

                // Its group's bound strategies (273); a row shows that strategy's deposit tiers (389).
                var bound = Ui.Field<DataGridView>(screen, "dgvBindInfo");
                Assert.True(Ui.Wait(() => bound.Rows.Count == 2));
                Assert.Equal(new object[] { "默认组", "默认交易策略", "市场" }, new[] { 0, 1, 2 }.Select(i => bound.Rows[0].Cells[i].Value));
                bound.Rows[1].Selected = true;
                var tiers = Ui.Field<DataGridView>(screen, "dgvFundRate");
                Assert.True(Ui.Wait(() => tiers.Rows.Count == 2));
                Assert.Equal("递增保证金", tiers.Rows[0].Cells[0].Value);

                // The other row's strategy shows its permission (limit, boxes) and its fees.
                bound.ClearSelection();
                bound.Rows[0].Selected = true;
                var fees = Ui.Field<DataGridView>(screen, "dgvRateInfo");
                Assert.True(Ui.Wait(() => Ui.Field<TextBox>(screen, "goodLimitTextBox").Text == "10000" && fees.Rows.Count == 2));
                Assert.True(Ui.Field<CheckBox>(screen, "buyOpenCheckBox").Checked);
                Assert.Equal("开仓手续费", fees.Rows[0].Cells[1].Value);
            }
        }
    }
}
