using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VAr_Min_Companion_Software
{
    /// <summary>
    /// Configuration > New. Offers the choices of mdiVArMin's hidden New submenu (VX1, VT2, DT1);
    /// the chosen one is clicked, so that submenu's handler sets the preset and opens the new
    /// configuration window.
    /// </summary>
    public partial class frmNewConfig : Form
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // The submenu items behind lstConfig, index for index.
        private List<ToolStripMenuItem> choices = new List<ToolStripMenuItem>();

        public frmNewConfig()
        {
            InitializeComponent();
        }

        private void frmNewConfig_Load(object sender, EventArgs e)
        {
            // The list is read from the parent's menu, so it always matches the hidden submenu.
            ToolStripMenuItem old = null;
            if (this.MdiParent != null && this.MdiParent.MainMenuStrip != null)
                old = zFind(this.MdiParent.MainMenuStrip.Items, "oldToolStripMenuItem");
            if (old != null)
                zAddChoices(old.DropDownItems, "");
            if (lstConfig.Items.Count > 0)
                lstConfig.SelectedIndex = 0;
        }

        /// <summary>
        /// The menu item of this name at any depth (Mono's Items.Find does not look into submenus).
        /// </summary>
        private ToolStripMenuItem zFind(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem item in items)
            {
                ToolStripMenuItem mi = item as ToolStripMenuItem;
                if (mi == null)
                    continue;
                if (mi.Name == name)
                    return mi;
                mi = zFind(mi.DropDownItems, name);
                if (mi != null)
                    return mi;
            }
            return null;
        }

        /// <summary>
        /// Adds every item without a submenu of its own, named with the path of its parents
        /// ("VAr-Min VX1 - Three Phase").
        /// </summary>
        private void zAddChoices(ToolStripItemCollection items, string path)
        {
            foreach (ToolStripItem item in items)
            {
                ToolStripMenuItem mi = item as ToolStripMenuItem;
                if (mi == null)
                    continue;
                if (mi.DropDownItems.Count > 0)
                    zAddChoices(mi.DropDownItems, path + mi.Text + " - ");
                else
                {
                    choices.Add(mi);
                    lstConfig.Items.Add(path + mi.Text);
                }
            }
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            if (lstConfig.SelectedIndex < 0)
                return;
            ToolStripMenuItem mi = choices[lstConfig.SelectedIndex];
            log.Info("User selected new configuration :{" + lstConfig.Text + "}");
            this.Close();
            mi.PerformClick();
        }

        private void lstConfig_DoubleClick(object sender, EventArgs e)
        {
            butOK_Click(sender, e);
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
