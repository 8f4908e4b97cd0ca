/*
 * Holds one static TCP connection, polls it on a timer and gathers the bytes it receives into a
 * 4096-byte buffer that callers drain through Response. Connect must run first. It opens the
 * socket within a timeout, gets the stream and starts a 10 ms timer. On each tick the handler
 * updates State and reads data under rspLock. Disconnect stops the timer and closes the client.
 */
using System;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.Timers;

namespace tcpClient {
    public class tcp_client { 
        private static ASCIIEncoding encoder = new ASCIIEncoding();
        private static System.Timers.Timer tmrState;

        private static TcpClient client;
        private static NetworkStream clientStream;
       
        private static string ip;
        private static int port;

        /// <summary>
        /// rsp and bufp are shared by the timer thread and Response, and bufp counts the valid
        /// bytes starting at index 0.
        /// </summary>
        static byte[] rsp = new byte[4096];
        static int bufp = 0;
        private static readonly object rspLock = new object();
        static string state = "";
        public static string State {get {return state;}}
        public static int Available {get {return bufp;}}

        public static byte[] Response {
            get {
                lock (rspLock) {
                    // Copies only the valid bytes and resets bufp, so each byte is returned once;
                    // with 300 bytes buffered this returns 300 bytes and Available becomes 0.
                    byte[] x = new byte[bufp];
                    Array.Copy(rsp, x, x.Length);
                    bufp = 0;
                    return x;
                }
            }
        }

        public static bool Connect(string ipn, int portn) {
            return (Connect(ipn, portn, 3000));
        }

        public static bool Connect(string ipn, int portn, int waitn) {
            IAsyncResult result;

            client = new TcpClient ();
            ip = ipn;
            port = portn;
            result = client.BeginConnect(ip, port, null, null);
            WaitHandle wh = result.AsyncWaitHandle;
            try {
                // If the connect does not finish within waitn milliseconds (3000 from the
                // two-argument overload), the client is closed and false is returned.
                if (!result.AsyncWaitHandle.WaitOne(waitn, false)) {
                    client.Close();
                    return false;
                }
            }
            catch (Exception) {
                return (false);
            }
            finally {
                wh.Close();
            }
            if (!client.Connected) return false;

            clientStream = client.GetStream();
            
            tmrState = new System.Timers.Timer(10000);
            tmrState.Elapsed += new ElapsedEventHandler(eventStateTimeout);
            // This replaces the 10000 ms given to the constructor, so the poll runs every 10 ms.
            tmrState.Interval = 10;
            tmrState.Enabled = true;

            return (true);
        }

        public static void Disconnect()
        {
            tmrState.Enabled = false;
            client.Close();
        }

        public static void Send(byte[] og, int dly, int len) {
            try {
                if (dly == 0) { 
                    clientStream.Write(og, 0, len);
                    clientStream.Flush();
                    return;
                }
                // With a nonzero delay each byte is written and flushed on its own; len 5 with dly
                // 20 takes about 100 ms.
                for (int i=0;i<len;i++) {
                    clientStream.Write(og, i, 1);					
                    clientStream.Flush();  
                    Thread.Sleep(dly);
                }
            }
            catch {
            };
        }
        private static void eventStateTimeout(Object source, ElapsedEventArgs e)
        {
            int rc;

            try {
                if (client.Connected) {
                    state = "Connected to " + ip + " on port " + port;
                    rc = 0;
                    lock (rspLock)
                    if (clientStream.DataAvailable) {
                        // Each read is capped by the space left and by 1024; with bufp at 3500,
                        // room is 596, so at most 596 bytes are read.
                        int room = rsp.Length - bufp;
                        rc = clientStream.Read(rsp, bufp, room < 1024 ? room : 1024);
                        bufp += rc;
                    }
                }
                else state = "Closed";
            }
            catch {
                state = "Closed";
            }
        }
    }
}
