/*
 * Serves every pen, whether listed by EnumeratePens or reported by the PenClient's dock event,
 * through the one ReadPen method. ReadPen passes each pen's state and data to subscribers through
 * four events. Reads run one at a time under readLock. Pen ids go into seenPenIds under a separate
 * lock, so SeenPenIds can be read while a pen is being read.
 */
using System;
using System.Collections.Generic;
using Common.Logging;
using Evmetix.Live.PenAccess.Client;
using Evmetix.Live.PenAccess.Common;

namespace NorroTor
{
    /// <summary>
    /// Reads the docked pens: all of them on EnumeratePens, and each pen docked later. A pen is read
    /// as: activity began, unlock required (for a locked pen), data available, activity ended.
    /// </summary>
    public class PenProvider
    {
        public delegate void PenDataAvailableHandler(IPen pen, IPenData[] penData);
        public delegate void PenUnlockRequiredHandler(IPen pen);
        public delegate void PenActivityHandler();

        public event PenDataAvailableHandler PenDataAvailable;
        public event PenUnlockRequiredHandler PenUnlockRequired;
        public event PenActivityHandler PenActivityBegan;
        public event PenActivityHandler PenActivityEnded;

        private ILog logger = NorroTorLogger.Logger;
        private readonly PenClient penClient = new PenClient();
        /// <summary>
        /// Ids are kept in first-seen order without duplicates, so a pen read twice has one entry.
        /// </summary>
        private readonly List<string> seenPenIds = new List<string>();
        /// <summary>
        /// Serializes whole reads, so a dock during EnumeratePens waits rather than interleaving
        /// two event sequences.
        /// </summary>
        private readonly object readLock = new object();

        public PenProvider()
        {
            penClient.PenDocked += ReadPen;
        }

        public NorroTorCommunicator.INorroTorCommunicator NorroTorCommunicator { get; set; }

        /// <summary>
        /// The ids of the pens read since start.
        /// </summary>
        public string[] SeenPenIds
        {
            // Returns a copy, so callers can iterate it while reads keep adding ids.
            get { lock (seenPenIds) return seenPenIds.ToArray(); }
        }

        public void EnumeratePens()
        {
            foreach (IPen pen in penClient.GetDockedPens())
            {
                ReadPen(pen);
            }
        }

        public void disposePens()
        {
            penClient.Dispose();
        }

        private void ReadPen(IPen pen)
        {
            lock (readLock)
            {
                // SeenPenIds takes only this inner lock, not readLock.
                lock (seenPenIds)
                {
                    if (!seenPenIds.Contains(pen.GetId()))
                        seenPenIds.Add(pen.GetId());
                }
                logger.Info("PenProvider::Reading pen " + pen.GetId());
                if (PenActivityBegan != null)
                    PenActivityBegan();
                try
                {
                    var security = pen as IPenSecurity;
                    // Handlers run synchronously and may unlock the pen, which is why the lock
                    // state is checked again below.
                    if (security != null && security.IsLocked && PenUnlockRequired != null)
                        PenUnlockRequired(pen);
                    if (security != null && security.IsLocked)
                    {
                        logger.Info("PenProvider::Pen " + pen.GetId() + " stays locked, not read");
                        // Returning inside try still runs finally, so PenActivityEnded follows
                        // every PenActivityBegan that returned normally.
                        return;
                    }
                    IPenData[] penData = pen.GetPenData();
                    if (PenDataAvailable != null)
                        PenDataAvailable(pen, penData);
                }
                catch (Exception e)
                {
                    // Failures from the pen or from subscriber handlers are logged and swallowed,
                    // so one bad pen does not stop EnumeratePens or the dock handler.
                    logger.Error("PenProvider::Reading pen " + pen.GetId() + " failed", e);
                }
                finally
                {
                    if (PenActivityEnded != null)
                        PenActivityEnded();
                }
            }
        }
    }
}
