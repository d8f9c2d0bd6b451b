/*
 * Edits the download settings and resets photo numbers. On load, the controls are filled from
 * devList and from DeviceList's static DefaultPath and AutoRename. OK writes the values back and
 * persists them with SaveSettings. The reset button sets each device's photo number to 1, saves
 * it, and then raises ResetNoEvent so a listener can refresh its view.
 */
using System;
using System.Windows.Forms;

namespace CymeLio
{
    public partial class SettingForm : Form
    {
        /// <summary>
        /// Must be assigned before the form is shown, because the Load handler reads it without a
        /// null check.
        /// </summary>
        public DeviceList devList;

        public event EventHandler ResetNoEvent;

        public SettingForm()
        {
            InitializeComponent();
        }

        private void SettingForm_Load(object sender, EventArgs e)
        {
            textBoxPath.Text = DeviceList.DefaultPath;
            checkBoxDownload.Checked = devList.NeedDownload;
            numericDelay.Value = devList.DownloadDelay;
            numericMaxDownload.Value = devList.MaxDownloadThead;
            // AutoRename is kept as the text "true" or "false", so any other stored value leaves
            // the box unchecked.
            checkBoxAutoRename.Checked = DeviceList.AutoRename == "true";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            DeviceList.DefaultPath = textBoxPath.Text.Trim();
            devList.NeedDownload = checkBoxDownload.Checked;
            devList.DownloadDelay = (int)numericDelay.Value;
            devList.MaxDownloadThead = (int)numericMaxDownload.Value;
            DeviceList.AutoRename = checkBoxAutoRename.Checked ? "true" : "false";
            devList.SaveSettings();
        }

        private void buttonResetNo_Click(object sender, EventArgs e)
        {
            foreach (Device dev in devList.deviceList)
            {
                dev.photoNo = 1;
                dev.SaveSettings();
            }
            // Raised only after every device has saved its new number, so a handler reading the
            // devices sees 1 everywhere.
            if (ResetNoEvent != null)
            {
                ResetNoEvent(this, EventArgs.Empty);
            }
            MessageBox.Show(Lauguage.getResource().GetString("SettingForm_ResetPhotoNo2"), "QuadaVel Matrix", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
