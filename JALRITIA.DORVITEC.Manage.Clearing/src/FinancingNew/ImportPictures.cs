/*
 * Lets the user pick one or more image files in a Windows dialog, reads a file's full contents as
 * bytes, and turns a byte array into an Image. The three static methods share no state; the output
 * of each fits the input of the next. Each returns null on cancellation, a missing file or any
 * exception rather than throwing.
 */
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace JALRITIA.DORVITEC.Manage.Clearing.FinancingNew
{
    public class ImportPictures
    {

        /// <summary>
        /// 选择图片文件
        /// </summary>
        /// <returns>图片文件名</returns>
        public static string[] SelectPicturePath()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "选择图片";
            dlg.Multiselect = true;
            dlg.Filter = "图片文件(*.bmp;*.jpg;*.jpeg;*.gif;*.png)|*.jpg;*.jpeg;*.gif;*.png;*.bmp";
            try
            {
                // Any result other than OK, such as Cancel, yields null rather than an empty
                // array.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    return dlg.FileNames;
                }
                else
                    return null;
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// 根据图片名读取图片数据
        /// </summary>
        /// <param name="path">图片名</param>
        /// <returns>图片数据</returns>
        public static byte[] ReadPictureBytes(string path)
        {
            // A null, empty or nonexistent path returns null before any file is opened.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            try
            {
                using (FileStream fstrem = new FileStream(path, FileMode.Open, FileAccess.Read))
                using (BinaryReader reader = new BinaryReader(fstrem, Encoding.UTF8))
                {
                    // Reads the whole file in one call; the UTF8 encoding plays no part in raw
                    // byte reads.
                    return reader.ReadBytes((int)fstrem.Length);
                }
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// 图片数据转换为图片
        /// </summary>
        /// <param name="bytes">图片数据</param>
        /// <returns>图片</returns>
        public static Image LoadImageFromBytes(byte[] bytes)
        {
            try
            {
                MemoryStream stream = new MemoryStream(bytes);
                return Image.FromStream(stream);
            }
            catch
            {
                // Null input or bytes that are not a readable image format end here as null.
                return null;
            }
        }
    }
}
