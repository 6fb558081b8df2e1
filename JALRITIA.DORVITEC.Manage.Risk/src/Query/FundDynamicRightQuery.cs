/*
 * Queries member fund rows for one currency from a server and shows member code, name, office and
 * a dynamic-equity amount in a paged grid, with an export of all rows to Excel. The query button,
 * the pager and the export button each fill the shared queryCondition and then call QueryFundInfo,
 * which sends one request and registers its sequence. Replies arrive through the "665" entry
 * subscribed in OnActive. QueryResponsed keeps only registered sequences and passes each to the
 * page handler or the export handler, depending on whether the export button is disabled. OnActive
 * must run before any request, because it supplies the sender and the reply table.
 */
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Risk.Freeze;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;
using Message = JALRITIA.Net.Message;
using DataRow = System.Data.DataRow;


namespace JALRITIA.DORVITEC.Manage.Risk.Query
{
    public class FundDynamicRightQuery : DORVITECControl
    {
        /// <summary>
        /// Shared filter and paging window. The query button sets every field, the pager moves only
        /// Start and Limit, and export resets Start and Limit while keeping the filters of the last
        /// query.
        /// </summary>
        QueryCondition queryCondition;
        /// <summary>
        /// Assigned only in OnActive from the messageSender argument; QueryFundInfo sends through
        /// it.
        /// </summary>
        Sender sender;
        /// <summary>
        /// Reply table from OnActive, keyed by message code; only the "665" entry is used here.
        /// </summary>
        Datas datas;

        private IContainer components = null;
        private FuzzySearchTextBox memberIdTextBox;
        /// <summary>
        /// Not shown on screen; its text comes from the member-id lookup and is sent as the name
        /// filter.
        /// </summary>
        private TextBox memberNameTextBox;
        private ComboBox currencyCombox;
        private Button queryButton;
        private Button clearButton;
        private Button btnExport;
        /// <summary>
        /// Holds Start, Limit and TotalSize copied from the last page reply; btnExport_Click reads
        /// TotalSize as the export row count.
        /// </summary>
        private TurnPageControl turnPageControl;
        private DataGridView dgvFundInfo;
        /// <summary>
        /// The grid columns, in order, are code, name, office and amount. FundInfoPackage fills
        /// cells by these indexes, and the sort handler treats index 3 as numeric.
        /// </summary>
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column15;

        public FundDynamicRightQuery()
        {
            // Must come first, since the rest of the constructor fills and selects items in
            // currencyCombox and hooks the pager.
            this.InitializeComponent();
            queryCondition = new QueryCondition();
            // Items are expected to be CurrencyInfo, because queryButton_Click casts SelectedItem
            // to that type and reads Id.
            currencyCombox.Items.AddRange(DataInit.Currencies);
            if (currencyCombox.Items.Count > 0)
            {
                this.currencyCombox.SelectedIndex = 0;
                for (int i = 0; i < this.currencyCombox.Items.Count; i++)
                {
                    CurrencyInfo temp = this.currencyCombox.Items[i] as CurrencyInfo;
                    // The first currency is the default, but the active market's own currency is
                    // preferred when it is in the list.
                    if (temp != null && temp.Id.Equals(DataInit.GetExchangeInfo(RuntimeValues.ActiveMarketId).CurId))
                    {
                        this.currencyCombox.SelectedIndex = i;
                        break;
                    }
                }
            }
            //表格翻页
            this.turnPageControl.Paged += new EventHandler<DataEventArgs<int, int, Controls.TurnPageType>>(TurnPageControl_Paged);

        }
        /// <summary>
        /// Paging keeps the filters of the last query and only moves the start and page size
        /// window.
        /// </summary>
        void TurnPageControl_Paged(object sender, DataEventArgs<int, int, Controls.TurnPageType> e)
        {
            if (queryCondition == null)
            {
                return;
            }
            // Data1 is the new zero-based start row and Data2 the page size chosen in the pager.
            queryCondition.Start = e.Data1;
            queryCondition.Limit = e.Data2;
            // Emptying the grid now leaves it blank while the page request is pending; the reply
            // handler clears it again before adding rows.
            if (this.dgvFundInfo.Rows.Count > 0)
            {
                this.dgvFundInfo.Rows.Clear();
            }
            QueryFundInfo();
        }

        protected override void OnActive(object sender, object messageSender, object datas)
        {
            // Both references are replaced on every activation; QueryFundInfo and OnInactive
            // depend on them.
            this.sender = messageSender as Sender;
            this.datas = datas as Datas;
            // This subscription is paired with the unsubscribe in OnInactive. Adding without
            // removing would handle each reply more than once.
            this.datas["665"] += QueryResponsed;
            // The suggestion list is rebuilt from DataInit.MemberIds on each activation, so it
            // reflects the member list at that time.
            memberIdTextBox.AutoCompleteCustomSource.Clear();
            memberIdTextBox.AutoCompleteCustomSource.AddRange(DataInit.MemberIds);
            memberIdTextBox.AutoCompleteMode = AutoCompleteMode.Suggest;
            memberIdTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            // Keeps the hidden name box in step with the typed member code, using the trimmed
            // code.
            memberIdTextBox.TextChanged += (s, e) =>
            {
                memberNameTextBox.Text = DataInit.GetMemberNameById(memberIdTextBox.Text.Trim());
            };
            base.OnActive(sender, messageSender, datas);
        }
        protected override void OnInactive(object sender)
        {
            // Removes the handler added in OnActive, so replies are not handled by this screen
            // while it is inactive.
            datas["665"] -= QueryResponsed;
            base.OnInactive(sender);
        }
        private void queryButton_Click(object sender, EventArgs e)
        {
            if (this.queryCondition == null)
            {
                return;
            }
            // The combo is a drop-down list, so there is no selection only when no currency was
            // loaded.
            if (currencyCombox.SelectedIndex < 0)
            {
                MessageBox.Show(this, "请选择币种!", "提示", new string[] { "确定" });
                return;
            }
            // Filters are read from the controls only here; paging and export reuse whatever this
            // click stored.
            this.queryCondition.Id = memberIdTextBox.Text.Trim();
            // The name box is hidden. Its text is only what the id lookup in OnActive filled in.
            this.queryCondition.Name = memberNameTextBox.Text.Trim();
            this.queryCondition.Type = (currencyCombox.SelectedItem as CurrencyInfo).Id;
            // The frozen-number filter is always cleared by this screen.
            this.queryCondition.FrozenNum = null;
            // A new search always starts from the first row.
            this.queryCondition.Start = 0;
            // The page size comes from the pager's current Limit, which the last reply may have
            // set.
            this.queryCondition.Limit = this.turnPageControl.Limit;
            if (this.dgvFundInfo.Rows.Count > 0)
            {
                this.dgvFundInfo.Rows.Clear();
            }
            QueryFundInfo();
        }
        private void QueryFundInfo()
        {
            // Every field of queryCondition is passed as it stands, so an export request sends
            // Start 0 and Limit equal to the last total.
            Message message = FrozenUnMoneyRequest.MemberFundInfo(queryCondition.Id, queryCondition.Name, queryCondition.Type, queryCondition.FrozenNum, queryCondition.Start, queryCondition.Limit, null);
            // The query button is disabled until a reply for this sequence arrives. Every reply
            // path re-enables it.
            long sequence = sender.Send(message, null, null);
            // A sequence of 0 means the send failed. Nothing is registered, so no reply is awaited
            // and the query button stays enabled.
            if (sequence != 0)
            {
                // RemoveSequence in QueryResponsed matches against this registration, so a reply
                // whose sequence was not added here is dropped.
                this.AddSequence(sequence, null);
                this.queryButton.Enabled = false;
            }
            else
            {
                MessageBox.Show(this, "发送查询会员资金消息失败!", "提示", new string[] { "确定" });
                return;
            }
        }
        private object[] FundInfoPackage(DataEventArgs<object, long, int> e)
        {
            // Returns null when the reply carries no payload or a payload of another type.
            // QueryFundResponsed then only empties the grid and re-enables the button.
            if (e.Data1 == null)
            {
                return null;
            }
            PageResult<Data.Risk.Freeze.MemberFundInfoResponse.MemberFundInfo> data = e.Data1 as PageResult<Data.Risk.Freeze.MemberFundInfoResponse.MemberFundInfo>;
            if (data == null)
            {
                return null;
            }
            DataGridViewRow[] rows = null;
            if (data.Results != null)
            {
                // One row per returned record. The array length equals Results.Count, so the loop
                // fills every slot.
                rows = new DataGridViewRow[data.Results.Count];
                int i = 0;
                foreach (Data.Risk.Freeze.MemberFundInfoResponse.MemberFundInfo info in data.Results)
                {
                    DataGridViewRow row = new DataGridViewRow();
                    // Cells are created from the grid itself so that each row has one cell per
                    // grid column.
                    row.CreateCells(dgvFundInfo);
                    rows[i++] = row;
                    row.Cells[0].Value = info.MemberId;// 会员编码
                    row.Cells[1].Value = info.MemberName;// 会员名称
                    row.Cells[2].Value = info.OfficeName;// 营业部名称
                    // The amount is stored as display text; dgvFundInfo_SortCompare parses that
                    // text back into a number for sorting.
                    row.Cells[3].Value = MoneyTransfer.StorageToAccountDisplay(info.DynamicRight);//动态权益
                }
            }
            // The order Start, Limit, TotalSize, rows is read back by index in QueryFundResponsed.
            // rows is null when the reply has no result list.
            return new object[] { data.Start, data.Limit, data.TotalSize, rows };
        }
        private void QueryFundResponsed(DataEventArgs<object, long, int> ee)
        {
            // Data3 is the result code, where 0 means success; any other value is shown as text
            // through Resources.GetResultCode.
            if (ee.Data3 == 0)
            {
                object[] dataObjs = FundInfoPackage(ee);
                // Rows are built before BeginInvoke, and only the grid and pager updates are
                // posted to the thread that owns the controls.
                this.dgvFundInfo.BeginInvoke(new EventHandler(delegate
                {
                    // Re-enabled first so that every outcome, including an empty payload, ends the
                    // wait started in QueryFundInfo.
                    queryButton.Enabled = true;
                    dgvFundInfo.Rows.Clear();
                    if (dataObjs == null)
                    {
                        return;
                    }
                    if (dataObjs[3] != null)
                    {
                        dgvFundInfo.Rows.AddRange(dataObjs[3] as DataGridViewRow[]);
                        if (dgvFundInfo.Rows.Count > 0)
                        {
                            dgvFundInfo.ClearSelection();
                        }
                    }
                    // The pager is updated even when rows is null, so its totals follow the
                    // server's reply.
                    turnPageControl.Start = (int)dataObjs[0];
                    turnPageControl.Limit = (int)dataObjs[1];
                    turnPageControl.TotalSize = (int)dataObjs[2];
                }));

            }
            else
            {
                // BeginInvoke runs the delegate on the thread that owns the control's handle, so
                // the button and message box are touched there.
                this.BeginInvoke(new EventHandler(delegate
                {
                    queryButton.Enabled = true;
                    MessageBox.Show(this, "错误:" + Resources.GetResultCode(ee.Data3), "错误", new string[] { "确定" });
                }));
            }
        }
        /// <summary>
        /// Splits the export reply into DataTables of at most limit rows each, with one unnamed
        /// column per header.
        /// </summary>
        private DataTable[] ExportInfoPackage(List<string> headers, DataEventArgs<object, long, int> e, int limit)
        {
            // An empty header list means there are no columns to write, so nothing is exported.
            if (e.Data1 == null || headers.Count <= 0)
            {
                return null;
            }
            PageResult<MemberFundInfoResponse.MemberFundInfo> data = e.Data1 as PageResult<MemberFundInfoResponse.MemberFundInfo>;
            // A total of zero or less gives no tables, and ExportResponsed then reports that there
            // is no data.
            if (data == null || data.TotalSize <= 0)
            {
                return null;
            }
            // Number of tables is TotalSize / limit, rounded up. For example, 250 rows with limit
            // 100 give 3 tables of 100, 100 and 50. ExportResponsed passes limit = TotalSize,
            // which normally gives one table. limit must be greater than zero.
            DataTable[] dts = new DataTable[(data.TotalSize % limit) == 0 ? (data.TotalSize / limit) : (data.TotalSize / limit + 1)];
            // When Results is null, the array is still returned, holding only null entries.
            if (data.Results != null)
            {
                for (int y = 0; y < dts.Length; y++)
                {
                    DataTable tempdt = new DataTable();
                    foreach (string s in headers)
                    {
                        // Columns are unnamed and written by index 0 to 3, so headers must hold at
                        // least four entries.
                        tempdt.Columns.Add();
                    }
                    // Table y takes the flat indexes from y*limit to y*limit+limit-1. For example,
                    // with limit 100 the second table reads records 100 to 199.
                    for (int i = 0; i < limit; i++)
                    {
                        // The last table may be short, so stop when the flat index runs past the
                        // returned rows.
                        if (i + y * limit >= data.Results.Count)
                        {
                            break;
                        }
                        Data.Risk.Freeze.MemberFundInfoResponse.MemberFundInfo info = data.Results[i + y * limit];
                        if (info == null)
                        {
                            // A null record ends the current table early; later tables still start
                            // at their own offsets.
                            break;
                        }
                        DataRow drNew = tempdt.NewRow();
                        drNew[0] = info.MemberId;// 会员编码
                        drNew[1] = info.MemberName;// 会员名称
                        drNew[2] = info.OfficeName;// 营业部名称
                        drNew[3] = MoneyTransfer.StorageToAccountDisplay(info.DynamicRight);//动态权益
                        tempdt.Rows.Add(drNew);
                    }
                    dts[y] = tempdt;
                }

            }
            return dts;
        }
        /// <summary>
        /// Handles the export reply. It builds the header list and tables, then, on the control's
        /// thread, re-enables both buttons and either writes the Excel file or shows why not.
        /// </summary>
        private void ExportResponsed(DataEventArgs<object, long, int> e)
        {
            if (e.Data3 == 0)
            {
                List<string> Heads = new List<string>();
                // Headers follow the grid's column order, which matches the four values written
                // into each export row.
                for (int i = 0; i < this.dgvFundInfo.ColumnCount; i++)
                {
                    Heads.Add(this.dgvFundInfo.Columns[i].HeaderText);
                }
                // The grid's current total is used as the table size, so the export normally fits
                // in one table.
                DataTable[] dts = ExportInfoPackage(Heads, e, this.turnPageControl.TotalSize);

                this.BeginInvoke(new EventHandler(delegate
               {
                   // Re-enabling btnExport here ends export mode, so the next matching reply is
                   // treated as a page again.
                   queryButton.Enabled = true;
                   this.btnExport.Enabled = true;
                   if (dts != null && dts.Length > 0 && Heads.Count > 0)
                   {
                       // Export returns false on failure, which is shown as an error; a successful
                       // export shows no message.
                       if (!ExportExcel.Export("会员权益信息", Heads, dts))
                       {
                           MessageBox.Show(this, "导出失败", "错误", new string[] { "确定" });
                           return;
                       }
                   }
                   else
                   {
                       MessageBox.Show(this, "没有有效数据", "提示", new string[] { "确定" });
                   }
               }));
            }
            else
            {
                this.BeginInvoke(new EventHandler(delegate
                {
                    queryButton.Enabled = true;
                    this.btnExport.Enabled = true;
                    MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", new string[] { "确定" });
                }));
            }
        }
        /// <summary>
        /// Both the grid query and the export share reply "665", so one handler receives both and
        /// routes each reply by the state of the export button.
        /// </summary>
        private void QueryResponsed(object sebder, EventArgs e)
        {
            // The args carry the payload in Data1, the request sequence in Data2 and the result
            // code in Data3.
            DataEventArgs<object, long, int> message = e as DataEventArgs<object, long, int>;
            // Only replies whose sequence was registered by QueryFundInfo are handled. Replies
            // addressed to other screens are ignored.
            if (this.RemoveSequence(message.Data2))//请求序列号
            {
                // The export button is disabled only between btnExport_Click and the export reply,
                // so a disabled button marks this reply as the full export result rather than a
                // page.
                if (this.btnExport.Enabled == false)
                {
                    ExportResponsed(message);
                }
                else
                {
                    QueryFundResponsed(message);
                }

            }
        }
        /// <summary>
        /// Reset selects the first currency, unlike the constructor, which prefers the active
        /// market's currency.
        /// </summary>
        private void clearButton_Click(object sender, System.EventArgs e)
        {
            // Only the inputs are reset. queryCondition, the grid and the pager keep the last
            // query until the next search.
            this.memberIdTextBox.Text = this.memberNameTextBox.Text = String.Empty;
            if (currencyCombox.Items.Count > 0)
            {
                currencyCombox.SelectedIndex = 0;
            }
            else
            {
                currencyCombox.SelectedIndex = -1;
            }
        }
        private void btnExport_Click(object sender, EventArgs e)
        {
            // TotalSize comes from the last page reply, so an export is possible only after a
            // query has returned rows.
            if (this.turnPageControl.TotalSize <= 0)
            {
                MessageBox.Show("没有导出数据", "提示", new string[] { "确定" });
                return;
            }
            if (this.queryCondition == null)
            {
                return;
            }
            // Id, Name and Type stay as the last query stored them, so edits made in the inputs
            // since then do not change the export.
            this.queryCondition.Start = 0;
            // The export asks for every row in one page, using the total from the last query. Rows
            // added on the server since then are not requested.
            this.queryCondition.Limit = this.turnPageControl.TotalSize;
            // Must be disabled before sending, because QueryResponsed reads this flag to tell an
            // export reply from a page reply.
            this.btnExport.Enabled = false;

            QueryFundInfo();
        }
        private void dgvFundInfo_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // The grid has four columns, so only index 3, the amount, gets numeric comparison; the
            // other columns use the default text order.
            if (e.Column.Index > 2)
            {
                try
                {
                    // Columns after index 2 hold formatted amounts. They are compared as numbers
                    // after removing thousands separators and percent signs, so "1,234.50" sorts
                    // above "987". If parsing fails, Handled stays false and the grid falls back
                    // to its default comparison.
                    e.SortResult = (Convert.ToDouble(e.CellValue1.ToString().Replace(",", "").Replace("%", "")) - Convert.ToDouble(e.CellValue2.ToString().Replace(",", "").Replace("%", ""))) > 0 ? 1 :
                    ((Convert.ToDouble(e.CellValue1.ToString().Replace(",", "").Replace("%", "")) - Convert.ToDouble(e.CellValue2.ToString().Replace(",", "").Replace("%", ""))) < 0 ? -1 : 0);
                    // Setting Handled tells the grid to use SortResult instead of its own
                    // comparison.
                    e.Handled = true;
                }
                catch { }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a filter group docked at the top with member code and currency (the
        /// name label and box are hidden), a row of query, reset and export buttons, a title strip,
        /// the read-only grid filling the middle and the pager docked at the bottom. The grid
        /// allows single full-row selection, and its SortCompare and the buttons' Click handlers
        /// are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.GroupBox gb1;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
            System.Windows.Forms.Label lbl5;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
            System.Windows.Forms.ToolStrip toolStrip1;
            System.Windows.Forms.ToolStripLabel tslTitle;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.memberIdTextBox = new JALRITIA.DORVITEC.Controls.FuzzySearchTextBox();
            this.memberNameTextBox = new System.Windows.Forms.TextBox();
            this.currencyCombox = new System.Windows.Forms.ComboBox();
            this.queryButton = new System.Windows.Forms.Button();
            this.clearButton = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.turnPageControl = new JALRITIA.DORVITEC.Controls.TurnPageControl();
            this.dgvFundInfo = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gb1 = new System.Windows.Forms.GroupBox();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            lbl5 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            tslTitle = new System.Windows.Forms.ToolStripLabel();
            gb1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFundInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // gb1
            // 
            gb1.Controls.Add(tableLayoutPanel2);
            gb1.Dock = System.Windows.Forms.DockStyle.Top;
            gb1.Location = new System.Drawing.Point(0, 0);
            gb1.Name = "gb1";
            gb1.Size = new System.Drawing.Size(800, 81);
            gb1.TabIndex = 2;
            gb1.TabStop = false;
            gb1.Text = "会员资金信息查询条件填写";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 6;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel2.Controls.Add(lbl5, 0, 1);
            tableLayoutPanel2.Controls.Add(label1, 0, 0);
            tableLayoutPanel2.Controls.Add(this.memberIdTextBox, 1, 0);
            tableLayoutPanel2.Controls.Add(label2, 3, 0);
            tableLayoutPanel2.Controls.Add(this.memberNameTextBox, 4, 0);
            tableLayoutPanel2.Controls.Add(this.currencyCombox, 1, 1);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(3, 19);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel2.Size = new System.Drawing.Size(794, 59);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // lbl5
            // 
            lbl5.AutoSize = true;
            lbl5.Dock = System.Windows.Forms.DockStyle.Fill;
            lbl5.Location = new System.Drawing.Point(3, 30);
            lbl5.Name = "lbl5";
            lbl5.Size = new System.Drawing.Size(94, 30);
            lbl5.TabIndex = 20;
            lbl5.Text = "币种:";
            lbl5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(94, 30);
            label1.TabIndex = 0;
            label1.Text = "会员编码:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // memberIdTextBox
            // 
            this.memberIdTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memberIdTextBox.Location = new System.Drawing.Point(103, 3);
            this.memberIdTextBox.MaxLength = 9;
            this.memberIdTextBox.Name = "memberIdTextBox";
            this.memberIdTextBox.Size = new System.Drawing.Size(191, 23);
            this.memberIdTextBox.TabIndex = 14;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Location = new System.Drawing.Point(400, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(94, 30);
            label2.TabIndex = 18;
            label2.Text = "会员名称:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            label2.Visible = false;
            // 
            // memberNameTextBox
            // 
            this.memberNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memberNameTextBox.Location = new System.Drawing.Point(500, 3);
            this.memberNameTextBox.MaxLength = 60;
            this.memberNameTextBox.Name = "memberNameTextBox";
            this.memberNameTextBox.Size = new System.Drawing.Size(191, 23);
            this.memberNameTextBox.TabIndex = 19;
            this.memberNameTextBox.Visible = false;
            // 
            // currencyCombox
            // 
            this.currencyCombox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.currencyCombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.currencyCombox.FormattingEnabled = true;
            this.currencyCombox.Location = new System.Drawing.Point(103, 33);
            this.currencyCombox.Name = "currencyCombox";
            this.currencyCombox.Size = new System.Drawing.Size(191, 25);
            this.currencyCombox.TabIndex = 21;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 4;
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel4.Controls.Add(this.queryButton, 1, 0);
            tableLayoutPanel4.Controls.Add(this.clearButton, 2, 0);
            tableLayoutPanel4.Controls.Add(this.btnExport, 3, 0);
            tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanel4.Location = new System.Drawing.Point(0, 81);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 1;
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel4.Size = new System.Drawing.Size(800, 30);
            tableLayoutPanel4.TabIndex = 39;
            // 
            // queryButton
            // 
            this.queryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.clearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.Location = new System.Drawing.Point(723, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(74, 24);
            this.btnExport.TabIndex = 2;
            this.btnExport.Text = "导出";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tslTitle});
            toolStrip1.Location = new System.Drawing.Point(0, 111);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(800, 25);
            toolStrip1.TabIndex = 40;
            toolStrip1.Text = "toolStrip1";
            // 
            // tslTitle
            // 
            tslTitle.Name = "tslTitle";
            tslTitle.Size = new System.Drawing.Size(80, 22);
            tslTitle.Text = "会员资金信息";
            // 
            // turnPageControl
            // 
            this.turnPageControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.turnPageControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.turnPageControl.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.turnPageControl.Location = new System.Drawing.Point(0, 575);
            this.turnPageControl.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.turnPageControl.Name = "turnPageControl";
            this.turnPageControl.Size = new System.Drawing.Size(800, 25);
            this.turnPageControl.TabIndex = 51;
            this.turnPageControl.TotalSize = 0;
            // 
            // dgvFundInfo
            // 
            this.dgvFundInfo.AllowUserToAddRows = false;
            this.dgvFundInfo.AllowUserToDeleteRows = false;
            this.dgvFundInfo.AllowUserToOrderColumns = true;
            this.dgvFundInfo.AllowUserToResizeRows = false;
            this.dgvFundInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvFundInfo.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFundInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFundInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFundInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column1,
            this.Column3,
            this.Column15});
            this.dgvFundInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFundInfo.Location = new System.Drawing.Point(0, 136);
            this.dgvFundInfo.MultiSelect = false;
            this.dgvFundInfo.Name = "dgvFundInfo";
            this.dgvFundInfo.ReadOnly = true;
            this.dgvFundInfo.RowHeadersVisible = false;
            this.dgvFundInfo.RowTemplate.Height = 23;
            this.dgvFundInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFundInfo.Size = new System.Drawing.Size(800, 439);
            this.dgvFundInfo.TabIndex = 52;
            this.dgvFundInfo.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dgvFundInfo_SortCompare);
            // 
            // Column2
            // 
            this.Column2.FillWeight = 30F;
            this.Column2.HeaderText = "会员编码";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.FillWeight = 40F;
            this.Column1.HeaderText = "会员名称";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "单位名称";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column15
            // 
            this.Column15.FillWeight = 30F;
            this.Column15.HeaderText = "动态权益";
            this.Column15.Name = "Column15";
            this.Column15.ReadOnly = true;
            // 
            // FundDynamicRightQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvFundInfo);
            this.Controls.Add(this.turnPageControl);
            this.Controls.Add(toolStrip1);
            this.Controls.Add(tableLayoutPanel4);
            this.Controls.Add(gb1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FundDynamicRightQuery";
            this.Size = new System.Drawing.Size(800, 600);
            gb1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFundInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Filters and the paging window sent with each member fund request. Start is a zero-based
        /// row offset and Limit is the row count.
        /// </summary>
        public class QueryCondition
        {

            /// <summary>
            /// 会员编码
            /// </summary>
            public string Id { get; set; }
            /// <summary>
            /// 会员名称
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// 币种
            /// </summary>
            public string Type { get; set; }
            /// <summary>
            /// 冻结编号
            /// </summary>
            public string FrozenNum { get; set; }
            /// <summary>
            /// 开始
            /// </summary>
            public int Start { get; set; }
            /// <summary>
            /// 请求数
            /// </summary>
            public int Limit { get; set; }
        }
    }
}
