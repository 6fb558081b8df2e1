/*
 * A small status window with a label and a progress bar, updated by the caller through the setters
 * and the two methods below.
 */
using System;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;

namespace JALRITIA.DORVITEC.Controls
{
    public partial class InitForm : Form
    {
        int height;
        public int ProgressMin { set { this.progressBar.Minimum = value; } }
        public int ProgressMax { set { this.progressBar.Maximum = value; } }
        public int ProgressValue { set { this.progressBar.Value = value; } }

        public InitForm()
        {
            InitializeComponent();
            this.height = this.Height;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // These undo the designer's MaximizeBox, MinimizeBox and CloseableBox settings.
            this.CloseableBox = false;
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }


        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
        }

        public void SetInformation(string information)
        {
            try
            {
                // DoEvents lets the label repaint while the caller keeps the UI thread busy.
                this.label.Text = information; Application.DoEvents();
            }
            catch { }
        }

        public void SetProgress(int value)
        {
            try
            {
                // A value outside the bar's Minimum to Maximum range throws and is discarded here,
                // unlike ProgressValue, which lets the exception propagate.
                this.progressBar.Value = value;
            }
            catch { }
        }
    }
}
