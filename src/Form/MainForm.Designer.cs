namespace CymeLio {
    partial class MainForm {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer1 = new XPTable.Renderers.DragDropRenderer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxMonitor = new System.Windows.Forms.CheckBox();
            this.cameraParamButton = new System.Windows.Forms.Button();
            this.buttonSetting = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonScan = new System.Windows.Forms.Button();
            this.table1 = new XPTable.Models.Table();
            this.columnModel1 = new XPTable.Models.ColumnModel();
            this.device = new XPTable.Models.TextColumn();
            this.textColumn1 = new XPTable.Models.TextColumn();
            this.textColumn2 = new XPTable.Models.TextColumn();
            this.textColumn3 = new XPTable.Models.TextColumn();
            this.buttonColumn1 = new XPTable.Models.ButtonColumn();
            this.textColumn5 = new XPTable.Models.TextColumn();
            this.appStartButtonColumn = new XPTable.Models.ButtonColumn();
            this.ConnectionColumn = new XPTable.Models.TextColumn();
            this.numberColumn1 = new XPTable.Models.NumberColumn();
            this.textColumn6 = new XPTable.Models.TextColumn();
            this.tableModel1 = new XPTable.Models.TableModel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.startListeningMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accessPasswordMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlyJPGMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlyRawMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bothMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orderIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetAllPhotoNumbersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.msgPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusListCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.table1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.msgPanel.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.checkBoxMonitor);
            this.panel1.Controls.Add(this.cameraParamButton);
            this.panel1.Controls.Add(this.buttonSetting);
            this.panel1.Controls.Add(this.addButton);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.buttonScan);
            this.panel1.Name = "panel1";
            // 
            // checkBoxMonitor
            // 
            resources.ApplyResources(this.checkBoxMonitor, "checkBoxMonitor");
            this.checkBoxMonitor.Checked = true;
            this.checkBoxMonitor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMonitor.Name = "checkBoxMonitor";
            this.checkBoxMonitor.UseVisualStyleBackColor = true;
            this.checkBoxMonitor.CheckedChanged += new System.EventHandler(this.checkBoxMonitor_CheckedChanged);
            // 
            // cameraParamButton
            // 
            resources.ApplyResources(this.cameraParamButton, "cameraParamButton");
            this.cameraParamButton.Name = "cameraParamButton";
            this.cameraParamButton.UseVisualStyleBackColor = true;
            this.cameraParamButton.Click += new System.EventHandler(this.cameraParamButton_Click);
            // 
            // buttonSetting
            // 
            resources.ApplyResources(this.buttonSetting, "buttonSetting");
            this.buttonSetting.Name = "buttonSetting";
            this.buttonSetting.UseVisualStyleBackColor = true;
            this.buttonSetting.Click += new System.EventHandler(this.button4_Click);
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "addButton");
            this.addButton.Name = "addButton";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonScan
            // 
            resources.ApplyResources(this.buttonScan, "buttonScan");
            this.buttonScan.Name = "buttonScan";
            this.buttonScan.UseVisualStyleBackColor = true;
            this.buttonScan.Click += new System.EventHandler(this.buttonScan_Click);
            // 
            // table1
            // 
            resources.ApplyResources(this.table1, "table1");
            this.table1.BorderColor = System.Drawing.Color.Black;
            this.table1.ColumnModel = this.columnModel1;
            this.table1.DataMember = null;
            this.table1.DataSourceColumnBinder = dataSourceColumnBinder1;
            dragDropRenderer1.ForeColor = System.Drawing.Color.Red;
            this.table1.DragDropRenderer = dragDropRenderer1;
            this.table1.EnableToolTips = true;
            this.table1.GridLinesContrainedToData = false;
            this.table1.HeaderFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.table1.Name = "table1";
            this.table1.TableModel = this.tableModel1;
            this.table1.ToolTipShowAlways = true;
            this.table1.UnfocusedBorderColor = System.Drawing.Color.Black;
            this.table1.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.table1_CellButtonClicked);
            this.table1.Click += new System.EventHandler(this.table1_Click);
            this.table1.Paint += new System.Windows.Forms.PaintEventHandler(this.table1_Paint);
            this.table1.Resize += new System.EventHandler(this.table1_Resize);
            // 
            // columnModel1
            // 
            this.columnModel1.Columns.AddRange(new XPTable.Models.Column[] {
            this.device,
            this.textColumn1,
            this.textColumn2,
            this.textColumn3,
            this.buttonColumn1,
            this.textColumn5,
            this.appStartButtonColumn,
            this.ConnectionColumn,
            this.numberColumn1,
            this.textColumn6});
            // 
            // device
            // 
            resources.ApplyResources(this.device, "device");
            this.device.Editable = false;
            this.device.IsTextTrimmed = false;
            // 
            // textColumn1
            // 
            resources.ApplyResources(this.textColumn1, "textColumn1");
            this.textColumn1.IsTextTrimmed = false;
            // 
            // textColumn2
            // 
            resources.ApplyResources(this.textColumn2, "textColumn2");
            this.textColumn2.IsTextTrimmed = false;
            // 
            // textColumn3
            // 
            resources.ApplyResources(this.textColumn3, "textColumn3");
            this.textColumn3.IsTextTrimmed = false;
            // 
            // buttonColumn1
            // 
            resources.ApplyResources(this.buttonColumn1, "buttonColumn1");
            this.buttonColumn1.IsTextTrimmed = false;
            // 
            // textColumn5
            // 
            resources.ApplyResources(this.textColumn5, "textColumn5");
            this.textColumn5.IsTextTrimmed = false;
            // 
            // appStartButtonColumn
            // 
            resources.ApplyResources(this.appStartButtonColumn, "appStartButtonColumn");
            this.appStartButtonColumn.IsTextTrimmed = true;
            // 
            // ConnectionColumn
            // 
            resources.ApplyResources(this.ConnectionColumn, "ConnectionColumn");
            this.ConnectionColumn.IsTextTrimmed = false;
            // 
            // numberColumn1
            // 
            resources.ApplyResources(this.numberColumn1, "numberColumn1");
            this.numberColumn1.IsTextTrimmed = false;
            // 
            // textColumn6
            // 
            resources.ApplyResources(this.textColumn6, "textColumn6");
            this.textColumn6.IsTextTrimmed = false;
            // 
            // tableModel1
            // 
            this.tableModel1.RowHeight = 20;
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startListeningMenuItem,
            this.accessPasswordMenuItem,
            this.downloadFolderMenuItem,
            this.filterMenuItem,
            this.orderIDToolStripMenuItem,
            this.resetAllPhotoNumbersToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.contextMenuStrip1.Opened += new System.EventHandler(this.contextMenuStrip1_Opened);
            // 
            // startListeningMenuItem
            // 
            resources.ApplyResources(this.startListeningMenuItem, "startListeningMenuItem");
            this.startListeningMenuItem.Name = "startListeningMenuItem";
            this.startListeningMenuItem.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // accessPasswordMenuItem
            // 
            resources.ApplyResources(this.accessPasswordMenuItem, "accessPasswordMenuItem");
            this.accessPasswordMenuItem.Name = "accessPasswordMenuItem";
            this.accessPasswordMenuItem.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // downloadFolderMenuItem
            // 
            resources.ApplyResources(this.downloadFolderMenuItem, "downloadFolderMenuItem");
            this.downloadFolderMenuItem.Name = "downloadFolderMenuItem";
            this.downloadFolderMenuItem.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // filterMenuItem
            // 
            resources.ApplyResources(this.filterMenuItem, "filterMenuItem");
            this.filterMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onlyJPGMenuItem,
            this.onlyRawMenuItem,
            this.bothMenuItem});
            this.filterMenuItem.Name = "filterMenuItem";
            this.filterMenuItem.DropDownOpening += new System.EventHandler(this.filterMenuItem_DropDownOpening);
            this.filterMenuItem.Click += new System.EventHandler(this.filterMenuItem_Click);
            // 
            // onlyJPGMenuItem
            // 
            resources.ApplyResources(this.onlyJPGMenuItem, "onlyJPGMenuItem");
            this.onlyJPGMenuItem.CheckOnClick = true;
            this.onlyJPGMenuItem.Name = "onlyJPGMenuItem";
            this.onlyJPGMenuItem.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // onlyRawMenuItem
            // 
            resources.ApplyResources(this.onlyRawMenuItem, "onlyRawMenuItem");
            this.onlyRawMenuItem.CheckOnClick = true;
            this.onlyRawMenuItem.Name = "onlyRawMenuItem";
            this.onlyRawMenuItem.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // bothMenuItem
            // 
            resources.ApplyResources(this.bothMenuItem, "bothMenuItem");
            this.bothMenuItem.CheckOnClick = true;
            this.bothMenuItem.Name = "bothMenuItem";
            this.bothMenuItem.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // orderIDToolStripMenuItem
            // 
            resources.ApplyResources(this.orderIDToolStripMenuItem, "orderIDToolStripMenuItem");
            this.orderIDToolStripMenuItem.Name = "orderIDToolStripMenuItem";
            this.orderIDToolStripMenuItem.Click += new System.EventHandler(this.orderIDToolStripMenuItem_Click);
            // 
            // resetAllPhotoNumbersToolStripMenuItem
            // 
            resources.ApplyResources(this.resetAllPhotoNumbersToolStripMenuItem, "resetAllPhotoNumbersToolStripMenuItem");
            this.resetAllPhotoNumbersToolStripMenuItem.Name = "resetAllPhotoNumbersToolStripMenuItem";
            this.resetAllPhotoNumbersToolStripMenuItem.Click += new System.EventHandler(this.resetAllPhotoNumbersToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // msgPanel
            // 
            resources.ApplyResources(this.msgPanel, "msgPanel");
            this.msgPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.msgPanel.Controls.Add(this.label1);
            this.msgPanel.Name = "msgPanel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // timer1
            // 
            this.timer1.Interval = 20000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusListCount,
            this.toolStripStatusLabelMessage});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusListCount
            // 
            resources.ApplyResources(this.toolStripStatusListCount, "toolStripStatusListCount");
            this.toolStripStatusListCount.Name = "toolStripStatusListCount";
            // 
            // toolStripStatusLabelMessage
            // 
            resources.ApplyResources(this.toolStripStatusLabelMessage, "toolStripStatusLabelMessage");
            this.toolStripStatusLabelMessage.Name = "toolStripStatusLabelMessage";
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.msgPanel);
            this.Controls.Add(this.table1);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.table1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.msgPanel.ResumeLayout(false);
            this.msgPanel.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button buttonScan;
        private XPTable.Models.Table table1;
        private XPTable.Models.ColumnModel columnModel1;
        private XPTable.Models.TextColumn device;
        private XPTable.Models.TextColumn textColumn1;
        private XPTable.Models.TextColumn textColumn2;
        private XPTable.Models.TextColumn textColumn3;
        private XPTable.Models.TableModel tableModel1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem startListeningMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accessPasswordMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadFolderMenuItem;
        private System.Windows.Forms.Panel msgPanel;
        private System.Windows.Forms.Label label1;
        private XPTable.Models.TextColumn textColumn5;
        private XPTable.Models.ButtonColumn buttonColumn1;
        private XPTable.Models.ButtonColumn appStartButtonColumn;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private XPTable.Models.TextColumn ConnectionColumn;
        private System.Windows.Forms.Button buttonSetting;
        private System.Windows.Forms.ToolStripMenuItem filterMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onlyJPGMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onlyRawMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bothMenuItem;
        private System.Windows.Forms.ToolStripMenuItem orderIDToolStripMenuItem;
        private XPTable.Models.TextColumn textColumn6;
        private System.Windows.Forms.Button cameraParamButton;
        private System.Windows.Forms.CheckBox checkBoxMonitor;
        private System.Windows.Forms.ToolStripMenuItem resetAllPhotoNumbersToolStripMenuItem;
        private XPTable.Models.NumberColumn numberColumn1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusListCount;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMessage;
    }
}
