using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using C1.Win.C1TrueDBGrid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VAr_Min_Companion_Software.My;

namespace VAr_Min_Companion_Software
{
	public partial class frmVArMin : System.Windows.Forms.Form
	{
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVArMin));
            this.butAnalogDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butAnalogDown.Location = new System.Drawing.Point(267, 278);
            this.butAnalogDown.Name = "butAnalogDown";
            this.butAnalogDown.Size = new System.Drawing.Size(34, 24);
            this.butAnalogDown.TabIndex = 5;
            this.butAnalogDown.Text = "↓";
            this.butAnalogDown.UseVisualStyleBackColor = true;
            this.butAnalogDown.Click += new System.EventHandler(this.butAnalogDown_Click);
            // 
            // butAnalogUp
            // 
            this.butAnalogUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butAnalogUp.Location = new System.Drawing.Point(234, 278);
            this.butAnalogUp.Name = "butAnalogUp";
            this.butAnalogUp.Size = new System.Drawing.Size(34, 24);
            this.butAnalogUp.TabIndex = 4;
            this.butAnalogUp.Text = "↑";
            this.butAnalogUp.UseVisualStyleBackColor = true;
            this.butAnalogUp.Click += new System.EventHandler(this.butAnalogUp_Click);
            // 
            // butAnalogAdd
            // 
            this.butAnalogAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butAnalogAdd.Location = new System.Drawing.Point(92, 278);
            this.butAnalogAdd.Name = "butAnalogAdd";
            this.butAnalogAdd.Size = new System.Drawing.Size(34, 24);
            this.butAnalogAdd.TabIndex = 3;
            this.butAnalogAdd.Text = "→";
            this.butAnalogAdd.UseVisualStyleBackColor = true;
            this.butAnalogAdd.Click += new System.EventHandler(this.butAnalogAdd_Click);
            // 
            // butAnalogRemove
            // 
            this.butAnalogRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butAnalogRemove.Location = new System.Drawing.Point(175, 278);
            this.butAnalogRemove.Name = "butAnalogRemove";
            this.butAnalogRemove.Size = new System.Drawing.Size(34, 24);
            this.butAnalogRemove.TabIndex = 2;
            this.butAnalogRemove.Text = "←";
            this.butAnalogRemove.UseVisualStyleBackColor = true;
            this.butAnalogRemove.Click += new System.EventHandler(this.butAnalogRemove_Click);
            // 
            // lstAnalogMap
            // 
            this.lstAnalogMap.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstAnalogMap.FormattingEnabled = true;
            this.lstAnalogMap.Location = new System.Drawing.Point(160, 43);
            this.lstAnalogMap.Name = "lstAnalogMap";
            this.lstAnalogMap.ScrollAlwaysVisible = true;
            this.lstAnalogMap.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstAnalogMap.Size = new System.Drawing.Size(145, 225);
            this.lstAnalogMap.TabIndex = 1;
            // 
            // lstAnalogNA
            // 
            this.lstAnalogNA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstAnalogNA.FormattingEnabled = true;
            this.lstAnalogNA.Items.AddRange(new object[] {
            "Secondary Voltage",
            "Voltage w Correction",
            "Current",
            "kW",
            "kVAr",
            "kVA",
            "Power Factor",
            "Phase Angle",
            "Neutral Current",
            "Line Frequency",
            "Ambient Temperature",
            "Indoor Temperature",
            "Number of Operations",
            "Op-Dly Pending Timer",
            "Anti-Oscillate Timer",
            "Discharge Timer",
            "Firmware Version"});
            this.lstAnalogNA.Location = new System.Drawing.Point(FUSE, 43);
            this.lstAnalogNA.Name = "lstAnalogNA";
            this.lstAnalogNA.ScrollAlwaysVisible = true;
            this.lstAnalogNA.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstAnalogNA.Size = new System.Drawing.Size(145, 225);
            this.lstAnalogNA.TabIndex = 0;
            // 
            // lblNA
            // 
            this.lblNA.AutoSize = true;
            this.lblNA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNA.ForeColor = System.Drawing.Color.Red;
            this.lblNA.Location = new System.Drawing.Point(MAX_DNP_BINARY, 17);
            this.lblNA.Name = "lblNA";
            this.lblNA.Size = new System.Drawing.Size(235, 16);
            this.lblNA.TabIndex = 5;
            this.lblNA.Text = "SCADA not available for VAR-Min VT2";
            this.lblNA.Visible = false;
            // 
            // gbxDeadband
            // 
            this.gbxDeadband.Controls.Add(this.flxDeadband);
            this.gbxDeadband.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxDeadband.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxDeadband.Location = new System.Drawing.Point(15, 15);
            this.gbxDeadband.Name = "gbxDeadband";
            this.gbxDeadband.Size = new System.Drawing.Size(213, 316);
            this.gbxDeadband.TabIndex = 0;
            this.gbxDeadband.TabStop = false;
            this.gbxDeadband.Text = "DNP Deadbands";
            // 
            // flxDeadband
            // 
            this.flxDeadband.ColumnInfo = resources.GetString("flxDeadband.ColumnInfo");
            this.flxDeadband.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flxDeadband.Location = new System.Drawing.Point(9, 28);
            this.flxDeadband.Name = "flxDeadband";
            this.flxDeadband.Rows.Count = 14;
            this.flxDeadband.Rows.DefaultSize = 19;
            this.flxDeadband.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.flxDeadband.Size = new System.Drawing.Size(196, 272);
            this.flxDeadband.StyleInfo = resources.GetString("flxDeadband.StyleInfo");
            this.flxDeadband.TabIndex = 0;
            this.flxDeadband.Leave += new System.EventHandler(this.flxDeadband_Leave);
            // 
            // tmrStatus
            // 
            this.tmrStatus.Enabled = true;
            this.tmrStatus.Interval = 1000;
            this.tmrStatus.Tick += new System.EventHandler(this.tmrStatus_Tick);
            // 
            // dlgOpen
            // 
            this.dlgOpen.FileName = "openFileDialog1";
            // 
            // tmrDraw
            // 
            this.tmrDraw.Interval = 500;
            this.tmrDraw.Tick += new System.EventHandler(this.tmrDraw_Tick);
            // 
            // frmVArMin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(959, 560);
            this.Controls.Add(this.tbcVArMin);
            this.MaximizeBox = false;
            this.Name = "frmVArMin";
            this.Text = "VAr-Min";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmVArMin_FormClosing);
            this.Load += new System.EventHandler(this.frmVArMin_Load);
            this.tbcVArMin.ResumeLayout(false);
            this.tabOverview.ResumeLayout(false);
            this.gbxConnectedUnit.ResumeLayout(false);
            this.gbxConnectedUnit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudChangeTo)).EndInit();
            this.gbxWizard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flxWizard)).EndInit();
            this.gbxAlgorithm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flxAlgorithm)).EndInit();
            this.gbxElectrical.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flxElectrical)).EndInit();
            this.gbxTiming.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flxTiming)).EndInit();
            this.gbxRack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flxRack)).EndInit();
            this.tabElectrical.ResumeLayout(false);
            this.spcElectrical.Panel1.ResumeLayout(false);
            this.spcElectrical.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcElectrical)).EndInit();
            this.spcElectrical.ResumeLayout(false);
            this.gbxElectricalTab.ResumeLayout(false);
            this.gbxTHD.ResumeLayout(false);
            this.gbxTHD.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTHD)).EndInit();
            this.gbx_dv.ResumeLayout(false);
            this.gbx_dv.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOpen)).EndInit();
            this.gbxPower.ResumeLayout(false);
            this.gbxPower.PerformLayout();
            this.gbxCurrent.ResumeLayout(false);
            this.gbxCurrent.PerformLayout();
            this.gbxLPCS.ResumeLayout(false);
            this.gbxLPCS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSensorRatio)).EndInit();
            this.gbxCT.ResumeLayout(false);
            this.gbxCT.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_ctRatio)).EndInit();
            this.gbxVoltage.ResumeLayout(false);
            this.gbxVoltage.PerformLayout();
            this.gbxRackTab.ResumeLayout(false);
            this.gbxTripping.ResumeLayout(false);
            this.gbxTripping.PerformLayout();
            this.gbxTransformer.ResumeLayout(false);
            this.gbxTransformer.PerformLayout();
            this.gbxFuseLoss.ResumeLayout(false);
            this.gbxFuseLoss.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNeutral)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabTiming.ResumeLayout(false);
            this.spcTiming.Panel1.ResumeLayout(false);
            this.spcTiming.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcTiming)).EndInit();
            this.spcTiming.ResumeLayout(false);
            this.gbxTimingTab.ResumeLayout(false);
            this.gbxDelay.ResumeLayout(false);
            this.gbxDelay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCloseMult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOpenMult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCloseConst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOpenConst)).EndInit();
            this.gbxRelay.ResumeLayout(false);
            this.gbxRelay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRelayFreq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRelayVolt)).EndInit();
            this.gbxSwitch.ResumeLayout(false);
            this.gbxSwitch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOther)).EndInit();
            this.gbxAntiOsc.ResumeLayout(false);
            this.gbxAntiOsc.PerformLayout();
            this.gbxTemp.ResumeLayout(false);
            this.gbxTemp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTemp)).EndInit();
            this.gbxRemote.ResumeLayout(false);
            this.gbxRemote.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFallback)).EndInit();
            this.gbxDischarge.ResumeLayout(false);
            this.gbxDischarge.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.gbxDates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flxDates)).EndInit();
            this.tabAlgorithm.ResumeLayout(false);
            this.spcAlgorithm.Panel1.ResumeLayout(false);
            this.spcAlgorithm.Panel1.PerformLayout();
            this.spcAlgorithm.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcAlgorithm)).EndInit();
            this.spcAlgorithm.ResumeLayout(false);
            this.gbxAlgorithmTab.ResumeLayout(false);
            this.gbxAlgorithmTab.PerformLayout();
            this.gbxStepEdit.ResumeLayout(false);
            this.gbxValue.ResumeLayout(false);
            this.gbxValue.PerformLayout();
            this.gbxFalse.ResumeLayout(false);
            this.gbxFalse.PerformLayout();
            this.gbxOperator.ResumeLayout(false);
            this.gbxOperator.PerformLayout();
            this.gbxTrue.ResumeLayout(false);
            this.gbxTrue.PerformLayout();
            this.gbxParm.ResumeLayout(false);
            this.gbxParm.PerformLayout();
            this.gbxClosed.ResumeLayout(false);
            this.gbxClosed.PerformLayout();
            this.gbxOpen.ResumeLayout(false);
            this.gbxOpen.PerformLayout();
            this.gbxWizardTab.ResumeLayout(false);
            this.gbxWizardTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSensor)).EndInit();
            this.gbxFastTrip.ResumeLayout(false);
            this.gbxFastTrip.PerformLayout();
            this.gbxSensor.ResumeLayout(false);
            this.gbxSensor.PerformLayout();
            this.gbxValues.ResumeLayout(false);
            this.gbxValues.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTempOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBankSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTempOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVoltUnder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVoltOver)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCloseAt)).EndInit();
            this.gbxOveride.ResumeLayout(false);
            this.gbxOveride.PerformLayout();
            this.gbxControl.ResumeLayout(false);
            this.gbxControl.PerformLayout();
            this.tabSCADA.ResumeLayout(false);
            this.pnlDNPMaps.ResumeLayout(false);
            this.pnlDNPMaps.PerformLayout();
            this.gbxDNP.ResumeLayout(false);
            this.gbxDNP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRetryDly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNotifyDly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUnsolAddr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAIclass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBIclass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDNPAddr)).EndInit();
            this.gbxModbus.ResumeLayout(false);
            this.gbxModbus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudModbusAddr)).EndInit();
            this.gbxBinaryMap.ResumeLayout(false);
            this.gbxBinaryMap.PerformLayout();
            this.gbxAnalogMap.ResumeLayout(false);
            this.gbxAnalogMap.PerformLayout();
            this.gbxDeadband.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flxDeadband)).EndInit();
            this.ResumeLayout(false);

        }
	}
}
