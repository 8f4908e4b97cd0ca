/*
 * Reads the connected unit's operation events, adds any new ones to the database and lists the
 * chosen unit's events in a grid, newest first. On load, zFillCombo fills the unit list and sets
 * unit_id when the connected unit is in it. If data is valid and the read succeeds, zStoreEvents
 * writes the new events and zShowEvents draws the grid. zShowEvents reads the first entries of
 * global.events after dbGetEvents, and zReSort reorders that array in place. The started flag
 * keeps combo text changes from redrawing the grid until load has finished.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace VAr_Min_Companion_Software
{
    public partial class frmEvents : Form
    {
        /// <summary>
        /// Set by zFillCombo only when the connected unit appears in the list, otherwise 0;
        /// zStoreEvents writes only when this equals the connected unit id.
        /// </summary>
        int unit_id = 0;
        /// <summary>
        /// Stays false during load, so text changes made by zFillCombo do not trigger zShowEvents.
        /// </summary>
        bool started = false;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public frmEvents()
        {
            InitializeComponent();
        }

        private void frmEvents_Load(object sender, EventArgs e)
        {
            zFillCombo();
            flxEvent.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;

            // A negative id means the connected unit has no database record; the user is warned
            // only if the unit is responding.
            if ((dBase.dbGetVArMinID(Convert.ToInt32(global.vxID.id))) < 0)
            {
                if (global.responding)
                {
                    string msg = "Connected Unit ID " + global.vxID.id + " is not in the Database" +
                                    "\n\n" + "To Add:" +
                                    "\n" + " 1. From top toolstrip select Configuration > Read" +
                                    "\n" + " 2. In Overview screen select Add to Database button";

                    log.Warn("In Operations Log told user:{" + msg + "}");
                    MessageBox.Show(msg, "Event Storage");
                }
            }
            
            if(global.valid_data)
            {
                // Events are stored and shown only when the read reports success.
                if(global.zReadEvents(false))
                {
                    zStoreEvents();
                    zShowEvents();
                }
                else
                {
                    string msg = "Cannot read events from VAr-Min";
                    log.Warn("In Operations Log told user:{" + msg + "}");
                    MessageBox.Show("Cannot read events from VAr-Min", "Event Storage");
                }
            }
            started = true;
        }

        public void zStoreEvents()
        {
            int varmin_id;
            string log_info = "";
            // Skips storing when the connected unit was not found while filling the combo.
            if(unit_id == Convert.ToInt32(global.vxID.id))
            {
                varmin_id = dBase.dbGetVArMinID(unit_id);
                if (varmin_id > 0)
                {
                    // Scans all 240 event slots and skips invalid ones; the existence check on
                    // date, time and event text keeps repeated loads from adding duplicates.
                    for (int i = 0; i < 240; i++)
                    {
                        if (global.events[i].valid == true)
                        {
                            if (dBase.dbEventExists(varmin_id, global.events[i].date, global.events[i].time, global.events[i].opEvent) == false)
                            {
                                dBase.dbAddEvent(varmin_id, global.events[i].date, global.events[i].time, global.events[i].opEvent);
                                log_info += "\t" + "date:{" + global.events[i].date + "},time:{" + global.events[i].time + "},op_event:{" + global.events[i].opEvent + "},index:{" + i + "}" + "\n";
                            }
                        }
                    }
                    // log_info holds one tab-prefixed line per added event, so nothing is logged
                    // when no event was added.
                    if(log_info != "") { log.Info("\n\tAdded event(s) to db. unit_id:{" + unit_id + "},varmin_id:{" + varmin_id + "}" + "\n" + log_info); }
                }
                else
                {
                    MessageBox.Show("Invalid Unit ID: " + unit_id, "Event Storage");
                }
            }            
        }

        public void zShowEvents()
        {
            int eCount = 0;
            // With the placeholder text or no selection, eCount stays 0 and the grid keeps only
            // its header row.
            if (cboVArMin.Text != "Select Unit" && cboVArMin.SelectedIndex >= 0)
            {
                // Combo item indexes match dBase.varmin indexes because zFillCombo adds one item
                // per entry in order.
                eCount = dBase.dbGetEvents(dBase.varmin[cboVArMin.SelectedIndex].id);
                this.Text = "Operations for Unit ID: " + dBase.varmin[cboVArMin.SelectedIndex].unit_id;
            }
            else
            {
                this.Text = "Operations";
            }
            // Row 0 is the header, hence the +1 here and the i + 1 row offsets below; column 0
            // shows the event's position.
            flxEvent.Rows.Count = eCount + 1;
            zReSort(eCount);
            for (int i = 0; i < eCount; i++)
            {
                flxEvent[i + 1, 0] = i;
                flxEvent[i + 1, 1] = global.events[i].date;
                flxEvent[i + 1, 2] = global.events[i].time;
                flxEvent[i + 1, 3] = global.events[i].opEvent;
                // "Fail" is tested first, so an event containing both words, such as "Close Fail",
                // gets CustomStyle3.
                if (global.events[i].opEvent.Contains("Fail"))
                    flxEvent.SetCellStyle(i + 1, 3, "CustomStyle3");
                else
                {
                    if (global.events[i].opEvent.Contains("Close"))
                        flxEvent.SetCellStyle(i + 1, 3, "CustomStyle1");
                    else
                        flxEvent.SetCellStyle(i + 1, 3, "CustomStyle2");
                }
            }
        }

        /// <summary>
        /// Bubble sort, newest first, on date plus " " plus time parsed with Convert.ToDateTime,
        /// which throws on text it cannot parse. Passes repeat until one makes no swap; e.g. 10:00
        /// then 12:00 becomes 12:00 then 10:00. Only date, time and opEvent move; the array has two
        /// spare slots that are never read.
        /// </summary>
        private void zReSort(int vCount)
        {
            DateTime[] dt = new DateTime[vCount + 2];
            bool _swap;

            for (int i = 0; i < vCount; i++)
            {
                dt[i] = Convert.ToDateTime(global.events[i].date + " " + global.events[i].time); ;
            }

            _swap = true;
            while(_swap)
            {
                _swap = false;
                for (int i = 1; i < vCount; i++)
                {
                    if (dt[i] > dt[i - 1])
                    {
                        swap(ref dt[i], ref dt[i - 1]);
                        swap(ref global.events[i].date, ref global.events[i - 1].date);
                        swap(ref global.events[i].time, ref global.events[i - 1].time);
                        swap(ref global.events[i].opEvent, ref global.events[i - 1].opEvent);
                        _swap = true;
                    }
                }
            }
        }

        private void swap(ref DateTime d1, ref DateTime d2)
        {
            DateTime tempD;
            tempD = d1;
            d1 = d2;
            d2 = tempD;
        }

        private void swap(ref string a1, ref string a2)
        {
            string tempA;
            tempA = a1;
            a1 = a2;
            a2 = tempA;
        }

        /// <summary>
        /// dx stays -1 when the connected unit is absent, so no item is selected and unit_id
        /// remains 0.
        /// </summary>
        private void zFillCombo()
        {
            int dx = -1;

            unit_id = 0;
            cboVArMin.Items.Clear();

            // The loop relies on this call filling dBase.varmin and dBase.varminCount.
            dBase.dbGetVArMins(1);
            for (int i = 0; i < dBase.varminCount; i++)
            {
                cboVArMin.Items.Add("ID: " + dBase.varmin[i].unit_id + " - " + dBase.varmin[i].location);

                if (Convert.ToInt32(global.vxID.id) == dBase.varmin[i].unit_id)
                {
                    dx = i;
                    unit_id = dBase.varmin[i].unit_id;
                }
                else
                    cboVArMin.Text = "Select Unit";
            }
            cboVArMin.SelectedIndex = dx;
        }

        private void cboVArMin_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The grid is redrawn here on text change; the SelectedIndexChanged handler is empty.
        /// </summary>
        private void cboVArMin_TextChanged(object sender, EventArgs e)
        {
            if(started)
                zShowEvents();
        }

        private void frmEvents_Resize(object sender, EventArgs e)
        {
            // Above 200 pixels the group box and grid keep fixed margins; a height of 456 gives
            // 369 and 328.
            if(this.Height > 200)
            {
                gbxEvent.Height = this.Height - 87;
                flxEvent.Height = this.Height - 128;
            }
        }
    }
}
