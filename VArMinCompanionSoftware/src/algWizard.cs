/*
 * Builds a two-section table of comparison steps from wizard settings. zBuildAlgorithm picks one
 * of the static code tables by wiz.controlOn and wiz.controlWith and clears the include flags. If
 * relaying is set, it writes fixed voltage and frequency rows at the top of both sections. It then
 * walks the chosen codes and fills one step row per code, with 255 switching from section 0 to
 * section 1 and 0 ending the list. The chosen table stays in the public static sx field after the
 * call.
 */
using System;

namespace VAr_Min_Companion_Software
{
    /// <summary>
    /// Summary description for algWizard.
    /// </summary>
    internal class algWizard
    {
		/// <summary>
		/// Each table lists step codes for section 0, then the 255 separator, then codes for
		/// section 1, and ends with 0. The codes are the constants from KVAR_L to TEMP_GN below.
		/// The two sections usually mirror each other; for example, 2 in section 0 pairs with 1 in
		/// section 1.
		/// </summary>
		private static byte[] kvar_none =
			new byte[]{2,255, 1,0};

		private static byte[] kvar_volt = 
			new byte[]{4,7,2,255, 5,6,1,0};

		private static byte[] kvar_dow = 
			new byte[]{3,2,255, 3,1,0};

		private static byte[] kvar_voltdow =
			new byte[]{4,7,3,2,255, 5,6,3,1,0};

		private static byte[] volt_none =
			new byte[]{12,255, 13,0};

		private static byte[] fast_none = 
			new byte[]{15,255, 16,0};

		private static byte[] volt_dow = 
			new byte[]{3,12,255, 3,13,0};

		private static byte[] time_none = 
			new byte[]{8,14,255, 8,14,0};

		private static byte[] time_volt =
			new byte[]{4,7,8,14,255, 5,6,8,14,0};

		private static byte[] time_dow =
			new byte[]{3,8,14,255, 3,8,14,0};

		private static byte[] time_voltdow =
			new byte[]{4,7,3,8,14,255, 5,6,3,8,14,0};

		private static byte[] temp_none =
			new byte[]{10,255, 11,0};

		private static byte[] temp_volt =
			new byte[]{4,7,10,255, 5,6,11,0};

		private static byte[] temp_dow =
			new byte[]{3,10,255, 3,11,0};

		private static byte[] temp_voltdow =
			new byte[]{4,7,3,10,255, 5,6,3,11,0};

		private static byte[] timetemp_none =
			new byte[]{8,9,10,255, 8,9,11,0};

		private static byte[] timetemp_volt =
			new byte[]{4,7,8,9,10,255, 5,6,8,9,11,0};

		private static byte[] timetemp_dow =
			new byte[]{3,8,9,10,255, 3,8,9,11,0};

		private static byte[] timetemp_voltdow =
			new byte[]{4,7,3,8,9,10,255, 5,6,3,8,9,11,0};

		private static byte[] temptime_none =
			new byte[]{17,8,14,255, 18,8,14,0};

		private static byte[] temptime_volt =
			new byte[]{4,7,17,8,14,255, 5,6,18,8,14,0};

		private static byte[] temptime_dow =
			new byte[]{3,17,8,14,255, 3,18,8,14,0};

		private static byte[] temptime_voltdow =
			new byte[]{4,7,3,17,8,14,255, 5,6,3,18,8,14,0};

		/// <summary>
		/// Holds only the separator and the end code, so a controlOn value that matches no case
		/// gives just the relaying rows, if any.
		/// </summary>
		private static byte[] alg =
			new byte[]{255,0};

		/// <summary>
		/// GT and LT are operator values written to the OPER column; GT, CUR and KW are also used
		/// as row indices in the relaying setup.
		/// </summary>
		private const int GT = 0;

		private const int LT = 1;

		/// <summary>
		/// Written into the TRUE and FALS columns; OPEN and CLOSED have the same values, 0 and 1,
		/// as DIR_OPEN and DIR_CLOSE.
		/// </summary>
		private const int OPEN = 0;

		private const int CLOSED = 1;

		/// <summary>
		/// Parameter codes stored in the PARM column of a step row.
		/// </summary>
		private const int VOLT = 0;

		private const int CUR = 1;

		private const int KW = 2;

		private const int KVAR = 3;

		private const int FREQ = 4;

		private const int TEMP = 5;

		private const int DATE = 6;

		private const int TIME = 7;

		private const int DOW = 8;

		private const int VCOR = 9;

		/// <summary>
		/// Indices into the last dimension of step; INCL is 1 for rows that belong to the
		/// algorithm.
		/// </summary>
		private const int PARM = 0;

		private const int OPER = 1;

		private const int VALU = 2;

		private const int TRUE = 3;

		private const int FALS = 4;

		private const int INCL = 5;

		/// <summary>
		/// DIR_TRIP and DIR_ZVC both equal 4, the value the FAST codes and the section 1 relaying
		/// rows store as their true result.
		/// </summary>
		private const int DIR_OPEN = 0;

		private const int DIR_CLOSE = 1;

		private const int DIR_NEXT = 2;

		private const int DIR_SKIP = 3;

		private const int DIR_TRIP = 4;

		private const int DIR_ZVC = 4;

		/// <summary>
		/// Matched against wiz.controlOn to choose a table.
		/// </summary>
		public const int CTL_KVAR = 0;

		public const int CTL_TIME = 1;

		public const int CTL_TEMP = 2;

		public const int CTL_TMTP = 3;

		public const int CTL_VOLT = 4;

		public const int CTL_FAST = 5;

		public const int CTL_ALG = 6;

		public const int CTL_TPTM = 7;

		/// <summary>
		/// Matched against wiz.controlWith; any other value takes the none table.
		/// </summary>
		private const int WTH_NONE = 0;

		private const int WTH_DOWK = 1;

		private const int WTH_VOLT = 2;

		private const int WTH_DOWV = 3;

		/// <summary>
		/// Codes used in the tables above, each handled by its own case in the builder's switch.
		/// </summary>
		private const int KVAR_L = 1;

		private const int KVAR_G = 2;

		private const int DOWK_G = 3;

		private const int VOLT_L = 4;

		private const int VOLT_G = 5;

		private const int VCOR_L = 6;

		private const int VCOR_G = 7;

		private const int TIME_L = 8;

		private const int TIME_G = 9;

		private const int TEMP_L = 10;

		private const int TEMP_G = 11;

		private const int VOLT_LE = 12;

		private const int VOLT_GE = 13;

		private const int TIME_GE = 14;

		private const int FAST_LE = 15;

		private const int FAST_GE = 16;

		private const int TEMP_LN = 17;

		private const int TEMP_GN = 18;

		/// <summary>
		/// NEX separates the two sections and END closes the list; neither one marks its row as
		/// included.
		/// </summary>
		private const int NEX = 255;

		private const int END = 0;

		/// <summary>
		/// Refers to the shared static array picked by the latest zBuildAlgorithm call, not a copy
		/// of it.
		/// </summary>
		public static byte[] sx;

		/// <param name="wiz"></param>
		/// <param name="step"></param>
		public static void zBuildAlgorithm(hWizard wiz, ref int[,,] step)
        {
			// step is indexed as [section, row, column]; it needs at least 2 sections, 10 rows and
			// 6 columns. depth counts the relaying rows placed before the router rows, ix is the
			// row cursor and jx the section.
			int depth,ix,jx;

			switch(wiz.controlOn)
			{
				case CTL_KVAR: 
					switch(wiz.controlWith)
					{
						case WTH_VOLT: 
							sx = kvar_volt;
							break;
						case WTH_DOWK: 
							sx = kvar_dow;
							break;
						case WTH_DOWV: 
							sx = kvar_voltdow;
							break;
						default: 
							sx = kvar_none;
							break;
					}
					break;

				case CTL_VOLT: 
					switch(wiz.controlWith)
					{
						case WTH_DOWK: 
							sx = volt_dow;
							break;
						default: 
							sx = volt_none;
							break;
					}
					break;

				case CTL_FAST: 
					sx = fast_none;
					break;

				case CTL_TIME: 
					switch(wiz.controlWith)
					{
						case WTH_VOLT: 
							sx = time_volt;
							break;
						case WTH_DOWK: 
							sx = time_dow;
							break;
						case WTH_DOWV: 
							sx = time_voltdow;
							break;
						default: 
							sx = time_none;
							break;
					}
					break;

				case CTL_TEMP: 
					switch(wiz.controlWith)
					{
						case WTH_VOLT: 
							sx = temp_volt;
							break;
						case WTH_DOWK: 
							sx = temp_dow;
							break;
						case WTH_DOWV: 
							sx = temp_voltdow;
							break;
						default: 
							sx = temp_none;
							break;
					}
					break;

				case CTL_TMTP: 
					switch(wiz.controlWith)
					{
						case WTH_VOLT: 
							sx = timetemp_volt;
							break;
						case WTH_DOWK: 
							sx = timetemp_dow;
							break;
						case WTH_DOWV: 
							sx = timetemp_voltdow;
							break;
						default: 
							sx = timetemp_none;
							break;
					}
					break;

				case CTL_TPTM: 
					switch(wiz.controlWith)
					{
						case WTH_VOLT: 
							sx = temptime_volt;
							break;
						case WTH_DOWK: 
							sx = temptime_dow;
							break;
						case WTH_DOWV: 
							sx = temptime_voltdow;
							break;
						default: 
							sx = temptime_none;
							break;
					}
					break;

				default: 
					sx = alg;
					break;
			}

			// set all included sections to exclude first
			for (ix=0;ix<2;ix++)
			{
				// TEMP_L equals 10 and is used here as a row count, so rows 0 to 9 of both
				// sections are cleared. The longest table, placed after three relaying rows,
				// reaches row 9.
				for (jx=0;jx<TEMP_L;jx++)
				{
					step[ix,jx,INCL] = 0;
				}
			}

			// include voltage sections based on relaying configuration available
			depth = 0;
			// With voltage and frequency relaying, each section gets a FREQ row with LT, then VOLT
			// rows with operator 0 and with operator 1. A true result stores 4*ix, which is 0 in
			// section 0 and 4 in section 1; a false result stores DIR_NEXT.
			if (wiz.relayingVoltage == true && wiz.relayingFrequency == true)
			{
				for (ix=0;ix<2;ix++)
				{
					step[ix,GT,PARM] = FREQ;
					step[ix,GT,OPER] = LT;
					for (jx=0;jx<2;jx++)
					{
						step[ix,jx+1,PARM] = VOLT;
						step[ix,jx+1,OPER] = jx;
					}
					for (jx=0;jx<3;jx++)
					{
						step[ix,jx,TRUE] = 4*ix;
						step[ix,jx,FALS] = DIR_NEXT;
						step[ix,jx,INCL] = 1;
					}
				}
				// After the loop, section 0 row 1 becomes VCOR; the thresholds are fixed per
				// section and are not read from wiz.
				step[0,CUR,PARM] = VCOR;
				step[0,GT,VALU] = 5980;
				step[0,CUR,VALU] = 1380;
				step[0,KW,VALU] = 1000;
				step[1,GT,VALU] = 5900;
				step[1,CUR,VALU] = 1400;
				step[1,KW,VALU] = 950;
				depth = 3;
			}
			else if (wiz.relayingVoltage == true)
			{
				// Voltage relaying alone gives two VOLT rows per section, and section 0 row 0 is
				// turned into VCOR below.
				for (ix=0;ix<2;ix++)
				{
					for (jx=0;jx<2;jx++)
					{
						step[ix,jx,PARM] = VOLT;
						step[ix,jx,OPER] = jx;
						step[ix,jx,TRUE] = 4*ix;
						step[ix,jx,FALS] = DIR_NEXT;
						step[ix,jx,INCL] = 1;
					}
				}
				step[0,GT,PARM] = VCOR;
				step[0,GT,VALU] = 1380;
				step[0,CUR,VALU] = 1000;
				step[1,GT,VALU] = 1400;
				step[1,CUR,VALU] = 950;
				depth = 2;
			}
			// Router rows start right after the relaying rows. With frequency relaying alone, or
			// no relaying, depth stays 0.
			ix = depth;

			// build out router
			jx = 0;
			// Each code fills row ix of section jx. Example with voltage relaying only (depth 2)
			// and kvar_none: code 2 fills section 0 row 2. Then 255 at row 3 resets ix to 1, which
			// the increment makes 2, and switches to section 1. Code 1 fills section 1 row 2, and
			// 0 ends the walk.
			for (int kx=0;kx<sx.Length;kx++,ix++)
			{
				if (sx[kx]!=NEX && sx[kx]!=END) step[jx,ix,INCL] = 1;
				switch(sx[kx])
				{
					case KVAR_L: 
						step[jx,ix,PARM] = KVAR;
						step[jx,ix,OPER] = CUR;
						if (wiz.lpcsPosition==true)
						{
							// The threshold is kvarClose minus a share of capVal, in integer
							// arithmetic. With kvarClose 600 and capVal 300 it is 600-100=500 when
							// lpcsPosition is set, and 600-1200/3=200 otherwise.
							step[jx,ix,VALU] = (Convert.ToInt32(wiz.kvarClose)-Convert.ToInt32(wiz.capVal)/3);
						}
						else
						{
							step[jx,ix,VALU] = (Convert.ToInt32(wiz.kvarClose)-Convert.ToInt32(wiz.capVal)*4/3);
						}
						step[jx,ix,TRUE] = OPEN;
						step[jx,ix,FALS] = CLOSED;
						break;
					case KVAR_G: 
						step[jx,ix,PARM] = KVAR;
						step[jx,ix,OPER] = GT;
						step[jx,ix,VALU] = Convert.ToInt32(wiz.kvarClose);
						step[jx,ix,TRUE] = CLOSED;
						step[jx,ix,FALS] = OPEN;
						break;
					case DOWK_G: 
						step[jx,ix,PARM] = DOW;
						step[jx,ix,OPER] = GT;
						// Compares the day of week with the fixed value 5; a false result stores
						// 2, the DIR_NEXT value.
						step[jx,ix,VALU] = 5;
						step[jx,ix,TRUE] = OPEN;
						step[jx,ix,FALS] = 2;
						break;
					case VOLT_L: 
						step[jx,ix,PARM] = VOLT;
						step[jx,ix,OPER] = CUR;
						// Voltage settings are multiplied by 10 before conversion, so 118.5 is
						// stored as 1185; Convert.ToInt32 rounds a double rather than truncating
						// it.
						step[jx,ix,VALU] = Convert.ToInt32(wiz.vUndride*10.0);
						step[jx,ix,TRUE] = CLOSED;
						step[jx,ix,FALS] = 2;
						break;
					case VOLT_G: 
						step[jx,ix,PARM] = VOLT;
						step[jx,ix,OPER] = GT;
						step[jx,ix,VALU] = Convert.ToInt32(wiz.vOvride*10.0);
						step[jx,ix,TRUE] = OPEN;
						step[jx,ix,FALS] = 2;
						break;
					case VCOR_L: 
						step[jx,ix,PARM] = VCOR;
						step[jx,ix,OPER] = CUR;
						step[jx,ix,VALU] = Convert.ToInt32(wiz.vUndride*10.0);
						step[jx,ix,TRUE] = CLOSED;
						step[jx,ix,FALS] = 2;
						break;
					case VCOR_G: 
						step[jx,ix,PARM] = VCOR;
						step[jx,ix,OPER] = GT;
						step[jx,ix,VALU] = Convert.ToInt32(wiz.vOvride*10.0);
						step[jx,ix,TRUE] = OPEN;
						step[jx,ix,FALS] = 2;
						break;
					case TIME_L: 
						step[jx,ix,PARM] = TIME;
						step[jx,ix,OPER] = LT;
						// Time thresholds are converted without scaling.
						step[jx,ix,VALU] = Convert.ToInt32(wiz.timeLow);
						step[jx,ix,TRUE] = OPEN;
						step[jx,ix,FALS] = 2;
						break;
					case TIME_G: 
						step[jx,ix,PARM] = TIME;
						step[jx,ix,OPER] = GT;
						step[jx,ix,VALU] = Convert.ToInt32(wiz.timeHigh);
						step[jx,ix,TRUE] = OPEN;
						step[jx,ix,FALS] = 2;
						break;
					case TEMP_L: 
						step[jx,ix,PARM] = TEMP;
						step[jx,ix,OPER] = CUR;
						// TEMP_L compares with tempHigh and TEMP_G with tempLow. The LN and GN
						// variants below store 2 as their true result instead of OPEN or CLOSED.
						step[jx,ix,VALU] = Convert.ToInt32(wiz.tempHigh);
						step[jx,ix,TRUE] = OPEN;
						step[jx,ix,FALS] = 1;
						break;
					case TEMP_G: 
						step[jx,ix,PARM] = TEMP;
						step[jx,ix,OPER] = GT;
						step[jx,ix,VALU] = Convert.ToInt32(wiz.tempLow);
						step[jx,ix,TRUE] = CLOSED;
						step[jx,ix,FALS] = 0;
						break;
					case TEMP_LN: 
						step[jx,ix,PARM] = TEMP;
						step[jx,ix,OPER] = CUR;
						step[jx,ix,VALU] = Convert.ToInt32(wiz.tempHigh);
						step[jx,ix,TRUE] = 2;
						step[jx,ix,FALS] = 1;
						break;
					case TEMP_GN: 
						step[jx,ix,PARM] = TEMP;
						step[jx,ix,OPER] = GT;
						step[jx,ix,VALU] = Convert.ToInt32(wiz.tempLow);
						step[jx,ix,TRUE] = 2;
						step[jx,ix,FALS] = 0;
						break;
					case VOLT_LE: 
						step[jx,ix,PARM] = VOLT;
						step[jx,ix,OPER] = CUR;
						step[jx,ix,VALU] = Convert.ToInt32(wiz.vUndride*10.0);
						step[jx,ix,TRUE] = CLOSED;
						step[jx,ix,FALS] = 0;
						break;
					case VOLT_GE: 
						step[jx,ix,PARM] = VOLT;
						step[jx,ix,OPER] = GT;
						step[jx,ix,VALU] = Convert.ToInt32(wiz.vOvride*10.0);
						step[jx,ix,TRUE] = OPEN;
						step[jx,ix,FALS] = 1;
						break;
					case TIME_GE: 
						step[jx,ix,PARM] = TIME;
						step[jx,ix,OPER] = GT;
						step[jx,ix,VALU] = Convert.ToInt32(wiz.timeHigh);
						step[jx,ix,TRUE] = OPEN;
						step[jx,ix,FALS] = 1;
						break;
					case FAST_LE: 
						step[jx,ix,PARM] = VOLT;
						step[jx,ix,OPER] = CUR;
						step[jx,ix,VALU] = Convert.ToInt32(wiz.vUndride*10.0);
						// The fast codes test voltage like VOLT_LE and VOLT_GE but store 4 as the
						// true result.
						step[jx,ix,TRUE] = 4;
						step[jx,ix,FALS] = 0;
						break;
					case FAST_GE: 
						step[jx,ix,PARM] = VOLT;
						step[jx,ix,OPER] = GT;
						step[jx,ix,VALU] = Convert.ToInt32(wiz.vOvride*10.0);
						step[jx,ix,TRUE] = 4;
						step[jx,ix,FALS] = 1;
						break;
					case NEX: 
						if (sx[kx]!=NEX && sx[kx]!=END) step[jx,ix,INCL] = 0;
						// The loop's increment then brings ix back to depth, so section 1's first
						// code lands on the same row as section 0's.
						ix = depth-1;
						jx = 1;
						break;
					default: 
						// END lands here and leaves its row untouched. Any code without a case has
						// its INCL set back to 0, which keeps that row excluded.
						if (sx[kx]!=NEX && sx[kx]!=END) step[jx,ix,INCL] = 0;
						break;
				}
			}
        }
	}
}
