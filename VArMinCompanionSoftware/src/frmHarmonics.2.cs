/*
 * Reads the connected unit's voltage and current harmonic registers, scales them, and shows them
 * in a grid and in two bar charts. zRun does all the work, once when the form loads and again on
 * each Read click. It replaces yv and yi only when both reads succeed, then redraws the table and
 * both charts from whatever those arrays hold. Both arrays share one layout: indices 0 to 6 are
 * the odd harmonics 3rd through 15th, and index 7 is THD.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace VAr_Min_Companion_Software
{
    public partial class frmHarmonics : Form
    {
        #region Private Declarations
        private double[] yv = new double[8];
        private double[] yi = new double[8];
        /// <summary>
        /// Counts successful paired reads; the first success has no earlier reading to copy into
        /// the Prev arrays.
        /// </summary>
        private int harmonicReadingCount = 0;
        /// <summary>
        /// Copies of the readings from before the latest successful read, filled from the second
        /// success on.
        /// </summary>
        private double[] yvPrev = new double[8];
        private double[] yiPrev = new double[8];

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
        public frmHarmonics()
        {
            harmonicReadingCount = 0;
            InitializeComponent();
        }

        private void butRead_Click(object sender, EventArgs e)
        {
            log.Info("In Harmonics user selected:{Read}");
            zRun();
        }
        private void zRun()
        {
            bool b_volts = communicate.zReadVoltageHarmonicRegs(false);
            bool b_amps = communicate.zReadCurrentHarmonicRegs(false);
            // If either read fails, both arrays stay as they were, so the table and charts below
            // redraw the last good values, or zeros before any success.
            if (b_volts && b_amps)
            {
                harmonicReadingCount++;
                if (harmonicReadingCount > 1)
                {
                    for (int i = 0; i < yv.Length; i++)
                    {
                        yvPrev[i] = yv[i];
                        yiPrev[i] = yi[i];
                    }
                }
                for (int i = 0; i < 8; i++)
                {
                    yv[i] = communicate.voltageHarmonics[i];
                    // The raw register value is divided by 100 before it is shown in the %
                    // columns, so a raw 250 becomes 2.5.
                    yv[i] /= 100;
                    yi[i] = communicate.currentHarmonics[i];
                    yi[i] /= 100;
                }
            }
            zSetTable();
            zSetVoltageChart();
            zSetCurrentChart();
        }
        private void zSetTable()
        {
            // Index 7 is THD and goes in row 1; indices 0 to 6 fill rows 2 to 8, the 3rd to 15th
            // harmonic.
            flxHarmonics[1, 1] = yv[7];
            flxHarmonics[1, 2] = yi[7];
            for (int i = 0; i < 7; i++)
            {
                flxHarmonics[i + 2, 1] = yv[i];
                flxHarmonics[i + 2, 2] = yi[i];
            }

            string sv = "Voltage Harmonics Read ";
            string si = "Current Harmonics Read ";
            // Builds one log line per quantity from the row labels and cell values, such as
            // "3rd:{2.5},5th:{1.1},...", with a comma after each entry but the seventh; THD is not
            // logged.
            for (int i = 0; i < 7; i++)
            {
                sv += flxHarmonics[i + 2, 0].ToString() + ":{" + flxHarmonics[i + 2, 1].ToString() + "}";
                si += flxHarmonics[i + 2, 0].ToString() + ":{" + flxHarmonics[i + 2, 2].ToString() + "}";
                if (i < 6)
                {
                    sv += ",";
                    si += ",";
                }
            }
            log.Info( sv);
            log.Info( si);
        }

        private void zSetVoltageChart()
        {
            double[] t = new double[16];
            double[] y = new double[16];
            int j = 0;
            // Only odd x positions carry a value: i = 3 takes yv[0], 5 takes yv[1], up to 15
            // taking yv[6]. Even positions stay 0, and slots 0 to 2 keep x = 0, left of the axis
            // minimum of 2.
            for (int i = 3; i < 16; i++)
            {
                t[i] = i;
                if (i > 2 && (i % 2 != 0))
                    y[i] = yv[j++];
            }

            barVoltage.ChartArea.AxisX.Min = 2;
            barVoltage.ChartArea.AxisX.Max = 16;
            barVoltage.ChartArea.AxisX.AutoMajor = false;
            barVoltage.ChartArea.AxisX.UnitMajor = 1;
            barVoltage.ChartArea.AxisX.UnitMinor = 1;
            // Clearing before adding keeps one series per chart, so a repeat read replaces the
            // bars instead of stacking a new series.
            barVoltage.ChartGroups.Group0.ChartData.SeriesList.Clear();
            var series = barVoltage.ChartGroups.Group0.ChartData.SeriesList.AddNewSeries();
            series.FillStyle.Color1 = Color.LightCoral;
            series.X.CopyDataIn(t);
            series.Y.CopyDataIn(y);
        }
        private void zSetCurrentChart()
        {
            double[] t = new double[16];
            double[] y = new double[16];
            int j = 0;
            // Same odd-position mapping as the voltage chart, fed from yi.
            for (int i = 3; i < 16; i++)
            {
                t[i] = i;
                if (i > 2 && (i % 2 != 0))
                    y[i] = yi[j++];
            }

            barCurrent.ChartArea.AxisX.Min = 2;
            barCurrent.ChartArea.AxisX.Max = 16;
            barCurrent.ChartArea.AxisX.AutoMajor = false;
            barCurrent.ChartArea.AxisX.UnitMajor = 1;
            barCurrent.ChartArea.AxisX.UnitMinor = 1;
            barCurrent.ChartGroups.Group0.ChartData.SeriesList.Clear();
            var series = barCurrent.ChartGroups.Group0.ChartData.SeriesList.AddNewSeries();
            series.FillStyle.Color1 = Color.PowderBlue;
            series.X.CopyDataIn(t);
            series.Y.CopyDataIn(y);
        }

        private void frmHarmonics_Load(object sender, EventArgs e)
        {
            flxHarmonics[0, 1] = "Voltage %";
            flxHarmonics[0, 2] = "Current %";
            flxHarmonics[1, 0] = "THD";
            flxHarmonics[2, 0] = "3rd";
            flxHarmonics[3, 0] = "5th";
            flxHarmonics[4, 0] = "7th";
            flxHarmonics[5, 0] = "9th";
            flxHarmonics[6, 0] = "11th";
            flxHarmonics[7, 0] = "13th";
            flxHarmonics[8, 0] = "15th";
            // The labels must be set before zRun, because zSetTable reads column 0 of rows 2 to 8
            // to build its log lines.
            zRun();
        }

        private void butExit_Click(object sender, EventArgs e)
        {
            log.Info("In Harmonics user selected:{Exit}");
            Close();

        }
    }
}
