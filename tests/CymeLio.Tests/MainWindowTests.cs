using System.IO;
using System.Windows.Forms;
using Xunit;

namespace CymeLio.Tests
{
    public class MainWindowTests
    {
        public MainWindowTests()
        {
            Lab.Reset();
        }

        [Fact]
        public void Start_ShowsSavedBoxesAndSettings()
        {
            using (Box box = new Box("127.0.1.1", "Cam-1"))
            {
                Lab.Save(box);
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\CymeLio\\CymeLio").SetValue("downlloaddelay", 4);
                using (Lab lab = new Lab())
                {
                    Lab.WaitFor(() => lab.Rows.Count == 1);
                    Assert.Equal("Cam-1", lab.Cell(0, 0));
                    Assert.Equal("127.0.1.1", lab.Cell(0, 5));
                    Assert.Equal(4, lab.Devices.DownloadDelay);
                    Assert.Equal("1 devices", ((StatusStrip)lab.Find("statusStrip1")).Items[0].Text);
                }
            }
        }

        [Fact]
        public void Scan_AddsEveryBoxThatAnswers()
        {
            using (Box first = new Box("127.0.2.1", "Cam-2a"))
            using (Box second = new Box("127.0.2.7", "Cam-2b"))
            using (Lab lab = new Lab())
            {
                lab.Click("buttonScan");
                Lab.Answer<IPRangeForm>(f =>
                {
                    Lab.Child<TextBox>(f, "textBoxRange").Text = "127.0.2.*";
                    Lab.Child<Button>(f, "buttonOK").PerformClick();
                });
                Lab.WaitFor(() => lab.Rows.Count == 2);
                Assert.Equal("2 devices", ((StatusStrip)lab.Find("statusStrip1")).Items[0].Text);
                string list = File.ReadAllText(Lab.ListFile);
                Assert.Contains("127.0.2.1", list);
                Assert.Contains("127.0.2.7", list);
            }
        }

        [Fact]
        public void Add_ListsTheBoxByItsIP()
        {
            using (Box box = new Box("127.0.3.1", "Cam-3"))
            using (Lab lab = new Lab())
            {
                lab.Click("addButton");
                Lab.Answer<IPForm>(f =>
                {
                    Lab.Child<TextBox>(f, "textBoxIP").Text = "127.0.3.1";
                    Lab.Child<Button>(f, "buttonOK").PerformClick();
                });
                Lab.WaitFor(() => lab.Rows.Count == 1 && lab.Cell(0, 0) == "Cam-3");
                Assert.Contains("127.0.3.1", File.ReadAllText(Lab.ListFile));
            }
        }
    }
}
