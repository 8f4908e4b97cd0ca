/*
 * Runs one text command over comm. zSendRequest packs it as bytes ending in a carriage return, and
 * zCommand then turns the bytes that comm.zMaintenanceResponse writes into the shared buffer into
 * a string.
 */
using System;


namespace VAr_Min_Companion_Software
{
    class maintenance
    {
        public static byte[] response = new byte[512];

        public static string zCommand(string cmd)
        {
            zSendRequest(cmd);
            uint response_length = (comm.zMaintenanceResponse(ref response));
            string strResponse = "";
            for (int i = 0; i < response_length; i++)
            {
                strResponse += Convert.ToChar(response[i]).ToString();
            }
            return strResponse;
        }

        public static void zSendRequest(string s)
        {
            byte[] bSend = new byte[32];
            for (int i = 0; i < s.Length; i++)
            {
                bSend[i] = Convert.ToByte(s[i]);
            }
            // The command must be under 32 characters, each fitting in one byte, or an exception
            // follows.
            bSend[s.Length] = 0x0d;
            comm.zSend(bSend, s.Length + 1, false);
        }
    }
}
