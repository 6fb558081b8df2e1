using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Controls
{
    /// <summary>
    /// 下拉树的节点。
    /// </summary>
    public class ComboTreeNode
    {
        public ComboTreeNode()
        {
            Nodes = new ComboTreeNodeCollection();
            Name = Text = string.Empty;
        }

        public ComboTreeNode(string text)
            : this()
        {
            Text = text;
        }

        public string Name { get; set; }

        public string Text { get; set; }

        public object Tag { get; set; }

        /// <summary>
        /// 子节点。
        /// </summary>
        public ComboTreeNodeCollection Nodes { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// 下拉树的节点集合。
    /// </summary>
    public class ComboTreeNodeCollection : Collection<ComboTreeNode>
    {
        public void AddRange(IEnumerable<ComboTreeNode> nodes)
        {
            foreach (ComboTreeNode node in nodes)
            {
                Add(node);
            }
        }
    }

    /// <summary>
    /// 下拉部分为树的组合框。
    /// </summary>
    public class ComboTreeBox : ComboBox
    {
        private const int WM_LBUTTONDOWN = 0x201;
        private const int WM_LBUTTONDBLCLK = 0x203;

        private readonly TreeView treeView;
        private readonly ToolStripDropDown dropDown;
        private ComboTreeNode selectedNode;
        private bool expandAll;

        public ComboTreeBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Nodes = new ComboTreeNodeCollection();
            treeView = new TreeView { BorderStyle = BorderStyle.None, HideSelection = false };
            treeView.NodeMouseClick += TreeView_NodeMouseClick;
            treeView.KeyDown += TreeView_KeyDown;
            dropDown = new ToolStripDropDown { Padding = Padding.Empty, AutoClose = true };
            dropDown.Items.Add(new ToolStripControlHost(treeView) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false });
        }

        /// <summary>
        /// 根节点。
        /// </summary>
        [Browsable(false)]
        public ComboTreeNodeCollection Nodes { get; private set; }

        /// <summary>
        /// 选中的节点，null 表示未选。
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public ComboTreeNode SelectedNode
        {
            get { return selectedNode; }
            set
            {
                selectedNode = value;
                Items.Clear();
                if (value != null)
                {
                    Items.Add(value);
                    SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// 下拉树是否展开。
        /// </summary>
        [DefaultValue(false)]
        public new bool DroppedDown
        {
            get { return dropDown.Visible; }
            set
            {
                if (value)
                {
                    ShowTree();
                }
                else
                {
                    dropDown.Close();
                }
            }
        }

        /// <summary>
        /// 下拉时展开所有节点。
        /// </summary>
        public void ExpandAll()
        {
            expandAll = true;
            treeView.ExpandAll();
        }

        private void ShowTree()
        {
            if (!IsHandleCreated)
            {
                return;
            }
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            TreeNode selected = null;
            AddTreeNodes(treeView.Nodes, Nodes, ref selected);
            if (expandAll)
            {
                treeView.ExpandAll();
            }
            treeView.SelectedNode = selected;
            treeView.EndUpdate();
            treeView.Size = new Size(Width, Math.Max(DropDownHeight, ItemHeight * 4));
            dropDown.Items[0].Size = treeView.Size;
            dropDown.Show(this, 0, Height);
            treeView.Focus();
        }

        private void AddTreeNodes(TreeNodeCollection target, ComboTreeNodeCollection source, ref TreeNode selected)
        {
            foreach (ComboTreeNode node in source)
            {
                TreeNode tn = new TreeNode(node.Text) { Name = node.Name, Tag = node };
                target.Add(tn);
                if (node == selectedNode)
                {
                    selected = tn;
                }
                AddTreeNodes(tn.Nodes, node.Nodes, ref selected);
            }
        }

        private void Choose(TreeNode node)
        {
            if (node != null)
            {
                SelectedNode = node.Tag as ComboTreeNode;
            }
            dropDown.Close();
            Focus();
        }

        private void TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A click on the expand sign only opens the branch.
            if (e.Button == MouseButtons.Left && e.Node.Bounds.Contains(e.Location))
            {
                Choose(e.Node);
            }
        }

        private void TreeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Choose(treeView.SelectedNode);
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The tree drops down in place of the combo box's own list.
            if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_LBUTTONDBLCLK)
            {
                Focus();
                DroppedDown = !DroppedDown;
                return;
            }
            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                dropDown.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
