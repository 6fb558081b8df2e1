/*
 * Exports DataTables to legacy .xls workbooks through NPOI's HSSF model, and imports such
 * workbooks back into DataSets. Export runs either in one call (ExportToExcel_NPOI) or in two
 * stages: CreateExcel_NPOI writes a file whose sheets hold only the header row, then
 * FillDatas_NPOI is called once per batch, reopening that file, placing rows by their running
 * offset and writing it back. Rows are split across sheets of at most 50000 data rows, and each
 * data row gets a 1-based serial number in column 0, so table column k lands in sheet column k +
 * 1. Both export paths report progress through the shared ExcelManage.initForm, which
 * FillDatas_NPOI closes through CloseProgress after its final batch. The imports turn each sheet's
 * first row into column names and each later existing row into a DataRow, and return null on any
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using Cell = NPOI.SS.UserModel.ICell;
using CellStyle = NPOI.SS.UserModel.ICellStyle;
using Row = NPOI.SS.UserModel.IRow;
using Sheet = NPOI.SS.UserModel.ISheet;
using Workbook = NPOI.SS.UserModel.IWorkbook;
using DataFormat = NPOI.SS.UserModel.IDataFormat;

namespace JALRITIA.DORVITEC.Controls
{
    /// <summary>
    /// Every member is static and no field carries data between calls, so the batches of a
    /// two-stage export are tied together only by the file on disk and the start and Total
    /// arguments each call receives.
    /// </summary>
    public class Npoi
    {
        static string path = string.Empty;
        ///<summary>
        //*描述：关闭Excel导出进度框
        ///</summary>
        public static void CloseProgress()
        {
            // Acts on ExcelManage.initForm, the same object whose SetProgress and SetInformation
            // the export loops call after every row; FillDatas_NPOI calls this once the batch that
            // reaches Total has been written.
            ExcelManage.initForm.Close();
        }
        /// <summary>
        /// Data rows per sheet. Row 0 of every sheet holds the header, so data fills rows 1 to
        /// 50000. The sheet-count ceiling in the create and export methods and the row placement in
        /// the fill and export loops all derive from this value, so the sheets CreateExcel_NPOI
        /// prepares match the positions FillDatas_NPOI computes.
        /// </summary>
        private const int SheetMaxCount = 50000;
        /// <summary>
        /// Builds a new cell style for the given type; every kind gets centred text, thin borders
        /// on all four sides and a Squares fill pattern. Head is grey; String, Number, Account and
        /// Rate are light green; only Account and Rate get a number format. Each call adds another
        /// style object to the workbook, so callers build each style once per workbook or per table
        /// and share it among all cells of that kind.
        /// </summary>
        private static CellStyle GetStyle(Workbook workbook, ExportExcel1.StyleType type)
        {
            CellStyle style = workbook.CreateCellStyle();
            if (type == ExportExcel1.StyleType.Head)
            {
                // Foreground and background get the same colour index, so the Squares pattern
                // renders as one flat grey.
                style.FillForegroundColor = HSSFColor.Grey25Percent.Index;
                style.FillBackgroundColor = HSSFColor.Grey25Percent.Index;
                style.Alignment = HorizontalAlignment.Center;
                style.FillPattern = FillPattern.Squares;
                style.BorderBottom = BorderStyle.Thin;
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
            }
            else if (type == ExportExcel1.StyleType.String)
            {
                style.FillForegroundColor = HSSFColor.LightGreen.Index;
                style.FillBackgroundColor = HSSFColor.LightGreen.Index;
                style.Alignment = HorizontalAlignment.Center;
                style.FillPattern = FillPattern.Squares;
                style.BorderBottom = BorderStyle.Thin;
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
            }
            else if (type == ExportExcel1.StyleType.Number)
            {
                // Number has the same look as String and no data format, so a whole number differs
                // from a text cell only by the value stored, and Excel shows it under its default
                // General format.
                style.FillForegroundColor = HSSFColor.LightGreen.Index;
                style.FillBackgroundColor = HSSFColor.LightGreen.Index;
                style.Alignment = HorizontalAlignment.Center;
                style.FillPattern = FillPattern.Squares;
                style.BorderBottom = BorderStyle.Thin;
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
            }
            else if (type == ExportExcel1.StyleType.Account)
            {
                style.FillForegroundColor = HSSFColor.LightGreen.Index;
                style.FillBackgroundColor = HSSFColor.LightGreen.Index;
                style.Alignment = HorizontalAlignment.Center;
                style.FillPattern = FillPattern.Squares;
                style.BorderBottom = BorderStyle.Thin;
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
                // Two decimals with thousand separators and a trailing space on positive values:
                // 1234.5 displays as "1,234.50 " and -1234.5 as "-1,234.50". CreateDataFormat
                // registers the format string in the workbook and the style stores its index.
                style.DataFormat = workbook.CreateDataFormat().GetFormat("#,##0.00 ;-#,##0.00");
            }
            else if (type == ExportExcel1.StyleType.Rate)
            {
                style.FillForegroundColor = HSSFColor.LightGreen.Index;
                style.FillBackgroundColor = HSSFColor.LightGreen.Index;
                style.Alignment = HorizontalAlignment.Center;
                style.FillPattern = FillPattern.Squares;
                style.BorderBottom = BorderStyle.Thin;
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
                // Four decimals for display only; the stored value keeps full precision, so
                // 0.123456 shows as "0.1235" while the cell still holds 0.123456.
                style.DataFormat = workbook.CreateDataFormat().GetFormat("#,##0.0000;-#,##0.0000");
            }
            else
            {
                // Reached for any other StyleType, such as None; it sets only alignment, pattern
                // and borders and leaves the fill colours as CreateCellStyle made them.
                style.Alignment = HorizontalAlignment.Center;
                style.FillPattern = FillPattern.Squares;
                style.BorderBottom = BorderStyle.Thin;
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
            }
            return style;
        }
        /// <summary>
        /// Detects the cell type from the text and returns the style the caller should apply.
        /// Commas are removed for the number check, so "1,234.50" is stored as the number 1234.5
        /// with the Account style. More than two digits after the point gives Rate, so "0.12345" becomes Rate. One
        /// or two digits gives Account.
        /// </summary>
        private static ExportExcel1.StyleType SetValue(Cell cell, string Value)
        {
            // The untouched text is kept so that a value which ends up stored as text still shows
            // its commas, as in "A,B".
            string text = Value;
            Value = Value.Replace(",", "");
            double dvalue;
            // An empty string fails to parse and drops straight to the text branch, so empty
            // DataTable values become empty text cells with the String style.
            if (double.TryParse(Value, out dvalue))
            {
                if (Value.Contains("."))//用去小数位数
                {
                    // The number is written before the style is chosen, so Account and Rate cells
                    // both hold the full-precision double; only their display format differs.
                    cell.SetCellValue(dvalue);
                    if (Value.Split('.')[1].Length > 2)
                    {
                        return ExportExcel1.StyleType.Rate;
                    }
                    else
                    {
                        return ExportExcel1.StyleType.Account;
                    }
                }
                else
                {
                    // Whole numbers of up to 15 characters, counting any sign, are stored as long.
                    // Longer ones, such as a 16-digit account number, and codes with leading zeros
                    // fall through and are kept as text so no digits are lost.
                    if (Value.Length <= 15 && !(Value.Length > 1 && Value[0] == '0'))
                    {
                        // The sign counts toward the 15 characters and is not a leading zero, so
                        // "-42" is stored as the number -42 and a lone "0" as 0, while "0042" is
                        // left as text.
                        cell.SetCellValue((long)dvalue);
                        return ExportExcel1.StyleType.Number;
                    }
                }
            }
            // Anything that does not parse, or is a long integer, is written as text, commas kept.
            cell.SetCellValue(text);
            return ExportExcel1.StyleType.String;
        }
        /// <summary>
        /// Writes a value whose style the caller has already fixed from its column settings,
        /// without detecting anything. String forces text even for digits, so a column of codes
        /// such as "0042" keeps its zeros; any other type stores a double when the text parses and
        /// falls back to text otherwise, while the caller still applies the configured numeric
        /// style.
        /// </summary>
        private static void SetValue(Cell cell, string Value, ExportExcel1.StyleType styleType)
        {
            if (styleType == ExportExcel1.StyleType.String)
            {
                cell.SetCellValue(Value);
            }
            else
            {
                double dvalue;
                // Unlike the detecting overload, commas are not stripped first and no conversion
                // to long is made, so a Number column receives "12.7" as the double 12.7 rather
                // than a whole number.
                if (double.TryParse(Value, out dvalue))
                {
                    cell.SetCellValue(dvalue);
                }
                else
                {
                    // Text that does not parse, including an empty string, is still written, as
                    // text.
                    cell.SetCellValue(Value);
                }
            }
        }
        //创建Excel
        internal static bool CreateExcel_NPOI(string filePath, List<string> HeadText, int total)
        {
            // Creates the target .xls holding only header rows, sized for total records, as the
            // first stage of a batched export that FillDatas_NPOI then fills. It returns false
            // without touching the disk when the file already exists or HeadText is null, and
            // returns false after deleting the partial file if anything throws while building or
            // writing. Every sheet gets the same header, since FillDatas_NPOI writes rows into
            // existing sheets and adds no headers itself.
            bool Flag = true;
            // An existing file is not overwritten; the caller must delete it or choose another
            // path first.
            if (System.IO.File.Exists(filePath))
            {
                //导出Excel路径和文件名不能相同
                return false;
            }
            if (HeadText == null)
            {
                return false;
            }
            //Excel分页自动计算
            int sheetCount = total / SheetMaxCount;
            // Ceiling division: total 120000 gives 2 full sheets plus a remainder of 20000, so 3
            // sheets; total 100000 gives exactly 2. A total of 0 gives no sheets at all.
            if (total % SheetMaxCount != 0)
            {
                sheetCount += 1;
            }
            // The stream uses FileMode.Create and is opened before the workbook is built, so the
            // catch and finally blocks can always close it.
            FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write);
            // The workbook is disposed when the using block ends, after the stream has been closed
            // by the try, catch or finally path.
            using (Workbook workbook = new HSSFWorkbook())
            {
                try
                {
                    //设置标题样式
                    CellStyle headStyle = GetStyle(workbook, ExportExcel1.StyleType.Head);
                    for (int i = 0; i < sheetCount; i++)
                    {
                        // Sheets are named by their 1-based position; FillDatas_NPOI finds them by
                        // index, not by name.
                        Sheet sheet = workbook.CreateSheet("第" + (i + 1).ToString() + "页");
                        Row headRow = sheet.CreateRow(0);
                        // Column 0 is the serial-number column the fill and export loops write for
                        // each data row, so its header cell is present even when HeadText is
                        // empty.
                        Cell cell = headRow.CreateCell(0, CellType.String);
                        cell.SetCellValue("序号");
                        cell.CellStyle = headStyle;
                        // Column widths are in 1/256 of a character; the width is the byte length
                        // of the text under Encoding.Default plus one spare, so a 6-byte header
                        // such as "Amount" gets 7 * 256 = 1792.
                        sheet.SetColumnWidth(0, 256 * (Encoding.Default.GetBytes("序号").Length + 1));
                        //写表头
                        if (HeadText != null)
                        {
                            // HeadText[j] goes to sheet column j + 1, matching table column j
                            // after the serial column shifts everything right by one.
                            for (int j = 0; j < HeadText.Count; j++)
                            {
                                cell = headRow.CreateCell(j + 1);
                                // An empty header name still gets a styled cell but no text and no
                                // width, so that column keeps the default width until data widens
                                // it.
                                if (!string.IsNullOrEmpty(HeadText[j]))
                                {
                                    cell.SetCellValue(HeadText[j]);
                                    sheet.SetColumnWidth(j + 1, 256 * (Encoding.Default.GetBytes(HeadText[j]).Length + 1));
                                }
                                cell.CellStyle = headStyle;
                            }
                        }
                    }
                    //写到文件
                    workbook.Write(fileStream);
                    // Closing here leaves the finally block's later Close call with nothing to do,
                    // since closing a stream that is already closed has no effect.
                    fileStream.Close();
                }
                catch (Exception ex)
                {
                    // A failure clears the flag and removes the half-written file, so the caller
                    // does not find a partial workbook at filePath.
                    Flag = false;
                    fileStream.Close();
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                finally
                {
                    fileStream.Close();
                }
            }
            return Flag;
        }
        /// <summary>
        /// Adds one batch of rows to a file made by CreateExcel_NPOI. start is the number of
        /// records written by earlier batches and Total the number expected over all batches;
        /// together they place the rows, number them and drive the progress form. The whole
        /// workbook is loaded, extended and written back on every call. Any failure deletes the
        /// file, earlier batches included, and returns false.
        /// </summary>
        internal static bool FillDatas_NPOI(string filePath, DataTable table, int start, int Total)
        {
            bool Flag = true;
            // The file must already exist; this method never creates sheets or headers, only rows
            // in sheets CreateExcel_NPOI prepared.
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return false;
            }
            // An empty batch counts as success and leaves both the file and the progress form
            // untouched, so the form is not closed when the final batch is empty.
            if (table == null || table.Rows.Count <= 0)
            {
                return true;
            }
            // Read-only stream from which the workbook is parsed into memory; a separate write
            // stream is opened once all rows are added.
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            Workbook workbook = null;
            // The passed DataTable is disposed when this block ends, so callers hand it over and
            // must not rely on it afterwards.
            using (table)
            {
                try
                {
                    // Parsing the whole file means each batch reloads everything written so far,
                    // so a call's cost grows with the rows already in the file.
                    workbook = new HSSFWorkbook(fileStream);
                    //设置单元格样式
                    CellStyle stringStyle = GetStyle(workbook, ExportExcel1.StyleType.String);
                    // Styles are created once per call and shared by every cell of the batch, so
                    // each batch adds five styles to the workbook however many rows it holds.
                    CellStyle numberStyle = GetStyle(workbook, ExportExcel1.StyleType.Number);
                    CellStyle accountStyle = GetStyle(workbook, ExportExcel1.StyleType.Account);
                    CellStyle headStyle = GetStyle(workbook, ExportExcel1.StyleType.Head);
                    CellStyle rateStyle = GetStyle(workbook, ExportExcel1.StyleType.Rate);
                    int rowIndex = 0;
                    //Excel分页自动计算
                    int sheetIndex = (rowIndex + start) / SheetMaxCount;
                    // Sheet and row come from the running offset: start 120000 gives sheet index
                    // 120000 / 50000 = 2 and first row 120000 % 50000 + 1 = 20001, the row after
                    // the 20000 records already on that sheet.
                    Sheet sheet = workbook.GetSheetAt(sheetIndex);
                    int indexIndex = start % SheetMaxCount + 1;
                    ExportExcel1.StyleType currentStyleType;
                    int maxWidth;
                    string tempValue;

                    // rowIndex counts rows written in this batch and indexIndex is the sheet row
                    // to write next; both advance together after each row.
                    for (int rowNum = 0; rowNum < table.Rows.Count; rowNum++)
                    {
                        //写数据行
                        Row dataRow = sheet.CreateRow(indexIndex);
                        // One extra cell per row for the serial column, so table column k is
                        // written to sheet column k + 1.
                        for (int columnIndex = 0; columnIndex < table.Columns.Count + 1; columnIndex++)
                        {
                            Cell cell = dataRow.CreateCell(columnIndex);
                            if (columnIndex == 0)
                            {
                                // Serial numbers are 1-based and continue across batches: with
                                // start 120000 the first row of this batch is numbered 120001.
                                cell.SetCellValue(start + rowIndex + 1);
                                cell.CellStyle = headStyle;
                            }
                            else
                            {
                                // Each value is passed as its ToString text and its type detected,
                                // so a DBNull becomes an empty text cell with the String style.
                                currentStyleType = SetValue(cell, table.Rows[rowNum][columnIndex - 1].ToString());
                                if (currentStyleType == ExportExcel1.StyleType.Account)
                                {
                                    cell.CellStyle = accountStyle;
                                }
                                else if (currentStyleType == ExportExcel1.StyleType.Number)
                                {
                                    cell.CellStyle = numberStyle;
                                }
                                else if (currentStyleType == ExportExcel1.StyleType.Rate)
                                {
                                    cell.CellStyle = rateStyle;
                                }
                                else
                                {
                                    cell.CellStyle = stringStyle;
                                }
                            }
                            // Concatenating with "" gives the cell's text form; this text, not the
                            // source value, decides the column width.
                            tempValue = cell + "";
                            if (!string.IsNullOrEmpty(tempValue))
                            {
                                // The width is byte length plus one, capped at Excel's
                                // 255-character maximum: a 6-byte value in a column now 5
                                // characters wide sets 7 * 256, and a 300-byte value sets 255 *
                                // 256.
                                maxWidth = Encoding.Default.GetBytes(tempValue).Length;
                                //只关注比原先最大宽度大的情况下进行设值
                                if (sheet.GetColumnWidth(columnIndex) / 256 < (maxWidth + 1))
                                {
                                    if ((maxWidth + 1) <= 255)
                                    {
                                        sheet.SetColumnWidth(columnIndex, (maxWidth + 1) * 256);
                                    }
                                    else
                                    {
                                        sheet.SetColumnWidth(columnIndex, 255 * 256);
                                    }
                                }
                            }
                        }
                        rowIndex++;
                        indexIndex++;
                        //分页支持
                        if (indexIndex > SheetMaxCount && rowIndex < table.Rows.Count)
                        {
                            // When the sheet's 50000 rows are used and more rows remain in this
                            // batch, writing moves to row 1 of the next sheet. If the batch ends
                            // exactly at row 50000, no move is made here; the next batch
                            // recomputes its sheet from start.
                            indexIndex = 1;
                            sheetIndex++;
                            sheet = workbook.GetSheetAt(sheetIndex);
                        }
                        // Progress uses the overall position start + rowIndex against Total: with
                        // start 0, 250 rows written and Total 1000 the bar is set to 25. Total
                        // must be above zero here, since a zero divisor throws and the catch then
                        // deletes the file.
                        string information = String.Format("{0}({1}/{2})", "Excel导出中，请稍后...", (start + rowIndex).ToString(), Total.ToString());
                        ExcelManage.initForm.SetProgress((start + rowIndex) * 100 / Total);
                        ExcelManage.initForm.SetInformation(information);
                    }
                    // The workbook is written back to the same path only after every row is built,
                    // so nothing of this batch reaches disk unless all its rows succeeded.
                    fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Write);
                    workbook.Write(fileStream);
                    fileStream.Close();
                    // A batch that reaches or passes Total closes the progress form; earlier
                    // batches leave it open for the next call.
                    if (Total <= start + table.Rows.Count)//最后一批
                    {
                        //进度框关闭
                        CloseProgress();
                    }
                }
                catch (Exception ex)
                {
                    // The whole file is removed, so a failure in a late batch also discards rows
                    // written by earlier calls, and later FillDatas_NPOI calls return false until
                    // CreateExcel_NPOI makes the file again.
                    Flag = false;
                    fileStream.Close();
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                finally
                {
                    // The workbook is disposed and the stream closed on every path, whether the
                    // try finished or the catch ran.
                    if (workbook != null)
                    {
                        workbook.Dispose();
                    }
                    fileStream.Close();
                }
            }
            return Flag;
        }
        /// <summary>
        /// Same batching, layout and progress handling as the other FillDatas_NPOI, but types come
        /// from cellTypes instead of being detected. Keys are sheet column numbers, one more than
        /// the table's column index because of the serial column, so cellTypes[1] styles the
        /// table's first column. Columns without a key, or every column when cellTypes is null, are
        /// written as text.
        /// </summary>
        internal static bool FillDatas_NPOI(string filePath, DataTable table, int start, int Total, Dictionary<int, ExportExcel1.StyleType> cellTypes)
        {
            bool Flag = true;
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return false;
            }
            if (table == null || table.Rows.Count <= 0)
            {
                return true;
            }
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            Workbook workbook = null;
            using (table)
            {
                try
                {
                    workbook = new HSSFWorkbook(fileStream);
                    //设置单元格样式
                    CellStyle stringStyle = GetStyle(workbook, ExportExcel1.StyleType.String);
                    CellStyle numberStyle = GetStyle(workbook, ExportExcel1.StyleType.Number);
                    CellStyle accountStyle = GetStyle(workbook, ExportExcel1.StyleType.Account);
                    CellStyle headStyle = GetStyle(workbook, ExportExcel1.StyleType.Head);
                    CellStyle rateStyle = GetStyle(workbook, ExportExcel1.StyleType.Rate);
                    int rowIndex = 0;
                    //Excel分页自动计算
                    int sheetIndex = (rowIndex + start) / SheetMaxCount;
                    Sheet sheet = workbook.GetSheetAt(sheetIndex);
                    int indexIndex = start % SheetMaxCount + 1;
                    ExportExcel1.StyleType currentStyleType;
                    int maxWidth;
                    string tempValue;

                    for (int rowNum = 0; rowNum < table.Rows.Count; rowNum++)
                    {
                        //写数据行
                        Row dataRow = sheet.CreateRow(indexIndex);
                        for (int columnIndex = 0; columnIndex < table.Columns.Count + 1; columnIndex++)
                        {
                            Cell cell = dataRow.CreateCell(columnIndex);
                            if (columnIndex == 0)
                            {
                                cell.SetCellValue(start + rowIndex + 1);
                                cell.CellStyle = headStyle;
                            }
                            else
                            {
                                currentStyleType = ExportExcel1.StyleType.None;
                                // No detection here: an unlisted column is text even if it holds
                                // numbers, unlike the ExportToExcel_NPOI overload with cellTypes,
                                // which detects unlisted columns.
                                if (cellTypes == null || !cellTypes.ContainsKey(columnIndex))
                                {
                                    currentStyleType = ExportExcel1.StyleType.String;
                                }
                                else
                                {
                                    // Looked up by the sheet column number, while the value below
                                    // is read with the table index columnIndex - 1.
                                    currentStyleType = cellTypes[columnIndex];
                                }
                                // With the type fixed, a value that does not parse in a Number,
                                // Account or Rate column is still written as text but gets the
                                // numeric style, since the style choice below uses the configured
                                // type.
                                SetValue(cell, table.Rows[rowNum][columnIndex - 1].ToString(), currentStyleType);
                                if (currentStyleType == ExportExcel1.StyleType.Account)
                                {
                                    cell.CellStyle = accountStyle;
                                }
                                else if (currentStyleType == ExportExcel1.StyleType.Number)
                                {
                                    cell.CellStyle = numberStyle;
                                }
                                else if (currentStyleType == ExportExcel1.StyleType.Rate)
                                {
                                    cell.CellStyle = rateStyle;
                                }
                                else
                                {
                                    cell.CellStyle = stringStyle;
                                }
                            }
                            tempValue = cell + "";
                            if (!string.IsNullOrEmpty(tempValue))
                            {
                                maxWidth = Encoding.Default.GetBytes(tempValue).Length;
                                //只关注比原先最大宽度大的情况下进行设值
                                if (sheet.GetColumnWidth(columnIndex) / 256 < (maxWidth + 1))
                                {
                                    if ((maxWidth + 1) <= 255)
                                    {
                                        sheet.SetColumnWidth(columnIndex, (maxWidth + 1) * 256);
                                    }
                                    else
                                    {
                                        sheet.SetColumnWidth(columnIndex, 255 * 256);
                                    }
                                }
                            }
                        }
                        rowIndex++;
                        indexIndex++;
                        //分页支持
                        if (indexIndex > SheetMaxCount && rowIndex < table.Rows.Count)
                        {
                            indexIndex = 1;
                            sheetIndex++;
                            sheet = workbook.GetSheetAt(sheetIndex);
                        }
                        string information = String.Format("{0}({1}/{2})", "Excel导出中，请稍后...", (start + rowIndex).ToString(), Total.ToString());
                        ExcelManage.initForm.SetProgress((start + rowIndex) * 100 / Total);
                        ExcelManage.initForm.SetInformation(information);
                    }
                    fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Write);
                    workbook.Write(fileStream);
                    fileStream.Close();
                    if (Total <= start + table.Rows.Count)//最后一批
                    {
                        //进度框关闭
                        CloseProgress();
                    }
                }
                catch (Exception ex)
                {
                    Flag = false;
                    fileStream.Close();
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                finally
                {
                    if (workbook != null)
                    {
                        workbook.Dispose();
                    }
                    fileStream.Close();
                }
            }
            return Flag;
        }
        /// <summary>
        ///导出Excel
        /// </summary>
        /// <param name="filePath">路径</param>
        /// <param name="HeadText">Head~</param>
        /// <param name="SheetTables">转换表</param>
        /// <returns></returns>
        internal static bool ExportToExcel_NPOI(string filePath, List<string> HeadText, DataTable[] SheetTables)
        {
            // One-call export of several tables into a new file, combining the header work of
            // CreateExcel_NPOI with the row layout of FillDatas_NPOI. The tables form one
            // continuous run of rows, with serial numbers and sheet breaks running across table
            // boundaries; null entries are skipped. It returns false when the file exists, when
            // HeadText or SheetTables is null, when SheetTables has no entries, or when anything
            // throws, in which case the file is deleted. It updates ExcelManage.initForm on every
            // row but does not call CloseProgress.
            bool Flag = true;
            if (System.IO.File.Exists(filePath))
            {
                return false;
            }
            if (HeadText == null || SheetTables == null || SheetTables.Length <= 0)
            {
                return false;
            }
            // count is the total of all non-null tables' rows; it sizes the sheets and serves as
            // the progress divisor.
            int count = 0;
            for (int j = 0; j < SheetTables.Length; j++)
            {
                if (SheetTables[j] != null)
                {
                    count += SheetTables[j].Rows.Count;
                }
            }
            //Excel分页自动计算
            int sheetCount = count / SheetMaxCount;
            // Same ceiling as in CreateExcel_NPOI: three tables of 30000 rows give count 90000 and
            // 2 sheets.
            if (count % SheetMaxCount != 0)
            {
                sheetCount += 1;
            }
            FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write);
            using (Workbook workbook = new HSSFWorkbook())
            {
                try
                {
                    //设置标题样式
                    CellStyle headStyle = GetStyle(workbook, ExportExcel1.StyleType.Head);
                    // Header rows are written exactly as CreateExcel_NPOI writes them, and all
                    // sheets exist before any data row is placed, so the position arithmetic below
                    // can index any of them.
                    for (int i = 0; i < sheetCount; i++)
                    {
                        Sheet sheet = workbook.CreateSheet("第" + (i + 1).ToString() + "页");
                        Row headRow = sheet.CreateRow(0);
                        Cell cell = headRow.CreateCell(0, CellType.String);
                        cell.SetCellValue("序号");
                        cell.CellStyle = headStyle;
                        sheet.SetColumnWidth(0, 256 * (Encoding.Default.GetBytes("序号").Length + 1));
                        //写表头
                        if (HeadText != null)
                        {
                            for (int j = 0; j < HeadText.Count; j++)
                            {
                                cell = headRow.CreateCell(j + 1);
                                if (!string.IsNullOrEmpty(HeadText[j]))
                                {
                                    cell.SetCellValue(HeadText[j]);
                                    sheet.SetColumnWidth(j + 1, 256 * (Encoding.Default.GetBytes(HeadText[j]).Length + 1));
                                }
                                cell.CellStyle = headStyle;
                            }
                        }
                    }
                    // Rows written by all earlier tables; it plays the role start plays in
                    // FillDatas_NPOI, so each table continues on the sheet and row where the
                    // previous one stopped.
                    int rowIndexT = 0;
                    for (int n = 0; n < SheetTables.Length; n++)
                    {
                        // A null table writes nothing and does not advance rowIndexT.
                        if (SheetTables[n] != null)
                        {
                            //设置单元格样式
                            CellStyle stringStyle = GetStyle(workbook, ExportExcel1.StyleType.String);
                            // The four data styles are created again for each non-null table, so
                            // every table adds its own set to the workbook.
                            CellStyle numberStyle = GetStyle(workbook, ExportExcel1.StyleType.Number);
                            CellStyle accountStyle = GetStyle(workbook, ExportExcel1.StyleType.Account);
                            CellStyle rateStyle = GetStyle(workbook, ExportExcel1.StyleType.Rate);
                            int rowIndex = 0;
                            //Excel分页自动计算
                            int sheetIndex = (rowIndex + rowIndexT) / SheetMaxCount;
                            // Position from the running offset: after a 30000-row and a 40000-row
                            // table, rowIndexT is 70000, so the third table starts on sheet index
                            // 1 at row 70000 % 50000 + 1 = 20001.
                            Sheet sheet = workbook.GetSheetAt(sheetIndex);
                            int indexIndex = rowIndexT % SheetMaxCount + 1;
                            ExportExcel1.StyleType currentStyleType;
                            int maxWidth;
                            string tempValue;

                            for (int rowNum = 0; rowNum < SheetTables[n].Rows.Count; rowNum++)
                            {
                                //写数据行
                                Row dataRow = sheet.CreateRow(indexIndex);
                                for (int columnIndex = 0; columnIndex < SheetTables[n].Columns.Count + 1; columnIndex++)
                                {
                                    Cell cell = dataRow.CreateCell(columnIndex);
                                    if (columnIndex == 0)
                                    {
                                        // Serial numbers continue from earlier tables: in that
                                        // example the third table's first row is numbered 70001.
                                        cell.SetCellValue(rowIndexT + rowIndex + 1);
                                        cell.CellStyle = headStyle;
                                    }
                                    else
                                    {
                                        currentStyleType = SetValue(cell, SheetTables[n].Rows[rowNum][columnIndex - 1].ToString());
                                        if (currentStyleType == ExportExcel1.StyleType.Account)
                                        {
                                            cell.CellStyle = accountStyle;
                                        }
                                        else if (currentStyleType == ExportExcel1.StyleType.Number)
                                        {
                                            cell.CellStyle = numberStyle;
                                        }
                                        else if (currentStyleType == ExportExcel1.StyleType.Rate)
                                        {
                                            cell.CellStyle = rateStyle;
                                        }
                                        else
                                        {
                                            cell.CellStyle = stringStyle;
                                        }
                                    }
                                    tempValue = cell + "";
                                    if (!string.IsNullOrEmpty(tempValue))
                                    {
                                        maxWidth = Encoding.Default.GetBytes(tempValue).Length;
                                        //只关注比原先最大宽度大的情况下进行设值
                                        if (sheet.GetColumnWidth(columnIndex) / 256 < (maxWidth + 1))
                                        {
                                            if ((maxWidth + 1) <= 255)
                                            {
                                                sheet.SetColumnWidth(columnIndex, (maxWidth + 1) * 256);
                                            }
                                            else
                                            {
                                                sheet.SetColumnWidth(columnIndex, 255 * 256);
                                            }
                                        }
                                    }
                                }
                                rowIndex++;
                                indexIndex++;
                                //分页支持
                                if (indexIndex > SheetMaxCount && rowIndex < SheetTables[n].Rows.Count)
                                {
                                    // Same sheet break as in FillDatas_NPOI: after row 50000, if
                                    // this table has rows left, writing resumes at row 1 of the
                                    // next sheet.
                                    indexIndex = 1;
                                    sheetIndex++;
                                    sheet = workbook.GetSheetAt(sheetIndex);
                                }
                                string information = String.Format("{0}({1}/{2})", "Excel导出中，请稍后...", (rowIndexT + rowIndex).ToString(), count.ToString());
                                // count cannot be zero here, because this line runs only for a row
                                // that was included in count.
                                ExcelManage.initForm.SetProgress((rowIndexT + rowIndex) * 100 / count);
                                ExcelManage.initForm.SetInformation(information);
                            }
                            // Advanced by the table's full row count once it is done, ready to
                            // place the next table.
                            rowIndexT += SheetTables[n].Rows.Count;
                        }
                    }

                    //写到文件
                    workbook.Write(fileStream);
                    fileStream.Close();
                }
                catch (Exception ex)
                {
                    Flag = false;
                    fileStream.Close();
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                finally
                {
                    fileStream.Close();
                }
            }
            return Flag;
        }
        /// <summary>
        /// Single-call export like the other ExportToExcel_NPOI, with cellTypes fixing the type of
        /// chosen sheet columns. Keys are sheet column numbers, one more than the table's column
        /// index because of the serial column. Unlike the FillDatas_NPOI overload with cellTypes, a
        /// column without a key is not forced to text but goes through the detecting SetValue.
        /// </summary>
        internal static bool ExportToExcel_NPOI(string filePath, List<string> HeadText, DataTable[] SheetTables, Dictionary<int, ExportExcel1.StyleType> cellTypes)
        {
            bool Flag = true;
            if (System.IO.File.Exists(filePath))
            {
                return false;
            }
            if (HeadText == null || SheetTables == null || SheetTables.Length <= 0)
            {
                return false;
            }
            int count = 0;
            for (int j = 0; j < SheetTables.Length; j++)
            {
                if (SheetTables[j] != null)
                {
                    count += SheetTables[j].Rows.Count;
                }
            }
            //Excel分页自动计算
            int sheetCount = count / SheetMaxCount;
            if (count % SheetMaxCount != 0)
            {
                sheetCount += 1;
            }
            FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write);
            using (Workbook workbook = new HSSFWorkbook())
            {
                try
                {
                    //设置标题样式
                    CellStyle headStyle = GetStyle(workbook, ExportExcel1.StyleType.Head);
                    for (int i = 0; i < sheetCount; i++)
                    {
                        Sheet sheet = workbook.CreateSheet("第" + (i + 1).ToString() + "页");
                        Row headRow = sheet.CreateRow(0);
                        Cell cell = headRow.CreateCell(0, CellType.String);
                        cell.SetCellValue("序号");
                        cell.CellStyle = headStyle;
                        sheet.SetColumnWidth(0, 256 * (Encoding.Default.GetBytes("序号").Length + 1));
                        //写表头
                        if (HeadText != null)
                        {
                            for (int j = 0; j < HeadText.Count; j++)
                            {
                                cell = headRow.CreateCell(j + 1);
                                if (!string.IsNullOrEmpty(HeadText[j]))
                                {
                                    cell.SetCellValue(HeadText[j]);
                                    sheet.SetColumnWidth(j + 1, 256 * (Encoding.Default.GetBytes(HeadText[j]).Length + 1));
                                }
                                cell.CellStyle = headStyle;
                            }
                        }
                    }
                    int rowIndexT = 0;
                    for (int n = 0; n < SheetTables.Length; n++)
                    {
                        if (SheetTables[n] != null)
                        {
                            //设置单元格样式
                            CellStyle stringStyle = GetStyle(workbook, ExportExcel1.StyleType.String);
                            CellStyle numberStyle = GetStyle(workbook, ExportExcel1.StyleType.Number);
                            CellStyle accountStyle = GetStyle(workbook, ExportExcel1.StyleType.Account);
                            CellStyle rateStyle = GetStyle(workbook, ExportExcel1.StyleType.Rate);
                            int rowIndex = 0;
                            //Excel分页自动计算
                            int sheetIndex = (rowIndex + rowIndexT) / SheetMaxCount;
                            Sheet sheet = workbook.GetSheetAt(sheetIndex);
                            int indexIndex = rowIndexT % SheetMaxCount + 1;
                            ExportExcel1.StyleType currentStyleType;
                            int maxWidth;
                            string tempValue;

                            for (int rowNum = 0; rowNum < SheetTables[n].Rows.Count; rowNum++)
                            {
                                //写数据行
                                Row dataRow = sheet.CreateRow(indexIndex);
                                for (int columnIndex = 0; columnIndex < SheetTables[n].Columns.Count + 1; columnIndex++)
                                {
                                    Cell cell = dataRow.CreateCell(columnIndex);
                                    if (columnIndex == 0)
                                    {
                                        cell.SetCellValue(rowIndexT + rowIndex + 1);
                                        cell.CellStyle = headStyle;
                                    }
                                    else
                                    {
                                        currentStyleType = ExportExcel1.StyleType.None;
                                        if (cellTypes == null || !cellTypes.ContainsKey(columnIndex))
                                        {
                                            // Unlisted columns, or all columns when cellTypes is
                                            // null, are detected value by value, so one column can
                                            // mix Number, Account, Rate and String cells.
                                            currentStyleType = SetValue(cell, SheetTables[n].Rows[rowNum][columnIndex - 1].ToString());
                                        }
                                        else
                                        {
                                            // A listed column uses its configured type for every
                                            // row; the non-detecting SetValue stores parsable text
                                            // as a double, and the style still follows the
                                            // configured type for text that did not parse.
                                            currentStyleType = cellTypes[columnIndex];
                                            SetValue(cell, SheetTables[n].Rows[rowNum][columnIndex - 1].ToString(), currentStyleType);
                                        }
                                        if (currentStyleType == ExportExcel1.StyleType.Account)
                                        {
                                            cell.CellStyle = accountStyle;
                                        }
                                        else if (currentStyleType == ExportExcel1.StyleType.Number)
                                        {
                                            cell.CellStyle = numberStyle;
                                        }
                                        else if (currentStyleType == ExportExcel1.StyleType.Rate)
                                        {
                                            cell.CellStyle = rateStyle;
                                        }
                                        else
                                        {
                                            cell.CellStyle = stringStyle;
                                        }
                                    }
                                    tempValue = cell + "";
                                    if (!string.IsNullOrEmpty(tempValue))
                                    {
                                        maxWidth = Encoding.Default.GetBytes(tempValue).Length;
                                        //只关注比原先最大宽度大的情况下进行设值
                                        if (sheet.GetColumnWidth(columnIndex) / 256 < (maxWidth + 1))
                                        {
                                            if ((maxWidth + 1) <= 255)
                                            {
                                                sheet.SetColumnWidth(columnIndex, (maxWidth + 1) * 256);
                                            }
                                            else
                                            {
                                                sheet.SetColumnWidth(columnIndex, 255 * 256);
                                            }
                                        }
                                    }
                                }
                                rowIndex++;
                                indexIndex++;
                                //分页支持
                                if (indexIndex > SheetMaxCount && rowIndex < SheetTables[n].Rows.Count)
                                {
                                    indexIndex = 1;
                                    sheetIndex++;
                                    sheet = workbook.GetSheetAt(sheetIndex);
                                }
                                string information = String.Format("{0}({1}/{2})", "Excel导出中，请稍后...", (rowIndexT + rowIndex).ToString(), count.ToString());
                                ExcelManage.initForm.SetProgress((rowIndexT + rowIndex) * 100 / count);
                                ExcelManage.initForm.SetInformation(information);
                            }
                            rowIndexT += SheetTables[n].Rows.Count;
                        }
                    }

                    //写到文件
                    workbook.Write(fileStream);
                    fileStream.Close();
                }
                catch (Exception ex)
                {
                    Flag = false;
                    fileStream.Close();
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                finally
                {
                    fileStream.Close();
                }
            }
            return Flag;
        }
        /// <summary>
        /// Imports every sheet of an .xls file into its own DataTable, taking row 0 as the column
        /// names and keeping only cells under those headers. Each later row that exists becomes a
        /// DataRow of values taken from each cell's ToString text; cells beyond the header's last
        /// column are ignored. It returns null when the path is empty or the file is absent, and
        /// also when anything throws, such as a header cell that does not exist or a header name
        /// repeated within one sheet.
        /// </summary>
        internal static DataSet Import_NPOI_Fix(string filePath)
        {
            DataSet ds = new DataSet();
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return null;
            }
            // FileShare.ReadWrite lets the file be read while another process still has it open
            // for writing.
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            Workbook workbook = null;
            try
            {
                // The workbook is parsed from the stream here and disposed when the using block
                // ends; the finally block closes the stream itself.
                using (HSSFWorkbook wb = new HSSFWorkbook(fileStream))
                {
                    workbook = wb;
                    if (workbook.NumberOfSheets > 0)
                    {
                        for (int j = 0; j < workbook.NumberOfSheets; j++)
                        {
                            //获得sheet对象
                            Sheet sheet = workbook.GetSheetAt(j);
                            {
                                if (sheet == null)
                                {
                                    continue;
                                }
                                //第一行
                                Row firstRow = sheet.GetRow(0);
                                // A sheet without row 0 produces no table, so the DataSet can have
                                // fewer tables than the workbook has sheets, and table positions
                                // need not match sheet positions.
                                if (firstRow == null)
                                {
                                    continue;
                                }
                                System.Data.DataTable ExcelT = new DataTable();
                                // LastCellNum is one past the last cell's index, so a header
                                // filling columns A to D gives i from 0 to 3 and four columns.
                                // Columns are added from position 0 whatever FirstCellNum is,
                                // while row cells are later stored by their sheet column number,
                                // so the header is expected to begin in column A.
                                for (int i = firstRow.FirstCellNum; i < firstRow.LastCellNum; i++)
                                {
                                    // An empty header text leaves naming to DataColumnCollection,
                                    // which gives the column a default name, so blank headers do
                                    // not collide; each column has the default string type.
                                    ExcelT.Columns.Add(firstRow.GetCell(i).StringCellValue);
                                }
                                // Row 0 exists here, so FirstRowNum is 0 and data reading starts
                                // at sheet row 1. Rows absent from the sheet, such as blank gaps,
                                // are skipped rather than kept as empty DataRows.
                                for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
                                {
                                    Row row = sheet.GetRow(i);
                                    if (row != null)
                                    {
                                        // The copy bound is the smaller of the header's and the
                                        // row's LastCellNum, so with a 4-cell header a row
                                        // reaching column F still fills only fields 0 to 3.
                                        DataRow dataRow = ExcelT.NewRow();
                                        //第一行为表头，因此从第二行进行赋值
                                        for (int j1 = row.FirstCellNum; j1 < Math.Min(firstRow.LastCellNum, row.LastCellNum); j1++)
                                        {
                                            // Cells absent from the row are skipped, leaving that
                                            // field DBNull.
                                            if (row.GetCell(j1) != null)
                                            {
                                                dataRow[j1] = row.GetCell(j1).ToString();
                                            }
                                        }
                                        ExcelT.Rows.Add(dataRow);
                                    }
                                }
                                ds.Tables.Add(ExcelT);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception discards the tables read so far and yields null, so callers test
                // for null rather than receive a partial DataSet.
                ds = null;
            }
            finally
            {
                fileStream.Close();
            }
            return ds;
        }
        /// <summary>
        /// 导入Excel文件至DataSet
        /// </summary>
        /// <param name="filePath">Excel文件路径</param>
        /// <returns></returns>
        internal static DataSet Import_NPOI(string filePath)
        {
            // Imports every sheet like the other imports but does not cap rows at the header
            // width: a row reaching past the header adds unnamed columns so its cells are kept.
            // Values are stored as cell ToString text, and the result is null when the file is
            // absent or anything throws.
            DataSet ds = new DataSet();
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return null;
            }
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            Workbook workbook = null;
            try
            {
                using (HSSFWorkbook wb = new HSSFWorkbook(fileStream))
                {
                    workbook = wb;
                    if (workbook.NumberOfSheets > 0)
                    {
                        for (int j = 0; j < workbook.NumberOfSheets; j++)
                        {
                            //获得sheet对象
                            Sheet sheet = workbook.GetSheetAt(j);
                            {
                                if (sheet == null)
                                {
                                    continue;
                                }
                                //第一行
                                Row firstRow = sheet.GetRow(0);
                                if (firstRow == null)
                                {
                                    continue;
                                }
                                System.Data.DataTable ExcelT = new System.Data.DataTable();
                                for (int i = firstRow.FirstCellNum; i < firstRow.LastCellNum; i++)
                                {
                                    ExcelT.Columns.Add(firstRow.GetCell(i).StringCellValue);
                                }
                                for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
                                {
                                    Row row = sheet.GetRow(i);
                                    if (row != null)
                                    {
                                        //定位列数非常关键，为了防止列缺失的情况，可能导致表列错乱（从原先表头开始，如果单元格为空填补一个）
                                        int tempColumnCount = row.LastCellNum + 1;
                                        // LastCellNum is one past the last cell, and the copy loop
                                        // below runs up to and including it, so the table is grown
                                        // to LastCellNum + 1 columns. With a 4-cell header and a
                                        // row whose cells run to D, LastCellNum is 4, so one
                                        // unnamed column is added and index 4, which has no cell,
                                        // is left DBNull. Columns added for one row stay for all
                                        // rows.
                                        if (tempColumnCount > ExcelT.Columns.Count)
                                        {
                                            int addCount = tempColumnCount - ExcelT.Columns.Count;
                                            for (int tempNum = 0; tempNum < addCount; tempNum++)
                                            {
                                                ExcelT.Columns.Add();
                                            }
                                        }
                                        DataRow dataRow = ExcelT.NewRow();
                                        //第一行为表头，因此从第二行进行赋值
                                        for (int j1 = row.FirstCellNum; j1 <= row.LastCellNum; j1++)
                                        {
                                            // Cells absent from the row stay DBNull; present cells
                                            // are stored as their ToString text.
                                            if (row.GetCell(j1) != null)
                                            {
                                                dataRow[j1] = row.GetCell(j1).ToString();
                                            }
                                        }
                                        ExcelT.Rows.Add(dataRow);
                                    }
                                }
                                ds.Tables.Add(ExcelT);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ds = null;
            }
            finally
            {
                fileStream.Close();
            }
            return ds;
        }
        /// <summary>
        /// Import that reads at most columnMaxIndex header columns per sheet and keeps numeric
        /// cells as numbers rather than cell text. Header names come from cells below both the
        /// header's LastCellNum and columnMaxIndex; data rows read one position further. Absent
        /// files and any exception give null as in the other imports.
        /// </summary>
        internal static DataSet Import_NPOI(string filePath, int columnMaxIndex)
        {
            DataSet ds = new DataSet();
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return null;
            }
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            Workbook workbook = null;
            try
            {
                using (HSSFWorkbook wb = new HSSFWorkbook(fileStream))
                {
                    workbook = wb;
                    if (workbook.NumberOfSheets > 0)
                    {
                        for (int j = 0; j < workbook.NumberOfSheets; j++)
                        {
                            //获得sheet对象
                            Sheet sheet = workbook.GetSheetAt(j);
                            {
                                if (sheet == null)
                                {
                                    continue;
                                }
                                //第一行
                                Row firstRow = sheet.GetRow(0);
                                if (firstRow == null)
                                {
                                    continue;
                                }
                                System.Data.DataTable ExcelT = new DataTable();
                                // The limit is exclusive for the header: a 10-cell header with
                                // columnMaxIndex 6 names columns 0 to 5, and a columnMaxIndex of 0
                                // or less names none.
                                for (int i = firstRow.FirstCellNum; i < Math.Min(firstRow.LastCellNum, columnMaxIndex); i++)
                                {
                                    ExcelT.Columns.Add(firstRow.GetCell(i).StringCellValue);
                                }
                                for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
                                {
                                    Row row = sheet.GetRow(i);
                                    if (row != null)
                                    {
                                        //定位列数非常关键，为了防止列缺失的情况，可能导致表列错乱（从原先表头开始，如果单元格为空填补一个）
                                        int tempColumnCount = Math.Min(firstRow.LastCellNum, columnMaxIndex) + 1;
                                        // The width comes from the header and the limit, not from
                                        // the row, so every row sees the same count; in that
                                        // example the table is grown once to 7 columns, the last
                                        // one unnamed.
                                        if (tempColumnCount > ExcelT.Columns.Count)
                                        {
                                            int addCount = tempColumnCount - ExcelT.Columns.Count;
                                            for (int tempNum = 0; tempNum < addCount; tempNum++)
                                            {
                                                ExcelT.Columns.Add();
                                            }
                                        }
                                        // The copy loop runs up to and including the limit, so in
                                        // that example the sheet's seventh column (index 6) is
                                        // read into the unnamed column.
                                        DataRow dataRow = ExcelT.NewRow();
                                        //第一行为表头，因此从第二行进行赋值
                                        for (int j1 = row.FirstCellNum; j1 <= Math.Min(firstRow.LastCellNum, columnMaxIndex); j1++)
                                        {
                                            Cell tempCell = row.GetCell(j1);
                                            if (tempCell != null)
                                            {
                                                if (tempCell.CellType == CellType.Numeric)
                                                {
                                                    // The raw double is stored, not the formatted text,
                                                    // so a cell shown as "1,234.50" gives 1234.5 and a
                                                    // date cell gives its underlying serial number; the
                                                    // string-typed column converts it to text when
                                                    // stored.
                                                    dataRow[j1] = row.GetCell(j1).NumericCellValue;
                                                }
                                                else if (tempCell.CellType == CellType.String)
                                                {
                                                    // Text cells give their string directly; formula,
                                                    // boolean and other cells fall through to ToString
                                                    // below.
                                                    dataRow[j1] = row.GetCell(j1).StringCellValue;
                                                }
                                                else
                                                {
                                                    dataRow[j1] = row.GetCell(j1).ToString();
                                                }
                                            }
                                        }
                                        ExcelT.Rows.Add(dataRow);
                                    }
                                }
                                ds.Tables.Add(ExcelT);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ds = null;
            }
            finally
            {
                fileStream.Close();
            }
            return ds;
        }
        /// <summary>
        /// 导入Excel文件至DataSet
        /// </summary>
        /// <param name="filePath">Excel文件路径</param>
        /// <param name="datasheetname">是否设置DataTable SheetName</param>
        /// <returns></returns>
        internal static DataSet Import_NPOI(string filePath, bool datasheetname)
        {
            // Same as the path-only Import_NPOI, growing columns for wide rows and storing cell
            // text, with one addition: when datasheetname is true each table is named after its
            // sheet. Sheet names are distinct within a workbook, so the named tables do not clash
            // when added to the DataSet.
            DataSet ds = new DataSet();
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return null;
            }
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            Workbook workbook = null;
            try
            {
                using (HSSFWorkbook wb = new HSSFWorkbook(fileStream))
                {
                    workbook = wb;
                    if (workbook.NumberOfSheets > 0)
                    {
                        for (int j = 0; j < workbook.NumberOfSheets; j++)
                        {
                            //获得sheet对象
                            Sheet sheet = workbook.GetSheetAt(j);
                            {
                                if (sheet == null)
                                {
                                    continue;
                                }
                                //第一行
                                Row firstRow = sheet.GetRow(0);
                                if (firstRow == null)
                                {
                                    continue;
                                }
                                System.Data.DataTable ExcelT = new System.Data.DataTable();
                                for (int i = firstRow.FirstCellNum; i < firstRow.LastCellNum; i++)
                                {
                                    ExcelT.Columns.Add(firstRow.GetCell(i).StringCellValue);
                                }
                                for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
                                {
                                    Row row = sheet.GetRow(i);
                                    if (row != null)
                                    {
                                        //定位列数非常关键，为了防止列缺失的情况，可能导致表列错乱（从原先表头开始，如果单元格为空填补一个）
                                        int tempColumnCount = row.LastCellNum + 1;
                                        if (tempColumnCount > ExcelT.Columns.Count)
                                        {
                                            int addCount = tempColumnCount - ExcelT.Columns.Count;
                                            for (int tempNum = 0; tempNum < addCount; tempNum++)
                                            {
                                                ExcelT.Columns.Add();
                                            }
                                        }
                                        DataRow dataRow = ExcelT.NewRow();
                                        //第一行为表头，因此从第二行进行赋值
                                        for (int j1 = row.FirstCellNum; j1 <= row.LastCellNum; j1++)
                                        {
                                            if (row.GetCell(j1) != null)
                                            {
                                                dataRow[j1] = row.GetCell(j1).ToString();
                                            }
                                        }
                                        ExcelT.Rows.Add(dataRow);
                                    }
                                }
                                // With false the table is added without a name of its own, so
                                // looking tables up by sheet name works only when this flag is
                                // true.
                                if (datasheetname == true)
                                {
                                    ExcelT.TableName = sheet.SheetName;
                                }
                                ds.Tables.Add(ExcelT);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ds = null;
            }
            finally
            {
                fileStream.Close();
            }
            return ds;
        }
        /// <summary>
        /// 导入Excel文件至DataSet
        /// </summary>
        /// <param name="filePath">Excel文件路径</param>
        /// <param name="datasheetname">是否设置DataTable SheetName</param>
        /// <param name="cdecimal">是否对decimal类型行进行处理</param>
        /// <returns></returns>
        internal static DataSet Import_NPOI(string filePath, bool datasheetname, bool cdecimal)
        {
            // Same as the two-argument Import_NPOI, plus reformatting of small numeric cells when
            // cdecimal is true; datasheetname names each table after its sheet as before.
            DataSet ds = new DataSet();
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return null;
            }
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            Workbook workbook = null;
            try
            {
                using (HSSFWorkbook wb = new HSSFWorkbook(fileStream))
                {
                    workbook = wb;
                    if (workbook.NumberOfSheets > 0)
                    {
                        for (int j = 0; j < workbook.NumberOfSheets; j++)
                        {
                            //获得sheet对象
                            Sheet sheet = workbook.GetSheetAt(j);
                            {
                                if (sheet == null)
                                {
                                    continue;
                                }
                                //第一行
                                Row firstRow = sheet.GetRow(0);
                                if (firstRow == null)
                                {
                                    continue;
                                }
                                System.Data.DataTable ExcelT = new DataTable();
                                for (int i = firstRow.FirstCellNum; i < firstRow.LastCellNum; i++)
                                {
                                    ExcelT.Columns.Add(firstRow.GetCell(i).StringCellValue);
                                }
                                for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
                                {
                                    Row row = sheet.GetRow(i);
                                    if (row != null)
                                    {
                                        //定位列数非常关键，为了防止列缺失的情况，可能导致表列错乱（从原先表头开始，如果单元格为空填补一个）
                                        int tempColumnCount = row.LastCellNum + 1;
                                        if (tempColumnCount > ExcelT.Columns.Count)
                                        {
                                            int addCount = tempColumnCount - ExcelT.Columns.Count;
                                            for (int tempNum = 0; tempNum < addCount; tempNum++)
                                            {
                                                ExcelT.Columns.Add();
                                            }
                                        }
                                        DataRow dataRow = ExcelT.NewRow();
                                        //第一行为表头，因此从第二行进行赋值
                                        for (int j1 = row.FirstCellNum; j1 <= row.LastCellNum; j1++)
                                        {
                                            if (row.GetCell(j1) != null)
                                            {
                                                // The cell is fetched once and reused for the type,
                                                // date and value checks below.
                                                Cell tempCell = row.GetCell(j1);
                                                // This applies only to numeric cells under 1 in
                                                // absolute value. Larger numbers, date cells and all
                                                // non-numeric cells keep the cell's own display text.
                                                if (cdecimal && tempCell.CellType == CellType.Numeric && !DateUtil.IsCellDateFormatted(tempCell) && Math.Abs(double.Parse(tempCell.ToString())) < 1)
                                                {
                                                    // The cell text is parsed and printed again through
                                                    // double, so the stored string is .NET's formatting
                                                    // of the value; the && order means double.Parse runs
                                                    // only after the type and date checks pass, and if
                                                    // it throws the whole import returns null.
                                                    dataRow[j1] = double.Parse(tempCell.ToString()).ToString();
                                                }
                                                else
                                                {
                                                    dataRow[j1] = row.GetCell(j1).ToString();
                                                }
                                            }
                                        }
                                        ExcelT.Rows.Add(dataRow);
                                    }
                                }
                                if (datasheetname == true)
                                {
                                    ExcelT.TableName = sheet.SheetName;
                                }
                                ds.Tables.Add(ExcelT);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ds = null;
            }
            finally
            {
                fileStream.Close();
            }
            return ds;
        }
    }
}
