namespace VAr_Min_Companion_Software
{
    partial class frmSimulator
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSimulator));
            this.picSim = new System.Windows.Forms.PictureBox();
            this.tmrKnob = new System.Windows.Forms.Timer(this.components);
            this.tmrSec = new System.Windows.Forms.Timer(this.components);
            this.tmrKnobHold = new System.Windows.Forms.Timer(this.components);
            this.tmrHold = new System.Windows.Forms.Timer(this.components);
            this.txtFont = new System.Windows.Forms.TextBox();
            this.txtSize = new System.Windows.Forms.TextBox();
            this.chkBold = new System.Windows.Forms.CheckBox();
            this.tmrStart = new System.Windows.Forms.Timer(this.components);
            this.tmrMomentary = new System.Windows.Forms.Timer(this.components);
            this.tmrAutoBlink = new System.Windows.Forms.Timer(this.components);
            this.pgbClose = new System.Windows.Forms.ProgressBar();
            this.pgbOpen = new System.Windows.Forms.ProgressBar();
            this.rbClosed = new System.Windows.Forms.RadioButton();
            this.rbOpen = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.picSwitchA = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.picSwitchB = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.picSwitchC = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.vscVoltage = new System.Windows.Forms.VScrollBar();
            this.vscCurrent = new System.Windows.Forms.VScrollBar();
            this.vscKW = new System.Windows.Forms.VScrollBar();
            this.vscPF = new System.Windows.Forms.VScrollBar();
            this.vscKVAr = new System.Windows.Forms.VScrollBar();
            this.cboBank = new System.Windows.Forms.ComboBox();
            this.lbxVoltage = new System.Windows.Forms.Label();
            this.lbxCurrent = new System.Windows.Forms.Label();
            this.lbxKVAr = new System.Windows.Forms.Label();
            this.lbxKW = new System.Windows.Forms.Label();
            this.lbxPF = new System.Windows.Forms.Label();
            this.lblPF = new System.Windows.Forms.Label();
            this.lblKVAr = new System.Windows.Forms.Label();
            this.lblKW = new System.Windows.Forms.Label();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.lblVoltage = new System.Windows.Forms.Label();
            this.lblKV = new System.Windows.Forms.Label();
            this.cboPrimary = new System.Windows.Forms.ComboBox();
            this.cboMaxCur = new System.Windows.Forms.ComboBox();
            this.lbxBank = new System.Windows.Forms.Label();
            this.lbxPrimary = new System.Windows.Forms.Label();
            this.lbxMaxCur = new System.Windows.Forms.Label();
            this.lbx_dV = new System.Windows.Forms.Label();
            this.lbxTemp = new System.Windows.Forms.Label();
            this.lblLeadLag = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.chkFail = new System.Windows.Forms.CheckBox();
            this.lbxTemp2 = new System.Windows.Forms.Label();
            this.lbx_dV2 = new System.Windows.Forms.Label();
            this.nud_dV = new System.Windows.Forms.NumericUpDown();
            this.nudTemp = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.picSim)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSwitchA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSwitchB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSwitchC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_dV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTemp)).BeginInit();
            this.SuspendLayout();
            // 
            // picSim
            // 
            this.picSim.BackColor = System.Drawing.SystemColors.ControlLight;
            this.picSim.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picSim.Location = new System.Drawing.Point(0, 0);
            this.picSim.Name = "picSim";
            this.picSim.Size = new System.Drawing.Size(630, 630);
            this.picSim.TabIndex = 0;
            this.picSim.TabStop = false;
            this.picSim.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSim_MouseDown);
            this.picSim.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picSim_MouseMove);
            this.picSim.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picSim_MouseUp);
            // 
            // tmrKnob
            // 
            this.tmrKnob.Tick += new System.EventHandler(this.tmrKnob_Tick);
            // 
            // tmrSec
            // 
            this.tmrSec.Enabled = true;
            this.tmrSec.Tick += new System.EventHandler(this.tmrSec_Tick);
            // 
            // tmrKnobHold
            // 
            this.tmrKnobHold.Interval = 300;
            this.tmrKnobHold.Tick += new System.EventHandler(this.tmrKnobHold_Tick);
            // 
            // tmrHold
            // 
            this.tmrHold.Interval = 1500;
            this.tmrHold.Tick += new System.EventHandler(this.tmrHold_Tick);
            // 
            // txtFont
            // 
            this.txtFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtFont.Location = new System.Drawing.Point(1005, 600);
            this.txtFont.Name = "txtFont";
            this.txtFont.Size = new System.Drawing.Size(153, 20);
            this.txtFont.TabIndex = 1;
            this.txtFont.Text = "FixedSysTTF";
            // 
            // txtSize
            // 
            this.txtSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSize.Location = new System.Drawing.Point(1164, 600);
            this.txtSize.Name = "txtSize";
            this.txtSize.Size = new System.Drawing.Size(32, 20);
            this.txtSize.TabIndex = 2;
            this.txtSize.Text = "9";
            // 
            // chkBold
            // 
            this.chkBold.AutoSize = true;
            this.chkBold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBold.Location = new System.Drawing.Point(1202, 603);
            this.chkBold.Name = "chkBold";
            this.chkBold.Size = new System.Drawing.Size(47, 17);
            this.chkBold.TabIndex = 3;
            this.chkBold.Text = "Bold";
            this.chkBold.UseVisualStyleBackColor = true;
            // 
            // tmrStart
            // 
            this.tmrStart.Tick += new System.EventHandler(this.tmrStart_Tick);
            // 
            // tmrMomentary
            // 
            this.tmrMomentary.Interval = 300;
            this.tmrMomentary.Tick += new System.EventHandler(this.tmrMomentary_Tick);
            // 
            // tmrAutoBlink
            // 
            this.tmrAutoBlink.Interval = 1000;
            this.tmrAutoBlink.Tick += new System.EventHandler(this.tmrAutoBlink_Tick);
            // 
            // pgbClose
            // 
            this.pgbClose.ForeColor = System.Drawing.Color.Red;
            this.pgbClose.Location = new System.Drawing.Point(718, 550);
            this.pgbClose.MarqueeAnimationSpeed = 10;
            this.pgbClose.Name = "pgbClose";
            this.pgbClose.Size = new System.Drawing.Size(216, 20);
            this.pgbClose.Step = 1;
            this.pgbClose.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgbClose.TabIndex = 4;
            // 
            // pgbOpen
            // 
            this.pgbOpen.ForeColor = System.Drawing.Color.Green;
            this.pgbOpen.Location = new System.Drawing.Point(718, 573);
            this.pgbOpen.Name = "pgbOpen";
            this.pgbOpen.Size = new System.Drawing.Size(216, 20);
            this.pgbOpen.TabIndex = 5;
            // 
            // rbClosed
            // 
            this.rbClosed.AutoSize = true;
            this.rbClosed.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbClosed.ForeColor = System.Drawing.Color.Red;
            this.rbClosed.Location = new System.Drawing.Point(644, 548);
            this.rbClosed.Name = "rbClosed";
            this.rbClosed.Size = new System.Drawing.Size(70, 24);
            this.rbClosed.TabIndex = 6;
            this.rbClosed.Text = "Closed";
            this.rbClosed.UseVisualStyleBackColor = true;
            this.rbClosed.CheckedChanged += new System.EventHandler(this.rbClosed_CheckedChanged);
            // 
            // rbOpen
            // 
            this.rbOpen.AutoSize = true;
            this.rbOpen.Checked = true;
            this.rbOpen.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbOpen.ForeColor = System.Drawing.Color.Green;
            this.rbOpen.Location = new System.Drawing.Point(644, 570);
            this.rbOpen.Name = "rbOpen";
            this.rbOpen.Size = new System.Drawing.Size(60, 24);
            this.rbOpen.TabIndex = 7;
            this.rbOpen.TabStop = true;
            this.rbOpen.Text = "Open";
            this.rbOpen.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.picSwitchA);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.picSwitchB);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.picSwitchC);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(644, 368);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(169, 126);
            this.panel1.TabIndex = 15;
            // 
            // picSwitchA
            // 
            this.picSwitchA.BackColor = System.Drawing.SystemColors.Control;
            this.picSwitchA.Location = new System.Drawing.Point(6, 13);
            this.picSwitchA.Name = "picSwitchA";
            this.picSwitchA.Size = new System.Drawing.Size(49, 80);
            this.picSwitchA.TabIndex = 8;
            this.picSwitchA.TabStop = false;
            this.picSwitchA.Click += new System.EventHandler(this.picSwitchA_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(128, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(16, 16);
            this.label3.TabIndex = 13;
            this.label3.Text = "C";
            // 
            // picSwitchB
            // 
            this.picSwitchB.BackColor = System.Drawing.SystemColors.Control;
            this.picSwitchB.Location = new System.Drawing.Point(59, 13);
            this.picSwitchB.Name = "picSwitchB";
            this.picSwitchB.Size = new System.Drawing.Size(49, 80);
            this.picSwitchB.TabIndex = 9;
            this.picSwitchB.TabStop = false;
            this.picSwitchB.Click += new System.EventHandler(this.picSwitchB_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(75, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 16);
            this.label2.TabIndex = 12;
            this.label2.Text = "B";
            // 
            // picSwitchC
            // 
            this.picSwitchC.BackColor = System.Drawing.SystemColors.Control;
            this.picSwitchC.Location = new System.Drawing.Point(112, 13);
            this.picSwitchC.Name = "picSwitchC";
            this.picSwitchC.Size = new System.Drawing.Size(49, 80);
            this.picSwitchC.TabIndex = 10;
            this.picSwitchC.TabStop = false;
            this.picSwitchC.Click += new System.EventHandler(this.picSwitchC_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(25, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 16);
            this.label1.TabIndex = 11;
            this.label1.Text = "A";
            // 
            // vscVoltage
            // 
            this.vscVoltage.Location = new System.Drawing.Point(655, 34);
            this.vscVoltage.Maximum = 1000;
            this.vscVoltage.Name = "vscVoltage";
            this.vscVoltage.Size = new System.Drawing.Size(23, 259);
            this.vscVoltage.TabIndex = 16;
            this.vscVoltage.Value = 300;
            this.vscVoltage.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vscVoltage_Scroll);
            // 
            // vscCurrent
            // 
            this.vscCurrent.Location = new System.Drawing.Point(719, 34);
            this.vscCurrent.Maximum = 200;
            this.vscCurrent.Name = "vscCurrent";
            this.vscCurrent.Size = new System.Drawing.Size(23, 259);
            this.vscCurrent.TabIndex = 17;
            this.vscCurrent.Value = 100;
            this.vscCurrent.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vscCurrent_Scroll);
            // 
            // vscKW
            // 
            this.vscKW.Location = new System.Drawing.Point(783, 34);
            this.vscKW.Maximum = 200;
            this.vscKW.Name = "vscKW";
            this.vscKW.Size = new System.Drawing.Size(23, 259);
            this.vscKW.TabIndex = 18;
            this.vscKW.Value = 100;
            this.vscKW.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vscKW_Scroll);
            // 
            // vscPF
            // 
            this.vscPF.Location = new System.Drawing.Point(911, 34);
            this.vscPF.Maximum = 200;
            this.vscPF.Name = "vscPF";
            this.vscPF.Size = new System.Drawing.Size(23, 259);
            this.vscPF.TabIndex = 20;
            this.vscPF.Value = 100;
            this.vscPF.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vscPF_Scroll);
            // 
            // vscKVAr
            // 
            this.vscKVAr.Location = new System.Drawing.Point(847, 34);
            this.vscKVAr.Maximum = 200;
            this.vscKVAr.Name = "vscKVAr";
            this.vscKVAr.Size = new System.Drawing.Size(23, 259);
            this.vscKVAr.TabIndex = 19;
            this.vscKVAr.Value = 100;
            this.vscKVAr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vscKVAr_Scroll);
            // 
            // cboBank
            // 
            this.cboBank.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboBank.FormattingEnabled = true;
            this.cboBank.Items.AddRange(new object[] {
            "150",
            "300",
            "450",
            "600",
            "750",
            "900",
            "1200",
            "1500",
            "1800",
            "2100",
            "2400",
            "3000",
            "3600"});
            this.cboBank.Location = new System.Drawing.Point(706, 508);
            this.cboBank.Name = "cboBank";
            this.cboBank.Size = new System.Drawing.Size(69, 23);
            this.cboBank.TabIndex = 22;
            this.cboBank.Text = "600";
            this.cboBank.SelectedIndexChanged += new System.EventHandler(this.cboBank_SelectedIndexChanged);
            // 
            // lbxVoltage
            // 
            this.lbxVoltage.AutoSize = true;
            this.lbxVoltage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbxVoltage.Location = new System.Drawing.Point(642, 13);
            this.lbxVoltage.Name = "lbxVoltage";
            this.lbxVoltage.Size = new System.Drawing.Size(55, 16);
            this.lbxVoltage.TabIndex = 23;
            this.lbxVoltage.Text = "Voltage";
            this.lbxVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbxCurrent
            // 
            this.lbxCurrent.AutoSize = true;
            this.lbxCurrent.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbxCurrent.Location = new System.Drawing.Point(704, 13);
            this.lbxCurrent.Name = "lbxCurrent";
            this.lbxCurrent.Size = new System.Drawing.Size(54, 16);
            this.lbxCurrent.TabIndex = 24;
            this.lbxCurrent.Text = "Current";
            this.lbxCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbxKVAr
            // 
            this.lbxKVAr.AutoSize = true;
            this.lbxKVAr.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbxKVAr.Location = new System.Drawing.Point(842, 13);
            this.lbxKVAr.Name = "lbxKVAr";
            this.lbxKVAr.Size = new System.Drawing.Size(36, 16);
            this.lbxKVAr.TabIndex = 26;
            this.lbxKVAr.Text = "kVAr";
            this.lbxKVAr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbxKW
            // 
            this.lbxKW.AutoSize = true;
            this.lbxKW.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbxKW.Location = new System.Drawing.Point(782, 13);
            this.lbxKW.Name = "lbxKW";
            this.lbxKW.Size = new System.Drawing.Size(27, 16);
            this.lbxKW.TabIndex = 25;
            this.lbxKW.Text = "kW";
            this.lbxKW.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbxPF
            // 
            this.lbxPF.AutoSize = true;
            this.lbxPF.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbxPF.Location = new System.Drawing.Point(907, 13);
            this.lbxPF.Name = "lbxPF";
            this.lbxPF.Size = new System.Drawing.Size(34, 16);
            this.lbxPF.TabIndex = 27;
            this.lbxPF.Text = "PF%";
            this.lbxPF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPF
            // 
            this.lblPF.BackColor = System.Drawing.Color.Black;
            this.lblPF.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPF.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPF.ForeColor = System.Drawing.Color.LawnGreen;
            this.lblPF.Location = new System.Drawing.Point(896, 305);
            this.lblPF.Name = "lblPF";
            this.lblPF.Size = new System.Drawing.Size(43, 19);
            this.lblPF.TabIndex = 32;
            this.lblPF.Text = "92";
            this.lblPF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblKVAr
            // 
            this.lblKVAr.BackColor = System.Drawing.Color.Black;
            this.lblKVAr.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblKVAr.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKVAr.ForeColor = System.Drawing.Color.LawnGreen;
            this.lblKVAr.Location = new System.Drawing.Point(825, 305);
            this.lblKVAr.Name = "lblKVAr";
            this.lblKVAr.Size = new System.Drawing.Size(51, 19);
            this.lblKVAr.TabIndex = 31;
            this.lblKVAr.Text = "300";
            this.lblKVAr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblKW
            // 
            this.lblKW.BackColor = System.Drawing.Color.Black;
            this.lblKW.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblKW.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKW.ForeColor = System.Drawing.Color.LawnGreen;
            this.lblKW.Location = new System.Drawing.Point(762, 305);
            this.lblKW.Name = "lblKW";
            this.lblKW.Size = new System.Drawing.Size(51, 19);
            this.lblKW.TabIndex = 30;
            this.lblKW.Text = "1500";
            this.lblKW.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCurrent
            // 
            this.lblCurrent.BackColor = System.Drawing.Color.Black;
            this.lblCurrent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCurrent.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrent.ForeColor = System.Drawing.Color.LawnGreen;
            this.lblCurrent.Location = new System.Drawing.Point(707, 305);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new System.Drawing.Size(43, 19);
            this.lblCurrent.TabIndex = 29;
            this.lblCurrent.Text = "60";
            this.lblCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVoltage
            // 
            this.lblVoltage.BackColor = System.Drawing.Color.Black;
            this.lblVoltage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVoltage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVoltage.ForeColor = System.Drawing.Color.LawnGreen;
            this.lblVoltage.Location = new System.Drawing.Point(644, 305);
            this.lblVoltage.Name = "lblVoltage";
            this.lblVoltage.Size = new System.Drawing.Size(43, 19);
            this.lblVoltage.TabIndex = 28;
            this.lblVoltage.Text = "120.0";
            this.lblVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblKV
            // 
            this.lblKV.BackColor = System.Drawing.Color.Black;
            this.lblKV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblKV.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKV.ForeColor = System.Drawing.Color.LawnGreen;
            this.lblKV.Location = new System.Drawing.Point(644, 326);
            this.lblKV.Name = "lblKV";
            this.lblKV.Size = new System.Drawing.Size(56, 19);
            this.lblKV.TabIndex = 33;
            this.lblKV.Text = "7.200";
            this.lblKV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboPrimary
            // 
            this.cboPrimary.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPrimary.FormattingEnabled = true;
            this.cboPrimary.Items.AddRange(new object[] {
            "4160 / 2400",
            "12470 / 7200",
            "13200 / 7620",
            "24940 / 14400",
            ""});
            this.cboPrimary.Location = new System.Drawing.Point(833, 385);
            this.cboPrimary.Name = "cboPrimary";
            this.cboPrimary.Size = new System.Drawing.Size(101, 23);
            this.cboPrimary.TabIndex = 34;
            this.cboPrimary.Text = "12470 / 7200";
            this.cboPrimary.SelectedIndexChanged += new System.EventHandler(this.cboPrimary_SelectedIndexChanged);
            // 
            // cboMaxCur
            // 
            this.cboMaxCur.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboMaxCur.FormattingEnabled = true;
            this.cboMaxCur.Items.AddRange(new object[] {
            "100",
            "200",
            "500",
            "1000",
            "2000"});
            this.cboMaxCur.Location = new System.Drawing.Point(833, 430);
            this.cboMaxCur.Name = "cboMaxCur";
            this.cboMaxCur.Size = new System.Drawing.Size(101, 23);
            this.cboMaxCur.TabIndex = 35;
            this.cboMaxCur.Text = "200";
            this.cboMaxCur.SelectedIndexChanged += new System.EventHandler(this.cboMaxCur_SelectedIndexChanged);
            // 
            // lbxBank
            // 
            this.lbxBank.AutoSize = true;
            this.lbxBank.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbxBank.Location = new System.Drawing.Point(641, 512);
            this.lbxBank.Name = "lbxBank";
            this.lbxBank.Size = new System.Drawing.Size(58, 14);
            this.lbxBank.TabIndex = 36;
            this.lbxBank.Text = "Bank kVAr";
            // 
            // lbxPrimary
            // 
            this.lbxPrimary.AutoSize = true;
            this.lbxPrimary.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbxPrimary.Location = new System.Drawing.Point(830, 368);
            this.lbxPrimary.Name = "lbxPrimary";
            this.lbxPrimary.Size = new System.Drawing.Size(82, 14);
            this.lbxPrimary.TabIndex = 37;
            this.lbxPrimary.Text = "Primary Voltage";
            // 
            // lbxMaxCur
            // 
            this.lbxMaxCur.AutoSize = true;
            this.lbxMaxCur.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbxMaxCur.Location = new System.Drawing.Point(830, 413);
            this.lbxMaxCur.Name = "lbxMaxCur";
            this.lbxMaxCur.Size = new System.Drawing.Size(90, 14);
            this.lbxMaxCur.TabIndex = 38;
            this.lbxMaxCur.Text = "Maximum Current";
            // 
            // lbx_dV
            // 
            this.lbx_dV.AutoSize = true;
            this.lbx_dV.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbx_dV.Location = new System.Drawing.Point(840, 466);
            this.lbx_dV.Name = "lbx_dV";
            this.lbx_dV.Size = new System.Drawing.Size(24, 14);
            this.lbx_dV.TabIndex = 40;
            this.lbx_dV.Text = "dV:";
            // 
            // lbxTemp
            // 
            this.lbxTemp.AutoSize = true;
            this.lbxTemp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbxTemp.Location = new System.Drawing.Point(830, 507);
            this.lbxTemp.Name = "lbxTemp";
            this.lbxTemp.Size = new System.Drawing.Size(35, 14);
            this.lbxTemp.TabIndex = 42;
            this.lbxTemp.Text = "Temp:";
            // 
            // lblLeadLag
            // 
            this.lblLeadLag.BackColor = System.Drawing.Color.Black;
            this.lblLeadLag.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLeadLag.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeadLag.ForeColor = System.Drawing.Color.LawnGreen;
            this.lblLeadLag.Location = new System.Drawing.Point(825, 326);
            this.lblLeadLag.Name = "lblLeadLag";
            this.lblLeadLag.Size = new System.Drawing.Size(114, 19);
            this.lblLeadLag.TabIndex = 45;
            this.lblLeadLag.Text = "Lag";
            this.lblLeadLag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.DarkRed;
            this.label4.Location = new System.Drawing.Point(880, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(22, 15);
            this.label4.TabIndex = 46;
            this.label4.Text = "Lag";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.DarkRed;
            this.label5.Location = new System.Drawing.Point(878, 269);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(27, 15);
            this.label5.TabIndex = 47;
            this.label5.Text = "Lead";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.DarkRed;
            this.label6.Location = new System.Drawing.Point(873, 161);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(36, 15);
            this.label6.TabIndex = 50;
            this.label6.Text = "0   100";
            // 
            // chkFail
            // 
            this.chkFail.AutoSize = true;
            this.chkFail.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkFail.Location = new System.Drawing.Point(644, 600);
            this.chkFail.Name = "chkFail";
            this.chkFail.Size = new System.Drawing.Size(79, 18);
            this.chkFail.TabIndex = 51;
            this.chkFail.Text = "Switch Fail";
            this.chkFail.UseVisualStyleBackColor = true;
            // 
            // lbxTemp2
            // 
            this.lbxTemp2.AutoSize = true;
            this.lbxTemp2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbxTemp2.Location = new System.Drawing.Point(920, 507);
            this.lbxTemp2.Name = "lbxTemp2";
            this.lbxTemp2.Size = new System.Drawing.Size(17, 14);
            this.lbxTemp2.TabIndex = 52;
            this.lbxTemp2.Text = "°F";
            // 
            // lbx_dV2
            // 
            this.lbx_dV2.AutoSize = true;
            this.lbx_dV2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbx_dV2.Location = new System.Drawing.Point(920, 466);
            this.lbx_dV2.Name = "lbx_dV2";
            this.lbx_dV2.Size = new System.Drawing.Size(15, 14);
            this.lbx_dV2.TabIndex = 53;
            this.lbx_dV2.Text = "V";
            // 
            // nud_dV
            // 
            this.nud_dV.DecimalPlaces = 1;
            this.nud_dV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_dV.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nud_dV.Location = new System.Drawing.Point(869, 465);
            this.nud_dV.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.nud_dV.Minimum = new decimal(new int[] {
            6,
            0,
            0,
            -2147483648});
            this.nud_dV.Name = "nud_dV";
            this.nud_dV.Size = new System.Drawing.Size(50, 20);
            this.nud_dV.TabIndex = 54;
            this.nud_dV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nud_dV.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nud_dV.ValueChanged += new System.EventHandler(this.nud_dV_ValueChanged);
            // 
            // nudTemp
            // 
            this.nudTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudTemp.Location = new System.Drawing.Point(869, 505);
            this.nudTemp.Maximum = new decimal(new int[] {
            185,
            0,
            0,
            0});
            this.nudTemp.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            -2147483648});
            this.nudTemp.Name = "nudTemp";
            this.nudTemp.Size = new System.Drawing.Size(50, 20);
            this.nudTemp.TabIndex = 55;
            this.nudTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTemp.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
            this.nudTemp.ValueChanged += new System.EventHandler(this.nudTemp_ValueChanged);
            // 
            // frmSimulator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(954, 630);
            this.Controls.Add(this.nudTemp);
            this.Controls.Add(this.nud_dV);
            this.Controls.Add(this.lbx_dV2);
            this.Controls.Add(this.lbxTemp2);
            this.Controls.Add(this.chkFail);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblLeadLag);
            this.Controls.Add(this.lbxTemp);
            this.Controls.Add(this.lbx_dV);
            this.Controls.Add(this.lbxMaxCur);
            this.Controls.Add(this.lbxPrimary);
            this.Controls.Add(this.lbxBank);
            this.Controls.Add(this.cboMaxCur);
            this.Controls.Add(this.cboPrimary);
            this.Controls.Add(this.lblKV);
            this.Controls.Add(this.lblPF);
            this.Controls.Add(this.lblKVAr);
            this.Controls.Add(this.lblKW);
            this.Controls.Add(this.lblCurrent);
            this.Controls.Add(this.lblVoltage);
            this.Controls.Add(this.lbxPF);
            this.Controls.Add(this.lbxKVAr);
            this.Controls.Add(this.lbxKW);
            this.Controls.Add(this.lbxCurrent);
            this.Controls.Add(this.lbxVoltage);
            this.Controls.Add(this.cboBank);
            this.Controls.Add(this.vscPF);
            this.Controls.Add(this.vscKVAr);
            this.Controls.Add(this.vscKW);
            this.Controls.Add(this.vscCurrent);
            this.Controls.Add(this.vscVoltage);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.rbOpen);
            this.Controls.Add(this.rbClosed);
            this.Controls.Add(this.pgbOpen);
            this.Controls.Add(this.pgbClose);
            this.Controls.Add(this.chkBold);
            this.Controls.Add(this.txtSize);
            this.Controls.Add(this.txtFont);
            this.Controls.Add(this.picSim);
            this.Font = new System.Drawing.Font("FixedsysTTF", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSimulator";
            this.Text = "VAr-Min Simulator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSimulator_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.picSim)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSwitchA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSwitchB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSwitchC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_dV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTemp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox picSim;
        private System.Windows.Forms.Timer tmrKnob;
        private System.Windows.Forms.Timer tmrSec;
        private System.Windows.Forms.Timer tmrKnobHold;
        private System.Windows.Forms.Timer tmrHold;
        private System.Windows.Forms.TextBox txtFont;
        private System.Windows.Forms.TextBox txtSize;
        private System.Windows.Forms.CheckBox chkBold;
        private System.Windows.Forms.Timer tmrStart;
        private System.Windows.Forms.Timer tmrMomentary;
        private System.Windows.Forms.Timer tmrAutoBlink;
        private System.Windows.Forms.ProgressBar pgbClose;
        private System.Windows.Forms.ProgressBar pgbOpen;
        private System.Windows.Forms.RadioButton rbClosed;
        private System.Windows.Forms.RadioButton rbOpen;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox picSwitchA;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox picSwitchB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox picSwitchC;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.VScrollBar vscVoltage;
        private System.Windows.Forms.VScrollBar vscCurrent;
        private System.Windows.Forms.VScrollBar vscKW;
        private System.Windows.Forms.VScrollBar vscPF;
        private System.Windows.Forms.VScrollBar vscKVAr;
        private System.Windows.Forms.ComboBox cboBank;
        private System.Windows.Forms.Label lbxVoltage;
        private System.Windows.Forms.Label lbxCurrent;
        private System.Windows.Forms.Label lbxKVAr;
        private System.Windows.Forms.Label lbxKW;
        private System.Windows.Forms.Label lbxPF;
        private System.Windows.Forms.Label lblPF;
        private System.Windows.Forms.Label lblKVAr;
        private System.Windows.Forms.Label lblKW;
        private System.Windows.Forms.Label lblCurrent;
        private System.Windows.Forms.Label lblVoltage;
        private System.Windows.Forms.Label lblKV;
        private System.Windows.Forms.ComboBox cboPrimary;
        private System.Windows.Forms.ComboBox cboMaxCur;
        private System.Windows.Forms.Label lbxBank;
        private System.Windows.Forms.Label lbxPrimary;
        private System.Windows.Forms.Label lbxMaxCur;
        private System.Windows.Forms.Label lbx_dV;
        private System.Windows.Forms.Label lbxTemp;
        private System.Windows.Forms.Label lblLeadLag;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkFail;
        private System.Windows.Forms.Label lbxTemp2;
        private System.Windows.Forms.Label lbx_dV2;
        private System.Windows.Forms.NumericUpDown nud_dV;
        private System.Windows.Forms.NumericUpDown nudTemp;
    }
}
