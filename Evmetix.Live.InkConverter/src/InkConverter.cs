using System;
using System.IO;
using System.Text;
using Evmetix.Live.Ink;

namespace Evmetix.Live.InkConverter
{
    /// <summary>
    /// Handles the complete conversion of a stf2 file to a vanilla pgc11 file.
    /// </summary>
    public static class InkConverter
    {
        /// <summary>
        /// Converts a Live Pen 1 stream to a PGC11 memorystream.
        /// 
        /// Subpens are by default turned into pens but this can be configured as an argument. Subpen only options are not
        /// processed an remain unaltered, and the result might be unreadable on the lower number of LP1 pen-type devices.
        /// </summary>
        /// <param name="stf2">The stf2 input stream.</param>
        /// <param name="conversionOptions">The conversion options to apply.</param>
        /// <param name="penBrand">The penbrand to use. If empty, a default penbrand name will be added.</param>
        /// <returns>Returns pgc memorystream.</returns>
        public static MemoryStream ConvertStfToPgc11(Stream stf2, ConversionOptions conversionOptions = ConversionOptions.Sub2pen, string penBrand = null)
        {
          
            // Stf2Reader.Open runs before any pen brand check, so a malformed stream fails first
            // even when the brand is too long.
            InkData inkData = Stf2Reader.Open(stf2);

            // A null or empty brand leaves the pen properties as read from the input.
            if (!string.IsNullOrEmpty(penBrand))
            {
                // PenBrandProperty has a max size of 128 bytes. Longer strings are rejected.
                if (System.Text.Encoding.UTF8.GetBytes(penBrand).Length > 128)
                {
                    // The limit counts UTF-8 bytes, not characters, so 43 three-byte characters
                    // (129 bytes) fail while 128 ASCII characters pass.
                    throw new ArgumentException("Pen brand is too long.");
                }
                inkData.SetPenProperty(PenPropertyID.PenBrand, new Value(typeof(string), penBrand));
            }

            // Stays false unless Pgc11Writer.Write sets it through its out parameter.
            bool conversionCompleted = false;
            MemoryStream ms;
            // Write PGC 1.1 data.
            try
            {
                // Only an ArgumentException raised here becomes a FormatException; one from
                // Stf2Reader.Open or the brand check reaches the caller unchanged.
                ms = Pgc11Writer.Write(inkData, out conversionCompleted, conversionOptions);
            }
            catch (ArgumentException ex)
            {
                // A FormatException is quite descriptive so wrap argumentexceptions instead of removing code throwing them.
                throw new Evmetix.Live.Ink.FormatException(ex.Message);
            }
            catch (UnexpectedException)
            {
                // Unexpected exceptions are too general but we don't want to wrap them in FormatException.
                throw;
            }

            if (!conversionCompleted)
            {
                // A subpen only page should not be converted and returned. We simply return an empty stream,
                // leaving the decission of what to do of these pages to the host program.
                ms.Close();
                // The caller gets an empty, open stream rather than null, so it must check Length.
                ms = new MemoryStream(0);
            }
            
            return ms;
        }    
    }
}
