using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Manage.Clearing.Receipts;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using Xunit;
using Message = JALRITIA.Net.Message;

namespace JALRITIA.Tests.Screens012
{
    /// <summary>Manage.Clearing's WreceiptImport, which no screen opens: each row of a receipts sheet is sent as a registration (858).</summary>
    public class ReceiptImportTests
    {
        class Recorder : Sender
        {
            public readonly List<Message> Sent = new List<Message>();
            public long Send(ServiceMode service, Message message, AsyncCallback callback = null, object obj = null) { Sent.Add(message); return Sent.Count; }
            public long Send(Message message, AsyncCallback callback = null, object obj = null) => Send(0, message, callback, obj);
        }

        static string AllText(Control c) => c.Text + string.Concat(c.Controls.Cast<Control>().Select(AllText));

        static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        [Fact]
        public void OkAgainSendsNoRowTwice_AndARefusedRegistrationLetsTheFormClose()
        {
            var sheet = new System.Data.DataSet();
            var table = sheet.Tables.Add();
            foreach (string name in new[] { "仓单编码", "会员编码", "商品编码", "仓库编码", "仓库卡号", "仓库通知单号", "注册数量", "实际数量", "品种", "规格", "厂家", "升贴水", "有效期", "备注" })
                table.Columns.Add(name);
            // R2 has an actual quantity but no cargo sheet, so OK stops at it.
            table.Rows.Add("R1", "M001", "0101", "1", "", "", "10", "0", "", "", "", "", "", "");
            table.Rows.Add("R2", "M001", "0101", "1", "", "", "10", "5", "", "", "", "", "", "");
            var sender = new Recorder();
            var datas = Datas.Create();
            var boxes = new List<string>();
            var form = new WreceiptImport { Sender = sender, Datas = datas, DataSource = sheet };
            var closer = new System.Windows.Forms.Timer { Interval = 50 };
            closer.Tick += (s, e) =>
            {
                foreach (System.Windows.Forms.Form f in Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal && f.Visible).ToArray())
                {
                    boxes.Add(AllText(f));
                    f.Close();
                }
            };
            closer.Start();
            try
            {
                form.Show();
                var ok = (ToolStripButton)typeof(WreceiptImport).GetField("ok", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                ok.PerformClick();
                Pump(() => boxes.Count == 1);
                Assert.Contains("实际数量与其货单的实际数量之和不一致", boxes[0]);
                ok.PerformClick();
                Pump(() => boxes.Count == 2);
                Assert.Single(sender.Sent);

                // The server refuses R1; its reply carries the receipt and no cargo line.
                Message reply = Packet.CreateRequestMessage("858");
                reply.Header.SetInt("749", 1);
                reply.Header.SetLong("34", 1);
                reply.NewRow().SetString("1", "R1").SetGroup("3", new DataGroup());
                datas.AddMessage(reply);
                Pump(() => boxes.Count == 3);
                form.Close();
                Pump(() => form.IsDisposed);
            }
            finally
            {
                closer.Dispose();
                form.Dispose();
            }
        }
    }
}
