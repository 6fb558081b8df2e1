using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace EvvoVo.Trading.Strategy
{
    partial class ServerTimeLabel
    {
        ServerTimeMonitor serverTime;

        private ContextMenuStrip contextMenuStrip;
        private IContainer components;

        private bool isShown;
        private ServerTimeCollections times;
        string last;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Enabled = false;
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripMenuItem1});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(149, 26);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem";
            toolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
            toolStripMenuItem1.Text = "时间状态维护";
            toolStripMenuItem1.Click += new EventHandler(OnToolStripMenuItem_Click);
            this.ContextMenuStrip = this.contextMenuStrip;
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        ServerTimesForm form;
        private void OnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.form == null)
            {
                this.form = new ServerTimesForm(this.times, this.IsShowCloseType, this.IsShowValids);
                this.form.FormClosed += (ss, ee) =>
                {
                    this.form = null;
                };
            }
            form.Show();
        }
    }
}
