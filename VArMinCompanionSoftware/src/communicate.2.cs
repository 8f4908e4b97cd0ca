/*
 * Reads and writes the controller's Modbus register map and keeps the results in static fields
 * that the rest of the program shares. Most read methods send one command through modbus.zCommand
 * and check that the returned count equals the number of registers they expect. Only then do they
 * unpack modbus.rdData or modbus.rdStatus into config, inst, control, binary, wiz or the arrays;
 * on a mismatch they return false and leave earlier values in place. Write methods stage values
 * from index 0 of modbus.wrData with wr, reFloat or reLong and then issue one write command, so no
 * other command may run between staging and sending. Feature checks on global decide how many
 * registers several blocks have, and zReadAllParms chains the reads in a fixed order that stops at
 * the first failure.
 */
using System;
using System.Linq;
using System.Data;
using System.Net.Configuration;
using log4net;
using System.Security.Cryptography;
using C1.Win.C1Chart;
using System.Diagnostics.Eventing.Reader;


namespace VAr_Min_Companion_Software
{
    internal class communicate
    {
        /// <summary>
        /// Logger for this class; in this file only the two trend-day readers write to it, logging
        /// their day and advise arguments.
        /// </summary>
        static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        //*****************************************************************************
        //*
        //*     class - Communicate
        //*
        //*     Summary - This module has all the functions related to
        //*     communicating with the Vr. Strict rules apply for the registers, here
        //*     as they are to be identical to the registers inside the controller.
        //*****************************************************************************

        // The following lines define various map positions for command status

        public const int TRIP_SEQ = 0;
        /// <summary>
        /// Indexes passed to zForceCoil, which sends the chosen flag to address index + 1, so
        /// CLOSE_SEQ (1) goes to address 2. Some names share a value: DC_TRIP_O and CLR_LO are both
        /// 18, and UNSOL_OK_O and RE_PROG are both 19. For those values only the case written in
        /// zForceCoil's switch decides which flag is sent.
        /// </summary>
        public const int CLOSE_SEQ = 1;
        public const int REMOTE = 2;
        public const int LEARN_VCOR = 3;
        public const int DISCH_INHIB = 4;
        public const int ANTI_OSC = 5;
        public const int RTN_AUTO = 6;
        public const int DNP_CLOCK = 7;
        public const int DC_TRIP = 8;
        public const int DC_TRIP_O = 18;
        public const int UNSOL_OK = 9;
        public const int UNSOL_OK_O = 19;
        public const int FUSE_LO = 10;
        public const int REWIND = 16;
        public const int RESET = 17;
        public const int CLR_LO = 18;
        public const int RE_PROG = 19;
        /// <summary>
        /// REPROG also bounds the step loop in zReadAlgorithmRegs, where its value of 20 matches
        /// the 20 entries of algStep; in zForceCoil it always forces a 1.
        /// </summary>
        public const int REPROG = 20;

        /// <summary>
        /// Expected register counts: a read counts as good only when modbus.zCommand returns
        /// exactly this number. EVENT_COUNT is one block of 16 seven-register events (112), and
        /// TREND_COUNT is one leading register plus 96 sample registers (97).
        /// </summary>
        const int CONFIG_COUNT = 32;
        const int INST_COUNT = 31;
        const int ALG_COUNT = 120;
        const int WIZARD_COUNT = 12;
        const int URBE_COUNT = 6;
        const int BINARY_COUNT = 9;
        const int CONTROL_COUNT = 11;
        const int DATETIME_COUNT = 7;
        const int SCADA_COUNT = 13;
        const int EVENT_COUNT = 112;
        const int TREND_DATE_COUNT = 112;
        const int TREND_COUNT = 97;
        /// <summary>
        /// Besides naming the holiday count, its value 100 is the divisor zReadTrendDateRegs uses
        /// to split a month-day word into month and day.
        /// </summary>
        const int HOLIDAY_COUNT = 100;

        //***********************
        //*** Global Parameters
        //***********************

        //   The following are global variables declared as structures.

        public static Config config;
        /// <summary>
        /// Filled by zReadInstantaneousRegs; zReadVI3Regs overwrites the six per-phase fields on
        /// three-phase units.
        /// </summary>
        public static Instantaneous inst;
        public static Wizard wiz;
        public static Binary binary;
        public static Control control;
        /// <summary>
        /// One algorithm step occupies six registers: parameter, condition, a two-register float
        /// value, then ifTrue and ifFalse. Twenty steps make the 120-register block at 40257.
        /// </summary>
        public struct AlgorithmStep
        {
            public int parameter;
            public int condition;
            public double value;
            public int ifTrue;
            public int ifFalse;
        }
        /// <summary>
        /// Status bits filled by zReadBinaryRegs. Which fields get set depends on the feature
        /// checks there; fields that are not read keep whatever value they had before.
        /// </summary>
        public struct Binary
        {
            public bool status;
            public bool statusLast;
            public bool pending;
            public bool manual;
            public bool swMalfunction;
            public bool statusNeut;
            public bool dcTrip;
            public bool unsolOK;
            public bool fuseLO;
            public bool malfLO;
            public bool oscLO;
            public bool thdLO;
            public bool threePh;
        }
        /// <summary>
        /// Per-phase correction factors held in fudge. Both values travel as two-register floats,
        /// laid out voltage then current for each phase.
        /// </summary>
        public struct Calibration
		{
            public double cal_v;
            public double cal_i;
        }
        /// <summary>
        /// Mirrors the configuration block starting at 40017 and the SCADA block starting at 40049.
        /// unitID is a two-register unsigned value; calVoltage, calCurrent, vCorClose and vCorOpen
        /// are two-register floats; thd_thresh is kept in whole units, while its register holds
        /// tenths.
        /// </summary>
        public struct Config
        {
            public uint unitID;
            public double calVoltage;
            public double calCurrent;
            public double vCorClose;
            public double vCorOpen;
            public int sensorType;
            public int dirPower;
            public int freqLine;
            public int voltageSec;
            public int delayClose;
            public int delayOpen;
            public int delayTripVolt;
            public int delayTripFreq;
            public int ratioCur;
            public int phaseShiftCur;
            public int lagTemp;
            public int timeOperate;
            public int gainCurrent;
            public int timeAntiOsc;
            public int countAntiOsc;
            public int ratioNeutSense;
            public int threshNeutSense;
            public int switchSense;
            public int vCorCloseMult;
            public int vCorOpenMult;
            public int voltagePri;
            public int neutSensor;
            public int addrModbus;
            public int baudModbus;
            public int addrDNP;
            public int baudDNP;
            public int biClass;
            public int aiClass;
            public int unsolAddr;
            public int unsolMinEvents;
            public int unsolNotifyDly;
            public int unsolRetryDly;
            public int fallbackTime;
            public double thd_thresh;
            public double calVoltageB;
            public double calCurrentB;
            public double calVoltageC;
            public double calCurrentC;
        }

        /// <summary>
        /// Access code from register 40055, set by zReadPasscode; zWritePasscode takes its value as
        /// an argument instead of reading this field.
        /// </summary>
        public static int passcode;

        /// <summary>
        /// Command status bits read by zReadControlRegs. zForceCoil sends one of these flags back
        /// as a coil value of 1 when the flag is true and 0 otherwise.
        /// </summary>
        public struct Control
        {
            public bool tripSeq;
            public bool closeSeq;
            public bool remote;
            public bool learnVCor;
            public bool inhibDsch10;
            public bool inhibAntiOsc;
            public bool returnAuto;
            public bool clockDNP;
            public bool inhibFuseLO;
            public bool rewind;
            public bool reset;
            public bool clrLO;
            public bool dcTrip;
            public bool unsolOK;
        }
        /// <summary>
        /// Controller clock image for the seven registers at 40001, in the order year, month, day,
        /// hour, minute, second, weekday. When zSetTime(DateTime) fills it, the year is two digits
        /// and weekday runs from 1 for Monday to 7 for Sunday.
        /// </summary>
        public struct Date_Time
        { 
            public int year;
            public int month;
            public int day;
            public int hour;
            public int minute;
            public int second;
            public int weekday;
        }
        public static Date_Time date_time;

        /// <summary>
        /// Three entries, one for each phase index 0 to 2. This index is the same one
        /// zWriteCalibrationReg takes as ph.
        /// </summary>
        public static Calibration[] fudge = new Calibration[3];
        /// <summary>
        /// One sequence-of-events record: seven consecutive registers, starting with the event
        /// type.
        /// </summary>
        public struct Event
		{
            public int type;
            public int year;
            public int month;
            public int day;
            public int hour;
            public int minute;
            public int second;
        }
        /// <summary>
        /// One holiday, packed into two registers: year in the high byte and month in the low byte
        /// of the first, day and weekday the same way in the second.
        /// </summary>
        public struct Holiday
        {
            public int year;
            public int month;
            public int day;
            public int weekday;
        }
        public struct Instantaneous
        {
            public int firmwareVer;
            public int firmwareRev;
            public double voltageSec;
            public double voltageCor;
            public double current;
            public double kW;
            public double kVAr;
            public double kVA;
            public double pf;
            public double angle;
            public double curNeut;
            public double frequency;
            public double voltagePri;
            public int tempAmbient;
            public int tempIndoor;
            public uint countSwitchOp;
            public int timerAntiOsc;
            public int timerDischarge;
            public int timerOpDelay;
            public double voltageA;
            public double voltageB;
            public double voltageC;
            public double currentA;
            public double currentB;
            public double currentC;
        }
        /// <summary>
        /// One trend sample, decoded by zReadTrendDay_3 or zReadTrendDay_4. temp is set only by
        /// zReadTrendDay_3, so after a four-register read it keeps an older value.
        /// </summary>
        public struct Trend
        {
            public double voltage;
            public double current;
            public double kV;
            public double kW;
            public double kVAr;
            public double kVA;
            public double pf0;
            public bool lead;
            public int temp;
            public bool status;
            public bool manual;
            public bool remote;
            public bool lockout;

        }
        public struct Wizard
        {
            public int controlOn;
            public int controlWith;
            public int voltOverride;
            public int voltUnderride;
            public int capBank;
            public int kVArClose;
            public int timeLow;
            public int timeHigh;
            public int tempLow;
            public int tempHigh;
            public int relaying;
            public int lpsPos;
        }

        //  These are all the global arrays declared as structures.
        //  They are public, allowing all forms in the project access to them.

    public static AlgorithmStep[] algStep = new AlgorithmStep[20];
        /// <summary>
        /// 240 entries, exactly 15 blocks of 16 events from zReadExtendedEventRegs; zReadEventRegs
        /// refills only entries 0 to 31.
        /// </summary>
        public static Event[] events = new Event[240];
        public static Holiday[] holidays = new Holiday[50];
        /// <summary>
        /// 320 slots, one for each of the 112 + 112 + 96 words that zReadTrendDateRegs scans. Only
        /// the first trend_dates entries are valid after a scan.
        /// </summary>
        public static DateTime[] trend_date = new DateTime[320];
        /// <summary>
        /// Parallel to trend_date; each entry holds the word's position, from 0 to 319, within the
        /// scanned trend date map.
        /// </summary>
        public static int[] trend_day = new int[320];
        /// <summary>
        /// Set only when all three trend date blocks were read; a failed scan leaves the old count.
        /// </summary>
        public static int trend_dates = 0;
        /// <summary>
        /// 96 samples per day, filled as 3 × 32 or 4 × 24 depending on the trend format.
        /// </summary>
        public static Trend[] trend = new Trend[96];
        /// <summary>
        /// deadband and analogMap are sized for the largest three-phase count of 27; single-phase
        /// reads fill only the first 13 or 17 entries.
        /// </summary>
        public static int[] deadband = new int[27];
        public static int[] analogMap = new int[27];
        /// <summary>
        /// Sized for the 12 entries read when lockout is supported; otherwise 8 are used.
        /// </summary>
        public static int[] binaryMap = new int[12];
        public static int[] voltageHarmonics = new int[8];  // 1st through 8th
        public static int[] currentHarmonics = new int[8];  // 1st through 8th
        /// <summary>
        /// checksum, block_count and blocks_ok are filled together by zReadBootRegs.
        /// </summary>
        public static int checksum = 0;
        public static int block_count = 0;
        public static bool blocks_ok = false;
		/// <summary>
		/// True only while zConnect is closing and reopening the port; both outcomes clear it.
		/// </summary>
		public static bool connecting = false;


        //***********************
        //*** Subroutines
        //***********************


        //********************************************
        //*** subroutine ..... zConnect (zz_)
        //***
        //*** summary  ..... This will connect us and read in the commands.
        //********************************************

        public static string zConnect()
        {
            // connecting is raised before the close and open so other code can see that a
            // reconnect is under way.
            connecting = true;

            // The port is closed first so the open starts from a closed state; any exception from
            // closing is swallowed so that the open still runs.
            try
            {
                comm.zClose();
            }
            catch
            {
                // Ignore errors when closing
            }

            // Both outcomes return comm.fText, so callers learn success from global.connected
            // rather than from the string.
            if (comm.zOpen())
            {
                global.connected = true;
                connecting = false;
                return comm.fText;
            }
            else
            {
                global.connected = false;
                connecting = false;
                return comm.fText;  // Or some error text
            }
        }
        //********************************************
        //*** subroutine ..... zReadAllParms (zz_)
        //***
        //*** summary  ..... This will read all the parameters to the computer.
        //********************************************

        public static bool zReadAllParms(bool advise)
        {
            // flg carries success down the chain; each later read runs only while every earlier
            // one has succeeded.
            bool flg;

            // Without an active port nothing is sent and the method returns false.
            if (comm.zActive())
            {
                // modbusID is cleared before the identity command. A nonzero value afterwards is
                // taken as proof that the controller answered; if it is still zero, none of the
                // register reads run and the result is false.
                modbus.modbusID = 0;
                modbus.zCommand("300000000", advise);
            
                if (modbus.modbusID != 0) { 
                    // The configuration block is read first; unitID from it is copied into
                    // global.vxID once the instantaneous block has also arrived.
                    flg = zReadConfigRegs(advise);
                    if (flg) flg = zReadInstantaneousRegs(advise);
                    // On three-phase units the per-phase block is read right after the
                    // instantaneous block, so its values replace the per-phase fields inst just
                    // set.
                    if (global.threePhaseThis() && flg) flg = zReadVI3Regs(advise);
                    if (flg)
                    {
                        global.vxID.id = Convert.ToString(config.unitID);
                        // firmwareVer is stored in hundredths: a register value of 512 gives
                        // version 5.12.
                        global.vxID.version = Convert.ToDouble(inst.firmwareVer) / 100.0;
                        flg = zReadControlRegs(advise);
                    }
                    if (flg) flg = zReadBinaryRegs(advise);
                    if (flg) flg = global.zReadRack(advise);
                    if (flg) flg = global.zReadAlgorithm(advise);
                    if (flg) flg = global.zReadWizard(advise);
                    if (flg) flg = global.zReadHolidays(advise);
                    if (flg) flg = global.zReadScada(advise);
                    // Electrical and timing settings are derived only when every read in the chain
                    // succeeded.
                    if (flg)
                    {
                        global.zRetrieveElectrical();
                        global.zRetrieveTiming();
                    }
                    // The passcode is read without advising once the controller has answered,
                    // whatever flg is, and its own result is ignored.
                    zReadPasscode(false);
                    return flg;
                }
            }
            return false;
        }

        public static bool zReadIDReg(bool advise)
        {
            uint rtn;

            // Two registers starting at 40017, the same unit ID pair that opens the configuration
            // block.
            rtn = modbus.zCommand("000240017", advise); // Read Unit ID Register
            // global.responding records whether exactly two registers came back, so it also turns
            // false when the port answers with the wrong count.
            if (rtn == 2)
            {
                config.unitID = deLong(0);
                global.responding = true;
                return true;
            }
            else
            {
                global.responding = false;
                return false;
            }
        }

        public static bool zReadPasscode(bool advise)
        {
            uint rtn;

            rtn = modbus.zCommand("000140055", advise);
            // One register from 40055; passcode is left unchanged when the count is wrong.
            if (rtn == 1)
            {
                passcode = rd(0);
                return true;
            }
            else return false;
        }

        //********************************************
        //*** subroutine ..... zReadConfigRegs (zz_)
        //***
        //*** summary  ..... This will read the configuration
        //***                registers in the Vr
        //********************************************

        public static bool zReadConfigRegs(bool advise)
        {
            uint rtn;

            // 32 registers from 40017. Offsets 0 to 9 hold the unit ID and four floats, two
            // registers each; offsets 10 to 31 are single-register settings at 40027 to 40048.
            rtn = modbus.zCommand("003240017", advise);

            // Nothing in config changes unless the full 32 registers arrived.
            if (rtn == CONFIG_COUNT)
            {
                config.unitID = deLong(0);
                config.calVoltage = deFloat(2);
                config.calCurrent = deFloat(4);
                config.vCorClose = deFloat(6);
                config.vCorOpen = deFloat(8);
                config.sensorType = rd(10);
                config.dirPower = rd(11);
                config.freqLine = rd(12);
                config.voltageSec = rd(13);
                config.delayClose = rd(14);
                config.delayOpen = rd(15);
                config.delayTripVolt = rd(16);
                config.delayTripFreq = rd(17);
                config.ratioCur = rd(18);
                config.phaseShiftCur = rd(19);
                config.lagTemp = rd(20);
                config.timeOperate = rd(21);
                config.gainCurrent = rd(22);
                config.timeAntiOsc = rd(23);
                config.countAntiOsc = rd(24);
                config.ratioNeutSense = rd(25);
                config.threshNeutSense = rd(26);
                config.switchSense = rd(27);
                config.vCorCloseMult = rd(28);
                config.vCorOpenMult = rd(29);
                config.voltagePri = rd(30);
                config.neutSensor = rd(31);
                return true;
            }
            else return false;
        }

        //********************************************
        //*** subroutine ..... zReadScadaRegs (zz_)
        //***
        //*** summary  ..... This will read the scada
        //***  configuration
        //********************************************

        public static bool zReadScadaRegs(bool advise)
        {
            uint rtn;
            int count;

            // The block length depends on features: 15 registers with fallback, 13 with
            // unsolicited reporting only, otherwise the 4 address and baud registers.
            if (global.unsolicitedOK())
            {
                if (global.fallbackOK())
                {
                    rtn = modbus.zCommand("001540049", advise);
                    count = 15;
                }
                else
                {
                    rtn = modbus.zCommand("001340049", advise);
                    count = 13;
                }
            }
            else
            {
                rtn = modbus.zCommand("000440049", advise);
                count = 4;
            }
            // The count check must match the length chosen above, or no field is updated.
            if (rtn == count)
            {
                config.addrModbus = rd(0);
                config.baudModbus = rd(1);
                config.addrDNP = rd(2);
                config.baudDNP = rd(3);
                // Offset 7 is register 40056, the first register zWriteScadaRegs writes in its
                // second command, so offsets 7 to 14 line up with write positions 0 to 7 there.
                if (global.unsolicitedOK())
                {
                    //regs 0x4-0x6 not assigned/read at this time
                    config.biClass = rd(7);
                    config.aiClass = rd(8);
                    config.unsolAddr = rd(9);
                    config.unsolMinEvents = rd(10);
                    config.unsolNotifyDly = rd(11);
                    config.unsolRetryDly = rd(12);
                    config.fallbackTime = rd(13);
                    // The register holds tenths, so a raw 25 becomes a threshold of 2.5.
                    config.thd_thresh = rd(14);
                    config.thd_thresh = Convert.ToDouble(config.thd_thresh) / 10.0;
                }
                return true;
            }
            else return false;
        }

        //********************************************
        //*** subroutine ..... zReadInstantaneousRegs (zz_)
        //***
        //*** summary  ..... This will read the registers that
        //*** have instantaneous data
        //********************************************

        public static bool zReadInstantaneousRegs(bool advise)
        {
            uint rtn;
            uint count = INST_COUNT;
            string s = "003130001";
            // Three-phase units read 43 registers instead of 31; the extra 12 at offsets 31 to 42
            // hold six per-phase floats.
            if (global.threePhaseThis())
            {
                count = 43;
                s = "004330001";
            }
            rtn = modbus.zCommand(s, advise);
            // Every field below is written only after the full count has arrived; a short read
            // leaves inst as it was.
            if (rtn == count)
            {
                inst.firmwareVer = rd(0);
                inst.firmwareRev = rd(1);
                inst.voltageSec = deFloat(2);
                inst.voltageCor = deFloat(4);
                inst.current = deFloat(6);
                inst.kW = deFloat(8);
                inst.kVAr = deFloat(10);
                inst.kVA = deFloat(12);
                inst.pf = deFloat(14);
                inst.angle = deFloat(16);
                inst.curNeut = deFloat(18);
                inst.frequency = deFloat(20);
                inst.voltagePri = deFloat(22);
                inst.tempAmbient = rd(24);
                inst.tempIndoor = rd(25);
                // The switch operation count is a two-register unsigned value joined by deLong,
                // low word first.
                inst.countSwitchOp = deLong(26);
                inst.timerAntiOsc = rd(28);
                inst.timerDischarge = rd(29);
                inst.timerOpDelay = rd(30);
                // count is 43 only in the three-phase branch, so this test picks the per-phase
                // layout.
                if (count == 43)
                {
                    inst.voltageA = deFloat(31);
                    inst.voltageB = deFloat(33);
                    inst.voltageC = deFloat(35);
                    inst.currentA = deFloat(37);
                    inst.currentB = deFloat(39);
                    inst.currentC = deFloat(41);
                }
                else
                {
                    // Single-phase units copy the main voltage and current into phase A; the B and
                    // C fields keep their old values.
                    inst.voltageA = inst.voltageSec;
                    inst.currentA = inst.current;
                }
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Six two-register floats (12 registers) from 30032: voltages A to C, then currents A to
        /// C. zReadAllParms calls it after the instantaneous read on three-phase units.
        /// </summary>
        public static bool zReadVI3Regs(bool advise)
        {
            uint rtn;
            uint count = 12;
            string s = "001230032";
            rtn = modbus.zCommand(s, advise);
            if (rtn == count)
            {
                inst.voltageA = deFloat(0);
                inst.voltageB = deFloat(2);
                inst.voltageC = deFloat(4);
                inst.currentA = deFloat(6);
                inst.currentB = deFloat(8);
                inst.currentC = deFloat(10);
                return true;
            }
            else return false;
        }
        //********************************************
        //*** subroutine ..... zReadVoltageHarmonicRegs (zz_)
        //***
        //*** summary  ..... This will read the harmonic register values
        //********************************************

        public static bool zReadVoltageHarmonicRegs(bool advise)
        {
            uint rtn;
            string s = "000830097";
            rtn = modbus.zCommand(s, advise);
            // Eight single-register values, the 1st through 8th voltage harmonics, from 30097.
            if (rtn == 8)
            {
                for (int i = 0; i < 8; i++) voltageHarmonics[i] = rd(i);
                return true;
            }
            else return false;
        }

        //********************************************
        //*** subroutine ..... zReadCurrentHarmonicRegs (zz_)
        //***
        //*** summary  ..... This will read the harmonic register values
        //********************************************

        public static bool zReadCurrentHarmonicRegs(bool advise)
        {
            uint rtn;
            string s = "000830113";
            rtn = modbus.zCommand(s, advise);
            if (rtn == 8)
            {
                // Same layout as the voltage harmonics, read from 30113.
                for (int i = 0; i < 8; i++) currentHarmonics[i] = rd(i);
                return true;
            }
            else return false;
        }

        //********************************************
        //*** subroutine ..... zReadWizardRegs (zz_)
        //***
        //*** summary  ..... This will read the application
        //***    wizard registers
        //********************************************

        public static bool zReadWizardRegs(bool advise)
        {
            uint rtn;
            string s = "001240065";

            rtn = modbus.zCommand(s, advise);
            // The register order puts voltUnderride at offset 2 and voltOverride at offset 3, the
            // reverse of the struct's field order. zWriteWizardRegs uses the same register order.
            if (rtn == WIZARD_COUNT)
            {
                wiz.controlOn = rd(0);
                wiz.controlWith = rd(1);
                wiz.voltUnderride = rd(2);
                wiz.voltOverride = rd(3);
                wiz.capBank = rd(4);
                wiz.kVArClose = rd(5);
                wiz.timeLow = rd(6);
                wiz.timeHigh = rd(7);
                wiz.tempLow = rd(8);
                wiz.tempHigh = rd(9);
                wiz.relaying = rd(10);
                wiz.lpsPos = rd(11);
                return true;
            }
            else return false;
        }
        //********************************************
        //*** subroutine ..... zReadCalibrationRegs (zz_)
        //***
        //*** summary  ..... This will read the calibration
        //***          registers in the VAr_Min memory space
        //********************************************

        public static bool zReadCalibrationRegs(bool advise)
        {
            uint rtn;
            string s = "001240129";

            rtn = modbus.zCommand(s, advise);
            // Twelve registers from 40129 hold six floats, voltage then current for phases 0 to 2,
            // at the addresses zWriteCalibrationReg writes.
            if (rtn == 12)
            {
                fudge[0].cal_v = deFloat(0);
                fudge[0].cal_i = deFloat(2);
                fudge[1].cal_v = deFloat(4);
                fudge[1].cal_i = deFloat(6);
                fudge[2].cal_v = deFloat(8);
                fudge[2].cal_i = deFloat(10);
                return true;
            }
            else return false;
        }

        //********************************************
        //*** subroutine ..... zReadEventRegs (zz_)
        //***
        //*** summary  ..... This will read the register memory
        //***    holding the sequence of events and set up an
        //***    internal array for display purposes.
        //:***   Only the first 112 events captured
        //********************************************
        public static bool zReadEventRegs(bool advise)
        {
            uint rtn;
            // First block: 112 registers from 30257, i.e. 16 events of seven registers each,
            // decoded into events 0 to 15.
            rtn = modbus.zCommand("011230257", advise);
            if (rtn == EVENT_COUNT)
            {
                for (int i = 0; i < 16; i++)
                {
                    // Event i starts at register i × 7, so event 3 takes registers 21 to 27.
                    events[i].type = rd(i * 7);
                    events[i].year = rd(i * 7 + 1);
                    events[i].month = rd(i * 7 + 2);
                    events[i].day = rd(i * 7 + 3);
                    events[i].hour = rd(i * 7 + 4);
                    events[i].minute = rd(i * 7 + 5);
                    events[i].second = rd(i * 7 + 6);
                }
                // The second block starts 112 registers later, at 30369, and fills events 16 to
                // 31. If this read fails, the first 16 entries are already updated while the
                // method returns false.
                rtn = modbus.zCommand("011230369", advise);
                if (rtn == EVENT_COUNT)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        events[i + 16].type = rd(i * 7);
                        events[i + 16].year = rd(i * 7 + 1);
                        events[i + 16].month = rd(i * 7 + 2);
                        events[i + 16].day = rd(i * 7 + 3);
                        events[i + 16].hour = rd(i * 7 + 4);
                        events[i + 16].minute = rd(i * 7 + 5);
                        events[i + 16].second = rd(i * 7 + 6);
                    }
                    return true;
                }
                else return false;
            }
            else return false;
        }
        //********************************************
        //*** subroutine ..... zReadExtendedEventRegs (zz_)
        //***
        //*** summary  ..... This will read the register memory
        //***    holding the sequence of events and set up an
        //***    internal array for display purposes.
        //:***   After the initial 112 sequence, an additional 15 sequences 
        //             (112 events each) are accessible on "red" models only.
        //********************************************
        public static bool zReadExtendedEventRegs(bool advise)
        {
            uint rtn;
            int addr;

            // Do this 15 times.  addr holds the next readable event block in the controller
            for (int j = 0; j < 15; j++)
            {
                // Block j starts at 31025 + 112 × j: j = 0 gives 31025 and j = 14 gives 32593. The
                // address always has five digits, so "0112" plus the address forms the command.
                addr = (j * 112) + 31025; 
                rtn = modbus.zCommand("0112" + Convert.ToString(addr), advise);
                if (rtn == EVENT_COUNT)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        // Block j lands in events 16 × j to 16 × j + 15, so the 15 blocks fill all
                        // 240 entries, including the 32 that zReadEventRegs also fills.
                        events[i + (j * 16)].type = rd(i * 7);
                        events[i + (j * 16)].year = rd(i * 7 + 1);
                        events[i + (j * 16)].month = rd(i * 7 + 2);
                        events[i + (j * 16)].day = rd(i * 7 + 3);
                        events[i + (j * 16)].hour = rd(i * 7 + 4);
                        events[i + (j * 16)].minute = rd(i * 7 + 5);
                        events[i + (j * 16)].second = rd(i * 7 + 6);
                    }
                }
                else
                {
                    // A failed block stops the loop; blocks already read stay in events, and later
                    // entries keep their old values.
                    return false;
                }
            }
            return true;
        }


        //********************************************
        //*** subroutine ..... zReadTrendDateRegs (zz_)
        //***
        //*** summary  ..... This will read the full trend register map and
        //***    pull out the days that have trend data captured.  The
        //***    function returns true if they were successfully read
        //***    and false if they were not.
        //********************************************
        public static bool zReadTrendDateRegs(bool advise)
        {
            int d = 0;
            uint rtn;

            // Three 112-register reads starting at 30641, 30753 and 30865; d counts the dates kept
            // across all three.
            for (int j = 0; j < 3; j++)
            {
                rtn = modbus.zCommand("011230" + Convert.ToString(j * 112 + 641), advise);
                if (rtn == TREND_DATE_COUNT)
                {
                    int k = TREND_DATE_COUNT;
                    // Only the first 96 words of the third block are scanned, giving 112 + 112 +
                    // 96 = 320 positions, the size of trend_date.
                    if (j == 2) k -= 16;
                    for (int i = 0; i < k; i++)
                    {
                        int temp = rd(i);
                        // Values of 100 or less are treated as days without trend data and
                        // skipped.
                        if (temp > 100)
                        {
                            // A value is month × 100 + day: 1225 gives month 12, day 25.
                            int mo = temp / HOLIDAY_COUNT;
                            int dy = temp % HOLIDAY_COUNT;

                            int year = System.DateTime.Now.Year;

                            try
                            {
                                // The year is taken as the current one; if that month and day are
                                // still ahead of today, the date belongs to the previous year.
                                if ((new DateTime(year, mo, dy).ToOADate() > System.DateTime.Now.ToOADate())) year--;
                                // Impossible combinations such as month 13 or day 0 make the
                                // DateTime constructor throw. The empty catch then drops the word
                                // without advancing d.
                                DateTime date = new DateTime(year, mo, dy);
                                trend_date[d] = date;
                                // The stored position is the word's index across all three blocks:
                                // word 5 of the second block gives 117.
                                trend_day[d] = j * 112 + i;
                                d++;
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                else
                {
                   
                    return false;
                }
            }

            // trend_dates is updated only after all three blocks succeeded.
            trend_dates = d;
            return true;
        }

        public static bool zReadTrendDayRegs(int day, bool advise)
        {
            // The fullCurrent feature picks the four-register sample format; other units use the
            // three-register format.
            if (global.fullCurrent()) return zReadTrendDay_4(day, advise);
            else return zReadTrendDay_3(day, advise);
        }

        //********************************************
        //*** subroutine ..... zReadTrendDay  (zz_)
        //***
        //*** summary  ..... This will retrieve a whole day's worth of trend data 
        //***       and format it to be used properly in the Companion Software
        //********************************************
        public static bool zReadTrendDay_3(int day, bool advise)
        {
            log.Info(
                "zReadTrendDay_3(day:" + day +
                ",advise:" + advise.ToString()+ ")"
            );
            // day × 3 is staged in write slot 0 before the command at 40053 is sent: day 5 stages
            // 15. A zero result from that command ends the read with false.
            wr(day * 3, 0);
            if (modbus.zCommand("100140053", advise) != 0)
            {
                for (int i = 0; i < 3; i++)
                {
                    // The same 97-register read at 30513 runs three times; pass i stores its
                    // samples at trend indexes 32 × i to 32 × i + 31, so together the passes cover
                    // all 96 samples.
                    uint rtn = modbus.zCommand("009730513", advise);
                    if (rtn == TREND_COUNT)
                    {
                        // j starts at 1, so register 0 of each block is skipped and three
                        // registers per sample follow.
                        int j = 1;
                        for (int k = 0; k < 32; k++)
                        {
                            int n = i * 32 + k;
                            int v = rd(j++);
                            int w = rd(j++);
                            int r = rd(j++);
                            // A product of -1, as when all three registers read -1, marks an empty
                            // slot; the sample is then decoded from zeros.
                            if (v * w * r == -1)
                            {
                                v = 0;
                                w = 0;
                                r = 0;
                            }
                            // kV = v × voltagePri / 1,440,000: v = 1440 with voltagePri = 12000
                            // gives 12. The voltage field is v / 12, so 1440 gives 120.
                            trend[n].kV = v * config.voltagePri;
                            trend[n].kV /= 12.0 * 120000.0;
                            trend[n].voltage = v;
                            trend[n].voltage /= 12.0;
                            // w holds two bytes: the high byte is the current magnitude and the
                            // low byte encodes the phase angle.
                            int hi = (w & 0xFF00) / 256;
                            int lo = w & 0x00FF;
                            int lead = 1;
                            // Bit 15 of r flips the sign of both kW and kVAr.
                            if ((r & 0x8000) != 0) lead = -1;
                            // The variable named pf holds kV × current, which is stored as kVA.
                            double pf = trend[n].kV * hi;
                            // Low bytes under 31 wrap above 255, then phase = (128 - lo) / 100
                            // radians. lo = 128 gives 0, so kW equals kVA and kVAr is 0; lo = 28
                            // becomes 284 and gives -1.56.
                            if (lo < 31) lo += 256;
                            double phase = 128 - lo;
                            phase /= 100.0;
                            trend[n].kW = pf * Math.Cos(phase) * lead;
                            trend[n].kVAr = pf * Math.Sin(phase) * lead;
                            trend[n].current = hi;
                            trend[n].kVA = pf;
                            if (pf > 0)
                            {
                                // pf0 = 1 - kW/kVA, folded into the range -100 to 100. kW/kVA =
                                // 0.9 gives 10, and -0.9 gives 1.9, folded to -0.1, so -10.
                                trend[n].pf0 = 1.0 - trend[n].kW / pf;
                                if (trend[n].pf0 > 1.0) trend[n].pf0 -= 2.0;
                                trend[n].pf0 *= 100.0;
                            }
                            else trend[n].pf0 = 0;
                            // Low 7 bits of r are temperature; 0x0100 is switch status, 0x2000
                            // manual, 0x4000 remote, and any bit in 0x1E00 counts as lockout.
                            trend[n].temp = r & 0x7F;
                            if ((r & 0x0100) != 0) trend[n].status = true; else trend[n].status = false;
                            if ((r & 0x2000) != 0) trend[n].manual = true; else trend[n].manual = false;
                            if ((r & 0x4000) != 0) trend[n].remote = true; else trend[n].remote = false;
                            if ((r & 0x1E00) != 0) trend[n].lockout = true; else trend[n].lockout = false;
                        }
                 
                    }
                    else
                    {
                       
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool zReadTrendDay_4(int day, bool advise)
        {
            log.Info(
                "zReadTrendDay_4(day:" + day +
                ",advise:" + advise.ToString() + ")"
            );
            // Stages day × 4 for the same command at 40053, then reads four blocks of 24 samples.
            wr(day * 4, 0);
            if (modbus.zCommand("100140053", advise) != 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    uint rtn = modbus.zCommand("009730513", advise);
                    if (rtn == TREND_COUNT)  // holds correct 97 reg values returned from read count
                    {
                        int j = 1;
                        for (int k = 0; k < 24; k++)
                        {
                            // Pass i fills samples 24 × i to 24 × i + 23, still 96 in total.
                            int n = i * 24 + k;
                            int v = rd(j++);  //v = voltage
                            int w = rd(j++);  //w = power kW
                            int r = rd(j++);
                            int s = rd(j++);
                            // Only v, w and r enter the empty-slot test; s is cleared along with
                            // them.
                            if (v * w * r == -1)
                            {
                                v = 0;
                                w = 0;
                                r = 0;
                                s = 0;
                            }
                            trend[n].kV = v * config.voltagePri;
                            trend[n].kV /= 12.0 * 120000.0;
                            // w / 3 and r / 3 are integer divisions done before the assignment, so
                            // w = 10 stores 3.
                            trend[n].kW = w / 3;
                            trend[n].kVAr = r / 3;
                            trend[n].voltage = v;
                            trend[n].voltage /= 12.0;
                            // kVA is taken from the undivided w and r: w = 300 and r = -400 give
                            // 500.
                            trend[n].kVA = Math.Sqrt(w * w + r * r);  
                            // current = kVA / (3 × kV), using the kV derived from v above.
                            trend[n].current = trend[n].kVA / (trend[n].kV * 3.0);
                            // pf0 is a fraction here, not a percentage. An empty kVA gives 1, and
                            // opposite signs of w and r make it negative: w = 300, r = -400 gives
                            // -0.6.
                            if (trend[n].kVA > 0)
                                trend[n].pf0 = Math.Abs(w) / trend[n].kVA;
                            else
                                trend[n].pf0 = 1;
                            if ((Math.Sign(w) * Math.Sign(r)) == -1) 
                                trend[n].pf0 *= -1;   //pf0 = kW/kVA = kW/sqrt(kW*kW + kVAr*kVAr)
                            // Only the low byte of s carries flags: 0x01 status, 0x20 manual, 0x40
                            // remote, and any of 0x1E lockout.
                            s &= 0xFF;
                            if ((s & 0x01) > 0) trend[n].status = true; else trend[n].status = false;
                            if ((s & 0x20) > 0) trend[n].manual = true; else trend[n].manual = false;
                            if ((s & 0x40) > 0) trend[n].remote = true; else trend[n].remote = false;
                            if ((s & 0x1E) > 0) trend[n].lockout = true; else trend[n].lockout = false;
                        }
                    }
                    else
                    {
                
                        return false;
                    }
                }
                return true;
            }
            else
            {
                    return false;
            }
        }

        //********************************************
        //*** subroutine ..... zReadAlgorithmRegs (zz_)
        //***
        //*** summary  ..... This will acquire all the register data
        //***    in the 'Algorithm' (aka Raw ASCII Commands) arrays.
        //********************************************

        public static bool zReadAlgorithmRegs(bool advise)
        {
            uint rtn;

            // 120 registers from 40257, six per step for 20 steps.
            rtn = modbus.zCommand("012040257", advise);
            if (rtn == ALG_COUNT)
            {
                for (int i = 0; i < REPROG; i++)
                {
                    algStep[i].parameter = rd(i * 6);
                    algStep[i].condition = rd(i * 6 + 1);
                    // The value is a float spanning offsets 2 and 3 of each step, so ifTrue sits
                    // at offset 4.
                    algStep[i].value = deFloat(i * 6 + 2);
                    algStep[i].ifTrue = rd(i * 6 + 4);
                    algStep[i].ifFalse = rd(i * 6 + 5);
                }
                return true;
            }
            else return false;
        }

        //********************************************
        //*** subroutine ..... zReadBinaryRegs (zz_)
        //***
        //*** summary  ..... This will read the register space
        //***          that holds all of the binary status points
        //********************************************

        public static bool zReadBinaryRegs(bool advise)
        {
            uint rtn = 0;

            // Units without neutral sensing read only the five basic status bits (the else branch
            // below).
            if (global.neutOK())
            {
                int count = 9;
                // With lockout support, 11 bits are read when fallback is present, 9 on
                // single-phase units and 10 on three-phase units. Without lockout support, 8 bits
                // are read when unsolicited reporting or three phases are present, otherwise 7.
                if (global.lockoutOK())
                {
                    if (global.fallbackOK())
                    {
                        rtn = modbus.zCommand("001110001", advise);
                        count = 11;
                    }
                    else if (!global.threePhaseUnit())
                    {
                        rtn = modbus.zCommand("000910001", advise);
                        count = 9;
                    }
                    else
                    {
                        rtn = modbus.zCommand("001010001", advise);
                        count = 10;
                    }
                }
                else if (global.unsolicitedOK())
                {
                    rtn = modbus.zCommand("000810001", advise);
                    count = 8;
                }
                else if (global.threePhaseUnit())
                {
                    rtn = modbus.zCommand("000810001", advise);
                    count = 8;
                }
                else
                {
                    rtn = modbus.zCommand("000710001", advise);
                    count = 7;
                }

                // count must equal the length chosen above; on a mismatch the method falls through
                // to return false without touching binary.
                if (rtn == count)
                {
                    binary.status = rs(0);
                    binary.statusLast = rs(1);
                    binary.pending = rs(2);
                    binary.manual = rs(3);
                    binary.swMalfunction = rs(4);
                    binary.statusNeut = rs(5);
                    // Bit 6 means fuse lockout on lockout-capable units and DC trip on others, so
                    // the same position fills different fields.
                    if (global.lockoutOK())
                    {
                        binary.fuseLO = rs(6);
                        binary.malfLO = rs(7);
                        binary.oscLO = rs(8);
                        // Bit 9 is THD lockout when fallback exists; otherwise, on three-phase
                        // units, it is the three-phase flag.
                        if (global.fallbackOK())
                        {
                            binary.thdLO = rs(9);
                            binary.threePh = rs(10);
                        }
                        else if (global.threePhaseUnit()) binary.threePh = rs(9);
                    }
                    else
                    {
                        binary.dcTrip = rs(6);
                        // Bit 7 is unsolicited-OK when that feature exists; otherwise, on
                        // three-phase units, it is the three-phase flag.
                        if (global.unsolicitedOK()) binary.unsolOK = rs(7);
                        else if (global.threePhaseUnit()) binary.threePh = rs(7);
                    }
                    return true;
                }
            }
            else
            {
                rtn = modbus.zCommand("000510001", advise);
                if (rtn == 5)
                {
                    binary.status = rs(0);
                    binary.statusLast = rs(1);
                    binary.pending = rs(2);
                    binary.manual = rs(3);
                    binary.swMalfunction = rs(4);
                    return true;
                }

            }
            return false;
        }

        //********************************************
        //*** subroutine ..... zReadControlRegs (zz_)
        //***
        //*** summary  ..... This will read the register space
        //***        that displays all of the control command status.
        //********************************************

        public static bool zReadControlRegs(bool advise)
        {
            uint rtn = 0;
            int count = 11;

            // Lockout-capable units expose 11 command bits from address 1; others expose 8, and
            // fields beyond those keep their old values.
            if (global.lockoutOK())
            {
                rtn = modbus.zCommand(modbus.zCMD(modbus.function_t.READ, 11, 1), advise);
            }
            else
            {
                rtn = modbus.zCommand(modbus.zCMD(modbus.function_t.READ, 8, 1), advise);
                count = 8;
            }

            if (rtn == count)
            {
                control.tripSeq = rs(0);
                control.closeSeq = rs(1);
                control.remote = rs(2);
                control.learnVCor = rs(3);
                control.inhibDsch10 = rs(4);
                control.inhibAntiOsc = rs(5);
                control.returnAuto = rs(6);
                control.clockDNP = rs(7);
                if (global.lockoutOK())
                {
                    control.dcTrip = rs(8);
                    control.unsolOK = rs(9);
                    control.inhibFuseLO = rs(10);
                }
                return true;
            }
            else return false;
        }

        //********************************************
        //*** subroutine ..... zReadDateTimeRegs (zz_)
        //***
        //*** summary  ..... This will read the date/time register
        //***    space
        //********************************************

        public static bool zReadDateTimeRegs(bool advise)
        {
            // Seven registers from 40001 in the Date_Time field order.
            uint rtn = modbus.zCommand(modbus.zCMD(modbus.function_t.READ, 7, 40001), advise);
            if (rtn == DATETIME_COUNT)
            {
                date_time.year = rd(0);
                date_time.month = rd(1);
                date_time.day = rd(2);
                date_time.hour = rd(3);
                date_time.minute = rd(4);
                date_time.second = rd(5);
                date_time.weekday = rd(6);
                return true;
            }
            else return false;

        }

        //********************************************
        //*** subroutine ..... zReadHolidayRegs (zz_)
        //***
        //*** summary  ..... This will acquire all the registers
        //***    that hold variables for up to 100 calendar days
        //***    the system will recognize as holidays
        //********************************************

        public static bool zReadHolidayRegs(bool advise)
        {
            uint rtn;

            // 100 registers from 40513 hold 50 holidays at two registers each.
            rtn = modbus.zCommand(modbus.zCMD(modbus.function_t.READ, 100, 40513), advise);
            if (rtn == 100)
            {
                for (int i = 0; i < 50; i++)
                {
                    // High and low bytes are split: a register of 3340 (13 × 256 + 12) gives year
                    // 13 and month 12.
                    holidays[i].year = rd(i * 2) >> 8;  // Displays the "xx" form of the year only, i.e. 2013 displays 13
                    holidays[i].month = rd(i * 2) & 0x0FF;
                    holidays[i].day = rd(i * 2 + 1) >> 8;
                    holidays[i].weekday = rd(i * 2 + 1) & 0x0FF;
                }
                return true;
            }
            else return false;
        }

        //********************************************
        //*** subroutine ..... zReadDeadbandRegs (zz_)
        //***
        //*** summary  ..... This will read the entire space of registers
        //***    containing delta (or 'deadband') settings used to determine
        //***    when data should be transmitted relative to a change
        //***    in the specific variable.
        //********************************************

        public static bool zReadDeadbandRegs(bool advise)
        {
            uint rtn;
            uint count = 13;
            string cMD = modbus.zCMD(modbus.function_t.READ, 13, 40641);
            // Three-phase units have 27 deadband registers from 40641; others have 13.
            if (global.threePhaseThis())
            {
                count = 27;
                cMD = modbus.zCMD(modbus.function_t.READ, 27, 40641);
            }
            rtn = modbus.zCommand(cMD, advise);
            if (rtn == count)
            {
                // rtn equals count here, so the loop stays within the 27 entries of deadband.
                for (int i = 0; i < rtn; i++) deadband[i] = rd(i);
                return true;
            }
            else return false;
        }

        //********************************************
        //*** subroutine ..... zReadAnalogMapRegs (zz_)
        //***
        //*** summary  ..... This will acquire all the Modbus mapping
        //***    for hooking up specific SCADA analog inputs within
        //***    the protocol.
        //********************************************

        public static bool zReadAnalogMapRegs(bool advise)
        {
            uint rtn;
            uint count;

            count = 17;
            // 17 analog map registers from 40673, or 27 on three-phase units; zWriteAnalogMapRegs
            // uses the same counts.
            if (global.threePhaseThis())
            {
                count = 27;
            }
            rtn = modbus.zCommand(modbus.zCMD(modbus.function_t.READ, count, 40673), advise);
            if (rtn == count)
            {
                for (int i = 0; i < rtn; i++) analogMap[i] = rd(i);
                return true;
            }
            else return false;
        }

        //********************************************
        //*** subroutine ..... zReadBinaryMapRegs (zz_)
        //***
        //*** summary  ..... This will acquire the entire
        //***    binary I/O mapping within the protocol.
        //********************************************

        public static bool zReadBinaryMapRegs(bool advise)
        {
            uint rtn;
            uint count;

            count = 8;
            // 8 binary map registers from 40705, or 12 with lockout support, matching
            // zWriteBinaryMapRegs.
            if (global.lockoutOK())
            {
                count = 12;
            }
            rtn = modbus.zCommand(modbus.zCMD(modbus.function_t.READ, count, 40705), advise);
            if (rtn == count)
            {
                for (int i = 0; i < rtn; i++) binaryMap[i] = rd(i);
                return true;
            }
            else return false;
        }

        //*********************************************
        //*** subroutine ..... zReadBootRegs (zz_)
        //***
        //*** summary  ..... This will read Booloader registers. this will let
        //***       us determine if we are potentially trapped in the
        //***       bootloader, caused by an interruption in the firmware
        //***       upgrade process.
        //*********************************************

        public static bool zReadBootRegs(bool advise)
        {
            uint rtn;

            // Two registers from 30076 give the checksum and the block count; the single status
            // bit at 10011 is read only after they arrive.
            rtn = modbus.zCommand(modbus.zCMD(modbus.function_t.READ, 2, 30076), advise);
            if (rtn == 2)
            {
                checksum = rd(0);
                block_count = rd(1);
                rtn = modbus.zCommand(modbus.zCMD(modbus.function_t.READ, 1, 10011), advise);

                if (rtn == 1)
                {
                    // All three boot fields are set only when both reads return their counts; a
                    // failed second read leaves blocks_ok unchanged but checksum and block_count
                    // already updated.
                    blocks_ok = rs(0);
                    return true;
                }
            }
            return false;
        }

        //********************************************
        //*** subroutine ..... zWriteDeadbandRegs (zz_)
        //***
        //*** summary  ..... This will write the deadband registers as seen
        //***    in zReadDeadbandRegs.
        //********************************************

        public static bool zWriteDeadbandRegs(bool advise)
        {
            uint count = 13;
            if (global.threePhaseThis())
            {
                count = 27;
            }
            // Staged from deadband as it stands, so the array must already hold the values the
            // controller should receive. The count must match the one the read used.
            for (int k = 0; k < count; k++) wr(deadband[k], k);
            // A nonzero result from zCommand converts to true, zero to false.
            return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, count, 40641), advise));
        }

        //********************************************
        //*** subroutine ..... zWriteAnalogMapRegs (zz_)
        //***
        //*** summary  ..... This will write the Modbus mapping
        //*** registers as seen in zReadAnalogMapRegs
        //********************************************

        public static bool zWriteAnalogMapRegs(bool advise)
        {
            uint count = 17;
            if (global.threePhaseThis())
            {
                count = 27;
            }
            // 17 or 27 entries go to 40673, the same ranges zReadAnalogMapRegs reads.
            for (int k = 0; k < count; k++) wr(analogMap[k], k);
            return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, count, 40673), advise));
        }

        //********************************************
        //*** subroutine ..... zWriteBinaryMapRegs (zz_)
        //***
        //*** summary  ..... This will write the Modbus binary point map as
        //***    seen in zReadBinaryMapRegs
        //********************************************

        public static bool zWriteBinaryMapRegs(bool advise)
        {
            uint count;

            count = 8;
            if (global.lockoutOK())
            {
                count = 12;
            }
            // 8 or 12 entries go to 40705, following the same lockout rule as the read.
            for (int k = 0; k < count; k++) wr(binaryMap[k], k);
            return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, count, 40705), advise));
        }

        //********************************************
        //*** subroutine ..... zWriteScadaRegs (zz_)
        //***
        //*** summary  ..... This will write the scada configuration as seen
        //***    in zReadScadaRegs.
        //********************************************

        public static bool zWriteScadaRegs(bool advise)
        {
            wr(config.addrModbus, 0);
            wr(config.baudModbus, 1);
            wr(config.addrDNP, 2);
            wr(config.baudDNP, 3);
            // The address and baud registers go out first as their own four-register write to
            // 40049; if that write fails, nothing else is sent.
            if (!Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 4, 40049), advise))) return false;
            if (global.unsolicitedOK())
            {
                // Write slots are reused from 0, and this block goes to 40056, skipping 40053 to
                // 40055, which the read also skips as offsets 4 to 6.
                wr(config.biClass, 0);
                wr(config.aiClass, 1);
                wr(config.unsolAddr, 2);
                wr(config.unsolMinEvents, 3);
                wr(config.unsolNotifyDly, 4);
                wr(config.unsolRetryDly, 5);
                    
                // 2-reg addition to Scada map for firmware 5.00 and later
                bool rtn = false;
                // With fallback, two extra registers follow: fallback time and the THD threshold,
                // making 8 registers instead of 6.
                if (global.fallbackOK())
                {
                    wr(config.fallbackTime, 6);
                    // The threshold is sent in tenths: 2.5 becomes 25. Convert.ToInt32 rounds to
                    // the nearest integer, with halves going to the even one.
                    int fudge = Convert.ToInt32(config.thd_thresh * 10.0);
                    wr(fudge, 7);
                    rtn = Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 8, 40056), advise));
                }
                else
                {
                    rtn = Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 6, 40056), advise));
                }
                    if (!rtn) return false;
                // After a good write, the unsolicited flag is forced: index 9 (address 10) on
                // lockout units, index 19 (address 20) on others. The value sent comes from
                // control.unsolOK, and the result is ignored.
                if (global.lockoutOK()) zForceCoil(9, advise);  // start    
                else zForceCoil(19, advise);    // start unsol config process
            }
            // The DNP clock coil (index 7, address 8) is forced with control.clockDNP whenever the
            // first write succeeded; its result does not affect the return value.
            zForceCoil(7, advise);  // clock sync occurs too
            return true;
        }

        //********************************************
        //*** subroutine ..... zWriteConfigRegs (zz_)
        //***
        //*** summary  ..... This will write the configuration registers as seen
        //***    in zReadConfigRegs.
        //********************************************

        public static bool zWriteConfigRegs(bool advise)
        {
            wr(config.sensorType, 0);
            wr(config.dirPower, 1);
            wr(config.freqLine, 2);
            wr(config.voltageSec, 3);
            wr(config.delayClose, 4);
            wr(config.delayOpen, 5);
            wr(config.delayTripVolt, 6);
            wr(config.delayTripFreq, 7);
            wr(config.ratioCur, 8);
            wr(config.phaseShiftCur, 9);
            wr(config.lagTemp, 10);
            wr(config.timeOperate, 11);
            wr(config.gainCurrent, 12);
            wr(config.timeAntiOsc, 13);
            wr(config.countAntiOsc, 14);
            wr(config.ratioNeutSense, 15);
            wr(config.threshNeutSense, 16);
            wr(config.switchSense, 17);
            wr(config.vCorCloseMult, 18);
            wr(config.vCorOpenMult, 19);
            wr(config.voltagePri, 20);
            wr(config.neutSensor, 21);
            // 22 registers from 40027 to 40048, the same registers zReadConfigRegs maps to offsets
            // 10 to 31. The two-register values before them have their own write methods.
            return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 22, 40027), advise));
        }


        //********************************************
        //*** subroutine ..... zWriteIDReg (zz_)
        //***
        //*** summary  ..... This will write the controller's 4-byte Object ID.
        //********************************************

        public static bool zWriteIDReg(bool advise)
        {
            // Low 16 bits go to 40017 and high bits to 40018, the order deLong reads back.
            reLong(config.unitID, 0);
            return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 2, 40017), advise));
        }

        //********************************************
        //*** subroutine ..... zWritePasscode (zz_)
        //***
        //*** summary  ..... This will write the controller's controller access code.
        //********************************************

        public static bool zWritePasscode(int value, bool advise)
        {
            wr(value, 0);
            return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 1, 40055), advise));
        }


        //********************************************
        //*** subroutine ..... zWriteCalRegs (zz_)
        //***
        //*** summary  ..... This will write the registers
        //***    that hold calibration data as seen in 
        //***    zReadConfigRegs.
        //********************************************

        public static bool zWriteCalRegs(bool advise)
        {
            reFloat(config.calVoltage, 0);
            reFloat(config.calCurrent, 2);
            // Four registers from 40019 hold calVoltage then calCurrent, offsets 2 to 5 of the
            // configuration block.
            return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 4, 40019), advise));
        }

        //********************************************
        //*** subroutine ..... zWriteCalibrationReg (zz_)
        //***
        //*** summary  ..... This will write the registers
        //***    that hold calibration fudge data as seen in 
        //***    zReadCalibrationRegs.
        //********************************************

        public static bool zWriteCalibrationReg(int ph, bool cur, bool advise)
        {
            // The command is built for address 401, and the digits of ra appended below complete
            // it to 40129 through 40139, the block zReadCalibrationRegs reads.
            string s = modbus.zCMD(modbus.function_t.WRITE, 2, 401);
            // 401 + (ph * 4) + (cur?2:0)
            int ra = 29;
            // ra = 29 + 4 × ph, plus 2 for current: phase 1 current gives 35, so register 40135.
            ra += ph * 4;
            if (cur)
            {
                // Only one float (two registers) is staged, in slots 0 and 1.
                reFloat(fudge[ph].cal_i, 0);
                ra += 2;
            }
            else
            {
                reFloat(fudge[ph].cal_v, 0);
            }
            s += Convert.ToString(ra);
            return Convert.ToBoolean(modbus.zCommand(s, advise));
        }

        //********************************************
        //*** subroutine ..... zWriteDateTimeRegs (zz_)
        //***
        //*** summary  ..... This will write the time setting
        //***       registers as seen in zReadDateTimeRegs.
        //********************************************

        public static bool zWriteDateTimeRegs(bool advise)
        {
            wr(date_time.year, 0);
            wr(date_time.month, 1);
            wr(date_time.day, 2);
            wr(date_time.hour, 3);
            wr(date_time.minute, 4);
            wr(date_time.second, 5);
            wr(date_time.weekday, 6);
            // Writes the seven date_time fields to 40001 in the order zReadDateTimeRegs reads
            // them.
            return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 7, 40001), advise));
        }

        //********************************************
        //*** subroutine ..... zWriteVCorRegs (zz_)
        //***
        //*** summary  ..... This will write the voltage correction (vCorClose/vCorOpen)
        //***    registers as determined by zReadConfigRegs()
        //********************************************

        public static bool zWriteVCorRegs(bool advise)
        {
            reFloat(config.vCorClose, 0);
            reFloat(config.vCorOpen, 2);
            // Four registers from 40023 hold vCorClose then vCorOpen, offsets 6 to 9 of the
            // configuration block.
            return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 4, 40023), advise));
        }

        //********************************************
        //*** subroutine ..... zWriteWizardRegs (zz_)
        //***
        //*** summary  ..... This will write the registers
        //***    around zReadWizardRegs().
        //********************************************

        public static bool zWriteWizardRegs(bool advise)
        {
            wr(wiz.controlOn, 0);
            wr(wiz.controlWith, 1);
            wr(wiz.voltUnderride, 2);
            wr(wiz.voltOverride, 3);
            wr(wiz.capBank, 4);
            wr(wiz.kVArClose, 5);
            wr(wiz.timeLow, 6);
            wr(wiz.timeHigh, 7);
            wr(wiz.tempLow, 8);
            wr(wiz.tempHigh, 9);
            wr(wiz.relaying, 10);
            wr(wiz.lpsPos, 11);
            // WIZARD_COUNT (12) registers to 40065, in the register order zReadWizardRegs uses.
            string s = modbus.zCMD(modbus.function_t.WRITE, WIZARD_COUNT, 40065);
            return Convert.ToBoolean(modbus.zCommand(s, advise));
        }

        //********************************************
        //*** subroutine ..... zWriteAlgorithmRegs (zz_)
        //***
        //*** summary  ..... This will write the registers as acquired
        //***        in zReadAlgorithmRegs.
        //********************************************

        public static bool zWriteAlgorithmRegs(bool advise)
        {
            int k = 0;
            for (int i = 0; i < 20; i++)
            {
                wr(algStep[i].parameter, k++);
                wr(algStep[i].condition, k++);
                // reFloat fills slots k and k + 1; the extra k++ after it skips the second slot so
                // that ifTrue lands at offset 4 of the step.
                reFloat(algStep[i].value, k++);
                k++;
                wr(algStep[i].ifTrue, k++);
                wr(algStep[i].ifFalse, k++);
            }
            // 20 steps × 6 registers = 120, all sent in one write to 40257.
            return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 120, 40257), advise));
        }

        //********************************************
        //*** subroutine ..... zWriteHolidayRegs (zz_)
        //***
        //*** summary  ..... This will write all the holiday registers
        //***        as seen in zReadHolidayRegs.
        //********************************************

        public static bool zWriteHolidayRegs(bool advise)
        {
            for (int i = 0; i < 50; i++)
            {
                // Each holiday is repacked as high byte × 256 + low byte, the inverse of the split
                // in zReadHolidayRegs.
                wr(holidays[i].year * 256 + holidays[i].month, i * 2);
                wr(holidays[i].day * 256 + holidays[i].weekday, i * 2 + 1);
            }
            return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 100, 40513), advise));
        }

        //********************************************
        //*** subroutine ..... zWriteBootBlock (zz_)
        //***
        //*** summary  ..... This will write the firmware bootload data.
        //********************************************

        public static bool zWriteBootBlock(int block, bool advise)
        {
            // Slot 0 holds the block number and slot 1 the boot version, whether or not the block
            // carries data.
            wr(block, 0);
            wr(global.bootVersion, 1);
            // Blocks whose bootflg entry is false send only those two registers; flagged blocks
            // add the CRC and 64 data words for 67 registers in total.
            if (global.bootflg[block])
            {
                wr(global.bootcrc[block], 2);
                for (int i = 0; i < 64; i++)
                {
                    // Each data word joins two bytes, the first as the high byte: bytes 0x12 and
                    // 0x34 give 0x1234.
                    int k = global.bootload[block, i * 2];
                    k *= 256;
                    k += global.bootload[block, i * 2 + 1];
                    wr(k, i + 3);
                }
                // Block 0 passes 1600 as zCommand's last argument; every other block passes 100.
                if (block == 0)
                {
                    return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 67, 42001), advise, 1600));
                }
                else
                {
                    return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 67, 42001), advise, 100));
                }
            }
            else
            {
                return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 2, 42001), advise, 100));
            }
        }

        //********************************************
        //*** subroutine ..... zForceCoil (zz_)
        //***
        //*** summary  ..... This will write to the coil space with
        //***    specific command data.
        //********************************************

        public static bool zForceCoil(int index, bool advise)
        {
            bool done = false;
            // The addressed coil is always index + 1, whichever case matches.
            int offset = index + 1;
            // done picks the flag to send. An index with no case here, such as 11 to 15, leaves
            // done false, so a 0 is forced.
            switch (index)
            {
                case TRIP_SEQ:
                    done = control.tripSeq;
                    break;
                case CLOSE_SEQ:
                    done = control.closeSeq;
                    break;
                case REMOTE:
                    done = control.remote;
                    break;
                case LEARN_VCOR:
                    done = control.learnVCor;
                    break;
                case DISCH_INHIB:
                    done = control.inhibDsch10;
                    break;
                case ANTI_OSC:
                    done = control.inhibAntiOsc;
                    break;
                case RTN_AUTO:
                    done = control.returnAuto;
                    break;
                case DNP_CLOCK:
                    done = control.clockDNP;
                    break;
                case REWIND:
                    done = control.rewind;
                    break;
                case RESET:
                    done = control.reset;
                    break;
                case DC_TRIP: // V5 Lockout Register
                    done = control.dcTrip;
                    break;
                case FUSE_LO:
                    done = control.inhibFuseLO;
                    break;
                // Index 18 sends clrLO on lockout units but dcTrip on others.
                case CLR_LO:
                    if (global.lockoutOK()) done = control.clrLO;
                    else done = control.dcTrip;
                    break;
                case UNSOL_OK:
                    done = control.unsolOK;
                    break;
                case UNSOL_OK_O:
                    done = control.unsolOK;
                    break;
                // Index 20 always forces a 1, with no flag consulted.
                case REPROG:
                    done = true;
                    break;
            }

            modbus.function_t dword = modbus.function_t.FORCE_COIL;
            uint x = 0;
            if (done)
            {
                x = 1;
            }
            // The coil value travels in the count position of zCMD: 1 when done is true, 0
            // otherwise.
            return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(dword, x, (uint)offset), advise));
        }

        //********************************************
        //*** subroutine ..... zSetTime (zz_)
        //***
        //*** summary  ..... This simply will write date/time data into the
        //***    controller.
        //********************************************
        public static bool zSetTime(DateTime d)
        {
            int dow;
            // Weekday names map to 1 for Monday through 6 for Saturday; Sunday falls to the
            // default and becomes 7.
            switch (d.DayOfWeek.ToString())
            {
                case "Monday":
                    dow = 1;
                    break;
                case "Tuesday":
                    dow = 2;
                    break;
                case "Wednesday":
                    dow = 3;
                    break;
                case "Thursday":
                    dow = 4;
                    break;
                case "Friday":
                    dow = 5;
                    break;
                case "Saturday":
                    dow = 6;
                    break;
                default:
                    dow = 7;
                    break;
            }
            // The year is sent as year minus 2000, two digits for years 2000 to 2099.
            return zSetTime(d.Year - 2000, d.Month, d.Day, d.Hour, d.Minute, d.Second, dow);
        }

        public static bool zSetTime(
            int yr,     // 2-digit year value
            int mo,     // Month
            int da,     // Day
            int hr,     // Hour
            int mn,     // Minute
            int sc,     // Second
            int dw      // Day of Week
            )
        {
            date_time.year = yr;
            date_time.month = mo;
            date_time.day = da;
            date_time.hour = hr;
            date_time.minute = mn;
            date_time.second = sc;
            date_time.weekday = dw;
            // Writes without advising; date_time keeps these values even if the write fails.
            return zWriteDateTimeRegs(false);
        }

        //***********************
        //*** Auxiliary Functions
        //***********************

        //********************************************
        //*** subroutine ..... rs (rs_)
        //***
        //*** summary  ..... aXrSTs is an array containing
        //***     all the read register space data for
        //***     bits.  This will return the boolean result of this value.
        //********************************************
        static bool rs(int index)
        {
            // Returns bit index of the most recent status read, counted from the first bit of that
            // block, so it is only meaningful right after a successful read.
            return modbus.rdStatus[index];
        }
        //********************************************
        //*** subroutine ..... rd (rd_)
        //***
        //*** summary  ..... aXrDTs is an array containing the
        //***     read register data from the entire read block.
        //********************************************
        static int rd(int index)
        {
            // Returns register index of the most recent read, relative to the block's start
            // address; values arrive as signed ints.
            return modbus.rdData[index];
        }

        //********************************************
        //*** subroutine ..... deFloat (de_)
        //***
        //*** summary  ..... This will return a floating point number
        //***     that was read in from the readback register bank.
        //***     Floating point registers are stored in two registers
        //********************************************
        static double deFloat(int index)
        {
            byte[] buffer = new byte[4];
            // The first register is the low word and the second the high word. Both go through
            // deSign so that negative register values become their 16-bit unsigned form.
            uint w = deSign(modbus.rdData[index]);
            uint z = deSign(modbus.rdData[index + 1]);
            buffer[3] = Convert.ToByte(z >> 8);  // High byte of new word
            buffer[2] = Convert.ToByte(z & 0x00FF); // Low byte of new word
            buffer[1] = Convert.ToByte(w >> 8);  // High byte of old word
            buffer[0] = Convert.ToByte(w & 0x00FF); // Low byte of old word
            // The bytes are laid out low first, as BitConverter expects on a little-endian
            // machine. Registers 0 and 16256 (0x3F80) give 1.0.
            float x = BitConverter.ToSingle(buffer, 0);
            return Convert.ToDouble(x);
        }

        //********************************************
        //*** subroutine ..... deLong (de_)
        //***
        //*** summary  ..... This takes the data held in the read array
        //***     and re-assembles the assembles the 32-bit unsigned long
        //***     value that is split across two register spaces.
        //***     This gets the Unit Id register
        //********************************************
        static uint deLong(int index)
        {
            int z;
            int w;

            z = modbus.rdData[index];       // Low word
            w = modbus.rdData[index + 1];   // High word
            // Low word first: registers -1 and 1 give 65535 + 65536 = 131071.
            return (deSign(w) * 65536) + deSign(z);
        }

        //********************************************
        //*** subroutine ..... wr (wr_)
        //***
        //*** summary  ..... This will store one of the pieces of data that
        //***     will be sent out via modbus into the buffer, up to 200 registers.
        //********************************************
        static void wr(int v, int index)
        {
            // Positions count from the first register of the next write command, so each write
            // method restarts at index 0.
            modbus.wrData[index] = v;
        }

        //********************************************
        //*** subroutine ..... reFloat (re_)
        //***
        //*** summary  ..... This will write data into the aXsdTs array
        //***     to hold data that will be written to 2 adjacent modbus
        //***     registers.  The higher byte is written in the lower register.
        //***     This is to be used to calibrate the device's voltage range
        //***     as well as other analog data.
        //********************************************
        static void reFloat(double v, int index)
        {
            int k;

            float w = Convert.ToSingle(v);
            byte[] buffer = BitConverter.GetBytes(w);
            // The upper two bytes of the float form the word at index + 1; values above 32768 are
            // folded to negative so they fit a signed register.
            k = (buffer[3] << 8) + buffer[2];       // This converts the 4-byte array to a 2-byte integer
            if (k > 32768) k -= 65536;
            modbus.wrData[index + 1] = k;
            k = (buffer[1] << 8) + buffer[0];       // This converts the 4-byte array to a 2-byte integer
            if (k > 32768) k -= 65536;
            // The lower two bytes go to index: 1.0 stages 0 at index and 16256 at index + 1, the
            // order deFloat reads back.
            modbus.wrData[index] = k;
        }

        //********************************************
        //*** subroutine ..... reLong (re_)
        //***
        //*** summary  ..... This will write data into the aXsdTs array
        //***     to hold data that will be written to 2 adjacent modbus
        //***     registers.  The higher byte is written in the lower register.
        //***     This is to be used to write the 4-byte Unit ID.
        //********************************************
        static void reLong(long v, int index)
        {
            // Low 16 bits to index, the rest to index + 1; for a 32-bit unit ID the upper part is
            // at most 65535.
            modbus.wrData[index] = Convert.ToInt32(v & 0xFFFF);
            modbus.wrData[index + 1] = Convert.ToInt32(v >> 16);
        }

        static uint deSign(int x)
        {
            uint u;

            // Negative register values map to 65536 minus their magnitude: -1 becomes 65535 and -2
            // becomes 65534. Non-negative values pass through unchanged.
            if (x < 0)
            {
                x *= -1;
                u = Convert.ToUInt32(x);
                return (65536 - u);
            }
            else
            {
                u = Convert.ToUInt32(x);
                return u;
            }
        }

    }
}
