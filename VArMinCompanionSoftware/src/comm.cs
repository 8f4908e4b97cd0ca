/*
 * Routes connection calls to one of two transport classes, ftdi or tcp, chosen by a shared static
 * type string. zOpen must run first: it sets that string from the UseTCP setting, opens the chosen
 * transport and copies that transport's fText tag. The other methods then switch on the same
 * string. Before any value is set, and with the override flag off, the type is null, so calls fall
 * through to false, 0 or no action.
 */
using System;
using System.Linq;

using log4net;
using FTD2XX_NET;
using System.Windows.Forms;
using System.Net.Sockets;



namespace VAr_Min_Companion_Software
{
    class comm
    {
        /// <summary>
        /// Starts as "No VAr-Min" and is replaced by the opened transport's fText on each zOpen
        /// that reaches a known type.
        /// </summary>
        public static string fText = "No VAr-Min"; // functionality tag


        static private string _comm_type;

        public static bool overWriteCommTypeToFTDI = false;
        public static string comm_type {
            get 
            {
                // When set, this flag overrides the stored value, so even after zOpen picks TCP
                // from the settings, the switches below take the FTDI path.
                if (overWriteCommTypeToFTDI)
                {
                    return "FTDI";
                }

                return _comm_type;
            }

            set { _comm_type = value; }
        }
        
        public static bool zOpen()
        {
            if (Properties.Settings.Default.UseTCP)
            {
                comm_type = "TCP";
            }
            else
            {
                comm_type = "FTDI";
            }
            switch (comm_type)
            {
                case "FTDI":
                    bool success = ftdi.zOpen();
                    fText = ftdi.fText;
                    return success;
                case "TCP":
                    bool success1 = tcp.zOpen();
                    fText = tcp.fText;
                    return success1;
                default:
                    return false;
            }
        }
        public static void zClose()
        {
            switch (comm_type)
            {
                case "FTDI":
                    ftdi.zClose();
                    break;
                case "TCP":
                    tcp.zClose();
                    break;
            }
        }
        public static bool zActive()
        {
            switch (comm_type)
            {
                case "FTDI":
                    return ftdi.zActive();
                case "TCP":
                    return tcp.zActive();
            }
            return false;
        }
        /// <summary>
        /// The dtr flag reaches only the FTDI path; the tcp send takes just the buffer and byte
        /// count.
        /// </summary>
        public static bool zSend(byte[] msg, int numByte, Boolean dtr)   /* send from *msg */
        {
            switch (comm_type) {
                case "FTDI":
                    return ftdi.zSend(msg, numByte, dtr);
                case "TCP":
                    return tcp.zSend(msg, numByte);
            }
            return false;
        }
        /// <summary>
        /// Returns the transport's uint result, or 0 when the type matches neither case.
        /// </summary>
        public static uint zModbusResponse(ref byte[] rsp, int tmout)  /* receive response */
        {
        
            switch (comm_type)
            {
                case "FTDI":
                    return ftdi.zModbusResponse(ref rsp, tmout);
                case "TCP":
                    return tcp.zModbusResponse(ref rsp, tmout);
            }
            return 0;
        }
  
        public static uint zMaintenanceResponse(ref byte[] rsp)  /* receive response from Maintenance Rx DWOS board*/
        {
            switch (comm_type)
            {
                case "FTDI":
                    return ftdi.zMaintenanceResponse(ref rsp);
                case "TCP":
                    return tcp.zMaintenanceResponse(ref rsp);
            }
            return 0;
        }
    }
}
