namespace JALRITIA.DORVITEC.Trade
{
	partial class InitForm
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
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.gatewayLabel = new System.Windows.Forms.Label();
			this.quotationLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// progressBar
			// 
			this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar.Location = new System.Drawing.Point(0, 49);
			this.progressBar.Margin = new System.Windows.Forms.Padding(0);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(300, 10);
			this.progressBar.TabIndex = 1;
			// 
			// gatewayLabel
			// 
			this.gatewayLabel.BackColor = System.Drawing.Color.Transparent;
			this.gatewayLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gatewayLabel.Location = new System.Drawing.Point(0, 29);
			this.gatewayLabel.Margin = new System.Windows.Forms.Padding(0);
			this.gatewayLabel.Name = "gatewayLabel";
			this.gatewayLabel.Size = new System.Drawing.Size(300, 20);
			this.gatewayLabel.TabIndex = 2;
			this.gatewayLabel.Text = "初始化...";
			this.gatewayLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// quotationLabel
			// 
			this.quotationLabel.BackColor = System.Drawing.Color.Transparent;
			this.quotationLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.quotationLabel.Location = new System.Drawing.Point(0, 59);
			this.quotationLabel.Margin = new System.Windows.Forms.Padding(0);
			this.quotationLabel.Name = "quotationLabel";
			this.quotationLabel.Size = new System.Drawing.Size(300, 21);
			this.quotationLabel.TabIndex = 3;
			this.quotationLabel.Text = "初始化...";
			this.quotationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// InitForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(300, 80);
			this.CloseableBox = true;
			this.Controls.Add(this.gatewayLabel);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.quotationLabel);
			this.IconVisible = true;
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.Name = "InitForm";
			this.ShowInTaskbar = false;
			this.Text = "初始化";
			this.TopWindowBarVisible = true;
			this.Controls.SetChildIndex(this.quotationLabel, 0);
			this.Controls.SetChildIndex(this.progressBar, 0);
			this.Controls.SetChildIndex(this.gatewayLabel, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label gatewayLabel;
		private System.Windows.Forms.Label quotationLabel;
	}
}
