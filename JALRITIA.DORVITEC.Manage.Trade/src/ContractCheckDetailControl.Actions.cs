using System;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using HFPMessageBox = JALRITIA.DORVITEC.Controls.MessageBox;

namespace JALRITIA.DORVITEC.Manage.Trade
{
    /// <summary>
    /// 合约审核详情: reset, goods-tree search and the edit action (as in ContractControlForBroker and
    /// ContractControl); the edited contract goes out as a contract edit (369), whose reply EditResponse shows.
    /// </summary>
    public partial class ContractCheckDetailControl
    {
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
            this.txtPriceUnit.Text = String.Empty;
            this.dtpStartDay.Value = null;
            this.dtpEndDay.Value = null;
            this.dgvDeliveryTimeChange.Rows.Clear();
            this.dgvDepositChange.Rows.Clear();
            // A cleared form defaults to the valid state.
            this.rbValidState.Checked = true;
            txtAddress.Text = String.Empty;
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

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!ValidateInput())
            {
                return;
            }
            JALRITIA.Net.Message message = ContractRequest.ContractEditRequest(GetTradeContractInfo());
            if (message != null && this.sender != null)
            {
                long sequence = this.sender.Send(message, null, null);
                if (sequence != 0)
                {
                    AddSequence(sequence, string.Empty);
                }
                else
                {
                    HFPMessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
                }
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
    }
}
