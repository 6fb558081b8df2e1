using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using JALRITIA.DORVITEC.Manage.Data.Trade.Strategy;
using static JALRITIA.DORVITEC.Resources;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Manage.Trade {
    /// <summary>
    /// 合约增删改查界面: the display, reset and UI handlers, after those of ContractControlForBroker.
    /// A shown contract becomes contractNow; one that has started trading locks its first-day fields.
    /// </summary>
    public partial class ContractControl
    {
        /// <summary>
        /// 展示合约内容
        /// </summary>
        /// <param name="contract"></param>
        public void ShowContractInfo(Contract contract)
        {
            // Reset clears every field first, so any value the contract lacks stays empty rather
            // than keeping the previous contract's value.
            Reset();
            // isEdit stays false while the form is filled, so setting cbbTradingStrategy below
            // does not make its change handler send a second content query. This method sends that
            // query itself.
            isEdit = false;
            isShowcontract = true;
            this.contractNow = contract;
            this.txtContractID.Enabled = false;
            if (!String.IsNullOrEmpty(contract.ContractID))
            {
                this.txtContractID.Text = contract.ContractID;
            } 
            if (!String.IsNullOrEmpty(contract.ContractName))
            {
                this.txtContractName.Text = contract.ContractName;
            }
            //合约类型
            if (!String.IsNullOrEmpty(contract.ContractType))
            {
                // Find returns null when no entry matches, which leaves the combo box with no
                // selection. The same holds for every Find below.
                this.cbbContractType.SelectedItem = TradingCommons.ContractTypes.Find(data => data.DataValue.Equals(contract.ContractType));
                
            }
            if (!String.IsNullOrEmpty(contract.GoodsID))
            {
                try
                {
                    // Each top-level node is matched by Name first, then its subtree is searched
                    // depth-first. The first match wins.
                    for (int i = 0; i < this.ctbGoodsId.Nodes.Count; i++)
                    {
                        if (ctbGoodsId.Nodes[i].Name.Equals(contract.GoodsID))
                        {
                            ctbGoodsId.SelectedNode = ctbGoodsId.Nodes[i];
                            break;
                        }
                        else
                        {
                            ComboTreeNode node = IsEqualsChildNode(ctbGoodsId.Nodes[i], contract.GoodsID);
                            if (node != null)
                            {
                                ctbGoodsId.SelectedNode = node;
                                break;
                            }
                        }
                        
                    }
                }
                catch (Exception ex)
                {
                    // If the search fails, the goods selection stays as Reset left it.
                    string msg = ex.Message;
                }
                
            }
            if (contract.InitPrice != null)//初始参考价。
            {
                this.txtInitPrice.Text = TradingCommons.ConvertLongValueToString(false,contract.InitPrice.Value);
            }
            //启用起始时间、启用截止时间
            if (!String.IsNullOrEmpty(contract.BeginDay))
            {
                // Only the first eight characters are read, as yyyyMMdd, and anything after them
                // is ignored. A shorter string or an invalid date throws out of this method.
                this.dtpStartDay.Value = DateTime.ParseExact(contract.BeginDay.Substring(0,8),"yyyyMMdd",CultureInfo.InvariantCulture);
            }
            if (!String.IsNullOrEmpty(contract.EndDay))
            {
                // A bad end day is ignored, and the picker keeps the null set by Reset.
                try{
                    this.dtpEndDay.Value = DateTime.ParseExact(contract.EndDay.Substring(0,8),"yyyyMMdd",CultureInfo.InvariantCulture);
                }catch(Exception){                    
                }
            }
            //交易时点
            if (contract.TradingHourID != null && hourStrategies != null) {//交易时点
                cbbTradingHour.SelectedItem = hourStrategies.Find(data => data.ID.Equals(contract.TradingHourID));
            }
            if (contract.TradingPrivilegeID != null && tradingStrategies != null) {
                cbbTradingStrategy.SelectedItem = tradingStrategies.Find(data => data.ID.Equals(contract.TradingPrivilegeID));
                TradingStrategy tradingStrategy = (cbbTradingStrategy.SelectedItem as TradingStrategy);
                if (tradingStrategy != null) {
                    // A sequence of 0 is not recorded. Only a non-zero sequence is passed to
                    // AddSequence.
                    long seq = sender.Send(TradingStrategyRequest.TradingStrategyContentQueryRequest(tradingStrategy.ID), null, null);
                    if (seq != 0) {
                        AddSequence(seq, String.Empty);
                    }
                }
            }
            if (contract.FirstUp != null)
            {
                // FirstUp, FirstDown and FirstFuse are formatted with the FirstRatio flag, so
                // FirstRatio.Value must be present whenever any of them is. The same applies to
                // Ratio for Up, Down and Fuse, and to LastRatio for LastUp, LastDown and LastFuse.
                this.txtFirstUp.Text = TradingCommons.ConvertLongValueToString(contract.FirstRatio.Value, contract.FirstUp.Value);
            }

            if (contract.FirstDown != null)
            {
                this.txtFirstDown.Text = TradingCommons.ConvertLongValueToString(contract.FirstRatio.Value, contract.FirstDown.Value);
            }

            if (contract.FirstRatio != null)
            {
                // The checkbox is set after the limit texts above. Its CheckedChanged handler can
                // then trim those texts to two decimals.
                this.rbFirstDown.Checked = contract.FirstRatio.Value;
            }
            
            if (contract.Up != null)
            {
                this.txtUp.Text = TradingCommons.ConvertLongValueToString(contract.Ratio.Value, contract.Up.Value);
            }

            if (contract.Down != null)
            {
                this.txtDown.Text = TradingCommons.ConvertLongValueToString(contract.Ratio.Value, contract.Down.Value);
            }

            if (contract.Ratio != null)
            {
                this.rbDown.Checked = contract.Ratio.Value;
            }
            
            if (contract.LastUp != null)
            {
                this.txtLastUp.Text = TradingCommons.ConvertLongValueToString(contract.LastRatio.Value, contract.LastUp.Value);
            }

            if (contract.LastDown != null)
            {
                this.txtLastDown.Text = TradingCommons.ConvertLongValueToString(contract.LastRatio.Value, contract.LastDown.Value);
            }

            if (contract.LastRatio != null)
            {
                this.rbLastDown.Checked = contract.LastRatio.Value;
            }
            //升贴水基点
            if (!String.IsNullOrEmpty(contract.UpdownBase)) {
                this.cbbUpDownBase.SelectedItem = TradingCommons.UpDownBase.Find(
                    data => data.DataValue.Equals(contract.UpdownBase));
            }
            //首日熔断值
            if (contract.FirstFuse != null)
            {
                this.txtFirstFuse.Text = TradingCommons.ConvertLongValueToString(contract.FirstRatio.Value, contract.FirstFuse.Value);
            }

            if (contract.Fuse != null)
            {
                this.txtFuse.Text = TradingCommons.ConvertLongValueToString(contract.Ratio.Value, contract.Fuse.Value);
            }
            
            if (contract.LastFuse != null)
            {
                this.txtLastFuse.Text = TradingCommons.ConvertLongValueToString(contract.LastRatio.Value, contract.LastFuse.Value);
            }
            //最大下单量、合约系数
            if (contract.MaxQtt != null)
            {
                this.txtMaxQtt.Text = contract.MaxQtt.Value.ToString();
            }
            if (contract.MinQtt != null)
            {
                this.txtMinQtt.Text = contract.MinQtt.Value.ToString();
            }
            if (contract.EachUnit != null) {
                this.txtEachUnit.Text = contract.EachUnit.Value.ToString();
            }
            if (!String.IsNullOrEmpty(contract.Unit)) {
                this.txtUnit.Text = contract.Unit;
            }
            //报价方式(即数据字典的价格比值) 报价折合每
            if (!String.IsNullOrEmpty(contract.PriceType))
            {
                this.cbbPriceType.SelectedItem = TradingCommons.PriceRatios.Find(
                    data => data.DataValue.Equals(contract.PriceType));
            }
            if (contract.PriceToEach != null) {
                this.txtPriceToEach.Text = contract.PriceToEach;
            }
            if (!String.IsNullOrEmpty(contract.PriceUnit) 
                && DataInit.GetCurrencyInfo(contract.PriceUnit) != null) {
                this.cbbPriceUnit.SelectedItem = DataInit.GetCurrencyInfo(contract.PriceUnit); 
            } else {
                this.cbbPriceUnit.SelectedItem = null;
            }
            //最小交易价格波动
            if (contract.MinDiffPrice != null)
            {
                this.txtMinDiffPrice.Text = TradingCommons.ConvertLongValueToString(false, contract.MinDiffPrice.Value);
            }

            if (contract.MinDeliveryQtt != null)
            {
                this.txtMinDeilveryQtt.Text = contract.MinDeliveryQtt.Value.ToString();
            }
            
            if (contract.TaxRate != null)
            {
                // Tax rate is stored multiplied by 10000. For example, 1700 shows as 0.17.
                this.txtTaxRate.Text = (contract.TaxRate.Value / 10000.0f).ToString();
            }
            //清算基础价类型id
            if (contract.ClearingPriceType != null && clearingPriceTypes != null)
            {
                // Clearing, balance and delivery prices all pick from the same clearingPriceTypes
                // list.
                this.cbbClearingPrice.SelectedItem = clearingPriceTypes.Find(data => data.ID.Equals(contract.ClearingPriceType));
            }
            //交收方式
            if (!String.IsNullOrEmpty(contract.DeliveryType))
            {
                this.cbbDelivery.SelectedItem = TradingCommons.DeliveryTypes.Find(
                    data => data.DataValue.Equals(contract.DeliveryType));
            }
            
            if (contract.PositionLimit != null)
            {
                this.txtPositionLimit.Text = contract.PositionLimit.Value.ToString();
            }
            
            //结算基础价类型id
            if (contract.BalancePriceType != null && clearingPriceTypes != null)
            {
                this.cbbBalancePrice.SelectedItem = clearingPriceTypes.Find(data => data.ID.Equals(contract.BalancePriceType));
            }
            //清算类型
            if (!String.IsNullOrEmpty(contract.BalanceType))
            {
                this.cbbBalanceType.SelectedItem = TradingCommons.BalanceType.Find(
                    data => data.DataValue.Equals(contract.BalanceType));
            }
            //合约状态
            if (!String.IsNullOrEmpty(contract.State))
            {
                // Only "1" counts as valid, and any other non-empty state marks the contract
                // invalid. An empty state keeps the valid default from Reset.
                if (contract.State.Equals("1"))
                {
                    this.rbValidState.Checked = true;
                }
                else
                {
                    this.rbInvalidSatae.Checked = true;
                }
            }
            this.dgvDeliveryTimeChange.Rows.Clear();
            if (contract.DeliveryTimeChange != null && contract.DeliveryTimeChange.Count > 0) {
                // Sort reorders the contract's own list in place, using Change's comparison, so
                // rows appear in sorted order.
                contract.DeliveryTimeChange.Sort();
                foreach (Change change in contract.DeliveryTimeChange) {
                    // Rows.Add returns the index of the new row, which is used to fill its cells.
                    int index = dgvDeliveryTimeChange.Rows.Add();
                    this.dgvDeliveryTimeChange.Rows[index].Cells[0].Value = change.Seq;
                    this.dgvDeliveryTimeChange.Rows[index].Cells[1].Value = change.ChangeTime;
                }
            }
            //保证金更改量
            this.dgvDepositChange.Rows.Clear();
            if (contract.DepositChange != null && contract.DepositChange.Count > 0) {
                contract.DepositChange.Sort();
                foreach (Change change in contract.DepositChange) {
                    int index = dgvDepositChange.Rows.Add();
                    // Only column 1 (the change time) is filled for deposit changes.
                    this.dgvDepositChange.Rows[index].Cells[1].Value = change.ChangeTime;
                }
            }
            //交收清算方式
            if (contract.DeliveryBalanceType != null && clearingPriceTypes != null) {
                this.cbbDeliveryPrice.SelectedItem = clearingPriceTypes.Find(data => data.ID.Equals(
                    contract.DeliveryBalanceType));
            }

            // A contract whose first trading day has come keeps its first-day fields.
            if (!String.IsNullOrEmpty(contract.BeginDay) && NowTradeDay.HasValue
                && String.Compare(contract.BeginDay.Substring(0, 8), NowTradeDay.Value.ToString("yyyyMMdd")) <= 0)
            {
                ChangeControlEnable(false);
            }

            // From here on, a user's change of trading strategy sends a content query through
            // cbbTradingStrategy_SelectedIndexChanged.
            isEdit = true;
        }

        private void Reset() {
            txtContractID.Text = String.Empty;
            txtContractName.Text = String.Empty;
            this.ctbGoodsId.SelectedNode = null;
            txtInitPrice.Text = String.Empty;
            txtFirstUp.Text = String.Empty;
            txtFirstDown.Text = String.Empty;
            txtUp.Text = String.Empty;
            txtDown.Text = String.Empty;
            txtLastUp.Text = String.Empty;
            txtLastDown.Text = String.Empty;
            txtFirstFuse.Text = String.Empty;
            txtFuse.Text = String.Empty;
            txtLastFuse.Text = String.Empty;
            txtMaxQtt.Text = String.Empty;
            txtMinQtt.Text = String.Empty;
            txtEachUnit.Text = String.Empty;
            txtUnit.Text = String.Empty;
            txtPriceToEach.Text = String.Empty;
            txtMinDiffPrice.Text = String.Empty;
            txtTaxRate.Text = String.Empty;
            txtPositionLimit.Text = String.Empty;
            txtMinDeilveryQtt.Text = String.Empty;
            this.cbbBalancePrice.SelectedItem = null;
            this.cbbBalanceType.SelectedItem = null;
            this.cbbClearingPrice .SelectedItem = null;
            this.cbbDeliveryPrice.SelectedItem = null;
            this.cbbContractType.SelectedItem = null;
            this.cbbDelivery.SelectedItem = null;
            this.ctbGoodsId.SelectedNode = null;
            this.cbbPriceType.SelectedItem = null;
            this.cbbTradingHour.SelectedItem = null;
            this.cbbTradingStrategy.SelectedItem = null;
            this.cbbUpDownBase.SelectedItem = null;
            this.cbbPriceUnit.SelectedItem = null;
            this.dtpStartDay.Value = null;
            this.dtpEndDay.Value = null;
            this.dgvDeliveryTimeChange.Rows.Clear();
            this.dgvDepositChange.Rows.Clear();
            // A cleared form defaults to the valid state.
            this.rbValidState.Checked = true;
            this.contractNow = null;
            ChangeControlEnable(true);
        }

        /// <summary>
        /// The fields fixed once a contract has started trading (as ContractCheckDetailControl).
        /// </summary>
        private void ChangeControlEnable(bool enable)
        {
            this.txtContractID.Enabled = enable;
            this.txtContractName.Enabled = enable;
            this.cbbContractType.Enabled = enable;
            this.ctbGoodsId.Enabled = enable;
            this.txtInitPrice.Enabled = enable;
            this.dtpStartDay.Enabled = enable;
            this.txtFirstUp.Enabled = enable;
            this.txtFirstDown.Enabled = enable;
            this.txtFirstFuse.Enabled = enable;
        }

        /// <summary>
        /// 交易权限联动改变合约内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbbTradingStrategy_SelectedIndexChanged(object sender, EventArgs e) {
            TradingStrategy tradingStrategy = (cbbTradingStrategy.SelectedItem as TradingStrategy);
            // isEdit is false while ShowContractInfo fills the form, so only user-driven changes
            // reach the query here.
            if (tradingStrategy != null && isEdit) {
                long seq = this.sender.Send(TradingStrategyRequest.TradingStrategyContentQueryRequest(tradingStrategy.ID), null, null);
                if (seq != 0) {
                    AddSequence(seq, String.Empty);
                }
            }
        }

        private void btnClear_Click(object sender, EventArgs e) {
            Reset();
        }


        /// <summary>
        /// Checked means the ratio form. Both boxes then keep two decimals, and unchecked allows
        /// three. Text is only re-set when the part after the last '.' is longer than two
        /// characters. For example, "1.234" splits into "1" and "234" and is re-set. With no dot,
        /// the whole text is that part, so "123" is re-set too.
        /// </summary>
        private void rbFirstDown_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox rb = sender as CheckBox;
            if (rb.Checked)
            {
                //保留两位小数
                this.txtFirstUp.Decimals = 2;
                var splits = this.txtFirstUp.Text.Trim().Split('.');
                if (splits[splits.Length - 1].Length > 2)
                {
                    // Clearing and then restoring the same text makes the box apply its new
                    // Decimals to the value. Assigning the unchanged string alone might not change
                    // the text.
                    var value = this.txtFirstUp.Text;
                    this.txtFirstUp.Text = "";
                    this.txtFirstUp.Text = value;
                }
                this.txtFirstDown.Decimals = 2;
                var splits2 = this.txtFirstDown.Text.Trim().Split('.');
                if (splits2[splits2.Length - 1].Length > 2)
                {
                    var value = this.txtFirstDown.Text;
                    this.txtFirstDown.Text = "";
                    this.txtFirstDown.Text = value;
                }
            }
            else
            {
                this.txtFirstUp.Decimals = 3;
                this.txtFirstDown.Decimals = 3;
            }
        }

        private void rbDown_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox rb = sender as CheckBox;
            if (rb.Checked)
            {
                //保留两位小数
                this.txtUp.Decimals = 2;
                var splits = this.txtUp.Text.Trim().Split('.');
                if (splits[splits.Length - 1].Length > 2)
                {
                    var value = this.txtUp.Text;
                    this.txtUp.Text = "";
                    this.txtUp.Text = value;
                }
                this.txtDown.Decimals = 2;
                var splits2 = this.txtDown.Text.Trim().Split('.');
                if (splits2[splits2.Length - 1].Length > 2)
                {
                    var value = this.txtDown.Text;
                    this.txtDown.Text = "";
                    this.txtDown.Text = value;
                    return;
                }
            }
            else
            {
                this.txtUp.Decimals = 3;
                this.txtDown.Decimals = 3;
            }
        }

        private void rbLastDown_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox rb = sender as CheckBox;
            if (rb.Checked)
            {
                //保留两位小数
                this.txtLastUp.Decimals = 2;
                var splits = this.txtLastUp.Text.Trim().Split('.');
                if (splits[splits.Length - 1].Length > 2)
                {
                    var value = this.txtLastUp.Text;
                    this.txtLastUp.Text = "";
                    this.txtLastUp.Text = value;
                }
                this.txtLastDown.Decimals = 2;
                var splits2 = this.txtLastDown.Text.Trim().Split('.');
                if (splits2[splits2.Length - 1].Length > 2)
                {
                    var value = this.txtLastDown.Text;
                    this.txtLastDown.Text = "";
                    this.txtLastDown.Text = value;
                    return;
                }
            }
            else
            {
                this.txtLastUp.Decimals = 3;
                this.txtLastDown.Decimals = 3;
            }
        }

        /// <summary>
        /// Searches all descendants of node depth-first. It returns the first whose Name equals the
        /// trimmed name, or null when none does. The node itself is not compared.
        /// </summary>
        private ComboTreeNode IsEqualsChildNode(ComboTreeNode node, String name)
        {
            ComboTreeNode tempNode = null;
            if (node.Nodes == null || node.Nodes.Count == 0)
            {
                tempNode = null;
            }
            else {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    if (node.Nodes[i] != null)
                    {
                        if(node.Nodes[i].Name.Equals(name.Trim()))
                        {
                            tempNode = node.Nodes[i];
                            break;
                        }
                        else
                        {
                            if (node.Nodes[i].Nodes == null || node.Nodes[i].Nodes.Count == 0)
                            {
                                tempNode = null;
                                
                            }
                            else
                            {
                                // Recursion happens only when the child has children of its own,
                                // and a hit stops the loop.
                                tempNode = IsEqualsChildNode(node.Nodes[i], name);
                                if (tempNode != null)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return tempNode;
        }

        private void panel4_SizeChanged(object sender, EventArgs e)
        {
            
            // Both group boxes follow the price box's width. For example, 1000 pixels gives 670
            // and 550.
            gboxUpDown.Width = (int)(gboxPrice.Width * .67);
            gboxTime.Width = (int)(gboxPrice.Width * .55);
        }

        private void dgvContracts_SelectionChanged(object sender, EventArgs e)
        {
            
            if (dgvContracts.SelectedRows != null && dgvContracts.SelectedRows.Count > 0)
            {
                
                // Only a selection made while the grid has focus loads a contract. Selection
                // changes caused by filling the grid from code are ignored.
                if (dgvContracts.Focused)
                {
                    
                    Reset();
                    // Cell 2 holds the key into contractDict. A missing key leaves the form
                    // cleared.
                    if (dgvContracts.SelectedRows[0].Cells[2].Value != null)
                    {
                        String key = dgvContracts.SelectedRows[0].Cells[2].Value.ToString();
                        if (contractDict.ContainsKey(key))
                        {
                            ShowContractInfo(contractDict[key]);
                        }
                    }
                }
            }
        }

        private void gboxContract_MouseCaptureChanged(object sender, EventArgs e)
        {
            // The title text doubles as the toggle state, with ▲ meaning expanded, so it must
            // match exactly. Collapsing shrinks the three areas to 15 pixels, and expanding
            // restores 77, 97 and 150.
            if (gboxContract.Text.Equals("合约列表▲"))
            {
                gboxPrice.Height = 15;
                pnlUD.Height = 15;
                pnlITD.Height = 15;
                gboxContract.Text = "合约列表▼";
            }
            else {
                gboxPrice.Height = 77;
                pnlUD.Height = 97;
                pnlITD.Height = 150;
                gboxContract.Text = "合约列表▲";
            }
        }

        private void cbbDelivery_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxData selectData = this.cbbDelivery.SelectedItem as ComboBoxData;
            if(selectData != null)
            {
                // Delivery type "2" relabels the time column as a swap time. Any other type uses
                // the delivery-time label.
                if (selectData.DataValue.Equals("2"))//掉期的
                {
                    this.dgvDeliveryTimeChange.Columns[1].HeaderText = "掉期时间";
                }
                else
                {
                    this.dgvDeliveryTimeChange.Columns[1].HeaderText = "交收时间";
                }
            }
        }
    }
}
