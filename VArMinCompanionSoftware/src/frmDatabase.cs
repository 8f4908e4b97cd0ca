/*
 * Lets the user view and edit the table of VAr-Min units, and move single units in and out of
 * configuration files. Rows are loaded by a table adapter into a dataset, which a binding source
 * shows in a TrueDBGrid. Cell edits and deletions mark the form dirty. Deleted ids are queued
 * until Update checks grid column 2 for duplicate values, writes the dataset back and hands the
 * queued ids to global.zDeleteVArMin. Export maps the selected grid row to a Device and writes it
 * twice, as .vmcfg and as .vmcfg2 JSON. Import reads either format, finds a free unit ID if
 * needed, adds the unit row and writes each settings section through global's update methods
 * before refilling the grid. The constructor scales the layout from a 96 DPI baseline and relays
 * it out whenever the DPI changes.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1TrueDBGrid;
using log4net;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using VAr_Min_Companion_Software.Models;
using VAr_Min_Companion_Software.Infrastructure;
using VAr_Min_Companion_Software.Properties;
using VAr_Min_Companion_Software.Validators;

namespace VAr_Min_Companion_Software
{
    public class frmDatabase : Form, IDpiAwareLayout
    {
        /// <summary>
        /// Holds grid column 0 values of the rows deleted since the last successful Update.
        /// tdgDatabase_BeforeDelete fills it from slot 0 at index dx. butUpdate_Click passes the
        /// entries to global.zDeleteVArMin and stops at the first zero slot, so a zero value marks
        /// the end of the queue.
        /// </summary>
        private int[] del_id = new int[200];

        /// <summary>
        /// Equals the length given to del_id and vc_unit.
        /// </summary>
        private const int MAX_VM = 200;

        /// <summary>
        /// Scratch copy of grid column 2 for each visible row, refilled on every Update press for
        /// the duplicate check.
        /// </summary>
        private int[] vc_unit = new int[200];

        /// <summary>
        /// True from the first cell edit or row deletion until a write succeeds. FormClosing reads
        /// it again after calling butUpdate_Click to learn whether the save went through.
        /// </summary>
        private bool dataChanged;

        /// <summary>
        /// Next free slot in del_id; it is reset to 0 only after a successful Update.
        /// </summary>
        private int dx;

        /// <summary>
        /// Set at the end of frmDatabase_Load so that filling txtPasscode there does not flag the
        /// passcode as edited.
        /// </summary>
        private bool started;

        private IContainer components = null;

        private C1TrueDBGrid tdgDatabase;

        private varminDataSet varminDataSet;

        private BindingSource vArMinBindingSource;

        private varminDataSetTableAdapters.VArMinTableAdapter vArMinTableAdapter;

        private Button butExit;

        private Button butUpdate;

        private TextBox txtPasscode;

        private Label label1;

        private Button butExport;

        private Button butImport;

        private OpenFileDialog dlgOpen;

        private SaveFileDialog dlgSave;

        private Label label2;

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public frmDatabase()
        {
            // The layout is built unscaled first; the form then declares its designer sizes as 96
            // DPI, and PerformAutoScale scales them to the current display.
            AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoScaleDimensions = new SizeF(96f, 96f);
            // Each DPI step has its own try, so a failure in one neither stops the others nor
            // keeps the form from opening; only a failed subscription is logged.
            try
            {
                PerformAutoScale();
                log.Info("[DPI] frmDatabase(): Initial PerformAutoScale at 96 DPI baseline");
            }
            catch
            {
            }
            try
            {
                SubscribeDpiChanged();
            }
            catch (Exception ex)
            {
                log.Warn("[DPI] frmDatabase(): DpiChanged subscription failed: " + ex.Message);
            }
            try
            {
                DpiService.ConfigureDpi(this, log);
                log.Info("[DPI] frmDatabase(): DpiService.ConfigureDpi() hooked");
            }
            catch
            {
            }
        }

        // A method of its own, so that where the runtime has no Form.DpiChanged only this call
        // fails and the form still opens.
        private void SubscribeDpiChanged()
        {
            DpiChanged += delegate (object _, DpiChangedEventArgs e)
            {
                // Logging is wrapped on its own so that a logging failure cannot skip the relayout
                // below.
                try
                {
                    log.Info($"[DPI] frmDatabase_DpiChanged: old={e.DeviceDpiOld}, new={e.DeviceDpiNew}");
                }
                catch
                {
                }
                ApplyDpiAwareLayout();
            };
        }

        private void frmDatabase_Load(object sender, EventArgs e)
        {
            // ClearBeforeFill is set in InitializeComponent, so this replaces any rows already
            // loaded rather than appending to them.
            vArMinTableAdapter.Fill(varminDataSet.VArMin);
            // Orders the bound rows, and so the grid, by unit_id.
            vArMinBindingSource.Sort = "unit_id";
            // This assignment raises TextChanged, but started is still false, so the box stays
            // black and is not treated as an edit.
            txtPasscode.Text = Settings.Default.passcode.ToString();
            started = true;
        }

        private void butExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmDatabase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Yes writes pending changes and closes, unless a duplicate unit ID keeps the form
            // open; No closes without writing, Cancel keeps the form open.
            if (dataChanged)
            {
                DialogResult dialogResult = MessageBox.Show("Data has Changed.  Save Changes?", "RTUs", MessageBoxButtons.YesNoCancel);
                if (dialogResult != DialogResult.Cancel)
                {
                    if (dialogResult == DialogResult.Yes)
                    {
                        butUpdate_Click(sender, e);
                        if (dataChanged)
                        {
                            e.Cancel = true;
                        }
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
            // The passcode is handled even when the save step has already cancelled the close.
            // Black text means the box was not edited, so nothing is checked or saved.
            if (!(txtPasscode.ForeColor == Color.Red))
            {
                return;
            }
            try
            {
                // Non-numeric or empty text makes Convert.ToInt32 throw, which lands in the catch.
                // Example: "12345" parses but is out of range, so the message shows and the close
                // is cancelled, while "42" is stored in the settings.
                int num = Convert.ToInt32(txtPasscode.Text);
                if (num < 0 || num > 9999)
                {
                    MessageBox.Show("Passcode Range: 0 - 9999");
                    e.Cancel = true;
                }
                else
                {
                    Settings.Default.passcode = num;
                    Settings.Default.Save();
                }
            }
            catch
            {
                MessageBox.Show("Invalid Passcode Entry");
                e.Cancel = true;
            }
            // Runs after every outcome of the check, so a later close validates the passcode again
            // only after a further edit.
            txtPasscode.ForeColor = Color.Black;
        }

        private void frmDatabase_Resize(object sender, EventArgs e)
        {
            // The grid fills the form height less 56 pixels. Example: a 300-pixel form gives a
            // 244-pixel grid. At 156 pixels or less, num is at most 100 and the grid keeps its
            // last height.
            int num = base.Height - 56;
            if (num > 100)
            {
                tdgDatabase.Height = num;
            }
        }

        private void tdgDatabase_AfterColEdit(object sender, ColEventArgs e)
        {
            // Any committed cell edit marks the form dirty. The Update button appears and the
            // title gains an asterisk, and only a successful Update undoes both.
            dataChanged = true;
            butUpdate.Visible = true;
            Text = "VAr-Min ID Database *";
        }

        private void butUpdate_Click(object sender, EventArgs e)
        {
            // Blocks the write when two visible rows share a value in grid column 2. Otherwise it
            // writes the dataset back, reloads it and passes the queued deleted ids to
            // global.zDeleteVArMin.
            bool flag = true;
            int num = 0;
            // Deleted rows remain in Rows, marked Deleted, until Update accepts them, so the count
            // comes from the binding source, which holds only the rows the grid still shows.
            int count = vArMinBindingSource.Count;
            for (int i = 0; i < count; i++)
            {
                vc_unit[i] = Convert.ToInt32(tdgDatabase[i, 2]);
            }
            // Compares every pair; when several values repeat, num keeps the one found last.
            // Example: 5, 7, 5, 7 matches 5 at j=0 and then 7 at j=1, so the message names 7.
            for (int j = 0; j < count; j++)
            {
                for (int k = j + 1; k < count; k++)
                {
                    if (vc_unit[j] == vc_unit[k])
                    {
                        flag = false;
                        num = vc_unit[j];
                    }
                }
            }
            if (flag)
            {
                // Update sends the dataset's inserted, changed and deleted rows to the database.
                // The Fill after it reloads the table so the grid shows what was stored.
                vArMinTableAdapter.Update(varminDataSet.VArMin);
                vArMinTableAdapter.Fill(varminDataSet.VArMin);
                dataChanged = false;
                butUpdate.Visible = false;
                Text = "VAr-Min ID Database";
                dx = 0;
                // Runs only after the table write succeeds. It stops at the first empty slot and
                // zeroes each slot it uses, so the queue starts empty next time.
                for (int l = 0; l < 200; l++)
                {
                    if (del_id[l] != 0)
                    {
                        global.zDeleteVArMin(del_id[l]);
                        del_id[l] = 0;
                        continue;
                    }
                    break;
                }
            }
            else
            {
                // dataChanged stays true on this path, which is how FormClosing knows to keep the
                // form open.
                MessageBox.Show("More than one ID: " + num);
            }
        }

        private void tdgDatabase_AfterDelete(object sender, EventArgs e)
        {
            // A deletion counts as an unsaved change just like a cell edit; the removed row's id
            // was already queued in BeforeDelete.
            dataChanged = true;
            butUpdate.Visible = true;
            Text = "VAr-Min ID Database *";
        }

        private void tdgDatabase_BeforeDelete(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
            // Takes grid column 0 of the current row while that row is still in place. dx then
            // advances to the next slot.
            del_id[dx++] = Convert.ToInt32(tdgDatabase[tdgDatabase.Row, 0]);
        }

        private void txtPasscode_TextChanged(object sender, EventArgs e)
        {
            // Red marks an edited, unsaved passcode; FormClosing validates and saves only red
            // text.
            if (started)
            {
                txtPasscode.ForeColor = Color.Red;
            }
        }

        private void butExport_Click(object sender, EventArgs e)
        {
            // A blank folder setting, or one that no longer exists, falls back to the program's
            // startup folder.
            if (Settings.Default.dirExportImport == "" || !Directory.Exists(Settings.Default.dirExportImport))
            {
                Settings.Default.dirExportImport = Application.StartupPath;
            }
            dlgSave.InitialDirectory = Settings.Default.dirExportImport;
            if (string.IsNullOrWhiteSpace(Settings.Default.fileExportImport))
            {
                Settings.Default.fileExportImport = "data";
            }
            // Only the bare name is offered. With AddExtension false the typed name is kept as
            // given, and its extension is dropped below anyway.
            dlgSave.FileName = Path.GetFileNameWithoutExtension(Settings.Default.fileExportImport);
            dlgSave.Filter = "Config files (*.vmcfg;*.vmcfg2)|*.vmcfg;*.vmcfg2";
            dlgSave.AddExtension = false;
            dlgSave.CheckFileExists = false;
            dlgSave.OverwritePrompt = true;
            if (dlgSave.ShowDialog() == DialogResult.OK)
            {
                string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(dlgSave.FileName);
                string directoryName = Path.GetDirectoryName(dlgSave.FileName);
                Settings.Default.dirExportImport = directoryName;
                Settings.Default.fileExportImport = fileNameWithoutExtension;
                Settings.Default.Save();
                int num = tdgDatabase.Row;
                // Both exports map the grid's current row, so the selection decides which unit is
                // written.
                zExportNew(directoryName + "\\" + fileNameWithoutExtension + ".vmcfg");
                zExportJson(directoryName + "\\" + fileNameWithoutExtension + ".vmcfg2");
            }
        }

        private void butImport_Click(object sender, EventArgs e)
        {
            // Unlike export, this uses a non-blank folder setting as given, without checking that
            // the folder exists.
            if (Settings.Default.dirExportImport == "")
            {
                dlgOpen.InitialDirectory = Application.StartupPath;
            }
            else
            {
                dlgOpen.InitialDirectory = Settings.Default.dirExportImport;
            }
            // Path.GetFileName accepts both the bare name stored by export and the full path
            // stored by import below.
            dlgOpen.FileName = Path.GetFileName(Settings.Default.fileExportImport);
            dlgOpen.Filter = "Configuration files (*.vmcfg;*.vmcfg2)|*.vmcfg;*.vmcfg2|VAr-Min config (*.vmcfg)|*.vmcfg|VAr-Min config 2 (*.vmcfg2)|*.vmcfg2";
            dlgOpen.AddExtension = true;
            if (dlgOpen.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Settings.Default.dirExportImport = dlgOpen.InitialDirectory;
            Settings.Default.fileExportImport = dlgOpen.FileName;
            Settings.Default.Save();
            // The comparison is case-sensitive, so an extension such as .VMCFG matches neither
            // branch and nothing is imported.
            string extension = Path.GetExtension(dlgOpen.FileName);
            if (extension == ".vmcfg")
            {
                zImportNew(dlgOpen.FileName);
            }
            else if (extension == ".vmcfg2")
            {
                zImportJson(dlgOpen.FileName);
            }
        }

        private void zExportJson(string saveFile)
        {
            // Validation failure is only logged, with no message to the user. A serialization or
            // write failure is logged and also shown.
            string text = saveFile;
            dBase.dbGetVArMins(1);
            Device device = Converters.DeviceMapper.DatabaseToDevice(tdgDatabase.Row);
            if (DeviceValidator.IsValid(device))
            {
                try
                {
                    string contents = JsonConvert.SerializeObject(device, Formatting.Indented);
                    File.WriteAllText(text, contents, Encoding.UTF8);
                    log.Info("VMCFG2 export to '" + text + "' completed.");
                }
                catch (Exception ex)
                {
                    log.Error("VMCFG2 export to '" + text + "' failed.", ex);
                    MessageBox.Show("Failed to export VMCFG2 configuration file.", "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                log.Error("VMCFG2 export aborted due to validation errors.");
            }
        }

        private void zExportNew(string saveFile)
        {
            // DeviceIO.DeviceToVmcfg hands back an open writer that this method closes. There is
            // no try/catch here, so a write error escapes to butExport_Click before zExportJson
            // runs.
            string text = saveFile;
            Device device = Converters.DeviceMapper.DatabaseToDevice(tdgDatabase.Row);
            if (DeviceValidator.IsValid(device))
            {
                StreamWriter streamWriter = Converters.DeviceIO.DeviceToVmcfg(device, text);
                streamWriter.Close();
                streamWriter.Dispose();
                log.Info("Device export to '" + text + "' completed.");
            }
            else
            {
                log.Error("Device export aborted due to validation errors.");
            }
        }

        private void zExport(string saveFile)
        {
            // Writes one unit as lines of a padded label, a colon and a value. zImport reads these
            // back by splitting each line on ':' and trimming both parts, so a value containing a
            // colon would not be read back.
            dBase.dbGetVArMins(1);
            int selectedRecord = tdgDatabase.Row;
            // dBase.varmin is indexed by the grid row position, and the id taken from it keys
            // every section read below.
            int newVArMinIndex = dBase.varmin[selectedRecord].id;
            StreamWriter streamWriter = new StreamWriter(saveFile);
            streamWriter.WriteLine("Serial     : " + dBase.varmin[selectedRecord].serial);
            streamWriter.WriteLine("Unit ID    : " + dBase.varmin[selectedRecord].unit_id);
            streamWriter.WriteLine("Version    : " + dBase.varmin[selectedRecord].version);
            streamWriter.WriteLine("RevCode    : " + dBase.varmin[selectedRecord].rev_code);
            streamWriter.WriteLine("Location   : " + dBase.varmin[selectedRecord].location);
            streamWriter.WriteLine("ServiceDate: " + dBase.varmin[selectedRecord].service_date.ToShortDateString());
            streamWriter.WriteLine("Modbus     : " + dBase.varmin[selectedRecord].modbus);
            streamWriter.WriteLine("DNP Addr   : " + dBase.varmin[selectedRecord].dnp);
            global.hElectrical h = default(global.hElectrical);
            dBase.dbGetElectrical(newVArMinIndex, ref h);
            streamWriter.WriteLine("Primary    : " + h.primary);
            streamWriter.WriteLine("Secondary  : " + h.secondary);
            streamWriter.WriteLine("Frequency  : " + h.frequency);
            streamWriter.WriteLine("LPCS T/F   : " + h.sensor);
            streamWriter.WriteLine("CT Ratio   : " + h.ctRatio);
            streamWriter.WriteLine("LPCS Type  : " + h.lpcs);
            streamWriter.WriteLine("Max Current: " + h.lpcsMaxCur);
            streamWriter.WriteLine("LPCS Ratio : " + h.lpcsAmps_Volt);
            streamWriter.WriteLine("Phase Shft : " + h.phaseShift);
            streamWriter.WriteLine("H-Comp T/F : " + h.harmonicComp);
            streamWriter.WriteLine("Power Dir  : " + h.powerFlow);
            streamWriter.WriteLine("Ph-Ph T/F  : " + h.phase_phase);
            streamWriter.WriteLine("V-Cor T/F  : " + h.learn);
            streamWriter.WriteLine("THD Thresh : " + h.thd_thresh);
            global.hTiming h2 = default(global.hTiming);
            dBase.dbGetTiming(newVArMinIndex, ref h2);
            streamWriter.WriteLine("Close Delay: " + h2.dlyClose);
            streamWriter.WriteLine("Close Mult : " + h2.dlyCloseMult);
            streamWriter.WriteLine("Open Delay : " + h2.dlyOpen);
            streamWriter.WriteLine("Open Mult  : " + h2.dlyOpenMult);
            streamWriter.WriteLine("Trip Volt  : " + h2.dlyTripVolt);
            streamWriter.WriteLine("Trip Freq  : " + h2.dlyTripFreq);
            streamWriter.WriteLine("Switch Op  : " + h2.swOperate);
            streamWriter.WriteLine("Disch Inhib: " + h2.disChargeInhib);
            streamWriter.WriteLine("A/O Inhib  : " + h2.antiOscInhib);
            streamWriter.WriteLine("A/O Time   : " + h2.antiOscTime);
            streamWriter.WriteLine("A/O Max Ops: " + h2.antiOscMax);
            streamWriter.WriteLine("Rtn to Auto: " + h2.returnToAuto);
            streamWriter.WriteLine("Temp Lag   : " + h2.tempLag);
            streamWriter.WriteLine("Fallback   : " + h2.fallBack);
            global.hWizard h3 = default(global.hWizard);
            dBase.dbGetWizard(newVArMinIndex, ref h3);
            streamWriter.WriteLine("Control On : " + h3.controlOn);
            streamWriter.WriteLine("With       : " + h3.controlWith);
            streamWriter.WriteLine("LPCS Upline: " + h3.lpcsPosition);
            streamWriter.WriteLine("Relaying   : " + h3.relayingVoltage);
            streamWriter.WriteLine("Bank kVAr  : " + h3.capVal);
            streamWriter.WriteLine("Close kVAr : " + h3.kvarClose);
            // Written in tenths; zImport divides them by 10. Example: 126.0 is written
            // as 1260 and read back as 126.0.
            streamWriter.WriteLine("V Override : " + (double)h3.vOvride * 10.0);
            streamWriter.WriteLine("V Underide : " + (double)h3.vUndride * 10.0);
            streamWriter.WriteLine("Time On    : " + h3.timeLow);
            streamWriter.WriteLine("Time Off   : " + h3.timeHigh);
            streamWriter.WriteLine("Temp On    : " + h3.tempHigh);
            streamWriter.WriteLine("Temp Off   : " + h3.tempLow);
            global.hRack h4 = default(global.hRack);
            dBase.dbGetRack(newVArMinIndex, ref h4);
            streamWriter.WriteLine("Swtch Sense: " + h4.switchSense);
            streamWriter.WriteLine("Fuse Sense : " + h4.neutSense);
            streamWriter.WriteLine("Ratio      : " + h4.neutRatio);
            streamWriter.WriteLine("Threshold  : " + h4.neutThresh);
            streamWriter.WriteLine("DC Trip    : " + h4.dcTrip);
            streamWriter.WriteLine("B/F Inhibit: " + h4.fuseLockoutInh);
            // Two tables of ten rows with six ints each; elements 0 to 4 hold the values and
            // element 5 is the active flag that the loops below test.
            int[,,] array = new int[2, 10, 6];
            dBase.dbGetAlgorithm(newVArMinIndex, ref array);
            int num2 = 10;
            int num3 = 10;
            // Counts active rows in each table. The first row from 1 to 9 whose flag (element 5)
            // is 0 gives the step count; row 0 is not tested, and no such row gives 10.
            for (int i = 1; i < 10; i++)
            {
                if (num2 == 10 && array[0, i, 5] == 0)
                {
                    num2 = i;
                }
                if (num3 == 10 && array[1, i, 5] == 0)
                {
                    num3 = i;
                }
            }
            streamWriter.WriteLine("Open Steps : " + num2);
            streamWriter.WriteLine("Close Steps: " + num3);
            // Writes each table's rows while the flag is 1. The label keeps its inner spaces so
            // zImport can rebuild it. Example: close row 3 holding 10,20,30,40,50 is written as
            // "Closed 3   : 10,20,30,40,50" and read back under the key "Closed 3".
            string text = "Open   ";
            for (int j = 0; j < 2; j++)
            {
                for (int k = 0; k < 10; k++)
                {
                    if (array[j, k, 5] != 1)
                    {
                        break;
                    }
                    string text2 = text + k + "   : ";
                    for (int l = 0; l < 4; l++)
                    {
                        text2 = text2 + array[j, k, l] + ",";
                    }
                    text2 += array[j, k, 4];
                    streamWriter.WriteLine(text2);
                }
                text = "Closed ";
            }
            global.hHoliday[] array2 = new global.hHoliday[50];
            dBase.dbGetHolidays(newVArMinIndex, ref array2);
            // The count line is written only when a slot with month 0 exists, so with all 50 slots
            // in use no Holidays line appears.
            for (int m = 0; m < 50; m++)
            {
                if (array2[m].month == 0)
                {
                    streamWriter.WriteLine("Holidays   : " + m);
                    break;
                }
            }
            for (int n = 0; n < 50; n++)
            {
                if (array2[n].month == 0)
                {
                    break;
                }
                // Indexes up to 9 get an extra space, and zImport adds the same space. Example:
                // slot 3 gives "Holiday  3 : " and slot 12 gives "Holiday 12 : ".
                string text3 = "Holiday ";
                if (n <= 9)
                {
                    text3 += " ";
                }
                text3 = text3 + n + " : ";
                text3 = text3 + array2[n].year + "," + array2[n].month + "," + array2[n].day + "," + array2[n].dow;
                streamWriter.WriteLine(text3);
            }
            global.hScada h5 = default(global.hScada);
            dBase.dbGetScada(newVArMinIndex, ref h5);
            streamWriter.WriteLine("Modbus Baud: " + h5.modbusBaud);
            streamWriter.WriteLine("DNP Baud   : " + h5.dnpBaud);
            streamWriter.WriteLine("DNP Clock  : " + h5.dnpClock);
            streamWriter.WriteLine("Unsol OK   : " + h5.urbeActive);
            streamWriter.WriteLine("Unsol Addr : " + h5.urbeAddr);
            streamWriter.WriteLine("Notify Dly : " + h5.urbeNotify);
            streamWriter.WriteLine("Retry Dly  : " + h5.urbeRetry);
            streamWriter.WriteLine("Min Events : " + h5.urbeMinEv);
            streamWriter.WriteLine("BI Class   : " + h5.rbeBIclass);
            streamWriter.WriteLine("AI Class   : " + h5.rbeAIclass);
            double[] array3 = new double[27];
            dBase.dbGetDeadbands(newVArMinIndex, ref array3);
            streamWriter.WriteLine("DB Voltage : " + array3[0]);
            streamWriter.WriteLine("DB V-Cor   : " + array3[1]);
            streamWriter.WriteLine("DB Current : " + array3[2]);
            streamWriter.WriteLine("DB kW      : " + array3[3]);
            streamWriter.WriteLine("DB kVAr    : " + array3[4]);
            streamWriter.WriteLine("DB kVA     : " + array3[5]);
            streamWriter.WriteLine("DB PF%     : " + array3[6]);
            streamWriter.WriteLine("DB Phase   : " + array3[7]);
            streamWriter.WriteLine("DB Y-Center: " + array3[8]);
            streamWriter.WriteLine("DB Freq    : " + array3[9]);
            streamWriter.WriteLine("DB Ambient : " + array3[10]);
            streamWriter.WriteLine("DB Indoor  : " + array3[11]);
            streamWriter.WriteLine("DB Ops     : " + array3[12]);
            streamWriter.WriteLine("DB OpDly Tm: " + array3[13]);
            streamWriter.WriteLine("DB A-Osc Tm: " + array3[14]);
            streamWriter.WriteLine("DB CapDs Tm: " + array3[15]);
            streamWriter.WriteLine("DB F/W Ver : " + array3[16]);
            streamWriter.WriteLine("DB Va      : " + array3[17]);
            streamWriter.WriteLine("DB Vb      : " + array3[18]);
            streamWriter.WriteLine("DB Vc      : " + array3[19]);
            streamWriter.WriteLine("DB Ia      : " + array3[20]);
            streamWriter.WriteLine("DB Ib      : " + array3[21]);
            streamWriter.WriteLine("DB Ic      : " + array3[22]);
            streamWriter.WriteLine("DB In      : " + array3[23]);
            streamWriter.WriteLine("DB PFa     : " + array3[24]);
            streamWriter.WriteLine("DB PFb     : " + array3[25]);
            streamWriter.WriteLine("DB PFc     : " + array3[26]);
            int[] array4 = new int[27];
            dBase.dbGetAnalogs(newVArMinIndex, ref array4);
            // Map labels are built with global.lzDec both here and in zImport, so export and
            // import produce identical keys.
            for (int num4 = 0; num4 < 27; num4++)
            {
                streamWriter.WriteLine("Anlg Map " + global.lzDec(num4) + ": " + array4[num4]);
            }
            int[] array5 = new int[12];
            dBase.dbGetBinaries(newVArMinIndex, ref array5);
            for (int num5 = 0; num5 < 12; num5++)
            {
                streamWriter.WriteLine("Bnry Map " + global.lzDec(num5) + ": " + array5[num5]);
            }
            streamWriter.Close();
            streamWriter.Dispose();
        }

        private void zImportJson(string loadFile)
        {
            // Mirrors zImport's add flow, but reads a JSON Device. A read or parse failure is
            // logged, shown and ends the import.
            Device device = new Device();
            try
            {
                device = JsonConvert.DeserializeObject<Device>(File.ReadAllText(loadFile, Encoding.UTF8));
            }
            catch (Exception ex)
            {
                log.Error("JSON import from '" + loadFile + "' failed.", ex);
                MessageBox.Show("Failed to import VMCFG2 configuration file.", "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (!DeviceValidator.IsValid(device))
            {
                MessageBox.Show("The selected file is not a valid VAr-Min configuration file.", "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // An empty serial imports nothing. An ID already in use triggers a search for the
            // first free ID above it and below 10000, which the user may accept; if the ID is
            // still taken after that, nothing is added.
            if (device.Serial != "")
            {
                if (dBase.dbVArMinExits(device.UnitId))
                {
                    for (int i = device.UnitId + 1; i < 10000; i++)
                    {
                        if (!dBase.dbVArMinExits(i))
                        {
                            if (MessageBox.Show("A new ID of " + i + " will be assigned.  It can then be changed as needed.", "Unit ID " + device.UnitId + " exits in the database.", MessageBoxButtons.OKCancel) != DialogResult.OK)
                            {
                                break;
                            }
                            device.UnitId = i;
                            break;
                        }
                    }
                }
                if (!dBase.dbVArMinExits(device.UnitId))
                {
                    dBase.dbAddVArMin(device.Serial, device.UnitId, device.Version, device.RevCode, device.Location, device.ServiceDate, device.Modbus, device.DNP);
                    int num = dBase.dbGetVArMinID(device.UnitId);
                    if (num > 0)
                    {
                        // DeviceToGlobalStructs stages every section in global's state. Each
                        // zUpdate call then writes its section under the database id num, and the
                        // Fill refreshes the grid.
                        Converters.DeviceMapper.DeviceToGlobalStructs(device);
                        global.zUpdateElectrical(num);
                        global.zUpdateTiming(num);
                        global.zUpdateWizard(num);
                        global.zUpdateRack(num);
                        global.zUpdateAlgorithm(num);
                        global.zUpdateHolidays(num);
                        global.zUpdateScada(num);
                        global.zUpdateDeadbands(num);
                        global.zUpdateAI_Map(num);
                        global.zUpdateBI_Map(num);
                        vArMinTableAdapter.Fill(varminDataSet.VArMin);
                    }
                    else
                    {
                        MessageBox.Show("Invalid Unit ID: " + device.UnitId, "Database Add");
                    }
                }
            }
        }

        private void zImportNew(string loadFile)
        {
            // Same flow as zImportJson, but the Device comes from a .vmcfg file through DeviceIO,
            // with no catch around the read.
            Device device = new Device();
            device = Converters.DeviceIO.VmcfgToDevice(loadFile);
            if (!DeviceValidator.IsValid(device))
            {
                MessageBox.Show("The selected file is not a valid VAr-Min configuration file.", "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (device.Serial != "")
            {
                if (dBase.dbVArMinExits(device.UnitId))
                {
                    for (int i = device.UnitId + 1; i < 10000; i++)
                    {
                        if (!dBase.dbVArMinExits(i))
                        {
                            if (MessageBox.Show("A new ID of " + i + " will be assigned.  It can then be changed as needed.", "Unit ID " + device.UnitId + " exits in the database.", MessageBoxButtons.OKCancel) != DialogResult.OK)
                            {
                                break;
                            }
                            device.UnitId = i;
                            break;
                        }
                    }
                }
                if (!dBase.dbVArMinExits(device.UnitId))
                {
                    dBase.dbAddVArMin(device.Serial, device.UnitId, device.Version, device.RevCode, device.Location, device.ServiceDate, device.Modbus, device.DNP);
                    int num = dBase.dbGetVArMinID(device.UnitId);
                    if (num > 0)
                    {
                        Converters.DeviceMapper.DeviceToGlobalStructs(device);
                        global.zUpdateElectrical(num);
                        global.zUpdateTiming(num);
                        global.zUpdateWizard(num);
                        global.zUpdateRack(num);
                        global.zUpdateAlgorithm(num);
                        global.zUpdateHolidays(num);
                        global.zUpdateScada(num);
                        global.zUpdateDeadbands(num);
                        global.zUpdateAI_Map(num);
                        global.zUpdateBI_Map(num);
                        vArMinTableAdapter.Fill(varminDataSet.VArMin);
                    }
                    else
                    {
                        MessageBox.Show("Invalid Unit ID: " + device.UnitId, "Database Add");
                    }
                }
            }
        }

        private void zImport(string loadFile)
        {
            // Reads the text format zExport writes. Every line is first collected into global.imp,
            // and each value is then looked up by its label through global.zCheckRead.
            global.flgImport = true;
            StreamReader streamReader = new StreamReader(loadFile);
            int num = 0;
            while (!streamReader.EndOfStream)
            {
                // Only lines that split into exactly two parts are kept, so a line whose value
                // holds a colon is dropped.
                string[] fields = streamReader.ReadLine().Split(':');
                if (fields.Length == 2)
                {
                    global.imp[num].desc = fields[0].Trim();
                    global.imp[num].value = fields[1].Trim();
                    num++;
                }
            }
            global.impcnt = num;
            streamReader.Close();
            streamReader.Dispose();
            string serial = global.zCheckRead("Serial");
            int num2 = Convert.ToInt32(global.zCheckRead("Unit ID"));
            double num3 = Convert.ToDouble(global.zCheckRead("Version"));
            string revCode = global.zCheckRead("RevCode");
            string location = global.zCheckRead("Location");
            DateTime serviceDate = Convert.ToDateTime(global.zCheckRead("ServiceDate"));
            int modbus = Convert.ToInt32(global.zCheckRead("Modbus"));
            int dnp = Convert.ToInt32(global.zCheckRead("DNP Addr"));
            global.hID hId = new global.hID
            {
                id = Convert.ToString(num2),
                version = num3,
                revCode = revCode
            };
            global.hElectrical h = default;
            h.primary = Convert.ToInt32(global.zCheckRead("Primary"));
            h.secondary = Convert.ToInt32(global.zCheckRead("Secondary"));
            h.frequency = Convert.ToInt32(global.zCheckRead("Frequency"));
            h.sensor = Convert.ToBoolean(global.zCheckRead("LPCS T/F"));
            h.ctRatio = Convert.ToDouble(global.zCheckRead("CT Ratio"));
            h.lpcs = Convert.ToInt32(global.zCheckRead("LPCS Type"));
            h.lpcsMaxCur = Convert.ToInt32(global.zCheckRead("Max Current"));
            h.lpcsAmps_Volt = Convert.ToInt32(global.zCheckRead("LPCS Ratio"));
            // A zero LPCS Ratio sets nosensor; any other value clears it.
            if (h.lpcsAmps_Volt == 0)
            {
                h.nosensor = true;
            }
            else
            {
                h.nosensor = false;
            }
            h.phaseShift = Convert.ToInt32(global.zCheckRead("Phase Shft"));
            h.harmonicComp = Convert.ToBoolean(global.zCheckRead("H-Comp T/F"));
            h.powerFlow = Convert.ToInt32(global.zCheckRead("Power Dir"));
            h.phase_phase = Convert.ToBoolean(global.zCheckRead("Ph-Ph T/F"));
            h.learn = Convert.ToBoolean(global.zCheckRead("V-Cor T/F"));
            h.thd_thresh = Convert.ToDouble(global.zCheckRead("THD Thresh", "0"));
            global.hTiming h2 = default;
            h2.dlyClose = Convert.ToInt32(global.zCheckRead("Close Delay"));
            h2.dlyCloseMult = Convert.ToInt32(global.zCheckRead("Close Mult"));
            h2.dlyOpen = Convert.ToInt32(global.zCheckRead("Open Delay"));
            h2.dlyOpenMult = Convert.ToInt32(global.zCheckRead("Open Mult"));
            h2.dlyTripVolt = Convert.ToDouble(global.zCheckRead("Trip Volt"));
            h2.dlyTripFreq = Convert.ToDouble(global.zCheckRead("Trip Freq"));
            h2.swOperate = Convert.ToInt32(global.zCheckRead("Switch Op"));
            h2.disChargeInhib = Convert.ToBoolean(global.zCheckRead("Disch Inhib"));
            h2.antiOscInhib = Convert.ToBoolean(global.zCheckRead("A/O Inhib"));
            h2.antiOscTime = Convert.ToInt32(global.zCheckRead("A/O Time"));
            h2.antiOscMax = Convert.ToInt32(global.zCheckRead("A/O Max Ops"));
            h2.returnToAuto = Convert.ToBoolean(global.zCheckRead("Rtn to Auto"));
            h2.tempLag = Convert.ToInt32(global.zCheckRead("Temp Lag"));
            h2.fallBack = Convert.ToInt32(global.zCheckRead("Fallback", "0"));
            global.hWizard h3 = default;
            h3.controlOn = Convert.ToInt32(global.zCheckRead("Control On"));
            h3.controlWith = Convert.ToInt32(global.zCheckRead("With"));
            h3.lpcsPosition = Convert.ToBoolean(global.zCheckRead("LPCS Upline"));
            h3.relayingVoltage = Convert.ToBoolean(global.zCheckRead("Relaying"));
            h3.capVal = Convert.ToInt32(global.zCheckRead("Bank kVAr"));
            h3.kvarClose = Convert.ToInt32(global.zCheckRead("Close kVAr"));
            double num4 = Convert.ToDouble(global.zCheckRead("V Override"));
            double num5 = Convert.ToDouble(global.zCheckRead("V Underide"));
            // Values are written in tenths by zExport and scaled back. Example: 1260 becomes 126.
            h3.vOvride = num4 / 10.0;
            h3.vUndride = num5 / 10.0;
            h3.timeLow = Convert.ToInt32(global.zCheckRead("Time On"));
            h3.timeHigh = Convert.ToInt32(global.zCheckRead("Time Off"));
            h3.tempHigh = Convert.ToInt32(global.zCheckRead("Temp On"));
            h3.tempLow = Convert.ToInt32(global.zCheckRead("Temp Off"));
            global.hRack h4 = default;
            h4.switchSense = Convert.ToInt32(global.zCheckRead("Swtch Sense"));
            h4.neutSense = Convert.ToInt32(global.zCheckRead("Fuse Sense"));
            h4.neutRatio = Convert.ToInt32(global.zCheckRead("Ratio"));
            h4.neutThresh = Convert.ToInt32(global.zCheckRead("Threshold"));
            h4.dcTrip = Convert.ToBoolean(global.zCheckRead("DC Trip"));
            h4.fuseLockoutInh = Convert.ToBoolean(global.zCheckRead("B/F Inhibit"));
            // Reads at most the step count stored for each table. A row with five values is stored
            // and flagged 1. Any other shape flags that row 0 and ends the table. Example: Open
            // Steps 3, with rows 0 and 1 valid and row 2 malformed, stores two open rows.
            int[,,] array = new int[2, 10, 6];
            int[] array2 = new int[2];
            array2[0] = Convert.ToInt32(global.zCheckRead("Open Steps"));
            array2[1] = Convert.ToInt32(global.zCheckRead("Close Steps"));
            string text = "Open   ";
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < array2[i]; j++)
                {
                    string[] array3 = global.zCheckRead(text + j).Split(',');
                    if (array3.Length == 5)
                    {
                        for (int k = 0; k < 5; k++)
                        {
                            array[i, j, k] = Convert.ToInt32(array3[k]);
                        }
                        array[i, j, 5] = 1;
                        continue;
                    }
                    array[i, j, 5] = 0;
                    break;
                }
                text = "Closed ";
            }
            // A malformed holiday line gets month 0, the same end marker zExport stops at, and
            // ends the list.
            global.hHoliday[] array4 = new global.hHoliday[50];
            int holidayCount = Convert.ToInt32(global.zCheckRead("Holidays"));
            for (int l = 0; l < holidayCount; l++)
            {
                string text2 = "Holiday ";
                if (l <= 9)
                {
                    text2 += " ";
                }
                text2 = text2 + l;
                string[] array5 = global.zCheckRead(text2).Split(',');
                if (array5.Length == 4)
                {
                    array4[l].year = Convert.ToInt32(array5[0]);
                    array4[l].month = Convert.ToInt32(array5[1]);
                    array4[l].day = Convert.ToInt32(array5[2]);
                    array4[l].dow = Convert.ToInt32(array5[3]);
                }
                else
                {
                    array4[l].month = 0;
                    break;
                }
            }
            global.hScada h5 = default;
            h5.modbusBaud = Convert.ToInt32(global.zCheckRead("Modbus Baud"));
            h5.dnpBaud = Convert.ToInt32(global.zCheckRead("DNP Baud"));
            h5.dnpClock = Convert.ToBoolean(global.zCheckRead("DNP Clock"));
            h5.urbeActive = Convert.ToBoolean(global.zCheckRead("Unsol OK"));
            h5.urbeAddr = Convert.ToInt32(global.zCheckRead("Unsol Addr"));
            h5.urbeNotify = Convert.ToInt32(global.zCheckRead("Notify Dly"));
            h5.urbeRetry = Convert.ToInt32(global.zCheckRead("Retry Dly"));
            h5.urbeMinEv = Convert.ToInt32(global.zCheckRead("Min Events"));
            h5.rbeBIclass = Convert.ToInt32(global.zCheckRead("BI Class"));
            h5.rbeAIclass = Convert.ToInt32(global.zCheckRead("AI Class"));
            double[] array6 = new double[27];
            array6[0] = Convert.ToDouble(global.zCheckRead("DB Voltage"));
            array6[1] = Convert.ToDouble(global.zCheckRead("DB V-Cor"));
            array6[2] = Convert.ToDouble(global.zCheckRead("DB Current"));
            array6[3] = Convert.ToDouble(global.zCheckRead("DB kW"));
            array6[4] = Convert.ToDouble(global.zCheckRead("DB kVAr"));
            array6[5] = Convert.ToDouble(global.zCheckRead("DB kVA"));
            array6[6] = Convert.ToDouble(global.zCheckRead("DB PF%"));
            array6[7] = Convert.ToDouble(global.zCheckRead("DB Phase"));
            array6[8] = Convert.ToDouble(global.zCheckRead("DB Y-Center"));
            array6[9] = Convert.ToDouble(global.zCheckRead("DB Freq"));
            array6[10] = Convert.ToDouble(global.zCheckRead("DB Ambient"));
            array6[11] = Convert.ToDouble(global.zCheckRead("DB Indoor"));
            array6[12] = Convert.ToDouble(global.zCheckRead("DB Ops"));
            array6[13] = Convert.ToDouble(global.zCheckRead("DB OpDly Tm"));
            array6[14] = Convert.ToDouble(global.zCheckRead("DB A-Osc Tm"));
            array6[15] = Convert.ToDouble(global.zCheckRead("DB CapDs Tm"));
            array6[16] = Convert.ToDouble(global.zCheckRead("DB F/W Ver"));
            array6[17] = Convert.ToDouble(global.zCheckRead("DB Va"));
            array6[18] = Convert.ToDouble(global.zCheckRead("DB Vb"));
            array6[19] = Convert.ToDouble(global.zCheckRead("DB Vc"));
            array6[20] = Convert.ToDouble(global.zCheckRead("DB Ia"));
            array6[21] = Convert.ToDouble(global.zCheckRead("DB Ib"));
            array6[22] = Convert.ToDouble(global.zCheckRead("DB Ic"));
            array6[23] = Convert.ToDouble(global.zCheckRead("DB In"));
            array6[24] = Convert.ToDouble(global.zCheckRead("DB PFa"));
            array6[25] = Convert.ToDouble(global.zCheckRead("DB PFb"));
            array6[26] = Convert.ToDouble(global.zCheckRead("DB PFc"));
            int[] array7 = new int[27];
            for (int m = 0; m < 27; m++)
            {
                array7[m] = Convert.ToInt32(global.zCheckRead("Anlg Map " + global.lzDec(m)));
            }
            int[] array8 = new int[12];
            for (int n = 0; n < 12; n++)
            {
                array8[n] = Convert.ToInt32(global.zCheckRead("Bnry Map " + global.lzDec(n)));
            }
            // With an empty serial nothing is added, even though the whole file has already been
            // parsed.
            if (!(serial != ""))
            {
                return;
            }
            // When the ID is taken, the first free ID above it and below 10000 is offered.
            // Example: 12 and 13 are taken and 14 is free, so 14 is offered; OK adopts it, Cancel
            // keeps 12.
            if (dBase.dbVArMinExits(num2))
            {
                for (int num6 = num2 + 1; num6 < 10000; num6++)
                {
                    if (!dBase.dbVArMinExits(num6))
                    {
                        if (MessageBox.Show("A new ID of " + num6 + " will be assigned.  It can then be changed as needed.", "Unit ID " + num2 + " exits in the database.", MessageBoxButtons.OKCancel) != DialogResult.OK)
                        {
                            break;
                        }
                        num2 = num6;
                        break;
                    }
                }
            }
            // Also covers Cancel and the case where no free ID was found, since in both the
            // original ID still exists.
            if (dBase.dbVArMinExits(num2))
            {
                return;
            }
            // The unit row is added first. Its database id, looked up by unit ID, keys every
            // section write below.
            dBase.dbAddVArMin(serial, num2, num3, revCode, location, serviceDate, modbus, dnp);
            int num7 = dBase.dbGetVArMinID(num2);
            if (num7 > 0)
            {
                // Stages all sections in global's scratch state before the zUpdate calls write
                // them for num7. Note that the rack struct is passed before the wizard struct.
                global.zCopyToScratch(hId, h, h2, h4, h3, array, array4, h5, array6, array7, array8);
                global.zUpdateElectrical(num7);
                global.zUpdateTiming(num7);
                global.zUpdateWizard(num7);
                global.zUpdateRack(num7);
                global.zUpdateAlgorithm(num7);
                global.zUpdateHolidays(num7);
                global.zUpdateScada(num7);
                global.zUpdateDeadbands(num7);
                global.zUpdateAI_Map(num7);
                global.zUpdateBI_Map(num7);
                vArMinTableAdapter.Fill(varminDataSet.VArMin);
            }
            else
            {
                MessageBox.Show("Invalid Unit ID: " + num2, "Database Add");
            }
        }

        public void ApplyDpiAwareLayout()
        {
            // Runs on every DpiChanged event. It reapplies the form font to the TrueDBGrid, and to
            // a flex grid only when a direct child control is named flxDB. Exceptions are
            // swallowed so a layout failure cannot escape the DPI event.
            try
            {
                Helper.C1TrueDbGrid_fix(tdgDatabase, Font);
                if (Controls["flxDB"] is C1FlexGrid c1FlexGrid)
                {
                    c1FlexGrid.Font = Font;
                    c1FlexGrid.AutoSizeCols();
                    c1FlexGrid.AutoSizeRows();
                    c1FlexGrid.ExtendLastCol = true;
                }
                log.Info($"[DPI] ApplyDpiAwareLayout(frmDatabase): DeviceDpi={DpiService.SafeDeviceDpi(this)}");
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns the binding source created in InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and binds the grid through vArMinBindingSource to the dataset's
        /// VArMin table. It hides the Update button until an edit is made and wires the Load,
        /// FormClosing, Resize, grid edit and delete, button and passcode handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VAr_Min_Companion_Software.frmDatabase));
            this.tdgDatabase = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.vArMinBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.varminDataSet = new VAr_Min_Companion_Software.varminDataSet();
            this.butExit = new System.Windows.Forms.Button();
            this.butUpdate = new System.Windows.Forms.Button();
            this.txtPasscode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.vArMinTableAdapter = new VAr_Min_Companion_Software.varminDataSetTableAdapters.VArMinTableAdapter();
            this.butExport = new System.Windows.Forms.Button();
            this.butImport = new System.Windows.Forms.Button();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tdgDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vArMinBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.varminDataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // tdgDatabase
            // 
            this.tdgDatabase.AllowArrows = false;
            this.tdgDatabase.AllowColMove = false;
            this.tdgDatabase.AllowColSelect = false;
            this.tdgDatabase.AllowDelete = true;
            this.tdgDatabase.AlternatingRows = true;
            this.tdgDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tdgDatabase.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tdgDatabase.DataSource = this.vArMinBindingSource;
            this.tdgDatabase.GroupByCaption = "Drag a column header here to group by that column";
            this.tdgDatabase.Images.Add(((System.Drawing.Image)(resources.GetObject("tdgDatabase.Images"))));
            this.tdgDatabase.Location = new System.Drawing.Point(7, 6);
            this.tdgDatabase.Name = "tdgDatabase";
            this.tdgDatabase.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.tdgDatabase.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.tdgDatabase.PreviewInfo.ZoomFactor = 75D;
            this.tdgDatabase.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("tdgDatabase.PrintInfo.PageSettings")));
            this.tdgDatabase.Size = new System.Drawing.Size(533, 216);
            this.tdgDatabase.TabIndex = 0;
            this.tdgDatabase.Text = "c1TrueDBGrid1";
            this.tdgDatabase.AfterDelete += new System.EventHandler(this.tdgDatabase_AfterDelete);
            this.tdgDatabase.BeforeDelete += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.tdgDatabase_BeforeDelete);
            this.tdgDatabase.AfterColEdit += new C1.Win.C1TrueDBGrid.ColEventHandler(this.tdgDatabase_AfterColEdit);
            this.tdgDatabase.PropBag = resources.GetString("tdgDatabase.PropBag");
            // 
            // vArMinBindingSource
            // 
            this.vArMinBindingSource.DataMember = "VArMin";
            this.vArMinBindingSource.DataSource = this.varminDataSet;
            // 
            // varminDataSet
            // 
            this.varminDataSet.DataSetName = "varminDataSet";
            this.varminDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // butExit
            // 
            this.butExit.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.butExit.Location = new System.Drawing.Point(544, 6);
            this.butExit.Name = "butExit";
            this.butExit.Size = new System.Drawing.Size(60, 20);
            this.butExit.TabIndex = 1;
            this.butExit.Text = "Exit";
            this.butExit.UseVisualStyleBackColor = true;
            this.butExit.Click += new System.EventHandler(this.butExit_Click);
            // 
            // butUpdate
            // 
            this.butUpdate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.butUpdate.Location = new System.Drawing.Point(544, 30);
            this.butUpdate.Name = "butUpdate";
            this.butUpdate.Size = new System.Drawing.Size(60, 20);
            this.butUpdate.TabIndex = 2;
            this.butUpdate.Text = "Update";
            this.butUpdate.UseVisualStyleBackColor = true;
            this.butUpdate.Visible = false;
            this.butUpdate.Click += new System.EventHandler(this.butUpdate_Click);
            // 
            // txtPasscode
            // 
            this.txtPasscode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.txtPasscode.Location = new System.Drawing.Point(555, 129);
            this.txtPasscode.Name = "txtPasscode";
            this.txtPasscode.Size = new System.Drawing.Size(37, 17);
            this.txtPasscode.TabIndex = 3;
            this.txtPasscode.Text = "0";
            this.txtPasscode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPasscode.TextChanged += new System.EventHandler(this.txtPasscode_TextChanged);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(548, 113);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Passcode";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // vArMinTableAdapter
            // 
            this.vArMinTableAdapter.ClearBeforeFill = true;
            // 
            // butExport
            // 
            this.butExport.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.butExport.Location = new System.Drawing.Point(544, 171);
            this.butExport.Name = "butExport";
            this.butExport.Size = new System.Drawing.Size(60, 20);
            this.butExport.TabIndex = 5;
            this.butExport.Text = "Export";
            this.butExport.UseVisualStyleBackColor = true;
            this.butExport.Click += new System.EventHandler(this.butExport_Click);
            // 
            // butImport
            // 
            this.butImport.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.butImport.Location = new System.Drawing.Point(544, 195);
            this.butImport.Name = "butImport";
            this.butImport.Size = new System.Drawing.Size(60, 20);
            this.butImport.TabIndex = 6;
            this.butImport.Text = "Import";
            this.butImport.UseVisualStyleBackColor = true;
            this.butImport.Click += new System.EventHandler(this.butImport_Click);
            // 
            // dlgOpen
            // 
            this.dlgOpen.FileName = "openFileDialog1";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(548, 100);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Standard";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // frmDatabase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(609, 228);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.butImport);
            this.Controls.Add(this.butExport);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPasscode);
            this.Controls.Add(this.butUpdate);
            this.Controls.Add(this.butExit);
            this.Controls.Add(this.tdgDatabase);
            this.Name = "frmDatabase";
            this.Text = "VAr-Min Database";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDatabase_FormClosing);
            this.Load += new System.EventHandler(this.frmDatabase_Load);
            this.Resize += new System.EventHandler(this.frmDatabase_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.tdgDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vArMinBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.varminDataSet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
