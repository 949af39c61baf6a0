/*
 * End-to-end tests of NorroTor running inside the shared fixture. Each test docks a pen folder,
 * writes inbox files or adds documents directly, then polls the document storage or the file
 * system until the expected state appears or the wait times out. Each test uses its own pen id, so
 * documents left in the shared storage by other tests do not match its queries. User actions are
 * replayed by calling the main window's private handlers by reflection on the UI thread. Settings
 * and the dock variable changed by a test are restored in finally blocks, because later tests use
 * the same process.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CredentialManagement;
using NorroTor.NorroTorCommunicator.RestfulApi;
using NorroTor.PenDataProvider;
using Evmetix.Live.PenAccess.Common;
using Xunit;
using Status = NorroTor.PenDocument.DocumentStatus;

namespace NorroTor.Tests
{
    [Collection("NorroTor")]
    public class NorroTorTests
    {
        private const string InspectionStf2 = "STF2\npage 70.0.0.0 pen\nstroke 1,1 2,2\n";
        private const string TimesheetPgc = "PGC 1.1\npage 70.0.0.2\nstroke 3,3\n";
        private readonly NorroTorFixture app;

        public NorroTorTests(NorroTorFixture app)
        {
            this.app = app;
        }

        /// <summary>Selects a document in the list and clicks an item of its context menu.</summary>
        private void ClickMenu(PenDocument document, string item)
        {
            // Field and menu item names must match the ones declared by the main window's
            // designer.
            var list = NorroTorFixture.Field<ListBox>(app.Gui, "penDocumentsListBox");
            var menu = NorroTorFixture.Field<ContextMenuStrip>(app.Gui, "penDocumentListContextMenuStrip");
            // The selection is cleared first so that only this document is selected when the
            // handler runs.
            list.ClearSelected();
            list.SelectedItem = document;
            NorroTorFixture.Call(app.Gui, "penDocumentListContextMenuStrip_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items[item]));
        }

        private PenDocument WaitForDocument(Func<PenDocument, bool> match, string what)
        {
            PenDocument found = null;
            // The assignment inside the condition keeps the last match; each poll reads the
            // storage on the UI thread.
            NorroTorFixture.WaitFor(() => (found = app.Documents.FirstOrDefault(match)) != null, what);
            return found;
        }

        [Fact]
        public void StartMovesOldCredentialsAndOpensTheMainWindow()
        {
            var credential = new Credential { Target = "NorroTor" };
            // Load fills the username from the "NorroTor" entry, into which start-up moved the
            // fixture's old login.
            credential.Load();

            Assert.Equal("alice", credential.Username);
            Assert.False(new Credential { Target = "Formidable" }.Exists());
            Assert.True(app.OnUi(() => app.Gui.Visible));
        }

        [Fact]
        public void ShowMeMessageShowsTheHiddenWindow()
        {
            Assert.True(app.OnUi(() =>
            {
                app.Gui.Hide();
                // A WM_SHOWMEALF message for the window's own handle, passed directly to WndProc,
                // must make the hidden window visible again.
                var message = Message.Create(app.Gui.Handle, NorroTorGUI.NativeMethods.WM_SHOWMEALF, IntPtr.Zero, IntPtr.Zero);
                NorroTorFixture.Call(app.Gui, "WndProc", message);
                return app.Gui.Visible;
            }));
        }

        [Fact]
        public void DockedPenBlocksBecomeDocumentsAndItsStrokesAreRemoved()
        {
            // Four blocks: a and b carry strokes, c has a page with no strokes and d is empty.
            // Only a and b may give documents that need splitting, STF2 then PGC in file order.
            string pen = app.DockPen("PEN-DOCKED", "a.stf2", InspectionStf2, "b.pgc", TimesheetPgc, "c.stf2", "STF2\npage 70.0.0.1 pen\n", "d.pgc", "");

            NorroTorFixture.WaitFor(() => Directory.GetFiles(pen).Length == 0, "the pen's strokes to be removed");
            var documents = app.AddedFrom("PEN-DOCKED").Where(d => d.NeedsSplitting).ToArray();
            Assert.Equal(new[] { typeof(STF2), typeof(PGC) }, documents.Select(d => d.PenData.GetType()));
        }

        [Fact]
        public void LockedPenIsUnlockedWithItsStoredPassword()
        {
            // The stored password matches the pen's password file, so the pen can be read without
            // asking the user.
            Properties.Settings.Default.SetPenPassword("PEN-LOCKED", "pw42");
            string pen = app.DockPen("PEN-LOCKED", "password", "pw42", "a.pgc", TimesheetPgc);

            NorroTorFixture.WaitFor(() => !File.Exists(Path.Combine(pen, "a.pgc")), "the locked pen to be read");
            Assert.Single(app.AddedFrom("PEN-LOCKED").Where(d => d.NeedsSplitting));
        }

        [Fact]
        public void InboxFilesBecomeDocumentsAndOtherFilesStay()
        {
            Directory.CreateDirectory(app.Inbox);
            File.WriteAllText(Path.Combine(app.Inbox, "inbox.PGC"), TimesheetPgc);
            File.WriteAllText(Path.Combine(app.Inbox, "inbox.stf2"), InspectionStf2);
            File.WriteAllText(Path.Combine(app.Inbox, "inbox.txt"), "not pen data");

            // The upper-case .PGC extension is taken as well; only the .txt file may remain.
            NorroTorFixture.WaitFor(() => Directory.GetFiles(app.Inbox, "inbox.*").Length == 1, "the pen files to be taken");
            Assert.True(File.Exists(Path.Combine(app.Inbox, "inbox.txt")));
            // Files from the inbox carry the pen id "unknown", come from the File source and never
            // need splitting.
            var fromFiles = app.AddedFrom("unknown").Where(d => d.PenData.Source == EvmetixPenData.SourceDevice.File && !d.NeedsSplitting);
            Assert.Contains(fromFiles, d => d.PenData is PGC);
            Assert.Contains(fromFiles, d => d.PenData is STF2);
        }

        [Fact]
        public void PenDocumentIsSplitPerFormAndEachFormIsSent()
        {
            app.DockPen("PEN-SPLIT", "a.stf2", "STF2\npage 70.0.0.0 pen\nstroke 1,1\npage 70.0.0.2 pen\nstroke 2,2\npage 70.9.9.9 pen\nstroke 3,3\n");

            var inspection = WaitForDocument(d => d.PenData.PenID == "PEN-SPLIT" && d.Name == "Inspection report" && d.Status == Status.OK, "the inspection form");
            var timesheet = WaitForDocument(d => d.PenData.PenID == "PEN-SPLIT" && d.Name == "Timesheet" && d.Status == Status.OK, "the timesheet form");
            var original = WaitForDocument(d => d.PenData.PenID == "PEN-SPLIT" && d.NeedsSplitting, "the original");
            // The original document stays in the list as failed, named after the count of
            // unrecognized pages, with a message ending in their address.
            Assert.Equal(Status.Failed, original.Status);
            Assert.Equal("1 page was not recognized by the system", original.Name);
            Assert.EndsWith("70.9.9.9", original.Message);
            Assert.Equal(new[] { new PageAddress("70.0.0.2") }, timesheet.PenData.PageIDs);
            // The server stores each received form under its DocId, with the extension of the data
            // type.
            Assert.True(File.Exists(Path.Combine(app.Received, inspection.DocId + ".stf2")));
        }

        [Fact]
        public void ServerVerdictsDropFailOrRetryADocument()
        {
            // Data without strokes: 412 stf_missing_strokes drops the document
            app.DockPen("PEN-412", "a.pgc", "PGC 1.1\npage 70.0.0.0\n");
            // The document is first added and then dropped, so its addition is awaited before its
            // removal.
            NorroTorFixture.WaitFor(() => app.AddedFrom("PEN-412").Length == 1, "the strokeless document");
            var dropped = app.AddedFrom("PEN-412")[0];
            NorroTorFixture.WaitFor(() => !app.Documents.Contains(dropped), "the strokeless document to be dropped");

            // No page of a known form: 400 with X-XMS-AutoRetry -1 fails it
            var unknown = new PenDocument(new PGC(System.Text.Encoding.UTF8.GetBytes("PGC 1.1\npage 70.9.9.9\nstroke 1,1\n"), new PageAddress[0], "PEN-400"));
            app.OnUi(() => PenDocumentStorage.Instance.AddPenDocument(unknown));
            NorroTorFixture.WaitFor(() => unknown.Status == Status.Failed, "the unknown form to fail");
            Assert.Equal("No page of a known form", unknown.Message);

            // No answer: Retry, for a split as for a submit
            var communicator = new RestfulCommunicator();
            // Points a separate communicator at a free port where nothing listens, so every send
            // gets no answer.
            communicator.setCredentials("alice", "secret", "localhost:" + NorroTorFixture.FreePort(), "", "", "", 3128);
            foreach (bool needsSplitting in new[] { true, false })
            {
                var document = new PenDocument(new PGC(System.Text.Encoding.UTF8.GetBytes(TimesheetPgc), new[] { new PageAddress("70.0.0.2") }, "PEN-DOWN"), needsSplitting);
                // The status is checked right after the call, so SendDocument finishes its attempt
                // before it returns.
                communicator.SendDocument(document);
                Assert.Equal(Status.Retry, document.Status);
                Assert.False(string.IsNullOrEmpty(document.Message));
            }
        }

        [Fact]
        public void ConnectionTestGivesTheServersReason()
        {
            string server = "localhost:" + app.Port;

            // Null means success; a wrong password gives the server's reason, and an unreachable
            // server gives some other non-null message.
            Assert.Null(LoginForm.TestLogin("alice", "secret", server, "", "", "", 3128));
            Assert.Equal("Authentication failed, please check your credentials", LoginForm.TestLogin("alice", "wrong", server, "", "", "", 3128));
            Assert.NotNull(LoginForm.TestLogin("alice", "secret", "localhost:" + NorroTorFixture.FreePort(), "", "", "", 3128));
        }

        [Fact]
        public void ContextMenuDeletesAndShowsHistory()
        {
            app.DockPen("PEN-MENU", "a.pgc", TimesheetPgc);
            var document = WaitForDocument(d => d.PenData.PenID == "PEN-MENU" && d.Status == Status.OK, "the document to be sent");

            var history = app.OnUi(() =>
            {
                ClickMenu(document, "historyToolStripMenuItem");
                var form = Application.OpenForms.OfType<HistoryForm>().Last();
                // The second column of the history list holds each status the document went
                // through.
                var items = NorroTorFixture.Field<ListView>(form, "historyListView").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
                form.Close();
                // The Delete key acts on the document still selected by ClickMenu.
                NorroTorFixture.Call(app.Gui, "penDocumentsListBox_KeyUp", null, new KeyEventArgs(Keys.Delete));
                return items;
            });

            Assert.Equal(new[] { "New", "Sending", "OK" }, history);
            Assert.DoesNotContain(document, app.Documents);
        }

        [Fact]
        public void DocumentsAndTheirStrokesSurviveARestart()
        {
            app.DockPen("PEN-RESTART", "a.pgc", TimesheetPgc);
            WaitForDocument(d => d.PenData.PenID == "PEN-RESTART", "a document");

            app.OnUi(() =>
            {
                var storage = PenDocumentStorage.Instance;
                // Records each document's data by identifier, persists the storage and empties it.
                // The empty-list label must then show, and Load must bring back the same
                // identifiers with the same bytes.
                var before = storage.ToDictionary(d => d.Identifier, d => d.PenData.Data);
                storage.Persist();
                foreach (var document in storage.ToArray())
                    storage.Remove(document);
                Assert.True(NorroTorFixture.Field<Label>(app.Gui, "noDocumentsInListLabel").Visible);

                storage.Load();
                Assert.Equal(before.Keys, storage.Select(d => d.Identifier));
                Assert.All(storage, d => Assert.Equal(before[d.Identifier], d.PenData.Data));
            });
        }

        private void SaveSettings(int port, bool inbox)
        {
            app.OnUi(() =>
            {
                // The form is never shown; its constructor loads the current settings, so only the
                // two fields set below differ when the Save handler runs.
                using (var form = new SettingsForm { NorroTorGUI = app.Gui })
                {
                    NorroTorFixture.Field<TextBox>(form, "serverTextBox").Text = "localhost:" + port;
                    NorroTorFixture.Field<CheckBox>(form, "enablePenDataInboxCheckBox").Checked = inbox;
                    NorroTorFixture.Call(form, "saveButton_Click", null, EventArgs.Empty);
                }
            });
        }

        [Fact]
        public void SavedSettingsRedirectSendingAndSwitchTheInbox()
        {
            string parked = Path.Combine(app.Inbox, "parked.pgc");
            try
            {
                // Sends to a dead port with the inbox off: the new document must end up as Retry,
                // and the parked file must still be there after two seconds.
                SaveSettings(NorroTorFixture.FreePort(), false);
                app.DockPen("PEN-MOVED", "a.pgc", TimesheetPgc);
                var document = WaitForDocument(d => d.PenData.PenID == "PEN-MOVED" && d.Status == Status.Retry, "no answer from the new server");
                File.WriteAllText(parked, TimesheetPgc);
                System.Threading.Thread.Sleep(2000);
                Assert.True(File.Exists(parked));

                // Restoring the real server and the inbox lets a resend from the menu succeed as a
                // Timesheet and lets the inbox take the parked file.
                SaveSettings(app.Port, true);
                app.OnUi(() => ClickMenu(document, "resendToolStripMenuItem"));
                WaitForDocument(d => d.PenData.PenID == "PEN-MOVED" && d.Name == "Timesheet" && d.Status == Status.OK, "the resent document");
                NorroTorFixture.WaitFor(() => !File.Exists(parked), "the inbox to take the file");
            }
            finally
            {
                // Restores the real server and the inbox even if the test fails, because later
                // tests rely on both.
                SaveSettings(app.Port, true);
            }
        }

        [Fact]
        public void ClosingHidesToTheTray()
        {
            app.OnUi(() =>
            {
                // Closing only hides the window; a click on the tray icon shows it again.
                app.Gui.Close();
                Assert.False(app.Gui.Visible);
                NorroTorFixture.Call(app.Gui, "systemTrayNotifyIcon_Click", null, EventArgs.Empty);
                Assert.True(app.Gui.Visible);
            });
        }

        [Fact]
        public void AboutShowsNameAndVersion()
        {
            // The box is built but never shown; its label is checked for the product name and
            // version.
            Assert.Equal("NorroTor 1.0.0.0", app.OnUi(() => NorroTorFixture.Field<Label>(new AboutBox(), "productLabel").Text));
        }

        [Fact]
        public void StatusBarTellsWhenThePenServiceIsDown()
        {
            // Runs one tick of the status timer's handler and returns the label's text, or an
            // empty string while the label is hidden.
            Func<string> tick = () => app.OnUi(() =>
            {
                NorroTorFixture.Call(app.Gui, "apcsStatusCheckTimer_Tick", null, EventArgs.Empty);
                var label = NorroTorFixture.Field<ToolStripStatusLabel>(app.Gui, "apcsStatusLabel");
                return label.Visible ? label.Text : "";
            });
            try
            {
                Assert.Equal("", tick());
                Environment.SetEnvironmentVariable("EVMETIX_PEN_DOCK", Path.Combine(app.Root, "no-dock"));
                Assert.Contains("is not running", tick());
                Environment.SetEnvironmentVariable("EVMETIX_PEN_DOCK", null);
                Assert.Contains("is not installed", tick());
            }
            finally
            {
                // The real dock is put back because the fixture's pen client and the later tests
                // read it.
                Environment.SetEnvironmentVariable("EVMETIX_PEN_DOCK", app.Dock);
            }
        }
    }
}
