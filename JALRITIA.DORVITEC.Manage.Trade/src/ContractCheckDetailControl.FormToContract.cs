/*
 * Handles two asynchronous server replies and turns the contract detail form into request objects.
 * TradingStrategyContentResponse and EditResponse act only on replies whose sequence number
 * RemoveSequence accepts. They hand all control work to the UI thread through BeginInvoke.
 * GetContractInfo and GetTradeContractInfo read the same controls in the same order, into a
 * ContractInfo and a Contract. A blank or unparsable field leaves its property unset. Each group's
 * ratio radio button is read before that group's limit and fuse boxes, because every conversion in
 * the group takes that flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using JALRITIA.DORVITEC.Manage.Data.Trade.ContractCheck;
using JALRITIA.DORVITEC.Manage.Data.Trade.Strategy;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Controls;
using HFPMessageBox = JALRITIA.DORVITEC.Controls.MessageBox;

namespace JALRITIA.DORVITEC.Manage.Trade
{
    public partial class ContractCheckDetailControl
    {
        /// <summary>
        /// Fills the deposit-change grid from a trading-strategy query reply. Data1 carries the
        /// payload, Data2 the request sequence and Data3 the result code.
        /// </summary>
        private void TradingStrategyContentResponse(object sender, EventArgs e)
        {
            DataEventArgs<object, long, int> args = e as DataEventArgs<object, long, int>;
            // A reply whose sequence RemoveSequence does not accept is dropped without any action,
            // even when it carries an error code.
            if (RemoveSequence(args.Data2))
            {
                int result_code = args.Data3;
                if (result_code == 0)
                {
                    TradingStrategy ts = args.Data1 as TradingStrategy;
                    if (ts != null && ts.DepositStrategy != null && ts.DepositStrategy.DepositRateList != null)
                    {
                        // BeginInvoke queues the grid update on the grid's UI thread, so the
                        // handler can run on any thread. The strategy is passed in as the delegate
                        // argument st.
                        dgvDepositChange.BeginInvoke((Action<DepositStrategy>)(st =>
                            {
                                // 响应的时候，处理修改绑定数据时发生的改变事件
                                if (!isShowcontract)
                                {
                                    // Rebuilding clears every row, including any effect dates
                                    // typed in column 1. The grid then holds exactly one row per
                                    // rate entry.
                                    dgvDepositChange.Rows.Clear();
                                    dgvDepositChange.Rows.Add(st.DepositRateList.Count);
                                }
                                else
                                {
                                    // The flag works once: this reply keeps the existing rows and
                                    // overwrites them in place, and the next reply rebuilds the
                                    // grid again.
                                    isShowcontract = false;
                                }

                                for (int i = 0; i < st.DepositRateList.Count; i++)
                                {
                                    // Rows are added only when the grid is shorter than the rate
                                    // list. For example, 2 existing rows and 3 entries add one
                                    // row. Extra rows beyond the list are left as they are.
                                    if (i >= dgvDepositChange.Rows.Count)
                                    {
                                        dgvDepositChange.Rows.Add();
                                    }

                                    // Column 0 holds a 1-based sequence, the same numbering
                                    // GetContractInfo uses as Index + 1 for deposit changes.
                                    dgvDepositChange.Rows[i].Cells[0].Value = (i + 1).ToString();
                                    // When BuyRate is true the value is converted in rate mode and
                                    // gets a "%" suffix. Otherwise it is shown as a plain amount.
                                    // A null Buy leaves the cell untouched, so a kept row may
                                    // still show its old value.
                                    if (st.DepositRateList[i].Buy != null) dgvDepositChange.Rows[i].Cells[2].Value = st.DepositRateList[i].BuyRate ? (DespositTransfer.DepositToDisplay(true, (long)st.DepositRateList[i].Buy)).ToString() + "%" : DespositTransfer.DepositToDisplay(false, (long)st.DepositRateList[i].Buy).ToString();
                                    // The same rule fills column 3 from Sell and SellRate.
                                    if (st.DepositRateList[i].Sell != null) dgvDepositChange.Rows[i].Cells[3].Value = st.DepositRateList[i].SellRate ? (DespositTransfer.DepositToDisplay(true, (long)st.DepositRateList[i].Sell)).ToString() + "%" : DespositTransfer.DepositToDisplay(false, (long)st.DepositRateList[i].Sell).ToString();
                                }
                            }), ts.DepositStrategy);
                    }
                }
                else
                {
                    // On a nonzero code the grid keeps its current contents, and only the log
                    // records the translated code text.
                    Logger.Error("查询交易策略失败 code: {0}", Resources.GetResultCode(result_code));
                    return;
                }
            }
        }

        /// <summary>
        /// Reports the result of an edit request in a modal message box, using the same sequence
        /// filter as the strategy reply.
        /// </summary>
        private void EditResponse(object sender, EventArgs e)
        {
            DataEventArgs<object, long, int> args = e as DataEventArgs<object, long, int>;
            if (RemoveSequence(args.Data2))
            {
                int code = args.Data3;
                if (code == 0)
                {
                    // The box is opened through BeginInvoke so that it is created on this
                    // control's UI thread and owned by it.
                    this.BeginInvoke((EventHandler) delegate
                    {
                        HFPMessageBox.Show(this, "修改成功!","提示",new string[] {"确定"});
                    });
                }
                else
                {
                    // The failure text appends the message Resources.GetResultCode gives for the
                    // code.
                    this.BeginInvoke((EventHandler) delegate
                    {
                        HFPMessageBox.Show(this, string.Format("修改失败!{0}"
                            ,Resources.GetResultCode(code)),"提示",new string[] {"确定"});
                    });
                }
            }
        }

        /// <summary>
        /// Builds a ContractInfo from the form. Unlike GetTradeContractInfo, it also sets
        /// ExchangeID from the active market and stores change lists directly. Properties whose
        /// inputs are blank stay at the defaults of a new ContractInfo.
        /// </summary>
        private ContractInfo GetContractInfo()
        {
            ContractInfo cci = new ContractInfo();

            cci.ExchangeID = RuntimeValues.ActiveMarketId;

            // Trimming before the emptiness test means whitespace-only input counts as blank.
            if (!string.IsNullOrEmpty(txtContractID.Text.Trim()))
            {
                cci.ContractID = txtContractID.Text.Trim();
            }

            if (!string.IsNullOrEmpty(txtContractName.Text.Trim()))
            {
                cci.ContractName = txtContractName.Text.Trim();
            }

            if (!string.IsNullOrEmpty(cbbContractType.Text.Trim()))
            {
                // The stored value is the DataValue of the selected ComboBoxData, not the text
                // shown in the box.
                ComboBoxData cbd = cbbContractType.SelectedItem as ComboBoxData;
                cci.ContractType = cbd.DataValue;
            }

            // The node's Name is trimmed only for the emptiness test and stored as it is.
            if (ctbGoodsId.SelectedNode != null && !string.IsNullOrEmpty(ctbGoodsId.SelectedNode.Name.Trim()))
            {
                cci.GoodsID = ctbGoodsId.SelectedNode.Name;
            }

            if (!string.IsNullOrEmpty(txtInitPrice.Text.Trim()))
            {
                // The price is converted with the ratio flag false, so it is treated as a plain
                // value and not as a proportion.
                cci.InitPrice = TradingCommons.ConvertStringToLongValue(false, txtInitPrice.Text);
            }

            if (dtpStartDay.Value != null)
            {
                // The nullable picker value is formatted as eight date digits followed by "0000",
                // giving twelve characters. No picker value leaves BeginDay unset.
                cci.BeginDay = dtpStartDay.Value.Value.ToString("yyyyMMdd") + "0000";
            }

            if (dtpEndDay.Value != null)
            {
                cci.EndDay = dtpEndDay.Value.Value.ToString("yyyyMMdd") + "0000";
            }

            // Trading hours and strategy come from the selected objects' IDs. With nothing
            // selected, or an item of another type, the ID stays unset.
            TradingHourStrategy ths = cbbTradingHour.SelectedItem as TradingHourStrategy;
            if (ths != null)
            {
                cci.TradingHourID = ths.ID;
            }

            TradingStrategy ts = cbbTradingStrategy.SelectedItem as TradingStrategy;
            if (ts != null)
            {
                // The strategy's ID is stored as TradingPrivilegeID.
                cci.TradingPrivilegeID = ts.ID;
            }

            // FirstRatio is assigned in both branches, so the (bool) casts below always get a
            // value. It must be set before FirstUp, FirstDown and FirstFuse are converted.
            if (rbFirstDown.Checked)
            {
                cci.FirstRatio = true;
            }
            else
            {
                cci.FirstRatio = false;
            }
            // 是否是相对比例
            if (!string.IsNullOrEmpty(txtFirstUp.Text.Trim()))
            {
                // The same text converts differently depending on FirstRatio, so changing the
                // radio choice changes the stored number.
                cci.FirstUp = TradingCommons.ConvertStringToLongValue((bool)cci.FirstRatio, txtFirstUp.Text);
            }

            if (!string.IsNullOrEmpty(txtFirstDown.Text.Trim()))
            {
                cci.FirstDown = TradingCommons.ConvertStringToLongValue((bool)cci.FirstRatio, txtFirstDown.Text);
            }

            // The middle group follows the same pattern: Ratio is set first and then governs Up,
            // Down and Fuse.
            if (rbDown.Checked)
            {
                cci.Ratio = true;
            }
            else
            {
                cci.Ratio = false;
            }
            // 是否是相对比例
            if (!string.IsNullOrEmpty(txtUp.Text.Trim()))
            {
                cci.Up = TradingCommons.ConvertStringToLongValue((bool)cci.Ratio, txtUp.Text);
            }

            if (!string.IsNullOrEmpty(txtDown.Text.Trim()))
            {
                cci.Down = TradingCommons.ConvertStringToLongValue((bool)cci.Ratio, txtDown.Text);
            }

            // The last group follows the same pattern: LastRatio governs LastUp, LastDown and
            // LastFuse.
            if (rbLastDown.Checked)
            {
                cci.LastRatio = true;
            }
            else
            {
                cci.LastRatio = false;
            }
            // 是否是相对比例
            if (!string.IsNullOrEmpty(txtLastUp.Text.Trim()))
            {
                cci.LastUp = TradingCommons.ConvertStringToLongValue((bool)cci.LastRatio, txtLastUp.Text);
            }

            if (!string.IsNullOrEmpty(txtLastDown.Text.Trim()))
            {
                cci.LastDown = TradingCommons.ConvertStringToLongValue((bool)cci.LastRatio, txtLastDown.Text);
            }

            if (!string.IsNullOrEmpty(cbbUpDownBase.Text.Trim()))
            {
                ComboBoxData cbd = cbbUpDownBase.SelectedItem as ComboBoxData;
                // UpdownBase stores the selected item's DataValue.
                cci.UpdownBase = cbd.DataValue;
            }

            if (!string.IsNullOrEmpty(txtFirstFuse.Text.Trim()))
            {
                // Each fuse value uses its own group's flag: FirstFuse with FirstRatio, Fuse with
                // Ratio, LastFuse with LastRatio.
                cci.FirstFuse = TradingCommons.ConvertStringToLongValue((bool)cci.FirstRatio, txtFirstFuse.Text);
            }

            if (!string.IsNullOrEmpty(txtFuse.Text.Trim()))
            {
                cci.Fuse = TradingCommons.ConvertStringToLongValue((bool)cci.Ratio, txtFuse.Text);
            }

            if (!string.IsNullOrEmpty(txtLastFuse.Text.Trim()))
            {
                cci.LastFuse = TradingCommons.ConvertStringToLongValue((bool)cci.LastRatio, txtLastFuse.Text);
            }

            long maxQtt;
            // Quantities are parsed with long.TryParse. Text such as "12a" fails the parse and
            // leaves MaxQtt unset without any message. Surrounding spaces are accepted by the
            // default integer style.
            if (!string.IsNullOrEmpty(txtMaxQtt.Text.Trim()) && long.TryParse(txtMaxQtt.Text, out maxQtt))
            {
                cci.MaxQtt = maxQtt;
            }

            long minQtt;
            if (!string.IsNullOrEmpty(txtMinQtt.Text.Trim()) && long.TryParse(txtMinQtt.Text, out minQtt))
            {
                cci.MinQtt = minQtt;
            }

            long eachUnit;
            if (!string.IsNullOrEmpty(txtEachUnit.Text.Trim()) && long.TryParse(txtEachUnit.Text, out eachUnit))
            {
                cci.EachUnit = eachUnit;
            }

            if (!string.IsNullOrEmpty(txtUnit.Text.Trim()))
            {
                // Unit is stored untrimmed, unlike the ID and name fields.
                cci.Unit = txtUnit.Text;
            }

            if (!string.IsNullOrEmpty(cbbPriceType.Text.Trim()))
            {
                ComboBoxData cbd = cbbPriceType.SelectedItem as ComboBoxData;
                cci.PriceType = cbd.DataValue;
            }

            if (!string.IsNullOrEmpty(txtPriceToEach.Text.Trim()))
            {
                // PriceToEach is kept as trimmed text and not parsed as a number.
                cci.PriceToEach = txtPriceToEach.Text.Trim();
            }

            if (!string.IsNullOrEmpty(txtPriceUnit.Text.Trim()))
            {
                cci.PriceUnit = txtPriceUnit.Text;
            }

            if (!string.IsNullOrEmpty(txtMinDiffPrice.Text.Trim()))
            {
                // The minimum price step is converted like InitPrice, with the ratio flag false.
                cci.MinDiffPrice = TradingCommons.ConvertStringToLongValue(false, txtMinDiffPrice.Text);
            }

            long minDeilveryQtt;
            if (!string.IsNullOrEmpty(txtMinDeilveryQtt.Text.Trim()) && long.TryParse(txtMinDeilveryQtt.Text, out minDeilveryQtt))
            {
                // This follows the same TryParse rule as the other quantities.
                cci.MinDeliveryQtt = minDeilveryQtt;
            }

            float taxRate;
            if (!string.IsNullOrEmpty(txtTaxRate.Text.Trim()) && float.TryParse(txtTaxRate.Text, out taxRate))
            {
                // The entered rate is multiplied by 10000. For example, 13 gives 130000 and 0.5
                // gives 5000. Float input can carry rounding error into the product.
                cci.TaxRate = taxRate * 10000;
            }

            if (!string.IsNullOrEmpty(cbbClearingPrice.Text.Trim()))
            {
                // The ID is stored only when the selection really is a ClearingPriceType.
                // Otherwise ClearingPriceType stays unset even though the box shows text.
                ClearingPriceType cpt = cbbClearingPrice.SelectedItem as ClearingPriceType;
                if (cpt != null)
                {
                    cci.ClearingPriceType = cpt.ID;
                }
            }

            if (!string.IsNullOrEmpty(cbbDelivery.Text.Trim()))
            {
                ComboBoxData cbd = cbbDelivery.SelectedItem as ComboBoxData;
                cci.DeliveryType = cbd.DataValue;
            }

            long poistionLimit;
            if (!string.IsNullOrEmpty(txtPositionLimit.Text.Trim()) && long.TryParse(txtPositionLimit.Text, out poistionLimit))
            {
                // The position limit follows the same TryParse rule.
                cci.PositionLimit = poistionLimit;
            }

            if (!string.IsNullOrEmpty(cbbBalancePrice.Text.Trim()))
            {
                ClearingPriceType cpt = cbbBalancePrice.SelectedItem as ClearingPriceType;
                if (cpt != null)
                {
                    // The balance price selection supplies BalancePriceType through the same type
                    // check.
                    cci.BalancePriceType = cpt.ID;
                }
            }

            if (!string.IsNullOrEmpty(cbbBalanceType.Text.Trim()))
            {
                ComboBoxData cbd = cbbBalanceType.SelectedItem as ComboBoxData;
                // BalanceType stores the selected ComboBoxData value.
                cci.BalanceType = cbd.DataValue;
            }

            if (!string.IsNullOrEmpty(cbbDeliveryPrice.Text.Trim()))
            {
                ClearingPriceType cpt = cbbDeliveryPrice.SelectedItem as ClearingPriceType;
                if (cpt != null)
                {
                    // The delivery price selection is stored as DeliveryBalanceType.
                    cci.DeliveryBalanceType = cpt.ID;
                }
            }

            if (rbValidState.Checked)
            {
                // "1" stands for the valid state and "0" for the invalid one. With neither button
                // checked, State stays unset.
                cci.State = "1";
            }
            else if (rbInvalidSatae.Checked)
            {
                cci.State = "0";
            }

            //保证金变更
            foreach (DataGridViewRow dgvr in dgvDepositChange.Rows)
            {
                // Only rows whose column 1 holds a DateTime are included. Seq is the row's 1-based
                // position, matching column 0. For example, dates only in the second of three rows
                // give one entry with Seq 2. The list is created only when needed, so it stays
                // null when no row has a date.
                DateTime? affectDate = dgvr.Cells[1].Value as DateTime?;
                int seq = dgvr.Index + 1;
                if (affectDate != null)
                {
                    if (cci.DepositChange == null)
                    {
                        cci.DepositChange = new List<ChangeSeq>();
                    }
                    cci.DepositChange.Add(new ChangeSeq
                    {
                        Seq = seq,
                        ChangeTime = affectDate.Value
                    });
                }
            }

            //交割时间变更
            foreach (DataGridViewRow dgvr in dgvDeliveryTimeChange.Rows)
            {
                // Unlike the deposit grid, seq here comes from parsing column 0's text, not from
                // the row position. A row counts only when column 0 parses as an int and column 1
                // holds a DateTime.
                object obj1 = dgvr.Cells[0].Value;
                object obj2 = dgvr.Cells[1].Value;
                int seq;
                if ((obj1 != null) && (obj2 != null) && !string.IsNullOrEmpty(obj1.ToString()) && obj2 is DateTime
                    && int.TryParse(obj1.ToString(), out seq))
                {
                    if (cci.DeliveryTimeChange == null)
                    {
                        cci.DeliveryTimeChange = new List<ChangeSeq>();
                    }
                    cci.DeliveryTimeChange.Add(new ChangeSeq
                    {
                        Seq = seq,
                        ChangeTime = (DateTime)obj2
                    });
                }
            }

            // The emptiness test uses untrimmed text, so an address of only spaces is stored as an
            // empty string.
            if (!string.IsNullOrEmpty(txtAddress.Text))
            {
                cci.Address = txtAddress.Text.Trim();
            }
            
            // Fields that were left blank or failed to parse remain unset on the returned object.
            return cci;
        }

        /// <summary>
        /// Builds a Contract from the same controls and with the same conversions as
        /// GetContractInfo. It sets no ExchangeID and records changes through AddDepositChange and
        /// AddDeliveryTimeChange, not through list properties.
        /// </summary>
        private Contract GetTradeContractInfo()
        {
            Contract c = new Contract();

            if (!string.IsNullOrEmpty(txtContractID.Text.Trim()))
            {
                c.ContractID = txtContractID.Text.Trim();
            }

            if (!string.IsNullOrEmpty(txtContractName.Text.Trim()))
            {
                c.ContractName = txtContractName.Text.Trim();
            }

            if (!string.IsNullOrEmpty(cbbContractType.Text.Trim()))
            {
                ComboBoxData cbd = cbbContractType.SelectedItem as ComboBoxData;
                c.ContractType = cbd.DataValue;
            }

            if (ctbGoodsId.SelectedNode != null && !string.IsNullOrEmpty(ctbGoodsId.SelectedNode.Name.Trim()))
            {
                c.GoodsID = ctbGoodsId.SelectedNode.Name;
            }

            if (!string.IsNullOrEmpty(txtInitPrice.Text.Trim()))
            {
                c.InitPrice = TradingCommons.ConvertStringToLongValue(false, txtInitPrice.Text);
            }

            if (dtpStartDay.Value != null)
            {
                c.BeginDay = dtpStartDay.Value.Value.ToString("yyyyMMdd") + "0000";
            }

            if (dtpEndDay.Value != null)
            {
                c.EndDay = dtpEndDay.Value.Value.ToString("yyyyMMdd") + "0000";
            }

            TradingHourStrategy ths = cbbTradingHour.SelectedItem as TradingHourStrategy;
            if (ths != null)
            {
                c.TradingHourID = ths.ID;
            }

            TradingStrategy ts = cbbTradingStrategy.SelectedItem as TradingStrategy;
            if (ts != null)
            {
                c.TradingPrivilegeID = ts.ID;
            }

            // As in GetContractInfo, each ratio flag is assigned before its group's values are
            // converted.
            if (rbFirstDown.Checked)
            {
                c.FirstRatio = true;
            }
            else
            {
                c.FirstRatio = false;
            }
            // 是否是相对比例
            if (!string.IsNullOrEmpty(txtFirstUp.Text.Trim()))
            {
                c.FirstUp = TradingCommons.ConvertStringToLongValue((bool)c.FirstRatio, txtFirstUp.Text);
            }

            if (!string.IsNullOrEmpty(txtFirstDown.Text.Trim()))
            {
                c.FirstDown = TradingCommons.ConvertStringToLongValue((bool)c.FirstRatio, txtFirstDown.Text);
            }

            if (rbDown.Checked)
            {
                c.Ratio = true;
            }
            else
            {
                c.Ratio = false;
            }
            // 是否是相对比例
            if (!string.IsNullOrEmpty(txtUp.Text.Trim()))
            {
                c.Up = TradingCommons.ConvertStringToLongValue((bool)c.Ratio, txtUp.Text);
            }

            if (!string.IsNullOrEmpty(txtDown.Text.Trim()))
            {
                c.Down = TradingCommons.ConvertStringToLongValue((bool)c.Ratio, txtDown.Text);
            }

            if (rbLastDown.Checked)
            {
                c.LastRatio = true;
            }
            else
            {
                c.LastRatio = false;
            }
            // 是否是相对比例
            if (!string.IsNullOrEmpty(txtLastUp.Text.Trim()))
            {
                c.LastUp = TradingCommons.ConvertStringToLongValue((bool)c.LastRatio, txtLastUp.Text);
            }

            if (!string.IsNullOrEmpty(txtLastDown.Text.Trim()))
            {
                c.LastDown = TradingCommons.ConvertStringToLongValue((bool)c.LastRatio, txtLastDown.Text);
            }

            if (!string.IsNullOrEmpty(cbbUpDownBase.Text.Trim()))
            {
                ComboBoxData cbd = cbbUpDownBase.SelectedItem as ComboBoxData;
                c.UpdownBase = cbd.DataValue;
            }

            if (!string.IsNullOrEmpty(txtFirstFuse.Text.Trim()))
            {
                c.FirstFuse = TradingCommons.ConvertStringToLongValue((bool)c.FirstRatio, txtFirstFuse.Text);
            }

            if (!string.IsNullOrEmpty(txtFuse.Text.Trim()))
            {
                c.Fuse = TradingCommons.ConvertStringToLongValue((bool)c.Ratio, txtFuse.Text);
            }

            if (!string.IsNullOrEmpty(txtLastFuse.Text.Trim()))
            {
                c.LastFuse = TradingCommons.ConvertStringToLongValue((bool)c.LastRatio, txtLastFuse.Text);
            }

            long maxQtt;
            if (!string.IsNullOrEmpty(txtMaxQtt.Text.Trim()) && long.TryParse(txtMaxQtt.Text, out maxQtt))
            {
                c.MaxQtt = maxQtt;
            }

            long minQtt;
            if (!string.IsNullOrEmpty(txtMinQtt.Text.Trim()) && long.TryParse(txtMinQtt.Text, out minQtt))
            {
                c.MinQtt = minQtt;
            }

            long eachUnit;
            if (!string.IsNullOrEmpty(txtEachUnit.Text.Trim()) && long.TryParse(txtEachUnit.Text, out eachUnit))
            {
                c.EachUnit = eachUnit;
            }

            if (!string.IsNullOrEmpty(txtUnit.Text.Trim()))
            {
                c.Unit = txtUnit.Text;
            }

            if (!string.IsNullOrEmpty(cbbPriceType.Text.Trim()))
            {
                ComboBoxData cbd = cbbPriceType.SelectedItem as ComboBoxData;
                c.PriceType = cbd.DataValue;
            }

            if (!string.IsNullOrEmpty(txtPriceToEach.Text.Trim()))
            {
                c.PriceToEach = txtPriceToEach.Text.Trim();
            }

            if (!string.IsNullOrEmpty(txtPriceUnit.Text.Trim()))
            {
                c.PriceUnit = txtPriceUnit.Text;
            }

            if (!string.IsNullOrEmpty(txtMinDiffPrice.Text.Trim()))
            {
                c.MinDiffPrice = TradingCommons.ConvertStringToLongValue(false, txtMinDiffPrice.Text);
            }

            long minDeilveryQtt;
            if (!string.IsNullOrEmpty(txtMinDeilveryQtt.Text.Trim()) && long.TryParse(txtMinDeilveryQtt.Text, out minDeilveryQtt))
            {
                c.MinDeliveryQtt = minDeilveryQtt;
            }

            float taxRate;
            // The tax rate is scaled by 10000 here too, so both builders send the same number for
            // the same input.
            if (!string.IsNullOrEmpty(txtTaxRate.Text.Trim()) && float.TryParse(txtTaxRate.Text, out taxRate))
            {
                c.TaxRate = taxRate * 10000;
            }

            if (!string.IsNullOrEmpty(cbbClearingPrice.Text.Trim()))
            {
                ClearingPriceType cpt = cbbClearingPrice.SelectedItem as ClearingPriceType;
                if (cpt != null)
                {
                    c.ClearingPriceType = cpt.ID;
                }
            }

            if (!string.IsNullOrEmpty(cbbDelivery.Text.Trim()))
            {
                ComboBoxData cbd = cbbDelivery.SelectedItem as ComboBoxData;
                c.DeliveryType = cbd.DataValue;
            }

            long poistionLimit;
            if (!string.IsNullOrEmpty(txtPositionLimit.Text.Trim()) && long.TryParse(txtPositionLimit.Text, out poistionLimit))
            {
                c.PositionLimit = poistionLimit;
            }

            if (!string.IsNullOrEmpty(cbbBalancePrice.Text.Trim()))
            {
                ClearingPriceType cpt = cbbBalancePrice.SelectedItem as ClearingPriceType;
                if (cpt != null)
                {
                    c.BalancePriceType = cpt.ID;
                }
            }

            if (!string.IsNullOrEmpty(cbbBalanceType.Text.Trim()))
            {
                ComboBoxData cbd = cbbBalanceType.SelectedItem as ComboBoxData;
                c.BalanceType = cbd.DataValue;
            }

            if (!string.IsNullOrEmpty(cbbDeliveryPrice.Text.Trim()))
            {
                ClearingPriceType cpt = cbbDeliveryPrice.SelectedItem as ClearingPriceType;
                if (cpt != null)
                {
                    c.DeliveryBalanceType = cpt.ID;
                }
            }

            if (rbValidState.Checked)
            {
                c.State = "1";
            }
            else if (rbInvalidSatae.Checked)
            {
                c.State = "0";
            }

            // Deposit changes use the same rule: a row needs a DateTime in column 1, and its
            // sequence is its 1-based row position.
            foreach (DataGridViewRow dgvr in dgvDepositChange.Rows)
            {
                DateTime? affectDate = dgvr.Cells[1].Value as DateTime?;
                int seq = dgvr.Index + 1;
                if (affectDate != null)
                {
                    c.AddDepositChange(seq, (DateTime)affectDate);
                }
            }

            // Delivery time changes need a numeric column 0, which supplies the sequence, and a
            // DateTime in column 1.
            foreach (DataGridViewRow dgvr in dgvDeliveryTimeChange.Rows)
            {
                object obj1 = dgvr.Cells[0].Value;
                object obj2 = dgvr.Cells[1].Value;
                int seq;
                if ((obj1 != null) && (obj2 != null) && !string.IsNullOrEmpty(obj1.ToString()) && obj2 is DateTime
                    && int.TryParse(obj1.ToString(), out seq))
                {
                    c.AddDeliveryTimeChange(seq, (DateTime)obj2);
                }
            }

            // Whitespace-only address text becomes an empty string here as well.
            if (!string.IsNullOrEmpty(txtAddress.Text))
            {
                c.Address = txtAddress.Text.Trim();
            }
           
            // Any property whose input was blank or invalid remains at the Contract default.
            return c;
        }
    }
}
