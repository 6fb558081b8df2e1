/*
 * Handles server replies for a contract-management form and turns the form's inputs into Contract
 * objects. Each reply handler reads a DataEventArgs whose Data1 is the payload, Data2 is the value
 * passed to RemoveSequence and Data3 is the result code. A handler goes on only when
 * RemoveSequence returns true; on code 0 it queues its UI work with BeginInvoke, and on any other
 * code it logs the code. The shared state is contractDict, filled by QueryResponse through
 * GetContractGrid and by FillContractGrid, along with the cached lists tradingStrategies and
 * clearingPriceTypes and the isShowcontract flag. GetContractInfo and GetContractQueryInfo copy
 * only non-blank inputs into a new Contract.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using JALRITIA.DORVITEC.Manage.Data.Trade.Strategy;
using JALRITIA.Net;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Manage.Trade
{
    public partial class ContractControlForBroker
    {
        /// <summary>
        /// Caches the returned strategy list in tradingStrategies and rebinds cbbTradingStrategy
        /// with Name as the text and ID as the value. A null or empty list leaves both the cache
        /// and the combo box as they were.
        /// </summary>
        private void TradingStrategyQueryResponse(object sender, EventArgs e)
        {
            DataEventArgs<object, long, int> ee = e as DataEventArgs<object, long, int>;
            // A reply is handled only when RemoveSequence returns true for its Data2. Any other
            // reply is dropped before its result code is read.
            if (!RemoveSequence(ee.Data2)) return;

            int code = ee.Data3;
            if (code == 0)
            {

                List<TradingStrategy> startegys = ee.Data1 as List<TradingStrategy>;


                if (startegys != null && startegys.Count > 0)
                {
                    // The cache is assigned on the calling thread before the UI update is queued,
                    // so it is already current when the queued delegate runs.
                    tradingStrategies = startegys;
                    // BeginInvoke queues the binding onto the control's UI thread and returns at
                    // once. The list passed as the second argument is the same object the delegate
                    // also captures.
                    this.BeginInvoke((Action<List<TradingStrategy>>)((stratgies) =>
                    {
                        DataUtil.BindComboBoxData<TradingStrategy>(startegys, this.cbbTradingStrategy, "Name", "ID");
                        // Sorted orders the items alphabetically by display text.
                        this.cbbTradingStrategy.Sorted = true;
                        // Collects distinct names for auto-complete. For example, two strategies
                        // both named "A" give one suggestion "A".
                        List<string> _AutoCompleteCustomSource = new List<string>();
                        foreach (TradingStrategy strategy in startegys)
                        {
                            if (!_AutoCompleteCustomSource.Contains(strategy.Name))
                                _AutoCompleteCustomSource.Add(strategy.Name);
                        }
                        // The source is cleared before AddRange so that suggestions from an
                        // earlier reply do not pile up.
                        this.cbbTradingStrategy.AutoCompleteCustomSource.Clear();
                        this.cbbTradingStrategy.AutoCompleteCustomSource.AddRange(_AutoCompleteCustomSource.ToArray());
                        // Suggest mode with CustomSource shows a drop-down of matching names taken
                        // from the list built above.
                        this.cbbTradingStrategy.AutoCompleteMode = AutoCompleteMode.Suggest;
                        this.cbbTradingStrategy.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    }),
                    startegys);
                }
            }
            else
            {
                // Resources.GetResultCode turns the numeric code into text for the log.
                Logger.Error("查询交易策略失败 code: {0}", Resources.GetResultCode(code));
            }
        }


        /// <summary>
        /// Writes the buy and sell deposit figures from the returned strategy's DepositRateList
        /// into columns 2 and 3 of dgvDepositChange. Nothing happens unless the strategy, its
        /// DepositStrategy and its DepositRateList are all non-null.
        /// </summary>
        private void TradingStrategyContentResponse(object sender, EventArgs e)
        {
            DataEventArgs<object, long, int> ee = e as DataEventArgs<object, long, int>;
            if (!RemoveSequence(ee.Data2)) return;

            int code = ee.Data3;
            if (code == 0)
            {
                TradingStrategy strategy = ee.Data1 as TradingStrategy;

                if (strategy != null && strategy.DepositStrategy != null && strategy.DepositStrategy.DepositRateList != null)
                {
                    this.dgvDepositChange.BeginInvoke((Action<DepositStrategy>)((st) =>
                    {
                        // When isShowcontract is false, the grid is rebuilt with one empty row per
                        // rate entry. When it is true, the existing rows are kept, along with the
                        // dates in column 1, and the flag is reset so that the next reply rebuilds
                        // the grid.
                        if (!isShowcontract)
                        {
                            this.dgvDepositChange.Rows.Clear();
                            // Rows.Add(count) appends that many blank rows; for example, three
                            // rate entries give rows 0 to 2.
                            this.dgvDepositChange.Rows.Add(st.DepositRateList.Count);
                        }
                        else
                        {
                            isShowcontract = false;
                        }

                        for (int i = 0; i < st.DepositRateList.Count; i++)
                        {
                            // When the existing rows were kept, the grid may have fewer rows than
                            // there are entries. Entries past the last row are skipped.
                            if (i < dgvDepositChange.Rows.Count)
                            {
                                // Column 0 holds a 1-based number, so entry 0 shows "1".
                                dgvDepositChange.Rows[i].Cells[0].Value = (i + 1).ToString();
                                if (st.DepositRateList[i].Buy != null)
                                {
                                    // BuyRate picks the display form. When it is true,
                                    // DepositToDisplay(true, …) is used and "%" is appended;
                                    // otherwise the plain DepositToDisplay(false, …) text is
                                    // shown. A null Buy leaves the cell untouched.
                                    dgvDepositChange.Rows[i].Cells[2].Value = st.DepositRateList[i].BuyRate ? DespositTransfer.DepositToDisplay(true, st.DepositRateList[i].Buy.Value).ToString() + "%" : DespositTransfer.DepositToDisplay(false, st.DepositRateList[i].Buy.Value).ToString();
                                }
                                if (st.DepositRateList[i].Sell != null)
                                {
                                    // Same rule for the sell side, using SellRate to choose the
                                    // form.
                                    dgvDepositChange.Rows[i].Cells[3].Value = st.DepositRateList[i].SellRate ? DespositTransfer.DepositToDisplay(true, st.DepositRateList[i].Sell.Value).ToString() + "%" : DespositTransfer.DepositToDisplay(false, st.DepositRateList[i].Sell.Value).ToString();
                                }
                            }
                        }
                    }),
                        strategy.DepositStrategy);
                }
            }
            else
            {
                Logger.Error("查询交易策略失败 code: {0}", Resources.GetResultCode(code));
            }
        }

        /// <summary>
        /// Caches the clearing price types and binds the same list to the clearing, balance and
        /// delivery price combo boxes, with Description as the text and ID as the value. A null or
        /// empty list changes nothing.
        /// </summary>
        private void ClearingPriceTypeQueryResponse(object sender, EventArgs e)
        {
            DataEventArgs<object, long, int> ee = e as DataEventArgs<object, long, int>;
            if (!RemoveSequence(ee.Data2)) return;
            int code = ee.Data3;
            if (code == 0)
            {
                List<ClearingPriceType> state = ee.Data1 as List<ClearingPriceType>;
                if (state != null && state.Count > 0)
                {
                    // clearingPriceTypes is assigned before the binding is queued.
                    clearingPriceTypes = state;
                    this.BeginInvoke((Action<List<ClearingPriceType>>)((types) =>
                    {
                        DataUtil.BindComboBoxData<ClearingPriceType>(types, cbbClearingPrice, "Description", "ID");
                        DataUtil.BindComboBoxData<ClearingPriceType>(types, cbbBalancePrice, "Description", "ID");
                        DataUtil.BindComboBoxData<ClearingPriceType>(types, cbbDeliveryPrice, "Description", "ID");
                    }),
                       state);
                }
            }
            else
            {
                Logger.Error(" code: {0}", Resources.GetResultCode(code));
            }
        }

        /// <summary>
        /// Puts the contract built from the edit controls into the given row and inserts or
        /// replaces it in contractDict, keyed by ContractID. When contractDict is null, the
        /// dictionary step is skipped but the row is still filled.
        /// </summary>
        private void FillContractGrid(DataGridViewRow row)
        {
            Contract info = GetContractInfo();
            if (contractDict != null)
            {
                if (contractDict.ContainsKey(info.ContractID))
                {
                    contractDict[info.ContractID] = info;
                }
                else
                {
                    contractDict.Add(info.ContractID, info);
                }
            }
            // A null or whitespace-only ExchangeID falls back to
            // ContractRequest.GetActiveMarketId() for column 1.
            if (null == info.ExchangeID || string.IsNullOrEmpty(info.ExchangeID.Trim()))
            {
                row.Cells[1].Value = ContractRequest.GetActiveMarketId();
            }
            else
            {
                row.Cells[1].Value = info.ExchangeID; //交易市场代码
            }
            row.Cells[2].Value = info.ContractID;  //合同约代码
            row.Cells[3].Value = info.ContractName; //合同约名称
            row.Cells[4].Value = DataUtil.GetContractTypeStr(info.ContractType);   //合同约类型
            // Unlike GetContractGrid, which shows the goods name with the contract ID in brackets,
            // this column gets the raw GoodsID.
            row.Cells[5].Value = info.GoodsID; //标的物
            row.Cells[6].Value = DataUtil.GetContractStateStr(info.State);  //状态
        }

        /// <summary>
        /// Handles a paged contract query. It copies the paging values into tpcContracts and
        /// appends the page's rows to dgvContracts. A null page or one with no results leaves the
        /// pager, the grid and contractDict unchanged.
        /// </summary>
        private void QueryResponse(object sender, EventArgs e)
        {
            DataEventArgs<object, long, int> ee = e as DataEventArgs<object, long, int>;

            if (!RemoveSequence(ee.Data2)) return;

            int code = ee.Data3;

            if (code == 0)
            {


                PageResult<Contract> page = ee.Data1 as PageResult<Contract>;
                if (page != null && page.Results != null && page.Results.Count > 0)
                {
                    this.BeginInvoke((Action<PageResult<Contract>>)((cons) =>
                    {
                        // contractDict is created if needed and then cleared, so it holds only
                        // this reply's contracts. This has to happen before GetContractGrid, which
                        // adds to the dictionary and expects it to be non-null.
                        if (contractDict == null)
                        {
                            contractDict = new Dictionary<string, Contract>();
                        }
                        contractDict.Clear();
                        // Start, Limit and TotalSize are copied straight from the reply into the
                        // pager.
                        this.tpcContracts.Start = cons.Start;
                        this.tpcContracts.Limit = cons.Limit;
                        this.tpcContracts.TotalSize = cons.TotalSize;
                        // The rows are added with AddRange; nothing in this handler clears
                        // dgvContracts first.
                        this.dgvContracts.Rows.AddRange(GetContractGrid(cons.Results));
                        // Clearing the selection leaves no row selected after the load.
                        this.dgvContracts.ClearSelection();
                    }),
                       page);
                }
            }
            else
            {
                Logger.Error("查询合约信息失败 code: {0}", Resources.GetResultCode(code));
            }
        }


        /// <summary>
        /// Builds one grid row for each contract that is non-null and has a non-empty ContractID;
        /// other contracts are skipped. Each new ID is recorded in contractDict. When IDs repeat,
        /// the first contract stays in the dictionary, but every occurrence still gets a row.
        /// </summary>
        private DataGridViewRow[] GetContractGrid(List<Contract> contracts)
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (var contract in contracts)
            {
                if (contract != null && !string.IsNullOrEmpty(contract.ContractID))
                {
                    DataGridViewRow row = new DataGridViewRow();
                 
                    // CreateCells gives the row the same column layout as dgvContracts, so the
                    // cell indices below line up. Column 0 is left unset.
                    row.CreateCells(this.dgvContracts);

                    if (!contractDict.ContainsKey(contract.ContractID))
                    {
                        contractDict.Add(contract.ContractID, contract);
                       
                    }

                    row.Cells[1].Value = contract.ExchangeID; //交易市场代码
                    row.Cells[2].Value = contract.ContractID;  //合同约代码
                    row.Cells[3].Value = contract.ContractName; //合同约名称
                    row.Cells[4].Value = DataUtil.GetContractTypeStr(contract.ContractType);   //合同约类型
                    // Shows the goods name followed by the contract ID in brackets; for example,
                    // goods name "X" and contract "C1" give "X[C1]".
                    row.Cells[5].Value = DataInit.GetGoodsName(contract.GoodsID, contract.ContractID) + "[" + contract.ContractID + "]"; //标的物
                    row.Cells[6].Value = DataUtil.GetContractStateStr(contract.State);  //状态
                    rows.Add(row);
                }
            }
            return rows.ToArray();
        }

        /// <summary>
        /// Builds a complete contract from the edit controls. Each field is set only when its input
        /// is non-blank after trimming; otherwise it keeps the Contract default. Several converters
        /// and TryParse calls receive the untrimmed text.
        /// </summary>
        private Contract GetContractInfo()
        {
            Contract contract = new Contract();
            if (!string.IsNullOrEmpty(txtContractID.Text.Trim()))
            {
                contract.ContractID = txtContractID.Text.Trim();
            }
            if (!string.IsNullOrEmpty(txtContractName.Text.Trim()))
            {
                contract.ContractName = txtContractName.Text.Trim();
            }
            if (!string.IsNullOrEmpty(cbbContractType.Text.Trim()))
            {
                ComboBoxData comData1 = cbbContractType.SelectedItem as ComboBoxData;
                contract.ContractType = comData1.DataValue;
            }
            // GoodsID is taken from the selected tree node's Name without trimming, although the
            // blank check trims it.
            if (ctbGoodsId.SelectedNode != null && !string.IsNullOrEmpty(ctbGoodsId.SelectedNode.Name.Trim()) )
            {
                contract.GoodsID = ctbGoodsId.SelectedNode.Name;
            }
            if (!string.IsNullOrEmpty(txtInitPrice.Text.Trim()))
            {
                // InitPrice and MinDiffPrice are both converted with the flag set to false.
                contract.InitPrice = TradingCommons.ConvertStringToLongValue(false, txtInitPrice.Text);
            }
            if (dtpStartDay.Value != null)
            {
                // The picker's Value is nullable, and null means no day was chosen. The date is
                // formatted as yyyyMMdd and followed by "0000", giving a 12-character string.
                contract.BeginDay = dtpStartDay.Value.Value.ToString("yyyyMMdd") + "0000";
            }
            if (dtpEndDay.Value != null)
            {
                contract.EndDay = dtpEndDay.Value.Value.ToString("yyyyMMdd") + "0000";
            }
         
            // The selected item is cast to TradingHourStrategy; any other item type yields null
            // and leaves TradingHourID unset.
            TradingHourStrategy tradingHourStrategy = cbbTradingHour.SelectedItem as TradingHourStrategy;

            if (tradingHourStrategy != null)
            {
                contract.TradingHourID = tradingHourStrategy.ID;
            }
            TradingStrategy tradingStrategy = cbbTradingStrategy.SelectedItem as TradingStrategy;
            if (tradingStrategy != null)
            {
                contract.TradingPrivilegeID = tradingStrategy.ID;
            }

            // The three ratio flags are assigned before the limit fields because each conversion
            // below reads .Value from its flag. FirstRatio governs FirstUp, FirstDown and
            // FirstFuse, Ratio governs Up, Down and Fuse, and LastRatio governs LastUp, LastDown
            // and LastFuse.
            if (rbFirstDown.Checked)
            {
                contract.FirstRatio = true;
            }
            else
            {
                contract.FirstRatio = false;
            }

            if (!string.IsNullOrEmpty(txtFirstUp.Text.Trim()))
            {
                contract.FirstUp = TradingCommons.ConvertStringToLongValue(contract.FirstRatio.Value, txtFirstUp.Text);
            }

            if (!string.IsNullOrEmpty(txtFirstDown.Text.Trim()))
            {
                contract.FirstDown = TradingCommons.ConvertStringToLongValue(contract.FirstRatio.Value, txtFirstDown.Text);
            }

            if (rbDown.Checked)
            {
                contract.Ratio = true;
            }
            else
            {
                contract.Ratio = false;
            }

            if (!string.IsNullOrEmpty(txtUp.Text.Trim()))
            {
                contract.Up = TradingCommons.ConvertStringToLongValue(contract.Ratio.Value, txtUp.Text);
            }

            if (!string.IsNullOrEmpty(txtDown.Text.Trim()))
            {
                contract.Down = TradingCommons.ConvertStringToLongValue(contract.Ratio.Value, txtDown.Text);
            }

            if (rbLastDown.Checked)
            {
                contract.LastRatio = true;
            }
            else
            {
                contract.LastRatio = false;
            }

            if (!string.IsNullOrEmpty(txtLastUp.Text.Trim()))
            {
                contract.LastUp = TradingCommons.ConvertStringToLongValue(contract.LastRatio.Value, txtLastUp.Text);
            }

            if (!string.IsNullOrEmpty(txtLastDown.Text.Trim()))
            {
                contract.LastDown = TradingCommons.ConvertStringToLongValue(contract.LastRatio.Value, txtLastDown.Text);
            }

            if (!string.IsNullOrEmpty(cbbUpDownBase.Text.Trim()))
            {
                ComboBoxData comboBoxData = cbbUpDownBase.SelectedItem as ComboBoxData;
                contract.UpdownBase = comboBoxData.DataValue;
            }

            if (!string.IsNullOrEmpty(txtFirstFuse.Text.Trim()))
            {
                contract.FirstFuse = TradingCommons.ConvertStringToLongValue(contract.FirstRatio.Value, txtFirstFuse.Text);
            }

            if (!string.IsNullOrEmpty(txtFuse.Text.Trim()))
            {
                contract.Fuse = TradingCommons.ConvertStringToLongValue(contract.Ratio.Value, txtFuse.Text);
            }

            if (!string.IsNullOrEmpty(txtLastFuse.Text.Trim()))
            {
                contract.LastFuse = TradingCommons.ConvertStringToLongValue(contract.LastRatio.Value, txtLastFuse.Text);
            }

            // Quantities are set only when the text parses as a long, so text that is not a number
            // leaves the field unset instead of throwing.
            long MaxQtt;
            if (!string.IsNullOrEmpty(txtMaxQtt.Text.Trim()) && long.TryParse(txtMaxQtt.Text, out MaxQtt))
            {
                contract.MaxQtt = MaxQtt;
            }

            long MinQtt;
            if (!string.IsNullOrEmpty(txtMinQtt.Text.Trim()) && long.TryParse(txtMinQtt.Text, out MinQtt))
            {
                contract.MinQtt = MinQtt;
            }

            long EachUnit;
            if (!string.IsNullOrEmpty(txtEachUnit.Text.Trim()) && long.TryParse(txtEachUnit.Text, out EachUnit))
            {
                contract.EachUnit = EachUnit;
            }

            if (!string.IsNullOrEmpty(txtUnit.Text.Trim()))
            {
                contract.Unit = txtUnit.Text;
            }

            if (!string.IsNullOrEmpty(cbbPriceType.Text.Trim()))
            {
                ComboBoxData comboBoxData = cbbPriceType.SelectedItem as ComboBoxData;
                contract.PriceType = comboBoxData.DataValue;
            }

            if (!string.IsNullOrEmpty(txtPriceToEach.Text.Trim()))
            {
                contract.PriceToEach = txtPriceToEach.Text.Trim();
            }

            if (!string.IsNullOrEmpty(cbbPriceUnit.Text.Trim()))
            {
                contract.PriceUnit = cbbPriceUnit.Text;
            }

            if (!string.IsNullOrEmpty(txtMinDiffPrice.Text.Trim()))
            {
                contract.MinDiffPrice = TradingCommons.ConvertStringToLongValue(false, txtMinDiffPrice.Text);
            }

            long MinDeliveryQtt;
            if (!string.IsNullOrEmpty(txtMinDeilveryQtt.Text.Trim()) && long.TryParse(txtMinDeilveryQtt.Text, out MinDeliveryQtt))
            {
                contract.MinDeliveryQtt = MinDeliveryQtt;
            }

            // The entered tax rate is multiplied by 10000; for example, 0.13 is stored as about
            // 1300 as a float.
            float TaxRate;
            if (!string.IsNullOrEmpty(txtTaxRate.Text.Trim()) && float.TryParse(txtTaxRate.Text, out TaxRate))
            {
                contract.TaxRate = TaxRate * 10000f;
            }

            // The cast to ClearingPriceType is null-checked, so typed text that matches no item
            // leaves ClearingPriceType unset.
            if (!string.IsNullOrEmpty(cbbClearingPrice.Text.Trim()))
            {
                ClearingPriceType clearingPriceType = cbbClearingPrice.SelectedItem as ClearingPriceType;
                if (clearingPriceType != null)
                {
                    contract.ClearingPriceType = clearingPriceType.ID;
                }
            }

            if (!string.IsNullOrEmpty(cbbDelivery.Text.Trim()))
            {
                ComboBoxData comboBoxData = cbbDelivery.SelectedItem as ComboBoxData;
                contract.DeliveryType = comboBoxData.DataValue;
            }

            // The delivery price combo box fills DeliveryBalanceType from the selected type's ID.
            if (!string.IsNullOrEmpty(cbbDeliveryPrice.Text.Trim()))
            {
                ClearingPriceType clearingPriceType = cbbDeliveryPrice.SelectedItem as ClearingPriceType;
                if (clearingPriceType != null)
                {
                    contract.DeliveryBalanceType = clearingPriceType.ID;
                }
            }


            long PositionLimit;
            if (!string.IsNullOrEmpty(txtPositionLimit.Text.Trim()) && long.TryParse(txtPositionLimit.Text, out PositionLimit))
            {
                contract.PositionLimit = PositionLimit;
            }

            // The balance price combo box fills BalancePriceType in the same way.
            if (!string.IsNullOrEmpty(cbbBalancePrice.Text.Trim()))
            {
                ClearingPriceType clearingPriceType = cbbBalancePrice.SelectedItem as ClearingPriceType;
                if (clearingPriceType != null)
                {
                    contract.BalancePriceType = clearingPriceType.ID;
                }
            }
            if (!string.IsNullOrEmpty(cbbBalanceType.Text.Trim()))
            {
                ComboBoxData comboBoxData = cbbBalanceType.SelectedItem as ComboBoxData;
                contract.BalanceType = comboBoxData.DataValue;
            }

            // State becomes "1" or "0" according to the checked radio button; if neither is
            // checked, State stays unset.
            if (rbValidState.Checked)
            {
                contract.State = "1";
            }
            else if (rbInvalidSatae.Checked)
            {
                contract.State = "0";

            }

            // For each deposit-change row whose column 1 holds a DateTime, adds the pair (row
            // index + 1, date); for example, the third row gives index 3. Rows without a date are
            // skipped, and the numbering of later rows does not shift.
            foreach (DataGridViewRow row in this.dgvDepositChange.Rows)
            {
                DateTime? value = row.Cells[1].Value as DateTime?;
                int index = row.Index + 1;
                if (value != null)
                {
                    contract.AddDepositChange(index, value.Value);
                }
            }

            // A delivery-time row is used only when column 0 parses as an int and column 1 is a
            // DateTime. For example, "5" with a date calls AddDeliveryTimeChange(5, date); any
            // other row is skipped.
            foreach (DataGridViewRow row in this.dgvDeliveryTimeChange.Rows)
            {
                object deliveryTime = row.Cells[0].Value;
                object deliveryDate = row.Cells[1].Value;
                int outvalue = 0;
                if (deliveryTime != null && deliveryDate != null && !string.IsNullOrEmpty(deliveryTime.ToString()) && deliveryDate is DateTime && int.TryParse(deliveryTime.ToString(), out outvalue))
                {
                    contract.AddDeliveryTimeChange(outvalue, (DateTime)deliveryDate);
                }
            }
            return contract;
        }


        /// <summary>
        /// 查询合约
        /// </summary>
        private Contract GetContractQueryInfo()
        {
            // Builds a query contract from a subset of the inputs: ID, name, type, goods, start
            // and end day, tax rate and state. It uses the same blank checks and conversions as
            // GetContractInfo, and all other inputs are ignored.
            Contract contract = new Contract();
            if (!string.IsNullOrEmpty(txtContractID.Text.Trim()))
            {
                contract.ContractID = txtContractID.Text.Trim();
            }
            if (!string.IsNullOrEmpty(txtContractName.Text.Trim()))
            {
                contract.ContractName = txtContractName.Text.Trim();
            }
            if (!string.IsNullOrEmpty(cbbContractType.Text.Trim()))
            {
                ComboBoxData comData1 = cbbContractType.SelectedItem as ComboBoxData;
                contract.ContractType = comData1.DataValue;
            }
            if (ctbGoodsId.SelectedNode != null && !string.IsNullOrEmpty(ctbGoodsId.SelectedNode.Name.Trim()))
            {
                contract.GoodsID = ctbGoodsId.SelectedNode.Name;
            }
            // Days use the same yyyyMMdd plus "0000" form as GetContractInfo.
            if (dtpStartDay.Value != null)
            {
                contract.BeginDay = dtpStartDay.Value.Value.ToString("yyyyMMdd") + "0000";
            }
            if (dtpEndDay.Value != null)
            {
                contract.EndDay = dtpEndDay.Value.Value.ToString("yyyyMMdd") + "0000";
            }
            float TaxRate;
            if (!string.IsNullOrEmpty(txtTaxRate.Text.Trim()) && float.TryParse(txtTaxRate.Text, out TaxRate))
            {
                // The same ×10000 scaling as GetContractInfo, so a given input yields the same
                // TaxRate value in both.
                contract.TaxRate = TaxRate * 10000f;
            }

            // If neither state radio button is checked, State is left unset on the query contract.
            if (rbValidState.Checked)
            {
                contract.State = "1";
            }
            else if (rbInvalidSatae.Checked)
            {
                contract.State = "0";

            }
            return contract;
        }
    }
}
