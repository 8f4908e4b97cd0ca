/*
 * Builds Modbus RTU requests from a compact text command, sends them through comm, and decodes the
 * reply into shared static buffers. Callers form the command with zCMD and pass it to zCommand.
 * zCommand claims the busy flag, waits out any connection attempt, has zSendRequest build and
 * CRC-protect the frame, and collects the reply through comm.zModbusResponse within the timeout.
 * It then times the round trip and unpacks registers into rdData, coil bits into rdStatus, or the
 * echoed address of a write or coil. Writes take their values from wrData, so callers fill it
 * before the call. The busy flag serialises zCommand callers, because the request and reply
 * buffers are shared.
 */
using System;

namespace VAr_Min_Companion_Software
{

    class modbus
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Shared round-trip timer for all requests; zCommand reads its last value before starting
        /// a new measurement.
        /// </summary>
        private static CommStats commStats = new CommStats();

        /// <summary>
        /// Function numbers of the command string's first digit; they match the order of function_t
        /// and the digits zCMD writes.
        /// </summary>
        private const int READ = 0;
        private const int WRITE = 1;
        private const int COIL = 2;

        public enum function_t { READ, WRITE, FORCE_COIL, GET_MBMADDRESS };
        private const int ADDR = 3;

        /// <summary>
        /// Slave address put in byte 0 of every request; a GET_MBMADDRESS reply overwrites it with
        /// the address the device answered from.
        /// </summary>
        public static byte modbusID = 1;

        /// <summary>
        /// Values to write, filled by the caller before a WRITE; only the first count entries are
        /// sent.
        /// </summary>
        public static int[] wrData = new int[128];
        /// <summary>
        /// Register values from the last READ above register 30000, sign-extended into the range
        /// -32768..32767.
        /// </summary>
        public static int[] rdData = new int[128];
        /// <summary>
        /// Coil or discrete-input states from the last bit READ, one bool per point in request
        /// order.
        /// </summary>
        public static bool[] rdStatus = new bool[32];
        /// <summary>
        /// Raw reply buffer filled by comm.zModbusResponse; byte 0 is the slave address, byte 2 the
        /// read byte count or the high byte of an echoed address.
        /// </summary>
        public static byte[] response = new byte[256];

        /// <summary>
        /// Set while a zCommand exchange is in flight; it is claimed under busyLock and cleared in
        /// the finally block so the next caller can proceed.
        /// </summary>
        public static bool busy = false;
        private static readonly object busyLock = new object();

        /// <summary>
        /// Encodes a request as one function digit, a three-digit zero-padded count and the decimal
        /// register number, the layout zCommand splits back apart. Example: READ, 2, 40001 gives
        /// "000240001". A count above 999 yields four or more digits, which zCommand would then
        /// read partly as the register.
        /// </summary>
        public static string zCMD(function_t function, uint regCount, uint registerStart)
        {
            string str = "";
            switch (function)
            {
                case function_t.READ:
                    str += "0";
                    break;
                case function_t.WRITE:
                    str += "1";
                    break;
                case function_t.FORCE_COIL:
                    str += "2";
                    break;
                case function_t.GET_MBMADDRESS:
                    str += "3";
                    break;
                default:
                    // An unknown function yields an empty string, on which zCommand's Substring
                    // calls throw.
                    return "";
            }

            str += regCount.ToString("D3");
            str += registerStart.ToString();

            return str;
        }

        /// <summary>
        /// Runs the exchange with a 300 ms reply timeout.
        /// </summary>
        public static uint zCommand(string cmd, bool advise)
        {
            /*
                COMMAND BYTE
                +--------------------------------------------------+
                |98765432  10                                      |
                |Register start  read=0,write=1,addr=3 coil=2      |
                +--------------------------------------------------+
                Count
                Address
            */
            return zCommand(cmd, advise, 300);
        }

        /// <summary>
        /// Returns the number of registers or coils read, 1 for an acknowledged write, coil or
        /// address request, and 0 when the reply is missing, does not match, or has an unknown
        /// function.
        /// </summary>
        public static uint zCommand(string cmd, bool advise, int tmout)
        {
            // Loops until this caller can claim busy itself; the test and the set happen together
            // under busyLock so two threads cannot both claim it, and the 2 ms sleep keeps the
            // wait from spinning the CPU.
            while (true)
            {
                lock (busyLock)
                {
                    if (!busy)
                    {
                        busy = true;
                        break;
                    }
                }
                System.Threading.Thread.Sleep(2);
            }
            // Holds the request while communicate reports a connection in progress.
            while (communicate.connecting)
            {
                System.Threading.Thread.Sleep(2);
            }
            // Splits the zCMD string back into its fields: "000240001" gives item 0, count 2, reg
            // 40001.
            int item = Convert.ToInt32(cmd.Substring(0, 1));
            int count = Convert.ToInt32(cmd.Substring(1, 3));
            int reg = Convert.ToInt32(cmd.Substring(4, cmd.Length - 4));

            // avg holds the previous request's latency, read before the timer restarts.
            long avg = commStats.round_trip_latency_last_ms();
            commStats.round_trip_latency_timer_start();

            int actual_request_out = modbus.zSendRequest(item, reg, count);
            uint responseCount = comm.zModbusResponse(ref response, tmout);

            commStats.round_trip_latency_timer_stop();
            long now = commStats.round_trip_latency_last_ms();
            // Logs when this round trip took more than eight timeouts (2400 ms at the default 300)
            // or ran more than 100 ms longer than the previous one.
            if (now > tmout * 8 || (now - 100) > avg)
            {
                log.Info($"Comm Latency this:{commStats.round_trip_latency_last_ms()}ms, avg:{commStats.round_trip_latency_avg_ms()}ms, max:{commStats.round_trip_latency_max_ms()}ms");
            }
            try
            {

            if (responseCount > 0)
            {
                int j, n, nRecd, k, l = 0;
                byte Coils, BitMask;

                switch (item)
                {
                    case READ:
                        // Byte 2 of a read reply is the number of data bytes that follow.
                        nRecd = Convert.ToInt32(response[2]);
                        // Registers above 30000 are decoded as 16-bit words; lower numbers are
                        // read as packed bits.
                        if (reg > 30000) // Holding Registers
                        {
                            // Values are stored only when the byte count is twice the requested
                            // count; otherwise rdData keeps older values, but the return still
                            // reports nRecd / 2.
                            if (nRecd == (count * 2)) // We should have same number of register values as requested
                            {
                                for (j = 0; j < count; j++)
                                {
                                    // Big-endian word, sign-extended: bytes 0xFF 0xFE give 65534,
                                    // then -2.
                                    n = Convert.ToInt32(response[(j * 2) + 3]);
                                    n *= 256;
                                    n += Convert.ToInt32(response[(j * 2) + 4]);
                                    if (n > 32767)
                                        n -= 65536;
                                    rdData[j] = n;
                                }
                            }
                            return Convert.ToUInt32(nRecd) / 2;
                        }
                        else // Coils by default
                        {
                            // Bits come least significant first in each byte; l counts points and
                            // stops at count, so the unused high bits of the last byte are
                            // dropped. Example: count 3 and byte 0x05 give true, false, true.
                            for (j = 0; j < nRecd; j++)
                            {
                                Coils = response[j + 3];
                                BitMask = 1;
                                for (k = 0; k < 8; k++)
                                {
                                    if (l < count)
                                    {
                                        if ((Coils & BitMask) != 0)
                                            rdStatus[l++] = true;
                                        else
                                            rdStatus[l++] = false;
                                    }
                                    BitMask <<= 1;
                                }
                            }
                            // With Coils we get a byte for each 8 coils for each response.  We need to have a number of coils, not bytes
                            return Convert.ToUInt32(count);
                        }
                    case WRITE:
                        // A write reply echoes the zero-based start address in bytes 2 and 3, so
                        // reg 40010 must echo 9.
                        n = Convert.ToInt32(response[2]) * 256 + Convert.ToInt32(response[3]);
                        if (n == (reg - 40001))
                            return 1;
                        return 0;
                    case COIL:
                        // Same echo check for a forced coil, zero-based from 1: coil 5 must echo
                        // 4.
                        n = Convert.ToInt32(response[2]) * 256 + Convert.ToInt32(response[3]);
                        if (n == (reg - 1))
                            return 1;
                        return 0;
                    case ADDR:
                        // The reply's first byte is the responding slave address, kept as the new
                        // modbusID.
                        modbusID = (byte)response[0];
                        return 1;
                }
                return 0;
            }
            else
            {
                // With no reply, it logs the function name with the request details and returns 0.
                string ts = "";
                switch (item)
                {
                    case READ:
                        ts = "READ";
                        break;
                    case WRITE:
                        ts = "WRITE";
                        break;
                    case COIL:
                        ts = "FORCE_COIL";
                        break;
                    case ADDR:
                        ts = "GET_MBMADDRESS";
                        break;
                    default:
                        ts = "UNKNOWN";
                        break;
                }
                log.Warn($"zCommand() reg:{reg}, rspcnt:{responseCount}, sentCnt:{actual_request_out}," +
                          $" func:{ts}, reqCnt:{count}, timeout:{tmout}, No response");
            }
            return 0;
            }
            finally
            {
                // Runs on every return path and on exceptions inside try, releasing the next
                // waiting caller.
                busy = false;
            }
        }


        /// <summary>
        /// Builds an RTU frame: the slave address, the function code, big-endian 16-bit fields,
        /// then the CRC. Returns the frame length handed to comm.zSend, or 0 without sending for an
        /// unknown item.
        /// </summary>
        public static int zSendRequest(int item, int reg, int cnt)
        {
            byte[] data = new byte[256];

            int dx = 1;
            data[0] = modbusID;
            switch (item)
            {
                case READ:
                    // The register number picks the table and function: below 10000 is coils
                    // (function 1, offset reg-1), below 20000 discrete inputs (2, reg-10001),
                    // below 40000 input registers (4, reg-30001), otherwise holding registers (3,
                    // reg-40001). Example: reg 40010 with cnt 2 gives id, 3, 0x00, 0x09, 0x00,
                    // 0x02.
                    if (reg < 10000) // Coils
                    {
                        data[dx++] = 1;
                        hex2(reg - 1, ref data, ref dx);
                        hex2(cnt, ref data, ref dx);
                    }
                    else if (reg < 20000) // Discrete Inputs
                    {
                        data[dx++] = 2;
                        hex2(reg - 10001, ref data, ref dx);
                        hex2(cnt, ref data, ref dx);
                    }
                    else if (reg < 40000) // Input Registers
                    {
                        data[dx++] = 4;
                        hex2(reg - 30001, ref data, ref dx);
                        hex2(cnt, ref data, ref dx);
                    }
                    else // Holding Registers
                    {
                        data[dx++] = 3;
                        hex2(reg - 40001, ref data, ref dx);
                        hex2(cnt, ref data, ref dx);
                    }
                    break;
                case WRITE:
                    // A single register uses function 6 with the value in place of a count; more
                    // registers use function 16 with count, byte count and the values from wrData.
                    if (cnt == 1)
                    {
                        data[dx++] = 6;
                        hex2(reg - 40001, ref data, ref dx);
                        hex2(wrData[0], ref data, ref dx);
                    }
                    else
                    {
                        data[dx++] = 16;
                        hex2(reg - 40001, ref data, ref dx);
                        hex2(cnt, ref data, ref dx);
                        data[dx++] = Convert.ToByte(cnt * 2);
                        for (int j = 0; j < cnt; j++)
                        {
                            hex2(wrData[j], ref data, ref dx);
                        }
                    }
                    break;
                case COIL:
                    data[dx++] = 5;
                    hex2(reg - 1, ref data, ref dx);
                    // Any nonzero cnt forces the coil on with 0xFF00; zero sends 0x0000 to turn it
                    // off.
                    if (cnt != 0)
                        cnt = 0xff00;
                    hex2(cnt, ref data, ref dx);
                    break;
                case ADDR:
                    // Function 17 followed by four zero bytes; zCommand keeps the address byte of
                    // the reply.
                    data[dx++] = 17;
                    hex2(0, ref data, ref dx);
                    hex2(0, ref data, ref dx);
                    cnt = 0;
                    break;

                default:
                    return 0;
            }

            // zCRC appends the CRC low byte then high byte at data[dx] and data[dx+1]; the two
            // increments move dx past both, so dx becomes the full frame length, e.g. 8 for a
            // 6-byte read.
            int cx = zCRC(data, dx++, true, false);
            dx++;
            comm.zSend(data, dx, true);

            return dx;
        }

        /// <summary>
        /// Writes the low 16 bits of i high byte first and advances p by two; -1 becomes 0xFF 0xFF.
        /// </summary>
        private static void hex2(int i, ref byte[] b, ref int p)
        {
            i &= 0xffff;
            int c = i >> 8;
            b[p++] = Convert.ToByte(c);
            c = i & 0xff;
            b[p++] = Convert.ToByte(c);
        }

        /// <summary>
        /// Computes the standard Modbus CRC-16 (start 0xFFFF, reflected polynomial 0xA001) over the
        /// first nx bytes. With ad it writes the result low byte first at m[nx] and m[nx+1], so the
        /// buffer needs two spare bytes. With cfe it instead looks for the end of a received frame
        /// and returns that length, or 0 if none is found.
        /// </summary>
        public static int zCRC(byte[] m, int nx, bool ad, bool cfe)
        {
            int i, j;
            int crc = 0xffff;

            for (i = 0; i < nx; i++)
            {
                crc ^= ((int)m[i]);
                for (j = 0; j < 8; j++)
                {
                    int k = crc & 1;
                    crc >>= 1;
                    if (k == 1)
                        crc ^= 0xA001;
                }
                // A CRC run over a frame and its own appended CRC ends at 0, so the first zero
                // past index 4 marks the frame end and gives length i + 1, at least 6.
                if (cfe)
                    if (crc == 0 && i > 4)
                        return i + 1;
            }
            if (cfe) return 0;

            if (ad)
            {
                m[i++] = Convert.ToByte(crc & 0xff);
                m[i] = Convert.ToByte(crc / 0x100);
            }

            return crc;
        }

        /// <summary>
        /// Waits in one-millisecond sleeps; zero or negative ms returns at once, and each sleep can
        /// last longer than 1 ms, so the total wait is at least ms.
        /// </summary>
        public static void zDelay(int ms)
        {
            for (int i = 0; i < ms; i++)
                System.Threading.Thread.Sleep(1);
        }

    } // class modbus {

}
