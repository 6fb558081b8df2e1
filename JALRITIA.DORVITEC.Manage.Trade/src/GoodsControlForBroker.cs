/*
 * Shows a tree of trade goods and, for the selected one, its codes and a grid of its properties.
 * OnActive attaches two response handlers to keyed events on the shared Datas object, then asks
 * for all goods. That reply fills goodsDict and rebuilds the tree. Selecting a node sends a query
 * by ID, and that reply fills the text boxes and the grid. Both handlers only act on replies whose
 * sequence number this control registered, and they pass UI work to BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using JALRITIA.DORVITEC.Controls;
using static JALRITIA.DORVITEC.Resources;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;

namespace JALRITIA.DORVITEC.Manage.Trade
{
	public partial class GoodsControlForBroker : Controls.DORVITECControl
	{
        #region 变量
        
        /// <summary>
        /// Maps goods ID to Goods from the last non-empty all-goods reply. It stays null until
        /// then, and txtPatentID_TextChanged reads it to show the parent name.
        /// </summary>
        private Dictionary<string, Goods> goodsDict;

        /// <summary>
        /// The Datas object passed to OnActive. Its string indexer gives the events that replies
        /// are raised on.
        /// </summary>
        private Datas data;

        /// <summary>
        /// Stays null when messageSender is not a Sender, and then both request methods send
        /// nothing.
        /// </summary>
        private Sender sender;
        #endregion

		public GoodsControlForBroker()
		{
			this.InitializeComponent();
		}

        #region 窗体事件

        #region 窗体主体事件
        void GoodsControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handlers are attached before the request is sent so the reply has a listener. Each call
        /// adds the handlers again, so it is meant to alternate with OnInactive.
        /// </summary>
        protected override void OnActive(object sender, object messageSender, object datas)
        {
            this.data = datas as Datas;
            this.sender = messageSender as Sender;
            data["363"] += QueryAllResponse;
            data["364"] += QueryByIDResponse;
            QueryAllRequest();
            base.OnActive(sender, messageSender, datas);
        }
        /// <summary>
        /// Uses the data field set by OnActive, so it must follow an OnActive call.
        /// </summary>
        protected override void OnInactive(object sender)
        {
            data["363"] -= QueryAllResponse;
            data["364"] -= QueryByIDResponse;
            base.OnInactive(sender);
        }
        #endregion

        #region 各种组件事件绑定
        //重置
        private void btnReset_Click(object sender, EventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Re-enables txtID, which QueryByIDResponse disables after filling it. txtBorkerMemberID
        /// is left as it is.
        /// </summary>
        private void Reset()
        {
            this.txtID.Enabled = true;
            txtID.Text = string.Empty;
            txtName.Text = string.Empty;
            txtParentName.Text = string.Empty;
            txtPatentID.Text = string.Empty;
            dgvProperties.Rows.Clear();
        }
        #endregion

        #endregion

        #region 发起请求/响应
        /// <summary>
        /// 发起查询商品请求
        /// </summary>
        private void QueryAllRequest()
        {
            if (this.sender != null)
            {
                // Send returns 0 when sending fails. Any other value is the sequence number that
                // AddSequence records so the reply handler's RemoveSequence accepts the reply.
                long request = this.sender.Send(GoodsRequest.GoodsQueryAllRequest());
                if (request != 0)
                {
                    base.AddSequence(request, string.Empty);
                }
                else
                {
                    MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
                }
            }
        }

        /// <summary>
        /// 发起商品信息请求
        /// </summary>
        private void QueryByIDRequest(string goodsID)
        {
            if (this.sender != null)
            {
                long request = this.sender.Send(GoodsRequest.GoodsQueryByIDRequest(goodsID));
                if (request != 0)
                {
                    base.AddSequence(request, string.Empty);
                }
                else
                {
                    MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
                }
            }
        }
        /// <summary>
        /// 根据商品ID查询商品信息返回
        /// </summary>
        private void QueryByIDResponse(object e, EventArgs de)
        {
            // Data1 is the payload, Data2 the sequence number and Data3 the result code, where 0
            // means success.
            var ddd = de as DataEventArgs<object, long, int>;
            // Replies whose sequence number RemoveSequence does not accept are ignored entirely.
            if (base.RemoveSequence(ddd.Data2))
            {
                int code = ddd.Data3;
                if (code == 0)
                {
                    // A successful reply whose payload is null or not a Goods changes nothing.
                    if (ddd.Data1 != null && ddd.Data1 is Goods)
                    {
                        Goods goods = ddd.Data1 as Goods;
                        base.BeginInvoke((Action<Goods>)(goodsInfo =>
                        {
                            // txtID is enabled to be filled and then disabled so the shown ID
                            // stays fixed until Reset.
                            this.txtID.Enabled = true;
                            this.txtID.Text = goodsInfo.ID;
                            this.txtName.Text = goodsInfo.Name;
                            // Setting this text raises txtPatentID_TextChanged, which fills
                            // txtParentName from goodsDict.
                            this.txtPatentID.Text = goodsInfo.ParentID;
                            this.txtBorkerMemberID.Text = goodsInfo.BrokerMemberID;
                            this.txtID.Enabled = false;
                            dgvProperties.Rows.Clear();
                            if (goodsInfo.Properties != null)
                            {
                                // The rows are built first and added with one AddRange call. Cells
                                // 0, 1 and 2 are the PropertyID, PropertyName and PropertyValue
                                // columns.
                                DataGridViewRow[] rows = new DataGridViewRow[goodsInfo.Properties.Count];
                                int index = 0;
                                foreach (GoodsProperty gp in goodsInfo.Properties)
                                {
                                    DataGridViewRow dgv = new DataGridViewRow();
                                    dgv.CreateCells(dgvProperties);
                                    dgv.Cells[0].Value = gp.PropertyID.ToString();
                                    dgv.Cells[1].Value = gp.PropertyName.ToString();
                                    dgv.Cells[2].Value = gp.PropertyValue.ToString();
                                    rows[index++] = dgv;
                                }
                                dgvProperties.Rows.AddRange(rows);
                            }
                        }), goods);

                    }
                }
                else
                {
                    // The message box runs on the UI thread, while the log entry is written on the
                    // current thread.
                    base.BeginInvoke((EventHandler)((st, et) =>
                    {
                        MessageBox.Show(this, "查询商品信息失败：" + Resources.GetResultCode(code), "提示", "确定");
                    }));
                    base.Logger.Error("查询商品信息失败 错误码:{0}", Resources.GetResultCode(code));
                }
            }
        }

        /// <summary>
        /// 查询所有商品信息返回
        /// </summary>
        private void QueryAllResponse(object e, EventArgs de)
        {
            var ddd = de as DataEventArgs<object, long, int>;
            if (base.RemoveSequence(ddd.Data2))
            {
                int code = ddd.Data3;
                if (code == 0)
                {
                    List<Goods> goodsList = ddd.Data1 as List<Goods>;
                    // A null or empty list leaves the old tree and goodsDict as they were.
                    if (goodsList != null && goodsList.Count > 0)
                    {
                        base.BeginInvoke((Action<List<Goods>>)(goodsls =>
                        {
                            if (this.goodsDict == null)
                            {
                                this.goodsDict = new Dictionary<string, Goods>();
                            }
                            this.goodsDict.Clear();
                            foreach (Goods g in goodsList)
                            {
                                // A duplicate ID in the list makes Dictionary.Add throw
                                // ArgumentException.
                                this.goodsDict.Add(g.ID, g);
                            }
                            bindTreeView(goodsList);
                        }), goodsList);
                    }
                }
                else
                {
                    base.BeginInvoke((EventHandler)((st, et) =>
                    {
                        MessageBox.Show(this, "查询商品信息失败：" + Resources.GetResultCode(code), "提示", "确定");
                    }));
                    base.Logger.Error("查询商品信息失败 code: {0}", Resources.GetResultCode(code));
                }
            }
        }
        #endregion

        #region 商品TreeView
        /// <summary>
        /// Groups the goods by ParentID in a local dictionary that hides the field of the same
        /// name, putting goods with an empty ParentID under "root". The tree is then built down
        /// from "root". For example, A has no parent, B has parent A and C has parent X, which is
        /// not in the list. This gives root:[A], A:[B], X:[C]. The tree becomes 商品 → A(A) → B(B),
        /// and C does not appear.
        /// </summary>
        void bindTreeView(List<Goods> goodsList)
        {
            if (goodsList != null)
            {
                Dictionary<string, List<Goods>> goodsDict = new Dictionary<string, List<Goods>>();
                foreach (Goods g in goodsList)
                {
                    if (!string.IsNullOrEmpty(g.ParentID))
                    {
                        if (!goodsDict.ContainsKey(g.ParentID))
                        {
                            goodsDict.Add(g.ParentID, new List<Goods>());
                        }
                        goodsDict[g.ParentID].Add(g);
                    }
                    else
                    {
                        if (!goodsDict.ContainsKey("root"))
                        {
                            goodsDict.Add("root", new List<Goods>());
                        }
                        goodsDict["root"].Add(g);
                    }
                }
                // The top node has no Name, so selecting it sends no query (see
                // tvGoods_AfterSelect).
                TreeNode Node = new TreeNode("商品");
                if (goodsDict.ContainsKey("root"))
                {
                    foreach (Goods g in goodsDict["root"])
                    {
                        TreeNode n = createGoodsTreeNode(g, goodsDict);
                        Node.Nodes.Add(n);
                    }
                }
                // Old nodes are cleared so that rebinding replaces the tree instead of adding a
                // second copy.
                this.tvGoods.Nodes.Clear();
                this.tvGoods.Nodes.AddRange(new TreeNode[] { Node });
                this.tvGoods.ExpandAll();

                if (this.tvGoods.Nodes.Count > 0)
                {
                    this.tvGoods.Nodes[0].EnsureVisible();
                }
            }
        }

        /// <summary>
        /// Builds the node and its subtree by recursion. The text is "Name(ID)", and Name holds the
        /// ID so tvGoods_AfterSelect can read it.
        /// </summary>
        TreeNode createGoodsTreeNode(Goods goods, Dictionary<string, List<Goods>> goodsDict)
        {
            TreeNode Node = new TreeNode();
            Node.Text = goods.Name + "(" + goods.ID + ")";
            Node.Name = goods.ID;
            if (goodsDict.ContainsKey(goods.ID))
            {
                foreach (Goods g in goodsDict[goods.ID])
                {
                    Node.Nodes.Add(createGoodsTreeNode(g, goodsDict));
                }
            }
            return Node;
        }
        #endregion

        #region dgvProperties时间
        /// <summary>
        /// Column 3 is ColBtn. Clicking it removes that row from the grid only, and header clicks
        /// (row -1) and the new-row placeholder are skipped.
        /// </summary>
        private void dgvProperties_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                //删除商品属性
                if (e.ColumnIndex == 3)
                {
                    if (!this.dgvProperties.Rows[e.RowIndex].IsNewRow)
                    {
                        this.dgvProperties.Rows.RemoveAt(e.RowIndex);
                    }
                }
            }
        }
        #endregion

        #region 编码文本框变更事件
        /// <summary>
        /// Finds the typed parent ID in goodsDict. An unknown ID, or any ID before the list has
        /// loaded, clears the parent name.
        /// </summary>
        private void txtPatentID_TextChanged(object sender, EventArgs e)
        {
            TextBox txt = sender as TextBox;
            if (txt.Name == "txtPatentID")
            {
                string ID = this.txtPatentID.Text;
                if (this.goodsDict != null && this.goodsDict.ContainsKey(ID))
                {
                    Goods parentGoods = this.goodsDict[ID];
                    this.txtParentName.Text = parentGoods.Name;
                }
                else
                {
                    this.txtParentName.Text = string.Empty;
                }
            }
        }
        #endregion

        #region TreeView选择事件
        private void tvGoods_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string goodsID = e.Node.Name;
            // An empty Name, as on the top "商品" node, sends no request.
            if(!string.IsNullOrEmpty(goodsID))
            {
                this.QueryByIDRequest(goodsID);
            }
        }
        #endregion
    }
}
