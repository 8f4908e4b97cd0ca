namespace VAr_Min_Companion_Software
{
    partial class mdiVArMin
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mdiVArMin));
            this.mnuMDI = new System.Windows.Forms.MenuStrip();
            this.toolStrip_cboVArMin = new System.Windows.Forms.ToolStripComboBox();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vArMinVX1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.singlePhaseVer819BelowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.singlePhaseVer820AboveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.threePhaseToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.vArMinVT2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vArMinDT1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.singlePhaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.threePhaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.databaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.baudToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.B115ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.B57ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.B38ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.B19ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.B96ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.B48ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.B24ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.B12ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tCPIPSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.maintenanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.firmwareUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageSerialNumbersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tempUnitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fahrenheitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.centigradeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testSCADATableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testTimingTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testReturnToAutoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testMoonfaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.historicalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.operationsLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trendingRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.reportProgramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.instantaneousToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.harmonicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.simulatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.appDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveDatabasesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSupportFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.releaseNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ssMDI = new System.Windows.Forms.StatusStrip();
            this.tss0 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tss1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tss3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tss2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tss4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tmrRead = new System.Windows.Forms.Timer(this.components);
            this.ttVArMin = new System.Windows.Forms.ToolTip(this.components);
            this.lblBackDoor = new System.Windows.Forms.Label();
            this.mnuMDI.SuspendLayout();
            this.ssMDI.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMDI
            // 
            this.mnuMDI.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnuMDI.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStrip_cboVArMin,
            this.fileToolStripMenuItem,
            this.communicationToolStripMenuItem,
            this.configToolStripMenuItem,
            this.historicalToolStripMenuItem,
            this.instantaneousToolStripMenuItem,
            this.harmonicsToolStripMenuItem,
            this.simulatorToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mnuMDI.Location = new System.Drawing.Point(0, 0);
            this.mnuMDI.Name = "mnuMDI";
            this.mnuMDI.ShowItemToolTips = true;
            this.mnuMDI.Size = new System.Drawing.Size(1254, 24);
            this.mnuMDI.TabIndex = 1;
            this.mnuMDI.Text = "menuStrip1";
            // 
            // toolStrip_cboVArMin
            // 
            this.toolStrip_cboVArMin.BackColor = System.Drawing.Color.Cornsilk;
            this.toolStrip_cboVArMin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStrip_cboVArMin.Name = "toolStrip_cboVArMin";
            this.toolStrip_cboVArMin.Size = new System.Drawing.Size(268, 23);
            this.toolStrip_cboVArMin.Visible = false;
            this.toolStrip_cboVArMin.SelectedIndexChanged += new System.EventHandler(this.toolStrip_cboVArMin_SelectedIndexChanged);
            this.toolStrip_cboVArMin.Click += new System.EventHandler(this.toolStrip_cboVArMin_Click);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oldToolStripMenuItem,
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.readToolStripMenuItem,
            this.toolStripMenuItem6,
            this.databaseToolStripMenuItem,
            this.resetToolStripMenuItem1,
            this.toolStripMenuItem5,
            this.exitToolStripMenuItem,
            this.excelToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(93, 20);
            this.fileToolStripMenuItem.Text = "Configuration";
            this.fileToolStripMenuItem.ToolTipText = "Set up VAr-Min Configurations";
            // 
            // oldToolStripMenuItem
            // 
            this.oldToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vArMinVX1ToolStripMenuItem,
            this.vArMinVT2ToolStripMenuItem,
            this.vArMinDT1ToolStripMenuItem});
            this.oldToolStripMenuItem.Name = "oldToolStripMenuItem";
            this.oldToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.oldToolStripMenuItem.Text = "New";
            this.oldToolStripMenuItem.ToolTipText = "Load default VAr-Min configuration";
            this.oldToolStripMenuItem.Visible = false;
            this.oldToolStripMenuItem.Click += new System.EventHandler(this.oldToolStripMenuItem_Click);
            // 
            // vArMinVX1ToolStripMenuItem
            // 
            this.vArMinVX1ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.singlePhaseVer819BelowToolStripMenuItem,
            this.singlePhaseVer820AboveToolStripMenuItem,
            this.threePhaseToolStripMenuItem1});
            this.vArMinVX1ToolStripMenuItem.Name = "vArMinVX1ToolStripMenuItem";
            this.vArMinVX1ToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.vArMinVX1ToolStripMenuItem.Text = "VAr-Min VX1";
            this.vArMinVX1ToolStripMenuItem.ToolTipText = "VAr-Min VX1\r\n\r\nIncludes: \r\nSR1\r\nSR2\r\nZV3";
            this.vArMinVX1ToolStripMenuItem.Click += new System.EventHandler(this.vArMinVX1ToolStripMenuItem_Click);
            // 
            // singlePhaseVer819BelowToolStripMenuItem
            // 
            this.singlePhaseVer819BelowToolStripMenuItem.Name = "singlePhaseVer819BelowToolStripMenuItem";
            this.singlePhaseVer819BelowToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.singlePhaseVer819BelowToolStripMenuItem.Text = "Single Phase - Ver 8.19 and Below";
            this.singlePhaseVer819BelowToolStripMenuItem.ToolTipText = "Includes: \r\nSR1\r\nSR2\r\nZV3";
            this.singlePhaseVer819BelowToolStripMenuItem.Click += new System.EventHandler(this.singlePhaseVer819BelowToolStripMenuItem_Click);
            // 
            // singlePhaseVer820AboveToolStripMenuItem
            // 
            this.singlePhaseVer820AboveToolStripMenuItem.Name = "singlePhaseVer820AboveToolStripMenuItem";
            this.singlePhaseVer820AboveToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.singlePhaseVer820AboveToolStripMenuItem.Text = "Single Phase - Ver 8.20 and Above";
            this.singlePhaseVer820AboveToolStripMenuItem.ToolTipText = "Includes: \r\nSR1\r\nSR2\r\nZV3";
            this.singlePhaseVer820AboveToolStripMenuItem.Click += new System.EventHandler(this.singlePhaseVer820AboveToolStripMenuItem_Click);
            // 
            // threePhaseToolStripMenuItem1
            // 
            this.threePhaseToolStripMenuItem1.Name = "threePhaseToolStripMenuItem1";
            this.threePhaseToolStripMenuItem1.Size = new System.Drawing.Size(251, 22);
            this.threePhaseToolStripMenuItem1.Text = "Three Phase";
            this.threePhaseToolStripMenuItem1.ToolTipText = "Includes: \r\nSR1\r\nSR2\r\nZV3";
            this.threePhaseToolStripMenuItem1.Click += new System.EventHandler(this.threePhaseToolStripMenuItem1_Click);
            // 
            // vArMinVT2ToolStripMenuItem
            // 
            this.vArMinVT2ToolStripMenuItem.Name = "vArMinVT2ToolStripMenuItem";
            this.vArMinVT2ToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.vArMinVT2ToolStripMenuItem.Text = "VAr-Min VT2";
            this.vArMinVT2ToolStripMenuItem.Click += new System.EventHandler(this.vArMinVT2ToolStripMenuItem_Click);
            // 
            // vArMinDT1ToolStripMenuItem
            // 
            this.vArMinDT1ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.singlePhaseToolStripMenuItem,
            this.threePhaseToolStripMenuItem});
            this.vArMinDT1ToolStripMenuItem.Name = "vArMinDT1ToolStripMenuItem";
            this.vArMinDT1ToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.vArMinDT1ToolStripMenuItem.Text = "VAr-Min DT1";
            this.vArMinDT1ToolStripMenuItem.Click += new System.EventHandler(this.vArMinDT1ToolStripMenuItem_Click);
            // 
            // singlePhaseToolStripMenuItem
            // 
            this.singlePhaseToolStripMenuItem.Name = "singlePhaseToolStripMenuItem";
            this.singlePhaseToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.singlePhaseToolStripMenuItem.Text = "Single Phase";
            this.singlePhaseToolStripMenuItem.Click += new System.EventHandler(this.singlePhaseToolStripMenuItem_Click);
            // 
            // threePhaseToolStripMenuItem
            // 
            this.threePhaseToolStripMenuItem.Name = "threePhaseToolStripMenuItem";
            this.threePhaseToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.threePhaseToolStripMenuItem.Text = "Three Phase";
            this.threePhaseToolStripMenuItem.Click += new System.EventHandler(this.threePhaseToolStripMenuItem_Click);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.ToolTipText = "Load default VAr-Min configuration";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.ToolTipText = "Open a saved VAr-Min configuration";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // readToolStripMenuItem
            // 
            this.readToolStripMenuItem.Name = "readToolStripMenuItem";
            this.readToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.readToolStripMenuItem.Text = "Read";
            this.readToolStripMenuItem.ToolTipText = "Read the configuration from the connected VAr-Min";
            this.readToolStripMenuItem.Click += new System.EventHandler(this.readToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(119, 6);
            // 
            // databaseToolStripMenuItem
            // 
            this.databaseToolStripMenuItem.Name = "databaseToolStripMenuItem";
            this.databaseToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.databaseToolStripMenuItem.Text = "Database";
            this.databaseToolStripMenuItem.ToolTipText = "Manage saved VAr-Min configurations";
            this.databaseToolStripMenuItem.Click += new System.EventHandler(this.databaseToolStripMenuItem_Click);
            // 
            // resetToolStripMenuItem1
            // 
            this.resetToolStripMenuItem1.Name = "resetToolStripMenuItem1";
            this.resetToolStripMenuItem1.Size = new System.Drawing.Size(122, 22);
            this.resetToolStripMenuItem1.Text = "Reset";
            this.resetToolStripMenuItem1.ToolTipText = "Reset connected VAr-Min to factory defaults\r\nRequires that Unit ID == 0";
            this.resetToolStripMenuItem1.Click += new System.EventHandler(this.resetToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(119, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // excelToolStripMenuItem
            // 
            this.excelToolStripMenuItem.Name = "excelToolStripMenuItem";
            this.excelToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.excelToolStripMenuItem.Text = "Excel";
            this.excelToolStripMenuItem.Visible = false;
            this.excelToolStripMenuItem.Click += new System.EventHandler(this.excelToolStripMenuItem_Click_1);
            // 
            // communicationToolStripMenuItem
            // 
            this.communicationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.baudToolStripMenuItem,
            this.tCPIPSetupToolStripMenuItem,
            this.maintenanceToolStripMenuItem,
            this.testToolStripMenuItem,
            this.sendToolStripMenuItem,
            this.toolStripMenuItem2,
            this.firmwareUpdateToolStripMenuItem});
            this.communicationToolStripMenuItem.Name = "communicationToolStripMenuItem";
            this.communicationToolStripMenuItem.Size = new System.Drawing.Size(106, 20);
            this.communicationToolStripMenuItem.Text = "Communication";
            this.communicationToolStripMenuItem.ToolTipText = "Set Communications to Connected Unit ";
            // 
            // baudToolStripMenuItem
            // 
            this.baudToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.B115ToolStripMenuItem,
            this.B57ToolStripMenuItem,
            this.B38ToolStripMenuItem,
            this.B19ToolStripMenuItem,
            this.B96ToolStripMenuItem,
            this.B48ToolStripMenuItem,
            this.B24ToolStripMenuItem,
            this.B12ToolStripMenuItem});
            this.baudToolStripMenuItem.Name = "baudToolStripMenuItem";
            this.baudToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.baudToolStripMenuItem.Text = "Laptop Baud Rate";
            // 
            // B115ToolStripMenuItem
            // 
            this.B115ToolStripMenuItem.Name = "B115ToolStripMenuItem";
            this.B115ToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.B115ToolStripMenuItem.Text = "115200";
            this.B115ToolStripMenuItem.Click += new System.EventHandler(this.B115ToolStripMenuItem_Click);
            // 
            // B57ToolStripMenuItem
            // 
            this.B57ToolStripMenuItem.Name = "B57ToolStripMenuItem";
            this.B57ToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.B57ToolStripMenuItem.Text = "57600";
            this.B57ToolStripMenuItem.Click += new System.EventHandler(this.B57ToolStripMenuItem_Click);
            // 
            // B38ToolStripMenuItem
            // 
            this.B38ToolStripMenuItem.Name = "B38ToolStripMenuItem";
            this.B38ToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.B38ToolStripMenuItem.Text = "38400";
            this.B38ToolStripMenuItem.Click += new System.EventHandler(this.B38ToolStripMenuItem_Click);
            // 
            // B19ToolStripMenuItem
            // 
            this.B19ToolStripMenuItem.Name = "B19ToolStripMenuItem";
            this.B19ToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.B19ToolStripMenuItem.Text = "19200";
            this.B19ToolStripMenuItem.Click += new System.EventHandler(this.B19ToolStripMenuItem_Click);
            // 
            // B96ToolStripMenuItem
            // 
            this.B96ToolStripMenuItem.Name = "B96ToolStripMenuItem";
            this.B96ToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.B96ToolStripMenuItem.Text = "9600";
            this.B96ToolStripMenuItem.Click += new System.EventHandler(this.B96ToolStripMenuItem_Click);
            // 
            // B48ToolStripMenuItem
            // 
            this.B48ToolStripMenuItem.Name = "B48ToolStripMenuItem";
            this.B48ToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.B48ToolStripMenuItem.Text = "4800";
            this.B48ToolStripMenuItem.Click += new System.EventHandler(this.B48ToolStripMenuItem_Click);
            // 
            // B24ToolStripMenuItem
            // 
            this.B24ToolStripMenuItem.Name = "B24ToolStripMenuItem";
            this.B24ToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.B24ToolStripMenuItem.Text = "2400";
            this.B24ToolStripMenuItem.Click += new System.EventHandler(this.B24ToolStripMenuItem_Click);
            // 
            // B12ToolStripMenuItem
            // 
            this.B12ToolStripMenuItem.Name = "B12ToolStripMenuItem";
            this.B12ToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.B12ToolStripMenuItem.Text = "1200";
            this.B12ToolStripMenuItem.Click += new System.EventHandler(this.B12ToolStripMenuItem_Click);
            // 
            // tCPIPSetupToolStripMenuItem
            // 
            this.tCPIPSetupToolStripMenuItem.Name = "tCPIPSetupToolStripMenuItem";
            this.tCPIPSetupToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.tCPIPSetupToolStripMenuItem.Text = "TCP/IP Setup";
            this.tCPIPSetupToolStripMenuItem.ToolTipText = "Set up to use TCP/IP instead of USB";
            this.tCPIPSetupToolStripMenuItem.Click += new System.EventHandler(this.tCPIPSetupToolStripMenuItem_Click);
            // 
            // maintenanceToolStripMenuItem
            // 
            this.maintenanceToolStripMenuItem.Name = "maintenanceToolStripMenuItem";
            this.maintenanceToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.maintenanceToolStripMenuItem.Text = "Maintenance";
            this.maintenanceToolStripMenuItem.ToolTipText = "Special factory maintenance terminal";
            this.maintenanceToolStripMenuItem.Click += new System.EventHandler(this.maintenanceToolStripMenuItem_Click);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.testToolStripMenuItem.Text = "Test";
            this.testToolStripMenuItem.Visible = false;
            this.testToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click);
            // 
            // sendToolStripMenuItem
            // 
            this.sendToolStripMenuItem.Name = "sendToolStripMenuItem";
            this.sendToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.sendToolStripMenuItem.Text = "Send";
            this.sendToolStripMenuItem.Visible = false;
            this.sendToolStripMenuItem.Click += new System.EventHandler(this.sendToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(192, 6);
            this.toolStripMenuItem2.Visible = false;
            // 
            // firmwareUpdateToolStripMenuItem
            // 
            this.firmwareUpdateToolStripMenuItem.Name = "firmwareUpdateToolStripMenuItem";
            this.firmwareUpdateToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.firmwareUpdateToolStripMenuItem.Text = "FTDI Chip Programmer";
            this.firmwareUpdateToolStripMenuItem.Visible = false;
            this.firmwareUpdateToolStripMenuItem.Click += new System.EventHandler(this.firmwareUpdateToolStripMenuItem_Click);
            // 
            // configToolStripMenuItem
            // 
            this.configToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manageSerialNumbersToolStripMenuItem,
            this.toolStripMenuItem1,
            this.tempUnitsToolStripMenuItem,
            this.toolStripMenuItem3,
            this.resetToolStripMenuItem,
            this.testSCADATableToolStripMenuItem,
            this.testTimingTableToolStripMenuItem,
            this.testReturnToAutoToolStripMenuItem,
            this.testMoonfaceToolStripMenuItem});
            this.configToolStripMenuItem.Name = "configToolStripMenuItem";
            this.configToolStripMenuItem.Size = new System.Drawing.Size(93, 20);
            this.configToolStripMenuItem.Text = "Configuration";
            this.configToolStripMenuItem.Visible = false;
            // 
            // manageSerialNumbersToolStripMenuItem
            // 
            this.manageSerialNumbersToolStripMenuItem.Name = "manageSerialNumbersToolStripMenuItem";
            this.manageSerialNumbersToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.manageSerialNumbersToolStripMenuItem.Text = "VAr-Min Database";
            this.manageSerialNumbersToolStripMenuItem.ToolTipText = "Manage saved VAr-Min configurations";
            this.manageSerialNumbersToolStripMenuItem.Click += new System.EventHandler(this.manageSerialNumbersToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(172, 6);
            // 
            // tempUnitsToolStripMenuItem
            // 
            this.tempUnitsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fahrenheitToolStripMenuItem,
            this.centigradeToolStripMenuItem});
            this.tempUnitsToolStripMenuItem.Name = "tempUnitsToolStripMenuItem";
            this.tempUnitsToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.tempUnitsToolStripMenuItem.Text = "Temp Units";
            this.tempUnitsToolStripMenuItem.Visible = false;
            // 
            // fahrenheitToolStripMenuItem
            // 
            this.fahrenheitToolStripMenuItem.Checked = true;
            this.fahrenheitToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fahrenheitToolStripMenuItem.Name = "fahrenheitToolStripMenuItem";
            this.fahrenheitToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.fahrenheitToolStripMenuItem.Text = "Fahrenheit";
            this.fahrenheitToolStripMenuItem.Click += new System.EventHandler(this.fahrenheitToolStripMenuItem_Click);
            // 
            // centigradeToolStripMenuItem
            // 
            this.centigradeToolStripMenuItem.Name = "centigradeToolStripMenuItem";
            this.centigradeToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.centigradeToolStripMenuItem.Text = "Centigrade";
            this.centigradeToolStripMenuItem.Click += new System.EventHandler(this.centigradeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(172, 6);
            this.toolStripMenuItem3.Visible = false;
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.resetToolStripMenuItem.Text = "Reset";
            this.resetToolStripMenuItem.ToolTipText = "Reset connected VAr-Min to factory defaults\r\nRequires that Unit ID == 0";
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
            // 
            // testSCADATableToolStripMenuItem
            // 
            this.testSCADATableToolStripMenuItem.Name = "testSCADATableToolStripMenuItem";
            this.testSCADATableToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.testSCADATableToolStripMenuItem.Text = "Test SCADA Table";
            this.testSCADATableToolStripMenuItem.Visible = false;
            this.testSCADATableToolStripMenuItem.Click += new System.EventHandler(this.testSCADATableToolStripMenuItem_Click);
            // 
            // testTimingTableToolStripMenuItem
            // 
            this.testTimingTableToolStripMenuItem.Name = "testTimingTableToolStripMenuItem";
            this.testTimingTableToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.testTimingTableToolStripMenuItem.Text = "Test Timing Table";
            this.testTimingTableToolStripMenuItem.Visible = false;
            this.testTimingTableToolStripMenuItem.Click += new System.EventHandler(this.testTimingTableToolStripMenuItem_Click);
            // 
            // testReturnToAutoToolStripMenuItem
            // 
            this.testReturnToAutoToolStripMenuItem.Name = "testReturnToAutoToolStripMenuItem";
            this.testReturnToAutoToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.testReturnToAutoToolStripMenuItem.Text = "Test Return to Auto";
            this.testReturnToAutoToolStripMenuItem.Visible = false;
            this.testReturnToAutoToolStripMenuItem.Click += new System.EventHandler(this.testReturnToAutoToolStripMenuItem_Click);
            // 
            // testMoonfaceToolStripMenuItem
            // 
            this.testMoonfaceToolStripMenuItem.Name = "testMoonfaceToolStripMenuItem";
            this.testMoonfaceToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.testMoonfaceToolStripMenuItem.Text = "Test Moonface";
            this.testMoonfaceToolStripMenuItem.Visible = false;
            this.testMoonfaceToolStripMenuItem.Click += new System.EventHandler(this.testMoonfaceToolStripMenuItem_Click);
            // 
            // historicalToolStripMenuItem
            // 
            this.historicalToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.operationsLogToolStripMenuItem,
            this.trendingRecordsToolStripMenuItem,
            this.toolStripMenuItem4,
            this.reportProgramToolStripMenuItem});
            this.historicalToolStripMenuItem.Name = "historicalToolStripMenuItem";
            this.historicalToolStripMenuItem.Size = new System.Drawing.Size(69, 20);
            this.historicalToolStripMenuItem.Text = "Historical";
            this.historicalToolStripMenuItem.ToolTipText = "View VAr-Min Events";
            // 
            // operationsLogToolStripMenuItem
            // 
            this.operationsLogToolStripMenuItem.Name = "operationsLogToolStripMenuItem";
            this.operationsLogToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.operationsLogToolStripMenuItem.Text = "Operations Log";
            this.operationsLogToolStripMenuItem.ToolTipText = "View VAr-Min events";
            this.operationsLogToolStripMenuItem.Click += new System.EventHandler(this.operationsLogToolStripMenuItem_Click);
            // 
            // trendingRecordsToolStripMenuItem
            // 
            this.trendingRecordsToolStripMenuItem.Name = "trendingRecordsToolStripMenuItem";
            this.trendingRecordsToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.trendingRecordsToolStripMenuItem.Text = "Trending Records";
            this.trendingRecordsToolStripMenuItem.ToolTipText = "Retreive VAr-Min trending records";
            this.trendingRecordsToolStripMenuItem.Click += new System.EventHandler(this.trendingRecordsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(213, 6);
            // 
            // reportProgramToolStripMenuItem
            // 
            this.reportProgramToolStripMenuItem.Name = "reportProgramToolStripMenuItem";
            this.reportProgramToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.reportProgramToolStripMenuItem.Text = "Generate Report (Trending)";
            this.reportProgramToolStripMenuItem.ToolTipText = "View VAr-Min trend report / graph";
            this.reportProgramToolStripMenuItem.Click += new System.EventHandler(this.reportProgramToolStripMenuItem_Click);
            // 
            // instantaneousToolStripMenuItem
            // 
            this.instantaneousToolStripMenuItem.Name = "instantaneousToolStripMenuItem";
            this.instantaneousToolStripMenuItem.Size = new System.Drawing.Size(93, 20);
            this.instantaneousToolStripMenuItem.Text = "Instantaneous";
            this.instantaneousToolStripMenuItem.ToolTipText = "View Parameters and Control Connected Unit";
            this.instantaneousToolStripMenuItem.Click += new System.EventHandler(this.instantaneousToolStripMenuItem_Click);
            // 
            // harmonicsToolStripMenuItem
            // 
            this.harmonicsToolStripMenuItem.Name = "harmonicsToolStripMenuItem";
            this.harmonicsToolStripMenuItem.Size = new System.Drawing.Size(77, 20);
            this.harmonicsToolStripMenuItem.Text = "Harmonics";
            this.harmonicsToolStripMenuItem.ToolTipText = "View Voltage and Current Harmonics";
            this.harmonicsToolStripMenuItem.Click += new System.EventHandler(this.harmonicsToolStripMenuItem_Click);
            // 
            // simulatorToolStripMenuItem
            // 
            this.simulatorToolStripMenuItem.Name = "simulatorToolStripMenuItem";
            this.simulatorToolStripMenuItem.Size = new System.Drawing.Size(70, 20);
            this.simulatorToolStripMenuItem.Text = "Simulator";
            this.simulatorToolStripMenuItem.ToolTipText = "Start the VAr-Min Simulator";
            this.simulatorToolStripMenuItem.Click += new System.EventHandler(this.simulatorToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.fileLocationToolStripMenuItem,
            this.saveDatabasesToolStripMenuItem,
            this.saveSupportFileToolStripMenuItem,
            this.releaseNotesToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // fileLocationToolStripMenuItem
            // 
            this.fileLocationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.appDataToolStripMenuItem,
            this.startUpToolStripMenuItem,
            this.logFileToolStripMenuItem});
            this.fileLocationToolStripMenuItem.Name = "fileLocationToolStripMenuItem";
            this.fileLocationToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.fileLocationToolStripMenuItem.Text = "File Location";
            this.fileLocationToolStripMenuItem.Click += new System.EventHandler(this.fileLocationToolStripMenuItem_Click);
            // 
            // appDataToolStripMenuItem
            // 
            this.appDataToolStripMenuItem.Name = "appDataToolStripMenuItem";
            this.appDataToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.appDataToolStripMenuItem.Text = "App Data";
            this.appDataToolStripMenuItem.Click += new System.EventHandler(this.appDataToolStripMenuItem_Click);
            // 
            // startUpToolStripMenuItem
            // 
            this.startUpToolStripMenuItem.Name = "startUpToolStripMenuItem";
            this.startUpToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.startUpToolStripMenuItem.Text = "Start Up";
            this.startUpToolStripMenuItem.Click += new System.EventHandler(this.startUpToolStripMenuItem_Click);
            // 
            // logFileToolStripMenuItem
            // 
            this.logFileToolStripMenuItem.Name = "logFileToolStripMenuItem";
            this.logFileToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.logFileToolStripMenuItem.Text = "Log File";
            this.logFileToolStripMenuItem.Click += new System.EventHandler(this.logFileToolStripMenuItem_Click);
            // 
            // saveDatabasesToolStripMenuItem
            // 
            this.saveDatabasesToolStripMenuItem.Name = "saveDatabasesToolStripMenuItem";
            this.saveDatabasesToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.saveDatabasesToolStripMenuItem.Text = "Save Databases";
            this.saveDatabasesToolStripMenuItem.Click += new System.EventHandler(this.saveDatabasesToolStripMenuItem_Click);
            // 
            // saveSupportFileToolStripMenuItem
            // 
            this.saveSupportFileToolStripMenuItem.Name = "saveSupportFileToolStripMenuItem";
            this.saveSupportFileToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.saveSupportFileToolStripMenuItem.Text = "Save Support File";
            this.saveSupportFileToolStripMenuItem.Click += new System.EventHandler(this.saveSupportFileToolStripMenuItem_Click);
            // 
            // releaseNotesToolStripMenuItem
            // 
            this.releaseNotesToolStripMenuItem.Name = "releaseNotesToolStripMenuItem";
            this.releaseNotesToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.releaseNotesToolStripMenuItem.Text = "Release Notes";
            this.releaseNotesToolStripMenuItem.Click += new System.EventHandler(this.releaseNotesToolStripMenuItem_Click);
            // 
            // ssMDI
            // 
            this.ssMDI.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ssMDI.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tss0,
            this.tss1,
            this.tss3,
            this.tss2,
            this.tss4});
            this.ssMDI.Location = new System.Drawing.Point(0, 643);
            this.ssMDI.Name = "ssMDI";
            this.ssMDI.Padding = new System.Windows.Forms.Padding(2, 0, 21, 0);
            this.ssMDI.Size = new System.Drawing.Size(1254, 28);
            this.ssMDI.TabIndex = 3;
            this.ssMDI.Text = "statusStrip1";
            // 
            // tss0
            // 
            this.tss0.AutoSize = false;
            this.tss0.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tss0.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.tss0.Name = "tss0";
            this.tss0.Size = new System.Drawing.Size(250, 23);
            // 
            // tss1
            // 
            this.tss1.AutoSize = false;
            this.tss1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tss1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.tss1.Name = "tss1";
            this.tss1.Size = new System.Drawing.Size(190, 23);
            // 
            // tss3
            // 
            this.tss3.AutoSize = false;
            this.tss3.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tss3.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.tss3.Name = "tss3";
            this.tss3.Size = new System.Drawing.Size(591, 23);
            this.tss3.Spring = true;
            this.tss3.Text = "New Unit";
            // 
            // tss2
            // 
            this.tss2.AutoSize = false;
            this.tss2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tss2.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.tss2.Name = "tss2";
            this.tss2.Size = new System.Drawing.Size(200, 23);
            // 
            // tss4
            // 
            this.tss4.AutoSize = false;
            this.tss4.Name = "tss4";
            this.tss4.Size = new System.Drawing.Size(43, 21);
            this.tss4.Text = "0";
            this.tss4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tss4.Visible = false;
            // 
            // tmrRead
            // 
            this.tmrRead.Interval = 50;
            this.tmrRead.Tick += new System.EventHandler(this.tmrRead_Tick);
            // 
            // ttVArMin
            // 
            this.ttVArMin.AutoPopDelay = 5000;
            this.ttVArMin.InitialDelay = 500;
            this.ttVArMin.ReshowDelay = 100;
            this.ttVArMin.Popup += new System.Windows.Forms.PopupEventHandler(this.ttVArMin_Popup);
            // 
            // lblBackDoor
            // 
            this.lblBackDoor.BackColor = System.Drawing.Color.Transparent;
            this.lblBackDoor.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblBackDoor.Location = new System.Drawing.Point(15, 46);
            this.lblBackDoor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBackDoor.Name = "lblBackDoor";
            this.lblBackDoor.Size = new System.Drawing.Size(15, 15);
            this.lblBackDoor.TabIndex = 5;
            this.lblBackDoor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblBackDoor_MouseDown);
            // 
            // mdiVArMin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1254, 671);
            this.Controls.Add(this.lblBackDoor);
            this.Controls.Add(this.ssMDI);
            this.Controls.Add(this.mnuMDI);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mnuMDI;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "mdiVArMin";
            this.Text = "VAr-Min Companion Software";
            this.Load += new System.EventHandler(this.mdiVArMin_Load);
            this.Resize += new System.EventHandler(this.mdiVArMin_Resize);
            this.mnuMDI.ResumeLayout(false);
            this.mnuMDI.PerformLayout();
            this.ssMDI.ResumeLayout(false);
            this.ssMDI.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip mnuMDI;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem communicationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem historicalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem instantaneousToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem simulatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageSerialNumbersToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tempUnitsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem operationsLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem trendingRecordsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem reportProgramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oldToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.StatusStrip ssMDI;
        private System.Windows.Forms.ToolStripStatusLabel tss0;
        private System.Windows.Forms.ToolStripStatusLabel tss1;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fahrenheitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem centigradeToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel tss2;
        private System.Windows.Forms.ToolStripMenuItem maintenanceToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox toolStrip_cboVArMin;
        private System.Windows.Forms.ToolStripMenuItem baudToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem B115ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem B57ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem B38ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem B19ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem B96ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem B48ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem B24ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem B12ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileLocationToolStripMenuItem;
        private System.Windows.Forms.Timer tmrRead;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel tss4;
        private System.Windows.Forms.ToolStripMenuItem vArMinVX1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vArMinVT2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem tCPIPSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vArMinDT1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveDatabasesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testSCADATableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testTimingTableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testReturnToAutoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testMoonfaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem appDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem releaseNotesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem singlePhaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem threePhaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem singlePhaseVer819BelowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem singlePhaseVer820AboveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem threePhaseToolStripMenuItem1;
        public System.Windows.Forms.ToolTip ttVArMin;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem firmwareUpdateToolStripMenuItem;
        private System.Windows.Forms.Label lblBackDoor;
        private System.Windows.Forms.ToolStripStatusLabel tss3;
        private System.Windows.Forms.ToolStripMenuItem harmonicsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveSupportFileToolStripMenuItem;
    }
}
