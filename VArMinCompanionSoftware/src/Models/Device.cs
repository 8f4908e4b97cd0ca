/*
 * Models one device's full configuration as a tree of plain property classes: Device holds
 * identity and addressing values, one object per settings group and a list of holiday entries,
 * while each nested class holds only scalar settings or step lists. Newtonsoft.Json writes and
 * reads the tree through the per-property keys and Order values. The DataAnnotations Range and
 * StringLength rules are checked only when a caller runs validation, so a file can load through
 * JSON and still fail them. No type here has a constructor or method, so every group object and
 * list starts null and every number and flag starts at zero or false.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using VAr_Min_Companion_Software.CustomAttributes;

namespace VAr_Min_Companion_Software.Models
{
    /// <summary>
    /// Root device model.
    /// </summary>
    public class Device
    {
        /// <summary>
        /// Each setting carries three separate names. SytatiaConfig Name is used for the settings
        /// file, Display is used for editing on screen, and JsonProperty is the JSON key. Renaming
        /// the C# property is harmless to saved files, but changing a JSON key makes old files read
        /// it as missing, so the property keeps its default. StringLength(20, MinimumLength = 1)
        /// rejects "" but accepts null. A null serial is left out on save, and a JSON null on load
        /// leaves the current value in place.
        /// </summary>
        [SytatiaConfig(Name = "Serial"), Display(Name = "Serial", ShortName = "Serial", Description = "Serial number of the device")]
        [JsonProperty("serial", Order = 1, Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [StringLength(20, MinimumLength = 1)]
        public string Serial { get; set; }

        /// <summary>
        /// Required.Always makes Newtonsoft throw a JsonSerializationException when the "unitId"
        /// key is absent or null on load; it does not look at the number itself. Range is a
        /// separate, inclusive check: 1 and 9999 pass, while 0 and 10000 fail. Because an int
        /// starts at 0, a freshly constructed Device fails this check until UnitId is set.
        /// </summary>
        [SytatiaConfig(Name = "Unit ID"), Display(Name = "Unit ID", ShortName = "Unit ID", Description = "Logical Unit ID for the device")]
        [JsonProperty("unitId", Order = 2, Required = Required.Always)]
        [Range(1, 9999)]
        public int UnitId { get; set; }

        /// <summary>
        /// RangeAttribute built from double bounds compares inclusively as doubles, so 7.0 and 12.0
        /// pass while 6.99 and 12.01 fail. A file without a "version" key loads without error and
        /// leaves 0.0. That value then fails this range check when validation runs.
        /// </summary>
        [SytatiaConfig(Name = "Version"), Display(Name = "FW Version", ShortName = "FW Version", Description = "Firmware version")]
        [JsonProperty("version", Order = 3)]
        [Range(7.0, 12.0)]
        public double Version { get; set; }

        /// <summary>
        /// MinimumLength 0 lets an empty string pass, and StringLength treats null as valid. Only a
        /// value longer than 50 characters fails, and the length is counted in UTF-16 chars. A null
        /// RevCode is left out of the written JSON rather than written as null.
        /// </summary>
        [SytatiaConfig(Name = "RevCode"), Display(Name = "FW Revision", ShortName = "FW Rev", Description = "Firmware revision code")]
        [JsonProperty("revCode", Order = 4, NullValueHandling = NullValueHandling.Ignore)]
        [StringLength(50, MinimumLength = 0)]
        public string RevCode { get; set; }

        /// <summary>
        /// Follows the same rules as RevCode. It allows up to 50 characters, and both empty and
        /// null are valid. A null value is omitted on save, and a JSON null on load is skipped, so
        /// the value already in the property stays.
        /// </summary>
        [SytatiaConfig(Name = "Location"), Display(Name = "Location", ShortName = "Location", Description = "Device location description")]
        [JsonProperty("location", Order = 5, NullValueHandling = NullValueHandling.Ignore)]
        [StringLength(50, MinimumLength = 0)]
        public string Location { get; set; }

        /// <summary>
        /// No date format or time-zone setting is given here, so Newtonsoft's defaults apply: it
        /// writes an ISO 8601 string and parses such strings back. A file without "serviceDate"
        /// leaves DateTime.MinValue in place rather than raising an error.
        /// </summary>
        [SytatiaConfig(Name = "ServiceDate"), Display(Name = "ServiceDate", ShortName = "ServiceDate", Description = "Service date")]
        [JsonProperty("serviceDate", Order = 6)]
        public DateTime ServiceDate { get; set; }

        /// <summary>
        /// The inclusive range 1 to 247 matches the slave address span used by the Modbus serial
        /// protocol, so 0 and 248 fail validation. Like UnitId, a new Device starts at 0 here and
        /// fails until the address is set.
        /// </summary>
        [SytatiaConfig(Name = "Modbus"), Display(Name = "Modbus", ShortName = "Modbus", Description = "Modbus address")]
        [JsonProperty("modbus", Order = 7)]
        [Range(1, 247)]
        public int Modbus { get; set; }

        /// <summary>
        /// The upper bound 65535 is the largest unsigned 16-bit value, and the lower bound 1
        /// excludes 0, so a default Device fails this check too. Order jumps from 8 here to 20 on
        /// the next property. Newtonsoft only sorts by Order, so the gap does not change the JSON
        /// produced.
        /// </summary>
        [SytatiaConfig(Name = "DNP Addr"), Display(Name = "DNP Addr", ShortName = "DNP Addr", Description = "DNP3 address")]
        [JsonProperty("dnp", Order = 8)]
        [Range(1, 65535)]
        public int DNP { get; set; }

        /// <summary>
        /// Group objects like this one use Newtonsoft's default null handling, unlike Serial. A
        /// null Electrical is written as "electrical": null, and a JSON null on load sets the
        /// property to null. A missing key leaves the property untouched, which for a new Device
        /// means null, so reading Electrical.Primary after a partial load can hit a null group.
        /// </summary>
        [SytatiaConfig(Name = "Electrical"), Display(Name = "Electrical", ShortName = "Electrical", Description = "Electrical settings")]
        [JsonProperty("electrical", Order = 20)]
        public JElectrical Electrical { get; set; }

        /// <summary>
        /// When the target Device already holds a Timing object, as with
        /// JsonConvert.PopulateObject, Newtonsoft's default creation handling fills that object in
        /// place instead of replacing it. Keys absent from the file then keep their earlier values
        /// rather than resetting to zero.
        /// </summary>
        [SytatiaConfig(Name = "Timing"), Display(Name = "Timing", ShortName = "Timing", Description = "Timing settings")]
        [JsonProperty("timing", Order = 21)]
        public JTiming Timing { get; set; }

        /// <summary>
        /// Holds the wizard thresholds and schedule values as one object. No rule in this model
        /// ties its values to those of the Electrical or Timing groups.
        /// </summary>
        [SytatiaConfig(Name = "Wizard"), Display(Name = "Wizard", ShortName = "Wizard", Description = "Algorithm Wizard settings")]
        [JsonProperty("wizard", Order = 22)]
        public JWizard Wizard { get; set; }

        /// <summary>
        /// None of the rack values carries a Range rule, so validation accepts any int or bool that
        /// the JSON supplies for this group.
        /// </summary>
        [SytatiaConfig(Name = "Rack"), Display(Name = "Rack", ShortName = "Rack", Description = "Rack settings")]
        [JsonProperty("rack", Order = 23)]
        public JRack Rack { get; set; }

        /// <summary>
        /// After a load, two states are possible: Algorithm itself may be null, or it may be
        /// present with a null Open or Close list. Code walking the steps has to allow for both.
        /// </summary>
        [SytatiaConfig(Name = "Algorithm"), Display(Name = "Algorithm", ShortName = "Algorithm", Description = "Open/Close algorithm steps")]
        [JsonProperty("algorithm", Order = 24)]
        public JAlgorithm Algorithm { get; set; }

        /// <summary>
        /// Unlike the group objects, a null list is left out of the output, and a JSON null on load
        /// is skipped. An empty list is not null, so it is written as []. When a list already
        /// exists, as when loading into an existing Device, Newtonsoft's default handling appends
        /// the file's entries to it rather than replacing it, so a second load into the same object
        /// doubles the entries.
        /// </summary>
        [SytatiaConfig(Name = "Holidays"), Display(Name = "Holidays", ShortName = "Holidays", Description = "Holiday schedule entries")]
        [JsonProperty("holidays", Order = 25, NullValueHandling = NullValueHandling.Ignore)]
        public List<JHoliday> Holidays { get; set; }

        /// <summary>
        /// The SCADA group has no validation attributes on any member. Baud rates, delays and class
        /// codes accept any int the file holds.
        /// </summary>
        [SytatiaConfig(Name = "SCADA"), Display(Name = "SCADA", ShortName = "SCADA", Description = "SCADA settings")]
        [JsonProperty("scada", Order = 26)]
        public JScada Scada { get; set; }

        /// <summary>
        /// The Description lists 27 names in the same order as JDeadbands' 27 properties, which run
        /// from Order 1 to Order 27. Inserting or reordering a deadband there means editing this
        /// text as well, or the two lists stop lining up.
        /// </summary>
        [SytatiaConfig(Name = "Deadbands"), Display(Name = "Deadbands", ShortName = "Deadbands", Description = "Analog deadband thresholds [Voltage, V-Cor, Current, kW, kVAr, kVA, PF%, Phase, Y-Center, Freq, Ambient, Indoor, Ops, OpDlyTm, A-OscTm, CapDsTm, F/W Ver, Va, Vb, Vc, Ia, Ib, Ic, In, PFa, PFb, PFc]")]
        [JsonProperty("deadbands", Order = 27)]
        public JDeadbands Deadbands { get; set; }

        /// <summary>
        /// Each channel slot is its own int property rather than an array element. The JSON is
        /// therefore an object with keys "a00" to "a26", not a list, and adding a slot means adding
        /// a property with the next key and Order.
        /// </summary>
        [SytatiaConfig(Name = "Anlg Map"), Display(Name = "Analog Mappings", ShortName = "Anlg Map", Description = "Analog input channel map")]
        [JsonProperty("analogs", Order = 28)]
        public JAnalogs Analogs { get; set; }

        /// <summary>
        /// Works the same way as Analogs, with twelve slots keyed "b00" to "b11". A missing slot
        /// key leaves that slot at 0.
        /// </summary>
        [SytatiaConfig(Name = "Bnry Map"), Display(Name = "Binary Mappings", ShortName = "Bnry Map", Description = "Binary input channel map")]
        [JsonProperty("binaries", Order = 29)]
        public JBinaries Binaries { get; set; }

        /// <summary>
        /// Electrical settings.
        /// </summary>
        public class JElectrical
        {
            /// <summary>
            /// Order restarts at 1 in each nested class because Newtonsoft sorts properties only
            /// among members of the same object, so these numbers never compete with the
            /// Device-level values. No electrical setting has a Range or StringLength rule.
            /// </summary>
            [SytatiaConfig(Name = "Primary"), Display(Name = "Primary", ShortName = "Primary", Description = "Primary voltage")]
            [JsonProperty("primary", Order = 1)]
            public int Primary { get; set; }

            /// <summary>
            /// Primary and Secondary are stored independently as whole numbers. Nothing in the
            /// model derives a ratio from them or checks one against the other.
            /// </summary>
            [SytatiaConfig(Name = "Secondary"), Display(Name = "Secondary", ShortName = "Secondary", Description = "Secondary voltage")]
            [JsonProperty("secondary", Order = 2)]
            public int Secondary { get; set; }

            [SytatiaConfig(Name = "Frequency"), Display(Name = "Frequency", ShortName = "Frequency", Description = "Line frequency")]
            [JsonProperty("frequency", Order = 3)]
            public int Frequency { get; set; }

            /// <summary>
            /// A JSON true or false maps directly to this flag. A missing "sensor" key leaves
            /// false, which looks the same as an explicit false.
            /// </summary>
            [SytatiaConfig(Name = "LPCS T/F"), Display(Name = "LPCS T/F", ShortName = "LPCS T/F", Description = "Line power control sensor enabled")]
            [JsonProperty("sensor", Order = 4)]
            public bool Sensor { get; set; }

            /// <summary>
            /// CtRatio is a double, so a JSON integer such as 600 loads as 600.0. Newtonsoft writes
            /// a whole double with a decimal point, so it goes back out as 600.0.
            /// </summary>
            [SytatiaConfig(Name = "CT Ratio"), Display(Name = "CT Ratio", ShortName = "CT Ratio", Description = "Current transformer ratio")]
            [JsonProperty("ctRatio", Order = 5)]
            public double CtRatio { get; set; }

            [SytatiaConfig(Name = "LPCS Type"), Display(Name = "LPCS Type", ShortName = "LPCS Type", Description = "LPCS type code")]
            [JsonProperty("lpcs", Order = 6)]
            public int Lpcs { get; set; }

            [SytatiaConfig(Name = "Max Current"), Display(Name = "Max Current", ShortName = "Max Current", Description = "Maximum current")]
            [JsonProperty("lpcsMaxCur", Order = 7)]
            public int LpcsMaxCur { get; set; }

            /// <summary>
            /// Newtonsoft first tries the exact key "lpcsAmps_Volt" and then falls back to a
            /// case-insensitive match. Case differences in a file still load, but the underscore
            /// has to be present.
            /// </summary>
            [SytatiaConfig(Name = "LPCS Ratio"), Display(Name = "LPCS Ratio", ShortName = "LPCS Ratio", Description = "LPCS Amps/Volt ratio")]
            [JsonProperty("lpcsAmps_Volt", Order = 8)]
            public int LpcsAmps_Volt { get; set; }

            [SytatiaConfig(Name = "No Sensor"), Display(Name = "No Sensor", ShortName = "No Sensor", Description = "Derived flag - no sensor present")]
            [JsonProperty("noSensor", Order = 9, NullValueHandling = NullValueHandling.Ignore)]
            public bool NoSensor { get; set; }

            /// <summary>
            /// PhaseShift and PowerFlow are plain int codes with no enum or range behind them. Any
            /// integer loads and validates.
            /// </summary>
            [SytatiaConfig(Name = "Phase Shft"), Display(Name = "Phase Shft", ShortName = "Phase Shft", Description = "Phase shift")]
            [JsonProperty("phaseShift", Order = 10)]
            public int PhaseShift { get; set; }

            [SytatiaConfig(Name = "H-Comp T/F"), Display(Name = "H-Comp T/F", ShortName = "H-Comp T/F", Description = "Harmonic compensation enabled")]
            [JsonProperty("harmonicComp", Order = 11)]
            public bool HarmonicComp { get; set; }

            [SytatiaConfig(Name = "Power Dir"), Display(Name = "Power Dir", ShortName = "Power Dir", Description = "Power flow direction")]
            [JsonProperty("powerFlow", Order = 12)]
            public int PowerFlow { get; set; }

            [SytatiaConfig(Name = "Ph-Ph T/F"), Display(Name = "Ph-Ph T/F", ShortName = "Ph-Ph T/F", Description = "Phase-Phase enabled")]
            [JsonProperty("phasePhase", Order = 13)]
            public bool PhasePhase { get; set; }

            /// <summary>
            /// The JSON key here is "learn", while the Display and SytatiaConfig names say V-Cor.
            /// Files are matched only by the JSON key, so searching saved data for "V-Cor" finds
            /// nothing.
            /// </summary>
            [SytatiaConfig(Name = "V-Cor T/F"), Display(Name = "V-Cor T/F", ShortName = "V-Cor T/F", Description = "Voltage correction enabled")]
            [JsonProperty("learn", Order = 14)]
            public bool Learn { get; set; }

            /// <summary>
            /// ThdThresh is a double with no bounds. Negative or very large thresholds load and
            /// pass validation unchanged.
            /// </summary>
            [SytatiaConfig(Name = "THD Thresh"), Display(Name = "THD Thresh", ShortName = "THD Thresh", Description = "THD threshold")]
            [JsonProperty("thdThresh", Order = 15)]
            public double ThdThresh { get; set; }
        }

        /// <summary>
        /// Timing settings.
        /// </summary>
        public class JTiming
        {
            /// <summary>
            /// Delays and their multipliers are stored as separate ints, and this class never
            /// combines them. For example, a CloseDelay of 5 with a CloseMult of 60 stays as 5 and
            /// 60.
            /// </summary>
            [SytatiaConfig(Name = "Close Delay"), Display(Name = "Close Delay", ShortName = "Close Delay", Description = "Close delay")]
            [JsonProperty("closeDelay", Order = 1)]
            public int CloseDelay { get; set; }

            [SytatiaConfig(Name = "Close Mult"), Display(Name = "Close Mult", ShortName = "Close Mult", Description = "Close delay multiplier")]
            [JsonProperty("closeMult", Order = 2)]
            public int CloseMult { get; set; }

            [SytatiaConfig(Name = "Open Delay"), Display(Name = "Open Delay", ShortName = "Open Delay", Description = "Open delay")]
            [JsonProperty("openDelay", Order = 3)]
            public int OpenDelay { get; set; }

            [SytatiaConfig(Name = "Open Mult"), Display(Name = "Open Mult", ShortName = "Open Mult", Description = "Open delay multiplier")]
            [JsonProperty("openMult", Order = 4)]
            public int OpenMult { get; set; }

            /// <summary>
            /// TripVolt and TripFreq are doubles with no Range rule, so a zero left by a missing
            /// key passes validation.
            /// </summary>
            [SytatiaConfig(Name = "Trip Volt"), Display(Name = "Trip Volt", ShortName = "Trip Volt", Description = "Trip voltage")]
            [JsonProperty("tripVolt", Order = 5)]
            public double TripVolt { get; set; }

            [SytatiaConfig(Name = "Trip Freq"), Display(Name = "Trip Freq", ShortName = "Trip Freq", Description = "Trip frequency")]
            [JsonProperty("tripFreq", Order = 6)]
            public double TripFreq { get; set; }

            /// <summary>
            /// SwitchOp and Fallback are int codes with no enum in this model. Unknown codes load
            /// and round-trip unchanged.
            /// </summary>
            [SytatiaConfig(Name = "Switch Op"), Display(Name = "Switch Op", ShortName = "Switch Op", Description = "Switch operation mode")]
            [JsonProperty("switchOp", Order = 7)]
            public int SwitchOp { get; set; }

            [SytatiaConfig(Name = "Disch Inhib"), Display(Name = "Disch Inhib", ShortName = "Disch Inhib", Description = "Discharge inhibit")]
            [JsonProperty("dischInhib", Order = 8)]
            public bool DischInhib { get; set; }

            /// <summary>
            /// The two inhibit flags and ReturnToAuto default to false when their keys are missing,
            /// the same as an explicit false in the file.
            /// </summary>
            [SytatiaConfig(Name = "A/O Inhib"), Display(Name = "A/O Inhib", ShortName = "A/O Inhib", Description = "Anti-oscillation inhibit")]
            [JsonProperty("antiOscInhib", Order = 9)]
            public bool AntiOscInhib { get; set; }

            /// <summary>
            /// AntiOscTime and AntiOscMax are independent ints. The model sets no minimum, so 0 is
            /// accepted for either.
            /// </summary>
            [SytatiaConfig(Name = "A/O Time"), Display(Name = "A/O Time", ShortName = "A/O Time", Description = "Anti-oscillation time")]
            [JsonProperty("antiOscTime", Order = 10)]
            public int AntiOscTime { get; set; }

            [SytatiaConfig(Name = "A/O Max Ops"), Display(Name = "A/O Max Ops", ShortName = "A/O Max Ops", Description = "Anti-oscillation max ops")]
            [JsonProperty("antiOscMax", Order = 11)]
            public int AntiOscMax { get; set; }

            [SytatiaConfig(Name = "Rtn to Auto"), Display(Name = "Rtn to Auto", ShortName = "Rtn to Auto", Description = "Return to Auto")]
            [JsonProperty("returnToAuto", Order = 12)]
            public bool ReturnToAuto { get; set; }

            [SytatiaConfig(Name = "Temp Lag"), Display(Name = "Temp Lag", ShortName = "Temp Lag", Description = "Temperature lag")]
            [JsonProperty("tempLag", Order = 13)]
            public int TempLag { get; set; }

            [SytatiaConfig(Name = "Fallback"), Display(Name = "Fallback", ShortName = "Fallback", Description = "Fallback mode")]
            [JsonProperty("fallback", Order = 14)]
            public int Fallback { get; set; }
        }

        /// <summary>
        /// Wizard settings.
        /// </summary>
        public class JWizard
        {
            /// <summary>
            /// ControlOn and ControlWith are int codes with no enum or range in this model. Their
            /// meaning is not expressed by the types here.
            /// </summary>
            [SytatiaConfig(Name = "Control On"), Display(Name = "Control On", ShortName = "Control On", Description = "Control based on")]
            [JsonProperty("controlOn", Order = 1)]
            public int ControlOn { get; set; }

            [SytatiaConfig(Name = "With"), Display(Name = "With", ShortName = "With", Description = "Control with option")]
            [JsonProperty("controlWith", Order = 2)]
            public int ControlWith { get; set; }

            [SytatiaConfig(Name = "LPCS Upline"), Display(Name = "LPCS Upline", ShortName = "LPCS Upline", Description = "LPCS (sensor) upline or not")]
            [JsonProperty("lpcsUpline", Order = 3)]
            public bool LpcsUpline { get; set; }

            [SytatiaConfig(Name = "Relaying"), Display(Name = "Relaying", ShortName = "Relaying", Description = "Relaying voltage/frequency enabled")]
            [JsonProperty("relaying", Order = 4)]
            public bool Relaying { get; set; }

            /// <summary>
            /// The keys keep mixed case, as in "bank_kVAr". Newtonsoft's case-insensitive fallback
            /// still matches "bank_kvar" on load, but saving always writes the exact key given
            /// here.
            /// </summary>
            [SytatiaConfig(Name = "Bank kVAr"), Display(Name = "Bank kVAr", ShortName = "Bank kVAr", Description = "Bank size in kVAr")]
            [JsonProperty("bank_kVAr", Order = 5)]
            public int Bank_kVAr { get; set; }

            [SytatiaConfig(Name = "Close kVAr"), Display(Name = "Close kVAr", ShortName = "Close kVAr", Description = "Close threshold in kVAr")]
            [JsonProperty("close_kVAr", Order = 6)]
            public int Close_kVAr { get; set; }

            /// <summary>
            /// V_Override and V_Underide are separate doubles. No rule here keeps the override
            /// above the underide, so any pair loads.
            /// </summary>
            [SytatiaConfig(Name = "V Override"), Display(Name = "V Override", ShortName = "V Override", Description = "Voltage override upper limit")]
            [JsonProperty("v_override", Order = 7)]
            public double V_Override { get; set; }

            [SytatiaConfig(Name = "V Underide"), Display(Name = "V Underide", ShortName = "V Underide", Description = "Voltage under-ride lower limit")]
            [JsonProperty("v_underide", Order = 8)]
            public double V_Underide { get; set; }

            /// <summary>
            /// Per the Description, this is an HHmm time held in an int, so leading zeros are lost:
            /// 08:30 is stored as 830 and 17:30 as 1730. No rule rejects minute values above 59,
            /// such as 1275.
            /// </summary>
            [SytatiaConfig(Name = "Time On"), Display(Name = "Time On", ShortName = "Time On", Description = "Turn-On time (HHmm)")]
            [JsonProperty("timeOn", Order = 9)]
            public int TimeOn { get; set; }

            [SytatiaConfig(Name = "Time Off"), Display(Name = "Time Off", ShortName = "Time Off", Description = "Turn-Off time (HHmm)")]
            [JsonProperty("timeOff", Order = 10)]
            public int TimeOff { get; set; }

            /// <summary>
            /// TempOn and TempOff are independent ints with no bounds. Nothing checks their
            /// relative order.
            /// </summary>
            [SytatiaConfig(Name = "Temp On"), Display(Name = "Temp On", ShortName = "Temp On", Description = "Turn-On temperature (F)")]
            [JsonProperty("tempOn", Order = 11)]
            public int TempOn { get; set; }

            [SytatiaConfig(Name = "Temp Off"), Display(Name = "Temp Off", ShortName = "Temp Off", Description = "Turn-Off temperature (F)")]
            [JsonProperty("tempOff", Order = 12)]
            public int TempOff { get; set; }
        }

        /// <summary>
        /// Rack settings.
        /// </summary>
        public class JRack
        {
            /// <summary>
            /// SwitchSense and FuseSense are plain int codes. Any integer loads and validates.
            /// </summary>
            [SytatiaConfig(Name = "Swtch Sense"), Display(Name = "Swtch Sense", ShortName = "Swtch Sense", Description = "Switch sense")]
            [JsonProperty("switchSense", Order = 1)]
            public int SwitchSense { get; set; }

            [SytatiaConfig(Name = "Fuse Sense"), Display(Name = "Fuse Sense", ShortName = "Fuse Sense", Description = "Fuse sense")]
            [JsonProperty("fuseSense", Order = 2)]
            public int FuseSense { get; set; }

            /// <summary>
            /// Ratio and Threshold are whole numbers with no Range rule, so a missing key leaves 0
            /// and passes validation.
            /// </summary>
            [SytatiaConfig(Name = "Ratio"), Display(Name = "Ratio", ShortName = "Ratio", Description = "Neutral ratio")]
            [JsonProperty("ratio", Order = 3)]
            public int Ratio { get; set; }

            [SytatiaConfig(Name = "Threshold"), Display(Name = "Threshold", ShortName = "Threshold", Description = "Neutral threshold")]
            [JsonProperty("threshold", Order = 4)]
            public int Threshold { get; set; }

            /// <summary>
            /// DcTrip and FuseLockoutInh default to false when absent. The label for FuseLockoutInh
            /// is B/F Inhibit, but files use the key "fuseLockoutInh".
            /// </summary>
            [SytatiaConfig(Name = "DC Trip"), Display(Name = "DC Trip", ShortName = "DC Trip", Description = "DC trip enabled")]
            [JsonProperty("dcTrip", Order = 5)]
            public bool DcTrip { get; set; }

            [SytatiaConfig(Name = "B/F Inhibit"), Display(Name = "B/F Inhibit", ShortName = "B/F Inhibit", Description = "Blown fuse inhibit")]
            [JsonProperty("fuseLockoutInh", Order = 6)]
            public bool FuseLockoutInh { get; set; }
        }

        /// <summary>
        /// Single algorithm step.
        /// </summary>
        public class JStep
        {
            /// <summary>
            /// The five step values are named only by position. Keys run from "f0" to "f4", with
            /// Order one higher than each index, so F0 has Order 1 and F4 has Order 5.
            /// </summary>
            [SytatiaConfig(Name = "Field0"), Display(Name = "Field0", ShortName = "Field0", Description = "Algorithm field 0")]
            [JsonProperty("f0", Order = 1)]
            public int F0 { get; set; }

            [SytatiaConfig(Name = "Field1"), Display(Name = "Field1", ShortName = "Field1", Description = "Algorithm field 1")]
            [JsonProperty("f1", Order = 2)]
            public int F1 { get; set; }

            [SytatiaConfig(Name = "Field2"), Display(Name = "Field2", ShortName = "Field2", Description = "Algorithm field 2")]
            [JsonProperty("f2", Order = 3)]
            public int F2 { get; set; }

            [SytatiaConfig(Name = "Field3"), Display(Name = "Field3", ShortName = "Field3", Description = "Algorithm field 3")]
            [JsonProperty("f3", Order = 4)]
            public int F3 { get; set; }

            [SytatiaConfig(Name = "Field4"), Display(Name = "Field4", ShortName = "Field4", Description = "Algorithm field 4")]
            [JsonProperty("f4", Order = 5)]
            public int F4 { get; set; }
        }

        /// <summary>
        /// Algorithm open/close step list.
        /// </summary>
        public class JAlgorithm
        {
            /// <summary>
            /// OpenSteps and CloseSteps are stored values, not computed from Open.Count or
            /// Close.Count. After a load a count can differ from its list's length, for example
            /// OpenSteps 3 with two entries in Open, and nothing in this class reconciles them.
            /// </summary>
            [SytatiaConfig(Name = "Open Steps"), Display(Name = "Open Steps", ShortName = "Open Steps", Description = "Number of open steps")]
            [JsonProperty("openSteps", Order = 1)]
            public int OpenSteps { get; set; }

            [SytatiaConfig(Name = "Close Steps"), Display(Name = "Close Steps", ShortName = "Close Steps", Description = "Number of close steps")]
            [JsonProperty("closeSteps", Order = 2)]
            public int CloseSteps { get; set; }

            /// <summary>
            /// Open and Close use default null handling, unlike Holidays, so a null list is written
            /// as "open": null rather than omitted. Order 3 and 4 place the lists after the two
            /// counts in the output.
            /// </summary>
            [SytatiaConfig(Name = "Open"), Display(Name = "Open", ShortName = "Open", Description = "Open algorithm step list")]
            [JsonProperty("open", Order = 3)]
            public List<JStep> Open { get; set; }

            /// <summary>
            /// When the target object already holds a Close list, a load appends to it in the same
            /// way as Holidays, rather than replacing it.
            /// </summary>
            [SytatiaConfig(Name = "Close"), Display(Name = "Close", ShortName = "Close", Description = "Close algorithm step list")]
            [JsonProperty("close", Order = 4)]
            public List<JStep> Close { get; set; }
        }

        /// <summary>
        /// Single holiday entry.
        /// </summary>
        public class JHoliday
        {
            /// <summary>
            /// Year, Month, Day and Dow are plain ints, and the model never builds a DateTime from
            /// them. Combinations that are not real dates, such as month 13, load and validate
            /// without error.
            /// </summary>
            [SytatiaConfig(Name = "Year"), Display(Name = "Year", ShortName = "Year", Description = "Holiday year")]
            [JsonProperty("year", Order = 1)]
            public int Year { get; set; }

            [SytatiaConfig(Name = "Month"), Display(Name = "Month", ShortName = "Month", Description = "Holiday month")]
            [JsonProperty("month", Order = 2)]
            public int Month { get; set; }

            [SytatiaConfig(Name = "Day"), Display(Name = "Day", ShortName = "Day", Description = "Holiday day")]
            [JsonProperty("day", Order = 3)]
            public int Day { get; set; }

            /// <summary>
            /// Dow is stored as given and is not checked against Year, Month and Day. A mismatched
            /// weekday passes unchanged.
            /// </summary>
            [SytatiaConfig(Name = "Dow"), Display(Name = "Dow", ShortName = "Dow", Description = "Holiday day of week")]
            [JsonProperty("dow", Order = 4)]
            public int Dow { get; set; }
        }

        /// <summary>
        /// SCADA settings.
        /// </summary>
        public class JScada
        {
            /// <summary>
            /// ModbusBaud and DnpBaud are independent ints with no range. A rate that no serial
            /// port supports still loads.
            /// </summary>
            [SytatiaConfig(Name = "Modbus Baud"), Display(Name = "Modbus Baud", ShortName = "Modbus Baud", Description = "Modbus baud rate")]
            [JsonProperty("modbusBaud", Order = 1)]
            public int ModbusBaud { get; set; }

            [SytatiaConfig(Name = "DNP Baud"), Display(Name = "DNP Baud", ShortName = "DNP Baud", Description = "DNP3 baud rate")]
            [JsonProperty("dnpBaud", Order = 2)]
            public int DnpBaud { get; set; }

            /// <summary>
            /// DnpClock and UnsolOk default to false when their keys are missing, the same as an
            /// explicit false.
            /// </summary>
            [SytatiaConfig(Name = "DNP Clock"), Display(Name = "DNP Clock", ShortName = "DNP Clock", Description = "DNP3 clock enabled")]
            [JsonProperty("dnpClock", Order = 3)]
            public bool DnpClock { get; set; }

            [SytatiaConfig(Name = "Unsol OK"), Display(Name = "Unsol OK", ShortName = "Unsol OK", Description = "Unsolicited reporting enabled")]
            [JsonProperty("unsolOk", Order = 4)]
            public bool UnsolOk { get; set; }

            /// <summary>
            /// UnsolAddr has no Range rule, unlike the device-level DNP address, which must lie
            /// from 1 to 65535. Here 0 or a negative value passes validation.
            /// </summary>
            [SytatiaConfig(Name = "Unsol Addr"), Display(Name = "Unsol Addr", ShortName = "Unsol Addr", Description = "Unsolicited reporting address")]
            [JsonProperty("unsolAddr", Order = 5)]
            public int UnsolAddr { get; set; }

            /// <summary>
            /// NotifyDelay and RetryDelay are whole numbers with no bounds and no unit expressed in
            /// the types.
            /// </summary>
            [SytatiaConfig(Name = "Notify Dly"), Display(Name = "Notify Dly", ShortName = "Notify Dly", Description = "Notification delay")]
            [JsonProperty("notifyDelay", Order = 6)]
            public int NotifyDelay { get; set; }

            [SytatiaConfig(Name = "Retry Dly"), Display(Name = "Retry Dly", ShortName = "Retry Dly", Description = "Retry delay")]
            [JsonProperty("retryDelay", Order = 7)]
            public int RetryDelay { get; set; }

            [SytatiaConfig(Name = "Min Events"), Display(Name = "Min Events", ShortName = "Min Events", Description = "Minimum events")]
            [JsonProperty("minEvents", Order = 8)]
            public int MinEvents { get; set; }

            /// <summary>
            /// BiClass and AiClass are int codes. Any value loads and round-trips.
            /// </summary>
            [SytatiaConfig(Name = "BI Class"), Display(Name = "BI Class", ShortName = "BI Class", Description = "Binary input class")]
            [JsonProperty("biClass", Order = 9)]
            public int BiClass { get; set; }

            [SytatiaConfig(Name = "AI Class"), Display(Name = "AI Class", ShortName = "AI Class", Description = "Analog input class")]
            [JsonProperty("aiClass", Order = 10)]
            public int AiClass { get; set; }
        }

        /// <summary>
        /// Analog deadband thresholds.
        /// </summary>
        public class JDeadbands
        {
            /// <summary>
            /// All 27 deadbands are doubles with no Range rules. A missing key leaves 0.0, which
            /// loads without error.
            /// </summary>
            [SytatiaConfig(Name = "DB Voltage"), Display(Name = "DB Voltage", ShortName = "DB Voltage", Description = "Voltage deadband")]
            [JsonProperty("voltage", Order = 1)]
            public double Voltage { get; set; }

            [SytatiaConfig(Name = "DB V-Cor"), Display(Name = "DB V-Cor", ShortName = "DB V-Cor", Description = "V-Cor deadband")]
            [JsonProperty("vcor", Order = 2)]
            public double VCor { get; set; }

            [SytatiaConfig(Name = "DB Current"), Display(Name = "DB Current", ShortName = "DB Current", Description = "Current deadband")]
            [JsonProperty("current", Order = 3)]
            public double Current { get; set; }

            /// <summary>
            /// The C# names kW, kVAr and kVA start in lowercase to match their JSON keys, which the
            /// language permits. The keys keep their mixed case when written.
            /// </summary>
            [SytatiaConfig(Name = "DB kW"), Display(Name = "DB kW", ShortName = "DB kW", Description = "kW deadband")]
            [JsonProperty("kW", Order = 4)]
            public double kW { get; set; }

            [SytatiaConfig(Name = "DB kVAr"), Display(Name = "DB kVAr", ShortName = "DB kVAr", Description = "kVAr deadband")]
            [JsonProperty("kVAr", Order = 5)]
            public double kVAr { get; set; }

            [SytatiaConfig(Name = "DB kVA"), Display(Name = "DB kVA", ShortName = "DB kVA", Description = "kVA deadband")]
            [JsonProperty("kVA", Order = 6)]
            public double kVA { get; set; }

            /// <summary>
            /// The JSON key is "pfpct", which does not contain the "%" found in the Display name.
            /// Only the key matters for files.
            /// </summary>
            [SytatiaConfig(Name = "DB PF%"), Display(Name = "DB PF%", ShortName = "DB PF%", Description = "PF% deadband")]
            [JsonProperty("pfpct", Order = 7)]
            public double PFPct { get; set; }

            [SytatiaConfig(Name = "DB Phase"), Display(Name = "DB Phase", ShortName = "DB Phase", Description = "Phase deadband")]
            [JsonProperty("phase", Order = 8)]
            public double Phase { get; set; }

            [SytatiaConfig(Name = "DB Y-Center"), Display(Name = "DB Y-Center", ShortName = "DB Y-Center", Description = "Y-Center deadband")]
            [JsonProperty("ycenter", Order = 9)]
            public double YCenter { get; set; }

            [SytatiaConfig(Name = "DB Freq"), Display(Name = "DB Freq", ShortName = "DB Freq", Description = "Frequency deadband")]
            [JsonProperty("freq", Order = 10)]
            public double Freq { get; set; }

            [SytatiaConfig(Name = "DB Ambient"), Display(Name = "DB Ambient", ShortName = "DB Ambient", Description = "Ambient deadband")]
            [JsonProperty("ambient", Order = 11)]
            public double Ambient { get; set; }

            [SytatiaConfig(Name = "DB Indoor"), Display(Name = "DB Indoor", ShortName = "DB Indoor", Description = "Indoor deadband")]
            [JsonProperty("indoor", Order = 12)]
            public double Indoor { get; set; }

            [SytatiaConfig(Name = "DB Ops"), Display(Name = "DB Ops", ShortName = "DB Ops", Description = "Operations deadband")]
            [JsonProperty("ops", Order = 13)]
            public double Ops { get; set; }

            /// <summary>
            /// OpDlyTm, AOscTm and CapDsTm follow their lowercase keys "opdlytm", "aosctm" and
            /// "capdstm". These keys must match as written, apart from letter case.
            /// </summary>
            [SytatiaConfig(Name = "DB OpDly Tm"), Display(Name = "DB OpDly Tm", ShortName = "DB OpDly Tm", Description = "Op delay time deadband")]
            [JsonProperty("opdlytm", Order = 14)]
            public double OpDlyTm { get; set; }

            [SytatiaConfig(Name = "DB A-Osc Tm"), Display(Name = "DB A-Osc Tm", ShortName = "DB A-Osc Tm", Description = "Anti-osc time deadband")]
            [JsonProperty("aosctm", Order = 15)]
            public double AOscTm { get; set; }

            [SytatiaConfig(Name = "DB CapDs Tm"), Display(Name = "DB CapDs Tm", ShortName = "DB CapDs Tm", Description = "Capacitor discharge time deadband")]
            [JsonProperty("capdstm", Order = 16)]
            public double CapDsTm { get; set; }

            /// <summary>
            /// Stored as a double like the other deadbands, independent of the Range rule on
            /// Device.Version.
            /// </summary>
            [SytatiaConfig(Name = "DB F/W Ver"), Display(Name = "DB F/W Ver", ShortName = "DB F/W Ver", Description = "Firmware version deadband")]
            [JsonProperty("fwver", Order = 17)]
            public double FWVer { get; set; }

            [SytatiaConfig(Name = "DB Va"), Display(Name = "DB Va", ShortName = "DB Va", Description = "Va deadband")]
            [JsonProperty("va", Order = 18)]
            public double Va { get; set; }

            [SytatiaConfig(Name = "DB Vb"), Display(Name = "DB Vb", ShortName = "DB Vb", Description = "Vb deadband")]
            [JsonProperty("vb", Order = 19)]
            public double Vb { get; set; }

            [SytatiaConfig(Name = "DB Vc"), Display(Name = "DB Vc", ShortName = "DB Vc", Description = "Vc deadband")]
            [JsonProperty("vc", Order = 20)]
            public double Vc { get; set; }

            [SytatiaConfig(Name = "DB Ia"), Display(Name = "DB Ia", ShortName = "DB Ia", Description = "Ia deadband")]
            [JsonProperty("ia", Order = 21)]
            public double Ia { get; set; }

            [SytatiaConfig(Name = "DB Ib"), Display(Name = "DB Ib", ShortName = "DB Ib", Description = "Ib deadband")]
            [JsonProperty("ib", Order = 22)]
            public double Ib { get; set; }

            [SytatiaConfig(Name = "DB Ic"), Display(Name = "DB Ic", ShortName = "DB Ic", Description = "Ic deadband")]
            [JsonProperty("ic", Order = 23)]
            public double Ic { get; set; }

            /// <summary>
            /// The property is named In with the key "in". Only lowercase "in" is a C# keyword, so
            /// In needs no @ escape, and JSON treats "in" as an ordinary key.
            /// </summary>
            [SytatiaConfig(Name = "DB In"), Display(Name = "DB In", ShortName = "DB In", Description = "In deadband")]
            [JsonProperty("in", Order = 24)]
            public double In { get; set; }

            [SytatiaConfig(Name = "DB PFa"), Display(Name = "DB PFa", ShortName = "DB PFa", Description = "PFa deadband")]
            [JsonProperty("pfa", Order = 25)]
            public double PFa { get; set; }

            [SytatiaConfig(Name = "DB PFb"), Display(Name = "DB PFb", ShortName = "DB PFb", Description = "PFb deadband")]
            [JsonProperty("pfb", Order = 26)]
            public double PFb { get; set; }

            /// <summary>
            /// PFc carries Order 27, the last deadband, matching the final name in the Deadbands
            /// Description on Device.
            /// </summary>
            [SytatiaConfig(Name = "DB PFc"), Display(Name = "DB PFc", ShortName = "DB PFc", Description = "PFc deadband")]
            [JsonProperty("pfc", Order = 27)]
            public double PFc { get; set; }
        }

        /// <summary>
        /// Analog input channel map.
        /// </summary>
        public class JAnalogs
        {
            /// <summary>
            /// Each slot's Order equals its index plus one; for example, A00 has Order 1 and A26
            /// has Order 27. Keeping that pattern when adding a slot keeps the keys in index order
            /// in the output.
            /// </summary>
            [SytatiaConfig(Name = "Anlg Map 00"), Display(Name = "Anlg Map 00", ShortName = "Anlg Map 00", Description = "Analog map index 00")]
            [JsonProperty("a00", Order = 1)]
            public int A00 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 01"), Display(Name = "Anlg Map 01", ShortName = "Anlg Map 01", Description = "Analog map index 01")]
            [JsonProperty("a01", Order = 2)]
            public int A01 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 02"), Display(Name = "Anlg Map 02", ShortName = "Anlg Map 02", Description = "Analog map index 02")]
            [JsonProperty("a02", Order = 3)]
            public int A02 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 03"), Display(Name = "Anlg Map 03", ShortName = "Anlg Map 03", Description = "Analog map index 03")]
            [JsonProperty("a03", Order = 4)]
            public int A03 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 04"), Display(Name = "Anlg Map 04", ShortName = "Anlg Map 04", Description = "Analog map index 04")]
            [JsonProperty("a04", Order = 5)]
            public int A04 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 05"), Display(Name = "Anlg Map 05", ShortName = "Anlg Map 05", Description = "Analog map index 05")]
            [JsonProperty("a05", Order = 6)]
            public int A05 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 06"), Display(Name = "Anlg Map 06", ShortName = "Anlg Map 06", Description = "Analog map index 06")]
            [JsonProperty("a06", Order = 7)]
            public int A06 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 07"), Display(Name = "Anlg Map 07", ShortName = "Anlg Map 07", Description = "Analog map index 07")]
            [JsonProperty("a07", Order = 8)]
            public int A07 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 08"), Display(Name = "Anlg Map 08", ShortName = "Anlg Map 08", Description = "Analog map index 08")]
            [JsonProperty("a08", Order = 9)]
            public int A08 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 09"), Display(Name = "Anlg Map 09", ShortName = "Anlg Map 09", Description = "Analog map index 09")]
            [JsonProperty("a09", Order = 10)]
            public int A09 { get; set; }

            /// <summary>
            /// From index 10 on, the two-digit suffix continues with no change in pattern, so "a10"
            /// has Order 11.
            /// </summary>
            [SytatiaConfig(Name = "Anlg Map 10"), Display(Name = "Anlg Map 10", ShortName = "Anlg Map 10", Description = "Analog map index 10")]
            [JsonProperty("a10", Order = 11)]
            public int A10 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 11"), Display(Name = "Anlg Map 11", ShortName = "Anlg Map 11", Description = "Analog map index 11")]
            [JsonProperty("a11", Order = 12)]
            public int A11 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 12"), Display(Name = "Anlg Map 12", ShortName = "Anlg Map 12", Description = "Analog map index 12")]
            [JsonProperty("a12", Order = 13)]
            public int A12 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 13"), Display(Name = "Anlg Map 13", ShortName = "Anlg Map 13", Description = "Analog map index 13")]
            [JsonProperty("a13", Order = 14)]
            public int A13 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 14"), Display(Name = "Anlg Map 14", ShortName = "Anlg Map 14", Description = "Analog map index 14")]
            [JsonProperty("a14", Order = 15)]
            public int A14 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 15"), Display(Name = "Anlg Map 15", ShortName = "Anlg Map 15", Description = "Analog map index 15")]
            [JsonProperty("a15", Order = 16)]
            public int A15 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 16"), Display(Name = "Anlg Map 16", ShortName = "Anlg Map 16", Description = "Analog map index 16")]
            [JsonProperty("a16", Order = 17)]
            public int A16 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 17"), Display(Name = "Anlg Map 17", ShortName = "Anlg Map 17", Description = "Analog map index 17")]
            [JsonProperty("a17", Order = 18)]
            public int A17 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 18"), Display(Name = "Anlg Map 18", ShortName = "Anlg Map 18", Description = "Analog map index 18")]
            [JsonProperty("a18", Order = 19)]
            public int A18 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 19"), Display(Name = "Anlg Map 19", ShortName = "Anlg Map 19", Description = "Analog map index 19")]
            [JsonProperty("a19", Order = 20)]
            public int A19 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 20"), Display(Name = "Anlg Map 20", ShortName = "Anlg Map 20", Description = "Analog map index 20")]
            [JsonProperty("a20", Order = 21)]
            public int A20 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 21"), Display(Name = "Anlg Map 21", ShortName = "Anlg Map 21", Description = "Analog map index 21")]
            [JsonProperty("a21", Order = 22)]
            public int A21 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 22"), Display(Name = "Anlg Map 22", ShortName = "Anlg Map 22", Description = "Analog map index 22")]
            [JsonProperty("a22", Order = 23)]
            public int A22 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 23"), Display(Name = "Anlg Map 23", ShortName = "Anlg Map 23", Description = "Analog map index 23")]
            [JsonProperty("a23", Order = 24)]
            public int A23 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 24"), Display(Name = "Anlg Map 24", ShortName = "Anlg Map 24", Description = "Analog map index 24")]
            [JsonProperty("a24", Order = 25)]
            public int A24 { get; set; }

            [SytatiaConfig(Name = "Anlg Map 25"), Display(Name = "Anlg Map 25", ShortName = "Anlg Map 25", Description = "Analog map index 25")]
            [JsonProperty("a25", Order = 26)]
            public int A25 { get; set; }

            /// <summary>
            /// A26 is the 27th and last analog slot. Loading a file with an extra key such as "a27"
            /// raises no error by default, and that value is dropped.
            /// </summary>
            [SytatiaConfig(Name = "Anlg Map 26"), Display(Name = "Anlg Map 26", ShortName = "Anlg Map 26", Description = "Analog map index 26")]
            [JsonProperty("a26", Order = 27)]
            public int A26 { get; set; }
        }

        /// <summary>
        /// Binary input channel map.
        /// </summary>
        public class JBinaries
        {
            /// <summary>
            /// The binary map follows the same scheme as the analog map. Keys run from "b00" to
            /// "b11", and each Order is the index plus one.
            /// </summary>
            [SytatiaConfig(Name = "Bnry Map 00"), Display(Name = "Bnry Map 00", ShortName = "Bnry Map 00", Description = "Binary map index 00")]
            [JsonProperty("b00", Order = 1)]
            public int B00 { get; set; }

            [SytatiaConfig(Name = "Bnry Map 01"), Display(Name = "Bnry Map 01", ShortName = "Bnry Map 01", Description = "Binary map index 01")]
            [JsonProperty("b01", Order = 2)]
            public int B01 { get; set; }

            [SytatiaConfig(Name = "Bnry Map 02"), Display(Name = "Bnry Map 02", ShortName = "Bnry Map 02", Description = "Binary map index 02")]
            [JsonProperty("b02", Order = 3)]
            public int B02 { get; set; }

            [SytatiaConfig(Name = "Bnry Map 03"), Display(Name = "Bnry Map 03", ShortName = "Bnry Map 03", Description = "Binary map index 03")]
            [JsonProperty("b03", Order = 4)]
            public int B03 { get; set; }

            [SytatiaConfig(Name = "Bnry Map 04"), Display(Name = "Bnry Map 04", ShortName = "Bnry Map 04", Description = "Binary map index 04")]
            [JsonProperty("b04", Order = 5)]
            public int B04 { get; set; }

            [SytatiaConfig(Name = "Bnry Map 05"), Display(Name = "Bnry Map 05", ShortName = "Bnry Map 05", Description = "Binary map index 05")]
            [JsonProperty("b05", Order = 6)]
            public int B05 { get; set; }

            [SytatiaConfig(Name = "Bnry Map 06"), Display(Name = "Bnry Map 06", ShortName = "Bnry Map 06", Description = "Binary map index 06")]
            [JsonProperty("b06", Order = 7)]
            public int B06 { get; set; }

            [SytatiaConfig(Name = "Bnry Map 07"), Display(Name = "Bnry Map 07", ShortName = "Bnry Map 07", Description = "Binary map index 07")]
            [JsonProperty("b07", Order = 8)]
            public int B07 { get; set; }

            [SytatiaConfig(Name = "Bnry Map 08"), Display(Name = "Bnry Map 08", ShortName = "Bnry Map 08", Description = "Binary map index 08")]
            [JsonProperty("b08", Order = 9)]
            public int B08 { get; set; }

            [SytatiaConfig(Name = "Bnry Map 09"), Display(Name = "Bnry Map 09", ShortName = "Bnry Map 09", Description = "Binary map index 09")]
            [JsonProperty("b09", Order = 10)]
            public int B09 { get; set; }

            [SytatiaConfig(Name = "Bnry Map 10"), Display(Name = "Bnry Map 10", ShortName = "Bnry Map 10", Description = "Binary map index 10")]
            [JsonProperty("b10", Order = 11)]
            public int B10 { get; set; }

            /// <summary>
            /// B11 is the twelfth and last binary slot, with Order 12.
            /// </summary>
            [SytatiaConfig(Name = "Bnry Map 11"), Display(Name = "Bnry Map 11", ShortName = "Bnry Map 11", Description = "Binary map index 11")]
            [JsonProperty("b11", Order = 12)]
            public int B11 { get; set; }
        }
    }
}
