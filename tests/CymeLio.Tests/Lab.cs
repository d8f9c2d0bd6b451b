/*
 * Runs the application's main window on one background STA thread and lets tests drive it as a
 * user would, next to Box, which starts device.js under node on a chosen loopback address and
 * records its console output. The static ui field starts that thread once for the whole run.
 * Actions on the window go through Ui (a blocking Invoke) or through Click, Menu and ClickCell
 * (BeginInvoke, so a modal dialog they open does not block the test thread). A test calls Reset,
 * may call Save to write boxes to the list file and registry, then creates a Lab and polls with
 * WaitFor and Answer until the window reaches the expected state. Test parallelization is off, so
 * one test at a time uses the shared registry keys, list file and UI thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using XPTable.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CymeLio.Tests
{
    // A stand-in box (stubs/quadavel-device) on its own loopback address, receiving into its own folder.
    public sealed class Box : IDisposable
    {
        public readonly string Ip;
        public readonly string Ssid;
        /// <summary>
        /// Save writes this folder as the registry path for this box's SSID.
        /// </summary>
        public readonly string Folder = Lab.NewFolder();
        private readonly Process process;
        /// <summary>
        /// Every line node writes to stdout. The output handler's thread and Count share it, so
        /// both lock on the list itself.
        /// </summary>
        private readonly List<string> lines = new List<string>();

        public Box(string ip, string ssid, string model = "Canon EOS 80D", string password = null)
        {
            Ip = ip;
            Ssid = ssid;
            // The script path, model and dir are quoted. The ip and ssid are not, so they must not
            // contain spaces. The password flag is added only when a password is given.
            string args = "\"" + Path.Combine(Lab.Root, "stubs", "quadavel-device", "device.js") + "\" --ip " + ip + " --ssid " + ssid
                + " --model \"" + model + "\" --dir \"" + Lab.NewFolder() + "\"" + (password == null ? "" : " --password " + password);
            process = Process.Start(new ProcessStartInfo("node", args) { UseShellExecute = false, RedirectStandardOutput = true });
            process.OutputDataReceived += (s, e) =>
            {
                lock (lines)
                {
                    // A null Data marks the end of the output stream and is stored as an empty
                    // line.
                    lines.Add(e.Data ?? "");
                }
            };
            process.BeginOutputReadLine();
            // The constructor blocks until the device prints a line containing "listening". If
            // that takes longer than WaitFor's 20 seconds, the test fails.
            Lab.WaitFor(() => Count("listening") > 0);
        }

        public int Count(string text)
        {
            lock (lines)
            {
                // Case-sensitive substring match, so a line such as "listening on ..." counts
                // toward Count("listening").
                return lines.Count(l => l.Contains(text));
            }
        }

        public string Get(string path)
        {
            using (var client = new System.Net.WebClient())
            {
                // Plain HTTP GET to the box's address on the default port; returns the response
                // body.
                return client.DownloadString("http://" + Ip + path);
            }
        }

        public void Signal()
        {
            // Sends SIGUSR1 to the node process through the kill command. This waits only for kill
            // itself to finish, not for the device to react.
            Process.Start("kill", "-USR1 " + process.Id).WaitForExit();
        }

        public void Dispose()
        {
            // Kill only a process still running; WaitForExit then covers both cases.
            if (!process.HasExited)
            {
                process.Kill();
            }
            process.WaitForExit();
        }
    }

    // The main window as Program.Main runs it, on the one UI thread of the test run.
    public sealed class Lab : IDisposable
    {
        /// <summary>
        /// Last exception raised on the UI thread, included in WaitFor's timeout message.
        /// </summary>
        private static Exception uiError;
        /// <summary>
        /// Created once per test run, when Lab is first used; every Invoke and BeginInvoke in the
        /// tests goes through this control.
        /// </summary>
        private static readonly Control ui = StartUiThread();
        public readonly MainForm Form;

        public Lab()
        {
            // The window is built and shown on the UI thread, since WinForms controls belong to
            // the thread that created them.
            Form = Ui(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                return form;
            });
        }

        public static string Root
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // Walks up from the base directory to the first folder holding stubs. Example:
                // "/repo/tests/bin/Debug/" is trimmed to "/repo/tests/bin/Debug", so
                // GetDirectoryName gives "/repo/tests/bin" rather than dropping only the trailing
                // slash.
                while (!Directory.Exists(Path.Combine(dir, "stubs")))
                {
                    dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                }
                return dir;
            }
        }

        public static string ListFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CymeLio", "list.json"); }
        }

        public Table Table
        {
            get { return (Table)Find("table1"); }
        }

        public List<Row> Rows
        {
            get { return Table.TableModel.Rows; }
        }

        public DeviceList Devices
        {
            // MainForm keeps its device list in the private field devList, read here by
            // reflection.
            get { return (DeviceList)typeof(MainForm).GetField("devList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form); }
        }

        private static Control StartUiThread()
        {
            Control control = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                // Process-wide limit on concurrent HTTP connections per host.
                System.Net.ServicePointManager.DefaultConnectionLimit = 1500;
                WindowsFormsSynchronizationContext.AutoInstall = false;
                // Unhandled exceptions on the UI thread are recorded here instead of showing the
                // default error dialog.
                Application.ThreadException += (s, e) => uiError = e.Exception;
                control = new Control();
                // Reading Handle forces the window handle to be created, which Invoke and
                // BeginInvoke need.
                IntPtr handle = control.Handle;
                ready.Set();
                // A message loop with no form, running until the background thread ends with the
                // process.
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            // Waits so that control exists with its handle before anyone calls Invoke on it.
            ready.WaitOne();
            return control;
        }

        // No saved boxes, no settings: each test starts as a new user.
        public static void Reset()
        {
            // The false argument keeps a missing key from throwing.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\CymeLio", false);
            Registry.CurrentUser.DeleteSubKeyTree("Software\\QuadaVel", false);
            File.Delete(ListFile);
            // Points the program's save path at a fresh empty folder.
            Registry.CurrentUser.CreateSubKey("Software\\CymeLio\\CymeLio").SetValue("path", NewFolder());
        }

        // Saves the boxes in the device list file, each receiving into its own folder.
        public static void Save(params Box[] boxes)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ListFile));
            File.WriteAllText(ListFile, new JArray(boxes.Select(b => new JObject { ["ip"] = b.Ip, ["ssid"] = b.Ssid })).ToString());
            foreach (Box box in boxes)
            {
                DeviceKey(box.Ssid).SetValue("path", box.Folder);
            }
        }

        public static RegistryKey DeviceKey(string ssid)
        {
            // Example: SSID Cam-1 gives Software\QuadaVel\Cam-1_path, created if absent.
            return Registry.CurrentUser.CreateSubKey("Software\\QuadaVel\\" + ssid + "_path");
        }

        public static string NewFolder()
        {
            // A GUID in "N" form (no dashes) makes every call a new, empty folder.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "cymelio-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        // Waits until every row shows Listening. The socket.io client sometimes stalls at its start on
        // loopback; then the user's remedy, Start listening, is pressed once.
        public void WaitListening(int rows)
        {
            // True only when the row count matches exactly and column 1 of every row reads
            // Listening.
            Func<bool> listening = () => Rows.Count == rows && Rows.TrueForAll(r => r.Cells[1].Text == "Listening");
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!listening() && DateTime.Now < end)
            {
                Thread.Sleep(100);
            }
            if (!listening())
            {
                // Pressed at most once; if the rows still do not all listen within WaitFor's 20
                // seconds, the test fails.
                Click("button1");
                WaitFor(listening);
            }
        }

        public static void WaitFor(Func<bool> done, int seconds = 20, [System.Runtime.CompilerServices.CallerLineNumber] int line = 0)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                // The failure names the caller's line number and any exception recorded on the UI
                // thread.
                Assert.True(DateTime.Now < end, "timed out waiting at line " + line + "; on the UI thread: " + uiError);
                Thread.Sleep(100);
            }
        }

        public static T Ui<T>(Func<T> func)
        {
            // Invoke blocks until func has run on the UI thread, and exceptions come back to the
            // caller.
            return (T)ui.Invoke(func);
        }

        public static void Ui(Action action)
        {
            ui.Invoke(action);
        }

        public Control Find(string name)
        {
            // Recursive search that returns the first match; with no match, indexing the empty
            // array throws.
            return Form.Controls.Find(name, true)[0];
        }

        public string Cell(int row, int column)
        {
            return Rows[row].Cells[column].Text;
        }

        // Clicks a button of the main window without waiting, as a dialog it opens may be modal.
        public void Click(string button)
        {
            ui.BeginInvoke((Action)(() => ((Button)Find(button)).PerformClick()));
        }

        // Adds a box as a user does: Add, its IP, OK.
        public void Add(string ip)
        {
            Click("addButton");
            Answer<IPForm>(f =>
            {
                // Runs on the UI thread, inside Answer's Invoke.
                Child<TextBox>(f, "textBoxIP").Text = ip;
                Child<Button>(f, "buttonOK").PerformClick();
            });
        }

        // Selects a row and clicks an item of its context menu, as a right click and a choice would.
        public void Menu(int row, string item)
        {
            // Example: row 0 waits until the table has at least one row.
            WaitFor(() => Ui(() => Table.RowCount > row));
            ui.BeginInvoke((Action)(() =>
            {
                Table.ClearSelection();
                Table.Rows[row].Selected = true;
                ToolStripMenuItem filter = (ToolStripMenuItem)Table.ContextMenuStrip.Items["filterMenuItem"];
                (Table.ContextMenuStrip.Items[item] ?? filter.DropDownItems[item]).PerformClick();
            }));
        }

        // Clicks a button cell of the table, as the mouse would.
        public void ClickCell(int row, int column)
        {
            WaitFor(() => Ui(() => Table.RowCount > row));
            // OnCellContentClick is not public, so it is invoked by reflection.
            // DataGridViewCellEventArgs takes the column before the row.
            ui.BeginInvoke((Action)(() => typeof(Table).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Table, new object[] { new DataGridViewCellEventArgs(column, row) })));
        }

        public string Status
        {
            // Text of the first status strip item, such as "1 devices".
            get { return ((StatusStrip)Find("statusStrip1")).Items[0].Text; }
        }

        // Waits for a dialog of type T (a message box: "MessageBoxForm"), then acts on it on the UI thread.
        public static void Answer<T>(Action<T> act, string typeName = null) where T : Form
        {
            T dialog = null;
            // Polls the open forms on the UI thread for the first one of type T, whose type name
            // must also match when typeName is given.
            WaitFor(() => (dialog = Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => typeName == null || f.GetType().Name == typeName))) != null);
            Ui(() => act(dialog));
        }

        public static void AnswerMessage(DialogResult result)
        {
            // Setting DialogResult on a modal form closes it, and ShowDialog returns that result.
            Answer<Form>(f => f.DialogResult = result, "MessageBoxForm");
        }

        public static T Child<T>(Form dialog, string name) where T : Control
        {
            // Same recursive first-match search as Find, but inside the dialog.
            return (T)dialog.Controls.Find(name, true)[0];
        }

        public void Dispose()
        {
            Ui(() =>
            {
                // Copied to an array because closing a form changes OpenForms. Reversed so the
                // newest forms close first.
                foreach (Form open in Application.OpenForms.Cast<Form>().Reverse().ToArray())
                {
                    open.Close();
                }
                Form.Dispose();
            });
            // The program's process would end here: the sockets of its boxes end with it.
            foreach (Device dev in Devices.deviceList)
            {
                // Runs on the test thread after the window is gone, closing every device's socket.
                Socket(dev).Close();
            }
        }

        // The socket.io connection of a box, as Device.Connect made it.
        public static Quobject.SocketIoClientDotNet.Client.Socket Socket(Device dev)
        {
            // Device keeps its connection in the private field socket, read here by reflection.
            return (Quobject.SocketIoClientDotNet.Client.Socket)typeof(Device).GetField("socket", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dev);
        }
    }
}
