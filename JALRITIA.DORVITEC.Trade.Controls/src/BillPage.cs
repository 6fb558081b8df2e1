/*
 * Lets a user pick a date, asks a report server which bill reports exist for that day, and shows
 * the HTML ones in a drop-down list. Picking an entry opens the cached local copy in the embedded
 * browser, or first downloads it on a worker thread and then re-runs the selection handler to open
 * it. Searches and downloads run off the UI thread; each result reaches the controls through
 * BeginInvoke or Invoke. Search does nothing unless the page has been activated. The static
 * BillConfig must be set before searching, listing or saving, because its URLs, parameter format
 * and display names are read without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using JALRITIA.Utils;
using JALRITIA.DORVITEC.Controls;
using System.Xml.Serialization;
using JALRITIA.DORVITEC.Trade.Data;
using System.Drawing;
namespace JALRITIA.DORVITEC.Trade.Controls
{
    public class BillPage : TradeControl
    {
        /// <summary>
        /// Sent as the User-Agent header of every POST made by Request.
        /// </summary>
        private const string UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.2; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
        private const string ContentType = "application/x-www-form-urlencoded";
        /// <summary>
        /// Compared with the lower-cased suffix of each listed name, so "a.HTML" and "a.html" are
        /// both kept and every other extension is dropped.
        /// </summary>
        private const string SHOW_TYPE = "html";
        /// <summary>
        /// Shared by all pages; supplies the search URL, download URL, parameter format and the
        /// display name looked up by SearchResponse.ToString.
        /// </summary>
        public static IBillConfig BillConfig { get; set; }
        /// <summary>
        /// One entry of the server listing, tied to the user whose local reports folder it resolves
        /// against.
        /// </summary>
        private class SearchResponse
        {
            public bool IsDirectory { get; private set; }
            public string MemberId { get; private set; }
            public DateTime DateTime { get; private set; }
            public string Name { get;private set; }
            public string Suffix { get; private set; }
            public string UserId { get; private set; }
            public bool IsOld { get; set; }
            public bool Exsit
            {
                get
                {
                    return File.Exists(BillData.GetReportsHome(this.UserId) +
                        this.DateTime.ToString("yyyyMM") + "/"
                        + this.DateTime.ToString("dd") + "/"
                        + this.Name);
                }
            }
            private SearchResponse(string userId)
            {
                this.UserId = userId;
            }
            public SearchResponse(bool directory, string memberId, DateTime date, string name, string suffix, string userId) : this(userId)
            {
                this.IsDirectory = directory;
                this.MemberId = memberId;
                this.DateTime = date;
                this.Name = name;
                this.Suffix = suffix;
            }
            /// <summary>
            /// The combo box and the save dialog's default file name both use this, so a Name
            /// missing from BillConfig affects both.
            /// </summary>
            public override string ToString()
            {
                return BillPage.BillConfig[this.Name];
            }
            /// <summary>
            /// Expects "flag, one separator, then member_stamp_name". For example,
            /// "1|M1_12345678_a.html" gives IsDirectory true, MemberId "M1", IsOld false, Name
            /// "a.html" and Suffix "html". A stamp of six characters marks an old-style entry
            /// instead.
            /// </summary>
            public static SearchResponse Parse(string line, string userId,DateTime time)
            {
                SearchResponse res = new SearchResponse(userId);
                res.IsDirectory = line[0] == '1';
                // Only the third underscore field becomes Name, so any text after a further
                // underscore in the file name is lost.
                string[] s = line.Substring(2).Split('_');
                res.MemberId = s[0];

                // The stamp is used only for its length. The date always comes from the searched
                // day, and a stamp of any other length leaves DateTime at its default and IsOld
                // false.
                if (s[1].Length == 8)
                {
                    res.DateTime = time;
                    res.IsOld = false;
                }
                else if (s[1].Length == 6)
                {
                    res.DateTime = time;
                    res.IsOld = true;
                }
                res.Name = s[2];
                // With no dot, LastIndexOf gives -1 and the whole name becomes the suffix.
                res.Suffix = s[2].Substring(s[2].LastIndexOf('.') + 1);
                return res;
            }
        }
        /// <summary>
        /// True only between OnActive and OnInactive; Search checks it before sending anything.
        /// </summary>
        private bool inited;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DateTimePicker date;
        private System.Windows.Forms.ProgressBar progressBar1;
        private FlashLabel mark;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ComboBox reports;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.WebBrowser webBrowser;
        public BillPage()
        {
            this.InitializeComponent();
            // Defaults the picker to yesterday.
            this.date.Value = DateTime.Now.AddDays(-1);
        }
        private void LoadFile(SearchResponse sr)
        {
            // Lets a worker thread call this; the navigation always happens on the UI thread.
            if(this.InvokeRequired)
            {
                this.Invoke(new Action<SearchResponse>(LoadFile), sr);
                return;
            }
            FileInfo fi = new FileInfo(
                BillData.GetReportsHome(this.Datas.UserId)
                + sr.DateTime.ToString("yyyyMM") + "/"
                + sr.DateTime.ToString("dd") + "/"
                + sr.Name);
            webBrowser.Navigate(fi.FullName);
        }
        private void SaveFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            // Removed at once, so the subscription added by saveButton_Click runs for this one
            // dialog result.
            this.saveFileDialog.FileOk -= new System.ComponentModel.CancelEventHandler(this.SaveFileDialog_FileOk);
            if (!e.Cancel)
            {
                FileInfo saveTo = new FileInfo(this.saveFileDialog.FileName);
                if (!saveTo.Directory.Exists)
                {
                    saveTo.Directory.Create();
                }
                if (!saveTo.Exists)
                {
                    // An empty target is created first, then overwritten by CopyTo with overwrite
                    // set.
                    saveTo.Create().Close();
                }
                try
                {
                    // Tag holds the local cached report set by saveButton_Click. If it was never
                    // downloaded, CopyTo throws and the message box shows the error.
                    FileInfo from = this.saveFileDialog.Tag as FileInfo;
                    from.CopyTo(saveTo.FullName, true);
                }
                catch (Exception ex)
                {
                    JALRITIA.DORVITEC.Controls.MessageBox.Show(this.FindForm(), ex.Message, "错误", MessageBoxIcon.Error, new string[] { "确定" });
                }
            }
        }
        protected override void OnActive(object sender, object messageSender, object datas, ControlEvents events)
        {
            base.OnActive(sender, messageSender, datas, events);
            this.inited = true;
            this.searchButton.Focus();
        }
        protected override void OnInactive(object sender)
        {
            this.inited = false;
            base.OnInactive(sender);
        }
        /// <summary>
        /// Runs on a worker thread and blocks until the server answers. The listing is delivered to
        /// responseCallback together with the searched day, so parsed entries can be dated.
        /// </summary>
        private void Search(DateTime time, Action<DataEventArgs<WebResponse, DateTime>> responseCallback, Action<string> errorCallback)
        {
            if (!this.inited) return;

            // This formatted string is only written to the log. The body actually posted is the
            // one built by ReportManagement below.
            string param = string.Format(BillConfig.UrlParams,
                 this.Datas.OperatorId, "******",
                  this.Datas.MemberInfo.MemberId + "/" + time.ToString("yyyy") + "/" + time.ToString("MM") + "/" + time.ToString("dd"),
                 this.Datas.MemberInfo.MemberId);

            base.Info("请求报表目录:" + BillConfig.Url + "?" + param);

            // Remote folder of the day, e.g. member "M1" and day 5 March of some year gives
            // "M1/<yyyy>/03/05".
            string path = this.Datas.MemberInfo.MemberId + "/" + time.ToString("yyyy") + "/" + time.ToString("MM") + "/" + time.ToString("dd");
            string p = ReportManagement.GetRepostParam(this.Datas.ServerTime,this.Datas.OperatorId.ToString(), this.Datas.MemberInfo.MemberId, path, string.Empty, string.Empty);

            bool IsSuccess;
            Request(BillConfig.Url, p,
                (WebResponse s) =>
                {
                    responseCallback.Invoke(new DataEventArgs<WebResponse, DateTime>(s, time));
                }, errorCallback, out IsSuccess);
        }
        /// <summary>
        /// The string body is encoded with the system default code page. Download posts UTF-8 bytes
        /// through the byte overload instead.
        /// </summary>
        private static void Request(string url, string param, Action<WebResponse> responseCallback, Action<string> errorCallback, out bool IsSuccess)
        {
            Request(url, Encoding.Default.GetBytes(param), responseCallback, errorCallback, out IsSuccess);
        }
        private static void Request(string url, byte[] param, Action<WebResponse> responseCallback, Action<string> errorCallback, out bool IsSuccess)
        {
            // Starts as true and is cleared only when something throws.
            IsSuccess = true;
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.UserAgent = UserAgent;
            request.ContentType = ContentType;
            request.Method = "POST";
            request.ContentLength = param.Length;
            try
            {
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(param, 0, param.Length);
                }
                // The callback runs while the response is still open and it is disposed
                // afterwards, so callers must finish reading inside the callback. Exceptions from
                // the callback are reported through errorCallback too.
                using (WebResponse res = request.GetResponse())
                {
                    responseCallback.Invoke(res);
                }
            }
            catch (Exception e)
            {
                IsSuccess = false;
                errorCallback.Invoke(e.Message);
            }
        }
        /// <summary>
        /// Called on the worker thread. It resets the list to a single placeholder string, which
        /// the selection handler ignores because it is not a SearchResponse.
        /// </summary>
        private void OnRequestError(string errorInfo)
        {
            if (!string.IsNullOrEmpty(errorInfo))
            {
                reports.BeginInvoke(new Action<string>
                    ((string o) =>
                    {
                        reports.Items.Clear();
                        reports.Items.Add("没有报表");
                        this.mark.Text = errorInfo;
                    }), errorInfo);
            }
        }
        private void OnDownLoadError(string errorInfo)
        {
            if (!string.IsNullOrEmpty(errorInfo))
            {
                mark.BeginInvoke(new Action<string>(o => this.mark.Text = errorInfo), errorInfo);
            }
        }
        /// <summary>
        /// Rejects empty names, names with characters invalid in a file name (including path
        /// separators), and "." or "..". A listed name can therefore only be one path segment under
        /// the day folder.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            return !string.IsNullOrEmpty(name)
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name != "." && name != "..";
        }
        /// <summary>
        /// Runs on the worker thread inside Request's callback, while the response stream is still
        /// open.
        /// </summary>
        private void OnWebResponse(DataEventArgs<WebResponse, DateTime> data)
        {
            List<SearchResponse> list = new List<SearchResponse>();
            using (StreamReader sr = new StreamReader(data.Data1.GetResponseStream(), Encoding.UTF8))
            {
                string res = sr.ReadToEnd();
                this.Info(res);
                if (!string.IsNullOrEmpty(res))
                {
                    // Splits on the two characters backslash and n, not on real line breaks.
                    string[] lins = res.Split(new string[] { "\\n" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string line in lins)
                    {
                        SearchResponse sss = SearchResponse.Parse(line, this.Datas.UserId, data.Data2);
                        if (IsPlainFileName(sss.Name) && SHOW_TYPE.Equals(sss.Suffix.ToLower()))
                        {
                            list.Add(sss);
                        }
                    }
                }
            }
            // The array is wrapped in object[] so BeginInvoke passes it as one argument instead of
            // spreading its elements into separate parameters.
            reports.BeginInvoke(new Action<SearchResponse[]>
                (
                (SearchResponse[] s) =>
                {
                    this.reports.Items.Clear();
                    if (s.Length == 0)
                    {
                        this.reports.Items.Add("没有报表");
                        this.mark.Text = "没有报表.";
                    }
                    else
                    {
                        this.reports.Items.AddRange(s);
                        // Opens the list straight away so the user can pick a report.
                        this.reports.DroppedDown = true;
                        this.mark.Text = "获得报表列表.";
                    }
                    this.searchButton.Focus();
                }
                ), new object[] { list.ToArray() });
        }
        /// <summary>
        /// Streams the body into "&lt;name&gt;.tmp" and renames it only after the last byte. A
        /// half-written file is never seen under the final name by the existence checks. Any
        /// failure, including a failed rename, ends up in errorCallback with IsSuccess false.
        /// </summary>
        private static void Download(string url, byte[] param, FileInfo info, Action<DownloadEventArgs> action, Action<string> errorCallback, out bool IsSuccess)
        {
            Request(url, param, (WebResponse res) =>
            {
                // ContentLength is -1 when the server sends no length; OnDownload then skips the
                // progress display.
                long totalLength = res.ContentLength;
                long nowLength = 0;
                action.Invoke(new DownloadEventArgs() { TotalLength = totalLength, NowLength = nowLength, });
                using (Stream istrm = res.GetResponseStream())
                using (Stream ostrm = new FileStream(info.FullName + ".tmp", FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
                {
                    byte[] buff = new byte[1024];
                    int size;
                    while ((size = istrm.Read(buff, 0, buff.Length)) > 0)
                    {
                        ostrm.Write(buff, 0, size);
                        action.Invoke(new DownloadEventArgs()
                        {
                            TotalLength = totalLength,
                            NowLength = nowLength += size,
                        });
                    }
                }
                File.Move(info.FullName + ".tmp", info.FullName);
            }, errorCallback, out IsSuccess);
        }
        class DownloadEventArgs
        {
            public long NowLength;
            public long TotalLength;
        }
        /// <summary>
        /// Ticks of the last progress update pushed to the UI, shared by the OnDownload calls of a
        /// download.
        /// </summary>
        long lastPro = 0;
        /// <summary>
        /// Builds the local cache path and the remote path, ensures the day folder exists, then
        /// downloads on a thread-pool delegate. The call returns before the file arrives.
        /// </summary>
        private void DownLoad(SearchResponse res, EventHandler callback)
        {
            FileInfo info = new FileInfo(
                 BillData.GetReportsHome(this.Datas.UserId) +
                  res.DateTime.ToString("yyyyMM") + "/"
                 + res.DateTime.ToString("dd") + "/"
                 + res.Name);
            string p = string.Empty;
            // The remote file name repeats member and date as "<member>_<stamp>_<name>". Old
            // entries use a yyyyMM stamp, newer ones yyyyMMdd.
            if (res.IsOld)
            {
                string pth = this.Datas.MemberInfo.MemberId + "/" + res.DateTime.ToString("yyyy") + "/" + res.DateTime.ToString("MM") + "/" + res.DateTime.ToString("dd") + "/" + res.MemberId + "_" + res.DateTime.ToString("yyyyMM") + "_" + res.Name;
                p = ReportManagement.GetRepostParam(this.Datas.ServerTime, this.Datas.OperatorId.ToString(), this.Datas.MemberInfo.MemberId, pth, string.Empty, string.Empty);
            }
            else
            {
               string pth = this.Datas.MemberInfo.MemberId + "/" + res.DateTime.ToString("yyyy") + "/" + res.DateTime.ToString("MM") + "/" + res.DateTime.ToString("dd") + "/" + res.MemberId + "_" + res.DateTime.ToString("yyyyMMdd") + "_" + res.Name;
               p = ReportManagement.GetRepostParam(this.Datas.ServerTime, this.Datas.OperatorId.ToString(), this.Datas.MemberInfo.MemberId, pth, string.Empty, string.Empty);
            }
            if (!info.Directory.Exists)
            {
                info.Directory.Create();
            }

            new Action<SearchResponse>(
                (SearchResponse sr) =>
                {
                    bool IsSuccess;
                    Download(BillConfig.DownloadUrl, Encoding.UTF8.GetBytes(p), info, OnDownload, OnDownLoadError, out IsSuccess);
                    // The selection handler is called again on the UI thread after success. The
                    // file now exists, so it takes the LoadFile branch.
                    if (IsSuccess)
                        this.BeginInvoke(callback, res, new EventArgs());
                })
                .BeginInvoke(res, null, null);

        }
        /// <summary>
        /// Called on the download thread for each 1 KB block. A zero length resets the throttle so
        /// the first report always passes. After that, the UI is updated only at completion or when
        /// more than 5,000,000 ticks (half a second) have passed.
        /// </summary>
        private void OnDownload(DownloadEventArgs e)
        {
            if (e.NowLength==0)
            {
                lastPro=0;
            }
            long nowTicks = DateTime.Now.Ticks;
            if (e.NowLength == e.TotalLength || nowTicks - lastPro > 5000000)
            {
                lastPro = nowTicks;
                this.progressBar1.BeginInvoke(new Action<DownloadEventArgs>((DownloadEventArgs d) =>
                {
                    // An unknown or zero total shows no progress and avoids dividing by zero.
                    if (d.TotalLength > 0)
                    {
                        if (d.NowLength == 0)
                        {
                            this.progressBar1.Value = 0;
                            this.progressBar1.Maximum = 100;
                            this.progressBar1.Visible = true;
                        }
                        double pross = 1.0 * d.NowLength / d.TotalLength;
                        // Adds 0.9 before truncating. For example, 505 of 1000 bytes gives 51.4,
                        // shown as 51; a finished download gives 100.9, which truncates to the
                        // maximum of 100.
                        this.progressBar1.Value = (int)(pross * 100+.9);
                        this.mark.Text = string.Format("{0}({1}/{2})", pross.ToString("P"), d.NowLength, d.TotalLength);
                        if (d.NowLength == d.TotalLength)
                        {
                            this.progressBar1.Visible = false;
                            this.mark.Text = "下载完毕";
                        }
                    }
                }), e);
            }

        }
        /// <summary>
        /// Also used as the download callback. The sender is ignored, and whatever item is selected
        /// when it runs is loaded.
        /// </summary>
        private void reports_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchResponse sr = this.reports.SelectedItem as SearchResponse;
            if (sr == null) return;
            FileInfo info = new FileInfo(
                     BillData.GetReportsHome(this.Datas.UserId)
                     + sr.DateTime.ToString("yyyyMM") + "/"
                     + sr.DateTime.ToString("dd") + "/"
                     + sr.Name);
            if (info.Exists)
            {

                this.Enabled = false;
                this.LoadFile(sr);
                this.Enabled = true;

            }
            else
            {
                // DownLoad returns immediately, so the page is re-enabled while the download is
                // still running.
                this.Enabled = false;
                DownLoad(sr, reports_SelectedIndexChanged);
                this.Enabled = true;
            }
        }
        /// <summary>
        /// Disables the page while the search runs on a thread-pool delegate, and re-enables it
        /// through the UI thread after Search returns, even when it returned early.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            new MethodInvoker
                (() =>
                {
                    Search(this.date.Value, this.OnWebResponse, OnRequestError);
                    this.BeginInvoke(new MethodInvoker(() => this.Enabled = true));
                }).BeginInvoke(null, null);
        }
        /// <summary>
        /// Saving copies the local cached file. The default name is the configured display name
        /// plus the report day, e.g. "&lt;display&gt;_&lt;yyyy&gt;-&lt;MM&gt;-&lt;dd&gt;".
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            SearchResponse sr = this.reports.SelectedItem as SearchResponse;
            if (sr != null)
            {
                FileInfo info = new FileInfo(
                    BillData.GetReportsHome(this.Datas.UserId)
                    + sr.DateTime.ToString("yyyyMM") + "/"
                    + sr.DateTime.ToString("dd") + "/"
                    + sr.Name);
                this.saveFileDialog.FileName = sr.ToString() + "_" + sr.DateTime.ToString("yyyy-MM-dd");
                this.saveFileDialog.FileOk += new CancelEventHandler(this.SaveFileDialog_FileOk);
                this.saveFileDialog.Tag = info;
                this.saveFileDialog.ShowDialog(this);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds a toolbar panel at the top (date picker, report list, search and save buttons)
        /// and a status label and hidden progress bar at the bottom. The browser fills the
        /// remaining space; the toolbar panel is only a local and is owned by the page's Controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.reports = new System.Windows.Forms.ComboBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.date = new System.Windows.Forms.DateTimePicker();
            this.saveButton = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.mark = new FlashLabel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            System.Windows.Forms.Panel panel1 = new System.Windows.Forms.Panel();
            panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(this.reports);
            panel1.Controls.Add(this.searchButton);
            panel1.Controls.Add(this.date);
            panel1.Controls.Add(this.saveButton);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(3, 0);
            panel1.Margin = new System.Windows.Forms.Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(497, 25);
            panel1.TabIndex = 0;
            // 
            // reports
            // 
            this.reports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.reports.FormattingEnabled = true;
            this.reports.Location = new System.Drawing.Point(110, 0);
            this.reports.Margin = new System.Windows.Forms.Padding(0);
            this.reports.Name = "reports";
            this.reports.Size = new System.Drawing.Size(222, 25);
            this.reports.TabIndex = 4;
            this.reports.TabStop = false;
            this.reports.SelectedIndexChanged += new System.EventHandler(this.reports_SelectedIndexChanged);
            // 
            // searchButton
            // 
            this.searchButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.searchButton.Location = new System.Drawing.Point(332, 0);
            this.searchButton.Margin = new System.Windows.Forms.Padding(0);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 25);
            this.searchButton.TabIndex = 0;
            this.searchButton.Text = "查询";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // date
            // 
            this.date.CustomFormat = "yyyy-MM-dd";
            this.date.Dock = System.Windows.Forms.DockStyle.Left;
            this.date.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.date.Location = new System.Drawing.Point(0, 0);
            this.date.Margin = new System.Windows.Forms.Padding(0);
            this.date.Name = "date";
            this.date.Size = new System.Drawing.Size(110, 23);
            this.date.TabIndex = 0;
            this.date.TabStop = false;
            // 
            // saveButton
            // 
            this.saveButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.saveButton.Location = new System.Drawing.Point(407, 0);
            this.saveButton.Margin = new System.Windows.Forms.Padding(0);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(90, 25);
            this.saveButton.TabIndex = 1;
            this.saveButton.Text = "另存为...(&S)";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(3, 288);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(497, 12);
            this.progressBar1.TabIndex = 3;
            this.progressBar1.Visible = false;
            // 
            // mark
            // 
            this.mark.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mark.Location = new System.Drawing.Point(3, 268);
            this.mark.Margin = new System.Windows.Forms.Padding(0);
            this.mark.Name = "mark";
            this.mark.Size = new System.Drawing.Size(497, 20);
            this.mark.TabIndex = 4;
            this.mark.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(0, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 300);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "HTML(*.html)|*.html";
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(3, 25);
            this.webBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(497, 243);
            this.webBrowser.TabIndex = 6;
            this.webBrowser.TabStop = false;
            // 
            // BillPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.mark);
            this.Controls.Add(panel1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.splitter1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BillPage";
            this.Size = new System.Drawing.Size(500, 300);
            panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
