/*
 * Drives the instantaneous-readings dialog. A one-second poll timer refreshes metering, switch
 * status, operating mode, lockouts, inhibit timers and the device clock, taking values from the
 * simulator object while it is active and otherwise from device registers read through
 * communicate. Command buttons use an arm-then-confirm pattern: the first click turns the button
 * red and the second click sends the command, with switch, mode and counter commands routed
 * through zForce. The busy flag is shared by the tick, zOperate and zCalibrate, so a command or
 * calibration requested during a poll is stored and replayed by the next tick through the force or
 * calibrate flag, and the quit flag defers closing the same way. Calibration scales the per-phase
 * factors in communicate.fudge by the ratio of the meter reading to the device reading and writes
 * them back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using log4net;
using System.Reflection;

namespace VAr_Min_Companion_Software
{
    public partial class frmInstantaneous : Form
    {
        /// <summary>
        /// One logger for the class, named after the declaring type, records user actions and
        /// calibration errors.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// InitializeComponent also creates tmrPoll with Enabled set to true, so polling ticks
        /// start as soon as the form processes messages.
        /// </summary>
        public frmInstantaneous()
        {
            InitializeComponent();
        }
        //***************************************
        //flags and variables
        //**************************************
        bool busy = false;
        /// <summary>
        /// Set when Exit is pressed while busy; the next tick closes the form instead of closing it
        /// in the middle of a poll or command.
        /// </summary>
        bool quit = false;
        /// <summary>
        /// Pending-command flag set by zForce while busy; the tick clears it and runs zOperate with
        /// the stored bit and state.
        /// </summary>
        bool force = false;
        /// <summary>
        /// Pending-calibration flag set by zCal while busy; the tick clears it and runs zCalibrate
        /// using calcur.
        /// </summary>
        bool calibrate = false;
        /// <summary>
        /// Argument for the pending command; zOperate uses it only for bit 2, where true selects
        /// remote and false selects auto.
        /// </summary>
        bool state = false;
        /// <summary>
        /// Command number for zOperate and zForceCoil. It stays -1 until the first call to zForce.
        /// </summary>
        int bit = -1;
        /// <summary>
        /// Chooses the calibration branch in zCalibrate: true calibrates current, false calibrates
        /// voltage.
        /// </summary>
        bool calcur = false;
        /// <summary>
        /// Last minute value written by zAddTime, so that each minute value triggers only one clock
        /// write.
        /// </summary>
        int minute = 0;
        /// <summary>
        /// Once simulator data has been shown, the first poll after the simulator becomes inactive
        /// closes the form instead of switching to device reads.
        /// </summary>
        bool sim_was_active = false;
        //************************************************************
        //scan instantaneous readings from device
        //************************************************************
        private void tmrPoll_Tick(object sender, EventArgs e)
        {

            // The tick is skipped while a poll, command or calibration is running. This matters
            // because a MessageBox in zCalibrate runs a modal message loop that keeps delivering
            // timer ticks.
            if (busy == true) return;
            busy = true;

            zPoll();

            // busy is cleared before deferred work runs, because zOperate and zCalibrate each set
            // and clear it themselves.
            busy = false;

            // At most one deferred action runs per tick, in the order quit, force, calibrate. If
            // force and calibrate are both set, the calibration waits for the following tick.
            if (quit == true)
            {
                Close();
            }
            else if (force == true)
            {
                force = false;
                zOperate();
            }
            else if (calibrate == true)
            {
                calibrate = false;
                zCalibrate();
            }
        }

        private void zPoll()
        {
            double voltage_pri, voltage_sec, kW, kVAr;
            // The simulator branch writes all labels directly and never touches comBusy or the
            // device.
            if (sim.simActive)
            {
                sim_was_active = true;
                //update the variables with the values from the simulator
                lbvVolts.Text = sim.voltage.ToString("0.0");
                lbvAmps.Text = sim.current.ToString("0");
                // The simulator kV value is multiplied by 1000 and shown with no decimals; for
                // example, 7.2 is shown as "7200".
                lbvkV.Text = (sim.kV * 1000).ToString("0");
                lbvFreq.Text = sim.frequency.ToString("0.00");
                lbvPF.Text = sim.pwrFactor.ToString("0");
                lbvNeutral.Text = sim.neutral_cap.ToString("0");
                lbvAmbient.Text = sim.ambient.ToString();
                lbvVCor.Text = sim.vCorrected.ToString("0.0");
                lbvkW.Text = sim.kW.ToString("0");
                lbvkVAr.Text = sim.kVAr.ToString("0");
                lbvkVA.Text = sim.kVA.ToString("0");
                lbvAngle.Text = sim.angle.ToString("0");
                lbvIndoor.Text = sim.indoor.ToString();
                lbvOperations.Text = sim.operations.ToString();

                // The load-side group is hidden in simulation and shown again when device readings
                // succeed.
                gbxLoadSide.Visible = false;

                // Only a capSwitch value of exactly 255 shows Closed; every other value shows
                // Open.
                if (sim.capSwitch == 255) lbvStatus.Text = "Closed";
                else lbvStatus.Text = "Open";

                // A man_switch value of 3 disables all four command buttons. Otherwise, a nonzero
                // op_mode means Remote, which enables Close, Open and Auto, and zero means Auto,
                // which enables only Remote.
                if (sim.control.man_switch == 3)
                {
                    lbvMode.Text = "Manual";
                    butClose.Enabled = false;
                    butOpen.Enabled = false;
                    butAuto.Enabled = false;
                    butRemote.Enabled = false;
                }
                else
                {
                    if (sim.control.op_mode != 0)
                    {
                        lbvMode.Text = "Remote";
                        butClose.Enabled = true;
                        butOpen.Enabled = true;
                        butAuto.Enabled = true;
                        butRemote.Enabled = false;
                    }
                    else
                    {
                        lbvMode.Text = "Auto";
                        butClose.Enabled = false;
                        butOpen.Enabled = false;
                        butAuto.Enabled = false;
                        butRemote.Enabled = true;
                    }
                }
                // Any pending text other than the exact string "Nothing Pending" counts as
                // pending. The action shown is the opposite of the current switch position.
                if (sim.pending != "Nothing Pending")
                {
                    if (sim.capSwitch == 255) lbvAction.Text = "Open";
                    else lbvAction.Text = "Close";
                }
                else lbvAction.Text = "No Action";

                // The timer array indexes 5, 4 and 8 feed the delay, anti-oscillation and
                // discharge labels.
                lbvDelay.Text = sim.timer[5].ToString();
                lbvAntiOsc.Text = sim.timer[4].ToString();
                lbvCapDischg.Text = sim.timer[8].ToString();
                lbvFuse.Text = "OK";
            }
            else
            {
                // When sim_was_active is set, the form closes, and this poll does no device read.
                if (sim_was_active == true) Close();

                else if (@global.comBusy == false)
                {
                    // The shared comBusy flag serializes communication. If another part of the
                    // program holds it, this whole poll is skipped and the labels keep their last
                    // values.
                    @global.comBusy = true;

                    //binary status info
                    if (communicate.zReadInstantaneousRegs(false))
                    {
                        // The load-side group appears only after the instantaneous register read
                        // succeeds; if the read fails, the metering labels keep their previous
                        // values.
                        gbxLoadSide.Visible = true;
                        voltage_pri = communicate.inst.voltageSec;
                        voltage_sec = communicate.inst.voltagePri;
                        kW = communicate.inst.kW;
                        kVAr = communicate.inst.kVAr;

                        //update variables from device registers
                        lbvVolts.Text = voltage_pri.ToString("0.0");
                        lbvAmps.Text = communicate.inst.current.ToString("0");
                        lbvkV.Text = voltage_sec.ToString("0");
                        lbvFreq.Text = communicate.inst.frequency.ToString("0.00");
                        lbvPF.Text = communicate.inst.pf.ToString("0");
                        lbvNeutral.Text = communicate.inst.curNeut.ToString("0");
                        lbvAmbient.Text = communicate.inst.tempAmbient.ToString();
                        lbvVCor.Text = communicate.inst.voltageCor.ToString("0.0");
                        lbvkW.Text = kW.ToString("0");
                        lbvkVAr.Text = kVAr.ToString("0");
                        lbvkVA.Text = communicate.inst.kVA.ToString("0");
                        lbvAngle.Text = communicate.inst.angle.ToString("0");
                        lbvIndoor.Text = communicate.inst.tempIndoor.ToString();
                        lbvOperations.Text = communicate.inst.countSwitchOp.ToString();

                        //display appropriate labels depending on LPS position
                        if (communicate.wiz.lpsPos == 0)
                        {
                            // An lpsPos of 0 puts the metered values on the source side and the
                            // calculated values on the load side; any other value swaps the two
                            // titles.
                            gbxMetering.Text = "Metered Values - Source Side";
                            gbxLoadSide.Text = "Calculated Values - Load Side";
                        }
                        else
                        {
                            gbxMetering.Text = "Metered Values - Load Side";
                            gbxLoadSide.Text = "Calculated Values - Source Side";
                        }

                        // regardless of model show our calculated load side values
                        // For NC400 we don't know the primary voltage and so
                        // we can use the secondary voltage instead
                        if (communicate.binary.status == false)
                        {
                            // When binary.status is false, the calculated group simply repeats the
                            // metered amps, kVA, kVAr and PF text, with no bank correction.
                            lbvAmpsLoad.Text = lbvAmps.Text;
                            lbvkVALoad.Text = lbvkVA.Text;
                            lbvkVArLoad.Text = lbvkVAr.Text;
                            lbvPFLoad.Text = lbvPF.Text;
                        }
                        else
                        {
                            double capBank = communicate.wiz.capBank;
                            // Scales the bank rating by the square of voltage_pri over 14400. For
                            // example, a capBank of 300 gives 300 at a voltage_pri of 120, and 300
                            // × 15876 / 14400 ≈ 330.8 at 126.
                            capBank = capBank * Math.Pow(voltage_pri, 2.0d) / 14400.0d;

                            double newkVAr;
                            // The scaled bank is added to the metered kVAr when lpsPos is 0 and
                            // subtracted otherwise. For example, metered kVAr -30 with a bank of
                            // 330 gives 300 in the first case.
                            if (communicate.wiz.lpsPos == 0) newkVAr = communicate.inst.kVAr + capBank;
                            else newkVAr = communicate.inst.kVAr - capBank;

                            // Apparent power is rebuilt from the metered kW and the corrected
                            // kVAr. For example, kW 400 and kVAr 300 give 500.
                            double newkVA = Math.Sqrt(Math.Pow(kW, 2) + Math.Pow(newkVAr, 2));
                            double newAmps;
                            // Amps are computed as kVA × 333.333 / voltage_sec, so 500 kVA at 7200
                            // gives about 23.1. A voltage_sec of zero shows 0 amps instead of
                            // dividing by zero.
                            if (voltage_sec != 0) newAmps = newkVA * 333.333 / voltage_sec;
                            else newAmps = 0;
                            int sign = Math.Sign(newkVAr);
                            // PF is shown as a percentage signed like the corrected kVAr: 400 /
                            // 500 gives 80, or -80 when kVAr is negative.
                            double newPF = 100d * (double)sign * kW / newkVA;

                            lbvAmpsLoad.Text = newAmps.ToString("0");
                            lbvkVArLoad.Text = newkVAr.ToString("0");
                            lbvkVALoad.Text = newkVA.ToString("0");
                            lbvPFLoad.Text = newPF.ToString("0");

                        }

                        // On three-phase units, the checked phase radio button picks which voltage
                        // and current feed the calibration labels beside the meter-entry boxes.
                        if (@global.threePhaseThis())
                        {
                            communicate.zReadVI3Regs(false);

                            if (rbA.Checked)
                            {
                                lblCalVoltage.Text = communicate.inst.voltageA.ToString("0.0");
                                // The raw current is divided by 60 for display; for example, 90 is
                                // shown as "1.5".
                                lblCalCurrent.Text = (communicate.inst.currentA / 60.0).ToString("0.0");
                            }
                            else if (rbB.Checked)
                            {
                                lblCalVoltage.Text = communicate.inst.voltageB.ToString("0.0");
                                lblCalCurrent.Text = (communicate.inst.currentB / 60.0).ToString("0.0");
                            }
                            else
                            {
                                lblCalVoltage.Text = communicate.inst.voltageC.ToString("0.0");
                                lblCalCurrent.Text = (communicate.inst.currentC / 60.0).ToString("0.0");
                            }
                        }
                        else
                        {
                            // Single-phase units always show voltageSec and the total current,
                            // whatever radio button is checked.
                            lblCalVoltage.Text = communicate.inst.voltageSec.ToString("0.0");
                            lblCalCurrent.Text = (communicate.inst.current / 60.0).ToString("0.0");
                        }
                    }

                    //read control and status registers
                    if (communicate.zReadBinaryRegs(false))
                    {
                        //update variables from device registers
                        if (communicate.binary.status) lbvStatus.Text = "Closed";
                        else lbvStatus.Text = "Open";


                        //to save reads on a spi cap bank, 
                        //do not update lockout checkboxes unless this bank has lockouts
                        if (@global.lockoutOK())
                        {
                            // When lockoutOK returns false, the read-only lockout checkboxes keep
                            // whatever state they last had.
                            chkBlownFuse.Checked = communicate.binary.fuseLO;
                            chkSwitchFail.Checked = communicate.binary.malfLO;
                            chkAlgOsc.Checked = communicate.binary.oscLO;
                            chkTHD.Checked = communicate.binary.thdLO;
                        }


                        // A manual position reported by the binary registers skips the
                        // control-register read entirely, which saves one read per tick.
                        if (communicate.binary.manual)
                        {
                            lbvMode.Text = "Manual";
                            butClose.Enabled = false;
                            butOpen.Enabled = false;
                            butAuto.Enabled = false;
                            butRemote.Enabled = false;
                        }
                        else
                        {
                            // If the control-register read fails, the mode label and button
                            // enables keep their state from the previous poll.
                            if (communicate.zReadControlRegs(false))
                            {
                                if (communicate.control.remote)
                                {
                                    lbvMode.Text = "Remote";
                                    butClose.Enabled = true;
                                    butOpen.Enabled = true;
                                    butAuto.Enabled = true;
                                    butRemote.Enabled = false;
                                }
                                else
                                {
                                    lbvMode.Text = "Auto";
                                    butClose.Enabled = false;
                                    butOpen.Enabled = false;
                                    butAuto.Enabled = false;
                                    butRemote.Enabled = true;
                                }
                            }
                        }
                        //display status
                        if (communicate.binary.pending)
                        {
                            // As in simulation, the pending action is shown as the opposite of the
                            // present switch status.
                            if (communicate.binary.status) lbvAction.Text = "Open";
                            else lbvAction.Text = "Close";
                        }
                        else lbvAction.Text = "No Action";

                        // The inhibit timer labels are refreshed only after a successful binary
                        // read, even though their values come from the instantaneous registers.
                        lbvDelay.Text = communicate.inst.timerOpDelay.ToString();
                        lbvAntiOsc.Text = communicate.inst.timerAntiOsc.ToString();
                        lbvCapDischg.Text = communicate.inst.timerDischarge.ToString();

                        //fuse blown / OK regardless of button state
                        if (communicate.binary.statusNeut) lbvFuse.Text = "Blown";
                        else lbvFuse.Text = "OK";

                        //update date and time
                        if (communicate.zReadDateTimeRegs(false))
                        {
                            //follow BCD convention for date
                            string S = @global.dec2(communicate.date_time.month);
                            S = S + "-" + @global.dec2(communicate.date_time.day);
                            // The year is stored as an offset from 2000; for example, 24 is shown
                            // as 2024. Month, day, hour, minute and second are each formatted
                            // through dec2.
                            S = S + "-" + Convert.ToString(communicate.date_time.year + 2000);
                            lbvDate.Text = S;
                            //follow BCD convention for time
                            S = @global.dec2(communicate.date_time.hour);
                            S = S + ":" + @global.dec2(communicate.date_time.minute);
                            S = S + ":" + @global.dec2(communicate.date_time.second);
                            lbvTime.Text = S;
                            // Values 1 to 6 map Monday to Saturday. Any other value, including 0
                            // and 7, is shown as Sunday.
                            switch (communicate.date_time.weekday)
                            {
                                case 1:
                                    S = "Monday";
                                    break;
                                case 2:
                                    S = "Tuesday";
                                    break;
                                case 3:
                                    S = "Wednesday";
                                    break;
                                case 4:
                                    S = "Thursday";
                                    break;
                                case 5:
                                    S = "Friday";
                                    break;
                                case 6:
                                    S = "Saturday";
                                    break;
                                default:
                                    S = "Sunday";
                                    break;
                            }
                            lbvDOW.Text = S;
                        }
                    }
                    // comBusy is released after all reads, whether or not each read succeeded.
                    @global.comBusy = false;
                }
            }
        }

        private void frmInstantaneous_Load(object sender, EventArgs e)
        {
            log.Info("Form opened:{Instantaneous Readings}");

            // Restores the last meter readings the user typed; FormClosing saves them back.
            txtVoltageCal.Text = Properties.Settings.Default.calVoltage;
            txtCurrentCal.Text = Properties.Settings.Default.calCurrent;
            //make certain that the control registers are updated now
            //this makes sure that the auto button enables

            //enable phases
            if (!@global.threePhaseThis())
            {
                // Single-phase units can calibrate only phase A, which the designer checks by
                // default.
                rbB.Enabled = false;
                rbC.Enabled = false;
            }

            // support THD on 1K2 version 7+
            if (@global.fallbackOK()) chkTHD.Visible = true;
            else chkTHD.Visible = false;

            // An immediate poll fills the labels and button enables before the first timer tick.
            // It runs without setting busy.
            zPoll();


        }

        private void butExit_Click(object sender, EventArgs e)
        {
            log.Info("In Instantaneous Readings user selected:{Exit}");
            // An Exit during a poll or command is deferred through quit, so the tick closes the
            // form once the work finishes.
            if (busy == false) Close();
            else quit = true;
        }

        private void butClose_Click(object sender, EventArgs e)
        {
            log.Info("In Instantaneous Readings user selected:{Close(Switch Status)}");
            // A red ForeColor marks the button as armed. The second click sends close command 1
            // and disarms it; butCancelControl disarms all control buttons at once.
            if (butClose.ForeColor == Color.Red)
            {
                butClose.ForeColor = Color.Black;
                zForce(1, true);
            }
            else butClose.ForeColor = Color.Red;
        }

        private void butOpen_Click(object sender, EventArgs e)
        {
            log.Info("In Instantaneous Readings user selected:{Open(Switch Status)}");
            if (butOpen.ForeColor == Color.Red)
            {
                butOpen.ForeColor = Color.Black;
                // The confirmed Open sends command 0, which sets tripSeq before the coil is
                // forced.
                zForce(0, true);
            }
            else butOpen.ForeColor = Color.Red;
        }

        private void butAuto_Click(object sender, EventArgs e)
        {
            log.Info("In Instantaneous Readings user selected:{Auto(Operating Mode)}");
            if (butAuto.ForeColor == Color.Red)
            {
                butAuto.ForeColor = Color.Black;
                // Auto and Remote share command 2; the state argument, false here and true for
                // Remote, becomes control.remote.
                zForce(2, false);
            }
            else butAuto.ForeColor = Color.Red;
        }

        private void butRemote_Click(object sender, EventArgs e)
        {
            log.Info("In Instantaneous Readings user selected:{Remote(Operating Mode)}");
            if (butRemote.ForeColor == Color.Red)
            {
                butRemote.ForeColor = Color.Black;
                zForce(2, true);
            }
            else butRemote.ForeColor = Color.Red;
        }

        private void butClearOps_Click(object sender, EventArgs e)
        {
            log.Info("In Instantaneous Readings user selected:{Clear(Operations)}");
            if (butClearOps.ForeColor == Color.Red)
            {
                butClearOps.ForeColor = Color.Black;
                // The operations counter is cleared through command 16.
                zForce(16, false);
            }
            else butClearOps.ForeColor = Color.Red;
        }

        private void butCancelControl_Click(object sender, EventArgs e)
        {
            log.Info("In Instantaneous Readings user selected:{Cancel}");
            // Cancel resets the switch, mode, counter and passcode buttons. The lockout Clear and
            // Set Time buttons are not reset here; Set Time has its own cancel.
            butClose.ForeColor = Color.Black;
            butOpen.ForeColor = Color.Black;
            butAuto.ForeColor = Color.Black;
            butRemote.ForeColor = Color.Black;
            butClearOps.ForeColor = Color.Black;
            butPasscode.ForeColor = Color.Black;
        }

        private void butSetTime_Click(object sender, EventArgs e)
        {
            log.Info("In Instantaneous Readings user selected:{Set Time}");
            if (butSetTime.ForeColor == Color.Red)
            {
                butSetTime.ForeColor = Color.Black;
                // The confirmed click writes the PC clock as it is at that moment. It goes
                // straight to communicate without the busy deferral used by zForce.
                communicate.zSetTime(DateTime.Now);
            }
            else butSetTime.ForeColor = Color.Red;
        }

        private void butCancelTime_Click(object sender, EventArgs e)
        {
            log.Info("In Instantaneous Readings user selected:{Cancel(Date-Time)}");
            butSetTime.ForeColor = Color.Black;
        }

        /// <summary>
        /// Stores the command before deciding, so that a deferred run through the tick uses the
        /// same bit and state. A second request made while busy overwrites the first.
        /// </summary>
        private void zForce(int x, bool st)
        {
            bit = x;
            state = st;
            if (busy == false) zOperate();
            else force = true;
        }

        /// <summary>
        /// Sets the matching control flag for bits 0, 1, 2, 16, 17 and 18, then forces the coil.
        /// Any other bit skips the switch but is still sent to zForceCoil.
        /// </summary>
        private void zOperate()
        {
            // busy keeps the poll tick from running while the coil write is in progress.
            busy = true;
            switch (bit)
            {
                case 0:
                    communicate.control.tripSeq = true;
                    break;
                case 1:
                    communicate.control.closeSeq = true;
                    break;
                case 2:
                    communicate.control.remote = state;
                    break;
                case 16:
                    communicate.control.rewind = false;
                    break;
                case 17:
                    communicate.control.reset = true;
                    break;
                case 18:
                    communicate.control.clrLO = false;
                    break;
            }
            // The force flag is not cleared here; the tick clears it before calling zOperate.
            communicate.zForceCoil(bit, false);
            busy = false;
        }

        private void zCal(bool calCurrent)
        {
            // Same deferral as zForce, but for calibration; calibrate is likewise cleared by the
            // tick before it runs.
            calcur = calCurrent;
            if (busy == false) zCalibrate();
            else calibrate = true;
        }

        /// <summary>
        /// Reads the calibration registers first and then adjusts one factor for the phase chosen
        /// by the radio buttons (A, B or C as 0, 1 or 2). An out-of-range entry shows a message
        /// box; a failed read is only logged.
        /// </summary>
        private void zCalibrate()
        {

            bool err = false;
            double v_current, reading = 0;
            int phase = 0;

            if (rbB.Checked) phase = 1;
            else if (rbC.Checked) phase = 2;

            double fudge = 0;

            // busy is held through the MessageBox below, so timer ticks delivered during that
            // dialog return without polling.
            busy = true;
            if (communicate.zReadCalibrationRegs(false))
            {
                if (calcur)
                {
                    switch (phase)
                    {
                        case 1:
                            fudge = communicate.inst.currentB;
                            break;
                        case 2:
                            fudge = communicate.inst.currentC;
                            break;
                        default:
                            fudge = communicate.inst.currentA;
                            break;
                    }
                    //being called for current
                    try
                    {
                        reading = Convert.ToDouble(txtCurrentCal.Text);
                    }
                    catch
                    {
                        reading = 0;
                    }
                    // The accepted meter reading is 0.5 to 10; an unparsable entry becomes 0 and
                    // so fails this check, as does a device reading of 0.
                    if (reading >= 0.500 && reading <= 10.000 && fudge != 0)
                    {
                        // The meter value is scaled by lpcsAmps_Volt before the ratio is taken, so
                        // the factor compares the scaled entry against the device current for that
                        // phase.
                        reading *= @global.vxElectrical.lpcsAmps_Volt;
                        // The factor is multiplicative on the stored calibration. Example: device
                        // 120, meter 123 gives 1.025, so cal_v 1.0 becomes 1.025.
                        v_current = reading / fudge;
                        communicate.fudge[phase].cal_i *= v_current;
                        // The second argument selects the current factor (true) or the voltage
                        // factor (false), matching the Default buttons.
                        communicate.zWriteCalibrationReg(phase, true, false);
                    }
                    else
                    {
                        err = true;
                    }
                }
                else
                {
                    //being called for voltage
                    switch (phase)
                    {
                        // phase can only be 0, 1 or 2 here, so the logged default branch falls
                        // back to phase A.
                        case 0:
                            fudge = communicate.inst.voltageA;
                            break;
                        case 1:
                            fudge = communicate.inst.voltageB;
                            break;
                        case 2:
                            fudge = communicate.inst.voltageC;
                            break;
                        default:
                            log.Error("Phase radio button out of range");
                            fudge = communicate.inst.voltageA;
                            break;
                    }
                    try
                    {
                        reading = Convert.ToDouble(txtVoltageCal.Text);
                    }
                    catch
                    {
                        reading = 0;
                    }
                    // The accepted voltage entry is 85 to 150 inclusive.
                    if (reading >= 85 && reading <= 150)
                    {
                        // For example, a device reading of 125 with a meter reading of 120 gives a
                        // ratio of 0.96, so a stored cal_v of 1.01 becomes about 0.970.
                        v_current = reading / fudge;
                        communicate.fudge[phase].cal_v *= v_current;
                        communicate.zWriteCalibrationReg(phase, false, false);
                    }
                    else
                    {
                        err = true;
                    }
                }
            }
            else
            {
                // A failed read leaves err false, so the user sees no message and only the log
                // records the failure.
                log.Error("Failed to read calibration data from device");
            }
            // The same text is shown for both voltage and current entry errors.
            if (err) MessageBox.Show("Enter a valid number in 'Line - Neutral'", "Entry Error");
            busy = false;
        }

        private void lbvDelay_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking any of the three timer labels sends command 17, which sets
            // control.reset first.
            zForce(17, true);
        }

        private void lbvAntiOsc_DoubleClick(object sender, EventArgs e)
        {
            zForce(17, true);
        }

        private void lbvCapDischg_DoubleClick(object sender, EventArgs e)
        {
            zForce(17, true);
        }

        private void butCalibration_Click(object sender, EventArgs e)
        {
            log.Info("In Instantaneous Readings user selected:{Calibration}");
            // Widening the form reveals pnlCalibration, which sits to the right of the designed
            // client area. The panel opens only if the calibration registers can be read.
            if (communicate.zReadCalibrationRegs(false)) this.Width = 917;
            else MessageBox.Show("Could not read Calibration Registers");
        }
        private void butCalOK_Click(object sender, EventArgs e)
        {
            // Setting Width back hides the calibration panel again.
            this.Width = 678;
        }
        private void butVoltageSet_Click(object sender, EventArgs e)
        {
            log.Info("In Instantaneous Readings->Calibration user selected:{Set} for voltage");
            zCal(false);
        }

        private void butCurrentSet_Click(object sender, EventArgs e)
        {
            log.Info("In Instantaneous Readings->Calibration user selected:{Set} for current");
            zCal(true);
        }

        private void butTest_Click(object sender, EventArgs e)
        {
            // Toggles the clock-advance test. The button is red while tmrTest runs every second.
            if (tmrTest.Enabled)
            {
                butTest.ForeColor = Color.Black;
                tmrTest.Enabled = false;
            }
            else
            {
                butTest.ForeColor = Color.Red;
                tmrTest.Enabled = true;
            }
        }

        private void tmrTest_Tick(object sender, EventArgs e)
        {
            zAddTime();

        }

        /// <summary>
        /// Moves the device clock to 50 seconds into the last minute of its current quarter hour.
        /// It uses the date_time last read by zPoll, so it depends on polling running.
        /// </summary>
        private void zAddTime()
        {
            int m = communicate.date_time.minute;
            int s = communicate.date_time.second;

            // It writes only when the minute differs from the last one written and the seconds are
            // below 30. For example, 10:37:12 gives 37 / 15 × 15 + 14 = 44, so 10:44:50 is
            // written. Once the device rolls to 10:45, the same rule writes 10:59:50.
            if (m != minute && s < 30)
            {
                m = m / 15 * 15;
                m = m + 14;
                minute = m;
                communicate.date_time.minute = m;
                communicate.date_time.second = 50;
                communicate.zWriteDateTimeRegs(false);
            }
        }

        private void butHelp_Click(object sender, EventArgs e)
        {
            string msg = "Procedure:\n";
            msg += "1. Select the phase to be calibrated.\n";
            msg += "2. Measure the voltage and current signals with a True RMS Voltmenter.\n";
            msg += "3. Enter the reading from the voltmeter in the appropriate box.\n";
            msg += "4. When the reading matches the number in the box, click 'Set'";
            MessageBox.Show(msg, "Calibration Instructions.");
        }

        private void butPasscode_Click(object sender, EventArgs e)
        {
            log.Info("In Instantaneous Readings user selected:{Set(Passcode)}");
            int psc;
            try
            {
                // The entry is parsed and range-checked before the arm test, so a non-numeric or
                // out-of-range value shows a message without arming the button.
                psc = Convert.ToInt32(txtPasscode.Text);
                if (psc < 0 || psc > 9999)
                {
                    MessageBox.Show("Passcode Range: 0 - 9999");
                }
                else
                {
                    if (butPasscode.ForeColor == Color.Red)
                    {
                        butPasscode.ForeColor = Color.Black;
                        // After the confirmed write, the box is reset to "0".
                        communicate.zWritePasscode(Convert.ToInt32(txtPasscode.Text), false);
                        txtPasscode.Text = "0";
                    }
                    else butPasscode.ForeColor = Color.Red;
                }
            }
            catch
            {
                MessageBox.Show("Invalid Passcode Entry");
            }
        }

        private void butClrLockout_Click(object sender, EventArgs e)
        {
            log.Info("In Instantaneous Readings user selected:{Clear(Lockouts}");
            if (butClrLockout.ForeColor == Color.Red)
            {
                butClrLockout.ForeColor = Color.Black;
                // Clearing lockouts sends command 18, after setting clrLO.
                zForce(18, false);
            }
            else butClrLockout.ForeColor = Color.Red;
        }

        private void butInfo_Click(object sender, EventArgs e)
        {
            string msg = "Calibration Factors:\n";
            // Lists the voltage and current factors for all three phases to three decimals, from
            // the values last read or written.
            msg += "\nVoltage A: " + communicate.fudge[0].cal_v.ToString("0.000");
            msg += "\nVoltage B: " + communicate.fudge[1].cal_v.ToString("0.000");
            msg += "\nVoltage C: " + communicate.fudge[2].cal_v.ToString("0.000");
            msg += "\n";
            msg += "\nCurrent A: " + communicate.fudge[0].cal_i.ToString("0.000");
            msg += "\nCurrent B: " + communicate.fudge[1].cal_i.ToString("0.000");
            msg += "\nCurrent C: " + communicate.fudge[2].cal_i.ToString("0.000");
            MessageBox.Show(msg);
        }

        private void butVoltageDefault_Click(object sender, EventArgs e)
        {
            log.Info("In Instantaneous Readings->Calibration user selected:{Default} for voltages");
            int phase=0;
            if (rbB.Checked) phase = 1;
            else if (rbC.Checked) phase = 2;
            // Default resets the selected phase's factor to 1.0 and writes it at once. It uses no
            // confirmation click, no busy check and no register read first.
            communicate.fudge[phase].cal_v = 1.0d;
            communicate.zWriteCalibrationReg(phase, false, false);
        }

        private void butCurrentDefault_Click(object sender, EventArgs e)
        {
            log.Info("In Instantaneous Readings->Calibration user selected:{Default} for current");
            int phase = 0;
            if (rbB.Checked) phase = 1;
            else if (rbC.Checked) phase = 2;
            communicate.fudge[phase].cal_i = 1.0d;
            communicate.zWriteCalibrationReg(phase, true, false);
        }

        private void frmInstantaneous_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Persists the two meter-entry boxes so the next Load restores them.
            Properties.Settings.Default.calVoltage = txtVoltageCal.Text;
            Properties.Settings.Default.calCurrent = txtCurrentCal.Text;
            Properties.Settings.Default.Save();
        }

        private void pnlCalibration_MouseDown(object sender, MouseEventArgs e)
        {
            // A right-click within 5 pixels of the panel's top-left corner reveals the
            // clock-advance test button.
            if(e.X < 5 && e.Y < 5 && e.Button == MouseButtons.Right) butTest.Visible = true;
        }

        /// <summary>
        /// The phase radio handlers do nothing; zPoll and zCalibrate read Checked directly when
        /// they run.
        /// </summary>
        private void rbA_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbB_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbC_CheckedChanged(object sender, EventArgs e)
        {
        }
    }
}
