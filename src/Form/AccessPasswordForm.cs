/*
 * Masked prompt for an access password; Password returns the box text exactly as typed, without
 * trimming.
 */
using System.Windows.Forms;

namespace CymeLio
{
    public partial class AccessPasswordForm : Form
    {
        public AccessPasswordForm()
        {
            InitializeComponent();
        }

        public string Password
        {
            get { return textBoxPassword.Text; }
        }
    }
}
