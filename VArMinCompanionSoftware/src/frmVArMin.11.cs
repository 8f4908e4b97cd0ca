/*
 * Holds the constants and control fields of the frmVArMin form, plus the routines that show and
 * edit its algorithm steps. zAlgorithmLoad gathers the ten open-step and ten closed-step labels
 * into the lblOpen and lblClosed arrays, then calls zShowAlgorithmValues. That method builds each
 * label's text with @global.zBuildStep from lxStep and records the last non-empty row per side in
 * lastStep. zSetEdit widens the algorithm tab, relabels the step editor for an open or closed step
 * (chosen by tp) and loads the editor controls from the step array, scaling stored integers into
 * display units. zFetchEdit does the reverse, writing the radio-button choices and the typed or
 * picked value back into step, while changeAlgOK is held false during zSetEdit's loading.
 */
using System;
using System.Windows.Forms;

namespace VAr_Min_Companion_Software
{
    public partial class frmVArMin : Form
    {
        /// <summary>
        /// algorithm tab width in normal operation
        /// </summary>
        private const int NORMAL = 335;
        /// <summary>
        /// algorithm tab width in edit mode
        /// </summary>
        private const int EDIT   = 683;
        /// <summary>
        /// algorithm normal splitter distance
        /// </summary>
        private const int SPLIT_N = 368;
        /// <summary>
        /// algorithm edit mode splitter distance for 'E*' control
        /// </summary>
        private const int SPLIT_E = 715;
        /// <summary>
        /// algorithm edit mode splitter distance for StepEdit control
        /// </summary>
        private const int SPLIT_W = 789;
        private const int OPEN    =   0;
        private const int CLOSED  =   1;
        /// <summary>
        /// Parameter codes held in step[PARM]; zSetEdit and zFetchEdit switch on them to pick units
        /// and scaling. FUSE (10) also serves as the row count of each step list in
        /// zShowAlgorithmValues.
        /// </summary>
        private const int VOLT    =   0;
        private const int CUR     =   1;
        private const int KW      =   2;
        private const int KVAR    =   3;
        private const int FREQ    =   4;
        private const int TEMP    =   5;
        private const int DATE    =   6;
        private const int TIME    =   7;
        private const int DOW     =   8;
        private const int VCOR    =   9;
        private const int FUSE    =  10;
        /// <summary>
        /// Slot indices within the step array: parameter code, operator, value, action when the
        /// test is true, action when it is false, and INCL at index 5.
        /// </summary>
        private const int PARM    =   0;
        private const int OPER    =   1;
        private const int VALU    =   2;
        private const int TRUE    =   3;
        private const int FALS    =   4;
        private const int INCL    =   5;

        /// <summary>
        /// Designer-created controls for the tabs and the step editor; the methods below set their
        /// captions, visibility, positions and checked states.
        /// </summary>
        private TabControl tbcVArMin;
        private TabPage tabOverview;
        private TabPage tabElectrical;
        private TabPage tabTiming;
        private TabPage tabAlgorithm;
        private TabPage tabSCADA;
        private Button butExit;
        private GroupBox gbxWizard;
        private C1.Win.C1FlexGrid.C1FlexGrid flxWizard;
        private GroupBox gbxAlgorithm;
        private Label lblHolidays;
        private C1.Win.C1FlexGrid.C1FlexGrid flxAlgorithm;
        private GroupBox gbxElectrical;
        private C1.Win.C1FlexGrid.C1FlexGrid flxElectrical;
        private GroupBox gbxTiming;
        private C1.Win.C1FlexGrid.C1FlexGrid flxTiming;
        private GroupBox gbxRack;
        private C1.Win.C1FlexGrid.C1FlexGrid flxRack;
        private GroupBox gbxRelay;
        private Label lblSec4;
        private Label lblSec3;
        private Label lblVoltage;
        private Label lblFreq;
        private GroupBox gbxAntiOsc;
        private Label lblConsecutiveOp;
        private ComboBox cboConsecutiveOp;
        private Label lblBetweenOp;
        private ComboBox cboBetweenOp;
        private CheckBox chkAntiOsc;
        private GroupBox gbxRemote;
        private CheckBox chkRemote;
        private GroupBox gbxDischarge;
        private RadioButton rb10Min;
        private RadioButton rb5Min;
        private GroupBox gbxTemp;
        private Label lblMinutes;
        private Label lblTemp;
        private GroupBox gbxSwitch;
        private Label lblSec6;
        private Label lblMotorized;
        private Label lblSec5;
        private Label lblSolenoid;
        private RadioButton rbOther;
        private RadioButton rbMotorized;
        private RadioButton rbSolenoid;
        private Label lblSec7;
        private GroupBox gbxDelay;
        private Label lblMinus2;
        private Label lblSpV2;
        private Label lblMinus1;
        private Label lblSpV1;
        private Label lblSec2;
        private Label label2;
        private Label lblSec1;
        private Label label3;
        private GroupBox gbxElectricalTab;
        private GroupBox gbx_dv;
        private CheckBox chkUpdate;
        private CheckBox chkLearn;
        private Label lblOpen_dv;
        private Label lblClose_dv;
        private GroupBox gbxPower;
        private RadioButton rbReversed;
        private RadioButton rbNormal;
        private RadioButton rbPositive;
        private GroupBox gbxCurrent;
        private RadioButton rbLPCS;
        private RadioButton rbCT;
        private GroupBox gbxLPCS;
        private GroupBox gbxCT;
        private Label lblDegrees2;
        private ComboBox cboPhaseDiff;
        private Label lblPhaseDiff;
        private Label lblAmps2;
        private Label lblMaxCurrent;
        private Label lblMaxCTLineCur;
        private Label lbl_ctRatio;
        private Label lblColon;
        private ComboBox cbo_ctRatio;
        private Label lblDegrees1;
        private Label lblApV;
        private Label lblAmps1;
        private Label lblPhaseShiftChar;
        private Label lblSensorRatio;
        private Label lblMaxLPCSLineCur;
        private CheckBox chkHarmonic;
        private ComboBox cboMaxCur;
        private ComboBox cboLPCS;
        private GroupBox gbxVoltage;
        private Label lblFrequency;
        private Label lblSecondary;
        private Label lblPrimary;
        private ComboBox cboFrequency;
        private ComboBox cboSecondary;
        private ComboBox cboPrimary;
        private GroupBox gbxTimingTab;
        private GroupBox gbxRackTab;
        private GroupBox gbxFuseLoss;
        private RadioButton rbPT;
        private RadioButton rbCTNeut;
        private Label lblAmps;
        private Label lblThreshold;
        private Label lblNeutral;
        private Label lblColonNeut;
        private ComboBox cbo_ctRat;
        private GroupBox groupBox1;
        private RadioButton rbBoth;
        private RadioButton rbClose;
        private RadioButton rbTrip;
        private RadioButton rbNeither;
        private Button butDeleteHoliday;
        private Button butInsertHoliday;
        private GroupBox gbxDates;
        private C1.Win.C1FlexGrid.C1FlexGrid flxDates;
        private GroupBox groupBox3;
        private GroupBox gbxAlgorithmTab;
        /// <summary>
        /// gbxStepEdit hosts the parameter, operator, true-action, false-action and value groups
        /// that zSetEdit fills and zFetchEdit reads back.
        /// </summary>
        private GroupBox gbxStepEdit;
        private GroupBox gbxValue;
        private ComboBox cboValue;
        private Label lblValue;
        private TextBox txtValue;
        private Button butCancel;
        private Button butOK;
        private GroupBox gbxFalse;
        private RadioButton rbFskip;
        private RadioButton rbFnext;
        private RadioButton rbFclose;
        private RadioButton rbFopen;
        private GroupBox gbxOperator;
        private RadioButton rbEqual;
        private RadioButton rbLess;
        private RadioButton rbGreater;
        private GroupBox gbxTrue;
        private RadioButton rbTtrip;
        private RadioButton rbTskip;
        private RadioButton rbTnext;
        private RadioButton rbTclose;
        private RadioButton rbTopen;
        /// <summary>
        /// One radio button per parameter code; zSetEdit checks the one matching step[PARM] and
        /// hides rbCurrent, rbPower and rbkVAr when vt2This() returns true.
        /// </summary>
        private GroupBox gbxParm;
        private RadioButton rbDOW;
        private RadioButton rbTime;
        private RadioButton rbDate;
        private RadioButton rbTemp;
        private RadioButton rbFreq;
        private RadioButton rbkVAr;
        private RadioButton rbPower;
        private RadioButton rbCurrent;
        private RadioButton rbVoltage;
        private RadioButton rbVCor;
        private GroupBox gbxClosed;
        /// <summary>
        /// The ten lblClosedN labels are copied into the lblClosed array by zAlgorithmLoad so
        /// closed steps can be shown by index.
        /// </summary>
        private Label lblClosed9;
        private Label lblClosed8;
        private Label lblClosed7;
        private Label lblClosed6;
        private Label lblClosed5;
        private Label lblClosed4;
        private Label lblClosed3;
        private Label lblClosed2;
        private Label lblClosed1;
        private Label lblClosed0;
        private Button butAddClosed;
        private Label lblC9;
        private Label lblC8;
        private Label lblC7;
        private Label lblC6;
        private Label lblC5;
        private Label lblC4;
        private Label lblC3;
        private Label lblC2;
        private Label lblC1;
        private Label lblC0;
        private Label lblCCap;
        private Button butDelete;
        private Button butInsert;
        private Button butEdit;
        private GroupBox gbxOpen;
        /// <summary>
        /// The ten lblOpenN labels are copied into the lblOpen array by zAlgorithmLoad so open
        /// steps can be shown by index.
        /// </summary>
        private Label lblOpen9;
        private Label lblOpen8;
        private Label lblOpen7;
        private Label lblOpen6;
        private Label lblOpen5;
        private Label lblOpen4;
        private Label lblOpen3;
        private Label lblOpen2;
        private Label lblOpen1;
        private Label lblOpen0;
        private Button butAddOpen;
        private Label lblO9;
        private Label lblO8;
        private Label lblO7;
        private Label lblO6;
        private Label lblO5;
        private Label lblO4;
        private Label lblO3;
        private Label lblO2;
        private Label lblO1;
        private Label lblO0;
        private Label lblOCap;
        private GroupBox gbxWizardTab;
        private GroupBox gbxFastTrip;
        private GroupBox gbxSensor;
        private Label lblFrom;
        private RadioButton rbLoad;
        private RadioButton rbSource;
        private GroupBox gbxValues;
        private Label lblDeg2;
        private Label lblTempOff;
        private Label lblDeg1;
        private Label lblTempOn;
        private Label lblMilitary2;
        private Label lblTimeOff;
        private Label lblMilitary1;
        private Label lblTimeOn;
        private Label lblVolt2;
        private Label lblVoltUnder;
        private Label lblVolt1;
        private Label lblVoltOver;
        private Label lblkVAr2;
        private Label lblAt;
        private Label lblkVAr1;
        private Label lblBank;
        private GroupBox gbxOveride;
        private RadioButton rbOdowvolt;
        private RadioButton rbOvolt;
        private RadioButton rbOdow;
        private RadioButton rbOnone;
        private GroupBox gbxControl;
        private RadioButton rbCalgorithm;
        private RadioButton rbCvolt;
        private RadioButton rbCtimetemp;
        private RadioButton rbCtemp;
        private RadioButton rbCtime;
        private RadioButton rbCkVAr;
        private Button butAlgUpdate;
        private SplitContainer spcElectrical;
        private SplitContainer spcTiming;
        private SplitContainer spcAlgorithm;
        private GroupBox gbxConnectedUnit;
        private Button butSendID;
        private Panel pnlDNPMaps;
        private GroupBox gbxDeadband;
        private C1.Win.C1FlexGrid.C1FlexGrid flxDeadband;
        private GroupBox gbxAnalogMap;
        private ListBox lstAnalogNA;
        private ListBox lstAnalogMap;
        private GroupBox gbxBinaryMap;
        private ListBox lstBinaryMap;
        private ListBox lstBinaryNA;
        private Button butAnalogAdd;
        private Button butAnalogRemove;
        private Button butBinaryDown;
        private Button butBinaryUp;
        private Button butBinaryAdd;
        private Button butBinaryRemove;
        private Button butAnalogDown;
        private Button butAnalogUp;
        private Button butLoadDNP;
        private GroupBox gbxModbus;
        private Button butSaveDNP;
        private Label lblModbusBaud;
        private Label lblModbusAddr;
        private ComboBox cboModbusBaud;
        private GroupBox gbxDNP;
        private Label lblDNPBaud;
        private Label lblDNPAddr;
        private ComboBox cboDNPBaud;
        private CheckBox chkDNPClock;
        private Button butAddDB;
        private Label lblUnitID;
        private Button butSendParms;
        private RadioButton rbNone;
        private Button butRefresh;
        private GroupBox gbxTransformer;
        private RadioButton rbP2P;
        private RadioButton rbP2N;
        private NumericUpDown nudBankSize;
        private NumericUpDown nudTempOff;
        private NumericUpDown nudTempOn;
        private NumericUpDown nudTimeOff;
        private NumericUpDown nudTimeOn;
        private NumericUpDown nudVoltUnder;
        private NumericUpDown nudVoltOver;
        private NumericUpDown nudCloseAt;
        private NumericUpDown nudDNPAddr;
        private NumericUpDown nudModbusAddr;
        private NumericUpDown nudCloseConst;
        private NumericUpDown nudCloseMult;
        private NumericUpDown nudOpenMult;
        private NumericUpDown nudOpenConst;
        private NumericUpDown nudRelayFreq;
        private NumericUpDown nudRelayVolt;
        private NumericUpDown nudOther;
        private NumericUpDown nudTemp;
        private NumericUpDown nudClose;
        private NumericUpDown nudOpen;
        private NumericUpDown nud_ctRatio;
        private NumericUpDown nudThreshold;
        private NumericUpDown nudNeutral;
        private NumericUpDown nudPhaseShift;
        private NumericUpDown nudSensorRatio;
        private System.Windows.Forms.Timer tmrStatus;
        private Label lblPasscode;
        private TextBox txtPasscode;
        private GroupBox gbxTripping;
        private RadioButton rbDC;
        private RadioButton rbAC;
        private NumericUpDown nudChangeTo;
        private Label lblNA;
        private Label label4;
        private Label lblPhPh;
        private NumericUpDown nudRetryDly;
        private Label lblRetryDly;
        private NumericUpDown nudNotifyDly;
        private Label lblNotifyDly;
        private NumericUpDown nudUnsolAddr;
        private Label lblUnsolAddr;
        private NumericUpDown nudMinEvents;
        private Label lblMinEvents;
        private NumericUpDown nudAIclass;
        private Label lblAIclass;
        private NumericUpDown nudBIclass;
        private Label lblBIclass;
        private CheckBox chkUnsol;
        private ToolTip tipScada;
        private Button butSendParmsElec;
        private Button butSendParmsTiming;
        private Button butSendParmsAlg;
        private Button butSendParmsScada;
        private Button butEditCancel;
        private Label lblBinaryNotMapped;
        private Label lblBinaryMapped;
        private Label lblAnalogNotMapped;
        private Label lblAnalogMapped;
        private CheckBox chkFuseLO;
        private OpenFileDialog dlgOpen;
        private SaveFileDialog dlgSave;
        private Button butLoadDNPDefaults;
        private RadioButton rbNoSensor;
        private Label lblIndicates;
        private Label lblRed;
        private ToolTip tipAlgorithm;
        private PictureBox picSensor;
        private System.Windows.Forms.Timer tmrDraw;
        private RadioButton rbCfastV;
        private NumericUpDown nudFallback;
        private Label lblFB_Min;
        private Label lblFallback;
        private GroupBox gbxTHD;
        private Label lblTHD;
        private NumericUpDown nudTHD;
        private RadioButton rbVoltageFreqFastTrip;
        private RadioButton rbVoltageFastTrip;
        private RadioButton rbNoFastTrip;
        private Label lblDelay;
        private Label lblVersion;
        private RadioButton rbCtemptime;

        private @global.hID       lxID;       // last ID information read
        private @global.hElectrical    lxElectrical;    // last Parameters-Electrical information read
        private @global.hTiming   lxTiming;   // last Parameters-Timing information read
        private @global.hRack     lxRack;     // last Parameters-Rack contorl read
        private @global.hWizard   lxWizard;   // last Parameters-Wizard values read
        private @global.hScada    lxScada;    // last Parameters-Scada values read
        private const bool S_TYP_LPCS = true;  // LPCS option (else CT)
        /// <summary>
        /// SOLENOID and MOTORIZED share their values (2 and 7) with SW_SOLENOID and SW_MOTOR
        /// further down.
        /// </summary>
        private const int SOLENOID = 2;        // index for Solenoid .HW_SW object
        private const int MOTORIZED = 7;       // index for motorized switch
        private const int CTL_KVAR = 0;        // control option - kVAR
        private const int CTL_TIME = 1;        // control option - time
        private const int CTL_TEMP = 2;        // control option - temperature
        private const int CTL_TMTP = 3;        // control option - time and temperature
        private const int CTL_VOLT = 4;        // control option - voltage
        private const int CTL_FAST = 5;        // control option - voltage/frequency fast tripping
        private const int CTL_ALG  = 6;        // control option - algorithm
        private const int CTL_TPTM = 7;        // control option - temperature and time
        private const int WTH_NONE = 0;   // wizard override option - none
        private const int WTH_DOWK = 1;   // wizard override option - DoW/kVAR
        private const int WTH_VOLT = 2;   // wizard override option - voltage
        private const int WTH_DOWV = 3;   // wizard override option - DoW/volt
        private const int RAC_NONE = 0;        // remote access option - none
        private const int RAC_OPEN = 1;        // remote access option - open control
        private const int RAC_CLOS = 2;        // remote access option - close control
        private const int RAC_BOTH = 3;        // remote access option - open/close control

        /// <summary>
        /// Section flags are distinct powers of two, so several can be combined in one integer and
        /// tested by bit; the unit-age flags 0x4000 and 0x8000 sit above all of them and do not
        /// overlap.
        /// </summary>
        private const int   CMP_ID   =   1;    // ID section override
        private const int   CMP_ELECTRICAL =   2;    // Electrical Override
        private const int   CMP_TIMING=   4;    // Timing section override
        private const int   CMP_RACK =   8;    // RACK section override
        private const int   CMP_WIZARD=  16;    // Wizard section override
        private const int   CMP_ALGORITM= 32;    // Algorithm section override
        private const int   CMP_HOLIDAY= 64;    // Holidays section override
        private const int   CMP_SCADA= 128;     // Scada section override
        private const int   CMP_URBE= 256;    // Unresolved Binary Events section override
        private const int NEWER_UNIT = 0x4000;  // Connected unit is newer than the companion
        private const int OLDER_UNIT = 0x8000;  // Connected unit is older than the companion

        private const int     SENSE_NONE = 0;           // (not) sensing
        private const int     SENSE_CT   = 1;        // sensing via LPCS/CT
        private const int     SENSE_PT   = 2;        // sensing via PT
        /// <summary>
        /// The _0 and _1 counts pair with older and newer units; MAX_DNP_ANALOG and MAX_DNP_BINARY
        /// are each one higher than their _1 counterparts.
        /// </summary>
        private const   int   NUM_DEADBAND_0=  13;  // 13 deadband values for unit < 3147 (old style)
        private const   int   NUM_DEADBAND_1 = 27;  // 27 deadband values for unit >= 3147 (new style)
        private const   int   MAX_DNP_ANALOG_0 = 16;  // 16 allowed analog values (old)
        private const   int   MAX_DNP_ANALOG_1=  26; // 26 allowed analog values (new)
        private const   int   MAX_DNP_ANALOG =  27; // 27 allowed analog values (new) [current set]
        private const   int   MAX_DNP_BINARY_0=  7; // 7 allowed binary values (old)
        private const   int   MAX_DNP_BINARY_1=  11 ;// 11 allowed binary values (new)
        private const int   MAX_DNP_BINARY=  12; // 12 allowed binary values (new) [current set]
        private const   int   SW_MOTOR  = 7;   // motorized element
        private const   int SW_SOLENOID = 2;   // solenoid element

        #region Form Events

        /// <summary>
        /// Must run before zShowAlgorithmValues, since that method reaches the step labels only
        /// through the lblOpen and lblClosed arrays; slots 0 to 9 are filled so that index x maps
        /// to the designer label lblOpenx or lblClosedx.
        /// </summary>
        private void zAlgorithmLoad()
        {
            lblOpen[0] = lblOpen0;
            lblOpen[1] = lblOpen1;
            lblOpen[2] = lblOpen2;
            lblOpen[3] = lblOpen3;
            lblOpen[4] = lblOpen4;
            lblOpen[5] = lblOpen5;
            lblOpen[6] = lblOpen6;
            lblOpen[7] = lblOpen7;
            lblOpen[8] = lblOpen8;
            lblOpen[9] = lblOpen9;
            lblClosed[0] = lblClosed0;
            lblClosed[1] = lblClosed1;
            lblClosed[2] = lblClosed2;
            lblClosed[3] = lblClosed3;
            lblClosed[4] = lblClosed4;
            lblClosed[5] = lblClosed5;
            lblClosed[6] = lblClosed6;
            lblClosed[7] = lblClosed7;
            lblClosed[8] = lblClosed8;
            lblClosed[9] = lblClosed9;
            // Both arrays are complete at this point, so the step lists can now be drawn.
            zShowAlgorithmValues();
        }
        /// <summary>
        /// Switches the algorithm tab into step-edit mode and loads one step into the editor. It
        /// reads tp (0 for an open step, otherwise a closed one), ex (the step number put in the
        /// caption) and the step array, whose slots PARM, OPER, VALU, TRUE and FALS each drive one
        /// group of controls.
        /// </summary>
        private void zSetEdit()
        {
            // Widens the tab to EDIT (683 pixels) and collapses the splitter's second panel so the
            // step editor has room; the splitter is sized to SPLIT_E (715).
            gbxAlgorithmTab.Width = EDIT;
            spcAlgorithm.Panel2Collapsed = true;
            spcAlgorithm.Width = SPLIT_E;

            // handle different form layout for VT2 based hardware
            bool b = !vt2This();
            rbCurrent.Visible = b;
            rbPower.Visible = b;
            rbkVAr.Visible = b;
            // The parameter buttons are stacked 17 pixels apart. Normally rbFreq sits at 103 and
            // rbDOW ends at 171; when three buttons are hidden the stack starts at 52, which is 51
            // pixels, or three 17-pixel rows, higher, so rbDOW ends at 120 and the gap is closed.
            int h = 103; if (!b) h = 52;
            rbFreq.Top = h; h += 17;
            rbTemp.Top = h; h += 17;
            rbDate.Top = h; h += 17;
            rbTime.Top = h; h += 17;
            rbDOW.Top = h;

            // Cleared before any control is set, so every change made below happens while the flag
            // is false; it is set true only at the end of the method.
            changeAlgOK = false;
            // The same radio buttons serve both step kinds and only their captions change: for an
            // open step the open choices read 'Stay Open' and the trip choice 'Fast Close'; for a
            // closed step the close choices read 'Stay Closed' and the trip choice 'Fast Trip'.
            if (tp == 0)
            {
                gbxStepEdit.Text = "Edit Open Step #" + Convert.ToString(ex);
                rbTopen.Text = "Stay Open"; rbTclose.Text = "Close";
                rbFopen.Text = "Stay Open"; rbFclose.Text = "Close";
                rbTtrip.Text = "Fast Close";
                rbTtrip.Visible = true;
            }
            else
            {
                gbxStepEdit.Text = "Edit Closed Step #" + Convert.ToString(ex);
                rbTopen.Text = "Open";      rbTclose.Text = "Stay Closed";
                rbFopen.Text = "Open";      rbFclose.Text = "Stay Closed";
                rbTtrip.Text = "Fast Trip";
                rbTtrip.Visible = true;
            }
            // Defaults for a numeric parameter: a typed value with a unit label and only
            // greater/less operators. The date, time and day-of-week cases below relabel the
            // operators and show the equal choice again, and the day-of-week case swaps the text
            // box for the combo box.
            cboValue.Visible = false; txtValue.Visible = true; lblValue.Visible = true;
            gbxOperator.Text = "Is";
            rbGreater.Text = "greater than"; rbLess.Text = "less than"; rbEqual.Visible = false;

            //  define step properties
            switch (step[PARM])
            {
                case VOLT:
                    rbVoltage.Checked = true;
                    // Voltage is stored in tenths: a stored 1205 shows as 120.5 Volts.
                    txtValue.Text = (Convert.ToDouble(step[VALU]) / 10).ToString("0.0");
                    lblValue.Text = "Volts";
                    break;
                case CUR:
                    rbCurrent.Checked = true;
                    txtValue.Text = step[VALU].ToString();
                    lblValue.Text = "Amps";
                    break;
                case KW:
                    rbPower.Checked = true;
                    txtValue.Text = step[VALU].ToString();
                    lblValue.Text = "kW";
                    break;
                case KVAR:
                    rbkVAr.Checked = true;
                    txtValue.Text = step[VALU].ToString();
                    // A negative kVAr value shows as leading, zero or positive as lagging, e.g.
                    // -300 gives '(Lead)' and 300 '(Lag)'. The operator captions become 'Is more
                    // lagging than' / 'Is more leading than' while OPER keeps its 0/1 meaning.
                    if (step[VALU] < 0)
                        lblValue.Text = "(Lead)";
                    else
                        lblValue.Text = "(Lag)";
                    gbxOperator.Text = "Is more";
                    rbGreater.Text = "lagging than"; rbLess.Text = "leading than"; 
                    break;
                case FREQ:
                    rbFreq.Checked = true;
                    // Frequency is stored in hundredths: a stored 6000 shows as 60.00 Hz.
                    txtValue.Text = (Convert.ToDouble(step[VALU]) / 100).ToString("0.00");
                    lblValue.Text = "Hz";
                    break;
                case TEMP:
                    rbTemp.Checked = true;
                    txtValue.Text = step[VALU].ToString();
                    lblValue.Text = "Deg F";
                    break;
                case DATE:
                    rbDate.Checked = true;
                    txtValue.Text = step[VALU].ToString();
                    lblValue.Text = "MMDD";
                    // Dates are compared as MMDD integers and times as HHMM, both shown unscaled,
                    // with 'exactly' offered as a third operator.
                    rbGreater.Text = "after"; rbLess.Text = "before"; rbEqual.Text = "exactly"; rbEqual.Visible = true;
                    break;
                case TIME:
                    rbTime.Checked = true;
                    txtValue.Text = step[VALU].ToString();
                    lblValue.Text = "HHMM";
                    rbGreater.Text = "past"; rbLess.Text = "before"; rbEqual.Text = "exactly"; rbEqual.Visible = true;
                    break;
                case DOW:
                    rbDOW.Checked = true;
                    // The day is picked rather than typed: zStuffValues fills ten entries whose
                    // list position equals their leading digit, so the stored value indexes the
                    // list directly, e.g. 3 selects '3 Wednesday'. The value must lie in 0 to 9,
                    // or the Items lookup throws.
                    zStuffValues(DOW);
                    cboValue.Text = cboValue.Items[step[VALU]].ToString();
                    txtValue.Visible = false; lblValue.Visible = false;
                    rbGreater.Text = "past"; rbLess.Text = "before"; rbEqual.Text = "exactly"; rbEqual.Visible = true;
                    break;
                case VCOR:
                    rbVCor.Checked = true;
                    // This parameter uses the same tenths scaling as voltage.
                    txtValue.Text = (Convert.ToDouble(step[VALU]) / 10).ToString("0.0");
                    lblValue.Text = "Volts";
                    break;
            };
            // OPER 0 selects greater, 1 selects less, and any other value selects equal.
            switch (step[OPER])
            {
                case 0: rbGreater.Checked = true; break;
                case 1: rbLess.Checked = true; break;
                default: rbEqual.Checked = true; break;
            }
            // Action codes when the test is true: 0 open, 1 close, 2 next, 3 skip, 4 the fast
            // trip/close choice; only codes 0 to 4 check a button.
            switch (step[TRUE])
            {
                case 0: rbTopen.Checked = true; break;
                case 1: rbTclose.Checked = true; break;
                case 2: rbTnext.Checked = true; break;
                case 3: rbTskip.Checked = true; break;
                case 4: rbTtrip.Checked = true; break;
            }
            // The false branch has no fast trip choice, so only codes 0 to 3 are mapped.
            switch (step[FALS])
            {
                case 0: rbFopen.Checked = true; break;
                case 1: rbFclose.Checked = true; break;
                case 2: rbFnext.Checked = true; break;
                case 3: rbFskip.Checked = true; break;
            }
            // Set only after every control holds the loaded step.
            changeAlgOK = true;  // ok to handle 'Value' changes
        }
        /// <summary>
        /// Writes the editor's choices back into step, mirroring zSetEdit: checked radio buttons
        /// become the OPER, TRUE and FALS codes and the shown value is converted back to stored
        /// integer units. The parameter is not read from the parameter radio buttons; the existing
        /// step[PARM] picks the conversion.
        /// </summary>
        private void zFetchEdit()
        {
            // If no operator button is checked, step[OPER] keeps its previous value; the same
            // holds for TRUE and FALS below.
            if (rbGreater.Checked) step[OPER] = 0; else if (rbLess.Checked) step[OPER] = 1; else if (rbEqual.Checked) step[OPER] = 2;

            if (rbTopen. Checked)  step[TRUE] = 0; else if (rbTclose.Checked) step[TRUE] = 1;
            else if (rbTnext.Checked)  step[TRUE] = 2; else if (rbTskip.Checked)  step[TRUE] = 3;
            else if (rbTtrip.Checked)  step[TRUE] = 4;

            if (rbFopen. Checked)  step[FALS] = 0; else if (rbFclose.Checked)  step[FALS] = 1;
            else if (rbFnext.Checked)  step[FALS] = 2; else if (rbFskip.Checked)  step[FALS] = 3;

            switch (step[PARM])
            {
                case VOLT: // value is in 1/10th
                case VCOR: // value is in 1/10th
                    step[VALU] = Convert.ToInt32(Convert.ToDouble(txtValue.Text) * 10);
                    break;
                case FREQ: // value is in 1/100th
                    // A typed 59.95 is stored as 5995.
                    step[VALU] = Convert.ToInt32(Convert.ToDouble(txtValue.Text) * 100);
                    break;
                case DOW:  // value is in digits
                case FUSE: // value is in digits
                    // Only the first character of the combo text is read, which is the leading
                    // digit of the entries built by zStuffValues: '5 Friday' stores 5 and '1 -OK-'
                    // stores 1.
                    step[VALU] = Convert.ToInt32(cboValue.Text.Substring(0, 1));
                    break;
                default:
                    // The remaining parameters (current, kW, kVAr, temperature, MMDD date, HHMM
                    // time) are whole numbers stored as typed; a time entered as 0730 is stored as
                    // 730.
                    step[VALU] = Convert.ToInt32(txtValue.Text);
                    break;
            }
        }
        /// <summary>
        /// Refills cboValue with the choices for a picked parameter: ten day codes when x is DOW,
        /// otherwise two fuse states. Each entry begins with a digit equal to its position in the
        /// list, which zSetEdit relies on to index by stored value and zFetchEdit relies on to read
        /// the value back. Codes 0, 8 and 9 all read Holiday.
        /// </summary>
        private void zStuffValues(int x)
        {
            cboValue.Items.Clear();
            if (x == DOW)
            {
                cboValue.Items.Add("0 Holiday"); cboValue.Items.Add("1 Monday");
                cboValue.Items.Add("2 Tuesday"); cboValue.Items.Add("3 Wednesday");
                cboValue.Items.Add("4 Thursday"); cboValue.Items.Add("5 Friday");
                cboValue.Items.Add("6 Saturday"); cboValue.Items.Add("7 Sunday");
                cboValue.Items.Add("8 Holiday"); cboValue.Items.Add("9 Holiday");
            }
            else
            {
                cboValue.Items.Add("0 Blown");
                cboValue.Items.Add("1 -OK-");
            }
            // Only the combo is shown here; hiding the text box and unit label is left to the
            // caller, as the DOW case in zSetEdit does.
            cboValue.Visible = true;
        }
        /// <summary>
        /// Redraws both step lists from lxStep and records how far each reaches. For rows 0 to 9 on
        /// each side, a row whose built text is empty is hidden, and each non-empty row sets
        /// lastStep for that side to its index, so the highest non-empty row wins even when earlier
        /// rows are empty.
        /// </summary>
        private void zShowAlgorithmValues()
        {
            for (int x = 0; x < FUSE; x++)
            {
                lblOpen[x].Text = @global.zBuildStep(OPEN, x, lxStep);
                if (lblOpen[x].Text == "")
                    lblOpen[x].Visible = false;
                else
                {
                    lblOpen[x].Visible = true;
                    lastStep[OPEN] = x;
                }
            }
            for (int x = 0; x < FUSE; x++)
            {
                lblClosed[x].Text = @global.zBuildStep(CLOSED, x, lxStep);
                if (lblClosed[x].Text == "")
                    lblClosed[x].Visible = false;
                else
                {
                    lblClosed[x].Visible = true;
                    lastStep[CLOSED] = x;
                }
            }
            // Runs last, after lastStep has been set for both sides.
            zSetEditButtonEnables();
        }
        #endregion
    }
}
