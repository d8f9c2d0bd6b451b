/*
 * About dialog whose heading shows the application's product name and version, joined by a space.
 */
using System.Windows.Forms;

namespace CymeLio
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            labelProduct.Text = Application.ProductName + " " + Application.ProductVersion;
        }
    }
}
