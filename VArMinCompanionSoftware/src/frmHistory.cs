/*
 * Lists the trend dates held in the connected unit's memory, lets the user tick which ones to
 * download, and stores the ticked days in the database. The constructor looks up the unit's
 * database id. On load the form either fills the grid or, when that id is negative, hands off to a
 * timer that reports the missing unit and closes. zFillDates reads the unit's date slots and marks
 * as wanted those whose month and day are not yet stored. The check buttons and cell edits change
 * those marks, and Download runs zStoreDates over them and then calls zFillDates again. dateGet,
 * dateFlx and the grid's column 0 tie each grid row back to its device slot.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace VAr_Min_Companion_Software
{
    public partial class frmHistory : Form
    {
        #region Private Declarations
        private int varmin_id = 0;
        private int unit_id = 0;
        private int dbDateCount;
        /// <summary>
        /// Trend dates already stored for this unit over the past year; only the first dbDateCount
        /// entries are valid.
        /// </summary>
        private DateTime[] dateList = new DateTime[367];
        /// <summary>
        /// Per device slot, whether that slot's day is to be downloaded; indexed like
        /// communicate.trend_date.
        /// </summary>
        private bool[] dateGet = new bool[367];
        /// <summary>
        /// Per device slot, the grid row it was written to, used to untick that row after a
        /// successful download.
        /// </summary>
        private int[] dateFlx = new int[367];
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
        public frmHistory()
        {
            InitializeComponent();
            unit_id = Convert.ToInt32(@global.vxID.id);
            varmin_id = dBase.dbGetVArMinID(unit_id);
        }
        private void zFillDates()
        {
            int year = DateTime.Now.Year;
            int month = DateTime.Now.Month;
            int day = DateTime.Now.Day; ;
            int min_year = year - 1;

            // The window runs from the same day one year earlier to today; the day is clamped to
            // the length of that month in the earlier year, so a leap day maps to the 28th.
            DateTime determinant_min = new DateTime(min_year, month, Math.Min(day, DateTime.DaysInMonth(min_year, month)));
            DateTime determinant_max = new DateTime(year, month, day);
            dbDateCount = dBase.dbGetTrendDates(varmin_id, determinant_min, determinant_max, ref dateList);

            // Polling is held off for each read, as the other users of the link do.
            if (global.zHoldLink(() => communicate.zReadTrendDateRegs(false)))
            {
                int td = communicate.trend_dates;
                // One extra row for the grid's header row 0.
                flxDates.Rows.Count = td + 1;
                // This finds the slot whose day of month is today's, to start the walk from; the
                // last slot when there is none.
                td = td - 1;
                for (int i = 0; i < communicate.trend_dates; i++)
                {
                    if(communicate.trend_date[i].Day == day)
                    {
                        td = i;
                        break;
                    }
                }
                // Walks the slots backwards from the start slot and wraps from 0 to the last slot.
                // With 5 slots and today's day in slot 2, rows 1 to 5 get slots 2, 1, 0, 4, 3.
                for (int i = 1; i <= communicate.trend_dates; i++)
                {
                    flxDates[i, 0] = td;
                    dateFlx[td] = i;
                    flxDates[i, 2] = communicate.trend_date[td];
                    bool b = zDateExists(communicate.trend_date[td]);
                    // A date not yet stored is ticked, except the slot whose day of month is
                    // today's, which is never preselected.
                    if (communicate.trend_date[td].Day != day)
                    {
                        flxDates[i, 1] = !b;
                        dateGet[td] = !b;
                    }
                    else
                    {
                        flxDates[i, 1] = false;
                        dateGet[td] = false;
                    }
                    td--;
                    if (td < 0)
                        td = (communicate.trend_dates - 1);
                }
                // Sorting moves rows, so the handlers find a row's slot through the index in
                // column 0 rather than through the row number.
                flxDates.Sort(SortFlags.Descending, 2);
            }

        }
        /// <summary>
        /// Matches on month and day only; the year is ignored, so any stored record with the same
        /// month and day counts as present.
        /// </summary>
        private bool zDateExists(DateTime d)
        {
            int month = d.Month;
            int day = d.Day;
            for (int i = 0; i < dbDateCount; i++)
            {
                if (month == dateList[i].Month && day == dateList[i].Day)
                    return (true);
            }
            return (false);
        }

        private void zStoreDates()
        {
            bool fails = false;
            int fail_count = 0;
            int pass_count = 0;
            int get_count = 0;
            CommStats stats = new CommStats();
            {
                lblProgress.Visible = true;
                pgbDates.Visible = true;
                for (int i = 0; i < communicate.trend_dates; i++)
                {
                    if (dateGet[i])
                    {
                        get_count++;
                        lblProgress.Text = Convert.ToString(communicate.trend_date[i]);
                        // Lets the label repaint between the blocking reads.
                        System.Windows.Forms.Application.DoEvents();
                        int reg_day = communicate.trend_day[i];
                        int date_id = 0;
                        // A date already in the database has its records deleted once a read
                        // succeeds, so a repeat download replaces them rather than adding to them.
                        // A new date is added only once a read succeeds.
                        bool is_new = !zDateExists(communicate.trend_date[i]);
                        if (!is_new)
                        {
                            date_id = dBase.dbGetTrendDateID(varmin_id, communicate.trend_date[i]);
                        }

                        // Up to two reads per date. Each failure logs a warning and adds to
                        // fail_count, so one date can add two failures, and a date that fails both
                        // times keeps its dateGet flag set.
                        for (int attempt = 0; attempt < 2; attempt++)
                        {
                            stats.round_trip_latency_timer_start();
                            bool b = global.zHoldLink(() => communicate.zReadTrendDayRegs(reg_day, false));
                            stats.round_trip_latency_timer_stop();
                            if (b)
                            {
                                if (is_new)
                                    date_id = dBase.dbAddTrendDate(varmin_id, communicate.trend_date[i]);
                                else
                                    dBase.dbDeleteTrendRecords(date_id);
                                dBase.dbAddTrendRecord(varmin_id, date_id);
                                flxDates[dateFlx[i],1] = false;
                                // Progress comes from the slot index, not from the number of dates
                                // done: slot 3 of 8 shows 37.
                                pgbDates.Value = (i * 100 / communicate.trend_dates);
                                pass_count++;
                                break;
                            }
                            // For a date not yet in the database, date_id is still 0 in this
                            // message.
                            log.Warn(" Failed to read trend day regs varmin_id:{" + varmin_id.ToString() + "}, date_id:{" + date_id.ToString() + "}");
                            fails = true;
                            fail_count++;
                        }
                    }
                }
                // One summary line per download: dates requested, round-trip timing over all
                // attempts, passing dates and failed attempts.
                log.Info(" Trend Records  Get record count:{" + get_count.ToString() +
                    "},Comm timing(avg):{" + stats.round_trip_latency_avg_ms().ToString()  +
                    "ms},Comm timing(min):{" + stats.round_trip_latency_min_ms().ToString()  +
                    "ms},Comm timing(max):{" + stats.round_trip_latency_max_ms().ToString()  +
                    "ms},Comm passes:{" + pass_count.ToString() +
                    "},Comm fails:{" + fail_count.ToString() + "}");
                lblProgress.Visible = false;
                pgbDates.Visible = false;
            }
        }

        private void butGo_Click(object sender, EventArgs e)
        {
            log.Info("In Trending Records user selected:{Download}");
            // Both buttons stay disabled while zStoreDates runs, because its DoEvents calls would
            // otherwise let a second Download or Exit click run mid-download. zFillDates then
            // rebuilds the grid and the ticks from the updated database.
            butGo.Enabled = false;
            butExit.Enabled = false;
            zStoreDates();
            zFillDates();
            butGo.Enabled = true;
            butExit.Enabled = true;
        }
        private void frmHistory_Load(object sender, EventArgs e)
        {
            // A negative id means the unit is not in the database; the message and close run from
            // the timer tick, after Load has returned.
            if (varmin_id < 0)
                tmrStart.Enabled = true;
            else
                zFillDates();
            flxDates.Font = this.Font;
            flxDates.AutoSizeCols();
            flxDates.AutoSizeRows();
            flxDates.ExtendLastCol = true;
        }

        private void butCheck_Click(object sender, EventArgs e)
        {
            log.Info("In Trending Records user selected:{" + butCheck.Text + "}");
            CellRange sel = flxDates.Selection;
            // Ticks every row from r1 to r2 of the selection and sets the matching slot's flag.
            for (int i = sel.r1; i <= sel.r2; i++)
            {
                flxDates[i, 1] = true;
                int indx = Convert.ToInt32(flxDates[i, 0]);
                dateGet[indx] = true;
            }
        }

        private void butUnCheck_Click(object sender, EventArgs e)
        {
            log.Info("In Trending Records user selected:{" + butUnCheck.Text + "}");
            CellRange sel = flxDates.Selection;
            for (int i = sel.r1; i <= sel.r2; i++)
            {
                flxDates[i, 1] = false;
                int indx = Convert.ToInt32(flxDates[i, 0]);
                dateGet[indx] = false;
            }
        }

        private void flxDates_AfterEdit(object sender, RowColEventArgs e)
        {
            int indx = Convert.ToInt32(flxDates[e.Row, 0]);
            // Keeps dateGet in step when the user toggles a checkbox cell directly.
            dateGet[indx] = Convert.ToBoolean(flxDates[e.Row, 1]);
        }

        private void butExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void butUnCheckAll_Click(object sender, EventArgs e)
        {
            log.Info("In Trending Records user selected:{" + butUnCheckAll.Text + "}");
            // Starts at row 1 to skip the header row.
            for (int i = 1; i < flxDates.Rows.Count; i++)
            {
                flxDates[i, 1] = false;
                int indx = Convert.ToInt32(flxDates[i, 0]);
                dateGet[indx] = false;
            }
        }

        private void tmrStart_Tick(object sender, EventArgs e)
        {
            this.Hide();
            // Disabled first so the tick does not fire again while the modal message box is open.
            tmrStart.Enabled = false;
            MessageBox.Show("Connected Unit ID " + unit_id.ToString() + " is not in the Database.  Use the Overview screen to add it.", "Historical Trending Download");
            Close();
        }

        private void flxDates_Click(object sender, EventArgs e)
        {

        }
    }
}
