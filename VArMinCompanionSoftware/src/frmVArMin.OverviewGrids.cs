/*
 * Fills four summary grids on the form (wizard, rack, electrical and timing settings) from the
 * shared lxWizard, lxRack, lxElectrical and lxID objects. Each grid uses column 0 for the label,
 * column 1 for the value and column 2 for the unit, and row 0 is never written. When vt2This() is
 * true, rows for the current sensor, fast trip, fuse sensing and trip delays are left out and
 * later rows move up. fallbackOK() and lockoutOK() add optional rows. Each method sets the final
 * row count, sizes the height as rows*19+6 and then calls Helper.C1FlexGrid_fix with the form
 * font.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using VAr_Min_Companion_Software.Infrastructure;
using static VAr_Min_Companion_Software.@global;

namespace VAr_Min_Companion_Software
{
    public partial class frmVArMin : Form, IDpiAwareLayout
    {
        #region Panel Stuff
        /// <summary>
        /// Writes the control-mode summary. i tracks the "Control On" row and i+1 the "With" row,
        /// while rw is the next free row for parameter rows added by both switches. The row count
        /// is first raised to 15 so any index reached is valid, then trimmed to rw at the end.
        /// Example: not vt2, control on Current, with Voltage gives rows 3/4 for Control/With, 5-6
        /// for cap size and close kVAr, 7-8 for the voltage limits, so rw ends at 9 and the height
        /// is 9*19+6 = 177.
        /// </summary>
        private void zPopulateWizard()
        {
            int i = 1;
            int rw = 3;

            flxWizard.Rows.Count = 15;
            // The Current Sensor and Fast Trip rows exist only when vt2This() is false; otherwise
            // the control rows start at row 1 and parameters start at row 3.
            if (!vt2This())
            {
                flxWizard[1, 0] = "Current Sensor";
                if (lxWizard.controlOn == (int)hWizard.CONTROLON.Current)
                {
                    if (lxWizard.lpcsPosition) flxWizard[1, 1] = "Load Side";
                    else flxWizard[1, 1] = "Source Side";
                    flxWizard[1, 2] = "of Cap Bank";
                }
                else
                {
                    flxWizard[1, 1] = "None";
                    flxWizard[1, 2] = "";
                }


                // Fast trip does not apply in FastVoltage control, so that row shows N/A with no
                // detail.
                flxWizard[2, 0] = "Use Fast Trip";
                if (lxWizard.controlOn == (int)hWizard.CONTROLON.FastVoltage)
                {
                    flxWizard[2, 1] = "N/A";
                    flxWizard[2, 2] = "";
                }
                else
                {
                    if (lxWizard.relayingVoltage)
                    {
                        flxWizard[2, 1] = "Yes";
                        // Without fallbackOK() the detail is always "Volts & Freq", whatever
                        // relayingFrequency holds.
                        if (fallbackOK())
                        {
                            if (lxWizard.relayingFrequency)
                                flxWizard[2, 2] = "Volts & Freq";
                            else
                                flxWizard[2, 2] = "Voltage only";
                        }
                        else
                            flxWizard[2, 2] = "Volts & Freq";
                    }
                    else
                    {
                        flxWizard[2, 1] = "No";
                        flxWizard[2, 2] = "";
                    }
                }

                // Moves the control rows below the two sensor/fast-trip rows just written.
                i = 3;
                rw = 5;
            }

            flxWizard[i, 0] = "Control On";
            flxWizard[i, 2] = "";
            flxWizard[i + 1, 0] = "With";
            flxWizard[i + 1, 2] = "Override";

            switch (lxWizard.controlOn)
            {
                case (int)hWizard.CONTROLON.Current:
                    flxWizard[i, 1] = "kVAr";

                    flxWizard[rw, 0] = "Cap Bank Size";
                    flxWizard[rw, 2] = "kVAr";
                    flxWizard[rw++, 1] = lxWizard.capVal;

                    flxWizard[rw, 0] = "Close at";
                    flxWizard[rw, 2] = "kVAr";
                    flxWizard[rw++, 1] = lxWizard.kvarClose;
                    break;

                case (int)hWizard.CONTROLON.Time:
                    flxWizard[i, 1] = "Time";

                    flxWizard[rw, 0] = "Turn-On Time";
                    flxWizard[rw, 2] = "M";
                    flxWizard[rw++, 1] = lxWizard.timeLow;

                    flxWizard[rw, 0] = "Turn-Off Time";
                    flxWizard[rw, 2] = "M";
                    flxWizard[rw++, 1] = lxWizard.timeHigh;
                    break;

                case (int)hWizard.CONTROLON.Temperature:
                    flxWizard[i, 1] = "Temperature";

                    flxWizard[rw, 0] = "Turn-On Temp";
                    flxWizard[rw, 2] = "Degrees";
                    flxWizard[rw++, 1] = lxWizard.tempHigh;

                    flxWizard[rw, 0] = "Turn-Off Temp";
                    flxWizard[rw, 2] = "Degrees";
                    flxWizard[rw++, 1] = lxWizard.tempLow;
                    break;

                case (int)hWizard.CONTROLON.TimeTemp:
                    flxWizard[i, 1] = "Time & Temp";

                    flxWizard[rw, 0] = "Turn-On Time";
                    flxWizard[rw, 2] = "M";
                    flxWizard[rw++, 1] = lxWizard.timeLow;

                    flxWizard[rw, 0] = "Turn-Off Time";
                    flxWizard[rw, 2] = "M";
                    flxWizard[rw++, 1] = lxWizard.timeHigh;

                    flxWizard[rw, 0] = "Turn-On Temp";
                    flxWizard[rw, 2] = "Degrees";
                    flxWizard[rw++, 1] = lxWizard.tempHigh;

                    flxWizard[rw, 0] = "Turn-Off Temp";
                    flxWizard[rw, 2] = "Degrees";
                    flxWizard[rw++, 1] = lxWizard.tempLow;
                    break;

                case (int)hWizard.CONTROLON.Voltage:
                    flxWizard[i, 1] = "Voltage";

                    flxWizard[rw, 0] = "Upper Limit";
                    flxWizard[rw, 2] = "Volts";
                    flxWizard[rw++, 1] = lxWizard.vOvride;

                    flxWizard[rw, 0] = "Lower Limit";
                    flxWizard[rw, 2] = "Volts";
                    flxWizard[rw++, 1] = lxWizard.vUndride;
                    break;

                case (int)hWizard.CONTROLON.FastVoltage:
                    flxWizard[i, 1] = "Fast Voltage";

                    flxWizard[rw, 0] = "Upper Limit";
                    flxWizard[rw, 2] = "Volts";
                    flxWizard[rw++, 1] = lxWizard.vOvride;

                    flxWizard[rw, 0] = "Lower Limit";
                    flxWizard[rw, 2] = "Volts";
                    flxWizard[rw++, 1] = lxWizard.vUndride;
                    break;

                // Any control mode not listed shows "User Algorithm" and writes 0 back into
                // lxWizard.controlWith. This changes the shared state and decides what the next
                // switch shows.
                default:
                    flxWizard[i, 1] = "User";
                    flxWizard[i, 2] = "Algorithm";
                    lxWizard.controlWith = 0;
                    break;
            }

            // Moves i from the "Control On" row to the "With" row; rw keeps counting from where
            // the first switch stopped.
            i++;
            switch (lxWizard.controlWith)
            {
                case (int)hWizard.CONTROLWITH.DayOfWeek:
                    flxWizard[i, 1] = "Weekday";
                    break;

                // The override voltage limits are added after any rows the control mode already
                // added, so rw can reach 9 in the non-vt2 case.
                case (int)hWizard.CONTROLWITH.Voltage:
                    flxWizard[i, 1] = "Voltage";

                    flxWizard[rw, 0] = "Upper Limit";
                    flxWizard[rw, 2] = "Volts";
                    flxWizard[rw++, 1] = lxWizard.vOvride;

                    flxWizard[rw, 0] = "Lower Limit";
                    flxWizard[rw, 2] = "Volts";
                    flxWizard[rw++, 1] = lxWizard.vUndride;
                    break;

                case (int)hWizard.CONTROLWITH.VoltageDow:
                    flxWizard[i, 1] = "Volts & DOW";

                    flxWizard[rw, 0] = "Upper Limit";
                    flxWizard[rw, 2] = "Volts";
                    flxWizard[rw++, 1] = lxWizard.vOvride;

                    flxWizard[rw, 0] = "Lower Limit";
                    flxWizard[rw, 2] = "Volts";
                    flxWizard[rw++, 1] = lxWizard.vUndride;
                    break;

                default:
                    flxWizard[i, 1] = "No";
                    break;
            }
            // Drops the unused rows left over from the 15 set at the start.
            flxWizard.Rows.Count = rw;
            flxWizard.Height = (rw * 19) + 6;
            Helper.C1FlexGrid_fix(flxWizard, Font);
        }
        /// <summary>
        /// Writes the rack sensing summary. Row 1 (switch sensing) is always shown. When not vt2,
        /// row 2 shows fuse sensing. PT or CT sensing adds rows 3-4, plus a lockout row 5 when
        /// lockoutOK(lxID.version) is true. Outcomes: vt2 gives 2 rows, no fuse sensing gives 3,
        /// PT/CT gives 5 or 6.
        /// </summary>
        private void zPopulateRack()
        {
            int rw = 3;
            flxRack[1, 0] = "Switch Sensing";
            flxRack[1, 2] = "Wire";
            switch (lxRack.switchSense)
            {
                // Only the Both case changes the unit to "Wires"; the other cases keep "Wire" from
                // the line above.
                case (int)hRack.SWITCH.Both:
                    flxRack[1, 1] = "Both";
                    flxRack[1, 2] = "Wires";
                    break;

                case (int)hRack.SWITCH.Close:
                    flxRack[1, 1] = "Close";
                    break;

                case (int)hRack.SWITCH.Open:
                    flxRack[1, 1] = "Open";
                    break;

                default:
                    flxRack[1, 1] = "Neither";
                    break;
            }
            if (!vt2This())
            {
                // Row counts are set before writing so rows 3-5 exist for the branch that uses
                // them. The heights set in the branches are replaced by the final formula at the
                // end.
                flxRack.Rows.Count = rw;
                flxRack[2, 0] = "Fuse Sensing";
                if (lxRack.neutSense == (int)hRack.NEUT.Pt)
                {
                    if (lockoutOK(lxID.version))
                        rw = 6;
                    else
                        rw = 5;
                    flxRack.Rows.Count = rw;
                    flxRack.Height = 101;
                    flxRack[2, 1] = "PT";
                    flxRack[2, 2] = "Un-Gnd Y";
                    flxRack[3, 0] = "PT Secondary";
                    flxRack[4, 2] = "Volts";
                    flxRack[3, 2] = "Volts";
                    // The PT secondary is shown as neutRatio times 5, for example a neutRatio of
                    // 24 shows 120 Volts.
                    flxRack[3, 1] = lxRack.neutRatio * 5;
                    flxRack[4, 0] = "Threshold";
                    flxRack[4, 1] = lxRack.neutThresh;
                }
                else if (lxRack.neutSense == (int)hRack.NEUT.Ct)
                {
                    if (lockoutOK(lxID.version))
                        rw = 6;
                    else
                        rw = 5;
                    flxRack.Rows.Count = rw;
                    flxRack.Height = 101;
                    flxRack[2, 1] = "CT";
                    flxRack[2, 2] = "Gnd Y";
                    flxRack[3, 0] = "CT Ratio";
                    flxRack[4, 2] = "Amps";
                    // The user setting CT_To picks the display. With 5, a neutRatio of 100 shows
                    // "500 to 5"; with anything else it shows "100 to 1".
                    if (VAr_Min_Companion_Software.Properties.Settings.Default.CT_To == 5)
                    {
                        flxRack[3, 1] = lxRack.neutRatio * 5;
                        flxRack[3, 2] = "to 5";
                    }
                    else
                    {
                        flxRack[3, 1] = lxRack.neutRatio;
                        flxRack[3, 2] = "to 1";
                    }
                    flxRack[4, 0] = "Threshold";
                    flxRack[4, 1] = lxRack.neutThresh;
                }
                else
                {
                    flxRack.Rows.Count = rw;
                    flxRack.Height = 63;
                    flxRack[2, 1] = "None";
                    flxRack[2, 2] = "";
                }
                // rw is 6 only when a PT or CT branch ran and lockoutOK returned true, so row 5
                // exists here.
                if (rw == 6)
                {
                    flxRack[5, 0] = "Fuse Lockout";
                    if (lxRack.fuseLockoutInh)
                        flxRack[5, 1] = "Disabled";
                    else
                        flxRack[5, 1] = "Enabled";
                    flxRack[5, 2] = "";
                }
            }
            else rw = 2;

            flxRack.Rows.Count = rw;
            flxRack.Height = (rw * 19) + 6;
            Helper.C1FlexGrid_fix(flxRack, Font);

        }
        /// <summary>
        /// Writes only labels and units for the electrical grid; column 1 values are not set in
        /// this method. The Delta-V Learning label goes on row rw. That is row 4 in vt2 (5 rows),
        /// row 5 with no sensor (6 rows), or the row given by the FUSE constant when a sensor is
        /// present (row count from MAX_DNP_BINARY_1). fallbackOK() then appends a THD row after it.
        /// </summary>
        private void zStuffElectrical()
        {
            flxElectrical[1, 0] = "Primary Voltage";
            flxElectrical[2, 0] = "Secondary Voltage";
            flxElectrical[3, 0] = "Line Frequency";

            flxElectrical[1, 2] = "kV";
            flxElectrical[2, 2] = "Volts";
            flxElectrical[3, 2] = "Hz";

            int rw = 4;
            if (!vt2This())
            {
                flxElectrical[4, 0] = "Current Sensor";
                if (lxElectrical.nosensor)
                {
                    // With no sensor, rows 5 and up hold only the Delta-V row, so the grid stops
                    // at 6 rows.
                    flxElectrical.Rows.Count = 6;
                    rw = 5;
                }
                else
                {
                    flxElectrical.Rows.Count = MAX_DNP_BINARY_1;
                    flxElectrical[5, 0] = "Current Phasing";
                    flxElectrical[6, 0] = "Current Maximum";
                    flxElectrical[7, 0] = "Current Ratio";
                    flxElectrical[8, 0] = "Sensor Phase Shift";
                    flxElectrical[9, 0] = "Harmonic Comp";

                    flxElectrical[6, 2] = "Amps";
                    flxElectrical[7, 2] = "Amps/Volt";
                    flxElectrical[8, 2] = "Degrees";

                    rw = FUSE;
                }
            }
            else flxElectrical.Rows.Count = 5;

            flxElectrical[rw, 0] = "Delta-V Learning";
            if (fallbackOK())
            {
                // The THD row is added by growing the count by one and writing at rw+1, so it
                // always follows the Delta-V row.
                flxElectrical.Rows.Count++;
                rw++;
                flxElectrical[rw, 0] = "THD L/O Threshold";
                flxElectrical[rw, 2] = "%";
            }
            // Height comes from Rows.Count, not rw, because rw here points at the last written row
            // rather than one past it.
            flxElectrical.Height = (flxElectrical.Rows.Count * 19) + 6;
            Helper.C1FlexGrid_fix(flxElectrical, Font);
        }
        /// <summary>
        /// Writes timing labels and units. Rows 1-4 are fixed. When not vt2, rows 5-6 hold the
        /// trip/close delays and the block that follows starts at row 7; otherwise it starts at row
        /// 5. Worked counts: not vt2 fills rows 7-13, puts Inside Temp Lag at 14 and keeps 15 rows,
        /// or adds a Fallback row at 14 and gives 16 rows. vt2 fills rows 5-11, puts Inside Temp
        /// Lag at 12 and keeps the 13 rows set here.
        /// </summary>
        private void zStuffTiming()
        {
            int rw = 5;
            flxTiming[1, 0] = "Close Transient Delay";
            flxTiming[2, 0] = "Close dV Multiplier";
            flxTiming[3, 0] = "Open Transient Delay";
            flxTiming[4, 0] = "Open dV Multiplier";

            flxTiming[1, 2] = "Seconds";
            flxTiming[2, 2] = "Sec/Volt";
            flxTiming[3, 2] = "Seconds";
            flxTiming[4, 2] = "Sec/Volt";

            if (!vt2This())
            {
                flxTiming.Rows.Count = 15;
                // In FastVoltage control the second delay is a close delay rather than a frequency
                // trip delay.
                if (lxWizard.controlOn == (int)hWizard.CONTROLON.FastVoltage)
                {
                    flxTiming[5, 0] = "Trip Delay";
                    flxTiming[6, 0] = "Close Delay";
                }
                else
                {
                    flxTiming[5, 0] = "Trip Delay - Voltage";
                    flxTiming[6, 0] = "Trip Delay - Frequency";
                }
                flxTiming[5, 2] = "Seconds";
                flxTiming[6, 2] = "Seconds";
                rw = 7;
            }
            else flxTiming.Rows.Count = NUM_DEADBAND_0; //13
            // The Switch Type unit column shows a class chosen from lxElectrical.primary. Values
            // above 16000 show 35kV, above 8000 show 25kV, and the rest show 15kV. For example,
            // 12470 shows 25kV.
            if (lxElectrical.primary > 16000)
            {
                flxTiming[rw, 2] = "35kV";
            }
            else if (lxElectrical.primary > 8000)
            {
                flxTiming[rw, 2] = "25kV";
            }
            else
            {
                flxTiming[rw, 2] = "15kV";
            }
            // Each unit is written at rw before the label line post-increments rw, so the unit and
            // label land on the same row. Anti-Oscillate Active and Return To Auto Timer get no
            // unit.
            flxTiming[rw++, 0] = "Switch Type";
            flxTiming[rw, 2] = "Seconds";
            flxTiming[rw++, 0] = "Switch Energize Time";
            flxTiming[rw, 2] = "Minutes";
            flxTiming[rw++, 0] = "Cap Discharge Inhibit";
            flxTiming[rw++, 0] = "Anti-Oscillate Active";
            flxTiming[rw, 2] = "Minutes";
            flxTiming[rw++, 0] = "Anti-Oscillate Timeout";
            flxTiming[rw, 2] = "Maximum";
            flxTiming[rw++, 0] = "Anti-Oscilate Count";

            flxTiming[rw++, 0] = "Return To Auto Timer";
            // The Fallback row takes the slot where Inside Temp Lag would go and pushes it down
            // one, and the row count grows to match.
            if (fallbackOK())
            {
                flxTiming.Rows.Count++;
                flxTiming[rw, 0] = "Fallback to Auto";
                flxTiming[rw, 2] = "Minutes";
                rw++;
            }
            flxTiming[rw, 2] = "Minutes";
            flxTiming[rw, 0] = "Inside Temp Lag";
            flxTiming.Height = (flxTiming.Rows.Count * 19) + 6;
            Helper.C1FlexGrid_fix(flxTiming, Font);
        }
        #endregion

        /// <summary>
        /// No grid is touched here; loading goes through dBase.dbGetVArMins with the argument 1.
        /// </summary>
        private void zLoadVArMins()
        {
            VAr_Min_Companion_Software.dBase.dbGetVArMins(1);
        }
    }
}
