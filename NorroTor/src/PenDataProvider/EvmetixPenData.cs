/*
 * Holds one block of pen ink bytes together with the page addresses and pen id they belong to, and
 * persists them through .NET serialization. CreatePenData picks a concrete subclass from the
 * reported data type, and each subclass supplies the MIME type and file extension. Before
 * serialization, the raw bytes are written to a file under the app data PenData directory, named
 * by the serialization id, and then dropped from memory. Data reads them back from that file on
 * demand. The serialization id must be set through SerializationID before serializing, or before
 * reading a file-backed Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Evmetix.Live.PenAccess.Common;
using System.Runtime.Serialization;
using Evmetix.Live.InkConverter;
using Evmetix.Live.Ink;
using Evmetix.Live.PenAccess.Client;

namespace NorroTor.PenDataProvider
{
    [Serializable]
    public abstract class EvmetixPenData : ISerializable
    {
        public enum SourceDevice
        {
            Pen = 0,
            File = 1
        }

        private byte[] data;
        private readonly PageAddress[] pageIDs;
        private string penId;
        private string serializationId;
        private SourceDevice source;

        public abstract string getMime();
        public abstract string getExtension();

        /// <summary>
        /// Loads the whole file into memory, with no page addresses and the pen id "unknown".
        /// Source is set here because the chained constructor leaves it at its default, Pen.
        /// </summary>
        public EvmetixPenData(string path)
            : this(File.ReadAllBytes(path), new PageAddress[0], "unknown")
        {
            source = SourceDevice.File;
        }

        /// <summary>
        /// Stored as "version". The deserializing constructor reads "source" only when the stored
        /// version is at least 2.
        /// </summary>
        readonly int VERSION = 2;

        public EvmetixPenData(byte[] data, PageAddress[] pages, string penId)
        {
            this.data = data;
            this.pageIDs = pages;
            this.penId = penId;
        }

        /// <summary>
        /// Copies the whole stream from GetAsStream into a byte array.
        /// </summary>
        protected static byte[] StreamToByteArray(IPenData penData)
        {
            using (var ms = new MemoryStream())
            {
                penData.GetAsStream().CopyTo(ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Each known type copies the stream and wraps it in the matching subclass. Any other type
        /// throws.
        /// </summary>
        public static EvmetixPenData CreatePenData(IPenData penData, PageAddress[] pages, string penId)
        {
            var type = penData.GetDataType();
            if (type == PenDataType.PGC) return new PGC(StreamToByteArray(penData), pages, penId);
            else if (type == PenDataType.EncryptedPGC) return new EncryptedPGC(StreamToByteArray(penData), pages, penId);
            else if (type == PenDataType.STF2) return new STF2(StreamToByteArray(penData), pages, penId);
            else if (type == PenDataType.EncryptedSTF2) return new EncryptedSTF2(StreamToByteArray(penData), pages, penId);
            else throw new Exception("Unknown type: " + type.ToString());
        }

        public static MemoryStream ConvertSTF2ToPGC(Stream stf2Stream)
        {
            return InkConverter.ConvertStfToPgc11(stf2Stream, ConversionOptions.None, null);
        }

        /// <summary>
        /// Data stays null here, so Data later loads the bytes from the file named by the restored
        /// penDataId. A missing "version" entry makes GetInt32 throw; that is caught, the version
        /// stays 1, and source keeps its default, Pen.
        /// </summary>
        protected EvmetixPenData(SerializationInfo info, StreamingContext ctxt)
        {
            int deserializedVersion = 1;
            try
            {
                deserializedVersion = info.GetInt32("version");
            }
            catch (Exception)
            {
            }
            this.serializationId = info.GetString("penDataId");
            string[] pages = (string[])info.GetValue("pages", typeof(string[]));
            PageAddress[] pageAddresses = new PageAddress[pages.Length];
            for (int i = 0; i < pages.Length; i++)
            {
                pageAddresses[i] = new PageAddress(pages[i]);
            }
            this.pageIDs = pageAddresses;
            this.penId = info.GetString("penid");
            if (deserializedVersion >= 2)
            {
                this.source = (SourceDevice)info.GetInt32("source");
            }
        }
        public SourceDevice Source
        {
            get
            {
                return source;
            }
        }
        /// <summary>
        /// Returns the in-memory bytes when present. Otherwise it reads the stored file, which
        /// throws FileNotFoundException if the file is absent.
        /// </summary>
        public byte[] Data
        {
            get
            {
                if (data != null)
                    return data;
                else
                    return ReadPenDataFile();
            }
        }

        public PageAddress[] PageIDs
        {
            get
            {
                return pageIDs;
            }
        }

        public string PenID
        {
            get
            {
                return penId;
            }
        }

        public string SerializationID
        {
            set
            {
                this.serializationId = value;
            }
        }

        /// <summary>
        /// Useful when debugging
        /// </summary>
        public override string ToString()
        {
            string s = "Pen: '" + this.penId + "', Pages: [" + string.Join(",", PageIDs.Select(o => o.ToString())) + "], Size: ";
            // For file-backed data the size comes from the stored file. With no serialization id
            // set, GetPenDataFilePath throws from here.
            if (this.data != null)
                s += this.data.Length + " bytes";
            else if (File.Exists(this.GetPenDataFilePath()))
                s += new FileInfo(this.GetPenDataFilePath()).Length + " bytes";
            else
                s += "inexistent file";
            return s;
        }

        public bool HasPage(PageAddress page)
        {
            return PageIDs.Contains(page);
        }

        public void DeleteData()
        {
            // Drops only the in-memory copy and leaves any stored file in place, so Data then
            // reads from that file.
            data = null;
        }

        /// <summary>
        /// Serializes the pendata object
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The bytes are not added here; OnSerializingMethod persists them to a file. Pages are
            // stored as their ToString text and rebuilt with the PageAddress string constructor on
            // deserialization.
            info.AddValue("version", VERSION);
            info.AddValue("pages", pageIDs.Select(o => o.ToString()).ToArray());
            info.AddValue("penid", penId);
            info.AddValue("penDataId", serializationId);
            info.AddValue("source", (int)source);
        }

        private string GetPenDataFilePath()
        {
            if (serializationId == null)
            {
                throw new Exception("Serialization id not set");
            }
            // The extension is appended directly after the id. For example, id abc with an
            // extension of .pgc yields the storage directory, a separator, then abc.pgc.
            return GetPenDataStorageDir() + Path.DirectorySeparatorChar + serializationId + getExtension();
        }

        public static string GetPenDataStorageDir()
        {
            return Path.GetFullPath(NorroTorApplicationContext.GetAppDataDirectory() + Path.DirectorySeparatorChar + "PenData");
        }

        [OnSerializing]
        internal void OnSerializingMethod(StreamingContext context)
        {
            // Acts only when bytes are in memory. It writes them to the id-named file, creating
            // the directory if needed, then clears data so later reads go to the file. An already
            // file-backed object writes nothing.
            if (data != null)
            {
                // Write the strokes somewhere, when serializing
                string dir = Path.GetDirectoryName(GetPenDataFilePath());
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                File.WriteAllBytes(GetPenDataFilePath(), data);
                data = null;
            }
        }

        [OnSerialized]
        internal void OnSerializedMethod(StreamingContext context)
        {
        }

        [OnDeserializing]
        internal void OnDeserializingMethod(StreamingContext context)
        {
        }

        [OnDeserialized]
        internal void OnDeserializedMethod(StreamingContext context)
        {
        }

        private byte[] ReadPenDataFile()
        {
            string path = GetPenDataFilePath();
            if (File.Exists(path))
                return File.ReadAllBytes(path);
            else
                throw new FileNotFoundException("Strokes file does not exist", path);
        }
    }
}
