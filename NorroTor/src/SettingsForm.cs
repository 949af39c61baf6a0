/*
 * Loads the user, proxy, pen and general settings from the shared default settings object into the
 * form's controls when the form is built. It writes them back only in the Save handler, which
 * stores the two logins in the credential store under "NorroTor" and "NorroTorProxy", assigns the
 * other fields, saves the settings and returns OK. Pen passwords are handled apart from Save: Set
 * and Clear store them at once for the pen picked in a list that the PENProvider setter fills. The
 * connection test reads the fields as typed, whether saved or not. Logout needs NorroTorGUI to
 * have been set by whoever created the form.
 */
using System;
using System.Windows.Forms;
using CredentialManagement;

namespace NorroTor
{
    /// <summary>
    /// User, pen and general settings. Save stores them all; saving the settings re-applies the inbox
    /// and reloads the communicator's credentials.
    /// </summary>
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// The tabs, in the order of the Edit menu; the value is the tab index.
        /// </summary>
        public enum Tab
        {
            UserSettings = 0,
            PenSettings = 1,
            GeneralSettings = 2
        }

        /// <summary>
        /// The shared default instance, so a change made through it is seen at once by the rest of
        /// the program, and settings.Save persists it.
        /// </summary>
        private Properties.Settings settings = Properties.Settings.Default;

        public SettingsForm()
        {
            InitializeComponent();
            serverTextBox.Text = settings.NorroTorAddress;
            usernameTextBox.Text = settings.GetUsername();
            passwordTextBox.Text = settings.GetUserPassword();
            proxyHostTextBox.Text = settings.proxyHost;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its Minimum to
            // Maximum range, so a stored port must fit the control's range or the form cannot be
            // built.
            proxyPortNumericUpDown.Value = settings.proxyPort;
            proxyUsernameTextBox.Text = settings.GetProxyUsername();
            proxyPasswordTextBox.Text = settings.GetProxyUserPassword();
            hideWhenMinimizedCheckBox.Checked = settings.HideWhenMinimized;
            enablePenDataInboxCheckBox.Checked = settings.EnablePenDataInbox;
            penDataInboxTextBox.Text = settings.PenDataInbox;
        }

        public NorroTorGUI NorroTorGUI { get; set; }

        public PenProvider PENProvider
        {
            set
            {
                pensListBox.Items.Clear();
                // Each assignment replaces the whole list with the provider's seen pen ids; the
                // selection handlers below cast the items back to string.
                pensListBox.Items.AddRange(value.SeenPenIds);
            }
        }

        private void testConnectionButton_Click(object sender, EventArgs e)
        {
            string failure = LoginForm.TestLogin(usernameTextBox.Text, passwordTextBox.Text, serverTextBox.Text,
                proxyUsernameTextBox.Text, proxyPasswordTextBox.Text, proxyHostTextBox.Text, proxyPortNumericUpDown.Value);
            // TestLogin gives null on success and the failure reason otherwise, so the label shows
            // either the success text or that reason.
            connectionStatusLabel.Text = failure ?? "Connection successful";
        }

        private void logoutButton_Click(object sender, EventArgs e)
        {
            Close();
            NorroTorGUI.performLogout();
        }

        private void pensListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no pen selected the box keeps its text; a pen without a stored password shows
            // an empty box instead of null.
            if (pensListBox.SelectedItem != null)
                penPasswordTextBox.Text = settings.GetPenPassword((string)pensListBox.SelectedItem) ?? "";
        }

        private void setPenPasswordButton_Click(object sender, EventArgs e)
        {
            // The password is stored at once rather than on Save; with nothing selected the click
            // does nothing.
            if (pensListBox.SelectedItem != null)
                settings.SetPenPassword((string)pensListBox.SelectedItem, penPasswordTextBox.Text);
        }

        private void clearPenPasswordButton_Click(object sender, EventArgs e)
        {
            penPasswordTextBox.Text = "";
            // Clearing passes an empty password for the selected pen through the Set handler.
            setPenPasswordButton_Click(sender, e);
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Both credential entries are written on every save, including when their fields are
            // empty.
            new Credential { Target = "NorroTor", Username = usernameTextBox.Text, Password = passwordTextBox.Text }.Save();
            new Credential { Target = "NorroTorProxy", Username = proxyUsernameTextBox.Text, Password = proxyPasswordTextBox.Text }.Save();
            settings.NorroTorAddress = serverTextBox.Text;
            settings.proxyHost = proxyHostTextBox.Text;
            settings.proxyPort = proxyPortNumericUpDown.Value;
            settings.HideWhenMinimized = hideWhenMinimizedCheckBox.Checked;
            settings.EnablePenDataInbox = enablePenDataInboxCheckBox.Checked;
            settings.PenDataInbox = penDataInboxTextBox.Text;
            settings.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
