/*
 * Shows the VAr-Min records in a grid bound to a dataset, saves edits and deletes, keeps a stored
 * passcode, and exports or imports one unit's full configuration as a text file. The grid's edit
 * and delete events set dataChanged and queue deleted row ids in del_id, and butUpdate_Click or
 * the closing prompt writes the table back. The ids are passed to global.zDeleteVArMin only after
 * a save with no duplicate unit IDs. Export reads the selected row's settings through dBase and
 * writes one "Label : value" line each. Import parses such a file into global.imp, reads each
 * value back by the same label, and adds it as a new record.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace VAr_Min_Companion_Software
{
    public partial class frmDatabase : Form
    {
        /// <summary>
        /// Sizes both del_id and vc_unit, so the duplicate check assumes at most 200 grid rows and
        /// the delete queue at most 200 deletes between saves.
        /// </summary>
        private const int MAX_VM = 200;

        /// <summary>
        /// Set by any cell edit or row delete and cleared only after a save in butUpdate_Click; it
        /// decides whether closing asks to save.
        /// </summary>
        private bool dataChanged = false;
        /// <summary>
        /// Queue of column-0 values of deleted rows, filled from slot 0 by dx; a 0 entry marks the
        /// end of the queue when it is drained.
        /// </summary>
        private int[] del_id = new int[MAX_VM];
        /// <summary>
        /// Holds the column-2 unit IDs of every grid row during the duplicate check.
        /// </summary>
        private int[] vc_unit = new int[MAX_VM];
        /// <summary>
        /// Next free slot in del_id; it returns to 0 after each successful save.
        /// </summary>
        private int dx = 0;
        /// <summary>
        /// Stays false until Load has set the passcode text, so that first assignment is not taken
        /// as a user edit.
        /// </summary>
        private bool started = false;

        public frmDatabase()
        {
            InitializeComponent();
        }

        private void frmDatabase_Load(object sender, EventArgs e)
        {
            // The adapter has ClearBeforeFill set, so each Fill replaces the table's rows instead
            // of appending to them.
            this.vArMinTableAdapter.Fill(this.varminDataSet.VArMin);
            vArMinBindingSource.Sort = "unit_id";
            // This raises TextChanged, but started is still false, so the box is not turned red.
            txtPasscode.Text = Properties.Settings.Default.passcode.ToString();
            started = true;
        }

        private void butExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmDatabase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Yes writes the table through the adapter, No closes without saving, and Cancel keeps
            // the form open; the passcode check below still runs in every case.
            if (dataChanged)
            {
                DialogResult yn;
                yn = MessageBox.Show("Data has Changed.  Save Changes?", "RTUs", MessageBoxButtons.YesNoCancel);
                switch (yn)
                {
                    case DialogResult.Yes:
                        // Only the adapter update runs on this path; the del_id queue is handed to
                        // global.zDeleteVArMin only in butUpdate_Click.
                        this.vArMinTableAdapter.Update(this.varminDataSet.VArMin);
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
            // A red foreground is the only sign that the passcode was edited, so it is validated
            // and saved only then.
            if (txtPasscode.ForeColor == Color.Red)
            {
                try
                {
                    // Non-numeric or empty text throws FormatException, and text beyond the int
                    // range throws OverflowException; the catch below handles both.
                    int newpass = Convert.ToInt32(txtPasscode.Text);
                    // The range is inclusive: 9999 is stored, while 10000 or -1 shows the message
                    // and keeps the form open.
                    if (newpass < 0 || newpass > 9999)
                    {
                        MessageBox.Show("Passcode Range: 0 - 9999");
                        e.Cancel = true;
                    }
                    else
                    {
                        Properties.Settings.Default.passcode = newpass;
                        Properties.Settings.Default.Save();
                    }
                }
                catch
                {
                    MessageBox.Show("Invalid Passcode Entry");
                    e.Cancel = true;
                }
                // The colour is reset on every outcome, so after an error a second close attempt
                // skips this check unless the text is edited again.
                txtPasscode.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void frmDatabase_Resize(object sender, EventArgs e)
        {
            // The grid's height follows the form's height less 56 pixels. For example, a form
            // height of 400 gives a grid height of 344, while a height of 150 gives 94, which is
            // not over 100, so the grid keeps its previous height.
            int h = this.Height - 56;
            if (h > 100) tdgDatabase.Height = h;
        }

        /// <summary>
        /// Any finished cell edit marks the data dirty, shows the Update button and adds an
        /// asterisk to the title until a save clears them.
        /// </summary>
        private void tdgDatabase_AfterColEdit(object sender, ColEventArgs e)
        {
            dataChanged = true;
            butUpdate.Visible = true;
            this.Text = "VAr-Min ID Database *";
        }

        /// <summary>
        /// The whole table is saved only when the unit IDs are all distinct. After the save it is
        /// reloaded and the queued deleted ids are drained.
        /// </summary>
        private void butUpdate_Click(object sender, EventArgs e)
        {
            bool ok = true;
            int dup = 0;
            int r = vArMinBindingSource.Count;
            // Deleted rows are not counted by the binding source.
            // Column 2 holds the unit ID; no two rows may share one, or nothing is saved.
            for (int i = 0; i < r; i++) vc_unit[i] = Convert.ToInt32(tdgDatabase[i, 2]);
            // Compares each pair once. dup keeps the last duplicate found, so for unit IDs 3, 5,
            // 3, 5 the message names 5.
            for (int i = 0; i < r; i++)
            {
                for (int j = i + 1; j < r; j++)
                {
                    if (vc_unit[i] == vc_unit[j])
                    {
                        ok = false;
                        dup = vc_unit[i];
                    }
                }
            }
            if (ok)
            {
                // Update writes the table's pending inserts, edits and deletes to the database,
                // and Fill then reloads it so the grid shows what was stored.
                this.vArMinTableAdapter.Update(this.varminDataSet.VArMin);
                this.vArMinTableAdapter.Fill(this.varminDataSet.VArMin);
                dataChanged = false;
                butUpdate.Visible = false;
                this.Text = "VAr-Min ID Database";
                // dx is reset before the queue is drained; the loop below zeroes each slot it
                // passes, so the next delete starts again at slot 0.
                dx = 0;
                for (int i = 0; i < MAX_VM; i++)
                {
                    // The queue ends at the first 0 slot; slots are filled from 0 without gaps, so
                    // every queued id before it is handled.
                    if (del_id[i] == 0) break;
                    global.zDeleteVArMin(del_id[i]);
                    del_id[i] = 0;
                }
            }
            else MessageBox.Show("More than one ID: " + dup.ToString());
        }

        private void tdgDatabase_AfterDelete(object sender, EventArgs e)
        {
            // A delete marks the data as changed.
            dataChanged = true;
            butUpdate.Visible = true;
            this.Text = "VAr-Min ID Database *";
        }

        /// <summary>
        /// Runs before the grid removes the row, while tdgDatabase.Row still points at it, and
        /// records that row's column-0 value in the next queue slot.
        /// </summary>
        private void tdgDatabase_BeforeDelete(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
            del_id[dx++] = Convert.ToInt32(tdgDatabase[tdgDatabase.Row, 0]);
        }

        private void txtPasscode_TextChanged(object sender, EventArgs e)
        {
            // Only edits made after Load mark the passcode for validation on close.
            if (started) txtPasscode.ForeColor = Color.Red;
        }

        private void butExport_Click(object sender, EventArgs e)
        {
            // An empty saved folder falls back to the application's startup folder.
            if (Properties.Settings.Default.dirExportImport == "") dlgSave.InitialDirectory = Application.StartupPath; else dlgSave.InitialDirectory = Properties.Settings.Default.dirExportImport;
            dlgSave.FileName = Properties.Settings.Default.fileExportImport;
            dlgSave.Filter = "Configuration files (*.vmcfg)|*.vmcfg";
            dlgSave.DefaultExt = "vmcfg";
            dlgSave.AddExtension = true;
            dlgSave.CheckFileExists = false;
            dlgSave.OverwritePrompt = true;
            if (dlgSave.ShowDialog() == DialogResult.OK)
            {
                // The folder and the full file name chosen are stored so the next export or import
                // dialog opens with them.
                Properties.Settings.Default.dirExportImport = dlgSave.InitialDirectory;
                Properties.Settings.Default.fileExportImport = dlgSave.FileName;
                Properties.Settings.Default.Save();
                zExport(dlgSave.FileName);
            }
        }

        private void butImport_Click(object sender, EventArgs e)
        {
            // Uses the same stored folder and file name as the export dialog, so both dialogs open
            // on the last file used.
            if (Properties.Settings.Default.dirExportImport == "") dlgOpen.InitialDirectory = Application.StartupPath; else dlgOpen.InitialDirectory = Properties.Settings.Default.dirExportImport;
            dlgOpen.FileName = Properties.Settings.Default.fileExportImport;
            dlgOpen.Filter = "Configuration files (*.vmcfg)|*.vmcfg";
            dlgOpen.AddExtension = true;
            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                Properties.Settings.Default.dirExportImport = dlgOpen.InitialDirectory;
                Properties.Settings.Default.fileExportImport = dlgOpen.FileName;
                Properties.Settings.Default.Save();
                zImport(dlgOpen.FileName);
            }
        }

        /// <summary>
        /// Writes the selected grid row's unit as lines of a label padded to eleven characters, a
        /// colon and a value. zImport splits each line at ':' and trims both sides, so a value
        /// containing a colon produces a line the import drops. Every label written here must match
        /// the label zImport asks for.
        /// </summary>
        private void zExport(string saveFile)
        {
            // The record is taken from dBase.varmin at the grid's current row index, so that list
            // must be in the same order as the grid rows.
            dBase.dbGetVArMins(1);
            int grid_row = tdgDatabase.Row;
            // The id field, not unit_id, is the key passed to every per-unit query below.
            int unit_id = dBase.varmin[grid_row].id;
            StreamWriter expFile = new StreamWriter(saveFile);
            expFile.WriteLine("Serial     : " + dBase.varmin[grid_row].serial);
            expFile.WriteLine("Unit ID    : " + dBase.varmin[grid_row].unit_id.ToString());
            expFile.WriteLine("Version    : " + dBase.varmin[grid_row].version.ToString());
            expFile.WriteLine("RevCode    : " + dBase.varmin[grid_row].rev_code);
            expFile.WriteLine("Location   : " + dBase.varmin[grid_row].location);
            expFile.WriteLine("ServiceDate: " + dBase.varmin[grid_row].service_date.ToShortDateString());
            expFile.WriteLine("Modbus     : " + dBase.varmin[grid_row].modbus.ToString());
            expFile.WriteLine("DNP Addr   : " + dBase.varmin[grid_row].dnp.ToString());
            global.hElectrical elec;
            global.hTiming time;
            global.hWizard wizz;
            global.hRack rack;
            global.hScada scad;
            // The sizes 27, 27 and 12 match the loops that write the deadbands, analog map and
            // binary map.
            double[] sing = new double[27];
            int[] mapalg = new int[27];
            int[] mapbin = new int[12];
            elec = new global.hElectrical();
            dBase.dbGetElectrical(unit_id, ref elec);
            expFile.WriteLine("Primary    : " + elec.primary.ToString());
            expFile.WriteLine("Secondary  : " + elec.secondary.ToString());
            expFile.WriteLine("Frequency  : " + elec.frequency.ToString());
            expFile.WriteLine("LPCS T/F   : " + elec.sensor.ToString());
            expFile.WriteLine("CT Ratio   : " + elec.ctRatio.ToString());
            expFile.WriteLine("LPCS Type  : " + elec.lpcs.ToString());
            expFile.WriteLine("Max Current: " + elec.lpcsMaxCur.ToString());
            expFile.WriteLine("LPCS Ratio : " + elec.lpcsAmps_Volt.ToString());
            expFile.WriteLine("Phase Shft : " + elec.phaseShift.ToString());
            expFile.WriteLine("H-Comp T/F : " + elec.harmonicComp.ToString());
            expFile.WriteLine("Power Dir  : " + elec.powerFlow.ToString());
            expFile.WriteLine("Ph-Ph T/F  : " + elec.phase_phase.ToString());
            expFile.WriteLine("V-Cor T/F  : " + elec.learn.ToString());
            expFile.WriteLine("THD Thresh : " + elec.thd_thresh.ToString());
            time = new global.hTiming();
            dBase.dbGetTiming(unit_id, ref time);
            expFile.WriteLine("Close Delay: " + time.dlyClose.ToString());
            expFile.WriteLine("Close Mult : " + time.dlyCloseMult.ToString());
            expFile.WriteLine("Open Delay : " + time.dlyOpen.ToString());
            expFile.WriteLine("Open Mult  : " + time.dlyOpenMult.ToString());
            expFile.WriteLine("Trip Volt  : " + time.dlyTripVolt.ToString());
            expFile.WriteLine("Trip Freq  : " + time.dlyTripFreq.ToString());
            expFile.WriteLine("Switch Op  : " + time.swOperate.ToString());
            expFile.WriteLine("Disch Inhib: " + time.disChargeInhib.ToString());
            expFile.WriteLine("A/O Inhib  : " + time.antiOscInhib.ToString());
            expFile.WriteLine("A/O Time   : " + time.antiOscTime.ToString());
            expFile.WriteLine("A/O Max Ops: " + time.antiOscMax.ToString());
            expFile.WriteLine("Rtn to Auto: " + time.returnToAuto.ToString());
            expFile.WriteLine("Temp Lag   : " + time.tempLag.ToString());
            expFile.WriteLine("Fallback   : " + time.fallBack.ToString());
            wizz = new global.hWizard();
            dBase.dbGetWizard(unit_id, ref wizz);
            expFile.WriteLine("Control On : " + wizz.controlOn.ToString());
            expFile.WriteLine("With       : " + wizz.controlWith.ToString());
            expFile.WriteLine("LPCS Upline: " + wizz.lpcsPosition.ToString());
            expFile.WriteLine("Relaying   : " + wizz.relayingVoltage.ToString());
            expFile.WriteLine("Bank kVAr  : " + wizz.capVal.ToString());
            expFile.WriteLine("Close kVAr : " + wizz.kvarClose.ToString());
            // Written times ten; the import divides by ten to undo this.
            expFile.WriteLine("V Override : " + (10.0 * wizz.vOvride).ToString());
            expFile.WriteLine("V Underide : " + (10.0 * wizz.vUndride).ToString());
            expFile.WriteLine("Time On    : " + wizz.timeLow.ToString());
            expFile.WriteLine("Time Off   : " + wizz.timeHigh.ToString());
            expFile.WriteLine("Temp On    : " + wizz.tempHigh.ToString());
            expFile.WriteLine("Temp Off   : " + wizz.tempLow.ToString());
            rack = new global.hRack();
            dBase.dbGetRack(unit_id, ref rack);
            expFile.WriteLine("Swtch Sense: " + rack.switchSense.ToString());
            expFile.WriteLine("Fuse Sense : " + rack.neutSense.ToString());
            expFile.WriteLine("Ratio      : " + rack.neutRatio.ToString());
            expFile.WriteLine("Threshold  : " + rack.neutThresh.ToString());
            expFile.WriteLine("DC Trip    : " + rack.dcTrip.ToString());
            expFile.WriteLine("B/F Inhibit: " + rack.fuseLockoutInh.ToString());
            // Indexed as [direction, step, field]. Direction 0 holds the open steps and 1 the
            // close steps; fields 0 to 4 are values and field 5 is the active flag.
            int[,,] activity = new int[2, 10, 6];
            dBase.dbGetAlgorithm(unit_id, ref activity);
            int opensteps = 10;
            int closesteps = 10;
            // Each count is the first step index from 1 whose active flag (slot 5) is 0; index 0
            // is not tested, and a count stays 10 when steps 1 to 9 are all active.
            for (int i = 1; i < 10; i++)
            {
                // Each count keeps the first inactive index found. For example, open flags
                // 1,1,1,0,1 give opensteps 3.
                if (opensteps == 10)
                {
                    if (activity[0, i, 5] == 0) opensteps = i;
                }
                if (closesteps == 10)
                {
                    if (activity[1, i, 5] == 0) closesteps = i;
                }
            }
            expFile.WriteLine("Open Steps : " + opensteps.ToString());
            expFile.WriteLine("Close Steps: " + closesteps.ToString());
            // "Open   " and "Closed " are both seven characters. Step 3 of the open list is
            // written as "Open   3   : a,b,c,d,e", which trims back to the key "Open   3" that
            // zImport builds.
            string twc = "Open   ";
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    // Writes steps from 0 until the first flag that is not 1. With flags 1,1,1,0
                    // this writes steps 0 to 2, which agrees with the count of 3 above.
                    if (activity[i, j, 5] != 1) break;
                    string t = twc + j.ToString() + "   : ";
                    for (int k = 0; k < 4; k++) t = t + activity[i, j, k].ToString() + ",";
                    t = t + activity[i, j, 4].ToString();
                    expFile.WriteLine(t);
                }
                twc = "Closed ";
            }
            // A month of 0 marks the end of the holiday list.
            global.hHoliday[] holed = new global.hHoliday[50];
            dBase.dbGetHolidays(unit_id, ref holed);
            // The count written is the index of the first entry with month 0; if all 50 entries
            // have a month set, no "Holidays" line is written.
            for (int i = 0; i < 50; i++)
            {
                if (holed[i].month == 0)
                {
                    expFile.WriteLine("Holidays   : " + i.ToString());
                    break;
                }
            }
            for (int i = 0; i < 50; i++)
            {
                if (holed[i].month == 0) break;
                string h = "Holiday ";
                // Indices below 10 get an extra space, giving "Holiday  3" next to "Holiday 12";
                // zImport builds the same padded key.
                if (i < 10) h = h + " ";
                h = h + i.ToString() + " : ";
                h = h + holed[i].year.ToString() + "," + holed[i].month.ToString() + "," + holed[i].day.ToString() + "," + holed[i].dow.ToString();
                expFile.WriteLine(h);
            }
            scad = new global.hScada();
            dBase.dbGetScada(unit_id, ref scad);
            expFile.WriteLine("Modbus Baud: " + scad.modbusBaud.ToString());
            expFile.WriteLine("DNP Baud   : " + scad.dnpBaud.ToString());
            expFile.WriteLine("DNP Clock  : " + scad.dnpClock.ToString());
            expFile.WriteLine("Unsol OK   : " + scad.urbeActive.ToString());
            expFile.WriteLine("Unsol Addr : " + scad.urbeAddr.ToString());
            expFile.WriteLine("Notify Dly : " + scad.urbeNotify.ToString());
            expFile.WriteLine("Retry Dly  : " + scad.urbeRetry.ToString());
            expFile.WriteLine("Min Events : " + scad.urbeMinEv.ToString());
            expFile.WriteLine("BI Class   : " + scad.rbeBIclass.ToString());
            expFile.WriteLine("AI Class   : " + scad.rbeAIclass.ToString());
            sing = new double[27];
            dBase.dbGetDeadbands(unit_id, ref sing);
            expFile.WriteLine("DB Voltage : " + sing[0].ToString());
            expFile.WriteLine("DB V-Cor   : " + sing[1].ToString());
            expFile.WriteLine("DB Current : " + sing[2].ToString());
            expFile.WriteLine("DB kW      : " + sing[3].ToString());
            expFile.WriteLine("DB kVAr    : " + sing[4].ToString());
            expFile.WriteLine("DB kVA     : " + sing[5].ToString());
            expFile.WriteLine("DB PF%     : " + sing[6].ToString());
            expFile.WriteLine("DB Phase   : " + sing[7].ToString());
            expFile.WriteLine("DB Y-Center: " + sing[8].ToString());
            expFile.WriteLine("DB Freq    : " + sing[9].ToString());
            expFile.WriteLine("DB Ambient : " + sing[10].ToString());
            expFile.WriteLine("DB Indoor  : " + sing[11].ToString());
            expFile.WriteLine("DB Ops     : " + sing[12].ToString());
            expFile.WriteLine("DB OpDly Tm: " + sing[13].ToString());
            expFile.WriteLine("DB A-Osc Tm: " + sing[14].ToString());
            expFile.WriteLine("DB CapDs Tm: " + sing[15].ToString());
            expFile.WriteLine("DB F/W Ver : " + sing[16].ToString());
            expFile.WriteLine("DB Va      : " + sing[17].ToString());
            expFile.WriteLine("DB Vb      : " + sing[18].ToString());
            expFile.WriteLine("DB Vc      : " + sing[19].ToString());
            expFile.WriteLine("DB Ia      : " + sing[20].ToString());
            expFile.WriteLine("DB Ib      : " + sing[21].ToString());
            expFile.WriteLine("DB Ic      : " + sing[22].ToString());
            expFile.WriteLine("DB In      : " + sing[23].ToString());
            expFile.WriteLine("DB PFa     : " + sing[24].ToString());
            expFile.WriteLine("DB PFb     : " + sing[25].ToString());
            expFile.WriteLine("DB PFc     : " + sing[26].ToString());
            mapalg = new int[27];
            dBase.dbGetAnalogs(unit_id, ref mapalg);
            // The label built with global.lzDec(i) must match the key zImport builds with it for
            // the same index.
            for (int i = 0; i < 27; i++) expFile.WriteLine("Anlg Map " + global.lzDec(i) + ": " + mapalg[i].ToString());
            mapbin = new int[12];
            dBase.dbGetBinaries(unit_id, ref mapbin);
            for (int i = 0; i < 12; i++) expFile.WriteLine("Bnry Map " + global.lzDec(i) + ": " + mapbin[i].ToString());
            // Close flushes the buffered writer; lines not yet flushed would be lost without it.
            expFile.Close();
            expFile.Dispose();
        }

        /// <summary>
        /// Reads the file into label and value pairs, then fetches each setting by label through
        /// global.zCheckRead and converts it. Any Convert call throws on text it cannot parse. If
        /// the file has a serial, a unit ID is chosen and a new record is added, then each settings
        /// group is written under the new record's key.
        /// </summary>
        private void zImport(string loadFile)
        {
            global.flgImport = true;
            StreamReader impFile = new StreamReader(loadFile);
            int impcnt = 0;
            while (!impFile.EndOfStream)
            {
                string imp_line = impFile.ReadLine();
                // Only lines that split into exactly two parts are kept. "Location   : Bay 3" is
                // stored, while "Location   : Bay:3" splits into three parts and is skipped.
                string[] imp_split = imp_line.Split(':');
                if (imp_split.Length == 2)
                {
                    global.imp[impcnt].desc = imp_split[0].Trim();
                    global.imp[impcnt].value = imp_split[1].Trim();
                    impcnt++;
                }
            }
            global.impcnt = impcnt;
            impFile.Close();
            impFile.Dispose();
            string serial = global.zCheckRead("Serial");
            int unit_id = Convert.ToInt32(global.zCheckRead("Unit ID"));
            double version = Convert.ToDouble(global.zCheckRead("Version"));
            string rev_code = global.zCheckRead("RevCode");
            string location = global.zCheckRead("Location");
            // Parsed with the current culture, which matches the export's ToShortDateString only
            // if the file was written under the same date format.
            DateTime service_date = Convert.ToDateTime(global.zCheckRead("ServiceDate"));
            int modbus = Convert.ToInt32(global.zCheckRead("Modbus"));
            int dnp = Convert.ToInt32(global.zCheckRead("DNP Addr"));
            global.hID id = new global.hID();
            // Takes unit_id as read from the file; the renumbering further down changes only the
            // local variable.
            id.id = Convert.ToString(unit_id);
            id.version = version;
            id.revCode = rev_code;
            global.hElectrical elec = new global.hElectrical();
            elec.primary = Convert.ToInt32(global.zCheckRead("Primary"));
            elec.secondary = Convert.ToInt32(global.zCheckRead("Secondary"));
            elec.frequency = Convert.ToInt32(global.zCheckRead("Frequency"));
            elec.sensor = Convert.ToBoolean(global.zCheckRead("LPCS T/F"));
            elec.ctRatio = Convert.ToDouble(global.zCheckRead("CT Ratio"));
            elec.lpcs = Convert.ToInt32(global.zCheckRead("LPCS Type"));
            elec.lpcsMaxCur = Convert.ToInt32(global.zCheckRead("Max Current"));
            elec.lpcsAmps_Volt = Convert.ToInt32(global.zCheckRead("LPCS Ratio"));
            // A ratio of 0 marks the unit as having no sensor, so "LPCS Ratio : 0" sets nosensor
            // to true.
            if (elec.lpcsAmps_Volt == 0) elec.nosensor = true; else elec.nosensor = false;
            elec.phaseShift = Convert.ToInt32(global.zCheckRead("Phase Shft"));
            elec.harmonicComp = Convert.ToBoolean(global.zCheckRead("H-Comp T/F"));
            elec.powerFlow = Convert.ToInt32(global.zCheckRead("Power Dir"));
            elec.phase_phase = Convert.ToBoolean(global.zCheckRead("Ph-Ph T/F"));
            elec.learn = Convert.ToBoolean(global.zCheckRead("V-Cor T/F"));
            elec.thd_thresh = Convert.ToDouble(global.zCheckRead("THD Thresh", "0"));
            global.hTiming time = new global.hTiming();
            time.dlyClose = Convert.ToInt32(global.zCheckRead("Close Delay"));
            time.dlyCloseMult = Convert.ToInt32(global.zCheckRead("Close Mult"));
            time.dlyOpen = Convert.ToInt32(global.zCheckRead("Open Delay"));
            time.dlyOpenMult = Convert.ToInt32(global.zCheckRead("Open Mult"));
            time.dlyTripVolt = Convert.ToDouble(global.zCheckRead("Trip Volt"));
            time.dlyTripFreq = Convert.ToDouble(global.zCheckRead("Trip Freq"));
            time.swOperate = Convert.ToInt32(global.zCheckRead("Switch Op"));
            time.disChargeInhib = Convert.ToBoolean(global.zCheckRead("Disch Inhib"));
            time.antiOscInhib = Convert.ToBoolean(global.zCheckRead("A/O Inhib"));
            time.antiOscTime = Convert.ToInt32(global.zCheckRead("A/O Time"));
            time.antiOscMax = Convert.ToInt32(global.zCheckRead("A/O Max Ops"));
            time.returnToAuto = Convert.ToBoolean(global.zCheckRead("Rtn to Auto"));
            time.tempLag = Convert.ToInt32(global.zCheckRead("Temp Lag"));
            time.fallBack = Convert.ToInt32(global.zCheckRead("Fallback", "0"));
            global.hWizard wizz = new global.hWizard();
            wizz.controlOn = Convert.ToInt32(global.zCheckRead("Control On"));
            wizz.controlWith = Convert.ToInt32(global.zCheckRead("With"));
            wizz.lpcsPosition = Convert.ToBoolean(global.zCheckRead("LPCS Upline"));
            wizz.relayingVoltage = Convert.ToBoolean(global.zCheckRead("Relaying"));
            wizz.capVal = Convert.ToInt32(global.zCheckRead("Bank kVAr"));
            wizz.kvarClose = Convert.ToInt32(global.zCheckRead("Close kVAr"));
            double t_vov = Convert.ToDouble(global.zCheckRead("V Override"));
            double t_vun = Convert.ToDouble(global.zCheckRead("V Underide"));
            // The export writes these values times ten, so 126 is written as 1260 and read back as
            // 126.
            wizz.vOvride = t_vov / 10;
            wizz.vUndride = t_vun / 10;
            wizz.timeLow = Convert.ToInt32(global.zCheckRead("Time On"));
            wizz.timeHigh = Convert.ToInt32(global.zCheckRead("Time Off"));
            wizz.tempHigh = Convert.ToInt32(global.zCheckRead("Temp On"));
            wizz.tempLow = Convert.ToInt32(global.zCheckRead("Temp Off"));
            global.hRack rack = new global.hRack();
            rack.switchSense = Convert.ToInt32(global.zCheckRead("Swtch Sense"));
            rack.neutSense = Convert.ToInt32(global.zCheckRead("Fuse Sense"));
            rack.neutRatio = Convert.ToInt32(global.zCheckRead("Ratio"));
            rack.neutThresh = Convert.ToInt32(global.zCheckRead("Threshold"));
            rack.dcTrip = Convert.ToBoolean(global.zCheckRead("DC Trip"));
            rack.fuseLockoutInh = Convert.ToBoolean(global.zCheckRead("B/F Inhibit"));
            // Step lines after the stated count are never read, so those steps keep all zeros,
            // including a 0 active flag.
            int[,,] activity = new int[2, 10, 6];
            int[] aosteps = new int[2];
            aosteps[0] = Convert.ToInt32(global.zCheckRead("Open Steps"));
            aosteps[1] = Convert.ToInt32(global.zCheckRead("Close Steps"));
            string twc = "Open   ";
            for (int k = 0; k < 2; k++)
            {
                // "Open Steps : 3" reads keys "Open   0" to "Open   2". A line that does not split
                // into five values marks that step inactive and ends that direction's loop.
                for (int i = 0; i < aosteps[k]; i++)
                {
                    string t_line = global.zCheckRead(twc + i.ToString());
                    string[] t_split = t_line.Split(',');
                    if (t_split.Length == 5)
                    {
                        for (int j = 0; j < 5; j++) activity[k, i, j] = Convert.ToInt32(t_split[j]);
                        activity[k, i, 5] = 1;
                    }
                    else
                    {
                        activity[k, i, 5] = 0;
                        break;
                    }
                }
                twc = "Closed ";
            }
            global.hHoliday[] holed = new global.hHoliday[50];
            // Entries from this count on keep their default values, so their month stays 0 and
            // ends the list as in the export.
            int h_cnt = Convert.ToInt32(global.zCheckRead("Holidays"));
            for (int i = 0; i < h_cnt; i++)
            {
                string h = "Holiday ";
                if (i < 10) h = h + " ";
                h = h + i.ToString();
                string h_line = global.zCheckRead(h);
                string[] h_split = h_line.Split(',');
                // A holiday line without exactly four comma-separated values ends the list at that
                // index.
                if (h_split.Length == 4)
                {
                    holed[i].year = Convert.ToInt32(h_split[0]);
                    holed[i].month = Convert.ToInt32(h_split[1]);
                    holed[i].day = Convert.ToInt32(h_split[2]);
                    holed[i].dow = Convert.ToInt32(h_split[3]);
                }
                else
                {
                    holed[i].month = 0;
                    break;
                }
            }
            global.hScada scad = new global.hScada();
            scad.modbusBaud = Convert.ToInt32(global.zCheckRead("Modbus Baud"));
            scad.dnpBaud = Convert.ToInt32(global.zCheckRead("DNP Baud"));
            scad.dnpClock = Convert.ToBoolean(global.zCheckRead("DNP Clock"));
            scad.urbeActive = Convert.ToBoolean(global.zCheckRead("Unsol OK"));
            scad.urbeAddr = Convert.ToInt32(global.zCheckRead("Unsol Addr"));
            scad.urbeNotify = Convert.ToInt32(global.zCheckRead("Notify Dly"));
            scad.urbeRetry = Convert.ToInt32(global.zCheckRead("Retry Dly"));
            scad.urbeMinEv = Convert.ToInt32(global.zCheckRead("Min Events"));
            scad.rbeBIclass = Convert.ToInt32(global.zCheckRead("BI Class"));
            scad.rbeAIclass = Convert.ToInt32(global.zCheckRead("AI Class"));
            double[] sing = new double[27];
            sing[0] = Convert.ToDouble(global.zCheckRead("DB Voltage"));
            sing[1] = Convert.ToDouble(global.zCheckRead("DB V-Cor"));
            sing[2] = Convert.ToDouble(global.zCheckRead("DB Current"));
            sing[3] = Convert.ToDouble(global.zCheckRead("DB kW"));
            sing[4] = Convert.ToDouble(global.zCheckRead("DB kVAr"));
            sing[5] = Convert.ToDouble(global.zCheckRead("DB kVA"));
            sing[6] = Convert.ToDouble(global.zCheckRead("DB PF%"));
            sing[7] = Convert.ToDouble(global.zCheckRead("DB Phase"));
            sing[8] = Convert.ToDouble(global.zCheckRead("DB Y-Center"));
            sing[9] = Convert.ToDouble(global.zCheckRead("DB Freq"));
            sing[10] = Convert.ToDouble(global.zCheckRead("DB Ambient"));
            sing[11] = Convert.ToDouble(global.zCheckRead("DB Indoor"));
            sing[12] = Convert.ToDouble(global.zCheckRead("DB Ops"));
            sing[13] = Convert.ToDouble(global.zCheckRead("DB OpDly Tm"));
            sing[14] = Convert.ToDouble(global.zCheckRead("DB A-Osc Tm"));
            sing[15] = Convert.ToDouble(global.zCheckRead("DB CapDs Tm"));
            sing[16] = Convert.ToDouble(global.zCheckRead("DB F/W Ver"));
            sing[17] = Convert.ToDouble(global.zCheckRead("DB Va"));
            sing[18] = Convert.ToDouble(global.zCheckRead("DB Vb"));
            sing[19] = Convert.ToDouble(global.zCheckRead("DB Vc"));
            sing[20] = Convert.ToDouble(global.zCheckRead("DB Ia"));
            sing[21] = Convert.ToDouble(global.zCheckRead("DB Ib"));
            sing[22] = Convert.ToDouble(global.zCheckRead("DB Ic"));
            sing[23] = Convert.ToDouble(global.zCheckRead("DB In"));
            sing[24] = Convert.ToDouble(global.zCheckRead("DB PFa"));
            sing[25] = Convert.ToDouble(global.zCheckRead("DB PFb"));
            sing[26] = Convert.ToDouble(global.zCheckRead("DB PFc"));
            int[] mapalg = new int[27];
            for (int i = 0; i < 27; i++) mapalg[i] = Convert.ToInt32(global.zCheckRead("Anlg Map " + global.lzDec(i)));
            int[] mapbin = new int[12];
            for (int i = 0; i < 12; i++) mapbin[i] = Convert.ToInt32(global.zCheckRead("Bnry Map " + global.lzDec(i)));
            // With an empty serial nothing is added, and the parsed settings are discarded.
            if (serial != "")
            {
                // Searches upward for the first free ID below 10000. If 12 and 13 exist, 14 is
                // offered. OK takes it; Cancel keeps the taken ID, so the check below fails and
                // nothing is added. If no ID is free, unit_id is unchanged and nothing is added.
                if (dBase.dbVArMinExits(unit_id))
                {
                    for (int i = unit_id + 1; i < 10000; i++)
                    {
                        if (!dBase.dbVArMinExits(i))
                        {
                            if (MessageBox.Show("A new ID of " + i.ToString() + " will be assigned.  It can then be changed as needed.", "Unit ID " + unit_id.ToString() + " exits in the database.", MessageBoxButtons.OKCancel) == DialogResult.OK) unit_id = i;
                            break;
                        }
                    }
                }
                if (!dBase.dbVArMinExits(unit_id))
                {
                    dBase.dbAddVArMin(serial, unit_id, version, rev_code, location, service_date, modbus, dnp);
                    // The new record's key is looked up by unit ID; only a positive key lets the
                    // settings be written.
                    int new_id = dBase.dbGetVArMinID(unit_id);
                    if (new_id > 0)
                    {
                        // The zUpdate calls receive only new_id, so the settings must be staged by
                        // zCopyToScratch before any of them run.
                        global.zCopyToScratch(id, elec, time, rack, wizz, activity, holed, scad, sing, mapalg, mapbin);
                        global.zUpdateElectrical(new_id);
                        global.zUpdateTiming(new_id);
                        global.zUpdateWizard(new_id);
                        global.zUpdateRack(new_id);
                        global.zUpdateAlgorithm(new_id);
                        global.zUpdateHolidays(new_id);
                        global.zUpdateScada(new_id);
                        global.zUpdateDeadbands(new_id);
                        global.zUpdateAI_Map(new_id);
                        global.zUpdateBI_Map(new_id);
                        // Refilling clears the table first, so grid edits not yet saved are
                        // replaced by the database contents along with the new row.
                        this.vArMinTableAdapter.Fill(this.varminDataSet.VArMin);
                    }
                    else MessageBox.Show("Invalid Unit ID: " + unit_id.ToString(), "Database Add");
                }
            }
        }
    }
}
