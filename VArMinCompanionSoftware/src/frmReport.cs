/*
 * Lets the user pick a stored unit, lists that unit's downloaded trend dates as check boxes, and
 * writes the checked days to an Excel workbook built with ClosedXML. Choosing a unit in the combo
 * refills dateList, dateID and clbDates together, so one row index means the same day in all
 * three. Generate Report first checks that the saved report folder exists and that something is
 * checked. It then calls zWriteReport, which fetches each day's records through dBase into
 * communicate.trend and returns the saved path, and finally offers to open the file. Set Report
 * Folder stores the folder in the application settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;
using log4net;

namespace VAr_Min_Companion_Software
{
	/// <summary>
	/// Generate Report (Trending): writes the downloaded trend records of a chosen unit and days
	/// to an .xlsx in the report folder (Settings.xlFolder), one worksheet per day.
	/// </summary>
	public class frmReport : System.Windows.Forms.Form
	{
		private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.ComboBox cboVArMin;
		private System.Windows.Forms.GroupBox gbxDates;
		private System.Windows.Forms.CheckedListBox clbDates;
		private System.Windows.Forms.Button butFolder;
		private System.Windows.Forms.Label lblFolder;
		private System.Windows.Forms.Button butReport;
		private System.Windows.Forms.Button butExit;

		/// <summary>
		/// Trend dates of the chosen unit and their Dates.ID, in the order of clbDates.
		/// </summary>
		private DateTime[] dateList = new DateTime[4000];
		/// <summary>
		/// Filled through ref by dBase.dbGetTrendDates; only the first dateCount entries belong to
		/// the current unit.
		/// </summary>
		private int[] dateID = new int[4000];
		private int dateCount = 0;

		public frmReport()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblUnit = new System.Windows.Forms.Label();
			this.cboVArMin = new System.Windows.Forms.ComboBox();
			this.gbxDates = new System.Windows.Forms.GroupBox();
			this.clbDates = new System.Windows.Forms.CheckedListBox();
			this.butFolder = new System.Windows.Forms.Button();
			this.lblFolder = new System.Windows.Forms.Label();
			this.butReport = new System.Windows.Forms.Button();
			this.butExit = new System.Windows.Forms.Button();
			this.gbxDates.SuspendLayout();
			this.SuspendLayout();
			//
			// lblUnit
			//
			this.lblUnit.Location = new System.Drawing.Point(12, 15);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(40, 21);
			this.lblUnit.Text = "Unit";
			this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// cboVArMin
			//
			this.cboVArMin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboVArMin.Location = new System.Drawing.Point(56, 15);
			this.cboVArMin.Name = "cboVArMin";
			this.cboVArMin.Size = new System.Drawing.Size(230, 21);
			this.cboVArMin.TabIndex = 0;
			this.cboVArMin.SelectedIndexChanged += new System.EventHandler(this.cboVArMin_SelectedIndexChanged);
			//
			// gbxDates
			//
			this.gbxDates.Controls.Add(this.clbDates);
			this.gbxDates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.gbxDates.ForeColor = System.Drawing.Color.DarkRed;
			this.gbxDates.Location = new System.Drawing.Point(12, 48);
			this.gbxDates.Name = "gbxDates";
			this.gbxDates.Size = new System.Drawing.Size(274, 360);
			this.gbxDates.TabStop = false;
			this.gbxDates.Text = "Downloaded Trend Dates";
			//
			// clbDates
			//
			this.clbDates.CheckOnClick = true;
			this.clbDates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
			this.clbDates.ForeColor = System.Drawing.SystemColors.ControlText;
			this.clbDates.Location = new System.Drawing.Point(12, 20);
			this.clbDates.Name = "clbDates";
			this.clbDates.Size = new System.Drawing.Size(250, 328);
			this.clbDates.TabIndex = 1;
			//
			// butFolder
			//
			this.butFolder.Location = new System.Drawing.Point(300, 15);
			this.butFolder.Name = "butFolder";
			this.butFolder.Size = new System.Drawing.Size(150, 27);
			this.butFolder.TabIndex = 2;
			this.butFolder.Text = "Set Report Folder";
			this.butFolder.UseVisualStyleBackColor = true;
			this.butFolder.Click += new System.EventHandler(this.butFolder_Click);
			//
			// lblFolder
			//
			this.lblFolder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblFolder.Location = new System.Drawing.Point(300, 48);
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new System.Drawing.Size(150, 60);
			//
			// butReport
			//
			this.butReport.Location = new System.Drawing.Point(300, 120);
			this.butReport.Name = "butReport";
			this.butReport.Size = new System.Drawing.Size(150, 27);
			this.butReport.TabIndex = 3;
			this.butReport.Text = "Generate Report";
			this.butReport.UseVisualStyleBackColor = true;
			this.butReport.Click += new System.EventHandler(this.butReport_Click);
			//
			// butExit
			//
			this.butExit.Location = new System.Drawing.Point(300, 381);
			this.butExit.Name = "butExit";
			this.butExit.Size = new System.Drawing.Size(150, 27);
			this.butExit.TabIndex = 4;
			this.butExit.Text = "Exit";
			this.butExit.UseVisualStyleBackColor = true;
			this.butExit.Click += new System.EventHandler(this.butExit_Click);
			//
			// frmReport
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(462, 420);
			this.Controls.Add(this.butExit);
			this.Controls.Add(this.butReport);
			this.Controls.Add(this.lblFolder);
			this.Controls.Add(this.butFolder);
			this.Controls.Add(this.gbxDates);
			this.Controls.Add(this.cboVArMin);
			this.Controls.Add(this.lblUnit);
			this.Name = "frmReport";
			this.Text = "Trending Report";
			this.Load += new System.EventHandler(this.frmReport_Load);
			this.gbxDates.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void frmReport_Load(object sender, EventArgs e)
		{
			lblFolder.Text = Properties.Settings.Default.xlFolder;
			// When a unit gets selected, setting SelectedIndex inside zFillCombo raises
			// SelectedIndexChanged, which also fills the date list.
			zFillCombo();
		}

		/// <summary>
		/// Lists the stored units; the connected unit is chosen when it is stored, else the first.
		/// </summary>
		private void zFillCombo()
		{
			// Stays -1 when no unit is stored, which leaves the combo and the date list empty.
			int id = -1;

			cboVArMin.Items.Clear();
			// Refills dBase.varmin and dBase.varminCount; combo row i is dBase.varmin[i], and the
			// rest of the form relies on that.
			dBase.dbGetVArMins(1);
			for (int i = 0; i < dBase.varminCount; i++)
			{
				cboVArMin.Items.Add("ID: " + dBase.varmin[i].unit_id.ToString() + " - " + dBase.varmin[i].location);
				// Matches on unit_id, not on the database id; if several units share a unit_id,
				// the last one wins.
				if (Convert.ToInt32(global.vxID.id) == dBase.varmin[i].unit_id)
					id = i;
			}
			// For example, with three units stored and none matching the connected unit, the first
			// row is chosen.
			if (id < 0 && dBase.varminCount > 0)
				id = 0;
			cboVArMin.SelectedIndex = id;
		}

		private void cboVArMin_SelectedIndexChanged(object sender, EventArgs e)
		{
			zFillDates();
		}

		/// <summary>
		/// Lists the chosen unit's downloaded trend dates, none checked.
		/// </summary>
		private void zFillDates()
		{
			clbDates.Items.Clear();
			dateCount = 0;
			if (cboVArMin.SelectedIndex < 0)
				return;
			// Asks for every date from 1 Jan 2000 through the last representable day. Row i of
			// clbDates is dateList[i] and dateID[i].
			dateCount = dBase.dbGetTrendDates(dBase.varmin[cboVArMin.SelectedIndex].id, new DateTime(2000, 1, 1), DateTime.MaxValue.Date, ref dateList, ref dateID);
			for (int i = 0; i < dateCount; i++)
				clbDates.Items.Add(dateList[i].ToString("yyyy-MM-dd"));
		}

		/// <summary>
		/// Writes the checked days of the chosen unit to
		/// &lt;xlFolder&gt;\trend_report_ID_&lt;id&gt;_&lt;yyyyMMdd&gt;_&lt;HHmmss&gt;.xlsx and returns the path.
		/// </summary>
		internal string zWriteReport()
		{
			// butReport_Click has already rejected a SelectedIndex of -1, so index is a valid row
			// here.
			int index = cboVArMin.SelectedIndex;
			int varmin_id = dBase.varmin[index].id;
			global.hElectrical electrical = new global.hElectrical();
			dBase.dbGetElectrical(varmin_id, ref electrical);

			string filePath = $"{Properties.Settings.Default.xlFolder}\\trend_report_ID_{dBase.varmin[index].unit_id.ToString()}_{DateTime.Now.ToString("yyyyMMdd")}_{DateTime.Now.ToString("HHmmss")}.xlsx";
			// headers, colWidths and each data row below must keep the same 14 columns in the same
			// order.
			var headers = new[] { "Time", "kV", "Voltage", "Current", "kW", "kVAr", "kVA", "PF %", "Lead/Lag", "Temp", "Closed", "Manual", "Remote", "Lockout" };
			var colWidths = new[] { 8, 8, 9, 9, 9, 9, 9, 8, 9, 7, 8, 8, 8, 8 };

			using (var workbook = new XLWorkbook())
			{
				// These are clbDates row numbers, so they index dateList and dateID directly.
				foreach (int i in clbDates.CheckedIndices)
				{
					var ws = workbook.Worksheets.Add(dateList[i].ToString("yyyy-MM-dd"));

					ws.Cell(1, 1).Value = "VAr-Min ID:"; ws.Cell(1, 1).Style.Font.SetBold();
					ws.Cell(1, 2).Value = dBase.varmin[index].unit_id;
					ws.Cell(2, 1).Value = "VAr-Min SN:"; ws.Cell(2, 1).Style.Font.SetBold();
					ws.Cell(2, 2).Value = dBase.varmin[index].serial;
					ws.Cell(3, 1).Value = "Location:"; ws.Cell(3, 1).Style.Font.SetBold();
					ws.Cell(3, 2).Value = dBase.varmin[index].location;
					ws.Cell(4, 1).Value = "Trend Date:"; ws.Cell(4, 1).Style.Font.SetBold();
					ws.Cell(4, 2).Value = dateList[i].ToString("MM/dd/yyyy");
					ws.Cell(5, 1).Value = "Report Made:"; ws.Cell(5, 1).Style.Font.SetBold();
					ws.Cell(5, 2).Value = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");

					// The records are left in communicate.trend and must be read before the next
					// fetch overwrites them.
					int count = dBase.dbGetTrendRecords(varmin_id, dateID[i], electrical.primary);
					var data = new List<string[]>();
					for (int r = 0; r < count; r++)
					{
						communicate.Trend t = communicate.trend[r];
						// The time comes from the row position in 15-minute steps: row 0 is 00:00
						// and row 5 is 01:15.
						data.Add(new[] {
							TimeSpan.FromMinutes(r * 15).ToString(@"hh\:mm"),
							t.kV.ToString("0.000"), t.voltage.ToString("0.0"), t.current.ToString("0.0"),
							t.kW.ToString("0.0"), t.kVAr.ToString("0.0"), t.kVA.ToString("0.0"), t.pf0.ToString("0.0"),
							t.lead ? "Lead" : "Lag", t.temp.ToString(),
							t.status ? "Yes" : "No", t.manual ? "Yes" : "No", t.remote ? "Yes" : "No", t.lockout ? "Yes" : "No" });
					}
					// The table starts at row 7, one blank row below the five-line unit header.
					ExcelFileHelpers.AddSection(ws, 7, 1, "Trend " + dateList[i].ToString("yyyyMMdd"), headers, colWidths, data);
				}
				workbook.SaveAs(filePath);
			}
			// The doubled braces print literal braces around the path, as in the other log lines.
			log.Info($"Trending report stored in:{{{filePath}}}");
			return filePath;
		}

		private void butFolder_Click(object sender, EventArgs e)
		{
			log.Info("In Generate Report user selected:{" + butFolder.Text + "}");
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				dlg.Description = "Report Folder";
				// Preselects the saved folder only if it still exists on disk.
				if (Directory.Exists(Properties.Settings.Default.xlFolder))
					dlg.SelectedPath = Properties.Settings.Default.xlFolder;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					Properties.Settings.Default.xlFolder = dlg.SelectedPath;
					// Persists the folder across runs; report writing reads this setting, not
					// lblFolder.
					Properties.Settings.Default.Save();
					lblFolder.Text = dlg.SelectedPath;
				}
			}
		}

		private void butReport_Click(object sender, EventArgs e)
		{
			log.Info("In Generate Report user selected:{" + butReport.Text + "}");
			// Tests the folder on disk, so a saved folder that has since been removed also stops
			// the report.
			if (!Directory.Exists(Properties.Settings.Default.xlFolder))
			{
				string lMsg = "Folder path not set yet.\n Select \"Set Report Folder\" to set.";
				log.Warn($"In Generate Report told user:{{{lMsg}}}");
				MessageBox.Show(lMsg, "File Save Error");
				return;
			}
			// These guards give zWriteReport a valid unit and at least one worksheet to save.
			if (cboVArMin.SelectedIndex < 0 || clbDates.CheckedIndices.Count == 0)
			{
				string lMsg = "No trend dates selected";
				log.Warn($"In Generate Report told user:{{{lMsg}}}");
				MessageBox.Show(lMsg, "File Save Error");
				return;
			}
			try
			{
				string filePath = zWriteReport();
				if (MessageBox.Show("Trending report stored in " + filePath + "\n\nOpen in Excel?", "Trending Report", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					try
					{
						// Opens the file with whatever program is associated with .xlsx; a failure
						// here is only logged.
						System.Diagnostics.Process.Start(filePath);
					}
					catch
					{
						log.Error($"Failed to open file:{{{filePath}}}");
					}
				}
			}
			catch (Exception le)
			{
				// Any failure while building or saving the workbook ends here, and only the
				// exception message is logged.
				MessageBox.Show("Failed to write trending report file", "File Save Error");
				log.Error("Failed to write trending report file, Failed in: " + le.Message);
			}
		}

		private void butExit_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
