/*
 * Part of the frmVArMin form: it loads every tab's data at startup, refreshes the Overview tab
 * from sections flagged as modified, and writes edited values back when the user leaves the
 * Electrical, Timing or Algorithm tab. The modified flags are shared state between these handlers.
 * Leave handlers commit values while a flag is set, and entering Overview clears each set flag
 * after repopulating its section. It also scales label fonts across a control tree and limits a
 * combo box to digit keys.
 */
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
		/// <summary>
		/// Walks the control tree depth first, scaling every Label's font and logging only when its
		/// size text changed; labels are recursed into as well, so any child controls are still
		/// reached.
		/// </summary>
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

        private void zVArMinLoad()
        {
			// A new configuration takes its ID and revision from the init values. Otherwise
			// the version and revCode are taken from sxID.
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
				lxID.revCode = @global.sxID.revCode;
			}

            // started stays false while the seven load methods run and becomes true only after all
            // of them return.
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

        private void zUpdateOverview()
        {
            // Each flag is cleared as its section is repopulated, so entering the tab again
            // without new edits does no work; holidays only shows holidayCount.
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
            // Rack values are committed when leaving the Electrical tab, alongside electrical
            // values.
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
                // When controlOn is 6 the wizard does not rebuild lxStep, but the values are still
                // shown and algorithmModified is set, so the next Overview entry repopulates the
                // algorithm section.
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
        /// Setting Handled to true drops the key, so only digits 48 to 57 and backspace (8) reach
        /// the control; for example 'a' (97) leaves ok true and is discarded.
        /// </summary>
        private void zParse(KeyPressEventArgs e)
        {
            bool ok = true;
            int k = Convert.ToInt32(Convert.ToByte(e.KeyChar));
            if (k >= 48 && k <= 57) ok = false;
            else if (k == 8) ok = false;

            e.Handled = ok;
        }

        /// <summary>
        /// Limits typing in cboPrimary to digits and backspace.
        /// </summary>
        private void cboPrimary_KeyPress(object sender, KeyPressEventArgs e)
        {
            zParse(e);
        }
        #endregion
    }
}
