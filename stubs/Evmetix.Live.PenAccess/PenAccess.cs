// STAND-IN for the maker's pen access library (Evmetix.Live.PenAccess.Common and .Client) and the
// pen dock service behind it. A folder plays the dock: each subfolder is a docked pen named by its
// id, each file in it a data block typed by its extension, and a "password" file locks the pen.
// The folder is named by the environment variable EVMETIX_PEN_DOCK.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Evmetix.Live.PenAccess.Common;

namespace Evmetix.Live.PenAccess.Common
{
    public enum PenDataType
    {
        PGC,
        EncryptedPGC,
        STF2,
        EncryptedSTF2
    }

    public class PageAddress
    {
        private readonly string address;

        public PageAddress(string address)
        {
            this.address = address.Trim();
        }

        public override string ToString() { return address; }
        public override bool Equals(object obj) { return obj is PageAddress && ((PageAddress)obj).address == address; }
        public override int GetHashCode() { return address.GetHashCode(); }
    }

    public interface IPen
    {
        string GetId();
        IPenData[] GetPenData();
    }

    public interface IPenSecurity
    {
        bool IsLocked { get; }
        /// <summary>Throws UnauthorizedAccessException on a wrong password.</summary>
        void Unlock(string password);
    }

    public interface IPenStrokes
    {
        void RemoveStrokes();
    }

    public interface IPenData
    {
        long GetDataSize();
        Stream GetAsStream();
        PenDataType GetDataType();
    }
}

namespace Evmetix.Live.PenAccess.Client
{
    /// <summary>The dock service's client: the docked pens and an event for each newly docked one.</summary>
    public class PenClient : IDisposable
    {
        public const string DockVariable = "EVMETIX_PEN_DOCK";
        private FileSystemWatcher watcher;

        public event Action<IPen> PenDocked;

        public static string DockFolder
        {
            get { return Environment.GetEnvironmentVariable(DockVariable); }
        }

        private static bool DockExists
        {
            get { return !string.IsNullOrEmpty(DockFolder) && Directory.Exists(DockFolder); }
        }

        public PenClient()
        {
            if (!DockExists)
                return;
            watcher = new FileSystemWatcher(DockFolder);
            watcher.Created += (sender, e) => Docked(e.FullPath);
            watcher.Renamed += (sender, e) => Docked(e.FullPath);
            watcher.EnableRaisingEvents = true;
        }

        private void Docked(string path)
        {
            // A pen is reported once its folder has settled
            Thread.Sleep(500);
            if (Directory.Exists(path) && PenDocked != null)
                PenDocked(new DockedPen(path));
        }

        public IPen[] GetDockedPens()
        {
            if (!DockExists)
                return new IPen[0];
            return Directory.GetDirectories(DockFolder).OrderBy(d => d).Select(d => (IPen)new DockedPen(d)).ToArray();
        }

        public void Dispose()
        {
            if (watcher != null)
                watcher.Dispose();
            watcher = null;
        }
    }

    internal class DockedPen : IPen, IPenSecurity, IPenStrokes
    {
        private static readonly Dictionary<string, PenDataType> Types = new Dictionary<string, PenDataType>
        {
            { ".pgc", PenDataType.PGC }, { ".encrypted-pgc", PenDataType.EncryptedPGC },
            { ".stf2", PenDataType.STF2 }, { ".encrypted-stf2", PenDataType.EncryptedSTF2 }
        };
        private readonly string folder;
        private bool unlocked;

        public DockedPen(string folder)
        {
            this.folder = folder;
        }

        private string PasswordFile { get { return Path.Combine(folder, "password"); } }

        public string GetId() { return Path.GetFileName(folder); }

        public bool IsLocked { get { return !unlocked && File.Exists(PasswordFile); } }

        public void Unlock(string password)
        {
            if (IsLocked && File.ReadAllText(PasswordFile).Trim() != password)
                throw new UnauthorizedAccessException("Wrong password for pen " + GetId());
            unlocked = true;
        }

        private IEnumerable<string> DataFiles()
        {
            return Directory.GetFiles(folder).Where(f => Types.ContainsKey(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f);
        }

        private void RequireUnlocked()
        {
            if (IsLocked)
                throw new UnauthorizedAccessException("Pen " + GetId() + " is locked");
        }

        public IPenData[] GetPenData()
        {
            RequireUnlocked();
            return DataFiles().Select(f => (IPenData)new PenDataBlock(File.ReadAllBytes(f), Types[Path.GetExtension(f).ToLowerInvariant()])).ToArray();
        }

        public void RemoveStrokes()
        {
            RequireUnlocked();
            foreach (var f in DataFiles())
                File.Delete(f);
        }
    }

    internal class PenDataBlock : IPenData
    {
        private readonly byte[] data;
        private readonly PenDataType type;

        public PenDataBlock(byte[] data, PenDataType type)
        {
            this.data = data;
            this.type = type;
        }

        public long GetDataSize() { return data.Length; }
        public Stream GetAsStream() { return new MemoryStream(data, false); }
        public PenDataType GetDataType() { return type; }
    }
}
