/*
 * Hosts every other window of the program as an MDI container and ties the device, database and
 * settings modules together. Construction logs the environment, settles the factory mode once per
 * process and builds the menus. Load then prepares the databases, restores the baud and
 * temperature marks, and connects to a unit. It opens that unit's configuration if it can be read,
 * then starts the 50 ms poll timer and the communication status thread. Menu handlers mostly set
 * shared values in global or communicate and then open a child form with this window as its
 * parent, so those values are in place before the child is created. The timer copies status text
 * from global into the status bar, serves one-shot requests to reopen the configuration form, and
 * enables the live-data menus according to global.valid_data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using System.Net.NetworkInformation;
using VAr_Min_Companion_Software.Properties;

namespace VAr_Min_Companion_Software
{
    /// <summary>
    /// Owns only its controls, the logger and a component container. All shared state sits in
    /// static members of global, communicate, dBase, Settings and the link classes, so the handlers
    /// here read and write those directly rather than passing values around.
    /// </summary>
    public class mdiVArMin : Form
    {

        private MenuStrip mnuMDI;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem communicationToolStripMenuItem;
        private ToolStripMenuItem configToolStripMenuItem;
        private ToolStripMenuItem historicalToolStripMenuItem;
        private ToolStripMenuItem instantaneousToolStripMenuItem;
        private ToolStripMenuItem simulatorToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem manageSerialNumbersToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem tempUnitsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem resetToolStripMenuItem;
        private ToolStripMenuItem operationsLogToolStripMenuItem;
        private ToolStripMenuItem trendingRecordsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem reportProgramToolStripMenuItem;
        private ToolStripMenuItem oldToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem readToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem exitToolStripMenuItem;
        private StatusStrip ssMDI;
        /// <summary>
        /// Leftmost status field. Load writes the result of communicate.zConnect into it, and after
        /// that every timer tick overwrites it with global.tss0.
        /// </summary>
        private ToolStripStatusLabel tss0;
        /// <summary>
        /// Second status field, refreshed from global.tss1 on every tick while global.bootForm is
        /// false.
        /// </summary>
        private ToolStripStatusLabel tss1;
        private ToolStripMenuItem testToolStripMenuItem;
        private ToolStripMenuItem fahrenheitToolStripMenuItem;
        private ToolStripMenuItem centigradeToolStripMenuItem;
        /// <summary>
        /// Shown fourth on the status bar, after tss3, and refreshed from global.tss2 on every
        /// tick.
        /// </summary>
        private ToolStripStatusLabel tss2;
        private ToolStripMenuItem maintenanceToolStripMenuItem;
        /// <summary>
        /// Unit picker placed first on the menu bar and hidden until Configuration &gt; Open fills
        /// it. Its DropDownList style means Text always equals one of the items, which the "Cancel"
        /// and "Select Unit" comparisons rely on.
        /// </summary>
        private ToolStripComboBox toolStrip_cboVArMin;
        private ToolStripMenuItem baudToolStripMenuItem;
        private ToolStripMenuItem B115ToolStripMenuItem;
        private ToolStripMenuItem B57ToolStripMenuItem;
        private ToolStripMenuItem B38ToolStripMenuItem;
        private ToolStripMenuItem B19ToolStripMenuItem;
        private ToolStripMenuItem B96ToolStripMenuItem;
        private ToolStripMenuItem B48ToolStripMenuItem;
        private ToolStripMenuItem B24ToolStripMenuItem;
        private ToolStripMenuItem B12ToolStripMenuItem;
        private ToolStripMenuItem fileLocationToolStripMenuItem;
        /// <summary>
        /// Poll timer with a 50 ms interval. It stays off until the end of Load, and tenab and the
        /// boot-block send switch it off and on again.
        /// </summary>
        private Timer tmrRead;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem excelToolStripMenuItem;
        private ToolStripMenuItem sendToolStripMenuItem;
        /// <summary>
        /// Hidden counter at the right end of the status bar. It is made visible only while boot
        /// blocks are being written, so it can show the current block number.
        /// </summary>
        private ToolStripStatusLabel tss4;
        private ToolStripMenuItem vArMinVX1ToolStripMenuItem;
        private ToolStripMenuItem vArMinVT2ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem tCPIPSetupToolStripMenuItem;
        private ToolStripMenuItem vArMinDT1ToolStripMenuItem;
        private ToolStripMenuItem saveDatabasesToolStripMenuItem;
        private ToolStripMenuItem testSCADATableToolStripMenuItem;
        private ToolStripMenuItem testTimingTableToolStripMenuItem;
        private ToolStripMenuItem testReturnToAutoToolStripMenuItem;
        private ToolStripMenuItem testMoonfaceToolStripMenuItem;
        private ToolStripMenuItem appDataToolStripMenuItem;
        private ToolStripMenuItem startUpToolStripMenuItem;
        private ToolStripMenuItem releaseNotesToolStripMenuItem;
        private ToolStripMenuItem singlePhaseToolStripMenuItem;
        private ToolStripMenuItem threePhaseToolStripMenuItem;
        private ToolStripMenuItem singlePhaseVer819BelowToolStripMenuItem;
        private ToolStripMenuItem singlePhaseVer820AboveToolStripMenuItem;
        private ToolStripMenuItem threePhaseToolStripMenuItem1;
        /// <summary>
        /// Shared tooltip owned by the component container. Its Popup handler toggles it off and on
        /// each time it shows.
        /// </summary>
        public ToolTip ttVArMin;

        /// <summary>
        /// log4net logger named after the declaring type, which is found by reflection. It records
        /// the startup details, the menu choices and the read failures.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Lets other forms pause and resume the polling timer, for example around long transfers.
        /// </summary>
        public void tenab(Boolean enab)
        {
            // While false, tmrRead_Tick does not run at all, so the status labels freeze,
            // formStart requests wait, and the menu enabling stays as it last was until true is
            // passed again.
            tmrRead.Enabled = enab;
        }

        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem databaseToolStripMenuItem;
        private ToolStripMenuItem resetToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem firmwareUpdateToolStripMenuItem;
        /// <summary>
        /// 10 by 10 px transparent label that Load and Resize keep near the top-right corner; only
        /// a right-click on it does anything.
        /// </summary>
        private Label lblBackDoor;
        /// <summary>
        /// Third status field in display order and the only one that stretches (Spring). Load hands
        /// it to global.tss3 so other modules can set its text directly, and it starts as "New
        /// Unit".
        /// </summary>
        private ToolStripStatusLabel tss3;
        private ToolStripMenuItem harmonicsToolStripMenuItem;
        private ToolStripMenuItem logFileToolStripMenuItem;

        /// <summary>
        /// Owns tmrRead and ttVArMin, so when Dispose releases it the poll timer is stopped and
        /// freed as well.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Runs before Load, so nothing here touches the databases or the device. Helper's update
        /// notice appears before the window itself is built.
        /// </summary>
        public mdiVArMin()
        {
            // Writes one block to the log with the environment details at startup, to help
            // diagnose problems in the field.
            log.Info("\n" + "------------------------------------------------------------Started Program------------------------------------------------------------" + "\n" +
                     "\tSW Version:{" + global.Version + "}," + "\n" +
                     "\tDate UTC:{" + DateTime.UtcNow.ToString("MM/dd/yyyy") + "}," + "\n" +
                     "\tTime UTC:{" + DateTime.UtcNow.ToString("hh:mm:ss") + "}," + "\n" +
                     "\tOS:{" + Helper.OSFriendlyName() + "}," + "\n" +
                     "\tProcessor Architecture:{" + Helper.ProcessorArchitecure() + "}," + "\n" +
                     "\tApp .NET framework:{" + Helper.NetFrameworkUsing() + "}," + "\n" +
                     "\tApp Architecture (run as):{" + (IntPtr.Size == 4 ? "x86" : "x64") + "}," + "\n" +
                     "\tApp run as admin:{" + (Helper.UserIsAdmin() ? "YES" : "NO") + "}," + "\n" +
                     "\t" + Helper.getMonitorInfo() + "," + "\n" +
                     "\tLocal IP:{" + Helper.getLocalIP() + "}," + "\n" +
                     "\tInternet:{" + (Helper.URLExists("http://www.zalteno.example") ? "YES" : "NO") + "}," + "\n" +
                     "\tExe Directory:{" + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "}," + "\n" +
                     "\tDatabase Directory:{" + Application.StartupPath + "}," + "\n" +
                     "\tLog file:{" + Helper.GetLogFileNameAndPath("RollingFileAppender") + "}," + "\n" +
                     "\tLog file size (MB):{" + Helper.GetLogFileSize() + "}," + "\n" +
                     "\tInstalled Language:{" + CultureInfo.InstalledUICulture.Name + "}," + "\n" +
                     "\tUI Language:{" + CultureInfo.CurrentUICulture.Name + "}," + "\n" +
                     "\tCurrent Language:{" + CultureInfo.CurrentCulture.Name + "}" + "\n");


            // The check runs once per process; the global flag stops another instance of this form
            // from checking the folder again.
            if (!global.checked_for_zalteno_mode)
            {
                global.checked_for_zalteno_mode = true;
                // The marker folder is looked up beside the executing assembly, the same folder
                // the startup log line reports as Exe Directory.
                var directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // The mode is on only when a folder with this exact name exists next to the
                // executable.
                if (Directory.Exists(directory + @"\ValquestThePowerful"))
                {
                    log.Info("Zalteno Mode enabled");
                    // The flag set here is read again after InitializeComponent to decide whether
                    // the programmer item starts visible.
                    global.zalteno_mode = true;
                }
                else
                {
                    global.zalteno_mode = false;
                }
            }

            // check if we should tell the user about 
            // software version upgrades
            Helper.tellUserAboutUpdatedSoftware();
            // Menu items exist only after InitializeComponent, so the visibility changes for the
            // mode have to come after it.
            InitializeComponent();
            // These are the same two items that a right-click on lblBackDoor reveals; in this mode
            // they are visible from the start.
            if(global.zalteno_mode)
            {
                firmwareUpdateToolStripMenuItem.Visible = true;
                toolStripMenuItem2.Visible = true;
            }
        }

        /// <summary>
        /// Pass-through to the window caption, giving other code a named property for reading or
        /// changing the main title.
        /// </summary>
        public string vcsText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
        /// <summary>
        /// Steps run in a fixed order: publish this form, place the label, create and open the
        /// databases, restore the menu marks, check the database again, connect, then start
        /// polling. The timer and the status thread start last, so neither runs before the
        /// databases and the first connection attempt are done.
        /// </summary>
        private void mdiVArMin_Load(object sender, EventArgs e)
        {
            // Publishes the status label and this form to global before the databases and
            // communications start, so other modules can reach them from then on.
            global.tss3 = tss3;
            // global.mdv gives other modules this form instance. It is set before any child form,
            // the timer or the status thread exists.
            global.mdv = this;

            // Keeps the label 12 px in from the right edge, just below the menu bar. The same
            // placement is repeated on resize so it follows the window edge.
            lblBackDoor.Top = 2 + mnuMDI.Height;
            // With the designer client width of 1347 and a 24 px menu bar, the label lands at Left
            // 1335 and Top 26. Being 10 px wide, it ends 2 px short of the right edge.
            lblBackDoor.Left = this.ClientSize.Width - 12;

            String path = System.Windows.Forms.Application.ExecutablePath;
            String path2 = System.Windows.Forms.Application.StartupPath;
            String path3 = System.Windows.Forms.Application.CommonAppDataPath;

            // create databases
            office.zCreateDBs();

            // Initialize Databases (defined in DB module)
            dBase.dbInit(System.Windows.Forms.Application.StartupPath);

            // Runs between the two dbInit calls. Only the result of the second call decides
            // whether the database is treated as corrupt.
            office.zUpdateDB();

            // Sets baud rate checkmarks to current setting
            zCheckBs();

            // Temperature Units
            centigradeToolStripMenuItem.Checked = Settings.Default.Centigrade;
            // Fahrenheit is always the opposite of the saved Centigrade setting, so exactly one of
            // the two is checked.
            fahrenheitToolStripMenuItem.Checked = !centigradeToolStripMenuItem.Checked;


            // Initialize again and check the result
            var ret = dBase.dbInit(Application.StartupPath);
            // Only the second initialisation result is checked; the return value of the first call
            // is dropped.
            if (ret == false)
            {
                log.Error("Database did not initialize properly.  Possibly corrupt file");
                if (MessageBox.Show("Do you want to save the database for analysis and build a new one?", "Database is Corrupt", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The date and time parts are not zero padded, so month 3 adds "-3", not
                    // "-03". The same suffix is used for both files so the pair can be matched up.
                    DateTime xdate = DateTime.Now;
                    // Built from DateTime.Now, which is local time with a 24-hour Hour. For
                    // example, hour 14, minute 7 and second 9 give the tail "=14-7-9", with "="
                    // marking where the time part starts.
                    var ss = "_" + xdate.Year.ToString();
                    ss = ss + "-" + xdate.Month.ToString();
                    ss = ss + "-" + xdate.Day.ToString();
                    ss = ss + "=" + xdate.Hour.ToString();
                    ss = ss + "-" + xdate.Minute.ToString();
                    ss = ss + "-" + xdate.Second.ToString();
                    // Both renamed files stay in the startup folder, next to where the new
                    // databases will be built.
                    var nname = Application.StartupPath + @"\varmin" + ss + ".accdb";
                    var nname2 = Application.StartupPath + @"\vartrend" + ss + ".accdb";
                    var oname = Application.StartupPath + @"\varmin.accdb";
                    var oname2 = Application.StartupPath + @"\vartrend.accdb";
                    // File.Move throws if either database file is missing or if a file with the
                    // new name already exists.
                    File.Move(oname, nname);
                    // The moves are not caught here. If the first succeeds and the second throws,
                    // the first file is already renamed when the exception leaves Load.
                    File.Move(oname2, nname2);
                    MessageBox.Show("Databases were saved as \n" + nname + "\n and \n" + nname2, "Advisory");
                    log.Info("User selected to create a new database file. New files {" + nname + "},{" + nname2 + "}");
                }
                // Shown whether or not the user chose to save the files.
                MessageBox.Show("Please call Zalteno regarding the database - 555-010-0100");
            }

            // start comms
            tss0.Text = communicate.zConnect();
            // zConnect reports "No VAr-Min" when no unit is found. The comparison is on that exact
            // text, so both places must stay in step.
            if (tss0.Text != "No VAr-Min")
            {
                //  Try to read the varmin
                if (global.zReadParms())
                {
                    // new_config false opens the form for the configuration just read from the
                    // unit, not for a blank one.
                    global.new_config = false;
                    // Only new_config is set on this path. id_xfer keeps whatever value it already
                    // had, unlike the timer's formStart path, which resets it to 0.
                    Form frmvarmin = new frmVArMin();
                    frmvarmin.MdiParent = this;
                    frmvarmin.Show();
                }
            }
            //  Timer to read VAr-Min
            tmrRead.Enabled = true;
            //  Communication Status Thread
            comStatus.start();


        }
        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void maintenanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Logs the item's own Text, so the entry follows any change to the menu caption.
            log.Info("User selected toolstrip item :{" + maintenanceToolStripMenuItem.Text + "}");
            Form frmmm = new frmMaintenance();
            frmmm.MdiParent = this;
            frmmm.Show();
            // The position and height are set after Show, once the form exists in the MDI client;
            // the height leaves 90 px for the menu and status bar.
            frmmm.Top = 0;
            frmmm.Left = 0;
            // Height is the outer height of this window, so a 900 px window gives the maintenance
            // form 810 px.
            frmmm.Height = Height - 90;
        }

        /// <summary>
        /// Both temperature handlers set the two marks as an opposite pair and save the setting at
        /// once, so the choice survives a restart and Load restores it. Their parent Temp Units
        /// item is hidden in the designer.
        /// </summary>
        private void fahrenheitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fahrenheitToolStripMenuItem.Checked = true;
            centigradeToolStripMenuItem.Checked = false;
            Properties.Settings.Default.Centigrade = false;
            Properties.Settings.Default.Save();
        }
        /// <summary>
        /// Mirror of the Fahrenheit handler with every value inverted.
        /// </summary>
        private void centigradeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fahrenheitToolStripMenuItem.Checked = false;
            centigradeToolStripMenuItem.Checked = true;
            Properties.Settings.Default.Centigrade = true;
            Properties.Settings.Default.Save();
        }
        private void instantaneousToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Instantaneous}");
            Form var_frm = new frmInstantaneous();
            var_frm.MdiParent = this;
            var_frm.Show();
        }
        /// <summary>
        /// Belongs to the second Configuration menu. The timer enables this item only while
        /// global.valid_data is true.
        /// </summary>
        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears control.reset and then forces coil 17, the same steps as the Configuration >
            // Reset item.
            communicate.control.reset = false;
            communicate.zForceCoil(17, false);
        }
        private void operationsLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Historical > Operations Log}");
            Form var_frm = new frmEvents();
            var_frm.MdiParent = this;
            var_frm.Show();
        }
        private void manageSerialNumbersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the same form as Configuration > Database, but writes no log entry.
            var var_frm = new frmDatabase();
            var_frm.MdiParent = this;
            var_frm.Show();
        }
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The list always starts with the "Select Unit" placeholder at index 0, followed by
            // one "id - location" entry per saved unit in dBase.varmin order. With no saved units
            // only the placeholder is shown.
            toolStrip_cboVArMin.Visible = true;
            // Cleared first, so repeated use of Open does not stack duplicate entries.
            toolStrip_cboVArMin.Items.Clear();
            // Fills dBase.varmin and dBase.varminCount, which the loop below and the selection
            // handler both read.
            dBase.dbGetVArMins(1);
            toolStrip_cboVArMin.Items.Add("Select Unit");
            for (int i = 0; i < dBase.varminCount; i++) toolStrip_cboVArMin.Items.Add(dBase.varmin[i].unit_id.ToString() + " - " + dBase.varmin[i].location);
            // Setting index 0 raises SelectedIndexChanged with "Select Unit", which that handler
            // ignores, so nothing opens yet.
            toolStrip_cboVArMin.SelectedIndex = 0;
        }
        /// <summary>
        /// SelectedIndex is used directly as an index into dBase.varmin. That only lines up once
        /// toolStrip_cboVArMin_Click has removed the "Select Unit" entry at index 0, so the first
        /// unit sits at index 0 and "Cancel" comes after the last unit.
        /// </summary>
        private void toolStrip_cboVArMin_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "Cancel" only exists after the click handler has added it; picking it hides the list
            // without opening a form.
            if (toolStrip_cboVArMin.Text == "Cancel") toolStrip_cboVArMin.Visible = false;
            else if (toolStrip_cboVArMin.Text != "Select Unit")
            {
                // Example: with two saved units, the list after the first click is [unit A, unit
                // B, "Cancel"]. Picking the second entry gives SelectedIndex 1 and so
                // dBase.varmin[1].unit_id, which goes into global.id_xfer before the form is
                // created.
                global.id_xfer = dBase.varmin[toolStrip_cboVArMin.SelectedIndex].unit_id;
                global.new_config = false;
                Form varfrm = new frmVArMin();
                varfrm.MdiParent = this;
                varfrm.Show();
                toolStrip_cboVArMin.Visible = false;
            }
        }
        /// <summary>
        /// zReadMenu(true) is tried twice. The failure report below is built only if both attempts
        /// fail.
        /// </summary>
        private void readToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each zReadMenu(true) call is told to check retries on its own. The report below
            // describes the link state left by the second call.
            log.Info("User selected toolstrip item :{Configuration > Read}");
            // allow read command to check retries
            if (!global.zReadMenu(true))
            {
                if (!global.zReadMenu(true))
                {
                    string msg = "";
                    string logText = "";
                    msg += "Failed to read data from device ";
                    // comm_type picks the wording: "FTDI" reports a USB link and "TCP" reports the
                    // address and port. Any other type gets neither line.
                    if (comm.comm_type == "FTDI")
                    {
                        msg += "over USB" + "\n\n";
                        msg += "Connection: ";
                        if (global.connected) { msg += "PASSED" + "\n"; } else { msg += "FAILED" + "\n"; }

                    }
                    else if (comm.comm_type == "TCP")
                    {
                        msg += "over network" + "\n\n";
                        msg += "Connection to " + tcp.ipn + ":" + tcp.portn.ToString() + " : ";
                        if (global.connected) { msg += "PASSED" + "\n"; } else { msg += "FAILED" + "\n"; }
                        if (!global.connected)
                        {
                            // The ping check runs only after a failed connection, using the
                            // IP_Timeout setting converted below.
                            msg += "Ping Response: ";
                            // IP_Timeout is stored in seconds and passed in milliseconds; for
                            // example 3 becomes 3000.
                            if (Helper.isNetworkingDevicePresent(tcp.ipn, Settings.Default.IP_Timeout * 1000)) { msg += "OK" + "\n"; } else { msg += "FAILED" + "\n"; }
                        }
                    }

                    // Reported for every link type, from the global.valid_data value left by the
                    // last read.
                    msg += "Response from device: ";
                    if (global.valid_data) { msg += "PASSED" + "\n"; } else { msg += "FAILED" + "\n"; }

                    // Baud advice is given only when USB is connected but the unit did not answer.
                    // If the baud rate is already 115200, the advice turns to checking the unit's
                    // power.
                    if (comm.comm_type == "FTDI" && global.connected && !global.valid_data)
                    {
                        // The comparison is on text: the saved value 115200 converts to "115200".
                        // Any other rate, including one not on the menu, triggers the baud advice.
                        if (Settings.Default.LaptopBaud.ToString() != "115200")
                        {                            
                            msg += "\n\n" + "Troubleshooting:" + "\n" +
                                   " -Default baud rate under Communication > Laptop Baud Rate should be 115200.  Currently set to " + Settings.Default.LaptopBaud.ToString();
                        }
                        else
                        {
                            msg += "\n\n" + "Troubleshooting:" + "\n" +
                                   " -Verify VAr-Min is being powered";
                        }
                    }
                    // Over the network, a connection with no reply points to a baud mismatch
                    // between the network module and the unit.
                    if (comm.comm_type == "TCP" && global.connected && !global.valid_data)
                    {
                        msg += "\n\n" + "Troubleshooting:" + "\n" +
                                " -If using a Zalteno networking module verify baud rate under webpage configuration serial 1 and VAr-Min front panel SCADA Modbus baud rate match";
                    }

                    // Shown with Helper.MMessageBox rather than MessageBox. The same facts are
                    // then written once more to the log in compact form.
                    Helper.MMessageBox(msg, "Communication Error");


                    // Produces one warning line of key:{value} pairs after the fixed prefix, for
                    // example "Type:{Serial},Baudrate:{9600},Connection:{PASS},Responding:{NO}".
                    logText += "Failed to read data from device. Attempts:{3},";
                    if (comm.comm_type == "FTDI") logText += "Type:{Serial},Baudrate:{" + Settings.Default.LaptopBaud.ToString() + "}";
                    if (comm.comm_type == "TCP") logText += "Type:{TCP},IP:{" + tcp.ipn + "},Port:{" + tcp.portn.ToString() + "},Timeout:{" + Settings.Default.IP_Timeout.ToString() + "}";
                    if (global.connected) logText += ",Connection:{PASS}"; else logText += ",Connection:{FAIL}";
                    if (global.valid_data) logText += ",Responding:{YES}"; else logText += ",Responding:{NO}";

                    log.Warn(logText);
                }

            }
        }

        /// <summary>
        /// Every baud rate item follows the same order: save the setting, refresh the check marks,
        /// offer to switch from the network to USB, then apply the rate to an open FTDI port.
        /// </summary>
        private void B115ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The rate is saved before zCheckBs runs, because zCheckBs reads the saved setting to
            // place the mark.
            log.Info("User selected toolstrip item :{Communication > Laptop Baud Rate > 115200}");
            Settings.Default.LaptopBaud = 115200;
            Settings.Default.Save();
            zCheckBs();
            askUserIfWantToUseSerialInsteadOfNetwork();
            // Called last, after any switch to USB and any reconnect that the question caused.
            ftdi.updateBaudWhileOpen();
        }
        private void B57ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Communication > Laptop Baud Rate > 57600}");
            // Same sequence as the 115200 item, with 57600.
            Settings.Default.LaptopBaud = 57600;
            Settings.Default.Save();
            zCheckBs();
            askUserIfWantToUseSerialInsteadOfNetwork();
            ftdi.updateBaudWhileOpen();
        }
        private void B38ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Communication > Laptop Baud Rate > 38400}");
            Settings.Default.LaptopBaud = 38400;
            Settings.Default.Save();
            zCheckBs();
            askUserIfWantToUseSerialInsteadOfNetwork();
            ftdi.updateBaudWhileOpen();
        }
        private void B19ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Communication > Laptop Baud Rate > 19200}");
            Settings.Default.LaptopBaud = 19200;
            Settings.Default.Save();
            zCheckBs();
            askUserIfWantToUseSerialInsteadOfNetwork();
            ftdi.updateBaudWhileOpen();
        }
        private void B96ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Communication > Laptop Baud Rate > 9600}");
            Settings.Default.LaptopBaud = 9600;
            Settings.Default.Save();
            zCheckBs();
            askUserIfWantToUseSerialInsteadOfNetwork();
            ftdi.updateBaudWhileOpen();
        }
        private void B48ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Communication > Laptop Baud Rate > 4800}");
            Settings.Default.LaptopBaud = 4800;
            Settings.Default.Save();
            zCheckBs();
            askUserIfWantToUseSerialInsteadOfNetwork();
            ftdi.updateBaudWhileOpen();
        }
        private void B24ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Communication > Laptop Baud Rate > 2400}");
            Settings.Default.LaptopBaud = 2400;
            Settings.Default.Save();
            zCheckBs();
            askUserIfWantToUseSerialInsteadOfNetwork();
            ftdi.updateBaudWhileOpen();
        }
        private void B12ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Communication > Laptop Baud Rate > 1200}");
            // Lowest rate offered; the order of steps is the same as in the other seven items.
            Settings.Default.LaptopBaud = 1200;
            Settings.Default.Save();
            zCheckBs();
            askUserIfWantToUseSerialInsteadOfNetwork();
            ftdi.updateBaudWhileOpen();
        }
        /// <summary>
        /// Asks only when the network is the current link. If the user agrees, it reconnects only
        /// when a link was already up; otherwise the new setting takes effect on the next connect.
        /// </summary>
        private void askUserIfWantToUseSerialInsteadOfNetwork()
        {
            // Only records the answer for the log line below; the method returns nothing.
            bool response = false;
            if (Settings.Default.UseTCP)
            {
                var msg2 = "You currently are configured to connect to a VAr-Min over the network.  Would you like to connect over USB instead?\r\n";
                if (Helper.messageBoxSpecial("Connection Configuration", msg2, "Yes", "No"))
                {
                    Settings.Default.UseTCP = false;
                    Settings.Default.Save();
                    // With no link up, only the setting changes. When zConnect is called, its
                    // returned status text is not shown here.
                    if (global.connected)
                    {
                        communicate.zConnect();
                    }
                    response = true;
                }
                log.Info("Asked user if they want to switch from Network comms to USB comms. User choice:{" + (response ? "YES" : "NO") + "}");
            }
        }
        /// <summary>
        /// Clears all eight marks and then checks the one that matches the saved rate. A saved rate
        /// that isn't one of the eight leaves nothing checked.
        /// </summary>
        private void zCheckBs()
        {
            // Clear All
            B115ToolStripMenuItem.Checked = false;
            B57ToolStripMenuItem.Checked = false;
            B38ToolStripMenuItem.Checked = false;
            B19ToolStripMenuItem.Checked = false;
            B96ToolStripMenuItem.Checked = false;
            B48ToolStripMenuItem.Checked = false;
            B24ToolStripMenuItem.Checked = false;
            B12ToolStripMenuItem.Checked = false;

            // Check the current choice
            switch (Properties.Settings.Default.LaptopBaud)
            {
                case 1200:
                    B12ToolStripMenuItem.Checked = true;
                    break;
                case 2400:
                    B24ToolStripMenuItem.Checked = true;
                    break;
                case 4800:
                    B48ToolStripMenuItem.Checked = true;
                    break;
                case 9600:
                    B96ToolStripMenuItem.Checked = true;
                    break;
                case 19200:
                    B19ToolStripMenuItem.Checked = true;
                    break;
                case 38400:
                    B38ToolStripMenuItem.Checked = true;
                    break;
                case 57600:
                    B57ToolStripMenuItem.Checked = true;
                    break;
                case 115200:
                    B115ToolStripMenuItem.Checked = true;
                    break;
            }
        }

        private void simulatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Placed at the top-left of the MDI area after Show; no log entry is written for the
            // simulator.
            Form frms = new frmSimulator();
            frms.MdiParent = this;
            frms.Show();
            frms.Left = 0;
            frms.Top = 0;
        }
        private void trendingRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Historical > Trending Records}");
            Form frmdd = new frmHistory();
            frmdd.MdiParent = this;
            frmdd.Show();
        }
        /// <summary>
        /// The File Location parent does nothing itself; its three sub-items show and open the
        /// folders.
        /// </summary>
        private void fileLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void reportProgramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Historical > Generate Report (Trending)}");
            Form fs = new frmReport();
            fs.MdiParent = this;
            fs.Show();
        }
        /// <summary>
        /// Runs every 50 ms. While global.bootForm is set, the FTDI programmer owns the device, so
        /// nothing here touches the status bar or the menus.
        /// </summary>
        private void tmrRead_Tick(object sender, EventArgs e)
        {
            // While global.bootForm is true the whole body is skipped, including formStart
            // handling, so a request made then waits until the flag clears.
            if (!global.bootForm)
            {
                // Other code changes these three fields by setting global.tss0 to tss2. This copy
                // is what puts the text on screen, at most one 50 ms tick later.
                tss0.Text = global.tss0;
                tss1.Text = global.tss1;
                tss2.Text = global.tss2;
                // formStart is a one-shot request: it is cleared first, so the block runs once per
                // request. Child forms whose title contains "Connected" are closed, and a fresh
                // frmVArMin is opened with id_xfer 0 and new_config false.
                if (global.formStart)
                {
                    global.formStart = false;
                    // MdiChildren returns an array, so closing forms inside the loop does not
                    // disturb the iteration.
                    foreach (Form ff in MdiChildren)
                    {
                        // The match is case-sensitive and may fall anywhere in the caption, so
                        // every child whose title includes "Connected" is closed.
                        if (ff.Text.Contains("Connected"))
                            ff.Close();
                    }
                    global.id_xfer = 0;
                    global.new_config = false;
                    Form fs = new frmVArMin();
                    fs.MdiParent = this;
                    fs.Show();
                    fs.Top = 0;
                    fs.Left = 0;
                }
                // With no valid data from a unit, the live-data menus are disabled. Instantaneous
                // stays available while the simulator is active so that it can show simulated
                // values.
                if (!global.valid_data)
                {
                    // sim.simActive is read on every tick, so starting or stopping the simulator
                    // changes the Instantaneous item within one tick.
                    if (sim.simActive)
                    {
                        instantaneousToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        instantaneousToolStripMenuItem.Enabled = false;
                    }
                    // Reset, Trending Records and Harmonics stay disabled without valid data, even
                    // while the simulator runs.
                    resetToolStripMenuItem.Enabled = false;
                    trendingRecordsToolStripMenuItem.Enabled = false;
                    harmonicsToolStripMenuItem.Enabled = false;
                }
                else
                {
                    // Visible is left untouched in the no-data branch, so Harmonics keeps whatever
                    // visibility it last had while disabled.
                    instantaneousToolStripMenuItem.Enabled = true;
                    resetToolStripMenuItem.Enabled = true;
                    trendingRecordsToolStripMenuItem.Enabled = true;
                    harmonicsToolStripMenuItem.Enabled = true;
                    // Harmonics is enabled with valid data but only shown when global.fallbackOK()
                    // agrees.
                    harmonicsToolStripMenuItem.Visible = global.fallbackOK();
                }
            }
        }
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Help > About}");
            // Shows global.Version, the same value logged at startup, not the AssemblyVersion
            // property below.
            MessageBox.Show("Software Version " + global.Version + "\nZalteno Systems, Inc.", "VAr-Min SR12");
        }
        /// <summary>
        /// Returns the ClickOnce deployment version when the app was installed that way. Otherwise
        /// CurrentDeployment throws, and the version of the assembly itself is returned.
        /// </summary>
        public Version AssemblyVersion
        {
            get {
                try {
                    return System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion;
                } catch {
                    // The bare catch takes any exception, so every start that is not a ClickOnce
                    // deployment falls back to the assembly version.
                    return Assembly.GetExecutingAssembly().GetName().Version;
                }
            }
        }
        private void excelToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void graphToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes this window; as the MDI container, it closes its child windows with it.
            Close();
        }
        /// <summary>
        /// Runs once per fill of the list: the placeholder is swapped for a trailing "Cancel" only
        /// while "Select Unit" is still at index 0, so later clicks change nothing.
        /// </summary>
        private void toolStrip_cboVArMin_Click(object sender, EventArgs e)
        {
            // IndexOf is 0 only while the placeholder is still first. After the swap it returns -1
            // and the block is skipped.
            if (toolStrip_cboVArMin.Items.IndexOf("Select Unit") == 0)
            {
                toolStrip_cboVArMin.Items.RemoveAt(0);
                toolStrip_cboVArMin.Items.Add("Cancel");
            }
        }
        private void excelToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Hidden Excel item that hands office.zExcel a fixed file path.
            office.zExcel(@"c:\localdb\exceltest.xlsx");
        }
        /// <summary>
        /// Pauses polling, asks for a version number, then writes 496 boot blocks to the unit;
        /// polling is turned back on at the end whatever the outcome.
        /// </summary>
        private void sendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The timer is stopped first, so its Tick cannot run between boot writes while
            // DoEvents pumps messages.
            tmrRead.Enabled = false;
            global.inputAnswer = "";
            Form fs = new frmInput();
            fs.MdiParent = this;
            fs.Text = "Enter Version";
            // The input form is shown modeless, so the loop below is what holds this method until
            // an answer arrives.
            fs.Show();
            // Pumps messages until frmInput puts an answer in global.inputAnswer, so the answer
            // must be cleared to an empty string before the form is shown or the loop ends at
            // once. "Nothing" is the answer that means the entry was cancelled.
            while (global.inputAnswer == "")
            {
                Application.DoEvents();
            }
            if (global.inputAnswer != "Nothing")
            {
                int xver = 0;
                // Text that isn't a number becomes 0, which falls outside the accepted range, so
                // nothing is written.
                try
                {
                    xver = Convert.ToInt32(global.inputAnswer);
                }
                catch
                {
                    xver = 0;
                }
                // Only 841 through 899 are accepted; 840 and 900 are both rejected, and no message
                // is shown for a number outside the range.
                if (xver > 840 && xver < 900)
                {
                    tss4.Visible = true;
                    bool failed = false;
                    // write boot block
                    for (int b = 0; b < 496; b++)
                    {
                        // The counter shows the block being tried. DoEvents lets it repaint and
                        // keeps the window responsive during the run.
                        tss4.Text = b.ToString();
                        Application.DoEvents();
                        if (!communicate.zWriteBootBlock(b, false))
                        {
                            // The second and third attempts each follow a 100 ms wait through
                            // modbus.zDelay.
                            modbus.zDelay(100);
                            if (!communicate.zWriteBootBlock(b, false))
                            {
                                modbus.zDelay(100);
                                if (!communicate.zWriteBootBlock(b, false))
                                {
                                    // Reports the block that failed three times. The break stops
                                    // the run there, so later blocks are not written and coil 18
                                    // is not forced.
                                    MessageBox.Show("failed at block " + b.ToString());
                                    failed = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // After a good write there is a beep and a 100 ms pause before the
                            // next block.
                            Console.Beep();
                            modbus.zDelay(100);
                        }
                    }
                    // Sets clrLO before forcing coil 18, the same flag-then-coil order the reset
                    // handlers use.
                    if (!failed)
                    {
                        communicate.control.clrLO = true;
                        communicate.zForceCoil(18, false);
                        MessageBox.Show("Done");
                    }
                }
            }
            else MessageBox.Show("Invalid Version");
            // Reached on every normal path, including a cancelled entry and a rejected version, so
            // the counter is hidden and polling resumes.
            tss4.Visible = false;
            tmrRead.Enabled = true;
        }
        private void vT2ShowDisabledToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void vArMinVX1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Selects the preset for a new configuration: the hx ID and revision, new_config true and
        /// id_xfer -1. These globals are set before frmVArMin is created so they are in place when
        /// it loads. This item leaves binary.threePh at whatever it was before.
        /// </summary>
        private void vArMinVT2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // VT2 preset: hx ID 8.53 with revision "2", and no phase setting.
            global.init_hxID = 8.53;
            global.init_hxRev = "2";
            global.new_config = true;
            global.id_xfer = -1;
            Form varfrm = new frmVArMin();
            varfrm.MdiParent = this;
            varfrm.Show();
        }
        private void tCPIPSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the network settings form; this handler changes no settings itself.
            log.Info("User selected toolstrip item :{Communication > TCP/IP Setup}");
            Form frmo = new frmTCP();
            frmo.MdiParent = this;
            frmo.Show();
        }

        private void vArMinDT1ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies both database files to the VAr-Min Companion Software folder under Documents,
        /// creating the folder if it is missing.
        /// </summary>
        private void saveDatabasesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Help > Save Databases}");
            // SpecialFolder.Personal is the user's Documents folder on Windows.
            var path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\VAr-Min Companion Software";
            var startup = Application.StartupPath;

            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            // If either copy already exists, the user is asked once and both files are overwritten
            // together; answering No copies neither.
            if (File.Exists(path + @"\varmin.accdb") | File.Exists(path + @"\vartrend.accdb"))
            {
                DialogResult valexists = MessageBox.Show("Database File(s) exist.  Do you want to overwrite them?", "Copy Database", MessageBoxButtons.YesNo);
                if (valexists == DialogResult.Yes)
                {
                    // The overwrite flag is true here. A missing source database makes File.Copy
                    // throw, and a failure on the second copy leaves the first one already copied.
                    File.Copy(startup + @"\varmin.accdb", path + @"\varmin.accdb", true);
                    File.Copy(startup + @"\vartrend.accdb", path + @"\vartrend.accdb", true);
                }
            }
            else
            {
                // Without the overwrite flag, File.Copy throws if a target file appears between
                // the check and the copy.
                File.Copy(startup + @"\varmin.accdb", path + @"\varmin.accdb");
                File.Copy(startup + @"\vartrend.accdb", path + @"\vartrend.accdb");
            }
        }

        /// <summary>
        /// The four test handlers share one pattern: start with the "does not exist" message,
        /// replace it when the dBase check returns true, and show it. All four items are hidden in
        /// the designer.
        /// </summary>
        private void testSCADATableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string x = "Table SCADA does not exist";
            if (dBase.dbVArMinTableExist(false, "SCADA"))
                x = "Table SCADA Exists";
            MessageBox.Show(x);
        }

        private void testTimingTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string x = "Table Timing does not exist";
            if (dBase.dbVArMinTableExist(false, "Timing"))
                x = "Table Timing Exists";
            MessageBox.Show(x);
        }

        /// <summary>
        /// Field checks pass both the table and the field name. The field names are lower-case,
        /// while the messages capitalise them.
        /// </summary>
        private void testReturnToAutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string x = "Field Return_Auto does not exist";
            if (dBase.dbVArMinFieldExist(false, "Timing", "return_auto"))
                x = "Field Return_Auto Exists";
            MessageBox.Show(x);
        }

        private void testMoonfaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string x = "Field Moonface does not exist";
            if (dBase.dbVArMinFieldExist(false, "Timing", "moonface"))
                x = "Field Moonface Exists";
            MessageBox.Show(x);
        }

        /// <summary>
        /// Builds the VirtualStore path from the part of UserAppDataPath before "AppData". The path
        /// must contain "AppData", because IndexOf returns -1 otherwise and Substring throws.
        /// </summary>
        private void appDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // UserAppDataPath points inside the roaming AppData tree of the user profile, so the
            // part before "AppData" is the profile folder.
            string s = Application.UserAppDataPath;
            int p = s.IndexOf("AppData");
            // Only the profile prefix is kept; the rest is a fixed VirtualStore path under Local,
            // so the folder shown need not exist.
            s = s.Substring(0, p) + @"\Appdata\Local\VirtualStore\Program Files (x86)\VAr-Min Companion Software";
            if (MessageBox.Show(s + "\n\n     Open this folder?", "Application Path", MessageBoxButtons.YesNo) == DialogResult.Yes)
                System.Diagnostics.Process.Start(s);
        }

        private void startUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the startup folder, which is where dbInit opens the databases, and opens it in
            // the shell when the user answers Yes.
            if (MessageBox.Show(Application.StartupPath + "\n\n     Open this folder?", "Startup Path", MessageBoxButtons.YesNo) == DialogResult.Yes)
                System.Diagnostics.Process.Start(Application.StartupPath);
        }

        private void releaseNotesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Help > Release Notes}");
            // Opens the release notes form; no shared state is set first.
            Form frmo = new frmReleaseNotes();
            frmo.MdiParent = this;
            frmo.Show();
        }

        /// <summary>
        /// Same preset steps as the other new-configuration items, here for single phase (threePh
        /// false).
        /// </summary>
        private void singlePhaseVer819BelowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // VX1 single-phase preset for version 8.19 and below: hx ID 8.16 with revision "0".
            global.init_hxID = 8.16;
            global.init_hxRev = "0";
            communicate.binary.threePh = false;
            global.new_config = true;
            global.id_xfer = -1;

            Form varfrm = new frmVArMin();
            varfrm.MdiParent = this;
            varfrm.Show();

        }

        private void singlePhaseVer820AboveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // VX1 single-phase preset for version 8.20 and above: hx ID 9.06 with revision "0".
            global.init_hxID = 9.06;
            global.init_hxRev = "0";
            communicate.binary.threePh = false;
            global.new_config = true;
            global.id_xfer = -1;

            Form varfrm = new frmVArMin();
            varfrm.MdiParent = this;
            varfrm.Show();
        }

        /// <summary>
        /// Three-phase preset; it shares hx ID 8.41 with the DT1 three-phase item and differs only
        /// in revision.
        /// </summary>
        private void threePhaseToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            global.init_hxID = 8.41;
            global.init_hxRev = "0";
            // Here new_config is set before threePh, unlike the other presets. The order does not
            // matter, because all five values are set before the form is created.
            global.new_config = true;
            communicate.binary.threePh = true;
            global.id_xfer = -1;

            Form varfrm = new frmVArMin();
            varfrm.MdiParent = this;
            varfrm.Show();
        }

        /// <summary>
        /// Shares hx ID 9.06 with the VX1 "8.20 and above" item; only the revision string differs.
        /// </summary>
        private void singlePhaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            global.init_hxID = 9.06;
            global.init_hxRev = "4";
            communicate.binary.threePh = false;
            global.new_config = true;
            global.id_xfer = -1;

            Form varfrm = new frmVArMin();
            varfrm.MdiParent = this;
            varfrm.Show();
        }
        private void threePhaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // DT1 three-phase preset: hx ID 8.41 with revision "4", and threePh true.
            global.init_hxID = 8.41;
            global.init_hxRev = "4";
            communicate.binary.threePh = true;
            global.new_config = true;
            global.id_xfer = -1;

            Form varfrm = new frmVArMin();
            varfrm.MdiParent = this;
            varfrm.Show();
        }

        private void ttVArMin_Popup(object sender, PopupEventArgs e)
        {
            // Runs on every popup of the shared tooltip. The tooltip is switched off, pending
            // messages are processed, and it is switched back on, all inside the Popup event.
            this.ttVArMin.Active = false;
            Application.DoEvents();
            this.ttVArMin.Active = true;
        }

        private void demoModeToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void oldToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Configuration > New}");
            // Opens frmNewConfig, a separate path from the preset items, which set globals and
            // open frmVArMin directly.
            Form frmo = new frmNewConfig();
            frmo.MdiParent = this;
            frmo.Show();
        }

        private void databaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Configuration > Database}");
            Form varfrm = new frmDatabase();
            varfrm.MdiParent = this;
            varfrm.Show();
        }

        private void resetToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Configuration > Reset}");
            // Same two steps as the Reset item in the hidden Configuration menu. Unlike that item,
            // this one writes a log entry and is not enabled or disabled by the timer.
            communicate.control.reset = false;
            communicate.zForceCoil(17, false);
        }


        /// <summary>
        /// Sets bootForm first so the timer stops updating the status bar. The method then waits
        /// for any transfer in progress and for the FTDI link to close fully before opening the
        /// programmer, so the device is free when the programmer opens it. Both waits block the UI
        /// thread until the condition clears.
        /// </summary>
        private void firmwareUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            global.bootForm = true;
            // Both loops spin on the UI thread with no timeout or pause. They end only when code
            // on another thread clears comBusy or ends the ftdi link.
            while (global.comBusy) { }// wait for comm to finish
            ftdi.zClose();
            while (ftdi.zActive()) { }

            Form frmft = new frmFTDI();
            frmft.MdiParent = this;
            frmft.Show();
            // Pins the form 30 px in from this window's right edge; with a 1363 px window and a
            // 400 px form, Left is 933.
            frmft.Left = this.Width - frmft.Width - 30;
            frmft.Top = 0;
        }

        private void mdiVArMin_Resize(object sender, EventArgs e)
        {
            // ClientSize excludes the window border, so the label stays inside the visible area
            // after each resize.
            lblBackDoor.Top = 2 + mnuMDI.Height;
            lblBackDoor.Left = this.ClientSize.Width - 12;
        }

        /// <summary>
        /// A right-click on the small label near the top-right corner shows the FTDI programmer
        /// item and its separator. This lasts only for the current session; nothing is saved.
        /// </summary>
        private void lblBackDoor_MouseDown(object sender, MouseEventArgs e)
        {
            // Any other mouse button leaves the items as they are. Repeated right-clicks show the
            // message again each time.
            if (e.Button == MouseButtons.Right)
            {
                log.Info("User selected FTDI Programming enable item");
                firmwareUpdateToolStripMenuItem.Visible = true;
                toolStripMenuItem2.Visible = true;
                MessageBox.Show("FTDI Programming Enabled");
            }
        }

        private void harmonicsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Harmonics}");
            // Placed like the programmer form: 30 px in from the right edge, at the top.
            Form frmft = new frmHarmonics();
            frmft.MdiParent = this;
            frmft.Show();
            frmft.Left = this.Width - frmft.Width - 30;
            frmft.Top = 0;

        }

        /// <summary>
        /// The full log file name is shown, but the folder that holds it is what gets opened.
        /// </summary>
        private void logFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Help > File Location > Log File}");
            // Both lookups name the same appender, "RollingFileAppender", as the startup log line
            // does.
            var file = Helper.GetLogFileNameAndPath("RollingFileAppender");
            var path = Helper.GetLogFilePath("RollingFileAppender");
            if (MessageBox.Show(file + "\n\n     Open this folder?", "Log Path", MessageBoxButtons.YesNo) == DialogResult.Yes)
                System.Diagnostics.Process.Start(path);
        }

        /// <summary>
        /// components holds tmrRead and ttVArMin. Releasing it with disposing true stops the poll
        /// timer before the base form is torn down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control and wires every handler. The order of Items sets the menu and
        /// status bar order, so the status fields appear as tss0, tss1, tss3, tss2, tss4 rather
        /// than in name order. Two top-level items are captioned "Configuration": the shown one is
        /// fileToolStripMenuItem, while configToolStripMenuItem starts hidden. The unit combo box
        /// is the first menu item, so it appears at the left of the bar when shown.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mdiVArMin));
            mnuMDI = new MenuStrip();
            toolStrip_cboVArMin = new ToolStripComboBox();
            fileToolStripMenuItem = new ToolStripMenuItem();
            oldToolStripMenuItem = new ToolStripMenuItem();
            vArMinVX1ToolStripMenuItem = new ToolStripMenuItem();
            singlePhaseVer819BelowToolStripMenuItem = new ToolStripMenuItem();
            singlePhaseVer820AboveToolStripMenuItem = new ToolStripMenuItem();
            threePhaseToolStripMenuItem1 = new ToolStripMenuItem();
            vArMinVT2ToolStripMenuItem = new ToolStripMenuItem();
            vArMinDT1ToolStripMenuItem = new ToolStripMenuItem();
            singlePhaseToolStripMenuItem = new ToolStripMenuItem();
            threePhaseToolStripMenuItem = new ToolStripMenuItem();
            newToolStripMenuItem = new ToolStripMenuItem();
            openToolStripMenuItem = new ToolStripMenuItem();
            readToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem6 = new ToolStripSeparator();
            databaseToolStripMenuItem = new ToolStripMenuItem();
            resetToolStripMenuItem1 = new ToolStripMenuItem();
            toolStripMenuItem5 = new ToolStripSeparator();
            exitToolStripMenuItem = new ToolStripMenuItem();
            excelToolStripMenuItem = new ToolStripMenuItem();
            communicationToolStripMenuItem = new ToolStripMenuItem();
            baudToolStripMenuItem = new ToolStripMenuItem();
            B115ToolStripMenuItem = new ToolStripMenuItem();
            B57ToolStripMenuItem = new ToolStripMenuItem();
            B38ToolStripMenuItem = new ToolStripMenuItem();
            B19ToolStripMenuItem = new ToolStripMenuItem();
            B96ToolStripMenuItem = new ToolStripMenuItem();
            B48ToolStripMenuItem = new ToolStripMenuItem();
            B24ToolStripMenuItem = new ToolStripMenuItem();
            B12ToolStripMenuItem = new ToolStripMenuItem();
            tCPIPSetupToolStripMenuItem = new ToolStripMenuItem();
            maintenanceToolStripMenuItem = new ToolStripMenuItem();
            testToolStripMenuItem = new ToolStripMenuItem();
            sendToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripSeparator();
            firmwareUpdateToolStripMenuItem = new ToolStripMenuItem();
            configToolStripMenuItem = new ToolStripMenuItem();
            manageSerialNumbersToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripSeparator();
            tempUnitsToolStripMenuItem = new ToolStripMenuItem();
            fahrenheitToolStripMenuItem = new ToolStripMenuItem();
            centigradeToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem3 = new ToolStripSeparator();
            resetToolStripMenuItem = new ToolStripMenuItem();
            testSCADATableToolStripMenuItem = new ToolStripMenuItem();
            testTimingTableToolStripMenuItem = new ToolStripMenuItem();
            testReturnToAutoToolStripMenuItem = new ToolStripMenuItem();
            testMoonfaceToolStripMenuItem = new ToolStripMenuItem();
            historicalToolStripMenuItem = new ToolStripMenuItem();
            operationsLogToolStripMenuItem = new ToolStripMenuItem();
            trendingRecordsToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem4 = new ToolStripSeparator();
            reportProgramToolStripMenuItem = new ToolStripMenuItem();
            instantaneousToolStripMenuItem = new ToolStripMenuItem();
            harmonicsToolStripMenuItem = new ToolStripMenuItem();
            simulatorToolStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            aboutToolStripMenuItem = new ToolStripMenuItem();
            fileLocationToolStripMenuItem = new ToolStripMenuItem();
            appDataToolStripMenuItem = new ToolStripMenuItem();
            startUpToolStripMenuItem = new ToolStripMenuItem();
            logFileToolStripMenuItem = new ToolStripMenuItem();
            saveDatabasesToolStripMenuItem = new ToolStripMenuItem();
            releaseNotesToolStripMenuItem = new ToolStripMenuItem();
            ssMDI = new StatusStrip();
            tss0 = new ToolStripStatusLabel();
            tss1 = new ToolStripStatusLabel();
            tss3 = new ToolStripStatusLabel();
            tss2 = new ToolStripStatusLabel();
            tss4 = new ToolStripStatusLabel();
            tmrRead = new Timer(components);
            ttVArMin = new ToolTip(components);
            lblBackDoor = new Label();
            mnuMDI.SuspendLayout();
            ssMDI.SuspendLayout();
            SuspendLayout();
            // 
            // mnuMDI
            // 
            mnuMDI.ImageScalingSize = new Size(20, 20);
            mnuMDI.Items.AddRange(new ToolStripItem[] { toolStrip_cboVArMin, fileToolStripMenuItem, communicationToolStripMenuItem, configToolStripMenuItem, historicalToolStripMenuItem, instantaneousToolStripMenuItem, harmonicsToolStripMenuItem, simulatorToolStripMenuItem, helpToolStripMenuItem });
            mnuMDI.Location = new Point(0, 0);
            mnuMDI.Name = "mnuMDI";
            mnuMDI.ShowItemToolTips = true;
            mnuMDI.Size = new Size(1347, 24);
            mnuMDI.TabIndex = 1;
            mnuMDI.Text = "menuStrip1";
            // 
            // toolStrip_cboVArMin
            // 
            toolStrip_cboVArMin.BackColor = Color.Cornsilk;
            toolStrip_cboVArMin.DropDownStyle = ComboBoxStyle.DropDownList;
            toolStrip_cboVArMin.Name = "toolStrip_cboVArMin";
            toolStrip_cboVArMin.Size = new Size(180, 23);
            toolStrip_cboVArMin.Visible = false;
            toolStrip_cboVArMin.SelectedIndexChanged += toolStrip_cboVArMin_SelectedIndexChanged;
            toolStrip_cboVArMin.Click += toolStrip_cboVArMin_Click;
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { oldToolStripMenuItem, newToolStripMenuItem, openToolStripMenuItem, readToolStripMenuItem, toolStripMenuItem6, databaseToolStripMenuItem, resetToolStripMenuItem1, toolStripMenuItem5, exitToolStripMenuItem, excelToolStripMenuItem });
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new Size(93, 20);
            fileToolStripMenuItem.Text = "Configuration";
            fileToolStripMenuItem.ToolTipText = "Set up VAr-Min Configurations";
            // 
            // oldToolStripMenuItem
            // 
            oldToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { vArMinVX1ToolStripMenuItem, vArMinVT2ToolStripMenuItem, vArMinDT1ToolStripMenuItem });
            oldToolStripMenuItem.Name = "oldToolStripMenuItem";
            oldToolStripMenuItem.Size = new Size(122, 22);
            oldToolStripMenuItem.Text = "New";
            oldToolStripMenuItem.ToolTipText = "Load default VAr-Min configuration";
            oldToolStripMenuItem.Visible = false;
            oldToolStripMenuItem.Click += oldToolStripMenuItem_Click;
            // 
            // vArMinVX1ToolStripMenuItem
            // 
            vArMinVX1ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { singlePhaseVer819BelowToolStripMenuItem, singlePhaseVer820AboveToolStripMenuItem, threePhaseToolStripMenuItem1 });
            vArMinVX1ToolStripMenuItem.Name = "vArMinVX1ToolStripMenuItem";
            vArMinVX1ToolStripMenuItem.Size = new Size(141, 22);
            vArMinVX1ToolStripMenuItem.Text = "VAr-Min VX1";
            vArMinVX1ToolStripMenuItem.ToolTipText = "VAr-Min VX1" + "\r\n" + "\r\n" + "Includes: " + "\r\n" + "SR1" + "\r\n" + "SR2" + "\r\n" + "ZV3";
            vArMinVX1ToolStripMenuItem.Click += vArMinVX1ToolStripMenuItem_Click;
            // 
            // singlePhaseVer819BelowToolStripMenuItem
            // 
            singlePhaseVer819BelowToolStripMenuItem.Name = "singlePhaseVer819BelowToolStripMenuItem";
            singlePhaseVer819BelowToolStripMenuItem.Size = new Size(251, 22);
            singlePhaseVer819BelowToolStripMenuItem.Text = "Single Phase - Ver 8.19 and Below";
            singlePhaseVer819BelowToolStripMenuItem.ToolTipText = "Includes: " + "\r\n" + "SR1" + "\r\n" + "SR2" + "\r\n" + "ZV3";
            singlePhaseVer819BelowToolStripMenuItem.Click += singlePhaseVer819BelowToolStripMenuItem_Click;
            // 
            // singlePhaseVer820AboveToolStripMenuItem
            // 
            singlePhaseVer820AboveToolStripMenuItem.Name = "singlePhaseVer820AboveToolStripMenuItem";
            singlePhaseVer820AboveToolStripMenuItem.Size = new Size(251, 22);
            singlePhaseVer820AboveToolStripMenuItem.Text = "Single Phase - Ver 8.20 and Above";
            singlePhaseVer820AboveToolStripMenuItem.ToolTipText = "Includes: " + "\r\n" + "SR1" + "\r\n" + "SR2" + "\r\n" + "ZV3";
            singlePhaseVer820AboveToolStripMenuItem.Click += singlePhaseVer820AboveToolStripMenuItem_Click;
            // 
            // threePhaseToolStripMenuItem1
            // 
            threePhaseToolStripMenuItem1.Name = "threePhaseToolStripMenuItem1";
            threePhaseToolStripMenuItem1.Size = new Size(251, 22);
            threePhaseToolStripMenuItem1.Text = "Three Phase";
            threePhaseToolStripMenuItem1.ToolTipText = "Includes: " + "\r\n" + "SR1" + "\r\n" + "SR2" + "\r\n" + "ZV3";
            threePhaseToolStripMenuItem1.Click += threePhaseToolStripMenuItem1_Click;
            // 
            // vArMinVT2ToolStripMenuItem
            // 
            vArMinVT2ToolStripMenuItem.Name = "vArMinVT2ToolStripMenuItem";
            vArMinVT2ToolStripMenuItem.Size = new Size(141, 22);
            vArMinVT2ToolStripMenuItem.Text = "VAr-Min VT2";
            vArMinVT2ToolStripMenuItem.Click += vArMinVT2ToolStripMenuItem_Click;
            // 
            // vArMinDT1ToolStripMenuItem
            // 
            vArMinDT1ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { singlePhaseToolStripMenuItem, threePhaseToolStripMenuItem });
            vArMinDT1ToolStripMenuItem.Name = "vArMinDT1ToolStripMenuItem";
            vArMinDT1ToolStripMenuItem.Size = new Size(141, 22);
            vArMinDT1ToolStripMenuItem.Text = "VAr-Min DT1";
            vArMinDT1ToolStripMenuItem.Click += vArMinDT1ToolStripMenuItem_Click;
            // 
            // singlePhaseToolStripMenuItem
            // 
            singlePhaseToolStripMenuItem.Name = "singlePhaseToolStripMenuItem";
            singlePhaseToolStripMenuItem.Size = new Size(140, 22);
            singlePhaseToolStripMenuItem.Text = "Single Phase";
            singlePhaseToolStripMenuItem.Click += singlePhaseToolStripMenuItem_Click;
            // 
            // threePhaseToolStripMenuItem
            // 
            threePhaseToolStripMenuItem.Name = "threePhaseToolStripMenuItem";
            threePhaseToolStripMenuItem.Size = new Size(140, 22);
            threePhaseToolStripMenuItem.Text = "Three Phase";
            threePhaseToolStripMenuItem.Click += threePhaseToolStripMenuItem_Click;
            // 
            // newToolStripMenuItem
            // 
            newToolStripMenuItem.Name = "newToolStripMenuItem";
            newToolStripMenuItem.Size = new Size(122, 22);
            newToolStripMenuItem.Text = "New";
            newToolStripMenuItem.ToolTipText = "Load default VAr-Min configuration";
            newToolStripMenuItem.Click += newToolStripMenuItem_Click;
            // 
            // openToolStripMenuItem
            // 
            openToolStripMenuItem.Name = "openToolStripMenuItem";
            openToolStripMenuItem.Size = new Size(122, 22);
            openToolStripMenuItem.Text = "Open";
            openToolStripMenuItem.ToolTipText = "Open a saved VAr-Min configuration";
            openToolStripMenuItem.Click += openToolStripMenuItem_Click;
            // 
            // readToolStripMenuItem
            // 
            readToolStripMenuItem.Name = "readToolStripMenuItem";
            readToolStripMenuItem.Size = new Size(122, 22);
            readToolStripMenuItem.Text = "Read";
            readToolStripMenuItem.ToolTipText = "Read the configuration from the connected VAr-Min";
            readToolStripMenuItem.Click += readToolStripMenuItem_Click;
            // 
            // toolStripMenuItem6
            // 
            toolStripMenuItem6.Name = "toolStripMenuItem6";
            toolStripMenuItem6.Size = new Size(119, 6);
            // 
            // databaseToolStripMenuItem
            // 
            databaseToolStripMenuItem.Name = "databaseToolStripMenuItem";
            databaseToolStripMenuItem.Size = new Size(122, 22);
            databaseToolStripMenuItem.Text = "Database";
            databaseToolStripMenuItem.ToolTipText = "Manage saved VAr-Min configurations";
            databaseToolStripMenuItem.Click += databaseToolStripMenuItem_Click;
            // 
            // resetToolStripMenuItem1
            // 
            resetToolStripMenuItem1.Name = "resetToolStripMenuItem1";
            resetToolStripMenuItem1.Size = new Size(122, 22);
            resetToolStripMenuItem1.Text = "Reset";
            resetToolStripMenuItem1.ToolTipText = "Reset connected VAr-Min to factory defaults" + "\r\n" + "Requires that Unit ID == 0";
            resetToolStripMenuItem1.Click += resetToolStripMenuItem1_Click;
            // 
            // toolStripMenuItem5
            // 
            toolStripMenuItem5.Name = "toolStripMenuItem5";
            toolStripMenuItem5.Size = new Size(119, 6);
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new Size(122, 22);
            exitToolStripMenuItem.Text = "Exit";
            exitToolStripMenuItem.Click += exitToolStripMenuItem_Click;
            // 
            // excelToolStripMenuItem
            // 
            excelToolStripMenuItem.Name = "excelToolStripMenuItem";
            excelToolStripMenuItem.Size = new Size(122, 22);
            excelToolStripMenuItem.Text = "Excel";
            excelToolStripMenuItem.Visible = false;
            excelToolStripMenuItem.Click += excelToolStripMenuItem_Click_1;
            // 
            // communicationToolStripMenuItem
            // 
            communicationToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { baudToolStripMenuItem, tCPIPSetupToolStripMenuItem, maintenanceToolStripMenuItem, testToolStripMenuItem, sendToolStripMenuItem, toolStripMenuItem2, firmwareUpdateToolStripMenuItem });
            communicationToolStripMenuItem.Name = "communicationToolStripMenuItem";
            communicationToolStripMenuItem.Size = new Size(106, 20);
            communicationToolStripMenuItem.Text = "Communication";
            communicationToolStripMenuItem.ToolTipText = "Set Communications to Connected Unit ";
            // 
            // baudToolStripMenuItem
            // 
            baudToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { B115ToolStripMenuItem, B57ToolStripMenuItem, B38ToolStripMenuItem, B19ToolStripMenuItem, B96ToolStripMenuItem, B48ToolStripMenuItem, B24ToolStripMenuItem, B12ToolStripMenuItem });
            baudToolStripMenuItem.Name = "baudToolStripMenuItem";
            baudToolStripMenuItem.Size = new Size(195, 22);
            baudToolStripMenuItem.Text = "Laptop Baud Rate";
            // 
            // B115ToolStripMenuItem
            // 
            B115ToolStripMenuItem.Name = "B115ToolStripMenuItem";
            B115ToolStripMenuItem.Size = new Size(110, 22);
            B115ToolStripMenuItem.Text = "115200";
            B115ToolStripMenuItem.Click += B115ToolStripMenuItem_Click;
            // 
            // B57ToolStripMenuItem
            // 
            B57ToolStripMenuItem.Name = "B57ToolStripMenuItem";
            B57ToolStripMenuItem.Size = new Size(110, 22);
            B57ToolStripMenuItem.Text = "57600";
            B57ToolStripMenuItem.Click += B57ToolStripMenuItem_Click;
            // 
            // B38ToolStripMenuItem
            // 
            B38ToolStripMenuItem.Name = "B38ToolStripMenuItem";
            B38ToolStripMenuItem.Size = new Size(110, 22);
            B38ToolStripMenuItem.Text = "38400";
            B38ToolStripMenuItem.Click += B38ToolStripMenuItem_Click;
            // 
            // B19ToolStripMenuItem
            // 
            B19ToolStripMenuItem.Name = "B19ToolStripMenuItem";
            B19ToolStripMenuItem.Size = new Size(110, 22);
            B19ToolStripMenuItem.Text = "19200";
            B19ToolStripMenuItem.Click += B19ToolStripMenuItem_Click;
            // 
            // B96ToolStripMenuItem
            // 
            B96ToolStripMenuItem.Name = "B96ToolStripMenuItem";
            B96ToolStripMenuItem.Size = new Size(110, 22);
            B96ToolStripMenuItem.Text = "9600";
            B96ToolStripMenuItem.Click += B96ToolStripMenuItem_Click;
            // 
            // B48ToolStripMenuItem
            // 
            B48ToolStripMenuItem.Name = "B48ToolStripMenuItem";
            B48ToolStripMenuItem.Size = new Size(110, 22);
            B48ToolStripMenuItem.Text = "4800";
            B48ToolStripMenuItem.Click += B48ToolStripMenuItem_Click;
            // 
            // B24ToolStripMenuItem
            // 
            B24ToolStripMenuItem.Name = "B24ToolStripMenuItem";
            B24ToolStripMenuItem.Size = new Size(110, 22);
            B24ToolStripMenuItem.Text = "2400";
            B24ToolStripMenuItem.Click += B24ToolStripMenuItem_Click;
            // 
            // B12ToolStripMenuItem
            // 
            B12ToolStripMenuItem.Name = "B12ToolStripMenuItem";
            B12ToolStripMenuItem.Size = new Size(110, 22);
            B12ToolStripMenuItem.Text = "1200";
            B12ToolStripMenuItem.Click += B12ToolStripMenuItem_Click;
            // 
            // tCPIPSetupToolStripMenuItem
            // 
            tCPIPSetupToolStripMenuItem.Name = "tCPIPSetupToolStripMenuItem";
            tCPIPSetupToolStripMenuItem.Size = new Size(195, 22);
            tCPIPSetupToolStripMenuItem.Text = "TCP/IP Setup";
            tCPIPSetupToolStripMenuItem.ToolTipText = "Set up to use TCP/IP instead of USB";
            tCPIPSetupToolStripMenuItem.Click += tCPIPSetupToolStripMenuItem_Click;
            // 
            // maintenanceToolStripMenuItem
            // 
            maintenanceToolStripMenuItem.Name = "maintenanceToolStripMenuItem";
            maintenanceToolStripMenuItem.Size = new Size(195, 22);
            maintenanceToolStripMenuItem.Text = "Maintenance";
            maintenanceToolStripMenuItem.ToolTipText = "Special factory maintenance terminal";
            maintenanceToolStripMenuItem.Click += maintenanceToolStripMenuItem_Click;
            // 
            // testToolStripMenuItem
            // 
            testToolStripMenuItem.Name = "testToolStripMenuItem";
            testToolStripMenuItem.Size = new Size(195, 22);
            testToolStripMenuItem.Text = "Test";
            testToolStripMenuItem.Visible = false;
            testToolStripMenuItem.Click += testToolStripMenuItem_Click;
            // 
            // sendToolStripMenuItem
            // 
            sendToolStripMenuItem.Name = "sendToolStripMenuItem";
            sendToolStripMenuItem.Size = new Size(195, 22);
            sendToolStripMenuItem.Text = "Send";
            sendToolStripMenuItem.Visible = false;
            sendToolStripMenuItem.Click += sendToolStripMenuItem_Click;
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new Size(192, 6);
            toolStripMenuItem2.Visible = false;
            // 
            // firmwareUpdateToolStripMenuItem
            // 
            firmwareUpdateToolStripMenuItem.Name = "firmwareUpdateToolStripMenuItem";
            firmwareUpdateToolStripMenuItem.Size = new Size(195, 22);
            firmwareUpdateToolStripMenuItem.Text = "FTDI Chip Programmer";
            firmwareUpdateToolStripMenuItem.Visible = false;
            firmwareUpdateToolStripMenuItem.Click += firmwareUpdateToolStripMenuItem_Click;
            // 
            // configToolStripMenuItem
            // 
            configToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { manageSerialNumbersToolStripMenuItem, toolStripMenuItem1, tempUnitsToolStripMenuItem, toolStripMenuItem3, resetToolStripMenuItem, testSCADATableToolStripMenuItem, testTimingTableToolStripMenuItem, testReturnToAutoToolStripMenuItem, testMoonfaceToolStripMenuItem });
            configToolStripMenuItem.Name = "configToolStripMenuItem";
            configToolStripMenuItem.Size = new Size(93, 20);
            configToolStripMenuItem.Text = "Configuration";
            configToolStripMenuItem.Visible = false;
            // 
            // manageSerialNumbersToolStripMenuItem
            // 
            manageSerialNumbersToolStripMenuItem.Name = "manageSerialNumbersToolStripMenuItem";
            manageSerialNumbersToolStripMenuItem.Size = new Size(175, 22);
            manageSerialNumbersToolStripMenuItem.Text = "VAr-Min Database";
            manageSerialNumbersToolStripMenuItem.ToolTipText = "Manage saved VAr-Min configurations";
            manageSerialNumbersToolStripMenuItem.Click += manageSerialNumbersToolStripMenuItem_Click;
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(172, 6);
            // 
            // tempUnitsToolStripMenuItem
            // 
            tempUnitsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { fahrenheitToolStripMenuItem, centigradeToolStripMenuItem });
            tempUnitsToolStripMenuItem.Name = "tempUnitsToolStripMenuItem";
            tempUnitsToolStripMenuItem.Size = new Size(175, 22);
            tempUnitsToolStripMenuItem.Text = "Temp Units";
            tempUnitsToolStripMenuItem.Visible = false;
            // 
            // fahrenheitToolStripMenuItem
            // 
            fahrenheitToolStripMenuItem.Checked = true;
            fahrenheitToolStripMenuItem.CheckState = CheckState.Checked;
            fahrenheitToolStripMenuItem.Name = "fahrenheitToolStripMenuItem";
            fahrenheitToolStripMenuItem.Size = new Size(132, 22);
            fahrenheitToolStripMenuItem.Text = "Fahrenheit";
            fahrenheitToolStripMenuItem.Click += fahrenheitToolStripMenuItem_Click;
            // 
            // centigradeToolStripMenuItem
            // 
            centigradeToolStripMenuItem.Name = "centigradeToolStripMenuItem";
            centigradeToolStripMenuItem.Size = new Size(132, 22);
            centigradeToolStripMenuItem.Text = "Centigrade";
            centigradeToolStripMenuItem.Click += centigradeToolStripMenuItem_Click;
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new Size(172, 6);
            toolStripMenuItem3.Visible = false;
            // 
            // resetToolStripMenuItem
            // 
            resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            resetToolStripMenuItem.Size = new Size(175, 22);
            resetToolStripMenuItem.Text = "Reset";
            resetToolStripMenuItem.ToolTipText = "Reset connected VAr-Min to factory defaults" + "\r\n" + "Requires that Unit ID == 0";
            resetToolStripMenuItem.Click += resetToolStripMenuItem_Click;
            // 
            // testSCADATableToolStripMenuItem
            // 
            testSCADATableToolStripMenuItem.Name = "testSCADATableToolStripMenuItem";
            testSCADATableToolStripMenuItem.Size = new Size(175, 22);
            testSCADATableToolStripMenuItem.Text = "Test SCADA Table";
            testSCADATableToolStripMenuItem.Visible = false;
            testSCADATableToolStripMenuItem.Click += testSCADATableToolStripMenuItem_Click;
            // 
            // testTimingTableToolStripMenuItem
            // 
            testTimingTableToolStripMenuItem.Name = "testTimingTableToolStripMenuItem";
            testTimingTableToolStripMenuItem.Size = new Size(175, 22);
            testTimingTableToolStripMenuItem.Text = "Test Timing Table";
            testTimingTableToolStripMenuItem.Visible = false;
            testTimingTableToolStripMenuItem.Click += testTimingTableToolStripMenuItem_Click;
            // 
            // testReturnToAutoToolStripMenuItem
            // 
            testReturnToAutoToolStripMenuItem.Name = "testReturnToAutoToolStripMenuItem";
            testReturnToAutoToolStripMenuItem.Size = new Size(175, 22);
            testReturnToAutoToolStripMenuItem.Text = "Test Return to Auto";
            testReturnToAutoToolStripMenuItem.Visible = false;
            testReturnToAutoToolStripMenuItem.Click += testReturnToAutoToolStripMenuItem_Click;
            // 
            // testMoonfaceToolStripMenuItem
            // 
            testMoonfaceToolStripMenuItem.Name = "testMoonfaceToolStripMenuItem";
            testMoonfaceToolStripMenuItem.Size = new Size(175, 22);
            testMoonfaceToolStripMenuItem.Text = "Test Moonface";
            testMoonfaceToolStripMenuItem.Visible = false;
            testMoonfaceToolStripMenuItem.Click += testMoonfaceToolStripMenuItem_Click;
            // 
            // historicalToolStripMenuItem
            // 
            historicalToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { operationsLogToolStripMenuItem, trendingRecordsToolStripMenuItem, toolStripMenuItem4, reportProgramToolStripMenuItem });
            historicalToolStripMenuItem.Name = "historicalToolStripMenuItem";
            historicalToolStripMenuItem.Size = new Size(69, 20);
            historicalToolStripMenuItem.Text = "Historical";
            historicalToolStripMenuItem.ToolTipText = "View VAr-Min Events";
            // 
            // operationsLogToolStripMenuItem
            // 
            operationsLogToolStripMenuItem.Name = "operationsLogToolStripMenuItem";
            operationsLogToolStripMenuItem.Size = new Size(216, 22);
            operationsLogToolStripMenuItem.Text = "Operations Log";
            operationsLogToolStripMenuItem.ToolTipText = "View VAr-Min events";
            operationsLogToolStripMenuItem.Click += operationsLogToolStripMenuItem_Click;
            // 
            // trendingRecordsToolStripMenuItem
            // 
            trendingRecordsToolStripMenuItem.Name = "trendingRecordsToolStripMenuItem";
            trendingRecordsToolStripMenuItem.Size = new Size(216, 22);
            trendingRecordsToolStripMenuItem.Text = "Trending Records";
            trendingRecordsToolStripMenuItem.ToolTipText = "Retreive VAr-Min trending records";
            trendingRecordsToolStripMenuItem.Click += trendingRecordsToolStripMenuItem_Click;
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Size = new Size(213, 6);
            // 
            // reportProgramToolStripMenuItem
            // 
            reportProgramToolStripMenuItem.Name = "reportProgramToolStripMenuItem";
            reportProgramToolStripMenuItem.Size = new Size(216, 22);
            reportProgramToolStripMenuItem.Text = "Generate Report (Trending)";
            reportProgramToolStripMenuItem.ToolTipText = "View VAr-Min trend report / graph";
            reportProgramToolStripMenuItem.Click += reportProgramToolStripMenuItem_Click;
            // 
            // instantaneousToolStripMenuItem
            // 
            instantaneousToolStripMenuItem.Name = "instantaneousToolStripMenuItem";
            instantaneousToolStripMenuItem.Size = new Size(93, 20);
            instantaneousToolStripMenuItem.Text = "Instantaneous";
            instantaneousToolStripMenuItem.ToolTipText = "View Parameters and Control Connected Unit";
            instantaneousToolStripMenuItem.Click += instantaneousToolStripMenuItem_Click;
            // 
            // harmonicsToolStripMenuItem
            // 
            harmonicsToolStripMenuItem.Name = "harmonicsToolStripMenuItem";
            harmonicsToolStripMenuItem.Size = new Size(77, 20);
            harmonicsToolStripMenuItem.Text = "Harmonics";
            harmonicsToolStripMenuItem.ToolTipText = "View Voltage and Current Harmonics";
            harmonicsToolStripMenuItem.Click += harmonicsToolStripMenuItem_Click;
            // 
            // simulatorToolStripMenuItem
            // 
            simulatorToolStripMenuItem.Name = "simulatorToolStripMenuItem";
            simulatorToolStripMenuItem.Size = new Size(70, 20);
            simulatorToolStripMenuItem.Text = "Simulator";
            simulatorToolStripMenuItem.ToolTipText = "Start the VAr-Min Simulator";
            simulatorToolStripMenuItem.Click += simulatorToolStripMenuItem_Click;
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { aboutToolStripMenuItem, fileLocationToolStripMenuItem, saveDatabasesToolStripMenuItem, releaseNotesToolStripMenuItem });
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new Size(44, 20);
            helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new Size(154, 22);
            aboutToolStripMenuItem.Text = "About";
            aboutToolStripMenuItem.Click += aboutToolStripMenuItem_Click;
            // 
            // fileLocationToolStripMenuItem
            // 
            fileLocationToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { appDataToolStripMenuItem, startUpToolStripMenuItem, logFileToolStripMenuItem });
            fileLocationToolStripMenuItem.Name = "fileLocationToolStripMenuItem";
            fileLocationToolStripMenuItem.Size = new Size(154, 22);
            fileLocationToolStripMenuItem.Text = "File Location";
            fileLocationToolStripMenuItem.Click += fileLocationToolStripMenuItem_Click;
            // 
            // appDataToolStripMenuItem
            // 
            appDataToolStripMenuItem.Name = "appDataToolStripMenuItem";
            appDataToolStripMenuItem.Size = new Size(123, 22);
            appDataToolStripMenuItem.Text = "App Data";
            appDataToolStripMenuItem.Click += appDataToolStripMenuItem_Click;
            // 
            // startUpToolStripMenuItem
            // 
            startUpToolStripMenuItem.Name = "startUpToolStripMenuItem";
            startUpToolStripMenuItem.Size = new Size(123, 22);
            startUpToolStripMenuItem.Text = "Start Up";
            startUpToolStripMenuItem.Click += startUpToolStripMenuItem_Click;
            // 
            // logFileToolStripMenuItem
            // 
            logFileToolStripMenuItem.Name = "logFileToolStripMenuItem";
            logFileToolStripMenuItem.Size = new Size(123, 22);
            logFileToolStripMenuItem.Text = "Log File";
            logFileToolStripMenuItem.Click += logFileToolStripMenuItem_Click;
            // 
            // saveDatabasesToolStripMenuItem
            // 
            saveDatabasesToolStripMenuItem.Name = "saveDatabasesToolStripMenuItem";
            saveDatabasesToolStripMenuItem.Size = new Size(154, 22);
            saveDatabasesToolStripMenuItem.Text = "Save Databases";
            saveDatabasesToolStripMenuItem.Click += saveDatabasesToolStripMenuItem_Click;
            // 
            // releaseNotesToolStripMenuItem
            // 
            releaseNotesToolStripMenuItem.Name = "releaseNotesToolStripMenuItem";
            releaseNotesToolStripMenuItem.Size = new Size(154, 22);
            releaseNotesToolStripMenuItem.Text = "Release Notes";
            releaseNotesToolStripMenuItem.Click += releaseNotesToolStripMenuItem_Click;
            // 
            // ssMDI
            // 
            ssMDI.ImageScalingSize = new Size(20, 20);
            ssMDI.Items.AddRange(new ToolStripItem[] { tss0, tss1, tss3, tss2, tss4 });
            ssMDI.Location = new Point(0, 845);
            ssMDI.Name = "ssMDI";
            ssMDI.Size = new Size(1347, 24);
            ssMDI.TabIndex = 3;
            ssMDI.Text = "statusStrip1";
            // 
            // tss0
            // 
            tss0.AutoSize = false;
            tss0.BorderSides = ToolStripStatusLabelBorderSides.All;
            tss0.BorderStyle = Border3DStyle.SunkenInner;
            tss0.Name = "tss0";
            tss0.Size = new Size(250, 19);
            // 
            // tss1
            // 
            tss1.AutoSize = false;
            tss1.BorderSides = ToolStripStatusLabelBorderSides.All;
            tss1.BorderStyle = Border3DStyle.SunkenInner;
            tss1.Name = "tss1";
            tss1.Size = new Size(190, 19);
            // 
            // tss3
            // 
            tss3.AutoSize = false;
            tss3.BorderSides = ToolStripStatusLabelBorderSides.All;
            tss3.BorderStyle = Border3DStyle.SunkenInner;
            tss3.Name = "tss3";
            tss3.Size = new Size(649, 19);
            tss3.Spring = true;
            tss3.Text = "New Unit";
            // 
            // tss2
            // 
            tss2.AutoSize = false;
            tss2.BorderSides = ToolStripStatusLabelBorderSides.All;
            tss2.BorderStyle = Border3DStyle.SunkenInner;
            tss2.Name = "tss2";
            tss2.Size = new Size(200, 19);
            // 
            // tss4
            // 
            tss4.AutoSize = false;
            tss4.Name = "tss4";
            tss4.Size = new Size(43, 19);
            tss4.Text = "0";
            tss4.TextAlign = ContentAlignment.MiddleRight;
            tss4.Visible = false;
            // 
            // tmrRead
            // 
            tmrRead.Interval = 50;
            tmrRead.Tick += tmrRead_Tick;
            // 
            // ttVArMin
            // 
            ttVArMin.AutoPopDelay = 5000;
            ttVArMin.InitialDelay = 500;
            ttVArMin.ReshowDelay = 100;
            ttVArMin.Popup += ttVArMin_Popup;
            // 
            // lblBackDoor
            // 
            lblBackDoor.BackColor = Color.Transparent;
            lblBackDoor.ForeColor = SystemColors.ControlDark;
            lblBackDoor.Location = new Point(10, 30);
            lblBackDoor.Name = "lblBackDoor";
            lblBackDoor.Size = new Size(10, 10);
            lblBackDoor.TabIndex = 5;
            lblBackDoor.MouseDown += lblBackDoor_MouseDown;
            // 
            // mdiVArMin
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1347, 869);
            Controls.Add(lblBackDoor);
            Controls.Add(ssMDI);
            Controls.Add(mnuMDI);
            Icon = (Icon)resources.GetObject("$this.Icon");
            IsMdiContainer = true;
            MainMenuStrip = mnuMDI;
            Name = "mdiVArMin";
            Text = "VAr-Min Companion Software";
            Load += mdiVArMin_Load;
            Resize += mdiVArMin_Resize;
            mnuMDI.ResumeLayout(false);
            mnuMDI.PerformLayout();
            ssMDI.ResumeLayout(false);
            ssMDI.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
