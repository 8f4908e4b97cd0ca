/*
 * Handles the wizard side of the VAr-Min form: it keeps the wizard controls in step with the
 * lxWizard settings, redraws the source/load sensor diagram and works out layout spacing.
 * Radio-button handlers go through zControlChange, and numeric handlers set wizardModified only
 * once started is true, so values loaded before start-up do not count as edits. butAlgUpdate_Click
 * copies every option and value into lxWizard before algWizard.zBuildAlgorithm reads it and
 * updates lxStep by ref. The timesChanging flag is shared by both time controls and stops their
 * own corrections from re-entering the handlers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Policy;
using C1.Win.C1Chart;
using System.Reflection;
using log4net;

namespace VAr_Min_Companion_Software
{
	public partial class frmVArMin : Form, Infrastructure.IDpiAwareLayout
	{

		/// <summary>
		/// One logger for the whole form, keyed by the declaring type through reflection.
		/// </summary>
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Convert.ToInt32 on a decimal rounds half to even, so a bank size of 2.5 would be stored
		/// as 2.
		/// </summary>
		private void zCarbonWizardValues()
		{
			// Set the VAr wizard values as entered
			lxWizard.capVal = System.Convert.ToInt32(nudBankSize.Value);
			lxWizard.kvarClose = System.Convert.ToInt32(nudCloseAt.Value);
			lxWizard.vOvride = System.Convert.ToDouble(nudVoltOver.Value);
			lxWizard.vUndride = System.Convert.ToDouble(nudVoltUnder.Value);
			lxWizard.timeLow = System.Convert.ToDouble(nudTimeOn.Value);
			lxWizard.timeHigh = System.Convert.ToDouble(nudTimeOff.Value);
			lxWizard.tempHigh = System.Convert.ToDouble(nudTempOn.Value);
			lxWizard.tempLow = System.Convert.ToDouble(nudTempOff.Value);
			// The sensor position is stored as true when the load side is chosen and false for the
			// source side.
			lxWizard.lpcsPosition = rbLoad.Checked;

			// When the fast-trip group is disabled, both relaying flags are cleared, whatever
			// radio button is still checked inside it.
			if (gbxFastTrip.Enabled == true)
			{
				if (rbVoltageFastTrip.Checked == true)
				{
					lxWizard.relayingVoltage = true;
					lxWizard.relayingFrequency = false;
				}
				else if (rbVoltageFreqFastTrip.Checked == true)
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
		}
		/// <summary>
		/// The codes do not follow the order of the buttons: time-then-temperature is 3 and
		/// temperature-then-time is 7. Any selection not tested gives 6 for control and 2 for
		/// override, and that includes rbOvolt.
		/// </summary>
		private void zCarbonWizardOptions()
		{
			// Set the control as on defined

			if (rbCkVAr.Checked == true)
			{
				lxWizard.controlOn = 0;
			}
			else if (rbCtime.Checked == true)
			{
				lxWizard.controlOn = 1;
			}
			else if (rbCtemp.Checked == true)
			{
				lxWizard.controlOn = 2;
			}
			else if (rbCtimetemp.Checked == true)
			{
				lxWizard.controlOn = 3;
			}
			else if (rbCtemptime.Checked == true)
			{
				lxWizard.controlOn = 7;
			}
			else if (rbCvolt.Checked == true)
			{
				lxWizard.controlOn = 4;
			}
			else if (rbCfastV.Checked == true)
			{
				lxWizard.controlOn = 5;
			}
			else
			{
				lxWizard.controlOn = 6;
			}

			if (rbOnone.Checked == true)
			{
				lxWizard.controlWith = 0;
			}
			else if (rbOdow.Checked == true)
			{
				lxWizard.controlWith = 1;
			}
			else if (rbOdowvolt.Checked == true)
			{
				lxWizard.controlWith = 3;
			}
			else
			{
				lxWizard.controlWith = 2;
			}
		}
		/// <summary>
		/// Each zVis helper turns a group of labels and inputs on or off together. The bank group
		/// also covers gbxSensor.
		/// </summary>
		private void zVisBank(bool x)
		{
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
		/// <summary>
		/// In WinForms, switching radio buttons raises CheckedChanged on the button being unchecked
		/// and on the one being checked, so zControlChange runs twice for one switch.
		/// </summary>
		private void rbCkVAr_CheckedChanged(object sender, EventArgs e)
		{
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
			// The diagram is redrawn because the sensor moves to the other side of the caps.
			wizardModified = started;
			zDrawBank();
		}
		private void rbLoad_CheckedChanged(object sender, EventArgs e)
		{
			wizardModified = started;
			zDrawBank();
		}
		private void txtBankSize_TextChanged(object sender, EventArgs e)
		{
			wizardModified = started;
		}
		private void nudBankSize_ValueChanged(object sender, EventArgs e)
		{
			// Close-at is reset to two thirds of the bank size, so 600 gives 400. This only
			// happens after start-up, so loaded values are not overwritten. The assignment also
			// raises nudCloseAt_ValueChanged.
			if (started) nudCloseAt.Value = (nudBankSize.Value * 2 / 3);
			wizardModified = started;
		}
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
		/// <summary>
		/// Times are HHMM values. Minutes above 59 mean the quotient's fraction is at least .60, so
		/// ToInt32 rounds up. Going up to 1260 gives 13 × 100 = 1300. Going down to 1270 gives 1300
		/// − 70 = 1230.
		/// </summary>
		private void nudTimeOn_ValueChanged(object sender, EventArgs e)
		{
			if (timesChanging == false)
			{
				// Setting Value inside this handler raises ValueChanged again, and the flag makes
				// that nested call do nothing.
				timesChanging = true;
				// The direction of the change is judged against the last corrected value, not the
				// raw previous value.
				if (nudTimeOn.Value > lastTimeOn)
				{
					if (nudTimeOn.Value % 100 > 59)
						nudTimeOn.Value = Convert.ToInt32(nudTimeOn.Value / 100) * 100;
				}
				else
				{
					if (nudTimeOn.Value % 100 > 59)
						nudTimeOn.Value = Convert.ToInt32(nudTimeOn.Value / 100) * 100 - 70;
				}
				if (nudTimeOn.Value == 2359)
					nudTimeOn.Value = 2330;
				// The corrected value is stored so the next change is compared against it.
				lastTimeOn = nudTimeOn.Value;
				wizardModified = started;
				timesChanging = false;
			}
		}
		/// <summary>
		/// Same correction as the on time. It shares timesChanging, so a change made by one time
		/// handler blocks the other while it runs.
		/// </summary>
		private void nudTimeOff_ValueChanged(object sender, EventArgs e)
		{
			if (timesChanging == false)
			{
				timesChanging = true;
				if (nudTimeOff.Value > lastTimeOff)
				{
					if (nudTimeOff.Value % 100 > 59)
						nudTimeOff.Value = Convert.ToInt32(nudTimeOff.Value / 100) * 100;
				}
				else
				{
					if (nudTimeOff.Value % 100 > 59)
						nudTimeOff.Value = Convert.ToInt32(nudTimeOff.Value / 100) * 100 - 70;
				}
				if (nudTimeOff.Value == 2359)
					nudTimeOff.Value = 2330;
				lastTimeOff = nudTimeOff.Value;
				wizardModified = started;
				timesChanging = false;
			}
		}
		private void nudTempOn_ValueChanged(object sender, EventArgs e)
		{
			wizardModified = started;
		}
		private void nudTempOff_ValueChanged(object sender, EventArgs e)
		{
			wizardModified = started;
		}

		/// <summary>
		/// changeWizOK gates everything here. Options are copied and values shown only after
		/// start-up.
		/// </summary>
		private void zControlChange()
		{
			if (changeWizOK == true)
			{
				wizardModified = started;
				if (started == true)
				{
					zCarbonWizardOptions();
					zShowWizardValues();
				}
			}

		}
		private void butAlgUpdate_Click(object sender, EventArgs e)
		{
			log.Info("In VAr-Min > Algorithm user selected:{Build Algorithm}");
			// Non-short-circuit &. Both flags are read and must be true for the warning to appear.
			// Cancel returns before lxWizard is touched.
			if ((rbCkVAr.Checked & lxElectrical.nosensor) == true)
			{
				if (MessageBox.Show("Current Sensor is set to 'No Sensor'.  Unit will always read zero kVAr", "Sensor Conflict", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
					return;

			}
			// Options and values must be in lxWizard before zBuildAlgorithm reads it.
			zCarbonWizardOptions();
			zCarbonWizardValues();
			algWizard.zBuildAlgorithm(lxWizard, ref lxStep);
			zShowAlgorithmValues();
			zSetLableColors(-1);
		}
		/// <summary>
		/// Draws into a new bitmap. Caps and sensor sit at 6/FUSE and 4/FUSE of the width (integer
		/// division), and the two are swapped when the sensor is on the load side. Vertical
		/// positions are fixed pixel values.
		/// </summary>
		private void zDrawBank()
		{
			int top = 7;
			int gap = 4;
			int pos1 = (picSensor.Width * 6 / FUSE);
			int pos2 = (picSensor.Width * 4 / FUSE);
			int pos3 = 20;
			int pos4 = 25;
			int pos5 = 40;
			int halfFuse = 6;
			if (rbLoad.Checked)
			{
				pos1 = (picSensor.Width * 4 / FUSE);
				pos2 = (picSensor.Width * 6 / FUSE);
			}

			// Clamped to 1 because a Bitmap with zero width or height throws.
			int pw = Math.Max(1, picSensor.ClientSize.Width);
			int ph = Math.Max(1, picSensor.ClientSize.Height);
			Bitmap myBitmap = new Bitmap(pw, ph);
			using (Graphics g2 = Graphics.FromImage(myBitmap))
			{
				g2.Clear(SystemColors.ControlLight);
				using (Pen pen1 = new Pen(Color.Red, 2))
				{
					using (SolidBrush drawBrush = new SolidBrush(Color.Black))
					{
						using (Font drawFont = new Font("Arial", 8))
						{
							SizeF source = g2.MeasureString("Source", drawFont);
							SizeF load = g2.MeasureString("Load", drawFont);
							SizeF caps = g2.MeasureString("Caps", drawFont);
							SizeF sense = g2.MeasureString("Sensor", drawFont);
							g2.DrawString("Source", drawFont, drawBrush, gap, ((top - (source.Height / 2))));
							// The red feeder line runs between the Source and Load labels.
							g2.DrawLine(pen1, (gap + source.Width + 2), top, (pw - load.Width - gap - 2), top);
							g2.DrawString("Load", drawFont, drawBrush, pw - load.Width - gap, ((top - (source.Height / 2))));
							// Caps symbol: a drop to y 20, two plates 12 pixels wide at y 20 and
							// 25, then a line down to y 40 with its label below.
							g2.DrawLine(pen1, (pos1), top, (pos1), (pos3));
							g2.DrawLine(pen1, ((pos1) - halfFuse), (pos3), ((pos1) + halfFuse), (pos3));
							g2.DrawLine(pen1, (pos1 - halfFuse), pos4, (pos1 + halfFuse), (pos4));
							g2.DrawLine(pen1, (pos1), pos4, (pos1), (pos5));
							g2.DrawString("Caps", drawFont, drawBrush, (pos1 - (caps.Width / 2)), ((pos5) + 2));
							// Sensor symbol: two diagonals forming a V, a vertical line down to y
							// 40, and a label below.
							g2.DrawLine(pen1, (pos2), top, (pos2) - 5, (pos3));
							g2.DrawLine(pen1, (pos2), top, (pos2) + 5, (pos3));
							g2.DrawLine(pen1, (pos2), top, (pos2), (pos5));
							g2.DrawString("Sensor", drawFont, drawBrush, (pos2 - (sense.Width / 2)), ((pos5) + 2));
						}
					}
				}
			}
			// The new image is assigned before the old one is disposed, so the box never shows a
			// disposed image. Dispose errors are ignored.
			Image oldPicture = picSensor.Image;
			picSensor.Image = myBitmap;
			if (oldPicture != null)
			{
				try { oldPicture.Dispose(); } catch { }
			}
		}

		#region scaleFactor
		/// <summary>
		/// Scale is lblOpen0's width over 119, so a width of 238 gives 2.0.
		/// </summary>
		private float scaleFactorAlgoTab()
		{
			return ((float)lblOpen0.Width / (float)119);
		}

		/// <summary>
		/// With a factor of 2.0, a top of 100 becomes 200. Convert.ToInt32 of a float rounds half
		/// to even.
		/// </summary>
		private int scaleFactorWizard(Int32 currentTop)
		{
			return Convert.ToInt32((float)(scaleFactorAlgoTab() * currentTop));
		}
		/// <summary>
		/// Fixed pixel gap, not scaled.
		/// </summary>
		private int distanceBetweenWizardValues()
		{
			int x = 22;
			return x;
		}
		/// <summary>
		/// Fixed offset, not scaled.
		/// </summary>
		private int offsetNumUpDownToLabel()
		{
			int x = -3;
			return x;
		}
		/// <summary>
		/// With allScale 1 and a factor of 2.0 this gives 34. The override, fast-trip and sensor
		/// spacings reuse it.
		/// </summary>
		private int spacingWizardControlOn()
		{
			return Convert.ToInt32(allScale * 17 * scaleFactorAlgoTab());


		}
		private int spacingWizardControlOverride()
		{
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
		/// <summary>
		/// Wider step of 27 units, scaled like the others.
		/// </summary>
		private int spacingWizardValuesBetween()
		{

			return Convert.ToInt32(allScale * 27F * scaleFactorAlgoTab());
		}
		/// <summary>
		/// Step of 22 units, scaled, unlike the fixed 22 from distanceBetweenWizardValues.
		/// </summary>
		private int spacingWizardValuesTogether()
		{
			return Convert.ToInt32(allScale * 22F * scaleFactorAlgoTab());
		}
		#endregion scaleFactor
	}

}
