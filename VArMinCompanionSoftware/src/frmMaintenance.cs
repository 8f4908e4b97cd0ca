/*
 * Serves as a maintenance console. The user types a command into the bottom text box, and Enter
 * sends it over the link through maintenance.zCommand, wrapped in @global.zHoldLink. The reply is
 * filtered and appended to the black console box above. A right-click on either box clears the
 * console. The constructor sets up DPI scaling, and DPI changes go through ApplyDpiAwareLayout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace VAr_Min_Companion_Software
{
    public class frmMaintenance : Form, VAr_Min_Companion_Software.Infrastructure.IDpiAwareLayout
    {
        private IContainer components = null;
        private RichTextBox rtbMaint;
        private TextBox txtMaint;
        public frmMaintenance()
        {
            // Scaling is off while InitializeComponent runs, so the designer's 6x13 font
            // dimensions never rescale the form. It is then switched to Dpi against a 96 DPI
            // baseline.
            this.AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();

            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            // A scaling failure is swallowed, so the form still opens unscaled.
            try
            {
                this.PerformAutoScale();
                log.Info("[DPI] frmMaintenance(): Initial PerformAutoScale at 96 DPI baseline");
            }
            catch { }
            try
            {
                SubscribeDpiChanged();
            }
            catch (Exception ex) { log.Warn("[DPI] frmMaintenance(): DpiChanged subscription failed: " + ex.Message); }
            try
            {
                VAr_Min_Companion_Software.Infrastructure.DpiService.ConfigureDpi(this, log);
                log.Info("[DPI] frmMaintenance(): DpiService.ConfigureDpi() hooked");
            }
            catch { }
        }

        // A method of its own, so that where the runtime has no Form.DpiChanged only this call
        // fails and the form still opens.
        private void SubscribeDpiChanged()
        {
            this.DpiChanged += (s, e) =>
            {
                try { log.Info(string.Format("[DPI] frmMaintenance_DpiChanged: old={0}, new={1}", e.DeviceDpiOld, e.DeviceDpiNew)); } catch { }
                ApplyDpiAwareLayout();
            };
        }
        public void ApplyDpiAwareLayout()
        {
            try
            {
                // Acts only when a control named flxMaintenance of this grid type is among the
                // form's direct controls. Otherwise only the log line runs.
                C1.Win.C1FlexGrid.C1FlexGrid grid = this.Controls["flxMaintenance"] as C1.Win.C1FlexGrid.C1FlexGrid;
                if (grid != null)
                {
                    grid.Font = this.Font;
                    grid.AutoSizeCols();
                    grid.AutoSizeRows();
                    grid.ExtendLastCol = true;
                }
                log.Info(string.Format("[DPI] ApplyDpiAwareLayout(frmMaintenance): DeviceDpi={0}", VAr_Min_Companion_Software.Infrastructure.DpiService.SafeDeviceDpi(this)));
            }
            catch { /* Defensive — DpiChanged handler must never throw */ }
        }

        private void txtMaint_KeyPress(object sender, KeyPressEventArgs e)
        {
            string txt;
            // Only Enter sends the text. Other keys type normally.
            if (e.KeyChar == '\r')
            {
                txt = "";
                string Status;
                // Polling is held off for the exchange, as the other users of the link do.
                Status = @global.zHoldLink(() => maintenance.zCommand(txtMaint.Text));
                // Keeps characters below 127, so a reply "OK" followed by character 127 shows as
                // "OK". The result then ends with an added newline.
                for (int i = 0; i <= Status.Length - 1; i++)
                {
                    if (Convert.ToByte(Status[i]) < 127 | Status[i] == '\n' | Status[i] == '\r')
                        txt = txt + Status[i];
                }
                rtbMaint.AppendText(txt + "\n");
                txtMaint.Text = "";
            }
        }

        private void frmMaintenance_Resize(object sender, EventArgs e)
        {
            // Keeps the console filling the form with the input box below it. For a form height of
            // 683, the console is 623 high and the input box sits at top 624.
            rtbMaint.Height = this.Height - 60;
            rtbMaint.Width = this.Width - 19;
            txtMaint.Width = rtbMaint.Width;
            txtMaint.Top = this.Height - 59;
        }

        private void rtbMaint_MouseDown(object sender, MouseEventArgs e)
        {
            // A right-click clears the console. Any click returns focus to the input box.
            if (e.Button == MouseButtons.Right)
            {
                rtbMaint.Text = "";
            }
            txtMaint.Focus();
        }

        private void txtMaint_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                rtbMaint.Text = "";
            }
        }
protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.rtbMaint = new System.Windows.Forms.RichTextBox();
            this.txtMaint = new System.Windows.Forms.TextBox();
            this.SuspendLayout();

            // rtbMaint
            this.rtbMaint.BackColor = System.Drawing.Color.Black;
            this.rtbMaint.Font = new System.Drawing.Font("FixedsysTTF", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbMaint.ForeColor = System.Drawing.Color.Lime;
            this.rtbMaint.Location = new System.Drawing.Point(2, 0);
            this.rtbMaint.Name = "rtbMaint";
            this.rtbMaint.Size = new System.Drawing.Size(671, 622);
            this.rtbMaint.TabIndex = 1;
            this.rtbMaint.TabStop = false;
            this.rtbMaint.Text = "";
            this.rtbMaint.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rtbMaint_MouseDown);

            // txtMaint
            this.txtMaint.BackColor = System.Drawing.Color.LightGray;
            this.txtMaint.Font = new System.Drawing.Font("FixedsysTTF", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMaint.Location = new System.Drawing.Point(2, 623);
            this.txtMaint.Name = "txtMaint";
            this.txtMaint.Size = new System.Drawing.Size(671, 21);
            this.txtMaint.TabIndex = 0;
            this.txtMaint.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtMaint_MouseDown);
            this.txtMaint.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaint_KeyPress);

            // frmMaintenance
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(674, 644);
            this.Controls.Add(this.txtMaint);
            this.Controls.Add(this.rtbMaint);
            this.Name = "frmMaintenance";
            this.Text = "Maintenance";
            this.Resize += new System.EventHandler(this.frmMaintenance_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
/// <summary>
/// Static logger named after this form's type. The constructor and DPI handlers use it.
/// </summary>
private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
}
}
