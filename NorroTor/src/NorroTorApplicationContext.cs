/*
 * Sets up and runs a tray-style desktop application that collects handwriting data from docked
 * pens and from an inbox folder, and queues it for upload. The constructor first moves any
 * credentials saved under the older "Formidable" targets to the "NorroTor" targets. It asks for a
 * login only when the username, password or server address is missing. After a successful login it
 * wires the objects together in a fixed order: communicator, GUI, document storage, pen provider,
 * background queue thread, then the file inbox. Pen and file events both turn raw data into
 * PenDocument objects stored in the shared penDocumentStorage. Closing the main form persists that
 * storage and exits the application, which stops the queue thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Configuration;
using System.Threading;
using System.IO;
using NorroTor.PenDataProvider;
using Evmetix.Live.PenAccess.Common;
using Evmetix.Live.PenAccess.Client;
using Common.Logging;
using NorroTor.NorroTorCommunicator.RestfulApi;
using CredentialManagement;
using System.Timers;
using System.Reflection;

namespace NorroTor
{
    /// <summary>
    /// Owns the application's lifetime: the pen and file providers, the shared document storage,
    /// the communicator and the upload thread all live here.
    /// </summary>
    class NorroTorApplicationContext : ApplicationContext
    {
        private PenProvider penProvider;
        /// <summary>
        /// Runs PenDocumentQueueManager.Run; it is kept so OnApplicationExit can stop it if it is
        /// still alive.
        /// </summary>
        private Thread penDocumentQueueManagerThread;
        private PenDocumentStorage penDocumentStorage;
        private NorroTorCommunicator.INorroTorCommunicator norroTorCommunicator;
        private NorroTorGUI guiForm;
        private ILog logger = NorroTorLogger.Logger;
        /// <summary>
        /// Created lazily by SetupFileSystemPenDataProvider and then reused, so applying the
        /// settings again does not attach a second event handler.
        /// </summary>
        private FileSystemPenDataProvider fileSystemPenDataProvider;

        /// <summary>
        /// One-shot timer that starts the first pen enumeration about a second after startup, off
        /// the constructor's thread.
        /// </summary>
        private static System.Timers.Timer enumTimer;

        public NorroTorApplicationContext()
        {
            logger.Info("ALFApplicationContext::Starting " + GetVersionString());

            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExceptionHandler);
            Application.ApplicationExit += new EventHandler(OnApplicationExit);

            DialogResult loginResult;

            // Target name of the credential entry the communicator's login details are stored
            // under.
            var alfCreds = new Credential { Target = "NorroTor" };

            #region Converting Formidable credentials
            // Update credential store here, conversion code
            var formidableCreds = new Credential { Target = "Formidable" };
            // Runs only when an old "Formidable" entry exists: its username and password are
            // copied to "NorroTor" and the old entry is deleted, so the conversion happens at most
            // once. The proxy entry is converted only inside this branch.
            if (formidableCreds.Exists())
            {
                logger.Info("ALFApplicationContext::Detected Formidable credential settings, converting.");
                formidableCreds.Load();
                alfCreds.Password = formidableCreds.Password;
                alfCreds.Username = formidableCreds.Username;
                alfCreds.Save();
                formidableCreds.Delete();

                var formidableProxyCreds = new Credential { Target = "FormidableProxy" };
                if (formidableProxyCreds.Exists()) // Also have proxy password set
                {
                    logger.Info("ALFApplicationContext::Detected Formidable Proxy credential settings, converting.");
                    formidableProxyCreds.Load();
                    var alfProxyCreds = new Credential
                    {
                        Target = "NorroTorProxy",
                        Password = formidableProxyCreds.Password,
                        Username = formidableProxyCreds.Username
                    };
                    alfProxyCreds.Save();
                    formidableProxyCreds.Delete();
                }
            }
            #endregion

            alfCreds.Load();
            // Any one missing value is enough to show the login dialog; for example, a stored
            // username with a blank password still prompts.
            if (string.IsNullOrWhiteSpace(alfCreds.Username) || string.IsNullOrWhiteSpace(alfCreds.Password)
                || string.IsNullOrWhiteSpace(Properties.Settings.Default.NorroTorAddress))
            {
                // Credentials needed => ask for them
                logger.Info("ALFApplicationContext::Credentials needed...");
                using (LoginForm loginForm = new LoginForm())
                {
                    loginResult = loginForm.ShowDialog();
                }
            }
            else
            {
                // Credentials already stored, continue..
                logger.Info("ALFApplicationContext::Credentials already set, continuing with username '"
                    + alfCreds.Username + "' and server '" + Properties.Settings.Default.NorroTorAddress + "'");
                loginResult = System.Windows.Forms.DialogResult.OK;
            }

            // If the login dialog was cancelled, none of the components below are created.
            if (loginResult == DialogResult.OK)
            {
                // Any later change to the settings reapplies the inbox settings and reloads the
                // communicator's credentials through Default_SettingsSaving.
                Properties.Settings.Default.SettingsSaving += new SettingsSavingEventHandler(Default_SettingsSaving);

                // The communicator must exist before CreatePenDataProvider and
                // StartPenDocumentQueue, which both take a reference to it.
                norroTorCommunicator = new RestfulCommunicator();

                CreateGUI();
                // Storage is loaded before the queue thread and the inbox start, because both read
                // from it or add to it as soon as they run.
                CreatePenDocumentStorage();
                guiForm.PenDocumentStorage = penDocumentStorage;
                CreatePenDataProvider();
                guiForm.NorroTorCommunicator = norroTorCommunicator;
                guiForm.PenProvider = penProvider;

                guiForm.Show();

                StartPenDocumentQueue();
                SetupFileSystemPenDataProvider();

                logger.Info("ALFApplicationContext::NorroTor is running...");

                enumTimer = new System.Timers.Timer(1000); // Fire once a second
                enumTimer.Elapsed += new ElapsedEventHandler(timedEnumEvent);
                enumTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Elapsed runs on a thread-pool thread. The timer disables itself on the first tick, so
        /// EnumeratePens is called only once through this path.
        /// </summary>
        private void timedEnumEvent(Object source, ElapsedEventArgs e)
        {
            System.Timers.Timer senderTimer = source as System.Timers.Timer;

            senderTimer.Enabled = false;
            logger.Info("ALFApplicationContext::Checking for docked pens...");
            penProvider.EnumeratePens();
        }

        private void SetupFileSystemPenDataProvider()
        {
            if (fileSystemPenDataProvider == null)
            {
                fileSystemPenDataProvider = new FileSystemPenDataProvider(Properties.Settings.Default.PenDataInbox);
                fileSystemPenDataProvider.PenDataFileAvailable += new FileSystemPenDataProvider.PenDataFileAvailableHandler(PenDataFileAvailable);
            }

            // Calling this again with the inbox disabled stops a provider that is running; when
            // enabled, the directory is refreshed from the settings before Start.
            if (Properties.Settings.Default.EnablePenDataInbox)
            {
                fileSystemPenDataProvider.Directory = Properties.Settings.Default.PenDataInbox;
                fileSystemPenDataProvider.Start();
            }
            else
            {
                fileSystemPenDataProvider.Stop();
            }

        }
        /// <summary>
        /// Handles one file found in the inbox folder. The format is chosen from the lowercased
        /// extension, so "a.PGC" is treated as ".pgc".
        /// </summary>
        private void PenDataFileAvailable(string path)
        {
            logger.Debug("Got new pgc file from filesystem. Consuming..");
            try
            {
                EvmetixPenData pd;

                string extension = Path.GetExtension(path).ToLowerInvariant();
                if (extension == ".stf2")
                {
                    pd = new STF2(path);
                }
                else if (extension == ".pgc")
                {
                    pd = new PGC(path);
                }
                else if (extension == ".encrypted-stf2")
                {
                    pd = new EncryptedSTF2(path);
                }
                else if (extension == ".encrypted-pgc")
                {
                    pd = new EncryptedPGC(path);
                }
                else
                {
                    // Thrown inside the try: the error is caught below, a tray notification is
                    // shown, and the file is left in place because DeletePenData is skipped.
                    throw new Exception("Unknown file extension on file '" + path + "'");
                }

                var doc = new PenDocument(pd);
                doc.Name = "(From file)";
                penDocumentStorage.AddPenDocument(doc);

                // Deleted only after AddPenDocument returned, so a failed store leaves the file in
                // the inbox.
                fileSystemPenDataProvider.DeletePenData(path);
            }
            catch (Exception e)
            {
                guiForm.ShowSystemTrayNotification("Unable to handle pen file '" + path + "': " + e.Message,
                    ToolTipIcon.Error);
                logger.Error("Unable to handle pen file from disk: '" + path + "'", e);
            }

        }
        /// <summary>
        /// The queue manager shares the communicator and storage instances and runs on its own
        /// thread until OnApplicationExit stops it.
        /// </summary>
        private void StartPenDocumentQueue()
        {
            var penDocQueueMgr = new PenDocumentQueueManager(this.norroTorCommunicator, this.penDocumentStorage);
            penDocumentQueueManagerThread = new Thread(new ThreadStart(penDocQueueMgr.Run));
            penDocumentQueueManagerThread.Start();
        }
        private void CreatePenDataProvider()
        {
            penProvider = new PenProvider();
            penProvider.NorroTorCommunicator = norroTorCommunicator;

            penProvider.PenDataAvailable += new PenProvider.PenDataAvailableHandler(PenDataAvailable);
            penProvider.PenUnlockRequired += new PenProvider.PenUnlockRequiredHandler(penDataProvider_PenUnlockRequired);
        }
        /// <summary>
        /// Tries the password stored for this pen's id first. If there is none, or Unlock throws,
        /// the UnlockPenForm dialog is shown modally instead.
        /// </summary>
        private void penDataProvider_PenUnlockRequired(IPen pen)
        {
            bool unlocked = false;

            // try unlock with stored password first
            if (Properties.Settings.Default.GetPenPassword(pen.GetId()) != null)
            {
                try
                {
                    var security = (IPenSecurity)pen;
                    logger.Info("ALFApplicationContext::Unlocking pen using stored password");
                    security.Unlock(Properties.Settings.Default.GetPenPassword(pen.GetId()));
                    unlocked = true;
                }
                catch (Exception e) { logger.Warn("ALFApplicationContext::Unlock failed: " + e); }
            }

            if (!unlocked)
            {
                logger.Info("ALFApplicationContext::Requesting pen password");
                var form = new UnlockPenForm(pen);
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog();
                form.Dispose();
            }

        }
        private void CreatePenDocumentStorage()
        {
            penDocumentStorage = PenDocumentStorage.Instance;
            penDocumentStorage.Load();
        }
        private void CreateGUI()
        {
            guiForm = new NorroTorGUI();
            guiForm.Shown += new EventHandler(OnFormShown);
            guiForm.Closing += new CancelEventHandler(OnFormClosing);
            guiForm.Closed += new EventHandler(OnFormClosed);
        }
        /// <summary>
        /// Builds one document per non-empty pen data block, stores all of them, then clears the
        /// pen. Empty blocks, and STF2 blocks that convert to no PGC bytes, are skipped.
        /// </summary>
        private void PenDataAvailable(IPen pen, IPenData[] penDatas)
        {
            logger.Info("PenDataAvailable: " + pen.GetId());

            var penDocs = new List<PenDocument>();

            foreach (IPenData penData in penDatas)
            {
                if (penData.GetDataSize() == 0)
                {
                    continue;
                }
                var penDataStream = penData.GetAsStream();

                if (penData.GetDataType() == PenDataType.EncryptedPGC)
                {
                    logger.Info("Handling encrypted PGC in pen " + pen.GetId());
                    var p = new EncryptedPGC(penData, pen.GetId());
                    penDocs.Add(new PenDocument(p, true));
                }
                else if (penData.GetDataType() == PenDataType.STF2)
                {
                    // Converts the STF2 stream to PGC only to test whether it has content; the
                    // conversion result is not kept.
                    if(EvmetixPenData.ConvertSTF2ToPGC(penDataStream).Length == 0)
                    {
                        continue;
                    }
                    logger.Info("Handling STF2 data in pen " + pen.GetId());
                    var p = new STF2(penData, pen.GetId());
                    penDocs.Add(new PenDocument(p, true));
                }
                else if (penData.GetDataType() == PenDataType.EncryptedSTF2)
                {
                    logger.Info("Handling encrypted STF2 data in pen " + pen.GetId());
                    var p = new EncryptedSTF2(penData, pen.GetId());
                    penDocs.Add(new PenDocument(p, true));
                }
                else if (penData.GetDataType() == PenDataType.PGC)
                {
                    logger.Info("Handling PGC data in pen " + pen.GetId());
                    var p = new PGC(penData, pen.GetId());
                    penDocs.Add(new PenDocument(p, true));
                }                
                else
                {
                    // Thrown before anything is stored, so one block of an unknown type means no
                    // documents from this pen are stored and its strokes are not removed.
                    throw new NotImplementedException("Pen data type '" +
                                                      penData.GetDataType().ToString() +
                                                      "' support not implemented yet");
                }
            }

            // Strokes are removed only after every document was added; if any AddPenDocument
            // throws, RemoveStrokes is skipped and the data stays on the pen.
            try
            {
                foreach (var d in penDocs)
                {
                    penDocumentStorage.AddPenDocument(d);
                }
                RemoveStrokes(pen);
            }
            catch (Exception e)
            {
                var msg= "Failed saving strokes from pen! Please check log files and report. Strokes are still in pen";
                logger.Error(msg, e);
                guiForm.ShowErrorMessageBox(msg, "Failed saving strokes");
            }
        }
        /// <summary>
        /// Errors here are only logged: the documents are already stored, so strokes left on the
        /// pen may be read and stored again on the next read.
        /// </summary>
        private void RemoveStrokes(IPen pen)
        {
            try
            {
                logger.Info("Removing all strokes from pen " + pen.GetId());
                (pen as IPenStrokes).RemoveStrokes();
            }
            catch (Exception e)
            {
                var msg = "Pen reported failing to remove strokes: '" + e.Message + "'. ";
                msg += "If the strokes were indeed were not deleted, documents may be submitted again. Please report this.";
                logger.Error(msg, e);
            }
        }
        /// <summary>
        /// Reapplies the inbox directory and enable flag and reloads the communicator's credentials
        /// from the current settings values.
        /// </summary>
        private void Default_SettingsSaving(object sender, CancelEventArgs e)
        {
            SetupFileSystemPenDataProvider();
            norroTorCommunicator.loadCredentials();
        }
        private void OnApplicationExit(object sender, EventArgs e)
        {
            logger.Info("ApplicationExit: Shutting down");
            if (penDocumentQueueManagerThread != null && penDocumentQueueManagerThread.IsAlive)
            {
                // Thread.Abort stops the queue manager wherever it is; the storage was already
                // persisted in OnFormClosed when the exit came from closing the form.
                penDocumentQueueManagerThread.Abort();
            }
            // A new delegate for the same instance method compares equal, so this removes the
            // handler added in the constructor.
            Application.ApplicationExit -= new EventHandler(OnApplicationExit);
        }
        private void OnFormShown(object sender, EventArgs e)
        {
            logger.Info("ALFApplicationContext::Form shown");
        }
        private void OnFormClosing(object sender, CancelEventArgs e)
        {
            logger.Info("ALFApplicationContext::Form closing");
        }
        /// <summary>
        /// Closing the main form ends the application: pens are released and storage is persisted
        /// before Application.Exit raises ApplicationExit.
        /// </summary>
        private void OnFormClosed(object sender, EventArgs e)
        {
            logger.Info("ALFApplicationContext::Form closed");
            penProvider.disposePens();
            penDocumentStorage.Persist();
            Application.Exit();
        }

        /// <summary>
        /// Logs the exception as fatal, shows its message in a dialog, then exits the application.
        /// </summary>
        private void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs args)
        {
            Exception e = (Exception)args.ExceptionObject;
            logger.Fatal("Unhandled exception : ", e);
            guiForm.ShowErrorMessageBox("An unexpected error has occurred: '"+e.Message+"'\nPlease check the logfiles for more information.\nPress OK to close Evmetix Live™ Forms.", "An error has occurred");
            Application.Exit();
        }

        private string GetVersionString()
        {
            // The result is the assembly name and its four-part version, separated by a space.
            var version = Assembly.GetExecutingAssembly().GetName().Version;
            return Assembly.GetExecutingAssembly().GetName().Name + " " + version;            
        }

        public static string GetAppDataDirectory()
        {
            var basedir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // The result is the roaming application-data folder followed by two fixed subfolders,
            // for example basedir + "\Evmetix\NorroTor" on Windows. GetFullPath normalises the joined
            // string.
            var parts = new[] { basedir, Path.DirectorySeparatorChar.ToString(), "Evmetix", Path.DirectorySeparatorChar.ToString(), "NorroTor" };
            return Path.GetFullPath(string.Concat(parts));
        }
    }
}
