/*
 * Polls the device link every 150 ms, reconnecting and checking status through state shared in
 * @global. Each tick returns early while comBusy or bootForm is set, then claims comBusy and
 * reconnects when disconnected or when spotCheck is 0. It probes with zReadIDReg or zReadMenu and
 * clears the status strings on failure. spotCheck counts ticks to schedule these checks, and
 * restart_count counts failed reads. start must run before stop, because stop uses the timer that
 * start creates.
 */
using System.Timers;

namespace VAr_Min_Companion_Software {
    
    
    class comStatus {
        
        /// <summary>
        /// Set to 10 after a good read and decremented on each tick with invalid data.
        /// </summary>
        private static int restart_count;
        
        /// <summary>
        /// Tick counter that wraps to 0. A value of 0 forces a reconnect and a value of 2 forces an
        /// ID-register probe.
        /// </summary>
        private static int spotCheck;
        
        private static System.Timers.Timer tmrRead;

        public static void start() {
            tmrRead = new System.Timers.Timer(10000);
            tmrRead.Elapsed += readTimer;
            // This overrides the 10000 ms given to the constructor, so ticks fire every 150 ms.
            tmrRead.Interval = 150;
            tmrRead.Enabled = true;
        }

        public static void stop() {
            tmrRead.Enabled = false;
        }

        public static void noSpot() {
            spotCheck = 0;
        }

        private static void readTimer(object source, ElapsedEventArgs e) {
            // comBusy stops this tick from touching the link while another tick or caller holds
            // it.
            if (@global.comBusy || @global.bootForm) {
                return;
            }
            @global.comBusy = true;
            if (@global.connected == false) {
                @global.tss0 = communicate.zConnect();
            }
            else {
                if (spotCheck == 0) {
                    @global.tss0 = communicate.zConnect();
                }
            }
            if (@global.connected) {
                if (@global.responding == false) {
                    // && short-circuits, so zReadMenu runs only after zReadIDReg fails, and "No
                    // Response" shows only when both reads fail.
                    if ((communicate.zReadIDReg(false) == false 
                                && (@global.zReadMenu(false) == false))) {
                        @global.valid_data = false;
                        @global.tss1 = "No Response";
                        @global.tss2 = "";
                        @global.tss3.Text = "";
                    }
                }
                else if (spotCheck == 2) {
                    if ((communicate.zReadIDReg(false) == false)) {
                        @global.valid_data = false;
                        @global.tss1 = "No Response";
                        @global.tss2 = "";
                        @global.tss3.Text = "";
                    }
                    else {
                        restart_count = 10;
                    }
                }
                if (@global.responding) {
                    if ((@global.valid_data == false)) {
                        // Starting from 10, the tenth consecutive invalid tick reaches 0 and
                        // passes false instead of !userOff.
                        if (((restart_count = (restart_count - 1)) == 0)) {
                            @global.zReadMenu(false);
                        }
                        else {
                            @global.zReadMenu(!@global.userOff);
                        }
                    }
                    else {
                        restart_count = 10;
                    }
                }
            }
            else {
                @global.responding = false;
                @global.valid_data = false;
                @global.tss1 = "";
                @global.tss2 = "";
                @global.tss3.Text = "";
            }
            @global.comBusy = false;
            if (Properties.Settings.Default.UseTCP) {
                if (comm.zActive()) {
                    // With TCP active, spotCheck cycles 0..199, so a reconnect happens every 200
                    // ticks (about 30 s). Otherwise it happens every 20 ticks (about 3 s).
                    if (((spotCheck = (spotCheck + 1)) >= 200)) {
                        spotCheck = 0;
                    }
                }
                else {
                    if (((spotCheck = (spotCheck + 1)) >= 20)) {
                        spotCheck = 0;
                    }
                }
            }
            else {
                if (((spotCheck = (spotCheck + 1)) >= 20)) {
                    spotCheck = 0;
                }
            }
        }
    }
}
