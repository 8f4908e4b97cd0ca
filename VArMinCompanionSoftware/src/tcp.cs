using System;
using tcpClient;

namespace VAr_Min_Companion_Software
{
    internal class tcp
    {
        public static string ipn = "192.168.1.87";
        public static int portn = 4000;
        public static int waitn = 3000;
        public static string fText = "No VAr-Min";
        private static byte[] bufrsp = new byte[256];
        private static int pntrsp = 0;

        public static bool zOpen()
        {
            ipn = Properties.Settings.Default.IP_Addr;
            portn = Properties.Settings.Default.IP_Port;
            // IP_Timeout is in seconds, so 3 becomes 3000 ms.
            waitn = Properties.Settings.Default.IP_Timeout * 1000;

            try
            {
                // Settings are reread on every open, so a changed address takes effect on the next
                // reconnect.
                if (tcp_client.Connect(ipn, portn, waitn))
                {
                    fText = "VAr-Min connected on " + ipn + ":" + portn.ToString();
                    return true;
                }
                else
                {
                    // mdiVArMin's start tests this text for "No VAr-Min".
                    fText = "No VAr-Min";
                    return false;
                }
            }

            catch
            {
                fText = "TCP Connection Failed";
                return false;
            }

        }

        public static void zClose()
        {
            tcp_client.Disconnect();
        }

        public static bool zActive()
        {
            // Any state other than "Closed" counts as active.
            if (tcp_client.State == "Closed")
                return false;
            else
                return true;
        }

        public static bool zSend(byte[] msg, int numByte)
        {
            // There is one reconnect attempt per send; false means nothing was sent.
            if (!zActive())             // Attempt to Open or Reopen if Connection Lost
            {
                zClose();
                zOpen();
            }

            if (zActive())
            {
                tcp_client.Send(msg, 0, numByte);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// tmout counts 10 ms polls for the first three bytes, and the body then gets up to 200
        /// more polls, about 2 s. This returns the whole frame length, or 0.
        /// </summary>
        public static uint zModbusResponse(ref byte[] rsp, int tmout)
        {
            int nrsp = 0, avail;

            // Wait until 3rd character from VAr-Min arrives, determining actual response length in nrsp

            pntrsp = 0;

            for (int i = 0; i < tmout; i++)
            {
                avail = tcp_client.Available;
                if (avail >= 3)
                {
                    zAccumulate();
                    // Function codes below 5 carry a byte count in byte 2 plus two trailing bytes.
                    // A count of 4 gives nrsp 6 and a 9-byte frame; other codes give a fixed
                    // 8-byte frame.
                    if (Convert.ToUInt32(bufrsp[1]) < 0x05)
                        nrsp = Convert.ToInt32(bufrsp[2]) + 2;
                    else
                        nrsp = 5;
                    // A frame that fits neither buffer counts as no response; a byte count of 255
                    // would need 260 bytes.
                    if (nrsp + 3 > bufrsp.Length || nrsp + 3 > rsp.Length)
                        nrsp = 0;
                    break;
                }

                System.Threading.Thread.Sleep(10);
            }

            if (nrsp > 0)           // If response of some kind expected
            {
                for (int i = 0; i < 3; i++)     // Transfer initial response characters to return array
                    rsp[i] = bufrsp[i];

                for (int i = 0; i < 200; i++)  // Wait until main response received or timedout
                {
                    zAccumulate();

                    // Transfer accumulated response to return array if enough characters are received

                    if (pntrsp >= nrsp + 3)
                    {
                        for (int j = 0; j < nrsp; j++)
                            rsp[j + 3] = bufrsp[j + 3];
                        comStatus.noSpot();
                        return (Convert.ToUInt32(nrsp + 3));
                    }

                    System.Threading.Thread.Sleep(10);
                }
            }

            return (0);     // This line reached when Response not received in proper time frame

        }  // End of getResponse
        
        public static uint zMaintenanceResponse(ref byte[] rsp)
        {
            int avail = 0, old_avail;

            for (int i = 0; i < 300; i++)      // Wait 3s for TCP/IP response to begin
            {
                avail = tcp_client.Available;
                if (avail > 0)
                    break;

                System.Threading.Thread.Sleep(10);
            }

            if (avail > 0)      // Accumulate Response as long as arriving
            {
                // This stops after about ten quiet polls (~100 ms), and any growth in Available
                // restarts the count.
                for (int i = 0; i < 10; i++)
                {
                    old_avail = avail;
                    avail = tcp_client.Available;
                    if (avail > old_avail)
                        i = 0;

                    System.Threading.Thread.Sleep(10);
                }

                pntrsp = 0;
                zAccumulate();

                // Bytes beyond 256 or beyond rsp's length are dropped.
                int count = Math.Min(avail, Math.Min(bufrsp.Length, rsp.Length));

                for (int i = 0; i < count; i++)     // Transfer Accumulated Response
                    rsp[i] = bufrsp[i];

                return Convert.ToUInt32(count);   // Return number character accumulated

            }

            return 0;
        }   // End of zMaintenanceResponse

        /// <summary>
        /// This appends one Response read at pntrsp. The buffer doesn't wrap: once 256 bytes are
        /// held, further bytes are dropped until pntrsp is reset.
        /// </summary>
        private static void zAccumulate()
        {
            byte[] buffer;

            if (tcp_client.Available > 0)
            {
                buffer = tcp_client.Response;

                int count = Math.Min(buffer.Length, bufrsp.Length - pntrsp);

                for (int i = 0; i < count; i++)    // Accumulate Response in Circular Buffer
                    bufrsp[i + pntrsp] = buffer[i];
                pntrsp += count;

            }

        } // End of zAccumulate
        
    }
}
