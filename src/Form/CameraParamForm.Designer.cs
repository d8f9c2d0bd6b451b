namespace CymeLio
{
    partial class CameraParamForm
    {
        private void InitializeComponent()
        {
            this.labelShutter = new System.Windows.Forms.Label();
            this.comboBoxShutter = new System.Windows.Forms.ComboBox();
            this.labelAperture = new System.Windows.Forms.Label();
            this.comboBoxAperture = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelShutter
            // 
            this.labelShutter.Location = new System.Drawing.Point(12, 15);
            this.labelShutter.Name = "labelShutter";
            this.labelShutter.Size = new System.Drawing.Size(100, 20);
            this.labelShutter.Text = "Shutter speed";
            // 
            // comboBoxShutter
            // 
            this.comboBoxShutter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShutter.Location = new System.Drawing.Point(118, 12);
            this.comboBoxShutter.Name = "comboBoxShutter";
            this.comboBoxShutter.Size = new System.Drawing.Size(150, 21);
            // 
            // labelAperture
            // 
            this.labelAperture.Location = new System.Drawing.Point(12, 45);
            this.labelAperture.Name = "labelAperture";
            this.labelAperture.Size = new System.Drawing.Size(100, 20);
            this.labelAperture.Text = "Aperture";
            // 
            // comboBoxAperture
            // 
            this.comboBoxAperture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAperture.Location = new System.Drawing.Point(118, 42);
            this.comboBoxAperture.Name = "comboBoxAperture";
            this.comboBoxAperture.Size = new System.Drawing.Size(150, 21);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(112, 78);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(193, 78);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.Text = "Cancel";
            // 
            // CameraParamForm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(282, 115);
            this.Controls.Add(this.labelShutter);
            this.Controls.Add(this.comboBoxShutter);
            this.Controls.Add(this.labelAperture);
            this.Controls.Add(this.comboBoxAperture);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "CameraParamForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Camera parameters";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelShutter;
        private System.Windows.Forms.ComboBox comboBoxShutter;
        private System.Windows.Forms.Label labelAperture;
        private System.Windows.Forms.ComboBox comboBoxAperture;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
