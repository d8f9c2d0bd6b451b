/*
 * Reuses IPForm's prompt and empty check, relabelled for an IP range.
 */
namespace CymeLio
{
    public partial class IPRangeForm : IPForm
    {
        public IPRangeForm()
        {
            InitializeComponent();
        }

        public string IPRange
        {
            get { return IP; }
        }
    }
}
