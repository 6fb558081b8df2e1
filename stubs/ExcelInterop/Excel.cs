// Stand-in for Microsoft.Office.Interop.Excel (the COM interop of the Excel host program, which
// this machine lacks). It declares only the members JALRITIA.DORVITEC.Controls (ExcelManage, ExportExcel1) calls.
// Starting Excel fails as it does on a machine without Excel: the Application constructor throws
// a COMException (class not registered), so the callers take their error paths.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            // REGDB_E_CLASSNOTREG: no Excel is installed to serve the COM class.
            throw new COMException("Excel is not installed.", unchecked((int)0x80040154));
        }

        public Workbooks Workbooks { get; private set; }

        public string Version { get; private set; }

        public int Hwnd { get; private set; }

        public void Quit()
        {
        }
    }

    public class ApplicationClass : Application
    {
    }

    public interface Workbooks
    {
        Workbook this[object index] { get; }

        Workbook Add([Optional] object template);

        Workbook Open(string filename, [Optional] object updateLinks, [Optional] object readOnly, [Optional] object format,
            [Optional] object password, [Optional] object writeResPassword, [Optional] object ignoreReadOnlyRecommended,
            [Optional] object origin, [Optional] object delimiter, [Optional] object editable, [Optional] object notify,
            [Optional] object converter, [Optional] object addToMru, [Optional] object local, [Optional] object corruptLoad);
    }

    public interface Workbook
    {
        Sheets Sheets { get; }

        Sheets Worksheets { get; }

        void SaveAs([Optional] object filename, [Optional] object fileFormat, [Optional] object password,
            [Optional] object writeResPassword, [Optional] object readOnlyRecommended, [Optional] object createBackup,
            [Optional] XlSaveAsAccessMode accessMode, [Optional] object conflictResolution,
            [Optional] object addToMru, [Optional] object textCodepage, [Optional] object textVisualLayout, [Optional] object local);

        void Save();

        void Close([Optional] object saveChanges, [Optional] object filename, [Optional] object routeWorkbook);
    }

    public interface Sheets
    {
        int Count { get; }

        [System.Runtime.CompilerServices.IndexerName("_Default")]
        object this[object index] { get; }

        object get_Item(object index);

        object Add([Optional] object before, [Optional] object after, [Optional] object count, [Optional] object type);
    }

    public interface _Worksheet
    {
        string Name { get; set; }

        Range Cells { get; }

        Range UsedRange { get; }

        void Activate();

        Range get_Range(object cell1, [Optional] object cell2);
    }

    public interface Worksheet : _Worksheet
    {
    }

    public interface Range
    {
        object this[object rowIndex, [Optional] object columnIndex] { get; set; }

        Range Rows { get; }

        Range Columns { get; }

        int Count { get; }

        object Value2 { get; set; }

        object Text { get; }

        object NumberFormat { get; set; }

        object NumberFormatLocal { get; set; }

        object HorizontalAlignment { get; set; }

        object VerticalAlignment { get; set; }

        Borders Borders { get; }

        Interior Interior { get; }

        object AutoFit();
    }

    public interface Borders
    {
        object ColorIndex { get; set; }
    }

    public interface Interior
    {
        object ColorIndex { get; set; }
    }

    public enum XlVAlign
    {
        xlVAlignCenter = -4108
    }

    public enum XlColorIndex
    {
        xlColorIndexAutomatic = -4105
    }

    public enum XlFileFormat
    {
        xlExcel8 = 56,
        xlWorkbookNormal = -4143
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }
}
