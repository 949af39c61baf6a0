/*
 * Login dialog. It pre-fills the stored user name and server address, then tests the typed
 * credentials against the server through a RestfulCommunicator using the saved proxy settings. It
 * saves them only when the server accepts them. Closing it any other way ends the application.
 */
using System;
using System.Windows.Forms;
using CredentialManagement;
using NorroTor.NorroTorCommunicator.RestfulApi;

namespace NorroTor
{
    /// <summary>
    /// Asks for the user name, password and server address, and keeps them once the server accepts them.
    /// </summary>
    public partial class LoginForm : Form
    {
        public LoginForm()
        {
            InitializeComponent();
            // The password is not pre-filled and must be typed each time.
            usernameTextBox.Text = Properties.Settings.Default.GetUsername();
            serverTextBox.Text = Properties.Settings.Default.NorroTorAddress;
        }

        /// <summary>
        /// Tests a login with the server; returns null when it is accepted, else the reason it is not.
        /// </summary>
        internal static string TestLogin(string username, string password, string norroTorAddress,
            string proxyUsername, string proxyPassword, string proxyAddress, decimal proxyPort)
        {
            // This default is kept when the communicator reports no status. Otherwise each
            // reported reason overwrites it, so the last one wins.
            string reason = "Could not connect";
            var communicator = new RestfulCommunicator();
            communicator.ConnectionStatusEvent += (sender, e) => reason = e.Reason;
            if (communicator.TestConnection(username, password, norroTorAddress, proxyUsername, proxyPassword, proxyAddress, proxyPort))
                return null;
            return reason;
        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            Properties.Settings settings = Properties.Settings.Default;
            // The test runs on the UI thread, so the form does not respond until it returns.
            Cursor = Cursors.WaitCursor;
            string failure = TestLogin(usernameTextBox.Text, passwordTextBox.Text, serverTextBox.Text,
                settings.GetProxyUsername(), settings.GetProxyUserPassword(), settings.proxyHost, settings.proxyPort);
            Cursor = Cursors.Default;
            if (failure != null)
            {
                // A failed test leaves the dialog open with the reason shown, and nothing is
                // saved.
                errorLabel.Text = failure;
                return;
            }
            // Saved to the Windows credential store under target "NorroTor". Setting DialogResult
            // afterwards closes the modal dialog.
            new Credential { Target = "NorroTor", Username = usernameTextBox.Text, Password = passwordTextBox.Text }.Save();
            settings.NorroTorAddress = serverTextBox.Text;
            settings.Save();
            DialogResult = DialogResult.OK;
        }

        private void LoginForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The Cancel button, Escape or the close box all leave DialogResult other than OK.
            if (DialogResult != DialogResult.OK)
            {
                NorroTorLogger.Logger.Info("LoginForm::Login cancelled, ending");
                Application.Exit();
            }
        }
    }
}
