/*
 * Reads ReleaseNotes.txt from the application's startup folder into the read-only text box when
 * the form loads, and puts the software version in the title bar. If the read fails for any
 * reason, the exception message is logged as a warning and the box shows the path it tried
 * instead. Exit only closes the form.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace VAr_Min_Companion_Software
{
    /// <summary>
    /// Help > Release Notes. Shows ReleaseNotes.txt from the program folder.
    /// </summary>
    public partial class frmReleaseNotes : Form
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public frmReleaseNotes()
        {
            InitializeComponent();
        }

        private void frmReleaseNotes_Load(object sender, EventArgs e)
        {
            string file = Path.Combine(Application.StartupPath, "ReleaseNotes.txt");
            this.Text = "Release Notes - Software Version " + global.Version;
            try
            {
                txtNotes.Text = File.ReadAllText(file);
            }
            catch (Exception ex)
            {
                log.Warn("Release notes not read from " + file + " : " + ex.Message);
                txtNotes.Text = "The release notes file was not found:\r\n" + file;
            }
            // Puts the caret at the start with nothing selected, so the text is not shown
            // highlighted and the view opens at the top.
            txtNotes.Select(0, 0);
        }

        private void butExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
