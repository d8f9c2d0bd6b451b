namespace CymeLio
{
    partial class OrderIDForm
    {
        private void InitializeComponent()
        {
            this.labelOrder = new System.Windows.Forms.Label();
            this.textBoxOrder = new System.Windows.Forms.TextBox();
            this.labelPhotoNo = new System.Windows.Forms.Label();
            this.numericPhotoNo = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericPhotoNo)).BeginInit();
            this.SuspendLayout();
            // 
            // labelOrder
            // 
            this.labelOrder.Location = new System.Drawing.Point(12, 15);
            this.labelOrder.Name = "labelOrder";
            this.labelOrder.Size = new System.Drawing.Size(90, 20);
            this.labelOrder.Text = "Order ID";
            // 
            // textBoxOrder
            // 
            this.textBoxOrder.Location = new System.Drawing.Point(108, 12);
            this.textBoxOrder.Name = "textBoxOrder";
            this.textBoxOrder.Size = new System.Drawing.Size(150, 21);
            // 
            // labelPhotoNo
            // 
            this.labelPhotoNo.Location = new System.Drawing.Point(12, 45);
            this.labelPhotoNo.Name = "labelPhotoNo";
            this.labelPhotoNo.Size = new System.Drawing.Size(90, 20);
            this.labelPhotoNo.Text = "Photo no.";
            // 
            // numericPhotoNo
            // 
            this.numericPhotoNo.Location = new System.Drawing.Point(108, 42);
            this.numericPhotoNo.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.numericPhotoNo.Name = "numericPhotoNo";
            this.numericPhotoNo.Size = new System.Drawing.Size(150, 21);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(102, 78);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(183, 78);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.Text = "Cancel";
            // 
            // OrderIDForm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(272, 115);
            this.Controls.Add(this.labelOrder);
            this.Controls.Add(this.textBoxOrder);
            this.Controls.Add(this.labelPhotoNo);
            this.Controls.Add(this.numericPhotoNo);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "OrderIDForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Order ID";
            ((System.ComponentModel.ISupportInitialize)(this.numericPhotoNo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelOrder;
        private System.Windows.Forms.TextBox textBoxOrder;
        private System.Windows.Forms.Label labelPhotoNo;
        private System.Windows.Forms.NumericUpDown numericPhotoNo;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
