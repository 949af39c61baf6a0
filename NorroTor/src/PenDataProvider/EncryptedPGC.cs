/*
 * Encrypted PGC pen data, tagged with MIME type application/x-encrypted-pgc and extension
 * .encrypted-pgc. Everything else comes from EvmetixPenData.
 */
using System;
using System.Runtime.Serialization;
using Evmetix.Live.PenAccess.Common;

namespace NorroTor.PenDataProvider
{
    /// <summary>
    /// Pen data holding an encrypted PGC stream.
    /// </summary>
    [Serializable]
    public class EncryptedPGC : EvmetixPenData
    {
        public EncryptedPGC(string path) : base(path)
        {
        }

        public EncryptedPGC(byte[] data, PageAddress[] pages, string penId) : base(data, pages, penId)
        {
        }

        /// <summary>
        /// Copies the source's stream into bytes; no page addresses are carried over.
        /// </summary>
        public EncryptedPGC(IPenData penData, string penId) : base(StreamToByteArray(penData), new PageAddress[0], penId)
        {
        }

        /// <summary>
        /// Used when a serialized instance is read back.
        /// </summary>
        protected EncryptedPGC(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        public override string getMime()
        {
            return "application/x-encrypted-pgc";
        }

        public override string getExtension()
        {
            return ".encrypted-pgc";
        }
    }
}
