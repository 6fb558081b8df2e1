using System;
using System.Drawing;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using Message = JALRITIA.Net.Message;

namespace JALRITIA.DORVITEC.Manage
{
    /// <summary>
    /// 状态栏计数的消息列表（会员开户 1308、出金 478），分页查询
    /// </summary>
    public abstract class MessageCountForm : Controls.Form
    {
        private const int PAGE_LIMIT = 20;

        private Sender sender;
        private Datas datas;
        private string messageType;
        private ServiceMode service;
        protected ListView listView;
        private TurnPageControl turnPage;

        /// <summary>
        /// 收到总数后回调
        /// </summary>
        public Action<int> Callback { get; set; }

        protected MessageCountForm(Sender sender, Datas datas, string messageType, ServiceMode service, string text, string[] columns)
        {
            this.sender = sender;
            this.datas = datas;
            this.messageType = messageType;
            this.service = service;
            Text = text;
            Size = new Size(420, 300);
            ShowInTaskbar = false;
            listView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, Name = "listView" };
            foreach (string column in columns)
            {
                listView.Columns.Add(column, 100);
            }
            turnPage = new TurnPageControl { Dock = DockStyle.Bottom, Limit = PAGE_LIMIT };
            turnPage.Paged += (s, e) => Query(e.Data1, e.Data2);
            Controls.Add(listView);
            Controls.Add(turnPage);
            Controls.SetChildIndex(turnPage, 0);
            Controls.SetChildIndex(listView, 0);
        }

        protected abstract Message CreateRequest(int start, int limit);

        /// <summary>
        /// 把一页数据填入列表，返回总数
        /// </summary>
        protected abstract int Fill(object data);

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            datas[messageType] += new EventHandler(Response);
            Query(0, PAGE_LIMIT);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            datas[messageType] -= new EventHandler(Response);
            base.OnFormClosed(e);
        }

        private void Query(int start, int limit)
        {
            long sequence = sender.Send(service, CreateRequest(start, limit), null, null);
            if (sequence != 0)
            {
                AddSequence(sequence, null);
            }
        }

        private void Response(object s, EventArgs arges)
        {
            JALRITIA.DataEventArgs<object, long, int> e = arges as JALRITIA.DataEventArgs<object, long, int>;
            if (!RemoveSequence(e.Data2) || e.Data3 != 0)
            {
                return;
            }
            BeginInvoke(new Action(() =>
            {
                listView.Items.Clear();
                int total = Fill(e.Data1);
                turnPage.TotalSize = total;
                if (Callback != null)
                {
                    Callback(total);
                }
            }));
        }
    }
}
