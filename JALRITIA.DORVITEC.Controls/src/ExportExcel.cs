/*
 * Export entry points for the UI. ExcelExportParameter computes, once per process, the default
 * folder and extension used by the file dialogs. ExportExcel asks the user for a target path,
 * confirms overwriting itself, shows the shared progress form held by ExcelManage, and hands the
 * headers and tables to Npoi for writing. The two Export overloads run the same sequence and
 * differ only in whether a style dictionary is passed on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Controls
{
    public class ExcelExportParameter
    {
        /// <summary>
        /// 文件路径
        /// </summary>
        public static string FilePath { get; private set; }
        /// <summary>
        /// 默认后缀
        /// </summary>
        public static string DefaultSuffix { get; private set; }

        /// <summary>
        /// Runs once before first use; FriendlyName is joined to the base directory only so
        /// FileInfo.Directory yields that directory, giving the "ExcelFiles" folder under it. The
        /// folder is not created here.
        /// </summary>
        static ExcelExportParameter()
        {
            FileInfo theFile = new FileInfo(
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppDomain.CurrentDomain.FriendlyName));
            FilePath = theFile.Directory.FullName + "\\ExcelFiles";
            DefaultSuffix = "xls";
        }
    }
    /// <summary>
    /// 导出excel类
    /// </summary>
    public class ExportExcel
    {
        /// <summary>
        /// 导出文件到excel
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="SheetTables">Excel 页DataTable</param>
        /// <returns></returns>
        public static bool Export(string fileName, List<string> HeadText, DataTable[] SheetTables)
        {
            // Starts true, so cancelling the dialog also returns true; false means the user
            // declined to overwrite, Npoi reported failure, or an exception occurred.
            bool flag = true;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            try
            {

                saveFileDialog.DefaultExt = ExcelExportParameter.DefaultSuffix.ToString();

                // The suggested name is the current date as yyyy-MM-dd followed directly by
                // fileName, with no separator.
                saveFileDialog.FileName = DateTime.Now.ToString("yyyy-MM-dd") + fileName;
                saveFileDialog.Title = "导出";
                // The built-in overwrite prompt is off because the code below asks on its own and
                // deletes the existing file before writing.
                saveFileDialog.OverwritePrompt = false;
                saveFileDialog.InitialDirectory = ExcelExportParameter.FilePath;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The lock is taken on whatever progress form object the field holds at that
                    // moment, so exports sharing that form run one at a time.
                    lock (ExcelManage.initForm)
                    {
                        try
                        {
                            //判断windows存在该文件
                            if (File.Exists(saveFileDialog.FileName))
                            {
                                // Project MessageBox overload with custom buttons; index 0 is the
                                // first button ("是"), which deletes the existing file, and any
                                // other answer returns false, with the finally still hiding and
                                // closing the form.
                                int index = MessageBox.Show(null, "选择路径存在相同文件，是否覆盖？", "提示", MessageBoxIcon.Question, new string[] { "是(&Y)", "否(&N)" }, 1);
                                if (index == 0)
                                {
                                    File.Delete(saveFileDialog.FileName);
                                }
                                else
                                {
                                    return false;
                                }
                            }

                            //开启后台进度条
                            #region

                            if (ExcelManage.initForm.IsDisposed)
                            {
                                // Closing a shown modeless form disposes it, so after the first
                                // export each later one finds the form disposed and builds a new
                                // one here.
                                ExcelManage.initForm = new InitForm();
                            }
                            ExcelManage.initForm.Visible = true;
                            ExcelManage.initForm.SetInformation("Excel导出中，请稍后...");
                            ExcelManage.initForm.Show();
                            #endregion

                            //导出excel数据

                            flag = Npoi.ExportToExcel_NPOI(saveFileDialog.FileName, HeadText, SheetTables);

                        }
                        finally
                        {
                            // Hides and closes the form on every path, including a declined
                            // overwrite and a Npoi failure; exceptions then reach the outer catch
                            // and become false.
                            ExcelManage.initForm.Visible = false;
                            ExcelManage.initForm.Close();
                        }
                    }

                }
            }
            catch (Exception)
            {
                flag = false;
            }
            finally
            {
                saveFileDialog.Dispose();
            }
            return flag;
        }

        /// <summary>
        /// Same flow as the overload above; cellTypes is passed to Npoi unchanged along with the
        /// headers and tables.
        /// </summary>
        public static bool Export(string fileName, List<string> HeadText, DataTable[] SheetTables, Dictionary<int, ExportExcel1.StyleType> cellTypes)
        {
            bool flag = true;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            try
            {

                saveFileDialog.DefaultExt = ExcelExportParameter.DefaultSuffix.ToString();

                saveFileDialog.FileName = DateTime.Now.ToString("yyyy-MM-dd") + fileName;
                saveFileDialog.Title = "导出";
                saveFileDialog.OverwritePrompt = false;
                saveFileDialog.InitialDirectory = ExcelExportParameter.FilePath;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    lock (ExcelManage.initForm)
                    {
                        try
                        {
                            //判断windows存在该文件
                            if (File.Exists(saveFileDialog.FileName))
                            {
                                int index = MessageBox.Show(null, "选择路径存在相同文件，是否覆盖？", "提示", MessageBoxIcon.Question, new string[] { "是(&Y)", "否(&N)" }, 1);
                                if (index == 0)
                                {
                                    File.Delete(saveFileDialog.FileName);
                                }
                                else
                                {
                                    return false;
                                }
                            }

                            //开启后台进度条
                            #region

                            if (ExcelManage.initForm.IsDisposed)
                            {
                                ExcelManage.initForm = new InitForm();
                            }
                            ExcelManage.initForm.Visible = true;
                            ExcelManage.initForm.SetInformation("Excel导出中，请稍后...");
                            ExcelManage.initForm.Show();
                            #endregion

                            //导出excel数据

                            flag = Npoi.ExportToExcel_NPOI(saveFileDialog.FileName, HeadText, SheetTables, cellTypes);

                        }
                        finally
                        {
                            ExcelManage.initForm.Visible = false;
                            ExcelManage.initForm.Close();
                        }
                    }

                }
            }
            catch (Exception)
            {
                flag = false;
            }
            finally
            {
                saveFileDialog.Dispose();
            }
            return flag;
        }
    }
}
