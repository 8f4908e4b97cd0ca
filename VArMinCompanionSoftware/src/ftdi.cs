using System;
using FTD2XX_NET;

namespace VAr_Min_Companion_Software
{
    /// <summary>
    /// The USB link to the VAr-Min through an FTDI cable (D2XX driver), the twin of tcp. The first
    /// cable found is opened at Settings.LaptopBaud, 8N1, no flow control. A failed open leaves
    /// fText "No VAr-Min", the text mdiVArMin's start tests.
    /// </summary>
    internal class ftdi
    {
        public static string fText = "No VAr-Min";
        private static FTDI ft_device = new FTDI();
        private static byte[] bufrsp = new byte[256];
        private static int pntrsp = 0;

        public static bool zOpen()
        {
            uint count = 0;
            FTDI.FT_DEVICE_INFO_NODE[] list = new FTDI.FT_DEVICE_INFO_NODE[5];
            FTDI.FT_STATUS ftStatus;

            try
            {
                ftStatus = ft_device.GetNumberOfDevices(ref count);
                if (ftStatus != FTDI.FT_STATUS.FT_OK || count == 0)
                {
                    fText = "No VAr-Min";
                    return false;
                }
                ft_device.GetDeviceList(list);
                if (list[0] == null)
                {
                    fText = "No VAr-Min";
                    return false;
                }

                ftStatus = ft_device.OpenBySerialNumber(list[0].SerialNumber);
                if (ftStatus == FTDI.FT_STATUS.FT_OK)
                    ftStatus = ft_device.SetBaudRate(Convert.ToUInt32(Properties.Settings.Default.LaptopBaud));
                if (ftStatus == FTDI.FT_STATUS.FT_OK)
                    ftStatus = ft_device.SetDataCharacteristics(FTDI.FT_DATA_BITS.FT_BITS_8, FTDI.FT_STOP_BITS.FT_STOP_BITS_1, FTDI.FT_PARITY.FT_PARITY_NONE);
                if (ftStatus == FTDI.FT_STATUS.FT_OK)
                    ftStatus = ft_device.SetFlowControl(FTDI.FT_FLOW_CONTROL.FT_FLOW_NONE, 0, 0);

                if (ftStatus == FTDI.FT_STATUS.FT_OK)
                {
                    // The cable serial is part of the text: Add to Database takes it from "VSN" on.
                    fText = "VAr-Min connected on USB " + list[0].SerialNumber;
                    return true;
                }
                else
                {
                    if (ft_device.IsOpen) ft_device.Close();
                    fText = "No VAr-Min";
                    return false;
                }
            }

            catch
            {
                fText = "No VAr-Min";
                return false;
            }
        }

        public static void zClose()
        {
            if (ft_device.IsOpen)
                ft_device.Close();
        }

        public static bool zActive()
        {
            return ft_device.IsOpen;
        }

        public static bool zSend(byte[] msg, int numByte, bool dtr)
        {
            uint written = 0;

            // There is one reopen attempt per send; false means nothing was sent.
            if (!zActive())
                zOpen();

            if (zActive())
            {
                ft_device.Purge(1);         // Drop anything left over from an earlier exchange
                ft_device.SetDTR(dtr);
                return ft_device.Write(msg, numByte, ref written) == FTDI.FT_STATUS.FT_OK && written == numByte;
            }
            else
                return false;
        }

        /// <summary>
        /// Same contract as tcp.zModbusResponse: tmout counts 10 ms polls for the first three bytes,
        /// the body then gets up to 200 more polls. This returns the whole frame length, or 0.
        /// </summary>
        public static uint zModbusResponse(ref byte[] rsp, int tmout)
        {
            int nrsp = 0;

            pntrsp = 0;

            for (int i = 0; i < tmout; i++)
            {
                zAccumulate();
                if (pntrsp >= 3)
                {
                    // Function codes below 5 carry a byte count in byte 2 plus two trailing bytes;
                    // other codes give a fixed 8-byte frame.
                    if (Convert.ToUInt32(bufrsp[1]) < 0x05)
                        nrsp = Convert.ToInt32(bufrsp[2]) + 2;
                    else
                        nrsp = 5;
                    if (nrsp + 3 > bufrsp.Length || nrsp + 3 > rsp.Length)
                        nrsp = 0;
                    break;
                }

                System.Threading.Thread.Sleep(10);
            }

            if (nrsp > 0)
            {
                for (int i = 0; i < 200; i++)
                {
                    if (pntrsp >= nrsp + 3)
                    {
                        for (int j = 0; j < nrsp + 3; j++)
                            rsp[j] = bufrsp[j];
                        comStatus.noSpot();
                        return (Convert.ToUInt32(nrsp + 3));
                    }

                    System.Threading.Thread.Sleep(10);
                    zAccumulate();
                }
            }

            return (0);
        }

        public static uint zMaintenanceResponse(ref byte[] rsp)
        {
            int old_pnt;

            pntrsp = 0;

            for (int i = 0; i < 300; i++)      // Wait 3s for the response to begin
            {
                zAccumulate();
                if (pntrsp > 0)
                    break;

                System.Threading.Thread.Sleep(10);
            }

            if (pntrsp > 0)      // Accumulate Response as long as arriving
            {
                for (int i = 0; i < 10; i++)
                {
                    old_pnt = pntrsp;
                    System.Threading.Thread.Sleep(10);
                    zAccumulate();
                    if (pntrsp > old_pnt)
                        i = 0;
                }

                int count = Math.Min(pntrsp, rsp.Length);

                for (int i = 0; i < count; i++)
                    rsp[i] = bufrsp[i];

                return Convert.ToUInt32(count);
            }

            return 0;
        }

        /// <summary>
        /// Waits up to tmout ms for one character and returns it, or 0 when none came.
        /// </summary>
        public static byte zCharacterResponse(int tmout)
        {
            byte[] one = new byte[1];
            uint avail = 0, got = 0;

            for (int i = 0; i <= tmout; i++)
            {
                if (ft_device.IsOpen && ft_device.GetRxBytesAvailable(ref avail) == FTDI.FT_STATUS.FT_OK && avail > 0)
                {
                    ft_device.Read(one, 1, ref got);
                    if (got == 1)
                        return one[0];
                }

                System.Threading.Thread.Sleep(1);
            }

            return 0;
        }

        /// <summary>
        /// Applies Settings.LaptopBaud to the cable if it is open; a closed link takes it at the
        /// next zOpen.
        /// </summary>
        public static void updateBaudWhileOpen()
        {
            if (ft_device.IsOpen)
                ft_device.SetBaudRate(Convert.ToUInt32(Properties.Settings.Default.LaptopBaud));
        }

        /// <summary>
        /// This appends what has arrived at pntrsp. Bytes beyond 256 are dropped until pntrsp is reset.
        /// </summary>
        private static void zAccumulate()
        {
            uint avail = 0, got = 0;

            if (ft_device.IsOpen && ft_device.GetRxBytesAvailable(ref avail) == FTDI.FT_STATUS.FT_OK && avail > 0)
            {
                byte[] buffer = new byte[avail];
                ft_device.Read(buffer, avail, ref got);

                int count = Math.Min((int)got, bufrsp.Length - pntrsp);

                for (int i = 0; i < count; i++)
                    bufrsp[i + pntrsp] = buffer[i];
                pntrsp += count;
            }
        }
    }
}
