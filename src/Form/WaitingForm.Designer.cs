namespace CymeLio
{
    partial class WaitingForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelProcessing = new System.Windows.Forms.Label();
            this.listBoxFailed = new System.Windows.Forms.ListBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelProcessing
            // 
            this.labelProcessing.Location = new System.Drawing.Point(12, 12);
            this.labelProcessing.Name = "labelProcessing";
            this.labelProcessing.Size = new System.Drawing.Size(300, 20);
            // 
            // listBoxFailed
            // 
            this.listBoxFailed.Location = new System.Drawing.Point(12, 38);
            this.listBoxFailed.Name = "listBoxFailed";
            this.listBoxFailed.Size = new System.Drawing.Size(300, 108);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Enabled = false;
            this.buttonClose.Location = new System.Drawing.Point(237, 154);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.Text = "Close";
            // 
            // timerRefresh
            // 
            this.timerRefresh.Interval = 100;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // WaitingForm
            // 
            this.AcceptButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(324, 191);
            this.ControlBox = false;
            this.Controls.Add(this.labelProcessing);
            this.Controls.Add(this.listBoxFailed);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "WaitingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Camera parameters";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WaitingForm_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelProcessing;
        private System.Windows.Forms.ListBox listBoxFailed;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Timer timerRefresh;
    }
}
