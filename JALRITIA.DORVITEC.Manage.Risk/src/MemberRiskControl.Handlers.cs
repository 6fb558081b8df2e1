/*
 * Handles the member risk panel's events: it turns the filter controls into a member-info query,
 * fills the member fund grid from the reply, lays out the selected member's positions with
 * suggested forced-close quantities and prices, and sends forced-close and order-cancel requests.
 * Each outgoing request's sequence is registered with AddSequence. The response handlers drop any
 * reply whose sequence RemoveSequence does not accept, and they treat result code 0 as success.
 * Grid and message-box updates from handlers go through Invoke or BeginInvoke so they run on the
 * control's thread. The last query's conditions stay in the shared query field, and
 * actButton_Click reuses them to refresh one member after a forced close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Risk;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Trade.Quotation;
using MoneyTransfer = JALRITIA.DORVITEC.Manage.Data.MoneyTransfer;
using JALRITIA.Net;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;
using Message = JALRITIA.Net.Message;

namespace JALRITIA.DORVITEC.Manage.Risk
{
    public partial class MemberRiskControl
    {
        #region events handler

        private void RiskGroupQueryResponse(object sender, System.EventArgs ea)
        {
            DataEventArgs<object, long, int> e = (DataEventArgs<object, long, int>)ea;
            // A false result means the reply belongs to no request this control sent, so it is
            // ignored.
            if (!RemoveSequence(e.Data2))
                return;
            if (e.Data3 == 0)
            {
                if (e.Data1 == null)
                    return;
                riskGroup.BeginInvoke(new Action<List<QueryGroupResponse.GroupInfo>>(o =>
                {
                    riskGroup.Items.Clear();
                    // The first entry is a placeholder with GroupId 0. queryButton_Click turns
                    // that id into a null group filter, so selecting it means "all groups".
                    riskGroup.Items.Add(new QueryGroupResponse.GroupInfo(0, null, null));
                    riskGroup.Items.AddRange(o.ToArray());
                    // Selecting the placeholder leaves the default filter as no group.
                    riskGroup.SelectedIndex = 0;
                }), e.Data1);
            }
            else
                BeginInvoke(new Action<object>(o =>
                {
                    MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Hand, "确定");
                }), this);
        }

        private void MemberQueryResponse(object sender, System.EventArgs ea)
        {
            DataEventArgs<object, long, int> e = (DataEventArgs<object, long, int>)ea;
            if (!RemoveSequence(e.Data2))
                return;
            if (e.Data3 == 0)
            {
                DataGridViewRow[] rows;
                // A reply with no list still succeeds and clears the grid, because it produces an
                // empty row array.
                List<MemberInfoResponse.MemberInfo> fundList = e.Data1 as List<MemberInfoResponse.MemberInfo>;
                if (fundList == null)
                    rows = new DataGridViewRow[0];
                else
                {
                    rows = new DataGridViewRow[fundList.Count];
                    int index = 0;
                    foreach (var f in fundList)
                    {
                        DataGridViewRow row = new DataGridViewRow();
                        // CreateCells fills the cells in column order: id 0, name 1, currency 2,
                        // then the money columns 3 to 9, risk ratio 10, and 11 to 13.
                        // memberFund_SortCompare depends on this numbering.
                        row.CreateCells(memberFund, f.MemberId, f.MemberName,
                            DataInit.GetCurrencyName(f.CurId, "-"),
                            MoneyTransfer.StorageToAccountDisplay(f.Total),
                            MoneyTransfer.StorageToAccountDisplay(f.AvailableFund),
                            MoneyTransfer.StorageToAccountDisplay(f.FrozenOrder),
                            MoneyTransfer.StorageToAccountDisplay(f.FrozenRisk),
                            MoneyTransfer.StorageToAccountDisplay(f.FrozenDelivery),
                            MoneyTransfer.StorageToAccountDisplay(f.PositionOccp),
                            MoneyTransfer.StorageToAccountDisplay(f.AbsoluteBalance),
                            f.Risk.ToString("0.0000"),
                            MoneyTransfer.StorageToAccountDisplay(f.CancleAvailableFund),
                            MoneyTransfer.StorageToAccountDisplay(f.InFund),
                            MoneyTransfer.StorageToAccountDisplay(f.OutFund));
                        // Negative balances in the total (3), available (4), absolute balance (9)
                        // and column 11 are shown in green.
                        if (f.Total < 0)
                            row.Cells[3].Style.ForeColor = Color.Green;
                        if (f.AvailableFund < 0)
                            row.Cells[4].Style.ForeColor = Color.Green;
                        if (f.AbsoluteBalance < 0)
                            row.Cells[9].Style.ForeColor = Color.Green;
                        if (f.CancleAvailableFund < 0)
                            row.Cells[11].Style.ForeColor = Color.Green;
                        // The Tag keeps the raw MemberInfo. actButton_Click later reads its id,
                        // name and available fund from the selected row.
                        row.Tag = f;
                        rows[index++] = row;
                    }
                }
                memberFund.BeginInvoke(new Action<DataGridViewRow[]>(o =>
                {
                    memberFund.Rows.Clear();
                    memberFund.Rows.AddRange(o);
                    // Positions, deals and orders belonged to the previously selected member, so
                    // they are cleared together with the fund grid.
                    memberPosition.Rows.Clear();
                    dealList.Rows.Clear();
                    orderList.Rows.Clear();
                    // This re-enables the control that QueryMember's send callback disabled. The
                    // error branch below does the same, so the panel does not stay locked.
                    this.Enabled = true;
                }), new object[] { rows });
            }
            else
                BeginInvoke(new Action<object>(o =>
                {
                    MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Hand, "确定");
                    this.Enabled = true;
                }), this);
        }

        private void memberFund_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Columns 3 to 13 hold formatted numbers, which would sort wrongly as text.
            if (e.Column.Index >= 3 && e.Column.Index <= 13)
            {
                try
                {
                    // Thousands separators and percent signs are stripped, and the sign of the
                    // difference picks the order. Example: "1,234.50" against "-20.00" gives
                    // 1234.5 - (-20) > 0, so the result is 1.
                    e.SortResult = Convert.ToDouble(e.CellValue1.ToString().Replace(",", "").Replace("%", "")) - Convert.ToDouble(e.CellValue2.ToString().Replace(",", "").Replace("%", "")) > 0 ? 1 : (Convert.ToDouble(e.CellValue1.ToString().Replace(",", "").Replace("%", "")) - Convert.ToDouble(e.CellValue2.ToString().Replace(",", "").Replace("%", "")) < 0 ? -1 : 0);
                    e.Handled = true;
                }
                catch { }
            }
        }

        private void queryButton_Click(object sender, EventArgs e)
        {
            string formula;
            formula = formula = ((Formula)riskFormula.SelectedItem).Name;
            double risk = 0d;
            double tmpdouble;
            // Text that does not parse leaves the expected risk at 0.
            if (double.TryParse(riskExcept.Text, out tmpdouble))
                risk = tmpdouble;
            long? Gid = null;
            if (riskGroup.SelectedItem != null)
                Gid = ((QueryGroupResponse.GroupInfo)riskGroup.SelectedItem).GroupId;
            // Group id 0 is the "all groups" placeholder, so it is sent as no group filter.
            if (Gid == 0 || Gid == null)
                Gid = null;
            string type = ((PriceType)typeComboBox.SelectedItem).Name;
            long? value = null;
            // For type "3", the box holds a display money amount, which DisplayToStorage converts
            // into stored units.
            if ("3".Equals(type))
            {
                double temp;
                if (double.TryParse(nValueTextBox.Text, out temp))
                {
                    long lt = MoneyTransfer.DisplayToStorage(temp);
                    value = lt;
                }
                else
                {
                    MessageBox.Show(this.FindForm(), "请填写测算价", "提示", MessageBoxIcon.Exclamation, "确定");
                    this.nValueTextBox.Focus();
                    return;
                }
            }
            else if ("2".Equals(type))
            {
                // For type "2", the box is read as a whole number and sent as is, without unit
                // conversion.
                long lt;
                if (long.TryParse(nValueTextBox.Text, out lt))
                    value = lt;
                else
                {
                    MessageBox.Show(this.FindForm(), "请填写测算价", "提示", MessageBoxIcon.Exclamation, "确定");
                    this.nValueTextBox.Focus();
                    return;
                }
            }
            // Types other than "2" and "3" send a null value. This matches
            // cbbType_SelectedIndexChanged, which makes the box read-only for them.
            string unitType = ((PriceUnitType)this.unitCombox.SelectedItem).Name;
            // The shared query object is updated in place rather than replaced, so actButton_Click
            // can re-run the most recent conditions.
            query.groupId = Gid;
            query.memberid = memberId.Text;
            query.memberName = memberName.Text;
            query.riskFormula = formula;
            query.riskExcept = risk;
            query.type = type;
            query.value = value;
            query.unit = unitType;
            QueryMember(query);
        }

        private void QueryMember(Manage.Risk.MemberRiskControl.QueryCondition query)
        {
            // create message to query member info
            Message msg = RiskMemberManagementRequest.MemberInfoQuery(query.groupId, query.memberid, query.memberName,
                query.riskFormula, query.riskExcept, query.type, query.value, query.unit);
            // query the specific member and wait a response.
            AddSequence(sender.Send(msg, (ia) =>
            {
                // The panel stays disabled until MemberQueryResponse re-enables it after a success
                // or an error.
                Invoke(new MethodInvoker(() => { this.Enabled = false; }));
            }, null), null);
        }

        private void cbbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            PriceType type = this.typeComboBox.SelectedItem as PriceType;
            // Any typed value is discarded on each type change, so a number meant for one type is
            // never sent under another.
            this.nValueTextBox.Text = string.Empty;
            if (type.Name.Equals("1"))
            {
                this.unitCombox.Enabled = false;
                this.nValueTextBox.ReadOnly = true;
            }
            else if (type.Name.Equals("2"))
            {
                this.unitCombox.Enabled = true;
                this.nValueTextBox.ReadOnly = false;
                // Only type "2" uses the unit selector, and it starts again from the first unit.
                this.unitCombox.SelectedIndex = 0;
            }
            else if (type.Name.Equals("3"))
            {
                this.unitCombox.Enabled = false;
                this.nValueTextBox.ReadOnly = false;
            }
            else if (type.Name.Equals("4"))
            {
                this.unitCombox.Enabled = false;
                this.nValueTextBox.ReadOnly = true;
            }
            else if (type.Name.Equals("5"))
            {
                this.unitCombox.Enabled = false;
                this.nValueTextBox.ReadOnly = true;
            }
        }

        private void orderList_SelectionChanged(object sender, EventArgs e)
        {
            // Only the first selected order is queried, even when several rows are selected.
            if (orderList.SelectedRows.Count > 0)
            {
                DataGridViewRow row = orderList.SelectedRows[0];
                OrderQueryResponse.OrderInfo order = row.Tag as OrderQueryResponse.OrderInfo;

                // The deal query reply is accepted only because its sequence is registered below.
                Message msg = RiskMemberManagementRequest.DealOrderQuery(order.OrderId);

                AddSequence(this.sender.Send(msg, null, null), null);
            }
        }

        private void actButton_Click(object sender, EventArgs e)
        {
            if (RuntimeValues.UserSetting.RiskPoint)
            if (MessageBox.Show(this, "确认执行？", "提示", new string[] { "确定", "取消" }, 1) == 1)
                return;
            int i = 0;
            foreach (DataGridViewRow row in memberPosition.Rows)
            {
                long closeQtt;
                // A row is closed only when its check box (column 0) is ticked and column 12 holds
                // a positive whole quantity. Rows that fail are skipped silently.
                if (!((bool)row.Cells[0].Value && long.TryParse(row.Cells[12].Value as string, out closeQtt) && closeQtt > 0L))
                    continue;
                double closePrice;
                // Column 13 is the close price in display units. ShowMemberPosition pre-fills
                // columns 12 and 13 with the suggested quantity and price.
                if (!double.TryParse(row.Cells[13].Value as string, out closePrice))
                    continue;
                var msg = RiskMemberManagementRequest.ForceCloseHeader();
                long storedClosePrice = MoneyTransfer.DisplayToStorage(closePrice);
                var position = row.Tag as MemberPositionResponse.PositionInfo;
                // The close order takes the side opposite to the position, so a buy position is
                // closed with a sell. One message is sent for each row.
                RiskMemberManagementRequest.ForceClose(msg, position.MemberId, position.ContractId, true,
                    !position.BuyDirection, storedClosePrice, closeQtt);
                // !强平发送
                this.AddSequence(this.sender.Send(msg, null, null), null);
                // Counts the requests sent. Failures are reported later and separately by
                // ForceCloseResponse.
                ++i;
            }
            if (i > 0)
            {
                // 查询更新
                MessageBox.Show(this.FindForm(), "强平发送成功(" + i + "条)", "提示", MessageBoxIcon.Asterisk, "确定");
                if (memberFund.SelectedRows.Count > 0)
                {
                    var row = memberFund.SelectedRows[0];
                    var member = row.Tag as MemberInfoResponse.MemberInfo;
                    this.txtAvlbFundExcept.Text = MoneyTransfer.StorageToAccountDisplay(member.AvailableFund);
                    this.txtAvlbFundExcept.Text = string.Empty;
                    this.txtFreeDisposit.Text = string.Empty;
                    this.lblBuyQtt.Text = this.lblSellQtt.Text = this.lblBuyAvlbQtt.Text = this.lblSellAvlbQtt.Text = this.lblBuyDeposit.Text = this.lblSellDeposit.Text = string.Empty;
                    // Re-runs the last query's conditions narrowed to the selected member, so the
                    // fund row reflects the forced closes.
                    if (query != null)
                    {
                        var q = new QueryCondition();
                        q = query;
                        q.memberid = member.MemberId;
                        q.memberName = member.MemberName;
                        QueryMember(q);
                    }
                    // The order query key is the active market id followed directly by the member
                    // id.
                    this.AddSequence(this.sender.Send(RiskMemberManagementRequest.OrderQuery(RuntimeValues.ActiveMarketId + member.MemberId), null, null), null);
                }
                return;
            }
            MessageBox.Show(this.FindForm(), "未发送强平", "警告", MessageBoxIcon.Exclamation, "确定");
        }

        private void ForceCloseResponse(object sender, System.EventArgs ea)
        {
            DataEventArgs<object, long, int> e = (DataEventArgs<object, long, int>)ea;
            if (!RemoveSequence(e.Data2))
                return;
            // Successful forced closes are silent. Only a non-zero result code produces a message.
            if (e.Data3 == 0)
                return;
            Invoke(new MethodInvoker(() =>
            {
                MessageBox.Show(this, "强平失败:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Hand, "确定");
            }));
        }

        private void resetButton_Click(object sender, EventArgs e)
        {
            this.memberId.Text = this.memberName.Text = string.Empty;
            // Index 0 is the "all groups" placeholder, and type index 1 triggers
            // cbbType_SelectedIndexChanged whenever the index actually changes.
            this.riskGroup.SelectedIndex = 0;
            this.riskExcept.Text = "0";
            this.nValueTextBox.Text = string.Empty;
            this.typeComboBox.SelectedIndex = 1;
            this.riskFormula.SelectedIndex = 0;
        }

        private void orderList_DoubleClick(object sender, EventArgs e)
        {
            List<OrderInfo> lst = new List<OrderInfo>();
            foreach (DataGridViewRow row in orderList.SelectedRows)
            {
                OrderQueryResponse.OrderInfo order = row.Tag as OrderQueryResponse.OrderInfo;
                // The order's member id is sent without its first three characters, and the
                // remaining quantity LeftNum is what gets cancelled.
                lst.Add(new OrderInfo(order.OrderId, order.ContractId, order.MemberId.Substring(3), null, order.BuySell, false, null, null, null, order.LeftNum, order.Price, null, null, null, null, null));
            }
            if (lst.Count > 0)
            {
                // All selected orders go out in one cancel request.
                Message msg = QutationBuySellRequest.OrderCancle(null, lst);
                AddSequence(this.sender.Send(msg, null, null), null);
                MessageBox.Show(this.FindForm(), "撤单请求发送成功", "提示", MessageBoxIcon.Asterisk, "确定");
                // Re-runs the member selection handler to refresh the selected member's details.
                memberFund_SelectionChanged(this, new EventArgs());
            }
        }

        #endregion

        /// <summary>
        /// Picks the hedge group to close next. The loop in ShowMemberPosition stops when this
        /// returns null.
        /// </summary>
        private _PositionSumInfo GetPositionSum(Dictionary<string, _PositionSumInfo> positions)
        {
            _PositionSumInfo max = null;
            if (positions == null)
                return max;
            foreach (var kv in positions)
            {
                // A group is eligible only if nothing is yet suggested or set to close in it and
                // it has deposit-available quantity.
                if (kv.Value.CloseQttSuggestSum == 0 && kv.Value.CloseQttSum == 0)
                    if (kv.Value.DepositAvlbQttSum > 0 && kv.Value.DepositAvlbQttSum > kv.Value.CloseQttSum)
                    {
                        // Despite the variable's name, the eligible group with the smallest
                        // BalanceSum wins. Example: of eligible groups with sums 500 and 200, the
                        // one with 200 is returned.
                        if (max == null)
                            max = kv.Value;
                        else if (max.BalanceSum > kv.Value.BalanceSum)
                            max = kv.Value;
                    }
            }
            return max;
        }

        public static long Round(double d)
        {
            // Rounds half away from zero. The extra 0.000000001 pushes values that fall just short
            // of .5 through floating-point error upward. Examples: 2.5 gives 3, -2.5 gives -3, and
            // 1.4 gives 1.
            return ((d < 0) ? -1 : 1) * (long)(Math.Abs(d) + 0.500000001);
        }

        private void ShowMemberPosition(List<MemberPositionResponse.PositionInfo> list)
        {
            // A call from another thread re-enters itself on the UI thread and returns.
            if (this.InvokeRequired)
            {
                Action<List<MemberPositionResponse.PositionInfo>> act = (l) =>
                {
                    ShowMemberPosition(l);
                };
                this.Invoke(act, list);
                return;
            }
            memberPosition.Rows.Clear();
            Action<_PositionInfo> fill = null;
            // With no list, the position grid is simply left empty.
            if (list == null)
                return;
            var rows = GetPositionRows(list);
            // auto is the running available fund in stored units. Closing groups raises it, and
            // the final value is shown as the expected available fund.
            long auto = this.selectMemberFund.AvailableFund;
            var buyqttsum = 0L;
            var sellqttsum = 0L;
            var buyAvlqttsum = 0L;
            var sellAvlqttsum = 0L;
            var buyDeposit = 0L;
            var sellDeposit = 0L;

            var hedges = new Dictionary<string, _PositionSumInfo>();
            for (int i = 0; i < rows.Length; i++)
            {
                var p = rows[i].Tag as MemberPositionResponse.PositionInfo;
                QuotationInfo qi;
                lock (quotations)
                {
                    // Each position must have a quotation under the active market and its
                    // contract, read under the same lock that guards quotations.
                    qi = quotations[QuotationKey(RuntimeValues.ActiveMarketId, p.ContractId)];
                }
                // The balance price is used when it is set. A zero balance price falls back to the
                // last close. The row index i lets fill write back to the matching row.
                var pinfo = _PositionInfo.Copy(p, i, qi.BalancePrice == 0 ? qi.LastClose : qi.BalancePrice);
                // Positions are grouped by hedge key. A group counts as hedged when its policy id
                // is non-empty.
                if (!hedges.ContainsKey(pinfo.KeyHedge))
                    hedges[pinfo.KeyHedge] = new _PositionSumInfo(pinfo.KeyHedge, !string.IsNullOrEmpty(pinfo.HedgePolicyId), pinfo.HedgeDepositRate, pinfo.HedgeDepositReal);
                hedges[pinfo.KeyHedge].Add(pinfo);
                if (p.BuyDirection)
                {
                    buyqttsum += p.DepositTotalQtt;
                    buyAvlqttsum += p.DepositAvailableQtt;
                    buyDeposit += p.DepositSum;
                }
                else
                {
                    sellqttsum += p.DepositTotalQtt;
                    sellAvlqttsum += p.DepositAvailableQtt;
                    sellDeposit += p.DepositSum;
                }
            }
            _PositionSumInfo min = null;
            double total = 0;

            // Groups are closed one at a time while the available fund is negative and any group
            // is still eligible. The freed amounts are summed into total.
            while (auto < 0 && (min = GetPositionSum(hedges)) != null)
            {
                try
                {
                    FirstCloseType fct = FirstCloseType.Default;
                    // Selector index 0 means the default close type. Any other index is cast
                    // directly to FirstCloseType, so the list order must match the enum.
                    if (this.tscboxCloseType.SelectedIndex > 0)
                        fct = (FirstCloseType)this.tscboxCloseType.SelectedIndex;
                    double free;
                    min.Close(ref auto, this.quotations, fct, out free);
                    if (free > 0)
                        total += free;
                }
                catch (Exception)
                {
                    // Any failure while closing ends the estimate with the groups handled so far.
                    break;
                }
            }
            // A deficit in the absolute balance is first covered by the freed amount. Example:
            // AbsoluteBalance -300 and total 500 reduce auto by Round(200). With AbsoluteBalance
            // -300 and total 200, auto is not reduced. With AbsoluteBalance 100 and total 50, auto
            // is reduced by Round(50).
            if (this.selectMemberFund.AbsoluteBalance >= 0 || total > -this.selectMemberFund.AbsoluteBalance)
                auto = auto - Round(total + (this.selectMemberFund.AbsoluteBalance < 0 ? selectMemberFund.AbsoluteBalance : 0));
            foreach (var h in hedges)
            {
                _PositionSumInfo value = h.Value;
                if (fill == null)
                {
                    fill = (_p) =>
                    {
                        // Writes the suggested quantity (11), close quantity (12) and close price
                        // (13), leaving zeros blank. actButton_Click reads columns 12 and 13.
                        rows[_p._RowIndex].Cells[11].Value = _p.CloseQttSuggest == 0 ? string.Empty : _p.CloseQttSuggest.ToString();
                        rows[_p._RowIndex].Cells[12].Value = _p.CloseQtt == 0 ? string.Empty : _p.CloseQtt.ToString();
                        rows[_p._RowIndex].Cells[13].Value = _p.ClosePrice == 0 ? string.Empty : MoneyTransfer.StorageToAccountDisplay(_p.ClosePrice);
                    };
                }
                value.Look(fill);
            }
            var closedPrices = 0L;
            var closedDeposit = 0L;
            if (hedges.Count > 0)
            {
                var tempDeposit = 0L;
                var tempPrice = 0L;
                var closeQuoFund = this.selectMemberFund.AvailableFund;
                foreach (var kv in hedges)
                {
                    var tmpDouble = 0d;
                    // Sums each group's freed price amount and deposit. The price total is shown
                    // as the freed deposit figure.
                    kv.Value.CountHedgeDepositReal(out tempPrice, out tempDeposit, out tmpDouble);
                    closeQuoFund += tempPrice + tempDeposit;
                    closedPrices += tempPrice;
                    closedDeposit += tempDeposit;
                }
            }

            txtFreeDisposit.Text = MoneyTransfer.StorageToAccountDisplay(closedPrices);
            txtAvlbFundExcept.Text = MoneyTransfer.StorageToAccountDisplay(auto);
            memberPosition.Rows.AddRange(rows);
            // Rows are added after the cell values are filled, then sorted by the hedge policy
            // column.
            this.memberPosition.Sort(this.memberPosition.Columns[1], System.ComponentModel.ListSortDirection.Ascending);
            this.lblBuyQtt.Text = buyqttsum.ToString();
            this.lblSellQtt.Text = sellqttsum.ToString();
            this.lblBuyAvlbQtt.Text = buyAvlqttsum.ToString();
            this.lblSellAvlbQtt.Text = sellAvlqttsum.ToString();
            this.lblBuyDeposit.Text = MoneyTransfer.StorageToAccountDisplay(buyDeposit);
            this.lblSellDeposit.Text = MoneyTransfer.StorageToAccountDisplay(sellDeposit);
        }

        private DataGridViewRow[] GetPositionRows(List<MemberPositionResponse.PositionInfo> list)
        {
            // A null list gives a null array rather than an empty one.
            DataGridViewRow[] arr = null;
            if (list != null)
            {
                arr = new DataGridViewRow[list.Count];
                int index = 0;
                foreach (var p in list)
                {
                    arr[index] = new DataGridViewRow();
                    arr[index].CreateCells(memberPosition);
                    // Every position starts unticked, so actButton_Click closes nothing until the
                    // user selects rows.
                    arr[index].Cells[0].Value = false;
                    // The hedge description shows the policy name, its deposit rate from
                    // FeeToDisplay and the policy id. Unhedged positions stay blank.
                    arr[index].Cells[1].Value = string.IsNullOrEmpty(p.HedgePolicyName) ?
                        string.Empty : string.Format("{0}[比率:{1}%,策略Id:{2}]", p.HedgePolicyName, FeeTransfer.FeeToDisplay(true, p.HedgeDepositRate), p.HedgePolicyId);
                    arr[index].Cells[2].Value = p.ContractId;
                    arr[index].Cells[3].Value = p.BuyDirection ? "买" : "卖";
                    arr[index].Cells[4].Value = p.PositionNum;
                    arr[index].Cells[5].Value = MoneyTransfer.StorageToAccountDisplay(p.CostNum);
                    // !占用保证金
                    arr[index].Cells[6].Value = MoneyTransfer.StorageToAccountDisplay(p.DepositSum);
                    // !用于冲抵
                    arr[index].Cells[7].Value = MoneyTransfer.StorageToAccountDisplay(p.HedgeDepositReal);
                    arr[index].Cells[8].Value = p.DepositAvailableQtt;
                    arr[index].Cells[9].Value = p.WreceiptAvailableNum;
                    arr[index].Cells[10].Value = p.FrozenOrderNum;
                    // The close columns stay blank until ShowMemberPosition's fill writes its
                    // suggestions.
                    arr[index].Cells[11].Value = string.Empty;
                    arr[index].Cells[12].Value = string.Empty;
                    arr[index].Cells[13].Value = string.Empty;
                    // The Tag keeps the raw PositionInfo, which ShowMemberPosition and
                    // actButton_Click read back.
                    arr[index].Tag = p;
                    ++index;
                }
            }
            return arr;
        }

        private void btnPreAct_Click(object sender, EventArgs e)
        {
            // Without position rows there is nothing to work on, so PreAct is not called.
            if (this.memberPosition.Rows.Count <= 0)
                return;
            this.PreAct();
        }
    }
}
