/*
 * Moves device settings, live readings, logs and trend data between the static fields below and
 * Modbus registers or coils through the modbus class. Each read method sends one or more
 * modbus.zCommand requests, checks that the returned count equals the size the block should have,
 * and decodes modbus.rdData or modbus.rdStatus into the structs and arrays. Each write method
 * fills modbus.wrData in the same layout and sends one write. Block sizes depend on capability
 * checks on global (three-phase, lockout, unsolicited, fallback, neutral), so a read and its
 * matching write take the same branch. zConnect opens the link and zReadAllParms then chains most
 * reads, stopping at the first failure.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Text;

using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace VAr_Min_Companion_Software
{
	internal class communicate
	{
		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Live readings decoded by zReadInstantaneousRegs. On three-phase units zReadVI3Regs can
		/// overwrite the A/B/C values afterwards; on single-phase units phase A mirrors the single
		/// readings.
		/// </summary>
		public struct Instantaneous
		{
			public int firmwareVer;
			public int firmwareRev;
			public double voltageSec;
			public double voltageCor;
			public double voltagePri;
			public double current;
			public double kW;
			public double kVAr;
			public double kVA;
			public double pf;
			public double angle;
			public double curNeut;
			public double frequency;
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
		/// Settings gathered from two register blocks: the config block (unitID through neutSensor)
		/// and the SCADA block (addrModbus through thd_thresh). The write methods send the same
		/// fields back at the same offsets.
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
		/// Status bits read by zReadBinaryRegs. Which fields after swMalfunction are filled depends
		/// on the capability branch taken there; fields outside that branch keep their earlier
		/// values.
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
		/// Coil states read in bulk by zReadControlRegs and sent one at a time by zForceCoil, whose
		/// switch maps each coil index to one of these fields.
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
		/// Twelve holding registers. In the register block voltUnderride sits before voltOverride,
		/// so both the read and the write swap them against the field order here.
		/// </summary>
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

		/// <summary>
		/// One logged event, stored on the device as seven consecutive registers: type, then year
		/// through second.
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
		/// One decoded trend sample. zReadTrendDay_3 and zReadTrendDay_4 fill it from differently
		/// packed raw words, so current and pf0 are derived differently depending on which path
		/// ran.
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

		/// <summary>
		/// Seven registers starting at 40001. When set through zSetTime(DateTime), year is the
		/// offset from 2000 and weekday runs from 1 for Monday to 7 for Sunday.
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

		/// <summary>
		/// Voltage and current calibration factors for one phase, each a float spread over two
		/// registers.
		/// </summary>
		public struct Calibration
		{
			public double cal_v;
			public double cal_i;
		}

		/// <summary>
		/// Four byte-sized values, packed two per register as high and low bytes.
		/// </summary>
		public struct Holiday
		{
			public int year;
			public int month;
			public int day;
			public int weekday;
		}

		/// <summary>
		/// Six registers per step: parameter, condition, a two-register float value, ifTrue and
		/// ifFalse.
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
	    /// Shared state for the whole program: every read method overwrites these and every write
	    /// method sends their current contents, so callers change them between a read and the
	    /// matching write.
	    /// </summary>
	    public static Config config = new Config();
		public static Instantaneous inst = new Instantaneous();
		/// <summary>
		/// Three entries, indexed by the ph argument of zWriteCalibrationReg.
		/// </summary>
		public static Calibration[] fudge = new Calibration[3];
		public static Wizard wiz = new Wizard();
		public static AlgorithmStep[] algStep = new AlgorithmStep[20];
		/// <summary>
		/// 240 slots, which is 15 pages of 16 events from zReadExtendedEventRegs; zReadEventRegs
		/// fills only the first 32.
		/// </summary>
		public static Event[] events = new Event[240];
		public static Holiday[] holidays = new Holiday[50];
		/// <summary>
		/// 320 slots, which is 112 + 112 + 96 registers from zReadTrendDateRegs. trend_day holds
		/// each date's register position and trend_dates counts the filled entries.
		/// </summary>
		public static DateTime[] trend_date = new DateTime[320];
		public static int[] trend_day = new int[320];
		public static int trend_dates = 0;
		/// <summary>
		/// One day of samples: 3 pages of 32 or 4 pages of 24, both 96.
		/// </summary>
		public static Trend[] trend = new Trend[96];
		/// <summary>
		/// Sized for the largest block; single-phase units use only the first 13 deadband and 17
		/// analogMap entries, and binaryMap uses 8 entries without lockout support.
		/// </summary>
		public static int[] deadband = new int[27];
		public static int[] analogMap = new int[27];
		public static int[] binaryMap = new int[12];
		public static Binary binary = new Binary();
		public static Control control = new Control();
		public static Date_Time date_time = new Date_Time();
		public static int[] voltageHarmonics = new int[8];
		public static int[] currentHarmonics = new int[8];
		public static int passcode;
		/// <summary>
		/// Filled by zReadBootRegs.
		/// </summary>
		public static int checksum = 0;
		public static int block_count = 0;
		public static bool blocks_ok = false;
		/// <summary>
		/// True only while zConnect runs.
		/// </summary>
		public static bool connecting = false;
		/// <summary>
		/// Register or status counts of the device blocks, matching the counts the read methods
		/// compare against, e.g. 32 for the config block and 112 for an event page.
		/// </summary>
		private const int CONFIG_COUNT = 32;
		private const int INST_COUNT = 31;
		private const int ALG_COUNT = 120;
		private const int WIZARD_COUNT = 12;
		private const int URBE_COUNT = 6;
		private const int BINARY_COUNT = 9;
		private const int CONTROL_COUNT = 11;
		private const int DATETIME_COUNT = 7;
		private const int SCADA_COUNT = 13;
		private const int EVENT_COUNT = 112;
		private const int TREND_DATE_COUNT = 112;
		private const int TREND_COUNT = 97;
		private const int HOLIDAY_COUNT = 100;
		/// <summary>
		/// Coil indexes for zForceCoil, which addresses coil index + 1. DC_TRIP_O and UNSOL_OK_O
		/// share 18 and 19 with CLR_LO and RE_PROG: for 18 zForceCoil picks clrLO or dcTrip by
		/// global.lockoutOK(), and 19 always sends unsolOK.
		/// </summary>
		public const int TRIP_SEQ = 0;
		public const int CLOSE_SEQ = 1;
		public const int REMOTE = 2;
		public const int LEARN_VCOR = 3;
		public const int DISCH_INHIB = 4;
		public const int ANTI_OSC = 5;
		public const int RTN_AUTO = 6;
		public const int DNP_CLOCK = 7;
		public const int DC_TRIP = 8;
		public const int UNSOL_OK = 9;
		public const int FUSE_LO = 10;
		public const int REWIND = 16;
		public const int RESET = 17;
		public const int CLR_LO = 18;
		public const int DC_TRIP_O = 18;
		public const int RE_PROG = 19;
		public const int UNSOL_OK_O = 19;
		public const int REPROG = 20;

		/// <summary>
		/// Reopens the communication link and records the outcome in global.connected. The status
		/// text from comm.fText is returned whether or not the open succeeded.
		/// </summary>
		public static string zConnect()
		{
			connecting = true;
			try
			{
				// Closing first makes every connect start from a closed link; an exception from
				// closing is swallowed so the open is still tried.
				comm.zClose();
			}
			catch
			{
			}

			if (comm.zOpen())
			{
				global.connected = true;
				connecting = false;
				return comm.fText;
			}

			global.connected = false;
			connecting = false;
			return comm.fText;
		}

		/// <summary>
		/// Reads every parameter block in a fixed order and returns false as soon as one fails,
		/// because each step runs only while result is still true. Nothing is read without an
		/// active link or when the probe command gets no device ID.
		/// </summary>
		public static bool zReadAllParms(bool advise)
		{
			bool result;
			if (comm.zActive())
			{
				// Resetting the ID first means only a reply to this probe can make it nonzero; a
				// stale ID from an earlier device cannot pass the check below.
				modbus.modbusID = 0;
				modbus.zCommand("300000000", advise);
				if (modbus.modbusID != 0)
				{
					result = zReadConfigRegs(advise);
					if (result) result = zReadInstantaneousRegs(advise);
					// Three-phase units also read the separate per-phase block, which replaces the
					// A/B/C values just decoded from the instantaneous block.
					if (global.threePhaseThis())
					{
						if (result) result = zReadVI3Regs(advise);
					}
					if (result)
					{
						// The firmware register holds the version times 100, so 215 becomes 2.15.
						global.vxID.id = Convert.ToString(config.unitID);
						global.vxID.version = Convert.ToDouble(inst.firmwareVer) / 100.0;
						result = zReadControlRegs(advise);
					}
					if (result) result = zReadBinaryRegs(advise);
					if (result) result = global.zReadRack(advise);
					if (result) result = global.zReadAlgorithm(advise);
					if (result) result = global.zReadWizard(advise);
					if (result) result = global.zReadHolidays(advise);
					if (result) result = global.zReadScada(advise);
					// These run only after every block read succeeded, since they work from the
					// freshly filled fields.
					if (result)
					{
						global.zRetrieveElectrical();
						global.zRetrieveTiming();
					}
					// Runs whenever the probe answered, even after an earlier failure. It uses
					// advise false and its result does not affect the return value.
					zReadPasscode(false);
				}
				else
				{
					log.Error("zReadAllParms() modbus.modbusID == 0");
					result = false;
				}
			}
			else
			{
				log.Warn("zReadAllParms() No connection to device");
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Reads the two unitID registers at the start of the config block, and sets
		/// global.responding to match the outcome either way.
		/// </summary>
		public static bool zReadIDReg(bool advise)
		{
			if (modbus.zCommand("000240017", advise) == 2u)
			{
				config.unitID = deLong(0);
				global.responding = true;
				return true;
			}
			global.responding = false;
			return false;
		}

		public static bool zReadPasscode(bool advise)
		{
			if (modbus.zCommand("000140055", advise) == 1u)
			{
				passcode = rd(0);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads the 32-register config block. Floats take two registers each at offsets 2 to 9,
		/// and single-register settings follow from offset 10. The write methods cover sub-ranges
		/// of this block: zWriteIDReg at 40017 (offset 0), zWriteCalRegs at 40019 (offset 2),
		/// zWriteVCorRegs at 40023 (offset 6) and zWriteConfigRegs at 40027 (offset 10).
		/// </summary>
		public static bool zReadConfigRegs(bool advise)
		{
			if (modbus.zCommand("003240017", advise) == 32u)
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
			else
			{
				log.Error("zReadConfigRegs() reg_count != CONFIG_COUNT");
				return false;
			}
		}

		/// <summary>
		/// The block length depends on capabilities: 4 registers without unsolicited support, 13
		/// with it, and 15 when fallback is also supported. The reply count must equal that length.
		/// </summary>
		public static bool zReadScadaRegs(bool advise)
		{
			uint num;
			int num2 = 13;
			if (global.unsolicitedOK())
			{
				if (global.fallbackOK())
				{
					num = modbus.zCommand("001540049", advise);
					num2 = 15;
				}
				else
				{
					num = modbus.zCommand("001340049", advise);
				}
			}
			else
			{
				num = modbus.zCommand("000440049", advise);
				num2 = 4;
			}
			if (num == (uint)num2)
			{
				// Offsets 4 to 6 are skipped; the unsolicited settings start at offset 7, the same
				// place zWriteScadaRegs writes them (40049 + 7 = 40056).
				config.addrModbus = rd(0);
				config.baudModbus = rd(1);
				config.addrDNP = rd(2);
				config.baudDNP = rd(3);
				if (global.unsolicitedOK())
				{
					config.biClass = rd(7);
					config.aiClass = rd(8);
					config.unsolAddr = rd(9);
					config.unsolMinEvents = rd(10);
					config.unsolNotifyDly = rd(11);
					config.unsolRetryDly = rd(12);
					config.fallbackTime = rd(13);
					// The register holds tenths, so a raw 55 becomes 5.5; zWriteScadaRegs
					// multiplies by 10 again.
					config.thd_thresh = (double)rd(14);
					config.thd_thresh /= 10.0;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads 31 registers, or 43 on three-phase units, where six per-phase floats follow the
		/// common fields at offsets 31 to 41.
		/// </summary>
		public static bool zReadInstantaneousRegs(bool advise)
		{
			uint num = 31u;
			string text = "003130001";
			if (global.threePhaseThis())
			{
				num = 43u;
				text = "004330001";
			}
			if (modbus.zCommand(text, advise) == num)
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
				// The switch-operation count is a 32-bit value spread over offsets 26 and 27.
				inst.countSwitchOp = deLong(26);
				inst.timerAntiOsc = rd(28);
				inst.timerDischarge = rd(29);
				inst.timerOpDelay = rd(30);
				if (num == 43u)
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
					// Single-phase units copy the single readings into phase A; the B and C fields
					// keep whatever they held before.
					inst.voltageA = inst.voltageSec;
					inst.currentA = inst.current;
				}
				return true;
			}
			log.Error("zReadInstantaneousRegs() reg_count != rc");
			return false;
		}

		/// <summary>
		/// Reads six per-phase floats, voltages then currents, from the block at 30032.
		/// </summary>
		public static bool zReadVI3Regs(bool advise)
		{
			uint num = 12u;
			if (modbus.zCommand("001230032", advise) == num)
			{
				inst.voltageA = deFloat(0);
				inst.voltageB = deFloat(2);
				inst.voltageC = deFloat(4);
				inst.currentA = deFloat(6);
				inst.currentB = deFloat(8);
				inst.currentC = deFloat(10);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Each harmonics array takes one 8-register block as plain integers.
		/// </summary>
		public static bool zReadVoltageHarmonicRegs(bool advise)
		{
			if (modbus.zCommand("000830097", advise) == 8u)
			{
				for (int i = 0; i < 8; i++)
					voltageHarmonics[i] = rd(i);
				return true;
			}
			return false;
		}

		public static bool zReadCurrentHarmonicRegs(bool advise)
		{
			if (modbus.zCommand("000830113", advise) == 8u)
			{
				for (int i = 0; i < 8; i++)
					currentHarmonics[i] = rd(i);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads the 12 wizard registers. The write uses the same address (40065) and the same
		/// field order.
		/// </summary>
		public static bool zReadWizardRegs(bool advise)
		{
			if (modbus.zCommand("001240065", advise) == 12u)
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
			log.Error("zReadWizardRegs() reg_count != WIZARD_COUNT");
			return false;
		}

		/// <summary>
		/// Three phases of two floats each fill 12 registers: phase n voltage at offset 4n and
		/// current at offset 4n + 2.
		/// </summary>
		public static bool zReadCalibrationRegs(bool advise)
		{
			if (modbus.zCommand("001240129", advise) == 12u)
			{
				fudge[0].cal_v = deFloat(0);
				fudge[0].cal_i = deFloat(2);
				fudge[1].cal_v = deFloat(4);
				fudge[1].cal_i = deFloat(6);
				fudge[2].cal_v = deFloat(8);
				fudge[2].cal_i = deFloat(10);
				return true;
			}
			log.Error("zReadCalibrationRegs() reg_count != 12");
			return false;
		}

		/// <summary>
		/// Reads two 112-register pages of 16 seven-register events into events 0 to 31. The second
		/// page is requested only after the first succeeds; if the second fails, the first 16
		/// entries have already been replaced.
		/// </summary>
		public static bool zReadEventRegs(bool advise)
		{
			if (modbus.zCommand("011230257", advise) == 112u)
			{
				for (int i = 0; i < 16; i++)
				{
					// Event j's fields start at register j × 7, so event 3's month is at 3 × 7 + 2
					// = 23.
					events[i].type = rd(i * 7);
					events[i].year = rd(i * 7 + 1);
					events[i].month = rd(i * 7 + 2);
					events[i].day = rd(i * 7 + 3);
					events[i].hour = rd(i * 7 + 4);
					events[i].minute = rd(i * 7 + 5);
					events[i].second = rd(i * 7 + 6);
				}
				if (modbus.zCommand("011230369", advise) == 112u)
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
				return false;
			}
			return false;
		}

		/// <summary>
		/// Reads 15 pages of 16 events into all 240 slots. Page i starts at 31025 + i × 112, so
		/// page 2 is at 31249. A failed page returns false, leaving earlier pages already stored.
		/// </summary>
		public static bool zReadExtendedEventRegs(bool advise)
		{
			for (int i = 0; i < 15; i++)
			{
				if (modbus.zCommand("0112" + Convert.ToString(i * 112 + 31025), advise) == 112u)
				{
					for (int j = 0; j < 16; j++)
					{
						events[j + i * 16].type = rd(j * 7);
						events[j + i * 16].year = rd(j * 7 + 1);
						events[j + i * 16].month = rd(j * 7 + 2);
						events[j + i * 16].day = rd(j * 7 + 3);
						events[j + i * 16].hour = rd(j * 7 + 4);
						events[j + i * 16].minute = rd(j * 7 + 5);
						events[j + i * 16].second = rd(j * 7 + 6);
					}
				}
				else
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Reads three 112-register pages and turns each register above 100 into a date, keeping
		/// the date and its register position in the trend arrays.
		/// </summary>
		public static bool zReadTrendDateRegs(bool advise)
		{
			int num = 0;
			DateTime dateTime;
			for (int i = 0; i < 3; i++)
			{
				// The page addresses 641, 753 and 865 are appended to the command text.
				if (modbus.zCommand("011230" + Convert.ToString(i * 112 + 641), advise) == 112u)
				{
					int num2 = 112;
					if (i == 2)
					{
						// The last page uses only 96 registers, so at most 320 dates are stored,
						// exactly the size of trend_date.
						num2 -= 16;
					}
					for (int j = 0; j < num2; j++)
					{
						int num3 = rd(j);
						// A value such as 315 splits into 3 and 15. The quotient goes into the
						// variable named day, which is passed as DateTime's month argument, and
						// the remainder becomes the day.
						if (num3 > 100)
						{
							int day = num3 / 100;
							int num4 = num3 % 100;
							int num5 = DateTime.Now.Year;
							try
							{
								dateTime = new DateTime(num5, day, num4);
								// Dates are given the current year unless that would put them in
								// the future; then the previous year is used, so 1225 read in
								// February resolves to the year before.
								if (dateTime.ToOADate() > DateTime.Now.ToOADate())
								{
									num5--;
								}
								DateTime dateTime2 = new DateTime(num5, day, num4);
								trend_date[num] = dateTime2;
								trend_day[num++] = i * 112 + j;
								continue;
							}
							catch
							{
								continue;
							}
						}
					}
				}
				else
				{
					return false;
				}
			}
			// The count is updated only after all three pages succeed.
			trend_dates = num;
			return true;
		}

		/// <summary>
		/// Picks the packing by global.fullCurrent(): four words per sample when true, three
		/// otherwise.
		/// </summary>
		public static bool zReadTrendDayRegs(int day, bool advise)
		{
			if (global.fullCurrent())
			{
				return zReadTrendDay_4(day, advise);
			}
			return zReadTrendDay_3(day, advise);
		}

		/// <summary>
		/// Selects a day on the device, then reads three 97-register replies. Each reply is stored
		/// as the next 32 samples of three words each.
		/// </summary>
		public static bool zReadTrendDay_3(int day, bool advise)
		{
			log.Info("zReadTrendDay_3(day:" + day + ",advise:" + advise + ")");
			// The value written is day × 3 (day 2 gives 6), matching the three pages read here;
			// zReadTrendDay_4 writes day × 4.
			wr(day * 3, 0);
			if (modbus.zCommand("100140053", advise) != 0u)
			{
				for (int i = 0; i < 3; i++)
				{
					if (modbus.zCommand("009730513", advise) == 97u)
					{
						// Starting at 1 skips register 0 of each reply; 32 samples × 3 words fill
						// the remaining 96.
						int num = 1;
						for (int j = 0; j < 32; j++)
						{
							int num2 = i * 32 + j;
							int num3 = rd(num++);
							int num4 = rd(num++);
							int num5 = rd(num++);
							// A product of -1, for example all three words -1, zeroes the sample.
							if (num3 * num4 * num5 == -1)
							{
								num3 = 0;
								num4 = 0;
								num5 = 0;
							}
							// With a raw word of 1440 and voltagePri 7200, kV = 1440 × 7200 /
							// 1440000 = 7.2 and voltage = 1440 / 12 = 120.
							trend[num2].kV = (double)(num3 * config.voltagePri);
							trend[num2].kV /= 1440000.0;
							trend[num2].voltage = num3;
							trend[num2].voltage /= 12.0;
							// The second word packs current in its high byte and an angle code in
							// its low byte; kVA is kV times that current.
							int num6 = (num4 & 0xFF00) / 256;
							int num7 = num4 & 0xFF;
							int num8 = 1;
							if ((num5 & 0x8000) != 0)
							{
								num8 = -1;
							}
							double num9 = trend[num2].kV * (double)num6;
							// Codes below 31 wrap by adding 256, and the angle is (128 − code) /
							// 100 radians. Code 128 gives 0, so kW = kVA and kVAr = 0; code 28
							// becomes 284 and gives −1.56. Bit 15 of the third word negates both
							// kW and kVAr.
							if (num7 < 31)
							{
								num7 += 256;
							}
							double num10 = 128 - num7;
							num10 /= 100.0;
							trend[num2].kW = num9 * Math.Cos(num10) * (double)num8;
							trend[num2].kVAr = num9 * Math.Sin(num10) * (double)num8;
							trend[num2].current = num6;
							trend[num2].kVA = num9;
							if (num9 > 0.0)
							{
								// pf0 = 1 − kW/kVA, shifted down by 2 when above 1, then scaled to
								// percent: kW = 0.5 kVA gives 50, and kW = −0.5 kVA gives 1.5 →
								// −0.5 → −50.
								trend[num2].pf0 = 1.0 - trend[num2].kW / num9;
								if (trend[num2].pf0 > 1.0)
								{
									trend[num2].pf0 -= 2.0;
								}
								trend[num2].pf0 *= 100.0;
							}
							else
							{
								trend[num2].pf0 = 0.0;
							}
							// Third word bits: 0–6 temperature, 8 status, 9–12 lockout, 13 manual,
							// 14 remote, 15 power sign.
							trend[num2].temp = num5 & 0x7F;
							if ((num5 & 0x100) != 0)
							{
								trend[num2].status = true;
							}
							else
							{
								trend[num2].status = false;
							}
							if ((num5 & 0x2000) != 0)
							{
								trend[num2].manual = true;
							}
							else
							{
								trend[num2].manual = false;
							}
							if ((num5 & 0x4000) != 0)
							{
								trend[num2].remote = true;
							}
							else
							{
								trend[num2].remote = false;
							}
							if ((num5 & 0x1E00) != 0)
							{
								trend[num2].lockout = true;
							}
							else
							{
								trend[num2].lockout = false;
							}
						}
						continue;
					}
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Four-word packing: four 97-register replies, each holding 24 samples after a skipped
		/// first register, giving 96 samples.
		/// </summary>
		public static bool zReadTrendDay_4(int day, bool advise)
		{
			log.Info("zReadTrendDay_4(day:" + day + ",advise:" + advise + ")");
			wr(day * 4, 0);
			if (modbus.zCommand("100140053", advise) != 0u)
			{
				for (int i = 0; i < 4; i++)
				{
					if (modbus.zCommand("009730513", advise) == 97u)
					{
						int num = 1;
						for (int j = 0; j < 24; j++)
						{
							int num2 = i * 24 + j;
							int num3 = rd(num++);
							int num4 = rd(num++);
							int num5 = rd(num++);
							int num6 = rd(num++);
							if (num3 * num4 * num5 == -1)
							{
								num3 = 0;
								num4 = 0;
								num5 = 0;
								num6 = 0;
							}
							// kW and kVAr are divided by 3 in integer arithmetic before becoming
							// double, so 301 gives 100.
							trend[num2].kV = (double)(num3 * config.voltagePri) / 1440000.0;
							trend[num2].kW = num4 / 3;
							trend[num2].kVAr = num5 / 3;
							trend[num2].voltage = (double)num3 / 12.0;
							// kVA and pf0 use the undivided words: 300 and 400 give kVA 500 and
							// pf0 0.6, while kW is 100 and kVAr 133.
							trend[num2].kVA = Math.Sqrt(num4 * num4 + num5 * num5);
							// When kV is 0, this double division yields Infinity, or NaN if kVA is
							// also 0.
							trend[num2].current = trend[num2].kVA / trend[num2].kV / 3.0;
							if (trend[num2].kVA > 0.0)
							{
								trend[num2].pf0 = (double)Math.Abs(num4) / trend[num2].kVA;
							}
							else
							{
								trend[num2].pf0 = 1.0;
							}
							// When kW and kVAr have opposite signs, pf0 is made negative.
							if (Math.Sign(num4) * Math.Sign(num5) == -1)
							{
								trend[num2].pf0 *= -1.0;
							}
							// Only the low byte is used: bit 0 status, bits 1–4 lockout, bit 5
							// manual, bit 6 remote.
							num6 &= 0xFF;
							if ((num6 & 1) != 0)
							{
								trend[num2].status = true;
							}
							else
							{
								trend[num2].status = false;
							}
							if ((num6 & 0x20) != 0)
							{
								trend[num2].manual = true;
							}
							else
							{
								trend[num2].manual = false;
							}
							if ((num6 & 0x40) != 0)
							{
								trend[num2].remote = true;
							}
							else
							{
								trend[num2].remote = false;
							}
							if ((num6 & 0x1E) != 0)
							{
								trend[num2].lockout = true;
							}
							else
							{
								trend[num2].lockout = false;
							}
						}
						continue;
					}
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads 120 registers as 20 six-register steps, with the float value at offsets 2–3 of
		/// each step.
		/// </summary>
		public static bool zReadAlgorithmRegs(bool advise)
		{
			if (modbus.zCommand("012040257", advise) == 120u)
			{
				for (int i = 0; i < 20; i++)
				{
					algStep[i].parameter = rd(i * 6);
					algStep[i].condition = rd(i * 6 + 1);
					algStep[i].value = deFloat(i * 6 + 2);
					algStep[i].ifTrue = rd(i * 6 + 4);
					algStep[i].ifFalse = rd(i * 6 + 5);
				}
				return true;
			}
			log.Warn("zReadAlgorithmRegs() reg_count != ALG_COUNT");
			return false;
		}

		/// <summary>
		/// Without neutral support only 5 status bits exist. With it, the count is 11 (lockout with
		/// fallback), 9 (lockout, single-phase), 10 (lockout, three-phase), 8 (no lockout,
		/// unsolicited or three-phase) or 7 otherwise. The decode below follows the same branches.
		/// </summary>
		public static bool zReadBinaryRegs(bool advise)
		{
			uint num = 0u;
			if (global.neutOK())
			{
				int num2 = 9;
				if (global.lockoutOK())
				{
					if (global.fallbackOK())
					{
						num = modbus.zCommand("001110001", advise);
						num2 = 11;
					}
					else if (!global.threePhaseUnit())
					{
						num = modbus.zCommand("000910001", advise);
						num2 = 9;
					}
					else
					{
						num = modbus.zCommand("001010001", advise);
						num2 = 10;
					}
				}
				else if (global.unsolicitedOK())
				{
					num = modbus.zCommand("000810001", advise);
					num2 = 8;
				}
				else if (global.threePhaseUnit())
				{
					num = modbus.zCommand("000810001", advise);
					num2 = 8;
				}
				else
				{
					num = modbus.zCommand("000710001", advise);
					num2 = 7;
				}
				if (num == (uint)num2)
				{
					binary.status = rs(0);
					binary.statusLast = rs(1);
					binary.pending = rs(2);
					binary.manual = rs(3);
					binary.swMalfunction = rs(4);
					binary.statusNeut = rs(5);
					// With lockout support, bits 6–8 are lockouts; otherwise bit 6 is dcTrip and
					// bit 7, when present, is unsolOK or threePh.
					if (global.lockoutOK())
					{
						binary.fuseLO = rs(6);
						binary.malfLO = rs(7);
						binary.oscLO = rs(8);
						if (global.fallbackOK())
						{
							binary.thdLO = rs(9);
							binary.threePh = rs(10);
						}
						else if (global.threePhaseUnit())
						{
							binary.threePh = rs(9);
						}
					}
					else
					{
						binary.dcTrip = rs(6);
						if (global.unsolicitedOK())
						{
							binary.unsolOK = rs(7);
						}
						else if (global.threePhaseUnit())
						{
							binary.threePh = rs(7);
						}
					}
					return true;
				}
				log.Warn("zReadBinaryRegs() reg_count != bcnt");
				return false;
			}

			num = modbus.zCommand("000510001", advise);
			if (num == 5u)
			{
				binary.status = rs(0);
				binary.statusLast = rs(1);
				binary.pending = rs(2);
				binary.manual = rs(3);
				binary.swMalfunction = rs(4);
				return true;
			}
			log.Warn("zReadBinaryRegs() reg_count != 5");
			return false;
		}

		/// <summary>
		/// Reads 11 coils from address 1 with lockout support, otherwise 8. Coil index n therefore
		/// sits at address n + 1, the same mapping zForceCoil uses.
		/// </summary>
		public static bool zReadControlRegs(bool advise)
		{
			uint num = 0u;
			int num2 = 11;
			if (global.lockoutOK())
			{
				num = modbus.zCommand(modbus.zCMD(modbus.function_t.READ, 11u, 1u), advise);
			}
			else
			{
				num = modbus.zCommand(modbus.zCMD(modbus.function_t.READ, 8u, 1u), advise);
				num2 = 8;
			}
			if (num == (uint)num2)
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
			log.Warn("zReadControlRegs() reg_count != bcnt");
			return false;
		}

		/// <summary>
		/// Reads the seven date/time registers at 40001, the block zWriteDateTimeRegs writes.
		/// </summary>
		public static bool zReadDateTimeRegs(bool advise)
		{
			if (modbus.zCommand(modbus.zCMD(modbus.function_t.READ, 7u, 40001u), advise) == 7u)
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
			return false;
		}

		/// <summary>
		/// Two registers per holiday: the high and low bytes of the first are year and month, e.g.
		/// 6156 gives year 24 and month 12.
		/// </summary>
		public static bool zReadHolidayRegs(bool advise)
		{
			if (modbus.zCommand(modbus.zCMD(modbus.function_t.READ, 100u, 40513u), advise) == 100u)
			{
				for (int i = 0; i < 50; i++)
				{
					holidays[i].year = rd(i * 2) >> 8;
					holidays[i].month = rd(i * 2) & 0xFF;
					holidays[i].day = rd(i * 2 + 1) >> 8;
					holidays[i].weekday = rd(i * 2 + 1) & 0xFF;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads 13 deadband registers, or 27 on three-phase units, from 40641.
		/// </summary>
		public static bool zReadDeadbandRegs(bool advise)
		{
			uint num = 13u;
			string text = modbus.zCMD(modbus.function_t.READ, 13u, 40641u);
			if (global.threePhaseThis())
			{
				num = 27u;
				text = modbus.zCMD(modbus.function_t.READ, 27u, 40641u);
			}
			uint num2 = modbus.zCommand(text, advise);
			if (num2 == num)
			{
				for (int i = 0; i < num2; i++)
				{
					deadband[i] = rd(i);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads 17 analog map registers, or 27 on three-phase units, from 40673.
		/// </summary>
		public static bool zReadAnalogMapRegs(bool advise)
		{
			uint num = 17u;
			if (global.threePhaseThis())
			{
				num = 27u;
			}
			uint num2 = modbus.zCommand(modbus.zCMD(modbus.function_t.READ, num, 40673u), advise);
			if (num2 == num)
			{
				for (int i = 0; i < num2; i++)
				{
					analogMap[i] = rd(i);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads 8 binary map registers, or 12 with lockout support, from 40705.
		/// </summary>
		public static bool zReadBinaryMapRegs(bool advise)
		{
			uint num = 8u;
			if (global.lockoutOK())
			{
				num = 12u;
			}
			uint num2 = modbus.zCommand(modbus.zCMD(modbus.function_t.READ, num, 40705u), advise);
			if (num2 == num)
			{
				for (int i = 0; i < num2; i++)
				{
					binaryMap[i] = rd(i);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads checksum and block count from 30076, then one status bit at 10011; both reads must
		/// succeed.
		/// </summary>
		public static bool zReadBootRegs(bool advise)
		{
			if (modbus.zCommand(modbus.zCMD(modbus.function_t.READ, 2u, 30076u), advise) == 2u)
			{
				checksum = rd(0);
				block_count = rd(1);
				if (modbus.zCommand(modbus.zCMD(modbus.function_t.READ, 1u, 10011u), advise) == 1u)
				{
					blocks_ok = rs(0);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Uses the same count rule as the read so a round trip touches the same registers.
		/// Convert.ToBoolean is true for any nonzero count returned.
		/// </summary>
		public static bool zWriteDeadbandRegs(bool advise)
		{
			uint num = 13u;
			if (global.threePhaseThis())
			{
				num = 27u;
			}
			for (int i = 0; i < num; i++)
			{
				wr(deadband[i], i);
			}
			return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, num, 40641u), advise));
		}

		public static bool zWriteAnalogMapRegs(bool advise)
		{
			uint num = 17u;
			if (global.threePhaseThis())
			{
				num = 27u;
			}
			for (int i = 0; i < num; i++)
			{
				wr(analogMap[i], i);
			}
			return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, num, 40673u), advise));
		}

		public static bool zWriteBinaryMapRegs(bool advise)
		{
			uint num = 8u;
			if (global.lockoutOK())
			{
				num = 12u;
			}
			for (int i = 0; i < num; i++)
			{
				wr(binaryMap[i], i);
			}
			return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, num, 40705u), advise));
		}

		/// <summary>
		/// Writes the four address/baud registers and stops if that fails. With unsolicited support
		/// it then writes 6 settings to 40056, or 8 with fallback, and forces the unsolicited coil.
		/// Coil 7 is forced at the end in every path past the first write. Coil results are ignored
		/// and the method returns true.
		/// </summary>
		public static bool zWriteScadaRegs(bool advise)
		{
			wr(config.addrModbus, 0);
			wr(config.baudModbus, 1);
			wr(config.addrDNP, 2);
			wr(config.baudDNP, 3);
			if (!Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 4u, 40049u), advise)))
			{
				return false;
			}
			if (global.unsolicitedOK())
			{
				wr(config.biClass, 0);
				wr(config.aiClass, 1);
				wr(config.unsolAddr, 2);
				wr(config.unsolMinEvents, 3);
				wr(config.unsolNotifyDly, 4);
				wr(config.unsolRetryDly, 5);
				bool flag = false;
				if (global.fallbackOK())
				{
					wr(config.fallbackTime, 6);
					// Converts back to tenths: 5.5 becomes 55.
					wr(Convert.ToInt32(config.thd_thresh * 10.0), 7);
					flag = Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 8u, 40056u), advise));
				}
				else
				{
					flag = Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 6u, 40056u), advise));
				}
				if (!flag)
				{
					return false;
				}
				if (global.lockoutOK())
				{
					// The unsolicited coil is index 9 with lockout support and 19 without,
					// matching the two coil layouts.
					zForceCoil(9, advise);
				}
				else
				{
					zForceCoil(19, advise);
				}
			}
			zForceCoil(7, advise);
			return true;
		}

		/// <summary>
		/// Writes the 22 single-register settings, which start at offset 10 of the config block
		/// (40017 + 10 = 40027).
		/// </summary>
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
			return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 22u, 40027u), advise));
		}

		/// <summary>
		/// Writes unitID as two registers, low word first, at the start of the config block.
		/// </summary>
		public static bool zWriteIDReg(bool advise)
		{
			reLong(config.unitID, 0);
			return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 2u, 40017u), advise));
		}

		/// <summary>
		/// Writes one register at 40055, the address zReadPasscode reads.
		/// </summary>
		public static bool zWritePasscode(int value, bool advise)
		{
			wr(value, 0);
			return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 1u, 40055u), advise));
		}

		/// <summary>
		/// Sends calVoltage and calCurrent to offsets 2–5 of the config block.
		/// </summary>
		public static bool zWriteCalRegs(bool advise)
		{
			reFloat(config.calVoltage, 0);
			reFloat(config.calCurrent, 2);
			return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 4u, 40019u), advise));
		}

		/// <summary>
		/// Writes one float of one phase. The register offset is appended as text after the command
		/// built for 401: phase 1 current gives 29 + 4 + 2 = 35. That matches fudge[1].cal_i at
		/// offset 6 of the 40129 block read by zReadCalibrationRegs.
		/// </summary>
		public static bool zWriteCalibrationReg(int ph, bool cur, bool advise)
		{
			string cmd = modbus.zCMD(modbus.function_t.WRITE, 2u, 401u);
			int num = 29;
			num += ph * 4;
			if (cur)
			{
				reFloat(fudge[ph].cal_i, 0);
				num += 2;
			}
			else
			{
				reFloat(fudge[ph].cal_v, 0);
			}
			return Convert.ToBoolean(modbus.zCommand(cmd + num, advise));
		}

		/// <summary>
		/// Sends the date_time fields in register order to 40001.
		/// </summary>
		public static bool zWriteDateTimeRegs(bool advise)
		{
			wr(date_time.year, 0);
			wr(date_time.month, 1);
			wr(date_time.day, 2);
			wr(date_time.hour, 3);
			wr(date_time.minute, 4);
			wr(date_time.second, 5);
			wr(date_time.weekday, 6);
			return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 7u, 40001u), advise));
		}

		/// <summary>
		/// Sends vCorClose and vCorOpen to offsets 6–9 of the config block.
		/// </summary>
		public static bool zWriteVCorRegs(bool advise)
		{
			reFloat(config.vCorClose, 0);
			reFloat(config.vCorOpen, 2);
			return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 4u, 40023u), advise));
		}

		/// <summary>
		/// Mirrors zReadWizardRegs, including the voltUnderride/voltOverride order.
		/// </summary>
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
			return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 12u, 40065u), advise));
		}

		/// <summary>
		/// Lays out 20 steps of six registers, as zReadAlgorithmRegs expects.
		/// </summary>
		public static bool zWriteAlgorithmRegs(bool advise)
		{
			int num = 0;
			for (int i = 0; i < 20; i++)
			{
				wr(algStep[i].parameter, num++);
				wr(algStep[i].condition, num++);
				reFloat(algStep[i].value, num++);
				// reFloat has already filled the second float register, so the index only needs to
				// advance.
				num++;
				wr(algStep[i].ifTrue, num++);
				wr(algStep[i].ifFalse, num++);
			}
			return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 120u, 40257u), advise));
		}

		/// <summary>
		/// Packs each holiday back into two registers: year 24 and month 12 become 24 × 256 + 12 =
		/// 6156.
		/// </summary>
		public static bool zWriteHolidayRegs(bool advise)
		{
			for (int i = 0; i < 50; i++)
			{
				wr(holidays[i].year * 256 + holidays[i].month, i * 2);
				wr(holidays[i].day * 256 + holidays[i].weekday, i * 2 + 1);
			}
			return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 100u, 40513u), advise));
		}

		/// <summary>
		/// Always sends the block number and global.bootVersion. When global.bootflg marks the
		/// block, it also sends its CRC and 64 words of data (67 registers in all); otherwise it
		/// sends only the first two registers.
		/// </summary>
		public static bool zWriteBootBlock(int block, bool advise)
		{
			wr(block, 0);
			wr(global.bootVersion, 1);
			if (global.bootflg[block])
			{
				wr(global.bootcrc[block], 2);
				for (int i = 0; i < 64; i++)
				{
					// Two bootload bytes form one register, high byte first: 0x12 and 0x34 give
					// 0x1234.
					wr(global.bootload[block, i * 2] * 256 + global.bootload[block, i * 2 + 1], i + 3);
				}
				if (block == 0)
				{
					// Block 0 passes 1600 instead of 100 as zCommand's third argument.
					return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 67u, 42001u), advise, 1600));
				}
				return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 67u, 42001u), advise, 100));
			}
			return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(modbus.function_t.WRITE, 2u, 42001u), advise, 100));
		}

		/// <summary>
		/// Sends one coil at address index + 1 with the current value of the Control field the
		/// switch picks.
		/// </summary>
		public static bool zForceCoil(int index, bool advise)
		{
			bool flag = false;
			int adr = index + 1;
			switch (index)
			{
			case 0:
				flag = control.tripSeq;
				break;
			case 1:
				flag = control.closeSeq;
				break;
			case 2:
				flag = control.remote;
				break;
			case 3:
				flag = control.learnVCor;
				break;
			case 4:
				flag = control.inhibDsch10;
				break;
			case 5:
				flag = control.inhibAntiOsc;
				break;
			case 6:
				flag = control.returnAuto;
				break;
			case 7:
				flag = control.clockDNP;
				break;
			case 16:
				flag = control.rewind;
				break;
			case 17:
				flag = control.reset;
				break;
			case 8:
				flag = control.dcTrip;
				break;
			case 10:
				flag = control.inhibFuseLO;
				break;
			case 18:
				if (global.lockoutOK())
				{
					flag = control.clrLO;
				}
				else
				{
					flag = control.dcTrip;
				}
				break;
			case 9:
				flag = control.unsolOK;
				break;
			case 19:
				flag = control.unsolOK;
				break;
			case 20:
				// Index 20 is always sent as on.
				flag = true;
				break;
			}
			modbus.function_t func = modbus.function_t.FORCE;
			uint data = 0u;
			if (flag)
			{
				data = 1u;
			}
			// The coil value, 1 or 0, goes in zCMD's second argument. Indexes without a case
			// (11–15 or above 20) send 0.
			return Convert.ToBoolean(modbus.zCommand(modbus.zCMD(func, data, (uint)adr), advise));
		}

		/// <summary>
		/// Maps the .NET day of week to 1 for Monday through 6 for Saturday; Sunday falls to the
		/// default, 7.
		/// </summary>
		public static bool zSetTime(DateTime d)
		{
			int dw;
			switch (d.DayOfWeek.ToString())
			{
			case "Monday":
				dw = 1;
				break;
			case "Tuesday":
				dw = 2;
				break;
			case "Wednesday":
				dw = 3;
				break;
			case "Thursday":
				dw = 4;
				break;
			case "Friday":
				dw = 5;
				break;
			case "Saturday":
				dw = 6;
				break;
			default:
				dw = 7;
				break;
			}
			// The device keeps a two-digit year, so 2024 is sent as 24.
			return zSetTime(d.Year - 2000, d.Month, d.Day, d.Hour, d.Minute, d.Second, dw);
		}

		/// <summary>
		/// Stores the values in date_time first, so the write sends them; advise is always false
		/// here.
		/// </summary>
		public static bool zSetTime(int yr, int mo, int da, int hr, int mn, int sc, int dw)
		{
			date_time.year = yr;
			date_time.month = mo;
			date_time.day = da;
			date_time.hour = hr;
			date_time.minute = mn;
			date_time.second = sc;
			date_time.weekday = dw;
			return zWriteDateTimeRegs(false);
		}

		private static bool rs(int index)
		{
			return modbus.rdStatus[index];
		}

		private static int rd(int index)
		{
			return modbus.rdData[index];
		}

		/// <summary>
		/// Rebuilds an IEEE single from two registers, low word at index and high word at index +
		/// 1, placing the bytes in little-endian order for BitConverter.
		/// </summary>
		private static double deFloat(int index)
		{
			byte[] value = new byte[4];
			uint num = deSign(modbus.rdData[index]);
			uint num2 = deSign(modbus.rdData[index + 1]);
			value[3] = Convert.ToByte(num2 >> 8);
			value[2] = Convert.ToByte(num2 & 0xFF);
			value[1] = Convert.ToByte(num >> 8);
			value[0] = Convert.ToByte(num & 0xFF);
			return Convert.ToDouble(BitConverter.ToSingle(value, 0));
		}

		/// <summary>
		/// Combines two registers, high word at index + 1: registers 1 and 2 give 2 × 65536 + 1 =
		/// 131073.
		/// </summary>
		private static uint deLong(int index)
		{
			int num = modbus.rdData[index];
			uint num2 = deSign(modbus.rdData[index + 1]);
			return num2 * 65536 + deSign(num);
		}

		private static void wr(int v, int index)
		{
			modbus.wrData[index] = v;
		}

		/// <summary>
		/// Splits a value into single-precision bytes, the reverse of deFloat. Each 16-bit half
		/// above 32768 is stored as a negative int, so 0xC000 is written as −16384.
		/// </summary>
		private static void reFloat(double v, int index)
		{
			byte[] bytes = BitConverter.GetBytes(Convert.ToSingle(v));
			int num = (bytes[3] << 8) + bytes[2];
			if (num > 32768)
			{
				num -= 65536;
			}
			modbus.wrData[index + 1] = num;
			num = (bytes[1] << 8) + bytes[0];
			if (num > 32768)
			{
				num -= 65536;
			}
			modbus.wrData[index] = num;
		}

		/// <summary>
		/// Stores the low 16 bits at index and the rest at index + 1, so 131073 becomes 1 and 2.
		/// </summary>
		private static void reLong(long v, int index)
		{
			modbus.wrData[index] = Convert.ToInt32(v & 0xFFFFL);
			modbus.wrData[index + 1] = Convert.ToInt32(v >> 16);
		}

		/// <summary>
		/// Reads a negative int as its unsigned 16-bit value: −1 gives 65535 and −32768 gives
		/// 32768. Non-negative values pass through unchanged.
		/// </summary>
		private static uint deSign(int x)
		{
			if (x < 0)
			{
				x *= -1;
				uint num = Convert.ToUInt32(x);
				return 65536 - num;
			}
			uint num2 = Convert.ToUInt32(x);
			return num2;
		}
	}
}
