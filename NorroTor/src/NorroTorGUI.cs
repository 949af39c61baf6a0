/*
 * Main window that lists pen documents, reflects the server connection and pen activity, and hides
 * to the system tray instead of closing. Its collaborators arrive through write-only properties
 * (document storage, communicator, pen provider), each of which subscribes handlers to that
 * object's events, so they must be set before those events fire. Context-menu and key handlers act
 * on the current list selection from GetSelectedDocuments. Every close goes through ShouldExit,
 * which uses the fileExit flag to tell a deliberate quit from the close button. On first show,
 * stored credentials are moved from a legacy target, and a timer polls two Windows services for a
 * status label.
 */
using NorroTor.NorroTorCommunicator;
using CredentialManagement;
using Common.Logging;
using Common.Logging.Configuration;
using Common.Logging.Simple;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Windows.Forms;

namespace NorroTor
{
    public partial class NorroTorGUI : Form
    {
        private NorroTorCommunicator.INorroTorCommunicator norroTorCommunicator;
        private PenProvider penProvider;
        /// <summary>
        /// Set to true by the quit menu and by performLogout so ShouldExit lets a UserClosing close
        /// through; ShouldExit resets it to false after every check.
        /// </summary>
        private bool fileExit = false;
        private PenDocumentStorage penDocumentStorage;

        private enum ConnectionImage
        {
            Online = 0,
            Offline = 1
        }

        private ILog logger = NorroTorLogger.Logger;

        /// <summary>
        /// Created once and reused by the service status timer, so no bitmap is allocated per tick.
        /// </summary>
        private Bitmap warningImage = SystemIcons.Warning.ToBitmap();
        private Bitmap errorImage = SystemIcons.Error.ToBitmap();

        /// <summary>
        /// Binds the list box directly to the storage; the empty-list label is computed here and
        /// recomputed on every ListChanged event from then on.
        /// </summary>
        public PenDocumentStorage PenDocumentStorage
        {
            set
            {
                penDocumentsListBox.DataSource = penDocumentStorage = value;
                noDocumentsInListLabel.Visible = penDocumentStorage.Count == 0;

                penDocumentStorage.ListChanged += penDocumentsDataSource_ListChanged;
            }
        }

        void penDocumentsDataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            noDocumentsInListLabel.Visible = penDocumentStorage.Count == 0;
        }

        public NorroTorCommunicator.INorroTorCommunicator NorroTorCommunicator
        {
            set
            {
                norroTorCommunicator = value;
                norroTorCommunicator.ConnectionStatusEvent += norroTorCommunicator_ConnectionChanged;
            }
        }

        /// <summary>
        /// The same provider is handed to the right panel, and its begin/end events drive the
        /// progress bar that ShouldExit reads as the busy signal.
        /// </summary>
        public PenProvider PenProvider
        {
            set
            {
                this.penProvider = value;
                this.penProvider.PenActivityBegan += penDataProvider_PenActivityBegan;
                this.penProvider.PenActivityEnded += penDataProvider_PenActivityCompleted;

                rightPanel1.PenDataProvider = this.penProvider;
            }
        }

        private void penDataProvider_PenActivityCompleted()
        {
            // BeginInvoke queues the change on the form's UI thread without blocking the thread
            // that raised the event, since controls may only be touched from the thread that
            // created them.
            this.BeginInvoke(new MethodInvoker(delegate { penActivityProgressBar.Visible = false; }));
        }

        private void penDataProvider_PenActivityBegan()
        {
            this.BeginInvoke(new MethodInvoker(delegate { penActivityProgressBar.Visible = true; }));
        }

        /// <summary>
        /// Any event type other than ConnectionSuccessful counts as a failure: offline logo,
        /// attention tray icon and a warning balloon carrying e.Reason.
        /// </summary>
        private void norroTorCommunicator_ConnectionChanged(object sender, ConnectionEvent e)
        {
            if (e.EventType == ConnectionEvent.ConnectionEventType.ConnectionSuccessful)
            {
                connectionStatusBlendPanel.Image1 = Properties.Resources.logo_on;
                systemTrayNotifyIcon.Icon = Properties.Resources.NorroTor_for_Windows;
            }
            else
            {
                connectionStatusBlendPanel.Image1 = Properties.Resources.logo_off;
                systemTrayNotifyIcon.Icon = Properties.Resources.attentionicon;
                ShowSystemTrayNotification(e.Reason, ToolTipIcon.Warning);
            }
        }

        /// <summary>
        /// Milliseconds, as ShowBalloonTip expects, so each balloon asks for 2.5 seconds.
        /// </summary>
        readonly int BalloonTipTimeout = 2500;

        public NorroTorGUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// RegisterWindowMessage returns the same id for the same string in every process on the
        /// desktop, so a message posted to HWND_BROADCAST with that id reaches this window from
        /// another process.
        /// </summary>
        internal class NativeMethods
        {
            [DllImport("user32", CharSet = CharSet.Auto)]
            public static extern int RegisterWindowMessage(string message);


            [DllImport("user32", CharSet = CharSet.Auto)]
            public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam,
            IntPtr lparam);


            public static readonly int WM_SHOWMEALF = RegisterWindowMessage("WM_SHOWMEALF");
            public const int HWND_BROADCAST = 0xffff;
        }

        protected override void WndProc(ref Message m)
        {
            // On the registered message the window is shown and switched to Maximized and back to
            // Normal, so even a minimized window ends restored at normal size and in front; base
            // handling still runs for every message.
            if (m.Msg == NativeMethods.WM_SHOWMEALF)
            {
                Show();
                this.WindowState = FormWindowState.Maximized;
                this.WindowState = FormWindowState.Normal;
                this.BringToFront();
            }
            base.WndProc(ref m);
        }


        public void ShowSystemTrayNotification(string tipText, ToolTipIcon icon)
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            systemTrayNotifyIcon.ShowBalloonTip(BalloonTipTimeout, Assembly.GetExecutingAssembly().GetName().Name + " " + version, tipText, icon);
        }

        private void serverPortTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and Backspace pass; setting Handled suppresses any other typed
            // character.
            e.Handled = !(Char.IsDigit(e.KeyChar) || e.KeyChar == (char)Keys.Back);
        }

        private void penDocumentsListBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                DeleteDocuments(GetSelectedDocuments());
            }
        }

        /// <summary>
        /// Confirmation is asked only for more than one document; a single document is removed
        /// without a prompt, and an empty array does nothing.
        /// </summary>
        private void DeleteDocuments(PenDocument[] selectedDocuments)
        {
            if (selectedDocuments.Length > 1)
                if (CenterWinDialog.ShowMessageBox(this, "Do you really want to delete the " + selectedDocuments.Length + " selected documents?", "Confirm delete documents", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;

            // BeginUpdate/EndUpdate hold off repainting while several removals change the bound
            // list.
            penDocumentsListBox.BeginUpdate();
            foreach (PenDocument document in selectedDocuments)
            {
                // Documents that may not be deleted, or are no longer in storage, are skipped
                // silently.
                if (document.CanBeDeleted && penDocumentStorage.Contains(document))
                {
                    penDocumentStorage.Remove(document);
                }
            }
            penDocumentsListBox.EndUpdate();
        }

        public DialogResult ShowErrorMessageBox(string text, string caption)
        {
            return CenterWinDialog.ShowMessageBox(this, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void penDocumentsListBox_MouseDown(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);

            int index = penDocumentsListBox.IndexFromPoint(p);
            // A click on empty space below the items gives -1 and is ignored.
            if (index == -1)
                return;

            if (e.Button == MouseButtons.Right)
            {
                // A right-click on an unselected item replaces the selection with just that item
                // so the context menu acts on it; a right-click inside an existing multi-selection
                // keeps it.
                if (!penDocumentsListBox.SelectedIndices.Contains(index))
                {
                    logger.Debug("About to select index " + index + " . Selected items:" + penDocumentsListBox.SelectedIndices.Count);
                    // Setting -1 first clears every selected index before the single item is
                    // selected.
                    penDocumentsListBox.SelectedIndex = -1;
                    penDocumentsListBox.SelectedIndex = index;
                    logger.Trace(penDocumentsListBox.SelectedItem);
                }
            }
        }

        private void penDocumentListContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

            PenDocument[] selectedDocuments = GetSelectedDocuments();

            // Dispatch is by item Name, so each menu item's Name must stay unique within the
            // strip.
            if (e.ClickedItem.Name == resendToolStripMenuItem.Name)
            {
                foreach (var document in selectedDocuments)
                {
                    // Resend only marks the document: status Retry and a retry time of now;
                    // documents that cannot be resent are skipped.
                    if (document.CanBeResent)
                    {
                        logger.Debug("Resending: " + document);
                        document.Status = PenDocument.DocumentStatus.Retry;
                        document.setRetryTime(DateTime.Now);
                    }
                }
            }
            else if (e.ClickedItem.Name == deleteToolStripMenuItem.Name)
            {
                DeleteDocuments(selectedDocuments);
            }
            else if (e.ClickedItem.Name == historyToolStripMenuItem.Name)
            {
                foreach (PenDocument document in selectedDocuments)
                {
                    // One non-modal history window per selected document, owned by this form and
                    // placed 50 pixels right and down from this form's location after it is shown.
                    HistoryForm historyForm = new HistoryForm(document);
                    historyForm.Show(this);
                    historyForm.Location = new Point(this.Location.X + 50, this.Location.Y + 50);
                }
            }
            else if (e.ClickedItem.Name == openInViewerToolStripMenuItem.Name)
            {
                foreach (PenDocument document in selectedDocuments)
                {
                    // Opens one shell launch per selected document, with a URL built from the
                    // configured server address and the document id.
                    Process.Start("https://" + Properties.Settings.Default.NorroTorAddress + "/liveforms/appserver/viewer/#doc=" + document.DocId);
                }
            }
        }

        private void penDocumentListContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip menuStrip = (ContextMenuStrip)sender;

            // Both items start disabled and each is enabled if at least one selected document
            // qualifies; with no selection both stay disabled, while history and viewer are left
            // as they are.
            menuStrip.Items[resendToolStripMenuItem.Name].Enabled = false;
            menuStrip.Items[deleteToolStripMenuItem.Name].Enabled = false;

            foreach (PenDocument document in GetSelectedDocuments())
            {
                if (document.CanBeResent)
                {
                    menuStrip.Items[resendToolStripMenuItem.Name].Enabled = true;
                }
                if (document.CanBeDeleted)
                {
                    menuStrip.Items[deleteToolStripMenuItem.Name].Enabled = true;
                }
            }
        }

        private PenDocument[] GetSelectedDocuments()
        {
            // The array is sized from the selection count and filled from the selected items, so
            // every list item must be a PenDocument; no selection yields an empty array.
            PenDocument[] documentsList = new PenDocument[penDocumentsListBox.SelectedIndices.Count];
            penDocumentsListBox.SelectedItems.CopyTo(documentsList, 0);
            return documentsList;
        }

        private void serverSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showSettingsForm(SettingsForm.Tab.UserSettings);
        }

        private void penSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showSettingsForm(SettingsForm.Tab.PenSettings);
        }

        private void NorroTorSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showSettingsForm(SettingsForm.Tab.GeneralSettings);
        }

        private void showSettingsForm(SettingsForm.Tab tab)
        {
            var settingsForm = new SettingsForm();
            settingsForm.NorroTorGUI = this;
            settingsForm.PENProvider = this.penProvider;
            settingsForm.StartPosition = FormStartPosition.CenterParent;
            // The enum value is cast to a tab index, so the Tab enum order must match the tab
            // order in the settings control.
            settingsForm.SettingsTabControl.SelectedIndex = (int)tab;

            settingsForm.ShowDialog(this);
        }

        private void NorroTorGUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling and hiding keeps the process alive in the tray when the close is not a
            // deliberate exit.
            if (!ShouldExit(e.CloseReason))
            {
                this.Hide();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// CloseReason.None already passes ShouldExit's first test, so only the busy confirmation
        /// can stop the logout; if it does, nothing is changed.
        /// </summary>
        public void performLogout(){
            fileExit = true;
            if(ShouldExit(CloseReason.None))
            {
                CredentialManagement.Credential credential = new Credential();
                credential.Target = "NorroTor";
                credential.Load();
                // Only the password is blanked; the stored username is kept for the next sign-in.
                credential.Password = "";
                credential.Save();
                Properties.Settings.Default.Save();
                Application.Restart();
            }
        }

        private bool ShouldExit(CloseReason reason)
        {
            try
            {
                // The close button alone never exits; with fileExit false and reason UserClosing
                // the window is only hidden.
                if (!fileExit && reason == CloseReason.UserClosing)
                {
                    return false;
                }

                // Other reasons, such as a Windows shutdown, still reach the busy check. Example:
                // the quit menu sets fileExit, Close raises UserClosing, the first test passes, no
                // pen activity or sending documents, so true is returned.
                if (penActivityProgressBar.Visible || penDocumentStorage.HasSendingDocuments())
                {
                    if (CenterWinDialog.ShowMessageBox(this, "Evmetix Live™ Forms is working. Are you sure you want to quit?", "Confirm quit", MessageBoxButtons.YesNo) == DialogResult.No)
                        return false;
                }

                return true;
            }
            finally
            {
                // Runs on every return, so the next close-button press hides again instead of
                // quitting.
                fileExit = false;
            }
        }

        private void quitStripMenuItem_Click(object sender, EventArgs e)
        {
            fileExit = true;
            this.Close();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var aboutBox = new AboutBox();

            aboutBox.ShowDialog(this);
        }

        private void systemTrayNotifyIcon_Click(object sender, EventArgs e)
        {
            // Right clicks are ignored; a left click shows the window and restores it from
            // minimized.
            if (e is MouseEventArgs && (e as MouseEventArgs).Button == MouseButtons.Right)
                return;

            Show();
            WindowState = FormWindowState.Normal;
        }

        private void NorroTorGUI_Resize(object sender, EventArgs e)
        {
            // Minimizing hides the window into the tray only when the HideWhenMinimized setting is
            // on.
            if (Properties.Settings.Default.HideWhenMinimized && WindowState == FormWindowState.Minimized)
                this.Hide();
        }

        private void NorroTorGUI_Shown(object sender, EventArgs e)
        {
            var evmetixCredential = new CredentialManagement.Credential();
            evmetixCredential.Target = "NorroTor";
            var oldFormidableCredential = new CredentialManagement.Credential();
            oldFormidableCredential.Target = "Formidable";
            // When a legacy credential exists, its username and password are copied to the current
            // target and the legacy entry is deleted, so this runs at most once per stored
            // credential.
            if(oldFormidableCredential.Exists()){
                oldFormidableCredential.Load();
                evmetixCredential.Password = oldFormidableCredential.Password;
                evmetixCredential.Username = oldFormidableCredential.Username;
                evmetixCredential.Save();
                oldFormidableCredential.Delete();

                // The proxy credential is moved only when the legacy main credential existed.
                var oldFormidableProxyCredential = new CredentialManagement.Credential();
                oldFormidableProxyCredential.Target = "FormidableProxy";
                if (oldFormidableProxyCredential.Exists())
                {
                    oldFormidableProxyCredential.Load();
                    var norroTorProxyCredential = new CredentialManagement.Credential();
                    norroTorProxyCredential.Target = "NorroTorProxy";
                    norroTorProxyCredential.Password = oldFormidableProxyCredential.Password;
                    norroTorProxyCredential.Username = oldFormidableProxyCredential.Username;
                    norroTorProxyCredential.Save();
                    oldFormidableProxyCredential.Delete();
                }
            }
                
            evmetixCredential.Load();
            // A missing server address, username or password opens the user settings tab, modal,
            // before the form is used.
            if (string.IsNullOrEmpty(Properties.Settings.Default.NorroTorAddress) || string.IsNullOrEmpty(evmetixCredential.Username) || string.IsNullOrEmpty(evmetixCredential.Password))
            {
                showSettingsForm(SettingsForm.Tab.UserSettings);
            }
        }

        private void connectionStatusBlendPanel_Click(object sender, EventArgs e)
        {
            // The result of the test is not returned here; connection changes reach this form only
            // through ConnectionStatusEvent.
            norroTorCommunicator.TestConnection();
        }

        private void apcsStatusCheckTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Refresh re-reads each service's status; without it Status would keep returning
                // the value cached earlier.
                this.apcsServiceController.Refresh();
                this.evmetixLivePenServiceController.Refresh();
                // One label covers both services: if either is not Running, the warning icon and
                // message are shown, otherwise the label is cleared and hidden.
                if (apcsServiceController.Status != ServiceControllerStatus.Running || evmetixLivePenServiceController.Status != ServiceControllerStatus.Running)
                {
                    apcsStatusLabel.Image = warningImage;
                    apcsStatusLabel.Visible = true;
                    apcsStatusLabel.Text = "Evmetix Digital Pen USB Service is not running. Will not be able to detect docked pens until the service is running.";
                }
                else
                {
                    apcsStatusLabel.Image = null;
                    apcsStatusLabel.Visible = false;
                    apcsStatusLabel.Text = "";
                }
            }
            catch (InvalidOperationException)
            {
                apcsStatusLabel.Image = errorImage;
                apcsStatusLabel.Visible = true;
                apcsStatusLabel.Text = "Evmetix Digital Pen USB Service is not installed. Will not be able to detect docked pens until the service is installed and running.";
            }
        }
    }
}
