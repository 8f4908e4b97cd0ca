/*
 * Runs the database layer end to end on a fresh temporary folder. Each test gets new database
 * files that are opened and brought up to date. It then writes units through dBase and global and
 * reads them back, or drives the database window. The window's private handlers and fields are
 * reached by name with reflection. Message boxes are dismissed by a timer that polls the open
 * forms, so no user is needed. The shared Program collection keeps these tests from running in
 * parallel with others that use the same static connection strings, current directory and global
 * unit settings.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;
using VAr_Min_Companion_Software;
using VAr_Min_Companion_Software.Models;
using Xunit;

namespace VArMin.Tests
{
    /// <summary>
    /// The databases (created by office, read and written by dBase over the SQLite-backed OleDb
    /// stand-in) and the VAr-Min Database window's jobs: export/import, refusal of an invalid
    /// file, delete.
    /// </summary>
    [Collection("Program")]
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// xUnit creates one class instance per test, so each test gets its own uniquely named
        /// folder and its own new database files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "varmin-db-" + Guid.NewGuid().ToString("N"));
        private readonly string oldDir = Directory.GetCurrentDirectory();
        /// <summary>
        /// Field initializers run before the constructor body, so these hold the connection strings
        /// from before dbInit changes them. Dispose puts them back so later tests are not left
        /// pointing at a deleted folder.
        /// </summary>
        private readonly string[] oldConn = { dBase.connVArMin, dBase.connVArTrend };

        // A fresh folder holding new databases, created as at the program's start.
        public DatabaseTests()
        {
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);   // office.zPath() is the current directory
            // The order matters: the files must exist before dbInit opens them, and zUpdateDB runs
            // through the connections dbInit set. Any false result fails the test before its body
            // runs.
            Assert.True(office.zCreateDBs());
            Assert.True(dBase.dbInit(dir));
            Assert.True(office.zUpdateDB());
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(oldDir);
            dBase.connVArMin = oldConn[0];
            dBase.connVArTrend = oldConn[1];
            // Deletion can fail while a file is still open. The error is swallowed so that cleanup
            // cannot replace the test's own result.
            try { Directory.Delete(dir, true); } catch { }
        }

        // A unit with some non-default settings, written through dBase and global as the program does.
        private static int AddUnit(int unitId)
        {
            // The location contains a single quote, so reading it back unchanged shows the value
            // survives the SQL the database layer builds.
            dBase.dbAddVArMin("SN-" + unitId, unitId, 9.5, "B", "Sub 'North'", new DateTime(2024, 7, 3), 5, 17);
            // The database assigns its own ID, which need not equal the unit number. Every child
            // table written below is keyed by this ID.
            int id = dBase.dbGetVArMinID(unitId);
            global.sxElectrical.primary = 7200;
            global.sxElectrical.ctRatio = 2.5;
            global.sxElectrical.sensor = true;
            global.sxTiming.dlyClose = 30;
            global.sxTiming.returnToAuto = true;
            global.sxWizard.vUndride = 90;   // written in tenths as 900
            global.sxHoliday[0].month = 12;
            global.sxHoliday[0].day = 25;
            global.sxHoliday[1].month = 0;   // the list ends here
            // Each zUpdate call writes one settings group from the static sx structures under id.
            // Fields not set above go in with whatever those structures already hold, which may
            // come from an earlier test.
            global.zUpdateElectrical(id);
            global.zUpdateTiming(id);
            global.zUpdateWizard(id);
            global.zUpdateRack(id);
            global.zUpdateAlgorithm(id);
            global.zUpdateHolidays(id);
            global.zUpdateScada(id);
            global.zUpdateDeadbands(id);
            global.zUpdateAI_Map(id);
            global.zUpdateBI_Map(id);
            dBase.dbAddEvent(id, "07-03-24", "10:00", "Close");
            return id;
        }

        /// <summary>
        /// Invokes a private or public instance method by name on the target's runtime type.
        /// Reflection wraps a thrown exception in TargetInvocationException, so it is unwrapped
        /// here and asserts see the real exception. An unknown name makes GetMethod return null,
        /// and the call then fails with NullReferenceException.
        /// </summary>
        private static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Reads a private instance field, such as a designer-created control, and casts it to T. A
        /// wrong name or type fails the test with an exception.
        /// </summary>
        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        // Closes the next message box that opens and returns its text (null if none opened).
        private static string CloseMessageBox(Action action)
        {
            string text = null;
            // A WinForms timer ticks through this thread's message loop, and a modal message box
            // keeps that loop running. So the tick fires while action is blocked inside the box,
            // and the 10 ms interval closes it almost at once.
            var timer = new Timer { Interval = 10 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    // The timer keeps running until action returns. A later box is closed too, and
                    // its text replaces the earlier one's.
                    if (!f.GetType().Name.Contains("MessageBox")) continue;
                    // Mono's message box draws its text itself from this field.
                    text = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) ?? f.Text;
                    f.Close();
                    return;
                }
            };
            timer.Start();
            // Stopping the timer in finally means it cannot close a box from a later step, even
            // when action throws.
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
            // Null means no message box opened while action ran, which the import test treats as
            // success.
            return text;
        }

        private static frmDatabase OpenWindow()
        {
            var form = new frmDatabase();
            form.Show();   // Load fills the grid
            return form;
        }

        [Fact]
        public void UnitWrittenByDBaseIsReadBackAfterDbInit()
        {
            AddUnit(12);
            // A second dbInit on the same folder shows that the written unit persists across a
            // reopen.
            Assert.True(dBase.dbInit(dir));
            // dbGetVArMins fills the static varmin array and varminCount that are read below.
            Assert.True(dBase.dbGetVArMins(1));
            Assert.Equal(1, dBase.varminCount);
            dBase.VArMin v = dBase.varmin[0];
            Assert.Equal(("SN-12", 12, 9.5, "B", "Sub 'North'", new DateTime(2024, 7, 3), 5, 17),
                (v.serial, v.unit_id, v.version, v.rev_code, v.location, v.service_date, v.modbus, v.dnp));
            var elec = new global.hElectrical();
            // Electrical settings are found through the VArMin ID, not the unit number, and come
            // back in the ref structure.
            dBase.dbGetElectrical(v.id, ref elec);
            Assert.Equal((7200, 2.5, true), (elec.primary, elec.ctRatio, elec.sensor));
        }

        [Fact]
        public void FailedUpgradeKeepsTheOldVersionForTheNextStart()
        {
            // Stores an older version number so that zUpdateDB has upgrade steps to attempt.
            dBase.dbUpdateVersion(700);
            File.Delete(Path.Combine(dir, "vartrend.accdb"));   // its new Trend fields can't be added
            // With the trend file gone, the upgrade fails and returns false. The stored version
            // must still read 700 so that the next start tries the upgrade again instead of
            // treating it as done.
            Assert.False(office.zUpdateDB());
            Assert.Equal(700, dBase.dbGetDatabaseVersion());
        }

        // An older file keys child rows by unit number; dbInit relinks them to VArMin.ID.
        [Fact]
        public void RelinkKeepsRowsWhoseNewIdEqualsAnUnmatchedUnitNumber()
        {
            dBase.dbAddVArMin("SN-12", 12, 9.5, "B", "Sub", new DateTime(2024, 7, 3), 5, 17);
            int id = dBase.dbGetVArMinID(12);   // not 12
            // The rows under 12 use the old unit-number key. The Event row under id looks like an
            // old row whose unit number id matches no unit. After relinking, the row from 12 also
            // holds id, so removing unmatched rows by value after the relink would delete it as
            // well and give a count of 0 instead of 1.
            string sql = "insert into Rack (varmin_id) values (12); insert into Event (varmin_id) values (12); insert into Event (varmin_id) values (" + id + ")";
            // Writing through SQLite directly keeps the raw keys given here instead of passing
            // them through dBase.
            using (var sqlite = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + Path.Combine(dir, "varmin.accdb")))
            {
                sqlite.Open();
                new Mono.Data.Sqlite.SqliteCommand(sql, sqlite).ExecuteNonQuery();
            }
            Assert.True(dBase.dbInit(dir));
            // Unit 12's event is relinked to id; only the row of the unmatched unit number id goes.
            using (var sqlite = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + Path.Combine(dir, "varmin.accdb")))
            {
                sqlite.Open();
                Assert.Equal(1L, new Mono.Data.Sqlite.SqliteCommand("select count(*) from Event where varmin_id = " + id, sqlite).ExecuteScalar());
            }
        }

        [Fact]
        public void TrendDatesAreFoundByDateLiteralAndTopOneProbesColumns()
        {
            // dbAddTrendDate returns the new row's ID, which must be positive and must match the
            // ID that dbGetTrendDates reports.
            int first = dBase.dbAddTrendDate(3, new DateTime(2024, 7, 3));
            dBase.dbAddTrendDate(3, new DateTime(2024, 7, 9));
            dBase.dbAddTrendDate(4, new DateTime(2024, 7, 4));
            Assert.True(first > 0);
            // The output arrays are sized in advance. The query fills them from index 0 and
            // returns the number of rows found.
            var dates = new DateTime[10];
            var ids = new int[10];
            // between #2024-07-01# and #2024-07-05#: only unit 3's 3 July
            Assert.Equal(1, dBase.dbGetTrendDates(3, new DateTime(2024, 7, 1), new DateTime(2024, 7, 5), ref dates, ref ids));
            Assert.Equal((new DateTime(2024, 7, 3), first), (dates[0], ids[0]));
            // the end date is inclusive
            Assert.Equal(2, dBase.dbGetTrendDates(3, new DateTime(2024, 7, 3), new DateTime(2024, 7, 9), ref dates));
            // select top 1 * from [tbl]
            Assert.True(dBase.dbVArMinFieldExist(false, "Wizard", "fq_trip"));
            // A field missing from the table gives false rather than an exception.
            Assert.False(dBase.dbVArMinFieldExist(false, "Wizard", "no_such_field"));
        }

        [Theory]
        [InlineData(".vmcfg")]
        [InlineData(".vmcfg2")]
        public void ExportThenImportGivesTheSameUnit(string extension)
        {
            int id = AddUnit(12);
            // The whole unit is serialized to one JSON string. After import the strings must
            // match, so any field lost or changed fails the test.
            string before = JsonConvert.SerializeObject(VAr_Min_Companion_Software.Converters.DeviceMapper.DatabaseToDevice(0));
            string file = Path.Combine(dir, "unit" + extension);
            var form = OpenWindow();
            try
            {
                // The .vmcfg format goes through zExportNew and zImportNew, and .vmcfg2 through
                // zExportJson and zImportJson, all private methods of the window.
                Call(form, extension == ".vmcfg" ? "zExportNew" : "zExportJson", file);
                Assert.True(File.Exists(file));
                // The unit is removed through both dBase and global, so the import must recreate
                // it rather than find it still present.
                dBase.dbDeleteRecord("VArMin", id);
                global.zDeleteVArMin(id);
                // An error during import would show a box whose text is returned here, so null
                // confirms the import succeeded.
                Assert.Null(CloseMessageBox(() => Call(form, extension == ".vmcfg" ? "zImportNew" : "zImportJson", file)));
            }
            finally { form.Close(); form.Dispose(); }
            // The reimported unit gets a new ID, which is why the check compares the JSON snapshot
            // and not IDs.
            Assert.NotEqual(id, dBase.dbGetVArMinID(12));
            Assert.Equal(before, JsonConvert.SerializeObject(VAr_Min_Companion_Software.Converters.DeviceMapper.DatabaseToDevice(0)));
        }

        [Fact]
        public void InvalidVmcfg2IsRefused()
        {
            AddUnit(12);
            Device device = VAr_Min_Companion_Software.Converters.DeviceMapper.DatabaseToDevice(0);
            // Unit 13 is not in the database, so finding it afterwards would show the file had
            // been imported despite the invalid Modbus address.
            device.UnitId = 13;
            device.Modbus = 300;   // Range(1, 247)
            string file = Path.Combine(dir, "bad.vmcfg2");
            File.WriteAllText(file, JsonConvert.SerializeObject(device));
            var form = OpenWindow();
            try
            {
                string shown = CloseMessageBox(() => Call(form, "zImportJson", file));
                // Validation failure is reported through this message box, not by throwing.
                Assert.Equal("The selected file is not a valid VAr-Min configuration file.", shown);
            }
            finally { form.Close(); form.Dispose(); }
            Assert.False(dBase.dbVArMinExits(13));
        }

        [Fact]
        public void EditedUnitIsSavedByUpdateAndDuplicateIdIsRefused()
        {
            AddUnit(12);
            AddUnit(14);
            var form = OpenWindow();
            try
            {
                // Edits go through the binding source, so they reach the bound rows the way typing
                // in the grid would.
                var grid = Field<C1.Win.C1TrueDBGrid.C1TrueDBGrid>(form, "tdgDatabase");
                var rows = Field<BindingSource>(form, "vArMinBindingSource");
                ((DataRowView)rows[0])["location"] = "Moved";
                rows.EndEdit();
                // AfterColEdit is raised by hand, as the grid would raise it, with null event
                // arguments. Update then saves the edited location.
                Call(form, "tdgDatabase_AfterColEdit", grid, null);
                Call(form, "butUpdate_Click", form, EventArgs.Empty);
                // Unit 12 typed as 16 in the grid and committed by Return: its row moves below unit 14.
                var view = (DataGridView)grid.Controls[0];
                view.CurrentCell = view[2, 0];
                view.BeginEdit(true);
                view.EditingControl.Text = "16";
                // ProcessDialogKey is protected, so it is called through reflection. DoEvents lets
                // the queued commit and re-sort finish before the check.
                Call(view, "ProcessDialogKey", Keys.Enter);
                Application.DoEvents();
                Assert.Equal((14, 16), (Convert.ToInt32(grid[0, 2]), Convert.ToInt32(grid[1, 2])));
                Call(form, "butUpdate_Click", form, EventArgs.Empty);
                ((DataRowView)rows[1])["unit_id"] = 14;
                rows.EndEdit();
                Call(form, "tdgDatabase_AfterColEdit", grid, null);
                Assert.Equal("More than one ID: 14", CloseMessageBox(() => Call(form, "butUpdate_Click", form, EventArgs.Empty)));
            }
            finally { CloseMessageBox(form.Close); form.Dispose(); }   // "Save Changes?" closed unanswered
            Assert.True(dBase.dbGetVArMins(1));
            // The refused update wrote nothing. The database still holds 14 and 16, and the unit
            // moved to 16 keeps the edited location and sorts second.
            Assert.Equal(("Moved", 14, 16), (dBase.varmin[1].location, dBase.varmin[0].unit_id, dBase.varmin[1].unit_id));
        }

        [Fact]
        public void TwoDeletedUnitsAreSavedByOneUpdate()
        {
            AddUnit(12);
            AddUnit(14);
            AddUnit(16);
            var form = OpenWindow();
            try
            {
                var grid = Field<Control>(form, "tdgDatabase");
                var rows = Field<BindingSource>(form, "vArMinBindingSource");
                // Deleting the row at position 0 moves unit 14 up to position 0, so the same
                // position removes both units.
                rows.Position = 0;   // unit 12, then unit 14
                Call(grid, "DeleteCurrentRow");
                rows.Position = 0;
                Call(grid, "DeleteCurrentRow");
                // One Update must commit both deletions. Unit 16 is left as a check that nothing
                // else was removed.
                Call(form, "butUpdate_Click", form, EventArgs.Empty);
            }
            finally { CloseMessageBox(form.Close); form.Dispose(); }
            Assert.Equal((false, false, true), (dBase.dbVArMinExits(12), dBase.dbVArMinExits(14), dBase.dbVArMinExits(16)));
        }

        [Fact]
        public void PasscodeOutOfRangeKeepsTheWindowOpen()
        {
            var form = OpenWindow();
            try
            {
                var passcode = Field<TextBox>(form, "txtPasscode");
                // Five digits, above the upper limit of 9999.
                passcode.Text = "12345";
                // Closing runs the window's check, which shows the range message and cancels the
                // close, so the form stays visible.
                Assert.Equal("Passcode Range: 0 - 9999", CloseMessageBox(() => form.Close()));
                Assert.True(form.Visible);
                passcode.ForeColor = System.Drawing.Color.Black;   // leave without saving a setting
            }
            finally { form.Close(); form.Dispose(); }
        }

        [Fact]
        public void DeletedUnitLeavesNoRowsInAnyTable()
        {
            int id = AddUnit(12);
            int other = AddUnit(14);
            var form = OpenWindow();
            try
            {
                var grid = Field<Control>(form, "tdgDatabase");
                Field<BindingSource>(form, "vArMinBindingSource").Position = 0;   // unit 12 (sorted by unit_id)
                Call(grid, "DeleteCurrentRow");   // the Delete key
                Call(form, "butUpdate_Click", form, EventArgs.Empty);
            }
            finally { form.Close(); form.Dispose(); }
            // Each child table is keyed by varmin_id and VArMin by ID. A leftover row fails the
            // assertion with the table's name.
            string[] tables = { "VArMin", "Electrical", "Timing", "Rack", "Algorithm", "Holiday", "Wizard", "SCADA", "Deadband", "AI_Map", "BI_Map", "Event" };
            using (var sqlite = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + Path.Combine(dir, "varmin.accdb")))
            {
                sqlite.Open();
                foreach (string table in tables)
                {
                    string key = table == "VArMin" ? "ID" : "varmin_id";
                    var count = new Mono.Data.Sqlite.SqliteCommand("select count(*) from " + table + " where " + key + " = " + id, sqlite).ExecuteScalar();
                    Assert.True(Convert.ToInt32(count) == 0, table);
                }
            }
            // Unit 14 and its electrical row survive, so the delete reached only the chosen ID.
            Assert.True(dBase.dbVArMinExits(14));
            var elec = new global.hElectrical();
            Assert.True(dBase.dbGetElectrical(other, ref elec));
        }
    }
}
