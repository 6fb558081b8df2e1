/*
 * Lets the current user pick, preview and switch on or off the sound for each of eight trading
 * events, keeping the choices in SoundData keyed by Datas.UserId. OnActive loads the stored flags
 * and paths into the check boxes and read-only path boxes, showing each path with UserConfig.HOME
 * in front, and only then sets inited so the change handlers start saving. A "..." button goes
 * through SelectedSound and a one-shot FileOk handler. That handler passes the chosen file to
 * SoundData.SaveSoundFile and writes the return value into the row's path box, which raises
 * OnSoundPathChanged. Clicking a row's picture plays the path box's file, and the playing Sound is
 * kept in that box's Tag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.ComponentModel;

using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Trade.Controls {
    /// <summary>
    /// Settings page with eight rows, one per trading event. Each row has a check box that turns
    /// its sound on or off, a read-only path box, a picture that previews the sound and a "..."
    /// button that picks a new file. Every change is written straight back to the current user's
    /// SoundData.
    /// </summary>
    public class SoundSetPage : TradeControl {
        private IContainer components;
        /// <summary>
        /// Each row pairs a check box named is plus the row name with a path box named after the
        /// row. The change handlers tell rows apart only by comparing the sender against these
        /// fields.
        /// </summary>
        private CheckBox isOtherDealBulletin;
        private TextBox otherDealBulletin;
        private CheckBox isOtherCancelBulletin;
        private TextBox otherCancelBulletin;
        private CheckBox isOtherOrderBulletin;
        private TextBox otherOrderBulletin;
        private CheckBox isCancelBulletin;
        private TextBox cancelBulletin;
        private CheckBox isDealBulletin;
        private TextBox dealBulletin;
        private CheckBox isMarketBulletin;
        private TextBox marketBulletin;
        /// <summary>
        /// One dialog serves all eight rows. Its Tag holds the FileOk handler that is currently
        /// attached, which is how SelectedSound and the handler built by Create find that handler
        /// in order to detach it.
        /// </summary>
        private OpenFileDialog openFileDialog;
        private CheckBox isOrderFail;
        private CheckBox isOrderSuccess;
        private TextBox orderFail;
        private TextBox orderSuccess;
        /// <summary>
        /// Starts false and is set to true at the end of OnActive. Both change handlers return at
        /// once while it is false.
        /// </summary>
        private bool inited;

        /// <summary>
        /// Only builds the controls. No stored data is shown until OnActive runs.
        /// </summary>
        public SoundSetPage() {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the rows at fixed spots. From the left come the check box at x=2, the preview
        /// picture at 124, the path box at 156 and the button at 442. The rows sit at y=2, 30, 58,
        /// 86, 114, 142, 169 and 196. Path boxes anchor left and right so they stretch with the
        /// page, while buttons anchor right. Pictures and buttons are locals, reachable later only
        /// through the Click handlers wired here. Every check box feeds OnCheckedChanged and every
        /// path box feeds OnSoundPathChanged.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SoundSetPage));
            this.isOtherDealBulletin = new CheckBox();
            this.otherDealBulletin = new TextBox();
            this.isOtherCancelBulletin = new CheckBox();
            this.otherCancelBulletin = new TextBox();
            this.isOtherOrderBulletin = new CheckBox();
            this.otherOrderBulletin = new TextBox();
            this.isCancelBulletin = new CheckBox();
            this.cancelBulletin = new TextBox();
            this.isDealBulletin = new CheckBox();
            this.dealBulletin = new TextBox();
            this.isMarketBulletin = new CheckBox();
            this.marketBulletin = new TextBox();
            this.isOrderFail = new CheckBox();
            this.isOrderSuccess = new CheckBox();
            this.orderFail = new TextBox();
            this.orderSuccess = new TextBox();
            this.openFileDialog = new OpenFileDialog();
            PictureBox pOtherDealBulletin = new PictureBox();
            PictureBox pOtherCancelBulletin = new PictureBox();
            PictureBox pOtherOrderBulletin = new PictureBox();
            PictureBox pCancelBulletin = new PictureBox();
            PictureBox pDealBulletin = new PictureBox();
            PictureBox pMarketBulletin = new PictureBox();
            PictureBox pOrderFail = new PictureBox();
            PictureBox pOrderSuccess = new PictureBox();
            Button bOtherDealBulletin = new Button();
            Button bOtherCancelBulletin = new Button();
            Button bOtherOrderBulletin = new Button();
            Button bCancelBulletin = new Button();
            Button bDealBulletin = new Button();
            Button bMarketBulletin = new Button();
            Button bOrderFail = new Button();
            Button bOrderSuccess = new Button();
            ((ISupportInitialize)(pOtherDealBulletin)).BeginInit();
            ((ISupportInitialize)(pOtherCancelBulletin)).BeginInit();
            ((ISupportInitialize)(pOtherOrderBulletin)).BeginInit();
            ((ISupportInitialize)(pCancelBulletin)).BeginInit();
            ((ISupportInitialize)(pDealBulletin)).BeginInit();
            ((ISupportInitialize)(pMarketBulletin)).BeginInit();
            ((ISupportInitialize)(pOrderFail)).BeginInit();
            ((ISupportInitialize)(pOrderSuccess)).BeginInit();
            this.SuspendLayout();
            // 
            // pOtherDealBulletin
            // 
            pOtherDealBulletin.Cursor = Cursors.Hand;
            pOtherDealBulletin.ErrorImage = null;
            pOtherDealBulletin.Image = ((Image)(resources.GetObject("pOtherDealBulletin.Image")));
            pOtherDealBulletin.InitialImage = null;
            pOtherDealBulletin.Location = new Point(124, 196);
            pOtherDealBulletin.Margin = new Padding(0);
            pOtherDealBulletin.Name = "pOtherDealBulletin";
            pOtherDealBulletin.Size = new Size(30, 25);
            pOtherDealBulletin.SizeMode = PictureBoxSizeMode.CenterImage;
            pOtherDealBulletin.TabIndex = 0;
            pOtherDealBulletin.TabStop = false;
            pOtherDealBulletin.Click += new EventHandler(this.pOtherDealBulletin_Click);
            // 
            // pOtherCancelBulletin
            // 
            pOtherCancelBulletin.Cursor = Cursors.Hand;
            pOtherCancelBulletin.ErrorImage = null;
            pOtherCancelBulletin.Image = ((Image)(resources.GetObject("pOtherCancelBulletin.Image")));
            pOtherCancelBulletin.InitialImage = null;
            pOtherCancelBulletin.Location = new Point(124, 169);
            pOtherCancelBulletin.Margin = new Padding(0);
            pOtherCancelBulletin.Name = "pOtherCancelBulletin";
            pOtherCancelBulletin.Size = new Size(30, 25);
            pOtherCancelBulletin.SizeMode = PictureBoxSizeMode.CenterImage;
            pOtherCancelBulletin.TabIndex = 0;
            pOtherCancelBulletin.TabStop = false;
            pOtherCancelBulletin.Click += new EventHandler(this.pOtherCancelBulletin_Click);
            // 
            // pOtherOrderBulletin
            // 
            pOtherOrderBulletin.Cursor = Cursors.Hand;
            pOtherOrderBulletin.ErrorImage = null;
            pOtherOrderBulletin.Image = ((Image)(resources.GetObject("pOtherOrderBulletin.Image")));
            pOtherOrderBulletin.InitialImage = null;
            pOtherOrderBulletin.Location = new Point(124, 142);
            pOtherOrderBulletin.Margin = new Padding(0);
            pOtherOrderBulletin.Name = "pOtherOrderBulletin";
            pOtherOrderBulletin.Size = new Size(30, 25);
            pOtherOrderBulletin.SizeMode = PictureBoxSizeMode.CenterImage;
            pOtherOrderBulletin.TabIndex = 0;
            pOtherOrderBulletin.TabStop = false;
            pOtherOrderBulletin.Click += new EventHandler(this.pOtherOrderBulletin_Click);
            // 
            // pCancelBulletin
            // 
            pCancelBulletin.Cursor = Cursors.Hand;
            pCancelBulletin.ErrorImage = null;
            pCancelBulletin.Image = ((Image)(resources.GetObject("pCancelBulletin.Image")));
            pCancelBulletin.InitialImage = null;
            pCancelBulletin.Location = new Point(124, 114);
            pCancelBulletin.Margin = new Padding(0);
            pCancelBulletin.Name = "pCancelBulletin";
            pCancelBulletin.Size = new Size(30, 25);
            pCancelBulletin.SizeMode = PictureBoxSizeMode.CenterImage;
            pCancelBulletin.TabIndex = 0;
            pCancelBulletin.TabStop = false;
            pCancelBulletin.Click += new EventHandler(this.pCancelBulletin_Click);
            // 
            // pDealBulletin
            // 
            pDealBulletin.Cursor = Cursors.Hand;
            pDealBulletin.ErrorImage = null;
            pDealBulletin.Image = ((Image)(resources.GetObject("pDealBulletin.Image")));
            pDealBulletin.InitialImage = null;
            pDealBulletin.Location = new Point(124, 86);
            pDealBulletin.Margin = new Padding(0);
            pDealBulletin.Name = "pDealBulletin";
            pDealBulletin.Size = new Size(30, 25);
            pDealBulletin.SizeMode = PictureBoxSizeMode.CenterImage;
            pDealBulletin.TabIndex = 0;
            pDealBulletin.TabStop = false;
            pDealBulletin.Click += new EventHandler(this.pDealBulletin_Click);
            // 
            // pMarketBulletin
            // 
            pMarketBulletin.Cursor = Cursors.Hand;
            pMarketBulletin.ErrorImage = null;
            pMarketBulletin.Image = ((Image)(resources.GetObject("pMarketBulletin.Image")));
            pMarketBulletin.InitialImage = null;
            pMarketBulletin.Location = new Point(124, 2);
            pMarketBulletin.Margin = new Padding(0);
            pMarketBulletin.Name = "pMarketBulletin";
            pMarketBulletin.Size = new Size(30, 25);
            pMarketBulletin.SizeMode = PictureBoxSizeMode.CenterImage;
            pMarketBulletin.TabIndex = 0;
            pMarketBulletin.TabStop = false;
            pMarketBulletin.Click += new EventHandler(this.pMarketBulletin_Click);
            // 
            // pOrderFail
            // 
            pOrderFail.Cursor = Cursors.Hand;
            pOrderFail.ErrorImage = null;
            pOrderFail.Image = ((Image)(resources.GetObject("pOrderFail.Image")));
            pOrderFail.InitialImage = null;
            pOrderFail.Location = new Point(124, 58);
            pOrderFail.Margin = new Padding(0);
            pOrderFail.Name = "pOrderFail";
            pOrderFail.Size = new Size(30, 25);
            pOrderFail.SizeMode = PictureBoxSizeMode.CenterImage;
            pOrderFail.TabIndex = 0;
            pOrderFail.TabStop = false;
            pOrderFail.Click += new EventHandler(this.pOrderFail_Click);
            // 
            // pOrderSuccess
            // 
            pOrderSuccess.Cursor = Cursors.Hand;
            pOrderSuccess.ErrorImage = null;
            pOrderSuccess.Image = ((Image)(resources.GetObject("pOrderSuccess.Image")));
            pOrderSuccess.InitialImage = null;
            pOrderSuccess.Location = new Point(124, 30);
            pOrderSuccess.Margin = new Padding(0);
            pOrderSuccess.Name = "pOrderSuccess";
            pOrderSuccess.Size = new Size(30, 25);
            pOrderSuccess.SizeMode = PictureBoxSizeMode.CenterImage;
            pOrderSuccess.TabIndex = 0;
            pOrderSuccess.TabStop = false;
            pOrderSuccess.Click += new EventHandler(this.pOrderSuccess_Click);
            // 
            // bOtherDealBulletin
            // 
            bOtherDealBulletin.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            bOtherDealBulletin.Location = new Point(442, 196);
            bOtherDealBulletin.Margin = new Padding(0);
            bOtherDealBulletin.Name = "bOtherDealBulletin";
            bOtherDealBulletin.Size = new Size(54, 25);
            bOtherDealBulletin.TabIndex = 2;
            bOtherDealBulletin.Text = "...";
            bOtherDealBulletin.UseVisualStyleBackColor = true;
            bOtherDealBulletin.Click += new EventHandler(this.bOtherDealBulletin_Click);
            // 
            // bOtherCancelBulletin
            // 
            bOtherCancelBulletin.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            bOtherCancelBulletin.Location = new Point(442, 169);
            bOtherCancelBulletin.Margin = new Padding(0);
            bOtherCancelBulletin.Name = "bOtherCancelBulletin";
            bOtherCancelBulletin.Size = new Size(54, 25);
            bOtherCancelBulletin.TabIndex = 2;
            bOtherCancelBulletin.Text = "...";
            bOtherCancelBulletin.UseVisualStyleBackColor = true;
            bOtherCancelBulletin.Click += new EventHandler(this.bOtherCancelBulletin_Click);
            // 
            // bOtherOrderBulletin
            // 
            bOtherOrderBulletin.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            bOtherOrderBulletin.Location = new Point(442, 142);
            bOtherOrderBulletin.Margin = new Padding(0);
            bOtherOrderBulletin.Name = "bOtherOrderBulletin";
            bOtherOrderBulletin.Size = new Size(54, 25);
            bOtherOrderBulletin.TabIndex = 2;
            bOtherOrderBulletin.Text = "...";
            bOtherOrderBulletin.UseVisualStyleBackColor = true;
            bOtherOrderBulletin.Click += new EventHandler(this.bOtherOrderBulletin_Click);
            // 
            // bCancelBulletin
            // 
            bCancelBulletin.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            bCancelBulletin.Location = new Point(442, 114);
            bCancelBulletin.Margin = new Padding(0);
            bCancelBulletin.Name = "bCancelBulletin";
            bCancelBulletin.Size = new Size(54, 25);
            bCancelBulletin.TabIndex = 2;
            bCancelBulletin.Text = "...";
            bCancelBulletin.UseVisualStyleBackColor = true;
            bCancelBulletin.Click += new EventHandler(this.bCancelBulletin_Click);
            // 
            // bDealBulletin
            // 
            bDealBulletin.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            bDealBulletin.Location = new Point(442, 86);
            bDealBulletin.Margin = new Padding(0);
            bDealBulletin.Name = "bDealBulletin";
            bDealBulletin.Size = new Size(54, 25);
            bDealBulletin.TabIndex = 2;
            bDealBulletin.Text = "...";
            bDealBulletin.UseVisualStyleBackColor = true;
            bDealBulletin.Click += new EventHandler(this.bDealBulletin_Click);
            // 
            // bMarketBulletin
            // 
            bMarketBulletin.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            bMarketBulletin.Location = new Point(442, 2);
            bMarketBulletin.Margin = new Padding(0);
            bMarketBulletin.Name = "bMarketBulletin";
            bMarketBulletin.Size = new Size(54, 25);
            bMarketBulletin.TabIndex = 2;
            bMarketBulletin.Text = "...";
            bMarketBulletin.UseVisualStyleBackColor = true;
            bMarketBulletin.Click += new EventHandler(this.bMarketBulletin_Click);
            // 
            // bOrderFail
            // 
            bOrderFail.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            bOrderFail.Location = new Point(442, 58);
            bOrderFail.Margin = new Padding(0);
            bOrderFail.Name = "bOrderFail";
            bOrderFail.Size = new Size(54, 25);
            bOrderFail.TabIndex = 2;
            bOrderFail.Text = "...";
            bOrderFail.UseVisualStyleBackColor = true;
            bOrderFail.Click += new EventHandler(this.bOrderFail_Click);
            // 
            // bOrderSuccess
            // 
            bOrderSuccess.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            bOrderSuccess.Location = new Point(442, 30);
            bOrderSuccess.Margin = new Padding(0);
            bOrderSuccess.Name = "bOrderSuccess";
            bOrderSuccess.Size = new Size(54, 25);
            bOrderSuccess.TabIndex = 2;
            bOrderSuccess.Text = "...";
            bOrderSuccess.UseVisualStyleBackColor = true;
            bOrderSuccess.Click += new EventHandler(this.bOrderSuccess_Click);
            // 
            // isOtherDealBulletin
            // 
            this.isOtherDealBulletin.Location = new Point(2, 196);
            this.isOtherDealBulletin.Margin = new Padding(0);
            this.isOtherDealBulletin.Name = "isOtherDealBulletin";
            this.isOtherDealBulletin.Size = new Size(120, 25);
            this.isOtherDealBulletin.TabIndex = 3;
            this.isOtherDealBulletin.Text = "其他交易员成交";
            this.isOtherDealBulletin.UseVisualStyleBackColor = true;
            this.isOtherDealBulletin.CheckedChanged += new EventHandler(this.OnCheckedChanged);
            // 
            // otherDealBulletin
            // 
            this.otherDealBulletin.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.otherDealBulletin.Location = new Point(156, 196);
            this.otherDealBulletin.Margin = new Padding(0);
            this.otherDealBulletin.Name = "otherDealBulletin";
            this.otherDealBulletin.ReadOnly = true;
            this.otherDealBulletin.Size = new Size(284, 23);
            this.otherDealBulletin.TabIndex = 1;
            this.otherDealBulletin.TextChanged += new EventHandler(this.OnSoundPathChanged);
            // 
            // isOtherCancelBulletin
            // 
            this.isOtherCancelBulletin.Location = new Point(2, 169);
            this.isOtherCancelBulletin.Margin = new Padding(0);
            this.isOtherCancelBulletin.Name = "isOtherCancelBulletin";
            this.isOtherCancelBulletin.Size = new Size(120, 25);
            this.isOtherCancelBulletin.TabIndex = 3;
            this.isOtherCancelBulletin.Text = "其他交易员撤单";
            this.isOtherCancelBulletin.UseVisualStyleBackColor = true;
            this.isOtherCancelBulletin.CheckedChanged += new EventHandler(this.OnCheckedChanged);
            // 
            // otherCancelBulletin
            // 
            this.otherCancelBulletin.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.otherCancelBulletin.Location = new Point(156, 169);
            this.otherCancelBulletin.Margin = new Padding(0);
            this.otherCancelBulletin.Name = "otherCancelBulletin";
            this.otherCancelBulletin.ReadOnly = true;
            this.otherCancelBulletin.Size = new Size(284, 23);
            this.otherCancelBulletin.TabIndex = 1;
            this.otherCancelBulletin.TextChanged += new EventHandler(this.OnSoundPathChanged);
            // 
            // isOtherOrderBulletin
            // 
            this.isOtherOrderBulletin.Location = new Point(2, 142);
            this.isOtherOrderBulletin.Margin = new Padding(0);
            this.isOtherOrderBulletin.Name = "isOtherOrderBulletin";
            this.isOtherOrderBulletin.Size = new Size(120, 25);
            this.isOtherOrderBulletin.TabIndex = 3;
            this.isOtherOrderBulletin.Text = "其他交易员下单";
            this.isOtherOrderBulletin.UseVisualStyleBackColor = true;
            this.isOtherOrderBulletin.CheckedChanged += new EventHandler(this.OnCheckedChanged);
            // 
            // otherOrderBulletin
            // 
            this.otherOrderBulletin.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.otherOrderBulletin.Location = new Point(156, 142);
            this.otherOrderBulletin.Margin = new Padding(0);
            this.otherOrderBulletin.Name = "otherOrderBulletin";
            this.otherOrderBulletin.ReadOnly = true;
            this.otherOrderBulletin.Size = new Size(284, 23);
            this.otherOrderBulletin.TabIndex = 1;
            this.otherOrderBulletin.TextChanged += new EventHandler(this.OnSoundPathChanged);
            // 
            // isCancelBulletin
            // 
            this.isCancelBulletin.Location = new Point(2, 114);
            this.isCancelBulletin.Margin = new Padding(0);
            this.isCancelBulletin.Name = "isCancelBulletin";
            this.isCancelBulletin.Size = new Size(120, 25);
            this.isCancelBulletin.TabIndex = 3;
            this.isCancelBulletin.Text = "撤单回报";
            this.isCancelBulletin.UseVisualStyleBackColor = true;
            this.isCancelBulletin.CheckedChanged += new EventHandler(this.OnCheckedChanged);
            // 
            // cancelBulletin
            // 
            this.cancelBulletin.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cancelBulletin.Location = new Point(156, 114);
            this.cancelBulletin.Margin = new Padding(0);
            this.cancelBulletin.Name = "cancelBulletin";
            this.cancelBulletin.ReadOnly = true;
            this.cancelBulletin.Size = new Size(284, 23);
            this.cancelBulletin.TabIndex = 1;
            this.cancelBulletin.TextChanged += new EventHandler(this.OnSoundPathChanged);
            // 
            // isDealBulletin
            // 
            this.isDealBulletin.Location = new Point(2, 86);
            this.isDealBulletin.Margin = new Padding(0);
            this.isDealBulletin.Name = "isDealBulletin";
            this.isDealBulletin.Size = new Size(120, 25);
            this.isDealBulletin.TabIndex = 3;
            this.isDealBulletin.Text = "成交回报";
            this.isDealBulletin.UseVisualStyleBackColor = true;
            this.isDealBulletin.CheckedChanged += new EventHandler(this.OnCheckedChanged);
            // 
            // dealBulletin
            // 
            this.dealBulletin.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dealBulletin.Location = new Point(156, 86);
            this.dealBulletin.Margin = new Padding(0);
            this.dealBulletin.Name = "dealBulletin";
            this.dealBulletin.ReadOnly = true;
            this.dealBulletin.Size = new Size(284, 23);
            this.dealBulletin.TabIndex = 1;
            this.dealBulletin.TextChanged += new EventHandler(this.OnSoundPathChanged);
            // 
            // isMarketBulletin
            // 
            this.isMarketBulletin.Location = new Point(2, 2);
            this.isMarketBulletin.Margin = new Padding(0);
            this.isMarketBulletin.Name = "isMarketBulletin";
            this.isMarketBulletin.Size = new Size(120, 25);
            this.isMarketBulletin.TabIndex = 3;
            this.isMarketBulletin.Text = "市场公告";
            this.isMarketBulletin.UseVisualStyleBackColor = true;
            this.isMarketBulletin.CheckedChanged += new EventHandler(this.OnCheckedChanged);
            // 
            // marketBulletin
            // 
            this.marketBulletin.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.marketBulletin.Location = new Point(156, 2);
            this.marketBulletin.Margin = new Padding(0);
            this.marketBulletin.Name = "marketBulletin";
            this.marketBulletin.ReadOnly = true;
            this.marketBulletin.Size = new Size(284, 23);
            this.marketBulletin.TabIndex = 1;
            this.marketBulletin.TextChanged += new EventHandler(this.OnSoundPathChanged);
            // 
            // isOrderFail
            // 
            this.isOrderFail.Location = new Point(2, 58);
            this.isOrderFail.Margin = new Padding(0);
            this.isOrderFail.Name = "isOrderFail";
            this.isOrderFail.Size = new Size(120, 25);
            this.isOrderFail.TabIndex = 3;
            this.isOrderFail.Text = "下单失败";
            this.isOrderFail.UseVisualStyleBackColor = true;
            this.isOrderFail.CheckedChanged += new EventHandler(this.OnCheckedChanged);
            // 
            // isOrderSuccess
            // 
            this.isOrderSuccess.Location = new Point(2, 30);
            this.isOrderSuccess.Margin = new Padding(0);
            this.isOrderSuccess.Name = "isOrderSuccess";
            this.isOrderSuccess.Size = new Size(120, 25);
            this.isOrderSuccess.TabIndex = 3;
            this.isOrderSuccess.Text = "下单成功";
            this.isOrderSuccess.UseVisualStyleBackColor = true;
            this.isOrderSuccess.CheckedChanged += new EventHandler(this.OnCheckedChanged);
            // 
            // orderFail
            // 
            this.orderFail.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.orderFail.Location = new Point(156, 58);
            this.orderFail.Margin = new Padding(0);
            this.orderFail.Name = "orderFail";
            this.orderFail.ReadOnly = true;
            this.orderFail.Size = new Size(284, 23);
            this.orderFail.TabIndex = 1;
            this.orderFail.TextChanged += new EventHandler(this.OnSoundPathChanged);
            // 
            // orderSuccess
            // 
            this.orderSuccess.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.orderSuccess.Location = new Point(156, 30);
            this.orderSuccess.Margin = new Padding(0);
            this.orderSuccess.Name = "orderSuccess";
            this.orderSuccess.ReadOnly = true;
            this.orderSuccess.Size = new Size(284, 23);
            this.orderSuccess.TabIndex = 1;
            this.orderSuccess.TextChanged += new EventHandler(this.OnSoundPathChanged);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "音频文|*.mp3;*.wma;*.wav";
            // 
            // SoundSetPage
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.isOtherDealBulletin);
            this.Controls.Add(pOtherDealBulletin);
            this.Controls.Add(this.marketBulletin);
            this.Controls.Add(this.otherDealBulletin);
            this.Controls.Add(this.isMarketBulletin);
            this.Controls.Add(bOtherDealBulletin);
            this.Controls.Add(pMarketBulletin);
            this.Controls.Add(this.isOtherCancelBulletin);
            this.Controls.Add(bMarketBulletin);
            this.Controls.Add(pOtherCancelBulletin);
            this.Controls.Add(this.orderSuccess);
            this.Controls.Add(this.otherCancelBulletin);
            this.Controls.Add(bOtherCancelBulletin);
            this.Controls.Add(bOrderSuccess);
            this.Controls.Add(this.isOtherOrderBulletin);
            this.Controls.Add(pOrderSuccess);
            this.Controls.Add(pOtherOrderBulletin);
            this.Controls.Add(this.isOrderSuccess);
            this.Controls.Add(this.otherOrderBulletin);
            this.Controls.Add(this.orderFail);
            this.Controls.Add(bOtherOrderBulletin);
            this.Controls.Add(bOrderFail);
            this.Controls.Add(pOrderFail);
            this.Controls.Add(this.isCancelBulletin);
            this.Controls.Add(this.isOrderFail);
            this.Controls.Add(pCancelBulletin);
            this.Controls.Add(this.dealBulletin);
            this.Controls.Add(this.cancelBulletin);
            this.Controls.Add(bCancelBulletin);
            this.Controls.Add(bDealBulletin);
            this.Controls.Add(pDealBulletin);
            this.Controls.Add(this.isDealBulletin);
            this.Margin = new Padding(0);
            this.Name = "SoundSetPage";
            this.Size = new Size(500, 300);
            ((ISupportInitialize)(pOtherDealBulletin)).EndInit();
            ((ISupportInitialize)(pOtherCancelBulletin)).EndInit();
            ((ISupportInitialize)(pOtherOrderBulletin)).EndInit();
            ((ISupportInitialize)(pCancelBulletin)).EndInit();
            ((ISupportInitialize)(pDealBulletin)).EndInit();
            ((ISupportInitialize)(pMarketBulletin)).EndInit();
            ((ISupportInitialize)(pOrderFail)).EndInit();
            ((ISupportInitialize)(pOrderSuccess)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Fills every row from the saved data. Setting Checked and Text here raises the change
        /// handlers, so inited is set only at the end to keep this load from being saved back.
        /// </summary>
        protected override void OnActive(object sender, object messageSender, object datas, ControlEvents events) {
            base.OnActive(sender, messageSender, datas, events);

            // The handlers fetch the data again on each change rather than keeping this object.
            SoundData data = SoundData.Get(Datas.UserId);

            isMarketBulletin.Checked = data.IsMarketBulletin;
            // An empty stored path stays empty instead of showing HOME alone. Otherwise the box
            // shows HOME plus the stored value, and the handlers remove HOME again before saving
            // or playing.
            marketBulletin.Text = string.IsNullOrEmpty(data.MarketBulletin) ? string.Empty : UserConfig.HOME + data.MarketBulletin;

            isOrderSuccess.Checked = data.IsOrderSuccess;
            orderSuccess.Text = string.IsNullOrEmpty(data.OrderSuccess) ? string.Empty : UserConfig.HOME + data.OrderSuccess;

            isOrderFail.Checked = data.IsOrderFail;
            orderFail.Text = string.IsNullOrEmpty(data.OrderFail) ? string.Empty : UserConfig.HOME + data.OrderFail;

            isDealBulletin.Checked = data.IsDealBulletin;
            dealBulletin.Text = string.IsNullOrEmpty(data.DealBulletin) ? string.Empty : UserConfig.HOME + data.DealBulletin;

            isCancelBulletin.Checked = data.IsCancelBulletin;
            cancelBulletin.Text = string.IsNullOrEmpty(data.CancelBulletin) ? string.Empty : UserConfig.HOME + data.CancelBulletin;

            isOtherOrderBulletin.Checked = data.IsOtherOrderBulletin;
            otherOrderBulletin.Text = string.IsNullOrEmpty(data.OtherOrderBulletin) ? string.Empty : UserConfig.HOME + data.OtherOrderBulletin;

            isOtherCancelBulletin.Checked = data.IsOtherCancelBulletin;
            otherCancelBulletin.Text = string.IsNullOrEmpty(data.OtherCancelBulletin) ? string.Empty : UserConfig.HOME + data.OtherCancelBulletin;

            isOtherDealBulletin.Checked = data.IsOtherDealBulletin;
            otherDealBulletin.Text = string.IsNullOrEmpty(data.OtherDealBulletin) ? string.Empty : UserConfig.HOME + data.OtherDealBulletin;

            // The Checked and Text assignments above raise their handlers at once, on this same
            // thread. So every one of those calls returns early, and only changes made after this
            // line are saved.
            inited = true;
        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        protected override void OnInactive(object sender) {
            base.OnInactive(sender);
        }

        /// <summary>
        /// Builds a one-shot FileOk handler for one path box. The handler first unsubscribes
        /// itself, using the Tag it was stored under, so the shared dialog never updates an earlier
        /// row on a later pick.
        /// </summary>
        private static CancelEventHandler Create(Control c, string fileName) {
            // The lambda captures c, so the result goes to the box that opened the dialog. s is
            // the dialog raising FileOk.
            return (s, e) => {
                (s as OpenFileDialog).FileOk -= (s as OpenFileDialog).Tag as CancelEventHandler;
                // The path boxes are read-only, so this is the only place their text changes after
                // loading. Setting it raises OnSoundPathChanged, which saves the new path.
                c.Text = SoundData.SaveSoundFile((s as OpenFileDialog).FileName, (s as OpenFileDialog).SafeFileName);
            };
        }
        /// <summary>
        /// Shows the shared file dialog for one row, starting in the sounds folder under HOME. The
        /// folder is created first so the dialog opens there on a first run.
        /// </summary>
        private void SelectedSound(Control c, string fileName) {
            // The folder path is built by plain concatenation, so HOME must end with a separator
            // for data/Sounds/ to land inside it.
            DirectoryInfo d = new DirectoryInfo(UserConfig.HOME + "data/Sounds/");
            if (!d.Exists) {
                d.Create();
            }
            // FullName gives the absolute form of the folder, which is used as the dialog's
            // starting folder.
            openFileDialog.InitialDirectory = d.FullName;
            // If the user cancelled last time, FileOk never fired and the old handler is still
            // attached. It is removed here before Tag is overwritten, because Tag is the only
            // reference to it.
            openFileDialog.FileOk -= openFileDialog.Tag as CancelEventHandler;
            // The handler is attached and recorded in Tag before ShowDialog. ShowDialog blocks,
            // and FileOk fires while it is still open.
            CancelEventHandler e = Create(c, fileName);
            openFileDialog.FileOk += e;
            openFileDialog.Tag = e;
            // The return value is ignored. On cancel FileOk does not fire, so the box and the
            // saved data stay as they were.
            openFileDialog.ShowDialog(this);
        }

        /// <summary>
        /// Closes any preview of this row that is still playing before choosing a replacement file.
        /// </summary>
        private void bMarketBulletin_Click(object sender, EventArgs e) {
            Sound sound = marketBulletin.Tag as Sound;
            if (sound != null) {
                sound.Close();
            }
            SelectedSound(marketBulletin, "marketBulletin");
        }
        /// <summary>
        /// Closes the previous preview of this row before starting a new one. Tag holds the last
        /// Sound made, so clicking again restarts playback instead of layering sounds.
        /// </summary>
        private void pMarketBulletin_Click(object sender, EventArgs e) {
            Sound sound = marketBulletin.Tag as Sound;
            if (sound != null) {
                sound.Close();
            }
            // Removing HOME hands Sound the same form of the path that OnSoundPathChanged stores.
            sound = new Sound(marketBulletin.Text.Replace(UserConfig.HOME, string.Empty), false);
            marketBulletin.Tag = sound;
            sound.Play();
        }
        /// <summary>
        /// This handler and the ones after it repeat the market row's button and picture pair for
        /// the other seven rows. Each one touches only its own path box's Tag, so previews from
        /// different rows can play at the same time.
        /// </summary>
        private void bOrderSuccess_Click(object sender, EventArgs e) {
            Sound sound = orderSuccess.Tag as Sound;
            if (sound != null) {
                sound.Close();
            }
            SelectedSound(orderSuccess, "orderSuccess");
        }
        private void pOrderSuccess_Click(object sender, EventArgs e) {
            Sound sound = orderSuccess.Tag as Sound;
            if (sound != null) {
                sound.Close();
            }
            sound = new Sound(orderSuccess.Text.Replace(UserConfig.HOME, string.Empty), false);
            orderSuccess.Tag = sound;
            sound.Play();
        }
        private void bOrderFail_Click(object sender, EventArgs e) {
            Sound sound = orderFail.Tag as Sound;
            if (sound != null) {
                sound.Close();
            }
            SelectedSound(orderFail, "orderFail");
        }
        private void pOrderFail_Click(object sender, EventArgs e) {
            Sound sound = orderFail.Tag as Sound;
            if (sound != null) {
                sound.Close();
            }
            sound = new Sound(orderFail.Text.Replace(UserConfig.HOME, string.Empty), false);
            orderFail.Tag = sound;
            sound.Play();
        }
        private void bDealBulletin_Click(object sender, EventArgs e) {
            Sound sound = dealBulletin.Tag as Sound;
            if (sound != null) {
                sound.Close();
            }
            SelectedSound(dealBulletin, "dealBulletin");
        }
        private void pDealBulletin_Click(object sender, EventArgs e) {
            Sound sound = dealBulletin.Tag as Sound;
            if (sound != null) {
                sound.Close();
            }
            sound = new Sound(dealBulletin.Text.Replace(UserConfig.HOME, string.Empty), false);
            dealBulletin.Tag = sound;
            sound.Play();
        }
        private void bCancelBulletin_Click(object sender, EventArgs e) {
            Sound sound = cancelBulletin.Tag as Sound;
            if (sound != null) {
                sound.Close();
            }
            SelectedSound(cancelBulletin, "cancelBulletin");
        }
        private void pCancelBulletin_Click(object sender, EventArgs e) {
            Sound sound = cancelBulletin.Tag as Sound;
            if (sound != null) {
                sound.Close();
            }
            sound = new Sound(cancelBulletin.Text.Replace(UserConfig.HOME, string.Empty), false);
            cancelBulletin.Tag = sound;
            sound.Play();
        }
        private void bOtherOrderBulletin_Click(object sender, EventArgs e) {
            Sound sound = otherOrderBulletin.Tag as Sound;
            if (sound != null) {
                sound.Close();
            }
            SelectedSound(otherOrderBulletin, "otherOrderBulletin");
        }
        private void pOtherOrderBulletin_Click(object sender, EventArgs e) {
            Sound sound = otherOrderBulletin.Tag as Sound;
            if (sound != null) {
                sound.Close();
            }
            sound = new Sound(otherOrderBulletin.Text.Replace(UserConfig.HOME, string.Empty), false);
            otherOrderBulletin.Tag = sound;
            sound.Play();
        }
        private void bOtherCancelBulletin_Click(object sender, EventArgs e) {
            Sound sound = otherCancelBulletin.Tag as Sound;
            if (sound != null) {
                sound.Close();
            }
            SelectedSound(otherCancelBulletin, "otherCancelBulletin");
        }
        private void pOtherCancelBulletin_Click(object sender, EventArgs e) {
            Sound sound = otherCancelBulletin.Tag as Sound;
            if (sound != null) {
                sound.Close();
            }
            sound = new Sound(otherCancelBulletin.Text.Replace(UserConfig.HOME, string.Empty), false);
            otherCancelBulletin.Tag = sound;
            sound.Play();
        }
        private void bOtherDealBulletin_Click(object sender, EventArgs e) {
            Sound sound = otherDealBulletin.Tag as Sound;
            if (sound != null) {
                sound.Close();
            }
            SelectedSound(otherDealBulletin, "otherDealBulletin");
        }
        /// <summary>
        /// This is the last row's preview. A preview that is still playing keeps its Sound in
        /// otherDealBulletin.Tag until the next picture or button click on this row closes it.
        /// </summary>
        private void pOtherDealBulletin_Click(object sender, EventArgs e) {
            Sound sound = otherDealBulletin.Tag as Sound;
            if (sound != null) {
                sound.Close();
            }
            sound = new Sound(otherDealBulletin.Text.Replace(UserConfig.HOME, string.Empty), false);
            otherDealBulletin.Tag = sound;
            sound.Play();
        }

        /// <summary>
        /// Saves the path of the row whose box raised the event. It does nothing until OnActive has
        /// filled the controls. Each call reads the current data, changes one field, rebuilds the
        /// sounds with InitSound and saves. The senders are distinct, so at most one branch runs
        /// even though the ifs are not chained with else.
        /// </summary>
        private void OnSoundPathChanged(object sender, EventArgs e) {
            if (!inited) {
                return;
            }
            // This call changes only the sender's field on the freshly read data before saving it.
            SoundData data = SoundData.Get(Datas.UserId);

            if (sender == marketBulletin) {
                // Stripping HOME undoes the prefix OnActive adds. A box showing HOME followed by
                // data/Sounds/x.wav stores data/Sounds/x.wav. An empty box stores an empty string,
                // which OnActive then shows as empty.
                data.MarketBulletin = marketBulletin.Text.Replace(UserConfig.HOME, string.Empty);
            } if (sender == orderSuccess) {
                data.OrderSuccess = orderSuccess.Text.Replace(UserConfig.HOME, string.Empty);
            } if (sender == orderFail) {
                data.OrderFail = orderFail.Text.Replace(UserConfig.HOME, string.Empty);
            } if (sender == dealBulletin) {
                data.DealBulletin = dealBulletin.Text.Replace(UserConfig.HOME, string.Empty);
            } if (sender == cancelBulletin) {
                data.CancelBulletin = cancelBulletin.Text.Replace(UserConfig.HOME, string.Empty);
            } if (sender == otherOrderBulletin) {
                data.OtherOrderBulletin = otherOrderBulletin.Text.Replace(UserConfig.HOME, string.Empty);
            } if (sender == otherDealBulletin) {
                data.OtherDealBulletin = otherDealBulletin.Text.Replace(UserConfig.HOME, string.Empty);
            } if (sender == otherCancelBulletin) {
                data.OtherCancelBulletin = otherCancelBulletin.Text.Replace(UserConfig.HOME, string.Empty);
            }

            // Runs after the field is set, so it works from the new value.
            data.InitSound();

            // Saved under the same user id it was read with. Each path change therefore writes the
            // data at once, with no separate apply step.
            SoundData.Save(Datas.UserId, data);
        }
        /// <summary>
        /// Same read, change, rebuild and save cycle as OnSoundPathChanged, applied to the on/off
        /// flag of the row whose check box changed.
        /// </summary>
        private void OnCheckedChanged(object sender, EventArgs e) {
            if (!inited) {
                return;
            }
            SoundData data = SoundData.Get(Datas.UserId);

            // CheckedChanged fires after the state has changed, so Checked already holds the new
            // value here.
            if (sender == isMarketBulletin) {
                data.IsMarketBulletin = isMarketBulletin.Checked;
            } if (sender == isOrderSuccess) {
                data.IsOrderSuccess = isOrderSuccess.Checked;
            } if (sender == isOrderFail) {
                data.IsOrderFail = isOrderFail.Checked;
            } if (sender == isDealBulletin) {
                data.IsDealBulletin = isDealBulletin.Checked;
            } if (sender == isCancelBulletin) {
                data.IsCancelBulletin = isCancelBulletin.Checked;
            } if (sender == isOtherOrderBulletin) {
                data.IsOtherOrderBulletin = isOtherOrderBulletin.Checked;
            } if (sender == isOtherDealBulletin) {
                data.IsOtherDealBulletin = isOtherDealBulletin.Checked;
            } if (sender == isOtherCancelBulletin) {
                data.IsOtherCancelBulletin = isOtherCancelBulletin.Checked;
            }
            // Same order as in OnSoundPathChanged: the flag is set before InitSound runs and
            // before the data is saved.
            data.InitSound();

            SoundData.Save(Datas.UserId, data);
        }
    }
}
