/*
 * IP address prompt that closes with OK only once the trimmed entry is non-empty.
 */
using System;
using System.Windows.Forms;

namespace CymeLio
{
    public partial class IPForm : Form
    {
        public IPForm()
        {
            InitializeComponent();
        }

        public string IP
        {
            get { return textBoxIP.Text.Trim(); }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (IP == "")
            {
                // The key is built from Name, so a subclass such as IPRangeForm gets its own
                // message.
                MessageBox.Show(Lauguage.getResource().GetString(Name + "_Empty"));
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
