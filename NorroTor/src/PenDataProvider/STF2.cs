/*
 * STF2 pen data that reports MIME type application/x-stf2 and extension .stf2. Construction and
 * serialization are left to EvmetixPenData.
 */
using System;
using System.Runtime.Serialization;
using Evmetix.Live.PenAccess.Common;

namespace NorroTor.PenDataProvider
{
    /// <summary>
    /// Pen data holding an STF2 stream, as a pen writes it.
    /// </summary>
    [Serializable]
    public class STF2 : EvmetixPenData
    {
        public STF2(string path) : base(path)
        {
        }

        public STF2(byte[] data, PageAddress[] pages, string penId) : base(data, pages, penId)
        {
        }

        /// <summary>
        /// The other pen data's stream becomes this object's bytes, with an empty page list.
        /// </summary>
        public STF2(IPenData penData, string penId) : base(StreamToByteArray(penData), new PageAddress[0], penId)
        {
        }

        /// <summary>
        /// Needed so the serializer can rebuild an instance.
        /// </summary>
        protected STF2(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        public override string getMime()
        {
            return "application/x-stf2";
        }

        public override string getExtension()
        {
            return ".stf2";
        }
    }
}
