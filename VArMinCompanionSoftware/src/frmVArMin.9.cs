/*
 * Backs the SCADA and timing pages of the VAr-Min form. Deadbands go to and from a grid. The
 * analog and binary point maps live in lxAnalog and lxBinary as ordered lists of point indices,
 * ended by the first out-of-range slot. The SCADA settings, deadbands and maps are saved to and
 * loaded from "label: value" text templates. Loading refills the shared lx arrays and lxScada,
 * then redraws every SCADA view. Map buttons edit the arrays and then rebuild the lists. The
 * timing page copies lxTiming into controls and back, and each control's change handler marks
 * timingModified only once started is true.
 */
using System;
using C1.Win.C1FlexGrid;
using System.IO;
using System.Windows.Forms;
using VAr_Min_Companion_Software.Properties;
 
namespace VAr_Min_Companion_Software
{
    public partial class frmVArMin : System.Windows.Forms.Form
    {
		/// <summary>
		/// Shows each deadband as a grid row holding the point name and its value. Row 0 is left
		/// for the column headers, so deadband i goes in row i + 1.
		/// </summary>
		private void zShowDeadbands()
        {
			// Sized first so that rows 1..num_deadband exist before the loop writes into them.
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
			// Height is all rows times the default row height plus 5 pixels, so the whole list
			// shows without a vertical scroll bar.
			flxDeadband.Size = new System.Drawing.Size(flxDeadband.Width, (flxDeadband.Rows.Count * flxDeadband.Rows.DefaultSize) + 5);
		}

		/// <summary>
		/// Reverse of zShowDeadbands: reads column 1 of rows 1..num_deadband back into lxDeadband.
		/// </summary>
		private void zUpdateDeadBands()
		{
			for (int i = 0; i < num_deadband; i++)
			{
				lxDeadband[i] = System.Convert.ToDouble(flxDeadband[i + 1, 1]);
			}
		}

		/// <summary>
		/// Rebuilds both analog lists from lxAnalog. lstAnalogMap lists the mapped points in slot
		/// order, and lstAnalogNA lists every point no slot uses. xi selects that row in
		/// lstAnalogMap, and -1 leaves nothing selected.
		/// </summary>
		private void zShowAnalogMap(int xi)
		{
			// One flag per point index 0..max_dnp_analog, set when some slot maps that point.
			Boolean[] used = new Boolean[max_dnp_analog + 1];

			lstAnalogNA.Items.Clear();
			lstAnalogMap.Items.Clear();
			for (int i = 0; i <= max_dnp_analog; i++)
			{
				int j = lxAnalog[i];
				// The first slot outside 0..max_dnp_analog (the -1 or 255 that marks a free slot)
				// ends the list, so anything after it is neither shown nor marked used. Example:
				// {3, 0, -1, 5} lists "00  <point 3>" and "01  <point 0>", and point 5 appears
				// under not-assigned.
				if ((j <= max_dnp_analog) && (j >= 0))
				{
					used[j] = true;
					// The "NN" slot number plus two spaces makes a four-character prefix, which
					// the remove handlers strip with Substring(4) to get the name back. The row
					// index equals the slot index.
					lstAnalogMap.Items.Add(dec2(i) + "  " + DNP_ANALOG[j]);
				}
				else
					break;
			}
			for (int i = 0; i <= max_dnp_analog; i++)
			{
				if (!used[i])
					lstAnalogNA.Items.Add(DNP_ANALOG[i]);
			}
			if (xi != -1)
				lstAnalogMap.SelectedIndex = xi;
		}

		/// <summary>
		/// Binary counterpart of zShowAnalogMap, built the same way from lxBinary, DNP_BINARY and
		/// max_dnp_binary.
		/// </summary>
		private void zShowBinaryMap(int xi)
		{
			Boolean[] used = new Boolean[max_dnp_binary + 1];

			lstBinaryNA.Items.Clear();
			lstBinaryMap.Items.Clear();
			for (int i = 0; i <= max_dnp_binary; i++)
			{
				int j = lxBinary[i];
				if ((j <= max_dnp_binary) && (j >= 0))
				{
					used[j] = true;
					lstBinaryMap.Items.Add(dec2(i) + "  " + DNP_BINARY[j]);
				}
				else
					break;
			}
			for (int i = 0; i <= max_dnp_binary; i++)
			{
				if (!used[i])
					lstBinaryNA.Items.Add(DNP_BINARY[i]);
			}
			if (xi != -1)
				lstBinaryMap.SelectedIndex = xi;
		}

		/// <summary>
		/// Fills the SCADA page from lxScada. scada is fixed at true, so the group boxes and
		/// template buttons are made visible and lblNA is hidden.
		/// </summary>
		private void zShowSCADA()
        {
            Boolean scada = true; ;
			gbxDeadband.Visible = scada;
			gbxAnalogMap.Visible = scada;
			gbxBinaryMap.Visible = scada;
			gbxModbus.Visible = scada;
			gbxDNP.Visible = scada;
			butLoadDNPDefaults.Visible = scada;
			butLoadDNP.Visible = scada;
			butSaveDNP.Visible = scada;
			lblNA.Visible = !scada;
			if (scada)
			{
				// zCheckBS gets the target control, the stored value, a section and field label,
				// and a default given both as text and as a number.
				zCheckBS(ref nudModbusAddr, lxScada.modbusAddr, "SCADA", "Modbus Address", "1", 1);
				zCheckBS(ref nudDNPAddr, lxScada.dnpAddr, "SCADA", "DNP 3.0 Address", "1", 1);

				// The stored baud is first used as an index into scadaBaud. When that index is out
				// of range, the catch falls back to zBaudErrorCorrection, which treats the stored
				// number as a literal baud rate.
				try
				{
					cboModbusBaud.Text = System.Convert.ToString(scadaBaud[lxScada.modbusBaud]);
				}
				catch
                {
					cboModbusBaud.Text = zBaudErrorCorrection(lxScada.modbusBaud);
                }
				try
				{
					cboDNPBaud.Text = System.Convert.ToString(scadaBaud[lxScada.dnpBaud]);
				}
				catch
				{
					cboDNPBaud.Text = zBaudErrorCorrection(lxScada.dnpBaud);
				}
			    chkDNPClock.Checked = lxScada.dnpClock;

				// The unsolicited-report and event-class fields are only filled when unsolicitedOK
				// accepts the device version in lxID. Otherwise setUnsol(false) runs and the class
				// and unsolicited controls are disabled.
				if (@global.unsolicitedOK(lxID.version))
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
		/// Returns baud as text when it appears in scadaBaud, and "9600" otherwise. Example: 19200
		/// gives "19200" if the table holds it, while 12345 gives "9600".
		/// </summary>
		private string zBaudErrorCorrection(int baud)
        {
			for (int i = 0; i < scadaBaud.Length; i++)
			{
				if (scadaBaud[i] == baud)
					return System.Convert.ToString(scadaBaud[i]);
			}
			return "9600";
		}

        /// <summary>
        /// Adds a leading zero to any x below 10, so 7 gives "07" and 12 gives "12". A negative x
        /// also gets the zero, so -1 gives "0-1".
        /// </summary>
        private string dec2(int x)
        {
            string s = System.Convert.ToString(x);
            if (x < 10)
                return "0" + s;
            else
                return s;
        }

        /// <summary>
        /// Asks for a .vmdnp file, starting in the export/import folder (or the program folder when
        /// that setting is empty). The chosen name is saved in settings before zSaveDNP writes the
        /// file.
        /// </summary>
        private void butSaveDNP_Click(object sender, System.EventArgs e)
        {
			log.Info("In VAr-Min > SCADA user selected:{Save DNP Template}");
			if (Settings.Default.dirExportImport == "")
                dlgSave.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            else
                dlgSave.InitialDirectory = Settings.Default.dirExportImport;
			dlgSave.FileName = Settings.Default.fileDNPTemplate;
			dlgSave.Filter = "DNP template files (*.vmdnp)|*.vmdnp";
            dlgSave.DefaultExt = "vmdnp";
            dlgSave.AddExtension = true;
            dlgSave.CheckFileExists = false;
            dlgSave.OverwritePrompt = true;
            if (dlgSave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Settings.Default.fileDNPTemplate = dlgSave.FileName;
                Settings.Default.Save();
                zSaveDNP(dlgSave.FileName);
            }
        }

        /// <summary>
        /// Writes one "label: value" line for each SCADA field, deadband and map slot. zLoadDNP
        /// finds each value by its trimmed label and not by position, so labels must match its
        /// lookups exactly and must not contain ':'. The order of the lines does not matter to the
        /// loader.
        /// </summary>
        private void zSaveDNP(string saveFile)
        {
            StreamWriter w;
			w = new StreamWriter(saveFile);
			// Booleans are written as True or False, which Convert.ToBoolean in zLoadDNP reads
			// back.
			w.WriteLine("Modbus Baud: " + lxScada.modbusBaud.ToString());
            w.WriteLine("DNP Baud   : " + lxScada.dnpBaud.ToString());
            w.WriteLine("DNP Clock  : " + lxScada.dnpClock.ToString());

			w.WriteLine("Unsol OK   : " + lxScada.urbeActive.ToString());
			w.WriteLine("Unsol Addr : " + lxScada.urbeAddr.ToString());
			w.WriteLine("Min Events : " + lxScada.urbeMinEv.ToString());
			w.WriteLine("Notify Dly : " + lxScada.urbeNotify.ToString());
			w.WriteLine("Retry Dly  : " + lxScada.urbeRetry.ToString());
			w.WriteLine("BI Class   : " + lxScada.rbeBIclass.ToString());
			w.WriteLine("AI Class   : " + lxScada.rbeAIclass.ToString());

			w.WriteLine("DB Voltage : " + lxDeadband[0].ToString());
			w.WriteLine("DB V-Cor   : " + lxDeadband[1].ToString());
			w.WriteLine("DB Current : " + lxDeadband[2].ToString());
			w.WriteLine("DB kW      : " + lxDeadband[3].ToString());
			w.WriteLine("DB kVAr    : " + lxDeadband[4].ToString());
			w.WriteLine("DB kVA     : " + lxDeadband[5].ToString());
			w.WriteLine("DB PF%     : " + lxDeadband[6].ToString());
			w.WriteLine("DB Phase   : " + lxDeadband[7].ToString());
			w.WriteLine("DB Y-Center: " + lxDeadband[8].ToString());
			w.WriteLine("DB Freq    : " + lxDeadband[9].ToString());
			w.WriteLine("DB Ambient : " + lxDeadband[FUSE].ToString());
			w.WriteLine("DB Indoor  : " + lxDeadband[MAX_DNP_BINARY_1].ToString());
			w.WriteLine("DB Ops     : " + lxDeadband[MAX_DNP_BINARY].ToString());
			w.WriteLine("DB OpDly Tm: " + lxDeadband[13].ToString());
			w.WriteLine("DB A-Osc Tm: " + lxDeadband[14].ToString());
			w.WriteLine("DB CapDs Tm: " + lxDeadband[15].ToString());
			w.WriteLine("DB F/W Ver : " + lxDeadband[16].ToString());
			w.WriteLine("DB Va      : " + lxDeadband[17].ToString());
			w.WriteLine("DB Vb      : " + lxDeadband[18].ToString());
			w.WriteLine("DB Vc      : " + lxDeadband[19].ToString());
			w.WriteLine("DB Ia      : " + lxDeadband[20].ToString());
			w.WriteLine("DB Ib      : " + lxDeadband[21].ToString());
			w.WriteLine("DB Ic      : " + lxDeadband[22].ToString());
			w.WriteLine("DB In      : " + lxDeadband[23].ToString());
			w.WriteLine("DB PFa     : " + lxDeadband[24].ToString());
			w.WriteLine("DB PFb     : " + lxDeadband[25].ToString());
			w.WriteLine("DB PFc     : " + lxDeadband[MAX_DNP_ANALOG_1].ToString());

			// Every map slot is written, free ones as -1 or 255, so the gaps and the end-of-list
			// marker come back unchanged on load. The names come from lzDec(i), which zLoadDNP
			// uses for its lookups.
			for (int i = 0; i < 27; i++)
				w.WriteLine("Anlg Map " + @global.lzDec(i) + ": " + lxAnalog[i].ToString());
			for (int i = 0; i < MAX_DNP_BINARY; i++)
				w.WriteLine("Bnry Map " + @global.lzDec(i) + ": " + lxBinary[i].ToString());

			w.Close();
			w.Dispose();
		}

        /// <summary>
        /// Replaces the SCADA settings with defaults and redraws the SCADA page.
        /// </summary>
        private void butLoadDNPDefaults_Click(object sender, EventArgs e)
        {
			log.Info("In VAr-Min > SCADA user selected:{Load DNP Defaults}");
			zLoadScadaDefaults();
			zShowScadaPage();
        }

		/// <summary>
		/// Same folder handling as the save button. After a file is chosen, zLoadDNP must run
		/// before the four redraw calls, because they read the arrays it fills.
		/// </summary>
		private void butLoadDNP_Click(object sender, System.EventArgs e)
        {
			log.Info("In VAr-Min > SCADA user selected:{Load DNP Templates}");

			if (Settings.Default.dirExportImport == "")
                dlgOpen.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            else
                dlgOpen.InitialDirectory = Settings.Default.dirExportImport;
			dlgOpen.FileName = Settings.Default.fileDNPTemplate;
			dlgOpen.Filter = "DNP template file (*.vmdnp)|*.vmdnp";
            dlgOpen.AddExtension = true;
            if (dlgOpen.ShowDialog() == System.Windows.Forms.DialogResult.OK)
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

        private void zLoadDNP(string loadFile)
        {
            StreamReader r;
            int cnt = 0;

            r = new StreamReader(loadFile);
            while (!r.EndOfStream)
            {
                string line = r.ReadLine();
                string[] s = line.Split(':');
                // A line with no colon, or with two or more, is skipped and uses no imp entry.
                if (s.Length == 2)
                {
					@global.imp[cnt].desc = s[0].Trim();
					@global.imp[cnt].value = s[1].Trim();
                    ++cnt;
                }
            }
			@global.impcnt = cnt;
			r.Close();
			r.Dispose();

			lxScada.modbusBaud = System.Convert.ToInt32(@global.zCheckRead("Modbus Baud"));
			lxScada.dnpBaud = System.Convert.ToInt32(@global.zCheckRead("DNP Baud"));
			lxScada.dnpClock = System.Convert.ToBoolean(@global.zCheckRead("DNP Clock"));

			lxScada.urbeActive = System.Convert.ToBoolean(@global.zCheckRead("Unsol OK"));
			lxScada.urbeAddr = System.Convert.ToInt32(@global.zCheckRead("Unsol Addr"));
			lxScada.urbeMinEv = System.Convert.ToInt32(@global.zCheckRead("Min Events"));
			lxScada.urbeNotify = System.Convert.ToInt32(@global.zCheckRead("Notify Dly"));
			lxScada.urbeRetry = System.Convert.ToInt32(@global.zCheckRead("Retry Dly"));
			lxScada.rbeBIclass = System.Convert.ToInt32(@global.zCheckRead("BI Class"));
			lxScada.rbeAIclass = System.Convert.ToInt32(@global.zCheckRead("AI Class"));

			lxDeadband[0] = System.Convert.ToDouble(@global.zCheckRead("DB Voltage"));
			lxDeadband[1] = System.Convert.ToDouble(@global.zCheckRead("DB V-Cor"));
			lxDeadband[2] = System.Convert.ToDouble(@global.zCheckRead("DB Current"));
			lxDeadband[3] = System.Convert.ToDouble(@global.zCheckRead("DB kW"));
			lxDeadband[4] = System.Convert.ToDouble(@global.zCheckRead("DB kVAr"));
			lxDeadband[5] = System.Convert.ToDouble(@global.zCheckRead("DB kVA"));
			lxDeadband[6] = System.Convert.ToDouble(@global.zCheckRead("DB PF%"));
			lxDeadband[7] = System.Convert.ToDouble(@global.zCheckRead("DB Phase"));
			lxDeadband[8] = System.Convert.ToDouble(@global.zCheckRead("DB Y-Center"));
			lxDeadband[9] = System.Convert.ToDouble(@global.zCheckRead("DB Freq"));
			lxDeadband[FUSE] = System.Convert.ToDouble(@global.zCheckRead("DB Ambient"));
			lxDeadband[MAX_DNP_BINARY_1] = System.Convert.ToDouble(@global.zCheckRead("DB Indoor"));
			lxDeadband[MAX_DNP_BINARY] = System.Convert.ToDouble(@global.zCheckRead("DB Ops"));
			lxDeadband[13] = System.Convert.ToDouble(@global.zCheckRead("DB OpDly Tm"));
			lxDeadband[14] = System.Convert.ToDouble(@global.zCheckRead("DB A-Osc Tm"));
			lxDeadband[15] = System.Convert.ToDouble(@global.zCheckRead("DB CapDs Tm"));
			lxDeadband[16] = System.Convert.ToDouble(@global.zCheckRead("DB F/W Ver"));
			lxDeadband[17] = System.Convert.ToDouble(@global.zCheckRead("DB Va"));
			lxDeadband[18] = System.Convert.ToDouble(@global.zCheckRead("DB Vb"));
			lxDeadband[19] = System.Convert.ToDouble(@global.zCheckRead("DB Vc"));
			lxDeadband[20] = System.Convert.ToDouble(@global.zCheckRead("DB Ia"));
			lxDeadband[21] = System.Convert.ToDouble(@global.zCheckRead("DB Ib"));
			lxDeadband[22] = System.Convert.ToDouble(@global.zCheckRead("DB Ic"));
			lxDeadband[23] = System.Convert.ToDouble(@global.zCheckRead("DB In"));
			lxDeadband[24] = System.Convert.ToDouble(@global.zCheckRead("DB PFa"));
			lxDeadband[25] = System.Convert.ToDouble(@global.zCheckRead("DB PFb"));
			lxDeadband[MAX_DNP_ANALOG_1] = System.Convert.ToDouble(@global.zCheckRead("DB PFc"));

			// Map slots are read back under the same lzDec-based labels that zSaveDNP writes.
			for (int i = 0; i < 27; i++)
				lxAnalog[i] = System.Convert.ToInt32(@global.zCheckRead("Anlg Map " + @global.lzDec(i)));

			for (int i = 0; i < MAX_DNP_BINARY; i++)
				lxBinary[i] = System.Convert.ToInt32(@global.zCheckRead("Bnry Map " + @global.lzDec(i)));
		}

		/// <summary>
		/// Finds each selected not-assigned name's point index k by comparing names. It then puts k
		/// into the lowest slot holding -1 or 255. When no slot is free, that point is not added.
		/// Example: {4, 2, -1, ...} plus point 7 gives {4, 2, 7, -1, ...}.
		/// </summary>
		private void butAnalogAdd_Click(object sender, System.EventArgs e)
        {
			for (int i = 0; i < lstAnalogNA.SelectedIndices.Count; i++)
			{
				int j = lstAnalogNA.SelectedIndices[i];
				for (int k = 0; k <= max_dnp_analog; k++)
				{
					if (lstAnalogNA.Items[j].ToString() == DNP_ANALOG[k])
					{
						for (int w = 0; w <= max_dnp_analog; w++)
						{
							if ((lxAnalog[w] == -1) || (lxAnalog[w] == 255))
							{
								lxAnalog[w] = k;
								break;
							}
						}
						break;
					}
				}
			}
			zShowAnalogMap(-1);
		}

		/// <summary>
		/// First marks each selected slot -1, using the list row as the slot index. Then closes
		/// every gap so the mapped points stay together from slot 0.
		/// </summary>
		private void butAnalogRemove_Click(object sender, System.EventArgs e)
        {
			bool missing;
			for (int i = 0; i < lstAnalogMap.SelectedIndices.Count; i++)
			{
				int j = lstAnalogMap.SelectedIndices[i];
				for (int k = 0; k <= max_dnp_analog; k++)
				{
					// Substring(4) drops the "NN  " slot prefix so the name can be matched. A row
					// whose name matches no point is left mapped.
					if (lstAnalogMap.Items[j].ToString().Substring(4) == DNP_ANALOG[k])
					{
						lxAnalog[j] = -1;
						break;
					}
				}
			}
			missing = true;
			while (missing)
			{
				bool found = false;
				missing = false;
				int gap;
				// Scans downward from the last slot. found turns true at any slot that isn't -1,
				// and a -1 seen after that is a gap with a mapped entry above it.
				for (gap = max_dnp_analog; gap >= 0; gap--)
				{
					if (lxAnalog[gap] != -1)
						found = true;
					else
					{
						if (found && (lxAnalog[gap] == -1))
						{
							missing = true;
							break;
						}
					}
				}
				if (missing)
				{
					// Moves the slots above the gap down by one and stops once a -1 has been
					// copied in. If the shift reaches the top, the last slot is set to -1.
					// Example: {5, -1, 8, -1} gives {5, 8, -1, -1} in one pass. The outer loop
					// repeats until no gap is left.
					for (int i = gap; i < max_dnp_analog; i++)
					{
						lxAnalog[i] = lxAnalog[i + 1];
						if (i == (max_dnp_analog - 1))
							lxAnalog[max_dnp_analog] = -1;
						if (lxAnalog[i] == -1)
							break;
					}
				}
			}
			zShowAnalogMap(-1);

		}

		/// <summary>
		/// Acts only when exactly one row is selected. Swaps that slot with the one above and keeps
		/// the moved entry selected.
		/// </summary>
		private void butAnalogUp_Click(object sender, System.EventArgs e)
        {
			if (lstAnalogMap.SelectedIndices.Count == 1)
			{
				int i = lstAnalogMap.SelectedIndices[0];
				if (i > 0)
				{
					int x = lxAnalog[i - 1];
					lxAnalog[i - 1] = lxAnalog[i];
					lxAnalog[i] = x;
					zShowAnalogMap(i - 1);
				}
			}
		}

		/// <summary>
		/// The next slot must hold a valid point index, so an entry can't be moved past the end of
		/// the list into a free slot.
		/// </summary>
		private void butAnalogDown_Click(object sender, System.EventArgs e)
        {
			if (lstAnalogMap.SelectedIndices.Count == 1)
			{
				int i = lstAnalogMap.SelectedIndices[0];
				if ((i < max_dnp_analog) && (lxAnalog[i + 1] >= 0) && (lxAnalog[i + 1] <= max_dnp_analog))
				{
					int x = lxAnalog[i + 1];
					lxAnalog[i + 1] = lxAnalog[i];
					lxAnalog[i] = x;
					zShowAnalogMap(i + 1);
				}
			}
		}

		/// <summary>
		/// Binary counterpart of butAnalogAdd_Click, filling the lowest slot of lxBinary that holds
		/// -1 or 255.
		/// </summary>
		private void butBinaryAdd_Click(object sender, System.EventArgs e)
        {
			for (int i = 0; i < lstBinaryNA.SelectedIndices.Count; i++)
			{
				int j = lstBinaryNA.SelectedIndices[i];
				for (int k = 0; k <= max_dnp_binary; k++)
				{
					if (lstBinaryNA.Items[j].ToString() == DNP_BINARY[k])
					{
						for (int w = 0; w <= max_dnp_binary; w++)
						{
							if ((lxBinary[w] == -1) || (lxBinary[w] == 255))
							{
								lxBinary[w] = k;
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
		/// Binary counterpart of butAnalogRemove_Click: clears the selected slots, then shifts
		/// later entries down until no -1 sits below a mapped slot.
		/// </summary>
		private void butBinaryRemove_Click(object sender, System.EventArgs e)
        {
			bool missing;
			for (int i = 0; i < lstBinaryMap.SelectedIndices.Count; i++)
			{
				int j = lstBinaryMap.SelectedIndices[i];
				for (int k = 0; k <= max_dnp_binary; k++)
				{
					if (lstBinaryMap.Items[j].ToString().Substring(4) == DNP_BINARY[k])
					{
						lxBinary[j] = -1;
						break;
					}
				}
			}
			missing = true;
			while (missing)
			{
				bool found = false;
				missing = false;
				int gap;
				for (gap = max_dnp_binary; gap >= 0; gap--)
				{
					if (lxBinary[gap] != -1)
						found = true;
					else
					{
						if (found && (lxBinary[gap] == -1))
						{
							missing = true;
							break;
						}
					}
				}
				if (missing)
				{
					for (int i = gap; i < max_dnp_binary; i++)
					{
						lxBinary[i] = lxBinary[i + 1];
						if (i == (max_dnp_binary - 1))
							lxBinary[max_dnp_binary] = -1;
						if (lxBinary[i] == -1)
							break;
					}
				}
			}
			zShowBinaryMap(-1);

		}

		/// <summary>
		/// Binary counterpart of butAnalogUp_Click.
		/// </summary>
		private void butBinaryUp_Click(object sender, System.EventArgs e)
        {
			if (lstBinaryMap.SelectedIndices.Count == 1)
			{
				int i = lstBinaryMap.SelectedIndices[0];
				if (i > 0)
				{
					int x = lxBinary[i - 1];
					lxBinary[i - 1] = lxBinary[i];
					lxBinary[i] = x;
					zShowBinaryMap(i - 1);
				}
			}
		}

		/// <summary>
		/// Binary counterpart of butAnalogDown_Click, with the same check that the next slot holds
		/// a valid point.
		/// </summary>
		private void butBinaryDown_Click(object sender, System.EventArgs e)
        {
			if (lstBinaryMap.SelectedIndices.Count == 1)
			{
				int i = lstBinaryMap.SelectedIndices[0];
				if ((i < max_dnp_binary) && (lxBinary[i + 1] >= 0) && (lxBinary[i + 1] <= max_dnp_binary))
				{
					int x = lxBinary[i + 1];
					lxBinary[i + 1] = lxBinary[i];
					lxBinary[i] = x;
					zShowBinaryMap(i + 1);
				}
			}
		}

        /// <summary>
        /// Always redraws the timing controls. When timingUpdated is set, it clears the flag, marks
        /// timing and holidays as modified, and copies the controls back into the data. Running
        /// after zShowTimingValues means it copies what the controls now hold.
        /// </summary>
        private void zTimingLoad()
        {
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

        /// <summary>
        /// Fallback controls show only when fallbackOK is true. The relay group is hidden when
        /// vt2This is true, and the temperature group is hidden when dt1This is true.
        /// </summary>
        private void zShowTimingValues()
        {
			bool have_fallback = fallbackOK();
			lblFallback.Visible = have_fallback;
			lblFB_Min.Visible = have_fallback;
			lblDelay.Visible = have_fallback;
			nudFallback.Visible = have_fallback;

			if (!vt2This())
				gbxRelay.Visible = true;
			else
				gbxRelay.Visible = false;
			if (dt1This())
				gbxTemp.Visible = false;
			else
				gbxTemp.Visible = true;
			zCheckBS(ref nudCloseConst, lxTiming.dlyClose, "Timing", "Close after", "120 Sec", 120);
			zCheckBS(ref nudCloseMult, lxTiming.dlyCloseMult, "Timing", "Close minus", "15 Sec/Volt", 15);
			zCheckBS(ref nudOpenConst, lxTiming.dlyOpen, "Timing", "Close after", "120 Sec", 120);
			zCheckBS(ref nudOpenMult, lxTiming.dlyOpenMult, "Timing", "Close minus", "15 Sec/Volt", 15);
			zCheckBS(ref nudRelayVolt, lxTiming.dlyTripVolt, "Timing", "Voltage Fast Trip", "0.5 Sec", 0.5);
			zCheckBS(ref nudRelayFreq, lxTiming.dlyTripFreq, "Timing", "Frequency Fast Trip", "0.2 Sec", 0.2);
			// swOperate 2 selects the solenoid button and 7 selects the motorized one. Any other
			// value selects Other and goes into nudOther. zCarbonTimingValues maps back the same
			// way, so an Other value of exactly 2 or 7 comes back as solenoid or motorized.
			int i = lxTiming.swOperate;
			switch (i)
			{
				case 2:
					rbSolenoid.Checked = true;
					break;
				case 7:
					rbMotorized.Checked = true;
					break;
				default:
					rbOther.Checked = true;
					zCheckBS(ref nudOther, i, "Timing", "Switch Duration", "7 Sec", 7);
					break;
			}
			if (lxTiming.disChargeInhib)
				rb10Min.Checked = true;
			else
				rb5Min.Checked = true;
			chkAntiOsc.Checked = lxTiming.antiOscInhib;
			// antiOscTime is kept in seconds and shown in whole minutes using integer division:
			// 300 gives "5 Minutes" and 90 gives "1 Minutes".
			cboBetweenOp.Text = System.Convert.ToString(lxTiming.antiOscTime / 60) + " Minutes";
			cboConsecutiveOp.Text = System.Convert.ToString(lxTiming.antiOscMax) + " Times";
			chkRemote.Checked = lxTiming.returnToAuto;
			zCheckBS(ref nudTemp, lxTiming.tempLag, "Timing", "Temperature Lag", "60 Min", 60);

			// When fallback isn't allowed, the control is zeroed, so zCarbonTimingValues then
			// stores 0 in fallBack.
			if (fallbackOK())
				zCheckBS(ref nudFallback, lxTiming.fallBack, "Timing", "Fallback to Auto", "0 Min", 0);
            else
            {
				nudFallback.Value = 0;
			}
		}

        /// <summary>
        /// Reverse of zShowTimingValues: copies each timing control back into lxTiming, converting
        /// decimals to int or double.
        /// </summary>
        private void zCarbonTimingValues()
        {

			lxTiming.dlyClose = System.Convert.ToInt32(nudCloseConst.Value);
			lxTiming.dlyCloseMult = System.Convert.ToInt32(nudCloseMult.Value);
			lxTiming.dlyOpen = System.Convert.ToInt32(nudOpenConst.Value);
			lxTiming.dlyOpenMult = System.Convert.ToInt32(nudOpenMult.Value);
			if (rbSolenoid.Checked)
				lxTiming.swOperate = 2;
			else if (rbMotorized.Checked)
				lxTiming.swOperate = 7;
			else
				lxTiming.swOperate = System.Convert.ToInt32(nudOther.Value);
			lxTiming.disChargeInhib = rb10Min.Checked;
			lxTiming.antiOscInhib = chkAntiOsc.Checked;
			// The first two characters of the combo text hold the number, and Convert.ToInt32
			// allows the trailing space. "5 Minutes" gives "5 " and then 300 seconds, and "10
			// Minutes" gives 600. Text shorter than two characters makes Substring throw.
			lxTiming.antiOscTime = System.Convert.ToInt32(cboBetweenOp.Text.Substring(0, 2)) * 60;
			lxTiming.antiOscMax = System.Convert.ToInt32(cboConsecutiveOp.Text.Substring(0, 2));
			lxTiming.returnToAuto = chkRemote.Checked;
			lxTiming.dlyTripVolt = System.Convert.ToDouble(nudRelayVolt.Value);
			lxTiming.dlyTripFreq = System.Convert.ToDouble(nudRelayFreq.Value);
			lxTiming.tempLag = System.Convert.ToInt32(nudTemp.Value);
			lxTiming.fallBack = System.Convert.ToInt32(nudFallback.Value);
		}

		/// <summary>
		/// Each timing handler sets timingModified to started, so changes raised while started is
		/// false leave the flag false, and can clear it.
		/// </summary>
		private void nudCloseConst_ValueChanged(object sender, System.EventArgs e)
        {
            timingModified = started;
		}

		private void nudCloseMult_ValueChanged(object sender, System.EventArgs e)
        {
            timingModified = started;
		}

		private void nudOpenConst_ValueChanged(object sender, System.EventArgs e)
        {
            timingModified = started;
		}

		private void nudOpenMult_ValueChanged(object sender, System.EventArgs e)
        {
            timingModified = started;
		}

		private void nudRelayVolt_ValueChanged(object sender, System.EventArgs e)
        {
            timingModified = started;
		}

		private void nudRelayFreq_ValueChanged(object sender, System.EventArgs e)
        {
            timingModified = started;
		}

		private void nudOther_ValueChanged(object sender, System.EventArgs e)
        {
            timingModified = started;
		}

		private void nudTemp_ValueChanged(object sender, System.EventArgs e)
        {
            timingModified = started;
		}

		private void rbSolenoid_CheckedChanged(object sender, System.EventArgs e)
        {
            timingModified = started;
		}

		private void rbMotorized_CheckedChanged(object sender, System.EventArgs e)
        {
            timingModified = started;
		}

		private void rbOther_CheckedChanged(object sender, System.EventArgs e)
        {
            timingModified = started;
		}

		private void rb5Min_CheckedChanged(object sender, System.EventArgs e)
        {
            timingModified = started;
		}

		private void rb10Min_CheckedChanged(object sender, System.EventArgs e)
        {
            timingModified = started;
		}

		/// <summary>
		/// Also enables the anti-oscillation combos and their labels only while the box is checked.
		/// </summary>
		private void chkAntiOsc_CheckedChanged(object sender, System.EventArgs e)
        {
            timingModified = started;
			cboBetweenOp.Enabled = chkAntiOsc.Checked;
			cboConsecutiveOp.Enabled = chkAntiOsc.Checked;
			lblBetweenOp.Enabled = chkAntiOsc.Checked;
			lblConsecutiveOp.Enabled = chkAntiOsc.Checked;
		}

		private void cboBetweenOp_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            timingModified = started;
		}

		private void cboConsecutiveOp_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            timingModified = started;
		}

		private void chkRemote_CheckedChanged(object sender, System.EventArgs e)
        {
            timingModified = started;
		}

		private void nudFallback_ValueChanged(object sender, System.EventArgs e)
        {
            timingModified = started;
		}

        /// <summary>
        /// Shows the wizard page values.
        /// </summary>
        private void zWizardLoad()
        {
            zShowWizardValues();
        }
    }
}
