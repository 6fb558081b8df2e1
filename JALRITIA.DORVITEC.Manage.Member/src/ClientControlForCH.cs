/*
 * Implements a Windows Forms control for viewing and editing member records, with a member tree,
 * broker pickers, market check boxes and operator and extra-information grids. The constructor
 * fills the fixed lists and sets defaults. OnActive subscribes the response handlers to numbered
 * channels on the shared Datas object and sends the startup queries. Each request's sequence
 * number is recorded with AddSequence, and the handlers shown here act only on replies whose
 * sequence RemoveSequence accepts. They then marshal every UI change to the UI thread through
 * BeginInvoke. Clicking tree nodes loads member ranges, then members, and ReleaseMemberInfo copies
 * a loaded member into every form field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Base;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Base;
using JALRITIA.DORVITEC.Manage.Data.Member;
using static JALRITIA.DORVITEC.Manage.Data.Member.BrokerInformation;
using static JALRITIA.DORVITEC.Manage.Data.Member.MemberInformation;
using static JALRITIA.DORVITEC.Manage.Data.Member.MemberInformation.MemberInfoQueryArea;
using static JALRITIA.DORVITEC.Manage.Data.Member.MemberInformation.MemberLevelRequest;
using QueryMemberByMemberIdResponse = JALRITIA.DORVITEC.Manage.Data.Member.MemberTagInfo.QueryMemberByMemberIdResponse;
using JALRITIA.DORVITEC.Manage.Runtime;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;

namespace JALRITIA.DORVITEC.Manage.Member
{
    public partial class ClientControlForCH : DORVITECControl
    {
        #region Variants
        /// <summary>
        /// Raised in OnActive, when the three startup replies counted by initCount are still
        /// outstanding.
        /// </summary>
        public bool Initing { get; private set; }

        /// <summary>
        /// Serializes the initCount decrements made by the level, group and tree handlers, which
        /// run off the UI thread and reach the UI only through BeginInvoke.
        /// </summary>
        private object initLocker = new object();
        #endregion

        /// <summary>
        /// Fills the static choice lists and defaults once, so that OnActive only has to load
        /// server-side data.
        /// </summary>
        public ClientControlForCH()
        {
            this.InitializeComponent();
            this.regionId.Nodes.AddRange(DataInit.RegionNodes);
            #region Bank
            // A blank BankInfo at index 0 stands for no bank; ReleaseMemberInfo falls back to this
            // index when the member's bank is not found.
            this.bank.Items.Add(new BankInfo());
            this.bank.Items.AddRange(DataInit.Banks);
            this.bank.SelectedIndex = 0;
            #endregion

            #region LegalCertType

            DataUtil.BindCertificateTypes(this.legalCertType);
            // The empty entry at index 0 means no certificate type; ReleaseMemberInfo starts its
            // search at index 1 and falls back to 0.
            this.legalCertType.Items.Insert(0, new ComboBoxData() { DataName = string.Empty, DataValue = string.Empty });
            this.legalCertType.SelectedIndex = 0;
            #endregion

            #region ClientID
            DataUtil.BindMarkets(this.clientIds);
            // The first market is checked by default, so a new member gets at least one client ID
            // from GetClientIds.
            if (this.clientIds.Items.Count > 0)
            {
                this.clientIds.SetItemChecked(0, true);
            }
            #endregion

            // Ticks once per second into Timer_Tick; nothing here starts it.
            timer = new Timer() { Interval = 1000 };
            timer.Tick += this.Timer_Tick;

            // Adding is allowed while the form is blank; ReleaseMemberInfo turns this off once an
            // existing member is shown.
            this.addButton.Enabled = true;
            // A trailing empty row gives the user a place to type a new operator;
            // ReleaseMemberInfo re-adds it after reloading the grid.
            this.operators.Rows.Add();

            this.createTime.Value = RuntimeValues.ServerTime;
            dictBrokerNode = new Dictionary<string, List<FBrokerInfo>>();
            // A null condition makes SendMemberAreaRequest query the member tree without a member
            // filter.
            this.queryCondition = null;
            this.tpcMemberInfoCH.Paged += new EventHandler<DataEventArgs<int, int, TurnPageType>>(this.tpcMemberInfoCH_Paged);
        }

        #region Events
        /// <summary>
        /// Runs each time the control is shown: it resets the startup counter, hooks the reply
        /// handlers, then sends the queries whose replies fill the level, group, tree, broker and
        /// market lists.
        /// </summary>
        protected override void OnActive(object sender, object messageSender, object datas)
        {
            base.OnActive(sender, messageSender, datas);

            // Three matches the handlers that decrement initCount: level, group and member tree.
            this.initCount = 3;
            this.Initing = true;

            this.sender = messageSender as Sender;
            this.datas = datas as Datas;

            // Every subscription here has a matching removal in OnInactive, so reactivating the
            // control does not attach a handler twice.
            this.datas["159"] += this.OperatorInfoAddResponse;
            this.datas["169"] += this.OperatorInfoResponse;
            this.datas["257"] += this.QueryMemberTreeResponse;
            this.datas["262"] += this.OnMemberGroupResponse;
            this.datas["258"] += this.QueryMemberLevelResponse;
            this.datas["253"] += this.QueryMemberArea;
            this.datas["252"] += this.QueryMemberInfoByIdResponse;
            this.datas["283"] += this.QueryBrokerResponse;
            this.datas["283"] += this.QueryMarketInfoResponsed;
            this.datas["332"] += this.QueryMemberCHResponse;
            this.datas["331"] += this.AddMemberCHResponse;

            // Send returns the sequence number of the request, and AddSequence records it; the
            // matching handler later passes e.Data2 to RemoveSequence to accept only its own
            // reply.
            this.AddSequence(this.sender.Send(MemberLevelRequest.Request.Create()));
            this.AddSequence(this.sender.Send(MemberGroupRequest.QueryGroup()));
           
            // On first activation queryCondition is null, so the whole member tree is requested.
            this.SendMemberAreaRequest(this.queryCondition);
            
            // All filters are null, so the broker query is unrestricted.
            this.QueryBroker(null, null, null, null, null, null);
            this.QueryMarketInfo();
         
        }

        /// <summary>
        /// Detaches the same handlers OnActive attached, then remembers the current level and group
        /// so that the next level or group reply can reselect them.
        /// </summary>
        protected override void OnInactive(object sender)
        {
            base.OnInactive(sender);
            this.datas["159"] -= this.OperatorInfoAddResponse;
            this.datas["169"] -= this.OperatorInfoResponse;
            this.datas["257"] -= this.QueryMemberTreeResponse;
            this.datas["262"] -= this.OnMemberGroupResponse;
            this.datas["258"] -= this.QueryMemberLevelResponse;
            this.datas["253"] -= this.QueryMemberArea;
            this.datas["252"] -= this.QueryMemberInfoByIdResponse;
            this.datas["283"] -= this.QueryBrokerResponse;
            this.datas["283"] -= this.QueryMarketInfoResponsed;
            this.datas["332"] -= this.QueryMemberCHResponse;
            this.datas["331"] -= this.AddMemberCHResponse;


            // Index 0 is the blank placeholder inserted by the reply handlers, so selecting it, or
            // selecting nothing, is stored as null, meaning no level to restore.
            this.m_CurrLevel = this.clientLevel.SelectedIndex <= 0 ? null : this.clientLevel.SelectedItem as MemberLevelRequest.Response;
            this.m_CurGroup = this.clientGroup.SelectedIndex <= 0 ? null : this.clientGroup.SelectedItem as QueryMemberGroupResponse.GroupInfo;
        }


        #endregion
        #region 发送查询会员列表请求
        /// <summary>
        /// Both null and an empty string become null before sending, so callers can pass raw text
        /// box content.
        /// </summary>
        private void SendMemberAreaRequest(string memberId)
        {
            AddSequence(
                            sender.Send(MemberInfoRequest.QueryMemberTree(100, string.IsNullOrEmpty(memberId) ? null : memberId))
                           );
        }
        #endregion

        #region 释放选中的市场
        /// <summary>
        /// Checks each market whose DataValue appears in marketIds and unchecks every other market;
        /// a null or empty array unchecks them all. For example, with items A01 and B02 and
        /// marketIds {"A01"}, A01 is checked and B02 is unchecked.
        /// </summary>
        private void ReleaseMarkets(params string[] marketIds)
        {
            int index = 0;
            for (int i = 0; i < clientIds.Items.Count; i++)
            {
                // Reset for each item so that a null marketIds leaves -1, which unchecks the item.
                index = -1;
                if (marketIds != null && marketIds.Length > 0)
                {
                    index = Array.IndexOf(marketIds, ((ComboBoxData)clientIds.Items[i]).DataValue);
                }
                clientIds.SetItemChecked(i, index == -1 ? false : true);
            }
        }
        #endregion
        #region 获取选中的市场
        /// <summary>
        /// Builds one client ID per checked market by prefixing memberId with the market's
        /// DataValue; for example, market "001" and member "12345" give "00112345". Returns null
        /// rather than an empty array when nothing is checked.
        /// </summary>
        private string[] GetClientIds(string memberId)
        {
            List<string> ids = new List<string>();
            foreach (ComboBoxData marketId in clientIds.CheckedItems)
            {
                ids.Add(marketId.DataValue + memberId);
            }
            if (ids.Count == 0)
            {
                return null;
            }
            else
            {
                return ids.ToArray();
            }
        }
        #endregion
        #region 等级响应
        /// <summary>
        /// Handles the member-level reply: Data1 is the list, Data2 the request sequence and Data3
        /// the result code, where 0 means success.
        /// </summary>
        private void QueryMemberLevelResponse(object sender, EventArgs ea)
        {
            var e = ea as DataEventArgs<object, long, int>;
            if (this.RemoveSequence(e.Data2))
            {
                lock (this.initLocker)
                {
                    // Counts this reply toward the three startup replies; the one that brings the
                    // count to zero posts a delegate to the UI thread.
                    if (--this.initCount == 0)
                    {
                        this.BeginInvoke(new Action<object>(o =>
                        {
                        }), this);
                    }
                }
                if (e.Data3 == 0)
                {
                    clientLevel.BeginInvoke(new Action<List<MemberLevelRequest.Response>>(o =>
                    {
                        clientLevel.Items.Clear();
                        // A default Response goes into the received list at position 0 and serves
                        // as the blank choice that OnInactive maps to null.
                        o.Insert(0, new MemberLevelRequest.Response());
                        clientLevel.Items.AddRange(o.ToArray());
                        // When a level was remembered by OnInactive, it is reselected by Id; the
                        // empty-name check skips the blank placeholder.
                        if (m_CurrLevel != null)//udpate
                        {
                            foreach (object obj in clientLevel.Items)
                            {
                                if (obj == null)
                                {
                                    continue;
                                }
                                MemberLevelRequest.Response response = obj as MemberLevelRequest.Response;
                                if (!string.IsNullOrEmpty(response.Name) && m_CurrLevel.Id == response.Id)
                                {
                                    this.clientLevel.SelectedItem = obj;
                                    break;
                                }
                            }
                        }
                        else//Add New
                        {
                            // With no remembered level, the blank entry is selected first, then
                            // replaced by the level whose name equals "普通" if the list contains
                            // one.
                            this.clientLevel.SelectedIndex = 0;
                            foreach (MemberLevelRequest.Response response in o)
                            {
                                if (!string.IsNullOrEmpty(response.Name) && response.Name.Equals("普通"))
                                {
                                    this.clientLevel.SelectedItem = response;
                                    break;
                                }
                            }
                        }
                    }), e.Data1);
                }
                else
                {
                    // A non-zero result code is turned into display text by
                    // Resources.GetResultCode and shown on the UI thread.
                    this.BeginInvoke(new Action<object>(o =>
                    {
                        MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, "确定");
                    }), this);
                }
            }
        }
        #endregion
        #region 组响应
        /// <summary>
        /// Handles the member-group reply in the same way as the level reply, using m_CurGroup as
        /// the remembered selection.
        /// </summary>
        private void OnMemberGroupResponse(object sender, EventArgs ea)
        {
            var e = ea as DataEventArgs<object, long, int>;
            if (this.RemoveSequence(e.Data2))
            {
                lock (this.initLocker)
                {
                    if (--this.initCount == 0)
                    {
                        this.BeginInvoke(new Action<object>(o =>
                        {
                        }), this);
                    }
                }
                if (e.Data3 == 0)
                {
                    // A successful reply without a payload leaves the group list unchanged.
                    if (e.Data1 == null)
                    {
                        return;
                    }
                    clientGroup.BeginInvoke(new Action<List<QueryMemberGroupResponse.GroupInfo>>(o =>
                    {
                        clientGroup.Items.Clear();
                        // Group id 0 with empty texts is the blank choice at index 0; its empty
                        // Name keeps it from matching during reselection.
                        o.Insert(0, new QueryMemberGroupResponse.GroupInfo(0, "", ""));
                        clientGroup.Items.AddRange(o.ToArray());

                        if (m_CurGroup != null)
                        {
                            foreach (object obj in clientGroup.Items)
                            {
                                if (obj == null)
                                {
                                    continue;
                                }
                                QueryMemberGroupResponse.GroupInfo response = obj as QueryMemberGroupResponse.GroupInfo;
                                if (!string.IsNullOrEmpty(response.Name) && m_CurGroup.Id == response.Id)
                                {
                                    this.clientGroup.SelectedItem = obj;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // With no remembered group, the blank entry at index 0 is selected.
                            this.clientGroup.SelectedIndex = this.clientGroup.Items.Count > 0 ? 0 : -1;
                        }

                    }), e.Data1);
                }
                else
                {
                    this.BeginInvoke(new Action<object>(o =>
                    {
                        MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, "确定");
                    }), this);
                }
            }
        }
        #endregion
        #region 查询会员列表
        /// <summary>
        /// Handles the member-tree reply: each key/value pair becomes a top-level node, shown as
        /// "key - value" and tagged with the pair. The pair is the lower and upper bound of a
        /// member-ID range.
        /// </summary>
        private void QueryMemberTreeResponse(object sender, EventArgs ea)
        {
            var e = ea as DataEventArgs<object, long, int>;
            if (this.RemoveSequence(e.Data2))
            {
                lock (this.initLocker)
                {
                    if (--this.initCount == 0)
                    {
                        this.BeginInvoke(new Action<object>(o =>
                        {
                        }), this);
                    }
                }
                // On failure the error is shown and the tree is left unchanged.
                if (e.Data3 != 0)
                {
                    this.BeginInvoke(new Action<object>(o =>
                    {
                        MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, "确定");
                    }), this);

                    return;
                }
                this.BeginInvoke(new Action<Dictionary<string, string>>(o =>
                {
                    // Replaces the whole tree, which drops any members already loaded under the
                    // range nodes.
                    memberTreeView.Nodes.Clear();
                    foreach (KeyValuePair<string, string> keyValue in o)
                    {
                        memberTreeView.Nodes.Add(new TreeNode(keyValue.Key + " - " + keyValue.Value) { Tag = keyValue });
                    }
                }), e.Data1);
            }
        }
        #endregion
        #region nodeMouseClick
        /// <summary>
        /// Routes a tree click: a range node loads its members, a member node loads or shows that
        /// member, and a checked node whose Tag is set is shown directly.
        /// </summary>
        private void memberTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Checked)
            {
                // The Tag is expected to hold a loaded member response here; for any other Tag
                // type the as-cast yields null.
                if (e.Node.Tag != null)
                {
                    ReleaseMemberInfo(e.Node.Tag as QueryMemberByMemberIdResponse, e.Node);
                    return;
                }
            }
            if (e.Node.Parent == null)
            {
                // A range node is queried only while it has no children, so a second click does
                // not resend the request; the member filter text and both range bounds are sent.
                if (e.Node.Nodes.Count == 0)
                {
                    KeyValuePair<string, string> codeAreaCode = (KeyValuePair<string, string>)e.Node.Tag;
                    AddSequence(
                        this.sender.Send(MemberInfoQueryArea.Request.Create(selectMemberId.Text.Trim(), codeAreaCode.Key, codeAreaCode.Value))
                        );
                }
            }
            else if (e.Node.Level == 1 && !e.Node.Text.Contains("客户号"))
            {
                // Member nodes are at level 1; client-ID nodes carry the "客户号" text prefix set in
                // QueryMemberArea and are excluded. A member node whose Tag is still empty is
                // requested by its Name, which is the member ID.
                if (e.Node.Tag == null)//加载会员信息
                {
                    AddSequence(this.sender.Send(MemberInfoRequest.QueryMemberById(e.Node.Name)));
                }
                else
                {
                    ReleaseMemberInfo(e.Node.Tag as QueryMemberByMemberIdResponse, e.Node);
                }
            }
        }
        #endregion
        #region 区域中的会员信息反馈
        /// <summary>
        /// Handles the members of one range: it builds a node per member, named by member ID and
        /// shown as "ID[full name]", with one child per client ID. These nodes replace the children
        /// of the range node whose bounds contain the first member's ID.
        /// </summary>
        private void QueryMemberArea(object sender, EventArgs ea)
        {
            var e = ea as DataEventArgs<object, long, int>;
            if (this.RemoveSequence(e.Data2))
            {
                this.BeginInvoke(new Action<object>(o =>
                {
                }), this);
                if (e.Data3 == 0)
                {
                    List<MemberInfoQueryArea.Response> responses = e.Data1 as List<MemberInfoQueryArea.Response>;
                    // An empty list changes nothing in the tree.
                    if (responses.Count > 0)
                    {
                        // The nodes are built on the calling thread and only attached to the tree
                        // on the UI thread.
                        TreeNode[] nodes = new TreeNode[responses.Count];
                        int index = 0;
                        foreach (MemberInfoQueryArea.Response response in responses)
                        {
                            nodes[index] = new TreeNode(response.MemberId + "[" + response.FullName + "]") { Name = response.MemberId };
                            if (response.ClientIds != null)
                            {
                                TreeNodeCollection treeNodeCollection = nodes[index].Nodes;
                                for (int i = 0; i < response.ClientIds.Length; i++)
                                {
                                    treeNodeCollection.Add(new TreeNode("客户号:" + response.ClientIds[i]) { Name = response.ClientIds[i] });
                                }
                            }
                            index++;
                        }
                        memberTreeView.BeginInvoke(new Action<TreeNode[]>(o =>
                        {
                            KeyValuePair<string, string> keyValue;
                            foreach (TreeNode node in memberTreeView.Nodes)
                            {
                                keyValue = (KeyValuePair<string, string>)node.Tag;
                                // The range is matched by the first member's ID alone, using
                                // string comparison against both bounds. For example, with range
                                // "100000" to "199999", a first ID of "123456" falls inside
                                // because it compares after the key and before the value.
                                if (o[0].Name.CompareTo(keyValue.Key) >= 0 && o[0].Name.CompareTo(keyValue.Value) <= 0)
                                {
                                    node.Nodes.Clear();
                                    node.Nodes.AddRange(o);
                                    break;
                                }
                            }

                        }), new object[] { nodes });
                    }
                    return;
                }
                this.BeginInvoke(new Action<object>(o =>
                {
                    MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, "确定");
                }), this);
            }
        }
        #endregion
        #region 遍历市场FB
        /// <summary>
        /// Finds the first node whose Name equals name, checking each node before its subtree. With
        /// children set to false only the given level is searched; it returns null when nothing
        /// matches.
        /// </summary>
        private ComboTreeNode FindNode(ComboTreeNodeCollection nodes, string name, bool children)
        {
            ComboTreeNode node = null;
            foreach (ComboTreeNode item in nodes)
            {
                if (item.Name.Equals(name))
                {
                    node = item;
                    break;
                }
                else
                {
                    if (children)
                    {
                        node = FindNode(item.Nodes, name, children);
                        if (node != null)
                        {
                            break;
                        }
                    }
                }
            }
            return node;
        }

        /// <summary>
        /// Searches only the descendants of node, not node itself, depth-first for a Name equal to
        /// the trimmed name. It returns null when nothing matches or the node has no children.
        /// </summary>
        private TreeNode IsEqualsChildNode(TreeNode node, string name)
        {
            TreeNode tmpNode = null;
            if (node.Nodes == null || node.Nodes.Count == 0)
            {
                tmpNode = null;
            }
            else
            {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    if (node.Nodes[i] != null)
                    {
                        if (node.Nodes[i].Name.Equals(name.Trim()))
                        {
                            tmpNode = node.Nodes[i];
                            break;
                        }
                        else
                        {
                            if (node.Nodes[i].Nodes != null && node.Nodes[i].Nodes.Count != 0)
                            {
                                tmpNode = IsEqualsChildNode(node.Nodes[i], name);
                                if (tmpNode != null)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return tmpNode;
        }
        #endregion
        #region 释放基本信息
        /// <summary>
        /// Copies one member response into every form field, selects the matching entries in the
        /// lists, rebuilds the operator and extras grids, and disables adding. memberNode supplies
        /// the client-ID children used to set the market check boxes.
        /// </summary>
        private void ReleaseMemberInfo(QueryMemberByMemberIdResponse o, TreeNode memberNode)
        {

            // The full trimmed ID is kept in memberId.Tag, while its first character goes to
            // Clable and the rest to the text box. For example, "C12345" shows as "C" and "12345".
            // The clearing member ID also loses its first character.
            memberId.Tag = o.MemberId.Trim(); Clable.Text = o.MemberId[0].ToString();
            Clable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            memberId.Text = o.MemberId.Remove(0, 1);
            clearingId.Text = string.IsNullOrEmpty(o.ClearingMemberId) ? null : o.ClearingMemberId.Remove(0, 1);
            companyCode.Text = o.CompanyCode;
            fullName.Text = o.FullName;
            shortName.Text = o.ShortName;
            officeAddress.Text = o.OfficeAddress;
            mailAddress.Text = o.MailAddress;
            postCode.Text = o.PostCode;

            //set Bank Info
            BankInfo bankInfo = DataInit.GetBankInfo(o.BankId);
            // An unknown bank ID falls back to the blank entry at index 0.
            if (bankInfo == null)
            {
                bank.SelectedIndex = 0;
            }
            else
            {
                bank.SelectedItem = bankInfo;
            }

            // The loaded bank index, account number and account name are also stored in each
            // control's Tag, next to the displayed values.
            bank.Tag = bank.SelectedIndex;
            bankAccount.Tag = bankAccount.Text = o.BankAccont;
            accountName.Tag = accountName.Text = o.AccountName;

            legalName.Text = o.LegalPersonName;
            legalEName.Text = o.LegalPersonEName;

            // The search starts at 1 to skip the blank entry; when no type matches, the blank
            // entry stays selected.
            legalCertType.SelectedIndex = 0;
            for (int i = 1; i < legalCertType.Items.Count; i++)
            {
                if ((legalCertType.Items[i] as ComboBoxData).DataValue.Equals(o.LegalCertificate))
                {
                    legalCertType.SelectedIndex = i;
                    break;
                }
            }

            legalCertNo.Text = o.LegalPersonCertificateNo;
            legalMobile.Text = o.LegalPersonMoible;
            legalPhone.Text = o.LegalPersonTelephone;
            legalEmail.Text = o.LegalPersonMail;
            legalQQ.Text = o.LegalPersonQQ;
            legalFaxno.Text = o.LegalPersonFax;
            contactor.Text = o.Contactor;
            contactorBirthday.Value = o.ContactorBirthday;
            contactorPhone.Text = o.ContactorTelephone;
            contactorMobile.Text = o.ContactorMobile;
            contactorFaxno.Text = o.ContactorFaxNo;
            contactorEmail.Text = o.ContactorEmail;
            contactorAddress.Text = o.ContactorAddress;
            contactorPostCode.Text = o.ContactorPostCode;

            this.taxNo.Text = o.TaxNo;
            this.lienceTime.Value = o.LienceTime;
            // An empty capital string becomes 0; any other value is parsed as a double.
            this.registCapital.Value = string.IsNullOrEmpty(o.RegisteredCapital) ? 0 : double.Parse(o.RegisteredCapital);
            this.businessScope.Text = o.BusinessScope;
            this.txtBusinessLicense.Text = o.BusinessLicence;

            MemberLevelRequest.Response obj = null;
            // The level is matched by Id against the list loaded by QueryMemberLevelResponse; with
            // no match the blank entry at index 0 is selected.
            foreach (MemberLevelRequest.Response item in this.clientLevel.Items)
            {
                if (o.MemberLevelId == item.Id)
                {
                    obj = item;
                    break;
                }
            }
            if (obj == null)
            {
                this.clientLevel.SelectedIndex = 0;
            }
            else
            {
                this.clientLevel.SelectedItem = obj;
            }

            // RegionId is nullable, and the whole region tree is searched for a node named by its
            // value as text.
            if (o.RegionId != null)
            {
                ComboTreeNode node = this.FindNode(regionId.Nodes, o.RegionId.Value.ToString(), true);
                if (node != null)
                {
                    regionId.SelectedNode = node;
                }
            }

            servant.Text = o.Servant;
            createTime.Value = o.CreateTime;
            validity.Value = o.Validity;

            // The broker selection is cleared first, so a member without a broker, or with one not
            // in the list, shows nothing.
            marketFborker.SelectedIndex = -1;
            marketFborker.Text = string.Empty;

            if (!String.IsNullOrEmpty(o.MarketFBrokerId))
            {
                // Both branches increment index for every item that does not match, so index
                // always equals the item's position in the list.
                int index = 0;
                foreach (FBrokerInfo item in marketFborker.Items)
                {
                    if (string.IsNullOrEmpty(item.ID))
                    {
                        index++;
                    }
                    else
                    {
                        if (item.ID.Equals(o.MarketFBrokerId))
                        {
                            this.marketFborker.SelectedIndex = index;
                            break;
                        }
                        else
                        {
                            index++;
                        }
                    }
                }
            }

            // The selection is cleared first; then each top-level node is checked by Name,
            // followed by its descendants through IsEqualsChildNode.
            this.otherFbroker.SelectedNode = null;
            if (!string.IsNullOrEmpty(o.OtherFBrokerId))
            {
                TreeNode tmpNode;
                for (int i = 0; i < otherFbroker.Nodes.Length; i++)
                {
                    if (otherFbroker.Nodes[i].Name.Equals(o.OtherFBrokerId))
                    {
                        otherFbroker.SelectedNode = otherFbroker.Nodes[i];
                        break;
                    }
                    else
                    {
                        tmpNode = IsEqualsChildNode(otherFbroker.Nodes[i], o.OtherFBrokerId);
                        if (tmpNode != null)
                        {
                            otherFbroker.SelectedNode = tmpNode;
                            break;
                        }
                    }
                }
            }

            remark.Text = o.Remark;


            this.txtOfficeName.Text = o.OfficeName;


            //市场
            if (memberNode != null)
            {
                // The first three characters of each client-ID child name are taken as a market
                // ID; for example, client ID "00112345" gives market "001". When memberNode is
                // null, the market checks are left as they were.
                List<string> marketIds = new List<string>();
                foreach (TreeNode node in memberNode.Nodes)
                {
                    marketIds.Add(node.Name.Substring(0, 3));
                }
                ReleaseMarkets(marketIds.ToArray());
            }

            // Both radio buttons are set explicitly, so exactly one reflects the Valid flag.
            valid.Checked = o.Valid;
            invalid.Checked = !o.Valid;

            QueryMemberGroupResponse.GroupInfo groupInfo = null;
            // A member without a group, or with a group id not in the list, gets the blank entry
            // at index 0.
            if (o.GroupId != null)
            {
                foreach (object obj2 in this.clientGroup.Items)
                {
                    QueryMemberGroupResponse.GroupInfo response = obj2 as QueryMemberGroupResponse.GroupInfo;
                    if (o.GroupId.Value == response.Id)
                    {
                        groupInfo = response;
                        break;
                    }
                }
            }
            if (groupInfo == null)
            {
                this.clientGroup.SelectedIndex = this.clientGroup.Items.Count > 0 ? 0 : -1;
            }
            else
            {
                this.clientGroup.SelectedItem = groupInfo;
            }

            // Rebuilds the operator grid: login name and read-only alias, with the operator's id,
            // login and alias kept in the first cell's Tag. The trailing empty row is re-added
            // after the loaded rows.
            this.operators.Rows.Clear();
            DataGridViewRow[] rows = new DataGridViewRow[o.Operators.Count];
            int index2 = 0;
            foreach (QueryMemberByMemberIdResponse.OperatorList operatorList in o.Operators)
            {
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(this.operators);

                row.Cells[0].Value = operatorList.LoginName;
                row.Cells[1].Value = operatorList.LoginAlias;
                row.Cells[1].ReadOnly = true;
                row.Cells[0].Tag = new UnBindTraderQueryResponse.UnBindTraderInfo(operatorList.Id.Value, operatorList.LoginName, operatorList.LoginAlias);

                rows[index2++] = row;
            }

            this.operators.Rows.AddRange(rows);
            this.operators.Rows.Add();

            // Rebuilds the extras grid from title, content and operate time; a missing time shows
            // as an empty cell. Each row's Tag keeps the source entry.
            this.extras.Rows.Clear();
            System.Windows.Forms.DataGridViewRow[] extraRows = new System.Windows.Forms.DataGridViewRow[o.Extras.Count];
            int extraIndex = 0;
            foreach (QueryMemberByMemberIdResponse.ExtraList extraInfo in o.Extras)
            {
                System.Windows.Forms.DataGridViewRow row = new System.Windows.Forms.DataGridViewRow();
                row.CreateCells(extras, new object[] { extraInfo.Title, extraInfo.Content, extraInfo.OperateTime.HasValue ? extraInfo.OperateTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : "" });
                row.Tag = extraInfo;
                extraRows[extraIndex++] = row;
            }
            this.extras.Rows.AddRange(extraRows);

            // MemberType "1" checks rdbP and any other non-empty value checks rdbC; an empty type
            // leaves both radio buttons as they were.
            if (!string.IsNullOrEmpty(o.MemberType))
            {
                this.rdbP.Checked = o.MemberType.Equals("1");
                this.rdbC.Checked = !this.rdbP.Checked;
            }

            // An existing member is now on the form, so the add action is disabled until the form
            // is reset.
            this.addButton.Enabled = false;
        }
        #endregion

    }
}
