using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data.Member;
using Xunit;

namespace JALRITIA.Tests.Screens014
{
    public class GoodsMemberControlTests
    {
        static List<string> Names(DataGridView grid) =>
            grid.Rows.Cast<DataGridViewRow>().Select(r => (r.Tag as GoodsMember.GoodsMemberInfo)?.ContractorName).ToList();

        [Fact]
        public void QueryAddEditDeleteAgainstTheStandIn()
        {
            using (var server = new StandIn())
            using (var host = new System.Windows.Forms.Form { Width = 1000, Height = 600 })
            {
                var screen = server.Open(host, "JALRITIA.DORVITEC.Manage.Member.GoodsMemberControl");
                var grid = Ui.Field<DataGridView>(screen, "dgvGoodsMember");
                var name = Ui.Field<TextBox>(screen, "txtContractorName");
                var boxes = new List<string>();
                Ui.Field<Button>(screen, "btnQuery").PerformClick();
                Assert.True(Ui.Wait(() => Names(grid).Contains("承包商甲")));

                // An empty name is refused with the screen's message and nothing is sent.
                int sent = server.Sent.Count;
                Ui.Answering(boxes, "确定", () => Ui.Field<Button>(screen, "btnAdd").PerformClick());
                Assert.Contains(boxes, b => b.Contains("承包商名称不能为空!"));
                Assert.Equal(sent, server.Sent.Count);

                name.Text = "承包商乙";
                var goods = Ui.Field<ComboTreeBox>(screen, "cboxGoodIds");
                Assert.True(Ui.Wait(() => goods.Nodes.Count > 1));
                goods.SelectedNode = goods.Nodes.Cast<ComboTreeNode>().Select(n => n.Nodes.Cast<ComboTreeNode>().FirstOrDefault(c => c.Name == "0101")).First(c => c != null);
                Ui.Answering(boxes, "确定", () =>
                {
                    Ui.Field<Button>(screen, "btnAdd").PerformClick();
                    // the query after it asks for the name and goods on the form: only the new one
                    Assert.True(Ui.Wait(() => Names(grid).SequenceEqual(new[] { "承包商乙" })));
                });

                grid.Focus();
                Ui.Wait(() => grid.Focused, ms: 2000);
                grid.ClearSelection();
                grid.Rows[Names(grid).IndexOf("承包商乙")].Selected = true;
                Assert.Equal("0101", goods.SelectedNode?.Name);   // the loaded row shows its bound goods
                name.Text = "承包商丙";
                Ui.Answering(boxes, "是(&Y)", () =>
                {
                    Ui.Field<Button>(screen, "btnUpdate").PerformClick();
                    Assert.True(Ui.Wait(() => Names(grid).Contains("承包商丙") && !Names(grid).Contains("承包商乙")));
                });

                grid.Focus();
                grid.ClearSelection();
                grid.Rows[Names(grid).IndexOf("承包商丙")].Selected = true;
                Ui.Answering(boxes, "是(&Y)", () =>
                {
                    Ui.Field<Button>(screen, "btnDelete").PerformClick();
                    Assert.True(Ui.Wait(() => Names(grid).Count == 0));
                });
                name.Text = "";
                goods.SelectedNode = null;
                Ui.Field<Button>(screen, "btnQuery").PerformClick();
                Assert.True(Ui.Wait(() => Names(grid).SequenceEqual(new[] { "承包商甲" })));
            }
        }
    }
}
