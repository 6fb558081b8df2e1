using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Manage.Runtime;
using Xunit;

namespace JALRITIA.Tests.Screens015
{
    public class MonthPositionAdjustControlTests
    {
        /// <summary>A user's left click on the check box of a row, through the grid's mouse handling.</summary>
        static void ClickCheckBox(DataGridView grid, int row)
        {
            var cell = grid.GetCellDisplayRectangle(0, row, false);
            var at = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            foreach (string on in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(Control).GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { at });
            Application.DoEvents();
        }

        /// <summary>Whether the check box of a row is drawn with its check mark (dark pixels in its middle).</summary>
        static bool DrawnTicked(DataGridView grid, int row)
        {
            var cell = grid.GetCellDisplayRectangle(0, row, false);
            using (var image = new Bitmap(grid.Width, grid.Height))
            {
                grid.DrawToBitmap(image, new Rectangle(0, 0, grid.Width, grid.Height));
                int dark = 0;
                for (int x = -4; x <= 4; x++)
                    for (int y = -4; y <= 4; y++)
                        if (image.GetPixel(cell.X + cell.Width / 2 + x, cell.Y + cell.Height / 2 + y).GetBrightness() < 0.3f) dark++;
                return dark > 3;
            }
        }

        [Fact]
        public void EmptyContractRefusedQueryShownAndAdjustmentChangesNextQuery()
        {
            var desk = new Desk();
            long adjusted = 0;
            // 679 answers the position of member M1 in the contract asked for; 886 adds its quantity (tag 6) to what is adjusted.
            desk.Answer["679"] = m => Desk.Paged(m, "4", "1", "2", "3", new object[] { "1", "M1", "2", "会员一", "3", m[0].GetString("1"), "4", true,
                "5", 10L - adjusted, "6", 5L, "7", 0L, "8", 10L - adjusted, "9", adjusted });
            desk.Answer["886"] = m => { adjusted += m[0].GetLong("6"); return Desk.Reply(m); };
            using (var host = new Form { Width = 1200, Height = 700 })
            {
                var screen = desk.Open(host, "JALRITIA.DORVITEC.Manage.Risk.MonthPositionAdjustControl");
                var grid = Desk.Field<DataGridView>(screen, "dgvMemberPosition");
                var boxes = Desk.Answering(() => Desk.Field<Button>(screen, "btn1").PerformClick());
                Assert.Contains(boxes, b => b.Contains("请填写合同编码"));
                Assert.Empty(desk.Sent);

                Desk.Field<TextBox>(screen, "contractId").Text = "c1";
                Desk.Field<TextBox>(screen, "adjustMu").Text = "2";
                Desk.Field<Button>(screen, "btn1").PerformClick();
                Assert.True(desk.Wait(() => grid.Rows.Count == 1));
                Assert.Equal("0", grid.Rows[0].Cells[8].Value);

                // A click on the check box ticks the row as drawn; adjust it: 5 at 102.5, then the re-query shows 5 adjusted.
                ClickCheckBox(grid, 0);
                Assert.True((bool)grid.Rows[0].Cells[0].Value);
                Assert.True(DrawnTicked(grid, 0));
                grid.Rows[0].Cells[10].Value = "102.5";
                boxes = Desk.Answering(() =>
                {
                    Desk.Field<Button>(screen, "button1").PerformClick();
                    Assert.True(desk.Wait(() => grid.Rows.Count == 1 && "5".Equals(grid.Rows[0].Cells[8].Value)));
                });
                Assert.Contains(boxes, b => b.Contains("调整成功!"));
            }
        }

        [Fact]
        public void QueryFindingNoPositionsShowsAnEmptyGrid()
        {
            var desk = new Desk();
            // 679 finds the position of M1 in c1 only; for another contract it answers just the paging (tags 1 total, 2 start,
            // 3 limit), with no record group.
            desk.Answer["679"] = m => m[0].GetString("1") == "c1"
                ? Desk.Paged(m, "4", "1", "2", "3", new object[] { "1", "M1", "2", "会员一", "3", "c1", "4", true, "5", 10L, "6", 5L, "7", 0L, "8", 10L, "9", 0L })
                : Desk.Reply(m, new object[] { "1", 0L, "2", 0L, "3", 20L });
            using (var host = new Form { Width = 1200, Height = 700 })
            {
                var screen = desk.Open(host, "JALRITIA.DORVITEC.Manage.Risk.MonthPositionAdjustControl");
                var grid = Desk.Field<DataGridView>(screen, "dgvMemberPosition");
                var pager = Desk.Field<JALRITIA.DORVITEC.Controls.TurnPageControl>(screen, "turnPageControl");
                var query = Desk.Field<Button>(screen, "btn1");
                Desk.Field<TextBox>(screen, "adjustMu").Text = "2";
                foreach (string contract in new[] { "c1", "c2" })
                {
                    Desk.Field<TextBox>(screen, "contractId").Text = contract;
                    query.PerformClick();
                    int rows = contract == "c1" ? 1 : 0;
                    Assert.True(desk.Wait(() => query.Enabled && grid.Rows.Count == rows));
                    Assert.Equal(rows, pager.TotalSize);
                }
            }
        }
    }
}
