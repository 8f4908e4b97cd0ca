/*
 * Holds a simulated controller as static shared state: setpoints and readings, a step-coded
 * switching algorithm, countdown timers, a pending open/close request and a 32-slot event log.
 * zBuildAlgorithm refreshes the variable table and has zAddCodes copy a canned step list, plus
 * relay steps when relaying is nonzero, into stepcode. It then decodes each packed step into
 * open_condition and closed_condition. swClose, swTrip and swNo only set control.pending_flag and
 * the bleed-off timer; zTimeOut, called once per tick, counts timers down and turns expiries into
 * switchDrive changes through swOperate. zInitOperation and zSaveOperations move the persisted
 * subset of this state to and from the application settings.
 */
using System;


namespace VAr_Min_Companion_Software
{
	internal class sim
	{
		/// <summary>
		/// Readings and display values; no method in this class writes them.
		/// </summary>
		public static double voltage = 120.0, vCorrected = 122.0, current = 50.0, kV = 7.2;
		public static double kW = 480.0, kVAr = 0.0, kVA = 480, pwrFactor = 100, angle = 0.0, frequency = 60.0;
		public static double kVAr_src = 0.0, kVAr_lin = 0.0, amps_src = 50.0, amps_lin = 50.0, pf_src = 100.0, pf_lin = 100.0;
		public static double kVAr_cap = 600.0, current_cap = 27.0, neutral_cap = 0.0;
		public static int unit_id = 2950;
		public static int ambient = 85, indoor = 80;
		public static string status = "Open", mode = "Manual Mode", condition = "Stable", pending = "Nothing Pending";
		/// <summary>
		/// capSwitch is read by zTimeOut and smalf but never assigned in this class.
		/// </summary>
		public static int capSwitch = 0, saveSwitch = 0, dcTrip = 1;
		public static int xfmrPhase = 0, sensorType = 0, lpsPos = 0, sensorOrientation = 0,
						  capVal = 600, curRange = 0, neutSensor = 0, neutRatio = 20;
		/// <summary>
		/// The two voltage limits are kept at ten times the value used in the algorithm, because
		/// zFillVariables divides them by 10. The kVAr, time and temperature limits are copied into
		/// variable unscaled.
		/// </summary>
		public static int voltUnderride = 1180, voltOverride = 1300, kVArClose = 400, kVArOpen = -400,
						  timeUpper = 1900, timeLower = 600, tempLower = 75, tempUpper = 85;
		public static int relaying = 1;
		public static int modbusAddr = 1, modbusBaud = 3, dnpAddr = 2001, dnpBaud = 3, laptopBaud = 7;
		public static int wizControl = 0, wizWith = 2, operations = 52;
		public static int algTwiddle = 255;
		/// <summary>
		/// Decoded steps, ten per side. zBuildAlgorithm rebuilds only the first openCount and
		/// closedCount entries, so later entries keep whatever they held before.
		/// </summary>
		public static algorithm_step[] open_condition = new algorithm_step[10];
		public static algorithm_step[] closed_condition = new algorithm_step[10];

		public struct Operation
		{
			public DateTime date;
			public int type;
		}

		/// <summary>
		/// Ring of EVENTS entries written by eventAdd. eventPtr is the next slot to write, and once
		/// eventsWrapped is true the slots from eventPtr on hold older events.
		/// </summary>
		public static Operation[] op_event = new Operation[32];

		public static int cause_save = 0, cause = 0, eventPtr = 0;
		private const int EVENTS = 32;
		public static bool eventsWrapped = false;

		/// <summary>
		/// Test-value table indexed by the upper bits of a step code. Slots 0 to 7 come from the
		/// setpoints and slots 8 to 17 are fixed numbers, all set by zFillVariables.
		/// </summary>
		public static double[] variable = new double[18];
		/// <summary>
		/// Step counts per side, set by zAddCodes and including any relay steps.
		/// </summary>
		public static int openCount = 0, closedCount = 0;
		/// <summary>
		/// Holds DRIVE_OFF, DRIVE_CLOSE or DRIVE_OPEN; swOperate sets it and zTimeOut clears it.
		/// </summary>
		public static int switchDrive = 0;
		public static bool simActive = false;
 
		/// <summary>
		/// One decoded step: parm_number is the parameter field (the VOLT to VCOR codes shifted
		/// down by 4), condition is GT, LT or EQ, and test_value is copied from variable. The two
		/// directives are the 2-bit fields for a true or false test; a closed-side true directive
		/// of 3 is stored as 4.
		/// </summary>
		public struct algorithm_step
		{
			public int parm_number;
			public int condition;
			public double test_value;
			public int true_directive;
			public int false_directive;
		}

		/// <summary>
		/// zInitOperation loads six of these from settings, copies delay_open and dV_open_mult from
		/// their close counterparts, and sets the rest to fixed numbers.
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

		public struct operating_parms
		{
			public int data_bits;
			public int op_mode;
			public double vcor_close_delta;
			public double vcor_open_delta;
			public int anti_osc;
			public int man_switch;
			/// <summary>
			/// 2 means close pending and 3 trip pending, both acted on when the bleed-off timer
			/// expires; 1 is acted on when the operation-delay timer expires; 0 means nothing
			/// pending.
			/// </summary>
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
		/// Condition codes held in the low two bits of a step code.
		/// </summary>
		public const int GT = 0;
		public const int LT = 1;
		public const int EQ = 2;

		/// <summary>
		/// True-directive codes in bits 10 and 11 of a step code, decoded as 0 to 3.
		/// </summary>
		public const int TO = 0x00;
		public const int TC = 0x400;
		public const int TN = 0x800;
		public const int TT = 0xc00;

		/// <summary>
		/// False-directive codes in bits 8 and 9.
		/// </summary>
		public const int FO = 0x00;
		public const int FC = 0x100;
		public const int FN = 0x200;

		/// <summary>
		/// Parameter codes in bits 4 to 7, decoded into parm_number as 0 to 9.
		/// </summary>
		public const int VOLT = 0x00;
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
		/// Bits 12 and up select the variable slot used as test value. These codes pick slots 0 to
		/// 8 in the order zFillVariables fills them; for example, VAR_LEAD 0x3000 picks slot 3,
		/// which holds kVArOpen.
		/// </summary>
		public const int V_UNDER = 0x000;
		public const int V_OVER = 0x1000;
		public const int VAR_LAG = 0x2000;
		public const int VAR_LEAD = 0x3000;
		public const int TIME_ON = 0x4000;
		public const int TIME_OFF = 0x5000;
		public const int TEMP_ON = 0x6000;
		public const int TEMP_OFF = 0x7000;
		public const int DAY_WEEK = 0x8000;

		/// <summary>
		/// Indexes into direction, from which the canned lists are built. KVAR_L is direction[0] =
		/// 0x3131, which decodes to condition LT, parameter 3, false directive 1, true directive 0
		/// and test value variable[3].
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

		/// <summary>
		/// Control modes switched on in zBuildAlgorithm. CTL_ALG has no case there, so it leaves
		/// stepcode and both step counts unchanged while the old steps are decoded again.
		/// </summary>
		public const int CTL_KVAR = 0;
		public const int CTL_TIME = 1;
		public const int CTL_TEMP = 2;
		public const int CTL_TMTP = 3;
		public const int CTL_VOLT = 4;
		public const int CTL_ALG = 5;

		/// <summary>
		/// Modifiers that pick a variant of each canned list. CTL_VOLT handles only WTH_DOWK and
		/// falls back to vo for any other value.
		/// </summary>
		public const int WTH_NONE = 0;
		public const int WTH_DOWK = 1;
		public const int WTH_VOLT = 2;
		public const int WTH_DWVL = 3;

		 /// <summary>
		 /// closed ends each half of a canned list, and 0xff lies beyond every direction index.
		 /// different and malfunction equal the capSwitch values that smalf reports.
		 /// </summary>
		 public const int closed = 0xff;
     	 public const int open = 0x00;
		 public const int different = 0x01;
		 public const int malfunction = 0x02;

       //***********************************************************************
        public const int TIMERS = 12;
        /// <summary>
        /// Slots in timer. Each holds a tick count that zTimeOut decrements, with 0 meaning idle
        /// and -1 meaning just expired.
        /// </summary>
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
    	public static int[] timer = new int[TIMERS];

		//***********************************************************************
		public static int[,] stepcode = new int[2, 10];

		// Canned combinations of stepcodes for Wizard mode

		public static int[] kv = {(0 << 10) | 1, closed,		// KVAR logic
						    		0, closed};

		/// <summary>
		/// Each canned list has an open half and a closed half, each ended by closed, and the other
		/// entries are direction indexes. (0 &lt;&lt; 10) | n is just n, so kvvo's open half uses
		/// direction[3], [6] and [1].
		/// </summary>
		public static int[] kvvo = {(0 << 10) | 3, 6, 1, closed,
							    	4, 5, 0, closed};

		public static int[] kvdo = {(0 << 10) | 2, 1, closed,   // Time disable first
						    		(0 << 10) | 2, 0, closed};

		public static int[] kvvodo = {(0 << 10) | 3, 6, 2, 1, closed,
							      	  4, 5, 2, 0, closed};

		public static int[] vo = {11, closed,			// Voltage logic
						    	  12, closed};

		public static int[] vodo = {(0 << 10) | 2, 11, closed,
							    	(0 << 10) | 2, 12, closed};

		public static int[] tm = { 7, 13, closed, 			// Time logic
						    	   7, 13, closed};

		public static int[] tmvo = {(0 << 10) | 3, 6, 7, 13, closed,
								   4, 5, 7, 13, closed}; 

		public static int[] tmdo = {(0 << 10) | 2, 7, 8, closed,   // Time/Time disable first
						    		(0 << 10) | 2, 7, 8,closed};

		public static int[] tmvodo = {(0 << 10) | 3, 6, 2, 7, 13, closed,
						    		  4, 5, 2, 7, 13, closed}; 


		public static int[] tp = { 9, closed,			// Temp logic
						    	   10, closed};

		public static int[] tpvo = {(0 << 10) | 3, 6, 9, closed,
							    	4, 5, 10, closed};

		public static int[] tpdo = { (0 << 10) | 2, 9, closed,	// Temp/Time disable first
						    		 (0 << 10) | 2, 10, closed};

		public static int[] tpvodo = { (0 << 10) | 3, 6, 2, 9, closed,
						     		   4, 5, 2, 10, closed};

		public static int[] tt = { 7,  8, 9, closed,	// Time and Temp logic
						    	   7, 8, 10, closed};

		public static int[] ttvo = {(0 << 10) | 3,  6, 7,  8, 9, closed,
							     	4, 5,  7,  8, 10, closed};

		public static int[] ttdo = { (0 << 10) | 2, 7,  8, 9, closed,	// Time/Temp disable first
						     		 (0 << 10) | 2, 7,  8, 10, closed};

		public static int[] ttvodo = {(0 << 10) | 3, 6, 2, 7,  8, 9, closed,
						      		  4, 5, 2, 7,  8, 10, closed};

		public static int[] nochg = { closed };  // No change directive

		/// <summary>
		/// Packed step codes for the canned lists, indexed by KVAR_L to TIME_GE; zDecipherStepCode
		/// splits each code into its fields.
		/// </summary>
		public static int[] direction = {
	                                      0x3131,
		                                0x2430,
		                                0x8480,
		                              0x0601,
		                              0x1200,
		                              0x0691,
		                              0x1290,
		                              0x4271,
		                              0x5270,
		                              0x6151,
		                              0x7450,
		                              0x0401,
		                              0x1100,
		                              0x8170};

		/// <summary>
		/// Relay steps that zAddCodes places first when relaying is nonzero: entries 0 to 3 go to
		/// the open side and 4 to 7 to the closed side. The last two exceed 16 bits, so only the
		/// closed side's five-bit index mask reaches them; 0x10E00 selects variable[16].
		/// </summary>
		public static int[] relaydir = {
			                         0xA240,
			                         0xB241,
			                         0xC290,
			                         0xD201,
			                         0xEE40,
			                         0xFE41,
			                         0x10E00,
			                         0x11E01 };

		/// <summary>
		/// Values of control.man_switch; only MANUAL is tested here, to allow switch commands.
		/// </summary>
		public const int MANUAL = 0x03;
		public const int REMOTE = 0x01;
		public const int AUTO = 0x00;

		// constants defining capacitor switching drive signals
		public const int DRIVE_OFF = 0;
		public const int DRIVE_CLOSE = 1;
		public const int DRIVE_OPEN = 2;

		// additional variables defining setup (all down here so that structures are already defined)
		public static operating_constants operation;
		/// <summary>
		/// Shared runtime flags read and written by the sw methods and zTimeOut.
		/// </summary>
		public static operating_parms control;

		// main routines for controller

        public static void zBuildAlgorithm(int control, int with)
        {
            // The variable table is refreshed first, so the test values copied during decoding
            // reflect the current setpoints.
            zFillVariables();

            // An unmatched with value takes the plain list, so CTL_KVAR with 7 uses kv.
            switch (control)
            {
                case CTL_KVAR:
                    switch (with)
                    {
                        case WTH_DOWK:
                            zAddCodes(kvdo);
                            break;
                        case WTH_VOLT:
                            zAddCodes(kvvo);
                            break;
                        case WTH_DWVL:
                            zAddCodes(kvvodo);
                            break;
                        case WTH_NONE:
                        default:
                            zAddCodes(kv);
                            break;
                    }
                    break;

                case CTL_TIME:
                    switch (with)
                    {
                        case WTH_DOWK:
                            zAddCodes(tmdo);
                            break;
                        case WTH_VOLT:
                            zAddCodes(tmvo);
                            break;
                        case WTH_DWVL:
                            zAddCodes(tmvodo);
                            break;
                        case WTH_NONE:
                        default:
                            zAddCodes(tm);
                            break;
                    }
                    break;

                case CTL_TEMP:
                    switch (with)
                    {
                        case WTH_DOWK:
                            zAddCodes(tpdo);
                            break;
                        case WTH_VOLT:
                            zAddCodes(tpvo);
                            break;
                        case WTH_DWVL:
                            zAddCodes(tpvodo);
                            break;
                        case WTH_NONE:
                        default:
                            zAddCodes(tp);
                            break;
                    }
                    break;

                case CTL_TMTP:
                    switch (with)
                    {
                        case WTH_DOWK:
                            zAddCodes(ttdo);
                            break;
                        case WTH_VOLT:
                            zAddCodes(ttvo);
                            break;
                        case WTH_DWVL:
                            zAddCodes(ttvodo);
                            break;
                        case WTH_NONE:
                        default:
                            zAddCodes(tt);
                            break;
                    }
                    break;

                case CTL_VOLT:
                    switch (with)
                    {
                        case WTH_DOWK:
                            zAddCodes(vodo);
                            break;
                        case WTH_NONE:
                        default:
                            zAddCodes(vo);
                            break;
                    }
                    break;
            }

            // Only the steps zAddCodes just counted are decoded. With relaying on and kv chosen,
            // that is five steps per side: four relay steps, then one list step.
            for (int i = 0; i < openCount; i++)
                zDecipherStepCode(i, true);
            for (int i = 0; i < closedCount; i++)
                zDecipherStepCode(i, false);
        }

        public static void zFillVariables()
        {
            // Integer division happens before widening to double. voltUnderride 1180 stores 118.0,
            // and 1185 would store 118.0 as well.
            variable[0] = voltUnderride / 10;
            variable[1] = voltOverride / 10;
            variable[2] = kVArClose;
            variable[3] = kVArOpen;
            variable[4] = timeUpper;
            variable[5] = timeLower;
            variable[6] = tempLower;
            variable[7] = tempUpper;
            // Slots 8 to 17 are fixed numbers; no setting feeds them.
            variable[8] = 5.0;
            variable[9] = 5.0;
            variable[10] = 60.2;
            variable[11] = 59.8;
            variable[12] = 138.0;
            variable[13] = 100.0;
            variable[14] = 61.0;
            variable[15] = 59.0;
            variable[16] = 140.0;
            variable[17] = 95.0;
        }

        public static void zDecipherStepCode(int step, bool open)
        {
            int temp;

            if (open)
            {
                // Bits 0-1 hold the condition, 4-7 the parameter, 8-9 the false directive, 10-11
                // the true directive, and 12 and up the variable index. direction[1] = 0x2430
                // gives GT, parameter 3, false directive 0, true directive 1 and variable[2],
                // which holds kVArClose.
                open_condition[step].parm_number = ((stepcode[0, step] >> 4) & 0xf);
                open_condition[step].condition = (stepcode[0, step] & 0x3);
                open_condition[step].true_directive = ((stepcode[0, step] >> 10) & 0x3);
                open_condition[step].false_directive = ((stepcode[0, step] >> 8) & 0x3);

                // The open side keeps four index bits, so it reaches slots 0 to 15 only.
                temp = ((stepcode[0, step] >> 12) & 0xf);
                open_condition[step].test_value = variable[temp];
            }
            else
            {
                closed_condition[step].parm_number = ((stepcode[1, step] >> 4) & 0xf);
                closed_condition[step].condition = (stepcode[1, step] & 0x3);
                closed_condition[step].true_directive = ((stepcode[1, step] >> 10) & 0x3);

                // Only the closed side remaps a true directive of 3 to 4. relaydir[4] = 0xEE40
                // decodes to true directive 4, parameter 4, GT and variable[14] = 61.0.
                if (closed_condition[step].true_directive == 3)
                    closed_condition[step].true_directive = 4;

                closed_condition[step].false_directive = ((stepcode[1, step] >> 8) & 0x3);

                // With five index bits, relaydir[6] = 0x10E00 reaches variable[16]; the open
                // side's four-bit mask would read variable[0] for the same code.
                temp = ((stepcode[1, step] >> 12) & 0x1f);
                closed_condition[step].test_value = variable[temp];
            }
        }

        public static void zAddCodes(int[] steplist)
        {
            // ptr walks steplist across both halves, and oStep and cStep offset the list steps
            // past any relay steps already placed.
            int ptr = 0;
            int oStep = 0;
            int cStep = 0;

            // Relay steps take the first four slots of each side.
            if (relaying != 0)
            {
                for (int i = 0; i < 4; i++)
                    stepcode[0, i] = relaydir[i];

                for (int i = 0; i < 4; i++)
                    stepcode[1, i] = relaydir[i + 4];

                oStep = 4;
                cStep = 4;
            }

            for (int i = 0; i < 10; i++)
            {
                // At the sentinel the open count is fixed, and ptr skips the sentinel so the
                // closed half starts at the next entry.
                if (steplist[ptr] == closed)
                {
                    // For tmvo with relaying on, four list steps precede the sentinel, so
                    // openCount becomes 8.
                    openCount = i + oStep;
                    ptr++;
                    break;
                }
                else
                    stepcode[0, i + oStep] = direction[steplist[ptr++]];
            }

            // Same walk for the closed half; ptr need not move past the final sentinel.
            for (int i = 0; i < 10; i++)
            {
                if (steplist[ptr] == closed)
                {
                    closedCount = i + cStep;
                    break;
                }
                else
                    stepcode[1, i + cStep] = direction[steplist[ptr++]];
            }
        }

        public static void zInitOperation()
        {
            // Settings supply the operation count and the persisted constants; the remaining
            // fields are fixed numbers.
            operations = Properties.Settings.Default.sim_operations;
            operation.delay_close = Properties.Settings.Default.sim_op_delay_close;
            // The open delay and open multiplier copy the close values, which is why only the
            // close values are saved.
            operation.delay_open = operation.delay_close;
            operation.voltage_primary = Properties.Settings.Default.sim_op_voltage_primary;
            operation.current_ratio = 60;
            operation.current_phase_shift = 0;
            operation.sensor_type = 1;
            operation.power_direction = 0;
            operation.line_frequency = 60;
            operation.voltage_secondary = 120;
            operation.delay_trip = 5;
            operation.delay_tripf = 2;
            operation.temp_lag_time = 60;
            operation.switch_op_time = Properties.Settings.Default.sim_op_switch_op_time;
            operation.current_gain = Properties.Settings.Default.sim_op_current_gain;
            operation.anti_osc_time = 60;
            operation.anti_osc_max = 8;
            operation.current_neut_ratio = 20;
            operation.current_neut_thresh = 20;
            operation.DNP3_clock = 0;
            operation.timer_flags = Properties.Settings.Default.sim_op_timer_flags;
            operation.switch_sense = 3;
            operation.dV_close_mult = Properties.Settings.Default.sim_op_dv_close_mult;
            operation.dV_open_mult = operation.dV_close_mult;

            // Initialize Switch to Manual operation

            control.man_switch = MANUAL;
            // Wizard and sensor choices are restored from settings, and curRange follows the
            // current gain just loaded.
            lpsPos = Properties.Settings.Default.sim_lpsPos;
            capVal = Properties.Settings.Default.sim_capVal;
            curRange = operation.current_gain;
            neutSensor = Properties.Settings.Default.sim_neutSensor;
            wizControl = Properties.Settings.Default.sim_wizControl;
            wizWith = Properties.Settings.Default.sim_wizWith;
            relaying = Properties.Settings.Default.sim_relaying;
        }

        public static void zSaveOperations()
        {
            // Writes back the same subset that zInitOperation reads. This method only assigns the
            // settings values; it does not call Save.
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
        /// A close request is accepted in manual mode or when sw is false, and a pending trip is
        /// cancelled instead of being replaced. Otherwise the close is marked pending and the
        /// bleed-off wait is raised to at least 20 ticks, never shortening a longer wait such as
        /// the 300 set after a trip.
        /// </summary>
        public static void swClose(bool sw)
        {
            if (control.man_switch == MANUAL || (sw == false))  // Allow Close when Manual Operation
            {
                if (control.pending_flag == 3)            //   or when swtich opening is indicated
                    control.pending_flag = 0;
                else
                {
                    control.pending_flag = 2;
                    if (timer[T_BLEEDOFF] < 20)
                        timer[T_BLEEDOFF] = 20;
                }
            }
        }

        /// <summary>
        /// Mirror of swClose: a trip cancels a pending close. Otherwise it marks trip pending and
        /// sets the bleed-off timer to 4 ticks, overwriting any longer wait.
        /// </summary>
        public static void swTrip(bool sw)
        {
            if (control.man_switch == MANUAL || (sw == false))  // Allow Trip when Manual Operation
            {
                if (control.pending_flag == 2)             //   or when switch opening is indicated
                    control.pending_flag = 0;           
                else
                {
                    control.pending_flag = 3;
                    timer[T_BLEEDOFF] = 4;
                }
            }
        }

        /// <summary>
        /// Clears any pending request under the same permission rule, leaving running timers as
        /// they are.
        /// </summary>
        public static void swNo(bool sw)
        {
            if (control.man_switch == MANUAL || (sw == false))  // Allow Stop when Manual Operation
            {
                control.pending_flag = 0;           
            }
        }

        /// <summary>
        /// Starts the drive and arms the switch-operation timer, whose expiry in zTimeOut turns the
        /// drive off. A switch_op_time of 0 or less leaves that timer idle, so no expiry follows.
        /// </summary>
        public static void swOperate(bool close)
        {
            timer[T_SWITCH_OP] = operation.switch_op_time;

            if (close)
                switchDrive = DRIVE_CLOSE;
            else
                switchDrive = DRIVE_OPEN;
        }

        public static void zTimeOut()
        {
            // Positive timers count down, and reaching zero is stored as -1 so that each expiry is
            // seen once and told apart from an idle 0. Timers whose -1 is not handled below keep
            // that value.
            for (int i = 0; i < TIMERS; i++)
            {
                if (timer[i] > 0)
                    if (--timer[i] == 0)
                        timer[i] = -1;
            }

            // Bleed-off expiry carries out the pending request. After swTrip sets 4 ticks, the
            // fourth call opens and sets 300. A swClose during that wait marks close pending but
            // keeps the 300, so the close starts only when that wait expires.
            if (timer[T_BLEEDOFF] == -1)
            {
                timer[T_BLEEDOFF] = 0;
                if (control.pending_flag > 1)    // If opening or closing, Start Switch Operation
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

            // The end of a switch operation removes the drive signal.
            if (timer[T_SWITCH_OP] == -1)
            {
                timer[T_SWITCH_OP] = 0;
                switchDrive = DRIVE_OFF;
            }

            // Operation-delay expiry with pending_flag 1 drives the switch to the other state:
            // capSwitch 0 closes it, and any other value opens it.
            if (timer[T_OP_DELAY] == -1)
            {
                timer[T_OP_DELAY] = 0;
                if (control.pending_flag == 1)
                {
                    control.pending_flag = 0;
                    if (capSwitch == 0)
                        swOperate(true);
                    else
                        swOperate(false);
                }
            }
        }

        /// <summary>
        /// True for capSwitch 1 or 2, the values of different and malfunction; 0 and every other
        /// value give false.
        /// </summary>
        public static bool smalf()
        {
	        if (( capSwitch == 1 ) || ( capSwitch == 2 ))
	        	return true;
	        return false;
        }

        /// <summary>
        /// Records cause_save with the current time and then clears both cause fields; a zero
        /// cause_save adds nothing.
        /// </summary>
        public static void eventAdd()
        {
            if (cause_save != 0)
            {
                // The wrap check comes before the write. eventPtr stays at 32 after the 32nd
                // event, and eventsWrapped turns true only on the 33rd, which is written to slot
                // 0.
                if (eventPtr >= EVENTS)
                {
                    eventsWrapped = true;
                    eventPtr = 0;
                }

                op_event[eventPtr].date = DateTime.Now;
                op_event[eventPtr].type = cause_save;
                eventPtr++;
                cause_save = cause = 0;
            }
        }
    }
}
