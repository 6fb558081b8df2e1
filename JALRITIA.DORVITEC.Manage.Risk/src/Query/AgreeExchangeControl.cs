/*
 * Runs a paged search over agree exchange log records and can export every matching record to a
 * spreadsheet. A query click copies the form filters into the shared QueryCondition. Query builds
 * an AgreeExchangeRequest message from that condition and sends it through the Sender taken in
 * OnActive, and the reply comes back on the "709" event of Datas. QueryAgreeExchangeResponse
 * accepts only replies whose sequence was registered, then routes each one to the grid and pager
 * update or to the export path. OnActive must run before any query, and each sent request keeps
 * queryButton disabled until its reply is handled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Risk.Agree;
using JALRITIA.DORVITEC.Controls;

using DateTimePicker = JALRITIA.DORVITEC.Controls.DateTimePicker;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;

namespace JALRITIA.DORVITEC.Manage.Risk.Query
{
    /// <summary>
    /// 协议换手查询
    /// </summary>
    public class AgreeExchangeControl : DORVITECControl
    {
        /// <summary>
        /// Assigned once in the constructor and read by every request, so the filters from the last
        /// query click carry over into later paging and export requests.
        /// </summary>
        private QueryCondition queryCondition;
        /// <summary>
        /// Set in OnActive and used by Query to send each request, so Query depends on OnActive
        /// having run first.
        /// </summary>
        private Sender sender;
        /// <summary>
        /// Set in OnActive. Its "709" entry is the event this control listens on for replies, and
        /// OnInactive unsubscribes from that same entry.
        /// </summary>
        private Datas datas;

        /// <summary>
        /// The designer controls are built first because the pager must exist before its Paged
        /// event can be hooked.
        /// </summary>
        public AgreeExchangeControl()
        {
            InitializeComponent();
            this.queryCondition = new QueryCondition();
            this.turnPageControl.Paged += this.TurnPageControl_Paged;
        }

        /// <summary>
        /// 前后翻页
        /// </summary>
        private void TurnPageControl_Paged(object sender, DataEventArgs<int, int, TurnPageType> e)
        {
            if (this.queryCondition == null)
            {
                return;
            }
            // Data1 is the first record index and Data2 the page size chosen in the pager. The
            // filters from the last query click are kept.
            this.queryCondition.Start = e.Data1;
            this.queryCondition.Limit = e.Data2;

            // Removes the old page while the next one is requested. LogQueryResponsed clears the
            // grid again before adding rows, so the reply fully replaces the page.
            if (this.dgvLog.Rows.Count > 0)
                this.dgvLog.Rows.Clear();

            this.Query();
        }

        /// <summary>
        /// 激活窗体
        /// </summary>
        protected override void OnActive(object sender, object messageSender, object datas)
        {
            // Both values are kept for later calls: Query sends through sender, and OnInactive
            // unsubscribes through datas.
            this.sender = messageSender as Sender;
            this.datas = datas as Datas;

            // Subscribed on every activation and removed in OnInactive. The two calls must stay
            // paired, or each response is handled more than once.
            this.datas["709"] += QueryAgreeExchangeResponse;

            // Clearing first stops the suggestion list from gaining duplicate ids each time the
            // control is activated again.
            this.buyIdTextBox.AutoCompleteCustomSource.Clear();
            // Suggestions reflect DataInit.MemberIds as they stand at activation, so ids added
            // later appear only after the next activation.
            this.buyIdTextBox.AutoCompleteCustomSource.AddRange(DataInit.MemberIds);
            this.buyIdTextBox.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.buyIdTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            // Typing a member id fills the name box from the local member list. The name box is
            // then sent as a filter along with the id.
            this.buyIdTextBox.TextChanged += (s, e) => 
            {
                // Each change to the id box overwrites the name box, so a name typed by hand is
                // replaced as soon as the id is edited.
                this.buyNameTextBox.Text = DataInit.GetMemberNameById(this.buyIdTextBox.Text.Trim());
            };

            this.sellIdTextBox.AutoCompleteCustomSource.Clear();
            this.sellIdTextBox.AutoCompleteCustomSource.AddRange(DataInit.MemberIds);
            this.sellIdTextBox.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.sellIdTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.sellIdTextBox.TextChanged += (s, e) =>
            {
                // Same lookup for the seller: editing the sell id replaces whatever is in the sell
                // name box.
                this.sellNameTextBox.Text = DataInit.GetMemberNameById(this.sellIdTextBox.Text.Trim());
            };

            this.contractIdTextBox.AutoCompleteCustomSource.Clear();
            // Contract ids come from a method call, so the list is fetched again from DataInit on
            // each activation.
            this.contractIdTextBox.AutoCompleteCustomSource.AddRange(DataInit.ContractIds());
            this.contractIdTextBox.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.contractIdTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;

            base.OnActive(sender, messageSender, datas);
        }

        /// <summary>
        /// 退出窗体
        /// </summary>
        protected override void OnInactive(object sender)
        {
            // Removes the handler added in OnActive, so a reply that arrives while the control is
            // inactive is not handled here.
            this.datas["709"] -= QueryAgreeExchangeResponse;

            base.OnInactive(sender);
        }

        /// <summary>
        /// 查询日志
        /// </summary>
        private void queryButton_Click(object sender, EventArgs e)
        {
            if (this.queryCondition == null)
            {
                return;
            }

            //开始时间 ->第一秒
            if (this.timeStart.Value != null)
            {
                // Strips the time of day, so a start picked at 14:30 becomes 00:00:00 of the same
                // day. Writing the value back to the picker also runs timeStart_ValueChanged.
                this.timeStart.Value = this.timeStart.Value.Value.Date;
            }

            //结束时间 -> 最后一秒
            if (this.timeEnd.Value != null)
            {
                // A picked end day becomes 23:59:59 of that same day, so records from the whole
                // end day are included.
                this.timeEnd.Value = this.timeEnd.Value.Value.Date.AddDays(1).AddSeconds(-1);
            }

            //时间范围不合法
            if (this.timeStart.Value != null &&
                this.timeEnd.Value != null &&
                DateTime.Compare(this.timeStart.Value.Value, this.timeEnd.Value.Value) > 0)
            {
                // Start after end can only remain when the start day is later than the end day.
                MessageBox.Show(this, "请确认时间范围是否合法!", "提示", "确定");
                // Returning here leaves the stored condition and the grid unchanged, while both
                // pickers keep their normalized values.
                return;
            }

            //合约
            this.queryCondition.ContractId = this.contractIdTextBox.Text.Trim();
            //买方(客户or会员)
            this.queryCondition.BuyId = this.buyIdTextBox.Text.Trim();
            this.queryCondition.BuyName = this.buyNameTextBox.Text.Trim();
            //卖方(客户or会员)
            this.queryCondition.SellId = this.sellIdTextBox.Text.Trim();
            this.queryCondition.SellName = this.sellNameTextBox.Text.Trim();
            //时间
            this.queryCondition.StartTime = this.timeStart.Value;
            // A cleared picker leaves the time null, and Query passes that null on to
            // AgreeLogQuery as it is.
            this.queryCondition.EndTime = this.timeEnd.Value;
            //翻页起始
            this.queryCondition.Start = 0;
            // A new search always starts at the first record and uses the page size currently set
            // in the pager.
            this.queryCondition.Limit = this.turnPageControl.Limit;

            if (this.dgvLog.Rows.Count > 0)
                this.dgvLog.Rows.Clear();
            this.Query();
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void Query()
        {
            // The request is built from the stored condition, not from the input boxes. Paging and
            // export therefore reuse the last query click's filters even after the inputs are
            // edited or reset.
            Net.Message message = AgreeExchangeRequest.AgreeLogQuery(
                this.queryCondition.ContractId,
                this.queryCondition.BuyId, this.queryCondition.BuyName,
                this.queryCondition.SellId, this.queryCondition.SellName,
                this.queryCondition.StartTime, this.queryCondition.EndTime,
                this.queryCondition.Start, this.queryCondition.Limit);

            // The returned sequence identifies the reply. It is registered below and matched again
            // through RemoveSequence in QueryAgreeExchangeResponse.
            long sequence = this.sender.Send(message);
            // A sequence of 0 means the message was not sent. In that case nothing is registered
            // and the query button stays enabled.
            if (sequence != 0)
            {
                this.AddSequence(sequence);
                // Stays disabled until the matching response arrives. Both branches of
                // LogQueryResponsed and ExportResponsed re-enable it.
                this.queryButton.Enabled = false;
            }
            else
            {
                MessageBox.Show(this, "发送查询协议换手记录失败!", "提示", "确定");
            }
        }

        /// <summary>
        /// 日志内容
        /// </summary>
        private object[] LogPackage(DataEventArgs<object, long, int> e)
        {
            // e.Data1 carries the reply payload. A null payload, or one of another type, gives
            // null, and LogQueryResponsed then only re-enables the query button.
            if (e.Data1 == null)
            {
                return null;
            }

            PageResult<ExchangeLogQueryResponse.LogInfo> pageLog = e.Data1 as PageResult<ExchangeLogQueryResponse.LogInfo>;
            if (pageLog == null)
            {
                return null;
            }

            // i is the write position in drs and advances once per record, so the rows keep the
            // order of the server's results.
            int i = 0;
            DataGridViewRow[] drs = null;//日志信息
            if (pageLog.Results != null && pageLog.Results.Count > 0)
            {
                drs = new DataGridViewRow[pageLog.Results.Count];

                foreach (ExchangeLogQueryResponse.LogInfo info in pageLog.Results)
                {
                    DataGridViewRow dr = new DataGridViewRow();
                    drs[i++] = dr;

                    // CreateCells builds one cell per grid column, so the cell indexes below must
                    // follow the column order set in InitializeComponent.
                    dr.CreateCells(this.dgvLog);

                    dr.Cells[0].Value = info.ContractId;
                    // Price uses StorageToAccountDisplay with no arguments, unlike the rate cells
                    // below, which pass a scale of 10000 and a precision of 4.
                    dr.Cells[1].Value = info.Price.StorageToAccountDisplay();
                    dr.Cells[2].Value = info.Num.ToString();
                    //买方
                    dr.Cells[3].Value = info.BuyClientId;
                    dr.Cells[4].Value = info.BuyClientName;
                    dr.Cells[5].Value = info.BuyOpen ? "是" : "否";
                    // The displayed text is localized, so the raw flag is kept in the tag.
                    dr.Cells[5].Tag = info.BuyOpen.ToString();
                    dr.Cells[6].Value = info.BuyDepositNum.ToString();
                    dr.Cells[7].Value = info.BuyWreceiptNum.ToString();
                    dr.Cells[8].Value = info.BuyDetailSeq;
                    // The ratio flag picks the formatter. A ratio rate goes through
                    // RateToDisplayAsString, and a fixed amount goes through
                    // StorageToAccountDisplay, both with the same scale and precision.
                    dr.Cells[9].Value = info.BuyDepositRatio ? info.BuyDepositRate.RateToDisplayAsString(10000L, 4) : info.BuyDepositRate.StorageToAccountDisplay(10000L, 4);
                    dr.Cells[10].Value = info.BuyDepositRatio ? "比率" : "固定";
                    dr.Cells[10].Value = info.BuyDepositRatio ? "比率" : "固定";
                    // Columns 10, 12, 20 and 22 are hidden and keep the flag as "1" or "0" in the
                    // tag.
                    dr.Cells[10].Tag = info.BuyDepositRatio ? "1" : "0";
                    // Follows the deposit pair: cell 11 shows the fee value, and hidden cell 12
                    // holds whether that value is a ratio or fixed.
                    dr.Cells[11].Value = info.BuyPoundageRatio ? info.BuyPoundageRate.RateToDisplayAsString(10000L, 4) : info.BuyPoundageRate.StorageToAccountDisplay(10000L, 4);
                    dr.Cells[12].Value = info.BuyPoundageRatio ? "比率" : "固定";
                    dr.Cells[12].Tag = info.BuyPoundageRatio ? "1" : "0";
                    //卖方
                    dr.Cells[13].Value = info.SellClientId;
                    // The seller's cells 13 to 22 follow the buyer's cells 3 to 12 in the same
                    // order, ten places further on, so a column change on one side needs the
                    // matching change on the other.
                    dr.Cells[14].Value = info.SellClientName;
                    dr.Cells[15].Value = info.SellOpen ? "是" : "否";
                    dr.Cells[15].Tag = info.SellOpen.ToString();
                    dr.Cells[16].Value = info.SellDepositNum.ToString();
                    dr.Cells[17].Value = info.SellWreceiptNum.ToString();
                    dr.Cells[18].Value = info.SellDetailSeq;
                    dr.Cells[19].Value = info.SellDepositRatio ? info.SellDepositRate.RateToDisplayAsString(10000L, 4) : info.SellDepositRate.StorageToAccountDisplay(10000L, 4);
                    dr.Cells[20].Value = info.SellDepositRatio ? "比率" : "固定";
                    dr.Cells[20].Tag = info.SellDepositRatio ? "1" : "0";
                    dr.Cells[21].Value = info.SellPoundageRatio ? info.SellPoundageRate.RateToDisplayAsString(10000L, 4) : info.SellPoundageRate.StorageToAccountDisplay(10000L, 4);
                    dr.Cells[22].Value = info.SellPoundageRatio ? "比率" : "固定";
                    dr.Cells[22].Tag = info.SellPoundageRatio ? "1" : "0";

                    dr.Cells[23].Value = info.Remark;
                    // Operator ids are turned into names while the row is built, so both the grid
                    // and sorting see the name, not the id.
                    dr.Cells[24].Value = DataInit.GetOperatorNameById(info.Operator);
                    // A missing operator time shows as an empty string rather than a default date.
                    dr.Cells[25].Value = info.OperatorTime.HasValue == true ? info.OperatorTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : string.Empty;
                    // Only a flag equal to true shows as success. Every other value shows as
                    // failure.
                    dr.Cells[26].Value = info.IsSucess == true ? "成功" : "失败";
                    // The tag keeps the flag as given, next to the localized display text.
                    dr.Cells[26].Tag = info.IsSucess;
                }
            }

            // Rows stay null when the page is empty. The grid is then cleared, but the pager still
            // receives the total, start and limit.
            return new object[] { pageLog.TotalSize, pageLog.Start, pageLog.Limit, drs };
        }
        /// <summary>
        /// 日志查询响应
        /// </summary>
        private void LogQueryResponsed(DataEventArgs<object, long, int> e)
        {
            // A result code of 0 means success. Any other code is shown through
            // Resources.GetResultCode.
            if (e.Data3 == 0)
            {
                // Rows are built on the thread that raised the response. Only the grid update is
                // marshalled to the UI thread.
                object[] data = LogPackage(e);

                // Queued on the grid's thread without waiting, so this method returns before the
                // grid changes. The data array is captured by the delegate.
                this.dgvLog.BeginInvoke(new EventHandler(delegate
                {
                    this.queryButton.Enabled = true;
                    // The button is re-enabled before this check, so a response that cannot be
                    // read still unlocks the query.
                    if (data == null)
                    {
                        return;
                    }

                    // The reply replaces whatever the grid holds, including rows left from an
                    // earlier reply.
                    this.dgvLog.Rows.Clear();
                    //日志
                    if (data[3] != null)
                    {
                        // LogPackage created these rows against dgvLog, so their cell count
                        // matches the grid's columns.
                        this.dgvLog.Rows.AddRange(data[3] as DataGridViewRow[]);
                        // Clearing the selection shows the new page with no row highlighted.
                        if (this.dgvLog.Rows.Count > 0)
                            this.dgvLog.ClearSelection();
                    }

                    // The pager is updated from the server's echo rather than from the request, so
                    // its page state matches what is displayed.
                    this.turnPageControl.TotalSize = (int)data[0];
                    // Each (int) cast unboxes, so data[0] to data[2] must hold int values exactly
                    // as LogPackage boxed them. A boxed value of another numeric type would throw
                    // here.
                    this.turnPageControl.Start = (int)data[1];
                    // Because Limit comes from the reply, the next page request uses the server's
                    // page size.
                    this.turnPageControl.Limit = (int)data[2];
                }));
            }
            else
            {
                // Runs on the control's own thread rather than through the grid. The button
                // unlocks there before the error text from Resources.GetResultCode is shown.
                this.BeginInvoke(new EventHandler(delegate
                {
                    this.queryButton.Enabled = true;
                    MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", "确定");
                }));
            }
        }

        /// <summary>
        /// 导出内容
        /// </summary>
        private DataTable[] ExportInfoPackage(List<string> headers, DataEventArgs<object, long, int> e, int limit)
        {
            // Returns null when there is no payload, no headers or no records. The caller reports
            // that as no valid data.
            if (e.Data1 == null || headers.Count <= 0)
            {
                return null;
            }

            PageResult<ExchangeLogQueryResponse.LogInfo> pageLog = e.Data1 as PageResult<ExchangeLogQueryResponse.LogInfo>;
            // limit must be above zero for the table count division below. A TotalSize of zero or
            // less returns before that division is reached.
            if (pageLog == null || pageLog.TotalSize <= 0)
            {
                return null;
            }
            // Number of tables is TotalSize divided by limit, rounded up. For example, 250 records
            // with limit 100 gives 3 tables. With limit equal to TotalSize, as ExportResponsed
            // passes it, this is always 1.
            DataTable[] dts = new DataTable[pageLog.TotalSize % limit == 0 ? pageLog.TotalSize / limit : (pageLog.TotalSize / limit) + 1];

            // When Results is null, the array keeps its length but every entry stays null.
            if (pageLog.Results != null)
            {
                for (int index = 0; index < dts.Length; index++)
                {
                    // A new table is built for each slice of limit records, so no table holds more
                    // than limit rows.
                    DataTable dt = new DataTable();

                    foreach (string header in headers)
                    {
                        // Headers only set the column count here. Their texts reach
                        // ExportExcel.Export separately, through Heads.
                        dt.Columns.Add();
                    }
                    // j is the position within this table and j + index * limit the position in
                    // Results. For example, 250 records with a limit of 100 give table 2 reading
                    // Results[200] to Results[249], and it stops at j = 50.
                    for (int j = 0; j < limit; j++)
                    {
                        // Stops at the records actually returned, which can be fewer than
                        // TotalSize.
                        if (j + (index * limit) >= pageLog.Results.Count)
                        {
                            break;
                        }

                        ExchangeLogQueryResponse.LogInfo info = pageLog.Results[j + (index * limit)];
                        // A null entry ends this table early, and later records for this table are
                        // dropped.
                        if (info == null) break;

                        DataRow row = dt.NewRow();

                        // Indexes 0 to 26 follow the grid column order, hidden columns included.
                        // The header list must therefore have at least 27 entries. Cell tags are
                        // not carried into the export.
                        row[0] = info.ContractId;
                        // The cells hold the same display strings as the grid, so the export
                        // contains formatted text rather than raw numbers.
                        row[1] = info.Price.StorageToAccountDisplay();
                        row[2] = info.Num.ToString();
                        //买方
                        row[3] = info.BuyClientId;
                        row[4] = info.BuyClientName;
                        row[5] = info.BuyOpen ? "是" : "否";
                        row[6] = info.BuyDepositNum.ToString();
                        row[7] = info.BuyWreceiptNum.ToString();
                        row[8] = info.BuyDetailSeq;
                        row[9] = info.BuyDepositRatio ? info.BuyDepositRate.RateToDisplayAsString(10000L, 4) : info.BuyDepositRate.StorageToAccountDisplay(10000L, 4);
                        row[10] = info.BuyDepositRatio ? "比率" : "固定";
                        row[10] = info.BuyDepositRatio ? "比率" : "固定";
                        row[11] = info.BuyPoundageRatio ? info.BuyPoundageRate.RateToDisplayAsString(10000L, 4) : info.BuyPoundageRate.StorageToAccountDisplay(10000L, 4);
                        row[12] = info.BuyPoundageRatio ? "比率" : "固定";
                        //卖方
                        row[13] = info.SellClientId;
                        row[14] = info.SellClientName;
                        row[15] = info.SellOpen ? "是" : "否";
                        row[16] = info.SellDepositNum.ToString();
                        row[17] = info.SellWreceiptNum.ToString();
                        row[18] = info.SellDetailSeq;
                        row[19] = info.SellDepositRatio ? info.SellDepositRate.RateToDisplayAsString(10000L, 4) : info.SellDepositRate.StorageToAccountDisplay(10000L, 4);
                        row[20] = info.SellDepositRatio ? "比率" : "固定";
                        row[21] = info.SellPoundageRatio ? info.SellPoundageRate.RateToDisplayAsString(10000L, 4) : info.SellPoundageRate.StorageToAccountDisplay(10000L, 4);
                        row[22] = info.SellPoundageRatio ? "比率" : "固定";

                        row[23] = info.Remark;
                        row[24] = DataInit.GetOperatorNameById(info.Operator);
                        row[25] = info.OperatorTime.HasValue == true ? info.OperatorTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : string.Empty;
                        row[26] = info.IsSucess == true ? "成功" : "失败";
                        dt.Rows.Add(row);
                    }
                    // Each table is stored even if it ended early with no rows.
                    dts[index] = dt;
                }
            }

            return dts;
        }
        /// <summary>
        /// 导出响应
        /// </summary>
        private void ExportResponsed(DataEventArgs<object, long, int> e)
        {
            if (e.Data3 == 0)
            {
                // Headers come from every grid column, including the hidden rate-type columns, so
                // their positions line up with the row indexes in ExportInfoPackage.
                List<string> Heads = new List<string>();
                for (int i = 0; i < dgvLog.ColumnCount; i++)
                {
                    Heads.Add(dgvLog.Columns[i].HeaderText);
                }
                DataTable[] dts = ExportInfoPackage(Heads, e, this.turnPageControl.TotalSize);

                // The spreadsheet is written on the UI thread, and both buttons are unlocked
                // whether or not there was data.
                BeginInvoke(new EventHandler(delegate
                {
                    queryButton.Enabled = true;
                    btnExport.Enabled = true;

                    // A null result from ExportInfoPackage and an empty array both lead to the
                    // no-valid-data message.
                    if (dts != null && dts.Length > 0 && Heads.Count > 0)
                    {
                        // Export reports only success or failure, so a failed export shows a
                        // general error with no further detail.
                        if (!ExportExcel.Export("协议换手信息", Heads, dts))
                        {
                            MessageBox.Show(this, "导出失败", "错误", "确定");
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "没有有效数据", "提示", "确定");
                    }
                }));
            }
            else
            {
                this.BeginInvoke(new EventHandler(delegate
                {
                    queryButton.Enabled = true;
                    btnExport.Enabled = true;

                    MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", "确定");
                }));
            }
        }

        /// <summary>
        /// 查询响应
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="ea">传入的数据</param>
        private void QueryAgreeExchangeResponse(object sender, EventArgs ea)
        {
            // Data2 holds the request sequence and Data3 the result code, as both response
            // handlers below read them.
            DataEventArgs<object, long, int> e = ea as DataEventArgs<object, long, int>;

            // Only responses to sequences this control registered through AddSequence are handled;
            // anything else arriving on the same "709" channel is ignored.
            if (this.RemoveSequence(e.Data2))
            {
                // Export and paged query share one response type, so the disabled export button is
                // the only marker that the pending request is an export. btnExport_Click disables
                // it and ExportResponsed re-enables it in both branches.
                if (!this.btnExport.Enabled)
                {
                    ExportResponsed(e);
                }
                else
                {
                    LogQueryResponsed(e);
                }
            }
        }

        /// <summary>
        /// 重置
        /// </summary>
        private void clearButton_Click(object sender, EventArgs e)
        {
            // Only the inputs are cleared. The stored condition still holds the last search, so
            // paging continues with it.
            this.contractIdTextBox.Text = this.buyIdTextBox.Text = this.sellIdTextBox.Text = this.buyNameTextBox.Text = this.sellNameTextBox.Text = string.Empty;
            // Both ValueChanged handlers compare only when both pickers hold values, so clearing
            // them here cannot move the other picker.
            this.timeStart.Value = null;
            this.timeEnd.Value = null;
        }

        /// <summary>
        /// 开始时间Change
        /// </summary>
        private void timeStart_ValueChanged(object sender, EventArgs e)
        {
            // Keeps end no earlier than start by moving end up to the new start. The resulting end
            // change then compares equal in the other handler and stops there.
            if (this.timeEnd.Value != null &&
                this.timeStart.Value != null &&
                DateTime.Compare(this.timeEnd.Value.Value, this.timeStart.Value.Value) < 0)
            {
                // sender is timeStart here, since InitializeComponent attaches this handler only
                // to timeStart. The end picker therefore takes the new start value.
                this.timeEnd.Value = (sender as DateTimePicker).Value;
            }
        }

        /// <summary>
        /// 结束时间Change
        /// </summary>
        private void timeEnd_ValueChanged(object sender, EventArgs e)
        {
            // Mirror of the start handler: an end earlier than start pulls start back to it.
            if (this.timeEnd.Value != null &&
                this.timeStart.Value != null &&
                DateTime.Compare(this.timeEnd.Value.Value, this.timeStart.Value.Value) < 0)
            {
                // sender is timeEnd here, so the start picker takes the new end value.
                this.timeStart.Value = (sender as DateTimePicker).Value;
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Export needs a total from a previous query, because that total becomes the request
            // size.
            if (this.turnPageControl.TotalSize <= 0)
            {
                // Uses the MessageBox overload with no owner control, unlike the other messages in
                // this control.
                MessageBox.Show("没有导出数据", "提示", "确定");
                return;
            }

            if (this.queryCondition == null)
            {
                return;
            }

            //翻页起始
            this.queryCondition.Start = 0;
            // Asks for every record in one request, using the total reported by the last page
            // response. ExportResponsed passes that same total as the page size, so the export
            // comes back as a single table.
            this.queryCondition.Limit = this.turnPageControl.TotalSize;
            // Must be disabled before Query sends, so that even an immediate reply is already
            // routed to ExportResponsed.
            this.btnExport.Enabled = false;

            this.Query();
        }

        /// <summary>
        /// 数值列排序
        /// </summary>
        private void dgvLog_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // index is the grid position, so the numeric set below follows InitializeComponent's
            // column order: price 1, quantity 2, buyer amounts 6 and 7, buyer rates 9 and 11,
            // seller amounts 16 and 17, and seller rates 19 and 21.
            int index = e.Column.Index;
            // Price, quantity, deposit and warehouse receipt amounts, and the deposit and fee
            // rates are compared as numbers. All other columns use the grid's default text
            // comparison.
            if (index == 1 || index == 9 || index == 11 || index == 19 || index == 21 ||
                index == 2 || index == 6 || index == 7 || index == 16 || index == 17)
            {
                // When a value does not parse, Handled stays false and the grid falls back to its
                // default comparison for that pair.
                try
                {
                    // Thousands separators and percent signs are removed before parsing. For
                    // example, "1,234.5" against "99" gives 1234.5 - 99 > 0, which is 1, whereas a
                    // text comparison would put "1,234.5" first.
                    double diff = Convert.ToDouble(e.CellValue1.ToString().Replace(",", "").Replace("%", ""))
                        - Convert.ToDouble(e.CellValue2.ToString().Replace(",", "").Replace("%", ""));
                    // Mapping diff to -1, 0 or 1 gives an int result without casting a fractional
                    // difference.
                    e.SortResult = diff > 0 ? 1 : (diff < 0 ? -1 : 0);
                    e.Handled = true;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. Child controls are disposed by
            // base.Dispose as part of the control tree.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.contractIdTextBox = new FuzzySearchTextBox();
            this.buyIdTextBox = new FuzzySearchTextBox();
            this.sellIdTextBox = new FuzzySearchTextBox();
            this.buyNameTextBox = new TextBox();
            this.sellNameTextBox = new TextBox();
            this.timeStart = new DateTimePicker();
            this.timeEnd = new DateTimePicker();
            this.queryButton = new Button();
            this.clearButton = new Button();
            this.btnExport = new Button();
            this.turnPageControl = new TurnPageControl();
            this.dgvLog = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column23 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.Column24 = new DataGridViewTextBoxColumn();
            this.Column8 = new DataGridViewTextBoxColumn();
            this.Column9 = new DataGridViewTextBoxColumn();
            this.Column10 = new DataGridViewTextBoxColumn();
            this.Column11 = new DataGridViewTextBoxColumn();
            this.Column12 = new DataGridViewTextBoxColumn();
            this.Column13 = new DataGridViewTextBoxColumn();
            this.Column25 = new DataGridViewTextBoxColumn();
            this.Column14 = new DataGridViewTextBoxColumn();
            this.Column15 = new DataGridViewTextBoxColumn();
            this.Column26 = new DataGridViewTextBoxColumn();
            this.Column16 = new DataGridViewTextBoxColumn();
            this.Column17 = new DataGridViewTextBoxColumn();
            this.Column18 = new DataGridViewTextBoxColumn();
            this.Column19 = new DataGridViewTextBoxColumn();
            this.Column20 = new DataGridViewTextBoxColumn();
            this.Column21 = new DataGridViewTextBoxColumn();
            this.Column22 = new DataGridViewTextBoxColumn();
            this.Column27 = new DataGridViewTextBoxColumn();
            this.toolStrip1 = new ToolStrip();
            this.tslTitle = new ToolStripLabel();
            this.gb1 = new GroupBox();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.toolStrip1.SuspendLayout();
            this.gb1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((ISupportInitialize)(this.dgvLog)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.tslTitle});
            this.toolStrip1.Location = new System.Drawing.Point(0, 173);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(800, 25);
            this.toolStrip1.TabIndex = 37;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tslTitle
            // 
            this.tslTitle.Name = "tslTitle";
            this.tslTitle.Size = new System.Drawing.Size(79, 22);
            this.tslTitle.Text = "协议换手信息";
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.tableLayoutPanel2);
            this.gb1.Dock = DockStyle.Top;
            this.gb1.Location = new System.Drawing.Point(0, 0);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(800, 143);
            this.gb1.TabIndex = 1;
            this.gb1.TabStop = false;
            this.gb1.Text = "协议换手查询条件填写";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.contractIdTextBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.buyIdTextBox, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label5, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.sellIdTextBox, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.label6, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.label7, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.buyNameTextBox, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.sellNameTextBox, 4, 2);
            this.tableLayoutPanel2.Controls.Add(this.timeStart, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.timeEnd, 4, 3);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 19);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(794, 121);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "合约编码:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // contractIdTextBox
            // 
            this.contractIdTextBox.Dock = DockStyle.Fill;
            this.contractIdTextBox.Location = new System.Drawing.Point(103, 3);
            this.contractIdTextBox.MaxLength = 10;
            this.contractIdTextBox.Name = "contractIdTextBox";
            this.contractIdTextBox.Size = new System.Drawing.Size(191, 23);
            this.contractIdTextBox.TabIndex = 17;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 30);
            this.label2.TabIndex = 2;
            this.label2.Text = "买方编码:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buyIdTextBox
            // 
            this.buyIdTextBox.Dock = DockStyle.Fill;
            this.buyIdTextBox.Location = new System.Drawing.Point(103, 33);
            this.buyIdTextBox.MaxLength = 9;
            this.buyIdTextBox.Name = "buyIdTextBox";
            this.buyIdTextBox.Size = new System.Drawing.Size(191, 23);
            this.buyIdTextBox.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = DockStyle.Fill;
            this.label5.Location = new System.Drawing.Point(400, 90);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(94, 31);
            this.label5.TabIndex = 8;
            this.label5.Text = "结束时间:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(3, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(94, 31);
            this.label4.TabIndex = 16;
            this.label4.Text = "开始时间:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(3, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 30);
            this.label3.TabIndex = 4;
            this.label3.Text = "卖方编码:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sellIdTextBox
            // 
            this.sellIdTextBox.Dock = DockStyle.Fill;
            this.sellIdTextBox.Location = new System.Drawing.Point(103, 63);
            this.sellIdTextBox.MaxLength = 9;
            this.sellIdTextBox.Name = "sellIdTextBox";
            this.sellIdTextBox.Size = new System.Drawing.Size(191, 23);
            this.sellIdTextBox.TabIndex = 14;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(400, 30);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 30);
            this.label6.TabIndex = 20;
            this.label6.Text = "买方名称:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Dock = DockStyle.Fill;
            this.label7.Location = new System.Drawing.Point(400, 60);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(94, 30);
            this.label7.TabIndex = 21;
            this.label7.Text = "卖方名称:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buyNameTextBox
            // 
            this.buyNameTextBox.Dock = DockStyle.Fill;
            this.buyNameTextBox.Location = new System.Drawing.Point(500, 33);
            this.buyNameTextBox.MaxLength = 60;
            this.buyNameTextBox.Name = "buyNameTextBox";
            this.buyNameTextBox.Size = new System.Drawing.Size(191, 23);
            this.buyNameTextBox.TabIndex = 22;
            // 
            // sellNameTextBox
            // 
            this.sellNameTextBox.Dock = DockStyle.Fill;
            this.sellNameTextBox.Location = new System.Drawing.Point(500, 63);
            this.sellNameTextBox.MaxLength = 60;
            this.sellNameTextBox.Name = "sellNameTextBox";
            this.sellNameTextBox.Size = new System.Drawing.Size(191, 23);
            this.sellNameTextBox.TabIndex = 23;
            // 
            // timeStart
            // 
            this.timeStart.CustomFormat = "yyyy-MM-dd";
            this.timeStart.Dock = DockStyle.Fill;
            this.timeStart.Format = DateTimePickerFormat.Custom;
            this.timeStart.Location = new System.Drawing.Point(103, 93);
            this.timeStart.Name = "timeStart";
            this.timeStart.Size = new System.Drawing.Size(191, 23);
            this.timeStart.TabIndex = 24;
            this.timeStart.Value = null;
            this.timeStart.ValueChanged += new EventHandler(this.timeStart_ValueChanged);
            // 
            // timeEnd
            // 
            this.timeEnd.CustomFormat = "yyyy-MM-dd";
            this.timeEnd.Dock = DockStyle.Fill;
            this.timeEnd.Format = DateTimePickerFormat.Custom;
            this.timeEnd.Location = new System.Drawing.Point(500, 93);
            this.timeEnd.Name = "timeEnd";
            this.timeEnd.Size = new System.Drawing.Size(191, 23);
            this.timeEnd.TabIndex = 25;
            this.timeEnd.Value = null;
            this.timeEnd.ValueChanged += new EventHandler(this.timeEnd_ValueChanged);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 4;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tableLayoutPanel4.Controls.Add(this.queryButton, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.clearButton, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnExport, 3, 0);
            this.tableLayoutPanel4.Dock = DockStyle.Top;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 143);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(800, 30);
            this.tableLayoutPanel4.TabIndex = 7;
            // 
            // queryButton
            // 
            this.queryButton.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.queryButton.Location = new System.Drawing.Point(563, 3);
            this.queryButton.Name = "queryButton";
            this.queryButton.Size = new System.Drawing.Size(74, 24);
            this.queryButton.TabIndex = 0;
            this.queryButton.Text = "查询";
            this.queryButton.UseVisualStyleBackColor = true;
            this.queryButton.Click += new System.EventHandler(this.queryButton_Click);
            // 
            // clearButton
            // 
            this.clearButton.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.clearButton.Location = new System.Drawing.Point(643, 3);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(74, 24);
            this.clearButton.TabIndex = 1;
            this.clearButton.Text = "重置";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.btnExport.Location = new System.Drawing.Point(723, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(74, 24);
            this.btnExport.TabIndex = 2;
            this.btnExport.Text = "导出";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            // 
            // turnPageControl
            // 
            this.turnPageControl.Dock = DockStyle.Bottom;
            this.turnPageControl.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.turnPageControl.GripStyle = ToolStripGripStyle.Hidden;
            this.turnPageControl.Location = new System.Drawing.Point(0, 575);
            this.turnPageControl.Margin = new Padding(2, 4, 2, 4);
            this.turnPageControl.Name = "turnPageControl";
            this.turnPageControl.Size = new System.Drawing.Size(800, 25);
            this.turnPageControl.TabIndex = 45;
            this.turnPageControl.TotalSize = 0;
            // 
            // dgvLog
            // 
            this.dgvLog.AllowUserToAddRows = false;
            this.dgvLog.AllowUserToDeleteRows = false;
            this.dgvLog.AllowUserToResizeRows = false;
            this.dgvLog.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvLog.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLog.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column23,
            this.Column6,
            this.Column7,
            this.Column24,
            this.Column8,
            this.Column9,
            this.Column10,
            this.Column11,
            this.Column12,
            this.Column13,
            this.Column25,
            this.Column14,
            this.Column15,
            this.Column26,
            this.Column16,
            this.Column17,
            this.Column18,
            this.Column19,
            this.Column20,
            this.Column21,
            this.Column22,
            this.Column27});
            this.dgvLog.Dock = DockStyle.Fill;
            this.dgvLog.Location = new System.Drawing.Point(0, 198);
            this.dgvLog.Name = "dgvLog";
            this.dgvLog.ReadOnly = true;
            this.dgvLog.RowHeadersVisible = false;
            this.dgvLog.RowTemplate.Height = 23;
            this.dgvLog.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvLog.Size = new System.Drawing.Size(800, 377);
            this.dgvLog.TabIndex = 46;
            this.dgvLog.SortCompare += new DataGridViewSortCompareEventHandler(this.dgvLog_SortCompare);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "合约编码";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "价格";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "数量";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "买方编码";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "买方名称";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column23
            // 
            this.Column23.HeaderText = "是否开仓";
            this.Column23.Name = "Column23";
            this.Column23.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "买方定金量";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "买方仓单量";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column24
            // 
            this.Column24.HeaderText = "指定仓顺序号";
            this.Column24.Name = "Column24";
            this.Column24.ReadOnly = true;
            this.Column24.Width = 150;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "买方定金率";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "是否比率";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Visible = false;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "买方手续费";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "是否比率";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.Visible = false;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "卖方编码";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            // 
            // Column13
            // 
            this.Column13.HeaderText = "卖方名称";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            // 
            // Column25
            // 
            this.Column25.HeaderText = "是否开仓";
            this.Column25.Name = "Column25";
            this.Column25.ReadOnly = true;
            // 
            // Column14
            // 
            this.Column14.HeaderText = "卖方定金量";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            // 
            // Column15
            // 
            this.Column15.HeaderText = "卖方仓单量";
            this.Column15.Name = "Column15";
            this.Column15.ReadOnly = true;
            // 
            // Column26
            // 
            this.Column26.HeaderText = "指定仓顺序号";
            this.Column26.Name = "Column26";
            this.Column26.ReadOnly = true;
            this.Column26.Width = 150;
            // 
            // Column16
            // 
            this.Column16.HeaderText = "卖方定金率";
            this.Column16.Name = "Column16";
            this.Column16.ReadOnly = true;
            // 
            // Column17
            // 
            this.Column17.HeaderText = "是否比率";
            this.Column17.Name = "Column17";
            this.Column17.ReadOnly = true;
            this.Column17.Visible = false;
            // 
            // Column18
            // 
            this.Column18.HeaderText = "卖方手续费";
            this.Column18.Name = "Column18";
            this.Column18.ReadOnly = true;
            // 
            // Column19
            // 
            this.Column19.HeaderText = "是否比率";
            this.Column19.Name = "Column19";
            this.Column19.ReadOnly = true;
            this.Column19.Visible = false;
            // 
            // Column20
            // 
            this.Column20.HeaderText = "备注";
            this.Column20.Name = "Column20";
            this.Column20.ReadOnly = true;
            // 
            // Column21
            // 
            this.Column21.HeaderText = "操作员";
            this.Column21.Name = "Column21";
            this.Column21.ReadOnly = true;
            // 
            // Column22
            // 
            this.Column22.HeaderText = "操作时间";
            this.Column22.Name = "Column22";
            this.Column22.ReadOnly = true;
            // 
            // Column27
            // 
            this.Column27.HeaderText = "操作结果";
            this.Column27.Name = "Column27";
            this.Column27.ReadOnly = true;
            // 
            // AgreeExchangeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dgvLog);
            this.Controls.Add(this.turnPageControl);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.tableLayoutPanel4);
            this.Controls.Add(this.gb1);
            this.Margin = new Padding(0);
            this.Name = "AgreeExchangeControl";
            this.Size = new System.Drawing.Size(800, 600);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.gb1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvLog)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

        private FuzzySearchTextBox contractIdTextBox;
        private FuzzySearchTextBox buyIdTextBox;
        private FuzzySearchTextBox sellIdTextBox;
        /// <summary>
        /// After the designer's initial zero, its TotalSize, Start and Limit are set from query
        /// replies. TotalSize also decides whether export may run and sets how many records it
        /// requests.
        /// </summary>
        private TurnPageControl turnPageControl;
        private TextBox buyNameTextBox;
        private TextBox sellNameTextBox;
        /// <summary>
        /// Its column order is the index contract shared by LogPackage, ExportInfoPackage and
        /// dgvLog_SortCompare.
        /// </summary>
        private DataGridView dgvLog;
        /// <summary>
        /// Holds a nullable value, which queryButton_Click normalizes and copies into StartTime.
        /// </summary>
        private DateTimePicker timeStart;
        private DateTimePicker timeEnd;

        /// <summary>
        /// Holds the filters and the page window sent with each request. Paging and export change
        /// only Start and Limit.
        /// </summary>
        public class QueryCondition
        {
            /// <summary>
            /// 合约
            /// </summary>
            public string ContractId { get; set; }
            /// <summary>
            /// 买方
            /// </summary>
            public string BuyId { get; set; }
            /// <summary>
            /// Filled from buyNameTextBox, which the buy id box overwrites with the looked-up
            /// member name.
            /// </summary>
            public string BuyName { get; set; }
            /// <summary>
            /// 卖方
            /// </summary>
            public string SellId { get; set; }
            /// <summary>
            /// Filled from sellNameTextBox, which is refreshed whenever the sell id changes.
            /// </summary>
            public string SellName { get; set; }
            /// <summary>
            /// 起始时间
            /// </summary>
            public DateTime? StartTime { get; set; }
            /// <summary>
            /// 结束时间
            /// </summary>
            public DateTime? EndTime { get; set; }

            /// <summary>
            /// 起始
            /// </summary>
            public int Start { get; set; }
            /// <summary>
            /// 记录数
            /// </summary>
            public int Limit { get; set; }
        }

        private Button queryButton;
        private Button clearButton;
        private ToolStrip toolStrip1;
        /// <summary>
        /// Field numbers do not follow grid positions: Column23 to Column27 sit at indexes 5, 8,
        /// 15, 18 and 26, and the cell code uses positions only.
        /// </summary>
        private DataGridViewTextBoxColumn Column23;
        private DataGridViewTextBoxColumn Column24;
        private DataGridViewTextBoxColumn Column25;
        private DataGridViewTextBoxColumn Column26;
        private DataGridViewTextBoxColumn Column27;
        private Button btnExport;
        private ToolStripLabel tslTitle;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        /// <summary>
        /// Column9, Column11, Column17 and Column19 are the hidden 是否比率 columns at grid indexes 10,
        /// 12, 20 and 22.
        /// </summary>
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn Column15;
        private DataGridViewTextBoxColumn Column16;
        private DataGridViewTextBoxColumn Column17;
        private DataGridViewTextBoxColumn Column18;
        private DataGridViewTextBoxColumn Column19;
        private DataGridViewTextBoxColumn Column20;
        private DataGridViewTextBoxColumn Column21;
        private DataGridViewTextBoxColumn Column22;
        private GroupBox gb1;

        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel4;
        private Label label1;
        private Label label2;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label6;
        private Label label7;
    }
}
