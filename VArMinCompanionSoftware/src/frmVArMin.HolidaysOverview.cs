/*
 * Moves configuration data between the device structures (lxHoliday, lxElectrical, lxTiming,
 * lxStep and others) and the form's FlexGrid controls, and handles the holiday grid's insert,
 * delete and edit events. zOverViewLoad picks the data source from id_xfer: a positive value reads
 * a saved unit from the database, a negative value creates a new unit with defaults, and zero
 * copies from the connected VAr-Min. After the lx structures are filled, the zPopulate methods and
 * zShowHolidaysValues render them, so loading must come before populating. Holiday state is shared
 * through holidayCount, which both zShowHolidaysValues and zCarbonHolidaysValues set, and through
 * holidaysModified, which every grid change sets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static VAr_Min_Companion_Software.@global;

namespace VAr_Min_Companion_Software
{
    public partial class frmVArMin : Form, Infrastructure.IDpiAwareLayout
    {
        //============================================================================
        //============================================================================
        void zHolidaysLoad()
        {
            // allow user to add, delete or modify holidays
            zShowHolidaysValues();
        }
        //==============================================================================
        //==============================================================================
        void zShowHolidaysValues()
        {
            // load holiday data into form
            int ndx = 0;
            // stuff flex buffer with holiday strings

            for (; ndx < 50; ndx++)
            {
                // A month of 0 ends the list, so the first empty slot stops the copy and any
                // entries after it are not shown; at most 50 holidays fit.
                if (lxHoliday[ndx].month == 0) { break; }

                // Holiday ndx goes to grid row ndx+1, so rows 1 through 50 are written and row 0
                // is left alone; column 0 gets a 1-based sequence number.
                flxDates[ndx + 1, 0] = ndx + 1;
                flxDates[ndx + 1, 1] = lxHoliday[ndx].month;
                flxDates[ndx + 1, 2] = lxHoliday[ndx].day;
                // Years are stored as an offset from 2000, so a stored 24 is shown as 2024.
                flxDates[ndx + 1, 3] = lxHoliday[ndx].year + 2000;
                flxDates[ndx + 1, 4] = lxHoliday[ndx].dow;
            }
            // holidayCount is the number of entries before the first month of 0.
            holidayCount = ndx;
            // Blanks the unused rows so values left from an earlier display disappear, while
            // column 0 keeps its numbering.
            for (ndx = holidayCount; ndx < 50; ndx++)
            {
                flxDates[ndx + 1, 0] = ndx + 1;
                flxDates[ndx + 1, 1] = null;
                flxDates[ndx + 1, 2] = null;
                flxDates[ndx + 1, 3] = null;
                flxDates[ndx + 1, 4] = null;
            }
        }


        /// <summary>
        /// Reverse of zShowHolidaysValues: reads the grid back into lxHoliday and recounts
        /// holidayCount.
        /// </summary>
        void zCarbonHolidaysValues()
        {
            // extract holiday data from form
            int ndx = 0;

            for (; ndx < 50; ndx++)
            {
                // Only the month cell is checked, so the first row with an empty month ends the
                // list and later rows are ignored.
                if (flxDates[ndx + 1, 1] == null) { break; }
                lxHoliday[ndx].month = Convert.ToInt32(flxDates[ndx + 1, 1]);
                lxHoliday[ndx].day = Convert.ToInt32(flxDates[ndx + 1, 2]);
                lxHoliday[ndx].year = Convert.ToInt32(flxDates[ndx + 1, 3]);
                // Four-digit years become offsets, so 2024 is stored as 24; a year typed as 24
                // passes through unchanged.
                if (lxHoliday[ndx].year > 2000) { lxHoliday[ndx].year -= 2000; }
                lxHoliday[ndx].dow = Convert.ToInt32(flxDates[ndx + 1, 4]);
            }
            holidayCount = ndx;
            // Zeroes every unused slot so the month == 0 end marker holds the next time
            // zShowHolidaysValues reads the array.
            for (ndx = holidayCount; ndx < 50; ndx++)
            {
                lxHoliday[ndx].month = 0;
                lxHoliday[ndx].day = 0;
                lxHoliday[ndx].year = 0;
                lxHoliday[ndx].dow = 0;
            }
        }

        void butInsertHoliday_Click(object sender, EventArgs e)
        {
            // Shifts columns 1 to 4 down one row, from the selected row to the bottom, working
            // bottom-up so no row is overwritten before it is copied. The old row 50 takes row
            // 49's values, and the selected row keeps its values as a copy for the user to edit.
            for (int n = 49; n >= flxDates.Row; n--)
            {
                for (int m = 1; m < 5; m++)
                    flxDates[n + 1, m] = flxDates[n, m];
            }

            // Only the grid changes here; lxHoliday is rewritten from the grid by
            // zCarbonHolidaysValues.
            holidaysModified = true;
        }

        void butDeleteHoliday_Click(object sender, EventArgs e)
        {
            // Each row from the selected one to row 49 takes columns 1 to 4 of the row below,
            // which overwrites the selected row.
            for (int n = flxDates.Row; n < 50; n++)
            {
                for (int m = 1; m < 5; m++)
                    flxDates[n, m] = flxDates[n + 1, m];
            }
            holidaysModified = true;
        }

        void flxDates_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // flag changes for update
            holidaysModified = true;
        }
        //--------------------------------------------------------------
        void zShowPasscode(bool flg)
        {
            // When passOK fails the passcode controls stay hidden whatever the caller asked for.
            if (!passOK())
            {
                flg = false;
            }
            lblPasscode.Visible = flg;
            txtPasscode.Visible = flg;
        }
        //------------------------------------------------------------------
        public void updateWindowText()
        {
            // VX1 is the default; dt1This is checked last, so it wins if both checks are true.
            string model = "VX1";
            if (vt2This()) { model = "VT2"; }
            if (dt1This()) { model = "DT1"; }
            Text = "Connected VAr-Min " + model + ": ID " + lxID.id;
        }
        //------------------------------------------------------------------
        void zOverViewLoad()
        {
            string tailStr = "";
            int primaryKVprecision = 1;
            int secondaryVprecision = 1;
            butRefresh.Visible = false;
            double test = dBase.dbGetVArMinVersion(id_xfer);
            // A version of 0 or less from the database leaves the current lxID.version in place.
            if (test > 0) //prevent old setting from overwriting the new
            {
                lxID.version = test;
            }
            string model = "VX1";
            if (vt2This()) { model = "VT2"; }
            if (dt1This()) { model = "DT1"; }
            if (id_xfer > 0) //loaded previously and requesting changes back to db
            {
                zShowPasscode(false);
                id = id_xfer;
                butSendID.Text = "Save";
                lxID.id = Convert.ToString(id);
                // The child-table reads below use the unit key returned for id, while
                // dbGetVArMinInfo still takes id itself.
                int unitID = dBase.dbGetVArMinID(id);
                // "New Unit" is a placeholder that tailStr replaces when the unit is found.
                tss3.Text = "New Unit";
                if (unitID > 0)
                {
                    dBase.dbGetElectrical(unitID, ref lxElectrical);
                    dBase.dbGetTiming(unitID, ref lxTiming);
                    dBase.dbGetWizard(unitID, ref lxWizard);
                    dBase.dbGetRack(unitID, ref lxRack);
                    dBase.dbGetAlgorithm(unitID, ref lxStep);
                    dBase.dbGetHolidays(unitID, ref lxHoliday);
                    // Both the SCADA info read and the SCADA read fill the same lxScada.
                    dBase.dbGetScadaInfo(unitID, ref lxScada);
                    dBase.dbGetScada(unitID, ref lxScada);
                    dBase.dbGetDeadbands(unitID, ref lxDeadband);
                    dBase.dbGetAnalogs(unitID, ref lxAnalog);
                    dBase.dbGetBinaries(unitID, ref lxBinary);
                    dBase.dbGetVArMinInfo(id, ref primaryKVprecision, ref secondaryVprecision, ref tailStr);
                    Text = "Database VAr-Min " + model + ": ID " + id.ToString();
                    tss3.Text = tailStr;
                    lblVersion.Text = "Database Configuration Firmware Version: " + lxID.version.ToString();
                }
                else
                {
                    // On an unknown ID the lx structures keep their earlier contents, and the
                    // populate calls below still run on them.
                    MessageBox.Show("Invalid Unit ID: " + id_xfer.ToString(), "Overview Load");
                }
            }
            else if (id_xfer < 0) // new
            {
                zShowPasscode(false);
                // New IDs start at 1000 and take the first one not in the database; if 1000 and
                // 1001 exist, the new unit gets 1002.
                id = 1000;
                while (dBase.dbVArMinExits(id)) { id++; }
                lxID.id = Convert.ToString(id);
                Text = "New VAr-Min " + model + ": ID " + lxID.id;
                zLoadDefaults();
                lblVersion.Text = "New Configuration Firmware Version: " + lxID.version.ToString();
            }
            else // Connected
            {
                zShowPasscode(true);
                butRefresh.Visible = true;
                // All the device structures are refreshed from the connected unit before the
                // title, ID and version are read from lxID.
                zCopyFromVArMin(ref lxID, ref lxElectrical, ref lxTiming, ref lxRack, ref lxWizard, ref lxStep, ref lxHoliday, ref lxScada, ref lxDeadband, ref lxAnalog, ref lxBinary);
                // The title takes the model from the device values just copied in.
                updateWindowText();
                // The ID comes from the device's string, and Convert.ToInt32 throws if it is not
                // numeric.
                id = Convert.ToInt32(lxID.id);
                dBase.dbGetVArMinInfo(id, ref primaryKVprecision, ref secondaryVprecision, ref tailStr);
                tss3.Text = tailStr;
                lblVersion.Text = "Connected VAr-Min Firmware Version: " + lxID.version.ToString();
            }
            zCheckBS(ref nudChangeTo, lxID.id, "Overview", "Unit ID", "1", 1);
            zPopulateElectrical();
            zPopulateTiming();
            zPopulateWizard();
            zPopulateAlgorithm();
            zPopulateRack();
            zPopulateScada();
            // zShowHolidaysValues sets holidayCount, which the label uses, so it must run before
            // the switch; 3 becomes "3 Holidays listed".
            zShowHolidaysValues();
            lblHolidays.Text = Convert.ToString(holidayCount);
            switch (holidayCount)
            {
                case 0:
                    lblHolidays.Text = "No Holidays listed";
                    break;
                case 1:
                    lblHolidays.Text += " Holiday listed";
                    break;
                default:
                    lblHolidays.Text += " Holidays listed";
                    break;
            }
            zLoadVArMins();
            zSetDatabaseButtons();
            communicate.zReadPasscode(false);
            txtPasscode.Text = communicate.passcode.ToString();
        }

        void zPopulateScada()
        {
            zShowScadaPage();
        }

        void zPopulateElectrical()
        {
            zStuffElectrical();
            string tempStr1 = "";
            string tempStr2 = "";
            // Primary is shown divided by 1000, so 12470 is displayed as 12.47.
            flxElectrical[1, 1] = Convert.ToString(Convert.ToDouble(lxElectrical.primary) / 1000);
            flxElectrical[2, 1] = Convert.ToString(lxElectrical.secondary);
            flxElectrical[3, 1] = Convert.ToString(lxElectrical.frequency);

            int ndx = 4;
            // VT2 units show only rows 1 to 3 of the electrical grid.
            if (!vt2This())
            {
                if (lxElectrical.nosensor)
                {// no sensor option...restrict display to only these
                    // No-sensor mode cuts the grid to 7 rows (header plus rows 1 to 6), and the
                    // height is reset to rows times the default row size plus 6 pixels.
                    flxElectrical.Rows.Count = 7;
                    flxElectrical[4, 1] = "No";
                    flxElectrical[4, 2] = "Sensor";
                    if (lxElectrical.learn) { tempStr1 = "Yes"; }
                    else { tempStr1 = "No"; }
                    flxElectrical[5, 1] = tempStr1;
                    flxElectrical[5, 2] = "";
                    flxElectrical[6, 1] = lxElectrical.thd_thresh.ToString("0.0");
                    flxElectrical.Height = flxElectrical.Rows.Count * flxElectrical.Rows.DefaultSize + 6;
                }
                else
                {// current sensor options
                    // Grows the grid to at least MAX_DNP_BINARY rows but never shrinks it, which
                    // undoes an earlier no-sensor cut.
                    if (flxElectrical.Rows.Count < MAX_DNP_BINARY)
                        flxElectrical.Rows.Count = MAX_DNP_BINARY;

                    tempStr2 = "Polarity";
                    // A powerFlow of 1 shows Standard and -1 shows Reversed; any other value shows
                    // "Auto Correct" across the two columns of row 5.
                    switch (lxElectrical.powerFlow)
                    {
                        case 1:
                            tempStr1 = "Standard";
                            break;
                        case -1:
                            tempStr1 = "Reversed";
                            break;
                        default:
                            tempStr1 = "Auto";
                            tempStr2 = "Correct";
                            break;
                    }
                    flxElectrical[5, 1] = tempStr1;
                    flxElectrical[5, 2] = tempStr2;

                    if (lxElectrical.sensor)
                    {// sensor option
                        // lpcs codes 1 to 3 pick a named sensor model; any other code shows
                        // "Generic Sensor".
                        switch (lxElectrical.lpcs)
                        {
                            case 1:
                                tempStr1 = "Lindsey";
                                tempStr2 = "Multi-Core";
                                break;
                            case 2:
                                tempStr1 = "FisherPierce";
                                tempStr2 = "1301 x7A";
                                break;
                            case 3:
                                tempStr1 = "FisherPierce";
                                tempStr2 = "1301 x1A";
                                break;
 
                            default:
                                tempStr1 = "Generic";
                                tempStr2 = "Sensor";
                                break;
                        }
                        flxElectrical[4, 1] = tempStr1;
                        flxElectrical[4, 2] = tempStr2;
                        flxElectrical[6, 1] = Convert.ToString(lxElectrical.lpcsMaxCur);
                        flxElectrical[7, 1] = Convert.ToString(lxElectrical.lpcsAmps_Volt);
                        if (lxElectrical.harmonicComp) { tempStr1 = "Yes"; }
                        else { tempStr1 = "No"; }
                        flxElectrical[ 9, 1] = tempStr1;
                    }
                    else
                    {   // ct option
                        flxElectrical[4, 1] = "CT";
                        flxElectrical[4, 2] = "";
                        // The maximum current is the ratio times the CT secondary setting times
                        // 1.2; a ratio of 200 with a 5 A setting gives 1200.
                        flxElectrical[6, 1] = Convert.ToString(lxElectrical.ctRatio * Properties.Settings.Default.CT_To * 1.2);

                        if (Properties.Settings.Default.CT_To == 5) // set to 5 amp
                        {// ct rating called out as 1000:5
                            // With a 5 A secondary the ratio is shown as primary amps, so a ratio
                            // of 200 displays as "1000 to 5".
                            flxElectrical[7, 1] = Convert.ToString(lxElectrical.ctRatio * 5);
                            flxElectrical[7, 2] = "to 5";
                        }
                        else
                        {// ct rating called out as 1000:1
                            flxElectrical[7, 1] = Convert.ToString(lxElectrical.ctRatio);
                            flxElectrical[7, 2] = "to 1";
                        }
                        flxElectrical[9, 1] = "N/A";
                    }
                    flxElectrical[8, 1] = Convert.ToString(lxElectrical.phaseShift);
                    // The learn row sits at index FUSE, and the THD threshold goes in the next row
                    // only when fallbackOK allows it.
                    ndx = FUSE;
                    if (lxElectrical.learn) { tempStr1 = "Yes"; }
                    else { tempStr1 = "No"; }
                    flxElectrical[ndx, 1] = tempStr1;
                    if (fallbackOK())
                    {
                        ndx++;
                        flxElectrical[ndx, 1] = lxElectrical.thd_thresh.ToString("0.0");
                    }
                }
            }
            Helper.C1FlexGrid_fix(flxElectrical, Font);
        }

        void zPopulateTiming()
        {
            zStuffTiming();
            // Starts at 5 for VT2, which has no trip-delay rows; otherwise the two trip rows push
            // the rest down to start at 7.
            int ndx = 5; // for xx2 version
            flxTiming[1, 1] = Convert.ToString(lxTiming.dlyClose);
            flxTiming[2, 1] = Convert.ToString(lxTiming.dlyCloseMult);
            flxTiming[3, 1] = Convert.ToString(lxTiming.dlyOpen);
            flxTiming[4, 1] = Convert.ToString(lxTiming.dlyOpenMult);
            if (!vt2This())
            {
                flxTiming[5, 1] = Convert.ToString(lxTiming.dlyTripVolt);
                flxTiming[6, 1] = Convert.ToString(lxTiming.dlyTripFreq);
                ndx = 7;
            }
            // swOperate 2 shows Solenoid and 7 shows Motorized; the next row then shows the raw
            // code.
            switch (lxTiming.swOperate)
            {
                case 2:
                    flxTiming[ndx++, 1] = "Solenoid";
                    break;
                case 7:
                    flxTiming[ndx++, 1] = "Motorized";
                    break;
                default:
                    flxTiming[ndx++, 1] = "Generic";
                    break;
            }
            flxTiming[ndx++, 1] = Convert.ToString(lxTiming.swOperate);
            // The discharge inhibit flag is shown as 10 when set and 5 when clear.
            if (lxTiming.disChargeInhib) { flxTiming[ndx++, 1] = "10"; }
            else { flxTiming[ndx++, 1] = "5"; }
            if (lxTiming.antiOscInhib) { flxTiming[ndx++, 1] = "Yes"; }
            else { flxTiming[ndx++, 1] = "No"; }
            // antiOscTime is shown divided by 60, so 300 displays as 5.
            flxTiming[ndx++, 1] = Convert.ToString(lxTiming.antiOscTime / 60);
            flxTiming[ndx++, 1] = Convert.ToString(lxTiming.antiOscMax);
            if (lxTiming.returnToAuto) { flxTiming[ndx++, 1] = "Yes"; }
            else { flxTiming[ndx++, 1] = "No"; }
            // The fallback row is optional, so tempLag lands one row lower when fallbackOK is
            // true.
            if (fallbackOK())
            {
                flxTiming[ndx++, 1] = Convert.ToString(lxTiming.fallBack);
            }
            flxTiming[ndx, 1] = Convert.ToString(lxTiming.tempLag);
            Helper.C1FlexGrid_fix(flxTiming, Font);
        }
 
        void zPopulateAlgorithm()
        {
            // add column headings as step numbers
            bool gotNoSensor = false;
            C1.Win.C1FlexGrid.CellStyle csRed = flxAlgorithm.Styles.Add("cs1");
            C1.Win.C1FlexGrid.CellStyle csBlack = flxAlgorithm.Styles.Add("cs2");
            csRed.ForeColor = Color.Red;
            csBlack.ForeColor = Color.Black;

            // Column 0 numbers the steps from 0 to FUSE-1 in rows 1 through FUSE.
            for (int n = 0; n < FUSE; n++)
                flxAlgorithm[n + 1, 0] = n;

            // step through switching functions
            for (int n = 0; n < 2; n++)
            {
                for (int m = 0; m < FUSE; m++)
                {
                    // Builds the text for function n (grid column n+1) at step m (grid row m+1).
                    string tempStr = zBuildStep(n, m, lxStep);
                    flxAlgorithm[m + 1, n + 1] = tempStr;
                    if (tempStr.Length > 4)
                    {
                        tempStr = tempStr.Substring(0, 4);
                        // Steps that start with a current-based quantity ("kVAr", "Cur " or "kW
                        // ", matched on their first four characters) are drawn red in no-sensor
                        // mode and black otherwise.
                        if (tempStr == "kVAr" || tempStr == "Cur " || tempStr == "kW  ")
                        {
                            if (lxElectrical.nosensor)
                            {
                                flxAlgorithm.SetCellStyle(m + 1, n + 1, csRed);
                                gotNoSensor = true;
                            }
                            else
                                flxAlgorithm.SetCellStyle(m + 1, n + 1, csBlack);
                        }
                    }
                }
            }
            // The tooltip explaining the red cells appears only when at least one was marked;
            // otherwise it is cleared.
            if (gotNoSensor)
            { tipAlgorithm.SetToolTip(flxAlgorithm, "Red indicates an invalid parameter when 'No Current Sensor' is selected."); }
            else
            { tipAlgorithm.SetToolTip(flxAlgorithm, null); }
            Helper.C1FlexGrid_fix(flxAlgorithm, Font);
            // Removing the handler before adding it keeps repeated loads from attaching it more
            // than once.
            flxAlgorithm.SizeChanged -= new EventHandler(flxAlgorithm_SizeChanged);
            flxAlgorithm.SizeChanged += new EventHandler(flxAlgorithm_SizeChanged);
            // The columns are equalized after the grid is refilled and its font is set.
            EqualizeFlxAlgorithmColumns();
        }
 
    }
}
