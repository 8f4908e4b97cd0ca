/*
 * Draws a capacitor bank control's front panel onto a bitmap and lets the mouse work its knob,
 * push button and toggle switches. The sliders, combo boxes and numeric boxes beside the panel set
 * line voltage, current, power and power factor, and those values are pushed into the shared sim
 * object. The knob steps modval, or the screen number disp, through zTwiddle. The push button goes
 * through zButton, which stores modval into sim for the screen being left, moves disp on and loads
 * the next screen's stored value into modval. tmrSec calls zOneSec on every tick. Once per
 * wall-clock second zOneSec reads the three phase switch pictures, runs the condition tables in
 * zAlgorithm when in automatic mode, redraws the LCD and calls sim.zTimeOut. On every tick it also
 * animates the progress bars of a switch operation. Every drawing helper paints through g onto
 * imgMain and reassigns picSim.Image, so the constructor must create the bitmaps before tmrStart's
 * first tick paints the panel.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace VAr_Min_Companion_Software
{
	/// <summary>
	/// All panel state lives in fields shared by the handlers: disp selects the screen, modval
	/// holds the value being edited on it, and topval is the first menu entry visible on the LCD.
	/// </summary>
	public class frmSimulator: Form
	{
# region Constants

	/// <summary>
	/// At 99, PWR_ON lies outside every screen number, and zTwiddle ignores the knob on it;
	/// zOneSec's waiting countdown moves it to SPLASH.
	/// </summary>
	const int  PWR_ON=99;

	/// <summary>
	/// Real-time screens are 0 to 7, below CONFIG; zButton uses disp&lt;CONFIG to tell them from
	/// setup screens. zTwiddle steps disp through them, going only forward from SPLASH and only
	/// back from STATUS.
	/// </summary>
	const int  SPLASH=0, ELEC1=1, ELEC2=2, POWER=3, LINE=4, BANK=5, TEMP=6, STATUS=7;

	const int  CONFIG=8;     // config menu
	/// <summary>
	/// Several names share a number (HARDWARE and XFMER, WIZARD and CONTRL, SCADA and MBADDR,
	/// ALGORITHM and ALGOPN), so a group's name is its first screen. Inside a group zButton moves
	/// on with disp++, so screens must stay numbered in the order they are visited, e.g. XFMER 9
	/// then SENSOR 10 then SENPOS 11.
	/// </summary>
	const int  HARDWARE=9;   // harware menu
	const int  XFMER=9;      // xfmer phasing menu
	const int  SENSOR=10;    // sensor type menu
	const int  SENPOS=11;    // sensor reference menu
	const int  SENORIEN=12;  // sensor phasing menu
	const int  CAPVAL=13;    // capacitor value
	const int  VPRIM=14;     // primary voltage
	const int  IRANGE=15;    // capacitor current sensor range
	const int  NTYPE=16;     // neutral type
	const int  NRATIO=17;    // neutral ratio
	const int  RACK=18;      // rack sensing wires present
	const int  OPTIME=19;    // switch operation time
	const int  DCTRIP=20;    // dc trip yes/no
	const int  WIZARD=21;    // wizard
	const int  CONTRL=21;    // control
	const int  WITH=22;      // with dow/voltage
	const int  HYST=23;      // hysteresis
	const int  VORIDE=24;    // voltage override
	const int  VURIDE=25;    // voltage underide
	const int  TIMEON=26;    // on/off times
	const int  TIMOFF=27;    // on/off times
	const int  TEMPON=28;    // on/off temperatures
	const int  TMPOFF=29;    // off/on temperatures
	const int  TMPLAG=30;    // indoor temperature lag
	const int  DELAY=31;     // transient delay
	const int  DVMULT=32;    // dV multiplier
	const int  NTHRSH=33;    // neutral threshold
	const int  AOSCOK=34;    // anti-osc enable
	const int  RLYOK=35;     // trip relaying enable
	const int  SCADA=36;     // scada menu
	const int  MBADDR=36;    // modbus addr menu
	const int  MBBAUD=37;    // modbus baud menu
	const int  DNADDR=38;    // dnp addr menu
	const int  DNBAUD=39;    // dnp baud menu
	const int  DNPCLK=40;    // dnp clock menu
	const int  LTBAUD=41;    // laptop baud menu
	const int  DATE=43;      // date/time
	const int  ALGORITHM=45; // algorithm
	const int  ALGOPN=45;    // algorithm open
	const int  ALGCLS=46;    // algorithm closed
	const int  EVENT=47;     // view events
	const int  TEST=48;      // test
	const int  TESTOK=49;    // test ok

	/// <summary>
	/// zAlgorithm compares the final directive with these: on the open table a directive of 1
	/// schedules a close, and on the closed table a directive of 0 schedules an open.
	/// </summary>
	const int  P_TO_N=0, P_TO_P=1;

	const int  LP_FILT=65, LP_DIFF=14;

	const int LINDSEY=0, FP_NEW=1, FP_OLD=2, GEN_LP=3;

	/// <summary>
	/// CTL_ values are stored in sim.wizControl and are controlMenu indexes minus one (zWith shows
	/// controlMenu[wizControl+1]); zButton's WITH and VURIDE cases branch on them to pick the next
	/// wizard screen.
	/// </summary>
	const int CTL_KVAR=0, CTL_TIME=1, CTL_TEMP=2, CTL_TMTP=3, CTL_VOLT=4, CTL_ALG=5;
	/// <summary>
	/// WTH_ values are stored in sim.wizWith and are withMenu indexes minus one; on HYST, None and
	/// Day of Week jump straight to DELAY, skipping the voltage screens.
	/// </summary>
	const int WTH_NONE=0, WTH_DOWK=1, WTH_VOLT=2, WTH_DWVL=3;
	/// <summary>
	/// ALG_NO (255) is also the value rbClosed_CheckedChanged gives sim.capSwitch for a closed
	/// bank. ALG_ONLY (0) is both the automatic value of man_switch and the algTwiddle value that
	/// turns the control screen into the override code screen.
	/// </summary>
	const int ALG_NO=255, ALG_ONLY=0, ALG_OK=1, ALG_CODE=123;
	/// <summary>
	/// Bit flags in sim.operation.timer_flags; only ANTI_OSC_DIS (4) is set or cleared in this
	/// form, by the AOSCOK step of zButton.
	/// </summary>
	const int  POST_TRIP_10=1, RTN_TO_AUTO=2, ANTI_OSC_DIS=4, VCOR_LEARN=8;
	const int TIMERS=12;
	/// <summary>
	/// Indexes into sim.timer; TIMERS gives the count, 12.
	/// </summary>
	const int T_SW_FAIL=0, T_RTN_AUTO=1, T_SELF_TST=2, T_SWITCH_OP=3, T_ANTI_OSC=4, T_OP_DELAY=5,
	          T_OSC_WD=6, T_VCOR=7, T_BLEEDOFF=8, T_DISPLAY=9, T_AD_RESET=10, T_MALF=11;

#endregion

#region Components

		internal PictureBox picSim;
		/// <summary>
		/// Repeats one knob step per tick while the left button is held; zKnob shortens its
		/// interval the farther the pointer is from the knob's center.
		/// </summary>
		internal Timer tmrKnob;
		internal Timer tmrSec;
		/// <summary>
		/// 300 ms one-shot delay between pressing beside the knob and the start of continuous
		/// rotation.
		/// </summary>
		internal Timer tmrKnobHold;
		/// <summary>
		/// 1500 ms one-shot; if it fires before the mouse is released, the press becomes a long
		/// press (zButtonHold) rather than a click (zButton).
		/// </summary>
		internal Timer tmrHold;
		/// <summary>
		/// txtFont, txtSize and chkBold are read on every zDrawLCD and zDrawCursor call, so editing
		/// them changes the LCD font at the next redraw.
		/// </summary>
		internal TextBox txtFont;
		internal TextBox txtSize;
		internal CheckBox chkBold;
		/// <summary>
		/// One-shot timer that paints the panel after the constructor has finished.
		/// </summary>
		internal Timer tmrStart;
		/// <summary>
		/// Returns the spring-loaded close/trip switch to center 300 ms after it is pushed.
		/// </summary>
		internal Timer tmrMomentary;
		internal Timer tmrAutoBlink;

#endregion

#region Drawing parameters

	const int bdr=15;
	/// <summary>
	/// The panel outline is a 600-pixel square with 80-pixel corners cut off, offset by the
	/// 15-pixel border: ul and st come to 95, ur and sb to 535, bt and rt to 615.
	/// </summary>
	const int wid=600, oct=80, tp=bdr, lf=bdr;
	const int ul=oct+bdr, ur=wid-oct+bdr, st=oct+bdr, sb=wid-oct+bdr, bt=wid+bdr, rt=wid+bdr;
	/// <summary>
	/// m_ bounds the grey display module (175 to 275 down, 245 to 580 across) and d_ the LCD bezel
	/// inside it (185, 265, 260, 450).
	/// </summary>
	const int m_tp=175, m_bt=275, m_lf=245, m_rt=580, m_ch=6;
	const int d_tp=m_tp+10, d_bt=m_bt-10, d_lf=m_lf+15, d_rt=450;
	/// <summary>
	/// s_ is the LCD glass inset by bdr/5=3 pixels from the bezel: top 188, bottom 262, left 263,
	/// right 447; zDrawLCD, zDrawCursor and the mouse hit test on the glass all use these.
	/// </summary>
	const int s_bd=bdr/5, s_tp=s_bd+d_tp, s_bt=d_bt-s_bd, s_lf=d_lf+s_bd, s_rt=d_rt-s_bd;

	/// <summary>
	/// Box behind the LED and toggle switch row: 285 to 365 down, 245 to 395 across.
	/// </summary>
	const int c_tp=m_tp+110, c_bt=m_bt+90, c_lf=m_lf, c_rt=395;

	/// <summary>
	/// Knob center at x 515 (k_ch) and y 225 (k_cv), radius 17; the mouse hit areas in
	/// picSim_MouseDown and zKnob are measured from this center.
	/// </summary>
	const int k_cv=225, k_ch=515, k_rd=17;

	/// <summary>
	/// l_cv=325 is the row of LEDs and toggles; l_sm=300 is the auto/manual toggle and l_so=340 the
	/// close/trip toggle.
	/// </summary>
	const int l_cv=k_cv+100, l_la=k_cv+50, l_sm=k_cv+75, l_so=k_ch-175, l_ls=l_cv+40;

	/// <summary>
	/// Corners of the L-shaped connector plate: p_tp 445, p_md 515, p_lf 225, p_mr 441, p_rt 525,
	/// p_bt 595.
	/// </summary>
	const int p_tp=m_bt+170, p_md=k_ch, p_lf=k_cv, p_mr=p_md-74, p_rt=p_md+10, p_bt=p_tp+150;

	const int f_cv=m_bt+290, f_10=k_cv+55, f_01=k_ch-185, f_ln=f_10+100, f_nu=f_01+100, f_cu=f_ln+100;

	/// <summary>
	/// USB port drawn as a 30-pixel square at (468,475) with 5-pixel chamfers on its top corners.
	/// </summary>
	const int u_wd=30, u_cf=5, u_lf=468, u_rt=u_lf+u_wd, u_tp=475, u_bt=u_tp+u_wd;

	const int logox=5, logoy=-12;

#endregion

#region Local variables

	/// <summary>
	/// Keeps the MouseDown arguments so tmrKnobHold_Tick can replay them through zKnob after the
	/// hold delay.
	/// </summary>
	private MouseEventArgs esave;

	/// <summary>
	/// imgMain holds the whole panel; imgClosed and imgOpen are the two phase switch pictures,
	/// drawn once and shared by all three picture boxes.
	/// </summary>
	private Image imgMain;
	private Image imgClosed;
	private Image imgOpen;
	/// <summary>
	/// g draws on imgMain, gc on imgClosed and go on imgOpen; every panel helper draws through g.
	/// </summary>
	private Graphics g;
	private Graphics gc;
	private Graphics go;

#region Wizard variables

#region Physical parameters

	/// <summary>
	/// Three-phase totals derived by zMath or zReverseMath: kVA is 3 × current × kV, where kV is
	/// voltage × voltage_ratio / 1000.
	/// </summary>
	private double voltage=0, vCor=0, kV=0, current=0, kVA=0, kW=0, kVAr=0, pf=0;
	private double cap_kVAr=0, load_kVAr=0;
	/// <summary>
	/// Voltage rise from nud_dV, applied by zMath only while rbClosed is checked.
	/// </summary>
	private double dV=0;
	/// <summary>
	/// Only read by zMath, to pick whether vCor subtracts the open delta or adds the close delta.
	/// </summary>
	private bool   switches=false;
	/// <summary>
	/// voltage_max and voltage_min are the voltage at the top and bottom of vscVoltage's 0 to 1000
	/// range; voltage_ratio is replaced by zMath from cboPrimary.
	/// </summary>
	private double voltage_max=140, voltage_min=89.5, current_max=200, voltage_ratio=60;
	/// <summary>
	/// Full scale of the kW and kVAr sliders, recomputed by zMax_kW on every zMath.
	/// </summary>
	private double kW_max=5000;
	/// <summary>
	/// Set while zParameterChange or zPowerChange runs, so a handler raised while the other is
	/// moving sliders returns without recalculating.
	/// </summary>
	private bool calculating=false;

#endregion

 #region Menu Items

	/// <summary>
	/// Entry 0 is the title. zMenu marks the selection by replacing an entry's first character, so
	/// entries start with a pad character that can be lost. zButton's CONFIG case maps selections 1
	/// to 6 to screens; 0 (Back) and 7 (RealTime) return to lastRealtime.
	/// </summary>
	private string[] configMenu=new string[]
	 {  "**** Config ****",
		"      Back",
		"    Hardware",
		"     Wizard",
		"     SCADA",
		"   Date/Time",
		"   Algorithm",
		"   Operations",
		"    RealTime"
	 };
	/// <summary>
	/// Used with zEitherOr: a four-entry list shows its second line on row 1 and the two options on
	/// rows 2 and 3, with modval 0 or 1.
	/// </summary>
	private string[] xformerMenu=new string[]
	 {  "Xformer Primary",
		" ",
		"  Phase-Neutral",
		"  Phase-Phase"
	 };
	private string[] sensorMenu=new string[]
	 {  "LP Sensor Type",
		"  Lindsey M-Core",
		"  FshrPierce x7A",
		"  FshrPierce x1A"
	 };
	private string[] positionMenu=new string[]
	 {  "Sensor Position",
		"Relative to Bank",
		"  Source Side",
		"  Load Side"
	 };
	private string[] phasingMenu=new string[]
	 {  "Current Phasing",
		"  Auto-Correct",
		"  Standard",
		"  Reversed"
	 };
	/// <summary>
	/// Sixteen ranges in 90 A steps; modval 0 to 15 is stored in sim.curRange and
	/// sim.operation.current_gain.
	/// </summary>
	private string[] rangeMenu=new string[]
	 {  "  Current Range",
		"  0 - 180 Amps",
		"  0 - 270 Amps",
		"  0 - 360 Amps",
		"  0 - 450 Amps",
		"  0 - 540 Amps",
		"  0 - 630 Amps",
		"  0 - 720 Amps",
		"  0 - 810 Amps",
		"  0 - 900 Amps",
		"  0 - 990 Amps",
		"  0 - 1080 Amps",
		"  0 - 1170 Amps",
		"  0 - 1260 Amps",
		"  0 - 1350 Amps",
		"  0 - 1440 Amps",
		"  0 - 1530 Amps"
	 };
	private string[] ntypeMenu=new string[]
	 {  "Cap Fuse Sensing",
		"  No Sensing",
		"  CT (Gnd Y)",
		"  PT (UnGnd Y)"
	 };
	private string[] rackMenu=new string[]
	 {  "Status Sensing",
		"  No Sensing",
		"  Trip Wire",
		"  Close Wire",
		"  Both Wires"
	 };
	private string[] dcacTripMenu=new string[]
	 {  "Switch Operation",
		"Open Control",
		"  AC Trip",
		"  DC Trip"
	 };
	private string[] controlMenu=new string[]
	 {  "Primary Control",
		"  kVAr",
		"  Time",
		"  Temperature",
		"  Time & Temp",
		"  Voltage"
	 };
	private string[] withMenu=new string[]
	 {  "Override",
		"  None",
		"  Day of Week",
		"  Voltage",
		"  DOW & Voltage"
	 };
	private string[] antiOscMenu=new string[]
	 {  "Anti Oscillation",
		"         Inhibit",
		"  Active",
		"  Inactive"
	 };
	private string[] dcTripMenu=new string[]
	 {  "Use Volts & Freq",
		"     for DC Trip",
		"  No",
		"  Yes"
	 };
	/// <summary>
	/// Entry 0 is overwritten with the right title by zDisplay before each use, because three baud
	/// screens share this array.
	/// </summary>
	private string[] baudMenu=new string[]
	 {  " ",
		"  1200",
		"  2400",
		"  4800",
		"  9600",
		"  19200",
		"  38400",
		"  57600",
		"  115200"
	 };
	private string[] dnpclkMenu=new string[]
	 {  "DNP Clock Source",
		" ",
		"  Internal RTC",
		"  SCADA Master"
	 };
	/// <summary>
	/// algParm is indexed by parm_number (0 to 9), algCond by condition (0 to 2) and algOp by a
	/// directive (0 to 4) in zDrawAlgStep.
	/// </summary>
	private string[] algParm=new string[]
	 {  " Volt ", " Cur  ", " kW   ", " kVAr ", " Freq ", " Temp ", " Date ", " Time ", " DOW  ", " VCor "
	 };
	private string[] algCond=new string[]
	 {  ">", "<", "="
	 };
	private string[] algOp=new string[]
	 {  "O", "C", "N", "S", "T"
	 };
	/// <summary>
	/// Indexed by the high nibble of an event's type in zDrawEvent, after that switch has taken 10
	/// to 15.
	/// </summary>
	private string[] ev_parm=new string[]
	 {  "Voltage", "Current", "kW     ", "kVAr   ", "Freqncy", "Temp   ", "Date/Tm", "Weekday", "V-Cor  ", "Cap Fus", "Externa", "SCADA  ", "Malfunc", "Manual "
	 };
	/// <summary>
	/// zDrawEvent indexes this with bits 2 and 3 of an event type, so its reads stay within entries
	/// 0 to 3.
	/// </summary>
	private string[] ev_cause=new string[]
	 {  "--", "Hi", "Lo", "On", "--", "Af", "Bf", "At"
	 };
	/// <summary>
	/// zDrawEvent indexes this with type&amp;0x03, so its reads stay within entries 0 to 3.
	/// </summary>
	private string[] ev_op=new string[]
	 {  "Close     ", "Open      ", "Close Fail", "Open Fail ", "Fast Trip ", "          ", "FTrip Fail"
	 };

#endregion

#endregion

	/// <summary>
	/// disp starts on the power-on screen. lastRealtime remembers the real-time screen that was
	/// left, so Config can return to it.
	/// </summary>
	private int disp=PWR_ON, modval=0, topval=0, lastRealtime=0;
	/// <summary>
	/// -1 hides the cursor; otherwise it is a character position on the 16-column LCD, e.g. 25 is
	/// row 1, column 9.
	/// </summary>
	private int cursor=-1;
	/// <summary>
	/// Copies of the four LCD rows, rebuilt on every zDisplay and appended to display.txt when the
	/// glass is clicked.
	/// </summary>
	private string[] printLine=new string[4];

	/// <summary>
	/// Angle of the knob's indicator dot, in degrees from straight down toward the right; 90 puts
	/// it right of center. knobDir is +1, -1 or 0.
	/// </summary>
	private double knobAngle=90;
	private int knobDir=0;

	/// <summary>
	/// Last wall-clock second handled. tmrSec ticks faster than once a second (the designer leaves
	/// its interval at the default), so zOneSec uses this to do its per-second work once.
	/// </summary>
	private int sec=0;
	/// <summary>
	/// Seconds left on the power-on screen: 3 at start, and 5 after a long press on the first
	/// Electrical screen.
	/// </summary>
	private int waiting=3;
	/// <summary>
	/// 1 for close and 2 for trip, set by the close/trip toggle in manual mode and consumed once by
	/// zOneSec.
	/// </summary>
	private int key=0;
	/// <summary>
	/// Calls of zOneSec to wait after a switch operation before the progress bars are reset.
	/// </summary>
	private int barDelay=0;
	private int shortCount=0;  // short led flash counter
	private bool reHit=false;  // re-operation test for blink purposes
	private bool shortBlink=false;  // define the result after short led blink

	/// <summary>
	/// Set when the auto/manual toggle goes to manual, so zOneSec clears the pending flag and two
	/// timers once on its next pass.
	/// </summary>
	private bool switch2man=false;
	/// <summary>
	/// Closed state of each phase picture A, B, C; swStatus counts how many are closed.
	/// </summary>
	private bool[] switchStatus=new bool[3];
	private int swStatus=0;
	/// <summary>
	/// True for a second in which one or two phases, but not all or none, are closed.
	/// </summary>
	private bool malfunction=false;

# region Display Elements

	/// <summary>
	/// Octagon vertices, closing on the first point; (sb,bt) works because sb and rt are both 535
	/// and 615.
	/// </summary>
	private Point[] outline=new Point[]
	 {  new Point(ul,lf),
		new Point(ur,lf),
		new Point(rt,st),
		new Point(rt,sb),
		new Point(sb,bt),
		new Point(ul,bt),
		new Point(lf,sb),
		new Point(lf,st),
		new Point(ul,lf)
	 };
	/// <summary>
	/// USB outline with chamfered top corners, u_cf=5 pixels deep.
	/// </summary>
	private Point[] usb=new Point[]
	 {  new Point(u_lf,u_tp+u_cf),
		new Point(u_lf+u_cf,u_tp),
		new Point(u_rt-u_cf,u_tp),
		new Point(u_rt,u_tp+u_cf),
		new Point(u_rt,u_bt),
		new Point(u_lf,u_bt),
		new Point(u_lf,u_tp+u_cf)
	 };
	/// <summary>
	/// Four white polygons forming the logo inside the 90-pixel square drawn at (190,20).
	/// </summary>
	private Point[] logo1=new Point[]
	 {  new Point(207,54),
		new Point(220,36),
		new Point(220,42),
		new Point(210,55),
		new Point(207,54)
	 };
	private Point[] logo2=new Point[]
	 {  new Point(220,36),
		new Point(240,71),
		new Point(240,76),
		new Point(220,42),
		new Point(220,36)
	 };
	private Point[] logo3=new Point[]
	 {  new Point(207,54),
		new Point(210,55),
		new Point(229,89),
		new Point(229,95),
		new Point(207,54)
	 };
	private Point[] logo4=new Point[]
	 {  new Point(229,89),
		new Point(240,76),
		new Point(240,71),
		new Point(262,43),
		new Point(262,54),
		new Point(229,95),
		new Point(229,89)
	 };

	private Color bkg=Color.FromArgb(0,96,156);

	private Pen px=Pens.White;
	private Pen pg=Pens.LightGray;
	/// <summary>
	/// 3-pixel white pen for bezel edges and the connector outline.
	/// </summary>
	private Pen pw=new Pen(Color.White,3);
	private Pen pb=Pens.Black;

	private Brush bx=new SolidBrush(Color.FromArgb(0,95,140));
	private Brush bxx=Brushes.SteelBlue;
	private Brush blg=Brushes.LightGray;
	private Brush bsv=Brushes.Silver;
	private Brush byq=Brushes.YellowGreen;
	private Brush bbk=Brushes.Black;
	private Brush bda=Brushes.DarkGoldenrod;
	private Brush bla=Brushes.LightGoldenrodYellow;
	private Brush brd=Brushes.Red;
	private Brush bgn=Brushes.Lime;
	private Brush bws=Brushes.WhiteSmoke;
	private Brush byl=Brushes.Yellow;
	private Brush bwh=Brushes.White;
	private Brush bdg=Brushes.DimGray;
	private Brush bor=Brushes.DarkOrange;
	private Brush bgd=Brushes.Green;
	/// <summary>
	/// Grey used by zButtonFeedback while the push button is held.
	/// </summary>
	private Brush bf=new SolidBrush(Color.FromArgb(70,70,70));

#endregion

#endregion

		private System.ComponentModel.IContainer components = null;
		private ProgressBar pgbClose;
		private ProgressBar pgbOpen;
		private RadioButton rbClosed;
		private RadioButton rbOpen;
		private Panel panel1;
		private PictureBox picSwitchA;
		private Label label3;
		private PictureBox picSwitchB;
		private Label label2;
		private PictureBox picSwitchC;
		private Label label1;
		private VScrollBar vscVoltage;
		private VScrollBar vscCurrent;
		private VScrollBar vscKW;
		private VScrollBar vscPF;
		private VScrollBar vscKVAr;
		private ComboBox cboBank;
		private Label lbxVoltage;
		private Label lbxCurrent;
		private Label lbxKVAr;
		private Label lbxKW;
		private Label lbxPF;
		private Label lblPF;
		private Label lblKVAr;
		private Label lblKW;
		private Label lblCurrent;
		private Label lblVoltage;
		private Label lblKV;
		private ComboBox cboPrimary;
		private ComboBox cboMaxCur;
		private Label lbxBank;
		private Label lbxPrimary;
		private Label lbxMaxCur;
		private Label lbx_dV;
		private Label lbxTemp;
		private Label lblLeadLag;
		private Label label4;
		private Label label5;
		private Label label6;
		private CheckBox chkFail;
		private Label lbxTemp2;
		private Label lbx_dV2;
		private NumericUpDown nud_dV;
		private NumericUpDown nudTemp;

		/// <summary>
		/// Colour codes for zLED. AUTO_LED and OP_LED pick the LED at x 275 or x 365.
		/// </summary>
		const int LED_OFF=0, LED_AMBER=1, LED_RED=2, LED_GREEN=3, LED_ORANGE=4;
		const int AUTO_LED=0, OP_LED=1;
		/// <summary>
		/// After switching to automatic, zBlink toggles the auto LED once per second while
		/// autoBlinkCount counts down.
		/// </summary>
		bool autoBlinkState=false;
		int autoBlinkCount=0;
		/// <summary>
		/// Keeps a switch-fail event from being recorded more than once per operation; cleared when
		/// the progress bars reset.
		/// </summary>
		bool switch_run=false;


#region Main

	/// <summary>
	/// The constructor builds the three bitmaps sized to their picture boxes and wraps each in a
	/// Graphics. It restores the saved control values, then enables tmrStart, which paints the
	/// panel.
	/// </summary>
	public frmSimulator()
	 {
		InitializeComponent();

		// The bitmaps must exist before any drawing helper runs, because they all draw through g
		// and the switch pictures through gc and go.
		imgMain=new Bitmap(picSim.Width,picSim.Height);
		imgClosed=new Bitmap(picSwitchA.Width,picSwitchA.Height);
		imgOpen=new Bitmap(picSwitchA.Width,picSwitchA.Height);

		g=Graphics.FromImage(imgMain);
		gc=Graphics.FromImage(imgClosed);
		go=Graphics.FromImage(imgOpen);

#region Initialize UI Controls

		sim.zInitOperation();
		// Setting a saved SelectedIndex that differs from the designer's can raise the
		// SelectedIndexChanged handlers, which recalculate power from whatever the other controls
		// hold at that moment.
		cboPrimary.SelectedIndex=Properties.Settings.Default.sim_cboPrimary;
		cboMaxCur.SelectedIndex=Properties.Settings.Default.sim_cboMaxCur;
		cboBank.SelectedIndex=Properties.Settings.Default.sim_cboBank;
		nud_dV.Value=Convert.ToDecimal(Properties.Settings.Default.sim_txt_dV);

#endregion

		// The first tmrStart tick paints the panel; simActive is cleared again in
		// frmSimulator_FormClosing.
		tmrStart.Enabled=true;
		sim.simActive=true;

	 }

	/// <summary>
	/// Paints the static panel in order: background octagon, grey boxes, knob, LEDs, toggles,
	/// labels, connector, terminals, USB port, LCD, title, logo and mounting holes. It then draws
	/// both phase switch pictures and shows the open one on all three phases. Most helpers reassign
	/// picSim.Image and call Application.DoEvents, so the panel appears piece by piece.
	/// </summary>
	private void zDrawVArMin()
	 {

		g.FillPolygon(bx,outline);
		g.DrawLine(pg,d_tp,bdr,d_tp,bt);

		zDrawChamforedBox(m_tp,275,245,m_rt,6,true);
		zDrawChamforedBox(d_tp,d_bt,d_lf,d_rt,6,true);
		zDrawChamforedBox(c_tp,365,245,c_rt,6,true);

		zDrawCircle(bbk,k_ch,k_cv,k_rd,true);
		zRotateKnob();
		zDrawText("MODIFY",bbk,k_ch,197,true,8);
		zDrawText("ENTER",bbk,k_ch,253,true,8);

		zLED(AUTO_LED,LED_OFF);
		zLED(OP_LED,LED_GREEN);

		zSwitchMiddle(l_so);
		zSwitchDown(l_sm);

		zDrawText("AUTO",bbk,287,301,true,8);
		zDrawText("MANUAL",bbk,287,349,true,8);
		zDrawText("CLOSE",bbk,352,301,true,8);
		zDrawText("TRIP",bbk,352,349,true,8);

		// Arguments are top, bottom, left and right: 515 to 595 down and 225 to 525 across, then
		// 445 to 595 and 441 to 525 for the second box. With fill false neither gets an edge;
		// zDrawPowerOutline draws one edge around the L shape they form.
		zDrawChamforedBox(k_ch,p_bt,k_cv,p_rt,6,false);
		zDrawChamforedBox(p_tp,p_bt,p_mr,p_rt,6,false);
		zDrawPowerOutline(6);

		zDrawCircle(bbk,f_10,f_cv,20,true);
		zDrawCircle(bbk,f_01,f_cv,20,true);

		zDrawCircle(bbk,f_ln,f_cv,12,true);
		zDrawCircle(bwh,f_nu,f_cv,12,true);
		zDrawCircle(byl,f_cu,f_cv,12,true);

		zDrawCircle(bbk,f_nu,f_cv,12,false);
		zDrawCircle(bbk,f_cu,f_cv,12,false);

		zDrawCircle(blg,f_10,f_cv,12,true);
		zDrawCircle(bdg,f_01,f_cv,12,true);

		zDrawCircle(bdg,f_ln,f_cv,5,true);
		zDrawCircle(bbk,f_ln,f_cv,5,false);

		zDrawCircle(bdg,f_nu,f_cv,5,true);
		zDrawCircle(bbk,f_nu,f_cv,5,false);

		zDrawCircle(bdg,f_cu,f_cv,5,true);
		zDrawCircle(bbk,f_cu,f_cv,5,false);

		g.DrawRectangle(pb,f_10-8,f_cv-2,16,4);
		g.DrawRectangle(pb,f_01-8,f_cv-2,16,4);

		zDrawText("10A",bbk,f_10,535,true,8);
		zDrawText("1A",bbk,f_01,535,true,8);
		zDrawText("Line",bbk,f_ln,535,true,8);
		zDrawText("Neutral",bbk,f_nu,535,true,8);
		zDrawText("Current",bbk,f_cu,535,true,8);

		g.FillRectangle(bws,u_lf-4,u_tp-4,u_wd+8,u_wd+8);
		g.FillPolygon(bdg,usb);
		g.FillRectangle(bbk,u_lf+u_cf,u_tp+11,20,10);

		picSim.Image=imgMain; Application.DoEvents();

		zDrawText("USB",bbk,u_lf+u_wd/2,u_tp-15,true,8);

		// Draws the LCD; disp is still PWR_ON here, so the power-on text appears.
		zDisplay();

		zDrawText("VAr-Min",bwh,415,l_cv,false,28);
		zDrawText("Capacitor Bank Control",bwh,425,345,false,8);

		g.DrawIcon(this.Icon,f_cv,l_sm);

		g.DrawRectangle(px,190,20,90,90);

		g.FillPolygon(bwh,logo1);
		g.FillPolygon(bwh,logo2);
		g.FillPolygon(bwh,logo3);
		g.FillPolygon(bwh,logo4);
	
		zDrawText("ZALTENO",bwh,c_tp,75,false,12);
		zDrawText("SYSTEMS, INC.",bwh,290,91,false,8);

		g.DrawLine(px,c_tp,83,f_ln,83);
		g.DrawLine(px,435,71,545,71);
		g.DrawLine(px,480,36,480,106);
		g.DrawLine(px,480,71,535,63);
		g.DrawLine(px,535,71,535,63);

		zDrawText("Access panel for Remote  and",bwh,35,495,false,7);
		zDrawText("SCADA Communication ports",bwh,35,u_bt,false,7);

		zDrawCircle(bbk,oct,oct,9,true);
		zDrawCircle(bbk,oct,550,9,true);

		picSim.Image=imgMain;

		// Each switch picture is drawn once; zCapSwitch then only swaps which bitmap a phase
		// shows.
		zDrawCapSwitch(gc,true);
		zDrawCapSwitch(go,false);
		picSwitchA.Image=imgOpen;
		picSwitchB.Image=imgOpen;
		picSwitchC.Image=imgOpen;

	 }

	/// <summary>
	/// Toggle centered: the hub and caps are drawn at x with the white wiper mark on the shaft's
	/// center.
	/// </summary>
	private void zSwitchMiddle(int x)
	 {
		zDrawElipse(blg,x,l_cv,6,15,true);      // pot hub around shaft
		zDrawCircle(bws,x,l_cv,10,true);        // small cap around shaft
		zDrawCircle(bbk,x,l_cv,10,false);       // small cap outline
		zDrawCircle(bdg,x,l_cv,7,true);         // shaft around wiper mark
		zDrawCircle(bbk,x,l_cv,7,false);        // shaft outline
		zDrawCircle(bws,x,l_cv,4,true);         // wiper reference mark
		zDrawCircle(bbk,x,l_cv,4,false);        // wiper reference mark outline
	 }

	/// <summary>
	/// Same toggle with the mark 6 pixels below center; zSwitchUp puts it 6 pixels above.
	/// </summary>
	private void zSwitchDown(int x)
	 {
		zDrawElipse(blg,x,l_cv,6,15,true);      // pot hub around shaft
		zDrawCircle(bws,x,l_cv,10,true);        // small cap around shaft
		zDrawCircle(bbk,x,l_cv,10,false);       // small cap outline
		zDrawCircle(bdg,x,l_cv,7,true);         // shaft around wiper mark
		zDrawCircle(bbk,x,l_cv,7,false);        // shaft outline
		zDrawElipse(bws,x,l_cv+6,4,8,true);     // wiper reference mark
		zDrawElipse(bbk,x,l_cv+6,4,8,false);    // wiper reference mark outline
	 }

	private void zSwitchUp(int x)
	 {
		zDrawElipse(blg,x,l_cv,6,15,true);      // pot hub around shaft
		zDrawCircle(bws,x,l_cv,10,true);        // small cap around shaft
		zDrawCircle(bbk,x,l_cv,10,false);       // small cap outline
		zDrawCircle(bdg,x,l_cv,7,true);         // shaft around wiper mark
		zDrawCircle(bbk,x,l_cv,7,false);        // shaft outline
		zDrawElipse(bws,x,l_cv-6,4,8,true);     // wiper reference mark
		zDrawElipse(bbk,x,l_cv-6,4,8,false);    // wiper reference mark outline
	 }

	/// <summary>
	/// led 1 is the operation LED at x 365; any other value is the auto LED at x 275. LED_OFF (and
	/// any unknown colour) paints silver on the operation LED and dark goldenrod on the auto LED.
	/// </summary>
	private void zLED(int led,int c)
	 {
		int cx;
		Brush cl;

		cx=275; if (led==1) { cx=365; }
		switch (c)
		 {    
			case LED_AMBER:  cl=byl;   break;
			case LED_RED:    cl=brd;   break;
			case LED_GREEN:  cl=bgn;   break;
			case LED_ORANGE: cl=bor;   break;
			default:
				if (led==1) { cl=bsv; }
				else        { cl=bda; }
				break;
		 }

		zDrawCircle(cl,cx,l_cv,7,true);
		zDrawCircle(bbk,cx,l_cv,7,false);
	 }

	/// <summary>
	/// Moves the indicator dot 15 degrees per call in knobDir's direction and passes the opposite
	/// sign to zTwiddle. For example, from 345 a step of +1 gives 360, which is above 345 and wraps
	/// to 0. From 0 a step of -1 gives -15, which wraps to 345. With knobDir 0 it only redraws the
	/// dot where it is.
	/// </summary>
	private void zRotateKnob()
	 {
		float mag=14f;        // leg of rotating location pt from center (needle length)
		int cx=zSin(knobAngle,mag)+k_ch;
		int cy=zCos(knobAngle,mag)+k_cv;

		// The old dot is painted black before the angle changes, so only one dot shows.
		if (knobDir!=0)
		 {
			zDrawCircle(bbk,cx,cy,2,true);  // erase last location indicator
			knobAngle+=knobDir*15;
			if (knobAngle>360-15) { knobAngle=0; }
			else if (knobAngle<0) { knobAngle=360-15; }
			cx=zSin(knobAngle,mag)+k_ch;
			cy=zCos(knobAngle,mag)+k_cv;
			// The sign is flipped here: a knobDir of +1 lowers modval or disp by one step.
			zTwiddle(-knobDir);
		 }

		zDrawCircle(blg,k_ch,k_cv,13,false);    // kill needle drawings inside cap outline
		zDrawCircle(blg,cx,cy,2,true);          // draw rotating location indicator
	 }

	/// <summary>
	/// Fills the knob's inner circle (radius 12) with the given brush: grey while pressed, black
	/// again on release.
	/// </summary>
	private void zButtonFeedback(Brush b)
	 {
		zDrawCircle(b,k_ch,k_cv,k_rd-5,true);      // show push feedback
		picSim.Image=imgMain;
	 }

	/// <summary>
	/// Converts degrees to a pixel offset rounded by Convert.ToInt32; e.g. zCos(90,14) is 0 and
	/// zSin(90,14) is 14.
	/// </summary>
	private int zCos(double angle,float mag)
	 {
		return Convert.ToInt32(Math.Cos(angle*Math.PI/180)*mag);
	 }

	private int zSin(double angle,float mag)
	 {
		return Convert.ToInt32(Math.Sin(angle*Math.PI/180)*mag);
	 }

	/// <summary>
	/// Draws six straight edges and six 90-degree arcs in 12-pixel boxes that trace the outline of
	/// the two connector boxes as one L-shaped plate, inset by ch at each corner.
	/// </summary>
	private void zDrawPowerOutline(int ch)
	 {
		int ll=12;

		g.DrawLine(pw,p_lf+ch,p_md,p_mr-ch,p_md);
		g.DrawLine(pw,p_lf,p_md+ch,p_lf,p_bt-ch);
		g.DrawLine(pw,p_lf+ch,p_bt,p_rt-ch,p_bt);
		g.DrawLine(pw,p_rt,p_tp+ch,p_rt,p_bt-ch);
		g.DrawLine(pw,p_mr+ch,p_tp,p_rt-ch,p_tp);
		g.DrawLine(pw,p_mr,p_tp+ch,p_mr,p_md-ch);

		g.DrawArc(pw,p_lf,p_md,ll,ll,180,90);
		g.DrawArc(pw,p_mr,p_tp,ll,ll,180,90);
		g.DrawArc(pw,p_lf,p_bt-ll,ll,ll,90,90);
		g.DrawArc(pw,p_rt-ll,p_tp,ll,ll,270,90);
		g.DrawArc(pw,p_rt-ll,p_bt-ll,ll,ll,000,90);
		g.DrawArc(pw,p_mr-ll,p_md-ll,ll,ll,000,90);

		picSim.Image=imgMain; Application.DoEvents();
	 }

	/// <summary>
	/// Turns a center and radius into a bounding square; an outline uses a 1-pixel pen of the
	/// brush's colour.
	/// </summary>
	private void zDrawCircle(Brush b,int cx,int cy,int radius,bool filled)
	 {
		if (filled) g.FillEllipse(b,cx-radius,cy-radius,radius*2,radius*2);
		else
		 {
			Pen p=new Pen(b,1);
			g.DrawEllipse(p,cx-radius,cy-radius,radius*2,radius*2);
		 }

		// Every call republishes the bitmap and pumps messages, so mouse and timer events can run
		// between drawing steps.
		picSim.Image=imgMain; Application.DoEvents();

	 }

	private void zDrawElipse(Brush b,int cx,int cy,int rad,int len,bool filled)
	 {
		if (filled) g.FillEllipse(b,cx-rad,cy-len,rad*2,len*2);
		else
		 {
			Pen p=new Pen(b,1);
			g.DrawEllipse(p,cx-rad,cy-len,rad*2,len*2);
		 }

		picSim.Image=imgMain; Application.DoEvents();

	 }

	/// <summary>
	/// Sizes above 22 are drawn in Arial italic, others in Arial bold. y is always the vertical
	/// middle of the text, while x is its middle only when center is true and its left edge
	/// otherwise.
	/// </summary>
	private void zDrawText(string str,Brush b,int x,int y,bool center,int size)
	 {
		Font f;
		if (size>22) f=new Font("Arial",size,FontStyle.Italic);
		else         f=new Font("Arial",size,FontStyle.Bold);

		SizeF strSize=g.MeasureString(str,f);
		float hgt; hgt=strSize.Height;
		float wid; wid=strSize.Width;

		if (center)     g.DrawString(str,f,b,x-wid/2,y-hgt/2);
		else            g.DrawString(str,f,b,x,y-hgt/2);

	 }

	/// <summary>
	/// Builds a rounded box from two overlapping rectangles and four quarter pies of radius ch. For
	/// example, (175,275,245,580,6) gives rectangles 251 to 574 across by full height, and 181 to
	/// 269 down by full width. Despite its name, fill adds the white 3-pixel edge; the grey fill is
	/// always drawn.
	/// </summary>
	private void zDrawChamforedBox(int tp,int bt,int lf,int rt,int ch,bool fill)
	 {
		float ch2; ch2=ch*2;

		g.FillRectangle(blg,lf+ch,tp,rt-lf-ch2,bt-tp);
		g.FillRectangle(blg,lf,tp+ch,rt-lf,bt-tp-ch2);

		g.FillPie(blg,lf,tp,ch2,ch2,180,90);
		g.FillPie(blg,lf,bt-ch2,ch2,ch2,90,90);
		g.FillPie(blg,rt-ch2,tp,ch2,ch2,270,90);
		g.FillPie(blg,rt-ch2,bt-ch2,ch2,ch2,000,90);

		if (fill)
		 {
			g.DrawLine(pw,lf+ch,tp,rt-ch,tp);
			g.DrawLine(pw,lf,tp+ch,lf,bt-ch);
			g.DrawLine(pw,lf+ch,bt,rt-ch,bt);
			g.DrawLine(pw,rt,tp+ch,rt,bt-ch);

			g.DrawArc(pw,lf,tp,ch2,ch2,180,90);
			g.DrawArc(pw,lf,bt-ch2,ch2,ch2,090,90);
			g.DrawArc(pw,rt-ch2,tp,ch2,ch2,270,90);
			g.DrawArc(pw,rt-ch2,bt-ch2,ch2,ch2,000,90);
		 }

		picSim.Image=imgMain; Application.DoEvents();

	 }

	/// <summary>
	/// Maps a press to a panel part by position. The strips right of the knob (x 533 to 581) and
	/// left of it (x 449 to 497) turn it, in opposite directions for the same half. The gap between
	/// them, within 17 pixels of center, is the push button. Further left come the two toggles at x
	/// 340 and 300, then the LCD glass.
	/// </summary>
	private void picSim_MouseDown(object sender,MouseEventArgs e)
	 {
		// Right strip: pressing above center sets knobDir +1 and below sets -1, each taking one
		// step now and arming tmrKnobHold for continuous turning.
		if (e.X>532 && e.X<582)
		 {
			if (e.Y>k_cv-50 && e.Y<k_cv-2)
			 {
				knobDir=1; zRotateKnob(); picSim.Image=imgMain;    // disable flashing for visual feedback purposes
				tmrKnobHold.Enabled=true;
				esave=e;
			 }
			else if (e.Y<k_cv+50 && e.Y>k_cv+2)
			 {
				knobDir=-1; zRotateKnob(); picSim.Image=imgMain;    // disable flashing for visual feedback purposes
				tmrKnobHold.Enabled=true;
				esave=e;
			 }
			else knobDir=0;
		 }
		else if (e.X<u_rt && e.X>u_lf-20)
		 {
			// Left strip reverses the directions, so a press above center here turns the same way
			// as one below center on the right.
			if (e.Y>k_cv-50 && e.Y<k_cv-2)
			 {
				knobDir=-1; zRotateKnob(); picSim.Image=imgMain;    // disable flashing for visual feedback purposes
				tmrKnobHold.Enabled=true;
				esave=e;
			 }
			else if (e.Y<k_cv+50 && e.Y>k_cv+2)
			 {
				knobDir=1; zRotateKnob(); picSim.Image=imgMain;    // disable flashing for visual feedback purposes
				tmrKnobHold.Enabled=true;
				esave=e;
			 }
			else knobDir=0;
		 }
		else if (e.X<532 && e.X>u_rt)
		 {
			// Starts the hold timer; whether this becomes a click or a long press is settled in
			// picSim_MouseUp or tmrHold_Tick.
			if (e.Y<k_cv+17 && e.Y>k_cv-17)
			 {
				zButtonFeedback(bf);
				tmrHold.Enabled=true;
			 }
		 }
		else if (e.X<l_so+17 && e.X>l_so-17)
		 {
			// Close/trip toggle: the lower half trips (key 2) and the upper half closes (key 1),
			// but keys are set only in manual mode (man_switch 3). Cause 240 is 0xF0, whose high
			// nibble 15 zDrawEvent shows as Manual.
			if (e.Y<l_cv+34 && e.Y>l_cv)
			 {
				zSwitchDown(l_so); tmrMomentary.Enabled=true;
				// In automatic mode the toggle still moves and springs back, but nothing is
				// queued.
				if (sim.control.man_switch==3)
				 {
					key=2;
					sim.cause=240;
				 }
			 }
			else if (e.Y<l_cv && e.Y>l_cv-34)
			 {
				zSwitchUp(l_so); tmrMomentary.Enabled=true;
				if (sim.control.man_switch==3)
				 {
					key=1;
					sim.cause=240;
				 }
			 }
		 }
		else if (e.X<l_sm+17 && e.X>l_sm-17)
		 {
			// Auto/manual toggle: down selects manual (3) and raises switch2man; up selects
			// automatic and starts five blink steps on the auto LED.
			if (e.Y<l_cv+34 && e.Y>l_cv)
				{ zSwitchDown(l_sm); sim.control.man_switch=3; switch2man=true; }
			else if (e.Y<l_cv && e.Y>l_cv-34)
			 {
				zSwitchUp(l_sm);
				sim.control.man_switch=ALG_ONLY;
				autoBlinkCount=5;  // replace 'incomplete' algorithm blink.  Give user a clear indication of auto mode.  autoBlink can overlap other LED triggers
				autoBlinkState=false;  // start the counter with the led extinguished
			 }
		 }
		else if (e.X<s_rt && e.X>s_lf)
		 {
			// A click on the LCD glass appends the four current rows and a separator to
			// display.txt in the working directory.
			if (e.Y<s_bt && e.Y>s_tp)
			 {
				// The true argument opens the file for appending, so earlier dumps are kept.
				StreamWriter print=new StreamWriter("display.txt",true);
				for (int i=0;i<4;i++) print.WriteLine(printLine[i]);
				print.WriteLine("----------------");	
				print.Close();
				print.Dispose();
			 }
		 }
	 }

	/// <summary>
	/// Release stops both knob timers and restores the black button cap.
	/// </summary>
	private void picSim_MouseUp(object sender,MouseEventArgs e)
	 {
		tmrKnobHold.Enabled=false;
		tmrKnob.Enabled=false;

		// If tmrHold is still running, the press was shorter than 1.5 s and counts as a click. If
		// it already fired, zButtonHold has handled it as a long press.
		if (tmrHold.Enabled)
		 {
			tmrHold.Enabled=false;
			zButton();
		 }

		zButtonFeedback(bbk);
	 }

	private void picSim_MouseMove(object sender,MouseEventArgs e)
	 {
		zKnob(e);
	 }

	/// <summary>
	/// Sets the repeat rate from the pointer's distance from the knob's center, but only while the
	/// left button is down; with no button held, tmrKnob stops. The interval is 500 - (distance -
	/// 2) × 25 ms with a 25 ms floor. For example, 10 pixels away gives 500 - 8 × 25 = 300 ms, and
	/// 21 pixels or more gives 25 ms.
	/// </summary>
	private void zKnob(MouseEventArgs e)
	 {

		int interval=0;

		// The same hit strips as picSim_MouseDown, with the same direction reversal on the left
		// side.
		if (e.X>532 && e.X<582)
		 {

			if (e.Y>k_cv-50 && e.Y<k_cv-2)
			 {
				if (e.Button==MouseButtons.Left)
				 {
					knobDir=1;
					interval=500-(k_cv-e.Y-2)*25;
					if (interval<25) interval=25;
					tmrKnob.Interval=interval;
					tmrKnob.Enabled=true;
				 }
				else tmrKnob.Enabled=false;
			 }
			else if (e.Y<k_cv+50 && e.Y>k_cv+2)
			 {
				if (e.Button==MouseButtons.Left)
				 {
					knobDir=-1;
					interval=500-(e.Y-k_cv-2)*25;
					if (interval<25) interval=25;
					tmrKnob.Interval=interval;
					tmrKnob.Enabled=true;
				 }
				else tmrKnob.Enabled=false;
			 }
			else knobDir=0;
		 }

		if (e.X<u_rt && e.X>u_lf-20)
		 {

			if (e.Y>k_cv-50 && e.Y<k_cv-2)
			 {
				if (e.Button==MouseButtons.Left)
				 {
					knobDir=-1;
					interval=500-(k_cv-e.Y-2)*25;
					if (interval<25) interval=25;
					tmrKnob.Interval=interval;
					tmrKnob.Enabled=true;
				 }
				else tmrKnob.Enabled=false;
			 }
			else if (e.Y<k_cv+50 && e.Y>k_cv+2)
			 {
				if (e.Button==MouseButtons.Left)
				 {
					knobDir=1;
					interval=500-(e.Y-k_cv-2)*25;
					if (interval<25) interval=25;
					tmrKnob.Interval=interval;
					tmrKnob.Enabled=true;
				 }
				else tmrKnob.Enabled=false;
			 }
			else knobDir=0;

		 }

		// Once zKnob has run, the initial hold delay is over, so tmrKnobHold is stopped whether or
		// not a strip was hit.
		tmrKnobHold.Enabled=false;

	 }

	/// <summary>
	/// One knob step per tick in the current knobDir, which also steps the value through zTwiddle.
	/// </summary>
	private void tmrKnob_Tick(object sender,EventArgs e)
	 {
		zRotateKnob();
		picSim.Image=imgMain;
	 }

	/// <summary>
	/// Draws one phase switch picture on the given Graphics. Two columns of five 6-pixel arcs sit
	/// 30 pixels apart, with their start angles alternating 90 and 270 degrees and mirrored between
	/// columns. Above them are a flag with a red flag wire, and below them a pull wire that is red
	/// and higher when closed, green and 3 pixels lower when open.
	/// </summary>
	private void zDrawCapSwitch(System.Drawing.Graphics gx,bool closed)
	 {

		int num=5;       // number of little arcs
		int tx=5;        // left side of arcs
		int ty=20;       // top of arcs (y position)
		int br=3;        // hit bar y scaler for x location
		int iw=30;       // width of an arc pair

		int fh=8;        // flag height
		int fw=5;        // flag width
		// The local pw is a length in pixels and hides the white pen field of the same name within
		// this method.
		int pw=18;       // pull wire length

		Rectangle[,] arc=new Rectangle[2,num];
		for (int i=0;i<2;i++)
		 {
			for (int j=0;j<num;j++)
			 {
				arc[i,j].X=iw*i+tx;
				arc[i,j].Y=br*2*j+ty;
				arc[i,j].Width=br*2;
				arc[i,j].Height=br*2;
			 }
		 }

		// For i=0 the left arc starts at 90 and the right at 270; for i=1 they swap, giving a
		// zigzag coil.
		for (int i=0;i<num;i++)
		 {
			float start=(i%2)*180+90; 
			float end=(start+180)%360;
			gx.DrawArc(pb,arc[0,i],start,180);
			gx.DrawArc(pb,arc[1,i],end,180);
		 }

		gx.DrawLine(pb,tx+br+fw,ty-fh,tx+br+iw-fw,ty-fh);       // status flag out
		gx.DrawLine(pb,tx+br,ty,tx+br+fw,ty);                   // status flag in
		gx.DrawLine(pb,tx+br+iw-fw,ty,tx+br+iw,ty);
		gx.DrawLine(pb,tx+br+fw,ty-fh,tx+br+fw,ty);
		gx.DrawLine(pb,tx+br+iw-fw,ty-fh,tx+br+iw-fw,ty);

		gx.DrawLine(pb,tx+br,ty+num*br*2,tx+br+fw,ty+num*br*2);             // pull wire
		gx.DrawLine(pb,tx+br+iw-fw,ty+num*br*2,tx+br+iw,ty+num*br*2);
		gx.DrawLine(pb,tx+br+fw,ty+num*br*2,tx+br+fw,ty+num*br*2+pw);
		gx.DrawLine(pb,tx+br+iw-fw,ty+num*br*2,tx+br+iw-fw,ty+num*br*2+pw);

		gx.FillRectangle(brd,tx+br+iw/2-2,ty-14,4,26);         // flag wire
		gx.FillRectangle(brd,tx+iw/2-3,ty+11,12,3);            // arc blocker

		// Only the pull wire differs between the closed and open pictures.
		if (closed)
		 {
			gx.FillRectangle(brd,tx+iw/2-2,ty+14,10,3);        // red pull wire
			gx.FillRectangle(brd,tx+br+iw/2-2,ty+17,4,23);
			gx.FillRectangle(brd,tx+br+iw/2-2,ty+38,pw,4);
		 }
		else
		 {
			gx.FillRectangle(bgd,tx+iw/2-2,ty+17,10,3);        // green trip wire
			gx.FillRectangle(bgd,tx+br+iw/2-2,ty+20,4,20);
			gx.FillRectangle(bgd,tx+br+iw/2-2,ty+38,pw,4);
		 }
	 }

	private void tmrSec_Tick(object sender,EventArgs e)
	 {
		zOneSec();
	 }

	/// <summary>
	/// Formats seconds as mm:ss, e.g. 125 gives 02:05; values of 6000 or more print three or more
	/// minute digits.
	/// </summary>
	private string zClockTime(int seconds)
	 {
		int mins;
		int secs;
		string m;
		string s;

		mins=seconds/60;
		secs=seconds%60;

		m=mins.ToString("00");
		s=secs.ToString("00");

		return m + ":" + s;
	 }

	/// <summary>
	/// Replays the saved MouseDown, whose Button is Left, so zKnob starts tmrKnob even if the mouse
	/// has not moved since the press.
	/// </summary>
	private void tmrKnobHold_Tick(object sender,EventArgs e)
	 {
		tmrKnobHold.Enabled=false;
		zKnob(esave);
	 }

	/// <summary>
	/// Turns itself off before calling zButtonHold, so the later MouseUp sees it disabled and does
	/// not also call zButton.
	/// </summary>
	private void tmrHold_Tick(object sender,EventArgs e)
	 {
		tmrHold.Enabled=false;
		zButtonHold();
	 }

	/// <summary>
	/// Runs once: paints the panel, computes power from the controls, then calls
	/// sim.zBuildAlgorithm with the stored wizard choices.
	/// </summary>
	private void tmrStart_Tick(object sender,EventArgs e)
	 {
		tmrStart.Enabled=false;
		zDrawVArMin();
		zParameterChange();
		sim.zBuildAlgorithm(sim.wizControl,sim.wizWith);
	 }

	/// <summary>
	/// Spring return: after 300 ms the close/trip toggle is redrawn in the center.
	/// </summary>
	private void tmrMomentary_Tick(object sender,EventArgs e)
	 {
		tmrMomentary.Enabled=false;
		zSwitchMiddle(l_so);
	 }


	private void tmrAutoBlink_Tick(object sender,EventArgs e)
	 {
		tmrAutoBlink.Enabled=false;
	 }

	/// <summary>
	/// Clicking a phase picture toggles that phase alone; zOneSec treats one or two closed phases
	/// as a switch malfunction.
	/// </summary>
	private void picSwitchA_Click(object sender,EventArgs e)
	 {
		zCapSwitch(0,!switchStatus[0]);
	 }

	private void picSwitchB_Click(object sender,EventArgs e)
	 {
		zCapSwitch(1,!switchStatus[1]);
	 }

	private void picSwitchC_Click(object sender,EventArgs e)
	 {
		zCapSwitch(2,!switchStatus[2]);
	 }

	/// <summary>
	/// Records the phase's state and shows the matching bitmap. It does not touch rbClosed; zOneSec
	/// reconciles the radio buttons with switchStatus on its next second.
	/// </summary>
	private void zCapSwitch(int index,bool closed)
	 {
		// The local pb is a PictureBox and hides the black pen field of the same name within this
		// method.
		PictureBox pb;

		switch (index)
		 {
			case 0:  pb=picSwitchA;  break;
			case 1:  pb=picSwitchB;  break;
			case 2:  pb=picSwitchC;  break;
			default: pb=picSwitchA;  break;
		 }

		switchStatus[index]=closed;
		if (closed) pb.Image=imgClosed;
		else        pb.Image=imgOpen;
	 }


#region Control Panel

	private void cboBank_SelectedIndexChanged(object sender,EventArgs e)
	 {
		zParameterChange();
	 }

	private void cboPrimary_SelectedIndexChanged(object sender,EventArgs e)
	 {
		zParameterChange();
	 }

	/// <summary>
	/// The current range changes the scale of the current slider, so power is rebuilt from the kW
	/// and kVAr sliders and the current slider is repositioned.
	/// </summary>
	private void cboMaxCur_SelectedIndexChanged(object sender,EventArgs e)
	 {
		zPowerChange();
	 }

	private void vscVoltage_Scroll(object sender,ScrollEventArgs e)
	 {
		zParameterChange();
	 }

	private void vscCurrent_Scroll(object sender,ScrollEventArgs e)
	 {
		zParameterChange();
	 }

	private void vscKW_Scroll(object sender,ScrollEventArgs e)
	 {
		zPowerChange();
	 }

	private void vscKVAr_Scroll(object sender,ScrollEventArgs e)
	 {
		zPowerChange();
	 }

	private void vscPF_Scroll(object sender,ScrollEventArgs e)
	 {
		zParameterChange();
	 }

	/// <summary>
	/// Handles both states of the radio pair, because the event also fires on rbClosed when rbOpen
	/// becomes checked. The cause is saved and cleared so the event record keeps it. For example,
	/// with no cause, closing saves 0xC0: high nibble 12 shows External, and low bits 0 show Close.
	/// Opening saves 0xC1, whose low bits 1 show Open.
	/// </summary>
	private void rbClosed_CheckedChanged(object sender,EventArgs e)
	 {
		if (rbClosed.Checked)    // switches are already in their final position
		 {
			sim.capSwitch=ALG_NO;    // this is not 100% accurate but keeps computations to a minimum
			sim.status="Closed";
			// A pending cause is kept as is on close; on open it is saved plus one, setting the
			// low bits that zDrawEvent shows as Open.
			if (sim.cause==0) sim.cause_save=0xc0;
			else              { sim.cause_save=sim.cause; sim.cause=0; }
		 }
		else
		 {
			sim.capSwitch=0;
			sim.status="Open";
			if (sim.cause==0) sim.cause_save=0xc1;
			else              { sim.cause_save=sim.cause+1; sim.cause=0;}
			// Only openings are counted.
			sim.operations++;
		 }

		// Convert.ToBoolean(255) is true and ToBoolean(0) false, so all three phase pictures
		// follow capSwitch.
		for (int i=0;i<3;i++) zCapSwitch(i,Convert.ToBoolean(sim.capSwitch));

		// Closing or opening changes dV and the bank kVAr, so the electrical values are
		// recomputed.
		zParameterChange();
	 }

	/// <summary>
	/// Forward path, used when voltage, current, power factor, bank or primary change: derive power
	/// with zMath, then let zSet_kW move the kW and kVAr sliders and publish the results.
	/// </summary>
	private void zParameterChange()
	 {
		if (!calculating)
		 {
			calculating=true;
			zMath();
			zSet_kW();
			calculating=false;
		 }
	 }

	/// <summary>
	/// Reverse path, used when the kW or kVAr slider or the current range changes: derive current
	/// and power factor with zReverseMath, then publish them the same way.
	/// </summary>
	private void zPowerChange()
	 {
		if (!calculating)
		 {
			calculating=true;
			zReverseMath();
			zSet_kW();
			calculating=false;
		 }
	 }

	/// <summary>
	/// Slider values run opposite to the quantity: the kW slider is 200 at zero and 0 at kW_max.
	/// For example, 1500 kW with kW_max 3000 gives 100. The kVAr slider is centered at 100 and
	/// moves by the sign of pf: 300 kVAr lagging gives 90 and leading gives 110.
	/// </summary>
	private void zSet_kW()
	 {
		if (kW>kW_max)   vscKW.Value=0;
		else             vscKW.Value=Convert.ToInt32(200-200*kW/kW_max);

		// Above kW_max the kVAr slider is pinned to 0 whatever the sign.
		if (kVAr>kW_max) vscKVAr.Value=0;
		else             vscKVAr.Value=Convert.ToInt32(100-100*Math.Sign(pf)*kVAr/kW_max);

		zSetLabels();
		zSetSimulator();
	 }

	/// <summary>
	/// Converts slider positions into voltage, kV, current, power factor, kVA, kW and unsigned
	/// kVAr. For example, voltage slider 300 gives position 700 and 50.5 / 1000 × 700 + 89.5 =
	/// 124.85 V plus dV. With ratio 60 that is 7.49 kV. Current slider 100 with a 200 A range gives
	/// 100 A.
	/// </summary>
	private void zMath()
	 {
		double range;
		double position;

		// The voltage rise is applied only with the bank closed.
		if (rbClosed.Checked) dV=Convert.ToDouble(nud_dV.Value);
		else                  dV=0;

		range=Convert.ToDouble(vscVoltage.Maximum)-Convert.ToDouble(vscVoltage.Minimum);
		// Both branches give 1000 minus the slider value, so the top of the slider is voltage_max.
		if (vscVoltage.Value<=range/2) position=range/2-vscVoltage.Value+range/2;
		else                           position=range/2-(vscVoltage.Value-range/2);

		voltage=(voltage_max-voltage_min)/1000*position+voltage_min+dV;

		// Index 1, the empty last entry and no selection all fall to the default ratio of 60.
		switch (cboPrimary.SelectedIndex)
		 {
			case 0:  voltage_ratio=20;   break;
			case 2:  voltage_ratio=63.5; break;
			case 3:  voltage_ratio=120;  break;
			default: voltage_ratio=60;   break;
		 }

		// 120 V with ratio 60 gives 7.2 kV.
		kV=voltage*voltage_ratio/1000;
		kW_max=zMax_kW();

		if (switches) vCor=voltage-sim.control.vcor_open_delta;
		else          vCor=voltage+sim.control.vcor_close_delta;

		// The current slider is inverted: 0 is the full range from cboMaxCur and 200 is zero.
		current=(200-Convert.ToDouble(vscCurrent.Value))*Convert.ToDouble(cboMaxCur.Text)/200;

		// Slider 0 to 100 is a lagging pf from 0 to 1.00. Above 100 it becomes negative (leading),
		// e.g. 150 gives -0.50, and 200 gives 0.
		if (vscPF.Value<=100) pf=vscPF.Value/100.0;
		else                  pf=(vscPF.Value-200)/100.0;

		// kVAr comes out unsigned here; lead or lag is carried only by the sign of pf.
		kVA=3*current*kV;
		kW=kVA*Math.Abs(pf);
		kVAr=Math.Sqrt(Math.Pow(kVA,2)-Math.Pow(kW,2));
	 }

	/// <summary>
	/// Converts the kW and kVAr sliders back into current and signed power factor, then moves the
	/// current and pf sliders to match.
	/// </summary>
	private void zReverseMath()
	 {
		double sign;
		double maxCur;

		// With kW_max 3000, kW slider 100 gives 1500 kW and kVAr slider 90 gives +300 kVAr.
		kW=(200-vscKW.Value)*kW_max/200;
		kVAr=(100-vscKVAr.Value)*kW_max/100;
		kVA=Math.Sqrt(Math.Pow(kW,2)+Math.Pow(kVAr,2));
		current=kVA/(3*kV);

		// The sign of kVAr becomes the sign of pf; exactly zero kVAr counts as lagging.
		sign=Math.Sign(kVAr);
		kVAr=Math.Abs(kVAr);
		if (sign==0) sign=1;

		// With zero kVA the power factor is left at 0 instead of dividing by zero.
		pf=0;
		if (kVA!=0) pf=sign*kW/kVA;

		// Current above the range is clamped before the slider is set, so the slider value stays
		// between 0 and 200.
		maxCur=Convert.ToDouble(cboMaxCur.Text);
		if (current>maxCur) current=maxCur;
		vscCurrent.Value=Convert.ToInt32(200-current*200/maxCur);

		// The inverse of zMath's pf mapping: -0.50 gives 150, and 0 gives 200.
		if (pf>0) vscPF.Value=Convert.ToInt32(pf*100);
		else      vscPF.Value=Convert.ToInt32(200+pf*100);
	 }

	/// <summary>
	/// Full scale is 150 V × ratio × range × 3, in MW rounded up to a whole MW and returned in kW.
	/// For example, ratio 60 and 200 A give 5.4 MW, which becomes 6000 kW.
	/// </summary>
	private double zMax_kW()
	 {
		double mw=150*voltage_ratio*Convert.ToDouble(cboMaxCur.Text)*3/1000000;
		return Math.Ceiling(mw)*1000;
	 }

	/// <summary>
	/// The power factor is shown as an unsigned percent, with the word Lead for a negative pf and
	/// Lag otherwise.
	/// </summary>
	private void zSetLabels()
	 {
		lblVoltage.Text=voltage.ToString("0.0");
		lblKV.Text=kV.ToString("0.000");
		lblCurrent.Text=current.ToString("0");
		lblPF.Text=Math.Abs(pf*100).ToString("0");
		if (pf<0) lblLeadLag.Text="Lead";
		else      lblLeadLag.Text="Lag";
		lblKW.Text=kW.ToString("0");
		lblKVAr.Text=kVAr.ToString("0");
	 }

	/// <summary>
	/// Copies the form's values into sim. Source-side figures are the load as set, and line-side
	/// figures add the bank's kVAr while rbClosed is checked. zOneSec calls this on every tick, so
	/// sim tracks switch changes without a slider moving.
	/// </summary>
	private void zSetSimulator()
	 {
		sim.voltage=voltage;
		sim.current=current;
		sim.kV=kV;
		sim.kVA=kVA;
		sim.kW=kW;
		sim.kVAr=kVAr;
		sim.pwrFactor=pf*100;
		// Signed angle in degrees: pf 0.8 gives 36.87 and -0.8 gives -36.87.
		sim.angle=Math.Acos(Math.Abs(pf))*Math.Sign(pf)*180/Math.PI;

		sim.kVAr_src=kVAr;
		sim.amps_src=current;
		sim.pf_src=sim.pwrFactor;

		// Bank kVAr scales with the square of voltage over 120 V, e.g. 600 kVAr at 126 V gives 600
		// × 1.1025 = 661.5.
		if (rbClosed.Checked)
		 {
			// Per-phase bank current is bank kVAr / 3 / kV.
			sim.kVAr_cap=sim.capVal*Math.Pow(voltage/120,2);
			sim.current_cap=sim.kVAr_cap/3/kV;
			sim.kVAr_lin=kVAr+sim.kVAr_cap;

			double phaseKVA=Math.Sqrt(kW*kW+sim.kVAr_lin*sim.kVAr_lin)/3;
			sim.amps_lin=phaseKVA/kV;
			phaseKVA*=3;
			// With the bank closed, pwrFactor is replaced by the unsigned line-side value, so
			// screens that show it read the line side.
			sim.pf_lin=sim.pwrFactor=kW*100/phaseKVA;
		 }
		else
		 {
			sim.kVAr_cap=0;
			sim.current_cap=0;
			sim.kVAr_lin=kVAr;
			sim.amps_lin=current;
			sim.pf_lin=sim.pwrFactor;
		 }

		// Convert.ToInt32 rounds the temperature to a whole degree.
		sim.ambient=Convert.ToInt32(nudTemp.Value);
	 }
#endregion
#endregion

		/// <summary>
		/// Saves sim's operation state first, then persists the four control values restored by the
		/// constructor, and finally clears simActive.
		/// </summary>
		private void frmSimulator_FormClosing(object sender,FormClosingEventArgs e)
		 {

			// Called before the settings are written, so this happens even if saving the settings
			// throws.
			sim.zSaveOperations();

#region Save UI Parameters

			Properties.Settings.Default.sim_cboPrimary=cboPrimary.SelectedIndex;
			Properties.Settings.Default.sim_cboMaxCur=cboMaxCur.SelectedIndex;
			Properties.Settings.Default.sim_cboBank=cboBank.SelectedIndex;
			Properties.Settings.Default.sim_txt_dV=Convert.ToDouble(nud_dV.Value);

			// Settings.Save writes the four values so the next constructor restores them.
			Properties.Settings.Default.Save();

#endregion

			sim.simActive=false;
		 }

		private void nud_dV_ValueChanged(object sender,EventArgs e)
		 {
			zParameterChange();
		 }

		private void nudTemp_ValueChanged(object sender,EventArgs e)
		 {
			zParameterChange();
		 }

#region Display

	/// <summary>
	/// Clears the glass and printLine, draws the screen that disp selects, adds the cursor
	/// underline if one is set, then publishes the bitmap. A disp with no case, such as 42, leaves
	/// the glass blank.
	/// </summary>
	private void zDisplay()
	 {
		// Fills the glass yellow-green and redraws its black border before the new text goes on.
		g.FillRectangle(byq,s_lf,s_tp,s_rt-s_lf,s_bt-s_tp);   // clear
		g.DrawRectangle(pb,s_lf,s_tp,s_rt-s_lf,s_bt-s_tp);    // clear
		zClearLines();

		switch (disp)
		 {
			case PWR_ON:     zPowerOn();       break;
			case SPLASH:     zSplash();        break;
			case ELEC1:      zElectrical(1);   break;
			case ELEC2:      zElectrical(2);   break;
			case POWER:      zPower();         break;
			case LINE:       zLine();          break;
			case BANK:       zBank();          break;
			case TEMP:       zTemperature();   break;
			case STATUS:     zStatus();        break;
			case CONFIG:     zMenu(configMenu);     break;
			case XFMER:      zEitherOr(xformerMenu);   break;
			case SENSOR:     zMenu(sensorMenu);     break;
			case SENPOS:     zEitherOr(positionMenu);  break;
			case SENORIEN:   zMenu(phasingMenu);    break;
			case CAPVAL:     zCapVal();             break;
			case VPRIM:      zPrimary();            break;
			case IRANGE:     zMenu(rangeMenu);      break;
			case NTYPE:      zMenu(ntypeMenu);      break;
			case NRATIO:     zNeutralSensing();     break;
			case RACK:       zMenu(rackMenu);       break;
			case OPTIME:     zOpTime();             break;
			case DCTRIP:     zEitherOr(dcacTripMenu);  break;
			case CONTRL:
				if (sim.algTwiddle==0) zAlgorithmOnly();   // check if override in progress
				else zMenu(controlMenu);                   // continue with conventional control menu
				break;
			case WITH:       zWith();          break;
			case HYST:       zHysteresis();    break;
			case VORIDE:     zVoltage("Voltage Override");  break;
			case VURIDE:     zVoltage("Voltage Underide");  break;
			case TIMEON:     zTime("    Turn-on Time");  break;
			case TIMOFF:     zTime("   Turn-off Time");  break;
			case TEMPON:     zTemp("    Turn-on Temp");  break;
			case TMPOFF:     zTemp("   Turn-off Temp");  break;
			case TMPLAG:     zLag();           break;
			case DELAY:      zDelay();         break;
			case DVMULT:     zDeltaVMult();    break;
			case NTHRSH:     zThreshold();     break;
			case AOSCOK:     zEitherOr(antiOscMenu);     break;
			case RLYOK:      zEitherOr(dcTripMenu);      break;
			case MBADDR:     zAddress("  Modbus Address");  break;
			// The three baud screens share baudMenu, so its title is replaced before each draw.
			case MBBAUD:     baudMenu[0]="Modbus Baud Rate";  zMenu(baudMenu);  break;
			case DNADDR:     zAddress("     DNP Address");  break;
			case DNBAUD:     baudMenu[0]="DNP Baud Rate";   zMenu(baudMenu);  break;
			case DNPCLK:     zEitherOr(dnpclkMenu);  break;
			case LTBAUD:     baudMenu[0]="Laptop Baud Rate";  zMenu(baudMenu); break;
			case DATE:       zDate_Time();     break;
			case ALGOPN:     zAlgSteps(true);  break;
			case ALGCLS:     zAlgSteps(false); break;
			case EVENT:      zEvents();        break;
			case TEST:       break;
			case TESTOK:     break;
		 }

	 // A cursor is drawn only on the Date screen, where zButtonHold sets it.
	 if (cursor>-1)
		{
			zDrawCursor(cursor);
		}

	 picSim.Image=imgMain; 

	 }

	/// <summary>
	/// Row 2 is left empty on the power-on screen.
	/// </summary>
	private void zPowerOn()
	 {
		zDrawLCD("     VAr-Min",0);
		zDrawLCD("Version     8.08",1);
		zDrawLCD("Zalteno Systems",3);
	 }

	/// <summary>
	/// Date and time are read from the local clock on each redraw, and zOneSec redraws once a
	/// second.
	/// </summary>
	private void zSplash()
	 {
		zDrawLCD("Unit ID "+rJust(sim.unit_id,8),0);
		zDrawLCD("Operations"+rJust(sim.operations,6),1);
		zDrawLCD("Date    "+DateTime.Now.ToString("MM/dd/yy"),2);
		zDrawLCD("Time    "+DateTime.Now.ToString("HH:mm:ss"),3);
	 }

	/// <summary>
	/// x picks page 1 or 2; any other value draws only the heading.
	/// </summary>
	private void zElectrical(int x)
	 {
		zDrawLCD("Electrical",0);
		if (x==1)
		 {
			zDrawLCD("Voltage   "+rJust(sim.voltage,6,1),1);
			zDrawLCD("Current   "+rJust(sim.current,6,1),2);
			zDrawLCD("Power Factor"+rJust(sim.pwrFactor,4,0),3);
		 }
		else if (x==2)
		 {
			zDrawLCD("kV P-N    "+rJust(sim.kV,6,2),1);
			zDrawLCD("Frequency "+rJust(sim.frequency,6,2),2);
			zDrawLCD("Phase Angle"+rJust(sim.angle,4,0)+"°",3);
		 }
	 }

	private void zPower()
	 {
		zDrawLCD("Power Flow",0);
		zDrawLCD("kW     "+rJust(sim.kW,9,0),1);
		zDrawLCD("kVAr   "+rJust(sim.kVAr,9,0),2);
		zDrawLCD("kVA    "+rJust(sim.kVA,9,0),3);
	 }

	private void zLine()
	 {
		zDrawLCD("Line   Src  Load",0);
		zDrawLCD("kVAr"+rJust(sim.kVAr_src,6,0)+rJust(sim.kVAr_lin,6,0),1);
		zDrawLCD("Amps"+rJust(sim.amps_src,6,0)+rJust(sim.amps_lin,6,0),2);
		zDrawLCD("PF% "+rJust(sim.pf_src,6,0)+rJust(sim.pf_lin,6,0),3);
	 }

	private void zBank()
	 {
		zDrawLCD("Capacitor Bank",0);
		zDrawLCD("kVAr     "+rJust(sim.kVAr_cap,7,0),1);
		zDrawLCD("Current  "+rJust(sim.current_cap,7,0),2);
		zDrawLCD("Neutral  "+rJust(sim.neutral_cap,7,0),3);
	 }

	private void zTemperature()
	 {
		zDrawLCD("Temperature",0);
		zDrawLCD("Ambient"+rJust(sim.ambient,7)+"°F",1);
		zDrawLCD("Indoor "+rJust(sim.indoor,7)+"°F",2);
	 }

	private void zStatus()
	 {
		zDrawLCD("Status:  "+sim.status,0);
		zDrawLCD(sim.mode,1);
		zDrawLCD(sim.condition,2);
		zDrawLCD(sim.pending,3);
	 }

	/// <summary>
	/// Shows modval as is; zTwiddle moves it 50 kVAr per knob step.
	/// </summary>
	private void zCapVal()
	 {
		zDrawLCD("  Capacitor Bank",0);
		zDrawLCD(rJust(modval,10)+"  kVAr",1);
	 }

	/// <summary>
	/// Shows modval as is; zTwiddle moves it 20 volts per knob step.
	/// </summary>
	private void zPrimary()
	 {
		zDrawLCD(" Primary Voltage",0);
		zDrawLCD(rJust(modval,10)+" Volts",1);
	 }

	/// <summary>
	/// Both lines show current_neut_ratio, read as a CT ratio over 5 when neutSensor is 1 and as a
	/// PT voltage otherwise.
	/// </summary>
	private void zNeutralSensing()
	 {
		zDrawLCD("Neutral Sensing",0);
		if (sim.neutSensor==1) zDrawLCD("CT Ratio"+rJust(sim.operation.current_neut_ratio,6)+":5",1);
		else zDrawLCD("PT Voltage"+rJust(sim.operation.current_neut_ratio,6),1);
	 }

	/// <summary>
	/// Clamps modval to 2 to 15 seconds while drawing, so the value zButton stores from this screen
	/// stays in range. 2 is labeled a solenoid switch, 3 to 6 an extended solenoid, 7 a motor
	/// switch and 8 to 15 an extended motor.
	/// </summary>
	private void zOpTime()
	 {
		if (modval<2) modval=2;
		else if (modval>15) modval=15;

		zDrawLCD("Switch Operation",0);
		zDrawLCD("Time:"+rJust(modval,6)+" sec",1);
		zDrawLCD("",2);
		string t="Solenoid Extend";
		// zOneSec also splits on 7: below it a switch change is applied while the operation timer
		// runs, and from 7 up only after the progress bar finishes.
		switch (modval)
		 {
			case 2:  t="Solenoid Switch"; break;
			case 7:  t="Motor Op Switch"; break;
			default: if (modval>7) t="Motor Op Extend";   break;
		 }

		zDrawLCD(t,3);
	 }

	/// <summary>
	/// The open setpoint is the close setpoint minus a third of the bank, less a whole bank more
	/// for a source-side sensor (lpsPos 0), using integer division. For example, close 600 with a
	/// 600 kVAr bank gives 400 on the load side and -200 on the source side.
	/// </summary>
	private void zHysteresis()
	 {
		int s;
		s=sim.kVArClose-sim.capVal/3;

		zDrawLCD("Auto Hysteresis",0);
		// lpsPos 0 is the first option on the sensor position screen.
		if (sim.lpsPos==0)
		 {
			s-=sim.capVal;
			zDrawLCD("Source Side LPCS",1);
		 }
		else zDrawLCD("Load Side LPCS",1);

		zDrawLCD("Close"+rJust(sim.kVArClose,6)+" kVAr",2);
		zDrawLCD("Open"+rJust(s,7)+" kVAr",3);
	 }

	/// <summary>
	/// modval is in tenths of a volt, e.g. 1265 shows 126.5.
	/// </summary>
	private void zVoltage(string title)
	 {
		double v;

		v=modval; v/=10;
		zDrawLCD(title,0);
		zDrawLCD(rJust(v,8,1)+"   Volts",1);
	 }

	/// <summary>
	/// modval packs hours and minutes as hhmm, e.g. 1830 shows 18.30.
	/// </summary>
	private void zTime(string title)
	 {
		double t;

		t=modval; t/=100;
		zDrawLCD(title,0);
		zDrawLCD("Mil"+rJust(t,7,2),1);
	 }

	private void zTemp(string title)
	 {
		zDrawLCD(title,0);
		zDrawLCD(rJust(modval,6)+" Degrees F",1);
	 }

	private void zLag()
	 {
		zDrawLCD(" Indoor Temp Lag",0);
		zDrawLCD(rJust(modval,6)+"   Minutes",1);
	 }

	private void zDelay()
	 {
		zDrawLCD(" Transient Delay",0);
		zDrawLCD(rJust(modval,6)+"   Seconds",1);
	 }

	private void zDeltaVMult()
	 {
		zDrawLCD("   dV Multiplier",0);
		zDrawLCD(rJust(modval,6)+"  Sec/Volt",1);
	 }

	private void zThreshold()
	 {
		zDrawLCD("Neutral Threshold",0);
		if (sim.neutSensor==1) zDrawLCD(rJust(modval,11)+" Amps",1);
		else zDrawLCD(rJust(modval,10)+" Volts",1);
	 }

	/// <summary>
	/// On this screen modval is an override code, which zButton starts at 100.
	/// </summary>
	private void zAlgorithmOnly()
	 {
		zDrawLCD("Override Code"+rJust(modval,3),0);
		zDrawLCD("  User Algorithm",1);
	 }

	/// <summary>
	/// Fields are right-justified so the last digit of month, day and year falls in columns 9, 12
	/// and 15 of row 1, and hour, minute and weekday in the same columns of row 3. Those are cursor
	/// positions 25, 28, 31, 57, 60 and 63, which zButton steps through.
	/// </summary>
	private void zDate_Time()
	 {
		DateTime now=DateTime.Now;

		zDrawLCD("Date    Mo Da Yr",0);
		// rzJust gives a leading zero below 10, e.g. a year ending in 5 shows 05.
		zDrawLCD(rJust(now.Month,10)+rJust(now.Day,3)+rzJust(now.Year%100,3),1);
		zDrawLCD("Time    Hr Mn Wk",2);
		zDrawLCD(rzJust(now.Hour,10)+rzJust(now.Minute,3)+rJust(dow(now),3),3);
	 }

	/// <summary>
	/// modval counts back from the newest event, which is operation 00.
	/// </summary>
	private void zEvents()
	 {
		int y;

		if (sim.eventsWrapped)
		 {
			// Every slot holds an event, and the newest sits just before eventPtr.
			if (modval>=sim.op_event.Length) modval=sim.op_event.Length-1;
			else if (modval<0) modval=0;
			// Wraps the index around the ring. For example, with 50 slots, eventPtr 3 and modval
			// 5, it reads slot (3 - 5 - 1 + 50) % 50 = 47.
			zDrawEvent(modval,(sim.eventPtr-modval-1+sim.op_event.Length)%sim.op_event.Length);
		 }
		else
		 {
			// Before the ring fills, modval is clamped to the events stored so far.
			if (modval>=sim.eventPtr) modval=sim.eventPtr-1;
			else if (modval<0) modval=0;

			// With no events, the clamp above leaves modval at -1, which shows the empty message
			// and resets modval to 0.
			if (modval==-1)
			 {
				zDrawLCD("No Operations",0);
				modval=0;
			 }
			else
			 {
				// Index 0 is the oldest event, so modval 0 reads eventPtr - 1.
				y=sim.eventPtr-modval-1;
				if (y<0) y=0;
				zDrawEvent(modval,y);
			 }
		 }
	 }

	/// <summary>
	/// An event's type byte packs the operation in bits 0 and 1, the cause condition in bits 2 and
	/// 3, and the parameter in bits 4 to 7. For example, 0x14 gives operation 0 (Close), condition
	/// 1 (Hi) and parameter 1 (Current), shown as Hi Current.
	/// </summary>
	private void zDrawEvent(int oper,int index)
	 {
		string newOper;
		int    evtType;
		string cause;
		int    type;

		newOper=Convert.ToString(oper);
		if (newOper.Length<2) newOper="0"+newOper;

		// Only the low two bits select the operation text.
		evtType=sim.op_event[index].type&0x03;
		zDrawLCD("Opr"+newOper+" "+ev_op[evtType],0);

		// The high nibble picks a parameter, or one of the special causes below.
		type=sim.op_event[index].type>>4;

		// 12 is the value rbClosed_CheckedChanged gives for a change with no cause (0xC0 and
		// 0xC1); 15 comes from the close/trip toggle's 240.
		switch (type)
		 {
			case 12:       cause="External"; break;                // based on algorithm
			case 10:
			case 11:
			case 13:
			case 14:
			case 15:       cause="Manual"; break;                  // switch override
			default:
				// Bits 2 and 3 hold the condition code that zAlgorithm builds from zCondition.
				int ocData=(sim.op_event[index].type&0x0c)>>2;
				cause=ev_cause[ocData]+" ";
				cause+=ev_parm[type];
				break;
		 }

		zDrawLCD("Cause "+cause,1);
		zDrawLCD("Date: "+sim.op_event[index].date.ToString("MM/dd/yy"),2);
		zDrawLCD("Time: "+sim.op_event[index].date.ToString("HH:mm:ss"),3);
	 }

	/// <summary>
	/// Shows up to three steps of the open or closed condition table, starting at modval and ending
	/// at the last step zAlgMax reports. modval is clamped so the window stays full where possible.
	/// For example, with a last step of 4 the window can start at most at 2, showing steps 2, 3 and
	/// 4.
	/// </summary>
	private void zAlgSteps(bool open)
	 {
		if (open) zDrawLCD("  Open  Steps TF",0);
		else      zDrawLCD("Closed  Steps TF",0);

		// A last step of 0 or 1 gives a negative maximum, which is raised to 0, so the window
		// starts at step 0.
		int lastStep=zAlgMax(open);
		int maxModVal=lastStep-2;
		if (maxModVal<0) maxModVal=0;
		if (modval<0) modval=0;
		if (modval>maxModVal) modval=maxModVal;

		int index=modval;
		// Stops after drawing the last step, leaving the remaining rows blank.
		for (int j=1;j<4;j++)
		 {
			zDrawAlgStep(j,open,index++);
			if (index>lastStep) return;
		 }
	 }

	/// <summary>
	/// Formats one table step as step number, parameter, comparison, test value and the true and
	/// false directive letters. tb is passed to rJust as the number of decimals: 1 for parameters 0
	/// and 9, 2 for parameter 4, and none for the rest.
	/// </summary>
	private void zDrawAlgStep(int line,bool open,int step)
	 {
		int tb=0;    // type of blanking
		int parm_num;

		if (open) parm_num=sim.open_condition[step].parm_number;
		else      parm_num=sim.closed_condition[step].parm_number;

		// Other parameter numbers leave tb at 0, which prints whole numbers.
		switch (parm_num)
		 {
			case 0: case 9: tb=1; break;     // blank
			case 4: tb=2; break;             // blank
		 }

		// parm_number, condition and both directives index the label arrays directly, so they must
		// be within those arrays' lengths.
		if (open)
			zDrawLCD(Convert.ToString(step)
			 +algParm[sim.open_condition[step].parm_number]
			 +algCond[sim.open_condition[step].condition]
			 +rJust(sim.open_condition[step].test_value,5,tb)+" "
			 +algOp[sim.open_condition[step].true_directive]
			 +algOp[sim.open_condition[step].false_directive],line);
		else 
			zDrawLCD(Convert.ToString(step)
			 +algParm[sim.closed_condition[step].parm_number]
			 +algCond[sim.closed_condition[step].condition]
			 +rJust(sim.closed_condition[step].test_value,5,tb)+" "
			 +algOp[sim.closed_condition[step].true_directive]
			 +algOp[sim.closed_condition[step].false_directive],line);

	 }

	/// <summary>
	/// Returns the first of steps 0 to 8 where neither directive has bit 1 set, meaning neither is
	/// N (2) or S (3); it returns 9 if there is none. For example, true 1 and false 2 give 3, which
	/// has bit 1 set, so the scan moves on.
	/// </summary>
	private int zAlgMax(bool open)
	 {
		if (open)
		 {
			for (int i=0;i<9;i++)
			 {
				// ORing the two directives tests both at once.
				int state=sim.open_condition[i].true_directive|sim.open_condition[i].false_directive;

				if ((state&0x02)==0x00) return i;
			 }
		 }
		else
		 {
			for (int i=0;i<9;i++)
			 {
				int state=sim.closed_condition[i].true_directive|sim.closed_condition[i].false_directive;

				if ((state&0x02)==0x00) return i;
			 }
		 }
		// Reached when each of the first nine steps has an N or S directive.
		return 9;
	 }

	/// <summary>
	/// With voltage control (wizControl 4), only None and Day of Week are offered; otherwise all
	/// four choices are. The screen also shows the chosen control above the override choice.
	/// </summary>
	private void zWith()
	 {
		if (modval<0) modval=0;
		else if (sim.wizControl==4)
		 {
			if (modval>1) modval=1;
		 }
		else
		 {
			if (modval>3) modval=3;
		 }

		zDrawLCD(controlMenu[0],0);
		zDrawLCD(controlMenu[sim.wizControl+1],1);
		zDrawLCD(withMenu[0],2);
		zDrawLCD(withMenu[modval+1],3);
	 }

	/// <summary>
	/// Right-justifies the address across the full 16 columns.
	/// </summary>
	private void zAddress(string title)
	 {
		zDrawLCD(title,0);
		zDrawLCD(rJust(modval,16),1);
	 }

	private void zClearLines()
	 {
		for (int i=0;i<4;i++) printLine[i]="";
	 }

	/// <summary>
	/// Also stores the line for the display.txt dump. The font is built from the text boxes on each
	/// call, so an invalid size entry skips the drawing here.
	/// </summary>
	private void zDrawLCD(string line,int lin)
	 {
		int yy;
		int xx;
		FontStyle fs;

		// The row is stored before the font check, so a dump of the glass holds the text even when
		// drawing is skipped.
		printLine[lin]=line;

		if (chkBold.Checked) fs=FontStyle.Bold;
		else                 fs=FontStyle.Regular;

		float size;
		if (!float.TryParse(txtSize.Text,out size) || !(size>0)) return;
		Font sysFont=new Font(txtFont.Text,size,fs);

		// Text starts 9 pixels into the glass, and rows are 17 pixels apart starting one pixel
		// below its top; e.g. row 2 is drawn at y = 188 + 1 + 34 = 223.
		xx=s_lf+9;
		yy=s_tp+1+lin*17;

		g.DrawString(line,sysFont,bbk,xx,yy);
	 }

	/// <summary>
	/// Underlines one character at a position on the 16-column grid. Column pitch is the width of
	/// "11" minus the width of "1", which cancels the padding MeasureString adds to both.
	/// </summary>
	private void zDrawCursor(int loc)
	 {
		FontStyle fs;

		if (chkBold.Checked) fs=FontStyle.Bold;
		else                 fs=FontStyle.Regular;

		float size;
		if (!float.TryParse(txtSize.Text,out size) || !(size>0)) return;
		Font sysFont=new Font(txtFont.Text,size,fs);
		string oneChar="1";
		string twoChar="11";

		// Both strings are measured in the same font as zDrawLCD uses, so the pitch matches the
		// drawn text.
		SizeF strSize1=g.MeasureString(oneChar,sysFont);
		SizeF strSize2=g.MeasureString(twoChar,sysFont);
		float wid1=strSize1.Width;
		float wid2=strSize2.Width;
		float delta=wid2-wid1;

		// 272 equals s_lf+9, the x where zDrawLCD starts each row.
		int xpos=Convert.ToInt32(272+(loc%16)*delta);

		// The line sits at the bottom of the row: position 25 is row 1, drawn at y = 188 + 2 × 17
		// = 222.
		int ypos=s_tp+(loc/16+1)*17;

		g.DrawLine(pb,xpos+2,ypos,xpos+wid1-4,ypos);
	 }

	private string rJust(int x,int pad)
	 {
		string s=Convert.ToString(x);
		return s.PadLeft(pad);
	 }

	/// <summary>
	/// Adds a leading zero below 10 before padding, e.g. 7 becomes "07" in a field of three.
	/// </summary>
	private string rzJust(int x,int pad)
	 {
		string s=Convert.ToString(x);
		if (x<10) s="0"+s;

		return s.PadLeft(pad);
	 }

	/// <summary>
	/// dec 1 to 3 gives that many decimals; any other value, including 0, gives a whole number
	/// rounded by ToString.
	/// </summary>
	private string rJust(double x,int pad,int dec)
	 {
		string f="0";
		switch (dec)
		 {
			case 1: f="0.0"; break;
			case 2: f="0.00"; break;
			case 3: f="0.000"; break;
		 }
		string s=x.ToString(f);
		return s.PadLeft(pad);
	 }

	/// <summary>
	/// Shows a menu title plus a three-row window over its entries, marking the selected one with
	/// ». modval is clamped to 0 through Length-2, the entry at index modval+1. topval then slides
	/// so the selection stays in the window. For example, in configMenu with topval 1, modval 5
	/// gives 5 - 1 = 4, which is more than 2, so topval becomes 3 and rows show entries 4 to 6.
	/// </summary>
	private void zMenu(string[] list)
	 {
		int listMax=list.Length;

		zDrawLCD(list[0],0);   // menu name

		// The clamp is written back to modval, so the knob cannot run past either end of the list.
		if (modval>=listMax-2) modval=listMax-2;
		else if (modval<0) modval=0;

		// The last rule keeps topval at Length-4 or less, so the final window is still full.
		if (modval-topval>2) topval=modval-2;
		else if (modval<topval) topval=modval;
		else if (topval>listMax-4) topval=listMax-4;

		// The list arrays are shared fields, so the mark is written in and removed again below
		// after drawing.
		list[modval+1]="»"+list[modval+1].Substring(1);
		for (int i=1;i<4;i++) zDrawLCD(list[topval+i],i);

		// Restoring with a space means every entry's first character is a pad that is lost on the
		// first mark.
		list[modval+1]=" "+list[modval+1].Substring(1);
	 }

	/// <summary>
	/// Two-choice screen: the options are always the last two entries, and modval is 0 or 1. Each
	/// list passed here has four entries, so row 1 shows the second title line and the options sit
	/// on rows 2 and 3.
	/// </summary>
	private void zEitherOr(string[] list)
	 {
		// loc is both the row and the entry index of the first option.
		int loc=list.Length-2;

		zDrawLCD(list[0],0);        // menu title
		if (modval>1) modval=1;
		else if (modval<0) modval=0;

		// A longer list would leave row 1 empty; every list passed here has four entries.
		if (loc==2) zDrawLCD(list[1],1);

		// The same temporary mark as zMenu, removed again after drawing.
		list[modval+loc]="»"+list[modval+loc].Substring(1);

		zDrawLCD(list[loc    ],loc  );   // display option 1
		zDrawLCD(list[loc+1],loc+1);   // display option 2

		list[modval+loc]=" "+list[modval+loc].Substring(1);

	 }

	/// <summary>
	/// Monday is 1 through Saturday 6, and Sunday falls to 7. The enum's name is compared, and that
	/// name does not change with culture.
	/// </summary>
	private int dow(DateTime d)
	 {
		switch (d.DayOfWeek.ToString())
		 {
			case "Monday":    return 1;
			case "Tuesday":   return 2;
			case "Wednesday": return 3;
			case "Thursday":  return 4;
			case "Friday":    return 5;
			case "Saturday":  return 6;
			default:          return 7;
		 }
	 }

#endregion

#region Control

	/// <summary>
	/// A click on a real-time screen opens Config with Hardware selected. On a setup screen, the
	/// first switch stores modval into sim for the screen being left, and may jump elsewhere by
	/// clearing wizStep. Otherwise wizStep moves on with disp++. The second switch then loads the
	/// new screen's stored value into modval so editing starts from it.
	/// </summary>
	private void zButton()
	 {
		// Cases that set disp themselves clear wizStep so disp++ does not move past their target.
		bool wizStep=true;

		if (disp<CONFIG)         // advance to next menu with realtime preservation.  Last realtime displayed will be shown
		 {
			lastRealtime=disp;
			disp=CONFIG;       // will exit out of the realtime.
			modval=1;
			topval=1;
			wizStep=false;
		 }
		else
		 {
			switch (disp)         // implimentation is to show one more screen than modified for complete feedback
			 {
				case CONFIG:         // returned to realtime
					switch (modval)
					 {
						// Selections 1 to 6 open the Hardware, Wizard, SCADA, Date/Time, Algorithm
						// and Operations groups at their first screens.
						case 1: disp=XFMER; break;
						case 2: disp=WIZARD; break;
						case 3: disp=MBADDR; break;
						case 4: disp=DATE; break;
						case 5: disp=ALGORITHM; break;
						case 6: disp=EVENT; break;
						default: disp=lastRealtime; break;
					 }

					wizStep=false;
					break;
				case XFMER:
					sim.xfmrPhase=modval;
					break;
				case SENSOR:
					// Phase shift from the choices: 90 for phase-to-neutral and 0 for
					// phase-to-phase, adjusted per sensor. For example, phase-to-phase with the
					// second sensor gives 0 + 65 = 65; with the first sensor, phase-to-neutral
					// gives 90 - 90 = 0.
					int ctSensor=90;
					if (sim.xfmrPhase==1) ctSensor=0;
					switch (modval)
					 {
						case 0: ctSensor=90-ctSensor; sim.sensorType=1; break;
						case 1: ctSensor+=65; sim.sensorType=2; break;
						case 2: ctSensor+=79; sim.sensorType=2; break;
						default: ctSensor=65535; sim.sensorType=0; break;
					 }
					// 65535 marks an unknown choice and leaves sim.operation as it was.
					if (ctSensor!=65535)
					 {
						sim.operation.sensor_type=sim.sensorType;
						sim.operation.current_phase_shift=ctSensor;
					 }
					break;
				case SENPOS:
					sim.lpsPos=modval;
					break;
				case SENORIEN:
					sim.sensorOrientation=modval;
					break;
				case CAPVAL:
					sim.capVal=modval;
					break;
				case VPRIM:
					sim.operation.voltage_primary=modval;

					break;
				case IRANGE:
					sim.curRange=modval;
					sim.operation.current_gain=sim.curRange;
					break;
				case NTYPE:
					sim.neutSensor=modval;
					// With no neutral sensing, this extra step and the disp++ below skip the
					// neutral ratio screen, going from NTYPE 16 to RACK 18.
					if (sim.neutSensor==0) disp++;
					break;
				case NRATIO:
					sim.operation.current_neut_ratio=modval;
					break;
				case RACK:
					sim.operation.switch_sense=modval;
					break;
				case OPTIME:
					sim.operation.switch_op_time=modval;
					break;
				// Last hardware screen: back to Config with Wizard selected.
				case DCTRIP:
					sim.dcTrip=modval;
					wizStep=false;
					disp=CONFIG; modval=2; topval=2;
					break;
				case WIZARD:
					// On the Override Code screen modval is a code, not a control, so the control
					// is kept and Config comes back with Wizard selected.
					if (sim.algTwiddle==ALG_ONLY)
					 { wizStep=false; disp=CONFIG; modval=2; topval=2; break; }
					// The control index chosen on the control menu.
					sim.wizControl=modval;
					break;
				case WITH:
					sim.wizWith=modval;
					wizStep=false;
					// The control picks the next screen: time or time and temperature go to the
					// on/off times, temperature to the temperatures, voltage to the override
					// voltage, and anything else to hysteresis.
					switch (sim.wizControl)
					 {
						case CTL_TIME: case CTL_TMTP: disp=TIMEON;  break;
						case CTL_TEMP: disp=TEMPON;                 break;
						case CTL_VOLT: disp=VORIDE;                 break;
						default:       disp=HYST;                   break;
					 }
					break;
				case HYST:
					sim.kVArClose=modval;
					// Except under voltage control, an override of None or Day of Week skips the
					// voltage screens; otherwise disp++ goes to VORIDE.
					if (sim.wizControl!=CTL_VOLT)
						if (sim.wizWith==WTH_NONE || sim.wizWith==WTH_DOWK)
						 { disp=DELAY; wizStep=false; }
					break;
				case VORIDE:
					sim.voltOverride=modval;
					break;
				case VURIDE:
					sim.voltUnderride=modval;
					// Temperature control continues at the temperatures, and kVAr or voltage
					// control at the delay. Time controls fall through to disp++, which is TIMEON
					// (25 to 26).
					switch (sim.wizControl)
					 {
						case CTL_TEMP: disp=TEMPON;            wizStep=false; break;
						case CTL_KVAR: case CTL_VOLT: disp=DELAY;   wizStep=false; break;
					 }
					break;
				case TIMEON:
					sim.timeLower=modval;
					break;
				case TIMOFF:
					sim.timeUpper=modval;
					// Only time and temperature control go on from the times to the temperatures;
					// other controls skip to the delay.
					if (sim.wizControl!=CTL_TMTP) { disp=DELAY; wizStep=false; }
					break;
				case TEMPON:
					sim.tempUpper=modval;
					break;
				case TMPOFF:
					sim.tempLower=modval;
					break;
				case TMPLAG:
					sim.operation.temp_lag_time=modval;
					break;
				case DELAY:
					// One value sets both delays; zButton later loads their average.
					sim.operation.delay_close=modval;
					sim.operation.delay_open=modval;
					break;
				case DVMULT:
					sim.operation.dV_close_mult=modval;
					sim.operation.dV_open_mult=modval;
					// Without neutral sensing, the neutral threshold is skipped: DVMULT 32 goes to
					// AOSCOK 34.
					if (sim.neutSensor==0) disp++;
					break;
				case NTHRSH:
					sim.operation.current_neut_thresh=modval;
					break;
				case AOSCOK:
					// modval 1, the second option, sets ANTI_OSC_DIS and clears the
					// anti-oscillation timers and state. modval 0 clears the bit with the mask
					// 0xFB.
					if (modval==1) {sim.operation.timer_flags|=ANTI_OSC_DIS; sim.timer[T_ANTI_OSC]=0; sim.timer[T_OSC_WD]=0; sim.control.anti_osc=0;}
					else sim.operation.timer_flags&=(0xff-ANTI_OSC_DIS);
					break;
				case RLYOK:
					sim.relaying=modval;
					// The algorithm is rebuilt here on every pass through the wizard, whether or
					// not anything was changed.
					sim.zBuildAlgorithm(sim.wizControl,sim.wizWith);      // force a new algorithm build; regardless of mod
					wizStep=false;
					// Last wizard screen: back to Config with SCADA selected.
					disp=CONFIG; modval=3; topval=3;
					break;
				case MBADDR:
					sim.modbusAddr=modval;
					break;
				case MBBAUD:
					sim.modbusBaud=modval;
					break;
				case DNADDR:
					sim.dnpAddr=modval;
					break;
				case DNBAUD:
					sim.dnpBaud=modval;
					break;
				case DNPCLK:
					sim.operation.DNP3_clock=modval;
					break;
				case LTBAUD:
					sim.laptopBaud=modval;
					wizStep=false;
					// Last SCADA screen: back to Config with Date/Time selected.
					disp=CONFIG; modval=4; topval=4;
					break;
				case DATE:
					wizStep=false;
					// Each click moves the cursor, which a long press put on the month, to the
					// next field; after the weekday it is hidden. A click with no cursor showing
					// leaves the Date screen.
					switch (cursor)
					 {
						case 25: cursor=28; break;
						case 28: cursor=31; break;
						case 31: cursor=57; break;
						case 57: cursor=60; break;
						case 60: cursor=63; break;
						case 63: cursor=-1; break;
						default:
							disp=lastRealtime;
							cursor=-1;
							wizStep=true;
							break;
					 }
					break;
				case ALGOPN:
					break;
				case ALGCLS:
					wizStep=false;
					// The closed table is the last algorithm screen; the open table advances to it
					// with disp++.
					disp=CONFIG; modval=5; topval=5;
					break;
				case EVENT:
					wizStep=false;
					disp=CONFIG; modval=6; topval=5;
					break;
				case TEST:
					break;
				case TESTOK:
					break;
			 }

			// Moves to the next screen in numbering order.
			if (wizStep) disp++;

			// Loads the stored value for the screen now showing, so the knob starts from the
			// current setting.
			switch (disp)
			 {
				case XFMER:
					// These phase shifts are the ones the sensor step writes for a phase-to-phase
					// transformer, plus 245 and 259.
					switch (sim.operation.current_phase_shift)
					 {
						case 65: case 79: case 90: case 245: case 259: sim.xfmrPhase=1; break;
						default:sim.xfmrPhase=0; break;
					 }
					modval=sim.xfmrPhase;
					break;
				case SENSOR:
					switch (sim.operation.sensor_type)
					 {
						case 1:
							// Shifts that match no known choice give sensorType 3, past the menu's
							// last option; zMenu clamps it to the last one when drawn.
							switch (sim.operation.current_phase_shift)
							 {
								case 0: case 90: sim.sensorType=0; break;
								default: sim.sensorType=3; break;
							 }
							break;
						case 2:
							switch (sim.operation.current_phase_shift)
							 {
								case 65: case 90: case 245: sim.sensorType=1; break;
								case 79: case 104: case 259: sim.sensorType=2; break;
								default: sim.sensorType=3; break;
							 }
							break;
						default:
							sim.sensorType=3; break;
					 }
					modval=sim.sensorType;
					break;
				case SENPOS:
					modval=sim.lpsPos; break;
				case SENORIEN:
					modval=sim.sensorOrientation; break;
				case CAPVAL:
					modval=sim.capVal; break;
				case VPRIM:
					modval=sim.operation.voltage_primary; break;
				case IRANGE:
					modval=sim.curRange; break;
				case NTYPE:
					modval=sim.neutSensor; break;
				case NRATIO:
					modval=sim.operation.current_neut_ratio; break;
				case DCTRIP:
					modval=sim.dcTrip; break;
				case RACK:
					modval=sim.operation.switch_sense; break;
				case OPTIME:
					modval=sim.operation.switch_op_time; break;
				case WIZARD:
					// A stored algorithm-only control shows the override code screen, with a
					// starting code of 100; otherwise the control menu opens on the stored
					// control.
					if (sim.wizControl==CTL_ALG)
					 {
						sim.algTwiddle=ALG_ONLY;
						modval=100;
					 }
					else
					 {
						sim.algTwiddle=ALG_NO;
						modval=sim.wizControl;
					 }
					break;
				case WITH:
					modval=sim.wizWith; break;
				case HYST:
					modval=sim.kVArClose; break;
				case VORIDE:
					modval=sim.voltOverride; break;
				case VURIDE:
					modval=sim.voltUnderride; break;
				case TIMEON:
					modval=sim.timeLower; break;
				case TIMOFF:
					modval=sim.timeUpper; break;
				case TEMPON:
					modval=sim.tempUpper; break;
				case TMPOFF:
					modval=sim.tempLower; break;
				case TMPLAG:
					modval=sim.operation.temp_lag_time; break;
				case DELAY:
					// The average of the two stored values, truncated, e.g. 5 and 8 give 6.
					modval=(sim.operation.delay_close+sim.operation.delay_open)/2; break;
				case DVMULT:
					modval=(sim.operation.dV_close_mult+sim.operation.dV_open_mult)/2; break;
				case NTHRSH:
					modval=sim.operation.current_neut_thresh; break;
				case AOSCOK:
					if ((sim.operation.timer_flags&ANTI_OSC_DIS)!=0) modval=1;
					else modval=0;
					break;
				case RLYOK:
					modval=sim.relaying; break;
				case MBADDR:
					modval=sim.modbusAddr; break;
				case MBBAUD:
					modval=sim.modbusBaud; break;
				case DNADDR:
					modval=sim.dnpAddr; break;
				case DNBAUD:
					modval=sim.dnpBaud; break;
				case DNPCLK:
					modval=sim.operation.DNP3_clock; break;
				case LTBAUD:
					modval=sim.laptopBaud; break;
				case DATE:
					modval=0; break;
				case ALGOPN:
					modval=0; break;
				case ALGCLS:
					modval=0; break;
				case EVENT:
					modval=0; break;
				case TEST:
					break;
				case TESTOK:
					break;

			 }
			// Places the selection on the bottom visible row; zMenu adjusts topval further when it
			// draws.
			if (disp>CONFIG)
			 {
				topval=modval-2;
				if (topval<0) topval=0;
			 }

		 }

		zDisplay();
	 }

	/// <summary>
	/// A press held 1.5 seconds shows the cursor on the month on the Date screen. On the first
	/// Electrical screen it goes back to the power-on screen for five seconds, after which zOneSec
	/// moves on to SPLASH. Other screens ignore a long press.
	/// </summary>
	private void zButtonHold()
	 {
		if (disp==DATE)
		 {
			cursor=25;
		 }
		else if (disp==ELEC1)
		 {
			waiting=5;
			disp=PWR_ON;
		 }

	 }

	/// <summary>
	/// On the setup screens listed, the knob changes modval: by 1 in most, 20 volts for primary
	/// voltage, 25 for hysteresis and 50 kVAr for bank size. On real-time and unlisted screens it
	/// changes disp instead. Ranges are enforced only when a screen draws (zMenu, zEitherOr,
	/// zOpTime, zWith, zEvents, zAlgSteps).
	/// </summary>
	private void zTwiddle(int dir)
	 {

		switch (disp)
		 {
			case CONFIG: case XFMER:
			case SENSOR: case SENPOS: case SENORIEN:
			case IRANGE: case NTYPE: case RACK:
			case OPTIME: case DCTRIP: case WIZARD:
			case WITH: case MBBAUD: case DNBAUD:
			case DNPCLK: case LTBAUD: case ALGOPN: case ALGCLS:
			case EVENT:
				// Menu and choice screens step one entry per click.
				modval+=dir;
				break;
			case VORIDE:
			case VURIDE:
			case TIMEON:
			case TIMOFF:
			case TEMPON:
			case TMPOFF:
			case TMPLAG:
			case DELAY:
			case DVMULT:
			case NTHRSH:
			case AOSCOK:
			case RLYOK:
				modval+=dir;  // delta ms
				break;
			case MBADDR:
			case DNADDR:
				modval+=dir;
				break;
			case VPRIM:
				// Primary voltage steps 20 volts per click.
				modval+=dir*20;
				break;
			case HYST:
				modval+=dir*25;  // delta volts/amps
				break;
			case CAPVAL:
				modval+=dir*50;  // delta kVAr
				break;

			// The ends of the real-time screens: forward only from SPLASH, and back only from
			// STATUS.
			case SPLASH:
				if (dir==1) disp++;
				break;

			case STATUS:
				if (dir==-1) disp--;
				break;

			case PWR_ON:
				break;

			// Real-time screens step disp by one in either direction.
			default:
				disp+=dir;
				break;
		 }

		zDisplay();
	 }

	/// <summary>
	/// Called on every tmrSec tick. The block guarded by sec runs once per wall-clock second:
	/// power-on countdown, switch reconciliation, the algorithm, LCD refresh, queued keys, sim
	/// timers and status text. The switch operation part after it runs on every tick, so the
	/// progress bars advance per tick.
	/// </summary>
	private void zOneSec()
	 {
		DateTime now=DateTime.Now;
		int m;
		string sc;

		// A change of the clock's second, not a count of ticks, starts the per-second work.
		if (sec!=now.Second)
		 {
			sec=now.Second;

#region Power On Splash Control

			// Leaves the power-on screen after waiting seconds, but only if disp is still PWR_ON.
			if (waiting>0)
			 {
				if (--waiting==0)
					switch (disp)
					 {
						case PWR_ON: disp=SPLASH; break;
					 }
			 }

#endregion

#region Check Switch Position

			// sim.control.switch_status changes only when all three phases agree. Checking a radio
			// button raises rbClosed_CheckedChanged, which records the cause and updates the
			// pictures.
			swStatus=0;
			malfunction=false;
			for (int i=0;i<3;i++)
			 {
				if (switchStatus[i]) swStatus++;
			 }

			// The status check keeps a steady state from being re-applied each second.
			if (swStatus==3 && sim.control.switch_status==0)          // if all switches close
			 {
				sim.control.switch_status=1;
				zLED(OP_LED,LED_RED);
				rbClosed.Checked=true;
			 }
			else if (swStatus==0 && sim.control.switch_status==1)     // if all switches are open
			 {
				sim.control.switch_status=0;
				zLED(OP_LED,LED_GREEN);
				rbOpen.Checked=true;
			 }
			else if (swStatus==1 || swStatus==2)                      // malfunction condition
			 {
				// One or two closed phases mark a malfunction for this second, and the algorithm
				// is not run.
				malfunction=true;
			 }

#endregion

#region Algorithm Test

			// In automatic mode the condition tables decide. On the first second after switching
			// to manual, the pending flag and the delay and anti-oscillation timers are cleared
			// once.
			if (sim.control.man_switch==ALG_ONLY && !malfunction) zAlgorithm();
			else if (switch2man==true)		 // when switch position changed, this indicates first pass closed.
			 {
				switch2man=false;
				sim.control.pending_flag=0;
				sim.timer[T_OP_DELAY]=0;
				sim.timer[T_ANTI_OSC]=0;
			 }

#endregion

#region Display Refresh

			zDisplay();   // refresh despite algorithm, including possible malfunction occurance
			zBlink();

#endregion

#region Process Button Events

			// Each queued key is handled once. reHit is set when, after the call, capSwitch
			// already shows the requested state, so zNoBlink ends the blink with the LED off.
			switch (key)
			 {
				case 1: sim.swClose(true); if (sim.capSwitch==ALG_NO) reHit=true; break;
				case 2: sim.swTrip(true); if (sim.capSwitch==0) reHit=true; break;
			 }
			key=0;

#endregion

#region Managed Timers

			sim.zTimeOut();     // trigger open/close operations; if timers have expired

#endregion

#region Refresh Status

			sc=Convert.ToString(sim.timer[T_BLEEDOFF]);
			if (sc.Length==1) sc="0"+sc;

			if (malfunction)
			 {
				sim.condition="Switch Mechanism";
				sim.pending="Failure";
			 }
			else
			 {
				// The pending flag picks the status text. 1 counts down the operation delay plus
				// the anti-oscillation time. While open, the bleed-off time is used instead if it
				// is longer: 30 + 0 against 45 shows 00:45. Flags 2 and 3 count down the bleed-off
				// time before a close or an open.
				switch (sim.control.pending_flag)
				 {
					case 1:
						// Only the open state also waits for bleed-off before a close.
						if (rbOpen.Checked)        // second time open
						 {
							m=sim.timer[T_OP_DELAY]+sim.timer[T_ANTI_OSC];
							if (sim.timer[T_BLEEDOFF]>m) m=sim.timer[T_BLEEDOFF];
							sim.condition="Transient  Delay";
							sim.pending="Close in   "+zClockTime(m);
						 }
						else
						 {
							sim.condition="Transient  Delay";
							sim.pending="Close in   "+zClockTime(sim.timer[T_OP_DELAY]+sim.timer[T_ANTI_OSC]);
						 }
						break;
					case 2:
						sim.condition="Dischrge Inhibit";
						sim.pending="Close in   "+zClockTime(sim.timer[T_BLEEDOFF]);
						break;
					case 3:
						sim.condition="Dischrge Inhibit";
						sim.pending="Open in    "+zClockTime(sim.timer[T_BLEEDOFF]);
						break;
					default:
						sim.condition="Stable";
						sim.pending="Nothing Pending";
						break;
				 }
			 }
#endregion
		 }


		// Runs on every tick, unlike zBlink, so the short LED blink lasts a few ticks.
		zNoBlink();   // sets up for shortCount in next action

#region Switch Operation

		// While the switch operation timer runs, the bar for the direction being driven fills one
		// step per tick, up to 10 steps per second of operation time. For operation times under 7,
		// the phases are set at once unless Switch Fail is checked. In that case one failure event
		// is recorded instead.
		if (sim.timer[T_SWITCH_OP]>0)   // trigger following action eg. motor operation in progress
		 {
			if (sim.switchDrive==1)                // if closing
			 {
				// switchDrive 1 drives the close bar; any other value drives the open bar.
				pgbClose.Maximum=sim.operation.switch_op_time*10;
				if (pgbClose.Value<pgbClose.Maximum) pgbClose.Value++;
				// Under 7 the change happens during the timer; from 7 up it waits for the final
				// branch below.
				if (sim.operation.switch_op_time<7)
				 {
					if (!chkFail.Checked)
					 {
						rbClosed.Checked=true;                           // close all three switches
						for (int i=0;i<3;i++) zCapSwitch(i,true);      // close all three switches
					 }
					else  // trigger switch fail event
					 {
						if (!switch_run)
						 {
							// cause+2 sets the low bits that zDrawEvent shows as Close Fail,
							// assuming a cause with clear low bits; the open side adds 3 for Open
							// Fail.
							sim.cause_save=sim.cause+2;
							sim.cause=0;
							sim.eventAdd();
							switch_run=true;
						 }
					 }
				 }
			 }
			else
			 {
				pgbOpen.Maximum=sim.operation.switch_op_time*10;
				if (pgbOpen.Value<pgbOpen.Maximum) pgbOpen.Value++;
				if (sim.operation.switch_op_time<7)
				 {
					if (!chkFail.Checked)
					 {
						rbOpen.Checked=true;                             // open all three switches
						for (int i=0;i<3;i++) zCapSwitch(i,false);      // open all three switches
					 }
					else  // trigger switch fail event
					 {
						if (!switch_run)
						 {
							// Same as the close side, with 3 in the low bits selecting Open Fail.
							sim.cause_save=sim.cause+3;
							sim.cause=0;
							sim.eventAdd();
							switch_run=true;
						 }
					 }
				 }
			 }
			Application.DoEvents();
			// After the timer ends, the partly filled bar keeps filling one step per tick, then
			// five more ticks pass before the final branch.
			barDelay=5;                                 // wait for the bar to finish cycling and start upcounter
	 }
		else if (pgbOpen.Value>0 && pgbOpen.Value<pgbOpen.Maximum)
			{ pgbOpen.Value++;  Application.DoEvents(); }
		else if (pgbClose.Value>0 && pgbClose.Value<pgbClose.Maximum)
			{ pgbClose.Value++;  Application.DoEvents(); }
		else if (barDelay>0)
			{ barDelay--; Application.DoEvents(); }
		else 
		 {

			// Applies the switch change for operation times of 7 or more, using whichever bar ran.
			// A checked Switch Fail leaves the phases where they were.
			if (!chkFail.Checked)
			 {
				if (pgbClose.Value>0)
				 {
					rbClosed.Checked=true;
					for (int i=0;i<3;i++) zCapSwitch(i,true);      // close all three switches
				 }
				else if (pgbOpen.Value>0)
				 {
					rbOpen.Checked=true;
					for (int i=0;i<3;i++) zCapSwitch(i,false);      // open all three switches
				 }
			 }

			Application.DoEvents();
			// Both bars and the fail latch are reset here, including on idle ticks when nothing
			// was running.
			pgbClose.Value=0;
			pgbOpen.Value=0;
			switch_run=false;
		 }

#endregion

		// Runs on every tick, so sim follows switch changes made just above.
		zSetSimulator();

		// An event is recorded whenever capSwitch differs from the last value saved.
		if (sim.saveSwitch!=sim.capSwitch)
		 {
			sim.saveSwitch=sim.capSwitch;
			sim.eventAdd();
		 }
	 }

	/// <summary>
	/// Called once a second from zOneSec. Sets the mode text, runs the auto LED's blink countdown,
	/// and on malfunction or a pending operation loads shortCount for zNoBlink.
	/// </summary>
	private void zBlink()
	 {

#region Manual Algorithm Indication

		// Manual mode forces the auto LED off and cancels any blink in progress.
		if (sim.control.man_switch==3)   // led off if manual operation
		 {
			zLED(AUTO_LED,0);
			autoBlinkCount=0;
			autoBlinkState=false;
			sim.mode="Manual Mode";
		 }
		else
		 {
			if (sim.control.op_mode==0) sim.mode="Automatic Mode";
			else                        sim.mode="Remote Mode";
		 }

#endregion

#region Manual Control Blink

		// Starting from a count of 5 with the LED dark, the LED goes amber, off, amber, off,
		// amber, so it is left lit.
		if (autoBlinkCount>0)
		 {
			autoBlinkCount--;
			if (autoBlinkState) zLED(AUTO_LED,0);
			else        zLED(AUTO_LED,LED_AMBER);
			autoBlinkState=!autoBlinkState;
		 }

#endregion

#region Short Blink

		// On malfunction, the operation LED goes dark now, and zNoBlink turns it orange when the
		// count runs out.
		if (malfunction)
		 {	
			shortCount=3;
			zLED(OP_LED,0);
			reHit=true;
		 }
		else
		 {
			// Each second with an operation pending, the LED is set to the current state's colour
			// and shortCount is reloaded, so zNoBlink turns it off again after three ticks: a
			// short flash each second.
			switch (sim.control.pending_flag)
			 {
				case 1: shortCount=3;
					if (sim.capSwitch==ALG_NO) zLED(OP_LED,LED_GREEN);
					else                       zLED(OP_LED,LED_RED);
					break;
				case 2: shortCount=3;
					zLED(OP_LED,LED_RED);
					if (sim.capSwitch==ALG_NO) reHit=true;
					break;
				case 3: shortCount=3;
					zLED(OP_LED,LED_GREEN);
					if (sim.capSwitch==0)	reHit=true;
					break;
			 }
		 }
#endregion

	 }

	/// <summary>
	/// Counts shortCount down once per tick; at zero it sets the ending colour: orange on
	/// malfunction, otherwise green when open or red when closed, or off when reHit is set. After a
	/// blink, once nothing is pending and there is no malfunction, the normal state colour comes
	/// back.
	/// </summary>
	private void zNoBlink()
	 {
		// shortBlink stays set after the countdown, so the restore branch below runs once.
		if (shortCount>0)
		 {
			shortBlink=true;
			shortCount--;

			// reHit is cleared only here, when a blink ends.
			if (shortCount==0)
			 {
				if (malfunction)
				 {
					zLED(OP_LED,LED_ORANGE);
				 }
				else if (sim.capSwitch==0)
				 {
					if (!reHit) zLED(OP_LED,LED_GREEN);
					else        zLED(OP_LED,0);
				 }
				else { if (!reHit) zLED(OP_LED,LED_RED); else zLED(OP_LED,0); }

				reHit=false;
			 }
		 }
		else if (shortBlink && sim.control.pending_flag==0 && !malfunction)    // if the short blink expired, return to previous status
		 {
			 // Resets the LED to the state colour once the blink is over.
			 shortBlink=false;
			if (sim.capSwitch==0) zLED(OP_LED,LED_GREEN);
			else                        zLED(OP_LED,LED_RED);

		 }

	 }

	/// <summary>
	/// Walks up to ten steps of the open or the closed table, chosen by rbOpen. Each step reads a
	/// live value, tests it and takes the true or false directive. On the open table 0 and 1 stop;
	/// on the closed table 0, 1 and 4 stop. 3 skips the following step, and other values go on. The
	/// cause code holds the parameter in its high nibble and the comparison in bits 2 and 3. For
	/// voltage above its test value that is 0x04, shown as Hi Voltage; if false, 0x08, Lo Voltage.
	/// </summary>
	private void zAlgorithm()
	 {
		bool done=false;
		int tf=0;
		int p_num=0;
		int opr=0;

		if (rbOpen.Checked)    // architecture pretty much straight from firmware with paremeter exchange
		 {
			// If no step stops the walk, opr keeps the last directive taken.
			for (int i=0;i<10;i++)
			 {
				double value=0;

				p_num=sim.open_condition[i].parm_number;

				switch (p_num)
				 {
					case 0: value=sim.voltage; break;
					case 1: value=sim.current; break;
					case 2: value=sim.kW; break;
					// The kVAr sign comes from the form's own pf, so leading reads as negative.
					case 3: value=sim.kVAr; if (pf<0) value=-value; break;
					case 4: value=sim.frequency; break;
					case 5: value=sim.indoor; break;
					// Dates compare as month × 100 + day, e.g. the 3rd of July is 703; times as
					// hour × 100 + minute, e.g. 14:05 is 1405.
					case 6: value=DateTime.Now.Month*100+DateTime.Now.Day; break;
					case 7: value=DateTime.Now.Hour*100+DateTime.Now.Minute; break;
					case 8: value=dow(DateTime.Now); break;
					case 9: value=sim.vCorrected; break;
				 }

				if (p_num>6) p_num--;           // to suppress day of week representation and fit the defined legend below
				p_num<<=4;                      // shift to equation qualifier

				// The returned code carries the comparison in bits 2 and 3, with bit 0 set when it
				// holds.
				tf=zCondition(value,sim.open_condition[i].test_value,sim.open_condition[i].condition); // logical result of equation
				p_num|=tf;
				p_num&=0xfc;                    // clear the directive bits
				// A false result flips bits 2 and 3 with 0x0C: '>' (4) becomes 8, read as Lo; '<'
				// (8) becomes 4, Hi; and '=' (12) becomes 0, shown as --.
				if ((tf&0x01)!=0) opr=sim.open_condition[i].true_directive;
				else              { opr=sim.open_condition[i].false_directive; p_num^=0x0c; }

				// 3 adds one to i before the loop's own increment, so the following step is
				// skipped.
				switch (opr)
				 {
					case 0: case 1: done=true; break;
					case 3: i++; break;
					default: break;
				 }

				if (done) break;

			 }

		 }
		else                                      // closed
		 {
			for (int i=0;i<10;i++)
			 {
				double value=0;

				p_num=sim.closed_condition[i].parm_number;

				switch (p_num)
				 {
					case 0: value=sim.voltage; break;
					case 1: value=sim.current; break;
					case 2: value=sim.kW; break;
					case 3: value=sim.kVAr; if (pf<0) value=-value; break;
					case 4: value=sim.frequency; break;
					case 5: value=sim.indoor; break;
					case 6: value=DateTime.Now.Month*100+DateTime.Now.Day; break;
					case 7: value=DateTime.Now.Hour*100+DateTime.Now.Minute; break;
					case 8: value=dow(DateTime.Now); break;
					case 9: value=sim.vCorrected; break;

				 }

				if (p_num>6) p_num--;           // to suppress day of week representation and fit the defined legend below
				p_num<<=4;                      // shift to equation qualifier

				tf=zCondition(value,sim.closed_condition[i].test_value,sim.closed_condition[i].condition); // logical result of equation
				p_num|=tf;
				p_num&=0xfc;                    // clear the directive bits
				if ((tf&0x01)!=0) opr=sim.closed_condition[i].true_directive;
				else              { opr=sim.closed_condition[i].false_directive; p_num^=0x0c; }

				switch (opr)
				 {
					case 0: case 1: case 4: done=true; break;
					case 3: i++; break;
					default: break;
				 }

				if (done) break;

			 }

		 }

		// Open side: a close directive (1) starts a pending close. Any other result cancels the
		// pending flag and the delay timer.
		if (rbOpen.Checked)
		 {
			if (opr==P_TO_P)
			 {
				sim.control.pending_flag=1;

				// The delay and cause are set only when the timer is idle, so a running countdown
				// is not restarted each second.
				if (sim.timer[T_OP_DELAY]==0)
				 {
					sim.timer[T_OP_DELAY]=sim.operation.delay_close;
					sim.cause=p_num;
				 }
			 }
			else
			 {
				sim.control.pending_flag=0;
				sim.timer[T_OP_DELAY]=0;
			 }
		 }
		else    // if and else done separately so that an implicit 'close' can occur at start up
		 {
			// Closed side: an open directive (0) starts a pending open with the open delay.
			if (opr==P_TO_N)
			 {
				sim.control.pending_flag=1;

				if (sim.timer[T_OP_DELAY]==0)
				 {
					sim.timer[T_OP_DELAY]=sim.operation.delay_open;
					sim.cause=p_num;
				 }
			 }
			else if (opr==4)    // forced open
			 {
				// Directive 4 opens all three phases at once, without a delay.
				rbOpen.Checked=true;
				for (int i=0;i<3;i++)
				 {
					zCapSwitch(i,false);      // open all three switches
					sim.cause=p_num;
				 }
			 }
			else
			 {
				sim.control.pending_flag=0;
				sim.timer[T_OP_DELAY]=0;
			 }
		 }
	 }

	/// <summary>
	/// Returns the comparison code in bits 2 and 3 (4 for '&gt;', 8 for '&lt;', 12 for '=') with
	/// bit 0 set when it holds. Any condition other than 0 or 1 is treated as '=', which compares
	/// the doubles exactly.
	/// </summary>
	private int zCondition(double parm_val,double test_val,int condition)
	 {
		int state=0;

		switch (condition)
		 {
			case 0: state=4; if (parm_val>test_val) state|=1; return state;
			case 1: state=8; if (parm_val<test_val) state|=1; return state;
			// For example, 126.0 = 126.0 returns 13, which zAlgorithm masks to 12 and shows as On.
			default: state=12; if (parm_val==test_val) state|=1; return state;
		 }

	 }

	/// <summary>
	/// The same month × 100 + day encoding that zAlgorithm uses for parameter 6.
	/// </summary>
	private double zDate()
	 {
		return DateTime.Now.Month*100+DateTime.Now.Day;
	 }

	/// <summary>
	/// Hour × 100 + minute, as zAlgorithm uses for parameter 7; no arguments sets it apart from
	/// zTime(string).
	/// </summary>
	private double zTime()
	 {
		return DateTime.Now.Hour*100+DateTime.Now.Minute;
	 }

#endregion

#region Windows Form Designer generated code

		/// <summary>
		/// Disposes the timers held in components along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		 {
			if (disposing && (components != null))
			 {
				components.Dispose();
			 }
			base.Dispose(disposing);
		 }

		/// <summary>
		/// Creates the controls and wires their events; the handlers above run only through these
		/// subscriptions. tmrSec starts enabled at its default interval, and rbOpen starts checked.
		/// </summary>
		private void InitializeComponent()
		 {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSimulator));
			this.picSim = new System.Windows.Forms.PictureBox();
			this.tmrKnob = new System.Windows.Forms.Timer(this.components);
			this.tmrSec = new System.Windows.Forms.Timer(this.components);
			this.tmrKnobHold = new System.Windows.Forms.Timer(this.components);
			this.tmrHold = new System.Windows.Forms.Timer(this.components);
			this.txtFont = new System.Windows.Forms.TextBox();
			this.txtSize = new System.Windows.Forms.TextBox();
			this.chkBold = new System.Windows.Forms.CheckBox();
			this.tmrStart = new System.Windows.Forms.Timer(this.components);
			this.tmrMomentary = new System.Windows.Forms.Timer(this.components);
			this.tmrAutoBlink = new System.Windows.Forms.Timer(this.components);
			this.pgbClose = new System.Windows.Forms.ProgressBar();
			this.pgbOpen = new System.Windows.Forms.ProgressBar();
			this.rbClosed = new System.Windows.Forms.RadioButton();
			this.rbOpen = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.picSwitchA = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.picSwitchB = new System.Windows.Forms.PictureBox();
			this.label2 = new System.Windows.Forms.Label();
			this.picSwitchC = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.vscVoltage = new System.Windows.Forms.VScrollBar();
			this.vscCurrent = new System.Windows.Forms.VScrollBar();
			this.vscKW = new System.Windows.Forms.VScrollBar();
			this.vscPF = new System.Windows.Forms.VScrollBar();
			this.vscKVAr = new System.Windows.Forms.VScrollBar();
			this.cboBank = new System.Windows.Forms.ComboBox();
			this.lbxVoltage = new System.Windows.Forms.Label();
			this.lbxCurrent = new System.Windows.Forms.Label();
			this.lbxKVAr = new System.Windows.Forms.Label();
			this.lbxKW = new System.Windows.Forms.Label();
			this.lbxPF = new System.Windows.Forms.Label();
			this.lblPF = new System.Windows.Forms.Label();
			this.lblKVAr = new System.Windows.Forms.Label();
			this.lblKW = new System.Windows.Forms.Label();
			this.lblCurrent = new System.Windows.Forms.Label();
			this.lblVoltage = new System.Windows.Forms.Label();
			this.lblKV = new System.Windows.Forms.Label();
			this.cboPrimary = new System.Windows.Forms.ComboBox();
			this.cboMaxCur = new System.Windows.Forms.ComboBox();
			this.lbxBank = new System.Windows.Forms.Label();
			this.lbxPrimary = new System.Windows.Forms.Label();
			this.lbxMaxCur = new System.Windows.Forms.Label();
			this.lbx_dV = new System.Windows.Forms.Label();
			this.lbxTemp = new System.Windows.Forms.Label();
			this.lblLeadLag = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.chkFail = new System.Windows.Forms.CheckBox();
			this.lbxTemp2 = new System.Windows.Forms.Label();
			this.lbx_dV2 = new System.Windows.Forms.Label();
			this.nud_dV = new System.Windows.Forms.NumericUpDown();
			this.nudTemp = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.picSim)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picSwitchA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picSwitchB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picSwitchC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_dV)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTemp)).BeginInit();
			this.SuspendLayout();
			// 
			// picSim
			// 
			this.picSim.BackColor = System.Drawing.SystemColors.ControlLight;
			this.picSim.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picSim.Location = new System.Drawing.Point(0, 0);
			this.picSim.Name = "picSim";
			this.picSim.Size = new System.Drawing.Size(630, 630);
			this.picSim.TabIndex = 0;
			this.picSim.TabStop = false;
			this.picSim.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSim_MouseDown);
			this.picSim.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picSim_MouseMove);
			this.picSim.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picSim_MouseUp);
			// 
			// tmrKnob
			// 
			this.tmrKnob.Tick += new System.EventHandler(this.tmrKnob_Tick);
			// 
			// tmrSec
			// 
			this.tmrSec.Enabled = true;
			this.tmrSec.Tick += new System.EventHandler(this.tmrSec_Tick);
			// 
			// tmrKnobHold
			// 
			this.tmrKnobHold.Interval = 300;
			this.tmrKnobHold.Tick += new System.EventHandler(this.tmrKnobHold_Tick);
			// 
			// tmrHold
			// 
			this.tmrHold.Interval = 1500;
			this.tmrHold.Tick += new System.EventHandler(this.tmrHold_Tick);
			// 
			// txtFont
			// 
			this.txtFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.txtFont.Location = new System.Drawing.Point(975, 57);
			this.txtFont.Name = "txtFont";
			this.txtFont.Size = new System.Drawing.Size(153, 20);
			this.txtFont.TabIndex = 1;
			this.txtFont.Text = "FixedSysTTF";
			// 
			// txtSize
			// 
			this.txtSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtSize.Location = new System.Drawing.Point(1134, 57);
			this.txtSize.Name = "txtSize";
			this.txtSize.Size = new System.Drawing.Size(32, 20);
			this.txtSize.TabIndex = 2;
			this.txtSize.Text = "13";
			// 
			// chkBold
			// 
			this.chkBold.AutoSize = true;
			this.chkBold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkBold.Location = new System.Drawing.Point(1172, 60);
			this.chkBold.Name = "chkBold";
			this.chkBold.Size = new System.Drawing.Size(47, 17);
			this.chkBold.TabIndex = 3;
			this.chkBold.Text = "Bold";
			this.chkBold.UseVisualStyleBackColor = true;
			// 
			// tmrStart
			// 
			this.tmrStart.Tick += new System.EventHandler(this.tmrStart_Tick);
			// 
			// tmrMomentary
			// 
			this.tmrMomentary.Interval = 300;
			this.tmrMomentary.Tick += new System.EventHandler(this.tmrMomentary_Tick);
			// 
			// tmrAutoBlink
			// 
			this.tmrAutoBlink.Interval = 1000;
			this.tmrAutoBlink.Tick += new System.EventHandler(this.tmrAutoBlink_Tick);
			// 
			// pgbClose
			// 
			this.pgbClose.ForeColor = System.Drawing.Color.Red;
			this.pgbClose.Location = new System.Drawing.Point(718, 550);
			this.pgbClose.MarqueeAnimationSpeed = 10;
			this.pgbClose.Name = "pgbClose";
			this.pgbClose.Size = new System.Drawing.Size(216, 20);
			this.pgbClose.Step = 1;
			this.pgbClose.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.pgbClose.TabIndex = 4;
			// 
			// pgbOpen
			// 
			this.pgbOpen.ForeColor = System.Drawing.Color.Green;
			this.pgbOpen.Location = new System.Drawing.Point(718, 573);
			this.pgbOpen.Name = "pgbOpen";
			this.pgbOpen.Size = new System.Drawing.Size(216, 20);
			this.pgbOpen.TabIndex = 5;
			// 
			// rbClosed
			// 
			this.rbClosed.AutoSize = true;
			this.rbClosed.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbClosed.ForeColor = System.Drawing.Color.Red;
			this.rbClosed.Location = new System.Drawing.Point(644, 548);
			this.rbClosed.Name = "rbClosed";
			this.rbClosed.Size = new System.Drawing.Size(70, 24);
			this.rbClosed.TabIndex = 6;
			this.rbClosed.Text = "Closed";
			this.rbClosed.UseVisualStyleBackColor = true;
			this.rbClosed.CheckedChanged += new System.EventHandler(this.rbClosed_CheckedChanged);
			// 
			// rbOpen
			// 
			this.rbOpen.AutoSize = true;
			this.rbOpen.Checked = true;
			this.rbOpen.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbOpen.ForeColor = System.Drawing.Color.Green;
			this.rbOpen.Location = new System.Drawing.Point(644, 570);
			this.rbOpen.Name = "rbOpen";
			this.rbOpen.Size = new System.Drawing.Size(60, 24);
			this.rbOpen.TabIndex = 7;
			this.rbOpen.TabStop = true;
			this.rbOpen.Text = "Open";
			this.rbOpen.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.picSwitchA);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.picSwitchB);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.picSwitchC);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new System.Drawing.Point(644, 368);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(169, 126);
			this.panel1.TabIndex = 15;
			// 
			// picSwitchA
			// 
			this.picSwitchA.BackColor = System.Drawing.SystemColors.Control;
			this.picSwitchA.Location = new System.Drawing.Point(6, 13);
			this.picSwitchA.Name = "picSwitchA";
			this.picSwitchA.Size = new System.Drawing.Size(49, 80);
			this.picSwitchA.TabIndex = 8;
			this.picSwitchA.TabStop = false;
			this.picSwitchA.Click += new System.EventHandler(this.picSwitchA_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(128, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(17, 16);
			this.label3.TabIndex = 13;
			this.label3.Text = "C";
			// 
			// picSwitchB
			// 
			this.picSwitchB.BackColor = System.Drawing.SystemColors.Control;
			this.picSwitchB.Location = new System.Drawing.Point(59, 13);
			this.picSwitchB.Name = "picSwitchB";
			this.picSwitchB.Size = new System.Drawing.Size(49, 80);
			this.picSwitchB.TabIndex = 9;
			this.picSwitchB.TabStop = false;
			this.picSwitchB.Click += new System.EventHandler(this.picSwitchB_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(75, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(17, 16);
			this.label2.TabIndex = 12;
			this.label2.Text = "B";
			// 
			// picSwitchC
			// 
			this.picSwitchC.BackColor = System.Drawing.SystemColors.Control;
			this.picSwitchC.Location = new System.Drawing.Point(112, 13);
			this.picSwitchC.Name = "picSwitchC";
			this.picSwitchC.Size = new System.Drawing.Size(49, 80);
			this.picSwitchC.TabIndex = 10;
			this.picSwitchC.TabStop = false;
			this.picSwitchC.Click += new System.EventHandler(this.picSwitchC_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(25, 96);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(17, 16);
			this.label1.TabIndex = 11;
			this.label1.Text = "A";
			// 
			// vscVoltage
			// 
			this.vscVoltage.Location = new System.Drawing.Point(655, 34);
			this.vscVoltage.Maximum = 1000;
			this.vscVoltage.Name = "vscVoltage";
			this.vscVoltage.Size = new System.Drawing.Size(23, 259);
			this.vscVoltage.TabIndex = 16;
			this.vscVoltage.Value = 300;
			this.vscVoltage.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vscVoltage_Scroll);
			// 
			// vscCurrent
			// 
			this.vscCurrent.Location = new System.Drawing.Point(719, 34);
			this.vscCurrent.Maximum = 200;
			this.vscCurrent.Name = "vscCurrent";
			this.vscCurrent.Size = new System.Drawing.Size(23, 259);
			this.vscCurrent.TabIndex = 17;
			this.vscCurrent.Value = 100;
			this.vscCurrent.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vscCurrent_Scroll);
			// 
			// vscKW
			// 
			this.vscKW.Location = new System.Drawing.Point(783, 34);
			this.vscKW.Maximum = 200;
			this.vscKW.Name = "vscKW";
			this.vscKW.Size = new System.Drawing.Size(23, 259);
			this.vscKW.TabIndex = 18;
			this.vscKW.Value = 100;
			this.vscKW.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vscKW_Scroll);
			// 
			// vscPF
			// 
			this.vscPF.Location = new System.Drawing.Point(911, 34);
			this.vscPF.Maximum = 200;
			this.vscPF.Name = "vscPF";
			this.vscPF.Size = new System.Drawing.Size(23, 259);
			this.vscPF.TabIndex = 20;
			this.vscPF.Value = 100;
			this.vscPF.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vscPF_Scroll);
			// 
			// vscKVAr
			// 
			this.vscKVAr.Location = new System.Drawing.Point(847, 34);
			this.vscKVAr.Maximum = 200;
			this.vscKVAr.Name = "vscKVAr";
			this.vscKVAr.Size = new System.Drawing.Size(23, 259);
			this.vscKVAr.TabIndex = 19;
			this.vscKVAr.Value = 100;
			this.vscKVAr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vscKVAr_Scroll);
			// 
			// cboBank
			// 
			this.cboBank.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboBank.FormattingEnabled = true;
			this.cboBank.Items.AddRange(new object[] {
			"150",
			"300",
			"450",
			"600",
			"750",
			"900",
			"1200",
			"1500",
			"1800",
			"2100",
			"2400",
			"3000",
			"3600"});
			this.cboBank.Location = new System.Drawing.Point(706, 508);
			this.cboBank.Name = "cboBank";
			this.cboBank.Size = new System.Drawing.Size(69, 23);
			this.cboBank.TabIndex = 22;
			this.cboBank.Text = "600";
			this.cboBank.SelectedIndexChanged += new System.EventHandler(this.cboBank_SelectedIndexChanged);
			// 
			// lbxVoltage
			// 
			this.lbxVoltage.AutoSize = true;
			this.lbxVoltage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbxVoltage.Location = new System.Drawing.Point(642, 13);
			this.lbxVoltage.Name = "lbxVoltage";
			this.lbxVoltage.Size = new System.Drawing.Size(56, 16);
			this.lbxVoltage.TabIndex = 23;
			this.lbxVoltage.Text = "Voltage";
			this.lbxVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbxCurrent
			// 
			this.lbxCurrent.AutoSize = true;
			this.lbxCurrent.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbxCurrent.Location = new System.Drawing.Point(704, 13);
			this.lbxCurrent.Name = "lbxCurrent";
			this.lbxCurrent.Size = new System.Drawing.Size(55, 16);
			this.lbxCurrent.TabIndex = 24;
			this.lbxCurrent.Text = "Current";
			this.lbxCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbxKVAr
			// 
			this.lbxKVAr.AutoSize = true;
			this.lbxKVAr.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbxKVAr.Location = new System.Drawing.Point(842, 13);
			this.lbxKVAr.Name = "lbxKVAr";
			this.lbxKVAr.Size = new System.Drawing.Size(37, 16);
			this.lbxKVAr.TabIndex = 26;
			this.lbxKVAr.Text = "kVAr";
			this.lbxKVAr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbxKW
			// 
			this.lbxKW.AutoSize = true;
			this.lbxKW.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbxKW.Location = new System.Drawing.Point(782, 13);
			this.lbxKW.Name = "lbxKW";
			this.lbxKW.Size = new System.Drawing.Size(28, 16);
			this.lbxKW.TabIndex = 25;
			this.lbxKW.Text = "kW";
			this.lbxKW.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbxPF
			// 
			this.lbxPF.AutoSize = true;
			this.lbxPF.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbxPF.Location = new System.Drawing.Point(907, 13);
			this.lbxPF.Name = "lbxPF";
			this.lbxPF.Size = new System.Drawing.Size(35, 16);
			this.lbxPF.TabIndex = 27;
			this.lbxPF.Text = "PF%";
			this.lbxPF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblPF
			// 
			this.lblPF.BackColor = System.Drawing.Color.Black;
			this.lblPF.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPF.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPF.ForeColor = System.Drawing.Color.LawnGreen;
			this.lblPF.Location = new System.Drawing.Point(896, 305);
			this.lblPF.Name = "lblPF";
			this.lblPF.Size = new System.Drawing.Size(43, 19);
			this.lblPF.TabIndex = 32;
			this.lblPF.Text = "92";
			this.lblPF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblKVAr
			// 
			this.lblKVAr.BackColor = System.Drawing.Color.Black;
			this.lblKVAr.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblKVAr.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblKVAr.ForeColor = System.Drawing.Color.LawnGreen;
			this.lblKVAr.Location = new System.Drawing.Point(825, 305);
			this.lblKVAr.Name = "lblKVAr";
			this.lblKVAr.Size = new System.Drawing.Size(51, 19);
			this.lblKVAr.TabIndex = 31;
			this.lblKVAr.Text = "300";
			this.lblKVAr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblKW
			// 
			this.lblKW.BackColor = System.Drawing.Color.Black;
			this.lblKW.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblKW.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblKW.ForeColor = System.Drawing.Color.LawnGreen;
			this.lblKW.Location = new System.Drawing.Point(762, 305);
			this.lblKW.Name = "lblKW";
			this.lblKW.Size = new System.Drawing.Size(51, 19);
			this.lblKW.TabIndex = 30;
			this.lblKW.Text = "1500";
			this.lblKW.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCurrent
			// 
			this.lblCurrent.BackColor = System.Drawing.Color.Black;
			this.lblCurrent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblCurrent.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCurrent.ForeColor = System.Drawing.Color.LawnGreen;
			this.lblCurrent.Location = new System.Drawing.Point(707, 305);
			this.lblCurrent.Name = "lblCurrent";
			this.lblCurrent.Size = new System.Drawing.Size(43, 19);
			this.lblCurrent.TabIndex = 29;
			this.lblCurrent.Text = "60";
			this.lblCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblVoltage
			// 
			this.lblVoltage.BackColor = System.Drawing.Color.Black;
			this.lblVoltage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblVoltage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblVoltage.ForeColor = System.Drawing.Color.LawnGreen;
			this.lblVoltage.Location = new System.Drawing.Point(644, 305);
			this.lblVoltage.Name = "lblVoltage";
			this.lblVoltage.Size = new System.Drawing.Size(43, 19);
			this.lblVoltage.TabIndex = 28;
			this.lblVoltage.Text = "120.0";
			this.lblVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblKV
			// 
			this.lblKV.BackColor = System.Drawing.Color.Black;
			this.lblKV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblKV.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblKV.ForeColor = System.Drawing.Color.LawnGreen;
			this.lblKV.Location = new System.Drawing.Point(644, 326);
			this.lblKV.Name = "lblKV";
			this.lblKV.Size = new System.Drawing.Size(56, 19);
			this.lblKV.TabIndex = 33;
			this.lblKV.Text = "7.200";
			this.lblKV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboPrimary
			// 
			this.cboPrimary.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboPrimary.FormattingEnabled = true;
			this.cboPrimary.Items.AddRange(new object[] {
			"4160 / 2400",
			"12470 / 7200",
			"13200 / 7620",
			"24940 / 14400",
			""});
			this.cboPrimary.Location = new System.Drawing.Point(833, 385);
			this.cboPrimary.Name = "cboPrimary";
			this.cboPrimary.Size = new System.Drawing.Size(101, 23);
			this.cboPrimary.TabIndex = 34;
			this.cboPrimary.Text = "12470 / 7200";
			this.cboPrimary.SelectedIndexChanged += new System.EventHandler(this.cboPrimary_SelectedIndexChanged);
			// 
			// cboMaxCur
			// 
			this.cboMaxCur.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboMaxCur.FormattingEnabled = true;
			this.cboMaxCur.Items.AddRange(new object[] {
			"100",
			"200",
			"500",
			"1000",
			"2000"});
			this.cboMaxCur.Location = new System.Drawing.Point(833, 430);
			this.cboMaxCur.Name = "cboMaxCur";
			this.cboMaxCur.Size = new System.Drawing.Size(101, 23);
			this.cboMaxCur.TabIndex = 35;
			this.cboMaxCur.Text = "200";
			this.cboMaxCur.SelectedIndexChanged += new System.EventHandler(this.cboMaxCur_SelectedIndexChanged);
			// 
			// lbxBank
			// 
			this.lbxBank.AutoSize = true;
			this.lbxBank.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbxBank.Location = new System.Drawing.Point(641, 512);
			this.lbxBank.Name = "lbxBank";
			this.lbxBank.Size = new System.Drawing.Size(58, 14);
			this.lbxBank.TabIndex = 36;
			this.lbxBank.Text = "Bank kVAr";
			// 
			// lbxPrimary
			// 
			this.lbxPrimary.AutoSize = true;
			this.lbxPrimary.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbxPrimary.Location = new System.Drawing.Point(830, 368);
			this.lbxPrimary.Name = "lbxPrimary";
			this.lbxPrimary.Size = new System.Drawing.Size(82, 14);
			this.lbxPrimary.TabIndex = 37;
			this.lbxPrimary.Text = "Primary Voltage";
			// 
			// lbxMaxCur
			// 
			this.lbxMaxCur.AutoSize = true;
			this.lbxMaxCur.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbxMaxCur.Location = new System.Drawing.Point(830, 413);
			this.lbxMaxCur.Name = "lbxMaxCur";
			this.lbxMaxCur.Size = new System.Drawing.Size(90, 14);
			this.lbxMaxCur.TabIndex = 38;
			this.lbxMaxCur.Text = "Maximum Current";
			// 
			// lbx_dV
			// 
			this.lbx_dV.AutoSize = true;
			this.lbx_dV.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbx_dV.Location = new System.Drawing.Point(840, 466);
			this.lbx_dV.Name = "lbx_dV";
			this.lbx_dV.Size = new System.Drawing.Size(24, 14);
			this.lbx_dV.TabIndex = 40;
			this.lbx_dV.Text = "dV:";
			// 
			// lbxTemp
			// 
			this.lbxTemp.AutoSize = true;
			this.lbxTemp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbxTemp.Location = new System.Drawing.Point(830, 507);
			this.lbxTemp.Name = "lbxTemp";
			this.lbxTemp.Size = new System.Drawing.Size(35, 14);
			this.lbxTemp.TabIndex = 42;
			this.lbxTemp.Text = "Temp:";
			// 
			// lblLeadLag
			// 
			this.lblLeadLag.BackColor = System.Drawing.Color.Black;
			this.lblLeadLag.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLeadLag.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLeadLag.ForeColor = System.Drawing.Color.LawnGreen;
			this.lblLeadLag.Location = new System.Drawing.Point(825, 326);
			this.lblLeadLag.Name = "lblLeadLag";
			this.lblLeadLag.Size = new System.Drawing.Size(114, 19);
			this.lblLeadLag.TabIndex = 45;
			this.lblLeadLag.Text = "Lag";
			this.lblLeadLag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.ForeColor = System.Drawing.Color.DarkRed;
			this.label4.Location = new System.Drawing.Point(880, 36);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(22, 15);
			this.label4.TabIndex = 46;
			this.label4.Text = "Lag";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.ForeColor = System.Drawing.Color.DarkRed;
			this.label5.Location = new System.Drawing.Point(878, 269);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(27, 15);
			this.label5.TabIndex = 47;
			this.label5.Text = "Lead";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label6.ForeColor = System.Drawing.Color.DarkRed;
			this.label6.Location = new System.Drawing.Point(873, 161);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(36, 15);
			this.label6.TabIndex = 50;
			this.label6.Text = "0   100";
			// 
			// chkFail
			// 
			this.chkFail.AutoSize = true;
			this.chkFail.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkFail.Location = new System.Drawing.Point(644, 600);
			this.chkFail.Name = "chkFail";
			this.chkFail.Size = new System.Drawing.Size(79, 18);
			this.chkFail.TabIndex = 51;
			this.chkFail.Text = "Switch Fail";
			this.chkFail.UseVisualStyleBackColor = true;
			// 
			// lbxTemp2
			// 
			this.lbxTemp2.AutoSize = true;
			this.lbxTemp2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbxTemp2.Location = new System.Drawing.Point(920, 507);
			this.lbxTemp2.Name = "lbxTemp2";
			this.lbxTemp2.Size = new System.Drawing.Size(17, 14);
			this.lbxTemp2.TabIndex = 52;
			this.lbxTemp2.Text = "°F";
			// 
			// lbx_dV2
			// 
			this.lbx_dV2.AutoSize = true;
			this.lbx_dV2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbx_dV2.Location = new System.Drawing.Point(920, 466);
			this.lbx_dV2.Name = "lbx_dV2";
			this.lbx_dV2.Size = new System.Drawing.Size(15, 14);
			this.lbx_dV2.TabIndex = 53;
			this.lbx_dV2.Text = "V";
			// 
			// nud_dV
			// 
			this.nud_dV.DecimalPlaces = 1;
			this.nud_dV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nud_dV.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.nud_dV.Location = new System.Drawing.Point(869, 465);
			this.nud_dV.Maximum = new decimal(new int[] {
			6,
			0,
			0,
			0});
			this.nud_dV.Minimum = new decimal(new int[] {
			6,
			0,
			0,
			-2147483648});
			this.nud_dV.Name = "nud_dV";
			this.nud_dV.Size = new System.Drawing.Size(50, 20);
			this.nud_dV.TabIndex = 54;
			this.nud_dV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nud_dV.Value = new decimal(new int[] {
			2,
			0,
			0,
			0});
			this.nud_dV.ValueChanged += new System.EventHandler(this.nud_dV_ValueChanged);
			// 
			// nudTemp
			// 
			this.nudTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nudTemp.Location = new System.Drawing.Point(869, 505);
			this.nudTemp.Maximum = new decimal(new int[] {
			185,
			0,
			0,
			0});
			this.nudTemp.Minimum = new decimal(new int[] {
			40,
			0,
			0,
			-2147483648});
			this.nudTemp.Name = "nudTemp";
			this.nudTemp.Size = new System.Drawing.Size(50, 20);
			this.nudTemp.TabIndex = 55;
			this.nudTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudTemp.Value = new decimal(new int[] {
			75,
			0,
			0,
			0});
			this.nudTemp.ValueChanged += new System.EventHandler(this.nudTemp_ValueChanged);
			// 
			// frmSimulator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(954, 630);
			this.Controls.Add(this.nudTemp);
			this.Controls.Add(this.nud_dV);
			this.Controls.Add(this.lbx_dV2);
			this.Controls.Add(this.lbxTemp2);
			this.Controls.Add(this.chkFail);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblLeadLag);
			this.Controls.Add(this.lbxTemp);
			this.Controls.Add(this.lbx_dV);
			this.Controls.Add(this.lbxMaxCur);
			this.Controls.Add(this.lbxPrimary);
			this.Controls.Add(this.lbxBank);
			this.Controls.Add(this.cboMaxCur);
			this.Controls.Add(this.cboPrimary);
			this.Controls.Add(this.lblKV);
			this.Controls.Add(this.lblPF);
			this.Controls.Add(this.lblKVAr);
			this.Controls.Add(this.lblKW);
			this.Controls.Add(this.lblCurrent);
			this.Controls.Add(this.lblVoltage);
			this.Controls.Add(this.lbxPF);
			this.Controls.Add(this.lbxKVAr);
			this.Controls.Add(this.lbxKW);
			this.Controls.Add(this.lbxCurrent);
			this.Controls.Add(this.lbxVoltage);
			this.Controls.Add(this.cboBank);
			this.Controls.Add(this.vscPF);
			this.Controls.Add(this.vscKVAr);
			this.Controls.Add(this.vscKW);
			this.Controls.Add(this.vscCurrent);
			this.Controls.Add(this.vscVoltage);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.rbOpen);
			this.Controls.Add(this.rbClosed);
			this.Controls.Add(this.pgbOpen);
			this.Controls.Add(this.pgbClose);
			this.Controls.Add(this.chkBold);
			this.Controls.Add(this.txtSize);
			this.Controls.Add(this.txtFont);
			this.Controls.Add(this.picSim);
			this.Font = new System.Drawing.Font("FixedsysTTF", 8.249999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmSimulator";
			this.Text = "VAr-Min Simulator";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSimulator_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.picSim)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picSwitchA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picSwitchB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picSwitchC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_dV)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTemp)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		 }

#endregion


	}
}
