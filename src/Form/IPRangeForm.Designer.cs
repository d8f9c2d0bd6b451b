namespace CymeLio
{
    partial class IPRangeForm
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // labelIP
            // 
            this.labelIP.Text = "IP range (a.b.c.*)";
            // 
            // IPRangeForm
            // 
            this.Name = "IPRangeForm";
            this.Text = "Scan";
            this.ResumeLayout(false);
        }
    }
}
