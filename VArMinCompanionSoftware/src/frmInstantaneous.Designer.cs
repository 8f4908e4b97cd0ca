namespace VAr_Min_Companion_Software
{
    partial class frmInstantaneous
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbxControlParms = new System.Windows.Forms.GroupBox();
            this.gbxLockout = new System.Windows.Forms.GroupBox();
            this.chkTHD = new System.Windows.Forms.CheckBox();
            this.butClrLockout = new System.Windows.Forms.Button();
            this.chkAlgOsc = new System.Windows.Forms.CheckBox();
            this.chkSwitchFail = new System.Windows.Forms.CheckBox();
            this.chkBlownFuse = new System.Windows.Forms.CheckBox();
            this.gbxPasscode = new System.Windows.Forms.GroupBox();
            this.txtPasscode = new System.Windows.Forms.TextBox();
            this.butPasscode = new System.Windows.Forms.Button();
            this.gbxInhibits = new System.Windows.Forms.GroupBox();
            this.lblCapDischg = new System.Windows.Forms.Label();
            this.lblAntiOsc = new System.Windows.Forms.Label();
            this.lbvCapDischg = new System.Windows.Forms.Label();
            this.lbvAntiOsc = new System.Windows.Forms.Label();
            this.gbxPending = new System.Windows.Forms.GroupBox();
            this.lblDelay = new System.Windows.Forms.Label();
            this.lblPending = new System.Windows.Forms.Label();
            this.lbvDelay = new System.Windows.Forms.Label();
            this.lbvAction = new System.Windows.Forms.Label();
            this.gbxOperations = new System.Windows.Forms.GroupBox();
            this.butClearOps = new System.Windows.Forms.Button();
            this.lbvOperations = new System.Windows.Forms.Label();
            this.gbxMode = new System.Windows.Forms.GroupBox();
            this.butRemote = new System.Windows.Forms.Button();
            this.butAuto = new System.Windows.Forms.Button();
            this.lbvMode = new System.Windows.Forms.Label();
            this.gbxStatus = new System.Windows.Forms.GroupBox();
            this.butOpen = new System.Windows.Forms.Button();
            this.butClose = new System.Windows.Forms.Button();
            this.lbvStatus = new System.Windows.Forms.Label();
            this.butCancelControl = new System.Windows.Forms.Button();
            this.gbxMetering = new System.Windows.Forms.GroupBox();
            this.lblIndoor = new System.Windows.Forms.Label();
            this.lblFuse = new System.Windows.Forms.Label();
            this.lblAngle = new System.Windows.Forms.Label();
            this.lblkVA = new System.Windows.Forms.Label();
            this.lblkVAr = new System.Windows.Forms.Label();
            this.lblkW = new System.Windows.Forms.Label();
            this.lblVCor = new System.Windows.Forms.Label();
            this.lbvIndoor = new System.Windows.Forms.Label();
            this.lbvFuse = new System.Windows.Forms.Label();
            this.lbvAngle = new System.Windows.Forms.Label();
            this.lbvkVA = new System.Windows.Forms.Label();
            this.lbvkVAr = new System.Windows.Forms.Label();
            this.lbvkW = new System.Windows.Forms.Label();
            this.lbvVCor = new System.Windows.Forms.Label();
            this.lblAmbient = new System.Windows.Forms.Label();
            this.lbvAmbient = new System.Windows.Forms.Label();
            this.lblNeutral = new System.Windows.Forms.Label();
            this.lbvNeutral = new System.Windows.Forms.Label();
            this.lblPF = new System.Windows.Forms.Label();
            this.lbvPF = new System.Windows.Forms.Label();
            this.lblFreq = new System.Windows.Forms.Label();
            this.lbvFreq = new System.Windows.Forms.Label();
            this.lblkV = new System.Windows.Forms.Label();
            this.lbvkV = new System.Windows.Forms.Label();
            this.lblAmps = new System.Windows.Forms.Label();
            this.lbvAmps = new System.Windows.Forms.Label();
            this.lblVolts = new System.Windows.Forms.Label();
            this.lbvVolts = new System.Windows.Forms.Label();
            this.gbxDate = new System.Windows.Forms.GroupBox();
            this.butCancelTime = new System.Windows.Forms.Button();
            this.butSetTime = new System.Windows.Forms.Button();
            this.lblDOW = new System.Windows.Forms.Label();
            this.lbvDOW = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lbvTime = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lbvDate = new System.Windows.Forms.Label();
            this.butExit = new System.Windows.Forms.Button();
            this.tmrPoll = new System.Windows.Forms.Timer(this.components);
            this.pnlInstantaneous = new System.Windows.Forms.Panel();
            this.gbxLoadSide = new System.Windows.Forms.GroupBox();
            this.lblkVArLoad = new System.Windows.Forms.Label();
            this.lblkVALoad = new System.Windows.Forms.Label();
            this.lbvkVArLoad = new System.Windows.Forms.Label();
            this.lbvkVALoad = new System.Windows.Forms.Label();
            this.lblPFLoad = new System.Windows.Forms.Label();
            this.lbvPFLoad = new System.Windows.Forms.Label();
            this.lblAmpsLoad = new System.Windows.Forms.Label();
            this.lbvAmpsLoad = new System.Windows.Forms.Label();
            this.butCalibration = new System.Windows.Forms.Button();
            this.butTest = new System.Windows.Forms.Button();
            this.gbxCalibration = new System.Windows.Forms.GroupBox();
            this.butCurrentDefault = new System.Windows.Forms.Button();
            this.butVoltageDefault = new System.Windows.Forms.Button();
            this.lblCalCurrent = new System.Windows.Forms.Label();
            this.lblCalVoltage = new System.Windows.Forms.Label();
            this.rbC = new System.Windows.Forms.RadioButton();
            this.rbB = new System.Windows.Forms.RadioButton();
            this.rbA = new System.Windows.Forms.RadioButton();
            this.txtCurrentCal = new System.Windows.Forms.TextBox();
            this.txtVoltageCal = new System.Windows.Forms.TextBox();
            this.lbl_05_100 = new System.Windows.Forms.Label();
            this.lbl_90_150 = new System.Windows.Forms.Label();
            this.butCurrentSet = new System.Windows.Forms.Button();
            this.butVoltageSet = new System.Windows.Forms.Button();
            this.lblCurNeut = new System.Windows.Forms.Label();
            this.lblLineNeut = new System.Windows.Forms.Label();
            this.pnlCalibration = new System.Windows.Forms.Panel();
            this.butInfo = new System.Windows.Forms.Button();
            this.butHelp = new System.Windows.Forms.Button();
            this.butCalOK = new System.Windows.Forms.Button();
            this.tmrTest = new System.Windows.Forms.Timer(this.components);
            this.ttInst = new System.Windows.Forms.ToolTip(this.components);
            this.gbxControlParms.SuspendLayout();
            this.gbxLockout.SuspendLayout();
            this.gbxPasscode.SuspendLayout();
            this.gbxInhibits.SuspendLayout();
            this.gbxPending.SuspendLayout();
            this.gbxOperations.SuspendLayout();
            this.gbxMode.SuspendLayout();
            this.gbxStatus.SuspendLayout();
            this.gbxMetering.SuspendLayout();
            this.gbxDate.SuspendLayout();
            this.pnlInstantaneous.SuspendLayout();
            this.gbxLoadSide.SuspendLayout();
            this.gbxCalibration.SuspendLayout();
            this.pnlCalibration.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxControlParms
            // 
            this.gbxControlParms.Controls.Add(this.gbxLockout);
            this.gbxControlParms.Controls.Add(this.gbxPasscode);
            this.gbxControlParms.Controls.Add(this.gbxInhibits);
            this.gbxControlParms.Controls.Add(this.gbxPending);
            this.gbxControlParms.Controls.Add(this.gbxOperations);
            this.gbxControlParms.Controls.Add(this.gbxMode);
            this.gbxControlParms.Controls.Add(this.gbxStatus);
            this.gbxControlParms.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxControlParms.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxControlParms.Location = new System.Drawing.Point(23, 25);
            this.gbxControlParms.Margin = new System.Windows.Forms.Padding(4);
            this.gbxControlParms.Name = "gbxControlParms";
            this.gbxControlParms.Padding = new System.Windows.Forms.Padding(4);
            this.gbxControlParms.Size = new System.Drawing.Size(461, 363);
            this.gbxControlParms.TabIndex = 0;
            this.gbxControlParms.TabStop = false;
            this.gbxControlParms.Text = "Control Parameters";
            // 
            // gbxLockout
            // 
            this.gbxLockout.Controls.Add(this.chkTHD);
            this.gbxLockout.Controls.Add(this.butClrLockout);
            this.gbxLockout.Controls.Add(this.chkAlgOsc);
            this.gbxLockout.Controls.Add(this.chkSwitchFail);
            this.gbxLockout.Controls.Add(this.chkBlownFuse);
            this.gbxLockout.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxLockout.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxLockout.Location = new System.Drawing.Point(240, 218);
            this.gbxLockout.Margin = new System.Windows.Forms.Padding(4);
            this.gbxLockout.Name = "gbxLockout";
            this.gbxLockout.Padding = new System.Windows.Forms.Padding(4);
            this.gbxLockout.Size = new System.Drawing.Size(203, 149);
            this.gbxLockout.TabIndex = 6;
            this.gbxLockout.TabStop = false;
            this.gbxLockout.Text = "Lockouts";
            // 
            // chkTHD
            // 
            this.chkTHD.AutoSize = true;
            this.chkTHD.Enabled = false;
            this.chkTHD.ForeColor = System.Drawing.Color.Black;
            this.chkTHD.Location = new System.Drawing.Point(21, 90);
            this.chkTHD.Margin = new System.Windows.Forms.Padding(4);
            this.chkTHD.Name = "chkTHD";
            this.chkTHD.Size = new System.Drawing.Size(144, 21);
            this.chkTHD.TabIndex = 7;
            this.chkTHD.Text = "High Voltage THD";
            this.chkTHD.UseVisualStyleBackColor = true;
            // 
            // butClrLockout
            // 
            this.butClrLockout.ForeColor = System.Drawing.Color.Black;
            this.butClrLockout.Location = new System.Drawing.Point(21, 116);
            this.butClrLockout.Margin = new System.Windows.Forms.Padding(4);
            this.butClrLockout.Name = "butClrLockout";
            this.butClrLockout.Size = new System.Drawing.Size(160, 28);
            this.butClrLockout.TabIndex = 6;
            this.butClrLockout.Text = "Clear";
            this.butClrLockout.UseVisualStyleBackColor = true;
            this.butClrLockout.Click += new System.EventHandler(this.butClrLockout_Click);
            // 
            // chkAlgOsc
            // 
            this.chkAlgOsc.AutoSize = true;
            this.chkAlgOsc.Enabled = false;
            this.chkAlgOsc.ForeColor = System.Drawing.Color.Black;
            this.chkAlgOsc.Location = new System.Drawing.Point(21, 68);
            this.chkAlgOsc.Margin = new System.Windows.Forms.Padding(4);
            this.chkAlgOsc.Name = "chkAlgOsc";
            this.chkAlgOsc.Size = new System.Drawing.Size(158, 21);
            this.chkAlgOsc.TabIndex = 2;
            this.chkAlgOsc.Text = "Algorithm Oscillation";
            this.chkAlgOsc.UseVisualStyleBackColor = true;
            // 
            // chkSwitchFail
            // 
            this.chkSwitchFail.AutoSize = true;
            this.chkSwitchFail.Enabled = false;
            this.chkSwitchFail.ForeColor = System.Drawing.Color.Black;
            this.chkSwitchFail.Location = new System.Drawing.Point(21, 46);
            this.chkSwitchFail.Margin = new System.Windows.Forms.Padding(4);
            this.chkSwitchFail.Name = "chkSwitchFail";
            this.chkSwitchFail.Size = new System.Drawing.Size(117, 21);
            this.chkSwitchFail.TabIndex = 1;
            this.chkSwitchFail.Text = "Switch Failure";
            this.chkSwitchFail.UseVisualStyleBackColor = true;
            // 
            // chkBlownFuse
            // 
            this.chkBlownFuse.AutoSize = true;
            this.chkBlownFuse.Enabled = false;
            this.chkBlownFuse.ForeColor = System.Drawing.Color.Black;
            this.chkBlownFuse.Location = new System.Drawing.Point(21, 23);
            this.chkBlownFuse.Margin = new System.Windows.Forms.Padding(4);
            this.chkBlownFuse.Name = "chkBlownFuse";
            this.chkBlownFuse.Size = new System.Drawing.Size(102, 21);
            this.chkBlownFuse.TabIndex = 0;
            this.chkBlownFuse.Text = "Blown Fuse";
            this.chkBlownFuse.UseVisualStyleBackColor = true;
            // 
            // gbxPasscode
            // 
            this.gbxPasscode.Controls.Add(this.txtPasscode);
            this.gbxPasscode.Controls.Add(this.butPasscode);
            this.gbxPasscode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxPasscode.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxPasscode.Location = new System.Drawing.Point(21, 300);
            this.gbxPasscode.Margin = new System.Windows.Forms.Padding(4);
            this.gbxPasscode.Name = "gbxPasscode";
            this.gbxPasscode.Padding = new System.Windows.Forms.Padding(4);
            this.gbxPasscode.Size = new System.Drawing.Size(208, 66);
            this.gbxPasscode.TabIndex = 5;
            this.gbxPasscode.TabStop = false;
            this.gbxPasscode.Text = "Passcode";
            this.gbxPasscode.Visible = false;
            // 
            // txtPasscode
            // 
            this.txtPasscode.Location = new System.Drawing.Point(16, 25);
            this.txtPasscode.Margin = new System.Windows.Forms.Padding(4);
            this.txtPasscode.Name = "txtPasscode";
            this.txtPasscode.Size = new System.Drawing.Size(75, 23);
            this.txtPasscode.TabIndex = 6;
            this.txtPasscode.Text = "0";
            this.txtPasscode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // butPasscode
            // 
            this.butPasscode.ForeColor = System.Drawing.Color.Black;
            this.butPasscode.Location = new System.Drawing.Point(121, 23);
            this.butPasscode.Margin = new System.Windows.Forms.Padding(4);
            this.butPasscode.Name = "butPasscode";
            this.butPasscode.Size = new System.Drawing.Size(73, 28);
            this.butPasscode.TabIndex = 5;
            this.butPasscode.Text = "Set";
            this.butPasscode.UseVisualStyleBackColor = true;
            this.butPasscode.Click += new System.EventHandler(this.butPasscode_Click);
            // 
            // gbxInhibits
            // 
            this.gbxInhibits.Controls.Add(this.lblCapDischg);
            this.gbxInhibits.Controls.Add(this.lblAntiOsc);
            this.gbxInhibits.Controls.Add(this.lbvCapDischg);
            this.gbxInhibits.Controls.Add(this.lbvAntiOsc);
            this.gbxInhibits.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxInhibits.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxInhibits.Location = new System.Drawing.Point(236, 126);
            this.gbxInhibits.Margin = new System.Windows.Forms.Padding(4);
            this.gbxInhibits.Name = "gbxInhibits";
            this.gbxInhibits.Padding = new System.Windows.Forms.Padding(4);
            this.gbxInhibits.Size = new System.Drawing.Size(208, 92);
            this.gbxInhibits.TabIndex = 3;
            this.gbxInhibits.TabStop = false;
            this.gbxInhibits.Text = "Inhibits";
            // 
            // lblCapDischg
            // 
            this.lblCapDischg.AutoSize = true;
            this.lblCapDischg.ForeColor = System.Drawing.Color.Black;
            this.lblCapDischg.Location = new System.Drawing.Point(101, 53);
            this.lblCapDischg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCapDischg.Name = "lblCapDischg";
            this.lblCapDischg.Size = new System.Drawing.Size(101, 17);
            this.lblCapDischg.TabIndex = 6;
            this.lblCapDischg.Text = "Cap Discharge";
            // 
            // lblAntiOsc
            // 
            this.lblAntiOsc.AutoSize = true;
            this.lblAntiOsc.ForeColor = System.Drawing.Color.Black;
            this.lblAntiOsc.Location = new System.Drawing.Point(101, 30);
            this.lblAntiOsc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAntiOsc.Name = "lblAntiOsc";
            this.lblAntiOsc.Size = new System.Drawing.Size(91, 17);
            this.lblAntiOsc.TabIndex = 5;
            this.lblAntiOsc.Text = "Anti-Oscillate";
            // 
            // lbvCapDischg
            // 
            this.lbvCapDischg.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvCapDischg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvCapDischg.ForeColor = System.Drawing.Color.Black;
            this.lbvCapDischg.Location = new System.Drawing.Point(16, 50);
            this.lbvCapDischg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvCapDischg.Name = "lbvCapDischg";
            this.lbvCapDischg.Size = new System.Drawing.Size(77, 25);
            this.lbvCapDischg.TabIndex = 4;
            this.lbvCapDischg.Text = "0:00";
            this.lbvCapDischg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbvCapDischg.DoubleClick += new System.EventHandler(this.lbvCapDischg_DoubleClick);
            // 
            // lbvAntiOsc
            // 
            this.lbvAntiOsc.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvAntiOsc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvAntiOsc.ForeColor = System.Drawing.Color.Black;
            this.lbvAntiOsc.Location = new System.Drawing.Point(16, 25);
            this.lbvAntiOsc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvAntiOsc.Name = "lbvAntiOsc";
            this.lbvAntiOsc.Size = new System.Drawing.Size(77, 25);
            this.lbvAntiOsc.TabIndex = 3;
            this.lbvAntiOsc.Text = "0:00";
            this.lbvAntiOsc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbvAntiOsc.DoubleClick += new System.EventHandler(this.lbvAntiOsc_DoubleClick);
            // 
            // gbxPending
            // 
            this.gbxPending.Controls.Add(this.lblDelay);
            this.gbxPending.Controls.Add(this.lblPending);
            this.gbxPending.Controls.Add(this.lbvDelay);
            this.gbxPending.Controls.Add(this.lbvAction);
            this.gbxPending.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxPending.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxPending.Location = new System.Drawing.Point(236, 33);
            this.gbxPending.Margin = new System.Windows.Forms.Padding(4);
            this.gbxPending.Name = "gbxPending";
            this.gbxPending.Padding = new System.Windows.Forms.Padding(4);
            this.gbxPending.Size = new System.Drawing.Size(208, 92);
            this.gbxPending.TabIndex = 1;
            this.gbxPending.TabStop = false;
            this.gbxPending.Text = "Control Status";
            // 
            // lblDelay
            // 
            this.lblDelay.AutoSize = true;
            this.lblDelay.ForeColor = System.Drawing.Color.Black;
            this.lblDelay.Location = new System.Drawing.Point(101, 57);
            this.lblDelay.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDelay.Name = "lblDelay";
            this.lblDelay.Size = new System.Drawing.Size(44, 17);
            this.lblDelay.TabIndex = 4;
            this.lblDelay.Text = "Delay";
            // 
            // lblPending
            // 
            this.lblPending.AutoSize = true;
            this.lblPending.ForeColor = System.Drawing.Color.Black;
            this.lblPending.Location = new System.Drawing.Point(101, 33);
            this.lblPending.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPending.Name = "lblPending";
            this.lblPending.Size = new System.Drawing.Size(60, 17);
            this.lblPending.TabIndex = 3;
            this.lblPending.Text = "Pending";
            // 
            // lbvDelay
            // 
            this.lbvDelay.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvDelay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvDelay.ForeColor = System.Drawing.Color.Black;
            this.lbvDelay.Location = new System.Drawing.Point(16, 54);
            this.lbvDelay.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvDelay.Name = "lbvDelay";
            this.lbvDelay.Size = new System.Drawing.Size(77, 25);
            this.lbvDelay.TabIndex = 2;
            this.lbvDelay.Text = "0:00";
            this.lbvDelay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbvDelay.DoubleClick += new System.EventHandler(this.lbvDelay_DoubleClick);
            // 
            // lbvAction
            // 
            this.lbvAction.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvAction.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvAction.ForeColor = System.Drawing.Color.Black;
            this.lbvAction.Location = new System.Drawing.Point(16, 28);
            this.lbvAction.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvAction.Name = "lbvAction";
            this.lbvAction.Size = new System.Drawing.Size(77, 25);
            this.lbvAction.TabIndex = 1;
            this.lbvAction.Text = "No Action";
            this.lbvAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbxOperations
            // 
            this.gbxOperations.Controls.Add(this.butClearOps);
            this.gbxOperations.Controls.Add(this.lbvOperations);
            this.gbxOperations.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxOperations.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxOperations.Location = new System.Drawing.Point(21, 218);
            this.gbxOperations.Margin = new System.Windows.Forms.Padding(4);
            this.gbxOperations.Name = "gbxOperations";
            this.gbxOperations.Padding = new System.Windows.Forms.Padding(4);
            this.gbxOperations.Size = new System.Drawing.Size(208, 68);
            this.gbxOperations.TabIndex = 2;
            this.gbxOperations.TabStop = false;
            this.gbxOperations.Text = "Operations";
            // 
            // butClearOps
            // 
            this.butClearOps.ForeColor = System.Drawing.Color.Black;
            this.butClearOps.Location = new System.Drawing.Point(121, 23);
            this.butClearOps.Margin = new System.Windows.Forms.Padding(4);
            this.butClearOps.Name = "butClearOps";
            this.butClearOps.Size = new System.Drawing.Size(73, 28);
            this.butClearOps.TabIndex = 5;
            this.butClearOps.Text = "Clear";
            this.butClearOps.UseVisualStyleBackColor = true;
            this.butClearOps.Click += new System.EventHandler(this.butClearOps_Click);
            // 
            // lbvOperations
            // 
            this.lbvOperations.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvOperations.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvOperations.ForeColor = System.Drawing.Color.Black;
            this.lbvOperations.Location = new System.Drawing.Point(16, 28);
            this.lbvOperations.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvOperations.Name = "lbvOperations";
            this.lbvOperations.Size = new System.Drawing.Size(77, 25);
            this.lbvOperations.TabIndex = 2;
            this.lbvOperations.Text = "1688";
            this.lbvOperations.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbxMode
            // 
            this.gbxMode.Controls.Add(this.butRemote);
            this.gbxMode.Controls.Add(this.butAuto);
            this.gbxMode.Controls.Add(this.lbvMode);
            this.gbxMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxMode.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxMode.Location = new System.Drawing.Point(21, 126);
            this.gbxMode.Margin = new System.Windows.Forms.Padding(4);
            this.gbxMode.Name = "gbxMode";
            this.gbxMode.Padding = new System.Windows.Forms.Padding(4);
            this.gbxMode.Size = new System.Drawing.Size(208, 92);
            this.gbxMode.TabIndex = 1;
            this.gbxMode.TabStop = false;
            this.gbxMode.Text = "Operating Mode";
            // 
            // butRemote
            // 
            this.butRemote.ForeColor = System.Drawing.Color.Black;
            this.butRemote.Location = new System.Drawing.Point(121, 50);
            this.butRemote.Margin = new System.Windows.Forms.Padding(4);
            this.butRemote.Name = "butRemote";
            this.butRemote.Size = new System.Drawing.Size(73, 28);
            this.butRemote.TabIndex = 4;
            this.butRemote.Text = "Remote";
            this.butRemote.UseVisualStyleBackColor = true;
            this.butRemote.Click += new System.EventHandler(this.butRemote_Click);
            // 
            // butAuto
            // 
            this.butAuto.ForeColor = System.Drawing.Color.Black;
            this.butAuto.Location = new System.Drawing.Point(121, 23);
            this.butAuto.Margin = new System.Windows.Forms.Padding(4);
            this.butAuto.Name = "butAuto";
            this.butAuto.Size = new System.Drawing.Size(73, 28);
            this.butAuto.TabIndex = 3;
            this.butAuto.Text = "Auto";
            this.butAuto.UseVisualStyleBackColor = true;
            this.butAuto.Click += new System.EventHandler(this.butAuto_Click);
            // 
            // lbvMode
            // 
            this.lbvMode.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvMode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvMode.ForeColor = System.Drawing.Color.Black;
            this.lbvMode.Location = new System.Drawing.Point(16, 28);
            this.lbvMode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvMode.Name = "lbvMode";
            this.lbvMode.Size = new System.Drawing.Size(77, 25);
            this.lbvMode.TabIndex = 1;
            this.lbvMode.Text = "Automatic";
            this.lbvMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbxStatus
            // 
            this.gbxStatus.Controls.Add(this.butOpen);
            this.gbxStatus.Controls.Add(this.butClose);
            this.gbxStatus.Controls.Add(this.lbvStatus);
            this.gbxStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxStatus.Location = new System.Drawing.Point(21, 33);
            this.gbxStatus.Margin = new System.Windows.Forms.Padding(4);
            this.gbxStatus.Name = "gbxStatus";
            this.gbxStatus.Padding = new System.Windows.Forms.Padding(4);
            this.gbxStatus.Size = new System.Drawing.Size(208, 92);
            this.gbxStatus.TabIndex = 0;
            this.gbxStatus.TabStop = false;
            this.gbxStatus.Text = "Switch Status";
            // 
            // butOpen
            // 
            this.butOpen.ForeColor = System.Drawing.Color.Black;
            this.butOpen.Location = new System.Drawing.Point(121, 50);
            this.butOpen.Margin = new System.Windows.Forms.Padding(4);
            this.butOpen.Name = "butOpen";
            this.butOpen.Size = new System.Drawing.Size(73, 28);
            this.butOpen.TabIndex = 2;
            this.butOpen.Text = "Open";
            this.butOpen.UseVisualStyleBackColor = true;
            this.butOpen.Click += new System.EventHandler(this.butOpen_Click);
            // 
            // butClose
            // 
            this.butClose.ForeColor = System.Drawing.Color.Black;
            this.butClose.Location = new System.Drawing.Point(121, 23);
            this.butClose.Margin = new System.Windows.Forms.Padding(4);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(73, 28);
            this.butClose.TabIndex = 1;
            this.butClose.Text = "Close";
            this.butClose.UseVisualStyleBackColor = true;
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // lbvStatus
            // 
            this.lbvStatus.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvStatus.ForeColor = System.Drawing.Color.Black;
            this.lbvStatus.Location = new System.Drawing.Point(16, 28);
            this.lbvStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvStatus.Name = "lbvStatus";
            this.lbvStatus.Size = new System.Drawing.Size(77, 25);
            this.lbvStatus.TabIndex = 0;
            this.lbvStatus.Text = "Closed";
            this.lbvStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // butCancelControl
            // 
            this.butCancelControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butCancelControl.ForeColor = System.Drawing.Color.Black;
            this.butCancelControl.Location = new System.Drawing.Point(23, 399);
            this.butCancelControl.Margin = new System.Windows.Forms.Padding(4);
            this.butCancelControl.Name = "butCancelControl";
            this.butCancelControl.Size = new System.Drawing.Size(147, 33);
            this.butCancelControl.TabIndex = 4;
            this.butCancelControl.Text = "Cancel";
            this.butCancelControl.UseVisualStyleBackColor = true;
            this.butCancelControl.Click += new System.EventHandler(this.butCancelControl_Click);
            // 
            // gbxMetering
            // 
            this.gbxMetering.Controls.Add(this.lblIndoor);
            this.gbxMetering.Controls.Add(this.lblFuse);
            this.gbxMetering.Controls.Add(this.lblAngle);
            this.gbxMetering.Controls.Add(this.lblkVA);
            this.gbxMetering.Controls.Add(this.lblkVAr);
            this.gbxMetering.Controls.Add(this.lblkW);
            this.gbxMetering.Controls.Add(this.lblVCor);
            this.gbxMetering.Controls.Add(this.lbvIndoor);
            this.gbxMetering.Controls.Add(this.lbvFuse);
            this.gbxMetering.Controls.Add(this.lbvAngle);
            this.gbxMetering.Controls.Add(this.lbvkVA);
            this.gbxMetering.Controls.Add(this.lbvkVAr);
            this.gbxMetering.Controls.Add(this.lbvkW);
            this.gbxMetering.Controls.Add(this.lbvVCor);
            this.gbxMetering.Controls.Add(this.lblAmbient);
            this.gbxMetering.Controls.Add(this.lbvAmbient);
            this.gbxMetering.Controls.Add(this.lblNeutral);
            this.gbxMetering.Controls.Add(this.lbvNeutral);
            this.gbxMetering.Controls.Add(this.lblPF);
            this.gbxMetering.Controls.Add(this.lbvPF);
            this.gbxMetering.Controls.Add(this.lblFreq);
            this.gbxMetering.Controls.Add(this.lbvFreq);
            this.gbxMetering.Controls.Add(this.lblkV);
            this.gbxMetering.Controls.Add(this.lbvkV);
            this.gbxMetering.Controls.Add(this.lblAmps);
            this.gbxMetering.Controls.Add(this.lbvAmps);
            this.gbxMetering.Controls.Add(this.lblVolts);
            this.gbxMetering.Controls.Add(this.lbvVolts);
            this.gbxMetering.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxMetering.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxMetering.Location = new System.Drawing.Point(499, 25);
            this.gbxMetering.Margin = new System.Windows.Forms.Padding(4);
            this.gbxMetering.Name = "gbxMetering";
            this.gbxMetering.Padding = new System.Windows.Forms.Padding(4);
            this.gbxMetering.Size = new System.Drawing.Size(340, 206);
            this.gbxMetering.TabIndex = 1;
            this.gbxMetering.TabStop = false;
            this.gbxMetering.Text = "Metering";
            // 
            // lblIndoor
            // 
            this.lblIndoor.AutoSize = true;
            this.lblIndoor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIndoor.ForeColor = System.Drawing.Color.Black;
            this.lblIndoor.Location = new System.Drawing.Point(256, 178);
            this.lblIndoor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIndoor.Name = "lblIndoor";
            this.lblIndoor.Size = new System.Drawing.Size(48, 17);
            this.lblIndoor.TabIndex = 31;
            this.lblIndoor.Text = "Indoor";
            // 
            // lblFuse
            // 
            this.lblFuse.AutoSize = true;
            this.lblFuse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFuse.ForeColor = System.Drawing.Color.Black;
            this.lblFuse.Location = new System.Drawing.Point(256, 151);
            this.lblFuse.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFuse.Name = "lblFuse";
            this.lblFuse.Size = new System.Drawing.Size(39, 17);
            this.lblFuse.TabIndex = 30;
            this.lblFuse.Text = "Fuse";
            // 
            // lblAngle
            // 
            this.lblAngle.AutoSize = true;
            this.lblAngle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAngle.ForeColor = System.Drawing.Color.Black;
            this.lblAngle.Location = new System.Drawing.Point(256, 127);
            this.lblAngle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAngle.Name = "lblAngle";
            this.lblAngle.Size = new System.Drawing.Size(44, 17);
            this.lblAngle.TabIndex = 29;
            this.lblAngle.Text = "Angle";
            // 
            // lblkVA
            // 
            this.lblkVA.AutoSize = true;
            this.lblkVA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblkVA.ForeColor = System.Drawing.Color.Black;
            this.lblkVA.Location = new System.Drawing.Point(256, 102);
            this.lblkVA.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblkVA.Name = "lblkVA";
            this.lblkVA.Size = new System.Drawing.Size(33, 17);
            this.lblkVA.TabIndex = 28;
            this.lblkVA.Text = "kVA";
            // 
            // lblkVAr
            // 
            this.lblkVAr.AutoSize = true;
            this.lblkVAr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblkVAr.ForeColor = System.Drawing.Color.Black;
            this.lblkVAr.Location = new System.Drawing.Point(256, 78);
            this.lblkVAr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblkVAr.Name = "lblkVAr";
            this.lblkVAr.Size = new System.Drawing.Size(38, 17);
            this.lblkVAr.TabIndex = 27;
            this.lblkVAr.Text = "kVAr";
            // 
            // lblkW
            // 
            this.lblkW.AutoSize = true;
            this.lblkW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblkW.ForeColor = System.Drawing.Color.Black;
            this.lblkW.Location = new System.Drawing.Point(256, 53);
            this.lblkW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblkW.Name = "lblkW";
            this.lblkW.Size = new System.Drawing.Size(28, 17);
            this.lblkW.TabIndex = 26;
            this.lblkW.Text = "kW";
            // 
            // lblVCor
            // 
            this.lblVCor.AutoSize = true;
            this.lblVCor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVCor.ForeColor = System.Drawing.Color.Black;
            this.lblVCor.Location = new System.Drawing.Point(256, 28);
            this.lblVCor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblVCor.Name = "lblVCor";
            this.lblVCor.Size = new System.Drawing.Size(75, 17);
            this.lblVCor.TabIndex = 25;
            this.lblVCor.Text = "Volts (Cor)";
            // 
            // lbvIndoor
            // 
            this.lbvIndoor.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvIndoor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvIndoor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvIndoor.ForeColor = System.Drawing.Color.Black;
            this.lbvIndoor.Location = new System.Drawing.Point(171, 174);
            this.lbvIndoor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvIndoor.Name = "lbvIndoor";
            this.lbvIndoor.Size = new System.Drawing.Size(77, 25);
            this.lbvIndoor.TabIndex = 24;
            this.lbvIndoor.Text = "1688";
            this.lbvIndoor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbvFuse
            // 
            this.lbvFuse.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvFuse.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvFuse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvFuse.ForeColor = System.Drawing.Color.Black;
            this.lbvFuse.Location = new System.Drawing.Point(171, 146);
            this.lbvFuse.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvFuse.Name = "lbvFuse";
            this.lbvFuse.Size = new System.Drawing.Size(77, 25);
            this.lbvFuse.TabIndex = 23;
            this.lbvFuse.Text = "1688";
            this.lbvFuse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbvAngle
            // 
            this.lbvAngle.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvAngle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvAngle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvAngle.ForeColor = System.Drawing.Color.Black;
            this.lbvAngle.Location = new System.Drawing.Point(171, 122);
            this.lbvAngle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvAngle.Name = "lbvAngle";
            this.lbvAngle.Size = new System.Drawing.Size(77, 25);
            this.lbvAngle.TabIndex = 22;
            this.lbvAngle.Text = "1688";
            this.lbvAngle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbvkVA
            // 
            this.lbvkVA.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvkVA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvkVA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvkVA.ForeColor = System.Drawing.Color.Black;
            this.lbvkVA.Location = new System.Drawing.Point(171, 97);
            this.lbvkVA.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvkVA.Name = "lbvkVA";
            this.lbvkVA.Size = new System.Drawing.Size(77, 25);
            this.lbvkVA.TabIndex = 21;
            this.lbvkVA.Text = "1688";
            this.lbvkVA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbvkVAr
            // 
            this.lbvkVAr.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvkVAr.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvkVAr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvkVAr.ForeColor = System.Drawing.Color.Black;
            this.lbvkVAr.Location = new System.Drawing.Point(171, 73);
            this.lbvkVAr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvkVAr.Name = "lbvkVAr";
            this.lbvkVAr.Size = new System.Drawing.Size(77, 25);
            this.lbvkVAr.TabIndex = 20;
            this.lbvkVAr.Text = "1688";
            this.lbvkVAr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbvkW
            // 
            this.lbvkW.AccessibleDescription = "";
            this.lbvkW.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvkW.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvkW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvkW.ForeColor = System.Drawing.Color.Black;
            this.lbvkW.Location = new System.Drawing.Point(171, 48);
            this.lbvkW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvkW.Name = "lbvkW";
            this.lbvkW.Size = new System.Drawing.Size(77, 25);
            this.lbvkW.TabIndex = 19;
            this.lbvkW.Text = "1688";
            this.lbvkW.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbvVCor
            // 
            this.lbvVCor.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvVCor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvVCor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvVCor.ForeColor = System.Drawing.Color.Black;
            this.lbvVCor.Location = new System.Drawing.Point(171, 23);
            this.lbvVCor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvVCor.Name = "lbvVCor";
            this.lbvVCor.Size = new System.Drawing.Size(77, 25);
            this.lbvVCor.TabIndex = 18;
            this.lbvVCor.Text = "1688";
            this.lbvVCor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAmbient
            // 
            this.lblAmbient.AutoSize = true;
            this.lblAmbient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmbient.ForeColor = System.Drawing.Color.Black;
            this.lblAmbient.Location = new System.Drawing.Point(24, 178);
            this.lblAmbient.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAmbient.Name = "lblAmbient";
            this.lblAmbient.Size = new System.Drawing.Size(59, 17);
            this.lblAmbient.TabIndex = 17;
            this.lblAmbient.Text = "Ambient";
            // 
            // lbvAmbient
            // 
            this.lbvAmbient.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvAmbient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvAmbient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvAmbient.ForeColor = System.Drawing.Color.Black;
            this.lbvAmbient.Location = new System.Drawing.Point(85, 174);
            this.lbvAmbient.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvAmbient.Name = "lbvAmbient";
            this.lbvAmbient.Size = new System.Drawing.Size(77, 25);
            this.lbvAmbient.TabIndex = 16;
            this.lbvAmbient.Text = "1688";
            this.lbvAmbient.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNeutral
            // 
            this.lblNeutral.AutoSize = true;
            this.lblNeutral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNeutral.ForeColor = System.Drawing.Color.Black;
            this.lblNeutral.Location = new System.Drawing.Point(24, 151);
            this.lblNeutral.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNeutral.Name = "lblNeutral";
            this.lblNeutral.Size = new System.Drawing.Size(54, 17);
            this.lblNeutral.TabIndex = 15;
            this.lblNeutral.Text = "Neutral";
            // 
            // lbvNeutral
            // 
            this.lbvNeutral.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvNeutral.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvNeutral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvNeutral.ForeColor = System.Drawing.Color.Black;
            this.lbvNeutral.Location = new System.Drawing.Point(85, 146);
            this.lbvNeutral.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvNeutral.Name = "lbvNeutral";
            this.lbvNeutral.Size = new System.Drawing.Size(77, 25);
            this.lbvNeutral.TabIndex = 14;
            this.lbvNeutral.Text = "1688";
            this.lbvNeutral.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPF
            // 
            this.lblPF.AutoSize = true;
            this.lblPF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPF.ForeColor = System.Drawing.Color.Black;
            this.lblPF.Location = new System.Drawing.Point(24, 127);
            this.lblPF.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPF.Name = "lblPF";
            this.lblPF.Size = new System.Drawing.Size(37, 17);
            this.lblPF.TabIndex = 13;
            this.lblPF.Text = "PF%";
            // 
            // lbvPF
            // 
            this.lbvPF.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvPF.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvPF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvPF.ForeColor = System.Drawing.Color.Black;
            this.lbvPF.Location = new System.Drawing.Point(85, 122);
            this.lbvPF.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvPF.Name = "lbvPF";
            this.lbvPF.Size = new System.Drawing.Size(77, 25);
            this.lbvPF.TabIndex = 12;
            this.lbvPF.Text = "1688";
            this.lbvPF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFreq
            // 
            this.lblFreq.AutoSize = true;
            this.lblFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFreq.ForeColor = System.Drawing.Color.Black;
            this.lblFreq.Location = new System.Drawing.Point(24, 102);
            this.lblFreq.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFreq.Name = "lblFreq";
            this.lblFreq.Size = new System.Drawing.Size(37, 17);
            this.lblFreq.TabIndex = 11;
            this.lblFreq.Text = "Freq";
            // 
            // lbvFreq
            // 
            this.lbvFreq.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvFreq.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvFreq.ForeColor = System.Drawing.Color.Black;
            this.lbvFreq.Location = new System.Drawing.Point(85, 97);
            this.lbvFreq.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvFreq.Name = "lbvFreq";
            this.lbvFreq.Size = new System.Drawing.Size(77, 25);
            this.lbvFreq.TabIndex = 10;
            this.lbvFreq.Text = "1688";
            this.lbvFreq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblkV
            // 
            this.lblkV.AutoSize = true;
            this.lblkV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblkV.ForeColor = System.Drawing.Color.Black;
            this.lblkV.Location = new System.Drawing.Point(24, 78);
            this.lblkV.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblkV.Name = "lblkV";
            this.lblkV.Size = new System.Drawing.Size(24, 17);
            this.lblkV.TabIndex = 9;
            this.lblkV.Text = "kV";
            // 
            // lbvkV
            // 
            this.lbvkV.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvkV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvkV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvkV.ForeColor = System.Drawing.Color.Black;
            this.lbvkV.Location = new System.Drawing.Point(85, 73);
            this.lbvkV.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvkV.Name = "lbvkV";
            this.lbvkV.Size = new System.Drawing.Size(77, 25);
            this.lbvkV.TabIndex = 8;
            this.lbvkV.Text = "1688";
            this.lbvkV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAmps
            // 
            this.lblAmps.AutoSize = true;
            this.lblAmps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmps.ForeColor = System.Drawing.Color.Black;
            this.lblAmps.Location = new System.Drawing.Point(24, 53);
            this.lblAmps.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAmps.Name = "lblAmps";
            this.lblAmps.Size = new System.Drawing.Size(43, 17);
            this.lblAmps.TabIndex = 7;
            this.lblAmps.Text = "Amps";
            // 
            // lbvAmps
            // 
            this.lbvAmps.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvAmps.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvAmps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvAmps.ForeColor = System.Drawing.Color.Black;
            this.lbvAmps.Location = new System.Drawing.Point(85, 48);
            this.lbvAmps.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvAmps.Name = "lbvAmps";
            this.lbvAmps.Size = new System.Drawing.Size(77, 25);
            this.lbvAmps.TabIndex = 6;
            this.lbvAmps.Text = "1688";
            this.lbvAmps.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVolts
            // 
            this.lblVolts.AutoSize = true;
            this.lblVolts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVolts.ForeColor = System.Drawing.Color.Black;
            this.lblVolts.Location = new System.Drawing.Point(24, 28);
            this.lblVolts.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblVolts.Name = "lblVolts";
            this.lblVolts.Size = new System.Drawing.Size(39, 17);
            this.lblVolts.TabIndex = 5;
            this.lblVolts.Text = "Volts";
            // 
            // lbvVolts
            // 
            this.lbvVolts.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvVolts.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvVolts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvVolts.ForeColor = System.Drawing.Color.Black;
            this.lbvVolts.Location = new System.Drawing.Point(85, 23);
            this.lbvVolts.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvVolts.Name = "lbvVolts";
            this.lbvVolts.Size = new System.Drawing.Size(77, 25);
            this.lbvVolts.TabIndex = 3;
            this.lbvVolts.Text = "1688";
            this.lbvVolts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbxDate
            // 
            this.gbxDate.Controls.Add(this.butCancelTime);
            this.gbxDate.Controls.Add(this.butSetTime);
            this.gbxDate.Controls.Add(this.lblDOW);
            this.gbxDate.Controls.Add(this.lbvDOW);
            this.gbxDate.Controls.Add(this.lblTime);
            this.gbxDate.Controls.Add(this.lbvTime);
            this.gbxDate.Controls.Add(this.lblDate);
            this.gbxDate.Controls.Add(this.lbvDate);
            this.gbxDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxDate.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxDate.Location = new System.Drawing.Point(499, 330);
            this.gbxDate.Margin = new System.Windows.Forms.Padding(4);
            this.gbxDate.Name = "gbxDate";
            this.gbxDate.Padding = new System.Windows.Forms.Padding(4);
            this.gbxDate.Size = new System.Drawing.Size(340, 102);
            this.gbxDate.TabIndex = 2;
            this.gbxDate.TabStop = false;
            this.gbxDate.Text = "Date - Time";
            // 
            // butCancelTime
            // 
            this.butCancelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butCancelTime.ForeColor = System.Drawing.Color.Black;
            this.butCancelTime.Location = new System.Drawing.Point(228, 50);
            this.butCancelTime.Margin = new System.Windows.Forms.Padding(4);
            this.butCancelTime.Name = "butCancelTime";
            this.butCancelTime.Size = new System.Drawing.Size(93, 28);
            this.butCancelTime.TabIndex = 17;
            this.butCancelTime.Text = "Cancel";
            this.butCancelTime.UseVisualStyleBackColor = true;
            this.butCancelTime.Click += new System.EventHandler(this.butCancelTime_Click);
            // 
            // butSetTime
            // 
            this.butSetTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butSetTime.ForeColor = System.Drawing.Color.Black;
            this.butSetTime.Location = new System.Drawing.Point(228, 23);
            this.butSetTime.Margin = new System.Windows.Forms.Padding(4);
            this.butSetTime.Name = "butSetTime";
            this.butSetTime.Size = new System.Drawing.Size(93, 28);
            this.butSetTime.TabIndex = 16;
            this.butSetTime.Text = "Set Time";
            this.butSetTime.UseVisualStyleBackColor = true;
            this.butSetTime.Click += new System.EventHandler(this.butSetTime_Click);
            // 
            // lblDOW
            // 
            this.lblDOW.AutoSize = true;
            this.lblDOW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDOW.ForeColor = System.Drawing.Color.Black;
            this.lblDOW.Location = new System.Drawing.Point(24, 78);
            this.lblDOW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDOW.Name = "lblDOW";
            this.lblDOW.Size = new System.Drawing.Size(67, 17);
            this.lblDOW.TabIndex = 15;
            this.lblDOW.Text = "Weekday";
            // 
            // lbvDOW
            // 
            this.lbvDOW.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvDOW.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvDOW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvDOW.ForeColor = System.Drawing.Color.Black;
            this.lbvDOW.Location = new System.Drawing.Point(103, 73);
            this.lbvDOW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvDOW.Name = "lbvDOW";
            this.lbvDOW.Size = new System.Drawing.Size(99, 25);
            this.lbvDOW.TabIndex = 14;
            this.lbvDOW.Tag = "";
            this.lbvDOW.Text = "Wednesday";
            this.lbvDOW.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.ForeColor = System.Drawing.Color.Black;
            this.lblTime.Location = new System.Drawing.Point(24, 53);
            this.lblTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(39, 17);
            this.lblTime.TabIndex = 13;
            this.lblTime.Text = "Time";
            // 
            // lbvTime
            // 
            this.lbvTime.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvTime.ForeColor = System.Drawing.Color.Black;
            this.lbvTime.Location = new System.Drawing.Point(103, 48);
            this.lbvTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvTime.Name = "lbvTime";
            this.lbvTime.Size = new System.Drawing.Size(99, 25);
            this.lbvTime.TabIndex = 12;
            this.lbvTime.Text = "13:50:04";
            this.lbvTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDate.ForeColor = System.Drawing.Color.Black;
            this.lblDate.Location = new System.Drawing.Point(24, 28);
            this.lblDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(38, 17);
            this.lblDate.TabIndex = 11;
            this.lblDate.Text = "Date";
            // 
            // lbvDate
            // 
            this.lbvDate.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvDate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvDate.ForeColor = System.Drawing.Color.Black;
            this.lbvDate.Location = new System.Drawing.Point(103, 23);
            this.lbvDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvDate.Name = "lbvDate";
            this.lbvDate.Size = new System.Drawing.Size(99, 25);
            this.lbvDate.TabIndex = 10;
            this.lbvDate.Text = "12-07-14";
            this.lbvDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // butExit
            // 
            this.butExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butExit.ForeColor = System.Drawing.Color.Black;
            this.butExit.Location = new System.Drawing.Point(337, 399);
            this.butExit.Margin = new System.Windows.Forms.Padding(4);
            this.butExit.Name = "butExit";
            this.butExit.Size = new System.Drawing.Size(147, 33);
            this.butExit.TabIndex = 5;
            this.butExit.Text = "Exit";
            this.butExit.UseVisualStyleBackColor = true;
            this.butExit.Click += new System.EventHandler(this.butExit_Click);
            // 
            // tmrPoll
            // 
            this.tmrPoll.Enabled = true;
            this.tmrPoll.Interval = 1000;
            this.tmrPoll.Tick += new System.EventHandler(this.tmrPoll_Tick);
            // 
            // pnlInstantaneous
            // 
            this.pnlInstantaneous.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlInstantaneous.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlInstantaneous.Controls.Add(this.gbxLoadSide);
            this.pnlInstantaneous.Controls.Add(this.butCancelControl);
            this.pnlInstantaneous.Controls.Add(this.butCalibration);
            this.pnlInstantaneous.Controls.Add(this.gbxControlParms);
            this.pnlInstantaneous.Controls.Add(this.butExit);
            this.pnlInstantaneous.Controls.Add(this.gbxMetering);
            this.pnlInstantaneous.Controls.Add(this.gbxDate);
            this.pnlInstantaneous.Location = new System.Drawing.Point(16, 15);
            this.pnlInstantaneous.Margin = new System.Windows.Forms.Padding(4);
            this.pnlInstantaneous.Name = "pnlInstantaneous";
            this.pnlInstantaneous.Size = new System.Drawing.Size(862, 441);
            this.pnlInstantaneous.TabIndex = 6;
            // 
            // gbxLoadSide
            // 
            this.gbxLoadSide.Controls.Add(this.lblkVArLoad);
            this.gbxLoadSide.Controls.Add(this.lblkVALoad);
            this.gbxLoadSide.Controls.Add(this.lbvkVArLoad);
            this.gbxLoadSide.Controls.Add(this.lbvkVALoad);
            this.gbxLoadSide.Controls.Add(this.lblPFLoad);
            this.gbxLoadSide.Controls.Add(this.lbvPFLoad);
            this.gbxLoadSide.Controls.Add(this.lblAmpsLoad);
            this.gbxLoadSide.Controls.Add(this.lbvAmpsLoad);
            this.gbxLoadSide.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxLoadSide.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxLoadSide.Location = new System.Drawing.Point(499, 236);
            this.gbxLoadSide.Margin = new System.Windows.Forms.Padding(4);
            this.gbxLoadSide.Name = "gbxLoadSide";
            this.gbxLoadSide.Padding = new System.Windows.Forms.Padding(4);
            this.gbxLoadSide.Size = new System.Drawing.Size(340, 80);
            this.gbxLoadSide.TabIndex = 9;
            this.gbxLoadSide.TabStop = false;
            this.gbxLoadSide.Text = "Load Side";
            // 
            // lblkVArLoad
            // 
            this.lblkVArLoad.AutoSize = true;
            this.lblkVArLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblkVArLoad.ForeColor = System.Drawing.Color.Black;
            this.lblkVArLoad.Location = new System.Drawing.Point(256, 28);
            this.lblkVArLoad.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblkVArLoad.Name = "lblkVArLoad";
            this.lblkVArLoad.Size = new System.Drawing.Size(38, 17);
            this.lblkVArLoad.TabIndex = 26;
            this.lblkVArLoad.Text = "kVAr";
            // 
            // lblkVALoad
            // 
            this.lblkVALoad.AutoSize = true;
            this.lblkVALoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblkVALoad.ForeColor = System.Drawing.Color.Black;
            this.lblkVALoad.Location = new System.Drawing.Point(256, 53);
            this.lblkVALoad.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblkVALoad.Name = "lblkVALoad";
            this.lblkVALoad.Size = new System.Drawing.Size(33, 17);
            this.lblkVALoad.TabIndex = 25;
            this.lblkVALoad.Text = "kVA";
            // 
            // lbvkVArLoad
            // 
            this.lbvkVArLoad.AccessibleDescription = "";
            this.lbvkVArLoad.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvkVArLoad.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvkVArLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvkVArLoad.ForeColor = System.Drawing.Color.Black;
            this.lbvkVArLoad.Location = new System.Drawing.Point(171, 23);
            this.lbvkVArLoad.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvkVArLoad.Name = "lbvkVArLoad";
            this.lbvkVArLoad.Size = new System.Drawing.Size(77, 25);
            this.lbvkVArLoad.TabIndex = 19;
            this.lbvkVArLoad.Text = "1688";
            this.lbvkVArLoad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbvkVALoad
            // 
            this.lbvkVALoad.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvkVALoad.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvkVALoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvkVALoad.ForeColor = System.Drawing.Color.Black;
            this.lbvkVALoad.Location = new System.Drawing.Point(171, 48);
            this.lbvkVALoad.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvkVALoad.Name = "lbvkVALoad";
            this.lbvkVALoad.Size = new System.Drawing.Size(77, 25);
            this.lbvkVALoad.TabIndex = 18;
            this.lbvkVALoad.Text = "1688";
            this.lbvkVALoad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPFLoad
            // 
            this.lblPFLoad.AutoSize = true;
            this.lblPFLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPFLoad.ForeColor = System.Drawing.Color.Black;
            this.lblPFLoad.Location = new System.Drawing.Point(24, 53);
            this.lblPFLoad.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPFLoad.Name = "lblPFLoad";
            this.lblPFLoad.Size = new System.Drawing.Size(37, 17);
            this.lblPFLoad.TabIndex = 7;
            this.lblPFLoad.Text = "PF%";
            // 
            // lbvPFLoad
            // 
            this.lbvPFLoad.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvPFLoad.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvPFLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvPFLoad.ForeColor = System.Drawing.Color.Black;
            this.lbvPFLoad.Location = new System.Drawing.Point(85, 48);
            this.lbvPFLoad.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvPFLoad.Name = "lbvPFLoad";
            this.lbvPFLoad.Size = new System.Drawing.Size(77, 25);
            this.lbvPFLoad.TabIndex = 6;
            this.lbvPFLoad.Text = "1688";
            this.lbvPFLoad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAmpsLoad
            // 
            this.lblAmpsLoad.AutoSize = true;
            this.lblAmpsLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpsLoad.ForeColor = System.Drawing.Color.Black;
            this.lblAmpsLoad.Location = new System.Drawing.Point(24, 28);
            this.lblAmpsLoad.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAmpsLoad.Name = "lblAmpsLoad";
            this.lblAmpsLoad.Size = new System.Drawing.Size(43, 17);
            this.lblAmpsLoad.TabIndex = 5;
            this.lblAmpsLoad.Text = "Amps";
            // 
            // lbvAmpsLoad
            // 
            this.lbvAmpsLoad.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbvAmpsLoad.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbvAmpsLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbvAmpsLoad.ForeColor = System.Drawing.Color.Black;
            this.lbvAmpsLoad.Location = new System.Drawing.Point(85, 23);
            this.lbvAmpsLoad.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbvAmpsLoad.Name = "lbvAmpsLoad";
            this.lbvAmpsLoad.Size = new System.Drawing.Size(77, 25);
            this.lbvAmpsLoad.TabIndex = 3;
            this.lbvAmpsLoad.Text = "1688";
            this.lbvAmpsLoad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // butCalibration
            // 
            this.butCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butCalibration.ForeColor = System.Drawing.Color.Black;
            this.butCalibration.Location = new System.Drawing.Point(180, 399);
            this.butCalibration.Margin = new System.Windows.Forms.Padding(4);
            this.butCalibration.Name = "butCalibration";
            this.butCalibration.Size = new System.Drawing.Size(147, 33);
            this.butCalibration.TabIndex = 6;
            this.butCalibration.Text = "Calibration";
            this.butCalibration.UseVisualStyleBackColor = true;
            this.butCalibration.Click += new System.EventHandler(this.butCalibration_Click);
            // 
            // butTest
            // 
            this.butTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butTest.ForeColor = System.Drawing.Color.Black;
            this.butTest.Location = new System.Drawing.Point(20, 353);
            this.butTest.Margin = new System.Windows.Forms.Padding(4);
            this.butTest.Name = "butTest";
            this.butTest.Size = new System.Drawing.Size(143, 33);
            this.butTest.TabIndex = 7;
            this.butTest.Text = "Test Hist";
            this.butTest.UseVisualStyleBackColor = true;
            this.butTest.Visible = false;
            this.butTest.Click += new System.EventHandler(this.butTest_Click);
            // 
            // gbxCalibration
            // 
            this.gbxCalibration.Controls.Add(this.butCurrentDefault);
            this.gbxCalibration.Controls.Add(this.butVoltageDefault);
            this.gbxCalibration.Controls.Add(this.lblCalCurrent);
            this.gbxCalibration.Controls.Add(this.lblCalVoltage);
            this.gbxCalibration.Controls.Add(this.rbC);
            this.gbxCalibration.Controls.Add(this.rbB);
            this.gbxCalibration.Controls.Add(this.rbA);
            this.gbxCalibration.Controls.Add(this.txtCurrentCal);
            this.gbxCalibration.Controls.Add(this.txtVoltageCal);
            this.gbxCalibration.Controls.Add(this.lbl_05_100);
            this.gbxCalibration.Controls.Add(this.lbl_90_150);
            this.gbxCalibration.Controls.Add(this.butCurrentSet);
            this.gbxCalibration.Controls.Add(this.butVoltageSet);
            this.gbxCalibration.Controls.Add(this.lblCurNeut);
            this.gbxCalibration.Controls.Add(this.lblLineNeut);
            this.gbxCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxCalibration.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxCalibration.Location = new System.Drawing.Point(20, 25);
            this.gbxCalibration.Margin = new System.Windows.Forms.Padding(4);
            this.gbxCalibration.Name = "gbxCalibration";
            this.gbxCalibration.Padding = new System.Windows.Forms.Padding(4);
            this.gbxCalibration.Size = new System.Drawing.Size(249, 303);
            this.gbxCalibration.TabIndex = 7;
            this.gbxCalibration.TabStop = false;
            this.gbxCalibration.Text = "Calibration";
            // 
            // butCurrentDefault
            // 
            this.butCurrentDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butCurrentDefault.ForeColor = System.Drawing.SystemColors.ControlText;
            this.butCurrentDefault.Location = new System.Drawing.Point(101, 190);
            this.butCurrentDefault.Margin = new System.Windows.Forms.Padding(4);
            this.butCurrentDefault.Name = "butCurrentDefault";
            this.butCurrentDefault.Size = new System.Drawing.Size(95, 27);
            this.butCurrentDefault.TabIndex = 25;
            this.butCurrentDefault.Text = "Default";
            this.ttInst.SetToolTip(this.butCurrentDefault, "Reset current calibration to default value");
            this.butCurrentDefault.UseVisualStyleBackColor = true;
            this.butCurrentDefault.Click += new System.EventHandler(this.butCurrentDefault_Click);
            // 
            // butVoltageDefault
            // 
            this.butVoltageDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butVoltageDefault.ForeColor = System.Drawing.SystemColors.ControlText;
            this.butVoltageDefault.Location = new System.Drawing.Point(100, 87);
            this.butVoltageDefault.Margin = new System.Windows.Forms.Padding(4);
            this.butVoltageDefault.Name = "butVoltageDefault";
            this.butVoltageDefault.Size = new System.Drawing.Size(95, 27);
            this.butVoltageDefault.TabIndex = 24;
            this.butVoltageDefault.Text = "Default";
            this.ttInst.SetToolTip(this.butVoltageDefault, "Reset voltage calibration to default value");
            this.butVoltageDefault.UseVisualStyleBackColor = true;
            this.butVoltageDefault.Click += new System.EventHandler(this.butVoltageDefault_Click);
            // 
            // lblCalCurrent
            // 
            this.lblCalCurrent.BackColor = System.Drawing.Color.FloralWhite;
            this.lblCalCurrent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCalCurrent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalCurrent.ForeColor = System.Drawing.Color.Black;
            this.lblCalCurrent.Location = new System.Drawing.Point(40, 133);
            this.lblCalCurrent.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCalCurrent.Name = "lblCalCurrent";
            this.lblCalCurrent.Size = new System.Drawing.Size(53, 25);
            this.lblCalCurrent.TabIndex = 23;
            this.lblCalCurrent.Text = "0.0";
            this.lblCalCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCalVoltage
            // 
            this.lblCalVoltage.BackColor = System.Drawing.Color.FloralWhite;
            this.lblCalVoltage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCalVoltage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalVoltage.ForeColor = System.Drawing.Color.Black;
            this.lblCalVoltage.Location = new System.Drawing.Point(39, 31);
            this.lblCalVoltage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCalVoltage.Name = "lblCalVoltage";
            this.lblCalVoltage.Size = new System.Drawing.Size(53, 25);
            this.lblCalVoltage.TabIndex = 22;
            this.lblCalVoltage.Text = "0.0";
            this.lblCalVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rbC
            // 
            this.rbC.AutoSize = true;
            this.rbC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbC.ForeColor = System.Drawing.Color.Black;
            this.rbC.Location = new System.Drawing.Point(165, 260);
            this.rbC.Margin = new System.Windows.Forms.Padding(4);
            this.rbC.Name = "rbC";
            this.rbC.Size = new System.Drawing.Size(38, 21);
            this.rbC.TabIndex = 21;
            this.rbC.Text = "C";
            this.rbC.UseVisualStyleBackColor = true;
            this.rbC.CheckedChanged += new System.EventHandler(this.rbC_CheckedChanged);
            // 
            // rbB
            // 
            this.rbB.AutoSize = true;
            this.rbB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbB.ForeColor = System.Drawing.Color.Black;
            this.rbB.Location = new System.Drawing.Point(105, 260);
            this.rbB.Margin = new System.Windows.Forms.Padding(4);
            this.rbB.Name = "rbB";
            this.rbB.Size = new System.Drawing.Size(38, 21);
            this.rbB.TabIndex = 20;
            this.rbB.Text = "B";
            this.rbB.UseVisualStyleBackColor = true;
            this.rbB.CheckedChanged += new System.EventHandler(this.rbB_CheckedChanged);
            // 
            // rbA
            // 
            this.rbA.AutoSize = true;
            this.rbA.Checked = true;
            this.rbA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbA.ForeColor = System.Drawing.Color.Black;
            this.rbA.Location = new System.Drawing.Point(45, 260);
            this.rbA.Margin = new System.Windows.Forms.Padding(4);
            this.rbA.Name = "rbA";
            this.rbA.Size = new System.Drawing.Size(38, 21);
            this.rbA.TabIndex = 19;
            this.rbA.TabStop = true;
            this.rbA.Text = "A";
            this.rbA.UseVisualStyleBackColor = true;
            this.rbA.CheckedChanged += new System.EventHandler(this.rbA_CheckedChanged);
            // 
            // txtCurrentCal
            // 
            this.txtCurrentCal.AcceptsReturn = true;
            this.txtCurrentCal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCurrentCal.Location = new System.Drawing.Point(40, 161);
            this.txtCurrentCal.Margin = new System.Windows.Forms.Padding(4);
            this.txtCurrentCal.Name = "txtCurrentCal";
            this.txtCurrentCal.Size = new System.Drawing.Size(51, 23);
            this.txtCurrentCal.TabIndex = 18;
            this.txtCurrentCal.Text = "1.25";
            this.txtCurrentCal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ttInst.SetToolTip(this.txtCurrentCal, "Current reading from multi-meter");
            // 
            // txtVoltageCal
            // 
            this.txtVoltageCal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVoltageCal.Location = new System.Drawing.Point(40, 59);
            this.txtVoltageCal.Margin = new System.Windows.Forms.Padding(4);
            this.txtVoltageCal.Name = "txtVoltageCal";
            this.txtVoltageCal.Size = new System.Drawing.Size(51, 23);
            this.txtVoltageCal.TabIndex = 17;
            this.txtVoltageCal.Text = "123.5";
            this.txtVoltageCal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ttInst.SetToolTip(this.txtVoltageCal, "Voltage reading from multi-meter");
            // 
            // lbl_05_100
            // 
            this.lbl_05_100.AutoSize = true;
            this.lbl_05_100.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_05_100.ForeColor = System.Drawing.Color.Black;
            this.lbl_05_100.Location = new System.Drawing.Point(100, 164);
            this.lbl_05_100.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_05_100.Name = "lbl_05_100";
            this.lbl_05_100.Size = new System.Drawing.Size(88, 17);
            this.lbl_05_100.TabIndex = 16;
            this.lbl_05_100.Text = "0.5 - 10 VAC";
            // 
            // lbl_90_150
            // 
            this.lbl_90_150.AutoSize = true;
            this.lbl_90_150.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_90_150.ForeColor = System.Drawing.Color.Black;
            this.lbl_90_150.Location = new System.Drawing.Point(100, 63);
            this.lbl_90_150.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_90_150.Name = "lbl_90_150";
            this.lbl_90_150.Size = new System.Drawing.Size(92, 17);
            this.lbl_90_150.TabIndex = 15;
            this.lbl_90_150.Text = "90 - 150 VAC";
            // 
            // butCurrentSet
            // 
            this.butCurrentSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butCurrentSet.ForeColor = System.Drawing.SystemColors.ControlText;
            this.butCurrentSet.Location = new System.Drawing.Point(39, 190);
            this.butCurrentSet.Margin = new System.Windows.Forms.Padding(4);
            this.butCurrentSet.Name = "butCurrentSet";
            this.butCurrentSet.Size = new System.Drawing.Size(53, 27);
            this.butCurrentSet.TabIndex = 14;
            this.butCurrentSet.Text = "Set";
            this.ttInst.SetToolTip(this.butCurrentSet, "Click after entering current reading");
            this.butCurrentSet.UseVisualStyleBackColor = true;
            this.butCurrentSet.Click += new System.EventHandler(this.butCurrentSet_Click);
            // 
            // butVoltageSet
            // 
            this.butVoltageSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butVoltageSet.ForeColor = System.Drawing.SystemColors.ControlText;
            this.butVoltageSet.Location = new System.Drawing.Point(39, 87);
            this.butVoltageSet.Margin = new System.Windows.Forms.Padding(4);
            this.butVoltageSet.Name = "butVoltageSet";
            this.butVoltageSet.Size = new System.Drawing.Size(53, 27);
            this.butVoltageSet.TabIndex = 13;
            this.butVoltageSet.Text = "Set";
            this.ttInst.SetToolTip(this.butVoltageSet, "Click after entering voltge reading");
            this.butVoltageSet.UseVisualStyleBackColor = true;
            this.butVoltageSet.Click += new System.EventHandler(this.butVoltageSet_Click);
            // 
            // lblCurNeut
            // 
            this.lblCurNeut.AutoSize = true;
            this.lblCurNeut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurNeut.ForeColor = System.Drawing.Color.Black;
            this.lblCurNeut.Location = new System.Drawing.Point(97, 139);
            this.lblCurNeut.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCurNeut.Name = "lblCurNeut";
            this.lblCurNeut.Size = new System.Drawing.Size(114, 17);
            this.lblCurNeut.TabIndex = 11;
            this.lblCurNeut.Text = "Current - Neutral";
            // 
            // lblLineNeut
            // 
            this.lblLineNeut.AutoSize = true;
            this.lblLineNeut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLineNeut.ForeColor = System.Drawing.Color.Black;
            this.lblLineNeut.Location = new System.Drawing.Point(97, 34);
            this.lblLineNeut.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLineNeut.Name = "lblLineNeut";
            this.lblLineNeut.Size = new System.Drawing.Size(98, 17);
            this.lblLineNeut.TabIndex = 9;
            this.lblLineNeut.Text = "Line - Neutral ";
            // 
            // pnlCalibration
            // 
            this.pnlCalibration.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlCalibration.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCalibration.Controls.Add(this.butTest);
            this.pnlCalibration.Controls.Add(this.butInfo);
            this.pnlCalibration.Controls.Add(this.butHelp);
            this.pnlCalibration.Controls.Add(this.butCalOK);
            this.pnlCalibration.Controls.Add(this.gbxCalibration);
            this.pnlCalibration.Location = new System.Drawing.Point(897, 15);
            this.pnlCalibration.Margin = new System.Windows.Forms.Padding(4);
            this.pnlCalibration.Name = "pnlCalibration";
            this.pnlCalibration.Size = new System.Drawing.Size(287, 441);
            this.pnlCalibration.TabIndex = 8;
            this.pnlCalibration.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlCalibration_MouseDown);
            // 
            // butInfo
            // 
            this.butInfo.ForeColor = System.Drawing.Color.Black;
            this.butInfo.Location = new System.Drawing.Point(105, 395);
            this.butInfo.Margin = new System.Windows.Forms.Padding(4);
            this.butInfo.Name = "butInfo";
            this.butInfo.Size = new System.Drawing.Size(80, 33);
            this.butInfo.TabIndex = 21;
            this.butInfo.Text = "Info";
            this.butInfo.UseVisualStyleBackColor = true;
            this.butInfo.Click += new System.EventHandler(this.butInfo_Click);
            // 
            // butHelp
            // 
            this.butHelp.ForeColor = System.Drawing.Color.Black;
            this.butHelp.Location = new System.Drawing.Point(189, 395);
            this.butHelp.Margin = new System.Windows.Forms.Padding(4);
            this.butHelp.Name = "butHelp";
            this.butHelp.Size = new System.Drawing.Size(80, 33);
            this.butHelp.TabIndex = 20;
            this.butHelp.Text = "Help";
            this.butHelp.UseVisualStyleBackColor = true;
            this.butHelp.Click += new System.EventHandler(this.butHelp_Click);
            // 
            // butCalOK
            // 
            this.butCalOK.ForeColor = System.Drawing.Color.Black;
            this.butCalOK.Location = new System.Drawing.Point(20, 395);
            this.butCalOK.Margin = new System.Windows.Forms.Padding(4);
            this.butCalOK.Name = "butCalOK";
            this.butCalOK.Size = new System.Drawing.Size(80, 33);
            this.butCalOK.TabIndex = 19;
            this.butCalOK.Text = "OK";
            this.butCalOK.UseVisualStyleBackColor = true;
            this.butCalOK.Click += new System.EventHandler(this.butCalOK_Click);
            // 
            // tmrTest
            // 
            this.tmrTest.Interval = 1000;
            this.tmrTest.Tick += new System.EventHandler(this.tmrTest_Tick);
            // 
            // frmInstantaneous
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(895, 471);
            this.Controls.Add(this.pnlCalibration);
            this.Controls.Add(this.pnlInstantaneous);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInstantaneous";
            this.Text = "Instantaneous Readings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmInstantaneous_FormClosing);
            this.Load += new System.EventHandler(this.frmInstantaneous_Load);
            this.gbxControlParms.ResumeLayout(false);
            this.gbxLockout.ResumeLayout(false);
            this.gbxLockout.PerformLayout();
            this.gbxPasscode.ResumeLayout(false);
            this.gbxPasscode.PerformLayout();
            this.gbxInhibits.ResumeLayout(false);
            this.gbxInhibits.PerformLayout();
            this.gbxPending.ResumeLayout(false);
            this.gbxPending.PerformLayout();
            this.gbxOperations.ResumeLayout(false);
            this.gbxMode.ResumeLayout(false);
            this.gbxStatus.ResumeLayout(false);
            this.gbxMetering.ResumeLayout(false);
            this.gbxMetering.PerformLayout();
            this.gbxDate.ResumeLayout(false);
            this.gbxDate.PerformLayout();
            this.pnlInstantaneous.ResumeLayout(false);
            this.gbxLoadSide.ResumeLayout(false);
            this.gbxLoadSide.PerformLayout();
            this.gbxCalibration.ResumeLayout(false);
            this.gbxCalibration.PerformLayout();
            this.pnlCalibration.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox gbxControlParms;
        private System.Windows.Forms.GroupBox gbxLockout;
        private System.Windows.Forms.CheckBox chkTHD;
        private System.Windows.Forms.Button butClrLockout;
        private System.Windows.Forms.CheckBox chkAlgOsc;
        private System.Windows.Forms.CheckBox chkSwitchFail;
        private System.Windows.Forms.CheckBox chkBlownFuse;
        private System.Windows.Forms.GroupBox gbxPasscode;
        private System.Windows.Forms.TextBox txtPasscode;
        private System.Windows.Forms.Button butPasscode;
        private System.Windows.Forms.GroupBox gbxInhibits;
        private System.Windows.Forms.Label lblCapDischg;
        private System.Windows.Forms.Label lblAntiOsc;
        private System.Windows.Forms.Label lbvCapDischg;
        private System.Windows.Forms.Label lbvAntiOsc;
        private System.Windows.Forms.GroupBox gbxPending;
        private System.Windows.Forms.Label lblDelay;
        private System.Windows.Forms.Label lblPending;
        private System.Windows.Forms.Label lbvDelay;
        private System.Windows.Forms.Label lbvAction;
        private System.Windows.Forms.GroupBox gbxOperations;
        private System.Windows.Forms.Button butClearOps;
        private System.Windows.Forms.Label lbvOperations;
        private System.Windows.Forms.GroupBox gbxMode;
        private System.Windows.Forms.Button butRemote;
        private System.Windows.Forms.Button butAuto;
        private System.Windows.Forms.Label lbvMode;
        private System.Windows.Forms.GroupBox gbxStatus;
        private System.Windows.Forms.Button butOpen;
        private System.Windows.Forms.Button butClose;
        private System.Windows.Forms.Label lbvStatus;
        private System.Windows.Forms.Button butCancelControl;
        private System.Windows.Forms.GroupBox gbxMetering;
        private System.Windows.Forms.Label lblIndoor;
        private System.Windows.Forms.Label lblFuse;
        private System.Windows.Forms.Label lblAngle;
        private System.Windows.Forms.Label lblkVA;
        private System.Windows.Forms.Label lblkVAr;
        private System.Windows.Forms.Label lblkW;
        private System.Windows.Forms.Label lblVCor;
        private System.Windows.Forms.Label lbvIndoor;
        private System.Windows.Forms.Label lbvFuse;
        private System.Windows.Forms.Label lbvAngle;
        private System.Windows.Forms.Label lbvkVA;
        private System.Windows.Forms.Label lbvkVAr;
        private System.Windows.Forms.Label lbvkW;
        private System.Windows.Forms.Label lbvVCor;
        private System.Windows.Forms.Label lblAmbient;
        private System.Windows.Forms.Label lbvAmbient;
        private System.Windows.Forms.Label lblNeutral;
        private System.Windows.Forms.Label lbvNeutral;
        private System.Windows.Forms.Label lblPF;
        private System.Windows.Forms.Label lbvPF;
        private System.Windows.Forms.Label lblFreq;
        private System.Windows.Forms.Label lbvFreq;
        private System.Windows.Forms.Label lblkV;
        private System.Windows.Forms.Label lbvkV;
        private System.Windows.Forms.Label lblAmps;
        private System.Windows.Forms.Label lbvAmps;
        private System.Windows.Forms.Label lblVolts;
        private System.Windows.Forms.Label lbvVolts;
        private System.Windows.Forms.GroupBox gbxDate;
        private System.Windows.Forms.Button butCancelTime;
        private System.Windows.Forms.Button butSetTime;
        private System.Windows.Forms.Label lblDOW;
        private System.Windows.Forms.Label lbvDOW;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lbvTime;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lbvDate;
        private System.Windows.Forms.Button butExit;
        private System.Windows.Forms.Timer tmrPoll;
        private System.Windows.Forms.Panel pnlInstantaneous;
        private System.Windows.Forms.GroupBox gbxCalibration;
        private System.Windows.Forms.Panel pnlCalibration;
        private System.Windows.Forms.Button butVoltageSet;
        private System.Windows.Forms.Label lblCurNeut;
        private System.Windows.Forms.Label lblLineNeut;
        private System.Windows.Forms.Button butCurrentSet;
        private System.Windows.Forms.Label lbl_05_100;
        private System.Windows.Forms.Label lbl_90_150;
        private System.Windows.Forms.Button butCalOK;
        private System.Windows.Forms.TextBox txtCurrentCal;
        private System.Windows.Forms.TextBox txtVoltageCal;
        private System.Windows.Forms.Button butCalibration;
        private System.Windows.Forms.Timer tmrTest;
        private System.Windows.Forms.Button butTest;
        private System.Windows.Forms.Button butHelp;
        private System.Windows.Forms.RadioButton rbC;
        private System.Windows.Forms.RadioButton rbB;
        private System.Windows.Forms.RadioButton rbA;
        private System.Windows.Forms.Label lblCalCurrent;
        private System.Windows.Forms.Label lblCalVoltage;
        private System.Windows.Forms.Button butInfo;
        private System.Windows.Forms.Button butCurrentDefault;
        private System.Windows.Forms.ToolTip ttInst;
        private System.Windows.Forms.Button butVoltageDefault;
        private System.Windows.Forms.GroupBox gbxLoadSide;
        private System.Windows.Forms.Label lblkVArLoad;
        private System.Windows.Forms.Label lblkVALoad;
        private System.Windows.Forms.Label lbvkVArLoad;
        private System.Windows.Forms.Label lbvkVALoad;
        private System.Windows.Forms.Label lblPFLoad;
        private System.Windows.Forms.Label lbvPFLoad;
        private System.Windows.Forms.Label lblAmpsLoad;
        private System.Windows.Forms.Label lbvAmpsLoad;
    }
}
