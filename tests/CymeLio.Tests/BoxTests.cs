/*
 * End-to-end tests of the main window against Box objects, each of which answers on its own
 * loopback address and records the requests it receives. Lab starts the application and gives
 * access to its table cells, row menus and buttons. Lab.Save registers boxes before Lab starts.
 * xUnit creates a new instance for each test, so Lab.Reset runs before every one. Most checks poll
 * with Lab.WaitFor, because the table changes from other threads.
 */
using System.Windows.Forms;
using Xunit;

namespace CymeLio.Tests
{
    public class BoxTests
    {
        public BoxTests()
        {
            Lab.Reset();
        }

        [Fact]
        public void Connection_ShowsStatusCameraSsid_PlugAndDisconnect()
        {
            using (Box box = new Box("127.0.5.1", "Cam-5", "Nikon D750"))
            using (Lab lab = new Lab())
            {
                lab.Add("127.0.5.1");
                lab.WaitListening(1);
                // Column 0 shows the SSID and column 2 the camera model; column 7 holds the
                // connection text and column 1 the listening state.
                Lab.WaitFor(() => lab.Cell(0, 0) == "Cam-5" && lab.Cell(0, 2) == "Nikon D750");
                Assert.Equal("Connected", lab.Cell(0, 7));
                // The first Signal makes the row show the camera as unplugged; the second brings
                // the model name back.
                box.Signal();
                Lab.WaitFor(() => lab.Cell(0, 2) == "Camera unplugged");
                box.Signal();
                Lab.WaitFor(() => lab.Cell(0, 2) == "Nikon D750");
                box.Dispose();
                Lab.WaitFor(() => lab.Cell(0, 1) == "Disconnected");
            }
        }

        [Fact]
        public void StartListening_ConnectsOneBoxOrAll()
        {
            using (Box first = new Box("127.0.8.1", "Cam-8a"))
            using (Box second = new Box("127.0.8.2", "Cam-8b"))
            {
                Lab.Save(first, second);
                using (Lab lab = new Lab())
                {
                    lab.WaitListening(2);
                    // The counts are taken once both boxes are listening, so any later rise comes
                    // only from the menu and button below.
                    int firstBefore = first.Count("GET /camera");
                    int secondBefore = second.Count("GET /camera");
                    // The row-1 menu must reach only the second box, since the first box's count
                    // is asserted unchanged. button1 must reach both, so the second count has to
                    // pass secondBefore + 1.
                    lab.Menu(1, "startListeningMenuItem");
                    Lab.WaitFor(() => second.Count("GET /camera") > secondBefore);
                    Assert.Equal(firstBefore, first.Count("GET /camera"));
                    lab.Click("button1");
                    Lab.WaitFor(() => first.Count("GET /camera") > firstBefore && second.Count("GET /camera") > secondBefore + 1);
                }
            }
        }

        [Fact]
        public void AccessPassword_IsSavedAndSentWithTheCalls()
        {
            using (Box box = new Box("127.0.9.1", "Cam-9", password: "secret"))
            {
                Lab.Save(box);
                using (Lab lab = new Lab())
                {
                    // Without the password, the box answers 401 and the camera column stays empty.
                    Lab.WaitFor(() => box.Count("GET /camera -> 401") > 0 && lab.Cell(0, 2) == "");
                    lab.Menu(0, "accessPasswordMenuItem");
                    Lab.Answer<AccessPasswordForm>(f =>
                    {
                        Lab.Child<TextBox>(f, "textBoxPassword").Text = "secret";
                        Lab.Child<Button>(f, "buttonOK").PerformClick();
                    });
                    // The password is saved as the pwd value of that device's registry key.
                    Lab.WaitFor(() => (string)Lab.DeviceKey("Cam-9").GetValue("pwd") == "secret");
                    lab.Menu(0, "startListeningMenuItem");
                    Lab.WaitFor(() => lab.Cell(0, 2) == "Canon EOS 80D" && lab.Cell(0, 1) == "Listening");
                }
            }
        }

        [Fact]
        public void Monitor_TurnsBrowseModeOffWhileChecked()
        {
            using (Box box = new Box("127.0.16.1", "Cam-16"))
            {
                Lab.Save(box);
                using (Lab lab = new Lab())
                {
                    Lab.WaitFor(() => lab.Rows.Count == 1);
                    // Each wait uses == 1, so a request sent twice would keep the wait from
                    // succeeding.
                    Lab.Ui(() => ((CheckBox)lab.Find("checkBoxMonitor")).Checked = false);
                    Lab.WaitFor(() => box.Count("POST /browsemode/true -> 200") == 1);
                    Lab.Ui(() => ((CheckBox)lab.Find("checkBoxMonitor")).Checked = true);
                    Lab.WaitFor(() => box.Count("POST /browsemode/false -> 200") == 1);
                }
            }
        }

        [Fact]
        public void KeepAlive_PingsConnectedBoxes()
        {
            using (Box box = new Box("127.0.20.1", "Cam-20"))
            {
                Lab.Save(box);
                using (Lab lab = new Lab())
                {
                    lab.WaitListening(1);
                    // The wait is given 30 as its limit, because keep-alive pings do not come at
                    // once.
                    Lab.WaitFor(() => box.Count("socket.io ping") > 0, 30);
                }
            }
        }
    }
}
