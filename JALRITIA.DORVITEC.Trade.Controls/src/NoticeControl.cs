using JALRITIA.DORVITEC.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace JALRITIA.DORVITEC.Trade.Controls
{
    public class NoticeControl : DORVITECControl
    {
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TextBox txtTime;
        private System.Windows.Forms.RichTextBox txtContent;
        private System.Windows.Forms.TextBox txtTitle;
        private NoticeText noticeText;

        #region 构造函数

        public NoticeControl()
        {
            InitializeComponent();
            Reset();

            
            // Swallow typing in the title and time boxes so only code changes them.
            this.txtTitle.KeyPress += (s, e) => e.Handled = true;
            this.txtTime.KeyPress += (s, e) => e.Handled = true;

            // Set after Reset, so a notice assigned later shows its time line.
            ShowTime = true;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NoticeControl(NoticeText text)
        {
            // This constructor leaves ShowTime false, so the time line stays blank, and it adds no
            // key handlers.
            InitializeComponent();
            if (text != null)
            {
                Set(text);
            }
            else
            {
                Reset();
            }
        }

        #endregion

        #region 属性

        public NoticeText NoticeText { 
            get { return this.noticeText; }
            // Setting null clears all three boxes.
            set { this.noticeText = value; Set(value); }
        }


        public void SetNoticeText(string title, DateTime time, string content, bool IsRtf, DateTime invalidTime)
        {
            this.NoticeText = new NoticeText(title, time, content,IsRtf, invalidTime);
        }

        /// <summary>
        /// Read only when a notice is set; changing it does not redraw the current notice.
        /// </summary>
        public bool ShowTime { get;set; }

        #endregion

        #region 组件初始化

        private void InitializeComponent()
        {
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.txtTime = new System.Windows.Forms.TextBox();
            this.txtContent = new System.Windows.Forms.RichTextBox();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.txtTitle, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtTime, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(500, 48);
            this.tableLayoutPanel3.TabIndex = 64;
            // 
            // txtTitle
            // 
            this.txtTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTitle.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTitle.Location = new System.Drawing.Point(0, 0);
            this.txtTitle.Margin = new System.Windows.Forms.Padding(0);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.ReadOnly = true;
            this.txtTitle.Size = new System.Drawing.Size(500, 26);
            this.txtTitle.TabIndex = 14;
            this.txtTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtTime
            // 
            this.txtTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTime.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTime.Location = new System.Drawing.Point(0, 25);
            this.txtTime.Margin = new System.Windows.Forms.Padding(0);
            this.txtTime.Name = "txtTime";
            this.txtTime.ReadOnly = true;
            this.txtTime.Size = new System.Drawing.Size(500, 16);
            this.txtTime.TabIndex = 15;
            this.txtTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtContent
            // 
            this.txtContent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtContent.Location = new System.Drawing.Point(0, 48);
            this.txtContent.Name = "txtContent";
            this.txtContent.ReadOnly = true;
            this.txtContent.Size = new System.Drawing.Size(500, 252);
            this.txtContent.TabIndex = 65;
            this.txtContent.Text = "";
            // 
            // NoticeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.Controls.Add(this.txtContent);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Name = "NoticeControl";
            this.Size = new System.Drawing.Size(500, 300);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region 私有辅助

        private void Reset()
        {
            this.txtTitle.Text = this.txtTime.Text = string.Empty;
            this.txtContent.Clear();
        }

        private void Set(NoticeText noticeText)
        {
            // Calls from other threads are marshalled synchronously onto the UI thread.
            if (InvokeRequired)
            {
                Invoke(new Action<NoticeText>(n => Set(n)), noticeText);
                return;
            }

            // Clear first so fields this notice leaves blank show nothing from the previous one.
            Reset();
            if (noticeText != null)
            {

                this.txtTitle.Text = noticeText.Title;
                if (this.ShowTime)
                {
                    // Both times use the 24-hour yyyy-MM-dd HH:mm:ss format.
                    this.txtTime.Text = string.Format("【生效时间】{0}    【失效时间】{1}  ", noticeText.Time.ToString("yyyy-MM-dd HH:mm:ss"), noticeText.InvalidTime.ToString("yyyy-MM-dd HH:mm:ss"));
                
                }

                if (noticeText.IsRtf)
                {
                    // RichTextBox throws ArgumentException if Content is not valid RTF.
                    this.txtContent.Rtf = noticeText.Content;
                }
                else
                {
                    this.txtContent.Text = noticeText.Content;
                }
                

              }
        }

        #endregion

       

    }
}
