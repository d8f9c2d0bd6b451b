/*
 * Tests of photo downloads from the boxes to disk. They cover the box folder, auto-renaming with
 * order and photo numbers, download off or delayed, subfolder options, the JPG and raw filters,
 * and the Open column's counter. Each test stores its boxes and registry values before starting
 * Lab, takes a picture with button2 and polls until the expected files exist. The first test also
 * calls RestApis.HttpDownloadImage directly. It checks failed saves and that broken downloads give
 * back their slots in RestApis.semaphore.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace CymeLio.Tests
{
    public class DownloadTests
    {
        public DownloadTests()
        {
            Lab.Reset();
        }

        /// <summary>
        /// Folder path of the photos on the box; the tests append IMG_0001.JPG or IMG_0001.CR2 to
        /// it.
        /// </summary>
        private const string Photo = "/store_00010001/DCIM/100CANON/";

        private static bool Received(string folder, string name)
        {
            return File.Exists(Path.Combine(folder, name));
        }

        [Fact]
        public void Connect_DownloadsNewImagesIntoTheBoxFolder()
        {
            using (Box box = new Box("127.0.6.1", "Cam-6"))
            {
                // A DeviceList made outside Lab takes a picture over UDP, so the box already
                // announces two new files before the application connects.
                new DeviceList().TakePicByUDP();
                Lab.WaitFor(() => box.Count("file_added") == 2);
                Lab.Save(box);
                // Allows three downloads at once, as many as the broken-download loop below
                // interrupts.
                Registry.CurrentUser.CreateSubKey("Software\\CymeLio\\CymeLio").SetValue("maxdownload", 3);
                using (Lab lab = new Lab())
                {
                    Lab.WaitFor(() => Received(box.Folder, "IMG_0001.JPG") && Received(box.Folder, "IMG_0001.CR2"));
                }
                // A photo that cannot be saved, as its name is taken, is reported and returned as failed.
                string jpg = Path.Combine(box.Folder, "IMG_0001.JPG");
                MsgArgs done = null;
                // The target is the JPG already downloaded, so saving the CR2 under that name
                // fails. The method returns false, and the callback's MsgArgs also carries false.
                Assert.False(RestApis.HttpDownloadImage("http://" + box.Ip, Uri.EscapeDataString(Photo + "IMG_0001.CR2"), jpg, "", null, null, (s, a) => done = (MsgArgs)a));
                Assert.False(done.Result);
                // Once the name is free, the photo is saved whole, over the longer .tmp that the failure left.
                File.Delete(jpg);
                Assert.True(RestApis.HttpDownloadImage("http://" + box.Ip, Uri.EscapeDataString(Photo + "IMG_0001.JPG"), jpg, "", null, null, null));
                // The exact length, 20000 bytes for this photo, shows that the file holds only the
                // new download.
                Assert.Equal(20000, new FileInfo(jpg).Length);
            }
            // A box that breaks off in the middle of a photo, as often as downloads may run at once: each gives its place back.
            TcpListener breaking = new TcpListener(IPAddress.Loopback, 0);
            breaking.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)breaking.LocalEndpoint).Port;
            for (int i = 0; i < 3; i++)
            {
                // Each client gets headers promising 100000 bytes, but only 2000 bytes follow
                // before the connection closes, so the download must throw.
                breaking.AcceptTcpClientAsync().ContinueWith(t =>
                {
                    using (TcpClient client = t.Result)
                    {
                        NetworkStream stream = client.GetStream();
                        stream.Read(new byte[4096], 0, 4096);
                        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 100000\r\n\r\n");
                        stream.Write(head, 0, head.Length);
                        stream.Write(new byte[2000], 0, 2000);
                    }
                });
                // An accept is queued before each call, so every download in the loop has a
                // connection to break.
                Assert.ThrowsAny<Exception>(() => RestApis.HttpDownloadImage(url, "IMG_0001.JPG", Path.Combine(Lab.NewFolder(), "IMG_0001.JPG"), "", null, null, null));
            }
            breaking.Stop();
            // WaitOne(0) takes a free slot without waiting, and fails if the broken downloads kept
            // theirs. Release then returns the slot, leaving the semaphore as it was.
            Assert.True(RestApis.semaphore.WaitOne(0));
            RestApis.semaphore.Release();
        }

        [Fact]
        public void AutoRename_SavesOrderAndNumberInTheDefaultFolder()
        {
            using (Box box = new Box("127.0.6.2", "Cam-6r"))
            {
                Lab.Save(box);
                string folder = Lab.NewFolder();
                RegistryKey settings = Registry.CurrentUser.CreateSubKey("Software\\CymeLio\\CymeLio");
                // With autorename on, files go to this default folder instead of the box folder
                // and are named from the order and the photo number.
                settings.SetValue("path", folder);
                settings.SetValue("autorename", "true");
                Lab.DeviceKey("Cam-6r").SetValue("orderid", "7");
                Lab.DeviceKey("Cam-6r").SetValue("photono", 3);
                using (Lab lab = new Lab())
                {
                    lab.WaitListening(1);
                    lab.Click("button2");
                    // Order 7 and number 3: the JPG becomes 7_3 and the CR2 7_4, as each file
                    // takes its own number. The stored number ends at 5, the next one to use.
                    Lab.WaitFor(() => Received(folder, "7_3.JPG") && Received(folder, "7_4.CR2"));
                    Lab.WaitFor(() => (int)Lab.DeviceKey("Cam-6r").GetValue("photono") == 5);
                }
            }
        }

        [Fact]
        public void TakePicture_DownloadsFromEveryBox()
        {
            using (Box first = new Box("127.0.7.1", "Cam-7a"))
            using (Box second = new Box("127.0.7.2", "Cam-7b"))
            {
                Lab.Save(first, second);
                using (Lab lab = new Lab())
                {
                    lab.WaitListening(2);
                    lab.Click("button2");
                    foreach (Box box in new[] { first, second })
                    {
                        Lab.WaitFor(() => Received(box.Folder, "IMG_0001.JPG") && Received(box.Folder, "IMG_0001.CR2"));
                    }
                    // The JPG announced again, after the CR2: it is not downloaded again.
                    Device dev = lab.Devices.deviceList.Find(d => d.IP == first.Ip);
                    // Calls the device's file_added listener directly, as if the box announced the
                    // JPG a second time.
                    Lab.Socket(dev).Listeners("file_added")[0].Call(Photo + "IMG_0001.JPG");
                    // The sleep is needed because the check is for something that must not happen:
                    // the box must still count a single successful GET of the JPG.
                    Thread.Sleep(1000);
                    Assert.Equal(1, first.Count("IMG_0001.JPG -> 200"));
                    // Taken through the REST API, the picture is reported as taken.
                    MsgArgs taken = null;
                    RestApis.TakePicAsync(dev.baseUrl, "", (s, a) => taken = (MsgArgs)a);
                    Lab.WaitFor(() => taken != null);
                    Assert.True(taken.Result);
                }
            }
        }

        [Fact]
        public void TakePicture_WithDownloadOffOrDelayed()
        {
            using (Box box = new Box("127.0.7.3", "Cam-7c"))
            {
                Lab.Save(box);
                // Stored as the text False, in the same form the settings form saves.
                Registry.CurrentUser.CreateSubKey("Software\\CymeLio\\CymeLio").SetValue("needdownload", "False");
                using (Lab lab = new Lab())
                {
                    lab.WaitListening(1);
                    lab.Click("button2");
                    Lab.WaitFor(() => box.Count("file_added") == 2);
                    Thread.Sleep(4000);
                    // After four seconds with download off, the box must not have been asked for
                    // any /raw path.
                    Assert.Equal(0, box.Count("GET /raw"));
                    lab.Devices.NeedDownload = true;
                    // Set on the running DeviceList, bypassing the settings form. A delay of 3 is
                    // expected to hold the download back about three seconds, and the check below
                    // allows half a second of slack.
                    lab.Devices.DownloadDelay = 3;
                    lab.Click("button2");
                    // The second picture brings the count to four and is numbered 0002.
                    Lab.WaitFor(() => box.Count("file_added") == 4);
                    DateTime taken = DateTime.Now;
                    Lab.WaitFor(() => Received(box.Folder, "IMG_0002.JPG"));
                    Assert.True(DateTime.Now - taken > TimeSpan.FromSeconds(2.5));
                }
            }
        }

        [Fact]
        public void SubFolderOptions_EachPutsPhotosWhereItSays()
        {
            string date = DateTime.Now.ToString("yyyy-MM-dd");
            // Each case pairs a sub_folder_option value with the subfolder expected under the box
            // folder. Every box gets custom as its name, which "no" and "only_date" do not use.
            string[][] cases =
            {
                new[] { "no", "" },
                new[] { "only_custom", "custom" },
                new[] { "only_date", date },
                new[] { "date_subfolder", Path.Combine(date, "custom") },
            };
            Box[] boxes = new Box[cases.Length];
            for (int i = 0; i < cases.Length; i++)
            {
                boxes[i] = new Box("127.0.10." + (i + 1), "Cam-10" + i);
            }
            try
            {
                Lab.Save(boxes);
                for (int i = 0; i < cases.Length; i++)
                {
                    Lab.DeviceKey(boxes[i].Ssid).SetValue("sub_folder_option", cases[i][0]);
                    Lab.DeviceKey(boxes[i].Ssid).SetValue("sub_folder_name", "custom");
                }
                using (Lab lab = new Lab())
                {
                    lab.WaitListening(cases.Length);
                    lab.Click("button2");
                    for (int i = 0; i < cases.Length; i++)
                    {
                        string folder = Path.Combine(boxes[i].Folder, cases[i][1]);
                        Lab.WaitFor(() => Received(folder, "IMG_0001.JPG") && Received(folder, "IMG_0001.CR2"));
                    }
                }
            }
            finally
            {
                // The boxes sit in an array, not in using blocks, so they are disposed here even
                // when a case fails.
                Array.ForEach(boxes, b => b.Dispose());
            }
        }

        [Fact]
        public void ReceivingFolder_DateNameIsSetInTheDialog()
        {
            using (Box box = new Box("127.0.10.9", "Cam-10d"))
            {
                Lab.Save(box);
                string folder = Lab.NewFolder();
                using (Lab lab = new Lab())
                {
                    lab.WaitListening(1);
                    lab.Menu(0, "downloadFolderMenuItem");
                    string shown = null;
                    Lab.Answer<DownloadFolderForm>(f =>
                    {
                        shown = Lab.Child<System.Windows.Forms.TextBox>(f, "textBoxFolder").Text;
                        Lab.Child<System.Windows.Forms.TextBox>(f, "textBoxFolder").Text = folder;
                        Lab.Child<System.Windows.Forms.ComboBox>(f, "comboBoxOption").SelectedItem = "date_name";
                        Lab.Child<System.Windows.Forms.TextBox>(f, "textBoxName").Text = "shoot";
                        Lab.Child<System.Windows.Forms.Button>(f, "buttonOK").PerformClick();
                    });
                    // The dialog opens showing the device's current folder, which is the box
                    // folder.
                    Assert.Equal(box.Folder, shown);
                    Lab.WaitFor(() => (string)Lab.DeviceKey("Cam-10d").GetValue("sub_folder_option") == "date_name");
                    // The new folder appears in the tooltip of the row's SSID cell.
                    Assert.EndsWith(folder, lab.Rows[0].Cells[0].ToolTipText);
                    lab.Click("button2");
                    // date_name makes a single folder that joins the date and the name with a
                    // dash, unlike date_subfolder, which nests the name folder inside the date
                    // folder.
                    string sub = Path.Combine(folder, DateTime.Now.ToString("yyyy-MM-dd") + "-shoot");
                    Lab.WaitFor(() => Received(sub, "IMG_0001.JPG") && Received(sub, "IMG_0001.CR2"));
                }
            }
        }

        [Fact]
        public void Filter_OnlyJpgOrOnlyRaw()
        {
            using (Box jpg = new Box("127.0.11.1", "Cam-11j"))
            using (Box raw = new Box("127.0.11.2", "Cam-11r"))
            {
                Lab.Save(jpg, raw);
                using (Lab lab = new Lab())
                {
                    lab.WaitListening(2);
                    lab.Menu(0, "onlyJPGMenuItem");
                    lab.Menu(1, "onlyRawMenuItem");
                    Lab.WaitFor(() => (string)Lab.DeviceKey("Cam-11j").GetValue("transmit") == "onlyjpg"
                        && (string)Lab.DeviceKey("Cam-11r").GetValue("transmit") == "onlyraw");
                    lab.Click("button2");
                    Lab.WaitFor(() => Received(jpg.Folder, "IMG_0001.JPG") && Received(raw.Folder, "IMG_0001.CR2"));
                    // Waits before checking that the filtered-out files never appear.
                    Thread.Sleep(2000);
                    Assert.False(Received(jpg.Folder, "IMG_0001.CR2"));
                    Assert.False(Received(raw.Folder, "IMG_0001.JPG"));
                }
            }
        }

        [Fact]
        public void OpenColumn_OpensTheFolderAndResetsTheCount()
        {
            using (Box box = new Box("127.0.17.1", "Cam-17"))
            {
                Lab.Save(box);
                using (Lab lab = new Lab())
                {
                    lab.WaitListening(1);
                    lab.Click("button2");
                    // After a JPG and a CR2, column 4 reads Open (2). Clicking it shows Open again
                    // and sets the cell's Data to 0.
                    Lab.WaitFor(() => lab.Cell(0, 4) == "Open (2)");
                    lab.ClickCell(0, 4);
                    Lab.WaitFor(() => lab.Cell(0, 4) == "Open");
                    Assert.Equal(0, lab.Rows[0].Cells[4].Data);
                }
            }
        }
    }
}
