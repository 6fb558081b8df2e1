/*
 * A Windows Forms control that queries the adjustment-allotment plans of available funds by member
 * code and currency, shows them page by page in a grid, and exports every page to a spreadsheet.
 * Each request is built by FundAdjustAllotQuery.Request.Create and sent through the Sender
 * received in OnActive, and its sequence is registered with AddSequence. Replies arrive through
 * the "551" event of the Datas object, and QueryResponse handles only registered sequences. A
 * sequence registered with an AdjustAllotInfo marks an export chunk, and each such reply requests
 * the next chunk until ExportTotalSize rows are written. Page turns and exports reuse
 * curQueryInfo, so OnActive must run before any request is sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Clearing.Fund;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using Message = JALRITIA.Net.Message;
using DataRow = System.Data.DataRow;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;

// ======================================================
// 可用资金 调整分配方案查询
// ======================================================
namespace JALRITIA.DORVITEC.Manage.Clearing.Fund
{
    /// <summary>
    /// 可用资金 调整分配方案查询
    /// </summary>
    public class FundAdjustAllotQueryControl : DORVITECControl
    {
        /// <summary>
        /// 对象
        /// </summary>
        private Sender sender;
        /// <summary>
        /// Holds the event source for replies. It is set in OnActive and used again in OnInactive
        /// to remove the same handler.
        /// </summary>
        private Datas datas;

        /// <summary>
        /// 当前查询请求参数
        /// </summary>
        private AdjustAllotInfo curQueryInfo;

        /// <summary>
        /// 导出数据总数
        /// </summary>
        private int ExportTotalSize;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FundAdjustAllotQueryControl()
        {
            // Must run first, because it creates curId, clearingId and turnPageControl, which the
            // lines below fill and subscribe to.
            this.InitializeComponent();
            // The blank first entry sits at index 0, the entry Reset selects.
            this.curId.Items.Add(new CurrencyInfo());
            // The market currencies follow the blank entry, so each of them sits one index higher
            // than in DataInit.Currencies.
            this.curId.Items.AddRange(DataInit.Currencies);
            // The default currency is the one of the active market's exchange.
            this.curId.SelectedItem = DataInit.GetCurrencyInfo(DataInit.GetExchangeInfo(RuntimeValues.ActiveMarketId).CurId);
            // Subscribed once here rather than in OnActive, so page turns are handled for the
            // whole life of the control.
            this.turnPageControl.Paged += TurnPageControl_Paged;
            //初始化可选择内容
            this.clearingId.AutoCompleteCustomSource.Clear();
            // Member IDs are only suggestions. Any text up to the designer's MaxLength of 9 can
            // still be typed and sent.
            this.clearingId.AutoCompleteCustomSource.AddRange(DataInit.MemberIds);
            this.clearingId.AutoCompleteMode = AutoCompleteMode.Suggest;
            // CustomSource makes the member list added above the only source of suggestions.
            this.clearingId.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        /// <summary>
        /// 控件启动时被调用
        /// </summary>
        /// <param name="sender">调用该方法者</param>
        /// <param name="messageSender">消息发送者</param>
        /// <param name="datas">外部传递过来的数据集，需创建新的Datas对象返回</param>
        protected override void OnActive(object sender, object messageSender, object datas)
        {
            // The base class runs its own activation first, and only then are the sender and data
            // set captured.
            base.OnActive(sender, messageSender, datas);

            // The "as" casts leave a field null if an argument has another type. Every request
            // relies on this.sender.
            this.sender = messageSender as Sender;
            this.datas = datas as Datas;

            // This subscription must be undone in OnInactive. Otherwise each reactivation adds
            // another handler and every response is processed more than once.
            this.datas["551"] += this.QueryResponse;
        }

        /// <summary>
        /// 控件退出时被调用
        /// </summary>
        /// <param name="sender">调用该方法者</param>
        protected override void OnInactive(object sender)
        {
            base.OnInactive(sender);

            // Removes exactly the handler added in OnActive, keeping one subscription per
            // activation.
            datas["551"] -= this.QueryResponse;
        }

        /// <summary>
        /// 按条件查询
        /// </summary>
        /// <param name="start">结果开始索引</param>
        /// <param name="limit">结果需要记录数</param>
        private void QueryRequest(int start, int limit)
        {
            // The criteria are kept after each query. Paging and export reuse the stored
            // member and currency, not whatever is typed into the filter fields later. A new
            // object each time, so an export still running keeps the criteria it began with.
            curQueryInfo = new AdjustAllotInfo();
            // The member text is sent as typed, and an empty box sends an empty member code.
            curQueryInfo.MemberId = this.clearingId.Text;

            // The blank entry at index 0 is itself a CurrencyInfo, so it passes this check and
            // sends its own Id. Null occurs only when nothing is selected.
            CurrencyInfo currencyInfo = this.curId.SelectedItem as CurrencyInfo;
            if (currencyInfo != null)
            {
                curQueryInfo.CurId = currencyInfo.Id;
            }
            else
            {
                // With no selection, the currency criterion is an empty string, not null.
                curQueryInfo.CurId = string.Empty;
            }
            //构建查询消息
            Message query = FundAdjustAllotQuery.Request.Create(curQueryInfo.MemberId, curQueryInfo.CurId, start, limit);

            // Send returns the sequence that the matching "551" reply carries in Data2.
            long sequence = sender.Send(query);
            // A zero sequence means the send failed. Any other value is registered so its response
            // passes RemoveSequence.
            if (sequence != 0)
            {
                // Registered without criteria, so QueryResponse treats the reply as a page result
                // and shows it in the grid.
                this.AddSequence(sequence);
            }
            else
            {
                // Nothing is registered, so no reply for this attempt will be handled.
                MessageBox.Show(this, "发送消息失败!", "提示", "确定");
            }
        }

        /// <summary>
        /// 查询结果
        /// </summary>
        /// <param name="sender">调用该方法者</param>
        /// <param name="ea">参数列表</param>
        private void QueryResponse(object sender, EventArgs ea)
        {
            // Data1 carries the payload, Data2 the request sequence and Data3 the result code. The
            // sequence is read here, before RemoveSequence drops it.
            DataEventArgs<object, long, int> args = ea as DataEventArgs<object, long, int>;
            // An export request is registered with its criteria; a page request with none.
            AdjustAllotInfo exportInfo = this.GetSequence(args.Data2) as AdjustAllotInfo;
            // Only responses to sequences this control sent and still holds are handled. Replies
            // meant for other screens on message "551" are ignored.
            if (this.RemoveSequence(args.Data2))
            {
                // A result code of zero means success. Any other code goes to the failure branch
                // below, which shows the code's text.
                if (args.Data3 == 0)
                {
                    // A payload that is not a PageResult of AdjustAllotInfo becomes null and ends
                    // in the grid-clearing branch.
                    PageResult<AdjustAllotInfo> pageResult = args.Data1 as PageResult<AdjustAllotInfo>;
                    //添加到列表中
                    if (pageResult != null && pageResult.Results != null)
                    {
                        // The grid and the export button are touched only inside BeginInvoke,
                        // which runs the work on the control's UI thread.
                        this.dataGridView.BeginInvoke(new Action<PageResult<AdjustAllotInfo>>(results =>
                        {
                            // An export response is appended to the spreadsheet and never touches
                            // the grid or the page control.
                            if (exportInfo != null)
                            {
                                // Export rows are built by the same conversion as grid rows, so
                                // the spreadsheet holds the same formatted text as the screen.
                                DataGridViewRow[] gridRows = GetDetailResultGrid(results.Results);
                                if (gridRows != null && gridRows.Length > 0)
                                {
                                    // A new table is built for each export chunk. Its columns use
                                    // the grid's column Name, while the headers were written with
                                    // HeaderText when the file was created.
                                    DataTable dt = new DataTable();
                                    for (int i = 0; i < dataGridView.ColumnCount; i++)
                                    {
                                        // DataTable columns follow the grid's column order, so
                                        // cell x goes to column x.
                                        dt.Columns.Add(this.dataGridView.Columns[i].Name);
                                    }
                                    //当导出Excel时，将该日期加入DataTable
                                    for (int i = 0; i < gridRows.Length; i++)
                                    {
                                        // Skips empty slots in the array, which hold no row.
                                        if (gridRows[i] != null)
                                        {
                                            DataRow dr = dt.NewRow();
                                            // Every row is built from the same grid, so the first
                                            // row's cell count holds for all rows.
                                            for (int x = 0; x < gridRows[0].Cells.Count; x++)
                                            {
                                                // Null cells, such as a category missing from
                                                // dicDetail, stay empty in the DataRow.
                                                if (gridRows[i].Cells[x].Value != null)
                                                {
                                                    // Cells are stored as strings, so the spreadsheet
                                                    // receives the display text, such as formatted
                                                    // money, and not raw numbers.
                                                    dr[x] = gridRows[i].Cells[x].Value.ToString();
                                                }
                                            }
                                            // The row is added only after all its cells are
                                            // copied, which keeps the table rows in result order.
                                            dt.Rows.Add(dr);
                                        }
                                    }
                                    // Rows are placed by results.Start, so each page lands at its
                                    // own offset within ExportTotalSize.
                                    bool result = ExportExcel1.FillExcelDatas(dt, results.Start, ExportTotalSize);

                                    // A failed write ends the export and re-enables the button. No
                                    // further pages are requested.
                                    if (!result)
                                    {
                                        // The export button is the only sign of the end, so every
                                        // branch that stops the export must enable it again.
                                        btnExport.Enabled = true;
                                        // After this message no further chunk is requested, and
                                        // the file keeps what was written before the failure.
                                        MessageBox.Show(this, "导出失败", "错误", "确定");
                                        return;
                                    }
                                    //如果获取的总数据数超过等于总数据数，则获取结束，赋值按钮状态 
                                    if (results.Results.Count + results.Start >= ExportTotalSize)
                                    {
                                        // For example, with ExportTotalSize 250, a chunk with
                                        // Start 200 and 50 results reaches 250, so the export ends
                                        // here.
                                        btnExport.Enabled = true;
                                        return;
                                    }
                                    else
                                    {
                                        // The next chunk starts right after this one, so with
                                        // Start 0 and 100 results the request asks from offset
                                        // 100, up to QueryMaxNumble rows, using the criteria
                                        // stored with this export.
                                        if (curQueryInfo != null)
                                        {
                                            //构建查询消息
                                            Message query = FundAdjustAllotQuery.Request.Create(exportInfo.MemberId, exportInfo.CurId, (results.Start + results.Results.Count), RuntimeValues.QueryMaxNumble);

                                            // A chunk that fails to send gives the button back
                                            // below and stops the chain.
                                            long sequence = this.sender.Send(query);
                                            if (sequence != 0)
                                            {
                                                // Registering the same exportInfo again keeps the
                                                // next reply on the export path.
                                                this.AddSequence(sequence, exportInfo);
                                            }
                                            else
                                            {
                                                // A zero sequence ends the chain here, just as a
                                                // failed first request does in btnExport_Click.
                                                btnExport.Enabled = true;
                                                MessageBox.Show(this, "发送消息失败!", "提示", "确定");
                                            }
                                        }
                                        else
                                        {
                                            // With no stored criteria, QueryRequest reads the
                                            // filter fields and registers the request without
                                            // export criteria.
                                            this.QueryRequest((results.Start + results.Results.Count), RuntimeValues.QueryMaxNumble);
                                        }
                                    }
                                }
                                else
                                {
                                    // An empty page during export ends it early with a warning
                                    // that not all data was written.
                                    btnExport.Enabled = true;
                                    // Reached when a chunk converts to no rows. Rows written so
                                    // far stay in the file.
                                    MessageBox.Show(this, "编辑导出数据失败，未成功导出全部数据！", "提示", "确定");
                                }
                                // Export responses stop here so the displayed page is left as it
                                // was.
                                return;
                            }

                            // The page control takes TotalSize, Start and Limit from the response,
                            // so later page turns follow what the server returned.
                            this.dataGridView.Rows.Clear();
                            // btnExport_Click reads this TotalSize later as the number of rows to
                            // export.
                            this.turnPageControl.TotalSize = results.TotalSize;
                            this.turnPageControl.Start = results.Start;
                            this.turnPageControl.Limit = results.Limit;
                            // An empty result list leaves the grid cleared, while the page control
                            // still shows the server's totals.
                            if (results.Results.Count > 0)
                            {
                                // Rows are added in one call, in the order the server returned
                                // them.
                                this.dataGridView.Rows.AddRange(GetDetailResultGrid(results.Results));
                                //清除选择
                                this.dataGridView.ClearSelection();
                            }
                        }), pageResult);
                    }
                    else
                    {
                        // With no payload or no result list, the grid is emptied on the UI thread
                        // and the page control is left as it was.
                        this.BeginInvoke(new EventHandler((st, et) => { this.dataGridView.Rows.Clear(); }));
                    }
                }
                else
                {
                    // The failure handling also runs through BeginInvoke, because it shows a
                    // dialog and touches UI controls.
                    this.BeginInvoke(new EventHandler((st, et) =>
                    {
                        // A failure code for an export request ends the export and gives the
                        // button back. Otherwise the grid is cleared.
                        if (exportInfo != null)
                        {
                            // Resources.GetResultCode turns the numeric code in Data3 into the
                            // text shown after the prefix.
                            MessageBox.Show(this, "获取导出数据失败:" + Resources.GetResultCode(args.Data3), "错误", "确定");
                            btnExport.Enabled = true;
                        }
                        else
                        {
                            // On a failed page query the grid is cleared first, so rows from an
                            // earlier query are not shown with the error.
                            this.dataGridView.Rows.Clear();
                            MessageBox.Show(this, "查询失败:" + Resources.GetResultCode(args.Data3), "错误", "确定");
                        }
                    }));
                }
            }
        }
        /// <summary>
        /// 获取分配信息
        /// </summary>
        /// <param name="plan"></param>
        /// <returns></returns>
        private string GetPlanInfo(AdjustAllotPlanInfo plan)
        {
            // Starts empty, which is the result for a null plan or a detail plan with no entries.
            string strPlaninfo = string.Empty;
            if (plan != null)
            {
                // A total plan shows one rate. A detail plan lists each type and rate in
                // dictionary order, for example "按明细分配:[A r1][B r2]". A null plan or a detail plan
                // with no entries yields an empty string.
                if (plan.IsTotal)
                {
                    // RateTotal is formatted by RateTransfer, the same formatter used for each
                    // detail rate below.
                    strPlaninfo = string.Format("按总额分配:{0}", RateTransfer.RateToDisplayAsString(plan.RateTotal));
                }
                else
                {
                    // A null dictionary and an empty one are treated alike, and neither adds the
                    // "按明细分配:" prefix.
                    if (plan.dicPlanDetail != null && plan.dicPlanDetail.Count > 0)
                    {
                        strPlaninfo = "按明细分配:";
                        foreach (KeyValuePair<string,long> item in plan.dicPlanDetail)
                        {
                            // Each key is shown by its adjust-type name from DataUtil, followed by
                            // its formatted rate, in brackets.
                            strPlaninfo += string.Format("[{0} {1}]", DataUtil.GetAdjustTypeName(item.Key), RateTransfer.RateToDisplayAsString(item.Value));
                        }
                    }                    
                }
            }
            // The returned text goes into grid column 4, so the numeric sort falls back to the
            // default comparison for it.
            return strPlaninfo;
        }
        /// <summary>
        /// 结果集转换
        /// </summary>
        /// <param name="results">结果集</param>
        /// <returns>显示记录行</returns>
        private DataGridViewRow[] GetDetailResultGrid(List<AdjustAllotInfo> results)
        {
            // The array has one row per result, in result order.
            DataGridViewRow[] gridRows = new DataGridViewRow[results.Count];
            // Counts filled slots, which match the result order because rows are placed one per
            // result.
            int index = 0;
            foreach (AdjustAllotInfo resultInfo in results)
            {
                DataGridViewRow dv = new DataGridViewRow();
                // CreateCells gives the row one cell for each grid column, which makes indexes 0
                // to 19 valid for the assignments below.
                dv.CreateCells(this.dataGridView);
                // Cell indexes must match the designer's column order. Columns 0–3 are member
                // code, member name, office name and currency, then column 4 holds the plan and
                // columns 5–7 hold the totals.
                dv.Cells[0].Value = resultInfo.MemberId;
                dv.Cells[1].Value = resultInfo.MemberName;
                dv.Cells[2].Value = resultInfo.OfficeName;
                dv.Cells[3].Value = DataInit.GetCurrencyName(resultInfo.CurId, "-");
                dv.Cells[4].Value = GetPlanInfo(resultInfo.AllotPlan);
                // Amounts are stored in a storage unit, and MoneyTransfer turns them into account
                // display text.
                dv.Cells[5].Value = MoneyTransfer.StorageToAccountDisplay(resultInfo.AmountTotal);
                // Allotted is the total minus what is left. For example, AmountTotal 1000 and
                // AmountTotalLeft 300 show 700 allotted.
                dv.Cells[6].Value = MoneyTransfer.StorageToAccountDisplay(resultInfo.AmountTotal - resultInfo.AmountTotalLeft);
                dv.Cells[7].Value = MoneyTransfer.StorageToAccountDisplay(resultInfo.AmountTotalLeft);

                // A null detail dictionary leaves cells 8 to 19 blank, and these blank cells are
                // copied as empty values on export.
                if (resultInfo.dicDetail != null)
                {
                    // Keys "1" to "4" fill column triples 8–10, 11–13, 14–16 and 17–19, each as
                    // adjusted, allotted and unallotted. A missing or null key leaves its three
                    // cells blank.
                    if (resultInfo.dicDetail.ContainsKey("1")&&resultInfo.dicDetail["1"]!=null)
                    {
                        // Key "1" fills the columns headed 仓单, in the order adjusted, allotted and
                        // unallotted.
                        dv.Cells[8].Value = MoneyTransfer.StorageToAccountDisplay(resultInfo.dicDetail["1"].Amount);
                        // Allotted is Amount minus AmountLeft. For example, Amount 500 and
                        // AmountLeft 200 show 300.
                        dv.Cells[9].Value = MoneyTransfer.StorageToAccountDisplay( resultInfo.dicDetail["1"].Amount - resultInfo.dicDetail["1"].AmountLeft);
                        dv.Cells[10].Value = MoneyTransfer.StorageToAccountDisplay(resultInfo.dicDetail["1"].AmountLeft);
                    }
                    if (resultInfo.dicDetail.ContainsKey("2")&&resultInfo.dicDetail["2"]!=null)
                    {
                        // Key "2" fills the columns headed 汇票.
                        dv.Cells[11].Value = MoneyTransfer.StorageToAccountDisplay(resultInfo.dicDetail["2"].Amount);
                        dv.Cells[12].Value = MoneyTransfer.StorageToAccountDisplay(resultInfo.dicDetail["2"].Amount - resultInfo.dicDetail["2"].AmountLeft);
                        dv.Cells[13].Value = MoneyTransfer.StorageToAccountDisplay(resultInfo.dicDetail["2"].AmountLeft);
                    }
                    if (resultInfo.dicDetail.ContainsKey("3")&&resultInfo.dicDetail["3"]!=null)
                    {
                        // Key "3" fills the columns headed 刷卡.
                        dv.Cells[14].Value = MoneyTransfer.StorageToAccountDisplay(resultInfo.dicDetail["3"].Amount);
                        dv.Cells[15].Value = MoneyTransfer.StorageToAccountDisplay(resultInfo.dicDetail["3"].Amount - resultInfo.dicDetail["3"].AmountLeft);
                        dv.Cells[16].Value = MoneyTransfer.StorageToAccountDisplay(resultInfo.dicDetail["3"].AmountLeft);
                    }
                    if (resultInfo.dicDetail.ContainsKey("4")&&resultInfo.dicDetail["4"]!=null)
                    {
                        // Key "4" fills the columns headed 其他, the last three grid columns.
                        dv.Cells[17].Value =MoneyTransfer.StorageToAccountDisplay( resultInfo.dicDetail["4"].Amount);
                        dv.Cells[18].Value =MoneyTransfer.StorageToAccountDisplay( resultInfo.dicDetail["4"].Amount - resultInfo.dicDetail["4"].AmountLeft);
                        dv.Cells[19].Value = MoneyTransfer.StorageToAccountDisplay(resultInfo.dicDetail["4"].AmountLeft);
                    }
                }

                // Each row goes to the next slot, so the array keeps the order of the result list.
                gridRows[index++] = dv;
            }

            // Every slot is filled, because each result produces exactly one row.
            return gridRows;
        }

        /// <summary>
        /// 重置按钮单击操作
        /// </summary>
        /// <param name="sender">调用该方法者</param>
        /// <param name="e">参数列表</param>
        private void resetButton_Click(object sender, EventArgs e)
        {
            // Only the filter fields change. The grid and the page control keep their contents.
            this.Reset();
        }

        /// <summary>
        /// 重置
        /// </summary>
        private void Reset()
        {
            // Reset clears only the filter fields. The stored criteria used for paging and export
            // stay until the next query.
            this.curId.SelectedIndex = 0;
            // Clearing the text makes the next query send an empty member code.
            this.clearingId.Text = string.Empty;
        }

        /// <summary>
        /// 翻页控件被触发
        /// </summary>
        /// <param name="sender">调用该方法者</param>
        /// <param name="e">参数列表</param>
        private void TurnPageControl_Paged(object sender, DataEventArgs<int, int, TurnPageType> e)
        {
            // The page control supplies the requested offset in Data1 and the page size in Data2.
            int start = e.Data1;
            // In the stored-criteria branch, the sequence is registered without criteria, so its
            // reply is shown as a page.
            int limit = e.Data2;
            // Once a query has run, page turns resend the stored criteria. Edits to the filter
            // fields take effect only through the Query button.
            if (curQueryInfo == null)
            {
                //如果发送并成功添加序列
                QueryRequest(start, limit);
            }
            else
            {
                //构建查询消息
                Message query = FundAdjustAllotQuery.Request.Create(curQueryInfo.MemberId, curQueryInfo.CurId, start, limit);

                //如果发送并成功添加序列
                this.AddSequence(this.sender.Send(query));
            }
        }

        /// <summary>
        /// Sorting applies to rows already loaded in the grid and does not request data from the
        /// server.
        /// </summary>
        private void dataGridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Columns 0–3 keep the default string sort.
            if (e.Column.Index <= 3)
                return;
            // Any parse failure or null cell value throws, and the empty catch leaves the sort to
            // the grid's default comparison.
            try
            {
                // Thousands separators are stripped before comparing. For example, "1,200.50"
                // against "980" gives 1200.5 − 980 > 0, so the result is 1.
                e.SortResult = Convert.ToDouble(e.CellValue1.ToString().Replace(",", ""))
                        - Convert.ToDouble(e.CellValue2.ToString().Replace(",", "")) > 0 ? 1
                        : Convert.ToDouble(e.CellValue1.ToString().Replace(",", "")) - Convert.ToDouble(e.CellValue2.ToString().Replace(",", "")) < 0 ? -1 : 0;
                // Handled is set only after both values parse. Non-numeric or null cells, such as
                // the plan text, fall through the catch to the default comparison.
                e.Handled = true;
            }
            catch
            { }
        }

        /// <summary>
        /// 查询事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void queryButton_Click(object sender, EventArgs e)
        {
            // A new query always starts at offset 0, using the page size the page control
            // currently shows.
            this.QueryRequest(0, this.turnPageControl.Limit);
        }
        /// <summary>
        /// 导出全部数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // The export needs a previous query with results. Its total is taken from the page
            // control at this moment and fixed for the whole export.
            if (this.turnPageControl.TotalSize <= 0)
            {
                // A zero total means no query has returned rows, so no file is created.
                MessageBox.Show(this, "没有导出数据", "提示", "确定");
                return;
            }
            // This value sets both the size of the spreadsheet and the stop point in
            // QueryResponse.
            this.ExportTotalSize = turnPageControl.TotalSize;

            // Headers follow the grid's current column order, the same order used for the
            // DataTable columns.
            List<string> headers = new List<string>();
            for (int i = 0; i < this.dataGridView.ColumnCount; i++)
            {
                headers.Add(this.dataGridView.Columns[i].HeaderText);
            }

            // A null result is taken as a plain stop with no message, and false as a failure.
            bool? fileResult = ExportExcel1.CreateExcelFile("可用资金调整分配方案信息", headers, ExportTotalSize);
            // A null result ends the export with no message. False reports a failure.
            if (!fileResult.HasValue)
            {
                return;
            }
            if (!fileResult.Value)
            {
                // The button was never disabled on this path, so it does not need to be enabled
                // again.
                MessageBox.Show(this, "导出失败!", "错误", "确定");
            }
            else
            {
                // The button stays disabled until the export ends.
                btnExport.Enabled = false;

                // The export reuses the stored criteria of the last query, not the current
                // contents of the filter fields.
                if (curQueryInfo != null)
                {
                    //构建查询消息
                    Message query = FundAdjustAllotQuery.Request.Create(curQueryInfo.MemberId, curQueryInfo.CurId, 0, RuntimeValues.QueryMaxNumble);

                    // The first chunk starts at offset 0 and asks for QueryMaxNumble rows,
                    // regardless of the grid's page size.
                    long sequence = this.sender.Send(query);
                    if (sequence != 0)
                    {
                        // The criteria object is attached to the sequence, and QueryResponse reads
                        // it back to pick the export path.
                        this.AddSequence(sequence, curQueryInfo);
                    }
                    else
                    {
                        // The first send failed, so the export ends before any rows are written
                        // and the button comes back.
                        btnExport.Enabled = true;
                        MessageBox.Show(this, "发送消息失败!", "提示", "确定");
                    }
                }
                else
                {
                    // With no earlier query, QueryRequest builds criteria from the filter fields
                    // and registers the request without export criteria.
                    this.QueryRequest(0, RuntimeValues.QueryMaxNumble);
                }
            }
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel2;
        private Button queryButton;
        private Button btnExport;
        private TurnPageControl turnPageControl;
        private DataGridView dataGridView;
        private Button resetButton;
        /// <summary>
        /// Takes free text with member suggestions set up in the constructor, and the designer
        /// limits it to 9 characters.
        /// </summary>
        private FuzzySearchTextBox clearingId;
        /// <summary>
        /// DropDownList style allows only the listed currencies or the blank entry to be chosen.
        /// </summary>
        private ComboBox curId;
        /// <summary>
        /// Cell indexes follow the order of Columns.AddRange in InitializeComponent, not the order
        /// in which these fields are declared.
        /// </summary>
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn40;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn41;
        private DataGridViewTextBoxColumn Column17;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn42;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column15;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column16;
        private DataGridViewTextBoxColumn Column11;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when disposing is true. The base
            // class handles the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while all controls are configured and resumed at the end, so the
        /// layout is computed once. The AddRange order of the grid columns sets the indexes used by
        /// GetDetailResultGrid.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.clearingId = new FuzzySearchTextBox();
            this.curId = new ComboBox();
            this.btnExport = new Button();
            this.resetButton = new Button();
            this.queryButton = new Button();
            this.turnPageControl = new TurnPageControl();
            this.dataGridView = new DataGridView();
            this.dataGridViewTextBoxColumn40 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn41 = new DataGridViewTextBoxColumn();
            this.Column17 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn42 = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column12 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column13 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.Column14 = new DataGridViewTextBoxColumn();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.Column8 = new DataGridViewTextBoxColumn();
            this.Column15 = new DataGridViewTextBoxColumn();
            this.Column9 = new DataGridViewTextBoxColumn();
            this.Column10 = new DataGridViewTextBoxColumn();
            this.Column16 = new DataGridViewTextBoxColumn();
            this.Column11 = new DataGridViewTextBoxColumn();
            GroupBox groupBox1 = new GroupBox();
            Label label4 = new Label();
            Label label3 = new Label();
            TableLayoutPanel tableLayoutPanel4 = new TableLayoutPanel();
            ToolStrip tsp1 = new ToolStrip();
            ToolStripLabel toolStripLabel1 = new ToolStripLabel();
            groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            tsp1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.tableLayoutPanel2);
            groupBox1.Dock = DockStyle.Top;
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(800, 55);
            groupBox1.TabIndex = 9;
            groupBox1.TabStop = false;
            groupBox1.Text = "可用资金调整分配方案查询条件";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 99F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.Controls.Add(this.clearingId, 1, 0);
            this.tableLayoutPanel2.Controls.Add(label4, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.curId, 3, 0);
            this.tableLayoutPanel2.Controls.Add(label3, 2, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(3, 19);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel2.Size = new Size(794, 33);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // clearingId
            // 
            this.clearingId.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.clearingId.Location = new Point(103, 3);
            this.clearingId.MaxLength = 9;
            this.clearingId.Name = "clearingId";
            this.clearingId.Size = new Size(159, 23);
            this.clearingId.TabIndex = 13;
            // 
            // label4
            // 
            label4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label4.AutoSize = true;
            label4.Location = new Point(3, 0);
            label4.Name = "label4";
            label4.Size = new Size(94, 35);
            label4.TabIndex = 14;
            label4.Text = "会员编码:";
            label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // curId
            // 
            this.curId.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.curId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.curId.FormattingEnabled = true;
            this.curId.Location = new Point(368, 3);
            this.curId.Name = "curId";
            this.curId.Size = new Size(159, 25);
            this.curId.TabIndex = 48;
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label3.AutoSize = true;
            label3.Location = new Point(268, 0);
            label3.Name = "label3";
            label3.Size = new Size(94, 35);
            label3.TabIndex = 15;
            label3.Text = "币种:";
            label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 5;
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel4.Controls.Add(this.btnExport, 4, 0);
            tableLayoutPanel4.Controls.Add(this.resetButton, 3, 0);
            tableLayoutPanel4.Controls.Add(this.queryButton, 2, 0);
            tableLayoutPanel4.Dock = DockStyle.Top;
            tableLayoutPanel4.Location = new Point(0, 55);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 1;
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel4.Size = new Size(800, 30);
            tableLayoutPanel4.TabIndex = 42;
            // 
            // btnExport
            // 
            this.btnExport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnExport.Location = new Point(723, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new Size(74, 24);
            this.btnExport.TabIndex = 37;
            this.btnExport.Text = "导出";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            // 
            // resetButton
            // 
            this.resetButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.resetButton.Location = new Point(643, 3);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new Size(74, 24);
            this.resetButton.TabIndex = 38;
            this.resetButton.Text = "重置";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new EventHandler(this.resetButton_Click);
            // 
            // queryButton
            // 
            this.queryButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.queryButton.Location = new Point(563, 3);
            this.queryButton.Name = "queryButton";
            this.queryButton.Size = new Size(74, 24);
            this.queryButton.TabIndex = 11;
            this.queryButton.Text = "查询";
            this.queryButton.UseVisualStyleBackColor = true;
            this.queryButton.Click += new EventHandler(this.queryButton_Click);
            // 
            // tsp1
            // 
            tsp1.GripStyle = ToolStripGripStyle.Hidden;
            tsp1.Items.AddRange(new ToolStripItem[] { toolStripLabel1 });
            tsp1.Location = new Point(0, 85);
            tsp1.Name = "tsp1";
            tsp1.Size = new Size(800, 25);
            tsp1.TabIndex = 43;
            tsp1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Size = new Size(152, 22);
            toolStripLabel1.Text = "可用资金调整分配方案信息";
            // 
            // turnPageControl
            // 
            this.turnPageControl.Dock = DockStyle.Bottom;
            this.turnPageControl.GripStyle = ToolStripGripStyle.Hidden;
            this.turnPageControl.Location = new Point(0, 575);
            this.turnPageControl.Name = "turnPageControl";
            this.turnPageControl.Size = new Size(800, 25);
            this.turnPageControl.TabIndex = 44;
            this.turnPageControl.TotalSize = 0;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToOrderColumns = true;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.BackgroundColor = SystemColors.Control;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.dataGridViewTextBoxColumn40,
                this.dataGridViewTextBoxColumn41,
                this.Column17,
                this.dataGridViewTextBoxColumn42,
                this.Column1,
                this.Column3,
                this.Column12,
                this.Column2,
                this.Column4,
                this.Column13,
                this.Column5,
                this.Column6,
                this.Column14,
                this.Column7,
                this.Column8,
                this.Column15,
                this.Column9,
                this.Column10,
                this.Column16,
                this.Column11});
            this.dataGridView.Dock = DockStyle.Fill;
            this.dataGridView.Location = new Point(0, 110);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new Size(800, 465);
            this.dataGridView.TabIndex = 45;
            this.dataGridView.SortCompare += new DataGridViewSortCompareEventHandler(this.dataGridView_SortCompare);
            // 
            // dataGridViewTextBoxColumn40
            // 
            this.dataGridViewTextBoxColumn40.HeaderText = "会员编码";
            this.dataGridViewTextBoxColumn40.Name = "dataGridViewTextBoxColumn40";
            this.dataGridViewTextBoxColumn40.ReadOnly = true;
            this.dataGridViewTextBoxColumn40.Width = 120;
            // 
            // dataGridViewTextBoxColumn41
            // 
            this.dataGridViewTextBoxColumn41.HeaderText = "会员名称";
            this.dataGridViewTextBoxColumn41.Name = "dataGridViewTextBoxColumn41";
            this.dataGridViewTextBoxColumn41.ReadOnly = true;
            this.dataGridViewTextBoxColumn41.Width = 105;
            // 
            // Column17
            // 
            this.Column17.HeaderText = "单位名称";
            this.Column17.Name = "Column17";
            this.Column17.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn42
            // 
            this.dataGridViewTextBoxColumn42.HeaderText = "币种";
            this.dataGridViewTextBoxColumn42.Name = "dataGridViewTextBoxColumn42";
            this.dataGridViewTextBoxColumn42.ReadOnly = true;
            this.dataGridViewTextBoxColumn42.Width = 57;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "分配方案";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 120;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "总调整资金";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "总已分配";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "总未分配";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "仓单调整资金";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column13
            // 
            this.Column13.HeaderText = "仓单已分配";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "仓单未分配";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "汇票调整资金";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // Column14
            // 
            this.Column14.HeaderText = "汇票已分配";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "汇票未分配";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "刷卡调整资金";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column15
            // 
            this.Column15.HeaderText = "刷卡已分配";
            this.Column15.Name = "Column15";
            this.Column15.ReadOnly = true;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "刷卡未分配";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "其他调整资金";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            // 
            // Column16
            // 
            this.Column16.HeaderText = "其他已分配";
            this.Column16.Name = "Column16";
            this.Column16.ReadOnly = true;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "其他未分配";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            // 
            // FundAdjustAllotQueryControl
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.turnPageControl);
            this.Controls.Add(tsp1);
            this.Controls.Add(tableLayoutPanel4);
            this.Controls.Add(groupBox1);
            this.Margin = new Padding(0);
            this.Name = "FundAdjustAllotQueryControl";
            this.Size = new Size(800, 600);
            groupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            tsp1.ResumeLayout(false);
            tsp1.PerformLayout();
            ((ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
