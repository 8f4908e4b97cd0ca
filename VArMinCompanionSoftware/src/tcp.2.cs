/*
 * Wraps the static tcpClient.tcp_client connection for talking to the unit over TCP. zOpen reads
 * address, port and timeout from the application settings and connects, recording the outcome in
 * fText; zSend reconnects once if the link reads as closed. zModbusResponse and
 * zMaintenanceResponse poll Available in 10 ms steps and gather bytes through zAccumulate into the
 * shared bufrsp and pntrsp before copying them to the caller, so only one read may run at a time.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using tcpClient;

namespace VAr_Min_Companion_Software
{
    class tcp
    {

        /// <summary>
        /// Defaults only; zOpen replaces all three from the settings before connecting.
        /// </summary>
        public static string ipn = "192.168.1.87";
        public static int portn = 4000;
        public static int waitn = 3000;
        /// <summary>
        /// Status text, overwritten with each zOpen result.
        /// </summary>
        public static string fText = "No VAr-Min";

        public static bool zOpen()
        {
            ipn = VAr_Min_Companion_Software.Properties.Settings.Default.IP_Addr;
            portn = VAr_Min_Companion_Software.Properties.Settings.Default.IP_Port;
            // The setting is scaled by 1000, so a setting of 3 gives the 3000 passed to Connect.
            waitn = VAr_Min_Companion_Software.Properties.Settings.Default.IP_Timeout * 1000;

            // Any exception from Connect is reported as a failed connection with its own text
            // instead of being passed on.
            try
            {
                if (tcpClient.tcp_client.Connect(ipn, portn, waitn))
                {
                    fText = "VAr-Min connected on " + ipn + ":" + portn.ToString();
                    return true;
                }
                else
                {
                    fText = "No TCP Connection";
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
            tcpClient.tcp_client.Disconnect();
        }

        public static bool zActive()
        {
            // Only the exact state text "Closed" counts as inactive; any other state string is
            // treated as connected.
            if (tcpClient.tcp_client.State == "Closed") return false; else return true;
        }

        public static bool zSend(byte[] msg, int numByte)
        {
            
            // A closed link is closed again and reopened once; if it still reads closed the
            // message is not sent and false is returned.
            if (zActive() != true)
            {
                zClose();
                zOpen();
            }
            if (zActive())
            {
                tcpClient.tcp_client.Send(msg, 0, numByte);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Receive buffer and fill count shared by both readers; each read resets pntrsp before
        /// collecting.
        /// </summary>
        private static int pntrsp = 0;
        private static byte[] bufrsp = new byte[256];


        /// <summary>
        /// tmout counts 10 ms polls for the first three bytes. If byte 1 is below 5, byte 2 gives
        /// the body length and 2 CRC bytes are added, otherwise the body is a fixed 5; for example
        /// 4 in byte 2 gives rsplen 6 and a 9-byte reply.
        /// </summary>
        public static uint zModbusResponse(ref byte[] rsp, int tmout)
        {
            int i, cnt = 0, chk = 0, rsplen = 0;

            pntrsp = 0;

            for (i = 0; i < tmout; i++)
            {

                cnt = tcpClient.tcp_client.Available;
                if (cnt >= 3)
                {
                    zAccumulate();                    
                    if (Convert.ToUInt32(bufrsp[1]) < 5)
                    {
                        rsplen = Convert.ToInt32(bufrsp[2]) + 2;
                    }
                    else
                        rsplen = 5;
                    break;
                }
                Thread.Sleep(10);

            }

            //Below now accumulates all the bytes with CRC
            if (rsplen > 0 && rsplen + 3 <= bufrsp.Length && rsplen + 3 <= rsp.Length)
            {
                // Copies the header, then polls up to 200 more times, about 2 s, until rsplen+3
                // bytes are in; the length check keeps both buffers in range, and 0 is returned on
                // timeout or bad length.
                for (i = 0; i < 3; i++)
                    rsp[i] = bufrsp[i];
                for (i = 0; i < 200; i++)
                {
                    zAccumulate();
                    if (pntrsp >= rsplen + 3)
                    {
                        for (chk = 0; chk < rsplen; chk++)
                            rsp[chk + 3] = bufrsp[chk + 3];

                        comStatus.noSpot();
                        return Convert.ToUInt32(rsplen + 3);
                    }
                    Thread.Sleep(10);
                }
            }
            return 0;
        }

        /// <summary>
        /// Waits up to 300 polls, about 3 s, for any data, then for quiet: each sample showing more
        /// bytes restarts the ten-sample count, so it returns only after about 100 ms without
        /// growth. The copy is clipped to 256 bytes and to rsp's length.
        /// </summary>
        public static uint zMaintenanceResponse(ref byte[] rsp)
        {
            int i, cnt = 0;
            byte[] tbuf = new byte[512];
            int lastcount;
            
            //Wait here, until at least one character is in the input buffer.  See if we get it before the timeouts
            for (i = 0; i < 300; i++)
            {
                cnt = tcpClient.tcp_client.Available;
                if (cnt > 0)
                {
                    break;
                }
                Thread.Sleep(10);
            }

            
            //We have at least one character
            if (cnt > 0)
            {
                //Now wait until for about 100 msec to make sure everything that is there gets received                
                for (i = 0; i < 10; i++)
                {
                    lastcount = cnt;
                    cnt = tcpClient.tcp_client.Available;
                    if (cnt > lastcount) i = 0; //We received more character, so loop around longer
                    Thread.Sleep(10);
                }

                pntrsp = 0;
                zAccumulate();
                cnt = Math.Min(cnt, Math.Min(bufrsp.Length, rsp.Length));
                for (i = 0; i < cnt; i++) rsp[i] = bufrsp[i];
                
                return Convert.ToUInt32(cnt);
            }
            else return 0;

        }

        /// <summary>
        /// Appends the client's Response bytes at pntrsp, clipped to the space left, so anything
        /// past 256 bytes is dropped.
        /// </summary>
        private static void zAccumulate()
        {
            if (tcpClient.tcp_client.Available > 0)
            {
                byte[] tbuf = tcpClient.tcp_client.Response;
                int len = Math.Min(tbuf.Length, bufrsp.Length - pntrsp);
                for (int i = 0; i < len ;i++)
                    bufrsp[i+pntrsp] = tbuf[i];

                pntrsp += len;
            }
        }
    }

}
