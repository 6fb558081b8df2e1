/*
 * Turns a ComboBox into a type-to-filter picker for a tree of TreeNode items. The native list is
 * reduced to one pixel, and a separate TreeView is placed on the host form just below the box and
 * used as the popup instead. Root nodes added through NodesAdd or NodesAddRange stay in _nodes and
 * are never shown directly. OnTextChanged and OnDropDown rebuild fresh copies of them into the
 * popup through the recursive FruzzySearchNode, keeping only matches when text was typed. Enter,
 * double-click or selection in the popup writes back to Text and SelectedNode and raises
 * SelectedNodeChanged, and HideResults closes the popup. The popup can be resized by dragging its
 * edges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Controls
{
    public class FuzzySearchNodeBox : ComboBox
    {
        private AutoCompleteMode autoCompleteMode;
        private AutoCompleteStringCollection autoCompleteCustomSource;
        private AutoCompleteSource autoCompleteSource;
        /// <summary>
        /// The single popup, created once and hidden until needed. It is added to the form's
        /// controls only when OnTextChanged or OnDropDown first shows it.
        /// </summary>
        private TreeView treeView = new TreeView();
        /// <summary>
        /// Mirrors base.Text. The Text property below hides the base property rather than
        /// overriding it, so code holding a ComboBox reference reads base.Text instead.
        /// </summary>
        private string text = string.Empty;
        /// <summary>
        /// Last chosen node. When it comes from the popup, it is one of the copies built there, not
        /// a node passed to NodesAdd.
        /// </summary>
        private TreeNode _selectNode;
        /// <summary>
        /// Source roots, null until NodesAdd, NodesAddRange or NodesClear first runs.
        /// </summary>
        private List<TreeNode> _nodes;
        /// <summary>
        /// Requested expand state, applied again each time the popup becomes visible.
        /// </summary>
        private bool IsExpend;
        private TreeViewEventHandler selectedNodeChanged = null;      // 保存事件

        /// <summary>
        /// Set by OnDropDown and cleared by HideResults. It blocks a second rebuild while open and
        /// tells OnDropDownClosed whether the popup belongs to a dropdown.
        /// </summary>
        private bool IsDroppedDown = false;         // 是否下拉框
        public FuzzySearchNodeBox()
        {
            // A one-pixel native list means only the TreeView popup is seen when the box drops
            // down.
            this.DropDownHeight = 1;
            // Converts the box's bottom-left corner from screen to form coordinates. The form
            // point here is taken at (2,2), but OnTextChanged uses (0,0). Example: box at screen
            // (500,300), height 21, form client origin (100,50) gives (398,269) here but (400,271)
            // in OnTextChanged.
            this.SizeChanged += new EventHandler((s, e) =>
            {
                this.treeView.Width = this.Width;
                Point pWin = this.PointToScreen(new Point(0, 0));
                pWin.Y += this.Height;
                Point p = new Point(0, 0);
                if (this.FindForm() != null) p = this.FindForm().PointToScreen(new Point(2, 2));
                pWin.X -= p.X;
                pWin.Y -= p.Y;
                this.treeView.Location = new Point(pWin.X, pWin.Y);
            });
            this.LocationChanged += new EventHandler((s, e) =>
            {
                Point pWin = this.PointToScreen(new Point(0, 0));
                pWin.Y += this.Height;
                Point p = new Point(0, 0);
                if (this.FindForm() != null) p = this.FindForm().PointToScreen(new Point(2, 2));
                pWin.X -= p.X;
                pWin.Y -= p.Y;
                this.treeView.Location = new Point(pWin.X, pWin.Y);
            });
            // Both the box and the popup losing focus route here. The handler hides the popup only
            // when the popup itself is not the focused control.
            base.LostFocus += new EventHandler(this.LostFocus);

            this.treeView.AfterSelect += new TreeViewEventHandler(TreeView_AfterSelect);
            this.treeView.LostFocus += new EventHandler(LostFocus);
            this.treeView.MouseDoubleClick += new MouseEventHandler(TreeView_MouseDoubleClick);
            this.treeView.MouseMove += new MouseEventHandler(this.TreeView_MouseMove);
            this.treeView.MouseDown += new MouseEventHandler(this.TreeView_MouseDown);
            this.treeView.MouseLeave += new EventHandler(TreeView_MouseLeave);
            this.treeView.MouseEnter += new EventHandler(TreeView_MouseEnter);
            // Rebuilt nodes start collapsed, so ExpandAll must be re-run on each show when
            // IsExpend is set.
            this.treeView.VisibleChanged += new EventHandler((s, e) =>
            {
                if (this.treeView.Visible && this.IsExpend) this.treeView.ExpandAll();
            });
            this.treeView.KeyDown += new KeyEventHandler((s, e) =>
            {
                if (this.treeView.Visible && e.KeyCode.Equals(Keys.Enter) && treeView != null && this.treeView.SelectedNode != null)
                {
                    // Assigning Text fires OnTextChanged. The popup has focus rather than the box,
                    // so that pass hides the popup instead of reshowing it.
                    Text = this.Text = this.treeView.SelectedNode.Text;
                    HideResults();                    
                }
            });
            this.treeView.Visible = false;
            this.treeView.Width = this.Width;
            // Sorting makes siblings appear alphabetically rather than in the order they were
            // added.
            this.treeView.Sorted = true;
            this.autoCompleteCustomSource = base.AutoCompleteCustomSource;
            this.autoCompleteSource = base.AutoCompleteSource;
            // Only the requested mode is stored. The base combo's own autocomplete stays off, so
            // it cannot compete with the tree filter.
            this.AutoCompleteMode = this.autoCompleteMode = AutoCompleteMode.None;
        }

        /// <summary>
        /// Any assignment stores ImeMode.Disable, whatever value was given.
        /// </summary>
        protected override ImeMode ImeModeBase
        {
            get
            {
                return base.ImeModeBase;
            }
            set
            {
                base.ImeModeBase = ImeMode.Disable;
            }
        }

        /// <summary>
        /// Used by TreeView_MouseDown to hand a drag on the popup's edge to the system's own window
        /// sizing.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        private static extern bool ReleaseCapture();
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern bool SendMessage(IntPtr handler, int wMsg, int wParam, int lParam); 
        /// <summary>
        /// 自动完成样式
        /// </summary>
        public AutoCompleteMode AutoCompleteMode
        {
            get
            {
                return autoCompleteMode;
            }
            set
            {
                autoCompleteMode = value;
                // The base mode is forced to None on every set, and OnTextChanged resets it again
                // if anything changes it.
                base.AutoCompleteMode = AutoCompleteMode.None;
            }
        }

        /// <summary>
        /// 获得或设置当前的值
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                // Writing base.Text triggers OnTextChanged, which refilters and may open or close
                // the popup before this setter returns.
                this.text =base.Text= value;
            }
        }

        /// <summary>
        /// 自定义自动完成项.
        /// </summary>
        public AutoCompleteStringCollection AutoCompleteCustomSource
        {
            get
            {
                return autoCompleteCustomSource;
            }
            set
            {
                // Passed through to the base, though the base autocomplete mode stays None.
                autoCompleteCustomSource =base.AutoCompleteCustomSource= value;
            }
        }

        /// <summary>
        /// 自动完成项的来源
        /// </summary>
        public AutoCompleteSource AutoCompleteSource
        {
            get
            {
                return autoCompleteSource;
            }
            set
            {
                autoCompleteSource = base.AutoCompleteSource = value;
            }
        }
        /// <summary>
        /// 获得或设置以TreeView选定的值,类型为TreeNode
        /// </summary>
        public TreeNode SelectedNode
        {
            get
            {
                return _selectNode;
            }
            // The setter does not raise SelectedNodeChanged. Its Text assignment runs
            // OnTextChanged, and if no stored node matches the new text, that pass sets
            // _selectNode back to null right after this line.
            set
            {
                _selectNode = value;
                if (value != null)
                {
                    Text =  this.Text = value.Text;
                }
                else
                {
                    Text =  this.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// 绑定的数据源.
        /// </summary>
        public TreeNode[] Nodes
        {
            // Returns a new array on each call, or null before any node was added. The private
            // setter ignores its value.
            get
            {
                if (_nodes != null)
                    return _nodes.ToArray();
                else
                    return null;

            }
            private set { }
        }

        /// <summary>
        /// 选定节点变化事件.
        /// </summary>
        public event TreeViewEventHandler SelectedNodeChanged
        {
            // Handlers are kept in selectedNodeChanged and invoked from TreeView_AfterSelect.
            add
            {
                this.selectedNodeChanged += value;
            }
            remove
            {
                this.selectedNodeChanged -= value;
            }
        }

        #region 添加数据与删除数据的方法


        /// <summary>
        /// 添加一个列.
        /// </summary>
        /// <param name="node">要添加的列.</param>
        public void NodesAdd(TreeNode node)
        {
            // The list is created on first use. Nodes are stored by reference, and the visible
            // popup is not refreshed until the next text change or dropdown.
            if (this._nodes == null)
                this._nodes = new List<TreeNode>();
            lock (this._nodes)
            {
                this._nodes.Add(node);
            }
        }
        /// <summary>
        /// 添加一组列.
        /// </summary>
        /// <param name="nodes">要添加的组.</param>
        public void NodesAddRange(TreeNode[] nodes)
        {
            if (this._nodes == null)
                this._nodes = new List<TreeNode>();
            lock (this._nodes)
            {
                // A null array throws in the foreach.
                foreach (TreeNode node in nodes)
                {
                    this._nodes.Add(node);
                }
            }
        }
        /// <summary>
        /// 清空Node集合.
        /// </summary>
        public void NodesClear()
        {
            // After this, Nodes returns an empty array rather than null, and typing takes the
            // empty-list path in OnTextChanged, which hides the popup.
            if (this._nodes == null)
                this._nodes = new List<TreeNode>();
            lock (this._nodes)
            {
                this._nodes.Clear();
            }
        }
        #endregion

        #region 展开全部节点的方法
        /// <summary>
        /// 展开列表全部数据
        /// </summary>
        public void ExpandAll()
        {
            // If the popup is hidden, the flag alone takes effect on its next show through the
            // VisibleChanged handler.
            this.IsExpend = true;
            if (this.treeView.Visible)
                this.treeView.ExpandAll();
        }
        /// <summary>
        /// 收缩列表全部数据.
        /// </summary>
        public void CollapseAll()
        {
            this.IsExpend = false;
            if (this.treeView.Visible)
                this.treeView.CollapseAll();
        }
        #endregion

        #region 事件
        /// <summary>
        /// 值变化
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            string t = this.text = base.Text;
            if (base.AutoCompleteMode != AutoCompleteMode.None) base.AutoCompleteMode = AutoCompleteMode.None;

            // Empty text hides the popup and clears the selection. It does not call HideResults,
            // so DroppedDown and IsDroppedDown are left unchanged.
            if (string.IsNullOrEmpty(t))
            {
                base.OnTextChanged(e);
                this.treeView.Visible = false;
                this._selectNode = null;
                return;
            }

            // With no nodes ever added, no popup is built and the selection is cleared.
            if (this._nodes == null)
            {
                this._selectNode = null;
                base.OnTextChanged(e);
                return;
            }

            if (this._nodes.Count > 0)
            {
                this.treeView.Nodes.Clear();
            }
            else
            {
                this.treeView.Nodes.Clear();
                HideResults();
            }
            // Each root is copied with Name, Text and Tag, and its children are filtered
            // recursively. The copy is kept if its text contains the input ignoring case, or if
            // any child survived. Example with input "an": Fruit{Apple, Banana} keeps Fruit with
            // only Banana, and Tools{Hammer} is dropped.
            foreach (TreeNode node in this._nodes)
            {
                var newNode = new TreeNode
                    {
                        Name = node.Name,
                        Text = node.Text,
                        Tag = node.Tag
                    };
                if (node.Nodes != null)
                {
                    FruzzySearchNode(newNode, node.Nodes,this.text);
                }
                if (newNode.Text.ToUpper().Contains(this.text.ToUpper()) || (newNode.Nodes != null && newNode.Nodes.Count > 0))
                {
                    this.treeView.Nodes.Add(newNode);
                }
            }
            // The popup opens only when the box itself has focus, so setting Text from code while
            // the box is unfocused does not pop it up.
            if (this.treeView.Nodes.Count > 0 && this.Focused)
            {
                var form = this.FindForm();
                if (form != null && !form.Contains(this.treeView))
                {
                    form.Controls.Add(this.treeView);
                }
                Point pWin = this.PointToScreen(new Point(0, 0));
                pWin.Y += this.Height;
                Point p = new Point(0, 0);
                if (this.FindForm() != null) p = this.FindForm().PointToScreen(new Point(0, 0));
                pWin.X -= p.X;
                pWin.Y -= p.Y;
                this.treeView.Location = pWin;
                this.treeView.Width = this.Width;
                // Counts only top-level nodes plus two rows, capped at 300 pixels. Example: 5
                // roots at ItemHeight 16 gives 112, and 20 roots gives 352, which is cut to 300.
                int count = (this.treeView.Nodes.Count + 2) * this.treeView.ItemHeight;
                this.treeView.Height = count >= 300 ? 300 : count;

                this.treeView.Visible = true;
                this.treeView.BringToFront();
            }
            else
            {
                // With matches but no focus the selection is kept. With no matches it is cleared.
                if (this.treeView.Nodes.Count <= 0)
                {
                    this._selectNode = null;
                }
                HideResults();
            }
            base.OnTextChanged(e);
        }

        /// <summary>
        /// 拦截按键事件
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Keys get special handling only while the popup is shown. The base handler always
            // runs afterwards.
            if (this.treeView.Visible)
            {
                switch (e.KeyCode)
                {
                    case Keys.Down:
                        // Marking the key handled stops the combo from moving through its own
                        // items. Setting the popup's SelectedNode also raises AfterSelect, which
                        // fires SelectedNodeChanged.
                        e.Handled = true;
                        if (this.treeView != null && this.treeView.Nodes != null && this.treeView.SelectedNode == null)
                        {
                            this.treeView.Focus();
                            this.treeView.SelectedNode = this._selectNode = this.treeView.Nodes[0];
                        }
                        break;
                    case Keys.Enter:
                        if (this.treeView != null && this.treeView.SelectedNode != null)
                        {
                            // The box keeps focus here, so the assignment reopens a filtered popup
                            // through OnTextChanged. HideResults must come after it to close that
                            // popup again.
                            this.Text = this.Text = this.treeView.SelectedNode.Text;
                            HideResults();
                        }
                        break;
                }
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// 下拉框
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDropDown(EventArgs e)
        {
            if (this.IsDroppedDown)
                return;

            // With no nodes, only the one-pixel native list drops.
            if (this._nodes == null) return;
            this.treeView.Nodes.Clear();
            foreach (TreeNode node in this._nodes)
            {
                var newNode = new TreeNode
                {
                    Name = node.Name,
                    Text = node.Text,
                    Tag = node.Tag
                };
                if (node.Nodes != null)
                {
                    // An empty filter makes every Contains test true, so the whole stored tree is
                    // copied.
                    FruzzySearchNode(newNode, node.Nodes,string.Empty);
                }
                this.treeView.Nodes.Add(newNode);
            }
            var form = this.FindForm();
                if (form!=null&&!form.Contains(this.treeView))
                {
                    form.Controls.Add(this.treeView);
                }
                Point pWin = this.PointToScreen(new Point(0, 0));
                pWin.Y += this.Height;
                Point p = new Point(0, 0);
                if(this.FindForm()!=null)p=this.FindForm().PointToScreen(new Point(0, 0));
                pWin.X -= p.X;
                pWin.Y -= p.Y;
                this.treeView.Location = pWin;
                this.treeView.Width = this.Width;
                int count = (this.treeView.Nodes.Count + 2) * this.treeView.ItemHeight;
                this.treeView.Height = count >= 300 ? 300 : count;

                // Set before the popup is shown and focused, so OnDropDownClosed, which runs when
                // focus leaves the box, sees the dropdown as open.
                this.IsDroppedDown = true;

                this.ShowResults();
                this.treeView.BringToFront();
                // Focus moves to the popup so arrow keys and Enter go to the tree, whose own
                // KeyDown handler applies the choice.
                this.treeView.Focus();
                base.OnDropDown(e);
        }

        /// <summary>
        /// 下拉框关闭
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDropDownClosed(EventArgs e)
        {
            // The native list closes as soon as focus moves away. The popup stays open only if the
            // mouse lies strictly inside its screen rectangle, measured from its client point
            // (2,2). Example: a 200x112 popup whose client (2,2) is at screen (402,273) stays open
            // for a pointer at (450,300).
            if (this.IsDroppedDown)
            {
                Point p=new Point(0,0);
                p=this.treeView.PointToScreen(new Point(2,2));
                if (Control.MousePosition.X > p.X &&
                    Control.MousePosition.X < p.X + this.treeView.Width &&
                    Control.MousePosition.Y > p.Y &&
                    Control.MousePosition.Y < p.Y + this.treeView.Height)
                { }
                else
                    HideResults();
            }

            base.OnDropDownClosed(e);
        }
        #endregion

        #region 内部事件
        /// <summary>
        /// 选定事件.
        /// </summary>
        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The chosen node is always stored, and any handler of SelectedNodeChanged is notified.
            this._selectNode = this.treeView.SelectedNode;
            if (this.selectedNodeChanged != null)
            {
                // The event args pass through unchanged, so e.Node is the popup's copy, not the
                // stored source node.
                this.selectedNodeChanged(sender, e);;
            }
        }
        
        /// <summary>
        /// Set by MouseEnter and MouseLeave on the popup.
        /// </summary>
        private bool IsMouseInTreeView = false;
        
        /// <summary>
        /// 鼠标移出Treeview
        /// </summary>
        private void TreeView_MouseLeave(object sender, EventArgs e)
        {
            IsMouseInTreeView = false;
        }
        /// <summary>
        /// 鼠标移入Treeview
        /// </summary>
        private void TreeView_MouseEnter(object sender, EventArgs e)
        {
            IsMouseInTreeView = true;
        }

        /// <summary>
        /// 双击选定事件
        /// </summary>
        private void TreeView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click with nothing selected clears _selectNode and leaves the popup open.
            this._selectNode = this.treeView.SelectedNode;
            if (this.treeView.SelectedNode != null)
            {
                // The popup holds focus, so the resulting OnTextChanged hides it. Focus() then
                // returns input to the box.
                Text = this.text = this.treeView.SelectedNode.Text;
                HideResults();
                this.Focus();
            }
        }

        /// <summary>
        /// 界面大小拖动事件
        /// </summary>
        private void TreeView_MouseMove(object sender, MouseEventArgs e)
        {
            // This changes the cursor near the edges: a 10 pixel square at the bottom-right
            // corner, and 7 pixel strips along the right and bottom edges. TreeView_MouseDown reads
            // the cursor to decide which resize to start.
            TreeView tv = sender as TreeView;
            if (tv != null)
            {
                if (e.Location.X >= tv.Size.Width - 10 && e.Location.X <= tv.Size.Width && e.Location.Y >= tv.Size.Height - 10 && e.Location.Y <= tv.Size.Height) tv.Cursor = Cursors.SizeNWSE;
                else if (e.Location.X >= tv.Size.Width - 7 && e.Location.X <= tv.Size.Width && e.Location.Y >= 0 && e.Location.Y <= tv.Size.Height) tv.Cursor = Cursors.SizeWE;
                else if (e.Location.X >= 0 && e.Location.X <= tv.Size.Width && e.Location.Y >= tv.Size.Height - 7 && e.Location.Y <= tv.Size.Height) tv.Cursor = Cursors.SizeNS;
                else tv.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// 界面大小拖动事件
        /// </summary>
        private void TreeView_MouseDown(object sender, MouseEventArgs e)
        {
            TreeView tv = sender as TreeView;
            Control c = sender as Control;
            if (tv != null && c != null)
            {
                // Mouse capture taken by the click is released so the system can run the drag.
                // Each resize cursor picks a different wParam for the same message sent to the
                // popup's window.
                ReleaseCapture();
                if (c.Cursor == Cursors.SizeNWSE) SendMessage(tv.Handle, 0x0112, 0xF008, 0);
                else if (c.Cursor == Cursors.SizeWE) SendMessage(tv.Handle, 0x0112, 0xF002, 0);
                else if (tv.Cursor == Cursors.SizeNS) SendMessage(tv.Handle, 0x0112, 0xF006, 0);
            }
        }
        /// <summary>
        /// 失去焦点.
        /// </summary>
        private void LostFocus(object sender, EventArgs e)
        {
            // Moving focus from the box into the popup keeps it open. Moving from the popup back
            // to the box, or anywhere else, closes it.
            if (!this.treeView.Focused)
            {
                HideResults();
            }
        }

        #endregion



        /// <summary>
        /// 匹配
        /// </summary>
        private void FruzzySearchNode(TreeNode FatherNode, TreeNodeCollection nodes, string text)
        {
            // Returns without adding anything when either argument is null.
            if (FatherNode == null || nodes == null) return;
            foreach (TreeNode node in nodes)
            {
                var newNode = new TreeNode
                {
                    Name = node.Name,
                    Text = node.Text,
                    Tag = node.Tag
                };
                if (node.Nodes != null)
                {
                    FruzzySearchNode(newNode, node.Nodes,text);
                }
                // A matching node does not bring along its non-matching children. Only nodes that
                // match, or that have a matching descendant, are attached under FatherNode.
                if (newNode.Text.ToUpper().Contains(text.ToUpper()) || (newNode.Nodes != null && newNode.Nodes.Count > 0))
                {
                    FatherNode.Nodes.Add(newNode);
                }
            }
        }
        /// <summary>
        /// 关闭下拉模式
        /// </summary>
        private void HideResults()
        {
            // Closes the native list too, and clears the flag so the next OnDropDown rebuilds the
            // popup.
            this.DroppedDown = false;
            this.IsDroppedDown = false;
            this.treeView.Hide();
        }
        /// <summary>
        /// 打开下拉列表
        /// </summary>
        private void ShowResults()
        {
            // Only changes visibility. Expansion is applied by the VisibleChanged handler when
            // IsExpend is set.
            this.treeView.Visible = true;
        }
    }
}
