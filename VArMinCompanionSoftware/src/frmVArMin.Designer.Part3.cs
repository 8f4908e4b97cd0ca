/*
 * Lays out the frmVArMin settings controls (relay, switch, anti-oscillation, remote, holiday and
 * algorithm-step groups) and hooks their events to handlers defined elsewhere in the form.
 */
namespace VAr_Min_Companion_Software {
    partial class frmVArMin
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Decimal arrays whose last element is 65536 carry a scale of one, so {2,0,0,65536} is
        /// 0.2.
        /// </summary>
        private void InitializeComponentPart3() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVArMin));
            lblSpV2.ForeColor = System.Drawing.SystemColors.ControlText;
            lblSpV2.Location = new System.Drawing.Point(136, 119);
            lblSpV2.MaximumSize = new System.Drawing.Size(76, 23);
            lblSpV2.Name = "lblSpV2";
            lblSpV2.Size = new System.Drawing.Size(71, 23);
            lblSpV2.TabIndex = 22;
            lblSpV2.Text = "Sec/Volt (dV)";
            lblSpV2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinus1
            // 
            this.lblMinus1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.lblMinus1.AutoSize = true;
            this.lblMinus1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinus1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMinus1.Location = new System.Drawing.Point(40, 49);
            this.lblMinus1.Name = "lblMinus1";
            this.lblMinus1.Size = new System.Drawing.Size(34, 13);
            this.lblMinus1.TabIndex = 24;
            this.lblMinus1.Text = "minus";
            this.lblMinus1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSpV1
            // 
            this.lblSpV1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblSpV1.AutoSize = true;
            this.lblSpV1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSpV1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSpV1.Location = new System.Drawing.Point(136, 48);
            this.lblSpV1.MaximumSize = new System.Drawing.Size(76, 23);
            this.lblSpV1.Name = "lblSpV1";
            this.lblSpV1.Size = new System.Drawing.Size(71, 23);
            this.lblSpV1.TabIndex = 23;
            this.lblSpV1.Text = "Sec/Volt (dV)";
            this.lblSpV1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSec2
            // 
            this.lblSec2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblSec2.AutoSize = true;
            this.lblSec2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSec2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSec2.Location = new System.Drawing.Point(136, 95);
            this.lblSec2.MaximumSize = new System.Drawing.Size(76, 0);
            this.lblSec2.Name = "lblSec2";
            this.lblSec2.Size = new System.Drawing.Size(49, 13);
            this.lblSec2.TabIndex = 16;
            this.lblSec2.Text = "Seconds";
            this.lblSec2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(17, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Open after";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSec1
            // 
            this.lblSec1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblSec1.AutoSize = true;
            this.lblSec1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSec1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSec1.Location = new System.Drawing.Point(136, 25);
            this.lblSec1.MaximumSize = new System.Drawing.Size(76, 0);
            this.lblSec1.Name = "lblSec1";
            this.lblSec1.Size = new System.Drawing.Size(49, 13);
            this.lblSec1.TabIndex = 3;
            this.lblSec1.Text = "Seconds";
            this.lblSec1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSec1.Click += new System.EventHandler(this.lblSec1_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(17, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Close after";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbxRelay
            // 
            this.gbxRelay.Controls.Add(this.nudRelayFreq);
            this.gbxRelay.Controls.Add(this.lblSec4);
            this.gbxRelay.Controls.Add(this.nudRelayVolt);
            this.gbxRelay.Controls.Add(this.lblSec3);
            this.gbxRelay.Controls.Add(this.lblVoltage);
            this.gbxRelay.Controls.Add(this.lblFreq);
            this.gbxRelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxRelay.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxRelay.Location = new System.Drawing.Point(18, 193);
            this.gbxRelay.Name = "gbxRelay";
            this.gbxRelay.Size = new System.Drawing.Size(212, 79);
            this.gbxRelay.TabIndex = 30;
            this.gbxRelay.TabStop = false;
            this.gbxRelay.Text = "Fast Trip";
            // 
            // nudRelayFreq
            // 
            this.nudRelayFreq.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudRelayFreq.DecimalPlaces = 1;
            this.nudRelayFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudRelayFreq.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudRelayFreq.Location = new System.Drawing.Point(86, 44);
            this.nudRelayFreq.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudRelayFreq.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudRelayFreq.Name = "nudRelayFreq";
            this.nudRelayFreq.Size = new System.Drawing.Size(45, 20);
            this.nudRelayFreq.TabIndex = 47;
            this.nudRelayFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudRelayFreq.Value = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.nudRelayFreq.ValueChanged += new System.EventHandler(this.nudRelayFreq_ValueChanged);
            // 
            // lblSec4
            // 
            this.lblSec4.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblSec4.AutoSize = true;
            this.lblSec4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSec4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSec4.Location = new System.Drawing.Point(136, 46);
            this.lblSec4.MaximumSize = new System.Drawing.Size(76, 0);
            this.lblSec4.Name = "lblSec4";
            this.lblSec4.Size = new System.Drawing.Size(49, 13);
            this.lblSec4.TabIndex = 23;
            this.lblSec4.Text = "Seconds";
            this.lblSec4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudRelayVolt
            // 
            this.nudRelayVolt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudRelayVolt.DecimalPlaces = 1;
            this.nudRelayVolt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudRelayVolt.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudRelayVolt.Location = new System.Drawing.Point(86, 21);
            this.nudRelayVolt.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudRelayVolt.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudRelayVolt.Name = "nudRelayVolt";
            this.nudRelayVolt.Size = new System.Drawing.Size(45, 20);
            this.nudRelayVolt.TabIndex = 46;
            this.nudRelayVolt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudRelayVolt.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.nudRelayVolt.ValueChanged += new System.EventHandler(this.nudRelayVolt_ValueChanged);
            // 
            // lblSec3
            // 
            this.lblSec3.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblSec3.AutoSize = true;
            this.lblSec3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSec3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSec3.Location = new System.Drawing.Point(136, 23);
            this.lblSec3.MaximumSize = new System.Drawing.Size(76, 0);
            this.lblSec3.Name = "lblSec3";
            this.lblSec3.Size = new System.Drawing.Size(49, 13);
            this.lblSec3.TabIndex = 22;
            this.lblSec3.Text = "Seconds";
            this.lblSec3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVoltage
            // 
            this.lblVoltage.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.lblVoltage.AutoSize = true;
            this.lblVoltage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVoltage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblVoltage.Location = new System.Drawing.Point(30, 23);
            this.lblVoltage.Name = "lblVoltage";
            this.lblVoltage.Size = new System.Drawing.Size(43, 13);
            this.lblVoltage.TabIndex = 18;
            this.lblVoltage.Text = "Voltage";
            this.lblVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFreq
            // 
            this.lblFreq.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.lblFreq.AutoSize = true;
            this.lblFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFreq.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFreq.Location = new System.Drawing.Point(18, 46);
            this.lblFreq.Name = "lblFreq";
            this.lblFreq.Size = new System.Drawing.Size(57, 13);
            this.lblFreq.TabIndex = 21;
            this.lblFreq.Text = "Frequency";
            this.lblFreq.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbxSwitch
            // 
            this.gbxSwitch.Controls.Add(this.nudOther);
            this.gbxSwitch.Controls.Add(this.lblSec6);
            this.gbxSwitch.Controls.Add(this.lblMotorized);
            this.gbxSwitch.Controls.Add(this.lblSec5);
            this.gbxSwitch.Controls.Add(this.lblSolenoid);
            this.gbxSwitch.Controls.Add(this.rbOther);
            this.gbxSwitch.Controls.Add(this.rbMotorized);
            this.gbxSwitch.Controls.Add(this.rbSolenoid);
            this.gbxSwitch.Controls.Add(this.lblSec7);
            this.gbxSwitch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxSwitch.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxSwitch.Location = new System.Drawing.Point(17, 280);
            this.gbxSwitch.Name = "gbxSwitch";
            this.gbxSwitch.Size = new System.Drawing.Size(213, 101);
            this.gbxSwitch.TabIndex = 25;
            this.gbxSwitch.TabStop = false;
            this.gbxSwitch.Text = "Switch Type (Energize Duration)";
            // 
            // nudOther
            // 
            this.nudOther.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudOther.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudOther.Location = new System.Drawing.Point(86, 67);
            this.nudOther.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudOther.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudOther.Name = "nudOther";
            this.nudOther.Size = new System.Drawing.Size(45, 20);
            this.nudOther.TabIndex = 48;
            this.nudOther.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudOther.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.nudOther.ValueChanged += new System.EventHandler(this.nudOther_ValueChanged);
            // 
            // lblSec6
            // 
            this.lblSec6.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblSec6.AutoSize = true;
            this.lblSec6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSec6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSec6.Location = new System.Drawing.Point(136, 47);
            this.lblSec6.MaximumSize = new System.Drawing.Size(76, 0);
            this.lblSec6.Name = "lblSec6";
            this.lblSec6.Size = new System.Drawing.Size(49, 13);
            this.lblSec6.TabIndex = 23;
            this.lblSec6.Text = "Seconds";
            // 
            // lblMotorized
            // 
            this.lblMotorized.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMotorized.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMotorized.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMotorized.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMotorized.Location = new System.Drawing.Point(86, 45);
            this.lblMotorized.Name = "lblMotorized";
            this.lblMotorized.Size = new System.Drawing.Size(45, 17);
            this.lblMotorized.TabIndex = 25;
            this.lblMotorized.Text = "7";
            this.lblMotorized.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSec5
            // 
            this.lblSec5.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblSec5.AutoSize = true;
            this.lblSec5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSec5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSec5.Location = new System.Drawing.Point(136, 23);
            this.lblSec5.MaximumSize = new System.Drawing.Size(76, 0);
            this.lblSec5.Name = "lblSec5";
            this.lblSec5.Size = new System.Drawing.Size(49, 13);
            this.lblSec5.TabIndex = 24;
            this.lblSec5.Text = "Seconds";
            // 
            // lblSolenoid
            // 
            this.lblSolenoid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSolenoid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSolenoid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSolenoid.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSolenoid.Location = new System.Drawing.Point(86, 21);
            this.lblSolenoid.Name = "lblSolenoid";
            this.lblSolenoid.Size = new System.Drawing.Size(45, 17);
            this.lblSolenoid.TabIndex = 23;
            this.lblSolenoid.Text = "2";
            this.lblSolenoid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rbOther
            // 
            this.rbOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.rbOther.AutoSize = true;
            this.rbOther.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbOther.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbOther.Location = new System.Drawing.Point(17, 69);
            this.rbOther.MaximumSize = new System.Drawing.Size(75, 0);
            this.rbOther.Name = "rbOther";
            this.rbOther.Size = new System.Drawing.Size(66, 17);
            this.rbOther.TabIndex = 22;
            this.rbOther.Text = "Other     ";
            this.rbOther.UseVisualStyleBackColor = true;
            this.rbOther.CheckedChanged += new System.EventHandler(this.rbOther_CheckedChanged);
            // 
            // rbMotorized
            // 
            this.rbMotorized.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.rbMotorized.AutoSize = true;
            this.rbMotorized.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbMotorized.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbMotorized.Location = new System.Drawing.Point(17, 45);
            this.rbMotorized.MaximumSize = new System.Drawing.Size(75, 0);
            this.rbMotorized.Name = "rbMotorized";
            this.rbMotorized.Size = new System.Drawing.Size(71, 17);
            this.rbMotorized.TabIndex = 21;
            this.rbMotorized.Text = "Motorized";
            this.rbMotorized.UseVisualStyleBackColor = true;
            this.rbMotorized.CheckedChanged += new System.EventHandler(this.rbMotorized_CheckedChanged);
            // 
            // rbSolenoid
            // 
            this.rbSolenoid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.rbSolenoid.AutoSize = true;
            this.rbSolenoid.Checked = true;
            this.rbSolenoid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSolenoid.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbSolenoid.Location = new System.Drawing.Point(17, 21);
            this.rbSolenoid.MaximumSize = new System.Drawing.Size(75, 0);
            this.rbSolenoid.Name = "rbSolenoid";
            this.rbSolenoid.Size = new System.Drawing.Size(72, 17);
            this.rbSolenoid.TabIndex = 20;
            this.rbSolenoid.TabStop = true;
            this.rbSolenoid.Text = "Solenoid  ";
            this.rbSolenoid.UseVisualStyleBackColor = true;
            this.rbSolenoid.CheckedChanged += new System.EventHandler(this.rbSolenoid_CheckedChanged);
            // 
            // lblSec7
            // 
            this.lblSec7.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblSec7.AutoSize = true;
            this.lblSec7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSec7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSec7.Location = new System.Drawing.Point(136, 69);
            this.lblSec7.MaximumSize = new System.Drawing.Size(76, 0);
            this.lblSec7.Name = "lblSec7";
            this.lblSec7.Size = new System.Drawing.Size(49, 13);
            this.lblSec7.TabIndex = 19;
            this.lblSec7.Text = "Seconds";
            // 
            // gbxAntiOsc
            // 
            this.gbxAntiOsc.Controls.Add(this.lblConsecutiveOp);
            this.gbxAntiOsc.Controls.Add(this.cboConsecutiveOp);
            this.gbxAntiOsc.Controls.Add(this.lblBetweenOp);
            this.gbxAntiOsc.Controls.Add(this.cboBetweenOp);
            this.gbxAntiOsc.Controls.Add(this.chkAntiOsc);
            this.gbxAntiOsc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxAntiOsc.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxAntiOsc.Location = new System.Drawing.Point(238, 114);
            this.gbxAntiOsc.Name = "gbxAntiOsc";
            this.gbxAntiOsc.Size = new System.Drawing.Size(213, 105);
            this.gbxAntiOsc.TabIndex = 29;
            this.gbxAntiOsc.TabStop = false;
            this.gbxAntiOsc.Text = "Anti-Oscillation";
            // 
            // lblConsecutiveOp
            // 
            this.lblConsecutiveOp.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblConsecutiveOp.AutoSize = true;
            this.lblConsecutiveOp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConsecutiveOp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblConsecutiveOp.Location = new System.Drawing.Point(100, 80);
            this.lblConsecutiveOp.MaximumSize = new System.Drawing.Size(106, 17);
            this.lblConsecutiveOp.Name = "lblConsecutiveOp";
            this.lblConsecutiveOp.Size = new System.Drawing.Size(88, 13);
            this.lblConsecutiveOp.TabIndex = 3;
            this.lblConsecutiveOp.Text = "Consecutive Ops";
            this.lblConsecutiveOp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboConsecutiveOp
            // 
            this.cboConsecutiveOp.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.cboConsecutiveOp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboConsecutiveOp.FormattingEnabled = true;
            this.cboConsecutiveOp.Items.AddRange(new object[] {
            "0 Times ",
            "4 Times",
            "6 Times",
            "8 Times",
            "10 Times",
            "15 Times",
            "20 Times",
            "25 Times"});
            this.cboConsecutiveOp.Location = new System.Drawing.Point(19, 78);
            this.cboConsecutiveOp.Name = "cboConsecutiveOp";
            this.cboConsecutiveOp.Size = new System.Drawing.Size(77, 21);
            this.cboConsecutiveOp.TabIndex = 2;
            this.cboConsecutiveOp.Tag = "";
            this.cboConsecutiveOp.Text = "4 Times";
            this.cboConsecutiveOp.SelectedIndexChanged += new System.EventHandler(this.cboConsecutiveOp_SelectedIndexChanged);
            this.cboConsecutiveOp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(cboConsecutiveOp_KeyPress);
            // 
            // lblBetweenOp
            // 
            this.lblBetweenOp.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblBetweenOp.AutoSize = true;
            this.lblBetweenOp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBetweenOp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblBetweenOp.Location = new System.Drawing.Point(100, 52);
            this.lblBetweenOp.MaximumSize = new System.Drawing.Size(106, 17);
            this.lblBetweenOp.Name = "lblBetweenOp";
            this.lblBetweenOp.Size = new System.Drawing.Size(103, 13);
            this.lblBetweenOp.TabIndex = 1;
            this.lblBetweenOp.Tag = "";
            this.lblBetweenOp.Text = "Between Operations";
            this.lblBetweenOp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboBetweenOp
            // 
            this.cboBetweenOp.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.cboBetweenOp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboBetweenOp.FormattingEnabled = true;
            this.cboBetweenOp.Items.AddRange(new object[] {
            "10 Minutes",
            "20 Minutes",
            "30 Minutes",
            "40 Minutes",
            "50 Minutes",
            "60 Minutes"});
            this.cboBetweenOp.Location = new System.Drawing.Point(19, 50);
            this.cboBetweenOp.Name = "cboBetweenOp";
            this.cboBetweenOp.Size = new System.Drawing.Size(77, 21);
            this.cboBetweenOp.TabIndex = 0;
            this.cboBetweenOp.Text = "10 Minutes";
            this.cboBetweenOp.SelectedIndexChanged += new System.EventHandler(this.cboBetweenOp_SelectedIndexChanged);
            this.cboBetweenOp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(cboBetweenOp_KeyPress);
            // 
            // chkAntiOsc
            // 
            this.chkAntiOsc.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.chkAntiOsc.AutoSize = true;
            this.chkAntiOsc.Checked = true;
            this.chkAntiOsc.CheckState = System.Windows.Forms.CheckState.Checked;

            this.chkAntiOsc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAntiOsc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkAntiOsc.Location = new System.Drawing.Point(19, 25);
            this.chkAntiOsc.Name = "chkAntiOsc";
            this.chkAntiOsc.Size = new System.Drawing.Size(114, 17);
            this.chkAntiOsc.TabIndex = 7;
            this.chkAntiOsc.Text = "Anti-Oscillation Active";
            this.chkAntiOsc.UseVisualStyleBackColor = true;
            this.chkAntiOsc.CheckedChanged += new System.EventHandler(this.chkAntiOsc_CheckedChanged);
            // 
            // gbxTemp
            // 
            this.gbxTemp.Controls.Add(this.nudTemp);
            this.gbxTemp.Controls.Add(this.lblMinutes);
            this.gbxTemp.Controls.Add(this.lblTemp);
            this.gbxTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxTemp.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxTemp.Location = new System.Drawing.Point(238, 329);
            this.gbxTemp.Name = "gbxTemp";
            this.gbxTemp.Size = new System.Drawing.Size(213, 50);
            this.gbxTemp.TabIndex = 4;
            this.gbxTemp.TabStop = false;
            this.gbxTemp.Text = "Inside Temperature Calculation";
            // 
            // nudTemp
            // 
            this.nudTemp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudTemp.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudTemp.Location = new System.Drawing.Point(106, 21);
            this.nudTemp.Maximum = new decimal(new int[] {
            240,
            0,
            0,
            0});
            this.nudTemp.Name = "nudTemp";
            this.nudTemp.Size = new System.Drawing.Size(45, 20);
            this.nudTemp.TabIndex = 46;
            this.nudTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMinutes
            // 
            this.lblMinutes.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinutes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMinutes.Location = new System.Drawing.Point(153, 23);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(44, 13);
            this.lblMinutes.TabIndex = 19;
            this.lblMinutes.Text = "Minutes";
            this.lblMinutes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTemp
            // 
            this.lblTemp.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.lblTemp.AutoSize = true;
            this.lblTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTemp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTemp.Location = new System.Drawing.Point(49, 21);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new System.Drawing.Size(55, 13);
            this.lblTemp.TabIndex = 18;
            this.lblTemp.Text = "Temp Lag";
            this.lblTemp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbxRemote
            // 
            this.gbxRemote.Controls.Add(this.lblDelay);
            this.gbxRemote.Controls.Add(this.nudFallback);
            this.gbxRemote.Controls.Add(this.lblFB_Min);
            this.gbxRemote.Controls.Add(this.lblFallback);
            this.gbxRemote.Controls.Add(this.chkRemote);
            this.gbxRemote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxRemote.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxRemote.Location = new System.Drawing.Point(238, 229);
            this.gbxRemote.Name = "gbxRemote";
            this.gbxRemote.Size = new System.Drawing.Size(213, 89);
            this.gbxRemote.TabIndex = 28;
            this.gbxRemote.TabStop = false;
            this.gbxRemote.Text = "Remote to Auto Control";
            this.tipScada.SetToolTip(this.gbxRemote, "Return to Auto (if checked) causes a mode change from Remote back to Auto after 6" +
        "0 minutes\r\nLOC Fallback Delay (if non-zero) causes a mode change from Remote to " +
        "Auto after loss of comms");
            // 
            // lblDelay
            // 
            this.lblDelay.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.lblDelay.AutoSize = true;
            this.lblDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDelay.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblDelay.Location = new System.Drawing.Point(70, 67);
            this.lblDelay.Name = "lblDelay";
            this.lblDelay.Size = new System.Drawing.Size(34, 13);
            this.lblDelay.TabIndex = 50;
            this.lblDelay.Text = "Delay";
            this.lblDelay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudFallback
            // 
            this.nudFallback.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudFallback.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudFallback.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudFallback.Location = new System.Drawing.Point(106, 65);
            this.nudFallback.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.nudFallback.Name = "nudFallback";
            this.nudFallback.Size = new System.Drawing.Size(45, 20);
            this.nudFallback.TabIndex = 49;
            this.nudFallback.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudFallback.ValueChanged += new System.EventHandler(this.nudFallback_ValueChanged);
            // 
            // lblFB_Min
            // 
            this.lblFB_Min.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblFB_Min.AutoSize = true;
            this.lblFB_Min.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFB_Min.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFB_Min.Location = new System.Drawing.Point(153, 69);
            this.lblFB_Min.Name = "lblFB_Min";
            this.lblFB_Min.Size = new System.Drawing.Size(44, 13);
            this.lblFB_Min.TabIndex = 48;
            this.lblFB_Min.Text = "Minutes";
            this.lblFB_Min.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFallback
            // 
            this.lblFallback.AutoSize = true;
            this.lblFallback.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFallback.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFallback.Location = new System.Drawing.Point(17, 47);
            this.lblFallback.MaximumSize = new System.Drawing.Size(180, 0);
            this.lblFallback.Name = "lblFallback";
            this.lblFallback.Size = new System.Drawing.Size(158, 13);
            this.lblFallback.TabIndex = 47;
            this.lblFallback.Text = "Loss of Comms Fallback to Auto";
            // 
            // chkRemote
            // 
            this.chkRemote.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.chkRemote.AutoSize = true;
            this.chkRemote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkRemote.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkRemote.Location = new System.Drawing.Point(18, 23);
            this.chkRemote.Name = "chkRemote";
            this.chkRemote.Size = new System.Drawing.Size(95, 17);
            this.chkRemote.TabIndex = 7;
            this.chkRemote.Text = "Return-to-Auto";
            this.chkRemote.UseVisualStyleBackColor = true;
            this.chkRemote.CheckedChanged += new System.EventHandler(this.chkRemote_CheckedChanged);
            // 
            // gbxDischarge
            // 
            this.gbxDischarge.Controls.Add(this.rb10Min);
            this.gbxDischarge.Controls.Add(this.rb5Min);
            this.gbxDischarge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxDischarge.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxDischarge.Location = new System.Drawing.Point(238, 34);
            this.gbxDischarge.Name = "gbxDischarge";
            this.gbxDischarge.Size = new System.Drawing.Size(213, 71);
            this.gbxDischarge.TabIndex = 27;
            this.gbxDischarge.TabStop = false;
            this.gbxDischarge.Text = "Capacitor Discharge Inhibit";
            // 
            // rb10Min
            // 
            this.rb10Min.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.rb10Min.AutoSize = true;
            this.rb10Min.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb10Min.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rb10Min.Location = new System.Drawing.Point(18, 45);
            this.rb10Min.MaximumSize = new System.Drawing.Size(186, 17);
            this.rb10Min.Name = "rb10Min";
            this.rb10Min.Size = new System.Drawing.Size(149, 17);
            this.rb10Min.TabIndex = 23;
            this.rb10Min.Text = "10 Minutes - IEC Standard";
            this.rb10Min.UseVisualStyleBackColor = true;
            this.rb10Min.CheckedChanged += new System.EventHandler(this.rb10Min_CheckedChanged);
            // 
            // rb5Min
            // 
            this.rb5Min.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.rb5Min.AutoSize = true;
            this.rb5Min.Checked = true;
            this.rb5Min.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb5Min.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rb5Min.Location = new System.Drawing.Point(18, 21);
            this.rb5Min.MaximumSize = new System.Drawing.Size(186, 17);
            this.rb5Min.Name = "rb5Min";
            this.rb5Min.Size = new System.Drawing.Size(186, 17);
            this.rb5Min.TabIndex = 22;
            this.rb5Min.TabStop = true;
            this.rb5Min.Text = "  5 Minutes - ANSI/IEEE Standard";
            this.rb5Min.UseVisualStyleBackColor = true;
            this.rb5Min.CheckedChanged += new System.EventHandler(this.rb5Min_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.gbxDates);
            this.groupBox3.Controls.Add(this.butDeleteHoliday);
            this.groupBox3.Controls.Add(this.butInsertHoliday);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.ForeColor = System.Drawing.Color.DarkRed;
            this.groupBox3.Location = new System.Drawing.Point(15, 15);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(337, 399);
            this.groupBox3.TabIndex = 37;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Holidays";
            // 
            // gbxDates
            // 
            this.gbxDates.Controls.Add(this.flxDates);
            this.gbxDates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxDates.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxDates.Location = new System.Drawing.Point(23, 33);
            this.gbxDates.Name = "gbxDates";
            this.gbxDates.Size = new System.Drawing.Size(219, 354);
            this.gbxDates.TabIndex = 16;
            this.gbxDates.TabStop = false;
            this.gbxDates.Text = "Date List (mm-dd-yy)";
            // 
            // flxDates
            // 
            this.flxDates.ColumnInfo = resources.GetString("flxDates.ColumnInfo");
            this.flxDates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flxDates.Location = new System.Drawing.Point(16, 27);
            this.flxDates.Name = "flxDates";
            this.flxDates.Rows.Count = 51;
            this.flxDates.Rows.DefaultSize = 19;
            this.flxDates.Size = new System.Drawing.Size(191, 315);
            this.flxDates.StyleInfo = resources.GetString("flxDates.StyleInfo");
            this.flxDates.TabIndex = 0;
            this.flxDates.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flxDates_AfterEdit);
            this.flxDates.ClientSizeChanged += new System.EventHandler(this.flxDates_ClientSizeChanged);
            this.flxDates.Layout += new System.Windows.Forms.LayoutEventHandler(this.flxDates_Layout);
            this.flxDates.Resize += new System.EventHandler(this.flxDates_Resize);
            // 
            // butDeleteHoliday
            // 
            this.butDeleteHoliday.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butDeleteHoliday.ForeColor = System.Drawing.SystemColors.ControlText;
            this.butDeleteHoliday.Location = new System.Drawing.Point(248, 73);
            this.butDeleteHoliday.Name = "butDeleteHoliday";
            this.butDeleteHoliday.Size = new System.Drawing.Size(74, 23);
            this.butDeleteHoliday.TabIndex = 36;
            this.butDeleteHoliday.Text = "Delete";
            this.butDeleteHoliday.UseVisualStyleBackColor = true;
            this.butDeleteHoliday.Click += new System.EventHandler(this.butDeleteHoliday_Click);
            // 
            // butInsertHoliday
            // 
            this.butInsertHoliday.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butInsertHoliday.ForeColor = System.Drawing.SystemColors.ControlText;
            this.butInsertHoliday.Location = new System.Drawing.Point(248, 40);
            this.butInsertHoliday.Name = "butInsertHoliday";
            this.butInsertHoliday.Size = new System.Drawing.Size(74, 23);
            this.butInsertHoliday.TabIndex = 35;
            this.butInsertHoliday.Text = "Insert";
            this.butInsertHoliday.UseVisualStyleBackColor = true;
            this.butInsertHoliday.Click += new System.EventHandler(this.butInsertHoliday_Click);
            // 
            // tabAlgorithm
            // 
            this.tabAlgorithm.BackColor = System.Drawing.SystemColors.Control;
            this.tabAlgorithm.Controls.Add(this.butSendParmsAlg);
            this.tabAlgorithm.Controls.Add(this.spcAlgorithm);
            this.tabAlgorithm.Location = new System.Drawing.Point(4, 22);
            this.tabAlgorithm.Name = "tabAlgorithm";
            this.tabAlgorithm.Padding = new System.Windows.Forms.Padding(3);
            this.tabAlgorithm.Size = new System.Drawing.Size(951, 549);
            this.tabAlgorithm.TabIndex = 4;
            this.tabAlgorithm.Text = "Algorithm";
            this.tabAlgorithm.Click += new System.EventHandler(this.tabAlgorithm_Click);
            this.tabAlgorithm.Enter += new System.EventHandler(this.tabAlgorithm_Enter);
            this.tabAlgorithm.Leave += new System.EventHandler(this.tabAlgorithm_Leave);
            // 
            // butSendParmsAlg
            // 
            this.butSendParmsAlg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butSendParmsAlg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.butSendParmsAlg.Location = new System.Drawing.Point(15, 470);
            this.butSendParmsAlg.Name = "butSendParmsAlg";
            this.butSendParmsAlg.Size = new System.Drawing.Size(134, 27);
            this.butSendParmsAlg.TabIndex = 14;
            this.butSendParmsAlg.Text = "Send Parameters";
            this.butSendParmsAlg.UseVisualStyleBackColor = true;
            this.butSendParmsAlg.Click += new System.EventHandler(this.butSendParmsAlg_Click);
            // 
            // spcAlgorithm
            // 
            this.spcAlgorithm.BackColor = System.Drawing.SystemColors.ControlLight;
            this.spcAlgorithm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spcAlgorithm.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcAlgorithm.Location = new System.Drawing.Point(15, 15);
            this.spcAlgorithm.Name = "spcAlgorithm";
            // 
            // spcAlgorithm.Panel1
            // 
            this.spcAlgorithm.Panel1.Controls.Add(this.gbxAlgorithmTab);
            // 
            // spcAlgorithm.Panel2
            // 
            this.spcAlgorithm.Panel2.Controls.Add(this.gbxWizardTab);
            this.spcAlgorithm.Size = new System.Drawing.Size(808, 448);
            this.spcAlgorithm.SplitterDistance = 352;
            this.spcAlgorithm.SplitterWidth = 6;
            this.spcAlgorithm.TabIndex = 2;
            this.spcAlgorithm.Resize += new System.EventHandler(this.spcAlgorithm_Resize);
            // 
            // gbxAlgorithmTab
            // 
            this.gbxAlgorithmTab.AutoSize = true;
            this.gbxAlgorithmTab.Controls.Add(this.lblIndicates);
            this.gbxAlgorithmTab.Controls.Add(this.lblRed);
            this.gbxAlgorithmTab.Controls.Add(this.butEditCancel);
            this.gbxAlgorithmTab.Controls.Add(this.gbxStepEdit);
            this.gbxAlgorithmTab.Controls.Add(this.gbxClosed);
            this.gbxAlgorithmTab.Controls.Add(this.butDelete);
            this.gbxAlgorithmTab.Controls.Add(this.butInsert);
            this.gbxAlgorithmTab.Controls.Add(this.butEdit);
            this.gbxAlgorithmTab.Controls.Add(this.gbxOpen);
            this.gbxAlgorithmTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxAlgorithmTab.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxAlgorithmTab.Location = new System.Drawing.Point(15, 15);
            this.gbxAlgorithmTab.Name = "gbxAlgorithmTab";
            this.gbxAlgorithmTab.Size = new System.Drawing.Size(682, 360);
            this.gbxAlgorithmTab.TabIndex = 0;
            this.gbxAlgorithmTab.TabStop = false;
            this.gbxAlgorithmTab.Text = "Algorithm";
            // 
            // lblIndicates
            // 
            this.lblIndicates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIndicates.ForeColor = System.Drawing.Color.Black;
            this.lblIndicates.Location = new System.Drawing.Point(373, 308);
            this.lblIndicates.Name = "lblIndicates";
            this.lblIndicates.Size = new System.Drawing.Size(290, 13);
            this.lblIndicates.TabIndex = 2;
            this.lblIndicates.Text = "Parameters are invalid when \'No Current Sensor\' is selected.";
            // 
            // lblRed
            // 
            this.lblRed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRed.ForeColor = System.Drawing.Color.Red;
            this.lblRed.Location = new System.Drawing.Point(347, 308);
            this.lblRed.Name = "lblRed";
            this.lblRed.Size = new System.Drawing.Size(27, 13);
            this.lblRed.TabIndex = 1;
            this.lblRed.Text = "Red";
            // 
            // butEditCancel
            // 
            this.butEditCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butEditCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.butEditCancel.Location = new System.Drawing.Point(250, 307);
            this.butEditCancel.Name = "butEditCancel";
            this.butEditCancel.Size = new System.Drawing.Size(71, 23);
            this.butEditCancel.TabIndex = 21;
            this.butEditCancel.Text = "Cancel";
            this.butEditCancel.UseVisualStyleBackColor = true;
            this.butEditCancel.Click += new System.EventHandler(this.butEditCancel_Click);
            // 
            // gbxStepEdit
            // 
            this.gbxStepEdit.Controls.Add(this.gbxValue);
            this.gbxStepEdit.Controls.Add(this.butCancel);
            this.gbxStepEdit.Controls.Add(this.butOK);
            this.gbxStepEdit.Controls.Add(this.gbxFalse);
            this.gbxStepEdit.Controls.Add(this.gbxOperator);
            this.gbxStepEdit.Controls.Add(this.gbxTrue);
            this.gbxStepEdit.Controls.Add(this.gbxParm);
            this.gbxStepEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxStepEdit.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxStepEdit.Location = new System.Drawing.Point(343, 31);
            this.gbxStepEdit.Name = "gbxStepEdit";
            this.gbxStepEdit.Size = new System.Drawing.Size(333, 244);
            this.gbxStepEdit.TabIndex = 20;
            this.gbxStepEdit.TabStop = false;
            this.gbxStepEdit.Text = "Edit Open Step #0";
            // 
            // gbxValue
            // 
            this.gbxValue.Controls.Add(this.cboValue);
            this.gbxValue.Controls.Add(this.lblValue);
            this.gbxValue.Controls.Add(this.txtValue);
            this.gbxValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxValue.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxValue.Location = new System.Drawing.Point(224, 19);
            this.gbxValue.Name = "gbxValue";
            this.gbxValue.Size = new System.Drawing.Size(103, 79);
            this.gbxValue.TabIndex = 6;
            this.gbxValue.TabStop = false;
            this.gbxValue.Text = "Value";
            // 
            // cboValue
            // 
            this.cboValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cboValue.FormattingEnabled = true;
            this.cboValue.Location = new System.Drawing.Point(17, 48);
            this.cboValue.Name = "cboValue";
            this.cboValue.Size = new System.Drawing.Size(80, 21);
            this.cboValue.TabIndex = 6;
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblValue.Location = new System.Drawing.Point(53, 23);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(30, 13);
            this.lblValue.TabIndex = 5;
            this.lblValue.Text = "Volts";
            // 
            // txtValue
            // 
            this.txtValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtValue.Location = new System.Drawing.Point(17, 21);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(37, 20);
            this.txtValue.TabIndex = 0;
            // 
            // butCancel
            // 
            this.butCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.butCancel.Location = new System.Drawing.Point(265, 210);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(62, 28);
            this.butCancel.TabIndex = 5;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butOK
            // 
            this.butOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.butOK.Location = new System.Drawing.Point(224, 210);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(42, 28);
            this.butOK.TabIndex = 4;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // gbxFalse
            // 
            this.gbxFalse.Controls.Add(this.rbFskip);
            this.gbxFalse.Controls.Add(this.rbFnext);
            this.gbxFalse.Controls.Add(this.rbFclose);
            this.gbxFalse.Controls.Add(this.rbFopen);
            this.gbxFalse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxFalse.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxFalse.Location = new System.Drawing.Point(224, 107);
            this.gbxFalse.Name = "gbxFalse";
            this.gbxFalse.Size = new System.Drawing.Size(103, 97);
            this.gbxFalse.TabIndex = 3;
            this.gbxFalse.TabStop = false;
            this.gbxFalse.Text = "If False";
            // 
            // rbFskip
            // 
            this.rbFskip.AutoSize = true;
            this.rbFskip.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbFskip.Location = new System.Drawing.Point(17, 71);
            this.rbFskip.Name = "rbFskip";
            this.rbFskip.Size = new System.Drawing.Size(71, 17);
            this.rbFskip.TabIndex = 3;
            this.rbFskip.TabStop = true;
            this.rbFskip.Text = "Skip Step";
            this.rbFskip.UseVisualStyleBackColor = true;
            // 
            // rbFnext
            // 
            this.rbFnext.AutoSize = true;
            this.rbFnext.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbFnext.Location = new System.Drawing.Point(17, 53);
            this.rbFnext.Name = "rbFnext";
            this.rbFnext.Size = new System.Drawing.Size(72, 17);
            this.rbFnext.TabIndex = 2;
            this.rbFnext.TabStop = true;
            this.rbFnext.Text = "Next Step";
            this.rbFnext.UseVisualStyleBackColor = true;
            // 
            // rbFclose
            // 
            this.rbFclose.AutoSize = true;
            this.rbFclose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbFclose.Location = new System.Drawing.Point(17, 36);
            this.rbFclose.Name = "rbFclose";
            this.rbFclose.Size = new System.Drawing.Size(51, 17);
            this.rbFclose.TabIndex = 1;
            this.rbFclose.TabStop = true;
            this.rbFclose.Text = "Close";
            this.rbFclose.UseVisualStyleBackColor = true;
            // 
            // rbFopen
            // 
            this.rbFopen.AutoSize = true;
            this.rbFopen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbFopen.Location = new System.Drawing.Point(17, 19);
            this.rbFopen.Name = "rbFopen";
            this.rbFopen.Size = new System.Drawing.Size(81, 17);
            this.rbFopen.TabIndex = 0;
            this.rbFopen.TabStop = true;
            this.rbFopen.Text = "Stay Closed";
            this.rbFopen.UseVisualStyleBackColor = true;
            // 
            // gbxOperator
            // 
            this.gbxOperator.Controls.Add(this.rbEqual);
            this.gbxOperator.Controls.Add(this.rbLess);
            this.gbxOperator.Controls.Add(this.rbGreater);
            this.gbxOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxOperator.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxOperator.Location = new System.Drawing.Point(115, 19);
            this.gbxOperator.Name = "gbxOperator";
            this.gbxOperator.Size = new System.Drawing.Size(103, 79);
            this.gbxOperator.TabIndex = 2;
            this.gbxOperator.TabStop = false;
            this.gbxOperator.Text = "Is";
            // 
            // rbEqual
            // 
            this.rbEqual.AutoSize = true;
            this.rbEqual.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbEqual.Location = new System.Drawing.Point(17, 53);
            this.rbEqual.Name = "rbEqual";
            this.rbEqual.Size = new System.Drawing.Size(63, 17);
            this.rbEqual.TabIndex = 2;
            this.rbEqual.TabStop = true;
            this.rbEqual.Text = "equal to";
            this.rbEqual.UseVisualStyleBackColor = true;
            // 
            // rbLess
            // 
            this.rbLess.AutoSize = true;
            this.rbLess.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbLess.Location = new System.Drawing.Point(17, 36);
            this.rbLess.Name = "rbLess";
            this.rbLess.Size = new System.Drawing.Size(67, 17);
            this.rbLess.TabIndex = 1;
            this.rbLess.TabStop = true;
            this.rbLess.Text = "less than";
            this.rbLess.UseVisualStyleBackColor = true;
            // 
            // rbGreater
            // 
            this.rbGreater.AutoSize = true;
            this.rbGreater.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbGreater.Location = new System.Drawing.Point(17, 19);
            this.rbGreater.Name = "rbGreater";
            this.rbGreater.Size = new System.Drawing.Size(82, 17);
            this.rbGreater.TabIndex = 0;
            this.rbGreater.TabStop = true;
            this.rbGreater.Text = "greater than";
            this.rbGreater.UseVisualStyleBackColor = true;
            // 
            // gbxTrue
            // 
            this.gbxTrue.Controls.Add(this.rbTtrip);
            this.gbxTrue.Controls.Add(this.rbTskip);
            this.gbxTrue.Controls.Add(this.rbTnext);
            this.gbxTrue.Controls.Add(this.rbTclose);
            this.gbxTrue.Controls.Add(this.rbTopen);
            this.gbxTrue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxTrue.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxTrue.Location = new System.Drawing.Point(115, 107);
            this.gbxTrue.Name = "gbxTrue";
            this.gbxTrue.Size = new System.Drawing.Size(103, 131);
            this.gbxTrue.TabIndex = 1;
            this.gbxTrue.TabStop = false;
            this.gbxTrue.Text = "If True";
            // 
            // rbTtrip
            // 
            this.rbTtrip.AutoSize = true;
            this.rbTtrip.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbTtrip.Location = new System.Drawing.Point(17, 88);
            this.rbTtrip.Name = "rbTtrip";
            this.rbTtrip.Size = new System.Drawing.Size(66, 17);
            this.rbTtrip.TabIndex = 4;
            this.rbTtrip.TabStop = true;
            this.rbTtrip.Text = "Fast Trip";
            this.rbTtrip.UseVisualStyleBackColor = true;
            // 
            // rbTskip
            // 
            this.rbTskip.AutoSize = true;
            this.rbTskip.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbTskip.Location = new System.Drawing.Point(17, 71);
            this.rbTskip.Name = "rbTskip";
            this.rbTskip.Size = new System.Drawing.Size(71, 17);
            this.rbTskip.TabIndex = 3;
            this.rbTskip.TabStop = true;
            this.rbTskip.Text = "Skip Step";
            this.rbTskip.UseVisualStyleBackColor = true;
            // 
            // rbTnext
            // 
            this.rbTnext.AutoSize = true;
            this.rbTnext.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbTnext.Location = new System.Drawing.Point(17, 53);
            this.rbTnext.Name = "rbTnext";
            this.rbTnext.Size = new System.Drawing.Size(72, 17);
            this.rbTnext.TabIndex = 2;
            this.rbTnext.TabStop = true;
            this.rbTnext.Text = "Next Step";
            this.rbTnext.UseVisualStyleBackColor = true;
            // 
            // rbTclose
            // 
            this.rbTclose.AutoSize = true;
            this.rbTclose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbTclose.Location = new System.Drawing.Point(17, 36);
            this.rbTclose.Name = "rbTclose";
            this.rbTclose.Size = new System.Drawing.Size(51, 17);
            this.rbTclose.TabIndex = 1;
            this.rbTclose.TabStop = true;
            this.rbTclose.Text = "Close";
            this.rbTclose.UseVisualStyleBackColor = true;
            // 
            // rbTopen
            // 
            this.rbTopen.AutoSize = true;
            this.rbTopen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbTopen.Location = new System.Drawing.Point(17, 19);
            this.rbTopen.Name = "rbTopen";
            this.rbTopen.Size = new System.Drawing.Size(81, 17);
            this.rbTopen.TabIndex = 0;
            this.rbTopen.TabStop = true;
            this.rbTopen.Text = "Stay Closed";
            this.rbTopen.UseVisualStyleBackColor = true;
            // 
            // gbxParm
            // 
            this.gbxParm.Controls.Add(this.rbDOW);
            this.gbxParm.Controls.Add(this.rbTime);
            this.gbxParm.Controls.Add(this.rbDate);
            this.gbxParm.Controls.Add(this.rbTemp);
            this.gbxParm.Controls.Add(this.rbFreq);
            this.gbxParm.Controls.Add(this.rbkVAr);
            this.gbxParm.Controls.Add(this.rbPower);
            this.gbxParm.Controls.Add(this.rbCurrent);
            this.gbxParm.Controls.Add(this.rbVoltage);
            this.gbxParm.Controls.Add(this.rbVCor);
            this.gbxParm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxParm.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxParm.Location = new System.Drawing.Point(6, 19);
            this.gbxParm.Name = "gbxParm";
            this.gbxParm.Size = new System.Drawing.Size(103, 219);
            this.gbxParm.TabIndex = 0;
            this.gbxParm.TabStop = false;
            this.gbxParm.Text = "Parameter";
            // 
            // rbDOW
            // 
            this.rbDOW.AutoSize = true;
            this.rbDOW.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbDOW.Location = new System.Drawing.Point(17, 175);
            this.rbDOW.Name = "rbDOW";
            this.rbDOW.Size = new System.Drawing.Size(52, 17);
            this.rbDOW.TabIndex = 9;
            this.rbDOW.TabStop = true;
            this.rbDOW.Text = "DOW";
            this.rbDOW.UseVisualStyleBackColor = true;
            this.rbDOW.CheckedChanged += new System.EventHandler(this.rbDOW_CheckedChanged);
            // 
            // rbTime
            // 
            this.rbTime.AutoSize = true;
            this.rbTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbTime.Location = new System.Drawing.Point(17, 158);
            this.rbTime.Name = "rbTime";
            this.rbTime.Size = new System.Drawing.Size(48, 17);
            this.rbTime.TabIndex = 8;
            this.rbTime.TabStop = true;
            this.rbTime.Text = "Time";
            this.rbTime.UseVisualStyleBackColor = true;
            this.rbTime.CheckedChanged += new System.EventHandler(this.rbTime_CheckedChanged);
            // 
            // rbDate
            // 
            this.rbDate.AutoSize = true;
            this.rbDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbDate.Location = new System.Drawing.Point(17, 141);
            this.rbDate.Name = "rbDate";
            this.rbDate.Size = new System.Drawing.Size(48, 17);
            this.rbDate.TabIndex = 7;
            this.rbDate.TabStop = true;
            this.rbDate.Text = "Date";
            this.rbDate.UseVisualStyleBackColor = true;
            this.rbDate.CheckedChanged += new System.EventHandler(this.rbDate_CheckedChanged);
            // 
            // rbTemp
            // 
            this.rbTemp.AutoSize = true;
            this.rbTemp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbTemp.Location = new System.Drawing.Point(17, 123);
            this.rbTemp.Name = "rbTemp";
            this.rbTemp.Size = new System.Drawing.Size(85, 17);
            this.rbTemp.TabIndex = 6;
            this.rbTemp.TabStop = true;
            this.rbTemp.Text = "Temperature";
            this.rbTemp.UseVisualStyleBackColor = true;
            this.rbTemp.CheckedChanged += new System.EventHandler(this.rbTemp_CheckedChanged);
        }
    }
}
