/*
 * Maintains contractor bindings to goods and operators: it queries them page by page, lists them,
 * and adds, edits or deletes them by sending request messages through the Sender. Replies come
 * back through handlers that OnActive registers on the Datas object. OnActive also requests the
 * goods catalog and the operator list. OnInactive saves the selected goods node and the checked
 * operators, then removes the handlers. Each send with a nonzero sequence is recorded with
 * AddSequence, and each handler acts only when RemoveSequence accepts the reply's sequence; it
 * then does its UI work through BeginInvoke. A successful add, edit or delete re-runs the query,
 * and selecting a grid row copies that record into the input fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Data.Base;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using JALRITIA.DORVITEC.Manage.Data;
using static JALRITIA.DORVITEC.Manage.Data.Member.GoodsMember;
using Message = JALRITIA.Net.Message;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;

namespace JALRITIA.DORVITEC.Manage.Member
{
    public partial class GoodsMemberControl : DORVITECControl
    {
        /// <summary>
        /// Reply hub set in OnActive; its string-keyed indexer gives the hooks that the reply
        /// handlers are added to and removed from.
        /// </summary>
        private Datas datas;
        /// <summary>
        /// Outgoing channel set in OnActive; every caller treats a returned sequence of 0 as a
        /// failed send.
        /// </summary>
        private Sender sender;

        #region 获取界面数据结构

        /// <summary>
        /// 界面查询条件结构体
        /// </summary>
        private class QueryCondition
        {
            /// <summary>
            /// queryButton_Click fills ContractorName and GoodsId; all five fields are passed to
            /// GoodsMemberRequest.Query in this order, both for a fresh query and for later pages.
            /// </summary>
            public String ContractorID;
            public String ContractorName;
            public String BackAccount;
            public String BackRate;
            public String GoodsId;
        }

        /// <summary>
        /// Stays null until the first query; paging reuses it, so later pages follow the conditions
        /// of the last query rather than whatever the fields show now.
        /// </summary>
        private QueryCondition curQueryInfo = null; //保存当前查询的界面条件

        #endregion

        /// <summary>
        /// Record of the grid row last loaded into the fields; reset to null when the selection is
        /// empty, not a record, or made while the grid lacks focus.
        /// </summary>
        private GoodsMemberInfo selectInfo = null;
        /// <summary>
        /// Snapshot taken in OnInactive so the goods selection can be restored after the tree is
        /// rebuilt on the next activation.
        /// </summary>
        private ComboTreeNode selectNode = null;
        /// <summary>
        /// Operator IDs, as strings, that were checked when the control was last hidden;
        /// QueryOperatorResponsed re-checks the matching items.
        /// </summary>
        private List<String> selectOps = new List<string>();

        /// <summary>
        /// Goods by ID from the last nonempty goods reply; add and edit look up the selected goods'
        /// name here, so it must be filled before either is used.
        /// </summary>
        private Dictionary<String, Goods> goodsDict = null;

        public GoodsMemberControl()
        {
            InitializeComponent();
            // Paged is hooked once here rather than in OnActive, so paging stays wired across
            // activations.
            turnPageControl.Paged += turnPageControl_Paged;
        }


        /// <summary>
        /// 控件绑定完成通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="messageSender"></param>
        /// <param name="datas"></param>
        protected override void OnActive(object sender, object messageSender, object datas)
        {
            // Both casts use as, so an argument of another type leaves the field null.
            this.datas = datas as Datas;
            this.sender = messageSender as Sender;
            //注册回调函数
            this.datas["363"] += QueryAllGoodsResponse;
            // Every key registered here is removed again in OnInactive; a key added in only one
            // place would leave a handler attached while hidden or leave a reply unhandled.
            this.datas["170"] += QueryOperatorResponsed;
            this.datas["725"] += QueryResponsed;
            this.datas["726"] += AddResponsed;
            this.datas["727"] += EditResponsed;
            this.datas["729"] += DeleteResponsed;

            //基类执行
            base.OnActive(sender, messageSender, datas);

            //查询商品
            QueryAllGoods();
            //查询绑定操作员
            QueryOperator();
        }

        /// <summary>
        /// 窗体隐藏通知
        /// </summary>
        /// <param name="sender"></param>
        protected override void OnInactive(object sender)
        {
            // The snapshot runs later on the UI thread through BeginInvoke, while the handler
            // removals below run at once. Only items that are checked and have a non-null Value go
            // into selectOps, stored as strings so they compare with the string values set in
            // QueryOperatorResponsed.
            BeginInvoke(new Action<object>(
                         (object o) =>
                         {
                             selectNode = this.cboxGoodIds.SelectedNode;
                             selectOps.Clear();
                             for (int i = 0; i < this.cboxOperatorIds.CheckBoxItems.Count; i++)
                             {
                                 if (this.cboxOperatorIds.CheckBoxItems[i].Checked && this.cboxOperatorIds.CheckBoxItems[i].Value != null)
                                 {
                                     selectOps.Add(this.cboxOperatorIds.CheckBoxItems[i].Value.ToString());
                                 }
                             }
                         }
                         ), this);

            // Mirrors the six subscriptions in OnActive, so replies that arrive while the control
            // is hidden are not handled here.
            this.datas["363"] -= QueryAllGoodsResponse;
            this.datas["170"] -= QueryOperatorResponsed;
            this.datas["725"] -= QueryResponsed;
            this.datas["726"] -= AddResponsed;
            this.datas["727"] -= EditResponsed;
            this.datas["729"] -= DeleteResponsed;

            base.OnInactive(sender);
        }

        private void QueryOperator()
        {
            // Requests all operators; the reply is handled by QueryOperatorResponsed, which fills
            // the operator check list.
            Message querys = OperatorInfoRequest.OperatorQueryAll(null, "8");        //消息制作
            // A nonzero sequence is recorded with AddSequence so that RemoveSequence in the reply
            // handler can match it; a zero sequence shows a send-failure message instead.
            long seq = sender.Send(Data.ServiceMode.UserStore, querys);       //消息发送
            if (seq != 0)
            {
                AddSequence(seq, null);
            }
            else
            {
                MessageBox.Show(this, "发送查询操作员消息失败!", "提示", "确定");
            }
        }

        private void QueryOperatorResponsed(object sender, EventArgs ea)
        {
            // Data1 carries the payload, Data2 the sequence and Data3 the result code, where 0
            // means success; the other handlers read the reply in the same way.
            DataEventArgs<Object, long, int> args = ea as DataEventArgs<object, long, int>;
            if (RemoveSequence(args.Data2))     //判断是否是本窗体发送出去的命令
            {
                if (args.Data3 == 0)    //判断操作是否成功
                {
                    // The list is rebuilt on the UI thread, with Data1 passed in as the lambda's
                    // operator list through the object array.
                    cboxOperatorIds.BeginInvoke(new Action<List<QueryOperatorInfoAllResponse.OperatorInfo>>(
                        (List<QueryOperatorInfoAllResponse.OperatorInfo> ops) =>
                        {
                            List<QueryOperatorInfoAllResponse.OperatorInfo> sultList = ops;
                            // Each operator becomes a ComboBoxData whose DataValue is its ID as a
                            // string; these strings are what selectOps and the grid-selection code
                            // compare against.
                            List<ComboBoxData> dataList = new List<ComboBoxData>();
                            for (int i = 0; i < sultList.Count; i++)
                            {
                                dataList.Add(new ComboBoxData()
                                {
                                    DataName = sultList[i].QueryName,
                                    DataValue = sultList[i].QueryId.ToString()
                                });
                            }
                            // The previous items and text are dropped before the new list is
                            // added, so a repeated reply does not duplicate entries.
                            cboxOperatorIds.Items.Clear();
                            cboxOperatorIds.Text = string.Empty;
                            cboxOperatorIds.Items.AddRange(dataList.ToArray());

                            // 设置要显示在下拉框中的属性名
                            this.cboxOperatorIds.DisplayMember = "DataName";
                            // 设置存储在下拉框中的值的属性名
                            this.cboxOperatorIds.ValueMember = "DataValue";

                            // Restores the operators that were checked when the control was last
                            // hidden. For example, if selectOps holds "5", the item whose Value
                            // string is "5" is checked again; items with a null or empty Value are
                            // skipped.
                            if (selectOps.Count > 0)
                            {
                                for (int i = 0; i < this.cboxOperatorIds.CheckBoxItems.Count; i++)
                                {
                                    object value = this.cboxOperatorIds.CheckBoxItems[i].Value;
                                    if (value != null && !string.IsNullOrEmpty(value.ToString()) && selectOps.Contains(value.ToString()))
                                    {
                                        this.cboxOperatorIds.CheckBoxItems[i].Checked = true;
                                    }
                                }
                            }
                        }), new object[] { args.Data1 });
                }
                else
                {
                    this.BeginInvoke(new Action<object>(
                        (object o) =>
                        {
                            // Resources.GetResultCode turns the nonzero result code into the text
                            // shown to the user.
                            MessageBox.Show(this, "错误:" + Resources.GetResultCode(args.Data3), "错误", MessageBoxIcon.Error, "确定");
                        }
                        ), this);
                }
            }
        }


        #region 查询商品信息

        /// <summary>
        /// Sends nothing while sender is still null. Otherwise it requests the whole goods catalog,
        /// and QueryAllGoodsResponse builds the tree from the reply.
        /// </summary>
        private void QueryAllGoods()
        {
            if (sender != null)
            {
                long seq = sender.Send(ServiceMode.QueryGoods, GoodsRequest.GoodsQueryAllRequest());
                if (seq != 0)
                {
                    AddSequence(seq, string.Empty);
                }
                else
                {
                    MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
                }
            }
        }

        /// <summary>
        /// 查询所有商品消息应答
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void QueryAllGoodsResponse(object sender, EventArgs e)
        {
            var datas = e as DataEventArgs<Object, long, int>;
            if (RemoveSequence(datas.Data2))
            {
                int code = datas.Data3;
                if (code == 0)
                {
                    //获取列表
                    List<Goods> goodsList = datas.Data1 as List<Goods>;
                    // A missing or empty list leaves the existing tree and goodsDict as they were.
                    if (goodsList != null && goodsList.Count > 0)
                    {
                        this.BeginInvoke(new Action<List<Goods>>(
                            (List<Goods> goodsls) =>
                            {
                                // The field dictionary is reused across replies and cleared first;
                                // Add requires every ID in the reply to be unique.
                                if (goodsDict == null)
                                {
                                    goodsDict = new Dictionary<string, Goods>();
                                }
                                goodsDict.Clear();
                                foreach (var g in goodsList)
                                {
                                    goodsDict.Add(g.ID, g);
                                }
                                bindTreeView(goodsList);

                                //设置选中
                                if (selectNode != null)
                                {
                                    // Restores the node saved by OnInactive by matching Name,
                                    // which holds the goods ID. A root with that name wins;
                                    // otherwise the first descendant that IsEqualsChildNode finds
                                    // under that root is used.
                                    for (int i = 0; i < this.cboxGoodIds.Nodes.Count; i++)
                                    {
                                        if (this.cboxGoodIds.Nodes[i].Name.Equals(selectNode.Name))
                                        {
                                            this.cboxGoodIds.SelectedNode = this.cboxGoodIds.Nodes[i];
                                            break;
                                        }
                                        ComboTreeNode selNode = IsEqualsChildNode(this.cboxGoodIds.Nodes[i], selectNode.Name);
                                        if(selNode != null)
                                        {
                                            this.cboxGoodIds.SelectedNode = selNode;
                                            break;
                                        }
                                    }
                                }
                            }), new object[] { goodsList });
                    }
                }
                else
                {
                    // The result code was copied to code before the BeginInvoke, so the message
                    // shows the code of this reply.
                    this.BeginInvoke(new EventHandler(
                        (object st, EventArgs et) =>
                        {
                            MessageBox.Show(this, "查询失败:" + Resources.GetResultCode(code), "错误", "确定");
                        }
                        ));
                }
            }
        }

        /// <summary>
        /// 绑定商品TreeView
        /// </summary>
        /// <param name="goodsList"></param>
        void bindTreeView(List<Goods> goodsList)
        {
            // Builds a map from each parent to its direct children, then recurses from the roots.
            // Example: A (no parent), B (parent A) and C (parent B) give treeMap {A:[B], B:[C]}.
            // Only A is a root key, so createGoodsTreeNode yields A > B > C.
            if (goodsList != null)
            {
                // This local map shadows the field and serves only for parent lookup; the indexer
                // assignment keeps the last goods for a repeated ID.
                Dictionary<String, Goods> goodsDict = new Dictionary<string, Goods>();
                foreach (Goods g in goodsList)
                {
                    goodsDict[g.ID] = g;
                }

                Dictionary<Goods, List<Goods>> treeMap = new Dictionary<Goods, List<Goods>>();

                foreach (Goods g in goodsList)
                {
                    if (String.IsNullOrEmpty(g.ParentID))
                    {
                        // A root may already be a key when one of its children came earlier in the
                        // list; skipping it keeps the children already collected.
                        if (treeMap.ContainsKey(g))
                        {
                            continue;
                        }
                        treeMap.Add(g, new List<Goods>());
                    }
                    else
                    {
                        // A parent's child list is created the first time any child refers to it,
                        // whether or not the parent itself has been seen yet.
                        if (!treeMap.ContainsKey(goodsDict[g.ParentID]))
                        {
                            treeMap.Add(goodsDict[g.ParentID], new List<Goods>());
                        }
                        treeMap[goodsDict[g.ParentID]].Add(g);
                    }
                }

                List<ComboTreeNode> nodeList = new List<ComboTreeNode>();
                foreach (var g in treeMap.Keys)
                {
                    // Keys that have a parent are reached through recursion, so only root keys
                    // start a subtree; childless roots still appear because every root is added as
                    // a key.
                    if (String.IsNullOrEmpty(g.ParentID))
                    {
                        ComboTreeNode node = createGoodsTreeNode(g, treeMap);
                        nodeList.Add(node);
                    }
                }
                // An empty node with no Tag goes first. Selecting it fails the Tag-is-Goods checks
                // in query, add and edit, so they act as if no goods were chosen.
                nodeList.Insert(0, new ComboTreeNode());

                cboxGoodIds.Nodes.Clear();
                cboxGoodIds.Nodes.AddRange(nodeList.ToArray());
                cboxGoodIds.ExpandAll();
            }
        }

        private ComboTreeNode createGoodsTreeNode(Goods goods, Dictionary<Goods, List<Goods>> goodsDict)
        {
            ComboTreeNode node = new ComboTreeNode();
            // Text shows the name and ID, so goods named X with ID 01 read "X[01]". Name holds the
            // bare ID, which the restore and selection lookups match, and Tag holds the Goods
            // object that query, add and edit read.
            node.Text = goods.Name + "[" + goods.ID + "]";
            node.Name = goods.ID;
            node.Tag = goods;
            // Goods that are not keys in the map have no children and become leaves.
            if (!goodsDict.ContainsKey(goods))
            {
                return node;
            }
            foreach (Goods g in goodsDict[goods])
            {
                node.Nodes.Add(createGoodsTreeNode(g, goodsDict));
            }
            return node;
        }

        #endregion


        void QueryResponsed(object sender, EventArgs e)
        {
            DataEventArgs<Object, long, int> args = e as DataEventArgs<Object, long, int>;
            if (RemoveSequence(args.Data2))     //判断是否是本窗体发送出去的命令
            {
                if (args.Data3 == 0)    //判断操作是否成功
                {//查询成功
                    // A Data1 of any other type falls to the branch that only clears the grid.
                    PageResult<GoodsMemberInfo> results = args.Data1 as PageResult<GoodsMemberInfo>;
                    if (results != null)
                    {
                        this.BeginInvoke(new Action<PageResult<GoodsMemberInfo>>(
                            (PageResult<GoodsMemberInfo> o) =>
                            {
                                // The pager totals are copied even when the page is empty, so a
                                // query with no results also updates the pager.
                                dgvGoodsMember.Rows.Clear();
                                turnPageControl.TotalSize = results.TotalSize;
                                turnPageControl.Start = results.Start;
                                turnPageControl.Limit = results.Limit;
                                if (o.Results != null && o.Results.Count > 0)
                                {
                                    dgvGoodsMember.Rows.AddRange(GetResultGrid(results.Results));
                                    // The selection is cleared after filling, so no row starts out
                                    // selected and no record is loaded into the fields until the
                                    // user picks one.
                                    dgvGoodsMember.ClearSelection();
                                }
                            }), results);
                    }
                    else
                    {
                        this.BeginInvoke(new EventHandler(
                            (object st, EventArgs et) =>
                            {
                                dgvGoodsMember.Rows.Clear();
                            }
                            ));
                    }
                }
                else
                {
                    this.BeginInvoke(new Action<object>(
                        (object o) =>
                        {
                            MessageBox.Show(this, "查询失败:" + Resources.GetResultCode(args.Data3), "错误", MessageBoxIcon.Error, "确定");
                        }
                        ), this);
                }
            }
        }

        void AddResponsed(object sender, EventArgs e)
        {
            DataEventArgs<Object, long, int> args = e as DataEventArgs<Object, long, int>;
            if (RemoveSequence(args.Data2))     //判断是否是本窗体发送出去的命令
            {
                if (args.Data3 == 0)    //判断操作是否成功
                {
                    this.BeginInvoke(new Action<Object>(
                        (Object o) =>
                        {
                            MessageBox.Show(this, "添加成功", "添加", MessageBoxIcon.Asterisk, "确定");
                            // PerformClick re-runs queryButton_Click, which reads the current
                            // fields and asks for the first page, so the refreshed grid follows
                            // the filters shown at that moment.
                            this.btnQuery.PerformClick();
                        }), this);
                }
                else
                {
                    this.BeginInvoke(new Action<object>(
                        (object o) =>
                        {
                            MessageBox.Show(this, "添加失败:" + Resources.GetResultCode(args.Data3), "错误", MessageBoxIcon.Error, "确定");
                        }
                        ), this);
                }
            }
        }

        void EditResponsed(object sender, EventArgs e)
        {
            DataEventArgs<Object, long, int> args = e as DataEventArgs<Object, long, int>;
            if (RemoveSequence(args.Data2))     //判断是否是本窗体发送出去的命令
            {
                if (args.Data3 == 0)    //判断操作是否成功
                {
                    this.BeginInvoke(new Action<Object>(
                        (Object o) =>
                        {
                            MessageBox.Show(this, "修改成功", "添加", MessageBoxIcon.Asterisk, "确定");
                            // Refreshes the grid through the same query path as after a successful
                            // add.
                            this.btnQuery.PerformClick();
                        }), this);
                }
                else
                {
                    this.BeginInvoke(new Action<object>(
                        (object o) =>
                        {
                            MessageBox.Show(this, "修改失败:" + Resources.GetResultCode(args.Data3), "错误", MessageBoxIcon.Error, "确定");
                        }
                        ), this);
                }
            }
        }

        void DeleteResponsed(object sender, EventArgs e)
        {
            DataEventArgs<Object, long, int> args = e as DataEventArgs<Object, long, int>;
            if (RemoveSequence(args.Data2))     //判断是否是本窗体发送出去的命令
            {
                if (args.Data3 == 0)    //判断操作是否成功
                {
                    this.BeginInvoke(new Action<Object>(
                        (Object o) =>
                        {
                            MessageBox.Show(this, "删除成功", "添加", MessageBoxIcon.Asterisk, "确定");
                            // Refreshes the grid through the same query path as after a successful
                            // add, so the deleted row disappears.
                            this.btnQuery.PerformClick();
                        }), this);
                }
                else
                {
                    this.BeginInvoke(new Action<object>(
                        (object o) =>
                        {
                            MessageBox.Show(this, "删除失败:" + Resources.GetResultCode(args.Data3), "错误", MessageBoxIcon.Error, "确定");
                        }
                        ), this);
                }
            }
        }

        /// <summary>
        /// Clears the name, ID, goods selection and every operator check; selectInfo, curQueryInfo
        /// and the enabled state of Add are left unchanged.
        /// </summary>
        private void Reset()
        {
            this.txtContractorName.Text = string.Empty;
            this.txtContractorId.Text = string.Empty;
            this.cboxGoodIds.SelectedNode = null;
            for (int i = 0; i < this.cboxOperatorIds.CheckBoxItems.Count; i++)
            {
                if (this.cboxOperatorIds.CheckBoxItems[i].Checked)
                {
                    this.cboxOperatorIds.CheckBoxItems[i].Checked = false;
                }
            }
        }

        /// <summary>
        /// Cells are created from dgvGoodsMember's columns, so the indexes follow its column order:
        /// name, goods, operators, create day. Goods are joined as Name[ID] with commas, so (X, 1)
        /// and (Y, 2) give "X[1],Y[2]"; operators are joined by name only, as in "a,b". Null or
        /// empty lists give an empty cell.
        /// </summary>
        private DataGridViewRow[] GetResultGrid(List<GoodsMemberInfo> results)
        {
            DataGridViewRow[] rows = new DataGridViewRow[results.Count];
            int index = 0;
            foreach (var member in results)
            {
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(dgvGoodsMember);

                row.Cells[0].Value = member.ContractorName;
                string goodsIds = string.Empty;
                if (member.GoodsList != null && member.GoodsList.Count > 0)
                {
                    for (int i = 0; i < member.GoodsList.Count; i++)
                    {
                        if (i == 0)
                        {
                            goodsIds += string.Format("{0}[{1}]", member.GoodsList[i].Name, member.GoodsList[i].ID);
                        }
                        else
                        {
                            goodsIds += string.Format(",{0}[{1}]", member.GoodsList[i].Name, member.GoodsList[i].ID);
                        }

                    }
                }
                row.Cells[1].Value = goodsIds;

                string operaIds = string.Empty;
                if (member.OperatorList != null && member.OperatorList.Count > 0)
                {
                    for (int i = 0; i < member.OperatorList.Count; i++)
                    {
                        if (i == 0)
                        {
                            operaIds += member.OperatorList[i].Name;
                        }
                        else
                        {
                            operaIds += "," + member.OperatorList[i].Name;
                        }
                    }
                }
                row.Cells[2].Value = operaIds;
                row.Cells[3].Value = member.CreateDay;

                // The record stays on the row so that update, delete and selection can read it
                // back.
                row.Tag = member;

                rows[index++] = row;
            }
            return rows;
        }

        /// <summary>
        /// Data1 and Data2 are the start offset and page size chosen by the pager. Before any query
        /// it runs a fresh query from the fields starting at 0; otherwise it reuses the saved
        /// conditions with the new start and limit.
        /// </summary>
        void turnPageControl_Paged(object sender, DataEventArgs<int, int, TurnPageType> e)
        {
            int start = e.Data1;
            int limit = e.Data2;

            this.dgvGoodsMember.Rows.Clear();
            if (curQueryInfo == null)
            {
                this.btnQuery.PerformClick();
                return;
            }

            Message querys = GoodsMemberRequest.Query(curQueryInfo.ContractorID, curQueryInfo.ContractorName, curQueryInfo.BackAccount, curQueryInfo.BackRate, curQueryInfo.GoodsId, start, limit);        //消息制作
            long seq = this.sender.Send(Data.ServiceMode.QueryContractorGoods, querys);       //消息发送
            AddSequence(seq, null);
        }


        private void queryButton_Click(object sender, EventArgs e)
        {
            // curQueryInfo is created once and overwritten on each query, so paging always repeats
            // the most recent query's conditions.
            if (curQueryInfo == null)
            {
                curQueryInfo = new QueryCondition();
            }

            curQueryInfo.ContractorName = this.txtContractorName.Text;
            // GoodsId is sent as empty when no node or the blank first node is selected.
            if (this.cboxGoodIds.SelectedNode != null && this.cboxGoodIds.SelectedNode.Tag is Goods)
            {
                curQueryInfo.GoodsId = (this.cboxGoodIds.SelectedNode.Tag as Goods).ID;
            }
            else
            {
                curQueryInfo.GoodsId = string.Empty;
            }

            // Every fresh query starts at offset 0 with the pager's current Limit.
            Message querys = GoodsMemberRequest.Query(curQueryInfo.ContractorID, curQueryInfo.ContractorName, curQueryInfo.BackAccount, curQueryInfo.BackRate, curQueryInfo.GoodsId, 0, turnPageControl.Limit);        //消息制作
            long seq = this.sender.Send(Data.ServiceMode.QueryContractorGoods, querys);       //消息发送
            if (seq != 0)
            {
                AddSequence(seq, null);
            }
            else
            {
                MessageBox.Show(this, "发送消息失败!", "提示", "确定");
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The check uses the trimmed name, but the untrimmed text is what gets sent.
            if (string.IsNullOrEmpty(this.txtContractorName.Text.Trim()))
            {
                MessageBox.Show(this, "承包商名称不能为空!", "提示", "确定");
                return;
            }

            GoodsMemberInfo info = new GoodsMemberInfo();
            info.ContractorName = this.txtContractorName.Text;
            // Only the single selected goods is sent, with its name looked up in goodsDict by ID.
            if (this.cboxGoodIds.SelectedNode != null && this.cboxGoodIds.SelectedNode.Tag is Goods)
            {
                info.GoodsList = new List<GoodsIdName>();
                string id = (this.cboxGoodIds.SelectedNode.Tag as Goods).ID;
                info.GoodsList.Add(new GoodsIdName()
                {
                    ID = id,
                    Name = goodsDict[id] == null ? string.Empty : goodsDict[id].Name
                });
            }
            // Every checked operator is sent by ID with an empty Name; OperatorList stays null
            // when none is checked.
            for (int i = 0; i < this.cboxOperatorIds.CheckBoxItems.Count; i++)
            {
                if (this.cboxOperatorIds.CheckBoxItems[i].Checked)
                {
                    if (info.OperatorList == null)
                    {
                        info.OperatorList = new List<OperatorIdName>();
                    }
                    info.OperatorList.Add(new OperatorIdName()
                    {
                        ID = this.cboxOperatorIds.CheckBoxItems[i].Value.ToString(),
                        Name = string.Empty
                    });
                }
            }

            Message querys = GoodsMemberRequest.Add(info);        //消息制作
            // Add uses the same service mode as query; its reply is handled by AddResponsed.
            long seq = this.sender.Send(Data.ServiceMode.QueryContractorGoods, querys);       //消息发送
            if (seq != 0)
            {
                AddSequence(seq, null);
            }
            else
            {
                MessageBox.Show(this, "发送消息失败!", "提示", "确定");
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Requires a selected row that carries a GoodsMemberInfo, a nonempty trimmed name, and
            // confirmation.
            if (this.dgvGoodsMember.SelectedRows == null || this.dgvGoodsMember.SelectedRows.Count <= 0 ||
                !(this.dgvGoodsMember.SelectedRows[0].Tag is GoodsMemberInfo))
            {
                MessageBox.Show(this, "请选择修改项！", "提示", "确定");
                return;
            }

            if (string.IsNullOrEmpty(this.txtContractorName.Text.Trim()))
            {
                MessageBox.Show(this, "承包商名称不能为空!", "提示", "确定");
                return;
            }

            // Only a return of 0, meaning the first of the two buttons, lets the edit go on.
            if (MessageBox.Show(this, "确认修改品种承包商？", "询问", MessageBoxIcon.Question, new string[] { "是(&Y)", "否(&N)" }, 1) != 0)
            {
                return;
            }

            // The contractor ID comes from the selected row's record, while the name, goods and
            // operators come from the input fields, so the edit sends the fields as they are now.
            GoodsMemberInfo selcetInfo = this.dgvGoodsMember.SelectedRows[0].Tag as GoodsMemberInfo;
            GoodsMemberInfo info = new GoodsMemberInfo();
            info.ContractorID = selcetInfo.ContractorID;
            info.ContractorName = this.txtContractorName.Text;
            if (this.cboxGoodIds.SelectedNode != null && this.cboxGoodIds.SelectedNode.Tag is Goods)
            {
                info.GoodsList = new List<GoodsIdName>();
                string id = (this.cboxGoodIds.SelectedNode.Tag as Goods).ID;
                info.GoodsList.Add(new GoodsIdName()
                {
                    ID = id,
                    Name = goodsDict[id] == null ? string.Empty : goodsDict[id].Name
                });
            }
            for (int i = 0; i < this.cboxOperatorIds.CheckBoxItems.Count; i++)
            {
                if (this.cboxOperatorIds.CheckBoxItems[i].Checked)
                {
                    if (info.OperatorList == null)
                    {
                        info.OperatorList = new List<OperatorIdName>();
                    }
                    info.OperatorList.Add(new OperatorIdName()
                    {
                        ID = this.cboxOperatorIds.CheckBoxItems[i].Value.ToString(),
                        Name = string.Empty
                    });
                }
            }

            // Goods and operators are built exactly as in btnAdd_Click; the reply is handled by
            // EditResponsed.
            Message querys = GoodsMemberRequest.Edit(info);        //消息制作
            long seq = this.sender.Send(Data.ServiceMode.QueryContractorGoods, querys);       //消息发送
            if (seq != 0)
            {
                AddSequence(seq, null);
            }
            else
            {
                MessageBox.Show(this, "发送消息失败!", "提示", "确定");
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Delete needs the same kind of selected row as update, but does not check the name
            // field.
            if (this.dgvGoodsMember.SelectedRows == null || this.dgvGoodsMember.SelectedRows.Count <= 0 ||
                !(this.dgvGoodsMember.SelectedRows[0].Tag is GoodsMemberInfo))
            {
                MessageBox.Show(this, "请选择删除项！", "提示", "确定");
                return;
            }
            if (MessageBox.Show(this, "确认删除品种承包商？", "询问", MessageBoxIcon.Question, new string[] { "是(&Y)", "否(&N)" }, 1) != 0)
            {
                return;
            }

            GoodsMemberInfo selcetInfo = this.dgvGoodsMember.SelectedRows[0].Tag as GoodsMemberInfo;

            // Only the contractor ID of the selected row is sent; the reply is handled by
            // DeleteResponsed.
            Message querys = GoodsMemberRequest.Delete(selcetInfo.ContractorID);        //消息制作
            long seq = this.sender.Send(Data.ServiceMode.QueryContractorGoods, querys);       //消息发送
            if (seq != 0)
            {
                AddSequence(seq, null);
            }
            else
            {
                MessageBox.Show(this, "发送消息失败!", "提示", "确定");
            }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Re-enables Add, which selecting a grid row disables, then clears the fields.
            this.btnAdd.Enabled = true;
            Reset();
        }


        /// <summary>
        /// Depth-first search of the descendants of node, not the node itself, for a Name equal to
        /// the trimmed name; it returns the first match in child order, or null. Example: root A
        /// has children B and C, and B has child D; searching "D" checks B, recurses into B and
        /// finds D before C is looked at.
        /// </summary>
        private ComboTreeNode IsEqualsChildNode(ComboTreeNode node, String name)
        {
            ComboTreeNode isNode = null;
            if (node.Nodes == null || node.Nodes.Count == 0)
            {
                return null;
            }
            else
            {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    if (node.Nodes[i] != null)
                    {
                        if (node.Nodes[i].Name.Equals(name.Trim()))
                        {
                            isNode = node.Nodes[i];
                            break;
                        }
                        else
                        {
                            if (node.Nodes[i].Nodes != null && node.Nodes[i].Nodes.Count != 0)
                            {
                                isNode = IsEqualsChildNode(node.Nodes[i], name);
                                if (isNode != null)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return isNode;
        }

        private void dgvGoodsMember_SelectionChanged(object sender, EventArgs e)
        {
            // Acts only when the grid has focus, so selection changes made while another control
            // has focus, such as refreshes started from the pager, only clear selectInfo.
            if (this.dgvGoodsMember.SelectedRows == null || this.dgvGoodsMember.SelectedRows.Count <= 0 ||
                !(this.dgvGoodsMember.SelectedRows[0].Tag is GoodsMemberInfo) || !this.dgvGoodsMember.Focused)
            {
                selectInfo = null;
                return;
            }
            // Add is disabled while a record is loaded; Reset runs first so that checks left from
            // an earlier record are cleared before the new ones are set.
            this.btnAdd.Enabled = false;
            Reset();
            selectInfo = this.dgvGoodsMember.SelectedRows[0].Tag as GoodsMemberInfo;
            this.txtContractorId.Text = selectInfo.ContractorID;
            this.txtContractorName.Text = selectInfo.ContractorName;

            // Only the first bound goods is shown, since the tree box holds a single selection;
            // the match uses the same root-then-descendant order as the restore in
            // QueryAllGoodsResponse.
            if (selectInfo.GoodsList != null && selectInfo.GoodsList.Count > 0)
            {
                // Any exception during the tree lookup is caught, so the operator checks below are
                // still set.
                try
                {
                    for (int i = 0; i < this.cboxGoodIds.Nodes.Count; i++)
                    {
                        if (this.cboxGoodIds.Nodes[i].Name.Equals(selectInfo.GoodsList[0].ID))
                        {
                            this.cboxGoodIds.SelectedNode = this.cboxGoodIds.Nodes[i];
                            break;
                        }
                        ComboTreeNode selNode = IsEqualsChildNode(this.cboxGoodIds.Nodes[i], selectInfo.GoodsList[0].ID);
                        if (selNode != null)
                        {
                            this.cboxGoodIds.SelectedNode = selNode;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    string message = ex.Message;
                }
            }

            // Collects the record's operator IDs and checks every list item whose string Value is
            // among them; items with a null or empty Value stay unchecked.
            List<String> ops = new List<string>();
            if (selectInfo.OperatorList != null && selectInfo.OperatorList.Count > 0)
            {
                foreach (var op in selectInfo.OperatorList)
                {
                    ops.Add(op.ID);
                }
                for (int i = 0; i < this.cboxOperatorIds.CheckBoxItems.Count; i++)
                {
                    object value = this.cboxOperatorIds.CheckBoxItems[i].Value;
                    if (value != null && !string.IsNullOrEmpty(value.ToString()) && ops.Contains(value.ToString()))
                    {
                        this.cboxOperatorIds.CheckBoxItems[i].Checked = true;
                    }
                }
            }
        }
    }
}
