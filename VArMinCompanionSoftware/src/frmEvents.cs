/*
 * Shows a unit's operation events in a grid, lets the user pick a unit from the combo box, and
 * exports the shown rows to an Excel workbook. On load it fills the combo from the database and
 * preselects the connected unit. If the device data is valid, it then reads events from the device
 * while the link is held, stores the new ones in the database and shows them.
 * unitIdCurrentlyDisplaying is shared state: zFillCombo and zShowEvents set it, zStoreEvents
 * checks it before writing, and the export uses it to find the unit's row. started stops combo
 * text changes during Load from redrawing the grid before the device read and store have run.
 */
using C1.Win.C1FlexGrid;
using ClosedXML.Excel;
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using VAr_Min_Companion_Software.Infrastructure;

namespace VAr_Min_Companion_Software
{
    public partial class frmEvents : Form, IDpiAwareLayout
    {
        /// <summary>
        /// One logger for the class, named after the declaring type.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Stays false until Load ends, so that setting SelectedIndex inside zFillCombo does not
        /// make cboVArMin_TextChanged call zShowEvents early.
        /// </summary>
        private bool started = false;

        // Remember which unit is currently displayed to prevent saving to wrong unit
        private int unitIdCurrentlyDisplaying = -1;  // -1 = none/not yet set

        /// <summary>
        /// InitializeComponent runs with AutoScaleMode None, so the designer's pixel sizes are
        /// applied unchanged. The form then switches to Dpi mode with a 96 DPI baseline and
        /// PerformAutoScale scales it to the current DPI. Each DPI step has its own try, so a
        /// failing step is logged or ignored and the form still opens.
        /// </summary>
        public frmEvents()
        {
            AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();
            AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            try { this.PerformAutoScale(); log.Info("[DPI] frmEvents(): Initial PerformAutoScale at 96 DPI baseline"); } catch { }
            try { SubscribeDpiChanged(); } catch (Exception ex) { log.Warn("[DPI] frmEvents(): DpiChanged subscription failed: " + ex.Message); }
            try { VAr_Min_Companion_Software.Infrastructure.DpiService.ConfigureDpi(this, log); log.Info("[DPI] frmEvents(): DpiService.ConfigureDpi() hooked"); } catch { }

        }

        // A method of its own, so that where the runtime has no Form.DpiChanged only this call
        // fails and the form still opens.
        private void SubscribeDpiChanged()
        {
            // A logging failure is swallowed on its own, so ApplyDpiAwareLayout still runs after
            // every DPI change.
            this.DpiChanged += (s, e) => { try { log.Info($"[DPI] frmEvents_DpiChanged: old={e.DeviceDpiOld}, new={e.DeviceDpiNew}"); } catch { } ApplyDpiAwareLayout(); };
        }

        /// <summary>
        /// Refits the grid to the form's font, then reruns the resize clamp so the grid stays
        /// inside its group box. Any error is swallowed so a DPI change cannot crash the form.
        /// </summary>
        public void ApplyDpiAwareLayout()
        {
            try
            {
                Helper.C1FlexGrid_fix(flxEvent, this.Font);
                frmEvents_Resize(this, EventArgs.Empty);
                log.Info($"[DPI] ApplyDpiAwareLayout(frmEvents): DeviceDpi={DpiService.SafeDeviceDpi(this)}");
            }
            catch { }
        }

        private void frmEvents_Load(object sender, EventArgs e)
        {
            ButInput_OperationsExportToExcel.Enabled = false; // Disabled until grid has data
            zFillCombo();
            flxEvent.AllowSorting = AllowSortingEnum.None; // turn off grid sorting
            // A negative result from dbGetVArMinID is treated as the connected unit being missing
            // from the database; the user is only warned when the device is responding.
            if (dBase.dbGetVArMinID(Convert.ToInt32(global.vxID.id)) < 0 && global.responding)
            {
                string lMsg = $"Connected Unit ID {global.vxID.id} is not in the Database\n\nTo Add:\n 1. From top toolstrip select Configuration > Read" +
                                    "\n 2. In Overview screen select Add to Database button";

                log.Warn($"In Operations Log told user:{{{lMsg}}}");
                MessageBox.Show(lMsg, "Operations Log");
            }

            // zHoldLink's bool result is taken as the success of the device read; on failure
            // nothing is stored and the grid keeps whatever zFillCombo left.
            if (global.valid_data)
            {
                // Polling is held off for the read, as the other users of the link do.
                if (global.zHoldLink(() => global.zReadEvents(false)))
                {
                    // Storing comes before showing, so the database query in zShowEvents can
                    // include the newly added events. zStoreEvents relies on
                    // unitIdCurrentlyDisplaying, which zFillCombo has already set.
                    zStoreEvents();
                    zShowEvents();
                }
                else
                {
                    string lMsg = $"Cannot read events from VAr-Min";

                    log.Warn($"In Operations Log told user:{{{lMsg}}}");
                    MessageBox.Show(lMsg, "Operations Log");
                }
            }

            // Refits the grid once its content is final.
            Helper.C1FlexGrid_fix(flxEvent, Font);
            started = true;
        }

        /// <summary>
        /// Writes device events into the database, but only while the displayed unit is the
        /// connected unit, so events are never filed under a unit the user picked by hand.
        /// </summary>
        public void zStoreEvents()
        {
            string st = "";
            // Only store events if we are currently displaying the connected unit
            if (unitIdCurrentlyDisplaying == Convert.ToInt32(global.vxID.id))
            {
                // Turns the unit id into the database row id; an id of zero or below stops storage
                // with a message instead.
                int id = dBase.dbGetVArMinID(unitIdCurrentlyDisplaying);
                if (id > 0)
                {
                    // Scans all 240 slots of global.events. The existence check on date, time and
                    // opEvent means reading the same device log again adds no duplicates.
                    for (int i = 0; i < 240; i++)
                    {
                        if (global.events[i].valid && !dBase.dbEventExists(id, global.events[i].date, global.events[i].time, global.events[i].opEvent))
                        {
                            dBase.dbAddEvent(id, global.events[i].date, global.events[i].time, global.events[i].opEvent);
                            st = st            + "\tdate:{" + global.events[i].date
                                + "},time:{"    + global.events[i].time
                                + "},op_event:{"+ global.events[i].opEvent
                                + "},index:{"   + i.ToString()
                                + "}\n";
                        }
                    }
                    // An empty st means nothing new was added, so no log line is written.
                    if (st != "")
                    {
                        log.Info("\n\tAdded event(s) to db. unit_id:{" + unitIdCurrentlyDisplaying.ToString()
                                + "},varmin_id:{"   + id.ToString() + "}\n" + st);
                    }
                }
                else
                    MessageBox.Show("Invalid Unit ID: " + unitIdCurrentlyDisplaying.ToString(), "Event Storage");
            }
        }

        /// <summary>
        /// Fills the grid from the database for the selected combo entry. The combo index is used
        /// directly as a dBase.varmin index, because zFillCombo adds items in varmin order. With
        /// the placeholder text or no selection, count stays 0 and the export button is disabled.
        /// </summary>
        public void zShowEvents()
        {
            int count = 0;

            if (cboVArMin.Text != "Select Unit" && cboVArMin.SelectedIndex >= 0)
            {
                count = dBase.dbGetEvents(dBase.varmin[cboVArMin.SelectedIndex].id);
                Text = "Operations for Unit ID: " + dBase.varmin[cboVArMin.SelectedIndex].unit_id.ToString();
                unitIdCurrentlyDisplaying = dBase.varmin[cboVArMin.SelectedIndex].unit_id; // track what we are displaying

                ButInput_OperationsExportToExcel.Enabled = true; // Enable since grid is populated
            }
            else
            {
                Text = "Operations";
                unitIdCurrentlyDisplaying = -1; // not selected a proper unit

                ButInput_OperationsExportToExcel.Enabled = false; // Disable  since grid has no data
            }
            // Row 0 is the header, so 5 events give 6 rows.
            flxEvent.Rows.Count = count + 1; // only the header row if there are no Events

            // The sort runs before filling, so the grid lists events newest first.
            zReSort(count);

            for (int i = 0; i < count; i++)
            {
                // Column 0 holds the position after sorting, 0 to count-1, not the device slot.
                flxEvent[i + 1, 0] = i;
                flxEvent[i + 1, 1] = global.events[i].date;
                flxEvent[i + 1, 2] = global.events[i].time;
                flxEvent[i + 1, 3] = global.events[i].opEvent;
                // Fail is tested before Close, so text containing both gets CustomStyle3.
                if (global.events[i].opEvent.Contains("Fail"))
                {
                    flxEvent.SetCellStyle(i + 1, 3, "CustomStyle3");
                }
                else if (global.events[i].opEvent.Contains("Close"))
                {
                    flxEvent.SetCellStyle(i + 1, 3, "CustomStyle1");
                }
                else
                {
                    flxEvent.SetCellStyle(i + 1, 3, "CustomStyle2");
                }
                
            }
        }
        /// <summary>
        /// Bubble sort of the first vCount events, newest first, by date and time parsed with
        /// Convert.ToDateTime; a string that will not parse throws. Only date, time and opEvent are
        /// swapped, so any other member of an event stays in its slot. Example: [Jan1, Jan3, Jan2]
        /// becomes [Jan3, Jan1, Jan2] and then [Jan3, Jan2, Jan1]; one more pass makes no swap and
        /// ends the loop.
        /// </summary>
        private void zReSort(int vCount)
        {
            DateTime[] d = new DateTime[vCount + 2];
            bool didSwitch;

            for (int i = 0; i < vCount; i++)
                d[i] = Convert.ToDateTime( global.events[i].date + " " + global.events[i].time );

            didSwitch = true;
            while (didSwitch)
            {
                didSwitch = false;
                for (int i = 1; i < vCount; i++)
                {
                    // The strict comparison leaves equal timestamps in their existing order.
                    if (d[i] > d[i - 1])
                    {
                        swap(ref d[i], ref d[i - 1]);
                        swap(ref global.events[i].date, ref global.events[i - 1].date);
                        swap(ref global.events[i].time, ref global.events[i - 1].time);
                        swap(ref global.events[i].opEvent, ref global.events[i - 1].opEvent);
                        didSwitch = true;
                    }
                }
            }
        }
        /// <summary>
        /// The swap overloads exchange values through ref parameters, for the date array and the
        /// event strings in zReSort.
        /// </summary>
        private void swap(ref DateTime d1, ref DateTime d2)
        {
            DateTime d = d1;
            d1 = d2;
            d2 = d;
        }
        private void swap(ref string a1, ref string a2)
        {
            string a = a1;
            a1 = a2;
            a2 = a;
        }
        /// <summary>
        /// Rebuilds the combo from dBase.varmin after dbGetVArMins, so item i matches varmin[i]. If
        /// the connected unit is listed, it is selected and becomes unitIdCurrentlyDisplaying;
        /// otherwise the index is set to -1 and that field stays 0.
        /// </summary>
        private void zFillCombo()
        {
            int id = -1;

            unitIdCurrentlyDisplaying = 0; // set invalid unit if nothing IN Combo !!!

            cboVArMin.Items.Clear();

            dBase.dbGetVArMins(1);
            for (int i = 0; i < dBase.varminCount; i++)
            {
                cboVArMin.Items.Add("ID: " + dBase.varmin[i].unit_id.ToString() + " - " + dBase.varmin[i].location);
                if (Convert.ToInt32(global.vxID.id) == dBase.varmin[i].unit_id)
                {
                    id = i;

                    unitIdCurrentlyDisplaying = dBase.varmin[i].unit_id;
                }
                else
                {
                    // Shows a placeholder for each entry that is not the connected unit; the
                    // SelectedIndex set below replaces it when a match exists.
                    cboVArMin.Text = "Select Unit";
                }
            }
            cboVArMin.SelectedIndex = id;
        }

        private void cboVArMin_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Handles both picks and typed text; zShowEvents itself checks that the text is not the
        /// placeholder and an index is selected.
        /// </summary>
        private void cboVArMin_TextChanged(object sender, EventArgs e)
        {
            if (started)
            {
                this.zShowEvents();
            }
            Helper.C1FlexGrid_fix(flxEvent, Font);

            // Keeps the grid inside the group box with a 10 px gap; with a group box bottom of 399
            // and a grid top of 73, the height becomes 316.
            if (flxEvent.Bottom > gbxEvent.Bottom)
                flxEvent.Height = gbxEvent.Bottom - flxEvent.Top - 10;
        }

        /// <summary>
        /// This handler only shrinks the grid, never enlarges it.
        /// </summary>
        private void frmEvents_Resize(object sender, EventArgs e)
        {

            if (flxEvent.Bottom > gbxEvent.Bottom)
                flxEvent.Height = gbxEvent.Bottom - flxEvent.Top - 10;
        }

        /// <summary>
        /// Writes the grid's rows to a new workbook in the configured report folder. Info rows 1 to
        /// 4 give unit id, serial, location and report time. The data section, built by
        /// ExcelFileHelpers.AddSection, starts at row 6. The user is then offered to open the file.
        /// </summary>
        private void ButInput_OperationsExportToExcel_Click(object sender, EventArgs e)
        {
            log.Info($"In Historical > Operations Log user selected:{ButInput_OperationsExportToExcel.Text}");

            string exportFolderPath = Properties.Settings.Default.xlFolder;
            if (!Directory.Exists(exportFolderPath))
            {
                string lMsg = "Folder path not set yet.\n Select \"Set Report Folder\" in Historical > Generate Report\n  window to set.";
                MessageBox.Show(lMsg, "File Save Error");

                log.Warn($"In Operations Log told user:{{{lMsg}}}");
                return;
            }
            // Row 0 is the header, so fewer than 2 rows means no events.
            if (flxEvent.Rows.Count < 2) // row 0 is invalid
            {
                string lMsg = "No data to export";
                MessageBox.Show(lMsg, "File Save Error");

                log.Warn($"In Operations Log told user:{{{lMsg}}}");

                return;
            }
            try
            {
                int index = -1;
                for (int i = 0; i < dBase.varminCount; i++)
                {
                    if (dBase.varmin[i].unit_id == unitIdCurrentlyDisplaying)
                    {
                        index = i;
                        break;
                    }
                }
                // A displayed unit missing from dBase.varmin goes to the catch below and shows the
                // generic failure message.
                if (index == -1)
                    throw new ApplicationException();
                
                // The name follows operations_log_ID_<unit>_yyyyMMdd_HHmmss.xlsx, so repeat
                // exports seconds apart do not overwrite each other.
                string filePath = $"{exportFolderPath}\\operations_log_ID_{dBase.varmin[index].unit_id.ToString()}_{DateTime.Now.ToString("yyyyMMdd")}_{DateTime.Now.ToString("HHmmss")}.xlsx";

                // Create workbook and worksheet
                using (var workbook = new XLWorkbook())
                {
                    var ws = workbook.Worksheets.Add("Operations Log");

                    // Info rows
                    ws.Cell(1, 1).Value = "VAr-Min ID:"; ws.Cell(1, 1).Style.Font.SetBold();
                    ws.Cell(1, 1).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;
                    ws.Cell(1, 2).Value = unitIdCurrentlyDisplaying;
                    ws.Cell(1, 2).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;

                    ws.Cell(2, 1).Value = "VAr-Min SN:"; ws.Cell(2, 1).Style.Font.SetBold();
                    ws.Cell(2, 1).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;
                    ws.Cell(2, 2).Value = dBase.varmin[index].serial;
                    ws.Cell(2, 2).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;

                    ws.Cell(3, 1).Value = "Location:"; ws.Cell(3, 1).Style.Font.SetBold();
                    ws.Cell(3, 1).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;
                    ws.Cell(3, 2).Value = dBase.varmin[index].location;
                    ws.Cell(3, 2).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;

                    ws.Cell(4, 1).Value = "Report Made:"; ws.Cell(4, 1).Style.Font.SetBold();
                    ws.Cell(4, 1).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;
                    ws.Cell(4, 2).Value = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
                    ws.Cell(4, 2).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;

                    // Gather data from grid
                    int startRow = 6, startCol = 1;
                    var headers = new[] { "Date", "Time", "Operation" };

                    var colWidths = new[] { 12, 8, 30 };

                    var data = new List<string[]>();
                    var fillColors = new List<XLColor[]>();

                    // Rows are read from the grid rather than global.events, so the file matches
                    // what is shown; the index column 0 is left out.
                    for (int r = 1; r < flxEvent.Rows.Count; r++)
                    {
                        var row = new string[headers.Length];
                        var colors = new XLColor[headers.Length];

                        row[0] = Convert.ToString(flxEvent[r, 1]);
                        colors[0] = null;

                        row[1] = Convert.ToString(flxEvent[r, 2]);
                        colors[1] = null;

                        string op = Convert.ToString(flxEvent[r, 3]);
                        row[2] = op;
                        // Fill colours: Fail yellow, Close red, Open green, anything else no fill.
                        // Fail is checked first, as in the grid.
                        if (op.Contains("Fail"))
                        {
                            colors[2] = XLColor.PastelYellow;
                        }
                        else if (op.Contains("Close"))
                        {
                            colors[2] = XLColor.PastelRed;
                        }
                        else if (op.Contains("Open"))
                        {
                            colors[2] = XLColor.PastelGreen;
                        }
                        else
                        {
                            colors[2] = null;
                        }
                        data.Add(row);
                        fillColors.Add(colors);
                    }
                    ExcelFileHelpers.AddSection(ws, startRow, startCol, "Operations Log Data", headers, colWidths, data, fillColors);
                    workbook.SaveAs(filePath);
                }
                // The file is already saved here; a failure to open it is only logged.
                if (MessageBox.Show("Operations data stored in " + filePath + "\n\nOpen in Excel?", "Operations File", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    try
                    {
                        System.Diagnostics.Process.Start(filePath);
                        log.Info($"Opened file:{{{filePath}}}");
                    }
                    catch
                    {
                        log.Error($"Failed to open file:{{{filePath}}}");
                    }
                }
            }
            catch (Exception le)
            {
                MessageBox.Show("Failed to export operations log file", "File Save Error");
                log.Error("Failed to export operations log file, Failed in: " + le.Message);
            }
        }
    }
}
