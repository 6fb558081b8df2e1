/*
 * Adjusts clearing members' available funds and shows a paged history of past adjustments. An
 * adjustment is either a single one from the input fields or a batch of rows imported from a sheet
 * into the grid. Requests go out through the Sender received on activation. Replies come back as
 * events on the shared Datas object and are matched to this control by the sequence numbers it
 * registered. The query button's enabled state is the mode switch read by both adjustButton_Click
 * and FundAdjustResponse. Every send depends on OnActive having run, since sender and datas are
 * only set there.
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
using JALRITIA.DORVITEC.Manage.Data.Risk.Freeze;
using Resources = JALRITIA.DORVITEC.Resources;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;

namespace JALRITIA.DORVITEC.Manage.Clearing.Fund
{
    /// <summary>
    /// Builds on DORVITECControl for activation hooks and the sequence registry (AddSequence,
    /// ContainsSequence, RemoveSequence) that ties each reply to the request that caused it.
    /// </summary>
    public class FundAdjustControl : DORVITECControl
    {
        /// <summary>
        /// Assigned only in OnActive from the messageSender argument. Each Send returns a sequence
        /// number, which this control treats as 0 when nothing was sent.
        /// </summary>
        private Data.Sender sender;
        /// <summary>
        /// Indexed by response code string. Each entry is an event that this control joins in
        /// OnActive and leaves in OnInactive.
        /// </summary>
        private Datas datas;
        /// <summary>
        /// These hold the filters of the last explicit query. Paging resends them, so later edits
        /// to the input fields don't change which result set is being paged.
        /// </summary>
        private string CurQuery_memberId = string.Empty;
        private string CurQuery_curId = string.Empty;
        private long? CurQuery_fund = null;
        /// <summary>
        /// Holds the DataValue of the selected adjustment type, or an empty string when none was
        /// selected. It stays null until the first query.
        /// </summary>
        private string CurQuery_type;
        private List<FundAdjustInfo> adjustInfo = new List<FundAdjustInfo>();

        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel2;
        private TextBox clearingName;
        private MoneyTextBox amount;
        private ComboBox curId;
        private TextBox remark;
        private Button queryButton;
        private Button adjustButton;
        private Button importButton;
        private TurnPageControl turnPageControl;
        private DataGridView dataGridView;
        private Button resetButton;
        /// <summary>
        /// Limited to 9 characters by the designer. Its TextChanged handler fills the member name
        /// and starts the available-fund lookup.
        /// </summary>
        private FuzzySearchTextBox clearingId;
        private Label label2;
        /// <summary>
        /// Disabled, so it is display only. QueryFundResponsed fills it asynchronously after a
        /// member-fund lookup.
        /// </summary>
        private TextBox txtFundAvlb;
        /// <summary>
        /// Filled by DataUtil.BindAdjustTypeData. The selected ComboBoxData's DataValue is the type
        /// sent in queries and adjustments.
        /// </summary>
        private ComboBox cboxAdjustType;
        /// <summary>
        /// Column order matters: result rows, imported rows and the amount sort all address cells
        /// by position, with 0 member ID, 2 currency, 3 type, 4 amount and 5 remark.
        /// </summary>
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn40;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn41;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn42;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn43;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn46;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;

        public FundAdjustControl()
        {
            InitializeComponent();
            // Index 0 is an empty CurrencyInfo. In a query it means all currencies, which is why
            // the checks use SelectedIndex <= 0. A single adjustment rejects it.
            curId.Items.Add(new CurrencyInfo());
            // The real currencies follow the placeholder, so they start at index 1.
            curId.Items.AddRange(DataInit.Currencies);
            curId.SelectedItem = DataInit.GetCurrencyInfo(DataInit.GetExchangeInfo(Runtime.RuntimeValues.ActiveMarketId).CurId);

            // The pager raises Paged with a start and limit, and TurnPageControl_Paged resends the
            // saved query with them.
            turnPageControl.Paged += TurnPageControl_Paged;
            clearingId.AutoCompleteCustomSource.Clear();
            // Suggestions come from every member ID known to DataInit. Suggest mode only lists
            // them and does not complete the typed text.
            clearingId.AutoCompleteCustomSource.AddRange(DataInit.MemberIds);
            clearingId.AutoCompleteMode = AutoCompleteMode.Suggest;
            clearingId.AutoCompleteSource = AutoCompleteSource.CustomSource;
            clearingId.TextChanged += (s,e)=> {
                // The name is refreshed on every keystroke, so while an ID is still partial it
                // shows whatever DataInit returns for that text.
                clearingName.Text = DataInit.GetMemberNameById(clearingId.Text);
                string tempId = clearingId.Text;
                // The lookup runs only once the text is a full 9-character ID beginning with C or
                // c, the field's maximum length.
                if (!string.IsNullOrEmpty(tempId) && tempId.Length == 9 && tempId.Substring(0, 1).ToUpper() == "C")
                {
                    // The placeholder at index 0 is also a CurrencyInfo, so this test only rules
                    // out having no selection at all.
                    if (curId.SelectedItem is CurrencyInfo)
                    {
                        // Cleared before sending, so a fund value from the previously typed member
                        // is not left on screen while the reply is pending.
                        txtFundAvlb.Text = string.Empty;
                        // Asks for the first page of at most 10 fund records (start 0, limit 10)
                        // for this member and currency.
                        Net.Message netMsg = FrozenUnMoneyRequest.MemberFundInfo(clearingId.Text, null, (curId.SelectedItem as CurrencyInfo).Id, null, 0, 10, null);
                        // Goes to the ClearRuntime service. The sequence number is registered so
                        // that QueryFundResponsed accepts the reply.
                        AddSequence(sender.Send(ServiceMode.ClearRuntime, netMsg, null, null), null);  
                    }
                } 
            };
            DataUtil.BindAdjustTypeData(cboxAdjustType);
        }

        protected override void OnActive(object sender, object messageSender, object datas)
        {
            base.OnActive(sender, messageSender, datas);
            // The member-fund lookup in the clearingId TextChanged handler sends through this
            // field, so it depends on the screen having been activated first.
            this.sender = messageSender as Data.Sender;
            this.datas = datas as Datas;
            // Handlers are attached on every activation and detached in OnInactive, so each one
            // stays attached once and no responses are handled while the screen is inactive. 533
            // carries history query results, 532 adjustment results, and 665 the member fund
            // lookup.
            this.datas["533"] += FundAdjustQueryResponse;
            this.datas["532"] += FundAdjustResponse;
            this.datas["665"] += QueryFundResponsed;
        }

        /// <summary>
        /// Mirrors OnActive. After this a reply is not handled even if its sequence number is still
        /// registered, because no handler is attached.
        /// </summary>
        protected override void OnInactive(object sender)
        {
            base.OnInactive(sender);
            datas["533"] -= FundAdjustQueryResponse;
            datas["532"] -= FundAdjustResponse;
            datas["665"] -= QueryFundResponsed;
        }

        /// <summary>
        /// Data1 carries the payload, Data2 the sequence number and Data3 the result code, with 0
        /// meaning success. A non-zero code is dropped here without a message.
        /// </summary>
        private void QueryFundResponsed(object sender, EventArgs e)
        {
            var args = e as DataEventArgs<object, long, int>;
            // All three response events are shared, so only responses whose sequence number this
            // control registered are handled. Removing the number makes a repeated response a
            // no-op.
            if (ContainsSequence(args.Data2))
            {
                RemoveSequence(args.Data2);
                if (args.Data3 == 0)
                {
                    if (args.Data1 is PageResult<MemberFundInfoResponse.MemberFundInfo>)
                    {
                        PageResult<MemberFundInfoResponse.MemberFundInfo> info = args.Data1 as PageResult<MemberFundInfoResponse.MemberFundInfo>;
                        // Responses are handled off the UI thread, so the text box is updated
                        // through BeginInvoke. Only the first result's AvailableFund is shown.
                        txtFundAvlb.BeginInvoke(new EventHandler(delegate
                        {
                            if (info.Results.Count > 0)
                            {
                                txtFundAvlb.Text = MoneyTransfer.StorageToAccountDisplay(info.Results[0].AvailableFund);
                            }
                        }));
                    }
                }
            }
        }
        private void FundAdjustQueryResponse(object sender, EventArgs ea)
        {
            var args = ea as DataEventArgs<object, long, int>;
            // The boolean result of RemoveSequence serves as the ownership test, in place of the
            // separate ContainsSequence call made in QueryFundResponsed.
            if (this.RemoveSequence(args.Data2))
            {
                if (args.Data3 == 0)
                {
                    var page = args.Data1 as PageResult<FundAdjustQuery.Result>;

                    var rows = new DataGridViewRow[page.Results.Count];
                    int iIndex = 0;
                    // Each result item becomes one grid row, placed at the next free index of the
                    // array sized from Results.Count.
                    foreach (var item in page)
                    {
                        var row = new DataGridViewRow();
                        var operatorName = string.Empty;
                        if (item.Operator != null)
                        {
                            // Operator is a nullable long, and it is unwrapped here only after the
                            // null check above.
                            string temp = DataInit.GetOperatorNameById((long)item.Operator);
                            // When no name is known for the operator, the operator's number is
                            // shown instead.
                            operatorName = string.IsNullOrEmpty(temp) ? item.Operator.HasValue ? item.Operator.Value.ToString():"":temp;
                        }
                        // The values are given in grid column order. The amount is converted from
                        // storage units to display text, which dataGridView_SortCompare later
                        // parses back.
                        row.CreateCells(this.dataGridView,
                                item.MemberId,
                                item.MemberName,
                                DataInit.GetCurrencyName(item.CurId, "-"),
                                DataUtil.GetAdjustTypeName(item.Type),
                                MoneyTransfer.StorageToAccountDisplay(item.Fund),
                                item.Remark,
                                operatorName,
                                (!item.OperateTime.HasValue) ? "" : item.OperateTime.Value.ToString("yyyy-MM-dd HH:mm:ss")
                                );
                        // The row keeps its source result record in Tag.
                        row.Tag = item;
                        rows[iIndex++] = row;
                    }
                    // Rows are built before marshalling and added in one AddRange on the UI
                    // thread. The pager takes start, limit and total from the response, not from
                    // the request.
                    this.dataGridView.BeginInvoke(new Action<DataGridViewRow[]>(delegate(DataGridViewRow[] obj)
                    {
                        this.dataGridView.Rows.Clear();
                        this.dataGridView.Rows.AddRange(obj);
                        this.dataGridView.ClearSelection();
                        this.turnPageControl.Start = page.Start;
                        this.turnPageControl.Limit = page.Limit;
                        this.turnPageControl.TotalSize = page.TotalSize;
                    }), new object[] { rows });
                }
                else
                {
                    // On a failed query the result code is turned into text by
                    // Resources.GetResultCode and shown on the UI thread, and the grid keeps its
                    // old rows.
                    this.BeginInvoke(new Action<object>(obj =>
                        MessageBox.Show(this, "错误:" + Resources.GetResultCode(args.Data3), "错误", MessageBoxIcon.Error, "确定")), new object[] { this });
                }
            }
        }

        /// <summary>
        /// A new query always starts at offset 0 and uses the page size currently set in the pager.
        /// </summary>
        private void queryButton_Click(object sender, EventArgs e)
        {
            QueryRequest(0, turnPageControl.Limit);
        }

        /// <summary>
        /// Copies the current inputs into the CurQuery_ fields before sending, so the next Paged
        /// event repeats exactly this query.
        /// </summary>
        private void QueryRequest(int start, int limit)
        {
            long? fund = null;
            // An amount of zero means no amount filter, so the request carries a null fund.
            if (amount.Value != 0)
            {
                // The displayed amount is converted to the storage units carried in the request.
                fund = MoneyTransfer.DisplayToStorage(amount.Value);
            }

            // The member ID is taken as typed, and an empty text is sent unchanged.
            CurQuery_memberId = clearingId.Text;
            CurQuery_curId = curId.SelectedIndex <= 0 ? null : (curId.SelectedItem as CurrencyInfo).Id;
            CurQuery_fund = fund;

            if (cboxAdjustType.SelectedItem != null && cboxAdjustType.SelectedItem is ComboBoxData)
            {
                
                CurQuery_type = (cboxAdjustType.SelectedItem as ComboBoxData).DataValue;
             }
            else
            {
                // With no type selected, the request carries an empty string rather than null.
                CurQuery_type = string.Empty;
            }


             var message = FundAdjustQuery.Request.Create(CurQuery_memberId, CurQuery_curId, CurQuery_type, CurQuery_fund, start, limit);
             long sn = sender.Send(message);
            // A sequence number of 0 means the message wasn't sent, so no response will arrive.
            if (sn != 0)
            {
                AddSequence(sn);
            }
            else
            {
                MessageBox.Show(this, "发送消息失败!", "提示", "确定");
            }
        }

        /// <summary>
        /// Handles replies to both single and batch adjustments, and tells them apart only by the
        /// query button's state.
        /// </summary>
        private void FundAdjustResponse(object sender, EventArgs ea)
        {
            var args = ea as DataEventArgs<object, long, int>;
            if (this.RemoveSequence(args.Data2))
            {
                // The enabled state of the query button doubles as the mode flag. Enabled means a
                // single adjustment from the input fields. Disabled means an imported batch, set
                // by importButton_Click and cleared by Reset.
                if (queryButton.Enabled)//单笔调整
                {
                    if (args.Data3 == 0)
                    {
                        this.BeginInvoke(new Action<object>(obj =>
                        {
                            MessageBox.Show(this, "可用资金调整成功", "提示", MessageBoxIcon.Information, "确定");
                            // The history is re-queried with the current fields, then the
                            // available fund is fetched again so it reflects the adjustment.
                            queryButton.PerformClick();


                            //重新查询
                            string tempId = clearingId.Text;
                            // The lookup has to be started again here because the ID text has not
                            // changed, so the TextChanged handler will not run it.
                            if (!string.IsNullOrEmpty(tempId) && tempId.Length == 9 && tempId.Substring(0, 1).ToUpper() == "C")
                            {
                                if (curId.SelectedItem is CurrencyInfo)
                                {
                                    txtFundAvlb.Text = string.Empty;
                                    Net.Message netMsg = FrozenUnMoneyRequest.MemberFundInfo(clearingId.Text, null, (curId.SelectedItem as CurrencyInfo).Id, null, 0, 10, null);
                                    // The field is written as this.sender because the handler's
                                    // sender parameter hides it.
                                    AddSequence(this.sender.Send(ServiceMode.ClearRuntime, netMsg, null, null), null);
                                }
                            }
                        }), new object[] { this });
                        
                    }
                    else
                    {
                        this.BeginInvoke(new Action<object>(obj =>
                            MessageBox.Show(this, "错误:" + Resources.GetResultCode(args.Data3), "错误", MessageBoxIcon.Error, "确定")), new object[] { this });
                    }
                }
                else//导入调整
                {
                    // The whole batch goes out as one request, so a single result code covers
                    // every row. On failure the imported rows stay in the grid for another
                    // attempt.
                    if (args.Data3 == 0)
                    {
                        this.BeginInvoke(new Action<object>(
                            obj =>
                            {
                                MessageBox.Show(this, "全部调整成功!", "提示", MessageBoxIcon.Information, "确定");
                                // Reset runs before the refresh so the screen is back in single
                                // mode, with the query button enabled and the grid and filters
                                // cleared.
                                Reset();
                                // PerformClick raises Click only when the button can be selected,
                                // so the refresh depends on Reset having enabled the query button
                                // first.
                                queryButton.PerformClick();
                            }), new object[] { this });
                    }
                    else
                    {
                        this.BeginInvoke(new Action<object>(
                            obj =>
                            {
                                // The batch failure message does not include the result code.
                                MessageBox.Show(this, "全部调整失败!", "提示", MessageBoxIcon.Information, "确定");
                            }), new object[] { this });
                    }
                }
            }
        }

        private void adjustButton_Click(object sender, EventArgs e)
        {
            // This is the same mode test as in FundAdjustResponse. The grid holds the pending
            // import only while the query button is disabled.
            if (queryButton.Enabled)
            {
                // Trim is used only for the emptiness test, and the untrimmed text is what gets
                // sent.
                if (string.IsNullOrEmpty(clearingId.Text.Trim()))
                {
                    MessageBox.Show(this, "请输入会员编码!", "提示", "确定");
                    return;
                }
                if (curId.SelectedIndex <= 0)
                {
                    MessageBox.Show(this, "请选择币种!", "提示", "确定");
                    return;
                }
                // The all-zero member ID is the system-reserved clearing member and is refused
                // here and for every imported row.
                if (clearingId.Text.Equals("000000000"))
                {
                    MessageBox.Show(this, "请不要对系统保留结算会员进行操作!", "提示", "确定");
                    return;
                }
                if (cboxAdjustType.SelectedItem == null || !(cboxAdjustType.SelectedItem is ComboBoxData))
                {
                    MessageBox.Show(this, "请选择类型!", "提示", "确定");
                    return;
                }
                // The amount is not checked, so a value of 0 is sent as a zero adjustment.
                long fund = MoneyTransfer.DisplayToStorage(this.amount.Value);
                // The request carries the member ID, the currency Id, the amount in storage units,
                // the remark and the type's DataValue.
                var message = FundAdjust.Request.Create(clearingId.Text, (curId.SelectedItem as CurrencyInfo).Id, fund, this.remark.Text,(cboxAdjustType.SelectedItem as ComboBoxData).DataValue);
                var sn = this.sender.Send(message);
                if (sn != 0)
                {
                    this.AddSequence(sn);
                }
                else
                {
                    MessageBox.Show(this, "发送消息失败!", "提示", "确定");
                }
            }
            else
            {
                // Imported rows are read by grid position: 0 member ID, 2 currency name, 3 type
                // name, 4 amount, 5 remark. Column 1 is not read.
                List<FundAdjustRequestInfo> fundAdjust = new List<FundAdjustRequestInfo>();
                // The grid does not allow added rows, so every row counted here is an imported one
                // with no blank new-row entry.
                for (int i = 0; i < dataGridView.Rows.Count; i++)
                {
                    string item_clearingID = null;
                    string item_curid = null;
                    double item_fund = 0;
                    string remarkS = null;
                    string type = null;

                    if (dataGridView.Rows[i].Cells[0].Value != null)
                    {
                        item_clearingID = dataGridView.Rows[i].Cells[0].Value.ToString();
                    }
                    if (dataGridView.Rows[i].Cells[2].Value != null)
                    {
                        // The currency name shown in the cell is mapped back to an Id, and an
                        // unknown name gives null.
                        item_curid = GetCurrencyIDByName(dataGridView.Rows[i].Cells[2].Value.ToString());
                    }
                    if (dataGridView.Rows[i].Cells[3].Value != null)
                    {
                        // The type name is mapped back to its Id by DataUtil.GetAdjustTypeId, and
                        // an empty result is rejected further down.
                        type = DataUtil.GetAdjustTypeId(dataGridView.Rows[i].Cells[3].Value.ToString());
                    }
                    // An empty amount cell leaves the amount at 0. Text that doesn't parse aborts
                    // the whole batch.
                    if (dataGridView.Rows[i].Cells[4].Value != null && !double.TryParse(dataGridView.Rows[i].Cells[4].Value.ToString(), out item_fund))
                    {
                        MessageBox.Show(this, "调整金额格式不正确!", "提示", "确定");
                        return;
                    }
                    if (dataGridView.Rows[i].Cells[5].Value != null)
                    {
                        remarkS = dataGridView.Rows[i].Cells[5].Value.ToString();
                    }
                    // Any invalid row stops the loop with a message, and nothing from the batch is
                    // sent.
                    if (string.IsNullOrEmpty(item_clearingID))
                    {
                        MessageBox.Show(this, "会员编码不能为空!", "提示", "确定");
                        return;
                    }
                    if (item_clearingID.Equals("000000000"))
                    {
                        MessageBox.Show(this, "请不要对系统保留结算会员进行操作!", "提示", "确定");
                        return;
                    }
                    if (string.IsNullOrEmpty(item_curid))
                    {
                        MessageBox.Show(this, "币种必须是当前可用币种!", "提示", "确定");
                        return;
                    }
                    if (string.IsNullOrEmpty(type))
                    {
                        MessageBox.Show(this, "类型不是可调整类型!", "提示", "确定");
                        return;
                    }
                    // The parsed double is formatted back to text before conversion. For example,
                    // under a culture with comma thousands separators the cell "1,000.50" parses
                    // to 1000.5 and becomes "1000.5".
                    fundAdjust.Add(new FundAdjustRequestInfo
                    {
                        ClearingID = item_clearingID,
                        CurID = item_curid,
                        Fund = MoneyTransfer.AccountDisplayToStorage(item_fund.ToString()),
                        Remark = remarkS,
                        TypeID = type
                    });

                }

                // A count above zero means the grid had at least one row, because every row is
                // either added to the list or ends the method with a message.
                if (fundAdjust.Count > 0)
                {
                    // The dialog returns the index of the pressed button, so 0 is "确定".
                    if (MessageBox.Show(this, "是否确认调整？", "提示", new string[] { "确定", "取消" }, 1) == 0)
                    {
                        this.dataGridView.ClearSelection();
                        // The whole list goes out as a single request.
                        var messageOut = FundAdjust.Request.Create(fundAdjust);
                        var sn = this.sender.Send(messageOut);
                        if (sn != 0)
                        {
                            this.AddSequence(sn);
                        }
                        else
                        {
                            MessageBox.Show(this, "发送消息失败!", "提示", "确定");
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, "没有需要调整的数据!", "提示", "确定");
                }
            }
        }

        private void resetButton_Click(object sender, EventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// The grid is cleared only when leaving import mode, so history rows stay after a reset in
        /// single mode. The CurQuery_ fields are not touched, so paging still follows the last
        /// query.
        /// </summary>
        private void Reset()
        {
            if (queryButton.Enabled == false)
            {
                dataGridView.Rows.Clear();
                queryButton.Enabled = true;
                turnPageControl.Enabled = true;
            }
            this.clearingId.Text = this.clearingName.Text = this.remark.Text = this.txtFundAvlb.Text = string.Empty;
            this.amount.Value = 0.0;
            // The currency goes back to the active market's exchange currency, the same default
            // the constructor sets.
            this.curId.SelectedItem = DataInit.GetCurrencyInfo(DataInit.GetExchangeInfo(Runtime.RuntimeValues.ActiveMarketId).CurId);
            // With no type selected, a single adjustment is refused until one is chosen, and a
            // query sends an empty type.
            this.cboxAdjustType.SelectedItem = null;
        }

        /// <summary>
        /// A failed send is ignored here without any message, and the pager keeps its current
        /// values.
        /// </summary>
        private void TurnPageControl_Paged(object sender, DataEventArgs<int, int, TurnPageType> e)
        {
            int start = e.Data1;
            int limit = e.Data2;

            // Paging reuses the saved filters and changes only start and limit.
            var message = FundAdjustQuery.Request.Create(CurQuery_memberId, CurQuery_curId, CurQuery_type, CurQuery_fund, start, limit);
            var sn = this.sender.Send(message);
            if (sn != 0)
            {
                AddSequence(sn);
            }
        }

        /// <summary>
        /// Loads a sheet into the grid and switches to import mode, in which the query button and
        /// pager are disabled until Reset.
        /// </summary>
        private void importButton_Click(object sender, EventArgs e)
        {
            // A null result or missing Tables counts as a failed read. Only the first sheet is
            // used, and sheet columns map to grid columns by position.
            DataSet data = ImportExcel.Import(true);
            if (data == null || data.Tables == null)
            {
                MessageBox.Show(this,"获取Excel导入数据失败!", "提示","确定");
                return;
            }

            // A read with no tables changes nothing and leaves the screen in its current mode.
            if (data.Tables.Count > 0)
            {
                //禁用查询分页
                //禁用查询
                turnPageControl.Enabled = false;
                queryButton.Enabled = false;

                var rows = new DataGridViewRow[data.Tables[0].Rows.Count];
                for (int i = 0; i < data.Tables[0].Rows.Count; i++)
                {
                    rows[i] = new DataGridViewRow();
                    var items = new List<string>();
                    // Sheet columns beyond the grid's column count are dropped, and a sheet with
                    // fewer columns leaves the trailing cells empty.
                    for (int j = 0; j < data.Tables[0].Columns.Count; j++)
                    {
                        if (j < dataGridView.Columns.Count)
                        {
                            // Empty sheet cells arrive as DBNull rather than null, and DBNull's
                            // ToString gives an empty string, so they also become empty text.
                            if (data.Tables[0].Rows[i][j] != null)
                            {
                                items.Add(data.Tables[0].Rows[i][j].ToString());
                            }
                            else
                            {
                                items.Add("");
                            }
                        }
                    }

                    // The values go in by position, which is how adjustButton_Click reads them
                    // back.
                    rows[i].CreateCells(dataGridView, items.ToArray());
                }

                // The grid is cleared even when the sheet has no rows. Adjusting then reports that
                // there is nothing to adjust.
                this.dataGridView.Rows.Clear();
                if (rows.Length > 0)
                {
                    this.dataGridView.Rows.AddRange(rows);
                }
            }
        }

        /// <summary>
        /// Scans DataInit.Currencies in order. The caller only passes a name taken from a non-null
        /// cell.
        /// </summary>
        private string GetCurrencyIDByName(string CurName)
        {
            string CurrencyID = null;
            for (int i = 0; i < DataInit.Currencies.Length; i++)
            {
                // Both names are trimmed before comparing. The first match wins, and an unknown
                // name returns null, which the batch check rejects.
                if (DataInit.Currencies[i].Name != null && DataInit.Currencies[i].Name.Trim() == CurName.Trim())
                {
                    CurrencyID = DataInit.Currencies[i].Id;
                    break;
                }
            }
            return CurrencyID;
        }

        /// <summary>
        /// Custom comparison is applied only to column 4, the amount. Every other column uses the
        /// grid's default comparison.
        /// </summary>
        private void dataGridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.Column.Index == 4)
            {
                try
                {
                    // Amounts are displayed with thousands separators, so commas are stripped
                    // before comparing. For example, "1,234.50" against "987.00" gives 1234.5 −
                    // 987 > 0, so the result is 1.
                    e.SortResult = Convert.ToDouble(e.CellValue1.ToString().Replace(",", "")) - Convert.ToDouble(e.CellValue2.ToString().Replace(",", "")) > 0 ? 1 : Convert.ToDouble(e.CellValue1.ToString().Replace(",", "")) - Convert.ToDouble(e.CellValue2.ToString().Replace(",", "")) < 0 ? -1 : 0;
                    // If either value fails to convert, Handled stays false and the grid falls
                    // back to its default comparison.
                    e.Handled = true;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base class release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the input fields in a six-column table, a button row, a caption
        /// strip, the pager docked at the bottom and the read-only, full-row-select history grid
        /// filling the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.cboxAdjustType = new ComboBox();
            this.clearingId = new FuzzySearchTextBox();
            this.clearingName = new TextBox();
            this.remark = new TextBox();
            this.curId = new ComboBox();
            this.label2 = new Label();
            this.txtFundAvlb = new TextBox();
            this.amount = new MoneyTextBox();
            this.queryButton = new Button();
            this.importButton = new Button();
            this.adjustButton = new Button();
            this.resetButton = new Button();
            this.turnPageControl = new TurnPageControl();
            this.dataGridView = new DataGridView();
            this.dataGridViewTextBoxColumn40 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn41 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn42 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn43 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn46 = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            GroupBox groupBox1 = new GroupBox();
            Label label5 = new Label();
            Label label4 = new Label();
            Label label1 = new Label();
            Label label11 = new Label();
            Label label3 = new Label();
            Label label7 = new Label();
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
            groupBox1.Size = new Size(800, 135);
            groupBox1.TabIndex = 9;
            groupBox1.TabStop = false;
            groupBox1.Text = "可用资金调整相关信息";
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
            this.tableLayoutPanel2.Controls.Add(this.cboxAdjustType, 3, 1);
            this.tableLayoutPanel2.Controls.Add(label5, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.clearingId, 1, 0);
            this.tableLayoutPanel2.Controls.Add(label4, 0, 0);
            this.tableLayoutPanel2.Controls.Add(label1, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.clearingName, 3, 0);
            this.tableLayoutPanel2.Controls.Add(label11, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.remark, 1, 2);
            this.tableLayoutPanel2.Controls.Add(label3, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.curId, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label2, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtFundAvlb, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.amount, 5, 1);
            this.tableLayoutPanel2.Controls.Add(label7, 4, 1);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(3, 19);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new Size(794, 113);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // cboxAdjustType
            // 
            this.cboxAdjustType.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.cboxAdjustType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboxAdjustType.FormattingEnabled = true;
            this.cboxAdjustType.Location = new Point(368, 33);
            this.cboxAdjustType.Name = "cboxAdjustType";
            this.cboxAdjustType.Size = new Size(159, 25);
            this.cboxAdjustType.TabIndex = 55;
            // 
            // label5
            // 
            label5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label5.AutoSize = true;
            label5.Location = new Point(268, 30);
            label5.Name = "label5";
            label5.Size = new Size(94, 30);
            label5.TabIndex = 54;
            label5.Text = "调整类型:";
            label5.TextAlign = ContentAlignment.MiddleRight;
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
            label4.Size = new Size(94, 30);
            label4.TabIndex = 14;
            label4.Text = "会员编码:";
            label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Location = new Point(268, 0);
            label1.Name = "label1";
            label1.Size = new Size(94, 30);
            label1.TabIndex = 5;
            label1.Text = "会员名称:";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // clearingName
            // 
            this.clearingName.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.clearingName.Enabled = false;
            this.clearingName.Location = new Point(368, 3);
            this.clearingName.MaxLength = 60;
            this.clearingName.Name = "clearingName";
            this.clearingName.Size = new Size(159, 23);
            this.clearingName.TabIndex = 9;
            // 
            // label11
            // 
            label11.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label11.AutoSize = true;
            label11.Location = new Point(3, 60);
            label11.Name = "label11";
            label11.Size = new Size(94, 53);
            label11.TabIndex = 46;
            label11.Text = "备注:";
            label11.TextAlign = ContentAlignment.MiddleRight;
            // 
            // remark
            // 
            this.remark.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel2.SetColumnSpan(this.remark, 5);
            this.remark.Location = new Point(103, 63);
            this.remark.MaxLength = 200;
            this.remark.Multiline = true;
            this.remark.Name = "remark";
            this.remark.Size = new Size(688, 47);
            this.remark.TabIndex = 51;
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label3.AutoSize = true;
            label3.Location = new Point(3, 30);
            label3.Name = "label3";
            label3.Size = new Size(94, 30);
            label3.TabIndex = 15;
            label3.Text = "币种:";
            label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // curId
            // 
            this.curId.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.curId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.curId.FormattingEnabled = true;
            this.curId.Location = new Point(103, 33);
            this.curId.Name = "curId";
            this.curId.Size = new Size(159, 25);
            this.curId.TabIndex = 48;
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(533, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(93, 30);
            this.label2.TabIndex = 52;
            this.label2.Text = "可用资金:";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtFundAvlb
            // 
            this.txtFundAvlb.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtFundAvlb.Enabled = false;
            this.txtFundAvlb.Location = new Point(632, 3);
            this.txtFundAvlb.MaxLength = 60;
            this.txtFundAvlb.Name = "txtFundAvlb";
            this.txtFundAvlb.Size = new Size(159, 23);
            this.txtFundAvlb.TabIndex = 53;
            // 
            // amount
            // 
            this.amount.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.amount.Location = new Point(632, 33);
            this.amount.Multiline = true;
            this.amount.Name = "amount";
            this.amount.Size = new Size(159, 24);
            this.amount.TabIndex = 39;
            // 
            // label7
            // 
            label7.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label7.AutoSize = true;
            label7.Location = new Point(533, 30);
            label7.Name = "label7";
            label7.Size = new Size(93, 30);
            label7.TabIndex = 38;
            label7.Text = "金额:";
            label7.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 5;
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel4.Controls.Add(this.queryButton, 1, 0);
            tableLayoutPanel4.Controls.Add(this.importButton, 4, 0);
            tableLayoutPanel4.Controls.Add(this.adjustButton, 3, 0);
            tableLayoutPanel4.Controls.Add(this.resetButton, 2, 0);
            tableLayoutPanel4.Dock = DockStyle.Top;
            tableLayoutPanel4.Location = new Point(0, 135);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 1;
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel4.Size = new Size(800, 30);
            tableLayoutPanel4.TabIndex = 42;
            // 
            // queryButton
            // 
            this.queryButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.queryButton.Location = new Point(483, 3);
            this.queryButton.Name = "queryButton";
            this.queryButton.Size = new Size(74, 24);
            this.queryButton.TabIndex = 11;
            this.queryButton.Text = "查询";
            this.queryButton.UseVisualStyleBackColor = true;
            this.queryButton.Click += new EventHandler(this.queryButton_Click);
            // 
            // importButton
            // 
            this.importButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.importButton.Location = new Point(723, 3);
            this.importButton.Name = "importButton";
            this.importButton.Size = new Size(74, 24);
            this.importButton.TabIndex = 38;
            this.importButton.Text = "导入调整";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new EventHandler(this.importButton_Click);
            // 
            // adjustButton
            // 
            this.adjustButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.adjustButton.Location = new Point(643, 3);
            this.adjustButton.Name = "adjustButton";
            this.adjustButton.Size = new Size(74, 24);
            this.adjustButton.TabIndex = 37;
            this.adjustButton.Text = "调整";
            this.adjustButton.UseVisualStyleBackColor = true;
            this.adjustButton.Click += new EventHandler(this.adjustButton_Click);
            // 
            // resetButton
            // 
            this.resetButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.resetButton.Location = new Point(563, 3);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new Size(74, 24);
            this.resetButton.TabIndex = 38;
            this.resetButton.Text = "重置";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new EventHandler(this.resetButton_Click);
            // 
            // tsp1
            // 
            tsp1.GripStyle = ToolStripGripStyle.Hidden;
            tsp1.Items.AddRange(new ToolStripItem[] { toolStripLabel1 });
            tsp1.Location = new Point(0, 165);
            tsp1.Name = "tsp1";
            tsp1.Size = new Size(800, 25);
            tsp1.TabIndex = 43;
            tsp1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Size = new Size(104, 22);
            toolStripLabel1.Text = "可用资金调整记录";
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
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.dataGridViewTextBoxColumn40,
                this.dataGridViewTextBoxColumn41,
                this.dataGridViewTextBoxColumn42,
                this.Column3,
                this.dataGridViewTextBoxColumn43,
                this.dataGridViewTextBoxColumn46,
                this.Column1,
                this.Column2});
            this.dataGridView.Dock = DockStyle.Fill;
            this.dataGridView.Location = new Point(0, 190);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new Size(800, 385);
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
            // dataGridViewTextBoxColumn42
            // 
            this.dataGridViewTextBoxColumn42.HeaderText = "币种";
            this.dataGridViewTextBoxColumn42.Name = "dataGridViewTextBoxColumn42";
            this.dataGridViewTextBoxColumn42.ReadOnly = true;
            this.dataGridViewTextBoxColumn42.Width = 57;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "类型";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 60;
            // 
            // dataGridViewTextBoxColumn43
            // 
            this.dataGridViewTextBoxColumn43.HeaderText = "调整可用资金";
            this.dataGridViewTextBoxColumn43.Name = "dataGridViewTextBoxColumn43";
            this.dataGridViewTextBoxColumn43.ReadOnly = true;
            this.dataGridViewTextBoxColumn43.Width = 145;
            // 
            // dataGridViewTextBoxColumn46
            // 
            this.dataGridViewTextBoxColumn46.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn46.HeaderText = "备注";
            this.dataGridViewTextBoxColumn46.Name = "dataGridViewTextBoxColumn46";
            this.dataGridViewTextBoxColumn46.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "操作员";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 80;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "操作时间";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 130;
            // 
            // FundAdjustControl
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.turnPageControl);
            this.Controls.Add(tsp1);
            this.Controls.Add(tableLayoutPanel4);
            this.Controls.Add(groupBox1);
            this.Margin = new Padding(0);
            this.Name = "FundAdjustControl";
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
    }
}
