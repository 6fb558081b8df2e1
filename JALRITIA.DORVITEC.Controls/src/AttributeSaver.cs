using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Controls
{
    /// <summary>
    /// 保存和恢复窗体布局：窗体的位置、大小和状态，以及选项卡中表格的列宽和列顺序。
    /// 文件每行一个 "键=值"。
    /// </summary>
    public static class AttributeSaver
    {
        private static readonly Properities attributes = new Properities();
        private static string file;

        /// <summary>
        /// 读取布局文件，之后的保存都写入该文件。
        /// </summary>
        public static void LoadFrom(string file)
        {
            lock (attributes)
            {
                AttributeSaver.file = file;
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
                attributes.ReLoad(file);
            }
        }

        /// <summary>
        /// 恢复窗体的位置、大小和状态，窗体关闭时（CanSaveAttribute 为 true）保存它们。
        /// </summary>
        public static void FormActive(Form form)
        {
            string value;
            lock (attributes)
            {
                value = attributes[form.Name];
            }
            if (value != null)
            {
                string[] v = value.Split(',');
                int x, y, w, h, state;
                if (v.Length == 5 && int.TryParse(v[0], out x) && int.TryParse(v[1], out y) && int.TryParse(v[2], out w)
                    && int.TryParse(v[3], out h) && int.TryParse(v[4], out state))
                {
                    form.StartPosition = FormStartPosition.Manual;
                    form.Bounds = new Rectangle(x, y, w, h);
                    form.WindowState = (FormWindowState)state == FormWindowState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal;
                }
            }
            form.FormClosing -= Form_FormClosing;
            form.FormClosing += Form_FormClosing;
        }

        private static void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            Form form = sender as Form;
            if (e.Cancel || !form.CanSaveAttribute)
            {
                return;
            }
            Rectangle r = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            lock (attributes)
            {
                attributes[form.Name] = string.Join(",", r.X, r.Y, r.Width, r.Height, (int)form.WindowState);
            }
            Write();
        }

        /// <summary>
        /// 恢复选项卡中表格的列宽和列顺序。
        /// </summary>
        public static void Active(Control page, Control tabControl)
        {
            foreach (DataGridView grid in FindGrids(page))
            {
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    string value;
                    lock (attributes)
                    {
                        value = attributes[Key(page, tabControl, grid, column)];
                    }
                    string[] v = value == null ? new string[0] : value.Split(',');
                    int width, index;
                    if (v.Length == 2 && int.TryParse(v[0], out width) && int.TryParse(v[1], out index)
                        && index >= 0 && index < grid.Columns.Count)
                    {
                        column.Width = width;
                        column.DisplayIndex = index;
                    }
                }
            }
        }

        /// <summary>
        /// 保存选项卡中表格的列宽和列顺序，并写入文件。
        /// </summary>
        public static void Save(Control page, Control tabControl)
        {
            foreach (DataGridView grid in FindGrids(page))
            {
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    lock (attributes)
                    {
                        attributes[Key(page, tabControl, grid, column)] = column.Width + "," + column.DisplayIndex;
                    }
                }
            }
            Write();
        }

        private static string Key(Control page, Control tabControl, DataGridView grid, DataGridViewColumn column)
        {
            return tabControl.Name + "/" + page.Name + "/" + grid.Name + "/" + column.Name;
        }

        private static IEnumerable<DataGridView> FindGrids(Control control)
        {
            foreach (Control c in control.Controls)
            {
                if (c is DataGridView)
                {
                    yield return c as DataGridView;
                }
                foreach (DataGridView grid in FindGrids(c))
                {
                    yield return grid;
                }
            }
        }

        private static void Write()
        {
            lock (attributes)
            {
                if (file == null)
                {
                    return;
                }
                attributes.Write(file);
            }
        }
    }
}
