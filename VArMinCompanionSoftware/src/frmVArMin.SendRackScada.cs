/*
 * Sends the form's edited VAr-Min configuration to the connected unit and shows the rack and SCADA
 * settings for editing. zSendParms holds the link, reads the unit's current parameters, and
 * compares them with the form's lx* images to build a bit mask. It then sends only the sections
 * whose bits are set; for the SCADA section, zCompareScada and zLoadIndices move values between
 * the lx* images and the communicate buffers. The rack tab writes lxRack into radio buttons and
 * numeric boxes, and zCarbonRackValues copies them back. The rackChangeOK and rbChangeOK flags
 * stop control changes made by the code from feeding back into lxRack. The SCADA tab scales
 * deadbands between the form's doubles and the unit's integers, and lists the analog and binary
 * point maps up to their first out-of-range entry.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.Runtime.InteropServices;

using Microsoft.VisualBasic.ApplicationServices;
using Timer = System.Windows.Forms.Timer;
using log4net;
using log4net.Config;
using log4net.Appender;
using VAr_Min_Companion_Software.Properties;


namespace VAr_Min_Companion_Software
{
    public partial class frmVArMin : Form
    {

        #region Part III: Read/Write User

        /// <summary>
        /// Entry point for the send; the real work runs as the callback passed to global.zHoldLink.
        /// </summary>
        private void zSendParms()
        {
            // The link is held for the whole exchange, as Configuration > Read does.
            global.zHoldLink(zSendHeldParms);
        }

        /// <summary>
        /// Runs with the link held. It reads the unit, compares the result with the form's images,
        /// and writes only the sections that differ. A failed write sets the mask to zero, so the
        /// later section blocks are skipped and the completion message is not shown.
        /// </summary>
        private void zSendHeldParms()
        {
            log.Info(" Sending Parameters to device");
            // The unit's current parameters must be read first, because the comparison below
            // measures the form's values against what the unit holds now.
            if (global.zReadParms())
            {
                global.comBusy = true;
                global.zCopyVArMinToCompare();
                // The returned mask has one bit per section that differs: 2 electrical, 4 timing,
                // 8 rack, 16 or CMP_ALGORITM wizard/algorithm, and CMP_HOLIDAY holidays. It also
                // carries the NEWER_UNIT or OLDER_UNIT bits when the unit's version differs from
                // the configuration's version.
                int xi = global.zCompareImage(lxID, lxElectrical, lxTiming, lxRack,
                        lxWizard, lxStep, lxHoliday, lxScada, lxDeadband,
                        lxAnalog, lxBinary);

                // Answering anything other than Yes to either version prompt returns before
                // anything is sent.
                if ((xi & NEWER_UNIT) != 0)
                {
                    if (MessageBox.Show("The version of the connected unit is later than this configuration.  Continue?", "Version Discrepancy", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                }
                else if ((xi & OLDER_UNIT) != 0 && (MessageBox.Show("The version of the connected unit is earlier than this configuration.  Continue?", "Version Discrepancy", MessageBoxButtons.YesNo) != DialogResult.Yes)) return;
                // ANDing with NEWER_UNIT - 1 keeps only the bits below NEWER_UNIT. When NEWER_UNIT
                // is a single bit, this drops that bit and every higher one, so the version flags
                // are not read as sections to send.
                xi &= (NEWER_UNIT - 1);

                // The SCADA difference is computed by this form rather than by global and is
                // merged in as CMP_SCADA. zCompareScada returns either 0 or CMP_SCADA.
                xi |= zCompareScada();

                // The lx* images are copied to scratch after the comparison and before any write.
                global.zCopyToScratch(lxID, lxElectrical, lxTiming, lxRack,
                        lxWizard, lxStep, lxHoliday, lxScada, lxDeadband,
                        lxAnalog, lxBinary);

                // Bit 2 marks a change in the electrical section.
                if ((xi & 2) != 0)
                {
                    if (global.zSendElectrical(false)) { }
                    else
                    {
                        // Setting xi to 0 clears every remaining section bit. A later write fails
                        // the same way, so after one failure nothing else in this list is sent.
                        MessageBox.Show("Failed to send Electrical Parmaters", "Comm Error");
                        log.Warn("Failed to send Electrical Parmaters");
                        xi = 0;
                    }
                }

                // Bit 4 marks a change in the timing section.
                if ((xi & 4) != 0)
                {
                    if (global.zSendTiming(false)) { }
                    else
                    {
                        MessageBox.Show("Failed to send Timing Parmaters", "Comm Error");
                        log.Warn("Failed to send Timing Parmaters");
                        xi = 0;
                    }
                }

                // Bit 8 marks a change in the rack section.
                if ((xi & 8) != 0)
                {
                    if (global.zSendRack(false)) { }
                    else
                    {
                        MessageBox.Show("Failed to send Rack Parmaters", "Comm Error");
                        log.Warn("Failed to send Rack Parmaters");
                        xi = 0;
                    }
                }



                // The wizard and algorithm sections share one slot. Which one is written depends
                // on the control mode selected in lxWizard.
                if ((xi & CMP_ALGORITM) != 0 || (xi & 16) != 0)
                {
                    // Any controlOn value other than 6 sends the wizard parameters; the value 6
                    // sends the algorithm parameters instead.
                    if (lxWizard.controlOn != 6)
                    {
                        if (global.zSendWizard(false)) { }
                        else
                        {
                            MessageBox.Show("Failed to send Wizard Parmaters", "Comm Error");
                            log.Warn("Failed to send Wizard Parmaters");
                            xi = 0;
                        }
                    }
                    else
                    {
                        if (global.zSendAlgorithm(false)) { }
                        else
                        {
                            MessageBox.Show("Failed to send Algorithm Parmaters", "Comm Error");
                            log.Warn("Failed to send Algorithm Parmaters");
                            xi = 0;
                        }
                    }

                }

                // The short-circuit && means zSendHolidays runs only when the holiday bit is set.
                if ((xi & CMP_HOLIDAY) != 0 && !global.zSendHolidays(false))
                {
                    MessageBox.Show("Failed to send Holiday Parmaters", "Comm Error");
                    log.Warn("Failed to send Holiday Parmaters");
                    xi = 0;
                }

                if ((xi & CMP_SCADA) != 0)
                {
                    // zLoadIndices must run before zWriteScada, because it fills the communicate
                    // deadband, map and config buffers that the write sends.
                    zLoadIndices();
                    if (global.zWriteScada(false)) { }
                    else
                    {
                        MessageBox.Show("Failed to send SCADA Parmaters", "Comm Error");
                        log.Warn("Failed to send SCADA Parmaters");
                        xi = 0;
                    }
                }

                // The delta-V update is driven by the checkbox, not by the comparison mask. It is
                // unchecked right away so that it applies to this send only.
                if (chkUpdate.Checked)
                {
                    chkUpdate.Checked = false;
                    // The electrical hysteresis on and off values become the unit's VCor close and
                    // open registers.
                    communicate.config.vCorClose = lxElectrical.hystOn;
                    communicate.config.vCorOpen = lxElectrical.hystOff;
                    // On success xi is set to 1, so the completion message below is shown.
                    if (communicate.zWriteVCorRegs(false)) { xi = 1; }
                    else
                    {
                        MessageBox.Show("Failed to send delta V Parmaters", "Comm Error");
                        log.Warn("Failed to send delta V Parmaters");
                        xi = 0;
                    }
                }

                // A non-zero mask at this point means at least one section or the delta-V
                // registers were written and none failed afterwards. It also stays non-zero if
                // only bits outside the handled ones were set.
                if (xi != 0)
                {
                    MessageBox.Show("Parameters Sent Properly", "Transfer Complete");
                    log.Info("Parameters Sent Properly");
                }
                // comBusy is cleared here on the normal path; the early returns at the version
                // prompts leave this method before this line.
                global.comBusy = false;
            }
            else
            {
                log.Warn("zSendParms() failed to zReadParms()");
                MessageBox.Show("Could not read parameters from VAr-Min");
            }
        }

        /// <summary>
        /// Re-reads every parameter from the unit under a held link, then reloads the whole form
        /// from the fresh values.
        /// </summary>
        private void butRefresh_Click(object sender, EventArgs e)
        {
            log.Info("In VAr-Min > Overview user selected:{Refresh}");
            if (global.zHoldLink(() => communicate.zReadAllParms(false)))
            {
                // Resets the passcode and change-to fields to black text after a successful read.
                txtPasscode.ForeColor = Color.Black;
                nudChangeTo.ForeColor = Color.Black;
                zVArMinLoad();
            }
            else
            {
                log.Warn("Failed to receive all communication back from VAr-Min");
                MessageBox.Show("Failed to perform a refresh", "VAr-Min Overview Refresh");
            }
        }

        #endregion  Part III: Read/Write User

        #region C1 Grid Fix Functions and Fuction Declarations
        //Sizes and adjusts width and height of c1 flexgrids to match the column and row amount
        public void C1FlexGrid_fix(C1.Win.C1FlexGrid.C1FlexGrid x)
        {
            // The grid takes the form's font before auto-sizing, so the column widths and row
            // heights are measured with that font.
            x.Font = this.Font;
            x.AutoSizeCols();
            x.AutoSizeRows();
            x.ExtendLastCol = true;
            // The height is the row count times the default row height plus 4 pixels; for example,
            // 5 rows of 20 pixels give 104. The width stays as it is.
            x.Size = new Size(x.Width, x.Rows.Count * x.Rows.DefaultSize + 4);
        }

        //Sizes and adjusts width and height of c1 flexgrids to match the column and row amount with the specified amount of rows
        public void C1FlexGrid_fix_wRows(C1.Win.C1FlexGrid.C1FlexGrid x, int rows)
        {
            // Same as C1FlexGrid_fix, except the height comes from the caller's row count rather
            // than the grid's own. This lets a grid be sized for more or fewer rows than it has
            // now.
            x.Font = this.Font;
            x.AutoSizeCols();
            x.AutoSizeRows();
            x.ExtendLastCol = true;
            x.Size = new Size(x.Width, rows * x.Rows.DefaultSize + 4);
        }

        #endregion

        #region RTU Rack Tab

        /// <summary>
        /// Empty body; calling it has no effect.
        /// </summary>
        public void fix_splitContainers()
        {
        }

        private void zRackLoad()
        {
            zShowRackValues();
        }

        /// <summary>
        /// Sets up the rack tab from lxRack. While it runs, rackChangeOK stays false, so radio
        /// buttons set from code do not reach zChangeRackValues.
        /// </summary>
        private void zShowRackValues()
        {
            spcElectrical.PerformAutoScale();
            rackChangeOK = false;
            // When dt1This is true, the electrical panel is disabled and the AC and no-neutral
            // choices are set. zShowTrip is not called, so rackChangeOK stays false and later
            // radio changes leave lxRack alone.
            if (dt1This())
            {
                rbAC.Checked = true;
                rbNone.Checked = true;
                spcElectrical.Panel2.Enabled = false;
            }
            else
            {
                spcElectrical.Panel2.Enabled = true;

                // The tripping group is shown only when acdcOK allows it.
                if (acdcOK()) gbxTripping.Visible = true;
                else gbxTripping.Visible = false;

                // The transformer and fuse-loss groups are hidden when vt2This is true and shown
                // otherwise.
                if (vt2This())
                {
                    gbxTransformer.Visible = false;
                    gbxFuseLoss.Visible = false;
                }
                else
                {
                    gbxTransformer.Visible = true;
                    gbxFuseLoss.Visible = true;
                }

                zShowTrip();
                zShowNeutral();
            }
        }

        /// <summary>
        /// Shows the neutral-sensing controls for lxRack.neutSense: 1 is a CT, 2 is a PT, and any
        /// other value is no neutral sensing. For each case it enables or disables the related
        /// controls through zSetRack.
        /// </summary>
        private void zShowNeutral()
        {
            if (lxRack.neutSense == 1)
            {
                // The radio button is set only when rbChangeOK is true. zChangeRackValues clears
                // it, so the Checked change is not raised again while this method is running from
                // that handler.
                if (rbChangeOK) rbCTNeut.Checked = true;
                zSetRack(true);
                lblNeutral.Text = "CT Ratio";
                lblColonNeut.Text = ":";
                cbo_ctRat.Visible = true;
                lblAmps.Text = "Amps";
                // With CT_To at 5, the box shows the primary for a 5-amp secondary. For example,
                // neutRatio 20 is shown as 100, which means 100:5, and the box steps by 5. With
                // any other setting, the box shows neutRatio itself as an n:1 ratio.
                if (Settings.Default.CT_To == 5)
                {
                    cbo_ctRat.Text = "5";
                    // zCheckBS gets the value, a tab and field name, a default text and a default
                    // number. The same five arguments are used throughout this file.
                    zCheckBS(ref nudNeutral, lxRack.neutRatio * 5, "Electrical", "Neutral CT Ratio", "100:5", 100);
                    nudNeutral.Increment = 5;
                }
                else
                {
                    cbo_ctRat.Text = "1";
                    zCheckBS(ref nudNeutral, lxRack.neutRatio, "Electrical", "Neutral CT Ratio", "20:1", 20);
                    nudNeutral.Increment = 1;
                }
                zCheckBS(ref nudThreshold, lxRack.neutThresh,
                        "Electrical", "Neutral Threshold", "40 Amps", 40);
            }
            else if (lxRack.neutSense == 2)
            {
                if (rbChangeOK) rbPT.Checked = true;
                zSetRack(true);
                lblNeutral.Text = "PT Secondary";
                lblColonNeut.Text = "Volts";
                cbo_ctRat.Visible = false;
                lblAmps.Text = "Volts";
                // The PT secondary is also held as one fifth of the displayed value; for example,
                // neutRatio 24 is shown as 120 volts.
                zCheckBS(ref nudNeutral, lxRack.neutRatio * 5,
                        "Electrical", "Neutral PT Voltage", "120 Volts", 120);
                nudNeutral.Increment = 5;
                zCheckBS(ref nudThreshold, lxRack.neutThresh,
                        "Electrical", "Neutral Threshold", "40 Amps", 40);
            }
            else
            {
                if (rbChangeOK) rbNone.Checked = true;
                zSetRack(false);
            }

            // The fuse lockout checkbox appears only for unit versions that lockoutOK accepts.
            if (global.lockoutOK(lxID.version))
            {
                chkFuseLO.Visible = true;
                chkFuseLO.Checked = lxRack.fuseLockoutInh;
            }
            else
                chkFuseLO.Visible = false;
        }

        /// <summary>
        /// Maps switchSense to the trip and close radio buttons: 3 both, 2 close, 1 trip, anything
        /// else neither. It then sets AC or DC tripping. Setting rackChangeOK at the end is what
        /// turns on user-driven rack changes.
        /// </summary>
        private void zShowTrip()
        {
            switch (lxRack.switchSense)
            {
                case 3:
                    rbBoth.Checked = true;
                    break;
                case 2:
                    rbClose.Checked = true;
                    break;
                case 1:
                    rbTrip.Checked = true;
                    break;
                default:
                    rbNeither.Checked = true;
                    break;
            }
            rbDC.Checked = lxRack.dcTrip;
            rbAC.Checked = !lxRack.dcTrip;
            rackChangeOK = true;
        }

        /// <summary>
        /// Turns every neutral-sensing control on or off together, the fuse lockout checkbox
        /// included.
        /// </summary>
        private void zSetRack(bool v)
        {
            lblNeutral.Enabled = v;
            lblColonNeut.Enabled = v;
            lblAmps.Enabled = v;
            lblThreshold.Enabled = v;
            cbo_ctRat.Enabled = v;
            nudNeutral.Enabled = v;
            nudThreshold.Enabled = v;
            chkFuseLO.Enabled = v;
        }

        /// <summary>
        /// Copies the rack controls back into lxRack; this is the reverse of zShowNeutral and
        /// zShowTrip.
        /// </summary>
        private void zCarbonRackValues()
        {
            if (rbCTNeut.Checked)
            {
                lxRack.neutSense = 1;
                // This reverses the display scaling with integer division. For example, 100 shown
                // with CT_To 5 gives neutRatio 20, and 103 also gives 20.
                if (Settings.Default.CT_To == 5)
                    lxRack.neutRatio = Convert.ToInt32(nudNeutral.Value) / 5;
                else
                    lxRack.neutRatio = Convert.ToInt32(nudNeutral.Value);
                lxRack.neutThresh = Convert.ToInt32(nudThreshold.Value);
            }
            else if (rbPT.Checked)
            {
                lxRack.neutSense = 2;
                // The PT value is always divided by 5, whatever the CT_To setting.
                lxRack.neutRatio = Convert.ToInt32(nudNeutral.Value) / 5;
                lxRack.neutThresh = Convert.ToInt32(nudThreshold.Value);
            }
            else
            {
                // When no neutral sensing is chosen, neutSense is set to 0 and neutRatio and
                // neutThresh keep their earlier values.
                lxRack.neutSense = 0;
            }

            // This is the reverse of the switchSense mapping in zShowTrip.
            if (rbBoth.Checked)
                lxRack.switchSense = 3;
            else if (rbClose.Checked)
                lxRack.switchSense = 2;
            else if (rbTrip.Checked)
                lxRack.switchSense = 1;
            else
                lxRack.switchSense = 0;

            lxRack.dcTrip = rbDC.Checked;
            lxRack.fuseLockoutInh = chkFuseLO.Checked;
        }

        private void rbCTNeut_CheckedChanged(object sender, EventArgs e)
        {
            zChangeRackValues();
        }

        private void rbPT_CheckedChanged(object sender, EventArgs e)
        {
            zChangeRackValues();
        }

        private void rbNone_CheckedChanged(object sender, EventArgs e)
        {
            zChangeRackValues();
        }

        /// <summary>
        /// The selected CT secondary is saved to the user settings before the rack values are
        /// redrawn. After that, the neutral box shows the stored ratio in the new scale.
        /// </summary>
        private void cbo_ctRat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Settings.Default.CT_To = System.Convert.ToInt32(cbo_ctRat.Text);
            Settings.Default.Save();
            zChangeRackValues();
        }

        private void rbNeither_CheckedChanged(object sender, EventArgs e)
        {
            // The rack counts as modified only once started is true, so values set during loading
            // do not mark it changed.
            rackModified = started;

        }

        private void rbTrip_CheckedChanged(object sender, EventArgs e)
        {
            rackModified = started;
        }

        private void rbClose_CheckedChanged(object sender, EventArgs e)
        {
            rackModified = started;
        }

        private void rbBoth_CheckedChanged(object sender, EventArgs e)
        {
            rackModified = started;
        }

        private void nudNeutral_ValueChanged(object sender, EventArgs e)
        {
            rackModified = started;
        }

        private void nudThreshold_ValueChanged(object sender, EventArgs e)
        {
            rackModified = started;
        }

        private void rbDC_CheckedChanged(object sender, EventArgs e)
        {
            rackModified = started;
        }

        private void chkFuseLO_CheckedChanged(object sender, EventArgs e)
        {
            rackModified = started;
        }

        /// <summary>
        /// Runs when the user changes the neutral type; rackChangeOK blocks it while the tab is
        /// being filled in from code.
        /// </summary>
        private void zChangeRackValues()
        {
            if (rackChangeOK)
            {
                // rbChangeOK is cleared while zShowNeutral redraws, so it does not set the radio
                // buttons again from inside their own event.
                rbChangeOK = false;
                if (rbCTNeut.Checked)
                    lxRack.neutSense = 1;
                else if (rbPT.Checked)
                    lxRack.neutSense = 2;
                else if (rbNone.Checked)
                    lxRack.neutSense = 0;

                rackModified = true;
                zShowNeutral();
                rbChangeOK = true;
            }
        }

        #endregion  RTU Rack Tab

        #region SCADA Tab

        /// <summary>
        /// Fits the SCADA tab's limits and names to the unit's version before drawing it. The
        /// limits must be set first, because every display call after them loops up to
        /// max_dnp_analog, max_dnp_binary or num_deadband.
        /// </summary>
        private void zShowScadaPage()
        {
            // The DNP group is narrowed when the version does not support unsolicited reporting.
            if (!global.unsolicitedOK(lxID.version))
                gbxDNP.Width = 184;

            if (!global.lockoutOK(lxID.version))
                max_dnp_binary = 7;

            // Without fallback support, binary point 8 and analog point 14 are given other labels.
            if (!fallbackOK())
            {
                DNP_BINARY[8] = "Cap Discharge Delay";
                DNP_ANALOG[14] = "Anti-Osc Pending Timer";
            }

            // The other branch of threePhaseThis leaves max_dnp_analog and num_deadband as they
            // were.
            if (!global.threePhaseThis())
            {
                max_dnp_analog = 16;
                num_deadband = NUM_DEADBAND_0;
            }
            setUnsol(lxScada.urbeActive);
            zShowDeadbands();
            zShowAnalogMap(-1);
            zShowBinaryMap(-1);
            zShowSCADA();
        }

        /// <summary>
        /// Resets lxScada, the point maps and the deadbands to default values.
        /// </summary>
        private void zLoadScadaDefaults()
        {
            lxScada.modbusBaud = 3;
            lxScada.dnpBaud = 3;
            lxScada.dnpClock = false;

            lxScada.rbeBIclass = 1;
            lxScada.rbeAIclass = 2;
            lxScada.urbeAddr = 1024;
            lxScada.urbeMinEv = 10;
            lxScada.urbeNotify = 15;
            lxScada.urbeRetry = 0;
            lxScada.urbeActive = false;
            bool xi = true;
            // The default map template depends on the version. Copying stops after the template's
            // first -1, and every later slot is filled with -1. For example, a template starting
            // 3, 5, -1 gives 3, 5, -1, -1 and so on.
            int[] original;
            if (global.threePhaseThis(lxID.version))
                original = DNP_ANLGX_1;
            else original = DNP_ANLGX_0;
            for (int i = 0; i <= max_dnp_analog; i++)
            {
                if (xi)
                {
                    lxAnalog[i] = original[i];
                    if (original[i] == -1)
                        xi = false;
                }
                else
                    lxAnalog[i] = -1;
            }

            xi = true;
            if (global.lockoutOK(lxID.version))
                original = DNP_BINX_1;
            else
                original = DNP_BINX_0;
            for (int i = 0; i <= max_dnp_binary; i++)
            {
                if (xi)
                {
                    lxBinary[i] = original[i];
                    if (original[i] == -1)
                        xi = false;
                }
                else
                    lxBinary[i] = -1;
            }
            // Deadbands are copied from DNP_DEADBAND as they are, with no scaling.
            for (int i = 0; i < num_deadband; i++)
                lxDeadband[i] = DNP_DEADBAND[i];
        }

        /// <summary>
        /// Reads the unit's SCADA data from the communicate buffers into the form's images;
        /// zLoadIndices does the reverse.
        /// </summary>
        private void zReadIndices()
        {
            for (int i = 0; i < num_deadband; i++)
                lxDeadband[i] = (double)communicate.deadband[i];

            // These deadbands are stored on the unit in tenths, and index 9 in hundredths. For
            // example, a raw 15 at index 0 becomes 1.5, and a raw 250 at index 9 becomes 2.5.
            lxDeadband[0] /= (double)10;
            lxDeadband[1] /= (double)10;
            lxDeadband[6] /= (double)10;
            lxDeadband[9] /= (double)100;
            lxDeadband[17] /= (double)10;
            lxDeadband[18] /= (double)10;
            lxDeadband[19] /= (double)10;
            lxDeadband[24] /= (double)10;
            lxDeadband[25] /= (double)10;
            lxDeadband[26] /= (double)10;

            for (int i = 0; i <= max_dnp_analog; i++)
                lxAnalog[i] = communicate.analogMap[i];
            for (int i = 0; i <= max_dnp_binary; i++)
                lxBinary[i] = communicate.binaryMap[i];

            lxScada.modbusAddr = communicate.config.addrModbus;
            lxScada.modbusBaud = communicate.config.baudModbus;
            lxScada.dnpAddr = communicate.config.addrDNP;
            lxScada.dnpBaud = communicate.config.baudDNP;
            lxScada.dnpClock = communicate.control.clockDNP;

            // The event class and unsolicited settings are read only for versions that support
            // unsolicited reporting.
            if (global.unsolicitedOK(lxID.version))
            {
                lxScada.rbeBIclass = communicate.config.biClass;
                lxScada.rbeAIclass = communicate.config.aiClass;
                lxScada.urbeAddr = communicate.config.unsolAddr;
                lxScada.urbeMinEv = communicate.config.unsolMinEvents;
                lxScada.urbeNotify = communicate.config.unsolNotifyDly;
                lxScada.urbeRetry = communicate.config.unsolRetryDly;
                // The unsolicited-active flag comes from the control block on lockout-capable
                // versions and from the binary block on others.
                if (global.lockoutOK(lxID.version))
                    lxScada.urbeActive = communicate.control.unsolOK;
                else
                    lxScada.urbeActive = communicate.binary.unsolOK;
                setUnsol(lxScada.urbeActive);
            }
        }

        /// <summary>
        /// Returns CMP_SCADA at the first field that differs from the unit's buffers and 0 when all
        /// match. It scales deadbands the same way zLoadIndices does, so a value that would
        /// round-trip unchanged is not flagged.
        /// </summary>
        private int zCompareScada()
        {
            for (int i = 0; i < num_deadband; i++)
            {
                if (i == 0 || i == 1 || i == 6 || (i >= 17 && i <= 19) || (i >= 24 && i <= 26))
                {
                    // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                    // value. For example, 1.54 becomes 15 and 0.25 becomes 2.
                    if (Convert.ToInt32(lxDeadband[i] * (double)10) != communicate.deadband[i])
                        return CMP_SCADA;
                }
                else if (i == 9)
                {
                    if (Convert.ToInt32(lxDeadband[i] * (double)100) != communicate.deadband[i])
                        return CMP_SCADA;
                }
                else
                {
                    if (Convert.ToInt32(lxDeadband[i]) != communicate.deadband[i])
                        return CMP_SCADA;
                }
            }

            for (int i = 0; i <= max_dnp_analog; i++)
            {
                if (lxAnalog[i] != communicate.analogMap[i])
                    return CMP_SCADA;
            }

            for (int i = 0; i <= max_dnp_binary; i++)
            {
                if (lxBinary[i] != communicate.binaryMap[i])
                    return CMP_SCADA;
            }

            if (lxScada.modbusAddr != communicate.config.addrModbus)
                return CMP_SCADA;
            if (lxScada.modbusBaud != communicate.config.baudModbus)
                return CMP_SCADA;
            if (lxScada.dnpAddr != communicate.config.addrDNP)
                return CMP_SCADA;
            if (lxScada.dnpBaud != communicate.config.baudDNP)
                return CMP_SCADA;
            if (lxScada.dnpClock != communicate.control.clockDNP)
                return CMP_SCADA;

            // The unsolicited fields are compared only when the version supports them. Inside this
            // branch, differences in fallback time and THD threshold also count as SCADA changes.
            if (global.unsolicitedOK(lxID.version))
            {
                if (lxScada.rbeBIclass != communicate.config.biClass)
                    return CMP_SCADA;
                if (lxScada.rbeAIclass != communicate.config.aiClass)
                    return CMP_SCADA;
                if (lxScada.urbeAddr != communicate.config.unsolAddr)
                    return CMP_SCADA;
                if (lxScada.urbeMinEv != communicate.config.unsolMinEvents)
                    return CMP_SCADA;
                if (lxScada.urbeNotify != communicate.config.unsolNotifyDly)
                    return CMP_SCADA;
                if (lxScada.urbeRetry != communicate.config.unsolRetryDly)
                    return CMP_SCADA;
                // The flag is read back from control on lockout-capable versions, as zReadIndices
                // does.
                if (lxScada.urbeActive != (global.lockoutOK(lxID.version) ? communicate.control.unsolOK : communicate.binary.unsolOK))
                    return CMP_SCADA;
                if (lxTiming.fallBack != communicate.config.fallbackTime)
                    return CMP_SCADA;
                if (lxElectrical.thd_thresh != communicate.config.thd_thresh)
                    return CMP_SCADA;
            }
            return 0;
        }

        /// <summary>
        /// Fills the communicate deadband, map and config buffers from the form's images so that
        /// zWriteScada can send them.
        /// </summary>
        private void zLoadIndices()
        {
            for (int i = 0; i < num_deadband; i++)
            {
                if (i == 0 || i == 1 || i == 6 || (i >= 17 && i <= 19) || (i >= 24 && i <= 26))
                {
                    // This uses the same index list and x10 or x100 scaling as zCompareScada. If
                    // the two differ, a value that was sent would still show as changed.
                    communicate.deadband[i] = Convert.ToInt32(lxDeadband[i] * (double)10);
                    continue;
                }
                if (i == 9)
                {
                    communicate.deadband[i] = Convert.ToInt32(lxDeadband[i] * (double)100);
                    continue;
                }

                communicate.deadband[i] = Convert.ToInt32(lxDeadband[i]);

            }
            for (int i = 0; i <= max_dnp_analog; i++)
                communicate.analogMap[i] = lxAnalog[i];
            for (int i = 0; i <= max_dnp_binary; i++)
                communicate.binaryMap[i] = lxBinary[i];

            communicate.config.addrModbus = lxScada.modbusAddr;
            communicate.config.baudModbus = lxScada.modbusBaud;
            communicate.config.addrDNP = lxScada.dnpAddr;
            communicate.config.baudDNP = lxScada.dnpBaud;
            communicate.control.clockDNP = lxScada.dnpClock;

            // The unsolicited settings go into the buffers only for versions that support them;
            // otherwise the buffers keep what the unit last reported.
            if (global.unsolicitedOK(lxID.version))
            {
                communicate.config.biClass = lxScada.rbeBIclass;
                communicate.config.aiClass = lxScada.rbeAIclass;
                communicate.config.unsolAddr = lxScada.urbeAddr;
                communicate.config.unsolMinEvents = lxScada.urbeMinEv;
                communicate.config.unsolNotifyDly = lxScada.urbeNotify;
                communicate.config.unsolRetryDly = lxScada.urbeRetry;
                // The active flag is always written to control.unsolOK, even though zReadIndices
                // reads it from binary on versions without lockout.
                communicate.control.unsolOK = lxScada.urbeActive;
            }
        }

        /// <summary>
        /// Row 0 is the header, so deadband i sits in grid row i + 1, labelled with the analog
        /// point name at the same index.
        /// </summary>
        private void zShowDeadbands()
        {
            //Show data sources
            flxDeadband.Rows.Count = num_deadband + 1;
            for (int i = 0; i < num_deadband; i++)
            {
                flxDeadband[i + 1, 0] = DNP_ANALOG[i];
                flxDeadband[i + 1, 1] = lxDeadband[i];
            }
            flxDeadband.Font = this.Font;
            flxDeadband.AutoSizeCols();
            flxDeadband.AutoSizeRows();
            flxDeadband.ExtendLastCol = true;
            // This is the same sizing as C1FlexGrid_fix, with 5 pixels of padding instead of 4.
            flxDeadband.Size = new Size(flxDeadband.Width, flxDeadband.Rows.Count * flxDeadband.Rows.DefaultSize + 5);
        }

        /// <summary>
        /// Reads column 1 of each deadband row back into lxDeadband, in the same row layout as
        /// zShowDeadbands.
        /// </summary>
        private void zUpdateDeadBands()
        {
            for (int i = 0; i < num_deadband; i++)
                lxDeadband[i] = Convert.ToDouble(flxDeadband[i + 1, 1]);
        }

        /// <summary>
        /// Lists mapped analog points in order, each with a two-digit index, and then lists every
        /// point not mapped in the NA list. xi is the row to select, and -1 selects nothing.
        /// </summary>
        private void zShowAnalogMap(int xi)
        {
            bool[] xb = new bool[max_dnp_analog + 1];

            lstAnalogNA.Items.Clear();
            lstAnalogMap.Items.Clear();
            for (int i = 0; i <= max_dnp_analog; i++)
            {
                int j = lxAnalog[i];
                // The first out-of-range entry, such as a -1 left by zLoadScadaDefaults, ends the
                // mapped list. Entries after it are not shown.
                if ((j > max_dnp_analog) || (j < 0))
                    break;
                // xb marks which points are used, so the second loop can list only the points that
                // are left.
                xb[j] = true;
                lstAnalogMap.Items.Add(dec2(i) + "  " + DNP_ANALOG[j]);
            }

            for (int i = 0; i <= max_dnp_analog; i++)
            {
                if (!xb[i])
                    lstAnalogNA.Items.Add(DNP_ANALOG[i]);
            }
            if (xi != -1)
                lstAnalogMap.SelectedIndex = xi;
        }

        /// <summary>
        /// Works the same way as zShowAnalogMap for binary points, using max_dnp_binary and
        /// DNP_BINARY.
        /// </summary>
        private void zShowBinaryMap(int xi)
        {
            bool[] xb = new bool[max_dnp_binary + 1];

            lstBinaryNA.Items.Clear();
            lstBinaryMap.Items.Clear();
            for (int i = 0; i <= max_dnp_binary; i++)
            {
                int j = lxBinary[i];
                if ((j > max_dnp_binary) || (j < 0))
                    break;
                xb[j] = true;
                lstBinaryMap.Items.Add(dec2(i) + "  " + DNP_BINARY[j]);
            }

            for (int i = 0; i <= max_dnp_binary; i++)
            {
                if (!xb[i])
                    lstBinaryNA.Items.Add(DNP_BINARY[i]);
            }
            if (xi != -1)
                lstBinaryMap.SelectedIndex = xi;
        }

        private void zShowSCADA()
        {
            // xb is always true here, so all the SCADA groups are shown and the not-available
            // label is hidden.
            bool xb = true;
            gbxDeadband.Visible = xb;
            gbxAnalogMap.Visible = xb;
            gbxBinaryMap.Visible = xb;
            gbxModbus.Visible = xb;
            gbxDNP.Visible = xb;
            butLoadDNPDefaults.Visible = xb;
            butLoadDNP.Visible = xb;
            butSaveDNP.Visible = xb;
            lblNA.Visible = !xb;

            if (xb)
            {
                zCheckBS(ref nudModbusAddr, lxScada.modbusAddr, "SCADA", "Modbus Address", "1", 1);
                zCheckBS(ref nudDNPAddr, lxScada.dnpAddr, "SCADA", "DNP 3.0 Address", "1", 1);

                // If the stored baud value is not a valid index into scadaBaud, the lookup throws.
                // The catch then treats the value as an actual baud rate.
                try
                {
                    cboModbusBaud.Text = Convert.ToString(scadaBaud[lxScada.modbusBaud]);
                }
                catch
                {
                    cboModbusBaud.Text = zBaudErrorCorrection(lxScada.modbusBaud);
                }

                try
                {
                    cboDNPBaud.Text = Convert.ToString(scadaBaud[lxScada.dnpBaud]);
                }
                catch
                {
                    cboDNPBaud.Text = zBaudErrorCorrection(lxScada.dnpBaud);
                }

                chkDNPClock.Checked = lxScada.dnpClock;

                if (global.unsolicitedOK(lxID.version))
                {
                    zCheckBS(ref nudBIclass, lxScada.rbeBIclass, "SCADA", "Binary In Class", "1", 1);
                    zCheckBS(ref nudAIclass, lxScada.rbeAIclass, "SCADA", "Analog In Class", "2", 2);
                    zCheckBS(ref nudUnsolAddr, lxScada.urbeAddr, "SCADA", "Unsolicited Address", "1024", 1024);
                    zCheckBS(ref nudMinEvents, lxScada.urbeMinEv, "SCADA", "Min Events", "10", 10);
                    zCheckBS(ref nudNotifyDly, lxScada.urbeNotify, "SCADA", "Notify Delay", "15", 15);
                    zCheckBS(ref nudRetryDly, lxScada.urbeRetry, "SCADA", "Retry Delay", "0", 0);
                    chkUnsol.Checked = lxScada.urbeActive;
                }

                else
                {
                    // Without unsolicited support, the event class and unsolicited controls are
                    // disabled instead of loaded.
                    setUnsol(false);
                    lblBIclass.Enabled = false;
                    lblAIclass.Enabled = false;
                    nudBIclass.Enabled = false;
                    nudAIclass.Enabled = false;
                    chkUnsol.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Returns the value as text when it is one of the rates in scadaBaud, and "9600"
        /// otherwise. For example, 19200 is returned as is if the table holds it.
        /// </summary>
        private string zBaudErrorCorrection(int baud)
        {
            for (int i = 0; i < scadaBaud.Length; i++)
            {
                if (scadaBaud[i] == baud)
                {
                    return Convert.ToString(scadaBaud[i]);
                }
            }
            return "9600";
        }

        /// <summary>
        /// Pads single-digit indexes with a leading zero so the map entries line up; for example, 7
        /// becomes "07" and 12 stays "12".
        /// </summary>
        private string dec2(int x)
        {
            string xs = Convert.ToString(x);
            if (x < 10)
                return "0" + xs;
            else
                return xs;
        }

        private void butSaveDNP_Click(object sender, EventArgs e)
        {
            log.Info("In VAr-Min > SCADA user selected:{Save DNP Template}");

            // An empty export directory setting falls back to the application's startup folder.
            if (Settings.Default.dirExportImport == "")
                dlgSave.InitialDirectory = Application.StartupPath;
            else
                dlgSave.InitialDirectory = Settings.Default.dirExportImport;

            dlgSave.FileName = Settings.Default.fileDNPTemplate;
            dlgSave.Filter = "DNP template files (*.vmdnp)|*.vmdnp";
            dlgSave.DefaultExt = "vmdnp";
            dlgSave.AddExtension = true;
            dlgSave.CheckFileExists = false;
            dlgSave.OverwritePrompt = true;
            if (dlgSave.ShowDialog() == DialogResult.OK)
            {
                // The chosen path is stored as the default for the next save before the template
                // is written.
                Settings.Default.fileDNPTemplate = dlgSave.FileName;
                Settings.Default.Save();
                zSaveDNP(dlgSave.FileName);
            }
        }

        #endregion  SCADA Tab
    }
}
