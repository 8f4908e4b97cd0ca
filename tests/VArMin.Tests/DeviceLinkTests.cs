/*
 * Connects the program's communication layer to a VArMinUnit device listening on a loopback port,
 * over TCP and over the USB path. The tests check whole-unit reads, configuration writes, a coil
 * force, a maintenance echo and the case where nothing is listening, and one test loads a firmware
 * image file. The constructor saves the settings, environment variable and busy flag it overrides
 * and points them at the unit. Dispose closes the link, stops the unit and restores them. A test
 * must call Connect before reading or writing, because Connect sets global.connected and loads the
 * parameters through zReadParms.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using VAr_Min_Companion_Software;
using VAr_Min_Companion_Software.Properties;
using VArMinDevice;
using Xunit;

namespace VArMin.Tests
{
    /// <summary>
    /// The link to the controller: the program's communicate/comm/global against the device
    /// stand-in (stubs/VArMinDevice) on a free loopback port, over TCP and over the USB cable
    /// stand-in.
    /// </summary>
    [Collection("Program")]
    public class DeviceLinkTests : IDisposable
    {
        /// <summary>
        /// The fields below capture the static settings and flags this class changes, before the
        /// constructor overwrites them.
        /// </summary>
        private readonly VArMinUnit unit;
        private readonly bool useTcp = Settings.Default.UseTCP;
        private readonly string ipAddr = Settings.Default.IP_Addr;
        private readonly int ipPort = Settings.Default.IP_Port;
        private readonly string usbDevice = Environment.GetEnvironmentVariable("VARMIN_USB_DEVICE");
        private readonly bool comBusy = global.comBusy;

        public DeviceLinkTests()
        {
            // Port 0 lets the system pick a free port, which unit.Port reports. The image file is
            // loaded from the test output folder.
            unit = VArMinUnit.Start("127.0.0.1", 0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "varmin.image"));
            // Keeps any background polling off the link while a test talks to the unit.
            global.comBusy = true;
            // Each test starts disconnected, so Connect has to perform a real connection.
            global.connected = false;
            Settings.Default.IP_Addr = "127.0.0.1";
            Settings.Default.IP_Port = unit.Port;
            // Pointing the USB device variable at the unit's address lets Connect(false) reach the
            // same unit.
            Environment.SetEnvironmentVariable("VARMIN_USB_DEVICE", "127.0.0.1:" + unit.Port);
        }

        public void Dispose()
        {
            // Closing can throw when no link was opened, as in the no-listener test. The error is
            // ignored so the rest of the restore still runs.
            try { comm.zClose(); } catch (Exception) { }
            global.connected = false;
            unit.Stop();
            Settings.Default.UseTCP = useTcp;
            Settings.Default.IP_Addr = ipAddr;
            Settings.Default.IP_Port = ipPort;
            Environment.SetEnvironmentVariable("VARMIN_USB_DEVICE", usbDevice);
            global.comBusy = comBusy;
        }

        private void Connect(bool tcp)
        {
            Settings.Default.UseTCP = tcp;
            string text = communicate.zConnect();
            // The connect result text becomes the failure message, so a failed connection shows
            // its reason.
            Assert.True(global.connected, text);
            Assert.True(global.zReadParms(), "zReadParms");
        }

        [Fact]
        public void ReadsWholeUnitOverTcp()
        {
            Connect(true);

            Assert.Equal("VAr-Min connected on 127.0.0.1:" + unit.Port, comm.fText);
            // The checks that follow span several register groups, the holiday table and
            // instantaneous readings, covering the whole read path.
            Assert.Equal(1, modbus.modbusID);
            Assert.Equal("4521", global.vxID.id);
            // Doubles are compared to 3 decimal places, because scaled values need not be exact.
            Assert.Equal(9.06, global.vxID.version, 3);
            Assert.True(global.threePhaseThis());
            Assert.Equal(7200, global.vxElectrical.primary);
            Assert.Equal(600, global.vxTiming.antiOscTime);
            Assert.Equal(1024, global.vxScada.urbeAddr);
            Assert.Equal(12, communicate.holidays[0].month);
            Assert.Equal(121.3, communicate.inst.voltageSec, 3);
        }

        [Fact]
        public void ReadsWholeUnitOverUsbCable()
        {
            Connect(false);

            Assert.Equal("FTDI", comm.comm_type);
            Assert.Contains("VSN", comm.fText);
            Assert.Equal("4521", global.vxID.id);
            Assert.Equal(9.06, global.vxID.version, 3);
        }

        [Fact]
        public void ResetForcesTheResetCoil()
        {
            Connect(true);

            // As Configuration > Reset does it.
            communicate.control.reset = false;
            Assert.True(communicate.zForceCoil(17, false));

            Assert.Equal(1, unit.Resets);
            Assert.Equal(17, unit.LastCoilAddress);
        }

        [Fact]
        public void WrittenConfigurationLandsInTheUnit()
        {
            Connect(true);

            communicate.config.voltagePri = 14400;
            communicate.config.delayClose = 90;
            Assert.True(communicate.zWriteConfigRegs(false));

            // The unit's register map shows where each written field lands. Reading back then
            // checks the round trip through the program's own decoding.
            Assert.Equal(14400, unit.Register(40047));
            Assert.Equal(90, unit.Register(40031));
            Assert.True(communicate.zReadConfigRegs(false));
            Assert.Equal(14400, communicate.config.voltagePri);

            // A CT unit wired phase to phase (shift code 90) reads back as such.
            communicate.config.sensorType = 0;
            communicate.config.phaseShiftCur = 90;
            Assert.True(communicate.zWriteConfigRegs(false));
            // The flag is cleared first, so only zReadElectrical can set it true, from the sensor
            // type and phase shift just written.
            global.vxElectrical.phase_phase = false;
            Assert.True(global.zReadElectrical(false));
            Assert.True(global.vxElectrical.phase_phase);
        }

        [Fact]
        public void FirmwareImageEndingInABlankLineLoads()
        {
            string dir = Path.Combine(Path.GetTempPath(), "varmin-boot-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // One S2 record (byte 0xAB at 0x7F0100, block 2), then the blank line an editor leaves.
                string file = Path.Combine(dir, "image_vm12_123.s19");
                // The trailing empty line must be skipped rather than rejected. The expected boot
                // version, 123, matches the number at the end of the file name.
                File.WriteAllText(file, "S0030000FC\r\nS2057F0100ABCF\r\n\r\n");
                Assert.True(global.zGetS19(file));
                Assert.Equal(123, global.bootVersion);
                Assert.Equal(0xAB, global.bootload[2, 0]);
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void MaintenanceLineIsEchoed()
        {
            Connect(true);

            // The expected reply is the command line followed by CR LF.
            Assert.Equal("ver\r\n", maintenance.zCommand("ver"));
        }

        [Fact]
        public void NothingListeningGivesNoVArMin()
        {
            // Binding port 0 and stopping at once yields a port that is very likely still unused
            // when zConnect tries it, so the connection is refused.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int freePort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Settings.Default.UseTCP = true;
            Settings.Default.IP_Port = freePort;

            Assert.Equal("No VAr-Min", communicate.zConnect());
            Assert.False(global.connected);
        }
    }
}
