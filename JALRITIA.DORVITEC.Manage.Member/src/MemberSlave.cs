/*
 * Lists member slave types in a grid and converts between files, Coder64-encoded UTF-8 text and
 * images. GetStringFromFile produces the text form that GetImageFromString turns back into an
 * image.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Member;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Utils;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Member
{
    public class MemberSlave
    {
        private const int MaxLength = 2000000000;

        /// <summary>
        /// 填充附属信息类型
        /// </summary>
        public static void BindSlaveDataRows(DataGridView grid)
        {
            // A null grid is ignored instead of throwing.
            if (grid == null)
                return;
            // Clearing first makes repeated calls rebuild the rows rather than append duplicates.
            grid.Rows.Clear();
            List<ComboBoxData> datas = DataUtil.MemberSlaveTypeList;
            MemberSlaveInfo slave;
            DataGridViewRow row;
            foreach (ComboBoxData data in datas)
            {
                slave = new MemberSlaveInfo();
                slave.Type = data.DataValue;

                row = new DataGridViewRow();
                // CreateCells builds cells matching the grid's columns, so Cells[0] requires at
                // least one column.
                row.CreateCells(grid);
                // The row's Tag carries a fresh MemberSlaveInfo holding only the type value.
                row.Tag = slave;
                row.Cells[0].Value = data.DataName;
                grid.Rows.Add(row);
            }
        }

        /// <summary>
        /// 字符串转图图片
        /// </summary>
        public static Image GetImageFromString(string utf8Code64String)
        {
            if (String.IsNullOrEmpty(utf8Code64String))
                return null;
            byte[] bytes2 = Coder64.Decode(Encoding.UTF8.GetBytes(utf8Code64String));
            // The stream is left open because Image.FromStream needs it for the image's lifetime.
            MemoryStream ms = new MemoryStream(bytes2);
            return Image.FromStream(ms);
        }

        /// <summary>
        /// 文件转字符串
        /// </summary>
        public static string GetStringFromFile(string filepath)
        {
            if (String.IsNullOrEmpty(filepath))
                return null;
            if (!File.Exists(filepath))
                return null;
            using (FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read))
            using (BinaryReader br = new BinaryReader(fs, Encoding.UTF8))
            {
                // The cast means files larger than Int32.MaxValue bytes cannot be read this way.
                byte[] bytes = br.ReadBytes((Int32)fs.Length);
                if (bytes != null)
                    return Encoding.UTF8.GetString(Coder64.Encode(bytes));
            }
            return null;
        }
    }
}
