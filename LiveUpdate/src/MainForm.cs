/*
 * Downloads and installs an application update while showing progress for each file and for the
 * whole job. After the form is shown, a background thread starts one probe thread per configured
 * address. A manual-reset event releases all probes together, and the first probe to get an HTTP
 * response runs the update with its address. The update fetches a version string and a file list,
 * and queues each file whose local copy is missing or has a different MD5. Queued files are
 * downloaded into a temporary folder, resuming partial ones, then moved into the project folder
 * after the old copies are backed up. Files that belong in the updater's own folder go to a move
 * list for Move.exe; otherwise the main program is started.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

using JALRITIA.DORVITEC.Controls;
using JALRITIA.Utils;
using System.Threading;

namespace JALRITIA.DORVITEC.LiveUpdate
{
    public class MainForm : JALRITIA.DORVITEC.Controls.Form
    {
        /// <summary>
        /// Maps a file's relative path to its grid row index, so progress reports can find their
        /// row; a duplicate path points to its newest row.
        /// </summary>
        private Dictionary<string, int> rowMap;
        /// <summary>
        /// Set once, under a lock, by the first probe thread that gets a response, so that only one
        /// address runs the update.
        /// </summary>
        private bool IsReturn;
        /// <summary>
        /// Starts unsignaled; every probe thread blocks on it until RunCheck has started them all,
        /// and then all are released at once.
        /// </summary>
        private ManualResetEvent mre = new ManualResetEvent(false);
        public bool Downloading { get; private set; }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar progress;
        private DoubleBufferedDataGridView doubleBufferedDataGridView;
        private System.Windows.Forms.Label sizeBySize;
        private System.Windows.Forms.Label leftTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;

        public MainForm()
            : base()
        {
            // Layout must exist before BindFiles, since the handlers it attaches write to the grid
            // and labels.
            this.InitializeComponent();

            this.BackColor = Color.FromArgb(255, 139, 139, 139);

            this.TopWindowBackgroundImage = JALRITIA.DORVITEC.Properties.Resources.Skin_TopWindowBar;
            this.TopWindowBackgroundImageLayout = ImageLayout.Stretch;
            this.Icon = JALRITIA.DORVITEC.Properties.Resources.Logo;
            this.MaximizeBox = false;

            rowMap = new Dictionary<string, int>();
            // Handlers must be attached before any download starts, because raising an event with
            // no handler throws, and the catch in SetFiles and SetFileUpload then drops the call.
            this.BindFiles();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Once handlers are removed, later SetFiles or SetFileUpload calls throw on the null
            // event, and those throws are swallowed.
            this.UnBindFiles();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Escape closes the form; KeyPreview is set in InitializeComponent, so this fires even
            // when the grid has focus. While Downloading is true, the user is asked to confirm
            // first.
            if (e.KeyCode == Keys.Escape)
            {
                if (this.Downloading)
                {
                    var rtn = System.Windows.Forms.MessageBox.Show(this, "正在升级，是否确定退出？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (rtn == System.Windows.Forms.DialogResult.Yes)
                    {
                        this.Close();
                    }
                }
                else
                {
                    this.Close();
                }
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        private string GetVesion(UpdateConfig config, UpdateAddress address)
        {
            // Trailing CR and LF are trimmed so the version can be appended to the file-list URL
            // in Run.
            return HttpUtils.Request(config.GetVersionParams(address)).TrimEnd('\r', '\n');
        }

        private void PrintLog(string str)
        {
            // Posted with BeginInvoke so that worker threads never wait on the UI thread just to
            // show a status line.
            this.BeginInvoke(new Action<object>(o =>
            {
                if (this.sizeBySize.InvokeRequired)
                {
                    this.sizeBySize.Invoke(new Action<string>(PrintLog), str);
                }
                else
                {
                    this.sizeBySize.Text = str;
                }
            }), new object());
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The check runs off the UI thread because it blocks on the network and on the
            // manual-reset event.
            Thread thread = new Thread(RunCheck);
            thread.Start();
        }

        private void RunCheck()
        {
            UpdateConfig config = new UpdateConfig();
            config.Load();

            // With no addresses, or a null list, only an error is printed and the form stays open.
            UpdateAddress[] addressList = UpdateAddress.Load();

            if (addressList != null && addressList.Length > 0)
            {
                IsReturn = false;

                foreach (var address in addressList)
                {
                    // Each probe gets its own thread and receives the config and address as a
                    // DataEventArgs.
                    ParameterizedThreadStart pts = new ParameterizedThreadStart(o =>
                    {
                        var tmp = o as DataEventArgs<UpdateConfig, UpdateAddress>;
                        if (tmp != null)
                        {
                            this.mre.WaitOne();
                            try
                            {
                                string url = tmp.Data1.GetVersionParams(tmp.Data2).TrimEnd('\r', '\n');

                                var request = (HttpWebRequest)WebRequest.Create(url);
                                // 30000 ms timeout per probe; a probe that fails or times out
                                // shows an error box, while the other probes carry on.
                                request.Timeout = 30000;
                                using (var rsp = (HttpWebResponse)request.GetResponse())
                                {
                                    using (Stream stream = rsp.GetResponseStream())
                                    {
                                        if (this.HttpReturn != null && !this.IsReturn)
                                        {
                                            bool flag = false;
                                            // The unlocked check above is a cheap early exit; this
                                            // locked re-check makes sure exactly one thread flips
                                            // IsReturn and raises HttpReturn.
                                            lock (this)
                                            {
                                                if (!this.IsReturn)
                                                {
                                                    this.IsReturn = true;
                                                    flag = true;
                                                }
                                            }
                                            if (flag)
                                            {
                                                // Run then executes on this probe thread, not on the
                                                // UI thread.
                                                this.HttpReturn(new DataEventArgs<UpdateConfig, UpdateAddress>(tmp.Data1, tmp.Data2));
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                JALRITIA.DORVITEC.Controls.MessageBox.Show("更新失败:" + ex.Message, "错误", MessageBoxIcon.Error, "确定");
                            }
                        }
                    });

                    Thread thread = new Thread(pts);
                    thread.Start(new DataEventArgs<UpdateConfig, UpdateAddress>(config, address));
                }

                // Set through BeginInvoke, so the probes are released only after the UI thread has
                // processed this message, once all threads exist.
                this.BeginInvoke(new Action<object>(o => this.mre.Set()), new object());
            }
            else
            {
                PrintLog("更新失败!访问地址错误!");
            }

            Application.DoEvents();
        }

        private void Run(UpdateConfig config, UpdateAddress address)
        {
            try
            {
                // Progress counters and rowMap are reset on the UI thread before any rows are
                // added.
                this.Invoke(new MethodInvoker(InitToDownLoad));

                PrintLog("获取版本...");
                string version = this.GetVesion(config, address);

                PrintLog("获取文件列表...");

                // The file list lives at the version URL plus "_" and the version, e.g. version
                // "1.2" gives "..._1.2".
                string request = config.GetVersionParams(address) + "_" + version;
                Action<Stream> handle = s =>
                    {
                        PrintLog("开始校验文件...");
                        using (StreamReader sr = new StreamReader(s))
                        {
                            // The first line is the server path prefix used in download URLs. The
                            // second line is the program to start, and an optional argument after
                            // the first space.
                            string head = sr.ReadLine();
                            string line = sr.ReadLine();
                            string[] strs = line.Split(' ');
                            this.mainRun = strs[0];
                            if (strs.Length > 1) this.mainArgs = strs[1];
                            while ((line = sr.ReadLine()) != null)
                            {
                                // Each remaining line has the form "size md5 path"; see
                                // UploadFile.Parse.
                                UploadFile uf = UploadFile.Parse(line);

                                PrintLog("校验 " + uf.File + "...");
                                string filePath = config.GetLocalFile(uf.File);
                                // 不存在或者md5码不一致
                                FileInfo fileInfo = new FileInfo(filePath);
                                // The MD5 comparison is an exact, case-sensitive string match
                                // against the hash of the local file.
                                if (!fileInfo.Exists || !(uf.MD5.Equals(MD5.FileCode32(fileInfo.FullName))))
                                {
                                    // Backslashes become slashes in both the URL and the row key.
                                    // For example, head "files" with file "bin\a.dll" gives URL
                                    // path "files/bin/a.dll" and key "bin/a.dll".
                                    this.SetFiles(new List<DataEventArgs<string, string, long>> { new DataEventArgs<string, string, long>(head + "/" + uf.File.Replace('\\', '/'), uf.File.Replace('\\', '/'), uf.Size) });
                                }
                            }
                        }

                        PrintLog("文件校验完毕.");
                    };

                HttpUtils.Request(request, handle);

                PrintLog("开始下载 ...");

                // Runs even when nothing was queued, so the form still closes and the main program
                // still starts.
                this.StartDownload(config, version, address);
            }
            catch (Exception ex)
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show("更新失败:" + ex.Message, "错误", MessageBoxIcon.Error, "确定");
            }
        }

        /// <summary>
        /// Program path relative to ProjectHome, and its arguments, both read from the second line
        /// of the file list.
        /// </summary>
        private string mainRun;
        private string mainArgs;
        /// <summary>
        /// Installs everything in tmpDir and returns true when some files must be handed to
        /// Move.exe. mhome receives the updater's folder, and mfile the move-list path.
        /// </summary>
        private bool Setup(UpdateConfig config, string version, DirectoryInfo tmpDir, out string mhome, out string mfile)
        {
            PrintLog("开始安装...");

            // The trailing separator is trimmed, so SetupFile matches project paths with a plain
            // prefix test.
            mhome = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).FullName.TrimEnd(Path.DirectorySeparatorChar);
            // Paths are built by concatenation, so ProjectHome is expected to end with a directory
            // separator. Replaced files are kept under ProjectHome plus ".back_" plus the version.
            DirectoryInfo backDir = new DirectoryInfo(config.ProjectHome + ".back_" + version + Path.DirectorySeparatorChar);
            if (!backDir.Exists)
            {
                backDir.Create();
            }

            FileInfo mvlstFile = new FileInfo(Path.Combine(tmpDir.FullName, ".liveupdatemovelist"));
            if (mvlstFile.Exists)
            {
                mvlstFile.Delete();
            }
            mvlstFile.Create().Close();
            mfile = mvlstFile.FullName;
            // The move list starts with the temporary folder path, and SetupFile appends one
            // encoded line per deferred file.
            File.WriteAllLines(mfile, new string[] { tmpDir.FullName }); // 日志头

            bool needsMove = false;
            this.SetupFile(config, version, mhome, mfile, ref needsMove, backDir.FullName, tmpDir, tmpDir.FullName);

            PrintLog("安装完毕.");

            if (!needsMove) // 临时文件没有需要使用Move.exe的话就删除临时文件夹
            {
                // The temporary folder is kept when Move.exe still needs its files.
                tmpDir.Delete(true);
            }

            return needsMove;
        }
        /// <summary>
        /// Walks dir recursively, placing each file at the same relative path under ProjectHome and
        /// keeping any existing file under backHome.
        /// </summary>
        private void SetupFile(UpdateConfig config, string version, string mhome, string mfile, ref bool needsMove, string backHome, DirectoryInfo dir, string tmpHome)
        {
            foreach (FileInfo f in dir.GetFiles())
            {
                // The relative path comes from removing the temporary-folder prefix. For example,
                // "...\tmp_1.2\bin\a.dll" becomes "bin\a.dll".
                string tf = f.FullName.Replace(tmpHome, "");
                FileInfo projectFile = new FileInfo(config.ProjectHome + tf);
                string projectPath = projectFile.FullName;
                FileInfo backFile = new FileInfo(backHome + tf);

                // The move list sits inside the temporary folder but is not an update file.
                if (f.FullName.Equals(mfile)) continue;
                if (projectFile.FullName.StartsWith(mhome) && !projectFile.Name.Equals("Move.exe"))
                {
                    // Temp path, target path and backup path are each Coder64-encoded and written
                    // space-separated, one file per line.
                    File.AppendAllText(mfile, Coder64.Encode(f.FullName) + " " + Coder64.Encode(projectFile.FullName) + " " + Coder64.Encode(backFile.FullName) + "\r\n");

                    needsMove = true;
                    continue;
                }

                PrintLog("安装 " + tf + " ...");
                // The old file is moved to the backup path first, because a File.MoveTo onto an
                // existing file throws.
                bool backedUp = projectFile.Exists;
                if (projectFile.Exists)
                {
                    if (backFile.Exists)
                    {
                        backFile.Delete();
                    }
                    else if (!backFile.Directory.Exists)
                    {
                        backFile.Directory.Create();
                    }
                    projectFile.MoveTo(backFile.FullName);
                }
                if (!projectFile.Directory.Exists)
                {
                    projectFile.Directory.Create();
                }
                try
                {
                    f.MoveTo(projectPath);
                }
                catch (Exception ee)
                {
                    string msg = ee.Message;
                    // If the new file could not be moved in, the backup is restored to the project
                    // path before the error is rethrown to Run.
                    if (backedUp && !File.Exists(projectPath))
                    {
                        File.Move(backFile.FullName, projectPath);
                    }
                    throw;
                }
            }

            foreach (DirectoryInfo dirInner in dir.GetDirectories())
            {
                this.SetupFile(config, version, mhome, mfile, ref needsMove, backHome, dirInner, tmpHome);
            }
        }
        /// <summary>
        /// Downloads all queued rows, installs them, closes the form, and then starts either the
        /// main program or Move.exe.
        /// </summary>
        private void StartDownload(UpdateConfig config, string version, UpdateAddress address)
        {
            bool loop = false;
            string mhome = "", mfile = "";

            if (doubleBufferedDataGridView.Rows.Count > 0)
            {
                // A fixed, version-named folder lets a later run of the same version resume
                // partial downloads.
                DirectoryInfo tmpDir = new DirectoryInfo(config.ProjectHome + "tmp_" + version + Path.DirectorySeparatorChar);
                if (!tmpDir.Exists)
                {
                    tmpDir.Create();
                }
                foreach (DataGridViewRow row in doubleBufferedDataGridView.Rows)
                {
                    Download(row, config, tmpDir.FullName, address);
                }

                loop = this.Setup(config, version, tmpDir, out mhome, out mfile);
            }

            this.Invoke(new MethodInvoker(delegate()
            {
                Close();
            }));

            if (!loop)
            {
                // Without Move.exe the main program is launched directly, with mainArgs null when
                // the list gave no argument.
                Process.Start(config.ProjectHome + this.mainRun, this.mainArgs);
            }
            else
            {
                // Move.exe gets the encoded move-list path and the encoded path of this updater's
                // executable.
                Process.Start(
                    Path.Combine(mhome, "Move.exe"),
                    Coder64.Encode(mfile) + " " + Coder64.Encode(Path.Combine(mhome, "LiveUpdate.exe"))
                );
            }
        }
        /// <summary>
        /// Downloads one row into the temporary folder and returns false when the file is already
        /// complete there.
        /// </summary>
        private bool Download(DataGridViewRow row, UpdateConfig config, string tmpHome, UpdateAddress address)
        {
            string file = row.Cells[0].Tag as string;
            FileInfo tmp = new FileInfo(tmpHome + file);
            // Stops a listed path such as "..\x" from writing outside the temporary folder.
            if (!IsInsideFolder(tmpHome, tmp.FullName))
            {
                throw new IOException("文件路径无效: " + file);
            }
            long oldDown = 0; // 已经下载过的大小
            long fileSize = (long)row.Cells[1].Tag;

            if (tmp.Exists)
            {
                oldDown = tmp.Length;
            }
            // A temp file that already has the full size is only reported as done; for example,
            // 2048 of 2048 bytes triggers no request.
            if (oldDown == fileSize)
            {
                SetFileUpload(file, fileSize);
                return false;
            }
            // A temp file larger than the expected size cannot be a valid partial download, so it
            // is deleted and fetched from byte 0.
            if (oldDown > fileSize)
            {
                oldDown = 0;
                tmp.Delete();
            }

            // The download starts at offset oldDown. Each callback value is added to the row's
            // count, so the callback reports a delta, not a running total.
            HttpUtils.ResponseToFile(config.GetFileParams(oldDown, row.Tag as string, address), tmp, l => this.SetFileUpload(file, l));
            return true;
        }
        /// <summary>
        /// The root gets a trailing separator so a sibling such as "C:\tmp2\x" does not match the
        /// root "C:\tmp". The comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string root = Path.GetFullPath(folder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        #region 进度条
        /// <summary>
        /// Bytes across all queued rows, bytes received so far, the DateTime ticks at which the
        /// download began, and the last remaining-time estimate shown, in ticks.
        /// </summary>
        long totalSize = 0;
        long nowSize = 0;
        long startTicks = 0;
        long lastLeftTime = 0;
        private void BindFiles()
        {
            this.FileLoad += MainForm_FielLoad;
            this.FileUpload += MainForm_FileUpload;
            this.HttpReturn += MainForm_HttpReturn;
        }
        private void UnBindFiles()
        {
            this.FileLoad -= MainForm_FielLoad;
            this.FileUpload -= MainForm_FileUpload;
            this.HttpReturn -= MainForm_HttpReturn;
        }
        /// <summary>
        /// Must run on the UI thread, since it clears state that the event handlers read there.
        /// </summary>
        private void InitToDownLoad()
        {
            this.rowMap.Clear();
            progress.Maximum = 100;

            nowSize = 0;
            totalSize = 0;
            startTicks = DateTime.Now.Ticks;
            lastLeftTime = 0;
        }

        private event Action<List<DataEventArgs<string, string, long>>> FileLoad;

        private void MainForm_FielLoad(List<DataEventArgs<string, string, long>> obj)
        {
            // Calls from worker threads are re-run on the grid's thread, and any exception from
            // that marshalling is swallowed.
            if (this.doubleBufferedDataGridView.InvokeRequired)
            {
                try
                {
                    this.doubleBufferedDataGridView.Invoke(new Action<List<DataEventArgs<string, string, long>>>(MainForm_FielLoad), obj);
                }
                catch { }
            }
            else
            {
                foreach (DataEventArgs<string, string, long> fileAndSize in obj)
                {
                    int rowIndex = this.doubleBufferedDataGridView.Rows.Add();
                    DataGridViewRow row = this.doubleBufferedDataGridView.Rows[rowIndex];
                    // Row Tag holds the download path. Cell 0 holds the relative path, cell 1 the
                    // size as raw bytes in its Tag, and cell 2 the bytes received so far, starting
                    // at 0L.
                    row.Tag = fileAndSize.Data1;
                    row.Cells[0].Value = fileAndSize.Data2;
                    row.Cells[0].Tag = fileAndSize.Data2;
                    row.Cells[1].Value = ToolUtils.FormatByteSize(fileAndSize.Data3, true);
                    row.Cells[1].Tag = fileAndSize.Data3;
                    row.Cells[2].Value = "等待下载";
                    row.Cells[2].Tag = 0L;
                    this.rowMap[fileAndSize.Data2] = rowIndex;
                    totalSize += fileAndSize.Data3;

                    // Scrolls to each newly added row as it arrives.
                    this.doubleBufferedDataGridView.FirstDisplayedScrollingRowIndex = row.Index;
                }
                Application.DoEvents();
            }
        }
        /// <summary>
        /// 添加需要下载的文件
        /// </summary>
        /// <param name="list">Data1:下载路径 Data2:文件路径 Data3:文件大小(byte)</param>
        public void SetFiles(List<DataEventArgs<string, string, long>> list)
        {
            try
            {
                FileLoad(list);
            }
            catch { }
        }

        private event Action<KeyValuePair<string, long>> FileUpload;

        private void MainForm_FileUpload(KeyValuePair<string, long> obj)
        {
            if (this.doubleBufferedDataGridView.InvokeRequired)
            {
                try
                {
                    this.doubleBufferedDataGridView.Invoke(new Action<KeyValuePair<string, long>>(MainForm_FileUpload), new object[] { obj });
                }
                catch { }
            }
            else
            {
                int index;
                if (this.rowMap.TryGetValue(obj.Key, out index))
                {
                    DataGridViewRow row = this.doubleBufferedDataGridView.Rows[index];
                    long fullsize = (long)row.Cells[1].Tag;
                    long sizeTag = (long)row.Cells[2].Tag + obj.Value;
                    row.Cells[2].Tag = sizeTag;
                    // The row percentage is bytes received over the file size, with a zero-byte
                    // file shown as 100%; for example, 500 of 2000 shows 25%.
                    row.Cells[2].Value = (fullsize == 0 ? 1.0 : (1.0 * sizeTag / fullsize)).ToString("P");

                    nowSize += obj.Value;
                    // Overall percent is nowSize*100/totalSize; for example, 3 MB of 12 MB gives
                    // 25.
                    progress.Value = Decimal.ToInt32(Decimal.Divide(nowSize * 100, totalSize));
                    sizeBySize.Text = ToolUtils.FormatByteSize(nowSize, true) + "/" + ToolUtils.FormatByteSize(totalSize, true);

                    // 计算剩余时间
                    long span = DateTime.Now.Ticks - startTicks;
                    if (span > 0 && nowSize > 0)
                    {
                        // Remaining time is the elapsed time scaled by the bytes still to go; for
                        // example, 10 s elapsed at 25% done gives 30 s left.
                        long left = span * (totalSize - nowSize) / nowSize;
                        // A tick is 100 ns, so the label changes only when the estimate moves by
                        // more than 0.15 s, which keeps it from flickering.
                        if (Math.Abs(left - lastLeftTime) > 1500000)
                        {
                            lastLeftTime = left;
                            leftTime.Text = ToolUtils.FormatTime(left, 4, 2);
                        }
                    }
                }
                Application.DoEvents();
            }
        }
        /// <summary>
        /// 上报客户端已下载文件的大小
        /// </summary>
        public void SetFileUpload(string filePath, long nowDown)
        {
            // With no bytes queued, progress updates are skipped, which also keeps the overall
            // percentage from dividing by zero.
            if (totalSize <= 0)
            {
                return;
            }

            try
            {
                FileUpload(new KeyValuePair<string, long>(filePath, nowDown));
            }
            catch { }
        }

        private event Action<DataEventArgs<UpdateConfig, UpdateAddress>> HttpReturn;

        /// <summary>
        /// Raised by the winning probe thread, so Run executes on that worker thread.
        /// </summary>
        private void MainForm_HttpReturn(DataEventArgs<UpdateConfig, UpdateAddress> data)
        {
            this.Run(data.Data1, data.Data2);
        }
        #endregion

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
            System.Windows.Forms.Label label1;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.progress = new System.Windows.Forms.ProgressBar();
            this.sizeBySize = new System.Windows.Forms.Label();
            this.leftTime = new System.Windows.Forms.Label();
            this.doubleBufferedDataGridView = new DoubleBufferedDataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.doubleBufferedDataGridView)).BeginInit();
            this.SuspendLayout();

            label1.Location = new System.Drawing.Point(252, 326);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(108, 17);
            label1.TabIndex = 6;
            label1.Text = "剩余时间：";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.progress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progress.Location = new System.Drawing.Point(0, 342);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(500, 18);
            this.progress.Step = 1;
            this.progress.TabIndex = 2;

            this.sizeBySize.Location = new System.Drawing.Point(2, 326);
            this.sizeBySize.Name = "sizeBySize";
            this.sizeBySize.Size = new System.Drawing.Size(248, 17);
            this.sizeBySize.TabIndex = 6;
            this.sizeBySize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sizeBySize.UseCompatibleTextRendering = true;

            this.leftTime.Location = new System.Drawing.Point(360, 326);
            this.leftTime.Name = "leftTime";
            this.leftTime.Size = new System.Drawing.Size(139, 17);
            this.leftTime.TabIndex = 6;
            this.leftTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.doubleBufferedDataGridView.AllowUserToAddRows = false;
            this.doubleBufferedDataGridView.AllowUserToDeleteRows = false;
            this.doubleBufferedDataGridView.AllowUserToResizeColumns = false;
            this.doubleBufferedDataGridView.AllowUserToResizeRows = false;
            this.doubleBufferedDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.doubleBufferedDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.doubleBufferedDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.doubleBufferedDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.doubleBufferedDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.Column2,
                this.Column3,
                this.Column4});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.doubleBufferedDataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.doubleBufferedDataGridView.Location = new System.Drawing.Point(0, 29);
            this.doubleBufferedDataGridView.MultiSelect = false;
            this.doubleBufferedDataGridView.Name = "doubleBufferedDataGridView";
            this.doubleBufferedDataGridView.RowHeadersVisible = false;
            this.doubleBufferedDataGridView.RowTemplate.Height = 23;
            this.doubleBufferedDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.doubleBufferedDataGridView.Size = new System.Drawing.Size(500, 297);
            this.doubleBufferedDataGridView.TabIndex = 5;

            this.Column2.FillWeight = 101.4994F;
            this.Column2.HeaderText = "路径";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            this.Column3.FillWeight = 46.69997F;
            this.Column3.HeaderText = "大小";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            this.Column4.FillWeight = 37.75779F;
            this.Column4.HeaderText = "进度";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 360);
            this.CloseableBox = true;
            this.Controls.Add(this.doubleBufferedDataGridView);
            this.Controls.Add(this.progress);
            this.Controls.Add(label1);
            this.Controls.Add(this.leftTime);
            this.Controls.Add(this.sizeBySize);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.MinimumSize = new System.Drawing.Size(292, 33);
            this.Name = "MainForm";
            this.Text = "LiveUpdate";
            this.TopWindowBarSize = new System.Drawing.Size(500, 29);
            this.TopWindowBarVisible = true;
            this.TopWindowBarWidth = 500;
            this.Controls.SetChildIndex(this.sizeBySize, 0);
            this.Controls.SetChildIndex(this.leftTime, 0);
            this.Controls.SetChildIndex(label1, 0);
            this.Controls.SetChildIndex(this.progress, 0);
            this.Controls.SetChildIndex(this.doubleBufferedDataGridView, 0);
            ((System.ComponentModel.ISupportInitialize)(this.doubleBufferedDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    /// <summary>
    /// Parses one file-list entry: "size md5 path". Everything after the second space is the path,
    /// so paths may contain spaces; for example, "1024 abc123 bin\a b.dll" gives Size 1024, MD5
    /// "abc123" and File "bin\a b.dll".
    /// </summary>
    class UploadFile
    {
        public long Size { get; private set; }
        public string MD5 { get; private set; }
        public string File { get; private set; }

        internal static UploadFile Parse(string source)
        {
            UploadFile rtn = new UploadFile();
            int index = source.IndexOf(' ');
            // null is returned when the line has no space or its first field is not a long.
            if (index == -1)
            {
                return null;
            }
            else
            {
                long size;
                string str = source.Substring(0, index);
                if (long.TryParse(str, out size))
                {
                    rtn.Size = size;
                }
                else
                {
                    return null;
                }
            }

            int last = source.IndexOf(' ', index + 1);
            // null is returned when there is no second space separating the hash from the path.
            if (last == -1)
            {
                return null;
            }
            else
            {
                rtn.MD5 = source.Substring(index + 1, last - index - 1);
                rtn.File = source.Substring(last + 1);
            }
            return rtn;
        }
    }
}
