using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;
using VAr_Min_Companion_Software.Infrastructure;

namespace VAr_Min_Companion_Software
{
	/// <summary>
	/// Displays voltage and current harmonic readings in a table and bar charts.
	/// </summary>
	public partial class frmHarmonics : System.Windows.Forms.Form, VAr_Min_Companion_Software.Infrastructure.IDpiAwareLayout
	{
		private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private int harmonicReadingCount;

		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.IContainer components = null;

	
		private C1.Win.C1Chart.C1Chart barVoltage;
		private C1.Win.C1Chart.C1Chart barCurrent;
		private C1.Win.C1FlexGrid.C1FlexGrid flxHarmonics;
		/// <summary>
		/// Index 0 to 6 holds the odd harmonics 3rd to 15th in order, and index 7 holds THD, as
		/// percentages.
		/// </summary>
		private double[] yv = new double[8]; //Updated voltage harmonic array
		private double[] yi = new double[8]; //Updated current harmonic array

		private double[] yvPrev = new double[8]; //Previous updated voltage harmonic array
		private double[] yiPrev = new double[8]; //Previous updated current harmonic array
		private System.Windows.Forms.Button butRead;
		private System.Windows.Forms.Button butExit;

		public frmHarmonics()
		{
			//
			// Required for Windows Form Designer support
			//
			harmonicReadingCount = 0;
			InitializeComponent();
			// Scaling is set after InitializeComponent, and PerformAutoScale then applies the 96
			// DPI baseline at once.
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			try { this.PerformAutoScale(); log.Info("[DPI] frmHarmonics(): Initial PerformAutoScale at 96 DPI baseline"); } catch { }
			try
			{
				SubscribeDpiChanged();
			}
			catch (Exception ex) { log.Warn("[DPI] frmHarmonics(): DpiChanged subscription failed: " + ex.Message); }
			// Connect DpiService for global diagnostics and tidy-up
			try { DpiService.ConfigureDpi(this, log); log.Info("[DPI] frmHarmonics(): DpiService.ConfigureDpi() hooked"); } catch { }
		
		}

		// A method of its own, so that where the runtime has no Form.DpiChanged only this call
		// fails and the form still opens.
		private void SubscribeDpiChanged()
		{
			// The log call has its own try, so a logging error still lets the layout be
			// reapplied.
			DpiChanged += (s, e) => { try { log.Info($"[DPI] frmHarmonics_DpiChanged: old={e.DeviceDpiOld}, new={e.DeviceDpiNew}"); } catch { } ApplyDpiAwareLayout(); };
		}

		private void butRead_Click(object sender, System.EventArgs e)
		{
			log.Info("In Harmonics user selected:{Read}");
			zRun();
		}
		/// <summary>
		/// Will combine the read methods to get voltage and current harmonic registers.
		/// Then will scale the raw harmonic readings to percent.
		/// </summary>
		private void zRun()
		{
			// Polling is held off for the reads, as the other users of the link do.
			bool voltageHarmonicReadOK = global.zHoldLink(() => communicate.zReadVoltageHarmonicRegs(false));
			bool currentHarmonicReadOK = global.zHoldLink(() => communicate.zReadCurrentHarmonicRegs(false));
			// If either read fails, nothing here changes, so the table and charts below redraw the
			// last good values, or zeros before any good read.
			if(voltageHarmonicReadOK & currentHarmonicReadOK)
			{ 
				// Only reads where both parts succeed are counted. The copy into yvPrev/yiPrev
				// starts from the second of these, so until then the previous arrays stay zero.
				harmonicReadingCount++;

                //measurements that update the displayed readings need to save the previous portion or all of the harmonic readings prior to collecting the updated readings
                if (harmonicReadingCount > 1)
                {	for(int i = 0; i < yv.Length; i++)
					{
						yvPrev[i] = yv[i];
						yiPrev[i] = yi[i];
					}
				}

				//now update the arrays with the raw harmonic readings
				for(int i = 0; i < 8; i++)
				{
					yv[i] = (double)communicate.voltageHarmonics[i];
					// Raw registers are hundredths of a percent, e.g. 345 becomes 3.45 %.
					yv[i] = yv[i] / 100.0;
					yi[i] = (double)communicate.currentHarmonics[i];
					yi[i] = yi[i] / 100.0;	
				}
				
			}	
			zSetTable();
			zSetVoltageChart();	
			zSetCurrentChart();
		}
		/// <summary>
		/// Will update the table that displays harmonics
		/// </summary>
		private void zSetTable()
		{
			
			// Row 1 is THD and rows 2 to 8 are 3rd to 15th. Column 1 is voltage and column 2 is
			// current.
			flxHarmonics[1, 1] = yv[7];//THD
			flxHarmonics[1, 2] = yi[7];//THD
			for (int col = 0; col < 7; col++)
			{
				flxHarmonics[col + 2, 1] = yv[col];//odd harmonics
				flxHarmonics[col + 2, 2] = yi[col];//odd harmonics
			}

			//update Modbus log
			string lbl0 = "Voltage Harmonics Read ";
			string lbl1 = "Current Harmonics Read ";
			for(int col = 0; col < 7; col++)
			{
				// This uses the row headings written in frmHarmonics_Load, so they must exist
				// before the first zRun.
				lbl0 =  lbl0 + flxHarmonics[col+2,0].ToString()+ ":{" + flxHarmonics[col+2,1].ToString() + "}";
				lbl1 =  lbl1 + flxHarmonics[col+2,0].ToString()+ ":{" + flxHarmonics[col+2,2].ToString() + "}";
				if (col < 6)//don't put a comma at the end of string
				{
					lbl0 += ",";
					lbl1 += ",";
				}
			}
			log.Info(lbl0);
			log.Info(lbl1);

			// Refresh layout for DPI changes
			ApplyDpiAwareLayout();
		}
		/// <summary>
		/// Will update the voltage harmonic barchart.
		/// </summary>
		private void zSetVoltageChart()
		{
			//load voltage harmonics into chart (only odd harmonics between 3 and 15) 

			double[] x = new double [16];
			double[] y = new double [16];
			int idx = 0;	//index into the harmonic array, advanced for each odd harmonic
			// Odd x values take the next array entry, e.g. 3→yv[0], 5→yv[1], 15→yv[6]. Even x
			// values and entries 0 to 2 keep y = 0.
			for (int col = 3; col < 16; col++)
			{
				x[col] = (col);
				if (col > 2 & col % 2 != 0) //If an odd Harmonic
				{
					y[col] = (yv[idx++]);
				}
			}
			
			// A range of 2 to 16 keeps the unused x = 0 entries out of view and frames bars 3 to
			// 15.
			barVoltage.ChartArea.AxisX.Min = 2; //3rdH
			barVoltage.ChartArea.AxisX.Max = 16; //15H odd harmonics
			barVoltage.ChartArea.AxisX.AutoMajor = false;
			barVoltage.ChartArea.AxisX.UnitMajor = 1; //1H
			barVoltage.ChartArea.AxisX.UnitMinor = 1;
			
			barVoltage.ChartGroups.Group0.ChartData.SeriesList.Clear();
			C1.Win.C1Chart.ChartDataSeries ss = barVoltage.ChartGroups.Group0.ChartData.SeriesList.AddNewSeries();
			ss.FillStyle.Color1 = Color.LightCoral;
			ss.X.CopyDataIn(x);
			ss.Y.CopyDataIn(y);			
		}
		/// <summary>
		/// Will update the current harmonic barchart.
		/// </summary>
		private void zSetCurrentChart()
		{//load current harmonics into chart (only odd harmonics between 3 and 15) 
			double[] x = new double[16];
			double[] y = new double[16];
			int idx = 0;    //index into the harmonic array, advanced for each odd harmonic
			for (int col = 3; col < 16; col++)
			{
				x[col] = (col);
				if (col > 2 & col % 2 != 0) //If an odd Harmonic
				{
					y[col] = (yi[idx++]);
				}
			}

			// The same range as the voltage chart, so both charts line up.
			barCurrent.ChartArea.AxisX.Min = 2; //3rd
			barCurrent.ChartArea.AxisX.Max = 16; //15th
			barCurrent.ChartArea.AxisX.AutoMajor = false;
			barCurrent.ChartArea.AxisX.UnitMajor = 1; //Harmonic
			barCurrent.ChartArea.AxisX.UnitMinor = 1;
			
			barCurrent.ChartGroups.Group0.ChartData.SeriesList.Clear();
			C1.Win.C1Chart.ChartDataSeries ss = barCurrent.ChartGroups.Group0.ChartData.SeriesList.AddNewSeries();
			ss.FillStyle.Color1 = Color.PowderBlue;
			ss.X.CopyDataIn(x);
			ss.Y.CopyDataIn(y);			
			
		}
        /// <summary>
        /// Sets the table headings and reads the harmonics.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void frmHarmonics_Load(object sender, System.EventArgs e)
		{
			flxHarmonics[0,1] = "Voltage %";
			flxHarmonics[0,2] = "Current %";
			flxHarmonics[1,0] = "THD";
			flxHarmonics[2,0] = "3rd";
			flxHarmonics[3,0] = "5th";
			flxHarmonics[4,0] = "7th";
			flxHarmonics[5,0] = "9th";
			flxHarmonics[6,0] = "11th";
			flxHarmonics[7,0] = "13th";
			flxHarmonics[8,0] = "15th";

			// The headings are set first because zRun logs them.
			zRun();
		}

		private void butExit_Click(object sender, System.EventArgs e)
		{
			log.Info("In Harmonics user selected:{Exit}");
			this.Close();
		}

		#region IDpiAwareLayout
		public void ApplyDpiAwareLayout()
		{
			// The font is assigned before autosizing so that cells are measured with the current
			// DPI font. Any error is swallowed, so layout never stops a reading from being shown.
			try
			{
				// Ensure the grid draws text with the form's current Dpi font
				flxHarmonics.Font = this.Font; // fonts are already DPI-scaled by .NET

				// Autosize the grid columns to fit new font
				flxHarmonics.AutoSizeCols();
				flxHarmonics.AutoSizeRows();

				// Fill remaining space in last column if needed
				flxHarmonics.ExtendLastCol = true;

				log.Info($"[DPI] ApplyDpiAwareLayout(frmHarmonics): grid autosized. DeviceDpi={DpiService.SafeDeviceDpi(this)}");
			}
			catch { }
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHarmonics));
            this.barVoltage = new C1.Win.C1Chart.C1Chart();
            this.barCurrent = new C1.Win.C1Chart.C1Chart();
            this.flxHarmonics = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.butRead = new System.Windows.Forms.Button();
            this.butExit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.barVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flxHarmonics)).BeginInit();
            this.SuspendLayout();
            // 
            // barVoltage
            // 
            this.barVoltage.Location = new System.Drawing.Point(208, 4);
            this.barVoltage.Name = "barVoltage";
            this.barVoltage.PropBag = resources.GetString("barVoltage.PropBag");
            this.barVoltage.Size = new System.Drawing.Size(470, 216);
            this.barVoltage.TabIndex = 0;
            // 
            // barCurrent
            // 
            this.barCurrent.Location = new System.Drawing.Point(208, 226);
            this.barCurrent.Name = "barCurrent";
            this.barCurrent.PropBag = resources.GetString("barCurrent.PropBag");
            this.barCurrent.Size = new System.Drawing.Size(470, 216);
            this.barCurrent.TabIndex = 1;
            // 
            // flxHarmonics
            // 
            this.flxHarmonics.ColumnInfo = resources.GetString("flxHarmonics.ColumnInfo");
            this.flxHarmonics.Location = new System.Drawing.Point(6, 4);
            this.flxHarmonics.Name = "flxHarmonics";
            this.flxHarmonics.Rows.Count = 9;
            this.flxHarmonics.Rows.DefaultSize = 19;
            this.flxHarmonics.Size = new System.Drawing.Size(195, 176);
            this.flxHarmonics.StyleInfo = resources.GetString("flxHarmonics.StyleInfo");
            this.flxHarmonics.TabIndex = 2;
            // 
            // butRead
            // 
            this.butRead.Location = new System.Drawing.Point(8, 195);
            this.butRead.Name = "butRead";
            this.butRead.Size = new System.Drawing.Size(112, 31);
            this.butRead.TabIndex = 3;
            this.butRead.Text = "Read";
            this.butRead.UseVisualStyleBackColor = true;
            this.butRead.Click += new System.EventHandler(this.butRead_Click);
            // 
            // butExit
            // 
            this.butExit.Location = new System.Drawing.Point(8, 232);
            this.butExit.Name = "butExit";
            this.butExit.Size = new System.Drawing.Size(112, 31);
            this.butExit.TabIndex = 4;
            this.butExit.Text = "Exit";
            this.butExit.UseVisualStyleBackColor = true;
            this.butExit.Click += new System.EventHandler(this.butExit_Click);
            // 
            // frmHarmonics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(690, 449);
            this.Controls.Add(this.butExit);
            this.Controls.Add(this.butRead);
            this.Controls.Add(this.flxHarmonics);
            this.Controls.Add(this.barCurrent);
            this.Controls.Add(this.barVoltage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHarmonics";
            this.Text = "Harmonics";
            this.Load += new System.EventHandler(this.frmHarmonics_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flxHarmonics)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}

}
