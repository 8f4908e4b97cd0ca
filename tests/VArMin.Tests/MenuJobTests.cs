/*
 * Drives the program's forms directly and through reflection on private members, then checks the
 * static state (global, communicate, sim, Settings.Default) that each action changes. The
 * collection attribute keeps these tests from running in parallel with the others in "Program",
 * since they all share that state. Tests that change shared values put them back in finally
 * blocks.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VAr_Min_Companion_Software;
using Xunit;

namespace VArMin.Tests
{
    /// <summary>
    /// Menu jobs of mdiVArMin: Configuration > New (frmNewConfig), Communication > TCP/IP Setup
    /// (frmTCP) and the Simulator's control algorithm.
    /// </summary>
    [Collection("Program")]
    public class MenuJobTests
    {
        [Fact]
        public void NewConfigChoiceOpensNewConfigurationWithPreset()
        {
            // The using block disposes the main window after its child forms are closed below.
            using (var mdi = new mdiVArMin())
            {
                // The main window shown without its start-up (databases, link, polling).
                mdi.Load -= (System.EventHandler)System.Delegate.CreateDelegate(typeof(System.EventHandler), mdi, "mdiVArMin_Load");
                // The removal works because a newly created delegate with the same target and
                // method counts as equal to the subscribed one, so Show runs without the Load
                // handler.
                mdi.Show();
                // Both values are set to the opposite of what the assertions expect, so passing
                // proves the OK click wrote them.
                communicate.binary.threePh = false;
                global.id_xfer = 0;
                var f = new frmNewConfig();
                f.MdiParent = mdi;
                f.Show();
                // Controls["name"] finds only direct children of the form, so lstConfig and butOK
                // must sit on the form itself.
                var list = (ListBox)f.Controls["lstConfig"];
                list.SelectedIndex = list.Items.IndexOf("VAr-Min DT1 - Three Phase");
                ((Button)f.Controls["butOK"]).PerformClick();

                Assert.Equal(8.41, global.init_hxID);
                Assert.Equal("4", global.init_hxRev);
                Assert.True(communicate.binary.threePh);
                Assert.True(global.new_config);
                // id_xfer goes from the 0 set above to -1.
                Assert.Equal(-1, global.id_xfer);
                // OK must both open the configuration window and close the chooser.
                Assert.Contains(mdi.MdiChildren, c => c is frmVArMin);
                Assert.DoesNotContain(mdi.MdiChildren, c => c is frmNewConfig);
                // DoEvents lets the queued close messages be handled before the using block
                // disposes the parent.
                foreach (Form child in mdi.MdiChildren) child.Close();
                Application.DoEvents();
            }
        }

        [Fact]
        public void TcpSetupRefusesBadPortAndSavesValidSettingsForNextConnect()
        {
            // Settings.Default is shared and persisted, so the four values are captured here and
            // saved back in finally.
            var s = VAr_Min_Companion_Software.Properties.Settings.Default;
            bool useTcp = s.UseTCP;
            string ip = s.IP_Addr;
            int port = s.IP_Port, timeout = s.IP_Timeout;
            try
            {
                var f = new frmTCP();
                f.Show();
                f.Controls["txtIP"].Text = "127.0.0.1";
                // 70000 is above 65535, the largest TCP port, so the save must refuse it.
                f.Controls["txtPort"].Text = "70000";
                ((Button)f.Controls["butSave"]).PerformClick();
                // A refused save leaves the stored port unchanged, keeps the form open and names
                // the bad value in lblMessage.
                Assert.Equal(port, s.IP_Port);
                Assert.False(f.IsDisposed);
                Assert.Contains("70000", f.Controls["lblMessage"].Text);

                // Same form, now with a valid port, a 1-second timeout and TCP enabled.
                f.Controls["txtPort"].Text = "4123";
                ((NumericUpDown)f.Controls["nudTimeout"]).Value = 1;
                ((CheckBox)f.Controls["chkUseTCP"]).Checked = true;
                ((Button)f.Controls["butSave"]).PerformClick();
                // Only a successful save closes the form.
                Assert.True(f.IsDisposed);
                Assert.Equal("127.0.0.1", s.IP_Addr);
                Assert.Equal(4123, s.IP_Port);
                Assert.True(s.UseTCP);

                // Nothing listens there: the connect fails, but it was tried with the saved values.
                tcp.zOpen();
                Assert.Equal(4123, tcp.portn);
                // The 1-second timeout reaches the connection as 1000, in milliseconds.
                Assert.Equal(1000, tcp.waitn);
            }
            finally
            {
                s.UseTCP = useTcp;
                s.IP_Addr = ip;
                s.IP_Port = port;
                s.IP_Timeout = timeout;
                // Saving persists the restored values, so no other test or run sees the test's
                // port.
                s.Save();
            }
        }

        [Fact]
        public void SimulatorAlgorithmClosesBankAfterDelayWhenKVArCrossesCloseLimit()
        {
            // Resets the simulator's operation state before the test and again in finally.
            sim.zInitOperation();
            var f = new frmSimulator();
            try
            {
                // zAlgorithm is private and has no parameters, so it is invoked with null
                // arguments.
                MethodInfo step = typeof(frmSimulator).GetMethod("zAlgorithm", BindingFlags.NonPublic | BindingFlags.Instance);
                sim.relaying = 0;
                sim.kVArClose = 400;
                sim.operation.delay_close = 3;
                // kVAr control with no extra condition. The close limit of 400 and delay of 3 are
                // set above, and the bank starts open with nothing pending.
                sim.zBuildAlgorithm(sim.CTL_KVAR, sim.WTH_NONE);
                sim.capSwitch = sim.OPEN;
                sim.control.pending_flag = 0;
                sim.timer[sim.T_OP_DELAY] = 0;
                sim.switchDrive = sim.DRIVE_OFF;

                // 390 is below the 400 close limit, so no operation is pending.
                sim.kVAr = 390;
                step.Invoke(f, null);
                Assert.Equal(0, sim.control.pending_flag);

                // 410 crosses the limit and starts a pending close.
                sim.kVAr = 410;
                step.Invoke(f, null);
                Assert.Equal(1, sim.control.pending_flag);
                // With delay_close 3, two timer ticks leave the drive off and the third starts it
                // closing.
                for (int i = 0; i < 2; i++) sim.zTimeOut();
                Assert.Equal(sim.DRIVE_OFF, sim.switchDrive);
                sim.zTimeOut();
                Assert.Equal(sim.DRIVE_CLOSE, sim.switchDrive);

                // Bank kVAr box and corrected voltage: slider 300 is 124.85 V, plus dV while closed.
                ((NumericUpDown)f.Controls.Find("nud_dV", true)[0]).Value = 3;
                ((ComboBox)f.Controls.Find("cboBank", true)[0]).SelectedItem = "900";
                ((RadioButton)f.Controls.Find("rbClosed", true)[0]).Checked = true;
                Assert.Equal(900, sim.capVal);
                // 124.85 + 3 = 127.85 V, so bank kVAr = 900 × (127.85/120)² ≈ 1021.6.
                Assert.Equal(900 * System.Math.Pow(127.85 / 120, 2), sim.kVAr_cap, 3);
                Assert.Equal(127.85, sim.vCorrected, 3);
                ((RadioButton)f.Controls.Find("rbOpen", true)[0]).Checked = true;
                // Opening the bank drops dV, and the voltage goes back to the slider value.
                Assert.Equal(124.85, sim.vCorrected, 3);
            }
            finally
            {
                f.Dispose();
                sim.simActive = false;
                sim.zInitOperation();
            }
        }

        [Fact]
        public void SimulatorShowsLeadingAngleAndKeepsPowerOnScreenOnKnobTurn()
        {
            var f = new frmSimulator();
            try
            {
                ((VScrollBar)f.Controls.Find("vscPF", true)[0]).Value = 108;   // 0.92 leading
                // Setting Value in code does not raise Scroll, so the handler is called directly
                // with the form as sender.
                typeof(frmSimulator).GetMethod("vscPF_Scroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, null });
                // acos(0.92) ≈ 23.07°, and a leading angle comes out negative.
                Assert.Equal(-23.07, sim.angle, 2);

                typeof(frmSimulator).GetMethod("zTwiddle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { 1 });
                // The private disp field is boxed, so it is compared to the int 99.
                Assert.Equal(99, typeof(frmSimulator).GetField("disp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));   // PWR_ON
            }
            finally
            {
                f.Dispose();
                sim.simActive = false;
            }
        }

        [Fact]
        public void FtdiWriteGivesUpWhenTheCableComesBackElsewhere()
        {
            const BindingFlags any = BindingFlags.NonPublic | BindingFlags.Instance;
            var f = new frmFTDI();
            var answers = new Answers();
            try
            {
                // Fills the private ft_device_list with the attached devices.
                typeof(frmFTDI).GetMethod("zUpdateDevices", any).Invoke(f, null);
                var list = (FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE[])typeof(frmFTDI).GetField("ft_device_list", any).GetValue(f);
                // The stored location no longer matches the device, so the flash's search for it
                // should fail.
                list[0].LocId += 1;                               // it re-enumerates at another location
                frmFTDI.devToProg.device_type = frmFTDI.devToProg.device_t.VArMin_VX1;
                // Index 0 is passed as a uint to match the method's parameter.
                Assert.False((bool)typeof(frmFTDI).GetMethod("flashFTDIDevice", any).Invoke(f, new object[] { 0u }));
                // The last text captured by answers carries the failure status.
                Assert.Equal(": FT_DEVICE_NOT_FOUND", answers.Texts.Last());
            }
            finally
            {
                answers.Dispose();
                f.Dispose();
            }
        }

        [Fact]
        public void SimulatorOverrideCodeKeepsAlgorithmControlAndWrappedLogShowsNewestEvent()
        {
            const BindingFlags any = BindingFlags.NonPublic | BindingFlags.Instance;
            var f = new frmSimulator();
            // Reflection handles for the private screen state, the button handler and the LCD line
            // buffer.
            FieldInfo disp = typeof(frmSimulator).GetField("disp", any), modval = typeof(frmSimulator).GetField("modval", any);
            MethodInfo press = typeof(frmSimulator).GetMethod("zButton", any);
            var lcd = (string[])typeof(frmSimulator).GetField("printLine", any).GetValue(f);
            // wizControl is saved here so finally can restore it.
            int control = sim.wizControl;
            try
            {
                // Config > Wizard under algorithm control: a press on the Override Code screen.
                sim.wizControl = 5;                               // CTL_ALG
                disp.SetValue(f, 8);                              // CONFIG
                modval.SetValue(f, 2);
                // The first press on modval 2 shows the Override Code prompt.
                press.Invoke(f, null);
                Assert.StartsWith("Override Code", lcd[0]);
                // The second press returns to CONFIG and leaves algorithm control as it was.
                press.Invoke(f, null);
                Assert.Equal(8, disp.GetValue(f));
                Assert.Equal(5, sim.wizControl);

                // Config > Operations after 33 events in the 32-slot log: the newest comes first.
                for (int i = 1; i <= 33; i++)
                {
                    // Only the 33rd event has a different cause, so it can be told apart on the
                    // screen.
                    sim.cause_save = i == 33 ? 0xC1 : 0x01;       // the last one External
                    // 33 adds into 32 slots wrap once, and the 33rd lands in slot 0.
                    sim.eventAdd();
                }
                modval.SetValue(f, 6);
                press.Invoke(f, null);
                // The Operations screen lists the newest event first as Opr00.
                Assert.StartsWith("Opr00", lcd[0]);
                Assert.Equal("Cause External", lcd[1]);
            }
            finally
            {
                f.Dispose();
                sim.wizControl = control;
                // Resets the simulator's twiddle, event log pointer and wrap flag, so later tests
                // start with an empty log.
                sim.algTwiddle = 255;
                sim.eventPtr = 0;
                sim.eventsWrapped = false;
                sim.simActive = false;
            }
        }
    }
}
