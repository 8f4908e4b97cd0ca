/*
 * Loads one algorithm step into the form's editing controls and writes the edited choices back
 * into the step. zAlgorithmLoad puts the ten open-step and ten closed-step labels into the lblOpen
 * and lblClosed arrays by index, then calls zShowAlgorithmValues. zSetEdit reads the shared step
 * array (parameter, operator, value, true outcome and false outcome) and tp, widens the algorithm
 * tab for editing, and relabels and checks the matching radio buttons. zFetchEdit does the
 * reverse, turning the checked buttons and the typed or chosen value back into integer codes in
 * step. Both use the same step indexes and the same scaling of each parameter's stored value, so a
 * value survives a load-and-save unchanged.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using C1.C1Excel;
using C1.Win.C1FlexGrid;
using static VAr_Min_Companion_Software.@global;
using VAr_Min_Companion_Software.Infrastructure;

namespace VAr_Min_Companion_Software {
    public partial class frmVArMin : Form, IDpiAwareLayout {
        private int holidayCount;

        // Mode indicators
        private const int NORMAL = 335;
        /// <summary>
        /// Width that zSetEdit gives gbxAlgorithmTab when it switches the algorithm tab into step
        /// editing.
        /// </summary>
        private const int EDIT = 683;
        private const int SPLIT_N = 368;       // where it belongs to be at Normal size
        /// <summary>
        /// Width that zSetEdit gives spcAlgorithm once its second panel has been collapsed for
        /// editing.
        /// </summary>
        private const int SPLIT_E = 715;
        private const int SPLIT_W = 789;
        /// <summary>
        /// OPEN and CLOSED are the two values tp takes. zSetEdit only tests tp against OPEN, so any
        /// other value gets the closed-step labels.
        /// </summary>
        private const int OPEN = 0;
        private const int CLOSED = 1;

        const bool S_TYP_LPCS = true;
        /// <summary>
        /// SOLENOID and MOTORIZED hold the same numbers (2 and 7) as SW_SOLENOID and SW_MOTOR
        /// further down.
        /// </summary>
        const int SOLENOID = 2;
        const int MOTORIZED = 7;

        // Electrical Parameters
        private const int VOLT = 0; private const int CUR = 1; private const int KW = 2; private const int KVAR = 3; private const int FREQ = 4;
        /// <summary>
        /// VOLT through VCOR (0–9) are the codes stored at step[PARM]. Both zSetEdit and zFetchEdit
        /// switch on them to pick the radio button, the unit label and the scale of the stored
        /// value. Volts are stored in tenths, frequency in hundredths, and the other parameters
        /// unscaled.
        /// </summary>
        private const int TEMP = 5; private const int DATE = 6; private const int TIME = 7; private const int DOW = 8; private const int VCOR = 9;
        /// <summary>
        /// FUSE has no case in zSetEdit. zFetchEdit reads it the same way as DOW: from the first
        /// character of cboValue's text.
        /// </summary>
        private const int FUSE = 10;
        // Control options
        private const int CTL_KVAR = 0; private const int CTL_TIME = 1; private const int CTL_TEMP = 2; private const int CTL_TMTP = 3; private const int CTL_VOLT = 4;
        private const int CTL_FAST = 5; private const int CTL_ALG = 6; private const int CTL_TPTM = 7;

        // Weather option
        private const int WTH_NONE = 0; private const int WTH_DOWK = 1; private const int WTH_VOLT = 2; private const int WTH_DOWV = 3;

        // Remote AC mode at install
        private const int RAC_NONE = 0; private const int RAC_OPEN = 1; private const int RAC_CLOS = 2; private const int RAC_BOTH = 3;

        // Algorithm data pieces
        private const int PARM = 0; private const int OPER = 1; private const int VALU = 2;
        /// <summary>
        /// PARM, OPER, VALU, TRUE, FALS and INCL index the step array. zSetEdit reads the value
        /// with the literal index 2, which is VALU. TRUE holds an outcome code from 0 to 4 (open,
        /// close, next, skip, trip) and FALS one from 0 to 3, because the false branch has no trip
        /// choice.
        /// </summary>
        private const int TRUE = 3; private const int FALS = 4;
        private const int INCL = 5;

        private int editx = 0;
        /// <summary>
        /// Starts as OPEN, so unless it is changed the step editor shows open-step wording ("Stay
        /// Open", "Close", "Fast Close").
        /// </summary>
        private int tp = OPEN;

        // Compare flags
        private const int CMP_ID         = 0x00000001;
        /// <summary>
        /// Each CMP_ flag is a separate single bit from 0x1 to 0x100, so several can be OR-ed into
        /// one int and tested with a mask. NEWER_UNIT and OLDER_UNIT use bits 0x4000 and 0x8000,
        /// which never overlap any CMP_ bit, so they can share the same value.
        /// </summary>
        private const int CMP_ELECTRICAL = 0x00000002;
        private const int CMP_TIMING     = 0x00000004;
        private const int CMP_RACK       = 0x00000008;
        private const int CMP_WIZARD     = 0x00000010;
        private const int CMP_ALGORITM   = 0x00000020;
        private const int CMP_HOLIDAY    = 0x00000040;
        private const int CMP_SCADA      = 0x00000080;
        private const int CMP_URBE       = 0x00000100;

        private const int NEWER_UNIT = 0x00004000;
        private const int OLDER_UNIT = 0x00008000;

        // Track which tabs are modified
        private bool changeAlgOK = false;
        /// <summary>
        /// changeAlgOK is held false for the whole time zSetEdit loads a step into the controls,
        /// and is set true only after its last switch has run.
        /// </summary>
        private bool started     = false;

        /// <summary>
        /// One Modified flag per tab area, matched by name with an Updated flag in the next group.
        /// All of them start false.
        /// </summary>
        private bool electricalModified = false;
        private bool rackModified       = false;
        private bool timingModified     = false;
        private bool holidaysModified   = false;
        private bool algorithmModified  = false;
        private bool wizardModified     = false;

        private bool electricalUpdated  = false;
        private bool rackUpdated        = false;
        private bool timingUpdated      = false;
        private bool holidaysUpdated    = false;
        private bool algorithmUpdated   = false;
        private bool wizardUpdated      = false;

        // variables to define the basic layout of these splitcontainers for the scaling to be correct.
        // Takes account of borders differences in distances between controls
        private int? baseSpcElectricalWidth = null;
        /// <summary>
        /// Nullable so that null can mean no width has been recorded yet, which a recorded width of
        /// zero could not show.
        /// </summary>
        private int? baseSpcTimingWidth = null;
        private int? baseSpcAlgorithmWidth = null;

        /// <summary>
        /// Each distance is paired with the nullable width of the same split container above.
        /// </summary>
        private int baseSpcElectricalDistance;
        private int baseSpcTimingDistance;
        private int baseSpcAlgorithmDistance;

        private hID       lxID;
        private hElectrical lxElectrical;
        private hTiming   lxTiming;
        private hRack     lxRack;
        private hWizard   lxWizard;
        private hScada    lxScada;

        private int id;

        /// <summary>
        /// The DNP counts come in _0/_1 pairs. For analog and for binary, the _1 count is one less
        /// than the unsuffixed maximum (26 against 27, 11 against 12).
        /// </summary>
        private const int           NUM_DEADBAND_0 = 13;
        private const int           NUM_DEADBAND_1 = 27;
        private const int           MAX_DNP_ANALOG_0 = 16;
        private const int           MAX_DNP_ANALOG_1 = 26;
        private const int           MAX_DNP_ANALOG = 27;
        private const int           MAX_DNP_BINARY_0 = 7;
        private const int           MAX_DNP_BINARY_1 = 11;
        private const int           MAX_DNP_BINARY = 12;
        private bool                rackChangeOK = false;
        private const int           SENSE_NONE = 0;
        private const int           SENSE_CT   = 1;
        private const int           SENSE_PT   = 2;

        /// <summary>
        /// Same numbers as MOTORIZED (7) and SOLENOID (2) above, so a switch-type code can be
        /// compared with either pair.
        /// </summary>
        private const int           SW_MOTOR    = 7;
        private const int           SW_SOLENOID = 2;

        private bool                xBank;
        private bool                xVolt;
        private bool                xTime;
        private bool                xTemp;
        /// <summary>
        /// Decimal is the type of NumericUpDown.Value, so values taken from the time controls can
        /// be held here without conversion.
        /// </summary>
        private decimal             lastTimeOn;
        private decimal             lastTimeOff;
        private bool                timesChanging;
        private bool                _sensorHooks;

        #region Controls
        /// <summary>
        /// The step editor works through gbxStepEdit's parameter, operator, true-outcome and
        /// false-outcome radio buttons, together with txtValue, cboValue and lblValue.
        /// </summary>
        private System.Windows.Forms.TabControl tbcVArMin;
        private System.Windows.Forms.TabPage tabOverview;
        private System.Windows.Forms.TabPage tabElectrical;
        private System.Windows.Forms.TabPage tabTiming;
        private System.Windows.Forms.TabPage tabAlgorithm;
        private System.Windows.Forms.TabPage tabSCADA;
        private System.Windows.Forms.Button butExit;
        private System.Windows.Forms.GroupBox gbxWizard;
        private C1FlexGrid flxWizard;
        private System.Windows.Forms.GroupBox gbxAlgorithm;
        private System.Windows.Forms.Label lblHolidays;
        private C1FlexGrid flxAlgorithm;
        private System.Windows.Forms.GroupBox gbxElectrical;
        private C1FlexGrid flxElectrical;
        private System.Windows.Forms.GroupBox gbxTiming;
        private C1FlexGrid flxTiming;
        private System.Windows.Forms.GroupBox gbxRack;
        private C1FlexGrid flxRack;
        private System.Windows.Forms.GroupBox gbxRelay;
        private System.Windows.Forms.Label lblSec4;
        private System.Windows.Forms.Label lblSec3;
        private System.Windows.Forms.Label lblVoltage;
        private System.Windows.Forms.Label lblFreq;
        private System.Windows.Forms.GroupBox gbxAntiOsc;
        private System.Windows.Forms.Label lblConsecutiveOp;
        private System.Windows.Forms.ComboBox cboConsecutiveOp;
        private System.Windows.Forms.Label lblBetweenOp;
        private System.Windows.Forms.ComboBox cboBetweenOp;
        private System.Windows.Forms.CheckBox chkAntiOsc;
        private System.Windows.Forms.GroupBox gbxRemote;
        private System.Windows.Forms.CheckBox chkRemote;
        private System.Windows.Forms.GroupBox gbxDischarge;
        private System.Windows.Forms.RadioButton rb10Min;
        private System.Windows.Forms.RadioButton rb5Min;
        private System.Windows.Forms.GroupBox gbxTemp;
        private System.Windows.Forms.Label lblMinutes;
        private System.Windows.Forms.Label lblTemp;
        private System.Windows.Forms.GroupBox gbxSwitch;
        private System.Windows.Forms.Label lblSec6;
        private System.Windows.Forms.Label lblMotorized;
        private System.Windows.Forms.Label lblSec5;
        private System.Windows.Forms.Label lblSolenoid;
        private System.Windows.Forms.RadioButton rbOther;
        private System.Windows.Forms.RadioButton rbMotorized;
        private System.Windows.Forms.RadioButton rbSolenoid;
        private System.Windows.Forms.Label lblSec7;
        private System.Windows.Forms.GroupBox gbxDelay;
        private System.Windows.Forms.Label lblMinus2;
        private System.Windows.Forms.Label lblSpV2;
        private System.Windows.Forms.Label lblMinus1;
        private System.Windows.Forms.Label lblSpV1;
        private System.Windows.Forms.Label lblSec2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblSec1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox gbxElectricalTab;
        private System.Windows.Forms.GroupBox gbx_dv;
        private System.Windows.Forms.CheckBox chkUpdate;
        private System.Windows.Forms.CheckBox chkLearn;
        private System.Windows.Forms.Label lblOpen_dv;
        private System.Windows.Forms.Label lblClose_dv;
        private System.Windows.Forms.GroupBox gbxPower;
        private System.Windows.Forms.RadioButton rbReversed;
        private System.Windows.Forms.RadioButton rbNormal;
        private System.Windows.Forms.RadioButton rbPositive;
        private System.Windows.Forms.GroupBox gbxCurrent;
        private System.Windows.Forms.RadioButton rbLPCS;
        private System.Windows.Forms.RadioButton rbCT;
        private System.Windows.Forms.GroupBox gbxLPCS;
        private System.Windows.Forms.GroupBox gbxCT;
        private System.Windows.Forms.Label lblDegrees2;
        private System.Windows.Forms.ComboBox cboPhaseDiff;
        private System.Windows.Forms.Label lblPhaseDiff;
        private System.Windows.Forms.Label lblAmps2;
        private System.Windows.Forms.Label lblMaxCurrent;
        private System.Windows.Forms.Label lblMaxCTLineCur;
        private System.Windows.Forms.Label lbl_ctRatio;
        private System.Windows.Forms.Label lblColon;
        private System.Windows.Forms.ComboBox cbo_ctRatio;
        private System.Windows.Forms.Label lblDegrees1;
        private System.Windows.Forms.Label lblApV;
        private System.Windows.Forms.Label lblAmps1;
        private System.Windows.Forms.Label lblPhaseShiftChar;
        private System.Windows.Forms.Label lblSensorRatio;
        private System.Windows.Forms.Label lblMaxLPCSLineCur;
        private System.Windows.Forms.CheckBox chkHarmonic;
        private System.Windows.Forms.ComboBox cboMaxCur;
        private System.Windows.Forms.ComboBox cboLPCS;
        private System.Windows.Forms.GroupBox gbxVoltage;
        private System.Windows.Forms.Label lblFrequency;
        private System.Windows.Forms.Label lblSecondary;
        private System.Windows.Forms.Label lblPrimary;
        private System.Windows.Forms.ComboBox cboFrequency;
        private System.Windows.Forms.ComboBox cboSecondary;
        private System.Windows.Forms.ComboBox cboPrimary;
        private System.Windows.Forms.GroupBox gbxTimingTab;
        private System.Windows.Forms.GroupBox gbxRackTab;
        private System.Windows.Forms.GroupBox gbxFuseLoss;
        private System.Windows.Forms.RadioButton rbPT;
        private System.Windows.Forms.RadioButton rbCTNeut;
        private System.Windows.Forms.Label lblAmps;
        private System.Windows.Forms.Label lblThreshold;
        private System.Windows.Forms.Label lblNeutral;
        private System.Windows.Forms.Label lblColonNeut;
        private System.Windows.Forms.ComboBox cbo_ctRat;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbBoth;
        private System.Windows.Forms.RadioButton rbClose;
        private System.Windows.Forms.RadioButton rbTrip;
        private System.Windows.Forms.RadioButton rbNeither;
        private System.Windows.Forms.Button butDeleteHoliday;
        private System.Windows.Forms.Button butInsertHoliday;
        private System.Windows.Forms.GroupBox gbxDates;
        private C1FlexGrid flxDates;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox gbxAlgorithmTab;
        private System.Windows.Forms.GroupBox gbxStepEdit;
        private System.Windows.Forms.GroupBox gbxValue;
        private System.Windows.Forms.ComboBox cboValue;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.GroupBox gbxFalse;
        private System.Windows.Forms.RadioButton rbFskip;
        private System.Windows.Forms.RadioButton rbFnext;
        private System.Windows.Forms.RadioButton rbFclose;
        private System.Windows.Forms.RadioButton rbFopen;
        private System.Windows.Forms.GroupBox gbxOperator;
        private System.Windows.Forms.RadioButton rbEqual;
        private System.Windows.Forms.RadioButton rbLess;
        private System.Windows.Forms.RadioButton rbGreater;
        private System.Windows.Forms.GroupBox gbxTrue;
        private System.Windows.Forms.RadioButton rbTtrip;
        private System.Windows.Forms.RadioButton rbTskip;
        private System.Windows.Forms.RadioButton rbTnext;
        private System.Windows.Forms.RadioButton rbTclose;
        private System.Windows.Forms.RadioButton rbTopen;
        private System.Windows.Forms.GroupBox gbxParm;
        private System.Windows.Forms.RadioButton rbDOW;
        private System.Windows.Forms.RadioButton rbTime;
        private System.Windows.Forms.RadioButton rbDate;
        private System.Windows.Forms.RadioButton rbTemp;
        private System.Windows.Forms.RadioButton rbFreq;
        private System.Windows.Forms.RadioButton rbkVAr;
        private System.Windows.Forms.RadioButton rbPower;
        private System.Windows.Forms.RadioButton rbCurrent;
        private System.Windows.Forms.RadioButton rbVoltage;
        private System.Windows.Forms.RadioButton rbVCor;
        private System.Windows.Forms.GroupBox gbxClosed;
        /// <summary>
        /// lblClosed0 to lblClosed9 are copied into lblClosed[0] to lblClosed[9] by zAlgorithmLoad,
        /// so the closed steps can be reached by number.
        /// </summary>
        private System.Windows.Forms.Label lblClosed9;
        private System.Windows.Forms.Label lblClosed8;
        private System.Windows.Forms.Label lblClosed7;
        private System.Windows.Forms.Label lblClosed6;
        private System.Windows.Forms.Label lblClosed5;
        private System.Windows.Forms.Label lblClosed4;
        private System.Windows.Forms.Label lblClosed3;
        private System.Windows.Forms.Label lblClosed2;
        private System.Windows.Forms.Label lblClosed1;
        private System.Windows.Forms.Label lblClosed0;
        private System.Windows.Forms.Button butAddClosed;
        private System.Windows.Forms.Label lblC9;
        private System.Windows.Forms.Label lblC8;
        private System.Windows.Forms.Label lblC7;
        private System.Windows.Forms.Label lblC6;
        private System.Windows.Forms.Label lblC5;
        private System.Windows.Forms.Label lblC4;
        private System.Windows.Forms.Label lblC3;
        private System.Windows.Forms.Label lblC2;
        private System.Windows.Forms.Label lblC1;
        private System.Windows.Forms.Label lblC0;
        private System.Windows.Forms.Label lblCCap;
        private System.Windows.Forms.Button butDelete;
        private System.Windows.Forms.Button butInsert;
        private System.Windows.Forms.Button butEdit;
        private System.Windows.Forms.GroupBox gbxOpen;
        /// <summary>
        /// lblOpen0 to lblOpen9 are copied into lblOpen[0] to lblOpen[9] by zAlgorithmLoad, in the
        /// same index order as the digit in each name.
        /// </summary>
        private System.Windows.Forms.Label lblOpen9;
        private System.Windows.Forms.Label lblOpen8;
        private System.Windows.Forms.Label lblOpen7;
        private System.Windows.Forms.Label lblOpen6;
        private System.Windows.Forms.Label lblOpen5;
        private System.Windows.Forms.Label lblOpen4;
        private System.Windows.Forms.Label lblOpen3;
        private System.Windows.Forms.Label lblOpen2;
        private System.Windows.Forms.Label lblOpen1;
        private System.Windows.Forms.Label lblOpen0;
        private System.Windows.Forms.Button butAddOpen;
        private System.Windows.Forms.Label lblO9;
        private System.Windows.Forms.Label lblO8;
        private System.Windows.Forms.Label lblO7;
        private System.Windows.Forms.Label lblO6;
        private System.Windows.Forms.Label lblO5;
        private System.Windows.Forms.Label lblO4;
        private System.Windows.Forms.Label lblO3;
        private System.Windows.Forms.Label lblO2;
        private System.Windows.Forms.Label lblO1;
        private System.Windows.Forms.Label lblO0;
        private System.Windows.Forms.Label lblOCap;
        private System.Windows.Forms.GroupBox gbxWizardTab;
        private System.Windows.Forms.GroupBox gbxFastTrip;
        private System.Windows.Forms.GroupBox gbxSensor;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.RadioButton rbLoad;
        private System.Windows.Forms.RadioButton rbSource;
        private System.Windows.Forms.GroupBox gbxValues;
        private System.Windows.Forms.Label lblDeg2;
        private System.Windows.Forms.Label lblTempOff;
        private System.Windows.Forms.Label lblDeg1;
        private System.Windows.Forms.Label lblTempOn;
        private System.Windows.Forms.Label lblMilitary2;
        private System.Windows.Forms.Label lblTimeOff;
        private System.Windows.Forms.Label lblMilitary1;
        private System.Windows.Forms.Label lblTimeOn;
        private System.Windows.Forms.Label lblVolt2;
        private System.Windows.Forms.Label lblVoltUnder;
        private System.Windows.Forms.Label lblVolt1;
        private System.Windows.Forms.Label lblVoltOver;
        private System.Windows.Forms.Label lblkVAr2;
        private System.Windows.Forms.Label lblAt;
        private System.Windows.Forms.Label lblkVAr1;
        private System.Windows.Forms.Label lblBank;
        private System.Windows.Forms.GroupBox gbxOveride;
        private System.Windows.Forms.RadioButton rbOdowvolt;
        private System.Windows.Forms.RadioButton rbOvolt;
        private System.Windows.Forms.RadioButton rbOdow;
        private System.Windows.Forms.RadioButton rbOnone;
        private System.Windows.Forms.GroupBox gbxControl;
        private System.Windows.Forms.RadioButton rbCalgorithm;
        private System.Windows.Forms.RadioButton rbCvolt;
        private System.Windows.Forms.RadioButton rbCtimetemp;
        private System.Windows.Forms.RadioButton rbCtemp;
        private System.Windows.Forms.RadioButton rbCtime;
        private System.Windows.Forms.RadioButton rbCkVAr;
        private System.Windows.Forms.Button butAlgUpdate;
        private System.Windows.Forms.SplitContainer spcElectrical;
        private System.Windows.Forms.SplitContainer spcTiming;
        private System.Windows.Forms.SplitContainer spcAlgorithm;
        private System.Windows.Forms.GroupBox gbxConnectedUnit;
        private System.Windows.Forms.Button butSendID;
        private System.Windows.Forms.Panel pnlDNPMaps;
        private System.Windows.Forms.GroupBox gbxDeadband;
        private C1FlexGrid flxDeadband;
        private System.Windows.Forms.GroupBox gbxAnalogMap;
        private System.Windows.Forms.ListBox lstAnalogNA;
        private System.Windows.Forms.ListBox lstAnalogMap;
        private System.Windows.Forms.GroupBox gbxBinaryMap;
        private System.Windows.Forms.ListBox lstBinaryMap;
        private System.Windows.Forms.ListBox lstBinaryNA;
        private System.Windows.Forms.Button butAnalogAdd;
        private System.Windows.Forms.Button butAnalogRemove;
        private System.Windows.Forms.Button butBinaryDown;
        private System.Windows.Forms.Button butBinaryUp;
        private System.Windows.Forms.Button butBinaryAdd;
        private System.Windows.Forms.Button butBinaryRemove;
        private System.Windows.Forms.Button butAnalogDown;
        private System.Windows.Forms.Button butAnalogUp;
        private System.Windows.Forms.Button butLoadDNP;
        private System.Windows.Forms.GroupBox gbxModbus;
        private System.Windows.Forms.Button butSaveDNP;
        private System.Windows.Forms.Label lblModbusBaud;
        private System.Windows.Forms.Label lblModbusAddr;
        private System.Windows.Forms.ComboBox cboModbusBaud;
        private System.Windows.Forms.GroupBox gbxDNP;
        private System.Windows.Forms.Label lblDNPBaud;
        private System.Windows.Forms.Label lblDNPAddr;
        private System.Windows.Forms.ComboBox cboDNPBaud;
        private System.Windows.Forms.CheckBox chkDNPClock;
        private System.Windows.Forms.Button butAddDB;
        private System.Windows.Forms.Label lblUnitID;
        private System.Windows.Forms.Button butSendParms;
        private System.Windows.Forms.RadioButton rbNone;
        private System.Windows.Forms.Button butRefresh;
        private System.Windows.Forms.GroupBox gbxTransformer;
        private System.Windows.Forms.RadioButton rbP2P;
        private System.Windows.Forms.RadioButton rbP2N;
        private System.Windows.Forms.NumericUpDown nudBankSize;
        private System.Windows.Forms.NumericUpDown nudTempOff;
        private System.Windows.Forms.NumericUpDown nudTempOn;
        private System.Windows.Forms.NumericUpDown nudTimeOff;
        private System.Windows.Forms.NumericUpDown nudTimeOn;
        private System.Windows.Forms.NumericUpDown nudVoltUnder;
        private System.Windows.Forms.NumericUpDown nudVoltOver;
        private System.Windows.Forms.NumericUpDown nudCloseAt;
        private System.Windows.Forms.NumericUpDown nudDNPAddr;
        private System.Windows.Forms.NumericUpDown nudModbusAddr;
        private System.Windows.Forms.NumericUpDown nudCloseConst;
        private System.Windows.Forms.NumericUpDown nudCloseMult;
        private System.Windows.Forms.NumericUpDown nudOpenMult;
        private System.Windows.Forms.NumericUpDown nudOpenConst;
        private System.Windows.Forms.NumericUpDown nudRelayFreq;
        private System.Windows.Forms.NumericUpDown nudRelayVolt;
        private System.Windows.Forms.NumericUpDown nudOther;
        private System.Windows.Forms.NumericUpDown nudTemp;
        private System.Windows.Forms.NumericUpDown nudClose;
        private System.Windows.Forms.NumericUpDown nudOpen;
        private System.Windows.Forms.NumericUpDown nud_ctRatio;
        private System.Windows.Forms.NumericUpDown nudThreshold;
        private System.Windows.Forms.NumericUpDown nudNeutral;
        private System.Windows.Forms.NumericUpDown nudPhaseShift;
        private System.Windows.Forms.NumericUpDown nudSensorRatio;
        private System.Windows.Forms.Timer tmrStatus;
        private System.Windows.Forms.Label lblPasscode;
        private System.Windows.Forms.TextBox txtPasscode;
        private System.Windows.Forms.GroupBox gbxTripping;
        private System.Windows.Forms.RadioButton rbDC;
        private System.Windows.Forms.RadioButton rbAC;
        private System.Windows.Forms.NumericUpDown nudChangeTo;
        private System.Windows.Forms.Label lblNA;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblPhPh;
        private System.Windows.Forms.NumericUpDown nudRetryDly;
        private System.Windows.Forms.Label lblRetryDly;
        private System.Windows.Forms.NumericUpDown nudNotifyDly;
        private System.Windows.Forms.Label lblNotifyDly;
        private System.Windows.Forms.NumericUpDown nudUnsolAddr;
        private System.Windows.Forms.Label lblUnsolAddr;
        private System.Windows.Forms.NumericUpDown nudMinEvents;
        private System.Windows.Forms.Label lblMinEvents;
        private System.Windows.Forms.NumericUpDown nudAIclass;
        private System.Windows.Forms.Label lblAIclass;
        private System.Windows.Forms.NumericUpDown nudBIclass;
        private System.Windows.Forms.Label lblBIclass;
        private System.Windows.Forms.CheckBox chkUnsol;
        private System.Windows.Forms.ToolTip tipScada;
        private System.Windows.Forms.Button butSendParmsElec;
        private System.Windows.Forms.Button butSendParmsTiming;
        private System.Windows.Forms.Button butSendParmsAlg;
        private System.Windows.Forms.Button butSendParmsScada;
        private System.Windows.Forms.Button butEditCancel;
        private System.Windows.Forms.Label lblBinaryNotMapped;
        private System.Windows.Forms.Label lblBinaryMapped;
        private System.Windows.Forms.Label lblAnalogNotMapped;
        private System.Windows.Forms.Label lblAnalogMapped;
        private System.Windows.Forms.CheckBox chkFuseLO;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private System.Windows.Forms.SaveFileDialog dlgSave;
        private System.Windows.Forms.Button butLoadDNPDefaults;
        private System.Windows.Forms.RadioButton rbNoSensor;
        private System.Windows.Forms.Label lblIndicates;
        private System.Windows.Forms.Label lblRed;
        private System.Windows.Forms.ToolTip tipAlgorithm;
        private System.Windows.Forms.PictureBox picSensor;
        private System.Windows.Forms.Timer tmrDraw;
        private System.Windows.Forms.RadioButton rbCfastV;
        private System.Windows.Forms.NumericUpDown nudFallback;
        private System.Windows.Forms.Label lblFB_Min;
        private System.Windows.Forms.Label lblFallback;
        private System.Windows.Forms.GroupBox gbxTHD;
        private System.Windows.Forms.Label lblTHD;
        private System.Windows.Forms.NumericUpDown nudTHD;
        private System.Windows.Forms.RadioButton rbVoltageFreqFastTrip;
        private System.Windows.Forms.RadioButton rbVoltageFastTrip;
        private System.Windows.Forms.RadioButton rbNoFastTrip;
        private System.Windows.Forms.Label lblDelay;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.RadioButton rbCtemptime;
        #endregion

        /// <summary>
        /// Builds the indexable label arrays for the open and closed step lists, then shows the
        /// algorithm values. The arrays are filled first, so all ten slots of each are set before
        /// zShowAlgorithmValues is called.
        /// </summary>
        private void zAlgorithmLoad() {
            // The slot index matches the digit in the control name, e.g. lblOpen[3] is lblOpen3.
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

            // Filled in the same 0–9 order as the open labels, so a step number means the same
            // slot in both arrays.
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

            // Runs last, after both arrays are complete.
            zShowAlgorithmValues();
        }

        #region Small routines
        /// <summary>
        /// Prepares the step editor for the current step. It widens the tab, hides the second split
        /// panel, and sets the parameter buttons' visibility and positions. It then chooses open or
        /// closed outcome wording from tp, resets the value and operator controls to their
        /// defaults, and lets the parameter switch override them. Finally it checks the buttons
        /// that match the step's operator, true and false codes.
        /// </summary>
        private void zSetEdit() {
            // Edit layout: the group box takes the EDIT width and the split container the SPLIT_E
            // width, with Panel2 collapsed so only the editing side shows.
            gbxAlgorithmTab.Width          = EDIT;
            spcAlgorithm.Panel2Collapsed = true;
            spcAlgorithm.Width           = SPLIT_E;

            // vt2 is the inverse of vt2This(). When it is false, the current, power and kVAr
            // choices are hidden.
            bool vt2 = !vt2This();

            rbCurrent.Visible = vt2;
            rbPower  .Visible = vt2;
            rbkVAr   .Visible = vt2;

            // Stacks frequency, temperature, date, time and day-of-week 17 pixels apart. With all
            // buttons shown they sit at 103, 120, 137, 154 and 171. With the three buttons hidden
            // the stack starts at 52, giving 52, 69, 86, 103 and 120. This closes the 51-pixel
            // gap, which is 3 × 17, left by the hidden buttons.
            int cd = 103;
            if (!vt2) {
                cd = 52;
            }

            // move 'freq' and lower to where belongs
            rbFreq.Top = cd; cd += 17;
            rbTemp.Top = cd; cd += 17;
            rbDate.Top = cd; cd += 17;
            rbTime.Top = cd; cd += 17;
            rbDOW .Top = cd;

            // Cleared before any control is changed, and set true again only at the end of the
            // method.
            changeAlgOK = false;
            // The same buttons are relabeled for each kind of step. For an open step, "Stay Open"
            // and "Close" describe staying or switching, and for a closed step the wording is
            // reversed.
            if (tp == OPEN) {
                gbxStepEdit.Text = "Edit Open Step #" + System.Convert.ToString(ex);
                rbTopen .Text    = "Stay Open";
                rbTclose.Text    = "Close";

                rbFopen .Text    = "Stay Open";
                rbFclose.Text    = "Close";

                // rbTtrip keeps code 4 in both cases; only its caption changes between "Fast
                // Close" and "Fast Trip".
                rbTtrip.Text     = "Fast Close";
                rbTtrip.Visible  = true;
            }
            else {
                gbxStepEdit.Text = "Edit Closed Step #" + System.Convert.ToString(ex);
                rbTopen .Text    = "Open";
                rbTclose.Text    = "Stay Closed";

                rbFopen .Text    = "Open";
                rbFclose.Text    = "Stay Closed";

                rbTtrip .Text    = "Fast Trip";
                rbTtrip .Visible = true;
            }

            // Default value controls: a text box with a unit label. Only the DOW case switches to
            // the combo box.
            cboValue          .Visible = false;
            txtValue          .Visible = true;
            lblValue          .Visible = true;

            // Default operator wording with only greater and less offered. KVAR, DATE, TIME and
            // DOW override this, and the last three also show rbEqual.
            gbxOperator.Text = "Is";
            rbGreater  .Text = "greater than";
            rbLess     .Text = "less than";
            rbEqual    .Visible = false;

            // The parameter code picks the radio button and how step[2] (the VALU slot) is shown.
            // A code with no case here, such as FUSE, leaves the parameter buttons and txtValue as
            // they were.
            switch (step[PARM]) {
                case VOLT:
                    rbVoltage .Checked = true;
                    // Volts are stored in tenths: a stored 1205 shows as "120.5".
                    txtValue  .Text    = (Convert.ToDouble(step[2]) / 10.0).ToString("0.0");
                    lblValue  .Text    = "Volts";
                    break;
                case CUR:
                    rbCurrent .Checked = true;
                    txtValue  .Text    = step[2].ToString();
                    lblValue  .Text    = "Amps";
                    break;
                case KW:
                    rbPower   .Checked = true;
                    txtValue  .Text    = step[2].ToString();
                    lblValue  .Text    = "kW";
                    break;
                case KVAR:
                    rbkVAr    .Checked = true;
                    txtValue  .Text    = step[2].ToString();
                    // The sign of the stored kVAr chooses the label: -150 shows "(Lead)", while 0
                    // and positive values show "(Lag)".
                    if (step[2] < 0) {
                        lblValue.Text  = "(Lead)";
                    }
                    else {
                        lblValue.Text  = "(Lag)";
                    }
                    // For kVAr the operator reads as "Is more lagging than" or "Is more leading
                    // than", while still using the same greater and less codes.
                    gbxOperator.Text = "Is more";
                    rbGreater  .Text = "lagging than";
                    rbLess     .Text = "leading than";
                    break;
                case FREQ:
                    rbFreq    .Checked = true;
                    // Frequency is stored in hundredths: a stored 6000 shows as "60.00".
                    txtValue  .Text    = (Convert.ToDouble(step[2]) / 100.0).ToString("0.00");
                    lblValue  .Text    = "Hz";
                    break;
                case TEMP:
                    rbTemp    .Checked = true;
                    txtValue  .Text    = step[2].ToString();
                    lblValue  .Text    = "Deg F";
                    break;
                case DATE:
                    rbDate    .Checked = true;
                    txtValue  .Text    = step[2].ToString();
                    // Dates are stored as an integer in MMDD form, so leading zeros drop out. July
                    // 4 is stored as 704 and shown as "704".
                    lblValue  .Text    = "MMDD";

                    rbGreater .Text    = "after";
                    rbLess    .Text    = "before";
                    rbEqual   .Text    = "exactly"; rbEqual.Visible = true;
                    break;
                case TIME:
                    rbTime    .Checked = true;
                    txtValue  .Text    = step[2].ToString();
                    lblValue  .Text    = "HHMM";

                    rbGreater .Text    = "past";
                    rbLess    .Text    = "before";
                    rbEqual   .Text    = "exactly"; rbEqual.Visible = true;
                    break;
                case DOW:
                    rbDOW     .Checked = true;
                    // After cboValue is filled with the day list, the stored value is used as an
                    // index into its Items. An index outside that list makes the Items indexer
                    // throw ArgumentOutOfRangeException.
                    zStuffValues(8);                                                    // STUFF_DAYS_OF_WEEK;
                    cboValue  .Text    = cboValue.Items[step[2]].ToString();
                    txtValue  .Visible = false;
                    lblValue  .Visible = false;

                    rbGreater .Text    = "past";
                    rbLess    .Text    = "before";
                    rbEqual   .Text    = "exactly"; rbEqual.Visible = true;
                    break;
                case VCOR:
                    rbVCor    .Checked = true;
                    txtValue  .Text    = (Convert.ToDouble(step[2]) / 10.0).ToString("0.0");
                    lblValue  .Text    = "Volts";
                    break;
            }
            // Operator codes: 0 is greater, 1 is less, and any other number checks rbEqual.
            switch (step[OPER]) {
                case 0: rbGreater.Checked = true; break;
                case 1: rbLess   .Checked = true; break;
                default: rbEqual.Checked  = true; break;
            }

            // A TRUE code outside 0–4 checks no button here, so the button checked earlier in that
            // group stays checked.
            switch (step[TRUE]) {
                case 0: rbTopen .Checked = true; break;
                case 1: rbTclose.Checked = true; break;
                case 2: rbTnext .Checked = true; break;
                case 3: rbTskip .Checked = true; break;
                case 4: rbTtrip .Checked = true; break;
            }

            // Only 0–3 are recognised for the false branch. Any other code leaves the group's
            // previous selection in place.
            switch (step[FALS]) {
                case 0: rbFopen .Checked = true; break;
                case 1: rbFclose.Checked = true; break;
                case 2: rbFnext .Checked = true; break;
                case 3: rbFskip .Checked = true; break;
            }
            // Set only after every control reflects the step.
            changeAlgOK = true;
        }

        /// <summary>
        /// Writes the editor's choices back into step: the operator, true and false codes from the
        /// checked radio buttons, and the value scaled to match its parameter. It does not set
        /// step[PARM]; the existing step[PARM] decides how the value is parsed, so it must already
        /// hold the intended parameter before this runs.
        /// </summary>
        private void zFetchEdit() {
            // If no operator button is checked, step[OPER] keeps its old value. The same holds for
            // the two outcome groups below.
            if (rbGreater.Checked) {
                step[OPER] = 0;
            }
            else if (rbLess  .Checked) {
                step[OPER] = 1;
            }
            else if (rbEqual .Checked) {
                step[OPER] = 2;
            }

            // Same code numbers that zSetEdit uses to check these buttons, so a step round-trips
            // unchanged.
            if (rbTopen .Checked) {
                step[TRUE] = 0;
            }
            else if (rbTclose.Checked) {
                step[TRUE] = 1;
            }
            else if (rbTnext .Checked) {
                step[TRUE] = 2;
            }
            else if (rbTskip .Checked) {
                step[TRUE] = 3;
            }
            else if (rbTtrip .Checked) {
                step[TRUE] = 4;
            }

            // The false branch only maps 0–3. There is no trip button in this group.
            if (rbFopen.Checked) {
                step[FALS] = 0;
            }
            else if (rbFclose.Checked) {
                step[FALS] = 1;
            }
            else if (rbFnext.Checked) {
                step[FALS] = 2;
            }
            else if (rbFskip.Checked) {
                step[FALS] = 3;
            }

            // Scaling mirrors zSetEdit's display: multiply back to tenths or hundredths, or take
            // the integer directly.
            switch (step[PARM]) {
                case VOLT: case VCOR: // volt, volt correction factor
                    step[VALU] = Convert.ToInt32(Convert.ToDouble(txtValue.Text) * 10);
                    break;
                case FREQ:      // freq
                    // "59.95" × 100 can come out a hair under 5995 in floating point; rounding
                    // still stores 5995.
                    step[VALU] = Convert.ToInt32(Convert.ToDouble(txtValue.Text) * 100);
                    break;
                case DOW: case FUSE:
                    // Only the first character of the combo text is parsed. A selection whose text
                    // starts with "3" stores 3, and text starting with a non-digit throws
                    // FormatException.
                    step[VALU] = Convert.ToInt32(cboValue.Text.Substring(0, 1));
                    break;
                default:
                    // Convert.ToInt32(string) accepts whole numbers only. "0704" stores 704, while
                    // "12.5" or an empty box throws FormatException.
                    step[VALU] = Convert.ToInt32(txtValue.Text);
                    break;
            }
        }
        #endregion

    }
}
