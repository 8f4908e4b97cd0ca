// Stand-in for the FTDI D2XX .NET wrapper (FTD2XX_NET.FTDI). It presents one FT232R USB cable
// whose EEPROM is held in memory for the life of the process. The cable's data channel is carried
// over a loopback TCP connection to the device stand-in (stubs/VArMinDevice); its address comes
// from the environment variable VARMIN_USB_DEVICE ("address:port", a loopback address; default
// 127.0.0.1:4000).
// Only the members the program uses (frmFTDI.cs, ftdi.cs) are here.
using System;
using System.Net;
using System.Net.Sockets;

namespace FTD2XX_NET
{
    public class FTDI
    {
        /// <summary>
        /// Numbering here runs straight on from FT_OK, whereas the real FTD2XX_NET enum has more
        /// members in between (FT_INVALID_PARAMETER is 6 there, not 4), so compare these values by
        /// name and never by number.
        /// </summary>
        public enum FT_STATUS
        {
            FT_OK = 0,
            FT_INVALID_HANDLE,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
            FT_INVALID_PARAMETER,
            FT_INVALID_BAUD_RATE,
            FT_OTHER_ERROR
        }

        public enum FT_DEVICE
        {
            FT_DEVICE_UNKNOWN = 0,
            FT_DEVICE_232R
        }

        public class FT_DATA_BITS { public const byte FT_BITS_8 = 8; }
        public class FT_STOP_BITS { public const byte FT_STOP_BITS_1 = 1; }
        public class FT_PARITY { public const byte FT_PARITY_NONE = 0; }
        public class FT_FLOW_CONTROL { public const ushort FT_FLOW_NONE = 0; }

        public class FT_EXCEPTION : Exception
        {
            public FT_EXCEPTION() { }
            public FT_EXCEPTION(string message) : base(message) { }
        }

        public class FT_DEVICE_INFO_NODE
        {
            public FT_DEVICE Type;
            public uint LocId;
            public string SerialNumber;
            public string Description;
        }

        public class FT_EEPROM_DATA
        {
            public string Manufacturer = "";
            public string Description = "";
            public string SerialNumber = "";
            public ushort MaxPower = 90;
            public bool SelfPowered;
            public bool RemoteWakeup;
        }

        public class FT232R_EEPROM_STRUCTURE : FT_EEPROM_DATA
        {
            public bool UseExtOsc;
            public bool HighDriveIOs;
            public bool PullDownEnable;
            public bool SerNumEnable = true;
            public bool InvertTXD;
            public bool InvertRXD;
            public bool InvertRTS;
            public bool InvertCTS;
            public bool InvertDTR;
            public bool InvertDSR;
            public bool InvertDCD;
            public bool InvertRI;
            public bool RIsD2XX;
        }

        // The one cable on the bench. Its EEPROM outlives handles, as a chip's would.
        private static readonly object cable = new object();
        private static readonly FT232R_EEPROM_STRUCTURE eeprom = new FT232R_EEPROM_STRUCTURE
        {
            Manufacturer = "Cable maker",
            Description = "USB Serial Cable",
            SerialNumber = "VSN1000",
            SerNumEnable = true
        };
        private const uint cableLocation = 0x1011;
        private static bool cableOpen = false;
        // After CyclePort the cable is away from the bus until this time.
        private static DateTime cableBackAt = DateTime.MinValue;

        private bool isOpen = false;
        private uint baud = 9600;
        private TcpClient channel;
        private NetworkStream stream;

        public bool IsOpen { get { return isOpen; } }

        public FTDI() { }

        private static bool cablePresent { get { return DateTime.Now >= cableBackAt; } }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = cablePresent ? 1u : 0u;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            if (devicelist == null || devicelist.Length < 1)
                return FT_STATUS.FT_INVALID_PARAMETER;
            for (int i = 0; i < devicelist.Length; i++)
                devicelist[i] = null;
            if (!cablePresent)
                return FT_STATUS.FT_OK;
            lock (cable)
            {
                devicelist[0] = new FT_DEVICE_INFO_NODE
                {
                    Type = FT_DEVICE.FT_DEVICE_232R,
                    LocId = cableLocation,
                    SerialNumber = eeprom.SerNumEnable ? eeprom.SerialNumber : "",
                    Description = eeprom.Description
                };
            }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            lock (cable)
            {
                if (!cablePresent || serialnumber != (eeprom.SerNumEnable ? eeprom.SerialNumber : ""))
                    return FT_STATUS.FT_DEVICE_NOT_FOUND;
                return zOpenCable();
            }
        }

        public FT_STATUS OpenByLocation(uint location)
        {
            lock (cable)
            {
                if (!cablePresent || location != cableLocation)
                    return FT_STATUS.FT_DEVICE_NOT_FOUND;
                return zOpenCable();
            }
        }

        private FT_STATUS zOpenCable()
        {
            if (isOpen)
                return FT_STATUS.FT_OK;
            if (cableOpen)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;     // another handle holds it
            cableOpen = true;
            isOpen = true;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Close()
        {
            if (!isOpen)
                return FT_STATUS.FT_INVALID_HANDLE;
            zDropChannel();
            lock (cable)
            {
                cableOpen = false;
                isOpen = false;
            }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS CyclePort()
        {
            if (!isOpen)
                return FT_STATUS.FT_INVALID_HANDLE;
            Close();
            cableBackAt = DateTime.Now.AddMilliseconds(500);
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS ReadFT232REEPROM(FT232R_EEPROM_STRUCTURE ee)
        {
            if (!isOpen)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            if (ee == null)
                throw new FT_EXCEPTION("No EEPROM structure given.");
            lock (cable)
                zCopy(eeprom, ee);
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// The new strings take effect at once, so GetDeviceList and OpenBySerialNumber see a new
        /// serial number straight away; on a real chip the driver keeps the old descriptors until
        /// the device re-enumerates.
        /// </summary>
        public FT_STATUS WriteFT232REEPROM(FT232R_EEPROM_STRUCTURE ee)
        {
            if (!isOpen)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            if (ee == null)
                throw new FT_EXCEPTION("No EEPROM structure given.");
            lock (cable)
                zCopy(ee, eeprom);
            return FT_STATUS.FT_OK;
        }

        private static void zCopy(FT232R_EEPROM_STRUCTURE from, FT232R_EEPROM_STRUCTURE to)
        {
            to.Manufacturer = from.Manufacturer;
            to.Description = from.Description; to.SerialNumber = from.SerialNumber;
            to.MaxPower = from.MaxPower; to.SelfPowered = from.SelfPowered; to.RemoteWakeup = from.RemoteWakeup;
            to.UseExtOsc = from.UseExtOsc; to.HighDriveIOs = from.HighDriveIOs; to.PullDownEnable = from.PullDownEnable;
            to.SerNumEnable = from.SerNumEnable; to.RIsD2XX = from.RIsD2XX;
            to.InvertTXD = from.InvertTXD; to.InvertRXD = from.InvertRXD; to.InvertRTS = from.InvertRTS; to.InvertCTS = from.InvertCTS;
            to.InvertDTR = from.InvertDTR; to.InvertDSR = from.InvertDSR; to.InvertDCD = from.InvertDCD; to.InvertRI = from.InvertRI;
        }

        /// <summary>
        /// Only zero is rejected and the rate is just recorded; nothing in this stub reads it, so
        /// unlike the real chip it neither sets nor paces the line speed of the channel.
        /// </summary>
        public FT_STATUS SetBaudRate(uint BaudRate)
        {
            if (!isOpen)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            if (BaudRate == 0)
                return FT_STATUS.FT_INVALID_BAUD_RATE;
            baud = BaudRate;
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// This and the next two setters ignore their arguments and only report whether the handle
        /// is open, where the real wrapper programs the chip's framing, flow control and DTR line.
        /// </summary>
        public FT_STATUS SetDataCharacteristics(byte DataBits, byte StopBits, byte Parity)
        {
            return isOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS SetFlowControl(ushort FlowControl, byte Xon, byte Xoff)
        {
            return isOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS SetDTR(bool Enable)
        {
            return isOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        // Discards whatever has arrived and not been read (mask bits: 1 receive, 2 transmit).
        public FT_STATUS Purge(uint purgemask)
        {
            if (!isOpen)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            if ((purgemask & 1) != 0 && stream != null)
            {
                try
                {
                    byte[] junk = new byte[256];
                    while (channel.Available > 0)
                        stream.Read(junk, 0, Math.Min(junk.Length, channel.Available));
                }
                catch (Exception) { zDropChannel(); }
            }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            numBytesWritten = 0;
            if (!isOpen)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            // With no unit on the end of the cable the bytes simply leave the wire.
            if (zChannel())
            {
                try
                {
                    stream.Write(dataBuffer, 0, numBytesToWrite);
                }
                catch (Exception) { zDropChannel(); }
            }
            numBytesWritten = (uint)numBytesToWrite;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetRxBytesAvailable(ref uint RxQueue)
        {
            RxQueue = 0;
            if (!isOpen)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            try
            {
                if (channel != null)
                    RxQueue = (uint)channel.Available;
            }
            catch (Exception) { zDropChannel(); }
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// Returns at once with whatever bytes have already arrived, possibly none, while the real
        /// FTDI.Read waits until the requested count arrives or the read timeout runs out.
        /// </summary>
        public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            numBytesRead = 0;
            if (!isOpen)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            try
            {
                int want = (int)Math.Min(numBytesToRead, (uint)dataBuffer.Length);
                while (channel != null && numBytesRead < want && channel.Available > 0)
                    numBytesRead += (uint)stream.Read(dataBuffer, (int)numBytesRead, Math.Min(want - (int)numBytesRead, channel.Available));
            }
            catch (Exception) { zDropChannel(); }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Read(out string dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            byte[] buf = new byte[numBytesToRead];
            FT_STATUS status = Read(buf, numBytesToRead, ref numBytesRead);
            dataBuffer = System.Text.Encoding.ASCII.GetString(buf, 0, (int)numBytesRead);
            return status;
        }

        // The wire to the unit: connected on first use, so the cable opens whether or not a unit is on it.
        private bool zChannel()
        {
            if (channel != null && channel.Connected)
                return true;
            zDropChannel();
            string where = Environment.GetEnvironmentVariable("VARMIN_USB_DEVICE");
            if (string.IsNullOrEmpty(where))
                where = "127.0.0.1:4000";
            int colon = where.LastIndexOf(':');
            try
            {
                // The wire reaches a unit on this machine only.
                IPAddress ip = IPAddress.Parse(where.Substring(0, colon));
                if (!IPAddress.IsLoopback(ip))
                    return false;
                channel = new TcpClient();
                channel.NoDelay = true;
                if (!channel.ConnectAsync(ip, int.Parse(where.Substring(colon + 1))).Wait(1000))
                {
                    zDropChannel();
                    return false;
                }
                stream = channel.GetStream();
                return true;
            }
            catch (Exception)
            {
                zDropChannel();
                return false;
            }
        }

        private void zDropChannel()
        {
            try { if (channel != null) channel.Close(); } catch (Exception) { }
            channel = null;
            stream = null;
        }
    }
}
