namespace TormeLio {

    partial class BrowseChannelDataForm {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseChannelDataForm));
            this.ChannelDataGridView = new System.Windows.Forms.DataGridView();
            this.EnvoyListBox = new System.Windows.Forms.ListBox();
            this.ChannelListBox = new System.Windows.Forms.ListBox();
            this.receiverDevicesLabel = new System.Windows.Forms.Label();
            this.transmittersLabel = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.IncludeAllChannels = new System.Windows.Forms.CheckBox();
            this.DeleteBtn = new System.Windows.Forms.Button();
            this.RefreshButton = new System.Windows.Forms.Button();
            this.ToDate = new System.Windows.Forms.DateTimePicker();
            this.ColSelectBtn = new System.Windows.Forms.Button();
            this.ExcelBtn = new System.Windows.Forms.Button();
            this.IncludeAllDates = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.FromDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forceFullDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FullWeatherLinkExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.exportToExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewEnvoyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.setupCommunicationPortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setUnitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.channelConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.setDateTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setArchiveIntervalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearArchiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setDownloadSpeedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setBarometerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rainCalibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windCupSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windDirCalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.temperatureCalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.humidityCalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAlarmsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.SetAutoDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.weatherlinkExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideControlsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectDataFieldsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.currentReadingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.channelStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.openEventLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ConnToDBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.envoysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.IEHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.AutoDLTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ChannelDataGridView)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ChannelDataGridView
            // 
            this.ChannelDataGridView.AllowUserToAddRows = false;
            this.ChannelDataGridView.AllowUserToDeleteRows = false;
            this.ChannelDataGridView.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ChannelDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.ChannelDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.ChannelDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ChannelDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ChannelDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.ChannelDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ChannelDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.ChannelDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChannelDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.ChannelDataGridView.EnableHeadersVisualStyles = false;
            this.ChannelDataGridView.Location = new System.Drawing.Point(0, 0);
            this.ChannelDataGridView.Margin = new System.Windows.Forms.Padding(6);
            this.ChannelDataGridView.Name = "ChannelDataGridView";
            this.ChannelDataGridView.ReadOnly = true;
            this.ChannelDataGridView.ShowEditingIcon = false;
            this.ChannelDataGridView.Size = new System.Drawing.Size(1028, 518);
            this.ChannelDataGridView.TabIndex = 0;
            this.ChannelDataGridView.SelectionChanged += new System.EventHandler(this.ChannelDataGridView_SelectionChanged);
            // 
            // EnvoyListBox
            // 
            this.EnvoyListBox.FormattingEnabled = true;
            this.EnvoyListBox.Location = new System.Drawing.Point(23, 31);
            this.EnvoyListBox.Name = "EnvoyListBox";
            this.EnvoyListBox.Size = new System.Drawing.Size(222, 108);
            this.EnvoyListBox.TabIndex = 1;
            this.EnvoyListBox.SelectedIndexChanged += new System.EventHandler(this.EnvoyListBox_SelectedIndexChanged);
            // 
            // ChannelListBox
            // 
            this.ChannelListBox.FormattingEnabled = true;
            this.ChannelListBox.Location = new System.Drawing.Point(278, 31);
            this.ChannelListBox.Name = "ChannelListBox";
            this.ChannelListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ChannelListBox.Size = new System.Drawing.Size(256, 108);
            this.ChannelListBox.TabIndex = 3;
            this.ChannelListBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ChannelListBox_MouseClick);
            // 
            // receiverDevicesLabel
            // 
            this.receiverDevicesLabel.AutoSize = true;
            this.receiverDevicesLabel.Location = new System.Drawing.Point(20, 12);
            this.receiverDevicesLabel.Name = "receiverDevicesLabel";
            this.receiverDevicesLabel.Size = new System.Drawing.Size(95, 13);
            this.receiverDevicesLabel.TabIndex = 0;
            this.receiverDevicesLabel.Text = "Receiver Devices:";
            // 
            // transmittersLabel
            // 
            this.transmittersLabel.AutoSize = true;
            this.transmittersLabel.Location = new System.Drawing.Point(275, 12);
            this.transmittersLabel.Name = "transmittersLabel";
            this.transmittersLabel.Size = new System.Drawing.Size(67, 13);
            this.transmittersLabel.TabIndex = 2;
            this.transmittersLabel.Text = "Transmitters:";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.IncludeAllChannels);
            this.splitContainer1.Panel1.Controls.Add(this.DeleteBtn);
            this.splitContainer1.Panel1.Controls.Add(this.RefreshButton);
            this.splitContainer1.Panel1.Controls.Add(this.ToDate);
            this.splitContainer1.Panel1.Controls.Add(this.ColSelectBtn);
            this.splitContainer1.Panel1.Controls.Add(this.ExcelBtn);
            this.splitContainer1.Panel1.Controls.Add(this.IncludeAllDates);
            this.splitContainer1.Panel1.Controls.Add(this.label5);
            this.splitContainer1.Panel1.Controls.Add(this.FromDate);
            this.splitContainer1.Panel1.Controls.Add(this.receiverDevicesLabel);
            this.splitContainer1.Panel1.Controls.Add(this.label4);
            this.splitContainer1.Panel1.Controls.Add(this.transmittersLabel);
            this.splitContainer1.Panel1.Controls.Add(this.EnvoyListBox);
            this.splitContainer1.Panel1.Controls.Add(this.ChannelListBox);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ChannelDataGridView);
            this.splitContainer1.Size = new System.Drawing.Size(1028, 682);
            this.splitContainer1.SplitterDistance = 162;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 1;
            // 
            // IncludeAllChannels
            // 
            this.IncludeAllChannels.AutoSize = true;
            this.IncludeAllChannels.Location = new System.Drawing.Point(571, 115);
            this.IncludeAllChannels.Name = "IncludeAllChannels";
            this.IncludeAllChannels.Size = new System.Drawing.Size(130, 17);
            this.IncludeAllChannels.TabIndex = 11;
            this.IncludeAllChannels.Text = "Include all transmitters";
            this.IncludeAllChannels.UseVisualStyleBackColor = true;
            this.IncludeAllChannels.CheckedChanged += new System.EventHandler(this.IncludeAllChannels_CheckedChanged);
            // 
            // DeleteBtn
            // 
            this.DeleteBtn.Location = new System.Drawing.Point(906, 91);
            this.DeleteBtn.Name = "DeleteBtn";
            this.DeleteBtn.Size = new System.Drawing.Size(106, 32);
            this.DeleteBtn.TabIndex = 10;
            this.DeleteBtn.Text = "Delete Records";
            this.DeleteBtn.UseVisualStyleBackColor = true;
            this.DeleteBtn.Click += new System.EventHandler(this.DeleteBtn_Click);
            // 
            // RefreshButton
            // 
            this.RefreshButton.Location = new System.Drawing.Point(784, 91);
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.Size = new System.Drawing.Size(106, 32);
            this.RefreshButton.TabIndex = 9;
            this.RefreshButton.Text = "Refresh";
            this.RefreshButton.UseVisualStyleBackColor = true;
            this.RefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // ToDate
            // 
            this.ToDate.CustomFormat = "MM/dd/yyyy";
            this.ToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ToDate.Location = new System.Drawing.Point(595, 52);
            this.ToDate.Name = "ToDate";
            this.ToDate.Size = new System.Drawing.Size(139, 20);
            this.ToDate.TabIndex = 5;
            this.ToDate.Value = new System.DateTime(2010, 9, 2, 0, 0, 0, 0);
            // 
            // ColSelectBtn
            // 
            this.ColSelectBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ColSelectBtn.Location = new System.Drawing.Point(784, 42);
            this.ColSelectBtn.Name = "ColSelectBtn";
            this.ColSelectBtn.Size = new System.Drawing.Size(106, 32);
            this.ColSelectBtn.TabIndex = 7;
            this.ColSelectBtn.Text = "Select Data Fields";
            this.ColSelectBtn.UseVisualStyleBackColor = true;
            this.ColSelectBtn.Click += new System.EventHandler(this.ColSelectBtn_Click);
            // 
            // ExcelBtn
            // 
            this.ExcelBtn.Location = new System.Drawing.Point(906, 42);
            this.ExcelBtn.Name = "ExcelBtn";
            this.ExcelBtn.Size = new System.Drawing.Size(106, 32);
            this.ExcelBtn.TabIndex = 8;
            this.ExcelBtn.Text = "Export to Excel";
            this.ExcelBtn.UseVisualStyleBackColor = true;
            this.ExcelBtn.Click += new System.EventHandler(this.ExcelBtn_Click);
            // 
            // IncludeAllDates
            // 
            this.IncludeAllDates.AutoSize = true;
            this.IncludeAllDates.Location = new System.Drawing.Point(571, 92);
            this.IncludeAllDates.Name = "IncludeAllDates";
            this.IncludeAllDates.Size = new System.Drawing.Size(103, 17);
            this.IncludeAllDates.TabIndex = 6;
            this.IncludeAllDates.Text = "Include all dates";
            this.IncludeAllDates.UseVisualStyleBackColor = true;
            this.IncludeAllDates.CheckedChanged += new System.EventHandler(this.IncludeAllDates_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(568, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(23, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "To:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FromDate
            // 
            this.FromDate.CustomFormat = "MM/dd/yyyy";
            this.FromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.FromDate.Location = new System.Drawing.Point(595, 28);
            this.FromDate.Name = "FromDate";
            this.FromDate.Size = new System.Drawing.Size(139, 20);
            this.FromDate.TabIndex = 4;
            this.FromDate.Value = new System.DateTime(2010, 9, 2, 0, 0, 0, 0);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(558, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "From:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.setupToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.databaseToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1028, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.downloadToolStripMenuItem,
            this.forceFullDownloadToolStripMenuItem,
            this.FullWeatherLinkExportToolStripMenuItem,
            this.toolStripSeparator1,
            this.importToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.toolStripSeparator8,
            this.exportToExcelToolStripMenuItem,
            this.toolStripSeparator6,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // downloadToolStripMenuItem
            // 
            this.downloadToolStripMenuItem.Name = "downloadToolStripMenuItem";
            this.downloadToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.downloadToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.downloadToolStripMenuItem.Text = "Download";
            this.downloadToolStripMenuItem.Click += new System.EventHandler(this.downloadToolStripMenuItem_Click);
            // 
            // forceFullDownloadToolStripMenuItem
            // 
            this.forceFullDownloadToolStripMenuItem.Name = "forceFullDownloadToolStripMenuItem";
            this.forceFullDownloadToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.forceFullDownloadToolStripMenuItem.Text = "Force Full Download";
            this.forceFullDownloadToolStripMenuItem.Click += new System.EventHandler(this.forceFullDownloadToolStripMenuItem_Click);
            // 
            // FullWeatherLinkExportToolStripMenuItem
            // 
            this.FullWeatherLinkExportToolStripMenuItem.Name = "FullWeatherLinkExportToolStripMenuItem";
            this.FullWeatherLinkExportToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.FullWeatherLinkExportToolStripMenuItem.Text = "Full WeatherLink Export";
            this.FullWeatherLinkExportToolStripMenuItem.Click += new System.EventHandler(this.FullWeatherLinkExportToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(185, 6);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.importToolStripMenuItem.Text = "Database Import";
            this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.exportToolStripMenuItem.Text = "Database Export";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(185, 6);
            // 
            // exportToExcelToolStripMenuItem
            // 
            this.exportToExcelToolStripMenuItem.Name = "exportToExcelToolStripMenuItem";
            this.exportToExcelToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.exportToExcelToolStripMenuItem.Text = "Export to Excel";
            this.exportToExcelToolStripMenuItem.Click += new System.EventHandler(this.exportToExcelToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(185, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // setupToolStripMenuItem
            // 
            this.setupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewEnvoyToolStripMenuItem,
            this.toolStripSeparator3,
            this.setupCommunicationPortToolStripMenuItem,
            this.setUnitsToolStripMenuItem,
            this.toolStripSeparator4,
            this.channelConfigurationToolStripMenuItem,
            this.toolStripSeparator5,
            this.setDateTimeToolStripMenuItem,
            this.setArchiveIntervalToolStripMenuItem,
            this.clearArchiveToolStripMenuItem,
            this.setDownloadSpeedToolStripMenuItem,
            this.setBarometerToolStripMenuItem,
            this.rainCalibrationToolStripMenuItem,
            this.windCupSizeToolStripMenuItem,
            this.windDirCalToolStripMenuItem,
            this.temperatureCalToolStripMenuItem,
            this.humidityCalToolStripMenuItem,
            this.setAlarmsToolStripMenuItem,
            this.toolStripSeparator9,
            this.SetAutoDownloadToolStripMenuItem,
            this.weatherlinkExportToolStripMenuItem});
            this.setupToolStripMenuItem.Name = "setupToolStripMenuItem";
            this.setupToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.setupToolStripMenuItem.Text = "Setup";
            // 
            // addNewEnvoyToolStripMenuItem
            // 
            this.addNewEnvoyToolStripMenuItem.Name = "addNewEnvoyToolStripMenuItem";
            this.addNewEnvoyToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.addNewEnvoyToolStripMenuItem.Text = "Add New Receiver...";
            this.addNewEnvoyToolStripMenuItem.Click += new System.EventHandler(this.addNewEnvoyToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(219, 6);
            // 
            // setupCommunicationPortToolStripMenuItem
            // 
            this.setupCommunicationPortToolStripMenuItem.Name = "setupCommunicationPortToolStripMenuItem";
            this.setupCommunicationPortToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.setupCommunicationPortToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.setupCommunicationPortToolStripMenuItem.Text = "Communication Port";
            this.setupCommunicationPortToolStripMenuItem.Click += new System.EventHandler(this.setupCommunicationPortToolStripMenuItem_Click);
            // 
            // setUnitsToolStripMenuItem
            // 
            this.setUnitsToolStripMenuItem.Name = "setUnitsToolStripMenuItem";
            this.setUnitsToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.setUnitsToolStripMenuItem.Text = "Set Units";
            this.setUnitsToolStripMenuItem.Click += new System.EventHandler(this.setUnitsToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(219, 6);
            // 
            // channelConfigurationToolStripMenuItem
            // 
            this.channelConfigurationToolStripMenuItem.Name = "channelConfigurationToolStripMenuItem";
            this.channelConfigurationToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.channelConfigurationToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.channelConfigurationToolStripMenuItem.Text = "Receiver Configuration";
            this.channelConfigurationToolStripMenuItem.Click += new System.EventHandler(this.channelConfigurationToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(219, 6);
            // 
            // setDateTimeToolStripMenuItem
            // 
            this.setDateTimeToolStripMenuItem.Name = "setDateTimeToolStripMenuItem";
            this.setDateTimeToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.setDateTimeToolStripMenuItem.Text = "Set Date && Time";
            this.setDateTimeToolStripMenuItem.Click += new System.EventHandler(this.setDateTimeToolStripMenuItem_Click);
            // 
            // setArchiveIntervalToolStripMenuItem
            // 
            this.setArchiveIntervalToolStripMenuItem.Name = "setArchiveIntervalToolStripMenuItem";
            this.setArchiveIntervalToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.setArchiveIntervalToolStripMenuItem.Text = "Set Archive Interval";
            this.setArchiveIntervalToolStripMenuItem.Click += new System.EventHandler(this.setArchiveIntervalToolStripMenuItem_Click);
            // 
            // clearArchiveToolStripMenuItem
            // 
            this.clearArchiveToolStripMenuItem.Name = "clearArchiveToolStripMenuItem";
            this.clearArchiveToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.clearArchiveToolStripMenuItem.Text = "Clear Archive Memory";
            this.clearArchiveToolStripMenuItem.Click += new System.EventHandler(this.clearArchiveToolStripMenuItem_Click);
            // 
            // setDownloadSpeedToolStripMenuItem
            // 
            this.setDownloadSpeedToolStripMenuItem.Name = "setDownloadSpeedToolStripMenuItem";
            this.setDownloadSpeedToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.setDownloadSpeedToolStripMenuItem.Text = "Set Download Speed";
            this.setDownloadSpeedToolStripMenuItem.Click += new System.EventHandler(this.setDownloadSpeedToolStripMenuItem_Click);
            // 
            // setBarometerToolStripMenuItem
            // 
            this.setBarometerToolStripMenuItem.Name = "setBarometerToolStripMenuItem";
            this.setBarometerToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.setBarometerToolStripMenuItem.Text = "Set Barometer";
            this.setBarometerToolStripMenuItem.Click += new System.EventHandler(this.setBarometerToolStripMenuItem_Click);
            // 
            // rainCalibrationToolStripMenuItem
            // 
            this.rainCalibrationToolStripMenuItem.Name = "rainCalibrationToolStripMenuItem";
            this.rainCalibrationToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.rainCalibrationToolStripMenuItem.Text = "Rain Collector Increment";
            this.rainCalibrationToolStripMenuItem.Click += new System.EventHandler(this.rainCalibrationToolStripMenuItem_Click);
            // 
            // windCupSizeToolStripMenuItem
            // 
            this.windCupSizeToolStripMenuItem.Name = "windCupSizeToolStripMenuItem";
            this.windCupSizeToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.windCupSizeToolStripMenuItem.Text = "Wind Cup Size";
            this.windCupSizeToolStripMenuItem.Click += new System.EventHandler(this.windCupSizeToolStripMenuItem_Click);
            // 
            // windDirCalToolStripMenuItem
            // 
            this.windDirCalToolStripMenuItem.Name = "windDirCalToolStripMenuItem";
            this.windDirCalToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.windDirCalToolStripMenuItem.Text = "Wind Direction Calibration";
            this.windDirCalToolStripMenuItem.Click += new System.EventHandler(this.windDirCalToolStripMenuItem_Click);
            // 
            // temperatureCalToolStripMenuItem
            // 
            this.temperatureCalToolStripMenuItem.Name = "temperatureCalToolStripMenuItem";
            this.temperatureCalToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.temperatureCalToolStripMenuItem.Text = "Temperature Calibration";
            this.temperatureCalToolStripMenuItem.Click += new System.EventHandler(this.temperatureCalToolStripMenuItem_Click);
            // 
            // humidityCalToolStripMenuItem
            // 
            this.humidityCalToolStripMenuItem.Name = "humidityCalToolStripMenuItem";
            this.humidityCalToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.humidityCalToolStripMenuItem.Text = "Humidity Calibration";
            this.humidityCalToolStripMenuItem.Click += new System.EventHandler(this.humidityCalToolStripMenuItem_Click);
            // 
            // setAlarmsToolStripMenuItem
            // 
            this.setAlarmsToolStripMenuItem.Name = "setAlarmsToolStripMenuItem";
            this.setAlarmsToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.setAlarmsToolStripMenuItem.Text = "Set Alarms";
            this.setAlarmsToolStripMenuItem.Click += new System.EventHandler(this.setAlarmsToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(219, 6);
            // 
            // SetAutoDownloadToolStripMenuItem
            // 
            this.SetAutoDownloadToolStripMenuItem.Name = "SetAutoDownloadToolStripMenuItem";
            this.SetAutoDownloadToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.SetAutoDownloadToolStripMenuItem.Text = "Configure Automatic Download";
            this.SetAutoDownloadToolStripMenuItem.Click += new System.EventHandler(this.SetAutoDownloadToolStripMenuItem_Click);
            // 
            // weatherlinkExportToolStripMenuItem
            // 
            this.weatherlinkExportToolStripMenuItem.Name = "weatherlinkExportToolStripMenuItem";
            this.weatherlinkExportToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.weatherlinkExportToolStripMenuItem.Text = "WeatherLink Export Profile";
            this.weatherlinkExportToolStripMenuItem.Click += new System.EventHandler(this.weatherlinkExportToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem,
            this.hideControlsToolStripMenuItem,
            this.selectDataFieldsToolStripMenuItem,
            this.toolStripSeparator7,
            this.currentReadingsToolStripMenuItem,
            this.channelStatusToolStripMenuItem,
            this.toolStripSeparator10,
            this.openEventLogToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // hideControlsToolStripMenuItem
            // 
            this.hideControlsToolStripMenuItem.Name = "hideControlsToolStripMenuItem";
            this.hideControlsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.hideControlsToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.hideControlsToolStripMenuItem.Text = "Hide Controls";
            this.hideControlsToolStripMenuItem.Click += new System.EventHandler(this.hideControlsToolStripMenuItem_Click);
            // 
            // selectDataFieldsToolStripMenuItem
            // 
            this.selectDataFieldsToolStripMenuItem.Name = "selectDataFieldsToolStripMenuItem";
            this.selectDataFieldsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.selectDataFieldsToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.selectDataFieldsToolStripMenuItem.Text = "Select Data Fields...";
            this.selectDataFieldsToolStripMenuItem.Click += new System.EventHandler(this.selectDataFieldsToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(187, 6);
            // 
            // currentReadingsToolStripMenuItem
            // 
            this.currentReadingsToolStripMenuItem.Name = "currentReadingsToolStripMenuItem";
            this.currentReadingsToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.currentReadingsToolStripMenuItem.Text = "Current Readings...";
            this.currentReadingsToolStripMenuItem.Click += new System.EventHandler(this.currentReadingsToolStripMenuItem_Click);
            // 
            // channelStatusToolStripMenuItem
            // 
            this.channelStatusToolStripMenuItem.Name = "channelStatusToolStripMenuItem";
            this.channelStatusToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.channelStatusToolStripMenuItem.Text = "Transmitter Status...";
            this.channelStatusToolStripMenuItem.Click += new System.EventHandler(this.channelStatusToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(187, 6);
            // 
            // openEventLogToolStripMenuItem
            // 
            this.openEventLogToolStripMenuItem.Name = "openEventLogToolStripMenuItem";
            this.openEventLogToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.openEventLogToolStripMenuItem.Text = "Open Event Log";
            this.openEventLogToolStripMenuItem.Click += new System.EventHandler(this.openEventLogToolStripMenuItem_Click);
            // 
            // databaseToolStripMenuItem
            // 
            this.databaseToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConnToDBToolStripMenuItem,
            this.toolStripSeparator2,
            this.envoysToolStripMenuItem});
            this.databaseToolStripMenuItem.Name = "databaseToolStripMenuItem";
            this.databaseToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.databaseToolStripMenuItem.Text = "Database";
            // 
            // ConnToDBToolStripMenuItem
            // 
            this.ConnToDBToolStripMenuItem.Name = "ConnToDBToolStripMenuItem";
            this.ConnToDBToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.ConnToDBToolStripMenuItem.Text = "Connect to Database";
            this.ConnToDBToolStripMenuItem.Click += new System.EventHandler(this.ConnToDBToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(173, 6);
            // 
            // envoysToolStripMenuItem
            // 
            this.envoysToolStripMenuItem.Name = "envoysToolStripMenuItem";
            this.envoysToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.envoysToolStripMenuItem.Text = "Receiver Devices";
            this.envoysToolStripMenuItem.Click += new System.EventHandler(this.envoysToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IEHelpToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // IEHelpToolStripMenuItem
            // 
            this.IEHelpToolStripMenuItem.Name = "IEHelpToolStripMenuItem";
            this.IEHelpToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.IEHelpToolStripMenuItem.Text = "Help Topics                    F1";
            this.IEHelpToolStripMenuItem.Click += new System.EventHandler(this.IEHelpToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.aboutToolStripMenuItem.Text = "About Weather Data Transfer Utility";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = ".\\WDTU Help.chm";
            // 
            // AutoDLTimer
            // 
            this.AutoDLTimer.Interval = 60000;
            this.AutoDLTimer.Tick += new System.EventHandler(this.AutoDLTimer_Tick);
            // 
            // BrowseChannelDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1028, 706);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.helpProvider.SetHelpKeyword(this, "");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TableOfContents);
            this.helpProvider.SetHelpString(this, "");
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BrowseChannelDataForm";
            this.helpProvider.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Weather Data Transfer Utility for Envoy8X";
            this.Load += new System.EventHandler(this.BrowseChannelDataForm_Load);
            this.Shown += new System.EventHandler(this.BrowseChannelDataForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BrowseChannelDataForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.ChannelDataGridView)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView ChannelDataGridView;
        private System.Windows.Forms.ListBox EnvoyListBox;
        private System.Windows.Forms.ListBox ChannelListBox;
        private System.Windows.Forms.Label receiverDevicesLabel;
        private System.Windows.Forms.Label transmittersLabel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button ExcelBtn;
        private System.Windows.Forms.CheckBox IncludeAllDates;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker FromDate;
        private System.Windows.Forms.DateTimePicker ToDate;
        private System.Windows.Forms.Button ColSelectBtn;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addNewEnvoyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem channelConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setupCommunicationPortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setDateTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setArchiveIntervalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearArchiveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setDownloadSpeedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setBarometerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rainCalibrationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windCupSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windDirCalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem temperatureCalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem humidityCalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setUnitsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setAlarmsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideControlsToolStripMenuItem;
        private System.Windows.Forms.Button RefreshButton;
        private System.Windows.Forms.ToolStripMenuItem selectDataFieldsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToExcelToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.Button DeleteBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem currentReadingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem channelStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem IEHelpToolStripMenuItem;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem databaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ConnToDBToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem weatherlinkExportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem forceFullDownloadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem envoysToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.CheckBox IncludeAllChannels;
        private System.Windows.Forms.ToolStripMenuItem FullWeatherLinkExportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SetAutoDownloadToolStripMenuItem;
        private System.Windows.Forms.Timer AutoDLTimer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem openEventLogToolStripMenuItem;
    }
}
