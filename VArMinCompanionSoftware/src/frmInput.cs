/*
 * A one-line prompt: on load the title is set from global.inputBox, Enter closes the form, and
 * closing stores the typed text in global.inputAnswer, or "Nothing" when the box is empty.
 */
using System;
using System.Windows.Forms;

namespace VAr_Min_Companion_Software
{
    public partial class frmInput : Form
    {
        public frmInput()
        {
            InitializeComponent();
        }

        private void txtInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.Equals('\r'))
                Close();
        }

        private void frmInput_Load(object sender, EventArgs e)
        {
            this.Text = @global.inputBox;
        }

        private void frmInput_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (txtInput.Text.Equals(""))
                @global.inputAnswer = "Nothing";
            else
                @global.inputAnswer = txtInput.Text;
        }
    }
}
