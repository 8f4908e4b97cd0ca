/*
 * Builds Modbus RTU requests from short text commands, sends them through comm and decodes the
 * replies into shared static buffers. A caller formats a command with zCMD and passes it to
 * zCommand, which claims the busy flag, has zSendRequest frame and send the request with a CRC
 * from zCRC, then waits on comm.zModbusResponse and parses the reply. Callers fill wrData before a
 * write and read rdData or rdStatus after a read.
 */
using System;

namespace VAr_Min_Companion_Software
{
    class modbus
    {
        private const int READ = 0;
        private const int WRITE = 1;
        private const int COIL = 2;
        private const int ADDR = 3;

        public enum function_t { READ, WRITE, FORCE_COIL , GET_MBMADDRESS }
        /// <summary>
        /// Slave address placed in the first byte of every request; a GET_MBMADDRESS reply
        /// overwrites it.
        /// </summary>
        public static byte   modbusID  = 1;

        public static int [] wrData   = new int   [128];
        public static int [] rdData   = new int   [128];
        public static bool[] rdStatus = new bool  [32];
        public static byte[] response = new byte [256];
        public static bool   busy = false;
        private static readonly object busyLock = new object();

        /// <summary>
        /// Produces one function digit, the count padded to three digits, then the register number,
        /// e.g. READ, 5, 40001 gives "000540001". An unknown function yields an empty string.
        /// </summary>
        public static string zCMD(function_t function, UInt32 regCount, UInt32 registerStart)
        {
            string cmd = "";
            switch (function)
            {
                case function_t.READ:           cmd += "0"; break;
                case function_t.WRITE:          cmd += "1"; break;
                case function_t.FORCE_COIL:     cmd += "2"; break;
                case function_t.GET_MBMADDRESS: cmd += "3"; break;
                default: return "";
            }
            cmd += regCount.ToString("D3");
            cmd += registerStart.ToString();

            return cmd;
        }

        public static UInt32 zCommand(string cmd, bool advise)
        {
            return zCommand(cmd, advise, 300);
        }

        public static UInt32 zCommand(string cmd, bool advise, int tmout)
        {
            // Polls in 2 ms steps until this call claims the busy flag, then also waits out any
            // connection attempt in progress.
            while (true)
            {
                lock (busyLock) { if (!busy) { busy = true; break; } }
                System.Threading.Thread.Sleep(2);
            }
            while (communicate.connecting) System.Threading.Thread.Sleep(2);

            int item = Convert.ToInt32(cmd.Substring(0, 1));
            int cnt = Convert.ToInt32(cmd.Substring(1, 3));
            int reg = Convert.ToInt32(cmd.Substring(4, cmd.Length-4));
            
            int len = zSendRequest(item, reg, cnt);

            UInt32 resp = comm.zModbusResponse(ref response, tmout);

            try
            {

            if (resp > 0)
            {
                int i;
                int x;
                int b;
                int n;

                switch (item)
                {
                    case 0:      //USERC_READ
                        n = Convert.ToInt32(response[2]);
                        // Registers above 30000 (input and holding) carry 16-bit words; lower
                        // numbers carry packed bits.
                        if (reg > 30000)
                        {
                            // rdData is filled only if the byte count in response[2] is two per
                            // register; each big-endian pair is sign-extended, e.g. 0xFF 0xFE
                            // gives 65534 - 65536 = -2.
                            if (n == (cnt * 2))
                            {
                                for (i = 0; i < cnt; i++)
                                {
                                    int y = Convert.ToInt32(response[(i * 2) + 3]);
                                    y *= 256;
                                    y += Convert.ToInt32(response[(i * 2) + 4]);
                                    if (y > 32767) y -= 65536;
                                    rdData[i] = y;
                                }
                            }
                            // Returns the register count the device reported even when it did not
                            // match and rdData was left unchanged.
                            return Convert.ToUInt32(n) / 2;
                        }
                        else
                        {
                            // Unpacks bits least significant first into rdStatus, stopping after
                            // cnt entries even if the last byte has spare bits.
                            for (i = 0, b = 0; b < n; b++)
                            {
                                byte bit = response[b + 3];
                                byte mask = 0x01;

                                for (x = 0; x < 8; x++)
                                {
                                    if (i < cnt)
                                    {
                                        if ((bit & mask) != 0)
                                            rdStatus[i++] = true;
                                        else
                                            rdStatus[i++] = false;
                                    }
                                    mask <<= 1;
                                }
                            }
                            return Convert.ToUInt32(cnt);
                        }

                    case 1:      //USERC_WRITE
                        // A write reply echoes the zero-based start address in bytes 2-3; success
                        // means it equals reg - 40001.
                        i = Convert.ToInt32(response[2]);
                        i *= 256;
                        i += Convert.ToInt32(response[3]);
                        if (i == (reg - 40001))
                            return 1;
                        else
                            return 0;

                    case 2:      //USERC_FORCE_SINGLE_COIL
                        i = Convert.ToInt32(response[2]);
                        i *= 256;
                        i += Convert.ToInt32(response[3]);
                        // Same echo check for a coil, whose zero-based address is reg - 1.
                        if (i == (reg - 1))
                            return 1;
                        else
                            return 0;

                    case 3:      //GET_MBM_ADDR
                        modbusID = response[0];
                        return 1;
                }

            }

            return 0; 
            }
            finally
            {
                // Cleared even when decoding throws, so later zCommand calls do not keep waiting.
                busy = false;
            }
        }
          
        /// <summary>
        /// Builds the frame (address, function code, big-endian fields, CRC) in a local buffer,
        /// sends it and returns its length in bytes.
        /// </summary>
        public static int zSendRequest(int item, int reg, int cnt)
        {
            byte [] buf = new byte [256];
            int p = 1;

            buf[0] = modbusID;

            switch (item)
            {
                case 0:       //USERC_READ
                     // Register number picks function code and zero-based offset: below 10000
                     // coils (01), below 20000 discrete inputs (02), below 40000 input registers
                     // (04), otherwise holding registers (03). E.g. 40010 with count 2 gives id,
                     // 03, 00 09, 00 02.
                     if (reg < 10000)
                     {
                         buf[p++] = 0x01;
                         hex2(reg - 1, ref buf, ref p);
                         hex2(cnt, ref buf, ref p);
                     }
                     else if (reg < 20000)
                     {
                         buf[p++] = 0x02;
                         hex2(reg - 10001, ref buf, ref p);
                         hex2(cnt, ref buf, ref p);
                     }
                    else if (reg < 40000)
                    {
                        buf[p++] = 0x04;
                        hex2(reg - 30001, ref buf, ref p);
                        hex2(cnt, ref buf, ref p);
                    }
                    else
                    {
                        buf[p++] = 0x03;
                        hex2(reg - 40001, ref buf, ref p);
                        hex2(cnt, ref buf, ref p);
                    }
                    break;

                case 1:       //USERC_WRITE
                    // One register uses write single register (06) with wrData[0]; more use write
                    // multiple (10) with a byte count and cnt values from wrData.
                    if (cnt == 1)
                    {
                        buf[p++] = 0x06;
                        hex2(reg - 40001, ref buf, ref p);
                        hex2(wrData[0], ref buf, ref p);
                    }
                    else
                    {
                        buf[p++] = 0x10;
                        hex2(reg - 40001, ref buf, ref p);
                        hex2(cnt, ref buf, ref p);
                        buf[p++] = Convert.ToByte(cnt * 2);
                        for (int i = 0; i < cnt; i++) hex2(wrData[i], ref buf, ref p);
                    }
                    break;

                case 2:       //USERC_FORCE_SINGLE_COIL
                    buf[p++] = 0x05;
                    hex2(reg - 1, ref buf, ref p);
                    // Any nonzero value means on, sent as 0xFF00; zero is sent as 0x0000.
                    if (cnt != 0) cnt = 0xff00;
                    hex2(cnt, ref buf, ref p);
                    break;

                case 3:      //GET_MBM_ADDR
                    buf[p++]  = 0x11;
                    hex2(0, ref buf, ref p);
                    hex2(0, ref buf, ref p);
                    cnt = 0;
                    break;

                default: return 0;
            }

            // zCRC covers the p bytes so far and writes the CRC into buf[p] and buf[p+1]; the two
            // increments make p the full frame length, e.g. 6 + 2 = 8 for the read example.
            zCRC(buf, p++, true, false);
            p++;
            comm.zSend(buf, p, true);

            return p;
        }

        private static void hex2(int i, ref byte[] b, ref int p)
        {
            // Masks to 16 bits and writes the high byte first, so -2 becomes FF FE; p advances by
            // 2.
            i &= 0xffff;
            int idat = i >> 8;
            b[p++] = Convert.ToByte(idat);

            idat = i & 0xff;
            b[p++] = Convert.ToByte(idat);
        }

        /// <summary>
        /// Modbus CRC-16 with reflected polynomial 0xA001 and start value 0xFFFF. With ad it
        /// appends the CRC low byte first after nx bytes, so m needs room for nx + 2. With cfe it
        /// returns the length at which the running CRC first reaches zero past five bytes, as
        /// happens once a frame's own CRC is included, or 0 if it never does.
        /// </summary>
        public static int zCRC(byte[] m, int nx, bool ad, bool cfe)
        {
            int j, i;
            int poly = 0xA001;
            int crc = 0xFFFF;

            for (i = 0; i < nx; i++)
            {
                crc ^= m[i];
                for (j = 0; j < 8; j++)
                {
                    int one = crc & 0x01;
                    crc = crc >> 1;
                    if (one == 1) crc ^= poly;
                }
                if (cfe)
                {
                    if (crc == 0)
                        if (i > 4) return i + 1;
                }
            }

            if (cfe) return 0;

            if (ad)
            {
                m[i++] = Convert.ToByte(crc & 0xff);
                m[i] = Convert.ToByte(crc / 256);
            }

            return crc;
        }

        public static void zDelay(int ms)
        {
            // Waits at least ms milliseconds through repeated 1 ms sleeps; zero or a negative
            // value returns at once.
            for (int i = 0; i < ms; i++) System.Threading.Thread.Sleep(1);
        }
    }

}
