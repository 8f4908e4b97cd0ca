// Stand-in for the VAr-Min controller. It listens on a loopback TCP address and answers, from a
// register image loaded from a plain text file (see varmin.image for the format):
//  - Modbus RTU frames (no MBAP header, CRC-16 kept), as the unit's SCADA port behind a
//    serial-to-Ethernet module or the USB cable would carry them: function codes 1, 2, 3, 4
//    (reads), 5 (force coil), 6, 16 (write registers) and 17 (report slave ID). Frames go to the
//    unit address held in holding register 40049 when the unit started or was last reset (reset
//    coil 18); function 17 is also answered on address 0.
//    Addresses outside the image get exception 2, bad values exception 3.
//  - a maintenance terminal line (printable ASCII ended by CR), echoed back as a terminal does.
// Writes change the image in memory only. The clock (40001-40007) runs from the time in the image;
// the trend window (30513, 97 registers) shows the trend store chunk named by 40053, which
// advances by one after each read of the window.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace VArMinDevice
{
    /// <summary>
    /// Serves each loopback TCP connection on its own background thread. Received bytes build up in
    /// a buffer, and zTake cuts complete CRC-checked frames, or CR-ended printable lines, off its
    /// front. zModbus answers each frame from the register and bit dictionaries. Once started,
    /// every read or write of those dictionaries, whether from link threads or from Register and
    /// Bit, happens under the image lock. The clock registers are recomputed from host time plus
    /// clockOffset just before they are read or partly overwritten. The trend window is refilled
    /// from trendStore before any input-register read that overlaps it.
    /// </summary>
    public class VArMinUnit
    {
        private readonly object image = new object();
        private readonly Dictionary<int, ushort> registers = new Dictionary<int, ushort>();     // 30001.., 40001..
        private readonly Dictionary<int, bool> bits = new Dictionary<int, bool>();             // 1.., 10001..
        private readonly Dictionary<int, ushort[]> trendStore = new Dictionary<int, ushort[]>();
        private byte[] slaveId = new byte[0];
        private TimeSpan clockOffset = TimeSpan.Zero;
        private byte address;       // the Modbus address answered: 40049 at start and after a reset

        private TcpListener listener;
        private Thread acceptThread;
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private volatile bool running;

        private const int CLOCK = 40001, TREND_INDEX = 40053, MODBUS_ADDR = 40049, TREND_WINDOW = 30513;

        /// <summary>Where the unit writes what it does (writes, forced coils, terminal lines); null for silence.</summary>
        public TextWriter Log;
        /// <summary>The loopback port actually listened on (useful when started on port 0).</summary>
        public int Port { get; private set; }
        /// <summary>How often the reset coil (address 17, coil 18) was forced.</summary>
        public int Resets { get; private set; }
        /// <summary>The last coil forced: zero-based address and value.</summary>
        public int LastCoilAddress { get; private set; } = -1;
        public bool LastCoilValue { get; private set; }

        public VArMinUnit(string imageFile)
        {
            Load(imageFile);
        }

        public static VArMinUnit Start(string address, int port, string imageFile)
        {
            VArMinUnit unit = new VArMinUnit(imageFile);
            unit.Start(address, port);
            return unit;
        }

        public void Start(string address, int port)
        {
            IPAddress ip = IPAddress.Parse(address);
            if (!IPAddress.IsLoopback(ip))
                throw new ArgumentException("The stand-in listens on a loopback address only.");
            listener = new TcpListener(ip, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            running = true;
            acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "VArMinDevice accept" };
            acceptThread.Start();
        }

        public void Stop()
        {
            running = false;
            try { listener?.Stop(); } catch (Exception) { }
            lock (clients)
            {
                foreach (TcpClient c in clients)
                    try { c.Close(); } catch (Exception) { }
                clients.Clear();
            }
            acceptThread?.Join(2000);
        }

        /// <summary>A register of the image by reference number (30001.., 40001..), unsigned.</summary>
        public int Register(int reference)
        {
            lock (image)
            {
                if (reference >= CLOCK && reference < CLOCK + 7) zClockToImage();
                return registers[reference];
            }
        }

        /// <summary>A coil (1..) or discrete input (10001..) of the image.</summary>
        public bool Bit(int reference)
        {
            lock (image) return bits[reference];
        }

        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: VArMinDevice <loopback address> <port> <image file>");
                Console.Error.WriteLine("   e.g. VArMinDevice 127.0.0.1 4000 varmin.image");
                return 2;
            }
            VArMinUnit unit = Start(args[0], int.Parse(args[1]), args[2]);
            unit.Log = Console.Out;
            Console.WriteLine("VAr-Min stand-in: unit " + unit.Register(MODBUS_ADDR) + " on " + args[0] + ":" + unit.Port + ", image " + args[2]);
            Console.WriteLine("Ctrl+C stops it.");
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            unit.Stop();
            return 0;
        }

        // ---------------------------------------------------------------- image file

        private void Load(string file)
        {
            int lineNo = 0;
            DateTime? clock = null;
            foreach (string raw in File.ReadAllLines(file))
            {
                lineNo++;
                string line = raw;
                int hash = line.IndexOf('#');
                if (hash >= 0) line = line.Substring(0, hash);
                string[] tok = line.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (tok.Length == 0) continue;
                try
                {
                    if (tok[0] == "id")
                    {
                        List<ushort> v = zValues(tok, 1);
                        slaveId = new byte[v.Count];
                        for (int i = 0; i < v.Count; i++) slaveId[i] = checked((byte)v[i]);
                    }
                    else if (tok[0] == "trend")
                    {
                        int chunk = int.Parse(tok[1]);
                        List<ushort> v = zValues(tok, 2);
                        if (v.Count != 96) throw new FormatException("a trend chunk holds 96 words");
                        trendStore[chunk] = v.ToArray();
                    }
                    else
                    {
                        int reference = int.Parse(tok[0]);
                        List<ushort> v = zValues(tok, 1);
                        for (int i = 0; i < v.Count; i++)
                        {
                            int r = reference + i;
                            if (r >= 1 && r <= 9999 || r >= 10001 && r <= 19999)
                            {
                                if (v[i] > 1) throw new FormatException("a coil or input is 0 or 1");
                                bits[r] = v[i] != 0;
                            }
                            else if (r >= 30001 && r <= 39999 || r >= 40001 && r <= 49999)
                                registers[r] = v[i];
                            else
                                throw new FormatException("no such reference " + r);
                        }
                    }
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is IndexOutOfRangeException)
                {
                    throw new FormatException(file + ":" + lineNo + ": " + ex.Message, ex);
                }
            }
            // The clock starts from the time the image holds; an image without one runs on host time.
            try
            {
                clock = new DateTime(2000 + registers[CLOCK], registers[CLOCK + 1], registers[CLOCK + 2],
                                     registers[CLOCK + 3], registers[CLOCK + 4], registers[CLOCK + 5]);
            }
            catch (Exception) { }
            if (clock.HasValue) clockOffset = clock.Value - DateTime.Now;
            address = (byte)registers[MODBUS_ADDR];
        }

        // Values: decimal (-32768..65535), 0x hex, f:<float> (two registers, low word first),
        // l:<uint32> (two registers, low word first), and N*<value> for N repeats.
        private static List<ushort> zValues(string[] tok, int from)
        {
            List<ushort> list = new List<ushort>();
            for (int t = from; t < tok.Length; t++)
            {
                string s = tok[t];
                int repeat = 1;
                int star = s.IndexOf('*');
                if (star > 0)
                {
                    repeat = int.Parse(s.Substring(0, star));
                    s = s.Substring(star + 1);
                }
                ushort[] words;
                if (s.StartsWith("f:"))
                {
                    uint b = BitConverter.ToUInt32(BitConverter.GetBytes(float.Parse(s.Substring(2), CultureInfo.InvariantCulture)), 0);
                    words = new[] { (ushort)(b & 0xFFFF), (ushort)(b >> 16) };
                }
                else if (s.StartsWith("l:"))
                {
                    uint b = uint.Parse(s.Substring(2));
                    words = new[] { (ushort)(b & 0xFFFF), (ushort)(b >> 16) };
                }
                else if (s.StartsWith("0x"))
                    words = new[] { ushort.Parse(s.Substring(2), NumberStyles.HexNumber) };
                else
                {
                    int v = int.Parse(s);
                    if (v < -32768 || v > 65535) throw new OverflowException(s + " does not fit a register");
                    words = new[] { (ushort)(v & 0xFFFF) };
                }
                for (int i = 0; i < repeat; i++) list.AddRange(words);
            }
            return list;
        }

        // ---------------------------------------------------------------- link

        private void AcceptLoop()
        {
            while (running)
            {
                TcpClient c;
                try { c = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                c.NoDelay = true;
                lock (clients) clients.Add(c);
                new Thread(() => Serve(c)) { IsBackground = true, Name = "VArMinDevice link" }.Start();
            }
        }

        private void Serve(TcpClient c)
        {
            Socket s = c.Client;
            List<byte> rx = new List<byte>();
            byte[] chunk = new byte[1024];
            try
            {
                while (running)
                {
                    if (!s.Poll(100000, SelectMode.SelectRead))
                    {
                        // A quiet line ends whatever partial frame was there, as the RTU silent interval does.
                        rx.Clear();
                        continue;
                    }
                    int n = s.Receive(chunk);
                    if (n <= 0) break;
                    for (int i = 0; i < n; i++) rx.Add(chunk[i]);
                    zTake(rx, s);
                }
            }
            catch (Exception) { }
            lock (clients) clients.Remove(c);
            try { c.Close(); } catch (Exception) { }
        }

        // Takes every complete Modbus frame or terminal line off the front of rx and answers it.
        private void zTake(List<byte> rx, Socket s)
        {
            while (rx.Count > 0)
            {
                int len = zFrameLength(rx);
                if (len > 0)
                {
                    byte[] frame = rx.GetRange(0, len).ToArray();
                    rx.RemoveRange(0, len);
                    byte[] reply = zModbus(frame);
                    if (reply != null) s.Send(reply);
                    continue;
                }
                int cr = rx.IndexOf(0x0D);
                bool text = true;
                for (int i = 0; i < (cr < 0 ? rx.Count : cr); i++)
                    if (rx[i] < 0x20 || rx[i] > 0x7E) text = false;
                if (text && cr >= 0)
                {
                    string line = Encoding.ASCII.GetString(rx.GetRange(0, cr).ToArray());
                    rx.RemoveRange(0, cr + 1);
                    if (rx.Count > 0 && rx[0] == 0x0A) rx.RemoveAt(0);
                    Log?.WriteLine("terminal: " + line);
                    s.Send(Encoding.ASCII.GetBytes(line + "\r\n"));
                    continue;
                }
                return;     // wait for more bytes (or the silent interval)
            }
        }

        // Length of a complete frame with a good CRC at the front of rx, or 0.
        private static int zFrameLength(List<byte> rx)
        {
            if (rx.Count < 4) return 0;
            int fc = rx[1];
            if (fc >= 1 && fc <= 6)
                return rx.Count >= 8 && zCrcOk(rx, 8) ? 8 : 0;
            if (fc == 15 || fc == 16)
            {
                if (rx.Count < 7) return 0;
                int len = 9 + rx[6];
                return rx.Count >= len && zCrcOk(rx, len) ? len : 0;
            }
            // Other codes (17 among them, which may carry padding) end where the CRC first checks.
            for (int len = 4; len <= rx.Count && len <= 256; len++)
                if (zCrcOk(rx, len)) return len;
            return 0;
        }

        private static bool zCrcOk(List<byte> rx, int len)
        {
            byte[] f = rx.GetRange(0, len).ToArray();
            int crc = zCrc(f, len - 2);
            return f[len - 2] == (crc & 0xFF) && f[len - 1] == (crc >> 8);
        }

        private static int zCrc(byte[] m, int n)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < n; i++)
            {
                crc ^= m[i];
                for (int j = 0; j < 8; j++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return crc;
        }

        private static byte[] zFrame(List<byte> body)
        {
            int crc = zCrc(body.ToArray(), body.Count);
            body.Add((byte)(crc & 0xFF));
            body.Add((byte)(crc >> 8));
            return body.ToArray();
        }

        // ---------------------------------------------------------------- Modbus

        private byte[] zModbus(byte[] f)
        {
            lock (image)
            {
                byte unit = address;
                int fc = f[1];
                if (f[0] != unit && !(f[0] == 0 && fc == 17))
                    return null;                        // another unit's frame, or a broadcast

                List<byte> r = new List<byte> { unit, (byte)fc };
                int addr = f.Length >= 4 ? (f[2] << 8) | f[3] : 0;
                int qty = f.Length >= 6 ? (f[4] << 8) | f[5] : 0;
                switch (fc)
                {
                    case 1:
                    case 2:
                        {
                            int bas = fc == 1 ? 1 : 10001;
                            if (qty < 1 || qty > 2000) return zException(unit, fc, 3);
                            for (int i = 0; i < qty; i++)
                                if (!bits.ContainsKey(bas + addr + i)) return zException(unit, fc, 2);
                            int nb = (qty + 7) / 8;
                            r.Add((byte)nb);
                            for (int b = 0; b < nb; b++)
                            {
                                int v = 0;
                                for (int k = 0; k < 8 && b * 8 + k < qty; k++)
                                    if (bits[bas + addr + b * 8 + k]) v |= 1 << k;
                                r.Add((byte)v);
                            }
                            return zFrame(r);
                        }
                    case 3:
                    case 4:
                        {
                            int bas = fc == 3 ? 40001 : 30001;
                            if (qty < 1 || qty > 125) return zException(unit, fc, 3);
                            for (int i = 0; i < qty; i++)
                                if (!registers.ContainsKey(bas + addr + i)) return zException(unit, fc, 2);
                            if (fc == 3 && addr + bas < CLOCK + 7 && addr + bas + qty > CLOCK) zClockToImage();
                            bool window = fc == 4 && bas + addr <= TREND_WINDOW + 96 && bas + addr + qty > TREND_WINDOW;
                            if (window) zTrendToImage();
                            r.Add((byte)(qty * 2));
                            for (int i = 0; i < qty; i++)
                            {
                                ushort v = registers[bas + addr + i];
                                r.Add((byte)(v >> 8));
                                r.Add((byte)(v & 0xFF));
                            }
                            // Each read of the window hands out the next chunk.
                            if (window && bas + addr == TREND_WINDOW)
                                registers[TREND_INDEX] = (ushort)(registers[TREND_INDEX] + 1);
                            return zFrame(r);
                        }
                    case 5:
                        {
                            if (!bits.ContainsKey(1 + addr)) return zException(unit, fc, 2);
                            if (qty != 0xFF00 && qty != 0x0000) return zException(unit, fc, 3);
                            bits[1 + addr] = qty == 0xFF00;
                            LastCoilAddress = addr;
                            LastCoilValue = qty == 0xFF00;
                            Log?.WriteLine("force coil " + (addr + 1) + " (address " + addr + ") " + (LastCoilValue ? "ON" : "OFF"));
                            if (addr == 17)
                            {
                                Resets++;
                                address = (byte)registers[MODBUS_ADDR];
                                Log?.WriteLine("reset");
                            }
                            return zFrame(new List<byte>(f).GetRange(0, 6));
                        }
                    case 6:
                        {
                            if (!registers.ContainsKey(40001 + addr)) return zException(unit, fc, 2);
                            if (40001 + addr >= CLOCK && 40001 + addr < CLOCK + 7) zClockToImage();
                            registers[40001 + addr] = (ushort)qty;
                            zWritten(40001 + addr, 1);
                            return zFrame(new List<byte>(f).GetRange(0, 6));
                        }
                    case 16:
                        {
                            if (qty < 1 || qty > 123 || f[6] != qty * 2) return zException(unit, fc, 3);
                            for (int i = 0; i < qty; i++)
                                if (!registers.ContainsKey(40001 + addr + i)) return zException(unit, fc, 2);
                            if (40001 + addr < CLOCK + 7 && 40001 + addr + qty > CLOCK) zClockToImage();
                            for (int i = 0; i < qty; i++)
                                registers[40001 + addr + i] = (ushort)((f[7 + i * 2] << 8) | f[8 + i * 2]);
                            zWritten(40001 + addr, qty);
                            return zFrame(new List<byte>(f).GetRange(0, 6));
                        }
                    case 17:
                        r.Add((byte)slaveId.Length);
                        r.AddRange(slaveId);
                        return zFrame(r);
                    default:
                        return zException(unit, fc, 1);
                }
            }
        }

        private static byte[] zException(byte unit, int fc, int code)
        {
            return zFrame(new List<byte> { unit, (byte)(fc | 0x80), (byte)code });
        }

        private void zWritten(int first, int count)
        {
            Log?.WriteLine("write " + count + " register(s) at " + first);
            // A written clock sets the unit's time.
            if (first < CLOCK + 7 && first + count > CLOCK)
            {
                try
                {
                    DateTime t = new DateTime(2000 + registers[CLOCK], registers[CLOCK + 1], registers[CLOCK + 2],
                                              registers[CLOCK + 3], registers[CLOCK + 4], registers[CLOCK + 5]);
                    clockOffset = t - DateTime.Now;
                }
                catch (Exception) { }
            }
        }

        private void zClockToImage()
        {
            if (!registers.ContainsKey(CLOCK)) return;
            DateTime t = DateTime.Now + clockOffset;
            registers[CLOCK] = (ushort)(t.Year - 2000);
            registers[CLOCK + 1] = (ushort)t.Month;
            registers[CLOCK + 2] = (ushort)t.Day;
            registers[CLOCK + 3] = (ushort)t.Hour;
            registers[CLOCK + 4] = (ushort)t.Minute;
            registers[CLOCK + 5] = (ushort)t.Second;
            registers[CLOCK + 6] = (ushort)(t.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)t.DayOfWeek);
        }

        // The window shows the chunk index, then the chunk's 96 words; words never recorded read 0xFFFF.
        private void zTrendToImage()
        {
            int chunk = registers.ContainsKey(TREND_INDEX) ? registers[TREND_INDEX] : 0;
            registers[TREND_WINDOW] = (ushort)chunk;
            ushort[] words;
            trendStore.TryGetValue(chunk, out words);
            for (int i = 0; i < 96; i++)
                registers[TREND_WINDOW + 1 + i] = words != null ? words[i] : (ushort)0xFFFF;
        }
    }
}
