/*
 * Drives the Algorithm and Electrical tabs of frmVArMin. The algorithm is held in lxStep as two
 * sides of up to ten steps, six ints per step: index 0 is shown in the lblOpen labels and index 1
 * in lblClosed. zShowAlgorithmValues renders both sides and records in lastStep the last non-empty
 * row per side, which zSetEditButtonEnables uses to gate Add, Insert and Delete; clicking a label
 * calls zSetLableColors, which sets the selection ex/tp and copies that step into the step working
 * array, the parameter radio buttons edit step, and butOK_Click writes it back. Electrical
 * settings round-trip between lxElectrical and the controls through zShowElectricalValues and
 * zCarbonElectricalValues, and most change handlers set electricalModified to started so only
 * changes after startup count.
 */
using System;
using Newtonsoft.Json;

namespace VAr_Min_Companion_Software
{
    public partial class frmVArMin : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills cboValue with the choices for a step's value and shows it. When x is 8 it adds ten
        /// entries, 0 to 9: 1 to 7 are Monday to Sunday and 0, 8 and 9 are all Holiday. For any
        /// other x it adds only 0 Blown and 1 -OK-. The leading digit of each entry always equals
        /// its index in the list.
        /// </summary>
        private void zStuffValues(int x)
        {
            cboValue.Items.Clear();
            if (x == 8)
            {
                cboValue.Items.Add("0 Holiday");
                cboValue.Items.Add("1 Monday");
                cboValue.Items.Add("2 Tuesday");
                cboValue.Items.Add("3 Wednesday");
                cboValue.Items.Add("4 Thursday");
                cboValue.Items.Add("5 Friday");
                cboValue.Items.Add("6 Saturday");
                cboValue.Items.Add("7 Sunday");
                cboValue.Items.Add("8 Holiday");
                cboValue.Items.Add("9 Holiday");
            }
            else
            {
                cboValue.Items.Add("0 Blown");
                cboValue.Items.Add("1 -OK-");
            }

            cboValue.Visible = true;
        }

        /// <summary>
        /// Renders both sides from lxStep through global.zBuildStep and hides rows whose text is
        /// empty. lastStep[side] is written only on non-empty rows, so after each loop it holds the
        /// highest row that produced text; e.g. rows 0 to 3 with text and the rest empty leaves
        /// lastStep[0] = 3. If no row has text, the earlier value stays. The button enables are
        /// refreshed last because they read lastStep.
        /// </summary>
        private void zShowAlgorithmValues()
        {
            for (int x = 0; x < FUSE; x++)
            {
                lblOpen[x].Text = global.zBuildStep(0, x, lxStep);
                if (lblOpen[x].Text == "")
                {
                    lblOpen[x].Visible = false;
                }
                else
                {
                    lblOpen[x].Visible = true;
                    lastStep[0] = x;
                }
            }

            for (int x = 0; x < FUSE; x++)
            {
                lblClosed[x].Text = global.zBuildStep(1, x, lxStep);
                if (lblClosed[x].Text == "")
                {
                    lblClosed[x].Visible = false;
                }
                else
                {
                    lblClosed[x].Visible = true;
                    lastStep[1] = x;
                }
            }

            zSetEditButtonEnables();
        }

        /// <summary>
        /// Repaints label colors and sets the selection. n encodes side and row together: below
        /// FUSE it is row n on the open side (tp 0); FUSE or above it is row n - FUSE on the closed
        /// side (tp 1), which is why the lblClosedN handlers pass FUSE + N. A negative n clears the
        /// selection (ex = -1). The chosen label ends blue and the rest black, or red where
        /// zConflict flags them while No Current Sensor is on. For a selection, the step is then
        /// loaded into step, and the editor is redrawn if the group box is at its EDIT width.
        /// </summary>
        private void zSetLableColors(int n)
        {
            try
            {
                for (int x = 0; x < FUSE; x++)
                {
                    lblOpen[x].ForeColor = System.Drawing.Color.Black;
                    lblClosed[x].ForeColor = System.Drawing.Color.Black;
                    // Each pass first resets row x to black with no tooltip, so a color or tip
                    // left from an earlier selection or sensor mode is cleared before the checks
                    // below.
                    tipAlgorithm.SetToolTip(lblOpen[x], null);
                    tipAlgorithm.SetToolTip(lblClosed[x], null);
                    if (lxElectrical.nosensor)
                    {
                        // Set Colors for tool tip.
                        if (zConflict(lblOpen[x].Text))
                        {
                            tipAlgorithm.SetToolTip(lblOpen[x], "Red indicates an invalid parameter when 'No Current Sensor' is selected.");
                            lblOpen[x].ForeColor = System.Drawing.Color.Red;
                        }

                        if (zConflict(lblClosed[x].Text))
                        {
                            tipAlgorithm.SetToolTip(lblClosed[x], "Red indicates an invalid parameter when 'No Current Sensor' is selected.");
                            lblClosed[x].ForeColor = System.Drawing.Color.Red;
                        }
                    }

                    // Applied on every pass, after the conflict check, so the selected label
                    // finishes blue even when it was also flagged red.
                    if (n >= 0)
                    {
                        editx = n;
                        if (editx < FUSE)
                        {
                            ex = editx;
                            tp = 0;
                            lblOpen[ex].ForeColor = System.Drawing.Color.Blue;
                        }
                        else
                        {
                            ex = editx - FUSE;
                            tp = 1;
                            lblClosed[ex].ForeColor = System.Drawing.Color.Blue;
                        }
                    }
                    else
                    {
                        ex = -1;
                    }
                }

                // Runs only after ex and tp are final, since the Edit, Insert and Delete enables
                // depend on them.
                zSetEditButtonEnables();
                if (n >= 0)
                {
                    // Only the first five of the six fields are copied; field 5 is set by
                    // butOK_Click and cleared by butDelete_Click, not edited here.
                    for (int x = 0; x < 5; x++)
                    {
                        step[x] = lxStep[tp, ex, x];
                    }

                    if (gbxAlgorithmTab.Width == EDIT)
                    {
                        zSetEdit();
                    }
                }
            }
            catch (Exception exz)
            {
                log.Error("Error in zSetLableColors: " + exz.Message, exz);
            }
        }

        /// <summary>
        /// True when the text is longer than four characters and starts with 'kVAr', 'kW  ' (two
        /// trailing spaces) or 'Cur '; zSetLableColors uses it to mark the steps its tooltip calls
        /// invalid when No Current Sensor is selected. Text of exactly four characters, such as
        /// 'kVAr' alone, returns false because the length must exceed 4.
        /// </summary>
        private bool zConflict(string a)
        {
            if (a.Length > 4)
            {
                string b = a.Substring(0, 4);
                if (b == "kVAr" || b == "kW  " || b == "Cur ")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Disables all six edit buttons, then re-enables them from ex, tp and lastStep. Rows run 0
        /// to 9, so a side whose lastStep is 9 is full and blocks Insert and that side's Add.
        /// Delete needs lastStep above 0 so that at least one step remains. Edit, Cancel, Insert
        /// and Delete need a selection (ex &gt;= 0); the two Add buttons do not.
        /// </summary>
        private void zSetEditButtonEnables()
        {
            butEdit.Enabled = false;
            butDelete.Enabled = false;
            butInsert.Enabled = false;
            butEditCancel.Enabled = false;
            butAddClosed.Enabled = false;
            butAddOpen.Enabled = false;

            // Enable the butEdit button.
            if (ex >= 0)
            {
                butEdit.Enabled = true;
                butEditCancel.Enabled = true;
                if (lastStep[tp] < 9)
                {
                    butInsert.Enabled = true;
                }

                if (lastStep[tp] > 0)
                {
                    butDelete.Enabled = true;
                }
            }

            if (lastStep[0] < 9)
            {
                butAddOpen.Enabled = true;
            }

            if (lastStep[1] < 9)
            {
                butAddClosed.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the editor for the selected step, then makes sure the user algorithm is the active
        /// control mode.
        /// </summary>
        private void butEdit_Click(object sender, EventArgs e)
        {
            log.Info("In VAr-Min > Algorithm user selected:{Edit}");
            zSetEdit();
            zUserAlg("Edit");
        }

        /// <summary>
        /// Commits the editor: after zFetchEdit, the five fields of step go into lxStep at side tp,
        /// row ex, and field 5 is set to 1, the value butDelete_Click resets to 0 on a vacated
        /// slot. Redrawing before zSetLableColors(-1) matters because the redraw recomputes
        /// lastStep, which the button enables then read. Clearing changeAlgOK stops the parameter
        /// radio buttons from writing into step while the editor is closed.
        /// </summary>
        private void butOK_Click(object sender, EventArgs e)
        {
            zFetchEdit();
            for (int x = 0; x < 5; x++)
            {
                lxStep[tp, ex, x] = step[x];
            }

            lxStep[tp, ex, 5] = 1;
            zShowAlgorithmValues();
            gbxAlgorithmTab.Width = NORMAL;
            spcAlgorithm.Panel2Collapsed = false;
            spcAlgorithm.Width = SPLIT_W;
            spcAlgorithm.SplitterDistance = SPLIT_N;
            zSetLableColors(-1);
            changeAlgOK = false;
            algorithmModified = true;
        }

        /// <summary>
        /// Closes the editor with the same layout reset as butOK_Click but leaves lxStep untouched;
        /// whatever step holds is replaced at the next selection, which reloads it from lxStep.
        /// </summary>
        private void butCancel_Click(object sender, EventArgs e)
        {
            gbxAlgorithmTab.Width = NORMAL;
            spcAlgorithm.Panel2Collapsed = false;
            spcAlgorithm.Width = SPLIT_W;
            spcAlgorithm.SplitterDistance = SPLIT_N;
            changeAlgOK = false;
            zSetLableColors(-1);
        }

        /// <summary>
        /// The ten open-side label handlers pass their row, 0 to 9, straight through as the
        /// selection code.
        /// </summary>
        private void lblOpen0_Click(object sender, EventArgs e)
        {
            zSetLableColors(0);
        }

        private void lblOpen1_Click(object sender, EventArgs e)
        {
            zSetLableColors(1);
        }

        private void lblOpen2_Click(object sender, EventArgs e)
        {
            zSetLableColors(2);
        }

        private void lblOpen3_Click(object sender, EventArgs e)
        {
            zSetLableColors(3);
        }

        private void lblOpen4_Click(object sender, EventArgs e)
        {
            zSetLableColors(4);
        }

        private void lblOpen5_Click(object sender, EventArgs e)
        {
            zSetLableColors(5);
        }

        private void lblOpen6_Click(object sender, EventArgs e)
        {
            zSetLableColors(6);
        }

        private void lblOpen7_Click(object sender, EventArgs e)
        {
            zSetLableColors(7);
        }

        private void lblOpen8_Click(object sender, EventArgs e)
        {
            zSetLableColors(8);
        }

        private void lblOpen9_Click(object sender, EventArgs e)
        {
            zSetLableColors(9);
        }

        /// <summary>
        /// The closed-side handlers add FUSE so zSetLableColors can tell the sides apart;
        /// lblClosed0 passes FUSE, which maps back to row 0 with tp 1.
        /// </summary>
        private void lblClosed0_Click(object sender, EventArgs e)
        {
            zSetLableColors(FUSE);
        }

        private void lblClosed1_Click(object sender, EventArgs e)
        {
            zSetLableColors(FUSE + 1);
        }

        private void lblClosed2_Click(object sender, EventArgs e)
        {
            zSetLableColors(FUSE + 2);
        }

        private void lblClosed3_Click(object sender, EventArgs e)
        {
            zSetLableColors(FUSE + 3);
        }

        private void lblClosed4_Click(object sender, EventArgs e)
        {
            zSetLableColors(FUSE + 4);
        }

        private void lblClosed5_Click(object sender, EventArgs e)
        {
            zSetLableColors(FUSE + 5);
        }

        private void lblClosed6_Click(object sender, EventArgs e)
        {
            zSetLableColors(FUSE + 6);
        }

        private void lblClosed7_Click(object sender, EventArgs e)
        {
            zSetLableColors(FUSE + 7);
        }

        private void lblClosed8_Click(object sender, EventArgs e)
        {
            zSetLableColors(FUSE + 8);
        }

        private void lblClosed9_Click(object sender, EventArgs e)
        {
            zSetLableColors(FUSE + 9);
        }

        /// <summary>
        /// Each parameter radio button sets the step's type in step[0], zeroes step[2] and redraws
        /// the editor for that type. The Checked test skips the event raised on the radio just
        /// cleared, and changeAlgOK must be true; butOK_Click and butCancel_Click clear it.
        /// </summary>
        private void rbVCor_CheckedChanged(object sender, EventArgs e)
        {
            if (rbVCor.Checked && changeAlgOK)
            {
                step[0] = VCOR;
                step[2] = 0;
                zSetEdit();
                
            }
        }

        private void rbVoltage_CheckedChanged(object sender, EventArgs e)
        {
            if (rbVoltage.Checked && changeAlgOK)
            {
                step[0] = VOLT;
                step[2] = 0;
                
                zSetEdit();
            }
        }

        private void rbCurrent_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCurrent.Checked && changeAlgOK)
            {
                step[0] = CUR;
                step[2] = 0;
                zSetEdit();
            }
        }

        private void rbPower_CheckedChanged(object sender, EventArgs e)
        {
            if (rbPower.Checked && changeAlgOK)
            {
                step[0] = KW;
                step[2] = 0;
                zSetEdit();
            }
        }

        private void rbkVAr_CheckedChanged(object sender, EventArgs e)
        {
            if (rbkVAr.Checked && changeAlgOK)
            {
                step[0] = KVAR;
                step[2] = 0;
                zSetEdit();
            }
        }

        private void rbFreq_CheckedChanged(object sender, EventArgs e)
        {
            if (rbFreq.Checked && changeAlgOK)
            {
                step[0] = FREQ;
                step[2] = 0;
                zSetEdit();
            }
        }

        private void rbTemp_CheckedChanged(object sender, EventArgs e)
        {
            if (rbTemp.Checked && changeAlgOK)
            {
                step[0] = TEMP;
                step[2] = 0;
                zSetEdit();
            }
        }

        private void rbDate_CheckedChanged(object sender, EventArgs e)
        {
            if (rbDate.Checked && changeAlgOK)
            {
                step[0] = DATE;
                step[2] = 0;
                zSetEdit();
            }
        }

        private void rbTime_CheckedChanged(object sender, EventArgs e)
        {
            if (rbTime.Checked && changeAlgOK)
            {
                step[0] = TIME;
                step[2] = 0;
                zSetEdit();
            }
        }

        private void rbDOW_CheckedChanged(object sender, EventArgs e)
        {
            if (rbDOW.Checked && changeAlgOK)
            {
                step[0] = DOW;
                step[2] = 0;
                zSetEdit();
            }
        }

        /// <summary>
        /// Opens a gap at row ex on side tp by moving rows ex through lastStep down one slot, all
        /// six fields each. The loop runs from the end backwards so each row is copied before it is
        /// overwritten; e.g. lastStep 4 and ex 2 copies 4 to 5, then 3 to 4, then 2 to 3. Row ex
        /// keeps its old content and is opened in the editor. With lastStep already 9 there is no
        /// row 10, so a message is shown instead.
        /// </summary>
        private void butInsert_Click(object sender, EventArgs e)
        {
            log.Info("In VAr-Min > Algorithm user selected:{" + butInsert.Text + "}");
            if (lastStep[tp] < 9)
            {
                for (int x = lastStep[tp]; x >= ex; x--)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        lxStep[tp, x + 1, i] = lxStep[tp, x, i];
                    }
                }

                zShowAlgorithmValues();
                zSetEdit();
                zUserAlg("Insert");
                algorithmModified = true;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Only 10 Steps are allowed in each side of the algorithm.");
            }
        }

        /// <summary>
        /// After confirmation, closes the gap at row ex by moving rows ex+1 through lastStep up one
        /// slot; e.g. lastStep 4 and ex 1 copies 2 to 1, 3 to 2, then 4 to 3. The old last row
        /// still holds a copy of its step, so its field 5 is set to 0. A side with only row 0
        /// (lastStep 0) refuses the delete so each side keeps one step.
        /// </summary>
        private void butDelete_Click(object sender, EventArgs e)
        {
            log.Info("In VAr-Min > Algorithm user selected:{" + butDelete.Text + "}");
            if (System.Windows.Forms.MessageBox.Show("Step # " + ex.ToString() + " will be deleted.", "Algorithm Steps", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {
                if (lastStep[tp] > 0)
                {
                    for (int x = ex; x < lastStep[tp]; x++)
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            lxStep[tp, x, i] = lxStep[tp, x + 1, i];
                        }
                    }
                    lxStep[tp, lastStep[tp], 5] = 0;
                    zShowAlgorithmValues();
                    // Clears the selection, since row ex now holds a different step or none.
                    zSetLableColors(-1);
                    zUserAlg("Delete");
                    algorithmModified = true;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("At least 1 Step is required in each side of the algorithm.");
                }
            }
        }

        /// <summary>
        /// Targets the first row after the open side's last step and opens the editor there;
        /// nothing here writes to lxStep, the step is stored by butOK_Click.
        /// </summary>
        private void butAddOpen_Click(object sender, EventArgs e)
        {
            log.Info("In VAr-Min > Algorithm user selected:{" + butAddOpen.Text + "}");
            if (lastStep[0] < 9)
            {
                ex = lastStep[0] + 1;
                tp = 0;
                zSetEdit();

                zUserAlg("Add");
                algorithmModified = true;
            }
        }

        /// <summary>
        /// Same as butAddOpen_Click for the closed side, except rbCalgorithm is checked here
        /// directly, so the zUserAlg call after it finds it set and shows no message.
        /// </summary>
        private void butAddClosed_Click(object sender, EventArgs e)
        {
            log.Info("In VAr-Min > Algorithm user selected:{" + butAddClosed.Text + "}");
            if (lastStep[1] < 9)
            {
                ex = lastStep[1] + 1;
                tp = 1;
                zSetEdit();
                rbCalgorithm.Checked = true;

                zUserAlg("Add");
                algorithmModified = true;
            }
        }

        /// <summary>
        /// Switches to the user algorithm control mode when it is not already selected and tells
        /// the user which action did it. DoEvents lets the radio change be processed and painted
        /// before the modal message box blocks the thread.
        /// </summary>
        private void zUserAlg(string task)
        {
            if (!rbCalgorithm.Checked)
            {
                rbCalgorithm.Checked = true;
                System.Windows.Forms.Application.DoEvents();
                System.Windows.Forms.MessageBox.Show("The " + task + " function has set 'Control On User Algorithm' in the Wizard panel.", "Algorithm Change");
            }
        }

        /// <summary>
        /// Shows the electrical values and, only when electricalUpdated is set, writes the shown
        /// values back into lxElectrical and the rack values, marks both modified and refreshes the
        /// overview. Showing first matters: it adjusts values such as secondary (forced to 120) and
        /// a negative lpcs (becomes 1), and the write-back then stores those adjusted control
        /// values.
        /// </summary>
        private void zElectricalLoad()
        {
            zShowElectricalValues();
            if (electricalUpdated)
            {
                electricalUpdated = false;
                electricalModified = true;
                rackModified = true;
                zCarbonElectricalValues();
                zCarbonRackValues();
                zUpdateOverview();
            }
        }

        /// <summary>
        /// Pushes lxElectrical into the Electrical tab's controls and sets which group boxes are
        /// visible for the unit's version and sensor type. Secondary and frequency each snap to two
        /// choices: secondary shows 240 only for exactly 240, otherwise 120; frequency shows 50
        /// only for exactly 50, otherwise 60. This method can also change lxElectrical itself.
        /// </summary>
        private void zShowElectricalValues()
        {
            gbxTHD.Visible = fallbackOK();

            if (vt2This())
            {
                gbxCurrent.Visible = false;
                gbxPower.Visible = false;
            }
            else
            {
                gbxCurrent.Visible = true;
                gbxPower.Visible = true;
            }

            // When dt1This holds, secondary is fixed at 120 in lxElectrical and its combo is
            // locked.
            if (dt1This())
            {
                lxElectrical.secondary = 120;
                cboSecondary.Enabled = false;
            }
            else
            {
                cboSecondary.Enabled = true;
            }

            cboPrimary.Text = Convert.ToString(lxElectrical.primary);
            if (lxElectrical.secondary == 240)
            {
                cboSecondary.Text = "240";
            }
            else
            {
                cboSecondary.Text = "120";
            }

            if (lxElectrical.frequency == 50)
            {
                cboFrequency.Text = "50";
            }
            else
            {
                cboFrequency.Text = "60";
            }

            zCheckBS(ref nudClose, lxElectrical.hystOn, "Electrical", "Close Delta V", "2.0", 2);
            zCheckBS(ref nudOpen, lxElectrical.hystOff, "Electrical", "Open Delta V", "2.0", 2);
            // powerFlow 0 selects Positive, 1 Normal and any other value Reversed;
            // zCarbonElectricalValues writes Reversed back as -1.
            switch (lxElectrical.powerFlow)
            {
                case 0:
                    {
                        rbPositive.Checked = true;
                        break;
                    }

                case 1:
                    {
                        rbNormal.Checked = true;
                        break;
                    }

                default:
                    {
                        rbReversed.Checked = true;
                        break;
                    }
            }

            // Sensor mode comes from two flags: sensor with nosensor, or nosensor alone, means No
            // Current Sensor; sensor alone means LPCS; neither means CT. In the nosensor-only case
            // the power group's visibility is left as set above.
            if (lxElectrical.sensor)
            {
                if (lxElectrical.nosensor)
                {
                    rbNoSensor.Checked = true;
                    gbxLPCS.Visible = false;
                    gbxCT.Visible = false;
                    gbxPower.Visible = false;
                }
                else
                {
                    gbxLPCS.Visible = true;
                    gbxCT.Visible = false;
                    gbxPower.Visible = true;
                    rbLPCS.Checked = true;
                    // A negative index, such as the -1 IndexOf returns when the LPCS text matched
                    // no item, is replaced by 1 so the Items lookup below stays in range.
                    if (lxElectrical.lpcs < 0)
                    {
                        lxElectrical.lpcs = 1;
                    }

                    cboLPCS.Text = Convert.ToString(cboLPCS.Items[lxElectrical.lpcs]);
                    cboMaxCur.Text = Convert.ToString(lxElectrical.lpcsMaxCur);
                    zCheckBS(ref nudSensorRatio, lxElectrical.lpcsAmps_Volt, "Electrical", "Current Sensor Ratio", "60", 60);
                    zCheckBS(ref nudPhaseShift, lxElectrical.phaseShift, "Electrical", "Phase Shift", "0", 0);
                    chkHarmonic.Checked = lxElectrical.harmonicComp;
                }
            }
            else if (lxElectrical.nosensor)
            {
                rbNoSensor.Checked = true;
                gbxLPCS.Visible = false;
                gbxCT.Visible = false;
            }
            else
            {
                gbxLPCS.Visible = false;
                gbxCT.Visible = true;
                rbCT.Checked = true;
                // lxElectrical keeps only the CT ratio; the secondary amps come from the saved
                // CT_To setting and the control shows their product, e.g. ctRatio 30 with CT_To 5
                // shows 150.
                int CTRatio = VAr_Min_Companion_Software.Properties.Settings.Default.CT_To;
                cbo_ctRatio.Text = Convert.ToString(CTRatio);
                zCheckBS(ref nud_ctRatio, lxElectrical.ctRatio * CTRatio, "Electrical", "CT Ratio", "150:5", 150);
                // This is 1.2 times the displayed primary, the same value that
                // nud_ctRatio_ValueChanged computes.
                lblMaxCurrent.Text = Convert.ToString((Convert.ToDouble(nud_ctRatio.Value) * 1.2));
                cboPhaseDiff.Text = Convert.ToString(lxElectrical.phaseShift);
            }

            // Without the fallback feature the THD threshold is zeroed, and
            // zCarbonElectricalValues then stores that 0.
            if (fallbackOK())
            {
                zCheckBS(ref nudTHD, lxElectrical.thd_thresh, "Electrical", "THD Threshold", "0.0", 0);
            }
            else
            {
                nudTHD.Value = 0;
            }

            chkLearn.Checked = lxElectrical.learn;
            rbP2P.Checked = lxElectrical.phase_phase;
            rbP2N.Checked = !lxElectrical.phase_phase;
        }

        private void zCarbonElectricalValues()
        {
            lxElectrical.primary = Convert.ToInt32(cboPrimary.Text);
            lxElectrical.secondary = Convert.ToInt32(cboSecondary.Text);
            lxElectrical.frequency = Convert.ToInt32(cboFrequency.Text);
            lxElectrical.hystOn = Convert.ToDouble(nudClose.Value);
            lxElectrical.hystOff = Convert.ToDouble(nudOpen.Value);
            if (rbNormal.Checked)
            {
                lxElectrical.powerFlow = 1;
            }
            else if (rbReversed.Checked)
            {
                lxElectrical.powerFlow = -1;
            }
            else
            {
                lxElectrical.powerFlow = 0;
            }

            // sensor is true for both LPCS and No Current Sensor; only CT leaves it false.
            lxElectrical.sensor = (rbLPCS.Checked) | (rbNoSensor.Checked);
            lxElectrical.nosensor = rbNoSensor.Checked;
            if (lxElectrical.sensor)
            {
                lxElectrical.lpcsMaxCur = Convert.ToInt32(cboMaxCur.Text);
                // IndexOf gives -1 when the text matches no item; zShowElectricalValues maps that
                // to 1 on the next show.
                lxElectrical.lpcs = cboLPCS.Items.IndexOf(cboLPCS.Text);
                if (lxElectrical.nosensor)
                {
                    lxElectrical.lpcsAmps_Volt = 0;
                }
                else
                {
                    lxElectrical.lpcsAmps_Volt = Convert.ToInt32(nudSensorRatio.Value);
                }

                lxElectrical.phaseShift = Convert.ToInt32(nudPhaseShift.Value);
                lxElectrical.harmonicComp = chkHarmonic.Checked;
            }
            else
            {
                lxElectrical.lpcsMaxCur = 0;
                // Integer division turns the displayed primary back into the ratio, e.g. 150 / 5 =
                // 30; a primary that is not a multiple of the secondary is truncated, e.g. 152 / 5
                // = 30.
                lxElectrical.ctRatio = Convert.ToInt32(nud_ctRatio.Text) / Convert.ToInt32(cbo_ctRatio.Text);
                lxElectrical.phaseShift = Convert.ToInt32(cboPhaseDiff.Text);
            }

            lxElectrical.phase_phase = rbP2P.Checked;
            lxElectrical.learn = chkLearn.Checked;
            lxElectrical.thd_thresh = Convert.ToDouble(nudTHD.Value);
        }

        /// <summary>
        /// Maps x to a position from 0 to 90 that falls as x rises: 90 - 10x, rounded, then
        /// clamped. E.g. 2.5 gives 65; -1 gives 100, clamped to 90; 10 gives -10, clamped to 0.
        /// </summary>
        private int zScroll(double x)
        {
            x = 90.0 - x * 10.0;
            int s = Convert.ToInt32(x);
            if (s > 90)
            {
                s = 90;
            }

            if (s < 0)
            {
                s = 0;
            }

            return s;
        }

        /// <summary>
        /// Applies presets for the chosen LPCS type. Only index 0 leaves the ratio, phase shift and
        /// harmonic controls as they are and enables them for manual entry. Index 2 presets 60 and
        /// 90 with harmonic on, index 3 presets 60 and 104 with harmonic on, and every other index
        /// presets 60, 0 and off; these all leave the controls disabled.
        /// </summary>
        private void cboLPCS_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Using started rather than true keeps values set while the form loads from counting
            // as a user change; the same pattern recurs in the handlers below.
            electricalModified = started;
            bool b = false;
            switch (cboLPCS.SelectedIndex)
            {
                case 0:
                    {
                        b = true;
                        break;
                    }

                case 3:
                    {
                        nudSensorRatio.Value = 60;
                        nudPhaseShift.Value = 104;
                        chkHarmonic.Checked = true;
                        break;
                    }

                case 2:
                    {
                        nudSensorRatio.Value = 60;
                        nudPhaseShift.Value = 90;
                        chkHarmonic.Checked = true;
                        break;
                    }

                default:
                    {
                        nudSensorRatio.Value = 60;
                        nudPhaseShift.Value = 0;
                        chkHarmonic.Checked = false;
                        break;
                    }
            }

            nudSensorRatio.Enabled = b;
            nudPhaseShift.Enabled = b;
            lblSensorRatio.Enabled = b;
            chkHarmonic.Enabled = b;
            lblPhaseShiftChar.Enabled = b;
            lblApV.Enabled = b;
            lblDegrees1.Enabled = b;
        }

        private void cboPhaseDiff_SelectedIndexChanged(object sender, EventArgs e)
        {
            electricalModified = started;
        }

        private void cboPrimary_SelectedIndexChanged(object sender, EventArgs e)
        {
            zPhPh();
        }

        /// <summary>
        /// Shows the phase-to-phase value for the selected primary in lblPhPh. Listed primaries map
        /// through a fixed table. Any other value is multiplied by 0.17321, rounded to an integer
        /// and multiplied by 10, so it is scaled by 1.7321 and rounded to the nearest ten: e.g. 120
        /// gives 20.7852, then 21, then 210. Primary text that is not an integer throws in the
        /// switch's Convert.ToInt32 before the default is reached.
        /// </summary>
        private void zPhPh()
        {
            int x = 0;
            switch (Convert.ToInt32(cboPrimary.Text))
            {
                case 277:
                    {
                        x = 480;
                        break;
                    }

                case 2400:
                    {
                        x = 4160;
                        break;
                    }

                case 7200:
                    {
                        x = 12470;
                        break;
                    }

                case 7620:
                    {
                        x = 13200;
                        break;
                    }

                case 7960:
                    {
                        x = 13800;
                        break;
                    }

                case 12470:
                    {
                        x = 21600;
                        break;
                    }

                case 13200:
                    {
                        x = 22860;
                        break;
                    }

                case 13280:
                    {
                        x = 23000;
                        break;
                    }

                case 13800:
                    {
                        x = 23900;
                        break;
                    }

                case 14400:
                    {
                        x = 24940;
                        break;
                    }

                default:
                    {
                        x = Convert.ToInt32(Convert.ToDouble(cboPrimary.Text) * 0.17321) * 10;
                        break;
                    }
            }

            lblPhPh.Text = x.ToString();
            electricalModified = started;
        }

        private void cboSecondary_SelectedIndexChanged(object sender, EventArgs e)
        {
            electricalModified = started;
        }

        private void cboFrequency_SelectedIndexChanged(object sender, EventArgs e)
        {
            electricalModified = started;
        }

        private void cboMaxCur_SelectedIndexChanged(object sender, EventArgs e)
        {
            electricalModified = started;
        }

        private void chkHarmonic_CheckedChanged(object sender, EventArgs e)
        {
            electricalModified = started;
        }

        private void rbPositive_CheckedChanged(object sender, EventArgs e)
        {
            electricalModified = started;
        }

        private void rbNormal_CheckedChanged(object sender, EventArgs e)
        {
            electricalModified = started;
        }

        private void rbReversed_CheckedChanged(object sender, EventArgs e)
        {
            electricalModified = started;
        }

        /// <summary>
        /// E.g. a CT primary of 150 shows 180.
        /// </summary>
        private void nud_ctRatio_ValueChanged(object sender, EventArgs e)
        {
            lblMaxCurrent.Text = Convert.ToString((Convert.ToDouble(nud_ctRatio.Value) * 1.2));
            electricalModified = started;
        }

        private void nudClose_ValueChanged(object sender, EventArgs e)
        {
            electricalModified = started;
        }

        private void nudOpen_ValueChanged(object sender, EventArgs e)
        {
            electricalModified = started;
        }

        private void nudSensorRatio_ValueChanged(object sender, EventArgs e)
        {
            electricalModified = started;
        }

        private void nudPhaseShift_ValueChanged(object sender, EventArgs e)
        {
            electricalModified = started;
        }

        private void chkLearn_CheckedChanged(object sender, EventArgs e)
        {
            electricalModified = started;
        }

        private void nudTHD_ValueChanged(object sender, EventArgs e)
        {
            electricalModified = started;
        }

        /// <summary>
        /// Saves the CT secondary to user settings at once instead of marking electricalModified;
        /// zShowElectricalValues reads it from there to build the displayed primary.
        /// </summary>
        private void cbo_ctRatio_SelectedIndexChanged(object sender, EventArgs e)
        {
            VAr_Min_Companion_Software.Properties.Settings.Default.CT_To = Convert.ToInt32(cbo_ctRatio.Text);
            VAr_Min_Companion_Software.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// The sensor-type handlers (this one, rbNoSensor and rbCT) act only after startup. They
        /// write the controls into lxElectrical and show them again, so the group boxes follow the
        /// new sensor type.
        /// </summary>
        private void rbLPCS_CheckedChanged(object sender, EventArgs e)
        {
            if (started)
            {
                if (rbNoSensor.Checked)
                {
                    lxElectrical.lpcsAmps_Volt = 0;
                    lxElectrical.nosensor = true;
                }

                electricalModified = true;
                lxElectrical.sensor = (rbLPCS.Checked) | (rbNoSensor.Checked);
                zCarbonElectricalValues();
                zShowElectricalValues();
            }
        }

        /// <summary>
        /// Unlike the other two, also sets algorithmModified; the nosensor flag it changes is what
        /// zSetLableColors tests to mark steps red.
        /// </summary>
        private void rbNoSensor_CheckedChanged(object sender, EventArgs e)
        {
            if (started)
            {
                if (rbNoSensor.Checked)
                {
                    lxElectrical.lpcsAmps_Volt = 0;
                    lxElectrical.nosensor = true;
                }
                algorithmModified = true;
                electricalModified = true;
                zCarbonElectricalValues();
                zShowElectricalValues();
            }
        }

        private void rbP2P_CheckedChanged(object sender, EventArgs e)
        {
            electricalModified = started;
        }

        private void rbCT_CheckedChanged(object sender, EventArgs e)
        {
            if (started)
            {
                if (rbNoSensor.Checked)
                {
                    lxElectrical.lpcsAmps_Volt = 0;
                    lxElectrical.nosensor = true;
                }

                electricalModified = true;
                lxElectrical.sensor = rbLPCS.Checked | rbNoSensor.Checked;
                zCarbonElectricalValues();
                zShowElectricalValues();
            }
        }
    }
}
