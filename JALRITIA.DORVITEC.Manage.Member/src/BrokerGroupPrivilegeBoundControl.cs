/*
 * Lets an operator bind a broker group to a fee plan on one node of a market tree, list existing
 * bindings, view a plan's rates and delete a binding. Each request goes through sender.Send, and a
 * handler attached to datas in OnActive picks up the reply. Rows and tree nodes are built on the
 * receiving thread, and controls are only changed through BeginInvoke. Choosing a group clears the
 * tree marks and re-marks the nodes bound to that group; this state is shared through the
 * clickComboxQuery flag, and addButton_Click reads those marks to refuse a node whose path is
 * already bound. The dgvSelect, strategySelect and nodeSelect flags silence selection handlers
 * while code changes the grid, the plan box or the tree. OnActive must run before any query,
 * because it supplies sender and datas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using JALRITIA;
using JALRITIA.Net;
using JALRITIA.Utils;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Member;
using Message = JALRITIA.Net.Message;

namespace JALRITIA.DORVITEC.Manage.Member
{
    /// <summary>
    /// This screen binds a broker group to a fee plan on a market, commodity or contract node of
    /// the market tree. Each request's sequence is recorded with AddSequence, and each reply
    /// handler acts only on sequences it finds there.
    /// </summary>
    public class BrokerGroupPrivilegeBoundControl : JALRITIA.DORVITEC.Controls.DORVITECControl
    {
        /// <summary>
        /// Set in OnActive from the messageSender argument. Every query and change request goes
        /// through its Send, so nothing can be sent before activation.
        /// </summary>
        private Sender sender;
        /// <summary>
        /// Event source keyed by reply code. OnActive attaches one handler per key and OnInactive
        /// removes them again.
        /// </summary>
        private Datas datas;
        /// <summary>
        /// Group entries bound to groupCombox, with a blank entry at index 0 once a successful
        /// reply arrives. PackageGroupStrategy turns group ids into names through it, and
        /// dgvBindInfo_SelectionChanged turns ids back into combo box indexes.
        /// </summary>
        private List<ComboBoxData> groupInfo;
        /// <summary>
        /// Plan entries bound to strategyCombox, built the same way as groupInfo and used the same
        /// way for plan ids.
        /// </summary>
        private List<ComboBoxData> strategyInfo;
        /// <summary>
        /// Market tree entries grouped by their parent's "Type:Id" key. PackageTreeNodes fills it
        /// and CreateMarketTreeNode reads it, so it must be emptied before each tree load.
        /// </summary>
        private Dictionary<string, List<QueryMarketTreeViewResponse.MarketNodeInfo>> dictNode;
        /// <summary>
        /// Two-slot colour store for the highlighted node: index 0 holds the back colour and index
        /// 1 the fore colour, saved before the highlight is painted.
        /// </summary>
        private Color[] colors;
        /// <summary>
        /// While false, dgvBindInfo_SelectionChanged does nothing. It starts false and first
        /// becomes true after a grid fill, so the handler stays inert until then.
        /// </summary>
        private bool dgvSelect;
        /// <summary>
        /// Gates strategyCombox_SelectedIndexChanged. It first becomes true after the first plan
        /// list is bound.
        /// </summary>
        private bool strategySelect;
        /// <summary>
        /// Set only around a tree selection made by code, so that marketInfoTreeView_BeforeSelect
        /// skips its own colour swap.
        /// </summary>
        private bool nodeSelect;
        /// <summary>
        /// Set when a group is chosen. It decides whether the next group-plan reply fills the grid
        /// or marks the tree.
        /// </summary>
        private bool clickComboxQuery;

        public BrokerGroupPrivilegeBoundControl()
        {
            // Designer controls are created first, because the lists below are later bound to
            // them.
            InitializeComponent();
            groupInfo = new List<ComboBoxData>();
            strategyInfo = new List<ComboBoxData>();
            dictNode = new Dictionary<string, List<QueryMarketTreeViewResponse.MarketNodeInfo>>();
            // Two slots are enough because only one node is highlighted at a time.
            colors = new Color[2];
            clickComboxQuery = false;
        }

        #region DORVITECControl
        /// <summary>
        /// Handlers are attached before the first queries are sent, so the replies to those queries
        /// reach this control.
        /// </summary>
        protected override void OnActive(object sender, object messageSender, object datas)
        {
            this.sender = messageSender as Sender;
            this.datas = datas as Datas;
            // Each reply key gets exactly one handler. OnInactive must remove the same set under
            // the same keys.
            this.datas["292"] += new EventHandler(GroupQueryResponsed);

            this.datas["314"] += new EventHandler(StrategyQueryResponsed);
            this.datas["324"] += new EventHandler(MarketNameQueryResponsed);
            this.datas["323"] += new EventHandler(GroupStrategyQueryResponsed);
            this.datas["321"] += new EventHandler(GroupStrategyAddResponsed);
            this.datas["322"] += new EventHandler(GroupStrategyDeleteResponsed);

            this.datas["315"] += new EventHandler(QueryStrategyRateInfoResponsed);
            this.datas["325"] += new EventHandler(QueryMarketTreeViewResponsed);
            // The group, plan and tree requests go out one after another, and each reply is
            // matched by its own sequence, so they may be handled in any order. The binding grid
            // takes its names from groupInfo and strategyInfo, so bindings fetched before those
            // lists arrive show blank names.
            QueryGroupInfo(null, null);
            QueryStrategyInfo(null, null);
            QueryMarketTreeView();
            base.OnActive(sender, messageSender, datas);
        }

        /// <summary>
        /// Removing a newly created delegate works because delegates compare equal when they have
        /// the same target and method.
        /// </summary>
        protected override void OnInactive(object sender)
        {
            // Once the handlers are removed, replies to requests still outstanding no longer reach
            // this control.
            this.datas["292"] -= new EventHandler(GroupQueryResponsed);

            this.datas["314"] -= new EventHandler(StrategyQueryResponsed);
            this.datas["324"] -= new EventHandler(MarketNameQueryResponsed);
            this.datas["323"] -= new EventHandler(GroupStrategyQueryResponsed);
            this.datas["321"] -= new EventHandler(GroupStrategyAddResponsed);
            this.datas["322"] -= new EventHandler(GroupStrategyDeleteResponsed);

            this.datas["315"] -= new EventHandler(QueryStrategyRateInfoResponsed);
            this.datas["325"] -= new EventHandler(QueryMarketTreeViewResponsed);

            // The tree is emptied so that the next OnActive rebuilds it from a fresh query rather
            // than showing stale nodes and marks.
            this.marketInfoTreeView.Nodes.Clear();
            base.OnInactive(sender);
        }
        #endregion

        #region 获取组信息
        /// <summary>
        /// A sequence of 0 means the message was not sent, and no reply will come for it.
        /// </summary>
        private void QueryGroupInfo(object sender, EventArgs e)
        {
            // The list is emptied before sending, so the reply always rebuilds it from scratch
            // instead of adding to an older list.
            this.groupInfo.Clear();
            // Only the third argument is set, to the same "2" that the group-plan and name queries
            // below also pass.
            Message request = BrokerGroupRequest.QueryGroup(null, null, "2", null);
            long sequence = this.sender.Send(request, null, null);
            if (0 != sequence)
            {
                // Registers the sequence so that ContainsSequence accepts the matching reply in
                // GroupQueryResponsed.
                AddSequence(sequence, null);
                return;
            }
            else
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "发送消息失败!", "提示", new string[] { "确定" });
        }

        /// <summary>
        /// Data1 is the payload, Data2 the request sequence and Data3 the result code, where 0
        /// means success. The sequence is removed first, so a repeated reply is ignored.
        /// </summary>
        private void GroupQueryResponsed(object sender, EventArgs ee)
        {
            DataEventArgs<object, long/*sequence*/, int/*resultCode*/> e = ee as DataEventArgs<object, long/*sequence*/, int/*resultCode*/>;
            // A reply whose sequence this control did not record is dropped without any message.
            if (ContainsSequence(e.Data2))
            {
                RemoveSequence(e.Data2);
                if (0 == e.Data3)
                {
                    // The blank entry at index 0 is why "SelectedIndex > 0" everywhere means a
                    // real group was chosen. If the payload is null, the list keeps only this
                    // entry and the combo box is not rebound.
                    groupInfo.Insert(0,new ComboBoxData() { DataName = string.Empty, DataValue = string.Empty });
                    // names feeds the autocomplete source, so it holds only real group names and
                    // not the blank entry.
                    List<string> names = new List<string>();
                    
                    if (e.Data1 == null)
                        return;
                   List<QueryBrokerGroupResponse.BrokerGroupInfo> list = e.Data1 as List<QueryBrokerGroupResponse.BrokerGroupInfo>;
                   // Each group becomes one entry whose DataValue is the id as text. Later lookups
                   // compare against Id.ToString(), so both sides use the same text form.
                   foreach (QueryBrokerGroupResponse.BrokerGroupInfo info in list)
                   {
                       names.Add(info.Name);
                       groupInfo.Add(new ComboBoxData() { DataName = info.Name, DataValue = info.Id.ToString() });
                    }

                    // The list is built on the receiving thread, and the controls are only touched
                    // through BeginInvoke on the UI thread.
                    this.groupCombox.BeginInvoke(new EventHandler(delegate(Object ss, EventArgs ea)
                    {
                        // The whole list, blank entry included, is bound, so combo box index i
                        // matches groupInfo[i]. dgvBindInfo_SelectionChanged depends on this when
                        // it turns FindIndex results into SelectedIndex.
                        DataUtil.BindData(groupInfo, this.groupCombox);
                        groupCombox.AutoCompleteCustomSource.Clear();
                        groupCombox.AutoCompleteCustomSource.AddRange(names.ToArray());
                        groupCombox.AutoCompleteMode = AutoCompleteMode.Suggest;
                        groupCombox.AutoCompleteSource = AutoCompleteSource.CustomSource;
                        // Index 0 raises SelectedIndexChanged, which does nothing for the blank
                        // entry.
                        groupCombox.SelectedIndex = 0;

                    }));
                }
                else
                {
                    // A failure is reported on the UI thread with the text that Resources gives
                    // for the result code. The lists and combo boxes are left unchanged.
                    this.BeginInvoke(new EventHandler(delegate(Object st, EventArgs et)
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", new string[] { "确定" });
                    }));
                }
            }
        }
        #endregion 获取组信息

        #region 获取方案信息
        private void QueryStrategyInfo(object sender, EventArgs e)
        {
            // Cleared before sending for the same reason as groupInfo: the reply rebuilds the
            // whole list.
            this.strategyInfo.Clear();
            // Every filter argument is null, so the reply holds the plans the server returns for
            // an unfiltered query.
            Message request = StrategyRequest.QueryStrategy(null, null, null, null, null, null);
            long sequence = this.sender.Send(request, null, null);
            if (0 != sequence)
            {
                AddSequence(sequence, null);
                return;
            }
            else
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "发送消息失败!", "提示", new string[] { "确定" });
        }

        /// <summary>
        /// Follows the same flow as GroupQueryResponsed, but the payload is a single object whose
        /// detail list holds the plans. A null object or a null detail list leaves only the blank
        /// entry and skips the rebind.
        /// </summary>
        private void StrategyQueryResponsed(object sender, EventArgs ee)
        {
            DataEventArgs<object, long/*sequence*/, int/*resultCode*/> e = ee as DataEventArgs<object, long/*sequence*/, int/*resultCode*/>;
            if (ContainsSequence(e.Data2))
            {
                RemoveSequence(e.Data2);
                if (0 == e.Data3)
                {
                    strategyInfo.Insert(0, new ComboBoxData() { DataName = string.Empty, DataValue = string.Empty });
                    List<string> names = new List<string>();

                    if (e.Data1 == null)
                        return;
                    QueryStrategyResponse.StrategyInfo list = e.Data1 as QueryStrategyResponse.StrategyInfo;
                    if (list == null)
                        return;
                    if (list.detail == null)
                        return;
                    List<StrategyDetail> details = list.detail;
                    foreach (StrategyDetail info in details)
                    {
                        strategyInfo.Add(new ComboBoxData() { DataName = info.Name, DataValue = info.Id.ToString() });
                        names.Add(info.Name);
                    }
                    // The plan box is updated on its own UI thread. names and strategyInfo are
                    // complete before this point.
                    this.strategyCombox.BeginInvoke(new EventHandler(delegate(Object ss, EventArgs ea)
                    {
                        // strategySelect is false while rebinding, so setting index 0 here does
                        // not send a rate query.
                        strategySelect = false;
                        DataUtil.BindData(strategyInfo, this.strategyCombox);
                        this.strategyCombox.SelectedIndex = 0;
                        strategyCombox.AutoCompleteCustomSource.Clear();
                        strategyCombox.AutoCompleteCustomSource.AddRange(names.ToArray());
                        strategyCombox.AutoCompleteMode = AutoCompleteMode.Suggest;
                        strategyCombox.AutoCompleteSource = AutoCompleteSource.CustomSource;
                        strategySelect = true;
                    }));
                   
                }
                else
                {
                    this.BeginInvoke(new EventHandler(delegate(Object st, EventArgs et)
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", new string[] { "确定" });
                    }));
                }
            }
        }
        #endregion

        #region 获取市场名称信息
        /// <summary>
        /// Fetches the text shown in marketNames for one group. It is called only from
        /// groupCombox_SelectedIndexChanged, with a group id that has already been parsed.
        /// </summary>
        private void QueryMarketName(long groupId,string type)
        {
            Message request = GroupStrategyRequest.QueryName(groupId, type);
            long sequence = this.sender.Send(request, null, null);
            if (0 != sequence)
            {
                AddSequence(sequence, null);
                return;
            }
            else
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "发送消息失败!", "提示", new string[] { "确定" });
        }

        /// <summary>
        /// The payload is expected to be text. A payload of any other type gives null, which a
        /// Label shows as empty.
        /// </summary>
        private void MarketNameQueryResponsed(object sender, EventArgs ee)
        {
            DataEventArgs<object, long/*sequence*/, int/*resultCode*/> e = ee as DataEventArgs<object, long/*sequence*/, int/*resultCode*/>;
            if (ContainsSequence(e.Data2))
            {
                RemoveSequence(e.Data2);
                if (0 == e.Data3)
                {
                    // On success only the label changes. The tree and the grids are left alone.
                    this.marketNames.BeginInvoke(new EventHandler(delegate(Object aa, EventArgs bb)
                    {
                        marketNames.Text = e.Data1 as string;
                    }));
                }
                else
                {
                    this.BeginInvoke(new EventHandler(delegate(Object aa, EventArgs bb)
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", new string[] { "确定" });
                    }));
                }
            }
        }
        #endregion 获取市场名称信息

        #region 查询方案费率信息
        /// <summary>
        /// Called both from the plan box and from grid row selection. Each reply replaces the whole
        /// rate grid.
        /// </summary>
        private void QueryStrategyRateInfo(string strategyId)
        {
            Message request = StrategyRequest.QueryStrategyRate(strategyId, null, null);
            long sequence = this.sender.Send(request, null, null);
            if (0 != sequence)
            {
                AddSequence(sequence, null);
                return;
            }
            else
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "发送消息失败!", "提示", new string[] { "确定" });
        }

        /// <summary>
        /// The rows are built off the UI thread and returned as {TotalNum, CurPosition, PerPage,
        /// rows}. The caller only reads index 3, and it is null when detail is null.
        /// </summary>
        private Object[] RateInfoPackage(DataEventArgs<object, long/*sequence*/, int/*resultCode*/> e)
        {
            if (e.Data1 == null)
                return null;
            QueryRatesResponse.RateInfo pages = e.Data1 as QueryRatesResponse.RateInfo;
            if (pages == null)
                return null;

            DataGridViewRow[] rows = null;
            if (pages.detail != null)
            {
                // The array is sized to the detail count and i fills it in order, so after the
                // loop every slot holds a row.
                rows = new DataGridViewRow[pages.detail.Count];
                int i = 0;
                foreach (QueryRatesResponse.RateDetail info in pages.detail)
                {
                    DataGridViewRow row = new DataGridViewRow();
                    rows[i++] = row;
                    // The cell indexes follow the column order of dgvRateInfo. Columns 3 and 5 are
                    // the ones the sort handler parses as numbers.
                    row.CreateCells(this.dgvRateInfo);

                    // Column 0 holds the rate id; the designer hides it.
                    row.Cells[0].Value = info.Id.ToString();
                    row.Cells[1].Value = info.Name;
                    // The displayed type text comes from DataUtil, and the raw ItemId stays in the
                    // Tag.
                    row.Cells[2].Value = DataUtil.GetRateTypeStr(info.ItemId.ToString());
                    row.Cells[2].Tag = info.ItemId.ToString();
                    // When BuyRate is true the amount is shown as a rate, otherwise as money. The
                    // Tag in column 4 records this as "1" or "0".
                    row.Cells[3].Value = info.BuyRate ? RateTransfer.RateToDisplayAsString(info.Buy,10000,4) : MoneyTransfer.StorageToAccountDisplay(info.Buy,10000,4);
                    row.Cells[4].Value = info.BuyRate ? "比率" : "固定";
                    row.Cells[4].Tag = info.BuyRate ? "1" : "0";
                    row.Cells[5].Value = info.SellRate ? RateTransfer.RateToDisplayAsString(info.Sell, 10000, 4) : MoneyTransfer.StorageToAccountDisplay(info.Sell, 10000, 4);
                    row.Cells[6].Value = info.SellRate ? "比率" : "固定";
                    row.Cells[6].Tag = info.SellRate ? "1" : "0";
                    // The value uses the one-argument money display, unlike the buy and sell
                    // cells.
                    row.Cells[7].Value = MoneyTransfer.StorageToAccountDisplay(info.Value);
                    // An empty or null unit shows blank and is never passed to GetUnitTypeStr. The
                    // raw unit is kept in the Tag.
                    row.Cells[8].Value = string.IsNullOrEmpty(info.Unit) ? string.Empty : DataUtil.GetUnitTypeStr(info.Unit);
                    row.Cells[8].Tag = info.Unit;
                }
            }
            return new object[] { pages.TotalNum, pages.CurPosition, pages.PerPage, rows };
        }

        private void QueryStrategyRateInfoResponsed(object sender, EventArgs ee)
        {
            DataEventArgs<object, long/*sequence*/, int/*resultCode*/> e = ee as DataEventArgs<object, long/*sequence*/, int/*resultCode*/>;
            if (ContainsSequence(e.Data2))
            {
                RemoveSequence(e.Data2);
                if (0 == e.Data3)
                {
                  
                    // Building the rows here keeps the per-row formatting off the UI thread. Only
                    // the finished array is handed to BeginInvoke.
                    Object[] data = RateInfoPackage(e);
                    this.dgvRateInfo.BeginInvoke(new EventHandler(delegate(Object ss, EventArgs ea)
                    {
                        // The old rows are cleared first, so a null or empty payload leaves the
                        // grid empty.
                        dgvRateInfo.Rows.Clear();
                        if (data == null)
                            return;

                        if (data[3] != null)
                        {
                            // AddRange is given the whole array at once, so the grid redraws once
                            // rather than once per row.
                            this.dgvRateInfo.Rows.AddRange(data[3] as DataGridViewRow[]);
                            if (dgvRateInfo.Rows.Count > 0)
                                this.dgvRateInfo.ClearSelection();
                        }
                    }));
                }
                else
                {
                    this.BeginInvoke(new EventHandler(delegate(Object st, EventArgs et)
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", new string[] { "确定" });
                        // On failure the rate grid is emptied as well, so rates from an earlier
                        // plan do not stay on screen.
                        dgvRateInfo.Rows.Clear();
                    }));
                }
            }
        }
        #endregion

        #region TreeView 操作
        /// <summary>
        /// This sets the checked state and tooltip on the node and its whole subtree.
        /// </summary>
        void ResetNode(TreeNode node,bool checkedState,string tip)
        {
            node.Checked = checkedState;
            node.ToolTipText = tip;
            // A leaf node ends the recursion. Any other node passes the same state down to every
            // child, so one call on a root covers its whole subtree.
            if (node.Nodes.Count == 0)
                return;
            for (int i = 0; i < node.Nodes.Count;i++)
            { 
                 ResetNode(node.Nodes[i],checkedState,tip);
            }
        }
        #endregion TreeView 操作

        #region 查询
        private void queryButton_Click(object sender, EventArgs e)
        {
            ///组策略查询中策略ID 组市场ID 组ID为空时则查询全部绑定关系

            string groupId = string.Empty;
            // Each filter is sent only when a real entry is chosen; otherwise it stays empty.
            if (this.groupCombox.SelectedIndex > 0)
                groupId = (this.groupCombox.SelectedItem as ComboBoxData).DataValue;

            string strategyId = string.Empty;
            if (this.strategyCombox.SelectedIndex > 0)
                strategyId = (this.strategyCombox.SelectedItem as ComboBoxData).DataValue;

            string type = string.Empty;
            string rootId = string.Empty;
            string nodeId = string.Empty;
            // With no node selected, type, rootId and nodeId stay empty, so the query does not
            // filter by market.
            if (this.marketInfoTreeView.SelectedNode!=null)
            {
                // Tag holds the node's type and Name its bare ID, both set in
                // CreateMarketTreeNode, and rootId is the Name of the node's topmost ancestor.
                type = this.marketInfoTreeView.SelectedNode.Tag as string;
                nodeId = this.marketInfoTreeView.SelectedNode.Name;
                TreeNode root = FindRootNode(this.marketInfoTreeView.SelectedNode);
                if (root != null)
                    rootId = root.Name;
            }

            // Group selection sends the same request with only the group id. Which handler path
            // runs depends on clickComboxQuery, not on the request itself.
            Message request = GroupStrategyRequest.QueryGroupStrategy(groupId, strategyId, type, rootId, nodeId, "2");
            long sequence = this.sender.Send(request, null, null);
            if (0 != sequence)
            {
                AddSequence(sequence, null);
                return;
            }
            else
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "发送消息失败!", "提示", new string[] { "确定" });
        }

        /// <summary>
        /// Group and plan names are looked up in the local combo box lists, and an id that is not
        /// found shows a blank name. The ids are kept in the Tags, which delete and row selection
        /// read back.
        /// </summary>
        DataGridViewRow[] PackageGroupStrategy(DataEventArgs<object, long/*sequence*/, int/*resultCode*/> e)
        {
            if (e.Data1 == null)
                return null;
            List<QueryGroupStrategyResponse.GroupStrategyInfo> list = e.Data1 as List<QueryGroupStrategyResponse.GroupStrategyInfo>;
            if (list == null)
                return null;
            // One row per binding, in the order the reply lists them.
            DataGridViewRow[] rows = new DataGridViewRow[list.Count];
            int i = 0;
            foreach (QueryGroupStrategyResponse.GroupStrategyInfo info in list)
            {
                DataGridViewRow row = new DataGridViewRow();
                rows[i++] = row;
                row.CreateCells(this.dgvBindInfo);
                // Find is a linear search. The blank entry's empty DataValue never equals an id's
                // text, so it is never matched.
                ComboBoxData data = this.groupInfo.Find(
                    delegate(ComboBoxData s)
                    {
                        return s.DataValue.Equals(info.Id.ToString());
                    });
                row.Cells[0].Value = data==null?string.Empty:data.DataName;
                row.Cells[0].Tag = info.Id.ToString();

                data = null;

                data = this.strategyInfo.Find(
                   delegate(ComboBoxData s)
                   {
                       return s.DataValue.Equals(info.StrategyId.ToString());
                   });
                row.Cells[1].Value = data == null ? string.Empty : data.DataName;
                row.Cells[1].Tag = info.StrategyId.ToString();

                row.Cells[2].Value = string.IsNullOrEmpty(info.Type) ? string.Empty : DataUtil.GetGroupStrategyBindTypeStr(info.Type);
                row.Cells[2].Tag = info.Type;

                // Cell 3 shows the raw exchange id. deleteButton_Click sends this value back.
                row.Cells[3].Value = info.ExchangeId;
                string exchangeName = string.Empty;
                // An empty exchange id shows blank; otherwise DataInit supplies the name, with
                // exchangeName as its second argument.
                row.Cells[4].Value = string.IsNullOrEmpty(info.ExchangeId) ? string.Empty : DataInit.GetExchangeNameById(info.ExchangeId,exchangeName);
                // RefId is kept in the Tag of cell 5, and both deletion and row selection read it
                // from there. For example, Type "3" with RefId X shows the exchange name that
                // DataInit gives for X, followed by "[X]".
                row.Cells[5].Tag = info.RefId;
                // A Type of "1" shows a commodity name, "3" shows an exchange name, and any other
                // value shows the reference as a contract.
                row.Cells[5].Value = "1".Equals(info.Type) ? DataInit.GetGoodsName(info.RefId, "商品") + "[" + info.RefId + "]" 
                    : ("3".Equals(info.Type) ? DataInit.GetExchangeNameById(info.RefId, "市场") + "[" + info.RefId + "]" : "合约[" + info.RefId + "]");
            }
            return rows;
        }

        private void GroupStrategyQueryResponsed(object sender, EventArgs e)
        {
            DataEventArgs<object, long/*sequence*/, int/*resultCode*/> ee = e as DataEventArgs<object, long/*sequence*/, int/*resultCode*/>;
            if (ContainsSequence(ee.Data2))
            {
                RemoveSequence(ee.Data2);
                if (0 == ee.Data3)
                {
                    // clickComboxQuery is one flag, not tied to a sequence. Any group-plan reply
                    // that arrives while it is set updates the tree marks, not the grid, and the
                    // flag is cleared when that reply is handled.
                    if (!clickComboxQuery)
                    {
                        // The rows are built on the receiving thread before the UI call, in the
                        // same way as the rate rows.
                        DataGridViewRow[] rows = PackageGroupStrategy(ee);
                        this.dgvBindInfo.BeginInvoke(new EventHandler(delegate(Object s, EventArgs t)
                        {
                            // dgvSelect is false while the rows are replaced. Rows.Clear raises
                            // SelectionChanged with no rows selected, which would otherwise run
                            // Clear() and wipe the combo boxes.
                            dgvSelect = false;
                            dgvBindInfo.Rows.Clear();
                            if (rows == null)
                                return;
                            dgvBindInfo.Rows.AddRange(rows);
                            if (dgvBindInfo.Rows.Count > 0)
                                dgvBindInfo.ClearSelection();
                            // Turned back on only after a successful fill; a null result returns
                            // early and leaves it false.
                            dgvSelect = true;
                        }));
                    }
                    else//响应选择组后的查询
                    {
                        clickComboxQuery = false;
                        if (ee.Data1 == null)
                            return;
                        List<QueryGroupStrategyResponse.GroupStrategyInfo> list = ee.Data1 as List<QueryGroupStrategyResponse.GroupStrategyInfo>;
                        this.BeginInvoke(new EventHandler(delegate(Object s, EventArgs t)
                        {
                            // SetNodeState runs on the UI thread because it changes tree nodes.
                            // The tree was reset to unchecked when the group was chosen, so only
                            // this group's bindings end up marked.
                            SetNodeState(list);
                        }));
                    }
                }
                else
                {
                    this.BeginInvoke(new EventHandler(delegate(Object s, EventArgs t)
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "错误:" + Resources.GetResultCode(ee.Data3), "错误", new string[] { "确定" });
                    }));
                }
            }
        }
        #endregion

        #region 市场树处理
        /// <summary>
        /// For each binding, the first tree node with a matching ID and type is checked and given a
        /// tooltip. Any other matches are left alone.
        /// </summary>
        private void SetNodeState(List<QueryGroupStrategyResponse.GroupStrategyInfo> list)
        {
            foreach (QueryGroupStrategyResponse.GroupStrategyInfo info in list)
            {
                // Nodes.Find with searchAllChildren set to true matches node Name against RefId at
                // every depth of the tree.
                TreeNode[] nodes = this.marketInfoTreeView.Nodes.Find(info.RefId, true);
                for (int i = 0; i < nodes.Length; i++)
                {
                    // Tag holds the node type as text and is compared with the binding's Type. For
                    // example, a binding with Type "1" and RefId X marks an X node whose Tag is
                    // "1", but not an X node of another type.
                    if (nodes[i].Tag.ToString().Equals(info.Type))
                    {
                        nodes[i].Checked = true;
                        nodes[i].ToolTipText = "该结点已绑定组下策略";
                        break;
                    }
                    
                }
            }
        }

        /// <summary>
        /// 逐级向上直到根结点
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        TreeNode FindRootNode(TreeNode node)
        {
            // A node without a parent is a root. Otherwise the search moves one level up, so it
            // takes as many calls as the node is deep.
            if (node.Parent == null)
                return node;
            return FindRootNode(node.Parent);
        }

        /// <summary>
        /// 检查结点的子节点是否存在绑定，存在返回true;
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        bool JudgeChildNode(TreeNode node)
        {
            // The start node itself counts, so a checked start node returns true at once.
            // Otherwise the search goes depth-first and stops at the first checked descendant.
            if (node.Checked)
                return true;
            else/*递归*/
            {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    if (JudgeChildNode(node.Nodes[i]))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 检查结点的父节点是否存在绑定，存在返回true;
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        bool JudgeParentNode(TreeNode node)
        {
            // The caller must pass a node that has a parent; JudgeNode checks for this before
            // calling.
            TreeNode parent = node.Parent;
            if (parent.Checked)
                return true;
            else /*递归*/
            {
                // The walk stops at the root, so only ancestors are checked and siblings are never
                // looked at.
                if (parent.Parent != null)
                {
                    return JudgeParentNode(parent);
                }
            }
            return false;
        }

        /// <summary>
        /// 判断该节点或其父类或其子类是否绑定该组下的策略
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        bool JudgeNode(TreeNode node)
        {
            // The marks come from SetNodeState for the group chosen last. With one node checked,
            // that node, all its descendants and all its ancestors return true, while its siblings
            // return false.
            if (node.Checked)
                return true;
            if (JudgeChildNode(node))
                return true;
            if (node.Parent != null && JudgeParentNode(node))
                return true;
            return false;
        }
        #endregion 市场树处理

        #region 策略绑定增加
        private void addButton_Click(object sender, EventArgs e)
        {
            long groupId;
            long strategyId;
            string rootId = string.Empty;
            string type = string.Empty;
            string nodeId = string.Empty;
            // The checks run in this order: a node is chosen, its path is free of this group's
            // bindings, a group is chosen, a plan is chosen. The first failure shows a message and
            // stops.
            if (this.marketInfoTreeView.SelectedNode == null)
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "请选择市场信息!", "提示", new string[] { "确定" });
                return;
            }
            // A binding is refused if any node on the selected node's path is already bound for
            // this group. This relies on the tree marks set when the group was picked.
            if (JudgeNode(this.marketInfoTreeView.SelectedNode))
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "该结点所在路径下已绑定该组方案!", "提示", new string[] { "确定" });
                return;
            }
            // The type, node id and root id are read the same way as in queryButton_Click.
            type = this.marketInfoTreeView.SelectedNode.Tag as string;
            nodeId = this.marketInfoTreeView.SelectedNode.Name;
            TreeNode root = FindRootNode(this.marketInfoTreeView.SelectedNode);
            if (root != null)
                rootId = root.Name;
            if (this.groupCombox.SelectedIndex <= 0)
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "请选择组!", "提示", new string[] { "确定" });
                return;
            }
            if (this.strategyCombox.SelectedIndex <= 0)
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "请选择方案!", "提示", new string[] { "确定" });
                return;
            }

            // If either id fails to parse, nothing is sent and no message is shown.
            if (long.TryParse((this.groupCombox.SelectedItem as ComboBoxData).DataValue, out groupId) && long.TryParse((this.strategyCombox.SelectedItem as ComboBoxData).DataValue, out strategyId))
            {
                // The request carries the two parsed ids together with the node's type, root id
                // and node id.
                Message request = GroupStrategyRequest.AddGroupStrategy(groupId, strategyId, type, rootId, nodeId);
                long sequence = this.sender.Send(request, null, null);
                if (0 != sequence)
                {
                    AddSequence(sequence, null);
                    return;
                }
                else
                    JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "发送消息失败!", "提示", new string[] { "确定" });
            }
        }

        private void GroupStrategyAddResponsed(object sendr, EventArgs e)
        {
            DataEventArgs<object, long/*sequence*/, int/*resultCode*/> ee = e as DataEventArgs<object, long/*sequence*/, int/*resultCode*/>;
            if (ContainsSequence(ee.Data2))
            {
                RemoveSequence(ee.Data2);
                if (0 == ee.Data3)
                {
                    // The follow-up runs on the UI thread because it changes the group box and
                    // starts a new query.
                    this.BeginInvoke(new EventHandler(delegate(Object s, EventArgs t)
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "增加成功", "错误", new string[] { "确定" });
                        // Index 0 is the blank group, so the selection handler sends nothing, and
                        // the following query is filtered only by the selected plan and node.
                        this.groupCombox.SelectedIndex = 0;
                        queryButton.PerformClick();
                    }));
                }
                else
                {
                    this.BeginInvoke(new EventHandler(delegate(Object s, EventArgs t)
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "错误:" + Resources.GetResultCode(ee.Data3), "错误", new string[] { "确定" });
                    }));
                }
            }
        }
        #endregion 策略绑定增加

        #region 策略绑定删除
        private void deleteButton_Click(object sender, EventArgs e)
        {
            // SelectedRows is empty when nothing is selected, including after a right click has
            // cleared the selection.
            if (this.dgvBindInfo.SelectedRows.Count <= 0)
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "请选择要删除的绑定信息!", "提示", new string[] { "确定" });
                return;
            }
            // MultiSelect is off, so only the first selected row is used. The ids come from the
            // Tags written by PackageGroupStrategy, which are always Id.ToString(), and the
            // exchange id is the plain value of cell 3.
            Message request = GroupStrategyRequest.DeleteGroupStrategy(long.Parse(dgvBindInfo.SelectedRows[0].Cells[0].Tag as string),
                                                                      long.Parse(dgvBindInfo.SelectedRows[0].Cells[1].Tag as string),
                                                                      dgvBindInfo.SelectedRows[0].Cells[2].Tag as string,
                                                                      dgvBindInfo.SelectedRows[0].Cells[3].Value as string,
                                                                      dgvBindInfo.SelectedRows[0].Cells[5].Tag as string);
          
            // Nothing changes locally until the reply arrives; the grid is emptied and reloaded
            // only on success.
            long sequence = this.sender.Send(request, null, null);
            if (0 != sequence)
            {
                AddSequence(sequence, null);
                return;
            }
            else
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "发送消息失败!", "提示", new string[] { "确定" });
        }

        private void GroupStrategyDeleteResponsed(object sendr, EventArgs e)
        {
            DataEventArgs<object, long/*sequence*/, int/*resultCode*/> ee = e as DataEventArgs<object, long/*sequence*/, int/*resultCode*/>;
            if (ContainsSequence(ee.Data2))
            {
                RemoveSequence(ee.Data2);
                if (0 == ee.Data3)
                {
                    this.BeginInvoke(new EventHandler(delegate(Object s, EventArgs t)
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "删除成功", "错误", new string[] { "确定" });
                        dgvBindInfo.Rows.Clear();
                        // The grid is reloaded with the filters currently chosen in the combo
                        // boxes and the tree.
                        queryButton_Click(null,null);
                    }));
                }
                else
                {
                    this.BeginInvoke(new EventHandler(delegate(Object s, EventArgs t)
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "错误:" + Resources.GetResultCode(ee.Data3), "错误", new string[] { "确定" });
                    }));
                }
            }
        }
        #endregion 策略绑定删除
        #region 查询市场结构树
        private void QueryMarketTreeView()
        {
            // The request takes no arguments, so the whole market tree is fetched on every load.
            Message request = GroupStrategyRequest.QueryMarketTreeView();
            long sequence = sender.Send(request, null, null);
            // dictNode is cleared here because PackageTreeNodes only adds to it. Leftover entries
            // from an earlier load would duplicate children.
            dictNode.Clear();
            this.marketInfoTreeView.Nodes.Clear();
            if (0 != sequence)
            {
                AddSequence(sequence, null);
                return;
            }
            else
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "发送消息失败!", "提示", new string[] { "确定" });
        }

        /// <summary>
        /// Returns the root nodes with their full subtrees already built, or null when the payload
        /// is missing, of another type or empty.
        /// </summary>
        TreeNode[] PackageTreeNodes(DataEventArgs<object, long/*sequence*/, int/*resultCode*/> ee)
        {
            if (ee.Data1 == null)
                return null;

            List<QueryMarketTreeViewResponse.MarketNodeInfo> list = ee.Data1 as List<QueryMarketTreeViewResponse.MarketNodeInfo>;
            if (list == null)
                return null;

            foreach (QueryMarketTreeViewResponse.MarketNodeInfo info in list)
            {
                // Entries are grouped by their parent's "Type:Id" key. A child whose ParentType is
                // 3 and ParentId is X goes into the list under "3:X", and CreateMarketTreeNode
                // looks up children with the same form of key.
                if (!dictNode.ContainsKey(info.ParentType + ":" + info.ParentId))
                    dictNode.Add(info.ParentType + ":" + info.ParentId, new List<QueryMarketTreeViewResponse.MarketNodeInfo>());
                dictNode[info.ParentType + ":" + info.ParentId].Add(info);
            }

            // An empty list adds nothing to the dictionary, so it returns null here and the tree
            // stays blank.
            if (dictNode.Count <= 0)
                return null;
            // A non-empty reply must hold at least one entry under the key ":root". That key comes
            // from an empty or null ParentType joined to ParentId "root", since null joins as an
            // empty string.
            TreeNode[] nodes = new TreeNode[dictNode[":root"].Count];
            for (int i = 0; i < nodes.Length; i++)
            {
                // Each root entry is built recursively together with all of its descendants.
                nodes[i] = CreateMarketTreeNode(dictNode[":root"][i], dictNode);
            }
            return nodes;
        }

        /// <summary>
        /// Recursion ends at a node that has no entry under its own "Type:ID" key. A node's
        /// children are all entries whose parent key equals that key.
        /// </summary>
        TreeNode CreateMarketTreeNode(QueryMarketTreeViewResponse.MarketNodeInfo nodeInfo, Dictionary<string, List<QueryMarketTreeViewResponse.MarketNodeInfo>> nodeDict)
        {
            TreeNode node = new TreeNode();
            // The ID is shown in brackets after the name. For example, name N with ID 7 appears as
            // "N[7]".
            node.Text = nodeInfo.Name + "[" + nodeInfo.ID + "]";
            // Name holds the bare ID so that Nodes.Find(id, true) can locate the node. Tag holds
            // the type so a binding's Type can tell apart nodes that share an ID.
            node.Name = nodeInfo.ID;
            node.Tag = nodeInfo.Type.ToString();
            if (!nodeDict.ContainsKey(nodeInfo.Type + ":" + nodeInfo.ID))
                return node;
            foreach (QueryMarketTreeViewResponse.MarketNodeInfo info in nodeDict[nodeInfo.Type + ":" + nodeInfo.ID])
            {
                node.Nodes.Add(CreateMarketTreeNode(info,nodeDict));
            }
            return node;
        }

        /// <summary>
        /// The nodes are built off the UI thread and added on it, then the tree is expanded and
        /// scrolled to the first root.
        /// </summary>
        private void QueryMarketTreeViewResponsed(object sender,EventArgs e)
        {
            DataEventArgs<object, long/*sequence*/, int/*resultCode*/> ee = e as DataEventArgs<object, long/*sequence*/, int/*resultCode*/>;
            if (ContainsSequence(ee.Data2))
            {
                RemoveSequence(ee.Data2);
                if (0 == ee.Data3)
                {
                    TreeNode[] nodes = PackageTreeNodes(ee);
                    this.marketInfoTreeView.BeginInvoke(new EventHandler(delegate(Object ss, EventArgs ea)
                    {
                        // The tree is cleared again on the UI thread before the new nodes go in,
                        // so a null result leaves it empty.
                        marketInfoTreeView.Nodes.Clear();
                        if (nodes == null)
                            return;
                        marketInfoTreeView.Nodes.AddRange(nodes);
                        // ExpandAll opens every level, so nodes deep in the tree are visible
                        // without clicking.
                        marketInfoTreeView.ExpandAll();
                        if (marketInfoTreeView.Nodes.Count > 0)
                            marketInfoTreeView.Nodes[0].EnsureVisible();
                    }));
                }
                else
                {
                    this.BeginInvoke(new EventHandler(delegate(Object st, EventArgs et)
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "错误:" + Resources.GetResultCode(ee.Data3), "错误", new string[] { "确定" });
                    }));
                }
            }
        }
        #endregion

        #region 树节点处理
        /// <summary>
        /// Restores the pair saved by the last OnNodeSelected. A null node is ignored.
        /// </summary>
        private void OnNodeDisSelected(TreeNode node)
        {
            if (node != null)
            {
                node.BackColor = colors[0];
                node.ForeColor = colors[1];
            }
        }

        /// <summary>
        /// The node's current colours are saved before the highlight is painted, and
        /// OnNodeDisSelected puts them back. Only one pair is kept, so a restore always uses the
        /// colours of the node highlighted last.
        /// </summary>
        private void OnNodeSelected(TreeNode node)
        {
            colors[0] = node.BackColor;
            colors[1] = node.ForeColor;
            if (node != null)
            {
                // The highlight uses system colours, so it follows the current Windows colour
                // scheme.
                node.BackColor = SystemColors.MenuHighlight;
                node.ForeColor = SystemColors.HighlightText;
            }
        }
        #endregion

        private void marketInfoTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // The flag is set when code selects a node and does its own highlighting, so the saved
            // colours are not overwritten here.
            if (nodeSelect)
            {
                nodeSelect = false;
                return;
            }

            // During BeforeSelect, SelectedNode still holds the previous node, so its colours are
            // restored before the new node is painted.
            TreeNode oldNode = this.marketInfoTreeView.SelectedNode;
            if (oldNode != null)
                OnNodeDisSelected(oldNode);
            OnNodeSelected(e.Node);
        }

        /// <summary>
        /// Index 0 or -1 sends nothing, so clearing or blanking the group leaves the tree marks as
        /// they are.
        /// </summary>
        private void groupCombox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.groupCombox.SelectedIndex > 0)
            {
                //这一块查询组信息必须写在查询策略绑定前，因为这种模式下会根据查询绑定树的节点确定当前树节点用什么颜色
                long groupId;
                if (long.TryParse((this.groupCombox.SelectedItem as ComboBoxData).DataValue, out groupId))
                    QueryMarketName(groupId, "2");

                //查询时要先把树上的的状态重置回原状态
                for (int i = 0; i < this.marketInfoTreeView.Nodes.Count;i++)
                    ResetNode(this.marketInfoTreeView.Nodes[i], false, string.Empty);

                // Only the group id filters this query, so the reply lists every binding of the
                // group across the whole tree.
                Message request = GroupStrategyRequest.QueryGroupStrategy((this.groupCombox.SelectedItem as ComboBoxData).DataValue, null, null, null, null, "2");
                long sequence = this.sender.Send(request, null, null);
                // The flag is set after Send but before the reply can be handled on the UI thread.
                // It tells GroupStrategyQueryResponsed to mark tree nodes with this group's
                // bindings instead of filling the grid.
                clickComboxQuery = true;
                if (0 != sequence)
                {
                    AddSequence(sequence, null);
                    return;
                }
                else
                    JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "发送消息失败!", "提示", new string[] { "确定" });
            }
        }

        /// <summary>
        /// Rates are queried only for a real plan, and not while the list is being rebound.
        /// </summary>
        private void strategyCombox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!strategySelect)
                return;
            
            if (this.strategyCombox.SelectedIndex > 0)
            {
                // The plan id text is passed as it is, and the reply refills dgvRateInfo.
                QueryStrategyRateInfo((this.strategyCombox.SelectedItem as ComboBoxData).DataValue);
            }       
        }

        /// <summary>
        /// The node's saved colours are restored before the selection is dropped. Index -1 raises
        /// SelectedIndexChanged, but both handlers ignore indexes below 1.
        /// </summary>
        void Clear()
        {
            this.groupCombox.SelectedIndex = -1;
            this.groupCombox.Text = string.Empty;
            this.strategyCombox.SelectedIndex = -1;
            this.strategyCombox.Text = string.Empty;
            // The rate grid is emptied, but the binding grid and the tree marks are left as they
            // are.
            this.dgvRateInfo.Rows.Clear();
            this.marketNames.Text = string.Empty;
            // The colours are restored before SelectedNode is set to null, because after that the
            // node can no longer be reached through SelectedNode.
            OnNodeDisSelected(this.marketInfoTreeView.SelectedNode);
            this.marketInfoTreeView.SelectedNode = null;
        }

        //选择不同的绑定信息
        private void dgvBindInfo_SelectionChanged(object sender, EventArgs e)
        {
            if (!dgvSelect)
                return;
            if (dgvBindInfo.SelectedRows.Count > 0)
            {
                // FindIndex returns -1 when the id is not in the list, which leaves the combo box
                // empty. A real index raises groupCombox_SelectedIndexChanged, which resets the
                // tree marks and reloads this group's bindings.
                this.groupCombox.SelectedIndex = groupInfo.FindIndex(delegate(ComboBoxData s)
                {
                    // Cell 0's Tag is the group id text written by PackageGroupStrategy.
                    return s.DataValue.Equals(dgvBindInfo.SelectedRows[0].Cells[0].Tag as string);
                });
                // -1 leaves the plan box empty when the row's plan id is not in strategyInfo.
                this.strategyCombox.SelectedIndex = strategyInfo.FindIndex(delegate(ComboBoxData s)
                {
                    return s.DataValue.Equals(dgvBindInfo.SelectedRows[0].Cells[1].Tag as string);
                });
                
                // SelectedIndexChanged only fires when the index actually changes, so the rates
                // are queried here as well for a row that keeps the same plan.
                if (this.strategyCombox.SelectedIndex > 0)
                {
                    this.QueryStrategyRateInfo((this.strategyCombox.SelectedItem as ComboBoxData).DataValue);
                }
                // The node is found by Name, which is the binding's RefId, and then by Tag, which
                // is the binding type. The same ID can appear under several node types.
                TreeNode[] nodes = (this.marketInfoTreeView.Nodes.Find(dgvBindInfo.SelectedRows[0].Cells[5].Tag.ToString(), true));
                for (int i = 0; i < nodes.Length;i++)
                {
                    // Both Tags are strings, and Equals on object compares string content, so
                    // equal type texts match even when they are separate instances.
                    if (nodes[i].Tag.Equals(dgvBindInfo.SelectedRows[0].Cells[2].Tag))
                    {
                        // The previous node's colours are restored here, because BeforeSelect will
                        // not do it while nodeSelect is set.
                        OnNodeDisSelected(this.marketInfoTreeView.SelectedNode);
                        // BeforeSelect is skipped while the code selects the node itself. The flag
                        // is reset again afterwards because BeforeSelect does not fire when the
                        // node is already selected.
                        this.nodeSelect = true;
                        this.marketInfoTreeView.SelectedNode = nodes[i];
                        this.nodeSelect = false;
                        OnNodeSelected(this.marketInfoTreeView.SelectedNode);
                        break;
                    }
                }
            }
            else
            {
                // No selected row means the selection was cleared, so the filters and the tree
                // highlight are reset.
                Clear();
            }
        }

        /// <summary>
        /// A right click on the selected node deselects it and restores its colours.
        /// </summary>
        private void marketInfoTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only a right click on the node that is already selected deselects it; a right click
            // on any other node does nothing here.
            if ((e.Button & MouseButtons.Right) == MouseButtons.Right && this.marketInfoTreeView.SelectedNode != null && this.marketInfoTreeView.SelectedNode == e.Node)
            {
                this.marketInfoTreeView.SelectedNode = null;
                OnNodeDisSelected(e.Node);
            }
        }

        /// <summary>
        /// Clearing the selection raises SelectionChanged with no rows selected, which resets the
        /// form through Clear().
        /// </summary>
        private void dgvBindInfo_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right click on a grid that has rows clears the selection.
            if ((e.Button & MouseButtons.Right) == MouseButtons.Right && dgvBindInfo.Rows.Count>0)
            {
                dgvBindInfo.ClearSelection();
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Runs the same reset as deselecting a grid row, but leaves the binding grid
            // untouched.
            Clear();
        }

        #region DataGridView 控件表格排序整理输出 convert to double
        /// <summary>
        /// Only the buy and sell columns are sorted by number, after ',' and '%' are stripped. For
        /// example, "12.5%" against "3%" compares 12.5 with 3 and gives 1, where text order would
        /// put "12.5%" first. If parsing fails, Handled stays false and the grid falls back to its
        /// own comparison.
        /// </summary>
        private void dgvRateInfo_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            //费率:间隔字符",","%"
            if (e.Column.Index == 3 || e.Column.Index == 5)
            {
                try
                {
                    // Only the sign of the difference is kept. For example, 3.25 against 3 gives
                    // 0.25 and so 1, where casting the difference to an integer would give 0.
                    e.SortResult = Convert.ToDouble(e.CellValue1.ToString().Replace(",", "").Replace("%", "")) - Convert.ToDouble(e.CellValue2.ToString().Replace(",", "").Replace("%", "")) > 0 ? 1 : Convert.ToDouble(e.CellValue1.ToString().Replace(",", "").Replace("%", "")) - Convert.ToDouble(e.CellValue2.ToString().Replace(",", "").Replace("%", "")) < 0 ? -1 : 0;
                    // Handled tells the grid to use SortResult instead of its own comparison.
                    e.Handled = true;
                }
                catch { }
            }
        }
        #endregion
        #region FuzzySearchComBox
        /// <summary>
        /// Typed text must match a group name exactly after trimming. Blank text selects the empty
        /// entry at index 0, and any other text is rejected, cleared and focused again.
        /// </summary>
        private void groupCombox_Leave(object sender, EventArgs e)
        {
            // Trim makes text of only spaces count as blank.
            if (string.IsNullOrEmpty(this.groupCombox.Text.Trim()))
            {
                // Index 0 is the blank entry once the list is bound. With no items, -1 clears the
                // selection instead.
                this.groupCombox.SelectedIndex = groupCombox.Items.Count > 0 ? 0 : -1;
                return;
            }
            // With no items there is nothing to match, so any typed text is rejected.
            if (this.groupCombox.Items.Count <= 0)
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "输入的组名称不存在!", "提示", new string[] { "确定" });
                this.groupCombox.SelectedIndex = -1;
                this.groupCombox.Text = string.Empty;
                this.groupCombox.Focus();
                return;
            }
            bool same = false;
            // The search is linear and case-sensitive, and the first exact match wins, so
            // duplicate names always select the earlier group.
            for (int i = 0; i < this.groupCombox.Items.Count; i++)
            {
                ComboBoxData item = this.groupCombox.Items[i] as ComboBoxData;
                // The blank entry is skipped because its DataName is empty.
                if (item != null && !string.IsNullOrEmpty(item.DataName) && item.DataName.Equals(this.groupCombox.Text.Trim()))
                {
                    same = true;
                    // Setting the index raises SelectedIndexChanged when it differs, and that
                    // reloads the tree marks for the group.
                    this.groupCombox.SelectedIndex = i;
                    break;
                }
            }
            if (!same)
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "输入的组名称不存在!", "提示", new string[] { "确定" });
                this.groupCombox.Text = string.Empty;
                // Index 0 falls back to the blank entry, for which the selection handler sends
                // nothing.
                this.groupCombox.SelectedIndex = 0;
                // Focus returns to the box so the operator can type the name again.
                this.groupCombox.Focus();
            }
        }

        /// <summary>
        /// This applies the same rule as groupCombox_Leave to plan names.
        /// </summary>
        private void strategyCombox_Leave(object sender, EventArgs e)
        {
            // Unlike the group box, a match that changes the index here starts a rate query
            // through strategyCombox_SelectedIndexChanged instead of a tree reload.
            if (string.IsNullOrEmpty(this.strategyCombox.Text.Trim()))
            {
                this.strategyCombox.SelectedIndex = strategyCombox.Items.Count > 0 ? 0 : -1;
                return;
            }
            if (this.strategyCombox.Items.Count <= 0)
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "输入的方案名称不存在!", "提示", new string[] { "确定" });
                this.strategyCombox.SelectedIndex = -1;
                this.strategyCombox.Text = string.Empty;
                this.strategyCombox.Focus();
                return;
            }
            bool same = false;
            for (int i = 0; i < this.strategyCombox.Items.Count; i++)
            {
                ComboBoxData item = this.strategyCombox.Items[i] as ComboBoxData;
                if (item != null && !string.IsNullOrEmpty(item.DataName) && item.DataName.Equals(this.strategyCombox.Text.Trim()))
                {
                    same = true;
                    this.strategyCombox.SelectedIndex = i;
                    break;
                }
            }
            if (!same)
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "输入的方案名称不存在!", "提示", new string[] { "确定" });
                this.strategyCombox.Text = string.Empty;
                this.strategyCombox.SelectedIndex = 0;
                this.strategyCombox.Focus();
            }
        }
        #endregion

#region 自动生成的代码
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only components held in the container are disposed here; base.Dispose handles the
            // child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgvRateInfo = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.strategyCombox = new JALRITIA.DORVITEC.Controls.FuzzySearchComBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupCombox = new JALRITIA.DORVITEC.Controls.FuzzySearchComBox();
            this.marketNames = new System.Windows.Forms.Label();
            this.marketInfoTreeView = new System.Windows.Forms.TreeView();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.queryButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.dgvBindInfo = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRateInfo)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBindInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel1.Controls.Add(this.dgvRateInfo);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.marketInfoTreeView);
            this.splitContainer1.Size = new System.Drawing.Size(800, 380);
            this.splitContainer1.SplitterDistance = 585;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 0;
            // 
            // dgvRateInfo
            // 
            this.dgvRateInfo.AllowUserToAddRows = false;
            this.dgvRateInfo.AllowUserToDeleteRows = false;
            this.dgvRateInfo.AllowUserToOrderColumns = true;
            this.dgvRateInfo.AllowUserToResizeRows = false;
            this.dgvRateInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvRateInfo.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRateInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRateInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRateInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column4,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7,
            this.Column1,
            this.Column8});
            this.dgvRateInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRateInfo.Location = new System.Drawing.Point(0, 107);
            this.dgvRateInfo.MultiSelect = false;
            this.dgvRateInfo.Name = "dgvRateInfo";
            this.dgvRateInfo.ReadOnly = true;
            this.dgvRateInfo.RowHeadersVisible = false;
            this.dgvRateInfo.RowTemplate.Height = 23;
            this.dgvRateInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRateInfo.Size = new System.Drawing.Size(585, 273);
            this.dgvRateInfo.TabIndex = 33;
            this.dgvRateInfo.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dgvRateInfo_SortCompare);
            // 
            // Column2
            // 
            this.Column2.HeaderText = "费率ID";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Visible = false;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column4.FillWeight = 20F;
            this.Column4.HeaderText = "费率名称";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.FillWeight = 30F;
            this.dataGridViewTextBoxColumn2.HeaderText = "费率类型";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.FillWeight = 15F;
            this.dataGridViewTextBoxColumn4.HeaderText = "买方";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn5.FillWeight = 30F;
            this.dataGridViewTextBoxColumn5.HeaderText = "买方固定/比率";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Visible = false;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn6.FillWeight = 15F;
            this.dataGridViewTextBoxColumn6.HeaderText = "卖方";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn7.FillWeight = 30F;
            this.dataGridViewTextBoxColumn7.HeaderText = "卖方固定/比率";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Visible = false;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.FillWeight = 15F;
            this.Column1.HeaderText = "单位";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Visible = false;
            // 
            // Column8
            // 
            this.Column8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column8.FillWeight = 10F;
            this.Column8.HeaderText = "值";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Visible = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 82);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(585, 25);
            this.toolStrip1.TabIndex = 30;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(56, 22);
            this.toolStripLabel1.Text = "费率信息";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel7);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(585, 82);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "经纪人组交易策略";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 3;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.strategyCombox, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.groupCombox, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.marketNames, 2, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 19);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 2;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(579, 60);
            this.tableLayoutPanel7.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(3, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 30);
            this.label3.TabIndex = 8;
            this.label3.Text = "方案名称:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // strategyCombox
            // 
            this.strategyCombox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strategyCombox.FormattingEnabled = true;
            this.strategyCombox.Location = new System.Drawing.Point(73, 33);
            this.strategyCombox.Name = "strategyCombox";
            this.strategyCombox.Size = new System.Drawing.Size(248, 25);
            this.strategyCombox.TabIndex = 5;
            this.strategyCombox.SelectedIndexChanged += new System.EventHandler(this.strategyCombox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 8);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 19);
            this.label1.TabIndex = 2;
            this.label1.Text = "组:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupCombox
            // 
            this.groupCombox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupCombox.FormattingEnabled = true;
            this.groupCombox.Location = new System.Drawing.Point(73, 3);
            this.groupCombox.Name = "groupCombox";
            this.groupCombox.Size = new System.Drawing.Size(248, 25);
            this.groupCombox.TabIndex = 6;
            this.groupCombox.SelectedIndexChanged += new System.EventHandler(this.groupCombox_SelectedIndexChanged);
            // 
            // marketNames
            // 
            this.marketNames.AutoSize = true;
            this.marketNames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.marketNames.Location = new System.Drawing.Point(327, 0);
            this.marketNames.Name = "marketNames";
            this.tableLayoutPanel7.SetRowSpan(this.marketNames, 2);
            this.marketNames.Size = new System.Drawing.Size(249, 60);
            this.marketNames.TabIndex = 9;
            // 
            // marketInfoTreeView
            // 
            this.marketInfoTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.marketInfoTreeView.Location = new System.Drawing.Point(0, 0);
            this.marketInfoTreeView.Name = "marketInfoTreeView";
            this.marketInfoTreeView.Size = new System.Drawing.Size(210, 380);
            this.marketInfoTreeView.TabIndex = 34;
            this.marketInfoTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.marketInfoTreeView_BeforeSelect);
            this.marketInfoTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.marketInfoTreeView_NodeMouseClick);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 5;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel3.Controls.Add(this.queryButton, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.addButton, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.deleteButton, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnClear, 4, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 380);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(800, 30);
            this.tableLayoutPanel3.TabIndex = 29;
            // 
            // queryButton
            // 
            this.queryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.queryButton.Location = new System.Drawing.Point(483, 3);
            this.queryButton.Name = "queryButton";
            this.queryButton.Size = new System.Drawing.Size(74, 24);
            this.queryButton.TabIndex = 6;
            this.queryButton.Text = "查询";
            this.queryButton.UseVisualStyleBackColor = true;
            this.queryButton.Click += new System.EventHandler(this.queryButton_Click);
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.Location = new System.Drawing.Point(563, 3);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(74, 24);
            this.addButton.TabIndex = 4;
            this.addButton.Text = "增加";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteButton.Location = new System.Drawing.Point(643, 3);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(74, 24);
            this.deleteButton.TabIndex = 5;
            this.deleteButton.Text = "删除";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClear.Location = new System.Drawing.Point(723, 3);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(74, 24);
            this.btnClear.TabIndex = 7;
            this.btnClear.Text = "重置";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel3});
            this.toolStrip3.Location = new System.Drawing.Point(0, 410);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(800, 25);
            this.toolStrip3.TabIndex = 31;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(80, 22);
            this.toolStripLabel3.Text = "策略绑定信息";
            // 
            // dgvBindInfo
            // 
            this.dgvBindInfo.AllowUserToAddRows = false;
            this.dgvBindInfo.AllowUserToDeleteRows = false;
            this.dgvBindInfo.AllowUserToOrderColumns = true;
            this.dgvBindInfo.AllowUserToResizeRows = false;
            this.dgvBindInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvBindInfo.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBindInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvBindInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBindInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn3,
            this.Column3,
            this.dataGridViewTextBoxColumn9,
            this.Column5,
            this.dataGridViewTextBoxColumn10});
            this.dgvBindInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBindInfo.Location = new System.Drawing.Point(0, 435);
            this.dgvBindInfo.MultiSelect = false;
            this.dgvBindInfo.Name = "dgvBindInfo";
            this.dgvBindInfo.ReadOnly = true;
            this.dgvBindInfo.RowHeadersVisible = false;
            this.dgvBindInfo.RowTemplate.Height = 23;
            this.dgvBindInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBindInfo.Size = new System.Drawing.Size(800, 165);
            this.dgvBindInfo.TabIndex = 34;
            this.dgvBindInfo.SelectionChanged += new System.EventHandler(this.dgvBindInfo_SelectionChanged);
            this.dgvBindInfo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvBindInfo_MouseClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.FillWeight = 20F;
            this.dataGridViewTextBoxColumn1.HeaderText = "组名";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.FillWeight = 30F;
            this.dataGridViewTextBoxColumn3.HeaderText = "策略方案";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.FillWeight = 20F;
            this.Column3.HeaderText = "类型";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn9.FillWeight = 20F;
            this.dataGridViewTextBoxColumn9.HeaderText = "市场编码";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column5.FillWeight = 15F;
            this.Column5.HeaderText = "市场名称";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn10.FillWeight = 30F;
            this.dataGridViewTextBoxColumn10.HeaderText = "商品名称/合约编码";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            // 
            // BrokerGroupPrivilegeBoundControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvBindInfo);
            this.Controls.Add(this.toolStrip3);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.splitContainer1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BrokerGroupPrivilegeBoundControl";
            this.Size = new System.Drawing.Size(800, 600);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRateInfo)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBindInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Each node's Name holds its bare ID and its Tag holds its type as text; Find and binding
        /// matching depend on both.
        /// </summary>
        private System.Windows.Forms.TreeView marketInfoTreeView;
        /// <summary>
        /// Nine columns, of which cells 0, 4, 6, 7 and 8 are hidden, so the visible grid shows
        /// name, type, buy and sell. RateInfoPackage fills the cells by index in column order.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvRateInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Label label3;
        private JALRITIA.DORVITEC.Controls.FuzzySearchComBox strategyCombox;
        private System.Windows.Forms.Label label1;
        private JALRITIA.DORVITEC.Controls.FuzzySearchComBox groupCombox;
        /// <summary>
        /// A label spanning both layout rows beside the combo boxes, filled by
        /// MarketNameQueryResponsed.
        /// </summary>
        private System.Windows.Forms.Label marketNames;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.Button addButton;
        /// <summary>
        /// Also clicked from code after a successful add, so its handler must work without user
        /// input.
        /// </summary>
        private System.Windows.Forms.Button queryButton;
        /// <summary>
        /// Six columns: group, plan, type, exchange id, exchange name and node. The Tags on cells
        /// 0, 1, 2 and 5 hold the ids that deletion and row selection read back.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvBindInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        /// <summary>
        /// Resets the filters and the tree highlight through Clear.
        /// </summary>
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        #endregion
    }
}
