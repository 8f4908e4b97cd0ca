/*
 * Loads one VAr-Min unit's configuration into the form's grids and keeps the holiday list in step
 * with its grid. zOverViewLoad picks the source from global.id_xfer: a positive value reads a
 * saved unit from the database, a negative value creates a new unit with the first free ID and
 * defaults, and zero copies from the connected unit. It then calls the zPopulate methods, which
 * render the shared lx fields into flxElectrical, flxTiming, flxWizard and flxAlgorithm, so those
 * fields must be filled first. The holiday routines copy the 50-slot lxHoliday array to and from
 * flxDates, and the insert, delete and edit handlers set holidaysModified.
 */
using C1.Win.C1FlexGrid;
using System;
using System.Windows.Forms;
namespace VAr_Min_Companion_Software
{
    public partial class frmVArMin : Form
    {
        private const int DOW = 8;
        /// <summary>
        /// Used both as the Electrical grid row that holds the learn setting and as the number of
        /// algorithm steps shown for each mode.
        /// </summary>
        private const int FUSE = 10;
        private C1FlexGrid flxWizard;
        private Label lblHolidays;
        private C1FlexGrid flxAlgorithm;
        private C1FlexGrid flxElectrical;
        private C1FlexGrid flxTiming;
        private C1FlexGrid flxDates;
        private Button butSendID;
        private Button butRefresh;
        private Label lblPasscode;
        private TextBox txtPasscode;
        private NumericUpDown nudChangeTo;
        private ToolTip tipAlgorithm;
        private Label lblVersion;

        private global.hID lxID;
        private global.hElectrical lxElectrical;
        private global.hTiming lxTiming;
        private global.hRack lxRack;
        private global.hWizard lxWizard;
        private global.hScada lxScada;
        /// <summary>
        /// Set true by the insert and delete buttons and by any cell edit in flxDates.
        /// </summary>
        private bool holidaysModified;
        /// <summary>
        /// Count of leading filled holiday slots, recomputed by zShowHolidaysValues and
        /// zCarbonHolidaysValues and shown in lblHolidays.
        /// </summary>
        private int holidayCount;
        /// <summary>
        /// Indexed 0 to 49 here; a slot whose month is 0 ends the list.
        /// </summary>
        private global.hHoliday[] lxHoliday;
        /// <summary>
        /// Read through global.zBuildStep with a mode of 0 or 1 and a step of 0 to 9.
        /// </summary>
        private int[,,] lxStep;
        private double[] lxDeadband;
        private int[] lxAnalog;
        private int[] lxBinary;
        private int id;

        private void zHolidaysLoad()
        {
            zShowHolidaysValues();
        }

        /// <summary>
        /// Writes slot k to grid row k + 1, so flxDates needs at least 51 rows. Years are held as
        /// an offset and shown with 2000 added, so 24 is shown as 2024.
        /// </summary>
        private void zShowHolidaysValues()
        {
            int i;
            for (i = 0; i < 50; i++)
            {
                if (lxHoliday[i].month == 0) break;
                flxDates[i + 1, 0] = (i + 1);
                flxDates[i + 1, 1] = lxHoliday[i].month;
                flxDates[i + 1, 2] = lxHoliday[i].day;
                flxDates[i + 1, 3] = lxHoliday[i].year + 2000;
                flxDates[i + 1, 4] = lxHoliday[i].dow;
            }
            // The loop index where copying stopped becomes the count, e.g. three filled slots
            // followed by a zero month give 3, and a full array gives 50.
            holidayCount = i;
            // Clears the data columns of every row after the list but keeps numbering column 0, so
            // all 50 rows stay labelled.
            for (i = holidayCount; i < 50; i++)
            {
                flxDates[i + 1, 0] = i + 1;
                flxDates[i + 1, 1] = null;
                flxDates[i + 1, 2] = null;
                flxDates[i + 1, 3] = null;
                flxDates[i + 1, 4] = null;
            }
        }

        /// <summary>
        /// Does the reverse of zShowHolidaysValues, reading grid rows back into lxHoliday until the
        /// first empty month cell.
        /// </summary>
        private void zCarbonHolidaysValues()
        {
            int i;
            for (i = 0; i < 50; i++)
            {
                // An empty month cell ends the list even if later rows still hold dates.
                if (flxDates[i + 1, 1] == null) break;
                lxHoliday[i].month = Convert.ToInt32(flxDates[i + 1, 1]);
                lxHoliday[i].day = Convert.ToInt32(flxDates[i + 1, 2]);
                lxHoliday[i].year = Convert.ToInt32(flxDates[i + 1, 3]);
                // Turns a four-digit year back into an offset, so 2024 becomes 24 while 24 stays
                // 24; a year of exactly 2000 is kept as 2000.
                if (lxHoliday[i].year > 2000) lxHoliday[i].year -= 2000;
                lxHoliday[i].dow = Convert.ToInt32(flxDates[i + 1, 4]);
            }
            holidayCount = i;
            // Zeroing the remaining slots leaves month 0 as the end marker that
            // zShowHolidaysValues stops on.
            for (i = holidayCount; i < 50; i++)
            {
                lxHoliday[i].month = 0;
                lxHoliday[i].day = 0;
                lxHoliday[i].year = 0;
                lxHoliday[i].dow = 0;
            }
        }

        private void butInsertHoliday_Click(object sender, EventArgs e)
        {
            int j;
            // Runs bottom-up from row 49 into row 50 so that each row is copied before it is
            // overwritten. The selected row keeps its values and now also appears in the row
            // below, and the old row 50 is lost.
            for (int i = 49; i >= flxDates.Row; i--)
            {
                for (j = 1; j < 5; j++) flxDates[(i + 1), j] = flxDates[i, j];
            }
            holidaysModified = true;
        }

        private void butDeleteHoliday_Click(object sender, EventArgs e)
        {
            int j;
            // Runs top-down so that each row is read before it is overwritten; row 50 itself is
            // left as it was.
            for (int i = flxDates.Row; i < 50; i++)
            {
                for (j = 1; j < 5; j++) flxDates[i, j] = flxDates[(i + 1), j];
            }
            holidaysModified = true;
        }

        private void flxDates_AfterEdit(object sender, RowColEventArgs e)
        {
            holidaysModified = true;
        }

        private void zShowPasscode(bool flg)
        {
            // The passcode controls appear only when the caller asks for them and global.passOK()
            // returns true.
            if (!global.passOK()) flg = false;
            lblPasscode.Visible = flg;
            txtPasscode.Visible = flg;
        }


        /// <summary>
        /// Update Window Text
        /// </summary>
        public void updateWindowText()
        {
            // dt1This is checked last, so DT1 wins if both tests are true; VX1 is used when
            // neither is.
            string strUnitType = "VX1";
            if (vt2This())
                strUnitType = "VT2";
            if (dt1This())
                strUnitType = "DT1";

            this.Text = "Connected VAr-Min " + strUnitType + ": ID " + lxID.id;
        }
        private void zOverViewLoad()
        {
            string sUnitType = "";
            int mac = 1;
            int variant = 1;
            butRefresh.Visible = false;
            // A database version is applied only when positive. In the connected branch lxID is
            // then overwritten by the unit's own data.
            double version = dBase.dbGetVArMinVersion(global.id_xfer);
            if (version > 0) lxID.version = version;
            // Computed before branching. The connected branch checks vt2This again after copying,
            // and there only VT2 can replace this label.
            string strUnitType = "VX1";
            if (vt2This())
                strUnitType = "VT2";
            if (dt1This())
                strUnitType = "DT1";
            if (global.id_xfer > 0) //Database unit
            {
                zShowPasscode(false);
                id = global.id_xfer;
                butSendID.Text = "Save";
                lxID.id = Convert.ToString(id);
                // The unit ID is mapped to an internal key that every dbGet call uses. If it is
                // not positive an error is shown, but the method still goes on to populate the
                // grids from whatever the lx fields hold.
                int adbid = dBase.dbGetVArMinID(id);
                // Stays "New Unit" unless a database record is found and its unit type replaces
                // it.
                global.tss3.Text = "New Unit";
                if (adbid > 0)
                {
                    dBase.dbGetElectrical(adbid, ref lxElectrical);
                    dBase.dbGetTiming(adbid, ref lxTiming);
                    dBase.dbGetWizard(adbid, ref lxWizard);
                    dBase.dbGetRack(adbid, ref lxRack);
                    dBase.dbGetAlgorithm(adbid, ref lxStep);
                    dBase.dbGetHolidays(adbid, ref lxHoliday);
                    dBase.dbGetScadaInfo(adbid, ref lxScada);
                    // Two reads fill the same lxScada, the info call first and the SCADA point
                    // call second.
                    dBase.dbGetScada(adbid, ref lxScada);
                    dBase.dbGetDeadbands(adbid, ref lxDeadband);
                    dBase.dbGetAnalogs(adbid, ref lxAnalog);
                    dBase.dbGetBinaries(adbid, ref lxBinary);
                    dBase.dbGetVArMinInfo(adbid, ref mac, ref variant, ref sUnitType);
                    Text = "Database VAr-Min " + strUnitType + ": ID " + id.ToString();
                    global.tss3.Text = sUnitType;
                    lblVersion.Text = "Database Configuration Firmware Version: " + lxID.version.ToString();
                }
                else MessageBox.Show("Invalid Unit ID: " + global.id_xfer.ToString(), "Overview Load");

            }
            else if (global.id_xfer < 0)//New, default unit
            {
                zShowPasscode(false);
                // Numbering starts at 1000; e.g. if 1000 and 1001 already exist, the loop stops at
                // 1002.
                id = 1000;
                //Locate first un-used id
                while (dBase.dbVArMinExits(id)) id++;
                lxID.id = Convert.ToString(id);
                Text = "New VAr-Min " + strUnitType + ": ID " + lxID.id;
                zLoadDefaults();
                lblVersion.Text = "New Configuration Firmware Version: " + lxID.version.ToString();
            }
            else//Connected unit
            {
                zShowPasscode(true);
                butRefresh.Visible = true;
                // Every lx field is filled by reference from the connected unit in one call.
                global.zCopyFromVArMin(ref lxID, ref lxElectrical, ref lxTiming, ref lxRack, ref lxWizard, ref lxStep, ref lxHoliday, ref lxScada, ref lxDeadband, ref lxAnalog, ref lxBinary);
                if (vt2This())
                    strUnitType = "VT2";
                Text = "Connected VAr-Min " + strUnitType + ": ID " + lxID.id;
                // Expects the unit's ID string to be numeric; Convert.ToInt32 throws otherwise.
                id = Convert.ToInt32(lxID.id);
                // Here the unit ID is passed directly rather than a key from dbGetVArMinID.
                dBase.dbGetVArMinInfo(id, ref mac, ref variant, ref sUnitType);
                global.tss3.Text = sUnitType;
                lblVersion.Text = "Connected VAr-Min Firmware Version: " + lxID.version.ToString();
            }

            zCheckBS(ref nudChangeTo, lxID.id, "Overview", "Unit ID", "1", 1);
            // All three branches meet here; the grids are drawn from the lx fields just loaded.
            zPopulateElectrical();
            zPopulateTiming();
            zPopulateWizard();
            zPopulateAlgorithm();
            zPopulateRack();
            zPopulateScada();
            // Uses holidayCount as last set by the holiday routines; e.g. 3 gives "3 Holidays
            // listed" and 0 gives "No Holidays listed".
            lblHolidays.Text = Convert.ToString(holidayCount);
            switch (holidayCount)
            {
                case 0: lblHolidays.Text = "No Holidays listed"; break;
                case 1: lblHolidays.Text += " Holiday listed"; break;
                default: lblHolidays.Text += " Holidays listed"; break;
            }
            zLoadVArMins();
            zSetDatabaseButtons();
            communicate.zReadPasscode(false);//gets and store passcode if connected to unit
            txtPasscode.Text = communicate.passcode.ToString();
        }

        private void zPopulateScada()
        {
            zShowScadaPage();
        }

        private void zPopulateElectrical()
        {
            zStuffElectrical();
            string col1 = "";
            string col2 = "";
            // Primary is shown divided by 1000, e.g. 13200 shows as 13.2.
            flxElectrical[1, 1] = Convert.ToString((Convert.ToDouble(lxElectrical.primary) / 1000));
            flxElectrical[2, 1] = Convert.ToString(lxElectrical.secondary);
            flxElectrical[3, 1] = Convert.ToString(lxElectrical.frequency);
            int col = 4;
            // VT2 units show only the first three rows.
            if (!vt2This())
            {
                // Without a sensor only rows 4 to 6 are used. The grid is cut to 7 rows (header
                // plus six), and its height is recomputed from the default row size plus 6.
                if (lxElectrical.nosensor)
                {
                    flxElectrical[4, 1] = "No";
                    flxElectrical[4, 2] = "Sensor";
                    if (lxElectrical.learn) col1 = "Yes"; else col1 = "No";
                    flxElectrical[5, 1] = col1;
                    flxElectrical[5, 2] = "";
                    flxElectrical[6, 1] = lxElectrical.thd_thresh.ToString("0.0");
                    flxElectrical.Rows.Count = 7;
                    flxElectrical.Height = flxElectrical.Rows.Count * flxElectrical.Rows.DefaultSize + 6;
                }
                else
                {
                    col2 = "Polarity";
                    // -1 shows Reversed and 1 shows Standard; any other value shows Auto Correct.
                    switch (lxElectrical.powerFlow)
                    {
                        case -1: col1 = "Reversed"; break;
                        case 1: col1 = "Standard"; break;
                        default: col1 = "Auto"; col2 = "Correct"; break;
                    }
                    flxElectrical[5, 1] = col1;
                    flxElectrical[5, 2] = col2;
                    // When neither sensor nor nosensor is set, the CT branch below is taken.
                    if (lxElectrical.sensor)
                    {
                        // lpcs values 1 to 3 name specific sensors; any other value shows Generic
                        // Sensor.
                        switch (lxElectrical.lpcs)
                        {
                            case 1: col1 = "Lindsey"; col2 = "Multi-Core"; break;
                            case 2: col1 = "FisherPierce"; col2 = "1301 x7A"; break;
                            case 3: col1 = "FisherPierce"; col2 = "1301 x1A"; break;
                            default: col1 = "Generic"; col2 = "Sensor"; break;
                        }
                        flxElectrical[4, 1] = col1;
                        flxElectrical[4, 2] = col2;
                        flxElectrical[6, 1] = Convert.ToString(lxElectrical.lpcsMaxCur);
                        flxElectrical[7, 1] = Convert.ToString(lxElectrical.lpcsAmps_Volt);
                        if (lxElectrical.harmonicComp) col1 = "Yes"; else col1 = "No";
                        flxElectrical[9, 1] = col1;
                    }
                    else
                    {
                        flxElectrical[4, 1] = "CT";
                        flxElectrical[4, 2] = "";
                        // Row 6 shows 1.2 times the primary, so a ratio of 100 to 5 shows 600.
                        flxElectrical[6, 1] = Convert.ToString(lxElectrical.ctRatio * Properties.Settings.Default.CT_To * 1.2);
                        // With a CT_To setting of 5, a ratio of 100 shows as 500 to 5. Otherwise
                        // the ratio itself is shown to 1.
                        if (Properties.Settings.Default.CT_To == 5)
                        {
                            flxElectrical[7, 1] = Convert.ToString(lxElectrical.ctRatio * 5);
                            flxElectrical[7, 2] = "to 5";
                        }
                        else
                        {
                            flxElectrical[7, 1] = Convert.ToString(lxElectrical.ctRatio);
                            flxElectrical[7, 2] = "to 1";
                        }
                        flxElectrical[9, 1] = "N/A";
                    }
                    flxElectrical[8, 1] = Convert.ToString(lxElectrical.phaseShift);
                    // The learn setting goes in row 10. The THD threshold row 11 is written only
                    // when fallbackOK() is true.
                    col = FUSE;
                    if (lxElectrical.learn) col1 = "Yes"; else col1 = "No";
                    flxElectrical[col, 1] = col1;
                    if (fallbackOK())
                    {
                        col++;
                        flxElectrical[col, 1] = lxElectrical.thd_thresh.ToString("0.0");
                    }
                }
            }
            C1FlexGrid_fix(flxElectrical);
        }

        private void zPopulateTiming()
        {
            zStuffTiming();
            // VT2 units start the shared rows at 5; other units first fill trip delay rows 5 and 6
            // and start at 7.
            int row = 5;
            flxTiming[1, 1] = Convert.ToString(lxTiming.dlyClose);
            flxTiming[2, 1] = Convert.ToString(lxTiming.dlyCloseMult);
            flxTiming[3, 1] = Convert.ToString(lxTiming.dlyOpen);
            flxTiming[4, 1] = Convert.ToString(lxTiming.dlyOpenMult);
            if (!vt2This())
            {
                flxTiming[5, 1] = Convert.ToString(lxTiming.dlyTripVolt);
                flxTiming[6, 1] = Convert.ToString(lxTiming.dlyTripFreq);
                row = 7;
            }
            // Operation code 2 shows Solenoid and 7 shows Motorized, anything else Generic; the
            // next row shows the raw code.
            switch (lxTiming.swOperate)
            {
                case 2:
                    flxTiming[row++, 1] = "Solenoid"; break;
                case 7:
                    flxTiming[row++, 1] = "Motorized"; break;
                default:
                    flxTiming[row++, 1] = "Generic"; break;
            }
            flxTiming[row++, 1] = Convert.ToString(lxTiming.swOperate);
            // The discharge inhibit flag is shown as 10 when set, 5 when not.
            if (lxTiming.disChargeInhib) flxTiming[row++, 1] = "10"; else flxTiming[row++, 1] = "5";
            if (lxTiming.antiOscInhib) flxTiming[row++, 1] = "Yes"; else flxTiming[row++, 1] = "No";
            // The stored anti-oscillation time is divided by 60 for display.
            flxTiming[row++, 1] = Convert.ToString(lxTiming.antiOscTime / 60);
            flxTiming[row++, 1] = Convert.ToString(lxTiming.antiOscMax);
            if (lxTiming.returnToAuto) flxTiming[row++, 1] = "Yes"; else flxTiming[row++, 1] = "No";
            // The fallback row appears only when fallbackOK() is true, which pushes tempLag down
            // one row.
            if (fallbackOK()) flxTiming[row++, 1] = Convert.ToString(lxTiming.fallBack);
            flxTiming[row, 1] = Convert.ToString(lxTiming.tempLag);
            C1FlexGrid_fix(flxTiming);
        }

        private void zPopulateAlgorithm()
        {
            bool cs1Used = false;

            CellStyle cs1 = flxAlgorithm.Styles.Add("cs1");
            CellStyle cs2 = flxAlgorithm.Styles.Add("cs2");
            cs1.ForeColor = System.Drawing.Color.Red;
            cs2.ForeColor = System.Drawing.Color.Black;

            // Column 0 numbers the steps 0 to 9 in grid rows 1 to 10.
            for (int step = 0; step < FUSE; step++) flxAlgorithm[step + 1, 0] = step;
            // Mode 0 fills column 1 and mode 1 fills column 2, one row per step.
            for (int mode = 0; mode < 2; mode++)
            {
                for (int r = 0; r < FUSE; r++)
                {
                    string var = global.zBuildStep(mode, r, lxStep);
                    flxAlgorithm[r + 1, mode + 1] = var;
                    // Steps whose text begins with "kVAr", "Cur " or "kW  " depend on a current
                    // sensor. They turn red when nosensor is set and black otherwise; other steps
                    // keep their style.
                    if (var.Length > 4)
                    {
                        var = var.Substring(0, 4);
                        if ((var == "kVAr") || (var == "Cur ") || (var == "kW  "))
                        {
                            if (lxElectrical.nosensor)
                            {
                                flxAlgorithm.SetCellStyle(r + 1, mode + 1, cs1);
                                cs1Used = true;
                            }
                            else flxAlgorithm.SetCellStyle(r + 1, mode + 1, cs2);
                        }
                    }
                }
            }
            // The tooltip is set only when at least one cell is red, and cleared otherwise.
            if (cs1Used) tipAlgorithm.SetToolTip(flxAlgorithm, "Red indicates an invalid parameter when 'No Current Sensor' is selected.");
            else tipAlgorithm.SetToolTip(flxAlgorithm, null);
            C1FlexGrid_fix(flxAlgorithm);
        }

        private void zPopulateWizard()
        {
            // r is the Control On row and i the next free row for setting values. VT2 units start
            // with r = 1 and i = 3.
            int r = 1;
            int i = 3;
            flxWizard.Rows.Count = 15;
            if (!vt2This())
            {
                flxWizard[1, 0] = "Current Sensor";
                if (lxWizard.controlOn == 0)
                {
                    if (lxWizard.lpcsPosition) flxWizard[1, 1] = "Load Side"; else flxWizard[1, 1] = "Source Side";
                    flxWizard[1, 2] = "of Cap Bank";
                }
                else flxWizard[1, 1] = "None";
                flxWizard[1, 2] = "";
                flxWizard[2, 0] = "Use Fast Trip";
                // Control mode 5 shows Fast Trip as N/A.
                if (lxWizard.controlOn == 5)
                {
                    flxWizard[2, 1] = "N/A";
                    flxWizard[2, 2] = "";
                }
                else
                {
                    if (lxWizard.relayingVoltage)
                    {
                        flxWizard[2, 1] = "Yes";
                        // When fallbackOK() is false, Yes is always paired with Volts & Freq.
                        if (fallbackOK())
                        {
                            if (lxWizard.relayingFrequency) flxWizard[2, 2] = "Volts & Freq";
                            else flxWizard[2, 2] = "Voltage only";
                        }
                        else flxWizard[2, 2] = "Volts & Freq";
                    }
                    else
                    {
                        flxWizard[2, 1] = "No";
                        flxWizard[2, 2] = "";
                    }
                }
                // Other units use rows 1 and 2 for sensor and fast trip, so Control On moves to
                // row 3 and values start at row 5.
                r = 3;
                i = 5;
            }
            flxWizard[r, 0] = "Control On";
            flxWizard[r, 2] = "";
            flxWizard[r + 1, 0] = "With";
            flxWizard[r + 1, 2] = "Override";
            // Each known mode adds two value rows from i, or four for Time & Temp. Any other value
            // shows User Algorithm and forces lxWizard.controlWith to 0, so the override row below
            // shows No.
            switch (lxWizard.controlOn)
            {
                case 0:
                    flxWizard[r, 1] = "kVAr";
                    flxWizard[i, 0] = "Cap Bank Size";
                    flxWizard[i, 2] = "kVAr";
                    flxWizard[i++, 1] = lxWizard.capVal;
                    flxWizard[i, 0] = "Close at";
                    flxWizard[i, 2] = "kVAr";
                    flxWizard[i++, 1] = lxWizard.kvarClose;
                    break;
                case 1:
                    flxWizard[r, 1] = "Time";
                    flxWizard[i, 0] = "Turn-On Time";
                    flxWizard[i, 2] = "M";
                    flxWizard[i++, 1] = lxWizard.timeLow;
                    flxWizard[i, 0] = "Turn-Off Time";
                    flxWizard[i, 2] = "M";
                    flxWizard[i++, 1] = lxWizard.timeHigh;
                    break;
                case 2:
                    flxWizard[r, 1] = "Temperature";
                    flxWizard[i, 0] = "Turn-On Temp";
                    flxWizard[i, 2] = "Degrees";
                    flxWizard[i++, 1] = lxWizard.tempHigh;
                    flxWizard[i, 0] = "Turn-Off Temp";
                    flxWizard[i, 2] = "Degrees";
                    flxWizard[i++, 1] = lxWizard.tempLow;
                    break;
                case 3:
                    flxWizard[r, 1] = "Time & Temp";
                    flxWizard[i, 0] = "Turn-On Time";
                    flxWizard[i, 2] = "M";
                    flxWizard[i++, 1] = lxWizard.timeLow;
                    flxWizard[i, 0] = "Turn-Off Time";
                    flxWizard[i, 2] = "M";
                    flxWizard[i++, 1] = lxWizard.timeHigh;
                    flxWizard[i, 0] = "Turn-On Temp";
                    flxWizard[i, 2] = "Degrees";
                    flxWizard[i++, 1] = lxWizard.tempHigh;
                    flxWizard[i, 0] = "Turn-Off Temp";
                    flxWizard[i, 2] = "Degrees";
                    flxWizard[i++, 1] = lxWizard.tempLow;
                    break;
                case 4:
                    flxWizard[r, 1] = "Voltage";
                    flxWizard[i, 0] = "Upper Limit";
                    flxWizard[i, 2] = "Volts";
                    flxWizard[i++, 1] = lxWizard.vOvride;
                    flxWizard[i, 0] = "Lower Limit";
                    flxWizard[i, 2] = "Volts";
                    flxWizard[i++, 1] = lxWizard.vUndride;
                    break;
                case 5:
                    flxWizard[r, 1] = "Fast Voltage";
                    flxWizard[i, 0] = "Upper Limit";
                    flxWizard[i, 2] = "Volts";
                    flxWizard[i++, 1] = lxWizard.vOvride;
                    flxWizard[i, 0] = "Lower Limit";
                    flxWizard[i, 2] = "Volts";
                    flxWizard[i++, 1] = lxWizard.vUndride;
                    break;
                default:
                    flxWizard[r, 1] = "User";
                    flxWizard[r, 2] = "Algorithm";
                    lxWizard.controlWith = 0;
                    break;
            }
            r++;
            // Override modes 2 and 3 append upper and lower voltage rows after the control rows;
            // mode 1 and the default add none.
            switch (lxWizard.controlWith)
            {
                case 1: flxWizard[r, 1] = "Weekday"; break;
                case 2:
                    flxWizard[r, 1] = "Voltage";
                    flxWizard[i, 0] = "Upper Limit";
                    flxWizard[i, 2] = "Volts";
                    flxWizard[i++, 1] = lxWizard.vOvride;
                    flxWizard[i, 0] = "Lower Limit";
                    flxWizard[i, 2] = "Volts";
                    flxWizard[i++, 1] = lxWizard.vUndride;
                    break;
                case 3:
                    flxWizard[r, 1] = "Volts & DOW";
                    flxWizard[i, 0] = "Upper Limit";
                    flxWizard[i, 2] = "Volts";
                    flxWizard[i++, 1] = lxWizard.vOvride;
                    flxWizard[i, 0] = "Lower Limit";
                    flxWizard[i, 2] = "Volts";
                    flxWizard[i++, 1] = lxWizard.vUndride;
                    break;
                default: flxWizard[r, 1] = "No"; break;
            }
            // Trims the grid to the rows used and sizes it at 19 pixels per row plus 6. E.g. a
            // non-VT2 kVAr unit without override ends with i = 7, giving 7 rows and a height of
            // 139.
            flxWizard.Rows.Count = i;
            flxWizard.Height = (i * 19) + 6;
            C1FlexGrid_fix(flxWizard);
        }
    }
}
