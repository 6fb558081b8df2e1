/*
 * Runs the management client's main window: a menu tree on the left, a tab area whose first tab is
 * the home page, a favorites bar on top and a status bar below. When first shown it creates the
 * network Sender and the Datas store, hands both to DataInit, and keeps the window disabled behind
 * an InitForm progress dialog while every service connects and logs in. LoginCount counts the
 * connections still waiting for authentication; when it reaches zero DataInit.Init loads the
 * initial data, and DataInit_InitOver hides the dialog and re-enables the window. Picking a menu
 * loads a control type from a DLL by reflection into a tab page cached by menu id, and a
 * double-clicked tab moves into its own floating window until that window closes. Incoming
 * messages correct the server clock, become home-page bulletins or go to Datas, while timers
 * refresh the network status and, when configuration allows, the member and fund counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Runtime;
using Menu = JALRITIA.DORVITEC.Manage.Runtime.Menu;
using TabControl = JALRITIA.DORVITEC.Controls.TabControl;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;

namespace JALRITIA.DORVITEC.Manage
{
    /// <summary>
    /// 客户端主界面
    /// </summary>
    public class ManagementClient : Controls.Form
    {
        /// <summary>
        /// Used by ConnectServices2String, which formats one line per service name held in
        /// connectServices.
        /// </summary>
        private const string ConnectServicesFormat = "{0}连接中...";
        /// <summary>
        /// System.Timers interval in milliseconds, so member and fund counts are requested every
        /// five seconds once DataInit_InitOver has started timerMemberAndFund.
        /// </summary>
        private const int TIMERMEMBERANDFUND_INTERVAL = 5000;
        /// <summary>
        /// Start offset sent with the count queries; each query asks for one row because only the
        /// total size is read from the reply.
        /// </summary>
        private const int TURN_PAGE_START = 0;
        /// <summary>
        /// Used only for the PageResult built locally in MemberResponse and FundResponse when a
        /// reply carries no data.
        /// </summary>
        private const int TURN_PAGE_LIMIT = 20;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView menuTreeView;
        private TabControl mainTabControl;
        private System.Windows.Forms.PictureBox miniSplit;
        private System.Windows.Forms.SplitContainer splitContainer;
        private JALRITIA.DORVITEC.Controls.StatusBarExtend statusBar;
        private JALRITIA.DORVITEC.Controls.Favorites favorites;
        private System.Windows.Forms.ToolStripComboBox languageToolStripComboBox;
        private System.Windows.Forms.ToolStripMenuItem autoSaveAttributes;
        private System.Windows.Forms.ToolStripMenuItem closeAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeRightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        /// <summary>
        /// Home-page control on tab index 0; it shares the menu tree's node collection, keeps the
        /// bulletin list that OnClosing saves, and loads quotations at the end of
        /// DataInit_InitOver.
        /// </summary>
        private FirstPageControl firstPageControl;

        private JALRITIA.Logs.Logger logger;
        /// <summary>
        /// Menu id to the TabPage built for it in MenuTreeAfterSelect; entries are only replaced,
        /// never removed, so a stale page is recognised by its disposal or missing parent rather
        /// than by a missing key.
        /// </summary>
        private Dictionary<long, TabPage> pages;
        private ToolStripButton toolBtnReflesh;
        private ToolStripButton toolBtnSet;
        /// <summary>
        /// Pop-up for fund messages, created lazily by ShowFundOutMsg and recreated when disposed;
        /// OnResize and OnSizeChanged keep it at the bottom right of this window.
        /// </summary>
        private MessageForm FundOutForm;
        /// <summary>
        /// Created on the first click of the tools button and reused by every later click.
        /// </summary>
        private ToolsForm toolForm;
        /// <summary>
        /// The network Sender, created in OnShown; event handlers whose parameter is also named
        /// sender must write this.sender to reach this field.
        /// </summary>
        private Sender sender;
        /// <summary>
        /// Message store created in OnShown; its string indexer is used to subscribe response
        /// handlers, and every incoming message that is not a bulletin goes to AddMessage.
        /// </summary>
        private Datas datas;
        private System.Timers.Timer timer;
        /// <summary>
        /// Progress dialog shown while connecting and initialising; a non-null Tag marks
        /// initialisation as still pending, and closing the dialog in that state closes the main
        /// window too.
        /// </summary>
        private InitForm initForm;
        /// <summary>
        /// Connections still awaiting authentication: starts at the number of addresses, drops by
        /// one per Sender_Login and rises on disconnects and on logins from another address;
        /// reaching zero starts data initialisation.
        /// </summary>
        private int LoginCount;
        /// <summary>
        /// Tab that was active before the current selection, so TabControl_Selected can deactivate
        /// it; null until the first selection change, when the home tab is deactivated instead.
        /// </summary>
        private TabPage lastSelected;
        /// <summary>
        /// Created in InitTimerMemberAndFund and replaced each time that method runs, so repeated
        /// initialisation never leaves two polling timers alive.
        /// </summary>
        private System.Timers.Timer timerMemberAndFund;
        /// <summary>
        /// Member and fund pop-ups are created on the first status-bar click and set back to null
        /// when closed, so the next click builds new ones.
        /// </summary>
        private MemberMessageForm2 memberCountForm;
        private FundMessageForm2 fundCountForm;

        /// <summary>
        /// One status line per connection key, joined by InitFormTextToString into the progress
        /// text; sender events write it from other threads, so every access takes its lock.
        /// </summary>
        private Dictionary<string, string> initFormText = new Dictionary<string, string>();
        /// <summary>
        /// Exchange buttons currently on the favorites bar; InitMarketTool removes and rebuilds
        /// them, and DataInit_InitOver relabels them under the same lock.
        /// </summary>
        private List<ToolStripButton> nowMarketTools = new List<ToolStripButton>();
        /// <summary>
        /// Names of services that have disconnected: a name is added once on disconnect and removed
        /// again when that service reconnects.
        /// </summary>
        private List<string> connectServices = new List<string>();
        /// <summary>
        /// Original back colour (index 0) and fore colour (index 1) of the highlighted menu node,
        /// saved by OnNodeSelected and restored by OnNodeDisSelected.
        /// </summary>
        private Color[] colors = new Color[2];
        /// <summary>
        /// Every fund message passed to ShowFundOutMsg is appended here with its display time.
        /// </summary>
        private List<MsgInfo> listMsgs = new List<MsgInfo>();

        public ManagementClient()
        {
            logger = Logs.LoggerManager.GetLogger(GetType());

            pages = new Dictionary<long, TabPage>();
            // The designer controls must exist before the loop below and the event wiring after
            // it, since all of them use fields that InitializeComponent assigns.
            InitializeComponent();
            // The options, logout, exit, help and about items belong to the title bar's system
            // menu, which opens from the window icon.
            foreach (Control control in Controls)
            {
                if (control is WindowTopBar)
                {
                    (control as WindowTopBar).SystemMenu.AddRange(new ToolStripItem[] { toolStripMenuItem1, toolStripSeparator2, toolStripMenuItem2, toolStripMenuItem3, toolStripSeparator3, toolStripMenuItem4, toolStripMenuItem5 });
                }
            }
            // The window is first disabled in OnShown (ShowInitForm): Mono creates the window of a
            // form disabled here disabled, and never enables it again for Application.Run's form.
            statusBar.DateTimeChanged += (s, e) =>
                                             {
                                                 // The status bar raises the event with the boxed
                                                 // DateTime as its sender; the as-cast gives null for
                                                 // anything else, and then nothing is copied.
                                                 var dt = s as DateTime?;
                                                 if (dt != null)
                                                 {
                                                     // Mirrors the status-bar clock, which
                                                     // Sender_MessageReceived corrects, into
                                                     // RuntimeValues so other code can read server time
                                                     // without the status bar.
                                                     RuntimeValues.ServerTime = dt.Value;
                                                 }
                                             };

            // The chosen Language goes into RuntimeValues.Language; the menus and title are
            // rebuilt by the LanguageChanged handler that OnShown subscribes to RuntimeValues.
            languageToolStripComboBox.SelectedIndexChanged += LanguageToolStripComboBox_SelectedIndexChanged;

            // These MessageBox members are set through the type, so every later MessageBox.Show,
            // including the logout, exit and error prompts, uses this window's skin.
            MessageBox.BackgroundImage = BackgroundImage;
            MessageBox.BackgroundImageLayout = BackgroundImageLayout;
            MessageBox.BackColor = BackColor;
            MessageBox.TopWindowBackgroundImage = TopWindowBackgroundImage;
            MessageBox.TopWindowBackgroundLayout = TopWindowBackgroundImageLayout;
            // The bottom strip of message boxes reuses the favorites bar's background image.
            MessageBox.TopWindowBottomBackgroundImage = favorites.BackgroundImage;

            ToolStripButton refleshToolStripButton = new ToolStripButton
            {
                Text = "刷新",
                Font = new Font("宋体", 9f, FontStyle.Underline, GraphicsUnit.Point, ((byte)(134))),
                DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                Alignment = ToolStripItemAlignment.Right,
                Image = Properties.Resources.刷新,
                ImageAlign = ContentAlignment.MiddleCenter
            };
            // Refresh runs DataInit.Init again and shows the progress dialog, so the window stays
            // disabled until DataInit_InitOver re-enables it.
            refleshToolStripButton.Click += (s, e) =>
            {
                ShowInitForm(true, true);
            };
            AddTopWindowBarItem(refleshToolStripButton);
            toolBtnReflesh = refleshToolStripButton;
            ToolStripButton settingToolStripButton = new ToolStripButton
            {
                Text = "工具",
                Font = new Font("宋体", 9f, FontStyle.Underline, GraphicsUnit.Point, ((byte)(134))),
                DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                Alignment = ToolStripItemAlignment.Right,
                Image = Properties.Resources.设置,
                ImageAlign = ContentAlignment.MiddleCenter
            };
            // Any exception thrown while creating or showing the tools dialog is ignored, and the
            // main window remains usable.
            settingToolStripButton.Click += (s, e) =>
            {
                try
                {
                    if (toolForm == null)
                    {
                        // Built once with the current datas and sender; later clicks show the same
                        // instance again.
                        toolForm = new ToolsForm(datas, sender, 0);
                    }
                    toolForm.ShowDialog(this);
                }
                catch (Exception) { }
            };
            AddTopWindowBarItem(settingToolStripButton);
            toolBtnSet = settingToolStripButton;
            statusBar.BulletinCountClicked += statusBar_BulletinCountClicked;
            // Without the member-edit permission, no click handler is attached and the member
            // counter is hidden; the polling in timerMemberAndFund_Elapsed checks the same flag.
            if (RuntimeValues.Configuration.CanCheckMemberEdit)
            {
                statusBar.MemberCountClicked += statusBar_memberCountClicked;
            }
            else
            {
                this.statusBar.MemberVisible = false;
            }

            // The fund counter follows the same rule, driven by the CanCheckFundOut flag.
            if (RuntimeValues.Configuration.CanCheckFundOut)
            {
                statusBar.FundCountClicked += statusBar_fundCountClicked;
            }
            else
            {
                statusBar.FundVisible = false;
            }
            // Every status-bar child except the bulletin, fund and member counters and their
            // images becomes a handle for dragging the window; those six keep their own click
            // behaviour.
            foreach (Control control in statusBar.Controls)
            {
                if (!control.Name.Equals("bulletinCount") && !control.Name.Equals("bulletinImage") &&
                    !control.Name.Equals("fundCount") && !control.Name.Equals("fundImage") &&
                    !control.Name.Equals("memberCount") && !control.Name.Equals("memberImage"))
                {
                    // The pressed control's mouse capture is released first so the message sent to
                    // the form's handle is not overridden by the control keeping the mouse input.
                    control.MouseDown += (s, e) =>
                    {
                        ((Control)s).Capture = false;
                        JALRITIA.DORVITEC.Controls.Win32.SendMessage(Handle, 0xA1, 2, 0);
                    };
                }
            }
            // The cast assigns System.Windows.Forms.Form.Icon directly, so the base window icon is
            // set even when Controls.Form declares an Icon member of its own.
            this.Icon = JALRITIA.DORVITEC.Properties.Resources.Logo;
            ((System.Windows.Forms.Form)this).Icon = JALRITIA.DORVITEC.Properties.Resources.Logo;
        }

        /// <summary>
        /// Releases the designer's component container and the Sender created in OnShown before
        /// letting the base form dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            sender.Dispose();
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Designer layout. The tab context menu holds five close items that
        /// TabPageContextMenuClick tells apart by their Name strings, so renaming one breaks its
        /// action. Tab page tabPage1, titled 首页, is index 0 and contains firstPageControl, whose
        /// Nodes share the menu tree's collection. The tree, tab control and favorites bar handlers
        /// set here drive all navigation, and KeyPreview lets OnKeyDown see Escape before the
        /// focused control does.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripSeparator toolStripButton7;
            System.Windows.Forms.ContextMenuStrip tabPageContextMenuStrip;
            System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
            System.Windows.Forms.ToolStripMenuItem closeOtherToolStripMenuItem;
            System.Windows.Forms.TabPage tabPage1;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManagementClient));
            this.firstPageControl = new FirstPageControl();
            this.closeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.autoSaveAttributes = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.menuTreeView = new System.Windows.Forms.TreeView();
            this.mainTabControl = new TabControl();
            this.statusBar = new JALRITIA.DORVITEC.Controls.StatusBarExtend();
            this.favorites = new JALRITIA.DORVITEC.Controls.Favorites();
            this.miniSplit = new System.Windows.Forms.PictureBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripButton7 = new System.Windows.Forms.ToolStripSeparator();
            tabPageContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            closeOtherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            tabPage1 = new System.Windows.Forms.TabPage();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            tabPageContextMenuStrip.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.mainTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.miniSplit)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripButton7
            // 
            toolStripButton7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            toolStripButton7.Name = "toolStripButton7";
            toolStripButton7.Size = new System.Drawing.Size(6, 26);
            // 
            // tabPageContextMenuStrip
            // 
            tabPageContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            closeToolStripMenuItem,
            closeOtherToolStripMenuItem,
            this.closeAllToolStripMenuItem,
            this.closeLeftToolStripMenuItem,
            this.closeRightToolStripMenuItem});
            tabPageContextMenuStrip.Name = "tabPageContextMenuStrip";
            tabPageContextMenuStrip.Size = new System.Drawing.Size(123, 114);
            tabPageContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.TabPageContextMenu_Opening);
            tabPageContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.TabPageContextMenuClick);
            // 
            // closeToolStripMenuItem
            // 
            closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            closeToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            closeToolStripMenuItem.Text = "关闭";
            // 
            // closeOtherToolStripMenuItem
            // 
            closeOtherToolStripMenuItem.Name = "closeOtherToolStripMenuItem";
            closeOtherToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            closeOtherToolStripMenuItem.Text = "关闭其他";
            // 
            // closeAllToolStripMenuItem
            // 
            this.closeAllToolStripMenuItem.Name = "closeAllToolStripMenuItem";
            this.closeAllToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.closeAllToolStripMenuItem.Text = "关闭所有";
            // 
            // closeLeftToolStripMenuItem
            // 
            this.closeLeftToolStripMenuItem.Name = "closeLeftToolStripMenuItem";
            this.closeLeftToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.closeLeftToolStripMenuItem.Text = "关闭左侧";
            // 
            // closeRightToolStripMenuItem
            // 
            this.closeRightToolStripMenuItem.Name = "closeRightToolStripMenuItem";
            this.closeRightToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.closeRightToolStripMenuItem.Text = "关闭右侧";
            // 
            // firstPageControl
            // 
            this.firstPageControl.Location = new System.Drawing.Point(0, 0);
            this.firstPageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firstPageControl.Nodes = this.menuTreeView.Nodes;
            this.firstPageControl.TreeNodeClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.FirstPageControl_TreeNodeClick);
            // 
            // tabPage1
            // 
            tabPage1.Location = new System.Drawing.Point(4, 26);
            tabPage1.Margin = new System.Windows.Forms.Padding(0);
            tabPage1.Padding = new System.Windows.Forms.Padding(0);
            tabPage1.Name = "tabPage1";
            tabPage1.Size = new System.Drawing.Size(804, 607);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "首页";
            tabPage1.UseVisualStyleBackColor = true;
            tabPage1.Controls.Add(this.firstPageControl);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(95, 6);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.languageToolStripComboBox,
            this.toolStripMenuItem6,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.autoSaveAttributes});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(98, 22);
            this.toolStripMenuItem1.Text = "选项";
            // 
            // languageToolStripComboBox
            // 
            this.languageToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.languageToolStripComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.languageToolStripComboBox.Name = "languageToolStripComboBox";
            this.languageToolStripComboBox.Size = new System.Drawing.Size(121, 23);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(181, 22);
            this.toolStripMenuItem6.Text = "声音提示";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.OnSoundSetting);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(181, 22);
            this.toolStripMenuItem8.Text = "密码设置";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.OnPasswordSetting);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(181, 22);
            this.toolStripMenuItem9.Text = "皮肤设置";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.OnSkinSetting);
            // 
            // autoSaveAttributes
            // 
            this.autoSaveAttributes.CheckOnClick = true;
            this.autoSaveAttributes.Name = "autoSaveAttributes";
            this.autoSaveAttributes.Size = new System.Drawing.Size(181, 22);
            this.autoSaveAttributes.Text = "自动保存窗体";
            this.autoSaveAttributes.CheckedChanged += new System.EventHandler(this.AutoSaveAttributes_CheckedChanged);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 79);
            this.splitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.menuTreeView);
            this.splitContainer.Panel1.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.mainTabControl);
            this.splitContainer.Panel2.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.splitContainer.Panel2.SizeChanged += new System.EventHandler(this.RightPanel_SizeChanged);
            this.splitContainer.Size = new System.Drawing.Size(1024, 609);
            this.splitContainer.SplitterDistance = 209;
            this.splitContainer.SplitterWidth = 3;
            this.splitContainer.TabIndex = 0;
            // 
            // menuTreeView
            // 
            this.menuTreeView.AllowDrop = true;
            this.menuTreeView.BackColor = System.Drawing.SystemColors.Control;
            this.menuTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuTreeView.FullRowSelect = true;
            this.menuTreeView.Location = new System.Drawing.Point(5, 0);
            this.menuTreeView.Margin = new System.Windows.Forms.Padding(0);
            this.menuTreeView.Name = "menuTreeView";
            this.menuTreeView.ShowNodeToolTips = true;
            this.menuTreeView.ShowRootLines = false;
            this.menuTreeView.Size = new System.Drawing.Size(204, 609);
            this.menuTreeView.TabIndex = 0;
            this.menuTreeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.MenuTreeViewCollapse);
            this.menuTreeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.MenuTreeViewExpand);
            this.menuTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.MenuTree_ItemDrag);
            this.menuTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.MenuTreeView_BeforeSelect);
            this.menuTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.MenuTreeAfterSelect);
            this.menuTreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.MenuTree_DragEnter);
            // 
            // mainTabControl
            // 
            this.mainTabControl.ContextMenuStrip = tabPageContextMenuStrip;
            this.mainTabControl.Controls.Add(tabPage1);
            this.mainTabControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabControl.HotTrack = true;
            this.mainTabControl.Location = new System.Drawing.Point(0, 0);
            this.mainTabControl.Margin = new System.Windows.Forms.Padding(0);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.Padding = new System.Drawing.Point(0, 0);
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.ShowToolTips = true;
            this.mainTabControl.Size = new System.Drawing.Size(807, 609);
            this.mainTabControl.TabCloseImage = ((System.Drawing.Image)(resources.GetObject("mainTabControl.TabCloseImage")));
            this.mainTabControl.TabIndex = 0;
            this.mainTabControl.CloseButtonDrawing += new System.EventHandler<TabControl.CancelEventArgs>(this.TabPage_CloseButtonDrawing);
            this.mainTabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.TabControl_Selected);
            this.mainTabControl.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.TabPage_Added);
            this.mainTabControl.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.TabPage_Removed);
            this.mainTabControl.DoubleClick += new System.EventHandler(this.TabPage_DoubleClick);
            // 
            // statusBar
            // 
            this.statusBar.BackColor = System.Drawing.Color.Transparent;
            this.statusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusBar.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.statusBar.Location = new System.Drawing.Point(0, 688);
            this.statusBar.Margin = new System.Windows.Forms.Padding(0);
            this.statusBar.Name = "statusBar";
            this.statusBar.ServerTime = new System.DateTime(2013, 10, 9, 14, 39, 58, 66);
            this.statusBar.Size = new System.Drawing.Size(1024, 17);
            this.statusBar.Status = null;
            this.statusBar.TabIndex = 2;
            this.statusBar.TimeFormat = "yyyy-MM-dd HH:mm:ss";
            this.statusBar.UserImage = null;
            this.statusBar.UserName = "";
            // 
            // favorites
            // 
            this.favorites.AllowDrop = true;
            this.favorites.AutoSize = false;
            this.favorites.BackColor = System.Drawing.Color.Transparent;
            this.favorites.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("favorites.BackgroundImage")));
            this.favorites.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.favorites.GripMargin = new System.Windows.Forms.Padding(0);
            this.favorites.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.favorites.Location = new System.Drawing.Point(0, 39);
            this.favorites.Name = "favorites";
            this.favorites.Padding = new System.Windows.Forms.Padding(0);
            this.favorites.Size = new System.Drawing.Size(1024, 40);
            this.favorites.TabIndex = 7;
            this.favorites.DragDropDataClicked += new System.EventHandler<JALRITIA.DORVITEC.Controls.Favorites.DragDropData>(this.Favorites_DragDropDataClicked);
            // 
            // miniSplit
            // 
            this.miniSplit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.miniSplit.ErrorImage = null;
            this.miniSplit.Image = ((System.Drawing.Image)(resources.GetObject("miniSplit.Image")));
            this.miniSplit.InitialImage = null;
            this.miniSplit.Location = new System.Drawing.Point(208, 344);
            this.miniSplit.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.miniSplit.Name = "miniSplit";
            this.miniSplit.Size = new System.Drawing.Size(3, 30);
            this.miniSplit.TabIndex = 1;
            this.miniSplit.TabStop = false;
            this.miniSplit.Click += new System.EventHandler(this.Close2LeftClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(95, 6);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(98, 22);
            this.toolStripMenuItem2.Text = "注销";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.OnLogout);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(98, 22);
            this.toolStripMenuItem3.Text = "退出";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.OnExit);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(105, 6);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(98, 22);
            this.toolStripMenuItem4.Text = "帮助";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.OnHelp);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(98, 22);
            this.toolStripMenuItem5.Text = "关于";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.OnAbout);
            // 
            // ManagementClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(139, 139, 139);
            this.CanSaveAttribute = true;
            this.ClientSize = new System.Drawing.Size(1024, 705);
            this.CloseableBox = true;
            this.Controls.Add(this.miniSplit);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.favorites);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IconHeight = 36;
            this.IconSize = new System.Drawing.Size(36, 36);
            this.IconWidth = 36;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.MinimumSize = new System.Drawing.Size(198, 23);
            this.Name = "ManagementClient";
            this.TopWindowBackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.TopWindowBackgroundImage")));
            this.TopWindowBackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.TopWindowBarHeight = 39;
            this.TopWindowBarSize = new System.Drawing.Size(1024, 39);
            this.TopWindowBarVisible = true;
            this.TopWindowBarWidth = 1024;
            this.Controls.SetChildIndex(this.favorites, 0);
            this.Controls.SetChildIndex(this.statusBar, 0);
            this.Controls.SetChildIndex(this.splitContainer, 0);
            this.Controls.SetChildIndex(this.miniSplit, 0);
            tabPageContextMenuStrip.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.mainTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.miniSplit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Rebuilds the exchange buttons on the favorites bar from DataInit.Exchanges; a call from
        /// a worker thread is re-run synchronously on the UI thread through Invoke.
        /// </summary>
        private void InitMarketTool()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(InitMarketTool));
                return;
            }
            lock (nowMarketTools)
            {
                // Old buttons are taken out of both Items and FixedItems before the list is
                // cleared, so a rebuild never duplicates a button.
                foreach (ToolStripButton tool in nowMarketTools)
                {
                    favorites.Items.Remove(tool);
                    favorites.FixedItems.Remove(tool);
                }
                nowMarketTools.Clear();
                // One local shared by every click lambda below, so clicking any button
                // un-highlights the button that was highlighted before.
                ToolStripButton selected = null;
                Color selectedColor = Color.FromArgb(0xFF, 0xA0, 0xA0, 0xA0);
                foreach (ExchangeInfo exchange in DataInit.Exchanges)
                {
                    // The ExchangeInfo rides in Tag; the click handler and DataInit_InitOver both
                    // read it back from there.
                    ToolStripButton item = new ToolStripButton(exchange.Name) { Alignment = ToolStripItemAlignment.Right, AutoSize = true, DisplayStyle = ToolStripItemDisplayStyle.ImageAndText, Tag = exchange };
                    item.Click += (s, e) =>
                    {
                        if (selected != null)
                        {
                            selected.BackColor = Color.Transparent;
                        }
                        selected = s as ToolStripButton;
                        selected.BackColor = selectedColor;
                        // Switching exchange stores its Id as the active market, refreshes the
                        // title and reloads all data with the progress dialog shown.
                        RuntimeValues.ActiveMarketId = ((s as ToolStripButton).Tag as ExchangeInfo).Id;
                        SetText();
                        ShowInitForm(true, true);
                    };
                    // Each new button goes to index 1 of Items and index 0 of FixedItems, ahead of
                    // the buttons added before it.
                    favorites.Items.Insert(1, item);
                    favorites.FixedItems.Insert(0, item);
                    nowMarketTools.Add(item);
                    // The first exchange whose Id equals RuntimeValues.DefaultMarket becomes
                    // active, without triggering another data reload since this runs in the middle
                    // of initialisation.
                    if (selected == null && exchange.Id.Equals(RuntimeValues.DefaultMarket))
                    {
                        selected = item;
                        selected.BackColor = selectedColor;
                        RuntimeValues.ActiveMarketId = exchange.Id;
                        SetText();
                    }
                }
            }
        }

        /// <summary>
        /// Joins the connection status lines, one per line, in the dictionary's enumeration order;
        /// C# locks are re-entrant, so callers that already hold initFormText can call it.
        /// </summary>
        private string InitFormTextToString()
        {
            StringBuilder value = new StringBuilder();
            lock (initFormText)
            {
                foreach (string text in initFormText.Values)
                {
                    value.AppendLine(text);
                }
            }
            return value.ToString();
        }

        /// <summary>
        /// Runs on the UI thread through a blocking Invoke. With init set, DataInit.Init runs and a
        /// positive return value becomes the progress maximum. With visible set and the dialog
        /// hidden, the dialog is marked pending, centred and shown, and this window is disabled.
        /// Before the window handle exists nothing happens, and exceptions are ignored.
        /// </summary>
        private void ShowInitForm(bool init, bool visible)
        {
            try
            {
                if (!IsHandleCreated)
                {
                    return;
                }
                Action<object> action = (o) =>
                    {
                        lock (initForm)
                        {
                            int max;
                            if (init)
                            {
                                // DataInit.Init returns the number of progress steps; zero or less
                                // leaves the previous maximum.
                                max = DataInit.Init();
                                if (max > 0)
                                {
                                    initForm.ProgressMax = max;
                                }
                            }
                            if (visible && !initForm.Visible)
                            {
                                initForm.SetInformation("初始化数据... ...");
                                // A non-null Tag tells the dialog's FormClosed handler that
                                // initialisation is still pending; DataInit_InitOver clears it
                                // again.
                                initForm.Tag = new object();
                                initForm.StartPosition = FormStartPosition.Manual;
                                // Centres the dialog over this window: main at (100, 50), 1024 by
                                // 705, dialog 400 by 200 gives X = 100 + 624 / 2 = 412 and Y = 50
                                // + 505 / 2 = 302 with integer division.
                                initForm.Location = new Point(Location.X + (Width - initForm.Width) / 2, Location.Y + (Height - initForm.Height) / 2);
                                Enabled = false;
                                // A minimized window is restored instead; OnResize then sees the
                                // window disabled with the dialog hidden and shows the dialog
                                // centred.
                                if (WindowState != FormWindowState.Minimized)
                                {
                                    initForm.Show(this);
                                }
                                else
                                {
                                    WindowState = FormWindowState.Normal;
                                }
                            }
                        }
                    };
                Invoke(action, this);
            }
            catch { }
        }

        /// <summary>
        /// Order matters here: the dialog must exist before any sender event writes to it, DataInit
        /// must receive Sender and Datas before Connect, because a login can start DataInit.Init,
        /// and every handler is attached before Connect so no early event is lost.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            initForm = new InitForm()
            {
                BackColor = Color.FromArgb(0xFF, 0x8B, 0x8B, 0x8B),
                Icon = this.Icon,
                TopWindowBackgroundImage = JALRITIA.DORVITEC.Properties.Resources.Skin_TopWindowBar,
                TopWindowBackgroundImageLayout = ImageLayout.Stretch,
                StartPosition = FormStartPosition.CenterParent,
                ShowInTaskbar = false,
                MinimizeBox = false,
                MaximizeBox = false,
                CloseableBox = false,
                WindowAnimateShowType = default(Controls.Form.AnimateWindowFlags)
            };
            initForm.FormClosed += (ss, ea) =>
                    {
                        // Closing the dialog while initialisation is still pending closes the
                        // whole client; BeginInvoke defers this until the dialog's own close
                        // processing has finished.
                        if ((ss as Controls.Form).Tag != null)
                        {
                            Action<object> action = (o) =>
                            {
                                // Mono does not close a disabled window.
                                Enabled = true;
                                Close();
                            };
                            BeginInvoke(action, this);
                        }
                    };
            // Shows the dialog and disables this window without loading data; loading starts only
            // after all logins succeed.
            ShowInitForm(false, true);
            base.OnShown(e);
            miniSplit.Image = JALRITIA.DORVITEC.Properties.Resources.MiniLeft;
            // Subscribed before the combo box selection is set below, so a language change raised
            // by that first selection already reaches LanguageChanged and builds the title and
            // menus.
            RuntimeValues.LanguageChanged += LanguageChanged;
            languageToolStripComboBox.Items.AddRange(Language.All);
            languageToolStripComboBox.SelectedItem = RuntimeValues.Language;
            statusBar.UserName = RuntimeValues.UserId;
            sender = new Sender();
            this.initFormText.Clear();
            // Seeds one pending line per address that must connect, keyed as the sender keys it,
            // so later connection events overwrite the matching line.
            foreach (var item in this.sender.NeedConnectAddress)
            {
                this.initFormText[item.Key] = item.Value.Name + "连接中... ...";
            }
            // Every seeded address still has to authenticate; Sender_Login counts this down to
            // zero.
            LoginCount = initFormText.Count;
            datas = Data.Datas.Create();
            DataInit.Sender = this.sender;
            DataInit.Datas = datas;
            DataInit.DataIniting += DataInit_DataIniting;
            DataInit.DataInited += DataInit_DataInited;
            DataInit.InitOver += DataInit_InitOver;
            sender.MessageReceived += Sender_MessageReceived;
            sender.Connecting += Sender_Connecting;
            sender.Connected += Sender_Connected;
            sender.DisConnected += Sender_DisConnected;
            sender.ConnectIniting += Sender_ConnectIniting;
            sender.ConnectInited += Sender_ConnectInited;
            sender.Login += Sender_Login;
            sender.Exceptioned += Sender_Exceptioned;
            sender.OtherAddressLogined += Sender_OtherAddressLogined;
            sender.Connect();
            // Refreshes the network-delay indicator every five seconds; System.Timers raises
            // Elapsed on a thread-pool thread.
            timer = new System.Timers.Timer(5000);
            timer.AutoReset = true;
            timer.Elapsed += Timer_Elapsed;
            // Shows the current delay at once instead of waiting for the first tick; the NetDelay
            // object is locked the same way in Timer_Elapsed and Sender_Login.
            lock (sender.NetDelay)
            {
                statusBar.FlashNetworkStatus(sender.NetDelay);
            }
            timer.Start();
        }

        /// <summary>
        /// 获取连接的信息
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        private ConnectionAddress GetConnectionAddress(ServiceMode mode)
        {
            // Turns a ServiceMode into its ConnectionAddresses key: a value of one digit becomes
            // that digit as text, a longer value becomes the character with that code. For example
            // 5 gives "5", while 65 gives "A".
            ConnectionAddress result;
            string key;
            if (((int)mode).ToString().Length > 1)
            {
                key = ((char)(int)mode).ToString();
            }
            else
            {
                key = ((int)mode).ToString();
            }
            result = RuntimeValues.ConnectionAddresses[key];
            return result;
        }

        /// <summary>
        /// Shows which service DataInit is loading, using the address name when there is one and
        /// the ServiceMode name otherwise.
        /// </summary>
        private void DataInit_DataIniting(JALRITIA.DataEventArgs<ServiceMode, string> obj)
        {
            ConnectionAddress address = GetConnectionAddress(obj.Data1);
            string text = obj.Data1.ToString();
            if (address != null)
            {
                text = address.Name;
            }
            initForm.SetInformation("初始化 " + text + "...");
        }
        /// <summary>
        /// Data3 is the result code, with 0 for success, Data4 the progress value and Data2 a code
        /// string; success for "505" while no market is active builds the exchange buttons.
        /// </summary>
        private void DataInit_DataInited(JALRITIA.DataEventArgs<ServiceMode, string, int, int> obj)
        {
            ConnectionAddress address = GetConnectionAddress(obj.Data1);
            string text = obj.Data1.ToString();
            if (address != null)
            {
                text = address.Name;
            }
            if (obj.Data3 == 0)
            {
                if ("505".Equals(obj.Data2) && RuntimeValues.ActiveMarketId == null)
                {
                    InitMarketTool();
                }
                initForm.SetInformation("收到 " + text + " 初始数据.");
                initForm.SetProgress(obj.Data4);
            }
            else
            {
                initForm.SetInformation("初始化 " + text + " 失败.");
            }
        }
        /// <summary>
        /// Runs once DataInit has finished everything, synchronously on the UI thread. Clearing Tag
        /// first stops a later dialog close from closing the client; then the texts are cleared,
        /// progress reset, the dialog hidden and the window enabled, and DoEvents lets it repaint
        /// before the remaining work.
        /// </summary>
        private void DataInit_InitOver(object obj)
        {
            Invoke(new Action<object>((o) =>
            {
                initForm.Tag = null;
                lock (initFormText)
                {
                    initFormText.Clear();
                }
                initForm.ProgressMin = 0;
                initForm.ProgressValue = 0;
                initForm.SetInformation("");
                initForm.Hide();
                Enabled = true;
                Application.DoEvents();
                ExchangeInfo exchange;
                lock (nowMarketTools)
                {
                    foreach (ToolStripButton item in this.nowMarketTools)
                    {
                        exchange = item.Tag as ExchangeInfo;
                        if (exchange != null)
                        {
                            // Appends the exchange's currency: an exchange "X" whose currency name
                            // is "Y" shows as "X(币种:Y)".
                            item.Text = exchange.Name + string.Format("({0})", ("币种:" + DataInit.GetCurrencyName(exchange.CurId, "-")));
                        }
                    }
                }
                // Bulletins received during initialisation are moved to the home page, then the
                // list is cleared so they are not added again.
                if (DataInit.BulletinsUnRead != null && DataInit.BulletinsUnRead.Count > 0)
                {
                    lock (DataInit.BulletinsUnRead)
                    {
                        // Walks from the last index down to 0, so the last unread bulletin is
                        // added first.
                        for (int i = DataInit.BulletinsUnRead.Count - 1; i >= 0; i--)
                        {
                            firstPageControl.AddBulletin(DataInit.BulletinsUnRead[i]);
                            firstPageControl.WriteBulletin(DataInit.BulletinsUnRead[i]);
                        }
                        DataInit.BulletinsUnRead.Clear();
                    }
                }
                // Count polling starts only when at least one of the two permissions is granted;
                // each tick checks them again separately.
                if (RuntimeValues.Configuration.CanCheckFundOut || RuntimeValues.Configuration.CanCheckMemberEdit)
                {
                    InitTimerMemberAndFund();
                }
                firstPageControl.InitQuotation();
            }), this);
        }

        /// <summary>
        /// Builds one "…连接中..." line for every service name still recorded as disconnected.
        /// </summary>
        private string ConnectServices2String()
        {
            StringBuilder value = new StringBuilder();
            lock (connectServices)
            {
                foreach (string connectService in connectServices)
                {
                    value.AppendLine(string.Format(ConnectServicesFormat, connectService));
                }
            }
            return value.ToString();
        }

        /// <summary>
        /// The sender parameter shadows the field, so the Sender is reached through this.sender;
        /// this runs on a thread-pool thread.
        /// </summary>
        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (this.sender.NetDelay)
            {
                statusBar.FlashNetworkStatus(this.sender.NetDelay);
            }
        }
        /// <summary>
        /// Overwrites only this connection's status line, then redraws the whole multi-line text.
        /// </summary>
        private void Sender_Connecting(object sender, JALRITIA.DataEventArgs<ConnectionAddress> e)
        {
            if (e.Data != null)
            {
                lock (initFormText)
                {
                    initFormText[e.Data.Id] = e.Data.Name + " 连接中... ";
                    initForm.SetInformation(InitFormTextToString());
                }
            }
        }

        /// <summary>
        /// A successful connection also clears the service from the disconnected list.
        /// </summary>
        private void Sender_Connected(object sender, JALRITIA.DataEventArgs<ConnectionAddress> e)
        {
            if (e.Data != null)
            {
                lock (initFormText)
                {
                    initFormText[e.Data.Id] = e.Data.Name + " 已连接. ";
                    initForm.SetInformation(InitFormTextToString());
                }
                lock (connectServices)
                {
                    connectServices.Remove(e.Data.Name);
                }
            }
        }

        /// <summary>
        /// A drop shows the dialog again and disables the window without reloading data, records
        /// the service once in connectServices, and adds one to LoginCount because this connection
        /// must authenticate again. For example, three connections all logged in leave the count at
        /// 0; one drop raises it to 1, and that service's next login returns it to 0 and reloads
        /// the data.
        /// </summary>
        private void Sender_DisConnected(object sender, JALRITIA.DataEventArgs<ConnectionAddress> e)
        {
            Action<int> action = null;
            if (e.Data == null)
            {
                return;
            }
            lock (connectServices)
            {
                if (!connectServices.Contains(e.Data.Name))
                {
                    connectServices.Add(e.Data.Name);
                }
            }
            if (e.Data != null)
            {
                ShowInitForm(false, true);
                int count;
                lock (initFormText)
                {
                    initFormText[e.Data.Id] = e.Data.Name + " 连接断开. ";
                    initForm.SetInformation(InitFormTextToString());
                    LoginCount++;
                    count = LoginCount;
                }
                try
                {
                    if (action == null)
                    {
                        action = (o) =>
                        {
                            initForm.ProgressMax = o;
                        };
                    }
                    // The new count becomes the dialog's progress maximum on the UI thread;
                    // exceptions from Invoke are ignored.
                    Invoke(action, count);
                }
                catch { }
            }
        }

        /// <summary>
        /// Status line while the connection sets itself up; Sender_ConnectInited follows with the
        /// authentication step.
        /// </summary>
        private void Sender_ConnectIniting(object sender, JALRITIA.DataEventArgs<ConnectionAddress> e)
        {
            if (e.Data != null)
            {
                lock (initFormText)
                {
                    initFormText[e.Data.Id] = e.Data.Name + " 连接初始化... ";
                    initForm.SetInformation(InitFormTextToString());
                }
            }
        }

        private void Sender_ConnectInited(object sender, JALRITIA.DataEventArgs<ConnectionAddress> e)
        {
            if (e.Data != null)
            {
                lock (initFormText)
                {
                    initFormText[e.Data.Id] = e.Data.Name + " 连接初始化完毕.用户认证... ";
                    initForm.SetInformation(InitFormTextToString());
                }
            }
        }

        /// <summary>
        /// Each authenticated connection takes one off LoginCount. The last one, taking it from 1
        /// to 0, reloads data with the dialog shown.
        /// </summary>
        private void Sender_Login(object sender, JALRITIA.DataEventArgs<ConnectionAddress> e)
        {
            lock (this.sender.NetDelay)
            {
                statusBar.FlashNetworkStatus(this.sender.NetDelay);
            }
            if (e.Data != null)
            {
                bool init = false;
                lock (initFormText)
                {
                    initFormText[e.Data.Id] = e.Data.Name + " 用户通过认证. ";
                    initForm.SetInformation(InitFormTextToString());
                    if ((--LoginCount) == 0)
                    {
                        init = true;
                    }
                }
                // Called after the lock is released, so the blocking Invoke to the UI thread is
                // not made while initFormText is held; DataInit_InitOver takes that lock on the UI
                // thread.
                if (init)
                {
                    ShowInitForm(true, true);
                }
            }
        }
        /// <summary>
        /// Shows the exception through BeginInvoke, so the sender's thread does not wait for the
        /// modal box; a null address is labelled 未知.
        /// </summary>
        private void Sender_Exceptioned(object sender, JALRITIA.DataEventArgs<ConnectionAddress, Exception> e)
        {
            BeginInvoke(new EventHandler<JALRITIA.DataEventArgs<ConnectionAddress, Exception>>((s, o) =>
                {
                    MessageBox.Show(this, "[" + (e.Data1 == null ? "未知" : e.Data1.Name) + "] " + o.Data2.Message, "错误", MessageBoxIcon.Error, "确定");
                }), sender, e);
        }
        /// <summary>
        /// A login of the same user from elsewhere writes Data2 under key Data1, shows the dialog
        /// and waits for one more login; a null or empty key is ignored.
        /// </summary>
        private void Sender_OtherAddressLogined(object sender, JALRITIA.DataEventArgs<string, string> e)
        {
            Action<int> action = null;
            if (!string.IsNullOrEmpty(e.Data1))
            {
                lock (initFormText)
                {
                    ShowInitForm(false, true);
                    initFormText[e.Data1] = e.Data2;
                    initForm.SetInformation(InitFormTextToString());
                    LoginCount++;
                    try
                    {
                        if (action == null)
                        {
                            action = (o) =>
                            {
                                initForm.ProgressMax = o;
                            };
                        }
                        Invoke(action, LoginCount);
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// 收到消息
        /// </summary>
        /// <param name="sender">发送对象</param>
        /// <param name="e">消息数据</param>
        private void Sender_MessageReceived(object sender, JALRITIA.DataEventArgs<string, Net.Message> e)
        {
            // Handles every incoming message: a response first corrects the status-bar clock, then
            // the message is routed by its "35" header value. Any exception is logged and not
            // rethrown, so one bad message does not stop later ones.
            try
            {
                #region 处理服务器时间
                // Only responses carry a send time that can be matched; a send time of 0 means the
                // sender has no record for this message, and the clock is left alone.
                if (!JALRITIA.Net.Packet.IsRequest(e.Data2))
                {
                    try
                    {
                        long sendTimeTicks = this.sender.GetMessageSendTimeTicks(e.Data2);
                        if (sendTimeTicks != 0L)
                        {
                            long localTimeTicks = DateTime.Now.Ticks;
                            long serverTimeTicks = e.Data2.Header.GetDate("122").Ticks;
                            long requestTimeTicks = e.Data2.Header.GetDate("52").Ticks;
                            // d1 is the header "122" date minus the local send time, d2 is local
                            // now minus the header "52" date. If d1 is negative or 1, all of d1 +
                            // d2 is clock offset; else if d2 is negative or 1, all of it is delay;
                            // else it is split in half. For example d1 = 300 and d2 = 500 ticks
                            // give a delay of 400 and an offset of 400; with 801 the offset is
                            // 401.
                            long serverTimeDeviation = serverTimeTicks - sendTimeTicks;
                            long requestTimeDeviation = localTimeTicks - requestTimeTicks;
                            long networkDelayTimeTicks;
                            long serverTimeDeviationRemainTicks;
                            if (serverTimeDeviation < 0 || serverTimeDeviation == 1)
                            {
                                networkDelayTimeTicks = 0;
                                serverTimeDeviationRemainTicks = serverTimeDeviation + requestTimeDeviation;
                            }
                            else if (requestTimeDeviation < 0 || requestTimeDeviation == 1)
                            {
                                networkDelayTimeTicks = serverTimeDeviation + requestTimeDeviation;
                                serverTimeDeviationRemainTicks = 0;
                            }
                            else if (serverTimeDeviation > 0 || requestTimeDeviation > 0)
                            {
                                networkDelayTimeTicks = (serverTimeDeviation + requestTimeDeviation) / 2;
                                serverTimeDeviationRemainTicks = serverTimeDeviation + requestTimeDeviation - networkDelayTimeTicks;
                            }
                            else
                            {
                                networkDelayTimeTicks = serverTimeDeviationRemainTicks = 0;
                            }
                            // The displayed server time is the header "52" date moved by the
                            // remaining offset in ticks.
                            statusBar.ServerTime = e.Data2.Header.GetDate("52").AddTicks(serverTimeDeviationRemainTicks);
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Error("Sender_MessageReceived(计算服务器时间):" + ex);
                    }
                }
                #endregion

                #region
                // Messages whose "35" header is "910" are bulletins; all others go to datas, where
                // handlers subscribed through its indexer receive them.
                if (e.Data2.Header.GetString("35").Equals("910"))
                {
                    logger.Debug(e.Data2.ToString());
                    JALRITIA.DORVITEC.Manage.Data.Trade.Bulletin.BulletinInfo bulletin = ParseBulletin(e.Data2);
                    if (bulletin != null)
                    {
                        // A parsed bulletin goes into the home-page list, is written on the home
                        // page, and its content scrolls in the status bar.
                        firstPageControl.AddBulletin(bulletin);
                        firstPageControl.WriteBulletin(bulletin);
                        statusBar.AddBulletinTextOnly(bulletin.Content);
                    }
                }
                else
                {
                    //其他消息
                    datas.AddMessage(e.Data2);
                }
                #endregion
            }
            catch (Exception ex)
            {
                logger.Error("Sender_MessageReceived:" + ex);
            }
        }

        /// <summary>
        /// 将要关闭
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The base call may cancel closing; the shutdown steps below run only when it does
            // not.
            base.OnClosing(e);
            if (!e.Cancel)
            {
                DORVITECControl.FireInactive(this, this);
                if (mainTabControl != null)
                {
                    // Index 0 is the home page, so only the menu tabs from index 1 onward have
                    // their layout saved.
                    if (mainTabControl.TabPages.Count > 1)
                    {
                        for (int i = 1; i < mainTabControl.TabPages.Count; i++)
                        {
                            AttributeSaver.Save(mainTabControl.TabPages[i], mainTabControl);
                        }
                    }
                }

                try
                {
                    timer.Stop();
                }
                catch { }
                // The network timer is stopped first and then the connections are closed; a
                // failure stopping the timer is ignored.
                sender.Close();
                #region 保存收藏
                try
                {
                    string userDir = RuntimeValues.Configuration.GetUserDir(RuntimeValues.UserId, RuntimeValues.Language.Locale);
                    // Favorites go to the per-user, per-locale folder, the same file that
                    // InitMenus loads.
                    favorites.SaveTo(userDir + "favorites");
                }
                catch { }
                #endregion

                #region 保存公告数据
                try
                {
                    if (this.firstPageControl.Bulletins != null && this.firstPageControl.Bulletins.Count > 0)
                    {
                        // One file per local day, named Bulletin_ followed by yyyyMMdd, in the
                        // user's Bulletin folder.
                        string bulletinPath = RuntimeValues.Configuration.GetUserDir(RuntimeValues.UserId, "Bulletin") + "Bulletin_" + DateTime.Now.ToString("yyyyMMdd");
                        if (!System.IO.File.Exists(bulletinPath))
                        {
                            System.IO.File.Create(bulletinPath).Close();
                        }
                        // Append is false, so each close rewrites the file with the current
                        // bulletins.
                        using (System.IO.StreamWriter writer = new System.IO.StreamWriter(bulletinPath, false))
                        {
                            // Keeps at most the last five: with 8 bulletins size is 5 and i runs
                            // from 3 to 7; with 3 it runs from 0 to 2.
                            int size = this.firstPageControl.Bulletins.Count > 5 ? 5 : this.firstPageControl.Bulletins.Count;
                            for (int i = this.firstPageControl.Bulletins.Count - size; i < this.firstPageControl.Bulletins.Count; i++)
                            {
                                JALRITIA.DORVITEC.Manage.Data.Trade.Bulletin.BulletinInfo bulletin = this.firstPageControl.Bulletins[i];
                                if (bulletin != null)
                                {
                                    // A bulletin without a time writes an empty time field.
                                    writer.WriteLine(
                                        string.Format(
                                            this.firstPageControl.FormatWriteBulletin,
                                            bulletin.Time.HasValue ? bulletin.Time.Value.ToString("yyyy-MM-dd HH:mm:ss") : "",
                                            bulletin.Title,
                                            bulletin.Content));
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex.ToString());
                }
                #endregion
            }
        }

        /// <summary>
        /// Loads stored bulletins of the form time#title#content into the home page before it is
        /// shown. An entry with any other number of '#' parts, including content that itself holds
        /// a '#', is skipped, as is one whose time is not exactly yyyy-MM-dd HH:mm:ss.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (RuntimeValues.Bulletins != null && RuntimeValues.Bulletins.Count > 0)
            {
                foreach (string strBulletin in RuntimeValues.Bulletins)
                {
                    if (strBulletin.Split('#').Length == 3)
                    {
                        try
                        {
                            DateTime time = DateTime.ParseExact(strBulletin.Split('#')[0], "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
                            string title = strBulletin.Split('#')[1];
                            string content = strBulletin.Split('#')[2];
                            this.firstPageControl.AddBulletin(new JALRITIA.DORVITEC.Manage.Data.Trade.Bulletin.BulletinInfo()
                            {
                                Title = title,
                                Content = content,
                                Time = time
                            });
                        }
                        catch { }
                    }
                }
            }
        }
        private void LanguageToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An item that is not a Language sets the value to null.
            RuntimeValues.Language = languageToolStripComboBox.SelectedItem as Language;
        }

        private void SetText()
        {
            // Title is product name, " v" and version: product "P" and version "1.2" give "P
            // v1.2".
            this.Text = string.Format("{0} v{1}", RuntimeValues.ProductName, RuntimeValues.Configuration.Version);
        }

        /// <summary>
        /// Order of a language switch: title, auto-save check box, menu rebuild (posted with
        /// BeginInvoke, so it runs later), culture pushed to every control, then window attributes
        /// for the new locale loaded and applied to this form.
        /// </summary>
        private void LanguageChanged(object sender, LanguageArgs e)
        {
            SetText();
            // Changing Checked here raises AutoSaveAttributes_CheckedChanged, which writes the
            // same value back and saves the preset.
            autoSaveAttributes.Checked = RuntimeValues.UserPerset.AutoSave;
            InitMenus(e);
            DORVITECControl.FireCultureInfoChange(this, e.New.ToCultureInfo(), this);
            string userDir = RuntimeValues.Configuration.GetUserDir(RuntimeValues.UserId, RuntimeValues.Language.Locale);
            AttributeSaver.LoadFrom(userDir + "window");
            AttributeSaver.FormActive(this);
        }

        private void AutoSaveAttributes_CheckedChanged(object sender, EventArgs e)
        {
            // Also sets CanSaveAttribute, which decides whether TabPage_Added and TabPage_Removed
            // load and save tab layouts.
            CanSaveAttribute = RuntimeValues.UserPerset.AutoSave = autoSaveAttributes.Checked;
            RuntimeValues.UserPerset.Save();
        }

        /// <summary>
        /// Builds one tree node for a menu and records a DragDropData for it in the given
        /// dictionary, which shadows the datas field. A menu without an icon uses the defaults;
        /// with one, the image key is the MD5.Code16 of its path, so the same path always gives the
        /// same key.
        /// </summary>
        private TreeNode CreateMenuNode(Menu menu, Dictionary<string, Controls.Favorites.DragDropData> datas, string defaultImageKey, Image defaultImage, string selectedDefaultImageKey, Image selectedDefaultImage)
        {
            Image icon;
            Image selectedIcon;
            string imageKey;
            string selectedImageKey;
            if (string.IsNullOrEmpty(menu.Icon))
            {
                imageKey = defaultImageKey;
                selectedImageKey = selectedDefaultImageKey;
                icon = defaultImage;
                selectedIcon = selectedDefaultImage;
            }
            else
            {
                imageKey = Utils.MD5.Code16(menu.Icon);
                try
                {
                    // Menu icon paths are relative to RuntimeValues.Home; when loading fails, the
                    // default image is used for the favorites entry.
                    icon = Image.FromFile(RuntimeValues.Home + menu.Icon);
                    menuTreeView.ImageList.Images.Add(imageKey, icon);
                }
                catch
                {
                    icon = defaultImage;
                }

                // Without its own selected icon, a node uses its normal icon when selected.
                if (string.IsNullOrEmpty(menu.SelectedIcon))
                {
                    selectedImageKey = imageKey;
                    selectedIcon = icon;
                }
                else
                {
                    selectedImageKey = Utils.MD5.Code16(menu.SelectedIcon);
                    try
                    {
                        selectedIcon = Image.FromFile(menu.SelectedIcon);
                        menuTreeView.ImageList.Images.Add(selectedImageKey, selectedIcon);
                    }
                    catch
                    {
                        selectedIcon = icon;
                    }
                }
            }
            // The node Name is the menu id as text; tab pages use the same Name, which lets tabs
            // and tree nodes find each other.
            TreeNode node = new TreeNode(menu.Name)
            {
                Name = menu.Id.ToString(),
                ToolTipText = menu.Name,
                ImageKey = imageKey,
                SelectedImageKey = selectedImageKey,
                StateImageKey = imageKey,
                Tag = menu
            };
            datas[node.Name] = new Controls.Favorites.DragDropData
            {
                Name = node.Name,
                Text = node.Text,
                Image = icon,
                Tag = node
            };
            // Back-reference that TabControl_Selected uses to sync the tree to the active tab.
            menu.TreeNode = node;
            return node;
        }
        /// <summary>
        /// Rebuilds the whole menu tree on the UI thread from RuntimeValues.Menus, restoring each
        /// menu's expanded and selected flags. It then selects every menu tab once and goes back to
        /// the original tab, so TabControl_Selected renames each tab from its rebuilt node. Last,
        /// favorites are reloaded and checked against the fresh DragDropData entries.
        /// </summary>
        private void InitMenus(LanguageArgs e)
        {
            menuTreeView.BeginInvoke(new Action<LanguageArgs>(la =>
            {
                Dictionary<string, Controls.Favorites.DragDropData> datas = new Dictionary<string, Controls.Favorites.DragDropData>();
                menuTreeView.Nodes.Clear();
                // A new ImageList replaces the old one, so images from a previous build do not
                // remain; the default pair is added under fixed keys.
                menuTreeView.ImageList = new ImageList();
                string defaultImageKey = "default";
                string defaultSelectedImageKey = "selected_default";
                Image defaultImage = Image.FromFile(RuntimeValues.Home + @"images/MenuDefault.png");
                Image defaultSelectedImage = Image.FromFile(RuntimeValues.Home + @"images/MenuSelectedDefault.png");
                menuTreeView.ImageList.Images.Add(defaultImageKey, defaultImage);
                menuTreeView.ImageList.Images.Add(defaultSelectedImageKey, defaultSelectedImage);
                foreach (var menu in RuntimeValues.Menus.RootMenus)
                {
                    TreeNode rootNode = CreateMenuNode(menu, datas, defaultImageKey, defaultImage, defaultSelectedImageKey, defaultSelectedImage);
                    // The node is added to the tree before FullPath is read, because WinForms
                    // needs a node to belong to a TreeView to compute FullPath.
                    menuTreeView.Nodes.Add(rootNode);
                    datas[rootNode.Name].ToolTipText = rootNode.FullPath;
                    if (menu.IsExpand)
                    {
                        rootNode.Expand();
                    }
                    if (menu.IsSelected)
                    {
                        menuTreeView.SelectedNode = rootNode;
                    }
                    foreach (Menu childMenu in menu.Children)
                    {
                        InitMenus(rootNode, childMenu, datas, defaultImageKey, defaultImage, defaultSelectedImageKey, defaultSelectedImage);
                    }
                }
                // Moving SelectedIndex across tabs 1 to Count-1 raises Selected for each one, and
                // restoring the saved index returns to the user's tab.
                int tempSelectedTabIndex = mainTabControl.SelectedIndex;
                for (int i = 1; i < mainTabControl.TabPages.Count; i++)
                {
                    mainTabControl.SelectedIndex = i;
                }
                mainTabControl.SelectedIndex = tempSelectedTabIndex;
                string userDir = RuntimeValues.Configuration.GetUserDir(RuntimeValues.UserId, RuntimeValues.Language.Locale);
                favorites.LoadAndCheck(userDir + "favorites", datas);
            }), e);
        }

        /// <summary>
        /// Depth-first step for one child menu: adds its node, copies the full path into its
        /// DragDropData, restores its flags, and retitles an open tab for this menu in the new
        /// language.
        /// </summary>
        private void InitMenus(TreeNode node, Menu menu, Dictionary<string, Controls.Favorites.DragDropData> datas, string defaultNodeImageKey, Image defaultNodeImage, string defaultNodeSelectedImageKey, Image selectedDefaultNodeImage)
        {
            TreeNode childNode = CreateMenuNode(menu, datas, defaultNodeImageKey, defaultNodeImage, defaultNodeSelectedImageKey, selectedDefaultNodeImage);
            node.Nodes.Add(childNode);
            datas[childNode.Name].ToolTipText = childNode.FullPath;
            if (menu.IsExpand)
            {
                childNode.Expand();
            }
            if (menu.IsSelected)
            {
                menuTreeView.SelectedNode = childNode;
            }
            // The string indexer looks a page up by Name, the menu id, and returns null when no
            // tab for this menu is open.
            var page = mainTabControl.TabPages[menu.Id.ToString()];
            if (page != null)
            {
                page.Text = menu.Name;
                page.ToolTipText = childNode.FullPath;
            }

            foreach (var nextMenu in menu.Children)
            {
                InitMenus(childNode, nextMenu, datas, defaultNodeImageKey, defaultNodeImage, defaultNodeSelectedImageKey, selectedDefaultNodeImage);
            }

        }

        /// <summary>
        /// A click in the home page's tree copy opens the menu the same way a selection in the left
        /// tree does.
        /// </summary>
        private void FirstPageControl_TreeNodeClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            this.MenuTreeAfterSelect(sender, new TreeViewEventArgs(e.Node));
        }

        /// <summary>
        /// Opens the page for the menu on the node. A menu without Type is only a folder and does
        /// nothing. Otherwise the type is resolved from the menu's DLL under RuntimeValues.Home,
        /// and a cached page is reused or a new one created; exceptions in this step are ignored,
        /// and with no page nothing opens.
        /// </summary>
        private void MenuTreeAfterSelect(object sender, TreeViewEventArgs e)
        {
            var node = e.Node;
            var menu = node.Tag as Menu;
            if (string.IsNullOrEmpty(menu.Type))
            {
                return;
            }

            TabPage page = null;
            try
            {
                var dll = System.Reflection.Assembly.LoadFrom(RuntimeValues.Home + menu.DllName);
                var type = dll.GetType(menu.Type);
                // A page still open for this menu, as a tab or in its floating window, is reused.
                // A new control and page are created when none is open, e.g. after its tab closed.
                pages.TryGetValue(menu.Id, out page);
                // A cached page is dropped when disposed, or when it has no parent and is not
                // floating. For example, a tab closed from the context menu loses its parent and
                // is rebuilt, while a double-clicked tab also has no parent but holds its Form in
                // Tag and is kept.
                if (page != null && (page.IsDisposed || (page.Parent == null && !(page.Tag is Controls.Form))))
                {
                    page = null;
                }
                // Only types deriving from DORVITECControl become pages; the control is created
                // through its parameterless constructor.
                if (page == null && typeof(Controls.DORVITECControl).IsAssignableFrom(type))
                {
                    Controls.DORVITECControl control = System.Activator.CreateInstance(type) as Controls.DORVITECControl;
                    control.Dock = DockStyle.Fill;
                    page = new TabPage()
                    {
                        Text = menu.Name,
                        Name = node.Name,
                        ToolTipText = node.FullPath,
                        AutoScroll = true,
                        ContextMenu = new ContextMenu(),
                    };
                    pages[menu.Id] = page;
                    page.Controls.Add(control);
                }
            }
            catch (Exception er)
            {
                er.Message.ToString();
            }
            if (page != null)
            {
                // A floating page gets its window selected instead of being added to the tab
                // control.
                if (page.Tag is Controls.Form)
                {
                    (page.Tag as Controls.Form).Select();
                }
                else
                {
                    // Added only when no tab with this menu id exists, then selected by that same
                    // Name.
                    if (!mainTabControl.TabPages.ContainsKey(page.Name))
                    {
                        mainTabControl.TabPages.Add(page);
                    }
                    foreach (TabPage item in mainTabControl.TabPages)
                    {
                        if (item.Name == page.Name)
                        {
                            mainTabControl.SelectedTab = item;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restores the colours saved when this node was highlighted and clears its menu's selected
        /// flag, which InitMenus reads when rebuilding.
        /// </summary>
        private void OnNodeDisSelected(TreeNode node)
        {
            node.BackColor = this.colors[0];
            node.ForeColor = this.colors[1];
            (node.Tag as Menu).IsSelected = false;
        }

        /// <summary>
        /// Saves the node's current colours before applying the highlight, so only the latest
        /// highlighted node's colours are held.
        /// </summary>
        private void OnNodeSelected(TreeNode node)
        {
            this.colors[0] = node.BackColor;
            this.colors[1] = node.ForeColor;
            node.BackColor = SystemColors.MenuHighlight;
            node.ForeColor = SystemColors.HighlightText;
            (node.Tag as Menu).IsSelected = true;
        }

        /// <summary>
        /// The old node is restored before the new one is highlighted; in the reverse order the
        /// saved colours would already be overwritten and the old node would keep the highlight
        /// colours.
        /// </summary>
        private void MenuTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            var oldSelectedTreeNode = this.menuTreeView.SelectedNode;
            if (oldSelectedTreeNode != null)
            {
                this.OnNodeDisSelected(oldSelectedTreeNode);
            }
            this.OnNodeSelected(e.Node);
        }

        /// <summary>
        /// Keeps the menu's expanded flag in sync, so InitMenus re-expands the node after a
        /// rebuild.
        /// </summary>
        private void MenuTreeViewExpand(object sender, TreeViewEventArgs e)
        {
            (e.Node.Tag as Menu).IsExpand = true;
        }

        private void MenuTreeViewCollapse(object sender, TreeViewEventArgs e)
        {
            (e.Node.Tag as Menu).IsExpand = false;
        }
        /// <summary>
        /// Dragging a node with the left button carries its name, text, full path, icon and the
        /// node itself, which lets a favorites click open the menu through
        /// Favorites_DragDropDataClicked.
        /// </summary>
        private void MenuTree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                TreeNode node = e.Item as TreeNode;
                Controls.Favorites.DragDropData data = new Controls.Favorites.DragDropData()
                {
                    Name = node.Name,
                    Text = node.Text,
                    ToolTipText = node.FullPath,
                    Image = menuTreeView.ImageList.Images[node.ImageKey],
                    Tag = node
                };
                this.menuTreeView.DoDragDrop(data, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// The tree accepts a move only for DragDropData; any other drag shows no drop effect.
        /// </summary>
        private void MenuTree_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(Controls.Favorites.DragDropData)))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void Favorites_DragDropDataClicked(object sender, JALRITIA.DORVITEC.Controls.Favorites.DragDropData e)
        {
            // The favorite's Tag is the menu's tree node, so the menu opens exactly as a tree
            // selection does.
            this.MenuTreeAfterSelect(sender, new TreeViewEventArgs(e.Tag as TreeNode));
        }
        private void Close2LeftClick(object sender, EventArgs e)
        {
            // The assignment flips the collapsed state and the if tests the new value: collapsed
            // shows the right arrow, expanded the left arrow.
            if (splitContainer.Panel1Collapsed = !splitContainer.Panel1Collapsed)
            {
                miniSplit.Image = JALRITIA.DORVITEC.Properties.Resources.MiniRight;
            }
            else
            {
                miniSplit.Image = JALRITIA.DORVITEC.Properties.Resources.MiniLeft;
            }
            RightPanel_SizeChanged(sender, e);
        }

        /// <summary>
        /// 使关闭按钮保持覆盖在右侧面板的上面
        /// </summary>
        private void RightPanel_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the small toggle on the splitter's edge, halfway down the area between the
            // favorites bar and the status bar. With height 705, favorites 40, status bar 17 and
            // toggle 30, top is (705 - 40 - 17 - 30) / 2 + 40 = 349; left is the left panel width,
            // or 0 when collapsed, plus the splitter's X.
            var left = splitContainer.Panel1Collapsed ? 0 : splitContainer.Panel1.Width;
            left += splitContainer.Location.X;
            int top = (ClientSize.Height - favorites.Height - this.statusBar.Height - miniSplit.Height) / 2 + favorites.Height;
            miniSplit.Location = new Point(left, top);
        }
        /// <summary>
        /// Acts on the selected tab, which the Opening handler has just set to a non-home tab; no
        /// branch removes index 0, the home page, and every removal raises TabPage_Removed.
        /// </summary>
        private void TabPageContextMenuClick(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "closeToolStripMenuItem":
                    // Selection moves to the next tab, or to the previous one when the tab is
                    // last, before removal. With [home, A, B] and A selected, B is selected and
                    // index 1 removed, leaving B selected.
                    int sel = mainTabControl.SelectedIndex;
                    if (sel != mainTabControl.TabPages.Count - 1)
                    {
                        mainTabControl.SelectedIndex += 1;
                    }
                    else if (sel > 0)
                    {
                        mainTabControl.SelectedIndex -= 1;
                    }
                    mainTabControl.TabPages.RemoveAt(sel);
                    break;
                case "closeOtherToolStripMenuItem":
                    var selectedIndex = this.mainTabControl.SelectedIndex;
                    // Removes every tab between the home page and the selected one, leaving [home,
                    // selected, rest…], then everything after index 1 is removed.
                    while ((--selectedIndex) > 0)
                    {
                        this.mainTabControl.TabPages.RemoveAt(selectedIndex);
                    }
                    while (this.mainTabControl.TabPages.Count > 2)
                    {
                        this.mainTabControl.TabPages.RemoveAt(2);
                    }
                    break;
                case "closeAllToolStripMenuItem":
                    // Removes from index 1 until only the home page is left.
                    while (this.mainTabControl.TabPages.Count > 1)
                    {
                        this.mainTabControl.TabPages.RemoveAt(1);
                    }
                    break;
                case "closeLeftToolStripMenuItem":
                    var leftSelectedIndex = this.mainTabControl.SelectedIndex;
                    // Removes tabs from just left of the selection down to index 1; the selected
                    // tab then sits at index 1.
                    while ((--leftSelectedIndex) > 0)
                    {
                        this.mainTabControl.TabPages.RemoveAt(leftSelectedIndex);
                    }
                    break;
                case "closeRightToolStripMenuItem":
                    // Removes whatever sits right of the selection until the selected tab is last.
                    var rightSelectedIndex = this.mainTabControl.SelectedIndex + 1;
                    while (this.mainTabControl.TabPages.Count > rightSelectedIndex)
                    {
                        this.mainTabControl.TabPages.RemoveAt(rightSelectedIndex);
                    }
                    break;
            }
        }

        private void TabPage_CloseButtonDrawing(object sender, TabControl.CancelEventArgs e)
        {
            // The home tab, index 0, never gets a close button.
            e.Cancel = e.TabIndex == 0;
        }

        /// <summary>
        /// Moves a tab's content into its own window. The window is 804 wide and 604 plus the title
        /// bar high; with a 39-pixel bar that is 804 by 643. The page keeps a link to the window in
        /// Tag, which makes MenuTreeAfterSelect select the window instead of making a new page, and
        /// its first control moves into a panel in the window.
        /// </summary>
        private void TabPageShowInForm(TabPage page)
        {
            Controls.Form form = new Controls.Form()
            {
                BackColor = BackColor,
                BackgroundImage = this.BackgroundImage,
                BackgroundImageLayout = this.BackgroundImageLayout,
                TopWindowBackgroundImage = this.TopWindowBackgroundImage,
                TopWindowBackgroundImageLayout = this.TopWindowBackgroundImageLayout,
                Icon = Icon,
                Size = new Size(800 + 4, 600 + TopWindowBarHeight + 4),
                Padding = new Padding(2),
                Text = page.ToolTipText,
                Tag = page,
                Resizeable = true,
                StartPosition = FormStartPosition.CenterParent
            };
            page.Tag = form;
            Panel panel = new Panel()
            {
                BackColor = SystemColors.Control,
                Dock = DockStyle.Fill
            };
            form.Controls.Add(panel);
            panel.Controls.Add(page.Controls[0]);
            foreach (Control control in form.Controls)
            {
                form.Controls.SetChildIndex(control, 0);
            }
            form.FormClosed += TabPageForm_FormClosed;
            form.Show();
            {
                {
                    long menuId;
                    // The page Name is the menu id, from which the menu's ServiceId selects the
                    // Sender handed to the activated control.
                    if (long.TryParse(page.Name, out menuId))
                    {
                        var menu = RuntimeValues.Menus[menuId];
                        if (menu != null)
                        {
                            DORVITECControl.FireActive(form, this, sender.GetSender(menu.ServiceId), datas);

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Undoes TabPageShowInForm: the control inside the window's first child goes back into the
        /// page, Tag is cleared, and the page returns as the selected tab, which activates it again
        /// through TabControl_Selected.
        /// </summary>
        private void TabPageForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            var form = sender as Controls.Form;
            DORVITECControl.FireInactive(form, this);
            var page = form.Tag as TabPage;
            page.Tag = null;
            page.Controls.Add(form.Controls[0].Controls[0]);
            this.mainTabControl.TabPages.Add(page);
            this.mainTabControl.SelectedTab = page;
        }
        private void TabPage_DoubleClick(object sender, EventArgs e)
        {
            // Finds the tab under the mouse; double-clicking the home tab does nothing.
            Point pt = mainTabControl.PointToClient(System.Windows.Forms.Control.MousePosition);
            for (int i = 0; i < mainTabControl.TabPages.Count; i++)
            {
                if (mainTabControl.GetTabRect(i).Contains(pt) && i != 0)
                {
                    var page = mainTabControl.TabPages[i];
                    mainTabControl.TabPages.RemoveAt(i);
                    // Picks the tab to select after removal. With [home, A, B, C], A (i = 1)
                    // selects B; C (i = 3) leaves [home, A, B] and selects B at 2; B (i = 2)
                    // leaves [home, A, C] and selects A.
                    if (i < mainTabControl.TabPages.Count - 1)
                    {
                        mainTabControl.SelectedIndex = i;
                    }
                    else
                    {
                        mainTabControl.SelectedIndex = i - 1;
                    }
                    TabPageShowInForm(page);
                    break;
                }
            }
        }
        /// <summary>
        /// Deactivates the previously active tab, then activates the new one. A tab whose Name
        /// parses as a menu id gets the Sender for its menu's service and datas, moves the tree
        /// selection to its node and takes the node's text and path. An activation exception is
        /// logged, and the tree sync still runs.
        /// </summary>
        private void TabControl_Selected(object sender, TabControlEventArgs e)
        {
            if (lastSelected != null)
            {
                DORVITECControl.FireInactive(lastSelected, this);
            }
            else //第一选项卡
            {
                DORVITECControl.FireInactive(mainTabControl.TabPages[0], this);
            }
            lastSelected = e.TabPage;
            if (e.TabPage != null)
            {
                long menuId;
                if (long.TryParse(e.TabPage.Name, out menuId))
                {
                    var menu = RuntimeValues.Menus[menuId];
                    if (menu != null)
                    {
                        try
                        {
                            DORVITECControl.FireActive(e.TabPage, this, this.sender.GetSender(menu.ServiceId), datas);
                        }
                        catch (Exception er)
                        {
                            logger.Error(er.Message, er);
                        }
                        var node = menu.TreeNode as TreeNode;
                        if (node != menuTreeView.SelectedNode)
                        {
                            menuTreeView.SelectedNode = node;
                        }
                        if (node != null)
                        {
                            e.TabPage.Text = node.Text;
                            e.TabPage.ToolTipText = node.FullPath;
                        }

                    }
                }
                else
                {
                    // The home tab is recognised by its text 首页 and activated without a Sender.
                    if (e.TabPage.Text == "首页")
                    {
                        DORVITECControl.FireActive(e.TabPage, this, null, datas);
                    }
                    // With only the home tab left, the tree selection moves up to the parent of
                    // the selected node.
                    if (mainTabControl.TabPages != null && mainTabControl.TabPages.Count == 1)
                    {
                        if (menuTreeView.SelectedNode != null && menuTreeView.SelectedNode.Parent != null)
                            menuTreeView.SelectedNode = menuTreeView.SelectedNode.Parent;
                    }
                }
            }
        }
        /// <summary>
        /// The menu opens only for a right-click on a tab other than home. The tab under the cursor
        /// is selected first, even home, so the menu actions apply to it; a click outside every tab
        /// keeps the menu closed.
        /// </summary>
        private void TabPageContextMenu_Opening(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            Point pt = mainTabControl.PointToClient(System.Windows.Forms.Control.MousePosition);
            for (int i = 0; i < mainTabControl.TabPages.Count; i++)
            {
                if (mainTabControl.GetTabRect(i).Contains(pt))
                {
                    mainTabControl.SelectedIndex = i;
                    if (i == 0)
                    {
                        break;
                    }
                    e.Cancel = false;
                    break;
                }
            }
        }

        private void TabPage_Added(object sender, ControlEventArgs e)
        {
            if (CanSaveAttribute)
            {
                // With saving on, a newly added tab gets its stored layout applied.
                JALRITIA.DORVITEC.Controls.AttributeSaver.Active(e.Control, mainTabControl);
            }
        }

        private void TabPage_Removed(object sender, ControlEventArgs e)
        {
            if (CanSaveAttribute)
            {
                // With saving on, a removed tab has its layout stored; the home tab cannot be
                // removed, so only menu tabs are saved here.
                JALRITIA.DORVITEC.Controls.AttributeSaver.Save(e.Control, mainTabControl);
            }
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Escape asks the same exit question as the Exit menu item.
            if (e.KeyCode == Keys.Escape)
            {
                OnExit(this, e);
            }
        }

        /// <summary>
        /// When not minimized: while the window is disabled, initialisation is pending and the
        /// dialog is shown centred or kept top-level; once the window is enabled, the dialog is
        /// hidden. The fund pop-up is shown again if it was hidden, and the count pop-ups are
        /// anchored again. These run through BeginInvoke, after the resize has been processed;
        /// exceptions are logged.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            try
            {
                if (this.WindowState != FormWindowState.Minimized)
                {
                    if (this.initForm != null)
                    {
                        Action<object> action = (o) =>
                          {
                              if (!Enabled)
                              {
                                  if (!initForm.Visible)
                                  {
                                      initForm.StartPosition = FormStartPosition.Manual;
                                      initForm.Location = new Point(Location.X + (Width - initForm.Width) / 2, Location.Y + (Height - initForm.Height) / 2);
                                      initForm.Show(this);
                                  }
                                  else
                                  {
                                      initForm.TopLevel = true;
                                  }
                              }
                              else
                              {
                                  initForm.Hide();
                              }
                          };
                        this.BeginInvoke(action, this);
                    }
                    if (FundOutForm != null && !FundOutForm.IsDisposed)
                    {
                        Action<object> action = (o) =>
                        {
                            if (!FundOutForm.Visible)
                            {
                                FundOutForm.Show(this);
                                // Bottom right, above the status bar: main at (0, 0), 1024 by 705,
                                // pop-up 300 by 150, status bar 17 gives (1024 - 300 - 7, 705 -
                                // 150 - 17 - 2) = (717, 536).
                                FundOutForm.Location = new Point(
                                    this.Location.X + this.Width - FundOutForm.Width - 7, this.Location.Y + this.Height - FundOutForm.Height - statusBar.Height - 2);
                                this.Focus();
                            }
                        };
                        this.BeginInvoke(action, this);
                    }
                    FundCountFormInitLocation();
                    MemberCountFormInitLocation();
                }
            }
            catch (Exception ex)
            {
                this.logger.Error(ex.ToString());
            }

            base.OnResize(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            try
            {
                if (FundOutForm != null && !FundOutForm.IsDisposed)
                {
                    // Same corner with offsets of 5 and 0: the example sizes give (719, 538).
                    FundOutForm.Location = new Point(
                        Location.X + Width - FundOutForm.Width - 5, Location.Y + Height - FundOutForm.Height - this.statusBar.Height);
                }
                FundCountFormInitLocation();
                MemberCountFormInitLocation();
            }
            catch (Exception)
            { }
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            // Moving the window drags the member and fund pop-ups along.
            FundCountFormInitLocation();
            MemberCountFormInitLocation();
        }
        /// <summary>
        /// 需要重新登录
        /// </summary>
        public bool ReLogin
        {
            // Stays false for a plain exit; only a confirmed logout in OnLogout sets it, right
            // before closing.
            get;
            private set;
        }
        private void OnLogout(object sender, EventArgs e)
        {
            var result = JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "是否注销？", "询问", MessageBoxIcon.Question,
                new[] { "是(&Y)", "否(&N)" }, 1);
            // Goes on only when the result is 0, the index of the first button, 是(&Y).
            if (result == 0)
            {
                ReLogin = true;
                Close();
            }
        }

        private void OnExit(object sender, EventArgs e)
        {
            var result = JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "是否退出？", "询问", MessageBoxIcon.Question,
                new[] { "是(&Y)", "否(&N)" }, 1);
            if (result == 0)
            {
                this.Close();
            }
        }

        private void OnHelp(object sender, EventArgs e)
        {

        }

        private void OnAbout(object sender, EventArgs e)
        {

        }

        private void OnSoundSetting(object sender, EventArgs e)
        {

        }

        private void OnSkinSetting(object sender, EventArgs e)
        {

        }

        private void OnPasswordSetting(object sender, EventArgs e)
        {

        }
        private void statusBar_BulletinCountClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads only the first row of the message as a data group; every path leaves the loop
        /// after it. That row needs a non-empty "1" that parses as a long and a non-empty "6";
        /// otherwise, or with no rows, the result is null.
        /// </summary>
        private JALRITIA.DORVITEC.Manage.Data.Trade.Bulletin.BulletinInfo ParseBulletin(JALRITIA.Net.Message message)
        {
            JALRITIA.DORVITEC.Manage.Data.Trade.Bulletin.BulletinInfo result = null;
            foreach (Net.DataRow data in (Net.DataGroup)message)
            {
                var id = data.GetString("1");//ID
                var title = data.GetString("3");//标题
                var content = data.GetString("4");
                var time = data.GetString("6");//发布时间
                long longId;
                if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(time) || !long.TryParse(id, out longId))
                {
                    break;
                }
                result = new JALRITIA.DORVITEC.Manage.Data.Trade.Bulletin.BulletinInfo();
                result.ID = longId;
                result.Title = title;
                result.Content = content;
                result.Time = data.GetDate("6");
                break;
            }
            return result;
        }
        #region 外盘资金出入金提示处理
        /// <summary>
        /// 显示出入金提示消息
        /// </summary>
        /// <param name="text"></param>
        /// <param name="time"></param>
        private void ShowFundOutMsg(string text, string time)
        {
            // Creates the pop-up when it is missing or disposed, then on the UI thread records the
            // message in listMsgs and the pop-up. A hidden pop-up with messages is shown bottom
            // right unless this window is minimized, and focus returns to this window.
            try
            {
                if (FundOutForm == null || FundOutForm.IsDisposed)
                {
                    FundOutForm = new MessageForm()
                    {
                        StartPosition = FormStartPosition.Manual
                    };
                }
                Action<object> action = (o) =>
                        {
                            lock (FundOutForm)
                            {

                                lock (listMsgs)
                                {
                                    listMsgs.Add(new MsgInfo() { Text = text, Time = time });
                                }
                                FundOutForm.AddMessage(text, time);
                                if (!FundOutForm.Visible && FundOutForm.MessageCount > 0 && WindowState != FormWindowState.Minimized)
                                {
                                    FundOutForm.Location = new Point(Location.X + Width - FundOutForm.Width - 7, Location.Y + Height - FundOutForm.Height
                                        - statusBar.Height - 2);
                                    FundOutForm.Show(this);
                                    this.Focus();
                                }
                            }
                        };
                // Invoke blocks until the message is recorded; exceptions are ignored.
                Invoke(action, this);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 解析外盘资金出入金提示信息
        /// </summary>
        /// <param name="Message"></param>
        private void ParseFundOutMsg(JALRITIA.Net.Message Message)
        {
            // Takes text "1" from the first row only; empty text shows nothing. The display time
            // is the corrected server time from the status bar.
            try
            {
                foreach (Net.DataRow data in (Net.DataGroup)Message)
                {
                    var msg = data.GetString("1");//出入金提示信息
                    if (string.IsNullOrEmpty(msg))
                    {
                        break;
                    }
                    ShowFundOutMsg(msg, statusBar.ServerTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    break;
                }
            }
            catch (Exception)
            { }
        }
        #endregion
        private void InitTimerMemberAndFund()
        {
            // Disposes any earlier timer, so an initialisation that runs again leaves only one
            // poller.
            DisposeTimerMemberAndFund();
            timerMemberAndFund = new System.Timers.Timer();
            timerMemberAndFund.AutoReset = true;
            timerMemberAndFund.Interval = TIMERMEMBERANDFUND_INTERVAL;
            timerMemberAndFund.Elapsed += new System.Timers.ElapsedEventHandler(timerMemberAndFund_Elapsed);
            timerMemberAndFund.Start();
            // One request runs at once, so the counts appear without waiting five seconds; the
            // handler does not use its null arguments.
            timerMemberAndFund_Elapsed(null, null);
        }

        private void DisposeTimerMemberAndFund()
        {
            if (timerMemberAndFund != null)
            {
                timerMemberAndFund.Stop();
                timerMemberAndFund.Dispose();
                timerMemberAndFund = null;
            }
        }

        /// <summary>
        /// Each tick sends a member request and a fund request, each only when its permission flag
        /// is set; ticks run on thread-pool threads.
        /// </summary>
        private void timerMemberAndFund_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (RuntimeValues.Configuration.CanCheckMemberEdit)
            {
                RequestMemberMessage();
            }
            if (RuntimeValues.Configuration.CanCheckFundOut)
            {
                RequestFundMessage();
            }
        }
        private void RequestMemberMessage()
        {
            // The response handler is subscribed before the request goes out, so a fast reply is
            // not missed; one subscription is added per request.
            this.datas["1308"] += new EventHandler(MemberResponse);

            var Message = JALRITIA.DORVITEC.Manage.Data.Member.MemberMessage.QueryRequest.SendMessage(TURN_PAGE_START, 1);
            // A sequence of 0 counts as not sent, and nothing is recorded; otherwise the sequence
            // is recorded for matching the reply.
            var sequence = sender.Send(ServiceMode.Member, Message, null, null);
            if (sequence != 0)
            {
                this.AddSequence(sequence, null);
            }
        }
        public void MemberResponse(object sender, EventArgs arges)
        {
            // Unsubscribes itself first, removing the one subscription that the matching request
            // added.
            this.datas["1308"] -= new EventHandler(MemberResponse);

            DataEventArgs<Object, long, int> e = arges as DataEventArgs<Object, long, int>;
            // Data2 is the reply's sequence; only a sequence accepted by RemoveSequence updates
            // the counter, and Data3 is the result code, 0 for success.
            if (this.RemoveSequence(e.Data2))
            {
                if (e.Data3 == 0)
                {
                    var result = new JALRITIA.DORVITEC.Manage.Data.PageResult<JALRITIA.DORVITEC.Manage.Data.Member.MemberMessage.MessageEnt>(TURN_PAGE_START, TURN_PAGE_LIMIT, 0, null);
                    if (e.Data1 != null)
                    {
                        result = e.Data1 as JALRITIA.DORVITEC.Manage.Data.PageResult<JALRITIA.DORVITEC.Manage.Data.Member.MemberMessage.MessageEnt>;
                    }
                    // The count reaches the status bar through BeginInvoke, because the reply can
                    // arrive off the UI thread.
                    BeginInvoke(new Action<Object>((o) =>
                          {
                              statusBar.SetMemberCount(result.TotalSize);
                          }), this);
                }
                else
                {
                    Console.WriteLine("失败操作!");
                }
            }
        }

        private void RequestFundMessage()
        {
            // Same pattern as RequestMemberMessage, with FundResponse subscribed under key "478"
            // and the request sent to the Fund service.
            this.datas["478"] += new EventHandler(FundResponse);

            var Message = JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.FundMessage.QueryRequest.SendMessage(TURN_PAGE_START, 1);
            var sequence = sender.Send(ServiceMode.Fund, Message, null, null);
            if (sequence != 0)
            {
                this.AddSequence(sequence, null);
            }
        }


        public void FundResponse(object sender, EventArgs arges)
        {
            // Removes the one subscription added by the matching RequestFundMessage before
            // checking the sequence and result code.
            this.datas["478"] -= new EventHandler(FundResponse);

            DataEventArgs<object, long, int> e = arges as DataEventArgs<object, long, int>;
            if (this.RemoveSequence(e.Data2))
            {
                if (e.Data3 == 0)
                {
                    var result = new PageResult<JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.FundMessage.MessageEnt>(TURN_PAGE_START, TURN_PAGE_LIMIT, 0, null);
                    if (e.Data1 != null)
                    {
                        result = e.Data1 as JALRITIA.DORVITEC.Manage.Data.PageResult<JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.FundMessage.MessageEnt>;
                    }
                    // Total fund count to the status bar on the UI thread, as in MemberResponse.
                    this.BeginInvoke(new Action<object>((o) =>
                    {
                        this.statusBar.SetFundCount(result.TotalSize);
                    }), this);
                }
                else
                {
                    Console.WriteLine("请求出错!");
                }
            }
        }

        /// <summary>
        /// 设置会员消息窗口位置
        /// </summary>
        private void MemberCountFormInitLocation()
        {
            if (this.InvokeRequired)
            {
                new MethodInvoker(this.MemberCountFormInitLocation).Invoke();
            }
            else
            {
                // Anchors the member pop-up at the main window's bottom right, 7 pixels in from
                // the right and 2 above the status bar.
                if (this.memberCountForm != null && !this.memberCountForm.IsDisposed)
                {
                    this.memberCountForm.Location = new System.Drawing.Point(
                        this.Location.X + this.Width - this.memberCountForm.Width - 7, this.Location.Y + this.Height - this.memberCountForm.Height
                        - statusBar.Height - 2);
                }
            }
        }

        /// <summary>
        /// 会员消息界面对象初始化
        /// </summary>
        private void InitMemberForm()
        {
            // Built once with the shared sender and datas; its Callback writes counts back to the
            // status bar, and FormClosed clears the field so the next click builds a new one.
            if (this.memberCountForm == null)
            {
                memberCountForm = new MemberMessageForm2(sender, datas)
                {
                    MaximizeBox = false,
                    MinimizeBox = false,
                    BackgroundImage = this.BackgroundImage,
                    BackgroundImageLayout = this.BackgroundImageLayout,
                    TopWindowBackgroundImage = this.TopWindowBackgroundImage,
                    TopWindowBackgroundImageLayout = this.TopWindowBackgroundImageLayout,
                    BackColor = this.BackColor,
                    StartPosition = FormStartPosition.Manual,
                    Padding = new Padding(2),
                    Callback = (int count) => { this.statusBar.SetMemberCount(count); },
                    TopMost = true
                };
                ((System.Windows.Forms.Form)memberCountForm).Icon = ((System.Windows.Forms.Form)this).Icon;
                memberCountForm.Icon = this.Icon;
                memberCountForm.FormClosed += new FormClosedEventHandler((Object o, FormClosedEventArgs e) => { this.memberCountForm = null; });
            }
        }

        /// <summary>
        /// 触发事件
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void statusBar_memberCountClicked(object s, EventArgs e)
        {
            // Shows the pop-up anchored when hidden; when already visible it is only focused.
            InitMemberForm();
            if (!this.memberCountForm.Visible)
            {
                MemberCountFormInitLocation();
                this.memberCountForm.Show(this);
            }
            else
            {
                this.memberCountForm.Focus();
            }
        }

        /// <summary>
        /// 设置外盘资金消息窗口位置
        /// </summary>
        private void FundCountFormInitLocation()
        {
            if (this.InvokeRequired)
            {
                new MethodInvoker(this.FundCountFormInitLocation).Invoke();
            }
            else
            {
                // Same anchoring as the member pop-up, 7 pixels from the right and 2 above the
                // status bar.
                if (this.fundCountForm != null && !this.fundCountForm.IsDisposed)
                {
                    this.fundCountForm.Location = new System.Drawing.Point(
                        this.Location.X + this.Width - this.fundCountForm.Width - 7, this.Location.Y + this.Height - this.fundCountForm.Height
                        - statusBar.Height - 2);
                }
            }
        }

        /// <summary>
        /// 外盘资金界面对象初始化
        /// </summary>
        private void InitFundForm()
        {
            // Built once like the member pop-up; its Callback updates the fund counter, and
            // closing it clears the field.
            if (this.fundCountForm == null)
            {
                this.fundCountForm = new FundMessageForm2(this.sender, this.datas)
                {
                    MaximizeBox = false,
                    MinimizeBox = false,
                    BackgroundImage = this.BackgroundImage,
                    BackgroundImageLayout = this.BackgroundImageLayout,
                    TopWindowBackgroundImage = this.TopWindowBackgroundImage,
                    TopWindowBackgroundImageLayout = this.TopWindowBackgroundImageLayout,
                    BackColor = this.BackColor,
                    StartPosition = FormStartPosition.Manual,
                    Padding = new Padding(2),
                    Callback = (int count) => { this.statusBar.SetFundCount(count); },
                    TopMost = true,
                };
                ((System.Windows.Forms.Form)this.fundCountForm).Icon = ((System.Windows.Forms.Form)this).Icon;
                this.fundCountForm.Icon = this.Icon;
                this.fundCountForm.FormClosed += new FormClosedEventHandler((Object o, FormClosedEventArgs e) => { this.fundCountForm = null; });
            }
        }


        /// <summary>
        /// 触发外盘资金事件
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void statusBar_fundCountClicked(object s, EventArgs e)
        {
            // Creates the fund pop-up on demand and either shows it anchored or focuses it when
            // already visible.
            InitFundForm();
            if (!this.fundCountForm.Visible)
            {
                FundCountFormInitLocation();
                this.fundCountForm.Show(this);
            }
            else
            {
                this.fundCountForm.Focus();
            }
        }

        /// <summary>
        /// A fund message as it was shown: its text and its time string formatted yyyy-MM-dd
        /// HH:mm:ss.
        /// </summary>
        private class MsgInfo
        {
            public string Text
            {
                get;
                set;
            }

            public string Time
            {
                get;
                set;
            }
        }
    }
}
