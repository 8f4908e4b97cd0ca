/*
 * Sets layout, defaults and limits for the capacitor-bank limit spinners, the Control On and
 * Control Override radio groups, and the SCADA tab's DNP/Modbus settings and point-map lists, and
 * hooks most inputs to change handlers.
 */
using C1.Win.C1TrueDBGrid;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Deployment.Application;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Net.Mail;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Timers;
using System.Windows.Forms;

namespace VAr_Min_Companion_Software
{
     public partial class frmVArMin : System.Windows.Forms.Form, Infrastructure.IDpiAwareLayout
    {
        /// <summary>
        /// The controls it configures must already be constructed, since it only sets their
        /// properties, adds children to group boxes and panels, and subscribes event handlers.
        /// </summary>
        private void InitializeComponentPart5()
        {
            // nudVoltUnder
            // 
            this.nudVoltUnder.Location = new System.Drawing.Point(138, 97);
            this.nudVoltUnder.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudVoltUnder.Name = "nudVoltUnder";
            this.nudVoltUnder.Size = new System.Drawing.Size(50, 20);
            this.nudVoltUnder.TabIndex = 44;
            this.nudVoltUnder.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudVoltUnder.Value = new decimal(new int[] {
            119,
            0,
            0,
            0});
            this.nudVoltUnder.ValueChanged += new System.EventHandler(this.nudVoltUnder_ValueChanged);
            // 
            // lblMilitary2
            // 
            this.lblMilitary2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMilitary2.AutoSize = true;
            this.lblMilitary2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMilitary2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMilitary2.Location = new System.Drawing.Point(194, 157);
            this.lblMilitary2.Name = "lblMilitary2";
            this.lblMilitary2.Size = new System.Drawing.Size(39, NUM_DEADBAND_0);
            this.lblMilitary2.TabIndex = 34;
            this.lblMilitary2.Text = "Military";
            // 
            // nudVoltOver
            // 
            this.nudVoltOver.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudVoltOver.DecimalPlaces = 1;
            this.nudVoltOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudVoltOver.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudVoltOver.Location = new System.Drawing.Point(138, 73);
            this.nudVoltOver.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudVoltOver.Name = "nudVoltOver";
            this.nudVoltOver.Size = new System.Drawing.Size(50, 20);
            this.nudVoltOver.TabIndex = 43;
            this.nudVoltOver.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudVoltOver.Value = new decimal(new int[] {
            130,
            0,
            0,
            0});
            this.nudVoltOver.ValueChanged += new System.EventHandler(this.nudVoltOver_ValueChanged);
            // 
            // lblTimeOff
            // 
            this.lblTimeOff.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTimeOff.AutoSize = true;
            this.lblTimeOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTimeOff.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTimeOff.Location = new System.Drawing.Point(20, 157);
            this.lblTimeOff.Name = "lblTimeOff";
            this.lblTimeOff.Size = new System.Drawing.Size(72, NUM_DEADBAND_0);
            this.lblTimeOff.TabIndex = 33;
            this.lblTimeOff.Text = "Turn-Off Time";
            this.lblTimeOff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMilitary1
            // 
            this.lblMilitary1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMilitary1.AutoSize = true;
            this.lblMilitary1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMilitary1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMilitary1.Location = new System.Drawing.Point(194, 133);
            this.lblMilitary1.Name = "lblMilitary1";
            this.lblMilitary1.Size = new System.Drawing.Size(39, NUM_DEADBAND_0);
            this.lblMilitary1.TabIndex = 31;
            this.lblMilitary1.Text = "Military";
            // 
            // nudCloseAt
            // 
            this.nudCloseAt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudCloseAt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudCloseAt.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudCloseAt.Location = new System.Drawing.Point(138, 43);
            this.nudCloseAt.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudCloseAt.Name = "nudCloseAt";
            this.nudCloseAt.Size = new System.Drawing.Size(50, 20);
            this.nudCloseAt.TabIndex = 42;
            this.nudCloseAt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudCloseAt.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.nudCloseAt.ValueChanged += new System.EventHandler(this.nudCloseAt_ValueChanged);
            // 
            // lblTimeOn
            // 
            this.lblTimeOn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTimeOn.AutoSize = true;
            this.lblTimeOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTimeOn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTimeOn.Location = new System.Drawing.Point(20, 133);
            this.lblTimeOn.Name = "lblTimeOn";
            this.lblTimeOn.Size = new System.Drawing.Size(72, NUM_DEADBAND_0);
            this.lblTimeOn.TabIndex = 30;
            this.lblTimeOn.Text = "Turn-On Time";
            this.lblTimeOn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVolt2
            // 
            this.lblVolt2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVolt2.AutoSize = true;
            this.lblVolt2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVolt2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblVolt2.Location = new System.Drawing.Point(194, 103);
            this.lblVolt2.Name = "lblVolt2";
            this.lblVolt2.Size = new System.Drawing.Size(30, NUM_DEADBAND_0);
            this.lblVolt2.TabIndex = 28;
            this.lblVolt2.Text = "Volts";
            // 
            // lblVoltUnder
            // 
            this.lblVoltUnder.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVoltUnder.AutoSize = true;
            this.lblVoltUnder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVoltUnder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblVoltUnder.Location = new System.Drawing.Point(20, 103);
            this.lblVoltUnder.Name = "lblVoltUnder";
            this.lblVoltUnder.Size = new System.Drawing.Size(99, NUM_DEADBAND_0);
            this.lblVoltUnder.TabIndex = 27;
            this.lblVoltUnder.Text = "Voltage Lower Limit";
            this.lblVoltUnder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVolt1
            // 
            this.lblVolt1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVolt1.AutoSize = true;
            this.lblVolt1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVolt1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblVolt1.Location = new System.Drawing.Point(194, 80);
            this.lblVolt1.Name = "lblVolt1";
            this.lblVolt1.Size = new System.Drawing.Size(30, NUM_DEADBAND_0);
            this.lblVolt1.TabIndex = 25;
            this.lblVolt1.Text = "Volts";
            // 
            // lblVoltOver
            // 
            this.lblVoltOver.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVoltOver.AutoSize = true;
            this.lblVoltOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVoltOver.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblVoltOver.Location = new System.Drawing.Point(20, 80);
            this.lblVoltOver.Name = "lblVoltOver";
            this.lblVoltOver.Size = new System.Drawing.Size(99, NUM_DEADBAND_0);
            this.lblVoltOver.TabIndex = 24;
            this.lblVoltOver.Text = "Voltage Upper Limit";
            this.lblVoltOver.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblkVAr2
            // 
            this.lblkVAr2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblkVAr2.AutoSize = true;
            this.lblkVAr2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblkVAr2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblkVAr2.Location = new System.Drawing.Point(194, 50);
            this.lblkVAr2.Name = "lblkVAr2";
            this.lblkVAr2.Size = new System.Drawing.Size(30, NUM_DEADBAND_0);
            this.lblkVAr2.TabIndex = 22;
            this.lblkVAr2.Text = "kVAr";
            // 
            // lblAt
            // 
            this.lblAt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAt.AutoSize = true;
            this.lblAt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAt.Location = new System.Drawing.Point(20, 50);
            this.lblAt.Name = "lblAt";
            this.lblAt.Size = new System.Drawing.Size(45, NUM_DEADBAND_0);
            this.lblAt.TabIndex = 21;
            this.lblAt.Text = "Close at";
            this.lblAt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblkVAr1
            // 
            this.lblkVAr1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblkVAr1.AutoSize = true;
            this.lblkVAr1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblkVAr1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblkVAr1.Location = new System.Drawing.Point(194, 27);
            this.lblkVAr1.Name = "lblkVAr1";
            this.lblkVAr1.Size = new System.Drawing.Size(30, NUM_DEADBAND_0);
            this.lblkVAr1.TabIndex = 19;
            this.lblkVAr1.Text = "kVAr";
            // 
            // lblBank
            // 
            this.lblBank.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBank.AutoSize = true;
            this.lblBank.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBank.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblBank.Location = new System.Drawing.Point(20, 27);
            this.lblBank.Name = "lblBank";
            this.lblBank.Size = new System.Drawing.Size(80, NUM_DEADBAND_0);
            this.lblBank.TabIndex = 18;
            this.lblBank.Text = "Capacitor Bank";
            this.lblBank.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbxOveride
            // 
            this.gbxOveride.AutoSize = true;
            this.gbxOveride.Controls.Add(this.rbOdowvolt);
            this.gbxOveride.Controls.Add(this.rbOvolt);
            this.gbxOveride.Controls.Add(this.rbOdow);
            this.gbxOveride.Controls.Add(this.rbOnone);
            this.gbxOveride.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxOveride.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxOveride.Location = new System.Drawing.Point(15, 215);
            this.gbxOveride.Name = "gbxOveride";
            this.gbxOveride.Size = new System.Drawing.Size(170, 141);
            this.gbxOveride.TabIndex = 15;
            this.gbxOveride.TabStop = false;
            this.gbxOveride.Text = "Control Override";
            // 
            // rbOdowvolt
            // 
            this.rbOdowvolt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbOdowvolt.AutoSize = true;
            this.rbOdowvolt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbOdowvolt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbOdowvolt.Location = new System.Drawing.Point(MAX_DNP_BINARY, 95);
            this.rbOdowvolt.Name = "rbOdowvolt";
            this.rbOdowvolt.Size = new System.Drawing.Size(100, 17);
            this.rbOdowvolt.TabIndex = 3;
            this.rbOdowvolt.Text = "DOW + Voltage";
            this.rbOdowvolt.UseVisualStyleBackColor = true;
            this.rbOdowvolt.CheckedChanged += new System.EventHandler(this.rbOdowvolt_CheckedChanged);
            // 
            // rbOvolt
            // 
            this.rbOvolt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbOvolt.AutoSize = true;
            this.rbOvolt.Checked = true;
            this.rbOvolt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbOvolt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbOvolt.Location = new System.Drawing.Point(MAX_DNP_BINARY, 77);
            this.rbOvolt.Name = "rbOvolt";
            this.rbOvolt.Size = new System.Drawing.Size(61, 17);
            this.rbOvolt.TabIndex = 2;
            this.rbOvolt.TabStop = true;
            this.rbOvolt.Text = "Voltage";
            this.rbOvolt.UseVisualStyleBackColor = true;
            this.rbOvolt.CheckedChanged += new System.EventHandler(this.rbOvolt_CheckedChanged);
            // 
            // rbOdow
            // 
            this.rbOdow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbOdow.AutoSize = true;
            this.rbOdow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbOdow.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbOdow.Location = new System.Drawing.Point(MAX_DNP_BINARY, 59);
            this.rbOdow.Name = "rbOdow";
            this.rbOdow.Size = new System.Drawing.Size(52, 17);
            this.rbOdow.TabIndex = 1;
            this.rbOdow.Text = "DOW";
            this.rbOdow.UseVisualStyleBackColor = true;
            this.rbOdow.CheckedChanged += new System.EventHandler(this.rbOdow_CheckedChanged);
            // 
            // rbOnone
            // 
            this.rbOnone.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbOnone.AutoSize = true;
            this.rbOnone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbOnone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbOnone.Location = new System.Drawing.Point(MAX_DNP_BINARY, 42);
            this.rbOnone.Name = "rbOnone";
            this.rbOnone.Size = new System.Drawing.Size(51, 17);
            this.rbOnone.TabIndex = 0;
            this.rbOnone.Text = "None";
            this.rbOnone.UseVisualStyleBackColor = true;
            this.rbOnone.CheckedChanged += new System.EventHandler(this.rbOnone_CheckedChanged);
            // 
            // gbxControl
            // 
            this.gbxControl.AutoSize = true;
            this.gbxControl.Controls.Add(this.rbCtemptime);
            this.gbxControl.Controls.Add(this.rbCfastV);
            this.gbxControl.Controls.Add(this.rbCalgorithm);
            this.gbxControl.Controls.Add(this.rbCvolt);
            this.gbxControl.Controls.Add(this.rbCtimetemp);
            this.gbxControl.Controls.Add(this.rbCtemp);
            this.gbxControl.Controls.Add(this.rbCtime);
            this.gbxControl.Controls.Add(this.rbCkVAr);
            this.gbxControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxControl.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxControl.Location = new System.Drawing.Point(15, 31);
            this.gbxControl.Name = "gbxControl";
            this.gbxControl.Size = new System.Drawing.Size(164, 205);
            this.gbxControl.TabIndex = 14;
            this.gbxControl.TabStop = false;
            this.gbxControl.Text = "Control On";
            // 
            // rbCtemptime
            // 
            this.rbCtemptime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbCtemptime.AutoSize = true;
            this.rbCtemptime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCtemptime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbCtemptime.Location = new System.Drawing.Point(MAX_DNP_BINARY, 105);
            this.rbCtemptime.Name = "rbCtemptime";
            this.rbCtemptime.Size = new System.Drawing.Size(84, 17);
            this.rbCtemptime.TabIndex = 7;
            this.rbCtemptime.Text = "Temp - Time";
            this.rbCtemptime.UseVisualStyleBackColor = true;
            this.rbCtemptime.CheckedChanged += new System.EventHandler(this.rbCtemptime_CheckedChanged);
            // 
            // rbCfastV
            // 
            this.rbCfastV.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbCfastV.AutoSize = true;
            this.rbCfastV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCfastV.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbCfastV.Location = new System.Drawing.Point(MAX_DNP_BINARY, 141);
            this.rbCfastV.Name = "rbCfastV";
            this.rbCfastV.Size = new System.Drawing.Size(84, 17);
            this.rbCfastV.TabIndex = 6;
            this.rbCfastV.Text = "Fast Voltage";
            this.rbCfastV.UseVisualStyleBackColor = true;
            // 
            // rbCalgorithm
            // 
            this.rbCalgorithm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbCalgorithm.AutoSize = true;
            this.rbCalgorithm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCalgorithm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbCalgorithm.Location = new System.Drawing.Point(MAX_DNP_BINARY, 158);
            this.rbCalgorithm.Name = "rbCalgorithm";
            this.rbCalgorithm.Size = new System.Drawing.Size(93, 17);
            this.rbCalgorithm.TabIndex = 5;
            this.rbCalgorithm.Text = "User Algorithm";
            this.rbCalgorithm.UseVisualStyleBackColor = true;
            this.rbCalgorithm.CheckedChanged += new System.EventHandler(this.rbCalgorithm_CheckedChanged);
            // 
            // rbCvolt
            // 
            this.rbCvolt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbCvolt.AutoSize = true;
            this.rbCvolt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCvolt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbCvolt.Location = new System.Drawing.Point(MAX_DNP_BINARY, 123);
            this.rbCvolt.Name = "rbCvolt";
            this.rbCvolt.Size = new System.Drawing.Size(61, 17);
            this.rbCvolt.TabIndex = 4;
            this.rbCvolt.Text = "Voltage";
            this.rbCvolt.UseVisualStyleBackColor = true;
            this.rbCvolt.CheckedChanged += new System.EventHandler(this.rbCvolt_CheckedChanged);
            // 
            // rbCtimetemp
            // 
            this.rbCtimetemp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbCtimetemp.AutoSize = true;
            this.rbCtimetemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCtimetemp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbCtimetemp.Location = new System.Drawing.Point(MAX_DNP_BINARY, 88);
            this.rbCtimetemp.Name = "rbCtimetemp";
            this.rbCtimetemp.Size = new System.Drawing.Size(84, 17);
            this.rbCtimetemp.TabIndex = 3;
            this.rbCtimetemp.Text = "Time - Temp";
            this.rbCtimetemp.UseVisualStyleBackColor = true;
            this.rbCtimetemp.CheckedChanged += new System.EventHandler(this.rbCtimetemp_CheckedChanged);
            // 
            // rbCtemp
            // 
            this.rbCtemp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbCtemp.AutoSize = true;
            this.rbCtemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCtemp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbCtemp.Location = new System.Drawing.Point(MAX_DNP_BINARY, 71);
            this.rbCtemp.Name = "rbCtemp";
            this.rbCtemp.Size = new System.Drawing.Size(52, 17);
            this.rbCtemp.TabIndex = 2;
            this.rbCtemp.Text = "Temp";
            this.rbCtemp.UseVisualStyleBackColor = true;
            this.rbCtemp.CheckedChanged += new System.EventHandler(this.rbCtemp_CheckedChanged);
            // 
            // rbCtime
            // 
            this.rbCtime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbCtime.AutoSize = true;
            this.rbCtime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCtime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbCtime.Location = new System.Drawing.Point(MAX_DNP_BINARY, 53);
            this.rbCtime.Name = "rbCtime";
            this.rbCtime.Size = new System.Drawing.Size(48, 17);
            this.rbCtime.TabIndex = 1;
            this.rbCtime.Text = "Time";
            this.rbCtime.UseVisualStyleBackColor = true;
            this.rbCtime.CheckedChanged += new System.EventHandler(this.rbCtime_CheckedChanged);
            // 
            // rbCkVAr
            // 
            this.rbCkVAr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbCkVAr.AutoSize = true;
            this.rbCkVAr.Checked = true;
            this.rbCkVAr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCkVAr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbCkVAr.Location = new System.Drawing.Point(MAX_DNP_BINARY, 36);
            this.rbCkVAr.Name = "rbCkVAr";
            this.rbCkVAr.Size = new System.Drawing.Size(48, 17);
            this.rbCkVAr.TabIndex = 0;
            this.rbCkVAr.TabStop = true;
            this.rbCkVAr.Text = "kVAr";
            this.tipAlgorithm.SetToolTip(this.rbCkVAr, "kVAr is an invalid \'Control On\' parameter when \'No Current Sensor\' is selected.");
            this.rbCkVAr.UseVisualStyleBackColor = true;
            this.rbCkVAr.CheckedChanged += new System.EventHandler(this.rbCkVAr_CheckedChanged);
            // 
            // tabSCADA
            // 
            this.tabSCADA.BackColor = System.Drawing.SystemColors.Control;
            this.tabSCADA.Controls.Add(this.pnlDNPMaps);
            this.tabSCADA.Location = new System.Drawing.Point(4, 22);
            this.tabSCADA.Name = "tabSCADA";
            this.tabSCADA.Padding = new System.Windows.Forms.Padding(3);
            this.tabSCADA.Size = new System.Drawing.Size(951, 549);
            this.tabSCADA.TabIndex = 6;
            this.tabSCADA.Text = "SCADA";
            this.tabSCADA.Click += new System.EventHandler(this.tabSCADA_Click);
            // 
            // pnlDNPMaps
            // 
            this.pnlDNPMaps.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlDNPMaps.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDNPMaps.Controls.Add(this.butLoadDNPDefaults);
            this.pnlDNPMaps.Controls.Add(this.butSendParmsScada);
            this.pnlDNPMaps.Controls.Add(this.gbxDNP);
            this.pnlDNPMaps.Controls.Add(this.gbxModbus);
            this.pnlDNPMaps.Controls.Add(this.butSaveDNP);
            this.pnlDNPMaps.Controls.Add(this.butLoadDNP);
            this.pnlDNPMaps.Controls.Add(this.gbxBinaryMap);
            this.pnlDNPMaps.Controls.Add(this.gbxAnalogMap);
            this.pnlDNPMaps.Controls.Add(this.lblNA);
            this.pnlDNPMaps.Controls.Add(this.gbxDeadband);
            this.pnlDNPMaps.Location = new System.Drawing.Point(15, 15);
            this.pnlDNPMaps.Name = "pnlDNPMaps";
            this.pnlDNPMaps.Size = new System.Drawing.Size(888, 485);
            this.pnlDNPMaps.TabIndex = 0;
            // 
            // butLoadDNPDefaults
            // 
            this.butLoadDNPDefaults.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.butLoadDNPDefaults.Location = new System.Drawing.Point(20, 349);
            this.butLoadDNPDefaults.Name = "butLoadDNPDefaults";
            this.butLoadDNPDefaults.Size = new System.Drawing.Size(138, 28);
            this.butLoadDNPDefaults.TabIndex = 15;
            this.butLoadDNPDefaults.Text = "Load DNP Defaults";
            this.butLoadDNPDefaults.UseVisualStyleBackColor = true;
            this.butLoadDNPDefaults.Click += new System.EventHandler(this.butLoadDNPDefaults_Click);
            // 
            // butSendParmsScada
            // 
            this.butSendParmsScada.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.butSendParmsScada.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butSendParmsScada.ForeColor = System.Drawing.SystemColors.ControlText;
            this.butSendParmsScada.Location = new System.Drawing.Point(20, 445);
            this.butSendParmsScada.Name = "butSendParmsScada";
            this.butSendParmsScada.Size = new System.Drawing.Size(138, 27);
            this.butSendParmsScada.TabIndex = 14;
            this.butSendParmsScada.Text = "Send Parameters";
            this.butSendParmsScada.UseVisualStyleBackColor = true;
            this.butSendParmsScada.Click += new System.EventHandler(this.butSendParmsScada_Click);
            // 
            // gbxDNP
            // 
            this.gbxDNP.Controls.Add(this.chkUnsol);
            this.gbxDNP.Controls.Add(this.nudRetryDly);
            this.gbxDNP.Controls.Add(this.lblRetryDly);
            this.gbxDNP.Controls.Add(this.nudNotifyDly);
            this.gbxDNP.Controls.Add(this.lblNotifyDly);
            this.gbxDNP.Controls.Add(this.nudUnsolAddr);
            this.gbxDNP.Controls.Add(this.lblUnsolAddr);
            this.gbxDNP.Controls.Add(this.nudMinEvents);
            this.gbxDNP.Controls.Add(this.lblMinEvents);
            this.gbxDNP.Controls.Add(this.nudAIclass);
            this.gbxDNP.Controls.Add(this.lblAIclass);
            this.gbxDNP.Controls.Add(this.nudBIclass);
            this.gbxDNP.Controls.Add(this.lblBIclass);
            this.gbxDNP.Controls.Add(this.nudDNPAddr);
            this.gbxDNP.Controls.Add(this.chkDNPClock);
            this.gbxDNP.Controls.Add(this.lblDNPBaud);
            this.gbxDNP.Controls.Add(this.lblDNPAddr);
            this.gbxDNP.Controls.Add(this.cboDNPBaud);
            this.gbxDNP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold);
            this.gbxDNP.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxDNP.Location = new System.Drawing.Point(366, 345);
            this.gbxDNP.Name = "gbxDNP";
            this.gbxDNP.Size = new System.Drawing.Size(506, 126);
            this.gbxDNP.TabIndex = 4;
            this.gbxDNP.TabStop = false;
            this.gbxDNP.Text = "DNP Communications";
            // 
            // chkUnsol
            // 
            this.chkUnsol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkUnsol.AutoSize = true;
            this.chkUnsol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkUnsol.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkUnsol.Location = new System.Drawing.Point(201, 23);
            this.chkUnsol.Name = "chkUnsol";
            this.chkUnsol.Size = new System.Drawing.Size(151, 17);
            this.chkUnsol.TabIndex = 18;
            this.chkUnsol.Text = "Use Unsolicited Response";
            this.chkUnsol.UseVisualStyleBackColor = true;
            this.chkUnsol.CheckedChanged += new System.EventHandler(this.chkUnsol_CheckedChanged);
            // 
            // nudRetryDly
            // 
            this.nudRetryDly.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudRetryDly.Enabled = false;
            this.nudRetryDly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudRetryDly.Location = new System.Drawing.Point(297, 99);
            this.nudRetryDly.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudRetryDly.Name = "nudRetryDly";
            this.nudRetryDly.Size = new System.Drawing.Size(52, 20);
            this.nudRetryDly.TabIndex = 17;
            this.tipScada.SetToolTip(this.nudRetryDly, "URBE retry timeout");
            this.nudRetryDly.ValueChanged += new System.EventHandler(this.nudRetryDly_ValueChanged);
            // 
            // lblRetryDly
            // 
            this.lblRetryDly.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblRetryDly.AutoSize = true;
            this.lblRetryDly.Enabled = false;
            this.lblRetryDly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRetryDly.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRetryDly.Location = new System.Drawing.Point(203, 103);
            this.lblRetryDly.Name = "lblRetryDly";
            this.lblRetryDly.Size = new System.Drawing.Size(84, NUM_DEADBAND_0);
            this.lblRetryDly.TabIndex = 16;
            this.lblRetryDly.Text = "Retry Delay Sec";
            this.lblRetryDly.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudNotifyDly
            // 
            this.nudNotifyDly.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudNotifyDly.Enabled = false;
            this.nudNotifyDly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudNotifyDly.Location = new System.Drawing.Point(297, 73);
            this.nudNotifyDly.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudNotifyDly.Name = "nudNotifyDly";
            this.nudNotifyDly.Size = new System.Drawing.Size(52, 20);
            this.nudNotifyDly.TabIndex = 15;
            this.tipScada.SetToolTip(this.nudNotifyDly, "URBE max time before sending");
            this.nudNotifyDly.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudNotifyDly.ValueChanged += new System.EventHandler(this.nudNotifyDly_ValueChanged);
            // 
            // lblNotifyDly
            // 
            this.lblNotifyDly.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblNotifyDly.AutoSize = true;
            this.lblNotifyDly.Enabled = false;
            this.lblNotifyDly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotifyDly.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNotifyDly.Location = new System.Drawing.Point(203, 76);
            this.lblNotifyDly.Name = "lblNotifyDly";
            this.lblNotifyDly.Size = new System.Drawing.Size(86, NUM_DEADBAND_0);
            this.lblNotifyDly.TabIndex = 14;
            this.lblNotifyDly.Text = "Notify Delay Sec";
            this.lblNotifyDly.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudUnsolAddr
            // 
            this.nudUnsolAddr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudUnsolAddr.Enabled = false;
            this.nudUnsolAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudUnsolAddr.Location = new System.Drawing.Point(297, 47);
            this.nudUnsolAddr.Maximum = new decimal(new int[] {
            65533,
            0,
            0,
            0});
            this.nudUnsolAddr.Name = "nudUnsolAddr";
            this.nudUnsolAddr.Size = new System.Drawing.Size(52, 20);
            this.nudUnsolAddr.TabIndex = NUM_DEADBAND_0;
            this.tipScada.SetToolTip(this.nudUnsolAddr, "URBE DNP destination");
            this.nudUnsolAddr.Value = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.nudUnsolAddr.ValueChanged += new System.EventHandler(this.nudUnsolAddr_ValueChanged);
            // 
            // lblUnsolAddr
            // 
            this.lblUnsolAddr.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblUnsolAddr.AutoSize = true;
            this.lblUnsolAddr.Enabled = false;
            this.lblUnsolAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnsolAddr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblUnsolAddr.Location = new System.Drawing.Point(203, 50);
            this.lblUnsolAddr.Name = "lblUnsolAddr";
            this.lblUnsolAddr.Size = new System.Drawing.Size(84, NUM_DEADBAND_0);
            this.lblUnsolAddr.TabIndex = MAX_DNP_BINARY;
            this.lblUnsolAddr.Text = "Unsolicited Addr";
            this.lblUnsolAddr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudMinEvents
            // 
            this.nudMinEvents.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudMinEvents.Enabled = false;
            this.nudMinEvents.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudMinEvents.Location = new System.Drawing.Point(446, 99);
            this.nudMinEvents.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudMinEvents.Name = "nudMinEvents";
            this.nudMinEvents.Size = new System.Drawing.Size(38, 20);
            this.nudMinEvents.TabIndex = MAX_DNP_BINARY_1;
            this.tipScada.SetToolTip(this.nudMinEvents, "URBE max events before sending");
            this.nudMinEvents.Value = new decimal(new int[] {
            FUSE,
            0,
            0,
            0});
            this.nudMinEvents.ValueChanged += new System.EventHandler(this.nudMinEvents_ValueChanged);
            // 
            // lblMinEvents
            // 
            this.lblMinEvents.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblMinEvents.AutoSize = true;
            this.lblMinEvents.Enabled = false;
            this.lblMinEvents.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinEvents.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMinEvents.Location = new System.Drawing.Point(384, 103);
            this.lblMinEvents.Name = "lblMinEvents";
            this.lblMinEvents.Size = new System.Drawing.Size(60, NUM_DEADBAND_0);
            this.lblMinEvents.TabIndex = FUSE;
            this.lblMinEvents.Text = "Min Events";
            this.lblMinEvents.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudAIclass
            // 
            this.nudAIclass.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudAIclass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudAIclass.Location = new System.Drawing.Point(446, 73);
            this.nudAIclass.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudAIclass.Name = "nudAIclass";
            this.nudAIclass.Size = new System.Drawing.Size(38, 20);
            this.nudAIclass.TabIndex = 9;
            this.tipScada.SetToolTip(this.nudAIclass, "RBE analog input class");
            this.nudAIclass.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudAIclass.ValueChanged += new System.EventHandler(this.nudAIclass_ValueChanged);
            // 
            // lblAIclass
            // 
            this.lblAIclass.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblAIclass.AutoSize = true;
            this.lblAIclass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIclass.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAIclass.Location = new System.Drawing.Point(384, 76);
            this.lblAIclass.Name = "lblAIclass";
            this.lblAIclass.Size = new System.Drawing.Size(45, NUM_DEADBAND_0);
            this.lblAIclass.TabIndex = 8;
            this.lblAIclass.Text = "AI Class";
            this.lblAIclass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudBIclass
            // 
            this.nudBIclass.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudBIclass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudBIclass.Location = new System.Drawing.Point(446, 46);
            this.nudBIclass.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudBIclass.Name = "nudBIclass";
            this.nudBIclass.Size = new System.Drawing.Size(38, 20);
            this.nudBIclass.TabIndex = 7;
            this.tipScada.SetToolTip(this.nudBIclass, "RBE binary input class");
            this.nudBIclass.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBIclass.ValueChanged += new System.EventHandler(this.nudBIclass_ValueChanged);
            // 
            // lblBIclass
            // 
            this.lblBIclass.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblBIclass.AutoSize = true;
            this.lblBIclass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBIclass.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblBIclass.Location = new System.Drawing.Point(384, 49);
            this.lblBIclass.Name = "lblBIclass";
            this.lblBIclass.Size = new System.Drawing.Size(45, NUM_DEADBAND_0);
            this.lblBIclass.TabIndex = 6;
            this.lblBIclass.Text = "BI Class";
            this.lblBIclass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudDNPAddr
            // 
            this.nudDNPAddr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudDNPAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudDNPAddr.Location = new System.Drawing.Point(92, 23);
            this.nudDNPAddr.Maximum = new decimal(new int[] {
            65533,
            0,
            0,
            0});
            this.nudDNPAddr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDNPAddr.Name = "nudDNPAddr";
            this.nudDNPAddr.Size = new System.Drawing.Size(67, 20);
            this.nudDNPAddr.TabIndex = 5;
            this.nudDNPAddr.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDNPAddr.ValueChanged += new System.EventHandler(this.nudDNPAddr_ValueChanged);
            // 
            // chkDNPClock
            // 
            this.chkDNPClock.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkDNPClock.AutoSize = true;
            this.chkDNPClock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkDNPClock.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkDNPClock.Location = new System.Drawing.Point(16, 85);
            this.chkDNPClock.Name = "chkDNPClock";
            this.chkDNPClock.Size = new System.Drawing.Size(137, 17);
            this.chkDNPClock.TabIndex = 4;
            this.chkDNPClock.Text = "Use SCADA Master Clk";
            this.chkDNPClock.UseVisualStyleBackColor = true;
            this.chkDNPClock.CheckedChanged += new System.EventHandler(this.chkDNPClock_CheckedChanged);
            // 
            // lblDNPBaud
            // 
            this.lblDNPBaud.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDNPBaud.AutoSize = true;
            this.lblDNPBaud.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDNPBaud.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDNPBaud.Location = new System.Drawing.Point(27, 52);
            this.lblDNPBaud.Name = "lblDNPBaud";
            this.lblDNPBaud.Size = new System.Drawing.Size(58, NUM_DEADBAND_0);
            this.lblDNPBaud.TabIndex = 3;
            this.lblDNPBaud.Text = "Baud Rate";
            this.lblDNPBaud.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDNPAddr
            // 
            this.lblDNPAddr.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDNPAddr.AutoSize = true;
            this.lblDNPAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDNPAddr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDNPAddr.Location = new System.Drawing.Point(40, 25);
            this.lblDNPAddr.Name = "lblDNPAddr";
            this.lblDNPAddr.Size = new System.Drawing.Size(45, NUM_DEADBAND_0);
            this.lblDNPAddr.TabIndex = 2;
            this.lblDNPAddr.Text = "Address";
            this.lblDNPAddr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboDNPBaud
            // 
            this.cboDNPBaud.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboDNPBaud.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboDNPBaud.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cboDNPBaud.FormattingEnabled = true;
            this.cboDNPBaud.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cboDNPBaud.Location = new System.Drawing.Point(92, 50);
            this.cboDNPBaud.Name = "cboDNPBaud";
            this.cboDNPBaud.Size = new System.Drawing.Size(65, 21);
            this.cboDNPBaud.TabIndex = 0;
            this.cboDNPBaud.Text = "9600";
            this.cboDNPBaud.SelectedIndexChanged += new System.EventHandler(this.cboDNPBaud_SelectedIndexChanged);
            this.cboDNPBaud.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboDNPBaud_KeyPress);
            // 
            // gbxModbus
            // 
            this.gbxModbus.Controls.Add(this.nudModbusAddr);
            this.gbxModbus.Controls.Add(this.cboModbusBaud);
            this.gbxModbus.Controls.Add(this.lblModbusBaud);
            this.gbxModbus.Controls.Add(this.lblModbusAddr);
            this.gbxModbus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold);
            this.gbxModbus.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxModbus.Location = new System.Drawing.Point(164, 345);
            this.gbxModbus.Name = "gbxModbus";
            this.gbxModbus.Size = new System.Drawing.Size(196, 126);
            this.gbxModbus.TabIndex = 3;
            this.gbxModbus.TabStop = false;
            this.gbxModbus.Text = "Modbus Communications";
            // 
            // nudModbusAddr
            // 
            this.nudModbusAddr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nudModbusAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudModbusAddr.Location = new System.Drawing.Point(92, 23);
            this.nudModbusAddr.Maximum = new decimal(new int[] {
            253,
            0,
            0,
            0});
            this.nudModbusAddr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudModbusAddr.Name = "nudModbusAddr";
            this.nudModbusAddr.Size = new System.Drawing.Size(67, 20);
            this.nudModbusAddr.TabIndex = 4;
            this.nudModbusAddr.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudModbusAddr.ValueChanged += new System.EventHandler(this.nudModbusAddr_ValueChanged);
            // 
            // cboModbusBaud
            // 
            this.cboModbusBaud.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboModbusBaud.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboModbusBaud.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cboModbusBaud.FormattingEnabled = true;
            this.cboModbusBaud.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cboModbusBaud.Location = new System.Drawing.Point(92, 50);
            this.cboModbusBaud.Name = "cboModbusBaud";
            this.cboModbusBaud.Size = new System.Drawing.Size(65, 21);
            this.cboModbusBaud.TabIndex = 0;
            this.cboModbusBaud.Text = "9600";
            this.cboModbusBaud.SelectedIndexChanged += new System.EventHandler(this.cboModbusBaud_SelectedIndexChanged);
            this.cboModbusBaud.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboModbusBaud_KeyPress);
            // 
            // lblModbusBaud
            // 
            this.lblModbusBaud.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblModbusBaud.AutoSize = true;
            this.lblModbusBaud.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModbusBaud.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblModbusBaud.Location = new System.Drawing.Point(27, 52);
            this.lblModbusBaud.Name = "lblModbusBaud";
            this.lblModbusBaud.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblModbusBaud.Size = new System.Drawing.Size(58, NUM_DEADBAND_0);
            this.lblModbusBaud.TabIndex = 3;
            this.lblModbusBaud.Text = "Baud Rate";
            this.lblModbusBaud.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblModbusAddr
            // 
            this.lblModbusAddr.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblModbusAddr.AutoSize = true;
            this.lblModbusAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModbusAddr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblModbusAddr.Location = new System.Drawing.Point(40, 25);
            this.lblModbusAddr.Name = "lblModbusAddr";
            this.lblModbusAddr.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblModbusAddr.Size = new System.Drawing.Size(45, NUM_DEADBAND_0);
            this.lblModbusAddr.TabIndex = 2;
            this.lblModbusAddr.Text = "Address";
            this.lblModbusAddr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // butSaveDNP
            // 
            this.butSaveDNP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.butSaveDNP.Location = new System.Drawing.Point(20, 410);
            this.butSaveDNP.Name = "butSaveDNP";
            this.butSaveDNP.Size = new System.Drawing.Size(138, 28);
            this.butSaveDNP.TabIndex = 2;
            this.butSaveDNP.Text = "Save DNP Template";
            this.butSaveDNP.UseVisualStyleBackColor = true;
            this.butSaveDNP.Click += new System.EventHandler(this.butSaveDNP_Click);
            // 
            // butLoadDNP
            // 
            this.butLoadDNP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.butLoadDNP.Location = new System.Drawing.Point(20, 383);
            this.butLoadDNP.Name = "butLoadDNP";
            this.butLoadDNP.Size = new System.Drawing.Size(138, 28);
            this.butLoadDNP.TabIndex = 1;
            this.butLoadDNP.Text = "Load DNP Template";
            this.butLoadDNP.UseVisualStyleBackColor = true;
            this.butLoadDNP.Click += new System.EventHandler(this.butLoadDNP_Click);
            // 
            // gbxBinaryMap
            // 
            this.gbxBinaryMap.Controls.Add(this.lblBinaryNotMapped);
            this.gbxBinaryMap.Controls.Add(this.lblBinaryMapped);
            this.gbxBinaryMap.Controls.Add(this.butBinaryDown);
            this.gbxBinaryMap.Controls.Add(this.butBinaryUp);
            this.gbxBinaryMap.Controls.Add(this.butBinaryAdd);
            this.gbxBinaryMap.Controls.Add(this.butBinaryRemove);
            this.gbxBinaryMap.Controls.Add(this.lstBinaryMap);
            this.gbxBinaryMap.Controls.Add(this.lstBinaryNA);
            this.gbxBinaryMap.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold);
            this.gbxBinaryMap.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxBinaryMap.Location = new System.Drawing.Point(556, 15);
            this.gbxBinaryMap.Name = "gbxBinaryMap";
            this.gbxBinaryMap.Size = new System.Drawing.Size(316, 324);
            this.gbxBinaryMap.TabIndex = 0;
            this.gbxBinaryMap.TabStop = false;
            this.gbxBinaryMap.Text = "DNP Binary Input Map";
            // 
            // lblBinaryNotMapped
            // 
            this.lblBinaryNotMapped.AutoSize = true;
            this.lblBinaryNotMapped.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F);
            this.lblBinaryNotMapped.Location = new System.Drawing.Point(20, 23);
            this.lblBinaryNotMapped.Name = "lblBinaryNotMapped";
            this.lblBinaryNotMapped.Size = new System.Drawing.Size(85, 16);
            this.lblBinaryNotMapped.TabIndex = MAX_DNP_BINARY_1;
            this.lblBinaryNotMapped.Text = "Not Mapped ";
            // 
            // lblBinaryMapped
            // 
            this.lblBinaryMapped.AutoSize = true;
            this.lblBinaryMapped.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F);
            this.lblBinaryMapped.Location = new System.Drawing.Point(155, 23);
            this.lblBinaryMapped.Name = "lblBinaryMapped";
            this.lblBinaryMapped.Size = new System.Drawing.Size(61, 16);
            this.lblBinaryMapped.TabIndex = FUSE;
            this.lblBinaryMapped.Text = "Mapped ";
            // 
            // butBinaryDown
            // 
            this.butBinaryDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butBinaryDown.Location = new System.Drawing.Point(267, 285);
            this.butBinaryDown.Name = "butBinaryDown";
            this.butBinaryDown.Size = new System.Drawing.Size(34, 25);
            this.butBinaryDown.TabIndex = 9;
            this.butBinaryDown.Text = "";
            this.butBinaryDown.UseVisualStyleBackColor = true;
            this.butBinaryDown.Click += new System.EventHandler(this.butBinaryDown_Click);
            // 
            // butBinaryUp
            // 
            this.butBinaryUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butBinaryUp.Location = new System.Drawing.Point(234, 285);
            this.butBinaryUp.Name = "butBinaryUp";
            this.butBinaryUp.Size = new System.Drawing.Size(34, 25);
            this.butBinaryUp.TabIndex = 8;
            this.butBinaryUp.Text = "";
            this.butBinaryUp.UseVisualStyleBackColor = true;
            this.butBinaryUp.Click += new System.EventHandler(this.butBinaryUp_Click);
            // 
            // butBinaryAdd
            // 
            this.butBinaryAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butBinaryAdd.Location = new System.Drawing.Point(92, 285);
            this.butBinaryAdd.Name = "butBinaryAdd";
            this.butBinaryAdd.Size = new System.Drawing.Size(34, 25);
            this.butBinaryAdd.TabIndex = 7;
            this.butBinaryAdd.Text = "";
            this.butBinaryAdd.UseVisualStyleBackColor = true;
            this.butBinaryAdd.Click += new System.EventHandler(this.butBinaryAdd_Click);
            // 
            // butBinaryRemove
            // 
            this.butBinaryRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butBinaryRemove.Location = new System.Drawing.Point(175, 285);
            this.butBinaryRemove.Name = "butBinaryRemove";
            this.butBinaryRemove.Size = new System.Drawing.Size(34, 25);
            this.butBinaryRemove.TabIndex = 6;
            this.butBinaryRemove.Text = "";
            this.butBinaryRemove.UseVisualStyleBackColor = true;
            this.butBinaryRemove.Click += new System.EventHandler(this.butBinaryRemove_Click);
            // 
            // lstBinaryMap
            // 
            this.lstBinaryMap.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstBinaryMap.FormattingEnabled = true;
            this.lstBinaryMap.Location = new System.Drawing.Point(156, 44);
            this.lstBinaryMap.Name = "lstBinaryMap";
            this.lstBinaryMap.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstBinaryMap.Size = new System.Drawing.Size(144, 225);
            this.lstBinaryMap.TabIndex = 1;
            // 
            // lstBinaryNA
            // 
            this.lstBinaryNA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstBinaryNA.FormattingEnabled = true;
            this.lstBinaryNA.Items.AddRange(new object[] {
            "Switch Status",
            "Remote Mode",
            "Delta V Learning",
            "Neutral Status",
            "Anti-Oscillate Disable",
            "Manual Status",
            "Switch Failure Lockout",
            "Return to Auto",
            "Discharge Delay 5/10",
            "Blown Fuse Lockout",
            "Oscillation Lockout"});
            this.lstBinaryNA.Location = new System.Drawing.Point(21, 44);
            this.lstBinaryNA.Name = "lstBinaryNA";
            this.lstBinaryNA.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstBinaryNA.Size = new System.Drawing.Size(CMP_SCADA, 225);
            this.lstBinaryNA.TabIndex = 0;
            // 
            // gbxAnalogMap
            // 
            this.gbxAnalogMap.Controls.Add(this.lblAnalogNotMapped);
            this.gbxAnalogMap.Controls.Add(this.lblAnalogMapped);
            this.gbxAnalogMap.Controls.Add(this.butAnalogDown);
            this.gbxAnalogMap.Controls.Add(this.butAnalogUp);
            this.gbxAnalogMap.Controls.Add(this.butAnalogAdd);
            this.gbxAnalogMap.Controls.Add(this.butAnalogRemove);
            this.gbxAnalogMap.Controls.Add(this.lstAnalogMap);
            this.gbxAnalogMap.Controls.Add(this.lstAnalogNA);
            this.gbxAnalogMap.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold);
            this.gbxAnalogMap.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxAnalogMap.Location = new System.Drawing.Point(234, 15);
            this.gbxAnalogMap.Name = "gbxAnalogMap";
            this.gbxAnalogMap.Size = new System.Drawing.Size(316, 324);
            this.gbxAnalogMap.TabIndex = 0;
            this.gbxAnalogMap.TabStop = false;
            this.gbxAnalogMap.Text = "DNP Analog Input Map";
            // 
            // lblAnalogNotMapped
            // 
            this.lblAnalogNotMapped.AutoSize = true;
            this.lblAnalogNotMapped.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F);
            this.lblAnalogNotMapped.Location = new System.Drawing.Point(FUSE, 23);
            this.lblAnalogNotMapped.Name = "lblAnalogNotMapped";
            this.lblAnalogNotMapped.Size = new System.Drawing.Size(85, 16);
            this.lblAnalogNotMapped.TabIndex = 7;
            this.lblAnalogNotMapped.Text = "Not Mapped ";
            // 
            // lblAnalogMapped
            // 
            this.lblAnalogMapped.AutoSize = true;
            this.lblAnalogMapped.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F);
            this.lblAnalogMapped.Location = new System.Drawing.Point(159, 23);
            this.lblAnalogMapped.Name = "lblAnalogMapped";
            this.lblAnalogMapped.Size = new System.Drawing.Size(61, 16);
            this.lblAnalogMapped.TabIndex = 6;
            this.lblAnalogMapped.Text = "Mapped ";
            // 
            // butAnalogDown
            // 
            this.butAnalogDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        }
    }
}
