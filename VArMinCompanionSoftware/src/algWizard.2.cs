/*
 * Turns the wizard settings in a global.hWizard into a table of test rows written into step, an
 * int array indexed as [program, row, field]. zBuildAlgorithm first picks a token template from
 * wiz.controlOn and wiz.controlWith. It then clears the include flags, optionally fills the
 * leading rows of both programs with fixed relaying tests, and walks the template, writing one row
 * per token. Tokens before NEX fill program 0 and tokens after it fill program 1, both starting at
 * the row just after the relaying rows. Each row holds a parameter code, a comparison, a threshold
 * and the direction codes taken when the test is true or false.
 */
using System;

namespace VAr_Min_Companion_Software
{
    /// <summary>
    /// Holds only constants, fixed templates and sx; the constants mirror the codes stored in step,
    /// so changing a value here changes what the array means to whatever reads it.
    /// </summary>
    class algWizard
    {
        /// <summary>
        /// Comparison codes stored in the OPER field; the relaying loops write their loop counter b
        /// straight into OPER, so row b=0 gets GT and b=1 gets LT only while these values stay 0
        /// and 1.
        /// </summary>
        const int GT = 0;
        const int LT = 1;

        const int OPEN = 0;
        const int CLOSED = 1;

        /// <summary>
        /// Parameter codes stored in the PARM field of a row.
        /// </summary>
        const int VOLT = 0;
        const int CUR  = 1;
        const int KW   = 2;
        const int KVAR = 3;
        const int FREQ = 4;
        const int TEMP = 5;
        const int DATE = 6;
        const int TIME = 7;
        const int DOW  = 8;
        const int VCOR = 9;

        /// <summary>
        /// Field indices for the third dimension of step; a row counts as in use when its INCL
        /// field is 1.
        /// </summary>
        const int PARM = 0;
        const int OPER = 1;
        const int VALU = 2;
        const int TRUE = 3;
        const int FALS = 4;
        const int INCL = 5;

        /// <summary>
        /// Direction codes stored in the TRUE and FALS fields; the relaying rows compute
        /// DIR_TRIP*c, which yields DIR_OPEN (0) for program 0 and DIR_TRIP (4) for program 1.
        /// </summary>
        const int DIR_OPEN = 0;
        const int DIR_CLOSE = 1;
        const int DIR_NEXT = 2;
        const int DIR_SKIP = 3;
        const int DIR_TRIP = 4;
        const int DIR_ZVC  = 4;

        /// <summary>
        /// Values matched against wiz.controlOn to choose the template family; any value without
        /// its own case, CTL_ALG included, falls to the default.
        /// </summary>
        public const int CTL_KVAR = 0;
        public const int CTL_TIME = 1;
        public const int CTL_TEMP = 2;
        public const int CTL_TMTP = 3;   // time window with temperature override off
        public const int CTL_VOLT = 4;
        public const int CTL_FAST = 5;
        public const int CTL_ALG  = 6;
        public const int CTL_TPTM = 7;   

        /// <summary>
        /// Values matched against wiz.controlWith: WTH_VOLT adds voltage rows, WTH_DOWK adds a
        /// day-of-week row, WTH_DOWV adds both, and anything else picks the plain template of the
        /// family.
        /// </summary>
        const int WTH_NONE = 0;
        const int WTH_DOWK = 1;
        const int WTH_VOLT = 2;
        const int WTH_DOWV = 3;

        /// <summary>
        /// Template tokens, each naming one row recipe in the loop of zBuildAlgorithm; NEX switches
        /// from program 0 to program 1, and END, being 0, lands in the default case and writes
        /// nothing.
        /// </summary>
        const int KVAR_L       =  1;
        const int KVAR_G       =  2;
        const int DOWK_G       =  3;
        const int VOLT_L       =  4;
        const int VOLT_G       =  5;
        const int VCOR_L       =  6;
        const int VCOR_G       =  7;
        const int TIME_L       =  8;
        const int TIME_G       =  9;
        const int TEMP_L       = 10;
        const int TEMP_G       = 11;
        const int VOLT_LE      = 12;
        const int VOLT_GE      = 13;
        const int TIME_GE      = 14;
        const int FAST_LE      = 15;
        const int FAST_GE      = 16;
        const int TEMP_LN      = 17;
        const int TEMP_GN      = 18;
        const int NEX          = 255;
        const int END          = 0;

        /// <summary>
        /// Templates read left to right: tokens up to NEX become rows of program 0, the rest rows
        /// of program 1, so token order is row order. The longest, timetemp_voltdow and
        /// temptime_voltdow, have six tokens on each side, which after three relaying rows reaches
        /// row 8, inside the ten rows the clearing loop resets.
        /// </summary>
        private static byte[] kvar_none    = {KVAR_G, NEX, KVAR_L, END};
        private static byte[] kvar_volt    = {VOLT_L, VCOR_G, KVAR_G, NEX, VOLT_G, VCOR_L, KVAR_L, END};
        private static byte[] kvar_dow     = {DOWK_G, KVAR_G, NEX, DOWK_G, KVAR_L, END};
        private static byte[] kvar_voltdow = {VOLT_L, VCOR_G, DOWK_G, KVAR_G, NEX, VOLT_G, VCOR_L, DOWK_G, KVAR_L, END};
        private static byte[] volt_none    = {VOLT_LE, NEX, VOLT_GE, END};
        private static byte[] fast_none    = {FAST_LE, NEX, FAST_GE, END};
        private static byte[] volt_dow     = {DOWK_G, VOLT_LE, NEX, DOWK_G, VOLT_GE, END};
        private static byte[] time_none    = {TIME_L, TIME_GE, NEX, TIME_L, TIME_GE, END};
        private static byte[] time_volt    = {VOLT_L, VCOR_G, TIME_L, TIME_GE, NEX, VOLT_G, VCOR_L, TIME_L, TIME_GE, END};
        private static byte[] time_dow     = {DOWK_G, TIME_L, TIME_GE, NEX, DOWK_G, TIME_L, TIME_GE, END};
        private static byte[] time_voltdow = {VOLT_L, VCOR_G, DOWK_G, TIME_L, TIME_GE, NEX, VOLT_G, VCOR_L, DOWK_G, TIME_L, TIME_GE, END};
        private static byte[] temp_none    = {TEMP_L, NEX, TEMP_G, END};
        private static byte[] temp_volt    = {VOLT_L, VCOR_G, TEMP_L, NEX, VOLT_G, VCOR_L, TEMP_G, END};
        private static byte[] temp_dow     = {DOWK_G, TEMP_L, NEX, DOWK_G, TEMP_G, END};
        private static byte[] temp_voltdow = {VOLT_L, VCOR_G, DOWK_G, TEMP_L, NEX, VOLT_G, VCOR_L, DOWK_G, TEMP_G, END};
        private static byte[] timetemp_none    = {TIME_L, TIME_G, TEMP_L, NEX, TIME_L, TIME_G, TEMP_G, END};
        private static byte[] timetemp_volt    = {VOLT_L, VCOR_G, TIME_L, TIME_G, TEMP_L, NEX, VOLT_G, VCOR_L, TIME_L, TIME_G, TEMP_G, END};
        private static byte[] timetemp_dow     = {DOWK_G, TIME_L, TIME_G, TEMP_L, NEX, DOWK_G, TIME_L, TIME_G, TEMP_G, END};
        private static byte[] timetemp_voltdow = {VOLT_L, VCOR_G, DOWK_G, TIME_L, TIME_G, TEMP_L, NEX, VOLT_G, VCOR_L, DOWK_G, TIME_L, TIME_G, TEMP_G, END};
        private static byte[] temptime_none    = {TEMP_LN, TIME_L, TIME_GE, NEX, TEMP_GN, TIME_L, TIME_GE, END};
        private static byte[] temptime_volt    = {VOLT_L, VCOR_G, TEMP_LN, TIME_L, TIME_GE, NEX, VOLT_G, VCOR_L, TEMP_GN, TIME_L, TIME_GE, END};
        private static byte[] temptime_dow     = {DOWK_G, TEMP_LN, TIME_L, TIME_GE, NEX, DOWK_G, TEMP_GN, TIME_L, TIME_GE, END};
        private static byte[] temptime_voltdow = {VOLT_L, VCOR_G, DOWK_G, TEMP_LN, TIME_L, TIME_GE, NEX, VOLT_G, VCOR_L, DOWK_G, TEMP_GN, TIME_L, TIME_GE, END};
        /// <summary>
        /// Only NEX and END, so with this template both programs hold nothing beyond any relaying
        /// rows.
        /// </summary>
        private static byte[] alg = { NEX, END };
        /// <summary>
        /// Left pointing at the template chosen by the latest call; it refers to one of the static
        /// arrays above rather than a copy.
        /// </summary>
        public static byte[] sx;

        /// <summary>
        /// Fills step in place and returns nothing; the array must allow at least two programs, ten
        /// rows and six fields, since the clearing loop touches rows 0 to 9 of both programs. Other
        /// fields of rows whose INCL ends up 0 keep whatever they held before, so readers must
        /// check INCL.
        /// </summary>
        public static void zBuildAlgorithm(global.hWizard wiz, ref int [,,] step)
        {
            int i;
            int a, b, c;

            // Select Right Logic

            switch(wiz.controlOn)
            {
                case CTL_KVAR:
                    switch(wiz.controlWith)
                    {
                        case WTH_VOLT:  sx = kvar_volt;     break;
                        case WTH_DOWK:  sx = kvar_dow;      break;
                        case WTH_DOWV:  sx = kvar_voltdow;  break;
                        default:        sx = kvar_none;     break;
                    }
                    break;

                case CTL_VOLT:
                    switch(wiz.controlWith)
                    {
                        case WTH_DOWK:  sx = volt_dow;      break;
                        default:        sx = volt_none;     break;
                    }
                    break;

                case CTL_FAST:
                    sx = fast_none;
                    break;

                case CTL_TIME:
                    switch(wiz.controlWith)
                    {
                        case WTH_VOLT:  sx = time_volt;     break;
                        case WTH_DOWK:  sx = time_dow;      break;
                        case WTH_DOWV:  sx = time_voltdow;  break;
                        default:        sx = time_none;     break;
                    }
                    break;

                case CTL_TEMP:
                    switch(wiz.controlWith)
                    {
                        case WTH_VOLT:  sx = temp_volt;     break;
                        case WTH_DOWK:  sx = temp_dow;      break;
                        case WTH_DOWV:  sx = temp_voltdow;  break;
                        default:        sx = temp_none;     break;
                    }
                    break;

                case CTL_TMTP:       // time window with temperature override off
                    switch(wiz.controlWith)
                    {
                        case WTH_VOLT:  sx = timetemp_volt;     break;
                        case WTH_DOWK:  sx = timetemp_dow;      break;
                        case WTH_DOWV:  sx = timetemp_voltdow;  break;
                        default:        sx = timetemp_none;     break;
                    }
                    break;

                case CTL_TPTM:
                    switch (wiz.controlWith)
                    {
                        case WTH_VOLT: sx = temptime_volt; break;
                        case WTH_DOWK: sx = temptime_dow; break;
                        case WTH_DOWV: sx = temptime_voltdow; break;
                        default: sx = temptime_none; break;
                    }
                    break;

                // CTL_ALG and every unmatched controlOn value use the template that adds no rows.
                default:        sx = alg;           break; // CTL_ALG
            }


            // Zero out step array

            for(c=0; c<2; c++)
            {
                // TEMP_L (10) serves here as the row count; only INCL is reset, so rows left over
                // from an earlier, longer build in the same array stop counting as included.
                for(b=0; b<TEMP_L; b++)
                {
                    step[c, b, INCL] = 0;
                }
            }


            // Set up relaying voltage and frequency if enabled
            a=0;

            // With both relaying options, rows 0 to 2 of each program test frequency below a
            // threshold, then a voltage above and a voltage below; a is set to 3 so the template
            // rows follow them.
            if(wiz.relayingVoltage & wiz.relayingFrequency)
            {
                for(c=0; c<2; c++)
                {
                    step[c, 0, PARM] = FREQ;
                    step[c, 0, OPER] = LT;

                    for(b=0; b<2; b++)
                    {
                        step[c, (b+1), PARM] = VOLT;
                        step[c, (b+1), OPER] = b;
                    }

                    for(b=0; b<3; b++)
                    {
                        // A true test opens in program 0 and trips in program 1; a false test
                        // yields DIR_NEXT.
                        step[c, b, TRUE] = DIR_TRIP*c;
                        step[c, b, FALS] = DIR_NEXT;
                        step[c, b, INCL] = 1;
                    }
                }

                // Program 0 checks VCOR instead of VOLT in its upper-voltage row; thresholds
                // differ per program, e.g. the lower-voltage limit is 1000 in program 0 and 950 in
                // program 1.
                step[0, 1, PARM] = VCOR;
                step[0, 0, VALU] = 5980;
                step[0, 1, VALU] = 1380;
                step[0, 2, VALU] = 1000;
                step[1, 0, VALU] = 5900;
                step[1, 1, VALU] = 1400;
                step[1, 2, VALU] = 950;
                a=3;
            }
            else if(wiz.relayingVoltage)
            {
                // Voltage-only relaying uses two rows, row 0 with GT and row 1 with LT, with the
                // same directions as above, and a becomes 2.
                for(c=0; c<2; c++)
                {
                    for(b=0; b<2; b++)
                    {
                        step[c, b,    PARM] = VOLT;
                        step[c, b, OPER] = b;
                        step[c, b,    TRUE] = DIR_TRIP*c;
                        step[c, b,    FALS] = DIR_NEXT;
                        step[c, b,    INCL] = 1;
                    }
                }

                // As in the combined case, program 0's upper-voltage test reads VCOR.
                step[0, 0, PARM] = VCOR;
                step[0, 0, VALU] = 1380;
                step[0, 1, VALU] = 1000;
                step[1, 0, VALU] = 1400;
                step[1, 1, VALU] = 950;
                a=2;
            }

            
            // Both programs start their template rows at a: 0, 2 or 3 depending on the relaying
            // choice.
            b=a;
            c=0;

            for(i=0; i<sx.Length; i++)
            {
                // Marks the current row as included for every token other than NEX and END.
                if(sx[i] != NEX && sx[i] != END)
                    step[c, b, INCL] = 1;
                    
                switch(sx[i])
                {
                    case KVAR_L:
                        step[c, b, PARM] = KVAR;
                        step[c, b, OPER] = LT;

                        // The threshold subtracts a share of wiz.capVal from wiz.kvarClose, with
                        // the cast applied before integer division: for kvarClose 300 and capVal
                        // 600 it is 300 - 200 = 100 when lpcsPosition is set, else 300 - 2400/3 =
                        // -500. A value below it opens, otherwise the row closes.
                        if(wiz.lpcsPosition)
                            step[c, b, VALU] = (int)wiz.kvarClose - (int)wiz.capVal/3;
                        else
                            step[c, b, VALU] = (int)wiz.kvarClose - (int)wiz.capVal*4/3;
                            
                        step[c, b, FALS] = DIR_CLOSE;
                        step[c, b, TRUE] = DIR_OPEN;
                        break;

                    // Mirror of KVAR_L: closes above kvarClose itself and opens otherwise, while
                    // KVAR_L's threshold sits lower by the capVal share.
                    case KVAR_G:
                        step[c, b, PARM] = KVAR;
                        step[c, b, OPER] = GT;
                        step[c, b, VALU] = (int)wiz.kvarClose;
                        step[c, b, FALS] = DIR_OPEN;
                        step[c, b, TRUE] = DIR_CLOSE;
                        break;
                
                    // Any day-of-week value above 5 opens; otherwise the row yields DIR_NEXT.
                    case DOWK_G:
                        step[c, b, PARM] = DOW;
                        step[c, b, OPER] = GT;
                        step[c, b, VALU] = 5;
                        step[c, b, FALS] = DIR_NEXT;
                        step[c, b, TRUE] = DIR_OPEN;
                        break;
                
                    // Voltage thresholds are kept in tenths: a wiz.vUndride of 118.5 is stored as
                    // 1185. VOLT_L closes below the under-voltage limit, VOLT_G opens above the
                    // over-voltage limit, and both yield DIR_NEXT otherwise.
                    case VOLT_L:
                        step[c, b, PARM] = VOLT;
                        step[c, b, OPER] = LT;
                        step[c, b, VALU] = (int)Convert.ToInt32(wiz.vUndride * 10);
                        step[c, b, FALS] = DIR_NEXT;
                        step[c, b, TRUE] = DIR_CLOSE;
                        break;
                
                    case VOLT_G:
                        step[c, b, PARM] = VOLT;
                        step[c, b, OPER] = GT;
                        step[c, b, VALU] = (int)Convert.ToInt32(wiz.vOvride * 10);
                        step[c, b, FALS] = DIR_NEXT;
                        step[c, b, TRUE] = DIR_OPEN;
                        break;
                
                    // Same limits as VOLT_L and VOLT_G but tested on VCOR; the templates pair them
                    // so program 0 uses VOLT_L with VCOR_G and program 1 uses VOLT_G with VCOR_L.
                    case VCOR_L:
                        step[c, b, PARM] = VCOR;
                        step[c, b, OPER] = LT;
                        step[c, b, VALU] = (int)Convert.ToInt32(wiz.vUndride * 10);
                        step[c, b, FALS] = DIR_NEXT;
                        step[c, b, TRUE] = DIR_CLOSE;
                        break;
                
                    case VCOR_G:
                        step[c, b, PARM] = VCOR;
                        step[c, b, OPER] = GT;
                        step[c, b, VALU] = (int)Convert.ToInt32(wiz.vOvride * 10);
                        step[c, b, FALS] = DIR_NEXT;
                        step[c, b, TRUE] = DIR_OPEN;
                        break;
                
                    // TIME_L and TIME_G open outside the span from wiz.timeLow to wiz.timeHigh and
                    // yield DIR_NEXT otherwise; TIME_GE, used as the last time row, instead closes
                    // when the time is not above timeHigh.
                    case TIME_L:
                        step[c, b, PARM] = TIME;
                        step[c, b, OPER] = LT;
                        step[c, b, VALU] = (int)Convert.ToInt32(wiz.timeLow);
                        step[c, b, FALS] = DIR_NEXT;
                        step[c, b, TRUE] = DIR_OPEN;
                        break;
                
                    case TIME_G:
                        step[c, b, PARM] = TIME;
                        step[c, b, OPER] = GT;
                        step[c, b, VALU] = (int)Convert.ToInt32(wiz.timeHigh);
                        step[c, b, FALS] = DIR_NEXT;
                        step[c, b, TRUE] = DIR_OPEN;
                        break;
                
                    // TEMP_L compares against tempHigh and TEMP_G against tempLow: TEMP_L opens
                    // below tempHigh and closes otherwise, TEMP_G closes above tempLow and opens
                    // otherwise.
                    case TEMP_L:
                        step[c, b, PARM] = TEMP;
                        step[c, b, OPER] = LT;
                        step[c, b, VALU] = (int)Convert.ToInt32(wiz.tempHigh);
                        step[c, b, FALS] = DIR_CLOSE;
                        step[c, b, TRUE] = DIR_OPEN;
                        break;

                    case TEMP_G:
                        step[c, b, PARM] = TEMP;
                        step[c, b, OPER] = GT;
                        step[c, b, VALU] = (int)Convert.ToInt32(wiz.tempLow);
                        step[c, b, FALS] = DIR_OPEN;
                        step[c, b, TRUE] = DIR_CLOSE;
                        break;

                    // The N variants keep the same false direction but yield DIR_NEXT when true,
                    // so in the temptime templates the time rows after them are reached only when
                    // the temperature test is true.
                    case TEMP_LN:
                        step[c, b, PARM] = TEMP;
                        step[c, b, OPER] = LT;
                        step[c, b, VALU] = (int)Convert.ToInt32(wiz.tempHigh);
                        step[c, b, FALS] = DIR_CLOSE;
                        step[c, b, TRUE] = DIR_NEXT;
                        break;

                    case TEMP_GN:
                        step[c, b, PARM] = TEMP;
                        step[c, b, OPER] = GT;
                        step[c, b, VALU] = (int)Convert.ToInt32(wiz.tempLow);
                        step[c, b, FALS] = DIR_OPEN;
                        step[c, b, TRUE] = DIR_NEXT;
                        break;

                    // Unlike VOLT_L and VOLT_G, these never yield DIR_NEXT: VOLT_LE closes below
                    // the under-voltage limit and opens otherwise, VOLT_GE opens above the
                    // over-voltage limit and closes otherwise.
                    case VOLT_LE:
                        step[c, b, PARM] = VOLT;
                        step[c, b, OPER] = LT;
                        step[c, b, VALU] = (int)Convert.ToInt32(wiz.vUndride * 10);
                        step[c, b, FALS] = DIR_OPEN;
                        step[c, b, TRUE] = DIR_CLOSE;
                        break;
                
                    case VOLT_GE:
                        step[c, b, PARM] = VOLT;
                        step[c, b, OPER] = GT;
                        step[c, b, VALU] = (int)Convert.ToInt32(wiz.vOvride * 10);
                        step[c, b, FALS] = DIR_CLOSE;
                        step[c, b, TRUE] = DIR_OPEN;
                        break;
                
                    case TIME_GE:
                        step[c, b, PARM] = TIME;
                        step[c, b, OPER] = GT;
                        step[c, b, VALU] = (int)Convert.ToInt32(wiz.timeHigh);
                        step[c, b, FALS] = DIR_CLOSE;
                        step[c, b, TRUE] = DIR_OPEN;
                        break;

                        // Fast control tests VOLT against the same limits but yields DIR_TRIP when
                        // true; when false FAST_LE opens and FAST_GE closes.
                        case FAST_LE:
                        step[c, b, PARM] = VOLT;
                        step[c, b, OPER] = LT;
                        step[c, b, VALU] = (int)Convert.ToInt32(wiz.vUndride * 10);
                        step[c, b, FALS] = DIR_OPEN;
                        step[c, b, TRUE] = DIR_TRIP;
                        break;
                
                    case FAST_GE:
                        step[c, b, PARM] = VOLT;
                        step[c, b, OPER] = GT;
                        step[c, b, VALU] = (int)Convert.ToInt32(wiz.vOvride * 10);
                        step[c, b, FALS] = DIR_CLOSE;
                        step[c, b, TRUE] = DIR_TRIP;
                        break;                        
                
                    // Switches to program 1; b is set one below a so that the b++ at the end of
                    // this pass makes program 1 start at row a like program 0.
                    case NEX:
                        if(sx[i] != NEX && sx[i] != END)
                            step[c, b, INCL] = 0;
                            
                        b = a-1;
                        c = 1;
                        break;
                    
                    // END and any unknown token come here; a token other than NEX or END that was
                    // flagged above is unflagged, so only recognised tokens leave an included row.
                    default:
                        if(sx[i] != NEX && sx[i] != END)
                            step[c, b, INCL] = 0;
                        break;
                }
                
                // Advances after every token, END included; every template ends with END, so that
                // last step only moves b past the rows used.
                b++;
            }
        }
    }
}
