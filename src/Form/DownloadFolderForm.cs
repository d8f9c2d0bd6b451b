/*
 * Dialog for a device's receiving folder and sub-folder settings. setConfig copies the values from
 * a Device into the controls. After the dialog closes, the caller reads Folder, subFolderOption
 * and subFolderName, and the text values come back trimmed.
 */
using System;
using System.Windows.Forms;

namespace CymeLio
{
    public partial class DownloadFolderForm : Form
    {
        public DownloadFolderForm()
        {
            InitializeComponent();
        }

        public string Folder
        {
            get { return textBoxFolder.Text.Trim(); }
        }

        public string subFolderOption
        {
            get { return (string)comboBoxOption.SelectedItem; }
        }

        public string subFolderName
        {
            get { return textBoxName.Text.Trim(); }
        }

        public void setConfig(Device dev)
        {
            textBoxFolder.Text = dev.RecievingPath;
            comboBoxOption.SelectedItem = dev.subFolderOption;
            // An option not in the list, including null, leaves nothing selected, so the dialog
            // falls back to the first entry, "no".
            if (comboBoxOption.SelectedIndex < 0)
            {
                comboBoxOption.SelectedIndex = 0;
            }
            textBoxName.Text = dev.subFolderName;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            // Starts the browser at whatever is typed now; on cancel, the text stays unchanged.
            dialog.SelectedPath = textBoxFolder.Text;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                textBoxFolder.Text = dialog.SelectedPath;
            }
        }
    }
}
