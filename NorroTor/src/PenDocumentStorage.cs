using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using Common.Logging;

namespace NorroTor
{
    /// <summary>
    /// The document list, bound to the main window's list box. Documents arrive from the timer, the
    /// inbox watcher and the queue thread, so every change is made on the thread that created the
    /// storage (the UI thread) and reaches the list box there.
    /// </summary>
    public class PenDocumentStorage : BindingList<PenDocument>
    {
        private static readonly object instanceLock = new object();
        private static PenDocumentStorage instance;

        private ILog logger = NorroTorLogger.Logger;
        private readonly SynchronizationContext uiContext = SynchronizationContext.Current;
        private readonly int uiThreadId = Thread.CurrentThread.ManagedThreadId;
        private readonly object persistLock = new object();

        private PenDocumentStorage()
        {
        }

        public static PenDocumentStorage Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (instance == null)
                        instance = new PenDocumentStorage();
                    return instance;
                }
            }
        }

        private static string StorageFile
        {
            get { return Path.Combine(NorroTorApplicationContext.GetAppDataDirectory(), "PenDocuments.bin"); }
        }

        private void OnUiThread(Action action)
        {
            if (uiContext == null || Thread.CurrentThread.ManagedThreadId == uiThreadId)
                action();
            else
                uiContext.Send(state => action(), null);
        }

        protected override void InsertItem(int index, PenDocument item)
        {
            OnUiThread(() => base.InsertItem(index, item));
        }

        protected override void RemoveItem(int index)
        {
            OnUiThread(() => base.RemoveItem(index));
        }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            OnUiThread(() => base.OnListChanged(e));
        }

        private PenDocument[] Snapshot()
        {
            PenDocument[] documents = null;
            OnUiThread(() => documents = this.ToArray());
            return documents;
        }

        /// <summary>
        /// Reads the persisted list. A document that was being sent when the list was saved is sent again.
        /// </summary>
        public void Load()
        {
            if (!File.Exists(StorageFile))
                return;
            List<PenDocument> documents;
            lock (persistLock)
                using (var stream = File.OpenRead(StorageFile))
                    documents = (List<PenDocument>)new BinaryFormatter().Deserialize(stream);
            foreach (var document in documents)
            {
                if (document.IsSending)
                    document.Status = PenDocument.DocumentStatus.Retry;
                Add(document);
            }
            logger.Info("PenDocumentStorage::Loaded " + documents.Count + " documents");
        }

        /// <summary>
        /// Writes the list; the stroke bytes of each document go to their own file.
        /// </summary>
        public void Persist()
        {
            var documents = Snapshot().ToList();
            lock (persistLock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(StorageFile));
                using (var stream = File.Create(StorageFile))
                    new BinaryFormatter().Serialize(stream, documents);
            }
            logger.Debug("PenDocumentStorage::Persisted " + documents.Count + " documents");
        }

        public void AddPenDocument(PenDocument document)
        {
            logger.Info("PenDocumentStorage::Adding " + document);
            Add(document);
            Persist();
        }

        /// <summary>
        /// Copies what the server said of a document onto the stored document with its identifier.
        /// </summary>
        public void MergePenDocuments(PenDocument document)
        {
            PenDocument stored = GetPenDocument(document.Identifier);
            if (stored == null || stored == document)
                return;
            stored.Name = document.Name;
            stored.DocId = document.DocId;
            stored.Message = document.Message;
            stored.Submits = document.Submits;
            stored.Status = document.Status;
        }

        public PenDocument GetPenDocument(string identifier)
        {
            return Snapshot().FirstOrDefault(d => d.Identifier == identifier);
        }

        public bool HasSendingDocuments()
        {
            return Snapshot().Any(d => d.IsSending);
        }

        public PenDocument[] GetWaitingDocuments()
        {
            return Snapshot().Where(d => d.IsWaiting).ToArray();
        }
    }
}
