/*
 * A WinForms control for browsing and downloading member reports held on a report server, and for
 * asking that server to rebuild one day's reports. btnQuery_Click builds a QueryCondition from the
 * filters and passes it to QueryTreeNodes, which posts to the query address and turns each
 * returned "key name" pair into a tree node. Each node carries a LoadQueryURL in its Tag, so a
 * double-click can load that folder's children. Root results are kept in DicNodes and shown one
 * page at a time through tpcPage. btnDownload_Click checks the ticked nodes with CanDownLoad,
 * collects their files through GetLoadInfo and saves each one with DownLoadFile. A rebuild request
 * is sent through the Sender set in OnActive, and its result comes back in QueryResponse.
 */
using System;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Enquiry;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Utils;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;

namespace JALRITIA.DORVITEC.Manage.Enquiry.Report
{
    public partial class MemberControl : DORVITECControl
    {
        #region 参数隇国

        /// <summary>
        /// Used by DownLoadFile to log the exception message when a download fails.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(MemberControl));

        /// <summary>
        /// 文件夹标识图片索引
        /// </summary>
        private const string VALUE_FOLDER = "1";

        /// <summary>
        /// 文件标识图片索引
        /// </summary>
        private const string VALUE_FILE = "0";

        /// <summary>
        /// 可下载文件的最小节点等级
        /// </summary>
        private const int LevelCanLoad = 2;

        /// <summary>
        /// 读取文件数据地址
        /// </summary>
        private string LoadAddressHome_Member = "";

        /// <summary>
        /// 读取文件XML地址
        /// </summary>
        private string QueryAddressHome_Member = "";

        /// <summary>
        /// Root result nodes keyed 0, 1, 2… in the order they arrived from the server.
        /// tpcPage_Paged reads pages from here, and btnQuery_Click clears it before each new query.
        /// </summary>
        readonly Dictionary<int, TreeNode> DicNodes = new Dictionary<int, TreeNode>();

        /// <summary>
        /// Set in OnActive. Its "496" entry is the event that QueryResponse is attached to and
        /// later detached from.
        /// </summary>
        private Datas data;

        /// <summary>
        /// Set in OnActive and used by btnRebuild_Click, so a rebuild needs the control to have
        /// been activated first.
        /// </summary>
        private Sender sender;
        #endregion

        /// <summary>
        /// The query and download addresses come from a properties file under RuntimeValues.Home.
        /// If that file cannot be read, both addresses become null, and btnQuery_Click then refuses
        /// to run.
        /// </summary>
        public MemberControl()
        {
            InitializeComponent();
            // Removes the sample nodes that InitializeComponent adds, so the tree starts empty
            // until the first query.
            tvInfo.Nodes.Clear();

            DataUtil.BindReportType(cboxType);

            // cboxType stays hidden, as set in InitializeComponent, and the query built in
            // btnQuery_Click does not read it.
            cboxType.SelectedIndex = 0;

            //会员ID联想搜索范围
            this.txtBindMemberId.AutoCompleteCustomSource.Clear();
            // The member code box suggests entries from DataInit.ClearingIds as the user types; it
            // does not restrict what can be entered.
            this.txtBindMemberId.AutoCompleteCustomSource.AddRange(DataInit.ClearingIds);
            this.txtBindMemberId.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtBindMemberId.AutoCompleteSource = AutoCompleteSource.CustomSource;

            try
            {
                Properities properties = new Properities();
                // ReLoad or either key lookup can throw; any failure goes to the catch below,
                // which clears both addresses.
                properties.ReLoad(RuntimeValues.Home + "ReportLoadAddress");

                LoadAddressHome_Member = properties["MemberLoadHome"];
                QueryAddressHome_Member = properties["MemberQueryHome"];
            }
            catch
            {
                LoadAddressHome_Member = null;
                QueryAddressHome_Member = null;
            }

            // Attached here rather than in the designer. Paging replaces the visible root nodes
            // with entries from DicNodes.
            this.tpcPage.Paged += this.tpcPage_Paged;
        }

        protected override void OnActive(object sender, object messageSender, object datas)
        {
            // Both casts use "as", so a different type leaves the field null. OnInactive expects
            // this.data to have been set by an earlier OnActive.
            this.data = datas as Datas;
            this.sender = messageSender as Sender;
            // Subscribes to report-rebuild results while the control is active. OnInactive removes
            // the same handler, so activating twice without deactivating would add it twice.
            this.data["496"] += this.QueryResponse;
            base.OnActive(sender, messageSender, datas);
        }

        protected override void OnInactive(object sender)
        {
            this.data["496"] -= this.QueryResponse;
            base.OnInactive(sender);
        }

        /// <summary>
        /// Data1 is the first entry index and Data2 the page size. For example, start 20 and count
        /// 10 show DicNodes entries 20 to 29, and missing keys are skipped. The page then shows the
        /// same node objects, so checks and expanded children carry over between pages.
        /// </summary>
        private void tpcPage_Paged(object sender, DataEventArgs<int, int, TurnPageType> args)
        {
            int start = args.Data1;
            int count = args.Data2;

            tvInfo.Nodes.Clear();
            for (int i = start; i < start + count; i++)
            {
                if (DicNodes.ContainsKey(i))
                    tvInfo.Nodes.Add(DicNodes[i]);
            }
            // Records the shown window on the pager, so the Limit check in QueryTreeNodes and
            // later pages use the current page size.
            tpcPage.Start = start;
            tpcPage.Limit = count;
        }
        #region 查询、下载

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Earlier results are dropped before the checks below, so a rejected query still
            // leaves the tree empty.
            tvInfo.Nodes.Clear();
            DicNodes.Clear();
            if (string.IsNullOrEmpty(QueryAddressHome_Member))
            {
                MessageBox.Show(this, "查询报表地址为空", "错误", "确定");
                return;
            }
            if (string.IsNullOrEmpty(LoadAddressHome_Member))
            {
                MessageBox.Show(this, "下载报表地址为空", "错误", "确定");
                return;
            }
            // Dates are compared by calendar day, and either one may be left empty. The check only
            // applies when both are set.
            if (dtpStart.Value != null && dtpEnd.Value != null && dtpStart.Value.Value.Date > dtpEnd.Value.Value.Date)
            {
                MessageBox.Show(this, "开始日期不能大于结束日期", "错误", "确定");
                return;
            }

            // An empty Path asks the server for the top-level entries. Empty sd or ed strings send
            // no date bound.
            LoadQueryURL temp = new LoadQueryURL();
            temp.QueryURL = new QueryCondition();
            temp.QueryURL.Path = string.Empty;
            temp.QueryURL.MemberID = txtBindMemberId.Text.Trim();
            if (dtpStart.Value != null)
            {
                // The server takes dates as yyyyMMdd, for example 2013-02-05 becomes "20130205".
                temp.QueryURL.sd = dtpStart.Value.Value.Date.ToString("yyyyMMdd");
            }
            else
                temp.QueryURL.sd = string.Empty;

            if (dtpEnd.Value != null)
            {
                temp.QueryURL.ed = dtpEnd.Value.Value.Date.ToString("yyyyMMdd");
            }
            else
                temp.QueryURL.ed = string.Empty;

            // The download base address becomes the prefix of every child node's LoadURL, and
            // btnDownload_Click later strips it off again.
            temp.LoadURL = LoadAddressHome_Member;

            try
            {
                string msg = string.Empty;
                // If no node is selected, results become root entries in DicNodes; otherwise they
                // are added beneath the selected node. On failure, only that target is cleared.
                if (!QueryTreeNodes(temp, this.tvInfo.SelectedNode, out msg))
                {
                    if (this.tvInfo.SelectedNode == null)
                        tvInfo.Nodes.Clear();
                    else
                        tvInfo.SelectedNode.Nodes.Clear();
                    MessageBox.Show(this, msg, "错误", "确定");
                    return;
                }

                // The total is read after QueryTreeNodes returns. The nodes themselves are added
                // to the tree through BeginInvoke, so they appear once the UI thread handles those
                // calls.
                tpcPage.Start = 0;
                tpcPage.TotalSize = DicNodes.Count;
            }
            catch (Exception exception)
            {
                // Any exception leaves both the tree and DicNodes empty, so paging cannot show
                // stale entries.
                tvInfo.Nodes.Clear();
                DicNodes.Clear();
                MessageBox.Show(this, "查询失败", "错误", "确定");
            }
        }

        /// <summary>
        /// 下载报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            // CanDownLoad compares every ticked node against this shared field, so it must be
            // reset before each check.
            firstNodeText = string.Empty;
            //校验下载信息
            if (!CanDownLoad(tvInfo.Nodes))
            {
                // CanDownLoad accepts only ticked nodes at depth LevelCanLoad or deeper that all
                // sit under the same top-level node.
                MessageBox.Show(this, "最多只能下载单个会员一个月的报表数据", "错误", "确定");
                return;
            }

            FolderBrowserDialog folder = new FolderBrowserDialog();
            folder.ShowNewFolderButton = true;
            if (folder.ShowDialog() == DialogResult.OK)
            {
                string selectedPath = folder.SelectedPath;
                // Adds a trailing backslash unless the path already ends with one. For example,
                // "D:\out" becomes "D:\out\", while a drive root "C:\" ends in an empty segment
                // and is left as is.
                string[] paths = selectedPath.Split('\\');
                if (!string.IsNullOrEmpty(paths[paths.Length - 1].Trim()))
                    selectedPath += @"\";

                List<LoadPathInfo> pathinfo = new List<LoadPathInfo>();

                // Only the visible page of root nodes is walked. Folders are searched recursively
                // by GetLoadInfo; root files count only when ticked and tagged with a
                // LoadQueryURL.
                foreach (TreeNode node in tvInfo.Nodes)
                {
                    if (node.Name == VALUE_FILE)
                    {
                        LoadQueryURL? url = node.Tag as LoadQueryURL?;
                        if (url != null && node.Checked)
                        {
                            LoadPathInfo info = new LoadPathInfo();
                            info.PathFrom = url.Value.LoadURL.ToString();
                            info.PathTo = selectedPath + node.Text;
                            info.Level = node.Level;
                            pathinfo.Add(info);
                        }
                    }
                    else if (node.Name == VALUE_FOLDER)
                    {
                        // A root folder maps to a subfolder of the same name, for example
                        // "D:\out\2013", and its files go beneath it.
                        GetLoadInfo(pathinfo, node, selectedPath + node.Text);
                    }
                }
                if (pathinfo.Count >= 1)
                {
                    InitForm initForm = new InitForm();
                    initForm.Text = "下载报表";
                    initForm.Show();
                    try
                    {
                        try
                        {

                            // Each target's full path must stay under the chosen folder. A node
                            // name with ".." segments that resolves elsewhere stops the whole
                            // download.
                            string basePath = Path.GetFullPath(selectedPath);
                            for (int i = 0; i < pathinfo.Count; i++)
                            {
                                string targetPath = Path.GetFullPath(pathinfo[i].PathTo);
                                if (!targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                                {
                                    MessageBox.Show(this, "下载失败!", "错误", "确定");
                                    return;
                                }
                                FileInfo fileinfo = new FileInfo(targetPath);
                                if (!fileinfo.Directory.Exists)
                                {
                                    fileinfo.Directory.Create();
                                }
                                // Removing the base address leaves the relative path, for example
                                // "base/2013/r.xls" becomes "2013/r.xls". That path is posted as
                                // Path with empty member and date fields.
                                string PostData = GetQueryReportAddress(pathinfo[i].PathFrom.Replace(LoadAddressHome_Member + "/", ""), string.Empty, string.Empty, string.Empty);
                                // Every file is posted to the same base address, and the server
                                // picks the file from the Path in PostData.
                                if (!DownLoadFile(LoadAddressHome_Member, PostData, targetPath))
                                {
                                    MessageBox.Show(this, "下载失败!", "错误", "确定");
                                    // Only the failing file's partial output is deleted. Files
                                    // saved earlier in the loop stay on disk.
                                    fileinfo.Delete();
                                    return;
                                }

                                // Integer percent complete; with 3 files the bar reads 33, 66 and
                                // then 100.
                                initForm.SetProgress((i + 1) * 100 / pathinfo.Count);
                            }
                        }
                        catch (Exception ee)
                        {
                            MessageBox.Show(this, "下载失败", "错误", "确定");
                            return;
                        }
                    }
                    finally
                    {
                        // Runs on every exit, including the early returns inside the try, so the
                        // progress form always closes.
                        initForm.Close();
                    }

                    MessageBox.Show(this, "全部下载成功", "提示", "确定");
                    return;
                }
                // Reached when nothing downloadable was ticked. Cancelling the folder dialog shows
                // no message at all.
                MessageBox.Show(this, "请选择需要下载的报表", "错误", "确定");
            }
        }

        /// <summary>
        /// 重置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReset_Click(object sender, EventArgs e)
        {
            // Clears only the filter inputs. The tree, DicNodes and pager keep the last results
            // until the next query.
            txtBindMemberId.Text = string.Empty;
            dtpStart.Value = null;
            dtpEnd.Value = null;
            cboxType.SelectedItem = null;
        }
        #endregion

        #region 事件


        /// <summary>
        /// 报表生成通知消息返回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryResponse(object sender, EventArgs e)
        {
            // Data2 carries the request sequence and Data3 the result code, where 0 means success.
            var args = e as DataEventArgs<object, long, int>;
            // Responses for which RemoveSequence returns false are ignored. btnRebuild_Click
            // registers its sequence with AddSequence.
            if (!RemoveSequence(args.Data2))
                return;
            if (args.Data3 == 0)
            {
                // BeginInvoke shows the message box on the control's UI thread rather than on the
                // thread that raised the event.
                BeginInvoke(
                (EventHandler)((st, et) =>
                {
                    MessageBox.Show(this, "发送报表消息发送成功！", "提示", "确定");
                }));
            }
            else
            {
                BeginInvoke(
                (EventHandler)((st, et) =>
                {
                    MessageBox.Show(this, "生成报表失败:" + Resources.GetResultCode(args.Data3), "错误", "确定");
                }));
            }
        }


        /// <summary>
        /// 查询树结点
        /// </summary>
        /// <param name="URL">加载的URL</param>
        /// <param name="Node">下载生成的树结点</param>
        /// <returns></returns>
        private bool QueryTreeNodes(LoadQueryURL URL, TreeNode Node, out string MsgError)
        {
            // Posts the query for one tree level and adds a node for each entry found. It returns
            // false with MsgError set when the request fails, the body is empty or parsing throws.
            bool IsSuccess = true;
            MsgError = string.Empty;
            //获取树
            try
            {
                string GetTreeURL = QueryAddressHome_Member;
                var request = (HttpWebRequest)WebRequest.Create(GetTreeURL);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                string PostParam = GetQueryReportAddress(URL.QueryURL.Path, URL.QueryURL.MemberID, URL.QueryURL.sd, URL.QueryURL.ed);
                // The POST body is encoded with the system default code page, the same encoding
                // DownLoadFile uses.
                byte[] bytes = Encoding.Default.GetBytes(PostParam);
                request.ContentLength = bytes.Length;
                var writer = request.GetRequestStream();
                writer.Write(bytes, 0, bytes.Length);
                writer.Close();

                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    using (var reader = response.GetResponseStream())
                    {
                        try
                        {
                            using (var ipt = new StreamReader(reader))
                            {
                                string line;
                                bool HaveResponseInfo = false;
                                // Any line read, even one with no valid entries, counts as a
                                // response, so only a fully empty body reports "no report found".
                                while ((line = ipt.ReadLine()) != null)
                                {
                                    HaveResponseInfo = true;
                                    // The literal text "\\n" is replaced first; otherwise
                                    // replacing "\n" inside it would leave a stray backslash
                                    // before the separator.
                                    line = line.Replace(@"\\n", "%");
                                    line = line.Replace(@"\n", "%");
                                    char[] Sperator = new char[] { '%' };
                                    // For example, the line "1 2013\n0 r.xls" gives the pieces "1
                                    // 2013" and "0 r.xls": a folder named 2013 and a file named
                                    // r.xls.
                                    foreach (string info in line.Split(Sperator))
                                    {
                                        string[] ValueInfo = info.Split(' ');
                                        // Pieces that do not split into exactly two
                                        // space-separated parts are skipped, so a name containing
                                        // a space is dropped.
                                        if (ValueInfo.Length == 2)
                                        {
                                            //<key> <value>
                                            //key->文件夹或文件、value->文件名
                                            TreeNode childnode = new TreeNode();
                                            childnode.Text = ValueInfo[1];
                                            LoadQueryURL NewURL = new LoadQueryURL();
                                            NewURL.QueryURL = new QueryCondition();
                                            if (!string.IsNullOrEmpty(URL.QueryURL.Path))
                                            {
                                                // The child's Path extends the parent's with "/".
                                                // For example, parent "2013" and name "r.xls" give
                                                // "2013/r.xls", and a top-level entry uses its name
                                                // alone.
                                                NewURL.QueryURL.Path = URL.QueryURL.Path + @"/" + ValueInfo[1];
                                            }
                                            else
                                            {
                                                NewURL.QueryURL.Path = ValueInfo[1];
                                            }
                                            NewURL.QueryURL.MemberID = URL.QueryURL.MemberID;
                                            NewURL.QueryURL.sd = URL.QueryURL.sd;
                                            NewURL.QueryURL.ed = URL.QueryURL.ed;
                                            // LoadURL grows the same way from the download base,
                                            // so stripping the base later gives back the same
                                            // relative path.
                                            NewURL.LoadURL = URL.LoadURL + @"/" + ValueInfo[1];
                                            childnode.Tag = NewURL;
                                            childnode.Checked = false;
                                            // The flag is stored untrimmed, and other code
                                            // compares node.Name to VALUE_FILE and VALUE_FOLDER
                                            // directly. Only the icon choice below trims it.
                                            childnode.Name = ValueInfo[0];
                                            if (ValueInfo[0].Trim() == VALUE_FOLDER)
                                            {
                                                childnode.SelectedImageKey = @"folder.png";
                                                childnode.ImageKey = @"folder.png";
                                            }
                                            else
                                            {
                                                childnode.SelectedImageKey = @"files.png";
                                                childnode.ImageKey = @"files.png";
                                            }

                                            if (Node == null)
                                            {
                                                // Root nodes are posted to the UI thread, and only
                                                // while the visible root count is within
                                                // tpcPage.Limit. Later entries stay in DicNodes
                                                // until paging shows them.
                                                tvInfo.BeginInvoke(new Action<TreeNode>((node) =>
                                                {
                                                    if (tvInfo.Nodes.Count <= tpcPage.Limit)
                                                        tvInfo.Nodes.Add(childnode);
                                                }), childnode);
                                                // Keys run 0, 1, 2… in arrival order, which is what
                                                // tpcPage_Paged indexes by.
                                                DicNodes[DicNodes.Count] = childnode;
                                            }
                                            else
                                            {
                                                //添加树结点
                                                childnode.Checked = Node.Checked;
                                                // New children take the parent's tick, so a ticked
                                                // folder loaded later is ticked all the way down.
                                                Node.Nodes.Add(childnode);
                                            }
                                        }

                                    }
                                }
                                if (!HaveResponseInfo)
                                {
                                    MsgError = "没有查询到报表信息";
                                    IsSuccess = false;
                                }

                            }
                        }
                        catch
                        {
                            MsgError = "处理报表信息error";
                            IsSuccess = false;
                        }
                        finally
                        {
                            // Runs after the response has been read or parsing has failed, closing
                            // the connection in both cases.
                            request.Abort();
                        }

                    }
                }

            }
            catch (Exception e)
            {
                // Network or HTTP errors surface with the exception's own message.
                MsgError = e.Message;
                IsSuccess = false;
            }
            return IsSuccess;
        }

        /// <summary>
        /// 得到下载的信息
        /// </summary>
        /// <param name="pathinfo"></param>
        /// <param name="node"></param>
        /// <param name="FatherPath"></param>
        private void GetLoadInfo(List<LoadPathInfo> pathinfo, TreeNode node, string FatherPath)
        {
            // Walks a folder node and adds a LoadPathInfo for each ticked file beneath it. Each
            // saved path mirrors the folder names under FatherPath.
            if (pathinfo == null || node == null)
                return;
            if (node.Nodes != null && node.Nodes.Count != 0)
            {
                foreach (TreeNode ChlidNode in node.Nodes)
                {
                    if (ChlidNode.Name == VALUE_FILE)
                    {
                        LoadQueryURL? url = ChlidNode.Tag as LoadQueryURL?;
                        if (url != null && ChlidNode.Checked)
                        {
                            LoadPathInfo info = new LoadPathInfo();
                            info.PathFrom = url.Value.LoadURL.ToString();
                            // For example, FatherPath "D:\out\2013" and file "r.xls" give
                            // "D:\out\2013\r.xls".
                            info.PathTo = FatherPath + @"\" + ChlidNode.Text;
                            info.Level = ChlidNode.Level;
                            pathinfo.Add(info);
                        }
                    }
                    else if (ChlidNode.Name == VALUE_FOLDER)
                    {
                        GetLoadInfo(pathinfo, ChlidNode, FatherPath + @"\" + ChlidNode.Text);
                    }
                }
            }
            else if (node.Checked)
            {
                // A ticked folder whose children were never loaded is fetched from the server now,
                // and its files inherit its tick. If the query fails, the folder is skipped
                // silently.
                string msg = string.Empty;
                //读取二级目录
                LoadQueryURL? Info = node.Tag as LoadQueryURL?;
                if (Info != null && QueryTreeNodes(Info.Value, node, out msg))
                {
                    if (node.Nodes != null && node.Nodes.Count != 0)
                    {
                        // Recurses on the same node after loading. Because the node now has
                        // children, this call takes the first branch and does not query again.
                        GetLoadInfo(pathinfo, node, FatherPath);
                    }
                }
            }
        }
        #endregion

        #region tvInfo选择

        /// <summary>
        /// 节点选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvInfo_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting Checked inside this handler raises AfterCheck again; the flag makes those
            // nested calls return immediately.
            if (IsSelectCheck)
                return;
            IsSelectCheck = true;

            if (e.Node.Checked)
            {
                // Ticking a node ticks its whole subtree but leaves its parents as they are.
                this.SetChildNodeCheckedState(e.Node, true);
            }
            else
            {
                // Unticking clears the subtree and every ancestor, because a parent can no longer
                // count as fully selected.
                this.SetChildNodeCheckedState(e.Node, false);
                if (e.Node.Parent != null)
                    this.SetParentNodeCheckedState(e.Node, false);
            }
            IsSelectCheck = false;
        }

        /// <summary>
        /// 设置父节点是否选中状态
        /// </summary>
        /// <param name="currNode"></param>
        /// <param name="state"></param>
        private void SetParentNodeCheckedState(TreeNode currNode, bool state)
        {
            // The caller must ensure currNode has a parent. The recursion climbs one level per
            // call and stops at the root.
            TreeNode parentNode = currNode.Parent;
            parentNode.Checked = state;
            if (parentNode.Parent != null)
            {
                SetParentNodeCheckedState(currNode.Parent, state);

            }
        }

        /// <summary>
        /// 设置子节点是否选中状态
        /// </summary>
        /// <param name="currNode"></param>
        /// <param name="state"></param>
        private void SetChildNodeCheckedState(TreeNode currNode, bool state)
        {
            // Depth-first. Each child is set before its own children, across the whole loaded
            // subtree.
            TreeNodeCollection nodes = currNode.Nodes;

            if (nodes.Count > 0)
                foreach (TreeNode tn in nodes)
                {
                    tn.Checked = state;
                    SetChildNodeCheckedState(tn, state);
                }
        }

        /// <summary>
        /// 下载树形全选改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbAll_CheckedChanged(object sender, EventArgs e)
        {
            // Only the roots on the current page are set. Each change raises AfterCheck, which
            // spreads the state to their children, while entries held in DicNodes on other pages
            // are untouched.
            if (this.tvInfo.Nodes == null)
                return;

            foreach (TreeNode node in tvInfo.Nodes)
            {
                node.Checked = cbAll.Checked;
            }
        }
        #endregion

        #region 树事件

        /// <summary>
        /// 树结点双击按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvInfo_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // File nodes are skipped. The name test reads tvInfo.SelectedNode rather than e.Node.
            if (e.Node == null || e.Node.Tag == null || tvInfo.SelectedNode.Name == VALUE_FILE)
                return;
            LoadQueryURL? url = e.Node.Tag as LoadQueryURL?;
            string msg = string.Empty;
            if (url == null)
            {
                MessageBox.Show(this, "获取查询报表地址错误", "错误", "确定");
                return;
            }

            if (e.Node.Nodes != null && e.Node.Nodes.Count != 0)
            {
                // Existing children are discarded and loaded again, so ticks set on them earlier
                // are lost and the new children take the parent's tick.
                e.Node.Nodes.Clear();
            }
            if (!QueryTreeNodes(url.Value, e.Node, out msg))
            {
                MessageBox.Show(this, "查询失败:" + msg, "错误", "确定");
                return;
            }
            e.Node.Expand();
        }
        #endregion

        /// <summary>
        /// 获取查询报表的地址
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        private string GetQueryReportAddress(string Path, string MemberID, string sd, string ed)
        {
            // Builds the POST body used by both the tree query and the file download. It adds the
            // server time and operator id to the path, member and date fields.
            return ReportManagement.GetRepostParam(RuntimeValues.ServerTime, RuntimeValues.OperatorId, MemberID, Path, sd, ed);
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="URL"></param>
        /// <param name="postData"></param>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public bool DownLoadFile(string URL, string postData, string FileName)
        {
            // Posts postData to URL and streams the reply into FileName. It returns true only
            // after the whole body is written; any exception is logged and gives false.
            bool IsSuccess = false;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(URL);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] bytes = Encoding.Default.GetBytes(postData);
                request.ContentLength = bytes.Length;
                var writer = request.GetRequestStream();
                writer.Write(bytes, 0, bytes.Length);
                writer.Close();
                using (var reponse = (HttpWebResponse)request.GetResponse())
                {
                    using (var ipr = reponse.GetResponseStream())
                    {
                        // FileMode.Create overwrites an existing file of the same name. The file
                        // exists from this point, so a failed copy leaves a partial file for the
                        // caller to delete.
                        FileStream fs = new FileStream(FileName, FileMode.Create);
                        BinaryWriter bw = new BinaryWriter(fs);

                        try
                        {

                            // Copies the response in 10 KB chunks until Read returns 0, which
                            // marks the end of the stream.
                            byte[] buffer = new byte[1024 * 10];
                            int size = 0;
                            while ((size = ipr.Read(buffer, 0, buffer.Length)) != 0)
                            {
                                bw.Write(buffer, 0, size);
                            }

                            IsSuccess = true;
                        }
                        finally
                        {
                            bw.Close();
                            fs.Close();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string msg = e.Message;
                logger.Error(msg);
            }
            return IsSuccess;
        }

        /// <summary>
        /// 下载校验
        /// </summary>
        /// <param name="Nodes"></param>
        /// <returns></returns>
        private bool CanDownLoad(TreeNodeCollection Nodes)
        {
            // Walks the tree and fails if any ticked node is above LevelCanLoad or sits under a
            // different top-level node than the first ticked one. With nothing ticked, it returns
            // true.
            bool isSuccess = true;
            if (Nodes == null)
                return false;

            foreach (TreeNode node in Nodes)
            {
                #region 准备工作
                //进行排斥比较，相同的才是同一组的
                if (node != null && node.Checked)
                {
                    if (!string.IsNullOrEmpty(firstNodeText))
                    {
                        // FullPath uses the tree's path separator, backslash by default, so
                        // segment 0 is the top-level node's text. For example, "2013\A\r.xls"
                        // gives "2013".
                        if (!firstNodeText.Equals(node.FullPath.Split('\\')[0]))
                        {
                            return false;
                        }
                    }
                    firstNodeText = node.FullPath.Split('\\')[0];
                    if (node.Level >= LevelCanLoad)
                    {
                        // A ticked deep node passes without looking at its children. Unticked
                        // nodes fall through and are searched below.
                        continue;
                    }
                    return false;
                }
                #endregion

                // Stops at the first failing subtree. The shared firstNodeText carries the first
                // top-level name across all these recursive calls.
                if (node != null && node.Nodes != null)
                {
                    isSuccess = CanDownLoad(node.Nodes);
                    if (!isSuccess)
                        break;
                }
            }

            return isSuccess;
        }
        #region 全局变量
        /// <summary>
        /// 设置查询树子节点或树父节点被选中
        /// </summary>
        private bool IsSelectCheck;

        #region 检查只能特定单位下载特定范围的报表

        /// <summary>
        /// Text of the top-level node of the first ticked node found. btnDownload_Click resets it
        /// before every check.
        /// </summary>
        private string firstNodeText = null;

        #endregion

        #region 下载信息结构体

        /// <summary>
        /// One file to fetch: its download URL and its local target path.
        /// </summary>
        private struct LoadPathInfo
        {
            /// <summary>
            /// 下载URL地址
            /// </summary>
            public string PathFrom;
            /// <summary>
            /// 下载保存的路径
            /// </summary>
            public string PathTo;
            /// <summary>
            /// 特定文件的节点等级
            /// </summary>
            public int Level;
        }
        #endregion

        #region 树形查询结构体
        /// <summary>
        /// 发送树形显示URL结构
        /// </summary>
        private struct LoadQueryURL
        {
            /// <summary>
            /// Stored boxed in TreeNode.Tag. Readers unbox it with "as LoadQueryURL?", so a node
            /// without one gives null.
            /// </summary>
            public string LoadURL;
            public QueryCondition QueryURL;
        }

        /// <summary>
        /// sd and ed hold yyyyMMdd dates or empty strings. Path is the "/" path below the server's
        /// top level, and is empty for the top level itself.
        /// </summary>
        private struct QueryCondition
        {
            /// <summary>
            /// 二级目录结构
            /// </summary>
            public string Path;
            /// <summary>
            /// 会员编码
            /// </summary>
            public string MemberID;
            /// <summary>
            /// 开始时间
            /// </summary>
            public string sd;
            /// <summary>
            /// 结束时间
            /// </summary>
            public string ed;
        }
        #endregion


        #endregion

        #region 手动生成报表
        /// <summary>
        /// Needs a chosen date and an OK in the warning dialog. The request is then sent on the
        /// reports service, and its result arrives later in QueryResponse.
        /// </summary>
        private void btnRebuild_Click(object sender, EventArgs e)
        {
            if (!dtpReportRebuild.Value.HasValue)
            {
                MessageBox.Show(this, "请选择需要生成报表的日期", "提示", "确定");
                return;
            }
            // Uses the standard WinForms MessageBox rather than the aliased one, because this
            // confirmation needs OK and Cancel buttons.
            if (System.Windows.Forms.MessageBox.Show(this, "重新生成报表后,原先生成的报表将被替换,并且有可能导致一些不可预测的问题!" + Environment.NewLine +
                "确认重新生成" + (dtpReportRebuild.Value.Value.Date.ToString("yyyy-MM-dd")) + "日的所有会员报表？", "警告！",
                MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                JALRITIA.Net.Message msg = JALRITIA.DORVITEC.Manage.Data.Enquiry.Report.ReportRebuildingEequest.MemberRequest(dtpReportRebuild.Value.Value.Date.ToString("yyyyMMdd"));
                long sequence = this.sender.Send(ServiceMode.Reports, msg);
                // Send returning 0 is treated as failure. A nonzero sequence is registered so that
                // QueryResponse will accept the matching reply.
                if (sequence != 0)
                {
                    AddSequence(sequence, null);
                    return;
                }

                MessageBox.Show(this, "发送消息失败!", "提示", "确定");
            }
        }
        #endregion
    }
}
