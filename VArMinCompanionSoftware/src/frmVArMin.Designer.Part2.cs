/*
 * Continues the form's designer setup, laying out voltage, current-sensing, rack and timing
 * controls and wiring their change handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Collections.Generic;
using VAr_Min_Companion_Software.Infrastructure;

namespace VAr_Min_Companion_Software
{
    public partial class frmVArMin : Form, VAr_Min_Companion_Software.Infrastructure.IDpiAwareLayout
    {
        /// <summary>
        /// Only sets properties on existing control fields, so they must already be constructed
        /// before this runs.
        /// </summary>
        private void InitializeComponentPart2()
        {
            lblOpen_dv.Size = new System.Drawing.Size(33, NUM_DEADBAND_0);
            lblOpen_dv.TabIndex = 3;
            lblOpen_dv.Text = "Open";
            lblClose_dv.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            lblClose_dv.AutoSize = true;
            lblClose_dv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblClose_dv.ForeColor = System.Drawing.SystemColors.ControlText;
            lblClose_dv.Location = new System.Drawing.Point(16, 23);
            lblClose_dv.Name = "lblClose_dv";
            lblClose_dv.Size = new System.Drawing.Size(33, NUM_DEADBAND_0);
            lblClose_dv.TabIndex = 2;
            lblClose_dv.Text = "Close";
            gbxPower.Controls.Add(this.rbReversed);
            gbxPower.Controls.Add(this.rbNormal);
            gbxPower.Controls.Add(this.rbPositive);
            gbxPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gbxPower.ForeColor = System.Drawing.Color.DarkRed;
            gbxPower.Location = new System.Drawing.Point(351, 270);
            gbxPower.Name = "gbxPower";
            gbxPower.Size = new System.Drawing.Size(129, 105);
            gbxPower.TabIndex = 16;
            gbxPower.TabStop = false;
            gbxPower.Text = "Current Phasing";
            // 
            // rbReversed
            // 
            this.rbReversed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rbReversed.AutoSize = true;
            this.rbReversed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbReversed.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbReversed.Location = new System.Drawing.Point(25, 68);
            this.rbReversed.Name = "rbReversed";
            this.rbReversed.Size = new System.Drawing.Size(71, 17);
            this.rbReversed.TabIndex = 2;
            this.rbReversed.Text = "Reversed";
            this.rbReversed.UseVisualStyleBackColor = true;
            this.rbReversed.CheckedChanged += new System.EventHandler(this.rbReversed_CheckedChanged);
            // 
            // rbNormal
            // 
            this.rbNormal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rbNormal.AutoSize = true;
            this.rbNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbNormal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbNormal.Location = new System.Drawing.Point(25, 44);
            this.rbNormal.Name = "rbNormal";
            this.rbNormal.Size = new System.Drawing.Size(68, 17);
            this.rbNormal.TabIndex = 1;
            this.rbNormal.Text = "Standard";
            this.rbNormal.UseVisualStyleBackColor = true;
            this.rbNormal.CheckedChanged += new System.EventHandler(this.rbNormal_CheckedChanged);
            // 
            // rbPositive
            // 
            this.rbPositive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rbPositive.AutoSize = true;
            this.rbPositive.Checked = true;
            this.rbPositive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPositive.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbPositive.Location = new System.Drawing.Point(25, 21);
            this.rbPositive.Name = "rbPositive";
            this.rbPositive.Size = new System.Drawing.Size(84, 17);
            this.rbPositive.TabIndex = 0;
            this.rbPositive.TabStop = true;
            this.rbPositive.Text = "Auto-Correct";
            this.rbPositive.UseVisualStyleBackColor = true;
            this.rbPositive.CheckedChanged += new System.EventHandler(this.rbPositive_CheckedChanged);
            // 
            // gbxCurrent
            //
            this.gbxCurrent.Controls.Add(this.rbNoSensor);
            this.gbxCurrent.Controls.Add(this.rbLPCS);
            this.gbxCurrent.Controls.Add(this.rbCT);
            this.gbxCurrent.Controls.Add(this.gbxLPCS);
            this.gbxCurrent.Controls.Add(this.gbxCT);
            this.gbxCurrent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxCurrent.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxCurrent.Location = new System.Drawing.Point(20, 143);
            this.gbxCurrent.Name = "gbxCurrent";
            this.gbxCurrent.Size = new System.Drawing.Size(323, 233);
            this.gbxCurrent.TabIndex = 15;
            this.gbxCurrent.TabStop = false;
            this.gbxCurrent.Text = "Current Sensing";
            // 
            // rbNoSensor
            // 
            this.rbNoSensor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rbNoSensor.AutoSize = true;
            this.rbNoSensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbNoSensor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbNoSensor.Location = new System.Drawing.Point(226, 23);
            this.rbNoSensor.Name = "rbNoSensor";
            this.rbNoSensor.Size = new System.Drawing.Size(75, 17);
            this.rbNoSensor.TabIndex = 4;
            this.rbNoSensor.Text = "No Sensor";
            this.rbNoSensor.UseVisualStyleBackColor = true;
            this.rbNoSensor.CheckedChanged += new System.EventHandler(this.rbNoSensor_CheckedChanged);
            // 
            // rbLPCS
            // 
            this.rbLPCS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rbLPCS.AutoSize = true;
            this.rbLPCS.Checked = true;
            this.rbLPCS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbLPCS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbLPCS.Location = new System.Drawing.Point(82, 23);
            this.rbLPCS.Name = "rbLPCS";
            this.rbLPCS.Size = new System.Drawing.Size(105, 17);
            this.rbLPCS.TabIndex = 1;
            this.rbLPCS.TabStop = true;
            this.rbLPCS.Text = "Line Post Sensor";
            this.rbLPCS.UseVisualStyleBackColor = true;
            this.rbLPCS.CheckedChanged += new System.EventHandler(this.rbLPCS_CheckedChanged);
            // 
            // rbCT
            // 
            this.rbCT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rbCT.AutoSize = true;
            this.rbCT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCT.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbCT.Location = new System.Drawing.Point(23, 23);
            this.rbCT.Name = "rbCT";
            this.rbCT.Size = new System.Drawing.Size(39, 17);
            this.rbCT.TabIndex = 0;
            this.rbCT.Text = "CT";
            this.rbCT.UseVisualStyleBackColor = true;
            this.rbCT.CheckedChanged += new System.EventHandler(this.rbCT_CheckedChanged);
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
            this.gbxLPCS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxLPCS.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxLPCS.Location = new System.Drawing.Point(6, 55);
            this.gbxLPCS.Name = "gbxLPCS";
            this.gbxLPCS.Size = new System.Drawing.Size(299, 171);
            this.gbxLPCS.TabIndex = 2;
            this.gbxLPCS.TabStop = false;
            this.gbxLPCS.Text = "Using Line Post Current Sensor";
            //
            // nudPhaseShift
            //
            this.nudPhaseShift.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nudPhaseShift.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudPhaseShift.Location = new System.Drawing.Point(177, 119);
            this.nudPhaseShift.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nudPhaseShift.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.nudPhaseShift.Name = "nudPhaseShift";
            this.nudPhaseShift.Size = new System.Drawing.Size(54, 20);
            this.nudPhaseShift.TabIndex = 46;
            this.nudPhaseShift.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPhaseShift.ValueChanged += new System.EventHandler(this.nudPhaseShift_ValueChanged);
            // 
            // nudSensorRatio
            // 
            this.nudSensorRatio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nudSensorRatio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudSensorRatio.Location = new System.Drawing.Point(177, 92);
            this.nudSensorRatio.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudSensorRatio.Name = "nudSensorRatio";
            this.nudSensorRatio.Size = new System.Drawing.Size(54, 20);
            this.nudSensorRatio.TabIndex = 45;
            this.nudSensorRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudSensorRatio.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudSensorRatio.ValueChanged += new System.EventHandler(this.nudSensorRatio_ValueChanged);
            // 
            // lblDegrees1
            // 
            this.lblDegrees1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblDegrees1.AutoSize = true;
            this.lblDegrees1.Enabled = false;
            this.lblDegrees1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDegrees1.Location = new System.Drawing.Point(233, 121);
            this.lblDegrees1.MaximumSize = new System.Drawing.Size(60, NUM_DEADBAND_0);
            this.lblDegrees1.Name = "lblDegrees1";
            this.lblDegrees1.Size = new System.Drawing.Size(47, NUM_DEADBAND_0);
            this.lblDegrees1.TabIndex = FUSE;
            this.lblDegrees1.Text = "Degrees";
            // 
            // lblApV
            // 
            this.lblApV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblApV.AutoSize = true;
            this.lblApV.Enabled = false;
            this.lblApV.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblApV.Location = new System.Drawing.Point(233, 95);
            this.lblApV.MaximumSize = new System.Drawing.Size(60, NUM_DEADBAND_0);
            this.lblApV.Name = "lblApV";
            this.lblApV.Size = new System.Drawing.Size(56, NUM_DEADBAND_0);
            this.lblApV.TabIndex = 9;
            this.lblApV.Text = "Amps/Volt";
            // 
            // lblAmps1
            // 
            this.lblAmps1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblAmps1.AutoSize = true;
            this.lblAmps1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAmps1.Location = new System.Drawing.Point(233, 67);
            this.lblAmps1.MaximumSize = new System.Drawing.Size(60, NUM_DEADBAND_0);
            this.lblAmps1.Name = "lblAmps1";
            this.lblAmps1.Size = new System.Drawing.Size(33, NUM_DEADBAND_0);
            this.lblAmps1.TabIndex = 8;
            this.lblAmps1.Text = "Amps";
            // 
            // lblPhaseShiftChar
            // 
            this.lblPhaseShiftChar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblPhaseShiftChar.AutoSize = true;
            this.lblPhaseShiftChar.Enabled = false;
            this.lblPhaseShiftChar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPhaseShiftChar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPhaseShiftChar.Location = new System.Drawing.Point(MAX_DNP_BINARY_1, 121);
            this.lblPhaseShiftChar.MaximumSize = new System.Drawing.Size(170, NUM_DEADBAND_0);
            this.lblPhaseShiftChar.Name = "lblPhaseShiftChar";
            this.lblPhaseShiftChar.Size = new System.Drawing.Size(CMP_SCADA, NUM_DEADBAND_0);
            this.lblPhaseShiftChar.TabIndex = 7;
            this.lblPhaseShiftChar.Text = "Characteristic Phase Shift";
            // 
            // lblSensorRatio
            // 
            this.lblSensorRatio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblSensorRatio.AutoSize = true;
            this.lblSensorRatio.Enabled = false;
            this.lblSensorRatio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSensorRatio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSensorRatio.Location = new System.Drawing.Point(MAX_DNP_BINARY_1, 95);
            this.lblSensorRatio.MaximumSize = new System.Drawing.Size(170, NUM_DEADBAND_0);
            this.lblSensorRatio.Name = "lblSensorRatio";
            this.lblSensorRatio.Size = new System.Drawing.Size(105, NUM_DEADBAND_0);
            this.lblSensorRatio.TabIndex = 6;
            this.lblSensorRatio.Text = "Current Sensor Ratio";
            // 
            // lblMaxLPCSLineCur
            // 
            this.lblMaxLPCSLineCur.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblMaxLPCSLineCur.AutoSize = true;
            this.lblMaxLPCSLineCur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxLPCSLineCur.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMaxLPCSLineCur.Location = new System.Drawing.Point(MAX_DNP_BINARY_1, 67);
            this.lblMaxLPCSLineCur.MaximumSize = new System.Drawing.Size(170, NUM_DEADBAND_0);
            this.lblMaxLPCSLineCur.Name = "lblMaxLPCSLineCur";
            this.lblMaxLPCSLineCur.Size = new System.Drawing.Size(135, NUM_DEADBAND_0);
            this.lblMaxLPCSLineCur.TabIndex = 5;
            this.lblMaxLPCSLineCur.Text = "Max Expected Line Current";
            this.lblMaxLPCSLineCur.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkHarmonic
            // 
            this.chkHarmonic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.chkHarmonic.AutoSize = true;
            this.chkHarmonic.Enabled = false;
            this.chkHarmonic.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkHarmonic.Location = new System.Drawing.Point(73, 148);
            this.chkHarmonic.Name = "chkHarmonic";
            this.chkHarmonic.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkHarmonic.Size = new System.Drawing.Size(209, 17);
            this.chkHarmonic.TabIndex = 4;
            this.chkHarmonic.Text = "Sensor needs Harmonic Compensation";
            this.chkHarmonic.UseVisualStyleBackColor = true;
            this.chkHarmonic.CheckedChanged += new System.EventHandler(this.chkHarmonic_CheckedChanged);
            // 
            // cboMaxCur
            // 
            this.cboMaxCur.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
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
            this.cboMaxCur.Location = new System.Drawing.Point(177, 63);
            this.cboMaxCur.Name = "cboMaxCur";
            this.cboMaxCur.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cboMaxCur.Size = new System.Drawing.Size(53, 21);
            this.cboMaxCur.TabIndex = 1;
            this.cboMaxCur.Text = "180";
            this.cboMaxCur.SelectedIndexChanged += new System.EventHandler(this.cboMaxCur_SelectedIndexChanged);
            this.cboMaxCur.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboMaxCur_KeyPress);
            // 
            // cboLPCS
            // 
            this.cboLPCS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.cboLPCS.FormattingEnabled = true;
            this.cboLPCS.Items.AddRange(new object[] {
            "Generic",
            "Lindesy Multi-Core",
            "Fisher-Pierce 1301 x7A",
            "Fisher-Pierce 1301 x1A (Older)"});
            this.cboLPCS.Location = new System.Drawing.Point(MAX_DNP_BINARY, 27);
            this.cboLPCS.Name = "cboLPCS";
            this.cboLPCS.Size = new System.Drawing.Size(259, 21);
            this.cboLPCS.TabIndex = 0;
            this.cboLPCS.Text = "Lindsey CVMI";
            this.cboLPCS.SelectedIndexChanged += new System.EventHandler(this.cboLPCS_SelectedIndexChanged);
            this.cboLPCS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboLPCS_KeyPress);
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
            this.gbxCT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxCT.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxCT.Location = new System.Drawing.Point(6, 55);
            this.gbxCT.Name = "gbxCT";
            this.gbxCT.Size = new System.Drawing.Size(269, 118);
            this.gbxCT.TabIndex = 3;
            this.gbxCT.TabStop = false;
            this.gbxCT.Text = "Using CT";
            this.gbxCT.Visible = false;
            // 
            // nud_ctRatio
            // 
            this.nud_ctRatio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_ctRatio.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nud_ctRatio.Location = new System.Drawing.Point(77, 25);
            this.nud_ctRatio.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nud_ctRatio.Minimum = new decimal(new int[] {
            FUSE,
            0,
            0,
            0});
            this.nud_ctRatio.Name = "nud_ctRatio";
            this.nud_ctRatio.Size = new System.Drawing.Size(45, 20);
            this.nud_ctRatio.TabIndex = 43;
            this.nud_ctRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nud_ctRatio.Value = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.nud_ctRatio.ValueChanged += new System.EventHandler(this.nud_ctRatio_ValueChanged);
            // 
            // lblDegrees2
            // 
            this.lblDegrees2.AutoSize = true;
            this.lblDegrees2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDegrees2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDegrees2.Location = new System.Drawing.Point(202, 84);
            this.lblDegrees2.Name = "lblDegrees2";
            this.lblDegrees2.Size = new System.Drawing.Size(47, NUM_DEADBAND_0);
            this.lblDegrees2.TabIndex = 9;
            this.lblDegrees2.Text = "Degrees";
            // 
            // cboPhaseDiff
            // 
            this.cboPhaseDiff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPhaseDiff.FormattingEnabled = true;
            this.cboPhaseDiff.Location = new System.Drawing.Point(158, 81);
            this.cboPhaseDiff.Name = "cboPhaseDiff";
            this.cboPhaseDiff.Size = new System.Drawing.Size(39, 21);
            this.cboPhaseDiff.TabIndex = 8;
            this.cboPhaseDiff.Text = "0";
            this.cboPhaseDiff.SelectedIndexChanged += new System.EventHandler(this.cboPhaseDiff_SelectedIndexChanged);
            this.cboPhaseDiff.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboPhaseDiff_KeyPress);
            // 
            // lblPhaseDiff
            // 
            this.lblPhaseDiff.AutoSize = true;
            this.lblPhaseDiff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPhaseDiff.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPhaseDiff.Location = new System.Drawing.Point(22, 84);
            this.lblPhaseDiff.Name = "lblPhaseDiff";
            this.lblPhaseDiff.Size = new System.Drawing.Size(89, NUM_DEADBAND_0);
            this.lblPhaseDiff.TabIndex = 7;
            this.lblPhaseDiff.Text = "Phase Difference";
            // 
            // lblAmps2
            // 
            this.lblAmps2.AutoSize = true;
            this.lblAmps2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmps2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAmps2.Location = new System.Drawing.Point(202, 57);
            this.lblAmps2.Name = "lblAmps2";
            this.lblAmps2.Size = new System.Drawing.Size(33, NUM_DEADBAND_0);
            this.lblAmps2.TabIndex = 6;
            this.lblAmps2.Text = "Amps";
            // 
            // lblMaxCurrent
            // 
            this.lblMaxCurrent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMaxCurrent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxCurrent.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMaxCurrent.Location = new System.Drawing.Point(157, 55);
            this.lblMaxCurrent.Name = "lblMaxCurrent";
            this.lblMaxCurrent.Size = new System.Drawing.Size(41, 17);
            this.lblMaxCurrent.TabIndex = 5;
            this.lblMaxCurrent.Text = "180";
            this.lblMaxCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxCTLineCur
            // 
            this.lblMaxCTLineCur.AutoSize = true;
            this.lblMaxCTLineCur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxCTLineCur.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMaxCTLineCur.Location = new System.Drawing.Point(22, 57);
            this.lblMaxCTLineCur.Name = "lblMaxCTLineCur";
            this.lblMaxCTLineCur.Size = new System.Drawing.Size(135, NUM_DEADBAND_0);
            this.lblMaxCTLineCur.TabIndex = 4;
            this.lblMaxCTLineCur.Text = "Max Expected Line Current";
            // 
            // lbl_ctRatio
            // 
            this.lbl_ctRatio.AutoSize = true;
            this.lbl_ctRatio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ctRatio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_ctRatio.Location = new System.Drawing.Point(22, 27);
            this.lbl_ctRatio.Name = "lbl_ctRatio";
            this.lbl_ctRatio.Size = new System.Drawing.Size(49, NUM_DEADBAND_0);
            this.lbl_ctRatio.TabIndex = 3;
            this.lbl_ctRatio.Tag = "";
            this.lbl_ctRatio.Text = "CT Ratio";
            // 
            // lblColon
            // 
            this.lblColon.AutoSize = true;
            this.lblColon.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblColon.Location = new System.Drawing.Point(122, 27);
            this.lblColon.Name = "lblColon";
            this.lblColon.Size = new System.Drawing.Size(FUSE, NUM_DEADBAND_0);
            this.lblColon.TabIndex = 2;
            this.lblColon.Text = ":";
            // 
            // cbo_ctRatio
            // 
            this.cbo_ctRatio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbo_ctRatio.FormattingEnabled = true;
            this.cbo_ctRatio.Items.AddRange(new object[] {
            "5",
            "1"});
            this.cbo_ctRatio.Location = new System.Drawing.Point(133, 23);
            this.cbo_ctRatio.Name = "cbo_ctRatio";
            this.cbo_ctRatio.Size = new System.Drawing.Size(CMP_ALGORITM, 21);
            this.cbo_ctRatio.TabIndex = 1;
            this.cbo_ctRatio.Text = "5";
            this.cbo_ctRatio.SelectedIndexChanged += new System.EventHandler(this.cbo_ctRatio_SelectedIndexChanged);
            this.cbo_ctRatio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbo_ctRatio_KeyPress);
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
            this.gbxVoltage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxVoltage.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxVoltage.Location = new System.Drawing.Point(22, 31);
            this.gbxVoltage.Name = "gbxVoltage";
            this.gbxVoltage.Size = new System.Drawing.Size(321, 105);
            this.gbxVoltage.TabIndex = 14;
            this.gbxVoltage.TabStop = false;
            this.gbxVoltage.Text = "Voltage Constants";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(268, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, NUM_DEADBAND_0);
            this.label4.TabIndex = 7;
            this.label4.Text = "Phs-Phs";
            // 
            // lblPhPh
            // 
            this.lblPhPh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblPhPh.BackColor = System.Drawing.SystemColors.Window;
            this.lblPhPh.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPhPh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPhPh.ForeColor = System.Drawing.Color.Black;
            this.lblPhPh.Location = new System.Drawing.Point(214, 21);
            this.lblPhPh.Name = "lblPhPh";
            this.lblPhPh.Size = new System.Drawing.Size(54, 19);
            this.lblPhPh.TabIndex = 6;
            this.lblPhPh.Text = "12470";
            this.lblPhPh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFrequency
            // 
            this.lblFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblFrequency.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFrequency.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFrequency.Location = new System.Drawing.Point(MAX_DNP_BINARY, 80);
            this.lblFrequency.MaximumSize = new System.Drawing.Size(146, NUM_DEADBAND_0);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Size = new System.Drawing.Size(102, NUM_DEADBAND_0);
            this.lblFrequency.TabIndex = 5;
            this.lblFrequency.Text = "Line Frequency (Hz)";
            this.lblFrequency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSecondary
            // 
            this.lblSecondary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblSecondary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSecondary.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSecondary.Location = new System.Drawing.Point(MAX_DNP_BINARY, 52);
            this.lblSecondary.MaximumSize = new System.Drawing.Size(146, NUM_DEADBAND_0);
            this.lblSecondary.Name = "lblSecondary";
            this.lblSecondary.Size = new System.Drawing.Size(108, NUM_DEADBAND_0);
            this.lblSecondary.TabIndex = 4;
            this.lblSecondary.Text = "Secondary (Metering)";
            this.lblSecondary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPrimary
            // 
            this.lblPrimary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblPrimary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrimary.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPrimary.Location = new System.Drawing.Point(MAX_DNP_BINARY, 25);
            this.lblPrimary.MaximumSize = new System.Drawing.Size(146, NUM_DEADBAND_0);
            this.lblPrimary.Name = "lblPrimary";
            this.lblPrimary.Size = new System.Drawing.Size(117, NUM_DEADBAND_0);
            this.lblPrimary.TabIndex = 3;
            this.lblPrimary.Text = "Primary (Phase-Neutral)";
            this.lblPrimary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboFrequency
            // 
            this.cboFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.cboFrequency.BackColor = System.Drawing.SystemColors.Window;
            this.cboFrequency.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboFrequency.FormattingEnabled = true;
            this.cboFrequency.Items.AddRange(new object[] {
            "50",
            "60"});
            this.cboFrequency.Location = new System.Drawing.Point(156, 77);
            this.cboFrequency.Name = "cboFrequency";
            this.cboFrequency.Size = new System.Drawing.Size(45, 21);
            this.cboFrequency.TabIndex = 2;
            this.cboFrequency.Text = "60";
            this.cboFrequency.SelectedIndexChanged += new System.EventHandler(this.cboFrequency_SelectedIndexChanged);
            this.cboFrequency.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboFrequency_KeyPress);
            // 
            // cboSecondary
            // 
            this.cboSecondary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.cboSecondary.BackColor = System.Drawing.SystemColors.Window;
            this.cboSecondary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboSecondary.FormattingEnabled = true;
            this.cboSecondary.Items.AddRange(new object[] {
            "120",
            "240"});
            this.cboSecondary.Location = new System.Drawing.Point(156, 49);
            this.cboSecondary.Name = "cboSecondary";
            this.cboSecondary.Size = new System.Drawing.Size(45, 21);
            this.cboSecondary.TabIndex = 1;
            this.cboSecondary.Text = "120";
            this.cboSecondary.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSecondary_KeyPress);
            // 
            // cboPrimary
            // 
            this.cboPrimary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPrimary.BackColor = System.Drawing.SystemColors.Window;
            this.cboPrimary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.cboPrimary.Location = new System.Drawing.Point(156, 21);
            this.cboPrimary.Name = "cboPrimary";
            this.cboPrimary.Size = new System.Drawing.Size(53, 21);
            this.cboPrimary.TabIndex = 0;
            this.cboPrimary.Text = "7200 ";
            this.cboPrimary.SelectedIndexChanged += new System.EventHandler(this.cboPrimary_SelectedIndexChanged);
            this.cboPrimary.TextChanged += new System.EventHandler(this.cboPrimary_TextChanged);
            this.cboPrimary.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboPrimary_KeyPress);
            // 
            // gbxRackTab
            // 
            this.gbxRackTab.BackColor = System.Drawing.Color.Transparent;
            this.gbxRackTab.Controls.Add(this.gbxTripping);
            this.gbxRackTab.Controls.Add(this.gbxTransformer);
            this.gbxRackTab.Controls.Add(this.gbxFuseLoss);
            this.gbxRackTab.Controls.Add(this.groupBox1);
            this.gbxRackTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxRackTab.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxRackTab.Location = new System.Drawing.Point(15, 15);
            this.gbxRackTab.Name = "gbxRackTab";
            this.gbxRackTab.Size = new System.Drawing.Size(280, 396);
            this.gbxRackTab.TabIndex = 27;
            this.gbxRackTab.TabStop = false;
            this.gbxRackTab.Text = "Rack Components";
            // 
            // gbxTripping
            // 
            this.gbxTripping.Controls.Add(this.rbDC);
            this.gbxTripping.Controls.Add(this.rbAC);
            this.gbxTripping.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxTripping.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxTripping.Location = new System.Drawing.Point(175, 27);
            this.gbxTripping.Name = "gbxTripping";
            this.gbxTripping.Size = new System.Drawing.Size(90, 75);
            this.gbxTripping.TabIndex = 29;
            this.gbxTripping.TabStop = false;
            this.gbxTripping.Text = "Tripping";
            // 
            // rbDC
            // 
            this.rbDC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rbDC.AutoSize = true;
            this.rbDC.Checked = true;
            this.rbDC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbDC.ForeColor = System.Drawing.Color.Black;
            this.rbDC.Location = new System.Drawing.Point(25, 44);
            this.rbDC.Name = "rbDC";
            this.rbDC.Size = new System.Drawing.Size(40, 17);
            this.rbDC.TabIndex = 1;
            this.rbDC.TabStop = true;
            this.rbDC.Text = "DC";
            this.rbDC.UseVisualStyleBackColor = true;
            this.rbDC.CheckedChanged += new System.EventHandler(this.rbDC_CheckedChanged);
            // 
            // rbAC
            // 
            this.rbAC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rbAC.AutoSize = true;
            this.rbAC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbAC.ForeColor = System.Drawing.Color.Black;
            this.rbAC.Location = new System.Drawing.Point(25, 21);
            this.rbAC.Name = "rbAC";
            this.rbAC.Size = new System.Drawing.Size(39, 17);
            this.rbAC.TabIndex = 0;
            this.rbAC.Text = "AC";
            this.rbAC.UseVisualStyleBackColor = true;
            // 
            // gbxTransformer
            // 
            this.gbxTransformer.Controls.Add(this.rbP2P);
            this.gbxTransformer.Controls.Add(this.rbP2N);
            this.gbxTransformer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxTransformer.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxTransformer.Location = new System.Drawing.Point(18, 153);
            this.gbxTransformer.Name = "gbxTransformer";
            this.gbxTransformer.Size = new System.Drawing.Size(151, 74);
            this.gbxTransformer.TabIndex = 28;
            this.gbxTransformer.TabStop = false;
            this.gbxTransformer.Text = "Transformer Primary";
            // 
            // rbP2P
            // 
            this.rbP2P.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rbP2P.AutoSize = true;
            this.rbP2P.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbP2P.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbP2P.Location = new System.Drawing.Point(27, 43);
            this.rbP2P.Name = "rbP2P";
            this.rbP2P.Size = new System.Drawing.Size(94, 17);
            this.rbP2P.TabIndex = FUSE;
            this.rbP2P.Text = "Phase - Phase";
            this.rbP2P.UseVisualStyleBackColor = true;
            this.rbP2P.CheckedChanged += new System.EventHandler(this.rbP2P_CheckedChanged);
            // 
            // rbP2N
            // 
            this.rbP2N.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rbP2N.AutoSize = true;
            this.rbP2N.Checked = true;
            this.rbP2N.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbP2N.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbP2N.Location = new System.Drawing.Point(27, 19);
            this.rbP2N.Name = "rbP2N";
            this.rbP2N.Size = new System.Drawing.Size(98, 17);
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
            this.gbxFuseLoss.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxFuseLoss.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxFuseLoss.Location = new System.Drawing.Point(18, 234);
            this.gbxFuseLoss.Name = "gbxFuseLoss";
            this.gbxFuseLoss.Size = new System.Drawing.Size(247, 141);
            this.gbxFuseLoss.TabIndex = 27;
            this.gbxFuseLoss.TabStop = false;
            this.gbxFuseLoss.Text = "Cap Bank Fuse Loss Sensing";
            // 
            // chkFuseLO
            // 
            this.chkFuseLO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.chkFuseLO.AutoSize = true;
            this.chkFuseLO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkFuseLO.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkFuseLO.Location = new System.Drawing.Point(27, 113);
            this.chkFuseLO.Name = "chkFuseLO";
            this.chkFuseLO.Size = new System.Drawing.Size(161, 17);
            this.chkFuseLO.TabIndex = 46;
            this.chkFuseLO.Text = "Disable Blown Fuse Lockout";
            this.chkFuseLO.UseVisualStyleBackColor = true;
            this.chkFuseLO.CheckedChanged += new System.EventHandler(this.chkFuseLO_CheckedChanged);
            // 
            // nudThreshold
            // 
            this.nudThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nudThreshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudThreshold.Location = new System.Drawing.Point(94, 83);
            this.nudThreshold.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudThreshold.Minimum = new decimal(new int[] {
            FUSE,
            0,
            0,
            0});
            this.nudThreshold.Name = "nudThreshold";
            this.nudThreshold.Size = new System.Drawing.Size(45, 20);
            this.nudThreshold.TabIndex = 45;
            this.nudThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudThreshold.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.nudThreshold.ValueChanged += new System.EventHandler(this.nudThreshold_ValueChanged);
            // 
            // nudNeutral
            // 
            this.nudNeutral.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nudNeutral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudNeutral.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudNeutral.Location = new System.Drawing.Point(94, 57);
            this.nudNeutral.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudNeutral.Minimum = new decimal(new int[] {
            FUSE,
            0,
            0,
            0});
            this.nudNeutral.Name = "nudNeutral";
            this.nudNeutral.Size = new System.Drawing.Size(45, 20);
            this.nudNeutral.TabIndex = 44;
            this.nudNeutral.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudNeutral.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudNeutral.ValueChanged += new System.EventHandler(this.nudNeutral_ValueChanged);
            // 
            // rbNone
            // 
            this.rbNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rbNone.AutoSize = true;
            this.rbNone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbNone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbNone.Location = new System.Drawing.Point(176, 27);
            this.rbNone.Name = "rbNone";
            this.rbNone.Size = new System.Drawing.Size(51, 17);
            this.rbNone.TabIndex = FUSE;
            this.rbNone.Text = "None";
            this.rbNone.UseVisualStyleBackColor = true;
            this.rbNone.CheckedChanged += new System.EventHandler(this.rbNone_CheckedChanged);
            // 
            // rbPT
            // 
            this.rbPT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rbPT.AutoSize = true;
            this.rbPT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPT.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbPT.Location = new System.Drawing.Point(104, 27);
            this.rbPT.Name = "rbPT";
            this.rbPT.Size = new System.Drawing.Size(39, 17);
            this.rbPT.TabIndex = 9;
            this.rbPT.Text = "PT";
            this.rbPT.UseVisualStyleBackColor = true;
            this.rbPT.CheckedChanged += new System.EventHandler(this.rbPT_CheckedChanged);
            // 
            // rbCTNeut
            // 
            this.rbCTNeut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rbCTNeut.AutoSize = true;
            this.rbCTNeut.Checked = true;
            this.rbCTNeut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCTNeut.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbCTNeut.Location = new System.Drawing.Point(25, 27);
            this.rbCTNeut.Name = "rbCTNeut";
            this.rbCTNeut.Size = new System.Drawing.Size(39, 17);
            this.rbCTNeut.TabIndex = 8;
            this.rbCTNeut.TabStop = true;
            this.rbCTNeut.Text = "CT";
            this.rbCTNeut.UseVisualStyleBackColor = true;
            this.rbCTNeut.CheckedChanged += new System.EventHandler(this.rbCTNeut_CheckedChanged);
            // 
            // lblAmps
            // 
            this.lblAmps.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblAmps.AutoSize = true;
            this.lblAmps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmps.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAmps.Location = new System.Drawing.Point(141, 85);
            this.lblAmps.Name = "lblAmps";
            this.lblAmps.Size = new System.Drawing.Size(33, NUM_DEADBAND_0);
            this.lblAmps.TabIndex = 6;
            this.lblAmps.Text = "Amps";
            // 
            // lblThreshold
            // 
            this.lblThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblThreshold.AutoSize = true;
            this.lblThreshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThreshold.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblThreshold.Location = new System.Drawing.Point(22, 85);
            this.lblThreshold.Name = "lblThreshold";
            this.lblThreshold.Size = new System.Drawing.Size(54, NUM_DEADBAND_0);
            this.lblThreshold.TabIndex = 4;
            this.lblThreshold.Text = "Threshold";
            // 
            // lblNeutral
            // 
            this.lblNeutral.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblNeutral.AutoSize = true;
            this.lblNeutral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNeutral.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNeutral.Location = new System.Drawing.Point(22, 59);
            this.lblNeutral.Name = "lblNeutral";
            this.lblNeutral.Size = new System.Drawing.Size(49, NUM_DEADBAND_0);
            this.lblNeutral.TabIndex = 3;
            this.lblNeutral.Tag = "";
            this.lblNeutral.Text = "CT Ratio";
            // 
            // lblColonNeut
            // 
            this.lblColonNeut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblColonNeut.AutoSize = true;
            this.lblColonNeut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblColonNeut.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblColonNeut.Location = new System.Drawing.Point(141, 59);
            this.lblColonNeut.Name = "lblColonNeut";
            this.lblColonNeut.Size = new System.Drawing.Size(FUSE, NUM_DEADBAND_0);
            this.lblColonNeut.TabIndex = 2;
            this.lblColonNeut.Text = ":";
            // 
            // cbo_ctRat
            // 
            this.cbo_ctRat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.cbo_ctRat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbo_ctRat.FormattingEnabled = true;
            this.cbo_ctRat.Items.AddRange(new object[] {
            "5",
            "1"});
            this.cbo_ctRat.Location = new System.Drawing.Point(152, 57);
            this.cbo_ctRat.Name = "cbo_ctRat";
            this.cbo_ctRat.Size = new System.Drawing.Size(CMP_ALGORITM, 21);
            this.cbo_ctRat.TabIndex = 1;
            this.cbo_ctRat.Text = "5";
            this.cbo_ctRat.SelectedIndexChanged += new System.EventHandler(this.cbo_ctRat_SelectedIndexChanged);
            this.cbo_ctRat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbo_ctRat_KeyPress);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbBoth);
            this.groupBox1.Controls.Add(this.rbClose);
            this.groupBox1.Controls.Add(this.rbTrip);
            this.groupBox1.Controls.Add(this.rbNeither);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.DarkRed;
            this.groupBox1.Location = new System.Drawing.Point(18, 28);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(151, 119);
            this.groupBox1.TabIndex = MAX_DNP_ANALOG_1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Switch Status Sensing";
            // 
            // rbBoth
            // 
            this.rbBoth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rbBoth.AutoSize = true;
            this.rbBoth.Checked = true;
            this.rbBoth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbBoth.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbBoth.Location = new System.Drawing.Point(27, 90);
            this.rbBoth.Name = "rbBoth";
            this.rbBoth.Size = new System.Drawing.Size(77, 17);
            this.rbBoth.TabIndex = MAX_DNP_BINARY;
            this.rbBoth.TabStop = true;
            this.rbBoth.Text = "Both Wires";
            this.rbBoth.UseVisualStyleBackColor = true;
            this.rbBoth.CheckedChanged += new System.EventHandler(this.rbBoth_CheckedChanged);
            // 
            // rbClose
            // 
            this.rbClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rbClose.AutoSize = true;
            this.rbClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbClose.Location = new System.Drawing.Point(27, 67);
            this.rbClose.Name = "rbClose";
            this.rbClose.Size = new System.Drawing.Size(112, 17);
            this.rbClose.TabIndex = MAX_DNP_BINARY_1;
            this.rbClose.Text = "Close Control Wire";
            this.rbClose.UseVisualStyleBackColor = true;
            this.rbClose.CheckedChanged += new System.EventHandler(this.rbClose_CheckedChanged);
            // 
            // rbTrip
            // 
            this.rbTrip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rbTrip.AutoSize = true;
            this.rbTrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbTrip.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbTrip.Location = new System.Drawing.Point(27, 43);
            this.rbTrip.Name = "rbTrip";
            this.rbTrip.Size = new System.Drawing.Size(112, 17);
            this.rbTrip.TabIndex = FUSE;
            this.rbTrip.Text = "Open Control Wire";
            this.rbTrip.UseVisualStyleBackColor = true;
            this.rbTrip.CheckedChanged += new System.EventHandler(this.rbTrip_CheckedChanged);
            // 
            // rbNeither
            // 
            this.rbNeither.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rbNeither.AutoSize = true;
            this.rbNeither.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbNeither.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbNeither.Location = new System.Drawing.Point(27, 19);
            this.rbNeither.Name = "rbNeither";
            this.rbNeither.Size = new System.Drawing.Size(80, 17);
            this.rbNeither.TabIndex = 9;
            this.rbNeither.Text = "No Sensing";
            this.rbNeither.UseVisualStyleBackColor = true;
            this.rbNeither.CheckedChanged += new System.EventHandler(this.rbNeither_CheckedChanged);
            // 
            // tabTiming
            // 
            this.tabTiming.BackColor = System.Drawing.SystemColors.Control;
            this.tabTiming.Controls.Add(this.butSendParmsTiming);
            this.tabTiming.Controls.Add(this.spcTiming);
            this.tabTiming.Location = new System.Drawing.Point(4, 22);
            this.tabTiming.Name = "tabTiming";
            this.tabTiming.Padding = new System.Windows.Forms.Padding(3);
            this.tabTiming.Size = new System.Drawing.Size(951, 549);
            this.tabTiming.TabIndex = 2;
            this.tabTiming.Text = "Timing";
            this.tabTiming.Click += new System.EventHandler(this.tabTiming_Click);
            this.tabTiming.Leave += new System.EventHandler(this.tabTiming_Leave);
            this.tabTiming.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tabTiming_MouseClick);
            // 
            // butSendParmsTiming
            // 
            this.butSendParmsTiming.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butSendParmsTiming.ForeColor = System.Drawing.SystemColors.ControlText;
            this.butSendParmsTiming.Location = new System.Drawing.Point(15, 455);
            this.butSendParmsTiming.Name = "butSendParmsTiming";
            this.butSendParmsTiming.Size = new System.Drawing.Size(134, 27);
            this.butSendParmsTiming.TabIndex = 39;
            this.butSendParmsTiming.Text = "Send Parameters";
            this.butSendParmsTiming.UseVisualStyleBackColor = true;
            this.butSendParmsTiming.Click += new System.EventHandler(this.butSendParmsTiming_Click);
            // 
            // spcTiming
            // 
            this.spcTiming.BackColor = System.Drawing.SystemColors.ControlLight;
            this.spcTiming.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spcTiming.Location = new System.Drawing.Point(15, 15);
            this.spcTiming.Name = "spcTiming";
            // 
            // spcTiming.Panel1
            // 
            this.spcTiming.Panel1.Controls.Add(this.gbxTimingTab);
            // 
            // spcTiming.Panel2
            // 
            this.spcTiming.Panel2.Controls.Add(this.groupBox3);
            this.spcTiming.Size = new System.Drawing.Size(876, 433);
            this.spcTiming.SplitterDistance = 492;
            this.spcTiming.SplitterWidth = 6;
            this.spcTiming.TabIndex = 38;
            this.spcTiming.Resize += new System.EventHandler(this.spcTiming_Resize);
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
            this.gbxTimingTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxTimingTab.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxTimingTab.Location = new System.Drawing.Point(15, 15);
            this.gbxTimingTab.Name = "gbxTimingTab";
            this.gbxTimingTab.Size = new System.Drawing.Size(472, 399);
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
            this.gbxDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxDelay.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxDelay.Location = new System.Drawing.Point(18, 33);
            this.gbxDelay.Name = "gbxDelay";
            this.gbxDelay.Size = new System.Drawing.Size(212, 145);
            this.gbxDelay.TabIndex = 24;
            this.gbxDelay.TabStop = false;
            this.gbxDelay.Text = "Transient Condition Delays";
            // 
            // nudCloseMult
            // 
            this.nudCloseMult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.nudCloseMult.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudCloseMult.Location = new System.Drawing.Point(86, 46);
            this.nudCloseMult.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudCloseMult.Name = "nudCloseMult";
            this.nudCloseMult.Size = new System.Drawing.Size(45, 20);
            this.nudCloseMult.TabIndex = 43;
            this.nudCloseMult.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudCloseMult.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudCloseMult.ValueChanged += new System.EventHandler(this.nudCloseMult_ValueChanged);
            // 
            // nudOpenMult
            // 
            this.nudOpenMult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.nudOpenMult.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudOpenMult.Location = new System.Drawing.Point(86, 117);
            this.nudOpenMult.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudOpenMult.Name = "nudOpenMult";
            this.nudOpenMult.Size = new System.Drawing.Size(45, 20);
            this.nudOpenMult.TabIndex = 45;
            this.nudOpenMult.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudOpenMult.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudOpenMult.ValueChanged += new System.EventHandler(this.nudOpenMult_ValueChanged);
            // 
            // nudCloseConst
            // 
            this.nudCloseConst.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.nudCloseConst.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudCloseConst.Increment = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudCloseConst.Location = new System.Drawing.Point(86, 23);
            this.nudCloseConst.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudCloseConst.Minimum = new decimal(new int[] {
            FUSE,
            0,
            0,
            0});
            this.nudCloseConst.Name = "nudCloseConst";
            this.nudCloseConst.Size = new System.Drawing.Size(45, 20);
            this.nudCloseConst.TabIndex = 42;
            this.nudCloseConst.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudCloseConst.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.nudCloseConst.ValueChanged += new System.EventHandler(this.nudCloseConst_ValueChanged);
            // 
            // lblMinus2
            // 
            this.lblMinus2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblMinus2.AutoSize = true;
            this.lblMinus2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinus2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMinus2.Location = new System.Drawing.Point(40, 119);
            this.lblMinus2.Name = "lblMinus2";
            this.lblMinus2.Size = new System.Drawing.Size(34, NUM_DEADBAND_0);
            this.lblMinus2.TabIndex = 27;
            this.lblMinus2.Text = "minus";
            this.lblMinus2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudOpenConst
            // 
            this.nudOpenConst.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.nudOpenConst.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudOpenConst.Increment = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudOpenConst.Location = new System.Drawing.Point(86, 93);
            this.nudOpenConst.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudOpenConst.Minimum = new decimal(new int[] {
            FUSE,
            0,
            0,
            0});
            this.nudOpenConst.Name = "nudOpenConst";
            this.nudOpenConst.Size = new System.Drawing.Size(45, 20);
            this.nudOpenConst.TabIndex = 44;
            this.nudOpenConst.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudOpenConst.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.nudOpenConst.ValueChanged += new System.EventHandler(this.nudOpenConst_ValueChanged);
            // 
            // lblSpV2
            // 
            this.lblSpV2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblSpV2.AutoSize = true;
            this.lblSpV2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        }
    }
}
