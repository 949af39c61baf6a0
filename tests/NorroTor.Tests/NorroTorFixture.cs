/*
 * Starts one NorroTor instance shared by every test class in the "NorroTor" collection, with
 * parallel tests turned off for the assembly because all tests share process-wide state: the
 * EVMETIX_PEN_DOCK variable, the default settings and the credential store. The constructor
 * creates a temporary root, points the dock variable and the settings at it, starts the Python
 * forms server and replaces the stored login. It then runs NorroTorApplicationContext on an STA
 * thread and waits until the main window is found. Tests reach that window through OnUi, which
 * marshals calls onto the UI thread, and through reflection helpers for private members. Added
 * records each document appended to the storage, so tests can still see documents that were later
 * removed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CredentialManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorroTor.Tests
{
    /// <summary>
    /// xUnit builds the fixture once for all classes marked [Collection("NorroTor")] and disposes
    /// it after the last of them.
    /// </summary>
    [CollectionDefinition("NorroTor")]
    public class NorroTorCollection : ICollectionFixture<NorroTorFixture>
    {
    }

    /// <summary>
    /// NorroTor as the program runs it: the forms-server stand-in on a free local port, a pen dock and
    /// an inbox folder, and NorroTorApplicationContext on its own UI thread with a stored (old) login.
    /// </summary>
    public class NorroTorFixture : IDisposable
    {
        /// <summary>
        /// A new GUID per run gives a fresh folder, so files left from an earlier run are never
        /// picked up.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "norrotor-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so the port is known when the server
        /// is started.
        /// </summary>
        public readonly int Port = FreePort();
        public NorroTorGUI Gui;
        /// <summary>
        /// Written on the UI thread by the storage listener and read on test threads, so every
        /// access locks the list.
        /// </summary>
        public readonly List<PenDocument> Added = new List<PenDocument>();
        private readonly Process server;
        private readonly Thread uiThread;

        public string Dock { get { return Path.Combine(Root, "dock"); } }
        public string Inbox { get { return Path.Combine(Root, "inbox"); } }
        public string Received { get { return Path.Combine(Root, "server", "documents"); } }

        public NorroTorFixture()
        {
            Directory.CreateDirectory(Dock);
            // Set before NorroTorApplicationContext is created, because the pen-dock client reads
            // the folder when it is constructed.
            Environment.SetEnvironmentVariable("EVMETIX_PEN_DOCK", Dock);
            server = StartServer(Port);
            // Only the old "Formidable" login exists at start, so the start-up test can check that
            // it is moved to "NorroTor" and removed.
            new Credential { Target = "NorroTor" }.Delete();
            new Credential { Target = "Formidable", Username = "alice", Password = "secret" }.Save();
            var settings = Properties.Settings.Default;
            settings.NorroTorAddress = "localhost:" + Port;
            settings.EnablePenDataInbox = true;
            settings.PenDataInbox = Inbox;
            settings.Save();

            // The UI thread signals ready once the window and the listener exist, or after
            // catching a failure, so the wait ends either way and the exception is then reported
            // through failure.
            var ready = new ManualResetEvent(false);
            Exception failure = null;
            uiThread = new Thread(() =>
            {
              try {
                var context = new NorroTorApplicationContext();
                // Single throws unless exactly one NorroTorGUI is open; that exception lands in
                // the catch below.
                Gui = Application.OpenForms.OfType<NorroTorGUI>().Single();
                PenDocumentStorage.Instance.ListChanged += (sender, e) =>
                {
                    // Only additions are recorded; right after an add, e.NewIndex is the new
                    // document's position in the storage.
                    if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded)
                        lock (Added) Added.Add(PenDocumentStorage.Instance[e.NewIndex]);
                };
                ready.Set();
                // Blocks for the life of the program; Dispose ends it through the Quit menu
                // handler.
                Application.Run(context);
              } catch (Exception e) { failure = e; ready.Set(); }
            });
            // Windows Forms expects its UI thread to be in a single-threaded apartment.
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            Assert.True(ready.WaitOne(TimeSpan.FromSeconds(60)), "NorroTor did not start");
            Assert.True(failure == null, "" + failure);
        }

        private Process StartServer(int port)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until a folder contains "stubs", e.g.
            // /repo/tests/bin/Debug/ to /repo/tests/bin and on up to /repo; trimming the slash
            // makes GetDirectoryName go up a level instead of just dropping the slash. With no
            // such folder the walk reaches the root, GetDirectoryName gives null and Path.Combine
            // throws.
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            // The server accepts the same user and password as the saved login and keeps its data
            // under Root/server, which Received points into.
            var process = Process.Start(new ProcessStartInfo("python3", string.Format(
                "\"{0}\" --port {1} --user alice --password secret --data \"{2}\"",
                Path.Combine(dir, "stubs", "formserver", "formserver.py"), port, Path.Combine(Root, "server"))) { UseShellExecute = false });
            // Ready once a TCP connection succeeds; each probe connection is closed at once.
            WaitFor(() => { try { new TcpClient("localhost", port).Close(); return true; } catch (SocketException) { return false; } }, "the forms server");
            return process;
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free port, which is released at once; tests also use
            // such a port as an address where nothing answers.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static void WaitFor(Func<bool> condition, string what, int seconds = 40)
        {
            // The condition is checked at least once and then every 200 ms; after the deadline the
            // assertion fails with the given description.
            var deadline = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < deadline, "Timed out waiting for " + what);
                Thread.Sleep(200);
            }
        }

        public T OnUi<T>(Func<T> function)
        {
            // Invoke runs the function on the UI thread and waits for its result; Gui must already
            // be set.
            return (T)Gui.Invoke(function);
        }

        public void OnUi(Action action)
        {
            Gui.Invoke(action);
        }

        public PenDocument[] Documents
        {
            get { return OnUi(() => PenDocumentStorage.Instance.ToArray()); }
        }

        public PenDocument[] AddedFrom(string penId)
        {
            // Documents stay in this list after the storage drops them, so tests can see ones that
            // are later removed.
            lock (Added) return Added.Where(d => d.PenData.PenID == penId).ToArray();
        }

        /// <summary>Calls a non-public method the way its event would.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            // The method is looked up by name alone, so an overloaded name gives
            // AmbiguousMatchException; handlers get their sender and event arguments from args.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            // Finds private instance fields declared on the object's own type, such as the
            // controls created by a designer file.
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>Docks a pen: its folder is made beside the dock, then moved in whole.</summary>
        public string DockPen(string penId, params string[] nameThenContent)
        {
            // The folder and its files are written outside the dock and then moved in with one
            // Move, so the dock sees a new pen folder with its files already in place. Arguments
            // come in name and content pairs; an odd count throws at i + 1.
            string staged = Path.Combine(Root, "staged", penId);
            Directory.CreateDirectory(staged);
            for (int i = 0; i < nameThenContent.Length; i += 2)
                File.WriteAllText(Path.Combine(staged, nameThenContent[i]), nameThenContent[i + 1]);
            string docked = Path.Combine(Dock, penId);
            Directory.Move(staged, docked);
            return docked;
        }

        public void Dispose()
        {
            // Quitting through the main window's menu handler ends Application.Run; the join is
            // capped at 30 seconds before the server process is killed.
            OnUi(() => Call(Gui, "quitStripMenuItem_Click", null, EventArgs.Empty));
            uiThread.Join(TimeSpan.FromSeconds(30));
            server.Kill();
        }
    }
}
