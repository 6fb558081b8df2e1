namespace JALRITIA.DORVITEC.Controls
{
    partial class StatusBarExtend
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusBarExtend));
            this.toolBarTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.fundImage = new System.Windows.Forms.PictureBox();
            this.fundCount = new System.Windows.Forms.Label();
            this.memberImage = new System.Windows.Forms.PictureBox();
            this.memberCount = new System.Windows.Forms.Label();
            this.userName = new System.Windows.Forms.Label();
            this.userImage = new System.Windows.Forms.PictureBox();
            this.bulletinImage = new System.Windows.Forms.PictureBox();
            this.bulletinCount = new System.Windows.Forms.Label();
            this.statusImage = new System.Windows.Forms.PictureBox();
            this.status = new System.Windows.Forms.Label();
            this.time = new System.Windows.Forms.Label();
            this.networkStatus = new System.Windows.Forms.PictureBox();
            this.resizeLabel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.notice = new TScrollLabelCountExtern();
            this.bulletin = new TScrollLabelExtern();
            this.pnlStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fundImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memberImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bulletinImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.networkStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBarTip
            // 
            this.toolBarTip.IsBalloon = true;
            // 
            // pnlStatus
            // 
            this.pnlStatus.BackColor = System.Drawing.Color.Transparent;
            this.pnlStatus.Controls.Add(this.bulletin);
            this.pnlStatus.Controls.Add(this.fundImage);
            this.pnlStatus.Controls.Add(this.fundCount);
            this.pnlStatus.Controls.Add(this.memberImage);
            this.pnlStatus.Controls.Add(this.memberCount);
            this.pnlStatus.Controls.Add(this.userName);
            this.pnlStatus.Controls.Add(this.userImage);
            this.pnlStatus.Controls.Add(this.bulletinImage);
            this.pnlStatus.Controls.Add(this.bulletinCount);
            this.pnlStatus.Controls.Add(this.statusImage);
            this.pnlStatus.Controls.Add(this.status);
            this.pnlStatus.Controls.Add(this.time);
            this.pnlStatus.Controls.Add(this.networkStatus);
            this.pnlStatus.Controls.Add(this.resizeLabel);
            this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlStatus.Location = new System.Drawing.Point(0, 17);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(525, 17);
            this.pnlStatus.TabIndex = 2;
            // 
            // fundImage
            // 
            this.fundImage.BackColor = System.Drawing.Color.Transparent;
            this.fundImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.fundImage.Dock = System.Windows.Forms.DockStyle.Right;
            this.fundImage.ErrorImage = null;
            this.fundImage.Image = ((System.Drawing.Image)(resources.GetObject("fundImage.Image")));
            this.fundImage.InitialImage = null;
            this.fundImage.Location = new System.Drawing.Point(368, 0);
            this.fundImage.Margin = new System.Windows.Forms.Padding(0);
            this.fundImage.Name = "fundImage";
            this.fundImage.Size = new System.Drawing.Size(13, 17);
            this.fundImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.fundImage.TabIndex = 32;
            this.fundImage.TabStop = false;
            this.fundImage.Click += new System.EventHandler(this.FundCount_Clicked);
            // 
            // fundCount
            // 
            this.fundCount.AutoSize = true;
            this.fundCount.BackColor = System.Drawing.Color.Transparent;
            this.fundCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.fundCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.fundCount.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.fundCount.ForeColor = System.Drawing.Color.Red;
            this.fundCount.Location = new System.Drawing.Point(381, 0);
            this.fundCount.Margin = new System.Windows.Forms.Padding(0);
            this.fundCount.Name = "fundCount";
            this.fundCount.Size = new System.Drawing.Size(23, 17);
            this.fundCount.TabIndex = 31;
            this.fundCount.TabStop = true;
            this.fundCount.Text = "(0)";
            this.fundCount.Click += new System.EventHandler(this.FundCount_Clicked);
            // 
            // memberImage
            // 
            this.memberImage.BackColor = System.Drawing.Color.Transparent;
            this.memberImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.memberImage.Dock = System.Windows.Forms.DockStyle.Right;
            this.memberImage.ErrorImage = null;
            this.memberImage.Image = ((System.Drawing.Image)(resources.GetObject("memberImage.Image")));
            this.memberImage.InitialImage = null;
            this.memberImage.Location = new System.Drawing.Point(404, 0);
            this.memberImage.Margin = new System.Windows.Forms.Padding(0);
            this.memberImage.Name = "memberImage";
            this.memberImage.Size = new System.Drawing.Size(13, 17);
            this.memberImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.memberImage.TabIndex = 30;
            this.memberImage.TabStop = false;
            this.memberImage.Click += new System.EventHandler(this.MemberCount_Clicked);
            // 
            // memberCount
            // 
            this.memberCount.AutoSize = true;
            this.memberCount.BackColor = System.Drawing.Color.Transparent;
            this.memberCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.memberCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.memberCount.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.memberCount.ForeColor = System.Drawing.Color.Red;
            this.memberCount.Location = new System.Drawing.Point(417, 0);
            this.memberCount.Margin = new System.Windows.Forms.Padding(0);
            this.memberCount.Name = "memberCount";
            this.memberCount.Size = new System.Drawing.Size(23, 17);
            this.memberCount.TabIndex = 29;
            this.memberCount.TabStop = true;
            this.memberCount.Text = "(0)";
            this.memberCount.Click += new System.EventHandler(this.MemberCount_Clicked);
            // 
            // userName
            // 
            this.userName.AutoSize = true;
            this.userName.BackColor = System.Drawing.Color.Transparent;
            this.userName.Dock = System.Windows.Forms.DockStyle.Left;
            this.userName.Location = new System.Drawing.Point(13, 0);
            this.userName.Margin = new System.Windows.Forms.Padding(0);
            this.userName.Name = "userName";
            this.userName.Size = new System.Drawing.Size(0, 17);
            this.userName.TabIndex = 28;
            this.userName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // userImage
            // 
            this.userImage.BackColor = System.Drawing.Color.Transparent;
            this.userImage.Dock = System.Windows.Forms.DockStyle.Left;
            this.userImage.ErrorImage = null;
            this.userImage.InitialImage = null;
            this.userImage.Location = new System.Drawing.Point(0, 0);
            this.userImage.Margin = new System.Windows.Forms.Padding(0);
            this.userImage.Name = "userImage";
            this.userImage.Size = new System.Drawing.Size(13, 17);
            this.userImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.userImage.TabIndex = 25;
            this.userImage.TabStop = false;
            this.userImage.Visible = false;
            // 
            // bulletinImage
            // 
            this.bulletinImage.BackColor = System.Drawing.Color.Transparent;
            this.bulletinImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bulletinImage.Dock = System.Windows.Forms.DockStyle.Right;
            this.bulletinImage.ErrorImage = null;
            this.bulletinImage.Image = ((System.Drawing.Image)(resources.GetObject("bulletinImage.Image")));
            this.bulletinImage.InitialImage = null;
            this.bulletinImage.Location = new System.Drawing.Point(440, 0);
            this.bulletinImage.Margin = new System.Windows.Forms.Padding(0);
            this.bulletinImage.Name = "bulletinImage";
            this.bulletinImage.Size = new System.Drawing.Size(13, 17);
            this.bulletinImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.bulletinImage.TabIndex = 18;
            this.bulletinImage.TabStop = false;
            this.bulletinImage.Click += new System.EventHandler(this.BulletinCount_Clicked);
            // 
            // bulletinCount
            // 
            this.bulletinCount.AutoSize = true;
            this.bulletinCount.BackColor = System.Drawing.Color.Transparent;
            this.bulletinCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bulletinCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.bulletinCount.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bulletinCount.ForeColor = System.Drawing.Color.Red;
            this.bulletinCount.Location = new System.Drawing.Point(453, 0);
            this.bulletinCount.Margin = new System.Windows.Forms.Padding(0);
            this.bulletinCount.Name = "bulletinCount";
            this.bulletinCount.Size = new System.Drawing.Size(23, 17);
            this.bulletinCount.TabIndex = 17;
            this.bulletinCount.TabStop = true;
            this.bulletinCount.Text = "(0)";
            this.bulletinCount.Click += new System.EventHandler(this.BulletinCount_Clicked);
            // 
            // statusImage
            // 
            this.statusImage.BackColor = System.Drawing.Color.Transparent;
            this.statusImage.Dock = System.Windows.Forms.DockStyle.Right;
            this.statusImage.ErrorImage = null;
            this.statusImage.InitialImage = null;
            this.statusImage.Location = new System.Drawing.Point(476, 0);
            this.statusImage.Margin = new System.Windows.Forms.Padding(0);
            this.statusImage.Name = "statusImage";
            this.statusImage.Size = new System.Drawing.Size(13, 17);
            this.statusImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.statusImage.TabIndex = 16;
            this.statusImage.TabStop = false;
            this.statusImage.Visible = false;
            // 
            // status
            // 
            this.status.AutoSize = true;
            this.status.BackColor = System.Drawing.Color.Transparent;
            this.status.Dock = System.Windows.Forms.DockStyle.Right;
            this.status.Location = new System.Drawing.Point(489, 0);
            this.status.Margin = new System.Windows.Forms.Padding(0);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(0, 17);
            this.status.TabIndex = 15;
            this.status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // time
            // 
            this.time.AutoSize = true;
            this.time.BackColor = System.Drawing.Color.Transparent;
            this.time.Dock = System.Windows.Forms.DockStyle.Right;
            this.time.Location = new System.Drawing.Point(489, 0);
            this.time.Margin = new System.Windows.Forms.Padding(0);
            this.time.Name = "time";
            this.time.Size = new System.Drawing.Size(0, 17);
            this.time.TabIndex = 14;
            this.time.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // networkStatus
            // 
            this.networkStatus.BackColor = System.Drawing.Color.Transparent;
            this.networkStatus.Dock = System.Windows.Forms.DockStyle.Right;
            this.networkStatus.ErrorImage = null;
            this.networkStatus.InitialImage = null;
            this.networkStatus.Location = new System.Drawing.Point(489, 0);
            this.networkStatus.Margin = new System.Windows.Forms.Padding(0);
            this.networkStatus.Name = "networkStatus";
            this.networkStatus.Size = new System.Drawing.Size(13, 17);
            this.networkStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.networkStatus.TabIndex = 13;
            this.networkStatus.TabStop = false;
            // 
            // resizeLabel
            // 
            this.resizeLabel.BackColor = System.Drawing.Color.Transparent;
            this.resizeLabel.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
            this.resizeLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.resizeLabel.Image = ((System.Drawing.Image)(resources.GetObject("resizeLabel.Image")));
            this.resizeLabel.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.resizeLabel.Location = new System.Drawing.Point(502, 0);
            this.resizeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.resizeLabel.Name = "resizeLabel";
            this.resizeLabel.Size = new System.Drawing.Size(23, 17);
            this.resizeLabel.TabIndex = 12;
            this.resizeLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ReSize_MouseDown);
            this.resizeLabel.MouseEnter += new System.EventHandler(this.ReSize_MouseEnter);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // toolTip2
            // 
            this.toolTip2.IsBalloon = true;
            // 
            // notice
            // 
            this.notice.BackColor = System.Drawing.Color.Transparent;
            this.notice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notice.Interval = 15D;
            this.notice.Location = new System.Drawing.Point(0, 0);
            this.notice.Margin = new System.Windows.Forms.Padding(0);
            this.notice.Name = "notice";
            this.notice.Size = new System.Drawing.Size(525, 17);
            this.notice.TabIndex = 28;
            // 
            // bulletin
            // 
            this.bulletin.BackColor = System.Drawing.Color.Transparent;
            this.bulletin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bulletin.Interval = 15D;
            this.bulletin.Location = new System.Drawing.Point(13, 0);
            this.bulletin.Margin = new System.Windows.Forms.Padding(0);
            this.bulletin.Name = "bulletin";
            this.bulletin.Size = new System.Drawing.Size(355, 17);
            this.bulletin.TabIndex = 33;
            // 
            // StatusBarExtend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.notice);
            this.Controls.Add(this.pnlStatus);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "StatusBarExtend";
            this.Size = new System.Drawing.Size(525, 34);
            this.pnlStatus.ResumeLayout(false);
            this.pnlStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fundImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memberImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bulletinImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.networkStatus)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolTip toolBarTip;
        private System.Windows.Forms.Panel pnlStatus;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox bulletinImage;
        private System.Windows.Forms.Label bulletinCount;
        private System.Windows.Forms.PictureBox statusImage;
        private System.Windows.Forms.Label status;
        private System.Windows.Forms.Label time;
        private System.Windows.Forms.PictureBox networkStatus;
        private System.Windows.Forms.Label resizeLabel;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.Label userName;
        private System.Windows.Forms.PictureBox userImage;
        private TScrollLabelCountExtern notice;
        private System.Windows.Forms.PictureBox fundImage;
        private System.Windows.Forms.Label fundCount;
        private System.Windows.Forms.PictureBox memberImage;
        private System.Windows.Forms.Label memberCount;
        private TScrollLabelExtern bulletin;
    }
}
