/*
 * Exports tabular data to an Excel file in two phases that share the static path field:
 * CreateExcelFile asks the user for a target file, shows the shared progress form and creates the
 * workbook with its header row, then FillExcelDatas is called once per batch of rows to append
 * data. Each FillExcelDatas call closes the progress form when it reports failure. The private
 * CreateExcel and FillDatas methods do the same two phases through Excel automation. They split
 * rows across worksheets of at most SheetMaxCount data rows, number each row in column A, and then
 * center, border and color the filled area.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data;

namespace JALRITIA.DORVITEC.Controls
{
    /// <summary>
    /// Holds only static members, so the path picked in one export is seen by every later
    /// FillExcelDatas call until another CreateExcelFile replaces it.
    /// </summary>
    public class ExportExcel1
    {
        /// <summary>
        /// Per-column formats for the cellTypes overload; GetCellType maps only Account and Number
        /// to their own formats, and every other value falls back to the text format "@".
        /// </summary>
        public enum StyleType { Head, String, Account, Number, None,Rate }

        /// <summary>
        /// Data rows per worksheet; row 1 of every sheet holds the header, so the last data row on
        /// a sheet is row SheetMaxCount + 1.
        /// </summary>
        const int SheetMaxCount = 50000;
        /// <summary>
        /// Returns an Excel number format string: Account gives "#,##0.00", so 1234.5 displays as
        /// 1,234.50; Number gives "0"; String, Head, None and Rate all give "@", which stores the
        /// value as text.
        /// </summary>
        private static string GetCellType(StyleType type)
        {
            string cellType = "@";
            switch (type)
            {
                case StyleType.Account:
                    cellType = "#,##0.00";
                    break;
                case StyleType.String:
                    cellType = "@";
                    break;
                case StyleType.Number:
                    cellType = "0";
                    break;
                default:
                    cellType = "@";
                    break;

            }
            return cellType;
        }

        /// <summary>
        /// Written by CreateExcelFile and read by both public FillExcelDatas overloads, so
        /// CreateExcelFile must run first in an export.
        /// </summary>
        static string path = String.Empty;

        /// <summary>
        /// 创建Excel
        /// </summary>
        public static bool? CreateExcelFile(String fileName, List<string> HeadText, int total)
        {
            // Returns null when the user cancels the dialog or declines to overwrite, false when
            // an exception occurs, and otherwise the result of Npoi.CreateExcel_NPOI.
            bool isCreate = true;
            SaveFileDialog file = new SaveFileDialog();
            int index;
            try
            {
                // The suggested name is the given base name with the current date appended in
                // yyyy-MM-dd form, with no separator between them.
                file.DefaultExt = ExcelExportParameter.DefaultSuffix.ToString();
                file.FileName = fileName + DateTime.Now.ToString("yyyy-MM-dd");
                file.Title = "导出";
                // The dialog's own overwrite prompt is off because the code below asks the
                // question itself and deletes the old file on a yes.
                file.OverwritePrompt = false;
                file.InitialDirectory = ExcelExportParameter.FilePath;
                if (file.ShowDialog() == DialogResult.OK)
                {
                    if (File.Exists(file.FileName))
                    {
                        // A result of 0 means the first button, "是(&Y)", was chosen, so the
                        // existing file is deleted before the new one is created; any other answer
                        // ends the export with null.
                        index = MessageBox.Show(null, "选择路径存在相同文件，是否覆盖？", "提示", MessageBoxIcon.Question, new string[] { "是(&Y)", "否(&N)" }, 1);
                        if (index == 0)
                            File.Delete(file.FileName);
                        else
                            return null;
                    }
                    // The progress form is shared through ExcelManage and is built again if it was
                    // never created or has been disposed, so a form closed by an earlier export is
                    // not reused.
                    lock (ExcelManage.initForm)
                    {
                        try
                        {
                            if (ExcelManage.initForm == null || ExcelManage.initForm.IsDisposed)
                            {
                                ExcelManage.initForm = new InitForm();
                            }
                            ExcelManage.initForm.Visible = false;
                            ExcelManage.initForm.Show();
                            ExcelManage.initForm.SetInformation("Excel导出中，请稍后...");
                            // The chosen file name is stored before the workbook is created, so
                            // the FillExcelDatas calls that follow write to this file.
                            path = file.FileName;
                            isCreate = Npoi.CreateExcel_NPOI(file.FileName, HeadText, total);

                            // On failure the progress form is closed here, because no
                            // FillExcelDatas call will follow to close it.
                            if (!isCreate && !ExcelManage.initForm.IsDisposed)
                            {
                                ExcelManage.initForm.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            isCreate = false;
                            if (!ExcelManage.initForm.IsDisposed)
                            {
                                ExcelManage.initForm.Close();
                            }
                        }
                    }
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // Failures outside the inner block, such as from the dialog, also report false;
                // the dialog is always disposed in finally.
                isCreate = false;
            }
            finally
            {
                file.Dispose();
            }
            return isCreate;
        }

        /// <summary>
        /// 导出Excel数据
        /// </summary>
        /// <param name="table">数据源</param>
        /// <param name="start">起始行</param>
        /// <param name="Total">数据总量</param>
        /// <returns>是否成功</returns>
        public static bool FillExcelDatas(DataTable table, int start, int Total)
        {
            // Appends one batch starting at data row start to the file chosen in CreateExcelFile;
            // on failure the progress form is closed unless it is already disposed.
            bool iscreate = Npoi.FillDatas_NPOI(path, table, start, Total);
            if (!iscreate && !ExcelManage.initForm.IsDisposed)
            {
                ExcelManage.initForm.Close();
            }
            return iscreate;
        }

        /// <summary>
        /// Same as the overload above, but passes cellTypes, keyed by zero-based column index,
        /// through to Npoi.FillDatas_NPOI.
        /// </summary>
        public static bool FillExcelDatas(DataTable table, int start, int Total, Dictionary<int, StyleType> cellTypes)
        {
            bool iscreate = Npoi.FillDatas_NPOI(path, table, start, Total, cellTypes);
            if (!iscreate && !ExcelManage.initForm.IsDisposed)
            {
                ExcelManage.initForm.Close();
            }
            return iscreate;
        }

        /// <summary>
        /// 关闭EXCEL进度条
        /// </summary>
        public static void CloseProgress()
        {
            // Lets a caller close the shared progress form directly.
            ExcelManage.initForm.Close();
        }

        //创建Excel 旧版本处理方式
        private static bool CreateExcel(string filePath, List<string> HeadText, int total)
        {
            // Refuses, returning false, when the file already exists or when there are no header
            // texts.
            bool isCreate = true;
            if (File.Exists(filePath))
            {
                return false;
            }
            if (HeadText == null)
            {
                return false;
            }
            try
            {
                Excel.Application excelApp = new Excel.Application(); //创建Excel  
                excelApp.Workbooks.Add(true);
                Excel.Workbook workbookData = excelApp.Workbooks[1];
                try
                {
                    // Adds total / SheetMaxCount sheets beside the workbook's default ones; for
                    // example, total 120000 adds 2.
                    if (total > SheetMaxCount)
                    {
                        workbookData.Sheets.Add(Type.Missing, Type.Missing, total / SheetMaxCount, Type.Missing);
                    }

                    // Every sheet gets the same header: "序号" in column A for the running number,
                    // and HeadText[j] in column j + 2.
                    for (int i = 0; i < workbookData.Sheets.Count; i++)
                    {
                        Excel._Worksheet worksheetData = (Excel._Worksheet)workbookData.Worksheets[i + 1];
                        worksheetData.Name = string.Format("第{0}页", i + 1);
                        for (int j = 0; j < HeadText.Count; j++)
                        {
                            if (j == 0)
                            {
                                worksheetData.Cells[1, 1] = "序号";
                            }
                            worksheetData.Cells[1, j + 2] = HeadText[j];
                        }
                    }

                    //double版本，2003为11.0，2007为12.0，2010为14.0，未测试2013版本
                    int fileType;
                    string version = excelApp.Version;
                    // Excel's Version string is parsed as a number; below 12 the workbook is saved
                    // as xlWorkbookNormal, otherwise as xlExcel8.
                    if (Convert.ToDouble(version) < 12)
                    {
                        fileType = (int)Excel.XlFileFormat.xlWorkbookNormal;//保存方式 
                    }
                    else
                    {
                        fileType = (int)Excel.XlFileFormat.xlExcel8;
                    }
                    workbookData.SaveAs(filePath, fileType, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Excel.XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                }
                catch (Exception ex)
                {
                    isCreate = false;
                }
                finally
                {
                    // The workbook is closed without saving again and Excel is quit whether or not
                    // SaveAs succeeded, then the application is passed to ExcelManage.KillExcel.
                    workbookData.Close(false, Type.Missing, Type.Missing);
                    excelApp.Quit();
                    ExcelManage.KillExcel(excelApp);
                }
            }
            catch (Exception ex)
            {
                isCreate = false;
            }

            return isCreate;
        }

        //数据填补
        private static bool FillDatas(string filePath, DataTable table, int start, int Total)
        {
            // Appends rows to a workbook that already exists; a missing path fails with false,
            // while a null or empty table counts as success without opening Excel.
            bool isfill = true;
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return false;
            }
            if (table == null || table.Rows.Count <= 0)
            {
                return true;
            }
            try
            {
                Excel.Application excelApp = new Excel.Application(); //创建Excel  
                Excel.Workbook workbookData = excelApp.Workbooks.Open(filePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                if (workbookData.Sheets == null || workbookData.Sheets.Count == 0)
                {
                    workbookData.Sheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }
                try
                {
                    int temp = 0;
                    // start is the zero-based overall index of this batch's first row, so the
                    // first sheet used is 1 + start / SheetMaxCount; start 50000 begins on sheet
                    // 2.
                    int currentExcelIndex = 1 + (temp + start) / SheetMaxCount;
                    Excel.Worksheet worksheetData = (Excel.Worksheet)workbookData.Worksheets.get_Item(currentExcelIndex);
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        // temp always equals i here, so this is the sheet of overall row start +
                        // i; when it passes the current sheet, the finished sheet is formatted
                        // across its full SheetMaxCount + 1 rows before the next sheet is fetched.
                        int nowExcelIndex = 1 + (temp + start) / SheetMaxCount;
                        if (nowExcelIndex > currentExcelIndex)
                        {
                            Excel.Range range1 = worksheetData.get_Range("A1", ExcelManage.GetExcelCellHeadText(table.Columns.Count + 1) + (SheetMaxCount + 1));
                            range1.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                            range1.HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;
                            range1.Columns.AutoFit();
                            range1.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                            range1.Borders.ColorIndex = Excel.XlColorIndex.xlColorIndexAutomatic;
                            range1.Interior.ColorIndex = 15;
                            worksheetData.get_Range("A2", "A" + (SheetMaxCount + 1)).Interior.ColorIndex = 15;
                            worksheetData.get_Range("B2", ExcelManage.GetExcelCellHeadText(table.Columns.Count + 1) + (SheetMaxCount + 1)).Interior.ColorIndex = 35;
                            currentExcelIndex = nowExcelIndex;
                            worksheetData = (Excel.Worksheet)workbookData.Worksheets.get_Item(currentExcelIndex);
                        }
                        Excel.Range firstColumnRange = worksheetData.get_Range("A2");
                        firstColumnRange.NumberFormatLocal = "0";
                        // Column A gets the 1-based running number start + i + 1, at sheet row ((i
                        // + start) % SheetMaxCount) + 2; for example, start 49999 puts i = 0 on
                        // row 50001 of sheet 1 and i = 1 on row 2 of sheet 2.
                        worksheetData.Cells[((i + start) % SheetMaxCount) + 2, 1] = (i + start + 1).ToString();
                        for (int j = 0; j < table.Columns.Count; j++)
                        {
                            Excel.Range range = (Excel.Range)worksheetData.get_Range(ExcelManage.GetExcelCellHeadText(j + 2) + (((i + start) % SheetMaxCount) + 2).ToString());
                            // Thousands separators are removed only to test whether the value is
                            // numeric; the cell still receives the original text at the end of the
                            // loop.
                            string val = table.Rows[i][j].ToString().Replace(",", "");
                            double d;
                            if (double.TryParse(val, out d))
                            {
                                // Values with a decimal point get "#,##0.00"; whole numbers whose
                                // original text is up to 15 characters get "0"; longer ones are
                                // kept as text.
                                if (val.Contains("."))
                                    range.NumberFormat = "#,##0.00";
                                else if (table.Rows[i][j].ToString().Length <= 15)
                                    range.NumberFormatLocal = "0";
                                else
                                    range.NumberFormatLocal = "@";
                            }
                            else
                                range.NumberFormat = "@";
                            worksheetData.Cells[((i + start) % SheetMaxCount) + 2, j + 2] = table.Rows[i][j].ToString();
                        }
                        temp++;
                        // Progress is a share of Total across all batches; for example, start 100
                        // with 50 rows done and Total 300 shows 50 percent.
                        int percent = ((start + temp) * 100) / Total;
                        ExcelManage.initForm.SetProgress(percent);
                        string msg = string.Format("{0}({1}/{2})", "Excel导出中，请稍后...", (start + temp).ToString(), Total.ToString());
                        ExcelManage.initForm.SetInformation(msg);
                    }
                    // The last row formatted on the current sheet is start + temp + 1 -
                    // (currentExcelIndex - 1) * SheetMaxCount; with start 49990 and 20 rows, the
                    // batch ends on sheet 2 at row 11, which is the header plus 10 rows.
                    Excel.Range range2 = worksheetData.get_Range("A1", ExcelManage.GetExcelCellHeadText(table.Columns.Count + 1) + (start + temp + 1 - ((currentExcelIndex - 1) * SheetMaxCount)));
                    range2.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;//由中转中
                    range2.HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;//左右转中
                    range2.Columns.AutoFit();//自动适应列宽
                    range2.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;//由中转中
                    range2.Borders.ColorIndex = Excel.XlColorIndex.xlColorIndexAutomatic;//设置边框
                    range2.Interior.ColorIndex = 15;//背景灰色
                    // Column A and the data columns from B are colored separately over the same
                    // rows, after the whole block gets the background set just above.
                    worksheetData.get_Range("A2", "A" + (start + temp + 1 - ((currentExcelIndex - 1) * SheetMaxCount))).Interior.ColorIndex = 15;
                    worksheetData.get_Range("B2", ExcelManage.GetExcelCellHeadText(table.Columns.Count + 1) + (start + temp + 1 - ((currentExcelIndex - 1) * SheetMaxCount))).Interior.ColorIndex = 35;
                    workbookData.Save();

                    // The progress form is closed only after the batch that reaches Total, so
                    // earlier batches leave it open for the next call.
                    if (Total <= start + table.Rows.Count)
                    {
                        ExcelManage.initForm.Visible = false;
                        ExcelManage.initForm.Close();
                    }
                }
                catch (Exception ex)
                {
                    // A failure while filling deletes the whole file, including rows written by
                    // earlier batches, so the caller must start the export again.
                    isfill = false;
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                finally
                {
                    // The workbook is closed without saving again, because any successful fill was
                    // already saved above.
                    workbookData.Close(false, Type.Missing, Type.Missing);
                    excelApp.Quit();
                    ExcelManage.KillExcel(excelApp);
                }
            }
            catch (Exception ex)
            {
                // An error here, such as from opening the workbook, also removes the file, and any
                // error during that deletion is ignored so that false is still returned.
                isfill = false;
                try
                {
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }

                }
                catch (Exception ex1)
                { 
                
                }

            }

            return isfill;
        }

        //数据填补
        private static bool FillDatas(string filePath, DataTable table, int start, int Total, Dictionary<int, StyleType> cellTypes)
        {
            // Same flow as the other FillDatas, except that each cell's format comes from
            // cellTypes instead of from inspecting the value.
            bool isfill = true;
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return false;
            }
            if (table == null || table.Rows.Count <= 0)
            {
                return true;
            }
            try
            {
                Excel.Application excelApp = new Excel.Application(); //创建Excel  
                Excel.Workbook workbookData = excelApp.Workbooks.Open(filePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                if (workbookData.Sheets == null || workbookData.Sheets.Count == 0)
                {
                    workbookData.Sheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }
                try
                {
                    int temp = 0;
                    // Sheet choice and row placement match the other overload: sheet 1 + (start +
                    // temp) / SheetMaxCount and row ((i + start) % SheetMaxCount) + 2.
                    int currentExcelIndex = 1 + (temp + start) / SheetMaxCount;
                    Excel.Worksheet worksheetData = (Excel.Worksheet)workbookData.Worksheets.get_Item(currentExcelIndex);
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        int nowExcelIndex = 1 + (temp + start) / SheetMaxCount;
                        if (nowExcelIndex > currentExcelIndex)
                        {
                            Excel.Range range1 = worksheetData.get_Range("A1", ExcelManage.GetExcelCellHeadText(table.Columns.Count + 1) + (SheetMaxCount + 1));
                            range1.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                            range1.HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;
                            range1.Columns.AutoFit();
                            range1.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                            range1.Borders.ColorIndex = Excel.XlColorIndex.xlColorIndexAutomatic;
                            range1.Interior.ColorIndex = 15;
                            worksheetData.get_Range("A2", "A" + (SheetMaxCount + 1)).Interior.ColorIndex = 15;
                            worksheetData.get_Range("B2", ExcelManage.GetExcelCellHeadText(table.Columns.Count + 1) + (SheetMaxCount + 1)).Interior.ColorIndex = 35;
                            currentExcelIndex = nowExcelIndex;
                            worksheetData = (Excel.Worksheet)workbookData.Worksheets.get_Item(currentExcelIndex);
                        }
                        Excel.Range firstColumnRange = worksheetData.get_Range("A2");
                        firstColumnRange.NumberFormatLocal = "0";
                        worksheetData.Cells[((i + start) % SheetMaxCount) + 2, 1] = (i + start + 1).ToString();
                        for (int j = 0; j < table.Columns.Count; j++)
                        {
                            Excel.Range range = (Excel.Range)worksheetData.get_Range(ExcelManage.GetExcelCellHeadText(j + 2) + (((i + start) % SheetMaxCount) + 2).ToString());
                            // Columns missing from cellTypes, or all columns when cellTypes is
                            // null, are formatted as text; keys are zero-based table column
                            // indexes, so key 0 formats sheet column B.
                            if (cellTypes == null || !cellTypes.ContainsKey(j))
                            {
                                range.NumberFormat = "@";
                            }
                            else
                            {
                                range.NumberFormat = GetCellType(cellTypes[j]);
                            }

                            // The value is written as the cell's ToString text after its format is
                            // set.
                            worksheetData.Cells[((i + start) % SheetMaxCount) + 2, j + 2] = table.Rows[i][j].ToString();
                        }
                        temp++;
                        // Progress counts rows across all batches against Total.
                        int percent = ((start + temp) * 100) / Total;
                        ExcelManage.initForm.SetProgress(percent);
                        string msg = string.Format("{0}({1}/{2})", "Excel导出中，请稍后...", (start + temp).ToString(), Total.ToString());
                        ExcelManage.initForm.SetInformation(msg);
                    }
                    // Formats rows 1 up to the batch's last row on the current sheet, using the
                    // same arithmetic as the other overload.
                    Excel.Range range2 = worksheetData.get_Range("A1", ExcelManage.GetExcelCellHeadText(table.Columns.Count + 1) + (start + temp + 1 - ((currentExcelIndex - 1) * SheetMaxCount)));
                    range2.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;//由中转中
                    range2.HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;//左右转中
                    range2.Columns.AutoFit();//自动适应列宽
                    range2.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;//由中转中
                    range2.Borders.ColorIndex = Excel.XlColorIndex.xlColorIndexAutomatic;//设置边框
                    range2.Interior.ColorIndex = 15;//背景灰色
                    worksheetData.get_Range("A2", "A" + (start + temp + 1 - ((currentExcelIndex - 1) * SheetMaxCount))).Interior.ColorIndex = 15;
                    worksheetData.get_Range("B2", ExcelManage.GetExcelCellHeadText(table.Columns.Count + 1) + (start + temp + 1 - ((currentExcelIndex - 1) * SheetMaxCount))).Interior.ColorIndex = 35;
                    workbookData.Save();

                    // The shared progress form is hidden and closed only when this batch reaches
                    // Total.
                    if (Total <= start + table.Rows.Count)
                    {
                        ExcelManage.initForm.Visible = false;
                        ExcelManage.initForm.Close();
                    }
                }
                catch (Exception ex)
                {
                    // A failure deletes the partly written file.
                    isfill = false;
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                finally
                {
                    // Excel is shut down on every path once the workbook was opened.
                    workbookData.Close(false, Type.Missing, Type.Missing);
                    excelApp.Quit();
                    ExcelManage.KillExcel(excelApp);
                }
            }
            catch (Exception ex)
            {
                // Errors outside the inner block also try to delete the file; any exception from
                // that deletion is swallowed.
                isfill = false;
                try
                {
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }

                }
                catch (Exception ex1)
                {

                }

            }

            return isfill;
        }
    }
}
