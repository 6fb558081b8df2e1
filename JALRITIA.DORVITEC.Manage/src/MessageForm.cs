using System;
using System.Drawing;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Manage
{
    /// <summary>
    /// 出入金提示消息窗口
    /// </summary>
    public class MessageForm : Controls.Form
    {
        private ListView messageListView;

        public MessageForm()
        {
            Text = "出入金提示";
            Size = new Size(360, 200);
            ShowInTaskbar = false;
            MaximizeBox = false;
            MinimizeBox = false;
            messageListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            messageListView.Columns.Add("时间", 130);
            messageListView.Columns.Add("内容", 220);
            Controls.Add(messageListView);
            Controls.SetChildIndex(messageListView, 0);
        }

        /// <summary>
        /// 消息数
        /// </summary>
        public int MessageCount
        {
            get { return messageListView.Items.Count; }
        }

        /// <summary>
        /// 加入一条消息，最新的在最上面
        /// </summary>
        public void AddMessage(string text, string time)
        {
            ListViewItem item = new ListViewItem(time);
            item.SubItems.Add(text);
            messageListView.Items.Insert(0, item);
        }
    }
}
