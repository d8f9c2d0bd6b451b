/*
 * Tests of the dialogs opened from the main window: order and photo numbers, the settings form,
 * camera parameters with the waiting form, and launching the external viewer. Each test opens a
 * dialog through Lab and fills it in with Lab.Answer on the dialog itself. It then checks both the
 * table and the registry keys where the application keeps its values. Lab.AnswerMessage closes the
 * message boxes that the actions show.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace CymeLio.Tests
{
    public class DialogTests
    {
        public DialogTests()
        {
            Lab.Reset();
        }

        [Fact]
        public void OrderID_SetsOrderAndPhotoNumber()
        {
            using (Box box = new Box("127.0.12.1", "Cam-12"))
            {
                Lab.Save(box);
                using (Lab lab = new Lab())
                {
                    Lab.WaitFor(() => lab.Rows.Count == 1);
                    string offered = null;
                    lab.Menu(0, "orderIDToolStripMenuItem");
                    Lab.Answer<OrderIDForm>(f =>
                    {
                        offered = f.Order;
                        f.Order = "42";
                        f.PhotoNo = "5";
                        Lab.Child<Button>(f, "buttonOK").PerformClick();
                    });
                    Assert.Equal("2", offered);
                    // Column 8 shows the order ID and column 9 the photo number. Both are also
                    // written to the device key, the order as a string and the number as an int.
                    Lab.WaitFor(() => lab.Cell(0, 8) == "42" && lab.Cell(0, 9) == "5");
                    Assert.Equal("42", Lab.DeviceKey("Cam-12").GetValue("orderid"));
                    Assert.Equal(5, Lab.DeviceKey("Cam-12").GetValue("photono"));
                }
            }
        }

        [Fact]
        public void ResetAllPhotoNumbers_SetsMaxPlusOne()
        {
            using (Box first = new Box("127.0.13.1", "Cam-13a"))
            using (Box second = new Box("127.0.13.2", "Cam-13b"))
            {
                Lab.Save(first, second);
                // The numbers 3 and 7 are stored before Lab starts. The menu reset then gives both
                // 7 + 1 = 8, the maximum plus one, unlike the settings form's reset, which gives
                // 1.
                Lab.DeviceKey("Cam-13a").SetValue("photono", 3);
                Lab.DeviceKey("Cam-13b").SetValue("photono", 7);
                using (Lab lab = new Lab())
                {
                    Lab.WaitFor(() => lab.Rows.Count == 2);
                    lab.Menu(0, "resetAllPhotoNumbersToolStripMenuItem");
                    Lab.AnswerMessage(DialogResult.OK);
                    Lab.WaitFor(() => lab.Cell(0, 9) == "8" && lab.Cell(1, 9) == "8");
                    Assert.Equal(8, Lab.DeviceKey("Cam-13a").GetValue("photono"));
                }
            }
        }

        [Fact]
        public void Settings_AreSaved_AndPhotoNumbersReset()
        {
            using (Box box = new Box("127.0.14.1", "Cam-14"))
            {
                Lab.Save(box);
                // Starting from 6 makes the settings reset visible, as column 9 goes from 6 to 1.
                Lab.DeviceKey("Cam-14").SetValue("photono", 6);
                string folder = Lab.NewFolder();
                using (Lab lab = new Lab())
                {
                    Lab.WaitFor(() => lab.Cell(0, 9) == "6");
                    lab.Click("buttonSetting");
                    Lab.Answer<SettingForm>(f =>
                    {
                        Lab.Child<TextBox>(f, "textBoxPath").Text = folder;
                        Lab.Child<CheckBox>(f, "checkBoxDownload").Checked = false;
                        Lab.Child<NumericUpDown>(f, "numericDelay").Value = 3;
                        Lab.Child<NumericUpDown>(f, "numericMaxDownload").Value = 2;
                        Lab.Child<CheckBox>(f, "checkBoxAutoRename").Checked = true;
                        // Posted with BeginInvoke rather than clicked at once. The reset handler
                        // ends in a modal MessageBox.Show, which would not return until
                        // AnswerMessage below closes it.
                        f.BeginInvoke((MethodInvoker)Lab.Child<Button>(f, "buttonResetNo").PerformClick);
                    });
                    // Closes the information box of the reset; the settings form stays open and is
                    // answered a second time below.
                    Lab.AnswerMessage(DialogResult.OK);
                    Lab.WaitFor(() => lab.Cell(0, 9) == "1");
                    // OK runs buttonOK_Click, which copies the values entered above into the
                    // settings and saves them.
                    Lab.Answer<SettingForm>(f => Lab.Child<Button>(f, "buttonOK").PerformClick());
                    RegistryKey settings = Registry.CurrentUser.OpenSubKey("Software\\CymeLio\\CymeLio");
                    Lab.WaitFor(() => (string)settings.GetValue("autorename") == "true");
                    Assert.Equal(folder, settings.GetValue("path"));
                    // needdownload is stored as bool text ("False"), while the delay and the
                    // number of downloads are stored as integers.
                    Assert.Equal("False", settings.GetValue("needdownload"));
                    Assert.Equal(3, settings.GetValue("downlloaddelay"));
                    Assert.Equal(2, settings.GetValue("maxdownload"));
                    // The reset also saved the device's number to its key, not only to the table.
                    Assert.Equal(1, Lab.DeviceKey("Cam-14").GetValue("photono"));
                }
            }
        }

        [Fact]
        public void CameraParameters_AreSetOnEveryBox_FailuresListed()
        {
            using (Box canon = new Box("127.0.15.1", "Cam-15a", "Canon EOS 80D"))
            using (Box nikon = new Box("127.0.15.2", "Cam-15b", "Nikon D750"))
            {
                Lab.Save(canon, nikon);
                using (Lab lab = new Lab())
                {
                    lab.WaitListening(2);
                    // Row 0 is expected to be the Canon box, the first one saved.
                    Assert.Equal("Canon EOS 80D", lab.Cell(0, 2));
                    string current = null;
                    lab.Click("cameraParamButton");
                    Lab.Answer<CameraParamForm>(f =>
                    {
                        current = (string)Lab.Child<ComboBox>(f, "comboBoxShutter").SelectedItem;
                        Lab.Child<ComboBox>(f, "comboBoxShutter").SelectedItem = "1/250";
                        Lab.Child<ComboBox>(f, "comboBoxAperture").SelectedItem = "f/8";
                        Lab.Child<Button>(f, "buttonOK").PerformClick();
                    });
                    Assert.Equal("1/125", current);
                    string[] failed = null;
                    WaitingForm waiting = null;
                    // Close is enabled only after finish has run and a timer tick has copied
                    // finished into the button, so this wait also proves the run is over.
                    Lab.WaitFor(() => Lab.Ui(() => Application.OpenForms.OfType<WaitingForm>().Any(w => Lab.Child<Button>(w, "buttonClose").Enabled)));
                    Lab.Answer<WaitingForm>(w =>
                    {
                        waiting = w;
                        failed = Lab.Child<ListBox>(w, "listBoxFailed").Items.Cast<string>().ToArray();
                        Lab.Child<Button>(w, "buttonClose").PerformClick();
                    });
                    // Only the Nikon box fails, and only on aperture. Both boxes are checked for
                    // the new shutter speed below, but only the Canon box for the aperture.
                    Assert.Equal(new[] { "Cam-15b: aperture not set" }, failed);
                    // Started again, the waiting window lists only the failures of the new run.
                    Lab.Ui(() =>
                    {
                        // Run through Lab.Ui because start clears the list box directly. The new
                        // failure shows only after a timer tick, hence the polling read below.
                        waiting.start();
                        waiting.setShutterFailed("Cam-15a");
                    });
                    // Joining with | turns the list into one string, so any failure left from the
                    // first run would make it differ.
                    Lab.WaitFor(() => Lab.Ui(() => string.Join("|", Lab.Child<ListBox>(waiting, "listBoxFailed").Items.Cast<string>())) == "Cam-15a: shutter speed not set");
                    Assert.Contains("1/250", canon.Get("/configvalue/shutterspeed"));
                    Assert.Contains("1/250", nikon.Get("/configvalue/shutterspeed"));
                    Assert.Contains("f/8", canon.Get("/configvalue/aperture"));
                }
            }
        }

        [Fact]
        public void StartColumn_LaunchesTheViewer_OrForgetsAPathThatFails()
        {
            using (Box box = new Box("127.0.18.1", "Cam-18"))
            {
                Lab.Save(box);
                Lab.DeviceKey("Cam-18").SetValue("pwd", "pw");
                // The viewer is a shell script that writes its arguments into viewer.out, so the
                // launch can be checked; chmod makes it executable.
                string viewer = Path.Combine(Lab.NewFolder(), "viewer");
                File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" > \"$0.out\"\n");
                Process.Start("chmod", "+x " + viewer).WaitForExit();
                // The application reads the viewer path from WindowClientPath under HKCU
                // Software\QuadaVel.
                RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\QuadaVel");
                key.SetValue("WindowClientPath", viewer);
                using (Lab lab = new Lab())
                {
                    Lab.WaitFor(() => lab.Rows.Count == 1);
                    lab.ClickCell(0, 6);
                    Lab.WaitFor(() => File.Exists(viewer + ".out"));
                    // Expected arguments: the box folder, the box IP, true, and the password
                    // stored as pwd above.
                    Assert.Equal(box.Folder + " 127.0.18.1 true pw", File.ReadAllText(viewer + ".out").Trim());
                    // A path that does not exist makes the launch fail: a message box is shown and
                    // the value is removed from the key.
                    key.SetValue("WindowClientPath", viewer + "-missing");
                    lab.ClickCell(0, 6);
                    Lab.AnswerMessage(DialogResult.OK);
                    Lab.WaitFor(() => key.GetValue("WindowClientPath") == null);
                    // Forgetting a path that is not saved, or whose key is gone, is no error.
                    Common.delAppPath();
                    Registry.CurrentUser.DeleteSubKeyTree("Software\\QuadaVel");
                    Common.delAppPath();
                }
            }
        }
    }
}
