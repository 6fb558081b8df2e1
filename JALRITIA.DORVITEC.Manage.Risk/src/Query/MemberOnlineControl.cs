/*
 * Runs a paged query screen that lists operators who are currently online or have gone offline,
 * lets the user kick a selected online operator, and exports the full result set to a spreadsheet.
 * Buttons and the pager fill a QueryCondition and call Query, which sends an online or offline
 * request through the Sender supplied on activation and registers the returned sequence number.
 * Responses come back through handlers attached to the Datas message table, are matched against
 * registered sequences, turned into grid rows or DataTables, and applied to the UI with
 * BeginInvoke. The enabled state of btnExport doubles as the flag that tells a response handler
 * whether the reply belongs to a normal query or to an export.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Risk.Query;
using JALRITIA.Net;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;
using DateTimePicker = JALRITIA.DORVITEC.Controls.DateTimePicker;

namespace JALRITIA.DORVITEC.Manage.Risk.Query
{
    public partial class MemberOnlineControl : DORVITECControl
    {
        /// <summary>
        /// Holds the filters and paging window of the last query, so that paging, exporting and the
        /// post-kick refresh can resend the same request without rereading the form.
        /// </summary>
        public class QueryCondition
        {
            /// <summary>
            /// True sends the online request, false the offline request; Query branches on it.
            /// </summary>
            public bool OnQuery { get; set; }
            public string Account { get; set; }
            public string LoginIp { get; set; }
            public string Type { get; set; }
            /// <summary>
            /// Only the offline request uses StartTime and EndTime; queryButton_Click nulls them
            /// for online queries.
            /// </summary>
            public DateTime? StartTime { get; set; }
            public DateTime? EndTime { get; set; }

            /// <summary>
            /// Start is the row offset and Limit the page size passed to the server;
            /// btnExport_Click sets Limit to the total row count to fetch everything in one reply.
            /// </summary>
            public int Start { get; set; }
            public int Limit { get; set; }
        }

        /// <summary>
        /// Builds the designer controls first, since the combo, the pager and the grid must exist
        /// before they are filled and wired.
        /// </summary>
        public MemberOnlineControl()
        {
            InitializeComponent();
            queryCondition = new QueryCondition();

            // BindLoginWay fills the combo with the login ways, and a blank entry is then placed
            // at index 0 and selected; queryButton_Click reads index 0 as "no login-type filter"
            // and sends a null type.
            DataUtil.BindLoginWay(cbbLoginType);
            cbbLoginType.Items.Insert(0, new ComboBoxData() { DataName = string.Empty, DataValue = string.Empty });
            cbbLoginType.SelectedIndex = 0;
            // Grid selection events are ignored until the first result set has been loaded.
            dgvSelect = false;
            turnPageControl.Paged += TurnPageControl_Paged;
        }

        #region 属性
        private QueryCondition queryCondition;
        /// <summary>
        /// Set in OnActive; every request in this control is sent through it and returns a sequence
        /// number, with 0 meaning the send failed.
        /// </summary>
        private Sender sender;
        /// <summary>
        /// Message table keyed by message id; the response handlers are attached to it in OnActive
        /// and detached in OnInactive.
        /// </summary>
        private Datas datas;
        #endregion

        #region 分页事件
        /// <summary>
        /// Raised by the pager with the new offset in Data1 and page size in Data2; it reruns the
        /// last query with the stored filters, so a page turn never picks up edits made to the form
        /// since the last query.
        /// </summary>
        private void TurnPageControl_Paged(object sender, DataEventArgs<int, int, TurnPageType> e)
        {
            if (queryCondition == null)
            {
                return;
            }
            queryCondition.Start = e.Data1;
            queryCondition.Limit = e.Data2;
            this.dgvInfo.Rows.Clear();
            this.Query();
        }

        #endregion

        #region 重写Layout父类方法

        /// <summary>
        /// Attaches the three response handlers each time the control becomes active; OnInactive
        /// removes the same three, so the two must stay paired or handlers would be attached more
        /// than once.
        /// </summary>
        protected override void OnActive(object sender, object messageSender, object datas)
        {
            this.sender = messageSender as Sender;
            this.datas = datas as Datas;
            this.datas["699"] += QueryOnResponse;
            this.datas["700"] += QueryOffResponse;
            this.datas["710"] += OnLineOperatorOutRequest;
            base.OnActive(sender, messageSender, datas);
        }

        /// <summary>
        /// Detaches exactly the handlers OnActive attached, so replies that arrive while the
        /// control is inactive are not handled here.
        /// </summary>
        protected override void OnInactive(object sender)
        {
            this.datas["699"] -= QueryOnResponse;
            this.datas["700"] -= QueryOffResponse;
            this.datas["710"] -= OnLineOperatorOutRequest;
            base.OnInactive(sender);
        }

        #endregion

        #region 在直线处理
        /// <summary>
        /// 在直线操作员查询响应消息
        /// </summary>
        private object[] OnlinePackage(DataEventArgs<object, long, int> e)
        {
            // Converts an online-query reply into the object array {Start, Limit, TotalSize,
            // rows}; it returns null when the payload is missing or is not an online PageResult,
            // and rows stays null when the page is empty.
            if (e.Data1 == null) return null;

            var pageResult = e.Data1 as PageResult<OnlineQueryResponse.OnlineInfo>;
            if (pageResult == null) return null;

            DataGridViewRow[] rows = null;
            if (pageResult.Results != null && pageResult.Results.Count > 0)
            {
                rows = new DataGridViewRow[pageResult.Results.Count];
                var i = 0;
                foreach (var onlineInfo in pageResult.Results)
                {
                    var row = new DataGridViewRow();
                    // CreateCells sizes the row to the grid's eleven columns, so the cell indexes
                    // below follow the column order set in the designer.
                    row.CreateCells(dgvInfo);
                    rows[i++] = row;
                    row.Cells[0].Value = onlineInfo.ID;
                    row.Cells[1].Value = onlineInfo.LoginName;
                    row.Cells[2].Value = onlineInfo.Name;
                    // Offline time and offline reason have no meaning for online rows and are left
                    // empty; those columns are hidden in online mode.
                    row.Cells[3].Value = null;
                    row.Cells[4].Value = null;
                    row.Cells[5].Value = onlineInfo.Ip;
                    row.Cells[6].Value = string.IsNullOrEmpty(onlineInfo.Type) ? string.Empty : DataUtil.GetLoginWayStr(onlineInfo.Type);
                    // The cell shows the readable login-way text, while its Tag keeps the raw type
                    // code.
                    row.Cells[6].Tag = onlineInfo.Type;
                    row.Cells[7].Value = onlineInfo.LoginTime.ToString("yyyy-MM-dd HH:mm:ss");
                    row.Cells[8].Value = onlineInfo.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
                    row.Cells[9].Value = onlineInfo.ClientVersion;
                    row.Cells[10].Value = onlineInfo.ProtocolVersion;
                }
            }
            return new object[] { pageResult.Start, pageResult.Limit, pageResult.TotalSize, rows };
        }
        /// <summary>
        /// 在直线操作员查询响应处理
        /// </summary>
        private void OnLineOperatorQueryResponsed(DataEventArgs<object, long, int> ee)
        {
            // Data3 carries the result code, where 0 means success, and any other value is turned
            // into text by Resources.GetResultCode for the error box.
            if (ee.Data3 == 0)
            {
                var data = OnlinePackage(ee);
                // Packaging runs in the calling handler, and only the grid update is queued to the
                // control's thread through BeginInvoke.
                dgvInfo.BeginInvoke(new EventHandler((ss, ea) =>
                {
                    // Re-enables the button that OnLineQuery disabled when the request was sent.
                    queryButton.Enabled = true;
                    dgvInfo.Rows.Clear();
                    if (data == null)
                    {
                        return;
                    }
                    if (data[3] != null)
                    {
                        // dgvSelect is held false while rows are added and the selection is
                        // cleared, so dgvInfo_SelectionChanged ignores those automatic events and
                        // does not overwrite the account box.
                        dgvSelect = false;
                        dgvInfo.Rows.AddRange(data[3] as DataGridViewRow[]);
                        if (dgvInfo.Rows.Count > 0)
                        {
                            // Tag "1" marks the grid as holding online rows;
                            // dgvInfo_SelectionChanged reads it to set the radio buttons.
                            dgvInfo.Tag = "1";
                            this.dgvInfo.ClearSelection();
                        }
                        dgvSelect = true;
                    }
                    // The pager is updated from the values echoed in the reply, not from the
                    // values that were sent, and it is skipped when the payload was null.
                    this.turnPageControl.Start = (int)data[0];
                    this.turnPageControl.Limit = (int)data[1];
                    this.turnPageControl.TotalSize = (int)data[2];
                }));
            }
            else
            {
                BeginInvoke(new EventHandler((st, et) =>
                {
                    queryButton.Enabled = true;
                    MessageBox.Show(this, "错误:" + Resources.GetResultCode(ee.Data3), "错误", new[] { "确定" });
                }));

            }
        }

        /// <summary>
        /// 在直线操作员导出响应处理
        /// </summary>
        private DataTable[] ExportOnInfoPackage(List<string> headers, DataEventArgs<object, long, int> e, int limit)
        {
            // Splits the reply into DataTables of at most limit rows each, with one column per
            // header; it returns null for an empty header list, a missing or wrong payload, or a
            // non-positive total.
            if (e.Data1 == null || headers.Count <= 0) return null;

            var results = e.Data1 as PageResult<OnlineQueryResponse.OnlineInfo>;
            if (results == null || results.TotalSize <= 0) return null;
            // The table count is TotalSize divided by limit, rounded up, so limit must be
            // positive; for example, a total of 45 with limit 20 gives 3 tables of 20, 20 and 5
            // rows. The caller passes the pager total as limit, so a total of 45 with limit 45
            // gives a single table.
            var dt = new DataTable[results.TotalSize % limit == 0 ? results.TotalSize / limit : results.TotalSize / limit + 1];
            if (results.Results != null)
            {
                for (var i = 0; i < dt.Length; i++)
                {
                    var table = new DataTable();
                    foreach (var s in headers)
                    {
                        // Columns are added unnamed, one per header, and filled by position; the
                        // rows below write indexes 0 to 10, so at least eleven headers are needed,
                        // matching the grid's eleven columns.
                        table.Columns.Add();
                    }

                    for (var j = 0; j < limit; j++)
                    {
                        // Stops a table early when the reply holds fewer results than TotalSize
                        // implies, so the last table may be short or empty.
                        if (j + i * limit >= results.Results.Count)
                        {
                            break;
                        }
                        var info = results.Results[j + i * limit];
                        // A null entry ends the current table; later entries in that slice are
                        // skipped.
                        if (info == null)
                        {
                            break;
                        }
                        var row = table.NewRow();
                        row[0] = info.ID;
                        row[1] = info.LoginName;
                        row[2] = info.Name;
                        row[3] = null;
                        row[4] = null;
                        row[5] = info.Ip;
                        row[6] = string.IsNullOrEmpty(info.Type) ? string.Empty : DataUtil.GetLoginWayStr(info.Type);
                        row[7] = info.LoginTime.ToString("yyyy-MM-dd HH:mm:ss");
                        row[8] = info.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
                        row[9] = info.ClientVersion;
                        row[10] = info.ProtocolVersion;
                        table.Rows.Add(row);
                    }
                    dt[i] = table;
                }
            }

            return dt;
        }
        /// <summary>
        /// 在直线操作员导出响应处理
        /// </summary>
        private void OnExportResponsed(DataEventArgs<object, long, int> e)
        {
            // Builds export headers from every grid column, hidden ones included, so the ID column
            // and the offline-only columns appear in the file as well.
            if (e.Data3 == 0)
            {
                var heads = new List<string>();
                for (var i = 0; i < dgvInfo.ColumnCount; i++)
                {
                    heads.Add(dgvInfo.Columns[i].HeaderText);
                }
                // The pager total is used as the chunk size, matching the Limit that
                // btnExport_Click put in the request.
                var dts = ExportOnInfoPackage(heads, e, turnPageControl.TotalSize);
                BeginInvoke(new EventHandler((s, t) =>
                {
                    // Re-enables both buttons on every outcome; btnExport being disabled is what
                    // routed this reply here, so re-enabling it returns later replies to the
                    // normal query path.
                    queryButton.Enabled = true;
                    btnExport.Enabled = true;
                    if (dts != null && dts.Length > 0 && heads.Count > 0)
                    {
                        // ExportExcel.Export reports failure through its return value, which is
                        // shown as an error box.
                        if (!ExportExcel.Export("在线操作员信息", heads, dts))
                        {
                            MessageBox.Show(this, "导出失败", "错误", new[] { "确定" });
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "没有有效数据", "提示", new[] { "确定" });
                    }
                }));
            }
            else
            {
                BeginInvoke(new EventHandler((st, et) =>
                {
                    queryButton.Enabled = true;
                    btnExport.Enabled = true;
                    MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", new[] { "确定" });
                }));
            }
        }
        /// <summary>
        ///在直线操作员查询响应消息
        /// </summary>
        private void QueryOnResponse(object sender, EventArgs ea)
        {
            // Handles every reply on the online message id; a reply is acted on only when
            // RemoveSequence returns true for its sequence number in Data2, which is the number
            // AddSequence registered after a successful send.
            var ee = ea as DataEventArgs<object, long, int>;

            if (RemoveSequence(ee.Data2))
            {
                // btnExport is disabled only while an export request is pending, so its state
                // decides whether the reply fills the grid or is written to a file.
                if (btnExport.Enabled)
                {
                    OnLineOperatorQueryResponsed(ee);
                }
                else
                {
                    OnExportResponsed(ee);
                }
            }
        }
        /// <summary>
        /// 在直线操作员查询请求消息
        /// </summary>
        private void OnLineQuery(string account, string loginType, string ip, int start, int limit)
        {
            // Builds the online-query message and sends it; a sequence number of 0 means the send
            // failed.
            var message = OperatorRequest.OnlineMemberQuery(account, loginType, ip, start, limit);

            var seq = sender.Send(message);
            if (seq != 0)
            {
                // Registering the sequence lets QueryOnResponse recognise the reply, and the query
                // button stays disabled until a reply handler re-enables it.
                AddSequence(seq);
                queryButton.Enabled = false;
            }
            else
            {
                MessageBox.Show(this, "发送查询在线操作员信息消息失败!", "提示", new[] { "确定" });
            }
        }

        #endregion

        #region 离线处理
        /// <summary>
        /// 离线操作员查询响应消息
        /// </summary>
        private object[] OfflinePackage(DataEventArgs<object, long, int> e)
        {
            // Same packaging as OnlinePackage, but for offline results, which also fill the
            // offline time and offline reason columns.
            if (e.Data1 == null) return null;

            var pageResult = e.Data1 as PageResult<OfflineQueryResponse.OfflineInfo>;
            if (pageResult == null) return null;

            DataGridViewRow[] rows = null;
            if (pageResult.Results != null && pageResult.Results.Count > 0)
            {
                rows = new DataGridViewRow[pageResult.Results.Count];
                var i = 0;
                foreach (var onlineInfo in pageResult.Results)
                {
                    var row = new DataGridViewRow();
                    row.CreateCells(dgvInfo);
                    rows[i++] = row;
                    // The ID is stored as a string here, unlike in online rows; outButton_Click
                    // unboxes this cell, and that button is disabled in offline mode.
                    row.Cells[0].Value = onlineInfo.ID.ToString();
                    row.Cells[1].Value = onlineInfo.LoginName;
                    row.Cells[2].Value = onlineInfo.Name;
                    row.Cells[3].Value = onlineInfo.OffTime.ToString("yyyy-MM-dd HH:mm:ss");
                    // The Tag keeps the raw offline-reason code, while the Value shows its
                    // readable text from DataUtil.
                    row.Cells[4].Tag = onlineInfo.OffReason;
                    row.Cells[4].Value = string.IsNullOrEmpty(onlineInfo.OffReason) ? string.Empty : DataUtil.GetOperatorOffReasonStr(onlineInfo.OffReason);
                    row.Cells[5].Value = onlineInfo.Ip;
                    row.Cells[6].Value = string.IsNullOrEmpty(onlineInfo.Type) ? string.Empty : DataUtil.GetLoginWayStr(onlineInfo.Type);
                    row.Cells[6].Tag = onlineInfo.Type;
                    row.Cells[7].Value = onlineInfo.LoginTime.ToString("yyyy-MM-dd HH:mm:ss");
                    row.Cells[8].Value = onlineInfo.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
                    row.Cells[9].Value = onlineInfo.ClientVersion;
                    row.Cells[10].Value = onlineInfo.ProtocolVersion;
                }
            }
            return new object[] { pageResult.Start, pageResult.Limit, pageResult.TotalSize, rows };
        }

        /// <summary>
        /// 离线操作员查询响应处理
        /// </summary>
        private void OffLineOperatorQueryResponsed(DataEventArgs<object, long, int> ee)
        {
            // Mirrors the online handler, except that the grid Tag is set to "0" so a selected row
            // switches the form to offline mode.
            if (ee.Data3 == 0)
            {
                var data = OfflinePackage(ee);
                dgvInfo.BeginInvoke(new EventHandler((ss, ea) =>
                {
                    queryButton.Enabled = true;
                    dgvInfo.Rows.Clear();
                    if (data == null)
                    {
                        return;
                    }
                    if (data[3] != null)
                    {
                        dgvSelect = false;
                        dgvInfo.Rows.AddRange(data[3] as DataGridViewRow[]);
                        if (dgvInfo.Rows.Count > 0)
                        {
                            // Tag "0" marks the grid as holding offline rows.
                            dgvInfo.Tag = "0";
                            this.dgvInfo.ClearSelection();
                        }
                        dgvSelect = true;
                    }
                    this.turnPageControl.Start = (int)data[0];
                    this.turnPageControl.Limit = (int)data[1];
                    this.turnPageControl.TotalSize = (int)data[2];
                }));
            }
            else
            {
                BeginInvoke(new EventHandler((st, et) =>
                {
                    queryButton.Enabled = true;
                    MessageBox.Show(this, "错误:" + Resources.GetResultCode(ee.Data3), "错误", new[] { "确定" });
                }));

            }
        }

        /// <summary>
        /// 离线操作员导出响应处理
        /// </summary>
        private DataTable[] ExportOffInfoPackage(List<string> headers, DataEventArgs<object, long, int> e, int limit)
        {
            // Offline counterpart of ExportOnInfoPackage, using the same chunking rule, so limit
            // must be positive here as well.
            if (e.Data1 == null || headers.Count <= 0) return null;

            var results = e.Data1 as PageResult<OfflineQueryResponse.OfflineInfo>;
            if (results == null || results.TotalSize <= 0) return null;
            // For example, a total of 10 with limit 4 gives 3 tables holding 4, 4 and 2 rows.
            var dt = new DataTable[results.TotalSize % limit == 0 ? results.TotalSize / limit : results.TotalSize / limit + 1];

            if (results.Results != null)
            {
                for (var i = 0; i < dt.Length; i++)
                {
                    var table = new DataTable();
                    foreach (var s in headers)
                    {
                        table.Columns.Add();
                    }

                    for (var j = 0; j < limit; j++)
                    {
                        if (j + i * limit >= results.Results.Count)
                        {
                            break;
                        }
                        var info = results.Results[j + i * limit];
                        if (info == null)
                        {
                            break;
                        }
                        var row = table.NewRow();
                        row[0] = info.ID.ToString();
                        row[1] = info.LoginName;
                        row[2] = info.Name;
                        row[3] = info.OffTime.ToString("yyyy-MM-dd HH:mm:ss");
                        row[4] = string.IsNullOrEmpty(info.OffReason) ? string.Empty : DataUtil.GetOperatorOffReasonStr(info.OffReason);
                        row[5] = info.Ip;
                        row[6] = string.IsNullOrEmpty(info.Type) ? string.Empty : DataUtil.GetLoginWayStr(info.Type);
                        row[7] = info.LoginTime.ToString("yyyy-MM-dd HH:mm:ss");
                        row[8] = info.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
                        row[9] = info.ClientVersion;
                        row[10] = info.ProtocolVersion;
                        table.Rows.Add(row);
                    }
                    dt[i] = table;
                }
            }

            return dt;
        }
        /// <summary>
        /// 离线操作员导出响应处理
        /// </summary>
        private void OffExportResponsed(DataEventArgs<object, long, int> e)
        {
            // Offline counterpart of OnExportResponsed; it writes the file under the offline title
            // and restores both buttons on every outcome.
            if (e.Data3 == 0)
            {
                var heads = new List<string>();
                for (var i = 0; i < dgvInfo.ColumnCount; i++)
                {
                    heads.Add(dgvInfo.Columns[i].HeaderText);
                }
                var dts = ExportOffInfoPackage(heads, e, turnPageControl.TotalSize);
                this.BeginInvoke(new EventHandler((s, t) =>
                {
                    queryButton.Enabled = true;
                    btnExport.Enabled = true;
                    if (dts != null && dts.Length > 0 && heads.Count > 0)
                    {
                        if (!ExportExcel.Export("离线操作员信息", heads, dts))
                        {
                            MessageBox.Show(this, "导出失败", "错误", new[] { "确定" });
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "没有有效数据", "提示", new[] { "确定" });
                    }
                }));
            }
            else
            {
                BeginInvoke(new EventHandler((st, et) =>
                {
                    queryButton.Enabled = true;
                    btnExport.Enabled = true;
                    MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", new[] { "确定" });
                }));
            }
        }
        /// <summary>
        /// 离线操作员查询响应消息
        /// </summary>
        private void QueryOffResponse(object sender, EventArgs ea)
        {
            // Handles every reply on the offline message id, filtered by sequence number and
            // routed by btnExport's state in the same way as QueryOnResponse.
            var ee = ea as DataEventArgs<object, long, int>;

            if (RemoveSequence(ee.Data2))
            {
                if (btnExport.Enabled)
                {
                    OffLineOperatorQueryResponsed(ee);
                }
                else
                {
                    OffExportResponsed(ee);
                }
            }
        }
        /// <summary>
        /// 离线操作员查询请求消息
        /// </summary>
        private void OffLineQuery(string account,string loginType,string ip, DateTime? starttime, DateTime? endtime, int start, int limit)
        {
            // Unlike the online request, this one also carries the optional time range, where null
            // means no bound on that side.
            var message = OperatorRequest.OfflineMemberQuery(account, loginType, ip, starttime, endtime, start, limit);

            var seq = sender.Send(message);
            if (seq != 0)
            {
                AddSequence(seq);
                queryButton.Enabled = false;
            }
            else
            {
                MessageBox.Show(this, "发送查询离线操作员信息消息失败!", "提示", new[] { "确定" });
            }
        }
        #endregion

        #region 单选框切换 初始化

        /// <summary>
        /// Applies the mode of the checked radio button when the control loads; online is checked
        /// in the designer, so the date pickers start disabled and the kick button starts enabled.
        /// </summary>
        private void UcQueryMember_Load(object sender, EventArgs e)
        {
            if (onLineRadioBox.Checked)
            {
                timeStart.Enabled = false;
                timeEnd.Enabled = false;
                outButton.Enabled = true;
                tslTitle.Text = "在线会员信息";
                // Column9 and Column10 show offline time and offline reason, so they are visible
                // only in offline mode.
                Column9.Visible = false;
                Column10.Visible = false;
            }
            else
            {
                timeStart.Enabled = true;
                timeEnd.Enabled = true;
                outButton.Enabled = false;
                tslTitle.Text = "离线会员信息";
                Column9.Visible = true;
                Column10.Visible = true;
            }
        }

        /// <summary>
        /// A change of radio button raises CheckedChanged on both buttons; this handler also clears
        /// the grid, so rows from the other mode are never left on screen after a switch.
        /// </summary>
        private void rdoOnline_CheckedChanged(object sender, EventArgs e)
        {
            if (onLineRadioBox.Checked)
            {
                timeStart.Enabled = false;
                timeEnd.Enabled = false;
                outButton.Enabled = true;
                tslTitle.Text = "在线会员信息";
                Column9.Visible = false;
                Column10.Visible = false;
            }
            else
            {
                timeStart.Enabled = true;
                timeEnd.Enabled = true;
                outButton.Enabled = false;
                tslTitle.Text = "离线会员信息";
                Column9.Visible = true;
                Column10.Visible = true;
            }
            dgvInfo.Rows.Clear();
        }
        /// <summary>
        /// Sets the same UI state as rdoOnline_CheckedChanged but from the offline button's side,
        /// and it does not clear the grid.
        /// </summary>
        private void rdoOffline_CheckedChanged(object sender, EventArgs e)
        {
            if (offLineRadioBox.Checked)
            {
                timeStart.Enabled = true;
                timeEnd.Enabled = true;
                outButton.Enabled = false;
                tslTitle.Text = "离线会员信息";
                Column9.Visible = true;
                Column10.Visible = true;
            }
            else
            {
                timeStart.Enabled = false;
                timeEnd.Enabled = false;
                outButton.Enabled = true;
                tslTitle.Text = "在线会员信息";
                Column9.Visible = false;
                Column10.Visible = false;
            }
        }

        #endregion

        #region 查询操作
        /// <summary>
        /// Captures the form into queryCondition and starts a new query from the first page.
        /// </summary>
        private void queryButton_Click(object sender, EventArgs e)
        {
            if (queryCondition == null)
                return;
            if (onLineRadioBox.Checked)//在线
            {
                queryCondition.OnQuery = true;
                // Online queries ignore the date pickers, so any earlier range is dropped from the
                // condition.
                queryCondition.StartTime = queryCondition.EndTime = null;
            }
            else//离线
            {
                if (timeStart.Value != null)
                {
                    // Writing the pickers back widens the range to whole days: a start picked at
                    // any time on a day becomes that day at 00:00:00, and an end becomes that day
                    // at 23:59:59. Each write raises the picker's ValueChanged handler.
                    timeStart.Value = timeStart.Value.Value.Date;
                }
                if (timeEnd.Value != null)
                {
                    timeEnd.Value = timeEnd.Value.Value.Date.AddDays(1).AddSeconds(-1);
                }
                // Rejects a start later than the end without changing queryCondition; either bound
                // may be null, and then no comparison is made.
                if (timeStart.Value != null && timeEnd.Value != null && DateTime.Compare(timeStart.Value.Value, timeEnd.Value.Value) > 0)
                {
                    MessageBox.Show(this, "请确认时间范围是否合法!", "提示", new[] { "确定" });
                    return;
                }
                queryCondition.StartTime = timeStart.Value;
                queryCondition.EndTime = timeEnd.Value;
                queryCondition.OnQuery = false;
            }

            dgvInfo.Rows.Clear();
            queryCondition.Account = accountTextBox.Text.Trim();
            queryCondition.LoginIp = loginIpTextBox.Text.Trim();
            // Index 0 is the blank entry inserted in the constructor, so selecting it, or having
            // no selection at -1, sends a null type meaning "all login ways".
            queryCondition.Type = cbbLoginType.SelectedIndex <= 0 ? null : (cbbLoginType.SelectedItem as ComboBoxData).DataValue;
            queryCondition.Start = 0;
            // Each new query starts at offset 0 and uses the pager's current page size.
            queryCondition.Limit = turnPageControl.Limit;
            Query();
        }

        /// <summary>
        /// Sends the request that queryCondition describes, without reading the form; paging,
        /// export and the post-kick refresh all depend on that.
        /// </summary>
        private void Query()
        {
            if (queryCondition.OnQuery)
            {
                OnLineQuery(queryCondition.Account, queryCondition.Type, queryCondition.LoginIp, queryCondition.Start, queryCondition.Limit);
            }
            else
            {
                OffLineQuery(queryCondition.Account, queryCondition.Type, queryCondition.LoginIp, queryCondition.StartTime, queryCondition.EndTime, queryCondition.Start, queryCondition.Limit);
            }
        }

        #endregion

        #region 在线操作员踢出

        /// <summary>
        /// Sends a kick request for the single selected row; the grid allows only one selected row
        /// at a time.
        /// </summary>
        private void outButton_Click(object sender, EventArgs e)
        {
            if (dgvInfo.SelectedRows.Count <= 0)
            {
                MessageBox.Show(this, "请选择要踢出的在线会员信息!", "提示", new[] { "确定" });
                return;
            }
            // The cast unboxes Cells[0], so the cell must hold a boxed long; online rows fill it
            // from the operator ID, and offline rows store a string there.
            var message = OperatorRequest.OnlineMemberOut(new[]
            {
                (long) dgvInfo.SelectedRows[0].Cells[0].Value
            });

            var seq = this.sender.Send(message);
            if (seq != 0)
            {
                // The sequence is registered so that OnLineOperatorOutRequest can match the reply;
                // no button is disabled while the request is pending.
                AddSequence(seq);
            }
            else
            {
                MessageBox.Show(this, "发送踢出在线操作员信息消息失败!", "提示", new[] { "确定" });
            }
        }

        /// <summary>
        /// Handles replies on the kick message id, acting only on a sequence this control
        /// registered, and removes the sequence before acting on it.
        /// </summary>
        private void OnLineOperatorOutRequest(object sender, EventArgs e)
        {
            var ee = e as DataEventArgs<object, long, int>;
            if (ContainsSequence(ee.Data2))
            {
                RemoveSequence(ee.Data2);
                if (ee.Data3 == 0)
                {
                    dgvInfo.BeginInvoke(new EventHandler((ss, ea) =>
                    {
                        dgvInfo.Rows.Clear();
                        // After a successful kick the first page is queried again in online mode,
                        // reusing the last account, IP and type filters, so the kicked operator
                        // drops out of the list.
                        queryCondition.Start = 0;
                        queryCondition.Limit = turnPageControl.Limit;
                        queryCondition.OnQuery = true;
                        Query();
                        MessageBox.Show(this, "踢出成功!", "提示", new[] { "确定" });
                    }));
                }
                else
                {
                    BeginInvoke(new EventHandler((st, et) =>
                    {
                        MessageBox.Show(this, "错误:" + Resources.GetResultCode(ee.Data3), "错误", new[] { "确定" });
                    }));
                }
            }
        }

        #endregion

        #region dgv选择行切换radio
        /// <summary>
        /// Set false while result rows are loaded so programmatic selection changes are ignored; it
        /// also stays false until the first result set arrives.
        /// </summary>
        private bool dgvSelect;
        /// <summary>
        /// When the user selects a row, the row's account is copied into the filter box and the
        /// radio buttons are set to match the mode recorded in the grid Tag.
        /// </summary>
        private void dgvInfo_SelectionChanged(object sender, EventArgs e)
        {
            if (!dgvSelect)
            {
                return;
            }
            if (dgvInfo.SelectedRows.Count == 1)
            {
                accountTextBox.Text = dgvInfo.SelectedRows[0].Cells[1].Value as string;
                if ("1".Equals(dgvInfo.Tag as string))
                {
                    // Changing Checked raises the radio handlers, and rdoOnline_CheckedChanged
                    // clears the grid whenever the online button's state actually changes.
                    onLineRadioBox.Checked = true;
                    offLineRadioBox.Checked = false;
                }
                else if ("0".Equals(dgvInfo.Tag as string))
                {
                    onLineRadioBox.Checked = false;
                    offLineRadioBox.Checked = true;
                }
            }
        }

        #endregion

        #region 重置按钮
        /// <summary>
        /// Clears the filter inputs and the grid's mode Tag; the rows, the pager and queryCondition
        /// keep their values, so paging still repeats the last query.
        /// </summary>
        private void clearButton_Click(object sender, EventArgs e)
        {
            accountTextBox.Text = loginIpTextBox.Text = string.Empty;
            cbbLoginType.SelectedIndex = 0;
            // Setting both pickers to null also raises their ValueChanged handlers, which take no
            // action when either value is null.
            timeStart.Value = timeEnd.Value = null;
            dgvInfo.Tag = null;
        }

        #endregion

        #region 确保时间范围的合法性

        /// <summary>
        /// When the new start is later than the end, the end is moved to equal the start, so the
        /// two pickers never describe a reversed range while both are set.
        /// </summary>
        private void timeStart_ValueChanged(object sender, EventArgs e)
        {
            if (timeEnd.Value != null && timeStart.Value != null && DateTime.Compare(timeEnd.Value.Value, timeStart.Value.Value) < 0)
            {
                timeEnd.Value = (sender as DateTimePicker).Value;
            }

        }

        /// <summary>
        /// When the new end is earlier than the start, the start is moved down to equal the end,
        /// the mirror of timeStart_ValueChanged.
        /// </summary>
        private void timeEnd_ValueChanged(object sender, EventArgs e)
        {
            if (timeEnd.Value != null && timeStart.Value != null && DateTime.Compare(timeEnd.Value.Value, timeStart.Value.Value) < 0)
            {
                timeStart.Value = (sender as DateTimePicker).Value;
            }
        }
        #endregion

        #region 导出操作
        /// <summary>
        /// Reruns the last query, not the current form, asking for every row at once: Start 0 and
        /// Limit equal to the pager total. Disabling btnExport marks the pending reply as an export
        /// for the response handlers.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // An export needs a previous query with at least one row, and this check also keeps
            // the chunk size used by the export packagers above 0.
            if (turnPageControl.TotalSize <= 0)
            {
                MessageBox.Show("没有导出数据", "提示", new[] { "确定" });
                return;
            }
            if (queryCondition == null)
                return;
            queryCondition.Start = 0;
            queryCondition.Limit = turnPageControl.TotalSize;
            btnExport.Enabled = false;
            Query();
        }
        #endregion
    }
}
