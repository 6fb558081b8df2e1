using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using Xunit;

namespace JALRITIA.Tests.Screens014
{
    public class ClientControlForCHTests
    {
        [Fact]
        public void AddsAMemberThatTheNextQueryShowsAndListsCHMembers()
        {
            using (var server = new StandIn())
            using (var host = new System.Windows.Forms.Form { Width = 1200, Height = 700 })
            {
                server.InitData();
                var screen = server.Open(host, "JALRITIA.DORVITEC.Manage.Member.ClientControlForCH");
                var tree = Ui.Field<TreeView>(screen, "memberTreeView");
                var level = Ui.Field<ComboBox>(screen, "clientLevel");
                Assert.True(Ui.Wait(() => tree.Nodes.Count == 1 && level.Items.Count == 3), "tree " + tree.Nodes.Count + " levels " + level.Items.Count);
                Assert.Equal("普通", level.Text);

                // CH candidates, from the stand-in's table.
                Ui.Field<System.Windows.Forms.TabControl>(screen, "tabControl1").SelectedIndex = 1;
                Ui.Find<Button>(screen, b => b.Text == "查询").PerformClick();
                var ch = Ui.Field<DataGridView>(screen, "dgvMemberInfoCH");
                Assert.True(Ui.Wait(() => ch.Rows.Count == 1), "ch rows " + ch.Rows.Count + " sent " + string.Join(",", server.Sent));
                Assert.Equal("CH0001", ch.Rows[0].Cells[0].Value);

                var boxes = new List<string>();
                var add = Ui.Field<Button>(screen, "addButton");
                Ui.Find<Button>(screen, b => b.Text == "重置").PerformClick();
                Ui.Field<TextBox>(screen, "memberId").Text = "12345678";
                int sent = server.Sent.Count;
                Ui.Answering(boxes, "确定", () => add.PerformClick());
                Assert.Contains(boxes, b => b.Contains("必填项不能为空!"));
                Assert.Equal(sent, server.Sent.Count);

                Ui.Field<TextBox>(screen, "fullName").Text = "新会员有限公司";
                Ui.Field<TextBox>(screen, "shortName").Text = "新会员";
                Ui.Field<TextBox>(screen, "txtOfficeName").Text = "一部";
                var region = Ui.Field<ComboTreeBox>(screen, "regionId");
                region.SelectedNode = region.Nodes[0];
                Ui.Field<ComboBox>(screen, "legalCertType").SelectedIndex = 1;
                Ui.Field<TextBox>(screen, "legalMobile").Text = "13900000000";
                Ui.Field<TextBox>(screen, "legalCertNo").Text = "110101198001010000";
                Ui.Field<ComboBox>(screen, "clientLevel").SelectedIndex = 1;
                // 开户日期, emptied by 重置, is filled again by opening its calendar (a click on its button); a typed operator is created first (159).
                var opened = Ui.Field<JALRITIA.DORVITEC.Controls.DateTimePicker>(screen, "createTime");
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(opened, new object[] { new MouseEventArgs(MouseButtons.Left, 1, opened.Width - 5, opened.Height / 2, 0) });
                Assert.True(opened.Value.HasValue);
                Ui.Field<DataGridView>(screen, "operators").Rows[0].Cells[0].Value = "op12345678";
                Ui.Answering(boxes, "确定", () =>
                {
                    add.PerformClick();
                    Assert.True(Ui.Wait(() => boxes.Any(b => b.Contains("添加成功!"))));
                });

                // The next query of the range lists the new member; selecting it loads it by id (252).
                tree.SelectedNode = tree.Nodes[0];
                Assert.True(Ui.Wait(() => tree.Nodes[0].Nodes.ContainsKey("C12345678")));
                Ui.Field<TextBox>(screen, "fullName").Text = "";
                tree.SelectedNode = tree.Nodes[0].Nodes["C12345678"];
                Assert.True(Ui.Wait(() => Ui.Field<TextBox>(screen, "fullName").Text == "新会员有限公司"));
                Assert.Equal("12345678", Ui.Field<TextBox>(screen, "memberId").Text);
                Assert.Equal("op12345678", Ui.Field<DataGridView>(screen, "operators").Rows[0].Cells[0].Value);   // its operator, created by 159
                Assert.True(Ui.Field<CheckedListBox>(screen, "clientIds").GetItemChecked(0));   // its market, from its client id
            }
        }

        [Fact]
        public void EnteringAnExtrasRowBelowTheOperatorRowsWorks()
        {
            JALRITIA.Tests.ManageData.ManageDataTests.RuntimeSettings();
            using (var host = new System.Windows.Forms.Form { Width = 1200, Height = 700 })
            {
                var screen = new JALRITIA.DORVITEC.Manage.Member.ClientControlForCH { Dock = DockStyle.Fill };
                host.Controls.Add(screen);
                host.Show();
                var extras = Ui.Field<DataGridView>(screen, "extras");
                extras.Rows.Add(3);
                extras.CurrentCell = extras[0, 2];   // the operators grid has one row
                Assert.Equal(2, extras.CurrentCellAddress.Y);
            }
        }
    }
}
