/*
 * Shows a member's details and the trading strategies bound to the member's group, loading them
 * through asynchronous request/response messages. Activation attaches handlers to string keys on
 * the shared Datas hub and sends the level, member-tree, group and strategy-list requests;
 * deactivation detaches them. Each request's sequence is registered with AddSequence, and a
 * handler acts only when the matching RemoveSequence or ContainsSequence check passes; control
 * updates are then posted with BeginInvoke. Selecting a tree node fills the member fields and
 * selects the member's group, whose SelectedIndexChanged loads the bound strategies into
 * dgvBindInfo. Selecting a row there fetches the strategy detail into the permission boxes and the
 * two rate grids.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Data.Member;
using JALRITIA.DORVITEC.Manage.Data.Trade.Strategy;
using JALRITIA.DORVITEC.Controls;
using Message = JALRITIA.Net.Message;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;

namespace JALRITIA.DORVITEC.Manage.Member
{
    public partial class MemberStrategyQueryControl : DORVITECControl
    {
        /// <summary>
        /// Response hub: handlers are attached to and detached from its string-keyed entries in
        /// OnActive and OnInactive.
        /// </summary>
        private Datas datas;
        /// <summary>
        /// Sends request messages. The methods that check the result treat a returned sequence of 0
        /// as a failed send.
        /// </summary>
        private Sender sender;

        /// <summary>
        /// Group id/name pairs from the group query. They are bound to clientGroup, and
        /// PackageGroupStrategy uses them to turn a GroupId into a name.
        /// </summary>
        private List<ComboBoxData> groupInfo;
        /// <summary>
        /// Strategy id/name pairs from the trading strategy list, with a blank entry at index 0.
        /// PackageGroupStrategy resolves a PrivilegeId to a name through this list.
        /// </summary>
        private List<ComboBoxData> privilegeInfo;
        /// <summary>
        /// The last filter text confirmed with Enter in selectMemberId. OnActive resends the tree
        /// request with it, so reactivation keeps the filter.
        /// </summary>
        private string queryCondition;

        /// <summary>
        /// Prepares the lists and the bank combo. No request is sent here, because the sender is
        /// only supplied in OnActive.
        /// </summary>
        public MemberStrategyQueryControl()
        {
            this.InitializeComponent();
            // Index 0 is a blank BankInfo, so ReleaseMemberInfo can select index 0 when a member's
            // bank id is unknown.
            this.bank.Items.Add(new BankInfo());//空项
            this.bank.Items.AddRange(DataInit.Banks);
            this.bank.SelectedIndex = 0;

            this.groupInfo = new List<ComboBoxData>();
            this.privilegeInfo = new List<ComboBoxData>();
            this.queryCondition = null;
        }

        /// <summary>
        /// The handlers are attached before any request is sent, so each response has a handler
        /// when it is raised.
        /// </summary>
        protected override void OnActive(object sender, object messageSender, object datas)
        {
            base.OnActive(sender, messageSender, datas);

            // Both fields are used by every request and handler below, so they must be set before
            // the sends that follow.
            this.sender = messageSender as Sender;
            this.datas = datas as Datas;
            this.datas["257"] += QueryMemberTreeResponse;
            this.datas["262"] += GroupQueryResponsed;
            this.datas["258"] += QueryMemberLevelResponse;
            this.datas["252"] += QueryMemberInfoByIdResponse;
            this.datas["273"] += PrivilegeQueryResponsed;
            this.datas["389"] += QueryPrivilegeDetailResponse;
            this.datas["253"] += QueryMemberArea;
            this.datas["384"] += TradePrivilegeQueryResponsed;
            // Requests member levels. QueryMemberLevelResponse fills clientLevel with them, and
            // ReleaseMemberInfo later searches that list.
            this.AddSequence(this.sender.Send(MemberInformation.MemberLevelRequest.Request.Create(), null, null), null);

            // queryCondition is null on first activation, which gives an unfiltered tree.
            this.SendMemberAreaRequest(this.queryCondition);
            // The group list fills clientGroup and the strategy list supplies names; both lists
            // are cleared before their requests are sent.
            this.ClientGroupQuery();
            this.QueryTradePrivilegeInfo();
        }

        /// <summary>
        /// Detaches the same eight handlers that OnActive attaches. Any key added in OnActive needs
        /// a matching removal here.
        /// </summary>
        protected override void OnInactive(object sender)
        {
            base.OnInactive(sender);
            this.datas["389"] -= QueryPrivilegeDetailResponse;
            this.datas["384"] -= TradePrivilegeQueryResponsed;
            this.datas["257"] -= QueryMemberTreeResponse;
            this.datas["262"] -= GroupQueryResponsed;
            this.datas["258"] -= QueryMemberLevelResponse;
            this.datas["252"] -= QueryMemberInfoByIdResponse;
            this.datas["253"] -= QueryMemberArea;
            this.datas["273"] -= PrivilegeQueryResponsed;
        }

        #region 功能函数
        /// <summary>
        /// Requests the top level of the member tree, passing 100 and the filter; an empty or null
        /// filter is sent as null. QueryMemberTreeResponse handles the reply.
        /// </summary>
        private void SendMemberAreaRequest(string memberId)
        {
            this.AddSequence(this.sender.Send(MemberInformation.MemberInfoRequest.QueryMemberTree(100,
                string.IsNullOrEmpty(memberId) ? null : memberId), null, null), null);
        }

        /// <summary>
        /// Data1 is the payload, Data2 the sequence number and Data3 the result code, where 0 means
        /// success. Every handler in this control reads the event arguments with this layout.
        /// </summary>
        private void QueryMemberLevelResponse(object sender, EventArgs ea)
        {
            DataEventArgs<object, long, int> e = ea as DataEventArgs<object, long, int>;

            // Only responses to sequences this control registered get past this check.
            if (this.RemoveSequence(e.Data2) == true)
            {
                if (e.Data3 == 0)
                {
                    this.clientLevel.BeginInvoke(
                        new Action<List<MemberInformation.MemberLevelRequest.Response>>(
                            (List<MemberInformation.MemberLevelRequest.Response> o) =>
                            {
                                this.clientLevel.Items.Clear();
                                // A blank level is inserted first, so index 0 means no level, and
                                // ReleaseMemberInfo falls back to it. The insert changes the
                                // received list itself.
                                o.Insert(0, new MemberInformation.MemberLevelRequest.Response());
                                this.clientLevel.Items.AddRange(o.ToArray());
                                this.clientLevel.SelectedIndex = 0;

                            }), e.Data1);
                }
                else
                {
                    // A non-zero result code is turned into text with Resources.GetResultCode and
                    // shown on the UI thread.
                    this.BeginInvoke(new Action<object>(
                        (object o) =>
                        {
                            MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, "确定");
                        }), this);
                }
            }
        }

        /// <summary>
        /// 查询客户组
        /// </summary>
        private void ClientGroupQuery()
        {
            // Cleared before sending, because the response appends to this list instead of
            // replacing it.
            this.groupInfo.Clear();
            Message msg = JALRITIA.DORVITEC.Manage.Data.Member.MemberGroupRequest.QueryGroup(null, null, null);
            long seq = this.sender.Send(msg, null, null);
            // A sequence of 0 means the message was not sent, so nothing is registered and the
            // user is told.
            if (seq != 0)
            {
                this.AddSequence(seq, null);
            }
            else
            {
                MessageBox.Show(this, "发送消息失败!", "提示", "确定");
            }
        }
        /// <summary>
        /// 客户组查询响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GroupQueryResponsed(object sender, EventArgs e)
        {
            DataEventArgs<object, long, int> ea = e as DataEventArgs<object, long, int>;
            // Checks the sequence and then removes it, so responses to other requests on key 262
            // are ignored.
            if (!this.ContainsSequence(ea.Data2))
            {
                return;
            }
            this.RemoveSequence(ea.Data2);

            if (ea.Data3 == 0)
            {
                // A null payload leaves clientGroup as it was.
                if (ea.Data1 == null)
                {
                    return;
                }
                List<QueryMemberGroupResponse.GroupInfo> groupInfos = ea.Data1 as List<QueryMemberGroupResponse.GroupInfo>;
                foreach (QueryMemberGroupResponse.GroupInfo info in groupInfos)
                {
                    // DataValue holds the id as a string. PackageGroupStrategy and
                    // ReleaseMemberInfo both match against this string form.
                    this.groupInfo.Add(new ComboBoxData{DataName = info.Name, DataValue = info.Id.ToString()});
                }

                // The list is filled on the handler's thread and bound to the combo only inside
                // the posted delegate.
                this.clientGroup.BeginInvoke(new EventHandler(
                    (object s, EventArgs ea2) =>
                    {
                        this.clientGroup.Items.Clear();
                        DataUtil.BindData(this.groupInfo, this.clientGroup);
                        // No group is preselected. If the binding had selected one, this change
                        // runs clientGroup_SelectedIndexChanged, which clears the panels and sends
                        // no query because SelectedItem is null.
                        this.clientGroup.SelectedIndex = -1;
                    }));
            }
            else
            {
                this.BeginInvoke(new EventHandler(
                    (object st, EventArgs et) =>
                    {
                        MessageBox.Show(this, "错误:" + Resources.GetResultCode(ea.Data3), "错误", "确定");
                    }));
            }
        }

        /// <summary>
        /// Builds one root node per pair of the returned dictionary. Each pair's key and value
        /// become the range bounds that QueryMemberArea uses to place member nodes.
        /// </summary>
        private void QueryMemberTreeResponse(object sender, EventArgs ea)
        {
            DataEventArgs<object, long, int> e = ea as DataEventArgs<object, long, int>;

            if (this.RemoveSequence(e.Data2) == true)
            {
                if (e.Data3 == 0)
                {
                    // The tree is rebuilt inside a delegate posted to the UI thread.
                    this.BeginInvoke(new Action<object>(
                        (object o) =>
                        {
                            // Replaces the whole tree, which drops any member nodes already loaded
                            // under the old roots.
                            this.memberTreeView.Nodes.Clear();
                            foreach (KeyValuePair<string, string> pair in
                                (Dictionary<string, string>)e.Data1)
                            {
                                // Tag keeps the KeyValuePair; the node handlers and
                                // QueryMemberArea cast Tag back to that type.
                                this.memberTreeView.Nodes.Add(new TreeNode(pair.Key + " - " + pair.Value) { Tag = pair });
                            }
                        }), e.Data1);
                }
                else
                {
                    this.BeginInvoke(new Action<object>(
                        (object o) =>
                        {
                            MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, "确定");
                        }), this);
                }
            }
        }

        /// <summary>
        /// Uses the same branching as memberTreeView_AfterSelect, so a change made to one should
        /// also be made to the other.
        /// </summary>
        private void memberTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Resetting the group first makes the later SelectedItem assignment in
            // ReleaseMemberInfo a real change. That way the group's strategies are queried even
            // when the same group was selected before.
            this.clientGroup.SelectedIndex = -1;
            this.Clear();
            // Checked with a non-null Tag marks a root built by QueryMemberInfoByIdResponse from a
            // single-member lookup. Its cached response is shown directly.
            if (e.Node.Checked && e.Node.Tag != null)
            {
                this.ReleaseMemberInfo(e.Node.Tag as MemberTagInfo.QueryMemberByMemberIdResponse, e.Node);
            }
            else
            {
                // A range root with no children has not been filled yet. The handler asks for the
                // members in its range, filtered by the current search text.
                if (e.Node.Parent == null)
                {
                    if (e.Node.Nodes.Count == 0)
                    {
                        KeyValuePair<string, string> pair = (KeyValuePair<string, string>)e.Node.Tag;
                        this.AddSequence(this.sender.Send(
                            MemberInformation.MemberInfoQueryArea.Request.Create(this.selectMemberId.Text.Trim(), pair.Key, pair.Value), null, null), null);                        
                    }
                }
                else
                {
                    // Level-1 nodes under a range root are members. Client nodes, which sit at
                    // level 1 under a single-member root, are skipped by the client-number text
                    // check.
                    if (e.Node.Level == 1 && !e.Node.Text.Contains("客户号"))
                    {
                        // The first visit fetches the member by Name, which holds the member id.
                        // The response caches the member in Tag, so later visits call
                        // ReleaseMemberInfo without sending a request.
                        if (e.Node.Tag == null)
                        {
                            this.AddSequence(this.sender.Send(MemberInformation.MemberInfoRequest.QueryMemberById(e.Node.Name), null, null), null);
                        }
                        else
                        {
                            this.ReleaseMemberInfo(e.Node.Tag as MemberTagInfo.QueryMemberByMemberIdResponse, e.Node);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the range query. It builds member nodes with their client children, then puts
        /// them under the root whose range holds the first member's id.
        /// </summary>
        private void QueryMemberArea(object sender, EventArgs ea)
        {
            DataEventArgs<object, long, int> e = ea as DataEventArgs<object, long, int>;

            if (this.RemoveSequence(e.Data2) == true)
            {
                if (e.Data3 == 0)
                {
                    List<MemberInformation.MemberInfoQueryArea.Response> areas =
                        e.Data1 as List<MemberInformation.MemberInfoQueryArea.Response>;

                    // An empty result leaves the tree unchanged.
                    if (areas.Count > 0)
                    {
                        TreeNode[] nodes = new TreeNode[areas.Count];
                        int index = 0;
                        foreach (MemberInformation.MemberInfoQueryArea.Response area in areas)
                        {
                            // Name holds the member id so that QueryMemberInfoByIdResponse can
                            // find this node with Nodes.Find.
                            nodes[index] = new TreeNode(area.MemberId + "[" + area.FullName + "]") { Name = area.MemberId };
                            if (area.ClientIds != null)
                            {
                                TreeNodeCollection children = nodes[index].Nodes;
                                for (int i = 0; i < area.ClientIds.Length; i++)
                                {
                                    children.Add(new TreeNode("客户号:" + area.ClientIds[i]) { Name = area.ClientIds[i] });
                                }
                            }
                            index++;
                        }

                        // The nodes are built on the handler's thread but added to the tree only
                        // inside the posted delegate.
                        this.memberTreeView.BeginInvoke(
                            new Action<TreeNode[]>(
                                (TreeNode[] o) =>
                                {
                                    foreach (TreeNode node in this.memberTreeView.Nodes)
                                    {
                                        KeyValuePair<string, string> pair = (KeyValuePair<string, string>)node.Tag;
                                        // Only the first member id chooses the root, by string
                                        // comparison with its bounds. With Key "10000000" and
                                        // Value "19999999", id "10000123" compares at or above the
                                        // key and at or below the value. Those nodes then replace
                                        // that root's children, and the loop stops.
                                        if (o[0].Name.CompareTo(pair.Key) >= 0 && o[0].Name.CompareTo(pair.Value) <= 0)
                                        {
                                            node.Nodes.Clear();
                                            node.Nodes.AddRange(o);
                                            break;
                                        }
                                    }
                                }), new object[] { nodes });
                    }
                }
                else
                {
                    this.BeginInvoke(new Action<object>(
                        (object o) =>
                        {
                            MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, "确定");
                        }), this);
                }
            }
        }

        /// <summary>
        /// Depth-first search for a ComboTreeNode by Name, where the children flag decides whether
        /// subtrees are searched. It returns the first match in collection order, or null.
        /// </summary>
        JALRITIA.DORVITEC.Controls.ComboTreeNode FindNode(JALRITIA.DORVITEC.Controls.ComboTreeNodeCollection nodes, string name, bool children)
        {
            JALRITIA.DORVITEC.Controls.ComboTreeNode ni = null;
            foreach (JALRITIA.DORVITEC.Controls.ComboTreeNode i in nodes)
            {
                if (i.Name.Equals(name))
                {
                    ni = i;
                    break;
                }
                else
                {
                    if (children)
                    {
                        // The search stops at the first match found in any subtree.
                        ni = FindNode(i.Nodes, name, children);
                        if (ni != null)
                        {
                            break;
                        }
                    }
                }
            }
            return ni;
        }

        /// <summary>
        /// Fills the member fields from a member response and selects the member's bank, level and
        /// group.
        /// </summary>
        private void ReleaseMemberInfo(MemberTagInfo.QueryMemberByMemberIdResponse o, TreeNode memberNode)
        {
            this.memberId.Text = o.MemberId;
            this.clearingId.Text = o.ClearingMemberId;
            this.fullName.Text = o.FullName;
            this.shortName.Text = o.ShortName;

            #region 银行信息
            BankInfo bankInfo = DataInit.GetBankInfo(o.BankId);

            // An unknown bank id selects the blank entry that the constructor put at index 0.
            if (bankInfo == null)
            {
                this.bank.SelectedIndex = 0;
            }
            else
            {
                this.bank.SelectedItem = bankInfo;
            }
            // The Tags hold the bank index, account and account name as loaded, alongside what the
            // controls show.
            this.bank.Tag = this.bank.SelectedIndex;
            this.bankAccount.Tag = this.bankAccount.Text = o.BankAccont;
            this.accountName.Tag = this.accountName.Text = o.AccountName;
            #endregion

            #region 代理商级别
            MemberInformation.MemberLevelRequest.Response level = null;
            // Linear match on level id over the items loaded by QueryMemberLevelResponse. If
            // nothing matches, the blank entry at index 0 is selected.
            foreach (MemberInformation.MemberLevelRequest.Response l in this.clientLevel.Items)
            {
                if (o.MemberLevelId == l.Id)
                {
                    level = l;
                    break;
                }
            }
            if (level == null)
            {
                this.clientLevel.SelectedIndex = 0;
            }
            else
            {
                this.clientLevel.SelectedItem = level;
            }
            #endregion

            #region 代理商组
            ComboBoxData group = null;
            // GroupId is nullable; null leaves no group selected.
            if (o.GroupId != null)
            {
                foreach (ComboBoxData d in this.clientGroup.Items)
                {
                    // The ids are compared as strings, so GroupId 5 matches the item whose
                    // DataValue is "5".
                    if (o.GroupId.Value.ToString().Equals(d.DataValue))
                    {
                        group = d;
                        break;
                    }
                }
            }
            if (group == null)
            {
                this.clientGroup.SelectedIndex = -1;
            }
            else
            {
                // Selecting a group fires clientGroup_SelectedIndexChanged, which clears the
                // strategy panels and queries that group's bound strategies. Selecting -1 only
                // clears them.
                this.clientGroup.SelectedItem = group;
            }
            #endregion
        }

        /// <summary>
        /// Handles the lookup by member id that the tree handlers send.
        /// </summary>
        private void QueryMemberInfoByIdResponse(object sender, EventArgs ea)
        {
            DataEventArgs<object, long, int> e = ea as DataEventArgs<object, long, int>;

            if (this.RemoveSequence(e.Data2) == true)
            {
                if (e.Data3 == 0)
                {
                    this.BeginInvoke(new Action<MemberTagInfo.QueryMemberByMemberIdResponse>(
                        (MemberTagInfo.QueryMemberByMemberIdResponse o) =>
                        {
                            // A null member clears the whole tree.
                            if (o == null)
                            {
                                this.memberTreeView.Nodes.Clear();
                                return;
                            }

                            // Searches every level by Name. The first match gets the response
                            // cached in its Tag and is displayed.
                            TreeNode[] nodes = this.memberTreeView.Nodes.Find(o.MemberId, true);
                            if (nodes.Length > 0)
                            {
                                nodes[0].Tag = o;
                                this.ReleaseMemberInfo(o, nodes[0]);
                            }
                            else
                            {
                                if (nodes.Length == 0)
                                {
                                    // A member that is not in the tree becomes the only root, with
                                    // its client ids as children.
                                    TreeNode root = new TreeNode(o.MemberId + "[" + o.FullName + "]") { Name = o.MemberId };
                                    if (o.ClientId != null)
                                    {
                                        TreeNodeCollection children = root.Nodes;
                                        for (int i = 0; i < o.ClientId.Count; i++)
                                        {
                                            children.Add(new TreeNode("客户号:" + o.ClientId[i].ClientID) { Name = o.ClientId[i].ClientID });
                                        }
                                    }

                                    // Checked plus Tag makes the tree handlers show this cached
                                    // member. Otherwise they would treat the root as a range root
                                    // and expect a KeyValuePair in its Tag.
                                    root.Checked = true;
                                    root.Tag = o;
                                    memberTreeView.Nodes.Clear();
                                    memberTreeView.Nodes.Add(root);
                                }
                            }
                        }), e.Data1);
                }
                else
                {
                    this.BeginInvoke(new Action<object>(
                        (object o) =>
                        {
                            MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, "确定");
                        }), this);
                }
            }
        }

        /// <summary>
        /// Clears the strategy panels and asks for the strategies bound to one group id.
        /// PrivilegeQueryResponsed handles the result.
        /// </summary>
        void QueryPrivelege(string groupId)
        {
            this.dgvBindInfo.Rows.Clear();
            this.Clear();
            Message msg = MemberGroupPrivilege.QueryPrivilege(groupId, null, null, null, null);
            long seq = this.sender.Send(msg, null, null);
            if (seq != 0)
            {
                this.AddSequence(seq, null);
            }
            else
            {
                MessageBox.Show(this, "发送消息失败!", "提示", "确定");
            }
        }

        /// <summary>
        /// Builds dgvBindInfo rows from the group-strategy list off the UI thread. It returns null
        /// when the payload is missing or of another type.
        /// </summary>
        private DataGridViewRow[] PackageGroupStrategy(DataEventArgs<object, long, int> e)
        {
            if (e.Data1 == null)
            {
                return null;
            }

            List<QueryPrivilegeResponse.PrivelegeInfo> privelegeInfos = e.Data1 as List<QueryPrivilegeResponse.PrivelegeInfo>;
            if (privelegeInfos == null)
            {
                return null;
            }

            DataGridViewRow[] rows = new DataGridViewRow[privelegeInfos.Count];
            int index = 0;
            foreach (QueryPrivilegeResponse.PrivelegeInfo info in privelegeInfos)
            {
                DataGridViewRow row = new DataGridViewRow();
                rows[index++] = row;
                // CreateCells gives the row dgvBindInfo's six columns, so the cell indexes below
                // follow the designer's column order.
                row.CreateCells(this.dgvBindInfo);

                // The group name comes from groupInfo. If the group list has not arrived yet, the
                // cell stays null while its Tag still keeps the id.
                row.Cells[0].Value = this.groupInfo.Find(delegate(ComboBoxData s) { return s.DataValue.Equals(info.GroupId.ToString()); }) == null ? null :
                    this.groupInfo.Find(delegate(ComboBoxData s) { return s.DataValue.Equals(info.GroupId.ToString()); }).DataName;
                row.Cells[0].Tag = info.GroupId.ToString();
                row.Cells[1].Value = this.privilegeInfo.Find(delegate(ComboBoxData s) { return s.DataValue.Equals(info.PrivilegeId.ToString()); }) == null ? null :
                    this.privilegeInfo.Find(delegate(ComboBoxData s) { return s.DataValue.Equals(info.PrivilegeId.ToString()); }).DataName;
                // dgvBindInfo_SelectionChanged parses this Tag to request strategy detail.
                // privilegeInfo must already be loaded for the name to appear.
                row.Cells[1].Tag = info.PrivilegeId.ToString();
                row.Cells[2].Value = string.IsNullOrEmpty(info.Type) ? string.Empty : DataUtil.GetGroupStrategyBindTypeStr(info.Type);
                row.Cells[2].Tag = info.Type;
                row.Cells[3].Value = info.ExchangeId;
                string marketName = string.Empty;
                row.Cells[4].Value = string.IsNullOrEmpty(info.ExchangeId) ? string.Empty : DataInit.GetExchangeNameById(info.ExchangeId, marketName);
                // Type "1" shows a goods name with the ref id and type "3" a market name with it.
                // Any other type shows the ref id labelled as a contract.
                row.Cells[5].Value = "1".Equals(info.Type) ? (DataInit.GetGoodsName(info.RefId, "商品") + "[" + info.RefId + "]") :
                    ("3".Equals(info.Type) ? (DataInit.GetExchangeNameById(info.RefId, "市场") + "[" + info.RefId + "]") : ("合约[" + info.RefId + "]"));
            }
            return rows;
        }

        /// <summary>
        /// Replaces the contents of dgvBindInfo with the bound strategies.
        /// </summary>
        private void PrivilegeQueryResponsed(object sender, EventArgs e)
        {
            DataEventArgs<object, long, int> ea = e as DataEventArgs<object, long, int>;
            if (!this.ContainsSequence(ea.Data2))
            {
                return;
            }
            this.RemoveSequence(ea.Data2);

            if (ea.Data3 == 0)
            {
                DataGridViewRow[] data = this.PackageGroupStrategy(ea);
                this.dgvBindInfo.BeginInvoke(new EventHandler(
                    (object s, EventArgs ea2) =>
                    {
                        this.dgvBindInfo.Rows.Clear();

                        // A null package still clears the grid.
                        if (data == null)
                        {
                            return;
                        }

                        this.dgvBindInfo.Rows.AddRange(data);
                        // Leaves no row selected, so detail is fetched only when the user picks a
                        // row.
                        this.dgvBindInfo.ClearSelection();
                    }));
            }
            else
            {
                this.BeginInvoke(new EventHandler(
                    (object s, EventArgs ea2) =>
                    {
                        MessageBox.Show(this, "错误:" + Resources.GetResultCode(ea.Data3), "错误", "确定");
                    }));
            }
        }

        /// <summary>
        /// Fetches detail only for a single selected row whose strategy-name Tag parses as a long.
        /// An empty or non-numeric Tag does nothing.
        /// </summary>
        private void dgvBindInfo_SelectionChanged(object sender, EventArgs e)
        {
            if (this.dgvBindInfo.SelectedRows.Count == 1)
            {
                long privilegeId = 0;
                if (long.TryParse(this.dgvBindInfo.SelectedRows[0].Cells[1].Tag as string, out privilegeId))
                {
                    this.QueryPrivilegeDetail(privilegeId);
                }
            }
        }

        /// <summary>
        /// Sent with ServiceMode.HFP. The sequence is registered under the same mode, and
        /// QueryPrivilegeDetailResponse removes it under that mode.
        /// </summary>
        private void QueryPrivilegeDetail(long privilegeId)
        {
            Message msg = TradingStrategyRequest.TradingStrategyContentQueryRequest(privilegeId);
            long seq = this.sender.Send(ServiceMode.HFP,msg, null, null);
            if (seq != 0)
            {
                this.AddSequence(ServiceMode.HFP,seq, null);
            }
            else
            {
                MessageBox.Show(this, "发送消息失败!", "提示", "确定");
            }
        }

        /// <summary>
        /// Returns three slots: the permission strategy, deposit-rate rows for dgvFundRate and fee
        /// rows for dgvRateInfo. A slot stays null when that part is absent, and a null or mistyped
        /// payload returns null.
        /// </summary>
        private object[] PackagePrivilegeDetailInfo(DataEventArgs<object, long, int> e)
        {
            if (e.Data1 == null)
            {
                return null;
            }

            object[] data = new object[3];
            TradingStrategy strategy = e.Data1 as TradingStrategy;
            if (strategy == null)
            {
                return null;
            }

            if (strategy.PermissionStrategy != null)
            {
                data[0] = strategy.PermissionStrategy;
            }

            int index = 0;
            if (strategy.DepositStrategy != null && strategy.DepositStrategy.DepositRateList != null)
            {
                // Rows are sized to the list count and filled in list order; Seq goes into the
                // change-order column.
                DataGridViewRow[] depositRows = new DataGridViewRow[strategy.DepositStrategy.DepositRateList.Count];
                foreach (DepositRate rate in strategy.DepositStrategy.DepositRateList)
                {
                    DataGridViewRow row = new DataGridViewRow();
                    depositRows[index++] = row;
                    row.CreateCells(this.dgvFundRate);
                    row.Cells[0].Value = strategy.DepositStrategy.Name;
                    row.Cells[1].Value = rate.Seq.ToString();
                    // The rate flag picks the rate formatter, otherwise the money formatter, both
                    // called with 10000L and 4. Column 3 records which formatter was used.
                    row.Cells[2].Value = rate.BuyRate ? RateTransfer.RateToDisplayAsString(rate.Buy.Value, 10000L, 4) : MoneyTransfer.StorageToAccountDisplay(rate.Buy.Value, 10000L, 4);
                    row.Cells[3].Value = rate.BuyRate ? "比率" : "固定";
                    row.Cells[4].Value = rate.SellRate ? RateTransfer.RateToDisplayAsString(rate.Sell.Value, 10000L, 4) : MoneyTransfer.StorageToAccountDisplay(rate.Sell.Value, 10000L, 4);
                    row.Cells[5].Value = rate.SellRate ? "比率" : "固定";
                    row.Cells[6].Value = string.IsNullOrEmpty(rate.Type) ? string.Empty : DataUtil.GetDepositGetTypeStr(rate.Type);
                }
                data[1] = depositRows;
            }

            if (strategy.FeeStrategy != null && strategy.FeeStrategy.FeeRateList != null)
            {
                // index is reset because the deposit loop advanced it.
                index = 0;
                DataGridViewRow[] feeRows = new DataGridViewRow[strategy.FeeStrategy.FeeRateList.Count];
                foreach (FeeRate fee in strategy.FeeStrategy.FeeRateList)
                {
                    DataGridViewRow row = new DataGridViewRow();
                    feeRows[index++] = row;
                    row.CreateCells(this.dgvRateInfo);
                    row.Cells[0].Value = strategy.FeeStrategy.Name;
                    row.Cells[1].Value = string.IsNullOrEmpty(fee.Type) ? string.Empty : DataUtil.GetTradeFeeTypeStr(fee.Type);
                    // A missing BuyRate flag leaves both buy cells empty instead of formatting
                    // Buy.
                    if (fee.BuyRate.HasValue)
                    {
                        row.Cells[3].Value = fee.BuyRate.Value ? "比率" : "固定";
                        row.Cells[2].Value = fee.BuyRate.Value ? RateTransfer.RateToDisplayAsString(fee.Buy.Value, 10000L, 4) : MoneyTransfer.StorageToAccountDisplay(fee.Buy.Value, 10000L, 4);
                    }
                    else
                    {
                        row.Cells[2].Value = row.Cells[3].Value = string.Empty;
                    }

                    if (fee.SellRate.HasValue)
                    {
                        row.Cells[5].Value = fee.SellRate.Value ? "比率" : "固定";
                        row.Cells[4].Value = fee.SellRate.Value ? RateTransfer.RateToDisplayAsString(fee.Sell.Value, 10000L, 4) : MoneyTransfer.StorageToAccountDisplay(fee.Sell.Value, 10000L, 4);
                    }
                    else
                    {
                        row.Cells[5].Value = row.Cells[4].Value = string.Empty;
                    }
                    // Value and unit go into columns 6 and 7, which the designer hides.
                    row.Cells[6].Value = fee.Value.ToString();
                    row.Cells[7].Value = string.IsNullOrEmpty(fee.Unit) ? string.Empty : DataUtil.GetUnitTypeStr(fee.Unit);
                }
                data[2] = feeRows;
            }
            return data;
        }

        /// <summary>
        /// Shows the strategy detail. The sequence is removed under ServiceMode.HFP to match
        /// QueryPrivilegeDetail.
        /// </summary>
        private void QueryPrivilegeDetailResponse(object sender, EventArgs e)
        {
            DataEventArgs<object, long, int> ea = e as DataEventArgs<object, long, int>;
            if (!this.RemoveSequence(ServiceMode.HFP, ea.Data2))
            {
                return;
            }

            if (ea.Data3 == 0)
            {
                object[] data = this.PackagePrivilegeDetailInfo(ea);
                // A null package leaves the previous detail on screen.
                if (data == null)
                {
                    return;
                }

                this.BeginInvoke(new EventHandler(
                    (object s, EventArgs ea2) =>
                    {
                        this.dgvFundRate.Rows.Clear();
                        if (data[1] != null)
                        {
                            this.dgvFundRate.Rows.AddRange(data[1] as DataGridViewRow[]);
                            this.dgvFundRate.ClearSelection();
                        }

                        this.dgvRateInfo.Rows.Clear();
                        if (data[2] != null)
                        {
                            this.dgvRateInfo.Rows.AddRange(data[2] as DataGridViewRow[]);
                            this.dgvRateInfo.ClearSelection();
                        }


                        // With no permission strategy, the limit is shown as none and every
                        // permission box is unchecked.
                        if (data[0] == null)
                        {
                            this.goodLimitTextBox.Text = "无开仓限额";
                            this.sellOpenCheckBox.Checked = this.wreceiptSellOpen.Checked = this.buyCancleCheckBox.Checked =
                                this.wreceiptBuyCancle.Checked = this.buyCancleNowCheckBox.Checked = this.wreceiptBuyCancleNow.Checked =
                                this.buyOpenCheckBox.Checked = this.sellCancleCheckBox.Checked = this.sellCancleNowCheckBox.Checked =
                                false;
                        }
                        else
                        {
                            PermissionStrategy info = data[0] as PermissionStrategy;

                            // A limit of 0 is shown as no limit.
                            if (info.Limit == 0)
                            {
                                this.goodLimitTextBox.Text = "无开仓限额";
                            }
                            else
                            {
                                this.goodLimitTextBox.Text = info.Limit.ToString();
                            }
                            // The deposit flag splits one permission between the deposit box and
                            // the warehouse-receipt box. Null checks both with SellOpen, true
                            // gives it to the deposit box and false to the receipt box. For
                            // example, SellOpen true with SellOpenDeposit false leaves
                            // sellOpenCheckBox unchecked and wreceiptSellOpen checked.
                            if (info.SellOpenDeposit == null)
                            {
                                this.sellOpenCheckBox.Checked = info.SellOpen;
                                this.wreceiptSellOpen.Checked = info.SellOpen;
                            }
                            else
                            {
                                if (info.SellOpenDeposit.Value)
                                {
                                    this.sellOpenCheckBox.Checked = info.SellOpen;
                                    this.wreceiptSellOpen.Checked = false;
                                }
                                else
                                {
                                    this.sellOpenCheckBox.Checked = false;
                                    this.wreceiptSellOpen.Checked = info.SellOpen;
                                }
                            }

                            // The same split for buy-close between buyCancleCheckBox and
                            // wreceiptBuyCancle.
                            if (info.BuyCloseDeposit == null)
                            {
                                this.buyCancleCheckBox.Checked = info.BuyClose;
                                this.wreceiptBuyCancle.Checked = info.BuyClose;
                            }
                            else
                            {
                                if (info.BuyCloseDeposit.Value)
                                {
                                    this.buyCancleCheckBox.Checked = info.BuyClose;
                                    this.wreceiptBuyCancle.Checked = false;
                                }
                                else
                                {
                                    this.buyCancleCheckBox.Checked = false;
                                    this.wreceiptBuyCancle.Checked = info.BuyClose;
                                }
                            }

                            // The same split for buy-close-today between buyCancleNowCheckBox and
                            // wreceiptBuyCancleNow.
                            if (info.BuyCloseTodayDeposit == null)
                            {
                                this.buyCancleNowCheckBox.Checked = info.BuyCloseToday;
                                this.wreceiptBuyCancleNow.Checked = info.BuyCloseToday;

                            }
                            else
                            {
                                if (info.BuyCloseTodayDeposit.Value)
                                {
                                    this.buyCancleNowCheckBox.Checked = info.BuyCloseToday;
                                    this.wreceiptBuyCancleNow.Checked = false;

                                }
                                else
                                {
                                    this.buyCancleNowCheckBox.Checked = false;
                                    this.wreceiptBuyCancleNow.Checked = info.BuyCloseToday;
                                }
                            }

                            // These three permissions have no receipt box, so they map straight to
                            // the deposit group.
                            this.buyOpenCheckBox.Checked = info.BuyOpen;
                            this.sellCancleCheckBox.Checked = info.SellClose;
                            this.sellCancleNowCheckBox.Checked = info.SellCloseToday;
                        }
                    }));
            }
            else
            {
                this.BeginInvoke(new EventHandler(
                    (object s, EventArgs ea2) =>
                    {
                        MessageBox.Show(this, "错误:" + Resources.GetResultCode(ea.Data3), "错误", "确定");
                    }));
            }
        }

        /// <summary>
        /// Reloads the strategy list that supplies names in dgvBindInfo. The list is cleared first
        /// because the response appends to it.
        /// </summary>
        private void QueryTradePrivilegeInfo()
        {
            this.privilegeInfo.Clear();
            Message msg = TradingStrategyRequest.TradingStrategyQueryAllRequest();
            long seq = this.sender.Send(ServiceMode.HFP, msg, null, null);
            if (seq != 0)
            {
                this.AddSequence(ServiceMode.HFP, seq, null);
            }
            else
            {
                MessageBox.Show(this, "发送消息失败!", "提示", "确定");
            }
        }

        /// <summary>
        /// Fills privilegeInfo without touching any control, so the success path needs no
        /// BeginInvoke.
        /// </summary>
        private void TradePrivilegeQueryResponsed(object sender, EventArgs ee)
        {
            DataEventArgs<object, long, int> e = ee as DataEventArgs<object, long, int>;
            if (!this.RemoveSequence(ServiceMode.HFP, e.Data2))
            {
                return;
            }

            if (e.Data3 == 0)
            {
                // The blank entry is added even when the payload is null.
                this.privilegeInfo.Insert(0, new ComboBoxData() { DataName = string.Empty, DataValue = string.Empty });
                if (e.Data1 == null)
                {
                    return;
                }
                List<TradingStrategy> infos = e.Data1 as List<TradingStrategy>;
                foreach (TradingStrategy info in infos)
                {
                    privilegeInfo.Add(new ComboBoxData() { DataName = info.Name, DataValue = info.ID.ToString() });
                }
            }
            else
            {
                this.BeginInvoke(new EventHandler(
                    (object st, EventArgs et) =>
                    {
                        MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", "确定");
                    }));
            }
        }

        /// <summary>
        /// Runs both when the user picks a group and when SelectedItem or SelectedIndex is set in
        /// code, for example from ReleaseMemberInfo.
        /// </summary>
        private void clientGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Clear();
            if (this.clientGroup.SelectedItem != null)
            {
                // DataValue is the group id string stored by GroupQueryResponsed.
                this.QueryPrivelege((this.clientGroup.SelectedItem as ComboBoxData).DataValue);
            }
        }

        /// <summary>
        /// Resets the permission boxes, the limit text and all three grids. The member fields and
        /// combos are left as they are.
        /// </summary>
        private void Clear()
        {
            this.buyCancleCheckBox.Checked = this.buyCancleNowCheckBox.Checked = this.buyOpenCheckBox.Checked =
                this.sellCancleCheckBox.Checked = this.sellCancleNowCheckBox.Checked = this.sellOpenCheckBox.Checked = false;
            this.wreceiptBuyCancle.Checked = this.wreceiptBuyCancleNow.Checked = this.wreceiptSellOpen.Checked = false;
            this.goodLimitTextBox.Text = string.Empty;

            this.dgvFundRate.Rows.Clear();
            this.dgvRateInfo.Rows.Clear();
            this.dgvBindInfo.Rows.Clear();
        }

        #endregion

        /// <summary>
        /// Numeric sort for the buy and sell columns. Commas and percent signs are stripped and the
        /// values compared as doubles, so "1,250.5" sorts after "12%" because 1250.5 is greater
        /// than 12.
        /// </summary>
        private void dgvFundRate_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.Column.Index == 2 || e.Column.Index == 4)
            {
                try
                {
                    e.SortResult =
                        Convert.ToDouble(e.CellValue1.ToString().Replace(",", "").Replace("%", "")) -
                        Convert.ToDouble(e.CellValue2.ToString().Replace(",", "").Replace("%", "")) > 0 ? 1 :
                        Convert.ToDouble(e.CellValue1.ToString().Replace(",", "").Replace("%", "")) -
                        Convert.ToDouble(e.CellValue2.ToString().Replace(",", "").Replace("%", "")) < 0 ? -1 : 0;
                    // Handled is set only after a successful conversion. On a conversion error it
                    // stays false, and the grid uses its default comparison.
                    e.Handled = true;
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// The same numeric comparison, applied to the fee grid's buy and sell columns.
        /// </summary>
        private void dgvRateInfo_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.Column.Index == 2 || e.Column.Index == 4)
            {
                try
                {
                    e.SortResult =
                        Convert.ToDouble(e.CellValue1.ToString().Replace(",", "").Replace("%", "")) -
                        Convert.ToDouble(e.CellValue2.ToString().Replace(",", "").Replace("%", "")) > 0 ? 1 :
                        Convert.ToDouble(e.CellValue1.ToString().Replace(",", "").Replace("%", "")) -
                        Convert.ToDouble(e.CellValue2.ToString().Replace(",", "").Replace("%", "")) < 0 ? -1 : 0;
                    e.Handled = true;
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Enter applies the filter and reloads the tree roots. The area requests in the tree
        /// handlers also read this box's current text.
        /// </summary>
        private void selectMemberId_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Stored so that OnActive reuses it after reactivation.
                this.queryCondition = this.selectMemberId.Text.Trim();
                this.SendMemberAreaRequest(this.queryCondition);
            }
        }

        /// <summary>
        /// Runs the same logic as memberTreeView_NodeMouseClick whenever the selection changes,
        /// including through keyboard navigation.
        /// </summary>
        private void memberTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.clientGroup.SelectedIndex = -1;
            this.Clear();
            if (e.Node.Checked && e.Node.Tag != null)
            {
                this.ReleaseMemberInfo(e.Node.Tag as MemberTagInfo.QueryMemberByMemberIdResponse, e.Node);
            }
            else
            {
                if (e.Node.Parent == null)
                {
                    if (e.Node.Nodes.Count == 0)
                    {
                        // Only a range root reaches this cast, because a single-member root is
                        // Checked with a Tag and takes the first branch.
                        KeyValuePair<string, string> pair = (KeyValuePair<string, string>)e.Node.Tag;
                        this.AddSequence(this.sender.Send(
                            MemberInformation.MemberInfoQueryArea.Request.Create(this.selectMemberId.Text.Trim(), pair.Key, pair.Value), null, null), null);
                    }
                }
                else
                {
                    if (e.Node.Level == 1 && !e.Node.Text.Contains("客户号"))
                    {
                        if (e.Node.Tag == null)
                        {
                            this.AddSequence(this.sender.Send(MemberInformation.MemberInfoRequest.QueryMemberById(e.Node.Name), null, null), null);
                        }
                        else
                        {
                            this.ReleaseMemberInfo(e.Node.Tag as MemberTagInfo.QueryMemberByMemberIdResponse, e.Node);
                        }
                    }
                }
            }
        }
    }
}
