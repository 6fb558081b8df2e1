/*
 * A list view with flicker-reducing double buffering, header-click sorting and an optional worker
 * thread that relays queued UI calls. Clicking a header, or calling Sort, looks up that column's
 * string comparer, moves the UpFlag or DownFlag mark to that header and flips one sort order
 * shared by all columns. It then hands the nested sorter to the base ListView and sorts. The
 * sorter compares the SortBaseColumns texts first and the clicked column last, using the clicked
 * column's comparer for all of them. When IsAbsoluteUI is on, the hiding BeginInvoke pushes calls
 * into a queue guarded by dataLocker, and the worker thread pops them and posts each one to the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

namespace JALRITIA.DORVITEC.Controls
{
    public class DoubleBufferedListView : ListView
    {
        /// <summary>
        /// Shared, stateless comparer instances, exposed through NumberComparer, StringComparer and
        /// PercentComparer for use with SetColumnComparer.
        /// </summary>
        private readonly static IComparer<string> NUMBER_COMPARER = new _NumberComparer();
        private readonly static IComparer<string> STRING_COMPARER = new _StringComparer();
        private readonly static IComparer<string> PERCENT_COMPARER = new _PercentComparer();

        /// <summary>
        /// 列比较
        /// </summary>
        public class DoubleBufferedListViewColumnSorter : IComparer
        {
            int[] columns;
            ColumnHeader header;
            IComparer<string> comparer;
            int flag;
            /// <summary>
            /// 显示排序时，去除排序列后面n行。
            /// 如：UnSortBottomRows=2，则会忽略当前行的后面2行。
            /// </summary>
            public int UnSortBottomRows { get; set; }
            /// <summary>
            /// 构造
            /// </summary>
            public DoubleBufferedListViewColumnSorter() { }
            /// <summary>
            /// 构造
            /// </summary>
            /// <param name="cols">基于哪些列二次排序的列序号</param>
            public DoubleBufferedListViewColumnSorter(int[] cols)
            {
                if (cols == null) return;
                // The array is copied, so later changes to the caller's array do not reach the
                // sorter.
                columns = new int[cols.Length];
                for (int i = 0; i < cols.Length; i++)
                {
                    columns[i] = cols[i];
                }
            }
            /// <summary>
            /// 设置列排序
            /// </summary>
            /// <param name="header">需要排序的列</param>
            /// <param name="comparer">比较器</param>
            /// <param name="order">排序方式</param>
            public void Set(ColumnHeader header, IComparer<string> comparer, SortOrder order)
            {
                this.header = header;
                this.comparer = comparer;
                // Ascending gives 1 and any other order -1. Every comparer result is multiplied by
                // this value.
                this.flag = order == SortOrder.Ascending ? 1 : -1;
            }
            /// <summary>
            /// 比较
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <returns></returns>
            public int Compare(object x, object y)
            {
                ListViewItem ix = x as ListViewItem;
                ListViewItem iy = y as ListViewItem;

                if (UnSortBottomRows > 0)
                {
                    // Items within the last UnSortBottomRows positions keep their order against
                    // everything. With 10 items and UnSortBottomRows 2, the items at Index 8 and 9
                    // meet this test, and comparing 8 with 3 returns 5, so 8 stays after 3.
                    if (ix.Index + UnSortBottomRows >= ix.ListView.Items.Count || iy.Index + UnSortBottomRows >= iy.ListView.Items.Count)
                    {
                        return ix.Index - iy.Index;
                    }
                }

                string txta, txtb;
                // A row with fewer subitems than the sorted column compares as empty text.
                if (ix.SubItems.Count <= header.Index) txta = string.Empty;
                else txta = ix.SubItems[header.Index].Text;
                if (iy.SubItems.Count <= header.Index) txtb = string.Empty;
                else txtb = iy.SubItems[header.Index].Text;

                string av = string.Empty, bv = string.Empty;
                // The SortBaseColumns are compared before the clicked column, so the clicked
                // column only breaks ties, and each of them uses the clicked column's comparer,
                // not its own.
                if (columns != null && columns.Length > 0)
                {
                    for (int i = 0; i < columns.Length; i++)
                    {
                        // If either item lacks this column, av and bv keep the texts of the
                        // previous column, which compared equal there, or empty strings on the
                        // first column.
                        if (columns[i] < ix.SubItems.Count && columns[i] < iy.SubItems.Count)
                        {
                            av = ix.SubItems[columns[i]].Text.Trim();
                            bv = iy.SubItems[columns[i]].Text.Trim();
                        }
                        int val = comparer.Compare(av, bv);
                        // Stops at the first secondary column where the column comparer's result
                        // is not 0 and returns that result.
                        if (val != 0) return val * flag;
                    }
                }

                return comparer.Compare(txta, txtb) * flag;
            }
        }

        /// <summary>
        /// 整数比较
        /// </summary>
        private class _NumberComparer : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                decimal a, b;
                bool aret = decimal.TryParse(x, out a);
                bool bret = decimal.TryParse(y, out b);
                // Text that does not parse as a decimal in the current culture sorts before any
                // number, and two such texts tie: "n/a" against "12" gives -1.
                if (!aret && !bret) return 0;
                if (!aret) return -1;
                if (!bret) return 1;
                return a.CompareTo(b);
            }
        }
        /// <summary>
        /// 字符比较
        /// </summary>
        private class _StringComparer : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                // string.CompareTo orders by the current culture's comparison rules.
                return x.CompareTo(y);
            }
        }
        /// <summary>
        /// 百分比比较 XX.XX%格式*
        /// </summary>
        private class _PercentComparer : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                bool ret = x.Contains("%");
                bool retb = y.Contains("%");
                // Texts without a percent sign sort before those with one, and two without tie.
                // Only then are all % signs removed and the rest parsed, so "12.5%" against "3%"
                // compares 12.5 with 3 and gives 1.
                if (!ret && !retb) return 0;
                if (!ret) return -1;
                if (!retb) return 1;
                decimal a, b;
                ret = decimal.TryParse(x = x.Replace("%", ""), out a);
                retb = decimal.TryParse(y = y.Replace("%", ""), out b);
                if (!ret && !retb) return 0;
                if (!ret) return -1;
                if (!retb) return 1;
                return a.CompareTo(b);
            }
        }

        /// <summary>
        /// Keyed by the ColumnHeader instance rather than its index, so a comparer stays with its
        /// header if column indexes shift.
        /// </summary>
        Dictionary<ColumnHeader, IComparer<string>> comparers;
        /// <summary>
        /// The Sorting property reads and writes only this field, not the base ListView's order, so
        /// setting it to Ascending makes the next click sort Descending.
        /// </summary>
        SortOrder nowOrder;
        ColumnHeader lastSortHeader;

        public DoubleBufferedListView()
        {
            // DoubleBuffered plus these styles paint through an off-screen buffer to reduce
            // flicker; UpdateStyles applies them to an existing handle.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            this.UpdateStyles();

            this.comparers = new Dictionary<ColumnHeader, IComparer<string>>();

            this.nowOrder = base.Sorting;

            this.UpFlag = "▲";
            this.DownFlag = "▼";

            this.SortedAble = true;

            this.UnSortBottomRows = 0;
        }
        /// <summary>
        /// 返回当前排序方式
        /// </summary>
        public new SortOrder Sorting { get { return this.nowOrder; } set { this.nowOrder = value; } }
        /// <summary>
        /// 数字比较
        /// </summary>
        public IComparer<string> NumberComparer { get { return NUMBER_COMPARER; } }
        /// <summary>
        /// 字符比较
        /// </summary>
        public IComparer<string> StringComparer { get { return STRING_COMPARER; } }
        /// <summary>
        /// 百分比比较 XX.XX%格式
        /// </summary>
        public IComparer<string> PercentComparer { get { return PERCENT_COMPARER; } }

        /// <summary>
        /// 设置列的排序比较器
        /// </summary>
        /// <param name="comparer">比较器</param>
        /// <param name="columnIndexs">设置比较器的列集合</param>
        public void SetColumnComparer(IComparer<string> comparer, params int[] columnIndexs)
        {
            foreach (int i in columnIndexs) this[i] = comparer;
        }
        /// <summary>
        /// 设置或获取列比较器
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <returns></returns>
        public IComparer<string> this[int columnIndex]
        {
            // Getting a column that never had a comparer set throws KeyNotFoundException, whereas
            // OnColumnClick falls back to string comparison.
            get { return comparers[this.Columns[columnIndex]]; }
            set { comparers[this.Columns[columnIndex]] = value; }
        }
        /// <summary>
        /// 是否允许排序。
        /// true表示允许，false相反。
        /// </summary>
        public bool SortedAble { get; set; }
        /// <summary>
        /// 显示排序时，去除排序列后面n行元素。
        /// 如：UnSortBottomRows=2，则会忽略当前行的后面2行。
        /// </summary>
        public int UnSortBottomRows { get; set; }
        /// <summary>
        /// 正序显示
        /// </summary>
        [DefaultValue("▲")]
        public string UpFlag { get; set; }
        /// <summary>
        /// 倒序显示
        /// </summary>
        [DefaultValue("▼")]
        public string DownFlag { get; set; }
        /// <summary>
        /// 基于什么列作二次排序
        /// </summary>
        public int[] SortBaseColumns { get; set; }
        /// <summary>
        /// 处理列头单击事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            // When sorting is off, the click returns before base.OnColumnClick, so ColumnClick
            // handlers are not raised either.
            if (!this.SortedAble) return;

            DoubleBufferedListViewColumnSorter comparer = null;
            // A sorter of another type set by the caller is left alone: the event is still raised,
            // but nothing is sorted here.
            if (base.ListViewItemSorter == null || base.ListViewItemSorter is DoubleBufferedListViewColumnSorter)
            {
                // The sorter is built once from SortBaseColumns and then reused, so later changes
                // to SortBaseColumns do not reach it.
                comparer = base.ListViewItemSorter == null ? new DoubleBufferedListViewColumnSorter(this.SortBaseColumns) : base.ListViewItemSorter as DoubleBufferedListViewColumnSorter;

                ColumnHeader header = this.Columns[e.Column];
                IComparer<string> columnComparer;
                lock (this.comparers)
                {
                    comparers.TryGetValue(header, out columnComparer);
                }
                if (columnComparer == null) columnComparer = STRING_COMPARER;

                if (lastSortHeader != null)
                {
                    // The previous header loses its mark before the new one gets it, so only one
                    // header carries a flag.
                    lastSortHeader.Text = lastSortHeader.Text.Replace(UpFlag, string.Empty).Replace(DownFlag, string.Empty);
                }

                lastSortHeader = header;
                // The order toggles across all columns, not per column. Starting from None, the
                // first click sorts Ascending.
                if (nowOrder != SortOrder.Ascending)
                {
                    // Clicking column A and then column B therefore sorts B Descending.
                    nowOrder = SortOrder.Ascending;
                    header.Text = header.Text.Replace(UpFlag, string.Empty).Replace(DownFlag, string.Empty) + UpFlag;
                }
                else
                {
                    nowOrder = SortOrder.Descending;
                    header.Text = header.Text.Replace(UpFlag, string.Empty).Replace(DownFlag, string.Empty) + DownFlag;
                }
                comparer.Set(header, columnComparer, nowOrder);
            }
            base.OnColumnClick(e);
            if (comparer != null)
            {
                // This is copied after the ColumnClick event, so a handler that changes
                // UnSortBottomRows affects this sort.
                comparer.UnSortBottomRows = this.UnSortBottomRows;
                ///重绑比较器
                if (base.ListViewItemSorter == null) base.ListViewItemSorter = comparer;
                // Later clicks change the already assigned sorter in place, so an explicit Sort is
                // needed to re-sort.
                base.Sort();
            }
        }
        /// <summary>
        /// 对列排序
        /// </summary>
        /// <param name="column"></param>
        public void Sort(int column) { OnColumnClick(new ColumnClickEventArgs(column)); }

        #region UI异步线程刷新
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Setting the flag and the event under dataLocker wakes a worker blocked in WaitOne.
            // The worker only posts with asynchronous BeginInvoke, so Join waits at most for its
            // current pass, and it finishes before the base handler runs.
            lock (dataLocker) { UIThreadOver = true; if (this.UIThread != null) uimre.Set(); }
            if (this.UIThread != null) { this.UIThread.Join(); UIThread = null; uimre.Close(); }

            base.OnHandleDestroyed(e);
        }

        [DefaultValue(null)]
        public IUIRefreshDatas UIRefreshDatas { get; set; }

        public class InvokeData
        {
            public Delegate Method { get; private set; }
            public object[] Args { get; private set; }

            public InvokeData(Delegate method, params object[] args)
            {
                Method = method;
                Args = args;
            }
        }


        private object dataLocker = new object();
        /// <summary>
        /// The pluggable queue behind the worker. Every Push, Pop and Clear made in this class runs
        /// while dataLocker is held, and Pop must return null when empty, which the worker reads as
        /// the signal to wait.
        /// </summary>
        public interface IUIRefreshDatas { void Push(InvokeData data); InvokeData Pop(); void Clear(); }

        private class DefaultUIRefreshDatas : IUIRefreshDatas
        {
            /// <summary>
            /// First in, first out: Push appends at the end and Pop removes from the front.
            /// </summary>
            private LinkedList<InvokeData> datas = new LinkedList<InvokeData>();
            public InvokeData Pop()
            {
                LinkedListNode<InvokeData> o = datas.First;
                if (o != null) { datas.RemoveFirst(); return o.Value; }
                return null;
            }
            public void Push(InvokeData data)
            {
                datas.AddLast(data);
            }
            public void Clear()
            {
                datas.Clear();
            }
        }

        private bool UIThreadOver;
        private ManualResetEvent uimre;
        private Thread UIThread;
        /// <summary>
        /// 异步刷新UI
        /// </summary>
        public bool IsAbsoluteUI
        {
            get { return this.UIThread != null; }
            set
            {
                // The thread starts only when it is requested, none is running and cross-thread
                // checks are off; setting false never stops a running thread.
                if (value && this.UIThread == null && !Control.CheckForIllegalCrossThreadCalls)
                {
                    this.UIThread = new Thread(new ThreadStart(this.UIRefresh));
                    this.UIThread.IsBackground = true;
                    this.UIThread.Name = this.Name + "_UIThread";
                    this.UIThread.Priority = ThreadPriority.Highest;

                    this.uimre = new ManualResetEvent(false);
                    this.UIThread.Start();
                }
            }
        }



        /// <summary>
        /// Worker loop: hands queued calls one at a time in push order to the UI thread, and
        /// blocks on uimre while the queue is empty.
        /// </summary>
        private void UIRefresh()
        {
            while (!UIThreadOver)
            {
                InvokeData data;
                lock (dataLocker)
                {
                    // The default queue is created lazily by whichever side touches it first, the
                    // worker or BeginInvoke.
                    if (this.UIRefreshDatas == null) this.UIRefreshDatas = new DefaultUIRefreshDatas();
                    data = this.UIRefreshDatas.Pop();
                    // Reset happens under the same lock as Push and Set, so a call pushed after
                    // this Reset sets the event again and the WaitOne below cannot miss it. After
                    // shutdown the event stays set, so the loop can exit.
                    if (data == null && !UIThreadOver) uimre.Reset();
                }
                if (data != null)
                {
                    // Exceptions from a queued call are discarded so the loop keeps running. The
                    // call runs on the UI thread: Mono's list view is managed code, and a change
                    // made on this thread while the UI thread paints it throws there.
                    try { base.BeginInvoke(new MethodInvoker(delegate { try { data.Method.DynamicInvoke(data.Args); } catch { } })); }
                    catch { }
                }
                else
                {
                    uimre.WaitOne();
                }
            }
        }


        /// <summary>
        /// Hides Control.BeginInvoke, so only calls made through a DoubleBufferedListView reference
        /// use the queue. With the queue active nothing is returned and the worker thread hands
        /// the delegate on.
        /// </summary>
        public new void BeginInvoke(Delegate method, params object[] args)
        {
            // When the queue is off, the call goes straight to Control.BeginInvoke and its
            // IAsyncResult is discarded.
            if (this.IsAbsoluteUI)
            {
                lock (dataLocker)
                {
                    if (this.UIRefreshDatas == null) this.UIRefreshDatas = new DefaultUIRefreshDatas();
                    this.UIRefreshDatas.Push(new InvokeData(method, args));
                    uimre.Set();
                }
            }
            else
                base.BeginInvoke(method, args);
        }

        public void ClearItems()
        {
            if (this.IsAbsoluteUI)
            {
                // Pending queued calls are dropped first, then Items.Clear is queued behind the
                // calls already posted, so no older update lands after the clear. this.BeginInvoke
                // takes dataLocker again; Monitor locks are re-entrant, so this thread does not
                // block on itself.
                lock (dataLocker)
                {
                    if (this.UIRefreshDatas != null) this.UIRefreshDatas.Clear();
                    this.BeginInvoke(new MethodInvoker(this.Items.Clear));
                }
            }
            else this.Items.Clear();
        }
        #endregion
    }
}
