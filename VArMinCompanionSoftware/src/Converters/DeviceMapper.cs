/*
 * Converts VAr-Min configuration between the dBase-backed records and a Device model, in both
 * directions. DatabaseToDevice picks a row from dBase.varmin. It then uses that row's id to fetch
 * each section (electrical, timing, wizard, rack, algorithm, holidays, SCADA, deadbands, analog
 * and binary index maps) through dBase calls and copies each into Device's nested objects.
 * DeviceToGlobalStructs does the reverse into @global structures, filling in defaults for missing
 * sections, and passes everything to @global.zCopyToScratch in one call. Both directions share
 * fixed layouts: a 2×10×6 algorithm grid whose sixth slot flags a live step, 50 holiday slots
 * ending at the first zero month, 27 deadbands and analogs, and 12 binaries.
 */
using System;
using System.Collections.Generic;
using VAr_Min_Companion_Software.Models;

namespace VAr_Min_Companion_Software.Converters
{
    internal static class DeviceMapper
    {
        /// <summary>
        /// Builds a Device from the record at position rowIndex in dBase.varmin. rowIndex is a list
        /// position, while the record's own id drives every later fetch. Throws
        /// ArgumentOutOfRangeException when rowIndex is negative or not below dBase.varminCount.
        /// </summary>
        public static Device DatabaseToDevice(int rowIndex)
        {
            // Called before the range check, so the bounds below are tested against whatever this
            // call leaves in dBase.varmin and dBase.varminCount.
            dBase.dbGetVArMins(1);
            if (rowIndex < 0 || rowIndex >= dBase.varminCount)
            {
                throw new ArgumentOutOfRangeException(nameof(rowIndex));
            }

            // The stored id, not rowIndex, keys all of the dbGet* calls below.
            int recordId = dBase.varmin[rowIndex].id;

            Device device = new Device
            {
                Serial = dBase.varmin[rowIndex].serial,
                UnitId = dBase.varmin[rowIndex].unit_id,
                Version = dBase.varmin[rowIndex].version,
                RevCode = dBase.varmin[rowIndex].rev_code,
                Location = dBase.varmin[rowIndex].location,
                ServiceDate = dBase.varmin[rowIndex].service_date,
                Modbus = dBase.varmin[rowIndex].modbus,
                DNP = dBase.varmin[rowIndex].dnp
            };

            // Each section follows the same pattern: a fresh @global struct is passed by ref to
            // its dbGet* call along with recordId, then its fields are copied into the matching
            // Device section.
            @global.hElectrical elec = new @global.hElectrical();
            dBase.dbGetElectrical(recordId, ref elec);
            device.Electrical = new Device.JElectrical
            {
                Primary = elec.primary,
                Secondary = elec.secondary,
                Frequency = elec.frequency,
                Sensor = elec.sensor,
                CtRatio = elec.ctRatio,
                Lpcs = elec.lpcs,
                LpcsMaxCur = elec.lpcsMaxCur,
                LpcsAmps_Volt = elec.lpcsAmps_Volt,
                NoSensor = elec.nosensor,
                PhaseShift = elec.phaseShift,
                HarmonicComp = elec.harmonicComp,
                PowerFlow = elec.powerFlow,
                PhasePhase = elec.phase_phase,
                Learn = elec.learn,
                ThdThresh = elec.thd_thresh
            };

            @global.hTiming timing = new @global.hTiming();
            dBase.dbGetTiming(recordId, ref timing);
            device.Timing = new Device.JTiming
            {
                CloseDelay = timing.dlyClose,
                CloseMult = timing.dlyCloseMult,
                OpenDelay = timing.dlyOpen,
                OpenMult = timing.dlyOpenMult,
                TripVolt = timing.dlyTripVolt,
                TripFreq = timing.dlyTripFreq,
                SwitchOp = timing.swOperate,
                DischInhib = timing.disChargeInhib,
                AntiOscInhib = timing.antiOscInhib,
                AntiOscTime = timing.antiOscTime,
                AntiOscMax = timing.antiOscMax,
                ReturnToAuto = timing.returnToAuto,
                TempLag = timing.tempLag,
                Fallback = timing.fallBack
            };

            // Time and temperature pairs cross over: TimeOn comes from timeLow and TimeOff from
            // timeHigh, while TempOn comes from tempHigh and TempOff from tempLow.
            // DeviceToGlobalStructs writes them back along the same pairing.
            @global.hWizard wiz = new @global.hWizard();
            dBase.dbGetWizard(recordId, ref wiz);
            device.Wizard = new Device.JWizard
            {
                ControlOn = wiz.controlOn,
                ControlWith = wiz.controlWith,
                LpcsUpline = wiz.lpcsPosition,
                Relaying = wiz.relayingVoltage,
                Bank_kVAr = wiz.capVal,
                Close_kVAr = wiz.kvarClose,
                V_Override = wiz.vOvride,
                V_Underide = wiz.vUndride,
                TimeOn = Convert.ToInt32(wiz.timeLow),
                TimeOff = Convert.ToInt32(wiz.timeHigh),
                TempOn = Convert.ToInt32(wiz.tempHigh),
                TempOff = Convert.ToInt32(wiz.tempLow)
            };

            @global.hRack rack = new @global.hRack();
            dBase.dbGetRack(recordId, ref rack);
            device.Rack = new Device.JRack
            {
                SwitchSense = rack.switchSense,
                FuseSense = rack.neutSense,
                Ratio = rack.neutRatio,
                Threshold = rack.neutThresh,
                DcTrip = rack.dcTrip,
                FuseLockoutInh = rack.fuseLockoutInh
            };

            // Grid layout: first index 0 is the open sequence and 1 the close sequence. The second
            // index is the step row 0–9. The third index holds fields F0–F4 in slots 0–4 and a use
            // flag in slot 5, where 1 marks a live step.
            int[,,] algRaw = new int[2, 10, 6];
            dBase.dbGetAlgorithm(recordId, ref algRaw);

            Device.JAlgorithm algorithm = new Device.JAlgorithm
            {
                Open = new List<Device.JStep>(),
                Close = new List<Device.JStep>()
            };
            int openCount = 0;
            int closeCount = 0;

            // Finds each sequence's step count as the first row from 1 upward whose flag is 0. Row
            // 0 is never tested, so the count is at least 1. Example: open flags 1,1,1,0,... give
            // openCount 3.
            for (int i = 1; i < 10; i++)
            {
                if (openCount == 0 && algRaw[0, i, 5] == 0)
                {
                    openCount = i;
                }
                if (closeCount == 0 && algRaw[1, i, 5] == 0)
                {
                    closeCount = i;
                }
            }
            // No zero flag in rows 1–9 means all ten rows count.
            if (openCount == 0) openCount = 10;
            if (closeCount == 0) closeCount = 10;
            algorithm.OpenSteps = openCount;
            algorithm.CloseSteps = closeCount;

            // Copies rows up to the count but stops at any flag other than 1, so the list can be
            // shorter than OpenSteps. For example, it is empty when row 0's flag is 0, while
            // OpenSteps is still at least 1.
            for (int i = 0; i < openCount; i++)
            {
                if (algRaw[0, i, 5] != 1)
                {
                    break;
                }
                algorithm.Open.Add(new Device.JStep
                {
                    F0 = algRaw[0, i, 0],
                    F1 = algRaw[0, i, 1],
                    F2 = algRaw[0, i, 2],
                    F3 = algRaw[0, i, 3],
                    F4 = algRaw[0, i, 4]
                });
            }

            // Same rule for the close sequence, using first index 1.
            for (int i = 0; i < closeCount; i++)
            {
                if (algRaw[1, i, 5] != 1)
                {
                    break;
                }
                algorithm.Close.Add(new Device.JStep
                {
                    F0 = algRaw[1, i, 0],
                    F1 = algRaw[1, i, 1],
                    F2 = algRaw[1, i, 2],
                    F3 = algRaw[1, i, 3],
                    F4 = algRaw[1, i, 4]
                });
            }

            device.Algorithm = algorithm;

            // The holiday table has 50 slots. Reading stops at the first slot whose month is 0, so
            // later slots are not read even if filled.
            @global.hHoliday[] hols = new @global.hHoliday[50];
            dBase.dbGetHolidays(recordId, ref hols);
            device.Holidays = new List<Device.JHoliday>();
            for (int i = 0; i < 50; i++)
            {
                if (hols[i].month == 0)
                {
                    break;
                }
                device.Holidays.Add(new Device.JHoliday
                {
                    Year = hols[i].year,
                    Month = hols[i].month,
                    Day = hols[i].day,
                    Dow = hols[i].dow
                });
            }

            @global.hScada scada = new @global.hScada();
            dBase.dbGetScada(recordId, ref scada);
            device.Scada = new Device.JScada
            {
                ModbusBaud = scada.modbusBaud,
                DnpBaud = scada.dnpBaud,
                DnpClock = scada.dnpClock,
                UnsolOk = scada.urbeActive,
                UnsolAddr = scada.urbeAddr,
                NotifyDelay = scada.urbeNotify,
                RetryDelay = scada.urbeRetry,
                MinEvents = scada.urbeMinEv,
                BiClass = scada.rbeBIclass,
                AiClass = scada.rbeAIclass
            };

            // Deadband slots map to properties by fixed position 0–26; DeviceToGlobalStructs packs
            // them in the same order.
            double[] db = new double[27];
            dBase.dbGetDeadbands(recordId, ref db);
            device.Deadbands = new Device.JDeadbands
            {
                Voltage = db[0],
                VCor = db[1],
                Current = db[2],
                kW = db[3],
                kVAr = db[4],
                kVA = db[5],
                PFPct = db[6],
                Phase = db[7],
                YCenter = db[8],
                Freq = db[9],
                Ambient = db[10],
                Indoor = db[11],
                Ops = db[12],
                OpDlyTm = db[13],
                AOscTm = db[14],
                CapDsTm = db[15],
                FWVer = db[16],
                Va = db[17],
                Vb = db[18],
                Vc = db[19],
                Ia = db[20],
                Ib = db[21],
                Ic = db[22],
                In = db[23],
                PFa = db[24],
                PFb = db[25],
                PFc = db[26]
            };

            // Each of the 27 analog indexes goes to A00–A26 by position through SetAnalogAt; the
            // binaries below use 12 slots and B00–B11.
            int[] analogIndices = new int[27];
            dBase.dbGetAnalogs(recordId, ref analogIndices);
            device.Analogs = new Device.JAnalogs();
            for (int i = 0; i < 27; i++)
            {
                SetAnalogAt(device.Analogs, i, analogIndices[i]);
            }

            int[] binaryIndices = new int[12];
            dBase.dbGetBinaries(recordId, ref binaryIndices);
            device.Binaries = new Device.JBinaries();
            for (int i = 0; i < 12; i++)
            {
                SetBinaryAt(device.Binaries, i, binaryIndices[i]);
            }

            return device;
        }

        public static void DeviceToGlobalStructs(Device device)
        {
            if (device == null)
            {
                throw new ArgumentNullException(nameof(device));
            }

            // Only UnitId, Version and RevCode feed the id structure; a null RevCode becomes an
            // empty string.
            @global.hID id = new @global.hID
            {
                id = Convert.ToString(device.UnitId),
                version = device.Version,
                revCode = device.RevCode ?? string.Empty
            };

            // A null section becomes a new default instance, so every field below still has a
            // value to copy; the same holds for timing, wizard, rack and SCADA.
            Device.JElectrical el = device.Electrical ?? new Device.JElectrical();
            // nosensor is recomputed as LpcsAmps_Volt == 0 rather than taken from NoSensor. For
            // example, LpcsAmps_Volt 0 writes true whatever NoSensor holds.
            @global.hElectrical elec = new @global.hElectrical
            {
                primary = el.Primary,
                secondary = el.Secondary,
                frequency = el.Frequency,
                sensor = el.Sensor,
                ctRatio = el.CtRatio,
                lpcs = el.Lpcs,
                lpcsMaxCur = el.LpcsMaxCur,
                lpcsAmps_Volt = el.LpcsAmps_Volt,
                nosensor = el.LpcsAmps_Volt == 0,
                phaseShift = el.PhaseShift,
                harmonicComp = el.HarmonicComp,
                powerFlow = el.PowerFlow,
                phase_phase = el.PhasePhase,
                learn = el.Learn,
                thd_thresh = el.ThdThresh
            };

            Device.JTiming t = device.Timing ?? new Device.JTiming();
            @global.hTiming timing = new @global.hTiming
            {
                dlyClose = t.CloseDelay,
                dlyCloseMult = t.CloseMult,
                dlyOpen = t.OpenDelay,
                dlyOpenMult = t.OpenMult,
                dlyTripVolt = t.TripVolt,
                dlyTripFreq = t.TripFreq,
                swOperate = t.SwitchOp,
                disChargeInhib = t.DischInhib,
                antiOscInhib = t.AntiOscInhib,
                antiOscTime = t.AntiOscTime,
                antiOscMax = t.AntiOscMax,
                returnToAuto = t.ReturnToAuto,
                tempLag = t.TempLag,
                fallBack = t.Fallback
            };

            Device.JWizard w = device.Wizard ?? new Device.JWizard();
            @global.hWizard wiz = new @global.hWizard
            {
                controlOn = w.ControlOn,
                controlWith = w.ControlWith,
                lpcsPosition = w.LpcsUpline,
                relayingVoltage = w.Relaying,
                capVal = w.Bank_kVAr,
                kvarClose = w.Close_kVAr,
                vOvride = w.V_Override,
                vUndride = w.V_Underide,
                timeLow = w.TimeOn,
                timeHigh = w.TimeOff,
                tempHigh = w.TempOn,
                tempLow = w.TempOff
            };

            Device.JRack r = device.Rack ?? new Device.JRack();
            @global.hRack rack = new @global.hRack
            {
                switchSense = r.SwitchSense,
                neutSense = r.FuseSense,
                neutRatio = r.Ratio,
                neutThresh = r.Threshold,
                dcTrip = r.DcTrip,
                fuseLockoutInh = r.FuseLockoutInh
            };

            // Rebuilds the same 2×10×6 grid that DatabaseToDevice reads. Rows not written below
            // keep flag 0, which the reader treats as the end of a sequence.
            int[,,] algRaw = new int[2, 10, 6];
            // A null Algorithm gives counts of 0, so no steps are written.
            int opened = device.Algorithm?.OpenSteps ?? 0;
            int closed = device.Algorithm?.CloseSteps ?? 0;
            // Sets every cell, including every use flag, to 0 before the step rows are filled.
            for (int s = 0; s < 2; s++)
            {
                for (int y = 0; y < 10; y++)
                {
                    for (int x = 0; x < 6; x++)
                    {
                        algRaw[s, y, x] = 0;
                    }
                }
            }

            // Writes at most min(10, OpenSteps, Open.Count) rows and flags each with 1. Example:
            // OpenSteps 3 with five Open entries writes rows 0–2 and leaves the extra entries out.
            // The Count test also covers a null Algorithm before it is indexed.
            for (int i = 0; i < Math.Min(10, opened) && i < (device.Algorithm?.Open?.Count ?? 0); i++)
            {
                Device.JStep step = device.Algorithm.Open[i];
                algRaw[0, i, 0] = step.F0;
                algRaw[0, i, 1] = step.F1;
                algRaw[0, i, 2] = step.F2;
                algRaw[0, i, 3] = step.F3;
                algRaw[0, i, 4] = step.F4;
                algRaw[0, i, 5] = 1;
            }

            // Same bounds for the close sequence, stored under first index 1.
            for (int i = 0; i < Math.Min(10, closed) && i < (device.Algorithm?.Close?.Count ?? 0); i++)
            {
                Device.JStep step = device.Algorithm.Close[i];
                algRaw[1, i, 0] = step.F0;
                algRaw[1, i, 1] = step.F1;
                algRaw[1, i, 2] = step.F2;
                algRaw[1, i, 3] = step.F3;
                algRaw[1, i, 4] = step.F4;
                algRaw[1, i, 5] = 1;
            }

            @global.hHoliday[] hols = new @global.hHoliday[50];
            // Holidays beyond the first 50 are not written.
            int count = Math.Min(50, device.Holidays?.Count ?? 0);
            for (int i = 0; i < count; i++)
            {
                hols[i].year = device.Holidays[i].Year;
                hols[i].month = device.Holidays[i].Month;
                hols[i].day = device.Holidays[i].Day;
                hols[i].dow = device.Holidays[i].Dow;
            }

            // Remaining slots are zeroed, and their zero month marks the end of the list for
            // DatabaseToDevice.
            for (int i = count; i < 50; i++)
            {
                hols[i].year = 0;
                hols[i].month = 0;
                hols[i].day = 0;
                hols[i].dow = 0;
            }

            Device.JScada sc = device.Scada ?? new Device.JScada();
            @global.hScada scada = new @global.hScada
            {
                modbusBaud = sc.ModbusBaud,
                dnpBaud = sc.DnpBaud,
                dnpClock = sc.DnpClock,
                urbeActive = sc.UnsolOk,
                urbeAddr = sc.UnsolAddr,
                urbeNotify = sc.NotifyDelay,
                urbeRetry = sc.RetryDelay,
                urbeMinEv = sc.MinEvents,
                rbeBIclass = sc.BiClass,
                rbeAIclass = sc.AiClass
            };

            double[] db = new double[27];
            if (device.Deadbands != null)
            {
                db[0] = device.Deadbands.Voltage;
                db[1] = device.Deadbands.VCor;
                db[2] = device.Deadbands.Current;
                db[3] = device.Deadbands.kW;
                db[4] = device.Deadbands.kVAr;
                db[5] = device.Deadbands.kVA;
                db[6] = device.Deadbands.PFPct;
                db[7] = device.Deadbands.Phase;
                db[8] = device.Deadbands.YCenter;
                db[9] = device.Deadbands.Freq;
                db[10] = device.Deadbands.Ambient;
                db[11] = device.Deadbands.Indoor;
                db[12] = device.Deadbands.Ops;
                db[13] = device.Deadbands.OpDlyTm;
                db[14] = device.Deadbands.AOscTm;
                db[15] = device.Deadbands.CapDsTm;
                db[16] = device.Deadbands.FWVer;
                db[17] = device.Deadbands.Va;
                db[18] = device.Deadbands.Vb;
                db[19] = device.Deadbands.Vc;
                db[20] = device.Deadbands.Ia;
                db[21] = device.Deadbands.Ib;
                db[22] = device.Deadbands.Ic;
                db[23] = device.Deadbands.In;
                db[24] = device.Deadbands.PFa;
                db[25] = device.Deadbands.PFb;
                db[26] = device.Deadbands.PFc;
            }
            else
            {
                // Without a Deadbands section, slot 0 is set to 1 and the other 26 stay 0.
                db[0] = 1;
            }

            // Defaults to an identity map, where slot i holds i, when Analogs is null; otherwise
            // each slot takes the matching A property.
            int[] analogValues = new int[27];
            for (int i = 0; i < 27; i++)
            {
                analogValues[i] = i;
            }

            if (device.Analogs != null)
            {
                for (int i = 0; i < 27; i++)
                {
                    analogValues[i] = GetAnalogAt(device.Analogs, i);
                }
            }

            // Same default for binaries: slot i holds i unless Binaries supplies B00–B11.
            int[] binaryValues = new int[12];
            for (int i = 0; i < 12; i++)
            {
                binaryValues[i] = i;
            }

            if (device.Binaries != null)
            {
                for (int i = 0; i < 12; i++)
                {
                    binaryValues[i] = GetBinaryAt(device.Binaries, i);
                }
            }

            // All prepared structures are handed over in this one call, which is the method's only
            // output.
            @global.zCopyToScratch(id, elec, timing, rack, wiz, algRaw, hols, scada, db, analogValues, binaryValues);
        }

        /// <summary>
        /// Writes value to the property numbered by index; an index outside 0–26 matches no case
        /// and changes nothing.
        /// </summary>
        private static void SetAnalogAt(Device.JAnalogs a, int index, int value)
        {
            switch (index)
            {
                case 0: a.A00 = value; break;
                case 1: a.A01 = value; break;
                case 2: a.A02 = value; break;
                case 3: a.A03 = value; break;
                case 4: a.A04 = value; break;
                case 5: a.A05 = value; break;
                case 6: a.A06 = value; break;
                case 7: a.A07 = value; break;
                case 8: a.A08 = value; break;
                case 9: a.A09 = value; break;
                case 10: a.A10 = value; break;
                case 11: a.A11 = value; break;
                case 12: a.A12 = value; break;
                case 13: a.A13 = value; break;
                case 14: a.A14 = value; break;
                case 15: a.A15 = value; break;
                case 16: a.A16 = value; break;
                case 17: a.A17 = value; break;
                case 18: a.A18 = value; break;
                case 19: a.A19 = value; break;
                case 20: a.A20 = value; break;
                case 21: a.A21 = value; break;
                case 22: a.A22 = value; break;
                case 23: a.A23 = value; break;
                case 24: a.A24 = value; break;
                case 25: a.A25 = value; break;
                case 26: a.A26 = value; break;
            }
        }

        /// <summary>
        /// Same as SetAnalogAt for B00–B11; indexes outside 0–11 change nothing.
        /// </summary>
        private static void SetBinaryAt(Device.JBinaries b, int index, int value)
        {
            switch (index)
            {
                case 0: b.B00 = value; break;
                case 1: b.B01 = value; break;
                case 2: b.B02 = value; break;
                case 3: b.B03 = value; break;
                case 4: b.B04 = value; break;
                case 5: b.B05 = value; break;
                case 6: b.B06 = value; break;
                case 7: b.B07 = value; break;
                case 8: b.B08 = value; break;
                case 9: b.B09 = value; break;
                case 10: b.B10 = value; break;
                case 11: b.B11 = value; break;
            }
        }

        /// <summary>
        /// Reads the property numbered by index, returning -1 for an index outside 0–26.
        /// </summary>
        private static int GetAnalogAt(Device.JAnalogs a, int index)
        {
            switch (index)
            {
                case 0: return a.A00;
                case 1: return a.A01;
                case 2: return a.A02;
                case 3: return a.A03;
                case 4: return a.A04;
                case 5: return a.A05;
                case 6: return a.A06;
                case 7: return a.A07;
                case 8: return a.A08;
                case 9: return a.A09;
                case 10: return a.A10;
                case 11: return a.A11;
                case 12: return a.A12;
                case 13: return a.A13;
                case 14: return a.A14;
                case 15: return a.A15;
                case 16: return a.A16;
                case 17: return a.A17;
                case 18: return a.A18;
                case 19: return a.A19;
                case 20: return a.A20;
                case 21: return a.A21;
                case 22: return a.A22;
                case 23: return a.A23;
                case 24: return a.A24;
                case 25: return a.A25;
                case 26: return a.A26;
                default: return -1;
            }
        }

        /// <summary>
        /// Binary counterpart of GetAnalogAt, returning -1 outside 0–11.
        /// </summary>
        private static int GetBinaryAt(Device.JBinaries b, int index)
        {
            switch (index)
            {
                case 0: return b.B00;
                case 1: return b.B01;
                case 2: return b.B02;
                case 3: return b.B03;
                case 4: return b.B04;
                case 5: return b.B05;
                case 6: return b.B06;
                case 7: return b.B07;
                case 8: return b.B08;
                case 9: return b.B09;
                case 10: return b.B10;
                case 11: return b.B11;
                default: return -1;
            }
        }
    }
}
