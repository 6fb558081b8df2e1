/*
 * Loads a contract record into an edit form and switches which of that form's basic inputs can be
 * edited. ShowContractInfo moves itself onto the UI thread and resets the form. It then stores the
 * record in contractNow and copies each field that is present into its text box, combo box, date
 * picker, radio button or grid. The isEdit flag is false during that fill and set true at the end,
 * and isShowcontract is set true. When a trading strategy is matched, a content query is sent
 * through sender and a nonzero sequence is passed to AddSequence. ChangeControlEnable enables or
 * disables ten identity and first-tier price controls as a group, also on the UI thread.
 */
using System;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using JALRITIA.DORVITEC.Manage.Data.Trade.Strategy;
using JALRITIA.DORVITEC.Manage.Data.Trade.ContractCheck;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Manage.Trade
{
    public partial class ContractCheckDetailControl
    {
        /// <summary>
        /// A null record returns at once with the form untouched. Any other field that is null or
        /// an empty string leaves its control as Reset left it.
        /// </summary>
        public void ShowContractInfo(ContractRecoderInfo contract)
        {
            if (contract == null)
            {
                return;
            }

            // The call re-enters itself through Invoke with the record as argument, and the return
            // stops the fill from also running on the calling thread.
            if (this.InvokeRequired)
            {
                this.Invoke((Action<ContractRecoderInfo>)((ContractRecoderInfo o) =>
                {
                    ShowContractInfo(o);
                }), contract);
                return;
            }

            // Reset runs before the record is stored, so values from a previously shown contract
            // do not remain in controls this record leaves blank.
            this.Reset();
            this.contractNow = contract;
            // isEdit stays false until every control is filled and is set true only at the last
            // line, so anything reading it during the fill sees false.
            this.isEdit = false;
            isShowcontract = true;
            if (!string.IsNullOrEmpty( contract.ContractID ))
            {
                txtContractID.Text = contract.ContractID;
            }
            if (!string.IsNullOrEmpty(contract.ContractName))
            {
                txtContractName.Text = contract.ContractName;
            }
            if (!string.IsNullOrEmpty(contract.ContractType))
            {
                // The selection becomes whatever Find returns for the first entry whose DataValue
                // equals the stored code. Other combo boxes below are filled the same way.
                cbbContractType.SelectedItem = TradingCommons.ContractTypes.Find((ComboBoxData data) =>
                {
                    return data.DataValue.Equals(contract.ContractType);
                });
            }
            if (!string.IsNullOrEmpty(contract.GoodsID))
            {
                try
                {
                    // For each top-level node in order, its own Name is checked first, then its
                    // descendants through IsEqualsChildNode. The first match wins and ends the
                    // search.
                    for (int i = 0; i < ctbGoodsId.Nodes.Count; i++)
                    {
                        if (ctbGoodsId.Nodes[i].Name.Equals(contract.GoodsID))
                        {
                            ctbGoodsId.SelectedNode = ctbGoodsId.Nodes[i];
                            break;
                        }
                        ComboTreeNode node = IsEqualsChildNode(ctbGoodsId.Nodes[i], contract.GoodsID);
                        if (node != null)
                        {
                            ctbGoodsId.SelectedNode = node;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the search is caught and its message kept only in a
                    // local, so the goods selection simply stays as it was.
                    string s = ex.Message;
                }
            }
            if (contract.InitPrice.HasValue)
            {
                txtInitPrice.Text = TradingCommons.ConvertLongValueToString(false, contract.InitPrice.Value);
            }
            if (!string.IsNullOrEmpty(contract.BeginDay))
            {
                // Only the first eight characters are parsed as yyyyMMdd with the invariant
                // culture. Unlike EndDay below, there is no try here, so a short or malformed
                // value throws out of the method.
                dtpStartDay.Value = DateTime.ParseExact(contract.BeginDay.Substring(0, 8), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
            }
            if (!string.IsNullOrEmpty(contract.EndDay))
            {
                try
                {
                    // A failed EndDay parse is ignored and leaves the end picker at its reset
                    // value.
                    dtpEndDay.Value = DateTime.ParseExact(contract.EndDay.Substring(0, 8), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                }
            }
            // The trading-hour list may be null, and then the combo is skipped. Otherwise the
            // strategy is matched by ID.
            if (contract.TradingHourID.HasValue &&  hourStrategies != null)
            {
                cbbTradingHour.SelectedItem = hourStrategies.Find((TradingHourStrategy data) =>
                    {
                        return data.ID.Equals( contract.TradingHourID);
                    });
            }
            if (contract.TradingPrivilegeID.HasValue && tradingStrategies != null)
            {
                cbbTradingStrategy.SelectedItem = tradingStrategies.Find((TradingStrategy data) =>
                {
                    return data.ID.Equals(contract.TradingPrivilegeID);
                });
                // The selection is read back, so no query is sent when no strategy matched.
                TradingStrategy select = cbbTradingStrategy.SelectedItem as TradingStrategy;
                if (select != null)
                {
                    // A content query is sent for the chosen strategy. A returned sequence of 0 is
                    // not registered, and any other is passed to AddSequence with an empty string.
                    long sequence = sender.Send(TradingStrategyRequest.TradingStrategyContentQueryRequest(select.ID), null, null);
                    if (sequence != 0)
                    {
                        AddSequence(sequence, string.Empty);
                    }
                }
            }

            // Each tier's amounts are formatted with that tier's ratio flag: First* with
            // FirstRatio, the plain fields with Ratio, and Last* with LastRatio. Ratio.Value is
            // read whenever an amount is present, so a present amount with an absent ratio throws
            // InvalidOperationException.
            if (contract.FirstUp.HasValue)
            {
                txtFirstUp.Text = TradingCommons.ConvertLongValueToString(contract.FirstRatio.Value, contract.FirstUp.Value);
            }
            if (contract.FirstDown.HasValue)
            {
                txtFirstDown.Text = TradingCommons.ConvertLongValueToString(contract.FirstRatio.Value, contract.FirstDown.Value);
            }
            if (contract.FirstRatio.HasValue)
            {
                // The radio button follows the flag directly: true checks rbFirstDown. rbDown and
                // rbLastDown are set the same way below.
                rbFirstDown.Checked = contract.FirstRatio.Value;
            }
            if (contract.Up.HasValue)
            {
                txtUp.Text = TradingCommons.ConvertLongValueToString(contract.Ratio.Value, contract.Up.Value);
            }
            if (contract.Down.HasValue)
            {
                txtDown.Text = TradingCommons.ConvertLongValueToString(contract.Ratio.Value, contract.Down.Value);
            }
            if (contract.Ratio.HasValue)
            {
                rbDown.Checked = contract.Ratio.Value;
            }
            if (contract.LastUp.HasValue)
            {
                txtLastUp.Text = TradingCommons.ConvertLongValueToString(contract.LastRatio.Value, contract.LastUp.Value);
            }
            if (contract.LastDown.HasValue)
            {
                txtLastDown.Text = TradingCommons.ConvertLongValueToString(contract.LastRatio.Value, contract.LastDown.Value);
            }
            if (contract.LastRatio.HasValue)
            {
                rbLastDown.Checked = contract.LastRatio.Value;
            }
            if (!string.IsNullOrEmpty(contract.UpdownBase))
            {
                cbbUpDownBase.SelectedItem = TradingCommons.UpDownBase.Find((ComboBoxData data) =>
                {
                    return data.DataValue.Equals(contract.UpdownBase);
                });
            }
            // The fuse values use the same ratio flag as the tier they belong to.
            if (contract.FirstFuse.HasValue)
            {
                txtFirstFuse.Text = TradingCommons.ConvertLongValueToString(contract.FirstRatio.Value, contract.FirstFuse.Value);
            }
            if (contract.Fuse.HasValue)
            {
                txtFuse.Text = TradingCommons.ConvertLongValueToString(contract.Ratio.Value, contract.Fuse.Value);
            }
            if (contract.LastFuse.HasValue)
            {
                txtLastFuse.Text = TradingCommons.ConvertLongValueToString(contract.LastRatio.Value, contract.LastFuse.Value);
            }
            if (contract.MaxQtt.HasValue)
            {
                txtMaxQtt.Text = contract.MaxQtt.Value.ToString();
            }
            if (contract.MinQtt.HasValue)
            {
                txtMinQtt.Text = contract.MinQtt.Value.ToString();
            }
            if (contract.EachUnit.HasValue)
            {
                txtEachUnit.Text = contract.EachUnit.Value.ToString(); ;
            }
            if (!string.IsNullOrEmpty(contract.Unit))
            {
                txtUnit.Text = contract.Unit;
            }
            if (!string.IsNullOrEmpty(contract.PriceType))
            {
                cbbPriceType.SelectedItem = TradingCommons.PriceRatios.Find((ComboBoxData data) =>
                {
                    return data.DataValue.Equals(contract.PriceType);
                });
                // This reads the pickers filled above, so it depends on the dates being set first.
                // If the current time falls inclusively between start and end, the price type can
                // no longer be changed.
                if (dtpStartDay.Value.HasValue && dtpEndDay.Value.HasValue)
                {
                    DateTime now = DateTime.Now;
                    if (now >= dtpStartDay.Value.Value && now <= dtpEndDay.Value.Value)
                    {
                        cbbPriceType.Enabled = false;
                    }
                }
            }
            // Only null is skipped here, so an empty PriceToEach is still written.
            if (contract.PriceToEach!=null)
            {
                txtPriceToEach.Text = contract.PriceToEach;
            }
            if (!string.IsNullOrEmpty(contract.PriceUnit))
            {
                txtPriceUnit.Text = contract.PriceUnit;
            }
            if (contract.MinDiffPrice.HasValue)
            {
                txtMinDiffPrice.Text = TradingCommons.ConvertLongValueToString(false, contract.MinDiffPrice.Value);
            }
            if (contract.MinDeliveryQtt.HasValue)
            {
                txtMinDeilveryQtt.Text = contract.MinDeliveryQtt.Value.ToString();
            }
            if (contract.TaxRate.HasValue)
            {
                // The tax rate is stored in ten-thousandths. For example, 1300 / 10000.0f gives
                // 0.13.
                txtTaxRate.Text = (contract.TaxRate.Value / 10000.0f).ToString();
            }
            if (contract.ClearingPriceType.HasValue && clearingPriceTypes != null)
            {
                // The clearing, balance and delivery price combos are all matched by ID against
                // the same clearingPriceTypes list, and each is skipped when that list is null.
                cbbClearingPrice.SelectedItem = clearingPriceTypes.Find((ClearingPriceType data) =>
                {
                    return data.ID.Equals(contract.ClearingPriceType.Value);
                });
            }
            if (!string.IsNullOrEmpty(contract.DeliveryType))
            {
                cbbDelivery.SelectedItem = TradingCommons.DeliveryTypes.Find((ComboBoxData data) =>
                {
                    return data.DataValue.Equals(contract.DeliveryType);
                });
            }
            if (contract.PositionLimit.HasValue)
            {
                txtPositionLimit.Text = contract.PositionLimit.Value.ToString();
            }
            if (contract.BalancePriceType.HasValue && clearingPriceTypes != null)
            {
                cbbBalancePrice.SelectedItem = clearingPriceTypes.Find((ClearingPriceType data) =>
                {
                    return data.ID.Equals(contract.BalancePriceType.Value);
                });
            }
            if (!string.IsNullOrEmpty(contract.BalanceType))
            {
                cbbBalanceType.SelectedItem = TradingCommons.BalanceType.Find((ComboBoxData data) =>
                {
                    return data.DataValue.Equals(contract.BalanceType);
                });
            }
            if (!string.IsNullOrEmpty(contract.State))
            {
                // A State of exactly "1" checks the valid button, and any other non-empty value
                // checks the invalid one.
                if (contract.State.Equals("1"))
                {
                    this.rbValidState.Checked = true;
                }
                else
                {
                    this.rbInvalidSatae.Checked = true;
                }
            }
            //更新进出时间点
            dgvDeliveryTimeChange.Rows.Clear();
            if (contract.DeliveryTimeChange != null &&  contract.DeliveryTimeChange.Count > 0)
            {
                // Sort reorders the record's own list in place, so the caller's contract is
                // changed too. The order comes from ChangeSeq's comparison.
                contract.DeliveryTimeChange.Sort();
                foreach (ChangeSeq o in contract.DeliveryTimeChange)
                {
                    int index = dgvDeliveryTimeChange.Rows.Add();
                    // Column 0 holds the sequence number and column 1 the change time.
                    dgvDeliveryTimeChange.Rows[index].Cells[0].Value = o.Seq;
                    dgvDeliveryTimeChange.Rows[index].Cells[1].Value = o.ChangeTime;
                }
            }
            //更新保证金变更时间点
            dgvDepositChange.Rows.Clear();
            if (contract.DepositChange != null && contract.DepositChange.Count > 0)
            {
                contract.DepositChange.Sort();
                foreach (ChangeSeq o in contract.DepositChange)
                {
                    int index = dgvDepositChange.Rows.Add();
                    // For deposit changes only column 1 is filled, so the sequence number is not
                    // shown.
                    dgvDepositChange.Rows[index].Cells[1].Value = o.ChangeTime;
                }
            }
            if(contract.DeliveryBalanceType != null && clearingPriceTypes != null)
            {
                cbbDeliveryPrice.SelectedItem = clearingPriceTypes.Find((ClearingPriceType data) =>
                {
                    return data.ID == contract.DeliveryBalanceType;
                });
            }
            if (!string.IsNullOrEmpty( contract.Address))
            {
                txtAddress.Text = contract.Address; 
            }

            // The form is marked as editable only after every field has been loaded.
            this.isEdit = true;
        }

        /// <summary>
        /// The end date, price type and the later tier fields are not touched here, so their
        /// enabled state is set elsewhere.
        /// </summary>
        private void ChangeControlEnable(bool enable)
        {
            // Like ShowContractInfo, this re-invokes itself on the UI thread and returns so the
            // work runs only once.
            if (this.InvokeRequired)
            {
                this.Invoke((Action<bool>)((bool o) =>
                {
                    ChangeControlEnable(o);
                }), enable);
                return;
            }
            this.txtContractID.Enabled = enable;
            this.txtContractName.Enabled = enable;
            this.cbbContractType.Enabled = enable;
            this.ctbGoodsId.Enabled = enable;
            this.txtInitPrice.Enabled = enable;
            this.dtpStartDay.Enabled = enable;
            this.txtFirstUp.Enabled = enable;
            this.txtFirstDown.Enabled = enable;
            this.txtFirstFuse.Enabled = enable;
            this.txtMinDiffPrice.Enabled = enable;
        }
    }
}
