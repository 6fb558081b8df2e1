/*
 * Provides a tool strip of favorite entries that users fill by dragging DragDropData onto it, edit
 * in a pop-up tree window and store in a text file. Drops on the strip or on a top-level button go
 * through Create, which raises MenuCreating so handlers can adjust or cancel the item before it is
 * added, and clicks on non-custom entries are reported through DragDropDataClicked. The
 * right-aligned favorites button toggles the EditWindow, whose checked tree nodes drive deletions
 * back onto the strip. SaveTo writes one line per entry with parents before their children, and
 * LoadAndCheck rebuilds the strip in that order, resolving non-custom entries through a dictionary
 * the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.Utils;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace JALRITIA.DORVITEC.Controls
{
    public class Favorites : ToolStrip
    {
        private IContainer components;
        /// <summary>
        /// The right-aligned button that opens and closes the edit window; SaveTo, ToToolStrip and
        /// LoadAndCheck treat it as permanent and never save or delete it.
        /// </summary>
        private ToolStripButton favorites;
        /// <summary>
        /// Items the caller registers through FixedItems: LoadAndCheck re-adds them after clearing,
        /// while SaveTo and the edit window's delete pass skip them.
        /// </summary>
        private List<ToolStripItem> fixedItems;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the favorites button and wires its Click to Favorites_Click; AllowDrop is
        /// switched on here so OnDragEnter and OnDragDrop receive drags.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Favorites));
            this.favorites = new ToolStripButton();
            this.SuspendLayout();
            // 
            // favorites
            // 
            this.favorites.Alignment = ToolStripItemAlignment.Right;
            this.favorites.Image = JALRITIA.DORVITEC.Properties.Resources.Favorites;
            this.favorites.ImageTransparentColor = System.Drawing.Color.White;
            this.favorites.Margin = new Padding(0, 2, 2, 4);
            this.favorites.Name = "favorites";
            this.favorites.Size = new System.Drawing.Size(23, 19);
            this.favorites.Click += new EventHandler(Favorites_Click);
            // 
            // Favorites
            // 
            this.AllowDrop = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.GripMargin = new Padding(0);
            this.GripStyle = ToolStripGripStyle.Hidden;
            this.Items.AddRange(new ToolStripItem[] {
                this.favorites});
            this.Padding = new Padding(0);
            this.ResumeLayout(false);
        }

        public Favorites()
        {
            InitializeComponent();
            // Created after InitializeComponent, so the list starts empty and only holds what
            // callers add through FixedItems.
            this.fixedItems = new List<ToolStripItem>();
        }

        /// <summary>
        /// Raised before the edit window toggles; a handler that sets Cancel keeps the window in
        /// its current state.
        /// </summary>
        public event EventHandler<System.ComponentModel.CancelEventArgs> FavoritesClicked;

        [DefaultValue(false)]
        public bool BottomLine
        {
            get;
            set;
        }

        void Favorites_Click(object sender, EventArgs e)
        {
            var evt = new System.ComponentModel.CancelEventArgs();
            if (FavoritesClicked != null)
            {
                FavoritesClicked(this, evt);
            }
            // The window opens or closes only when no FavoritesClicked handler cancelled.
            if (!evt.Cancel)
            {
                this.AutoEditWindow();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!BottomLine)
            {
                // Width - 1 and Height - 1 leave out the last column and row: on a 100 by 25 strip
                // only x 0 to 98 and y 0 to 23 get painted.
                var rect = new Rectangle(0, 0,
                    this.Width - 1, this.Height - 1);
                e.Graphics.SetClip(rect);
            }

            base.OnPaint(e);
        }

        /// <summary>
        /// Attached by Create when AutoDropDownItem is set, so hovering a favorite opens its
        /// drop-down without a click.
        /// </summary>
        void ToolStripDropDownButton_MouseEnter(object sender, EventArgs e)
        {
            (sender as ToolStripDropDownItem).ShowDropDown();
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            // Only DragDropData payloads are accepted; anything else shows the no-drop cursor and
            // so never reaches OnDragDrop's creation path.
            if (e.Data.GetDataPresent(typeof(DragDropData)))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Raised by Create for every new item; the args type here is the nested
        /// Favorites.CancelEventArgs, which shadows the System.ComponentModel class inside this
        /// type.
        /// </summary>
        public event EventHandler<CancelEventArgs> MenuCreating;

        /// <summary>
        /// Builds a button or menu item for data, adds it to collection and returns it, or returns
        /// null when a MenuCreating handler cancels. A null parent means a top-level
        /// ToolStripDropDownButton; otherwise a ToolStripMenuItem inside that parent's drop-down.
        /// </summary>
        public ToolStripDropDownItem Create(DragDropData data,
            ToolStripItemCollection collection, ToolStripItem parent)
        {
            // Drag-and-drop and hover-open default to on; MenuCreating handlers may switch them
            // off, while Data and Parent have internal setters and stay as passed in for code
            // outside this assembly.
            CancelEventArgs createEvent = new CancelEventArgs()
            {
                AllowDrop = true,
                AutoDropDownItem = true,
                Data = data,
                Parent = parent
            };
            if (!data.IsCustom)
            {
                // Custom folders get no click handler, so only real entries raise
                // DragDropDataClicked.
                createEvent.OnClick = DoToolStripDropDownButtonClicked;
            }

            if (MenuCreating != null)
            {
                MenuCreating(this, createEvent);
            }

            if (!createEvent.Cancel)
            {
                ToolStripDropDownItem btn;
                // The values are read back from createEvent after the handlers ran, so changes a
                // handler makes to OnClick, AllowDrop or AutoDropDownItem take effect.
                if (createEvent.Parent == null)
                {
                    // An entry without its own image shows the folder resource; Tag keeps the
                    // DragDropData so clicks, saving and the edit tree can read it back.
                    btn = new ToolStripDropDownButton(createEvent.Data.Text,
                        createEvent.Data.Image == null
                        ? JALRITIA.DORVITEC.Properties.Resources.Floder
                        : createEvent.Data.Image, createEvent.OnClick)
                        {
                            Name = createEvent.Data.Name,
                            DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                            ToolTipText = createEvent.Data.ToolTipText,
                            AutoToolTip = !createEvent.Data.IsCustom,
                            ShowDropDownArrow = false,
                            Tag = createEvent.Data
                        };
                }
                else
                {
                    btn = new ToolStripMenuItem(createEvent.Data.Text,
                        createEvent.Data.Image == null
                        ? JALRITIA.DORVITEC.Properties.Resources.Floder
                        : createEvent.Data.Image, createEvent.OnClick)
                        {
                            Name = createEvent.Data.Name,
                            DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                            ToolTipText = createEvent.Data.ToolTipText,
                            AutoToolTip = !createEvent.Data.IsCustom,
                            Tag = createEvent.Data
                        };
                }
                if (createEvent.AutoDropDownItem)
                {
                    btn.MouseEnter += new EventHandler(ToolStripDropDownButton_MouseEnter);
                }

                // Only items with AllowDrop take drops, which lets new entries be nested under
                // them through ToolStripDropDownButtonDragDrop.
                if (createEvent.AllowDrop)
                {
                    btn.AllowDrop = true;
                    btn.DragEnter += new DragEventHandler(ToolStripDropDownButtonDragEnter);
                    btn.DragDrop += new DragEventHandler(ToolStripDropDownButtonDragDrop);
                }
                collection.Add(btn);
                return btn;
            }
            return null;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            if (e.Data.GetDataPresent(typeof(DragDropData)))
            {
                var data = e.Data.GetData(typeof(DragDropData)) as DragDropData;
                // Items are looked up by key, which is data.Name, so dropping an entry whose name
                // is already on the strip at top level is ignored.
                var item = Items[data.Name];
                if (item != null)
                {
                    return;
                }
                this.Create(data, this.Items, null);
            }
        }

        void ToolStripDropDownButtonDragEnter(object sender, DragEventArgs e)
        {
            var item = sender as ToolStripItem;
            // Only top-level buttons open on drag-over; menu items inside a drop-down are
            // ToolStripMenuItem and are left alone.
            if (item != null && item is ToolStripDropDownButton)
            {
                (item as ToolStripDropDownButton).ShowDropDown();
            }
        }

        /// <summary>
        /// Nests a dropped entry under a top-level button. Only ToolStripDropDownButton senders
        /// pass, so entries go at most one level deep.
        /// </summary>
        void ToolStripDropDownButtonDragDrop(object sender, DragEventArgs e)
        {
            DragDropData data = e.Data.GetData(typeof(DragDropData)) as DragDropData;
            var dropDownBtn = sender as ToolStripDropDownButton;
            if (dropDownBtn == null)
            {
                return;
            }
            // Find searches the drop-down recursively, so a name already under this button is not
            // added again.
            if (dropDownBtn.DropDownItems.Find(data.Name, true).Length == 0)
            {
                if (Create(data, dropDownBtn.DropDownItems, dropDownBtn) != null)
                {
                    // The arrow is shown only once the button really has a child, matching
                    // ToToolStrip, which hides it again when the last child is deleted.
                    dropDownBtn.ShowDropDownArrow = true;
                }
            }
        }

        void DoToolStripDropDownButtonClicked(object sender, EventArgs e)
        {
            // The sender is the clicked item, whose Tag Create set to the DragDropData; an item
            // without one reports nothing.
            var data = (sender as ToolStripItem).Tag as DragDropData;
            if (data == null)
            {
                return;
            }
            if (this.DragDropDataClicked != null)
            {
                this.DragDropDataClicked(sender, data);
            }
        }

        public List<ToolStripItem> FixedItems
        {
            get
            {
                return this.fixedItems;
            }
        }

        /// <summary>
        /// DragDropData derives from EventArgs so it can serve directly as this event's argument.
        /// </summary>
        public event EventHandler<DragDropData> DragDropDataClicked;

        /// <summary>
        /// Pop-up editor that mirrors the strip as a checkable tree; checked nodes are removed from
        /// the tree and then the matching items from the strip, and a text box adds new custom
        /// folders.
        /// </summary>
        class EditWindow : BaseForm
        {
            /// <summary>
            /// Nodes are keyed by the same Name as the strip items, which is how ToToolStrip
            /// matches them back.
            /// </summary>
            TreeView tree;
            ToolStrip topMenu;
            Favorites favorites;

            public EditWindow(Favorites favorites)
            {
                // Stored before InitializeComponent because its handlers refer to the owning
                // strip.
                this.favorites = favorites;
                this.InitializeComponent();
                this.CanSaveAttribute = false;
                this.ShowInTaskbar = false;
                this.WindowAnimateShowType = FlowControl.Window.CornerSpread;
                this.WindowAnimateCloseType = FlowControl.Window.Hide;
            }

            void InitializeComponent()
            {
                this.tree = new TreeView();
                this.topMenu = new ToolStrip();
                var deleteBtn = new ToolStripButton();
                var newFloderBtn = new ToolStripButton();
                var inputContorl = new ToolStripTextBox();
                var exitBtn = new ToolStripButton();

                this.topMenu.SuspendLayout();
                this.SuspendLayout();
                // 
                // deleteBtn
                // 
                deleteBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
                deleteBtn.Image = JALRITIA.DORVITEC.Properties.Resources.Cancel;
                deleteBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
                deleteBtn.Name = "toolStripButton1";
                deleteBtn.Size = new System.Drawing.Size(23, 22);
                deleteBtn.Click += new EventHandler(DeleteClick);
                // 
                // newFloderBtn
                // 
                newFloderBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
                newFloderBtn.Image = JALRITIA.DORVITEC.Properties.Resources.NewFloder;
                newFloderBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
                newFloderBtn.Name = "toolStripButton2";
                newFloderBtn.Size = new System.Drawing.Size(23, 22);
                newFloderBtn.Click += delegate(object s, EventArgs e)
                {
                    inputContorl.Visible = true;
                    inputContorl.Focus();
                };
                // 
                // inputContorl
                // 
                inputContorl.Name = "toolStripButton3";
                inputContorl.Visible = false;
                inputContorl.LostFocus += delegate(object s, EventArgs e)
                {
                    inputContorl.Visible = false;
                };
                inputContorl.KeyDown += new KeyEventHandler(NewFloderKeyDown);
                // 
                // exitBtn
                // 
                exitBtn.Alignment = ToolStripItemAlignment.Right;
                exitBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
                exitBtn.Image = JALRITIA.DORVITEC.Properties.Resources.Close;
                exitBtn.Name = "toolStripButton4";
                exitBtn.Size = new System.Drawing.Size(23, 22);
                exitBtn.Click += delegate(object s, EventArgs e)
                {
                    favorites.AutoEditWindow();
                };
                // 
                // tree
                // 
                this.tree.CheckBoxes = true;
                this.tree.FullRowSelect = true;
                this.tree.HideSelection = false;
                this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
                this.tree.Location = new System.Drawing.Point(2, 27);
                this.tree.Name = "tree";
                this.tree.Size = new System.Drawing.Size(296, 271);
                this.tree.TabIndex = 0;
                this.tree.BeforeSelect += delegate(object s, TreeViewCancelEventArgs e)
                {
                    e.Cancel = true;
                };
                // 
                // topMenu
                // 
                this.topMenu.BackColor = System.Drawing.Color.Transparent;
                this.topMenu.GripStyle = ToolStripGripStyle.Hidden;
                this.topMenu.Items.AddRange(new ToolStripItem[]{
                    newFloderBtn,
                    inputContorl,
                    deleteBtn,
                    exitBtn});
                this.topMenu.Location = new System.Drawing.Point(2, 2);
                this.topMenu.Name = "topMenu";
                this.topMenu.Size = new System.Drawing.Size(296, 25);
                this.topMenu.TabIndex = 1;

                // 
                // Form1
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(300, 300);
                this.Controls.Add(this.tree);
                this.Controls.Add(this.topMenu);
                this.Name = "FavoritesEditWindow";
                this.Text = "FavoritesEditWindow";

                this.topMenu.ResumeLayout(false);
                this.topMenu.PerformLayout();
                this.ResumeLayout(false);
                this.PerformLayout();
            }

            /// <summary>
            /// Returns true when any node in the subtree, other than ex, is checked; a node equal
            /// to ex is skipped together with all of its children.
            /// </summary>
            bool HashCheckedNode(TreeNodeCollection nodes, TreeNode ex)
            {
                foreach (TreeNode node in nodes)
                {
                    if (node != ex)
                    {
                        if (node.Checked)
                        {
                            return true;
                        }
                        else if (HashCheckedNode(node.Nodes, ex))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// A checked node is removed with its whole subtree and its children are not visited,
            /// so callback runs once per removed root, not per descendant.
            /// </summary>
            void RemoveCheckedNode(TreeNodeCollection nodes, Action<TreeNode> callback)
            {
                // Removals are gathered first and applied after the loop because the collection
                // cannot change while it is enumerated.
                var deleteNode = new List<TreeNode>();
                foreach (TreeNode node in nodes)
                {
                    if (node.Checked)
                    {
                        deleteNode.Add(node);
                        callback(node);
                    }
                    else
                    {
                        RemoveCheckedNode(node.Nodes, callback);
                    }
                }

                foreach (var node in deleteNode)
                {
                    nodes.Remove(node);
                }
            }

            /// <summary>
            /// On Enter, adds a top-level custom folder named after the typed text; an empty box
            /// just hides the text box.
            /// </summary>
            void NewFloderKeyDown(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Return)
                {
                    var inputControl = sender as ToolStripTextBox;
                    string floderName = inputControl.Text;
                    if (string.IsNullOrEmpty(floderName))
                    {
                        inputControl.Visible = false;
                        return;
                    }

                    // The item key comes from MD5.Code32 of the typed text, so typing the same
                    // folder name twice finds the existing item and adds nothing.
                    string name = MD5.Code32(floderName);
                    if (favorites.Items[name] == null)
                    {
                        var drag = new DragDropData()
                            {
                                Image = JALRITIA.DORVITEC.Properties.Resources.Floder,
                                IsCustom = true,
                                Name = name,
                                Text = floderName
                            };
                        // Created with no parent, so new folders always go on the strip itself;
                        // the tree is rebuilt afterwards so the folder appears in it.
                        favorites.Create(drag, favorites.Items, null);
                        inputControl.Visible = false;
                        InitDropDownItem();
                    }
                }
            }

            /// <summary>
            /// Removes every strip item whose Name has no node left at the same level of the tree,
            /// descending into drop-downs whose node survived; the favorites button and fixed items
            /// are never touched.
            /// </summary>
            void ToToolStrip(TreeNodeCollection nodes, ToolStripItemCollection items)
            {
                List<ToolStripItem> deleteToolStripItems = new List<ToolStripItem>();
                ToolStripItem firstOwnerItem = null;
                foreach (ToolStripItem item in items)
                {
                    if (item != favorites.favorites && !favorites.fixedItems.Contains(item))
                    {
                        // All items in one collection share the same owner, so keeping the last
                        // one seen is enough; on the strip itself the owner is null and the arrow
                        // step below is skipped.
                        firstOwnerItem = item.OwnerItem;
                        var node = nodes[item.Name];
                        if (node == null)
                        {
                            deleteToolStripItems.Add(item);
                        }
                        else if (item is ToolStripDropDownItem)
                        {
                            ToToolStrip(node.Nodes, (item as ToolStripDropDownItem).DropDownItems);
                        }
                    }
                }

                // Deferred removal for the same reason as in RemoveCheckedNode: the collection
                // must not change during the foreach.
                foreach (var item in deleteToolStripItems)
                {
                    items.Remove(item);
                }

                // Once a button's last child is deleted its drop-down arrow is hidden, as it was
                // before anything was dropped on it.
                if (firstOwnerItem != null && firstOwnerItem is ToolStripDropDownButton)
                {
                    var dropDownItem = firstOwnerItem as ToolStripDropDownButton;
                    if (dropDownItem.DropDownItems.Count == 0)
                    {
                        dropDownItem.ShowDropDownArrow = false;
                    }
                }
            }

            void DeleteClick(object sender, EventArgs e)
            {
                // The callback does nothing; only the tree removal matters before the strip is
                // synced.
                this.RemoveCheckedNode(this.tree.Nodes, new Action<TreeNode>(delegate(TreeNode node)
                {
                }));

                ToToolStrip(this.tree.Nodes, this.favorites.Items);
            }

            protected override void OnLoad(EventArgs e)
            {
                // The window is placed before the base load runs, and the tree is filled after it,
                // from the strip's current items.
                ConfirmLocation();
                base.OnLoad(e);
                InitDropDownItem();
            }

            protected override void OnShown(EventArgs e)
            {
                base.OnShown(e);
                // Following the owner form's LocationChanged keeps the window attached to the
                // strip while the form moves.
                favorites.FindForm().LocationChanged += new EventHandler(EditWindow_LocationChanged);
                // Copies the owner form's background image; if it has none the window falls back
                // to the ControlLight system color.
                if ((BackgroundImage = favorites.FindForm().BackgroundImage) == null)
                    BackColor = System.Drawing.SystemColors.ControlLight;
            }

            void EditWindow_LocationChanged(object sender, EventArgs e)
            {
                ConfirmLocation();
            }

            /// <summary>
            /// Lines up the window's right edge with the strip's right edge, 3 pixels higher: with
            /// the strip point at (400, 100), strip width 600 and window width 300 the window goes
            /// to (700, 97).
            /// </summary>
            public void ConfirmLocation()
            {
                Point location = favorites.PointToScreen(favorites.Location);
                this.Location = new System.Drawing.Point(location.X + favorites.Width - this.Width, location.Y - 3);
            }

            protected override void OnVisibleChanged(EventArgs e)
            {
                base.OnVisibleChanged(e);
                if (this.Visible)
                {
                    this.ConfirmLocation();
                }
            }

            /// <summary>
            /// A fresh ImageList and a cleared tree on every call, so rebuilding after a new folder
            /// leaves no stale nodes or images.
            /// </summary>
            void InitDropDownItem()
            {
                this.tree.ImageList = new ImageList();
                this.tree.Nodes.Clear();
                InitDropDownItem(this.favorites.Items,
                    this.tree.Nodes, this.tree.ImageList.Images);
            }

            /// <summary>
            /// Each item that carries DragDropData becomes a node keyed by its Name, with an image
            /// under that same key; items without one, such as the favorites button, are skipped
            /// together with their drop-downs.
            /// </summary>
            void InitDropDownItem(ToolStripItemCollection items,
                TreeNodeCollection nodes, ImageList.ImageCollection imgs)
            {
                foreach (ToolStripItem item in items)
                {
                    DragDropData data = item.Tag as DragDropData;
                    if (data != null)
                    {
                        imgs.Add(data.Name, data.Image == null
                            ? JALRITIA.DORVITEC.Properties.Resources.Floder : data.Image);
                        var node = new TreeNode(data.Text)
                        {
                            Name = data.Name,
                            SelectedImageKey = data.Name,
                            ImageKey = data.Name,
                            StateImageKey = data.Name,
                            Checked = false
                        };
                        nodes.Add(node);
                        if (item is ToolStripDropDownItem)
                        {
                            this.InitDropDownItem((item as ToolStripDropDownItem).DropDownItems,
                                node.Nodes, imgs);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null while the edit window is closed; AutoEditWindow uses that to decide between opening
        /// and closing.
        /// </summary>
        EditWindow editWindow;

        /// <summary>
        /// Toggles the editor: the first call creates and shows it owned by this strip's form, the
        /// next closes it and drops the reference, so each opening builds a new window and tree.
        /// </summary>
        public void AutoEditWindow()
        {
            if (this.editWindow == null)
            {
                editWindow = new EditWindow(this);
                editWindow.Show(this);
            }
            else
            {
                editWindow.Close();
                editWindow = null;
            }
        }

        /// <summary>
        /// Rewrites filePath from scratch: it creates the folder if needed or deletes an old file,
        /// then writes every saved entry as one line with each button's children right after it.
        /// </summary>
        public void SaveTo(string filePath)
        {
            FileInfo file = new FileInfo(filePath);
            if (!file.Exists)
            {
                if (!file.Directory.Exists)
                {
                    file.Directory.Create();
                }
            }
            else
            {
                file.Delete();
            }

            using (var writer = new ConfigLineWriter(Encoding.UTF8, file.FullName))
            {
                foreach (ToolStripItem item in this.Items)
                {
                    // The favorites button and fixed items are left out so LoadAndCheck can add
                    // them itself without duplicates.
                    if (item != this.favorites && !this.fixedItems.Contains(item))
                    {
                        DragDropData data = item.Tag as DragDropData;
                        if (data == null)
                        {
                            // An item without DragDropData is saved as a custom folder built from
                            // its Name and Text, so it comes back as a folder.
                            data = new DragDropData()
                            {
                                Name = item.Name,
                                Text = item.Text,
                                IsCustom = true
                            };
                        }
                        // Top-level lines have an empty parent field, which is how LoadAndCheck
                        // tells them from children.
                        data.PName = null;
                        writer.WriteLine(data.ToString());

                        // Only direct children of top-level buttons are written, each tagged with
                        // its parent's Name; images and Tag values are not part of the line.
                        if (item is ToolStripDropDownButton)
                        {
                            foreach (ToolStripItem subitem in (item as ToolStripDropDownButton).DropDownItems)
                            {
                                data = subitem.Tag as DragDropData;
                                if (data != null)
                                {
                                    data.PName = item.Name;
                                    writer.WriteLine(data.ToString());
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the strip from a file written by SaveTo: it clears everything, restores the
        /// favorites button and fixed items, then replays the lines. Custom folders come from the
        /// file itself, while other entries are created only if dic has their Name, using the
        /// dictionary's data.
        /// </summary>
        public void LoadAndCheck(string filePath,Dictionary<string, DragDropData> dic)
        {
            this.Items.Clear();
            this.Items.Add(this.favorites);
            this.Items.AddRange(this.fixedItems.ToArray());

            FileInfo file = new FileInfo(filePath);
            // A missing file leaves just the favorites button and fixed items.
            if (!file.Exists)
            {
                return;
            }
            using (var reader = new ConfigLineReader(filePath))
            {
                String line;
                // The last top-level item created; child lines attach to it, so the file's order
                // of parents before children is required.
                ToolStripDropDownItem parent = null;
                while ((line = reader.ReadLine()) != null)
                {
                    var data = new DragDropData();
                    // Any failure on a line, such as a malformed entry or a child without a
                    // parent, skips that line and the load goes on with the next.
                    try
                    {
                        data.From(line);
                        if (String.IsNullOrEmpty(data.PName))
                        {
                            if (data.IsCustom)
                            {
                                ToolStripDropDownItem btn = this.Create(data, this.Items, null);
                                // A cancelled Create keeps the previous parent, so following child
                                // lines attach to the previous folder.
                                if (btn != null)
                                {
                                    parent = btn;
                                }
                            }
                            else
                            {
                                DragDropData effectData;
                                if (dic.TryGetValue(data.Name, out effectData))
                                {
                                    ToolStripDropDownItem btn = this.Create(effectData, this.Items, null);
                                    if (btn != null)
                                    {
                                        parent = btn;
                                    }
                                }
                            }
                        }
                        else
                        {
                            DragDropData effectData;
                            if (dic.TryGetValue(data.Name, out effectData))
                            {
                                ToolStripDropDownItem btn = this.Create(effectData, parent.DropDownItems, parent);
                                if (btn != null && parent is ToolStripDropDownButton)
                                {
                                    (parent as ToolStripDropDownButton).ShowDropDownArrow = true;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        #region class DragDropData

        /// <summary>
        /// Carries one favorite entry: it is the drag payload, the Tag of the created item and a
        /// single line of the save file.
        /// </summary>
        public class DragDropData : EventArgs
        {
            /// <summary>
            /// Fields in a saved line are separated by a null character, which does not occur in
            /// ordinary names or text.
            /// </summary>
            const String SPLIT = "\0";

            /// <summary>
            /// Set only while saving or loading to the parent's Name; null or empty means a
            /// top-level entry.
            /// </summary>
            internal string PName
            {
                get;
                set;
            }

            public String Name
            {
                get;
                set;
            }

            public String Text
            {
                get;
                set;
            }

            public String ToolTipText
            {
                get;
                set;
            }

            public Image Image
            {
                get;
                set;
            }

            public object Tag
            {
                get;
                set;
            }

            public bool IsCustom
            {
                get;
                set;
            }

            /// <summary>
            /// Writes Name, PName, Text, ToolTipText and a 1 or 0 custom flag in that order: Name
            /// "a", no PName, Text "Docs", no tooltip and IsCustom true give a, empty, Docs, empty,
            /// 1 joined by the separator.
            /// </summary>
            public override string ToString()
            {
                var builder = new StringBuilder();
                builder.Append(this.Name);
                builder.Append(SPLIT);
                builder.Append(this.PName);
                builder.Append(SPLIT);
                builder.Append(this.Text);
                builder.Append(SPLIT);
                builder.Append(this.ToolTipText);
                builder.Append(SPLIT);
                builder.Append(IsCustom ? "1" : "0");
                return builder.ToString();
            }

            /// <summary>
            /// Reads a line produced by ToString; the first two fields are required, while missing
            /// later fields just leave their properties at the default. For the example line PName
            /// becomes an empty string, which LoadAndCheck treats as top level.
            /// </summary>
            internal void From(string str)
            {
                // StringSplitOptions.None keeps empty fields, so an empty PName or tooltip still
                // keeps its position.
                var vals = str.Split(new String[] { SPLIT }, StringSplitOptions.None);
                this.Name = vals[0];
                this.PName = vals[1];
                try
                {
                    this.Text = vals[2];
                }
                catch
                {
                }

                try
                {
                    this.ToolTipText = vals[3];
                }
                catch
                {
                }

                try
                {
                    this.IsCustom = "1".Equals(vals[4]);
                }
                catch
                {
                }
            }
        }

        #endregion

        #region class Favorites.CancelEventArgs

        /// <summary>
        /// Arguments for MenuCreating: handlers can cancel, turn off drop or hover behaviour, or
        /// replace the click handler before Create builds the item.
        /// </summary>
        public class CancelEventArgs : System.ComponentModel.CancelEventArgs
        {
            public bool AutoDropDownItem { get; set; }

            public ToolStripItem Parent
            {
                get;
                internal set;
            }

            public DragDropData Data
            {
                get;
                internal set;
            }

            public bool AllowDrop
            {
                get;
                set;
            }

            /// <summary>
            /// Set by Create to the click forwarder for non-custom entries only; it stays null for
            /// custom folders, so their items have no click handler.
            /// </summary>
            public EventHandler OnClick { get; set; }

            public CancelEventArgs()
            {
            }

            public CancelEventArgs(bool cancel)
                : base(cancel)
            {
            }
        }

        #endregion
    }
}
