using JALRITIA.Logs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Controls
{
    /// <summary>
    /// HFP操作窗体。
    /// </summary>
    public class DORVITECControl : UserControl
    {
        private EventHandler active;
        private EventHandler inactive;
        private DataEventHandler<bool, DataEventArgs<CultureInfo>> onbeforechange;
        private EventHandler<DataEventArgs<CultureInfo, CultureInfo>> onchanged;
        private IContainer components;
        /// <summary>
        /// Every access to this store locks the dictionary itself. Keys match by the key object's
        /// Equals and GetHashCode.
        /// </summary>
        private Dictionary<object, object> sequences = new Dictionary<object, object>();

        /// <summary>
        /// 初始化 <see cref="DORVITECControl"/> 窗体。
        /// </summary>
        public DORVITECControl()
        {
            InitializeComponent();

            DoubleBuffered = true;//通过启用双缓冲绘制窗口
                                  //如果控件的父的SupportsTransparentBackColor返回true和控制的背景颜色具有一定程度的透明度，
                                  //它的父控件的背景将透过控制来绘制。
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();//强制指定的控制使用新的样式布局
            // Captured from the constructing thread's UI culture. After this it only changes
            // through FireCultureInfoChange when CultureInfoBeforeChange returns true.
            CultureInfo = Thread.CurrentThread.CurrentUICulture;

            // GetType() gives the runtime type, so a derived control logs under its own type.
            Logger = LoggerManager.GetLogger(GetType());
        }

        #region LOGGER

        /// <summary>
        /// 取得本对象的日志记录器。
        /// </summary>
        protected Logger Logger { get; private set; }

        /// <summary>
        /// 记录DEBUG级信息。
        /// </summary>
        /// <param name="text">文字</param>
        protected void Debug(string text)
        {
            Logger.Debug(text);
        }

        /// <summary>
        /// 记录DEBUG级信息。
        /// </summary>
        /// <param name="format">格式化字符</param>
        /// <param name="args">参数</param>
        protected void Debug(string format, params object[] args)
        {
            Logger.Debug(format, args);
        }

        /// <summary>
        /// 记录INFO级信息。
        /// </summary>
        /// <param name="text">文字</param>
        protected void Info(string text)
        {
            Logger.Info(text);
        }

        /// <summary>
        /// 记录INFO级信息。
        /// </summary>
        /// <param name="format">格式化字符</param>
        /// <param name="args">参数</param>
        protected void Info(string format, params object[] args)
        {
            Logger.Info(format, args);
        }

        /// <summary>
        /// 记录WARN级信息。
        /// </summary>
        /// <param name="text">文字</param>
        protected void Warn(string text)
        {
            Logger.Warn(text);
        }

        /// <summary>
        /// 记录WARN级信息。
        /// </summary>
        /// <param name="text">文字</param>
        /// <param name="e"></param>
        protected void Warn(string text, Exception e)
        {
            Logger.Warn(text, e);
        }

        /// <summary>
        /// 记录WARN级信息。
        /// </summary>
        /// <param name="format">格式化字符</param>
        /// <param name="args">参数</param>
        protected void Warn(string format, params object[] args)
        {
            Logger.Warn(format, args);
        }

        /// <summary>
        /// 记录ERROR级信息。
        /// </summary>
        /// <param name="text">文字</param>
        protected void Error(string text)
        {
            Logger.Error(text);
        }

        /// <summary>
        /// 记录ERROR级信息。
        /// </summary>
        /// <param name="text">文字</param>
        /// <param name="e"></param>
        protected void Error(string text, Exception e)
        {
            Logger.Error(text, e);
        }

        /// <summary>
        /// 记录ERROR级信息。
        /// </summary>
        /// <param name="format">格式化字符</param>
        /// <param name="args">参数</param>
        protected void Error(string format, params object[] args)
        {
            Logger.Error(format, args);
        }

        #endregion

        #region ACTIVE/INACTIVE

        /// <summary>
        /// 窗体是否已激活。
        /// </summary>
        public bool IsActive { get; private set; }

        /// <summary>
        /// 窗体激活。
        /// </summary>
        public event EventHandler Active
        {
            add { active += value; }
            remove { active -= value; }
        }

        /// <summary>
        /// 窗体非激活。
        /// </summary>
        public event EventHandler Inactive
        {
            add { inactive += value; }
            remove { inactive -= value; }
        }

        #endregion

        #region SEQUENCES

        /// <summary>
        /// 值集合。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddSequence(object key, object value)
        {
            lock (sequences)
            {
                // The indexer overwrites an existing key instead of throwing the way Add would. A
                // null key throws ArgumentNullException.
                sequences[key] = value;
            }
        }

        /// <summary>
        /// 记录一个没有值的 key（如请求的序号）。
        /// </summary>
        /// <param name="key"></param>
        public void AddSequence(object key)
        {
            AddSequence(key, null);
        }

        /// <summary>
        /// 值集合。
        /// </summary>
        /// <param name="key1"></param>
        /// <param name="key2"></param>
        /// <param name="value"></param>
        public void AddSequence(object key1, object key2, object value)
        {
            // The pair is joined into one string key, e.g. ("a", "b") becomes "a::b". So this is
            // the same entry as AddSequence("a::b", value). A null part joins as an empty string.
            AddSequence(key1 + "::" + key2, value);
        }

        /// <summary>
        /// 返回某个值。
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public object GetSequence(object key)
        {
            object o;
            // A missing key yields null, the same as a stored null. Use ContainsSequence to tell
            // them apart.
            lock (sequences) sequences.TryGetValue(key, out o);
            return o;
        }

        /// <summary>
        /// 返回某个值。
        /// </summary>
        /// <param name="key1"></param>
        /// <param name="key2"></param>
        /// <returns></returns>
        public object GetSequence(object key1, object key2)
        {
            return GetSequence(key1 + "::" + key2);
        }

        /// <summary>
        /// 返回指定 key ，是否在 cache 中存在。
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool ContainsSequence(object key)
        {
            bool b;
            lock (sequences) b = sequences.ContainsKey(key);
            return b;
        }

        /// <summary>
        /// 从 cache 中移除指定 key 的缓存值。
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool RemoveSequence(object key)
        {
            bool b;
            // Returns false when the key was not present.
            lock (sequences) b = sequences.Remove(key);
            return b;
        }

        /// <summary>
        /// 从 cache 中移除指定 key 的缓存值。
        /// </summary>
        /// <param name="key1"></param>
        /// <param name="key2"></param>
        /// <returns></returns>
        public bool RemoveSequence(object key1, object key2)
        {
            return RemoveSequence(key1 + "::" + key2);
        }

        /// <summary>
        /// 清除本对象数据集合。
        /// </summary>
        public void ClearSequence()
        {
            lock (sequences) sequences.Clear();
        }

        #endregion

        #region FireActive/FireInactive

        /// <summary>
        /// 激发指定控件，及其子控件的 Active 事件。
        /// </summary>
        /// <param name="control"></param>
        /// <param name="sender"></param>
        /// <param name="messageSender"></param>
        /// <param name="datas">[ 条码, 员工 ]</param>
        public static void FireActive(Control control, object sender, object messageSender, object datas)
        {
            //如果是 DORVITECControl ，激发事件
            if (control is DORVITECControl)
            {
                (control as DORVITECControl).OnActive(sender, messageSender, datas);
                // A DORVITECControl activates its own children in OnActive. Stopping here keeps
                // them from being fired twice.
                return;
            }

            //递归激发控件
            foreach (Control c in control.Controls)
            {
                // Plain controls are only walked through, so DORVITECControls nested inside
                // ordinary containers are still reached.
                FireActive(c, sender, messageSender, datas);
            }
        }

        /// <summary>
        /// 激发指定控件，及其子控件的 Inactive 事件。
        /// </summary>
        /// <param name="control"></param>
        /// <param name="sender"></param>
        public static void FireInactive(Control control, object sender)
        {
            //如果是 DORVITECControl ，激发事件
            if (control is DORVITECControl)
            {
                (control as DORVITECControl).OnInactive(sender);
                return;
            }

            //递归激发控件
            foreach (Control c in control.Controls)
            {
                FireInactive(c, sender);
            }
        }

        /// <summary>
        /// 触发 Active 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="messageSender"></param>
        /// <param name="datas">[ 条码, 员工 ]</param>
        protected virtual void OnActive(object sender, object messageSender, object datas)
        {
            Logger.Info("{0} active.", this);

            //子控件激发
            foreach (Control c in Controls)
            {
                // Descendants are activated first. Then IsActive is set, and only then is this
                // control's Active event raised. Handlers get the original sender and empty
                // EventArgs; messageSender and datas are only passed down.
                FireActive(c, sender, messageSender, datas);
            }

            IsActive = true;

            //激发激活事件
            if (active != null) active(sender, new EventArgs());
        }

        /// <summary>
        /// 触发 Inactive 事件。
        /// </summary>
        /// <param name="sender"></param>
        protected virtual void OnInactive(object sender)
        {
            Logger.Info("{0} inactive.", this);

            //子控件激发
            foreach (Control c in Controls)
            {
                // Same order as activation: descendants first, then IsActive, then the Inactive
                // event.
                FireInactive(c, sender);
            }

            IsActive = false;

            //激发非激活事件
            if (inactive != null) inactive(sender, new EventArgs());
        }

        #endregion

        #region CULTURE INFO

        /// <summary>
        /// 取得文化特征对象。
        /// </summary>
        public CultureInfo CultureInfo { get; private set; }

        /// <summary>
        /// 这个事件在执行 OnCultureInfoBeforeChange 时发生。
        /// </summary>
        public event DataEventHandler<bool, DataEventArgs<CultureInfo>> CultureInfoBeforeChange
        {
            add { onbeforechange += value; }
            remove { onbeforechange -= value; }
        }

        /// <summary>
        /// 这个事件在执行 OnCultureInfoChanged 时发生。
        /// </summary>
        public event EventHandler<DataEventArgs<CultureInfo, CultureInfo>> CultureInfoChanged
        {
            add { onchanged += value; }
            remove { onchanged -= value; }
        }

        /// <summary>
        /// <para>执行 CultureInfoChanged 之前触发的事件。</para>
        /// <para>该方法替换 CurrentUICulture ，并按新资源设置窗体和控件内容，<br/>
        /// 另外子控件如果是 <see cref="DORVITECControl"/> 也不重新设置。</para>
        /// </summary>
        /// <param name="sender">它是触发消息的对象</param>
        /// <param name="newInfo">要被替换的文化特征</param>
        /// <returns>如果为true，改变，false取消改变</returns>
        protected virtual bool OnCultureInfoBeforeChange(object sender, CultureInfo newInfo)
        {
            // The thread's UI culture is switched before the resource manager is created, so
            // ApplyResources resolves resources for newInfo. This changes the culture of the whole
            // calling thread. The result is the value of the last CultureInfoBeforeChange handler.
            // With no handler it is false, so resources are reapplied but CultureInfo and
            // CultureInfoChanged stay as they were.
            Thread.CurrentThread.CurrentUICulture = newInfo;//设置需要替换的当前文化特征
            // Resources are looked up by the runtime type, so a derived control's own resources
            // are used. Plain children are resolved against this same set by their Name.
            var resource = new ComponentResourceManager(GetType());
            // "$this" is the designer's resource key for the control itself.
            resource.ApplyResources(this, "$this");//使用新的资源来设置控件本身

            //子控件
            foreach (Control c in Controls)
            {
                //如果是 DORVITECControl ，调用替换当前文化特征
                if (c is DORVITECControl)
                {
                    FireCultureInfoChange(c, newInfo, sender);
                }
                else
                {
                    DoCultureInfoChanged(c, resource, newInfo, sender);
                }
            }

            //激发替换当前文化特征事件
            return onbeforechange != null ? onbeforechange(sender, new DataEventArgs<CultureInfo>(newInfo)) : false;
        }

        /// <summary>
        /// 文化特征更新完成之后触发的事件。
        /// </summary>
        /// <param name="sender">它是触发消息的对象</param>
        /// <param name="newInfo">更新的文化特征</param>
        /// <param name="oldInfo">更新之前的文化特征</param>
        protected virtual void OnCultureInfoChanged(object sender, CultureInfo newInfo, CultureInfo oldInfo)
        {
            Logger.Info("{0} culture information changed from {1} to {2}", this, oldInfo, newInfo);

            //激发文化特征更新完事件
            if (onchanged != null) onchanged(sender, new DataEventArgs<CultureInfo, CultureInfo>(newInfo, oldInfo));
        }

        /// <summary>
        /// 用新的文化特征信息替换控件资源。
        /// </summary>
        /// <param name="control">控件</param>
        /// <param name="resource">当前的资源</param>
        /// <param name="newInfo">文化特征</param>
        /// <param name="sender">触发对象</param>
        private static void DoCultureInfoChanged(Control control, ComponentResourceManager resource, CultureInfo newInfo, object sender)
        {
            // control.Name is the resource key prefix, so resources only match controls whose Name
            // equals the designer name.
            resource.ApplyResources(control, control.Name); //用新的资源来设置控件

            //处理子控件
            foreach (Control c in control.Controls)
            {
                //如果是 DORVITECControl ，调用替换当前文化特征
                if (c is DORVITECControl)
                {
                    FireCultureInfoChange(c, newInfo, sender);
                    // A nested DORVITECControl loads resources for its own type. Its subtree is not
                    // walked with the parent's resources.
                    continue;
                }
                DoCultureInfoChanged(c, resource, newInfo, sender);
            }

            //重设其他信息
            if (control is DataGridView)
            {
                // DataGridView columns are not in Controls, so they are reapplied separately by
                // column Name.
                DataGridView grid = control as DataGridView;
                foreach (DataGridViewColumn dgvc in grid.Columns)
                {
                    resource.ApplyResources(dgvc, dgvc.Name);
                }
            }
            else if (control is ToolStrip)
            {
                // Only the top-level Items of a ToolStrip are reapplied; drop-down sub-items are
                // not walked.
                var tools = control as ToolStrip;
                foreach (ToolStripItem item in tools.Items)
                {
                    resource.ApplyResources(item, item.Name);
                }
            }
        }

        /// <summary>
        /// <para>改变控件资源</para>
        /// <para>
        /// 用于激发控件 <c name="CultureInfoBeforeChange"/> 和 <see cref="OnCultureInfoChanged"/>。<br/>
        /// 如果是 <see cref="DORVITECControl"/>，先调用 <c name="OnCultureInfoBeforeChange"/>，返回 true 时再调用 <see cref="OnCultureInfoChanged"/>。<br/>
        /// 如果不是，将递归所有子控件进行重设。
        /// </para>
        /// </summary>
        /// <param name="control">控件</param>
        /// <param name="newInfo">文化特征</param>
        /// <param name="sender">触发对象</param>
        public static void FireCultureInfoChange(Control control, CultureInfo newInfo, object sender)
        {
            //如果是 DORVITECControl ，调用替换当前文化特征
            if (control is DORVITECControl)
            {
                var c = control as DORVITECControl;
                // CultureInfo is updated and CultureInfoChanged raised only when
                // CultureInfoBeforeChange returns true.
                if (c.OnCultureInfoBeforeChange(sender, newInfo))
                {
                    // The old culture is read before it is overwritten, so the event carries both
                    // values.
                    var old = c.CultureInfo;
                    c.CultureInfo = newInfo;
                    c.OnCultureInfoChanged(sender, newInfo, old); //激发文化特征更新完事件
                }
            }
            else
            {
                // A root that is not a DORVITECControl gets its resources from its own runtime
                // type, and no events are raised.
                Thread.CurrentThread.CurrentUICulture = newInfo;
                var resource = new ComponentResourceManager(control.GetType());
                resource.ApplyResources(control, "$this");//使用新的资源来设置控件本身
                DoCultureInfoChanged(control, resource, newInfo, sender);
            }
        }
        #endregion

        /// <summary>
        /// 释放资源。
        /// </summary>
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
            SuspendLayout();
            // 
            // DORVITECControl
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Font = new Font("Microsoft YaHei", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            Name = "DORVITECControl";
            ResumeLayout(false);
        }
    }
}
