/*
 * Drives the Algorithm Wizard part of the frmVArMin form. zShowWizardValues lays out the controls
 * through zWizType and pushes lxWizard settings into the numeric boxes and radio buttons;
 * zCarbonWizardOptions and zCarbonWizardValues read them back into lxWizard. Radio-button handlers
 * go through zControlChange, which reads the options and then redraws. While a redraw runs,
 * changeWizOK is false so the Checked assignments it makes don't loop back, and timesChanging does
 * the same for the time boxes' rounding. butAlgUpdate_Click copies the screen into lxWizard and
 * passes it to algWizard.zBuildAlgorithm.
 */
using log4net;

using System;
using System.Data.SqlClient;
using System.Drawing;
using System.IO.Ports;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1Chart;
using C1.C1Excel;
using ADOX;

using FTD2XX_NET;

using global;


namespace VAr_Min_Companion_Software
{
    public partial class frmVArMin : Form
    {

        // Logger
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        //   Algorithm Wizard Functions
        #region AW-Wizard Functions

        //   AW:  Update Algorithm Wizard
        private void zShowWizardValues()
        {
            // Layout comes first because zWizType hides some controls, such as rbCtemptime before
            // version 9.05, that the switches below may still check.
            zWizType();   //  select correct wizard display based on controller version and circuit type
            // While this is false, zControlChange ignores the CheckedChanged events raised by the
            // assignments below, so this redraw cannot re-enter itself; it is set back to true at
            // the end.
            changeWizOK = false;

            zCheckBS(ref nudBankSize, lxWizard.capVal, "Algorithm Wizard", "Bank Size", "600 kVAr", 600);
            zCheckBS(ref nudCloseAt, lxWizard.kvarClose, "Algorithm Wizard", "Close at", "400 kVAr", 400);
            zCheckBS(ref nudVoltOver, lxWizard.vOvride, "Algorithm Wizard", "Upper Limit", "130.0 Volts", 130);
            zCheckBS(ref nudVoltUnder, lxWizard.vUndride, "Algorithm Wizard", "Lower Limit", "119.0 Volts", 119);

            //  Glitch with Up/Down Controls AND imported files/values
            //    Changing time up/down will change the Closing Value times from 1030 to 1100 and 2130 to 2200!
            timesChanging = true;
            // timesChanging is true here, so the time boxes' ValueChanged handlers skip their
            // minute rollover and don't set wizardModified while stored times load.
            zCheckBS(ref nudTimeOn, lxWizard.timeLow, "Algorithm Wizard", "Turn-On Time", "10:30", 1030);
            zCheckBS(ref nudTimeOff, lxWizard.timeHigh, "Algorithm Wizard", "Turn-Off Time", "21:30", 2130);
            // The loaded times become the baseline that the ValueChanged handlers compare against
            // to tell an increase from a decrease.
            lastTimeOn = nudTimeOn.Value;
            lastTimeOff = nudTimeOff.Value;
            timesChanging = false;

            zCheckBS(ref nudTempOn, lxWizard.tempHigh, "Algorithm Wizard", "Turn-On Temp", "85 F", 85);
            zCheckBS(ref nudTempOff, lxWizard.tempLow, "Algorithm Wizard", "Turn-Off Temp", "80 F", 80);
            lastTimeOn = nudTimeOn.Value;
            lastTimeOff = nudTimeOff.Value;

            // The four flags start false, and each case below turns on the value groups its
            // control mode uses; zVisBank through zVisTemp apply them at the end.
            xBank = false; xVolt = false; xTime = false; xTemp = false;

            //  Wizard Control On  (lxWizard.control)
            rbOdow.Visible = true;
            rbOdowvolt.Visible = true;
            rbOvolt.Visible = true;
            gbxRelay.Text = "Fast Trip";
            lblVoltage.Text = "Voltage";
            lblFreq.Text = "Frequency";

            // The controlOn codes mirror zCarbonWizardOptions: 0 kVAr, 1 time, 2 temperature, 3
            // and 7 the two time-and-temperature options, 4 voltage, 5 fast voltage, and anything
            // else (6 from the screen) the algorithm option.
            switch (lxWizard.controlOn)
            {
                case 0:
                    rbCkVAr.Checked = true;
                    gbxFastTrip.Enabled = true;
                    xBank = true;
                    break;
                case 1:
                    rbCtime.Checked = true;
                    gbxFastTrip.Enabled = true;
                    xTime = true;
                    break;
                case 2:
                    rbCtemp.Checked = true;
                    gbxFastTrip.Enabled = true;
                    xTemp = true;
                    break;
                case 3:
                    rbCtimetemp.Checked = true;
                    gbxFastTrip.Enabled = true;
                    xTime = true;
                    xTemp = true;
                    break;
                case 7:
                    rbCtemptime.Checked = true;
                    gbxFastTrip.Enabled = true;
                    xTime = true;
                    xTemp = true;
                    break;

                // Voltage control hides the two voltage override options. If either is currently
                // checked, controlWith drops to 0, so the override switch below selects none
                // rather than a hidden button.
                case 4:
                    rbCvolt.Checked = true;
                    xVolt = true;
                    rbOdowvolt.Visible = false;
                    rbOvolt.Visible = false;
                    gbxFastTrip.Enabled = true;
                    if (rbOdowvolt.Checked | rbOvolt.Checked)       //  for safety: changes OFF-DOW mode if Volts are used to control device
                        lxWizard.controlWith = 0;
                    break;
                // Fast-voltage mode leaves only the none override. It disables the fast-trip group
                // and clears relayingVoltage, which makes the relaying check further down select
                // rbNoFastTrip. The relay group and two labels are retitled for trip and close
                // values.
                case 5:
                    rbCfastV.Checked = true;
                    xVolt = true;
                    rbOdowvolt.Visible = false;
                    rbOvolt.Visible = false;
                    rbOdow.Visible = false;
                    lxWizard.relayingVoltage = false;
                    rbNoFastTrip.Checked = false;
                    gbxFastTrip.Enabled = false;
                    lxWizard.controlWith = 0;
                    gbxRelay.Text = "Fast Relaying";
                    lblVoltage.Text = "Trip";
                    lblFreq.Text = "Close";
                    break;
                // Covers 6 and any unknown code: every override option except none is hidden and
                // controlWith is forced to 0.
                default:
                    rbCalgorithm.Checked = true;
                    rbOdow.Visible = false;
                    rbOdowvolt.Visible = false;
                    rbOvolt.Visible = false;
                    lxWizard.controlWith = 0;
                    break;

            }   //  end Wizard switch on Controller On
            //  END:  Wizard Control On

            switch (lxWizard.controlWith)     //  Wizard Control With (OFF-DOW mode_
            {
                // Codes mirror zCarbonWizardOptions: 0 none, 1 day-of-week, 3 day-of-week with
                // voltage, and 2 or any other value voltage. Both voltage options also enable the
                // voltage value group.
                case 0:
                    rbOnone.Checked = true;
                    break;
                case 1:
                    rbOdow.Checked = true;
                    break;
                case 3:
                    xVolt = true;
                    rbOdowvolt.Checked = true;
                    break;
                default:
                    rbOvolt.Checked = true;
                    xVolt = true;
                    break;
            }   
            //  End of VAr-Trol's OFF > DOW is disabled

            ///////////////////////////////////////////
            //  LPCS/Source Sensor Location
            //
            rbSource.Checked = !lxWizard.lpcsPosition;    //  lpcs is True if "Load", False if also "None":  lxWizard.LPCSPosition has no need for 'none'
            // Exactly one of the two is checked: false selects source and true selects load.
            // zCarbonWizardValues writes the same value back from rbLoad.
            rbLoad.Checked = lxWizard.lpcsPosition;


            //  Compensate for VAr-Trol's Voltage Fast-Trip Function Not Usable
            //
            if (fallbackOK())
            {
                // When voltage-only fast trip is available, three options stack from scaled
                // position 18, one spacingWizardControlOn step apart. Otherwise that option is
                // hidden and voltage-plus-frequency moves up into its slot.
                rbVoltageFastTrip.Visible = true;
                rbNoFastTrip.Top = scaleFactorWizard(18);
                rbVoltageFastTrip.Top = rbNoFastTrip.Top + spacingWizardControlOn();
                rbVoltageFreqFastTrip.Top = rbVoltageFastTrip.Top + spacingWizardControlOn();
            } else
            {
                rbNoFastTrip.Top = scaleFactorWizard(18);
                rbVoltageFastTrip.Visible = false;
                rbVoltageFreqFastTrip.Top = rbNoFastTrip.Top + spacingWizardControlOn();
            }

            if (lxWizard.relayingVoltage)
            {
                // Relaying voltage shows as voltage-plus-frequency whenever relayingFrequency is
                // set or the voltage-only button is hidden, so the checked option is one that is
                // visible.
                if (lxWizard.relayingFrequency || !fallbackOK())    //  let's check frequency twice if fastTrip turned from 9.03d mode
                    rbVoltageFreqFastTrip.Checked = true;
                else
                    rbVoltageFastTrip.Checked = true;

            }
            else
                rbNoFastTrip.Checked = true;

            // These set Enabled from the flags chosen by both switches, while zWizType sets
            // Visible, so a hidden control stays hidden whatever its flag.
            zVisBank(xBank);
            zVisVoltage(xVolt);
            zVisTime(xTime);
            zVisTemp(xTemp);

            changeWizOK = true;    //  insure changes are checked

        }   //  END:  zShowWizardValues


        //   AW:  zWizType    -   sets layout and scaling of the Wizard controls based on device type
        //        2025/03/21  -   As suggested did *not* center controls vertically
        //
        private void zWizType()
        {
            // nextTop is the running top position for the control-on radio column. nextLeft,
            // despite its name, is the running top position for the value rows. Both start from
            // scaled defaults.
            int nextTop = scaleFactorWizard(35), nextLeft = scaleFactorWizard(73);

            // vt2This devices get no kVAr option and no bank-size, close-at or sensor controls:
            // the radio column starts at scaled 18 and the value rows at scaled 21.
            if (vt2This())
            {
                nextTop = scaleFactorWizard(18);

                rbCkVAr.Top = scaleFactorWizard(107);
                rbCkVAr.Visible = false;
                nextLeft = scaleFactorWizard(21);

                //  Label "Bank Size"
                lblBank.Top = scaleFactorWizard(177);

                //  Label "Close At"
                lblAt.Top = scaleFactorWizard(200);

                //  Hide:  "Bank Size"
                lblBank.Visible = false;

                //  Hide:  "Close At"
                lblAt.Visible = false;

                //  Hide:  "kVAr"   "kVAr"
                lblkVAr1.Visible = false;
                lblkVAr2.Visible = false;
                
                //  Hide:   Bank Size
                nudBankSize.Visible = false;

                //  Hide:   Close At
                nudCloseAt.Visible = false;

                //  Hide:   Sensor Position
                gbxSensor.Visible = false;


            } else   //  Everything is visable
            {
                // rbCkVAr takes the top slot at scaled 18, and the remaining radios continue from
                // the initial scaled 35 below it.
                rbCkVAr.Top = scaleFactorWizard(18);
                rbCkVAr.Visible = true;

                // Anchors the value rows on nudBankSize's current Top. With the -3 offset, a box
                // at Top 100 gives nextLeft 103, so the label goes to 103 and the box stays at
                // 100.
                nextLeft = nudBankSize.Top - offsetNumUpDownToLabel();
                lblBank.Top = nextLeft;
                nudBankSize.Top = nextLeft + offsetNumUpDownToLabel();

                //  first set of kVAr labels/values
                lblkVAr1.Top = nextLeft;    
                // Rows in the same pair step by spacingWizardValuesTogether (22 scaled units); the
                // gap to the next pair uses spacingWizardValuesBetween (27).
                nextLeft += spacingWizardValuesTogether();

                lblAt.Top = nextLeft;
                nudCloseAt.Top = nextLeft + offsetNumUpDownToLabel();
                lblkVAr2.Top = nextLeft;
                nextLeft += spacingWizardValuesBetween();

                //  Label "Bank Size"
                lblBank.Visible = true;

                //  Label "Close At"
                lblAt.Visible = true;

                //  Visible:  "kVAr"   "kVAr"
                lblkVAr1.Visible = true;
                lblkVAr2.Visible = true;

                //  Visible:   Bank Size, Close At
                nudBankSize.Visible = true;
                nudCloseAt.Visible = true;

                //  Visible:   Sensor Position
                gbxSensor.Visible = true;
            }


            //   Bug-fix    -   2025/03/26   -   Adjust "magic numbers" scaling to LTP-B/LTE-400

            if (lxID.version >= 9.05)
            {
                // From version 9.05, rbCtemptime sits between time-temp and voltage. Older
                // versions hide it, and the voltage, fast-voltage and algorithm radios each move
                // up one step.
                rbCtime.Top = nextTop;
                nextTop += spacingWizardControlOn();
                rbCtemp.Top = nextTop;
                nextTop += spacingWizardControlOn();
                rbCtimetemp.Top = nextTop;
                nextTop += spacingWizardControlOn();
                rbCtemptime.Top = nextTop;
                nextTop += spacingWizardControlOn();
                rbCvolt.Top = nextTop;
                nextTop += spacingWizardControlOn();
                rbCfastV.Top = nextTop;
                rbCalgorithm.Top = nextTop + spacingWizardControlOn();

            }
            else
            {
                rbCtemptime.Visible = false;
                rbCtime.Top = nextTop;
                nextTop += spacingWizardControlOn();
                rbCtemp.Top = nextTop;
                nextTop += spacingWizardControlOn();
                rbCtimetemp.Top = nextTop;
                nextTop += spacingWizardControlOn();
                rbCvolt.Top = nextTop;
                nextTop += spacingWizardControlOn();
                rbCfastV.Top = nextTop;
                rbCalgorithm.Top = nextTop + spacingWizardControlOn();
            }

            //  Group:  Voltage, Time and Temperature
            lblVoltOver.Top = nextLeft;
            // The voltage, time and temperature pairs follow the bank rows, or start at scaled 21
            // when those are hidden. Each label and unit label sits at nextLeft and its box 3
            // pixels higher.
            nudVoltOver.Top = nextLeft + offsetNumUpDownToLabel();
            lblVolt1.Top = nextLeft;
            nextLeft += spacingWizardValuesTogether();

            lblVoltUnder.Top = nextLeft;
            nudVoltUnder.Top = nextLeft + offsetNumUpDownToLabel();
            lblVolt2.Top = nextLeft;
            nextLeft += spacingWizardValuesBetween();

            lblTimeOn.Top = nextLeft;
            nudTimeOn.Top = nextLeft + offsetNumUpDownToLabel();
            lblMilitary1.Top = nextLeft;
            nextLeft += spacingWizardValuesTogether();

            lblTimeOff.Top = nextLeft;
            nudTimeOff.Top = nextLeft + offsetNumUpDownToLabel();
            lblMilitary2.Top = nextLeft;
            nextLeft += spacingWizardValuesBetween();

            lblTempOn.Top = nextLeft;
            nudTempOn.Top = nextLeft + offsetNumUpDownToLabel();
            lblDeg1.Top = nextLeft;
            nextLeft += spacingWizardValuesTogether();

            lblTempOff.Top = nextLeft;
            nudTempOff.Top = nextLeft + offsetNumUpDownToLabel();
            lblDeg2.Top = nextLeft;

        }   //   END:    zWizType    -   Wizard visable controls based on device 'type'



        //  Algorithm Wizard:: zCarbonWizardValues
        // 
        private void zCarbonWizardValues()
        {
            // Convert.ToInt32 on a decimal rounds to the nearest integer with ties to even, so
            // 600.5 stores 600; the other values keep their fractions as doubles.
            lxWizard.capVal = Convert.ToInt32(nudBankSize.Value);
            lxWizard.kvarClose = Convert.ToInt32(nudCloseAt.Value);
            lxWizard.vOvride = Convert.ToDouble(nudVoltOver.Value);
            lxWizard.vUndride = Convert.ToDouble(nudVoltUnder.Value);
            // Times go in as their HHMM numbers, for example 10:30 as 1030.0, matching the
            // defaults passed in zShowWizardValues.
            lxWizard.timeLow = Convert.ToDouble(nudTimeOn.Value);
            lxWizard.timeHigh = Convert.ToDouble(nudTimeOff.Value);
            lxWizard.tempHigh = Convert.ToDouble(nudTempOn.Value);
            lxWizard.tempLow = Convert.ToDouble(nudTempOff.Value);
            lxWizard.lpcsPosition = rbLoad.Checked;
            // A disabled fast-trip group (fast-voltage mode) always clears both relaying flags,
            // whatever radio is still checked. Otherwise voltage-only, voltage-plus-frequency and
            // none give true/false, true/true and false/false.
            if (gbxFastTrip.Enabled)
            {
                if (rbVoltageFastTrip.Checked)
                {
                    lxWizard.relayingVoltage = true;
                    lxWizard.relayingFrequency = false;
                }
                else if (rbVoltageFreqFastTrip.Checked)
                {
                    lxWizard.relayingVoltage = true;
                    lxWizard.relayingFrequency = true;
                }
                else
                {
                    lxWizard.relayingVoltage = false;
                    lxWizard.relayingFrequency = false;
                }
            }
            else
            {
                lxWizard.relayingVoltage = false;
                lxWizard.relayingFrequency = false;
            }

        }   //  END:  zCarbonWizardValues

        //  zCarbonWizardOptions:   convert screens "option"" values to Carbon variables
        //
        private void zCarbonWizardOptions()
        {
            // Checks run in order and the first checked button wins. The codes mirror the
            // controlOn switch in zShowWizardValues, and the fallback 6 reaches that switch's
            // default case, the algorithm option.
            if (rbCkVAr.Checked)
                lxWizard.controlOn = 0;
            else if (rbCtime.Checked)
                lxWizard.controlOn = 1;
            else if (rbCtemp.Checked)
                lxWizard.controlOn = 2;
            else if (rbCtimetemp.Checked)
                lxWizard.controlOn = 3;
            else if (rbCtemptime.Checked)
                lxWizard.controlOn = 7;
            else if (rbCvolt.Checked)
                lxWizard.controlOn = 4;
            else if (rbCfastV.Checked)
                lxWizard.controlOn = 5;
            else
                lxWizard.controlOn = 6;

            // The fallback 2 stands for rbOvolt, which the controlWith switch in zShowWizardValues
            // reaches through its default case.
            if (rbOnone.Checked)
                lxWizard.controlWith = 0;
            else if (rbOdow.Checked)
                lxWizard.controlWith = 1;
            else if (rbOdowvolt.Checked)
                lxWizard.controlWith = 3;
            else
                lxWizard.controlWith = 2;

        }   //  END:  zCarbonWizardOptions

        //  zVisTrol:: Visibility 4 Voltage, Time, and Temperature (Varh/kvarh)

        private void zVisBank(bool x)
        {
            // Only Enabled changes here. gbxSensor is enabled and disabled together with the
            // bank-size and close-at values.
            lblBank.Enabled = x;
            lblAt.Enabled = x;
            nudBankSize.Enabled = x;
            nudCloseAt.Enabled = x;
            lblkVAr1.Enabled = x;
            lblkVAr2.Enabled = x;
            gbxSensor.Enabled = x;

        }
        private void zVisVoltage(bool x)
        {
            lblVoltOver.Enabled = x;
            lblVoltUnder.Enabled = x;
            nudVoltOver.Enabled = x;
            nudVoltUnder.Enabled = x;
            lblVolt1.Enabled = x;
            lblVolt2.Enabled = x;


        }
        private void zVisTime(bool x)
        {
            lblTimeOn.Enabled = x;
            lblTimeOff.Enabled = x;
            nudTimeOn.Enabled = x;
            nudTimeOff.Enabled = x;
            lblMilitary1.Enabled = x;
            lblMilitary2.Enabled = x;

        }
        private void zVisTemp(bool x)
        {
            lblTempOn.Enabled = x;
            lblTempOff.Enabled = x;
            nudTempOn.Enabled = x;
            nudTempOff.Enabled = x;
            lblDeg1.Enabled = x;
            lblDeg2.Enabled = x;
        }
        #endregion  //  Algorithm Wizard Functions

        //  Algorithm Wzard actions for user interaction
        #region  Wizard Actions	  

        private void rbCkVAr_CheckedChanged(object sender, EventArgs e)
        {
            // Every control-on and override radio routes here. WinForms raises CheckedChanged both
            // for the button being cleared and for the one being checked, so one click can call
            // zControlChange twice.
            zControlChange();
        }
        private void rbCtime_CheckedChanged(object sender, EventArgs e)
        {
            zControlChange();
        }
        private void rbCtemp_CheckedChanged(object sender, EventArgs e)
        {
            zControlChange();
        }
        private void rbCtimetemp_CheckedChanged(object sender, EventArgs e)
        {
            zControlChange();
        }
        private void rbCtemptime_CheckedChanged(object sender, EventArgs e)
        {
            zControlChange();
        }
        private void rbCvolt_CheckedChanged(object sender, EventArgs e)
        {
            zControlChange();
        }
        private void rbCalgorithm_CheckedChanged(object sender, EventArgs e)
        {
            zControlChange();
        }
        private void rbOnone_CheckedChanged(object sender, EventArgs e)
        {
            zControlChange();
        }
        private void rbOdow_CheckedChanged(object sender, EventArgs e)
        {
            zControlChange();
        }
        private void rbOvolt_CheckedChanged(object sender, EventArgs e)
        {
            zControlChange();
        }
        private void rbOdowvolt_CheckedChanged(object sender, EventArgs e)
        {
            zControlChange();
        }
        private void rbSource_CheckedChanged(object sender, EventArgs e)
        {
            // Assigning started records a change only once the form has started. Sensor-position
            // changes redraw the diagram but don't run zControlChange.
            wizardModified = started;
            zDrawBank();
        }
        private void rbLoad_CheckedChanged(object sender, EventArgs e)
        {
            wizardModified = started;
            zDrawBank();
        }
        
        //   bug-fix    -    2025/04/03    -   Find/Fix Bank Size auto increment up/down
        private void txtBankSize_TextChanged(object sender, EventArgs e)
        {
            wizardModified = started;
        }

        //   bug-fix    -    2025/04/03    -   Find/Fix Bank Size auto increment up/down
        private void nudBankSize_ValueChanged(object sender, EventArgs e)
        {
            // Runs only after startup, so loading values does not derive a close value: 600 gives
            // 400 and 900 gives 600. The result must lie within nudCloseAt's Minimum and Maximum,
            // since NumericUpDown throws ArgumentOutOfRangeException otherwise. The assignment
            // also raises nudCloseAt_ValueChanged.
            if (started)
            {
                //  Bug-fix    -   update close value if bank size changes   -   added:  2025/04/02
                nudCloseAt.Value = (decimal)nudBankSize.Value * 2 / 3;
            }

            wizardModified = started;
        }   //  END:  nudBankSize_ValueChanged

        private void nudCloseAt_ValueChanged(object sender, EventArgs e)
        {
            wizardModified = started;
        }

        private void nudVoltOver_ValueChanged(object sender, EventArgs e)
        {
            wizardModified = started;
        }

        private void nudVoltUnder_ValueChanged(object sender, EventArgs e)
        {
            wizardModified = started;
        }

        //   bug-fix    -    2025/04/02    -   Add to one, add 70 to subtract one
        private void nudTimeOn_ValueChanged(object sender, EventArgs e)
        {
            // timesChanging blocks re-entry from the corrective assignments below, each of which
            // raises this handler again. It also silences the handler while zShowWizardValues
            // loads values.
            if (!timesChanging)
            {
                timesChanging = true;

                // Direction comes from lastTimeOn, and minutes 60–99 are rolled over. Going up,
                // 1060 gives Convert.ToInt32(10.60) = 11, so 1100. Going down, 1170 gives
                // 12*100-70 = 1130, and 1099 gives 1030, because Convert.ToInt32 rounds any
                // .60–.99 fraction up.
                if (nudTimeOn.Value > lastTimeOn)   //  increasing time, round up on the minute incrment
                {
                    if (nudTimeOn.Value % 100 > 59)     //  goes from xx:59 to (xx + 1):00
                        nudTimeOn.Value = (Convert.ToInt32(nudTimeOn.Value / 100) * 100);
                }
                else   //  decreasing time, round down into the previous hour
                {
                    if (nudTimeOn.Value % 100 > 59)     //  goes from xx:00 back into (xx - 1)
                        nudTimeOn.Value = (Convert.ToInt32(nudTimeOn.Value / 100) * 100 - 70);
                }

                if (nudTimeOn.Value == 2359)
                    nudTimeOn.Value = 2330;

                // lastTimeOn is stored only after every correction, including the 2359-to-2330
                // step, so the next change compares against the corrected value.
                lastTimeOn = nudTimeOn.Value;
                wizardModified = started;

                timesChanging = false;
            }
        }   //  END:  nudTimeOn_ValueChanged


        //   bug-fix    -    2025/04/02    -   Add to one, add 70 to subtract one
        private void nudTimeOff_ValueChanged(object sender, EventArgs e)
        {
            // Same rollover and 2359 rules as nudTimeOn_ValueChanged, with lastTimeOff as the
            // baseline.
            if (!timesChanging)
            {
                timesChanging = true;

                if (nudTimeOff.Value > lastTimeOff)   //  increasing time, round up on the minute incrment
                {
                    if (nudTimeOff.Value % 100 > 59)     //  goes from xx:59 to (xx + 1):00
                        nudTimeOff.Value = (Convert.ToInt32(nudTimeOff.Value / 100) * 100);
                }
                else   //  decreasing time, round down into the previous hour
                {
                    if (nudTimeOff.Value % 100 > 59)     //  goes from xx:00 back into (xx - 1)
                        nudTimeOff.Value = (Convert.ToInt32(nudTimeOff.Value / 100) * 100 - 70);
                }

                if (nudTimeOff.Value == 2359)
                    nudTimeOff.Value = 2330;

                lastTimeOff = nudTimeOff.Value;
                wizardModified = started;

                timesChanging = false;
            }
        }   //  END:  nudTimeOff_ValueChanged

        private void nudTempOn_ValueChanged(object sender, EventArgs e)
        {
            wizardModified = started;
        }

        private void nudTempOff_ValueChanged(object sender, EventArgs e)
        {
            wizardModified = started;
        }

        private void zControlChange()
        {
            if (changeWizOK)          //  changeWizOK set false when updating wizard (number/aesthetic changes)
                                      //  This prevents obtaining only one change per iterative changes occur in
                                      //  Visibilty calls which incrementally change checked radio-buttons
            {
                wizardModified = started;
                if (started)
                {
                    // The order matters: zShowWizardValues renders from lxWizard, so the radio
                    // choices must be copied in first or the redraw would restore the previous
                    // selection.
                    zCarbonWizardOptions();
                    zShowWizardValues();
                }
            }
        }
        #endregion      //  Wizard Actions

        #region  Build Algorithm Buttons

        private void butAlgUpdate_Click(object sender, EventArgs e)
        {
            log.Info("In VAr-Min > Algorithm user selected:{Build Algorithm}");

            // With kVAr control and no current sensor, the user must confirm. Cancel returns
            // before lxWizard or lxStep is touched.
            if (rbCkVAr.Checked & lxElectrical.nosensor)
            {
                var result = MessageBox.Show("Current Sensor is set to 'No Sensor'.  Unit will always read zero kVAr",
                                                "Sensor Conflict", MessageBoxButtons.OKCancel);
                if (result == DialogResult.Cancel)
                    return;
            }

            // Options and values must both be in lxWizard before zBuildAlgorithm reads it. The
            // built steps come back through lxStep by ref before the display calls run.
            zCarbonWizardOptions();
            zCarbonWizardValues();
            algWizard.zBuildAlgorithm(lxWizard, ref lxStep);
            zShowAlgorithmValues();
            zSetLableColors(-1);
        }   //  END:   butAlgUpdate_Click

        #endregion      //  Build Algorithm Buttons

        //  Algorithm Wizard Capacitor Bank Sensor Info
        //
        private void zDrawBank()
        {
            // y2 is the horizontal text margin and y1 the bus line's height. The caps and sensor
            // leads drop from the bus to y5 = 40, with their labels 2 pixels below.
            int y1 = 5;
            int y2 = 4;
            int x1 = picSensor.Width * 6 / FUSE;
            int x2 = picSensor.Width * 4 / FUSE;
            int y3 = 20;
            int y4 = 25;
            int y5 = 40;
            int delta = 6;

            // For source, the sensor is at 4/FUSE of the width, left of the caps at 6/FUSE. For
            // load the two positions swap, so the sensor is right of the caps.
            if (rbLoad.Checked)
            {
                x1 = picSensor.Width * 4 / FUSE;
                x2 = picSensor.Width * 6 / FUSE;
            }

            // Drawing goes straight onto picSensor through CreateGraphics. WinForms does not keep
            // such drawing, so a repaint of the control clears it until zDrawBank runs again.
            System.Drawing.Graphics g = picSensor.CreateGraphics();
            g.Clear(SystemColors.ControlLight);

            Pen myPen = new Pen(System.Drawing.Color.Red, 2);
            SolidBrush blackBrush = new SolidBrush(System.Drawing.Color.Black);
            System.Drawing.Font f1 = new System.Drawing.Font("Arial", 8);
            SizeF stringSz = new SizeF();
            SizeF lengthSz = new SizeF();
            SizeF capSz = new SizeF();
            SizeF lpSz = new SizeF();
            stringSz = g.MeasureString("Source", f1);
            lengthSz = g.MeasureString("Load", f1);
            capSz = g.MeasureString("Caps", f1);
            lpSz = g.MeasureString("Sensor", f1);

            // Each label is drawn half its height above y1 so it centres on the bus, which runs
            // between the two labels with 2 pixels of clearance at each end.
            g.DrawString("Source", f1, blackBrush, y2, y1 - stringSz.Height / 2);
            g.DrawLine(myPen, y2 + stringSz.Width + 2, y1, picSensor.Width - lengthSz.Width - y2 - 2, y1);
            g.DrawString("Load", f1, blackBrush, picSensor.Width - lengthSz.Width - y2, y1 - stringSz.Height / 2);


            // Capacitor symbol: a lead from the bus to y3, two 12-pixel plates at y3 and y4, a
            // lead down to y5, and the label centred underneath.
            g.DrawLine(myPen, x1, y1, x1, y3);
            g.DrawLine(myPen, x1 - delta, y3, x1 + delta, y3);
            g.DrawLine(myPen, x1 - delta, y4, x1 + delta, y4);
            g.DrawLine(myPen, x1, y4, x1, y5);
            g.DrawString("Caps", f1, blackBrush, x1 - capSz.Width / 2, y5 + 2);


            // Sensor symbol: two 5-pixel-wide diagonals from the bus form an arrowhead, with a
            // lead down to y5 and the label centred below.
            g.DrawLine(myPen, x2, y1, x2 - 5, y3);
            g.DrawLine(myPen, x2, y1, x2 + 5, y3);
            g.DrawLine(myPen, x2, y1, x2, y5);

            g.DrawString("Sensor", f1, blackBrush, x2 - lpSz.Width / 2, y5 + 2);

        }   //END zDrawBank


        //	Scale factor for Wizard Tab and all controls
        //    (Prevent screen sizes from 'messing up' the Wizard Tab)
        //     Starts with "LTE 400"
        //
        private float scaleFactorAlgoTab()
        {
            // Ratio of lblOpen0's current width to 119. A width of 149 gives about 1.252, and a
            // zero width turns every scaled position and spacing into 0.
            float scaleWizardFactor = lblOpen0.Width / 119f;  // "Solid State Relay" is x=0, width=119;
            return scaleWizardFactor;
        }
        private int scaleFactorWizard(int currentTop)
        {
            // Convert.ToInt32 rounds to nearest, so at factor 1.252 a position of 18 becomes 22.54
            // and then 23.
            return (Convert.ToInt32(scaleFactorAlgoTab() * currentTop));
        }

        private int distanceBetweenWizardValues()
        {
            return 22;
        }

        private int offsetNumUpDownToLabel()
        {
            // Numeric boxes sit 3 pixels above the row of their labels.
            return -3;
        }

        private int spacingWizardControlOn()
        {
            // allScale also multiplies in. At allScale 1 and factor 1 this step is 17, against 22
            // and 27 for paired and separated value rows.
            return Convert.ToInt32(allScale * 17 * scaleFactorAlgoTab());
        }

        private int spacingWizardControlOverride()
        {
            // The override, fast-trip and sensor spacings all delegate to spacingWizardControlOn,
            // so they always equal the control-on step.
            return spacingWizardControlOn();
        }

        private int spacingWizardControlFastTrip()
        {
            return spacingWizardControlOn();
        }

        private int spacingWizardSensorPosition()
        {

            return spacingWizardControlOn();
        }

        private int spacingWizardValuesBetween()
        {
            return Convert.ToInt32(allScale * 27 * scaleFactorAlgoTab());
        }

        private int spacingWizardValuesTogether()
        {
            return Convert.ToInt32(allScale * 22 * scaleFactorAlgoTab());
        }


    }   //END Partial Class

}
