/*
 * Routes each connection, send and response call to either the ftdi or the tcp class, chosen by
 * the comm_type string. zOpen has to run first. It sets comm_type from the UseTCP setting and
 * copies the chosen backend's fText, and every later call switches on that same value. An
 * unrecognized type makes each method do nothing or return false or 0.
 */
using System.Linq;
using System.Windows.Forms;

namespace VAr_Min_Companion_Software
{
    class comm //this intermediary class deterministically directs UI service to whatever gateway software it is referencing
    {
        private static string _comm_type;
        public static string comm_type
        {
            get
            {
                // When overWriteCommTypeToFTDI is true, the getter reports "FTDI" whatever was
                // stored, so every switch below picks ftdi even after zOpen chose TCP.
                if (overWriteCommTypeToFTDI) return "FTDI"; //overwrite to FTDI, avoiding project-wide replace that could lead to other problems
                else return _comm_type;
            }
            set
            {
                _comm_type = value;
            }
        }
        public static string fText = "No VAr-Min";
        public static bool overWriteCommTypeToFTDI = false;

        public static bool zOpen()
        {
            bool _result = false;

            // The setting is reread on every open, so a changed UseTCP takes effect only at the
            // next zOpen.
            if (VAr_Min_Companion_Software.Properties.Settings.Default.UseTCP) comm_type = "TCP";
            else comm_type = "FTDI";

            switch (comm_type)
            {
                case "FTDI" :
                    _result = ftdi.zOpen();
                    // fText keeps the value copied from the backend at the last zOpen; later calls
                    // do not refresh it.
                    fText = ftdi.fText;
                    return _result;
                case "TCP":
                    _result = tcp.zOpen();
                    fText = tcp.fText;
                    return _result;
                default:
                    return false;
            }
        }

        public static void zClose()    {
            // There is no default case, so with an unknown or unset comm_type zClose does nothing.
            switch(comm_type)       {
                case "FTDI":
                    ftdi.zClose(); 
                    return;
                case "TCP":
                    tcp.zClose();
                    return;
            }
        }

        public static bool zActive()       {
            switch (comm_type)
            {
                case "FTDI":
                    return ftdi.zActive();
                case "TCP":
                    return tcp.zActive();
                default:
                    return false;
            }
        }

        //THIS layer is just the switchboard
        public static bool zSend(byte[] msg, int numByte, bool dtr)            {
            switch (comm_type)
            {
                case "FTDI":
                    return ftdi.zSend(msg, numByte, dtr);
                case "TCP":
                    // The tcp path takes no dtr argument, so the dtr flag only matters for FTDI
                    // sends.
                    return tcp.zSend(msg, numByte);
                default:
                    return false;
            }
        }

        //since this isn't the comm layer, and since waiting for response is from deterministic ZSend, response comes from here too
        public static uint zModbusResponse(ref byte[] rsp, int tmout)      {
            // The chosen backend fills rsp and supplies the uint result; an unknown comm_type
            // leaves rsp untouched and returns 0.
            switch (comm_type)
            {
                case "FTDI":
                    return ftdi.zModbusResponse(ref rsp, tmout);
                case "TCP":
                    return tcp.zModbusResponse(ref rsp, tmout);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Same routing as zModbusResponse, but without a timeout argument.
        /// </summary>
        public static uint zMaintenanceResponse(ref byte[] rsp)            {
            switch (comm_type)
            {
                case "FTDI":
                    return ftdi.zMaintenanceResponse(ref rsp);
                case "TCP":
                    return tcp.zMaintenanceResponse(ref rsp);
                default:
                    return 0;
            }
        }
    }
}
