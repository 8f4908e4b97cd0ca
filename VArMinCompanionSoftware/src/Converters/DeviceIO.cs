/*
 * Converts a Device model to and from a line-based text configuration in which each line holds a
 * label, a colon and a value. DeviceToVmcfg writes every section in a fixed order and puts default
 * section objects in place of null ones. It returns the writer still open. VmcfgToDevice loads all
 * lines into a case-insensitive label map and rebuilds each section from it, using defaults for
 * missing or unparseable values. Labels for model properties come from GetName on both sides, so
 * writer and reader agree; deadband, step-count and mapping labels are literal strings repeated in
 * both methods, and step and holiday rows use fixed-width prefixes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using VAr_Min_Companion_Software.CustomAttributes;
using VAr_Min_Companion_Software.Models;

namespace VAr_Min_Companion_Software.Converters
{
    /// <summary>
    /// Holds no state: every method works only on its arguments and locals, so the two conversions
    /// can be called in any order and independently of each other.
    /// </summary>
    internal static class DeviceIO
    {
        /// <summary>
        /// Writes to an in-memory stream rather than a file; the two-argument overload describes
        /// how the caller gets the text back.
        /// </summary>
        public static StreamWriter DeviceToVmcfg(Device device)
        {
            return DeviceToVmcfg(device, null);
        }

        /// <summary>
        /// Precondition: device is non-null, because its top-level fields are read directly, but
        /// any of its section objects may be null. The returned writer is still open and owns its
        /// stream, since leaveOpen is false for the memory case and the file case opens the file
        /// itself. The caller must dispose it, which also releases the file when saveFile was
        /// given.
        /// </summary>
        public static StreamWriter DeviceToVmcfg(Device device, string saveFile)
        {
            var ms = new MemoryStream();
            // With no saveFile, output goes to ms as UTF-8 through a 1024-character buffer; with a
            // path, StreamWriter creates or overwrites that file and ms is left unused.
            var sw = (saveFile == null) ? new StreamWriter(ms, System.Text.Encoding.UTF8, 1024, false) : new StreamWriter(saveFile);

            // helpers
            System.Func<string, string> L = (name) => { return string.Format(CultureInfo.InvariantCulture, "{0,-11}: ", name ?? string.Empty); };
            // L left-aligns a label in 11 columns and appends ": ", so "Serial" becomes "Serial
            // : ", while longer labels are not cut. I2 pads an index to two digits, so 5 becomes
            // "05", which matches the keys the reader builds with PadLeft(2, '0').
            System.Func<int, string> I2 = (i) => i.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');

            // Top-level fields
            sw.WriteLine(L(GetName<Device>("Serial")) + device.Serial);
            // Numbers are formatted with the invariant culture because the reader parses with the
            // invariant culture too, so values survive a change of machine locale. A null Serial
            // on the line above writes an empty value, since string concatenation treats null as
            // empty.
            sw.WriteLine(L(GetName<Device>("UnitId")) + device.UnitId.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device>("Version")) + device.Version.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device>("RevCode")) + (device.RevCode ?? string.Empty));
            sw.WriteLine(L(GetName<Device>("Location")) + (device.Location ?? string.Empty));
            // ServiceDate alone uses the current culture's short date pattern, and VmcfgToDevice
            // reads it back with DateTime.TryParse under the current culture; the time of day is
            // not written.
            sw.WriteLine(L(GetName<Device>("ServiceDate")) + device.ServiceDate.ToShortDateString());
            sw.WriteLine(L(GetName<Device>("Modbus")) + device.Modbus.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device>("DNP")) + device.DNP.ToString(CultureInfo.InvariantCulture));

            // Electrical
            var el = device.Electrical ?? new Device.JElectrical();
            // A null Electrical section is replaced by a new default instance, so every label is
            // still written and the reader finds all its keys; each section below follows the same
            // pattern.
            sw.WriteLine(L(GetName<Device.JElectrical>("Primary")) + el.Primary.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JElectrical>("Secondary")) + el.Secondary.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JElectrical>("Frequency")) + el.Frequency.ToString(CultureInfo.InvariantCulture));
            // Bool fields use bool.ToString, which gives True or False, and the reader's gb turns
            // these back with bool.TryParse.
            sw.WriteLine(L(GetName<Device.JElectrical>("Sensor")) + el.Sensor.ToString());
            sw.WriteLine(L(GetName<Device.JElectrical>("CtRatio")) + el.CtRatio.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JElectrical>("Lpcs")) + el.Lpcs.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JElectrical>("LpcsMaxCur")) + el.LpcsMaxCur.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JElectrical>("LpcsAmps_Volt")) + el.LpcsAmps_Volt.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JElectrical>("PhaseShift")) + el.PhaseShift.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JElectrical>("HarmonicComp")) + el.HarmonicComp.ToString());
            sw.WriteLine(L(GetName<Device.JElectrical>("PowerFlow")) + el.PowerFlow.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JElectrical>("PhasePhase")) + el.PhasePhase.ToString());
            sw.WriteLine(L(GetName<Device.JElectrical>("Learn")) + el.Learn.ToString());
            sw.WriteLine(L(GetName<Device.JElectrical>("ThdThresh")) + el.ThdThresh.ToString(CultureInfo.InvariantCulture));

            // Timing
            var tm = device.Timing ?? new Device.JTiming();
            // The order of these lines fixes only the file layout. The reader looks labels up by
            // name, so line order matters on load only for step rows.
            sw.WriteLine(L(GetName<Device.JTiming>("CloseDelay")) + tm.CloseDelay.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JTiming>("CloseMult")) + tm.CloseMult.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JTiming>("OpenDelay")) + tm.OpenDelay.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JTiming>("OpenMult")) + tm.OpenMult.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JTiming>("TripVolt")) + tm.TripVolt.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JTiming>("TripFreq")) + tm.TripFreq.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JTiming>("SwitchOp")) + tm.SwitchOp.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JTiming>("DischInhib")) + tm.DischInhib.ToString());
            sw.WriteLine(L(GetName<Device.JTiming>("AntiOscInhib")) + tm.AntiOscInhib.ToString());
            sw.WriteLine(L(GetName<Device.JTiming>("AntiOscTime")) + tm.AntiOscTime.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JTiming>("AntiOscMax")) + tm.AntiOscMax.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JTiming>("ReturnToAuto")) + tm.ReturnToAuto.ToString());
            sw.WriteLine(L(GetName<Device.JTiming>("TempLag")) + tm.TempLag.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JTiming>("Fallback")) + tm.Fallback.ToString(CultureInfo.InvariantCulture));

            // Wizard
            var wz = device.Wizard ?? new Device.JWizard();
            sw.WriteLine(L(GetName<Device.JWizard>("ControlOn")) + wz.ControlOn.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JWizard>("ControlWith")) + wz.ControlWith.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JWizard>("LpcsUpline")) + wz.LpcsUpline.ToString());
            sw.WriteLine(L(GetName<Device.JWizard>("Relaying")) + wz.Relaying.ToString());
            sw.WriteLine(L(GetName<Device.JWizard>("Bank_kVAr")) + wz.Bank_kVAr.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JWizard>("Close_kVAr")) + wz.Close_kVAr.ToString(CultureInfo.InvariantCulture));
            // File stores tenths for voltages; Device holds volts
            sw.WriteLine(L(GetName<Device.JWizard>("V_Override")) + (wz.V_Override * 10.0).ToString(CultureInfo.InvariantCulture));
            // Multiplying by 10 turns a stored 118.5 volts into 1185; VmcfgToDevice divides by 10
            // to get volts back.
            sw.WriteLine(L(GetName<Device.JWizard>("V_Underide")) + (wz.V_Underide * 10.0).ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JWizard>("TimeOn")) + wz.TimeOn.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JWizard>("TimeOff")) + wz.TimeOff.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JWizard>("TempOn")) + wz.TempOn.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JWizard>("TempOff")) + wz.TempOff.ToString(CultureInfo.InvariantCulture));

            // RackMonitor
            var rk = device.Rack ?? new Device.JRack();
            sw.WriteLine(L(GetName<Device.JRack>("SwitchSense")) + rk.SwitchSense.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JRack>("FuseSense")) + rk.FuseSense.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JRack>("Ratio")) + rk.Ratio.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JRack>("Threshold")) + rk.Threshold.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JRack>("DcTrip")) + rk.DcTrip.ToString());
            sw.WriteLine(L(GetName<Device.JRack>("FuseLockoutInh")) + rk.FuseLockoutInh.ToString());

            // Algorithm
            var al = device.Algorithm ?? new Device.JAlgorithm { Open = new List<Device.JStep>(), Close = new List<Device.JStep>() };
            // The step counts are written as stored and are not checked against the list lengths
            // here; the row loop below applies the limit.
            var ops = al.OpenSteps;
            var cls = al.CloseSteps;
            // "Open Steps" and "Close Steps" are literal labels that the reader's gi looks up with
            // the same strings. Neither starts with the row prefixes "Open   " or "Closed ", so
            // the reader's step scan does not take them for rows.
            sw.WriteLine(L("Open Steps") + ops.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("Close Steps") + cls.ToString(CultureInfo.InvariantCulture));
            // write OPEN then CLOSED rows with indexes per side
            string prefix = "Open   ";
            // Side 0 writes Open rows and side 1 writes Closed rows. Both prefixes are seven
            // characters wide, so the rows line up, and the prefix switches only after the first
            // pass ends.
            for (int side = 0; side < 2; side++)
            {
                var steps = (side == 0 ? (al.Open ?? new List<Device.JStep>()) : (al.Close ?? new List<Device.JStep>()));
                int effective = (side == 0) ? ops : cls;
                // Only the smaller of the stored count and the list length is written. OpenSteps 4
                // with 3 steps writes rows 0 to 2, and OpenSteps 2 with 3 steps writes rows 0 and
                // 1.
                for (int i = 0; i < effective && i < steps.Count; i++)
                {
                    // A null entry in the list writes the default values of a new JStep instead of
                    // failing.
                    var st = steps[i] ?? new Device.JStep();
                    // Produces rows such as "Open   0   : 1,2,3,4,5". The reader ignores the index
                    // and appends rows in file order.
                    string hdr = prefix + i.ToString(CultureInfo.InvariantCulture) + "   : ";
                    string csv = $"{st.F0.ToString(CultureInfo.InvariantCulture)},{st.F1.ToString(CultureInfo.InvariantCulture)},{st.F2.ToString(CultureInfo.InvariantCulture)},{st.F3.ToString(CultureInfo.InvariantCulture)},{st.F4.ToString(CultureInfo.InvariantCulture)}";
                    sw.WriteLine(hdr + csv);
                }
                prefix = "Closed ";
            }

            // Holidays
            var holidays = device.Holidays ?? new List<Device.JHoliday>();
            // The count line is written even for an empty list, so the reader then loads zero
            // holidays.
            sw.WriteLine(L(GetName<Device>("Holidays")) + holidays.Count.ToString(CultureInfo.InvariantCulture));
            for (int i = 0; i < holidays.Count; i++)
            {
                var hday = holidays[i] ?? new Device.JHoliday();
                // Indexes 0 to 9 get an extra space, so index 3 gives "Holiday  3 : " and index 12
                // gives "Holiday 12 : ". The reader rebuilds the key with the same rule, and the
                // inner double space survives because Trim only affects the ends.
                string pad = "Holiday " + (i <= 9 ? " " : string.Empty) + i.ToString(CultureInfo.InvariantCulture) + " : ";
                // Fields are year, month, day and Dow in that order; the reader accepts a row only
                // with exactly these four values.
                string csv = $"{hday.Year.ToString(CultureInfo.InvariantCulture)},{hday.Month.ToString(CultureInfo.InvariantCulture)},{hday.Day.ToString(CultureInfo.InvariantCulture)},{hday.Dow.ToString(CultureInfo.InvariantCulture)}";
                sw.WriteLine(pad + csv);
            }

            // Scada
            var sc = device.Scada ?? new Device.JScada();
            sw.WriteLine(L(GetName<Device.JScada>("ModbusBaud")) + sc.ModbusBaud.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JScada>("DnpBaud")) + sc.DnpBaud.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JScada>("DnpClock")) + sc.DnpClock.ToString());
            sw.WriteLine(L(GetName<Device.JScada>("UnsolOk")) + sc.UnsolOk.ToString());
            sw.WriteLine(L(GetName<Device.JScada>("UnsolAddr")) + sc.UnsolAddr.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JScada>("NotifyDelay")) + sc.NotifyDelay.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JScada>("RetryDelay")) + sc.RetryDelay.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JScada>("MinEvents")) + sc.MinEvents.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JScada>("BiClass")) + sc.BiClass.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L(GetName<Device.JScada>("AiClass")) + sc.AiClass.ToString(CultureInfo.InvariantCulture));

            // Deadbands
            var dbs = device.Deadbands ?? new Device.JDeadbands();
            // Deadband labels are literal strings rather than GetName results, repeated word for
            // word in VmcfgToDevice. Changing one without the other leaves that value at 0 on
            // load.
            sw.WriteLine(L("DB Voltage") + dbs.Voltage.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB V-Cor") + dbs.VCor.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB Current") + dbs.Current.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB kW") + dbs.kW.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB kVAr") + dbs.kVAr.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB kVA") + dbs.kVA.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB PF%") + dbs.PFPct.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB Phase") + dbs.Phase.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB Y-Center") + dbs.YCenter.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB Freq") + dbs.Freq.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB Ambient") + dbs.Ambient.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB Indoor") + dbs.Indoor.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB Ops") + dbs.Ops.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB OpDly Tm") + dbs.OpDlyTm.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB A-Osc Tm") + dbs.AOscTm.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB CapDs Tm") + dbs.CapDsTm.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB F/W Ver") + dbs.FWVer.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB Va") + dbs.Va.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB Vb") + dbs.Vb.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB Vc") + dbs.Vc.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB Ia") + dbs.Ia.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB Ib") + dbs.Ib.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB Ic") + dbs.Ic.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB In") + dbs.In.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB PFa") + dbs.PFa.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB PFb") + dbs.PFb.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(L("DB PFc") + dbs.PFc.ToString(CultureInfo.InvariantCulture));

            // Mappings
            var an = device.Analogs ?? new Device.JAnalogs();
            // Writes all 27 analog slots, indexes 0 to 26, as "Anlg Map 00: v" through "Anlg Map
            // 26: v". The range matches the cases handled by GetAnalogAt and SetAnalogAt.
            for (int i = 0; i <= 26; i++)
            {
                int v = GetAnalogAt(an, i);
                sw.WriteLine("Anlg Map " + I2(i) + ": " + v.ToString(CultureInfo.InvariantCulture));
            }

            var br = device.Binaries ?? new Device.JBinaries();
            // Writes the 12 binary slots, indexes 0 to 11, the same way.
            for (int i = 0; i <= 11; i++)
            {
                int v = GetBinaryAt(br, i);
                sw.WriteLine("Bnry Map " + I2(i) + ": " + v.ToString(CultureInfo.InvariantCulture));
            }

            // Flush pushes buffered text into the underlying stream. Rewinding ms then lets a
            // caller read the memory output from its start through the writer's BaseStream.
            sw.Flush();
            ms.Position = 0;
            return sw;
        }

        /// <summary>
        /// Reads the whole file at once, and File.ReadAllLines throws if it cannot be read. The
        /// result never has null sections: every section object and list is created here, and the
        /// helpers below decide what missing or malformed values become.
        /// </summary>
        public static Device VmcfgToDevice(string loadFile)
        {
            var lines = File.ReadAllLines(loadFile);
            var dict = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var line in lines)
            {
                // Each line splits at its first colon, so a value may itself contain colons. Lines
                // with no colon, or with one as the first character, are skipped. Keys and values
                // are trimmed only at their ends.
                int idx = line.IndexOf(':');
                if (idx <= 0) continue;
                string key = line.Substring(0, idx).Trim();
                string val = line.Substring(idx + 1).Trim();
                // The first line with a given label wins, compared without regard to case, and
                // later duplicates are ignored.
                if (!dict.ContainsKey(key)) dict[key] = val;
            }

            // g returns the raw text, or def when the label is absent.
            string g(string key, string def = "")
            {
                string vv; return dict.TryGetValue(key, out vv) ? vv : def;
            }
            // gi parses the value, or def, under the invariant culture, but text that fails to
            // parse gives 0, not def. For the map keys below, a missing label gives -1 while a
            // label with a non-numeric value gives 0.
            int gi(string key, string def = "0")
            {
                int vv;
                string raw = g(key, def);
                return int.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out vv) ? vv : 0;
            }
            // gd works the same way for doubles. NumberStyles.Float allows a sign, a decimal point
            // and an exponent but no thousands separators.
            double gd(string key, string def = "0")
            {
                double vv;
                string raw = g(key, def);
                return double.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out vv) ? vv : 0.0;
            }
            // gb accepts True or False in any letter case through bool.TryParse; any other text
            // gives false.
            bool gb(string key, string def = "False")
            {
                bool vv;
                string raw = g(key, def);
                return bool.TryParse(raw, out vv) ? vv : false;
            }

            var dev = new Device();
            dev.Serial = g(GetName<Device>("Serial"), "");
            dev.UnitId = gi(GetName<Device>("UnitId"), "0");
            dev.Version = gd(GetName<Device>("Version"), "0");
            dev.RevCode = g(GetName<Device>("RevCode"), "");
            dev.Location = g(GetName<Device>("Location"), "");
            DateTime sd;
            // A missing or unparseable date becomes DateTime.MinValue.
            dev.ServiceDate = DateTime.TryParse(g(GetName<Device>("ServiceDate"), ""), out sd) ? sd : DateTime.MinValue;
            dev.Modbus = gi(GetName<Device>("Modbus"), "0");
            dev.DNP = gi(GetName<Device>("DNP"), "0");

            // Electrical
            dev.Electrical = new Device.JElectrical
            {
                Primary = gi(GetName<Device.JElectrical>("Primary"), "0"),
                Secondary = gi(GetName<Device.JElectrical>("Secondary"), "0"),
                Frequency = gi(GetName<Device.JElectrical>("Frequency"), "0"),
                Sensor = gb(GetName<Device.JElectrical>("Sensor"), "False"),
                CtRatio = gd(GetName<Device.JElectrical>("CtRatio"), "0"),
                Lpcs = gi(GetName<Device.JElectrical>("Lpcs"), "0"),
                LpcsMaxCur = gi(GetName<Device.JElectrical>("LpcsMaxCur"), "0"),
                LpcsAmps_Volt = gi(GetName<Device.JElectrical>("LpcsAmps_Volt"), "0"),
                PhaseShift = gi(GetName<Device.JElectrical>("PhaseShift"), "0"),
                HarmonicComp = gb(GetName<Device.JElectrical>("HarmonicComp"), "False"),
                PowerFlow = gi(GetName<Device.JElectrical>("PowerFlow"), "0"),
                PhasePhase = gb(GetName<Device.JElectrical>("PhasePhase"), "False"),
                Learn = gb(GetName<Device.JElectrical>("Learn"), "False"),
                ThdThresh = gd(GetName<Device.JElectrical>("ThdThresh"), "0")
            };
            // NoSensor is not stored in the file. It is derived after loading, so an LpcsAmps_Volt
            // that is 0, missing or unparseable sets it true.
            dev.Electrical.NoSensor = (dev.Electrical.LpcsAmps_Volt == 0);

            // Timing
            dev.Timing = new Device.JTiming
            {
                CloseDelay = gi(GetName<Device.JTiming>("CloseDelay"), "0"),
                CloseMult = gi(GetName<Device.JTiming>("CloseMult"), "0"),
                OpenDelay = gi(GetName<Device.JTiming>("OpenDelay"), "0"),
                OpenMult = gi(GetName<Device.JTiming>("OpenMult"), "0"),
                TripVolt = gd(GetName<Device.JTiming>("TripVolt"), "0"),
                TripFreq = gd(GetName<Device.JTiming>("TripFreq"), "0"),
                SwitchOp = gi(GetName<Device.JTiming>("SwitchOp"), "0"),
                DischInhib = gb(GetName<Device.JTiming>("DischInhib"), "False"),
                AntiOscInhib = gb(GetName<Device.JTiming>("AntiOscInhib"), "False"),
                AntiOscTime = gi(GetName<Device.JTiming>("AntiOscTime"), "0"),
                AntiOscMax = gi(GetName<Device.JTiming>("AntiOscMax"), "0"),
                ReturnToAuto = gb(GetName<Device.JTiming>("ReturnToAuto"), "False"),
                TempLag = gi(GetName<Device.JTiming>("TempLag"), "0"),
                Fallback = gi(GetName<Device.JTiming>("Fallback"), "0")
            };

            // Wizard
            // V_Override/Underide stored in tenths
            double voTenths = gd(GetName<Device.JWizard>("V_Override"), "0");
            // A missing or unparseable tenths value gives 0.0 volts after the division below.
            double vuTenths = gd(GetName<Device.JWizard>("V_Underide"), "0");
            // Values are stored in tenths and divided by 10, so a file value of 1200
            // becomes 120.0.
            dev.Wizard = new Device.JWizard
            {
                ControlOn = gi(GetName<Device.JWizard>("ControlOn"), "0"),
                ControlWith = gi(GetName<Device.JWizard>("ControlWith"), "0"),
                LpcsUpline = gb(GetName<Device.JWizard>("LpcsUpline"), "False"),
                Relaying = gb(GetName<Device.JWizard>("Relaying"), "False"),
                Bank_kVAr = gi(GetName<Device.JWizard>("Bank_kVAr"), "0"),
                Close_kVAr = gi(GetName<Device.JWizard>("Close_kVAr"), "0"),
                V_Override = voTenths / 10.0,
                V_Underide = vuTenths / 10.0,
                TimeOn = gi(GetName<Device.JWizard>("TimeOn"), "0"),
                TimeOff = gi(GetName<Device.JWizard>("TimeOff"), "0"),
                TempOn = gi(GetName<Device.JWizard>("TempOn"), "0"),
                TempOff = gi(GetName<Device.JWizard>("TempOff"), "0")
            };

            // Rack
            dev.Rack = new Device.JRack
            {
                SwitchSense = gi(GetName<Device.JRack>("SwitchSense"), "0"),
                FuseSense = gi(GetName<Device.JRack>("FuseSense"), "0"),
                Ratio = gi(GetName<Device.JRack>("Ratio"), "0"),
                Threshold = gi(GetName<Device.JRack>("Threshold"), "0"),
                DcTrip = gb(GetName<Device.JRack>("DcTrip"), "False"),
                FuseLockoutInh = gb(GetName<Device.JRack>("FuseLockoutInh"), "False")
            };

            // Algorithm
            var alg = new Device.JAlgorithm { Open = new List<Device.JStep>(), Close = new List<Device.JStep>() };
            // Counts are read as given, and the rows below are collected whatever these counts
            // say.
            alg.OpenSteps = gi("Open Steps", "0");
            alg.CloseSteps = gi("Close Steps", "0");
            // Rows come from the raw lines rather than the label map, so they keep file order. The
            // index inside each row is not checked, so duplicated or out-of-order indexes are
            // appended just as they appear.
            foreach (var line in lines)
            {
                // The match is case-sensitive, needs no leading whitespace and needs the three
                // spaces, which keeps the "Open Steps" count line from being read as a row.
                if (line.StartsWith("Open   ", StringComparison.Ordinal))
                {
                    // row is "Open   0   : a,b,c,d,e"
                    ParseStep(line, alg.Open);
                }
                else if (line.StartsWith("Closed ", StringComparison.Ordinal))
                {
                    // row is "Closed 0   : a,b,c,d,e"
                    ParseStep(line, alg.Close);
                }
            }
            dev.Algorithm = alg;

            // Holidays
            int count = gi(GetName<Device>("Holidays"), "0");
            var hl = new List<Device.JHoliday>();
            for (int i = 0; i < count; i++)
            {
                string line = g("Holiday " + (i <= 9 ? " " : string.Empty) + i.ToString(CultureInfo.InvariantCulture));
                // Reading stops at the first missing index. With a count of 5 but only rows 0, 1
                // and 3 present, two holidays load.
                if (string.IsNullOrWhiteSpace(line)) break;
                var csv = line.Split(',');
                // A row with any number of fields other than four is skipped and the loop moves
                // on. These fields use int.Parse, so a non-numeric field throws a FormatException
                // out of VmcfgToDevice.
                if (csv.Length == 4)
                {
                    var h = new Device.JHoliday
                    {
                        Year = int.Parse(csv[0], CultureInfo.InvariantCulture),
                        Month = int.Parse(csv[1], CultureInfo.InvariantCulture),
                        Day = int.Parse(csv[2], CultureInfo.InvariantCulture),
                        Dow = int.Parse(csv[3], CultureInfo.InvariantCulture)
                    };
                    hl.Add(h);
                }
            }
            dev.Holidays = hl;

            // SCADA
            dev.Scada = new Device.JScada
            {
                ModbusBaud = gi(GetName<Device.JScada>("ModbusBaud"), "0"),
                DnpBaud = gi(GetName<Device.JScada>("DnpBaud"), "0"),
                DnpClock = gb(GetName<Device.JScada>("DnpClock"), "False"),
                UnsolOk = gb(GetName<Device.JScada>("UnsolOk"), "False"),
                UnsolAddr = gi(GetName<Device.JScada>("UnsolAddr"), "0"),
                NotifyDelay = gi(GetName<Device.JScada>("NotifyDelay"), "0"),
                RetryDelay = gi(GetName<Device.JScada>("RetryDelay"), "0"),
                MinEvents = gi(GetName<Device.JScada>("MinEvents"), "0"),
                BiClass = gi(GetName<Device.JScada>("BiClass"), "0"),
                AiClass = gi(GetName<Device.JScada>("AiClass"), "0")
            };

            // Deadbands
            dev.Deadbands = new Device.JDeadbands
            {
                Voltage = gd("DB Voltage", "0"),
                VCor = gd("DB V-Cor", "0"),
                Current = gd("DB Current", "0"),
                kW = gd("DB kW", "0"),
                kVAr = gd("DB kVAr", "0"),
                kVA = gd("DB kVA", "0"),
                PFPct = gd("DB PF%", "0"),
                Phase = gd("DB Phase", "0"),
                YCenter = gd("DB Y-Center", "0"),
                Freq = gd("DB Freq", "0"),
                Ambient = gd("DB Ambient", "0"),
                Indoor = gd("DB Indoor", "0"),
                Ops = gd("DB Ops", "0"),
                OpDlyTm = gd("DB OpDly Tm", "0"),
                AOscTm = gd("DB A-Osc Tm", "0"),
                CapDsTm = gd("DB CapDs Tm", "0"),
                FWVer = gd("DB F/W Ver", "0"),
                Va = gd("DB Va", "0"),
                Vb = gd("DB Vb", "0"),
                Vc = gd("DB Vc", "0"),
                Ia = gd("DB Ia", "0"),
                Ib = gd("DB Ib", "0"),
                Ic = gd("DB Ic", "0"),
                In = gd("DB In", "0"),
                PFa = gd("DB PFa", "0"),
                PFb = gd("DB PFb", "0"),
                PFc = gd("DB PFc", "0")
            };

            // Mappings
            var an = new Device.JAnalogs();
            // All 27 slots are assigned, and gi's "-1" default marks a slot whose label is absent
            // from the file.
            for (int i = 0; i <= 26; i++)
            {
                string key = "Anlg Map " + i.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');
                int v = gi(key, "-1");
                SetAnalogAt(an, i, v);
            }
            dev.Analogs = an;

            var br = new Device.JBinaries();
            // The 12 binary slots are loaded the same way, with -1 for an absent label.
            for (int i = 0; i <= 11; i++)
            {
                string key = "Bnry Map " + i.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');
                int v = gi(key, "-1");
                SetBinaryAt(br, i, v);
            }
            dev.Binaries = br;

            return dev;
        }

        /// <summary>
        /// Appends one step parsed from the text after the first colon, discarding the label part
        /// and its index. Rows without a colon, or without exactly five comma-separated fields, are
        /// dropped without notice.
        /// </summary>
        private static void ParseStep(string line, List<Device.JStep> list)
        {
            var idx = line.IndexOf(':');
            if (idx < 0) return;

            var csv = line.Substring(idx + 1).Trim().Split(',');
            if (csv.Length != 5) return;

            // Each field goes through SafeInt, so " 7" reads as 7 and a non-numeric field becomes
            // 0 without dropping the row.
            var F0 = SafeInt(csv[0]);
            var F1 = SafeInt(csv[1]);
            var F2 = SafeInt(csv[2]);
            var F3 = SafeInt(csv[3]);
            var F4 = SafeInt(csv[4]);

            var s = new Device.JStep { F0 = F0, F1 = F1, F2 = F2, F3 = F3, F4 = F4 };
            list.Add(s);
        }

        /// <summary>
        /// Returns the Name from SytatiaConfigAttribute when the property has one, and otherwise
        /// the property name itself. An unknown property name is also returned unchanged. Writer
        /// and reader both go through this, so their labels match.
        /// </summary>
        private static string GetName<T>(string propertyName)
        {
            // GetProperty matches public properties by exact, case-sensitive name, so a misspelled
            // name falls through and is used as the label itself.
            var pi = typeof(T).GetProperty(propertyName);
            if (pi == null) return propertyName;
            var attr = System.Attribute.GetCustomAttribute(pi, typeof(SytatiaConfigAttribute)) as SytatiaConfigAttribute;
            return attr?.Name ?? propertyName;
        }

        /// <summary>
        /// Trims before parsing under the invariant culture. Any failure, including a value outside
        /// the int range, returns 0.
        /// </summary>
        private static int SafeInt(string s)
        {
            int v;
            return int.TryParse(s.Trim(), System.Globalization.NumberStyles.Integer,
                                System.Globalization.CultureInfo.InvariantCulture, out v) ? v : 0;
        }

        /// <summary>
        /// Maps an index to the matching A00 to A26 property; an index outside 0 to 26 returns -1.
        /// </summary>
        private static int GetAnalogAt(Device.JAnalogs a, int index)
        {
            switch (index)
            {
                case 0: return a.A00; case 1: return a.A01; case 2: return a.A02; case 3: return a.A03; case 4: return a.A04;
                case 5: return a.A05; case 6: return a.A06; case 7: return a.A07; case 8: return a.A08; case 9: return a.A09;
                case 10: return a.A10; case 11: return a.A11; case 12: return a.A12; case 13: return a.A13; case 14: return a.A14;
                case 15: return a.A15; case 16: return a.A16; case 17: return a.A17; case 18: return a.A18; case 19: return a.A19;
                case 20: return a.A20; case 21: return a.A21; case 22: return a.A22; case 23: return a.A23; case 24: return a.A24;
                case 25: return a.A25; case 26: return a.A26;
                default: return -1;
            }
        }
        /// <summary>
        /// An index outside 0 to 26 matches no case and leaves the object unchanged.
        /// </summary>
        private static void SetAnalogAt(Device.JAnalogs a, int index, int value)
        {
            switch (index)
            {
                case 0: a.A00 = value; return; case 1: a.A01 = value; return; case 2: a.A02 = value; return; case 3: a.A03 = value; return; case 4: a.A04 = value; return;
                case 5: a.A05 = value; return; case 6: a.A06 = value; return; case 7: a.A07 = value; return; case 8: a.A08 = value; return; case 9: a.A09 = value; return;
                case 10: a.A10 = value; return; case 11: a.A11 = value; return; case 12: a.A12 = value; return; case 13: a.A13 = value; return; case 14: a.A14 = value; return;
                case 15: a.A15 = value; return; case 16: a.A16 = value; return; case 17: a.A17 = value; return; case 18: a.A18 = value; return; case 19: a.A19 = value; return;
                case 20: a.A20 = value; return; case 21: a.A21 = value; return; case 22: a.A22 = value; return; case 23: a.A23 = value; return; case 24: a.A24 = value; return;
                case 25: a.A25 = value; return; case 26: a.A26 = value; return;
            }
        }
        /// <summary>
        /// Maps an index to the matching B00 to B11 property; an index outside 0 to 11 returns -1.
        /// </summary>
        private static int GetBinaryAt(Device.JBinaries b, int index)
        {
            switch (index)
            {
                case 0: return b.B00; case 1: return b.B01; case 2: return b.B02; case 3: return b.B03; case 4: return b.B04;
                case 5: return b.B05; case 6: return b.B06; case 7: return b.B07; case 8: return b.B08; case 9: return b.B09;
                case 10: return b.B10; case 11: return b.B11;
                default: return -1;
            }
        }
        /// <summary>
        /// An index outside 0 to 11 matches no case and leaves the object unchanged.
        /// </summary>
        private static void SetBinaryAt(Device.JBinaries b, int index, int value)
        {
            switch (index)
            {
                case 0: b.B00 = value; return; case 1: b.B01 = value; return; case 2: b.B02 = value; return; case 3: b.B03 = value; return;
                case 4: b.B04 = value; return; case 5: b.B05 = value; return; case 6: b.B06 = value; return; case 7: b.B07 = value; return;
                case 8: b.B08 = value; return; case 9: b.B09 = value; return; case 10: b.B10 = value; return; case 11: b.B11 = value; return;
            }
        }
    }
}
