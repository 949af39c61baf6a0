// STAND-IN for the maker's ink library Evmetix.Live.Ink (not available here). It reads and writes
// the plain-text stand-ins of STF2 and PGC 1.1 described in stubs/README.md, with only the members
// that Evmetix.Live.InkConverter calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Evmetix.Live.Ink
{
    public enum ConversionOptions
    {
        None = 0,
        Sub2pen = 1
    }

    public enum PenPropertyID
    {
        PenBrand
    }

    public class FormatException : System.FormatException
    {
        public FormatException(string message) : base(message) { }
    }

    public class UnexpectedException : Exception
    {
        public UnexpectedException(string message) : base(message) { }
    }

    public class Value
    {
        public Value(Type type, object obj)
        {
            Type = type;
            Object = obj;
        }

        public Type Type { get; private set; }
        public object Object { get; private set; }
    }

    public class InkPage
    {
        public string Address;
        public bool Subpen;
        public List<string> Strokes = new List<string>();
    }

    public class InkData
    {
        internal readonly Dictionary<string, string> Properties = new Dictionary<string, string>();
        internal readonly List<InkPage> Pages = new List<InkPage>();

        public void SetPenProperty(PenPropertyID id, Value value)
        {
            Properties[id.ToString()] = Convert.ToString(value.Object);
        }
    }

    public static class Stf2Reader
    {
        /// <summary>Reads an STF2 stand-in stream; anything else throws FormatException.</summary>
        public static InkData Open(Stream stream)
        {
            var lines = new StreamReader(stream, Encoding.UTF8).ReadToEnd().Split('\n').Select(l => l.Trim()).ToList();
            if (lines.Count == 0 || lines[0] != "STF2")
                throw new FormatException("Not an STF2 stream");

            var ink = new InkData();
            InkPage page = null;
            foreach (var line in lines.Skip(1).Where(l => l.Length > 0))
            {
                var parts = line.Split(new[] { ' ' }, 2);
                var rest = parts.Length > 1 ? parts[1] : "";
                if (parts[0] == "property" && rest.Contains("="))
                {
                    int eq = rest.IndexOf('=');
                    ink.Properties[rest.Substring(0, eq)] = rest.Substring(eq + 1);
                }
                else if (parts[0] == "page" && (rest.EndsWith(" pen") || rest.EndsWith(" subpen")))
                {
                    var words = rest.Split(' ');
                    page = new InkPage { Address = words[0], Subpen = words[1] == "subpen" };
                    ink.Pages.Add(page);
                }
                else if (parts[0] == "stroke" && page != null && rest.Length > 0)
                {
                    page.Strokes.Add(rest);
                }
                else
                {
                    throw new FormatException("Malformed STF2 line: '" + line + "'");
                }
            }
            return ink;
        }
    }

    public static class Pgc11Writer
    {
        /// <summary>
        /// Writes the pages that have strokes. A subpen page becomes a pen page with Sub2pen; without
        /// it the page is left out and the conversion is reported as not completed.
        /// </summary>
        public static MemoryStream Write(InkData ink, out bool conversionCompleted, ConversionOptions options)
        {
            conversionCompleted = true;
            var pages = new StringBuilder();
            foreach (var page in ink.Pages.Where(p => p.Strokes.Count > 0))
            {
                if (page.Subpen && options != ConversionOptions.Sub2pen)
                {
                    conversionCompleted = false;
                    continue;
                }
                pages.Append("page " + page.Address + "\n");
                foreach (var stroke in page.Strokes)
                    pages.Append("stroke " + stroke + "\n");
            }
            if (pages.Length == 0)
                return new MemoryStream();

            var text = new StringBuilder("PGC 1.1\n");
            foreach (var property in ink.Properties)
                text.Append("property " + property.Key + "=" + property.Value + "\n");
            text.Append(pages);
            return new MemoryStream(Encoding.UTF8.GetBytes(text.ToString()));
        }
    }
}
