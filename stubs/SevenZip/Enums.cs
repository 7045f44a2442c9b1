/*
 * Stands in for the format, level and method enums and the progress arguments of SevenZipSharp
 * (not served). Only the members the parts name; the archive format numbers are the ones
 * calriVio.Utilities.ZIP.OperationOutType / OperationInType cast to these enums.
 */
using System;

namespace SevenZip
{
    /// <summary>Formats SevenZipCompressor writes.</summary>
    public enum OutArchiveFormat
    {
        SevenZip = 0,
        Zip = 1,
        Tar = 4
    }

    /// <summary>Formats SevenZipExtractor reads.</summary>
    public enum InArchiveFormat
    {
        SevenZip = 0,
        Tar = 16,
        Zip = 19
    }

    public enum CompressionLevel
    {
        Fast,
        Normal,
        High
    }

    /// <summary>
    /// Default lets the format choose (LZMA for 7z, Deflate for zip). Deflate64 has no encoder in the
    /// served packages: a zip gets Deflate, a 7z LZMA.
    /// </summary>
    public enum CompressionMethod
    {
        Default,
        Lzma,
        Deflate64
    }

    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(byte percentDone)
        {
            PercentDone = percentDone;
        }

        /// <summary>Percentage done, 0 to 100.</summary>
        public byte PercentDone { get; }

        internal static byte Percent(long done, long total)
        {
            return (byte)(total <= 0 ? 100 : Math.Min(100, done * 100 / total));
        }
    }
}
