/*
 * Exports records of type T to an Excel file page by page through the ExportExcel1 helper. A
 * caller first calls CreateExcelFile, which checks the total and header list, creates the file
 * under Name and stores total and heads. It then passes each page to Export, which turns the page
 * into rows with DataFormat and writes them at the page's start offset. After each page, Export
 * either calls Request with the next start offset so the caller can fetch more, or calls Success
 * once the written rows reach the export size. When Fail is set, errors are reported through it
 * with a numeric code rather than thrown.
 */
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Manage.Risk
{
    /// <summary>
    /// 导出Excel的操作对象
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ExportWrapper<T>
    {
        /// <summary>
        /// Codes passed here: 0 no data, -1 no headers, -2 file not created, 1 no name, 2 no
        /// converter, 3 write failed, 4 conversion failed or an exception.
        /// </summary>
        public delegate void ExportFail(string msg, int code);

        public delegate void Exported();

        /// <summary>
        /// Gets the current page and the header list stored by CreateExcelFile, and returns the
        /// rows to write for that page.
        /// </summary>
        public delegate DataTable Transfer(PageResult<T> resource, List<string> heads);

        /// <summary>
        /// 导出文件总数
        /// </summary>
        int total;

        /// <summary>
        /// Excel表的头信息
        /// </summary>
        List<string> heads;
        
        /// <summary>
        /// 是否创建了Excel文件
        /// </summary>
        bool IsFileExist = false;

        /// <summary>
        /// 用于导出操作过程中失败后的操作，如在事务中中途失败则需要撤销操作
        /// </summary>
        public ExportFail Fail { get; set; }

        /// <summary>
        /// 最后一次导出成功后需要操作的事情
        /// all data is export completed
        /// </summary>
        public Exported Success { get; set; }

        /// <summary>
        /// 每次导出数据转换成Excel表行数据的操作
        /// convert batch data to excel file
        /// </summary>
        public Transfer DataFormat { get; set; }

        /// <summary>
        /// 导出文件的名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 继续导出数操作
        /// </summary>
        public Action<int> Request { get; set; }

        /// <summary>
        /// 需要设置导出数据表格的单元类型
        /// </summary>
        public Dictionary<int, ExportExcel1.StyleType> CellTypes { get; set; }

        public ExportWrapper(ExportFail fail)
        {
            initExportWrapper(fail,null);
        }

        public ExportWrapper(ExportFail fail,Transfer format)
        {
            initExportWrapper(fail,format);
        }

        void initExportWrapper(ExportFail fail, Transfer format)
        {
            // The default name comes from the current tick count, so a name is set even if
            // CreateExcelFile is never given one.
            Name = DateTime.Now.Ticks.ToString();
            this.Fail = fail;
            this.DataFormat = format;
        }

        /// <summary>
        /// Create excel file with the current name
        /// </summary>
        /// <param name="total"></param>
        /// <param name="heads"></param>
        public bool CreateExcelFile(int total, List<string> heads)
        {
            
            // Passing a null name keeps the current Name.
            return CreateExcelFile(null, total, heads);
        }

        /// <summary>
        /// 根据需要创建Excel文件
        /// 1. 需要导出总数不能为0
        /// 2. 需要传入Excel头文件名（heads参数），否则导出失败触发Fail回调，通过错误码code = -1可获得此错误信息
        /// </summary>
        /// <param name="name"></param>
        /// <param name="total"></param>
        /// <param name="heads"></param>
        public bool CreateExcelFile(String name, int total, List<string> heads)
        {
            // With no Fail callback nothing can be reported, so creation is refused without a
            // message.
            if(Fail == null)
            {
                return false;
            }
            // Only zero is rejected here; a negative total passes on to the helper.
            if(total == 0)
            {
                Fail("没有导出数据", 0);
                return false;
            }
            if (!string.IsNullOrEmpty(name))
            {
                this.Name = name;
            }
            if (heads == null || heads.Count == 0)
            {
                Fail("请确定导出文件的头信息", -1);
                return false;
            }
            this.heads = heads;

            var result = ExportExcel1.CreateExcelFile(this.Name, heads, total);
            // Only a non-null true result counts as created; IsFileExist then lets Export write.
            if(result != null && (bool)result)
            {
                IsFileExist = true;
                this.total = total;
                return true;
            }
            Fail("创建导出文件操作失败", -2);
            return false;
        }

        /// <summary>
        /// invoke many times, every time export a batch datas
        /// when not all data is exported yet, Request is invoked with the next start position
        /// </summary>
        /// <param name="result"></param>
        public void Export(PageResult<T> result)
        {
            // Like creation, Export does nothing when Fail is not set.
            if (Fail == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(this.Name))
            {
                Fail("请确定导出文件的名称", 1);
                return;
            }

            if (result == null || result.TotalSize == 0)
            {
                Fail("没有导出数据", 0);
                return;
            }

            if (DataFormat == null)
            {
                Fail("请确定数据转换操作", 2);
                return;
            }

            try
            {
                // Export needs a successful CreateExcelFile first; without one the page is
                // reported as code -2.
                if (IsFileExist)
                {
                    var dt = DataFormat(result, heads);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        int export_size = total;
                        // The page's TotalSize wins over the stored total, e.g. a file created for
                        // 500 with pages reporting 480 finishes at 480.
                        if (result.TotalSize != total)
                        {
                            export_size = result.TotalSize;
                        }
                        var r = ExportExcel1.FillExcelDatas(dt, result.Start, export_size, CellTypes);
                        if (!r)
                        {
                            Fail("导出失败", 3);
                            return;
                        }
                        else
                        {
                            // Next start offset: Start 0 with 100 results gives 100, so with size
                            // 250 Request(100) follows; Start 200 with 50 results gives 250, which
                            // is not below 250, so Success runs.
                            var over = result.Results.Count + result.Start;
                            if (over < export_size)
                            {
                                if(Request != null)
                                {
                                    Request(over);
                                }
                            }
                            else
                            {
                                if(Success != null)
                                {
                                    Success();
                                }
                            }
                        }
                    }
                    else
                    {
                        // A null or empty table counts as a conversion failure, and no further
                        // page is requested.
                        Fail("数据转换失败", 4);
                        return;
                    }
                }
                else
                {
                    Fail("创建导出文件操作失败", -2);
                }
               
            }
            catch (Exception)
            {
                // Any exception from the converter or the write is reported as a conversion
                // failure (code 4).
                Fail("数据转换失败", 4);
            }

        }
    }
}
