/*
 * Sets layout, default values and change handlers for the form's voltage, current sensing, rack
 * and timing controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VAr_Min_Companion_Software
{
    public partial class frmVArMin : Form
    {
        /// <summary>
        /// Every control used here must already be constructed, because this only sets properties
        /// and attaches handlers.
        /// </summary>
        private void InitializeComponentPart2()
        {
            this.lblOpen_dv.TabIndex = 3;
            this.lblOpen_dv.Text = "Open";
            // 
            // lblClose_dv
            // 
            this.lblClose_dv.Anchor = AnchorStyles.Right;
            this.lblClose_dv.AutoSize = true;
            this.lblClose_dv.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblClose_dv.ForeColor = SystemColors.ControlText;
            this.lblClose_dv.Location = new Point(16, 23);
            this.lblClose_dv.Name = "lblClose_dv";
            this.lblClose_dv.Size = new Size(33, NUM_DEADBAND_0);
            this.lblClose_dv.TabIndex = 2;
            this.lblClose_dv.Text = "Close";
            // 
            // gbxPower
            // 
            this.gbxPower.Controls.Add(this.rbReversed);
            this.gbxPower.Controls.Add(this.rbNormal);
            this.gbxPower.Controls.Add(this.rbPositive);
            this.gbxPower.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxPower.ForeColor = Color.DarkRed;
            this.gbxPower.Location = new Point(351, 263);
            this.gbxPower.Name = "gbxPower";
            this.gbxPower.Size = new Size(129, 102);
            this.gbxPower.TabIndex = 16;
            this.gbxPower.TabStop = false;
            this.gbxPower.Text = "Current Phasing";
            // 
            // rbReversed
            // 
            this.rbReversed.Anchor = AnchorStyles.Left;
            this.rbReversed.AutoSize = true;
            this.rbReversed.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbReversed.ForeColor = SystemColors.ControlText;
            this.rbReversed.Location = new Point(25, 66);
            this.rbReversed.Name = "rbReversed";
            this.rbReversed.Size = new Size(71, 17);
            this.rbReversed.TabIndex = 2;
            this.rbReversed.Text = "Reversed";
            this.rbReversed.UseVisualStyleBackColor = true;
            this.rbReversed.CheckedChanged += new EventHandler(this.rbReversed_CheckedChanged);
            // 
            // rbNormal
            // 
            this.rbNormal.Anchor = AnchorStyles.Left;
            this.rbNormal.AutoSize = true;
            this.rbNormal.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbNormal.ForeColor = SystemColors.ControlText;
            this.rbNormal.Location = new Point(25, 43);
            this.rbNormal.Name = "rbNormal";
            this.rbNormal.Size = new Size(68, 17);
            this.rbNormal.TabIndex = 1;
            this.rbNormal.Text = "Standard";
            this.rbNormal.UseVisualStyleBackColor = true;
            this.rbNormal.CheckedChanged += new EventHandler(this.rbNormal_CheckedChanged);
            // 
            // rbPositive
            // 
            this.rbPositive.Anchor = AnchorStyles.Left;
            this.rbPositive.AutoSize = true;
            this.rbPositive.Checked = true;
            this.rbPositive.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbPositive.ForeColor = SystemColors.ControlText;
            this.rbPositive.Location = new Point(25, 20);
            this.rbPositive.Name = "rbPositive";
            this.rbPositive.Size = new Size(84, 17);
            this.rbPositive.TabIndex = 0;
            this.rbPositive.TabStop = true;
            this.rbPositive.Text = "Auto-Correct";
            this.rbPositive.UseVisualStyleBackColor = true;
            this.rbPositive.CheckedChanged += new EventHandler(this.rbPositive_CheckedChanged);
            // 
            // gbxCurrent
            // 
            this.gbxCurrent.Controls.Add(this.rbNoSensor);
            this.gbxCurrent.Controls.Add(this.rbLPCS);
            this.gbxCurrent.Controls.Add(this.rbCT);
            this.gbxCurrent.Controls.Add(this.gbxLPCS);
            this.gbxCurrent.Controls.Add(this.gbxCT);
            this.gbxCurrent.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxCurrent.ForeColor = Color.DarkRed;
            this.gbxCurrent.Location = new Point(20, 139);
            this.gbxCurrent.Name = "gbxCurrent";
            this.gbxCurrent.Size = new Size(323, 227);
            this.gbxCurrent.TabIndex = 15;
            this.gbxCurrent.TabStop = false;
            this.gbxCurrent.Text = "Current Sensing";
            // 
            // rbNoSensor
            // 
            this.rbNoSensor.Anchor = AnchorStyles.Left;
            this.rbNoSensor.AutoSize = true;
            this.rbNoSensor.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbNoSensor.ForeColor = SystemColors.ControlText;
            this.rbNoSensor.Location = new Point(226, 22);
            this.rbNoSensor.Name = "rbNoSensor";
            this.rbNoSensor.Size = new Size(75, 17);
            this.rbNoSensor.TabIndex = 4;
            this.rbNoSensor.Text = "No Sensor";
            this.rbNoSensor.UseVisualStyleBackColor = true;
            this.rbNoSensor.CheckedChanged += new EventHandler(this.rbNoSensor_CheckedChanged);
            // 
            // rbLPCS
            // 
            this.rbLPCS.Anchor = AnchorStyles.Left;
            this.rbLPCS.AutoSize = true;
            this.rbLPCS.Checked = true;
            this.rbLPCS.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbLPCS.ForeColor = SystemColors.ControlText;
            this.rbLPCS.Location = new Point(82, 22);
            this.rbLPCS.Name = "rbLPCS";
            this.rbLPCS.Size = new Size(105, 17);
            this.rbLPCS.TabIndex = 1;
            this.rbLPCS.TabStop = true;
            this.rbLPCS.Text = "Line Post Sensor";
            this.rbLPCS.UseVisualStyleBackColor = true;
            this.rbLPCS.CheckedChanged += new EventHandler(this.rbLPCS_CheckedChanged);
            // 
            // rbCT
            // 
            this.rbCT.Anchor = AnchorStyles.Left;
            this.rbCT.AutoSize = true;
            this.rbCT.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbCT.ForeColor = SystemColors.ControlText;
            this.rbCT.Location = new Point(23, 22);
            this.rbCT.Name = "rbCT";
            this.rbCT.Size = new Size(39, 17);
            this.rbCT.TabIndex = 0;
            this.rbCT.Text = "CT";
            this.rbCT.UseVisualStyleBackColor = true;
            this.rbCT.CheckedChanged += new EventHandler(this.rbCT_CheckedChanged);
            // 
            // gbxLPCS
            // 
            this.gbxLPCS.Controls.Add(this.nudPhaseShift);
            this.gbxLPCS.Controls.Add(this.nudSensorRatio);
            this.gbxLPCS.Controls.Add(this.lblDegrees1);
            this.gbxLPCS.Controls.Add(this.lblApV);
            this.gbxLPCS.Controls.Add(this.lblAmps1);
            this.gbxLPCS.Controls.Add(this.lblPhaseShiftChar);
            this.gbxLPCS.Controls.Add(this.lblSensorRatio);
            this.gbxLPCS.Controls.Add(this.lblMaxLPCSLineCur);
            this.gbxLPCS.Controls.Add(this.chkHarmonic);
            this.gbxLPCS.Controls.Add(this.cboMaxCur);
            this.gbxLPCS.Controls.Add(this.cboLPCS);
            this.gbxLPCS.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbxLPCS.ForeColor = Color.DarkRed;
            this.gbxLPCS.Location = new Point(6, 54);
            this.gbxLPCS.Name = "gbxLPCS";
            this.gbxLPCS.Size = new Size(299, 167);
            this.gbxLPCS.TabIndex = 2;
            this.gbxLPCS.TabStop = false;
            this.gbxLPCS.Text = "Using Line Post Current Sensor";
            // 
            // nudPhaseShift
            // 
            this.nudPhaseShift.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
            this.nudPhaseShift.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.nudPhaseShift.Location = new Point(177, 116);
            this.nudPhaseShift.Maximum = new decimal(new int[] { 180, 0, 0, 0 });
            this.nudPhaseShift.Minimum = new decimal(new int[] { 180, 0, 0, Int32.MinValue });
            this.nudPhaseShift.Name = "nudPhaseShift";
            this.nudPhaseShift.Size = new Size(54, 20);
            this.nudPhaseShift.TabIndex = 46;
            this.nudPhaseShift.TextAlign = HorizontalAlignment.Right;
            this.nudPhaseShift.ValueChanged += new EventHandler(this.nudPhaseShift_ValueChanged);
            // 
            // nudSensorRatio
            // 
            this.nudSensorRatio.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
            this.nudSensorRatio.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.nudSensorRatio.Location = new Point(177, 90);
            this.nudSensorRatio.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nudSensorRatio.Name = "nudSensorRatio";
            this.nudSensorRatio.Size = new Size(54, 20);
            this.nudSensorRatio.TabIndex = 45;
            this.nudSensorRatio.TextAlign = HorizontalAlignment.Right;
            this.nudSensorRatio.Value = new decimal(new int[] { 60, 0, 0, 0 });
            this.nudSensorRatio.ValueChanged += new EventHandler(this.nudSensorRatio_ValueChanged);
            // 
            // lblDegrees1
            // 
            this.lblDegrees1.Anchor = AnchorStyles.Left;
            this.lblDegrees1.AutoSize = true;
            this.lblDegrees1.Enabled = false;
            this.lblDegrees1.ForeColor = SystemColors.ControlText;
            this.lblDegrees1.Location = new Point(233, 118);
            this.lblDegrees1.MaximumSize = new Size(60, NUM_DEADBAND_0);
            this.lblDegrees1.Name = "lblDegrees1";
            this.lblDegrees1.Size = new Size(47, NUM_DEADBAND_0);
            this.lblDegrees1.TabIndex = FUSE;
            this.lblDegrees1.Text = "Degrees";
            // 
            // lblApV
            // 
            this.lblApV.Anchor = AnchorStyles.Left;
            this.lblApV.AutoSize = true;
            this.lblApV.Enabled = false;
            this.lblApV.ForeColor = SystemColors.ControlText;
            this.lblApV.Location = new Point(233, 92);
            this.lblApV.MaximumSize = new Size(60, NUM_DEADBAND_0);
            this.lblApV.Name = "lblApV";
            this.lblApV.Size = new Size(56, NUM_DEADBAND_0);
            this.lblApV.TabIndex = 9;
            this.lblApV.Text = "Amps/Volt";
            // 
            // lblAmps1
            // 
            this.lblAmps1.Anchor = AnchorStyles.Left;
            this.lblAmps1.AutoSize = true;
            this.lblAmps1.ForeColor = SystemColors.ControlText;
            this.lblAmps1.Location = new Point(233, 65);
            this.lblAmps1.MaximumSize = new Size(60, NUM_DEADBAND_0);
            this.lblAmps1.Name = "lblAmps1";
            this.lblAmps1.Size = new Size(33, NUM_DEADBAND_0);
            this.lblAmps1.TabIndex = 8;
            this.lblAmps1.Text = "Amps";
            // 
            // lblPhaseShiftChar
            // 
            this.lblPhaseShiftChar.Anchor = AnchorStyles.Right;
            this.lblPhaseShiftChar.AutoSize = true;
            this.lblPhaseShiftChar.Enabled = false;
            this.lblPhaseShiftChar.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblPhaseShiftChar.ForeColor = SystemColors.ControlText;
            this.lblPhaseShiftChar.Location = new Point(MAX_DNP_BINARY_1, 118);
            this.lblPhaseShiftChar.MaximumSize = new Size(170, NUM_DEADBAND_0);
            this.lblPhaseShiftChar.Name = "lblPhaseShiftChar";
            this.lblPhaseShiftChar.Size = new Size(CMP_SCADA, NUM_DEADBAND_0);
            this.lblPhaseShiftChar.TabIndex = 7;
            this.lblPhaseShiftChar.Text = "Characteristic Phase Shift";
            // 
            // lblSensorRatio
            // 
            this.lblSensorRatio.Anchor = AnchorStyles.Right;
            this.lblSensorRatio.AutoSize = true;
            this.lblSensorRatio.Enabled = false;
            this.lblSensorRatio.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblSensorRatio.ForeColor = SystemColors.ControlText;
            this.lblSensorRatio.Location = new Point(MAX_DNP_BINARY_1, 92);
            this.lblSensorRatio.MaximumSize = new Size(170, NUM_DEADBAND_0);
            this.lblSensorRatio.Name = "lblSensorRatio";
            this.lblSensorRatio.Size = new Size(105, NUM_DEADBAND_0);
            this.lblSensorRatio.TabIndex = 6;
            this.lblSensorRatio.Text = "Current Sensor Ratio";
            // 
            // lblMaxLPCSLineCur
            // 
            this.lblMaxLPCSLineCur.Anchor = AnchorStyles.Right;
            this.lblMaxLPCSLineCur.AutoSize = true;
            this.lblMaxLPCSLineCur.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxLPCSLineCur.ForeColor = SystemColors.ControlText;
            this.lblMaxLPCSLineCur.Location = new Point(MAX_DNP_BINARY_1, 65);
            this.lblMaxLPCSLineCur.MaximumSize = new Size(170, NUM_DEADBAND_0);
            this.lblMaxLPCSLineCur.Name = "lblMaxLPCSLineCur";
            this.lblMaxLPCSLineCur.Size = new Size(135, NUM_DEADBAND_0);
            this.lblMaxLPCSLineCur.TabIndex = 5;
            this.lblMaxLPCSLineCur.Text = "Max Expected Line Current";
            this.lblMaxLPCSLineCur.TextAlign = ContentAlignment.MiddleRight;
            // 
            // chkHarmonic
            // 
            this.chkHarmonic.Anchor = AnchorStyles.Right;
            this.chkHarmonic.AutoSize = true;
            this.chkHarmonic.Enabled = false;
            this.chkHarmonic.ForeColor = SystemColors.ControlText;
            this.chkHarmonic.Location = new Point(73, 144);
            this.chkHarmonic.Name = "chkHarmonic";
            this.chkHarmonic.RightToLeft = RightToLeft.Yes;
            this.chkHarmonic.Size = new Size(209, 17);
            this.chkHarmonic.TabIndex = 4;
            this.chkHarmonic.Text = "Sensor needs Harmonic Compensation";
            this.chkHarmonic.UseVisualStyleBackColor = true;
            this.chkHarmonic.CheckedChanged += new EventHandler(this.chkHarmonic_CheckedChanged);
            // 
            // cboMaxCur
            // 
            this.cboMaxCur.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
            this.cboMaxCur.FormattingEnabled = true;
            this.cboMaxCur.Items.AddRange(new object[] {
            "180",
            "270",
            "360",
            "450",
            "540",
            "630",
            "720",
            "810",
            "900",
            "990",
            "1080",
            "1170",
            "1260",
            "1350",
            "1440",
            "1530"});
            this.cboMaxCur.Location = new Point(177, 62);
            this.cboMaxCur.Name = "cboMaxCur";
            this.cboMaxCur.RightToLeft = RightToLeft.No;
            this.cboMaxCur.Size = new Size(54, 21);
            this.cboMaxCur.TabIndex = 1;
            this.cboMaxCur.Text = "180";
            this.cboMaxCur.SelectedIndexChanged += new EventHandler(this.cboMaxCur_SelectedIndexChanged);
            this.cboMaxCur.KeyPress += new KeyPressEventHandler(this.cboMaxCur_KeyPress);
            // 
            // cboLPCS
            // 
            this.cboLPCS.Anchor = AnchorStyles.Left;
            this.cboLPCS.FormattingEnabled = true;
            this.cboLPCS.Items.AddRange(new object[] {
            "Generic",
            "Lindesy Multi-Core",
            "Fisher-Pierce 1301 x7A",
            "Fisher-Pierce 1301 x1A (Older)"});
            this.cboLPCS.Location = new Point(MAX_DNP_BINARY, MAX_DNP_ANALOG_1);
            this.cboLPCS.Name = "cboLPCS";
            this.cboLPCS.Size = new Size(260, 21);
            this.cboLPCS.TabIndex = 0;
            this.cboLPCS.Text = "Lindsey CVMI";
            this.cboLPCS.SelectedIndexChanged += new EventHandler(this.cboLPCS_SelectedIndexChanged);
            this.cboLPCS.KeyPress += new KeyPressEventHandler(this.cboLPCS_KeyPress);
            // 
            // gbxCT
            // 
            this.gbxCT.Controls.Add(this.nud_ctRatio);
            this.gbxCT.Controls.Add(this.lblDegrees2);
            this.gbxCT.Controls.Add(this.cboPhaseDiff);
            this.gbxCT.Controls.Add(this.lblPhaseDiff);
            this.gbxCT.Controls.Add(this.lblAmps2);
            this.gbxCT.Controls.Add(this.lblMaxCurrent);
            this.gbxCT.Controls.Add(this.lblMaxCTLineCur);
            this.gbxCT.Controls.Add(this.lbl_ctRatio);
            this.gbxCT.Controls.Add(this.lblColon);
            this.gbxCT.Controls.Add(this.cbo_ctRatio);
            this.gbxCT.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbxCT.ForeColor = Color.DarkRed;
            this.gbxCT.Location = new Point(6, 54);
            this.gbxCT.Name = "gbxCT";
            this.gbxCT.Size = new Size(269, 115);
            this.gbxCT.TabIndex = 3;
            this.gbxCT.TabStop = false;
            this.gbxCT.Text = "Using CT";
            this.gbxCT.Visible = false;
            // 
            // nud_ctRatio
            // 
            this.nud_ctRatio.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.nud_ctRatio.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            this.nud_ctRatio.Location = new Point(77, 24);
            this.nud_ctRatio.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nud_ctRatio.Minimum = new decimal(new int[] { FUSE, 0, 0, 0 });
            this.nud_ctRatio.Name = "nud_ctRatio";
            this.nud_ctRatio.Size = new Size(45, 20);
            this.nud_ctRatio.TabIndex = 43;
            this.nud_ctRatio.TextAlign = HorizontalAlignment.Right;
            this.nud_ctRatio.Value = new decimal(new int[] { 150, 0, 0, 0 });
            this.nud_ctRatio.ValueChanged += new EventHandler(this.nud_ctRatio_ValueChanged);
            // 
            // lblDegrees2
            // 
            this.lblDegrees2.AutoSize = true;
            this.lblDegrees2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDegrees2.ForeColor = SystemColors.ControlText;
            this.lblDegrees2.Location = new Point(202, 82);
            this.lblDegrees2.Name = "lblDegrees2";
            this.lblDegrees2.Size = new Size(47, NUM_DEADBAND_0);
            this.lblDegrees2.TabIndex = 9;
            this.lblDegrees2.Text = "Degrees";
            // 
            // cboPhaseDiff
            // 
            this.cboPhaseDiff.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cboPhaseDiff.FormattingEnabled = true;
            this.cboPhaseDiff.Location = new Point(158, 79);
            this.cboPhaseDiff.Name = "cboPhaseDiff";
            this.cboPhaseDiff.Size = new Size(40, 21);
            this.cboPhaseDiff.TabIndex = 8;
            this.cboPhaseDiff.Text = "0";
            this.cboPhaseDiff.SelectedIndexChanged += new EventHandler(this.cboPhaseDiff_SelectedIndexChanged);
            this.cboPhaseDiff.KeyPress += new KeyPressEventHandler(this.cboPhaseDiff_KeyPress);
            // 
            // lblPhaseDiff
            // 
            this.lblPhaseDiff.AutoSize = true;
            this.lblPhaseDiff.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblPhaseDiff.ForeColor = SystemColors.ControlText;
            this.lblPhaseDiff.Location = new Point(22, 82);
            this.lblPhaseDiff.Name = "lblPhaseDiff";
            this.lblPhaseDiff.Size = new Size(89, NUM_DEADBAND_0);
            this.lblPhaseDiff.TabIndex = 7;
            this.lblPhaseDiff.Text = "Phase Difference";
            // 
            // lblAmps2
            // 
            this.lblAmps2.AutoSize = true;
            this.lblAmps2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblAmps2.ForeColor = SystemColors.ControlText;
            this.lblAmps2.Location = new Point(202, 56);
            this.lblAmps2.Name = "lblAmps2";
            this.lblAmps2.Size = new Size(33, NUM_DEADBAND_0);
            this.lblAmps2.TabIndex = 6;
            this.lblAmps2.Text = "Amps";
            // 
            // lblMaxCurrent
            // 
            this.lblMaxCurrent.BorderStyle = BorderStyle.Fixed3D;
            this.lblMaxCurrent.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxCurrent.ForeColor = SystemColors.ControlText;
            this.lblMaxCurrent.Location = new Point(157, 54);
            this.lblMaxCurrent.Name = "lblMaxCurrent";
            this.lblMaxCurrent.Size = new Size(41, 17);
            this.lblMaxCurrent.TabIndex = 5;
            this.lblMaxCurrent.Text = "180";
            this.lblMaxCurrent.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblMaxCTLineCur
            // 
            this.lblMaxCTLineCur.AutoSize = true;
            this.lblMaxCTLineCur.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxCTLineCur.ForeColor = SystemColors.ControlText;
            this.lblMaxCTLineCur.Location = new Point(22, 56);
            this.lblMaxCTLineCur.Name = "lblMaxCTLineCur";
            this.lblMaxCTLineCur.Size = new Size(135, NUM_DEADBAND_0);
            this.lblMaxCTLineCur.TabIndex = 4;
            this.lblMaxCTLineCur.Text = "Max Expected Line Current";
            // 
            // lbl_ctRatio
            // 
            this.lbl_ctRatio.AutoSize = true;
            this.lbl_ctRatio.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ctRatio.ForeColor = SystemColors.ControlText;
            this.lbl_ctRatio.Location = new Point(22, MAX_DNP_ANALOG_1);
            this.lbl_ctRatio.Name = "lbl_ctRatio";
            this.lbl_ctRatio.Size = new Size(49, NUM_DEADBAND_0);
            this.lbl_ctRatio.TabIndex = 3;
            this.lbl_ctRatio.Tag = "";
            this.lbl_ctRatio.Text = "CT Ratio";
            // 
            // lblColon
            // 
            this.lblColon.AutoSize = true;
            this.lblColon.ForeColor = SystemColors.ControlText;
            this.lblColon.Location = new Point(122, MAX_DNP_ANALOG_1);
            this.lblColon.Name = "lblColon";
            this.lblColon.Size = new Size(FUSE, NUM_DEADBAND_0);
            this.lblColon.TabIndex = 2;
            this.lblColon.Text = ":";
            // 
            // cbo_ctRatio
            // 
            this.cbo_ctRatio.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cbo_ctRatio.FormattingEnabled = true;
            this.cbo_ctRatio.Items.AddRange(new object[] {
            "5",
            "1"});
            this.cbo_ctRatio.Location = new Point(133, 23);
            this.cbo_ctRatio.Name = "cbo_ctRatio";
            this.cbo_ctRatio.Size = new Size(33, 21);
            this.cbo_ctRatio.TabIndex = 1;
            this.cbo_ctRatio.Text = "5";
            this.cbo_ctRatio.SelectedIndexChanged += new EventHandler(this.cbo_ctRatio_SelectedIndexChanged);
            this.cbo_ctRatio.KeyPress += new KeyPressEventHandler(this.cbo_ctRatio_KeyPress);
            // 
            // gbxVoltage
            // 
            this.gbxVoltage.Controls.Add(this.label4);
            this.gbxVoltage.Controls.Add(this.lblPhPh);
            this.gbxVoltage.Controls.Add(this.lblFrequency);
            this.gbxVoltage.Controls.Add(this.lblSecondary);
            this.gbxVoltage.Controls.Add(this.lblPrimary);
            this.gbxVoltage.Controls.Add(this.cboFrequency);
            this.gbxVoltage.Controls.Add(this.cboSecondary);
            this.gbxVoltage.Controls.Add(this.cboPrimary);
            this.gbxVoltage.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxVoltage.ForeColor = Color.DarkRed;
            this.gbxVoltage.Location = new Point(22, 30);
            this.gbxVoltage.Name = "gbxVoltage";
            this.gbxVoltage.Size = new Size(321, 103);
            this.gbxVoltage.TabIndex = 14;
            this.gbxVoltage.TabStop = false;
            this.gbxVoltage.Text = "Voltage Constants";
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(268, 25);
            this.label4.Name = "label4";
            this.label4.Size = new Size(46, NUM_DEADBAND_0);
            this.label4.TabIndex = 7;
            this.label4.Text = "Phs-Phs";
            // 
            // lblPhPh
            // 
            this.lblPhPh.Anchor = AnchorStyles.Left;
            this.lblPhPh.BackColor = SystemColors.Window;
            this.lblPhPh.BorderStyle = BorderStyle.Fixed3D;
            this.lblPhPh.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblPhPh.ForeColor = Color.Black;
            this.lblPhPh.Location = new Point(214, 21);
            this.lblPhPh.Name = "lblPhPh";
            this.lblPhPh.Size = new Size(54, 19);
            this.lblPhPh.TabIndex = 6;
            this.lblPhPh.Text = "12470";
            this.lblPhPh.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblFrequency
            // 
            this.lblFrequency.Anchor = AnchorStyles.Left;
            this.lblFrequency.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblFrequency.ForeColor = SystemColors.ControlText;
            this.lblFrequency.Location = new Point(MAX_DNP_BINARY, 78);
            this.lblFrequency.MaximumSize = new Size(146, NUM_DEADBAND_0);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Size = new Size(102, NUM_DEADBAND_0);
            this.lblFrequency.TabIndex = 5;
            this.lblFrequency.Text = "Line Frequency (Hz)";
            this.lblFrequency.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblSecondary
            // 
            this.lblSecondary.Anchor = AnchorStyles.Left;
            this.lblSecondary.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblSecondary.ForeColor = SystemColors.ControlText;
            this.lblSecondary.Location = new Point(MAX_DNP_BINARY, 51);
            this.lblSecondary.MaximumSize = new Size(146, NUM_DEADBAND_0);
            this.lblSecondary.Name = "lblSecondary";
            this.lblSecondary.Size = new Size(108, NUM_DEADBAND_0);
            this.lblSecondary.TabIndex = 4;
            this.lblSecondary.Text = "Secondary (Metering)";
            this.lblSecondary.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblPrimary
            // 
            this.lblPrimary.Anchor = AnchorStyles.Left;
            this.lblPrimary.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblPrimary.ForeColor = SystemColors.ControlText;
            this.lblPrimary.Location = new Point(MAX_DNP_BINARY, 24);
            this.lblPrimary.MaximumSize = new Size(146, NUM_DEADBAND_0);
            this.lblPrimary.Name = "lblPrimary";
            this.lblPrimary.Size = new Size(117, NUM_DEADBAND_0);
            this.lblPrimary.TabIndex = 3;
            this.lblPrimary.Text = "Primary (Phase-Neutral)";
            this.lblPrimary.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cboFrequency
            // 
            this.cboFrequency.Anchor = AnchorStyles.Left;
            this.cboFrequency.BackColor = SystemColors.Window;
            this.cboFrequency.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cboFrequency.FormattingEnabled = true;
            this.cboFrequency.Items.AddRange(new object[] {
            "50",
            "60"});
            this.cboFrequency.Location = new Point(156, 75);
            this.cboFrequency.Name = "cboFrequency";
            this.cboFrequency.Size = new Size(46, 21);
            this.cboFrequency.TabIndex = 2;
            this.cboFrequency.Text = "60";
            this.cboFrequency.SelectedIndexChanged += new EventHandler(this.cboFrequency_SelectedIndexChanged);
            this.cboFrequency.KeyPress += new KeyPressEventHandler(this.cboFrequency_KeyPress);
            // 
            // cboSecondary
            // 
            this.cboSecondary.Anchor = AnchorStyles.Left;
            this.cboSecondary.BackColor = SystemColors.Window;
            this.cboSecondary.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cboSecondary.FormattingEnabled = true;
            this.cboSecondary.Items.AddRange(new object[] {
            "120",
            "240"});
            this.cboSecondary.Location = new Point(156, 48);
            this.cboSecondary.Name = "cboSecondary";
            this.cboSecondary.Size = new Size(46, 21);
            this.cboSecondary.TabIndex = 1;
            this.cboSecondary.Text = "120";
            this.cboSecondary.KeyPress += new KeyPressEventHandler(this.cboSecondary_KeyPress);
            // 
            // cboPrimary
            // 
            this.cboPrimary.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
            this.cboPrimary.BackColor = SystemColors.Window;
            this.cboPrimary.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cboPrimary.FormattingEnabled = true;
            this.cboPrimary.Items.AddRange(new object[] {
            "277",
            "2400",
            "7200",
            "7620",
            "7960",
            "12470",
            "13200",
            "13280",
            "13800",
            "14400"});
            this.cboPrimary.Location = new Point(156, 21);
            this.cboPrimary.Name = "cboPrimary";
            this.cboPrimary.Size = new Size(55, 21);
            this.cboPrimary.TabIndex = 0;
            this.cboPrimary.Text = "7200 ";
            this.cboPrimary.SelectedIndexChanged += new EventHandler(this.cboPrimary_SelectedIndexChanged);
            this.cboPrimary.TextChanged += new EventHandler(this.cboPrimary_TextChanged);
            this.cboPrimary.KeyPress += new KeyPressEventHandler(this.cboPrimary_KeyPress);
            // 
            // gbxRackTab
            // 
            this.gbxRackTab.BackColor = Color.Transparent;
            this.gbxRackTab.Controls.Add(this.gbxTripping);
            this.gbxRackTab.Controls.Add(this.gbxTransformer);
            this.gbxRackTab.Controls.Add(this.gbxFuseLoss);
            this.gbxRackTab.Controls.Add(this.groupBox1);
            this.gbxRackTab.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxRackTab.ForeColor = Color.DarkRed;
            this.gbxRackTab.Location = new Point(15, 15);
            this.gbxRackTab.Name = "gbxRackTab";
            this.gbxRackTab.Size = new Size(280, 386);
            this.gbxRackTab.TabIndex = 27;
            this.gbxRackTab.TabStop = false;
            this.gbxRackTab.Text = "Rack Components";
            // 
            // gbxTripping
            // 
            this.gbxTripping.Controls.Add(this.rbDC);
            this.gbxTripping.Controls.Add(this.rbAC);
            this.gbxTripping.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxTripping.ForeColor = Color.DarkRed;
            this.gbxTripping.Location = new Point(175, MAX_DNP_ANALOG_1);
            this.gbxTripping.Name = "gbxTripping";
            this.gbxTripping.Size = new Size(90, 73);
            this.gbxTripping.TabIndex = 29;
            this.gbxTripping.TabStop = false;
            this.gbxTripping.Text = "Tripping";
            // 
            // rbDC
            // 
            this.rbDC.Anchor = AnchorStyles.Left;
            this.rbDC.AutoSize = true;
            this.rbDC.Checked = true;
            this.rbDC.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbDC.ForeColor = Color.Black;
            this.rbDC.Location = new Point(25, 43);
            this.rbDC.Name = "rbDC";
            this.rbDC.Size = new Size(40, 17);
            this.rbDC.TabIndex = 1;
            this.rbDC.TabStop = true;
            this.rbDC.Text = "DC";
            this.rbDC.UseVisualStyleBackColor = true;
            this.rbDC.CheckedChanged += new EventHandler(this.rbDC_CheckedChanged);
            // 
            // rbAC
            // 
            this.rbAC.Anchor = AnchorStyles.Left;
            this.rbAC.AutoSize = true;
            this.rbAC.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbAC.ForeColor = Color.Black;
            this.rbAC.Location = new Point(25, 20);
            this.rbAC.Name = "rbAC";
            this.rbAC.Size = new Size(39, 17);
            this.rbAC.TabIndex = 0;
            this.rbAC.Text = "AC";
            this.rbAC.UseVisualStyleBackColor = true;
            // 
            // gbxTransformer
            // 
            this.gbxTransformer.Controls.Add(this.rbP2P);
            this.gbxTransformer.Controls.Add(this.rbP2N);
            this.gbxTransformer.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxTransformer.ForeColor = Color.DarkRed;
            this.gbxTransformer.Location = new Point(18, 149);
            this.gbxTransformer.Name = "gbxTransformer";
            this.gbxTransformer.Size = new Size(151, 72);
            this.gbxTransformer.TabIndex = 28;
            this.gbxTransformer.TabStop = false;
            this.gbxTransformer.Text = "Transformer Primary";
            // 
            // rbP2P
            // 
            this.rbP2P.Anchor = AnchorStyles.Left;
            this.rbP2P.AutoSize = true;
            this.rbP2P.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbP2P.ForeColor = SystemColors.ControlText;
            this.rbP2P.Location = new Point(27, 42);
            this.rbP2P.Name = "rbP2P";
            this.rbP2P.Size = new Size(94, 17);
            this.rbP2P.TabIndex = FUSE;
            this.rbP2P.Text = "Phase - Phase";
            this.rbP2P.UseVisualStyleBackColor = true;
            this.rbP2P.CheckedChanged += new EventHandler(this.rbP2P_CheckedChanged);
            // 
            // rbP2N
            // 
            this.rbP2N.Anchor = AnchorStyles.Left;
            this.rbP2N.AutoSize = true;
            this.rbP2N.Checked = true;
            this.rbP2N.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbP2N.ForeColor = SystemColors.ControlText;
            this.rbP2N.Location = new Point(27, 19);
            this.rbP2N.Name = "rbP2N";
            this.rbP2N.Size = new Size(98, 17);
            this.rbP2N.TabIndex = 9;
            this.rbP2N.TabStop = true;
            this.rbP2N.Text = "Phase - Neutral";
            this.rbP2N.UseVisualStyleBackColor = true;
            // 
            // gbxFuseLoss
            // 
            this.gbxFuseLoss.Controls.Add(this.chkFuseLO);
            this.gbxFuseLoss.Controls.Add(this.nudThreshold);
            this.gbxFuseLoss.Controls.Add(this.nudNeutral);
            this.gbxFuseLoss.Controls.Add(this.rbNone);
            this.gbxFuseLoss.Controls.Add(this.rbPT);
            this.gbxFuseLoss.Controls.Add(this.rbCTNeut);
            this.gbxFuseLoss.Controls.Add(this.lblAmps);
            this.gbxFuseLoss.Controls.Add(this.lblThreshold);
            this.gbxFuseLoss.Controls.Add(this.lblNeutral);
            this.gbxFuseLoss.Controls.Add(this.lblColonNeut);
            this.gbxFuseLoss.Controls.Add(this.cbo_ctRat);
            this.gbxFuseLoss.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxFuseLoss.ForeColor = Color.DarkRed;
            this.gbxFuseLoss.Location = new Point(18, 228);
            this.gbxFuseLoss.Name = "gbxFuseLoss";
            this.gbxFuseLoss.Size = new Size(247, 138);
            this.gbxFuseLoss.TabIndex = 27;
            this.gbxFuseLoss.TabStop = false;
            this.gbxFuseLoss.Text = "Cap Bank Fuse Loss Sensing";
            // 
            // chkFuseLO
            // 
            this.chkFuseLO.Anchor = AnchorStyles.Left;
            this.chkFuseLO.AutoSize = true;
            this.chkFuseLO.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkFuseLO.ForeColor = SystemColors.ControlText;
            this.chkFuseLO.Location = new Point(27, 110);
            this.chkFuseLO.Name = "chkFuseLO";
            this.chkFuseLO.Size = new Size(161, 17);
            this.chkFuseLO.TabIndex = 46;
            this.chkFuseLO.Text = "Disable Blown Fuse Lockout";
            this.chkFuseLO.UseVisualStyleBackColor = true;
            this.chkFuseLO.CheckedChanged += new EventHandler(this.chkFuseLO_CheckedChanged);
            // 
            // nudThreshold
            // 
            this.nudThreshold.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
            this.nudThreshold.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.nudThreshold.Location = new Point(94, 81);
            this.nudThreshold.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nudThreshold.Minimum = new decimal(new int[] { FUSE, 0, 0, 0 });
            this.nudThreshold.Name = "nudThreshold";
            this.nudThreshold.Size = new Size(45, 20);
            this.nudThreshold.TabIndex = 45;
            this.nudThreshold.TextAlign = HorizontalAlignment.Right;
            this.nudThreshold.Value = new decimal(new int[] { 40, 0, 0, 0 });
            this.nudThreshold.ValueChanged += new EventHandler(this.nudThreshold_ValueChanged);
            // 
            // nudNeutral
            // 
            this.nudNeutral.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
            this.nudNeutral.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.nudNeutral.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            this.nudNeutral.Location = new Point(94, 56);
            this.nudNeutral.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nudNeutral.Minimum = new decimal(new int[] { FUSE, 0, 0, 0 });
            this.nudNeutral.Name = "nudNeutral";
            this.nudNeutral.Size = new Size(45, 20);
            this.nudNeutral.TabIndex = 44;
            this.nudNeutral.TextAlign = HorizontalAlignment.Right;
            this.nudNeutral.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.nudNeutral.ValueChanged += new EventHandler(this.nudNeutral_ValueChanged);
            // 
            // rbNone
            // 
            this.rbNone.Anchor = AnchorStyles.Left;
            this.rbNone.AutoSize = true;
            this.rbNone.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbNone.ForeColor = SystemColors.ControlText;
            this.rbNone.Location = new Point(176, MAX_DNP_ANALOG_1);
            this.rbNone.Name = "rbNone";
            this.rbNone.Size = new Size(51, 17);
            this.rbNone.TabIndex = FUSE;
            this.rbNone.Text = "None";
            this.rbNone.UseVisualStyleBackColor = true;
            this.rbNone.CheckedChanged += new EventHandler(this.rbNone_CheckedChanged);
            // 
            // rbPT
            // 
            this.rbPT.Anchor = AnchorStyles.Left;
            this.rbPT.AutoSize = true;
            this.rbPT.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbPT.ForeColor = SystemColors.ControlText;
            this.rbPT.Location = new Point(104, MAX_DNP_ANALOG_1);
            this.rbPT.Name = "rbPT";
            this.rbPT.Size = new Size(39, 17);
            this.rbPT.TabIndex = 9;
            this.rbPT.Text = "PT";
            this.rbPT.UseVisualStyleBackColor = true;
            this.rbPT.CheckedChanged += new EventHandler(this.rbPT_CheckedChanged);
            // 
            // rbCTNeut
            // 
            this.rbCTNeut.Anchor = AnchorStyles.Left;
            this.rbCTNeut.AutoSize = true;
            this.rbCTNeut.Checked = true;
            this.rbCTNeut.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbCTNeut.ForeColor = SystemColors.ControlText;
            this.rbCTNeut.Location = new Point(25, MAX_DNP_ANALOG_1);
            this.rbCTNeut.Name = "rbCTNeut";
            this.rbCTNeut.Size = new Size(39, 17);
            this.rbCTNeut.TabIndex = 8;
            this.rbCTNeut.TabStop = true;
            this.rbCTNeut.Text = "CT";
            this.rbCTNeut.UseVisualStyleBackColor = true;
            this.rbCTNeut.CheckedChanged += new EventHandler(this.rbCTNeut_CheckedChanged);
            // 
            // lblAmps
            // 
            this.lblAmps.Anchor = AnchorStyles.Left;
            this.lblAmps.AutoSize = true;
            this.lblAmps.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblAmps.ForeColor = SystemColors.ControlText;
            this.lblAmps.Location = new Point(141, 83);
            this.lblAmps.Name = "lblAmps";
            this.lblAmps.Size = new Size(33, NUM_DEADBAND_0);
            this.lblAmps.TabIndex = 6;
            this.lblAmps.Text = "Amps";
            // 
            // lblThreshold
            // 
            this.lblThreshold.Anchor = AnchorStyles.Right;
            this.lblThreshold.AutoSize = true;
            this.lblThreshold.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblThreshold.ForeColor = SystemColors.ControlText;
            this.lblThreshold.Location = new Point(22, 83);
            this.lblThreshold.Name = "lblThreshold";
            this.lblThreshold.Size = new Size(54, NUM_DEADBAND_0);
            this.lblThreshold.TabIndex = 4;
            this.lblThreshold.Text = "Threshold";
            // 
            // lblNeutral
            // 
            this.lblNeutral.Anchor = AnchorStyles.Right;
            this.lblNeutral.AutoSize = true;
            this.lblNeutral.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblNeutral.ForeColor = SystemColors.ControlText;
            this.lblNeutral.Location = new Point(22, 57);
            this.lblNeutral.Name = "lblNeutral";
            this.lblNeutral.Size = new Size(49, NUM_DEADBAND_0);
            this.lblNeutral.TabIndex = 3;
            this.lblNeutral.Tag = "";
            this.lblNeutral.Text = "CT Ratio";
            // 
            // lblColonNeut
            // 
            this.lblColonNeut.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
            this.lblColonNeut.AutoSize = true;
            this.lblColonNeut.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblColonNeut.ForeColor = SystemColors.ControlText;
            this.lblColonNeut.Location = new Point(141, 57);
            this.lblColonNeut.Name = "lblColonNeut";
            this.lblColonNeut.Size = new Size(FUSE, NUM_DEADBAND_0);
            this.lblColonNeut.TabIndex = 2;
            this.lblColonNeut.Text = ":";
            // 
            // cbo_ctRat
            // 
            this.cbo_ctRat.Anchor = AnchorStyles.Left;
            this.cbo_ctRat.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cbo_ctRat.FormattingEnabled = true;
            this.cbo_ctRat.Items.AddRange(new object[] {
            "5",
            "1"});
            this.cbo_ctRat.Location = new Point(152, 56);
            this.cbo_ctRat.Name = "cbo_ctRat";
            this.cbo_ctRat.Size = new Size(33, 21);
            this.cbo_ctRat.TabIndex = 1;
            this.cbo_ctRat.Text = "5";
            this.cbo_ctRat.SelectedIndexChanged += new EventHandler(this.cbo_ctRat_SelectedIndexChanged);
            this.cbo_ctRat.KeyPress += new KeyPressEventHandler(this.cbo_ctRat_KeyPress);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbBoth);
            this.groupBox1.Controls.Add(this.rbClose);
            this.groupBox1.Controls.Add(this.rbTrip);
            this.groupBox1.Controls.Add(this.rbNeither);
            this.groupBox1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = Color.DarkRed;
            this.groupBox1.Location = new Point(18, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(151, 116);
            this.groupBox1.TabIndex = MAX_DNP_ANALOG_1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Switch Status Sensing";
            // 
            // rbBoth
            // 
            this.rbBoth.Anchor = AnchorStyles.Left;
            this.rbBoth.AutoSize = true;
            this.rbBoth.Checked = true;
            this.rbBoth.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbBoth.ForeColor = SystemColors.ControlText;
            this.rbBoth.Location = new Point(27, 88);
            this.rbBoth.Name = "rbBoth";
            this.rbBoth.Size = new Size(77, 17);
            this.rbBoth.TabIndex = MAX_DNP_BINARY;
            this.rbBoth.TabStop = true;
            this.rbBoth.Text = "Both Wires";
            this.rbBoth.UseVisualStyleBackColor = true;
            this.rbBoth.CheckedChanged += new EventHandler(this.rbBoth_CheckedChanged);
            // 
            // rbClose
            // 
            this.rbClose.Anchor = AnchorStyles.Left;
            this.rbClose.AutoSize = true;
            this.rbClose.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbClose.ForeColor = SystemColors.ControlText;
            this.rbClose.Location = new Point(27, 65);
            this.rbClose.Name = "rbClose";
            this.rbClose.Size = new Size(112, 17);
            this.rbClose.TabIndex = MAX_DNP_BINARY_1;
            this.rbClose.Text = "Close Control Wire";
            this.rbClose.UseVisualStyleBackColor = true;
            this.rbClose.CheckedChanged += new EventHandler(this.rbClose_CheckedChanged);
            // 
            // rbTrip
            // 
            this.rbTrip.Anchor = AnchorStyles.Left;
            this.rbTrip.AutoSize = true;
            this.rbTrip.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbTrip.ForeColor = SystemColors.ControlText;
            this.rbTrip.Location = new Point(27, 42);
            this.rbTrip.Name = "rbTrip";
            this.rbTrip.Size = new Size(112, 17);
            this.rbTrip.TabIndex = FUSE;
            this.rbTrip.Text = "Open Control Wire";
            this.rbTrip.UseVisualStyleBackColor = true;
            this.rbTrip.CheckedChanged += new EventHandler(this.rbTrip_CheckedChanged);
            // 
            // rbNeither
            // 
            this.rbNeither.Anchor = AnchorStyles.Left;
            this.rbNeither.AutoSize = true;
            this.rbNeither.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbNeither.ForeColor = SystemColors.ControlText;
            this.rbNeither.Location = new Point(27, 19);
            this.rbNeither.Name = "rbNeither";
            this.rbNeither.Size = new Size(80, 17);
            this.rbNeither.TabIndex = 9;
            this.rbNeither.Text = "No Sensing";
            this.rbNeither.UseVisualStyleBackColor = true;
            this.rbNeither.CheckedChanged += new EventHandler(this.rbNeither_CheckedChanged);
            // 
            // tabTiming
            // 
            this.tabTiming.BackColor = SystemColors.Control;
            this.tabTiming.Controls.Add(this.butSendParmsTiming);
            this.tabTiming.Controls.Add(this.spcTiming);
            this.tabTiming.Location = new Point(4, 22);
            this.tabTiming.Name = "tabTiming";
            this.tabTiming.Padding = new Padding(3);
            this.tabTiming.Size = new Size(951, 534);
            this.tabTiming.TabIndex = 2;
            this.tabTiming.Text = "Timing";
            this.tabTiming.Click += new EventHandler(this.tabTiming_Click);
            this.tabTiming.Leave += new EventHandler(this.tabTiming_Leave);
            this.tabTiming.MouseClick += new MouseEventHandler(this.tabTiming_MouseClick);
            // 
            // butSendParmsTiming
            // 
            this.butSendParmsTiming.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.butSendParmsTiming.ForeColor = SystemColors.ControlText;
            this.butSendParmsTiming.Location = new Point(15, 443);
            this.butSendParmsTiming.Name = "butSendParmsTiming";
            this.butSendParmsTiming.Size = new Size(134, MAX_DNP_ANALOG_1);
            this.butSendParmsTiming.TabIndex = 39;
            this.butSendParmsTiming.Text = "Send Parameters";
            this.butSendParmsTiming.UseVisualStyleBackColor = true;
            this.butSendParmsTiming.Click += new EventHandler(this.butSendParmsTiming_Click);
            // 
            // spcTiming
            // 
            this.spcTiming.BackColor = SystemColors.ControlLight;
            this.spcTiming.BorderStyle = BorderStyle.FixedSingle;
            this.spcTiming.Location = new Point(15, 15);
            this.spcTiming.Name = "spcTiming";
            // 
            // spcTiming.Panel1
            // 
            this.spcTiming.Panel1.Controls.Add(this.gbxTimingTab);
            // 
            // spcTiming.Panel2
            // 
            this.spcTiming.Panel2.Controls.Add(this.groupBox3);
            this.spcTiming.Size = new Size(876, 422);
            this.spcTiming.SplitterDistance = 502;
            this.spcTiming.TabIndex = 38;
            this.spcTiming.Resize += new EventHandler(this.spcTiming_Resize);
            // 
            // gbxTimingTab
            // 
            this.gbxTimingTab.Controls.Add(this.gbxDelay);
            this.gbxTimingTab.Controls.Add(this.gbxRelay);
            this.gbxTimingTab.Controls.Add(this.gbxSwitch);
            this.gbxTimingTab.Controls.Add(this.gbxAntiOsc);
            this.gbxTimingTab.Controls.Add(this.gbxTemp);
            this.gbxTimingTab.Controls.Add(this.gbxRemote);
            this.gbxTimingTab.Controls.Add(this.gbxDischarge);
            this.gbxTimingTab.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxTimingTab.ForeColor = Color.DarkRed;
            this.gbxTimingTab.Location = new Point(15, 15);
            this.gbxTimingTab.Name = "gbxTimingTab";
            this.gbxTimingTab.Size = new Size(472, 389);
            this.gbxTimingTab.TabIndex = 31;
            this.gbxTimingTab.TabStop = false;
            this.gbxTimingTab.Text = "Timing Parameters";
            // 
            // gbxDelay
            // 
            this.gbxDelay.Controls.Add(this.nudCloseMult);
            this.gbxDelay.Controls.Add(this.nudOpenMult);
            this.gbxDelay.Controls.Add(this.nudCloseConst);
            this.gbxDelay.Controls.Add(this.lblMinus2);
            this.gbxDelay.Controls.Add(this.nudOpenConst);
            this.gbxDelay.Controls.Add(this.lblSpV2);
            this.gbxDelay.Controls.Add(this.lblMinus1);
            this.gbxDelay.Controls.Add(this.lblSpV1);
            this.gbxDelay.Controls.Add(this.lblSec2);
            this.gbxDelay.Controls.Add(this.label2);
            this.gbxDelay.Controls.Add(this.lblSec1);
            this.gbxDelay.Controls.Add(this.label3);
            this.gbxDelay.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxDelay.ForeColor = Color.DarkRed;
            this.gbxDelay.Location = new Point(18, CMP_ALGORITM);
            this.gbxDelay.Name = "gbxDelay";
            this.gbxDelay.Size = new Size(212, 142);
            this.gbxDelay.TabIndex = 24;
            this.gbxDelay.TabStop = false;
            this.gbxDelay.Text = "Transient Condition Delays";
            // 
            // nudCloseMult
            // 
            this.nudCloseMult.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.nudCloseMult.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.nudCloseMult.Location = new Point(86, 45);
            this.nudCloseMult.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.nudCloseMult.Name = "nudCloseMult";
            this.nudCloseMult.Size = new Size(45, 20);
            this.nudCloseMult.TabIndex = 43;
            this.nudCloseMult.TextAlign = HorizontalAlignment.Right;
            this.nudCloseMult.Value = new decimal(new int[] { 15, 0, 0, 0 });
            this.nudCloseMult.ValueChanged += new EventHandler(this.nudCloseMult_ValueChanged);
            // 
            // nudOpenMult
            // 
            this.nudOpenMult.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.nudOpenMult.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.nudOpenMult.Location = new Point(86, 114);
            this.nudOpenMult.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.nudOpenMult.Name = "nudOpenMult";
            this.nudOpenMult.Size = new Size(45, 20);
            this.nudOpenMult.TabIndex = 45;
            this.nudOpenMult.TextAlign = HorizontalAlignment.Right;
            this.nudOpenMult.Value = new decimal(new int[] { 15, 0, 0, 0 });
            this.nudOpenMult.ValueChanged += new EventHandler(this.nudOpenMult_ValueChanged);
            // 
            // nudCloseConst
            // 
            this.nudCloseConst.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.nudCloseConst.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.nudCloseConst.Increment = new decimal(new int[] { 15, 0, 0, 0 });
            this.nudCloseConst.Location = new Point(86, 22);
            this.nudCloseConst.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nudCloseConst.Minimum = new decimal(new int[] { FUSE, 0, 0, 0 });
            this.nudCloseConst.Name = "nudCloseConst";
            this.nudCloseConst.Size = new Size(45, 20);
            this.nudCloseConst.TabIndex = 42;
            this.nudCloseConst.TextAlign = HorizontalAlignment.Right;
            this.nudCloseConst.Value = new decimal(new int[] { 120, 0, 0, 0 });
            this.nudCloseConst.ValueChanged += new EventHandler(this.nudCloseConst_ValueChanged);
            // 
            // lblMinus2
            // 
            this.lblMinus2.Anchor = AnchorStyles.Right;
            this.lblMinus2.AutoSize = true;
            this.lblMinus2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblMinus2.ForeColor = SystemColors.ControlText;
            this.lblMinus2.Location = new Point(40, 116);
            this.lblMinus2.Name = "lblMinus2";
            this.lblMinus2.Size = new Size(34, NUM_DEADBAND_0);
            this.lblMinus2.TabIndex = 27;
            this.lblMinus2.Text = "minus";
            this.lblMinus2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // nudOpenConst
            // 
            this.nudOpenConst.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.nudOpenConst.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.nudOpenConst.Increment = new decimal(new int[] { 15, 0, 0, 0 });
            this.nudOpenConst.Location = new Point(86, 91);
            this.nudOpenConst.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nudOpenConst.Minimum = new decimal(new int[] { FUSE, 0, 0, 0 });
            this.nudOpenConst.Name = "nudOpenConst";
            this.nudOpenConst.Size = new Size(45, 20);
            this.nudOpenConst.TabIndex = 44;
            this.nudOpenConst.TextAlign = HorizontalAlignment.Right;
            this.nudOpenConst.Value = new decimal(new int[] { 120, 0, 0, 0 });
            this.nudOpenConst.ValueChanged += new EventHandler(this.nudOpenConst_ValueChanged);
            // 
            // lblSpV2
            // 
            this.lblSpV2.Anchor = AnchorStyles.Left;
            this.lblSpV2.AutoSize = true;
            this.lblSpV2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        }
    }
}
