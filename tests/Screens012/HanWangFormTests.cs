using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Manage.Clearing.HanWang;
using JALRITIA.DORVITEC.Manage.Runtime;
using Xunit;

namespace JALRITIA.Tests.Screens012
{
    public class HanWangFormTests
    {
        /// <summary>拍照 on the fake device: the grabbed file is reviewed, kept, handed to OnImage and deleted.</summary>
        [Fact]
        public void CaptureHandsTheKeptPictureToOnImage()
        {
            string tmp = RuntimeValues.Home + "tmp";
            if (Directory.Exists(tmp)) Directory.Delete(tmp, true);
            Size got = Size.Empty;
            bool reviewed = false;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                PictureShow review = Application.OpenForms.OfType<PictureShow>().FirstOrDefault(f => f.Visible);
                if (review == null) return;
                reviewed = review.Controls.OfType<PictureBox>().Single().Image != null;
                review.Controls.OfType<Panel>().Single().Controls.OfType<Button>().Single(b => b.Text == "保存").PerformClick();
            };
            timer.Start();
            using (var form = new HanWangForm())
            {
                form.OnImage = image => got = image.Size;
                form.Show();
                Application.DoEvents();
                var shoot = (ToolStripMenuItem)typeof(HanWangForm).GetField("拍照StripToolMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                shoot.PerformClick();
                form.Close();
            }
            timer.Dispose();
            Assert.True(reviewed);
            Assert.Equal(new Size(320, 240), got);
            Assert.Empty(Directory.GetFiles(tmp));
        }
    }
}
