/*
 * Hosts a live capture preview from a native video-input library and turns a snapshot into an
 * Image for the caller. When the form is shown, Init creates the native handle, lists each capture
 * device as a menu entry and opens the first one. The handle and the active device index are
 * shared by every menu, wheel and key handler, and CheckDevice guards the commands that need an
 * open device. A snapshot is grabbed to a temporary bitmap, optionally reviewed in PictureShow,
 * copied into memory, passed to OnImage, and then the file is deleted.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Manage.Clearing.HanWang
{
    public class HanWangForm : Form
    {
        public const string FORMAT_PICTURE = ".bmp";
        /// <summary>
        /// Sentinel stored in deviceIndex while no device is playing; CheckDevice and
        /// ActivateDevice test against it.
        /// </summary>
        private const int ZERO_INDEX = -1;

        private IntPtr videoHandle = IntPtr.Zero;
        private int deviceIndex = ZERO_INDEX;
        /// <summary>
        /// Set once the wheel and F1 preview handlers are attached, so switching devices does not
        /// attach them again.
        /// </summary>
        private bool previewHandlersAdded = false;

        public HanWangForm()
        {
            InitializeComponent();
        }

        public bool HotKey { get; set; }

        public bool IsEditImage { get; set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                // Any failure while creating the native handle or opening a device is shown to the
                // user and the form closes instead of staying open without a preview.
                Init(true, true, true);//可编辑
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Close();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Binds to the private parameterless Dispose below, which closes the native devices
            // and releases the handle when the form closes.
            Dispose();
        }

        #region 内部
        private void Init(bool autoOpen, bool hotKey, bool isEditImage)
        {
            // Releases any handle from an earlier Init before a new one is created.
            Dispose();

            videoHandle = VideoInput.CreateVideoInput();
            // Video is rendered straight into the picture box's window handle.
            VideoInput.SetPreviewWindow(videoHandle, pictureBox.Handle);

            int count = VideoInput.GetDeviceCount(videoHandle);
            设备ToolStripMenuItem.DropDownItems.Clear();
            for (int i = 0; i < count; i++)
            {
                // The buffer's capacity is passed as the size limit for the name the native call
                // writes.
                StringBuilder sb = new StringBuilder(1024);
                VideoInput.GetDeviceName(videoHandle, i, sb, sb.Capacity);

                ToolStripMenuItem menu = new ToolStripMenuItem();
                menu.Click += new EventHandler(设备ToolStripMenuItem_Click);

                menu.Text = sb.ToString();
                // The StringBuilder is kept as Tag; the click handler calls ToString on it to get
                // the device name back.
                menu.Tag = sb;
                设备ToolStripMenuItem.DropDownItems.Add(menu);
            }

            if (autoOpen && 设备ToolStripMenuItem.DropDownItems != null && 设备ToolStripMenuItem.DropDownItems.Count > 0)
            {
                // Opening the first listed device goes through the same click handler a user would
                // trigger.
                设备ToolStripMenuItem.DropDownItems[0].PerformClick();
            }

            HotKey = hotKey;
            IsEditImage = isEditImage;
        }

        private void Dispose()
        {
            if (videoHandle != IntPtr.Zero)
            {
                // Every device index is checked, not only deviceIndex, so any device left open is
                // closed before the handle is released.
                int devCount = VideoInput.GetDeviceCount(videoHandle);
                for (int i = 0; i < devCount; i++)
                {
                    if (VideoInput.IsDeviceOpened(videoHandle, i))
                    {
                        VideoInput.CloseDevice(videoHandle, i);
                    }
                }
                VideoInput.ReleaseVideoInput(videoHandle);
            }
        }

        private string GetImage()
        {
            if (videoHandle == IntPtr.Zero)
            {
                return null;
            }

            // Tick count gives a per-capture file name, so successive snapshots do not share a
            // path.
            string filefullname = DateTime.Now.Ticks.ToString() + ".bmp";
            // The strings are joined with no separator, so the file lands in a tmp folder under
            // Home only when Home ends with a path separator.
            string fullname = RuntimeValues.Home + "tmp\\" + filefullname;
            FileInfo f = new FileInfo(fullname);
            // The tmp folder is created on first use, before the native grab writes into it.
            if (!f.Directory.Exists)
            {
                f.Directory.Create();
            }
            VideoInput.GrabToFile(videoHandle, fullname);
            return fullname;
        }

        private void HotKeys(System.Windows.Forms.Keys key, bool ctrl, bool alt, bool shift)
        {
            if (videoHandle == IntPtr.Zero)
            {
                return;
            }

            // Only F1 is handled; the modifier flags are accepted but not read.
            if (key == Keys.F1)
            {
                拍照StripToolMenuItem.PerformClick();
            }
        }

        private void SetPictureSize(IntPtr handle, float size)
        {
            int devIndex = VideoInput.GetDeviceIndex(handle);
            // The same factor is used for both axes, so zooming keeps the aspect ratio; both the
            // live device view and the image-file view are zoomed.
            VideoInput.ZoomDeviceDstRect(handle, devIndex, size, size);
            VideoInput.ZoomImageFileDstRect(handle, size, size);
        }

        private void SetPictureUp(IntPtr handle)
        {
            SetPictureSize(handle, 0.9f);
        }
        private void SetPictureDown(IntPtr handle)
        {
            SetPictureSize(handle, 1.13f);
        }

        private bool ActivateDevice(string dName)
        {
            // The current device is stopped and closed before another is opened, so at most one is
            // playing at a time.
            if (deviceIndex != ZERO_INDEX && VideoInput.IsDeviceOpened(videoHandle, deviceIndex))
            {
                VideoInput.StopPlayDevice(videoHandle, deviceIndex);
                VideoInput.CloseDevice(videoHandle, deviceIndex);
            }
            StringBuilder fname = new StringBuilder();
            fname.Append(dName);

            int devIndex = VideoInput.OpenDeviceName(videoHandle, fname);
            bool bol = false;
            // Assignment inside the condition: bol holds the StartPlayDevice result, and
            // deviceIndex is only kept when playback started.
            if (bol = VideoInput.StartPlayDevice(videoHandle, devIndex))
            {
                deviceIndex = devIndex;
            }
            else
            {
                deviceIndex = ZERO_INDEX;
            }
            return bol;
        }



        private void SetDeskewEnable(bool enable)
        {
            // The IsDevice flag picks whether deskew applies to the live device at deviceIndex or
            // to the image-file view.
            if (IsDevice)
            {
                VideoInput.SetDeviceDeskew(videoHandle, deviceIndex, enable);
            }
            else
            {
                VideoInput.SetImageFileDeskew(videoHandle, enable);
            }
            VideoInput.SetDeskewPreview(videoHandle, enable);
        }

        //指纹文件转指纹图片
        private Image FileNameToImage(string fileFullName)
        {
            if (!File.Exists(fileFullName))
            {
                return null;
            }

            Image ime;

            // The pixels are copied into a new Bitmap so the stream and file can be closed; a GDI+
            // image built from a stream needs that stream to stay open while the image is used.
            using (FileStream fs = new FileStream(fileFullName, FileMode.Open))
            using (Image src = Image.FromStream(fs))
            {
                ime = new Bitmap(src);
            }

            return ime;
        }

        #region 事件
        //放大
        private void 放大ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckDevice())
            {
                return;
            }

            SetPictureUp(videoHandle);
        }
        //缩小
        private void 缩小ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckDevice())
            {
                return;
            }

            SetPictureDown(videoHandle);
        }
        //拍照
        private void 拍照ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckDevice())
            {
                return;
            }

            // Stays true unless the edit dialog closes without saving, in which case OnImage is
            // not called.
            bool flgIme = true;
            string filefullname = GetImage();

            if (IsEditImage)//可编辑
            {
                // The dialog receives the temp file path.
                PictureShow frm = new PictureShow(filefullname);
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ShowDialog(this);
                if (!frm.IsSave)
                {
                    flgIme = false;
                }
            }

            if (flgIme && OnImage != null)
            {
                Image ime = FileNameToImage(filefullname);
                // The image is disposed right after the callback returns, so a handler that keeps
                // it must make its own copy.
                OnImage(ime);
                if (ime != null)
                {
                    ime.Dispose();
                }
            }

            // The temp bitmap is deleted whether or not the snapshot was delivered.
            if (File.Exists(filefullname))
            {
                File.Delete(filefullname);
            }
        }
        //设备
        private void 设备ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (videoHandle == IntPtr.Zero)
            {
                MessageBox.Show("扫描仪未连接!");
                return;
            }

            string name = (sender as ToolStripMenuItem).Tag.ToString();
            if (ActivateDevice(name))
            {
                if (previewHandlersAdded)
                {
                    return;
                }
                previewHandlersAdded = true;
                // Wheel up runs SetPictureUp with factor 0.9, wheel down runs SetPictureDown with
                // factor 1.13.
                this.MouseWheel += (ss, ee) =>
                {
                    if (videoHandle != IntPtr.Zero)
                    {
                        if (ee.Delta > 0)
                        {
                            SetPictureUp(videoHandle);
                        }
                        else
                        {
                            SetPictureDown(videoHandle);
                        }
                    }
                };
                // Registered on the picture box so F1 also reaches the capture command through
                // PreviewKeyDown.
                pictureBox.PreviewKeyDown += (ss, ee) =>
                {
                    if (ee.KeyCode == Keys.F1)
                    {
                        拍照StripToolMenuItem.PerformClick();
                    }
                };
            }
            else
            {
                MessageBox.Show(string.Format("打开设备\"{0}\"失败!", name));
                return;
            }
        }
        #endregion
        #endregion

        #region 检查
        /// <summary>
        /// Checks run in order: native handle present, at least one device reported, then a device
        /// actually playing; each failure shows its own message and returns false.
        /// </summary>
        private bool CheckDevice()
        {
            if (videoHandle == IntPtr.Zero)
            {
                MessageBox.Show("扫描仪未连接!");
                return false;
            }

            int devCount = VideoInput.GetDeviceCount(videoHandle);
            if (devCount <= 0)
            {
                MessageBox.Show("没有可使用的拍摄设备!");
                return false;
            }
            if (deviceIndex == ZERO_INDEX)
            {
                MessageBox.Show("没有连接拍摄设备!");
                return false;
            }

            return true;
        }
        #endregion

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Keys reach HotKeys only while HotKey is true; Init sets it from its hotKey argument.
            if (HotKey)
            {
                HotKeys(e.KeyCode, e.Control, e.Alt, e.Shift);
            }
        }

        #region 属性
        private bool IsDevice;
        #endregion

        public delegate void EventImageHandle(Image image);
        /// <summary>
        /// Called with the captured image once a snapshot is accepted; left null, the capture is
        /// still taken and its temp file deleted, but nothing is delivered.
        /// </summary>
        public EventImageHandle OnImage;//拍照完成

        #region 窗体设计
        private IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem 设备ToolStripMenuItem;
        private ToolStripMenuItem 拍照StripToolMenuItem;
        private Panel panel1;
        private PictureBox pictureBox;
        private Label label1;
        private ToolStripMenuItem 放大ToolStripMenuItem;
        private ToolStripMenuItem 缩小ToolStripMenuItem;

        /// <summary>
        /// Standard designer disposal of the component container, separate from the private Dispose
        /// that releases the native handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.设备ToolStripMenuItem = new ToolStripMenuItem();
            this.拍照StripToolMenuItem = new ToolStripMenuItem();
            this.放大ToolStripMenuItem = new ToolStripMenuItem();
            this.缩小ToolStripMenuItem = new ToolStripMenuItem();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.pictureBox = new PictureBox();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.设备ToolStripMenuItem,
            this.拍照StripToolMenuItem,
            this.放大ToolStripMenuItem,
            this.缩小ToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(479, 25);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 设备ToolStripMenuItem
            // 
            this.设备ToolStripMenuItem.Name = "设备ToolStripMenuItem";
            this.设备ToolStripMenuItem.Size = new Size(44, 21);
            this.设备ToolStripMenuItem.Text = "设备";
            // 
            // 拍照StripToolMenuItem
            // 
            this.拍照StripToolMenuItem.Name = "拍照StripToolMenuItem";
            this.拍照StripToolMenuItem.Size = new Size(44, 21);
            this.拍照StripToolMenuItem.Text = "拍照";
            this.拍照StripToolMenuItem.Click += new EventHandler(this.拍照ToolStripMenuItem_Click);
            // 
            // 放大ToolStripMenuItem
            // 
            this.放大ToolStripMenuItem.Name = "放大ToolStripMenuItem";
            this.放大ToolStripMenuItem.Size = new Size(44, 21);
            this.放大ToolStripMenuItem.Text = "放大";
            this.放大ToolStripMenuItem.Visible = false;
            this.放大ToolStripMenuItem.Click += new EventHandler(this.放大ToolStripMenuItem_Click);
            // 
            // 缩小ToolStripMenuItem
            // 
            this.缩小ToolStripMenuItem.Name = "缩小ToolStripMenuItem";
            this.缩小ToolStripMenuItem.Size = new Size(44, 21);
            this.缩小ToolStripMenuItem.Text = "缩小";
            this.缩小ToolStripMenuItem.Visible = false;
            this.缩小ToolStripMenuItem.Click += new EventHandler(this.缩小ToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 289);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(479, 26);
            this.panel1.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Fill;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(479, 26);
            this.label1.TabIndex = 0;
            this.label1.Text = "快捷键:[F1]拍照";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictureBox
            // 
            this.pictureBox.Dock = DockStyle.Fill;
            this.pictureBox.Location = new Point(0, 25);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new Size(479, 264);
            this.pictureBox.TabIndex = 6;
            this.pictureBox.TabStop = false;
            // 
            // HanWangForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(479, 315);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "HanWangForm";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
