using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace VAr_Min_Companion_Software
{
    /// <summary>
    /// Communication > TCP/IP Setup. Shows and saves the link settings; tcp.zOpen reads them again
    /// on the reconnect that Save makes.
    /// </summary>
    public partial class frmTCP : Form
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public frmTCP()
        {
            InitializeComponent();
        }

        private void frmTCP_Load(object sender, EventArgs e)
        {
            chkUseTCP.Checked = Properties.Settings.Default.UseTCP;
            txtIP.Text = Properties.Settings.Default.IP_Addr;
            txtPort.Text = Properties.Settings.Default.IP_Port.ToString();
            nudTimeout.Value = Math.Max(nudTimeout.Minimum, Math.Min(nudTimeout.Maximum, Properties.Settings.Default.IP_Timeout));
        }

        /// <summary>
        /// Saves the four settings, or returns false (nothing saved) with the wrong value named in
        /// lblMessage. The address must be four dotted numbers 0-255, the port 1-65535.
        /// </summary>
        private bool zSave()
        {
            IPAddress addr;
            int port;
            string ip = txtIP.Text.Trim();
            if (ip.Split('.').Length != 4 || !IPAddress.TryParse(ip, out addr) || addr.AddressFamily != AddressFamily.InterNetwork)
            {
                lblMessage.Text = "\"" + txtIP.Text + "\" is not a valid IP address.";
                return false;
            }
            if (!int.TryParse(txtPort.Text.Trim(), out port) || port < 1 || port > 65535)
            {
                lblMessage.Text = "\"" + txtPort.Text + "\" is not a valid port (1 to 65535).";
                return false;
            }
            Properties.Settings.Default.UseTCP = chkUseTCP.Checked;
            Properties.Settings.Default.IP_Addr = ip;
            Properties.Settings.Default.IP_Port = port;
            Properties.Settings.Default.IP_Timeout = (int)nudTimeout.Value;
            Properties.Settings.Default.Save();
            // Takes effect at once, as the switch to USB in mdiVArMin does.
            if (global.connected == true)
            {
                global.tss0 = global.zHoldLink(() => communicate.zConnect());
                global.valid_data = false;   // the next poll reads the new unit and its ID, as after a lost link
            }
            lblMessage.Text = "";
            log.Info("TCP/IP setup saved :{UseTCP:" + chkUseTCP.Checked + ",IP:" + ip + ",Port:" + port + ",Timeout:" + nudTimeout.Value + "}");
            return true;
        }

        private void butSave_Click(object sender, EventArgs e)
        {
            if (zSave())
                this.Close();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
