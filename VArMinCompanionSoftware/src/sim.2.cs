/*
 * Holds the state of a simulated controller as static fields and turns a chosen control mode into
 * decoded switching rules. zBuildAlgorithm first loads the threshold table through zFillVariables.
 * It then picks a step list, and zAddCodes maps each entry through direction into packed codes in
 * stepcode, with row 0 for the open side and row 1 for the closed side. zDecipherStepCode unpacks
 * each of those codes into open_condition or closed_condition. swClose, swTrip and swNo queue
 * commands in control.pending_flag; each zTimeOut call is one tick that counts the timer array
 * down and starts the switch drive through swOperate when a timer expires. zInitOperation and
 * zSaveOperations move a subset of fields to and from the application settings, and eventAdd
 * appends to a 32-entry ring of logged operations.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;


namespace VAr_Min_Companion_Software
{
    #region Simulated Parameters
    class sim
    {
        /// <summary>
        /// One entry of the operation log; eventAdd stamps date with the local time and type with
        /// cause_save.
        /// </summary>
        public  struct Operation
        {
            public DateTime date;
            public int type;
        }

        /// <summary>
        /// Switch states compared against capSwitch; the value 255 also serves as the end marker
        /// that zAddCodes looks for in the step lists.
        /// </summary>
        public const int closed = 255;
        public const int open = 0;
        public const int different = 1;
        public const int malfunction = 2;

        public static int unit_id = 2950;
        public static int operations = 52;

        public static double voltage = 120;
        public static double vCorrected = 122;
        public static double current = 50;
        public static double kV = 7.2;
        public static double kW = 480;
        public static double kVAr = 0;
        public static double kVA = 480;
        public static double pwrFactor = 100;
        public static double angle = 0;
        public static double frequency = 60;
        public static double kVAr_src = 0;
        public static double kVAr_lin = 0;
        public static double amps_src = 50;
        public static double amps_lin = 50;
        public static double pf_src = 100;
        public static double pf_lin = 100;
        public static double kVAr_cap = 600;
        public static double current_cap = 27;
        public static double neutral_cap = 0;
        public static int ambient = 85;
        public static int indoor = 80;

        public static string status = "Open";
        public static string mode = "Manual Mode";
        public static string condition = "Stable";
        public static string pending = "Nothing Pending";

        /// <summary>
        /// Holds one of the switch-state constants; zTimeOut closes the switch when it is OPEN and
        /// opens it otherwise, and smalf reports DIFFERENT or MALFUNCTION.
        /// </summary>
        public static int capSwitch = 0;
        public static int saveSwitch = 0;
        public static int dcTrip = 1;

        public static int xfmrPhase = 0;
        public static int sensorType = 0;
        public static int lpsPos = 0;
        public static int sensorOrientation = 0;
        public static int capVal = 600;
        public static int curRange = 0;
        public static int neutSensor = 0;
        public static int neutRatio = 20;

        public static int voltUnderride = 1180;
        public static int voltOverride = 1300;
        /// <summary>
        /// These six land unchanged in variable[2] to variable[7] when zFillVariables runs, so step
        /// codes read them only after a rebuild.
        /// </summary>
        public static int kVArClose = 400;
        public static int kVArOpen = -400;
        public static int timeUpper = 1900;
        public static int timeLower = 600;
        public static int tempLower = 75;
        public static int tempUpper = 85;

        /// <summary>
        /// Any nonzero value makes zAddCodes reserve the first four slots of each stepcode row for
        /// the relaydir codes.
        /// </summary>
        public static int relaying = 1;

        public static int modbusAddr = 1;
        public static int modbusBaud = 3;

        public static int dnpAddr = 2001;
        public static int dnpBaud = 3;

        public static int laptopBaud = 7;

        public static int wizControl = 0;
        public static int wizWith = 2;
        public static int algTwiddle = 255;

        /// <summary>
        /// Filled by zInitOperation, partly from settings and partly with fixed values; swOperate
        /// uses switch_op_time as the drive length in zTimeOut ticks.
        /// </summary>
        public struct operating_constants
        {
            public int delay_close;
            public int delay_open;
            public int voltage_primary;
            public int current_ratio;
            public int current_phase_shift;
            public int sensor_type;
            public int power_direction;
            public int line_frequency;
            public int voltage_secondary;
            public int delay_trip;
            public int delay_tripf;
            public int temp_lag_time;
            public int switch_op_time;
            public int current_gain;
            public int anti_osc_time;
            public int anti_osc_max;
            public int current_neut_ratio;
            public int current_neut_thresh;
            public int DNP3_clock;
            public int timer_flags;
            public int switch_sense;

            public int dV_close_mult;
            public int dV_open_mult;
        }

        /// <summary>
        /// pending_flag drives the command logic: 0 is nothing pending, 1 an operation waiting on
        /// T_OP_DELAY, 2 a close and 3 a trip waiting on T_BLEEDOFF; man_switch is compared with
        /// MANUAL.
        /// </summary>
        public struct operating_parms
        {
            public int data_bits;
            public int op_mode;
            public double vcor_close_delta;
            public double vcor_open_delta;
            public int anti_osc;
            public int man_switch;
            public int pending_flag;
            public int switch_status;
            public int sw_malfunction;
            public int neutral_check;
            public int last_state;
        }

        public struct tod_clock
        {
            public int set;
            public int year;
            public int month;
            public int day;
            public int hour;
            public int minute;
            public int second;
            public int week_day;
            public int cursor;
        }

        /// <summary>
        /// One decoded rule: parm_number is the measured quantity (VOLT to VCOR as 0 to 9),
        /// condition is GT, LT or EQ, test_value is the threshold copied from variable, and the two
        /// directives are the codes taken for a true or false test.
        /// </summary>
        public struct algorithm_step
        {
            public int parm_number;
            public int condition;
            public double test_value;
            public int true_directive;
            public int false_directive;
        }

        public static operating_constants operation;
        public static operating_parms control;
        /// <summary>
        /// Only the first openCount and closedCount entries are rebuilt by zBuildAlgorithm, so
        /// entries past them keep whatever they held before.
        /// </summary>
        public static algorithm_step[] open_condition = new algorithm_step[10];
        public static algorithm_step[] closed_condition = new algorithm_step[10];

        /// <summary>
        /// Ring of EVENTS entries written by eventAdd; eventPtr and eventsWrapped track where it
        /// stands.
        /// </summary>
        public static Operation[] op_event = new Operation[32];
        /// <summary>
        /// eventAdd logs only while this is nonzero, then clears both it and cause.
        /// </summary>
        public static int cause_save = 0;
        public static int cause = 0;

        #region Protection Logic

        /// <summary>
        /// Threshold table indexed by bits 12 and up of a step code; slots 0 to 8 line up with
        /// V_UNDER to DAY_WEEK, so VAR_LAG (0x2000) selects slot 2, which holds kVArClose.
        /// </summary>
        public static double[] variable = new double[18];
        /// <summary>
        /// Countdowns indexed by the T_ constants and ticked by zTimeOut: 0 is idle, a positive
        /// value is ticks left, and -1 marks a timer that has just expired and not yet been
        /// handled.
        /// </summary>
        public static int[] timer = new int[12];

        /// <summary>
        /// Packed step codes, row 0 for the open side and row 1 for the closed side; openCount and
        /// closedCount give how many slots of each row are in use, relaying slots included.
        /// </summary>
        public static int[,] stepcode = new int[2, 10];
        public static int openCount = 0;
        public static int closedCount = 0;

        /// <summary>
        /// One of the DRIVE_ values; swOperate sets it and zTimeOut returns it to DRIVE_OFF when
        /// T_SWITCH_OP expires.
        /// </summary>
        public static int switchDrive = 0;

        public static bool simActive = false;

        /// <summary>
        /// Bound that eventAdd uses to wrap; op_event is allocated with 32 entries separately, so
        /// the two numbers must match.
        /// </summary>
        const int EVENTS = 32;
        /// <summary>
        /// Comparison field in bits 0 and 1 of a step code, copied into condition by
        /// zDecipherStepCode.
        /// </summary>
        public const int GT = 0;
        public const int LT = 1;
        public const int EQ = 2;

        /// <summary>
        /// True-directive field in bits 10 and 11; TT (3) becomes 4 when a closed-side code is
        /// decoded.
        /// </summary>
        public const int TO = 0;
        public const int TC = 0x400;
        public const int TN = 0x800;
        public const int TT = 0xc00;

        /// <summary>
        /// False-directive field in bits 8 and 9.
        /// </summary>
        public const int FO = 0;
        public const int FC = 0x100;
        public const int FN = 0x200;

        /// <summary>
        /// Measured-quantity field in bits 4 to 7, decoded as parm_number 0 to 9.
        /// </summary>
        public const int VOLT = 0;
        public const int CUR = 0x10;
        public const int KW = 0x20;
        public const int KVAR = 0x30;
        public const int FREQ = 0x40;
        public const int TEMP = 0x50;
        public const int DATE = 0x60;
        public const int TIME = 0x70;
        public const int DOWK = 0x80;
        public const int VCOR = 0x90;


        /// <summary>
        /// Threshold selector in bits 12 and up; decoding shifts it down to an index into variable,
        /// so V_OVER picks variable[1] and DAY_WEEK picks variable[8].
        /// </summary>
        public const int V_UNDER = 0;
        public const int V_OVER = 0x1000;
        public const int VAR_LAG = 0x2000;
        public const int VAR_LEAD = 0x3000;
        public const int TIME_ON = 0x4000;
        public const int TIME_OFF = 0x5000;
        public const int TEMP_ON = 0x6000;
        public const int TEMP_OFF = 0x7000;
        public const int DAY_WEEK = 0x8000;

        /// <summary>
        /// Indices into direction, in the same order as its entries; the step lists below are
        /// written in these.
        /// </summary>
        public const int KVAR_L = 0;
        public const int KVAR_G = 1;
        public const int DOWK_G = 2;
        public const int VOLT_L = 3;
        public const int VOLT_G = 4;
        public const int VCOR_L = 5;
        public const int VCOR_G = 6;
        public const int TIME_L = 7;
        public const int TIME_G = 8;
        public const int TEMP_L = 9;
        public const int TEMP_G = 10;
        public const int VOLT_LE = 11;
        public const int VOLT_GE = 12;
        public const int TIME_GE = 13;

        //Switch Status
        public const int OPEN = 0;
        public const int CLOSED = 255;
        public const int DIFFERENT = 1;
        public const int MALFUNCTION = 2;

        //Operation Mode
        public const int CTL_KVAR = 0;
        public const int CTL_TIME = 1;
        public const int CTL_TEMP = 2;
        public const int CTL_TMTP = 3;
        public const int CTL_VOLT = 4;
        public const int CTL_ALG = 5;

        //Wizard Control

        public const int WTH_NONE = 0;
        public const int WTH_DOWK = 1;
        public const int WTH_VOLT = 2;
        public const int WTH_DWVL = 3;

		/// <summary>
		/// Length of timer and the bound of the zTimeOut loop; each T_ value is a slot in it.
		/// </summary>
		public const int TIMERS = 12;
        public const int T_SW_FAIL = 0;
        public const int T_RTN_AUTO = 1;
        public const int T_SELF_TST = 2;
        public const int T_SWITCH_OP = 3;
        public const int T_ANTI_OSC = 4;
        public const int T_OP_DELAY = 5;
        public const int T_OSC_WD = 6;
        public const int T_VCOR = 7;
        public const int T_BLEEDOFF = 8;
        public const int T_DISPLAY = 9;
        public const int T_AD_RESET = 10;
        public const int T_MALF = 11;

        /// <summary>
        /// Values of control.man_switch; zInitOperation sets MANUAL, and swClose, swTrip and swNo
        /// honour a true sw argument only while it holds.
        /// </summary>
        public const int MANUAL = 3;
        public const int REMOTE = 1;
        public const int AUTO = 0;

        public const int DRIVE_OFF = 0;
        public const int DRIVE_CLOSE = 1;
        public const int DRIVE_OPEN = 2;

        /// <summary>
        /// Set once eventAdd rolls eventPtr back to 0; from then on every slot of op_event holds an
        /// entry.
        /// </summary>
        public static bool eventsWrapped = false;

        /// <summary>
        /// Next slot eventAdd writes; it reads 32 right after slot 31 is filled and wraps to 0 only
        /// on the next add, so after wrapping the oldest entry sits at eventPtr modulo 32.
        /// </summary>
        public static int eventPtr = 0;

        #region Protection Logic Implementation
        

        /// <summary>
        /// A step list names direction entries for the open side up to the first CLOSED marker,
        /// then for the closed side up to the second; here the open row gets KVAR_G and the closed
        /// row gets KVAR_L.
        /// </summary>
        public static int[] kv ={KVAR_G, 
						 CLOSED,
						 KVAR_L, 
						 CLOSED,
						};

        
        public static int[] kvvo = {VOLT_L,
						 VCOR_G, 
						 KVAR_G, 
						 CLOSED,
						 VOLT_G, 
						 VCOR_L, 
						 KVAR_L, 
						 CLOSED,
						};
        
        public static int[] kvdo = {DOWK_G, 
						 KVAR_G, 
						 CLOSED,
						 DOWK_G, 
						 KVAR_L, 
						 CLOSED,
						};
        
        public static int[] kvvodo = {VOLT_L,
						 VCOR_G, 
						 DOWK_G, 
						 KVAR_G, 
						 CLOSED,
						 VOLT_G, 
						 VCOR_L, 
						 DOWK_G, 
						 KVAR_L, 
						 CLOSED,
						};

        public static int[] vo = {VOLT_LE, 
						 CLOSED,
						 VOLT_GE, 
						 CLOSED,
						};
        
        public static int[] vodo = {DOWK_G, 
						 VOLT_LE, 
						 CLOSED,
						 DOWK_G, 
						 VOLT_GE, 
						 CLOSED,
						};
         
        public static int[] tm = { TIME_L, 
						 TIME_GE, 
						 CLOSED,
						 TIME_L, 
						 TIME_GE, 
						 CLOSED,
					};
        
        public static int[] tmvo = {VOLT_L,
						 VCOR_G, 
						 TIME_L, 
						 TIME_GE, 
						 CLOSED,
						 VOLT_G, 
						 VCOR_L, 
						 TIME_L, 
						 TIME_GE, 
						 CLOSED,
						};
         
        public static int[] tmdo = {DOWK_G, 
						 TIME_L, 
						 TIME_G, 
						 CLOSED,
						 DOWK_G, 
						 TIME_L, 
						 TIME_G, 
						 CLOSED,
						};
        
        public static int[] tmvodo = {VOLT_L,
						 VCOR_G, 
						 DOWK_G, 
						 TIME_L, 
						 TIME_GE, 
						 CLOSED,
						 VOLT_G, 
						 VCOR_L, 
						 DOWK_G, 
						 TIME_L, 
						 TIME_GE, 
						 CLOSED,
						};
        
        public static int[] tp = {
						 TEMP_L, 
						 CLOSED,
						 TEMP_G, 
						 CLOSED,
						};
       
        public static int[] tpvo = {VOLT_L,
						 VCOR_G, 
						 TEMP_L, 
						 CLOSED,
						 VOLT_G, 
						 VCOR_L, 
						 TEMP_G, 
						 CLOSED,
						};
        
        public static int[] tpdo = {DOWK_G, 
						 TEMP_L, 
						 CLOSED,
						 DOWK_G, 
						 TEMP_G, 
						 CLOSED,
						};
        
        public static int[] tpvodo = {VOLT_L,
						 VCOR_G, 
						 DOWK_G, 
						 TEMP_L, 
						 CLOSED,
						 VOLT_G, 
						 VCOR_L, 
						 DOWK_G, 
						 TEMP_G, 
						 CLOSED,
						};
        
        public static int[] tt = {
						 TIME_L, 
						 TIME_G, 
						 TEMP_L, 
						 CLOSED,
						 TIME_L, 
						 TIME_G, 
						 TEMP_G, 
						 CLOSED,
					};
        
        public static int[] ttvo = {VOLT_L,
						 VCOR_G, 
						 TIME_L, 
						 TIME_G, 
						 TEMP_L, 
						 CLOSED,
						 VOLT_G, 
						 VCOR_L, 
						 TIME_L, 
						 TIME_G, 
						 TEMP_G, 
						 CLOSED,
						};
        
        public static int[] ttdo = {DOWK_G, 
						 TIME_L,
						 TIME_G, 
						 TEMP_L,
						 CLOSED,
						 DOWK_G, 
						 TIME_L, 
						 TIME_G, 
						 TEMP_G,
						 CLOSED,
						};
        
        /// <summary>
        /// Longest list: six steps per side, which after relaying's four reserved slots fills
        /// indices 4 to 9 of a 10-slot stepcode row exactly.
        /// </summary>
        public static int[] ttvodo = {VOLT_L,
						 VCOR_G, 
						 DOWK_G, 
						 TIME_L, 
						 TIME_G, 
						 TEMP_L, 
						 CLOSED,
						 VOLT_G, 
						 VCOR_L, 
						 DOWK_G, 
						 TIME_L, 
						 TIME_G, 
						 TEMP_G, 
						 CLOSED,
						};

        public static int[] nochg = {
						 CLOSED,
					};

		/// <summary>
		/// Each entry ORs the fields together; direction[1] is TC|KVAR|VAR_LAG|GT = 0x2430, which
		/// decodes to parm 3, condition GT, true TC, false FO and threshold variable[2].
		/// </summary>
		public static int[] direction = {
						 TO | FC | KVAR | VAR_LEAD | LT,
						 TC | KVAR | VAR_LAG | GT,
						 TC | DOWK | DAY_WEEK | GT,
						 TC | FN | VOLT | V_UNDER | LT,
						 TO | FN | VOLT | V_OVER | GT,
						 TC | FN | VCOR | V_UNDER | LT,
						 TO | FN | VCOR | V_OVER | GT,
						 TO | FN | TIME | TIME_ON | LT,
						 TO | FN | TIME | TIME_OFF | GT,
						 TO | FC | TEMP | TEMP_ON | LT,
						 TC | TEMP | TEMP_OFF | GT,
						 TC | VOLT | V_UNDER | LT,
						 TO | FC | VOLT | V_OVER | GT,
						 TO | FC | TIME | DAY_WEEK | GT
					};
        
		/// <summary>
		/// Eight pre-packed codes used while relaying is on: entries 0 to 3 go to the open row and
		/// entries 4 to 7 to the closed row.
		/// </summary>
		public static int[] relaydir = {
						 0xA240,
						 0xB241,
						 0xC290,
						 0xD201,
						 0xEE40,
						 0xFE41,
						 0x10E00,
						 0x11E01,
						 
					};
        #endregion
        #endregion //Protection Logic

        #region functions


        /// <summary>
        /// An unknown with value falls through to the plain list, and in CTL_VOLT mode WTH_VOLT and
        /// WTH_DWVL also get vo. CTL_ALG, or a control value without a case, adds no codes, so the
        /// loops below decode again whatever stepcode, openCount and closedCount the previous build
        /// left.
        /// </summary>
        public static void zBuildAlgorithm(int control,int with)
        {
            int i;
			
						// Has to come first because decoding copies threshold values out of
						// variable instead of referring to them; a later change to a threshold
						// field takes effect only after another build.
						zFillVariables();
			
            
            switch (control)
            {
                case CTL_KVAR: //kVAr
                    switch(with)
                    {
                        case WTH_DOWK: zAddCodes(kvdo) ; break;
                        case WTH_VOLT: zAddCodes(kvvo) ; break;
                        case WTH_DWVL: zAddCodes(kvvodo) ; break;
                        default:
                        case WTH_NONE: zAddCodes(kv) ; break;
            
                    }
                    break;
                case CTL_TIME: //Timer
                    switch(with)
                    {
                        case WTH_DOWK: zAddCodes(tmdo) ; break;
                        case WTH_VOLT: zAddCodes(tmvo) ; break;
                        case WTH_DWVL: zAddCodes(tmvodo) ; break;
                        default:
                        case WTH_NONE: zAddCodes(tm) ; break;
                    }
                    break;
                case CTL_TEMP: //Thermostat
                    switch(with)
                    {
                        case WTH_DOWK: zAddCodes(tpdo) ; break;
                        case WTH_VOLT: zAddCodes(tpvo) ; break;
                        case WTH_DWVL: zAddCodes(tpvodo) ; break;
                        default:
                        case WTH_NONE: zAddCodes(tp) ; break;
                    }
                    break;
                case CTL_TMTP: //Timer/Thermostat
                    switch(with)
                    {
                        case WTH_DOWK: zAddCodes(ttdo) ; break;
                        case WTH_VOLT: zAddCodes(ttvo) ; break;
                        case WTH_DWVL: zAddCodes(ttvodo) ; break;
                        default:
                        case WTH_NONE: zAddCodes(tt) ; break;
                    }
                    break;
                case CTL_VOLT:
					switch(with)
                    {
                        case WTH_DOWK: zAddCodes(vodo) ; break;
                        default:
                        case WTH_NONE: zAddCodes(vo) ; break;
                    }
                    break;
                case CTL_ALG:
                    break;
            }            

            // Decodes only the slots zAddCodes counted, relaying slots included.
            for (i=0;i<openCount;i++) zDecipherStepCode(i,true);
            for (i=0;i<closedCount;i++) zDecipherStepCode(i,false);

        }

        /// <summary>
        /// Slots 0 to 7 are taken from the threshold fields and slots 8 to 17 are fixed values; it
        /// is the only place the table is written.
        /// </summary>
        public static void zFillVariables()
        {

            // Integer division happens before the cast, so 1180 gives 118.0 and 1185 also gives
            // 118.0.
            variable[0] = (double)(voltUnderride / 10);
            variable[1] = (double)(voltOverride / 10);
            variable[2] = (double)(kVArClose);
            variable[3] = (double)(kVArOpen);
            variable[4] = (double)(timeUpper);
            variable[5] = (double)(timeLower);
            variable[6] = (double)(tempLower);
            variable[7] = (double)(tempUpper);
            variable[8] = 5;
            variable[9] = 5;
            variable[10] = 60.2;
            variable[11] = 59.8;
            variable[12] = 138;
            variable[13] = 100;
            variable[14] = 61;
            variable[15] = 59;
            variable[16] = 140;
            variable[17] = 95;

        }

        /// <summary>
        /// The open side masks the threshold selector with 0x0f (indices 0 to 15) while the closed
        /// side masks it with 0x1f (0 to 31); either way the index has to stay below 18, the length
        /// of variable.
        /// </summary>
        public static void zDecipherStepCode(int step, bool open)
        {
            int shiftreg;
            if (open)
            {

                open_condition[step].parm_number = (stepcode[0, step] >> 4) & 0x0f;
                open_condition[step].condition = (stepcode[0, step] & 0x03);
                open_condition[step].true_directive = (stepcode[0, step] >> 10) & 0x03;
                open_condition[step].false_directive = (stepcode[0, step] >> 8) & 0x03;
                shiftreg = (stepcode[0, step] >> 12) & 0x0f;
                open_condition[step].test_value = variable[shiftreg];
            }
            else
            {
                closed_condition[step].parm_number = (stepcode[1, step] >> 4) & 0x0f;
                closed_condition[step].condition = (stepcode[1, step] & 0x03);
                closed_condition[step].true_directive = (stepcode[1, step] >> 10) & 0x03;
                // Closed-side TT (3) is stored as 4, so closed-side true directives are 0, 1, 2 or
                // 4 while open-side ones stay 0 to 3.
                if (closed_condition[step].true_directive == 3) closed_condition[step].true_directive = 4;
                closed_condition[step].false_directive = (stepcode[1, step] >> 8) & 0x03;
                shiftreg = (stepcode[1, step] >> 12) & 0x1f;
                closed_condition[step].test_value = variable[shiftreg];
            }                

        }

        /// <summary>
        /// steplist needs two CLOSED markers, one ending each side; at most 10 entries per side are
        /// read, and if no marker turns up in that span the count for that side keeps its old
        /// value.
        /// </summary>
        public static void zAddCodes(int[] steplist)
        {
            int i;
            int nextStep = 0;
            int openStep = 0;
            int closedStep = 0;

            //If relaying is on then make first 4 of open 
            //and first 4 of closed steps be relaying ones
            if (relaying != 0)
            {
                // relaydir[0..3] fill the open row and relaydir[4..7] the closed row, and list
                // steps start at slot 4 in both.
                for (i = 0; i < 4; i++) stepcode[0, i] = relaydir[i];
                for (i = 0; i < 4; i++) stepcode[1, i] = relaydir[i + 4];
                openStep = 4;
                closedStep = 4;
            }

            //Now deal with rest of open steps
            for (i = 0; i < 10; i++)
            {
                // sim.closed (255) is the marker; nextStep moves past it so the closed-side loop
                // starts on the following entry.
                if (steplist[nextStep] == sim.closed)
                {
                    openCount = i + openStep;
                    nextStep++;
                    break;
                }
                // Each list entry is an index into direction, so kv's KVAR_G (1) stores
                // direction[1] here.
                stepcode[0, i + openStep] = direction[steplist[nextStep++]];
            }

            //Now for closed steps
            for (i = 0; i < 10; i++)
            {
                if (steplist[nextStep] == sim.closed)
                {
                    closedCount = i + closedStep;
                    // No advance past this marker is needed since nothing is read after it.
                    break;
                }
                stepcode[1, i + closedStep] = direction[steplist[nextStep++]];
            }


        }

        /// <summary>
        /// delay_open and dV_open_mult are copied from their close counterparts, so only the close
        /// values are kept in settings; man_switch becomes MANUAL (3) and curRange mirrors
        /// current_gain.
        /// </summary>
        public static void zInitOperation()
        {
            operations = Properties.Settings.Default.sim_operations;
			
            operation.delay_close = Properties.Settings.Default.sim_op_delay_close;
            operation.delay_open = operation.delay_close;
            operation.voltage_primary = Properties.Settings.Default.sim_op_voltage_primary;
            operation.current_ratio = 60 ;
            operation.current_phase_shift = 0 ;
            operation.sensor_type = 1 ;
            operation.power_direction = 0 ;
            operation.line_frequency = 60 ;
            operation.voltage_secondary = 120 ;
            operation.delay_trip = 5 ;
            operation.delay_tripf = 2;
            operation.temp_lag_time = 60 ;
            operation.switch_op_time = Properties.Settings.Default.sim_op_switch_op_time;
            operation.current_gain = Properties.Settings.Default.sim_op_current_gain;
            operation.anti_osc_time = 60 ;
            operation.anti_osc_max = 8 ;
            operation.current_neut_ratio = 20 ;
            operation.current_neut_thresh = 20 ;
            operation.DNP3_clock = 0 ;
            operation.timer_flags = Properties.Settings.Default.sim_op_timer_flags;
            operation.switch_sense = 3;
            
            operation.dV_close_mult = Properties.Settings.Default.sim_op_dv_close_mult;
            operation.dV_open_mult = operation.dV_close_mult;
            

            control.man_switch = 3;

            lpsPos = Properties.Settings.Default.sim_lpsPos;
            capVal = Properties.Settings.Default.sim_capVal;
            curRange = operation.current_gain;
            neutSensor = Properties.Settings.Default.sim_neutSensor;
            wizControl = Properties.Settings.Default.sim_wizControl;
            wizWith = Properties.Settings.Default.sim_wizWith;
            relaying = Properties.Settings.Default.sim_relaying;



        }

        /// <summary>
        /// Writes back the fields zInitOperation reads; this changes Properties.Settings.Default
        /// only in memory, and nothing here calls Save.
        /// </summary>
        public static void zSaveOperations()
        {
            Properties.Settings.Default.sim_op_delay_close = operation.delay_close;
            Properties.Settings.Default.sim_op_voltage_primary = operation.voltage_primary;
            Properties.Settings.Default.sim_op_switch_op_time = operation.switch_op_time;
            Properties.Settings.Default.sim_op_current_gain = operation.current_gain;
            Properties.Settings.Default.sim_op_timer_flags = operation.timer_flags;
            Properties.Settings.Default.sim_op_dv_close_mult = operation.dV_close_mult;
            Properties.Settings.Default.sim_lpsPos = lpsPos;
            Properties.Settings.Default.sim_capVal = capVal;
            Properties.Settings.Default.sim_neutSensor = neutSensor;
            Properties.Settings.Default.sim_wizControl = wizControl;
            Properties.Settings.Default.sim_wizWith = wizWith;
            Properties.Settings.Default.sim_relaying = relaying;
            Properties.Settings.Default.sim_operations = operations;


        }

		/// <summary>
		/// With sw false the manual check is skipped. A close request cancels a pending trip (3)
		/// instead of queuing; otherwise it queues a close (2) and makes sure at least 20 ticks of
		/// bleed-off remain, leaving a longer running countdown alone.
		/// </summary>
		public static void swClose(bool sw)
		{
			if (control.man_switch == MANUAL || sw == false)
			{
				if (control.pending_flag == 3)
					control.pending_flag = 0 ;
				else
				{
					control.pending_flag = 2 ;
					if (timer[T_BLEEDOFF] < 20) timer[T_BLEEDOFF] = 20;
				}
			}
		}

		/// <summary>
		/// A trip cancels a pending close; otherwise it queues a trip and resets bleed-off to 4, so
		/// the open drive starts on the fourth zTimeOut call: 4, 3, 2, 1, then 0 turns into -1 and
		/// is handled at once.
		/// </summary>
		public static void swTrip(bool sw)
		{
			if (control.man_switch == MANUAL || sw == false)
			{
				if (control.pending_flag == 2 )
					control.pending_flag = 0 ;
				else
				{
					control.pending_flag = 3 ;
					timer[T_BLEEDOFF] = 4;
				}
			}
		}
			
		public static void swNo(bool sw)
		{
			if (control.man_switch == MANUAL || sw == false)
				control.pending_flag = 0 ;
		}

		/// <summary>
		/// The drive lasts switch_op_time ticks; with a value of 0 T_SWITCH_OP stays idle, so
		/// zTimeOut never sets the drive back to DRIVE_OFF.
		/// </summary>
		public static void swOperate (bool close)
		{
			timer[T_SWITCH_OP] = sim.operation.switch_op_time ;
			if (close == true)
			{
				switchDrive = DRIVE_CLOSE ;
			}
			else
				switchDrive = DRIVE_OPEN ;
		}

        /// <summary>
        /// A timer that reaches 0 is set to -1 so the checks below can tell a timer that has just
        /// expired from an idle one; each handled timer is reset to 0, while timers with no handler
        /// here stay at -1.
        /// </summary>
        public static void zTimeOut()
        {
            //See if the timer already timed out and is -1
            int i;

            for (i = 0; i < TIMERS; i++)
                if (timer[i] > 0)
                    if (0 == --timer[i]) timer[i] = -1;

            // A pending close (2) drives the switch closed; a pending trip (3) drives it open and
            // restarts bleed-off at 300 ticks.
            if (timer[T_BLEEDOFF] == -1)
            {
                timer[T_BLEEDOFF] = 0;
                if (control.pending_flag > 1)
                {
                    if (control.pending_flag == 2)
                        swOperate(true);
                    else
                    {
                        swOperate(false);
                        timer[T_BLEEDOFF] = 300;
                    }
                    control.pending_flag = 0;
                }
            }

            // Runs after the bleed-off check, so if swOperate reloaded T_SWITCH_OP in this same
            // tick the new drive is not cut off.
            if (timer[T_SWITCH_OP] == -1)
            {
                timer[T_SWITCH_OP] = 0;
                switchDrive = DRIVE_OFF;
            }

            // pending_flag 1 toggles the switch: it closes when capSwitch reads OPEN and opens for
            // any other state, including DIFFERENT and MALFUNCTION.
            if (timer[T_OP_DELAY] == -1)
            {
                timer[T_OP_DELAY] = 0;
                if (control.pending_flag == 1)
                {
                    control.pending_flag = 0;
                    if (sim.capSwitch == OPEN)
                        swOperate(true);
                    else
                        swOperate(false);
                }
            }
        }

        public static bool smalf()
        {
            if ((capSwitch == DIFFERENT) || (capSwitch == MALFUNCTION))
                return true; else return false;
        }

        /// <summary>
        /// The wrap check comes before the write, so slot 31 is filled before the pointer goes back
        /// to 0.
        /// </summary>
        public static void eventAdd()
        {
            if (cause_save != 0)
            {                
                if (eventPtr >= EVENTS)
                {
                   eventsWrapped = true;
                   eventPtr = 0; //Roll around to beginning of list
                }
                op_event[eventPtr].date = DateTime.Now;
                op_event[eventPtr].type = cause_save;
                eventPtr++;
                
                cause_save = 0;
                cause = 0;
            }

        }

        #endregion
    }
    #endregion
}
