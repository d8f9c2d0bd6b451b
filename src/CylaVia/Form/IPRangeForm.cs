using System;
using System.Windows.Forms;

namespace CymeLio
{
    public partial class IPRangeForm : Form
    {
        public IPRangeForm()
        {
            InitializeComponent();
        }

        public string IPRange
        {
            get { return textBoxRange.Text.Trim(); }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (IPRange == "")
            {
                MessageBox.Show(Lauguage.getResource().GetString("IPRangeForm_Empty"));
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
