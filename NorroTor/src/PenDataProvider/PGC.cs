/*
 * Plain PGC pen data: EvmetixPenData with MIME type application/x-pgc and extension .pgc.
 */
using System;
using System.Runtime.Serialization;
using Evmetix.Live.PenAccess.Common;

namespace NorroTor.PenDataProvider
{
    /// <summary>
    /// Pen data holding a PGC stream.
    /// </summary>
    [Serializable]
    public class PGC : EvmetixPenData
    {
        public PGC(string path) : base(path)
        {
        }

        public PGC(byte[] data, PageAddress[] pages, string penId) : base(data, pages, penId)
        {
        }

        /// <summary>
        /// Built from another IPenData's stream bytes, with no page addresses.
        /// </summary>
        public PGC(IPenData penData, string penId) : base(StreamToByteArray(penData), new PageAddress[0], penId)
        {
        }

        /// <summary>
        /// Restores an instance from serialized data through the base.
        /// </summary>
        protected PGC(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        public override string getMime()
        {
            return "application/x-pgc";
        }

        public override string getExtension()
        {
            return ".pgc";
        }
    }
}
