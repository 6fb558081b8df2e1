/*
 * Sends contract, goods, trading-hour, trading-strategy and clearing-price requests through the
 * sender field, then handles the replies that fill the contract grid, the deposit grid and several
 * combo boxes. Each request that Send accepts returns a nonzero sequence, which is registered with
 * AddSequence; zero means the send failed, and the user is told to check the connection. Each
 * response handler first calls RemoveSequence with the sequence in Data2 and only continues when
 * it returns true, then reads the result code from Data3 and the payload from Data1. UI changes go
 * through BeginInvoke, which runs them on the thread that owns the control's handle. The handlers
 * share contractDict, the cached strategy and price lists, the selected* values used to restore
 * selections, and the isShowcontract flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALRITIA.Net;
using JALRITIA.Utils;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using JALRITIA.DORVITEC.Manage.Data.Trade.Strategy;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;
using Message = JALRITIA.Net.Message;

namespace JALRITIA.DORVITEC.Manage.Trade
{
    public partial class ContractControl
    {
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Nothing is read from the form or sent unless ValidateInput accepts the input.
            if (!ValidateInput())
            {
                return;
            }
            // GetContractInfo builds the contract from the current form fields; the outcome
            // arrives later in EditResponse.
            Contract contractInfo = GetContractInfo();
            EditRequest(contractInfo);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Deletion uses the ID in the text box, so an empty box makes the click do nothing.
            string contractID = txtContractID.Text;
            if (!string.IsNullOrEmpty(contractID))
            {
                // The result is compared with 1, the index of 取消 in the button array, and that
                // result returns without sending a delete.
                if (MessageBox.Show(this, "确认删除选中合约？", "提示", new string[] { "确定", "取消" }, 1) == 1)
                {
                    return;
                }
                DeleteRequest(contractID);
            }
        }

        #region 请求
        /// <summary>
        /// Each query-all request follows one pattern: nothing is sent while sender is null, a
        /// nonzero sequence is registered with an empty tag so the matching reply passes
        /// RemoveSequence, and zero is treated as a failed send.
        /// </summary>
        void GoodsQueryAllRequest()
        {
            if (sender != null)
            {
                long sequence = sender.Send(GoodsRequest.GoodsQueryAllRequest(), null, null);
                if (sequence != 0)
                {
                    AddSequence(sequence, string.Empty);
                }
                else
                {
                    MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
                }
            }
        }

        /// <summary>
        /// Fetches every trading-hour strategy in one message with no paging arguments; a failed
        /// send only shows a dialog and leaves cbbTradingHour unchanged.
        /// </summary>
        void TradingHourStrategyQueryRequest()
        {
            if (sender != null)
            {
                long sequence = sender.Send(TradingHoursRequest.TradingHoursQueryAll(), null, null);
                if (sequence != 0)
                {
                    AddSequence(sequence, string.Empty);
                }
                else
                {
                    MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
                }
            }
        }

        /// <summary>
        /// Same pattern as the trading-hour query, for the full trading-strategy list.
        /// </summary>
        void TradingStrategyQueryRequest()
        {
            if (sender != null)
            {
                long sequence = sender.Send(TradingStrategyRequest.TradingStrategyQueryAllRequest(), null, null);
                if (sequence != 0)
                {
                    AddSequence(sequence, string.Empty);
                }
                else
                {
                    MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
                }
            }
        }

        /// <summary>
        /// The clearing-price types returned on success are bound to three combo boxes at once by
        /// ClearingPriceTypeQueryResponse.
        /// </summary>
        void ClearingPriceTypeQueryRequest()
        {
            if (sender != null)
            {
                long sequence = sender.Send(ClearingPriceRequest.ClearingPriceQueryAllRequest(), null, null);
                if (sequence != 0)
                {
                    AddSequence(sequence, string.Empty);
                }
                else
                {
                    MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
                }
            }
        }

        void AddRequest(Contract contract)
        {
            if (sender != null)
            {
                // A null message from ContractAddRequest skips the send: no sequence is registered
                // and no dialog appears.
                Message message = ContractRequest.ContractAddRequest(contract);
                if (message != null)
                {
                    long sequence = sender.Send(message, null, null);
                    if (sequence != 0)
                    {
                        AddSequence(sequence, string.Empty);
                    }
                    else
                    {
                        MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
                    }
                }
            }
        }

        void QueryRequest(int start, int limit)
        {
            // The grid is cleared before any check, so it ends up empty even when sender is null
            // or the send fails.
            dgvContracts.Rows.Clear();
            Contract contract = GetContractQueryInfo();
            // The filter is stored in CurQueryContractInfo before sending, so it is recorded even
            // when no message goes out.
            CurQueryContractInfo = contract;
            if (sender != null)
            {
                // start and limit are handed to ContractQueryRequest as paging arguments; the
                // returned value is the same kind of sequence the other requests register.
                long startword = sender.Send(ContractRequest.ContractQueryRequest(contract, start, limit, true), null, null);
                if (startword != 0)
                {
                    AddSequence(startword, string.Empty);
                }
                else
                {
                    MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
                }
            }
        }

        void EditRequest(Contract contract)
        {
            if (sender != null)
            {
                // Like AddRequest, a null message from ContractEditRequest means nothing is sent
                // and no feedback is shown.
                Message message = ContractRequest.ContractEditRequest(contract);
                if (message != null)
                {
                    long sequence = sender.Send(message, null, null);
                    if (sequence != 0)
                    {
                        AddSequence(sequence, string.Empty);
                    }
                    else
                    {
                        MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
                    }
                }
            }
        }

        void DeleteRequest(string contractID)
        {
            if (sender != null)
            {
                // Only the ID is sent; on success DeleteResponse resets the form and re-runs the
                // query so the grid is rebuilt from the server.
                long sequence = sender.Send(ContractRequest.ContractDeleteRequest(contractID), null, null);
                if (sequence != 0)
                {
                    AddSequence(sequence, string.Empty);
                }
                else
                {
                    MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
                }
            }
        }

        #endregion

        #region 响应

        void TradingHourStrategyQueryResponse(object sender, EventArgs e)
        {
            // The event args are cast to DataEventArgs<object, long, int>: Data1 is the payload,
            // Data2 the request sequence, Data3 the result code.
            DataEventArgs<object, long, int> args = e as DataEventArgs<object, long, int>;
            // Processing continues only when RemoveSequence returns true for this reply's
            // sequence, the value AddSequence registered when the request was sent.
            if (RemoveSequence(args.Data2))
            {
                int code = args.Data3;
                if (code == (int)ErrorCode.ECodeSuccess)
                {
                    List<TradingHourStrategy> startegys = args.Data1 as List<TradingHourStrategy>;
                    // A wrong-typed or empty list leaves hourStrategies and the combo box as they
                    // were.
                    if (startegys != null && startegys.Count > 0)
                    {
                        // hourStrategies is replaced on the handler's thread before the UI update
                        // is queued.
                        hourStrategies = startegys;
                        BeginInvoke(new Action<List<TradingHourStrategy>>((System.Collections.Generic.List<TradingHourStrategy> sts) =>
                        {
                            cbbTradingHour.Text = string.Empty;
                            DataUtil.BindComboBoxData<TradingHourStrategy>(sts, this.cbbTradingHour, "Name", "ID");

                            // The previous selection is restored by ID; when no strategy matches,
                            // Find returns null and the combo box ends with no selected item.
                            if (selectedTradingHourStrategy != null)
                            {
                                if (selectedTradingHourStrategy.ID.HasValue)
                                {
                                    this.cbbTradingHour.SelectedItem = sts.Find((TradingHourStrategy data) =>
                                    {
                                        return data.ID.Equals(selectedTradingHourStrategy.ID);
                                    }
                                    );
                                }
                            }
                            cbbTradingHour.Sorted = true;

                            // Names are deduplicated before they feed autocomplete, so strategies
                            // named A, B, A give the suggestions [A, B].
                            List<string> strs = new List<string>();
                            foreach (TradingHourStrategy s in startegys)
                            {
                                if (!strs.Contains(s.Name))
                                {
                                    strs.Add(s.Name);
                                }
                            }
                            cbbTradingHour.AutoCompleteCustomSource.Clear();
                            cbbTradingHour.AutoCompleteCustomSource.AddRange(strs.ToArray());
                            // Suggest mode with CustomSource makes the dropdown offer entries from
                            // the deduplicated names as the user types.
                            cbbTradingHour.AutoCompleteMode = AutoCompleteMode.Suggest;
                            cbbTradingHour.AutoCompleteSource = AutoCompleteSource.CustomSource;
                        }), startegys);
                    }
                }
                else
                {
                    Logger.Error("查询交易时间信息失败 code: {0}", Resources.GetResultCode(code));
                }
            }
        }

        void TradingStrategyQueryResponse(object sender, EventArgs e)
        {
            DataEventArgs<object, long, int> args = e as DataEventArgs<object, long, int>;
            if (RemoveSequence(args.Data2))
            {
                int code = args.Data3;
                if (code == (int)ErrorCode.ECodeSuccess)
                {
                    List<TradingStrategy> startegys = args.Data1 as List<TradingStrategy>;
                    if (startegys != null && startegys.Count > 0)
                    {
                        tradingStrategies = startegys;
                        // The lambda reads the captured startegys instead of its own parameter;
                        // both are the same list handed to BeginInvoke.
                        BeginInvoke(new Action<List<TradingStrategy>>((System.Collections.Generic.List<TradingStrategy> stratgies) =>
                        {
                            cbbTradingStrategy.Text = string.Empty;
                            DataUtil.BindComboBoxData<TradingStrategy>(startegys, this.cbbTradingStrategy, "Name", "ID");
                            // Unlike the trading-hour case, there is no HasValue check; the match
                            // compares ID with the stored selection's ID.
                            if (selectedTradingStrategy != null)
                            {
                                cbbTradingStrategy.SelectedItem = startegys.Find((TradingStrategy data) =>
                                {
                                    return data.ID.Equals(selectedTradingStrategy.ID);
                                });
                            }
                            cbbTradingStrategy.Sorted = true;
                            List<string> strs = new List<string>();
                            foreach (TradingStrategy s in startegys)
                            {
                                if (!strs.Contains(s.Name))
                                {
                                    strs.Add(s.Name);
                                }
                            }
                            cbbTradingStrategy.AutoCompleteCustomSource.Clear();
                            cbbTradingStrategy.AutoCompleteCustomSource.AddRange(strs.ToArray());
                            cbbTradingStrategy.AutoCompleteMode = AutoCompleteMode.Suggest;
                            cbbTradingStrategy.AutoCompleteSource = AutoCompleteSource.CustomSource;
                        }), startegys);
                    }
                }
                else
                {
                    Logger.Error("查询交易策略失败 code: {0}", Resources.GetResultCode(code));
                }
            }
        }

        /// <summary>
        /// Handles the detail of one trading strategy and shows its deposit-rate list in
        /// dgvDepositChange, one row per entry.
        /// </summary>
        void TradingStrategyContentResponse(object sender, EventArgs e)
        {
            DataEventArgs<object, long, int> args = e as DataEventArgs<object, long, int>;
            if (RemoveSequence(args.Data2))
            {
                int code = args.Data3;
                if (code == (int)ErrorCode.ECodeSuccess)
                {
                    TradingStrategy s = args.Data1 as TradingStrategy;
                    // The strategy, its DepositStrategy and the DepositRateList must all be
                    // non-null, or the grid is left untouched.
                    if (s != null && s.DepositStrategy != null && s.DepositStrategy.DepositRateList != null)
                    {
                        dgvDepositChange.BeginInvoke(new Action<DepositStrategy>((DepositStrategy st) =>
                        {
                            // isShowcontract acts as a one-shot flag: when it is set, the existing
                            // rows are kept and overwritten in place and the flag is cleared;
                            // otherwise the grid is rebuilt with exactly one row per rate entry.
                            if (!isShowcontract)
                            {
                                dgvDepositChange.Rows.Clear();
                                dgvDepositChange.Rows.Add(st.DepositRateList.Count);
                            }
                            else
                            {
                                isShowcontract = false;
                            }
                            for (int i = 0; i < st.DepositRateList.Count; i++)
                            {
                                // Rows are added when a kept grid has fewer rows than entries;
                                // with 2 existing rows and 4 entries, rows are added at i = 2 and
                                // 3. Existing rows beyond the entry count are not removed.
                                if (i >= dgvDepositChange.Rows.Count)
                                {
                                    dgvDepositChange.Rows.Add();
                                }
                                // Column 0 holds a 1-based ordinal; column 1 is not written here.
                                dgvDepositChange.Rows[i].Cells[0].Value = (i + 1).ToString();
                                // Column 2 shows the buy value and column 3 the sell value; when
                                // the matching Rate flag is true, the value is converted as a rate
                                // and gets a % suffix, otherwise as an absolute amount. A null Buy
                                // or Sell leaves that cell's previous content.
                                if (st.DepositRateList[i].Buy != null)
                                    dgvDepositChange.Rows[i].Cells[2].Value = st.DepositRateList[i].BuyRate ? DespositTransfer.DepositToDisplay(true, (long)(st.DepositRateList[i].Buy)).ToString() + "%" : DespositTransfer.DepositToDisplay(false, (long)(st.DepositRateList[i].Buy)).ToString();
                                if (st.DepositRateList[i].Sell != null)
                                    dgvDepositChange.Rows[i].Cells[3].Value = st.DepositRateList[i].SellRate ? DespositTransfer.DepositToDisplay(true, (long)(st.DepositRateList[i].Sell)).ToString() + "%" : DespositTransfer.DepositToDisplay(false, (long)(st.DepositRateList[i].Sell)).ToString();
                            }
                        }), s.DepositStrategy);
                    }
                }
                else
                {
                    Logger.Error("查询交易策略失败 code: {0}", Resources.GetResultCode(code));
                }
            }
        }

        void ClearingPriceTypeQueryResponse(object sender, EventArgs e)
        {
            DataEventArgs<object, long, int> args = e as DataEventArgs<object, long, int>;
            if (RemoveSequence(args.Data2))
            {
                int code = args.Data3;
                if (code == (int)ErrorCode.ECodeSuccess)
                {
                    // One list of clearing-price types is bound to cbbClearingPrice,
                    // cbbBalancePrice and cbbDeliveryPrice, and each box restores its own
                    // selected* value by ID.
                    List<ClearingPriceType> types = args.Data1 as List<ClearingPriceType>;
                    if (types != null && types.Count > 0)
                    {
                        this.clearingPriceTypes = types;
                        // Inside this delegate, clearingPriceTypes names the delegate parameter,
                        // which is why the field assignment above uses this.
                        BeginInvoke(new Action<List<ClearingPriceType>>(delegate(List<ClearingPriceType> clearingPriceTypes)
                        {
                            DataUtil.BindComboBoxData<ClearingPriceType>(clearingPriceTypes, this.cbbClearingPrice, "Description", "ID");
                            if (selectedClearingPrice != null)
                            {
                                cbbClearingPrice.SelectedItem = clearingPriceTypes.Find(delegate(ClearingPriceType data)
                                {
                                    return data.ID.Equals(selectedClearingPrice.ID);
                                });
                            }
                            DataUtil.BindComboBoxData<ClearingPriceType>(clearingPriceTypes, this.cbbBalancePrice, "Description", "ID");
                            if (selectedBalancePrice != null)
                            {
                                cbbBalancePrice.SelectedItem = clearingPriceTypes.Find(delegate(ClearingPriceType data)
                                {
                                    return data.ID.Equals(selectedBalancePrice.ID);
                                });
                            }
                            DataUtil.BindComboBoxData<ClearingPriceType>(clearingPriceTypes, this.cbbDeliveryPrice, "Description", "ID");
                            if (selectedDeliveryPrice != null)
                            {
                                cbbDeliveryPrice.SelectedItem = clearingPriceTypes.Find(delegate(ClearingPriceType data)
                                {
                                    return data.ID.Equals(selectedDeliveryPrice.ID);
                                });
                            }
                        }), types);
                    }
                }
                else
                {
                    Logger.Error(" code: {0}", Resources.GetResultCode(code));
                }
            }
        }

        /// <summary>
        /// Fills a grid row from the form fields, not from the server reply, and also stores that
        /// contract in contractDict.
        /// </summary>
        void FillContractGrid(DataGridViewRow row)
        {
            Contract contractInfo = GetContractInfo();
            // contractDict is keyed by ContractID: an existing key is overwritten and a new one is
            // added; when the dictionary is null, caching is skipped.
            if (contractDict != null)
            {
                if (contractDict.ContainsKey(contractInfo.ContractID))
                {
                    contractDict[contractInfo.ContractID] = contractInfo;
                }
                else
                {
                    contractDict.Add(contractInfo.ContractID, contractInfo);
                }
            }
            // A null, empty or whitespace-only exchange ID is shown as
            // ContractRequest.GetActiveMarketId(); the cached contract keeps its blank value.
            if (contractInfo.ExchangeID == null || string.IsNullOrEmpty(contractInfo.ExchangeID.Trim()))
            {
                row.Cells[1].Value = ContractRequest.GetActiveMarketId();
            }
            else
            {
                row.Cells[1].Value = contractInfo.ExchangeID;
            }
            row.Cells[2].Value = contractInfo.ContractID;
            row.Cells[3].Value = contractInfo.ContractName;
            row.Cells[4].Value = DataUtil.GetContractTypeStr(contractInfo.ContractType);
            // Column 5 gets the raw GoodsID here, whereas GetContractGrid shows the goods name
            // followed by the contract ID in brackets.
            row.Cells[5].Value = contractInfo.GoodsID;
            row.Cells[6].Value = DataUtil.GetContractStateStr(contractInfo.State);
        }

        void AddResponse(object sender, EventArgs e)
        {
            DataEventArgs<object, long, int> args = e as DataEventArgs<object, long, int>;
            if (RemoveSequence(args.Data2))
            {
                int code = args.Data3;
                if (code == (int)ErrorCode.ECodeSuccess)
                {
                    BeginInvoke(new EventHandler(delegate(object st, EventArgs et)
                    {
                        // contractDict may not exist yet if no query has succeeded, and
                        // FillContractGrid would then skip the cache, so it is created first.
                        if (contractDict == null)
                        {
                            contractDict = new Dictionary<string, Contract>();
                        }
                        // The new row is appended to the current page without re-querying, and the
                        // paging values in tpcContracts are not updated.
                        int rowIndex = dgvContracts.Rows.Add();
                        DataGridViewRow row = dgvContracts.Rows[rowIndex];
                        // FillContractGrid reads the form fields through GetContractInfo, so it
                        // runs before Reset.
                        FillContractGrid(row);
                        Reset();
                        MessageBox.Show("合约添加成功", "提示", "确定");
                    }));
                }
                else
                {
                    // The failure dialog is also queued onto the UI thread; unlike edit and
                    // delete, a failed add is not logged.
                    this.BeginInvoke(new EventHandler(delegate(object st, EventArgs et)
                    {
                        MessageBox.Show("code" + "：" + Resources.GetResultCode(code), "合约添加失败", "确定");
                    }));
                }
            }
        }

        void QueryResponse(object sender, EventArgs e)
        {
            DataEventArgs<object, long, int> args = e as DataEventArgs<object, long, int>;
            if (RemoveSequence(args.Data2))
            {
                int code = args.Data3;
                if (code == (int)ErrorCode.ECodeSuccess)
                {
                    PageResult<Contract> results = args.Data1 as PageResult<Contract>;
                    // A wrong-typed or empty page leaves the grid empty, since QueryRequest
                    // already cleared it, and the pager values stay as they were.
                    if (results != null && results.Results != null && results.Results.Count > 0)
                    {
                        BeginInvoke(new Action<PageResult<Contract>>((PageResult<Contract> cons) =>
                        {
                            if (contractDict == null)
                            {
                                contractDict = new Dictionary<string, Contract>();
                            }
                            // The cache is cleared so it holds only the contracts of the page
                            // being shown; GetContractGrid refills it while building rows.
                            contractDict.Clear();
                            // Pager values are copied from the server's reply rather than from the
                            // start and limit that were sent.
                            this.tpcContracts.Start = cons.Start;
                            this.tpcContracts.Limit = cons.Limit;
                            this.tpcContracts.TotalSize = cons.TotalSize;
                            // Rows are built detached and added in a single AddRange call, then
                            // the automatic selection is cleared.
                            dgvContracts.Rows.AddRange(GetContractGrid(cons.Results));
                            dgvContracts.ClearSelection();
                        }), results);
                    }
                }
                else
                {
                    Logger.Error("查询合约信息失败 code: {0}", Resources.GetResultCode(code));
                }
            }
        }

        void EditResponse(object sender, EventArgs e)
        {
            DataEventArgs<object, long, int> args = e as DataEventArgs<object, long, int>;
            if (RemoveSequence(args.Data2))
            {
                int code = args.Data3;
                if (code == (int)ErrorCode.ECodeSuccess)
                {
                    BeginInvoke(new EventHandler(delegate(object st, EventArgs et)
                    {
                        // The grid is refreshed by clicking the query button from code; here the
                        // refresh happens before Reset, whereas DeleteResponse resets first.
                        btnQuery.PerformClick();
                        Reset();
                        MessageBox.Show("修改成功", "提示", "确定");
                    }));
                }
                else
                {
                    // A failed edit both shows a dialog on the UI thread and is logged with the
                    // readable result code.
                    this.BeginInvoke(new EventHandler(delegate(object st, EventArgs et)
                    {
                        MessageBox.Show("code" + "：" + Resources.GetResultCode(code), "合约编辑失败", "确定");
                    }));
                    Logger.Error("编辑合约信息失败 code: {0}", Resources.GetResultCode(code));
                }
            }
        }

        void DeleteResponse(object sender, EventArgs e)
        {
            DataEventArgs<object, long, int> args = e as DataEventArgs<object, long, int>;
            if (RemoveSequence(args.Data2))
            {
                int code = args.Data3;
                if (code == (int)ErrorCode.ECodeSuccess)
                {
                    BeginInvoke(new EventHandler(delegate(object st, EventArgs et)
                    {
                        // Reset runs before the query click here, the reverse of EditResponse.
                        Reset();
                        btnQuery.PerformClick();
                        MessageBox.Show("删除合约成功", "提示", "确定");
                    }));
                }
                else
                {
                    // A failed delete both shows a dialog and is logged; the grid is left as it
                    // was.
                    this.BeginInvoke(new EventHandler(delegate(object st, EventArgs et)
                    {
                        MessageBox.Show("code" + "：" + Resources.GetResultCode(code), "合约删除失败", "确定");
                    }));
                    Logger.Error("删除合约信息失败 code: {0}", Resources.GetResultCode(code));
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds detached rows shaped by dgvContracts' columns and skips contracts that are null
        /// or have an empty ContractID.
        /// </summary>
        DataGridViewRow[] GetContractGrid(List<Contract> contracts)
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (Contract contract in contracts)
            {
                if (contract != null && !string.IsNullOrEmpty(contract.ContractID))
                {
                    DataGridViewRow row = new DataGridViewRow();
                    row.CreateCells(dgvContracts);
                    // contractDict must be non-null here, which QueryResponse ensures before
                    // calling; with duplicate ContractIDs the first contract stays in the cache,
                    // but each still gets a row.
                    if (!contractDict.ContainsKey(contract.ContractID))
                    {
                        contractDict.Add(contract.ContractID, contract);
                    }
                    // Column 0 is left unset; cells 1 to 6 follow the same layout as
                    // FillContractGrid.
                    row.Cells[1].Value = contract.ExchangeID;
                    row.Cells[2].Value = contract.ContractID;
                    row.Cells[3].Value = contract.ContractName;
                    row.Cells[4].Value = DataUtil.GetContractTypeStr(contract.ContractType);
                    // Shows whatever DataInit.GetGoodsName returns, followed by the contract ID in
                    // brackets; for contract C1 this reads as the name then [C1].
                    row.Cells[5].Value = DataInit.GetGoodsName(contract.GoodsID, contract.ContractID) + "[" + contract.ContractID + "]";
                    row.Cells[6].Value = DataUtil.GetContractStateStr(contract.State);
                    rows.Add(row);
                }
            }
            return rows.ToArray();
        }

    }
}
