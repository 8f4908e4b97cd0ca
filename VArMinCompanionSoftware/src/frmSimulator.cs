/*
 * Simulates a capacitor bank controller on screen: a drawn front panel with LCD, knob, LEDs and
 * switches, beside a strip of scroll bars, combo boxes and up-down boxes that set the electrical
 * conditions. zParameterChange (voltage, current, PF and setup inputs) and zPowerChange (kW and
 * kVAr bars) recompute the quantities and move the other bars to agree, and zSetSimulator copies
 * them into the shared sim object, adding the bank's own kVAr while the bank is closed. Mouse
 * handlers on picSim turn the knob (zTwiddle) and press the button (zButton), which walk the
 * disp/modval/topval menu state and write settings into sim. tmrSec drives zOneSec, which once per
 * wall-clock second reads the three phase switch pictures, runs the open or closed rule table and
 * updates LEDs and status text, and on every tick advances the switch-operation progress bars. The
 * constructor restores saved choices, tmrStart draws the panel and does the first calculation, and
 * FormClosing saves the choices back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VAr_Min_Companion_Software
{
    public partial class frmSimulator : Form, Infrastructure.IDpiAwareLayout
    {
        /// <summary>
        /// Voltage on the scroll-bar scale (89.5 to 140, plus dV), set by zMath. zSetSimulator
        /// scales the bank rating by (voltage / 120)², so at 120 the bank delivers exactly capVal
        /// kVAr.
        /// </summary>
        private double voltage;
        /// <summary>
        /// Voltage with a correction delta from sim.control applied by zMath; it is passed on as
        /// sim.vCorrected, the value rule parameter 9 tests in zAlgorithm.
        /// </summary>
        private double vCor;
        /// <summary>
        /// Primary kV, voltage × voltage_ratio / 1000, so 120 × 60 gives 7.2. The LCD labels it
        /// P-N, and zMath and zReverseMath treat it as the per-phase voltage (kVA = 3 × current ×
        /// kV).
        /// </summary>
        private double kV;
        /// <summary>
        /// Per-phase amps: zMath derives it from vscCurrent and the Maximum Current box,
        /// zReverseMath from kVA and kV, clamped to that box.
        /// </summary>
        private double current;
        /// <summary>
        /// kVA, kW and kVAr are three-phase totals. kVAr is kept as a magnitude; whether the load
        /// leads or lags is held only in the sign of pf.
        /// </summary>
        private double kVA;
        private double kW;
        private double kVAr;
        /// <summary>
        /// Power factor as a fraction from -1 to 1; negative means leading, and exactly 0 is shown
        /// as Lag by zSetLabels.
        /// </summary>
        private double pf;
        private double cap_kVAr;
        private double load_kVAr;
        /// <summary>
        /// Span of the 0–1000 voltage bar: zMath maps Value 0 to 140.0 and Value 1000 to 89.5
        /// before adding dV.
        /// </summary>
        private double voltage_max = 140.0;
        private double voltage_min = 89.5;
        private double current_max = 200.0;
        /// <summary>
        /// PT ratio. zMath replaces it on every call from the Primary Voltage box (20, 60, 63.5 or
        /// 120), so this starting value only matters before the first calculation.
        /// </summary>
        private double voltage_ratio = 60; // 24.9kV system
        /// <summary>
        /// Full scale of the kW and kVAr bars, recomputed by zMax_kW inside zMath; zReverseMath and
        /// zSet_kW convert between bar positions and kW or kVAr with it.
        /// </summary>
        private double kW_max = 5000.0;

        /// <summary>
        /// Volts added to voltage by zMath while rbClosed is checked, taken from nud_dV (-6 to 6 in
        /// 0.1 steps); zero while the bank is open.
        /// </summary>
        private double dV;

        #region Capacitor Bank State Machine Conditions
        /// <summary>
        /// Picks the correction delta in zMath: true subtracts vcor_open_delta from voltage, false
        /// adds vcor_close_delta.
        /// </summary>
        private bool switches;
        /// <summary>
        /// Re-entry guard shared by zParameterChange and zPowerChange: while one recalculation
        /// runs, a nested call is dropped rather than working on half-updated fields.
        /// </summary>
        private bool calculating;

        //================ main LCD stuff -----------------------
        // display mode constants
        const int PWR_ON = 99;

        /// <summary>
        /// Realtime screens, numbered in the order the knob steps through them. zButton treats any
        /// disp below CONFIG as realtime, and zTwiddle stops at SPLASH and STATUS instead of
        /// wrapping. PWR_ON (99) lies outside this range, and the knob does nothing on it.
        /// </summary>
        const int SPLASH = 0;
        const int ELEC1 = 1;
        const int ELEC2 = 2;
        const int POWER = 3;
        const int LINE = 4;
        const int BANK = 5;
        const int TEMP = 6;
        const int STATUS = 7;

        /// <summary>
        /// Configuration screens. zButton moves through a section with disp++, so screens must stay
        /// numbered in the order they are visited. A section name and its first screen share a
        /// value (HARDWARE and XFMER are both 9), so entering a section lands on that screen.
        /// </summary>
        const int CONFIG = 8;
        const int HARDWARE = 9;
        const int XFMER = 9;
        const int SENSOR = 10;
        const int SENPOS = 11;
        const int SENORIEN = 12;
        const int CAPVAL = 13;
        const int VPRIM = 14;
        const int IRANGE = 15;
        const int NTYPE = 16;
        const int NRATIO = 17;
        const int RACK = 18;
        const int OPTIME = 19;
        const int DCTRIP = 20;

        /// <summary>
        /// Wizard screens, WIZARD and CONTRL being the same first screen. zButton jumps between
        /// them according to sim.wizControl and sim.wizWith, so a given wizard run visits only some
        /// of them.
        /// </summary>
        const int WIZARD = 21;
        const int CONTRL = 21;
        const int WITH = 22;
        const int HYST = 23;
        const int VORIDE = 24;
        const int VURIDE = 25;
        const int TIMEON = 26;
        const int TIMOFF = 27;
        const int TEMPON = 28;
        const int TMPOFF = 29;
        const int TMPLAG = 30;
        const int DELAY = 31;
        const int DVMULT = 32;
        const int NTHRSH = 33;
        const int AOSCOK = 34;
        const int RLYOK = 35;

        /// <summary>
        /// SCADA screens, entered at MBADDR; LTBAUD is the last one and returns to Config.
        /// </summary>
        const int SCADA = 36;
        const int MBADDR = 36;
        const int MBBAUD = 37;
        const int DNADDR = 38;
        const int DNBAUD = 39;
        const int DNPCLK = 40;
        const int LTBAUD = 41;

        /// <summary>
        /// Date/time, the two algorithm pages (ALGORITHM and ALGOPN for the open table, ALGCLS for
        /// the closed), the event log and the self-test pair. 42 and 44 are not used as screen
        /// values.
        /// </summary>
        const int DATE = 43;
        const int ALGORITHM = 45;
        const int ALGOPN = 45;
        const int ALGCLS = 46;
        const int EVENT = 47;
        const int TEST = 48;
        const int TESTOK = 49;

        // values translated from menus and parameter list
        const int P_TO_N = 0;            // Xformer Connection Type
        const int P_TO_P = 1;

        /// <summary>
        /// Offsets added to the base phase shift when a sensor type is committed in zButton; the
        /// third menu entry adds LP_DIFF on top of LP_FILT.
        /// </summary>
        const int LP_FILT = 65;           // LP sensor type
        const int LP_DIFF = 14;
        /// <summary>
        /// Values stored in sim.sensorType; when the sensor screen is entered the same numbers
        /// serve as its menu index.
        /// </summary>
        const int LINDSEY = 0;
        const int FP_NEW = 1;
        const int FP_OLD = 2;
        const int GEN_LP = 3;

        /// <summary>
        /// CTL_KVAR to CTL_VOLT follow the option order of controlMenu, so a menu index is stored
        /// in sim.wizControl as is; CTL_ALG has no menu row and switches the Wizard screen to its
        /// override-code view.
        /// </summary>
        const int CTL_KVAR = 0;           // Primary Control Type
        const int CTL_TIME = 1;
        const int CTL_TEMP = 2;
        const int CTL_TMTP = 3;
        const int CTL_VOLT = 4;
        const int CTL_ALG = 5;

        /// <summary>
        /// Values of sim.wizWith, in the option order of withMenu.
        /// </summary>
        const int WTH_NONE = 0;           // Override type
        const int WTH_DOWK = 1;
        const int WTH_VOLT = 2;
        const int WTH_DWVL = 3;

        /// <summary>
        /// Marker value: sim.capSwitch holds it while the bank is closed (0 when open), and
        /// sim.algTwiddle holds it while the Wizard screen shows the control list.
        /// </summary>
        const int ALG_NO = 255;

        /// <summary>
        /// sim.algTwiddle value that makes the Wizard screen show the override code instead of the
        /// control list.
        /// </summary>
        const int ALG_ONLY = 0;           // Inactive Algorithm Values
        const int ALG_OK = 1;
        const int ALG_CODE = 123;   // 187-64 = 123 which is the SerComm Code for Override

        // timer flag bits
        const int POST_TRIP_10 = 0x01;    // 0-ms, 1-10ms
        const int RTN_TO_AUTO = 0x02;     // 0-disable, 1-enable return to Auto
        /// <summary>
        /// zButton's anti-oscillation step sets this bit, or clears it with &amp; 0xfb, which keeps
        /// every other bit of the low byte.
        /// </summary>
        const int ANTI_OSC_DIS = 0x04;    // 0-enable, 1-disable anti oscillation
        const int VCOR_LEARN = 0x08;       // 0-disable, 1-enable V-correction learning
        /// <summary>
        /// One more than the highest timer index below.
        /// </summary>
        const int TIMERS = 12;

        // timer array definitions
        const int T_SW_FAIL = 0;
        /// <summary>
        /// Indexes into sim.timer. zOneSec and zAlgorithm also index it with literal 5 and 4, which
        /// are T_OP_DELAY and T_ANTI_OSC by value.
        /// </summary>
        const int T_RTN_AUTO = 1;
        const int T_SELF_TST = 2;
        const int T_SWITCH_OP = 3;
        const int T_ANTI_OSC = 4;
        const int T_OP_DELAY = 5;
        const int T_OSC_WD = 6;
        const int T_VCOR = 7;
        const int T_BLEEDOFF = 8;
        const int T_DISPLAY = 9;
        const int T_AD_RESET = 10;
        const int T_MALF = 11;

        /// <summary>
        /// Value being edited on the current configuration screen: a menu index, an address, a
        /// setpoint or a page number. zButton loads it from sim when a screen is entered and stores
        /// it back on the next press; zTwiddle changes it and the screen's draw routine clamps it.
        /// </summary>
        int modval;
        /// <summary>
        /// Index of the first list entry shown on LCD rows 1 to 3 when a list has more than three
        /// entries.
        /// </summary>
        int topval;
        /// <summary>
        /// Realtime screen to return to when leaving Config through Back, RealTime or the date
        /// screen.
        /// </summary>
        int lastRealtime;

        // panel layout constants
        const int bdr = 15;
        const int wid = 600;
        const int oct = 80;
        /// <summary>
        /// Pixel positions on the 630 × 630 bitmap shown in picSim. The case outline uses tp, lf,
        /// bt and rt as its extremes and ul, ur, st and sb where its corners are cut, an 80-pixel
        /// chamfer (95 − 15).
        /// </summary>
        const int tp = 15;
        const int lf = 15;
        const int ul = 95;
        const int ur = 535;
        const int st = 95;
        const int sb = 535;
        const int bt = 615;
        const int rt = 615;
        /// <summary>
        /// m_* bound the raised box behind the LCD and knob, d_* the LCD bezel, s_* the LCD glass
        /// that zDisplay clears on each redraw, and c_* the box behind the switches.
        /// </summary>
        const int m_tp = 175;
        const int m_bt = 275;
        const int m_lf = 245;
        const int m_rt = 580;
        const int m_ch = 6;
        const int d_tp = 185;
        const int d_bt = 265;
        const int d_lf = 260;
        const int d_rt = 450;
        const int s_bd = 3;
        const int s_tp = 188;
        const int s_bt = 262;
        const int s_lf = 263;
        const int s_rt = 447;
        const int c_tp = 285;
        const int c_bt = 365;
        const int c_lf = 245;
        const int c_rt = 395;
        /// <summary>
        /// Knob centre (k_ch, k_cv) and radius. The mouse zones are laid out around it: 515 ± 17 is
        /// the push button, x 532–582 and 448–498 are the turning zones.
        /// </summary>
        const int k_cv = 225;
        const int k_ch = 515;
        const int k_rd = 17;
        /// <summary>
        /// l_cv is the shared vertical centre of the LEDs and toggle switches; l_la and l_ls are
        /// the two LED columns, l_sm the Auto/Manual switch and l_so the Close/Trip switch.
        /// </summary>
        const int l_cv = 325;
        const int l_la = 275;
        const int l_sm = 300;
        const int l_so = 340;
        const int l_ls = 365;
        /// <summary>
        /// p_* outline the lower power-connection frame; f_cv is the row of contact circles and f_*
        /// their columns.
        /// </summary>
        const int p_tp = 445;
        const int p_md = 515;
        const int p_lf = 225;
        const int p_mr = 441;
        const int p_rt = 525;
        const int p_bt = 595;
        const int f_cv = 565;
        const int f_10 = 280;
        const int f_01 = 330;
        const int f_ln = 380;
        const int f_nu = 430;
        const int f_cu = 480;
        /// <summary>
        /// u_* place the USB socket drawing; u_rt also bounds the left turning zone of the knob.
        /// </summary>
        const int u_wd = 30;
        const int u_cf = 5;
        const int u_lf = 468;
        const int u_rt = 498;
        const int u_tp = 475;
        const int u_bt = 505;
        /// <summary>
        /// Offsets added to every point of the logo polygons.
        /// </summary>
        const int logox = 5;
        const int logoy = -12;
        #endregion

        /// <summary>
        /// Logger named after this class; the DPI messages below go to it.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Builds the form, sets up DPI handling, creates the drawing bitmaps, restores the saved
        /// simulator choices and starts tmrStart. Each DPI step has its own try, so a failure there
        /// does not stop the form from opening.
        /// </summary>
        public frmSimulator()
        {
            // AutoScaleDimensions is pinned to 96 DPI around InitializeComponent and Dpi mode is
            // set again afterwards, so PerformAutoScale scales from the designer's 96-DPI sizes to
            // the current screen.
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            InitializeComponent();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            try
            {
                PerformAutoScale();
                log.Info("[DPI] frmSimulator(): Initial PerformAutoScale at 96 DPI baseline");
            }
            catch { }
            try
            {
                SubscribeDpiChanged();
            }
            catch (Exception ex) { log.Warn("[DPI] frmSimulator(): DpiChanged subscription failed: " + ex.Message); }
            try
            {
                VAr_Min_Companion_Software.Infrastructure.DpiService.ConfigureDpi(this, log);
                log.Info("[DPI] frmSimulator(): DpiService.ConfigureDpi() hooked");
            }
            catch { }
            try
            {
                // Once the form is on screen, reapplies the same layout and font pair that the
                // DpiChanged handler runs.
                Shown += (object s, EventArgs e) =>
                {
                    ApplyDpiAwareLayout();
                    ApplyRadioButtonDpi();
                };
            }
            catch { }
            // The bitmaps take the designer sizes of picSim (630 × 630) and the switch pictures
            // (49 × 80). All panel drawing goes into imgMain through g and appears only when
            // imgMain is assigned to picSim.Image; the three switch pictures share imgClosed and
            // imgOpen.
            imgMain = new Bitmap(picSim.Width, picSim.Height);      // form display image
            imgClosed = new Bitmap(picSwitchA.Width, picSwitchA.Height); // relay switch images
            imgOpen = new Bitmap(picSwitchA.Width, picSwitchA.Height);
            g = Graphics.FromImage(imgMain);                      // form image graphics object
            gc = Graphics.FromImage(imgClosed);                    // switch image graphics objects
            go = Graphics.FromImage(imgOpen);
            // The box sets sim.capVal, so it comes first: zInitOperation then restores sim_capVal,
            // the bank kVAr last chosen in the box or on the front panel.
            cboBank.SelectedIndex = VAr_Min_Companion_Software.Properties.Settings.Default.sim_cboBank;
            sim.zInitOperation();
            // Assigning these indexes raises SelectedIndexChanged whenever the index changes, so
            // each restored choice already triggers a recalculation here.
            cboPrimary.SelectedIndex = VAr_Min_Companion_Software.Properties.Settings.Default.sim_cboPrimary;
            cboMaxCur.SelectedIndex = VAr_Min_Companion_Software.Properties.Settings.Default.sim_cboMaxCur;
            // The stored dV must lie within nud_dV's -6 to 6 range or the Value setter throws; a
            // changed value raises ValueChanged and recalculates.
            nud_dV.Value = Convert.ToDecimal(VAr_Min_Companion_Software.Properties.Settings.Default.sim_txt_dV);
            // The panel is drawn on tmrStart's first tick, which can only come once the message
            // loop runs after the constructor returns.
            tmrStart.Enabled = true;
            sim.simActive = true;
        }



        // A method of its own, so that where the runtime has no Form.DpiChanged only this call
        // fails and the form still opens.
        private void SubscribeDpiChanged()
        {
            // Runs when the window moves to a screen with a different DPI; the log call has its
            // own try so a logging failure cannot skip the relayout.
            DpiChanged += (object s, System.Windows.Forms.DpiChangedEventArgs e) =>
            {
                try { log.Info(string.Format("[DPI] frmSimulator_DpiChanged: old={0}, new={1}",
                    e.DeviceDpiOld, e.DeviceDpiNew)); } catch { }
                ApplyDpiAwareLayout();
                ApplyRadioButtonDpi();
            };
        }

        /// <summary>
        /// Gives the two radio buttons and the readout labels the form's current font, lets them
        /// grow to fit with AutoSize, and lays them out again. Any exception is swallowed and
        /// leaves the previous fonts in place.
        /// </summary>
        void ApplyRadioButtonDpi()
        {
            try
            {
                rbClosed.Font = this.Font;
                rbOpen.Font = this.Font;
                lblVoltage.Font = this.Font;
                lbxVoltage.Font = this.Font;
                lbxCurrent.Font = this.Font;
                lbxKW.Font = this.Font;
                lbxKVAr.Font = this.Font;
                lbxPF.Font = this.Font;
                lblCurrent.Font = this.Font;
                lblKW.Font = this.Font;
                lblKVAr.Font = this.Font;
                lblPF.Font = this.Font;
                lblLeadLag.Font = this.Font;
                lblKV.Font = this.Font;
                // Force AutoSize so text isn't clipped
                lbxVoltage.AutoSize = true;
                lbxCurrent.AutoSize = true;
                lbxKW.AutoSize = true;
                lbxKVAr.AutoSize = true;
                lbxPF.AutoSize = true;
                lblVoltage.AutoSize = true;
                lblCurrent.AutoSize = true;
                lblKW.AutoSize = true;
                lblKVAr.AutoSize = true;
                lblPF.AutoSize = true;
                lblLeadLag.AutoSize = true;
                lblKV.AutoSize = true;
                lbxVoltage.PerformLayout();
                lbxCurrent.PerformLayout();
                lbxKW.PerformLayout();
                lbxKVAr.PerformLayout();
                lbxPF.PerformLayout();
                lblVoltage.PerformLayout();
                lblCurrent.PerformLayout();
                lblKW.PerformLayout();
                lblKVAr.PerformLayout();
                lblPF.PerformLayout();
                lblLeadLag.PerformLayout();
                lblKV.PerformLayout();
                rbClosed.PerformLayout();
                rbOpen.PerformLayout();
                lblVoltage.PerformLayout();
            }
            catch { }
        }

        /// <summary>
        /// Interface member, run on Shown and on DPI changes. If the form's direct controls include
        /// a grid named flxSimulator, it takes the form font and sizes its columns and rows to fit;
        /// the DPI is logged either way and errors are swallowed.
        /// </summary>
        public void ApplyDpiAwareLayout()
        {
            try
            {
                var flx = Controls["flxSimulator"] as C1.Win.C1FlexGrid.C1FlexGrid;
                if (flx != null)
                {
                    flx.Font = this.Font;
                    flx.AutoSizeCols();
                    flx.AutoSizeRows();
                    flx.ExtendLastCol = true;
                }
                log.Info(string.Format("[DPI] ApplyDpiAwareLayout(frmSimulator): DeviceDpi={0}",
                    VAr_Min_Companion_Software.Infrastructure.DpiService.SafeDeviceDpi(this)));
            }
            catch { }
        }

        /// <summary>
        /// Forward path for the voltage, current, PF, bank, primary, dV and temperature inputs:
        /// zMath computes kW and kVAr from them, then zSet_kW moves the kW and kVAr bars to match
        /// and pushes labels and sim values.
        /// </summary>
        private void zParameterChange()
        {
            if (!calculating)
            {
                calculating = true;
                zMath();
                zSet_kW();
                calculating = false;
            }
        }
        /// <summary>
        /// Reverse path for the kW and kVAr bars and the Maximum Current box: zReverseMath derives
        /// current and PF from the bars, then zSet_kW re-syncs the bars, labels and sim. It reuses
        /// voltage, kV and kW_max from the last zMath, so the forward path must have run first,
        /// which tmrStart arranges.
        /// </summary>
        private void zPowerChange()
        {
            if (!calculating)
            {
                calculating = true;
                zReverseMath();
                zSet_kW();
                calculating = false;
            }
        }
        /// <summary>
        /// Positions the kW and kVAr bars from kW, kVAr and pf, then refreshes labels and sim. The
        /// kW bar runs from 200 at zero to 0 at kW_max; the kVAr bar has its zero at 100 and moves
        /// up for lagging and down for leading.
        /// </summary>
        private void zSet_kW()
        {
            // Above full scale the kW bar is parked at its top.
            if (kW > kW_max)
            {
                vscKW.Value = 0;
            }
            else
            {
                // Example: kW 1987.2 with kW_max 6000 gives 200 − 66.24 = 133.76, which
                // Convert.ToInt32 rounds to 134.
                vscKW.Value = Convert.ToInt32((200 - 200 * kW / kW_max));
            }

            // An over-range kVAr parks its bar at the top as well.
            if (kVAr > kW_max)
            {
                vscKVAr.Value = 0;
            }
            else
            {
                // Math.Sign(pf) picks the side: kVAr 846.5 on 6000 gives 86 when lagging and 114
                // when leading, and pf 0 gives 100.
                vscKVAr.Value = Convert.ToInt32(100 - 100 * Math.Sign(pf) * kVAr / kW_max);
            }
            zSetLabels();
            zSetSimulator();
        }
        /// <summary>
        /// Computes the forward quantities in a fixed order: voltage with dV, PT ratio, kV, kW_max,
        /// vCor, current, pf, then kVA, kW and kVAr. kW_max has to follow the ratio update, since
        /// zMax_kW reads voltage_ratio.
        /// </summary>
        private void zMath()
        {
            // voltage
            if (rbClosed.Checked)
            {
                // While the bank is closed, its voltage rise from nud_dV is added to the measured
                // voltage.
                dV = Convert.ToDouble(nud_dV.Value);
            }
            else
            {
                dV = 0;
            }
            //calculate voltage display
            double p_range = Convert.ToDouble(vscVoltage.Maximum) - Convert.ToDouble(vscVoltage.Minimum);
            // Both branches below reduce to p = p_range − Value, so the top of the bar (Value 0)
            // gives the highest voltage.
            double p;
            if (vscVoltage.Value <= p_range / 2)
            {
                p = p_range / 2 - vscVoltage.Value + p_range / 2;
            }
            else
            {
                p = p_range / 2 - (vscVoltage.Value - p_range / 2);
            }
            // Default Value 300 gives p 700 and 50.5 / 1000 × 700 + 89.5 = 124.85 V before dV.
            voltage = (voltage_max - voltage_min) / 1000 * p + voltage_min + dV;
            // voltage_ratio is the PT ratio
            switch (cboPrimary.SelectedIndex)
            {
                // Index 0 gives 20, 2 gives 63.5 and 3 gives 120; index 1, the blank last entry
                // and no selection use 60. At 120 V these yield 2.4, 7.62, 14.4 and 7.2 kV, the
                // second figure of each box entry.
                case 0:
                    voltage_ratio = 20;
                    break;
                case 2:
                    voltage_ratio = 63.5;
                    break;
                case 3:
                    voltage_ratio = 120;
                    break;
                default:
                    voltage_ratio = 60;
                    break;
            }
            // Example: 124.85 V at ratio 60 gives 7.491 kV.
            kV = voltage * voltage_ratio / 1000;
            // maximum kW
            kW_max = zMax_kW();
            // voltage correction
            if (switches)
            {
                // The open delta is subtracted when switches is true; otherwise the close delta is
                // added below.
                vCor = voltage - sim.control.vcor_open_delta;
            }
            else
            {
                vCor = voltage + sim.control.vcor_close_delta;
            }
            //current
            current = (200- Convert.ToDouble(vscCurrent.Value)) * Convert.ToDouble(cboMaxCur.Text) / 200;
            // power factor
            if (vscPF.Value <= 100)
            {
                // The PF bar runs lagging from 0 at the top to 1.0 at Value 100, then leading back
                // to 0 at 200: Value 92 gives 0.92 and Value 108 gives −0.92. The current bar
                // above is read the same way, Value 0 at full scale: Value 100 with a 200 A
                // maximum gives 100 A.
                pf = Convert.ToDouble(vscPF.Value) / 100;
            }
            else
            {
                pf = (Convert.ToDouble(vscPF.Value) - 200) / 100;
            }
            // With 100 A, 7.2 kV and pf 0.92: kVA 2160, kW 1987.2 and kVAr √(2160² − 1987.2²) ≈
            // 846.5, always non-negative here.
            kVA = 3 * current * kV;
            kW = kVA * Math.Abs(pf);
            kVAr = Math.Sqrt(Math.Pow(kVA, 2) - Math.Pow(kW, 2));

        }
        /// <summary>
        /// Inverts the forward math from the kW and kVAr bars: kW = (200 − Value) × kW_max / 200
        /// and a signed kVAr = (100 − Value) × kW_max / 100, then kVA, current and pf, and finally
        /// moves the current and PF bars to match. With kW_max 6000 and 7.2 kV, bars 134 and 86
        /// give 1980 kW, 840 kVAr, kVA ≈ 2150.8, about 99.6 A and pf ≈ 0.92.
        /// </summary>
        private void zReverseMath()
        {
            kW = (200 - Convert.ToDouble(vscKW.Value)) * kW_max / 200;
            kVAr = (100 - Convert.ToDouble(vscKVAr.Value)) * kW_max / 100;
            kVA = Math.Sqrt(Math.Pow(kW, 2) + Math.Pow(kVAr, 2));
            current = kVA / (3 * kV);
            // The kVAr sign becomes the sign of pf and kVAr is stored as a magnitude, the same
            // form zMath produces; exactly zero counts as lagging.
            double kVAr_sign = Math.Sign(kVAr);
            kVAr = Math.Abs(kVAr);
            if (kVAr_sign == 0)
            {
                kVAr_sign = 1;
            }
            pf = 0;
            // With both bars at zero, kVA is 0 and pf is left at 0 instead of dividing by it.
            if (kVA != 0)
            {
                pf = kVAr_sign * kW / kVA;
            }
            // Current is clamped to the Maximum Current box so the current bar's Value stays
            // within 0–200.
            if (current > Convert.ToDouble(cboMaxCur.Text))
            {
                current = Convert.ToDouble(cboMaxCur.Text);
            }
            vscCurrent.Value = Convert.ToInt32(200 - current * 200 / Convert.ToDouble(cboMaxCur.Text));
            // Inverse of the PF mapping in zMath: 0.92 gives 92, −0.92 gives 108, and pf 0 gives
            // 200.
            if (pf > 0)
            {
                vscPF.Value = Convert.ToInt32(pf * 100);
            }
            else
            {
                vscPF.Value = Convert.ToInt32(200 + pf * 100);
            }
        }
        /// <summary>
        /// Full scale for the kW and kVAr bars: 150 × PT ratio × maximum amps × 3 / 10⁶, rounded up
        /// to a whole number of thousands. Ratio 60 and 200 A give 5.4, rounded up to 6, so 6000
        /// kW.
        /// </summary>
        private double zMax_kW()
        {
            double kW;
            kW = Math.Ceiling(150 * voltage_ratio * Convert.ToDouble(cboMaxCur.Text) * 3 / 1E6) * 1000;
            return kW;
        }
        /// <summary>
        /// Writes the side readouts. PF shows as an unsigned percentage with the Lead/Lag word
        /// taken from pf's sign.
        /// </summary>
        private void zSetLabels()
        {
            lblVoltage.Text = voltage.ToString("0.0");
            lblKV.Text = kV.ToString("0.000");
            lblCurrent.Text = current.ToString("0");
            lblPF.Text = Math.Abs(pf * 100).ToString("0");
            if (pf < 0)
            {
                lblLeadLag.Text = "Lead";
            }
            else
            {
                lblLeadLag.Text = "Lag";
            }
            lblKW.Text = kW.ToString("0");
            lblKVAr.Text = kVAr.ToString("0");
        }
        /// <summary>
        /// Copies the form's quantities into the sim object that the LCD screens, the rules and the
        /// event log read. Source values are the load as set on the bars; line values add the
        /// bank's kVAr while rbClosed is checked. It runs after every recalculation and on every
        /// tmrSec tick, so a new nudTemp value reaches sim.ambient within one tick.
        /// </summary>
        private void zSetSimulator()
        {
            // source (loadside) values
            sim.voltage = voltage;
            sim.vCorrected = vCor;
            sim.current = current;
            sim.kV = kV;
            sim.kVA = kVA;
            sim.kW = kW;
            sim.kVAr = kVAr;
            sim.pwrFactor = pf * 100;
            // Angle in degrees, signed like pf: 0.92 gives about 23° and −0.92 about −23°; pf 0
            // gives 0 because Math.Sign(0) is 0.
            sim.angle = Math.Acos(Math.Abs(pf)) * Math.Sign(pf) * 180 / Math.PI;
            // capacitor and line (with capback) values
            sim.kVAr_src = kVAr;
            sim.amps_src = current;
            sim.pf_src = sim.pwrFactor;
            // Closed bank: its kVAr follows the square of voltage over 120, so capVal 600 at
            // 124.85 V gives 600 × 1.0404² ≈ 649.5 kVAr, and the line kVAr is the load's magnitude
            // plus that.
            if (rbClosed.Checked)
            {
                // capacitor values
                sim.kVAr_cap = sim.capVal * Math.Pow(voltage / 120.0, 2);
                sim.current_cap = sim.kVAr_cap / 3 / kV;
                //load side values
                sim.kVAr_lin = kVAr + sim.kVAr_cap;
                // vap is first per-phase VA, giving per-phase line amps, then multiplied back to
                // three-phase for the PF percentage.
                double vap = Math.Sqrt(kW * kW + sim.kVAr_lin * sim.kVAr_lin) / 3;
                sim.amps_lin = vap / kV;
                vap = 3 * vap;
                // pwrFactor is overwritten too, so while the bank is closed the Electrical screen
                // shows the unsigned line-side PF.
                sim.pf_lin = sim.pwrFactor = kW * 100 / vap;
            }
            else
            {
                // capacitor values
                sim.kVAr_cap = 0;
                sim.current_cap = 0;
                // load side values
                sim.kVAr_lin = kVAr;
                sim.amps_lin = current;
                sim.pf_lin = sim.pwrFactor;
            }

            // Update ambient temperature from the UI NumericUpDown
            sim.ambient = Convert.ToInt32(nudTemp.Value);

        }

        /// <summary>
        /// Redraws the LCD for the current disp: clears the glass and printLine, lets the screen's
        /// routine write up to four rows, underlines the cursor position when cursor is 0 or more,
        /// and publishes imgMain. A disp with no case leaves the glass blank. It runs after each
        /// knob step, button press and second.
        /// </summary>
        void zDisplay()
        {
            // Falls back to drawing on the form itself if the bitmap's Graphics does not exist
            // yet.
            if (g == null)
            {
                g = CreateGraphics();
            }

            // clear electrical panel
            g.FillRectangle(byq, s_lf, s_tp, s_rt - s_lf, s_bt - s_tp);
            g.DrawRectangle(pb, s_lf, s_tp, s_rt - s_lf, s_bt - s_tp);
            zClearLines();
            switch (disp)
            {
                case PWR_ON:
                    zPowerOn();
                    break;
                case SPLASH:
                    zSplash();
                    break;
                case ELEC1:
                case ELEC2:
                    zElectrical(disp);
                    break;
                case POWER:
                    zPower();
                    break;
                case LINE:
                    zLine();
                    break;
                case BANK:
                    zBank();
                    break;
                case TEMP:
                    zTemperature();
                    break;
                case STATUS:
                    zStatus();
                    break;
                case CONFIG:
                    zMenu(configMenu);
                    break;
                case XFMER:
                    zEitherOr(xformerMenu);
                    break;
                case SENSOR:
                    zMenu(sensorMenu);
                    break;
                case SENPOS:
                    zEitherOr(positionMenu);
                    break;
                case SENORIEN:
                    zMenu(phasingMenu);
                    break;
                case CAPVAL:
                    zCapVal();
                    break;
                case VPRIM:
                    zPrimary();
                    break;
                case IRANGE:
                    zMenu(rangeMenu);
                    break;
                case NTYPE:
                    zMenu(ntypeMenu);
                    break;
                case NRATIO:
                    zNeutralSensing();
                    break;
                case RACK:
                    zMenu(rackMenu);
                    break;
                case OPTIME:
                    zOpTime();
                    break;
                case DCTRIP:
                    zEitherOr(dcacTripMenu);
                    break;
                // In override-code mode (algTwiddle 0) the Wizard screen shows the code instead of
                // the control list.
                case WIZARD:
                    if (sim.algTwiddle == 0)
                    {
                        zAlgorithmOnly();
                    }
                    else
                    {
                        zMenu(controlMenu);
                    }
                    break;
                case WITH:
                    zWith();
                    break;
                case HYST:
                    zHysteresis();
                    break;
                case VORIDE:
                    zVoltage("Voltage Override");
                    break;
                case VURIDE:
                    zVoltage("Voltage Underide");
                    break;
                case TIMEON:
                    zTime("    Turn-on Time");
                    break;
                case TIMOFF:
                    zTime("   Turn-off Time");
                    break;
                case TEMPON:
                    zTemp("    Turn-on Temp");
                    break;
                case TMPOFF:
                    zTemp("   Turn-off Temp");
                    break;
                case TMPLAG:
                    zLag();
                    break;
                case DELAY:
                    zDelay();
                    break;
                case DVMULT:
                    zDeltaVMult();
                    break;
                case NTHRSH:
                    zThreshold();
                    break;
                case AOSCOK:
                    zEitherOr(antiOscMenu);
                    break;
                case RLYOK:
                    zEitherOr(dcTripMenu);
                    break;
                case MBADDR:
                    zAddress("  Modbus Address");
                    break;

                // baudMenu serves three screens, so its title row is rewritten before each use.
                case MBBAUD:
                    baudMenu[0] = "Modbus Baud Rate";
                    zMenu(baudMenu);
                    break;
                case DNADDR:
                    zAddress("     DNP Address");
                    break;
                case DNBAUD:
                    baudMenu[0] = "DNP Baud Rate";
                    zMenu(baudMenu);
                    break;
                case DNPCLK:
                    zEitherOr(dnpclkMenu);
                    break;
                case LTBAUD:
                    baudMenu[0] = "Laptop Baud Rate";
                    zMenu(baudMenu);
                    break;
                case DATE:
                    zDate_Time();
                    break;
                case ALGORITHM:
                    zAlgSteps(true);
                    break;
                case ALGCLS:
                    zAlgSteps(false);
                    break;
                case EVENT:
                    zEvents();
                    break;
                case TEST:
                case TESTOK:
                    break;
            }
            // cursor
            if (cursor > -1)
            {
                zDrawCursor(cursor);
            }
            picSim.Image = imgMain;
        }
        private void zPowerOn()
        {
            // Text of the power-on screen, shown until zOneSec's waiting count runs out.
            zDrawLCD("     VAr-Min", 0);
            zDrawLCD("Version     8.08", 1);
            zDrawLCD("Zalteno Systems", 3);
        }
        /// <summary>
        /// First realtime screen; the date and time come from the PC clock at each redraw.
        /// </summary>
        private void zSplash()
        {
            zDrawLCD("Unit ID " + rJust(sim.unit_id, 8), 0);
            zDrawLCD("Operations" + rJust(sim.operations, 6), 1);
            zDrawLCD("Date    " + DateTime.Now.ToString("MM/dd/yy"), 2);
            zDrawLCD("Time    " + DateTime.Now.ToString("HH:mm:ss"), 3);
        }
        /// <summary>
        /// Two pages chosen by disp: ELEC1 shows voltage, current and PF, ELEC2 shows kV, frequency
        /// and phase angle.
        /// </summary>
        private void zElectrical(int x)
        {
            zDrawLCD("Electrical", 0);
            if (x == 1)
            {
                zDrawLCD("Voltage   " + rJust(sim.voltage, 6, 1), 1);
                zDrawLCD("Current   " + rJust(sim.current, 6, 1), 2);
                zDrawLCD("Power Factor" + rJust(sim.pwrFactor, 4, 0), 3);
            }
            else if (x == 2)
            {
                zDrawLCD("kV P-N    " + rJust(sim.kV, 6, 2), 1);
                zDrawLCD("Frequency " + rJust(sim.frequency, 6, 2), 2);
                zDrawLCD("Phase Angle" + rJust(sim.angle, 4, 0) + "°", 3);
            }
        }
        private void zPower()
        {
            zDrawLCD("Power Flow", 0);
            zDrawLCD("kW     " + rJust(sim.kW, 9, 0), 1);
            zDrawLCD("kVAr   " + rJust(sim.kVAr, 9, 0), 2);
            zDrawLCD("kVA    " + rJust(sim.kVA, 9, 0), 3);
        }
        private void zLine()
        {
            zDrawLCD("Line   Src  Load", 0);
            zDrawLCD("kVAr" + rJust(sim.kVAr_src, 6, 0) + rJust(sim.kVAr_lin, 6, 0), 1);
            zDrawLCD("Amps" + rJust(sim.amps_src, 6, 0) + rJust(sim.amps_lin, 6, 0), 2);
            zDrawLCD("PF% " + rJust(sim.pf_src, 6, 0) + rJust(sim.pf_lin, 6, 0), 3);
        }
        private void zBank()
        {
            zDrawLCD("Capacitor Bank", 0);
            zDrawLCD("kVAr     " + rJust(sim.kVAr_cap, 7, 0), 1);
            zDrawLCD("Current  " + rJust(sim.current_cap, 7, 0), 2);
            zDrawLCD("Neutral  " + rJust(sim.neutral_cap, 7, 0), 3);
        }
        /// <summary>
        /// Ambient comes from nudTemp through zSetSimulator.
        /// </summary>
        private void zTemperature()
        {
            zDrawLCD("Temperature", 0);
            zDrawLCD("Ambient" + rJust(sim.ambient, 7) + "°F", 1);
            zDrawLCD("Indoor " + rJust(sim.indoor, 7) + "°F", 2);
        }
        /// <summary>
        /// Four status rows; zOneSec and zBlink refill status, mode, condition and pending every
        /// second.
        /// </summary>
        private void zStatus()
        {
            zDrawLCD("Status:  " + sim.status, 0);
            zDrawLCD(sim.mode, 1);
            zDrawLCD(sim.condition, 2);
            zDrawLCD(sim.pending, 3);
        }
        /// <summary>
        /// The knob steps this value by 50 kVAr (see zTwiddle).
        /// </summary>
        private void zCapVal()
        {
            zDrawLCD("  Capacitor Bank", 0);
            zDrawLCD(rJust(modval, 10) + "  kVAr", 1);
        }
        /// <summary>
        /// The knob steps this value by 20 volts.
        /// </summary>
        private void zPrimary()
        {
            zDrawLCD(" Primary Voltage", 0);
            zDrawLCD(rJust(modval, 10) + " Volts", 1);
        }
        /// <summary>
        /// neutSensor 1 shows current_neut_ratio as a CT ratio to 5; any other value shows it as a
        /// PT voltage.
        /// </summary>
        private void zNeutralSensing()
        {
            zDrawLCD("Neutral Sensing", 0);
            if (sim.neutSensor == 1)
            {
                zDrawLCD("CT Ratio" + rJust(sim.operation.current_neut_ratio, 6) + ":5", 1);
            }
            else
            {
                zDrawLCD("PT Voltage" + rJust(sim.operation.current_neut_ratio, 6), 1);
            }
        }
        /// <summary>
        /// Clamps the switch operation time to 2–15 seconds and names the operator type: 2 Solenoid
        /// Switch, 3–6 Solenoid Extend, 7 Motor Op Switch, 8–15 Motor Op Extend. zOneSec moves the
        /// switches at once for times under 7.
        /// </summary>
        private void zOpTime()
        {
            if (modval < 2)
            {
                modval = 2;
            }
            if (modval > 15)
            {
                modval = 15;
            }
            zDrawLCD("Switch Operation", 0);
            zDrawLCD("Time:" + rJust(modval, 6) + " sec", 1);
            zDrawLCD("", 2);
            string s = "Solenoid Extend";
            switch (modval)
            {
                case 2:
                    s = "Solenoid Switch";
                    break;
                case 7:
                    s = "Motor Op Switch";
                    break;
                default:
                    if (modval > 7)
                    {
                        s = "Motor Op Extend";
                    }
                    break;
            }
            zDrawLCD(s, 3);
        }
        /// <summary>
        /// Shows the close setpoint and the open setpoint derived from it: kVArClose − capVal / 3
        /// (integer division), less a further capVal when the sensor is on the source side (lpsPos
        /// 0). kVArClose 600 and capVal 600 give an open point of 400 load side or −200 source
        /// side.
        /// </summary>
        private void zHysteresis()
        {
            int hyst;
            hyst = sim.kVArClose - sim.capVal / 3;
            zDrawLCD("Auto Hysteresis", 0);
            if (sim.lpsPos == 0)
            {
                hyst = hyst - sim.capVal;
                zDrawLCD("Source Side LPCS", 1);
            }
            else
            {
                zDrawLCD("Load Side LPCS", 1);
            }
            zDrawLCD("Close" + rJust(sim.kVArClose, 6) + " kVAr", 2);
            zDrawLCD("Open" + rJust(hyst, 7) + " kVAr", 3);
        }

        /// <summary>
        /// modval holds tenths of a volt: 1260 shows as 126.0.
        /// </summary>
        private void zVoltage(string title)
        {
            double volts = modval;
            volts = volts / 10;
            zDrawLCD(title, 0);
            zDrawLCD(rJust(volts, 8, 1) + "   Volts", 1);
        }
        /// <summary>
        /// modval holds hundredths: 1830 shows as 18.30.
        /// </summary>
        private void zTime(string title)
        {
            double time = modval;
            time = time / 100;
            zDrawLCD(title, 0);
            zDrawLCD("Mil" + rJust(time, 7, 2), 1);
        }
        private void zTemp(string title)
        {
            zDrawLCD(title, 0);
            zDrawLCD(rJust(modval, 6) + " Degrees F", 1);
        }
        private void zLag()
        {
            zDrawLCD(" Indoor Temp Lag", 0);
            zDrawLCD(rJust(modval, 6) + "   Minutes", 1);
        }
        private void zDelay()
        {
            zDrawLCD(" Transient Delay", 0);
            zDrawLCD(rJust(modval, 6) + "   Seconds", 1);
        }
        private void zDeltaVMult()
        {
            zDrawLCD("   dV Multiplier", 0);
            zDrawLCD(rJust(modval, 6) + "  Sec/Volt", 1);
        }
        private void zThreshold()
        {
            zDrawLCD("Neutral Threshold", 0);
            if (sim.neutSensor == 1)
            {
                zDrawLCD(rJust(modval, 11) + " Amps", 1);
            }
            else
            {
                zDrawLCD(rJust(modval, 10) + " Volts", 1);
            }
        }
        /// <summary>
        /// Override-code screen; zButton starts modval at 100 when entering it.
        /// </summary>
        private void zAlgorithmOnly()
        {
            zDrawLCD("Override Code" + rJust(modval, 3), 0);
            zDrawLCD("  User Algorithm", 1);
        }
        /// <summary>
        /// Lays out the PC clock in the columns the date cursor visits: month ends at column 9, day
        /// at 12 and year at 15 on row 1, with hour, minute and weekday in the same columns on row
        /// 3.
        /// </summary>
        private void zDate_Time()
        {
            DateTime d = DateTime.Now;
            zDrawLCD("Date    Mo Da Yr", 0);
            zDrawLCD(rJust(d.Month, 10) + rJust(d.Day, 3) + rzJust(d.Year % 100, 3), 1);
            zDrawLCD("Time    Hr Mn Wk", 2);
            zDrawLCD(rzJust(d.Hour, 10) + rzJust(d.Minute, 3) + rJust(dow(d), 3), 3);
        }
        /// <summary>
        /// Pages the event log newest first, modval 0 being the latest event. Before the log wraps,
        /// pages run 0 to eventPtr − 1 and read slot eventPtr − modval − 1; an empty log (eventPtr
        /// 0) pushes modval to −1 and shows No Operations.
        /// </summary>
        private void zEvents()
        {
            int ptr = 0;

            if (sim.eventsWrapped == false)
            {
                if (modval >= sim.eventPtr)
                {
                    modval = sim.eventPtr - 1;
                }
                else if (modval < 0)
                {
                    modval = 0;
                }
                if (modval == -1)
                {
                    zDrawLCD("No Operations", 0);
                    modval = 0;
                    return;
                }
                ptr = sim.eventPtr - modval - 1;
                if (ptr < 0)
                {
                    ptr = 0;
                }
                zDrawEvent(modval, ptr);
            }
            else
            {
                // Every slot holds an event, and the newest sits just before eventPtr.
                if (modval >= sim.op_event.Length)
                {
                    modval = sim.op_event.Length - 1;
                }
                else if (modval < 0)
                {
                    modval = 0;
                }
                // The index wraps backwards, so with eventPtr 0 and modval 0 it reads the last
                // slot.
                zDrawEvent(modval, (sim.eventPtr - modval - 1 + sim.op_event.Length) % sim.op_event.Length);
            }
        }
        /// <summary>
        /// Decodes one event's type byte: bits 0–1 pick the operation text in ev_op, the high
        /// nibble the parameter, and bits 2–3 the direction in ev_cause. High nibble 12 reads
        /// External, and 10, 11, 13, 14 and 15 read Manual. oper is the page number, zero-padded to
        /// two digits.
        /// </summary>
        private void zDrawEvent(int oper, int index)
        {
            int x;
            string buf = Convert.ToString(oper);
            if (buf.Length < 2)
            {
                buf = "0" + buf;
            }
            x = sim.op_event[index].type & 0x03;
            zDrawLCD("Opr" + buf + " " + ev_op[x], 0);
            x = sim.op_event[index].type >> 4;
            string cause;
            switch (x)
            {
                case 10:    // manual
                case 11:    // manual
                case 13:    // manual
                case 14:    // manual
                case 15:    // manual
                    cause = "Manual";
                    break;
                case 12:
                    cause = "External";
                    break;
                default:
                    // Bits 2–3 as zAlgorithm leaves them: 1 (greater) shows Hi, 2 (less) Lo, 3
                    // (equal) On, and 0, from a failed equality test, shows --.
                    int y = (sim.op_event[index].type & 0x0c) >> 2;
                    cause = ev_cause[y] + " ";
                    cause += ev_parm[x];
                    break;
            }
            zDrawLCD("Cause " + cause, 1);
            zDrawLCD("Date: " + sim.op_event[index].date.ToString("MM/dd/yy"), 2);
            zDrawLCD("Time: " + sim.op_event[index].date.ToString("HH:mm:ss"), 3);
        }
        /// <summary>
        /// Lists the open or closed rule table three steps at a time. zAlgMax gives the last step,
        /// and modval is clamped so the window starts no later than max − 2. With max 4, modval is
        /// kept within 0–2 and modval 2 shows steps 2, 3 and 4; with max 0 only step 0 is shown.
        /// </summary>
        private void zAlgSteps(bool open)
        {
            int start;

            if (open)
            {
                zDrawLCD("  Open  Steps TF", 0);
            }
            else
            {
                zDrawLCD("Closed  Steps TF", 0);
            }
            int max = zAlgMax(open);
            start = max - 2;
            if (start < 0)
            {
                start = 0;
            }
            if (modval < 0)
            {
                modval = 0;
            }
            if (modval > start)
            {
                modval = start;
            }
            start = modval;
            for (int b = 1; b < 4; b++)
            {
                zDrawAlgStep(b, open, start++);
                if (start > max)
                {
                    break;
                }
            }
        }
        /// <summary>
        /// One row: step number, parameter name, comparison sign, test value, then the letters of
        /// the true and false directives. Voltage and VCor (parameters 0 and 9) show one decimal,
        /// frequency (4) two, the rest none.
        /// </summary>
        private void zDrawAlgStep(int line, bool open, int step)
        {
            int decimals = 0;
            int p;
            if (open)
            {
                p = sim.open_condition[step].parm_number;
            }
            else
            {
                p = sim.closed_condition[step].parm_number;
            }
            switch (p)
            {
                case 0:
                case 9:
                    decimals = 1;
                    break;
                case 4:
                    decimals = 2;
                    break;
            }
            if (open)
            {
                zDrawLCD(Convert.ToString(step) + algParm[sim.open_condition[step].parm_number] +
                    algCond[sim.open_condition[step].condition] + rJust(sim.open_condition[step].test_value, 5, decimals) + " " +
                    algOp[sim.open_condition[step].true_directive] + algOp[sim.open_condition[step].false_directive], line);
            }
            else
            {
                zDrawLCD(Convert.ToString(step) + algParm[sim.closed_condition[step].parm_number] +
                    algCond[sim.closed_condition[step].condition] + rJust(sim.closed_condition[step].test_value, 5, decimals) + " " +
                    algOp[sim.closed_condition[step].true_directive] + algOp[sim.closed_condition[step].false_directive], line);
            }
        }
        /// <summary>
        /// Returns the first step whose true and false directives both lack bit 0x02; directives 2
        /// and 3 have that bit and carry the chain on. Returns 9 when steps 0–8 all carry on.
        /// </summary>
        private int zAlgMax(bool open)
        {
            if (open)
            {
                for (int c = 0; c < 9; c++)
                {
                    if (((sim.open_condition[c].true_directive | sim.open_condition[c].false_directive) & 0x02) == 0)
                    {
                        return c;
                    }
                }
            }
            else
            {
                for (int d = 0; d < 9; d++)
                {
                    if (((sim.closed_condition[d].true_directive | sim.closed_condition[d].false_directive) & 0x02) == 0)
                    {
                        return d;
                    }
                }
            }
            return 9;
        }


        /// <summary>
        /// Clamps the override choice to the options offered for the chosen control: two (None, Day
        /// of Week) under Voltage control, four otherwise, and shows the control above it.
        /// </summary>
        private void zWith()
        {
            if (modval < 0)
            {
                modval = 0;
            }
            else if (sim.wizControl == CTL_VOLT)
            {
                if (modval > 1)
                {
                    modval = 1;
                }
            }
            else if (modval > 3)
            {
                modval = 3;
            }
            zDrawLCD(controlMenu[0], 0);
            zDrawLCD(controlMenu[sim.wizControl + 1], 1);
            zDrawLCD(withMenu[0], 2);
            zDrawLCD(withMenu[modval + 1], 3);
        }
        private void zAddress(string title)
        {
            zDrawLCD(title, 0);
            zDrawLCD(rJust(modval, 16), 1);
        }
        private void zClearLines()
        {
            for (int a = 0; a < 4; a++)
            {
                printLine[a] = "";
            }
        }
        /// <summary>
        /// Records the row text in printLine, then draws it at row lin (17 pixels apart, from y
        /// 189) in the font named in txtFont at size txtSize, bold when chkBold is checked. An
        /// unparsable or non-positive size skips the drawing but printLine is still updated.
        /// </summary>
        private void zDrawLCD(string s, int lin)
        {
            printLine[lin] = s;
            FontStyle f;
            if (chkBold.Checked == true)
            {
                f = FontStyle.Bold;
            }
            else
            {
                f = FontStyle.Regular;
            }
            float size;
            if (!float.TryParse(txtSize.Text, out size) || !(size > 0))
            {
                return;
            }
            Font newFont = new Font(txtFont.Text, size, f);
            int x = 272;
            int y = 189 + lin * 17;
            g.DrawString(s, newFont, bbk, x, y);
        }


        /// <summary>
        /// Underlines character position loc, counted as row × 16 + column. The per-character
        /// advance is width("11") − width("1"), so MeasureString's padding cancels out. Cursor 25
        /// lands under row 1 column 9, the last month digit, and 63 under row 3 column 15.
        /// </summary>
        private void zDrawCursor(int loc)
        {
            FontStyle f;
            if (chkBold.Checked == true)
            {
                f = FontStyle.Bold;
            }
            else
            {
                f = FontStyle.Regular;
            }
            float size;
            if (!float.TryParse(txtSize.Text, out size) || !(size > 0))
            {
                return;
            }
            Font newFont = new Font(txtFont.Text, size, f);
            string s1 = "1";
            string s2 = "11";
            System.Drawing.SizeF sz1 = g.MeasureString(s1, newFont);
            System.Drawing.SizeF sz2 = g.MeasureString(s2, newFont);
            float char_width = sz1.Width;
            float d = sz2.Width - char_width;
            int x = Convert.ToInt32(272 + loc % 16 * d);
            int y = s_tp + (loc / 16 + 1) * 17;
            g.DrawLine(pb, x + 2, y, x + char_width - 4, y);
        }
        private string rJust(int x, int pad)
        {
            return Convert.ToString(x).PadLeft(pad);
        }
        /// <summary>
        /// Adds a leading zero below 10 before padding, so 7 becomes "07".
        /// </summary>
        private string rzJust(int x, int pad)
        {
            string s = Convert.ToString(x);
            if (x < 10)
            {
                s = "0" + s;

            }
            return s.PadLeft(pad);
        }
        /// <summary>
        /// Formats with 1 to 3 decimals as asked (any other dec gives none) and pads on the left to
        /// pad characters; longer text is not cut.
        /// </summary>
        private string rJust(double x, int pad, int dec)
        {
            string fmt = "0";
            switch (dec)
            {
                case 1:
                    fmt = "0.0";
                    break;
                case 2:
                    fmt = "0.00";
                    break;
                case 3:
                    fmt = "0.000";
                    break;
            }
            return x.ToString(fmt).PadLeft(pad);
        }
        /// <summary>
        /// Shows a titled list on rows 1–3 with a » marker on the selected entry. modval is clamped
        /// to the last entry (list.Length − 2) and topval moves so the selection stays visible:
        /// with configMenu (9 strings) and modval 7, topval becomes 5 and the rows show list[6] to
        /// list[8].
        /// </summary>
        private void zMenu(string[] list)
        {
            zDrawLCD(list[0], 0);
            if (modval >= list.Length - 2)
            {
                modval = list.Length - 2;
            }
            else if (modval < 0)
            {
                modval = 0;
            }
            // compensate for "windowed" menu view
            if (modval - topval > 2)
            {
                topval = modval - 2;
            }
            else if (modval < topval)
            {
                topval = modval;
            }
            else if (topval > list.Length - 4)
            {
                topval = list.Length - 4;
            }
            // The marker goes into the shared array only for the draw and is replaced by a space
            // afterwards, so every entry's first character has to be a blank.
            list[modval + 1] = '»' + list[modval + 1].Substring(1);
            for (int c = 1; c <= 3; c++)
            {
                zDrawLCD(list[topval + c], c);
            }
            list[modval + 1] = ' ' + list[modval + 1].Substring(1);
        }
        /// <summary>
        /// Two-choice screens: modval is clamped to 0 or 1. With the four-string lists used here,
        /// row 1 shows list[1] as a subtitle and rows 2–3 the two choices, the selected one marked
        /// with » during the draw.
        /// </summary>
        private void zEitherOr(string[] list)
        {
            int line = list.Length - 2;
            zDrawLCD(list[0], 0);
            if (modval > 1)
            {
                modval = 1;
            }
            else if (modval < 0)
            {
                modval = 0;
            }
            if (line == 2)
            {
                zDrawLCD(list[1], 1);
            }
            list[modval + line] = '»' + list[modval + line].Substring(1);
            zDrawLCD(list[line], line);
            zDrawLCD(list[line + 1], line + 1);
            list[modval + line] = ' ' + list[modval + line].Substring(1);
        }
        /// <summary>
        /// Monday 1 through Sunday 7; the same numbering feeds rule parameter 8 in zAlgorithm.
        /// </summary>
        private int dow(DateTime d)
        {
            switch (d.DayOfWeek.ToString())
            {
                case "Monday":
                    return 1;
                case "Tuesday":
                    return 2;
                case "Wednesday":
                    return 3;
                case "Thursday":
                    return 4;
                case "Friday":
                    return 5;
                case "Saturday":
                    return 6;
                case "Sunday":
                    return 7;
            }
            return 7;
        }
        /// <summary>
        /// Short press of the knob button. From a realtime screen it opens Config with Hardware
        /// highlighted. Otherwise the first switch commits modval into sim for the current screen
        /// and may jump elsewhere (change false); if not, disp++ moves to the next screen. The
        /// second switch then loads the new screen's current value into modval, and zDisplay
        /// redraws.
        /// </summary>
        private void zButton()
        {
            bool change = true;

            if (disp < CONFIG)          // any realtime display
            {
                lastRealtime = disp;
                disp = CONFIG;
                // modval 1 is configMenu[2], Hardware; modval 0 would be Back.
                modval = 1;             // start Config Menu at 'Hardware'
                topval = 1;
                change = false;
            }
            else
            {
                switch (disp)
                {
                    case CONFIG:            // Configuration Menu
                        // modval m selects configMenu[m + 1]: 1 Hardware, 2 Wizard, 3 SCADA, 4
                        // Date/Time, 5 Algorithm, 6 Operations; Back (0) and RealTime (7) return
                        // to lastRealtime.
                        switch (modval)
                        {
                            case 1:
                                disp = XFMER;
                                break;
                            case 2:
                                disp = CONTRL;
                                break;
                            case 3:
                                disp = MBADDR;
                                break;
                            case 4:
                                disp = DATE;
                                break;
                            case 5:
                                disp = ALGORITHM;
                                break;
                            case 6:
                                disp = EVENT;
                                break;
                            default:
                                disp = lastRealtime;
                                break;
                        }
                        change = false;
                        break;
                    case XFMER:         // Transformer Primary connection type
                        sim.xfmrPhase = modval;
                        break;
                    case SENSOR:            // Low Pass sensor type
                        // Base shift is 90 for phase-neutral and 0 for phase-phase. Phase-phase
                        // commits store 90, 65 and 79 for entries 0, 1 and 2, which the
                        // sensor-entry mapping below reads back as entries 0, 1 and 2;
                        // phase-neutral stores 0, 155 and 169.
                        int sh = 90;
                        if (sim.xfmrPhase == P_TO_P)
                        {
                            sh -= 90;
                        }
                        switch (modval)
                        {
                            case 0:
                                sh = 90 - sh;
                                sim.sensorType = FP_NEW;
                                break;
                            case 1:
                                sh = sh + LP_FILT;
                                sim.sensorType = FP_OLD;
                                break;
                            case 2:
                                sh = sh + LP_FILT + LP_DIFF;
                                sim.sensorType = FP_OLD;
                                break;
                            default:    // No LP sensor
                                // Any other entry marks no LP sensor with 65535: sensorType
                                // becomes 0, but the stored operation type and shift are left as
                                // they were.
                                sh = 65535;
                                sim.sensorType = LINDSEY;
                                break;
                        }
                        if (sh != 65535)
                        {
                            sim.operation.sensor_type = sim.sensorType;
                            sim.operation.current_phase_shift = sh;
                        }
                        break;
                    case SENPOS:            // LP sensor position
                        sim.lpsPos = modval;
                        break;
                    case SENORIEN:      // LP sensor orientation
                        sim.sensorOrientation = modval;
                        break;
                    case CAPVAL:            // Capacitor Bank kVAr
                        sim.capVal = modval;
                        break;
                    case VPRIM:         // Primary Xformer voltage
                        sim.operation.voltage_primary = modval;
                        break;
                    case IRANGE:            // Current Range
                        sim.curRange = modval;
                        sim.operation.current_gain = sim.curRange;
                        break;
                    case NTYPE:         // Neutral Current Input type
                        sim.neutSensor = modval;
                        // With no neutral sensing the ratio screen is skipped: this disp++ plus
                        // the common one land on RACK.
                        if (sim.neutSensor == 0)
                        {
                            disp++;
                        }
                        break;
                    case NRATIO:            // Neutral Current Input ratio
                        sim.operation.current_neut_ratio = modval;
                        break;
                    case RACK:          // Rack Status Input
                        sim.operation.switch_sense = modval;
                        break;
                    case OPTIME:            // Motor Operator PWM
                        sim.operation.switch_op_time = modval;
                        break;
                    case DCTRIP:            // DC Trip Solenoid
                        // Last hardware screen: back to Config with Wizard highlighted.
                        sim.dcTrip = modval;
                        change = false;
                        disp = CONFIG;
                        modval = 2;
                        topval = 2;
                        break;
                    case WIZARD:            // Wizard - Primary Control Type
                        // On the Override Code screen modval is a code, not a control, so the
                        // control is kept and Config comes back with Wizard selected.
                        if (sim.algTwiddle == ALG_ONLY)
                        {
                            change = false;
                            disp = CONFIG;
                            modval = 2;
                            topval = 2;
                            break;
                        }
                        sim.wizControl = modval;
                        break;
                    case WITH:          // Wizard - Secondary Control Type
                        // The next screen depends on the control type: time types go to the
                        // turn-on time, temperature to the turn-on temperature, voltage to the
                        // override voltage, kVAr to hysteresis.
                        sim.wizWith = modval;
                        change = false;
                        switch (sim.wizControl)
                        {
                            case CTL_TIME:
                            case CTL_TMTP:
                                disp = TIMEON;
                                break;
                            case CTL_TEMP:
                                disp = TEMPON;
                                break;
                            case CTL_VOLT:
                                disp = VORIDE;
                                break;
                            default:
                                disp = HYST;
                                break;
                        }
                        break;
                    case HYST:          // Wizard - Hysteresis
                        // kVAr control with override None or Day of Week skips the voltage screens
                        // and goes to DELAY; voltage overrides continue to VORIDE.
                        sim.kVArClose = modval;
                        switch (sim.wizControl)
                        {
                            case CTL_VOLT:
                                break;
                            default:
                                switch (sim.wizWith)
                                {
                                    case WTH_NONE:
                                    case WTH_DOWK:
                                        disp = DELAY;
                                        change = false;
                                        break;
                                }
                                break;
                        }
                        break;
                    case VORIDE:        // Wizard - Override Voltage
                        sim.voltOverride = modval;
                        break;
                    case VURIDE:        // Wizard - Underidde Voltage
                        // After the voltage pair, temperature control goes to TEMPON, kVAr and
                        // voltage to DELAY, and the time types continue to TIMEON.
                        sim.voltUnderride = modval;
                        switch (sim.wizControl)
                        {
                            case CTL_TEMP:
                                disp = TEMPON;
                                change = false;
                                break;
                            case CTL_KVAR:
                            case CTL_VOLT:
                                disp = DELAY;
                                change = false;
                                break;
                        }
                        break;
                    case TIMEON:        // Wizard - Turn-on Time
                        sim.timeLower = modval;
                        break;
                    case TIMOFF:        // Wizard - Turn-off Time
                        sim.timeUpper = modval;
                        // Only Time & Temp continues to the temperature screens.
                        if (sim.wizControl != CTL_TMTP)
                        {
                            disp = DELAY;
                            change = false;
                        }
                        break;
                    case TEMPON:        // Wizard - Turn-on Temperature
                        sim.tempUpper = modval;
                        break;
                    case TMPOFF:        // Wizard - Turn-off Temperature
                        sim.tempLower = modval;
                        break;
                    case TMPLAG:        // Wizard - Temperature Lag
                        sim.operation.temp_lag_time = modval;
                        break;
                    case DELAY:         // Transient Delay
                        // One screen sets both delays; on entry it shows their average.
                        sim.operation.delay_close = modval;
                        sim.operation.delay_open = modval;
                        break;
                    case DVMULT:        // Wizard - dV Multiplier
                        sim.operation.dV_close_mult = modval;
                        sim.operation.dV_open_mult = modval;
                        // Skips the neutral threshold when there is no neutral sensing.
                        if (sim.neutSensor == 0)
                        {
                            disp++;
                        }
                        break;
                    case NTHRSH:        // Wizard - Neutral Current Threshold
                        sim.operation.current_neut_thresh = modval;
                        break;
                    case AOSCOK:        // Wizard - Anti-Oscillation Timer State
                        // Entry 1 (Inactive) sets the disable bit and zeroes the anti-oscillation
                        // timers and flag; entry 0 (Active) clears the bit.
                        if (modval == 1)
                        {
                            sim.operation.timer_flags |= ANTI_OSC_DIS;
                            sim.timer[T_ANTI_OSC] = 0;
                            sim.timer[T_OSC_WD] = 0;
                            sim.control.anti_osc = 0;
                        }
                        else
                        {
                            sim.operation.timer_flags &= 0xfb;
                        }
                        break;
                    case RLYOK:         // Wizard -DC Trip Signal Source
                        sim.relaying = modval;
                        // Last wizard screen: rebuilds the rule tables from the chosen control and
                        // override, then returns to Config with SCADA highlighted.
                        sim.zBuildAlgorithm(sim.wizControl, sim.wizWith);
                        change = false;
                        disp = CONFIG;
                        modval = 3;
                        topval = 3;
                        break;
                    case MBADDR:        // Hardware - Modbus Address
                        sim.modbusAddr = modval;
                        break;
                    case MBBAUD:        // Hardware - Modbus Baud Rate
                        sim.modbusBaud = modval;
                        break;
                    case DNADDR:        // Hardware - DNP Address
                        sim.dnpAddr = modval;
                        break;
                    case DNBAUD:        // Hardware - DNP Baud Rate
                        sim.dnpBaud = modval;
                        break;
                    case DNPCLK:        // Hardware - DNP Clock Source
                        sim.operation.DNP3_clock = modval;
                        break;
                    case LTBAUD:        // Hardware - Laptop Baud Rate
                        sim.laptopBaud = modval;
                        change = false;
                        disp = CONFIG;
                        modval = 4;
                        topval = 4;
                        break;
                    case DATE:          // Date and Time
                        change = false;
                        // Each press moves the date cursor one field along, 25 → 28 → 31 → 57 → 60
                        // → 63 → off; with the cursor off, a press leaves for the last realtime
                        // screen.
                        switch (cursor)
                        {
                            case 25:
                                cursor = 28;
                                break;
                            case 28:
                                cursor = 31;
                                break;
                            case 31:
                                cursor = 57;
                                break;
                            case 57:
                                cursor = 60;
                                break;
                            case 60:
                                cursor = 63;
                                break;
                            case 63:
                                cursor = -1;
                                break;
                            default:
                                disp = lastRealtime;
                                cursor = -1;
                                change = true;
                                break;
                        }
                        break;
                    case ALGCLS:            // Algorithm
                        change = false;
                        disp = CONFIG;
                        modval = 5;
                        topval = 5;
                        break;
                    case EVENT:         // Events
                        change = false;
                        disp = CONFIG;
                        modval = 6;
                        topval = 5;
                        break;
                    case TEST:          // Self Test
                        break;
                    case TESTOK:        // Self Test
                        break;
                }
                if (change)
                {
                    // Default path: the next screen in numeric order.
                    disp++;
                }
                switch (disp)
                {
                    case XFMER:         // Tranformer Primary Connection
                        // Entering the transformer screen: a stored phase shift of 65, 79, 90, 245
                        // or 259 reads as phase-phase, anything else as phase-neutral.
                        switch (sim.operation.current_phase_shift)
                        {
                            case 65:
                            case 79:
                            case 90:
                            case 245:
                            case 259:
                                sim.xfmrPhase = P_TO_P;
                                break;
                            default:
                                sim.xfmrPhase = P_TO_N;
                                break;
                        }
                        modval = sim.xfmrPhase;
                        break;
                    case SENSOR:            // Line Post Sensor Type
                        // Entering the sensor screen rebuilds the menu index from the stored type
                        // and shift: FP_NEW with 0 or 90 gives entry 0; FP_OLD with 65, 90 or 245
                        // gives entry 1 and with 79, 104 or 259 entry 2; anything else gives
                        // GEN_LP (3).
                        switch (sim.operation.sensor_type)
                        {
                            case FP_NEW:
                                int sh = sim.operation.current_phase_shift;
                                if (sh == 0 || sh == 90)
                                {
                                    sim.sensorType = LINDSEY;
                                }
                                else
                                {
                                    sim.sensorType = GEN_LP;
                                }
                                break;
                            case FP_OLD:
                                sh = sim.operation.current_phase_shift;
                                switch (sh)
                                {
                                    case 65:
                                    case 90:
                                    case 245:
                                        sim.sensorType = FP_NEW;
                                        break;
                                    case 79:
                                    case 104:
                                    case 259:
                                        sim.sensorType = FP_OLD;
                                        break;
                                    default:
                                        sim.sensorType = GEN_LP;
                                        break;
                                }
                                break;
                            default:
                                sim.sensorType = GEN_LP;
                                break;
                        }
                        modval = sim.sensorType;
                        break;
                    case SENPOS:            // LP Sensor position
                        modval = sim.lpsPos;
                        break;
                    case SENORIEN:      // LP Sensor Orientation
                        modval = sim.sensorOrientation;
                        break;
                    case CAPVAL:            // Capacitor Bank kVAr
                        modval = sim.capVal;
                        break;
                    case VPRIM:         // Primary Xformer voltage
                        modval = sim.operation.voltage_primary;
                        break;
                    case IRANGE:            // Current Range
                        modval = sim.curRange;
                        break;
                    case NTYPE:         // Neutral Sensor Imput Type
                        modval = sim.neutSensor;
                        break;
                    case NRATIO:            // Neutral Sensor Imput Ratio
                        modval = sim.operation.current_neut_ratio;
                        break;
                    case DCTRIP:            // DC Trip Type
                        modval = sim.dcTrip;
                        break;
                    case RACK:          // Rack Status Imput
                        modval = sim.operation.switch_sense;
                        break;
                    case OPTIME:            // Switch Operator Timer
                        modval = sim.operation.switch_op_time;
                        break;
                    case WIZARD:            // Wizard-Primary Control Type
                        // A control of CTL_ALG opens the override-code view with modval 100; any
                        // other control shows the control list at its current value.
                        if (sim.wizControl == CTL_ALG)
                        {
                            sim.algTwiddle = 0;
                            modval = 100;
                        }
                        else
                        {
                            sim.algTwiddle = ALG_NO;
                            modval = sim.wizControl;
                        }
                        break;
                    case WITH:      // Wizard-Secondary Control Type
                        modval = sim.wizWith;
                        break;
                    case HYST:      // Wizard-Hysteresis
                        modval = sim.kVArClose;
                        break;
                    case VORIDE:        // Wizard-Override Voltage
                        modval = sim.voltOverride;
                        break;
                    case VURIDE:        // Wizard-Underidde Voltage
                        modval = sim.voltUnderride;
                        break;
                    case TIMEON:        // Wizard-Turn-on Time
                        modval = sim.timeLower;
                        break;
                    case TIMOFF:        // Wizard-Turn-off Time
                        modval = sim.timeUpper;
                        break;
                    case TEMPON:        // Wizard-Turn-on Temp
                        modval = sim.tempUpper;
                        break;
                    case TMPOFF:        // Wizard-Trun-off Temp
                        modval = sim.tempLower;
                        break;
                    case TMPLAG:        // Wizard-Temp Lag
                        modval = sim.operation.temp_lag_time;
                        break;
                    case DELAY:         // Transient Delay
                        // Integer averages, so delays of 30 and 31 show as 30.
                        modval = (sim.operation.delay_close + sim.operation.delay_open) / 2;
                        break;
                    case DVMULT:        // Wizard-dV Multiplier
                        modval = (sim.operation.dV_close_mult + sim.operation.dV_open_mult) / 2;
                        break;
                    case NTHRSH:        // Wizard-Neutral Threshold
                        modval = sim.operation.current_neut_thresh;
                        break;
                    case AOSCOK:        // Wizard-Anti Oscillation Timer
                        // Bit 0x04 (ANTI_OSC_DIS) set shows entry 1, Inactive.
                        if ((sim.operation.timer_flags & 0x04) != 0)
                        {
                            modval = 1;
                        }
                        else
                        {
                            modval = 0;
                        }
                        break;
                    case RLYOK:         // Wizard-Relaying
                        modval = sim.relaying;
                        break;
                    case MBADDR:        // Hardware-Modbus Address
                        modval = sim.modbusAddr;
                        break;
                    case MBBAUD:        // Hardware-Modbus Baud Rate
                        modval = sim.modbusBaud;
                        break;
                    case DNADDR:        // Hardware-DNP Address
                        modval = sim.dnpAddr;
                        break;
                    case DNBAUD:        // Hardware-DNP Baud Rate
                        modval = sim.dnpBaud;
                        break;
                    case DNPCLK:        // Hardware-DNP Clock Source
                        modval = sim.operation.DNP3_clock;
                        break;
                    case LTBAUD:        // Hardware-Laptop Baud Rate
                        modval = sim.laptopBaud;
                        break;
                    case DATE:      // Current Date/Time
                        modval = 0;
                        break;
                    case ALGORITHM:         // Algorithm
                        modval = 0;
                        break;
                    case ALGCLS:            // Algorithm
                        modval = 0;
                        break;
                    case EVENT:         // Event Log
                        modval = 0;
                        break;
                    case TEST:          // Self Test
                        break;
                    case TESTOK:        // Self Test
                        break;
                }
                // Starts the window two rows above the value so it sits on the bottom row; zMenu
                // adjusts it further when it draws.
                if (disp > CONFIG)
                {
                    topval = modval - 2;
                    if (topval < 0)
                    {
                        topval = 0;
                    }
                }
            }
            zDisplay();
        }
        /// <summary>
        /// Long press, after tmrHold's 1.5 s. On the date screen it starts the cursor at 25
        /// (VURIDE's value), under the month; on ELEC1 it brings back the power-on screen for five
        /// seconds.
        /// </summary>
        void zButtonHold()
        {
            switch (disp)
            {
                case DATE:          // Date/Time
                    cursor = VURIDE;
                    break;
                case ELEC1:         // Electrical
                    waiting = 5;
                    disp = PWR_ON;
                    break;
            }
        }
        // twiddle meanings
        private void zTwiddle(int dir)
        {
            // One knob step in direction dir. Config screens change modval by 1, or by 20 for
            // primary volts, 25 for hysteresis and 50 for bank kVAr; limits are applied by the
            // draw routines. Realtime screens move disp between SPLASH and STATUS without
            // wrapping, the power-on screen ignores the knob, and any screen not listed also moves
            // disp by dir.
            switch (disp)
            {
                case CONFIG:    // Configuration Menu
                case XFMER:     // Xformer Primary connection
                case SENSOR:    // LP Sensor Type
                case SENPOS:    // LP Sensor Position
                case SENORIEN:  // LP Light Sensor Orientation
                case IRANGE:    // A/D Range
                case NTYPE:     // Neutral Sensor Type
                case RACK:      // Rack Status Sensor Type
                case OPTIME:    // Motor Operator Slowdown Time
                case DCTRIP:    // DC Trip Type
                case WIZARD:    // Primary Control Type
                case WITH:      // Secondary Control Type
                case MBBAUD:    // Hardware-Modbus Baud Rate
                case DNBAUD:    // Hardware-DNP Baud Rate
                case DNPCLK:    // Hardware-DNP Clock Source
                case LTBAUD:    // Hardware-Laptop Baud Rate
                case ALGORITHM: // Algorithm
                case ALGCLS:    // Close Algorithm
                case EVENT:     // Event Log
                    modval += dir;
                    break;
                case VORIDE:    // Wizard - Voltage Override
                case VURIDE:    // Wizard - Voltage Underide
                case TIMEON:    // Wizard - Turn-on Time
                case TIMOFF:    // Wizard - Turn-off Time
                case TEMPON:    // Wizard - Turn-on
                case TMPOFF:    // Wizard - Turn-off
                case TMPLAG:    // Wizard - Temperature Lag
                case DELAY: // Transient Delay
                case DVMULT:    // Wizard - dV Multiplier
                case NTHRSH:    // Wizard - Neutral Threshold
                case AOSCOK:    // Wizard - Anti-Oscillation Check
                case RLYOK: // Wizard - Relaying Initiate
                    modval += dir;
                    break;
                case MBADDR:    // Hardware-Modbus Address
                case DNADDR:    // Hardware-DNP Address
                    modval += dir;
                    break;
                case VPRIM:     // Primary Xformer Voltage
                    modval += dir * 20;
                    break;
                case HYST:  // Wizard - Hysteresis
                    modval += dir * 25;
                    break;
                case CAPVAL:    // Capacitor Bank kVAr
                    modval += dir * 50;
                    break;
                case PWR_ON:    // Power-on screen
                    break;
                case SPLASH:    // first realtime display
                    if (dir == 1)
                    {
                        disp++;
                    }
                    break;
                case STATUS:    // last realtime display
                    if (dir == -1)
                    {
                        disp--;
                    }
                    break;
                default:
                    disp += dir;
                    break;
            }
            zDisplay();
        }
        //============ starts here - 32 bit format==============
        private string[] configMenu =
			new string[]{"**** Config ****", "      Back", "    Hardware", "     Wizard", "     SCADA", "   Date/Time",
							   "   Algorithm", "   Operations", "    RealTime"};
        /// <summary>
        /// Menu tables: element 0 is the title and later elements are rows, each starting with a
        /// blank that zMenu and zEitherOr replace with » while drawing. Two-choice lists have four
        /// elements: title, subtitle and the two choices.
        /// </summary>
        private string[] xformerMenu =
			new string[]{"Xformer Primary", " ", "  Phase-Neutral", "  Phase-Phase"};
        private string[] sensorMenu =
			new string[]{"LP Sensor Type", "  Lindsey M-Core", "  FshrPierce x7A", "  FshrPierce x1A"};
        private string[] positionMenu =
			new string[]{"Sensor Position", "Relative to Bank", "  Source Side", "  Load Side"};
        private string[] phasingMenu =
			new string[]{"Current Phasing", "  Auto-Correct", "  Standard", "  Reversed"};
        /// <summary>
        /// Sixteen ranges in 90 A steps; the chosen index is stored as sim.curRange and
        /// sim.operation.current_gain.
        /// </summary>
        private string[] rangeMenu =
			new string[]{"  Current Range", "  0 - 180 Amps", "  0 - 270 Amps", "  0 - 360 Amps", "  0 - 450 Amps", "  0 - 540 Amps",
							   "  0 - 630 Amps", "  0 - 720 Amps", "  0 - 810 Amps", "  0 - 900 Amps", "  0 - 990 Amps", "  0 - 1080 Amps",
							   "  0 - 1170 Amps", "  0 - 1260 Amps", "  0 - 1350 Amps", "  0 - 1440 Amps", "  0 - 1530 Amps"};
        private string[] ntypeMenu =
			new string[]{"Cap Fuse Sensing", "  No Sensing", "  CT (Gnd Y)", "  PT (UnGnd Y)"};
        private string[] rackMenu =
			new string[]{"Status Sensing", "  No Sensing", "  Trip Wire", "  Close Wire", "  Both Wires"};
        private string[] dcacTripMenu =
			new string[]{"Switch Operation", "Open Control", "  AC Trip", "  DC Trip"};
        private string[] controlMenu =
			new string[]{"Primary Control", "  kVAr", "  Time", "  Temperature", "  Time & Temp", "  Voltage"};
        private string[] withMenu =
			new string[]{"Override", "  None", "  Day of Week", "  Voltage", "  DOW & Voltage"};
        private string[] antiOscMenu =
			new string[]{"Anti Oscillation", "         Inhibit", "  Active", "  Inactive"};
        private string[] dcTripMenu =
			new string[]{"Use Volts & Freq", "     for DC Trip", "  No", "  Yes"};
        /// <summary>
        /// Row 0 is filled with the screen's title before each use.
        /// </summary>
        private string[] baudMenu =
			new string[]{" ", "  1200", "  2400", "  4800", "  9600", "  19200", "  38400", "  57600", "  115200"};
        private string[] dnpclkMenu =
			new string[]{"DNP Clock Source", " ", "  Internal RTC", "  SCADA Master"};
        /// <summary>
        /// Rule parameter names indexed by parm_number 0–9, in the order of the value switch in
        /// zAlgorithm; algCond is indexed by condition (0 greater, 1 less, 2 equal) and algOp by
        /// directive.
        /// </summary>
        private string[] algParm =
			new string[]{" Volt ", " Cur  ", " kW   ", " kVAr ", " Freq ", " Temp ", " Date ", " Time ", " DOW  ", " VCor "};
        private string[] algCond =
			new string[]{">", "<", "="};
        private string[] algOp =
			new string[]{"O", "C", "N", "S", "T"};

        /// <summary>
        /// Indexed by the event type's high nibble, where zAlgorithm has already moved parameters
        /// 7–9 down by one, so a time rule shares index 6 with a date rule.
        /// </summary>
        private string[] ev_parm =
			new string[]{"Voltage", "Current", "kW     ", "kVAr   ", "Freqncy", "Temp   ", "Date/Tm", "Weekday", "V-Cor  ",
							    "Cap Fus", "Externa", "SCADA  ", "Malfunc", "Manual "};
        /// <summary>
        /// Indexed by bits 2–3 of the event type.
        /// </summary>
        private string[] ev_cause =
			new string[]{"--", "Hi", "Lo", "On", "--", "Af", "Bf", "At"};
        /// <summary>
        /// Indexed by bits 0–1 of the event type.
        /// </summary>
        private string[] ev_op =
			new string[]{"Close     ", "Open      ", "Close Fail", "Open Fail ", "Fast Trip ", "          ", "FTrip Fail"};
        //
        //
        private int disp = PWR_ON;
        /// <summary>
        /// Date-screen character position to underline, −1 for none.
        /// </summary>
        private int cursor = -1;
        /// <summary>
        /// Text of the four LCD rows as last drawn.
        /// </summary>
        private string[] printLine = new string[4];
        /// <summary>
        /// Seconds left on the power-on screen before zOneSec moves to SPLASH; 3 at start.
        /// </summary>
        private int waiting = 3;
        /// <summary>
        /// Closed state of the A, B and C switch pictures; zOneSec counts them to decide closed,
        /// open or mixed.
        /// </summary>
        private bool[] switchStatus = new bool[3];
        // local constants .. .
        private Point[] outline =
			new Point[]{new Point(ul, tp), new Point(ur, tp), new Point(rt, st), new Point(rt, sb), new Point(ur, bt), new Point(ul, bt),
						new Point(lf, sb), new Point(lf, st), new Point(ul, tp)};
        /// <summary>
        /// USB socket outline with its top corners cut by u_cf pixels.
        /// </summary>
        private Point[] usb =
			new Point[]{new Point(u_lf, u_tp + u_cf), new Point(u_lf + 5, u_tp), new Point(u_rt - 5, u_tp), new Point(u_rt, u_tp + u_cf),
					  new Point(u_rt, u_bt), new Point(u_lf, u_bt), new Point(u_lf, u_tp + u_cf)};
        private Point[] logo1 =
			new Point[]{new Point(logox + 202, logoy + 66), new Point(logox + 215, logoy + 48), new Point(logox + 215, logoy + 54), new Point(logox + 205, logoy + 67),new Point(logox + 202, logoy + 66)};
        private Point[] logo2 =
			new Point[]{new Point(logox + 215, logoy + 48), new Point(logox + 235, logoy + 83), new Point(logox + 235, logoy + 88), new Point(logox + 215, logoy + 54),new Point(logox + 215, logoy + 48)};
        private Point[] logo3 =
			new Point[]{new Point(logox + 202, logoy + 66), new Point(logox + 205, logoy + 67), new Point(logox + 224, logoy + 101), new Point(logox + 224, logoy + 107),new Point(logox + 202, logoy + 66)};
        private Point[] logo4 =
			new Point[]{new Point(logox + 224, logoy + 101), new Point(logox + 235, logoy + 88), new Point(logox + 235, logoy + 83), new Point(logox + 257, logoy + 55), new Point(logox + 257, logoy + 66), new Point(logox + 224, logoy + 107), new Point(logox + 224, logoy + 101)};
        /// <summary>
        /// Fixed pens and brushes for the panel: bx fills the case, byq the LCD glass, pb draws
        /// outlines and the cursor, pw the thick white borders.
        /// </summary>
        Color bkg = Color.FromArgb(0, 96, 156);
        Pen px = Pens.White;
        Pen pg = Pens.LightGray;
        Pen pw = new Pen(Color.White, 3);
        Pen pb = Pens.Black;
        Brush bx = new SolidBrush(Color.FromArgb(0, 95, 140));
        Brush bxx = Brushes.SteelBlue;
        Brush blg = Brushes.LightGray;
        Brush bsv = Brushes.Silver;
        Brush byq = Brushes.YellowGreen;
        Brush bbk = Brushes.Black;

        Brush bda = Brushes.DarkGoldenrod;
        Brush bla = Brushes.LightGoldenrodYellow;

        Brush brd = Brushes.Red;
        Brush bgn = Brushes.Lime;
        Brush bws = Brushes.WhiteSmoke;
        Brush byl = Brushes.Yellow;
        Brush bwh = Brushes.White;
        Brush bdg = Brushes.DimGray;
        Brush bor = Brushes.DarkOrange;
        Brush bgd = Brushes.Green;
        Brush bf = new SolidBrush(Color.FromArgb(70, 70, 70));
        /// <summary>
        /// imgMain is the whole panel; imgClosed and imgOpen are the two switch pictures. g, gc and
        /// go draw into them.
        /// </summary>
        Image imgMain;
        Image imgClosed;
        Image imgOpen;
        Graphics g;
        Graphics gc;
        Graphics go;
        /// <summary>
        /// −1, 0 or 1: the direction the knob turns on the next zRotateKnob.
        /// </summary>
        private int knobDir = 0;
        /// <summary>
        /// Indicator angle in degrees, 0 to 345 in 15° steps.
        /// </summary>
        private double knobAngle = 90;
        /// <summary>
        /// Last wall-clock second seen by zOneSec; the once-a-second work runs when it changes.
        /// </summary>
        private int sec;
        /// <summary>
        /// Close (1) or trip (2) request from the operate switch in manual mode, carried out and
        /// cleared at the next second.
        /// </summary>
        private int key;
        /// <summary>
        /// Ticks to keep the progress bars shown after the operation timer ends.
        /// </summary>
        private int barDelay;
        /// <summary>
        /// Set when the Auto/Manual switch goes to manual; the next second clears the pending state
        /// once and resets it.
        /// </summary>
        private bool switch2man = false;
        /// <summary>
        /// Number of closed phase switches counted at the last second.
        /// </summary>
        private int swStatus;
        /// <summary>
        /// True while one or two of the three phase switches are closed.
        /// </summary>
        private bool malfunction;
        /// <summary>
        /// Mouse-down arguments kept for tmrKnobHold, to start auto-repeat when the mouse has not
        /// moved.
        /// </summary>
        MouseEventArgs esave;
        /// <summary>
        /// Draws the whole panel into imgMain once, from tmrStart: case, boxes, knob, LEDs,
        /// switches, labels, power frame and contacts, USB socket, LCD, titles, icon, logo and
        /// screws, then the two switch images. Most helpers assign the image and call
        /// Application.DoEvents after each shape, so the panel appears piece by piece.
        /// </summary>
        private void zDrawVArMin()
        {
            g.FillPolygon(bx, outline);
            g.DrawLine(pg, d_tp, 15, d_tp, 615);
            zDrawChamforedBox(m_tp, m_bt, m_lf, m_rt, m_ch, true);
            zDrawChamforedBox(d_tp, d_bt, d_lf, d_rt, m_ch, true);
            zDrawChamforedBox(c_tp, c_bt, c_lf, c_rt, m_ch, true);
            zDrawCircle(bbk, k_ch, k_cv, k_rd, true); // knob border
            zRotateKnob();
            zDrawText("MODIFY", bbk, k_ch, k_cv - 28, true, 8);
            zDrawText("ENTER", bbk, k_ch, k_cv + 28, true, 8);
            // Leds
            zLED(AUTO_LED, OFF);
            // The operation LED starts green, matching the open state rbOpen starts in.
            zLED(OP_LED, GREEN);
            // switches
            zSwitchMiddle(l_so);
            zSwitchDown(l_sm);
            // switch labels
            zDrawText("AUTO", bbk, l_sm - 13, l_cv - 24, true, 8);
            zDrawText("MANUAL", bbk, l_sm - 13, l_cv + 24, true, 8);
            zDrawText("CLOSE", bbk, l_so + 12, l_cv - 24, true, 8);
            zDrawText("TRIP", bbk, l_so + 12, l_cv + 24, true, 8);
            // power frame
            zDrawChamforedBox(k_ch, p_bt, k_cv, p_rt, 6, false);
            zDrawChamforedBox(p_tp, p_bt, p_mr, p_rt, 6, false);
            zDrawPowerOutline(6);
            // CT
            zDrawCircle(bbk, f_10, f_cv, DCTRIP, true);
            // DCTRIP supplies its value, 20, as the radius of both CT circles.
            zDrawCircle(bbk, f_01, f_cv, DCTRIP, true);
            // neutral sensor contacts
            zDrawCircle(bbk, f_ln, f_cv, 12, true);
            zDrawCircle(bwh, f_nu, f_cv, 12, true);
            zDrawCircle(byl, f_cu, f_cv, 12, true);
            zDrawCircle(bbk, f_nu, f_cv, 12, false);
            zDrawCircle(bbk, f_cu, f_cv, 12, false);
            zDrawCircle(blg, f_10, f_cv, 12, true);
            zDrawCircle(bdg, f_01, f_cv, 12, true);
            zDrawCircle(bdg, f_ln, f_cv, 5, true);
            zDrawCircle(bbk, f_ln, f_cv, 5, false);
            zDrawCircle(bdg, f_nu, f_cv, 5, true);
            zDrawCircle(bbk, f_nu, f_cv, 5, false);
            zDrawCircle(bdg, f_cu, f_cv, 5, true);
            zDrawCircle(bbk, f_cu, f_cv, 5, false);
            // current wires
            g.DrawRectangle(pb, f_10 - 8, f_cv - 2, 16, 4);
            g.DrawRectangle(pb, f_01 - 8, f_cv - 2, 16, 4);
            // fixed power contact labels
            zDrawText("10A", bbk, f_10, f_cv - 30, true, 8);
            zDrawText("1A", bbk, f_01, f_cv - 30, true, 8);
            // neutral labels
            zDrawText("Line", bbk, f_ln, f_cv - 30, true, 8);
            zDrawText("Neutral", bbk, f_nu, f_cv - 30, true, 8);
            zDrawText("Current", bbk, f_cu, f_cv - 30, true, 8);
            // USB
            g.FillRectangle(bws, u_lf - 4, u_tp - 4, 38, 38);
            g.FillPolygon(bdg, usb);
            g.FillRectangle(bbk, u_lf + 5, u_tp + 11, 20, 10);
            picSim.Image = imgMain;
            Application.DoEvents();
            zDrawText("USB", bbk, u_lf + 15, u_tp - 15, true, 8);
            //
            zDisplay();
            zDrawText("VAr-Min", bwh, 415, l_cv, false, 28);
            zDrawText("Capacitor Bank Control", bwh, 425, 345, false, 8);
            //
            g.DrawIcon(Icon, 565, 300);

            // Zalteno logo
            g.DrawRectangle(px, 190, 20, 90, 90);
            g.FillPolygon(bwh, logo1);
            g.FillPolygon(bwh, logo2);
            g.FillPolygon(bwh, logo3);
            g.FillPolygon(bwh, logo4);

            zDrawText("ZALTENO", bwh, 285, 75, false, 12);
            zDrawText("SYSTEMS, INC.", bwh, 290, 91, false, 8);
            g.DrawLine(px, 285, 83, 380, 83);
            g.DrawLine(px, 435, 71, 545, 71);

            //// logo lines
            g.DrawLine(px, 480, 36, 480, 106);
            g.DrawLine(px, 480, 71, 535, 63);
            g.DrawLine(px, 535, 71, 535, 63);
            zDrawText("Access panel for Remote  and", bwh, 35, 495, false, 5.5f);
            zDrawText("SCADA Communication ports", bwh, 35, 505, false, 5.5f);

            // feet / screws
            zDrawCircle(bbk, oct, oct, 9, true);
            zDrawCircle(bbk, oct, 550, 9, true);
            // display
            picSim.Image = imgMain;
            // cap switch images
            zDrawCapSwitch(gc, true);
            // gc and go draw into imgClosed and imgOpen once; zCapSwitch later only swaps which
            // bitmap each picture shows.
            zDrawCapSwitch(go, false);
            picSwitchA.Image = imgOpen;
            picSwitchB.Image = imgOpen;
            picSwitchC.Image = imgOpen;
        }
        /// <summary>
        /// A toggle drawn as a slot, bezel and lever; the three versions differ only in the lever
        /// tip, centred, 6 pixels below or 6 above the centre.
        /// </summary>
        private void zSwitchMiddle(int x)
        {
            zDrawElipse(blg, x, l_cv, 6, 15, true);
            zDrawCircle(bws, x, l_cv, 10, true);
            zDrawCircle(bbk, x, l_cv, 10, false);
            zDrawCircle(bdg, x, l_cv, 7, true);
            zDrawCircle(bbk, x, l_cv, 7, false);
            zDrawCircle(bws, x, l_cv, 4, true);
            zDrawCircle(bbk, x, l_cv, 4, false);
        }
        private void zSwitchDown(int x)
        {
            zDrawElipse(blg, x, l_cv, 6, 15, true);
            zDrawCircle(bws, x, l_cv, 10, true);
            zDrawCircle(bbk, x, l_cv, 10, false);
            zDrawCircle(bdg, x, l_cv, 7, true);
            zDrawCircle(bbk, x, l_cv, 7, false);
            zDrawElipse(bws, x, l_cv + 6, 4, 8, true);
            zDrawElipse(bbk, x, l_cv + 6, 4, 8, false);
        }
        private void zSwitchUp(int x)
        {
            zDrawElipse(blg, x, l_cv, 6, 15, true);
            zDrawCircle(bws, x, l_cv, 10, true);
            zDrawCircle(bbk, x, l_cv, 10, false);
            zDrawCircle(bdg, x, l_cv, 7, true);
            zDrawCircle(bbk, x, l_cv, 7, false);
            zDrawElipse(bws, x, l_cv - 6, 4, 8, true);
            zDrawElipse(bbk, x, l_cv - 6, 4, 8, false);
        }
        /// <summary>
        /// LED colours and LED ids for zLED, which tests the same numbers as literals.
        /// </summary>
        const int OFF = 0;
        const int AMBER = 1;
        const int RED = 2;
        const int GREEN = 3;
        const int ORANGE = 4;
        const int AUTO_LED = 0;
        const int OP_LED = 1;
        /// <summary>
        /// Draws an LED at column l_la (Auto) or 365 (operation) on the switch row. OFF shows dark
        /// goldenrod for Auto and silver for the operation LED.
        /// </summary>
        private void zLED(int led, int c)
        {
            int h = l_la;
            if (led == 1)
            {
                h = 365;
            }
            Brush b;
            switch (c)
            {
                case 1:
                    b = byl;
                    break;
                case 2:
                    b = brd;
                    break;
                case 3:
                    b = bgn;
                    break;
                case 4:
                    b = bor;
                    break;
                default:
                    if (led == 1)
                    {
                        b = bsv;
                    }
                    else
                    {
                        b = bda;
                    }
                    break;
            }
            zDrawCircle(b, h, l_cv, 7, true);
            zDrawCircle(bbk, h, l_cv, 7, false);
        }
        /// <summary>
        /// Moves the indicator dot 15° in knobDir and turns that into a knob step of the opposite
        /// sign, zTwiddle(−knobDir). The old dot is painted black first and the angle wraps between
        /// 0 and 345. The dot sits 14 pixels from the centre: at 90° it is at (+14, 0), at 105° at
        /// (+14, −4). With knobDir 0 it only redraws.
        /// </summary>
        private void zRotateKnob()
        {
            float rad = k_rd - 3;
            int px = zSin(knobAngle, rad) + k_ch;
            int py = zCos(knobAngle, rad) + k_cv;
            if (knobDir != 0)
            {
                zDrawCircle(bbk, px, py, 2, true);
                knobAngle += knobDir * 15;
                if (knobAngle > 345)
                {
                    knobAngle = 0;
                }
                else if (knobAngle < 0)
                {
                    knobAngle = 345;
                }
                px = zSin(knobAngle, rad) + k_ch;
                py = zCos(knobAngle, rad) + k_cv;
                zTwiddle(-knobDir);
            }
            zDrawCircle(blg, k_ch, k_cv, k_rd - 4, false);
            zDrawCircle(blg, px, py, 2, true);
        }
        /// <summary>
        /// Fills the button face (radius 12): grey bf while pressed, black after release.
        /// </summary>
        private void zButtonFeedback(Brush b)
        {
            zDrawCircle(b, k_ch, k_cv, k_rd - 5, true);
            picSim.Image = imgMain;
        }
        /// <summary>
        /// Rounded pixel offsets for an angle in degrees; zRotateKnob uses the sine for x and the
        /// cosine for y.
        /// </summary>
        private int zCos(double angle, float mag)
        {
            return Convert.ToInt32(Math.Cos(angle * Math.PI / 180) * mag);
        }
        private int zSin(double angle, float mag)
        {
            return Convert.ToInt32(Math.Sin(angle * Math.PI / 180) * mag);
        }
        /// <summary>
        /// White 3-pixel outline of the L-shaped power frame, the wide lower box and the narrower
        /// upper-right box traced as one shape with 12-pixel corner arcs. Its coordinates reuse
        /// k_ch (515) as a y value and k_cv (225) as an x value, as does the matching box in
        /// zDrawVArMin.
        /// </summary>
        private void zDrawPowerOutline(int ch)
        {
            int rad = 12;
            // horizontal lines
            g.DrawLine(pw, k_cv + ch, k_ch, p_mr - ch, k_ch);
            g.DrawLine(pw, k_cv + ch, p_bt, p_rt - ch, p_bt);
            // vertical lines
            g.DrawLine(pw, k_cv, k_ch + ch, k_cv, p_bt - ch);
            g.DrawLine(pw, p_rt, p_tp + ch, p_rt, p_bt - ch);
            g.DrawLine(pw, p_mr + ch, p_tp, p_rt - ch, p_tp);
            g.DrawLine(pw, p_mr, p_tp + ch, p_mr, k_ch - ch);
            // upper short radii
            g.DrawArc(pw, k_cv, k_ch, rad, rad, 180, 90);
            g.DrawArc(pw, p_mr, p_tp, rad, rad, 180, 90);
            // lower short radii
            g.DrawArc(pw, k_cv, p_bt - rad, rad, rad, 90, 90);
            g.DrawArc(pw, p_rt - rad, p_tp, rad, rad, 270, 90);
            // lower long radii
            g.DrawArc(pw, p_rt - rad, p_bt - rad, rad, rad, 0, 90);
            g.DrawArc(pw, p_mr - rad, k_ch - rad, rad, rad, 0, 90);
            picSim.Image = imgMain;
            Application.DoEvents();
        }
        /// <summary>
        /// Filled disc or 1-pixel circle of the given radius around (cx, cy).
        /// </summary>
        private void zDrawCircle(Brush b, int cx, int cy, int radius, bool filled)
        {
            if (filled)
            {
                g.FillEllipse(b, cx - radius, cy - radius, radius * 2, radius * 2);
            }
            else
            {
                Pen p = new Pen(b, 1);
                g.DrawEllipse(p, cx - radius, cy - radius, radius * 2, radius * 2);
            }
            picSim.Image = imgMain;
            Application.DoEvents();
        }
        private void zDrawElipse(Brush b, int cx, int cy, int rad, int len, bool filled)
        {
            if (filled)
            {
                g.FillEllipse(b, cx - rad, cy - len, rad * 2, len * 2);
            }
            else
            {
                Pen p = new Pen(b, 1);
                g.DrawEllipse(p, cx - rad, cy - len, rad * 2, len * 2);
            }
            picSim.Image = imgMain;
            Application.DoEvents();
        }
        /// <summary>
        /// Draws Arial text whose size follows the window's DPI at 80%: at 144 DPI an 8-point
        /// request becomes 9.6 points. Sizes above 22 are italic, the rest bold. center puts (x, y)
        /// at the middle of the text; otherwise x is the left edge and only y is centred.
        /// </summary>
        private void zDrawText(string s, Brush b, int x, int y, bool center, float size)
        {
            Font f;

            // Scale by DPI so text looks equally sized on screens with different scaling
            float dpiSF = (VAr_Min_Companion_Software.Infrastructure.DpiService.SafeDeviceDpi(this) / 96f) * 0.8f; // physical size * 80% of size
            float scaledSize = size * dpiSF;

            if (size > 22)
            {
                f = new Font("Arial", scaledSize, FontStyle.Italic);
            }
            else
            {
                f = new Font("Arial", scaledSize, FontStyle.Bold);
            }
            System.Drawing.SizeF textSize = g.MeasureString(s, f);
            float w = textSize.Width;
            float h = textSize.Height;
            if (center)
            {
                g.DrawString(s, f, b, x - w / 2, y - h / 2);
            }
            else
            {
                g.DrawString(s, f, b, x, y - h / 2);
            }
        }
        /// <summary>
        /// Light-grey box with rounded corners of radius ch, built from two overlapping rectangles
        /// and four quarter pies. The fill flag adds the white outline rather than the fill.
        /// </summary>
        private void zDrawChamforedBox(int tp, int bt, int lf, int rt, int ch, bool fill)
        {
            float d = ch * 2;
            g.FillRectangle(blg, lf + ch, tp, rt - lf - d, bt - tp);
            g.FillRectangle(blg, lf, tp + ch, rt - lf, bt - tp - d);
            g.FillPie(blg, lf, tp, d, d, 180, 90);
            g.FillPie(blg, lf, bt - d, d, d, 90, 90);
            g.FillPie(blg, rt - d, tp, d, d, 270, 90);
            g.FillPie(blg, rt - d, bt - d, d, d, 0, 90);
            if (fill)
            {
                g.DrawLine(pw, lf + ch, tp, rt - ch, tp);
                g.DrawLine(pw, lf, tp + ch, lf, bt - ch);
                g.DrawLine(pw, lf + ch, bt, rt - ch, bt);
                g.DrawLine(pw, rt, tp + ch, rt, bt - ch);
                g.DrawArc(pw, lf, tp, d, d, 180, 90);
                g.DrawArc(pw, lf, bt - d, d, d, 90, 90);
                g.DrawArc(pw, rt - d, tp, d, d, 270, 90);
                g.DrawArc(pw, rt - d, bt - d, d, d, 0, 90);
            }
            picSim.Image = imgMain;
            Application.DoEvents();
        }
        /// <summary>
        /// Hit-tests the panel. Right of the knob (x 532–582) the upper half gives knobDir 1 and
        /// the lower half −1; left of it (x 448–498) the halves are swapped. A turn steps once at
        /// once and arms tmrKnobHold. The button (x 498–532, y 208–242) starts tmrHold; the operate
        /// and Auto/Manual switches sit at x 323–357 and 283–317, 34 pixels above or below l_cv.
        /// </summary>
        private void picSim_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.X > 532 && e.X < 582)
            {
                if (e.Y > m_tp && e.Y < 223)
                {
                    knobDir = 1;
                    zRotateKnob();
                    picSim.Image = imgMain;
                    tmrKnobHold.Enabled = true;
                    esave = e;
                }
                else if (e.Y < 275 && e.Y > 227)
                {
                    knobDir = -1;
                    zRotateKnob();
                    picSim.Image = imgMain;
                    tmrKnobHold.Enabled = true;
                    esave = e;
                }
                else
                {
                    knobDir = 0;
                }
            }
            // This test starts the if/else-if chain; the right-zone test above stands apart from
            // it.
            if (e.X < u_rt && e.X > 448)
            {
                if (e.Y > m_tp && e.Y < 223)
                {
                    knobDir = -1;
                    zRotateKnob();
                    picSim.Image = imgMain;
                    tmrKnobHold.Enabled = true;
                    esave = e;
                }
                else if (e.Y < 275 && e.Y > 227)
                {
                    knobDir = 1;
                    zRotateKnob();
                    picSim.Image = imgMain;
                    tmrKnobHold.Enabled = true;
                    esave = e;
                }
                else
                {
                    knobDir = 0;
                }
            }
            else if (e.X < 532 && e.X > u_rt) // enter
            {
                if (e.Y < 242 && e.Y > 208) // enter
                {
                    zButtonFeedback(bf);
                    tmrHold.Enabled = true;
                }
            }
            else if (e.X < 357 && e.X > 323)
            {
                if (e.Y < l_cv + 34 && e.Y > l_cv) // down
                {
                    zSwitchDown(l_so);
                    tmrMomentary.Enabled = true;
                    // The operate switch springs back through tmrMomentary in any mode, but only
                    // manual mode (3) queues a close or trip for the next second, with cause 240,
                    // whose high nibble 15 is one zDrawEvent shows as Manual.
                    if (sim.control.man_switch == 3)
                    {
                        key = 2;        // trip
                        sim.cause = 240;
                    }
                }
                else if (e.Y < l_cv && e.Y > l_cv - 34) // up
                {
                    zSwitchUp(l_so);
                    tmrMomentary.Enabled = true;
                    if (sim.control.man_switch == 3)
                    {
                        key = 1;        // close
                        sim.cause = 240;
                    }
                }
            }
            else if (e.X < 317 && e.X > 283) // select sw
            {
                if (e.Y < l_cv + 34 && e.Y > l_cv) // down
                {
                    zSwitchDown(l_sm);
                    // Manual mode is 3; switch2man makes the next second clear the pending state.
                    sim.control.man_switch = 3;
                    switch2man = true;
                }
                else if (e.Y < l_cv && e.Y > l_cv - 34)
                {
                    zSwitchUp(l_sm);
                    sim.control.man_switch = 0;
                    // Back to automatic: the Auto LED then blinks for five seconds.
                    autoBlinkCount = 5;
                    autoBlinkState = false;
                }
            }
        }

        /// <summary>
        /// Stops any knob repeat. If tmrHold is still running the press lasted under 1.5 s and
        /// counts as a short press (zButton); after a long press tmrHold has already run
        /// zButtonHold. The button face is reset to black on every release.
        /// </summary>
        private void picSim_MouseUp(object sender, MouseEventArgs e)
        {
            tmrKnobHold.Enabled = false;
            tmrKnob.Enabled = false;
            if (tmrHold.Enabled)
            {
                tmrHold.Enabled = false;
                zButton();
            }
            zButtonFeedback(bbk);
        }
        private void picSim_MouseMove(object sender, MouseEventArgs e)
        {
            zKnob(e);
        }

        /// <summary>
        /// Runs on every mouse move. While the left button is held in a turning zone it sets the
        /// repeat interval to 500 − (distance from the centre row − 2) × 25 ms, at least 25
        /// (VURIDE's value): y 222 gives 475 ms, y 205 gives 50. Without the button held, repeat
        /// stops. It cancels tmrKnobHold because movement has taken over.
        /// </summary>
        private void zKnob(MouseEventArgs e)
        {
            int interval = 0;
            if (e.X > 532 && e.X < 582)
            {
                if (e.Y > m_tp && e.Y < 223)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        knobDir = 1;
                        interval = 500 - ((k_cv - e.Y - 2) * VURIDE);
                        if (interval < VURIDE)
                        {
                            interval = VURIDE;
                        }
                        tmrKnob.Interval = interval;
                        tmrKnob.Enabled = true;
                    }
                    else
                    {
                        tmrKnob.Enabled = false;
                    }
                }
                else if (e.Y < 275 && e.Y > 227)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        knobDir = -1;
                        interval = 500 - ((e.Y - k_cv - 2) * VURIDE);
                        if (interval < VURIDE)
                        {
                            interval = VURIDE;
                        }
                        tmrKnob.Interval = interval;
                        tmrKnob.Enabled = true;
                    }
                    else
                    {
                        tmrKnob.Enabled = false;
                    }
                }
                else
                {
                    knobDir = 0;
                }
            }
            if (e.X < u_rt && e.X > 448)
            {
                if (e.Y > m_tp && e.Y < 223)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        knobDir = -1;
                        interval = 500 - ((k_cv - e.Y - 2) * VURIDE);
                        if (interval < VURIDE)
                        {
                            interval = VURIDE;
                        }
                        tmrKnob.Interval = interval;
                        tmrKnob.Enabled = true;
                    }
                    else
                    {
                        tmrKnob.Enabled = false;
                    }
                }
                else if (e.Y < 275 && e.Y > 227)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        knobDir = 1;
                        interval = 500 - ((e.Y - k_cv - 2) * VURIDE);
                        if (interval < VURIDE)
                        {
                            interval = VURIDE;
                        }
                        tmrKnob.Interval = interval;
                        tmrKnob.Enabled = true;
                    }
                    else
                    {
                        tmrKnob.Enabled = false;
                    }
                }
                else
                {
                    knobDir = 0;
                }
            }
            tmrKnobHold.Enabled = false;
        }

        /// <summary>
        /// Each repeat turns the knob one step, which also steps the screen value.
        /// </summary>
        private void tmrKnob_Tick(object sender, EventArgs e)
        {
            zRotateKnob();
            picSim.Image = imgMain;
        }
        /// <summary>
        /// Draws one switch symbol into a 49 × 80 switch bitmap: a coil of five arc pairs, leads
        /// and a red solenoid bar, the contact in red for the closed image and green for the open
        /// one. Some lengths use the values of screen constants: RACK 18, DCTRIP 20, HYST 23 and
        /// DNADDR 38.
        /// </summary>
        private void zDrawCapSwitch(Graphics gx, bool closed)
        {
            int switchCount = 5;
            int lf = 5;
            int extX = 30;
            int rad = 3;
            int base_tp = 20;
            Rectangle[,] cir = new Rectangle[2, switchCount];
            for (int i1 = 0; i1 < 2; i1++)
            {
                for (int i2 = 0; i2 < switchCount; i2++)
                {
                    cir[i1, i2].X = extX * i1 + lf;
                    cir[i1, i2].Y = rad * 2 * i2 + base_tp;
                    cir[i1, i2].Width = rad * 2;
                    cir[i1, i2].Height = rad * 2;
                }
            }
            for (int j2 = 0; j2 < switchCount; j2++)
            {
                // Rows start their arcs at 90° and 270° in turn, and the right column takes the
                // opposite start, so the two columns mirror each other.
                float st = (j2 % 2) * 180 + 90;
                float en = st + 180;
                if (en > 360)
                {
                    en = en - 360;
                }
                gx.DrawArc(pb, cir[0, j2], st, 180);
                gx.DrawArc(pb, cir[1, j2], en, 180);
            }
            gx.DrawLine(pb, lf + rad + 5, base_tp - 8, lf + rad + extX - 5, base_tp - 8);
            gx.DrawLine(pb, lf + rad, base_tp, lf + rad + 5, base_tp);
            gx.DrawLine(pb, lf + rad + extX - 5, base_tp, lf + rad + extX, base_tp);
            gx.DrawLine(pb, lf + rad + 5, base_tp - 8, lf + rad + 5, base_tp);
            gx.DrawLine(pb, lf + rad + extX - 5, base_tp - 8, lf + rad + extX - 5, base_tp);
            gx.DrawLine(pb, lf + rad, base_tp + switchCount * rad * 2, lf + rad + 5, base_tp + switchCount * rad * 2);
            gx.DrawLine(pb, lf + rad + extX - 5, base_tp + switchCount * rad * 2, lf + rad + extX, base_tp + switchCount * rad * 2);
            gx.DrawLine(pb, lf + rad + 5, base_tp + switchCount * rad * 2, lf + rad + 5, base_tp + switchCount * rad * 2 + RACK);
            gx.DrawLine(pb, lf + rad + extX - 5, base_tp + switchCount * rad * 2, lf + rad + extX - 5, base_tp + switchCount * rad * 2 + RACK);
            // solenoid connections
            gx.FillRectangle(brd, lf + rad + extX / 2 - 2, base_tp - 14, 4, 26);
            gx.FillRectangle(brd, lf + extX / 2 - 3, base_tp + 11, 12, 3);

            if (closed)
            {
                gx.FillRectangle(brd, lf + extX / 2 - 2, base_tp + 14, 10, 3);
                gx.FillRectangle(brd, lf + rad + extX / 2 - 2, base_tp + 17, 4, HYST);
                gx.FillRectangle(brd, lf + rad + extX / 2 - 2, base_tp + DNADDR, RACK, 4);

            }
            else
            {
                gx.FillRectangle(bgd, lf + extX / 2 - 2, base_tp + 17, 10, 3);
                gx.FillRectangle(bgd, lf + rad + extX / 2 - 2, base_tp + DCTRIP, 4, DCTRIP);
                gx.FillRectangle(bgd, lf + rad + extX / 2 - 2, base_tp + DNADDR, RACK, 4);
            }
        }
        /// <summary>
        /// tmrSec keeps the default 100 ms interval, so zOneSec runs about ten times a second.
        /// </summary>
        private void tmrSec_Tick(object sender, EventArgs e)
        {
            zOneSec();
        }
        /// <summary>
        /// 125 seconds gives "02:05"; minutes are not capped at 59.
        /// </summary>
        private string zClockTime(int seconds)
        {
            int m = seconds / 60;
            int s = seconds % 60;
            string mm = m.ToString("00");
            string ss = s.ToString("00");
            return mm + ":" + ss;
        }

        /// <summary>
        /// 300 ms after a press with no mouse movement, starts auto-repeat from the saved press
        /// arguments.
        /// </summary>
        private void tmrKnobHold_Tick(object sender, EventArgs e)
        {
            tmrKnobHold.Enabled = false;
            zKnob(esave);
        }
        private void tmrHold_Tick(object sender, EventArgs e)
        {
            tmrHold.Enabled = false;
            zButtonHold();
        }
        /// <summary>
        /// One-shot: draws the panel, runs the first forward calculation and builds the rule tables
        /// from the saved wizard choices.
        /// </summary>
        private void tmrStart_Tick(object sender, EventArgs e)
        {
            tmrStart.Enabled = false;
            zDrawVArMin();
            zParameterChange();
            sim.zBuildAlgorithm(sim.wizControl, sim.wizWith);
        }
        /// <summary>
        /// Returns the operate switch to its middle position 300 ms after a press.
        /// </summary>
        private void tmrMomentary_Tick(object sender, EventArgs e)
        {
            tmrMomentary.Enabled = false;
            zSwitchMiddle(l_so);
        }
        private void tmrAutoBlink_Tick(object sender, EventArgs e)
        {
            tmrAutoBlink.Enabled = false;
        }

        /// <summary>
        /// Each click flips one phase; zOneSec then sees all three closed, all open, or a mix that
        /// it treats as a mechanism failure.
        /// </summary>
        private void picSwitchA_Click(object sender, EventArgs e)
        {
            zCapSwitch(0, !switchStatus[0]);
        }
        private void picSwitchB_Click(object sender, EventArgs e)
        {
            zCapSwitch(1, !switchStatus[1]);
        }
        private void picSwitchC_Click(object sender, EventArgs e)
        {
            zCapSwitch(2, !switchStatus[2]);
        }
        /// <summary>
        /// Records one phase's state (0 A, 1 B, 2 C) and shows the matching shared image.
        /// </summary>
        private void zCapSwitch(int index, bool closed)
        {
            PictureBox p;
            switch (index)
            {
                case 0:
                    p = picSwitchA;
                    break;
                case 1:
                    p = picSwitchB;
                    break;
                case 2:
                    p = picSwitchC;
                    break;
                default:
                    p = picSwitchA;
                    break;
            }
            switchStatus[index] = closed;
            if (closed)
            {
                p.Image = imgClosed;
            }
            else
            {
                p.Image = imgOpen;
            }
        }

        /// <summary>
        /// capVal comes from the selected item's text; a null selection converts to 0.
        /// </summary>
        private void cboBank_SelectedIndexChanged(object sender, EventArgs e)
        {
            sim.capVal = Convert.ToInt32(cboBank.SelectedItem);
            zParameterChange();
        }

        private void cboPrimary_SelectedIndexChanged(object sender, EventArgs e)
        {
            zParameterChange();
        }

        /// <summary>
        /// A new maximum keeps the kW and kVAr bar positions and recomputes current and PF from
        /// them.
        /// </summary>
        private void cboMaxCur_SelectedIndexChanged(object sender, EventArgs e)
        {
            zPowerChange();
        }

        private void vscVoltage_Scroll(object sender, ScrollEventArgs e)
        {
            zParameterChange();
        }

        private void vscCurrent_Scroll(object sender, ScrollEventArgs e)
        {
            zParameterChange();
        }

        private void vscKW_Scroll(object sender, ScrollEventArgs e)
        {
            zPowerChange();
        }

        private void vscKVAr_Scroll(object sender, ScrollEventArgs e)
        {
            zPowerChange();
        }

        private void vscPF_Scroll(object sender, ScrollEventArgs e)
        {
            zParameterChange();
        }

        /// <summary>
        /// Fires on both transitions, since checking rbOpen unchecks rbClosed. Closing sets
        /// capSwitch to ALG_NO and status Closed; opening sets 0, status Open and counts an
        /// operation. The pending cause moves into cause_save (plus 1 when opening) and is cleared;
        /// with none pending, 192 or 193 is used, whose high nibble 12 zDrawEvent shows as
        /// External. The switch pictures follow and the values are recomputed, so the bank kVAr and
        /// dV apply at once.
        /// </summary>
        private void rbClosed_CheckedChanged(object sender, EventArgs e)
        {
            if (rbClosed.Checked)
            {
                sim.capSwitch = ALG_NO;
                sim.status = "Closed";
                if (sim.cause == 0)
                {
                    sim.cause_save = 192;
                }
                else
                {
                    sim.cause_save = sim.cause;
                    sim.cause = 0;
                }
            }
            else
            {
                sim.capSwitch = 0;
                sim.status = "Open";
                if (sim.cause == 0)
                {
                    sim.cause_save = 193;
                }
                else
                {
                    // The operation offset lands in bits 0–1, which zAlgorithm's causes leave
                    // clear because it masks them with 0xfc.
                    sim.cause_save = sim.cause + 1;
                    sim.cause = 0;
                }
                sim.operations++;
            }
            for (int s = 0; s < 3; s++)
            {
                // Convert.ToBoolean treats any non-zero number as true, so 255 shows closed and 0
                // open.
                zCapSwitch(s, Convert.ToBoolean(sim.capSwitch));
            }
            zParameterChange();
        }
        /// <summary>
        /// shortBlink and shortCount time the brief LED colour after each second and reHit makes it
        /// end unlit; autoBlinkCount and autoBlinkState drive the Auto LED blink; switch_run
        /// latches so a simulated failure is logged once per operation.
        /// </summary>
        private bool shortBlink = false;
        private int shortCount;
        private bool reHit = false;
        private int autoBlinkCount = 0;
        private bool autoBlinkState = false;
        private bool switch_run = false;

        /// <summary>
        /// Runs every tmrSec tick. The first block runs once per wall-clock second: power-on
        /// countdown, switch consistency, automatic rules, LCD and LED refresh, queued manual close
        /// or trip, sim.zTimeOut and status texts. The rest runs every tick: it fills the close or
        /// open progress bar while sim.timer[T_SWITCH_OP] runs, applies the final switch state when
        /// the bar is done, pushes values to sim, and logs an event whenever capSwitch has changed.
        /// </summary>
        private void zOneSec()
        {
            DateTime d = DateTime.Now;
            if (sec != d.Second)
            {
                sec = d.Second;
                // With waiting at 3 the power-on screen stays for three second changes.
                if (waiting > 0)
                {
                    if (--waiting == 0)
                    {
                        if (disp == PWR_ON)
                        {
                            disp = SPLASH;
                        }
                    }
                }
                swStatus = 0;
                malfunction = false;
                for (int i = 0; i < 3; i++)
                {
                    if (switchStatus[i])
                    {
                        swStatus++;
                    }
                }

                // All three closed while the controller still records open: record closed, light
                // the operation LED red and check rbClosed, whose handler updates capSwitch and
                // status. All three open does the reverse; one or two closed counts as a mechanism
                // failure.
                if (swStatus == 3 && sim.control.switch_status == 0)
                {
                    sim.control.switch_status = 1;
                    zLED(OP_LED, RED);
                    rbClosed.Checked = true;
                }
                else if (swStatus == 0 && sim.control.switch_status == 1)
                {
                    sim.control.switch_status = 0;
                    zLED(OP_LED, GREEN);
                    rbOpen.Checked = true;
                }
                else if (swStatus == 1 || swStatus == 2)
                {
                    malfunction = true;
                }
                // Rules run only in automatic mode without a failure; the first second in manual
                // instead clears the pending state and the delay timers 5 and 4.
                if (sim.control.man_switch == 0 && !malfunction)
                {
                    zAlgorithm();
                }
                else if (switch2man)
                {
                    switch2man = false;
                    sim.control.pending_flag = 0;
                    sim.timer[5] = 0;
                    sim.timer[4] = 0;
                }
                zDisplay();
                zBlink();
                // If capSwitch already shows the requested state after the call, reHit is set so
                // the operation LED ends its blink unlit.
                switch (key)
                {
                    case 1:
                        sim.swClose(true);
                        if (sim.capSwitch == ALG_NO)
                        {
                            reHit = true;
                        }
                        break;
                    case 2:
                        sim.swTrip(true);
                        if (sim.capSwitch == 0)
                        {
                            reHit = true;
                        }
                        break;
                }
                key = 0;
                sim.zTimeOut();
                string lc = Convert.ToString(sim.timer[T_BLEEDOFF]);
                if (lc.Length == 1)
                {
                    lc = "0" + lc;
                }
                if (malfunction)
                {
                    sim.condition = "Switch Mechanism";
                    sim.pending = "Failure";
                }
                else
                {
                    // Status texts follow pending_flag. 1 is the delay before switching; while
                    // open, the countdown shown is the larger of timers 5 + 4 and the bleed-off
                    // timer. 2 and 3 show the bleed-off timer alone.
                    switch (sim.control.pending_flag)
                    {
                        case 1: // s4_DischrgInhibit
                            if (rbOpen.Checked)
                            {
                                // Closed - Open Transition
                                int d_tmp = sim.timer[5] + sim.timer[4];
                                if (sim.timer[T_BLEEDOFF] > d_tmp)
                                {
                                    d_tmp = sim.timer[T_BLEEDOFF];
                                }
                                sim.condition = "Transient  Delay";
                                sim.pending = "Close in   " + zClockTime(d_tmp);
                            }
                            else
                            {
                                // Open; closing next
                                sim.condition = "Transient  Delay";
                                sim.pending = "Close in   " + zClockTime(sim.timer[5] + sim.timer[4]);
                            }
                            break;
                        case 2:
                            sim.condition = "Dischrge Inhibit";
                            sim.pending = "Close in   " + zClockTime(sim.timer[T_BLEEDOFF]);
                            break;
                        case 3:
                            sim.condition = "Dischrge Inhibit";
                            sim.pending = "Open in    " + zClockTime(sim.timer[T_BLEEDOFF]);
                            break;
                        default:
                            sim.condition = "Stable";
                            sim.pending = "Nothing Pending";
                            break;
                    }
                }
            }
            // Runs every tick to time the short LED blink started by zBlink.
            zNoBlink();
            // While the operation timer runs, the bar for the driven direction fills one step per
            // tick up to switch_op_time × 10, roughly the operation time at 100 ms ticks: 5 s
            // gives a maximum of 50. Times under 7 move the switches at once unless Switch Fail is
            // ticked, in which case one failure event is logged.
            if (sim.timer[T_SWITCH_OP] > 0)
            {
                if (sim.switchDrive == 1)
                {
                    pgbClose.Maximum = sim.operation.switch_op_time * 10;
                    if (pgbClose.Value < pgbClose.Maximum)
                    {
                        pgbClose.Value++;
                    }
                    if (sim.operation.switch_op_time < 7)
                    {
                        if (!chkFail.Checked)
                        {
                            rbClosed.Checked = true;
                            for (int sw = 0; sw < 3; sw++)
                            {
                                zCapSwitch(sw, true);
                            }
                        }
                        else if (!switch_run)
                        {
                            sim.cause_save = sim.cause + 2;   // 2 = closed transition fail
                            sim.cause = 0;
                            sim.eventAdd();    // Fail Switch Close
                            switch_run = true;
                        }
                    }
                }
                else
                {
                    pgbOpen.Maximum = sim.operation.switch_op_time * 10;
                    if (pgbOpen.Value < pgbOpen.Maximum)
                    {
                        pgbOpen.Value++;
                    }
                    if (sim.operation.switch_op_time < 7)
                    {
                        if (!chkFail.Checked)
                        {
                            rbOpen.Checked = true;
                            for (int sw = 0; sw < 3; sw++)
                            {
                                zCapSwitch(sw, false);
                            }
                        }
                        else if (!switch_run)
                        {
                            sim.cause_save = sim.cause + 3;   // 3 = open transition fail
                            sim.cause = 0;
                            sim.eventAdd();    // Fail Switch Open
                            switch_run = true;
                        }
                    }
                }
                Application.DoEvents();
                // Keeps the finished bar on screen for five more ticks after the timer ends.
                barDelay = 5;
            }
            else if (pgbOpen.Value > 0 && pgbOpen.Value < pgbOpen.Maximum)
            {
                // After the timer ends, a partly filled bar keeps filling one step per tick.
                pgbOpen.Value++;
                Application.DoEvents();
            }
            else if (pgbClose.Value > 0 && pgbClose.Value < pgbClose.Maximum)
            {
                pgbClose.Value++;
                Application.DoEvents();
            }
            else if (barDelay > 0)
            {
                barDelay--;
                Application.DoEvents();
            }
            else
            {
                // Bars done: unless Switch Fail is ticked, the switches take the state of
                // whichever bar ran; then both bars reset and the failure latch clears. With both
                // bars at 0 this only resets.
                if (!chkFail.Checked)
                {
                    if (pgbClose.Value > 0)
                    {
                        rbClosed.Checked = true;
                        for (int sw = 0; sw < 3; sw++)
                        {
                            zCapSwitch(sw, true);
                        }
                    }
                    else if (pgbOpen.Value > 0)
                    {
                        rbOpen.Checked = true;
                        for (int sw = 0; sw < 3; sw++)
                        {
                            zCapSwitch(sw, false);
                        }
                    }
                }
                Application.DoEvents();
                pgbClose.Value = 0;
                pgbOpen.Value = 0;
                switch_run = false;
            }
            // Values go to sim on every tick, so changes made by the handlers above reach the LCD
            // without waiting for the next second.
            zSetSimulator();
            // Any change of capSwitch since the last event adds one event, whatever caused it.
            if (sim.saveSwitch != sim.capSwitch)
            {
                sim.saveSwitch = sim.capSwitch;
                sim.eventAdd();     // Switch Event
            }
        }
        /// <summary>
        /// Once-a-second LED and mode work. Manual mode keeps the Auto LED dark; otherwise the mode
        /// text follows op_mode. A count of 5 makes the Auto LED show amber, off, amber, off, amber
        /// and then stay amber. Pending states set the operation LED colour and start a short blink
        /// that zNoBlink ends.
        /// </summary>
        private void zBlink()
        {
            if (sim.control.man_switch == 3)
            {
                zLED(AUTO_LED, OFF);
                autoBlinkCount = 0;
                autoBlinkState = false;
                sim.mode = "Manual Mode";
            }
            else
            {
                if (sim.control.op_mode == 0)
                {
                    sim.mode = "Automatic Mode";
                }
                else
                {
                    sim.mode = "Remote Mode";
                }
            }
            if (autoBlinkCount > 0)
            {
                autoBlinkCount--;
                if (autoBlinkState)
                {
                    zLED(AUTO_LED, OFF);
                }
                else
                {
                    zLED(AUTO_LED, AMBER);
                }
                autoBlinkState = !autoBlinkState;
            }
            // A failure darkens the operation LED each second, and zNoBlink relights it orange two
            // ticks later.
            if (malfunction)
            {
                shortCount = 3;
                zLED(OP_LED, OFF);
                reHit = true;
            }
            else
            {
                switch (sim.control.pending_flag)
                {
                    case 0: // s6_Stable
                        break;
                    case 1: // s4_DischrgInhibit
                        shortCount = 3;
                        if (sim.capSwitch == ALG_NO)
                        {
                            zLED(OP_LED, GREEN);
                        }
                        else
                        {
                            zLED(OP_LED, RED);
                        }
                        break;
                    case 2: // s2_OpenInhibit
                        shortCount = 3;
                        zLED(OP_LED, RED);
                        if (sim.capSwitch == ALG_NO)
                        {
                            reHit = true;
                        }
                        break;
                    case 3: // s3_CloseInhibit
                        shortCount = 3;
                        zLED(OP_LED, GREEN);
                        if (sim.capSwitch == 0)
                        {
                            reHit = true;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Counts shortCount down once per tick. On reaching 0, two ticks after zBlink set it to 3,
        /// it lights the operation LED orange on failure, else green when open or red when closed,
        /// or leaves it unlit when reHit is set, and clears reHit. shortBlink records that a blink
        /// happened, so when the pending state ends the LED is reset to the state colour once.
        /// </summary>
        private void zNoBlink()
        {
            if (shortCount > 0)
            {
                shortBlink = true;
                shortCount--;
                if (shortCount == 0)
                {
                    if (malfunction)
                    {
                        zLED(OP_LED, ORANGE);
                    }
                    else
                    {
                        if (sim.capSwitch == 0)
                        {
                            if (!reHit)
                            {
                                zLED(OP_LED, GREEN);
                            }
                            else
                            {
                                zLED(OP_LED, OFF);
                            }
                        }
                        else
                        {
                            if (!reHit)
                            {
                                zLED(OP_LED, RED);
                            }
                            else
                            {
                                zLED(OP_LED, OFF);
                            }
                        }
                    }
                    reHit = false;
                    return;
                }
            }
            else
            {
                if (shortBlink && sim.control.pending_flag == 0 && !malfunction)
                {
                    shortBlink = false;
                    if (sim.capSwitch == 0)
                    {
                        zLED(OP_LED, GREEN);
                    }
                    else
                    {
                        zLED(OP_LED, RED);
                    }
                }
            }
        }
        /// <summary>
        /// Runs the rule table for the bank's present state, open_condition while open and
        /// closed_condition while closed. Each step compares a live value with its test value and
        /// takes the true or false directive: an open bank stops on 0 or 1, a closed bank on 0, 1
        /// or 4; 3 skips the next step, and other values fall through. The last directive read
        /// decides the outcome, and the step's parameter and comparison are packed into cause for
        /// the event log.
        /// </summary>
        private void zAlgorithm()
        {
            bool match = false;
            int what_open = 0;
            int cause = 0;
            const int nor = 0;
            const int nand = 1;
            if (rbOpen.Checked)
            {
                // capacitor bank is is open
                for (int op = 0; op < 10; op++)
                {
                    double value = 0;
                    cause = sim.open_condition[op].parm_number;
                    switch (cause)
                    {
                        case 0:
                            value = sim.voltage;
                            break;
                        case 1:
                            value = sim.current;
                            break;
                        case 2:
                            value = sim.kW;
                            break;
                        case 3:
                            // kVAr is a magnitude, so it is negated for a leading pf; kVAr rules
                            // see a leading load as negative.
                            value = sim.kVAr;
                            if (pf < 0)
                            {
                                value = -value;
                            }
                            break;
                        case 4:
                            value = sim.frequency;
                            break;
                        case 5:
                            value = sim.indoor;
                            break;
                        case 6:
                            // Date rules compare month × 100 + day and time rules hour × 100 +
                            // minute, so 14:05 is 1405.
                            value = DateTime.Now.Month * 100 + DateTime.Now.Day;
                            break;
                        case 7:
                            value = DateTime.Now.Hour * 100 + DateTime.Now.Minute;
                            break;
                        case 8:
                            value = dow(DateTime.Now);
                            break;
                        case 9:
                            value = sim.vCorrected;
                            break;
                    }
                    // Parameters 7–9 move down by one before packing, so date and time both pack
                    // as 6.
                    if (cause > 6)
                    {
                        cause = cause - 1;
                    }
                    // cause becomes parameter << 4 with the condition in bits 2–3; bit 0, the
                    // result, is masked off. A false result XORs 0x0c, turning greater (0x04) into
                    // less (0x08) and the reverse, and equal (0x0c) into 0.
                    cause = cause << 4;
                    int cnd = zCondition(value, sim.open_condition[op].test_value, sim.open_condition[op].condition);
                    cause = cause | cnd;
                    cause = cause & 0xfc;
                    if ((cnd & 0x01) != 0)
                    {
                        what_open = sim.open_condition[op].true_directive;
                    }
                    else
                    {
                        what_open = sim.open_condition[op].false_directive;
                        cause = cause ^ 0x0c;
                    }
                    switch (what_open)
                    {
                        case nor:
                        case nand:
                            match = true;
                            break;
                        case 3:
                            // This op++ plus the loop's own op++ skips the following step.
                            op++;   // go to next test
                            break;
                    }
                    if (match)
                    {
                        break;
                    }
                }
            }
            else
            {
                // capacitor bank is is closed
                for (int op = 0; op < 10; op++)
                {
                    double value = 0;
                    cause = sim.closed_condition[op].parm_number;
                    switch (cause)
                    {
                        case 0:
                            value = sim.voltage;
                            break;
                        case 1:
                            value = sim.current;
                            break;
                        case 2:
                            value = sim.kW;
                            break;
                        case 3:
                            value = sim.kVAr;
                            if (pf < 0)
                            {
                                value = -value;
                            }
                            break;
                        case 4:
                            value = sim.frequency;
                            break;
                        case 5:
                            value = sim.indoor;
                            break;
                        case 6:
                            value = DateTime.Now.Month * 100 + DateTime.Now.Day;
                            break;
                        case 7:
                            value = DateTime.Now.Hour * 100 + DateTime.Now.Minute;
                            break;
                        case 8:
                            value = dow(DateTime.Now);
                            break;
                        case 9:
                            value = sim.vCorrected;
                            break;
                    }
                    // Shift codes above 06 because code 6 will be an invalid select value
                    if (cause > 6)
                    {
                        cause = cause - 1;
                    }
                    // First four bits reserved for rule number
                    cause = cause << 4;
                    int cnd = zCondition(value, sim.closed_condition[op].test_value, sim.closed_condition[op].condition);
                    cause = cause | cnd;
                    cause = cause & 0xfc;
                    if ((cnd & 0x01) != 0)
                    {
                        what_open = sim.closed_condition[op].true_directive;
                    }
                    else
                    {
                        what_open = sim.closed_condition[op].false_directive;
                        cause = cause ^ 0x0c;
                    }
                    switch (what_open)
                    {
                        // A closed bank also stops on 4, the immediate open handled below.
                        case 0:
                        case 1:
                        case 4:
                            match = true;
                            break;
                        case 3:
                            op++;   // go to next test
                            break;
                    }
                    if (match)
                    {
                        break;
                    }
                }
            }
            // Acting on the last directive: for an open bank, 1 (nand) starts a close; for a
            // closed bank, 0 (nor) starts an open and 4 opens at once. timer[5] and cause are set
            // only while the timer is idle, so the countdown is not restarted each second; any
            // other directive returns to stable and clears timer[5].
            if (rbOpen.Checked)
            {
                if (what_open == nand)  // to closed state        
                {
                    sim.control.pending_flag = 1;
                    if (sim.timer[5] == 0)
                    {
                        sim.timer[5] = sim.operation.delay_close;
                        sim.cause = cause;
                    }
                }
                else
                {
                    sim.control.pending_flag = 0;       // s6 - stable
                    sim.timer[5] = 0;
                }
            }
            else
            {
                if (what_open == nor)   // to open state
                {
                    sim.control.pending_flag = 1;
                    if (sim.timer[5] == 0)
                    {
                        sim.timer[5] = sim.operation.delay_open;
                        sim.cause = cause;
                    }
                }
                else
                {
                    if (what_open == 4) // immediate open
                    {
                        // The immediate open skips the delay: checking rbOpen runs the radio
                        // handler and the switches open now.
                        rbOpen.Checked = true;
                        for (int sw = 0; sw < 3; sw++)
                        {
                            zCapSwitch(sw, false);
                            sim.cause = cause;
                        }
                    }
                    else
                    {
                        sim.control.pending_flag = 0;       // s6 - stable
                        sim.timer[5] = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the comparison kind in bits 2–3 (0x04 greater, 0x08 less, 0x0c equal for any
        /// other condition code) with bit 0 set when the test passes. Equality is an exact
        /// comparison of doubles.
        /// </summary>
        private int zCondition(double parm_val, double test_val, int condition)
        {
            int act = 0;
            switch (condition)
            {
                case 0:     // greater than
                    act = 0x04;
                    if (parm_val > test_val)
                    {
                        act = act | 0x01;
                    }
                    break;
                case 1:     // less than
                    act = 0x08;
                    if (parm_val < test_val)
                    {
                        act = act | 0x01;
                    }
                    break;
                default:     // equal to
                    act = 0x0c;
                    if (parm_val == test_val)
                    {
                        act = act | 0x01;
                    }
                    break;
            }
            return act;
        }
        /// <summary>
        /// Same encodings as the date and time rules: 7 March gives 307, and zTime gives 1405 at
        /// 14:05.
        /// </summary>
        private double zDate()
        {
            int cal = DateTime.Now.Month * 100 + DateTime.Now.Day;
            return cal;
        }
        private double zTime()
        {
            int cal = DateTime.Now.Hour * 100 + DateTime.Now.Minute;
            return cal;
        }

        /// <summary>
        /// Saves the operation settings through sim, stores the four side-panel choices in the user
        /// settings that the constructor restores, and marks the simulator inactive.
        /// </summary>
        private void frmSimulator_FormClosing(object sender, FormClosingEventArgs e)
        {
            sim.zSaveOperations();
            VAr_Min_Companion_Software.Properties.Settings.Default.sim_cboPrimary = cboPrimary.SelectedIndex;
            VAr_Min_Companion_Software.Properties.Settings.Default.sim_cboMaxCur = cboMaxCur.SelectedIndex;
            VAr_Min_Companion_Software.Properties.Settings.Default.sim_cboBank = cboBank.SelectedIndex;
            VAr_Min_Companion_Software.Properties.Settings.Default.sim_txt_dV = Convert.ToDouble(nud_dV.Value);
            VAr_Min_Companion_Software.Properties.Settings.Default.Save();
            sim.simActive = false;
        }

        /// <summary>
        /// dV and ambient changes recompute through the forward path.
        /// </summary>
        private void nud_dV_ValueChanged(object sender, EventArgs e)
        {
            zParameterChange();
        }

        private void nudTemp_ValueChanged(object sender, EventArgs e)
        {
            zParameterChange();
        }
    }
}
