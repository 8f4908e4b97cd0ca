/*
 * Tests the configuration window frmVArMin inside a shown mdiVArMin whose Load handler has been
 * detached, using databases freshly created in a temporary working directory. Each test drives the
 * window through reflection: C reads a private field and Call invokes a private method. Units
 * reach the window in two ways: from the database, through StoreNew or the menu handlers followed
 * by Open with an id, or over TCP from a VArMinUnit on loopback, which Connect must start before
 * Open(0). Answers closes every message box and records its caption and text, so the program's own
 * messages can be asserted. Dispose restores the connection settings and working directory, and
 * clears the global link flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using VAr_Min_Companion_Software;
using VAr_Min_Companion_Software.Properties;
using VArMinDevice;
using Xunit;

namespace VArMin.Tests
{
    /// <summary>
    /// The configuration window frmVArMin, opened as mdiVArMin opens it (new configuration, stored
    /// unit, connected unit), driven through its own handlers, against the databases in the test
    /// folder and the device stand-in on a loopback port.
    /// </summary>
    [Collection("Program")]
    public class ConfigWindowTests : IDisposable
    {
        /// <summary>
        /// Binding flags used to reach both private and public instance members of the window and
        /// of the main form.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        /// <summary>
        /// Field initializers run before the constructor body, so the main form is built before the
        /// working directory changes and the databases exist.
        /// </summary>
        readonly mdiVArMin mdi = new mdiVArMin();
        /// <summary>
        /// The Answers timer starts on construction, so each message box raised during a test is
        /// closed without user input.
        /// </summary>
        readonly Answers answers = new Answers();
        /// <summary>
        /// A separate folder per test instance. The "N" format gives 32 hex digits with no hyphens,
        /// so the folder name is safe for any file system.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "varmin-cfg-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can restore it. The constructor makes the test folder the current
        /// directory.
        /// </summary>
        readonly string oldDir = Directory.GetCurrentDirectory();
        readonly string image = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "varmin.image");
        /// <summary>
        /// The three connection settings are saved here and written back in Dispose, because
        /// Connect overwrites them.
        /// </summary>
        readonly bool useTcp = Settings.Default.UseTCP;
        readonly string ipAddr = Settings.Default.IP_Addr;
        readonly int ipPort = Settings.Default.IP_Port;
        /// <summary>
        /// Stays null unless Connect runs, which is why Dispose stops it with a null-conditional
        /// call.
        /// </summary>
        VArMinUnit unit;
        /// <summary>
        /// The window under test. Show and OpenNew set it, and some tests reassign it to a window
        /// the menu opened.
        /// </summary>
        frmVArMin f;

        public ConfigWindowTests()
        {
            // Fresh databases, created as at the program's start (office.zPath() is the current directory).
            Directory.CreateDirectory(dir);
            // The working directory must be set before zCreateDBs, and the files must exist before
            // dbInit opens them from dir.
            Directory.SetCurrentDirectory(dir);
            office.zCreateDBs();
            dBase.dbInit(dir);
            office.zUpdateDB();
            // The window writes the stored location into this status label (one test expects
            // "New"), so it must exist without the main form's start-up.
            global.tss3 = new ToolStripStatusLabel();
            // The main window shown without its start-up (Load: databases, link, polling), which
            // this fixture does itself.
            mdi.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), mdi, "mdiVArMin_Load");
            // Showing the main form provides the MDI parent that the configuration windows are
            // attached to.
            mdi.Show();
            global.comBusy = false;   // nothing polls in these tests; the window takes the link itself
            // The link starts marked down. Only Connect brings a unit up in these tests.
            global.connected = false;
            global.responding = false;
        }

        public void Dispose()
        {
            // Stopping the answer timer first means no box is closed while the windows are torn
            // down.
            answers.Dispose();
            if (f != null) f.Dispose();
            mdi.Dispose();
            // Errors are swallowed because most tests never opened a link, and the remaining
            // cleanup must still run.
            try { comm.zClose(); } catch (Exception) { }
            global.connected = false;
            global.responding = false;
            global.comBusy = false;
            // The unit is stopped only after the program's side of the link is closed.
            unit?.Stop();
            Settings.Default.UseTCP = useTcp;
            Settings.Default.IP_Addr = ipAddr;
            Settings.Default.IP_Port = ipPort;
            // The old directory is restored before the delete, so the folder is not the working
            // directory while it is removed.
            Directory.SetCurrentDirectory(oldDir);
            // A failed delete is ignored so it cannot fail a test that already passed.
            try { Directory.Delete(dir, true); } catch (Exception) { }
        }

        // ---- helpers

        /// <summary>Starts the stand-in and reads it as Configuration > Read does.</summary>
        void Connect()
        {
            // Port 0 asks for any free port. The chosen port is read back from unit.Port below.
            unit = VArMinUnit.Start("127.0.0.1", 0, image);
            Settings.Default.UseTCP = true;
            Settings.Default.IP_Addr = "127.0.0.1";
            Settings.Default.IP_Port = unit.Port;
            // zConnect uses the settings just written, so the three assignments must come first.
            communicate.zConnect();
            Assert.True(global.zReadParms(), "zReadParms");
            Assert.True(communicate.zReadIDReg(false));   // as the poller does: the unit responds
        }

        /// <summary>Opens the window as mdiVArMin does for a stored (id &gt; 0) or connected (0) unit.</summary>
        void Open(int idXfer)
        {
            // An id of 0 opens the connected unit, and an id above 0 opens that stored unit. The
            // window reads these globals while it is built, so they are set before Show.
            global.id_xfer = idXfer;
            global.new_config = false;
            Show();
        }

        /// <summary>Opens a new configuration through one of mdiVArMin's Configuration > New items.</summary>
        void OpenNew(string menuHandler)
        {
            // Runs the private menu handler as a click would. The handler creates the child
            // window, and Last() takes the newest child.
            typeof(mdiVArMin).GetMethod(menuHandler, Any).Invoke(mdi, new object[] { mdi, EventArgs.Empty });
            f = mdi.MdiChildren.OfType<frmVArMin>().Last();
        }

        void Show()
        {
            f = new frmVArMin();
            // The window must have its MDI parent before Show so it opens inside mdi.
            f.MdiParent = mdi;
            f.Show();
        }

        /// <summary>
        /// Reads a private field of the window by name. A misspelt name makes GetField return null,
        /// and the call then throws.
        /// </summary>
        T C<T>(string name) where T : class
        {
            return (T)typeof(frmVArMin).GetField(name, Any).GetValue(f);
        }

        object Call(string name, params object[] args)
        {
            // The first method with the given name and argument count is used. With no arguments,
            // a (sender, EventArgs) handler is assumed, so it looks for two parameters and passes
            // f and EventArgs.Empty. For example, Call("zLoadDNP", template) matches the
            // one-parameter zLoadDNP.
            MethodInfo m = typeof(frmVArMin).GetMethods(Any).First(x => x.Name == name && x.GetParameters().Length == (args.Length == 0 ? 2 : args.Length));
            return m.Invoke(f, args.Length == 0 ? new object[] { f, EventArgs.Empty } : args);
        }

        string Cell(string grid, int r, int c)
        {
            // Convert.ToString turns an empty (null) cell into "", so empty cells compare as empty
            // strings.
            return Convert.ToString(C<C1FlexGrid>(grid)[r, c]);
        }

        // ---- jobs

        /// <summary>A new single-phase VX1 (firmware 9.06) edited on the Electrical tab and added to the database.</summary>
        void StoreNew(string primary)
        {
            OpenNew("singlePhaseVer820AboveToolStripMenuItem_Click");
            C<ComboBox>("cboPrimary").Text = primary;
            C<ComboBox>("cboFrequency").Text = "50";
            // Leave handlers are called by hand because no focus moves in a test. This call
            // carries the Electrical edits into the configuration.
            Call("tabElectrical_Leave");
            // The serial stored with the unit comes from this text. A later test reads back
            // "VSN4321" as the stored serial.
            comm.fText = "USB VSN4321";
            Call("butAddDB_Click");
            // Closing the window means a later Open builds a fresh one from the database.
            f.Close();
        }

        [Fact]
        public void NewThreePhaseConfigurationIsEditedStoredAndReadBack()
        {
            OpenNew("threePhaseToolStripMenuItem1_Click");
            // A new configuration opens with unit ID 1000. The tests that store it later open ID
            // 1000.
            Assert.StartsWith("New VAr-Min VX1: ID 1000", f.Text);
            Assert.Equal("7.2", Cell("flxElectrical", 1, 1));

            // 13200 is entered here and the overview shows 13.2, the value divided by 1000.
            C<ComboBox>("cboPrimary").Text = "13200";
            C<ComboBox>("cboFrequency").Text = "50";
            Call("tabElectrical_Leave");
            C<RadioButton>("rbNoFastTrip").Checked = true;
            C<RadioButton>("rbVoltageFreqFastTrip").Checked = true;   // the wizard's frequency fast trip
            Call("tabAlgorithm_Leave");
            C1FlexGrid dates = C<C1FlexGrid>("flxDates");
            dates[1, 1] = 12; dates[1, 2] = 25; dates[1, 3] = 2026; dates[1, 4] = 5;
            dates[2, 1] = 7; dates[2, 2] = 4; dates[2, 3] = 2026; dates[2, 4] = 6;
            // The AfterEdit handler is invoked with the grid as sender and null arguments once
            // both holiday rows are filled.
            Call("flxDates_AfterEdit", dates, null);
            Call("tabTiming_Leave");
            Call("tabOverview_Enter");
            Assert.Equal("13.2", Cell("flxElectrical", 1, 1));
            Assert.Equal("50", Cell("flxElectrical", 3, 1));

            comm.fText = "USB VSN4321";
            Call("butAddDB_Click");
            Assert.Contains("Device added to Database", answers.Texts.Last());
            // A second click on an already stored unit must update it. The holiday count below
            // stays 2 rather than doubling.
            Call("butAddDB_Click");   // Update: the stored rows are updated, not added again
            int id = dBase.dbGetVArMinID(1000);
            var holidays = new int[50];
            // dbHolidayCount fills the 50-slot array and returns how many holidays the unit has
            // stored.
            Assert.Equal(2, dBase.dbHolidayCount(id, ref holidays));
            // Clearing all four cells of row 2 removes that holiday from the grid, and the next
            // store deletes it.
            dates[2, 1] = null; dates[2, 2] = null; dates[2, 3] = null; dates[2, 4] = null;
            Call("flxDates_AfterEdit", dates, null);
            Call("tabTiming_Leave");
            Call("butAddDB_Click");   // a removed holiday is deleted
            Assert.Equal(1, dBase.dbHolidayCount(id, ref holidays));

            var e = new global.hElectrical();
            dBase.dbGetElectrical(id, ref e);
            Assert.Equal(13200, e.primary);
            Assert.Equal(50, e.frequency);
            var w = new global.hWizard();
            dBase.dbGetWizard(id, ref w);
            Assert.True(w.relayingFrequency);
            Assert.Equal("VSN4321", dBase.dbGetVArMinSerial(1000));
            // dbGetVArMins fills dBase.varmin, and only the first varminCount entries are valid.
            dBase.dbGetVArMins(1);
            Assert.Contains(dBase.varmin.Take(dBase.varminCount), v => v.unit_id == 1000);
        }

        [Fact]
        public void StoredUnitOpensFromDatabaseAndIsSentToTheUnit()
        {
            StoreNew("14400");
            Connect();
            Open(1000);
            Assert.Equal("Database VAr-Min VX1: ID 1000", f.Text);
            Assert.Equal("14.4", Cell("flxElectrical", 1, 1));
            // For a stored unit the ID button reads Save rather than sending anything.
            Assert.Equal("Save", C<Button>("butSendID").Text);
            Assert.Equal("New", global.tss3.Text);          // the stored location

            // Sends the whole stored configuration to the connected unit. Afterwards comBusy must
            // be false again so polling can resume.
            Call("butSendParms_Click");

            Assert.Equal("Transfer Complete: Parameters Sent Properly", answers.Texts.Last());
            Assert.Equal(14400, unit.Register(40047));   // voltagePri
            Assert.Equal(50, unit.Register(40029));      // freqLine
            Assert.False(global.comBusy);
        }

        [Fact]
        public void StoredUnitsOpenFromTheMenuWithTheirOwnModel()
        {
            OpenNew("threePhaseToolStripMenuItem1_Click");      // VX1, firmware 8.41
            comm.fText = "USB VSN1500";
            Call("butAddDB_Click");
            f.Close();
            // The first unit moves to ID 1500 so the second new configuration can also take ID
            // 1000.
            dBase.dbUpdateUnitID(1000, 1500);
            OpenNew("singlePhaseToolStripMenuItem_Click");      // DT1, firmware 9.06
            comm.fText = "USB VSN1000";
            Call("butAddDB_Click");
            f.Close();
            // The identity held for the open unit before the stored ones are opened. The assertion
            // below checks that opening stored units leaves its version and revision code as they
            // were.
            global.hID connected = global.vxID;

            foreach (string unitId in new[] { "1000", "1500" })   // Configuration > Open, then the unit
            {
                typeof(mdiVArMin).GetMethod("openToolStripMenuItem_Click", Any).Invoke(mdi, new object[] { mdi, EventArgs.Empty });
                var list = (ToolStripComboBox)typeof(mdiVArMin).GetField("toolStrip_cboVArMin", Any).GetValue(mdi);
                // Choosing an item whose text begins with "<id> - " opens that stored unit as a
                // new child window.
                list.SelectedIndex = list.Items.Cast<string>().ToList().FindIndex(t => t.StartsWith(unitId + " - "));
            }
            Assert.Equal("Database VAr-Min DT1: ID 1000", mdi.MdiChildren.OfType<frmVArMin>().First().Text);
            Assert.Equal((connected.version, connected.revCode), (global.vxID.version, global.vxID.revCode));
            f = mdi.MdiChildren.OfType<frmVArMin>().Last();
            Assert.Equal("Database VAr-Min VX1: ID 1500", f.Text);
            C1FlexGrid timing = C<C1FlexGrid>("flxTiming");
            // The last two timing rows expected for this stored VX1. The last row holds 30.
            Assert.Equal("Inside Temp Lag", Cell("flxTiming", timing.Rows.Count - 1, 0));
            Assert.Equal("Return To Auto Timer", Cell("flxTiming", timing.Rows.Count - 2, 0));
            Assert.Equal("30", Cell("flxTiming", timing.Rows.Count - 1, 1));
        }

        [Fact]
        public void ConnectedUnitTakesNewIdAndPasscode()
        {
            Connect();
            Open(0);
            // The title carries the ID the unit reports in its ID register, whatever the image
            // holds.
            Assert.Equal("Connected VAr-Min VX1: ID " + unit.Register(40017), f.Text);
            Assert.Equal("7.2", Cell("flxElectrical", 1, 1));
            Assert.Equal("4 Holidays listed", C<Label>("lblHolidays").Text);

            // The new ID and passcode are both sent by the one button.
            C<NumericUpDown>("nudChangeTo").Value = 1500;
            C<TextBox>("txtPasscode").Text = "1234";
            Call("butSendID_Click");

            Assert.Equal(": ID and Passcode were properly sent", answers.Texts.Last());
            Assert.Equal(1500, unit.Register(40017));
            Assert.Equal(1234, unit.Register(40055));
            Assert.Equal("Connected VAr-Min VX1: ID 1500", f.Text);
        }

        [Fact]
        public void EachTabSendsItsEditsAndRefreshReadsThemBack()
        {
            Connect();
            Open(0);

            C<ComboBox>("cboPrimary").Text = "14400";
            Call("cboPrimary_TextChanged");
            Call("butSendParmsElec_Click");
            Assert.Equal(14400, unit.Register(40047));

            C<NumericUpDown>("nudCloseConst").Value = 150;
            Call("butSendParmsTiming_Click");
            Assert.Equal(150, unit.Register(40031));

            C<RadioButton>("rbCvolt").Checked = true;
            Call("butSendParmsAlg_Click");
            Assert.Equal(4, unit.Register(40065));       // wizard controlOn: voltage

            C<NumericUpDown>("nudDNPAddr").Value = 7;
            // 2.5 is entered here and sent in tenths, so register 40641 must read 25.
            C<C1FlexGrid>("flxDeadband")[1, 1] = 2.5;    // voltage deadband, sent in tenths
            Call("butSendParmsScada_Click");
            Assert.Equal(7, unit.Register(40051));
            Assert.Equal(25, unit.Register(40641));
            // Each of the four tab buttons reports its own success message.
            Assert.Equal(4, answers.Texts.Count(t => t.EndsWith("Parameters Sent Properly")));
            Assert.Equal(50, unit.Register(40641 + 17)); // other deadbands in tenths keep their value
            Assert.Equal(100, unit.Register(40641 + 24));

            // Written straight to the unit, bypassing the window. Refresh must then show 12470 as
            // 12.47.
            communicate.config.voltagePri = 12470;      // changed on the unit by another path
            Assert.True(communicate.zWriteConfigRegs(false));
            Call("butRefresh_Click");
            Assert.Equal("12.47", Cell("flxElectrical", 1, 1));
            Assert.Equal(7m, C<NumericUpDown>("nudDNPAddr").Value);
        }

        [Fact]
        public void TimingAlgorithmAndScadaEditsShowInOverview()
        {
            OpenNew("singlePhaseVer820AboveToolStripMenuItem_Click");

            // Timing: a holiday typed in, copied down by Insert, removed again by Delete.
            C1FlexGrid dates = C<C1FlexGrid>("flxDates");
            dates[1, 1] = 12; dates[1, 2] = 25; dates[1, 3] = 2026; dates[1, 4] = 5;
            // Insert copies row 1 into row 2, and Delete then empties row 2 again.
            Call("butInsertHoliday_Click");
            Assert.Equal("12", Convert.ToString(dates[2, 1]));
            Call("butDeleteHoliday_Click");
            Assert.Null(dates[2, 1]);
            C<NumericUpDown>("nudCloseConst").Value = 90;
            Call("tabTiming_Leave");

            // Algorithm: the wizard builds voltage control; then open step 0 is edited by hand.
            C<RadioButton>("rbCvolt").Checked = true;
            Call("butAlgUpdate_Click");
            // Selecting open step 0 makes it the step that Edit and OK change.
            Call("lblOpen0_Click");
            Call("butEdit_Click");
            C<TextBox>("txtValue").Text = "118.5";
            Call("butOK_Click");
            Assert.Contains("118.5", C<Label>("lblOpen0").Text);
            Call("butAddOpen_Click");
            Call("butEditCancel_Click");
            Call("tabAlgorithm_Leave");

            // SCADA: an analog point taken off the map, then a template saved and loaded back.
            var map = C<ListBox>("lstAnalogMap");
            int points = map.Items.Count;
            map.SelectedIndex = 0;
            Call("butAnalogRemove_Click");
            Assert.Equal(points - 1, map.Items.Count);
            string template = Path.Combine(dir, "t.vmdnp");
            // The map with one point removed is saved. Defaults bring the full count back, and
            // loading the template restores the shorter map once the list is redrawn.
            Call("zSaveDNP", template);
            Call("butLoadDNPDefaults_Click");
            Assert.Equal(points, map.Items.Count);
            Call("zLoadDNP", template);
            Call("zShowAnalogMap", -1);
            Assert.Equal(points - 1, map.Items.Count);

            Call("tabOverview_Enter");
            Assert.Equal("1", C<Label>("lblHolidays").Text);
            Assert.Equal("90", Cell("flxTiming", 1, 1));
            Assert.Contains("118.5", Cell("flxAlgorithm", 1, 1));
            Assert.Equal("User", Cell("flxWizard", 3, 1));   // the step edits set Control On User Algorithm
        }

        [Fact]
        public void MistakesAreRefusedWithTheProgramsMessage()
        {
            Connect();
            Open(0);

            // A passcode outside 0-9999 is not sent.
            C<TextBox>("txtPasscode").Text = "10000";
            // 10000 is one above the 9999 limit, so nothing is sent and the passcode register
            // keeps 0.
            Call("butSendID_Click");
            Assert.Contains(": Passcode Range: 0 - 9999", answers.Texts);
            Assert.Equal(0, unit.Register(40055));

            // A stored value the window cannot hold is reported and replaced by its default.
            var nud = C<NumericUpDown>("nudCloseConst");
            // A stored value of 5 for the close timer is reported, and the control is set to the
            // 120 default.
            Call("zCheckBS", nud, 5, "Timing", "Close after", "120 Sec", 120.0);
            Assert.Equal(120m, nud.Value);
            Assert.Contains("Close after", answers.Texts.Last());
        }

        [Fact]
        public void DeclinedSendLeavesPollingFree()
        {
            Connect();
            // The new configuration claims 8.41 while the unit reports 9.06, so sending asks
            // first. Answering No declines.
            OpenNew("threePhaseToolStripMenuItem1_Click");   // firmware 8.41, the unit has 9.06
            answers.Answer = DialogResult.No;

            Call("butSendParms_Click");

            Assert.Contains("Version Discrepancy", answers.Texts.Last());
            // Polling must be left free even when the user declines the send.
            Assert.False(global.comBusy);
        }

        [Fact]
        public void SendComparesUnsolicitedReportingAndFrequencyRelaying()
        {
            Connect();
            // Written to the unit and read back, so the window opens with unsolicited reporting
            // on.
            communicate.control.unsolOK = true;              // on, in the control block of a 9.06 unit
            Assert.True(communicate.zForceCoil(9, false));
            Assert.True(global.zReadParms());
            Open(0);
            MethodInfo compareScada = typeof(frmVArMin).GetMethod("zCompareScada", Any);
            Assert.True(C<CheckBox>("chkUnsol").Checked);
            // Matching settings compare as 0. Unchecking the box sets 0x80 in the result.
            Assert.Equal(0, compareScada.Invoke(f, null));
            C<CheckBox>("chkUnsol").Checked = false;
            Assert.Equal(0x80, compareScada.Invoke(f, null));   // CMP_SCADA

            // Two images that differ only in frequency relaying differ in the wizard.
            Assert.True(global.zCopyVArMinToCompare());
            global.hWizard wizard = global.vxWizard;
            wizard.relayingFrequency = !wizard.relayingFrequency;
            int xi = global.zCompareImage(global.vxID, global.vxElectrical, global.vxTiming, global.vxRack, wizard, global.vxStep,
                global.vxHoliday, global.vxScada, global.vxDeadband, global.vxAnalog, global.vxBinary);
            Assert.Equal(0x10, xi & 0x10);
        }

        [Fact]
        public void CtMaximumCurrentIsTheShownPrimaryTimesOnePointTwo()
        {
            // CT_To is a saved user setting, so it is restored and saved in the finally block
            // whatever the test outcome.
            int ctTo = Settings.Default.CT_To;
            try
            {
                OpenNew("threePhaseToolStripMenuItem1_Click");
                // A 150:5 CT gives a ratio of 150 / 5 = 30.
                C<RadioButton>("rbCT").Checked = true;              // 150:5 CT, ratio 30
                Call("tabElectrical_Leave");
                comm.fText = "USB VSN4321";
                Call("butAddDB_Click");
                f.Close();
                Settings.Default.CT_To = 1;                         // a 1 A secondary chosen later
                Open(1000);
                Assert.Equal(30m, C<NumericUpDown>("nud_ctRatio").Value);
                // The shown primary is the ratio times the secondary, 30 × 1 = 30, and the maximum
                // current is 30 × 1.2 = 36.
                Assert.Equal("36", C<Label>("lblMaxCurrent").Text);
                Assert.Equal("36", Cell("flxElectrical", 6, 1));
            }
            finally
            {
                Settings.Default.CT_To = ctTo;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void AnalogPointMovedDownStopsAtTheEndMarker255()
        {
            OpenNew("singlePhaseVer820AboveToolStripMenuItem_Click");
            var map = C<ListBox>("lstAnalogMap");
            int points = map.Items.Count;
            // The slot just past the shown points gets 255, the end marker. Moving the last point
            // down must not swap it into the map.
            C<int[]>("lxAnalog")[points] = 255;                     // the end marker a unit may hold
            map.SelectedIndex = points - 1;
            Call("butAnalogDown_Click");
            Assert.Equal(points, map.Items.Count);
            Assert.Equal(points - 1, map.SelectedIndex);
        }
    }

    /// <summary>
    /// Answers the program's message boxes: a WinForms timer, which ticks inside the modal loop of
    /// MessageBox.Show, closes each one with Answer and keeps its caption and text.
    /// </summary>
    sealed class Answers : IDisposable
    {
        /// <summary>
        /// A WinForms timer ticks on the UI thread, and it still ticks while MessageBox.Show runs
        /// its modal loop.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 50 };
        public readonly List<string> Texts = new List<string>();
        public DialogResult Answer = DialogResult.OK;

        public Answers()
        {
            timer.Tick += (s, e) =>
            {
                // The matching boxes are copied with ToList before being answered, because closing
                // a box changes OpenForms during enumeration. Visible skips a box that is already
                // closing.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm" && x.Visible).ToList())
                {
                    // Each entry is the caption, ": " and the message. With an empty caption this
                    // gives texts such as ": ID and Passcode were properly sent".
                    Texts.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    // Setting DialogResult on a modal form closes it, and the program's Show call
                    // returns this answer.
                    box.DialogResult = Answer;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            // Disposing the timer stops it, so no box raised after the test ends is answered.
            timer.Dispose();
        }
    }
}
