using System;
using System.Collections.Generic;
using System.Reflection;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using Xunit;

namespace JALRITIA.Tests.ManageData
{
    public class DataInitTests
    {
        /// <summary>Records what DataInit sends; the test answers each request in turn.</summary>
        class RecordingSender : Sender
        {
            public readonly Queue<Tuple<ServiceMode, Message, long>> Sent = new Queue<Tuple<ServiceMode, Message, long>>();
            long seq;
            public long Send(ServiceMode service, Message message, AsyncCallback callback = null, object obj = null)
            {
                Sent.Enqueue(Tuple.Create(service, message, ++seq));
                return seq;
            }
            public long Send(Message message, AsyncCallback callback = null, object obj = null) => Send(0, message, callback, obj);
        }

        /// <summary>Answers every request with code 0, except type failType with code 1; returns "service id:type" of each.</summary>
        static List<string> Answer(RecordingSender sender, string failType)
        {
            var types = new List<string>();
            while (sender.Sent.Count > 0)
            {
                var s = sender.Sent.Dequeue();
                string type = s.Item2.Header.GetString("35");
                int service = (int)s.Item1;
                types.Add((service > 10 ? ((char)service).ToString() : service.ToString()) + ":" + type);
                DataInit.Datas.AddMessage(ManageDataTests.Reply(type, s.Item3, type == failType ? 1 : 0));
            }
            return types;
        }

        public DataInitTests() => ManageDataTests.RuntimeSettings();

        [Fact]
        public void InitWalksItsStepsAndStopsAtAFailingOne()
        {
            var sender = new RecordingSender();
            DataInit.Sender = sender;
            DataInit.Datas = Datas.Create();
            int over = 0;
            Action<object> onOver = o => over++;
            DataInit.InitOver += onOver;
            try
            {
                Assert.Equal(15, DataInit.Init());
                Assert.Equal(new[] { "9:505", "7:151", "7:152", "7:170", "B:256", "F:363", "9:511", "9:523", "9:547",
                    "F:390", "F:368", "F:416", "B:1406" }, Answer(sender, null));
                Assert.Equal(1, over);
                Assert.False(DataInit.Initing);

                DataInit.Init();
                Assert.Equal(new[] { "9:505", "7:151", "7:152" }, Answer(sender, "152"));
                Assert.Equal(1, over);
                // A failing step ends the run, so a later Init can start again.
                Assert.False(DataInit.Initing);

                Assert.Equal(15, DataInit.Init());
                Assert.Equal(13, Answer(sender, null).Count);
                Assert.Equal(2, over);
            }
            finally
            {
                DataInit.InitOver -= onOver;
                // A run halted by a failed assertion keeps its queue and Initing flag; clear them for other tests.
                var t = typeof(DataInit);
                t.GetField("inits", BindingFlags.NonPublic | BindingFlags.Static).FieldType.GetMethod("Clear")
                    .Invoke(t.GetField("inits", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null), null);
                t.GetField("index", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
                t.GetProperty("Initing").SetValue(null, false);
            }
        }
    }
}
