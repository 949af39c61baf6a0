using System;
using System.IO;
using System.Text;
using Evmetix.Live.Ink;
using Evmetix.Live.InkConverter;
using Xunit;

namespace NorroTor.Tests
{
    public class InkConverterTests
    {
        private static Stream Text(string text)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(text));
        }

        private static string Convert(string stf2, ConversionOptions options = ConversionOptions.Sub2pen, string brand = null)
        {
            return Encoding.UTF8.GetString(InkConverter.ConvertStfToPgc11(Text(stf2), options, brand).ToArray());
        }

        [Fact]
        public void ConvertsTwoPagesAndSetsThePenBrand()
        {
            string pgc = Convert("STF2\nproperty PenBrand=Old\npage 70.0.0.0 pen\nstroke 1,1 2,2\npage 70.0.0.1 pen\nstroke 3,3\n", brand: "Acme");

            // The given brand replaces the stream's own PenBrand, and the pen word is dropped from
            // each page line.
            Assert.Equal("PGC 1.1\nproperty PenBrand=Acme\npage 70.0.0.0\nstroke 1,1 2,2\npage 70.0.0.1\nstroke 3,3\n", pgc);
        }

        [Fact]
        public void RefusesLongBrandsAndMalformedStreams()
        {
            const string page = "STF2\npage 70.0.0.0 pen\nstroke 1,1\n";
            // 128 one-byte characters make 128 bytes, which is accepted here, while the 129 bytes
            // below are refused.
            Assert.Contains("PenBrand=" + new string('a', 128), Convert(page, brand: new string('a', 128)));
            // The limit counts UTF-8 bytes: 43 three-byte characters are 129 bytes
            Assert.Throws<ArgumentException>(() => Convert(page, brand: new string('\u20ac', 43)));
            // The stream is read before the brand is checked
            Assert.Throws<Evmetix.Live.Ink.FormatException>(() => Convert("PGC 1.1\n", brand: new string('a', 200)));
        }

        [Fact]
        public void LeavesSubpenOnlyPagesUnconvertedUnlessAsked()
        {
            const string subpen = "STF2\npage 70.0.0.0 subpen\nstroke 1,1\n";

            // Without Sub2pen the only page is left out, so nothing is written and the result is
            // the empty string.
            Assert.Equal("", Convert(subpen, ConversionOptions.None));
            Assert.Equal("PGC 1.1\npage 70.0.0.0\nstroke 1,1\n", Convert(subpen));
        }
    }
}
