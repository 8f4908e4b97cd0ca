using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;

namespace VAr_Min_Companion_Software
{
    public partial class frmVArMin : Form
    {
		#region Algorithm_Vars
		private int[] step = new int[5];
        private Label[] lblOpen   = new Label[10];
        private Label[] lblClosed = new Label[10];

        int editx = 0;
        int ex    = -1;
        int tp    = 0;

        int[] lastStep = new int[2];

        bool changeAlgOK   = false;
		#endregion

		#region Modified_Vars
		bool started           = false;
        bool electricalModified = false;  //{1}
        bool rackModified       = false;   //{1}
        bool timingModified    = false;   //{3}
        bool holidaysModified  = false;   //{3-1}
        bool algorithmModified = false;   //{2}
        bool wizardModified    = false;   //{2-1}

        bool electricalUpdated  = false;
        bool rackUpdated           = false;
        bool timingUpdated      = false;
        bool holidaysUpdated    = false;
        bool algorithmUpdated   = false;
        bool wizardUpdated      = false;

		public List<string> alreadyScaledFlx = new List<string>();
		#endregion

        private IContainer components = null;

		#region Algorithm_Form
		private void zSetLableColors(int n)
		{
			// FUSE labels per side are checked. The arrays hold 10, so FUSE must not exceed 10.
			for (int t = 0; t < FUSE; t++)
			{
				lblOpen[t].ForeColor = Color.Black;
				lblClosed[t].ForeColor = Color.Black;
                tipAlgorithm.SetToolTip(lblOpen[t], null);
                tipAlgorithm.SetToolTip(lblClosed[t], null);
				// With no current sensor, steps based on kVAr, kW or current cannot be evaluated,
				// so they are shown in red with an explanatory tooltip.
				if (lxElectrical.nosensor)
				{
					if (zConflict(lblOpen[t].Text))
					{
                        tipAlgorithm.SetToolTip(lblOpen[t], "Red indicates an invalid parameter when 'No Current Sensor' is selected.");
						lblOpen[t].ForeColor = Color.Red;
					}
					if (zConflict(lblClosed[t].Text))
					{
                        tipAlgorithm.SetToolTip(lblClosed[t], "Red indicates an invalid parameter when 'No Current Sensor' is selected.");
						lblClosed[t].ForeColor = Color.Red;
					}
				}

				// n encodes both side and row: 0..FUSE-1 is an Open step (tp=0) and FUSE.. is a
				// Closed step (tp=1). With FUSE=10, n=13 selects Closed row 3.
				if (n >= 0)
				{
					editx = n;
					if (editx < FUSE)
					{
						ex = editx;
						tp = 0;
						lblOpen[ex].ForeColor = Color.Blue;
					}
					else
					{
						ex = editx - FUSE;
						tp = 1;
						lblClosed[ex].ForeColor = Color.Blue;
					}
				}
				else ex = -1;
			}

			zSetEditButtonEnables();

			if (n >= 0)
			{
				// Copies the five fields of the selected step into the edit buffer. ex is set by
				// the loop above, so when FUSE is zero ex stays unset and this index can be out of
				// range.
				for (int t = 0; t < 5; t++) step[t] = lxStep[tp, ex, t];
				// The editor is refreshed in place only when the tab is already widened into edit
				// mode.
				if (gbxAlgorithmTab.Width == EDIT)
				{
					zSetEdit();
				}
			}
		}

		/// <summary>
		/// Only the first four characters of the label text are compared, so padded prefixes such
		/// as "kW  " must match exactly. Text of four characters or fewer is never a conflict.
		/// </summary>
		private bool zConflict(string aLine)
		{
			if (aLine.Length > 4)
			{
				switch (aLine.Substring(0, 4))
				{
					case "kVAr":
                    case "kW  ":
                    case "Cur ":
                        return true;
					default:
						return false;
				}
			}
			else return false;
		}

		private void zSetEditButtonEnables()
		{
			butEdit.Enabled = false;
			butDelete.Enabled = false;
			butInsert.Enabled = false;
			butEditCancel.Enabled = false;
			butAddClosed.Enabled = false;
			butAddOpen.Enabled = false;

			if (ex >= 0)
			{
				butEdit.Enabled = true;
				butEditCancel.Enabled = true;
				// lastStep holds the index of the last used row on each side. Rows run 0..9, so
				// inserting or adding is allowed only while lastStep is below 9, and deleting only
				// while it is above 0, which keeps at least one step.
				if (lastStep[tp] < 9)
					butInsert.Enabled = true;
				if (lastStep[tp] > 0)
					butDelete.Enabled = true;
			}
			if (lastStep[0] < 9)
				butAddOpen.Enabled = true;
			if (lastStep[1] < 9)
				butAddClosed.Enabled = true;
		}

		private void butEdit_Click(object sender, System.EventArgs e)
		{
			log.Info("In VAr-Min > Algorithm user selected:{Edit}");
			
			zSetEdit();
            zUserAlg("Edit");
		}

		private void butOK_Click(object sender, System.EventArgs e)
		{
			zFetchEdit();
			// Field 5 marks the row as in use. Delete clears it on the vacated last row.
			for (int t = 0; t < 5; t++) lxStep[tp, ex, t] = step[t];
			lxStep[tp, ex, 5] = 1;

			zShowAlgorithmValues();
			
			gbxAlgorithmTab.Width  = NORMAL;
			spcAlgorithm.Panel2Collapsed = false;
			spcAlgorithm.Width     = SPLIT_W;
			spcAlgorithm.SplitterDistance = SPLIT_N;
			zSetLableColors(-1);

			// Clearing changeAlgOK stops the step-type radio handlers from rewriting the buffer
			// while the editor is closed.
			changeAlgOK = false;
			algorithmModified = true;
		}

		private void butCancel_Click(object sender, System.EventArgs e)
		{
			gbxAlgorithmTab.Width = NORMAL;
			spcAlgorithm.Panel2Collapsed = false;
			spcAlgorithm.Width    = SPLIT_W;
			spcAlgorithm.SplitterDistance = SPLIT_N;
			
			changeAlgOK = false;
			zSetLableColors(-1);
		}

		private void lblOpen0_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(0);
		}

		private void lblOpen1_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(1);
		}

		private void lblOpen2_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(2);
		}

		private void lblOpen3_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(3);
		}

		private void lblOpen4_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(4);
		}

		private void lblOpen5_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(5);
		}

		private void lblOpen6_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(6);
		}

		private void lblOpen7_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(7);
		}

		private void lblOpen8_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(8);
		}

		private void lblOpen9_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(9);
		}
		
		private void lblClosed0_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(10);
		}

		private void lblClosed1_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(11);
		}

		private void lblClosed2_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(12);
		}

		private void lblClosed3_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(13);
		}

		private void lblClosed4_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(14);
		}

		private void lblClosed5_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(15);
		}

		private void lblClosed6_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(16);
		}

		private void lblClosed7_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(17);
		}

		private void lblClosed8_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(18);
		}

		private void lblClosed9_Click(object sender, System.EventArgs e)
		{
			zSetLableColors(19);
		}

		/// <summary>
		/// Each step-type radio writes its type code into step[0] and resets step[2] to 0, so a
		/// threshold from the previous type is not carried over. This happens only while
		/// changeAlgOK allows edits.
		/// </summary>
		private void rbVCor_CheckedChanged(object sender, EventArgs e)
		{
			if (rbVCor.Checked && changeAlgOK)
			{
                step[0] = 9;
                step[2] = 0;
                zSetEdit();
			}
		}
        private void rbVoltage_CheckedChanged(object sender, EventArgs e)
        {
            if (rbVoltage.Checked && changeAlgOK)
            {
                step[0] = 0;
                step[2] = 0;
                zSetEdit();
            }
        }
        private void rbCurrent_CheckedChanged(object sender, EventArgs e)
		{
			if (rbCurrent.Checked && changeAlgOK)
			{
                step[0] = 1;
                step[2] = 0;
                zSetEdit();
			}
		}
		private void rbPower_CheckedChanged(object sender, EventArgs e)
		{
			if (rbPower.Checked && changeAlgOK)
			{
                step[0] = 2;
                step[2] = 0;
                zSetEdit();
			}
		}
		private void rbkVAr_CheckedChanged(object sender, EventArgs e)
		{
			if (rbkVAr.Checked && changeAlgOK)
			{
                step[0] = 3;
                step[2] = 0;
                zSetEdit();
			}
		}
		private void rbFreq_CheckedChanged(object sender, EventArgs e)
		{
			if (rbFreq.Checked && changeAlgOK)
			{
                step[0] = 4;
                step[2] = 0;
                zSetEdit();
			}
		}
		private void rbTemp_CheckedChanged(object sender, EventArgs e)
		{
			if (rbTemp.Checked && changeAlgOK)
			{
                step[0] = 5;
                step[2] = 0;
                zSetEdit();
			}
		}
		private void rbDate_CheckedChanged(object sender, EventArgs e)
		{
			if (rbDate.Checked && changeAlgOK)
			{
				step[0] = 6;
                step[2] = 0;
                zSetEdit();
			}
		}
		private void rbTime_CheckedChanged(object sender, EventArgs e)
		{
			if (rbTime.Checked && changeAlgOK)
			{
				step[0] = 7;
                step[2] = 0;
                zSetEdit();
			}
		}
		private void rbDOW_CheckedChanged(object sender, EventArgs e)
		{
			if (rbDOW.Checked && changeAlgOK)
			{
				step[0] = 8;
                step[2] = 0;
                zSetEdit();
			}
		}

		private void butInsert_Click(object sender, EventArgs e)
		{
			log.Info("In VAr-Min > Algorithm user selected:{" + butInsert.Text + "}");
			
			if (lastStep[tp] < 9)
			{
				// Rows shift down from the last row to ex so that nothing is overwritten. For
				// example, with lastStep=4 and ex=2, rows 4, 3 and 2 move to 5, 4 and 3, which
				// frees row 2 for the new step.
				for (int t = lastStep[tp]; t >= ex; t--)
				{
					for (int s = 0; s < 6; s++) lxStep[tp, t + 1, s] = lxStep[tp, t, s];
				}
				zShowAlgorithmValues();
				zSetEdit();
                zUserAlg("Insert");
				algorithmModified = true;
			}
			else MessageBox.Show("Only 10 Steps are allowed in each side of the algorithm.");
		}

		private void butDelete_Click(object sender, EventArgs e)
		{
			log.Info("In VAr-Min > Algorithm user selected:{" + butDelete.Text + "}");
			
			if (MessageBox.Show("Step # " + (ex).ToString() + " will be deleted.", "Algorithm Steps", MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				if (lastStep[tp] > 0)
				{
					// Rows above ex shift up by one, then the in-use flag on the old last row is
					// cleared so the row count drops by one.
					for (int t = ex; t < lastStep[tp]; t++)
					{
						for (int s = 0; s < 6; s++) lxStep[tp, t, s] = lxStep[tp, t + 1, s];
					}
					lxStep[tp, lastStep[tp], 5] = 0;
					zShowAlgorithmValues();
					zSetLableColors(-1);
                    zUserAlg("Delete");
					algorithmModified = true;
				}
				else MessageBox.Show("At least 1 Step is required in each side of the algorithm.");
			}
		}

		private void butAddOpen_Click(object sender, EventArgs e)
		{
			log.Info("In VAr-Min > Algorithm user selected:{" + butAddOpen.Text + "}");
			
			if (lastStep[0] < 9)
			{
				// A new step goes into the row after the current last row of that side.
				ex = lastStep[0] + 1;
				tp = 0;
				zSetEdit();
                zUserAlg("Add");
				algorithmModified = true;
			}
		}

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
        /// Any manual change to the steps switches the wizard to the user algorithm. Otherwise,
        /// leaving the tab would rebuild lxStep from the wizard and discard the edit. DoEvents lets
        /// the radio change repaint before the modal box appears.
        /// </summary>
        private void zUserAlg(string task)
        {
            if (!rbCalgorithm.Checked)
            {
                rbCalgorithm.Checked = true;
                Application.DoEvents();
                MessageBox.Show("The " + task + " function has set 'Control On User Algorithm' in the Wizard panel.", "Algorithm Change");
            }
        }
		#endregion



		#region Electrical_Form
		/// <summary>
		/// When values were adjusted during display, they are written back and the overview is
		/// refreshed. Both the electrical and rack parts are marked modified so the overview
		/// repopulates them.
		/// </summary>
		private void zElectricalLoad()
		{
			zShowElectricalValues();
			if (electricalUpdated)
			{
                electricalUpdated = false;
				electricalModified = true;
                rackModified       = true;
                zCarbonElectricalValues();
                zCarbonRackValues();
				zUpdateOverview();
			}
		}

		private void zShowElectricalValues()
		{
			gbxTHD.Visible = fallbackOK();

			if (vt2This())
			{
				gbxCurrent.Visible = false;
				gbxPower.Visible   = false;
			}
			else
			{
				gbxCurrent.Visible = true;
				gbxPower.Visible   = true;
			}

            // In this mode the secondary is fixed at 120 and the user cannot change it.
            if (dt1This())
            {
                lxElectrical.secondary = 120;
                cboSecondary.Enabled = false;
            }
            else cboSecondary.Enabled = true;

			cboPrimary.Text   = Convert.ToString(lxElectrical.primary);
			// Any secondary other than 240 is shown as 120, and any frequency other than 50 is
			// shown as 60.
			if (lxElectrical.secondary == 240) cboSecondary.Text = "240";
			else cboSecondary.Text = "120";
            if (lxElectrical.frequency == 50) cboFrequency.Text = "50";
			else cboFrequency.Text = "60";

			zCheckBS(ref nudClose, lxElectrical.hystOn  , "Electrical", "Close Delta V", "2.0", 2);
			zCheckBS(ref nudOpen,  lxElectrical.hystOff , "Electrical", "Open Delta V" , "2.0", 2);

            switch (lxElectrical.powerFlow)
			{
				// Stored powerFlow values are 0 (positive), 1 (normal) and -1 (reversed). Any
				// value other than 0 or 1 selects reversed.
				case 0:
					rbPositive.Checked = true;
					break;
				case 1:
					rbNormal.Checked = true;
					break;
				default:
					rbReversed.Checked = true;
					break;
			}

            // sensor is true for both LPCS and no-sensor. nosensor tells the two apart, and CT
            // mode is sensor==false.
            if (lxElectrical.sensor)
            {
                if (lxElectrical.nosensor)
                {
                    rbNoSensor.Checked = true;
                    gbxLPCS.Visible    = false;
                    gbxCT.Visible      = false;
                    gbxPower.Visible   = false;
                }
                else
                {
                    gbxLPCS.Visible    = true;
                    gbxCT.Visible      = false;
                    gbxPower.Visible   = true;
                    rbLPCS.Checked     = true;
                    // A negative index would throw on Items[]. It falls back to entry 1.
                    if (lxElectrical.lpcs < 0) lxElectrical.lpcs = 1;
                    cboLPCS.Text = Convert.ToString(cboLPCS.Items[lxElectrical.lpcs]);
                    cboMaxCur.Text = Convert.ToString(lxElectrical.lpcsMaxCur);
                    zCheckBS(ref nudSensorRatio, lxElectrical.lpcsAmps_Volt, "Electrical", "Current Sensor Ratio", "60", 60);
                    zCheckBS(ref nudPhaseShift, lxElectrical.phaseShift    , "Electrical", "Phase Shift", "0", 0);
                    chkHarmonic.Checked = lxElectrical.harmonicComp;
                }
            }
            else
            {
                if (lxElectrical.nosensor)
                {
                    rbNoSensor.Checked = true;
                    gbxLPCS.Visible    = false;
                    gbxCT.Visible      = false;
                }
                else
                {
                    gbxLPCS.Visible = false;
                    gbxCT.Visible   = true;
                    rbCT.Checked    = true;
                    int _ctTo = Properties.Settings.Default.CT_To;
                    cbo_ctRatio.Text = Convert.ToString(_ctTo);
                    // ctRatio is stored as primary/secondary. For example, 150:5 is stored as 30,
                    // and the control shows 30*CT_To, which is 150 when CT_To=5.
                    zCheckBS(ref nud_ctRatio, lxElectrical.ctRatio * _ctTo, "Electrical", "CT Ratio", "150:5", 150);
                    lblMaxCurrent.Text = Convert.ToString(lxElectrical.ctRatio * 6.0);
                    cboPhaseDiff.Text = Convert.ToString(lxElectrical.phaseShift);
                }
            }

            if(fallbackOK()) zCheckBS(ref nudTHD, lxElectrical.thd_thresh, "Electrical", "THD Threshold", "0.0", 0);
            else nudTHD.Value = 0;

			chkLearn.Checked   = lxElectrical.learn;
			rbP2P.Checked      = lxElectrical.phase_phase;
			rbP2N.Checked      = !lxElectrical.phase_phase;
		}

        private void zCarbonElectricalValues()
        {
            lxElectrical.primary   = Convert.ToInt32(cboPrimary.Text);
            lxElectrical.secondary = Convert.ToInt32(cboSecondary.Text);
            lxElectrical.frequency = Convert.ToInt32(cboFrequency.Text);
            lxElectrical.hystOn    = Convert.ToDouble(nudClose.Value);
            lxElectrical.hystOff   = Convert.ToDouble(nudOpen.Value);
            if (rbNormal.Checked) lxElectrical.powerFlow = 1;
            else if (rbReversed.Checked) lxElectrical.powerFlow = -1;
            else lxElectrical.powerFlow = 0;

            // Note the non-short-circuit | operator: both radio states are read.
            lxElectrical.sensor   = (rbLPCS.Checked | rbNoSensor.Checked);
            lxElectrical.nosensor = rbNoSensor.Checked;
            if (lxElectrical.sensor)
            {
                lxElectrical.lpcsMaxCur = Convert.ToInt32(cboMaxCur.Text);
                lxElectrical.lpcs = cboLPCS.Items.IndexOf(cboLPCS.Text);
                if (lxElectrical.nosensor) lxElectrical.lpcsAmps_Volt = 0;
                else lxElectrical.lpcsAmps_Volt = Convert.ToInt32(nudSensorRatio.Value);
                lxElectrical.phaseShift     = Convert.ToInt32(nudPhaseShift.Value);
                lxElectrical.harmonicComp   = chkHarmonic.Checked;
            }
            else
            {
                lxElectrical.lpcsMaxCur = 0;
                // Integer division drops the remainder. For example, 155/5 gives 31, but 152/5
                // gives 30. A secondary of 0 throws.
                lxElectrical.ctRatio    = Convert.ToInt32(nud_ctRatio.Text) / Convert.ToInt32(cbo_ctRatio.Text);
                lxElectrical.phaseShift = Convert.ToInt32(cboPhaseDiff.Text);
            }

            lxElectrical.phase_phase = rbP2P.Checked;
            lxElectrical.learn       = chkLearn.Checked;
            lxElectrical.thd_thresh  = Convert.ToDouble(nudTHD.Value);
        }

        /// <summary>
        /// Maps a value to a 0..90 scroll position with an inverted scale. For example, 2.5 gives
        /// 90-25=65, anything at 9.0 or above gives 0, and negative values clamp to 90.
        /// </summary>
        private int zScroll(double x)
        {
            x = 90.0 - x * 10.0;
            int n = Convert.ToInt32(x);
            if (n > 90) n = 90;
            if (n <  0) n = 0;
            return n;
        }

        private void cboLPCS_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting the flag to started, rather than true, keeps programmatic changes made
            // during load from counting as user edits.
            electricalModified = started;
            bool b = false;

            // Only index 0 leaves the ratio, phase and harmonic fields editable. The other sensors
            // get fixed presets and the fields are locked.
            switch (cboLPCS.SelectedIndex)
            {
                case 0:     // PPS-A
                    b = true;
                    break;

                case 3:     // LPCS-RDA
                    nudSensorRatio.Value = 60;
                    nudPhaseShift.Value  = 104;
                    chkHarmonic.Checked = true;
                    break;

                case 2:     // LPCS-C
                    nudSensorRatio.Value = 60;
                    nudPhaseShift.Value  = 90;
                    chkHarmonic.Checked = true;
                    break;

                default:    // LPCS-A, LPCS-DA
                    nudSensorRatio.Value = 60;
                    nudPhaseShift.Value  = 0;
                    chkHarmonic.Checked = false;
                    break;
            }

            nudSensorRatio.Enabled  = b;
            nudPhaseShift.Enabled   = b;
            lblSensorRatio.Enabled  = b;
            chkHarmonic.Enabled     = b;
            lblPhaseShiftChar.Enabled = b;
            lblApV.Enabled          = b;
            lblDegrees1.Enabled     = b;
        }

        private void cboPhaseDiff_SelectedIndexChanged(object sender, EventArgs e)
        {
            electricalModified = started;
        }

		private void cboPrimary_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			zPhPh();
		}
		/// <summary>
		/// Known line-to-neutral primaries map to their listed phase-to-phase voltage. Any other
		/// value is multiplied by sqrt(3) and rounded to tens: 10000 gives 1732.1, which rounds to
		/// 1732 and then becomes 17320.
		/// </summary>
		private void zPhPh()
		{
			int phIN = 0;
			switch (Convert.ToInt32(cboPrimary.Text))
			{
				case 277:
					phIN = 480;
					break;
				case 2400:
					phIN = 4160;
					break;
				case 7200:
					phIN = 12470;
					break;
				case 7620:
					phIN = 13200;
					break;
				case 7960:
					phIN = 13800;
					break;
				case 12470:
					phIN = 21600;
					break;
				case 13200:
					phIN = 22860;
					break;
				case 13280:
					phIN = 23000;
					break;
				case 13800:
					phIN = 23900;
					break;
				case 14400:
					phIN = 24940;
					break;
				default:
					phIN = Convert.ToInt32(Convert.ToDouble(cboPrimary.Text) * 0.17321) * 10;
					break;
			}
            lblPhPh.Text = phIN.ToString();
            electricalModified = started;
        }

		private void cboSecondary_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            electricalModified = started;
		}

		private void cboFrequency_SelectedIndexChanged(object sender, System.EventArgs e)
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

        private void nud_ctRatio_ValueChanged(object sender, EventArgs e)
        {
            // This shows 1.2 times the CT primary, while the load path shows ctRatio*6.0. For
            // 150:5 both give 180.
            lblMaxCurrent.Text = Convert.ToString(Convert.ToDouble(nud_ctRatio.Value) * 1.2);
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

        private void cbo_ctRatio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The CT secondary is saved to user settings immediately, not to lxElectrical, so it
            // persists across configurations.
            Properties.Settings.Default.CT_To = Convert.ToInt32(cbo_ctRatio.Text);
            Properties.Settings.Default.Save();
        }

        private void rbLPCS_CheckedChanged(object sender, EventArgs e)
        {
            // Sensor radio changes write the current UI into lxElectrical and then redraw it, so
            // the panel visibility follows the new sensor type. This is skipped during load.
            if (started)
            {
                if (rbNoSensor.Checked)
                {
                    lxElectrical.lpcsAmps_Volt = 0;
                    lxElectrical.nosensor      = true;
                }
                electricalModified = true;
                lxElectrical.sensor = (rbLPCS.Checked | rbNoSensor.Checked);
                zCarbonElectricalValues();
                zShowElectricalValues();
            }
        }

        private void rbNoSensor_CheckedChanged(object sender, EventArgs e)
        {
            if (started)
            {
                if (rbNoSensor.Checked)
                {
                    lxElectrical.lpcsAmps_Volt = 0;
                    lxElectrical.nosensor      = true;
                }
                // Switching to no-sensor also marks the algorithm modified, because the steps' red
                // conflict state depends on nosensor.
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
                    lxElectrical.nosensor      = true;
                }
                electricalModified = true;
                lxElectrical.sensor = (rbLPCS.Checked | rbNoSensor.Checked);
                zCarbonElectricalValues();
                zShowElectricalValues();
            }
        }
        #endregion
		
		#region Rack_Form
		private int holidayCount = 0;
        #endregion

        #region Timing_Form
        private @global.hHoliday[] lxHoliday = new @global.hHoliday[50];
        #endregion

        #region Internal_Vars
        private int[,,] lxStep        = new int[2, 10, 6];
        private double[] lxDeadband   = new double[27];
        private int[]    lxAnalog     = new int[27];
        private int[]    lxBinary     = new int[12];

        private int id = 0;
        private bool rackChangeOK = false;
        private bool rbChangeOK = true;

        private int num_deadband   = 27;
        /// <summary>
        /// The highest valid indices are 26 and 11, one below the lengths of the analog and binary
        /// arrays, which are 27 and 12.
        /// </summary>
        private int max_dnp_analog = 26;
        private int max_dnp_binary = 11;

        private int[] scadaBaud = { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };

        /// <summary>
        /// There is one default deadband per DNP_ANALOG entry, in the same order, so the 27 entries
        /// must stay aligned.
        /// </summary>
        private double[] DNP_DEADBAND = { 5, 5, 50, 500, 500, 500, 10, 20, 4.0, 0.1, 20, 20, 1.0, 0, 0, 0, 0,
                                         5, 5, 5, 50, 50, 50, 20, 10.0, 10, 10 };

        private string[] DNP_ANALOG = { "Secondary Voltage", "Voltage w Correction", "Current", "kW", "kVAr", "kVA",
                                        "Power Factor %", "Phase Angle", "Y Center Current", "Line Frequency",
                                        "Ambient Temp (°F)", "Indoor Temp (°F)", "Number of Operations", "Op-Dly Pending Timer",
                                        "Voltage THD", "Cap Discharge Timer", "Firmware Version",
                                        "Voltage A", "Voltage B", "Voltage C", "Current A", "Current B", "Current C", "Current N",
                                        "PF A %", "PF B %", "PF C %"
                                      };

        /// <summary>
        /// These are index lists into DNP_ANALOG, terminated by -1. The _1 list covers the
        /// per-phase points.
        /// </summary>
        private int[] DNP_ANLGX_0 = { 0, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, -1 };
        private int[] DNP_ANLGX_1 = { 3, 4, 5, 8, 9, 12, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, -1 };

        private string[] DNP_BINARY = { "Switch Status", "Remote Mode", "Delta V Learning", "Fuse Status",
                                        "Anti-Osc Disabled", "Manual Mode", "Switch Fail Lockout", "Return to Auto",
                                        "Voltage THD Lockout", "Blown Fuse Lockout", "Oscillation Lockout", "Fuse Lockout Disabled" };

        /// <summary>
        /// These are index lists into DNP_BINARY, terminated by -1.
        /// </summary>
        private int[] DNP_BINX_0 = { 0, 1, 2, 3, 5, 6, -1 };
        private int[] DNP_BINX_1 = { 0, 1, 2, 3, 5, 6, 9, 10, 11, -1 };
        #endregion
        #region Vars_for_Wizard
        private bool changeWizOK = true;
        private bool xBank = false;
        private bool xVolt = false;
        private bool xTime = false;
        private bool xTemp = false;
        #endregion

        private decimal lastTimeOn  = 0;
        private decimal lastTimeOff = 0;
        private bool timesChanging = false;
		private float allScale=0.9f;		
        public frmVArMin()
        {
			log.Debug("frmVArMin()");
			InitializeComponent();
		}

		#region VT_Vars

		private bool vt2This() { return @global.vt2This(lxID.version); }

		private bool dt1This() { return @global.dtxThis(); }

		private bool acdcOK() { return @global.acdcOK(lxID.version); }
		
		private bool fallbackOK() { return @global.fallbackOK(lxID.version); }

		#endregion
        private void frmVArMin_Load(object sender, EventArgs e)
        {
			log.Info("Loaded VAr-Min Form");
			zVArMinLoad();
			@global.userOff = false;
            rbOnone.Top = scaleFactorWizard(18);
            rbOdow.Top = rbOnone.Top + spacingWizardControlFastTrip();
            rbOvolt.Top = rbOdow.Top + spacingWizardControlFastTrip();
            rbOdowvolt.Top = rbOvolt.Top + spacingWizardControlFastTrip();

            rbSource.Top = scaleFactorWizard(18);
            rbLoad.Top = rbSource.Top + spacingWizardControlFastTrip();

			resizeAllGroupBoxLabels(this);
			resizeAllListBoxItems(this);
			resizeAllLabels(this);
		}		
		
		/// <summary>
		/// This walks the whole control tree recursively, including the children of group boxes,
		/// and logs only the fonts that actually changed size.
		/// </summary>
		private void resizeAllGroupBoxLabels(Control parentControl){
			foreach (Control aControl in parentControl.Controls)
			{
				if (aControl is GroupBox)
				{
					string dimen = aControl.Font.Size.ToString();
					scale_gbx_label_fonts(((GroupBox)aControl));
					if (aControl.Font.Size.ToString() != dimen) {
						log.Debug("Scaled: " + aControl.Name + ", Orig Size: " + dimen + ", New Size: " + aControl.Font.Size.ToString());
					}
					resizeAllGroupBoxLabels(aControl);
				}else{
					resizeAllGroupBoxLabels(aControl);
				}
			}
		}
		
		private void resizeAllListBoxItems(Control parentControl){
			foreach (Control aControl in parentControl.Controls)
			{
				if (aControl is ListBox)
				{
					string dimen = aControl.Font.Size.ToString();
					scale_lst_label_fonts(((ListBox)aControl));
					if (aControl.Font.Size.ToString() != dimen) {
						log.Debug("Scaled: " + aControl.Name + ", Orig Size: " + dimen + ", New Size: " + aControl.Font.Size.ToString());
					}
					resizeAllListBoxItems(aControl);
				}else{
					resizeAllListBoxItems(aControl);
				}
			}
		}
		
		private void resizeAllLabels(Control parentControl){
			foreach (Control aControl in parentControl.Controls)
			{
				if (aControl is Label)
				{
					string dimen = aControl.Font.Size.ToString();
					scale_lbl_label_fonts(((Label)aControl));
					if (aControl.Font.Size.ToString() != dimen) {
						log.Debug("Scaled: " + aControl.Name + ", Orig Size: " + dimen + ", New Size: " + aControl.Font.Size.ToString());
					}
					resizeAllLabels(aControl);
				}else{
					resizeAllLabels(aControl);
				}
			}
		}

        /// <summary>
        /// started stays false while every tab loads, so change handlers fired by filling the
        /// controls do not set the modified flags.
        /// </summary>
        private void zVArMinLoad()
        {
			// A new configuration takes its ID and revision from the init values. Otherwise only
			// the version is taken from sxID, and revCode is left as it was.
			if (@global.new_config)
			{
                lxID.version =  @global.init_hxID;
                lxID.revCode =  @global.init_hxRev;
                @global.vxID.version =  @global.init_hxID;
                @global.vxID.revCode =  @global.init_hxRev;
			}
			else
			{
				lxID.version = @global.sxID.version;
			}

            started = false;
            
            zOverViewLoad();
            zElectricalLoad();
            zRackLoad();
            zTimingLoad();
            zHolidaysLoad();
            zAlgorithmLoad();
            zWizardLoad();

            started = true;
        }

		#region Overview_Form
        private void tabOverview_Enter(object sender, EventArgs e)
        {
			log.Info("In VAr-Min Form loaded tab:{Overview}");
			zUpdateOverview();
        }

        /// <summary>
        /// Each section is rebuilt only when its flag is set, and the flag is cleared first, so
        /// repeated tab entries do not repopulate sections that have not changed.
        /// </summary>
        private void zUpdateOverview()
        {
            if (electricalModified) {
                electricalModified = false;
                zPopulateElectrical();
            }
            if (rackModified) {
                rackModified = false;
                zPopulateRack();
            }
            if (timingModified) {
                timingModified = false;
                zPopulateTiming();
            }
            if (holidaysModified) {
                holidaysModified = false;
                lblHolidays.Text = Convert.ToString(holidayCount);
            }
            if (wizardModified) {
                wizardModified = false;
                zPopulateWizard();
            }
            if (algorithmModified) {
                algorithmModified = false;
                zPopulateAlgorithm();
            }
        }
		#endregion

		#region Tab_Form_Actions

		private void tabElectrical_Click(object sender, EventArgs e)
        {
			log.Info("In VAr-Min Form user selected tab:{Electrical}");
        }
		
		private void tabElectrical_Leave(object sender, EventArgs e)
		{
			log.Info("In VAr-Min Form user left tab:{Electrical}");
            if (electricalModified) zCarbonElectricalValues();
            if (rackModified) zCarbonRackValues();
		}

		private void tabTiming_Leave(object sender, EventArgs e)
		{
			log.Info("In VAr-Min Form user left tab:{Timing}");
            if (timingModified) zCarbonTimingValues();
            if (holidaysModified) zCarbonHolidaysValues();
		}

        private void tabTiming_Click(object sender, EventArgs e)
        {
			log.Info("In VAr-Min Form user selected tab:{Timing}");
        }
		
		private void tabAlgorithm_Leave(object sender, EventArgs e)
		{
			log.Info("In VAr-Min Form user left tab:{Algorithm}");

            if (algorithmModified)
            {

            }
            if (wizardModified)
            {
                zCarbonWizardOptions();
                zCarbonWizardValues();
                // controlOn 6 means the user algorithm, so lxStep is kept. Any other wizard choice
                // regenerates lxStep and overwrites manual steps.
                if(lxWizard.controlOn != 6) algWizard.zBuildAlgorithm(lxWizard, ref lxStep);
                zShowAlgorithmValues();
                algorithmModified = true;
            }

        }
		#endregion
		#region Input_validation

		private void butExit_Click(object sender, EventArgs e)
        {
			log.Info("In VAr-Min > Overview user selected:{Exit}");
            Close();
        }

        /// <summary>
        /// Handled=true swallows the key, so only the digits 0-9 and backspace reach the combo.
        /// Convert.ToByte throws for characters above 255.
        /// </summary>
        private void zParse(KeyPressEventArgs e)
        {
            bool ok = true;
            int k = Convert.ToInt32(Convert.ToByte(e.KeyChar));
            if (k >= 48 && k <= 57) ok = false;
            else if (k == 8) ok = false;

            e.Handled = ok;
        }

        private void cboPrimary_KeyPress(object sender, KeyPressEventArgs e)
        {
            zParse(e);
        }
        #endregion
    }
}
