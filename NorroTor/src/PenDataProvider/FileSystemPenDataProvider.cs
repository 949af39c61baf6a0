/*
 * Reports pen data files in a folder to handlers of PenDataFileAvailable. Start replaces any
 * earlier watcher, creates the folder, watches it for created and renamed files, then reports
 * files already there; Stop disposes the watcher. Arrivals from the watcher are handled on
 * thread-pool threads, wait half a second, and are reported only if watching continues and the
 * file still exists.
 */
using System;
using System.IO;
using System.Threading;
using Common.Logging;

namespace NorroTor.PenDataProvider
{
    /// <summary>
    /// Watches the inbox folder: once started, every file already there and each new one is reported.
    /// </summary>
    public class FileSystemPenDataProvider
    {
        public delegate void PenDataFileAvailableHandler(string path);

        public event PenDataFileAvailableHandler PenDataFileAvailable;

        private ILog logger = NorroTorLogger.Logger;
        private FileSystemWatcher watcher;

        public FileSystemPenDataProvider(string directory)
        {
            Directory = directory;
        }

        /// <summary>
        /// The folder watched from the next Start().
        /// </summary>
        public string Directory { get; set; }

        public void Start()
        {
            // Stopping first keeps a repeated Start from leaving an earlier watcher raising
            // events.
            Stop();
            logger.Info("FileSystemPenDataProvider::Watching inbox '" + Directory + "'");
            System.IO.Directory.CreateDirectory(Directory);
            watcher = new FileSystemWatcher(Directory);
            watcher.Created += (sender, e) => Arrived(e.FullPath);
            watcher.Renamed += (sender, e) => Arrived(e.FullPath);
            watcher.EnableRaisingEvents = true;
            // Watching starts before this listing, so a file created meanwhile can reach handlers
            // twice, once from the event and once from the loop.
            foreach (var path in System.IO.Directory.GetFiles(Directory))
            {
                Report(path);
            }
        }

        public void Stop()
        {
            if (watcher != null)
            {
                logger.Info("FileSystemPenDataProvider::Stopped watching inbox");
                watcher.Dispose();
                watcher = null;
            }
        }

        public void DeletePenData(string path)
        {
            File.Delete(path);
        }

        private void Arrived(string path)
        {
            // Give the writer of a new file a moment to finish it
            Thread.Sleep(500);
            // A null watcher means Stop ran during the sleep, and File.Exists drops a file deleted
            // or renamed away meanwhile.
            if (watcher != null && File.Exists(path))
            {
                Report(path);
            }
        }

        private void Report(string path)
        {
            // With no handler subscribed, the path is dropped rather than kept for later.
            if (PenDataFileAvailable != null)
            {
                PenDataFileAvailable(path);
            }
        }
    }
}
