/*
 * Declares the form's shared state and its construction and load steps. step, ex, lastStep, lxStep
 * and the lblOpen/lblClosed arrays are the algorithm editor's state used by the Algorithm tab
 * code. The DNP tables are parallel by index: DNP_ANALOG names 27 analog points and DNP_DEADBAND
 * gives each one a deadband, DNP_BINARY names 12 binary points, and each DNP_ANLGX_ and DNP_BINX_
 * array lists point indices ending in -1. The constructor sets up DPI scaling around
 * InitializeComponent, and the Load handler positions the wizard radio buttons and then records
 * the splitter baselines.
 */
using System;
namespace VAr_Min_Companion_Software
{
    public partial class frmVArMin
    {
        /// <summary>
        /// Working copy of the selected step's first five fields, loaded by zSetLableColors and
        /// written back by butOK_Click.
        /// </summary>
        int[] step = new int[5];
        System.Windows.Forms.Label[] lblOpen = new System.Windows.Forms.Label[10];
        System.Windows.Forms.Label[] lblClosed = new System.Windows.Forms.Label[10];
        /// <summary>
        /// Selected row within side tp; -1 means no selection.
        /// </summary>
        private int ex = -1;
        /// <summary>
        /// Highest non-empty row per side (0 open, 1 closed), recomputed by zShowAlgorithmValues.
        /// </summary>
        private int[] lastStep = new int[2];
        public System.Collections.Generic.List<string> alreadyScaledFlx = new System.Collections.Generic.List<string>();
        private global.hHoliday[] lxHoliday = new global.hHoliday[50];
        /// <summary>
        /// Algorithm steps as [side, row, field]: two sides of ten rows, six fields each; field 5
        /// is set to 1 when a step is saved and to 0 when a delete vacates its slot.
        /// </summary>
        private int[,,] lxStep = new int[2, 10, 6];
        private double[] lxDeadband = new double[27];
        private int[] lxAnalog = new int[27];
        private int[] lxBinary = new int[12];
        private bool rbChangeOK = true;
        /// <summary>
        /// num_deadband equals the length of DNP_DEADBAND and DNP_ANALOG; max_dnp_analog and
        /// max_dnp_binary are the highest indices of the analog and binary name tables.
        /// </summary>
        private int num_deadband = 27;
        private int max_dnp_analog = 26;
        private int max_dnp_binary = 11;
        private int[] scadaBaud = new int[] { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
        private double[] DNP_DEADBAND = new double[] { 5.0, 5.0, 50.0, 500.0, 500.0, 500.0, 10.0, 20.0, 4.0, 0.1, 20.0, 20.0, 1.0, 0.0, 0.0, 0.0, 0.0, 5.0, 5.0, 5.0, 50.0, 50.0, 50.0, 20.0, 10.0, 10.0, 10.0 };
        private string[] DNP_ANALOG = new string[] { "Secondary Voltage", "Voltage w Correction", "Current", "kW", "kVAr", "kVA", "Power Factor %", "Phase Angle", "Y Center Current", "Line Frequency", "Ambient Temp (°F)", "Indoor Temp (°F)", "Number of Operations", "Op-Dly Pending Timer", "Voltage THD", "Cap Discharge Timer", "Firmware Version", "Voltage A", "Voltage B", "Voltage C", "Current A", "Current B", "Current C", "Current N", "PF A %", "PF B %", "PF C %" };
        /// <summary>
        /// Index lists into DNP_ANALOG, each ending with -1; every other entry is at most 26.
        /// </summary>
        private int[] DNP_ANLGX_0 = new int[] { 0, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, -1 };
        private int[] DNP_ANLGX_1 = new int[] { 3, 4, 5, 8, 9, 12, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, -1 };
        private string[] DNP_BINARY = new string[] { "Switch Status", "Remote Mode", "Delta V Learning", "Fuse Status", "Anti-Osc Disabled", "Manual Mode", "Switch Fail Lockout", "Return to Auto", "Voltage THD Lockout", "Blown Fuse Lockout", "Oscillation Lockout", "Fuse Lockout Disabled" };
        /// <summary>
        /// Index lists into DNP_BINARY, each ending with -1; every other entry is at most 11.
        /// </summary>
        private int[] DNP_BINX_0 = new int[] { 0, 1, 2, 3, 5, 6, -1 };
        private int[] DNP_BINX_1 = new int[] { 0, 1, 2, 3, 5, 6, 9, 10, 11, -1 };
        private bool changeWizOK = true;

        public frmVArMin()
        {
            log.Debug("frmVArMin()");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None; // prevent designer auto-scaling
            InitializeComponent();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi; // enable runtime per-monitor scaling
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f); // lock baseline
            // Each DPI step has its own empty catch, so a failure in one is swallowed, its success
            // log line is skipped, and the following steps and the rest of construction still run.
            try { this.PerformAutoScale(); log.Info("[DPI] frmVArMin(): Initial PerformAutoScale at 96 DPI baseline"); } catch { }
            try { SubscribeDpiChanged(); log.Info("[DPI] frmVArMin(): DpiChanged subscribed"); } catch { }
            try { VAr_Min_Companion_Software.Infrastructure.DpiService.ConfigureDpi(this, log); log.Info("[DPI] frmVArMin(): DpiService.ConfigureDpi() hooked"); } catch { }
        }

        // A method of its own, so that where the runtime has no Form.DpiChanged only this call
        // fails and the form still opens.
        private void SubscribeDpiChanged()
        {
            this.DpiChanged += new System.Windows.Forms.DpiChangedEventHandler(this.frmVArMin_DpiChanged);
        }

        private float allScale = .90f;

        /// <summary>
        /// These wrappers pass lxID.version (revCode for dt1This) to the matching global test, so
        /// feature checks follow whatever lxID currently holds.
        /// </summary>
        private bool vt2This()
        {
            return global.vt2This(lxID.version);
        }

        private bool dt1This()
        {
            return global.dtxThis(lxID.revCode);
        }
        
        private bool acdcOK()
        {
            return global.acdcOK(lxID.version);
        }

        private bool fallbackOK()
        {
            return global.fallbackOK(lxID.version);
        }

        /// <summary>
        /// zVArMinLoad runs first. rbOnone, rbOdow, rbOvolt and rbOdowvolt then form one stack and
        /// rbSource and rbLoad another, each starting at scaleFactorWizard(18) and spaced by
        /// spacingWizardControlFastTrip.
        /// </summary>
        private void frmVArMin_Load(object sender, EventArgs e)
        {
            log.Info("Loaded VAr-Min Form");
            zVArMinLoad();
            global.userOff = false;
            rbOnone.Top = scaleFactorWizard(18);
            rbOdow.Top = (rbOnone.Top + spacingWizardControlFastTrip());
            rbOvolt.Top = (rbOdow.Top + spacingWizardControlFastTrip());
            rbOdowvolt.Top = (rbOvolt.Top + spacingWizardControlFastTrip());
            rbSource.Top = scaleFactorWizard(18);
            rbLoad.Top = (rbSource.Top + spacingWizardControlFastTrip());
            
            // Capture splitter baselines at 100% reference scale BEFORE any DPI scaling
            CaptureSplitterBaselines();
            
            log.Info("[DPI] frmVArMin_Load(): Skipped manual font shrink to keep text sizes consistent across monitors.");
        }

        /// <summary>
        /// Records each split container's width and splitter distance once: values are stored only
        /// while that base width has no value, so later calls keep the first capture. One try
        /// covers all three, so a failure is logged as a warning and the captures after it are
        /// skipped.
        /// </summary>
        private void CaptureSplitterBaselines()
        {
            // Store splitter distances and widths at 100% baseline (96 DPI)
            // so we can scale them manually per DPI instead of relying on designer values
            try
            {
                if (spcElectrical != null && !baseSpcElectricalWidth.HasValue)
                {
                    baseSpcElectricalWidth = spcElectrical.Width;
                    baseSpcElectricalDistance = spcElectrical.SplitterDistance;
                    log.Info(string.Format("[DPI] CaptureSplitterBaselines(): spcElectrical baseWidth={0}, baseDist={1}", baseSpcElectricalWidth, baseSpcElectricalDistance));
                }

                if (spcTiming != null && !baseSpcTimingWidth.HasValue)
                {
                    baseSpcTimingWidth = spcTiming.Width;
                    baseSpcTimingDistance = spcTiming.SplitterDistance;
                    log.Info(string.Format("[DPI] CaptureSplitterBaselines(): spcTiming baseWidth={0}, baseDist={1}", baseSpcTimingWidth, baseSpcTimingDistance));
                }

                if (spcAlgorithm != null && !baseSpcAlgorithmWidth.HasValue)
                {
                    baseSpcAlgorithmWidth = spcAlgorithm.Width;
                    baseSpcAlgorithmDistance = spcAlgorithm.SplitterDistance;
                    log.Info(string.Format("[DPI] CaptureSplitterBaselines(): spcAlgorithm baseWidth={0}, baseDist={1}", baseSpcAlgorithmWidth, baseSpcAlgorithmDistance));
                }
            }
            catch (Exception exSplitterCapture)
            {
                log.Warn("[DPI] CaptureSplitterBaselines() failed: " + exSplitterCapture.Message);
            }
        }

        /// <summary>
        /// Walks the whole control tree depth-first, calling scale_gbx_label_fonts on each GroupBox
        /// and logging when its font size text changed. Both branches recurse, so controls nested
        /// in any container, not only group boxes, are reached.
        /// </summary>
        private void resizeAllGroupBoxLabels(System.Windows.Forms.Control parentControl)
        {
            foreach (System.Windows.Forms.Control childControl in parentControl.Controls)
            {
                if (childControl is System.Windows.Forms.GroupBox)
                {
                    string oldsize = childControl.Font.Size.ToString();
                    scale_gbx_label_fonts((System.Windows.Forms.GroupBox)childControl);
                    if (childControl.Font.Size.ToString() != oldsize)
                    {
                        log.Debug("Scaled: " + childControl.Name + ", Orig Size: " + oldsize + ", New Size: " + childControl.Font.Size.ToString());
                    }
                    resizeAllGroupBoxLabels(childControl);
                }
                else
                {
                    resizeAllGroupBoxLabels(childControl);
                }
            }
        }

        /// <summary>
        /// Same walk as resizeAllGroupBoxLabels, applying scale_lst_label_fonts to each ListBox.
        /// </summary>
        private void resizeAllListBoxItems(System.Windows.Forms.Control parentControl)
        {
            foreach (System.Windows.Forms.Control childControl in parentControl.Controls)
            {
                if (childControl is System.Windows.Forms.ListBox)
                {
                    string oldsize = childControl.Font.Size.ToString();
                    scale_lst_label_fonts((System.Windows.Forms.ListBox)childControl);
                    if (childControl.Font.Size.ToString() != oldsize)
                    {
                        log.Debug("Scaled: " + childControl.Name + ", Orig Size: " + oldsize + ", New Size: " + childControl.Font.Size.ToString());
                    }
                    resizeAllListBoxItems(childControl);
                }
                else
                {
                    resizeAllListBoxItems(childControl);
                }
            }
        }
    }
}
