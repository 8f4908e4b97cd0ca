/*
 * Polls the device on a background timer every 150 ms. Each tick reconnects, probes the ID
 * register and refreshes the menu readout, and it writes shared status fields in global. The
 * comBusy flag in global keeps a tick from overlapping other communication. A rolling spotCheck
 * counter decides when to re-run the connect step (at 0) and when to re-probe a device that is
 * already responding (at 2). Call start before stop, because stop uses the timer that start
 * creates.
 */
using System;


using C1.Win.C1FlexGrid;

namespace VAr_Min_Companion_Software
{
    class comStatus
    {
        static int restart_count;

        static int spotCheck;

        static System.Timers.Timer tmrRead;

        public static void start()
        {
            tmrRead = new System.Timers.Timer(10000);

            tmrRead.Elapsed += readTimer;

            // This replaces the 10000 passed to the constructor, so ticks come every 150 ms.
            tmrRead.Interval = 150;
            
            tmrRead.Enabled = true;
        }

        public static void stop()
        {
            tmrRead.Enabled = false;
        }

        public static void noSpot()
        {
            // Resetting the counter makes the next tick call zConnect again, even while connected.
            spotCheck = 0;
        }

        private static void readTimer(Object source, System.Timers.ElapsedEventArgs e)
        {
            // While comBusy or bootForm is set, the whole tick is skipped, including the counter
            // advance.
            if (!(global.comBusy | global.bootForm))
            {
                global.comBusy = true;

                if (!global.connected)

                    global.tss0 = communicate.zConnect();
                else
                    if (spotCheck == 0)
                        global.tss0 = communicate.zConnect();

                if (global.connected)
                {
                    if (! global.responding)
                    {
                        if (!communicate.zReadIDReg(false))
                        {
                            // The menu read runs only when the ID register read fails; if both
                            // fail, the status text is cleared.
                            if (! global.zReadMenu(false))
                            {
                                global.valid_data = false;
                                global.tss1 = "No Response";
                                global.tss2 = "";
                                global.tss3.Text = "";
                            }
                        }
                    }
                    else
                    {
                        if (spotCheck == 2)
                        {
                            if (!communicate.zReadIDReg(false))
                            {
                                global.valid_data = false;
                                global.tss1 = "No Response";
                                global.tss2 = "";
                                global.tss3.Text = "";
                            }
                            else
                                restart_count = 10;
                        }
                    }

                    if (global.responding)
                    {
                        if (!global.valid_data)
                        {
                            // restart_count is set to 10 whenever data is valid or the ID probe
                            // succeeds. On each invalid-data tick it is decremented, and the tick
                            // that reaches zero passes false instead of !userOff.
                            if ((restart_count = restart_count - 1) == 0)
                                global.zReadMenu(false);
                             else
                                global.zReadMenu(!global.userOff);
                        }
                        else
                            restart_count = 10;
                    }
                }
                else
                {
                    global.responding = false;
                    global.valid_data = false;
                    global.tss1 = "";
                    global.tss2 = "";
                    global.tss3.Text = "";
                }
                
                global.comBusy = false;

                if (VAr_Min_Companion_Software.Properties.Settings.Default.UseTCP)
                {
                    // One spotCheck cycle is 200 ticks (about 30 s) while TCP is active and 20
                    // ticks (about 3 s) otherwise.
                    if (comm.zActive())
                    {
                        if ((spotCheck = spotCheck + 1) >= 200)
                            spotCheck = 0;
                    }
                    else
                    {
                        if ((spotCheck = spotCheck + 1) >= 20)
                            spotCheck = 0;
                    }
                }
                else
                {
                    if ((spotCheck = spotCheck + 1) >= 20)
                        spotCheck = 0;
                }
            }
        }
    }
}
