/*
 * Compares, stores and sends a VAr-Min configuration image held in the lx* structures.
 * zShowCompare loads one database unit's sections into the cx* globals, calls
 * @global.zCompareImage on the lx* image, reports which sections differ and paints differing grid
 * rows red, after zNormalForeColors has cleared earlier highlighting. zLoadDefaults fills the lx*
 * image with fixed defaults. butAddDB_Click writes that image to the database record found by unit
 * ID, and zSetDatabaseButtons relabels that button from whether the ID already exists. zSendID
 * writes a new unit ID, and a changed passcode, to a responding device, or renames the unit in the
 * database when no device responds.
 */
#region USING_DIRECTIVES
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FTD2XX_NET;
using VAr_Min_Companion_Software.Infrastructure;
using log4net;
using log4net.Config;

#endregion

namespace VAr_Min_Companion_Software
{
    public partial class frmVArMin : System.Windows.Forms.Form, IDpiAwareLayout
    {
        #region METHODS

        /// <summary>
        /// Shows the user the difference between the configuration in the selected database unit and an image in memory
        /// </summary>
        /// <param name="id">The ID number of the database unit being compared</param>
        void zShowCompare(int id)
        {
            // The unit ID is stored as a string in cxID before the lookup, so the error message at
            // the end can show the ID the user asked for even when no record matches.
            @global.cxID.id = Convert.ToString(id);
            // The unit ID is mapped to a database record number; only a positive number is treated
            // as a real record, and every later load uses that record number, not the unit ID.
            int recordNum = dBase.dbGetVArMinID(id);

            if (recordNum > 0)
            {
                // Each section of the stored unit is read into its cx* global by reference, so
                // after these ten calls the cx* set holds the database side of the comparison.
                dBase.dbGetElectrical(recordNum, ref @global.cxElectrical);
                dBase.dbGetTiming(recordNum, ref @global.cxTiming);
                dBase.dbGetWizard(recordNum, ref @global.cxWizard);
                dBase.dbGetRack(recordNum, ref @global.cxRack);
                dBase.dbGetAlgorithm(recordNum, ref @global.cxStep);
                dBase.dbGetHolidays(recordNum, ref @global.cxHoliday);
                dBase.dbGetScada(recordNum, ref @global.cxScada);
                dBase.dbGetDeadbands(recordNum, ref @global.cxDeadband);
                dBase.dbGetAnalogs(recordNum, ref @global.cxAnalog);
                dBase.dbGetBinaries(recordNum, ref @global.cxBinary);

                // Highlighting is cleared before any row is painted, otherwise rows flagged by an
                // earlier comparison would stay red even when they now match.
                zNormalForeColors();

                // The result is a bit mask with one bit per section; zero means every section
                // matched, and each set bit adds one section name to the message below.
                int equal = @global.zCompareImage(lxID, lxElectrical, lxTiming, lxRack, lxWizard,
                    lxStep, lxHoliday, lxScada, lxDeadband, lxAnalog, lxBinary);

                string message = "VAr-Min images differ in:";
                if (equal == 0x00)
                {
                    message = "VAr-Min images match";
                }
                else
                {
                    // Example: a result of 0x0006 sets bits 0x0002 and 0x0004, so the message
                    // lists Electrical and then Timing on separate indented lines.
                    if ((equal & 0x0001) != 0x00) message += "\n  ID";
                    if ((equal & 0x0002) != 0x00) message += "\n  Electrical";
                    if ((equal & 0x0004) != 0x00) message += "\n  Timing";
                    if ((equal & 0x0008) != 0x00) message += "\n  Rack";
                    if ((equal & 0x0010) != 0x00) message += "\n  Wizard";
                    if ((equal & CMP_ALGORITM) != 0x00) message += "\n  Algorithm";
                    if ((equal & CMP_HOLIDAY) != 0x00) message += "\n  Holidays";
                }

                MessageBox.Show(message, "Image Comparison");

                // The per-field masks read from @global after zCompareImage drive the row
                // colouring; each tested bit maps to one grid row, and row 0 is never painted
                // here.
                if ((@global.cmpElectrical & 0x0001) != 0x00) flxElectrical.Rows[1].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpElectrical & 0x0002) != 0x00) flxElectrical.Rows[2].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpElectrical & 0x0004) != 0x00) flxElectrical.Rows[3].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpElectrical & 0x0400) != 0x00) flxElectrical.Rows[4].StyleNew.ForeColor = Color.Red;
                // Some masks combine two bits, so row 5 turns red when either bit 0x0008 or bit
                // 0x0020 is set; rows 6, 7 and 9 work the same way with their own bit pairs.
                if ((@global.cmpElectrical & 0x0028) != 0x00) flxElectrical.Rows[5].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpElectrical & 0x0050) != 0x00) flxElectrical.Rows[6].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpElectrical & 0x0090) != 0x00) flxElectrical.Rows[7].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpElectrical & CMP_URBE) != 0x00) flxElectrical.Rows[8].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpElectrical & 0x0208) != 0x00) flxElectrical.Rows[9].StyleNew.ForeColor = Color.Red;
                // The row for bit 0x0800 depends on the layout in use: row 4 when vt2This() is
                // true, row 5 when no sensor is fitted, otherwise the row at index FUSE.
                if ((@global.cmpElectrical & 0x0800) != 0x00) flxElectrical.Rows[vt2This() ? 4 : (lxElectrical.nosensor ? 5 : FUSE)].StyleNew.ForeColor = Color.Red;

                if ((@global.cmpTiming & CMP_HOLIDAY) != 0x00) flxTiming.Rows[1].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpTiming & 0x0400) != 0x00) flxTiming.Rows[2].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpTiming & CMP_SCADA) != 0x00) flxTiming.Rows[3].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpTiming & 0x0800) != 0x00) flxTiming.Rows[4].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpTiming & CMP_URBE) != 0x00) flxTiming.Rows[5].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpTiming & 0x0200) != 0x00) flxTiming.Rows[6].StyleNew.ForeColor = Color.Red;
                // The same flag paints both rows 7 and 8, so a difference under that bit always
                // shows on the two rows together.
                if ((@global.cmpTiming & CMP_ALGORITM) != 0x00) flxTiming.Rows[7].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpTiming & CMP_ALGORITM) != 0x00) flxTiming.Rows[8].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpTiming & 0x0001) != 0x00) flxTiming.Rows[9].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpTiming & 0x0004) != 0x00) flxTiming.Rows[10].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpTiming & 0x0008) != 0x00) flxTiming.Rows[MAX_DNP_BINARY_1].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpTiming & 0x0010) != 0x00) flxTiming.Rows[MAX_DNP_BINARY].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpTiming & 0x0002) != 0x00) flxTiming.Rows[NUM_DEADBAND_0].StyleNew.ForeColor = Color.Red;
                // Bit 0x1000 always maps to the last timing row, whatever number of rows the grid
                // currently has.
                if ((@global.cmpTiming & 0x1000) != 0x00) flxTiming.Rows[flxTiming.Rows.Count - 1].StyleNew.ForeColor = Color.Red;

                if ((@global.cmpWizard & 0x0800) != 0x00) flxWizard.Rows[1].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpWizard & 0x0400) != 0x00) flxWizard.Rows[2].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpWizard & 0x0001) != 0x00) flxWizard.Rows[3].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpWizard & 0x0002) != 0x00) flxWizard.Rows[4].StyleNew.ForeColor = Color.Red;

                // count holds the first wizard row after the rows for the control mode; it stays 7
                // unless the mode adds two more rows.
                int count = 7;

                // Which bits paint rows 5 and 6 depends on the control mode text in cell [3, 1] of
                // the wizard grid, because the meaning of those rows changes with the mode.
                if (Convert.ToString(flxWizard[3, 1]) == "kVAr")
                {
                    if ((@global.cmpWizard & 0x0010) != 0x00) flxWizard.Rows[5].StyleNew.ForeColor = Color.Red;
                    if ((@global.cmpWizard & CMP_ALGORITM) != 0x00) flxWizard.Rows[6].StyleNew.ForeColor = Color.Red;
                }
                else if (Convert.ToString(flxWizard[3, 1]) == "Voltage")
                {
                    if ((@global.cmpWizard & 0x0008) != 0x00) flxWizard.Rows[5].StyleNew.ForeColor = Color.Red;
                    if ((@global.cmpWizard & 0x0004) != 0x00) flxWizard.Rows[6].StyleNew.ForeColor = Color.Red;
                }
                else if (Convert.ToString(flxWizard[3, 1]).Contains("Time"))
                {
                    if ((@global.cmpWizard & CMP_HOLIDAY) != 0x00) flxWizard.Rows[5].StyleNew.ForeColor = Color.Red;
                    if ((@global.cmpWizard & CMP_SCADA) != 0x00) flxWizard.Rows[6].StyleNew.ForeColor = Color.Red;
                }
                else if (Convert.ToString(flxWizard[3, 1]) == "Temperature")
                {
                    if ((@global.cmpWizard & CMP_URBE) != 0x00) flxWizard.Rows[5].StyleNew.ForeColor = Color.Red;
                    if ((@global.cmpWizard & 0x0200) != 0x00) flxWizard.Rows[6].StyleNew.ForeColor = Color.Red;
                }

                // Example: in "Time & Temp" mode the temperature rows sit at 7 and 8, so count
                // becomes 9 and any voltage rows below land on rows 9 and 10 instead of 7 and 8.
                if (Convert.ToString(flxWizard[3, 1]) == "Time & Temp")
                {
                    if ((@global.cmpWizard & CMP_URBE) != 0x00) flxWizard.Rows[7].StyleNew.ForeColor = Color.Red;
                    if ((@global.cmpWizard & 0x0200) != 0x00) flxWizard.Rows[8].StyleNew.ForeColor = Color.Red;
                    count = 9;
                }

                // When cell [4, 1] contains "Volt", two more rows follow at count and count + 1
                // for bits 0x0008 and 0x0004, placed after whatever rows the mode used.
                if (Convert.ToString(flxWizard[4, 1]).Contains("Volt"))
                {
                    if ((@global.cmpWizard & 0x0008) != 0x00) flxWizard.Rows[count].StyleNew.ForeColor = Color.Red;
                    count++;
                    if ((@global.cmpWizard & 0x0004) != 0x00) flxWizard.Rows[count].StyleNew.ForeColor = Color.Red;
                }

                if ((@global.cmpRack & 0x0004) != 0x00) flxRack.Rows[1].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpRack & 0x0008) != 0x00) flxRack.Rows[2].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpRack & 0x0001) != 0x00) flxRack.Rows[3].StyleNew.ForeColor = Color.Red;
                if ((@global.cmpRack & 0x0002) != 0x00) flxRack.Rows[4].StyleNew.ForeColor = Color.Red;

                // The algorithm grid has two columns, one mask each in cmpAlgorithm[0] and
                // cmpAlgorithm[1]; bit j marks grid row j + 1 in column i + 1.
                for (int i = 0; i < 2; i++)
                {
                    int bitCheck = 0x0001;
                    for (int j = 0; j < FUSE; j++)
                    {
                        if ((@global.cmpAlgorithm[i] & bitCheck) != 0x00)
                        {
                            if (i == 0x00)
                            {
                                // Even and odd rows get different highlight styles to keep the
                                // alternating row shading; zNormalForeColors restores the matching
                                // plain styles with the same parity.
                                if (j % 0x02 == 0x00) this.flxAlgorithm.SetCellStyle(j + 1, i + 1, this.flxAlgorithm.Styles["CustomStyle7"] );
                                else this.flxAlgorithm.SetCellStyle(j + 1, i + 1, this.flxAlgorithm.Styles["CustomStyle5"] );
                            }
                            else
                            {
                                if (j % 0x02 == 0x00) this.flxAlgorithm.SetCellStyle(j + 1, i + 1, this.flxAlgorithm.Styles["CustomStyle8"] );
                                else this.flxAlgorithm.SetCellStyle(j + 1, i + 1, this.flxAlgorithm.Styles["CustomStyle6"] );
                            }
                        }
                        // Example: cmpAlgorithm[0] = 0x0005 sets bits 0 and 2, so rows 1 and 3 of
                        // column 1 take CustomStyle7 and row 2 keeps its plain style.
                        bitCheck <<= 0x01;
                    }
                }
            }
            else
            {
                // A record number of zero or less means the unit ID is not in the database;
                // nothing is loaded or painted in that case.
                MessageBox.Show("Invalid Unit ID: " + @global.cxID.id, "Configuration Comparison");
            }
        }

        /// <summary>
        /// Removes any comparison highlighting from the flxGrids
        /// </summary>
        void zNormalForeColors()
        {
            // Every row is reset, including row 0, so no row keeps a colour from an earlier
            // comparison.
            for (int i = 0x00; i < this.flxElectrical.Rows.Count; i++)
                flxElectrical.Rows[i].StyleNew.ForeColor = Color.Black;

            for (int i = 0x00; i < this.flxTiming.Rows.Count; i++)
                flxTiming.Rows[i].StyleNew.ForeColor = Color.Black;

            for (int i = 0x00; i < this.flxRack.Rows.Count; i++)
                flxRack.Rows[i].StyleNew.ForeColor = Color.Black;

            for (int i = 0x00; i < this.flxWizard.Rows.Count; i++)
                flxWizard.Rows[i].StyleNew.ForeColor = Color.Black;

            // Cells are restored in the same two-column, FUSE-row range that zShowCompare paints,
            // with CustomStyle3 and CustomStyle1 for column 1 and CustomStyle4 and CustomStyle2
            // for column 2, alternating on even and odd rows.
            for (int i = 0x00; i < 2; i++)
            {
                for (int j = 0x00; j < FUSE; j++)
                {
                    if (i == 0x00)
                    {
                        if (j % 0x02 == 0x00) this.flxAlgorithm.SetCellStyle(j + 1, i + 1, this.flxAlgorithm.Styles["CustomStyle3"] );
                        else this.flxAlgorithm.SetCellStyle(j + 1, i + 1, this.flxAlgorithm.Styles["CustomStyle1"] );
                    }
                    else
                    {
                        if (j % 0x02 == 0x00) this.flxAlgorithm.SetCellStyle(j + 1, i + 1, this.flxAlgorithm.Styles["CustomStyle4"] );
                        else this.flxAlgorithm.SetCellStyle(j + 1, i + 1, this.flxAlgorithm.Styles["CustomStyle2"] );
                    }
                }
            }

            // The holidays label is reset here as well, although zShowCompare does not colour it.
            lblHolidays.ForeColor = Color.Black;
        }

        /// <summary>
        /// Loads in the default configuration for a VAr-Min device
        /// </summary>
        void zLoadDefaults()
        {
            //electrical
            lxElectrical.primary      = 7200;
            // Defaults are written into the lx* image only; nothing is sent to a device or stored
            // in the database until a send or database button is used.
            lxElectrical.secondary    = 120;
            lxElectrical.frequency    = 60;
            lxElectrical.sensor       = true;
            lxElectrical.ctRatio      = 30.0;
            lxElectrical.lpcs         = 1;
            lxElectrical.lpcsMaxCur   = 180;
            lxElectrical.lpcsAmps_Volt= 60;
            lxElectrical.phaseShift   = 0;
            lxElectrical.harmonicComp = false;
            lxElectrical.powerFlow    = 0;
            lxElectrical.hystOn       = 2.0;
            lxElectrical.hystOff      = 2.0;
            lxElectrical.phase_phase  = false;
            lxElectrical.learn        = true;
            lxElectrical.thd_thresh   = 0.0;
            //timing
            lxTiming.dlyClose       = 120;
            lxTiming.dlyCloseMult   = 0;
            lxTiming.dlyOpen        = 120;
            lxTiming.dlyOpenMult    = 0;
            lxTiming.dlyTripVolt    = 2.0;
            lxTiming.dlyTripFreq    = 0.5;
            lxTiming.swOperate      = 7;
            lxTiming.disChargeInhib = false;
            lxTiming.antiOscInhib   = true;
            lxTiming.antiOscTime    = 600;
            lxTiming.antiOscMax     = 4;
            lxTiming.returnToAuto   = true;
            lxTiming.tempLag        = 30;
            lxTiming.fallBack       = 0;
            //rack
            lxRack.switchSense = 0x03;
            lxRack.neutSense   = 0x00;
            lxRack.neutRatio   = 30;
            lxRack.neutThresh  = 20;
            //wizard
            lxWizard.controlOn      = 0;
            lxWizard.controlWith    = 2;
            lxWizard.lpcsPosition   = false;
            lxWizard.relayingVoltage= true;
            lxWizard.capVal         = 600;
            lxWizard.kvarClose      = 400;
            lxWizard.vOvride        = 130.0;
            lxWizard.vUndride       = 119.0;
            lxWizard.timeLow        = 930.0;
            lxWizard.timeHigh       = 2230.0;
            lxWizard.tempHigh       = 90.0;
            lxWizard.tempLow        = 85.0;
            //holidays
            holidayCount = 0;
            //algorithm steps
            algWizard.zBuildAlgorithm(lxWizard, ref lxStep);
            //SCADA
            zLoadScadaDefaults();
            // These two addresses are set after zLoadScadaDefaults, so they are the values that
            // remain whatever that call assigns.
            lxScada.modbusAddr = 1;
            lxScada.dnpAddr = 1;
        }


        /// <summary>
        /// When pressed it validates the serial and saves the 
        /// current image to the database.
        /// </summary>
        private void butAddDB_Click(object sender, System.EventArgs e)
        {
            log.Info("In VAr-Min > Overview user selected:{Add to Database}");
            // id_update records whether this click created a new record, which selects the "added"
            // or "already in" message at the end.
            bool id_update = false;
            // The unit ID is taken once here, so the add, the lookup and the messages all use the
            // same number.
            int IDnumber = id;
            string new_serial = comm.fText;
            // Example: a device text of "Rev 2 VSN1234" gives index 6, and the serial becomes
            // "VSN1234", dropping everything before the marker.
            int s_index = new_serial.IndexOf("VSN");
            if (s_index >= 0)
            {
                new_serial = new_serial.Substring(s_index);
            }
            else if (dBase.dbVArMinExits(id))
            {
                // With no serial in the device text, an existing database entry supplies the
                // stored serial so the record keeps its number.
                new_serial = dBase.dbGetVArMinSerial(id);
            }
            else
            {
                // Only for a unit with no serial anywhere is the user asked; the prompt is placed
                // at an offset from the parent window.
                int xx = Parent.Left + 200;
                int yy = Parent.Top + 100;
                new_serial = Microsoft.VisualBasic.Interaction.InputBox("Enter Serial (VSNxxxx)", "Serial Number", "VSN", xx, yy);
            }
            // An empty serial, such as when the prompt is cancelled, ends the click without
            // touching the database.
            if (new_serial != "")
            {
                double _version = @global.vxID.version;
                string _version_code = @global.vxID.revCode;
                string _location = "New";
                DateTime ss = DateTime.Now;
                // A new record is added only when the unit ID is absent; an existing record is not
                // duplicated but is still overwritten below.
                if (!dBase.dbVArMinExits(IDnumber))
                {
                    dBase.dbAddVArMin(new_serial, IDnumber, _version, _version_code, _location, ss,
                        lxScada.modbusAddr, lxScada.dnpAddr);
                    id_update = true;
                }
                // The record number is looked up again after the possible add, so both the new and
                // existing cases write to the same record.
                int result = dBase.dbGetVArMinID(IDnumber);
                if (result > 0)
                {
                    // The lx* image is copied to the scratch area first, because each zUpdate*
                    // call takes only the record number and writes the section it names from the
                    // shared copy.
                    @global.zCopyToScratch(lxID, lxElectrical, lxTiming, lxRack, lxWizard, lxStep, lxHoliday, lxScada, lxDeadband, lxAnalog, lxBinary);
                    @global.zUpdateElectrical(result);
                    @global.zUpdateTiming(result);
                    @global.zUpdateWizard(result);
                    @global.zUpdateRack(result);
                    @global.zUpdateAlgorithm(result);
                    @global.zUpdateHolidays(result);
                    @global.zUpdateScada(result);
                    @global.zUpdateDeadbands(result);
                    @global.zUpdateAI_Map(result);
                    @global.zUpdateBI_Map(result);

                    if (id_update)
                    {
                        MessageBox.Show("Device added to Database" + "\n\n" + "Serial #:\t" + new_serial + "\n"
                        + "Unit ID:\t" + IDnumber.ToString()
                        , "Database Add");
                        log.Info("Added device to database:{serial:" + new_serial +
                            ",unit_id:"     + IDnumber.ToString() +
                            ",version:"     + _version.ToString() +
                            ",location:"    + _location +
                            ",service_date:"+ ss.ToString("0:MM/dd/yy H:mm:ss") +
                            ",mb_addr:"     + lxScada.modbusAddr.ToString() +
                            ",dnp_addr:"    + lxScada.dnpAddr.ToString() +
                            ",db_id:"       + result.ToString() + "}");
                    }
                    else
                    {
                        MessageBox.Show("Device already in Database" + "\n\n" + "Serial #:\t" + new_serial + "\n"
                        + "Unit ID:\t" + IDnumber.ToString()
                        , "Database Add");
                        log.Info("Device already in database:{serial:" + new_serial +
                            ",unit_id:"     + IDnumber.ToString() +
                            ",version:"     + _version.ToString() +
                            ",location:"    + _location +
                            ",service_date:"+ ss.ToString("0:MM/dd/yy H:mm:ss") +
                            ",mb_addr:"     + lxScada.modbusAddr.ToString() +
                            ",dnp_addr:"    + lxScada.dnpAddr.ToString() +
                            ",db_id:"       + result.ToString() + "}");
                    }
                }
                else
                {
                    // Reached when the lookup fails even after an add, so no section is written.
                    MessageBox.Show("Invalid Unit ID: " + IDnumber.ToString(), "Database Add");
                    log.Warn("Device not added to Database. Invalid unit_id:" + IDnumber.ToString());
                }
            }
        }

        /// <summary>
        /// Changes the button text for the database buttons depending if the unit
        /// is in the database or not
        /// </summary>
        void zSetDatabaseButtons()
        {
            //if there is an image in the database, the user has the option to update the current
            //image in memory, but it is not an option to add it because it's already in the database
            if (dBase.dbVArMinExits(id))
            {
                // The same button writes the image in both states; only its text changes.
                butAddDB.Text = "Update Database";
            }
            else //if there isn't an image in the database, the user can add it but not update it
            {
                butAddDB.Text = "Add to Database";
            }
        }

        /// <summary>
        /// When pressed, it sends a new ID and optionally a new passcode (if valid)
        /// </summary>
        private void butSendID_Click(object sender, System.EventArgs e)
        {
            // The link is held for the whole exchange, as Configuration > Read does.
            @global.zHoldLink(zSendID);
        }

        /// <summary>
        /// Writes the unit ID, reads it back to confirm it, and then handles the passcode
        /// separately; results are gathered in s so a single message can report both.
        /// </summary>
        private void zSendID()
        {
            log.Info("In VAr-Min > Overview user selected:{Send ID}");
            string s = "";
            //write ID
            lxID.id = nudChangeTo.Value.ToString();
            @global.vxID.id = lxID.id;
            if (@global.responding)
            {
                // If sending the ID fails, no message is shown here and s stays empty, but the
                // passcode step below still runs.
                if (@global.zSendIDRegs(false))
                {
                    if (@global.zReadIDRegs(false))
                    {
                        // zCheckBS is given the ID read back from the device, so the numeric field
                        // reflects what the device now holds.
                        zCheckBS(ref this.nudChangeTo, @global.vxID.id, "Overview", "Unit ID", "1");
                        // lxID is refreshed from the device image only while the device still
                        // responds after the read.
                        if (@global.responding) lxID = @global.vxID;
                        id = Convert.ToInt32(lxID.id);
                        s = "ID was sent sucessfully";
                        updateWindowText();
                    }
                    else
                    {
                        MessageBox.Show("ID not properly sent");
                    }
                }
            }
            else
            {
                //device is not connected - update database instead
                dBase.dbUpdateUnitID(id, Convert.ToInt32(nudChangeTo.Value));
                id = Convert.ToInt32(nudChangeTo.Value);
                this.Text = "Database VAr-Min: ID " + id.ToString();
            }
            // The button text, connected ID and field colour are refreshed on both paths, since
            // the unit ID may have changed either way.
            zSetDatabaseButtons();
            @global.zSetConnectedID();
            nudChangeTo.ForeColor = Color.Black;

            //write passcode - only if passcode was changed
            if ((@global.passOK())&&(txtPasscode.ForeColor == Color.Red))
            {
                try
                {
                    // A non-numeric entry makes Convert.ToInt32 throw, which the catch reports as
                    // an invalid entry.
                    int passcode = Convert.ToInt32(txtPasscode.Text);
                    // Example: 12345 is outside 0 to 9999, so it is rejected with the range
                    // message and nothing is written.
                    if ((passcode < 0) || (passcode > 9999))
                    {
                        MessageBox.Show("Passcode Range: 0 - 9999");
                    }
                    else
                    {
                        communicate.zWritePasscode(Convert.ToInt32(txtPasscode.Text), false);
                        // The passcode is read back after writing and compared with the requested
                        // value to confirm it was stored.
                        communicate.zReadPasscode(false);
                        if (communicate.passcode == passcode)
                        {
                            if (s == "")
                            {
                                s = "Passcode was sent sucessfully";
                            }
                            else
                            {
                                s = "ID and Passcode were properly sent";
                            }
                        }
                        else
                        {
                            // On a mismatch the field shows the passcode the device reports, so it
                            // does not keep a value the device did not accept.
                            txtPasscode.Text = communicate.passcode.ToString();
                            MessageBox.Show("Passcode not properly sent");
                        }
                    }
                }
                catch
                {
                    MessageBox.Show("Invalid Passcode Entry");
                }
                // The field returns to black in every case, including failures, so the same entry
                // is not sent again unless it is edited.
                txtPasscode.ForeColor = Color.Black;
            }

            // One message reports the combined result; nothing is shown when neither the ID nor
            // the passcode was confirmed.
            if (s != "") MessageBox.Show(s);
        }

        /// <summary>
        /// When pressed, sends the parameters to the device.
        /// </summary>
        private void butSendParms_Click(object sender, System.EventArgs e)
        {
            log.Info("In VAr-Min > Overview user selected:{Send Parameters}");
            // The click only logs and hands the work to zSendParms.
            zSendParms();
        }
        #endregion METHODS
    }
}
