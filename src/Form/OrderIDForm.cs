/*
 * Dialog for an order ID and a photo number, both exchanged as strings.
 */
using System.Windows.Forms;

namespace CymeLio
{
    public partial class OrderIDForm : Form
    {
        public OrderIDForm()
        {
            InitializeComponent();
        }

        public string Order
        {
            get { return textBoxOrder.Text.Trim(); }
            set { textBoxOrder.Text = value; }
        }

        public string PhotoNo
        {
            get { return ((int)numericPhotoNo.Value).ToString(); }
            // Throws on text that isn't an integer or lies outside 0 to int.MaxValue.
            set { numericPhotoNo.Value = int.Parse(value); }
        }
    }
}
