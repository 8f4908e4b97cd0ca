/*
 * Tests the monitoring windows by opening each one, calling its private handlers through
 * reflection and checking what reaches the connected VArMinUnit, the databases and the exported
 * workbooks. The constructor builds fresh databases in a per-instance temporary folder, starts a
 * unit on a loopback port, points the TCP settings at it and reads its parameters. Dispose puts
 * the settings, the current directory and the link back. The Program collection keeps these tests
 * from running alongside others that share the static global, communicate and Settings state.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using ClosedXML.Excel;
using VAr_Min_Companion_Software;
using VAr_Min_Companion_Software.Properties;
using VArMinDevice;
using Xunit;

namespace VArMin.Tests
{
    /// <summary>
    /// Instantaneous, Maintenance, TCP/IP Setup, Harmonics, Operations Log, Trending Records and Generate Report, driven
    /// through the windows' own handlers against the device stand-in on a loopback port and fresh
    /// databases in a test folder.
    /// </summary>
    [Collection("Program")]
    public class MonitoringTests : IDisposable
    {
        /// <summary>
        /// Reaches private fields and handlers of the window classes as well as public ones.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each test instance gets its own
        /// folder and databases.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "varmin-mon-" + Guid.NewGuid().ToString("N"));
        readonly string oldDir = Directory.GetCurrentDirectory();
        /// <summary>
        /// These five settings are captured before any test changes them, so Dispose can restore
        /// and save the originals.
        /// </summary>
        readonly bool useTcp = Settings.Default.UseTCP;
        readonly string ipAddr = Settings.Default.IP_Addr;
        readonly int ipPort = Settings.Default.IP_Port;
        readonly string xlFolder = Settings.Default.xlFolder;
        readonly string calVoltage = Settings.Default.calVoltage;
        readonly VArMinUnit unit;
        Form form;

        public MonitoringTests()
        {
            Directory.CreateDirectory(dir);
            // Has to come before zCreateDBs, because the databases are created where the current
            // directory points.
            Directory.SetCurrentDirectory(dir);   // office.zPath() is the current directory
            office.zCreateDBs();
            dBase.dbInit(dir);
            office.zUpdateDB();
            global.tss3 = new ToolStripStatusLabel();
            sim.simActive = false;
            // Port 0 is passed to Start, and the port actually in use is read back from unit.Port.
            unit = VArMinUnit.Start("127.0.0.1", 0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "varmin.image"));
            Settings.Default.UseTCP = true;
            Settings.Default.IP_Addr = "127.0.0.1";
            Settings.Default.IP_Port = unit.Port;
            // comBusy is held while connecting and reading parameters, so the link stays claimed
            // until zReadParms has finished.
            global.comBusy = true;
            global.connected = false;
            communicate.zConnect();
            Assert.True(global.zReadParms(), "zReadParms");
            global.comBusy = false;   // the windows take the link themselves; nothing else polls here
        }

        public void Dispose()
        {
            // The form is disposed before the link closes and the unit stops. A close error is
            // ignored so the settings and folder are still restored.
            form?.Dispose();
            try { comm.zClose(); } catch (Exception) { }
            global.connected = false;
            global.valid_data = false;
            unit.Stop();
            Settings.Default.UseTCP = useTcp;
            Settings.Default.IP_Addr = ipAddr;
            Settings.Default.IP_Port = ipPort;
            Settings.Default.xlFolder = xlFolder;
            Settings.Default.calVoltage = calVoltage;
            // Saved after restoring, so the values the windows wrote are replaced on disk as well
            // as in memory.
            Settings.Default.Save();   // the Instantaneous window saves its readings on closing
            // The current directory moves back before the delete, since Windows will not remove
            // the working directory. A failed delete is ignored.
            Directory.SetCurrentDirectory(oldDir);
            try { Directory.Delete(dir, true); } catch (Exception) { }
        }

        /// <summary>
        /// Only one window per test: the form field keeps the latest window so Dispose can release
        /// it.
        /// </summary>
        T Open<T>() where T : Form, new()
        {
            form = new T();
            form.Show();   // Load reads the unit
            return (T)form;
        }

        object Field(string name) => form.GetType().GetField(name, Any).GetValue(form);

        /// <summary>
        /// The handler is called with the form as sender. An exception it throws comes back wrapped
        /// in TargetInvocationException.
        /// </summary>
        void Click(string handler) => form.GetType().GetMethod(handler, Any).Invoke(form, new object[] { form, EventArgs.Empty });

        // The connected unit stored as Add to Database stores it.
        int StoreUnit()
        {
            // The unit's own ID becomes the key. dbGetVArMinID then maps it to the database row
            // id, which the event and trend tables use.
            int unitId = Convert.ToInt32(global.vxID.id);
            dBase.dbAddVArMin("VSN1000", unitId, global.vxID.version, global.vxID.revCode, "Sub North", DateTime.Today, 1, 1);
            int id = dBase.dbGetVArMinID(unitId);
            // The electrical readings are copied into sxElectrical first, because
            // zUpdateElectrical stores that copy under the row id.
            global.sxElectrical = global.vxElectrical;
            global.zUpdateElectrical(id);
            return id;
        }

        /// <summary>
        /// Register reference is the low word and reference + 1 the high word, and the 32 bits are
        /// read as an IEEE single. For example, low 0x0000 with high 0x3F80 gives 1.0f.
        /// </summary>
        static float Float(VArMinUnit u, int reference) =>
            BitConverter.ToSingle(BitConverter.GetBytes(u.Register(reference) | (u.Register(reference + 1) << 16)), 0);

        [Fact]
        public void InstantaneousShowsTheUnitsValues()
        {
            Open<frmInstantaneous>();

            Assert.Equal("121.3", ((Label)Field("lbvVolts")).Text);
            Assert.Equal("850", ((Label)Field("lbvkW")).Text);
            Assert.Equal("1523", ((Label)Field("lbvOperations")).Text);
            Assert.Equal("Closed", ((Label)Field("lbvStatus")).Text);
            Assert.Equal("Auto", ((Label)Field("lbvMode")).Text);
            Assert.False(global.comBusy);
        }

        [Fact]
        public void TwoClickRemoteAndPasscodeReachTheUnit()
        {
            Open<frmInstantaneous>();

            // The button takes two clicks: the first arms and the second sends, which the check
            // between them shows.
            Click("butRemote_Click");
            Assert.False(unit.Bit(3));   // the first click only arms
            Click("butRemote_Click");
            Assert.True(unit.Bit(3));

            ((TextBox)Field("txtPasscode")).Text = "1234";
            Click("butPasscode_Click");
            Click("butPasscode_Click");
            Assert.Equal(1234, unit.Register(40055));
        }

        [Fact]
        public void CalibrationSetWritesTheFactorAndKeepsTheReading()
        {
            Open<frmInstantaneous>();
            ((TextBox)Field("txtVoltageCal")).Text = "123.0";

            // The factor written is the entered value over the phase A reading: 123.0 / 121.3 ≈
            // 1.0140, compared to four decimal places.
            Click("butVoltageSet_Click");   // phase A reads 121.3
            Assert.Equal(123.0 / 121.3, Float(unit, 40129), 4);
            form.Close();

            // Closing the window is what stores the entered calibration voltage in Settings.
            Assert.Equal("123.0", Settings.Default.calVoltage);
        }

        [Fact]
        public void CurrentCalibrationOfAPhaseWithNoCurrentWritesNothing()
        {
            Open<frmInstantaneous>();
            float before = Float(unit, 40131);
            // With phase A current at zero, a factor would mean dividing by zero. The test
            // requires the register to keep its earlier value.
            communicate.inst.currentA = 0;
            ((TextBox)Field("txtCurrentCal")).Text = "5";

            // The Answers scope is held only for the one click.
            using (var answers = new Answers())
                Click("butCurrentSet_Click");
            Assert.Equal(before, Float(unit, 40131));
        }

        [Fact]
        public void FailedMaintenanceCommandLeavesTheLinkFree()
        {
            Open<frmMaintenance>();
            var line = (TextBox)Field("txtMaint");
            MethodInfo press = typeof(frmMaintenance).GetMethod("txtMaint_KeyPress", Any);

            // The text is longer than the request can hold. The handler throws, and the test only
            // requires comBusy to be released so the next command still goes through.
            line.Text = "set scada address 12 baud 19200 parity none";   // over the 32-byte request
            var failed = Assert.Throws<TargetInvocationException>(() => press.Invoke(form, new object[] { line, new KeyPressEventArgs('\r') }));
            Assert.IsType<IndexOutOfRangeException>(failed.InnerException);
            Assert.False(global.comBusy);

            line.Text = "ver";
            press.Invoke(form, new object[] { line, new KeyPressEventArgs('\r') });
            Assert.Contains("ver", ((RichTextBox)Field("rtbMaint")).Text);
        }

        [Fact]
        public void TcpSetupSaveMovesTheLinkToTheNewUnit()
        {
            var other = VArMinUnit.Start("127.0.0.1", 0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "varmin.image"));
            try
            {
                var f = Open<frmTCP>();
                // The port box is set to the second unit's port, so Save must reconnect to that
                // unit and leave the first one.
                f.Controls["txtPort"].Text = other.Port.ToString();
                ((Button)f.Controls["butSave"]).PerformClick();

                Assert.Equal("VAr-Min connected on 127.0.0.1:" + other.Port, global.tss0);
                communicate.config.voltagePri = 14400;
                Assert.True(communicate.zWriteConfigRegs(false));
                Assert.Equal(14400, other.Register(40047));
                // The configuration write reaches only the new unit; the first unit's register
                // stays unchanged.
                Assert.NotEqual(14400, unit.Register(40047));
                communicate.config.unitID = 4601;   // the new unit has its own ID, which the next poll shows
                Assert.True(communicate.zWriteIDReg(false));
                // readTimer is static and private. It is called directly with null sender and
                // arguments to run one status poll.
                typeof(comStatus).GetMethod("readTimer", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null, null });
                Assert.Equal("Connected ID:   4601", global.tss1);
                global.formStart = false;   // no main window here to open the unit's window
            }
            finally
            {
                other.Stop();
            }
        }

        [Fact]
        public void HarmonicsReadFillsTableAndCharts()
        {
            var f = Open<frmHarmonics>();
            var grid = (C1FlexGrid)Field("flxHarmonics");

            // Registers hold hundredths, so a raw 1234 shows as 12.34. Row 1 is THD and row n from
            // 2 holds harmonic 2n − 1, for example row 8 → 15th.
            Assert.Equal(unit.Register(30104) / 100.0, Convert.ToDouble(grid[1, 1]));   // THD
            Assert.Equal(unit.Register(30097) / 100.0, Convert.ToDouble(grid[2, 1]));   // 3rd
            Assert.Equal(unit.Register(30119) / 100.0, Convert.ToDouble(grid[8, 2]));   // 15th
            var bars = ((C1.Win.C1Chart.C1Chart)Field("barCurrent")).ChartGroups.Group0.ChartData.SeriesList.Single();
            Assert.Equal(unit.Register(30113) / 100.0, bars.Y.Values[3]);
        }

        [Fact]
        public void EventsAreStoredOnceAndExported()
        {
            int id = StoreUnit();
            var f = Open<frmEvents>();
            int stored = dBase.dbGetEvents(id);
            Assert.True(stored > 30);
            // The grid has one header row above the stored events.
            Assert.Equal(stored + 1, ((C1FlexGrid)Field("flxEvent")).Rows.Count);

            Assert.True(global.zReadEvents(false));
            // Storing the same events again must leave the count unchanged, so events already in
            // the database are not added twice.
            f.zStoreEvents();
            Assert.Equal(stored, dBase.dbGetEvents(id));

            Settings.Default.xlFolder = dir;
            using (var answers = new Answers { Answer = DialogResult.No })
                Click("ButInput_OperationsExportToExcel_Click");
            // Exactly one file must match the ID-based name pattern in the export folder.
            string file = Directory.GetFiles(dir, "operations_log_ID_" + global.vxID.id + "_*.xlsx").Single();
            using (var book = new XLWorkbook(file))
            {
                var ws = book.Worksheet("Operations Log");
                Assert.Equal("Date", ws.Cell(7, 1).GetString());
                Assert.Equal(stored, ws.Table("TableOperationsLogData").DataRange.RowCount());
            }
        }

        [Fact]
        public void CheckedTrendDaysLandInVartrend()
        {
            int id = StoreUnit();
            Open<frmHistory>();
            var grid = (C1FlexGrid)Field("flxDates");
            // One header row plus one row per day in the unit.
            Assert.Equal(8, grid.Rows.Count);   // seven days in the unit
            // Days not yet stored come checked, except the one of today's day of month.
            var checkedDays = Enumerable.Range(1, 7).Where(r => (bool)grid[r, 1]).Select(r => (DateTime)grid[r, 2]).OrderBy(d => d).ToList();
            Assert.InRange(checkedDays.Count, 6, 7);

            Click("butGo_Click");

            var dates = new DateTime[10];
            var ids = new int[10];
            // The date range runs from 2000 to tomorrow, so every stored day is counted. The
            // arrays hold ten, more than the seven days.
            Assert.Equal(checkedDays.Count, dBase.dbGetTrendDates(id, new DateTime(2000, 1, 1), DateTime.Today.AddDays(1), ref dates, ref ids));
            Assert.Equal(checkedDays, dates.Take(checkedDays.Count));
            // Each stored day has 96 trend records.
            Assert.Equal(96, dBase.dbGetTrendRecordCount(id, ids[0]));
            Assert.DoesNotContain(Enumerable.Range(1, 7), r => (bool)grid[r, 1]);   // stored days come unchecked
        }

        [Fact]
        public void FailedRedownloadKeepsTheStoredTrendDay()
        {
            int id = StoreUnit();
            Open<frmHistory>();
            Click("butGo_Click");
            var dates = new DateTime[10];
            var ids = new int[10];
            dBase.dbGetTrendDates(id, new DateTime(2000, 1, 1), DateTime.Today.AddDays(1), ref dates, ref ids);
            ((bool[])Field("dateGet"))[Array.IndexOf(communicate.trend_date, dates[0])] = true;   // checked again
            byte unitAddress = modbus.modbusID;
            // modbusID is static. The finally restores it so later tests still reach the unit.
            modbus.modbusID = 99;   // the unit answers neither read of the day
            try { Click("butGo_Click"); }
            finally { modbus.modbusID = unitAddress; }

            // After the failed download the day still has its 96 records, so a failed download
            // does not remove what was already stored.
            Assert.Equal(96, dBase.dbGetTrendRecordCount(id, ids[0]));
        }

        [Fact]
        public void ReportFileHoldsTheTrendRows()
        {
            int id = StoreUnit();
            // Reads the unit's date list and then the first day's records, and stores them as a
            // date row with its trend records before the window opens.
            Assert.True(communicate.zReadTrendDateRegs(false));
            Assert.True(communicate.zReadTrendDayRegs(communicate.trend_day[0], false));
            dBase.dbAddTrendRecord(id, dBase.dbAddTrendDate(id, communicate.trend_date[0]));
            Settings.Default.xlFolder = dir;

            var f = Open<frmReport>();
            var dates = (CheckedListBox)Field("clbDates");
            Assert.Equal(communicate.trend_date[0].ToString("yyyy-MM-dd"), dates.Items[0]);
            dates.SetItemChecked(0, true);
            // zWriteReport returns the path of the workbook. Each checked date gets a sheet named
            // yyyy-MM-dd with one table.
            string file = f.zWriteReport();

            using (var book = new XLWorkbook(file))
            {
                var table = book.Worksheet(communicate.trend_date[0].ToString("yyyy-MM-dd")).Tables.Single();
                Assert.Equal(96, table.DataRange.RowCount());
                Assert.Equal("00:00", table.DataRange.Cell(1, 1).GetString());
                Assert.Equal("7.200", table.DataRange.Cell(1, 2).GetString());   // 1440 / 12 V of 7200 V primary
            }
        }
    }
}
