/*
 * Encrypted STF2 pen data, which differs from the base only in its MIME type
 * application/x-encrypted-stf2 and extension .encrypted-stf2.
 */
using System;
using System.Runtime.Serialization;
using Evmetix.Live.PenAccess.Common;

namespace NorroTor.PenDataProvider
{
    /// <summary>
    /// Pen data holding an encrypted STF2 stream.
    /// </summary>
    [Serializable]
    public class EncryptedSTF2 : EvmetixPenData
    {
        public EncryptedSTF2(string path) : base(path)
        {
        }

        public EncryptedSTF2(byte[] data, PageAddress[] pages, string penId) : base(data, pages, penId)
        {
        }

        /// <summary>
        /// Wraps another IPenData by copying its stream into bytes, with an empty page address
        /// list.
        /// </summary>
        public EncryptedSTF2(IPenData penData, string penId) : base(StreamToByteArray(penData), new PageAddress[0], penId)
        {
        }

        /// <summary>
        /// The deserialization constructor, which hands the saved values to the base.
        /// </summary>
        protected EncryptedSTF2(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        public override string getMime()
        {
            return "application/x-encrypted-stf2";
        }

        public override string getExtension()
        {
            return ".encrypted-stf2";
        }
    }
}
