/*
 * Loads trading permission strategies into a name list, shows the picked one in an editing form,
 * and sends add, edit and delete requests built from that form through the Sender. OnActive
 * attaches four response handlers to the Datas pool and asks for every strategy, and OnInactive
 * detaches them. Each request records its sequence with the base control, and a response is
 * handled only when RemoveSequence finds that sequence; UI work then runs through BeginInvoke.
 * currentID holds the selected strategy, with null meaning add mode, and permissionStrategyDict
 * keeps the last query result as the source for selection and filtering. A successful change
 * clears the form and queries the list again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using JALRITIA;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Trade.Strategy;

using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;

namespace JALRITIA.DORVITEC.Manage.Trade.Strategy
{
    /// <summary>
    /// 交易权限控制
    /// </summary>
    public class TradingPermissionControl : DORVITECControl
    {
        /// <summary>
        /// 数据池对象
        /// </summary>
        Datas data;
        /// <summary>
        /// 发送对象
        /// </summary>
        Sender sender;
        /// <summary>
        /// 当前策略ID
        /// </summary>
        long? currentID = null;
        /// <summary>
        /// 交易权限策略字典 主要用于模糊查询
        /// </summary>
        Dictionary<long, PermissionStrategy> permissionStrategyDict;

        /// <summary>
        /// InitializeComponent never assigns this field, so it stays null and Dispose passes
        /// straight to the base.
        /// </summary>
        private IContainer components = null;
        private GroupBox groupBox5;
        private TableLayoutPanel tableLayoutPanel15;
        private NumberTextBox txtLimit;
        private Label label3;
        private TableLayoutPanel tableLayoutPanel11;
        /// <summary>
        /// Boxes ending in C sit in the warehouse-receipt group, one each for sell-open, buy-close
        /// and buy-close-today; each pairs with the D box of the same order type.
        /// </summary>
        private CheckBox cbbSellOpenC;
        private Label label15;
        private CheckBox cbbBuyCloseC;
        private CheckBox cbbBuyCloseTodayC;
        private Label label12;
        private Label label11;
        private TableLayoutPanel tableLayoutPanel7;
        /// <summary>
        /// Boxes ending in D sit in the deposit group, six of them in a two-row grid, one for each
        /// order type.
        /// </summary>
        private CheckBox cbbSellCloseTodayD;
        private CheckBox cbbBuyCloseTodayD;
        private CheckBox cbbSellCloseD;
        private CheckBox cbbBuyCloseD;
        private CheckBox cbbBuyOpenD;
        private CheckBox cbbSellOpenD;
        /// <summary>
        /// Capped at 60 characters by the designer and trimmed before it is checked or sent.
        /// </summary>
        private TextBox txtPermission;
        private Label label2;
        /// <summary>
        /// btnAdd and btnSave are both wired to btnSave_Click; btnAdd starts enabled and btnSave
        /// starts disabled.
        /// </summary>
        private Button btnAdd;
        private Button btnSave;
        private Button btnDelete;
        private Button btnReset;
        /// <summary>
        /// Single-select list whose item Tags hold the boxed long ID that the selection handler
        /// reads back.
        /// </summary>
        private ListView lvPermission;
        private ColumnHeader chName;
        /// <summary>
        /// Typing here rebuilds the list from permissionStrategyDict through tbSelect_TextChanged.
        /// </summary>
        private TextBox tbSelect;

        /// <summary>
        /// 构造函数
        /// </summary>
		public TradingPermissionControl()
		{
			// data and sender stay null until OnActive, so any request made before activation
			// sends nothing.
			InitializeComponent();

		}

        /// <summary>
        /// 激活事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="messageSender"></param>
        /// <param name="datas"></param>
        protected override void OnActive(object sender, object messageSender, object datas)
        {
            // Both references are kept until deactivation, and OnInactive uses data to detach the
            // same handlers.
            data = datas as Datas;
            this.sender = messageSender as Sender;

            //设置消息到达事件
            data["371"] += AddResponse;
            // Each key routes one response type to its handler, and all four handlers read the
            // payload as DataEventArgs<object, long, int>.
            data["372"] += QueryResponse;
            data["373"] += EditResponse;
            data["374"] += DeleteResponse;
            // The query goes out only after QueryResponse is attached, so its reply cannot arrive
            // with no handler listening.
            QueryRequest();

            // The base activation runs after the subscriptions and the first request.
            base.OnActive(sender, messageSender, datas);
        }

        /// <summary>
        /// 失活事件
        /// </summary>
        /// <param name="sender"></param>
        protected override void OnInactive(object sender)
        {
            //取消消息到达事件
            data["371"] -= AddResponse;
            // The handlers are removed under the same keys they were added with, so a later
            // activation does not attach them twice.
            data["372"] -= QueryResponse;
            data["373"] -= EditResponse;
            data["374"] -= DeleteResponse;

            // Detaching and clearing outstanding sequences together means responses to requests
            // sent before deactivation are dropped by RemoveSequence.
            base.ClearSequence();

            // The base deactivation runs last, after the handlers and sequences are gone.
            base.OnInactive(sender);
        }

        /// <summary>
        /// 增加修改按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Trimming makes a name of only spaces count as empty, so "   " is rejected here.
            if (string.IsNullOrEmpty(txtPermission.Text.Trim()))
            {
                MessageBox.Show(this, "请填写权限策略名 ", "提示", "确定");
                return;
            }
            // The limit must be filled in even though GetPermissionStrategy can leave Limit unset.
            if (string.IsNullOrEmpty(txtLimit.Text.Trim()))
            {
                MessageBox.Show(this, "请填写订货限额 ", "提示", "确定");
                return;
            }
            try
            {
                // This checks the text as a number and rejects negatives before anything is built.
                // A parse exception reports a format error instead.
                if (double.Parse(txtLimit.Text.Trim()) < 0)
                {
                    MessageBox.Show(this, "订货限额不能小于0", "提示", "确定");
                    return;
                }
            }
            catch
            {
                MessageBox.Show(this, "订货限额格式不正确", "提示", "确定");
                return;
            }

            Button btn = sender as Button;
            // btnAdd and btnSave share this handler, and the button's Name chooses add or edit.
            // Renaming btnAdd in the designer would turn every add into an edit.
            if (btn.Name == "btnAdd")
            {
                // The strategy is read from the form at click time, so it reflects the current box
                // states.
                AddRequest(GetPermissionStrategy());
            }
            else
            {
                // btnSave is enabled only after a list selection, which sets currentID, so an edit
                // normally carries the selected ID.
                EditRequest(GetPermissionStrategy());
            }
        }

        /// <summary>
        /// 获取交易权限策略信息
        /// </summary>
        /// <returns></returns>
        private PermissionStrategy GetPermissionStrategy()
        {
            // A fresh object is built on each call, so nothing from an earlier request carries
            // over.
            PermissionStrategy ps = new PermissionStrategy();
            // The ID is set only while a strategy is selected. Reset clears currentID, so an add
            // after Reset carries no ID.
            if (currentID.HasValue)
            {
                ps.ID = currentID.Value;
            }
            // The name is trimmed as in the check, so "  A1 " is sent as "A1".
            ps.Name = this.txtPermission.Text.Trim();

            long iLimit = 0;
            // The limit box takes no decimals or negatives, and its 15-character limit keeps it
            // within long (999999999999999 < 9223372036854775807). If the text still fails to
            // parse, Limit is left unassigned.
            if (long.TryParse(txtLimit.Text, out iLimit))
            {
                ps.Limit = iLimit;
            }
            ps.BuyOpen = cbbBuyOpenD.Checked;
            ps.SellClose = cbbSellCloseD.Checked;
            ps.SellCloseToday = cbbSellCloseTodayD.Checked;
            // These three start as allowed and are cleared below only when neither of their two
            // boxes is checked. Buy-open, sell-close and sell-close-today have a deposit box only
            // and map straight to their flags.
            ps.SellOpen = true;
            ps.BuyClose = true;
            ps.BuyCloseToday = true;
            // Each order type has a deposit box (D) and a warehouse-receipt box (C). Both checked
            // sends null, meaning either settlement is allowed. Only D sends true, only C sends
            // false. Neither checked also sends null, but clears the order flag, so null alone
            // never means allowed.
            if (cbbSellOpenD.Checked && cbbSellOpenC.Checked)
            {
                ps.SellOpenDeposit = null;

            }
            else if (cbbSellOpenD.Checked)
            {
                ps.SellOpenDeposit = true;
            }
            else if (cbbSellOpenC.Checked)
            {
                ps.SellOpenDeposit = false;

            }
            else
            {
                ps.SellOpenDeposit = null;
                ps.SellOpen = false;
            }
            // For example, with buy-close D unchecked and C checked, BuyClose stays true and
            // BuyCloseDeposit becomes false.
            if (cbbBuyCloseD.Checked && cbbBuyCloseC.Checked)
            {
                ps.BuyCloseDeposit = null;
            }
            else if (cbbBuyCloseD.Checked)
            {
                ps.BuyCloseDeposit = true;
            }
            else if (cbbBuyCloseC.Checked)
            {
                ps.BuyCloseDeposit = false;
            }
            else
            {
                ps.BuyCloseDeposit = null;
                ps.BuyClose = false;
            }
            if (cbbBuyCloseTodayD.Checked && cbbBuyCloseTodayC.Checked)
            {
                ps.BuyCloseTodayDeposit = null;
            }
            else if (cbbBuyCloseTodayD.Checked)
            {
                ps.BuyCloseTodayDeposit = true;
            }
            else if (cbbBuyCloseTodayC.Checked)
            {
                ps.BuyCloseTodayDeposit = false;
            }
            else
            {
                ps.BuyCloseTodayDeposit = null;
                ps.BuyCloseToday = false;
            }
            // After Reset, all nine boxes are unchecked, so this returns all six order flags false
            // and all three deposit flags null.
            return ps;
        }

        /// <summary>
        /// 删除按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // currentID is set by a list selection and cleared by Reset, so a delete is possible
            // only while a strategy is shown.
            if (currentID.HasValue)
            {
                // Button index 1 is the cancel choice, so the delete is not sent.
                if (MessageBox.Show(this, "确认删除选中策略？", "提示", new string[] { "确定", "取消" }, 1) == 1)
                {
                    return;
                }
                // Only the ID is sent; the form contents play no part in a delete.
                DeleteRequest(currentID.Value);
            }
            else
            {
                MessageBox.Show(this, "请选中要删除的策略", "提示", "确定");
            }
        }

        /// <summary>
        /// 重置按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReset_Click(object sender, EventArgs e)
        {
            // Reset clears currentID and every field but leaves the buttons, which are set here.
            Reset();
            // Only add is available until a strategy is selected from the list.
            btnAdd.Enabled = true;
            btnDelete.Enabled = false;
            btnSave.Enabled = false;
            // Clearing the filter fires TextChanged when the text was not already empty, which
            // refills the list with every strategy in the dictionary.
            tbSelect.Text = string.Empty;
        }

        /// <summary>
        /// 重置当前页面信息
        /// </summary>
        private void Reset()
        {
            // Clearing currentID returns the form to add mode. Button states are set by the
            // callers.
            currentID = null;
            // The limit box is emptied, so a strategy with a null Limit shows an empty box after a
            // selection.
            txtLimit.Text = string.Empty;
            txtPermission.Text = string.Empty;
            // All nine check boxes are cleared below, which GetPermissionStrategy reads as every
            // order type disallowed.
            cbbBuyCloseC.Checked = false;
            cbbSellCloseD.Checked = false;
            cbbSellCloseTodayD.Checked = false;

            cbbSellOpenD.Checked = false;
            cbbSellOpenD.Checked = false;
            cbbBuyCloseD.Checked = false;
            cbbBuyCloseTodayC.Checked = false;
            cbbBuyCloseTodayD.Checked = false;
            cbbBuyOpenD.Checked = false;
            cbbSellOpenC.Checked = false;
        }

        #region 消息发送
        /// <summary>
        /// 增加交易权限策略请求
        /// </summary>
        /// <param name="strategy"></param>
        private void AddRequest(PermissionStrategy strategy)
        {
            if (sender != null)
            {
                // A sequence of 0 means the send failed. Any other value is recorded so the
                // matching response is accepted. With no sender, nothing is sent and no message is
                // shown.
                long seq = sender.Send(TradingPermissionRequest.TradingPermissionAddRequest(strategy), null, null);
                // On success the method returns here, so the failure message below runs only when
                // the send gave 0.
                if (seq != 0)
                {
                    base.AddSequence(seq, null);
                    return;
                }
                // This failure message is shown without an owner, unlike the result messages in
                // the response handlers.
                MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
            }
        }

        /// <summary>
        /// 编辑交易权限策略请求
        /// </summary>
        /// <param name="strategy"></param>
        private void EditRequest(PermissionStrategy strategy)
        {
            // Same send-and-record pattern as AddRequest, with the edit message built from the
            // same form data.
            if (sender != null)
            {
                long seq = sender.Send(TradingPermissionRequest.TradingPermissionEditRequest(strategy), null, null);
                if (seq != 0)
                {
                    base.AddSequence(seq, null);
                    return;
                }
                MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
            }
        }

        /// <summary>
        /// 获取交易权限策略请求
        /// </summary>
        private void QueryRequest()
        {
            // The list is emptied before sending, so a failed send leaves it empty.
            this.lvPermission.Items.Clear();
            if (sender != null)
            {
                // The query request takes no arguments and asks for the whole strategy list.
                long seq = sender.Send(TradingPermissionRequest.TradingPermissionQueryAllRequest(), null, null);
                if (seq != 0)
                {
                    base.AddSequence(seq, null);
                    return;
                }
                MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
            }
        }

        /// <summary>
        /// 删除交易权限策略请求
        /// </summary>
        /// <param name="strategyID"></param>
        private void DeleteRequest(long strategyID)
        {
            if (sender != null)
            {
                // The delete message carries only the strategy ID.
                long seq = sender.Send(TradingPermissionRequest.TradingPermissionDeleteRequest(strategyID), null, null);
                if (seq != 0)
                {
                    base.AddSequence(seq, null);
                    return;
                }
                MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
            }
        }
        #endregion

        #region 消息响应
        /// <summary>
        /// 增加交易权限策略响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddResponse(object sender, EventArgs e)
        {
            // The local name data hides the Datas field inside this handler and its lambdas.
            DataEventArgs<object, long, int> data = e as DataEventArgs<object, long, int>;
            // Data2 carries the request's sequence and Data3 the result code, where 0 is success.
            // Responses whose sequence this control did not record are ignored.
            if (base.RemoveSequence(data.Data2))
            {
                switch (data.Data3)
                {
                    case 0:
                        // 成功
                        {
                            // UI work is marshalled with BeginInvoke because this handler may run
                            // off the UI thread. On success the form is cleared and the list is
                            // reloaded from the server.
                            base.BeginInvoke(new Action<object>((o) =>
                                {
                                    // Reset returns the form to add mode; the buttons are not
                                    // touched, and add mode already has btnAdd enabled.
                                    Reset();
                                    // Clearing the filter briefly refills the list from the old
                                    // dictionary before QueryRequest empties it again.
                                    tbSelect.Text = string.Empty;
                                    MessageBox.Show(this, "添加成功", "提示", "确定");
                                    // QueryRequest clears the list and sends a new query, so the
                                    // added strategy appears when QueryResponse arrives.
                                    QueryRequest();
                                }), new object[] { this });
                        }
                        break;
                    default:
                        {
                            base.BeginInvoke(new Action<object>((o) =>
                            {
                                // The lambda captures data, so the result code is read when the
                                // message runs on the UI thread.
                                MessageBox.Show(this, "error： " + Resources.GetResultCode(data.Data3), "错误", "确定");
                            }), new object[] { this });
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 获取交易权限策略响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryResponse(object sender, EventArgs e)
        {
            // Same sequence check as AddResponse, so a reply to a query from an earlier activation
            // is ignored.
            DataEventArgs<object, long, int> data = e as DataEventArgs<object, long, int>;
            if (base.RemoveSequence(data.Data2))
            {
                switch (data.Data3)
                {
                    case 0:
                        // 成功
                        {
                            // Data1 carries the strategy list on success. Any other payload type
                            // is treated as an empty result.
                            List<PermissionStrategy> stratgies = data.Data1 as List<PermissionStrategy>;
                            // A null or empty result shows nothing, leaving the list as
                            // QueryRequest cleared it.
                            if (stratgies!=null && stratgies.Count > 0)
                            {
                                // The list is passed as the BeginInvoke argument, so
                                // ShowPermissionStratgies runs on the UI thread with this result.
                                base.BeginInvoke(new Action<List<PermissionStrategy>>(ShowPermissionStratgies), new object[] { stratgies });
                            }
                        }
                        break;
                    default:
                        {
                            base.BeginInvoke(new Action<object>((o) =>
                            {
                                // A failed query leaves the list empty, as QueryRequest left it.
                                MessageBox.Show(this, "查询错误 error: " + Resources.GetResultCode(data.Data3), "错误", "确定");
                            }), new object[] { this });
                        }
                        break;
                }
            }

        }

        /// <summary>
        /// 显示信息
        /// </summary>
        /// <param name="stratgies"></param>
        private void ShowPermissionStratgies(List<PermissionStrategy> stratgies)
        {
            // The dictionary is created on first use, so it stays null until a query returns at
            // least one strategy.
            if (permissionStrategyDict == null)
            {
                permissionStrategyDict = new Dictionary<long, PermissionStrategy>();
            }
            // Both the list and the dictionary are emptied, so strategies missing from the new
            // result disappear from both.
            this.lvPermission.Items.Clear();
            this.permissionStrategyDict.Clear();
            // The filter is cleared before the loop. Its TextChanged handler rebuilds the list
            // from the dictionary, which is empty at this point, so it adds nothing.
            this.tbSelect.Text = string.Empty;
            foreach (PermissionStrategy ps in stratgies)
            {
                ListViewItem item = new ListViewItem();
                // The ID is boxed as long in the Tag, matching the long? cast in
                // lvPermission_SelectedIndexChanged.
                item.Tag = ps.ID;
                item.Text = ps.Name;
                this.lvPermission.Items.Add(item);
                // If an ID repeats, the first strategy with that ID is kept. The list still shows
                // every entry.
                if (!permissionStrategyDict.ContainsKey(ps.ID))
                {
                    permissionStrategyDict.Add(ps.ID, ps);
                }
            }
            // This sorts the items already added by name.
            this.lvPermission.Sort();
            // With Sorting set to Ascending, items added later, including by the filter, stay in
            // name order.
            this.lvPermission.Sorting = SortOrder.Ascending;
        }

        /// <summary>
        /// 将交易权限策略显示到页面上
        /// </summary>
        /// <param name="strategy"></param>
        private void ShowPermissionStratgy(PermissionStrategy strategy)
        {
            // Called through BeginInvoke after the selection handler ran Reset, so every field
            // starts empty here.
            this.txtPermission.Text = strategy.Name;
            // Setting currentID here puts the form back into edit mode after Reset cleared it.
            currentID = strategy.ID;

            // A null limit leaves the limit box as Reset left it, empty.
            if (strategy.Limit != null)
            {
                // The limit is shown as a plain integer, matching the long.TryParse in
                // GetPermissionStrategy.
                this.txtLimit.Text = strategy.Limit.Value.ToString();
            }
            // These three order types have only a deposit box, so their flags map straight to the
            // D boxes.
            this.cbbBuyOpenD.Checked = strategy.BuyOpen;
            this.cbbSellCloseD.Checked = strategy.SellClose;
            this.cbbSellCloseTodayD.Checked = strategy.SellCloseToday;
            // This is the inverse of the mapping in GetPermissionStrategy. A null deposit flag
            // checks both boxes when the order is allowed, and neither box when it is not.
            if (strategy.SellOpenDeposit == null)
            {
                // Round trip example: deposit null with SellOpen true checks both boxes, and
                // saving them again sends deposit null with SellOpen true.
                this.cbbSellOpenC.Checked = strategy.SellOpen;
                this.cbbSellOpenD.Checked = strategy.SellOpen;
            }
            else if (strategy.SellOpenDeposit == true)
            {
                // With SellOpen false, both boxes end unchecked, and saving then sends deposit
                // null with SellOpen false.
                this.cbbSellOpenD.Checked = strategy.SellOpen;
                this.cbbSellOpenC.Checked = false;
            }
            else
            {
                this.cbbSellOpenD.Checked = false;
                // Round trip example: deposit false with SellOpen true checks only C, which
                // GetPermissionStrategy maps back to false.
                this.cbbSellOpenC.Checked = strategy.SellOpen;
            }
            if (strategy.BuyCloseDeposit == null)
            {
                // Buy-close follows the same three-way mapping as sell-open.
                this.cbbBuyCloseD.Checked = strategy.BuyClose;
                this.cbbBuyCloseC.Checked = strategy.BuyClose;
            }
            else if (strategy.BuyCloseDeposit == true)
            {
                this.cbbBuyCloseD.Checked = strategy.BuyClose;
                this.cbbBuyCloseC.Checked = false;

            }
            else
            {
                this.cbbBuyCloseD.Checked = false;
                this.cbbBuyCloseC.Checked = strategy.BuyClose;
            }
            if (strategy.BuyCloseTodayDeposit == null)
            {
                // Buy-close-today follows the same three-way mapping as sell-open.
                this.cbbBuyCloseTodayD.Checked = strategy.BuyCloseToday;
                this.cbbBuyCloseTodayC.Checked = strategy.BuyCloseToday;
            }
            else if (strategy.BuyCloseTodayDeposit == true)
            {
                this.cbbBuyCloseTodayD.Checked = strategy.BuyCloseToday;
                this.cbbBuyCloseTodayC.Checked = false;
            }
            else
            {
                this.cbbBuyCloseTodayD.Checked = false;
                this.cbbBuyCloseTodayC.Checked = strategy.BuyCloseToday;
            }
        }

        /// <summary>
        /// 编辑交易权限策略响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditResponse(object sender, EventArgs e)
        {
            // Same sequence and result-code handling as AddResponse.
            DataEventArgs<object, long, int> data = e as DataEventArgs<object, long, int>;
            if (base.RemoveSequence(data.Data2))
            {
                switch (data.Data3)
                {
                    case 0:
                        // 成功
                        {
                            base.BeginInvoke(new Action<object>((o) =>
                            {
                                // Unlike a successful add, a successful edit also resets the
                                // buttons to add mode, since the edited item is no longer
                                // selected.
                                Reset();
                                btnAdd.Enabled = true;
                                btnDelete.Enabled = false;
                                btnSave.Enabled = false;
                                tbSelect.Text = string.Empty;
                                MessageBox.Show(this, "修改成功", "提示", "确定");
                                // The list is reloaded so a renamed strategy appears under its new
                                // name.
                                QueryRequest();
                            }), new object[] { this });
                        }
                        break;
                    default:
                        {
                            base.BeginInvoke(new Action<object>((o) =>
                            {
                                // On error the form and buttons are left as they were, so the user
                                // can correct the values and save again.
                                MessageBox.Show(this, "error： " + Resources.GetResultCode(data.Data3), "错误", "确定");
                            }), new object[] { this });
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 删除交易权限策略响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteResponse(object sender, EventArgs e)
        {
            // Same sequence and result-code handling as EditResponse.
            DataEventArgs<object, long, int> data = e as DataEventArgs<object, long, int>;
            if (base.RemoveSequence(data.Data2))
            {
                switch (data.Data3)
                {
                    case 0:
                        // 成功
                        {
                            base.BeginInvoke(new Action<object>((o) =>
                            {
                                // The deleted strategy's ID is cleared with the form, so a second
                                // delete cannot target it.
                                Reset();
                                btnAdd.Enabled = true;
                                btnDelete.Enabled = false;
                                btnSave.Enabled = false;
                                tbSelect.Text = string.Empty;
                                MessageBox.Show(this, "删除成功", "提示", "确定");
                                // The reload drops the deleted strategy from both the list and the
                                // dictionary.
                                QueryRequest();
                            }), new object[] { this });
                        }
                        break;
                    default:
                        {
                            base.BeginInvoke(new Action<object>((o) =>
                            {
                                MessageBox.Show(this, "error： " + Resources.GetResultCode(data.Data3), "错误", "确定");
                            }), new object[] { this });
                        }
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// 模糊查询交易权限策略
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbSelect_TextChanged(object sender, EventArgs e)
        {
            // The list is cleared on every keystroke and rebuilt from the dictionary, not from the
            // list's own items.
            this.lvPermission.Items.Clear();
            // The dictionary stays null until the first non-empty query result, so the list stays
            // empty until then.
            if (this.permissionStrategyDict == null)
            {
                return;
            }
            // Items come from the dictionary, so a strategy whose ID repeated in the query result
            // appears here once.
            foreach (PermissionStrategy ps in this.permissionStrategyDict.Values)
            {
                // The match is case-insensitive and ignores position. An empty filter matches
                // every name.
                if (ps.Name.ToUpper().Contains(this.tbSelect.Text.ToUpper()))
                {
                    // Items are built with the same Text and Tag as in ShowPermissionStratgies, so
                    // selecting a filtered item works the same way.
                    ListViewItem item = new ListViewItem();
                    item.Text = ps.Name;
                    item.Tag= ps.ID;
                    this.lvPermission.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// 选中交易权限策略 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvPermission_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Losing the selection leaves the buttons and fields as they were.
            if (this.lvPermission.SelectedItems != null && this.lvPermission.SelectedItems.Count > 0)
            {
                // A selection puts the form in edit mode: edit and delete are enabled and add is
                // disabled.
                this.btnAdd.Enabled = false;
                this.btnSave.Enabled = true;
                btnDelete.Enabled = true;
                // Tags hold the boxed strategy ID. A tag of any other type leaves currentID
                // unchanged and shows nothing.
                long? id = this.lvPermission.SelectedItems[0].Tag as long?;
                if (id != null)
                {
                    currentID = id;
                    // The dictionary cannot be null here, because items reach the list only
                    // through ShowPermissionStratgies or the filter, and both run after it exists.
                    if (permissionStrategyDict.ContainsKey(id.Value))
                    {
                        // Reset clears fields the selected strategy may not set, such as a null
                        // limit, so no value carries over from the previous selection. Reset also
                        // clears currentID, and ShowPermissionStratgy sets it again.
                        Reset();
                        // BeginInvoke posts the display to the message queue, so the fields are
                        // filled after this selection event has finished.
                        base.BeginInvoke(new Action<PermissionStrategy>(ShowPermissionStratgy), new object[] { permissionStrategyDict[id.Value] });
                    }
                }

            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only components is disposed here; the child controls are handled by the base
            // Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs in both the disposing and finalizing paths.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化界面控件
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAdd = new Button();
            this.btnSave = new Button();
            this.btnDelete = new Button();
            this.btnReset = new Button();
            this.groupBox5 = new GroupBox();
            this.tableLayoutPanel15 = new TableLayoutPanel();
            this.txtLimit = new NumberTextBox();
            this.label3 = new Label();
            this.tableLayoutPanel11 = new TableLayoutPanel();
            this.cbbSellOpenC = new CheckBox();
            this.label15 = new Label();
            this.cbbBuyCloseC = new CheckBox();
            this.cbbBuyCloseTodayC = new CheckBox();
            this.label12 = new Label();
            this.label11 = new Label();
            this.tableLayoutPanel7 = new TableLayoutPanel();
            this.cbbSellCloseTodayD = new CheckBox();
            this.cbbBuyCloseTodayD = new CheckBox();
            this.cbbSellCloseD = new CheckBox();
            this.cbbBuyCloseD = new CheckBox();
            this.cbbBuyOpenD = new CheckBox();
            this.cbbSellOpenD = new CheckBox();
            this.txtPermission = new TextBox();
            this.label2 = new Label();
            this.lvPermission = new ListView();
            this.chName = new ColumnHeader();
            this.tbSelect = new TextBox();
            GroupBox groupBox1 = new GroupBox();
            TableLayoutPanel tableLayoutPanel1 = new TableLayoutPanel();
            GroupBox groupBox3 = new GroupBox();
            TableLayoutPanel tableLayoutPanel2 = new TableLayoutPanel();
            GroupBox groupBox2 = new GroupBox();
            TableLayoutPanel tableLayoutPanel10 = new TableLayoutPanel();
            Label label8 = new Label();
            Label label4 = new Label();
            Label label5 = new Label();
            Label label6 = new Label();
            Label label7 = new Label();
            Label label9 = new Label();
            GroupBox groupBox4 = new GroupBox();
            TableLayoutPanel tableLayoutPanel4 = new TableLayoutPanel();
            Label label1 = new Label();
            SplitContainer splitContainer1 = new SplitContainer();
            ToolStrip toolStrip1 = new ToolStrip();
            ToolStripLabel toolStripLabel1 = new ToolStripLabel();
            groupBox1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tableLayoutPanel15.SuspendLayout();
            groupBox3.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            groupBox2.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            tableLayoutPanel10.SuspendLayout();
            groupBox4.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(tableLayoutPanel1);
            groupBox1.Controls.Add(this.groupBox5);
            groupBox1.Controls.Add(groupBox3);
            groupBox1.Controls.Add(groupBox2);
            groupBox1.Controls.Add(groupBox4);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new Point(0, 0);
            groupBox1.Margin = new Padding(0);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(3, 4, 3, 4);
            groupBox1.Size = new Size(600, 600);
            groupBox1.TabIndex = 12;
            groupBox1.TabStop = false;
            groupBox1.Text = "交易权限策略方案设置";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel1.Controls.Add(this.btnAdd, 1, 0);
            tableLayoutPanel1.Controls.Add(this.btnSave, 2, 0);
            tableLayoutPanel1.Controls.Add(this.btnDelete, 3, 0);
            tableLayoutPanel1.Controls.Add(this.btnReset, 4, 0);
            tableLayoutPanel1.Dock = DockStyle.Bottom;
            tableLayoutPanel1.Location = new Point(3, 566);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new Size(594, 30);
            tableLayoutPanel1.TabIndex = 11;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnAdd.Location = new Point(277, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(74, 24);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "增加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnSave.Enabled = false;
            this.btnSave.Location = new Point(357, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(74, 24);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "修改";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new Point(437, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(74, 24);
            this.btnDelete.TabIndex = 7;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnReset
            // 
            this.btnReset.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnReset.Location = new Point(517, 3);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new Size(74, 24);
            this.btnReset.TabIndex = 8;
            this.btnReset.Text = "重置";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new EventHandler(this.btnReset_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tableLayoutPanel15);
            this.groupBox5.Dock = DockStyle.Top;
            this.groupBox5.Location = new Point(3, 246);
            this.groupBox5.Margin = new Padding(0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new Padding(0);
            this.groupBox5.Size = new Size(594, 46);
            this.groupBox5.TabIndex = 18;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "开仓限额信息";
            // 
            // tableLayoutPanel15
            // 
            this.tableLayoutPanel15.ColumnCount = 3;
            this.tableLayoutPanel15.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tableLayoutPanel15.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel15.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            this.tableLayoutPanel15.Controls.Add(this.txtLimit, 1, 0);
            this.tableLayoutPanel15.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel15.Dock = DockStyle.Fill;
            this.tableLayoutPanel15.Location = new Point(0, 16);
            this.tableLayoutPanel15.Margin = new Padding(0);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            this.tableLayoutPanel15.RowCount = 1;
            this.tableLayoutPanel15.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel15.Size = new Size(594, 30);
            this.tableLayoutPanel15.TabIndex = 11;
            // 
            // txtLimit
            // 
            this.txtLimit.DecimalEnabled = false;
            this.txtLimit.Dock = DockStyle.Fill;
            this.txtLimit.ImeMode = ImeMode.Disable;
            this.txtLimit.Location = new Point(83, 4);
            this.txtLimit.Margin = new Padding(3, 4, 3, 4);
            this.txtLimit.MaxLength = 15;
            this.txtLimit.Name = "txtLimit";
            this.txtLimit.NegativeEnabled = false;
            this.txtLimit.Size = new Size(199, 23);
            this.txtLimit.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = DockStyle.Fill;
            this.label3.Location = new Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(74, 30);
            this.label3.TabIndex = 0;
            this.label3.Text = "开仓限额:";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(this.tableLayoutPanel11);
            groupBox3.Dock = DockStyle.Top;
            groupBox3.Location = new Point(3, 166);
            groupBox3.Margin = new Padding(0);
            groupBox3.Name = "groupBox3";
            groupBox3.Padding = new Padding(0);
            groupBox3.Size = new Size(594, 80);
            groupBox3.TabIndex = 17;
            groupBox3.TabStop = false;
            groupBox3.Text = "仓单方式信息";
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.ColumnCount = 1;
            this.tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel11.Controls.Add(tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel11.Dock = DockStyle.Fill;
            this.tableLayoutPanel11.Location = new Point(0, 16);
            this.tableLayoutPanel11.Margin = new Padding(3, 4, 3, 4);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 1;
            this.tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Absolute, 66F));
            this.tableLayoutPanel11.Size = new Size(594, 64);
            this.tableLayoutPanel11.TabIndex = 3;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 8;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.Controls.Add(this.cbbSellOpenC, 2, 0);
            tableLayoutPanel2.Controls.Add(this.label15, 1, 0);
            tableLayoutPanel2.Controls.Add(this.cbbBuyCloseC, 4, 0);
            tableLayoutPanel2.Controls.Add(this.cbbBuyCloseTodayC, 6, 0);
            tableLayoutPanel2.Controls.Add(this.label12, 3, 0);
            tableLayoutPanel2.Controls.Add(this.label11, 5, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 0);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 68F));
            tableLayoutPanel2.Size = new Size(594, 64);
            tableLayoutPanel2.TabIndex = 2;
            // 
            // cbbSellOpenC
            // 
            this.cbbSellOpenC.AutoSize = true;
            this.cbbSellOpenC.Dock = DockStyle.Fill;
            this.cbbSellOpenC.Location = new Point(180, 4);
            this.cbbSellOpenC.Margin = new Padding(3, 4, 3, 4);
            this.cbbSellOpenC.Name = "cbbSellOpenC";
            this.cbbSellOpenC.Size = new Size(54, 60);
            this.cbbSellOpenC.TabIndex = 3;
            this.cbbSellOpenC.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.Dock = DockStyle.Fill;
            this.label15.ImageAlign = ContentAlignment.MiddleRight;
            this.label15.Location = new Point(120, 0);
            this.label15.Name = "label15";
            this.label15.Size = new Size(54, 68);
            this.label15.TabIndex = 1;
            this.label15.Text = "卖开仓";
            this.label15.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cbbBuyCloseC
            // 
            this.cbbBuyCloseC.AutoSize = true;
            this.cbbBuyCloseC.Dock = DockStyle.Fill;
            this.cbbBuyCloseC.Location = new Point(300, 4);
            this.cbbBuyCloseC.Margin = new Padding(3, 4, 3, 4);
            this.cbbBuyCloseC.Name = "cbbBuyCloseC";
            this.cbbBuyCloseC.Size = new Size(54, 60);
            this.cbbBuyCloseC.TabIndex = 3;
            this.cbbBuyCloseC.UseVisualStyleBackColor = true;
            // 
            // cbbBuyCloseTodayC
            // 
            this.cbbBuyCloseTodayC.AutoSize = true;
            this.cbbBuyCloseTodayC.Dock = DockStyle.Fill;
            this.cbbBuyCloseTodayC.Location = new Point(420, 4);
            this.cbbBuyCloseTodayC.Margin = new Padding(3, 4, 3, 4);
            this.cbbBuyCloseTodayC.Name = "cbbBuyCloseTodayC";
            this.cbbBuyCloseTodayC.Size = new Size(54, 60);
            this.cbbBuyCloseTodayC.TabIndex = 2;
            this.cbbBuyCloseTodayC.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.Dock = DockStyle.Fill;
            this.label12.ImageAlign = ContentAlignment.MiddleRight;
            this.label12.Location = new Point(240, 0);
            this.label12.Name = "label12";
            this.label12.Size = new Size(54, 68);
            this.label12.TabIndex = 0;
            this.label12.Text = "买平仓";
            this.label12.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.Dock = DockStyle.Fill;
            this.label11.ImageAlign = ContentAlignment.MiddleRight;
            this.label11.Location = new Point(360, 0);
            this.label11.Name = "label11";
            this.label11.Size = new Size(54, 68);
            this.label11.TabIndex = 1;
            this.label11.Text = "买平今";
            this.label11.TextAlign = ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(this.tableLayoutPanel7);
            groupBox2.Dock = DockStyle.Top;
            groupBox2.Location = new Point(3, 66);
            groupBox2.Margin = new Padding(0);
            groupBox2.Name = "groupBox2";
            groupBox2.Padding = new Padding(0);
            groupBox2.Size = new Size(594, 100);
            groupBox2.TabIndex = 16;
            groupBox2.TabStop = false;
            groupBox2.Text = "定金方式信息";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(tableLayoutPanel10, 0, 0);
            this.tableLayoutPanel7.Dock = DockStyle.Fill;
            this.tableLayoutPanel7.Location = new Point(0, 16);
            this.tableLayoutPanel7.Margin = new Padding(3, 4, 3, 4);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 86F));
            this.tableLayoutPanel7.Size = new Size(594, 84);
            this.tableLayoutPanel7.TabIndex = 2;
            // 
            // tableLayoutPanel10
            // 
            tableLayoutPanel10.ColumnCount = 8;
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel10.Controls.Add(this.cbbSellCloseTodayD, 6, 0);
            tableLayoutPanel10.Controls.Add(this.cbbBuyCloseTodayD, 6, 1);
            tableLayoutPanel10.Controls.Add(label8, 5, 1);
            tableLayoutPanel10.Controls.Add(this.cbbSellCloseD, 4, 0);
            tableLayoutPanel10.Controls.Add(this.cbbBuyCloseD, 4, 1);
            tableLayoutPanel10.Controls.Add(this.cbbBuyOpenD, 2, 0);
            tableLayoutPanel10.Controls.Add(this.cbbSellOpenD, 2, 1);
            tableLayoutPanel10.Controls.Add(label4, 1, 0);
            tableLayoutPanel10.Controls.Add(label5, 1, 1);
            tableLayoutPanel10.Controls.Add(label6, 3, 0);
            tableLayoutPanel10.Controls.Add(label7, 3, 1);
            tableLayoutPanel10.Controls.Add(label9, 5, 0);
            tableLayoutPanel10.Dock = DockStyle.Fill;
            tableLayoutPanel10.Location = new Point(0, 0);
            tableLayoutPanel10.Margin = new Padding(0);
            tableLayoutPanel10.Name = "tableLayoutPanel10";
            tableLayoutPanel10.RowCount = 2;
            tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel10.Size = new Size(594, 84);
            tableLayoutPanel10.TabIndex = 1;
            // 
            // cbbSellCloseTodayD
            // 
            this.cbbSellCloseTodayD.AutoSize = true;
            this.cbbSellCloseTodayD.Dock = DockStyle.Fill;
            this.cbbSellCloseTodayD.Location = new Point(417, 0);
            this.cbbSellCloseTodayD.Margin = new Padding(0);
            this.cbbSellCloseTodayD.Name = "cbbSellCloseTodayD";
            this.cbbSellCloseTodayD.Size = new Size(60, 42);
            this.cbbSellCloseTodayD.TabIndex = 3;
            this.cbbSellCloseTodayD.TextAlign = ContentAlignment.MiddleCenter;
            this.cbbSellCloseTodayD.UseVisualStyleBackColor = true;
            // 
            // cbbBuyCloseTodayD
            // 
            this.cbbBuyCloseTodayD.AutoSize = true;
            this.cbbBuyCloseTodayD.Dock = DockStyle.Fill;
            this.cbbBuyCloseTodayD.Location = new Point(417, 42);
            this.cbbBuyCloseTodayD.Margin = new Padding(0);
            this.cbbBuyCloseTodayD.Name = "cbbBuyCloseTodayD";
            this.cbbBuyCloseTodayD.Size = new Size(60, 42);
            this.cbbBuyCloseTodayD.TabIndex = 3;
            this.cbbBuyCloseTodayD.TextAlign = ContentAlignment.MiddleCenter;
            this.cbbBuyCloseTodayD.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            label8.Dock = DockStyle.Fill;
            label8.ImageAlign = ContentAlignment.MiddleRight;
            label8.Location = new Point(357, 42);
            label8.Margin = new Padding(0);
            label8.Name = "label8";
            label8.Size = new Size(60, 42);
            label8.TabIndex = 0;
            label8.Text = "买平今";
            label8.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cbbSellCloseD
            // 
            this.cbbSellCloseD.AutoSize = true;
            this.cbbSellCloseD.Dock = DockStyle.Fill;
            this.cbbSellCloseD.Location = new Point(297, 0);
            this.cbbSellCloseD.Margin = new Padding(0);
            this.cbbSellCloseD.Name = "cbbSellCloseD";
            this.cbbSellCloseD.Size = new Size(60, 42);
            this.cbbSellCloseD.TabIndex = 2;
            this.cbbSellCloseD.TextAlign = ContentAlignment.MiddleCenter;
            this.cbbSellCloseD.UseVisualStyleBackColor = true;
            // 
            // cbbBuyCloseD
            // 
            this.cbbBuyCloseD.AutoSize = true;
            this.cbbBuyCloseD.Dock = DockStyle.Fill;
            this.cbbBuyCloseD.Location = new Point(297, 42);
            this.cbbBuyCloseD.Margin = new Padding(0);
            this.cbbBuyCloseD.Name = "cbbBuyCloseD";
            this.cbbBuyCloseD.Size = new Size(60, 42);
            this.cbbBuyCloseD.TabIndex = 2;
            this.cbbBuyCloseD.TextAlign = ContentAlignment.MiddleCenter;
            this.cbbBuyCloseD.UseVisualStyleBackColor = true;
            // 
            // cbbBuyOpenD
            // 
            this.cbbBuyOpenD.AutoSize = true;
            this.cbbBuyOpenD.Dock = DockStyle.Fill;
            this.cbbBuyOpenD.Location = new Point(177, 0);
            this.cbbBuyOpenD.Margin = new Padding(0);
            this.cbbBuyOpenD.Name = "cbbBuyOpenD";
            this.cbbBuyOpenD.Size = new Size(60, 42);
            this.cbbBuyOpenD.TabIndex = 3;
            this.cbbBuyOpenD.TextAlign = ContentAlignment.MiddleCenter;
            this.cbbBuyOpenD.UseVisualStyleBackColor = true;
            // 
            // cbbSellOpenD
            // 
            this.cbbSellOpenD.AutoSize = true;
            this.cbbSellOpenD.Dock = DockStyle.Fill;
            this.cbbSellOpenD.Location = new Point(177, 42);
            this.cbbSellOpenD.Margin = new Padding(0);
            this.cbbSellOpenD.Name = "cbbSellOpenD";
            this.cbbSellOpenD.Size = new Size(60, 42);
            this.cbbSellOpenD.TabIndex = 2;
            this.cbbSellOpenD.TextAlign = ContentAlignment.MiddleCenter;
            this.cbbSellOpenD.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            label4.Dock = DockStyle.Fill;
            label4.ImageAlign = ContentAlignment.MiddleRight;
            label4.Location = new Point(117, 0);
            label4.Margin = new Padding(0);
            label4.Name = "label4";
            label4.Size = new Size(60, 42);
            label4.TabIndex = 0;
            label4.Text = "买开仓";
            label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            label5.Dock = DockStyle.Fill;
            label5.ImageAlign = ContentAlignment.MiddleRight;
            label5.Location = new Point(117, 42);
            label5.Margin = new Padding(0);
            label5.Name = "label5";
            label5.Size = new Size(60, 42);
            label5.TabIndex = 1;
            label5.Text = "卖开仓";
            label5.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            label6.Dock = DockStyle.Fill;
            label6.ImageAlign = ContentAlignment.MiddleRight;
            label6.Location = new Point(237, 0);
            label6.Margin = new Padding(0);
            label6.Name = "label6";
            label6.Size = new Size(60, 42);
            label6.TabIndex = 4;
            label6.Text = "卖平仓";
            label6.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            label7.Dock = DockStyle.Fill;
            label7.ImageAlign = ContentAlignment.MiddleRight;
            label7.Location = new Point(237, 42);
            label7.Margin = new Padding(0);
            label7.Name = "label7";
            label7.Size = new Size(60, 42);
            label7.TabIndex = 1;
            label7.Text = "买平仓";
            label7.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            label9.Dock = DockStyle.Fill;
            label9.ImageAlign = ContentAlignment.MiddleRight;
            label9.Location = new Point(357, 0);
            label9.Margin = new Padding(0);
            label9.Name = "label9";
            label9.Size = new Size(60, 42);
            label9.TabIndex = 1;
            label9.Text = "卖平今";
            label9.TextAlign = ContentAlignment.MiddleRight;
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(tableLayoutPanel4);
            groupBox4.Dock = DockStyle.Top;
            groupBox4.Location = new Point(3, 20);
            groupBox4.Margin = new Padding(0);
            groupBox4.Name = "groupBox4";
            groupBox4.Padding = new Padding(0);
            groupBox4.Size = new Size(594, 46);
            groupBox4.TabIndex = 15;
            groupBox4.TabStop = false;
            groupBox4.Text = "策略名称信息";
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 3;
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            tableLayoutPanel4.Controls.Add(label1, 0, 0);
            tableLayoutPanel4.Controls.Add(this.txtPermission, 1, 0);
            tableLayoutPanel4.Controls.Add(this.label2, 2, 0);
            tableLayoutPanel4.Dock = DockStyle.Fill;
            tableLayoutPanel4.Location = new Point(0, 16);
            tableLayoutPanel4.Margin = new Padding(0);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 1;
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel4.Size = new Size(594, 30);
            tableLayoutPanel4.TabIndex = 1;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Location = new Point(0, 0);
            label1.Margin = new Padding(0);
            label1.Name = "label1";
            label1.Size = new Size(80, 30);
            label1.TabIndex = 0;
            label1.Text = "策略名称:";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtPermission
            // 
            this.txtPermission.Dock = DockStyle.Fill;
            this.txtPermission.Location = new Point(83, 3);
            this.txtPermission.MaxLength = 60;
            this.txtPermission.Name = "txtPermission";
            this.txtPermission.Size = new Size(199, 23);
            this.txtPermission.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = DockStyle.Left;
            this.label2.ForeColor = Color.Red;
            this.label2.Location = new Point(288, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(13, 30);
            this.label2.TabIndex = 3;
            this.label2.Text = "*";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Margin = new Padding(0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(groupBox1);
            splitContainer1.Panel2.Controls.Add(this.lvPermission);
            splitContainer1.Panel2.Controls.Add(this.tbSelect);
            splitContainer1.Panel2.Controls.Add(toolStrip1);
            splitContainer1.Size = new Size(800, 600);
            splitContainer1.SplitterDistance = 600;
            splitContainer1.TabIndex = 13;
            // 
            // lvPermission
            // 
            this.lvPermission.Columns.AddRange(new ColumnHeader[] { this.chName });
            this.lvPermission.Dock = DockStyle.Fill;
            this.lvPermission.FullRowSelect = true;
            this.lvPermission.GridLines = true;
            this.lvPermission.Location = new Point(0, 48);
            this.lvPermission.Margin = new Padding(3, 4, 3, 4);
            this.lvPermission.MultiSelect = false;
            this.lvPermission.Name = "lvPermission";
            this.lvPermission.Size = new Size(196, 552);
            this.lvPermission.TabIndex = 13;
            this.lvPermission.UseCompatibleStateImageBehavior = false;
            this.lvPermission.View = View.Details;
            this.lvPermission.SelectedIndexChanged += new EventHandler(this.lvPermission_SelectedIndexChanged);
            // 
            // chName
            // 
            this.chName.Text = "名称";
            this.chName.Width = 783;
            // 
            // tbSelect
            // 
            this.tbSelect.Dock = DockStyle.Top;
            this.tbSelect.Location = new Point(0, 25);
            this.tbSelect.Name = "tbSelect";
            this.tbSelect.Size = new Size(196, 23);
            this.tbSelect.TabIndex = 12;
            this.tbSelect.TextChanged += new EventHandler(this.tbSelect_TextChanged);
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripLabel1 });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(196, 25);
            toolStrip1.TabIndex = 11;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            toolStripLabel1.Margin = new Padding(0);
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Size = new Size(79, 25);
            toolStripLabel1.Text = "权限策略名称";
            // 
            // TradingPermissionControl
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(splitContainer1);
            this.Margin = new Padding(0);
            this.Name = "TradingPermissionControl";
            this.Size = new Size(800, 600);
            groupBox1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel15.PerformLayout();
            groupBox3.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            groupBox2.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            tableLayoutPanel10.ResumeLayout(false);
            tableLayoutPanel10.PerformLayout();
            groupBox4.ResumeLayout(false);
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            splitContainer1.ResumeLayout(false);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
