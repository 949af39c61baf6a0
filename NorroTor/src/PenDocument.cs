/*
 * Holds one document's pen data, what the server reported about it (name, document number,
 * message, submit count) and its status. Each property setter raises PropertyChanged, which the
 * bound list uses to refresh. Every status assignment also appends a timestamped history entry.
 * The Is and Can properties derive from the status which documents the queue picks up, which are
 * in flight, and which the user may delete or resend. Instances are binary-serialized when the
 * list is persisted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NorroTor.PenDataProvider;

namespace NorroTor
{
    /// <summary>
    /// A document in the list: its pen data, what the server made of it and the history of its status.
    /// </summary>
    [Serializable]
    public class PenDocument : INotifyPropertyChanged
    {
        public enum DocumentStatus
        {
            New,
            Sending,
            NorroTorLookingUp,
            Retry,
            OK,
            Failed
        }

        [Serializable]
        public class StatusChange
        {
            public DateTime Time { get; set; }
            public DocumentStatus Status { get; set; }
        }

        /// <summary>
        /// Not serialized, so after a load the handlers are null until bindings attach again;
        /// Changed allows for that.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A fresh GUID for each constructed document. Deserialization restores the saved field
        /// without running this initializer, so the identifier survives a reload.
        /// </summary>
        private readonly string identifier = Guid.NewGuid().ToString();
        private readonly EvmetixPenData penData;
        private readonly bool needsSplitting;
        private readonly List<StatusChange> history = new List<StatusChange>();
        private string name = "";
        private string message = "";
        private int docId;
        private int submits;
        private DocumentStatus status;
        private DateTime retryTime;

        public PenDocument(EvmetixPenData penData) : this(penData, false)
        {
        }

        /// <summary>
        /// A document read from a pen needs splitting: the server divides it into one document per form.
        /// </summary>
        public PenDocument(EvmetixPenData penData, bool needsSplitting)
        {
            this.penData = penData;
            this.needsSplitting = needsSplitting;
            // The stroke bytes are stored under the document's identifier when the list is persisted
            penData.SerializationID = identifier;
            // Going through the setter records New as the first history entry.
            Status = DocumentStatus.New;
        }

        public string Identifier { get { return identifier; } }
        public EvmetixPenData PenData { get { return penData; } }
        public bool NeedsSplitting { get { return needsSplitting; } }
        /// <summary>
        /// Returns a copy taken under the lock, so readers can enumerate it while another thread
        /// appends.
        /// </summary>
        public IList<StatusChange> History { get { lock (history) return history.ToArray(); } }

        public string Name
        {
            get { return name; }
            set { name = value; Changed("Name"); }
        }

        public string Message
        {
            get { return message; }
            set { message = value; Changed("Message"); }
        }

        public int DocId
        {
            get { return docId; }
            set { docId = value; Changed("DocId"); }
        }

        public int Submits
        {
            get { return submits; }
            set { submits = value; Changed("Submits"); }
        }

        public DocumentStatus Status
        {
            get { return status; }
            set
            {
                status = value;
                // Every assignment adds an entry, even when the status is unchanged.
                lock (history)
                    history.Add(new StatusChange { Time = DateTime.Now, Status = value });
                Changed("Status");
            }
        }

        public void setRetryTime(DateTime time)
        {
            retryTime = time;
        }

        /// <summary>
        /// New, or Retry with its retry time come.
        /// </summary>
        public bool IsWaiting
        {
            // A Retry whose time was never set keeps DateTime.MinValue and is waiting at once. One
            // set to 10:05 waits until the clock passes 10:05.
            get { return status == DocumentStatus.New || (status == DocumentStatus.Retry && retryTime <= DateTime.Now); }
        }

        public bool IsSending
        {
            get { return status == DocumentStatus.Sending || status == DocumentStatus.NorroTorLookingUp; }
        }

        public bool CanBeDeleted
        {
            get { return !IsSending; }
        }

        public bool CanBeResent
        {
            get { return status == DocumentStatus.Failed || status == DocumentStatus.Retry; }
        }

        private void Changed(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        public override string ToString()
        {
            return "'" + name + "' (" + identifier + ", " + status + ")";
        }
    }
}
