/*
 * Reads and writes workbooks through Excel automation. The two import methods open a file in a new
 * Excel instance and turn each worksheet into a DataTable inside one DataSet. The two export
 * methods build a new workbook with one sheet per DataTable and save it. Every method follows the
 * same lifecycle: start Excel, do the work inside an inner try, then in finally close the workbook
 * without saving, quit, and call KillExcel to end the process found through its window handle.
 * Exports report per-row progress through the shared static initForm and use GetExcelCellHeadText
 * to turn column numbers into letters; all failures become a null DataSet or false.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Data;
using System.Runtime.InteropServices;
using DataTable = System.Data.DataTable;

namespace JALRITIA.DORVITEC.Controls
{
    /// <summary>
    /// All members are static, and the only state is initForm, which ExportExcel also reads,
    /// replaces and locks on.
    /// </summary>
    public class ExcelManage
    {
        /// <summary>
        /// 进度条
        /// </summary>
        internal static InitForm initForm = new InitForm();

        /// <summary>
        /// 从excel导入数据
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        internal static DataSet ImportFromExcel(string filePath)
        {
            // The extension is the text after the last dot, compared case-sensitively, so "a.xlsx"
            // passes while "a.XLSX", a path with no dot, or a null or empty path returns null
            // before Excel is started.
            if (string.IsNullOrEmpty(filePath)
                || (filePath.Split('.')[filePath.Split('.').Length - 1] != "xls" && filePath.Split('.')[filePath.Split('.').Length - 1] != "xlsx"))
            {
                return null;
            }
            // One DataTable is added per worksheet in workbook order; this overload leaves tables
            // unnamed, so the DataSet gives them its default names.
            DataSet retDataSet = new DataSet();

            try
            {
                // A new Excel instance is started for every call, and Open receives Missing.Value
                // for every optional argument, so Excel's own defaults apply.
                Application excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
                Workbook excelBook = excel.Workbooks.Open(filePath, Missing.Value,
                    Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                    Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                    Missing.Value, Missing.Value, Missing.Value);
                try
                {
                    // Sheets and Worksheets are 1-based COM collections, hence get_Item(i + 1) for
                    // loop index i.
                    for (int i = 0; i < excelBook.Sheets.Count; i++)
                    {
                        DataTable dt = new DataTable();

                        Worksheet xlSheet = (Worksheet)excelBook.Worksheets.get_Item(i + 1);
                        #region
                        // Row 1 of UsedRange is the header, so data starts at row 2; when the used
                        // area has only one row this loop never runs, no columns are created and
                        // an empty table is still added.
                        for (int n = 2; n <= xlSheet.UsedRange.Rows.Count; n++)
                        {
                            DataRow dr = dt.NewRow();

                            // Stays true until some cell shows non-empty text, so rows whose cells
                            // all display as blank are not added.
                            bool newrow = true;
                            for (int j = 1; j <= xlSheet.UsedRange.Columns.Count; j++)
                            {
                                // Columns are created once, on the first cell of the first data
                                // row, one per used column and named from the header cell's
                                // Value2. An empty header lets the column collection assign a
                                // default "ColumnN" name, while two identical header texts throw
                                // DuplicateNameException, which the inner catch turns into a null
                                // result.
                                if (n == 2 && j == 1)
                                {
                                    for (int t = 1; t <= xlSheet.UsedRange.Columns.Count; t++)
                                    {
                                        string columnname = (xlSheet.UsedRange[1, t] as Range).Value2 == null ? "" : (xlSheet.UsedRange[1, t] as Range).Value2.ToString();
                                        DataColumn dc = new DataColumn(string.IsNullOrEmpty(columnname) ? "" : columnname);
                                        dr.Table.Columns.Add(dc);
                                    }
                                }

                                // UsedRange is relative to the used area, so data cells and
                                // headers come from the same offsets even when the used area
                                // does not start at A1.
                                Range xlsChart = xlSheet.UsedRange[n, j] as Range;
                                // Range.Text is the value as Excel displays it after number
                                // formatting, so numbers and dates arrive as formatted strings;
                                // cell j lands in zero-based column j - 1, matching the header
                                // order.
                                if (xlsChart != null && (!"".Equals(xlsChart.Text.ToString())))
                                {
                                    newrow = false;
                                    dr[j - 1] = xlsChart.Text;
                                }

                            }
                            if (!newrow)
                            {
                                dt.Rows.Add(dr);
                            }
                        }
                        #endregion
                        retDataSet.Tables.Add(dt);
                    }
                }
                catch (Exception)
                {
                    // Any failure while reading discards the whole DataSet instead of returning
                    // the sheets read so far.
                    retDataSet = null;
                }
                finally
                {
                    // Runs on success and on failure alike; KillExcel comes last and ends the
                    // Excel process through the application's window handle.
                    excelBook.Close(false, Missing.Value, Missing.Value);//关闭打开excel，否则进程停留，清除缓存
                    excel.Quit();
                    KillExcel(excel);
                }
            }
            catch (Exception)
            {
                // Reached when Excel cannot be started or the workbook cannot be opened; the
                // caller sees null, the same as for a rejected extension.
                retDataSet = null;
            }

            return retDataSet;
        }

        /// <summary>
        /// 从excel导入数据
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        internal static DataSet ImportFromExcel(string filePath, bool datasheetname)
        {
            if (string.IsNullOrEmpty(filePath)
                || (filePath.Split('.')[filePath.Split('.').Length - 1] != "xls" && filePath.Split('.')[filePath.Split('.').Length - 1] != "xlsx"))
            {
                return null;
            }
            DataSet retDataSet = new DataSet();

            try
            {
                Application excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
                Workbook excelBook = excel.Workbooks.Open(filePath, Missing.Value,
                    Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                    Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                    Missing.Value, Missing.Value, Missing.Value);
                try
                {
                    for (int i = 0; i < excelBook.Sheets.Count; i++)
                    {
                        DataTable dt = new DataTable();
                        Worksheet xlSheet = (Worksheet)excelBook.Worksheets.get_Item(i + 1);
                        #region
                        // This is the only difference from the single-argument overload: when
                        // datasheetname is true, each table takes its worksheet's name, so callers
                        // can look tables up by sheet name.
                        if (datasheetname == true)
                        {
                            dt.TableName = xlSheet.Name;
                        }
                        // Same layout as the other overload: the header comes from UsedRange row
                        // 1, data from row 2 on, and rows whose cells all display as blank are
                        // skipped.
                        for (int n = 2; n <= xlSheet.UsedRange.Rows.Count; n++)
                        {
                            DataRow dr = dt.NewRow();

                            bool newrow = true;
                            for (int j = 1; j <= xlSheet.UsedRange.Columns.Count; j++)
                            {
                                if (n == 2 && j == 1)
                                {
                                    for (int t = 1; t <= xlSheet.UsedRange.Columns.Count; t++)
                                    {
                                        string columnname = (xlSheet.UsedRange[1, t] as Range).Value2 == null ? "" : (xlSheet.UsedRange[1, t] as Range).Value2.ToString();
                                        DataColumn dc = new DataColumn(string.IsNullOrEmpty(columnname) ? "" : columnname);
                                        dr.Table.Columns.Add(dc);
                                    }
                                }

                                Range xlsChart = xlSheet.UsedRange[n, j] as Range;
                                if (xlsChart != null && (!"".Equals(xlsChart.Text.ToString())))
                                {
                                    newrow = false;
                                    dr[j - 1] = xlsChart.Text;
                                }

                            }
                            if (!newrow)
                            {
                                dt.Rows.Add(dr);
                            }
                        }
                        #endregion
                        retDataSet.Tables.Add(dt);
                    }
                }
                catch (Exception)
                {
                    retDataSet = null;
                }
                finally
                {
                    excelBook.Close(false, Missing.Value, Missing.Value);//关闭打开excel，否则进程停留，清除缓存
                    excel.Quit();
                    // Same teardown order as the other import: close without saving, quit, then
                    // kill the process.
                    KillExcel(excel);
                }
            }
            catch (Exception)
            {
                retDataSet = null;
            }

            return retDataSet;
        }

        /// <summary>
        /// 导出文件到excel
        /// </summary>
        /// <param name="filePath">excel文件完整路径</param>
        /// <param name="SheetTables">DataTable数组</param>
        /// <returns></returns>
        internal static bool ExportToExcel(string filePath, DataTable[] SheetTables)
        {
            // Returns true only if every sheet was filled and the workbook was saved; a null or
            // empty SheetTables returns false before Excel is started.
            bool flag = true;
            object missing = System.Reflection.Missing.Value;
            if (SheetTables == null || SheetTables.Length == 0)
            {
                return false;
            }
            try
            {
                // SumRow totals rows across all tables and exportedRow keeps counting across
                // sheets, so the progress covers the whole export rather than one sheet.
                int SumRow = 0;
                int exportedRow = 0;
                for (int i = 0; i < SheetTables.Length; i++)
                {
                    SumRow += SheetTables[i].Rows.Count;
                }
                Application excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
                excel.Workbooks.Add(true);
                Workbook exlBook = excel.Workbooks[1];

                try
                {

                    //添加sheet,使Sheets个数=要创建的DataTable数；
                    if (SheetTables.Length > 1)
                    {
                        // Inserts SheetTables.Length - 1 sheets after the first one, so worksheet
                        // i + 1 pairs with table i.
                        exlBook.Sheets.Add(missing, exlBook.Worksheets[1], SheetTables.Length - 1, missing);
                    }
                    for (int i = 0; i < SheetTables.Length; i++)
                    {
                        _Worksheet xlSheet = (_Worksheet)exlBook.Worksheets[i + 1];
                        // Sheets are named Page1, Page2 and so on by position, whatever the tables
                        // are called; the first is activated.
                        xlSheet.Name = "Page" + (i + 1).ToString();
                        if (i == 0)
                        {
                            xlSheet.Activate();
                        }
                        #region excel填充


                        // A null or empty table leaves its sheet named but blank.
                        if (SheetTables[i] != null && SheetTables[i].Rows.Count != 0)
                        {
                            #region 填充数据
                            // Column A holds a running sequence number, so table column k is
                            // written to Excel column k + 2 and row j to Excel row j + 2, below
                            // the header.
                            xlSheet.Cells[1, 1] = "序号";
                            for (int k = 0; k < SheetTables[i].Columns.Count; k++)
                            {
                                xlSheet.Cells[1, k + 2] = SheetTables[i].Columns[k].ColumnName;
                            }
                            //单元格格式为“文本”
                            for (int j = 0; j < SheetTables[i].Rows.Count; j++)
                            {
                                // Each target cell is set to text format before its value is
                                // written, so Excel keeps the string as entered instead of
                                // converting it, for example keeping leading zeros.
                                Range range = xlSheet.get_Range("A" + (j + 2).ToString(), missing);
                                range.NumberFormatLocal = "@";
                                xlSheet.Cells[j + 2, 1] = (j + 1).ToString();
                                for (int k = 0; k < SheetTables[i].Columns.Count; k++)
                                {
                                    // GetExcelCellHeadText turns the 1-based column number into
                                    // letters: k = 0 gives column 2, "B", so the first data cell
                                    // is "B2".
                                    range = xlSheet.get_Range(GetExcelCellHeadText(k + 2) + (j + 2).ToString(), missing);
                                    range.NumberFormatLocal = "@";
                                    xlSheet.Cells[j + 2, k + 2] = SheetTables[i].Rows[j][k].ToString();
                                }
                                //进度条
                                exportedRow++;
                                //计算出当前进度百分比
                                int process = (exportedRow * 100) / SumRow;
                                //设置进度(进度条)
                                ExcelManage.initForm.SetProgress(process);
                                // Integer percentage: with SumRow = 250, the 10th exported row
                                // gives 1000 / 250 = 4, and the status reads (10/250); SumRow is
                                // never zero here because this loop only runs for tables that have
                                // rows.
                                string progressInformation = string.Format("{0}({1}/{2})", "Excel导出中，请稍后...", exportedRow.ToString(), SumRow.ToString());
                                ExcelManage.initForm.SetInformation(progressInformation);
                            }
                            //列/行宽自动调整
                            Range rg1;
                            // The range covers the header and the data; for 3 columns and 10 rows
                            // it runs from "A1" to "D11" (Columns.Count + 1 for the sequence
                            // column, Rows.Count + 1 for the header row).
                            rg1 = xlSheet.get_Range("A1", GetExcelCellHeadText(SheetTables[i].Columns.Count + 1) + (SheetTables[i].Rows.Count+1).ToString());
                            rg1.VerticalAlignment = XlVAlign.xlVAlignCenter;
                            rg1.HorizontalAlignment = XlVAlign.xlVAlignCenter;
                            rg1.Columns.AutoFit();
                            rg1.VerticalAlignment = XlVAlign.xlVAlignCenter;
                            rg1.Borders.ColorIndex =XlColorIndex.xlColorIndexAutomatic;
                            // The whole block is set back to text after AutoFit; the header row
                            // and sequence column then get palette index 15, and the data area
                            // gets index 35.
                            rg1.NumberFormatLocal = "@";
                            //第一行颜色设置
                            xlSheet.get_Range("A1", GetExcelCellHeadText(SheetTables[i].Columns.Count + 1) + "1").Interior.ColorIndex = 15;
                            //第一列颜色设置
                            xlSheet.get_Range("A2", "A" + (SheetTables[i].Rows.Count + 1).ToString()).Interior.ColorIndex = 15;
                            //表格内容颜色设置
                            xlSheet.get_Range("B2", GetExcelCellHeadText(SheetTables[i].Columns.Count + 1) + (SheetTables[i].Rows.Count + 1).ToString()).Interior.ColorIndex = 35;
                            #endregion
                        }
                        #endregion
                    }

                    //保存：excel版本
                    int selVersion;
                    string res = excel.Version;
                    // excel.Version is the running Excel's version string, parsed as a number and
                    // compared with 12 to pick the format code passed to SaveAs.
                    if (Convert.ToDouble(res) < 12.00)
                    {
                        selVersion = -4143;//XlFileFormat.xlWorkbookNormal
                    }
                    else
                    {
                        selVersion = 56;//XlFileFormat.xlExcel8
                    }

                    // Saving sits inside the inner try, so a failure here, such as an unwritable
                    // path, makes the result false while the finally still closes and kills Excel.
                    exlBook.SaveAs(
                                      filePath,
                                      selVersion,
                                      Type.Missing,
                                      Type.Missing,
                                      Type.Missing,
                                      Type.Missing,
                                      XlSaveAsAccessMode.xlNoChange,
                                      Type.Missing,
                                      Type.Missing,
                                      Type.Missing,
                                      Type.Missing,
                                      Type.Missing);

                }
                catch (Exception)
                {
                    // Any failure while filling sheets or saving turns the result into false.
                    flag = false;
                }
                finally
                {
                    // Runs after SaveAs, so closing without saving does not discard the file
                    // already written.
                    exlBook.Close(false, Missing.Value, Missing.Value);//关闭打开excel，否则进程停留，清除缓存
                    excel.Quit();
                    KillExcel(excel);
                }
            }
            catch (Exception)
            {
                // Reached when summing the row counts or starting Excel fails.
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// 导出文件到excel[Excel标题需要自定义]
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="HeadText"></param>
        /// <param name="SheetTables"></param>
        /// <returns></returns>
        internal static bool ExportToExcel(string filePath, List<string> HeadText, DataTable[] SheetTables)
        {

            // Same workbook layout, progress reporting, styling and save as the other overload; it
            // differs in taking header text from HeadText and in choosing a number format for each
            // cell from its value.
            bool flag = true;
            object missing = System.Reflection.Missing.Value;
            if (SheetTables == null || SheetTables.Length == 0)
            {
                return false;
            }
            try
            {
                int SumRow = 0;
                int exportedRow = 0;
                for (int i = 0; i < SheetTables.Length; i++)
                {
                    SumRow += SheetTables[i].Rows.Count;
                }
                Application excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
                excel.Workbooks.Add(true);
                Workbook exlBook = excel.Workbooks[1];

                try
                {

                    //添加sheet,使Sheets个数=要创建的DataTable数；
                    if (SheetTables.Length > 1)
                    {
                        exlBook.Sheets.Add(missing, exlBook.Worksheets[1], SheetTables.Length - 1, missing);
                    }
                    for (int i = 0; i < SheetTables.Length; i++)
                    {
                        _Worksheet xlSheet = (_Worksheet)exlBook.Worksheets[i + 1];
                        xlSheet.Name = "Page" + (i + 1).ToString();
                        if (i == 0)
                        {
                            xlSheet.Activate();
                        }
                        #region excel填充


                        if (SheetTables[i] != null && SheetTables[i].Rows.Count != 0)
                        {
                            #region 填充数据
                            //Excel的标题
                            for (int h = 0; h < HeadText.Count; h++)
                            {
                                //标题加上【序号】
                                if (h == 0)
                                {
                                    xlSheet.Cells[1, 1] = "序号";
                                }
                                 xlSheet.Cells[1, h + 2] = HeadText[h];
                            }

                            for (int j = 0; j < SheetTables[i].Rows.Count; j++)
                            {
                                Range range = xlSheet.get_Range("A" + (j + 2).ToString(), missing);
                                // The sequence column uses number format "0" here, where the other
                                // overload uses text.
                                range.NumberFormatLocal = "0";
                                xlSheet.Cells[j + 2, 1] = (j + 1).ToString();
                                for (int k = 0; k < SheetTables[i].Columns.Count; k++)
                                {
                                    range = xlSheet.get_Range(GetExcelCellHeadText(k + 2) + (j + 2).ToString(), missing);
                                    // Thousands separators are stripped before the numeric test,
                                    // so "1,234.5" is tested as "1234.5".
                                    string rowString = SheetTables[i].Rows[j][k].ToString().Replace(",", "");
                                    double d;
                                    // Format choice per cell: "1,234.5" parses and contains a dot,
                                    // so it gets grouped format with two decimals; "12345" (5
                                    // characters) gets plain "0"; a 16-digit code stays text,
                                    // since Excel keeps only 15 significant digits in a number.
                                    // The length test uses the original string, commas included.
                                    if (double.TryParse(rowString, out d))
                                    {
                                        if (rowString.Contains("."))//如果是带小数点的数字
                                        {
                                            range.NumberFormat = "#,##0.00";//千分位表示
                                        }
                                        else if (SheetTables[i].Rows[j][k].ToString().Length <= 15) //是数字但不带小数点并且长度小于15
                                        {
                                            range.NumberFormatLocal = "0";//正常显示格式
                                        }
                                        else //大于15个字符
                                        {
                                            range.NumberFormatLocal = "@";//设置为文本格式
                                        }
                                    }
                                    else //不是数字
                                    {
                                        // Values that do not parse as a number are formatted as
                                        // text.
                                        range.NumberFormat = "@";
                                    }
                                    // The value is always written as a string; the format set just
                                    // above decides whether Excel keeps it as text or reads it as
                                    // a number.
                                    xlSheet.Cells[j + 2, k + 2] = SheetTables[i].Rows[j][k].ToString();
                                }
                                //进度条
                                exportedRow++;
                                //计算出当前进度百分比
                                int process = (exportedRow * 100) / SumRow;
                                //设置进度(进度条)
                                ExcelManage.initForm.SetProgress(process);
                                string progressInformation = string.Format("{0}({1}/{2})", "Excel导出中，请稍后...", exportedRow.ToString(), SumRow.ToString());
                                ExcelManage.initForm.SetInformation(progressInformation);
                            }
                            //列/行宽自动调整
                            Range rg1;
                            rg1 = xlSheet.get_Range("A1", GetExcelCellHeadText(SheetTables[i].Columns.Count + 1) + (SheetTables[i].Rows.Count + 1).ToString());
                            rg1.VerticalAlignment = XlVAlign.xlVAlignCenter;
                            rg1.HorizontalAlignment = XlVAlign.xlVAlignCenter;
                            rg1.Columns.AutoFit();
                            rg1.VerticalAlignment = XlVAlign.xlVAlignCenter;
                            // Unlike the other overload, the block is not reset to text
                            // afterwards, so the per-cell formats chosen above remain.
                            rg1.Borders.ColorIndex = XlColorIndex.xlColorIndexAutomatic;
                            //第一行颜色设置
                            xlSheet.get_Range("A1", GetExcelCellHeadText(SheetTables[i].Columns.Count + 1) + "1").Interior.ColorIndex = 15;
                            //第一列颜色设置
                            xlSheet.get_Range("A2", "A" + (SheetTables[i].Rows.Count + 1).ToString()).Interior.ColorIndex = 15;
                            //表格内容颜色设置
                            xlSheet.get_Range("B2", GetExcelCellHeadText(SheetTables[i].Columns.Count + 1) + (SheetTables[i].Rows.Count + 1).ToString()).Interior.ColorIndex = 35;
                            #endregion
                        }
                        #endregion
                    }

                    //保存：excel版本
                    int selVersion;
                    string res = excel.Version;
                    if (Convert.ToDouble(res) < 12.00)
                    {
                        selVersion = -4143;//XlFileFormat.xlWorkbookNormal
                    }
                    else
                    {
                        selVersion = 56;//XlFileFormat.xlExcel8
                    }

                    exlBook.SaveAs(
                                      filePath,
                                      selVersion,
                                      Type.Missing,
                                      Type.Missing,
                                      Type.Missing,
                                      Type.Missing,
                                      XlSaveAsAccessMode.xlNoChange,
                                      Type.Missing,
                                      Type.Missing,
                                      Type.Missing,
                                      Type.Missing,
                                      Type.Missing);

                }
                catch (Exception)
                {
                    flag = false;
                }
                finally
                {
                    exlBook.Close(false, Missing.Value, Missing.Value);//关闭打开excel，否则进程停留，清除缓存
                    excel.Quit();
                    KillExcel(excel);
                }
            }
            catch (Exception)
            {
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// 获得列头名称
        /// </summary>
        /// <param name="numble"></param>
        /// <returns></returns>
        internal static string GetExcelCellHeadText(int numble)
        {
            // Converts a 1-based column number to Excel letters (1 = "A", 26 = "Z", 27 = "AA"),
            // collecting letters from least significant first and reversing them at the end.
            // Because letters run from 1 to 26 with no zero, a remainder of 0 is written as "Z"
            // and 26 is taken off before dividing. For 52 that gives "Z", then 26 / 26 = 1 gives
            // "A", so "AZ"; 28 gives "B" then "A", so "AB"; 702 gives "ZZ". Below 1 no letter
            // comes out (0 gives "@").
            string strHeadText = "";
            List<string> strHeadTextengishList = new List<string>();
            while (numble > 26)
            {
                if (numble % 26 != 0)
                {
                    char ch = Convert.ToChar((numble % 26) + 64);
                    strHeadTextengishList.Add(ch.ToString());
                }
                else
                {
                    numble -= 26;
                    char ch = Convert.ToChar(90);
                    strHeadTextengishList.Add(ch.ToString());
                }
                numble = numble / 26;
            }
            char chs = Convert.ToChar(numble + 64);
            strHeadTextengishList.Add(chs.ToString());
            for (int i = strHeadTextengishList.Count - 1; i >= 0; i--)
            {
                strHeadText += strHeadTextengishList[i];
            }
            return strHeadText;
        }

        /// <summary>
        /// Win32 function that returns the ID of the process owning a window; KillExcel uses it to
        /// find the Excel process behind the automation object.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "GetWindowThreadProcessId")]
        private static extern int GetWindowThreadProcessId(IntPtr hWnd, out int ProcessId);
        internal static void KillExcel(Application theApp)
        {
            // Takes Excel's main window handle from Hwnd, resolves the owning process and kills
            // it; errors inside the try, such as the process having already exited, are ignored.
            // All four methods call it last, after Close and Quit.
            int id = 0;
            IntPtr intptr = new IntPtr(theApp.Hwnd);
            System.Diagnostics.Process p = null;
            try
            {
                GetWindowThreadProcessId(intptr, out id);
                p = System.Diagnostics.Process.GetProcessById(id);
                if (p != null)
                {
                    p.Kill();
                    p.Dispose();
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
