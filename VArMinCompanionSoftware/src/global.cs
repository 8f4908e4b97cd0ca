/*
 * Keeps the program-wide state for talking to one connected unit and moves its configuration
 * between three copies of the same structures: the vx set filled from device registers held in
 * communicate, the sx set that is edited, loaded from templates, sent back and stored, and the cx
 * set used as the reference for comparisons. Each zRead method asks communicate for a register
 * group and then its zRetrieve partner converts raw register values into vx fields, while each
 * zSend method runs its zLoad partner to copy and scale sx fields into communicate before writing.
 * zCompareImage checks cx against another image and reports differences as bit masks, both in its
 * return value and in the cmp fields. The zUpdate and zDelete methods store or remove the sx set
 * through dBase, and version helpers keyed on vxID.version decide which registers and coils a unit
 * gets. Other methods parse S19 boot files into fixed blocks, decode event records and share a
 * link-busy flag.
 */
using System;
using System.Linq;

using C1.Win.C1FlexGrid;
using System.Windows.Forms;

namespace VAr_Min_Companion_Software
{
    class global
    {
        /// <summary>
        /// Builds the dotted version text from the three constants below, padding minor and
        /// revision to two digits, so major 7, minor 15 and revision 9 give "7.15.09". The
        /// initializer may name constants declared after it because const values are fixed at
        /// compile time, not during static initialization.
        /// </summary>
        public readonly static string Version = software_version_major.ToString() + '.' + software_version_minor.ToString("D2") + '.' + software_version_rev.ToString("D2");
        public const uint software_version_major = 7;
        public const uint software_version_minor = 15;
        public const uint software_version_rev = 9;
        public const char software_version_beta = '`';
        private const string Author = "Jane Doe, John Roe";

        public static bool zalteno_mode = false;
        public static bool checked_for_zalteno_mode = false;
        public static bool bootForm = false;
        public static double phMult = 3.0;

        /// <summary>
        /// fullCurrent reports true from this value upward, and init_hxID starts from it.
        /// </summary>
        public const double VersionID = 9.06;           // version where middle pair of id locations is changed from VVVV to VVVV/10

        // some definitions to increase readability of the software 
        private const int VOLT = 0;
        /// <summary>
        /// VOLT at 0 through FUSE at 10 equal the parameter numbers kept in slot 0 of a step row,
        /// the same numbers zBuildStep, valueAdjust and zUpdateAlgorithm switch on. FUSE also sizes
        /// the middle dimension of the step arrays, so each table holds ten rows, 0 to 9.
        /// </summary>
        private const int CUR = 1;
        private const int KW = 2;
        private const int KVAR = 3;
        private const int FREQ = 4;
        private const int TEMP = 5;
        private const int DATE = 6;
        private const int TIME = 7;
        private const int DOW = 8;
        private const int VCOR = 9;
        private const int FUSE = 10;

        /// <summary>
        /// PARM through FALS number the first five slots of a step row (parameter, condition,
        /// value, if-true action, if-false action) and INCL the sixth, the flag that marks a row as
        /// in use; the methods below index these slots with the bare numbers 0 to 5.
        /// </summary>
        private const int PARM = 0;
        private const int OPER = 1;
        private const int VALU = 2;
        private const int TRUE = 3;
        private const int FALS = 4;

        private const int INCL = 5;

        // definitions used for Line-Part-Current-Sensors
        private const int LP_RATIO = 60;
        private const int LP_FILT = 65;
        /// <summary>
        /// zRetrieveElectrical maps each pair of phase-shift codes to one sensor kind: the LIND
        /// pair to lpcs 1 with phaseShift 0, the FP7A pair to lpcs 2 with 90, the FP1A pair to lpcs
        /// 3 with 104, and the _PS90 member of each pair marks a phase-to-phase setting.
        /// zLoadElectrical rebuilds the harmonic codes as 65 plus phaseShift, minus 90 for
        /// phase-to-phase, so 90 gives 155 or 65 and 104 gives 169 or 79, matching these pairs.
        /// </summary>
        private const int LIND_PS = 0;
        private const int LIND_PS90 = 90;
        private const int FP7A_PS = 155;
        private const int FP7A_PS90 = 65;
        private const int FP1A_PS = 169;
        private const int FP1A_PS90 = 79;

        // data collection definitions
        public const int ANALOGS = 27;
        /// <summary>
        /// ANALOGS and DEADBANDS are both 27 and BINARIES is 12, while the per-set arrays further
        /// down are sized with the literals 27 and 12, so these constants and those sizes have to
        /// stay equal.
        /// </summary>
        public const int BINARIES = 12;
        public const int DEADBANDS = 27;         // the number of analogs and the number of deadbands
        public static mdiVArMin mdv;

        public const int MAX_GRF = 30720;             /// 4096 * 7.5
        /// <summary>
        /// Parallel arrays, all MAX_GRF long and sharing one index with dtRep, so a given position
        /// holds the values that belong to the same sample.
        /// </summary>
        public static DateTime[] dtRep = new DateTime[MAX_GRF];
        public static double[] kvRep = new double[MAX_GRF];
        public static double[] voltRep = new double[MAX_GRF];
        public static double[] curRep = new double[MAX_GRF];
        public static double[] kwRep = new double[MAX_GRF];
        public static double[] kvarRep = new double[MAX_GRF];
        public static double[] kvaRep = new double[MAX_GRF];
        public static double[] kw3Rep = new double[MAX_GRF];
        public static double[] kvar3Rep = new double[MAX_GRF];
        public static double[] kva3Rep = new double[MAX_GRF];
        public static double[] pfRep = new double[MAX_GRF];
        public static double[] leadRep = new double[MAX_GRF];
        public static double[] tempRep = new double[MAX_GRF];
        public static double[] stRep = new double[MAX_GRF];
        public static double[] modeRep = new double[MAX_GRF];
        public static double[] loRep = new double[MAX_GRF];
        public static int countRep = 0;
        public static int id_xfer = 0;

        public static string inputBox = "";
        public static string inputAnswer = "";
        /// <summary>
        /// Set while a link exchange is running; zHoldLink waits for it to clear and clears it
        /// again when its own exchange ends.
        /// </summary>
        public static bool comBusy = false;

        /// <summary>
        /// Waits until no one else uses the link, then holds it (comBusy) for the exchange and
        /// releases it on every path, an exception included, so polling never stops for good.
        /// </summary>
        public static T zHoldLink<T>(Func<T> exchange)
        {
            // Polls every 2 ms instead of blocking on a lock, so a caller waits for as long as
            // another exchange keeps the flag set.
            while (comBusy == true)
            {
                System.Threading.Thread.Sleep(2);
            }
            comBusy = true;
            try
            {
                return exchange();
            }
            finally
            {
                comBusy = false;
            }
        }

        /// <summary>
        /// Adapter for exchanges that return nothing: the action is wrapped in a function returning
        /// true and that value is dropped, so both overloads share the same wait, hold and release
        /// path.
        /// </summary>
        public static void zHoldLink(Action exchange)
        {
            zHoldLink(() => { exchange(); return true; });
        }

        /// <summary>
        /// Starts true and is cleared by zCheckRead whenever a lookup finds no entry, so after a
        /// batch of reads it tells whether every key was present; nothing in this class sets it
        /// back to true.
        /// </summary>
        public static bool flgImport = true;
        public struct import
        {
            public string desc;
            public string value;
        };

        /// <summary>
        /// Fixed table of 256 description/value pairs; only the first impcnt entries count, and
        /// zCheckRead scans just those.
        /// </summary>
        public static import[] imp = new import[256];
        public static int impcnt = 0;

        public static bool new_config = false;
        public static bool connected = false;
        public static bool responding = false;
        /// <summary>
        /// Set by zReadParms: true after a full parameter read succeeds, false after one fails.
        /// </summary>
        public static bool valid_data = false;


        // Variables that are used to keep track of the electrical parameters
        // they get changed on read-vars and used to build the form
        public static int[] pElec = new int[7];
        // Variables that are used to keep track of the control parameters
        public static int[] pParm = new int[6];
        // Variables that are used to keep track of the algorithm steps
        public static int[,,] sxStep = new int[2,FUSE,6];
        /// <summary>
        /// Same [table, row, slot] layout as sxStep: table 0 or 1, rows 0 to 9, and slots 0 to 4
        /// for parameter, condition, scaled value, if-true and if-false with slot 5 as the in-use
        /// flag. Values in slot 2 are integers scaled by valueAdjust, e.g. 1205 for a voltage of
        /// 120.5.
        /// </summary>
        public static int[,,] cxStep = new int[2,FUSE,6];
        public static int[,,] vxStep = new int[2,FUSE,6];
        /// <summary>
        /// Per-table step counts as read by zLoadTemplate; they describe the last template loaded,
        /// not the unit.
        /// </summary>
        public static int[] steps = new int[2];

        /// <summary>
        /// zSendWizard sets wizardWrite after a successful write; nothing in this class clears it.
        /// </summary>
        public static bool wizardWrite = false;
        public static bool wizardBuild = false;

        // results of the last image compare
        public static int cmpID = 0;
        /// <summary>
        /// zCompareImage and its helpers rewrite these: cmpElectrical, cmpTiming, cmpRack,
        /// cmpWizard and cmpScada hold one bit per differing field, cmpDeadband, cmpAnalog and
        /// cmpBinary one bit per array index, cmpAlgorithm one bit per step row in each table, and
        /// cmpHoliday is just 1 when any holiday differs.
        /// </summary>
        public static int cmpElectrical = 0;
        public static int cmpTiming = 0;
        public static int cmpRack = 0;
        public static int cmpWizard = 0;
        public static int cmpHoliday = 0;
        public static int[] cmpAlgorithm = new int[2];
        public static int cmpScada = 0;
        public static int cmpDeadband = 0;
        public static int cmpAnalog = 0;
        public static int cmpBinary = 0;

        /// <summary>
        /// Electrical settings in engineering units. nosensor is derived from lpcsAmps_Volt being
        /// zero; zCompareElectrical ignores nosensor, hystOn and hystOff, and zLoadElectrical
        /// writes none of them, nor lpcs, back to the registers.
        /// </summary>
        public struct hElectrical
        {
            public int primary;
            public int secondary;
            public bool nosensor;
            public int frequency;
            public bool sensor;
            public int lpcs;
            public int lpcsMaxCur;
            public int lpcsAmps_Volt;
            public int phaseShift;
            public bool harmonicComp;
            public int powerFlow;
            public double ctRatio;
            public double hystOn;
            public double hystOff;
            public bool learn;
            public bool phase_phase;
            public double thd_thresh;
        };

        /// <summary>
        /// Each structure exists in three copies: vx is filled from the unit by the zRetrieve
        /// methods, sx is what zLoad methods send, templates fill and the database stores, and cx
        /// is the reference that zCompareImage checks against.
        /// </summary>
        public static hElectrical sxElectrical;
        public static hElectrical cxElectrical;
        public static hElectrical vxElectrical;

        /// <summary>
        /// dlyTripVolt and dlyTripFreq hold the register value divided by 10, so a register value
        /// of 25 becomes 2.5; the integer fields are register values unchanged, and antiOscInhib
        /// holds the inverse of the control flag inhibAntiOsc.
        /// </summary>
        public struct hTiming
        {
            public int dlyClose;
            public int dlyOpen;
            public double dlyTripVolt;
            public double dlyTripFreq;
            public int swOperate;
            public int tempLag;
            public int fallBack;
            public bool disChargeInhib;
            public bool antiOscInhib;
            public int antiOscTime;
            public int antiOscMax;
            public bool returnToAuto;
            public int dlyCloseMult;
            public int dlyOpenMult;
        };

        public static hTiming sxTiming;
        public static hTiming cxTiming;
        public static hTiming vxTiming;

        /// <summary>
        /// controlOn and controlWith are plain ints, so the nested enums only name their values.
        /// vOvride and vUndride are register values divided by 10, so 1260 becomes 126.0, while the
        /// time and temperature limits are copied unscaled.
        /// </summary>
        public struct hWizard
        {
            public enum CONTROLON { Current = 0, Time = 1, Temperature = 2, TimeTemp = 3, Voltage = 4, FastVoltage = 5 }
            public enum CONTROLWITH { DayOfWeek = 1, Voltage = 2, VoltageDow = 3 }
            public int controlOn;
            public int controlWith;
            public double vOvride;
            public double vUndride;
            public int capVal;
            public int kvarClose;
            public double timeLow;
            public double timeHigh;
            public double tempHigh;
            public double tempLow;
            public bool relayingVoltage;
            public bool relayingFrequency;
            public bool lpcsPosition;
        };

        public static hWizard sxWizard;
        public static hWizard cxWizard;
        public static hWizard vxWizard;

        /// <summary>
        /// switchSense and neutSense are plain ints; SWITCH and NEUT name values for them but the
        /// struct does not restrict what is stored.
        /// </summary>
        public struct hRack
        {
            public enum SWITCH { Open = 1, Close = 2, Both = 3 }
            public enum NEUT { Ct = 1, Pt = 2 }
            public int neutRatio;
            public int neutThresh;
            public int switchSense;
            public int neutSense;
            public bool dcTrip;
            public bool fuseLockoutInh;
        };
        
        public static hRack sxRack;
        public static hRack cxRack;
        public static hRack vxRack;

        /// using a shared deadband structure
        public static double[] sxDeadband = new double[27];
        /// <summary>
        /// Deadband entries follow the column order in zUpdateDeadbands, e.g. 0 voltage, 1 vcor, 9
        /// frequency, 17 to 19 va to vc; zRetrieveScada divides some of them by 10 or 100, so these
        /// arrays hold scaled values.
        /// </summary>
        public static double[] cxDeadband = new double[27];
        public static double[] vxDeadband = new double[27];

        /// using shared anolog and binary mappings
        public static int[] sxAnalog = new int[27];
        /// <summary>
        /// Each map slot holds the number read from the unit's map registers; zUpdateAI_Map and
        /// zUpdateBI_Map invert this relation when storing it.
        /// </summary>
        public static int[] cxAnalog = new int[27];
        public static int[] vxAnalog = new int[27];
        public static int[] sxBinary = new int[12];
        public static int[] cxBinary = new int[12];
        public static int[] vxBinary = new int[12];

        /// <summary>
        /// Plain copy of the SCADA register fields; urbeActive is taken from a control flag or a
        /// binary flag depending on lockoutOK for the unit's version.
        /// </summary>
        public struct hScada
        {
            public int modbusAddr;
            public int modbusBaud;
            public int dnpAddr;
            public int dnpBaud;
            public bool dnpClock;
            public bool urbeActive;
            public int urbeAddr;
            public int urbeNotify;
            public int urbeRetry;
            public int urbeMinEv;
            public int rbeBIclass;
            public int rbeAIclass;
        };

        /// Shared holidays and shared scada
        public static hHoliday[] sxHoliday = new hHoliday[50];
        /// <summary>
        /// Fifty holiday slots per set. A slot with month or day at or below zero ends the list for
        /// zUpdateHolidays, and zLoadTemplate zeroes every slot after the last one it parses.
        /// </summary>
        public static hHoliday[] cxHoliday = new hHoliday[50];
        public static hHoliday[] vxHoliday = new hHoliday[50];
        public static hScada sxScada;
        public static hScada cxScada;
        public static hScada vxScada;

        /// <summary>
        /// version is a double compared directly with thresholds such as 8.17 and 9.06 by the
        /// version helpers; id is kept as text and converted to a number when sent or stored.
        /// </summary>
        public struct hID
        {
            public string id;
            public double version;
            public string revCode;
        };

        public static hID sxID;
        public static hID cxID;
        public static hID vxID;

        /// <summary>
        /// Filled by zRetrieveEvents: date and time are text built from two-digit fields, and valid
        /// tells whether each of those fields was in range.
        /// </summary>
        public struct Event
        {
            public string date;
            public string time;
            public string opEvent;
            public bool valid;
        }
        
        /// <summary>
        /// zCompareImage compares holidays as whole values through Equals, so a change in any of
        /// the four fields, dow included, counts as a difference.
        /// </summary>
        public struct hHoliday
        {
            public int year;
            public int month;
            public int day;
            public int dow;
        };


        /// <summary>
        /// Sized 500, but zRetrieveEvents fills at most 240 entries, or 32 on units where
        /// fallbackOK fails; entries past that keep whatever they held.
        /// </summary>
        public static Event[] events = new Event[500];


        // This is the max addr value of the params of BOOT and APPL areas
        // Change for 6.50 and above.
        public const int BOOT_BKS = 640;

        // These are for the Flash Programming section
        /// boot_current is an array that holds the current booload
        /// boot_checksum is an array that hold the checksum of the boot load
        public static byte[,] bootload = new byte[BOOT_BKS, 128];
        /// <summary>
        /// bootload holds BOOT_BKS blocks of 128 bytes, 81,920 bytes in all, and zGetS19 resets
        /// every byte to 0xFF before parsing; bootflg marks each block an S2 record wrote into, and
        /// bootcrc holds one byte-swapped CRC per block.
        /// </summary>
        public static bool[] bootflg = new bool[BOOT_BKS];
        public static int[] bootcrc = new int[BOOT_BKS];
        public static int bootVersion = 0;
        /// <summary>
        /// Set by zGetS19: checksum is the low 16 bits of the sum of every block byte, 0xFF fill
        /// included, and block_count counts the blocks holding at least one byte other than 0xFF.
        /// </summary>
        public static int checksum = 0;
        public static int block_count = 0;

        /// <summary>
        /// tss3 is a label object whose Text zReadParms clears when a read fails, so it has to be
        /// assigned before that path runs; tss0 to tss2 are plain status strings.
        /// </summary>
        public static ToolStripStatusLabel tss3;
        public static string tss0 = "";
        public static string tss1 = "";
        public static string tss2 = "";

        /// <summary>
        /// Set by zReadMenu when a successful read was asked to restart the form; nothing in this
        /// class clears it.
        /// </summary>
        public static bool formStart = false;
        public static bool userOff = false;

        /// initialize the config id in a 
        public static double init_hxID = VersionID;
        public static string init_hxRev = "0";
        public static string idHold = null;

        /// <summary>
        /// The parameterless version helpers test the connected unit by passing vxID.version, or
        /// vxID.revCode for dtxThis, so they only give meaningful answers once vxID has been read.
        /// </summary>
        public static bool vt2This()
        {
            return vt2This(vxID.version);
        }

        public static bool dtxThis()
        {
            return dtxThis(vxID.revCode);
        }

        public static bool passOK()
        {
            return passOK(vxID.version);
        }

        public static bool neutOK()
        {
            return neutOK(vxID.version);
        }

        public static bool acdcOK()
        {
            return acdcOK(vxID.version);
        }

        public static bool lockoutOK()
        {
            return lockoutOK(vxID.version);
        }

        public static bool fallbackOK()
        {
            return fallbackOK(vxID.version);
        }

        public static bool unsolicitedOK()
        {
            return unsolicitedOK(vxID.version);
        }

        public static bool threePhaseThis()
        {
            return threePhaseThis(vxID.version);
        }

        public static bool threePhaseUnit()
        {
            return threePhaseUnit(vxID.version);
        }

        public static bool fullCurrent()
        {
            return fullCurrent(vxID.version);
        }

        public static bool fullCurrent(double ver)
        {
            if (ver < VersionID)
                return false;
            return true;
        }

        /// <summary>
        /// True from 8.2 up to but not including 8.3, false from 8.3 up to 8.4, and true from 8.4
        /// on; e.g. 8.25 gives true, 8.35 false and 8.4 true. The ver &gt; 9.0 test only returns
        /// early, since 9.0 itself reaches the final return true anyway.
        /// </summary>
        public static bool lockoutOK(double ver)
        {
            if (ver < 8.2)
                return false;
            if (ver > 9.0)
                return true;
            // ..
            // This is because we skip 8.3 -> 8.5
            if (ver >= 8.2 && ver < 8.3)  
                return true;
            if (ver < 8.4)
                return false;
            return true;
        }

        /// <summary>
        /// True from 9.0 on; zRetrieveWizard, zReadEvents and zRetrieveEvents use it to pick the
        /// newer register layout.
        /// </summary>
        public static bool fallbackOK(double ver)
        {
            if (ver >= 9.0)
                return true;
            return false;
        }

        /// <summary>
        /// True from 8.17 up to but not including 8.3, and again from 8.37 on; e.g. 8.2 gives true,
        /// 8.33 false and 8.4 true.
        /// </summary>
        public static bool unsolicitedOK(double ver)
        {
            if (ver < 8.17)
                return false;
            if (ver >= 8.17 && ver < 8.3)
                return true;
            if (ver < 8.37)
                return false;
            return true;
        }

        /// <summary>
        /// True only inside the band from 8.5 up to but not including 8.7; neutOK and acdcOK refuse
        /// every version in this band.
        /// </summary>
        public static bool vt2This(double ver)
        {
            if (ver < 8.5)
                return false;
            if (ver >= 8.7)
                return false;
            return true;
        }

        /// <summary>
        /// Compares revCode as text with "4"; a null revCode gives false.
        /// </summary>
        public static bool dtxThis(string revCode)
        {
            if (revCode == "4")
                return true;

            return false;
        }

        public static bool passOK(double ver)
        {
            if (ver < 8.12)
                return false;
            return true;
        }

        /// <summary>
        /// Needs 8.16 or later and a version outside the vt2This band, so 8.6 gives false while
        /// 8.16 and 8.7 give true.
        /// </summary>
        public static bool neutOK(double ver)
        {
            if (vt2This(ver))
                return false;
            if (ver < 8.16)
                return false;
            return true;
        }

        /// <summary>
        /// Same rule as neutOK plus a dtxThis test; that test uses the parameterless form, so it
        /// reads the connected unit's vxID.revCode whatever ver is passed in.
        /// </summary>
        public static bool acdcOK(double ver)
        {
            if (vt2This(ver))
                return false;
            if (dtxThis())
                return false;
            if (ver < 8.16)
                return false;
            return true;
        }
        /// <summary>
        /// Needs both a version that threePhaseUnit accepts and the unit's binary threePh flag; the
        /// flag is read from communicate, not derived from ver.
        /// </summary>
        public static bool threePhaseThis(double ver)
        {
            if ((global.threePhaseUnit(ver)) && (communicate.binary.threePh))
                return true;
            return false;
        }

        /// <summary>
        /// True from 9.0 on and inside the band from 8.3 up to but not including 8.5; e.g. 8.4
        /// gives true and 8.6 false.
        /// </summary>
        public static bool threePhaseUnit(double ver)
        {
            if (ver >= 9.0)
            {
                return true;
            }
            if ((ver >= 8.3) && (ver < 8.5))
                return true;
            return false;
        }

        /// <summary>
        /// Compares the cx set with the given image and returns a mask of differing sections: 0x01
        /// id, 0x02 electrical, 0x04 timing, 0x08 rack, 0x10 wizard, 0x20 algorithm, 0x40 holidays,
        /// 0x80 SCADA, 0x100 deadbands, 0x200 analog map, 0x400 binary map, plus 0x4000 when cx has
        /// the higher version and 0x8000 when it has the lower. It also resets and refills every
        /// cmp field, so those fields are only current after this call. Example: equal versions
        /// with only the id and one deadband differing give 0x101; a full match gives 0.
        /// </summary>
        public static int zCompareImage(hID cpID, hElectrical cpElectrical,
                                        hTiming cpTiming, hRack cpRack, hWizard cpWizard,
                                        int[,,] cpStep, hHoliday[] cpHoliday, hScada cpScada,
                                        double[] cpDeadband, int[] cpAnalog, int[] cpBinary)
        {
            int retval = 0;

            if (cxID.version > cpID.version)
                retval |= 0x4000;
            if (cxID.version < cpID.version)
                retval |= 0x8000;

            // cmpID receives the running mask, so besides 0x01 it also carries the 0x4000 or
            // 0x8000 bit when the versions differ.
            cmpID = 0;
            if (cxID.id != cpID.id)
            {
                retval |= 0x01;
                cmpID = retval;
            }

            if (zCompareElectrical(cpElectrical) == false)
            {
                retval |= 0x02;
            }
            if (zCompareTiming(cpTiming) == false)
            {
                retval |= 0x04;
            }
            if (zCompareRack(cpRack) == false)
            {
                retval |= 0x08;
            }
            if (zCompareWizard(cpWizard) == false)
            {
                retval |= 0x10;
            }
            // cmpAlgorithm gets one bit per step row, bit 0 for row 0; e.g. a difference anywhere
            // in row 3 of table 1 sets cmpAlgorithm[1] to 0x08 and adds 0x20 to the result. All
            // six slots are compared, the in-use flag included.
            for (int z = 0; z < 2; z++)
            {
                cmpAlgorithm[z] = 0;
                int zb = 1;
                for (int y = 0; y < FUSE; y++)
                {
                    for (int x = 0; x < 6; x++)
                    {
                        if (cxStep[z, y, x] != cpStep[z, y, x])
                        {
                            retval |= 0x20;
                            cmpAlgorithm[z] |= zb;
                        }
                    }
                    zb <<= 1;
                }
            }
            cmpHoliday = 0;
            for (int y = 0; y < 50; y++)
            {
                // Equals on the struct compares all four fields by value; cmpHoliday only records
                // that some slot differs, not which one.
                if (cxHoliday[y].Equals(cpHoliday[y]) == false)
                {
                    cmpHoliday = 1;
                    retval |= 0x40;
                }
            }
            if (zCompareScada(cpScada) == false)
            {
                retval |= 0x80;
            }

            int zb2;
            cmpDeadband = 0;
            zb2 = 1;
            // One bit per deadband index, up to bit 26 for 27 entries, which still fits in an int.
            // The doubles are compared exactly, so values that differ only by rounding count as
            // changed.
            for (int x = 0; x < DEADBANDS; x++)
            {
                if (cxDeadband[x] != cpDeadband[x])
                {
                    cmpDeadband |= zb2;
                    retval |= 0x100;
                }
                zb2 <<= 1;
            }

            cmpAnalog = 0;
            zb2 = 1;
            for (int x = 0; x < ANALOGS; x++)
            {
                if (cxAnalog[x] != cpAnalog[x])
                {
                    cmpAnalog |= zb2;
                    retval |= 0x200;
                }
                zb2 <<= 1;
            }

            cmpBinary = 0;
            zb2 = 1;
            for (int x = 0; x < BINARIES; x++)
            {
                if (cxBinary[x] != cpBinary[x])
                {
                    cmpBinary |= zb2;
                    retval |= 0x400;
                }
                zb2 <<= 1;
            }
            return retval;
        }

        /// <summary>
        /// Hands the vx set to zCopyToScratch, so the sx set becomes a copy of what was last read
        /// from the unit and later edits and sends start from it.
        /// </summary>
        public static bool zCopyFromVArMin()
        {
            return zCopyToScratch(vxID, vxElectrical, vxTiming, vxRack, vxWizard, vxStep,
                                  vxHoliday, vxScada, vxDeadband, vxAnalog, vxBinary);
        }

        /// <summary>
        /// Copies the vx set into caller-supplied storage. Struct parameters receive value copies,
        /// while the array parameters must already exist at full size ([2,10,6], 50, 27, 27, 12)
        /// because only their elements are written; the ref on the arrays is not used to replace
        /// them.
        /// </summary>
        public static bool zCopyFromVArMin(ref hID cpID, ref hElectrical cpElectrical,
                                           ref hTiming cpTiming, ref hRack cpRack, ref hWizard cpWizard,
                                           ref int[,,] cpStep, ref hHoliday[] cpHoliday, ref hScada cpScada,
                                           ref double[] cpDeadband, ref int[] cpAnalog, ref int[] cpBinary)
        {
            // copy VArMin structures to the arguments
            cpID = vxID;
            cpElectrical = vxElectrical;
            cpTiming = vxTiming;
            cpRack = vxRack;
            cpWizard = vxWizard;
            for (int x = 0; x < 2; x++)
            {
                for (int y = 0; y < FUSE; y++)
                {
                    for (int z = 0; z < 6; z++)
                    {
                        cpStep[x,y,z] = vxStep[x,y,z];
                    }
                }
            }

            for (int y = 0; y < 50; y++)
            {
                cpHoliday[y] = vxHoliday[y];
            }
            cpScada = vxScada;
            for (int y = 0; y < DEADBANDS; y++)
            {
                cpDeadband[y] = vxDeadband[y];
                // The analog map is copied in the deadband loop, which relies on ANALOGS being
                // equal to DEADBANDS.
                cpAnalog[y] = vxAnalog[y];
            }
            for (int y = 0; y < BINARIES; y++)
            {
                cpBinary[y] = vxBinary[y];
            }
            return true;
        }

        /// <summary>
        /// Same copy as the ref form of zCopyFromVArMin but taken from the sx set, giving callers a
        /// snapshot of the edited configuration; the three map arrays are passed by value because
        /// only their elements change.
        /// </summary>
        public static bool zCopyToImage(ref hID cpID, ref hElectrical cpElectrical,
                                  ref hTiming cpTiming, ref hRack cpRack, ref hWizard cpWizard,
                                  ref int[,,] cpStep, ref hHoliday[] cpHoliday, ref hScada cpScada,
                                  double[] cpDeadband, int[] cpAnalog, int[] cpBinary)
        {
            // copy structure from VArMin argument section to given structure
            cpID = sxID;
            cpElectrical = sxElectrical;
            cpTiming = sxTiming;
            cpRack = sxRack;
            cpWizard = sxWizard;
            for (int x = 0; x < 2; x++)
            {
                for (int y = 0; y < FUSE; y++)
                {
                    for (int z = 0; z < 6; z++)
                    {
                        cpStep[x, y, z] = sxStep[x, y, z];
                    }
                }
            }

            for (int y = 0; y < 50; y++)
            {
                cpHoliday[y] = sxHoliday[y];
            }
            cpScada = sxScada;
            for (int y = 0; y < DEADBANDS; y++)
            {
                cpDeadband[y] = sxDeadband[y];
                cpAnalog[y] = sxAnalog[y];
            }
            for (int y = 0; y < BINARIES; y++)
            {
                cpBinary[y] = sxBinary[y];
            }
            return true;
        }

        /// <summary>
        /// Overwrites every part of the sx set with the given image. The sx arrays keep their own
        /// storage and receive element copies, so later changes to the caller's arrays do not reach
        /// sx. Returns true in every case.
        /// </summary>
        public static bool zCopyToScratch(hID cpID, hElectrical cpElectrical, 
                                          hTiming cpTiming, hRack cpRack, hWizard cpWizard, 
                                          int[,,] cpStep, hHoliday[] cpHoliday, hScada cpScada,
                                          double[] cpDeadband, int[] cpAnalog, int[] cpBinary)
        {
            sxID = cpID;
            sxElectrical = cpElectrical;
            sxTiming = cpTiming;
            sxRack = cpRack;
            sxWizard = cpWizard;
            for (int x = 0; x < 2; x++)
            {
                for (int y = 0; y < FUSE; y++)
                {
                    for (int z = 0; z < 6; z++)
                    {
                        sxStep[x, y, z] = cpStep[x, y, z];
                    }
                }
            }

            for (int y = 0; y < 50; y++)
            {
                sxHoliday[y] = cpHoliday[y];
            }
            sxScada = cpScada;
            for (int y = 0; y < DEADBANDS; y++)
            {
                sxDeadband[y] = cpDeadband[y];
                sxAnalog[y] = cpAnalog[y];
            }
            for (int y = 0; y < BINARIES; y++)
            {
                sxBinary[y] = cpBinary[y];
            }
            return true;
        }

        /// <summary>
        /// Makes the cx set a copy of the vx set, so a following zCompareImage compares the last
        /// reading from the unit against another image.
        /// </summary>
        public static bool zCopyVArMinToCompare()
        {
            // copy structure from VArMin argument section to scratch structure
            cxID = vxID;
            cxElectrical = vxElectrical;
            cxTiming = vxTiming;
            cxRack = vxRack;
            cxWizard = vxWizard;
            for (int x = 0; x < 2; x++)
            {
                for (int y = 0; y < FUSE; y++)
                {
                    for (int z = 0; z < 6; z++)
                    {
                        cxStep[x,y,z] = vxStep[x, y, z];
                    }
                }
            }
            for (int y = 0; y < 50; y++)
            {
                cxHoliday[y] = vxHoliday[y];
            }
            cxScada = vxScada;
            for (int y = 0; y < DEADBANDS; y++)
            {
                cxDeadband[y] = vxDeadband[y];
                cxAnalog[y] = vxAnalog[y];
            }
            for (int y = 0; y < BINARIES; y++)
            {
                cxBinary[y] = vxBinary[y];
            }
            return true;
        }

        /// <summary>
        /// Sets one cmpElectrical bit per differing field, 0x01 for primary up to 0x2000 for
        /// thd_thresh, and returns true only when no bit is set; nosensor, hystOn and hystOff are
        /// left out of the check.
        /// </summary>
        private static bool zCompareElectrical(hElectrical cpElectrical)
        {
            cmpElectrical = 0;
            if (cxElectrical.primary != cpElectrical.primary)
                cmpElectrical |= 0x01;
            if (cxElectrical.secondary != cpElectrical.secondary)
                cmpElectrical |= 0x02;
            if (cxElectrical.frequency != cpElectrical.frequency)
                cmpElectrical |= 0x04;
            if (cxElectrical.sensor != cpElectrical.sensor)
                cmpElectrical |= 0x08;
            if (cxElectrical.ctRatio != cpElectrical.ctRatio)
                cmpElectrical |= 0x10;
            if (cxElectrical.lpcs != cpElectrical.lpcs)
                cmpElectrical |= 0x20;
            if (cxElectrical.lpcsMaxCur != cpElectrical.lpcsMaxCur)
                cmpElectrical |= 0x40;
            if (cxElectrical.lpcsAmps_Volt != cpElectrical.lpcsAmps_Volt)
                cmpElectrical |= 0x80;
            if (cxElectrical.phaseShift != cpElectrical.phaseShift)
                cmpElectrical |= 0x100;
            if (cxElectrical.harmonicComp != cpElectrical.harmonicComp)
                cmpElectrical |= 0x200;
            if (cxElectrical.powerFlow != cpElectrical.powerFlow)
                cmpElectrical |= 0x400;
            if (cxElectrical.phase_phase != cpElectrical.phase_phase)
                cmpElectrical |= 0x0800;
            if (cxElectrical.learn != cpElectrical.learn)
                cmpElectrical |= 0x1000;
            if (cxElectrical.thd_thresh != cpElectrical.thd_thresh)
                cmpElectrical |= 0x2000;

            if (cmpElectrical == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Covers all fourteen timing fields with bits 0x01 to 0x2000; the two trip delays are
        /// doubles and are compared exactly.
        /// </summary>
        private static bool zCompareTiming(hTiming cpTiming)
        {
            cmpTiming = 0;
            if (cxTiming.disChargeInhib != cpTiming.disChargeInhib)
                cmpTiming |= 0x01;
            if (cxTiming.returnToAuto != cpTiming.returnToAuto)
                cmpTiming |= 0x02;
            if (cxTiming.antiOscInhib != cpTiming.antiOscInhib)
                cmpTiming |= 0x04;
            if (cxTiming.antiOscTime != cpTiming.antiOscTime)
                cmpTiming |= 0x08;
            if (cxTiming.antiOscMax != cpTiming.antiOscMax)
                cmpTiming |= 0x10;
            if (cxTiming.swOperate != cpTiming.swOperate)
                cmpTiming |= 0x20;
            if (cxTiming.dlyClose != cpTiming.dlyClose)
                cmpTiming |= 0x40;
            if (cxTiming.dlyOpen != cpTiming.dlyOpen)
                cmpTiming |= 0x80;
            if (cxTiming.dlyTripVolt != cpTiming.dlyTripVolt)
                cmpTiming |= 0x100;
            if (cxTiming.dlyTripFreq != cpTiming.dlyTripFreq)
                cmpTiming |= 0x200;
            if (cxTiming.dlyCloseMult != cpTiming.dlyCloseMult)
                cmpTiming |= 0x400;
            if (cxTiming.dlyOpenMult != cpTiming.dlyOpenMult)
                cmpTiming |= 0x0800;
            if (cxTiming.tempLag != cpTiming.tempLag)
                cmpTiming |= 0x1000;
            if (cxTiming.fallBack != cpTiming.fallBack)
                cmpTiming |= 0x2000;
            if (cmpTiming == 0)
                return true;
            return false;
        }

        /// <summary>
        /// relayingVoltage and relayingFrequency share bit 0x400, so the mask cannot tell which of
        /// the two changed.
        /// </summary>
        private static bool zCompareWizard(hWizard cpWizard)
        {
            cmpWizard = 0;
            if (cxWizard.controlOn != cpWizard.controlOn)
                cmpWizard |= 0x01;
            if (cxWizard.controlWith != cpWizard.controlWith)
                cmpWizard |= 0x02;
            if (cxWizard.vUndride != cpWizard.vUndride)
                cmpWizard |= 0x04;
            if (cxWizard.vOvride != cpWizard.vOvride)
                cmpWizard |= 0x08;
            if (cxWizard.capVal != cpWizard.capVal)
                cmpWizard |= 0x10;
            if (cxWizard.kvarClose != cpWizard.kvarClose)
                cmpWizard |= 0x20;
            if (cxWizard.timeLow != cpWizard.timeLow)
                cmpWizard |= 0x40;
            if (cxWizard.timeHigh != cpWizard.timeHigh)
                cmpWizard |= 0x80;
            if (cxWizard.tempHigh != cpWizard.tempHigh)
                cmpWizard |= 0x100;
            if (cxWizard.tempLow != cpWizard.tempLow)
                cmpWizard |= 0x200;
            if (cxWizard.relayingVoltage != cpWizard.relayingVoltage || cxWizard.relayingFrequency != cpWizard.relayingFrequency)
                cmpWizard |= 0x400;
            if (cxWizard.lpcsPosition != cpWizard.lpcsPosition)
                cmpWizard |= 0x0800;
            if (cmpWizard == 0)
                return true;
            return false;
        }

        /// <summary>
        /// One bit per rack field, 0x01 neutRatio up to 0x20 fuseLockoutInh; returns true only when
        /// all six match.
        /// </summary>
        private static bool zCompareRack(hRack cpRack)
        {
            cmpRack = 0;
            if (cxRack.neutRatio != cpRack.neutRatio)
                cmpRack |= 0x01;
            if (cxRack.neutThresh != cpRack.neutThresh)
                cmpRack |= 0x02;
            if (cxRack.switchSense != cpRack.switchSense)
                cmpRack |= 0x04;
            if (cxRack.neutSense != cpRack.neutSense)
                cmpRack |= 0x08;
            if (cxRack.dcTrip != cpRack.dcTrip)
                cmpRack |= 0x10;
            if (cxRack.fuseLockoutInh != cpRack.fuseLockoutInh)
                cmpRack |= 0x20;
            if (cmpRack == 0)
                return true;
            return false;
        }

        /// <summary>
        /// One bit per SCADA field, 0x01 modbusAddr up to 0x800 rbeAIclass; returns true only when
        /// all twelve match.
        /// </summary>
        private static bool zCompareScada(hScada cpScada)
        {
            cmpScada = 0;
            if (cxScada.modbusAddr != cpScada.modbusAddr)
                cmpScada |= 0x01;
            if (cxScada.modbusBaud != cpScada.modbusBaud)
                cmpScada |= 0x02;
            if (cxScada.dnpAddr != cpScada.dnpAddr)
                cmpScada |= 0x04;
            if (cxScada.dnpBaud != cpScada.dnpBaud)
                cmpScada |= 0x08;
            if (cxScada.dnpClock != cpScada.dnpClock)
                cmpScada |= 0x10;
            if (cxScada.urbeActive != cpScada.urbeActive)
                cmpScada |= 0x020;
            if (cxScada.urbeAddr != cpScada.urbeAddr)
                cmpScada |= 0x040;
            if (cxScada.urbeNotify != cpScada.urbeNotify)
                cmpScada |= 0x080;
            if (cxScada.urbeRetry != cpScada.urbeRetry)
                cmpScada |= 0x100;
            if (cxScada.urbeMinEv != cpScada.urbeMinEv)
                cmpScada |= 0x200;
            if (cxScada.rbeBIclass != cpScada.rbeBIclass)
                cmpScada |= 0x400;
            if (cxScada.rbeAIclass != cpScada.rbeAIclass)
                cmpScada |= 0x0800;
            if (cmpScada == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Reads a template text file, one value per line, into the sx set and returns 1 on
        /// success, 0 when the file does not exist, -2 when it cannot be opened and -1 when a line
        /// fails to convert or parsing throws. Fields are assigned as they are read, so after -1
        /// the sx set keeps every value parsed before the failing line. A file that ends early does
        /// not always fail, since Convert turns a missing line into 0 or false; it fails once a
        /// step or holiday line is split. sxID, SCADA, deadbands and maps are left as they were.
        /// </summary>
        public static int zLoadTemplate(string file)
        {
            int z, y;

            if (System.IO.File.Exists(file))
            {
                System.IO.StreamReader s;
                try
                {
                    s = new System.IO.StreamReader(file);
                }
                catch
                {
                    return -2;
                }
                try
                {
                    /// Electrical Section
                    sxElectrical.primary = System.Convert.ToInt32(s.ReadLine());
                    sxElectrical.secondary = System.Convert.ToInt32(s.ReadLine());
                    sxElectrical.frequency = System.Convert.ToInt32(s.ReadLine());
                    sxElectrical.sensor = System.Convert.ToBoolean(s.ReadLine());
                    sxElectrical.ctRatio = System.Convert.ToDouble(s.ReadLine());
                    sxElectrical.lpcs = System.Convert.ToInt32(s.ReadLine());
                    sxElectrical.lpcsMaxCur = System.Convert.ToInt32(s.ReadLine());
                    sxElectrical.lpcsAmps_Volt = System.Convert.ToInt32(s.ReadLine());
                    // nosensor is not stored in the template; it follows lpcsAmps_Volt, true
                    // exactly when that value is 0.
                    if (sxElectrical.lpcsAmps_Volt == 0)
                        sxElectrical.nosensor = true;
                    else
                        sxElectrical.nosensor = false;
                    sxElectrical.phaseShift = System.Convert.ToInt32(s.ReadLine());
                    sxElectrical.harmonicComp = System.Convert.ToBoolean(s.ReadLine());
                    sxElectrical.powerFlow = System.Convert.ToInt32(s.ReadLine());
                    sxElectrical.hystOn = System.Convert.ToDouble(s.ReadLine());
                    sxElectrical.hystOff = System.Convert.ToDouble(s.ReadLine());
                    // phase_phase is not in the template and is reset to false on every load.
                    sxElectrical.phase_phase = false;
                    sxElectrical.learn = System.Convert.ToBoolean(s.ReadLine());
                    /// Timing Section 
                    sxTiming.dlyClose = System.Convert.ToInt32(s.ReadLine());
                    sxTiming.dlyOpen = System.Convert.ToInt32(s.ReadLine());
                    sxTiming.dlyTripVolt = System.Convert.ToInt32(s.ReadLine());
                    sxTiming.swOperate = System.Convert.ToInt32(s.ReadLine());
                    // This line is read into y and not kept; it still has to be consumed so the
                    // lines after it stay aligned, and y is reused as a loop counter below.
                    y = System.Convert.ToInt32(s.ReadLine());
                    sxTiming.tempLag = System.Convert.ToInt32(s.ReadLine());
                    sxTiming.fallBack = System.Convert.ToInt32(s.ReadLine());
                    sxTiming.disChargeInhib = System.Convert.ToBoolean(s.ReadLine());
                    sxTiming.antiOscInhib = System.Convert.ToBoolean(s.ReadLine());
                    sxTiming.antiOscTime = System.Convert.ToInt32(s.ReadLine());
                    sxTiming.antiOscMax = System.Convert.ToInt32(s.ReadLine());
                    sxTiming.returnToAuto = System.Convert.ToBoolean(s.ReadLine());
                    /// Algorithm Section
                    zClearAlg();
                    for (z = 0; z < 2; z++)
                    {
                        // Each table starts with its step count, followed by one comma-separated
                        // line per step holding the five slots in order, with values already in
                        // scaled integer form. Each parsed row is marked in use and rows from the
                        // count to 9 unused. A count above 10 or a line with fewer than five
                        // fields throws and the load returns -1. Example: count 2 followed by two
                        // valid lines fills rows 0 and 1 and marks rows 2 to 9 unused.
                        steps[z] = System.Convert.ToInt32(s.ReadLine());
                        for (y = 0; y < steps[z]; y++)
                        {
                            string[] sa = s.ReadLine().Split(',');
                            sxStep[z, y,5] = 1;
                            for (int x = 0; x < 5; x++)
                            {
                                sxStep[z, y, x] = System.Convert.ToInt32(sa[x]);
                            }
                        }
                        for (y = steps[z]; y < FUSE; y++)
                        {
                            sxStep[z, y, 5] = 0;
                        }
                    }
                    /// Holiday Section 
                    z = System.Convert.ToInt32(s.ReadLine());
                    for (y = 0; y < z; y++)
                    {
                        string[] sa = s.ReadLine().Split(',');
                        if (sa.Length == 2)
                        {
                            string[] so = sa[0].Split('-');
                            if (so.Length == 3)
                            {
                                sxHoliday[y].month = System.Convert.ToInt32(so[0]);
                                sxHoliday[y].day = System.Convert.ToInt32(so[1]);
                                sxHoliday[y].year = System.Convert.ToInt32(so[2]);
                            }
                            else
                            {
                                z = y;
                                break;
                            }
                            sxHoliday[y].dow = System.Convert.ToInt32(sa[1]);
                        }
                        else
                        {
                            z = y;
                            break;
                        }
                    }
                    for (y = z; y < 50; y++)
                    {
                        sxHoliday[y].month = 0;
                        sxHoliday[y].day = 0;
                        sxHoliday[y].year = 0;
                        sxHoliday[y].dow = 0;
                    }
                    /// Wizard
                    sxWizard.controlOn = System.Convert.ToInt32(s.ReadLine());
                    sxWizard.controlWith = System.Convert.ToInt32(s.ReadLine());
                    sxWizard.capVal = System.Convert.ToInt32(s.ReadLine());
                    sxWizard.kvarClose = System.Convert.ToInt32(s.ReadLine());
                    sxWizard.vOvride = System.Convert.ToDouble(s.ReadLine());
                    sxWizard.vUndride = System.Convert.ToDouble(s.ReadLine());
                    sxWizard.timeLow = System.Convert.ToDouble(s.ReadLine());
                    sxWizard.timeHigh = System.Convert.ToDouble(s.ReadLine());
                    sxWizard.tempHigh = System.Convert.ToDouble(s.ReadLine());
                    sxWizard.tempLow = System.Convert.ToDouble(s.ReadLine());

                    ///Equipment Rack
                    sxRack.neutRatio = System.Convert.ToInt32(s.ReadLine());
                    sxRack.neutThresh = System.Convert.ToInt32(s.ReadLine());
                    sxRack.switchSense = System.Convert.ToInt32(s.ReadLine());
                    s.Close();
                    s.Dispose();
                    return 1;
                }
                catch
                {
                    s.Close();
                    s.Dispose();
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Reads the ID register without advising, whatever advise says, and stores unitID as text
        /// in vxID.id; vxID.version is not touched here.
        /// </summary>
        public static bool zReadIDRegs(bool advise)
        {
            if (communicate.zReadIDReg(false) == false)
                return false;
            vxID.id = System.Convert.ToString(communicate.config.unitID);
            return true;
        }

        /// <summary>
        /// Sends the vx id, not the sx one. Convert.ToUInt32 throws on text that is not a
        /// non-negative integer, so such an id raises an exception here instead of returning false.
        /// </summary>
        public static bool zSendIDRegs(bool advise)
        {
            communicate.config.unitID = System.Convert.ToUInt32(vxID.id);
            return communicate.zWriteIDReg(advise);
        }

        /// <summary>
        /// Reads deadband, analog map, binary map and SCADA registers in that order and stops at
        /// the first failure; vx changes only when all four succeed, because zRetrieveScada runs
        /// after the last read.
        /// </summary>
        public static bool zReadScada(bool advise)
        {
            /// Deadband section
            if (communicate.zReadDeadbandRegs(false) == false)
            {
                return false;
            }
            if (communicate.zReadAnalogMapRegs(false) == false)
            {
                return false;
            }
            if (communicate.zReadBinaryMapRegs(false) == false)
            {
                return false;
            }
            if (communicate.zReadScadaRegs(false) == false)
            {
                return false;
            }
            zRetrieveScada();
            return true;
        }

        /// <summary>
        /// Copies the register buffers read by zReadScada into vx; it reads communicate as it
        /// stands, so called without a fresh read it republishes whatever the buffers held before.
        /// </summary>
        public static void zRetrieveScada()
        {
            /// Deadband
            for (int x = 0; x < DEADBANDS; x++)
            {
                vxDeadband[x] = Convert.ToDouble(communicate.deadband[x]);
            }
            // All 27 raw values are copied, then some are divided: by 10 for voltage, vcor,
            // pwr_factor, va to vc and pfa to pfc, by 100 for frequency, using the column names
            // zUpdateDeadbands gives these indexes. E.g. a raw frequency deadband of 5 becomes
            // 0.05 and a raw voltage deadband of 15 becomes 1.5.
            vxDeadband[0] /= 10.0;
            vxDeadband[1] /= 10.0;
            vxDeadband[6] /= 10.0;
            vxDeadband[9] /= 100.0;
            vxDeadband[17] /= 10.0;
            vxDeadband[18] /= 10.0;
            vxDeadband[19] /= 10.0;
            vxDeadband[24] /= 10.0;
            vxDeadband[25] /= 10.0;
            vxDeadband[26] /= 10.0;

            // AI Mappings
            for (int x = 0; x < ANALOGS; x++)
            {
                // Map entries are copied unchanged; ANALOGS covers the analog map and BINARIES the
                // binary map.
                vxAnalog[x] = communicate.analogMap[x];
            }
            for (int x = 0; x < BINARIES; x++)
            {
                vxBinary[x] = communicate.binaryMap[x];
            }

            // SCADA Section
            vxScada.modbusAddr = communicate.config.addrModbus;
            vxScada.modbusBaud = communicate.config.baudModbus;
            vxScada.dnpAddr = communicate.config.addrDNP;
            vxScada.dnpBaud = communicate.config.baudDNP;
            vxScada.dnpClock = communicate.control.clockDNP;
            vxScada.rbeBIclass = communicate.config.biClass;
            vxScada.rbeAIclass = communicate.config.aiClass;
            vxScada.urbeAddr = communicate.config.unsolAddr;
            vxScada.urbeMinEv = communicate.config.unsolMinEvents;
            vxScada.urbeNotify = communicate.config.unsolNotifyDly;
            vxScada.urbeRetry = communicate.config.unsolRetryDly;
            // urbeActive comes from a control register flag on units where lockoutOK holds and
            // from a binary status flag otherwise, so vxID.version must already be read for the
            // choice to be right.
            if (lockoutOK(vxID.version))
            {
                vxScada.urbeActive = communicate.control.unsolOK;
            }
            else
            {
                vxScada.urbeActive = communicate.binary.unsolOK;
            }
        }

        /// <summary>
        /// Writes the four register groups in the same order zReadScada reads them and stops at the
        /// first failure. No load step runs here, so it sends whatever deadband, map and SCADA
        /// values communicate currently holds.
        /// </summary>
        public static bool zWriteScada(bool advise)
        {
            if (communicate.zWriteDeadbandRegs(false) == false)
            {
                return false;
            }
            if (communicate.zWriteAnalogMapRegs(false) == false)
            {
                return false;
            }
            if (communicate.zWriteBinaryMapRegs(false) == false)
            {
                return false;
            }
            if (communicate.zWriteScadaRegs(false) == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Needs both config and control registers because learnVCor comes from the control group;
        /// vx changes only when both reads succeed.
        /// </summary>
        public static bool zReadElectrical(bool advise)
        {
            if (communicate.zReadConfigRegs(false) == false)
            {
                return false;
            }
            if (communicate.zReadControlRegs(false) == false)
            {
                return false;
            }
            zRetrieveElectrical();
            return true;
        }

        public static void zRetrieveElectrical()
        {
            int x;
            vxElectrical.primary = communicate.config.voltagePri;
            vxElectrical.secondary = communicate.config.voltageSec;
            vxElectrical.frequency = communicate.config.freqLine;
            // sensorType 0 selects the CT branch; every other value is treated as a sensor, with
            // bit 1 (value 2) marking harmonic compensation.
            x = communicate.config.sensorType;
            if (x == 0)
            {   // CT based sensor
                vxElectrical.sensor = false;
                // ratioCur holds twice the CT ratio, so 1200 in the register gives 600.0, and
                // zLoadElectrical doubles it back. In this branch lpcs, lpcsMaxCur, lpcsAmps_Volt,
                // harmonicComp and nosensor keep whatever vx held before.
                vxElectrical.ctRatio = communicate.config.ratioCur / (double)2;
                vxElectrical.phaseShift = 0;
                vxElectrical.phase_phase = communicate.config.phaseShiftCur == LIND_PS90;
            }
            else
            {
                vxElectrical.sensor = true;
                // Inverse of the gain formula in zLoadElectrical: gain 2 gives 360 and gain 0
                // gives 180.
                vxElectrical.lpcsMaxCur = communicate.config.gainCurrent * 90 + 180;
                if ((x & 0x02) != 0)
                    vxElectrical.harmonicComp = true;
                else
                    vxElectrical.harmonicComp = false;
                vxElectrical.lpcsAmps_Volt = communicate.config.ratioCur;
                vxElectrical.lpcs = 0;
                if (vxElectrical.lpcsAmps_Volt == 0)
                    vxElectrical.nosensor = true;
                else
                    vxElectrical.nosensor = false;
                // Known codes set a fixed phaseShift and sensor kind, e.g. 155 gives 90 and lpcs
                // 2; any other code is taken as the phase shift itself and leaves lpcs at 0.
                x = communicate.config.phaseShiftCur;
                switch (x)
                {
                    case LIND_PS:
                    case LIND_PS90:
                        vxElectrical.phaseShift = 0;
                        vxElectrical.lpcs = 1;
                        break;
                    case FP7A_PS90:
                    case FP7A_PS:
                        vxElectrical.phaseShift = 90;
                        vxElectrical.lpcs = 2;
                        break;
                    case FP1A_PS90:
                    case FP1A_PS:
                        vxElectrical.phaseShift = 104;
                        vxElectrical.lpcs = 3;
                        break;
                    default:
                        vxElectrical.phaseShift = communicate.config.phaseShiftCur;
                        break;
                }
                // lpcs is kept only when ratioCur is 60, the value of LP_RATIO; any other ratio
                // clears it even for a known phase-shift code.
                if (communicate.config.ratioCur != 60)
                    vxElectrical.lpcs = 0;
                // phase_phase is set for the FP7A and FP1A _PS90 codes and for 90, which is also
                // LIND_PS90.
                switch (x)
                {
                    case FP7A_PS90:
                    case FP1A_PS90:
                    case 90:
                        vxElectrical.phase_phase = true;
                        break;
                    default:
                        vxElectrical.phase_phase = false;
                        break;
                }
            }
            // dirPower values other than 0 and 1 all become -1, and zLoadElectrical maps them back
            // the same way.
            x = communicate.config.dirPower;
            switch (x)
            {
                case 0:
                    vxElectrical.powerFlow = 0;
                    break;
                case 1:
                    vxElectrical.powerFlow = 1;
                    break;
                default:
                    vxElectrical.powerFlow = -1;
                    break;
            }
            vxElectrical.hystOn = communicate.config.vCorClose;
            vxElectrical.hystOff = communicate.config.vCorOpen;
            vxElectrical.learn = communicate.control.learnVCor;
            vxElectrical.thd_thresh = communicate.config.thd_thresh;
        }

        /// <summary>
        /// Loads sx into the config buffer, writes the config registers, then forces coil 3 with
        /// the caller's advise flag; a failed config write skips the coil.
        /// </summary>
        public static bool zSendElectrical(bool advise)
        {
            zLoadElectrical();
            if (communicate.zWriteConfigRegs(false) == false)
            {
                return false;
            }
            if (communicate.zForceCoil(3, advise) == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Inverse of zRetrieveElectrical for the sx set. For a harmonic-compensated sensor the
        /// phase code is 65 plus phaseShift, less 90 when phase-to-phase, so 90 gives 155 or 65;
        /// for a plain sensor it is phaseShift, plus 90 when phase-to-phase; a CT setup sends only
        /// 0 or 90.
        /// </summary>
        private static void zLoadElectrical()
        {
            communicate.config.voltagePri = sxElectrical.primary;
            communicate.config.voltageSec = sxElectrical.secondary;
            communicate.config.freqLine = sxElectrical.frequency;
            if (sxElectrical.sensor)
            {
                if (sxElectrical.harmonicComp == true)
                {
                    communicate.config.sensorType = 2;
                    if (sxElectrical.phase_phase) {
                        communicate.config.phaseShiftCur = 65 + sxElectrical.phaseShift - 90;
                    }
                    else {
                        communicate.config.phaseShiftCur = 65 + sxElectrical.phaseShift;
                    }
                }
                else
                {
                    communicate.config.phaseShiftCur = sxElectrical.phaseShift;
                    communicate.config.sensorType = 1;
                    if (sxElectrical.phase_phase) {
                        communicate.config.phaseShiftCur += LIND_PS90;
                    }
                }
                // Integer division: lpcsMaxCur 360 gives 2, while 400 also gives 2 and reads back
                // as 360, so only multiples of 90 from 180 up survive a round trip unchanged;
                // values under 180 give a negative gain.
                communicate.config.gainCurrent = (sxElectrical.lpcsMaxCur / 90) - 2;
                communicate.config.ratioCur = sxElectrical.lpcsAmps_Volt;
            }
            else
            {
                if (sxElectrical.phase_phase) {
                    communicate.config.phaseShiftCur = LIND_PS90;
                }
                else {
                    communicate.config.phaseShiftCur = LIND_PS;
                }
                communicate.config.gainCurrent = 0;
                // The CT ratio is doubled and rounded; Convert.ToInt32 rounds halves to even, so
                // 600.25 becomes 1200 and 600.75 becomes 1202.
                communicate.config.ratioCur = System.Convert.ToInt32(sxElectrical.ctRatio * 2);
                communicate.config.sensorType = 0;
            }
            switch (sxElectrical.powerFlow)
            {
                case 0:
                    communicate.config.dirPower = 0;
                    break;
                case 1:
                    communicate.config.dirPower = 1;
                    break;
                default:
                    communicate.config.dirPower = -1;
                    break;
            }
            communicate.control.learnVCor = sxElectrical.learn;
            communicate.config.thd_thresh = sxElectrical.thd_thresh;
        }

        /// <summary>
        /// Reads config and binary registers, since dcTrip on older units comes from the binary
        /// group; vx changes only when both reads succeed.
        /// </summary>
        public static bool zReadRack(bool advise)
        {
            if (communicate.zReadConfigRegs(false) == false)
            {
                return false;
            }
            if (communicate.zReadBinaryRegs(false) == false)
            {
                return false;
            }
            zRetrieveRack();
            return true;
        }

        public static void zRetrieveRack()
        {
            vxRack.neutRatio = communicate.config.ratioNeutSense;
            vxRack.neutThresh = communicate.config.threshNeutSense;
            vxRack.switchSense = communicate.config.switchSense;
            vxRack.neutSense = communicate.config.neutSensor;
            // Where lockoutOK holds, both flags come from control registers; otherwise dcTrip
            // comes from the binary status and fuseLockoutInh keeps its previous vx value.
            if (lockoutOK())
            {
                vxRack.dcTrip = communicate.control.dcTrip;
                vxRack.fuseLockoutInh = communicate.control.inhibFuseLO;
            }
            else
            {
                vxRack.dcTrip = communicate.binary.dcTrip;
            }
        }

        /// <summary>
        /// Writes config, then forces coils only for units that pass acdcOK: coil 8 and coil 10
        /// (the value of FUSE) where lockoutOK holds, coil 18 otherwise. Units failing acdcOK get
        /// the config write alone, and advise is passed to none of the coils.
        /// </summary>
        public static bool zSendRack(bool advise)
        {
            zLoadRack();
            if (communicate.zWriteConfigRegs(false) == false)
            {
                return false;
            }
            if (acdcOK())
            {
                if (lockoutOK())
                {
                    if (communicate.zForceCoil(8, false) == false)
                    {
                        return false;
                    }
                    if (communicate.zForceCoil(FUSE, false) == false)
                    {
                        return false;
                    }
                }
                else
                {
                    if (communicate.zForceCoil(18, false) == false)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Copies all six sx rack fields into the config and control buffers regardless of version;
        /// zSendRack then decides by version which coils to force.
        /// </summary>
        public static void zLoadRack()
        {
            communicate.config.ratioNeutSense = sxRack.neutRatio;
            communicate.config.threshNeutSense = sxRack.neutThresh;
            communicate.config.switchSense = sxRack.switchSense;
            communicate.config.neutSensor = sxRack.neutSense;
            communicate.control.dcTrip = sxRack.dcTrip;
            communicate.control.inhibFuseLO = sxRack.fuseLockoutInh;
        }

        public static bool zReadTiming(bool advise)
        {
            if (communicate.zReadConfigRegs(false) == false)
            {
                return false;
            }
            if (communicate.zReadControlRegs(false) == false)
            {
                return false;
            }
            zRetrieveTiming();
            return true;
        }

        /// <summary>
        /// antiOscInhib stores the inverse of the inhibAntiOsc control flag, and the two trip
        /// delays are divided by 10, so a register value of 25 becomes 2.5.
        /// </summary>
        public static void zRetrieveTiming()
        {
            vxTiming.disChargeInhib = communicate.control.inhibDsch10;
            vxTiming.returnToAuto = communicate.control.returnAuto;
            vxTiming.antiOscInhib = !communicate.control.inhibAntiOsc;
            vxTiming.antiOscTime = communicate.config.timeAntiOsc;
            vxTiming.antiOscMax = communicate.config.countAntiOsc;
            vxTiming.swOperate = communicate.config.timeOperate;
            vxTiming.dlyClose = communicate.config.delayClose;
            vxTiming.dlyOpen = communicate.config.delayOpen;
            vxTiming.dlyTripVolt = Convert.ToDouble(communicate.config.delayTripVolt) / 10.0;
            vxTiming.dlyTripFreq = Convert.ToDouble(communicate.config.delayTripFreq) / 10.0;
            vxTiming.dlyCloseMult = communicate.config.vCorCloseMult;
            vxTiming.dlyOpenMult = communicate.config.vCorOpenMult;
            vxTiming.tempLag = communicate.config.lagTemp;
            vxTiming.fallBack = communicate.config.fallbackTime;
        }

        /// <summary>
        /// Writes config, then forces coils 4, 5 and 6 in that order with the caller's advise flag;
        /// the first failure stops the rest.
        /// </summary>
        public static bool zSendTiming(bool advise)
        {
            zLoadTiming();
            if (communicate.zWriteConfigRegs(false) == false)
            {
                return false;
            }
            if (communicate.zForceCoil(4, advise) == false)
            {
                return false;
            }
            if (communicate.zForceCoil(5, advise) == false)
            {
                return false;
            }
            if (communicate.zForceCoil(6, advise) == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The trip delays are multiplied by 10 and rounded with Convert.ToInt32, halves to even,
        /// so 2.5 becomes 25; antiOscInhib is inverted again on the way out.
        /// </summary>
        public static void zLoadTiming()
        {
            communicate.control.inhibDsch10 = sxTiming.disChargeInhib;
            communicate.control.returnAuto = sxTiming.returnToAuto;
            communicate.control.inhibAntiOsc = !sxTiming.antiOscInhib;
            communicate.config.timeAntiOsc = sxTiming.antiOscTime;
            communicate.config.countAntiOsc = sxTiming.antiOscMax;
            communicate.config.timeOperate = sxTiming.swOperate;
            communicate.config.delayClose = sxTiming.dlyClose;
            communicate.config.delayOpen = sxTiming.dlyOpen;
            communicate.config.delayTripVolt = Convert.ToInt32(sxTiming.dlyTripVolt * 10.0);
            communicate.config.delayTripFreq = Convert.ToInt32(sxTiming.dlyTripFreq * 10.0);
            communicate.config.vCorCloseMult = sxTiming.dlyCloseMult;
            communicate.config.vCorOpenMult = sxTiming.dlyOpenMult;
            communicate.config.lagTemp = sxTiming.tempLag;
            communicate.config.fallbackTime = sxTiming.fallBack;
        }

        public static bool zReadWizard(bool advise)
        {
            if (communicate.zReadWizardRegs(false) == false)
            {
                return false;
            }
            zRetrieveWizard();
            return true;
        }

        /// <summary>
        /// Override and underride are tenths in the registers, so 1260 becomes 126.0. Bit 0 of
        /// relaying is the voltage flag; bit 2 (0x04) is read as the frequency flag only where
        /// fallbackOK holds, and on older units frequency copies the voltage flag.
        /// </summary>
        public static void zRetrieveWizard()
        {
            vxWizard.controlOn = communicate.wiz.controlOn;
            vxWizard.controlWith = communicate.wiz.controlWith;
            vxWizard.capVal = communicate.wiz.capBank;
            vxWizard.kvarClose = communicate.wiz.kVArClose;
            vxWizard.vOvride = Convert.ToDouble(communicate.wiz.voltOverride) / 10.0;
            vxWizard.vUndride = Convert.ToDouble(communicate.wiz.voltUnderride) / 10.0;
            vxWizard.timeLow = Convert.ToDouble(communicate.wiz.timeLow);
            vxWizard.timeHigh = Convert.ToDouble(communicate.wiz.timeHigh);
            vxWizard.tempHigh = Convert.ToDouble(communicate.wiz.tempHigh);
            vxWizard.tempLow = Convert.ToDouble(communicate.wiz.tempLow);
            vxWizard.relayingVoltage = System.Convert.ToBoolean(communicate.wiz.relaying & 0x01);
            if (fallbackOK())
            {
                vxWizard.relayingFrequency = System.Convert.ToBoolean(communicate.wiz.relaying & 0x04);
            }
            else
            {
                vxWizard.relayingFrequency = vxWizard.relayingVoltage;
            }
            // Any nonzero lpsPos counts as true.
            vxWizard.lpcsPosition = System.Convert.ToBoolean(communicate.wiz.lpsPos);
        }

        /// <summary>
        /// Sets wizardWrite only after the register write succeeds; a failure leaves it as it was.
        /// </summary>
        public static bool zSendWizard(bool advise)
        {
            zLoadWizard();
            if (communicate.zWriteWizardRegs(false) == false)
            {
                return false;
            }
            wizardWrite = true;
            return true;
        }

        public static void zLoadWizard()
        {
            communicate.wiz.controlOn = sxWizard.controlOn;
            communicate.wiz.controlWith = sxWizard.controlWith;
            communicate.wiz.capBank = sxWizard.capVal;
            communicate.wiz.kVArClose = sxWizard.kvarClose;
            communicate.wiz.voltOverride = Convert.ToInt32(sxWizard.vOvride * 10.0);
            communicate.wiz.voltUnderride = Convert.ToInt32(sxWizard.vUndride * 10.0);
            communicate.wiz.timeLow = Convert.ToInt32(sxWizard.timeLow);
            communicate.wiz.timeHigh = Convert.ToInt32(sxWizard.timeHigh);
            communicate.wiz.tempLow = Convert.ToInt32(sxWizard.tempLow);
            communicate.wiz.tempHigh = Convert.ToInt32(sxWizard.tempHigh);
            // relaying is 0x05 for voltage and frequency, 0x01 for voltage only, and 0x00 whenever
            // voltage is off, so relayingFrequency on its own is never sent.
            if (sxWizard.relayingVoltage)
            {
                if (sxWizard.relayingFrequency)
                {
                    communicate.wiz.relaying = 0x05;
                }
                else
                {
                    communicate.wiz.relaying = 0x01;
                }
            }
            else
            {
                communicate.wiz.relaying = 0x00;
            }
            if (sxWizard.lpcsPosition)
            {
                communicate.wiz.lpsPos = 0x01;
            }
            else
            {
                communicate.wiz.lpsPos = 0x00;
            }
        }

        /// <summary>
        /// Passes advise through to the register read, unlike most reads here, and fills vx only
        /// when the read succeeds.
        /// </summary>
        public static bool zReadAlgorithm(bool advise)
        {
            if (communicate.zReadAlgorithmRegs(advise) == true)
            {
                zRetrieveAlgorithm();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Splits communicate.algStep into two tables, entries 0 to 9 into table 0 and 10 to 19
        /// into table 1. Each table starts in use (z = 1) and copies rows until one has both ifTrue
        /// and ifFalse without bit 1 (value 2), unless the row before had an action of exactly 3;
        /// that row stays as the last in use and every row after it is zeroed. Example: row 0 with
        /// ifTrue 2, then row 1 with ifTrue 1 and ifFalse 0, leaves rows 0 and 1 in use and clears
        /// rows 2 to 9.
        /// </summary>
        public static void zRetrieveAlgorithm()
        {
            bool zb = false;
            int z = 1;
            int y;
            for (y = 0; y < FUSE; y++)
            {
                if (z != 0) {
                    vxStep[0, y, 0] = communicate.algStep[y].parameter;
                    vxStep[0, y, 1] = communicate.algStep[y].condition;
                    // The overload taking a double returns the scaled integer: parameters 0 and 9
                    // times 10, parameter 4 times 100.
                    vxStep[0, y, 2] = valueAdjust(communicate.algStep[y].value, vxStep[0, y, 0]);
                    vxStep[0, y, 3] = communicate.algStep[y].ifTrue;
                    vxStep[0, y, 4] = communicate.algStep[y].ifFalse;
                    vxStep[0, y, 5] = z;
                    // Handle optional SCADA lines in PPS Scheme
                    if (zb == false)
                    {
                        if (((vxStep[0, y, 3] & 2) == 0) &&
                            ((vxStep[0, y, 4] & 2) == 0))
                        {
                            z = 0;
                        }
                    }
                    // zb is declared outside both loops, so the exactly-3 rule carries from the
                    // last row of table 0 into row 0 of table 1.
                    if ((vxStep[0, y, 3] == 3) ||
                       (vxStep[0, y, 4] == 3))
                    {
                        zb = true;
                    }
                    else
                    {
                        zb = false;
                    }
                }
                else {
                    for (int x=0;x<6;x++) {
                        vxStep[0, y, x] = 0;
                    }
                }
            }
            z = 1;
            for (y = 0; y < FUSE; y++)
            {
                if (z != 0)
                {
                    int x = y + FUSE;
                    vxStep[1, y, 0] = communicate.algStep[x].parameter;
                    vxStep[1, y, 1] = communicate.algStep[x].condition;
                    vxStep[1, y, 2] = valueAdjust(communicate.algStep[x].value, vxStep[1, y, 0]);
                    vxStep[1, y, 3] = communicate.algStep[x].ifTrue;
                    vxStep[1, y, 4] = communicate.algStep[x].ifFalse;
                    vxStep[1, y, 5] = z;
                    // Handle optional SCADA lines in PPS Scheme
                    if (zb == false)
                    {
                        if (((vxStep[1, y, 3] & 2) == 0) &&
                            ((vxStep[1, y, 4] & 2) == 0))
                        {
                            z = 0;
                        }
                    }
                    if ((vxStep[1, y, 3] == 3) ||
                       (vxStep[1, y, 4] == 3))
                    {
                        zb = true;
                    }
                    else
                    {
                        zb = false;
                    }
                }
                else
                {
                    for (int x = 0; x < 6; x++)
                    {
                        vxStep[1, y, x] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Writes all ten rows of both tables, unused rows included, since the in-use flag is not
        /// part of what zLoadAlgorithm copies.
        /// </summary>
        public static bool zSendAlgorithm(bool advise)
        {
            zLoadAlgorithm();
            if (communicate.zWriteAlgorithmRegs(false) == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Flattens the two sx tables into algStep entries 0 to 9 and 10 to 19, turning the scaled
        /// integers back into engineering values with the int overload of valueAdjust, e.g.
        /// parameter 4 with 6000 gives 60.0. Slot 5 is not copied, so unused rows go out with
        /// whatever their other slots hold.
        /// </summary>
        public static void zLoadAlgorithm()
        {
            int y;
            for (y = 0; y < FUSE; y++)
            {
                communicate.algStep[y].parameter = sxStep[0, y, 0];
                communicate.algStep[y].condition = sxStep[0, y, 1];
                communicate.algStep[y].value = valueAdjust(sxStep[0, y, 2], sxStep[0, y, 0]);
                communicate.algStep[y].ifTrue = sxStep[0, y, 3];
                communicate.algStep[y].ifFalse = sxStep[0, y, 4];
            }
            for (y = 0; y < FUSE; y++)
            {
                int x = y + FUSE;
                communicate.algStep[x].parameter = sxStep[1, y, 0];
                communicate.algStep[x].condition = sxStep[1, y, 1];
                communicate.algStep[x].value = valueAdjust(sxStep[1, y, 2], sxStep[1, y, 0]);
                communicate.algStep[x].ifTrue = sxStep[1, y, 3];
                communicate.algStep[x].ifFalse = sxStep[1, y, 4];
            }
        }

        /// <summary>
        /// Passes advise to the register read and fills vx only on success.
        /// </summary>
        public static bool zReadHolidays(bool advise)
        {
            if (communicate.zReadHolidayRegs(advise) == true)
            {
                zRetrieveHolidays();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies all 50 holiday slots, empty ones included.
        /// </summary>
        public static void zRetrieveHolidays()
        {
            for (int y = 0; y < 50; y++)
            {
                vxHoliday[y].month = communicate.holidays[y].month;
                vxHoliday[y].day = communicate.holidays[y].day;
                vxHoliday[y].year = communicate.holidays[y].year;
                vxHoliday[y].dow = communicate.holidays[y].weekday;
            }
        }

        /// <summary>
        /// Loads all 50 sx slots into the holiday buffer, then writes them with the caller's advise
        /// flag.
        /// </summary>
        public static bool zSendHolidays(bool advise)
        {
            zLoadHolidays();
            if (communicate.zWriteHolidayRegs(advise) == false)
            {
                return false;
            }
            return true;
        }

        public static void zLoadHolidays()
        {
            for (int y = 0; y < 50; y++)
            {
                communicate.holidays[y].month = sxHoliday[y].month;
                communicate.holidays[y].day = sxHoliday[y].day;
                communicate.holidays[y].year = sxHoliday[y].year;
                communicate.holidays[y].weekday = sxHoliday[y].dow;
            }
        }

        /// <summary>
        /// Units where fallbackOK holds are read through the extended event registers and others
        /// through the basic ones; the same decode follows either way.
        /// </summary>
        public static bool zReadEvents(bool advise)
        {
            if (fallbackOK())
            {
                if (communicate.zReadExtendedEventRegs(advise) == true)
                {
                    zRetrieveEvents();
                    return true;
                }
            }
            else
            {
                if (communicate.zReadEventRegs(advise) == true)
                {
                    zRetrieveEvents();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Decodes raw event records into text. The low nibble of type gives the operation in bits
        /// 0 and 1 and a comparison sign in bits 2 and 3, the high nibble picks the parameter.
        /// Example: type 0x15 has low nibble 5, giving "Open" and " &gt; ", and high nibble 1,
        /// "Current", so the text is "Open &gt; Current". 32 records are decoded, or 240 where
        /// fallbackOK holds.
        /// </summary>
        public static void zRetrieveEvents()
        {
            int limit = 32;
            if (fallbackOK())
            {
                limit = 240;
            }

            for (int y = 0; y < limit; y++)
            {
                int h = communicate.events[y].type & 0x0f;
                int z = (communicate.events[y].type >> 4) & 0x0f;
                string op = "";
                string oper = "";
                string parm = "";
                switch (h & 0x03)
                {
                    case 0:
                        op = "Close";
                        break;
                    case 1:
                        op = "Open";
                        break;
                    case 2:
                        op = "Close Fail";
                        break;
                    case 3:
                        op = "Open Fail";
                        break;
                }
                switch (h & 0x0c)
                {
                    case 0:
                        oper = " - ";
                        break;
                    case 4:
                        oper = " > ";
                        break;
                    case 8:
                        oper = " < ";
                        break;
                    case 12:
                        oper = " = ";
                        break;
                }
                switch (z)
                {
                    case 0:
                        parm = "Voltage";
                        break;
                    case 1:
                        parm = "Current";
                        break;
                    case 2:
                        parm = "kW";
                        break;
                    case 3:
                        parm = "kVAr";
                        break;
                    case 4:
                        parm = "Frequency";
                        break;
                    case 5:
                        parm = "Temp";
                        break;
                    case 6:
                        parm = "Date/Time";
                        break;
                    case 7:
                        parm = "WeekDay";
                        break;
                    case 8:
                        parm = "Volt-Cor";
                        break;
                    case 9:
                        // Parameter 9 reads as "Volt-THD" only with the " > " sign bits and as
                        // "Cap Fuse" otherwise.
                        if ((h & 0x0c) == 0x04) {
                            parm = "Volt-THD";
                        }
                        else {
                            parm = "Cap Fuse";
                        }
                        break;
                    // Parameter 10 rewrites the operation: a plain Close becomes "F-Close" and
                    // every other operation, failures included, becomes "F-Trip".
                    case 10:
                        parm = "Voltage";
                        if (op == "Close")
                            op = "F-Close";
                        else
                            op = "F-Trip";
                        break;
                    case 11:
                        parm = "Frequency";
                        op = "Trip";
                        break;
                    case 12:
                        parm = "External";
                        break;
                    case 13:
                        parm = "SCADA";
                        break;
                    case 14:
                        parm = "Malfunction";
                        break;
                    case 15:
                        parm = "Manual";
                        break;
                }
                events[y].opEvent = op + oper + parm;
                // Each part goes through dec2, so one-digit values get a leading zero; e.g. hour
                // 9, minute 5 and second 30 give "09:05:30".
                op = dec2(communicate.events[y].month);
                op += "-" + dec2(communicate.events[y].day);
                op += "-" + dec2(communicate.events[y].year);
                events[y].date = op;
                op = dec2(communicate.events[y].hour);
                op += ":" + dec2(communicate.events[y].minute);
                op += ":" + dec2(communicate.events[y].second);
                events[y].time = op;
                // Each field is checked against its own range only (month 1 to 12, day 1 to 31,
                // year 0 to 99, hour 0 to 23, minute and second 0 to 59), so day 31 in a 30-day
                // month still passes; the text fields are filled either way.
                bool valid = true;
                if (communicate.events[y].month < 1)
                {
                    valid = false;
                }
                if (communicate.events[y].month > 12)
                {
                    valid = false;
                }
                if (communicate.events[y].year < 0)
                {
                    valid = false;
                }
                if (communicate.events[y].year > 99)
                {
                    valid = false;
                }
                if (communicate.events[y].day < 1)
                {
                    valid = false;
                }
                if (communicate.events[y].day > 31)
                {
                    valid = false;
                }
                if (communicate.events[y].hour < 0)
                {
                    valid = false;
                }
                if (communicate.events[y].hour > 23)
                {
                    valid = false;
                }
                if (communicate.events[y].minute < 0)
                {
                    valid = false;
                }
                if (communicate.events[y].minute > 59)
                {
                    valid = false;
                }
                if (communicate.events[y].second < 0)
                {
                    valid = false;
                }
                if (communicate.events[y].second > 59)
                {
                    valid = false;
                }
                events[y].valid = valid;
            }
        }

        /// <summary>
        /// Turns an engineering value into the integer form the step tables store: parameters 0 and
        /// 9 times 10, parameter 4 times 100, others unchanged, rounding halves to even; e.g. 120.5
        /// with parameter 0 gives 1205. An overflowing or NaN value throws inside the try and gives
        /// 0.
        /// </summary>
        private static int valueAdjust(double x, int parm)
        {
            try
            {
                switch (parm)
                {
                    case 0:
                    case 9:
                        return Convert.ToInt32((x * 10.0));
                    case 4:
                        return Convert.ToInt32((x * 100.0));
                    default:
                        return Convert.ToInt32((x));
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Reverse of the scaling above, e.g. 6000 with parameter 4 gives 60.0 and 1205 with
        /// parameter 0 gives 120.5.
        /// </summary>
        private static double valueAdjust(int x, int parm)
        {
            switch (parm)
            {
                case 0:
                case 9:
                    return (Convert.ToDouble(x) / 10.0);
                case 4:
                    return (Convert.ToDouble(x) / 100.0);
                default:
                    return (Convert.ToDouble(x));
            }
        }

        /// <summary>
        /// Adds one leading zero to values below 10, e.g. 7 gives "07"; larger values are not
        /// trimmed, so 123 stays "123".
        /// </summary>
        public static string dec2(int x)
        {
            if (x < 10)
                return "0" + Convert.ToString(x);
            return Convert.ToString(x);
        }

        /// <summary>
        /// sxID.id is parsed with Convert.ToInt32, which throws on text that is not an integer; the
        /// method returns true whatever the database call does.
        /// </summary>
        public static bool zAddVArMin()
        {
            dBase.dbAddVArMin(comm.fText, Convert.ToInt32(sxID.id), sxID.version, sxID.revCode, "Here", DateTime.Now, 1, 1001);
            return true;
        }

        /// <summary>
        /// Fills the first 14 entries of the shared dBase.updata buffer with column names and text
        /// values from sxElectrical, then updates the Electrical row for varmin_id if
        /// dbRecordExists finds one and adds it otherwise. Booleans go in as "True" or "False" and
        /// doubles in the current culture's format, since Convert.ToString is used without a
        /// format. Every zUpdate method reuses the same buffer entries, so they have to run one at
        /// a time.
        /// </summary>
        public static bool zUpdateElectrical(int varmin_id)
        {
            int x;

            dBase.updata[0].field = "primary";
            dBase.updata[1].field = "secondary";
            dBase.updata[2].field = "frequency";
            dBase.updata[3].field = "ct";
            dBase.updata[4].field = "ct_ratio";
            dBase.updata[5].field = "lpcs_type";
            dBase.updata[6].field = "max_current";
            dBase.updata[7].field = "lpcs_ratio";
            dBase.updata[8].field = "phase_shift";
            dBase.updata[9].field = "harmonic_comp";
            dBase.updata[10].field = "power_dir";
            dBase.updata[11].field = "phase_phase";
            dBase.updata[12].field = "vcor_learn";
            dBase.updata[13].field = "thd_thresh";

            for (x = 0; x < 14; x++)
                dBase.updata[x].quote = false;
            dBase.updata[0].data = Convert.ToString(sxElectrical.primary);
            dBase.updata[1].data = Convert.ToString(sxElectrical.secondary);
            dBase.updata[2].data = Convert.ToString(sxElectrical.frequency);
            dBase.updata[3].data = Convert.ToString(sxElectrical.sensor);
            dBase.updata[4].data = Convert.ToString(sxElectrical.ctRatio);
            dBase.updata[5].data = Convert.ToString(sxElectrical.lpcs);
            dBase.updata[6].data = Convert.ToString(sxElectrical.lpcsMaxCur);
            dBase.updata[7].data = Convert.ToString(sxElectrical.lpcsAmps_Volt);
            dBase.updata[8].data = Convert.ToString(sxElectrical.phaseShift);
            dBase.updata[9].data = Convert.ToString(sxElectrical.harmonicComp);
            dBase.updata[10].data = Convert.ToString(sxElectrical.powerFlow);
            dBase.updata[11].data = Convert.ToString(sxElectrical.phase_phase);
            dBase.updata[12].data = Convert.ToString(sxElectrical.learn);
            dBase.updata[13].data = Convert.ToString(sxElectrical.thd_thresh);

            if (dBase.dbRecordExists("Electrical", varmin_id))
                return dBase.dbUpdateRecord("Electrical", 14, varmin_id);

            return dBase.dbAddRecord("Electrical", 14, varmin_id);  
        }

        /// <summary>
        /// Same buffer pattern for 14 timing columns; the trip delays are stored in their divided
        /// form, e.g. 2.5, not the register value.
        /// </summary>
        public static bool zUpdateTiming(int varmin_id)
        {
            int x;

            dBase.updata[0].field = "close_delay";
            dBase.updata[1].field = "close_delay_mult";
            dBase.updata[2].field = "open_delay";
            dBase.updata[3].field = "open_delay_mult";
            dBase.updata[4].field = "trip_delay_volt";
            dBase.updata[5].field = "trip_delay_freq";
            dBase.updata[6].field = "switch_energ_time";
            dBase.updata[7].field = "discharge_inhibit";
            dBase.updata[8].field = "anti_osc_inhibit";
            dBase.updata[9].field = "anti_osc_time";
            dBase.updata[10].field = "anti_osc_count";
            dBase.updata[11].field = "return_auto";
            dBase.updata[12].field = "inside_temp_lag";
            dBase.updata[13].field = "fallback_to_auto";

            for (x = 0; x < 14; x++)
                dBase.updata[x].quote = false;
            dBase.updata[0].data = Convert.ToString(sxTiming.dlyClose);
            dBase.updata[1].data = Convert.ToString(sxTiming.dlyCloseMult);
            dBase.updata[2].data = Convert.ToString(sxTiming.dlyOpen);
            dBase.updata[3].data = Convert.ToString(sxTiming.dlyOpenMult);
            dBase.updata[4].data = Convert.ToString(sxTiming.dlyTripVolt);
            dBase.updata[5].data = Convert.ToString(sxTiming.dlyTripFreq);
            dBase.updata[6].data = Convert.ToString(sxTiming.swOperate);
            dBase.updata[7].data = Convert.ToString(sxTiming.disChargeInhib);
            dBase.updata[8].data = Convert.ToString(sxTiming.antiOscInhib);
            dBase.updata[9].data = Convert.ToString(sxTiming.antiOscTime);
            dBase.updata[10].data = Convert.ToString(sxTiming.antiOscMax);
            dBase.updata[11].data = Convert.ToString(sxTiming.returnToAuto);
            dBase.updata[12].data = Convert.ToString(sxTiming.tempLag);
            dBase.updata[13].data = Convert.ToString(sxTiming.fallBack);

            if (dBase.dbRecordExists("Timing", varmin_id))
                return dBase.dbUpdateRecord("Timing", 14, varmin_id);
            return dBase.dbAddRecord("Timing", 14, varmin_id);
        }

        /// <summary>
        /// Same pattern for 13 columns; the column order here, not the struct order, decides which
        /// value goes where, e.g. column 2 takes lpcsPosition and column 12 relayingFrequency.
        /// </summary>
        public static bool zUpdateWizard(int varmin_id)
        {
            int x;
            dBase.updata[0].field = "control_on";
            dBase.updata[1].field = "ctl_override";
            dBase.updata[2].field = "sensor_position";
            dBase.updata[3].field = "dc_trip";
            dBase.updata[4].field = "cap_bank";
            dBase.updata[5].field = "close_at";
            dBase.updata[6].field = "voltage_upper";
            dBase.updata[7].field = "voltage_lower";
            dBase.updata[8].field = "time_on";
            dBase.updata[9].field = "time_off";
            dBase.updata[10].field = "temp_on";
            dBase.updata[11].field = "temp_off";
            dBase.updata[12].field = "fq_trip";
            for (x = 0; x < 13; x++)
                dBase.updata[x].quote = false;
            dBase.updata[0].data = Convert.ToString(sxWizard.controlOn);
            dBase.updata[1].data = Convert.ToString(sxWizard.controlWith);
            dBase.updata[2].data = Convert.ToString(sxWizard.lpcsPosition);
            dBase.updata[3].data = Convert.ToString(sxWizard.relayingVoltage);
            dBase.updata[4].data = Convert.ToString(sxWizard.capVal);
            dBase.updata[5].data = Convert.ToString(sxWizard.kvarClose);
            dBase.updata[6].data = Convert.ToString(sxWizard.vOvride);
            dBase.updata[7].data = Convert.ToString(sxWizard.vUndride);
            dBase.updata[8].data = Convert.ToString(sxWizard.timeLow);
            dBase.updata[9].data = Convert.ToString(sxWizard.timeHigh);
            dBase.updata[10].data = Convert.ToString(sxWizard.tempLow);
            dBase.updata[11].data = Convert.ToString(sxWizard.tempHigh);
            dBase.updata[12].data = Convert.ToString(sxWizard.relayingFrequency);

            if (dBase.dbRecordExists("Wizard", varmin_id))
                return dBase.dbUpdateRecord("Wizard", 13, varmin_id);
            return dBase.dbAddRecord("Wizard", 13, varmin_id);
        }

        /// <summary>
        /// Same pattern for the six rack fields; column 1 takes neutSense and column 2 neutRatio.
        /// </summary>
        public static bool zUpdateRack(int varmin_id)
        {
            int x;
            dBase.updata[0].field = "switch_sense";
            dBase.updata[1].field = "fuse_sensing";
            dBase.updata[2].field = "ct_ratio";
            dBase.updata[3].field = "threshold";
            dBase.updata[4].field = "dc_trip";
            dBase.updata[5].field = "bl_fuse_inhibit";

            for (x = 0; x < 6; x++)
                dBase.updata[x].quote = false;
            dBase.updata[0].data = Convert.ToString(sxRack.switchSense);
            dBase.updata[1].data = Convert.ToString(sxRack.neutSense);
            dBase.updata[2].data = Convert.ToString(sxRack.neutRatio);
            dBase.updata[3].data = Convert.ToString(sxRack.neutThresh);
            dBase.updata[4].data = Convert.ToString(sxRack.dcTrip);
            dBase.updata[5].data = Convert.ToString(sxRack.fuseLockoutInh);

            if (dBase.dbRecordExists("Rack", varmin_id))
                return dBase.dbUpdateRecord("Rack", 6, varmin_id);
            return dBase.dbAddRecord("Rack", 6, varmin_id);
        }

        /// <summary>
        /// Same pattern for the twelve SCADA fields, in struct order.
        /// </summary>
        public static bool zUpdateScada(int varmin_id)
        {
            int x;

            dBase.updata[0].field = "modbus_addr";
            dBase.updata[1].field = "modbus_baud";
            dBase.updata[2].field = "dnp_addr";
            dBase.updata[3].field = "dnp_baud";
            dBase.updata[4].field = "dnp_clock";
            dBase.updata[5].field = "urbe_active";
            dBase.updata[6].field = "urbe_addr";
            dBase.updata[7].field = "urbe_notify";
            dBase.updata[8].field = "urbe_retry";
            dBase.updata[9].field = "urbe_min_ev";
            dBase.updata[10].field = "rbe_bi_class";
            dBase.updata[11].field = "rbe_ai_class";

            for (x = 0; x < 12; x++)
                dBase.updata[x].quote = false;
            dBase.updata[0].data = Convert.ToString(sxScada.modbusAddr);
            dBase.updata[1].data = Convert.ToString(sxScada.modbusBaud);
            dBase.updata[2].data = Convert.ToString(sxScada.dnpAddr);
            dBase.updata[3].data = Convert.ToString(sxScada.dnpBaud);
            dBase.updata[4].data = Convert.ToString(sxScada.dnpClock);
            dBase.updata[5].data = Convert.ToString(sxScada.urbeActive);
            dBase.updata[6].data = Convert.ToString(sxScada.urbeAddr);
            dBase.updata[7].data = Convert.ToString(sxScada.urbeNotify);
            dBase.updata[8].data = Convert.ToString(sxScada.urbeRetry);
            dBase.updata[9].data = Convert.ToString(sxScada.urbeMinEv);
            dBase.updata[10].data = Convert.ToString(sxScada.rbeBIclass);
            dBase.updata[11].data = Convert.ToString(sxScada.rbeAIclass);

            if (dBase.dbRecordExists("SCADA", varmin_id))
                return dBase.dbUpdateRecord("SCADA", 12, varmin_id);

            return dBase.dbAddRecord("SCADA", 12, varmin_id);
        }

        /// <summary>
        /// Stores the 27 deadbands in their scaled form, one column per index in the order listed.
        /// </summary>
        public static bool zUpdateDeadbands(int varmin_id)
        {
            int x;
            dBase.updata[0].field = "voltage";
            dBase.updata[1].field = "vcor";
            dBase.updata[2].field = "current";
            dBase.updata[3].field = "kW";
            dBase.updata[4].field = "kVAr";
            dBase.updata[5].field = "kVA";
            dBase.updata[6].field = "pwr_factor";
            dBase.updata[7].field = "angle";
            dBase.updata[8].field = "neutral_cur";
            dBase.updata[9].field = "frequency";
            dBase.updata[10].field = "ambient_temp";
            dBase.updata[11].field = "indoor_temp";
            dBase.updata[12].field = "operations";
            dBase.updata[13].field = "op_dly";
            dBase.updata[14].field = "anti_osc";
            dBase.updata[15].field = "cap_dsch";
            dBase.updata[16].field = "firmware";
            dBase.updata[17].field = "va";
            dBase.updata[18].field = "vb";
            dBase.updata[19].field = "vc";
            dBase.updata[20].field = "ca";
            dBase.updata[21].field = "cb";
            dBase.updata[22].field = "cc";
            dBase.updata[23].field = "cn";
            dBase.updata[24].field = "pfa";
            dBase.updata[25].field = "pfb";
            dBase.updata[26].field = "pfc";

            for (x = 0; x < DEADBANDS; x++)
            {
                dBase.updata[x].quote = false;
                dBase.updata[x].data = Convert.ToString(sxDeadband[x]);
            }

            if (dBase.dbRecordExists("Deadband", varmin_id))
                return dBase.dbUpdateRecord("Deadband", DEADBANDS, varmin_id);

            return dBase.dbAddRecord("Deadband", DEADBANDS, varmin_id);
        }

        /// <summary>
        /// Stores the analog map inverted: for each column y it searches sxAnalog for the first
        /// index x holding y and writes x, or "-1" when no index holds it. Example: sxAnalog[4] ==
        /// 0 puts "4" in the voltage column; if two indexes hold the same number only the lower one
        /// is recorded.
        /// </summary>
        public static bool zUpdateAI_Map(int varmin_id)
        {
            dBase.updata[0].field = "voltage";
            dBase.updata[1].field = "vcor";
            dBase.updata[2].field = "current";
            dBase.updata[3].field = "kW";
            dBase.updata[4].field = "kVAr";
            dBase.updata[5].field = "kVA";
            dBase.updata[6].field = "pwr_factor";
            dBase.updata[7].field = "angle";
            dBase.updata[8].field = "neutral_cur";
            dBase.updata[9].field = "frequency";
            dBase.updata[10].field = "ambient_temp";
            dBase.updata[11].field = "indoor_temp";
            dBase.updata[12].field = "operations";
            dBase.updata[13].field = "op_dly";
            dBase.updata[14].field = "anti_osc";
            dBase.updata[15].field = "cap_dsch";
            dBase.updata[16].field = "firmware";
            dBase.updata[17].field = "va";
            dBase.updata[18].field = "vb";
            dBase.updata[19].field = "vc";
            dBase.updata[20].field = "ca";
            dBase.updata[21].field = "cb";
            dBase.updata[22].field = "cc";
            dBase.updata[23].field = "cn";
            dBase.updata[24].field = "pfa";
            dBase.updata[25].field = "pfb";
            dBase.updata[26].field = "pfc";

            for (int y = 0; y < ANALOGS; y++)
            {
                dBase.updata[y].quote = false;
                dBase.updata[y].data = "-1";
                for (int x = 0; x < ANALOGS; x++)
                {
                    if (sxAnalog[x] == y)
                    {
                        dBase.updata[y].data = Convert.ToString(x);
                        break;
                    }
                }
            }
            if (dBase.dbRecordExists("AI_Map", varmin_id))
                return dBase.dbUpdateRecord("AI_Map", 27, varmin_id);
            return dBase.dbAddRecord("AI_Map", 27, varmin_id);
        }

        /// <summary>
        /// Same inversion for the 12 binary map entries, writing "-1" for a column no entry points
        /// at.
        /// </summary>
        public static bool zUpdateBI_Map(int varmin_id)
        {
            dBase.updata[0].field = "sw_status";
            dBase.updata[1].field = "remote_mode";
            dBase.updata[2].field = "delta_v_learn";
            dBase.updata[3].field = "fuse_status";
            dBase.updata[4].field = "anti_osc_inhibit";
            dBase.updata[5].field = "manual_mode";
            dBase.updata[6].field = "switch_lockout";
            dBase.updata[7].field = "return_auto";
            dBase.updata[8].field = "post_trip_dschg";
            dBase.updata[9].field = "fuse_lockout";
            dBase.updata[10].field = "anti_osc_lockout";
            dBase.updata[11].field = "fuse_lo_inhibit";

            for (int y = 0; y < BINARIES; y++)
            {
                dBase.updata[y].quote = false;
                dBase.updata[y].data = "-1";
                for (int x = 0; x < 12; x++)
                {
                    if (sxBinary[x] == y)
                    {
                        dBase.updata[y].data = Convert.ToString(x);
                        break;
                    }
                }
            }
            if (dBase.dbRecordExists("BI_Map", varmin_id))
                return dBase.dbUpdateRecord("BI_Map", BINARIES, varmin_id);
            return dBase.dbAddRecord("BI_Map", BINARIES, varmin_id);
        }

        /// <summary>
        /// For each table (zb false for table 0, true for table 1) writes rows in order until the
        /// first whose in-use flag is 0, dividing the stored value back by 10 or 100 as valueAdjust
        /// does, then deletes the stored rows from there to 9. Example: three rows in use writes
        /// rows 0 to 2 and deletes 3 to 9. A row marked in use after an unused one is not stored.
        /// </summary>
        public static bool zUpdateAlgorithm(int varmin_id)
        {
            bool zb = false;
            for (int z = 0; z < 2; z++)
            {
                int y;
                for (y = 0; y < FUSE; y++)
                {
                    if (sxStep[z, y, 5] == 0)
                        break;
                    double x = Convert.ToDouble(sxStep[z, y, 2]);
                    switch (sxStep[z, y, 0])
                    {
                        case 0:
                        case 9:
                            x /= 10.0;
                            break;
                        case 4:
                            x /= 100.0;
                            break;
                    }
                    if (dBase.dbStepExists(varmin_id, zb, y) == true)
                    {
                        dBase.dbUpdateStep(varmin_id, zb, y, sxStep[z, y, 0], sxStep[z, y, 1], x, sxStep[z, y, 3], sxStep[z, y, 4]);
                    }
                    else
                    {
                        dBase.dbAddStep(varmin_id, zb, y, sxStep[z, y, 0], sxStep[z, y, 1], x, sxStep[z, y, 3], sxStep[z, y, 4]);
                    }
                }
                // y is the first unused row, or FUSE when all ten are in use, in which case
                // nothing is deleted.
                for (int x = y; x < FUSE; x++)
                    dBase.dbDeleteStep(varmin_id, zb, x);
                zb = true;
            }
            return true;
        }

        /// <summary>
        /// dbHolidayCount fills sa with the stored holiday keys and returns how many there are.
        /// Slots are written in order until the first with month or day at or below zero: those
        /// with a key in sa are updated and the rest added, since sa stays 0 past the stored count.
        /// Stored holidays beyond the written count are then deleted; e.g. 3 holidays in sx against
        /// 5 stored updates keys 0 to 2 and deletes 3 and 4.
        /// </summary>
        public static bool zUpdateHolidays(int varmin_id)
        {
            int[] sa = new int[50];
            int y = dBase.dbHolidayCount(varmin_id, ref sa);
            int x;

            for (x = 0; x < 50; x++)
            {
                if ((sxHoliday[x].month <= 0) || (sxHoliday[x].day <= 0))
                    break;
                if (sa[x] > 0)
                {
                    dBase.dbUpdateHoliday(varmin_id, sxHoliday[x].year, sxHoliday[x].month, sxHoliday[x].day, sxHoliday[x].dow, sa[x]);
                }
                else
                {
                    dBase.dbAddHoliday(varmin_id, sxHoliday[x].year, sxHoliday[x].month, sxHoliday[x].day, sxHoliday[x].dow);
                }
            }
            for (; x < y; x++)
                dBase.dbDeleteHoliday(sa[x]);
            return true;
        }

        /// <summary>
        /// Removes the unit's rows from each configuration table and the Event table, then all 20
        /// step rows and all stored holidays; returns true in every case.
        /// </summary>
        public static bool zDeleteVArMin(int varmin_id)
        {
            dBase.dbDeleteRecord("Electrical", varmin_id);
            dBase.dbDeleteRecord("Timing", varmin_id);
            dBase.dbDeleteRecord("Wizard", varmin_id);
            dBase.dbDeleteRecord("Rack", varmin_id);
            dBase.dbDeleteRecord("SCADA", varmin_id);
            dBase.dbDeleteRecord("Deadband", varmin_id);
            dBase.dbDeleteRecord("AI_Map", varmin_id);
            dBase.dbDeleteRecord("BI_Map", varmin_id);
            dBase.dbDeleteRecord("Event", varmin_id);
            zDeleteAlgorithm(varmin_id);
            zDeleteHolidays(varmin_id);
            return true;
        }

        /// <summary>
        /// Deletes rows 0 to 9 of both tables whether or not they exist.
        /// </summary>
        public static bool zDeleteAlgorithm(int varmin_id)
        {
            bool zb = false;
            for (int z = 0; z < 2; z++)
            {
                for (int y = 0; y < FUSE; y++)
                    dBase.dbDeleteStep(varmin_id, zb, y);
                zb = true;
            }
            return true;
        }

        public static bool zDeleteHolidays(int varmin_id)
        {
            int[] sa = new int[50];
            int y = dBase.dbHolidayCount(varmin_id, ref sa);
            for (int x = 0; x < y; x++)
                dBase.dbDeleteHoliday(sa[x]);
            return true;
        }

        /// <summary>
        /// Zeroes all 120 slots of sxStep, in-use flags included.
        /// </summary>
        public static void zClearAlg()
        {
            for (int z = 0; z < 2; z++)
            {
                for (int y = 0; y < FUSE; y++)
                {
                    for (int x = 0; x < 6; x++)
                    {
                        sxStep[z,y,x] = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Formats one step row as fixed-width text, or returns an empty string when its in-use
        /// slot is not exactly 1. Example: slots 0, 1, 1205, 1, 2 give "Volt &lt; 120.5 C N".
        /// Values go through justRight with one decimal for parameters 0 and 9 and two for 4,
        /// matching the scaling valueAdjust applies. Action code 4 prints Z in table 0's if-true
        /// slot and T everywhere else.
        /// </summary>
        public static string zBuildStep(int type, int step, int [,,] hStep)
        {
            string s = "";

            if (hStep[type,step, 5] == 1)
            {
                string t = "";

                switch (hStep[type,step, 0])
                {
                    case 0:
                        s = "Volt";
                        t = justRight(hStep[type, step, 2], 1);
                        break;
                    case 1:
                        s = "Cur ";
                        t = justRight(hStep[type, step, 2], 0);
                        break;
                    case 2:
                        s = "kW  ";
                        t = justRight(hStep[type, step, 2], 0);
                        break;
                    case 3:
                        s = "kVAr";
                        t = justRight(hStep[type, step, 2], 0);
                        break;
                    case 4:
                        s = "Freq";
                        t = justRight(hStep[type, step, 2], 2);
                        break;
                    case 5:
                        s = "Temp";
                        t = justRight(hStep[type, step, 2], 0);
                        break;
                    case 6:
                        s = "Date";
                        t = justRight(hStep[type, step, 2], 0);
                        break;
                    case 7:
                        s = "Time";
                        t = justRight(hStep[type, step, 2], 0);
                        break;
                    case 8:
                        s = "DOW ";
                        t = justRight(hStep[type, step, 2], 0);
                        break;
                    case 9:
                        s = "VCor";
                        t = justRight(hStep[type, step, 2], 1);
                        break;
                    case 10:
                        s = "Fuse";
                        // A fuse value of 0 prints "Blown" and any other value " -OK-", both five
                        // characters wide like the padded numbers.
                        if (hStep[type, step, 2] == 0)
                        {
                            t = "Blown";
                        }
                        else
                        {
                            t = " -OK-";
                        }
                        break;
                    default:
                        s = "????";
                        t = "    ?";
                        break;
                }
                switch (hStep[type, step, 1])
                {
                    case 0:
                        s += " > ";
                        break;
                    case 1:
                        s += " < ";
                        break;
                    case 2:
                        s += " = ";
                        break;
                    default:
                        s += " ? ";
                        break;

                }
                s += t;
                switch (hStep[type, step, 3])
                {
                    case 0:
                        s += " O";
                        break;
                    case 1:
                        s += " C";
                        break;
                    case 2:
                        s += " N";
                        break;
                    case 3:
                        s += " S";
                        break;
                    case 4:
                        if (type == 0)
                            s += " Z";
                        else
                            s += " T";
                        break;
                    default:
                        s += " ?";
                        break;
                }
                switch (hStep[type,step, 4])
                {
                    case 0:
                        s += " O";
                        break;
                    case 1:
                        s += " C";
                        break;
                    case 2:
                        s += " N";
                        break;
                    case 3:
                        s += " S";
                        break;
                    case 4:
                        s += " T";
                        break;
                    default:
                        s += " ?";
                        break;
                }
            }
            return s;
        }

        /// <summary>
        /// Puts a decimal point into a scaled integer and right-aligns the text to five characters:
        /// dec 1 turns 1205 into "120.5", dec 2 turns 6000 into "60.00" and 6005 into "60.05",
        /// other dec values print the integer, e.g. 42 as "   42". Text longer than five characters
        /// is not cut.
        /// </summary>
        static private string justRight(int x, int dec)
        {
            string s = "";

            switch (dec)
            {
                case 1:
                    s = Convert.ToString(x / 10);
                    s += ".";
                    s += Convert.ToString(x % 10);
                    break;
                case 2:
                    s = Convert.ToString(x / 100);
                    s += ".";
                    int y = x % 100;
                    if (y == 0)
                        s += "00";
                    else
                        s += y.ToString("D2");
                    break;
                default:
                    s = Convert.ToString(x);
                    break;
            }

            return s.PadLeft(5);
        }

        public static void zGetOverview(hID cpID, hElectrical cpElectrical,
                                  hTiming cpTiming, hRack cpRack, hWizard cpWizard,
                                  int[,,] cpStep, hHoliday[] cpHoliday)
        {
        }

        /// <summary>
        /// Connects first when not connected, storing zConnect's text in tss0, then reads all
        /// parameters only if connected is true afterwards. formStart is set only when the read
        /// succeeds and restart is requested.
        /// </summary>
        public static bool zReadMenu(bool restart)
        {
            if (connected == false)
            {
                tss0 = communicate.zConnect();
            }
            if (connected == true)
            {
                if (zReadParms() == true)
                {
                    if (restart == true)
                    {
                        formStart = true;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// On failure the status texts change to "No Response" and valid_data is cleared; on
        /// success they show vxID.id and vxID.version as read by the full parameter read.
        /// </summary>
        public static bool zReadParms()
        {
            if (communicate.zReadAllParms(false) == false)
            {
                valid_data = false;
                tss1 = "No Response";
                tss2 = "";
                tss3.Text = "";
                return false;
            }
            else
            {
                valid_data = true;
                tss1 = "Connected ID:   " + vxID.id;
                tss2 = "Firmware Version:  " + Convert.ToString(vxID.version);
            }
            return true;
        }

        public static void zSetConnectedID()
        {
            tss1 = "Connected ID:   " + vxID.id;
        }
        /// <summary>
        /// This was moved to bootload
        /// </summary>
        public static bool zGetS19(string file)
        {
            bool rz = false;

            /// The bootload version is held in the file name
            /// let's get it and make sure it's there
            int x = file.IndexOf("vm12_");
            // The boot version is the three characters after "vm12_", and the marker has to start
            // beyond index 5: "firmware_vm12_123.s19" has it at 9 and gives 123, while
            // "x_vm12_123.s19" has it at 2 and is rejected with false. Non-numeric version digits
            // reset x to 0 and reject the file as well.
            if (x > 5)
            {
                try
                {
                    bootVersion = Convert.ToInt32(file.Substring(x + 5, 3));
                }
                catch
                {
                    x = 0;
                }
            }
            if (x > 5)
            {
                /// This is a proper version number
                System.IO.StreamReader s;
                // Every block is reset to 0xFF and unflagged first, so bytes no record writes
                // count as 0xFF in the sums and CRCs below.
                for (int y = 0; y < BOOT_BKS; y++)
                {
                    bootflg[y] = false;
                    for (int z = 0; z < 128; z++)
                        bootload[y, z] = 0xff;
                }

                s = new System.IO.StreamReader(file);
                /// It is defaulted to good OK
                rz = true;

                ///  There should be no issue with the S19 file being larger than Solid
                /// If this is the case, we will just throw an error

                while (s.EndOfStream == false)
                {
                    string colin = s.ReadLine();
                    // Only S2 records are used; each is "S2", a count byte, a 3-byte address,
                    // count minus 4 data bytes and a checksum byte, all in hex. A record is
                    // accepted when count, address bytes, data and checksum add up to 0xFF in the
                    // low byte, the usual S-record rule; the first bad record stops parsing with
                    // false, and other record types are skipped.
                    if (colin.StartsWith("S2"))
                    {
                        int chksum;
                        int blk = Convert.ToInt32(colin.Substring(2, 2), 16);
                        int bc = (blk - 4);
                        chksum = blk + Convert.ToInt32(colin.Substring(4, 2), 16);
                        chksum += Convert.ToInt32(colin.Substring(6, 2), 16);
                        chksum += Convert.ToInt32(colin.Substring(8, 2), 16);
                        // Addresses are shifted down by 0x7F0000, and results below zero are moved
                        // up by 0x080000; e.g. 0x7F0100 lands at offset 0x100, which is block 2,
                        // byte 0.
                        int addr = Convert.ToInt32(colin.Substring(4, 6), 16) - 0x7f0000;
                        if (addr < 0) // 8 MB Memory
                        {
                            addr += 0x080000;
                        }
                        for (int x2 = 0; x2 < bc; x2++)
                        {
                            int xx;
                            int tblk, taddr;

                            // Each data byte is placed by its own offset, so a record that crosses
                            // a 128-byte boundary continues into the next block and flags it too.
                            tblk = (addr + x2) / 128;
                            taddr = (addr + x2) % 128;
                            bootload[tblk, taddr] = Convert.ToByte(colin.Substring(x2 * 2 + 10, 2), 16);
                            bootflg[tblk] = true;
                            xx = bootload[tblk, taddr];
                            chksum += xx;
                        }
                        chksum += Convert.ToByte(colin.Substring(bc * 2 + 10, 2), 16);
                        chksum &= 0xff;
                        if (chksum != 0xff)
                        {
                            rz = false;
                            break;
                        }
                    }
                }
                s.Close();
                s.Dispose();
                if (rz)
                {

                    // a 256/8 + 1 + 1/2 length array for CRC's
                    // Note that this should match above
                    checksum = 0;
                    block_count = 0;
                    // Runs over all 640 blocks, used or not: checksum adds every byte including
                    // 0xFF fill, block_count counts blocks with any byte other than 0xFF, and
                    // bootcrc gets each block's CRC from modbus.zCRC with its two bytes swapped by
                    // deIntel.
                    for (int i = 0; i < BOOT_BKS; i++)
                    {
                        bool blkflg = false;
                        byte[] blk = new byte[128];

                        for (int j = 0; j < 128; j++)
                        {
                            blk[j] = bootload[i, j];
                            checksum += blk[j];
                            if (blk[j] != 0xFF)
                                blkflg = true;
                        }
                        if (blkflg)
                            block_count++;
                        bootcrc[i] = deIntel(modbus.zCRC(blk, 128, false, false));
                    }
                    checksum &= 0xffff;
                }
            }

            return rz;
        }

        /// <summary>
        /// Swaps the low two bytes of x and drops anything above them, e.g. 0x1234 becomes 0x3412
        /// and 0x12345 becomes 0x4523.
        /// </summary>
        static private int deIntel(int x)
        {
            int w = 0;

            w = (x & 0xff) << 8;
            return ((x & 0xff00) >> 8) | w;
        }

        /// <summary>
        /// Returns dflt when the key is absent and also when the stored value is exactly "-1",
        /// since that text doubles as the not-found marker; a miss also clears flgImport through
        /// the one-argument form.
        /// </summary>
        public static string zCheckRead(string check, string dflt)
        {
            string dflt2 = zCheckRead(check);
            if (dflt2 == "-1") return dflt;
            return dflt2;
        }

        /// <summary>
        /// Linear scan of the first impcnt import entries with ordinal string equality; when a
        /// description repeats, the first match wins.
        /// </summary>
        public static string zCheckRead(string check)
        {
            for (int i = 0; i < impcnt; i++)
            {
                if (imp[i].desc == check)
                {
                    return imp[i].value;
                }
            }
            flgImport = false;
            return "-1";
        }

        /// <summary>
        /// Same padding rule as dec2: one leading zero below 10, e.g. 4 gives "04".
        /// </summary>
        public static string lzDec(int x)
        {
            if (x < 10)
                return "0" + x.ToString();
            return x.ToString();
        }

    }
}
