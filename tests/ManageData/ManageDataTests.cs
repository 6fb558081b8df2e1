using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Clearing.Fund;
using JALRITIA.DORVITEC.Manage.Data.Clearing.Info;
using JALRITIA.DORVITEC.Manage.Data.Enquiry.Business;
using JALRITIA.DORVITEC.Manage.Data.Member;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using Xunit;

namespace JALRITIA.Tests.ManageData
{
    public class ManageDataTests
    {
        /// <summary>
        /// RuntimeValues (read by every builder) reads its settings under Home/&lt;locale&gt;/ and
        /// needs that folder and its Conn file; an empty Conn lists no service.
        /// </summary>
        internal static void RuntimeSettings()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Language.From(Thread.CurrentThread.CurrentUICulture, Language.en_US).Locale);
            Directory.CreateDirectory(dir);
            if (!File.Exists(Path.Combine(dir, "Conn")))
                File.WriteAllText(Path.Combine(dir, "Conn"), "");
        }

        public ManageDataTests() => RuntimeSettings();

        /// <summary>A reply as the server sends it: type, sequence and result code in the header.</summary>
        internal static Message Reply(string type, long seq, int code)
        {
            Message m = Packet.CreateRequestMessage(type);
            m.Header.SetLong("34", seq).SetInt("749", code);
            return m;
        }

        [Fact]
        public void DatasRoutesReplyToSubscriberWithSequenceAndCode()
        {
            Datas datas = Datas.Create();
            DataEventArgs<object, long, int> got = null;
            datas["1308"] += (s, e) => got = (DataEventArgs<object, long, int>)e;

            Message reply = Reply("1308", 42, 0);
            DataRow row = reply.NewRow();
            DataGroup list = new DataGroup();
            list.NewRow().SetString("1", "M001").SetString("2", "Member one");
            row.SetInt("100", 0).SetInt("101", 20).SetInt("102", 1).SetGroup("1", list);
            datas.AddMessage(reply);

            Assert.Equal(42, got.Data2);
            Assert.Equal(0, got.Data3);
            var page = (PageResult<MemberMessage.MessageEnt>)got.Data1;
            Assert.Equal(1, page.TotalSize);
            Assert.Equal("Member one", page.Results.Single().MemberName);
            Assert.Null(datas["99999"]);
        }

        [Fact]
        public void ErrorReplyGivesNullAndEmptyReplyGivesEmptyList()
        {
            var converter = new ClearingBankQueryResponse();
            Assert.Null(converter.Convert(Reply("511", 1, 5)));
            Assert.Empty((List<ClearingBank>)converter.Convert(Reply("511", 1, 0)));
        }

        [Fact]
        public void PagedReplyReadsPagingFromRowsAndLeavesMissingOperatorNull()
        {
            Message reply = Reply("533", 1, 0);
            reply.NewRow().SetString("1", "M001").SetString("4", "1").SetLong("5", 1500)
                .SetInt("100", 20).SetInt("101", 10).SetInt("102", 31);
            var page = (PageResult<FundAdjustQuery.Result>)new FundAdjustQuery.Response().Convert(reply);

            Assert.Equal(new[] { 20, 10, 31 }, new[] { page.Start, page.Limit, page.TotalSize });
            Assert.Equal(1500, page.Results[0].Fund);
            Assert.Null(page.Results[0].Operator);
        }

        [Fact]
        public void PoundageSumLeavesMissingAmountNull()
        {
            Message reply = Reply("794", 1, 0);
            DataGroup list = new DataGroup();
            list.NewRow().SetString("1", "20240102").SetString("2", "B1").SetLong("3", 1500);
            list.NewRow().SetString("1", "20240103").SetString("2", "B1");
            reply.NewRow().SetInt("102", 2).SetGroup("1", list);

            var page = (PageResult<PoundageQuery.PoundageSum>)new PoundageQuery.PoundageSunQueryConvert().Convert(reply);

            Assert.Equal(new long?[] { 1500, null }, page.Results.Select(r => r.SumPoundage));
        }

        [Fact]
        public void GroupReplyFillsDetailsAndPlanOnlyWhenIsTotalIsSent()
        {
            Message reply = Reply("551", 1, 0);
            DataGroup members = new DataGroup();
            DataGroup details = new DataGroup();
            details.NewRow().SetString("1", "A").SetLong("2", 300).SetLong("3", 100).SetLong("4", 50);
            members.NewRow().SetString("1", "M001").SetLong("5", 300).SetGroup("8", details);
            members.NewRow().SetString("1", "M002").SetBool("4", true).SetGroup("8", details);
            reply.NewRow().SetInt("102", 2).SetGroup("103", members);

            var page = (PageResult<AdjustAllotInfo>)new FundAdjustAllotQuery.Response().Convert(reply);

            Assert.Equal(2, page.TotalSize);
            Assert.Equal(100, page.Results[0].dicDetail["A"].AmountLeft);
            Assert.Null(page.Results[0].AllotPlan);
            Assert.Equal(50, page.Results[1].AllotPlan.dicPlanDetail["A"]);
        }

        [Fact]
        public void HedgingPositionReadsSellQuantityFromItsOwnField()
        {
            Message reply = Reply("731", 1, 0);
            DataGroup list = new DataGroup();
            list.NewRow().SetString("9", "AG01").SetLong("5", 300).SetLong("6", 400).SetLong("10", 3).SetLong("11", 4);
            reply.NewRow().SetInt("104", 1).SetGroup("105", list);

            var info = ((PageResult<JALRITIA.DORVITEC.Manage.Data.Risk.Query.PositionHedgingInfo>)new JALRITIA.DORVITEC.Manage.Data.Risk.Query.HedgingPositionQueryResponse().Convert(reply)).Results[0];

            Assert.Equal(new long?[] { 3, 4, 400 }, new[] { info.BuyQtt, info.SellQtt, info.SellDeposit });
        }

        [Fact]
        public void IsPhoneTakesElevenDigitsOnlyAsTheWholeInput()
        {
            Assert.True(RegexManagement.IsPhone("13800000000"));
            Assert.True(RegexManagement.IsPhone("010-12345678-123"));
            Assert.False(RegexManagement.IsPhone("tel13800000000x"));
            Assert.False(RegexManagement.IsPhone("138000000001234"));
        }

        [Fact]
        public void QueryBuilderSendsOnlyGivenFiltersAndPaging()
        {
            Message m = FundAdjustQuery.Request.Create("M001", "", null, null, 20, 10);
            Assert.Equal("533", m.Header.GetString("35"));
            Assert.Equal("M001", m[0].GetString("1"));
            Assert.Null(m[0]["2"]);
            Assert.Null(m[0]["3"]);
            Assert.Equal(new[] { 20, 10 }, new[] { m[0].GetInt("100"), m[0].GetInt("101") });

            // Without any filter the row is dropped: the request asks for all currencies.
            Assert.Equal(0, JALRITIA.DORVITEC.Manage.Data.Base.CurrencyInfo.Request.Create().Count);
        }
    }
}
