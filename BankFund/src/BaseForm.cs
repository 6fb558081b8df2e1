using BankData;
using JALRITIA;
using JALRITIA.Net;
using Client = BankData.Client;
using Message = JALRITIA.Net.Message;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace BankFund
{
    /// <summary>
    /// 出入金窗体的基类：出入金、密码设置及密码验证窗体共用的外观
    /// </summary>
    public class BaseForm : Form
    {
        public BaseForm()
        {
            this.Font = new Font("微软雅黑", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// 同一行的标签和输入框
        /// </summary>
        internal static void AddRow(TableLayoutPanel table, string caption, Control input)
        {
            table.RowCount++;
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Right }, 0, table.RowCount - 1);
            input.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            table.Controls.Add(input, 1, table.RowCount - 1);
        }
    }

    /// <summary>
    /// 等待银行应答：按报文类型(35)找到发出的请求，在界面线程上交给其回调
    /// </summary>
    internal class Replies
    {
        private readonly Control owner;
        private readonly Client client;
        private readonly SynchronizationContext context = SynchronizationContext.Current;
        private readonly Dictionary<string, Action<Message>> waiting = new Dictionary<string, Action<Message>>();

        public Replies(Control owner, Client client)
        {
            this.owner = owner;
            this.client = client;
            client.DataReceived += OnDataReceived;
            owner.Disposed += (s, e) => client.DataReceived -= OnDataReceived;
        }

        public void Send(Message message, Action<Message> onReply)
        {
            lock (waiting)
            {
                waiting[message.Header.GetString(Packet.MESSAGE_TYPE)] = onReply;
            }
            client.Send(message);
        }

        private void OnDataReceived(object sender, DataEventArgs<string, Message> e)
        {
            Message message = e.Data2;
            if (Packet.IsRequest(message))
            {
                return;
            }
            Action<Message> onReply;
            lock (waiting)
            {
                string type = message.Header.GetString(Packet.MESSAGE_TYPE);
                if (!waiting.TryGetValue(type, out onReply))
                {
                    return;
                }
                waiting.Remove(type);
            }
            SendOrPostCallback call = o =>
            {
                if (!owner.IsDisposed)
                {
                    onReply(message);
                }
            };
            if (context != null)
            {
                context.Post(call, null);
            }
            else
            {
                call(null);
            }
        }
    }
}
