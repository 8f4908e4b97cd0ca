using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Deployment.Application;
using System.Net.Sockets;
using C1.Win.C1Chart;
using C1.Win.C1FlexGrid;

namespace VAr_Min_Companion_Software
{
    public partial class frmVArMin : System.Windows.Forms.Form
    {
        // Settings tab limits and control modes, then the SCADA tab with its DNP and Modbus settings and point maps
        private void InitializeComponentPart5()
        {
            Font regular = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Font groupBold = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Font scadaGroup = new Font("Microsoft Sans Serif", 9.5F, FontStyle.Bold);
            Font mapLabel = new Font("Microsoft Sans Serif", 9.5F);
            Font arrow = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);

            // Limits
            nudVoltUnder.Value = 119M;
            nudVoltUnder.ValueChanged += nudVoltUnder_ValueChanged;

            lblMilitary2.Anchor = AnchorStyles.Left;
            lblMilitary2.AutoSize = true;
            lblMilitary2.Font = regular;
            lblMilitary2.ForeColor = SystemColors.ControlText;
            lblMilitary2.Location = new Point(194, 151);
            lblMilitary2.Name = "lblMilitary2";
            lblMilitary2.Size = new Size(39, NUM_DEADBAND_0);
            lblMilitary2.TabIndex = 34;
            lblMilitary2.Text = "Military";

            nudVoltOver.Anchor = AnchorStyles.Left;
            nudVoltOver.DecimalPlaces = 1;
            nudVoltOver.Font = regular;
            nudVoltOver.Increment = 0.1M;
            nudVoltOver.Location = new Point(138, 69);
            nudVoltOver.Maximum = 9999M;
            nudVoltOver.Name = "nudVoltOver";
            nudVoltOver.Size = new Size(50, 20);
            nudVoltOver.TabIndex = 43;
            nudVoltOver.TextAlign = HorizontalAlignment.Right;
            nudVoltOver.Value = 130M;
            nudVoltOver.ValueChanged += nudVoltOver_ValueChanged;

            lblTimeOff.Anchor = AnchorStyles.Left;
            lblTimeOff.AutoSize = true;
            lblTimeOff.Font = regular;
            lblTimeOff.ForeColor = SystemColors.ControlText;
            lblTimeOff.Location = new Point(20, 151);
            lblTimeOff.Name = "lblTimeOff";
            lblTimeOff.Size = new Size(72, NUM_DEADBAND_0);
            lblTimeOff.TabIndex = 33;
            lblTimeOff.Text = "Turn-Off Time";
            lblTimeOff.TextAlign = ContentAlignment.MiddleRight;

            lblMilitary1.Anchor = AnchorStyles.Left;
            lblMilitary1.AutoSize = true;
            lblMilitary1.Font = regular;
            lblMilitary1.ForeColor = SystemColors.ControlText;
            lblMilitary1.Location = new Point(194, CMP_SCADA);
            lblMilitary1.Name = "lblMilitary1";
            lblMilitary1.Size = new Size(39, NUM_DEADBAND_0);
            lblMilitary1.TabIndex = 31;
            lblMilitary1.Text = "Military";

            nudCloseAt.Anchor = AnchorStyles.Left;
            nudCloseAt.Font = regular;
            nudCloseAt.Increment = 50M;
            nudCloseAt.Location = new Point(138, 40);
            nudCloseAt.Maximum = 9999M;
            nudCloseAt.Name = "nudCloseAt";
            nudCloseAt.Size = new Size(50, 20);
            nudCloseAt.TabIndex = 42;
            nudCloseAt.TextAlign = HorizontalAlignment.Right;
            nudCloseAt.Value = 400M;
            nudCloseAt.ValueChanged += nudCloseAt_ValueChanged;

            lblTimeOn.Anchor = AnchorStyles.Left;
            lblTimeOn.AutoSize = true;
            lblTimeOn.Font = regular;
            lblTimeOn.ForeColor = SystemColors.ControlText;
            lblTimeOn.Location = new Point(20, CMP_SCADA);
            lblTimeOn.Name = "lblTimeOn";
            lblTimeOn.Size = new Size(72, NUM_DEADBAND_0);
            lblTimeOn.TabIndex = 30;
            lblTimeOn.Text = "Turn-On Time";
            lblTimeOn.TextAlign = ContentAlignment.MiddleRight;

            lblVolt2.Anchor = AnchorStyles.Left;
            lblVolt2.AutoSize = true;
            lblVolt2.Font = regular;
            lblVolt2.ForeColor = SystemColors.ControlText;
            lblVolt2.Location = new Point(194, 99);
            lblVolt2.Name = "lblVolt2";
            lblVolt2.Size = new Size(30, NUM_DEADBAND_0);
            lblVolt2.TabIndex = 28;
            lblVolt2.Text = "Volts";

            lblVoltUnder.Anchor = AnchorStyles.Left;
            lblVoltUnder.AutoSize = true;
            lblVoltUnder.Font = regular;
            lblVoltUnder.ForeColor = SystemColors.ControlText;
            lblVoltUnder.Location = new Point(20, 99);
            lblVoltUnder.Name = "lblVoltUnder";
            lblVoltUnder.Size = new Size(99, NUM_DEADBAND_0);
            lblVoltUnder.TabIndex = 27;
            lblVoltUnder.Text = "Voltage Lower Limit";
            lblVoltUnder.TextAlign = ContentAlignment.MiddleRight;

            lblVolt1.Anchor = AnchorStyles.Left;
            lblVolt1.AutoSize = true;
            lblVolt1.Font = regular;
            lblVolt1.ForeColor = SystemColors.ControlText;
            lblVolt1.Location = new Point(194, 76);
            lblVolt1.Name = "lblVolt1";
            lblVolt1.Size = new Size(30, NUM_DEADBAND_0);
            lblVolt1.TabIndex = 25;
            lblVolt1.Text = "Volts";

            lblVoltOver.Anchor = AnchorStyles.Left;
            lblVoltOver.AutoSize = true;
            lblVoltOver.Font = regular;
            lblVoltOver.ForeColor = SystemColors.ControlText;
            lblVoltOver.Location = new Point(20, 76);
            lblVoltOver.Name = "lblVoltOver";
            lblVoltOver.Size = new Size(99, NUM_DEADBAND_0);
            lblVoltOver.TabIndex = 24;
            lblVoltOver.Text = "Voltage Upper Limit";
            lblVoltOver.TextAlign = ContentAlignment.MiddleRight;

            lblkVAr2.Anchor = AnchorStyles.Left;
            lblkVAr2.AutoSize = true;
            lblkVAr2.Font = regular;
            lblkVAr2.ForeColor = SystemColors.ControlText;
            lblkVAr2.Location = new Point(194, 47);
            lblkVAr2.Name = "lblkVAr2";
            lblkVAr2.Size = new Size(30, NUM_DEADBAND_0);
            lblkVAr2.TabIndex = 22;
            lblkVAr2.Text = "kVAr";

            lblAt.Anchor = AnchorStyles.Left;
            lblAt.AutoSize = true;
            lblAt.Font = regular;
            lblAt.ForeColor = SystemColors.ControlText;
            lblAt.Location = new Point(20, 47);
            lblAt.Name = "lblAt";
            lblAt.Size = new Size(45, NUM_DEADBAND_0);
            lblAt.TabIndex = 21;
            lblAt.Text = "Close at";
            lblAt.TextAlign = ContentAlignment.MiddleRight;

            lblkVAr1.Anchor = AnchorStyles.Left;
            lblkVAr1.AutoSize = true;
            lblkVAr1.Font = regular;
            lblkVAr1.ForeColor = SystemColors.ControlText;
            lblkVAr1.Location = new Point(194, 24);
            lblkVAr1.Name = "lblkVAr1";
            lblkVAr1.Size = new Size(30, NUM_DEADBAND_0);
            lblkVAr1.TabIndex = 19;
            lblkVAr1.Text = "kVAr";

            lblBank.Anchor = AnchorStyles.Left;
            lblBank.AutoSize = true;
            lblBank.Font = regular;
            lblBank.ForeColor = SystemColors.ControlText;
            lblBank.Location = new Point(20, 24);
            lblBank.Name = "lblBank";
            lblBank.Size = new Size(80, NUM_DEADBAND_0);
            lblBank.TabIndex = 18;
            lblBank.Text = "Capacitor Bank";
            lblBank.TextAlign = ContentAlignment.MiddleRight;

            // Control override
            gbxOveride.AutoSize = true;
            gbxOveride.Controls.AddRange(new Control[] { rbOdowvolt, rbOvolt, rbOdow, rbOnone });
            gbxOveride.Font = groupBold;
            gbxOveride.ForeColor = Color.DarkRed;
            gbxOveride.Location = new Point(15, 210);
            gbxOveride.Name = "gbxOveride";
            gbxOveride.Size = new Size(170, 131);
            gbxOveride.TabIndex = 15;
            gbxOveride.TabStop = false;
            gbxOveride.Text = "Control Override";

            rbOdowvolt.Anchor = AnchorStyles.Left;
            rbOdowvolt.AutoSize = true;
            rbOdowvolt.Font = regular;
            rbOdowvolt.ForeColor = SystemColors.ControlText;
            rbOdowvolt.Location = new Point(MAX_DNP_BINARY, 89);
            rbOdowvolt.Name = "rbOdowvolt";
            rbOdowvolt.Size = new Size(100, 17);
            rbOdowvolt.TabIndex = 3;
            rbOdowvolt.Text = "DOW + Voltage";
            rbOdowvolt.UseVisualStyleBackColor = true;
            rbOdowvolt.CheckedChanged += rbOdowvolt_CheckedChanged;

            rbOvolt.Anchor = AnchorStyles.Left;
            rbOvolt.AutoSize = true;
            rbOvolt.Checked = true;
            rbOvolt.Font = regular;
            rbOvolt.ForeColor = SystemColors.ControlText;
            rbOvolt.Location = new Point(MAX_DNP_BINARY, 72);
            rbOvolt.Name = "rbOvolt";
            rbOvolt.Size = new Size(61, 17);
            rbOvolt.TabIndex = 2;
            rbOvolt.TabStop = true;
            rbOvolt.Text = "Voltage";
            rbOvolt.UseVisualStyleBackColor = true;
            rbOvolt.CheckedChanged += rbOvolt_CheckedChanged;

            rbOdow.Anchor = AnchorStyles.Left;
            rbOdow.AutoSize = true;
            rbOdow.Font = regular;
            rbOdow.ForeColor = SystemColors.ControlText;
            rbOdow.Location = new Point(MAX_DNP_BINARY, 55);
            rbOdow.Name = "rbOdow";
            rbOdow.Size = new Size(52, 17);
            rbOdow.TabIndex = 1;
            rbOdow.Text = "DOW";
            rbOdow.UseVisualStyleBackColor = true;
            rbOdow.CheckedChanged += rbOdow_CheckedChanged;

            rbOnone.Anchor = AnchorStyles.Left;
            rbOnone.AutoSize = true;
            rbOnone.Font = regular;
            rbOnone.ForeColor = SystemColors.ControlText;
            rbOnone.Location = new Point(MAX_DNP_BINARY, 38);
            rbOnone.Name = "rbOnone";
            rbOnone.Size = new Size(51, 17);
            rbOnone.TabIndex = 0;
            rbOnone.Text = "None";
            rbOnone.UseVisualStyleBackColor = true;
            rbOnone.CheckedChanged += rbOnone_CheckedChanged;

            // Control on
            gbxControl.AutoSize = true;
            gbxControl.Controls.AddRange(new Control[] { rbCtemptime, rbCfastV, rbCalgorithm, rbCvolt, rbCtimetemp, rbCtemp, rbCtime, rbCkVAr });
            gbxControl.Font = groupBold;
            gbxControl.ForeColor = Color.DarkRed;
            gbxControl.Location = new Point(15, 30);
            gbxControl.Name = "gbxControl";
            gbxControl.Size = new Size(164, 193);
            gbxControl.TabIndex = 14;
            gbxControl.TabStop = false;
            gbxControl.Text = "Control On";

            rbCtemptime.Anchor = AnchorStyles.Left;
            rbCtemptime.AutoSize = true;
            rbCtemptime.Font = regular;
            rbCtemptime.ForeColor = SystemColors.ControlText;
            rbCtemptime.Location = new Point(MAX_DNP_BINARY, 100);
            rbCtemptime.Name = "rbCtemptime";
            rbCtemptime.Size = new Size(84, 17);
            rbCtemptime.TabIndex = 7;
            rbCtemptime.Text = "Temp - Time";
            rbCtemptime.UseVisualStyleBackColor = true;
            rbCtemptime.CheckedChanged += rbCtemptime_CheckedChanged;

            rbCfastV.Anchor = AnchorStyles.Left;
            rbCfastV.AutoSize = true;
            rbCfastV.Font = regular;
            rbCfastV.ForeColor = SystemColors.ControlText;
            rbCfastV.Location = new Point(MAX_DNP_BINARY, 134);
            rbCfastV.Name = "rbCfastV";
            rbCfastV.Size = new Size(84, 17);
            rbCfastV.TabIndex = 6;
            rbCfastV.Text = "Fast Voltage";
            rbCfastV.UseVisualStyleBackColor = true;

            rbCalgorithm.Anchor = AnchorStyles.Left;
            rbCalgorithm.AutoSize = true;
            rbCalgorithm.Font = regular;
            rbCalgorithm.ForeColor = SystemColors.ControlText;
            rbCalgorithm.Location = new Point(MAX_DNP_BINARY, 151);
            rbCalgorithm.Name = "rbCalgorithm";
            rbCalgorithm.Size = new Size(93, 17);
            rbCalgorithm.TabIndex = 5;
            rbCalgorithm.Text = "User Algorithm";
            rbCalgorithm.UseVisualStyleBackColor = true;
            rbCalgorithm.CheckedChanged += rbCalgorithm_CheckedChanged;

            rbCvolt.Anchor = AnchorStyles.Left;
            rbCvolt.AutoSize = true;
            rbCvolt.Font = regular;
            rbCvolt.ForeColor = SystemColors.ControlText;
            rbCvolt.Location = new Point(MAX_DNP_BINARY, 117);
            rbCvolt.Name = "rbCvolt";
            rbCvolt.Size = new Size(61, 17);
            rbCvolt.TabIndex = 4;
            rbCvolt.Text = "Voltage";
            rbCvolt.UseVisualStyleBackColor = true;
            rbCvolt.CheckedChanged += rbCvolt_CheckedChanged;

            rbCtimetemp.Anchor = AnchorStyles.Left;
            rbCtimetemp.AutoSize = true;
            rbCtimetemp.Font = regular;
            rbCtimetemp.ForeColor = SystemColors.ControlText;
            rbCtimetemp.Location = new Point(MAX_DNP_BINARY, 83);
            rbCtimetemp.Name = "rbCtimetemp";
            rbCtimetemp.Size = new Size(84, 17);
            rbCtimetemp.TabIndex = 3;
            rbCtimetemp.Text = "Time - Temp";
            rbCtimetemp.UseVisualStyleBackColor = true;
            rbCtimetemp.CheckedChanged += rbCtimetemp_CheckedChanged;

            rbCtemp.Anchor = AnchorStyles.Left;
            rbCtemp.AutoSize = true;
            rbCtemp.Font = regular;
            rbCtemp.ForeColor = SystemColors.ControlText;
            rbCtemp.Location = new Point(MAX_DNP_BINARY, 66);
            rbCtemp.Name = "rbCtemp";
            rbCtemp.Size = new Size(52, 17);
            rbCtemp.TabIndex = 2;
            rbCtemp.Text = "Temp";
            rbCtemp.UseVisualStyleBackColor = true;
            rbCtemp.CheckedChanged += rbCtemp_CheckedChanged;

            rbCtime.Anchor = AnchorStyles.Left;
            rbCtime.AutoSize = true;
            rbCtime.Font = regular;
            rbCtime.ForeColor = SystemColors.ControlText;
            rbCtime.Location = new Point(MAX_DNP_BINARY, 49);
            rbCtime.Name = "rbCtime";
            rbCtime.Size = new Size(48, 17);
            rbCtime.TabIndex = 1;
            rbCtime.Text = "Time";
            rbCtime.UseVisualStyleBackColor = true;
            rbCtime.CheckedChanged += rbCtime_CheckedChanged;

            rbCkVAr.Anchor = AnchorStyles.Left;
            rbCkVAr.AutoSize = true;
            rbCkVAr.Checked = true;
            rbCkVAr.Font = regular;
            rbCkVAr.ForeColor = SystemColors.ControlText;
            rbCkVAr.Location = new Point(MAX_DNP_BINARY, CMP_ALGORITM);
            rbCkVAr.Name = "rbCkVAr";
            rbCkVAr.Size = new Size(48, 17);
            rbCkVAr.TabIndex = 0;
            rbCkVAr.TabStop = true;
            rbCkVAr.Text = "kVAr";
            tipAlgorithm.SetToolTip(rbCkVAr, "kVAr is an invalid 'Control On' parameter when 'No Current Sensor' is selected.");
            rbCkVAr.UseVisualStyleBackColor = true;
            rbCkVAr.CheckedChanged += rbCkVAr_CheckedChanged;

            // SCADA tab
            tabSCADA.BackColor = SystemColors.Control;
            tabSCADA.Controls.Add(pnlDNPMaps);
            tabSCADA.Location = new Point(4, 22);
            tabSCADA.Name = "tabSCADA";
            tabSCADA.Padding = new Padding(3, 3, 3, 3);
            tabSCADA.Size = new Size(951, 534);
            tabSCADA.TabIndex = 6;
            tabSCADA.Text = "SCADA";
            tabSCADA.Click += tabSCADA_Click;

            pnlDNPMaps.BackColor = SystemColors.ControlLight;
            pnlDNPMaps.BorderStyle = BorderStyle.FixedSingle;
            pnlDNPMaps.Controls.AddRange(new Control[] { butLoadDNPDefaults, butSendParmsScada, gbxDNP, gbxModbus, butSaveDNP,
                                                         butLoadDNP, gbxBinaryMap, gbxAnalogMap, lblNA, gbxDeadband });
            pnlDNPMaps.Location = new Point(15, 15);
            pnlDNPMaps.Name = "pnlDNPMaps";
            pnlDNPMaps.Size = new Size(889, 474);
            pnlDNPMaps.TabIndex = 0;

            butLoadDNPDefaults.Anchor = AnchorStyles.Left;
            butLoadDNPDefaults.Location = new Point(20, 340);
            butLoadDNPDefaults.Name = "butLoadDNPDefaults";
            butLoadDNPDefaults.Size = new Size(138, 27);
            butLoadDNPDefaults.TabIndex = 15;
            butLoadDNPDefaults.Text = "Load DNP Defaults";
            butLoadDNPDefaults.UseVisualStyleBackColor = true;
            butLoadDNPDefaults.Click += butLoadDNPDefaults_Click;

            butSendParmsScada.Anchor = AnchorStyles.Left;
            butSendParmsScada.Font = regular;
            butSendParmsScada.ForeColor = SystemColors.ControlText;
            butSendParmsScada.Location = new Point(20, 434);
            butSendParmsScada.Name = "butSendParmsScada";
            butSendParmsScada.Size = new Size(138, MAX_DNP_ANALOG_1);
            butSendParmsScada.TabIndex = 14;
            butSendParmsScada.Text = "Send Parameters";
            butSendParmsScada.UseVisualStyleBackColor = true;
            butSendParmsScada.Click += butSendParmsScada_Click;

            // DNP communications
            gbxDNP.Controls.AddRange(new Control[] { chkUnsol, nudRetryDly, lblRetryDly, nudNotifyDly, lblNotifyDly, nudUnsolAddr,
                                                     lblUnsolAddr, nudMinEvents, lblMinEvents, nudAIclass, lblAIclass, nudBIclass,
                                                     lblBIclass, nudDNPAddr, chkDNPClock, lblDNPBaud, lblDNPAddr, cboDNPBaud });
            gbxDNP.Font = scadaGroup;
            gbxDNP.ForeColor = Color.DarkRed;
            gbxDNP.Location = new Point(366, 337);
            gbxDNP.Name = "gbxDNP";
            gbxDNP.Size = new Size(506, 123);
            gbxDNP.TabIndex = 4;
            gbxDNP.TabStop = false;
            gbxDNP.Text = "DNP Communications";

            chkUnsol.Anchor = AnchorStyles.Left;
            chkUnsol.AutoSize = true;
            chkUnsol.Font = regular;
            chkUnsol.ForeColor = SystemColors.ControlText;
            chkUnsol.Location = new Point(201, 22);
            chkUnsol.Name = "chkUnsol";
            chkUnsol.Size = new Size(151, 17);
            chkUnsol.TabIndex = 18;
            chkUnsol.Text = "Use Unsolicited Response";
            chkUnsol.UseVisualStyleBackColor = true;
            chkUnsol.CheckedChanged += chkUnsol_CheckedChanged;

            nudRetryDly.Anchor = AnchorStyles.Left;
            nudRetryDly.Enabled = false;
            nudRetryDly.Font = regular;
            nudRetryDly.Location = new Point(297, 97);
            nudRetryDly.Maximum = 9999M;
            nudRetryDly.Name = "nudRetryDly";
            nudRetryDly.Size = new Size(52, 20);
            nudRetryDly.TabIndex = 17;
            tipScada.SetToolTip(nudRetryDly, "URBE retry timeout");
            nudRetryDly.ValueChanged += nudRetryDly_ValueChanged;

            lblRetryDly.Anchor = AnchorStyles.Right;
            lblRetryDly.AutoSize = true;
            lblRetryDly.Enabled = false;
            lblRetryDly.Font = regular;
            lblRetryDly.ForeColor = SystemColors.ControlText;
            lblRetryDly.Location = new Point(203, 100);
            lblRetryDly.Name = "lblRetryDly";
            lblRetryDly.Size = new Size(84, NUM_DEADBAND_0);
            lblRetryDly.TabIndex = 16;
            lblRetryDly.Text = "Retry Delay Sec";
            lblRetryDly.TextAlign = ContentAlignment.MiddleRight;

            nudNotifyDly.Anchor = AnchorStyles.Left;
            nudNotifyDly.Enabled = false;
            nudNotifyDly.Font = regular;
            nudNotifyDly.Location = new Point(297, 71);
            nudNotifyDly.Maximum = 999M;
            nudNotifyDly.Name = "nudNotifyDly";
            nudNotifyDly.Size = new Size(52, 20);
            nudNotifyDly.TabIndex = 15;
            tipScada.SetToolTip(nudNotifyDly, "URBE max time before sending");
            nudNotifyDly.Value = 15M;
            nudNotifyDly.ValueChanged += nudNotifyDly_ValueChanged;

            lblNotifyDly.Anchor = AnchorStyles.Right;
            lblNotifyDly.AutoSize = true;
            lblNotifyDly.Enabled = false;
            lblNotifyDly.Font = regular;
            lblNotifyDly.ForeColor = SystemColors.ControlText;
            lblNotifyDly.Location = new Point(203, 74);
            lblNotifyDly.Name = "lblNotifyDly";
            lblNotifyDly.Size = new Size(86, NUM_DEADBAND_0);
            lblNotifyDly.TabIndex = 14;
            lblNotifyDly.Text = "Notify Delay Sec";
            lblNotifyDly.TextAlign = ContentAlignment.MiddleRight;

            nudUnsolAddr.Anchor = AnchorStyles.Left;
            nudUnsolAddr.Enabled = false;
            nudUnsolAddr.Font = regular;
            nudUnsolAddr.Location = new Point(297, 46);
            nudUnsolAddr.Maximum = 65533M;
            nudUnsolAddr.Name = "nudUnsolAddr";
            nudUnsolAddr.Size = new Size(52, 20);
            nudUnsolAddr.TabIndex = NUM_DEADBAND_0;
            tipScada.SetToolTip(nudUnsolAddr, "URBE DNP destination");
            nudUnsolAddr.Value = 1024M;
            nudUnsolAddr.ValueChanged += nudUnsolAddr_ValueChanged;

            lblUnsolAddr.Anchor = AnchorStyles.Right;
            lblUnsolAddr.AutoSize = true;
            lblUnsolAddr.Enabled = false;
            lblUnsolAddr.Font = regular;
            lblUnsolAddr.ForeColor = SystemColors.ControlText;
            lblUnsolAddr.Location = new Point(203, 49);
            lblUnsolAddr.Name = "lblUnsolAddr";
            lblUnsolAddr.Size = new Size(84, NUM_DEADBAND_0);
            lblUnsolAddr.TabIndex = MAX_DNP_BINARY;
            lblUnsolAddr.Text = "Unsolicited Addr";
            lblUnsolAddr.TextAlign = ContentAlignment.MiddleRight;

            nudMinEvents.Anchor = AnchorStyles.Left;
            nudMinEvents.Enabled = false;
            nudMinEvents.Font = regular;
            nudMinEvents.Location = new Point(446, 97);
            nudMinEvents.Maximum = 15M;
            nudMinEvents.Name = "nudMinEvents";
            nudMinEvents.Size = new Size(38, 20);
            nudMinEvents.TabIndex = MAX_DNP_BINARY_1;
            tipScada.SetToolTip(nudMinEvents, "URBE max events before sending");
            nudMinEvents.Value = FUSE;
            nudMinEvents.ValueChanged += nudMinEvents_ValueChanged;

            lblMinEvents.Anchor = AnchorStyles.Right;
            lblMinEvents.AutoSize = true;
            lblMinEvents.Enabled = false;
            lblMinEvents.Font = regular;
            lblMinEvents.ForeColor = SystemColors.ControlText;
            lblMinEvents.Location = new Point(384, 100);
            lblMinEvents.Name = "lblMinEvents";
            lblMinEvents.Size = new Size(60, NUM_DEADBAND_0);
            lblMinEvents.TabIndex = FUSE;
            lblMinEvents.Text = "Min Events";
            lblMinEvents.TextAlign = ContentAlignment.MiddleRight;

            nudAIclass.Anchor = AnchorStyles.Left;
            nudAIclass.Font = regular;
            nudAIclass.Location = new Point(446, 71);
            nudAIclass.Maximum = 2M;
            nudAIclass.Name = "nudAIclass";
            nudAIclass.Size = new Size(38, 20);
            nudAIclass.TabIndex = 9;
            tipScada.SetToolTip(nudAIclass, "RBE analog input class");
            nudAIclass.Value = 2M;
            nudAIclass.ValueChanged += nudAIclass_ValueChanged;

            lblAIclass.Anchor = AnchorStyles.Right;
            lblAIclass.AutoSize = true;
            lblAIclass.Font = regular;
            lblAIclass.ForeColor = SystemColors.ControlText;
            lblAIclass.Location = new Point(384, 74);
            lblAIclass.Name = "lblAIclass";
            lblAIclass.Size = new Size(45, NUM_DEADBAND_0);
            lblAIclass.TabIndex = 8;
            lblAIclass.Text = "AI Class";
            lblAIclass.TextAlign = ContentAlignment.MiddleRight;

            nudBIclass.Anchor = AnchorStyles.Left;
            nudBIclass.Font = regular;
            nudBIclass.Location = new Point(446, 45);
            nudBIclass.Maximum = 3M;
            nudBIclass.Name = "nudBIclass";
            nudBIclass.Size = new Size(38, 20);
            nudBIclass.TabIndex = 7;
            tipScada.SetToolTip(nudBIclass, "RBE binary input class");
            nudBIclass.Value = 1M;
            nudBIclass.ValueChanged += nudBIclass_ValueChanged;

            lblBIclass.Anchor = AnchorStyles.Right;
            lblBIclass.AutoSize = true;
            lblBIclass.Font = regular;
            lblBIclass.ForeColor = SystemColors.ControlText;
            lblBIclass.Location = new Point(384, 48);
            lblBIclass.Name = "lblBIclass";
            lblBIclass.Size = new Size(45, NUM_DEADBAND_0);
            lblBIclass.TabIndex = 6;
            lblBIclass.Text = "BI Class";
            lblBIclass.TextAlign = ContentAlignment.MiddleRight;

            nudDNPAddr.Anchor = AnchorStyles.Left;
            nudDNPAddr.Font = regular;
            nudDNPAddr.Location = new Point(92, 23);
            nudDNPAddr.Maximum = 65533M;
            nudDNPAddr.Minimum = 1M;
            nudDNPAddr.Name = "nudDNPAddr";
            nudDNPAddr.Size = new Size(67, 20);
            nudDNPAddr.TabIndex = 5;
            nudDNPAddr.Value = 1M;
            nudDNPAddr.ValueChanged += nudDNPAddr_ValueChanged;

            chkDNPClock.Anchor = AnchorStyles.Left;
            chkDNPClock.AutoSize = true;
            chkDNPClock.Font = regular;
            chkDNPClock.ForeColor = SystemColors.ControlText;
            chkDNPClock.Location = new Point(16, 83);
            chkDNPClock.Name = "chkDNPClock";
            chkDNPClock.Size = new Size(137, 17);
            chkDNPClock.TabIndex = 4;
            chkDNPClock.Text = "Use SCADA Master Clk";
            chkDNPClock.UseVisualStyleBackColor = true;
            chkDNPClock.CheckedChanged += chkDNPClock_CheckedChanged;

            lblDNPBaud.Anchor = AnchorStyles.Right;
            lblDNPBaud.AutoSize = true;
            lblDNPBaud.Font = regular;
            lblDNPBaud.ForeColor = SystemColors.ControlText;
            lblDNPBaud.Location = new Point(27, 51);
            lblDNPBaud.Name = "lblDNPBaud";
            lblDNPBaud.Size = new Size(58, NUM_DEADBAND_0);
            lblDNPBaud.TabIndex = 3;
            lblDNPBaud.Text = "Baud Rate";
            lblDNPBaud.TextAlign = ContentAlignment.MiddleRight;

            lblDNPAddr.Anchor = AnchorStyles.Right;
            lblDNPAddr.AutoSize = true;
            lblDNPAddr.Font = regular;
            lblDNPAddr.ForeColor = SystemColors.ControlText;
            lblDNPAddr.Location = new Point(40, 24);
            lblDNPAddr.Name = "lblDNPAddr";
            lblDNPAddr.Size = new Size(45, NUM_DEADBAND_0);
            lblDNPAddr.TabIndex = 2;
            lblDNPAddr.Text = "Address";
            lblDNPAddr.TextAlign = ContentAlignment.MiddleRight;

            cboDNPBaud.Anchor = AnchorStyles.Left;
            cboDNPBaud.Font = regular;
            cboDNPBaud.ForeColor = SystemColors.ControlText;
            cboDNPBaud.FormattingEnabled = true;
            cboDNPBaud.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            cboDNPBaud.Location = new Point(92, 49);
            cboDNPBaud.Name = "cboDNPBaud";
            cboDNPBaud.Size = new Size(67, 21);
            cboDNPBaud.TabIndex = 0;
            cboDNPBaud.Text = "9600";
            cboDNPBaud.SelectedIndexChanged += cboDNPBaud_SelectedIndexChanged;
            cboDNPBaud.KeyPress += cboDNPBaud_KeyPress;

            // Modbus communications
            gbxModbus.Controls.AddRange(new Control[] { nudModbusAddr, cboModbusBaud, lblModbusBaud, lblModbusAddr });
            gbxModbus.Font = scadaGroup;
            gbxModbus.ForeColor = Color.DarkRed;
            gbxModbus.Location = new Point(164, 337);
            gbxModbus.Name = "gbxModbus";
            gbxModbus.Size = new Size(196, 123);
            gbxModbus.TabIndex = 3;
            gbxModbus.TabStop = false;
            gbxModbus.Text = "Modbus Communications";

            nudModbusAddr.Anchor = AnchorStyles.Left;
            nudModbusAddr.Font = regular;
            nudModbusAddr.Location = new Point(92, 23);
            nudModbusAddr.Maximum = 253M;
            nudModbusAddr.Minimum = 1M;
            nudModbusAddr.Name = "nudModbusAddr";
            nudModbusAddr.Size = new Size(67, 20);
            nudModbusAddr.TabIndex = 4;
            nudModbusAddr.Value = 1M;
            nudModbusAddr.ValueChanged += nudModbusAddr_ValueChanged;

            cboModbusBaud.Anchor = AnchorStyles.Left;
            cboModbusBaud.Font = regular;
            cboModbusBaud.ForeColor = SystemColors.ControlText;
            cboModbusBaud.FormattingEnabled = true;
            cboModbusBaud.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            cboModbusBaud.Location = new Point(92, 49);
            cboModbusBaud.Name = "cboModbusBaud";
            cboModbusBaud.Size = new Size(67, 21);
            cboModbusBaud.TabIndex = 0;
            cboModbusBaud.Text = "9600";
            cboModbusBaud.SelectedIndexChanged += cboModbusBaud_SelectedIndexChanged;
            cboModbusBaud.KeyPress += cboModbusBaud_KeyPress;

            lblModbusBaud.Anchor = AnchorStyles.Right;
            lblModbusBaud.AutoSize = true;
            lblModbusBaud.Font = regular;
            lblModbusBaud.ForeColor = SystemColors.ControlText;
            lblModbusBaud.Location = new Point(27, 51);
            lblModbusBaud.Name = "lblModbusBaud";
            lblModbusBaud.RightToLeft = RightToLeft.No;
            lblModbusBaud.Size = new Size(58, NUM_DEADBAND_0);
            lblModbusBaud.TabIndex = 3;
            lblModbusBaud.Text = "Baud Rate";
            lblModbusBaud.TextAlign = ContentAlignment.MiddleRight;

            lblModbusAddr.Anchor = AnchorStyles.Right;
            lblModbusAddr.AutoSize = true;
            lblModbusAddr.Font = regular;
            lblModbusAddr.ForeColor = SystemColors.ControlText;
            lblModbusAddr.Location = new Point(40, 24);
            lblModbusAddr.Name = "lblModbusAddr";
            lblModbusAddr.RightToLeft = RightToLeft.No;
            lblModbusAddr.Size = new Size(45, NUM_DEADBAND_0);
            lblModbusAddr.TabIndex = 2;
            lblModbusAddr.Text = "Address";
            lblModbusAddr.TextAlign = ContentAlignment.MiddleRight;

            // Templates
            butSaveDNP.Anchor = AnchorStyles.Left;
            butSaveDNP.Location = new Point(20, 400);
            butSaveDNP.Name = "butSaveDNP";
            butSaveDNP.Size = new Size(138, 27);
            butSaveDNP.TabIndex = 2;
            butSaveDNP.Text = "Save DNP Template";
            butSaveDNP.UseVisualStyleBackColor = true;
            butSaveDNP.Click += butSaveDNP_Click;

            butLoadDNP.Anchor = AnchorStyles.Left;
            butLoadDNP.Location = new Point(20, 374);
            butLoadDNP.Name = "butLoadDNP";
            butLoadDNP.Size = new Size(138, 27);
            butLoadDNP.TabIndex = 1;
            butLoadDNP.Text = "Load DNP Template";
            butLoadDNP.UseVisualStyleBackColor = true;
            butLoadDNP.Click += butLoadDNP_Click;

            // Binary input map
            gbxBinaryMap.Controls.AddRange(new Control[] { lblBinaryNotMapped, lblBinaryMapped, butBinaryDown, butBinaryUp,
                                                           butBinaryAdd, butBinaryRemove, lstBinaryMap, lstBinaryNA });
            gbxBinaryMap.Font = scadaGroup;
            gbxBinaryMap.ForeColor = Color.DarkRed;
            gbxBinaryMap.Location = new Point(556, 15);
            gbxBinaryMap.Name = "gbxBinaryMap";
            gbxBinaryMap.Size = new Size(316, 316);
            gbxBinaryMap.TabIndex = 0;
            gbxBinaryMap.TabStop = false;
            gbxBinaryMap.Text = "DNP Binary Input Map";

            lblBinaryNotMapped.AutoSize = true;
            lblBinaryNotMapped.Font = mapLabel;
            lblBinaryNotMapped.Location = new Point(20, 23);
            lblBinaryNotMapped.Name = "lblBinaryNotMapped";
            lblBinaryNotMapped.Size = new Size(85, 16);
            lblBinaryNotMapped.TabIndex = MAX_DNP_BINARY_1;
            lblBinaryNotMapped.Text = "Not Mapped ";

            lblBinaryMapped.AutoSize = true;
            lblBinaryMapped.Font = mapLabel;
            lblBinaryMapped.Location = new Point(155, 23);
            lblBinaryMapped.Name = "lblBinaryMapped";
            lblBinaryMapped.Size = new Size(61, 16);
            lblBinaryMapped.TabIndex = FUSE;
            lblBinaryMapped.Text = "Mapped ";

            butBinaryDown.Font = arrow;
            butBinaryDown.Location = new Point(267, 278);
            butBinaryDown.Name = "butBinaryDown";
            butBinaryDown.Size = new Size(34, 24);
            butBinaryDown.TabIndex = 9;
            butBinaryDown.Text = "↓";
            butBinaryDown.UseVisualStyleBackColor = true;
            butBinaryDown.Click += butBinaryDown_Click;

            butBinaryUp.Font = arrow;
            butBinaryUp.Location = new Point(234, 278);
            butBinaryUp.Name = "butBinaryUp";
            butBinaryUp.Size = new Size(34, 24);
            butBinaryUp.TabIndex = 8;
            butBinaryUp.Text = "↑";
            butBinaryUp.UseVisualStyleBackColor = true;
            butBinaryUp.Click += butBinaryUp_Click;

            butBinaryAdd.Font = arrow;
            butBinaryAdd.Location = new Point(92, 278);
            butBinaryAdd.Name = "butBinaryAdd";
            butBinaryAdd.Size = new Size(34, 24);
            butBinaryAdd.TabIndex = 7;
            butBinaryAdd.Text = "→";
            butBinaryAdd.UseVisualStyleBackColor = true;
            butBinaryAdd.Click += butBinaryAdd_Click;

            butBinaryRemove.Font = arrow;
            butBinaryRemove.Location = new Point(175, 278);
            butBinaryRemove.Name = "butBinaryRemove";
            butBinaryRemove.Size = new Size(34, 24);
            butBinaryRemove.TabIndex = 6;
            butBinaryRemove.Text = "←";
            butBinaryRemove.UseVisualStyleBackColor = true;
            butBinaryRemove.Click += butBinaryRemove_Click;

            lstBinaryMap.Font = regular;
            lstBinaryMap.FormattingEnabled = true;
            lstBinaryMap.Location = new Point(156, 43);
            lstBinaryMap.Name = "lstBinaryMap";
            lstBinaryMap.SelectionMode = SelectionMode.MultiExtended;
            lstBinaryMap.Size = new Size(145, 225);
            lstBinaryMap.TabIndex = 1;

            lstBinaryNA.Font = regular;
            lstBinaryNA.FormattingEnabled = true;
            lstBinaryNA.Items.AddRange(new object[] { "Switch Status", "Remote Mode", "Delta V Learning", "Neutral Status",
                                                      "Anti-Oscillate Disable", "Manual Status", "Switch Failure Lockout",
                                                      "Return to Auto", "Discharge Delay 5/10", "Blown Fuse Lockout",
                                                      "Oscillation Lockout" });
            lstBinaryNA.Location = new Point(21, 43);
            lstBinaryNA.Name = "lstBinaryNA";
            lstBinaryNA.SelectionMode = SelectionMode.MultiExtended;
            lstBinaryNA.Size = new Size(129, 225);
            lstBinaryNA.TabIndex = 0;

            // Analog input map
            gbxAnalogMap.Controls.AddRange(new Control[] { lblAnalogNotMapped, lblAnalogMapped, butAnalogDown, butAnalogUp,
                                                           butAnalogAdd, butAnalogRemove, lstAnalogMap, lstAnalogNA });
            gbxAnalogMap.Font = scadaGroup;
            gbxAnalogMap.ForeColor = Color.DarkRed;
            gbxAnalogMap.Location = new Point(234, 15);
            gbxAnalogMap.Name = "gbxAnalogMap";
            gbxAnalogMap.Size = new Size(316, 316);
            gbxAnalogMap.TabIndex = 0;
            gbxAnalogMap.TabStop = false;
            gbxAnalogMap.Text = "DNP Analog Input Map";

            lblAnalogNotMapped.AutoSize = true;
            lblAnalogNotMapped.Font = mapLabel;
            lblAnalogNotMapped.Location = new Point(FUSE, 23);
            lblAnalogNotMapped.Name = "lblAnalogNotMapped";
            lblAnalogNotMapped.Size = new Size(85, 16);
            lblAnalogNotMapped.TabIndex = 7;
            lblAnalogNotMapped.Text = "Not Mapped ";

            lblAnalogMapped.AutoSize = true;
            lblAnalogMapped.Font = mapLabel;
            lblAnalogMapped.Location = new Point(159, 23);
            lblAnalogMapped.Name = "lblAnalogMapped";
            lblAnalogMapped.Size = new Size(61, 16);
            lblAnalogMapped.TabIndex = 6;
            lblAnalogMapped.Text = "Mapped ";
        }
    }
}
