using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using Xunit;

namespace JALRITIA.Tests.Controls
{
    public class ControlsTests
    {
        [Fact]
        public void PagingBarMovesAndRaisesPaged()
        {
            var bar = new TurnPageControl { Limit = 20, TotalSize = 95, Start = 40 };
            var pages = new List<DataEventArgs<int, int, TurnPageType>>();
            bar.Paged += (s, e) => pages.Add(e);

            bar.Items["nextButton"].PerformClick();
            bar.Items["previousButton"].PerformClick();
            bar.Items["lastButton"].PerformClick();
            bar.Items["pageTextBox"].Text = "9";
            bar.Items["gotoButton"].PerformClick();

            Assert.Equal(new[] { 60, 20, 80, 80 }, pages.Select(p => p.Data1));
            Assert.All(pages, p => Assert.Equal(20, p.Data2));
            Assert.Equal(TurnPageType.Goto, pages[3].Data3);

            // On the last page the bar cannot move further on.
            bar.Start = 80;
            Assert.False(bar.Items["nextButton"].Enabled);
            Assert.True(bar.Items["firstButton"].Enabled);
        }

        [Fact]
        public void ComboTreeBoxShowsSelectedNode()
        {
            var goods = new ComboTreeNode("金属") { Name = "M" };
            var copper = new ComboTreeNode("铜") { Name = "CU", Tag = 7 };
            goods.Nodes.Add(copper);
            using (var box = new ComboTreeBox())
            {
                box.Nodes.AddRange(new[] { goods });
                box.SelectedNode = box.Nodes[0].Nodes[0];
                Assert.Equal("铜", box.Text);
                Assert.Equal("CU", box.SelectedNode.Name);

                box.SelectedNode = null;
                Assert.Null(box.SelectedNode);
                Assert.Equal("", box.Text);
            }
        }

        private class MoneyBox : MoneyTextBox
        {
            public void Type(string text)
            {
                ((TextBox)this).Text = text;
                OnLostFocus(EventArgs.Empty);
            }

            /// <summary>A key typed at the caret; returns whether the box took it.</summary>
            public bool Press(char c, int caret)
            {
                SelectionStart = caret;
                var e = new KeyPressEventArgs(c);
                OnKeyPress(e);
                return !e.Handled;
            }
        }

        [Fact]
        public void MoneyTextBoxFormatsValueAndParsesTypedText()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                using (var box = new MoneyBox())
                {
                    box.Value = 1234.5;
                    Assert.Equal("$1,234.50", box.Text);

                    box.Type("-12.25");
                    Assert.Equal(-12.25, box.Value);
                    Assert.Equal("($12.25)", box.Text);

                    box.Type("abc");
                    Assert.Equal(0, box.Value);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void MoneyTextBoxTakesIntegerDigitsWhenTheDecimalsAreFull()
        {
            using (var box = new MoneyBox())
            {
                ((TextBox)box).Text = "12.34";
                Assert.True(box.Press('5', 2));     // before the point: 125.34
                Assert.False(box.Press('5', 5));    // a third decimal is still refused
            }
        }

        [Fact]
        public void ListViewSortsRowsInTheOrderItsHeaderShows()
        {
            using (var form = new System.Windows.Forms.Form())
            using (var list = new DoubleBufferedListView { View = View.Details })
            {
                form.Controls.Add(list);
                form.Show();
                list.Columns.Add("合约");
                list.Items.AddRange(new[] { new ListViewItem("B"), new ListViewItem("A"), new ListViewItem("C") });
                Func<string> rows = () => string.Concat(list.Items.Cast<ListViewItem>().Select(i => i.Text));

                list.Sort(0);
                Assert.Equal("合约" + list.UpFlag, list.Columns[0].Text);
                Assert.Equal("ABC", rows());
                list.Sort(0);
                Assert.Equal("合约" + list.DownFlag, list.Columns[0].Text);
                Assert.Equal("CBA", rows());
            }
        }

        [Fact]
        public void EmptyDateTimePickerTakesThePickedDay()
        {
            using (var form = new System.Windows.Forms.Form())
            using (var picker = new JALRITIA.DORVITEC.Controls.DateTimePicker { Value = null })
            {
                form.Controls.Add(picker);
                form.Show();
                DateTime shown = ((System.Windows.Forms.DateTimePicker)picker).Value;
                // A press on the drop-down button opens the calendar on the shown day.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(picker, new object[] { new MouseEventArgs(MouseButtons.Left, 1, picker.Width - 5, picker.Height / 2, 0) });
                Assert.Equal(shown.Date, picker.Value.Value.Date);
            }
        }

        [Fact]
        public void NewDateTimePickerShowsItsNullTextUntilADateIsSet()
        {
            using (var picker = new JALRITIA.DORVITEC.Controls.DateTimePicker())
            {
                var shown = (System.Windows.Forms.DateTimePicker)picker;
                Assert.Null(picker.Value);
                Assert.Equal(" ", shown.CustomFormat);
                picker.Value = new DateTime(2024, 3, 15);
                Assert.Equal(DateTimePickerFormat.Long, shown.Format);
            }
            // Formats set while it is empty show with the first date, not before.
            using (var picker = new JALRITIA.DORVITEC.Controls.DateTimePicker { Format = DateTimePickerFormat.Short, CustomFormat = "yyyy-MM-dd" })
            {
                var shown = (System.Windows.Forms.DateTimePicker)picker;
                Assert.Equal(DateTimePickerFormat.Custom, shown.Format);
                Assert.Equal(" ", shown.CustomFormat);
                picker.Value = new DateTime(2024, 3, 15);
                Assert.Equal(DateTimePickerFormat.Short, shown.Format);
                Assert.Equal("yyyy-MM-dd", shown.CustomFormat);
            }
        }

        private static object CallNpoi(string name, params object[] args)
        {
            return typeof(Npoi).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static, null, args.Select(a => a.GetType()).ToArray(), null)
                .Invoke(null, args);
        }

        [Fact]
        public void ExcelExportFillsExactlyFullSheets()
        {
            Func<DataTable> rows = () =>
            {
                var table = new DataTable();
                table.Columns.Add("id");
                for (int i = 0; i < 50000; i++) table.Rows.Add("M");
                return table;
            };
            var head = new List<string> { "会员编码" };
            string batched = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            string single = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            try
            {
                Assert.True((bool)CallNpoi("CreateExcel_NPOI", batched, head, 50000));
                Assert.True((bool)CallNpoi("FillDatas_NPOI", batched, rows(), 0, 50000));
                Assert.True(File.Exists(batched));
                Assert.True((bool)CallNpoi("ExportToExcel_NPOI", single, head, new[] { rows() }));
                Assert.True(File.Exists(single));
            }
            finally
            {
                File.Delete(batched);
                File.Delete(single);
            }
        }

        [Fact]
        public void ExcelImportSkipsEmptySheetsAndKeepsDateCells()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            try
            {
                using (var workbook = new NPOI.HSSF.UserModel.HSSFWorkbook())
                {
                    var sheet = workbook.CreateSheet("货单");
                    var head = sheet.CreateRow(0);
                    head.CreateCell(0).SetCellValue("日期");
                    head.CreateCell(1).SetCellValue("比例");
                    var row = sheet.CreateRow(1);
                    var date = row.CreateCell(0);
                    date.SetCellValue(new DateTime(2024, 3, 15));
                    date.CellStyle = workbook.CreateCellStyle();
                    date.CellStyle.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("m/d/yy");
                    row.CreateCell(1).SetCellValue(0.25);
                    workbook.CreateSheet("Sheet2");
                    using (var stream = File.Create(file)) workbook.Write(stream);
                }

                var named = (DataSet)CallNpoi("Import_NPOI", file, true);
                Assert.Equal("0.25", named.Tables["货单"].Rows[0][1]);
                var withDecimals = (DataSet)CallNpoi("Import_NPOI", file, true, true);
                Assert.Single(withDecimals.Tables.Cast<DataTable>());
                Assert.Equal(named.Tables["货单"].Rows[0][0], withDecimals.Tables["货单"].Rows[0][0]);
                Assert.Equal("0.25", withDecimals.Tables["货单"].Rows[0][1]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ExcelImportTakesRowsWiderThanTheHeader()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            try
            {
                using (var workbook = new NPOI.HSSF.UserModel.HSSFWorkbook())
                {
                    var sheet = workbook.CreateSheet("货单");
                    var head = sheet.CreateRow(0);
                    head.CreateCell(0).SetCellValue("A");
                    head.CreateCell(1).SetCellValue("B");
                    // A row that starts at the column just past the header, then a row within it.
                    var late = sheet.CreateRow(1);
                    for (int i = 2; i < 5; i++) late.CreateCell(i).SetCellValue("x" + i);
                    var row = sheet.CreateRow(2);
                    row.CreateCell(0).SetCellValue("a");
                    row.CreateCell(1).SetCellValue("b");
                    using (var stream = File.Create(file)) workbook.Write(stream);
                }

                Assert.Equal("a", ((DataSet)CallNpoi("Import_NPOI_Fix", file)).Tables[0].Rows[1][0]);
                Assert.Equal("x2", ((DataSet)CallNpoi("Import_NPOI", file, 5)).Tables[0].Rows[0][2]);
                foreach (var data in new[] { CallNpoi("Import_NPOI", file), CallNpoi("Import_NPOI", file, true), CallNpoi("Import_NPOI", file, true, true) })
                {
                    var table = ((DataSet)data).Tables[0];
                    Assert.Equal("x4", table.Rows[0][4]);
                    Assert.Equal("b", table.Rows[1][1]);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ExcelExportAndImportRoundTrip()
        {
            var npoi = typeof(Npoi);
            var export = npoi.GetMethod("ExportToExcel_NPOI", BindingFlags.NonPublic | BindingFlags.Static, null,
                new[] { typeof(string), typeof(List<string>), typeof(DataTable[]) }, null);
            var import = npoi.GetMethod("Import_NPOI", BindingFlags.NonPublic | BindingFlags.Static, null,
                new[] { typeof(string) }, null);
            var table = new DataTable();
            table.Columns.Add("id");
            table.Columns.Add("name");
            table.Rows.Add("M001", "会员一");
            table.Rows.Add("M002", "会员二");
            table.Rows.Add("007", "北京市,海淀区");
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            try
            {
                Assert.True((bool)export.Invoke(null, new object[] { file, new List<string> { "会员编码", "会员名称" }, new[] { table } }));
                // An existing file is never overwritten.
                Assert.False((bool)export.Invoke(null, new object[] { file, new List<string> { "会员编码" }, new[] { table } }));

                var data = (DataSet)import.Invoke(null, new object[] { file });
                var sheet = data.Tables[0];
                Assert.Equal(new[] { "序号", "会员编码", "会员名称" }, sheet.Columns.Cast<DataColumn>().Take(3).Select(c => c.ColumnName));
                Assert.Equal(3, sheet.Rows.Count);
                Assert.Equal("2", sheet.Rows[1][0]);
                Assert.Equal("M002", sheet.Rows[1][1]);
                Assert.Equal("会员二", sheet.Rows[1][2]);
                // Codes keep their leading zeros and text keeps its commas.
                Assert.Equal("007", sheet.Rows[2][1]);
                Assert.Equal("北京市,海淀区", sheet.Rows[2][2]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void MessageBoxTakesOneButtonString()
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            string shownText = null;
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                // A dialog without the button is closed after 5 s, so the test fails instead of hanging.
                if (++ticks > 50 && Application.OpenForms.Count > 0) Application.OpenForms[0].Close();
                foreach (System.Windows.Forms.Form form in Application.OpenForms)
                {
                    var button = FindButton(form, "确定");
                    if (button != null)
                    {
                        timer.Stop();
                        shownText = form.Text;
                        button.PerformClick();
                        return;
                    }
                }
            };
            timer.Start();

            int index = JALRITIA.DORVITEC.Controls.MessageBox.Show("保存成功", "提示", "确定");

            timer.Dispose();
            Assert.Equal(0, index);
            Assert.Equal("提示", shownText);
        }

        private static Button FindButton(Control parent, string text)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button && c.Text == text) return (Button)c;
                var found = FindButton(c, text);
                if (found != null) return found;
            }
            return null;
        }

        [Fact]
        public void NumberTextBoxRoundsTextWithMoreDecimals()
        {
            using (var box = new NumberTextBox { Decimals = 2 })
            {
                box.Text = "1.999";
                Assert.Equal("2.00", box.Text);
                box.Text = "3.5";
                Assert.Equal("3.5", box.Text);
            }
        }

        [Fact]
        public void FuzzySearchNodeBoxKeepsThePickedNode()
        {
            using (var form = new System.Windows.Forms.Form())
            using (var box = new FuzzySearchNodeBox())
            {
                form.Controls.Add(box);
                form.Show();
                var broker = new TreeNode("经纪人一") { Name = "B01" };
                broker.Nodes.Add(new TreeNode("经纪人二") { Name = "B02" });
                box.NodesAddRange(new[] { broker });

                // The drop-down lists the nodes; a pick in that list is the box's selected node.
                typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(box, new object[] { EventArgs.Empty });
                var list = (TreeView)typeof(FuzzySearchNodeBox).GetField("treeView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                Assert.Equal("B02", list.Nodes[0].Nodes[0].Name);
                list.SelectedNode = list.Nodes[0].Nodes[0];
                Assert.NotNull(box.SelectedNode);
                Assert.Equal("B02", box.SelectedNode.Name);
            }
        }

        [Fact]
        public void FavoritesFileRoundTrip()
        {
            var menus = new Dictionary<string, Favorites.DragDropData>
            {
                { "11", new Favorites.DragDropData { Name = "11", Text = "会员查询" } },
                { "12", new Favorites.DragDropData { Name = "12", Text = "资金查询" } },
            };
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "favorites");
            try
            {
                var saved = new Favorites();
                saved.Create(menus["11"], saved.Items, null);
                var folder = (ToolStripDropDownButton)saved.Create(new Favorites.DragDropData { Name = "F1", Text = "常用", IsCustom = true }, saved.Items, null);
                saved.Create(menus["12"], folder.DropDownItems, folder);
                saved.SaveTo(file);

                var loaded = new Favorites();
                loaded.LoadAndCheck(file, menus);

                Assert.Equal(new[] { "favorites", "11", "F1" }, loaded.Items.Cast<ToolStripItem>().Select(i => i.Name));
                var loadedFolder = (ToolStripDropDownButton)loaded.Items["F1"];
                Assert.Equal("常用", loadedFolder.Text);
                Assert.Equal("12", loadedFolder.DropDownItems[0].Name);
                Assert.Same(menus["12"], loadedFolder.DropDownItems[0].Tag);

                // The same menu, kept in the folder and also at the top after it, reloads in both places.
                loaded.Create(menus["12"], loaded.Items, null);
                loaded.SaveTo(file);
                var reloaded = new Favorites();
                reloaded.LoadAndCheck(file, menus);
                Assert.Equal(new[] { "favorites", "11", "F1", "12" }, reloaded.Items.Cast<ToolStripItem>().Select(i => i.Name));
                Assert.Single(((ToolStripDropDownButton)reloaded.Items["F1"]).DropDownItems.Cast<ToolStripItem>());
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(file), true);
            }
        }
    }
}
