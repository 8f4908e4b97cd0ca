/*
 * Holds the form's handlers for three settings pages: the DNP/SCADA setup, switch timing, and the
 * algorithm wizard. DNP settings live in lxScada, lxDeadband, lxAnalog and lxBinary. zSaveDNP
 * writes them as "label: value" text lines, and zLoadDNP reads them back through the global.imp
 * table and global.zCheckRead lookups, after which the load button redraws the pages. The analog
 * and binary point maps are arrays of indices into DNP_ANALOG and DNP_BINARY; the add, remove and
 * move buttons keep the used entries packed at the front, with -1 marking a free slot. For timing
 * and the wizard, a show method copies lxTiming or lxWizard into the controls and
 * zCarbonTimingValues copies timing back, while the change handlers raise timingModified only once
 * the started flag is set.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

using Newtonsoft.Json.Linq;
using FTD2XX_NET;
using log4net;
using C1.Win.C1Chart;
using ClosedXML.Excel;

using VAr_Min_Companion_Software.Infrastructure;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using System.Deployment;
using Point = System.Drawing.Point;
using Settings = VAr_Min_Companion_Software.Properties.Settings;

namespace VAr_Min_Companion_Software
{
    public partial class frmVArMin : IDpiAwareLayout
    {
        /// <summary>
        /// Writes every DNP setting as one "label: value" line, the format zLoadDNP parses. The
        /// spaces after each label only align the text, because the loader trims them. Each label
        /// must stay identical, after trimming, to the key zLoadDNP looks up, and no label may
        /// contain a colon, since the loader drops any line that does not split into exactly two
        /// parts. Some deadband slots are addressed through named constants instead of literal
        /// indices, and the loader uses the same constants for the same labels.
        /// </summary>
        private void zSaveDNP(string saveFile)
        {
            // Opening the path this way replaces any existing file instead of appending to it.
            StreamWriter sw = new StreamWriter(@saveFile);
            
            // Numbers and booleans are written with ToString in the current culture, and the
            // loader converts them back in the current culture, so a file reads back correctly on
            // a machine using the same number format.
            sw.WriteLine("Modbus Baud: " + lxScada.modbusBaud.ToString());
            sw.WriteLine("DNP Baud   : " + lxScada.dnpBaud.ToString());
            sw.WriteLine("DNP Clock  : " + lxScada.dnpClock.ToString());
            sw.WriteLine("Unsol OK   : " + lxScada.urbeActive.ToString());
            sw.WriteLine("Unsol Addr : " + lxScada.urbeAddr.ToString());
            sw.WriteLine("Min Events : " + lxScada.urbeMinEv.ToString());
            sw.WriteLine("Notify Dly : " + lxScada.urbeNotify.ToString());
            sw.WriteLine("Retry Dly  : " + lxScada.urbeRetry.ToString());
            sw.WriteLine("BI Class   : " + lxScada.rbeBIclass.ToString());
            sw.WriteLine("AI Class   : " + lxScada.rbeAIclass.ToString());
            sw.WriteLine("DB Voltage : " + lxDeadband[0].ToString());
            sw.WriteLine("DB V-Cor   : " + lxDeadband[1].ToString());
            sw.WriteLine("DB Current : " + lxDeadband[2].ToString());
            sw.WriteLine("DB kW      : " + lxDeadband[3].ToString());
            sw.WriteLine("DB kVAr    : " + lxDeadband[4].ToString());
            sw.WriteLine("DB kVA     : " + lxDeadband[5].ToString());
            sw.WriteLine("DB PF%     : " + lxDeadband[6].ToString());
            sw.WriteLine("DB Phase   : " + lxDeadband[7].ToString());
            sw.WriteLine("DB Y-Center: " + lxDeadband[8].ToString());
            sw.WriteLine("DB Freq    : " + lxDeadband[9].ToString());
            sw.WriteLine("DB Ambient : " + lxDeadband[FUSE].ToString());
            sw.WriteLine("DB Indoor  : " + lxDeadband[MAX_DNP_BINARY_1].ToString());
            sw.WriteLine("DB Ops     : " + lxDeadband[MAX_DNP_BINARY].ToString());
            sw.WriteLine("DB OpDly Tm: " + lxDeadband[NUM_DEADBAND_0].ToString());
            sw.WriteLine("DB A-Osc Tm: " + lxDeadband[14].ToString());
            sw.WriteLine("DB CapDs Tm: " + lxDeadband[15].ToString());
            sw.WriteLine("DB F/W Ver : " + lxDeadband[16].ToString());
            sw.WriteLine("DB Va      : " + lxDeadband[17].ToString());
            sw.WriteLine("DB Vb      : " + lxDeadband[18].ToString());
            sw.WriteLine("DB Vc      : " + lxDeadband[19].ToString());
            sw.WriteLine("DB Ia      : " + lxDeadband[20].ToString());
            sw.WriteLine("DB Ib      : " + lxDeadband[21].ToString());
            sw.WriteLine("DB Ic      : " + lxDeadband[22].ToString());
            sw.WriteLine("DB In      : " + lxDeadband[23].ToString());
            sw.WriteLine("DB PFa     : " + lxDeadband[24].ToString());
            sw.WriteLine("DB PFb     : " + lxDeadband[25].ToString());
            sw.WriteLine("DB PFc     : " + lxDeadband[MAX_DNP_ANALOG_1].ToString());
            
            // Writes 27 analog map entries, indices 0 to 26. zLoadDNP reads exactly this count, so
            // the two loops must change together.
            for (int i = 0; i < 27; i++)
            {
                sw.WriteLine("Anlg Map " + global.lzDec(i) + ": " + lxAnalog[i].ToString());
            }
            
            // The binary map count comes from MAX_DNP_BINARY, the same bound the loader uses.
            for (int i = 0; i < MAX_DNP_BINARY; i++)
            {
                sw.WriteLine("Bnry Map " + global.lzDec(i) + ": " + lxBinary[i].ToString());
            }
            // Close flushes the buffered lines to disk; without it, the tail of the file could be
            // missing.
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Resets the SCADA settings to their defaults, then redraws the page so the controls show
        /// the reset values.
        /// </summary>
        private void butLoadDNPDefaults_Click(object sender, EventArgs e)
        {
            log.Info("In VAr-Min > SCADA user selected:{Load DNP Defaults}");
            zLoadScadaDefaults();
            
            zShowScadaPage();
        }

        private void butLoadDNP_Click(object sender, EventArgs e)
        {
            log.Info("In VAr-Min > SCADA user selected:{Load DNP Templates}");
            
            // With no remembered export folder, the dialog starts in the application's own folder.
            if (Settings.Default.dirExportImport == "")
            {
                dlgOpen.InitialDirectory = Application.StartupPath;
            }
            else
            {
                dlgOpen.InitialDirectory = Settings.Default.dirExportImport;
            }
            
            // Preselects the template opened last time, and the filter limits the dialog to .vmdnp
            // files.
            dlgOpen.FileName = Settings.Default.fileDNPTemplate;
            dlgOpen.Filter = "DNP template file (*.vmdnp)|*.vmdnp";
            dlgOpen.AddExtension = true;
            
            // The path is remembered and saved before loading, then deadbands, both point maps and
            // the SCADA controls are redrawn from the newly loaded arrays. The maps are given -1,
            // where the move buttons pass the row to reselect.
            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                Settings.Default.fileDNPTemplate = dlgOpen.FileName;
                Settings.Default.Save();
                zLoadDNP(dlgOpen.FileName);
                zShowDeadbands();
                zShowAnalogMap(-1);
                zShowBinaryMap(-1);
                zShowSCADA();
            }
        }

        /// <summary>
        /// Parses in two phases. First every "desc: value" line goes into global.imp, with the
        /// count in global.impcnt. Then each setting is fetched by its label through zCheckRead, so
        /// the order of lines in the file does not matter. For example, "DNP Baud   : 9600" splits
        /// into "DNP Baud   " and " 9600", which trim to the key "DNP Baud" and the text "9600",
        /// and Convert.ToInt32 turns that into 9600.
        /// </summary>
        private void zLoadDNP(string loadFile)
        {
            StreamReader sr = new StreamReader(loadFile);
            int samples = 0;
            
            while (!sr.EndOfStream)
            {
                String[] line = sr.ReadLine().Split(':');
                
                // A line with no colon, or with more than one, splits into a different number of
                // parts and is skipped without being counted.
                if (line.Length == 2)
                {
                    global.imp[samples].desc = line[0].Trim();
                    global.imp[samples].value = line[1].Trim();
                    samples++;
                }
            }
            
            // Stores the number of parsed pairs, then releases the file before any lookups are
            // done.
            global.impcnt = samples;
            sr.Close();
            sr.Dispose();

            lxScada.modbusBaud = (Convert.ToInt32(global.zCheckRead("Modbus Baud")));
            lxScada.dnpBaud = (Convert.ToInt32(global.zCheckRead("DNP Baud")));
            // Convert.ToBoolean accepts the "True" and "False" text that bool.ToString wrote in
            // zSaveDNP.
            lxScada.dnpClock = (Convert.ToBoolean(global.zCheckRead("DNP Clock")));
            lxScada.urbeActive = (Convert.ToBoolean(global.zCheckRead("Unsol OK")));
            lxScada.urbeAddr = (Convert.ToInt32(global.zCheckRead("Unsol Addr")));
            lxScada.urbeMinEv = (Convert.ToInt32(global.zCheckRead("Min Events")));
            lxScada.urbeNotify = (Convert.ToInt32(global.zCheckRead("Notify Dly")));
            lxScada.urbeRetry = (Convert.ToInt32(global.zCheckRead("Retry Dly")));
            lxScada.rbeBIclass = (Convert.ToInt32(global.zCheckRead("BI Class")));
            lxScada.rbeAIclass = (Convert.ToInt32(global.zCheckRead("AI Class")));
            lxDeadband[0] = (Convert.ToDouble(global.zCheckRead("DB Voltage")));
            lxDeadband[1] = (Convert.ToDouble(global.zCheckRead("DB V-Cor")));
            lxDeadband[2] = (Convert.ToDouble(global.zCheckRead("DB Current")));
            lxDeadband[3] = (Convert.ToDouble(global.zCheckRead("DB kW")));
            lxDeadband[4] = (Convert.ToDouble(global.zCheckRead("DB kVAr")));
            lxDeadband[5] = (Convert.ToDouble(global.zCheckRead("DB kVA")));
            lxDeadband[6] = (Convert.ToDouble(global.zCheckRead("DB PF%")));
            lxDeadband[7] = (Convert.ToDouble(global.zCheckRead("DB Phase")));
            lxDeadband[8] = (Convert.ToDouble(global.zCheckRead("DB Y-Center")));
            lxDeadband[9] = (Convert.ToDouble(global.zCheckRead("DB Freq")));
            lxDeadband[FUSE] = (Convert.ToDouble(global.zCheckRead("DB Ambient")));
            lxDeadband[MAX_DNP_BINARY_1] = (Convert.ToDouble(global.zCheckRead("DB Indoor")));
            lxDeadband[MAX_DNP_BINARY] = (Convert.ToDouble(global.zCheckRead("DB Ops")));
            lxDeadband[NUM_DEADBAND_0] = (Convert.ToDouble(global.zCheckRead("DB OpDly Tm")));
            lxDeadband[14] = (Convert.ToDouble(global.zCheckRead("DB A-Osc Tm")));
            lxDeadband[15] = (Convert.ToDouble(global.zCheckRead("DB CapDs Tm")));
            lxDeadband[16] = (Convert.ToDouble(global.zCheckRead("DB F/W Ver")));
            lxDeadband[17] = (Convert.ToDouble(global.zCheckRead("DB Va")));
            lxDeadband[18] = (Convert.ToDouble(global.zCheckRead("DB Vb")));
            lxDeadband[19] = (Convert.ToDouble(global.zCheckRead("DB Vc")));
            lxDeadband[20] = (Convert.ToDouble(global.zCheckRead("DB Ia")));
            lxDeadband[21] = (Convert.ToDouble(global.zCheckRead("DB Ib")));
            lxDeadband[22] = (Convert.ToDouble(global.zCheckRead("DB Ic")));
            lxDeadband[23] = (Convert.ToDouble(global.zCheckRead("DB In")));
            lxDeadband[24] = (Convert.ToDouble(global.zCheckRead("DB PFa")));
            lxDeadband[25] = (Convert.ToDouble(global.zCheckRead("DB PFb")));
            lxDeadband[MAX_DNP_ANALOG_1] = (Convert.ToDouble(global.zCheckRead("DB PFc")));
            
            // Mirrors the save loop: 27 analog keys and MAX_DNP_BINARY binary keys, built with the
            // same global.lzDec formatting so the generated labels match.
            for (int i = 0; i < 27; i++)
            {
                lxAnalog[i] = (Convert.ToInt32(global.zCheckRead("Anlg Map " + global.lzDec(i))));
            }
            
            for (int i = 0; i < MAX_DNP_BINARY; i++)
            {
                lxBinary[i] = (Convert.ToInt32(global.zCheckRead("Bnry Map " + global.lzDec(i))));
            }
        }

        /// <summary>
        /// For each selected name in the unassigned analog list, finds its index k in DNP_ANALOG
        /// and stores k in the first free slot of lxAnalog. If every slot is taken, the point is
        /// not added.
        /// </summary>
        private void butAnalogAdd_Click(object sender, EventArgs e)
        {
            int i;
            int j;
            int k;
            
            for (i = 0; i < lstAnalogNA.SelectedIndices.Count; i++)
            {
                j = lstAnalogNA.SelectedIndices[i];
                
                for (k = 0; k <= max_dnp_analog; k++)
                {
                    if (lstAnalogNA.Items[j].ToString() == DNP_ANALOG[k])
                    {
                        for (int m = 0; m <= max_dnp_analog; m++)
                        {
                            // Both -1 and 255 count as a free slot here.
                            if (lxAnalog[m] == -1 || lxAnalog[m] == 255)
                            {
                                lxAnalog[m] = k;
                                break;
                            }
                        }
                        
                        // Stops at the first matching name, so each selected item is placed once.
                        break;
                    }
                }
            }
            
            zShowAnalogMap(-1);
        }

        /// <summary>
        /// Clears each selected map row, then repacks lxAnalog so that no free slot sits below a
        /// used one. List row j is used directly as the array slot, so the map list's rows must
        /// line up one-to-one with lxAnalog.
        /// </summary>
        private void butAnalogRemove_Click(object sender, EventArgs e)
        {
            int i;
            int j;
            int k;
            bool stop = false;
            
            for (i = 0; i < lstAnalogMap.SelectedIndices.Count; i++)
            {
                j = lstAnalogMap.SelectedIndices[i];
                
                for (k = 0; k <= max_dnp_analog; k++)
                {
                    // Map rows hold the point name after a four-character prefix, and a row is
                    // cleared only when that name is a known analog point.
                    if (lstAnalogMap.Items[j].ToString().Substring(4) == DNP_ANALOG[k])
                    {
                        lxAnalog[j] = -1;
                        break;
                    }
                }
            }
            
            // Repeats until a full scan finds no gap. For example, with max_dnp_analog = 3 and
            // [3,-1,5,-1], the first pass finds the gap at 1 and shifts to [3,5,-1,-1]. The second
            // pass finds no -1 below a used slot and stops. Only -1 counts as a gap in this loop.
            while (!stop)
            {
                int start = -1;
                
                stop = true;
                
                // Scans from the top down. start tracks the lowest used slot seen so far, and a -1
                // below a used slot (start > 0) becomes the gap to close.
                for (int m = max_dnp_analog; m >= 0; m--)
                {
                    if (lxAnalog[m] != -1)
                    {
                        start = m;
                    }
                    else if (start > 0 && lxAnalog[m] == -1)
                    {
                        start = m;
                        stop = false;
                        break;
                    }
                }
                
                if (!stop)
                {
                    // Shifts each entry one slot down from the gap and ends when the value just
                    // moved is -1, which means the rest of the run is empty.
                    for (int m = start; m < max_dnp_analog; m++)
                    {
                        lxAnalog[m] = lxAnalog[m + 1];
                        
                        // Once the shift reaches the top, the last slot has nothing above it to
                        // copy, so it is marked free.
                        if (m == max_dnp_analog - 1)
                        {
                            lxAnalog[max_dnp_analog] = -1;
                        }
                        
                        if (lxAnalog[m] == -1)
                        {
                            break;
                        }
                    }
                }
            }
            
            zShowAnalogMap(-1);
        }

        /// <summary>
        /// Swaps the single selected entry with the one above it and redraws the map with the moved
        /// entry selected at its new row. Nothing happens when more than one row is selected or the
        /// first row is selected.
        /// </summary>
        private void butAnalogUp_Click(object sender, EventArgs e)
        {
            if (lstAnalogMap.SelectedIndices.Count == 1)
            {
                int i = lstAnalogMap.SelectedIndices[0];
                
                if (i > 0)
                {
                    int j = lxAnalog[i - 1];
                    lxAnalog[i - 1] = lxAnalog[i];
                    lxAnalog[i] = j;
                    zShowAnalogMap(i - 1);
                }
            }
        }

        private void butAnalogDown_Click(object sender, EventArgs e)
        {
            if (lstAnalogMap.SelectedIndices.Count == 1)
            {
                int i = lstAnalogMap.SelectedIndices[0];
                
                // Moves down only when the next slot holds a valid point index, so an entry is
                // never swapped past the end of the used list into a free (-1 or 255) slot.
                if (i < max_dnp_analog
                    && lxAnalog[i + 1] >= 0 && lxAnalog[i + 1] <= max_dnp_analog)
                {
                    int j = lxAnalog[i + 1];
                    lxAnalog[i + 1] = lxAnalog[i];
                    lxAnalog[i] = j;
                    zShowAnalogMap(i + 1);
                }
            }
        }

        /// <summary>
        /// Same placement as the analog add, using DNP_BINARY, lxBinary and max_dnp_binary.
        /// </summary>
        private void butBinaryAdd_Click(object sender, EventArgs e)
        {
            int i;
            int j;
            int k;
            
            for (i = 0; i < lstBinaryNA.SelectedIndices.Count; i++)
            {
                j = lstBinaryNA.SelectedIndices[i];
                
                for (k = 0; k <= max_dnp_binary; k++)
                {
                    if (lstBinaryNA.Items[j].ToString() == DNP_BINARY[k])
                    {
                        for (int m = 0; m <= max_dnp_binary; m++)
                        {
                            if (lxBinary[m] == -1 || lxBinary[m] == 255)
                            {
                                lxBinary[m] = k;
                                break;
                            }
                        }
                        
                        break;
                    }
                }
            }
            
            zShowBinaryMap(-1);
        }

        /// <summary>
        /// Same clearing and repacking as the analog remove, applied to lxBinary. List rows must
        /// line up with slots, and only -1 counts as a gap while compacting.
        /// </summary>
        private void butBinaryRemove_Click(object sender, EventArgs e)
        {
            int i;
            int j;
            int k;
            bool stop = false;
            
            for (i = 0; i < lstBinaryMap.SelectedIndices.Count; i++)
            {
                j = lstBinaryMap.SelectedIndices[i];
                
                for (k = 0; k <= max_dnp_binary; k++)
                {
                    if (lstBinaryMap.Items[j].ToString().Substring(4) == DNP_BINARY[k])
                    {
                        lxBinary[j] = -1;
                        break;
                    }
                }
            }
            
            while (!stop)
            {
                int start = -1;
                
                stop = true;
                
                // Top-down scan for a -1 lying below a used slot, as in the analog version.
                for (int m = max_dnp_binary; m >= 0; m--)
                {
                    if (lxBinary[m] != -1)
                    {
                        start = m;
                    }
                    else if (start > 0 && lxBinary[m] == -1)
                    {
                        start = m;
                        stop = false;
                        break;
                    }
                }
                
                if (!stop)
                {
                    // Shifts the run above the gap down by one, frees the top slot, and stops at
                    // the first moved -1.
                    for (int m = start; m < max_dnp_binary; m++)
                    {
                        lxBinary[m] = lxBinary[m + 1];
                        
                        if (m == max_dnp_binary - 1)
                        {
                            lxBinary[max_dnp_binary] = -1;
                        }
                        
                        if (lxBinary[m] == -1)
                        {
                            break;
                        }
                    }
                }
            }
            
            zShowBinaryMap(-1);
        }

        /// <summary>
        /// Swaps the selected binary entry with the one above it and keeps it selected.
        /// </summary>
        private void butBinaryUp_Click(object sender, EventArgs e)
        {
            if (lstBinaryMap.SelectedIndices.Count == 1)
            {
                int i = lstBinaryMap.SelectedIndices[0];
                
                if (i > 0)
                {
                    int j = lxBinary[i - 1];
                    lxBinary[i - 1] = lxBinary[i];
                    lxBinary[i] = j;
                    zShowBinaryMap(i - 1);
                }
            }
        }

        private void butBinaryDown_Click(object sender, EventArgs e)
        {
            if (lstBinaryMap.SelectedIndices.Count == 1)
            {
                int i = lstBinaryMap.SelectedIndices[0];
                
                // Like the analog down move, refuses to swap with a slot that does not hold a
                // valid binary point index.
                if (i < max_dnp_binary && lxBinary[i + 1] >= 0 && lxBinary[i + 1] <= max_dnp_binary)
                {
                    int j = lxBinary[i + 1];
                    lxBinary[i + 1] = lxBinary[i];
                    lxBinary[i] = j;
                    zShowBinaryMap(i + 1);
                }
            }
        }

        // ==============================
        // =========== Timing ===========
        // ==============================

        private void zTimingLoad()
        {
            // Fills the controls from lxTiming first, so that when timingUpdated is pending the
            // values copied back by zCarbonTimingValues are the ones just shown. Handling a
            // pending update clears the flag and marks both timing and holidays as modified before
            // the overview is refreshed.
            zShowTimingValues();
            if (timingUpdated)
            {
                timingUpdated = false;
                timingModified = true;
                holidaysModified = true;
                zCarbonTimingValues();
                zCarbonHolidaysValues();
                zUpdateOverview();
            }
        }

        private void zShowTimingValues()
        {
            // The fallback delay label and input appear only when fallbackOK() is true.
            bool isFallback = fallbackOK();
            lblFallback.Visible = isFallback;
            lblFB_Min.Visible = isFallback;
            lblDelay.Visible = isFallback;
            nudFallback.Visible = isFallback;
            
            // The relay group is shown unless vt2This() is true, and the temperature group is
            // shown unless dt1This() is true.
            if (!vt2This())
            {
                gbxRelay.Visible = true;
            }
            else
            {
                gbxRelay.Visible = false;
            }
            
            if (!dt1This())
            {
                gbxTemp.Visible = true;
            }
            else
            {
                gbxTemp.Visible = false;
            }
            
            // Each call hands zCheckBS the control, the stored lxTiming value, the page and field
            // names, and a default in both text and numeric form.
            zCheckBS(ref nudCloseConst, lxTiming.dlyClose, "Timing", "Close after", "120 Sec", 120);
            zCheckBS(ref nudCloseMult, lxTiming.dlyCloseMult, "Timing", "Close minus", "15 Sec/Volt", 15);
            zCheckBS(ref nudOpenConst, lxTiming.dlyOpen, "Timing", "Close after", "120 Sec", 120);
            zCheckBS(ref nudOpenMult, lxTiming.dlyOpenMult, "Timing", "Close minus", "15 Sec/Volt", 15);
            zCheckBS(ref nudRelayVolt, lxTiming.dlyTripVolt, "Timing", "Voltage Fast Trip", "0.5 Sec", 0.5);
            zCheckBS(ref nudRelayFreq, lxTiming.dlyTripFreq, "Timing", "Frequency Fast Trip", "0.2 Sec", 0.2);
            
            // Switch times 2 and 7 map to the solenoid and motorized choices, and any other value
            // selects "other" with the raw value shown in nudOther. zCarbonTimingValues reverses
            // this mapping.
            switch (lxTiming.swOperate)
            {
                case 2:
                    rbSolenoid.Checked = true;
                    break;
                
                case 7:
                    rbMotorized.Checked = true;
                    break;
                
                default:
                    rbOther.Checked = true;
                    zCheckBS(ref nudOther, lxTiming.swOperate, "Timing", "Switch Duration", "7 Sec", 7);
                    break;
            }
            
            // True selects the 10-minute discharge wait; false selects 5 minutes.
            if (lxTiming.disChargeInhib)
            {
                rb10Min.Checked = true;
            }
            else
            {
                rb5Min.Checked = true;
            }
            
            chkAntiOsc.Checked = lxTiming.antiOscInhib;
            // antiOscTime is held in seconds and shown in whole minutes using integer division, so
            // 300 shows as "5 Minutes" and 330 also shows as "5 Minutes".
            cboBetweenOp.Text = Convert.ToString(lxTiming.antiOscTime / 60) + " Minutes";
            cboConsecutiveOp.Text = Convert.ToString(lxTiming.antiOscMax) + " Times";
            chkRemote.Checked = lxTiming.returnToAuto;
            zCheckBS(ref nudTemp, lxTiming.tempLag, "Timing", "Temperature Lag", "60 Min", 60);
            
            // When fallback is not supported, the hidden input is forced to 0, so
            // zCarbonTimingValues then stores fallBack = 0.
            if (isFallback)
                zCheckBS(ref nudFallback, lxTiming.fallBack, "Timing", "Fallback to Auto", "0 Min", 0);
            else
                nudFallback.Value = 0;
        }

        /// <summary>
        /// Copies every timing control back into lxTiming, the reverse of zShowTimingValues.
        /// </summary>
        private void zCarbonTimingValues()
        {
            lxTiming.dlyClose = Convert.ToInt32(nudCloseConst.Value);
            lxTiming.dlyCloseMult = Convert.ToInt32(nudCloseMult.Value);
            lxTiming.dlyOpen = Convert.ToInt32(nudOpenConst.Value);
            lxTiming.dlyOpenMult = Convert.ToInt32(nudOpenMult.Value);
            
            // Solenoid stores 2 and motorized stores 7; otherwise the "other" input value is
            // stored.
            if (rbSolenoid.Checked)
            {
                lxTiming.swOperate = 2;
            }
            else if (rbMotorized.Checked)
            {
                lxTiming.swOperate = 7;
            }
            else
            {
                lxTiming.swOperate = Convert.ToInt32(nudOther.Value);
            }
            
            lxTiming.disChargeInhib = rb10Min.Checked;
            lxTiming.antiOscInhib = chkAntiOsc.Checked;
            // Reads the count from the first two characters of the combo text, so "5 Minutes"
            // gives "5 ", which Convert.ToInt32 accepts with the trailing space, and 5 * 60 stores
            // 300 seconds. This relies on the number being one or two digits, followed by a space
            // when it is a single digit.
            lxTiming.antiOscTime = Convert.ToInt32(cboBetweenOp.Text.Substring(0, 2)) * 60;
            lxTiming.antiOscMax = Convert.ToInt32(cboConsecutiveOp.Text.Substring(0, 2));
            lxTiming.returnToAuto = chkRemote.Checked;
            lxTiming.dlyTripVolt = Convert.ToDouble(nudRelayVolt.Value);
            lxTiming.dlyTripFreq = Convert.ToDouble(nudRelayFreq.Value);
            lxTiming.tempLag = Convert.ToInt32(nudTemp.Value);
            lxTiming.fallBack = Convert.ToInt32(nudFallback.Value);
        }

        /// <summary>
        /// Every timing control handler copies started into timingModified, so changes made while
        /// the page is filled before start-up do not count as user edits.
        /// </summary>
        private void nudCloseConst_ValueChanged(object sender, EventArgs e) { timingModified = started; }

        private void nudCloseMult_ValueChanged(object sender, EventArgs e) { timingModified = started; }

        private void nudOpenConst_ValueChanged(object sender, EventArgs e) { timingModified = started; }

        private void nudOpenMult_ValueChanged(object sender, EventArgs e) { timingModified = started; }

        private void nudRelayVolt_ValueChanged(object sender, EventArgs e) { timingModified = started; }

        private void nudRelayFreq_ValueChanged(object sender, EventArgs e) { timingModified = started; }

        private void nudOther_ValueChanged(object sender, EventArgs e) { timingModified = started; }

        private void nudTemp_ValueChanged(object sender, EventArgs e) { timingModified = started; }

        private void rbSolenoid_CheckedChanged(object sender, EventArgs e) { timingModified = started; }

        private void rbMotorized_CheckedChanged(object sender, EventArgs e) { timingModified = started; }

        private void rbOther_CheckedChanged(object sender, EventArgs e) { timingModified = started; }

        private void rb5Min_CheckedChanged(object sender, EventArgs e) { timingModified = started; }

        private void rb10Min_CheckedChanged(object sender, EventArgs e) { timingModified = started; }

        /// <summary>
        /// Besides marking the change, enables the between-operations and consecutive-operations
        /// inputs and their labels only while anti-oscillation is checked.
        /// </summary>
        private void chkAntiOsc_CheckedChanged(object sender, EventArgs e)
        {
            timingModified = started;
            cboBetweenOp.Enabled = chkAntiOsc.Checked;
            cboConsecutiveOp.Enabled = chkAntiOsc.Checked;
            lblBetweenOp.Enabled = chkAntiOsc.Checked;
            lblConsecutiveOp.Enabled = chkAntiOsc.Checked;
        }

        private void cboBetweenOp_SelectedIndexChanged(object sender, EventArgs e) { timingModified = started; }

        private void cboConsecutiveOp_SelectedIndexChanged(object sender, EventArgs e) { timingModified = started; }

        private void chkRemote_CheckedChanged(object sender, EventArgs e) { timingModified = started; }

        private void nudFallback_ValueChanged(object sender, EventArgs e) { timingModified = started; }

        // ================================
        // =========== WIZARDS ===========
        // ================================

        private void zWizardLoad()
        {
            // Fills the wizard, then attaches the sensor picture's redraw handlers once.
            // _sensorHooks is set only after they are attached, which prevents repeated loads from
            // stacking duplicate handlers. Every redraw swallows its own exceptions, so a drawing
            // failure cannot break resizing or showing the page.
            zShowWizardValues();
            if (!_sensorHooks)
            {
                try
                {
                    picSensor.SizeMode = PictureBoxSizeMode.Normal;
                    picSensor.Resize += (s, e) =>
                    {
                        try { zDrawBank(); } catch { }
                    };
                    picSensor.VisibleChanged += (s, e) =>
                    {
                        if (picSensor.Visible)
                        {
                            try { zDrawBank(); } catch { }
                        }
                    };
                    // DPI change safety
                    try
                    {
                        // Kept in its own try block so that a failure to subscribe here does not
                        // stop _sensorHooks from being set.
                        SubscribeDrawBankDpiChanged();
                    }
                    catch { }
                    _sensorHooks = true;
                }
                catch { }
            }
        }

        // A method of its own, so that where the runtime has no Form.DpiChanged only this call
        // fails and the wizard still loads.
        private void SubscribeDrawBankDpiChanged()
        {
            // Redraws the bank picture after a DPI change, swallowing errors like the other redraw
            // hooks.
            this.DpiChanged += (s, e) =>
            {
                try { zDrawBank(); } catch { }
            };
        }

        /// <summary>
        /// Lays out the page with zWizType, then fills the controls from lxWizard. The control mode
        /// (controlOn) decides which field groups are shown, and the override (controlWith) and
        /// fast-trip settings then adjust that. changeWizOK is false while the controls are filled
        /// and is set true again only at the end.
        /// </summary>
        private void zShowWizardValues()
        {
            zWizType();
            
            changeWizOK = false;
            zCheckBS(ref nudBankSize, lxWizard.capVal, "Algorithm Wizard", "Bank Size", "600 kVAr", 600);
            zCheckBS(ref nudCloseAt, lxWizard.kvarClose, "Algorithm Wizard", "Close at", "400 kVAr", 400);
            zCheckBS(ref nudVoltOver, lxWizard.vOvride, "Algorithm Wizard", "Upper Limit", "130.0 Volts", 130);
            zCheckBS(ref nudVoltUnder, lxWizard.vUndride, "Algorithm Wizard", "Lower Limit", "119.0 Volts", 119);
            
            timesChanging = true;
            // Times are held as HHMM numbers, so the default 10:30 is 1030. timesChanging brackets
            // these two assignments, and lastTimeOn and lastTimeOff record the values just loaded.
            zCheckBS(ref nudTimeOn, lxWizard.timeLow, "Algorithm Wizard", "Turn-On Time", "10:30", 1030);
            zCheckBS(ref nudTimeOff, lxWizard.timeHigh, "Algorithm Wizard", "Turn-Off Time", "21:30", 2130);
            lastTimeOn = nudTimeOn.Value;
            lastTimeOff = nudTimeOff.Value;
            timesChanging = false;
            
            zCheckBS(ref nudTempOn, lxWizard.tempHigh, "Algorithm Wizard", "Turn-On Temp", "85 F", 85);
            zCheckBS(ref nudTempOff, lxWizard.tempLow, "Algorithm Wizard", "Turn-Off Temp", "80 F", 80);
            
            lastTimeOn = nudTimeOn.Value;
            lastTimeOff = nudTimeOff.Value;
            
            // Starts with every field group hidden and all override choices visible; the mode
            // switch below turns on only what the chosen mode needs.
            xBank = false;
            xVolt = false;
            xTime = false;
            xTemp = false;
            
            rbOdow.Visible = true;
            rbOdowvolt.Visible = true;
            rbOvolt.Visible = true;
            
            gbxRelay.Text = "Fast Trip";
            lblVoltage.Text = "Voltage";
            lblFreq.Text = "Frequency";
            
            // Any controlOn value not listed selects the algorithm mode, which hides all override
            // choices and forces controlWith to 0. Modes 3 and 7 show the same time and
            // temperature fields but check different radio buttons.
            switch (lxWizard.controlOn)
            {
                default:
                    rbCalgorithm.Checked = true;
                    rbOdow.Visible = false;
                    rbOdowvolt.Visible = false;
                    rbOvolt.Visible = false;
                    lxWizard.controlWith = 0;
                    break;
                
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
                
                // Voltage control hides the voltage-based overrides. If one of them is still
                // checked from an earlier state, controlWith falls back to 0 before the override
                // switch below reads it.
                case 4:
                    rbCvolt.Checked = true;
                    xVolt = true;
                    rbOdowvolt.Visible = false;
                    rbOvolt.Visible = false;
                    gbxFastTrip.Enabled = true;
                    if (rbOdowvolt.Checked || rbOvolt.Checked)
                    {
                        lxWizard.controlWith = 0;
                    }
                    break;
                
                // Fast-voltage mode hides every override, clears relayingVoltage, disables the
                // fast-trip group, and renames the relay box and its labels to trip and close.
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
            }
            
            // 0 means no override, 1 day-of-week, and 3 day-of-week plus voltage. Any other value
            // selects the voltage override. Both voltage overrides also switch the voltage fields
            // on.
            switch (lxWizard.controlWith)
            {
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
            
            rbSource.Checked = !lxWizard.lpcsPosition;
            rbLoad.Checked = lxWizard.lpcsPosition;
            
            // With fallback support, all three fast-trip options are stacked. Without it, the
            // voltage-only option is hidden and the voltage-plus-frequency option moves up into
            // its place.
            if (fallbackOK())
            {
                rbVoltageFastTrip.Visible = true;
                rbNoFastTrip.Top = scaleFactorWizard(18);
                rbVoltageFastTrip.Top = rbNoFastTrip.Top + spacingWizardControlOn();
                rbVoltageFreqFastTrip.Top = rbVoltageFastTrip.Top + spacingWizardControlOn();
            }
            else
            {
                rbNoFastTrip.Top = scaleFactorWizard(18);
                rbVoltageFastTrip.Visible = false;
                rbVoltageFreqFastTrip.Top = rbNoFastTrip.Top + spacingWizardControlOn();
            }
            
            // Voltage relaying selects voltage plus frequency when frequency is also on or when
            // the voltage-only option is hidden. Because mode 5 cleared relayingVoltage above,
            // that mode always ends with rbNoFastTrip checked.
            if (lxWizard.relayingVoltage)
            {
                if (lxWizard.relayingFrequency || !fallbackOK())
                {
                    rbVoltageFreqFastTrip.Checked = true;
                }
                else
                {
                    rbVoltageFastTrip.Checked = true;
                }
            }
            else
            {
                rbNoFastTrip.Checked = true;
            }
            
            // Applies the group visibility collected from both switches.
            zVisBank(xBank);
            zVisVoltage(xVolt);
            zVisTime(xTime);
            zVisTemp(xTemp);
            
            changeWizOK = true;
        }

        /// <summary>
        /// Positions the wizard controls using scaled offsets. When vt2This() is true, the kVAr
        /// mode, bank fields and sensor group are hidden and both the radio list and the value
        /// fields start higher up. Otherwise the kVAr radio takes the top slot, and the value block
        /// is anchored on nudBankSize's current position: the label goes offsetNumUpDownToLabel()
        /// above it, so the input itself stays where it is.
        /// </summary>
        private void zWizType()	// set location of boxes
        {
            int radioY = scaleFactorWizard(35);
            int textY = scaleFactorWizard(73);
            if (vt2This())
            {
                radioY = scaleFactorWizard(18);
                this.rbCkVAr.Top = scaleFactorWizard(107);
                rbCkVAr.Visible = false;
                textY = scaleFactorWizard(21);
                this.lblBank.Top = scaleFactorWizard(177);
                this.lblAt.Top = scaleFactorWizard(200);
                lblBank.Visible = false;
                lblAt.Visible = false;
                lblkVAr1.Visible = false;
                lblkVAr2.Visible = false;
                nudBankSize.Visible = false;
                nudCloseAt.Visible = false;
                gbxSensor.Visible = false;
            }
            else
            {
                rbCkVAr.Top = scaleFactorWizard(18);
                rbCkVAr.Visible = true;
                textY = nudBankSize.Top - offsetNumUpDownToLabel();
                this.lblBank.Top = textY;
                nudBankSize.Top = textY + offsetNumUpDownToLabel();
                lblkVAr1.Top = textY;
                // Value pairs are laid out with spacingWizardValuesTogether() between the two rows
                // of a pair and spacingWizardValuesBetween() after each pair, with every input
                // offset below its label by offsetNumUpDownToLabel().
                textY = textY + spacingWizardValuesTogether();
                this.lblAt.Top = textY;
                nudCloseAt.Top = textY + offsetNumUpDownToLabel();
                lblkVAr2.Top = textY;
                textY = textY + spacingWizardValuesBetween();
                lblBank.Visible = true;
                lblAt.Visible = true;
                lblkVAr1.Visible = true;
                lblkVAr2.Visible = true;
                nudBankSize.Visible = true;
                nudCloseAt.Visible = true;
                gbxSensor.Visible = true;
            }
            // From version 9.05 on, the temperature-then-time mode takes a row in the radio list.
            // Below that version it is hidden and the rows after it close up. Each row is one
            // spacingWizardControlOn() below the last, so rbCtime sits at radioY, rbCtemp at
            // radioY plus one spacing, and so on.
            if (lxID.version >= 9.05)
            {
                rbCtime.Top = radioY;
                radioY += spacingWizardControlOn();
                rbCtemp.Top = radioY;
                radioY += spacingWizardControlOn();
                rbCtimetemp.Top = radioY;
                radioY += spacingWizardControlOn();
                rbCtemptime.Top = radioY;
                radioY += spacingWizardControlOn();
                rbCvolt.Top = radioY;
                radioY += spacingWizardControlOn();
                rbCfastV.Top = radioY;
                rbCalgorithm.Top = radioY + spacingWizardControlOn();
            }
            else
            {
                rbCtemptime.Visible = false;
                rbCtime.Top = radioY;
                radioY += spacingWizardControlOn();
                rbCtemp.Top = radioY;
                radioY += spacingWizardControlOn();
                rbCtimetemp.Top = radioY;
                radioY += spacingWizardControlOn();
                rbCvolt.Top = radioY;
                radioY += spacingWizardControlOn();
                rbCfastV.Top = radioY;
                rbCalgorithm.Top = radioY + spacingWizardControlOn();
            }
            // The voltage, time and temperature pairs are stacked below wherever textY ended,
            // whether that is after the bank fields or at the raised start position.
            lblVoltOver.Top = textY;
            nudVoltOver.Top = textY + offsetNumUpDownToLabel();
            lblVolt1.Top = textY;
            textY = textY + spacingWizardValuesTogether();
            lblVoltUnder.Top = textY;
            nudVoltUnder.Top = textY + offsetNumUpDownToLabel();
            lblVolt2.Top = textY;
            textY = textY + spacingWizardValuesBetween();
            lblTimeOn.Top = textY;
            nudTimeOn.Top = textY + offsetNumUpDownToLabel();
            lblMilitary1.Top = textY;
            textY = textY + spacingWizardValuesTogether();
            lblTimeOff.Top = textY;
            nudTimeOff.Top = textY + offsetNumUpDownToLabel();
            lblMilitary2.Top = textY;
            textY = textY + spacingWizardValuesBetween();
            lblTempOn.Top = textY;
            nudTempOn.Top = textY + offsetNumUpDownToLabel();
            lblDeg1.Top = textY;
            textY = textY + spacingWizardValuesTogether();
            lblTempOff.Top = textY;
            nudTempOff.Top = textY + offsetNumUpDownToLabel();
            lblDeg2.Top = textY;
        }
    }
}
