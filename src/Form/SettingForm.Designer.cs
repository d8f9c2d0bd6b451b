namespace CymeLio
{
    partial class SettingForm
    {
        private void InitializeComponent()
        {
            this.labelPath = new System.Windows.Forms.Label();
            this.textBoxPath = new System.Windows.Forms.TextBox();
            this.checkBoxDownload = new System.Windows.Forms.CheckBox();
            this.labelDelay = new System.Windows.Forms.Label();
            this.numericDelay = new System.Windows.Forms.NumericUpDown();
            this.labelMaxDownload = new System.Windows.Forms.Label();
            this.numericMaxDownload = new System.Windows.Forms.NumericUpDown();
            this.checkBoxAutoRename = new System.Windows.Forms.CheckBox();
            this.buttonResetNo = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxDownload)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPath
            // 
            this.labelPath.Location = new System.Drawing.Point(12, 15);
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new System.Drawing.Size(150, 20);
            this.labelPath.Text = "Default folder";
            // 
            // textBoxPath
            // 
            this.textBoxPath.Location = new System.Drawing.Point(168, 12);
            this.textBoxPath.Name = "textBoxPath";
            this.textBoxPath.Size = new System.Drawing.Size(260, 21);
            // 
            // checkBoxDownload
            // 
            this.checkBoxDownload.Location = new System.Drawing.Point(12, 42);
            this.checkBoxDownload.Name = "checkBoxDownload";
            this.checkBoxDownload.Size = new System.Drawing.Size(250, 22);
            this.checkBoxDownload.Text = "Download photos";
            // 
            // labelDelay
            // 
            this.labelDelay.Location = new System.Drawing.Point(12, 75);
            this.labelDelay.Name = "labelDelay";
            this.labelDelay.Size = new System.Drawing.Size(150, 20);
            this.labelDelay.Text = "Download delay (s)";
            // 
            // numericDelay
            // 
            this.numericDelay.Location = new System.Drawing.Point(168, 72);
            this.numericDelay.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numericDelay.Name = "numericDelay";
            this.numericDelay.Size = new System.Drawing.Size(80, 21);
            // 
            // labelMaxDownload
            // 
            this.labelMaxDownload.Location = new System.Drawing.Point(12, 105);
            this.labelMaxDownload.Name = "labelMaxDownload";
            this.labelMaxDownload.Size = new System.Drawing.Size(150, 20);
            this.labelMaxDownload.Text = "Parallel downloads";
            // 
            // numericMaxDownload
            // 
            this.numericMaxDownload.Location = new System.Drawing.Point(168, 102);
            this.numericMaxDownload.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericMaxDownload.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericMaxDownload.Name = "numericMaxDownload";
            this.numericMaxDownload.Size = new System.Drawing.Size(80, 21);
            this.numericMaxDownload.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // checkBoxAutoRename
            // 
            this.checkBoxAutoRename.Location = new System.Drawing.Point(12, 132);
            this.checkBoxAutoRename.Name = "checkBoxAutoRename";
            this.checkBoxAutoRename.Size = new System.Drawing.Size(400, 22);
            this.checkBoxAutoRename.Text = "Rename photos as {order}_{no} in the default folder";
            // 
            // buttonResetNo
            // 
            this.buttonResetNo.Location = new System.Drawing.Point(12, 168);
            this.buttonResetNo.Name = "buttonResetNo";
            this.buttonResetNo.Size = new System.Drawing.Size(150, 25);
            this.buttonResetNo.Text = "Reset photo numbers";
            this.buttonResetNo.Click += new System.EventHandler(this.buttonResetNo_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(272, 168);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(353, 168);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.Text = "Cancel";
            // 
            // SettingForm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(442, 205);
            this.Controls.Add(this.labelPath);
            this.Controls.Add(this.textBoxPath);
            this.Controls.Add(this.checkBoxDownload);
            this.Controls.Add(this.labelDelay);
            this.Controls.Add(this.numericDelay);
            this.Controls.Add(this.labelMaxDownload);
            this.Controls.Add(this.numericMaxDownload);
            this.Controls.Add(this.checkBoxAutoRename);
            this.Controls.Add(this.buttonResetNo);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.SettingForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxDownload)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelPath;
        private System.Windows.Forms.TextBox textBoxPath;
        private System.Windows.Forms.CheckBox checkBoxDownload;
        private System.Windows.Forms.Label labelDelay;
        private System.Windows.Forms.NumericUpDown numericDelay;
        private System.Windows.Forms.Label labelMaxDownload;
        private System.Windows.Forms.NumericUpDown numericMaxDownload;
        private System.Windows.Forms.CheckBox checkBoxAutoRename;
        private System.Windows.Forms.Button buttonResetNo;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
