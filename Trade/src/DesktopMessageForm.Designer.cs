namespace JALRITIA.DORVITEC.Trade
{
	partial class DesktopMessageForm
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.content = new System.Windows.Forms.WebBrowser();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// content
			// 
			this.content.Dock = System.Windows.Forms.DockStyle.Fill;
			this.content.Location = new System.Drawing.Point(0, 29);
			this.content.Margin = new System.Windows.Forms.Padding(0);
			this.content.Name = "content";
			this.content.ScrollBarsEnabled = false;
			this.content.Size = new System.Drawing.Size(300, 84);
			this.content.TabIndex = 1;
			this.content.TabStop = false;
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label1.Location = new System.Drawing.Point(0, 113);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(300, 17);
			this.label1.TabIndex = 2;
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// DesktopMessageForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(300, 130);
			this.CloseableBox = true;
			this.Controls.Add(this.content);
			this.Controls.Add(this.label1);
			this.IconVisible = true;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.MinimumSize = new System.Drawing.Size(292, 33);
			this.Name = "DesktopMessageForm";
			this.Text = "";
			this.TopWindowBarVisible = true;
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.content, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.WebBrowser content;
		private System.Windows.Forms.Label label1;
	}
}
