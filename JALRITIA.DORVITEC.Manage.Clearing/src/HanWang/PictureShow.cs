using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Manage.Clearing.HanWang
{
    /// <summary>
    /// Review of a captured picture. IsSave tells the caller whether the user kept it.
    /// </summary>
    public class PictureShow : Form
    {
        public PictureShow(string imagePath)
        {
            InitializeComponent();
            // The picture is read into memory, so the file is not held open while the dialog is up.
            if (File.Exists(imagePath))
            {
                using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(imagePath)))
                {
                    pictureBox.Image = new Bitmap(Image.FromStream(ms));
                }
            }
        }

        public bool IsSave { get; private set; }

        private void btnSave_Click(object sender, EventArgs e)
        {
            IsSave = true;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            IsSave = false;
            Close();
        }

        #region 窗体设计
        private IContainer components = null;
        private PictureBox pictureBox;
        private Panel panel1;
        private Button btnSave;
        private Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing && pictureBox.Image != null)
            {
                pictureBox.Image.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox = new PictureBox();
            this.panel1 = new Panel();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.Dock = DockStyle.Fill;
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(479, 36);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Right;
            this.btnSave.Location = new Point(310, 7);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Right;
            this.btnCancel.Location = new Point(395, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // PictureShow
            // 
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(479, 351);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.panel1);
            this.Name = "PictureShow";
            this.Text = "拍照";
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
