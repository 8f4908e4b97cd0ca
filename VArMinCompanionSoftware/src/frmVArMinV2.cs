/*
 * Part of the VAr-Min form that loads default settings, shows and edits the rack (neutral and
 * trip) and SCADA pages, and pushes the local configuration to the database or to a connected
 * unit. The local lx* structures hold the working configuration. zSendParms reads the unit,
 * compares it against them, and sends only the sections whose comparison bits are set. SCADA
 * values go through zLoadIndices into the communicate buffers before a write; zReadIndices
 * reverses that scaling after a read, and zCompareScada checks the two sides with the same
 * scaling. On the rack page, the rackChangeOK and rbChangeOK flags stop radio-button events from
 * re-entering the display code while controls are being set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Media;
using VAr_Min_Companion_Software.Properties;
using C1.Win.C1FlexGrid;
using log4net;

namespace VAr_Min_Companion_Software
{
	public partial class frmVArMin : System.Windows.Forms.Form
    {
        /// <summary>
        /// Resets every row of the electrical, timing, rack and wizard grids to black text. It also
        /// restores the alternating styles in the algorithm grid for FUSE rows, starting at grid
        /// row 1, in columns 1 and 2.
        /// </summary>
        private void zNormalForeColors()
        {
            int i;

            for (i = 0; i < flxElectrical.Rows.Count; i++)
                flxElectrical.Rows[i].StyleNew.ForeColor = Color.Black;
            for (i = 0; i < flxTiming.Rows.Count; i++)
                flxTiming.Rows[i].StyleNew.ForeColor = Color.Black;
            for (i = 0; i < flxRack.Rows.Count; i++)
                flxRack.Rows[i].StyleNew.ForeColor = Color.Black;
            for (i = 0; i < flxWizard.Rows.Count; i++)
                flxWizard.Rows[i].StyleNew.ForeColor = Color.Black;
            // c selects the grid column (c + 1) and r the grid row (r + 1). For example, r = 0
            // gets CustomStyle3 in column 1 and CustomStyle4 in column 2, and r = 1 gets
            // CustomStyle1 and CustomStyle2.
            for (int c = 0; c < 2; c++)
            {
                for (int r = 0; r < FUSE; r++)
                {
                    if (c == 0)
                    {
                        if (r % 2 == 0)
                            flxAlgorithm.SetCellStyle(r + 1, c + 1, flxAlgorithm.Styles["CustomStyle3"]);
                        else
                            flxAlgorithm.SetCellStyle(r + 1, c + 1, flxAlgorithm.Styles["CustomStyle1"]);
                    }
                    else
                    {
                        if (r % 2 == 0)
                            flxAlgorithm.SetCellStyle(r + 1, c + 1, flxAlgorithm.Styles["CustomStyle4"]);
                        else
                            flxAlgorithm.SetCellStyle(r + 1, c + 1, flxAlgorithm.Styles["CustomStyle2"]);
                    }
                }
            }
            lblHolidays.ForeColor = Color.Black;
        }
        /// <summary>
        /// Fills the electrical, timing, rack and wizard structures with fixed starting values,
        /// then derives the step algorithm and the SCADA defaults from them.
        /// </summary>
        private void zLoadDefaults()
        {
            lxElectrical.primary = 7200;
            lxElectrical.secondary = 120;
            lxElectrical.frequency = 60;
            lxElectrical.sensor = true;
            lxElectrical.ctRatio = 30;
            lxElectrical.lpcs = 1;
            lxElectrical.lpcsMaxCur = 180;
            lxElectrical.lpcsAmps_Volt = 60;
            lxElectrical.phaseShift = 0;
            lxElectrical.harmonicComp = false;
            lxElectrical.powerFlow = 0;
            lxElectrical.hystOn = 2;
            lxElectrical.hystOff = 2;
            lxElectrical.phase_phase = false;
            lxElectrical.learn = true;
            lxElectrical.thd_thresh = 0;

            lxTiming.dlyClose = 120;
            lxTiming.dlyCloseMult = 0;
            lxTiming.dlyOpen = 120;
            lxTiming.dlyOpenMult = 0;
            lxTiming.dlyTripVolt = 2;
            lxTiming.dlyTripFreq = 0.5;
            lxTiming.swOperate = 7;
            lxTiming.disChargeInhib = false;
            lxTiming.antiOscInhib = true;
            lxTiming.antiOscTime = 600;
            lxTiming.antiOscMax = 4;
            lxTiming.returnToAuto = true;
            lxTiming.tempLag = 30;
            lxTiming.fallBack = 0;

            lxRack.switchSense = 3;
            lxRack.neutSense = 0;
            lxRack.neutRatio = 30;
            lxRack.neutThresh = 20;

            lxWizard.controlOn = 0;
            lxWizard.controlWith = 2;
            lxWizard.lpcsPosition = false;
            lxWizard.relayingVoltage = true;
            lxWizard.capVal = 600;
            lxWizard.kvarClose = 400;
            lxWizard.vOvride = 130;
            lxWizard.vUndride = 119;
            lxWizard.timeLow = 930.0;
            lxWizard.timeHigh = 2230.0;
            lxWizard.tempHigh = 90.0;
            lxWizard.tempLow = 85.0;

            // Clearing the count leaves the configuration with no holidays in use.
            holidayCount = 0;

            //----------set step algorithm------------
            algWizard.zBuildAlgorithm(lxWizard, ref lxStep);

            // zLoadScadaDefaults does not set the Modbus or DNP addresses, so they are set to 1
            // right after it.
            zLoadScadaDefaults();

            lxScada.modbusAddr = 1;
            lxScada.dnpAddr = 1;
        }
        /// <summary>
        /// Finds a serial number, adds the unit to the database if its unit id is not there yet,
        /// and then writes every configuration table for that unit's database row. An existing unit
        /// therefore has its stored settings overwritten with the current ones.
        /// </summary>
        private void butAddDB_Click(object sender, System.EventArgs e)
        {
            this.log.Info("In VAr-Min > Overview user selected:{Add to Database}");

            bool added = false;
            int unitID = id;
            string serial = comm.fText;

            int i;
            // Takes the text from the first "VSN" to the end of the string; for example "Unit
            // VSN1234" becomes "VSN1234".
            if ((i = serial.IndexOf("VSN")) >= 0)
                serial = serial.Substring(i);

            else
            {
                if (dBase.dbVArMinExits(id))
                    serial = dBase.dbGetVArMinSerial(id);

                else
                {
                    // Places the prompt 200 pixels right of and 100 pixels below the parent's
                    // top-left corner. The box is prefilled with "VSN", and Cancel returns an
                    // empty string, which skips the rest of the handler.
                    int x = this.Parent.Left + 200;
                    int y = this.Parent.Top + 100;
                    serial = Microsoft.VisualBasic.Interaction.InputBox("Enter Serial (VSNxxxx)", "Serial Number", "VSN", x, y);
                }
            }
            if (serial != "")
            {
                double version = global.vxID.version;
                string rev_code = global.vxID.revCode;
                Int32 mb_addr = lxScada.modbusAddr;
                Int32 dnp_addr = lxScada.dnpAddr;
                string location = "New";
                DateTime service_date = DateTime.Now;

                // added records whether a new row was created here, so the message below can tell
                // a new unit from one already in the database.
                if (!dBase.dbVArMinExits(unitID))
                {
                    dBase.dbAddVArMin(serial, unitID, version, rev_code, location, service_date, mb_addr, dnp_addr);
                    added = true;
                }
                // Runs even when the unit already existed. A non-positive id means no row was
                // found for this unit id.
                int vmID = dBase.dbGetVArMinID(unitID);
                if (vmID > 0)
                {
                    // The zUpdate* calls receive only the database id, so the current
                    // configuration is staged through zCopyToScratch before any of them runs.
                    global.zCopyToScratch(lxID, lxElectrical, lxTiming, lxRack, lxWizard, lxStep, lxHoliday, lxScada, lxDeadband, lxAnalog, lxBinary);
                    global.zUpdateElectrical(vmID);
                    global.zUpdateTiming(vmID);
                    global.zUpdateWizard(vmID);
                    global.zUpdateRack(vmID);
                    global.zUpdateAlgorithm(vmID);
                    global.zUpdateHolidays(vmID);
                    global.zUpdateScada(vmID);
                    global.zUpdateDeadbands(vmID);
                    global.zUpdateAI_Map(vmID);
                    global.zUpdateBI_Map(vmID);

                    if (added)
                    {
                        MessageBox.Show("Device added to Database\n\nSerial #:\t" + serial + "\nUnit ID:\t" + unitID.ToString(),
                            "Database Add");
                        this.log.Info($"Added device to database:{{serial:{serial},unit_id:{unitID},version:{version},location:{location},service_date:{service_date.ToString("0:MM/dd/yy H:mm:ss")},mb_addr:{Convert.ToInt32(lxScada.modbusAddr)},dnp_addr:{Convert.ToInt32(lxScada.dnpAddr)},db_id:{vmID}}}");
                    }
                    else
                    {
                        MessageBox.Show("Device already in Database\n\nSerial #:\t" + serial + "\nUnit ID:\t" + unitID.ToString(),
                            "Database Add");
                        this.log.Info($"Device already in database:{{serial:{serial},unit_id:{unitID},version:{version},location:{location},service_date:{service_date.ToString("0:MM/dd/yy H:mm:ss")},mb_addr:{Convert.ToInt32(lxScada.modbusAddr)},dnp_addr:{Convert.ToInt32(lxScada.dnpAddr)},db_id:{vmID}}}");
                    }
                }
                else
                {
                    MessageBox.Show("Invalid Unit ID: " + unitID.ToString(), "Database Add");
                    this.log.Warn($"Device not added to Database. Invalid unit_id:{unitID.ToString()}");
                }
            }
        }
        /// <summary>
        /// Sets the button label from whether a database row exists for the current id. Call it
        /// again whenever id changes.
        /// </summary>
        private void zSetDatabaseButtons()
        {
            if (dBase.dbVArMinExits(id))
                butAddDB.Text = "Update Database";
            else
                butAddDB.Text = "Add to Database";
        }

        /// <summary>
        /// Sends the unit id from the spinner and, when passcode access is allowed, the passcode.
        /// With no unit responding, it renames the id in the database instead. Success messages are
        /// gathered in message so that a single box can report both ID and passcode results.
        /// </summary>
        private void butSendID_Click(object sender, System.EventArgs e)
        {
            this.log.Info("In VAr-Min > Overview user selected:{Send ID}");

            // this function deals with sending the ID (different from that of the database) and the passcode
            string message = "";

            // The id is put into both lxID and global.vxID before sending, so zSendIDRegs uses the
            // spinner value.
            lxID.id = nudChangeTo.Value.ToString();
            global.vxID.id = lxID.id;

            if (global.responding == true)
            {
                if (global.zSendIDRegs(false))
                {
                    if (global.zReadIDRegs(false))
                    {
                        zCheckBS(ref this.nudChangeTo, global.vxID.id, "Overview", "Unit ID", "1", 1);
                        // lxID takes the read-back ID block only if the unit still responds after
                        // the read.
                        if (global.responding == true)
                            lxID = global.vxID;

                        // id is parsed from the read-back string, so later database lookups use
                        // the value the unit reported.
                        id = Convert.ToInt32(lxID.id);
                        message = "ID was sent sucessfully";
                        updateWindowText();
                    }
                    else
                        MessageBox.Show("ID not properly sent");
                }
            }
            else
            {
                // Offline path: the database row is moved from the old id to the new one before id
                // itself changes.
                dBase.dbUpdateUnitID(id, Convert.ToInt32(nudChangeTo.Value));
                id = Convert.ToInt32(nudChangeTo.Value);
                this.Text = "Database VAr-Min: ID " + id.ToString();
            }
            zSetDatabaseButtons();
            global.zSetConnectedID();
            this.nudChangeTo.ForeColor = Color.Black;

            if (global.passOK() == true)
            {
                // The passcode is sent only when its box text is red. It is set back to black
                // afterward on every path, including errors.
                if (txtPasscode.ForeColor == Color.Red)
                {
                    try
                    {
                        // A non-numeric or too-large entry throws here and is caught below as
                        // "Invalid Passcode Entry".
                        int pass = Convert.ToInt32(txtPasscode.Text);
                        if (pass < 0 || pass > 9999)
                        {
                            System.Windows.Forms.MessageBox.Show("Passcode Range: 0 - 9999");
                        }
                        else
                        {
                            communicate.zWritePasscode(Convert.ToInt32(txtPasscode.Text), false);
                            communicate.zReadPasscode(false);
                            // The write is confirmed by reading the passcode back. On a mismatch
                            // the box shows what the unit actually holds.
                            if (communicate.passcode == pass)
                            {
                                if (message == "")
                                    message = "Passcode was sent sucessfully";
                                else
                                    message = "ID and Passcode were properly sent";
                            }
                            else
                            {
                                txtPasscode.Text = communicate.passcode.ToString();
                                MessageBox.Show("Passcode not properly sent");
                            }
                        }
                    }
                    catch
                    {
                        MessageBox.Show("Invalid Passcode Entry");
                    }
                    txtPasscode.ForeColor = Color.Black;
                }
            }
            if (message != "")
                MessageBox.Show(message);
        }
        private void butSendParms_Click(object sender, System.EventArgs e)
        {
            this.log.Info("In VAr-Min > Overview user selected:{Send Parameters}");

            zSendParms();
        }
        /// <summary>
        /// Reads the unit's parameters, compares them with the local configuration, and writes only
        /// the differing sections. comBusy stays true for the whole exchange and is cleared on
        /// every exit once the read has succeeded.
        /// </summary>
        private void zSendParms()
        {
            if (global.zReadParms())
            {
                global.comBusy = true;

                global.zCopyVArMinToCompare();
                int cmp = global.zCompareImage(lxID, lxElectrical, lxTiming, lxRack,
                    lxWizard, lxStep, lxHoliday, lxScada, lxDeadband, lxAnalog, lxBinary);
                // NEWER_UNIT is tested first, so if both version bits are set only the "later"
                // prompt appears. Answering No abandons the send.
                if ((cmp & NEWER_UNIT) != 0)
                {
                    if (System.Windows.Forms.MessageBox.Show
                        ("The version of the connected unit is later than this configuration.  Continue?",
                        "Version Discrepancy", System.Windows.Forms.MessageBoxButtons.YesNo) ==
                        System.Windows.Forms.DialogResult.No)
                    {
                        global.comBusy = false;
                        return;
                    }
                }
                else if ((cmp & OLDER_UNIT) != 0)
                {
                    if (System.Windows.Forms.MessageBox.Show
                        ("The version of the connected unit is earlier than this configuration.  Continue?",
                        "Version Discrepancy", System.Windows.Forms.MessageBoxButtons.YesNo) ==
                        System.Windows.Forms.DialogResult.No)
                    {
                        global.comBusy = false;
                        return;
                    }
                }
                // Keeps only the low 14 bits of the comparison result, then adds CMP_SCADA if
                // zCompareScada finds any SCADA difference.
                cmp &= 0x3FFF;
                cmp |= zCompareScada();
                // Sends when anything differs or when the update box is checked, even if the
                // images match.
                if (cmp != 0 || chkUpdate.Checked == true)
                {
                    // Stages the local configuration before the zSend* calls, which take only a
                    // flag.
                    global.zCopyToScratch(lxID, lxElectrical, lxTiming, lxRack, lxWizard,
                        lxStep, lxHoliday, lxScada, lxDeadband, lxAnalog, lxBinary);
                    // Bit 2 is electrical, 4 timing, 8 rack. A failed send sets cmp to 0, which
                    // skips every later section and the success message. For example, cmp = 2 | 8
                    // with a failed electrical send never sends rack.
                    if ((cmp & 2) != 0)
                    {
                        if (global.zSendElectrical(false) == false)
                        {
                            MessageBox.Show("Failed to send Electrical Parmaters", "Comm Error");
                            cmp = 0;
                        }
                    }
                    if ((cmp & 4) != 0)
                    {
                        if (global.zSendTiming(false) == false)
                        {
                            MessageBox.Show("Failed to send Timing Parmaters", "Comm Error");
                            cmp = 0;
                        }
                    }
                    if ((cmp & 8) != 0)
                    {
                        if (global.zSendRack(false) == false)
                        {
                            MessageBox.Show("Failed to send Rack Parmaters", "Comm Error");
                            cmp = 0;
                        }
                    }
                    if ((cmp & CMP_ALGORITM) != 0 || (cmp & 16) != 0)
                    {
                        // A controlOn of 6 sends the step algorithm; any other value sends the
                        // wizard settings. Either CMP_ALGORITM or bit 16 triggers this.
                        if (lxWizard.controlOn != 6)
                        {
                            if (global.zSendWizard(false) == false)
                            {
                                MessageBox.Show("Failed to send Wizard Parmaters", "Comm Error");
                                cmp = 0;
                            }
                        }
                        else
                        {
                            if (global.zSendAlgorithm(false) == false)
                            {
                                MessageBox.Show("Failed to send Algorithm Parmaters", "Comm Error");
                                cmp = 0;
                            }
                        }
                    }
                    if ((cmp & CMP_HOLIDAY) != 0)
                    {
                        if (global.zSendHolidays(false) == false)
                        {
                            MessageBox.Show("Failed to send Holiday Parmaters", "Comm Error");
                            cmp = 0;
                        }
                    }
                    if ((cmp & CMP_SCADA) != 0)
                    {
                        // Converts the local SCADA values into the communicate buffers that
                        // zWriteScada sends.
                        zLoadIndices();
                        if (global.zWriteScada(false) == false)
                        {
                            MessageBox.Show("Failed to send SCADA Parmaters", "Comm Error");
                            cmp = 0;
                        }
                    }
                    // Runs whenever the box is checked, even if cmp was zeroed above. The box is
                    // cleared here, and success sets cmp to 1 so the completion message appears.
                    if (chkUpdate.Checked == true)
                    {
                        chkUpdate.Checked = false;
                        // The hysteresis on/off values are what go into the delta-V close and open
                        // registers.
                        communicate.config.vCorClose = lxElectrical.hystOn;
                        communicate.config.vCorOpen = lxElectrical.hystOff;
                        if (communicate.zWriteVCorRegs(false))
                            cmp = 1;
                        else
                        {
                            MessageBox.Show("Failed to send delta V Parmaters", "Comm Error");
                            cmp = 0;
                        }
                    }
                    if (cmp != 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Parameters Sent Properly", "Transfer Complete");
                    }
                }
                else
                    System.Windows.Forms.MessageBox.Show("VAr-Min and Configuration Image Match", "Transfer Not Necessary");
                global.comBusy = false;
            }
            else
                System.Windows.Forms.MessageBox.Show("Could not read parameters from VAr-Min");
        }
        /// <summary>
        /// Reads every parameter from the unit and, on success, clears the edit colours on the ID
        /// and passcode boxes and reloads the form.
        /// </summary>
        private void butRefresh_Click(object sender, System.EventArgs e)
        {
            this.log.Info("In VAr-Min > Overview user selected:{Refresh}");

            if (communicate.zReadAllParms(false))
            {
                txtPasscode.ForeColor = Color.Black;
                nudChangeTo.ForeColor = Color.Black;
                zVArMinLoad();
            }
            else
            {
                this.log.Warn("Failed to receive all communication back from VAr-Min");
                System.Windows.Forms.MessageBox.Show("Failed to perform a refresh", "VAr-Min Overview Refresh");
            }
        }
        /// <summary>
        /// Sizes the grid's height to all of its rows at the default row height plus 4 pixels; for
        /// example, 10 rows of 20 pixels gives 204. The width is kept. The height uses
        /// Rows.DefaultSize, not the heights AutoSizeRows produced.
        /// </summary>
        public void C1FlexGrid_fix(C1FlexGrid x)
        {
            x.Font = this.Font;
            x.AutoSizeCols();
            x.AutoSizeRows();
            x.ExtendLastCol = true;
            x.Size = new Size(x.Width, (x.Rows.Count * x.Rows.DefaultSize) + 4);
        }
        /// <summary>
        /// Same as C1FlexGrid_fix, but the height fits the given row count instead of the grid's
        /// own; for example, rows = 5 at 20 pixels gives 104.
        /// </summary>
        public void C1FlexGrid_fix_wRows(C1FlexGrid x, int rows)
        {
            x.Font = this.Font;
            x.AutoSizeCols();
            x.AutoSizeRows();
            x.ExtendLastCol = true;
            x.Size = new Size(x.Width, (rows * x.Rows.DefaultSize) + 4);
        }
        public void fix_splitContainers()
        {
        }
        /// <summary>
        /// Entry point for the rack page; it only shows the current values.
        /// </summary>
        private void zRackLoad()
        {
            zShowRackValues();
        }
        /// <summary>
        /// Shows the rack page. rackChangeOK is false while radio buttons are set, so their
        /// CheckedChanged handlers do not change lxRack through zChangeRackValues. zShowTrip sets
        /// it back to true.
        /// </summary>
        private void zShowRackValues()
        {
            spcElectrical.PerformAutoScale();

            //----------neutral and trip settings------------
            rackChangeOK = false;
            // In this branch, AC and no neutral sensing are forced and the panel is disabled.
            // rackChangeOK stays false here, so later neutral radio changes are ignored until
            // zShowTrip runs.
            if (dt1This() == true)
            {
                rbAC.Checked = true;
                rbNone.Checked = true;
                spcElectrical.Panel2.Enabled = false;
            }
            else
            {
                spcElectrical.Panel2.Enabled = true;
                if (acdcOK() == true)
                    gbxTripping.Visible = true;
                else
                    gbxTripping.Visible = false;
                // The transformer and fuse-loss groups are shown only when vt2This is false.
                if (vt2This() == false)
                {
                    gbxTransformer.Visible = true;
                    gbxFuseLoss.Visible = true;
                }
                else
                {
                    gbxTransformer.Visible = false;
                    gbxFuseLoss.Visible = false;
                }
                zShowTrip();
                zShowNeutral();
            }
        }
        /// <summary>
        /// Shows the neutral settings for lxRack.neutSense: 1 is CT, 2 is PT, and any other value
        /// disables the neutral controls. The radio button is checked only when rbChangeOK is true;
        /// zChangeRackValues clears it so that redisplaying does not re-check the radio that raised
        /// the event.
        /// </summary>
        private void zShowNeutral()
        {
            if (lxRack.neutSense == 1)
            {
                if (rbChangeOK)
                    rbCTNeut.Checked = true;
                zSetRack(true);
                lblNeutral.Text = "CT Ratio";
                lblColonNeut.Text = ":";
                cbo_ctRat.Visible = true;
                lblAmps.Text = "Amps";
                // With a ratio to 5, the spinner shows neutRatio times 5 and steps by 5; for
                // example, neutRatio 30 shows 150 (150:5). With a ratio to 1, 30 shows as 30.
                // zCarbonRackValues divides by 5 again.
                if (Settings.Default.CT_To == 5)
                {
                    cbo_ctRat.Text = "5";
                    zCheckBS(ref this.nudNeutral, lxRack.neutRatio * 5, "Electrical", "Neutral CT Ratio", "100:5", 100);
                    nudNeutral.Increment = new decimal(5);
                }
                else
                {
                    cbo_ctRat.Text = "1";
                    zCheckBS(ref this.nudNeutral, lxRack.neutRatio, "Electrical", "Neutral CT Ratio", "20:1", 20);
                    nudNeutral.Increment = 1;
                }
                zCheckBS(ref this.nudThreshold, lxRack.neutThresh, "Electrical", "Neutral Threshold", "40 Amps", 40);
            }
            else if (lxRack.neutSense == 2)
            {
                if (rbChangeOK)
                    rbPT.Checked = true;
                zSetRack(true);
                lblNeutral.Text = "PT Secondary";
                lblColonNeut.Text = "Volts";
                cbo_ctRat.Visible = false;
                lblAmps.Text = "Volts";
                // PT mode always shows neutRatio times 5 volts; for example, 24 shows 120.
                zCheckBS(ref this.nudNeutral, lxRack.neutRatio * 5, "Electrical", "Neutral PT Voltage", "120 Volts", 120);
                nudNeutral.Increment = new decimal(5);
                zCheckBS(ref this.nudThreshold, lxRack.neutThresh, "Electrical", "Neutral Threshold", "40 Amps", 40);
            }
            else
            {
                if (rbChangeOK)
                    rbNone.Checked = true;
                zSetRack(false);
            }
            // The fuse lockout checkbox exists only for versions where lockoutOK is true.
            if (global.lockoutOK(lxID.version) == true)
            {
                chkFuseLO.Visible = true;
                chkFuseLO.Checked = lxRack.fuseLockoutInh;
            }
            else
                chkFuseLO.Visible = false;
        }
        /// <summary>
        /// Maps lxRack.switchSense to a radio button: 3 both, 2 close, 1 trip, and any other value
        /// (for example 5) neither. It re-enables rackChangeOK at the end, after all rack radios
        /// are set.
        /// </summary>
        private void zShowTrip()
        {
            switch (lxRack.switchSense)
            {
                case 3:
                    rbBoth.Checked = true;
                    break;
                case 2:
                    rbClose.Checked = true;
                    break;
                case 1:
                    rbTrip.Checked = true;
                    break;
                default:
                    rbNeither.Checked = true;
                    break;
            }
            rbDC.Checked = lxRack.dcTrip;
            rbAC.Checked = !lxRack.dcTrip;
            rackChangeOK = true;
        }
        /// <summary>
        /// Enables or disables all the neutral inputs together, including the fuse lockout
        /// checkbox.
        /// </summary>
        private void zSetRack(bool v)
        {
            lblNeutral.Enabled = v;
            lblColonNeut.Enabled = v;
            lblAmps.Enabled = v;
            lblThreshold.Enabled = v;
            cbo_ctRat.Enabled = v;
            nudNeutral.Enabled = v;
            nudThreshold.Enabled = v;
            chkFuseLO.Enabled = v;
        }
        /// <summary>
        /// Copies the rack page controls back into lxRack, reversing zShowNeutral and zShowTrip.
        /// With no neutral sensing, the old ratio and threshold are kept.
        /// </summary>
        private void zCarbonRackValues()
        {
            if (rbCTNeut.Checked)
            {
                lxRack.neutSense = 1;
                // Integer division drops any remainder; for example, 152 becomes 30, the same as
                // 150.
                if (Settings.Default.CT_To == 5)
                    lxRack.neutRatio = Convert.ToInt32(nudNeutral.Value) / 5;
                else
                    lxRack.neutRatio = Convert.ToInt32(nudNeutral.Value);
                lxRack.neutThresh = Convert.ToInt32(nudThreshold.Value);
            }
            else if (rbPT.Checked)
            {
                lxRack.neutSense = 2;
                lxRack.neutRatio = Convert.ToInt32(nudNeutral.Value) / 5;
                lxRack.neutThresh = Convert.ToInt32(nudThreshold.Value);
            }
            else
            {
                lxRack.neutSense = 0;
            }

            if (rbBoth.Checked)
                lxRack.switchSense = 3;
            else if (rbClose.Checked)
                lxRack.switchSense = 2;
            else if (rbTrip.Checked)
                lxRack.switchSense = 1;
            else
                lxRack.switchSense = 0;

            lxRack.dcTrip = rbDC.Checked;
            lxRack.fuseLockoutInh = chkFuseLO.Checked;
        }
        private void rbCTNeut_CheckedChanged(object sender, System.EventArgs e)
        {
            zChangeRackValues();
        }
        private void rbPT_CheckedChanged(object sender, System.EventArgs e)
        {
            zChangeRackValues();
        }
        private void rbNone_CheckedChanged(object sender, System.EventArgs e)
        {
            zChangeRackValues();
        }
        private void cbo_ctRat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The CT ratio choice is saved to user settings, so it also applies to later sessions,
            // and the neutral display is rebuilt in the new units.
            Settings.Default.CT_To = Convert.ToInt32(cbo_ctRat.Text);
            Settings.Default.Save();
            zChangeRackValues();
        }
        private void rbNeither_CheckedChanged(object sender, System.EventArgs e)
        {
            // Assigns started instead of true, so changes made while the form is not yet started
            // leave rackModified false.
            rackModified = started;
        }
        private void rbTrip_CheckedChanged(object sender, System.EventArgs e)
        {
            rackModified = started;
        }
        private void rbClose_CheckedChanged(object sender, System.EventArgs e)
        {
            rackModified = started;
        }
        private void rbBoth_CheckedChanged(object sender, System.EventArgs e)
        {
            rackModified = started;
        }
        private void nudNeutral_ValueChanged(object sender, System.EventArgs e)
        {
            rackModified = started;
        }
        private void nudThreshold_ValueChanged(object sender, System.EventArgs e)
        {
            rackModified = started;
        }
        private void rbDC_CheckedChanged(object sender, System.EventArgs e)
        {
            rackModified = started;
        }
        private void chkFuseLO_CheckedChanged(object sender, System.EventArgs e)
        {
            rackModified = started;
        }
        /// <summary>
        /// Handles a change of neutral sensing mode, but only while rackChangeOK is true.
        /// rbChangeOK is cleared during zShowNeutral so that it does not check a radio button again
        /// and re-enter this method. Unlike the other handlers, this sets rackModified to true
        /// whether or not started is set.
        /// </summary>
        private void zChangeRackValues()
        {
            if (rackChangeOK)
            {
                rbChangeOK = false;
                if (rbCTNeut.Checked)
                    lxRack.neutSense = 1;
                else if (rbPT.Checked)
                    lxRack.neutSense = 2;
                else if (rbNone.Checked)
                    lxRack.neutSense = 0;

                rackModified = true;
                zShowNeutral();
                rbChangeOK = true;
            }
        }
        /// <summary>
        /// Adjusts the SCADA page for the unit's capabilities before showing it. None of these
        /// changes is undone here, so they stay in effect for the life of the form.
        /// </summary>
        private void zShowScadaPage()
        {
            if (global.unsolicitedOK(lxID.version) == false)
                gbxDNP.Width = 184;
            // Without lockout support, only binary map indices 0 through 7 are used.
            if (global.lockoutOK(lxID.version) == false)
                max_dnp_binary = 7;
            if (fallbackOK() == false)
            {
                DNP_BINARY[8] = "Cap Discharge Delay";
                DNP_ANALOG[14] = "Anti-Osc Pending Timer";
            }
            // Single-phase units use analog indices 0 through 16 and the NUM_DEADBAND_0 deadband
            // count.
            if (global.threePhaseThis() == false)
            {
                max_dnp_analog = 16;
                num_deadband = NUM_DEADBAND_0;
            }

            setUnsol(lxScada.urbeActive);
            zShowDeadbands();
            zShowAnalogMap(-1);
            zShowBinaryMap(-1);
            zShowSCADA();
        }
        /// <summary>
        /// Sets default SCADA communication settings and builds the default DNP point maps and
        /// deadbands.
        /// </summary>
        private void zLoadScadaDefaults()
        {
            lxScada.modbusBaud = 3;
            lxScada.dnpBaud = 3;
            lxScada.dnpClock = false;
            lxScada.rbeBIclass = 1;
            lxScada.rbeAIclass = 2;
            lxScada.urbeAddr = 1024;
            lxScada.urbeMinEv = FUSE;
            lxScada.urbeNotify = 15;
            lxScada.urbeRetry = 0;
            lxScada.urbeActive = false;

            bool n = true;
            int[] pMap;
            if (global.threePhaseThis(lxID.version) == true)
                pMap = DNP_ANLGX_1;
            else
                pMap = DNP_ANLGX_0;
            // Copies the default map up to and including its first -1, then fills the rest with -1
            // through max_dnp_analog inclusive. For example, {3, 5, -1, 8} with a maximum of 3
            // gives 3, 5, -1, -1. The arrays need max_dnp_analog + 1 entries.
            for (int i = 0; i <= max_dnp_analog; i++)
            {
                if (n)
                {
                    lxAnalog[i] = pMap[i];
                    if (pMap[i] == -1)
                        n = false;
                }
                else
                    lxAnalog[i] = -1;
            }
            n = true;
            // The binary defaults depend on lockout support, and are filled the same way as the
            // analog map.
            if (global.lockoutOK(lxID.version) == true)
                pMap = DNP_BINX_1;
            else
                pMap = DNP_BINX_0;
            for (int i = 0; i <= max_dnp_binary; i++)
            {
                if (n)
                {
                    lxBinary[i] = pMap[i];
                    if (pMap[i] == -1)
                        n = false;
                }
                else
                    lxBinary[i] = -1;
            }
            for (int i = 0; i < num_deadband; i++)
                lxDeadband[i] = DNP_DEADBAND[i];
        }
        /// <summary>
        /// Copies what was read from the unit into the local SCADA structures, turning raw deadband
        /// integers into display units.
        /// </summary>
        private void zReadIndices()
        {
            for (int i = 0; i < num_deadband; i++)
                lxDeadband[i] = Convert.ToDouble(communicate.deadband[i]);
            // Slots 0, 1, 6, 17, 18, 19, 24, 25 and MAX_DNP_ANALOG_1 are tenths, and slot 9 is
            // hundredths. For example, a raw 25 becomes 2.5, and a raw 150 in slot 9 becomes 1.5.
            lxDeadband[0] /= 10;
            lxDeadband[1] /= 10;
            lxDeadband[6] /= 10;
            lxDeadband[9] /= 100;
            lxDeadband[17] /= 10;
            lxDeadband[18] /= 10;
            lxDeadband[19] /= 10;
            lxDeadband[24] /= 10;
            lxDeadband[25] /= 10;
            lxDeadband[MAX_DNP_ANALOG_1] /= 10;
            for (int i = 0; i <= max_dnp_analog; i++)
                lxAnalog[i] = communicate.analogMap[i];
            for (int i = 0; i <= max_dnp_binary; i++)
                lxBinary[i] = communicate.binaryMap[i];

            lxScada.modbusAddr = communicate.config.addrModbus;
            lxScada.modbusBaud = communicate.config.baudModbus;
            lxScada.dnpAddr = communicate.config.addrDNP;
            lxScada.dnpBaud = communicate.config.baudDNP;
            lxScada.dnpClock = communicate.control.clockDNP;
            // The class and unsolicited reporting fields are read only on versions that support
            // unsolicited reporting. Otherwise they keep their earlier values.
            if (global.unsolicitedOK(lxID.version) == true)
            {
                lxScada.rbeBIclass = communicate.config.biClass;
                lxScada.rbeAIclass = communicate.config.aiClass;
                lxScada.urbeAddr = communicate.config.unsolAddr;
                lxScada.urbeMinEv = communicate.config.unsolMinEvents;
                lxScada.urbeNotify = communicate.config.unsolNotifyDly;
                lxScada.urbeRetry = communicate.config.unsolRetryDly;
                if (global.lockoutOK(lxID.version) == true)
                    lxScada.urbeActive = communicate.control.unsolOK;
                else
                    lxScada.urbeActive = communicate.binary.unsolOK;
                setUnsol(lxScada.urbeActive);
            }
        }
        /// <summary>
        /// Returns CMP_SCADA at the first difference between the local SCADA settings and the
        /// unit's read values, or 0 if all match. Each deadband is scaled back to a raw integer
        /// first; for example, 2.5 in slot 0 becomes 25. Convert.ToInt32 rounds half to even, so
        /// 0.25 times 10 becomes 2.
        /// </summary>
        private int zCompareScada()
        {
            for (int i = 0; i < num_deadband; i++)
            {
                // The scaling here has to match zLoadIndices exactly. Every slot divided in
                // zReadIndices is scaled back up here before it is compared.
                switch (i)
                {
                    case 0:
                    case 1:
                    case 6:
                        if (Convert.ToInt32(lxDeadband[i] * 10) != communicate.deadband[i])
                            return CMP_SCADA;
                        break;
                    case 9:
                        if (Convert.ToInt32(lxDeadband[i] * 100) != communicate.deadband[i])
                            return CMP_SCADA;
                        break;
                    default:
                        if (Convert.ToInt32(lxDeadband[i] * (zTenthsDeadband(i) ? 10 : 1)) != communicate.deadband[i])
                            return CMP_SCADA;
                        break;
                }
            }
            for (int i = 0; i <= max_dnp_analog; i++)
            {
                if (lxAnalog[i] != communicate.analogMap[i])
                    return CMP_SCADA;
            }
            for (int i = 0; i <= max_dnp_binary; i++)
            {
                if (lxBinary[i] != communicate.binaryMap[i])
                    return CMP_SCADA;
            }
            if (lxScada.modbusAddr != communicate.config.addrModbus)
                return CMP_SCADA;
            if (lxScada.modbusBaud != communicate.config.baudModbus)
                return CMP_SCADA;
            if (lxScada.dnpAddr != communicate.config.addrDNP)
                return CMP_SCADA;
            if (lxScada.dnpBaud != communicate.config.baudDNP)
                return CMP_SCADA;
            if (lxScada.dnpClock != communicate.control.clockDNP)
                return CMP_SCADA;
            if (global.unsolicitedOK(lxID.version) == true)
            {
                if (lxScada.rbeBIclass != communicate.config.biClass)
                    return CMP_SCADA;
                if (lxScada.rbeAIclass != communicate.config.aiClass)
                    return CMP_SCADA;
                if (lxScada.urbeAddr != communicate.config.unsolAddr)
                    return CMP_SCADA;
                if (lxScada.urbeMinEv != communicate.config.unsolMinEvents)
                    return CMP_SCADA;
                if (lxScada.urbeNotify != communicate.config.unsolNotifyDly)
                    return CMP_SCADA;
                if (lxScada.urbeRetry != communicate.config.unsolRetryDly)
                    return CMP_SCADA;
                // The flag is read back from control on lockout-capable versions, as zReadIndices
                // does.
                if (lxScada.urbeActive != (global.lockoutOK(lxID.version) ? communicate.control.unsolOK : communicate.binary.unsolOK))
                    return CMP_SCADA;
                // Inside the unsolicited block, the timing fallback and THD threshold are also
                // compared with the unit's config values.
                if (lxTiming.fallBack != communicate.config.fallbackTime)
                    return CMP_SCADA;
                if (lxElectrical.thd_thresh != communicate.config.thd_thresh)
                    return CMP_SCADA;
            }
            return 0;
        }
        /// <summary>
        /// Names the deadband slots, besides the explicit cases 0, 1 and 6, that are held in
        /// tenths. The list matches the slots zReadIndices divides by 10.
        /// </summary>
        private bool zTenthsDeadband(int i)
        {
            return i == 17 || i == 18 || i == 19 || i == 24 || i == 25 || i == MAX_DNP_ANALOG_1;
        }
        /// <summary>
        /// Reverses zReadIndices: writes the local deadbands, point maps and communication settings
        /// into the communicate buffers, scaling deadbands back to raw integers. For example, 2.5
        /// becomes 25, and 1.5 in slot 9 becomes 150. zSendParms calls this just before
        /// zWriteScada.
        /// </summary>
        private void zLoadIndices()
        {
            for (int i = 0; i < num_deadband; i++)
            {
                switch (i)
                {
                    case 0:
                    case 1:
                    case 6:
                        communicate.deadband[i] = Convert.ToInt32(lxDeadband[i] * 10);
                        break;
                    case 9:
                        communicate.deadband[i] = Convert.ToInt32(lxDeadband[i] * 100);
                        break;
                    default:
                        communicate.deadband[i] = Convert.ToInt32(lxDeadband[i] * (zTenthsDeadband(i) ? 10 : 1));
                        break;
                }
            }
            for (int i = 0; i <= max_dnp_analog; i++)
                communicate.analogMap[i] = lxAnalog[i];
            for (int i = 0; i <= max_dnp_binary; i++)
                communicate.binaryMap[i] = lxBinary[i];

            communicate.config.addrModbus = lxScada.modbusAddr;
            communicate.config.baudModbus = lxScada.modbusBaud;
            communicate.config.addrDNP = lxScada.dnpAddr;
            communicate.config.baudDNP = lxScada.dnpBaud;
            communicate.control.clockDNP = lxScada.dnpClock;
            // The unsolicited settings go into the buffers only on versions that support them,
            // matching the condition in zReadIndices.
            if (global.unsolicitedOK(lxID.version) == true)
            {
                communicate.config.biClass = lxScada.rbeBIclass;
                communicate.config.aiClass = lxScada.rbeAIclass;
                communicate.config.unsolAddr = lxScada.urbeAddr;
                communicate.config.unsolMinEvents = lxScada.urbeMinEv;
                communicate.config.unsolNotifyDly = lxScada.urbeNotify;
                communicate.config.unsolRetryDly = lxScada.urbeRetry;
                communicate.control.unsolOK = lxScada.urbeActive;
            }
        }
    }
}
