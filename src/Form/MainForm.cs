/*
 * Manages a list of networked camera devices shown one per row in an XPTable grid, and routes user
 * commands and device events through that grid. Each row keeps its Device object in Cells[0].Data,
 * and FindRow matches rows to devices by reference. This link is how device callbacks (changes,
 * download progress, capture results) find the row to update through FillDevToRow. The shared
 * DeviceList is filled by loading at startup, by IP scanning or by manual adds. A background
 * thread polls connected devices every 30 seconds, and a 20-second UI timer pings their sockets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CymeLio;
using XPTable;
using XPTable.Models;
using XPTable.Events;
using System.Threading;
using Quobject.SocketIoClientDotNet.Client;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Diagnostics;

namespace CymeLio
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The single device collection behind the grid; the settings dialog gets this same
        /// instance, so changes made there show up here after RefreshList.
        /// </summary>
        DeviceList devList = new DeviceList();

        public MainForm()
        {
            InitializeComponent();
        }
        private void buttonScan_Click(object sender, EventArgs e)
        {
            IPRangeForm f = new IPRangeForm();
            f.Owner = this;
            if (f.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The discovery handler is attached only once, so repeated scans do not add duplicate
            // subscribers.
            if (devList.OnDiscover == null)
            {
                devList.OnDiscover = new EventHandler(OnDiscover);
            }
            devList.IPScan(f.IPRange);
            // The message panel stays up until OnDiscover hides it when the scan reports back.
            SetMsgVisible(true);
        }

        /// <summary>
        /// Download progress callback. Cell 3 shows the percentage, and each "100" report bumps a
        /// counter in cell 4's Data. The caption shows half that counter using integer division, so
        /// completions 1, 2, 3 and 4 show 0, 1, 1 and 2. Any exception, such as a missing row, is
        /// swallowed, so a bad update never reaches the device's caller.
        /// </summary>
        void OnDownload(object sender, EventArgs args)
        {
            ProgressArgs e = (ProgressArgs)args;

            try
            {
                Row row = FindRow((Device)sender);
                if (row != null && row.Cells[3] != null )
                {
                    row.Cells[3].Text = (e.Progress + "%");
                }
                if (e.Progress == "100")
                {
                    if (row.Cells[4].Data == null)
                    {
                        row.Cells[4].Data = 1;
                    }
                    else
                    {
                        row.Cells[4].Data = (int)row.Cells[4].Data + 1;
                    }
                    string msg = Lauguage.getResource().GetString("MainForm_Open_Params");
                    row.Cells[4].Text = String.Format(msg, (int)row.Cells[4].Data/2);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Signature that lets OnDiscover re-post itself to the UI thread.
        /// </summary>
        delegate void DiscoverDelegate(object sender, EventArgs args);

        /// <summary>
        /// Rebuilds the whole grid from devList, so rows always mirror the list's current order and
        /// contents. Handlers are reassigned with '=' rather than '+=', so each device keeps
        /// exactly one subscriber per event even after many rescans.
        /// </summary>
        void OnDiscover(object sender, EventArgs args)
        {
            // Discovery can report from a non-UI thread; Invoke blocks until the UI-thread copy of
            // this method has run.
            if (this.InvokeRequired)
            {
                DiscoverDelegate s = new DiscoverDelegate(OnDiscover);

                this.Invoke(s, new object[] { sender, args });
                return;
            }
            tableModel1.Rows.Clear();
            foreach (Device dev in devList.deviceList)
            {
                Row row = new Row();
                FillDevToRow(dev, row);
                dev.OnChanged = new EventHandler(OnDevChanged);
                dev.OnDownload = new EventHandler(OnDownload);
                dev.OnTakePic = new EventHandler(OnTakePic);
                tableModel1.Rows.Add(row);
            }
            toolStripStatusListCount.Text = string.Format(Lauguage.getResource().GetString("MainForm_Devcount"), devList.deviceList.Count);
            SetMsgVisible(false);
        }

        /// <summary>
        /// Fills a row in one of two modes. An empty row gets ten fresh cells in column order:
        /// SSID, status, camera, progress, open button, IP, start-app button, socket status, order
        /// ID, photo number. A row that already has cells only has its texts rewritten. In that
        /// case the two button captions and cell 4's completion counter are left alone, while cell
        /// 3 is overwritten by takePicStatus. Returns the same row for chaining.
        /// </summary>
        Row FillDevToRow(Device dev, Row row)
        {
            if (row.Cells.Count == 0)
            {
                row.Cells.Add(new Cell(dev.SSID));
                row.Cells.Add(new Cell(dev.Status));
                row.Cells.Add(new Cell(dev.Camera));
                row.Cells.Add(new Cell(""));

                string msg = Lauguage.getResource().GetString("MainForm_Open");
                string msg2= Lauguage.getResource().GetString("MainForm_StartApp");
                row.Cells.Add(new Cell(msg));
                row.Cells.Add(new Cell(dev.IP));
                row.Cells.Add(new Cell(msg2));
                row.Cells.Add(new Cell(dev.socketStatus));
                row.Cells.Add(new Cell(dev.orderID));
                // The order ID also goes into the cell's Data as an int when it parses; a
                // non-numeric ID such as "A7" is kept as text only, and the parse error is
                // ignored.
                if (dev.orderID != "")
                {
                    try
                    {
                        row.Cells[8].Data = int.Parse(dev.orderID);
                    }
                    catch(Exception ex)
                    {

                    }
                }
                row.Cells.Add(new Cell(dev.photoNo.ToString()));

                row.Cells[0].ToolTipText = dev.IP + " " + dev.RecievingPath;
                // The back-reference that FindRow and every menu and button handler use to get
                // from a row to its device.
                row.Cells[0].Data = dev;
            }
            else
            {
                row.Cells[0].Text = dev.SSID;
                row.Cells[1].Text = dev.Status;
                row.Cells[2].Text = dev.Camera;
                row.Cells[3].Text = dev.takePicStatus;
                row.Cells[5].Text = dev.IP;
                row.Cells[0].ToolTipText = dev.IP + " " + dev.RecievingPath;
                row.Cells[0].Data = dev;
                row.Cells[7].Text = dev.socketStatus;
                // Clearing orderID to "" updates the text but leaves any earlier numeric Data in
                // place, since the parse branch is skipped.
                row.Cells[8].Text = dev.orderID;
                if (dev.orderID != "")
                {
                    try
                    {
                        row.Cells[8].Data = int.Parse(dev.orderID);
                    }
                    catch(Exception e)
                    {

                    }
                }
                row.Cells[9].Text = dev.photoNo.ToString();
            }
            return row;
        }

        /// <summary>
        /// Linear search by reference equality; returns null when the device has no row, for
        /// example after it was removed from the grid.
        /// </summary>
        Row FindRow(Device dev)
        {
            foreach (Row row in tableModel1.Rows)
            {
                if (row.Cells[0].Data == dev)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Refreshes a device's row after it reports a change. A renamed SSID also makes the manual
        /// list get saved again, and the flag is then cleared so the next change does not save it a
        /// second time.
        /// </summary>
        void OnDevChanged(object sender, EventArgs args)
        {
            Device dev = (Device)sender;
            Row row = FindRow(dev);
            if (row != null)
            {
                FillDevToRow(dev, row);
                if (dev.SSIDChanged)
                {
                    devList.SaveManualList();
                    dev.SSIDChanged = false;
                }
            }
        }

        /// <summary>
        /// Sets the access password of the first selected device and saves that device's settings,
        /// but only if the dialog returns OK.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            AccessPasswordForm f = new AccessPasswordForm();
            f.Owner = this;
            if (f.ShowDialog() == DialogResult.OK)
            {
                Device dev = (Device)table1.SelectedItems[0].Cells[0].Data;
                dev.AccessPwd = f.Password;
                dev.SaveSettings();
            }
        }

        /// <summary>
        /// Capture result callback. The message is stamped with the local time and kept on the
        /// device, so later FillDevToRow calls (for example from RefreshList) show it again in cell
        /// 3.
        /// </summary>
        void OnTakePic(object sender, EventArgs args)
        {
            MsgArgs takeRes = (MsgArgs)args;

            Device dev = (Device)sender;
            dev.takePicStatus = takeRes.Msg + " " + DateTime.Now.ToString();

            Row row = FindRow(dev);
            if (row != null)
            {
                FillDevToRow(dev, row);
            }
        }

        /// <summary>
        /// Starts tethering on the first selected device only; nothing happens when no row is
        /// selected.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (table1.SelectedItems != null && table1.SelectedItems.Length > 0)
            {
                Device dev = (Device)table1.SelectedItems[0].Cells[0].Data;
                dev.StartTether();
            }
        }

        delegate void SetMsgVisibleCallBack(bool visible);

        /// <summary>
        /// Shows or hides the "working" panel from any thread. The panel is also raised to the top
        /// so the table does not cover it.
        /// </summary>
        private void SetMsgVisible(bool visible)
        {
            if (msgPanel.InvokeRequired)
            {
                SetMsgVisibleCallBack f = new SetMsgVisibleCallBack(SetMsgVisible);
                this.Invoke(f, new object[] { visible });
            }
            else
            {
                msgPanel.Visible = visible;
                msgPanel.BringToFront();
            }
        }

        static object lockObj = new object();

        /// <summary>
        /// Order matters here: the saved device list and settings load before the synchronous
        /// OnDiscover call, so the first grid build already holds the stored devices. The polling
        /// thread starts last, once devList is filled.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            table1.ContextMenuStrip = this.contextMenuStrip1;
            timer1.Enabled = true;

            devList.LoadManualList();
            devList.LoadSettings();
            OnDiscover(sender, e);

            // Background thread, so it does not keep the process alive after the form closes.
            Thread th = new Thread(getInfoThreadFun);
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// Endless poll loop. Every 30 seconds, if monitoring is ticked, it fires an async info
        /// request to each connected device that has an IP, passing a null result holder. An
        /// exception inside one pass, such as the list changing while it is enumerated, skips the
        /// rest of that pass but not later ones.
        /// </summary>
        void getInfoThreadFun()
        {
            while (true)
            {
                if (checkBoxMonitor.Checked && devList!=null && devList.deviceList!=null && devList.deviceList.Count>0)
                {
                    try
                    {
                        foreach (Device dev in devList.deviceList)
                        {
                            if (dev.IP != "" && dev.Connected == true)
                            {
                                RestApis.GetInfoASync("http://" + dev.IP, dev.AccessPwd, null);
                            }
                        }
                    }
                    catch (Exception e)
                    {

                    }
                }
                Thread.Sleep(30000);
            }           
        }

        /// <summary>
        /// Makes the filter submenu act like radio buttons: every sibling is unchecked, then the
        /// clicked item is checked. The choice goes to the first selected device as one of three
        /// fixed option strings, and any item that is neither the JPG nor the raw entry maps to
        /// "both". The device's settings are saved at once.
        /// </summary>
        public void UncheckOtherToolStripMenuItems(ToolStripMenuItem selectedMenuItem)
        {
            // Each item in the owning dropdown is cast to ToolStripMenuItem, so the submenu must
            // contain only menu items.
            foreach (var obj in ((ToolStripDropDownMenu)selectedMenuItem.Owner).Items)
            {
                ((ToolStripMenuItem)obj).Checked = false;
            }
            selectedMenuItem.Checked = true;
            if (table1.SelectedItems.Length > 0)
            {
                Device dev = (Device)table1.SelectedItems[0].Cells[0].Data;
                if (selectedMenuItem == onlyJPGMenuItem)
                {
                    dev.TransmitOption = "onlyjpg";
                }
                else if (selectedMenuItem == onlyRawMenuItem)
                {
                    dev.TransmitOption = "onlyraw";
                }
                else
                {
                    dev.TransmitOption = "both";
                }
                dev.SaveSettings();
            }
        }

        /// <summary>
        /// Edits the download destination of the first selected device. The folder and sub-folder
        /// choices are saved only on OK, and the row's tooltip is rebuilt so it shows the new path.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (table1.SelectedItems.Length > 0)
            {
                Device dev = (Device)table1.SelectedItems[0].Cells[0].Data;
                DownloadFolderForm f = new DownloadFolderForm();
                f.Owner = this;
                f.setConfig(dev);
                f.ShowDialog();
                if (f.DialogResult == DialogResult.OK)
                {
                    dev.RecievingPath = f.Folder;
                    dev.subFolderOption = f.subFolderOption;
                    dev.subFolderName = f.subFolderName;
                    dev.SaveSettings();
                    table1.SelectedItems[0].Cells[0].ToolTipText = dev.IP + " " + dev.RecievingPath;
                }
            }
        }

        /// <summary>
        /// Calls StartTether on every device in the list, selected or not.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            foreach (Device dev in devList.deviceList)
            {
                dev.StartTether();
            }
        }

        /// <summary>
        /// Triggers a capture with a single UDP call through the device list, then copies the
        /// list-wide download delay and download flag onto each device. Clearing takePicStatus and
        /// refilling the rows blanks the progress column until new results arrive. The Space key
        /// also runs this handler through MainForm_KeyDown.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            devList.TakePicByUDP();

            foreach (Device dev in devList.deviceList)
            {
                dev.DownloadSleepTime = devList.DownloadDelay;
                dev.NeedDownload = devList.NeedDownload;
                dev.takePicStatus = "";
                Row row = FindRow(dev);
                FillDevToRow(dev, row);
            }
        }

        /// <summary>
        /// Handles the two button columns. Column 4 opens the device's save folder and resets the
        /// completion counter and its caption. Column 6 launches the external application for that
        /// device. For column 4, nothing happens when the folder is blank or does not exist.
        /// </summary>
        private void table1_CellButtonClicked(object sender, CellButtonEventArgs e)
        {
            Row row = tableModel1.Rows[e.Row];
            Device dev = (Device)row.Cells[0].Data;
            if (e.Column == 4)
            {
                if (dev.GetSaveFolder().Trim() != "")
                {
                    if (Directory.Exists(dev.GetSaveFolder()))
                    {
                        // Mono opens no folder by itself: xdg-open, the desktop's file manager, does.
                        Process.Start(Type.GetType("Mono.Runtime") == null ? new ProcessStartInfo(dev.GetSaveFolder()) : new ProcessStartInfo("xdg-open", "\"" + dev.GetSaveFolder() + "\""));
                        row.Cells[4].Data = 0;
                        e.Cell.Text = Lauguage.getResource().GetString("MainForm_Open");
                        return;
                    }
                }
          }
            else  if (e.Column == 6)
            {
                // The application path is searched in order: the saved path, then the 64-bit
                // Program Files location, then the x86 one, and finally the user is asked with a
                // file dialog. Cancelling the dialog aborts the launch.
                string appPath = Common.getAppPath();
                if (appPath == null)
                {
                    appPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\QuadaVel\\QuadaVel.exe";
                    if (!File.Exists(appPath))
                    {
                        appPath = null;
                    }
                } 
                if (appPath == null)
                {
                    appPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + "\\QuadaVel\\QuadaVel.exe";
                    if (!File.Exists(appPath))
                    {
                        appPath = null;
                    }
                }
                if (appPath == null)
                {
                    // The Vista-style picker is used when the OS supports it, with the standard
                    // OpenFileDialog as fallback; both lead to the same result.
                    if (Ookii.Dialogs.VistaFileDialog.IsVistaFileDialogSupported)
                    {
                        Ookii.Dialogs.VistaOpenFileDialog vistaFileDialog = new Ookii.Dialogs.VistaOpenFileDialog();
                        if (vistaFileDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            appPath = vistaFileDialog.FileName;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        OpenFileDialog vistaFileDialog = new OpenFileDialog();
                        if (vistaFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            appPath = vistaFileDialog.FileName;
                        }
                        else
                        {
                            return;
                        }
                    }
                }                
                // The path is stored before launching; if Process.Start throws, the catch deletes
                // it again, so the next click searches from the start.
                Common.saveAppPath(appPath);
                try
                { 
                    String args = dev.GetSaveFolder().Replace(" ", "%20") + " " + dev.IP + " true";
                    if (dev.AccessPwd != null && dev.AccessPwd != "")
                    {
                        args += " " + dev.AccessPwd;
                    }
                    Process newProcess = new Process();
                    ProcessStartInfo info = new ProcessStartInfo(appPath, args);
                    newProcess.StartInfo = info;
                    newProcess.Start();
                }
                catch(Exception)
                {
                    Common.delAppPath();
                    MessageBox.Show(Lauguage.getResource().GetString("MainForm_OpenApp_Error"));
                }
            }
        }

        /// <summary>
        /// Keeps the message panel centred over the table whenever the table resizes.
        /// </summary>
        private void table1_Resize(object sender, EventArgs e)
        {
            msgPanel.Top = table1.Height / 2 - msgPanel.Height / 2;
            msgPanel.Left = table1.Width / 2 - msgPanel.Width / 2;
        }

        /// <summary>
        /// Runs every 20 seconds (the interval set in the designer) on the UI thread and pings the
        /// socket of each connected device that has a row.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {

            if (tableModel1.Rows.Count > 0)
            {
                foreach (Row row in tableModel1.Rows)
                {
                    Device dev = (Device)row.Cells[0].Data;
                    if (dev.Connected)
                    {
                        dev.SocketPing();
                    }
                }
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            AboutForm f = new AboutForm();
            f.Owner = this;
            f.ShowDialog();
        }

        /// <summary>
        /// Adds one device by IP. A null result from AddDevice leaves the grid unchanged. Otherwise
        /// the device gets change and download handlers, a new row is built, and the device count
        /// in the status bar is updated.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            IPForm f = new IPForm();
            f.Owner = this;
            if (f.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Device dev=devList.AddDevice(f.IP,"QuadaVel");
            if(dev!=null)
            {
                dev.OnChanged = new EventHandler(OnDevChanged);
                dev.OnDownload = new EventHandler(OnDownload); 
                Row row = new Row();
                FillDevToRow(dev, row);
                tableModel1.Rows.Add(row);
                toolStripStatusListCount.Text = string.Format(Lauguage.getResource().GetString("MainForm_Devcount"), devList.deviceList.Count);
            }
        }

        private void table1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// After a Yes confirmation, deletes the first selected device from both devList and the
        /// grid, in that order, and updates the count.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show(Lauguage.getResource().GetString("MainForm_Delete"), "QuadaVel", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr != DialogResult.Yes)
            {
                return;
            }
            if (table1.SelectedItems != null)
            {
                Row row = table1.SelectedItems[0];
                Device dev = (Device)row.Cells[0].Data;
                devList.RemoveDevice(dev);
                tableModel1.Rows.Remove(row);
                toolStripStatusListCount.Text = string.Format(Lauguage.getResource().GetString("MainForm_Devcount"), devList.deviceList.Count);
            }
        }

        /// <summary>
        /// Opens the settings dialog on the shared devList; its photo-number reset event redraws
        /// every row through RefreshList.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            SettingForm f = new SettingForm();
            f.Owner = this;
            f.ResetNoEvent +=new EventHandler(OnResetNoEvent);
            f.devList = devList;
            f.ShowDialog();
        }

        void OnResetNoEvent(object sender, EventArgs e)
        {
            RefreshList();
        }

        /// <summary>
        /// Rewrites the texts of every existing row from its device without rebuilding rows, so
        /// button captions and download counters survive.
        /// </summary>
        public void RefreshList()
        {
            foreach (Row row in tableModel1.Rows)
            {
                Device dev = (Device)row.Cells[0].Data;
                FillDevToRow(dev, row);
            }            
        }

        /// <summary>
        /// Disposes every device when the form closes, after the UI is gone.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach (Device dev in devList.deviceList)
            {
                dev.Dispose();
            }
        }

        private void table1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// The three filter items share one handler path; toolStripMenuItem6 and toolStripMenuItem7
        /// below do the same.
        /// </summary>
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            UncheckOtherToolStripMenuItems((ToolStripMenuItem)sender);
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            UncheckOtherToolStripMenuItems((ToolStripMenuItem)sender);
        }

        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            UncheckOtherToolStripMenuItems((ToolStripMenuItem)sender);
        }

        private void filterMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Before the filter submenu shows, the check marks are reset to match the first selected
        /// device; an option string that is not recognised shows as "both". With no selection the
        /// previous check marks stay.
        /// </summary>
        private void filterMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (table1.SelectedItems.Length > 0)
            {
                onlyRawMenuItem.Checked = false;
                onlyJPGMenuItem.Checked = false;
                bothMenuItem.Checked = false;
                Device dev = (Device)table1.SelectedItems[0].Cells[0].Data;
                if(dev.TransmitOption== "onlyjpg")
                {
                    onlyJPGMenuItem.Checked = true;
                }
                else if (dev.TransmitOption == "onlyraw")
                {
                    onlyRawMenuItem.Checked = true;
                }
                else
                {
                    bothMenuItem.Checked = true;
                }
            }

        }

        /// <summary>
        /// The whole context menu is disabled when it opens with no row selected, since every item
        /// works on the first selected device.
        /// </summary>
        private void contextMenuStrip1_Opened(object sender, EventArgs e)
        {
            if (table1.SelectedItems.Length > 0)
            {
                contextMenuStrip1.Enabled = true;
            }
            else
            {
                contextMenuStrip1.Enabled = false;
            }
        }

        /// <summary>
        /// Edits the order ID and photo number of the first selected device. A device with no order
        /// ID is offered GetMaxOrderID() + 1; for example, existing IDs "3", "x" and "" give 4. On
        /// OK, the photo number is parsed with int.Parse, and the row and settings are updated.
        /// </summary>
        private void orderIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OrderIDForm f = new OrderIDForm();
            f.Owner = this;
            if (table1.SelectedItems != null)
            {
                Row row = table1.SelectedItems[0];
                Device dev = (Device)row.Cells[0].Data;
                if (dev.orderID=="")
                {
                    int orderID = GetMaxOrderID() + 1;
                    f.Order = orderID.ToString();
                }
                else
                {
                    f.Order = dev.orderID;
                }
                f.PhotoNo = dev.photoNo.ToString();
                if (f.ShowDialog() == DialogResult.OK)
                {
                    if (dev != null)
                    {
                        dev.orderID = f.Order;
                        dev.photoNo = int.Parse(f.PhotoNo);
                        FillDevToRow(dev, row);
                        dev.SaveSettings();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the largest numeric order ID in the list, but never less than 1. Empty IDs are
        /// skipped, and IDs that fail to parse are ignored through the catch, so a list with no
        /// numeric IDs returns 1.
        /// </summary>
        int GetMaxOrderID()
        {
            int max = 1;
            foreach(Device dev in devList.deviceList)
            {
                try
                {
                    if (dev.orderID == "")
                    {
                        continue;
                    }
                    int oneId = int.Parse(dev.orderID);
                    if (max < oneId)
                    {
                        max = oneId;
                    }
                }
                catch(Exception e)
                {

                }
            }
            return max;
        }
        /// <summary>
        /// KeyPreview is on in the designer, so Space triggers a capture even when a child control
        /// has focus.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                button2_Click(sender, e);
            }
        }

        /// <summary>
        /// Reads the shutter and aperture choices from the first device that has a camera and is
        /// connected. A failed read shows an error and stops. The aperture key is "aperture" if
        /// that entry exists, otherwise "f-number". If no device qualifies, the dialog gets null
        /// configs and apertureTag stays null.
        /// </summary>
        private void cameraParamButton_Click(object sender, EventArgs e)
        {
            JObject shutterConfig = null;
            JObject apertureConfig = null;
            string apertureTag = null;
            foreach (Device dev in devList.deviceList)
            {
                if (dev.Camera != "" && dev.Connected)
                {
                    ApiResult ar = new ApiResult();
                    RestApis.GetSubConfigSync(dev.baseUrl, dev.AccessPwd, ar);
                    if (!ar.Result)
                    {
                        MessageBox.Show(Lauguage.getResource().GetString("MainForm_OpenCameraParam_Error"));
                        return;
                    }
                    shutterConfig = Helper.GetConfigValue(ar.Object, "shutterspeed");
                    apertureConfig = Helper.GetConfigValue(ar.Object, "aperture");
                    apertureTag = "aperture";
                    if (apertureConfig != null)
                    {
                        break;
                    }
                    apertureConfig = Helper.GetConfigValue(ar.Object, "f-number");
                    apertureTag = "f-number";
                    break;
                }
            }
            CameraParamForm f = new CameraParamForm();
            f.Owner = this;
            f.SetShutter(shutterConfig);
            f.SetAperture(apertureConfig);
            f.ShowDialog();
            if (f.DialogResult != DialogResult.OK)
            {
                return;
            }
            // Nothing is applied unless at least one of the two values was picked.
            if (f.selectShutter == null  && f.selectAperture == null)
            {
                return;
            }

            // The waiting dialog is shown modally at the end of this method, while a background
            // thread pushes the chosen values to every device in the list. The worker reports
            // progress and failures to the dialog and calls finish when done.
            WaitingForm wf = new WaitingForm();
            wf.Owner = this;
            wf.start();
            Thread th = new Thread( () =>
            {
                // The worker waits 100 ms before its first call to wf.
                Thread.Sleep(100);
                foreach (Device dev in devList.deviceList)
                {
                    wf.setProcessing(dev.SSID);
                    if (f.selectShutter != null)
                    {
                        dev.shutter = f.selectShutter;
                        dev.SetShutter();
                        if (!dev.shutterSuccess)
                        {
                            wf.setShutterFailed(dev.SSID);
                        }
                    }
                    if (f.selectAperture != null)
                    {
                        dev.aperture = f.selectAperture;
                        dev.SetAperture(apertureTag);
                        if (!dev.apertureSuccess)
                        {
                            wf.setApertureFailed(dev.SSID);
                        }
                    }
                }
                wf.finish();
            });
            th.IsBackground = true;
            th.Start();
            wf.ShowDialog();
            return;
        }

        /// <summary>
        /// The value sent is the inverse of the checkbox: ticked monitoring sends "false" and
        /// unticked sends "true", to each device in the list.
        /// </summary>
        private void checkBoxMonitor_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Device dev in devList.deviceList)
            {
                string arg = "true";
                if (checkBoxMonitor.Checked)
                {
                    arg = "false";
                }
                dev.SetBrowseMode(arg);
            }            
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Sets every device to one past the highest photo number, with 1 as the floor, and saves
        /// each one. For example, 5, 9 and 2 all become 10, and a list where none is above 1
        /// becomes all 2.
        /// </summary>
        private void resetAllPhotoNumbersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int max = 1;
            foreach(Device dev in devList.deviceList)
            {
                if (dev.photoNo > max)
                {
                    max = dev.photoNo;
                }
            }
            foreach (Device dev in devList.deviceList)
            {
                dev.photoNo = max+1;
                dev.SaveSettings();
            }
            MessageBox.Show(Lauguage.getResource().GetString("SettingForm_ResetPhotoNo2"), "QuadaVel Matrix", MessageBoxButtons.OK, MessageBoxIcon.Information);

            RefreshList();
        }
    }
}
