/*
 * Offers the typed password for a locked pen to its IPenSecurity.Unlock. Any failure is logged,
 * reported, and the text is selected for retyping; only a success stores the password in the
 * settings under the pen's id and closes the dialog with OK.
 */
using System;
using System.Windows.Forms;
using Evmetix.Live.PenAccess.Common;

namespace NorroTor
{
    /// <summary>
    /// Asks for the password of a locked pen, unlocks it and keeps the password for its next docking.
    /// </summary>
    public partial class UnlockPenForm : Form
    {
        private readonly IPen pen;

        public UnlockPenForm(IPen pen)
        {
            this.pen = pen;
            InitializeComponent();
            promptLabel.Text = "Pen " + pen.GetId() + " is locked. Enter its password:";
        }

        private void unlockButton_Click(object sender, EventArgs e)
        {
            // The cast sits inside the try, so a pen without IPenSecurity is reported like a wrong
            // password.
            try
            {
                ((IPenSecurity)pen).Unlock(passwordTextBox.Text);
            }
            catch (Exception ex)
            {
                NorroTorLogger.Logger.Warn("UnlockPenForm::Unlock failed: " + ex.Message);
                errorLabel.Text = "Wrong password, please try again.";
                passwordTextBox.SelectAll();
                return;
            }
            Properties.Settings.Default.SetPenPassword(pen.GetId(), passwordTextBox.Text);
            DialogResult = DialogResult.OK;
        }
    }
}
