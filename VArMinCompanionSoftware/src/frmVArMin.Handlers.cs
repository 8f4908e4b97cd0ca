/*
 * Event handlers and small helpers for the VAr-Min form: loading numbers into spin boxes with a
 * range check, enabling the unsolicited-response fields, splitting the algorithm grid's width,
 * scaling fonts, and redoing the layout after a DPI change. Each tab's Send Parameters button
 * first runs that tab's own store step and then zSendParms, so the edits are stored before
 * anything is sent. The SCADA controls write into lxScada as they change. The electricalModified
 * and wizardModified flags, and the red edit marks, take effect only while started is true, so
 * values the form sets before then are not counted as edits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VAr_Min_Companion_Software.Infrastructure;

namespace VAr_Min_Companion_Software
{
    public partial class frmVArMin : Form, IDpiAwareLayout
    {
        #region Checks and small routines

        /// <summary>
        /// Puts value (a number, or the text of one) into nud. A value the control cannot hold,
        /// outside its Minimum..Maximum or not a number at all, is reported with its tab and field
        /// and replaced by defValue, whose text is defText.
        /// </summary>
        private void zCheckBS(ref NumericUpDown nud, object value, string tab, string field, string defText, double defValue = 1)
        {
            // Both the try and the catch assign v, so it is always set before the check below.
            decimal v;
            bool ok = true;
            try
            {
                // Text such as "12" converts to 12. Text that is not a number, or one too large
                // for a decimal, throws and is caught below. A null value converts to 0, which
                // then has to pass the range check like any other number.
                v = Convert.ToDecimal(value);
                // Both bounds are inclusive. For example, with Minimum 1 and Maximum 255, the
                // value 255 is kept and 256 is rejected.
                if (v < nud.Minimum || v > nud.Maximum) ok = false;
            }
            catch
            {
                // This 0 is only a placeholder, because the failed case always takes the default
                // below.
                v = 0;
                ok = false;
            }

            if (!ok)
            {
                // The bad value is logged and shown to the user in its original form, before it is
                // replaced.
                log.Warn("In VAr-Min > " + tab + " value out of range:{" + field + ":" + Convert.ToString(value) + ", set to:" + defText + "}");
                MessageBox.Show(field + " value " + Convert.ToString(value) + " is out of range (" + nud.Minimum.ToString() + " - " + nud.Maximum.ToString() + ").\n\n"
                    + "The default of " + defText + " is used instead.", tab + " Parameters");
                // The default is not checked against the range, so defValue must lie within
                // Minimum..Maximum. Otherwise assigning nud.Value throws an
                // ArgumentOutOfRangeException.
                v = Convert.ToDecimal(defValue);
            }
            // If the value actually changes, the control raises ValueChanged, so handlers such as
            // the SCADA ones below copy it straight into lxScada.
            nud.Value = v;
        }

        /// <summary>
        /// The unsolicited address, minimum events, notify and retry delays are only editable while
        /// unsolicited responses are in use.
        /// </summary>
        private void setUnsol(bool active)
        {
            lblUnsolAddr.Enabled = active;
            nudUnsolAddr.Enabled = active;
            lblMinEvents.Enabled = active;
            nudMinEvents.Enabled = active;
            lblNotifyDly.Enabled = active;
            nudNotifyDly.Enabled = active;
            lblRetryDly.Enabled = active;
            nudRetryDly.Enabled = active;
        }

        /// <summary>
        /// Shares the width left of the step-number column evenly between the Open and Closed
        /// columns.
        /// </summary>
        private void EqualizeFlxAlgorithmColumns()
        {
            try
            {
                // Example: a client width of 301 with column 0 at 40 gives w = 261. Column 1 gets
                // 130 and column 2 gets 131, so the remainder of an odd width goes to the last
                // column and the three columns fill the client area exactly.
                int w = flxAlgorithm.ClientSize.Width - flxAlgorithm.Cols[0].Width;
                flxAlgorithm.Cols[1].Width = w / 2;
                flxAlgorithm.Cols[2].Width = w - w / 2;
            }
            catch (Exception exEqualize)
            {
                // A failure, such as the grid having fewer than three columns, is logged rather
                // than thrown out of a resize or layout call.
                log.Warn("EqualizeFlxAlgorithmColumns() failed: " + exEqualize.Message);
            }
        }

        private void flxAlgorithm_SizeChanged(object sender, EventArgs e)
        {
            // The split is recomputed on every size change, so the Open and Closed columns stay
            // equal as the window is resized.
            EqualizeFlxAlgorithmColumns();
        }

        /// <summary>
        /// The manual font shrink: each font is scaled by allScale.
        /// </summary>
        private void scale_gbx_label_fonts(GroupBox gbx)
        {
            // The new size is taken from the control's current font, so calling this twice on the
            // same control scales it twice. For example, 10 pt with allScale 0.9 becomes 9 pt and
            // then 8.1 pt.
            gbx.Font = new Font(gbx.Font.FontFamily, gbx.Font.Size * allScale, gbx.Font.Style);
        }

        private void scale_lst_label_fonts(ListBox lst)
        {
            lst.Font = new Font(lst.Font.FontFamily, lst.Font.Size * allScale, lst.Font.Style);
        }

        private void scale_lbl_label_fonts(Label lbl)
        {
            lbl.Font = new Font(lbl.Font.FontFamily, lbl.Font.Size * allScale, lbl.Font.Style);
        }
        #endregion

        #region DPI
        /// <summary>
        /// Called after a DPI change or the first show: the splitters go back to their 96 DPI
        /// baselines scaled to the current DPI, the overview grids are refitted and the bank
        /// picture is redrawn.
        /// </summary>
        public void ApplyDpiAwareLayout()
        {
            try
            {
                // The baselines are captured first, so the checks below can use them. A splitter
                // whose baseline width is still unset keeps its current distance.
                CaptureSplitterBaselines();
                if (baseSpcElectricalWidth.HasValue) spcElectrical.SplitterDistance = DpiService.ScalePx(this, baseSpcElectricalDistance);
                if (baseSpcTimingWidth.HasValue) spcTiming.SplitterDistance = DpiService.ScalePx(this, baseSpcTimingDistance);
                // The algorithm splitter is left alone while its second panel is collapsed.
                if (baseSpcAlgorithmWidth.HasValue && !spcAlgorithm.Panel2Collapsed) spcAlgorithm.SplitterDistance = DpiService.ScalePx(this, baseSpcAlgorithmDistance);
                Helper.C1FlexGrid_fix(flxElectrical, Font);
                Helper.C1FlexGrid_fix(flxTiming, Font);
                Helper.C1FlexGrid_fix(flxRack, Font);
                Helper.C1FlexGrid_fix(flxWizard, Font);
                Helper.C1FlexGrid_fix(flxAlgorithm, Font);
                // This runs after the grids are refitted, so the Open/Closed split uses the final
                // width of column 0.
                EqualizeFlxAlgorithmColumns();
                zDrawBank();
                log.Info($"[DPI] ApplyDpiAwareLayout(frmVArMin): DeviceDpi={DpiService.SafeDeviceDpi(this)}");
            }
            catch (Exception exLayout)
            {
                // Any layout error is only logged, so the form stays usable at the new DPI even if
                // some sizes are off.
                log.Warn("[DPI] ApplyDpiAwareLayout() failed in frmVArMin: " + exLayout.Message);
            }
        }

        /// <summary>
        /// Logging only; DpiService calls ApplyDpiAwareLayout for the change.
        /// </summary>
        private void frmVArMin_DpiChanged(object sender, DpiChangedEventArgs e)
        {
            try
            {
                // Logging errors are swallowed here, because this handler does nothing else.
                log.Info(string.Format("[DPI] frmVArMin_DpiChanged(): old={0}, new={1}", e.DeviceDpiOld, e.DeviceDpiNew));
            }
            catch
            {
            }
        }
        #endregion

        #region Form
        private void frmVArMin_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("Closed VAr-Min Form");
            // The user closed the window, so polling does not open it again on its own; Load
            // clears this.
            global.userOff = true;
        }

        private void tmrStatus_Tick(object sender, EventArgs e)
        {
        }

        private void tmrDraw_Tick(object sender, EventArgs e)
        {
            // Each tick redraws the bank picture, so it follows state changes without any user
            // action.
            zDrawBank();
        }

        private void tbcVArMin_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Overview
        /// <summary>
        /// Red marks an edited unit ID or passcode until it is sent (butSendID_Click) or the unit
        /// is read again (butRefresh_Click).
        /// </summary>
        private void nudChangeTo_ValueChanged(object sender, EventArgs e)
        {
            // Changes made while started is false leave the colour as it is.
            if (started) nudChangeTo.ForeColor = Color.Red;
        }

        private void txtPasscode_TextChanged(object sender, EventArgs e)
        {
            if (started) txtPasscode.ForeColor = Color.Red;
        }

        private void txtPasscode_DoubleClick(object sender, EventArgs e)
        {
        }

        private void flxElectrical_Click(object sender, EventArgs e)
        {
        }

        private void flxElectrical_Resize(object sender, EventArgs e)
        {
        }
        #endregion

        #region Electrical
        /// <summary>
        /// Each tab's Send Parameters button stores the tab's edits as leaving the tab would, then
        /// sends as the Overview's button does.
        /// </summary>
        private void butSendParmsElec_Click(object sender, EventArgs e)
        {
            log.Info("In VAr-Min > Electrical user selected:{Send Parameters}");
            // The tab's leave handler runs first, so the values being edited are stored before
            // zSendParms sends the parameters.
            tabElectrical_Leave(sender, e);
            zSendParms();
        }

        /// <summary>
        /// The number combos take digits and backspace only, as cboPrimary does.
        /// </summary>
        private void cboMaxCur_KeyPress(object sender, KeyPressEventArgs e)
        {
            // zParse receives the key event and decides which keystrokes reach the combo.
            zParse(e);
        }

        private void cboLPCS_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void cboPhaseDiff_KeyPress(object sender, KeyPressEventArgs e)
        {
            zParse(e);
        }

        private void cbo_ctRatio_KeyPress(object sender, KeyPressEventArgs e)
        {
            zParse(e);
        }

        private void cboFrequency_KeyPress(object sender, KeyPressEventArgs e)
        {
            zParse(e);
        }

        private void cboSecondary_KeyPress(object sender, KeyPressEventArgs e)
        {
            zParse(e);
        }

        private void cbo_ctRat_KeyPress(object sender, KeyPressEventArgs e)
        {
            zParse(e);
        }

        private void cboPrimary_TextChanged(object sender, EventArgs e)
        {
            // The flag is assigned, not only set to true, so a change before started leaves it
            // false.
            electricalModified = started;
        }

        private void spcElectrical_SplitterMoved(object sender, SplitterEventArgs e)
        {
        }

        private void spcElectrical_SizeChanged(object sender, EventArgs e)
        {
        }

        private void spcElectrical_Resize(object sender, EventArgs e)
        {
        }

        private void gbx_dv_SizeChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region Timing
        private void butSendParmsTiming_Click(object sender, EventArgs e)
        {
            log.Info("In VAr-Min > Timing user selected:{Send Parameters}");
            // This follows the same order as the Electrical button: store the tab's edits, then
            // send.
            tabTiming_Leave(sender, e);
            zSendParms();
        }

        private void cboConsecutiveOp_KeyPress(object sender, KeyPressEventArgs e)
        {
            zParse(e);
        }

        private void cboBetweenOp_KeyPress(object sender, KeyPressEventArgs e)
        {
            zParse(e);
        }

        private void tabTiming_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void lblSec1_Click(object sender, EventArgs e)
        {
        }

        private void spcTiming_Resize(object sender, EventArgs e)
        {
        }

        private void flxDates_ClientSizeChanged(object sender, EventArgs e)
        {
        }

        private void flxDates_Layout(object sender, LayoutEventArgs e)
        {
        }

        private void flxDates_Resize(object sender, EventArgs e)
        {
        }
        #endregion

        #region Algorithm
        private void tabAlgorithm_Click(object sender, EventArgs e)
        {
            log.Info("In VAr-Min Form user selected tab:{Algorithm}");
        }

        private void tabAlgorithm_Enter(object sender, EventArgs e)
        {
            log.Info("In VAr-Min Form loaded tab:{Algorithm}");
        }

        private void butSendParmsAlg_Click(object sender, EventArgs e)
        {
            log.Info("In VAr-Min > Algorithm user selected:{Send Parameters}");
            // This follows the same order as the other tabs: store the edits, then send.
            tabAlgorithm_Leave(sender, e);
            zSendParms();
        }

        /// <summary>
        /// Drops the step selection, closing the step editor if it is open.
        /// </summary>
        private void butEditCancel_Click(object sender, EventArgs e)
        {
            log.Info("In VAr-Min > Algorithm user selected:{" + butEditCancel.Text + "}");
            // The work is handed to butCancel_Click, so this button behaves exactly like Cancel
            // apart from the log line.
            butCancel_Click(sender, e);
        }

        private void spcAlgorithm_Resize(object sender, EventArgs e)
        {
        }

        private void rbVoltageFreqFastTrip_CheckedChanged(object sender, EventArgs e)
        {
            // The three fast-trip radio buttons share this rule: once started is true, changing
            // the choice marks the wizard as modified.
            wizardModified = started;
        }

        private void rbVoltageFastTrip_CheckedChanged(object sender, EventArgs e)
        {
            wizardModified = started;
        }

        private void rbNoFastTrip_CheckedChanged(object sender, EventArgs e)
        {
            wizardModified = started;
        }
        #endregion

        #region SCADA
        private void tabSCADA_Click(object sender, EventArgs e)
        {
            log.Info("In VAr-Min Form user selected tab:{SCADA}");
        }

        private void butSendParmsScada_Click(object sender, EventArgs e)
        {
            log.Info("In VAr-Min > SCADA user selected:{Send Parameters}");
            // The deadband grid's values are written out first, so the send includes edits made in
            // the grid that are not yet stored.
            zUpdateDeadBands();
            zSendParms();
        }

        private void flxDeadband_Leave(object sender, EventArgs e)
        {
            // Leaving the grid also stores the deadbands, so the values are kept even without
            // pressing Send.
            zUpdateDeadBands();
        }

        /// <summary>
        /// The SCADA controls write straight into lxScada, which zShowSCADA shows and
        /// zCompareScada/zLoadIndices send. The baud combos list the rates of scadaBaud in order,
        /// so the index is what is stored.
        /// </summary>
        private void chkUnsol_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox stores the flag and also toggles the dependent fields in one step,
            // keeping the two in step.
            lxScada.urbeActive = chkUnsol.Checked;
            setUnsol(chkUnsol.Checked);
        }

        private void nudRetryDly_ValueChanged(object sender, EventArgs e)
        {
            // Convert.ToInt32 on a decimal rounds to the nearest integer, with halves going to the
            // even number. For example, 2.5 becomes 2 and 3.5 becomes 4.
            lxScada.urbeRetry = Convert.ToInt32(nudRetryDly.Value);
        }

        private void nudNotifyDly_ValueChanged(object sender, EventArgs e)
        {
            lxScada.urbeNotify = Convert.ToInt32(nudNotifyDly.Value);
        }

        private void nudUnsolAddr_ValueChanged(object sender, EventArgs e)
        {
            lxScada.urbeAddr = Convert.ToInt32(nudUnsolAddr.Value);
        }

        private void nudMinEvents_ValueChanged(object sender, EventArgs e)
        {
            lxScada.urbeMinEv = Convert.ToInt32(nudMinEvents.Value);
        }

        private void nudAIclass_ValueChanged(object sender, EventArgs e)
        {
            lxScada.rbeAIclass = Convert.ToInt32(nudAIclass.Value);
        }

        private void nudBIclass_ValueChanged(object sender, EventArgs e)
        {
            lxScada.rbeBIclass = Convert.ToInt32(nudBIclass.Value);
        }

        private void nudDNPAddr_ValueChanged(object sender, EventArgs e)
        {
            lxScada.dnpAddr = Convert.ToInt32(nudDNPAddr.Value);
        }

        private void chkDNPClock_CheckedChanged(object sender, EventArgs e)
        {
            lxScada.dnpClock = chkDNPClock.Checked;
        }

        private void cboDNPBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no list item is selected, for example after typed or
            // cleared text. The guard keeps the last stored index in that case, instead of writing
            // -1.
            if (cboDNPBaud.SelectedIndex >= 0) lxScada.dnpBaud = cboDNPBaud.SelectedIndex;
        }

        private void cboDNPBaud_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keystrokes in the baud combo go through zParse, the same as the other number combos.
            zParse(e);
        }

        private void nudModbusAddr_ValueChanged(object sender, EventArgs e)
        {
            lxScada.modbusAddr = Convert.ToInt32(nudModbusAddr.Value);
        }

        private void cboModbusBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // As with the DNP rate, the guard keeps the previous index while nothing is selected.
            if (cboModbusBaud.SelectedIndex >= 0) lxScada.modbusBaud = cboModbusBaud.SelectedIndex;
        }

        private void cboModbusBaud_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keystrokes pass through zParse, the same as the DNP baud combo.
            zParse(e);
        }
        #endregion
    }
}
