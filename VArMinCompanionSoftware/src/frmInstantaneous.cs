/*
 * Shows a once-a-second readout of a switching controller's metering, switch state, operating
 * mode, timers, lockouts and clock, taken either from the simulator or from device registers, and
 * lets the user send control commands, set the clock and passcode, and calibrate per-phase voltage
 * and current factors. tmrPoll_Tick drives zPoll, and the busy flag keeps a device exchange from
 * overlapping another. Button handlers record a request (bit and state for commands, calcur for
 * calibration), then either run it at once or raise force, calibrate or quit so the tick runs it
 * after the poll. Most command buttons need an arming click, shown by red text, before the second
 * click sends. The Calibration button widens the form to reveal a side panel, and the last entered
 * meter readings are kept in user settings between sessions.
 */
using VAr_Min_Companion_Software.Infrastructure;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace VAr_Min_Companion_Software
{
	public class frmInstantaneous : System.Windows.Forms.Form, IDpiAwareLayout
	{
        /// <summary>
        /// Shared logger named after this class, used by every instance for user actions, DPI
        /// events and calibration errors.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// True while zPoll, zOperate or zCalibrate is exchanging data with the device. zForce,
		/// zCal and butExit_Click check it and defer their work to tmrPoll_Tick instead of starting
		/// a second exchange.
		/// </summary>
		private bool busy = false;
		/// <summary>
		/// Set by butExit_Click when a poll is running. tmrPoll_Tick closes the form after that
		/// poll.
		/// </summary>
		private bool quit = false;
		/// <summary>
		/// Set by zForce when busy. The next completed tick then runs zOperate with the stored bit
		/// and state.
		/// </summary>
		private bool force = false;
		/// <summary>
		/// Deferral flag for zCal. The tick runs zCalibrate only when neither quit nor force is set
		/// on that tick.
		/// </summary>
		private bool calibrate = false;
		/// <summary>
		/// Second argument of the latest zForce. zOperate uses it only for bit 2, where true
		/// selects Remote and false Auto.
		/// </summary>
		private bool state = false;
		/// <summary>
		/// Chosen by zCal: true calibrates the current factor, false the voltage factor.
		/// </summary>
		private bool calcur = false;
		/// <summary>
		/// Last minute value zAddTime wrote to the device, so repeated test ticks within that
		/// minute do not jump the clock again.
		/// </summary>
		private int minute = 0;
		/// <summary>
		/// Set once any poll sees simulation running. After that, a poll that finds simulation off
		/// closes the form.
		/// </summary>
		private bool sim_was_active = false;
        /// <summary>
        /// Static, so all instances share it. butCalibration_Click stores the width here before
        /// each resize.
        /// </summary>
        private static int lastWidth = 0;
        /// <summary>
        /// True while the form is widened to show the calibration panel.
        /// </summary>
        private static bool showingCal = false;

		private System.Windows.Forms.GroupBox gbxControlParms;
		private System.Windows.Forms.GroupBox gbxInhibits;
		private System.Windows.Forms.GroupBox gbxPending;
		private System.Windows.Forms.GroupBox gbxOperations;
		private System.Windows.Forms.GroupBox gbxMode;
		private System.Windows.Forms.GroupBox gbxStatus;
		private System.Windows.Forms.GroupBox gbxMetering;
		private System.Windows.Forms.GroupBox gbxDate;
		private System.Windows.Forms.Label lbvMode;
		private System.Windows.Forms.Label lbvStatus;
		private System.Windows.Forms.Button butClearOps;
		private System.Windows.Forms.Label lbvOperations;
		private System.Windows.Forms.Button butRemote;
		private System.Windows.Forms.Button butAuto;
		private System.Windows.Forms.Button butOpen;
		private System.Windows.Forms.Button butClose;
		private System.Windows.Forms.Label lblCapDischg;
		private System.Windows.Forms.Label lblAntiOsc;
		private System.Windows.Forms.Label lbvCapDischg;
		private System.Windows.Forms.Label lbvAntiOsc;
		private System.Windows.Forms.Label lblDelay;
		private System.Windows.Forms.Label lblPending;
		private System.Windows.Forms.Label lbvDelay;
		private System.Windows.Forms.Label lbvAction;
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
		private System.Windows.Forms.Button butCancelControl;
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
		private System.Windows.Forms.GroupBox gbxPasscode;
		private System.Windows.Forms.TextBox txtPasscode;
		private System.Windows.Forms.Button butPasscode;
		private System.Windows.Forms.GroupBox gbxLockout;
		private System.Windows.Forms.Button butClrLockout;
		private System.Windows.Forms.CheckBox chkAlgOsc;
		private System.Windows.Forms.CheckBox chkSwitchFail;
		private System.Windows.Forms.CheckBox chkBlownFuse;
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
		private System.Windows.Forms.CheckBox chkTHD;

        public frmInstantaneous()
		{
			// The designer code sets font-based scaling. The lines below must follow
			// InitializeComponent so DPI scaling replaces it.
			InitializeComponent();

			// WinForms DpiService pattern:
			// This form has pure pixel coordinates. Do not use AutoScaleFactor or
			// manual Width/Height scaling. Just enable WinForms auto-scale and let
			// Dpi.AutoScaleMode.Dpi + AutoScaleDimensions=96x96 + PerformAutoScale()
			// handle scaling automatically via WinForms font metric translation.
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			// DPI setup and logging failures are swallowed so they cannot stop the form from
			// opening.
			try
			{
				PerformAutoScale();
				log.Info("[DPI] frmInstantaneous(): Initial PerformAutoScale at 96 DPI baseline");
			}
			catch { }

			// Subscribe to DPI change events for cross-monitor handling
			try
			{
				SubscribeDpiChanged();
			}
			catch (Exception ex) { log.Warn("[DPI] frmInstantaneous(): DpiChanged subscription failed: " + ex.Message); }

			// Configure Hi‑DPI behavior via DpiService
			try
			{
				// Passes this form's logger along, so the service's messages go to the same log.
				DpiService.ConfigureDpi(this, log);
				log.Info("[DPI] frmInstantaneous(): DpiService.ConfigureDpi() hooked");
			}
			catch { }
		}

		// A method of its own, so that where the runtime has no Form.DpiChanged only this call
		// fails and the form still opens.
		private void SubscribeDpiChanged()
		{
			// The log call has its own try block, so a logging error cannot skip the
			// ApplyDpiAwareLayout call that follows.
			this.DpiChanged += (s, e) =>
			{
				try
				{
					log.Info($"[DPI] frmInstantaneous_DpiChanged: old={e.DeviceDpiOld}, new={e.DeviceDpiNew}");
				}
				catch { }
				ApplyDpiAwareLayout();
			};
		}

		/// <summary>
		/// Only logs the DPI. Layout scaling is left to WinForms auto-scale.
		/// </summary>
		public void ApplyDpiAwareLayout()
		{
			// Implements IDpiAwareLayout and also runs from the DpiChanged handler. It does not
			// move or resize anything.
			try
			{
				log.Info($"[DPI] ApplyDpiAwareLayout(frmInstantaneous): no-op. DeviceDpi={DpiService.SafeDeviceDpi(this)}");
			}
			catch { }
		}

		/// <summary>
		/// Disposing components also releases the two timers and the tooltip that
		/// InitializeComponent registered with that container.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout. pnlInstantaneous sits at x 12 and pnlCalibration at x 673, while
		/// ClientSize is only 671 wide, so the calibration panel is out of view until
		/// butCalibration_Click widens the form. tmrPoll starts enabled with a 1000 ms interval.
		/// tmrTest starts disabled, and butTest and gbxPasscode start hidden. The "1688" texts are
		/// placeholders that zPoll overwrites. The calibration box defaults are replaced in Load by
		/// saved settings. The Font-based AutoScaleMode set here is overridden in the constructor.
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
			this.gbxControlParms.Location = new System.Drawing.Point(17, 20);
			this.gbxControlParms.Name = "gbxControlParms";
			this.gbxControlParms.Size = new System.Drawing.Size(346, 295);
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
			this.gbxLockout.Location = new System.Drawing.Point(180, 177);
			this.gbxLockout.Name = "gbxLockout";
			this.gbxLockout.Size = new System.Drawing.Size(152, 121);
			this.gbxLockout.TabIndex = 6;
			this.gbxLockout.TabStop = false;
			this.gbxLockout.Text = "Lockouts";
			// 
			// chkTHD
			// 
			this.chkTHD.AutoSize = true;
			this.chkTHD.Enabled = false;
			this.chkTHD.ForeColor = System.Drawing.Color.Black;
			this.chkTHD.Location = new System.Drawing.Point(16, 73);
			this.chkTHD.Name = "chkTHD";
			this.chkTHD.Size = new System.Drawing.Size(113, 17);
			this.chkTHD.TabIndex = 7;
			this.chkTHD.Text = "High Voltage THD";
			this.chkTHD.UseVisualStyleBackColor = true;
			// 
			// butClrLockout
			// 
			this.butClrLockout.ForeColor = System.Drawing.Color.Black;
			this.butClrLockout.Location = new System.Drawing.Point(16, 94);
			this.butClrLockout.Name = "butClrLockout";
			this.butClrLockout.Size = new System.Drawing.Size(120, 23);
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
			this.chkAlgOsc.Location = new System.Drawing.Point(16, 55);
			this.chkAlgOsc.Name = "chkAlgOsc";
			this.chkAlgOsc.Size = new System.Drawing.Size(120, 17);
			this.chkAlgOsc.TabIndex = 2;
			this.chkAlgOsc.Text = "Algorithm Oscillation";
			this.chkAlgOsc.UseVisualStyleBackColor = true;
			// 
			// chkSwitchFail
			// 
			this.chkSwitchFail.AutoSize = true;
			this.chkSwitchFail.Enabled = false;
			this.chkSwitchFail.ForeColor = System.Drawing.Color.Black;
			this.chkSwitchFail.Location = new System.Drawing.Point(16, 37);
			this.chkSwitchFail.Name = "chkSwitchFail";
			this.chkSwitchFail.Size = new System.Drawing.Size(92, 17);
			this.chkSwitchFail.TabIndex = 1;
			this.chkSwitchFail.Text = "Switch Failure";
			this.chkSwitchFail.UseVisualStyleBackColor = true;
			// 
			// chkBlownFuse
			// 
			this.chkBlownFuse.AutoSize = true;
			this.chkBlownFuse.Enabled = false;
			this.chkBlownFuse.ForeColor = System.Drawing.Color.Black;
			this.chkBlownFuse.Location = new System.Drawing.Point(16, 19);
			this.chkBlownFuse.Name = "chkBlownFuse";
			this.chkBlownFuse.Size = new System.Drawing.Size(81, 17);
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
			this.gbxPasscode.Location = new System.Drawing.Point(16, 244);
			this.gbxPasscode.Name = "gbxPasscode";
			this.gbxPasscode.Size = new System.Drawing.Size(156, 54);
			this.gbxPasscode.TabIndex = 5;
			this.gbxPasscode.TabStop = false;
			this.gbxPasscode.Text = "Passcode";
			this.gbxPasscode.Visible = false;
			// 
			// txtPasscode
			// 
			this.txtPasscode.Location = new System.Drawing.Point(12, 20);
			this.txtPasscode.Name = "txtPasscode";
			this.txtPasscode.Size = new System.Drawing.Size(57, 20);
			this.txtPasscode.TabIndex = 6;
			this.txtPasscode.Text = "0";
			this.txtPasscode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// butPasscode
			// 
			this.butPasscode.ForeColor = System.Drawing.Color.Black;
			this.butPasscode.Location = new System.Drawing.Point(91, 19);
			this.butPasscode.Name = "butPasscode";
			this.butPasscode.Size = new System.Drawing.Size(55, 23);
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
			this.gbxInhibits.Location = new System.Drawing.Point(177, 102);
			this.gbxInhibits.Name = "gbxInhibits";
			this.gbxInhibits.Size = new System.Drawing.Size(156, 75);
			this.gbxInhibits.TabIndex = 3;
			this.gbxInhibits.TabStop = false;
			this.gbxInhibits.Text = "Inhibits";
			// 
			// lblCapDischg
			// 
			this.lblCapDischg.AutoSize = true;
			this.lblCapDischg.ForeColor = System.Drawing.Color.Black;
			this.lblCapDischg.Location = new System.Drawing.Point(76, 43);
			this.lblCapDischg.Name = "lblCapDischg";
			this.lblCapDischg.Size = new System.Drawing.Size(77, 13);
			this.lblCapDischg.TabIndex = 6;
			this.lblCapDischg.Text = "Cap Discharge";
			// 
			// lblAntiOsc
			// 
			this.lblAntiOsc.AutoSize = true;
			this.lblAntiOsc.ForeColor = System.Drawing.Color.Black;
			this.lblAntiOsc.Location = new System.Drawing.Point(76, 24);
			this.lblAntiOsc.Name = "lblAntiOsc";
			this.lblAntiOsc.Size = new System.Drawing.Size(68, 13);
			this.lblAntiOsc.TabIndex = 5;
			this.lblAntiOsc.Text = "Anti-Oscillate";
			// 
			// lbvCapDischg
			// 
			this.lbvCapDischg.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lbvCapDischg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbvCapDischg.ForeColor = System.Drawing.Color.Black;
			this.lbvCapDischg.Location = new System.Drawing.Point(12, 41);
			this.lbvCapDischg.Name = "lbvCapDischg";
			this.lbvCapDischg.Size = new System.Drawing.Size(58, 20);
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
			this.lbvAntiOsc.Location = new System.Drawing.Point(12, 20);
			this.lbvAntiOsc.Name = "lbvAntiOsc";
			this.lbvAntiOsc.Size = new System.Drawing.Size(58, 20);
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
			this.gbxPending.Location = new System.Drawing.Point(177, 27);
			this.gbxPending.Name = "gbxPending";
			this.gbxPending.Size = new System.Drawing.Size(156, 75);
			this.gbxPending.TabIndex = 1;
			this.gbxPending.TabStop = false;
			this.gbxPending.Text = "Control Status";
			// 
			// lblDelay
			// 
			this.lblDelay.AutoSize = true;
			this.lblDelay.ForeColor = System.Drawing.Color.Black;
			this.lblDelay.Location = new System.Drawing.Point(76, 46);
			this.lblDelay.Name = "lblDelay";
			this.lblDelay.Size = new System.Drawing.Size(34, 13);
			this.lblDelay.TabIndex = 4;
			this.lblDelay.Text = "Delay";
			// 
			// lblPending
			// 
			this.lblPending.AutoSize = true;
			this.lblPending.ForeColor = System.Drawing.Color.Black;
			this.lblPending.Location = new System.Drawing.Point(76, 27);
			this.lblPending.Name = "lblPending";
			this.lblPending.Size = new System.Drawing.Size(46, 13);
			this.lblPending.TabIndex = 3;
			this.lblPending.Text = "Pending";
			// 
			// lbvDelay
			// 
			this.lbvDelay.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lbvDelay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbvDelay.ForeColor = System.Drawing.Color.Black;
			this.lbvDelay.Location = new System.Drawing.Point(12, 44);
			this.lbvDelay.Name = "lbvDelay";
			this.lbvDelay.Size = new System.Drawing.Size(58, 20);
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
			this.lbvAction.Location = new System.Drawing.Point(12, 23);
			this.lbvAction.Name = "lbvAction";
			this.lbvAction.Size = new System.Drawing.Size(58, 20);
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
			this.gbxOperations.Location = new System.Drawing.Point(16, 177);
			this.gbxOperations.Name = "gbxOperations";
			this.gbxOperations.Size = new System.Drawing.Size(156, 55);
			this.gbxOperations.TabIndex = 2;
			this.gbxOperations.TabStop = false;
			this.gbxOperations.Text = "Operations";
			// 
			// butClearOps
			// 
			this.butClearOps.ForeColor = System.Drawing.Color.Black;
			this.butClearOps.Location = new System.Drawing.Point(91, 19);
			this.butClearOps.Name = "butClearOps";
			this.butClearOps.Size = new System.Drawing.Size(55, 23);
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
			this.lbvOperations.Location = new System.Drawing.Point(12, 23);
			this.lbvOperations.Name = "lbvOperations";
			this.lbvOperations.Size = new System.Drawing.Size(58, 20);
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
			this.gbxMode.Location = new System.Drawing.Point(16, 102);
			this.gbxMode.Name = "gbxMode";
			this.gbxMode.Size = new System.Drawing.Size(156, 75);
			this.gbxMode.TabIndex = 1;
			this.gbxMode.TabStop = false;
			this.gbxMode.Text = "Operating Mode";
			// 
			// butRemote
			// 
			this.butRemote.ForeColor = System.Drawing.Color.Black;
			this.butRemote.Location = new System.Drawing.Point(91, 41);
			this.butRemote.Name = "butRemote";
			this.butRemote.Size = new System.Drawing.Size(55, 23);
			this.butRemote.TabIndex = 4;
			this.butRemote.Text = "Remote";
			this.butRemote.UseVisualStyleBackColor = true;
			this.butRemote.Click += new System.EventHandler(this.butRemote_Click);
			// 
			// butAuto
			// 
			this.butAuto.ForeColor = System.Drawing.Color.Black;
			this.butAuto.Location = new System.Drawing.Point(91, 19);
			this.butAuto.Name = "butAuto";
			this.butAuto.Size = new System.Drawing.Size(55, 23);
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
			this.lbvMode.Location = new System.Drawing.Point(12, 23);
			this.lbvMode.Name = "lbvMode";
			this.lbvMode.Size = new System.Drawing.Size(58, 20);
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
			this.gbxStatus.Location = new System.Drawing.Point(16, 27);
			this.gbxStatus.Name = "gbxStatus";
			this.gbxStatus.Size = new System.Drawing.Size(156, 75);
			this.gbxStatus.TabIndex = 0;
			this.gbxStatus.TabStop = false;
			this.gbxStatus.Text = "Switch Status";
			// 
			// butOpen
			// 
			this.butOpen.ForeColor = System.Drawing.Color.Black;
			this.butOpen.Location = new System.Drawing.Point(91, 41);
			this.butOpen.Name = "butOpen";
			this.butOpen.Size = new System.Drawing.Size(55, 23);
			this.butOpen.TabIndex = 2;
			this.butOpen.Text = "Open";
			this.butOpen.UseVisualStyleBackColor = true;
			this.butOpen.Click += new System.EventHandler(this.butOpen_Click);
			// 
			// butClose
			// 
			this.butClose.ForeColor = System.Drawing.Color.Black;
			this.butClose.Location = new System.Drawing.Point(91, 19);
			this.butClose.Name = "butClose";
			this.butClose.Size = new System.Drawing.Size(55, 23);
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
			this.lbvStatus.Location = new System.Drawing.Point(12, 23);
			this.lbvStatus.Name = "lbvStatus";
			this.lbvStatus.Size = new System.Drawing.Size(58, 20);
			this.lbvStatus.TabIndex = 0;
			this.lbvStatus.Text = "Closed";
			this.lbvStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// butCancelControl
			// 
			this.butCancelControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.butCancelControl.ForeColor = System.Drawing.Color.Black;
			this.butCancelControl.Location = new System.Drawing.Point(17, 324);
			this.butCancelControl.Name = "butCancelControl";
			this.butCancelControl.Size = new System.Drawing.Size(110, 27);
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
			this.gbxMetering.Location = new System.Drawing.Point(374, 20);
			this.gbxMetering.Name = "gbxMetering";
			this.gbxMetering.Size = new System.Drawing.Size(255, 167);
			this.gbxMetering.TabIndex = 1;
			this.gbxMetering.TabStop = false;
			this.gbxMetering.Text = "Metering";
			// 
			// lblIndoor
			// 
			this.lblIndoor.AutoSize = true;
			this.lblIndoor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblIndoor.ForeColor = System.Drawing.Color.Black;
			this.lblIndoor.Location = new System.Drawing.Point(192, 145);
			this.lblIndoor.Name = "lblIndoor";
			this.lblIndoor.Size = new System.Drawing.Size(37, 13);
			this.lblIndoor.TabIndex = 31;
			this.lblIndoor.Text = "Indoor";
			this.lblIndoor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFuse
			// 
			this.lblFuse.AutoSize = true;
			this.lblFuse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFuse.ForeColor = System.Drawing.Color.Black;
			this.lblFuse.Location = new System.Drawing.Point(192, 123);
			this.lblFuse.Name = "lblFuse";
			this.lblFuse.Size = new System.Drawing.Size(30, 13);
			this.lblFuse.TabIndex = 30;
			this.lblFuse.Text = "Fuse";
			this.lblFuse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblAngle
			// 
			this.lblAngle.AutoSize = true;
			this.lblAngle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAngle.ForeColor = System.Drawing.Color.Black;
			this.lblAngle.Location = new System.Drawing.Point(192, 103);
			this.lblAngle.Name = "lblAngle";
			this.lblAngle.Size = new System.Drawing.Size(34, 13);
			this.lblAngle.TabIndex = 29;
			this.lblAngle.Text = "Angle";
			this.lblAngle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblkVA
			// 
			this.lblkVA.AutoSize = true;
			this.lblkVA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblkVA.ForeColor = System.Drawing.Color.Black;
			this.lblkVA.Location = new System.Drawing.Point(192, 83);
			this.lblkVA.Name = "lblkVA";
			this.lblkVA.Size = new System.Drawing.Size(27, 13);
			this.lblkVA.TabIndex = 28;
			this.lblkVA.Text = "kVA";
			this.lblkVA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblkVAr
			// 
			this.lblkVAr.AutoSize = true;
			this.lblkVAr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblkVAr.ForeColor = System.Drawing.Color.Black;
			this.lblkVAr.Location = new System.Drawing.Point(192, 63);
			this.lblkVAr.Name = "lblkVAr";
			this.lblkVAr.Size = new System.Drawing.Size(30, 13);
			this.lblkVAr.TabIndex = 27;
			this.lblkVAr.Text = "kVAr";
			this.lblkVAr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblkW
			// 
			this.lblkW.AutoSize = true;
			this.lblkW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblkW.ForeColor = System.Drawing.Color.Black;
			this.lblkW.Location = new System.Drawing.Point(192, 43);
			this.lblkW.Name = "lblkW";
			this.lblkW.Size = new System.Drawing.Size(24, 13);
			this.lblkW.TabIndex = 26;
			this.lblkW.Text = "kW";
			this.lblkW.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblVCor
			// 
			this.lblVCor.AutoSize = true;
			this.lblVCor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblVCor.ForeColor = System.Drawing.Color.Black;
			this.lblVCor.Location = new System.Drawing.Point(192, 23);
			this.lblVCor.Name = "lblVCor";
			this.lblVCor.Size = new System.Drawing.Size(55, 13);
			this.lblVCor.TabIndex = 25;
			this.lblVCor.Text = "Volts (Cor)";
			this.lblVCor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbvIndoor
			// 
			this.lbvIndoor.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lbvIndoor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbvIndoor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbvIndoor.ForeColor = System.Drawing.Color.Black;
			this.lbvIndoor.Location = new System.Drawing.Point(128, 141);
			this.lbvIndoor.Name = "lbvIndoor";
			this.lbvIndoor.Size = new System.Drawing.Size(58, 20);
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
			this.lbvFuse.Location = new System.Drawing.Point(128, 119);
			this.lbvFuse.Name = "lbvFuse";
			this.lbvFuse.Size = new System.Drawing.Size(58, 20);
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
			this.lbvAngle.Location = new System.Drawing.Point(128, 99);
			this.lbvAngle.Name = "lbvAngle";
			this.lbvAngle.Size = new System.Drawing.Size(58, 20);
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
			this.lbvkVA.Location = new System.Drawing.Point(128, 79);
			this.lbvkVA.Name = "lbvkVA";
			this.lbvkVA.Size = new System.Drawing.Size(58, 20);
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
			this.lbvkVAr.Location = new System.Drawing.Point(128, 59);
			this.lbvkVAr.Name = "lbvkVAr";
			this.lbvkVAr.Size = new System.Drawing.Size(58, 20);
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
			this.lbvkW.Location = new System.Drawing.Point(128, 39);
			this.lbvkW.Name = "lbvkW";
			this.lbvkW.Size = new System.Drawing.Size(58, 20);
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
			this.lbvVCor.Location = new System.Drawing.Point(128, 19);
			this.lbvVCor.Name = "lbvVCor";
			this.lbvVCor.Size = new System.Drawing.Size(58, 20);
			this.lbvVCor.TabIndex = 18;
			this.lbvVCor.Text = "1688";
			this.lbvVCor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblAmbient
			// 
			this.lblAmbient.AutoSize = true;
			this.lblAmbient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAmbient.ForeColor = System.Drawing.Color.Black;
			this.lblAmbient.Location = new System.Drawing.Point(12, 145);
			this.lblAmbient.Name = "lblAmbient";
			this.lblAmbient.Size = new System.Drawing.Size(45, 13);
			this.lblAmbient.TabIndex = 17;
			this.lblAmbient.Text = "Ambient";
			this.lblAmbient.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbvAmbient
			// 
			this.lbvAmbient.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lbvAmbient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbvAmbient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbvAmbient.ForeColor = System.Drawing.Color.Black;
			this.lbvAmbient.Location = new System.Drawing.Point(64, 141);
			this.lbvAmbient.Name = "lbvAmbient";
			this.lbvAmbient.Size = new System.Drawing.Size(58, 20);
			this.lbvAmbient.TabIndex = 16;
			this.lbvAmbient.Text = "1688";
			this.lbvAmbient.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblNeutral
			// 
			this.lblNeutral.AutoSize = true;
			this.lblNeutral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNeutral.ForeColor = System.Drawing.Color.Black;
			this.lblNeutral.Location = new System.Drawing.Point(16, 123);
			this.lblNeutral.Name = "lblNeutral";
			this.lblNeutral.Size = new System.Drawing.Size(41, 13);
			this.lblNeutral.TabIndex = 15;
			this.lblNeutral.Text = "Neutral";
			this.lblNeutral.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbvNeutral
			// 
			this.lbvNeutral.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lbvNeutral.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbvNeutral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbvNeutral.ForeColor = System.Drawing.Color.Black;
			this.lbvNeutral.Location = new System.Drawing.Point(64, 119);
			this.lbvNeutral.Name = "lbvNeutral";
			this.lbvNeutral.Size = new System.Drawing.Size(58, 20);
			this.lbvNeutral.TabIndex = 14;
			this.lbvNeutral.Text = "1688";
			this.lbvNeutral.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblPF
			// 
			this.lblPF.AutoSize = true;
			this.lblPF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPF.ForeColor = System.Drawing.Color.Black;
			this.lblPF.Location = new System.Drawing.Point(18, 103);
			this.lblPF.Name = "lblPF";
			this.lblPF.Size = new System.Drawing.Size(28, 13);
			this.lblPF.TabIndex = 13;
			this.lblPF.Text = "PF%";
			this.lblPF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbvPF
			// 
			this.lbvPF.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lbvPF.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbvPF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbvPF.ForeColor = System.Drawing.Color.Black;
			this.lbvPF.Location = new System.Drawing.Point(64, 99);
			this.lbvPF.Name = "lbvPF";
			this.lbvPF.Size = new System.Drawing.Size(58, 20);
			this.lbvPF.TabIndex = 12;
			this.lbvPF.Text = "1688";
			this.lbvPF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblFreq
			// 
			this.lblFreq.AutoSize = true;
			this.lblFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFreq.ForeColor = System.Drawing.Color.Black;
			this.lblFreq.Location = new System.Drawing.Point(18, 83);
			this.lblFreq.Name = "lblFreq";
			this.lblFreq.Size = new System.Drawing.Size(28, 13);
			this.lblFreq.TabIndex = 11;
			this.lblFreq.Text = "Freq";
			this.lblFreq.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbvFreq
			// 
			this.lbvFreq.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lbvFreq.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbvFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbvFreq.ForeColor = System.Drawing.Color.Black;
			this.lbvFreq.Location = new System.Drawing.Point(64, 79);
			this.lbvFreq.Name = "lbvFreq";
			this.lbvFreq.Size = new System.Drawing.Size(58, 20);
			this.lbvFreq.TabIndex = 10;
			this.lbvFreq.Text = "1688";
			this.lbvFreq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblkV
			// 
			this.lblkV.AutoSize = true;
			this.lblkV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblkV.ForeColor = System.Drawing.Color.Black;
			this.lblkV.Location = new System.Drawing.Point(18, 63);
			this.lblkV.Name = "lblkV";
			this.lblkV.Size = new System.Drawing.Size(20, 13);
			this.lblkV.TabIndex = 9;
			this.lblkV.Text = "kV";
			this.lblkV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbvkV
			// 
			this.lbvkV.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lbvkV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbvkV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbvkV.ForeColor = System.Drawing.Color.Black;
			this.lbvkV.Location = new System.Drawing.Point(64, 59);
			this.lbvkV.Name = "lbvkV";
			this.lbvkV.Size = new System.Drawing.Size(58, 20);
			this.lbvkV.TabIndex = 8;
			this.lbvkV.Text = "1688";
			this.lbvkV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblAmps
			// 
			this.lblAmps.AutoSize = true;
			this.lblAmps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAmps.ForeColor = System.Drawing.Color.Black;
			this.lblAmps.Location = new System.Drawing.Point(18, 43);
			this.lblAmps.Name = "lblAmps";
			this.lblAmps.Size = new System.Drawing.Size(33, 13);
			this.lblAmps.TabIndex = 7;
			this.lblAmps.Text = "Amps";
			this.lblAmps.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbvAmps
			// 
			this.lbvAmps.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lbvAmps.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbvAmps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbvAmps.ForeColor = System.Drawing.Color.Black;
			this.lbvAmps.Location = new System.Drawing.Point(64, 39);
			this.lbvAmps.Name = "lbvAmps";
			this.lbvAmps.Size = new System.Drawing.Size(58, 20);
			this.lbvAmps.TabIndex = 6;
			this.lbvAmps.Text = "1688";
			this.lbvAmps.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblVolts
			// 
			this.lblVolts.AutoSize = true;
			this.lblVolts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblVolts.ForeColor = System.Drawing.Color.Black;
			this.lblVolts.Location = new System.Drawing.Point(18, 23);
			this.lblVolts.Name = "lblVolts";
			this.lblVolts.Size = new System.Drawing.Size(30, 13);
			this.lblVolts.TabIndex = 5;
			this.lblVolts.Text = "Volts";
			this.lblVolts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbvVolts
			// 
			this.lbvVolts.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lbvVolts.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbvVolts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbvVolts.ForeColor = System.Drawing.Color.Black;
			this.lbvVolts.Location = new System.Drawing.Point(64, 19);
			this.lbvVolts.Name = "lbvVolts";
			this.lbvVolts.Size = new System.Drawing.Size(58, 20);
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
			this.gbxDate.Location = new System.Drawing.Point(374, 268);
			this.gbxDate.Name = "gbxDate";
			this.gbxDate.Size = new System.Drawing.Size(255, 83);
			this.gbxDate.TabIndex = 2;
			this.gbxDate.TabStop = false;
			this.gbxDate.Text = "Date - Time";
			// 
			// butCancelTime
			// 
			this.butCancelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.butCancelTime.ForeColor = System.Drawing.Color.Black;
			this.butCancelTime.Location = new System.Drawing.Point(171, 41);
			this.butCancelTime.Name = "butCancelTime";
			this.butCancelTime.Size = new System.Drawing.Size(70, 23);
			this.butCancelTime.TabIndex = 17;
			this.butCancelTime.Text = "Cancel";
			this.butCancelTime.UseVisualStyleBackColor = true;
			this.butCancelTime.Click += new System.EventHandler(this.butCancelTime_Click);
			// 
			// butSetTime
			// 
			this.butSetTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.butSetTime.ForeColor = System.Drawing.Color.Black;
			this.butSetTime.Location = new System.Drawing.Point(171, 19);
			this.butSetTime.Name = "butSetTime";
			this.butSetTime.Size = new System.Drawing.Size(70, 23);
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
			this.lblDOW.Location = new System.Drawing.Point(14, 63);
			this.lblDOW.Name = "lblDOW";
			this.lblDOW.Size = new System.Drawing.Size(53, 13);
			this.lblDOW.TabIndex = 15;
			this.lblDOW.Text = "Weekday";
			this.lblDOW.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbvDOW
			// 
			this.lbvDOW.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lbvDOW.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbvDOW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbvDOW.ForeColor = System.Drawing.Color.Black;
			this.lbvDOW.Location = new System.Drawing.Point(77, 59);
			this.lbvDOW.Name = "lbvDOW";
			this.lbvDOW.Size = new System.Drawing.Size(74, 20);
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
			this.lblTime.Location = new System.Drawing.Point(18, 43);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(30, 13);
			this.lblTime.TabIndex = 13;
			this.lblTime.Text = "Time";
			this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbvTime
			// 
			this.lbvTime.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lbvTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbvTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbvTime.ForeColor = System.Drawing.Color.Black;
			this.lbvTime.Location = new System.Drawing.Point(77, 39);
			this.lbvTime.Name = "lbvTime";
			this.lbvTime.Size = new System.Drawing.Size(74, 20);
			this.lbvTime.TabIndex = 12;
			this.lbvTime.Text = "13:50:04";
			this.lbvTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblDate
			// 
			this.lblDate.AutoSize = true;
			this.lblDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDate.ForeColor = System.Drawing.Color.Black;
			this.lblDate.Location = new System.Drawing.Point(18, 23);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(30, 13);
			this.lblDate.TabIndex = 11;
			this.lblDate.Text = "Date";
			this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbvDate
			// 
			this.lbvDate.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lbvDate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbvDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbvDate.ForeColor = System.Drawing.Color.Black;
			this.lbvDate.Location = new System.Drawing.Point(77, 19);
			this.lbvDate.Name = "lbvDate";
			this.lbvDate.Size = new System.Drawing.Size(74, 20);
			this.lbvDate.TabIndex = 10;
			this.lbvDate.Text = "12-07-14";
			this.lbvDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// butExit
			// 
			this.butExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.butExit.ForeColor = System.Drawing.Color.Black;
			this.butExit.Location = new System.Drawing.Point(253, 324);
			this.butExit.Name = "butExit";
			this.butExit.Size = new System.Drawing.Size(110, 27);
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
			this.pnlInstantaneous.Location = new System.Drawing.Point(12, 12);
			this.pnlInstantaneous.Name = "pnlInstantaneous";
			this.pnlInstantaneous.Size = new System.Drawing.Size(647, 359);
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
			this.gbxLoadSide.Location = new System.Drawing.Point(374, 192);
			this.gbxLoadSide.Name = "gbxLoadSide";
			this.gbxLoadSide.Size = new System.Drawing.Size(255, 65);
			this.gbxLoadSide.TabIndex = 9;
			this.gbxLoadSide.TabStop = false;
			this.gbxLoadSide.Text = "Load Side";
			// 
			// lblkVArLoad
			// 
			this.lblkVArLoad.AutoSize = true;
			this.lblkVArLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblkVArLoad.ForeColor = System.Drawing.Color.Black;
			this.lblkVArLoad.Location = new System.Drawing.Point(192, 23);
			this.lblkVArLoad.Name = "lblkVArLoad";
			this.lblkVArLoad.Size = new System.Drawing.Size(30, 13);
			this.lblkVArLoad.TabIndex = 26;
			this.lblkVArLoad.Text = "kVAr";
			// 
			// lblkVALoad
			// 
			this.lblkVALoad.AutoSize = true;
			this.lblkVALoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblkVALoad.ForeColor = System.Drawing.Color.Black;
			this.lblkVALoad.Location = new System.Drawing.Point(192, 43);
			this.lblkVALoad.Name = "lblkVALoad";
			this.lblkVALoad.Size = new System.Drawing.Size(27, 13);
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
			this.lbvkVArLoad.Location = new System.Drawing.Point(128, 19);
			this.lbvkVArLoad.Name = "lbvkVArLoad";
			this.lbvkVArLoad.Size = new System.Drawing.Size(58, 20);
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
			this.lbvkVALoad.Location = new System.Drawing.Point(128, 39);
			this.lbvkVALoad.Name = "lbvkVALoad";
			this.lbvkVALoad.Size = new System.Drawing.Size(58, 20);
			this.lbvkVALoad.TabIndex = 18;
			this.lbvkVALoad.Text = "1688";
			this.lbvkVALoad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblPFLoad
			// 
			this.lblPFLoad.AutoSize = true;
			this.lblPFLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPFLoad.ForeColor = System.Drawing.Color.Black;
			this.lblPFLoad.Location = new System.Drawing.Point(18, 43);
			this.lblPFLoad.Name = "lblPFLoad";
			this.lblPFLoad.Size = new System.Drawing.Size(28, 13);
			this.lblPFLoad.TabIndex = 7;
			this.lblPFLoad.Text = "PF%";
			// 
			// lbvPFLoad
			// 
			this.lbvPFLoad.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lbvPFLoad.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbvPFLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbvPFLoad.ForeColor = System.Drawing.Color.Black;
			this.lbvPFLoad.Location = new System.Drawing.Point(64, 39);
			this.lbvPFLoad.Name = "lbvPFLoad";
			this.lbvPFLoad.Size = new System.Drawing.Size(58, 20);
			this.lbvPFLoad.TabIndex = 6;
			this.lbvPFLoad.Text = "1688";
			this.lbvPFLoad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblAmpsLoad
			// 
			this.lblAmpsLoad.AutoSize = true;
			this.lblAmpsLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAmpsLoad.ForeColor = System.Drawing.Color.Black;
			this.lblAmpsLoad.Location = new System.Drawing.Point(18, 23);
			this.lblAmpsLoad.Name = "lblAmpsLoad";
			this.lblAmpsLoad.Size = new System.Drawing.Size(33, 13);
			this.lblAmpsLoad.TabIndex = 5;
			this.lblAmpsLoad.Text = "Amps";
			// 
			// lbvAmpsLoad
			// 
			this.lbvAmpsLoad.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lbvAmpsLoad.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbvAmpsLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbvAmpsLoad.ForeColor = System.Drawing.Color.Black;
			this.lbvAmpsLoad.Location = new System.Drawing.Point(64, 19);
			this.lbvAmpsLoad.Name = "lbvAmpsLoad";
			this.lbvAmpsLoad.Size = new System.Drawing.Size(58, 20);
			this.lbvAmpsLoad.TabIndex = 3;
			this.lbvAmpsLoad.Text = "1688";
			this.lbvAmpsLoad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// butCalibration
			// 
			this.butCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.butCalibration.ForeColor = System.Drawing.Color.Black;
			this.butCalibration.Location = new System.Drawing.Point(135, 324);
			this.butCalibration.Name = "butCalibration";
			this.butCalibration.Size = new System.Drawing.Size(110, 27);
			this.butCalibration.TabIndex = 6;
			this.butCalibration.Text = "Calibration";
			this.butCalibration.UseVisualStyleBackColor = true;
			this.butCalibration.Click += new System.EventHandler(this.butCalibration_Click);
			// 
			// butTest
			// 
			this.butTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.butTest.ForeColor = System.Drawing.Color.Black;
			this.butTest.Location = new System.Drawing.Point(15, 287);
			this.butTest.Name = "butTest";
			this.butTest.Size = new System.Drawing.Size(107, 27);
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
			this.gbxCalibration.Location = new System.Drawing.Point(15, 20);
			this.gbxCalibration.Name = "gbxCalibration";
			this.gbxCalibration.Size = new System.Drawing.Size(187, 246);
			this.gbxCalibration.TabIndex = 7;
			this.gbxCalibration.TabStop = false;
			this.gbxCalibration.Text = "Calibration";
			// 
			// butCurrentDefault
			// 
			this.butCurrentDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.butCurrentDefault.ForeColor = System.Drawing.SystemColors.ControlText;
			this.butCurrentDefault.Location = new System.Drawing.Point(76, 154);
			this.butCurrentDefault.Name = "butCurrentDefault";
			this.butCurrentDefault.Size = new System.Drawing.Size(71, 22);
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
			this.butVoltageDefault.Location = new System.Drawing.Point(75, 71);
			this.butVoltageDefault.Name = "butVoltageDefault";
			this.butVoltageDefault.Size = new System.Drawing.Size(71, 22);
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
			this.lblCalCurrent.Location = new System.Drawing.Point(30, 108);
			this.lblCalCurrent.Name = "lblCalCurrent";
			this.lblCalCurrent.Size = new System.Drawing.Size(40, 20);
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
			this.lblCalVoltage.Location = new System.Drawing.Point(29, 25);
			this.lblCalVoltage.Name = "lblCalVoltage";
			this.lblCalVoltage.Size = new System.Drawing.Size(40, 20);
			this.lblCalVoltage.TabIndex = 22;
			this.lblCalVoltage.Text = "0.0";
			this.lblCalVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// rbC
			// 
			this.rbC.AutoSize = true;
			this.rbC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbC.ForeColor = System.Drawing.Color.Black;
			this.rbC.Location = new System.Drawing.Point(124, 211);
			this.rbC.Name = "rbC";
			this.rbC.Size = new System.Drawing.Size(32, 17);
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
			this.rbB.Location = new System.Drawing.Point(79, 211);
			this.rbB.Name = "rbB";
			this.rbB.Size = new System.Drawing.Size(32, 17);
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
			this.rbA.Location = new System.Drawing.Point(34, 211);
			this.rbA.Name = "rbA";
			this.rbA.Size = new System.Drawing.Size(32, 17);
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
			this.txtCurrentCal.Location = new System.Drawing.Point(30, 131);
			this.txtCurrentCal.Name = "txtCurrentCal";
			this.txtCurrentCal.Size = new System.Drawing.Size(39, 20);
			this.txtCurrentCal.TabIndex = 18;
			this.txtCurrentCal.Text = "1.25";
			this.txtCurrentCal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ttInst.SetToolTip(this.txtCurrentCal, "Current reading from multi-meter");
			// 
			// txtVoltageCal
			// 
			this.txtVoltageCal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtVoltageCal.Location = new System.Drawing.Point(30, 48);
			this.txtVoltageCal.Name = "txtVoltageCal";
			this.txtVoltageCal.Size = new System.Drawing.Size(39, 20);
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
			this.lbl_05_100.Location = new System.Drawing.Point(75, 133);
			this.lbl_05_100.Name = "lbl_05_100";
			this.lbl_05_100.Size = new System.Drawing.Size(67, 13);
			this.lbl_05_100.TabIndex = 16;
			this.lbl_05_100.Text = "0.5 - 10 VAC";
			// 
			// lbl_90_150
			// 
			this.lbl_90_150.AutoSize = true;
			this.lbl_90_150.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_90_150.ForeColor = System.Drawing.Color.Black;
			this.lbl_90_150.Location = new System.Drawing.Point(75, 51);
			this.lbl_90_150.Name = "lbl_90_150";
			this.lbl_90_150.Size = new System.Drawing.Size(70, 13);
			this.lbl_90_150.TabIndex = 15;
			this.lbl_90_150.Text = "90 - 150 VAC";
			// 
			// butCurrentSet
			// 
			this.butCurrentSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.butCurrentSet.ForeColor = System.Drawing.SystemColors.ControlText;
			this.butCurrentSet.Location = new System.Drawing.Point(29, 154);
			this.butCurrentSet.Name = "butCurrentSet";
			this.butCurrentSet.Size = new System.Drawing.Size(40, 22);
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
			this.butVoltageSet.Location = new System.Drawing.Point(29, 71);
			this.butVoltageSet.Name = "butVoltageSet";
			this.butVoltageSet.Size = new System.Drawing.Size(40, 22);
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
			this.lblCurNeut.Location = new System.Drawing.Point(73, 113);
			this.lblCurNeut.Name = "lblCurNeut";
			this.lblCurNeut.Size = new System.Drawing.Size(84, 13);
			this.lblCurNeut.TabIndex = 11;
			this.lblCurNeut.Text = "Current - Neutral";
			// 
			// lblLineNeut
			// 
			this.lblLineNeut.AutoSize = true;
			this.lblLineNeut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLineNeut.ForeColor = System.Drawing.Color.Black;
			this.lblLineNeut.Location = new System.Drawing.Point(73, 28);
			this.lblLineNeut.Name = "lblLineNeut";
			this.lblLineNeut.Size = new System.Drawing.Size(73, 13);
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
			this.pnlCalibration.Location = new System.Drawing.Point(673, 12);
			this.pnlCalibration.Name = "pnlCalibration";
			this.pnlCalibration.Size = new System.Drawing.Size(216, 359);
			this.pnlCalibration.TabIndex = 8;
			this.pnlCalibration.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlCalibration_MouseDown);
			// 
			// butInfo
			// 
			this.butInfo.ForeColor = System.Drawing.Color.Black;
			this.butInfo.Location = new System.Drawing.Point(79, 321);
			this.butInfo.Name = "butInfo";
			this.butInfo.Size = new System.Drawing.Size(60, 27);
			this.butInfo.TabIndex = 21;
			this.butInfo.Text = "Info";
			this.butInfo.UseVisualStyleBackColor = true;
			this.butInfo.Click += new System.EventHandler(this.butInfo_Click);
			// 
			// butHelp
			// 
			this.butHelp.ForeColor = System.Drawing.Color.Black;
			this.butHelp.Location = new System.Drawing.Point(142, 321);
			this.butHelp.Name = "butHelp";
			this.butHelp.Size = new System.Drawing.Size(60, 27);
			this.butHelp.TabIndex = 20;
			this.butHelp.Text = "Help";
			this.butHelp.UseVisualStyleBackColor = true;
			this.butHelp.Click += new System.EventHandler(this.butHelp_Click);
			// 
			// butCalOK
			// 
			this.butCalOK.ForeColor = System.Drawing.Color.Black;
			this.butCalOK.Location = new System.Drawing.Point(15, 321);
			this.butCalOK.Name = "butCalOK";
			this.butCalOK.Size = new System.Drawing.Size(60, 27);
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
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(671, 383);
			this.Controls.Add(this.pnlCalibration);
			this.Controls.Add(this.pnlInstantaneous);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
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

		private void tmrPoll_Tick(object sender, System.EventArgs e)
		{
			// busy stops a tick from starting another poll while a device exchange is in progress.
			// Requests made meanwhile are queued as flags and acted on after the poll. quit wins
			// over force, and force wins over calibrate.
			if(!busy)
			{
				busy = true;
				zPoll();
				busy = false;

				if(quit)
				{
					// Close runs only after busy has been cleared, so an exit deferred by
					// butExit_Click happens outside a poll.
					Close();
				}
				else
				{
					if(force)
					{
						force = false;
						// zOperate sets busy itself and uses the bit and state stored by the
						// latest zForce.
						zOperate();
					}
					else
					{
						if(calibrate)
						{
							calibrate = false;
							// Only one queued action runs per tick, so a calibrate request raised
							// together with force waits for a later tick.
							zCalibrate();
						}
					}
				}
			}
		}

		private void zPoll()
		{
            // In simulation every field comes from sim, and the load-side box is hidden.
            if (sim.simActive)
            {
                // MODE: SIMULATION

                sim_was_active = true;

                lbvVolts.Text = sim.voltage.ToString("0.0");
                lbvAmps.Text = sim.current.ToString("0");
                // sim.kV is multiplied by 1000 for display. Example: 7.2 shows as 7200.
                lbvkV.Text = ((sim.kV) * 1000).ToString("0");
                // Frequency keeps two decimals, and volts keep one. Power, current and angle
                // values are shown as whole numbers.
                lbvFreq.Text = sim.frequency.ToString("0.00");
                lbvPF.Text = sim.pwrFactor.ToString("0");
                lbvNeutral.Text = sim.neutral_cap.ToString("0");
                lbvAmbient.Text = sim.ambient.ToString();
                lbvVCor.Text = sim.vCorrected.ToString("0.0");
                lbvkW.Text = sim.kW.ToString("0");
                lbvkVAr.Text = sim.kVAr.ToString("0");
                lbvkVA.Text = sim.kVA.ToString("0");
                lbvAngle.Text = sim.angle.ToString("0");
                lbvIndoor.Text = sim.indoor.ToString();
                lbvOperations.Text = sim.operations.ToString();

                gbxLoadSide.Visible = false;

                // 0xFF means closed. Any other value shows Open.
                if (sim.capSwitch == 0xFF)
                {
                    lbvStatus.Text = "Closed";
                }
                else
                {
                    lbvStatus.Text = "Open";
                }

                // man_switch 3 is Manual, where every switch and mode button is disabled.
                // Otherwise op_mode non-zero is Remote.
                if (sim.control.man_switch == 3)
                {
                    lbvMode.Text = "Manual";
                    butClose.Enabled = false;
                    butOpen.Enabled = false;
                    butAuto.Enabled = false;
                    butRemote.Enabled = false;
                }
                else
                {
                    if (sim.control.op_mode != 0)
                    {
                        lbvMode.Text = "Remote";
                        butClose.Enabled = true;
                        butOpen.Enabled = true;
                        butAuto.Enabled = true;
                        butRemote.Enabled = false;
                    }
                    else
                    {
                        lbvMode.Text = "Auto";
                        butClose.Enabled = false;
                        butOpen.Enabled = false;
                        butAuto.Enabled = false;
                        butRemote.Enabled = true;
                    }

                }

                // The pending action shown is the opposite of the current switch state.
                if (sim.pending != "Nothing Pending")
                {
                    if (sim.capSwitch == 0xFF)
                    {
                        lbvAction.Text = "Open";
                    }
                    else
                    {
                        lbvAction.Text = "Close";
                    }

                }
                else
                {
                    lbvAction.Text = "No Action";
                }

              
                // Indexes 5, 4 and 8 of sim.timer feed Delay, Anti-Oscillate and Cap Discharge.
                lbvDelay.Text = sim.timer[5].ToString();
                lbvAntiOsc.Text = sim.timer[4].ToString();
                lbvCapDischg.Text = sim.timer[8].ToString();
                // The simulation path always shows the fuse as OK. It leaves the lockout
                // checkboxes, the date, time and weekday labels, and the calibration labels
                // untouched.
                lbvFuse.Text = "OK";
            }
            else
            {
                // Once simulation has run in this window, its end closes the window instead of
                // switching to hardware polling.
                if (sim_was_active)
                {
                    Close(); // exit this window - return to previous window
                    // The return skips all hardware reads. sim_was_active is only ever set in this
                    // class, so any further poll on this instance would close it again.
                    return;
                }
           
            // MODE: HARDWARE

				// the instantaneous metering data
				if(@global.comBusy == false)
				{
					// comBusy is held for the whole sequence of register reads and released only
					// at the end. While it is set, other users of the port skip their own reads.
					@global.comBusy = true;
					// When this read fails, the metering labels keep their previous text, but the
					// binary, control and date/time reads below still run.
					if(communicate.zReadInstantaneousRegs(false))
					{
                        // Made visible again for hardware mode, since the simulation path hides
                        // it.
                        gbxLoadSide.Visible = true;

                        // The values reused in the load-side calculation are kept in locals.
                        double dVolts = communicate.inst.voltageSec;
                        double dkV = communicate.inst.voltagePri;
                        double dkW = communicate.inst.kW;
                        double dkVAr = communicate.inst.kVAr;


						lbvVolts.Text = dVolts.ToString("0.0");
						lbvAmps.Text = communicate.inst.current.ToString("0");
                        // Unlike sim.kV in the simulation path, voltagePri is shown without
                        // scaling.
                        lbvkV.Text = dkV.ToString("0");
						lbvFreq.Text = communicate.inst.frequency.ToString("0.00");
						lbvPF.Text = communicate.inst.pf.ToString("0");
						lbvNeutral.Text = communicate.inst.curNeut.ToString("0");
						lbvAmbient.Text = communicate.inst.tempAmbient.ToString();
						lbvVCor.Text = communicate.inst.voltageCor.ToString("0.0");
                        lbvkW.Text = dkW.ToString("0");
                        lbvkVAr.Text = dkVAr.ToString("0");
						lbvkVA.Text = communicate.inst.kVA.ToString("0");
						lbvAngle.Text = communicate.inst.angle.ToString("0");
						lbvIndoor.Text = communicate.inst.tempIndoor.ToString();
						lbvOperations.Text = communicate.inst.countSwitchOp.ToString();

                        // lpsPos decides which box holds measured values and which holds values
                        // derived across the bank.
                        if (communicate.wiz.lpsPos == 0)
                        {
                            gbxMetering.Text = "Metered Values - Source Side";
                            gbxLoadSide.Text = "Calculated Values - Load Side";
                            // meter LPS side
                        }
                        else
                        {
                            gbxMetering.Text = "Metered Values - Load Side";
                            gbxLoadSide.Text = "Calculated Values - Source Side";
                            // meter HPS side
                        }

                        // binary.status is true when the switch shows Closed further down. Here it
                        // still holds the value from the previous zReadBinaryRegs, because this
                        // tick's binary read comes after this block.
                        if (communicate.binary.status)
                        {
                            double amps, pf, vars, power, appr;

                            double dCapvars = communicate.wiz.capBank;
                            // Scales the bank rating by (V/120)². Example: capBank 600 at 126 V
                            // gives 600 × 15876 / 14400 = 661.5.
                            dCapvars = dCapvars * Math.Pow(dVolts, 2) / 14400; // adjust cap rating for measured voltage

                            // With lpsPos 0 the bank's contribution is added to the metered kVAr,
                            // otherwise subtracted, to give the other side of the bank.
                            if (communicate.wiz.lpsPos == 0)
                            {
                                vars = communicate.inst.kVAr + dCapvars;
                                // without cap vars from line-side
                            }
                            else
                            {
                                vars = communicate.inst.kVAr - dCapvars;
                                // without cap vars from neutral-side
                            }

                            // Apparent power from kW and the adjusted kVAr. Example: 300 kW and
                            // 400 kVAr give 500 kVA.
                            appr = Math.Sqrt(Math.Pow(dkW, 2) + Math.Pow(vars, 2));

                            if (dkV != 0)
                            {
                                // Example: 500 kVA at dkV 7200 gives 500 × 333.333 / 7200 ≈ 23 A.
                                // A zero dkV shows 0 A instead of dividing by zero.
                                amps = (appr * 333.333 / dkV);
                            }
                            else
                            {
                                amps = 0;   // error condition
                            }

                            // The PF sign follows the sign of vars. vars of exactly 0 gives
                            // Math.Sign 0, so PF shows 0.
                            pf = 100 * Math.Sign(vars) * dkW / appr;

                            // Continuing the example, 300 kW with +400 kVAr shows PF 60, and with
                            // −400 kVAr it shows −60.
                            lbvAmpsLoad.Text = amps.ToString("0");
                            lbvkVArLoad.Text = vars.ToString("0");
                            lbvkVALoad.Text = appr.ToString("0");
                            lbvPFLoad.Text = pf.ToString("0");
                        }
                        else
                        {
                            // When binary.status is false, the load-side box repeats the metered
                            // values rather than recalculating them.
                            lbvAmpsLoad.Text = lbvAmps.Text;
                            lbvkVALoad.Text = lbvkVA.Text;
                            lbvkVArLoad.Text = lbvkVAr.Text;
                            lbvPFLoad.Text = lbvPF.Text;
                        }

                        // Three-phase units read per-phase registers and show the phase selected
                        // by the radio buttons. Single-phase units show the main voltage and
                        // current.
                        if (@global.threePhaseThis())
                        {
                            // The labels below use whatever per-phase values communicate.inst
                            // holds after this read.
                            communicate.zReadVI3Regs(false);
                            if (rbA.Checked)
                            {
                                lblCalVoltage.Text = communicate.inst.voltageA.ToString("0.0");
                                // The raw phase current is divided by 60 for the calibration
                                // label. Example: 120 shows as 2.0.
                                lblCalCurrent.Text = (communicate.inst.currentA / 60).ToString("0.0");
                            }
                            else if (rbB.Checked)
                            {
                                lblCalVoltage.Text = communicate.inst.voltageB.ToString("0.0");
                                lblCalCurrent.Text = (communicate.inst.currentB / 60).ToString("0.0");
                            }
                            else
                            {
                                lblCalVoltage.Text = communicate.inst.voltageC.ToString("0.0");
                                lblCalCurrent.Text = (communicate.inst.currentC / 60).ToString("0.0");
                            }
                        }
                        else
                        {
                            // Single-phase units take both values from the main instantaneous
                            // read. Their current is divided by 60, as for the phases.
                            lblCalVoltage.Text = communicate.inst.voltageSec.ToString("0.0");
                            lblCalCurrent.Text = (communicate.inst.current / 60).ToString("0.0");
                        }
                      
					}

                // Runs whether or not the metering read succeeded. Every remaining read depends on
                // this one succeeding.
                if(communicate.zReadBinaryRegs(false))
				{
					if(communicate.binary.status)
					{
						lbvStatus.Text = "Closed";
					}
					else
					{
						lbvStatus.Text = "Open";
					}

                    // Lockout checkboxes are refreshed only when lockoutOK allows. Otherwise they
                    // keep their last state.
                    if (@global.lockoutOK())
                    {
                        chkBlownFuse.Checked = communicate.binary.fuseLO;
                        chkSwitchFail.Checked = communicate.binary.malfLO;
                        chkAlgOsc.Checked = communicate.binary.oscLO;
                        chkTHD.Checked = communicate.binary.thdLO;
                    }

					// In manual mode the control registers are not read, and all switch and mode
					// buttons are disabled.
					if(communicate.binary.manual)
					{
						lbvMode.Text = "Manual";
						butClose.Enabled = false;
						butOpen.Enabled = false;
						butAuto.Enabled = false;
						butRemote.Enabled = false;
					}
					else
					{
						// If the control read fails, the mode label and buttons keep their
						// previous state.
						if(communicate.zReadControlRegs(false))
						{
							if(communicate.control.remote)
							{
								lbvMode.Text = "Remote";
								butClose.Enabled = true;
								butOpen.Enabled = true;
								butAuto.Enabled = true;
								butRemote.Enabled = false;
							}
							else
							{
								lbvMode.Text = "Auto";
								butClose.Enabled = false;
								butOpen.Enabled = false;
								butAuto.Enabled = false;
								butRemote.Enabled = true;
							}
						}
					}

					// As in simulation, the pending action is the opposite of the switch state, so
					// a Closed switch with a pending operation shows Open.
					if(communicate.binary.pending)
					{
						if(communicate.binary.status)
						{
							lbvAction.Text = "Open";
						}
						else
						{
							lbvAction.Text = "Close";
						}
					}
					else
					{
						lbvAction.Text = "No Action";
					}

					// The timer labels read communicate.inst, so they show the values from the
					// last successful instantaneous read.
					lbvDelay.Text = communicate.inst.timerOpDelay.ToString();
					lbvAntiOsc.Text = communicate.inst.timerAntiOsc.ToString();
					lbvCapDischg.Text = communicate.inst.timerDischarge.ToString();
					if(communicate.binary.statusNeut)
					{
						lbvFuse.Text = "Blown";
					}
					else
					{
						lbvFuse.Text = "OK";
					}

					if	(communicate.zReadDateTimeRegs(false))
					{
                        string zStr;
						zStr = @global.dec2(communicate.date_time.month);
						zStr = zStr + "-" + @global.dec2(communicate.date_time.day);
						// The device year is offset by 2000. Example: 14 becomes 2014, and the
						// date is shown as month-day-year.
						zStr = zStr + "-" + Convert.ToString(communicate.date_time.year + 2000);
					lbvDate.Text = zStr;
					
						// The time is built from the same date/time read as the date, as
						// hour:minute:second.
						zStr = @global.dec2(communicate.date_time.hour);
						zStr = zStr + ":" + @global.dec2(communicate.date_time.minute);
						zStr = zStr + ":" + @global.dec2(communicate.date_time.second);
                    lbvTime.Text = zStr;

                        // Weekdays 1 to 6 map to Monday to Saturday. Any other value, 0 and 7
                        // included, shows Sunday.
                        switch (communicate.date_time.weekday)
                        {
                            case 1: zStr = "Monday"; break;
                            case 2: zStr = "Tuesday"; break;
                            case 3: zStr = "Wednesday"; break;
                            case 4: zStr = "Thursday"; break;
                            case 5: zStr = "Friday"; break;
                            case 6: zStr = "Saturday"; break;
                            default: zStr = "Sunday"; break;
                        }

					lbvDOW.Text = zStr;
					}
				}
				// Released after all reads, whether they succeeded or not. It is reached only when
				// this poll set comBusy itself.
				@global.comBusy = false;
				}
			}
        }

		/// <summary>
		/// Restores the last meter readings, limits the phase choice, decides whether the THD
		/// lockout is shown, then polls once.
		/// </summary>
		private void frmInstantaneous_Load(object sender, System.EventArgs e)
		{
            log.Info("Form opened:{Instantaneous Readings}");

            txtVoltageCal.Text = Properties.Settings.Default.calVoltage;
            txtCurrentCal.Text = Properties.Settings.Default.calCurrent;
            
            // Single-phase units cannot choose phases B or C.
            if (!@global.threePhaseThis())
            {
                rbB.Enabled = false;
                rbC.Enabled = false;
            }

            // When chkTHD is hidden, zPoll still updates its Checked state.
            if (@global.fallbackOK())
            {
                chkTHD.Visible = true;
            }
            else
            {
                chkTHD.Visible = false;
            }

			// Polls once immediately so fields are filled before the first one-second tick.
			zPoll();
            // The form always opens at its designer width with the calibration panel out of view,
            // so the static flag is brought back in line here.
            showingCal = false;
        }

		private void butExit_Click(object sender, System.EventArgs e)
		{
            log.Info("In Instantaneous Readings user selected:{Exit}");
            // A close requested during a poll is deferred through quit until the tick finishes.
            if(busy == false)
			{
				Close();
			}
			else
			{
				// tmrPoll_Tick sees quit after the running poll and closes the form.
				quit = true;
			}
		}

        private void butClose_Click(object sender, System.EventArgs e)
		{
            log.Info("In Instantaneous Readings user selected:{Close(Switch Status)}");
            // Each control button needs two clicks: the first arms it by turning the text red, and
            // the second sends the command and disarms it.
            if (butClose.ForeColor == Color.Red)
			{
				butClose.ForeColor = Color.Black;
				// Bit 1 with state true. zOperate turns bit 1 into closeSeq.
				zForce(1, true);
			}
			else
			{
				butClose.ForeColor = Color.Red;
			}
		}

		private void butOpen_Click(object sender, System.EventArgs e)
		{
            log.Info("In Instantaneous Readings user selected:{Open(Switch Status)}");
            if (butOpen.ForeColor == Color.Red)
			{
				butOpen.ForeColor = Color.Black;
				// Bit 0. zOperate turns it into tripSeq.
				zForce(0, true);
			}
			else
			{
				butOpen.ForeColor = Color.Red;
			}
		}

		private void butAuto_Click(object sender, System.EventArgs e)
		{
            log.Info("In Instantaneous Readings user selected:{Auto(Operating Mode)}");
            if (butAuto.ForeColor == Color.Red)
			{
				butAuto.ForeColor = Color.Black;
				// Auto and Remote share bit 2. State false selects Auto.
				zForce(2, false);
			}
			else
			{
				butAuto.ForeColor = Color.Red;
			}
		}

		private void butRemote_Click(object sender, System.EventArgs e)
		{
            log.Info("In Instantaneous Readings user selected:{Remote(Operating Mode)}");
            if (butRemote.ForeColor == Color.Red)
			{
				butRemote.ForeColor = Color.Black;
				// State true on bit 2 selects Remote.
				zForce(2, true);
			}
			else
			{
				butRemote.ForeColor = Color.Red;
			}
		}

		private void butClearOps_Click(object sender, System.EventArgs e)
		{
            log.Info("In Instantaneous Readings user selected:{Clear(Operations)}");
            if (butClearOps.ForeColor == Color.Red)
			{
				butClearOps.ForeColor = Color.Black;
				// Bit 16, mapped by zOperate to the rewind flag.
				zForce(16, false);
			}
			else
			{
				butClearOps.ForeColor = Color.Red;
			}
		}

        private void butCancelControl_Click(object sender, System.EventArgs e)
		{
            log.Info("In Instantaneous Readings user selected:{Cancel}");
            // Disarms every armed control button. Set Time has its own Cancel.
            butClose.ForeColor = Color.Black;
			// Arming is only the red ForeColor, so several buttons can be armed at once. This
			// handler disarms the group together.
			butOpen.ForeColor = Color.Black;
			butAuto.ForeColor = Color.Black;
			butRemote.ForeColor = Color.Black;
			butClearOps.ForeColor = Color.Black;
			butPasscode.ForeColor = Color.Black;
		}

		private void butSetTime_Click(object sender, System.EventArgs e)
		{
            log.Info("In Instantaneous Readings user selected:{Set Time}");
            // Arms on the first click. The second writes the PC's local time to the device.
            if (butSetTime.ForeColor == Color.Red)
			{
				butSetTime.ForeColor = Color.Black;
				// DateTime.Now is taken when zHoldLink invokes the lambda, not when the button was
				// armed. This write does not go through the busy deferral.
				@global.zHoldLink(() => communicate.zSetTime(System.DateTime.Now));
			}
			else
			{
				butSetTime.ForeColor = Color.Red;
			}
		}

        private void butCancelTime_Click(object sender, System.EventArgs e)
		{
            log.Info("In Instantaneous Readings user selected:{Cancel(Date-Time)}");
            butSetTime.ForeColor = Color.Black;
		}

		/// <summary>
		/// Coil number from the latest zForce. It starts at -1, which matches no case in zOperate's
		/// switch.
		/// </summary>
		private int bit = (-1);

		/// <summary>
		/// bit and state are stored before deciding, so a deferred zOperate uses this request. A
		/// later request before it runs replaces it.
		/// </summary>
		private void zForce(int x, bool st)
		{
			bit = x;
			state = st;
			if(!busy)
			{
				// Runs at once when no poll is in progress. Otherwise tmrPoll_Tick runs it after
				// the poll.
				zOperate();
			}
			else
			{
				force = true;
			}
		}

		private void zOperate()
		{
			// busy covers the whole command, so a tick that arrives meanwhile skips its poll.
			busy = true;
			// The local control copy is updated for the coil before zForceCoil sends it. Bit 2
			// carries Auto (false) or Remote (true). Bits 0, 1, 16, 17 and 18 are trip, close,
			// rewind, reset and clear lockout.
			switch(bit)
			{
				case 0: communicate.control.tripSeq = true; break;
				case 1: communicate.control.closeSeq = true; break;
				case 2: communicate.control.remote = state; break;
				case 16: communicate.control.rewind = false; break;
				case 17: communicate.control.reset = true; break;
				case 18: communicate.control.clrLO = false; break;
			}
			// Polling is held off for the command, as the other users of the link do.
			@global.zHoldLink(() => communicate.zForceCoil(bit, false));
			busy = false;
		}

		private void zCal(bool calCurrent)
		{
			// Records the quantity first, so a deferred zCalibrate run by the tick uses this
			// request. A later request replaces it.
			calcur = calCurrent;
			if(!busy)
			{
				zCalibrate();
			}
			else
			{
				calibrate = true;
			}
		}

		private void zCalibrate()
		{
			// Set when the entered number is out of range or unreadable. It drives the error box
			// at the end.
			bool blank = false;
			double nEntered = 0;
			double val = 0;
			double fudge = 0;
			// Phase index 0, 1 or 2, defaulting to A.
			int phase = 0;

			// Phase index 0, 1 or 2 matches the rbA/rbB/rbC selection and indexes
			// communicate.fudge. A is the fallback.
			if(rbB.Checked == true)
			{
				phase = 1;
			}
			else if(rbC.Checked == true)
			{
				phase = 2;
			}

			busy = true;
			// Polling is held off for the read and write, as the other users of the link do.
			// Calibration registers are read first so the ratio multiplies the factor currently on
			// the device. If the read fails, nothing is written and no message is shown.
			if(@global.zHoldLink(() => communicate.zReadCalibrationRegs(false)))
			{
				// calcur was stored by zCal. true takes the current branch.
				if(calcur)
				{
					switch(phase)
					{
						case 1: val = communicate.inst.currentB; break;
						case 2: val = communicate.inst.currentC; break;
						default: val = communicate.inst.currentA; break;
					}
					try
					{
						nEntered = Convert.ToDouble(txtCurrentCal.Text);
					}
					catch
					{
						nEntered = 0;
					}
					// Only readings from 0.5 to 10 are accepted. Text that does not parse becomes
					// 0 and falls into the error path.
					if((0.5 <= nEntered) && (nEntered <= 10) && (val != 0))
					{
						// The entry is scaled by lpcsAmps_Volt before the ratio is taken against
						// the raw phase current val.
						nEntered = nEntered * @global.vxElectrical.lpcsAmps_Volt;
						// The new factor is the ratio of the entered reading to the current
						// measurement, multiplied into the existing factor. Example: factor 1.000,
						// entered 123.5, measured 120.0 gives 1.029.
						fudge = nEntered / val;
						communicate.fudge[phase].cal_i = communicate.fudge[phase].cal_i * fudge;
						// The second argument is true here and in butCurrentDefault_Click, both of
						// which change cal_i. The voltage path and butVoltageDefault_Click pass
						// false for cal_v.
						@global.zHoldLink(() => communicate.zWriteCalibrationReg(phase, true, false));
					}
					else
					{
						blank = true;
					}
				}
				else
				{
					switch(phase)
					{
						case 0: val = communicate.inst.voltageA; break;
						case 1: val = communicate.inst.voltageB; break;
						case 2: val = communicate.inst.voltageC; break;
						// phase is only ever 0, 1 or 2 here, so this branch is a guard that logs
						// and falls back to phase A.
						default: log.Error("Phase radio button out of range"); val = communicate.inst.voltageA; break;
					}
					try
					{
						nEntered = Convert.ToDouble(txtVoltageCal.Text);
					}
					catch
					{
						nEntered = 0;
					}
					// Voltage readings are accepted from 85 to 150.
					if((85 <= nEntered) && (nEntered <= 150))
					{
						// Same ratio rule as for current, but the entry is used as typed, with no
						// scaling.
						fudge = nEntered / val;
						communicate.fudge[phase].cal_v = communicate.fudge[phase].cal_v * fudge;
						@global.zHoldLink(() => communicate.zWriteCalibrationReg(phase, false, false));
					}
					else
					{
						blank = true;
					}
				}
			}
			else
			{
				// cannot read registers
				log.Error("Failed to read calibration data from device");
			}

			if(blank)
			{
				MessageBox.Show("Enter a valid number in 'Line - Neutral'","Entry Error");
			}
			// busy is cleared on every path, including a failed register read.
			busy = false;
		}

		private void lbvDelay_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking any of the three timer boxes sends bit 17 at once, with no arming
			// click.
			zForce(17, true);
		}

		private void lbvAntiOsc_DoubleClick(object sender, System.EventArgs e)
		{
			// Same as lbvDelay_DoubleClick.
			zForce(17, true);
		}

		private void lbvCapDischg_DoubleClick(object sender, System.EventArgs e)
		{
			// Same as lbvDelay_DoubleClick.
			zForce(17, true);
		}

		private void butCalibration_Click(object sender, System.EventArgs e)
		{
            log.Info("In Instantaneous Readings user selected:{Calibration}");
            // The panel only toggles when the calibration registers can be read, so the Info
            // factors reflect the device.
            if (@global.zHoldLink(() => communicate.zReadCalibrationRegs(false)))
            {
                float zScale = (float)DpiService.SafeDeviceDpi(this) / 96.0f;

                // showingCal is static, so it is shared by every instance. Load resets it to
                // false.
                if (showingCal == false)
                {
                    lastWidth = this.Width;

                    float currentScreenScaling = (float)DpiService.SafeDeviceDpi(this) / 96.0f;

                    // The current width divided by the base width, rounded to one decimal, sets
                    // the new width. Example at 96 DPI: width 687 gives ratio 1.0, so 917 × 1 ×
                    // 1.0 = 917.
                    double st_width = System.Math.Round((double)(this.Width / 687.0f), 1);
                    double resizeWidth = 917.0f * currentScreenScaling * st_width;

                    this.Width = (int)resizeWidth;
                    showingCal = true;
                }
                else
                {
                    lastWidth = this.Width;

                    float currentScreenScaling = (float)DpiService.SafeDeviceDpi(this) / 96.0f;

                    // Reverse of the widening step. Example at 96 DPI: width 917 gives ratio 1.0,
                    // so the form returns to 687 × 1 × 1.0 = 687.
                    double st_width = System.Math.Round((double)(this.Width / 917.0f), 1);
                    double resizeWidth = 687.0f * currentScreenScaling * st_width;

                    this.Width = (int)resizeWidth;
                    showingCal = false;
                }
            }
            else
            {
                // showingCal is left unchanged, so the next click tries the same direction again.
                MessageBox.Show("Could not read Calibration Registers");
            }
        }

        private void butCalOK_Click(object sender, System.EventArgs e)
        {
            // Collapses to a fixed 678 pixels whatever the DPI.
            this.Width = (int)(678);
            // Clearing the flag makes the next Calibration click widen the form again.
            showingCal = false;
        }

        private void butVoltageSet_Click(object sender, System.EventArgs e)
		{
            log.Info("In Instantaneous Readings->Calibration user selected:{Set} for voltage");
            // false tells zCal to calibrate the voltage factor.
            zCal(false);
		}

		private void butCurrentSet_Click(object sender, System.EventArgs e)
		{
            log.Info("In Instantaneous Readings->Calibration user selected:{Set} for current");

            // true tells zCal to calibrate the current factor.
            zCal(true);
		}

		private void butTest_Click(object sender, System.EventArgs e)
		{
			// Toggles the one-second test timer. The button is red while the timer runs.
			if(tmrTest.Enabled)
			{
				butTest.ForeColor = Color.Black;
				tmrTest.Enabled = false;
			}
			else
			{
				butTest.ForeColor = Color.Red;
				tmrTest.Enabled = true;
			}
		}

		private void tmrTest_Tick(object sender, System.EventArgs e)
		{
			// Each tick may move the device clock through zAddTime.
			zAddTime();
		}

		private void zAddTime()
		{
			int min = communicate.date_time.minute;
			int sec = communicate.date_time.second;
			// Jumps at most once per distinct minute, and only in the first 30 seconds of a
			// minute. It uses the minute and second from the last date/time read, not a fresh
			// read.
			if((min != minute) && (sec < 30))
			{
				// Rounds down to the quarter hour, then adds 14 and sets seconds to 50, so the
				// clock lands 10 s before the next quarter hour. Example: minute 07 becomes 14:50
				// and minute 22 becomes 29:50.
				min = min / 15;
				min = min * 15;
				// Example: minute 52 becomes 45 + 14 = 59, so the clock is set to 59:50, ten
				// seconds before the hour.
				min = min + 14;
				// Remembers the minute written so the next tick does not repeat the jump for that
				// minute.
				minute = min;
				// Only minute and second change. The other date_time fields are written back as
				// they were last read.
				communicate.date_time.minute = min;
				communicate.date_time.second = 50;
				@global.zHoldLink(() => communicate.zWriteDateTimeRegs(false));
			}
		}

		private void frmInstantaneous_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
            // The last entered meter readings are saved to user settings, and Load restores them
            // into the boxes.
            Properties.Settings.Default.calVoltage = txtVoltageCal.Text;
            Properties.Settings.Default.calCurrent = txtCurrentCal.Text;
            // Save persists the values so that Load can restore them in a later session.
            Properties.Settings.Default.Save();
        }

        private void pnlCalibration_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A right-click within the panel's top-left 5 × 5 pixels reveals the hidden Test Hist
            // button.
            if ((e.X < 5) && (e.Y < 5) && (e.Button == System.Windows.Forms.MouseButtons.Right))
            {
                butTest.Visible = true;
            }
        }

        private void butHelp_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("Procedure:\n" +
                            "1. Select the phase to be calibrated.\n" +
                            "2. Measure the voltage and current signals with a True RMS Voltmenter.\n" +
                            "3. Enter the reading from the voltmeter in the appropriate box.\n" +
                            "4. When the reading matches the number in the box, click 'Set'",
                            "Calibration Instructions.");
        }

        private void butPasscode_Click(object sender, System.EventArgs e)
        {
            log.Info("In Instantaneous Readings user selected:{Set(Passcode)}");
            
            try
            {
                int code = Convert.ToInt32(txtPasscode.Text);
                // The passcode must be 0 to 9999. Text that is not a number or overflows int is
                // caught and shows "Invalid Passcode Entry".
                if ((code < 0) || (code > 9999))
                {
                    MessageBox.Show("Passcode Range: 0 - 9999");
                }
                else
                {
                    // The range check runs on both clicks, so an entry changed between the arming
                    // click and the sending click is checked again.
                    if (butPasscode.ForeColor == Color.Red)
                    {
                        butPasscode.ForeColor = Color.Black;
                        // The text is parsed again here. It is the same string that passed the
                        // range check above.
                        communicate.zWritePasscode(Convert.ToInt32(txtPasscode.Text), false);
                        // The box is reset to 0 after writing, so the passcode does not stay on
                        // screen.
                        txtPasscode.Text = "0";
                    }
                    else
                    {
                        butPasscode.ForeColor = Color.Red;
                    }
                }
            }
            catch
            {
                MessageBox.Show("Invalid Passcode Entry");
            }
        }

        private void butClrLockout_Click(object sender, System.EventArgs e)
        {
            log.Info("In Instantaneous Readings user selected:{Clear(Lockouts}");
            if (butClrLockout.ForeColor == Color.Red)
            {
                butClrLockout.ForeColor = Color.Black;
                // Bit 18, which zOperate maps to the clrLO flag.
                zForce(18, false);
            }
            else
            {
                butClrLockout.ForeColor = Color.Red;
            }
        }

        private void butInfo_Click(object sender, System.EventArgs e)
        {
            // Shows the factors held in communicate.fudge. butCalibration_Click refreshes them
            // from the device before showing the panel, and zCalibrate and the Default buttons
            // change them.
            MessageBox.Show("Calibration Factors:\n" +
                            "\nVoltage A: " + communicate.fudge[0].cal_v.ToString("0.000") +
                            "\nVoltage B: " + communicate.fudge[1].cal_v.ToString("0.000") +
                            "\nVoltage C: " + communicate.fudge[2].cal_v.ToString("0.000") +
                            "\n" +
                            "\nCurrent A: " + communicate.fudge[0].cal_i.ToString("0.000") +
                            "\nCurrent B: " + communicate.fudge[1].cal_i.ToString("0.000") +
                            "\nCurrent C: " + communicate.fudge[2].cal_i.ToString("0.000"));
        }

        private void butVoltageDefault_Click(object sender, System.EventArgs e)
        {
            log.Info("In Instantaneous Readings->Calibration user selected:{Default} for voltages");

            // Phase selection follows the same rule as zCalibrate: A unless B or C is checked.
            int phase = 0;

            if (rbB.Checked == true)
            {
                phase = 1;
            }
            else if (rbC.Checked == true)
            {
                phase = 2;
            }

            // Resets only the selected phase's voltage factor to 1.0 and writes it at once, with
            // no arming click.
            communicate.fudge[phase].cal_v = 1.0;
            @global.zHoldLink(() => communicate.zWriteCalibrationReg(phase, false, false));
        }

        private void butCurrentDefault_Click(object sender, System.EventArgs e)
        {
            log.Info("In Instantaneous Readings->Calibration user selected:{Default} for current");

            // Same phase rule as butVoltageDefault_Click.
            int phase = 0;

            if (rbB.Checked == true)
            {
                phase = 1;
            }
            else if (rbC.Checked == true)
            {
                phase = 2;
            }

            // Resets only the selected phase's current factor to 1.0 and writes it at once.
            communicate.fudge[phase].cal_i = 1.0;
            @global.zHoldLink(() => communicate.zWriteCalibrationReg(phase, true, false));
        }

        /// <summary>
        /// zPoll and the calibration methods read each radio button's Checked state directly, so
        /// these handlers do nothing.
        /// </summary>
        private void rbA_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void rbB_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void rbC_CheckedChanged(object sender, System.EventArgs e)
        {
        }

    }
}
