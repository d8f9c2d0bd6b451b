/*
 * Tests the main window end to end through Lab and Box. Each test starts from Reset and runs its
 * boxes on its own 127.0.N.x loopback range, so leftovers from another test do not collide. It
 * acts as a user would and checks the table, the status text, the settings and the list file.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace CymeLio.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// xunit creates a new instance for each test, so Reset runs before every one.
        /// </summary>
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
                // Written under the setting name the window reads at start; the test then expects
                // DownloadDelay 4.
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\CymeLio\\CymeLio").SetValue("downlloaddelay", 4);
                using (Lab lab = new Lab())
                {
                    Lab.WaitFor(() => lab.Rows.Count == 1);
                    Assert.Equal("Cam-1", lab.Cell(0, 0));
                    // Column 0 holds the SSID and column 5 the IP.
                    Assert.Equal("127.0.1.1", lab.Cell(0, 5));
                    Assert.Equal(4, lab.Devices.DownloadDelay);
                    Assert.Equal("1 devices", lab.Status);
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
                // The OK click is posted, not performed in place, because it opens a modal message
                // box that would keep Answer's Invoke from returning.
                Lab.Answer<IPRangeForm>(f => f.BeginInvoke((MethodInvoker)Lab.Child<Button>(f, "buttonOK").PerformClick));
                // After the message box is confirmed, the range dialog is expected again and
                // answered with a range.
                Lab.AnswerMessage(DialogResult.OK);
                Lab.Answer<IPRangeForm>(f =>
                {
                    Lab.Child<TextBox>(f, "textBoxIP").Text = "127.0.2.*";
                    Lab.Child<Button>(f, "buttonOK").PerformClick();
                });
                // Scanning a whole range gets up to 60 seconds instead of the usual 20.
                Lab.WaitFor(() => lab.Rows.Count == 2, 60);
                Assert.Equal("2 devices", lab.Status);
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
                lab.Add("127.0.3.1");
                lab.WaitListening(1);
                Lab.WaitFor(() => lab.Cell(0, 0) == "Cam-3");
                Assert.Contains("127.0.3.1", File.ReadAllText(Lab.ListFile));
            }
        }
    
        [Fact]
        public void Delete_RemovesTheBoxOnlyAfterYes()
        {
            using (Box box = new Box("127.0.4.1", "Cam-4"))
            {
                Lab.Save(box);
                using (Lab lab = new Lab())
                {
                    Lab.WaitFor(() => lab.Rows.Count == 1);
                    lab.Menu(0, "deleteToolStripMenuItem");
                    // No keeps the row. The wait until only the main window is open ensures the
                    // dialog has closed before the row is counted.
                    Lab.AnswerMessage(DialogResult.No);
                    Lab.WaitFor(() => Lab.Ui(() => Application.OpenForms.Count) == 1);
                    Assert.Single(lab.Rows);
                    lab.Menu(0, "deleteToolStripMenuItem");
                    Lab.AnswerMessage(DialogResult.Yes);
                    Lab.WaitFor(() => lab.Rows.Count == 0);
                    Assert.Equal("0 devices", lab.Status);
                    // Once the last box is deleted, the list file holds an empty string.
                    Assert.Equal("", File.ReadAllText(Lab.ListFile));
                }
            }
        }

        [Fact]
        public void About_ShowsProductAndVersion()
        {
            using (Lab lab = new Lab())
            {
                string shown = null;
                // button3 opens the about dialog.
                lab.Click("button3");
                Lab.Answer<AboutForm>(f =>
                {
                    shown = Lab.Child<Label>(f, "labelProduct").Text;
                    Lab.Child<Button>(f, "buttonOK").PerformClick();
                });
                Assert.Equal("CymeLio 1.0.0", shown);
            }
        }
    }
}
