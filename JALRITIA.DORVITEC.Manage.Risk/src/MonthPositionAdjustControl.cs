/*
 * Shows a contract's member positions, lets the user edit per-row adjust quantity and price, and
 * sends position-adjust requests, next to a live quotation panel. Requests go out through the
 * Sender received in OnActive. Each send's sequence is stored with AddSequence, and the handlers
 * bound to the datas entries act only on responses that RemoveSequence accepts. They then move UI
 * work to the control's thread with BeginInvoke. Query and export responses arrive through the
 * same handler and are told apart by whether btnExport is disabled. A quotation client fills a
 * dictionary of latest quotes, which drives the contract combo box and the quotation display;
 * clicking a quote copies its price into the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
namespace JALRITIA.DORVITEC.Manage.Risk
{
    public partial class MonthPositionAdjustControl : Controls.DORVITECControl
    {        
        public MonthPositionAdjustControl()
        {
            InitializeComponent();            
            // queryCondition keeps the contract, multiple and page window of the last search, so
            // paging and export can send it again without rereading the text boxes.
            queryCondition = new QueryCondition();
            turnPageControl.Paged += new EventHandler<DataEventArgs<int, int, Controls.TurnPageType>>(turnPageControl_Paged);
            contractId.AutoCompleteCustomSource.Clear();
            // Suggestions for the contract box come from the known contract ids and are loaded
            // once, at construction.
            contractId.AutoCompleteCustomSource.AddRange(Data.DataInit.ContractIds());
            contractId.AutoCompleteMode = AutoCompleteMode.Suggest;
            contractId.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        /// <summary>
        /// Paging keeps the contract and multiple from the last btn1 search and replaces only the
        /// window. For example, Start 20 and Limit 10 ask for the third page of ten.
        /// </summary>
        private void turnPageControl_Paged(object sender, DataEventArgs<int, int, Controls.TurnPageType> e)
        {            
            if (queryCondition == null) return;
            queryCondition.Start = e.Data1;
            queryCondition.Limit = e.Data2;
            Query(queryCondition);
        }

        #region ControlEvents

        /// <summary>
        /// Activation and deactivation must pair: the three datas subscriptions made here are
        /// removed in OnInactive, so a control activated twice without deactivating would get each
        /// response twice.
        /// </summary>
        protected override void OnActive(object sender, object messageSender, object datas)
        {
            base.OnActive(sender, messageSender, datas);
            this.sender = messageSender as Data.Sender;
            this.datas = datas as Data.Datas;
            // The keys are used exactly as given. Key 679 carries query and export responses, 886
            // carries per-row adjust acknowledgements and 887 carries the one-click adjust
            // acknowledgement.
            this.datas["679"] += OnQuery;
            this.datas["886"] += OnPositionAdjuest;
            this.datas["887"] += OnPositionAdjuestAll;  
                      
            QuotationConnect();
            toolTip.Active = true;
        }

        /// <summary>
        /// Closing the quotation client here also nulls it, so the next OnActive opens a new
        /// connection through QuotationConnect.
        /// </summary>
        protected override void OnInactive(object sender)
        {
            base.OnInactive(sender);
            datas["679"] -= OnQuery;
            datas["886"] -= OnPositionAdjuest;            
            datas["887"] -= OnPositionAdjuestAll;
            toolTip.Active = false;
            QuotationClose();
        }

        /// <summary>
        /// QuotationClose checks for null, so calling it after OnInactive has already closed the
        /// client does nothing.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {                        
            QuotationClose();
            base.OnHandleDestroyed(e);            
        }
        #endregion
        #region PositionAdjustAll
        /// <summary>
        /// Acknowledges the one-click adjust sent by button3_Click. A result code of 0 shows
        /// success; any other code is shown through Resources.GetResultCode. The grid is not
        /// re-queried here.
        /// </summary>
        void OnPositionAdjuestAll(object sender, EventArgs ea)
        {            
            DataEventArgs<object, long, int> e = ea as DataEventArgs<object, long, int>;
            // Only responses whose sequence this control registered are handled; other sequences
            // on the same key are ignored.
            if (RemoveSequence(e.Data2))
            {                
                if (e.Data3 == 0)
                {
                    BeginInvoke(new Action<object>(o =>
                                    {
                                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "调整成功!", "信息", MessageBoxIcon.Information, "确定");
                                    }), this);
                }
                else
                {
                    BeginInvoke(new Action<object>(o =>
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, "确定");
                    }), this);
                }
            }
        }
        #region PositionAdjust
        /// <summary>
        /// Acknowledges one adjust request from button1_Click. A row split into two requests gets
        /// two acknowledgements, so each one shows its own message box.
        /// </summary>
        void OnPositionAdjuest(object sender, EventArgs ea)
        {                        
            DataEventArgs<object, long, int> e = ea as DataEventArgs<object, long, int>;
            if (RemoveSequence(e.Data2))
            {
                if (e.Data3 == 0)
                {
                    BeginInvoke(new Action<object>(o =>
                                                {
                                                    JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "调整成功!", "信息", MessageBoxIcon.Information, "确定");
                                                    // On success, clicking btn1 runs the search again
                                                    // from the current text boxes, so the grid shows the
                                                    // updated positions.
                                                    btn1.PerformClick();
                                                }), this);
                }
                else
                {
                    BeginInvoke(new Action<object>(o => { JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, "确定"); }), this);
                }
            }
        }
        #endregion
        
        #endregion
        #region Query
        /// <summary>
        /// Builds the grid rows for one page and fills the grid on the UI thread. A null or
        /// mistyped result clears the grid and leaves the pager unchanged.
        /// </summary>
        private void QueryResponsed(DataEventArgs<object, long, int> e)
        {
            if (e.Data3 == 0)
            {
                Data.PageResult<Data.Risk.Query.PositionAdjust.PositionInfo> result = e.Data1 as Data.PageResult<Data.Risk.Query.PositionAdjust.PositionInfo>;
                DataGridViewRow[] dataGridViewRows = null;
                if (result == null)
                {
                    dataGridViewRows = new DataGridViewRow[0];
                }
                else
                {
                    dataGridViewRows = new DataGridViewRow[result.Results.Count];

                    int index = 0;
                    foreach (Data.Risk.Query.PositionAdjust.PositionInfo point in result.Results)
                    {
                        DataGridViewRow row = new DataGridViewRow();
                        // Cell order follows the 11 grid columns. Column 0 starts at checkedAll,
                        // so a new page matches the select-all toggle. Column 9 is prefilled with
                        // AdjustNum. Column 10, the price, starts empty until typed in or filled
                        // from a quote click.
                        row.CreateCells(dgvMemberPosition,
                                        checkedAll,
                                        point.MemberId,
                                        point.MemberName,
                                        point.ContractId,
                                        point.BuyDirection ? "买" : "卖",
                                        point.PositionNum.ToString(),
                                        point.DepositAvlb.ToString(),
                                        point.ReceiptAvlb.ToString(),
                                        point.AlreadyAdjust.ToString(),
                                        point.AdjustNum.ToString(),
                                        string.Empty);
                        // The Tag keeps the PositionInfo; validation, quote clicks and
                        // button1_Click read it back from each row.
                        row.Tag = point;
                        dataGridViewRows[index++] = row;
                    }
                }
                // Rows are built before the invoke and passed as the single argument; Clear then
                // AddRange replaces the whole page at once.
                dgvMemberPosition.BeginInvoke(new Action<DataGridViewRow[]>(o =>
                {
                    btn1.Enabled = true;
                    dgvMemberPosition.Rows.Clear();
                    dgvMemberPosition.Rows.AddRange(o);
                    dgvMemberPosition.ClearSelection();                    
                    if (result != null)
                    {
                        turnPageControl.Start = result.Start;
                        turnPageControl.Limit = result.Limit;
                        turnPageControl.TotalSize = result.TotalSize;
                    }
                }), new object[] { dataGridViewRows });
            }
            else
            {
                // btn1 is re-enabled on failure as well, because Query disables it until a
                // response arrives.
                BeginInvoke(new Action<object>(o =>
                                            {
                                                btn1.Enabled = true;
                                                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, "确定");
                                            }), this);
            }
        }

        /// <summary>
        /// Splits an export result into DataTables of at most limit rows, with one unnamed column
        /// per header and cells filled by position 0 to 10. It returns null when there is no data
        /// or there are no headers. For example, TotalSize 25 and limit 10 give 3 tables of 10, 10
        /// and 5 rows. The export request sets Limit to the total size, so in practice one table
        /// holds everything.
        /// </summary>
        private DataTable[] ExportInfoPackage(List<string> headers, DataEventArgs<object, long, int> e, int limit)
        {
            if (e.Data1 == null || headers.Count <= 0)
            {
                return null;
            }
            
            Data.PageResult<Data.Risk.Query.PositionAdjust.PositionInfo> results = e.Data1 as Data.PageResult<Data.Risk.Query.PositionAdjust.PositionInfo>;
            if (results == null || results.TotalSize <= 0)
            {
                return null;
            }
            // Rounds up: 25 rows at 10 per table is 25/10 = 2 with remainder 5, so one more table
            // makes 3.
            DataTable[] dts = new DataTable[(results.TotalSize % limit) == 0 ? results.TotalSize / limit : results.TotalSize / limit + 1];

            if (results.Results != null)
            {
                for (int i = 0; i < dts.Length; i++)
                {
                    DataTable dataTable = new DataTable();
                    foreach (string n in headers)
                    {
                        dataTable.Columns.Add();
                    }                    
                    for (int j = 0; j <limit; j++)
                    {
                        // The last table stops early when the results run out. A null entry also
                        // ends the current table.
                        if (j + (i * limit) >= results.Results.Count) break;
                        Data.Risk.Query.PositionAdjust.PositionInfo phw = results.Results[j + (i * limit)];
                        if (phw == null) break;
                        DataRow row = dataTable.NewRow();
                        // The checkbox column 0 and the price column 10 are exported empty.
                        row[0] = string.Empty;
                        row[1] = phw.MemberId;
                        row[2] = phw.MemberName;
                        row[3] = phw.ContractId;
                        row[4] = phw.BuyDirection ? "买" : "卖";
                        row[5] = phw.PositionNum.ToString();
                        row[6] = phw.DepositAvlb.ToString();
                        row[7] = phw.ReceiptAvlb.ToString();
                        row[8] = phw.AlreadyAdjust.ToString();
                        row[9] = phw.AdjustNum.ToString();
                        row[10] = string.Empty;                           
                        dataTable.Rows.Add(row);
                    }
                    dts[i] = dataTable;
                }
            }
            return dts;
        }

        /// <summary>
        /// Handles the response to btnExport_Click. The grid's column headers become the
        /// spreadsheet headers, and both buttons are re-enabled on every outcome.
        /// </summary>
        private void ExportResponsed(DataEventArgs<object, long, int> e)
        {
            if (e.Data3 == 0)
            {                
                List<string> Heads = new List<string>();
                for (int i = 0; i < this.dgvMemberPosition.ColumnCount; i++)
                {
                    Heads.Add(dgvMemberPosition.Columns[i].HeaderText);
                }
                // The pager's TotalSize is the same value btnExport_Click sent as the limit, so
                // the package normally has a single table.
                DataTable[] dts = ExportInfoPackage(Heads, e, turnPageControl.TotalSize);
                BeginInvoke(new EventHandler((s, t) =>
                {
                    btn1.Enabled = true;
                    btnExport.Enabled = true;                    
                    if (dts != null && dts.Length > 0 && Heads.Count > 0)
                    {
                        if (!JALRITIA.DORVITEC.Controls.ExportExcel.Export("会员持仓信息", Heads, dts))
                        {                            
                            JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "导出失败", "错误", "确定");
                        }
                    }
                    else
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "没有有效数据", "提示", "确定");
                    }
                }));
            }
            else
            {
                BeginInvoke(new EventHandler((st, et) =>
                {                    
                    btn1.Enabled = true;
                    btnExport.Enabled = true;                        
                    JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", "确定");                        
                }));
            }
        }

        /// <summary>
        /// btnExport is disabled only while an export is waiting for its response. That tells this
        /// handler whether the response on this key belongs to an export or to an ordinary page
        /// query.
        /// </summary>
        private void OnQuery(object sender, EventArgs ea)
        {
            DataEventArgs<object, long, int> e = ea as DataEventArgs<object, long, int>;
            if (RemoveSequence(e.Data2))
            {
                if (!btnExport.Enabled)
                {
                    ExportResponsed(e);
                }
                else
                {
                    QueryResponsed(e);
                }
            }
        }
        #endregion
        /// <summary>
        /// Maps each connection state to the status text shown in a tooltip. Connected and
        /// ConnectInited share the same text.
        /// </summary>
        private static Dictionary<JALRITIA.DORVITEC.Trade.Quotation.QuotationState, string> qstates = new Dictionary<Trade.Quotation.QuotationState, string>()
        {
            {Trade.Quotation.QuotationState.Connecting, ("连接中...")},
            {Trade.Quotation.QuotationState.Connected, ("已连接.")},
            {Trade.Quotation.QuotationState.ConnectIniting, ("连接初始化...")},
            {Trade.Quotation.QuotationState.ConnectInited, ("已连接.")},
            {Trade.Quotation.QuotationState.ConnectFailed, ("连接失败.")},
            {Trade.Quotation.QuotationState.DisConnected, ("连接已断开.")},
        };

        #region QuotationEvents
        /// <summary>
        /// Holds the latest quote for each exchange and contract key. It is locked whenever it is
        /// read or written, by both the quotation handler and the combo box handler.
        /// </summary>
        Dictionary<string, Trade.Quotation.QuotationInfo> quotations = new Dictionary<string, Trade.Quotation.QuotationInfo>();

        private void BindQuotationEvent()
        {
            quotationClient.QuotationChanged += new EventHandler<JALRITIA.DORVITEC.Trade.Quotation.DataEventArgs<Trade.Quotation.QuotationInfo>>(QuotationClient_QuotationChanged);
            quotationClient.Exception += new EventHandler<Trade.Quotation.DataEventArgs<Exception>>(QuotationClient_Exception);
            quotationClient.TimeToReConnect += new EventHandler<Trade.Quotation.DataEventArgs<int>>(QuotationClient_TimeToReConnect);
            quotationClient.StateChanged += new EventHandler<Trade.Quotation.DataEventArgs<Trade.Quotation.QuotationState>>(QuotationClient_StateChanged);
        }

        /// <summary>
        /// Removing a new delegate built from the same method detaches the handler that
        /// BindQuotationEvent attached.
        /// </summary>
        private void UnBindQuotationEvent()
        {
            quotationClient.QuotationChanged -= new EventHandler<JALRITIA.DORVITEC.Trade.Quotation.DataEventArgs<Trade.Quotation.QuotationInfo>>(QuotationClient_QuotationChanged);
            quotationClient.Exception -= new EventHandler<Trade.Quotation.DataEventArgs<Exception>>(QuotationClient_Exception);
            quotationClient.TimeToReConnect -= new EventHandler<Trade.Quotation.DataEventArgs<int>>(QuotationClient_TimeToReConnect);
            quotationClient.StateChanged -= new EventHandler<Trade.Quotation.DataEventArgs<Trade.Quotation.QuotationState>>(QuotationClient_StateChanged);
        }

        /// <summary>
        /// Creates and connects a client only when none exists and at least one address is
        /// configured; only the first address is used. When a client already exists, only its
        /// events are bound again.
        /// </summary>
        private void QuotationConnect()
        {
            if (quotationClient == null)
            {
                var addresss = Runtime.RuntimeValues.QuotationConnectionAddress;
                if (addresss != null && addresss.Count > 0)
                {
                    quotationClient = new Trade.Quotation.QuotationClient(System.Net.IPAddress.Parse(addresss[0].IP), addresss[0].Port, 5);
                    BindQuotationEvent();
                    quotationClient.Connect();
                }
            }
            else
            {
                BindQuotationEvent();
            }
        }

        /// <summary>
        /// Client events are moved to the UI thread before touching the tooltip. The tooltip is
        /// anchored at the toolbar above the quotation panel.
        /// </summary>
        private void QuotationClient_StateChanged(object sender, JALRITIA.DORVITEC.Trade.Quotation.DataEventArgs<Trade.Quotation.QuotationState> e)
        {
            this.BeginInvoke(new Action<Trade.Quotation.QuotationState>(s =>
            {
                toolTip.Show(qstates[s], contractQuotation, tsp2.Location);
            }), e.Data);
        }

        private void QuotationClient_TimeToReConnect(object sender, Trade.Quotation.DataEventArgs<int> e)
        {
            this.BeginInvoke(new Action<int>(ex =>
            {
                toolTip.Show(string.Format("行情连接异常, {0}秒后自动重连", ex), contractQuotation, tsp2.Location);
            }), e.Data);
        }

        private void QuotationClient_Exception(object sender, Trade.Quotation.DataEventArgs<Exception> e)
        {
            this.BeginInvoke(new Action<Exception>(ex =>
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this.FindForm(), ex.Message, "行情异常", MessageBoxIcon.Warning, "确定");
            }), e.Data);
        }

        private void QuotationClose()
        {
            if (quotationClient != null)
            {
                this.UnBindQuotationEvent();
                quotationClient.Close();
                quotationClient = null;
            }
        }

        /// <summary>
        /// The NUL separator keeps keys distinct where plain joining would not, for example
        /// "A"+"BC" and "AB"+"C".
        /// </summary>
        private string QuotationKey(string exchangeId, string contractId)
        {
            return exchangeId + "\0" + contractId;
        }
        /// <summary>
        /// Key of the quote shown in contractQuotation. Until the combo box sets it, it takes the
        /// key of the first quote received.
        /// </summary>
        string QuotationActiveKey;
        /// <summary>
        /// Stores each quote, refreshes the display when it is the active one, and rebuilds the
        /// combo box only when a new key first appears.
        /// </summary>
        private void QuotationClient_QuotationChanged(object sender, JALRITIA.DORVITEC.Trade.Quotation.DataEventArgs<Trade.Quotation.QuotationInfo> e)
        {
            lock (quotations)
            {
                string key = QuotationKey(e.Data.ExchangeId, e.Data.ContractId);
                bool add = false;
                add = !quotations.ContainsKey(key);
                quotations[key] = e.Data;

                if (QuotationActiveKey == null)
                {
                    QuotationActiveKey = key;
                }

                if (key.Equals(this.QuotationActiveKey))
                {
                    contractQuotation.QuotationInfo = e.Data;
                }

                if (add)
                {
                    // The combo box list is every known contract id, sorted by ordinal-culture
                    // string comparison. A contract listed on two exchanges would appear twice.
                    string[] contractId = new string[quotations.Count];
                    int i = 0;
                    foreach (Trade.Quotation.QuotationInfo qi in quotations.Values)
                    {
                        contractId[i++] = qi.ContractId;
                    }
                    Array.Sort(contractId, new Comparison<string>((s1, s2) =>
                    {
                        return s1.CompareTo(s2);
                    }));
                    this.BeginInvoke(new Action<string[]>(cs =>
                    {
                        string text = toolStripComboBox1.SelectedItem as string;
                        toolStripComboBox1.Items.Clear();
                        toolStripComboBox1.Items.AddRange(cs);

                        // When nothing was selected, the first sorted contract becomes active
                        // under the current market id, not under the exchange of the quote that
                        // arrived.
                        if (text == null && cs.Length > 0)
                        {
                            text = cs[0];
                            this.QuotationActiveKey = this.QuotationKey(Runtime.RuntimeValues.ActiveMarketId, text);
                        }
                        // Restoring the previous selection after Clear raises
                        // SelectedIndexChanged, which shows that quote and copies its contract
                        // into the contract box.
                        toolStripComboBox1.SelectedItem = text;
                    }), new object[] { contractId });
                }
            }
        }

        /// <summary>
        /// Makes the chosen contract active under the current market id, and copies it into the
        /// contract box when a quote for it is already stored.
        /// </summary>
        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.QuotationActiveKey = this.QuotationKey(Runtime.RuntimeValues.ActiveMarketId, toolStripComboBox1.SelectedItem as string);
            Trade.Quotation.QuotationInfo qi;
            lock (quotations)
            {
                quotations.TryGetValue(this.QuotationActiveKey, out qi);
            }
            if (qi == null) return;
            contractQuotation.QuotationInfo = qi;
            contractId.Text = qi.ContractId;
        }

        /// <summary>
        /// Typing a contract that is listed in the combo box switches the quotation display to it.
        /// contractId_TextChanged and toolStripComboBox1_SelectedIndexChanged set each other, but
        /// choosing the item already selected does not change the index, so the loop ends.
        /// </summary>
        private void contractId_TextChanged(object sender, EventArgs e)
        {
            toolStripComboBox1.SelectedItem = contractId.Text;
        }

        /// <summary>
        /// When the clicked item's type code has bit 256 set, the price column of every row for
        /// that contract is filled. The price box is filled for any click. Both values are
        /// converted from storage to display units.
        /// </summary>
        private void contractQuotation_ItemClicked(object sender, Trade.Quotation.ContractQuotationEventArgs e)
        {
            foreach (DataGridViewRow row in dgvMemberPosition.Rows)
            {
                Data.Risk.Query.PositionAdjust.PositionInfo info = row.Tag as Data.Risk.Query.PositionAdjust.PositionInfo;
                if (info.ContractId.Equals(e.ContractId) && (e.TypeCode & 256) == 256)
                {
                    row.Cells[10].Value = Data.MoneyTransfer.StorageToDisplay(e.Value).ToString();
                }
            }
            price.Text = Data.MoneyTransfer.StorageToDisplay(e.Value).ToString();
        }
        

        #endregion

        public class QueryCondition
        {
            public string ContractId
            {
                get;
                set;
            }
            public string AdjustNum
            {
                get;
                set;
            }
            public int Start
            {
                get;
                set;
            }
            public int Limit
            {
                get;
                set;
            }
        }
        /// <summary>
        /// Set in the constructor and never replaced, so the null checks elsewhere only guard the
        /// calls made before construction ends.
        /// </summary>
        private QueryCondition queryCondition;
        private Data.Sender sender;
        private Data.Datas datas;
        private Trade.Quotation.QuotationClient quotationClient = null;
        /// <summary>
        /// State of the select-all toggle. It also sets the checkbox of rows loaded later.
        /// </summary>
        private bool checkedAll = false;

        /// <summary>
        /// Starts a new search from the first page. Both the contract and the multiple must be
        /// non-empty. Values are trimmed before they are stored, but the check runs on the
        /// untrimmed text.
        /// </summary>
        private void btn1_Click(object sender, EventArgs e)
        {
            if (contractId.Text.Length == 0)
            {
                contractId.Focus();
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this.FindForm(), "请填写合同编码", "提示", MessageBoxIcon.Warning, "确定");
                return;
            }
            if (adjustMu.Text.Length == 0)
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this.FindForm(), "请填写要调整的倍数", "提示", MessageBoxIcon.Warning, "确定");
                adjustMu.Focus();
                return;
            }            
            if (queryCondition != null)
            {                
                queryCondition.ContractId = contractId.Text.Trim();
                queryCondition.AdjustNum = adjustMu.Text.Trim();
                queryCondition.Start = 0;
                queryCondition.Limit = turnPageControl.Limit;
                Query(queryCondition);
            }
        }

        /// <summary>
        /// Each search records its sequence for OnQuery and disables btn1 until QueryResponsed or
        /// ExportResponsed enables it again.
        /// </summary>
        private void Query(QueryCondition query)
        {
            if (query != null)
            {
                AddSequence(sender.Send(Data.Risk.Query.PositionAdjust.Request.Create(query.ContractId, query.AdjustNum, query.Start, query.Limit)), null);
                btn1.Enabled = false;
            }
        }
        /// <summary>
        /// Flips the toggle and sets every row to it, so the first click checks all rows and the
        /// next unchecks them all.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            checkedAll = !checkedAll;
            foreach (DataGridViewRow r in this.dgvMemberPosition.Rows)
            {
                r.Cells[0].Value = checkedAll;
            }
        }
        /// <summary>
        /// Sends one adjust request for each checked row that has a numeric price and quantity.
        /// When the user setting asks for it, a confirm box comes first, and choosing its second
        /// button, index 1, cancels.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {                    
            if (Runtime.RuntimeValues.UserSetting.RiskPoint)
            {
                if (JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "确认执行？", "提示", new String[] { "确定", "取消" }, 1) == 1)
                {
                    return;
                }
            }
            double price;
            long qtt;
            foreach (DataGridViewRow r in this.dgvMemberPosition.Rows)
            {
                // Rows with a missing price are unchecked and reported. Rows whose quantity does
                // not parse are passed over without a message.
                if ((bool)r.Cells[0].Value)
                {
                    if (!double.TryParse(r.Cells[10].Value as string, out price))
                    {
                        r.Cells[0].Value = false;
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this.FindForm(), "未输入价格被略过", "提示", MessageBoxIcon.Warning, "确定");
                    }
                    else if(long.TryParse(r.Cells[9].Value as string, out qtt))
                    {                                                
                        Data.Risk.Query.PositionAdjust.PositionInfo info = r.Tag as Data.Risk.Query.PositionAdjust.PositionInfo;
                        // The order is placed in the direction opposite to the position, at the
                        // row's price converted to storage units.
                        if (qtt <= info.DepositAvlb)
                        {
                            Net.Message hMsg = Data.Risk.PositionAdjust.Request.CreateHeader();
                            Data.Risk.PositionAdjust.Request.AddRow(hMsg, info.ContractId, info.MemberId, true, !info.BuyDirection, Data.MoneyTransfer.DisplayToStorage(price), qtt);
                            AddSequence(this.sender.Send(hMsg), null);
                        }
                        else
                        {
                            Net.Message hMsg = Data.Risk.PositionAdjust.Request.CreateHeader();
                            Data.Risk.PositionAdjust.Request.AddRow(hMsg, info.ContractId, info.MemberId, true, !info.BuyDirection, Data.MoneyTransfer.DisplayToStorage(price), info.DepositAvlb);
                            AddSequence(this.sender.Send(hMsg), null); 
                            
                            hMsg = Data.Risk.PositionAdjust.Request.CreateHeader();
                            Data.Risk.PositionAdjust.Request.AddRow(hMsg, info.ContractId, info.MemberId, false, !info.BuyDirection, Data.MoneyTransfer.DisplayToStorage(price), qtt - info.DepositAvlb);
                            AddSequence(this.sender.Send(hMsg), null);
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Runs the one-click adjust for the whole contract. The price box and the multiple box
        /// must both parse; otherwise focus moves to the failing box and nothing is sent. The
        /// contract text is sent untrimmed.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            double p;
            if (!double.TryParse(price.Text, out  p))
            {
                price.Focus();
                return;
            }
            long ad;
            if (!long.TryParse(adjustMu.Text, out ad))
            {
                adjustMu.Focus();
                return;
            }
            if (System.Windows.Forms.MessageBox.Show(this, "确认一键调整？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                Net.Message hMsg = Data.Risk.PositionAdjustAll.Request.Create(contractId.Text, Data.MoneyTransfer.DisplayToStorage(p), ad);
                AddSequence(this.sender.Send(hMsg), null);
            }
        }
        /// <summary>
        /// Set while a quantity is being checked. Clearing the cell raises CellValueChanged again,
        /// and this flag stops that second call from checking the empty value and showing the error
        /// twice.
        /// </summary>
        bool checkingQtt = false;
        private void dgvMemberPosition_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {            
            // Only quantity (9) and price (10) can be edited. The checkbox column is blocked here
            // too, and read-only (else Mono's check box cell flips what it shows on a click as well),
            // which is why CellClick flips it by hand.
            e.Cancel = !(e.ColumnIndex == 9 || e.ColumnIndex == 10);
        }

        /// <summary>
        /// Flips the checkbox in code, for data rows only. Header clicks come with row index -1 and
        /// are ignored.
        /// </summary>
        private void dgvMemberPosition_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                dgvMemberPosition[e.ColumnIndex, e.RowIndex].Value = !(bool)dgvMemberPosition[e.ColumnIndex, e.RowIndex].Value;
            }
        }

        /// <summary>
        /// Checks an edited quantity in column 9. It must parse as a whole number no larger than
        /// DepositAvlb plus ReceiptAvlb; otherwise the cell is cleared after a warning. For
        /// example, with 6 and 3 available, 9 is kept and 10 is cleared.
        /// </summary>
        private void dgvMemberPosition_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if(e.ColumnIndex == 9 && e.RowIndex >=0)
            {                
                if (checkingQtt) 
                {
                    return;
                }                
                checkingQtt = true;     
                try
                {
                    DataGridViewRow r = this.dgvMemberPosition.Rows[e.RowIndex];
                    object value = r.Cells[e.ColumnIndex].Value;
                    long qtt;
                    Data.Risk.Query.PositionAdjust.PositionInfo info = r.Tag as Data.Risk.Query.PositionAdjust.PositionInfo;
                    if (value == null || !long.TryParse(value.ToString(), out qtt) || qtt > info.DepositAvlb + info.ReceiptAvlb)
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this.FindForm(), "数量错误", "提示", MessageBoxIcon.Warning, "确定");                                                
                        r.Cells[e.ColumnIndex].Value = string.Empty;                        
                        return;
                    }                  
                }
                finally
                {                    
                    // Resetting in finally keeps the guard from staying set when the check returns
                    // early.
                    checkingQtt = false;
                }
            }            
                
        }

        /// <summary>
        /// Export needs a search to have returned at least one row, plus the contract and the
        /// multiple. It asks again for all TotalSize rows in one page.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (turnPageControl.TotalSize <= 0)
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show("没有导出数据", "提示", "确定");
                return;
            }
            if (contractId.Text.Trim().Length == 0)
            {
                contractId.Focus();
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this.FindForm(), "请填写合同编码", "提示", MessageBoxIcon.Warning, "确定");                
                return;
            }
            if (adjustMu.Text.Trim().Length == 0)
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this.FindForm(), "请填写要调整的倍数", "提示", MessageBoxIcon.Warning, "确定");
                adjustMu.Focus();
                return;
            }
            if (queryCondition == null) return;
            queryCondition.Start = 0;
            queryCondition.Limit = turnPageControl.TotalSize;
            queryCondition.ContractId = contractId.Text.Trim();
            queryCondition.AdjustNum = adjustMu.Text.Trim();
            // Disabling btnExport before sending is what sends the response to ExportResponsed
            // instead of QueryResponsed; it must happen before Query is called.
            btnExport.Enabled = false;
            Query(queryCondition);
        }                
    }
}
