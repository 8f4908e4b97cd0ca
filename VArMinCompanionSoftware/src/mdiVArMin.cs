/*
 * Main window of the application, hosting every other form as a child. The constructor logs the
 * runtime environment, decides once per process whether the extra programming menu entries show,
 * and hooks the DPI services. On load it publishes itself and a status label through global,
 * prepares the databases, connects, and opens the configuration form when parameters can be read.
 * It then runs a 50 ms timer that copies the status texts from global and enables menu items by
 * global.valid_data. Menu handlers persist settings and run link operations inside
 * global.zHoldLink. Before constructing each frmVArMin they set the shared global fields id_xfer,
 * new_config and init_hxID/init_hxRev.
 */
using System;
using VAr_Min_Companion_Software.Infrastructure;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace VAr_Min_Companion_Software
{
    public partial class mdiVArMin : System.Windows.Forms.Form, VAr_Min_Companion_Software.Infrastructure.IDpiAwareLayout
    {
        /// <summary>
        /// Class-wide log4net logger, named by the declaring type found through reflection, so
        /// every entry from this form carries the class name.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Public switch for the 50 ms status timer, so code outside this form can pause and resume
        /// the status mirroring and menu enabling done in tmrRead_Tick.
        /// </summary>
        public void tenab(bool enab)
        {
            this.tmrRead.Enabled = enab;

        }

        public mdiVArMin()
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;


            // Builds one multi-line startup block and logs it with a single Info call, so the
            // whole environment snapshot appears together in the log. Each value is wrapped in
            // braces, matching the format of the other log lines in this class.
            System.String line = "";
            line += "\n------------------------------------------------------------Started Program------------------------------------------------------------\n";
            line += "\tSW Version:{" + global.Version + "},\n";
            line += "\tDate UTC:{" + DateTime.UtcNow.ToString("MM/dd/yyyy") + "},\n";
            line += "\tTime UTC:{" + DateTime.UtcNow.ToString("hh:mm:ss") + "},\n";
            line += "\tOS:{" + Helper.OSFriendlyName() + "},\n";
            line += "\tProcessor Architecture:{" + Helper.ProcessorArchitecure() + "},\n";
            line += "\tApp .NET framework:{" + Helper.NetFrameworkUsing() + "},\n";
            // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, so this reports how the
            // process actually runs rather than what the OS supports.
            line += "\tApp Architecture (run as):{" + (IntPtr.Size == 4 ? "x86" : "x64") + "},\n";
            line += "\tApp run as admin:{" + (Helper.UserIsAdmin() ? "YES" : "NO") + "},\n";
            line += "\t" + Helper.getMonitorInfo() + ",\n";
            line += "\tLocal IP:{" + Helper.getLocalIP() + "},\n";
            // Records only whether the address answers; the result affects nothing else here.
            line += "\tInternet:{" + (Helper.URLExists("http://www.vendor.example") ? "YES" : "NO") + "},\n";
            line += "\tExe Directory:{" + Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "},\n";
            line += "\tDatabase Directory:{" + Application.StartupPath + "},\n";
            line += "\tLog file:{" + Helper.GetLogFileNameAndPath("RollingFileAppender") + "},\n";
            line += "\tLog file size (MB):{" + Helper.GetLogFileSize() + "},\n";
            line += "\tInstalled Language:{" + System.Globalization.CultureInfo.InstalledUICulture.Name + "},\n";
            line += "\tUI Language:{" + System.Globalization.CultureInfo.CurrentUICulture.Name + "},\n";
            line += "\tCurrent Language:{" + System.Globalization.CultureInfo.CurrentCulture.Name + "}\n";
            log.Info(line);

            //
            //   Determine if factory un-hidden stuff should be shwon on menu
            //
            if (!global.checked_for_zalteno_mode)
            {
                // Set before the directory test, so the check runs once per process. Later
                // constructions of this form keep the value decided the first time.
                global.checked_for_zalteno_mode = true;

                // The mode is turned on by the presence of a marker folder beside the executable,
                // not by a setting.
                if (System.IO.Directory.Exists(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\ZaltenoThePowerful"))
                {
                    log.Info("Zalteno Mode enabled");
                    global.zalteno_mode = true;
                }
                else
                {
                    global.zalteno_mode = false;
                }

            }
            // Runs before InitializeComponent, so any message it shows appears before this window
            // has controls.
            Helper.tellUserAboutUpdatedSoftware();

            InitializeComponent();

        //  DPI hardening: let base class understand high-DPI apps (.NET 4.8 / Win Forms)
        try
        {
            // Any exception from DPI configuration is caught and logged as a warning, so a DPI
            // failure never stops the main window from being built.
            DpiService.ConfigureDpi(this, log);
            log.Info("[DPI] mdiVArMin(): DpiService.ConfigureDpi() hooked");
        }
        catch
        {
            log.Warn("[DPI] mdiVArMin(): DpiService.ConfigureDpi() failed");
        }

        // MDI container specific DPI logging/hooks (optional but helpful)
        try
        {
            // Kept in its own method (see SubscribeDpiChanged) so that a missing DpiChanged event
            // fails only that call, and the catch below logs it.
            SubscribeDpiChanged();
            log.Info("[DPI] mdiVArMin(): DpiChanged subscribed");
        }
        catch
        {
            log.Warn("[DPI] mdiVArMin(): DpiChanged subscription failed");
        }

            // Both items are hidden in the designer. This reveals the programming entry and its
            // separator at startup when the mode flag is set; the label's right-click handler
            // reveals the same pair later.
            if (global.zalteno_mode == true)
            {
                this.firmwareUpdateToolStripMenuItem.Visible = true;
                this.toolStripMenuItem2.Visible = true;

            }
        }

        //#################################################################################################
        // like forms.text
        public String vcsText
        {
            get
            {
                // Plain pass-through to Form.Text, so reads and writes go straight to the window
                // title.
                return this.Text;
            }

            set
            {
                this.Text = value;
            }
        }

        void mdiVArMin_Load(object sender, System.EventArgs e)
        {
            // Other code reaches this status label and this form through global, so these
            // assignments must come before the timer starts or any child form opens.
            global.tss3 = this.tss3;
            global.mdv = this;
            // Puts the small label 2 px under the menu strip and 12 px in from the right client
            // edge. Resize and ApplyDpiAwareLayout repeat the same placement to keep it there.
            this.lblBackDoor.Top = 2 + mnuMDI.Height;
            this.lblBackDoor.Left = this.ClientSize.Width - 12;


            String ss0 = Application.ExecutablePath;
            String ss1 = Application.StartupPath;
            String ss2 = Application.CommonAppDataPath;
            // Creation, initialisation, then the upgrade check run in this order, so zUpdateDB
            // works on databases that exist and are open.
            office.zCreateDBs();
            dBase.dbInit(Application.StartupPath);
            //  Quick test to determine if we have older db's
            office.zUpdateDB();

            // Marks the checked baud item from the saved setting before any user interaction.
            this.zCheckBs();
            
            // The two temperature items are kept mutually exclusive: Fahrenheit is simply the
            // inverse of the saved Centigrade flag.
            this.centigradeToolStripMenuItem.Checked = Properties.Settings.Default.Centigrade;
            this.fahrenheitToolStripMenuItem.Checked = !this.centigradeToolStripMenuItem.Checked;


            // A false result from dbInit is treated as a corrupt database. The user may keep the
            // current files under new names; the support message follows either way.
            if (dBase.dbInit(Application.StartupPath) == false)
            {
                log.Error("Database did not initialize properly.  Possibly corrupt file");
                DialogResult x = MessageBox.Show("Do you want to save the database for analysis and build a new one?", "Database is Corrupt", MessageBoxButtons.YesNo);
                if (x == DialogResult.Yes)
                {
                    // Builds a suffix from year, month, day, hour, minute and second, none
                    // zero-padded, with "=" between the date and time parts. Both databases get
                    // the same suffix, so a pair renamed together can be matched later.
                    System.DateTime dd = System.DateTime.Now;
                    String s = "_" + dd.Year.ToString();
                    s += "-" + dd.Month.ToString();
                    s += "-" + dd.Day.ToString();
                    s += "=" + dd.Hour.ToString();
                    s += "-" + dd.Minute.ToString();
                    s += "-" + dd.Second.ToString();
                    String sMin = Application.StartupPath + "\\varmin" + s + ".accdb";
                    String sTrend = Application.StartupPath + "\\vartrend" + s + ".accdb";
                    String s0 = Application.StartupPath + "\\varmin.accdb";
                    String s1 = Application.StartupPath + "\\vartrend.accdb";
                    // Moving the files away leaves no database under the standard names. The next
                    // initialisation therefore starts from new files.
                    File.Move(s0, sMin);
                    File.Move(s1, sTrend);
                    MessageBox.Show("Databases were saved as \n" + sMin + "\n and \n" + sTrend, "Advisory");
                    log.Info("User selected to create a new database file. " + "New files {" + sMin + "},{" + sTrend + "}");
                }


                MessageBox.Show("Please call Zalteno regarding the database - 555-010-0199");
            }

            //   check comm connection
            this.tss0.Text = communicate.zConnect();
            // The configuration form opens automatically only when the connect call reported a
            // unit and the parameter read succeeded. new_config is cleared first, so the form
            // shows data that was read, not defaults.
            if (this.tss0.Text != "No VAr-Min" && global.zReadParms() == true)
            {
                global.new_config = false;
                frmVArMin f = new frmVArMin();
                f.MdiParent = this;
                f.Show();
            }

            //small rev to help users from accidentally popping open or closed the threaded com
            this.tmrRead.Enabled = true;
            // The status timer starts only after the connect attempt, so its first tick already
            // sees the status texts that connect set in global.
            VAr_Min_Companion_Software.comStatus.start();
        }
        //#################################################################################################
        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void maintenanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Logs the menu text itself, so the entry follows any change to the item's caption.
            log.Info("User selected toolstrip item :{" + this.maintenanceToolStripMenuItem.Text + "}");
            frmMaintenance f = new frmMaintenance();
            f.MdiParent = this;
            f.Show();
            f.Top = 0;
            f.Left = 0;
            // The child fills the parent's height less 90 px, leaving room for the menu and status
            // strips.
            f.Height = this.Height - 90;

        }
        /// <summary>
        /// Saves the choice at once, so the unit setting survives a restart. The last three calls
        /// are the same tail every baud handler runs: re-mark the baud item, offer to leave network
        /// mode, then push the baud to an open serial port.
        /// </summary>
        private void fahrenheitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.fahrenheitToolStripMenuItem.Checked = true;
            this.centigradeToolStripMenuItem.Checked = false;
            Properties.Settings.Default.Centigrade = false;
            Properties.Settings.Default.Save();
            zCheckBs();
            askUserIfWantToUseSerialInsteadOfNetwork();
            ftdi.updateBaudWhileOpen();
        }
        /// <summary>
        /// Mirror of the Fahrenheit handler with the flags reversed; it runs the same tail of three
        /// calls.
        /// </summary>
        private void centigradeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.fahrenheitToolStripMenuItem.Checked = false;
            this.centigradeToolStripMenuItem.Checked = true;
            Properties.Settings.Default.Centigrade = true;
            Properties.Settings.Default.Save();
            zCheckBs();
            askUserIfWantToUseSerialInsteadOfNetwork();
            ftdi.updateBaudWhileOpen();
        }
        private void instantaneousToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Instantaneous}");
            // Each click creates a new child, so repeated clicks open several instances.
            frmInstantaneous f = new frmInstantaneous();
            f.MdiParent = this;
            f.Show();
        }
        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears the reset flag, then writes coil 17 as false while polling is held off, so
            // the write does not interleave with the status traffic. The menu item's tooltip
            // states that the unit ID must be 0.
            communicate.control.reset = false;
            global.zHoldLink(() => communicate.zForceCoil(17, false));
        }
        private void operationsLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Historical > Operations Log}");
            frmEvents f = new frmEvents();
            f.MdiParent = this;
            f.Show();
        }
        private void manageSerialNumbersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmDatabase f = new frmDatabase();
            f.MdiParent = this;
            f.Show();
        }
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Fills the combo as "Select Unit", one "unit_id - location" entry per stored unit,
            // then "Cancel". With 3 units the indexes are 0 Select, 1 to 3 units, 4 Cancel.
            this.toolStrip_cboVArMin.Visible = true;
            this.toolStrip_cboVArMin.Items.Clear();
            // The loop below reads the list and count that this call leaves in dBase.varmin and
            // dBase.varminCount.
            dBase.dbGetVArMins(1);
            this.toolStrip_cboVArMin.Items.Add("Select Unit");
            for (int i = 0; i < dBase.varminCount; i++)
            {
                this.toolStrip_cboVArMin.Items.Add(dBase.varmin[i].unit_id.ToString() + " - " + dBase.varmin[i].location);
            }
            this.toolStrip_cboVArMin.Items.Add("Cancel");
            // Selecting index 0 raises SelectedIndexChanged with "Select Unit" as the text. That
            // handler does nothing for this text, so the combo simply shows the prompt.
            this.toolStrip_cboVArMin.SelectedIndex = 0;
        }
        private void toolStrip_cboVArMin_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cancel hides the combo and opens nothing; the items stay until the next Open refills
            // them.
            if (this.toolStrip_cboVArMin.Text == "Cancel")
            {
                this.toolStrip_cboVArMin.Visible = false;
                return;
            }
            if (this.toolStrip_cboVArMin.Text != "Select Unit" && this.toolStrip_cboVArMin.SelectedIndex >= 0)
            {
                // The units follow "Select Unit" while it is in the list (Mono raises no Click for
                // this combo, so it stays) and start at index 0 once the Click handler dropped it.
                dBase.VArMin unit = dBase.varmin[this.toolStrip_cboVArMin.SelectedIndex - this.toolStrip_cboVArMin.Items.IndexOf("Select Unit") - 1];
                // With "Select Unit" still at index 0 and index 2 chosen, the unit index is 2 - 0
                // - 1 = 1. After the Click handler removed the prompt, IndexOf returns -1, so
                // index 2 maps to 2 + 1 - 1 = 2.
                global.id_xfer = unit.unit_id;
                // The window's title and rows follow the stored unit's model; the connected unit's vxID stays.
                global.sxID.version = unit.version;
                // new_config is cleared and id_xfer is set to the stored unit_id before the form
                // is built, so the form loads that saved configuration instead of defaults.
                global.sxID.revCode = unit.rev_code;
                global.new_config = false;
                frmVArMin f = new frmVArMin();
                f.MdiParent = this;
                f.Show();
                this.toolStrip_cboVArMin.Visible = false;
            }
        }

        void readToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The log entry is written before the read starts, so it appears even when the read
            // hangs or fails.
            log.Info("User selected toolstrip item :{Configuration > Read}");
            // Because of the && short-circuit, the second zReadMenu call is a single retry. It
            // runs only when the first returns false, and the error report appears only when both
            // fail. Polling is held off for the read, as the other users of the link do.
            if (global.zHoldLink(() => global.zReadMenu(true) == false && global.zReadMenu(true) == false))
            {
                // Determine user friendly error to show and how to troubleshoot


                String line;
                String logLine;


                line = "";
                logLine = "";

                line += "Failed to read data from device ";

                // The report is built only from what global.connected and global.valid_data hold
                // after the attempts. For the network path it also names the address and port
                // tried.
                if (comm.comm_type == "FTDI")
                {
                    line += "over USB\n\n";

                    line += "Connection: ";
                    if (global.connected == true)
                    {
                        line += "PASSED\n";
                    }
                    else
                    {
                        line += "FAILED\n";
                    }
                }
                else if (comm.comm_type == "TCP")
                {
                    line += "over network\n\nConnection to " + tcp.ipn + ":" + tcp.portn.ToString() + " : ";
                    if (global.connected == true)
                    {
                        line += "PASSED\n";
                    }
                    else
                    {
                        line += "FAILED\n";
                    }

                    // The ping runs only when the network connection failed. IP_Timeout is
                    // multiplied by 1000 before the check, so a setting of 3 becomes 3000.
                    if (global.connected == false)
                    {
                        line += "Ping Response: ";
                        if (Helper.isNetworkingDevicePresent(tcp.ipn, Properties.Settings.Default.IP_Timeout * 1000))
                        {
                            line += "OK\n";
                        }
                        else
                        {
                            line += "FAILED\n";
                        }
                    }


                }



                line += "Response from device: ";
                // A report can show the connection passing while the response fails; that
                // combination selects the troubleshooting hints below.
                if (global.valid_data == true)
                {
                    line += "PASSED\n";
                }
                else
                {
                    line += "FAILED\n";
                }



                if (comm.comm_type == "FTDI")
                {
                    if (global.connected == true)
                    {
                        if (global.valid_data == false)
                        {
                            // On USB, with a connection but no valid response, the hint depends on
                            // the saved baud. Any value other than 115200 names the current
                            // setting; at 115200 the hint turns to power.
                            if (Properties.Settings.Default.LaptopBaud.ToString() != "115200")
                            {
                                line += "\n\nTroubleshooting:\n -Default baud rate under Communication > Laptop Baud Rate should be 115200.  Currently set to " + Properties.Settings.Default.LaptopBaud.ToString();

                            }
                            else
                            {
                                line += "\n\nTroubleshooting:\n -Verify VAr-Min is being powered";
                            }
                        }
                    }
                }


                if (comm.comm_type == "TCP")
                {
                    if (global.connected == true)
                    {
                        if (global.valid_data == false)
                        {
                            // On the network path the only hint given is for a connection that
                            // opened but returned no valid data.
                            line += "\n\nTroubleshooting:\n -If using a Zalteno networking module verify baud rate under webpage configuration serial 1 and VAr-Min front panel SCADA Modbus baud rate match";
                        }
                    }

                }

                // The dialog text and the log line are built separately. The user sees plain
                // pass/fail wording, while the log gets one brace-formatted line that is easy to
                // search.
                Helper.MMessageBox(line, "Communication Error");


                logLine += "Failed to read data from device. Attempts:{3},";



                if (comm.comm_type == "FTDI")
                {
                    logLine += "Type:{Serial},Baudrate:{" + Properties.Settings.Default.LaptopBaud.ToString() + "}";
                }

                if (comm.comm_type == "TCP")
                {
                    logLine += "Type:{TCP},IP:{" + tcp.ipn + "},Port:{" + tcp.portn.ToString() + "},Timeout:{" + Properties.Settings.Default.IP_Timeout.ToString() + "}";
                }

                // Adds the window's device DPI, so read failures can be matched against display
                // scaling in the log.
                logLine += ",DPI:{" + DpiService.SafeDeviceDpi(this) + "}";


                if (global.connected == true)
                {
                    logLine += ",Connection:{PASS}";
                }
                else
                {
                    logLine += ",Connection:{FAIL}";
                }

                if (global.valid_data == true)
                {
                    logLine += ",Responding:{YES}";
                }
                else
                {
                    logLine += ",Responding:{NO}";
                }

                log.Warn(logLine);
            }
        }
        private void B115ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Communication > Laptop Baud Rate > 115200}");
            // Every baud handler stores its value and saves at once, then runs the same three
            // calls: re-mark the items, offer to switch off network mode, and apply the baud to an
            // open serial port.
            Properties.Settings.Default.LaptopBaud = 115200;
            Properties.Settings.Default.Save();
            zCheckBs();
            askUserIfWantToUseSerialInsteadOfNetwork();
            ftdi.updateBaudWhileOpen();
        }
        private void B57ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Communication > Laptop Baud Rate > 57600}");
            Properties.Settings.Default.LaptopBaud = 57600;
            Properties.Settings.Default.Save();
            zCheckBs();
            askUserIfWantToUseSerialInsteadOfNetwork();
            ftdi.updateBaudWhileOpen();
        }
        private void B38ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Communication > Laptop Baud Rate > 38400}");
            Properties.Settings.Default.LaptopBaud = 38400;
            Properties.Settings.Default.Save();
            zCheckBs();
            askUserIfWantToUseSerialInsteadOfNetwork();
            ftdi.updateBaudWhileOpen();
        }
        private void B19ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Communication > Laptop Baud Rate > 19200}");
            Properties.Settings.Default.LaptopBaud = 19200;
            Properties.Settings.Default.Save();
            zCheckBs();
            askUserIfWantToUseSerialInsteadOfNetwork();
            ftdi.updateBaudWhileOpen();
        }
        private void B96ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Communication > Laptop Baud Rate > 9600}");
            Properties.Settings.Default.LaptopBaud = 9600;
            Properties.Settings.Default.Save();
            zCheckBs();
            askUserIfWantToUseSerialInsteadOfNetwork();
            ftdi.updateBaudWhileOpen();
        }
        private void B48ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Communication > Laptop Baud Rate > 4800}");
            Properties.Settings.Default.LaptopBaud = 4800;
            Properties.Settings.Default.Save();
            zCheckBs();
            askUserIfWantToUseSerialInsteadOfNetwork();
            ftdi.updateBaudWhileOpen();
        }
        private void B24ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Communication > Laptop Baud Rate > 2400}");
            Properties.Settings.Default.LaptopBaud = 2400;
            Properties.Settings.Default.Save();
            zCheckBs();
            askUserIfWantToUseSerialInsteadOfNetwork();
            ftdi.updateBaudWhileOpen();
        }
        private void B12ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Communication > Laptop Baud Rate > 1200}");
            Properties.Settings.Default.LaptopBaud = 1200;
            Properties.Settings.Default.Save();
            zCheckBs();
            askUserIfWantToUseSerialInsteadOfNetwork();
            ftdi.updateBaudWhileOpen();
        }


        void askUserIfWantToUseSerialInsteadOfNetwork()
        {
            bool userSelectedOK = false;

            // The question is asked only when the saved settings say to connect over the network.
            // In USB mode the method returns without logging anything.
            if (Properties.Settings.Default.UseTCP == true)
            {


                //  Ask user if they want to switch to serial
                String question = "You currently are configured to connect to a VAr-Min over the network.  Would you like to connect over USB instead?\r\n";

                if (Helper.messageBoxSpecial("Connection Configuration", question, "Yes", "No") == true)
                {
                    // The switch is saved before reconnecting, so zConnect already sees USB mode.
                    Properties.Settings.Default.UseTCP = false;
                    Properties.Settings.Default.Save();

                    //  Close any open networking sockets
                    if (global.connected == true)
                    {
                        // The reconnect runs only when a link is up; with no connection, the saved
                        // setting takes effect on the next connect.
                        communicate.zConnect();
                    }

                    userSelectedOK = true;
                }


                // Logs the answer after the question, whether or not the user switched.
                log.Info("Asked user if they want to switch from Network comms to USB comms." + " User choice:{" + ((userSelectedOK == true) ? "YES" : "NO") + "}");

            }
        }
        void zCheckBs()
        {
            // All eight items are cleared first, so exactly one stays checked when the saved baud
            // is in the list. A value outside the eight leaves none checked.
            this.B115ToolStripMenuItem.Checked = false;
            this.B57ToolStripMenuItem.Checked = false;
            this.B38ToolStripMenuItem.Checked = false;
            this.B19ToolStripMenuItem.Checked = false;
            this.B96ToolStripMenuItem.Checked = false;
            this.B48ToolStripMenuItem.Checked = false;
            this.B24ToolStripMenuItem.Checked = false;
            this.B12ToolStripMenuItem.Checked = false;

            switch (Properties.Settings.Default.LaptopBaud)
            {
                case 115200:
                    this.B115ToolStripMenuItem.Checked = true;
                    break;
                case 57600:
                    this.B57ToolStripMenuItem.Checked = true;
                    break;
                case 38400:
                    this.B38ToolStripMenuItem.Checked = true;
                    break;
                case 19200:
                    this.B19ToolStripMenuItem.Checked = true;
                    break;
                case 9600:
                    this.B96ToolStripMenuItem.Checked = true;
                    break;
                case 4800:
                    this.B48ToolStripMenuItem.Checked = true;
                    break;
                case 2400:
                    this.B24ToolStripMenuItem.Checked = true;
                    break;
                case 1200:
                    this.B12ToolStripMenuItem.Checked = true;
                    break;
            }
        }
        private void simulatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click opens another simulator child, placed at the top-left of the client area.
            frmSimulator f = new frmSimulator();
            f.MdiParent = this;
            f.Show();
            f.Left = 0;
            f.Top = 0;

        }
        private void trendingRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Historical > Trending Records}");
            // Each click opens another history child; the timer disables this item while
            // global.valid_data is false.
            frmHistory f = new frmHistory();
            f.MdiParent = this;
            f.Show();

        }
        private void fileLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private void reportProgramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Historical > Generate Report (Trending)}");
            frmReport f = new frmReport();
            f.MdiParent = this;
            f.Show();
        }
        private void tmrRead_Tick(object sender, EventArgs e)
        {
            // While bootForm is set, the tick does nothing at all. The status labels and menu
            // states then stay as they were until the flag is cleared.
            if (global.bootForm == false)
            {
                // Status texts are written into global and only copied to the labels here. Code
                // that updates them does not touch the controls.
                this.tss0.Text = global.tss0;
                this.tss1.Text = global.tss1;
                this.tss2.Text = global.tss2;
         
                // formStart is a one-shot request: clearing it first means a single tick handles
                // it. The tick closes every child whose title contains "Connected", then opens a
                // new configuration form with id_xfer 0 at the top-left.
                if (global.formStart == true)
                {
                    global.formStart = false;
                    // when first starting for some reason not refreshing all tabs breaks measured values in simulator!
                    // this was refreshing only first tab before so instantaneous form didn't not update!
                    foreach (var form in this.MdiChildren)
                    {
                        if (form.Text.Contains("Connected"))
                            form.Close();
                    }


                    global.id_xfer = 0;
                    global.new_config = false;
                    frmVArMin f = new frmVArMin();
                    f.MdiParent = this;
                    f.Show();
                    f.Top = 0;
                    f.Left = 0;


                }
                // With no valid data from the unit, the instantaneous view stays usable only while
                // the simulator runs. Reset, trending and harmonics are disabled.
                if (global.valid_data == false)
                {
                    if (sim.simActive == true)
                        this.instantaneousToolStripMenuItem.Enabled = true;
                    else
                        this.instantaneousToolStripMenuItem.Enabled = false;
                    this.resetToolStripMenuItem.Enabled = false;
                    this.trendingRecordsToolStripMenuItem.Enabled = false;
                    this.harmonicsToolStripMenuItem.Enabled = false;
                }
                else
                {
                    this.instantaneousToolStripMenuItem.Enabled = true;
                    this.resetToolStripMenuItem.Enabled = true;
                    this.trendingRecordsToolStripMenuItem.Enabled = true;
                    this.harmonicsToolStripMenuItem.Enabled = true;
                    // With valid data, harmonics is enabled, and whether it shows at all depends
                    // on global.fallbackOK(), checked again on every tick.
                    this.harmonicsToolStripMenuItem.Visible = global.fallbackOK();
                }
            }
        }
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Help > About}");
            // The version shown comes from global.Version, not from AssemblyVersion below.
            MessageBox.Show("Software Version " + global.Version + "\nZalteno Systems, Inc.", "VAr-Min SR12");
        }
        public System.Version AssemblyVersion
        {
            get
            {
                try
                {
                        // CurrentDeployment throws when the application was not deployed through
                        // ClickOnce. The catch then returns the executing assembly's own version,
                        // so a local build still reports a version.
                        return (System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion);
                }
                catch
                {
                    return(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version);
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
            // Closing the MDI parent also closes every child form it holds.
            this.Close();
        }
        private void toolStrip_cboVArMin_Click(object sender, EventArgs e)
        {
            // Existing comment below covers the shift; this handler has no other effect.
            if (this.toolStrip_cboVArMin.Items.IndexOf("Select Unit") == 0)
            {
                // Removing "Select Unit" from index 0 shifts every unit entry down by one. After
                // this first click, combo index i is position i in dBase.varmin, and "Cancel"
                // (added by Open) sits at index varminCount. The IndexOf check makes the shift
                // happen only once per fill.
                this.toolStrip_cboVArMin.Items.RemoveAt(0);
            }
        }

        private void excelToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Reached only through the Excel item, which the designer hides; it writes to a fixed
            // path.
            office.zExcel(@"c:\localdb\exceltest.xlsx");
        }

        private void sendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The status timer is stopped for the whole transfer and restarted at the end of the
            // method on every path through it.
            this.tmrRead.Enabled = false;
            global.inputAnswer = "";
            frmInput f = new frmInput();
            f.MdiParent = this;
            f.Text = "Enter Version";
            f.Show();
            // frmInput is shown non-modally, so this loop pumps messages until that form writes a
            // non-empty answer into global.inputAnswer. The answer was cleared just before, so a
            // stale value cannot end the wait early.
            while (global.inputAnswer == "")
            {
                Application.DoEvents();
            }

            if (global.inputAnswer != "Nothing")
            {
                int nn = 0;
                try
                {
                    // Text that is not a number becomes 0, which falls outside the accepted range
                    // below, so nothing is sent.
                    nn = System.Convert.ToInt32(global.inputAnswer);
                }
                catch
                {
                    nn = 0;
                }


                // Only values strictly between 840 and 900 start the transfer. For example, 841
                // proceeds and 900 does not.
                if (nn > 840 && nn < 900)
                {
                    this.tss4.Visible = true;
                    bool sent = true;
                    // Sends blocks 0 through 495 in order, showing the current block number in the
                    // hidden status label. A failed block is retried twice, 100 ms apart. A block
                    // that fails three times ends the transfer with a message and leaves sent
                    // false.
                    for (int i = 0; i < 496; i++)
                    {
                        this.tss4.Text = i.ToString();
                        Application.DoEvents();
                        if (communicate.zWriteBootBlock(i, false) == false)
                        {
                            modbus.zDelay(100);
                            if (communicate.zWriteBootBlock(i, false) == true)
                            {
                                continue;
                            }
                            else
                            {
                                modbus.zDelay(100);
                                if (communicate.zWriteBootBlock(i, false) == true)
                                {
                                    continue;
                                }
                                else
                                {
                                    MessageBox.Show("failed at block " + i.ToString());
                                    sent = false;
                                    break;
                                }
                            }
                        }
                        // The beep and 100 ms pause follow only blocks that succeeded on the first
                        // try; a retry that succeeds continues straight to the next block. With no
                        // retries, these pauses alone add about 496 × 100 ms, close to 50 s.
                        Console.Beep();
                        modbus.zDelay(100);
                    }
                    if (sent)
                    {
                        // Runs only after all 496 blocks went through. It sets clrLO and writes
                        // coil 18 as false, then reports completion.
                        communicate.control.clrLO = true;
                        communicate.zForceCoil(18, false);
                        MessageBox.Show("Done");
                    }
                }
            }
            else
            {
                MessageBox.Show("Invalid Version");
            }
            this.tss4.Visible = false;
            this.tmrRead.Enabled = true;
        }
        //#################################################################################################
        private void vT2ShowDisabledToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        //#################################################################################################
        private void vArMinVX1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        //#################################################################################################
        private void vArMinVT2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Presets for a new configuration: the init values and new_config true are read from
            // global, and id_xfer -1 marks no stored unit. Unlike the phase handlers, this one
            // leaves communicate.binary.threePh at whatever it was before.
            global.init_hxID = 8.53;
            global.init_hxRev = "2";
            global.new_config = true;
            global.id_xfer = -1;
            frmVArMin f = new frmVArMin();
            f.MdiParent = this;
            f.Show();

        }
        //#################################################################################################
        private void tCPIPSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Communication > TCP/IP Setup}");
            // Each click opens another TCP setup child.
            frmTCP f = new frmTCP();
            f.MdiParent = this;
            f.Show();
        }
        private void vArMinDT1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void saveDatabasesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //  Save Settings file to the user application data  directory
            log.Info("User selected toolstrip item :{Help > Save Databases}");
            // The copies go into a folder under the user's Documents folder, created if missing,
            // so a user can reach them without the program folder.
            String target = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\VAr-Min Companion Software";
            String source = Application.StartupPath;

            if (!System.IO.Directory.Exists(target))
            {
                System.IO.Directory.CreateDirectory(target);
            }
            // If either file already exists, the user must confirm, and both files are then
            // overwritten together. Answering No copies nothing.
            if (File.Exists(target + "\\varmin.accdb") | File.Exists(target + "\\vartrend.accdb"))
            {
                if (MessageBox.Show("Database File(s) exist.  Do you want to overwrite them?", "Copy Database", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    File.Copy(source + "\\varmin.accdb", target + "\\varmin.accdb", true);
                    File.Copy(source + "\\vartrend.accdb", target + "\\vartrend.accdb", true);
                }
            }
            else
            {
                // Reached only when neither target file exists, so a copy without overwrite cannot
                // hit an existing file from this check.
                File.Copy(source + "\\varmin.accdb", target + "\\varmin.accdb");
                File.Copy(source + "\\vartrend.accdb", target + "\\vartrend.accdb");

            }
        }

        private void testSCADATableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String s = "Table SCADA does not exist";
            // These four hidden test items each show one message from a single table or field
            // existence check on the configuration database.
            if (dBase.dbVArMinTableExist(false, "SCADA") == true)
            {
                s = "Table SCADA Exists";
            }
            MessageBox.Show(s);
        }

        private void testTimingTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String s = "Table Timing does not exist";
            if (dBase.dbVArMinTableExist(false, "Timing") == true)
            {
                s = "Table Timing Exists";
            }
            MessageBox.Show(s);
        }

        private void testReturnToAutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String s = "Field Return_Auto does not exist";
            // Field checks name both the table and the field; both test fields here are looked up
            // in the Timing table.
            if (dBase.dbVArMinFieldExist(false, "Timing", "return_auto") == true)
            {
                s = "Field Return_Auto Exists";
            }
            MessageBox.Show(s);
        }

        private void testMoonfaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String s = "Field Moonface does not exist";
            if (dBase.dbVArMinFieldExist(false, "Timing", "moonface") == true)
            {
                s = "Field Moonface Exists";
            }
            MessageBox.Show(s);
        }

        private void appDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String s = Application.UserAppDataPath;
            int i = s.IndexOf("AppData");
            // Builds the VirtualStore folder under the user profile, where Windows redirects
            // writes that a non-elevated process makes into Program Files (x86). The profile root
            // is the part of UserAppDataPath before "AppData". Where that path has no "AppData"
            // (not Windows), the application data folder itself is shown.
            if (i >= 0)
            {
                s = s.Substring(0, i) + "\\Appdata\\Local\\VirtualStore\\Program Files (x86)\\VAr-Min Companion Software";
            }
            if (MessageBox.Show(s + "\n\n     Open this folder?", "Application Path", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Opening goes through openFolder, so a failure shows a message instead of
                // throwing out of the menu handler.
                openFolder(s, "Application Path");
            }
        }

        private void startUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String s = Application.StartupPath;
            if (MessageBox.Show(s + "\n\n     Open this folder?", "Startup Path", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                openFolder(s, "Startup Path");
            }
        }

        // Opens a folder with the desktop's file browser. Where there is none (or it fails), the
        // user is told so instead of the exception leaving the menu handler.
        private void openFolder(string path, string title)
        {
            try
            {
                // Passing a folder path to Process.Start opens it with the shell's default handler
                // for folders.
                System.Diagnostics.Process.Start(path);
            }
            catch (Exception ex)
            {
                log.Error("Could not open folder {" + path + "}: " + ex.Message);
                MessageBox.Show("Could not open the folder\n" + path + "\n\n" + ex.Message, title);
            }
        }

        private void releaseNotesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Help > Release Notes}");
            // Each click opens another release notes child.
            frmReleaseNotes f = new frmReleaseNotes();
            f.MdiParent = this;
            f.Show();
        }

        private void singlePhaseVer819BelowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The four phase handlers differ only in the init_hxID/init_hxRev pair and the threePh
            // flag. Each sets new_config true and id_xfer -1 before constructing the form.
            global.init_hxID = 8.16;
            global.init_hxRev = "0";
            communicate.binary.threePh = false;
            global.new_config = true;
            global.id_xfer = -1;
            frmVArMin f = new frmVArMin();
            f.MdiParent = this;
            f.Show();
        }

        private void singlePhaseVer820AboveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            global.init_hxID = 9.06;
            global.init_hxRev = "0";
            communicate.binary.threePh = false;
            global.new_config = true;
            global.id_xfer = -1;
            frmVArMin f = new frmVArMin();
            f.MdiParent = this;
            f.Show();
        }

        private void threePhaseToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            global.init_hxID = 8.41;
            global.init_hxRev = "0";
            global.new_config = true;
            // Three-phase presets set communicate.binary.threePh true; the single-phase presets
            // set it false.
            communicate.binary.threePh = true;
            global.id_xfer = -1;
            frmVArMin f = new frmVArMin();
            f.MdiParent = this;
            f.Show();
        }

        private void singlePhaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            global.init_hxID = 9.06;
            global.init_hxRev = "4";
            communicate.binary.threePh = false;
            global.new_config = true;
            global.id_xfer = -1;
            frmVArMin f = new frmVArMin();
            f.MdiParent = this;
            f.Show();
        }

        private void threePhaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            global.init_hxID = 8.41;
            global.init_hxRev = "4";
            communicate.binary.threePh = true;
            global.new_config = true;
            global.id_xfer = -1;
            frmVArMin f = new frmVArMin();
            f.MdiParent = this;
            f.Show();
        }

        private void ttVArMin_Popup(object sender, PopupEventArgs e)
        {
            // On every popup the tooltip is deactivated, pending messages are pumped, then it is
            // activated again, all before the tip is shown.
            ttVArMin.Active = false;
            Application.DoEvents();
            ttVArMin.Active = true;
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
            // This visible "New" item opens a separate form for choosing a new configuration,
            // while the hidden "New" submenu holds the preset handlers above.
            frmNewConfig f = new frmNewConfig();
            f.MdiParent = this;
            f.Show();
        }

        private void databaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Configuration > Database}");
            // Same form as the hidden database item in the second Configuration menu; this is the
            // visible entry to it.
            frmDatabase f = new frmDatabase();
            f.MdiParent = this;
            f.Show();
        }

        private void resetToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Configuration > Reset}");
            // Same reset as the hidden menu's handler, with a log entry added.
            communicate.control.reset = false;
            global.zHoldLink(() => communicate.zForceCoil(17, false));
        }

        private void firmwareUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Setting bootForm stops the timer tick from updating anything. The two loops then
            // spin, without pumping messages, until communication is no longer busy and the serial
            // link reports inactive. Nothing in this method sets bootForm back to false.
            global.bootForm = true;
            while (global.comBusy == true)
            {
            }
            ftdi.zClose();
            while (ftdi.zActive() == true)
            {
            }

            // The programmer child is placed at the top, 30 px in from the parent's right edge.
            Form f = new frmFTDI();
            f.MdiParent = this;
            f.Show();
            f.Left = this.Width - f.Width - 30;
            f.Top = 0;
        }

        private void mdiVArMin_Resize(object sender, EventArgs e)
        {
            // Same placement as in Load, so the label follows the right edge whenever the window
            // is resized.
            this.lblBackDoor.Top = 2 + mnuMDI.Height;
            this.lblBackDoor.Left = this.ClientSize.Width - 12;
        }


        /// <summary>
        /// Implementation of IDpiAwareLayout: it re-runs the label placement after DPI-driven
        /// layout changes. Any exception is logged as a warning and not rethrown.
        /// </summary>
        public void ApplyDpiAwareLayout()
        {
            try
            {
                this.lblBackDoor.Top = 2 + mnuMDI.Height;
                this.lblBackDoor.Left = this.ClientSize.Width - 12;

                log.Info(string.Format(
                    "[DPI] ApplyDpiAwareLayout(): mdiVArMin MenuH={0}, ClientW={1}",
                    mnuMDI.Height,
                    this.ClientSize.Width));
            }
            catch (Exception ex)
            {
                log.Warn("[DPI] ApplyDpiAwareLayout() failed in mdiVArMin: " + ex.Message);
            }
        }

        private void lblBackDoor_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a right button press reveals the programming item and its separator. Nothing is
            // saved, so they are hidden again at the next start unless the constructor's mode flag
            // shows them.
            if (e.Button == MouseButtons.Right)
            {
                log.Info("User selected FTDI Programming enable item");
                this.firmwareUpdateToolStripMenuItem.Visible = true;
                this.toolStripMenuItem2.Visible = true;
                MessageBox.Show("FTDI Programming Enabled");
            }
        }

        //#################################################################################################
        private void harmonicsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Harmonics}");
            // Placed at the top, 30 px in from the parent's right edge, like the programmer form.
            Form f = new frmHarmonics();
            f.MdiParent = this;
            f.Show();
            f.Left = this.Width - f.Width - 30;
            f.Top = 0;


        }

        //#################################################################################################
        private void logFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Help > File Location > Log File}");
            // The dialog shows the full log file name, but the folder opened is the log file's
            // directory from GetLogFilePath.
            string fileName = Helper.GetLogFileNameAndPath("RollingFileAppender");
            string path = Helper.GetLogFilePath("RollingFileAppender");
            if (MessageBox.Show(fileName + "\n\n     Open this folder?", "Log Path", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                openFolder(path, "Log Path");
            }
        }





        private void saveSupportFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            log.Info("User selected toolstrip item :{Help > Save Support File}");

            // Default filename with timestamp
            string defaultFile = "VAr-Min_Support_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".zip";

            // The using block disposes the dialog on every path, including the early return on
            // cancel.
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = "Save Support File";
                dialog.Filter = "ZIP Files (*.zip)|*.zip";
                dialog.FileName = defaultFile;
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                dialog.OverwritePrompt = true;

                // Passing this window as owner keeps the dialog in front of the main form.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    log.Info("User cancelled Save Support File dialog");
                    return;
                }

                string outputPath = dialog.FileName;

                try
                {
                    // Any exception from building the zip is caught and shown, so a failed support
                    // file does not end the program.
                    SupportZipHelpers.WriteSupportZip(outputPath);

                    log.Info("Support file created at {" + outputPath + "}");
                    MessageBox.Show("Support file created:\n" + outputPath,
                                    "Support File Created",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    log.Error("Error creating support file: " + ex.Message);
                    MessageBox.Show("Error creating support file:\n" + ex.Message,
                                    "Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }
        }
        // A method of its own: where the runtime has no Form.DpiChanged, only this call fails
        // (and the constructor logs it), not the constructor.
        private void SubscribeDpiChanged()
        {
            // This subscription runs inside the constructor's try block, so a failure here is
            // logged there.
            this.DpiChanged += mdiVArMin_DpiChanged;
        }

        private void mdiVArMin_DpiChanged(object sender, DpiChangedEventArgs e)
        {
            // Minimal: just log that DPI changed.
            try
            {
                // Logs the old and new device DPI on each change. The handler only logs, and any
                // exception from logging is swallowed.
                log.Info(string.Format(
                    "[DPI] mdiVArMin_DpiChanged(): old={0}, new={1}",
                    e.DeviceDpiOld,
                    e.DeviceDpiNew));
            }
            catch
            {
                // no-op
            }
        }

    }
}
