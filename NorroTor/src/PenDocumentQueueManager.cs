/*
 * Background sender. Each round takes the waiting documents from storage, sends them one after
 * another through the communicator, then sleeps five seconds. A document is marked Sending before
 * the call, so it no longer counts as waiting. The list is persisted after every attempt.
 */
using System;
using System.Threading;
using Common.Logging;
using NorroTor.NorroTorCommunicator;

namespace NorroTor
{
    /// <summary>
    /// Runs on its own thread until it is ended: sends each waiting document and persists the list
    /// after each send.
    /// </summary>
    class PenDocumentQueueManager
    {
        private static readonly TimeSpan RoundPause = TimeSpan.FromSeconds(5);

        private ILog logger = NorroTorLogger.Logger;
        private readonly INorroTorCommunicator communicator;
        private readonly PenDocumentStorage storage;

        public PenDocumentQueueManager(INorroTorCommunicator communicator, PenDocumentStorage storage)
        {
            this.communicator = communicator;
            this.storage = storage;
        }

        public void Run()
        {
            logger.Info("PenDocumentQueueManager::Started");
            while (true)
            {
                foreach (PenDocument document in storage.GetWaitingDocuments())
                {
                    Send(document);
                }
                // A round with nothing waiting just sleeps; a Retry document becomes waiting again
                // once its time passes.
                Thread.Sleep(RoundPause);
            }
        }

        private void Send(PenDocument document)
        {
            logger.Info("PenDocumentQueueManager::Sending " + document);
            document.Status = PenDocument.DocumentStatus.Sending;
            try
            {
                communicator.SendDocument(document);
            }
            catch (Exception e)
            {
                // A thrown exception marks the document Failed with the exception's message; on a
                // normal return the status is not changed here.
                logger.Error("PenDocumentQueueManager::Sending " + document + " failed", e);
                document.Message = e.Message;
                document.Status = PenDocument.DocumentStatus.Failed;
            }
            storage.Persist();
        }
    }
}
