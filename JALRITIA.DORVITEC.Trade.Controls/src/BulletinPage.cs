/*
 * Shows trade notices on two tabs. On the "通知查询" tab, Init reads the stored notices for the last
 * week one day at a time on a worker thread. It keeps those that pass the four combo-box filters
 * and posts each one into the ListView. Selecting an item, or clicking readAll, marks notices read
 * and saves them through BulletinData.Modify. On the "公告查询" tab, datas.BulletinQuery sends a
 * search, and the result comes back through OnBulletinQueryRes to fill the paged grid. Selecting a
 * row shows its text in bulletinControl. OnActive sets datas and subscribes to the result event,
 * so the grid tab needs it to run first, and OnInactive undoes it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Trade.Data;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    public class BulletinPage : TradeControl
    {
        /// <summary>
        /// Number of days before today covered by the notice list.
        /// </summary>
        private const int QUERY_DATES = 7;
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private ComboBox exchangeId;
        private ComboBox bulletinType;
        private ComboBox contractId;
        private ComboBox readType;
        private Button readAll;
        private TabControl tabControl;
        private TabPage tabPage2;
        private JALRITIA.DORVITEC.Controls.DoubleBufferedListView bulletins;
        private TabPage tabPage3;
        private NoticeControl bulletinControl;
        private SplitContainer splitContainer;
        private DataGridView dgvBulletin;
        private JALRITIA.DORVITEC.Controls.TurnPageControl tpcBulletin;
        private TableLayoutPanel tableLayoutPanel3;
        private Button btnQuery;
        private Label label4;
        private TextBox txtKeyWord;
        private Panel panel3;
        private RadioButton rbHis;
        private RadioButton rbNow;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column14;

        /// <summary>
        /// Set by Init on the UI thread and read by the worker loop and its filter. The page stays
        /// disabled during a load, so the filter combos cannot change them mid-load.
        /// </summary>
        private DateTime _startTime, _endTime;
        /// <summary>
        /// Null means all notices, false means unread only and true means read only. It comes from
        /// the readType combo, and readAll also reads it to decide removals.
        /// </summary>
        private bool? _readType;
        /// <summary>
        /// Null means every type. Otherwise only notices of this BulletinType pass the filter in
        /// Init.
        /// </summary>
        private BulletinType? _bulletinType;
        /// <summary>
        /// Null while the "所有合约" entry is selected, which lets notices for any contract through.
        /// </summary>
        private ContractInfo _contract;
        /// <summary>
        /// Null while the "所有市场" entry is selected. It also decides which contracts
        /// exchangeId_SelectedIndexChanged offers.
        /// </summary>
        private ExchangeInfo _exchange;
        /// <summary>
        /// Only exchangeId_SelectedIndexChanged sets this to true, and OnInactive clears it.
        /// </summary>
        private bool inited = false;

        /// <summary>
        /// Assigned in OnActive with an "as" cast. The grid tab's search, paging and unsubscribe
        /// all use it.
        /// </summary>
        private Datas datas;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds both tabs. tabPage3 is added first, so the search tab is the one shown at start.
        /// rbNow is checked before its CheckedChanged handler is attached, so building the form
        /// does not start a search. The combo, button, radio, list and grid handlers are all wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.exchangeId = new ComboBox();
            this.bulletinType = new ComboBox();
            this.contractId = new ComboBox();
            this.readType = new ComboBox();
            this.readAll = new Button();
            this.tabControl = new TabControl();
            this.tabPage3 = new TabPage();
            this.splitContainer = new SplitContainer();
            this.dgvBulletin = new DataGridView();
            this.tpcBulletin = new JALRITIA.DORVITEC.Controls.TurnPageControl();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.btnQuery = new Button();
            this.label4 = new Label();
            this.txtKeyWord = new TextBox();
            this.panel3 = new Panel();
            this.rbHis = new RadioButton();
            this.rbNow = new RadioButton();
            this.bulletinControl = new NoticeControl();
            this.tabPage2 = new TabPage();
            this.bulletins = new JALRITIA.DORVITEC.Controls.DoubleBufferedListView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column14 = new DataGridViewTextBoxColumn();
            ColumnHeader columnHeader1 = new ColumnHeader();
            ColumnHeader columnHeader2 = new ColumnHeader();
            ColumnHeader columnHeader3 = new ColumnHeader();
            ColumnHeader columnHeader4 = new ColumnHeader();
            ColumnHeader columnHeader5 = new ColumnHeader();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBulletin)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // columnHeader1
            // 
            columnHeader1.Name = "columnHeader1";
            columnHeader1.Text = "";
            columnHeader1.Width = 30;
            // 
            // columnHeader2
            // 
            columnHeader2.Name = "columnHeader2";
            columnHeader2.Text = "标题";
            columnHeader2.Width = 200;
            // 
            // columnHeader3
            // 
            columnHeader3.Name = "columnHeader3";
            columnHeader3.Text = "内容";
            columnHeader3.Width = 320;
            // 
            // columnHeader4
            // 
            columnHeader4.Name = "columnHeader4";
            columnHeader4.Text = "时间";
            columnHeader4.Width = 130;
            // 
            // columnHeader5
            // 
            columnHeader5.Name = "columnHeader5";
            columnHeader5.Text = "已读";
            columnHeader5.Width = 40;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.exchangeId, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.bulletinType, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.contractId, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.readType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.readAll, 2, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(823, 50);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // exchangeId
            // 
            this.exchangeId.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.exchangeId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.exchangeId.FormattingEnabled = true;
            this.exchangeId.Location = new System.Drawing.Point(0, 0);
            this.exchangeId.Margin = new Padding(0);
            this.exchangeId.Name = "exchangeId";
            this.exchangeId.Size = new System.Drawing.Size(120, 25);
            this.exchangeId.TabIndex = 7;
            this.exchangeId.TabStop = false;
            this.exchangeId.SelectedIndexChanged += new EventHandler(this.exchangeId_SelectedIndexChanged);
            // 
            // bulletinType
            // 
            this.bulletinType.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bulletinType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.bulletinType.FormattingEnabled = true;
            this.bulletinType.Location = new System.Drawing.Point(0, 25);
            this.bulletinType.Margin = new Padding(0);
            this.bulletinType.Name = "bulletinType";
            this.bulletinType.Size = new System.Drawing.Size(120, 25);
            this.bulletinType.TabIndex = 7;
            this.bulletinType.TabStop = false;
            this.bulletinType.SelectedIndexChanged += new EventHandler(this.bulletinType_SelectedIndexChanged);
            // 
            // contractId
            // 
            this.contractId.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.contractId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.contractId.FormattingEnabled = true;
            this.contractId.Location = new System.Drawing.Point(120, 0);
            this.contractId.Margin = new Padding(0);
            this.contractId.Name = "contractId";
            this.contractId.Size = new System.Drawing.Size(120, 25);
            this.contractId.TabIndex = 7;
            this.contractId.TabStop = false;
            this.contractId.SelectedIndexChanged += new EventHandler(this.contractId_SelectedIndexChanged);
            // 
            // readType
            // 
            this.readType.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.readType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.readType.FormattingEnabled = true;
            this.readType.Location = new System.Drawing.Point(120, 25);
            this.readType.Margin = new Padding(0);
            this.readType.Name = "readType";
            this.readType.Size = new System.Drawing.Size(120, 25);
            this.readType.TabIndex = 7;
            this.readType.TabStop = false;
            this.readType.SelectedIndexChanged += new EventHandler(this.readType_SelectedIndexChanged);
            // 
            // readAll
            // 
            this.readAll.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.readAll.Location = new System.Drawing.Point(240, 25);
            this.readAll.Margin = new Padding(0);
            this.readAll.Name = "readAll";
            this.readAll.Size = new System.Drawing.Size(80, 25);
            this.readAll.TabIndex = 6;
            this.readAll.TabStop = false;
            this.readAll.Text = "全标记已读";
            this.readAll.UseVisualStyleBackColor = true;
            this.readAll.Click += new EventHandler(this.readAll_Click);
            // 
            // tabControl
            // 
            this.tabControl.Alignment = TabAlignment.Bottom;
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(837, 494);
            this.tabControl.TabIndex = 2;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.splitContainer);
            this.tabPage3.Location = new System.Drawing.Point(4, 4);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(829, 464);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "公告查询";
            // 
            // splitContainer
            // 
            this.splitContainer.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(3, 3);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer.Panel1.Controls.Add(this.dgvBulletin);
            this.splitContainer.Panel1.Controls.Add(this.tpcBulletin);
            this.splitContainer.Panel1.Controls.Add(this.tableLayoutPanel3);
            this.splitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer.Panel2.Controls.Add(this.bulletinControl);
            this.splitContainer.Size = new System.Drawing.Size(823, 458);
            this.splitContainer.SplitterDistance = 301;
            this.splitContainer.TabIndex = 3;
            // 
            // dgvBulletin
            // 
            this.dgvBulletin.AllowUserToAddRows = false;
            this.dgvBulletin.AllowUserToOrderColumns = true;
            this.dgvBulletin.AllowUserToResizeRows = false;
            this.dgvBulletin.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvBulletin.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBulletin.Columns.AddRange(new DataGridViewColumn[] {
                this.Column1,
                this.Column14});
            this.dgvBulletin.Dock = DockStyle.Fill;
            this.dgvBulletin.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvBulletin.Location = new System.Drawing.Point(0, 60);
            this.dgvBulletin.MultiSelect = false;
            this.dgvBulletin.Name = "dgvBulletin";
            this.dgvBulletin.ReadOnly = true;
            this.dgvBulletin.RowHeadersVisible = false;
            this.dgvBulletin.RowTemplate.Height = 27;
            this.dgvBulletin.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvBulletin.Size = new System.Drawing.Size(301, 372);
            this.dgvBulletin.TabIndex = 66;
            this.dgvBulletin.SelectionChanged += new EventHandler(this.dgvBulletin_SelectionChanged);
            // 
            // tpcBulletin
            // 
            this.tpcBulletin.Dock = DockStyle.Bottom;
            this.tpcBulletin.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.tpcBulletin.GripStyle = ToolStripGripStyle.Hidden;
            this.tpcBulletin.Location = new System.Drawing.Point(0, 432);
            this.tpcBulletin.Name = "tpcBulletin";
            this.tpcBulletin.Padding = new Padding(0, 3, 0, 0);
            this.tpcBulletin.Size = new System.Drawing.Size(301, 26);
            this.tpcBulletin.TabIndex = 64;
            this.tpcBulletin.TotalSize = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 53F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tableLayoutPanel3.Controls.Add(this.btnQuery, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtKeyWord, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel3.Dock = DockStyle.Top;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(301, 60);
            this.tableLayoutPanel3.TabIndex = 63;
            // 
            // btnQuery
            // 
            this.btnQuery.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnQuery.Location = new System.Drawing.Point(224, 33);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(74, 24);
            this.btnQuery.TabIndex = 12;
            this.btnQuery.Text = "搜索";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 30);
            this.label4.TabIndex = 15;
            this.label4.Text = "关键字:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtKeyWord
            // 
            this.txtKeyWord.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtKeyWord.Location = new System.Drawing.Point(56, 33);
            this.txtKeyWord.Name = "txtKeyWord";
            this.txtKeyWord.Size = new System.Drawing.Size(162, 23);
            this.txtKeyWord.TabIndex = 14;
            // 
            // panel3
            // 
            this.panel3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel3.SetColumnSpan(this.panel3, 3);
            this.panel3.Controls.Add(this.rbHis);
            this.panel3.Controls.Add(this.rbNow);
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(295, 24);
            this.panel3.TabIndex = 16;
            // 
            // rbHis
            // 
            this.rbHis.AutoSize = true;
            this.rbHis.Location = new System.Drawing.Point(114, 2);
            this.rbHis.Name = "rbHis";
            this.rbHis.Size = new System.Drawing.Size(74, 21);
            this.rbHis.TabIndex = 1;
            this.rbHis.Text = "历史公告";
            this.rbHis.UseVisualStyleBackColor = true;
            this.rbHis.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            // 
            // rbNow
            // 
            this.rbNow.AutoSize = true;
            this.rbNow.Checked = true;
            this.rbNow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbNow.Location = new System.Drawing.Point(22, 2);
            this.rbNow.Name = "rbNow";
            this.rbNow.Size = new System.Drawing.Size(74, 21);
            this.rbNow.TabIndex = 0;
            this.rbNow.TabStop = true;
            this.rbNow.Text = "当期公告";
            this.rbNow.UseVisualStyleBackColor = true;
            this.rbNow.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            // 
            // bulletinControl
            // 
            this.bulletinControl.Dock = DockStyle.Fill;
            this.bulletinControl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bulletinControl.Location = new System.Drawing.Point(0, 0);
            this.bulletinControl.Name = "bulletinControl";
            this.bulletinControl.NoticeText = null;
            this.bulletinControl.Size = new System.Drawing.Size(518, 458);
            this.bulletinControl.TabIndex = 2;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.bulletins);
            this.tabPage2.Controls.Add(this.tableLayoutPanel1);
            this.tabPage2.Location = new System.Drawing.Point(4, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(829, 464);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "通知查询";
            // 
            // bulletins
            // 
            this.bulletins.Columns.AddRange(new ColumnHeader[] {
                columnHeader1,
                columnHeader2,
                columnHeader3,
                columnHeader4,
                columnHeader5});
            this.bulletins.Dock = DockStyle.Fill;
            this.bulletins.FullRowSelect = true;
            this.bulletins.GridLines = true;
            this.bulletins.IsAbsoluteUI = false;
            this.bulletins.Location = new System.Drawing.Point(3, 53);
            this.bulletins.Margin = new Padding(0);
            this.bulletins.Name = "bulletins";
            this.bulletins.ShowItemToolTips = true;
            this.bulletins.Size = new System.Drawing.Size(823, 408);
            this.bulletins.SortBaseColumns = null;
            this.bulletins.TabIndex = 2;
            this.bulletins.UseCompatibleStateImageBehavior = false;
            this.bulletins.View = View.Details;
            this.bulletins.SelectedIndexChanged += new EventHandler(this.bulletins_SelectedIndexChanged);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "标题";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column14
            // 
            this.Column14.HeaderText = "首发时间";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            this.Column14.Width = 130;
            // 
            // BulletinPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Margin = new Padding(0);
            this.Name = "BulletinPage";
            this.Size = new System.Drawing.Size(837, 494);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBulletin)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public BulletinPage()
        {
            InitializeComponent();
            // Read-state filter: a string "全部" first, then the two bool entries. Selecting index 0
            // therefore gives a null _readType.
            bulletins.IsAbsoluteUI = true;
            this.readType.Items.Add("全部");
            this.readType.Items.AddRange(new ComboBoxValue<bool>[] {
                new ComboBoxValue<bool>(false,"未读"),
                new ComboBoxValue<bool>(true,"已读"),
            });
            readType.SelectedIndex = 0;
            this.bulletinType.Items.Add("所有通知");
            this.bulletinType.Items.AddRange(new ComboBoxValue<BulletinType>[]
            {
                new ComboBoxValue<BulletinType>(BulletinType.Deal,BulletinData.ParseBulletinType(BulletinType.Deal)),
                new ComboBoxValue<BulletinType>(BulletinType.Cancel,BulletinData.ParseBulletinType(BulletinType.Cancel)),
            });
            bulletinType.SelectedIndex = 0;

            // Column 0 holds the running number that CreateItem writes as text, so it gets the
            // list's NumberComparer instead of plain text ordering.
            bulletins.SetColumnComparer(bulletins.NumberComparer, new int[] { 0 });

            // Page turns from the pager go to tpcBulletin_Paged, which repeats the last search at
            // the new offset.
            tpcBulletin.Paged += new EventHandler<DataEventArgs<int, int, JALRITIA.DORVITEC.Controls.TurnPageType>>(tpcBulletin_Paged);
        }
        /// <summary>
        /// Runs each time the page becomes active. It rebuilds the market list, loads the notice
        /// list, and starts the first search of current or past notices at offset 0.
        /// </summary>
        protected override void OnActive(object sender, object messageSender, object datas, ControlEvents events)
        {
            base.OnActive(sender, messageSender, datas, events);
            this.datas = datas as Datas;

            exchangeId.Items.Clear();
            exchangeId.Items.Add("所有市场");
            // The markets follow a string entry, so index 0 gives a null _exchange and means "all
            // markets".
            exchangeId.Items.AddRange(((IUserData)this.Datas).ExchangeItems.Exchanges);

            // Selecting the first entry runs exchangeId_SelectedIndexChanged, which starts the
            // first load of the notice list.
            exchangeId.SelectedIndex = 0;
            // Subscribed before the query on the next line, so its response is handled. OnInactive
            // removes the handler again.
            this.datas.OnBulletinQueryRes += new EventHandler<DataEventArgs<int, PageResult<Data.BulletinInfo>>>(datas_OnBulletinQueryRes);
            // This search does not set queryInfo. A page turn before the first button search
            // therefore starts a fresh search.
            this.datas.BulletinQuery(rbHis.Checked ? "1" : "0", txtKeyWord.Text.Trim(), 0, tpcBulletin.Limit, null, null);  
        }

        /// <summary>
        /// Clearing inited makes any filter change while inactive load nothing, until the next
        /// OnActive selects a market again.
        /// </summary>
        protected override void OnInactive(object sender)
        {
            base.OnInactive(sender);
            inited = false;
            bulletins.ClearItems();
            // Removal matches on target and method, so this new delegate removes the one added in
            // OnActive.
            datas.OnBulletinQueryRes -= new EventHandler<DataEventArgs<int, PageResult<Data.BulletinInfo>>>(datas_OnBulletinQueryRes);
        }

        private void Init()
        {
            
            // The list loads only after exchangeId_SelectedIndexChanged sets inited. Selection
            // changes made in the constructor, and any made after OnInactive, load nothing.
            if (!inited)
                return;
            
            // The window covers the last QUERY_DATES days plus today. If today is the 10th,
            // _endTime is the 10th at 23:59:59.999 and _startTime is the 3rd at 00:00, so the loop
            // loads 8 days (3rd to 10th).
            _endTime = DateTime.Now.Date.AddDays(1).AddMilliseconds(-1);
            _startTime = _endTime.Date.AddDays(-QUERY_DATES).Date;

            // Disabling the page stops the user from changing the filter fields that the worker
            // thread reads. The delegate posted at the end of the worker enables it again.
            this.Enabled = false;
            bulletins.ClearItems();
            // Loading runs off the UI thread. Each matching item is posted back through
            // bulletins.BeginInvoke, because the ListView must only be touched on its own thread.
            new MethodInvoker(delegate
            {
                for (DateTime time = _startTime; time <= _endTime; time = time.AddDays(1))
                {
                    // Read for each day, and passed to BulletinData.Load along with that day's
                    // date.
                    string uid = ((IUserData)this.Datas).UserId;
                    DateTime curTime = time;
                    BulletinData.Load(uid, curTime, delegate(BulletinInfo info)
                    {
                        // A null filter field means "all". The combo boxes' first entries are
                        // plain strings, so their "as" casts give null. The date test drops
                        // entries outside the window that a day's load may still return.
                        if ((!_readType.HasValue || _readType.Value == info.IsRead)
                            && (!_bulletinType.HasValue || _bulletinType.Value == info.BulletinType)
                            && (_exchange == null || _exchange.ExchangeId.Equals(info.ExchangeId))
                            && (_contract == null || _contract.ContractId.Equals(info.ContractId))
                            && info.DateTime.CompareTo(_startTime) >= 0 && info.DateTime.CompareTo(_endTime) <= 0)
                        {
                            bulletins.BeginInvoke(new Action<BulletinInfo>(o => bulletins.Items.Add(CreateItem(o))), info);
                        }
                    });
                }
                // This is posted after the adds queued so far. The page stays disabled until the
                // loop has asked for every day.
                bulletins.BeginInvoke(new MethodInvoker(delegate { this.Enabled = true; }));
            }).BeginInvoke(null, null);
        }

        /// <summary>
        /// Builds one row. Column 0 is the list's count plus one when the row is created, so with
        /// two items already shown the next one is numbered "3". Sub-items are named so handlers
        /// can reach them by key, as with SubItems["IsRead"].
        /// </summary>
        private System.Windows.Forms.ListViewItem CreateItem(BulletinInfo info)
        {
            var item = new System.Windows.Forms.ListViewItem(
                new System.Windows.Forms.ListViewItem.ListViewSubItem[] 
                    { 
                        new System.Windows.Forms.ListViewItem.ListViewSubItem() { Text = (bulletins.Items.Count+1).ToString(),Name="Index"},
                        new System.Windows.Forms.ListViewItem.ListViewSubItem() { Text = info.Title,Name="Title"},
                        new System.Windows.Forms.ListViewItem.ListViewSubItem() { Text = info.Text,Name="Text"},
                        new System.Windows.Forms.ListViewItem.ListViewSubItem() { Text = StringUtils.AsDateTime(info.DateTime),Name="DateTime"},
                        new System.Windows.Forms.ListViewItem.ListViewSubItem() { Text = (info.IsRead?"已读":"未读"),Name="IsRead"},
                    }, 0);
            item.Name = info.Id;
            // Unread items are drawn bold. Marking an item read resets it to the control's own
            // font.
            item.Font = new System.Drawing.Font(this.Font.FontFamily, this.Font.Size, info.IsRead ? this.Font.Style : this.Font.Style | System.Drawing.FontStyle.Bold);
            // The handlers read the same BulletinInfo back from Tag and set its IsRead in place
            // before saving it.
            item.Tag = info;
            return item;
        }
        /// <summary>
        /// Raised once for each notice that changes from unread to read, whether by selection or by
        /// readAll.
        /// </summary>
        private EventHandler bulletinReadOne;
        public event EventHandler BulletinReadOne
        {
            add { bulletinReadOne = (EventHandler)Delegate.Combine(bulletinReadOne, value); }
            remove { bulletinReadOne = (EventHandler)Delegate.Remove(bulletinReadOne, value); }
        }

        /// <summary>
        /// Only unread items are changed. Selecting a notice that is already read does nothing.
        /// </summary>
        private void bulletins_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.ListViewItem item in bulletins.SelectedItems)
            {
                BulletinInfo info = item.Tag as BulletinInfo;
                if (!info.IsRead)
                {
                    info.IsRead = true;
                    item.Font = this.Font;
                    item.SubItems["IsRead"].Text = "已读";
                    // Selecting an item marks it read and saves it on the UI thread. The item
                    // stays in the list even when the filter is "unread".
                    BulletinData.Modify(((IUserData)this.Datas).UserId, info);
                    if (bulletinReadOne != null)
                        bulletinReadOne(this, new EventArgs());
                }
            }
        }
        /// <summary>
        /// Marks every listed unread notice as read. Unlike selection, it saves each one on a
        /// worker thread instead of the UI thread.
        /// </summary>
        private void readAll_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            // Removals are collected here and made after the loop, because removing from Items
            // while enumerating it would throw.
            List<System.Windows.Forms.ListViewItem> removeItems = new List<System.Windows.Forms.ListViewItem>();
            foreach (System.Windows.Forms.ListViewItem item in bulletins.Items)
            {
                BulletinInfo info = item.Tag as BulletinInfo;
                if (!info.IsRead)
                {
                    info.IsRead = true;
                    item.Font = this.Font;
                    item.SubItems["IsRead"].Text = "已读";
                    // Items marked read are removed only while the filter shows unread items, so
                    // the list keeps matching the filter.
                    if (_readType.HasValue && !_readType.Value)
                    {
                        removeItems.Add(item);
                    }
                    // Each update is saved on a worker thread. BulletinReadOne is raised once for
                    // each item marked, not once for the whole click.
                    new Action<BulletinInfo>(
                        b => BulletinData.Modify(((IUserData)this.Datas).UserId, b)).BeginInvoke(info, null, null);
                    if (bulletinReadOne != null)
                        bulletinReadOne(this, new EventArgs());
                }
            }
            foreach (System.Windows.Forms.ListViewItem item in removeItems)
            {
                bulletins.Items.Remove(item);
            }
            this.Enabled = true;
        }

        private void exchangeId_SelectedIndexChanged(object sender, EventArgs e)
        {
            _exchange = exchangeId.SelectedItem as ExchangeInfo;
            contractId.Items.Clear();
            contractId.Items.Add("所有合约");
            // Setting contractId.SelectedIndex below fires contractId_SelectedIndexChanged. With
            // inited false, its Init call returns at once, so one exchange change loads the list
            // only once, in the Init call after inited is set back.
            inited = false;
            if (_exchange != null)
                contractId.Items.AddRange(((IUserData)this.Datas).ContractItems[_exchange.ExchangeId]);

            contractId.SelectedIndex = 0;
            inited = true;
            Init();
        }
        /// <summary>
        /// Every filter change runs Init, which clears the list and reloads the whole window.
        /// Results are not filtered in place.
        /// </summary>
        private void contractId_SelectedIndexChanged(object sender, EventArgs e)
        {
            _contract = contractId.SelectedItem as ContractInfo;
            Init();
        }

        private void bulletinType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first entry is a plain string, so the "as" cast and ?. give null, which means
            // every type.
            _bulletinType = (bulletinType.SelectedItem as ComboBoxValue<BulletinType>)?.Value;
            Init();
        }

        private void readType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same pattern as above: the "全部" entry gives null and shows both read and unread
            // notices.
            _readType = (readType.SelectedItem as ComboBoxValue<bool>)?.Value;
            Init();
        }

        /// <summary>
        /// Builds one grid row per result, in result order. Cell 0 holds the title and cell 1 the
        /// EffectiveTime as text. Tag keeps the BulletinInfo for dgvBulletin_SelectionChanged. An
        /// empty list gives an empty array.
        /// </summary>
        private DataGridViewRow[] GetGridViewRows(List<Data.BulletinInfo> results)
        {
            DataGridViewRow[] rowArray = new DataGridViewRow[results.Count];
            int i = 0;
            foreach (Data.BulletinInfo it in results)
            {
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(dgvBulletin);
                row.Cells[0].Value = it.Title;
                row.Cells[1].Value = it.EffectiveTime.ToString("yyyy-MM-dd HH:mm:ss");
                row.Tag = it;
                rowArray[i++] = row;
            }

            return rowArray;
        }

        /// <summary>
        /// Every control update is posted with BeginInvoke, so the handler works on whatever thread
        /// raises the event.
        /// </summary>
        void datas_OnBulletinQueryRes(object sender, DataEventArgs<int, PageResult<Data.BulletinInfo>> e)
        {
            // Data1 is a result code, and 0 means success. Any other code is shown to the user and
            // the grid is left as it was.
            if (e.Data1 == 0)
            {
                if (e.Data2 != null)
                    dgvBulletin.BeginInvoke(new Action<PageResult<Data.BulletinInfo>>((results) =>
                    {
                        // The pager takes its offset, page size and total from the server's
                        // result, so it shows the page that was actually returned.
                        tpcBulletin.Start = results.Start;
                        tpcBulletin.Limit = results.Limit;
                        tpcBulletin.TotalSize = results.TotalSize;
                        // Rows are cleared even when the page has no results, so an empty result
                        // leaves an empty grid.
                        dgvBulletin.Rows.Clear();
                        if (results.Results != null && results.Results.Count > 0)
                        {
                            dgvBulletin.Rows.AddRange(GetGridViewRows(results.Results));
                            // Rows are added with nothing selected, so the detail pane stays empty
                            // until the user picks a row.
                            dgvBulletin.ClearSelection();
                        }
                    }), e.Data2);
            }
            else
            {
                BeginInvoke((EventHandler)delegate
                {
                    JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "查询失败:" + Resources.GetResultCode(e.Data1), "错误", new string[] { "确定" });
                });
            }
        }
        /// <summary>
        /// Data1 is the new offset and Data2 the page size chosen in the pager.
        /// </summary>
        void tpcBulletin_Paged(object sender, DataEventArgs<int, int, JALRITIA.DORVITEC.Controls.TurnPageType> args)
        {
            int start = args.Data1;
            int limit = args.Data2;
            // Paging reuses the conditions of the last search. Changes to the keyword or period
            // that have not been searched yet do not affect page turns.
            if (this.queryInfo != null)
            {
                datas.BulletinQuery(this.queryInfo.Status, this.queryInfo.KeyWord, start, limit, null, null);
            }
            else
            {
                // With no button search yet, a page turn runs a new search from offset 0 instead
                // of the page the user asked for.
                btnQuery.PerformClick();
            }
        }
        /// <summary>
        /// Set only by btnQuery_Click and null until then. It holds the period and keyword that
        /// paging repeats.
        /// </summary>
        QueryCondition queryInfo = null;
        class QueryCondition
        {
            public string Status { get; set; }
            public string KeyWord { get; set; }
        }
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // The grid is emptied at once, and datas_OnBulletinQueryRes refills it when the
            // response arrives.
            dgvBulletin.Rows.Clear();
            queryInfo = new QueryCondition();
            // "1" asks for past announcements and "0" for current ones. The same mapping is used
            // in OnActive.
            queryInfo.Status = rbHis.Checked ? "1" : "0";
            queryInfo.KeyWord = txtKeyWord.Text.Trim();
            // A new search always starts at offset 0 with the pager's current page size.
            datas.BulletinQuery(queryInfo.Status, queryInfo.KeyWord, 0, tpcBulletin.Limit, null, null);
        }

        private void dgvBulletin_SelectionChanged(object sender, EventArgs e)
        {
            this.bulletinControl.NoticeText = null;
            // The pane is cleared on every selection change, but it is filled only when the user
            // selects a row in the focused grid. Clear and AddRange do not show a bulletin.
            if (!dgvBulletin.Focused)
                return;
            Data.BulletinInfo bulletinInfo = null;
            string strContent = string.Empty;

            // MultiSelect is false, so SelectedRows[0] is the one selected row.
            if (dgvBulletin.SelectedRows != null && dgvBulletin.SelectedRows.Count > 0)
            {
                if ((bulletinInfo = (dgvBulletin.SelectedRows[0].Tag as Data.BulletinInfo)) != null)
                {
                    strContent = bulletinInfo.Context;

                    bulletinControl.SetNoticeText(bulletinInfo.Title,
                        bulletinInfo.EffectiveTime, strContent, false, bulletinInfo.InvalidTime);
                }
            }
        }

        /// <summary>
        /// Switching the period runs a new search through btnQuery_Click, which also replaces
        /// queryInfo with the newly chosen period.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            if (rbNow.Checked || rbHis.Checked)
            {
                btnQuery.PerformClick();
            }
        }
    }
}
