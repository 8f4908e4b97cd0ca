using System;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1Chart;
using log4net;

namespace VAr_Min_Companion_Software
{
    class global
    {
        /// <summary>
        /// Builds "major.minor.rev" with minor and rev left-padded to two digits, so 7, 15 and 8
        /// give "7.15.08". The constants it reads are declared below it, which works because const
        /// values are fixed at compile time and do not depend on static initialization order.
        /// </summary>
        public static readonly string Version = Convert.ToString(software_version_major) + "." + Convert.ToString(software_version_minor).PadLeft(2, '0') + "." + Convert.ToString(software_version_rev).PadLeft(2, '0');
        public const uint software_version_major = 7; //Year
        public const uint software_version_minor = 15; //Week
        public const uint software_version_rev = 8; //rev
        public const char software_version_beta = '`';
        public static Boolean zalteno_mode = false;
        public static Boolean checked_for_zalteno_mode = false;

        private const string Author = "Alex Example";

        /// <summary>
        /// Firmware version threshold: fullCurrent answers true only for versions at or above it,
        /// and init_hxID starts from it.
        /// </summary>
        public const double VersionID = 9.06;

        public static bool bootForm = false;
        /// <summary>
        /// Parameter codes 0 to 10 stored in slot 0 of each algorithm step; zBuildStep prints a
        /// name for each, and valueAdjust and zUpdateAlgorithm scale VOLT and VCOR by 10 and FREQ
        /// by 100. FUSE (10) also sizes every step array and bounds every step loop, so changing it
        /// changes both a parameter code and the number of steps per set.
        /// </summary>
        const int VOLT = 0;
        const int CUR = 1;
        const int KW = 2;
        const int KVAR = 3;
        const int FREQ = 4;
        const int TEMP = 5;
        const int DATE = 6;
        const int TIME = 7;
        const int DOW = 8;
        const int VCOR = 9;
        const int FUSE = 10;
        /// <summary>
        /// Codes 0 to 5; of these, zBuildStep uses PARM, OPER and VALU as the condition code in
        /// slot 1 of a step, printing 0 as &gt;, 1 as &lt; and 2 as =.
        /// </summary>
        const int PARM = 0;
        const int OPER = 1;
        const int VALU = 2;
        const int TRUE = 3;
        const int FALS = 4;
        const int INCL = 5;

        /// <summary>
        /// zRetrieveElectrical keeps a nonzero lpcs only when the current ratio register equals
        /// LP_RATIO. LIND_PS90 (90) serves both as the phase-to-phase offset added to or removed
        /// from phaseShiftCur and as the step size between gainCurrent and lpcsMaxCur.
        /// </summary>
        const int LP_RATIO = 60;
        const int LP_FILT = 65;
        const int LIND_PS = 0;
        const int LIND_PS90 = 90;
        /// <summary>
        /// These four values are the same numbers zRetrieveElectrical matches as phaseShiftCur case
        /// labels: 155 and 65 map to lpcs 2, and 169 and 79 map to lpcs 3.
        /// </summary>
        const int FP7A_PS = 155;
        const int FP7A_PS90 = 65;
        const int FP1A_PS = 169;
        const int FP1A_PS90 = 79;
        /// <summary>
        /// Element counts for the SCADA arrays. Several copy routines move deadbands and analogs in
        /// one loop bounded by DEADBANDS, which holds only while ANALOGS and DEADBANDS are equal.
        /// </summary>
        public const int ANALOGS = 27;
        public const int BINARIES = 12;
        public const int DEADBANDS = 27;
        public static mdiVArMin mdv = null;

        public static double phMult = 3;

        public static Boolean new_config = false;
        public static Boolean connected = false;
        public static Boolean responding = false;
        public static Boolean valid_data = false;

        public static int[] pElec = new int[7];
        public static int[] pParm = new int[6];

        /// <summary>
        /// Step counts per set as read from a template by zLoadTemplate; index 0 is the first step
        /// set and index 1 the second.
        /// </summary>
        public static int[] steps = new int[2];

        public static string idHold;

        /// <summary>
        /// Electrical settings in display units. nosensor is derived, true when lpcsAmps_Volt is 0,
        /// and zCompareElectrical checks fourteen fields but not nosensor, hystOn or hystOff, so
        /// differences in those three set no bit.
        /// </summary>
        public struct hElectrical
        {
            public int  primary;
            public int  secondary;
            public int  frequency;
            public bool sensor;
            public bool nosensor;
            /// <summary>
            /// Half of the device ratio register: zRetrieveElectrical divides by 2 and
            /// zLoadElectrical multiplies by 2, which lets this hold half-steps such as 300.5.
            /// </summary>
            public double ctRatio;
            public int  lpcs;
            public int  lpcsMaxCur;
            public int  lpcsAmps_Volt;
            public int  phaseShift;
            public bool harmonicComp;
            /// <summary>
            /// Only 0, 1 and -1 survive a device round trip; zLoadElectrical sends any other value
            /// as -1.
            /// </summary>
            public int  powerFlow;
            public double hystOn;
            public double hystOff;
            public bool learn;
            public bool phase_phase;
            public double thd_thresh;
        };
        /// <summary>
        /// Timing settings. antiOscInhib holds the inverse of the device's inhibAntiOsc control
        /// bit, and the two trip delays are the register values divided by 10.
        /// </summary>
        public struct hTiming
        {
            public bool disChargeInhib;
            public bool returnToAuto;
            public bool antiOscInhib;
            public int  antiOscTime;
            public int  antiOscMax;
            public int  swOperate;
            public int  dlyClose;
            public int  dlyOpen;
            public double dlyTripVolt;
            public double dlyTripFreq;
            public int  dlyCloseMult;
            public int  dlyOpenMult;
            public int  tempLag;
            public int  fallBack;
        };

        /// <summary>
        /// Wizard settings. vOvride and vUndride are the register values divided by 10, and
        /// relayingVoltage and relayingFrequency are packed into one relaying byte by zLoadWizard.
        /// </summary>
        public struct hWizard
        {
            public int controlOn;
            public int controlWith;
            public double vUndride;
            public double vOvride;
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

        /// <summary>
        /// Rack settings; dcTrip and fuseLockoutInh are read from control or binary registers
        /// depending on lockoutOK, as zRetrieveRack shows.
        /// </summary>
        public struct hRack
        {
            public int neutRatio;
            public int neutThresh;
            public int switchSense;     //0-delta source/stacked, 1-E source/vertical, 2-E load/horizontal
            public int neutSense;
            public  bool  dcTrip;
            public bool fuseLockoutInh;
        };

        /// <summary>
        /// SCADA settings filled by zRetrieveScada; urbeActive is taken from a different register
        /// source depending on lockoutOK.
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

        /// <summary>
        /// Each of these arrays is allocated once by the static initializer at MAX_GRF entries, 16
        /// arrays of 8-byte elements at about 240 KB each.
        /// </summary>
        public const int MAX_GRF = 30720;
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

        /// <summary>
        /// Unit identity. The version double is what every threshold helper compares, and revCode
        /// is compared with "4" by dtxThis.
        /// </summary>
        public struct hID
        {
            public string id;
            public double version;
            public string revCode;
        };

        /// <summary>
        /// One holiday entry; an entry whose month or day is 0 counts as empty, and zUpdateHolidays
        /// stops at the first such entry.
        /// </summary>
        public struct hHoliday
        {
            public int year;
            public int month;
            public int day;
            public int dow;

        };

        /// <summary>
        /// One formatted device event from zRetrieveEvents; valid is false when any date or time
        /// field read from the device is out of range.
        /// </summary>
        public struct Event
        {
            public string date;
            public string time;
            public string opEvent;
            public bool valid;
        };

        public static int id_xfer = 0;
        public static string inputBox = "";
        public static string inputAnswer = "";
        public static Boolean comBusy = false;

        /// <summary>
        /// One imported key and value pair; zCheckRead looks entries up by exact desc match.
        /// </summary>
        public struct import
        {
            public string desc;
            public string value;
        };

        /// <summary>
        /// zCheckRead clears this on every missed lookup and nothing here sets it back to true, so
        /// it stays false after the first miss until other code resets it.
        /// </summary>
        public static Boolean flgImport = true;
        public static import[] imp = new import[256];
        public static int impcnt = 0;

        /// <summary>
        /// Must be assigned before zReadParms takes its failure path, which writes tss3.Text.
        /// </summary>
        public static ToolStripStatusLabel tss3 = null;
        /// <summary>
        /// Assignments among these fields copy the whole value, since the h types are structs; the
        /// array fields below are instead copied element by element, so each set keeps its own
        /// array objects.
        /// </summary>
        public static hElectrical sxElectrical;
        public static hElectrical cxElectrical;
        public static hElectrical vxElectrical;
        public static hTiming sxTiming;
        public static hTiming cxTiming;
        public static hTiming vxTiming;
        public static hWizard sxWizard;
        public static hWizard cxWizard;
        public static hWizard vxWizard;
        public static hRack sxRack;
        public static hRack cxRack;
        public static hRack vxRack;
        public static hScada sxScada;
        public static hScada cxScada;
        public static hScada vxScada;
        public static hID sxID;
        public static hID cxID;
        public static hID vxID;
        /// <summary>
        /// Difference masks left by zCompareImage and its helpers: zero means the group matched,
        /// and each set bit marks one differing field, step or index. cmpAlgorithm has one mask per
        /// step set, bit n standing for step n.
        /// </summary>
        public static int cmpID = 0;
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
        /// Deadbands in the units left by zRetrieveScada scaling, for example 1.5 rather than the
        /// raw 15.
        /// </summary>
        public static double[] sxDeadband = new double[DEADBANDS];
        public static double[] cxDeadband = new double[DEADBANDS];
        public static double[] vxDeadband = new double[DEADBANDS];
        public static int[] sxAnalog = new int[ANALOGS];
        public static int[] cxAnalog = new int[ANALOGS];
        public static int[] vxAnalog = new int[ANALOGS];
        public static int[] sxBinary = new int[BINARIES];
        public static int[] cxBinary = new int[BINARIES];
        public static int[] vxBinary = new int[BINARIES];

        /// <summary>
        /// Step arrays indexed [set, step, slot]: slot 0 parameter code, 1 condition code, 2 value
        /// as a scaled integer, 3 ifTrue action, 4 ifFalse action, 5 in-use flag (1 used, 0 not).
        /// Slot 2 holds tenths for VOLT and VCOR and hundredths for FREQ, so 121.5 is stored as
        /// 1215.
        /// </summary>
        public static int[,,] sxStep = new int[2, FUSE, 6];
        public static int[,,] cxStep = new int[2, FUSE, 6];
        public static int[,,] vxStep = new int[2, FUSE, 6];
        /// <summary>
        /// Fixed at 50 entries, the count every holiday copy, compare and device transfer loop
        /// walks.
        /// </summary>
        public static hHoliday[] sxHoliday = new hHoliday[50];
        public static hHoliday[] cxHoliday = new hHoliday[50];
        public static hHoliday[] vxHoliday = new hHoliday[50];

        /// <summary>
        /// zSendWizard sets this after a successful write; nothing here clears it.
        /// </summary>
        public static Boolean wizardWrite = false;
        public static Boolean wizardBuild = false;
        /// <summary>
        /// Sized 500, while zRetrieveEvents fills at most the first 240 entries and leaves the rest
        /// as they were.
        /// </summary>
        public static Event[] events = new Event[500];

        /// <summary>
        /// These parameterless helpers evaluate the versioned overloads against vxID, so their
        /// answers mean something only after the connected unit's version and revision have been
        /// read into vxID.
        /// </summary>
        public static bool vt2This()
        {
            return vt2This(vxID.version);
        }

        public static bool dtxThis()
        {
            return dtxThis(vxID.revCode);
        }

        /// <summary>
        /// Status texts: zReadMenu puts the zConnect result in tss0, and zReadParms writes tss1 and
        /// tss2.
        /// </summary>
        public static string tss0 = "";
        public static string tss1 = "";
        public static string tss2 = "";

        /// <summary>
        /// zReadMenu sets formStart when called with restart after a successful parameter read;
        /// nothing here clears it.
        /// </summary>
        public static bool formStart = false;
        public static bool userOff = false;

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
        /// <summary>
        /// True for versions at or above VersionID (9.06): 9.06 gives true and 9.05 false.
        /// </summary>
        public static bool fullCurrent(double ver)
        {
            if (ver < VersionID) return false;
            else return true;
        }
        /// <summary>
        /// Splits the version line into ranges: false below 8.2, true from 8.2 up to but not
        /// including 8.3, false from 8.3 up to 8.4, then true from 8.4 on, so 8.25 gives true, 8.35
        /// false and 9.00 true through the final else. zRetrieveScada, zRetrieveRack and zSendRack
        /// use this answer to choose between control and binary register sources.
        /// </summary>
        public static bool lockoutOK(double ver)
        {
            if (ver < 8.2) return false;
            else if (ver > 9.00) return true;
            else if (ver >= 8.2 && ver < 8.3) return true;
            else if (ver < 8.4) return false;
            else return true;
        }
        /// <summary>
        /// True from 9.00 on. It also selects the extended event read of 240 entries instead of 32,
        /// and whether the wizard frequency relaying bit is read.
        /// </summary>
        public static bool fallbackOK(double ver)
        {
            if (ver >= 9.00) return true;
            else return false;
        }
        /// <summary>
        /// False below 8.17, true from 8.17 up to 8.3, false from 8.3 up to 8.37, and true from
        /// 8.37 on; so 8.2 gives true, 8.33 false and 8.4 true.
        /// </summary>
        public static bool unsolicitedOK(double ver)
        {
            if (ver < 8.17) return false;
            else if (ver >= 9.00) return true;
            else if (ver >= 8.17 && ver < 8.3) return true;
            else if (ver < 8.37) return false;
            else return true;
        }
        /// <summary>
        /// True only in the band from 8.5 up to but not including 8.7; neutOK and acdcOK return
        /// false for any version in this band.
        /// </summary>
        public static bool vt2This(double ver)
        {
            if (ver < 8.5) return false;
            else if (ver >= 8.7) return false; 
            else return true;
        }
        /// <summary>
        /// Exact string comparison, so only "4" matches; "04", " 4" or null give false.
        /// </summary>
        public static bool dtxThis(string revCode)
        {
            if (revCode == "4") return true;
            else return false;
        }
        /// <summary>
        /// True from 8.12 on.
        /// </summary>
        public static bool passOK(double ver)
        {
            if (ver < 8.12) return false;
            else return true;
        }
        /// <summary>
        /// True from 8.16 on except inside the vt2This band: 8.4 gives true, 8.6 false and 8.7
        /// true.
        /// </summary>
        public static bool neutOK(double ver)
        {
            if (vt2This(ver)) return false;
            else
            {
                if (ver < 8.16) return false;
                else return true;
            }
        }
        /// <summary>
        /// Same ranges as neutOK with one more exclusion: the revision test calls the parameterless
        /// dtxThis, which reads vxID.revCode, so a revision code of "4" on the connected unit makes
        /// this false whatever version is passed in.
        /// </summary>
        public static bool acdcOK(double ver)
        {
            if (vt2This(ver)) return false; 
            else if (dtxThis()) return false;
            else
            {
                if (ver < 8.16) return false;
                else return true;
            }
        }
        /// <summary>
        /// Requires both a firmware version that supports three-phase units and the device's
        /// threePh bit. The non-short-circuit &amp; reads communicate.binary.threePh even when the
        /// version test is already false.
        /// </summary>
        public static bool threePhaseThis(double ver)
        {
            if (threePhaseUnit(ver) & communicate.binary.threePh) return true;
            else return false;
        }
        /// <summary>
        /// True from 9.00 on and in the band from 8.3 up to but not including 8.5; 8.4 gives true
        /// and 8.6 false.
        /// </summary>
        public static bool threePhaseUnit(double ver)
        {
            if (ver >= 9.00) return true;
            if ((ver >= 8.3)
            && (ver < 8.5))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Compares the cx snapshot against the passed image and returns a mask of differing
        /// groups: 0x0001 ID, 0x0002 electrical, 0x0004 timing, 0x0008 rack, 0x0010 wizard, 0x0020
        /// steps, 0x0040 holidays, 0x0080 SCADA, 0x0100 deadbands, 0x0200 analog map, 0x0400 binary
        /// map, plus 0x4000 when cx has the higher version and 0x8000 when it has the lower. It
        /// also rewrites every cmp field, and the passed arrays must have full dimensions or
        /// indexing throws.
        /// </summary>
        public static Int32 zCompareImage(hID cpID, hElectrical cpElectrical, hTiming cpTiming, hRack cpRack, hWizard cpWizard, int[,,] cpStep, hHoliday[] cpHoliday, hScada cpScada, double[] cpDeadband, int[] cpAnalog, int[] cpBinary)
        {
            int cmpAll = 0;
            int cmpBits;

            if (cxID.version > cpID.version) cmpAll |= 0x4000;
            if (cxID.version < cpID.version) cmpAll |= 0x8000;
            // cmpID is zeroed, and when the IDs differ it receives the mask built so far, which
            // can already hold a version bit: a newer cx version with a different ID leaves cmpID
            // at 0x4001.
            cmpID = 0;
            if (cxID.id != cpID.id)
            {
                cmpAll |= 0x0001;
                cmpID = cmpAll;
            }
            // Each helper also leaves its own per-field mask in the matching cmp field; a false
            // return only means that mask is nonzero.
            if (!zCompareElectrical(cpElectrical)) cmpAll |= 0x0002;
            if (!zCompareTiming(cpTiming)) cmpAll |= 0x0004;
            if (!zCompareRack(cpRack)) cmpAll |= 0x0008;
            if (!zCompareWizard(cpWizard)) cmpAll |= 0x0010;

            // For each step set, bit n of cmpAlgorithm[s] marks step n as different in any of its
            // six slots, the in-use flag included. Example: if only slot 2 of step 3 in set 1
            // differs, cmpAlgorithm[1] becomes 0x08 and cmpAll gains 0x0020.
            for (int s = 0; s < 2; s++)
            {
                cmpAlgorithm[s] = 0;
                cmpBits = 1;
                for (int x = 0; x < FUSE; x++)
                {
                    for (int offset = 0; offset < 6; offset++)
                    {
                        if (cxStep[s, x, offset] != cpStep[s, x, offset])
                        {
                            cmpAll |= 0x0020;
                            cmpAlgorithm[s] |= cmpBits;
                        }
                    }
                    cmpBits <<= 1;
                }
            }

            cmpHoliday = 0;
            for (int x = 0; x < 50; x++)
            {
                // Struct Equals compares all four fields of the entry; cmpHoliday only records
                // that some entry differed, as the value 1, not which index.
                if (!cxHoliday[x].Equals(cpHoliday[x]))
                {
                    cmpHoliday = 0b00001;
                    cmpAll |= 0x0040;
                }
            }

            if (!zCompareScada(cpScada)) cmpAll |= 0x0080;

            // Bit n of cmpDeadband marks index n, so a differing deadband at index 9 sets 0x200,
            // and all 27 indexes fit in an int. The doubles are compared exactly, so values
            // reached by different arithmetic can differ in the last bit and still count as
            // changed.
            cmpDeadband = 0;
            cmpBits = 1;
            for (int index = 0; index < DEADBANDS; index++)
            {
                if (cxDeadband[index] != cpDeadband[index])
                {
                    cmpDeadband |= cmpBits;
                    cmpAll |= 0x0100;
                }
                cmpBits <<= 1;
            }

            // Same bit-per-index scheme as the deadbands, over the 27 analog map entries.
            cmpAnalog = 0;
            cmpBits = 1;
            for (int index = 0; index < ANALOGS; index++)
            {
                if (cxAnalog[index] != cpAnalog[index])
                {
                    cmpAnalog |= cmpBits;
                    cmpAll |= 0x0200;
                }
                cmpBits <<= 1;
            }

            // Same scheme again over the 12 binary map entries.
            cmpBinary = 0;
            cmpBits = 1;
            for (int index = 0; index < BINARIES; index++)
            {
                if (cxBinary[index] != cpBinary[index])
                {
                    cmpBinary |= cmpBits;
                    cmpAll |= 0x0400;
                }
                cmpBits <<= 1;
            }

            return cmpAll;
        }

        /// <summary>
        /// Copies the vx set into sx by passing every vx field to zCopyToScratch.
        /// </summary>
        public static bool zCopyFromVArMin()
        {
            return zCopyToScratch(vxID, vxElectrical, vxTiming, vxRack, vxWizard, vxStep, vxHoliday, vxScada, vxDeadband, vxAnalog, vxBinary);
        }

        /// <summary>
        /// Copies the vx set into the caller's image. The structs are replaced through ref, but the
        /// arrays are filled in place, so the caller must pass arrays already allocated as [2, 10,
        /// 6] steps, 50 holidays, 27 deadbands, 27 analogs and 12 binaries; the ref on the arrays
        /// never swaps them for the vx arrays.
        /// </summary>
        public static bool zCopyFromVArMin(ref hID cpID, ref hElectrical cpElectrical, ref hTiming cpTiming, ref hRack cpRack, ref hWizard cpWizard, ref int[,,] cpStep, ref hHoliday[] cpHoliday, ref hScada cpScada, ref double[] cpDeadband, ref int[] cpAnalog, ref int[] cpBinary)
        {
            cpID = vxID;
            cpElectrical = vxElectrical;
            cpTiming = vxTiming;
            cpRack = vxRack;
            cpWizard = vxWizard;
            for (int s = 0; s < 2; s++)
            {
                for (int x = 0; x < FUSE; x++)
                {
                    for (int offset = 0; offset < 6; offset++)
                        cpStep[s, x, offset] = vxStep[s, x, offset];
                }
            }
            for (int x = 0; x < 50; x++)
                cpHoliday[x] = vxHoliday[x];
            cpScada = vxScada;
            // One loop copies both deadbands and analogs, relying on DEADBANDS equalling ANALOGS.
            for (int index = 0; index < DEADBANDS; index++)
            {
                cpDeadband[index] = vxDeadband[index];
                cpAnalog[index] = vxAnalog[index];
            }
            for (int index = 0; index < BINARIES; index++)
                cpBinary[index] = vxBinary[index];

            return true;
        }

        /// <summary>
        /// Copies the sx set into the caller's image, filling arrays in place; the deadband, analog
        /// and binary arrays are passed without ref yet still receive the data, because only the
        /// references are copied.
        /// </summary>
        public static bool zCopyToImage(ref hID cpID, ref hElectrical cpElectrical, ref hTiming cpTiming, ref hRack cpRack, ref hWizard cpWizard, ref int[,,] cpStep, ref hHoliday[] cpHoliday, ref hScada cpScada, double[] cpDeadband, int[] cpAnalog, int[] cpBinary)
        {
            cpID = sxID;
            cpElectrical = sxElectrical;
            cpTiming = sxTiming;
            cpRack = sxRack;
            cpWizard = sxWizard;
            for (int s = 0; s < 2; s++)
            {
                for (int x = 0; x < FUSE; x++)
                {
                    for (int offset = 0; offset < 6; offset++)
                        cpStep[s, x, offset] = sxStep[s, x, offset];
                }
            }
            for (int x = 0; x < 50; x++)
                cpHoliday[x] = sxHoliday[x];
            cpScada = sxScada;
            for (int index = 0; index < DEADBANDS; index++)
            {
                cpDeadband[index] = sxDeadband[index];
                cpAnalog[index] = sxAnalog[index];
            }
            for (int index = 0; index < BINARIES; index++)
                cpBinary[index] = sxBinary[index];

            return true;
        }

        /// <summary>
        /// Copies a caller's image into sx. Because the arrays are copied element by element, sx
        /// keeps its own arrays and later edits to the caller's image do not show up in sx.
        /// </summary>
        public static bool zCopyToScratch(hID cpID, hElectrical cpElectrical, hTiming cpTiming, hRack cpRack, hWizard cpWizard, int[,,] cpStep, hHoliday[] cpHoliday, hScada cpScada, double[] cpDeadband, int[] cpAnalog, int[] cpBinary)
        {
            sxID = cpID;
            sxElectrical = cpElectrical;
            sxTiming = cpTiming;
            sxRack = cpRack;
            sxWizard = cpWizard;
            for (int s = 0; s < 2; s++)
            {
                for (int x = 0; x < FUSE; x++)
                {
                    for (int offset = 0; offset < 6; offset++)
                        sxStep[s, x, offset] = cpStep[s, x, offset];
                }
            }
            for (int x = 0; x < 50; x++)
                sxHoliday[x] = cpHoliday[x];
            sxScada = cpScada;
            for (int index = 0; index < DEADBANDS; index++)
            {
                sxDeadband[index] = cpDeadband[index];
                sxAnalog[index] = cpAnalog[index];
            }
            for (int index = 0; index < BINARIES; index++)
                sxBinary[index] = cpBinary[index];

            return true;
        }

        /// <summary>
        /// Snapshots vx into cx; zCompareImage measures differences against whatever this last
        /// copied, so calling it after a fresh device read makes the comparison relative to the
        /// unit's current settings.
        /// </summary>
        public static bool zCopyVArMinToCompare()
        {
            cxID = vxID;
            cxElectrical = vxElectrical;
            cxTiming = vxTiming;
            cxRack = vxRack;
            cxWizard = vxWizard;
            for (int s = 0; s < 2; s++)
            {
                for (int x = 0; x < FUSE; x++)
                {
                    for (int offset = 0; offset < 6; offset++)
                        cxStep[s, x, offset] = vxStep[s, x, offset];
                }
            }
            for (int x = 0; x < 50; x++)
                cxHoliday[x] = vxHoliday[x];
            cxScada = vxScada;
            for (int index = 0; index < DEADBANDS; index++)
            {
                cxDeadband[index] = vxDeadband[index];
                cxAnalog[index] = vxAnalog[index];
            }
            for (int index = 0; index < BINARIES; index++)
                cxBinary[index] = vxBinary[index];

            return true;
        }

        /// <summary>
        /// Sets one cmpElectrical bit per differing field, 0x0001 for primary through 0x2000 for
        /// thd_thresh, and returns true only when none differ. ctRatio and thd_thresh are compared
        /// as exact doubles.
        /// </summary>
        private static bool zCompareElectrical(hElectrical cpElectrical)
        {
            cmpElectrical = 0;
            if (!(cxElectrical.primary == cpElectrical.primary)) cmpElectrical |= 0x0001;
            if (!(cxElectrical.secondary == cpElectrical.secondary)) cmpElectrical |= 0x0002;
            if (!(cxElectrical.frequency == cpElectrical.frequency)) cmpElectrical |= 0x0004;
            if (!(cxElectrical.sensor == cpElectrical.sensor)) cmpElectrical |= 0x0008;
            if (!(cxElectrical.ctRatio == cpElectrical.ctRatio)) cmpElectrical |= 0x0010;
            if (!(cxElectrical.lpcs == cpElectrical.lpcs)) cmpElectrical |= 0x0020;
            if (!(cxElectrical.lpcsMaxCur == cpElectrical.lpcsMaxCur)) cmpElectrical |= 0x0040;
            if (!(cxElectrical.lpcsAmps_Volt == cpElectrical.lpcsAmps_Volt)) cmpElectrical |= 0x0080;
            if (!(cxElectrical.phaseShift == cpElectrical.phaseShift)) cmpElectrical |= 0x0100;
            if (!(cxElectrical.harmonicComp == cpElectrical.harmonicComp)) cmpElectrical |= 0x0200;
            if (!(cxElectrical.powerFlow == cpElectrical.powerFlow)) cmpElectrical |= 0x0400;
            if (!(cxElectrical.phase_phase == cpElectrical.phase_phase)) cmpElectrical |= 0x0800;
            if (!(cxElectrical.learn == cpElectrical.learn)) cmpElectrical |= 0x1000;
            if (!(cxElectrical.thd_thresh == cpElectrical.thd_thresh)) cmpElectrical |= 0x2000;
            if (cmpElectrical == 0) return true;
            else return false;
        }

        /// <summary>
        /// Sets one cmpTiming bit per differing field, 0x0001 for disChargeInhib through 0x2000 for
        /// fallBack, and returns true only when the mask stays zero.
        /// </summary>
        private static bool zCompareTiming(hTiming cpTiming)
        {
            cmpTiming = 0;
            if (!(cxTiming.disChargeInhib == cpTiming.disChargeInhib)) cmpTiming |= 0x0001;
            if (!(cxTiming.returnToAuto == cpTiming.returnToAuto)) cmpTiming |= 0x0002;
            if (!(cxTiming.antiOscInhib == cpTiming.antiOscInhib)) cmpTiming |= 0x0004;
            if (!(cxTiming.antiOscTime == cpTiming.antiOscTime)) cmpTiming |= 0x0008;
            if (!(cxTiming.antiOscMax == cpTiming.antiOscMax)) cmpTiming |= 0x0010;
            if (!(cxTiming.swOperate == cpTiming.swOperate)) cmpTiming |= 0x0020;
            if (!(cxTiming.dlyClose == cpTiming.dlyClose)) cmpTiming |= 0x0040;
            if (!(cxTiming.dlyOpen == cpTiming.dlyOpen)) cmpTiming |= 0x0080;
            if (!(cxTiming.dlyTripVolt == cpTiming.dlyTripVolt)) cmpTiming |= 0x0100;
            if (!(cxTiming.dlyTripFreq == cpTiming.dlyTripFreq)) cmpTiming |= 0x0200;
            if (!(cxTiming.dlyCloseMult == cpTiming.dlyCloseMult)) cmpTiming |= 0x0400;
            if (!(cxTiming.dlyOpenMult == cpTiming.dlyOpenMult)) cmpTiming |= 0x0800;
            if (!(cxTiming.tempLag == cpTiming.tempLag)) cmpTiming |= 0x1000;
            if (!(cxTiming.fallBack == cpTiming.fallBack)) cmpTiming |= 0x2000;
            if (cmpTiming == 0) return true;
            else return false;
        }

        /// <summary>
        /// Sets one cmpWizard bit per differing field; the two relaying flags share bit 0x0400, so
        /// a change in either sets it.
        /// </summary>
        private static bool zCompareWizard(hWizard cpWizard)
        {
            cmpWizard = 0;

            if (!(cxWizard.controlOn == cpWizard.controlOn)) cmpWizard |= 0x0001;
            if (!(cxWizard.controlWith == cpWizard.controlWith)) cmpWizard |= 0x0002;
            if (!(cxWizard.vUndride == cpWizard.vUndride)) cmpWizard |= 0x0004;
            if (!(cxWizard.vOvride == cpWizard.vOvride)) cmpWizard |= 0x0008;
            if (!(cxWizard.capVal == cpWizard.capVal)) cmpWizard |= 0x0010;
            if (!(cxWizard.kvarClose == cpWizard.kvarClose)) cmpWizard |= 0x0020;
            if (!(cxWizard.timeLow == cpWizard.timeLow)) cmpWizard |= 0x0040;
            if (!(cxWizard.timeHigh == cpWizard.timeHigh)) cmpWizard |= 0x0080;
            if (!(cxWizard.tempHigh == cpWizard.tempHigh)) cmpWizard |= 0x0100;
            if (!(cxWizard.tempLow == cpWizard.tempLow)) cmpWizard |= 0x0200;
            if (!(cxWizard.relayingVoltage == cpWizard.relayingVoltage) || !(cxWizard.relayingFrequency == cpWizard.relayingFrequency)) cmpWizard |= 0x0400;
            if (!(cxWizard.lpcsPosition == cpWizard.lpcsPosition)) cmpWizard |= 0x0800;

            if (cmpWizard == 0) return true;
            else return false;
        }

        /// <summary>
        /// Six fields and six bits, 0x0001 for neutRatio through 0x0020 for fuseLockoutInh.
        /// </summary>
        private static bool zCompareRack(hRack cpRack)
        {
            cmpRack = 0;

            if (!(cxRack.neutRatio == cpRack.neutRatio)) cmpRack |= 0x0001;
            if (!(cxRack.neutThresh == cpRack.neutThresh)) cmpRack |= 0x0002;
            if (!(cxRack.switchSense == cpRack.switchSense)) cmpRack |= 0x0004;
            if (!(cxRack.neutSense == cpRack.neutSense)) cmpRack |= 0x0008;
            if (!(cxRack.dcTrip == cpRack.dcTrip)) cmpRack |= 0x0010;
            if (!(cxRack.fuseLockoutInh == cpRack.fuseLockoutInh)) cmpRack |= 0x0020;

            if (cmpRack == 0) return true;
            else return false;
        }

        /// <summary>
        /// Twelve fields and twelve bits: the address, baud and clock settings first, then the urbe
        /// settings from 0x0020, then the two class settings at 0x0400 and 0x0800.
        /// </summary>
        private static bool zCompareScada(hScada cpScada)
        {
            cmpScada = 0;
            if (!(cxScada.modbusAddr == cpScada.modbusAddr)) cmpScada |= 0x0001;
            if (!(cxScada.modbusBaud == cpScada.modbusBaud)) cmpScada |= 0x0002;
            if (!(cxScada.dnpAddr == cpScada.dnpAddr)) cmpScada |= 0x0004;
            if (!(cxScada.dnpBaud == cpScada.dnpBaud)) cmpScada |= 0x0008;
            if (!(cxScada.dnpClock == cpScada.dnpClock)) cmpScada |= 0x0010;

            if (!(cxScada.urbeActive == cpScada.urbeActive)) cmpScada |= 0x0020;
            if (!(cxScada.urbeAddr == cpScada.urbeAddr)) cmpScada |= 0x0040;
            if (!(cxScada.urbeNotify == cpScada.urbeNotify)) cmpScada |= 0x0080;
            if (!(cxScada.urbeRetry == cpScada.urbeRetry)) cmpScada |= 0x0100;
            if (!(cxScada.urbeMinEv == cpScada.urbeMinEv)) cmpScada |= 0x0200;

            if (!(cxScada.rbeBIclass == cpScada.rbeBIclass)) cmpScada |= 0x0400;
            if (!(cxScada.rbeAIclass == cpScada.rbeAIclass)) cmpScada |= 0x0800;

            if (cmpScada == 0) return true;
            else return false;
        }

        /// <summary>
        /// Loads a settings template into sx, one value per line in a fixed order: electrical,
        /// timing, both step sets, holidays, wizard, then rack. Returns 0 when the file does not
        /// exist, -2 when it cannot be opened, -1 when any line fails to parse and 1 on success;
        /// the SCADA fields are never touched.
        /// </summary>
        public static int zLoadTemplate(string file)
        {
            StreamReader t;

            if (File.Exists(file))
            {          
                try
                {
                    t = new StreamReader(file);
                }
                catch
                {
                    return -2;
                }
                // Parsing uses Convert with the current culture. Past the end of the file ReadLine
                // returns null, which Convert turns into 0 or false for the scalar fields, while a
                // null line reaching Split throws and ends in -1.
                try
                {
                    sxElectrical.primary = Convert.ToInt32(t.ReadLine());
                    sxElectrical.secondary = Convert.ToInt32(t.ReadLine());
                    sxElectrical.frequency = Convert.ToInt32(t.ReadLine());
                    sxElectrical.sensor = Convert.ToBoolean(t.ReadLine());
                    sxElectrical.ctRatio = Convert.ToDouble(t.ReadLine());
                    sxElectrical.lpcs = Convert.ToInt32(t.ReadLine());
                    sxElectrical.lpcsMaxCur = Convert.ToInt32(t.ReadLine());
                    sxElectrical.lpcsAmps_Volt = Convert.ToInt32(t.ReadLine());
                    // nosensor is not stored in the template; it is derived from the ratio just
                    // read, true only when that ratio is 0.
                    if (sxElectrical.lpcsAmps_Volt == 0) sxElectrical.nosensor = true;
                    else sxElectrical.nosensor = false;
                    sxElectrical.phaseShift = Convert.ToInt32(t.ReadLine());
                    sxElectrical.harmonicComp = Convert.ToBoolean(t.ReadLine());
                    sxElectrical.powerFlow = Convert.ToInt32(t.ReadLine());
                    sxElectrical.hystOn = Convert.ToDouble(t.ReadLine());
                    sxElectrical.hystOff = Convert.ToDouble(t.ReadLine());
                    // The template carries no phase-to-phase flag, so every template load clears
                    // it.
                    sxElectrical.phase_phase = false;
                    sxElectrical.learn = Convert.ToBoolean(t.ReadLine());
                    sxTiming.dlyClose = Convert.ToInt32(t.ReadLine());
                    sxTiming.dlyOpen = Convert.ToInt32(t.ReadLine());
                    // The trip delay line is parsed as an integer before being stored as a double,
                    // so a line such as "2.5" throws and the load returns -1.
                    double dlytrip;
                    dlytrip = Convert.ToInt32(t.ReadLine());
                    sxTiming.dlyTripVolt = dlytrip;
                    sxTiming.swOperate = Convert.ToInt32(t.ReadLine());
                    dlytrip = Convert.ToInt32(t.ReadLine());
                    sxTiming.tempLag = Convert.ToInt32(t.ReadLine());
                    sxTiming.fallBack = Convert.ToInt32(t.ReadLine());
                    sxTiming.disChargeInhib = Convert.ToBoolean(t.ReadLine());
                    sxTiming.antiOscInhib = Convert.ToBoolean(t.ReadLine());
                    sxTiming.antiOscTime = Convert.ToInt32(t.ReadLine());
                    sxTiming.antiOscMax = Convert.ToInt32(t.ReadLine());
                    sxTiming.returnToAuto = Convert.ToBoolean(t.ReadLine());
                    // Zeroes every slot of both sx step sets first, so no step from an earlier
                    // load survives when this template has fewer steps.
                    zClearAlg();
                    int numSteps;
                    for (int type = 0; type < 2; type++)
                    {
                        // Each set is a count line followed by that many lines of five
                        // comma-separated integers: parameter, condition, scaled value, ifTrue and
                        // ifFalse, for example "0,1,1215,1,2". A count above 10 or a line with
                        // fewer than five fields throws and returns -1; extra fields are ignored.
                        steps[type] = Convert.ToInt32(t.ReadLine());
                        for (int index = 0; index < steps[type]; index++)
                        {
                            string[] param = t.ReadLine().Split(',');
                            sxStep[type, index, 5] = 1;
                            for (int help = 0; help < 5; help++)
                                sxStep[type, index, help] = Convert.ToInt32(param[help]);
                        }
                        // Steps beyond the count are marked unused, keeping slot 5 the record of
                        // how many steps are live.
                        for (int index = steps[type]; index < FUSE; index++)
                            sxStep[type, index, 5] = 0;
                    }
                    // Holidays follow as a count line and entries of the form
                    // month-day-year,weekday. The first entry without exactly one comma or exactly
                    // two dashes ends the list early and its index becomes the count used for
                    // clearing; a count above 50 with well-formed lines throws and returns -1.
                    numSteps = Convert.ToInt32(t.ReadLine());
                    for (int index = 0; index < numSteps; index++)
                    {
                        string[] hold = t.ReadLine().Split(',');
                        if (hold.Length == 2)
                        {
                            string[] parts = hold[0].Split('-');
                            if (parts.Length == 3)
                            {
                                sxHoliday[index].month = Convert.ToInt32(parts[0]);
                                sxHoliday[index].day = Convert.ToInt32(parts[1]);
                                sxHoliday[index].year = Convert.ToInt32(parts[2]);
                            }
                            else
                            {
                                numSteps = index;
                                break;
                            }
                            sxHoliday[index].dow = Convert.ToInt32(hold[1]);
                        }
                        else
                        {
                            numSteps = index;
                            break;
                        }
                    }
                    // Entries from the last loaded index up to 49 are zeroed, which makes them
                    // empty for zUpdateHolidays.
                    for (int index = numSteps; index < 50; index++)
                    {
                        sxHoliday[index].month = 0;
                        sxHoliday[index].day = 0;
                        sxHoliday[index].year = 0;
                        sxHoliday[index].dow = 0;
                    }
                    // Wizard lines come in the order controlOn, controlWith, capVal, kvarClose,
                    // vOvride, vUndride, timeLow, timeHigh, tempHigh, tempLow, which differs from
                    // the struct's field order.
                    sxWizard.controlOn = Convert.ToInt32(t.ReadLine());
                    sxWizard.controlWith = Convert.ToInt32(t.ReadLine());
                    sxWizard.capVal = Convert.ToInt32(t.ReadLine());
                    sxWizard.kvarClose = Convert.ToInt32(t.ReadLine()); 
                    sxWizard.vOvride = Convert.ToDouble(t.ReadLine());
                    sxWizard.vUndride = Convert.ToDouble(t.ReadLine());
                    sxWizard.timeLow = Convert.ToDouble(t.ReadLine());
                    sxWizard.timeHigh = Convert.ToDouble(t.ReadLine());
                    sxWizard.tempHigh = Convert.ToDouble(t.ReadLine());
                    sxWizard.tempLow = Convert.ToDouble(t.ReadLine());
                    // Only three rack values are in the template; neutSense, dcTrip and
                    // fuseLockoutInh keep their previous sx values.
                    sxRack.neutRatio = Convert.ToInt32(t.ReadLine());
                    sxRack.neutThresh = Convert.ToInt32(t.ReadLine());
                    sxRack.switchSense = Convert.ToInt32(t.ReadLine());
                    t.Close();
                    t.Dispose();
                    return 1;
                }
                catch
                {
                    t.Close();
                    t.Dispose();
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Reads the ID register group and copies the numeric unit ID into vxID.id as text;
        /// vxID.version and revCode are not set here.
        /// </summary>
        public static Boolean zReadIDRegs(Boolean advise)
        {
            if (!communicate.zReadIDReg(false)) return false;
            vxID.id = Convert.ToString(communicate.config.unitID);
            return true;
        }
        /// <summary>
        /// Sends the vx ID, not the sx one: vxID.id is parsed as an unsigned 32-bit number, so an
        /// empty, negative or non-numeric ID throws from Convert before any write.
        /// </summary>
        public static Boolean zSendIDRegs(Boolean advise)
        {
            communicate.config.unitID = Convert.ToUInt32(vxID.id);
            return communicate.zWriteIDReg(advise);
        }
        /// <summary>
        /// Reads four register groups in order and stops at the first failure, returning false
        /// without updating vx, since zRetrieveScada runs only after all four succeed.
        /// </summary>
        public static Boolean zReadScada(Boolean advise)
        {
            if (!communicate.zReadDeadbandRegs(false)) return false;
            if (!communicate.zReadAnalogMapRegs(false)) return false;
            if (!communicate.zReadBinaryMapRegs(false)) return false;
            if (!communicate.zReadScadaRegs(false)) return false;
            zRetrieveScada();
            return true;
        }
        /// <summary>
        /// Copies SCADA buffers into vx. Deadbands at the listed indexes arrive as scaled integers
        /// and are divided back: a raw 15 at index 0 becomes 1.5 and a raw 5 at index 9 becomes
        /// 0.05.
        /// </summary>
        public static void zRetrieveScada()
        {
            for (int index = 0; index < DEADBANDS; index++)
                vxDeadband[index] = Convert.ToDouble(communicate.deadband[index]);
            vxDeadband[0] /= 10.0;  //Volt
            vxDeadband[1] /= 10.0; //VCor  
            vxDeadband[6] /= 10.0; // PF    
            vxDeadband[9] /= 100.0; //freq  
            vxDeadband[17] /= 10.0; //va   
            vxDeadband[18] /= 10.0; //vb   
            vxDeadband[19] /= 10.0; //vc   
            vxDeadband[24] /= 10.0; //pfa  
            vxDeadband[25] /= 10.0; //pfb  
            vxDeadband[26] /= 10.0; //pfc  
            
            // Analog and binary maps are copied unchanged.
            for (int index = 0; index < ANALOGS; index++)
                vxAnalog[index] = communicate.analogMap[index];
            for (int index = 0; index < BINARIES; index++)
                vxBinary[index] = communicate.binaryMap[index];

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
            // Firmware that passes lockoutOK reports the unsolicited flag among control registers;
            // older firmware reports it among binary registers.
            if (lockoutOK(vxID.version))
                vxScada.urbeActive = communicate.control.unsolOK;
            else
                vxScada.urbeActive = communicate.binary.unsolOK;
        }

        /// <summary>
        /// Writes the deadband, analog map, binary map and SCADA buffers as they currently stand in
        /// communicate; nothing here copies vx or sx values into them first, so the caller must
        /// fill them before calling. Stops at the first failed write.
        /// </summary>
        public static Boolean zWriteScada(Boolean advise)
        {
            if (!communicate.zWriteDeadbandRegs(false)) return false;
            if (!communicate.zWriteAnalogMapRegs(false)) return false;
            if (!communicate.zWriteBinaryMapRegs(false)) return false;
            if (!communicate.zWriteScadaRegs(false)) return false;
            return true;
        }

        /// <summary>
        /// Both config and control registers are read because the electrical fields come from both
        /// groups, learn coming from control.
        /// </summary>
        public static Boolean zReadElectrical(Boolean advise)
        {
            if (!communicate.zReadConfigRegs(false)) return false;
            if (!communicate.zReadControlRegs(false)) return false;
            zRetrieveElectrical();
            return true;
        }

        /// <summary>
        /// Converts device registers into vx electrical fields. sensorType 0 is the CT case; any
        /// other value is treated as a sensor, with bit 0x2 marking harmonic compensation.
        /// </summary>
        public static void zRetrieveElectrical()
        {
            vxElectrical.primary = communicate.config.voltagePri;
            vxElectrical.secondary = communicate.config.voltageSec;
            vxElectrical.frequency = communicate.config.freqLine;

            int sensorType = communicate.config.sensorType;
            switch (sensorType)
            {
                case 0:
                    vxElectrical.sensor = false;
                    // The register holds twice the ratio, so 601 becomes 300.5.
                    vxElectrical.ctRatio = (double)communicate.config.ratioCur / 2;
                    vxElectrical.phaseShift = 0;
                    // In the CT case phase-to-phase is true only when phaseShiftCur is exactly 90.
                    vxElectrical.phase_phase = communicate.config.phaseShiftCur == LIND_PS90;
                    break;
                default:
                    vxElectrical.sensor = true;
                    // gainCurrent counts steps of 90 above 180: a gain of 2 gives 360, matching
                    // zLoadElectrical's (360 / 90) - 2.
                    vxElectrical.lpcsMaxCur = (communicate.config.gainCurrent * LIND_PS90) + 180;
                    if ((sensorType & 0x2) != 0) vxElectrical.harmonicComp = true;
                    else vxElectrical.harmonicComp = false;

                    // In the sensor case the ratio register feeds lpcsAmps_Volt directly, and a
                    // value of 0 sets nosensor.
                    vxElectrical.lpcsAmps_Volt = communicate.config.ratioCur;
                    vxElectrical.lpcs = 0;
                    if (vxElectrical.lpcsAmps_Volt == 0) vxElectrical.nosensor = true;
                    else vxElectrical.nosensor = false;
                    // Folds the raw shift into a display shift and an lpcs type: 0 or 90 give
                    // shift 0 and type 1, 65 or 155 give 90 and type 2, 79 or 169 give 104 and
                    // type 3, and any other value is kept as the shift with type 0. In each pair
                    // the member the next switch lists, 90, 65 or 79, is the phase-to-phase
                    // variant.
                    switch (communicate.config.phaseShiftCur)
                    {
                        case 0:
                        case 90:
                            vxElectrical.phaseShift = LIND_PS;
                            vxElectrical.lpcs = 1;
                            break;
                        case 65:
                        case 155:
                            vxElectrical.phaseShift = LIND_PS90;
                            vxElectrical.lpcs = 2;
                            break;
                        case 79:
                        case 169:
                            vxElectrical.phaseShift = LIND_PS90 + 14;
                            vxElectrical.lpcs = 3;
                            break;
                        default:
                            vxElectrical.phaseShift = communicate.config.phaseShiftCur;
                            break;
                    }
                    // The type survives only when the ratio register equals 60; the display shift
                    // chosen above is kept either way.
                    if (communicate.config.ratioCur != LP_RATIO) vxElectrical.lpcs = 0;
                    // Phase-to-phase is true for 65, 79 and 90, the values zLoadElectrical
                    // produces when phase_phase is set.
                    switch (communicate.config.phaseShiftCur)
                    {
                        case 65:
                        case 79:
                        case 90:
                            vxElectrical.phase_phase = true;
                            break;
                        default:
                            vxElectrical.phase_phase = false;
                            break;
                    }
                    break;
            }
            // 0 and 1 pass through; anything else becomes -1.
            switch (communicate.config.dirPower)
            {
                case 0: vxElectrical.powerFlow = 0; break;
                case 1: vxElectrical.powerFlow = 1; break;
                default: vxElectrical.powerFlow = -1; break;
            }
            vxElectrical.hystOn = communicate.config.vCorClose;
            vxElectrical.hystOff = communicate.config.vCorOpen;
            vxElectrical.learn = communicate.control.learnVCor;
            vxElectrical.thd_thresh = communicate.config.thd_thresh;
        }

        /// <summary>
        /// zLoadElectrical must run before the config write, since the write sends the config
        /// buffer as it stands; coil 3 is then forced with the advise flag, and a failed config
        /// write skips the coil.
        /// </summary>
        public static bool zSendElectrical(Boolean advise)
        {
            zLoadElectrical();
            if (!communicate.zWriteConfigRegs(false)) return false;
            if (!communicate.zForceCoil(3, advise)) return false;
            return true;
        }

        /// <summary>
        /// Inverse of zRetrieveElectrical, reading sx. Round trip example: a sensor with harmonic
        /// compensation, shift 90 and no phase-to-phase gives sensorType 2 and phaseShiftCur 155,
        /// which zRetrieveElectrical maps back to shift 90 and, with a ratio of 60, lpcs 2.
        /// </summary>
        private static void zLoadElectrical()
        {
            communicate.config.voltagePri = sxElectrical.primary;
            communicate.config.voltageSec = sxElectrical.secondary;
            communicate.config.freqLine = sxElectrical.frequency;
            if (sxElectrical.sensor)
            {
                if (sxElectrical.harmonicComp)
                {
                    communicate.config.sensorType = 2;
                    // With harmonic compensation the raw shift is 65 plus the display shift, less
                    // 90 for phase-to-phase: shift 90 gives 155, or 65 when phase_phase is set.
                    if (sxElectrical.phase_phase) communicate.config.phaseShiftCur = (65 + sxElectrical.phaseShift) - LIND_PS90;
                    else communicate.config.phaseShiftCur = 65 + sxElectrical.phaseShift;
                }
                else
                {
                    // Without compensation the display shift is sent as is, plus 90 for
                    // phase-to-phase, so shift 0 becomes 0 or 90.
                    communicate.config.phaseShiftCur = sxElectrical.phaseShift;
                    communicate.config.sensorType = 1;
                    if (sxElectrical.phase_phase)
                        communicate.config.phaseShiftCur += LIND_PS90;
                }
                // Integer division truncates: 360 gives gain 2, but 400 also gives 2 and reads
                // back as 360, so only multiples of 90 from 180 upward survive a round trip.
                communicate.config.gainCurrent = (sxElectrical.lpcsMaxCur / LIND_PS90) - 2;
                communicate.config.ratioCur = sxElectrical.lpcsAmps_Volt;
            }
            else
            {
                // In the CT case only 90 or 0 is sent, and the sx phaseShift value is not used.
                if (sxElectrical.phase_phase) communicate.config.phaseShiftCur = LIND_PS90;
                else communicate.config.phaseShiftCur = LIND_PS;
                communicate.config.gainCurrent = 0;
                // Doubles the ratio and rounds to the nearest integer, ties to even as Convert
                // does, so 300.5 becomes 601; a ratio too large for int throws.
                communicate.config.ratioCur = Convert.ToInt32(sxElectrical.ctRatio * 2);
                communicate.config.sensorType = 0;
            }
            switch (sxElectrical.powerFlow)
            {
                case 0: communicate.config.dirPower = 0; break;
                case 1: communicate.config.dirPower = 1; break;
                default: communicate.config.dirPower = -1; break;
            }
            communicate.control.learnVCor = sxElectrical.learn;
            communicate.config.thd_thresh = sxElectrical.thd_thresh;
        }        

        /// <summary>
        /// Reads config registers for the neutral and switch settings, and binary registers, which
        /// older firmware uses for dcTrip.
        /// </summary>
        public static Boolean zReadRack(Boolean advise)
        {
            if (!communicate.zReadConfigRegs(false)) return false;
            if (!communicate.zReadBinaryRegs(false)) return false;
            zRetrieveRack();
            return true;
        }

        public static void zRetrieveRack()
        {
            vxRack.neutRatio = communicate.config.ratioNeutSense;
            vxRack.neutThresh = communicate.config.threshNeutSense;
            vxRack.switchSense = communicate.config.switchSense;
            vxRack.neutSense = communicate.config.neutSensor;

            // Firmware that passes lockoutOK supplies both flags from control registers; older
            // firmware supplies dcTrip from binary registers and leaves fuseLockoutInh unchanged.
            if (lockoutOK())
            {
                vxRack.dcTrip = communicate.control.dcTrip;
                vxRack.fuseLockoutInh = communicate.control.inhibFuseLO;
            }
            else
                vxRack.dcTrip = communicate.binary.dcTrip;
        }

        /// <summary>
        /// Writes config registers, then forces coils only on units that pass acdcOK: coils 8 and
        /// 10 on firmware that passes lockoutOK, coil 18 otherwise. Units failing acdcOK get the
        /// config write alone and still return true.
        /// </summary>
        public static Boolean zSendRack(Boolean advise)
        {
            zLoadRack();
            if (!communicate.zWriteConfigRegs(false)) return false;
            if (acdcOK())
            {
                if (lockoutOK())
                {
                    if (!communicate.zForceCoil(8, false)) return false; //inhibit fuse LO
                    if (!communicate.zForceCoil(10, false)) return false; //DC trip
                }
                else
                {
                    if (!communicate.zForceCoil(18, false)) return false; //DC trip
                }
            }
            return true;
        }

        /// <summary>
        /// Sets both control flags regardless of firmware; zSendRack decides which coils, if any,
        /// are forced afterwards.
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

        public static Boolean zReadTiming(Boolean advise)
        {
            if (!communicate.zReadConfigRegs(false)) return false;
            if (!communicate.zReadControlRegs(false)) return false;
            zRetrieveTiming();
            return true;
        }

        /// <summary>
        /// Copies timing registers into vx. antiOscInhib is the inverse of control.inhibAntiOsc,
        /// and the two trip delays arrive in tenths: a raw 25 becomes 2.5.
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
        /// Loads sx into the buffers, writes config registers and then forces coils 4, 5 and 6 in
        /// order, stopping at the first failure so later coils are not sent.
        /// </summary>
        public static Boolean zSendTiming(Boolean advise)
        {
            zLoadTiming();
            if (!communicate.zWriteConfigRegs(false)) return false;
            if (!communicate.zForceCoil(4, advise)) return false; //#10M dschg
            if (!communicate.zForceCoil(5, advise)) return false; //return to auto
            if (!communicate.zForceCoil(6, advise)) return false; //anti-osc
            return true;
        }

        /// <summary>
        /// Inverse of zRetrieveTiming: antiOscInhib is inverted back, and the trip delays are
        /// multiplied by 10 and rounded, so 2.5 becomes 25.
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
            communicate.config.delayTripVolt = Convert.ToInt32(sxTiming.dlyTripVolt * 10);
            communicate.config.delayTripFreq = Convert.ToInt32(sxTiming.dlyTripFreq * 10);
            communicate.config.vCorCloseMult = sxTiming.dlyCloseMult;
            communicate.config.vCorOpenMult = sxTiming.dlyOpenMult;
            communicate.config.lagTemp = sxTiming.tempLag;
            communicate.config.fallbackTime = sxTiming.fallBack;
        }
        
        /// <summary>
        /// Reads the wizard registers and converts them into vx.
        /// </summary>
        public static Boolean zReadWizard(Boolean advise)
        {
            if (!communicate.zReadWizardRegs(false)) return false;
            zRetrieveWizard();
            return true;
        }

        /// <summary>
        /// Voltage override values arrive in tenths, 1265 becoming 126.5, and relaying bit 0x01
        /// gives relayingVoltage.
        /// </summary>
        public static void zRetrieveWizard()
        {
            vxWizard.controlOn = communicate.wiz.controlOn;
            vxWizard.controlWith = communicate.wiz.controlWith;
            vxWizard.capVal = communicate.wiz.capBank;
            vxWizard.kvarClose = communicate.wiz.kVArClose;
            vxWizard.vOvride = (Convert.ToDouble(communicate.wiz.voltOverride) / 10);
            vxWizard.vUndride = (Convert.ToDouble(communicate.wiz.voltUnderride) / 10);
            vxWizard.timeLow = Convert.ToDouble(communicate.wiz.timeLow);
            vxWizard.timeHigh = Convert.ToDouble(communicate.wiz.timeHigh);
            vxWizard.tempHigh = Convert.ToDouble(communicate.wiz.tempHigh);
            vxWizard.tempLow = Convert.ToDouble(communicate.wiz.tempLow);
            vxWizard.relayingVoltage = Convert.ToBoolean(communicate.wiz.relaying & 0x01);
            // Firmware from 9.00 on reports frequency relaying in bit 0x04; older firmware has no
            // separate bit here, so the frequency flag mirrors the voltage flag.
            if (fallbackOK()) vxWizard.relayingFrequency = Convert.ToBoolean(communicate.wiz.relaying & 0x04);
            else vxWizard.relayingFrequency = vxWizard.relayingVoltage;
            // Any nonzero lpsPos value gives true.
            vxWizard.lpcsPosition = Convert.ToBoolean(communicate.wiz.lpsPos);
        }

        /// <summary>
        /// Loads sx wizard values, writes them, and raises wizardWrite only on success; a failed
        /// write leaves the flag as it was.
        /// </summary>
        public static Boolean zSendWizard(Boolean advise)
        {
            zLoadWizard();
            if (!communicate.zWriteWizardRegs(false)) return false;
            wizardWrite = true;
            return true;
        }

        public static void zLoadWizard()
        {
            communicate.wiz.controlOn = sxWizard.controlOn;
            communicate.wiz.controlWith = sxWizard.controlWith;
            communicate.wiz.capBank = sxWizard.capVal;
            communicate.wiz.kVArClose = sxWizard.kvarClose;
            // Voltages are sent in tenths, rounded, so 126.5 becomes 1265; the times and
            // temperatures are rounded to whole numbers.
            communicate.wiz.voltOverride = Convert.ToInt32(sxWizard.vOvride * 10);
            communicate.wiz.voltUnderride = Convert.ToInt32(sxWizard.vUndride * 10);
            communicate.wiz.timeLow = Convert.ToInt32(sxWizard.timeLow);
            communicate.wiz.timeHigh = Convert.ToInt32(sxWizard.timeHigh);
            communicate.wiz.tempLow = Convert.ToInt32(sxWizard.tempLow);
            communicate.wiz.tempHigh = Convert.ToInt32(sxWizard.tempHigh);
            // Encodes the relaying pair: voltage and frequency give 0x05, voltage alone 0x01, and
            // no voltage gives 0x00 even when frequency is set.
            if (sxWizard.relayingVoltage)
            {
                if (sxWizard.relayingFrequency) communicate.wiz.relaying = 0x05;
                else communicate.wiz.relaying = 0x01;
            }
            else communicate.wiz.relaying = 0x00;
            if (sxWizard.lpcsPosition) communicate.wiz.lpsPos = 0x01;
            else communicate.wiz.lpsPos = 0x00;
        }

        /// <summary>
        /// Passes advise through to the register read, as the holiday and event readers do, while
        /// the other group readers pass false.
        /// </summary>
        public static Boolean zReadAlgorithm(Boolean advise)
        {
            if (!communicate.zReadAlgorithmRegs(advise)) return false;
            zRetrieveAlgorithm();
            return true;
        }

        /// <summary>
        /// Copies both device step sets into vx, trimming each set to its live steps. Set 0 comes
        /// from algStep 0 to 9 and set 1 from algStep 10 to 19. A step is copied and marked in use
        /// while done is 1; once done drops to 0, every later step in that set is zeroed. Values
        /// are scaled up to the integer form the step arrays use, 121.5 for a VOLT step becoming
        /// 1215.
        /// </summary>
        public static void zRetrieveAlgorithm()
        {
            Boolean flag = false;
            int done = 1;
            int index;
            for (index = 0; index < FUSE; index++)
            {
                if (done != 0)
                {
                    vxStep[0, index, 0] = communicate.algStep[index].parameter;
                    vxStep[0, index, 1] = communicate.algStep[index].condition;
                    vxStep[0, index, 2] = valueAdjust(communicate.algStep[index].value, vxStep[0, index, 0]);
                    vxStep[0, index, 3] = communicate.algStep[index].ifTrue;
                    vxStep[0, index, 4] = communicate.algStep[index].ifFalse;
                    vxStep[0, index, 5] = done;
                    // done drops after the current step when neither action has bit 0x02 set and
                    // the previous step had no action 3. Example: step 0 with ifTrue 2 keeps
                    // going; step 1 with actions 1 and 0 is kept but ends the set, so steps 2 to 9
                    // are zeroed.
                    if (!flag && (vxStep[0, index, 3] & 0x02) == 0 && (vxStep[0, index, 4] & 0x02) == 0) done = 0;
                    // An action of exactly 3 on either branch sets flag, which keeps the next step
                    // in use even if it has no 0x02 bit; 3 itself carries bit 0x02, so the step
                    // holding it never ends the set.
                    if (vxStep[0, index, 3] == 3 || vxStep[0, index, 4] == 3) flag = true;
                    else flag = false;
                }
                else
                {
                    for (int cleanup = 0; cleanup < 6; cleanup++)
                        vxStep[0, index, cleanup] = 0;
                }
            }
            // done restarts at 1 for the second set, while flag keeps the value from the last step
            // copied in the first set.
            done = 1;
            for (int help = 0; help < FUSE; help++)
            {
                if (done != 0)
                {
                    index = help + FUSE;
                    vxStep[1, help, 0] = communicate.algStep[index].parameter;
                    vxStep[1, help, 1] = communicate.algStep[index].condition;
                    vxStep[1, help, 2] = valueAdjust(communicate.algStep[index].value, vxStep[1, help, 0]);
                    vxStep[1, help, 3] = communicate.algStep[index].ifTrue;
                    vxStep[1, help, 4] = communicate.algStep[index].ifFalse;
                    vxStep[1, help, 5] = done;
                    if (!flag && (vxStep[1, help, 3] & 0x02) == 0 && (vxStep[1, help, 4] & 0x02) == 0) done = 0;
                    if (vxStep[1, help, 3] == 3 || vxStep[1, help, 4] == 3) flag = true;
                    else flag = false;
                }
                else
                {
                    for (int cleanup = 0; cleanup < 6; cleanup++)
                        vxStep[1, help, cleanup] = 0;
                }
            }
        }

        public static Boolean zSendAlgorithm(Boolean advise)
        {
            zLoadAlgorithm();
            if (communicate.zWriteAlgorithmRegs(false)) return true;
            else return false;
        }

        /// <summary>
        /// Writes all ten steps of each set, unused ones included with whatever sx holds in them;
        /// the in-use slot is not sent, and values are scaled back down, 1215 becoming 121.5 for a
        /// VOLT step.
        /// </summary>
        public static void zLoadAlgorithm()
        {
            int index;
            for (int help = 0; help < FUSE; help++)
            {
                index = help;
                communicate.algStep[index].parameter = sxStep[0, help, 0];
                communicate.algStep[index].condition = sxStep[0, help, 1];
                communicate.algStep[index].value = valueAdjust(sxStep[0, help, 2], sxStep[0, help, 0]);
                communicate.algStep[index].ifTrue = sxStep[0, help, 3];
                communicate.algStep[index].ifFalse = sxStep[0, help, 4];
            }
            for (int help = 0; help < FUSE; help++)
            {
                // Set 1 occupies device positions 10 to 19.
                index = help + FUSE;
                communicate.algStep[index].parameter = sxStep[1, help, 0];
                communicate.algStep[index].condition = sxStep[1, help, 1];
                communicate.algStep[index].value = valueAdjust(sxStep[1, help, 2], sxStep[1, help, 0]);
                communicate.algStep[index].ifTrue = sxStep[1, help, 3];
                communicate.algStep[index].ifFalse = sxStep[1, help, 4];
            }
        }

        /// <summary>
        /// Passes advise through to the register read, then copies all 50 entries into vx.
        /// </summary>
        public static Boolean zReadHolidays(Boolean advise)
        {
            if (!communicate.zReadHolidayRegs(advise)) return false;
            zRetrieveHolidays();
            return true;
        }

        public static void zRetrieveHolidays()
        {
            for (int index = 0; index < 50; index++)
            {
                vxHoliday[index].month = communicate.holidays[index].month;
                vxHoliday[index].day = communicate.holidays[index].day;
                vxHoliday[index].year = communicate.holidays[index].year;
                vxHoliday[index].dow = communicate.holidays[index].weekday;
            }
        }

        /// <summary>
        /// Copies all 50 sx entries, empty ones included, into the device buffer before writing.
        /// </summary>
        public static Boolean zSendHolidays(Boolean advise)
        {
            zLoadHolidays();
            if (!communicate.zWriteHolidayRegs(advise)) return false;
            return true;
        }

        public static void zLoadHolidays()
        {
            for (int index = 0; index < 50; index++)
            {
                communicate.holidays[index].month = sxHoliday[index].month;
                communicate.holidays[index].day = sxHoliday[index].day;
                communicate.holidays[index].year = sxHoliday[index].year;
                communicate.holidays[index].weekday = sxHoliday[index].dow;
            }
        }

        /// <summary>
        /// Firmware that passes fallbackOK is read through the extended event registers; both paths
        /// convert the result with zRetrieveEvents, which applies the same version test to choose
        /// how many entries to convert.
        /// </summary>
        public static Boolean zReadEvents(Boolean advise)
        {
            if (fallbackOK())
            {
                if (!communicate.zReadExtendedEventRegs(advise)) return false;
                zRetrieveEvents();
                return true;
            }
            else
            {
                if (!communicate.zReadEventRegs(advise)) return false;
                zRetrieveEvents();
                return true;
            }
        }

        /// <summary>
        /// Converts raw device events into display rows in events. The low nibble of type holds the
        /// operation in bits 0 and 1 and the comparison in bits 2 and 3; the high nibble holds the
        /// reason. Example: type 0x25 gives operation 1 (Open), comparison 4 ( &gt; ) and reason 2
        /// (kW), so the row reads "Open &gt; kW".
        /// </summary>
        public static void zRetrieveEvents()
        {
            int events_max = 32;

            // Converts 240 entries on firmware that passes fallbackOK and 32 otherwise; the
            // communicate event buffer must hold at least that many.
            if (fallbackOK()) events_max = 240;
            for (int index = 0; index < events_max; index++)
            {
                int evOp = communicate.events[index].type & 0x0F;
                int evReas = (communicate.events[index].type >> 4) & 0x0F;
                string opString = "";
                string condString = "";
                string reasString = "";

                switch (evOp & 0x03)
                {
                    case 0: opString = "Close"; break;
                    case 1: opString = "Open"; break;
                    case 2: opString = "Close Fail"; break;
                    default: opString = "Open Fail"; break;
                }
                switch (evOp & 0x0C)
                {
                    case 0: condString = " - "; break;
                    case 4: condString = " > "; break;
                    case 8: condString = " < "; break;
                    default: condString = " = "; break;
                }
                switch (evReas)
                {
                    case 0: reasString = "Voltage"; break;
                    case 1: reasString = "Current"; break;
                    case 2: reasString = "kW"; break;
                    case 3: reasString = "kVAr"; break;
                    case 4: reasString = "Frequency"; break;
                    case 5: reasString = "Temp"; break;
                    case 6: reasString = "Date/Time"; break;
                    case 7: reasString = "WeekDay"; break;
                    case 8: reasString = "Volt-Cor"; break;
                    case 9:
                        // Reason 9 is shown as Volt-THD when the comparison bits are 0x04 and as
                        // Cap Fuse otherwise.
                        if ((evOp & 0x0C) == 0x04) reasString = "Volt-THD";
                        else reasString = "Cap Fuse";
                        break;
                    case 10:
                        // Reason 10 rewrites the operation: Close becomes F-Close and every other
                        // operation, Close Fail included, becomes F-Trip.
                        reasString = "Voltage";
                        if (opString == "Close")
                            opString = "F-Close";
                        else
                            opString = "F-Trip";
                        break;
                    // Reason 11 always shows Trip whatever the operation bits said, and reason 15
                    // falls to Manual.
                    case 11:
                        reasString = "Frequency";
                        opString = "Trip";
                        break;
                    case 12:
                        reasString = "External";
                        break;
                    case 13:
                        reasString = "SCADA";
                        break;
                    case 14:
                        reasString = "Malfunction";
                        break;
                    default:
                        reasString = "Manual";
                        break;
                }
                events[index].opEvent = opString + condString + reasString;
                // Date and time are built as two-digit fields, month-day-year and
                // hour:minute:second, before validation, so an invalid event still gets text.
                opString = dec2(communicate.events[index].month);
                opString = opString + "-" + dec2(communicate.events[index].day);
                opString = opString + "-" + dec2(communicate.events[index].year);
                events[index].date = opString;
                opString = dec2(communicate.events[index].hour);
                opString = opString + ":" + dec2(communicate.events[index].minute);
                opString = opString + ":" + dec2(communicate.events[index].second);
                events[index].time = opString;
                // Range checks only: month 1 to 12, day 1 to 31, two-digit year 0 to 99 and a
                // valid clock time; day 31 in a 30-day month still counts as valid.
                Boolean ok = true;
                if (communicate.events[index].month < 1) ok = false;
                if (communicate.events[index].month > 12) ok = false;
                if (communicate.events[index].year < 0) ok = false;
                if (communicate.events[index].year > 99) ok = false;
                if (communicate.events[index].day < 1) ok = false;
                if (communicate.events[index].day > 31) ok = false;
                if (communicate.events[index].hour < 0) ok = false;
                if (communicate.events[index].hour > 23) ok = false;
                if (communicate.events[index].minute < 0) ok = false;
                if (communicate.events[index].minute > 59) ok = false;
                if (communicate.events[index].second < 0) ok = false;
                if (communicate.events[index].second > 59) ok = false;
                events[index].valid = ok;
            }
        }

        /// <summary>
        /// Turns a real value into the stored integer: VOLT and VCOR times 10, FREQ times 100,
        /// others unscaled, so 60.05 for FREQ gives 6005. Convert.ToInt32 rounds to nearest with
        /// ties to even, and an overflow or NaN returns 0 through the catch.
        /// </summary>
        private static int valueAdjust(double x, int parm)
        {
            try
            {
                switch (parm)
                {
                    case VOLT:
                    case VCOR: return (Convert.ToInt32(x * 10));
                    case FREQ: return (Convert.ToInt32(x * 100));
                    default: return (Convert.ToInt32(x));
                }
            }
            catch
            {
                return 0;
            }
            
        }

        /// <summary>
        /// Inverse scaling from the stored integer: 1215 for VOLT gives 121.5 and 6005 for FREQ
        /// gives 60.05; other parameter codes pass through unchanged.
        /// </summary>
        private static double valueAdjust(int x, int parm)
        {
            switch (parm)
            {
                case VOLT:
                case VCOR: return (Convert.ToDouble(x) / 10.0);
                case FREQ: return (Convert.ToDouble(x) / 100.0);
                default: return (Convert.ToDouble(x));
            }
        }

        /// <summary>
        /// Pads values below 10 with one leading zero: 7 gives "07" and 12 gives "12".
        /// </summary>
        public static string dec2(int x)
        {
            if (x < 10) return ("0" + Convert.ToString(x));
            else return Convert.ToString(x);
        }

        /// <summary>
        /// Adds a database record for the unit in sxID, using comm.fText and fixed values for the
        /// remaining arguments; a non-numeric sxID.id throws from Convert.ToInt32.
        /// </summary>
        public static Boolean zAddVArMin()
        {
            dBase.dbAddVArMin(comm.fText, Convert.ToInt32(sxID.id), sxID.version, sxID.revCode, "Here", DateTime.Now, Convert.ToInt32(1), Convert.ToInt32(1001));
            return true;
        }

        /// <summary>
        /// Stages the sx electrical settings in dBase.updata, pairing field name and value by
        /// index, then updates the Electrical row for varmin_id if it exists or adds it otherwise.
        /// Values are passed unquoted, booleans as True or False text and doubles in the current
        /// culture's format.
        /// </summary>
        public static Boolean zUpdateElectrical(int varmin_id)
        {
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
            // quote is cleared for exactly the 14 staged slots, the same count passed to the
            // update or add call.
            for (int index = 0; index < 14; index++) dBase.updata[index].quote = false;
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
            else
                return dBase.dbAddRecord("Electrical", 14, varmin_id);
        }

        /// <summary>
        /// Same staging and upsert scheme for the Timing row; trip delays are stored in display
        /// units such as 2.5, not register tenths.
        /// </summary>
        public static Boolean zUpdateTiming(int varmin_id)
        {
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
            for (int index = 0; index < 14; index++) dBase.updata[index].quote = false;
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
            else
                return dBase.dbAddRecord("Timing", 14, varmin_id);
        }

        /// <summary>
        /// Same staging and upsert scheme for the Wizard row, taking its values from sx wizard
        /// settings.
        /// </summary>
        public static Boolean zUpdateWizard(int varmin_id)
        {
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
            for (int index = 0; index < 12; index++) dBase.updata[index].quote = false;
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
                return dBase.dbUpdateRecord("Wizard", 12, varmin_id);
            else
                return dBase.dbAddRecord("Wizard", 12, varmin_id);
        }

        /// <summary>
        /// Same scheme for the Rack row; the column order differs from the struct order, so only
        /// the matching index on the field and data lines links a column to its value.
        /// </summary>
        public static Boolean zUpdateRack(int varmin_id)
        {
            dBase.updata[0].field = "switch_sense";
            dBase.updata[1].field = "fuse_sensing";
            dBase.updata[2].field = "ct_ratio";
            dBase.updata[3].field = "threshold";
            dBase.updata[4].field = "dc_trip";
            dBase.updata[5].field = "bl_fuse_inhibit";
            for (int index = 0; index < 6; index++) dBase.updata[index].quote = false;
            dBase.updata[0].data = Convert.ToString(sxRack.switchSense);
            dBase.updata[1].data = Convert.ToString(sxRack.neutSense);
            dBase.updata[2].data = Convert.ToString(sxRack.neutRatio);
            dBase.updata[3].data = Convert.ToString(sxRack.neutThresh);
            dBase.updata[4].data = Convert.ToString(sxRack.dcTrip);
            dBase.updata[5].data = Convert.ToString(sxRack.fuseLockoutInh);

            if (dBase.dbRecordExists("Rack", varmin_id))
                return dBase.dbUpdateRecord("Rack", 6, varmin_id);
            else
                return dBase.dbAddRecord("Rack", 6, varmin_id);
        }

        /// <summary>
        /// Same scheme for the SCADA row with 12 columns.
        /// </summary>
        public static Boolean zUpdateScada(int varmin_id)
        {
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


            for (int index = 0; index < 12; index++) dBase.updata[index].quote = false;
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
            else
                return dBase.dbAddRecord("SCADA", 12, varmin_id);
        }

        /// <summary>
        /// Stages 27 deadband columns whose order must match the device deadband index order, since
        /// the loop pairs updata[i] with sxDeadband[i]; values are in the scaled display units,
        /// such as 1.5 rather than 15.
        /// </summary>
        public static Boolean zUpdateDeadbands(int varmin_id)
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
            for (int index = 0; index < DEADBANDS; index++)
            {
                dBase.updata[index].quote = false;
                dBase.updata[index].data = Convert.ToString(sxDeadband[index]);
            }
            if (dBase.dbRecordExists("Deadband", varmin_id))
                return dBase.dbUpdateRecord("Deadband", DEADBANDS, varmin_id);
            else
                return dBase.dbAddRecord("Deadband", DEADBANDS, varmin_id);
        }

        /// <summary>
        /// Stores the inverse of the analog map: for each column n the value is the first position
        /// x with sxAnalog[x] equal to n, or -1 when no position maps to n. Example: sxAnalog[3] =
        /// 0 writes "3" into the voltage column; when two positions hold the same n, the lower x
        /// wins.
        /// </summary>
        public static Boolean zUpdateAI_Map(int varmin_id)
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
            for (int index = 0; index < ANALOGS; index++)
            {
                dBase.updata[index].quote = false;
                dBase.updata[index].data = "-1";
                for (int x = 0; x < ANALOGS; x++)
                {
                    if (sxAnalog[x] == index)
                    {
                        dBase.updata[index].data = Convert.ToString(x);
                        break;
                    }
                }
            }
            if (dBase.dbRecordExists("AI_Map", varmin_id))
                return dBase.dbUpdateRecord("AI_Map", ANALOGS, varmin_id);
            else
                return dBase.dbAddRecord("AI_Map", ANALOGS, varmin_id);
        }

        /// <summary>
        /// Same inversion for the 12 binary map entries.
        /// </summary>
        public static Boolean zUpdateBI_Map(int varmin_id)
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
            for (int index = 0; index < BINARIES; index++)
            {
                dBase.updata[index].quote = false;
                dBase.updata[index].data = "-1";
                for (int x = 0; x < BINARIES; x++)
                {
                    if (sxBinary[x] == index)
                    {
                        dBase.updata[index].data = Convert.ToString(x);
                        break;
                    }
                }
            }
            if (dBase.dbRecordExists("BI_Map", varmin_id))
                return dBase.dbUpdateRecord("BI_Map", BINARIES, varmin_id);
            else
                return dBase.dbAddRecord("BI_Map", BINARIES, varmin_id);
        }

        /// <summary>
        /// Writes each set's live steps, stopping at the first step whose in-use flag is 0, then
        /// deletes the stored rows for every later position, so the database ends with exactly the
        /// leading live steps. offset false addresses set 0 and true set 1, and values are divided
        /// back to display units, 1215 becoming 121.5 for VOLT.
        /// </summary>
        public static Boolean zUpdateAlgorithm(int varmin_id)
        {
            double dble;
            bool offset = false;
            int needed;
            for (int type = 0; type < 2; type++)
            {
                for (needed = 0; needed < FUSE; needed++)
                {
                    if (sxStep[type, needed, 5] == 0) break;
                    dble = Convert.ToDouble(sxStep[type, needed, 2]);
                    switch (sxStep[type, needed, 0])
                    {
                        case VOLT:
                        case VCOR: dble /= 10.0; break;
                        case FREQ: dble /= 100.0; break;
                    }
                    if (dBase.dbStepExists(varmin_id, offset, needed))
                        dBase.dbUpdateStep(varmin_id, offset, needed, sxStep[type, needed, 0], sxStep[type, needed, 1], dble, sxStep[type, needed, 3], sxStep[type, needed, 4]);
                    else
                        dBase.dbAddStep(varmin_id, offset, needed, sxStep[type, needed, 0], sxStep[type, needed, 1], dble, sxStep[type, needed, 3], sxStep[type, needed, 4]);
                }
                for (int index = needed; index < FUSE; index++)
                {
                    dBase.dbDeleteStep(varmin_id, offset, index);
                }
                offset = true;
            }
            return true;
        }

        /// <summary>
        /// Syncs holidays with the rows dbHolidayCount reports: the leading sx entries with month
        /// and day above 0 update the row whose id sits at the same index, or are added when that
        /// id is 0 or less, and the first empty entry ends the pass. Rows from that index up to the
        /// stored count are deleted: with 5 stored rows and 3 live entries, ids[3] and ids[4] are
        /// removed.
        /// </summary>
        public static Boolean zUpdateHolidays(int varmin_id)
        {
            int[] ids = new int[50];
            int needed;
            int index;

            needed = dBase.dbHolidayCount(varmin_id, ref ids);
            for (index = 0; index < 50; index++)
            {
                if (sxHoliday[index].month > 0 && sxHoliday[index].day > 0)
                {
                    if (ids[index] > 0)
                        dBase.dbUpdateHoliday(varmin_id, sxHoliday[index].year, sxHoliday[index].month, sxHoliday[index].day, sxHoliday[index].dow, ids[index]);
                    else
                        dBase.dbAddHoliday(varmin_id, sxHoliday[index].year, sxHoliday[index].month, sxHoliday[index].day, sxHoliday[index].dow);
                }
                else
                {
                    break;
                }
            }
            for (int help = index; help < needed; help++)
            {
                dBase.dbDeleteHoliday(ids[help]);
            }

            return true;
        }

        /// <summary>
        /// Removes the Electrical, Timing, Wizard and Rack rows for the unit plus all its step and
        /// holiday rows.
        /// </summary>
        public static Boolean zDeleteVArMin(int varmin_id)
        {
            dBase.dbDeleteRecord("Electrical", varmin_id);
            dBase.dbDeleteRecord("Timing", varmin_id);
            dBase.dbDeleteRecord("Wizard", varmin_id);
            dBase.dbDeleteRecord("Rack", varmin_id);
            zDeleteAlgorithm(varmin_id);
            zDeleteHolidays(varmin_id);
            return true;
        }

        /// <summary>
        /// Issues a delete for all 20 step positions, 10 per set, whether or not a row exists
        /// there.
        /// </summary>
        public static Boolean zDeleteAlgorithm(int varmin_id)
        {
            bool offset = false;
            for (int type = 0; type < 2; type++)
            {
                for (int index = 0; index < FUSE; index++)
                {
                    dBase.dbDeleteStep(varmin_id, offset, index);
                }
                offset = true;
            }
            return true;
        }

        /// <summary>
        /// Deletes each holiday row id that dbHolidayCount returns, up to the count it reports.
        /// </summary>
        public static Boolean zDeleteHolidays(int varmin_id)
        {
            int[] ids = new int[50];
            int needed;

            needed = dBase.dbHolidayCount(varmin_id, ref ids);
            for (int index = 0; index < needed; index++)
            {
                dBase.dbDeleteHoliday(ids[index]);
            }

            return true;
        }

        /// <summary>
        /// Zeroes all six slots of every sx step, which also marks every step unused.
        /// </summary>
        public static void zClearAlg()
        {
            for (int s = 0; s < 2; s++)
            {
                for (int x = 0; x < FUSE; x++)
                {
                    for (int param = 0; param < 6; param++)
                    {
                        sxStep[s, x, param] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Formats one step as fixed-width text, or returns an empty string when its in-use flag is
        /// not 1. Parameter names are four characters and values five, so rows line up: VOLT,
        /// condition 1, value 1215 and actions 1 and 2 give "Volt &lt; 121.5 C N".
        /// </summary>
        public static string zBuildStep(int type, int step, int[,,] hStep)
        {
            string help = "";
            if (hStep[type, step, 5] == 1)
            {
                string value = "";
                switch (hStep[type, step, 0])
                {
                    case VOLT:
                        help = "Volt";
                        value = justRight(hStep[type, step, 2], 1);
                        break;
                    case CUR:
                        help = "Cur ";
                        value = justRight(hStep[type, step, 2], 0);
                        break;
                    case KW:
                        help = "kW  ";
                        value = justRight(hStep[type, step, 2], 0);
                        break;
                    case KVAR:
                        help = "kVAr";
                        value = justRight(hStep[type, step, 2], 0);
                        break;
                    case FREQ:
                        help = "Freq";
                        value = justRight(hStep[type, step, 2], 2);
                        break;
                    case TEMP:
                        help = "Temp";
                        value = justRight(hStep[type, step, 2], 0);
                        break;
                    case DATE:
                        help = "Date";
                        value = justRight(hStep[type, step, 2], 0);
                        break;
                    case TIME:
                        help = "Time";
                        value = justRight(hStep[type, step, 2], 0);
                        break;
                    case DOW:
                        help = "DOW ";
                        value = justRight(hStep[type, step, 2], 0);
                        break;
                    case VCOR:
                        help = "VCor";
                        value = justRight(hStep[type, step, 2], 1);
                        break;
                    // For the fuse parameter the value only separates 0, shown as Blown, from
                    // anything else, shown as -OK- padded to five characters.
                    case FUSE:
                        help = "Fuse";
                        if (hStep[type, step, 2] == 0) value = "Blown";
                        else value = " -OK-";
                        break;
                    default:
                        help = "????";
                        value = "    ?";
                        break;
                }
                // Condition codes use PARM, OPER and VALU only for their numbers 0, 1 and 2; any
                // other code prints ?.
                switch (hStep[type, step, 1])
                {
                    case PARM:
                        help = help + " > ";
                        break;
                    case OPER:
                        help = help + " < ";
                        break;
                    case VALU:
                        help = help + " = ";
                        break;
                    default:
                        help = help + " ? ";
                        break;
                }
                help = help + value;
                // Action code 4 prints Z in set 0 and T in set 1 for the true branch, while the
                // false branch below prints T for 4 in both sets.
                switch (hStep[type, step, 3])
                {
                    case 0:
                        help = help + " O";
                        break;
                    case 1:
                        help = help + " C";
                        break;
                    case 2:
                        help = help + " N";
                        break;
                    case 3:
                        help = help + " S";
                        break;
                    case 4:
                        if (type == 0) help = help + " Z";
                        else help = help + " T";
                        break;
                    default:
                        help = help + " ?";
                        break;
                }
                switch (hStep[type, step, 4])
                {
                    case 0:
                        help = help + " O";
                        break;
                    case 1:
                        help = help + " C";
                        break;
                    case 2:
                        help = help + " N";
                        break;
                    case 3:
                        help = help + " S";
                        break;
                    case 4:
                        help = help + " T";
                        break;
                    default:
                        help = help + " ?";
                        break;
                }
            }
            return help;
        }

        /// <summary>
        /// Renders a scaled integer with dec implied decimals, padded left to width 5: 1215 with 1
        /// gives "121.5", 6005 with 2 gives "60.05", 6000 with 2 gives "60.00" and 50 with 0 gives
        /// "   50". Wider values are not truncated.
        /// </summary>
        private static string justRight(int x, int dec)
        {
            string format = "";
            switch (dec)
            {
                case 1:
                    format = Convert.ToString(x / 10);
                    format += ".";
                    format += Convert.ToString(x % 10);
                    break;
                case 2:
                    format = Convert.ToString(x / 100);
                    format += ".";
                    int xx = x % 100;
                    if (xx == 0) format += "00";
                    else format += Convert.ToString(xx).PadLeft(2, '0');
                    break;
                default:
                    format = Convert.ToString(x);
                    break;
            }
            return format.PadLeft(5);
        }



        public static void zGetOverview(hID cpID, hElectrical cpElectrical, hTiming cpTiming, hRack cpRack, hWizard cpWizard, int[,,] cpStep, hHoliday[] cpHoliday)
        {

        }

        /// <summary>
        /// Connects first when not connected, keeping zConnect's returned text in tss0; connected
        /// must then be true for the parameter read to run, so a failed connection returns false
        /// without reading.
        /// </summary>
        public static Boolean zReadMenu(Boolean restart)
        {
            if (!connected)
                tss0 = communicate.zConnect();
            if (connected)
            {
                if (zReadParms())
                {
                    if (restart) formStart = true;
                    return true;
                }
                else return false;
            }
            else return false;
        }

        /// <summary>
        /// Reads every parameter group and updates the status texts; on failure valid_data drops to
        /// false and tss3, which must already be assigned, has its text cleared.
        /// </summary>
        public static Boolean zReadParms()
        {
            if (communicate.zReadAllParms(false))
            {
                valid_data = true;
                tss1 = "Connected ID:   " + vxID.id;
                tss2 = "Firmware Version:  " + Convert.ToString(vxID.version);
                return true;
            }
            else
            {
                valid_data = false;
                tss1 = "No Response";
                tss2 = "";
                tss3.Text = "";
                return false;
            }
        }

        public static void zSetConnectedID()
        {
            tss1 = "Connected ID:   " + vxID.id;
        }

        /// <summary>
        /// Firmware image buffer of 640 blocks of 128 bytes, 81920 bytes in all; bootflg marks
        /// blocks an S2 record touched, and bootcrc holds each block's byte-swapped CRC.
        /// </summary>
        public const int BOOT_BKS = 640;
        public static byte[,] bootload = new byte[BOOT_BKS, 128];
        public static bool[] bootflg = new bool[BOOT_BKS];
        public static int[] bootcrc = new int[BOOT_BKS];
        public static int bootVersion = 0;
        
        /// <summary>
        /// Start at the VersionID threshold and revision "0".
        /// </summary>
        public static double init_hxID = VersionID;
        public static string init_hxRev = "0";
        public static int checksum = 0;
        public static int block_count = 0;

        /// <summary>
        /// Loads a firmware image of S-records into bootload. The file name must contain "vm12_"
        /// past index 5 followed by three digits, which become bootVersion, so a name ending in
        /// vm12_123.s19 gives 123. Returns true only when every S2 record passes its checksum; a
        /// bad name returns false without touching the buffers.
        /// </summary>
        public static Boolean zGetS19(string file)
        {
            int address;
            StreamReader t;
            int chkline;
            int chkbyte;
            Boolean retval = false;

            // IndexOf returns -1 when the marker is absent, so both a missing marker and one
            // starting within the first six characters fail the test.
            int s = file.IndexOf("vm12_");
            if (s > 5)
            {
                try
                {
                    bootVersion = Convert.ToInt32(file.Substring(s + 5, 3));
                }
                catch
                {
                    // Too few characters after the marker, or non-digits, make the conversion
                    // throw; resetting s makes the next test fail so the method returns false.
                    s = 0;
                }
                if (s > 5)
                {
                    // Every block is unflagged and filled with 0xFF first, so gaps the file does
                    // not cover read as 0xFF in the image, the checksum and the CRCs.
                    for (int i = 0; i < BOOT_BKS; i++)
                    {
                        bootflg[i] = false;
                        for (int j = 0; j < 128; j++)
                            bootload[i, j] = 0xff;
                    }
                    // retval starts true, so a file with no S2 records still succeeds and leaves
                    // an all-0xFF image.
                    t = new StreamReader(file);
                    retval = true;
                    while (!t.EndOfStream)
                    {
                        string ss = t.ReadLine();
                        // Only S2 records, which use 24-bit addresses, are loaded. Shorter lines,
                        // such as a trailing blank line, are skipped.
                        if (ss.StartsWith("S2"))
                        {
                            // The count byte covers three address bytes, the data and the checksum
                            // byte, so the data length is count minus 4; count and the three
                            // address bytes start the running sum.
                            chkline = Convert.ToInt32(ss.Substring(2, 2), 16);
                            chkbyte = chkline - 4;
                            chkline += Convert.ToInt32(ss.Substring(4, 2), 16);
                            chkline += Convert.ToInt32(ss.Substring(6, 2), 16);
                            chkline += Convert.ToInt32(ss.Substring(8, 2), 16);
                            // The 24-bit address is rebased by subtracting 8323072, and a negative
                            // result is raised by 524288. Example: 8323328 gives 256, which lands
                            // in block 2 at byte 0. An offset that is still negative, or at or
                            // beyond 81920, indexes outside bootload and throws out of this
                            // method.
                            address = Convert.ToInt32(ss.Substring(4, 6), 16) - 8323072;
                            if (address < 0)
                            {
                                address += 524288;
                            }
                            // Each data byte is stored at offset / 128 and offset % 128, flags its
                            // block in bootflg and joins the running sum.
                            for (int x = 0; x < chkbyte; x++)
                            {
                                int help = (address + x) / 128;
                                int help2 = (address + x) % 128;
                                bootload[help, help2] = Convert.ToByte(ss.Substring((x * 2) + 10, 2), 16);
                                bootflg[help] = true;
                                chkline += bootload[help, help2];
                            }
                            // In the S-record format the checksum byte is the ones' complement of
                            // the low byte of the sum, so adding it must give 0xFF. Example: count
                            // 0x05, address 0 and data 0x10 sum to 0x15, the checksum is 0xEA and
                            // the total is 0xFF. A mismatch stops reading and returns false,
                            // leaving earlier records in the buffer and the previous totals and
                            // CRCs unchanged.
                            chkline += Convert.ToByte(ss.Substring((chkbyte * 2) + 10, 2), 16);
                            chkline &= 0xff;
                            if (chkline != 0xff)
                            {
                                retval = false;
                                break;
                            }
                        }
                    }
                    t.Close();
                    t.Dispose();
                    if (retval)
                    {
                        // checksum sums all 81920 bytes, fill included, kept to 16 bits; an image
                        // with no data gives 81920 times 255, which is 20889600 and masks to
                        // 0xC000. block_count counts blocks holding any byte other than 0xFF, so a
                        // block written only with 0xFF is flagged in bootflg but not counted.
                        checksum = 0;
                        block_count = 0;
                        for (int blockerino = 0; blockerino < BOOT_BKS; blockerino++)
                        {
                            Boolean boot_block = false;
                            byte[] iBuildCRCbuf = new byte[128];
                            for (int help = 0; help < 128; help++)
                            {
                                iBuildCRCbuf[help] = bootload[blockerino, help];
                                checksum += iBuildCRCbuf[help];
                                if (iBuildCRCbuf[help] != 0xFF) boot_block = true;
                            }
                            if (boot_block) block_count++;
                            // modbus.zCRC runs over a copy of the block, and deIntel swaps its two
                            // low bytes before the result is stored.
                            bootcrc[blockerino] = global.deIntel(modbus.zCRC(iBuildCRCbuf, 128, false, false));
                        }
                        checksum &= 0xFFFF;
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Swaps the two low bytes and drops everything above them: 0x1234 gives 0x3412 and 0x12345
        /// gives 0x4523.
        /// </summary>
        private static int deIntel(int x)
        {
            int low = (x & 0xff) << 8;
            int high = (x & 0xff00) >> 8;
            return high | low;
        }

        /// <summary>
        /// Returns dflt when the key is absent, and also when the stored value is literally "-1",
        /// since both look the same to this check.
        /// </summary>
        public static string zCheckRead(string check, string dflt)
        {
            string help = zCheckRead(check);
            if (help == "-1") return dflt;
            else return help;
        }


        /// <summary>
        /// Linear search over the first impcnt imported pairs with an exact, case-sensitive key
        /// match; a miss clears flgImport and returns "-1".
        /// </summary>
        public static string zCheckRead(string check)
        {
            for (int index = 0; index < impcnt; index++)
            {
                if (imp[index].desc == check)
                    return imp[index].value;
            }
            flgImport = false;
            return "-1";
        }

        /// <summary>
        /// Zero-pads single digits by comparing with FUSE, whose value is 10: 7 gives "07" and 10
        /// gives "10".
        /// </summary>
        public static String lzDec(int x)
        {
            if (x < FUSE) return "0" + x.ToString();
            else return x.ToString();
        }
    }


}
