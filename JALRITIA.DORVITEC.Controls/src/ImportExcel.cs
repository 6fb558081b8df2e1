/*
 * Import entry points for the UI. Each method shows an open-file dialog that starts in
 * ExcelExportParameter.FilePath, passes the chosen path to one of the Npoi import routines and
 * disposes the dialog in finally. The methods that return a DataSet give an empty DataSet on
 * cancel and null on any exception. The methods with an out parameter use their bool only to say
 * whether the user picked a file.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Controls
{
    public class ImportExcel
    {
        /// <summary>
        /// 返回一个DataSet
        /// </summary>
        /// <returns></returns>
        public static DataSet Import()
        {
            // Three outcomes: the Npoi result on OK, an empty DataSet on cancel, and null if the
            // dialog or the import throws, so callers can tell a cancel from a failure.
            DataSet retDataSet = null;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            try
            {
                // DefaultExt only fills in a typed name that lacks an extension; no Filter is set,
                // so the dialog lists all files.
                openFileDialog.DefaultExt = ExcelExportParameter.DefaultSuffix.ToString();
                openFileDialog.Title = "导入";
                openFileDialog.InitialDirectory = ExcelExportParameter.FilePath;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    retDataSet = Npoi.Import_NPOI(openFileDialog.FileName);
                }
                else
                {
                    retDataSet = new DataSet();
                }
            }
            catch (Exception)
            {
                retDataSet = null;
            }
            finally
            {
                openFileDialog.Dispose();
            }

            return retDataSet;
        }
        /// <summary>
        /// 返回一个布尔值
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>

        public static bool Import(out DataSet data)
        {
            // isSuccess is set before the import runs, so true means only that a file was chosen;
            // if Import_NPOI throws, the result is still true with data null. Cancel gives false
            // with data null.
            data = null;
            bool isSuccess = false;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            try
            {
                openFileDialog.DefaultExt = ExcelExportParameter.DefaultSuffix.ToString();
                openFileDialog.Title = "导入";
                openFileDialog.InitialDirectory = ExcelExportParameter.FilePath;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    isSuccess = true;
                    data = Npoi.Import_NPOI(openFileDialog.FileName);

                }
            }
            catch (Exception)
            {
                data = null;
            }
            finally
            {
                openFileDialog.Dispose();
            }

            return isSuccess;
        }

        /// <summary>
        /// Same contract as Import(out DataSet), but reads through Import_NPOI_Fix.
        /// </summary>
        public static bool ImportFix(out DataSet data)
        {
            data = null;
            bool isSuccess = false;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            try
            {
                openFileDialog.DefaultExt = ExcelExportParameter.DefaultSuffix.ToString();
                openFileDialog.Title = "导入";
                openFileDialog.InitialDirectory = ExcelExportParameter.FilePath;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    isSuccess = true;
                    data = Npoi.Import_NPOI_Fix(openFileDialog.FileName);

                }
            }
            catch (Exception)
            {
                data = null;
            }
            finally
            {
                openFileDialog.Dispose();
            }

            return isSuccess;
        }
        /// <summary>
        /// 返回一个布尔值
        /// </summary>
        /// <param name="data"></param>
        /// <param name="columnMaxIndex"></param>
        /// <returns></returns>

        public static bool Import(out DataSet data, int columnMaxIndex)
        {
            // Same contract as Import(out DataSet); columnMaxIndex is passed to Npoi unchanged.
            data = null;
            bool isSuccess = false;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            try
            {
                openFileDialog.DefaultExt = ExcelExportParameter.DefaultSuffix.ToString();
                openFileDialog.Title = "导入";
                openFileDialog.InitialDirectory = ExcelExportParameter.FilePath;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    isSuccess = true;
                    data = Npoi.Import_NPOI(openFileDialog.FileName, columnMaxIndex);

                }
            }
            catch (Exception)
            {
                data = null;
            }
            finally
            {
                openFileDialog.Dispose();
            }

            return isSuccess;
        }

        /// <summary>
        /// 返回一个DataSet
        /// </summary>
        /// <param name="dataSheetName"></param>
        /// <returns></returns>
        public static DataSet Import(bool dataSheetName)
        {
            // Same three outcomes as Import(); dataSheetName is forwarded to Npoi.
            DataSet retDataSet = null;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            try
            {
                openFileDialog.DefaultExt = ExcelExportParameter.DefaultSuffix.ToString();
                openFileDialog.Title = "导入";
                openFileDialog.InitialDirectory = ExcelExportParameter.FilePath;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    retDataSet = Npoi.Import_NPOI(openFileDialog.FileName, dataSheetName);
                }
                else
                {
                    retDataSet = new DataSet();
                }
            }
            catch (Exception)
            {
                retDataSet = null;
            }
            finally
            {
                openFileDialog.Dispose();
            }

            return retDataSet;
        }

        /// <summary>
        /// 返回一个DataSet
        /// </summary>
        /// <param name="dataSheetName"></param>
        /// <param name="cdecimal"></param>
        /// <returns></returns>
        public static DataSet Import(bool dataSheetName, bool cdecimal)
        {
            // Same as Import(bool), additionally forwarding cdecimal to Npoi.
            DataSet retDataSet = null;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            try
            {
                openFileDialog.DefaultExt = ExcelExportParameter.DefaultSuffix.ToString();
                openFileDialog.Title = "导入";
                openFileDialog.InitialDirectory = ExcelExportParameter.FilePath;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    retDataSet = Npoi.Import_NPOI(openFileDialog.FileName, dataSheetName, cdecimal);
                }
                else
                {
                    retDataSet = new DataSet();
                }
            }
            catch (Exception)
            {
                retDataSet = null;
            }
            finally
            {
                openFileDialog.Dispose();
            }

            return retDataSet;
        }
    }
}
