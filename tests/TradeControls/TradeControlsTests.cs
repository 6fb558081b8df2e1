using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Trade;
using JALRITIA.DORVITEC.Trade.Controls;
using JALRITIA.DORVITEC.Trade.Data;
using Xunit;

namespace JALRITIA.Tests.TradeControls
{
    /// <summary>Pages of the trade controls activated through TradeControl.FireActive with a trade Datas.</summary>
    public class TradeControlsTests
    {
        static Datas NewDatas(string userId)
        {
            var datas = new Datas("T", userId, "p", 7, IPAddress.Loopback, 1, Language.zh_CN, "1", IPAddress.Loopback, 1);
            datas.DataIniting += (s, e) => { };
            datas.DataInited += (s, e) => { };
            return datas;
        }

        [Fact]
        public void UserSetPageSavesAndTheFileReloads()
        {
            string uid = "ust" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var datas = NewDatas(uid);
            var page = new UserSetPage();
            TradeControl.FireActive(page, null, datas, datas, new ControlEvents());
            var box = (CheckBox)page.Controls.Find("checkOnOrder", true)[0];
            Assert.True(box.Checked);
            box.Checked = false;
            var file = UserConfig.HOME + "data/" + uid + "/UserSettings";
            Assert.False(UserSet.Parse(File.ReadAllText(file)).IsCheckOnOrder);
            Assert.True(UserSet.Parse(File.ReadAllText(file)).IsCheckOnCancel);
        }
    }
}
