/*
 * Fills three settings grids (rack, electrical and timing) with row labels, units and some values
 * from the lx* image, and sizes each grid to its row count. It can also load a second image by
 * unit ID, compare it with the lx* image and mark the differing rows red. Row layouts depend on
 * vt2This(), fallbackOK() and lockoutOK(). zShowCompare finds rows by fixed indices, so it must
 * match the layouts built by the zStuff/zPopulate methods and should run after them. Whenever a
 * layout changes, the row indices in zShowCompare must change with it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace VAr_Min_Companion_Software
{
    public partial class frmVArMin : Form
    {
        private void zPopulateRack()
		{ // Rack
			// Three rows: the header row, Switch Sensing and Fuse Sensing; branches below raise
			// the count to 5 or 6, and the vt2 case lowers it to 2.
			int rows = 3;
			flxRack[1, 0] = "Switch Sensing";
			flxRack[1, 2] = "Wire";
			// Values 3, 2 and 1 map to Both, Close and Open; any other value shows Neither. Only
			// "Both" changes the unit text to the plural "Wires".
			switch (lxRack.switchSense)
			{
				case 3:
					flxRack[1, 1] = "Both";
					flxRack[1, 2] = "Wires";
					break;
				case 2:
					flxRack[1, 1] = "Close";
					break;
				case 1:
					flxRack[1, 1] = "Open";
					break;
				default:
					flxRack[1, 1] = "Neither";
					break;
			}
			if (vt2This() == false)
			{
				flxRack.Rows.Count = rows;
				flxRack[2, 0] = "Fuse Sensing";
				if (lxRack.neutSense == 2)
				{
					// A unit version that passes lockoutOK gets a sixth row for Fuse Lockout;
					// otherwise the grid stops at Threshold in row 4.
					if (global.lockoutOK (lxID.version)) // (1.53)
						rows = 6;
					else
						rows = 5;
					flxRack.Rows.Count = rows;
					flxRack.Height = 101;
					flxRack[2, 1] = "PT";
					flxRack[2, 2] = "Un-Gnd Y";
					flxRack[3, 0] = "PT Secondary";
					flxRack[4, 2] = "Volts";
                    // For PT sensing the stored ratio is shown multiplied by 5 as secondary volts,
                    // e.g. neutRatio 24 displays 120 Volts.
                    flxRack[3, 1] = lxRack.neutRatio * 5;
					flxRack[3, 2] = "Volts";
					flxRack[4, 0] = "Threshold";
					flxRack[4, 1] = lxRack.neutThresh;
				}
				else if (lxRack.neutSense == 1)
				{
					if (global.lockoutOK (lxID.version)) // (1.53)
						rows = 6;
					else
						rows = 5;
					flxRack.Rows.Count = rows;
					flxRack.Height = 101;
					flxRack[2, 1] = "CT";
					flxRack[2, 2] = "Gnd Y";
					flxRack[3, 0] = "CT Ratio";
					flxRack[4, 2] = "Amps";
					// The CT_To user setting picks the display form: with 5, neutRatio 120 shows
					// as "600 to 5"; with any other value it shows as "120 to 1".
					if (Properties.Settings.Default.CT_To == 5) // IEEE (1.53)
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
					flxRack.Rows.Count = rows;
					flxRack.Height = 63;
					flxRack[2, 1] = "None";
					flxRack[2, 2] = "";
				}
				// Only reachable through the PT or CT branches, since the no-sensing branch leaves
				// rows at 3.
				if (rows == 6)
				{
					flxRack[5, 0] = "Fuse Lockout";
					if (lxRack.fuseLockoutInh)
						flxRack[5, 1] = "Disabled";
					else
						flxRack[5, 1] = "Enabled";
					flxRack[5, 2] = "";
				}
			}
			else
				rows = 2;
			// Count and height are reset here for every path, overriding the heights set in the
			// branches; at 19 px per row plus 6, 2 rows give 44, 3 give 63, 5 give 101 and 6 give
			// 120.
			flxRack.Rows.Count = rows;
			flxRack.Height = (rows * 19) + 6;
			C1FlexGrid_fix(flxRack);
		} // Rack

		private void zStuffElectrical () // electrical display
		{
			flxElectrical[1, 0] = "Primary Voltage";
			flxElectrical[2, 0] = "Secondary Voltage";
			flxElectrical[3, 0] = "Line Frequency";
			flxElectrical[1, 2] = "kV";
			flxElectrical[2, 2] = "Volts";
			flxElectrical[3, 2] = "Hz";
			// i becomes the row that gets "Delta-V Learning": 4 for a vt2 unit, 5 with no current
			// sensor, FUSE when the five current-sensor rows are shown.
			int i = 4;
            if (vt2This() == false)
			{
				flxElectrical[4, 0] = "Current Sensor";
				if (lxElectrical.nosensor == true)
				{
					flxElectrical.Rows.Count = 6; // 1/23/13
					i = 5;
				}
				else
				{
					flxElectrical.Rows.Count = 11; // 1/23/13
					flxElectrical[5, 0] = "Current Phasing";
					flxElectrical[6, 0] = "Current Maximum";
					flxElectrical[7, 0] = "Current Ratio";
					flxElectrical[8, 0] = "Sensor Phase Shift";
					flxElectrical[9, 0] = "Harmonic Comp";
					flxElectrical[6, 2] = "Amps";
					flxElectrical[7, 2] = "Amps/Volt";
					flxElectrical[8, 2] = "Degrees";
					i = FUSE;
				}
			}
			else
				flxElectrical.Rows.Count = 5; // 1/23/13

			flxElectrical[i, 0] = "Delta-V Learning";
            // The THD lockout row is added after Delta-V Learning by growing the count by one, so
            // it always follows whichever layout was chosen above.
            if(fallbackOK ()) // (1.60)
            {
    			flxElectrical.Rows.Count += 1;
                ++i;
                flxElectrical[i, 0] = "THD L/O Threshold";
                flxElectrical[i, 2] = "%";
            }
			flxElectrical.Height = (flxElectrical.Rows.Count * 19) + 6;
			C1FlexGrid_fix(flxElectrical);
		} // Electrical

		private void zStuffTiming ()	// timers display
		{
			// i tracks the next free row. It starts at 5 for vt2 units; otherwise two trip-delay
			// rows take rows 5 and 6 and it moves to 7.
			int i = 5;

			flxTiming[1, 0] = "Close Transient Delay";
			flxTiming[2, 0] = "Close dV Multiplier";
			flxTiming[3, 0] = "Open Transient Delay";
			flxTiming[4, 0] = "Open dV Multiplier";

			flxTiming[1, 2] = "Seconds";
			flxTiming[2, 2] = "Sec/Volt";
			flxTiming[3, 2] = "Seconds";
			flxTiming[4, 2] = "Sec/Volt";
			if (vt2This() == false)
			{
                flxTiming.Rows.Count = 15;
                // With controlOn 5 the two rows are labelled Trip Delay and Close Delay; any other
                // mode labels them as voltage and frequency trip delays.
                if (lxWizard.controlOn == 5)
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
				i = 7;
			}
			else
				flxTiming.Rows.Count = 13;

			// The switch-type class depends on the primary value: above 16000 gives 35kV, above
			// 8000 gives 25kV, else 15kV. For example, 12470 shows 25kV.
			if (lxElectrical.primary > 16000)
				flxTiming[i, 2] = "35kV";
			else if (lxElectrical.primary > 8000)
				flxTiming[i, 2] = "25kV";
			else
				flxTiming[i, 2] = "15kV";

			// The unit column of row i is written before the label statement, which then moves i
			// on, so each label and unit share a row. Anti-Oscillate Active and Return To Auto get
			// no unit.
			flxTiming[i++, 0] = "Switch Type";

			flxTiming[i, 2] = "Seconds";
			flxTiming[i++, 0] = "Switch Energize Time";

			flxTiming[i, 2] = "Minutes";
			flxTiming[i++, 0] = "Cap Discharge Inhibit";

			flxTiming[i++, 0] = "Anti-Oscillate Active";
			flxTiming[i, 2] = "Minutes";
			flxTiming[i++, 0] = "Anti-Oscillate Timeout";
            flxTiming[i, 2] = "Maximum";
			flxTiming[i++, 0] = "Anti-Oscilate Count";

			flxTiming[i++, 0] = "Return To Auto Timer";
            if(fallbackOK ()) // (1.60)
            {
                flxTiming.Rows.Count += 1;
                flxTiming[i, 0] = "Fallback to Auto";
                flxTiming[i, 2] = "Minutes";
                ++i;
            }
            // Inside Temp Lag is written without incrementing i, so it lands on the last row in
            // every layout: 14 of 15, 12 of 13, or one row later when the fallback row is added.
            // zShowCompare relies on this by marking Rows.Count - 1.
            flxTiming[i, 2] = "Minutes";
			flxTiming[i, 0] = "Inside Temp Lag";
			flxTiming.Height = (flxTiming.Rows.Count * 19) + 6;
			C1FlexGrid_fix(flxTiming);
        } // Timing

        private void zLoadVArMins () // Re-initialize DropDown and point to 1st Image
        {
            dBase.dbGetVArMins(1);
        }

        //*************************************************
        // Image Comparison
        private void zShowCompare (int id)
		{
			// The requested ID is stored as text first, so the invalid-ID message below can show
			// it.
			global.cxID.id = Convert.ToString (id);
			// A result above zero is treated as a found unit; each dbGet call then fills the
			// matching global cx* structure by reference.
			int iVar = dBase.dbGetVArMinID(id);
			if (iVar > 0)
			{
				dBase.dbGetElectrical(iVar, ref global.cxElectrical);
				dBase.dbGetTiming(iVar, ref global.cxTiming);
				dBase.dbGetWizard(iVar, ref global.cxWizard);
                dBase.dbGetRack(iVar, ref global.cxRack);
                dBase.dbGetAlgorithm(iVar, ref global.cxStep);
				dBase.dbGetHolidays(iVar, ref global.cxHoliday);
                dBase.dbGetScada(iVar, ref global.cxScada);
				dBase.dbGetDeadbands(iVar, ref global.cxDeadband);
				dBase.dbGetAnalogs(iVar, ref global.cxAnalog);
				dBase.dbGetBinaries(iVar, ref global.cxBinary);
				// Colors are reset before the new comparison, so red marks from an earlier
				// comparison are not carried over.
				zNormalForeColors ();
				// Each bit of the returned mask stands for one differing section. For example,
				// nVar 6 (2|4) lists Electrical and Timing, and 0 means the images match.
				int nVar = global.zCompareImage(lxID, lxElectrical, lxTiming, lxRack,
										lxWizard, lxStep, lxHoliday, lxScada, 
										lxDeadband, lxAnalog, lxBinary);
				string sMessage = "VAr-Min images differ in:";
				if (nVar == 0)
					sMessage = "VAr-Min images match";
				else
				{
					if ((nVar & 1) != 0)
						sMessage += "\n  ID";
					if ((nVar & 2) != 0)
						sMessage += "\n  Electrical";
					if ((nVar & 4) != 0)
						sMessage += "\n  Timing";
					if ((nVar & 8) != 0)
						sMessage += "\n  Rack";
					if ((nVar & 16) != 0)
						sMessage += "\n  Wizard";
					if ((nVar & CMP_ALGORITM) != 0)
						sMessage += "\n  Algorithm";
					if ((nVar & CMP_HOLIDAY) != 0)
						sMessage += "\n  Holidays";
				}
				MessageBox.Show(sMessage, "Image Comparison");
				//******************************
				// Electrical
				if ((global.cmpElectrical & 1) != 0)
					flxElectrical.Rows[1].StyleNew.ForeColor = Color.Red;
				if ((global.cmpElectrical & 2) != 0)
					flxElectrical.Rows[2].StyleNew.ForeColor = Color.Red;
				if ((global.cmpElectrical & 4) != 0)
					flxElectrical.Rows[3].StyleNew.ForeColor = Color.Red;
				if ((global.cmpElectrical & 1024) != 0)
					flxElectrical.Rows[4].StyleNew.ForeColor = Color.Red;
				// Several masks test more than one bit, and any one of them marks the row: 40 is
				// 32|8, 80 is 64|16, 144 is 128|16 and 520 is 512|8.
				if ((global.cmpElectrical & 40) != 0)
					flxElectrical.Rows[5].StyleNew.ForeColor = Color.Red;
				if ((global.cmpElectrical & 80) != 0)
					flxElectrical.Rows[6].StyleNew.ForeColor = Color.Red;
				if ((global.cmpElectrical & 144) != 0)
					flxElectrical.Rows[7].StyleNew.ForeColor = Color.Red;
				if ((global.cmpElectrical & 256) != 0)
					flxElectrical.Rows[8].StyleNew.ForeColor = Color.Red;
				if ((global.cmpElectrical & 520) != 0)
					flxElectrical.Rows[9].StyleNew.ForeColor = Color.Red;
				// This picks the Delta-V Learning row by the same rule zStuffElectrical uses to
				// place it.
				if ((global.cmpElectrical & 2048) != 0)
					flxElectrical.Rows[vt2This() ? 4 : (lxElectrical.nosensor ? 5 : FUSE)].StyleNew.ForeColor = Color.Red;

				// Timing
				if ((global.cmpTiming & 64) != 0)
					flxTiming.Rows[1].StyleNew.ForeColor = Color.Red;
				if ((global.cmpTiming & 1024) != 0)
					flxTiming.Rows[2].StyleNew.ForeColor = Color.Red;
				if ((global.cmpTiming & 128) != 0)
					flxTiming.Rows[3].StyleNew.ForeColor = Color.Red;
				if ((global.cmpTiming & 2048) != 0)
					flxTiming.Rows[4].StyleNew.ForeColor = Color.Red;
				if ((global.cmpTiming & 256) != 0)
					flxTiming.Rows[5].StyleNew.ForeColor = Color.Red;
				if ((global.cmpTiming & 512) != 0)
					flxTiming.Rows[6].StyleNew.ForeColor = Color.Red;
				// Bit 32 marks both row 7 and row 8, which in the non-vt2 layout are Switch Type
				// and Switch Energize Time.
				if ((global.cmpTiming & 32) != 0)
					flxTiming.Rows[7].StyleNew.ForeColor = Color.Red;
				if ((global.cmpTiming & 32) != 0)
					flxTiming.Rows[8].StyleNew.ForeColor = Color.Red;
				if ((global.cmpTiming & 1) != 0)
					flxTiming.Rows[9].StyleNew.ForeColor = Color.Red;
				if ((global.cmpTiming & 4) != 0)
					flxTiming.Rows[FUSE].StyleNew.ForeColor = Color.Red;
				if ((global.cmpTiming & 8) != 0)
					flxTiming.Rows[MAX_DNP_BINARY_1].StyleNew.ForeColor = Color.Red;
				if ((global.cmpTiming & 16) != 0)
					flxTiming.Rows[MAX_DNP_BINARY].StyleNew.ForeColor = Color.Red;
				if ((global.cmpTiming & 2) != 0) // Return to Auto
					flxTiming.Rows[NUM_DEADBAND_0].StyleNew.ForeColor = Color.Red;
				if ((global.cmpTiming & 4096) != 0) // Inside Temperature Lag (1.58)
					flxTiming.Rows[flxTiming.Rows.Count - 1].StyleNew.ForeColor = Color.Red;

				//******************************
				// Wizard
				if ((global.cmpWizard & 2048) != 0) // Unit location
					flxWizard.Rows[1].StyleNew.ForeColor = Color.Red;
				if ((global.cmpWizard & 1024) != 0) // Line Number
					flxWizard.Rows[2].StyleNew.ForeColor = Color.Red;
				if ((global.cmpWizard & 1) != 0) // Application Type
					flxWizard.Rows[3].StyleNew.ForeColor = Color.Red;
				if ((global.cmpWizard & 2) != 0) // On|Off|Scada|Remote
					flxWizard.Rows[4].StyleNew.ForeColor = Color.Red;
				// i is the first row for the voltage pair tested at the end of this section. It
				// starts at 7 and becomes 9 when Time & Temp fills rows 7 and 8.
				int i = 7;
				// The application type shown in row 3 decides which comparison bits belong to rows
				// 5 and 6.
				if (Convert.ToString(flxWizard[3, 1]) == "kVAr")
				{
					if ((global.cmpWizard & 16) != 0) // Desired KVar
						flxWizard.Rows[5].StyleNew.ForeColor = Color.Red;
					if ((global.cmpWizard & 32) != 0) // Max delta KVar
						flxWizard.Rows[6].StyleNew.ForeColor = Color.Red;
				}
				else if (Convert.ToString(flxWizard[3, 1]) == "Voltage")
				{
					if ((global.cmpWizard & 8) != 0) // Desired Voltage
						flxWizard.Rows[5].StyleNew.ForeColor = Color.Red;
					if ((global.cmpWizard & 4) != 0) // Max delta Volt
						flxWizard.Rows[6].StyleNew.ForeColor = Color.Red;
				}
				else if (Convert.ToString(flxWizard[3, 1]).Contains("Time"))
				{
					if ((global.cmpWizard & 64) != 0) // Desired Time
						flxWizard.Rows[5].StyleNew.ForeColor = Color.Red;
					if ((global.cmpWizard & 128) != 0) // Max Time Delta
						flxWizard.Rows[6].StyleNew.ForeColor = Color.Red;
				}
				else if (Convert.ToString(flxWizard[3, 1]) == "Temperature")
				{
					if ((global.cmpWizard & 256) != 0) // Desired Temperature
						flxWizard.Rows[5].StyleNew.ForeColor = Color.Red;
					if ((global.cmpWizard & 512) != 0) // Max Temperature Delta
						flxWizard.Rows[6].StyleNew.ForeColor = Color.Red;
				}
				// "Time & Temp" also contains "Time", so the chain above has already used its time
				// bits for rows 5 and 6. This block adds the temperature bits on rows 7 and 8.
				if (Convert.ToString(flxWizard[3, 1]) == "Time & Temp")
				{
					if ((global.cmpWizard & 256) != 0) // Desired Temperature
						flxWizard.Rows[7].StyleNew.ForeColor = Color.Red;
					if ((global.cmpWizard & 512) != 0) // Max Temperature Delta
						flxWizard.Rows[8].StyleNew.ForeColor = Color.Red;
					i = 9;
				}
				// With a control mode containing "Volt", voltage bits 8 and 4 mark rows i and i+1,
				// e.g. rows 9 and 10 after Time & Temp.
				if (Convert.ToString (flxWizard[4,1]).Contains("Volt"))
				{
					if ((global.cmpWizard & 8) != 0)
						flxWizard.Rows[i].StyleNew.ForeColor = Color.Red;
					++i;
					if ((global.cmpWizard & 4) != 0)
						flxWizard.Rows[i].StyleNew.ForeColor = Color.Red;
				}

				//******************************
				// Rack
				if ((global.cmpRack & 4) != 0) // Switch Sense
					flxRack.Rows[1].StyleNew.ForeColor = Color.Red;
				if ((global.cmpRack & 8) != 0) // Neutral Sense
					flxRack.Rows[2].StyleNew.ForeColor = Color.Red;
				if ((global.cmpRack & 1) != 0) // HV/LV Neutral Ratio
					flxRack.Rows[3].StyleNew.ForeColor = Color.Red;
				if ((global.cmpRack & 2) != 0) // Neutral Threshold
					flxRack.Rows[4].StyleNew.ForeColor = Color.Red;

				//******************************
				// Algorithm
				for (int s = 0; s < 2; ++s)
				{
					i = 1;
					for (int r = 0; r < 10; ++r)
					{
						if ((global.cmpAlgorithm[s] & i) != 0)
						{
							if (s == 0)
							{
								if (r % 2 == 0)
									flxAlgorithm.SetCellStyle (r + 1, s + 1, flxAlgorithm.Styles["CustomStyle7"]);
								else
									flxAlgorithm.SetCellStyle (r + 1, s + 1, flxAlgorithm.Styles["CustomStyle5"]);
							}
							else
							{
								if (r % 2 == 0)
									flxAlgorithm.SetCellStyle (r + 1, s + 1, flxAlgorithm.Styles["CustomStyle8"]);
								else
									flxAlgorithm.SetCellStyle (r + 1, s + 1, flxAlgorithm.Styles["CustomStyle6"]);
							}
						}
						i *= 2;
					}
				}
			}
			else
				MessageBox.Show("Invalid Unit ID: " + global.cxID.id, "Configuration Comparison");
		} // Image Comparison
	}
}
